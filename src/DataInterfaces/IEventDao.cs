/*
 * Holds three contracts: IEventDao for paged event queries, counts, completion and stage changes,
 * IEventDescriptionCache for reading EventDescription records, and IEventDescriptionDao, which
 * hands out that cache. GetAllDescriptionsDict returns the IDictionary<long, EventDescription>
 * shape that the event queries take as their first argument.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Query;
using Garnebex.Courier.Common.CourierCommonData.NHibernateSessionMgmt;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IEventDao
    {
        /// <summary>
        /// Shares its first three parameters with GetEventsCount; pass identical values to both so
        /// a page and its total describe the same set. pageStart defaults to 0.
        /// </summary>
        RawEventDto[] GetEvents(IDictionary<long, EventDescription> eventDescriptions, 
            QueryFilter filter,
            bool includeQuitEvents,
            int pageLength,
            int pageStart = 0);

        int GetEventsCount(IDictionary<long, EventDescription> eventDescriptions, 
            QueryFilter filter,
            bool includeQuitEvents);

        void ClearEventsBufferCache(int relevantDays);

        IEnumerable<RawClassifierDto> GetEventClassifierDtos();
        IEnumerable<RawEventDescriptionDto> GetEventDescriptionDtos();

        /// <summary>
        /// Adds an ownRefs Guid sequence to the GetEvents parameters; MakeComplete takes the same
        /// kind of sequence for raw events already loaded.
        /// </summary>
        RawEventDto[] GetEventsComplete(IDictionary<long, EventDescription> eventDescriptions,
            QueryFilter filter,
            bool includeQuitEvents, 
            IEnumerable<System.Guid> ownRefs,
            int pageLen, 
            int pageStart = 0);

        RawEventDto[] MakeComplete(IEnumerable<RawEventDto> rawEvents,
            IEnumerable<DevicesTypes> devicesTypes, IEnumerable<System.Guid> ownRefs);

        void SetStage(IEnumerable<long> eventIds, Common.CourierCommon.Events.EventStages stage);
    }

    public interface IEventDescriptionCache
    {
        IEnumerable<EventDescription> GetAllDescriptions();
        IEnumerable<EventDescription> GetAllDescriptionsDefault();
        IDictionary<long, EventDescription> GetAllDescriptionsDict();
        EventDescription GetById(long id);
        EventDescription GetDefault();
    }

    public interface IEventDescriptionDao : IDao<EventDescription>
    {
        IEventDescriptionCache GetEventDescriptionCache();
        IEnumerable<EventsClassifier> GetEventClassifiers();
    }
}
