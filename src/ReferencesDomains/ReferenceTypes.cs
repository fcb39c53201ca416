/*
 * Reference kinds; IReferenceBooksDao takes lists of them to filter references by type.
 */
namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    public enum ReferenceTypes
    {
        Registration,
        Selection,
        RefOfValues
    }
}
