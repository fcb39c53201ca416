using System;

namespace Garnebex.Courier.Common.CourierCommon.Events
{
    /// <summary>
    /// Stored record of an event, as read by the data layer: the hardware description with its stage and card.
    /// </summary>
    [Serializable]
    public class EventRawDescription : EventHardwareDescription
    {
        /// <summary>
        /// Stored processing stage of the event.
        /// </summary>
        public EventStages EventStage { get; set; }

        /// <summary>
        /// XML of the event card.
        /// </summary>
        public string EventCardContents { get; set; }
    }
}
