namespace Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt
{
    /// <summary>
    /// Access mode of a role to an application function. Stored as an int from 0 to 2.
    /// </summary>
    public enum ApplicationRightAccessMode
    {
        /// <summary>
        /// The function may not be used.
        /// </summary>
        AccessModeDisabled = 0,

        /// <summary>
        /// The function may be used for viewing only.
        /// </summary>
        AccessModeReadOnly = 1,

        /// <summary>
        /// The function may be used without restriction.
        /// </summary>
        AccessModeFull = 2
    }
}
