namespace Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt
{
    /// <summary>
    /// Kind of a login token. Stored as an int.
    /// </summary>
    public enum TokenTypes
    {
        /// <summary>
        /// An ordinary login and password token.
        /// </summary>
        Default = 0
    }
}
