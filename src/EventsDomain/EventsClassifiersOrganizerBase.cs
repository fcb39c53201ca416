/*
 * Base for organizers that map a classifier type number to a display group; Group buckets
 * classifiers by that mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommon.Events;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	public abstract class EventsClassifiersOrganizerBase
	{
		public abstract EventsClassifiersGroup GetEventsClassifiersGroupBy(int classifierType);

		public IEnumerable<IGrouping<EventsClassifiersGroup, EventsClassifier>> Group(IEnumerable<EventsClassifier> eventsClassifiers)
		{
			if(eventsClassifiers == null)
				throw new ArgumentNullException("eventsClassifiers");

			// GroupBy is deferred, so the mapping runs only on enumeration. Group keys compare by
			// reference, so classifiers share a bucket only when the same group instance is
			// returned.
			return eventsClassifiers.GroupBy(classifier => GetEventsClassifiersGroupBy((int)classifier.ClassifierType));
		}

		public abstract IEnumerable<EventsClassifiersGroup> EventClassifierGroups
		{
			get;
		}
	}
}
