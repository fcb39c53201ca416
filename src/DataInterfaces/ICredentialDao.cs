/*
 * Extends IDao<Credential> with owner and login lookups, each filtered by CredentialTypes, whose
 * only named value is Sagittarius; ownerId is nullable.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
// ReSharper disable CheckNamespace

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface ICredentialDao : IDao<Credential>
    {
        IEnumerable<Credential> GetByOwner(long? ownerId, CredentialTypes credentialType);
        IEnumerable<Credential> GetByLogin(string login, CredentialTypes credentialType);
        bool CheckCredentialExistence(string login, CredentialTypes credentialType);
    }
}
