namespace Garnebex.Courier.Common.CourierCommonData
{
    /// <summary>
    /// Base of the data access interfaces for one domain type; the data layer implements them.
    /// </summary>
    /// <typeparam name="T">The domain type.</typeparam>
    public interface IDao<T> where T : DomainObject
    {
    }
}
