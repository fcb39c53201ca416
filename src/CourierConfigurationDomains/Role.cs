/*
 * Persistent role entity with a built-in flag, a validated name, and a set of application-function
 * access rights. The set is never handed out directly: readers get a DomainsCollection wrapper,
 * and new rights enter only through AttachApplicationFunctionAccessRight. Before the role is saved
 * or updated, the attached access rights are passed to the session first, then the base entity's
 * dependency handling runs. Visitors dispatch on the concrete Role type through AcceptVisitor.
 */
namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
	#region Using Directives.

	using System;
	using System.Collections.Generic;
	using System.Text.RegularExpressions;
	using NHibernate;
	using CourierCommonData;
	using CourierCommonData.Collections;
	using Domains;
	using CourierCommonData.NHibernate.Event;
	using CourierCommon.CourierConfigurationMgmt;
	using NHibernateValidator;

	#endregion

	/// <summary>
	/// Роль в системе "Courier"
	/// </summary>
	[Serializable]
	public class Role : Entity
	{
		#region Mapped Member.

		/// <summary>
		/// Встроенная?
		/// </summary>
		[NHibernateMappedMember]
		public virtual bool BuiltIn { get; set; }

		/// <summary>
		/// Наименование роли
		/// </summary>
		[NHibernateMappedMember]
		[CustomNotNullNotEmpty]
		[CustomWholeWhiteSpace(RegexOptions.Compiled)]
		public virtual string Name { get; set; }

		/// <summary>
		/// The field itself carries the mapping attribute. Because it is readonly, the set instance
		/// is never replaced; only its contents change.
		/// </summary>
		[NHibernateMappedMember]
		private readonly ISet<ApplicationFunctionAccessRight> applicationFunctionAccessRightsSet = new HashSet<ApplicationFunctionAccessRight>();

		#endregion

		#region Public Properties.

		/// <summary>
		/// Each read wraps the current set in a new DomainsCollection, so the caller never receives
		/// the set field itself.
		/// </summary>
		public virtual IEnumerable<ApplicationFunctionAccessRight> ApplicationFunctionAccessRights
		{
			get { return new DomainsCollection<ApplicationFunctionAccessRight>(applicationFunctionAccessRightsSet); }
		}

		#endregion

		#region public Methods.

		public virtual void AttachApplicationFunctionAccessRight(ApplicationFunctionAccessRight applicationFunctionAccessRight)
		{
			if (applicationFunctionAccessRight == null)
				throw new ArgumentNullException("applicationFunctionAccessRight");
			// Attaching an access right that is already in the set leaves a single entry.
			if (!applicationFunctionAccessRightsSet.Contains(applicationFunctionAccessRight))
				applicationFunctionAccessRightsSet.Add(applicationFunctionAccessRight);
		}

		#endregion

		#region Ctors.

		public Role()
		{
		}

		#endregion

		#region DomainObject Members.

		protected override void PreSaveOrUpdateDependences(ISession session, CustomSaveOrAndUpdateEventListenerType listenerType)
		{
			// Saves or updates the attached access rights through the same session before calling
			// the base dependency handling, keeping that order.
			session.SaveOrUpdateCollection(applicationFunctionAccessRightsSet);
			base.PreSaveOrUpdateDependences(session, listenerType);
		}

		#endregion

		#region Visitor Pattern Members.

		/// <summary>
		/// Принятие в гости посетителя
		/// </summary>
		/// <param name="visitor">посетитель</param>
		public override void AcceptVisitor(IVisitor visitor)
		{
			if (visitor == null)
				throw new ArgumentNullException("visitor");
			visitor.Visit(this);
		}

		#endregion
	}
}
