namespace Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt
{
    /// <summary>
    /// Preferences of a user, as handed out to clients.
    /// </summary>
    public interface IUserPreferences
    {
    }
}
