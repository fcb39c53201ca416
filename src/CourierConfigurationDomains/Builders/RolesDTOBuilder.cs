/*
 * Lazily converts domain roles into RoleDTOs. Each DTO carries the role's built-in flag, its name,
 * and a still-lazy sequence of access-right DTOs produced by
 * ApplicationFunctionAccessRightsDTOBuilder.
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

	public class RolesDTOBuilder
	{
		public IEnumerable<IRole> GetDTORoles(IEnumerable<Role> roles)
		{
			// This is deferred like the rest of the iterator: a null argument throws on first
			// enumeration, not at the call.
			if(roles == null)
				throw new ArgumentNullException("roles");
			ApplicationFunctionAccessRightsDTOBuilder applicationFunctionAccessRightsDTOBuilder = new ApplicationFunctionAccessRightsDTOBuilder();
			foreach (Role role in roles)
			{
				yield return new RoleDTO(role.BuiltIn, role.Name, applicationFunctionAccessRightsDTOBuilder.GetDTOApplicationFunctionAccessRights(role.ApplicationFunctionAccessRights));
			}
		}
	}
}
