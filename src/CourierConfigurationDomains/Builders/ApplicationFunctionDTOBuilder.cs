/*
 * Copies one domain application function's code, caption, description and implementing
 * applications into a new ApplicationFunctionDTO. A null argument is rejected with
 * ArgumentNullException before anything is read.
 */
namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.Builders
{
	#region Using Directives.

	using System;
	using CourierCommonData;
	using CourierCommon.CourierConfigurationMgmt;
	using CourierCommon.WCF.Dtos;

	#endregion

	public class ApplicationFunctionDTOBuilder
	{
		public IApplicationFunction GetDTOApplicationFunction(ApplicationFunction applicationFunction)
		{
			if (applicationFunction == null)
				throw new ArgumentNullException("applicationFunction");
			return new ApplicationFunctionDTO(applicationFunction.Function, applicationFunction.FunctionCaption,
				applicationFunction.FunctionDesc, applicationFunction.ImplementingApplications);
		}
	}
}
