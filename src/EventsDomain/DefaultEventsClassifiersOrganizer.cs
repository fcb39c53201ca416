/*
 * Supplies the no-grouping organizer. The constructor builds one EventsClassifiersGroup, and
 * GetEventsClassifiersGroupBy returns that group for every classifier type. As a result, the base
 * Group call yields at most one grouping, or none for an empty input, and EventClassifierGroups
 * lists only that group.
 */
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommon.Events;
using System.ComponentModel;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	[Description("Все")]
	public class DefaultEventsClassifiersOrganizer : EventsClassifiersOrganizerBase
	{
		private readonly EventsClassifiersGroup defaultEventsClassifiersGroup;

		private readonly IList<EventsClassifiersGroup> eventClassifierGroups = new List<EventsClassifiersGroup>();
		public DefaultEventsClassifiersOrganizer()
		{
			defaultEventsClassifiersGroup = new EventsClassifiersGroup()
			{
				Caption = "Без группировки",
				Description = "Группировка по классификаторам событий отсутствует",
				OrderIndex = 0
			};

			eventClassifierGroups.Add(defaultEventsClassifiersGroup);
		}

		public override EventsClassifiersGroup GetEventsClassifiersGroupBy(int classifierType)
		{
			// classifierType is ignored entirely, so even an undefined value is neither logged nor
			// rejected.
			return defaultEventsClassifiersGroup;
		}

		public override IEnumerable<EventsClassifiersGroup> EventClassifierGroups
		{
			get
			{
				return eventClassifierGroups.OrderBy(group => group.OrderIndex);
			}
		}
	}
}
