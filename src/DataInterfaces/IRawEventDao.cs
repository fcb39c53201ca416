/*
 * Extends the generic IDao for RawEvent with two batch queries: one takes event ids and returns
 * transient event ids, the other takes ContractEventDTO values and returns incomplete ones.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommon.Contracts;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IRawEventDao:IDao<RawEvent>
    {
        IEnumerable<long> GetTransientEventIds(IEnumerable<long> eventIds);
        IEnumerable<ContractEventDTO> GetIncompleteEvents(IEnumerable<ContractEventDTO> eventDtos);
    }
}
