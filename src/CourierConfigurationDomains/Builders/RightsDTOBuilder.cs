/*
 * Produces rights DTOs. GetDTORights turns a domain Rights object and a session token into a
 * RightsDTO, building the operator from the linked human and the roles through RolesDTOBuilder.
 * CloneRole and CloneRights rebuild existing DTO interfaces around a replacement collection of
 * access rights or roles.
 */
namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.Builders
{
	#region Using Directives.

	using System;
	using System.Collections.Generic;
    using Garnebex.Courier.Common.CourierCommonData;
    using Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt;
    using Garnebex.Courier.Common.CourierCommon.WCF.Dtos;
    using GarnebexApi;

	#endregion

	public class RightsDTOBuilder
	{
		public IRole CloneRole(IRole role, IEnumerable<IApplicationFunctionAccessRight> applicationFunctionAccessRight)
		{
			// A null role returns null instead of throwing, but a null access-right list still
			// throws. The clone keeps BuiltIn and Name and takes the given access rights in place
			// of the role's own.
			if (role == null)
				return null;
			if(applicationFunctionAccessRight == null)
				throw new ArgumentNullException("applicationFunctionAccessRight");
			return new RoleDTO(role.BuiltIn, role.Name, applicationFunctionAccessRight);
		}

		public IRights CloneRights(IRights rights, IEnumerable<IRole> roles)
		{
			// Same contract as CloneRole: null rights gives null, null roles throws. Token,
			// address flags and operator are carried over, and only the roles are replaced.
			if(rights == null)
				return null;
			if(roles == null)
				throw new ArgumentNullException("roles");
			return new RightsDTO(rights.ReturnedToken, rights.AllowArmAddresses, rights.AllowServicesAddresses, roles, rights.Operator);
		}
		
		public IRights GetDTORights(Rights domainObject, IToken token)
		{
			if (domainObject == null)
				throw new ArgumentNullException("domainObject");
			if (token == null)
				throw new ArgumentNullException("token");

			var rolesDTOBuilder = new RolesDTOBuilder();
			// With walks StoredToken then Human and stops at the first null link. A rights object
			// with no stored token or no human therefore yields an operator with a null ID and
			// empty first, middle and last names.
			var human = domainObject.With(rights => rights.StoredToken)
                                    .With(storedToken => storedToken.Human);
			var humanDescription = human.With(human1 => human1.Description);
			var operatorDto = new OperatorDTO(human == null ? (long?)null : human.ID
                                , humanDescription.Return(description => description.FirstName, string.Empty)
                                , humanDescription.Return(description => description.MiddleName, string.Empty)
                                , humanDescription.Return(description => description.LastName, string.Empty));

			// The DTO receives the object returned by ICloneable.Clone rather than token itself. A
			// token type that does not implement ICloneable throws InvalidCastException here.
			IToken tokenPublic = (IToken)((ICloneable)token).Clone();
			// GetDTORoles is lazy: its null check on Roles and the per-role conversion run only
			// when the DTO's roles are enumerated, not inside this method.
			IEnumerable<IRole> roles = rolesDTOBuilder.GetDTORoles(domainObject.Roles);
			return new RightsDTO(tokenPublic, domainObject.AllowArmAddresses, domainObject.AllowServiceAddresses, roles, operatorDto);
		}
	}
}
