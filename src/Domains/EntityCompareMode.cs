/*
 * Chooses whether entities are compared by StrIdent, by Name or by both.
 */
namespace Garnebex.Courier.Common.DomainsLayer.Domains
{
    public enum EntityCompareMode
    {
        StrIdent,
        Name,
        Both
    }
}
