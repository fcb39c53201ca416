using System;

namespace Garnebex.Courier.Common.CourierCommon.Events
{
    /// <summary>
    /// Event classifier as handed out by the data layer.
    /// </summary>
    [Serializable]
    public class EventsClassifierDTO
    {
    }
}
