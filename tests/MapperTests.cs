/*
 * Checks the static AutoMapper wrapper on a device entity and its DTOs. The tests cover four
 * things: the generic and type-argument forms of Map, either creating the destination or filling
 * the one passed in; DynamicMap, which takes the source type from the object at run time; and
 * validation of the configuration.
 */
using System;
using Garnebex.Courier.Common.DomainsLayer.DataInterfaces;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Xunit;
using Mapper = Garnebex.Courier.Common.DomainsLayer.Automapper.AutoMapper;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class MapperTests
    {
        /// <summary>
        /// Builds device 5 of device type 3, with IDs set the way loading would set them, so the
        /// mapped Id and DevTypeId can be checked against known numbers.
        /// </summary>
        private static AbstractDevice Device()
        {
            var type = LoadedByDataLayer.WithId(new DevicesTypes { Name = "Пульт" }, 3);
            return LoadedByDataLayer.WithId(new AbstractDevice { Name = "Пульт 1", StrIdent = "P-1", DevType = type }, 5);
        }

        [Fact]
        public void GenericMapFillsANewOrTheGivenDestinationByMemberName()
        {
            var device = Device();
            var given = new AbstractDeviceDto();

            // Maps into a DTO type the device does not derive from, so only the members whose
            // names match are filled: Id, Name and StrIdent.
            var idented = Mapper.Map<AbstractDevice, IdentedEntityDto>(device);

            Assert.Equal(new object[] { 5L, "Пульт 1", "P-1" }, new object[] { idented.Id, idented.Name, idented.StrIdent });
            // Passing a destination makes Map fill that instance and return it, rather than create
            // a new one.
            Assert.Same(given, Mapper.Map(device, given));
            Assert.Equal(5, given.Id);
            // The DTO has no DevType member, yet DevTypeId is expected to be 3, the ID of the
            // device's type.
            Assert.Equal(3, given.DevTypeId);
        }

        [Fact]
        public void TypeFormsMapByTheGivenTypes()
        {
            var device = Device();
            var given = new IdentedEntityDto(0, null, null);

            // The non-generic form returns object, so the result is cast to the destination type
            // named in the call.
            var dto = (AbstractDeviceDto) Mapper.Map(device, typeof(AbstractDevice), typeof(AbstractDeviceDto));

            Assert.Equal(3, dto.DevTypeId);
            Assert.Same(given, Mapper.Map(device, given, typeof(AbstractDevice), typeof(IdentedEntityDto)));
            Assert.Equal("Пульт 1", given.Name);
        }

        [Fact]
        public void DynamicMapTakesTheSourceTypeFromTheObject()
        {
            var time = new DateTime(2020, 5, 1, 10, 30, 0);

            // The source is an anonymous object, so its type is known only at run time; its three
            // members match the report DTO's members by name.
            var report = Mapper.DynamicMap<CloudReportDto>(new { Object = "Склад", DateTime = time, Description = "Тревога" });
            // The source is declared as object, yet the Id, Name and StrIdent values are still
            // read from the device.
            var idented = Mapper.DynamicMap<object, IdentedEntityDto>(Device());

            Assert.Equal(new object[] { "Склад", time, "Тревога" }, new object[] { report.Object, report.DateTime, report.Description });
            Assert.Equal(new object[] { 5L, "Пульт 1", "P-1" }, new object[] { idented.Id, idented.Name, idented.StrIdent });
        }

        [Fact]
        public void ConfigurationIsValid()
        {
            // A map between these two types is run before the check, so the check sees a
            // configuration that has already been used.
            Mapper.Map<AbstractDevice, AbstractDeviceDto>(Device());

            Mapper.AssertConfigurationIsValid();
        }
    }
}
