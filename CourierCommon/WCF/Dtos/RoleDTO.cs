using System;
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt;

namespace Garnebex.Courier.Common.CourierCommon.WCF.Dtos
{
    /// <summary>
    /// Copy of a role with its access rights.
    /// </summary>
    [Serializable]
    public class RoleDTO : IRole
    {
        private readonly List<IApplicationFunctionAccessRight> applicationFunctionAccessRights;

        /// <summary>
        /// Creates the copy; the rights are read once, here.
        /// </summary>
        public RoleDTO(bool builtIn, string name, IEnumerable<IApplicationFunctionAccessRight> rights)
        {
            if (rights == null)
            {
                throw new ArgumentNullException("rights");
            }
            BuiltIn = builtIn;
            Name = name;
            applicationFunctionAccessRights = rights.ToList();
        }

        /// <summary>
        /// Whether the role is built into the system.
        /// </summary>
        public bool BuiltIn { get; private set; }

        /// <summary>
        /// Name of the role.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Access rights of the role to application functions.
        /// </summary>
        public IEnumerable<IApplicationFunctionAccessRight> ApplicationFunctionAccessRights
        {
            get { return applicationFunctionAccessRights; }
        }
    }
}
