/*
 * Keeps one UserPreferences entity and, on each GetDTOUserPreferences call, copies its preferences
 * text and schema text into a new UserPreferencesDTO.
 */
namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.Builders
{
	#region Using Directives.

	using CourierCommonData;
	using CourierCommon.CourierConfigurationMgmt;
	using CourierCommon.WCF.Dtos;

	#endregion

	public class UserPreferencesDTOBuilder
	{
		private readonly UserPreferences domain;

		public UserPreferencesDTOBuilder(UserPreferences domainObject)
		{
			// There is no null check here, so a null domain object shows up as
			// NullReferenceException only when the DTO is requested.
			domain = domainObject;
		}

		public IUserPreferences GetDTOUserPreferences()
		{
			return new UserPreferencesDTO(domain.Preferences, domain.PreferencesSchema);
		}
	}
}
