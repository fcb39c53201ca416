/*
 * Extends IDao<Human>; the strings from GetFirstLetters match the parameter of GetHumansByLetter,
 * and both list queries take a loadStoredTokens flag.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
	public interface IHumanDao : IDao<Human>
	{	
		Human GetHumanByReturnedToken(IToken returnedToken);
		ReferenceEntity GetHumanDescriptionReference();
		Human GetTransientHuman();
		IEnumerable<string> GetFirstLetters();
		IEnumerable<HumanDto> GetHumansByLetter(string firstLetter, bool loadStoredTokens);
		IEnumerable<HumanDto> GetHumanList(bool loadStoredTokens);
	}
}
