using System;
using Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt;

namespace Garnebex.Courier.Common.CourierCommon.WCF.Dtos
{
    /// <summary>
    /// Copy of an access right to an application function.
    /// </summary>
    [Serializable]
    public class ApplicationFunctionAccessRightDTO : IApplicationFunctionAccessRight
    {
        /// <summary>
        /// Creates the copy.
        /// </summary>
        public ApplicationFunctionAccessRightDTO(ApplicationRightAccessMode accessMode, IApplicationFunction applicationFunction)
        {
            AccessMode = accessMode;
            ApplicationFunction = applicationFunction;
        }

        /// <summary>
        /// Access mode to the function.
        /// </summary>
        public ApplicationRightAccessMode AccessMode { get; private set; }

        /// <summary>
        /// The function the right applies to.
        /// </summary>
        public IApplicationFunction ApplicationFunction { get; private set; }
    }
}
