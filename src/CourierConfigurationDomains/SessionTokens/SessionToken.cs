/*
 * Persistent record of a session token: the owner, identified by an owner type plus an owner id,
 * the token string, the moment it stops being valid, and a Parameters string. RedirectUri is
 * marked to be ignored by the mapping, so it lives only on the in-memory object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using log4net;

namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.SessionTokens 
{
    [Serializable]
    public class SessionToken : DomainObject
    {
        [NHibernateMappedMember]
        public SessionTokenOwnerType OwnerType { get; set; }

        [NHibernateMappedMember]
        public long OwnerId { get; set; }
        
        [NHibernateMappedMember]
        public string Token { get; set; }
        
        [NHibernateMappedMember]
        public DateTime ValidityEnd { get; set; }
        
        [NHibernateMappedMember]
        public string Parameters { get; set; }

        [NHibernateIgnoreMember]
        public string RedirectUri { get; set; }

    }
}
