namespace Garnebex.Courier.Common.CourierCommon.Events
{
    /// <summary>
    /// Processing stage of an event. The values rise in processing order, so a greater value means
    /// further along.
    /// </summary>
    public enum EventStages
    {
        /// <summary>
        /// The event came in.
        /// </summary>
        Came = 0,

        /// <summary>
        /// An operator has seen the event.
        /// </summary>
        Viewed = 1,

        /// <summary>
        /// The event has been processed.
        /// </summary>
        Processed = 2
    }
}
