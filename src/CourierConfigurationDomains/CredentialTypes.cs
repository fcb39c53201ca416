/*
 * Long-backed, serializable enum whose single member, Sagittarius, has the value 0.
 */
using System;

namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
    [Serializable]
    public enum CredentialTypes : long
    {
        Sagittarius
    }
}
