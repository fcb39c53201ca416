using System;
using System.Diagnostics;

namespace Garnebex.Courier.Common.CourierCommon.Events
{
    /// <summary>
    /// Event as handed to hardware services. An ID of 0 means no reference.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Id={Id}. {EventTime}")]
    public class EventHardwareDescription
    {
        /// <summary>
        /// ID of the event.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// ID of the event's description.
        /// </summary>
        public long DescriptionId { get; set; }

        /// <summary>
        /// ID of the guarded object, or 0.
        /// </summary>
        public long GuardObjectId { get; set; }

        /// <summary>
        /// ID of the source object, or 0.
        /// </summary>
        public long SourceObjectId { get; set; }

        /// <summary>
        /// ID of the hardware source, or 0.
        /// </summary>
        public long HardwareSourceObjectId { get; set; }

        /// <summary>
        /// ID of the person who caused the event, or 0.
        /// </summary>
        public long WhoId { get; set; }

        /// <summary>
        /// Additional text of the event.
        /// </summary>
        public string AdditionalDescription { get; set; }

        /// <summary>
        /// Configuration status of the source object when the event came.
        /// </summary>
        public EntityConfigurationStatuses SourceObjectConfigurationStatus { get; set; }

        /// <summary>
        /// Time the event was registered.
        /// </summary>
        public DateTime EventTime { get; set; }

        /// <summary>
        /// Time the source reported, if known.
        /// </summary>
        public DateTime? SourceTime { get; set; }
    }
}
