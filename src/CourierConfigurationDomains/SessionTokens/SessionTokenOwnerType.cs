/*
 * Long-backed, serializable enum of token owners: WebStoredToken is 0 and Credential is 1.
 */
using System;

namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.SessionTokens
{
    [Serializable]
    public enum SessionTokenOwnerType : long
    {
        WebStoredToken,
        Credential
    }
}
