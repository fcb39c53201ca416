/*
 * Checks how EventCardDto writes and loads event card XML. A card written by GetXml loads back
 * with every property intact, version 1 and version 2 cards fill the same properties, and
 * forbidden control characters are dropped. Malformed or off-schema documents are expected to
 * raise XmlException or XmlSchemaException. The Card helper builds documents whose element texts
 * equal their element names, so each assertion shows which element filled which property. The text
 * of the configuration status is also checked against its enum mapping.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Garnebex.Courier.Common.CourierCommon.Events;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain.EventCards;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class EventCardTests
    {
        private const string Ns1 = "urn:courier-eventcard-description-1.0";
        private const string Ns2 = "urn:courier-eventcard-description-2.0";

        /// <summary>
        /// This version 1 list differs from the version 2 list in both names and order; placed
        /// under the version 2 namespace, it is expected to fail schema validation.
        /// </summary>
        private static readonly string[] Version1Elements =
        {
            "SourceTypeName", "SourceName", "HardwareSourceTypeName", "HardwareSourceName", "GuardObjectName",
            "GuardObjectNumber", "Who", "Comment", "SourceNumber", "HardwareSourceNumber", "ObjectConfigurationStatus"
        };

        /// <summary>
        /// All sixteen elements of a version 2 card, in the order Card writes them;
        /// Version2CardFillsEveryField needs a property named after each one.
        /// </summary>
        private static readonly string[] Version2Elements =
        {
            "SourceTypeName", "SourceName", "SourceNumber", "SourceConfigurationStatus", "HardwareSourceTypeName",
            "HardwareSourceName", "HardwareSourceNumber", "GuardObjectTypeName", "GuardObjectName", "GuardObjectNumber",
            "SubjectName", "Comment", "GuardObjectAssociatedObject", "SourceObjectAssociatedObject",
            "HardwareSourceObjectAssociatedObject", "WhoAssociatedObject"
        };

        /// <summary>
        /// An indented card whose every element holds its own name as text.
        /// </summary>
        private static string Card(string root, string ns, string[] elements)
        {
            // A null ns leaves the root in no namespace, which the wrong-root case uses.
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<" + root + (ns == null ? "" : " xmlns=\"" + ns + "\"") + ">\n";
            foreach (string element in elements)
            {
                // Each element sits on its own line with a two-space indent and a "\n", and the
                // Replace calls elsewhere match this layout exactly; for example ">SourceName<"
                // hits only the SourceName text, because in "HardwareSourceName" the name is
                // preceded by "Hardware", not ">".
                xml += "  <" + element + ">" + element + "</" + element + ">\n";
            }
            return xml + "</" + root + ">";
        }

        private static EventCardDto FullCard()
        {
            // The values mix non-ASCII text, the XML specials & and <, and an embedded newline, so
            // the round trip shows that escaping and line breaks survive.
            return new EventCardDto
            {
                SourceTypeName = "Зона", SourceName = "Z-1", SourceNumber = "12", SourceConfigurationStatus = "exploitation",
                HardwareSourceTypeName = "ШС", HardwareSourceName = "Loop 3", HardwareSourceNumber = "3",
                GuardObjectTypeName = "Объект", GuardObjectName = "Склад & <офис>", GuardObjectNumber = "0451",
                SubjectName = "Иванов", Comment = "line one\nline two", GuardObjectAssociatedObject = "G",
                SourceObjectAssociatedObject = "S", HardwareSourceObjectAssociatedObject = "H", WhoAssociatedObject = "W"
            };
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CardWrittenIsReadBackWithTheSameValues(bool compact)
        {
            EventCardDto written = FullCard();

            // The compact form removes the indentation that GetXml produces, so the loader must
            // not depend on whitespace between elements.
            string xml = compact ? XDocument.Parse(written.GetXml()).ToString(SaveOptions.DisableFormatting) : written.GetXml();
            EventCardDto read = new EventCardDto().Load(xml);

            Assert.Contains("xmlns=\"" + Ns2 + "\"", xml);
            foreach (var property in typeof(EventCardDto).GetProperties())
            {
                // Every public property is compared, so a property that GetXml or Load skips fails
                // this test.
                Assert.Equal(property.GetValue(written), property.GetValue(read));
            }
            Assert.Equal(EntityConfigurationStatuses.Exploitation, read.GetSourceConfigurationStatus());
        }

        [Fact]
        public void ForbiddenCharactersAreStrippedOnWriteAndOnLoad()
        {
            EventCardDto written = FullCard();
            written.Comment = "a\u0001b\u001Fc\uFFFE";

            Assert.Equal("abc", new EventCardDto().Load(written.GetXml()).Comment);
            // Here the forbidden characters are put straight into the document, raw and as the
            // reference &#1;, so Load itself is expected to accept the text and drop them, reading
            // back "SourceName".
            Assert.Equal("SourceName", new EventCardDto().Load(Card("EventCard", Ns2, Version2Elements).Replace(">SourceName<", ">Source\u0008Name\u0000&#1;<")).SourceName);
        }

        [Fact]
        public void Version1CardFillsTheFieldsOfItsOwnElementNames()
        {
            EventCardDto read = new EventCardDto().Load(Card("EventCard", Ns1, Version1Elements));

            Assert.Equal("SourceTypeName", read.SourceTypeName);
            Assert.Equal("HardwareSourceName", read.HardwareSourceName);
            // Version 1 names map onto version 2 properties: Who fills SubjectName, and
            // ObjectConfigurationStatus fills SourceConfigurationStatus.
            Assert.Equal("Who", read.SubjectName);
            Assert.Equal("SourceNumber", read.SourceNumber);
            Assert.Equal("HardwareSourceNumber", read.HardwareSourceNumber);
            Assert.Equal("ObjectConfigurationStatus", read.SourceConfigurationStatus);
            // Properties with no version 1 element stay null.
            Assert.Null(read.GuardObjectTypeName);
            Assert.Null(read.WhoAssociatedObject);
        }

        [Fact]
        public void Version2CardFillsEveryField()
        {
            EventCardDto read = new EventCardDto().Load(Card("EventCard", Ns2, Version2Elements));

            foreach (string element in Version2Elements)
            {
                // GetProperty(element) needs a property named exactly after each element; a
                // missing one would make this line throw.
                Assert.Equal(element, typeof(EventCardDto).GetProperty(element).GetValue(read));
            }
        }

        [Fact]
        public void LoadIntoNoCardGivesANewOne()
        {
            // Calling Load on a null reference works only because Load is an extension method; a
            // new card is expected to be created and filled.
            EventCardDto read = ((EventCardDto)null).Load(Card("EventCard", Ns2, Version2Elements));

            Assert.Equal("Comment", read.Comment);
        }

        [Theory]
        [InlineData("wrong root", typeof(XmlException))]
        [InlineData("wrong root in the card namespace", typeof(XmlSchemaException))]
        [InlineData("unknown namespace", typeof(XmlException))]
        [InlineData("element missing", typeof(XmlSchemaException))]
        [InlineData("version 1 order in a version 2 card", typeof(XmlSchemaException))]
        [InlineData("child element in a value", typeof(XmlSchemaException))]
        [InlineData("not XML", typeof(XmlException))]
        [InlineData("empty", typeof(XmlException))]
        public void BadCardIsRefused(string fault, Type expected)
        {
            string xml;
            // An unrecognised root or namespace, or text that is not well-formed, is expected to
            // give XmlException. Once the root is EventCard in a card namespace, faults in the
            // content are expected as XmlSchemaException. IsAssignableFrom also accepts subclasses
            // such as XmlSchemaValidationException.
            switch (fault)
            {
                case "wrong root": xml = Card("Card", null, Version2Elements); break;
                case "wrong root in the card namespace": xml = Card("Card", Ns2, Version2Elements); break;
                case "unknown namespace": xml = Card("EventCard", "urn:courier-eventcard-description-3.0", Version2Elements); break;
                // The removed string must match Card's layout exactly, including the two-space
                // indent and the trailing newline.
                case "element missing": xml = Card("EventCard", Ns2, Version2Elements).Replace("  <SourceNumber>SourceNumber</SourceNumber>\n", ""); break;
                case "version 1 order in a version 2 card": xml = Card("EventCard", Ns2, Version1Elements); break;
                case "child element in a value": xml = Card("EventCard", Ns2, Version2Elements).Replace(">SourceName<", "><b>x</b><"); break;
                case "not XML": xml = "<EventCard xmlns=\"" + Ns2 + "\"><SourceTypeName>"; break;
                // The "empty" case is whitespace only, so there is no root element at all.
                default: xml = "   "; break;
            }

            Exception exception = Record.Exception(() => new EventCardDto().Load(xml));

            Assert.NotNull(exception);
            Assert.IsAssignableFrom(expected, exception);
        }

        [Theory]
        [InlineData("test", EntityConfigurationStatuses.Test)]
        [InlineData("1", EntityConfigurationStatuses.Test)]
        [InlineData("exploitation", EntityConfigurationStatuses.Exploitation)]
        [InlineData("2", EntityConfigurationStatuses.Exploitation)]
        [InlineData("disabled", EntityConfigurationStatuses.Archived)]
        [InlineData("3", EntityConfigurationStatuses.Archived)]
        [InlineData("repair", EntityConfigurationStatuses.Repair)]
        [InlineData("4", EntityConfigurationStatuses.Repair)]
        [InlineData("maintenence", EntityConfigurationStatuses.Maintenence)]
        [InlineData("5", EntityConfigurationStatuses.Maintenence)]
        [InlineData("Test", EntityConfigurationStatuses.Unspecified)]
        [InlineData("6", EntityConfigurationStatuses.Unspecified)]
        [InlineData(null, EntityConfigurationStatuses.Unspecified)]
        public void ConfigurationStatusIsReadFromItsWordOrDigit(string text, EntityConfigurationStatuses expected)
        {
            // Words are matched case-sensitively, so "Test" gives Unspecified. The digits 1 to 5
            // stand for the same statuses as the words, "disabled" and "3" give Archived, and 6 or
            // null give Unspecified.
            Assert.Equal(expected, new EventCardDto { SourceConfigurationStatus = text }.GetSourceConfigurationStatus());
        }
    }
}
