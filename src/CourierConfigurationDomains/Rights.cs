/*
 * Groups, as a persisted entity, the connection permissions, roles and a stored token that make up
 * one set of rights. Permissions are split by their type description's IsService flag into
 * workstation and service lists, and turned into IAddress values by parsing each PermissionValue.
 * Attach and detach methods edit the mapped sets without adding duplicates. Before save or update,
 * the permissions and token are saved. Before delete, the token and every permission are deleted
 * ahead of the base handling, while roles are only held in a set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommon.Addresses;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.Collections;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Event;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.GarnebexApi;
using NHibernate;

namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
    /// <summary>
    /// Наборы разрешений
    /// </summary>
    [Serializable]
	public class Rights : Entity
	{
		/// <summary>
		/// Список, определяющий разрешения
		/// </summary>
        [NHibernateMappedMember] 
        private readonly ISet<CourierAppPermissionsPerHosts> allowAppPermissionsSet = new HashSet<CourierAppPermissionsPerHosts>();

		/// <summary>
		/// Хранимый токен.
		/// Сопоставление в hbm-файле позволит задавать возможно разделяемый токен.
		/// </summary>
		[NHibernateMappedMember]
		protected internal virtual ISet<StoredToken> StoredTokenSet
		{
			// Unlike the other sets, this one has a settable property, so the whole set instance
			// can be replaced, not only its contents.
			get { return storedTokenSet; }
			set { storedTokenSet = value; }
		}

        [NHibernateMappedMember] 
        private readonly ISet<Role> rolesSet = new HashSet<Role>();

        /// <summary>
        /// Not readonly, because StoredTokenSet's setter replaces it.
        /// </summary>
        private ISet<StoredToken> storedTokenSet = new HashSet<StoredToken>();

        /// <summary>
		/// Список, определяющий разрешения
		/// </summary>
        public virtual IEnumerable<CourierAppPermissionsPerHosts> AllowAppPermissions
		{
            get { return new DomainsCollection<CourierAppPermissionsPerHosts>(allowAppPermissionsSet); }
		}

		/// <summary>
		///  Перечень разрешений для подключения АРМ
		/// </summary>
		public virtual IEnumerable<CourierAppPermissionsPerHosts> AllowArmPermissions
		{
            // Reads each permission's ApplicationTypeDesctiption and keeps those that are not
            // services. ToArray takes a snapshot, so later attach or detach calls do not change a
            // list already returned.
            get { return allowAppPermissionsSet.Where(permission => !permission.ApplicationTypeDesctiption.IsService).ToArray(); }
		}

		/// <summary>
		///  Перечень разрешений в интерфейсном представлении.
		/// </summary>
		public virtual IEnumerable<IAddress> AllowArmAddresses
		{
            // Each address is a new SocketAddress parsed from the permission string, so changing a
            // returned address does not touch the permission.
            get { return AllowArmPermissions.Select(permission => new SocketAddress(permission.PermissionValue)).ToArray(); }
		}

        /// <summary>
		///  Перечень разрешений для подключения сервисов приложения
		/// </summary>
		public virtual IEnumerable<CourierAppPermissionsPerHosts> AllowServicePermissions
		{
            get { return allowAppPermissionsSet.Where(permission => permission.ApplicationTypeDesctiption.IsService).ToArray(); }
		}

		/// <summary>
		///  Перечень разрешений для подключения сервисов приложения.
		/// </summary>
		public virtual IEnumerable<IAddress> AllowServiceAddresses
		{
            // Unlike AllowArmAddresses, this is lazy: addresses are parsed on each enumeration,
            // over the service snapshot taken when enumeration starts.
            get{
                foreach (var permission in AllowServicePermissions) {
                    yield return new SocketAddress(permission.PermissionValue);
                }
            }
		}

		/// <summary>
		/// Хранимый токен.
		/// </summary>
		public virtual StoredToken StoredToken
		{
			// Goes through StoredTokenSet rather than the field, so it acts on whichever set
			// instance is currently assigned.
			get { return StoredTokenSet.GetSingle(false); }
			set { StoredTokenSet.SetSingle(value); }
		}

        /// <summary>
        ///  Перечень ролей
        /// </summary>
		public virtual IEnumerable<Role> Roles
		{
            get { return new DomainsCollection<Role>(rolesSet); }
		}

        public virtual void DettachAppPermission(CourierAppPermissionsPerHosts permission)
        {
            if (permission == null)
            {
                throw new ArgumentNullException("permission");
            }

            // A permission not in the set is ignored. Only set membership changes; the permission
            // entity is not deleted here.
            if (allowAppPermissionsSet.Contains(permission))
            {
                allowAppPermissionsSet.Remove(permission);
            }
        }

        /// <summary>
        ///  Фильтрует адреса указанного типа
        /// </summary>
        public static IEnumerable<IAddress> FilterByAppType(IEnumerable<IAddress> addresses, CourierApplicationTypes appType)
        {
            // Keeps the addresses whose AppType equals appType and returns them as an array. A
            // null sequence throws from LINQ's Where.
            return addresses.Where(address => address.AppType == appType).ToArray();
        }

        protected override void PreSaveOrUpdateDependences(ISession session, CustomSaveOrAndUpdateEventListenerType listenerType)
        {
            // Permissions and the token are saved before the base handler runs.
            session.SaveOrUpdateCollection(allowAppPermissionsSet);
            session.SaveOrUpdateCollection(StoredTokenSet);
            base.PreSaveOrUpdateDependences(session, listenerType);
        }

        protected override void PreDeleteDependences(ISession session)
        {
            // The order is the token first, then each permission, then the base handler.
            var token = StoredToken;
            if (token != null) { session.Delete(token); }
            // Iterates an array obtained through Return from AllowAppPermissions, with an empty
            // array given as its fallback.
            foreach (var appPermissionsPerHosts in AllowAppPermissions.Return(o => o.ToArray(), new CourierAppPermissionsPerHosts[0]))
            {
                session.Delete(appPermissionsPerHosts);
            }
            base.PreDeleteDependences(session);
        }

        public virtual void DettachRole(Role role)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role");
            }

            // Removing a role that is not attached is a no-op.
            if (rolesSet.Contains(role))
            {
                rolesSet.Remove(role);
            }
        }

        public virtual void AttachAllowAppPermission(CourierAppPermissionsPerHosts courierAppPermissionsPerHosts)
        {
            if (courierAppPermissionsPerHosts == null)
            {
                throw new ArgumentNullException("courierAppPermissionsPerHosts");
            }

            // Adding a permission already present changes nothing, since the set check compares by
            // the entity's hash and equality.
            if (!allowAppPermissionsSet.Contains(courierAppPermissionsPerHosts))
            {
                allowAppPermissionsSet.Add(courierAppPermissionsPerHosts);
            }
        }

        public virtual void AttachRole(Role role)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role");
            }

            if (!rolesSet.Contains(role))
            {
                rolesSet.Add(role);
            }
        }

        /// <summary>
        /// Removes every role from the set in one call; the Role entities themselves are not
        /// deleted here.
        /// </summary>
        public virtual void DettachRoles()
        {
            rolesSet.Clear();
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
