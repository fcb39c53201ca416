namespace Garnebex.Courier.Common.CourierCommonData.NHibernate.Query
{
    /// <summary>
    /// Filter for event queries; the data layer fills and reads it.
    /// </summary>
    public class QueryFilter
    {
    }
}
