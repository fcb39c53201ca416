/*
 * Extends IDao<EventReaction> with queries by event ids, inserts that return a long, and a lookup
 * from EventReactionActions to an id.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IEventReactionDao : IDao<EventReaction>
    {
        IEnumerable<EventReaction> GetReactionsForEvents(IEnumerable<long> eventIds);
        IEnumerable<RawEventReactionDto> GetReactionDtosForEvents(IEnumerable<long> eventIds);
        /// <summary>
        /// The reaction time comes in as a parameter, and userId may be null.
        /// </summary>
        long SaveNewReaction(long evId, long? userId, long reactionId, System.DateTime reactionTime, string comment);
        long SaveNewEventStageChange(EventStageChangeDto eventStageChangeDto);
        /// <summary>
        /// Void, so it works only on the DTOs passed in; give it a materialized collection.
        /// </summary>
        void MakeComplete(IEnumerable<RawEventReactionDto> reactions);
        long GetReactionRefIdByAction(EventReactionActions action);
    }
}
