/*
 * Extends the generic IDao for Rights with loaders keyed by stored token, given either as a string
 * named login or as an id. Further loaders take a role id, or a batch of stored-token ids and
 * return an IList.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IRightsDao:IDao<Rights>
    {
        Rights LoadRightsByStoredToken(string login);
        Rights LoadRightsByStoredToken(long storedTokenId);
        IEnumerable<Rights> LoadRightsByRole(long roleId);
        IList<Rights> LoadRightsByStoredTokens(IEnumerable<long> storedTokenIds);
    }
}
