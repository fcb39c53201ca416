/*
 * Extends IDao<DevicesTypes>: lookups by type value or DevicesCategory take shouldLock, while
 * GetAllWithDependences has no lock flag and returns a List.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
	public interface IDevicesTypesDao : IDao<DevicesTypes>
	{
		IEnumerable<DevicesTypes> GetByTypeValue(long typeValue, bool shouldLock);
		IEnumerable<DevicesTypes> GetByDevicesCategory(DevicesCategory deviceCategory, bool shouldLock);
		List<DevicesTypes> GetAllWithDependences();
	}
}
