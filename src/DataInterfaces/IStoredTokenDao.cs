/*
 * Extends the generic IDao for StoredToken with lookups by example object, by login and by Human.
 * It adds a query for service tokens by soft packet id and a batch query over humans.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IStoredTokenDao:IDao<StoredToken>
    {
        StoredToken FindStoredTokenByExample(StoredToken storedToken);
        StoredToken FindStoredTokenByLogin(string login);
        IEnumerable<StoredToken> GetStoredTokensByHuman(Human human);
        IEnumerable<StoredToken> GetStoredTokensWholeAllPacketsByHuman(Human human);
        IEnumerable<StoredToken> GetServicesStoredTokens(long softPacketId);
        /// <summary>
        /// The batch query over humans returns HumanDto values rather than StoredToken entities.
        /// </summary>
        IEnumerable<HumanDto> GetStoredTokensByHumans(IEnumerable<Human> humans);
        /// <summary>
        /// Takes no arguments and returns nothing, so only the implementation decides which records
        /// are reset.
        /// </summary>
        void ResetPwds();
    }
}
