/*
 * Sort direction for entities; None is 0 and therefore the enum default.
 */
namespace Garnebex.Courier.Common.DomainsLayer.Domains
{
    public enum EntitySortOrder
    {
        None,
        Ascending,
        Descending
    }
}
