/*
 * Chooses which field a ReplServer search matches: Alias (0) or Description (1).
 */
namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public enum ReplServerFindOptions
    {
        Alias = 0,
        Description = 1
    }
}
