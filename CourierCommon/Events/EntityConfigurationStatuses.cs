namespace Garnebex.Courier.Common.CourierCommon.Events
{
    /// <summary>
    /// Configuration status of a monitored object. Stored as an int; event cards carry it as "1".."5".
    /// </summary>
    public enum EntityConfigurationStatuses
    {
        /// <summary>
        /// Not given.
        /// </summary>
        Unspecified = 0,

        /// <summary>
        /// On test.
        /// </summary>
        Test = 1,

        /// <summary>
        /// In normal use.
        /// </summary>
        Exploitation = 2,

        /// <summary>
        /// Taken out of use ("disabled" in event cards).
        /// </summary>
        Archived = 3,

        /// <summary>
        /// Under repair.
        /// </summary>
        Repair = 4,

        /// <summary>
        /// Under maintenance.
        /// </summary>
        Maintenence = 5,

        /// <summary>
        /// Not monitored.
        /// </summary>
        NotMonitored
    }
}
