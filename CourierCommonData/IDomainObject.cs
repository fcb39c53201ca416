namespace Garnebex.Courier.Common.CourierCommonData
{
    /// <summary>
    /// A persistent domain object.
    /// </summary>
    public interface IDomainObject
    {
    }
}
