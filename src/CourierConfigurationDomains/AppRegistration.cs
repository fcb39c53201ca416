/*
 * Represents one registered application as a persisted entity that pairs a host address with an
 * application type description. The type is stored in a mapped set and exposed as a single value.
 * ToString builds a display label, and AcceptVisitor hands the entity to the visitor.
 */
using System;
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
    /// <summary>
    ///     Регистрационный номер приложения
    /// </summary>
    [Serializable]
    public class AppRegistration : Entity
    {
        /// <summary>
        ///     Адрес хоста, оба приложения видят указанный адрес хоста
        /// </summary>
        [NHibernateMappedMember]
        public virtual string HostAddress { get; set; }

        /// <summary>
        /// The set starts empty. ApplicationType reads it through GetSingle and writes it through
        /// SetSingle, so the set is the only storage for the type.
        /// </summary>
        [NHibernateMappedMember] private readonly ISet<CourierApplicationTypeDesctiption> applicationTypeSet = new HashSet<CourierApplicationTypeDesctiption>();

        /// <summary>
        ///     Тип приложения
        /// </summary>
        public virtual CourierApplicationTypeDesctiption ApplicationType
        {
            get { return applicationTypeSet.GetSingle(false); }
            // The setter is protected internal, so only this assembly or derived classes can
            // change the type.
            protected internal set { applicationTypeSet.SetSingle(value); }
        }

        public override string ToString()
        {
            // With Caption "Server" and HostAddress "host1" the label is "Server (host1)". Without
            // a type it is the bare HostAddress, which may itself be null.
            if (ApplicationType != null)
            {
                return ApplicationType.Caption + " (" + HostAddress + ")";
            }
            return HostAddress;
        }

        public override void AcceptVisitor(IVisitor visitor)
        {
            // A null visitor is rejected up front with ArgumentNullException.
            if (visitor == null)
            {
                throw new ArgumentNullException("visitor");
            }
            visitor.Visit(this);
        }
    }
}
