/*
 * Int enum holding All (0), ExcludeEmptyCache (1) and ExcludeNewEmpty (2).
 */
namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public enum GetLinkedRowsMethod
    {
        All,
        ExcludeEmptyCache,
        ExcludeNewEmpty
    }
}
