/*
 * Unit tests of the devices domain: the owner and child links between devices, device-type naming,
 * relation and category checks, checking XML against a type's XSD, equality and hash rules, and
 * what a device does to its session before it is deleted. Objects are made in memory; members the
 * data layer would fill are written by reflection through Set, and the session and DAO factory are
 * Moq mocks. Tests that register a DAO factory sample clear it again in finally, because the
 * registration is static and so shared with other tests.
 */
using System;
using System.Reflection;
using Garnebex.Courier.Common.DomainsLayer.DataInterfaces;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Garnebex.Courier.Common.GarnebexApi.XML;
using Moq;
using NHibernate;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// A schema for a Device element in the courier devices namespace holding one Port of type
        /// xs:int; the XML below is checked against it.
        /// </summary>
        private const string Xsd =
            "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns='urn:courier-devices-description-1.0'"
            + " targetNamespace='urn:courier-devices-description-1.0' elementFormDefault='qualified'>"
            + "<xs:element name='Device'><xs:complexType><xs:sequence>"
            + "<xs:element name='Port' type='xs:int'/></xs:sequence></xs:complexType></xs:element></xs:schema>";

        private const string ValidXml = "<Device xmlns='urn:courier-devices-description-1.0'><Port>5</Port></Device>";

        /// <summary>
        /// Well-formed but invalid: x is not an xs:int, so the schema check fails and names the
        /// Port element.
        /// </summary>
        private const string InvalidXml = "<Device xmlns='urn:courier-devices-description-1.0'><Port>x</Port></Device>";

        // Fills a member the way the data layer does when it loads an object (non-public setters included).
        private static T Set<T>(T target, string property, object value)
        {
            // GetProperty returns null for a missing property, so a mistyped name throws
            // NullReferenceException here; the target is returned so calls can be chained as in
            // NewType.
            typeof(T).GetProperty(property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(target, value);
            return target;
        }

        private static DevicesTypes NewType(long id, string name = "Тип", DevicesCategory category = DevicesCategory.UOO)
        {
            return Set(Set(new DevicesTypes { Name = name }, "ID", id), "Category", category);
        }

        private static DevicesTypes TypeWithXsd(string xsd)
        {
            return Set(new DevicesTypes { Name = "Прибор" }, "SerializationXsdScheme", xsd);
        }

        /// <summary>
        /// Attaching a device the owner already holds leaves one entry; attaching it to another
        /// owner removes it from the first, so the owner's list and OwnerDevice agree.
        /// </summary>
        [Fact]
        public void AttachDeviceSetsBothSidesOnce()
        {
            var owner = new AbstractDevice { Name = "Сервер" };
            var child = new AbstractDevice { Name = "Прибор" };

            owner.AttachDevice(child);
            owner.AttachDevice(child);

            Assert.Same(child, Assert.Single(owner.ChildDevices));
            Assert.Same(owner, child.OwnerDevice);

            var newOwner = new AbstractDevice { Name = "Другой сервер" };
            newOwner.AttachDevice(child);
            Assert.Empty(owner.ChildDevices);
            Assert.Same(child, Assert.Single(newOwner.ChildDevices));
            Assert.Same(newOwner, child.OwnerDevice);
        }

        [Fact]
        public void DetachDeviceClearsBothSidesAndIgnoresAnAbsentDevice()
        {
            var owner = new AbstractDevice();
            var child = new AbstractDevice();
            var stranger = new AbstractDevice();
            var strangersOwner = new AbstractDevice();
            owner.AttachDevice(child);
            strangersOwner.AttachDevice(stranger);

            // Detaching a device that belongs to another owner changes neither owner.
            owner.DetachDevice(stranger);
            Assert.Same(child, Assert.Single(owner.ChildDevices));
            Assert.Same(strangersOwner, stranger.OwnerDevice);

            owner.DetachDevice(child);
            Assert.Empty(owner.ChildDevices);
            Assert.Null(child.OwnerDevice);
        }

        [Fact]
        public void NullDeviceIsRefused()
        {
            var owner = new AbstractDevice();
            Assert.Throws<ArgumentNullException>(() => owner.AttachDevice(null));
            Assert.Throws<ArgumentNullException>(() => owner.DetachDevice(null));
        }

        [Fact]
        public void DeviceShowsItsNameAndItsTypeName()
        {
            var device = new AbstractDevice { Name = "Пульт" };
            Assert.Equal("Пульт", device.ToString());
            Assert.Equal(string.Empty, device.AdvancedTypeStrIdent());

            device.DevType = NewType(7, "Прибор охранный");
            Assert.Equal("Прибор охранный", device.AdvancedTypeStrIdent());
        }

        /// <summary>
        /// 'I' is internal and 'E' external; 'X' stands for another letter and is neither.
        /// </summary>
        [Theory]
        [InlineData('I', true, false)]
        [InlineData('E', false, true)]
        [InlineData('X', false, false)]
        public void TypeRelationTellsInternalFromExternal(char relation, bool isInternal, bool isExternal)
        {
            var type = new DevicesTypes { TypeRelation = relation };
            Assert.Equal(isInternal, type.IsInternalType());
            Assert.Equal(isExternal, type.IsExternalType());
        }

        /// <summary>
        /// Cases: valid XML with a schema passes with no error; null XML without a schema also
        /// passes; a type mismatch fails naming Port; unclosed XML fails with a parse error; XML
        /// without a schema fails; an empty string with a schema fails as missing XML.
        /// </summary>
        [Theory]
        [InlineData(ValidXml, true, true, null)]
        [InlineData(null, false, true, null)]
        [InlineData(InvalidXml, true, false, "Port")]
        [InlineData("<Device>", true, false, "Ошибка разбора xml")]
        [InlineData(ValidXml, false, false, "xsdScheme не задан.")]
        [InlineData("", true, false, "xml is null.")]
        public void VerifyXmlChecksTheXmlAgainstTheTypeSchema(string xml, bool withXsd, bool expected, string error)
        {
            string errorStr;
            Assert.Equal(expected, TypeWithXsd(withXsd ? Xsd : null).VerifyXml(xml, out errorStr));
            if (error == null)
            {
                Assert.Null(errorStr);
            }
            else
            {
                // Errors are matched by substring, since the message carries more than the
                // expected part.
                Assert.Contains(error, errorStr);
            }
        }

        [Fact]
        public void ParseErrorNamesTheDeviceType()
        {
            string errorStr;
            TypeWithXsd(Xsd).VerifyXml("<Device>", out errorStr);
            // The parse error names the device type by its Name.
            Assert.Contains("Тип - Прибор", errorStr);
        }

        [Fact]
        public void ValidateXmlThrowsWithTheValidationErrors()
        {
            var type = TypeWithXsd(Xsd);
            type.ValidateXml(ValidXml);

            string errorStr;
            type.VerifyXml(InvalidXml, out errorStr);
            // The exception message is the same text VerifyXml returns for the same XML, and valid
            // XML passes without throwing.
            Assert.Equal(errorStr, Assert.Throws<ValidateXMLException>(() => type.ValidateXml(InvalidXml)).Message);
        }

        [Fact]
        public void TypesAreEqualByIdAndHashByTypeValue()
        {
            var a = NewType(8);
            var b = NewType(8);
            // Equality uses ID while the hash is TypeValue, so the hash is 0x40005; two types with
            // ID 8 are equal, one with ID 9 is not, and two unsaved types are not equal to each
            // other.
            a.TypeValue = b.TypeValue = 0x40005;

            Assert.True(a.Equals(b));
            Assert.Equal(0x40005, a.GetHashCode());
            Assert.False(a.Equals(NewType(9)));
            Assert.False(new DevicesTypes().Equals(new DevicesTypes()));
        }

        /// <summary>
        /// A MaxChildCount of 0 means no limit on children; a count such as 3 is a limit.
        /// </summary>
        [Theory]
        [InlineData(0, true)]
        [InlineData(3, false)]
        public void ZeroMaxChildCountMeansNoRestriction(int maxChildCount, bool noRestriction)
        {
            var dependence = Set(new DevicesTypesDependences(), "MaxChildCount", maxChildCount);
            Assert.Equal(noRestriction, dependence.NoRestriction());
        }

        [Fact]
        public void DependenceHashTellsOwnerFromChild()
        {
            var server = NewType(1);
            var gate = NewType(2);
            server.TypeValue = 1;
            gate.TypeValue = 2;
            var down = Set(Set(new DevicesTypesDependences(), "OwnerDevType", server), "ChildDevType", gate);
            var up = Set(Set(new DevicesTypesDependences(), "OwnerDevType", gate), "ChildDevType", server);

            // Swapping owner and child, with TypeValues 1 and 2, changes the hash, so the hash is
            // not symmetric in the two types.
            Assert.NotEqual(down.GetHashCode(), up.GetHashCode());
        }

        [Theory]
        [InlineData(8123L, true)]
        [InlineData(8125L, true)]
        [InlineData(8126L, true)]
        [InlineData(8127L, true)]
        [InlineData(8140L, true)]
        [InlineData(8124L, false)]
        [InlineData(0L, false)]
        public void IntegralGrouppingTypesAreTheServerServices(long id, bool expected)
        {
            Assert.Equal(expected, NewType(id).IsIntegralGrouppingType());
            // The check takes a null type and answers false, and it goes by ID: 8123, 8125 to 8127
            // and 8140 pass, while the neighbouring 8124 and an unsaved 0 fail.
            Assert.False(((DevicesTypes)null).IsIntegralGrouppingType());
        }

        [Fact]
        public void TypeReadsItsOperatingPrinciple()
        {
            var type = new DevicesTypes();
            // Without a DevOperating the type reports principle 0 and an empty description; once
            // one is set, both come from it, and its hash is its principle, 2.
            Assert.Equal(0, type.OperatingPrinciple);
            Assert.Equal(string.Empty, type.OperatingPrincipleDescription);

            var operating = Set(Set(new DevicesOperating(), "OperatingPrinciple", 2), "OperatingPrincipleDescription", "Шлейфовый");
            Set(type, "DevOperating", operating);
            Assert.Equal(2, type.OperatingPrinciple);
            Assert.Equal("Шлейфовый", type.OperatingPrincipleDescription);
            Assert.Equal(2, operating.GetHashCode());
        }

        [Fact]
        public void DeletingAChildDetachesItAndSavesTheOwner()
        {
            var owner = new AbstractDevice();
            var child = new AbstractDevice();
            owner.AttachDevice(child);
            var session = new Mock<ISession>();

            // A childless device being deleted leaves its owner's list, has OwnerDevice cleared
            // and saves the owner once; with no children it deletes nothing.
            child.OnPreDeleteDependences(session.Object);

            Assert.Empty(owner.ChildDevices);
            Assert.Null(child.OwnerDevice);
            session.Verify(s => s.SaveOrUpdate(owner), Times.Once());
            session.Verify(s => s.Delete(It.IsAny<object>()), Times.Never());
        }

        [Fact]
        public void DeletingADeviceDeletesItsWholeSubtree()
        {
            var root = new AbstractDevice();
            var first = new AbstractDevice();
            var second = new AbstractDevice();
            var grandchild = new AbstractDevice();
            root.AttachDevice(first);
            root.AttachDevice(second);
            first.AttachDevice(grandchild);
            var session = new Mock<ISession>();
            // As the data layer's delete listener does: deleting an object runs its own hook first.
            session.Setup(s => s.Delete(It.IsAny<object>()))
                .Callback<object>(o => ((AbstractDevice)o).OnPreDeleteDependences(session.Object));

            // Trace: root deletes first and second; first's hook deletes grandchild, whose hook
            // saves first; first and second each detach themselves and save root, so root is saved
            // twice and, having no owner, saves nothing else.
            root.OnPreDeleteDependences(session.Object);

            session.Verify(s => s.Delete(first), Times.Once());
            session.Verify(s => s.Delete(second), Times.Once());
            session.Verify(s => s.Delete(grandchild), Times.Once());
            session.Verify(s => s.SaveOrUpdate(root), Times.Exactly(2));
            Assert.Empty(root.ChildDevices);
            Assert.Empty(first.ChildDevices);
        }

        [Theory]
        [InlineData(DevicesCategory.Server, 1)]
        [InlineData(DevicesCategory.UOP, 0)]
        public void DeletingAServerTakesADaoFactory(DevicesCategory category, int factoriesTaken)
        {
            var session = new Mock<ISession>();
            var clone = new Mock<IDaoFactory>();
            var sample = new Mock<IDaoFactory>();
            sample.Setup(f => f.Clone()).Returns(clone.Object);
            var device = new AbstractDevice { DevType = NewType(3, "Сервер", category) };

            // A server-category device clones the registered sample once and asks the clone for an
            // abstract-device DAO on the same session; a UOP device takes neither.
            DomainsLayerAssemblyEnvironment.RegisterDaoFactorySample(sample.Object);
            try
            {
                device.OnPreDeleteDependences(session.Object);
            }
            finally
            {
                // Clears the shared sample even when the hook throws, so later tests start without
                // one.
                DomainsLayerAssemblyEnvironment.RegisterDaoFactorySample(null);
            }

            sample.Verify(f => f.Clone(), Times.Exactly(factoriesTaken));
            clone.Verify(f => f.GetAbstractDeviceDao(session.Object), Times.Exactly(factoriesTaken));
        }
    }
}
