using System;
using Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt;

namespace Garnebex.Courier.Common.CourierCommon.WCF.Dtos
{
    /// <summary>
    /// Copy of a user's preferences.
    /// </summary>
    [Serializable]
    public class UserPreferencesDTO : IUserPreferences
    {
        /// <summary>
        /// Creates the copy.
        /// </summary>
        public UserPreferencesDTO(string preferences, string preferencesSchema)
        {
            Preferences = preferences;
            PreferencesSchema = preferencesSchema;
        }

        /// <summary>
        /// The preferences document.
        /// </summary>
        public string Preferences { get; private set; }

        /// <summary>
        /// Schema of the preferences document.
        /// </summary>
        public string PreferencesSchema { get; private set; }
    }
}
