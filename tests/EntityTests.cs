/*
 * Tests the entity helpers the layer shares: GUIDs given at creation, the type string, name and
 * description shown for an entity, its entity family type and its device category. Members filled
 * by the data layer are set through LoadedByDataLayer, and a subclass plays the part of a lazy
 * proxy to show that these answers follow the mapped class, not the runtime one.
 */
using System;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class EntityTests
    {
        /// <summary>
        /// Stands for a lazy proxy class, which derives from the mapped entity.
        /// </summary>
        private class AppRegistrationProxy : AppRegistration
        {
        }

        [Fact]
        public void GuidIsGivenAtCreationAndNeverEmpty()
        {
            var role = new Role();
            var given = Guid.NewGuid();

            // A new entity already has a GUID distinct from another new one; assigning Guid.Empty
            // throws NotSupportedException and keeps the GUID given before.
            Assert.NotEqual(Guid.Empty, role.GUID);
            Assert.NotEqual(new Role().GUID, role.GUID);
            role.GUID = given;
            Assert.Throws<NotSupportedException>(() => role.GUID = Guid.Empty);
            Assert.Equal(given, role.GUID);
        }

        [Fact]
        public void TypeStringNamesTheEntityFamily()
        {
            var device = new AbstractDevice { DevType = new DevicesTypes { Name = "Извещатель" } };

            // The proxy subclass gets AppRegistration's type string; a device's comes from its
            // type's Name and is empty without a type or for a null entity.
            Assert.Equal("Регистрация приложения", new AppRegistrationProxy().AdvancedTypeStrIdent());
            Assert.Equal("Сотрудники", new Human().GetObjectEntityTypeString());
            Assert.Equal("Извещатель", device.GetObjectEntityTypeString());
            Assert.Equal(string.Empty, new AbstractDevice().GetObjectEntityTypeString());
            Assert.Equal(string.Empty, ((Entity)null).GetObjectEntityTypeString());
        }

        [Fact]
        public void AppRegistrationIsNamedByCaptionAndHost()
        {
            var app = new AppRegistration { HostAddress = "srv01" };

            // Without an application type only the host is shown; with one, its caption leads and
            // the host goes in brackets, and the description comes from it.
            Assert.Equal("srv01", app.GetNaming());
            LoadedByDataLayer.With(app, "ApplicationType",
                new CourierApplicationTypeDesctiption { Caption = "Сервер", Description = "Главный" });
            Assert.Equal("Сервер (srv01)", app.GetNaming());
            Assert.Equal("Главный", app.GetDescription());
        }

        [Fact]
        public void PersonIsNamedFromItsDescriptionRow()
        {
            var book = new ReferenceEntity();
            foreach (var name in new[] { "LastName", "FirstName", "MiddleName" })
            {
                // The description row's book gets columns stored under the names of the person's
                // name parts.
                book.AddColumn(LoadedByDataLayer.Named(new StringColumnEntity(), name));
            }

            var human = new Human();
            Assert.Equal(string.Empty, human.GetNaming());
            human.Description = new HumanDescription { OwnReference = book, LastName = "Иванов", FirstName = "Иван" };
            // With no middle name set, the naming is last and first name joined by one space, with
            // no trailing space.
            Assert.Equal("Иванов Иван", human.GetNaming());
        }

        [Fact]
        public void OtherEntitiesAreNamedByToStringAndDescribedOnlyIfDevices()
        {
            var role = LoadedByDataLayer.WithId(new Role { Name = "Оператор" }, 7);
            var device = new AbstractDevice { Name = "Зона 1", DevDescription = "Вход" };

            // A role shows its ID through ToString, and GetNaming falls back to it; GetDescription
            // gives null for a non-device but an empty string for a null entity.
            Assert.Equal("ID = 7", role.ToString());
            Assert.Equal("ID = 7", role.GetNaming());
            Assert.Equal("Зона 1", device.GetNaming());
            Assert.Equal(string.Empty, ((Entity)null).GetNaming());
            Assert.Equal("Вход", device.GetDescription());
            Assert.Null(role.GetDescription());
            Assert.Equal(string.Empty, ((Entity)null).GetDescription());
        }

        /// <summary>
        /// The family type is the mapped class for devices, application registrations, including a
        /// proxy, and people, and Entity for the other classes listed.
        /// </summary>
        [Theory]
        [InlineData(typeof(AbstractDevice), typeof(AbstractDevice))]
        [InlineData(typeof(AppRegistrationProxy), typeof(AppRegistration))]
        [InlineData(typeof(Human), typeof(Human))]
        [InlineData(typeof(HumanDescription), typeof(Entity))]
        [InlineData(typeof(Role), typeof(Entity))]
        public void BaseTypeIsTheEntityFamily(Type type, Type expected)
        {
            Assert.Equal(expected, type.GetEntityBaseType());
            // CreateInstance is allowed non-public constructors, and the instance overload must
            // agree with the Type one.
            Assert.Equal(expected, ((Entity)Activator.CreateInstance(type, true)).GetEntityBaseType());
        }

        [Fact]
        public void BaseTypeRefusesNull()
        {
            Assert.Throws<ArgumentNullException>(() => ((Type)null).GetEntityBaseType());
            Assert.Throws<ArgumentNullException>(() => ((Entity)null).GetEntityBaseType());
        }

        [Fact]
        public void DeviceCategoryComesFromTheDeviceType()
        {
            var type = LoadedByDataLayer.With(new DevicesTypes(), "Category", DevicesCategory.Server);

            Assert.Equal(DevicesCategory.Server, new AbstractDevice { DevType = type }.GetDeviceCategory());
            Assert.Equal(DevicesCategory.Undefined, new AbstractDevice().GetDeviceCategory());
            Assert.Equal(DevicesCategory.Undefined, new Role().GetDeviceCategory());
            Assert.Equal(DevicesCategory.Undefined, ((Entity)null).GetDeviceCategory());
        }
    }
}
