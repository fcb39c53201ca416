/*
 * Checks how a user's Rights become the RightsDTO handed to a caller. It also checks how rights,
 * roles, stored tokens and host permissions keep their own data and push their dependent objects
 * into an NHibernate session. Small helpers at the top build host permissions, MD5-based stored
 * tokens and a person whose name columns are set up as the data layer loads them. The tests
 * combine these with the real DTO builder and a Moq session. The persistence tests verify the
 * exact set of SaveOrUpdate or Delete calls with VerifyNoOtherCalls, so any extra cascade call
 * fails them, but they do not check call order.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Garnebex.Courier.Common.CourierCommon.Addresses;
using Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt;
using Garnebex.Courier.Common.CourierCommon.WCF.Dtos;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Event;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.Builders;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Moq;
using NHibernate;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class RightsTests
    {
        /// <summary>
        /// The login and password a caller hands in.
        /// </summary>
        private sealed class Token : IToken
        {
            public Token(string login, string password)
            {
                Login = login;
                Password = password;
            }

            public string Login { get; private set; }

            public string Password { get; private set; }

            /// <summary>
            /// Clone yields a separate object carrying the same login and password.
            /// </summary>
            public object Clone()
            {
                return new Token(Login, Password);
            }
        }

        /// <summary>
        /// Builds a host permission whose string reads appType:port:host, so Permission(2, false,
        /// "arm01", 5000) prints as 2:5000:arm01. The isService flag decides whether the DTO lists
        /// it among ARM addresses or service addresses.
        /// </summary>
        private static CourierAppPermissionsPerHosts Permission(int appType, bool isService, string host, int port)
        {
            return new CourierAppPermissionsPerHosts
            {
                ApplicationTypeDesctiption = new CourierApplicationTypeDesctiption { AppType = (CourierApplicationTypes)appType, IsService = isService },
                HostName = host,
                Port = port
            };
        }

        /// <summary>
        /// Goes through DataBindingFactory with a fresh MD5 instance, the default token type and
        /// two true flags. The login and password checks that the refusal test expects run inside
        /// this call.
        /// </summary>
        private static StoredToken CreateToken(string login, string password)
        {
            return DataBindingFactory.Create<StoredToken>(MD5.Create(), new Token(login, password), TokenTypes.Default, true, true);
        }

        /// <summary>
        /// A person whose description row has the named columns, as the data layer loads it.
        /// </summary>
        private static Human CreateHuman(string lastName, string firstName, string middleName)
        {
            var book = new ReferenceEntity { ReferenceName = "Humans" };
            foreach (var name in new[] { "LastName", "FirstName", "MiddleName" })
            {
                book.AddColumn(LoadedByDataLayer.Named(new StringColumnEntity(), name));
            }
            // The three names are written only after OwnReference holds the book with the
            // LastName, FirstName and MiddleName columns.
            var description = new HumanDescription { OwnReference = book };
            description.LastName = lastName;
            description.FirstName = firstName;
            description.MiddleName = middleName;
            return new Human { Description = description };
        }

        /// <summary>
        /// Builds rights with one ARM permission, one service permission, and one built-in role
        /// granting read-only access to one function. It adds a stored token tied to a person, then
        /// checks that each part reaches its DTO counterpart.
        /// </summary>
        [Fact]
        public void RightsBecomeTheirDto()
        {
            var rights = new Rights();
            rights.AttachAllowAppPermission(Permission(2, false, "arm01", 5000));
            rights.AttachAllowAppPermission(Permission(3, true, "srv01", 6000));
            var function = new ApplicationFunction { FunctionCaption = "Journal", FunctionDesc = "Event journal" };
            var role = new Role { Name = "Operators", BuiltIn = true };
            role.AttachApplicationFunctionAccessRight(new ApplicationFunctionAccessRight { AccessMode = ApplicationRightAccessMode.AccessModeReadOnly, ApplicationFunction = function });
            rights.AttachRole(role);
            rights.StoredToken = CreateToken("ivanov", "secret");
            rights.StoredToken.Human = CreateHuman("Иванов", "Иван", "Иванович");
            var token = new Token("ivanov", "secret");

            // GetDTORights takes the caller's token as an argument separate from the rights' own
            // stored token.
            var dto = (RightsDTO)new RightsDTOBuilder().GetDTORights(rights, token);

            // The DTO hands back a token object other than the one passed in, yet one with the
            // same login.
            Assert.NotSame(token, dto.ReturnedToken);
            Assert.Equal("ivanov", dto.ReturnedToken.Login);
            // Assert.Single fails if a list holds more than one entry. So this line and the next
            // prove that isService false lands only among ARM addresses and true only among
            // service addresses.
            Assert.Equal("2:5000:arm01", Assert.Single(dto.AllowArmAddresses).ToString());
            Assert.Equal("3:6000:srv01", Assert.Single(dto.AllowServicesAddresses).ToString());
            var roleDto = (RoleDTO)Assert.Single(dto.Roles);
            Assert.Equal("Operators", roleDto.Name);
            Assert.True(roleDto.BuiltIn);
            var rightDto = (ApplicationFunctionAccessRightDTO)Assert.Single(roleDto.ApplicationFunctionAccessRights);
            Assert.Equal(ApplicationRightAccessMode.AccessModeReadOnly, rightDto.AccessMode);
            // FunctionCaption maps to Caption and FunctionDesc to Description on the function DTO.
            var functionDto = (ApplicationFunctionDTO)rightDto.ApplicationFunction;
            Assert.Equal("Journal", functionDto.Caption);
            Assert.Equal("Event journal", functionDto.Description);
            // The cast makes both sides long?. The freshly built person yields id 0, while rights
            // with no stored token give a null id in the next test.
            Assert.Equal((long?)0, dto.Operator.Id);
            // Names are compared in first, middle, last order, so a swap between the DTO's name
            // fields fails here.
            Assert.Equal(new[] { "Иван", "Иванович", "Иванов" }, new[] { dto.Operator.FirstName, dto.Operator.MiddleName, dto.Operator.LastName });
        }

        /// <summary>
        /// With no stored token, and so no person, the operator still exists. It has a null id and
        /// three empty strings, not null names.
        /// </summary>
        [Fact]
        public void RightsWithoutAPersonGetAnOperatorWithEmptyNames()
        {
            var dto = new RightsDTOBuilder().GetDTORights(new Rights(), new Token("ivanov", "secret"));

            Assert.Null(dto.Operator.Id);
            Assert.Equal(new[] { "", "", "" }, new[] { dto.Operator.FirstName, dto.Operator.MiddleName, dto.Operator.LastName });
        }

        /// <summary>
        /// CloneRights copies the ARM addresses and shares the returned token and operator by
        /// reference. It takes the given roles in place of the source's roles and turns a null
        /// source into null.
        /// </summary>
        [Fact]
        public void CloneRightsKeepsTheRightsAndTakesTheGivenRoles()
        {
            var builder = new RightsDTOBuilder();
            var rights = new Rights();
            rights.AttachAllowAppPermission(Permission(2, false, "arm01", 5000));
            var source = builder.GetDTORights(rights, new Token("ivanov", "secret"));
            // CloneRole receives a built-in role named Admins with no access rights, plus an empty
            // list of replacement rights.
            var role = builder.CloneRole(new RoleDTO(true, "Admins", new IApplicationFunctionAccessRight[0]), new IApplicationFunctionAccessRight[0]);

            var clone = (RightsDTO)builder.CloneRights(source, new[] { role });

            Assert.Same(source.ReturnedToken, clone.ReturnedToken);
            Assert.Same(source.Operator, clone.Operator);
            Assert.Equal("2:5000:arm01", Assert.Single(clone.AllowArmAddresses).ToString());
            Assert.Equal("Admins", Assert.Single(clone.Roles).Name);
            Assert.Null(builder.CloneRights(null, new IRole[0]));
        }

        /// <summary>
        /// The expected hash is the dash-separated uppercase hex of the sixteen bytes the MD5
        /// instance yields. The Cyrillic password makes the text encoding matter, since another
        /// encoding would give other bytes.
        /// </summary>
        [Fact]
        public void TokenStoresTheHexHashOfTheUtf16Password()
        {
            var token = CreateToken("ivanov", "пароль");

            Assert.Equal("02-F0-12-C5-22-89-18-1C-8E-7C-E5-B5-36-1A-70-9F", token.PasswordHash);
            Assert.Equal("ivanov", token.Login);
            Assert.Equal(TokenTypes.Default, token.TokenType);
            // CreateToken passes true for both flags, and they read back as IsBuiltIn and
            // IsDisabled.
            Assert.True(token.IsBuiltIn && token.IsDisabled);
        }

        /// <summary>
        /// The permission string starts as 0:0:LOCALHOST, and each setter rewrites only its own
        /// segment.
        /// </summary>
        [Fact]
        public void EachPermissionSetterChangesOnlyItsPartOfTheString()
        {
            var permission = new CourierAppPermissionsPerHosts();
            Assert.Equal("0:0:LOCALHOST", permission.PermissionValue);

            permission.Port = 8080;
            Assert.Equal("0:8080:LOCALHOST", permission.PermissionValue);
            // A host holding colons, as an IPv6 address does, must not spill into the other
            // segments: Port and HostName below still read back 8080 and fe80::1.
            permission.HostName = "fe80::1";
            Assert.Equal("0:8080:fe80::1", permission.PermissionValue);
            permission.ApplicationTypeDesctiption = new CourierApplicationTypeDesctiption { AppType = (CourierApplicationTypes)4 };
            Assert.Equal("4:8080:fe80::1", permission.PermissionValue);

            Assert.Equal(8080, permission.Port);
            Assert.Equal("fe80::1", permission.HostName);
        }

        /// <summary>
        /// Set membership must not depend on fields that change after attaching. The port moves
        /// from 5000 to 5001, which also changes the permission string, yet detaching still removes
        /// the permission.
        /// </summary>
        [Fact]
        public void PermissionsAndFunctionsStayInTheirSetsWhenTheirFieldsChange()
        {
            var rights = new Rights();
            var permission = Permission(2, false, "arm01", 5000);
            rights.AttachAllowAppPermission(permission);
            permission.Port = 5001;
            rights.DettachAppPermission(permission);
            Assert.Empty(rights.AllowAppPermissions);

            // The caption is set after the function is attached, then the same function is
            // assigned again; the right must report the new caption.
            var function = new ApplicationFunction();
            var right = new ApplicationFunctionAccessRight { ApplicationFunction = function };
            function.FunctionCaption = "Journal";
            right.ApplicationFunction = function;
            Assert.Equal("Journal", right.ApplicationFunctionCaption);
        }

        /// <summary>
        /// Selection goes by the first segment of each address. With type 1 the example keeps
        /// 1:10:a and 1:30:c in input order and drops 2:20:b.
        /// </summary>
        [Fact]
        public void FilterByAppTypeKeepsTheAddressesOfThatType()
        {
            var addresses = new IAddress[] { new SocketAddress("1:10:a"), new SocketAddress("2:20:b"), new SocketAddress("1:30:c") };

            var found = Rights.FilterByAppType(addresses, (CourierApplicationTypes)1);

            Assert.Equal(new[] { "1:10:a", "1:30:c" }, found.Select(a => a.ToString()));
        }

        /// <summary>
        /// Only 0, 1 and 2 name real modes: Disabled, ReadOnly and Full. Values 3 and -1 written
        /// into the property must read back as Disabled.
        /// </summary>
        [Theory]
        [InlineData(0, ApplicationRightAccessMode.AccessModeDisabled)]
        [InlineData(1, ApplicationRightAccessMode.AccessModeReadOnly)]
        [InlineData(2, ApplicationRightAccessMode.AccessModeFull)]
        [InlineData(3, ApplicationRightAccessMode.AccessModeDisabled)]
        [InlineData(-1, ApplicationRightAccessMode.AccessModeDisabled)]
        public void StoredAccessModeOutside0To2ReadsAsDisabled(int stored, ApplicationRightAccessMode expected)
        {
            var right = new ApplicationFunctionAccessRight { AccessMode = (ApplicationRightAccessMode)stored };

            Assert.Equal(expected, right.AccessMode);
        }

        /// <summary>
        /// Assert.Throws with a type demands that exact type, not a subclass. A null or empty
        /// password must raise TokenPasswordException itself, and a null or empty login a plain
        /// ArgumentException rather than ArgumentNullException.
        /// </summary>
        [Theory]
        [InlineData("ivanov", "", typeof(TokenPasswordException))]
        [InlineData("ivanov", null, typeof(TokenPasswordException))]
        [InlineData("", "secret", typeof(ArgumentException))]
        [InlineData(null, "secret", typeof(ArgumentException))]
        public void TokenRefusesAnEmptyLoginOrPassword(string login, string password, Type expected)
        {
            Assert.Throws(expected, () => CreateToken(login, password));
        }

        /// <summary>
        /// Saving rights cascades to each attached permission and to the stored token, and no other
        /// session call may happen.
        /// </summary>
        [Fact]
        public void RightsSaveTheirPermissionsAndToken()
        {
            var rights = new Rights();
            var permission = Permission(2, false, "arm01", 5000);
            rights.AttachAllowAppPermission(permission);
            var token = CreateToken("ivanov", "secret");
            rights.StoredToken = token;
            var session = new Mock<ISession>();

            rights.OnPreSaveOrUpdateDependences(session.Object, CustomSaveOrAndUpdateEventListenerType.SaveOrUpdate);

            session.Verify(s => s.SaveOrUpdate(permission));
            session.Verify(s => s.SaveOrUpdate(token));
            session.VerifyNoOtherCalls();
        }

        /// <summary>
        /// Deletion reaches the token and both permissions; Verify checks only that each call
        /// happened, not in which order.
        /// </summary>
        [Fact]
        public void RightsDeleteTheirTokenAndPermissions()
        {
            var rights = new Rights();
            var arm = Permission(2, false, "arm01", 5000);
            var service = Permission(3, true, "srv01", 6000);
            rights.AttachAllowAppPermission(arm);
            rights.AttachAllowAppPermission(service);
            var token = CreateToken("ivanov", "secret");
            rights.StoredToken = token;
            var session = new Mock<ISession>();

            rights.OnPreDeleteDependences(session.Object);

            session.Verify(s => s.Delete(token));
            session.Verify(s => s.Delete(arm));
            session.Verify(s => s.Delete(service));
            session.VerifyNoOtherCalls();
        }

        /// <summary>
        /// Without a token, no Delete call is made for it, null or otherwise.
        /// </summary>
        [Fact]
        public void RightsWithoutATokenDeleteOnlyTheirPermissions()
        {
            var rights = new Rights();
            var arm = Permission(2, false, "arm01", 5000);
            rights.AttachAllowAppPermission(arm);
            var session = new Mock<ISession>();

            rights.OnPreDeleteDependences(session.Object);

            session.Verify(s => s.Delete(arm));
            session.VerifyNoOtherCalls();
        }

        /// <summary>
        /// Called with the Insert listener type, a role still saves each attached access right
        /// through SaveOrUpdate.
        /// </summary>
        [Fact]
        public void RoleSavesItsAccessRights()
        {
            var right = new ApplicationFunctionAccessRight();
            var role = new Role { Name = "Operators" };
            role.AttachApplicationFunctionAccessRight(right);
            var session = new Mock<ISession>();

            role.OnPreSaveOrUpdateDependences(session.Object, CustomSaveOrAndUpdateEventListenerType.Insert);

            session.Verify(s => s.SaveOrUpdate(right));
            session.VerifyNoOtherCalls();
        }

        /// <summary>
        /// On Update a stored token cascades to its preferences and to its person, and to nothing
        /// else.
        /// </summary>
        [Fact]
        public void StoredTokenSavesItsPreferencesAndPerson()
        {
            var token = CreateToken("ivanov", "secret");
            var preferences = new UserPreferences { Preferences = "<p/>" };
            var human = new Human();
            token.Preferences = preferences;
            token.Human = human;
            var session = new Mock<ISession>();

            token.OnPreSaveOrUpdateDependences(session.Object, CustomSaveOrAndUpdateEventListenerType.Update);

            session.Verify(s => s.SaveOrUpdate(preferences));
            session.Verify(s => s.SaveOrUpdate(human));
            session.VerifyNoOtherCalls();
        }

        /// <summary>
        /// A permission saves its application type description and makes no other session call.
        /// </summary>
        [Fact]
        public void PermissionSavesItsApplicationType()
        {
            var permission = Permission(2, false, "arm01", 5000);
            var session = new Mock<ISession>();

            permission.OnPreSaveOrUpdateDependences(session.Object, CustomSaveOrAndUpdateEventListenerType.Insert);

            session.Verify(s => s.SaveOrUpdate(permission.ApplicationTypeDesctiption));
            session.VerifyNoOtherCalls();
        }
    }
}
