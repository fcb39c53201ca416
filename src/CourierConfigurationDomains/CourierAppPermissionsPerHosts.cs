/*
 * Holds one connection permission for an application type as a persisted entity whose main state
 * is a single address string, PermissionValue. HostName, Port and the type setter each parse that
 * string into a SocketAddress, change one part and write the formatted string back. The string is
 * therefore the stored form of host, port and type. The type description is also kept in a mapped
 * set, which is saved before the base dependences on save or update.
 */
using System;
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommon.Addresses;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Event;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.NHibernateValidator;
using NHibernate;
using NHibernate.Validator.Constraints;

namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
    /// <summary>
    ///     Тип приложения, его использование и права доступа
    /// </summary>
    [Serializable]
    public class CourierAppPermissionsPerHosts : Entity
    {
        /// <summary>
        /// Built per instance in the constructor and not mapped. It stands in whenever the stored
        /// string is null or empty.
        /// </summary>
        private readonly string defaultPermissionValue;

        /// <summary>
        /// Validated as non-empty and at most 100 characters.
        /// </summary>
        [NHibernateMappedMember] [CustomNotNullNotEmpty] [CustomLength(100, Message = "Слишком длинная строка")] private string permissionValue;

        [NHibernateMappedMember] private readonly ISet<CourierApplicationTypeDesctiption> applicationTypeDesctiptionSet = new HashSet<CourierApplicationTypeDesctiption>();

        public CourierAppPermissionsPerHosts()
        {
            // Formatting with ":" yields "0:0:LOCALHOST", which is also the initial value of
            // permissionValue.
            defaultPermissionValue = String.Format("0{0}0{0}LOCALHOST", ":");
            permissionValue = defaultPermissionValue;
        }

        /// <summary>
        /// Переопределение хэш-кода для обеспечения корректной обработки очистки коллекций.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash follows the identity that Equals compares, not PermissionValue, so a permission
            // whose host, port or type changes stays findable in the rights' set.
            return base.GetHashCode();
        }

        protected override void PreSaveOrUpdateDependences(ISession session, CustomSaveOrAndUpdateEventListenerType listenerType)
        {
            // The type descriptions are passed to the session before the base handler runs, so
            // they are processed ahead of this entity's own dependences.
            session.SaveOrUpdateCollection(applicationTypeDesctiptionSet);
            base.PreSaveOrUpdateDependences(session, listenerType);
        }

        /// <summary>
        ///    Значение строки с правом доступа
        /// </summary>
        public virtual string PermissionValue
        {
            // Both accessors substitute the default for null or empty. For example, setting ""
            // stores "0:0:LOCALHOST", so PermissionValue never reads as empty.
            get { return string.IsNullOrEmpty(permissionValue) ? defaultPermissionValue : permissionValue; }
            protected set { permissionValue = string.IsNullOrEmpty(value) ? defaultPermissionValue : value; }
        }

        /// <summary>
        /// Тип приложения
        /// </summary>
        public virtual CourierApplicationTypeDesctiption ApplicationTypeDesctiption
        {
            get { return applicationTypeDesctiptionSet.GetSingle(false); }
            set
            {
                // The type is written twice: into the mapped set and, as AppType, into the address
                // string, so PermissionValue stays in step with the description.
                applicationTypeDesctiptionSet.SetSingle(value);
                var address = new SocketAddress(PermissionValue) { AppType = value.AppType };
                PermissionValue = address.ToString();
            }
        }

        /// <summary>
        /// Адрес хоста
        /// </summary>
        public virtual string HostName
        {
            // Each read parses PermissionValue afresh; nothing is cached.
            get { return new SocketAddress(PermissionValue).HostName; }
            set
            {
                // Read-modify-write: the current string is parsed, only HostName is replaced, and
                // the port and type already in the string are carried over.
                var address = new SocketAddress(PermissionValue) { HostName = value };
                PermissionValue = address.ToString();
            }
        }

        /// <summary>
        /// Порт
        /// </summary>
        public virtual int Port
        {
            get { return new SocketAddress(PermissionValue).AppPort; }
            set
            {
                // Same pattern as HostName: only AppPort changes, and the rest of the address is
                // kept from the current string.
                var address = new SocketAddress(PermissionValue) { AppPort = value };
                PermissionValue = address.ToString();
            }
        }

        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null)
            {
                throw new ArgumentNullException("visitor");
            }
            visitor.Visit(this);
        }
    }
}
