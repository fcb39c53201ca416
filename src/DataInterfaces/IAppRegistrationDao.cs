/*
 * Extends IDao<AppRegistration> with lookups by CourierApplicationTypes, either for this host or
 * for an explicit IAddress, each with a Transient counterpart, plus one query over several types.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommon.Addresses;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
	public interface IAppRegistrationDao : IDao<AppRegistration>
	{	
		AppRegistration GetAppRegistrationForThisHost(CourierApplicationTypes appType);
		AppRegistration GetAppRegistration(CourierApplicationTypes appType, IAddress address);
		AppRegistration GetTransientAppRegistrationForThisHost(CourierApplicationTypes appType);
		AppRegistration GetTransientAppRegistration(CourierApplicationTypes appType, IAddress address);
		/// <summary>
		/// Takes an array, so several application types are queried in one call.
		/// </summary>
		IEnumerable<AppRegistration> GetAppRegistrationsForSelfPacket(CourierApplicationTypes[] appTypes);
	}
}
