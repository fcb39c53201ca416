/*
 * Defines the base entity contract on top of ICourierDomainObject and IVisitable. It has an
 * NHibernate-mapped StrIdent whose custom length validator caps it at 40 characters, and a mapped
 * configuration status. It also has a method that returns an advanced type identifier string.
 */
using System;
using Garnebex.Courier.Common.CourierCommon.Events;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.Domains
{
    public interface IEntity : ICourierDomainObject, IVisitable
    {
        [NHibernateMappedMember]
        [NHibernateValidator.CustomLength(40)]
        String StrIdent { get; set; }

        [NHibernateMappedMember]
        EntityConfigurationStatuses ConfigurationStatus { get; set; }

        String AdvancedTypeStrIdent();
    }
}
