/*
 * Kinds of value a column can hold, numbered from String (0) to Reference (6).
 */
namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    public enum ColumnType
    {
        String,
        Integer,
        Color,
        Double,
        DateTime,
        ByteArray,
        Reference
    }
}
