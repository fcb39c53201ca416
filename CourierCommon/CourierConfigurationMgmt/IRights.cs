using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommon.Addresses;
using Garnebex.Courier.Common.CourierCommon.WCF.Dtos;

namespace Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt
{
    /// <summary>
    /// Rights of a logged-in user.
    /// </summary>
    public interface IRights
    {
        /// <summary>
        /// Token the user logged in with.
        /// </summary>
        IToken ReturnedToken { get; }

        /// <summary>
        /// Addresses from which workstations (ARM) may connect.
        /// </summary>
        IEnumerable<IAddress> AllowArmAddresses { get; }

        /// <summary>
        /// Addresses from which application services may connect.
        /// </summary>
        IEnumerable<IAddress> AllowServicesAddresses { get; }

        /// <summary>
        /// The person behind the token.
        /// </summary>
        OperatorDTO Operator { get; }
    }
}
