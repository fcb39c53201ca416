namespace Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt
{
    /// <summary>
    /// Access right of a role to an application function, as handed out to clients.
    /// </summary>
    public interface IApplicationFunctionAccessRight
    {
    }
}
