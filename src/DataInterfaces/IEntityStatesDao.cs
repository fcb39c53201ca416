/*
 * Query contract over classifiers, entity states and entity descriptions in which every member
 * returns data. It does not derive from IDao, and IDaoFactory builds it from either an ISession or
 * an IStatelessSession.
 */
using System;
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommon.EntityStates;
using Garnebex.Courier.Common.CourierCommon.Events;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
	public interface IEntityStatesDao
	{
	    IEnumerable<EventsClassifierDTO> GetClassifierDTOs();
        IEnumerable<EventsClassifier> GetEventClassifiers(long eventDescriptionId);
        IEnumerable<EntityStatesDto> GetStatesByIds(IEnumerable<long> ids);
        IEnumerable<EntityDescriptionDto> GetEntityDiscriptionDtos(IEnumerable<Type> entitiesTypes, IEnumerable<long> ids, IEnumerable<EntityConfigurationStatuses> ecses);
	}
}
