/*
 * Records one user's move of an event from one stage to another. The constructor stamps the local
 * time, decides whether the move is worth saving, and derives the change type from the target
 * stage alone.
 */
using System;
using Garnebex.Courier.Common.CourierCommon.Events;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
    public class EventStageChangeDto
    {
        public EventStageChangeDto(long eventId, long userId, EventStages stageBefore, EventStages stageAfter)
        {
            EventId = eventId;
            UserId = userId;
            StageChangeType = EventStageChangeTypes.ToCame;
            // HaveToSave is true only when the stage's underlying number grows. For example,
            // moving from a stage stored as 1 to one stored as 2 gives true, while 2 to 2 or 2 to
            // 1 gives false.
            haveToSave = CheckCameStages(stageBefore, stageAfter);
            EventStageChangeTime = DateTime.Now;
            // stageBefore plays no part in this choice: any target other than Viewed or Processed,
            // Came included, keeps the ToCame value set above.
            switch(stageAfter) 
            {
                case EventStages.Viewed:
                    StageChangeType = EventStageChangeTypes.CameToSeen;
                    break;
                case EventStages.Processed:
                    StageChangeType = EventStageChangeTypes.SeenToQuit;
                    break;
                case EventStages.Came:
                default: 
                    break;
            }
        }

        public static bool CheckCameStages(EventStages stageBefore, EventStages stageAfter)
        {
            return (int)stageAfter > (int)stageBefore;
        }

        public EventStageChangeTypes StageChangeType { get; private set; }
        public DateTime EventStageChangeTime { get; set; }
        private readonly bool haveToSave;
        public bool HaveToSave { get { return haveToSave; } }
        public long EventId { get; private set; }
        public long UserId { get; private set; }
    }
}
