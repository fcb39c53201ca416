using System;
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommon.Addresses;
using Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt;

namespace Garnebex.Courier.Common.CourierCommon.WCF.Dtos
{
    /// <summary>
    /// Copy of a user's rights.
    /// </summary>
    [Serializable]
    public class RightsDTO : IRights
    {
        private readonly List<IAddress> allowArmAddresses;
        private readonly List<IAddress> allowServicesAddresses;
        private readonly List<IRole> roles;

        /// <summary>
        /// Creates the copy; the address and role sequences are read once, here.
        /// </summary>
        public RightsDTO(IToken returnedToken, IEnumerable<IAddress> allowArmAddresses, IEnumerable<IAddress> allowServicesAddresses, IEnumerable<IRole> roles, OperatorDTO @operator)
        {
            if (allowArmAddresses == null)
            {
                throw new ArgumentNullException("allowArmAddresses");
            }
            if (allowServicesAddresses == null)
            {
                throw new ArgumentNullException("allowServicesAddresses");
            }
            if (roles == null)
            {
                throw new ArgumentNullException("roles");
            }
            ReturnedToken = returnedToken;
            this.allowArmAddresses = allowArmAddresses.ToList();
            this.allowServicesAddresses = allowServicesAddresses.ToList();
            this.roles = roles.ToList();
            Operator = @operator;
        }

        /// <summary>
        /// Token the user logged in with.
        /// </summary>
        public IToken ReturnedToken { get; private set; }

        /// <summary>
        /// Addresses from which workstations (ARM) may connect.
        /// </summary>
        public IEnumerable<IAddress> AllowArmAddresses
        {
            get { return allowArmAddresses; }
        }

        /// <summary>
        /// Addresses from which application services may connect.
        /// </summary>
        public IEnumerable<IAddress> AllowServicesAddresses
        {
            get { return allowServicesAddresses; }
        }

        /// <summary>
        /// Roles of the user.
        /// </summary>
        public IEnumerable<IRole> Roles
        {
            get { return roles; }
        }

        /// <summary>
        /// The person behind the token.
        /// </summary>
        public OperatorDTO Operator { get; private set; }
    }
}
