/*
 * Extends the generic IDao for Role with GetAllRoles, a parameterless query that returns a
 * sequence of Role.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IRoleDao:IDao<Role>
    {
        IEnumerable<Role> GetAllRoles();
    }
}
