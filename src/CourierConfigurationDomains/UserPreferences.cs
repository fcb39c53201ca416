/*
 * Persistent entity holding two mapped strings: the preferences text and the schema text that goes
 * with it. StoredToken links to it, and UserPreferencesDTOBuilder copies both strings into a DTO.
 * AcceptVisitor dispatches on the concrete UserPreferences type.
 */
namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
	using System;
	using CourierCommonData;
	using Domains;
	using System.Xml.Schema;
	using log4net;

	[Serializable]
	public class UserPreferences : Entity
	{
		[NHibernateMappedMember]
		public virtual string Preferences { get; set; }

		[NHibernateMappedMember]
		public virtual string PreferencesSchema { get; set; }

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
	}
}
