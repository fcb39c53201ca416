using System;
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommon.AccessConfiguration;
using Garnebex.Courier.Common.CourierCommon.Addresses;
using Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt;

namespace Garnebex.Courier.Common.CourierCommon.WCF.Dtos
{
    /// <summary>
    /// Copy of an application function.
    /// </summary>
    [Serializable]
    public class ApplicationFunctionDTO : IApplicationFunction
    {
        private readonly List<CourierApplicationTypes> implementingApplications;

        /// <summary>
        /// Creates the copy; the implementing applications are read once, here.
        /// </summary>
        public ApplicationFunctionDTO(ApplicationFunctions function, string caption, string description, IEnumerable<CourierApplicationTypes> implementingApplications)
        {
            if (implementingApplications == null)
            {
                throw new ArgumentNullException("implementingApplications");
            }
            Function = function;
            Caption = caption;
            Description = description;
            this.implementingApplications = implementingApplications.ToList();
        }

        /// <summary>
        /// The function.
        /// </summary>
        public ApplicationFunctions Function { get; private set; }

        /// <summary>
        /// Caption of the function.
        /// </summary>
        public string Caption { get; private set; }

        /// <summary>
        /// Description of the function.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Types of the applications that implement the function.
        /// </summary>
        public IEnumerable<CourierApplicationTypes> ImplementingApplications
        {
            get { return implementingApplications; }
        }
    }
}
