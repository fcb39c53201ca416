namespace Garnebex.Courier.Common.CourierCommon.Addresses
{
    /// <summary>
    /// Network address of a Courier application.
    /// </summary>
    public interface IAddress
    {
        /// <summary>
        /// Type of the application at this address.
        /// </summary>
        CourierApplicationTypes AppType { get; }
    }
}
