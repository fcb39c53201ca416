/*
 * Converts domain access-right entities into DTOs lazily. Each DTO pairs the item's access mode
 * with a DTO of its application function, built by one shared ApplicationFunctionDTOBuilder.
 */
namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.Builders
{
	#region Using Directives.

	using System;
	using System.Collections.Generic;
	using CourierCommonData;
	using CourierCommon.CourierConfigurationMgmt;
	using CourierCommon.WCF.Dtos;

	#endregion

	public class ApplicationFunctionAccessRightsDTOBuilder
	{
		public IEnumerable<IApplicationFunctionAccessRight> GetDTOApplicationFunctionAccessRights(IEnumerable<ApplicationFunctionAccessRight> applicationFunctionAccessRight)
		{
			// The method is an iterator, so this null check runs only when the result is first
			// enumerated, not when the method is called.
			if (applicationFunctionAccessRight == null)
				throw new ArgumentNullException("applicationFunctionAccessRight");
			ApplicationFunctionDTOBuilder applicationFunctionDTOBuilder = new ApplicationFunctionDTOBuilder();
			foreach (ApplicationFunctionAccessRight item in applicationFunctionAccessRight)
			{
				// An item whose ApplicationFunction is null makes the function builder throw
				// ArgumentNullException partway through enumeration.
				yield return new ApplicationFunctionAccessRightDTO(item.AccessMode, applicationFunctionDTOBuilder.GetDTOApplicationFunction(item.ApplicationFunction));
			}
		}	
	}
}
