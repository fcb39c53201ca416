/*
 * Round-trips session token parameters through the converter, which writes a DTO to XML text and
 * reads it back. It also checks what the reader refuses: empty text, a missing or other namespace,
 * and a document the schema rejects.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.SessionTokens;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class SessionTokenTests
    {
        /// <summary>
        /// Opening of a document in the expected namespace with an empty CommonParameters element;
        /// the validation test appends the rest.
        /// </summary>
        private const string Header = "<Parameters xmlns=\"urn:courier-session-parameters-1.0\"><CommonParameters/>";

        /// <summary>
        /// The two cases flip each subscription flag on its own. Compact reparses the written text
        /// without formatting, so the reader must accept both forms.
        /// </summary>
        [Theory]
        [InlineData(true, false, false)]
        [InlineData(false, true, true)]
        public void WebUserParametersAreWrittenAndReadBack(bool events, bool states, bool compact)
        {
            var dto = new SessionTokenParametersDto(SessionTokenParametersDto.SessionType.WebUserSession);
            dto.WebUserSession.EventsSubscribtion = events;
            dto.WebUserSession.StatesSubscribtion = states;

            string xml = SessionTokenParametersConverter.Convert(dto);
            var read = SessionTokenParametersConverter.Convert(compact ? XDocument.Parse(xml).ToString(SaveOptions.DisableFormatting) : xml);

            Assert.Equal(events, read.WebUserSession.EventsSubscribtion);
            Assert.Equal(states, read.WebUserSession.StatesSubscribtion);
            Assert.Null(read.ControllerSession);
        }

        /// <summary>
        /// Only the chosen session part is filled after reading, and the other stays null.
        /// </summary>
        [Fact]
        public void ControllerParametersAreWrittenAndReadBack()
        {
            var dto = new SessionTokenParametersDto(SessionTokenParametersDto.SessionType.ControllerSession);

            var read = SessionTokenParametersConverter.Convert(SessionTokenParametersConverter.Convert(dto));

            Assert.NotNull(read.ControllerSession);
            Assert.Null(read.WebUserSession);
        }

        /// <summary>
        /// Null and empty text both raise ArgumentNullException.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void ConverterRefusesAnEmptyDocument(string xml)
        {
            Assert.Throws<ArgumentNullException>(() => SessionTokenParametersConverter.Convert(xml));
        }

        [Theory]
        [InlineData("<Parameters><CommonParameters/><ControllerSession/></Parameters>")]
        [InlineData("<Parameters xmlns=\"urn:courier-session-parameters-2.0\"><CommonParameters/><ControllerSession/></Parameters>")]
        public void ConverterRefusesAMissingOrUnknownNamespace(string xml)
        {
            Assert.Throws<XmlException>(() => SessionTokenParametersConverter.Convert(xml));
        }

        /// <summary>
        /// The document is well formed and in the right namespace, but its WebUserSession holds
        /// only EventsSubscribtion. The refusal must come from schema validation, not from parsing.
        /// </summary>
        [Fact]
        public void ConverterValidatesAgainstTheSchema()
        {
            var xml = Header + "<WebUserSession><EventsSubscribtion>true</EventsSubscribtion></WebUserSession></Parameters>";

            Assert.Throws<XmlSchemaValidationException>(() => SessionTokenParametersConverter.Convert(xml));
        }
    }
}
