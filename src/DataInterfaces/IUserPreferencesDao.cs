/*
 * Extends the generic IDao for UserPreferences with a lookup of preferences by a StoredToken
 * object.
 */
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IUserPreferencesDao: IDao<UserPreferences>
    {
       UserPreferences LoadPreferencesByStoredToken(StoredToken token);
    }
}
