/*
 * Int enum holding Name (0), StrIdent (1) and All (2).
 */
namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public enum FindOptions
    {
        Name,
        StrIdent,
        All
    }
}
