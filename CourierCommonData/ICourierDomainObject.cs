namespace Garnebex.Courier.Common.CourierCommonData
{
    /// <summary>
    /// A domain object of the Courier system.
    /// </summary>
    public interface ICourierDomainObject : IDomainObject
    {
    }
}
