/*
 * Declares session-token reads and deletions, each scoped by a SessionTokenOwnerType. The same
 * token string or owner id is therefore resolved within one owner type only. Unlike most contracts
 * here, it does not extend IDao.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.SessionTokens;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public  interface ISessionTokenDao
    {
        IEnumerable<SessionToken> GetAll(SessionTokenOwnerType ownerType);
        IEnumerable<SessionToken> GetByOwner(long ownerId, SessionTokenOwnerType ownerType);
        /// <summary>
        /// Returns a sequence, so the contract does not assume that a token string matches a single
        /// record.
        /// </summary>
        IEnumerable<SessionToken> GetByToken(string token, SessionTokenOwnerType ownerType);
        void DeleteByOwner(long ownerId, SessionTokenOwnerType ownerType);
        void DeleteByToken(string token, SessionTokenOwnerType ownerType);
        void CollectOldTokens(SessionTokenOwnerType ownerType);
    }
}
