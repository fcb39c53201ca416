namespace Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt
{
    /// <summary>
    /// Function of an application, as handed out to clients.
    /// </summary>
    public interface IApplicationFunction
    {
    }
}
