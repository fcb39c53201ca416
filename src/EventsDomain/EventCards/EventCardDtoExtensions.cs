/*
 * Converts an EventCardDto to and from its XML text. Load builds a schema set from the two card
 * schemas and reads the string through a validating reader. It checks the root element and, by the
 * value of the namespace attribute on that root, picks one of two fixed field orders;
 * ReadXmlElement then takes the fields one by one, each call starting where the previous one left
 * the reader. GetXml writes only the version 2 layout, in the same order that Load's version 2
 * branch reads, so the two must be changed together. The methods share only the static logger.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using log4net;
using Garnebex.Courier.Common.CourierCommonData.Collections;
using Garnebex.Courier.Common.GarnebexApi;
using Garnebex.Courier.Common.GarnebexApi.Contract;
using Garnebex.Courier.Common.GarnebexApi.Encodings;
using Garnebex.Courier.Common.GarnebexApi.XML;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain.EventCards
{
    /// <summary>
    /// Расширения для <see cref="EventCardDto" />.
    /// </summary>
    public static class EventCardDtoExtensions
    {
        #region ' Приватные данные '

        /// <summary>
        /// Логгер.
        /// </summary>
        [NotNull]
        private static readonly ILog log =
            LogManager.GetLogger(typeof(EventCardDtoExtensions));

        #endregion

        #region ' Методы '

        /// <summary>
        /// Загрузка XML в <see cref="EventCardDto" />.
        /// </summary>
        /// <param name="eventCardDto"><see cref="EventCardDto" />.</param>
        /// <param name="eventCardString">XML в виде строки.</param>
        /// <returns><see cref="EventCardDto" />.</returns>
        /// <exception cref="XmlException">Возникли ошибки при обработке XML.</exception>
        /// <exception cref="XmlSchemaException">
        /// Возникли ошибки при обработке схемы карточки события.
        /// </exception>
        [NotNull]
        [Pure]
        public static EventCardDto Load(
            [CanBeNull] this EventCardDto eventCardDto,
            [NotNull] string eventCardString)
        {
            // The receiver may be null because this is an extension method. A given DTO is filled
            // in place, not copied. The version 1 branch sets no guard object type name and no
            // associated-object fields, so on a passed-in DTO those keep their earlier values.
            eventCardDto = eventCardDto ?? new EventCardDto();
            try
            {
                // Each schema text is parsed through its own reader, since XmlSchemaSet.Add takes
                // one schema per reader.
                XmlReader schemaReaderVersion1 = XmlReader.Create(
                    new StringReader(EventCardSchemas.GetEventCardSchemaVersion1()));
                XmlReader schemaReaderVersion2 = XmlReader.Create(
                    new StringReader(EventCardSchemas.GetEventCardSchemaVersion2()));

                var schemaSet = new XmlSchemaSet();
                // A null target namespace makes the set use the targetNamespace declared inside
                // each schema, so both versions are registered side by side.
                schemaSet.Add(null, schemaReaderVersion1);
                schemaSet.Add(null, schemaReaderVersion2);
                // The readers are no longer needed once Add has loaded the schemas into the set.
                schemaReaderVersion1.SafeDispose();
                schemaReaderVersion2.SafeDispose();

                // With schema validation and no ValidationEventHandler, a violation throws
                // XmlSchemaValidationException while reading. That happens during Read or later
                // ReadXmlElement calls, not up front. CloseInput closes the StringReader when the
                // XmlReader is disposed.
                var xmlReaderSettings = new XmlReaderSettings
                                            {
                                                ValidationType = ValidationType.Schema,
                                                Schemas = schemaSet,
                                                CloseInput = true
                                            };

                using (XmlReader xmlReader = XmlReader.Create(
                    new StringReader(eventCardString.CleanInvalidXmlChars()),
                    xmlReaderSettings))
                {
                    Check.EnsureNotNull(xmlReader);
                    // The XML declaration, whitespace and comments are passed over. The first
                    // element ends the loop by a return or a throw, so only the root is examined
                    // here.
                    while (xmlReader.Read())
                    {
                        if (xmlReader.NodeType == XmlNodeType.Element)
                        {
                            // LocalName drops any prefix, so a prefixed root with the right local
                            // name is accepted.
                            string xmlName = xmlReader.LocalName;
                            if (xmlName != EventCardSchemas.RootElement)
                            {
                                throw new XmlException(
                                    "Недопустимый корневой XML-элемент - " + xmlName + ".");
                            }

                            // The version is taken from the value of this attribute, not from the
                            // reader's NamespaceURI. A missing attribute gives null, which no case
                            // matches.
                            string xmlNS = xmlReader.GetAttribute(EventCardSchemas.NamespaceAttribute);

                            switch (xmlNS)
                            {
                                // Fields must appear in exactly this order. ReadXmlElement fails
                                // on the first element that is out of place.
                                case EventCardSchemas.NamespaceVersion1:

                                    // Имя типа источника
                                    eventCardDto.SourceTypeName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.SourceTypeNameElementVersion1);

                                    // Имя источника
                                    eventCardDto.SourceName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.SourceNameElementVersion1);

                                    // Имя типа источника-устрйоства 
                                    eventCardDto.HardwareSourceTypeName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.HardwareSourceTypeNameElementVersion1);

                                    // Имя источника-устройства 
                                    eventCardDto.HardwareSourceName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.HardwareSourceNameElementVersion1);

                                    // Имя охранного объекта
                                    eventCardDto.GuardObjectName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.GuardObjectNameElementVersion1);

                                    // Номер охранного объекта
                                    eventCardDto.GuardObjectNumber = xmlReader.ReadXmlElement(
                                        EventCardSchemas.GuardObjectNumberElementVersion1);

                                    // Субъект события
                                    eventCardDto.SubjectName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.SubjectNameElementVersion1);

                                    // Комментарии к событию
                                    eventCardDto.Comment = xmlReader.ReadXmlElement(
                                        EventCardSchemas.CommentElementVersion1);

                                    // Номер источника 
                                    eventCardDto.SourceNumber = xmlReader.ReadXmlElement(
                                        EventCardSchemas.SourceNumberElementVersion1);

                                    // Номер источника - устройства 
                                    eventCardDto.HardwareSourceNumber =
                                        xmlReader.ReadXmlElement(EventCardSchemas.HardwareSourceNumberElementVersion1);

                                    // Reading stops after this field. The reader is disposed
                                    // without going on to the root's end tag.
                                    eventCardDto.SourceConfigurationStatus =
                                        xmlReader.ReadXmlElement(EventCardSchemas.SourceConfigurationStatusElementVersion1);

                                    return eventCardDto;
                                // Version 2 uses a different order: the configuration status comes
                                // right after the source number, and the guard object type name
                                // and four associated-object fields are added.
                                case EventCardSchemas.NamespaceVersion2:

                                    // Имя типа источника
                                    eventCardDto.SourceTypeName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.SourceTypeNameElementVersion2);

                                    // Имя источника
                                    eventCardDto.SourceName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.SourceNameElementVersion2);

                                    // Номер источника 
                                    eventCardDto.SourceNumber = xmlReader.ReadXmlElement(
                                        EventCardSchemas.SourceNumberElementVersion2);

                                    // In version 2 this field sits here, after SourceNumber, not
                                    // at the end as in version 1.
                                    eventCardDto.SourceConfigurationStatus =
                                        xmlReader.ReadXmlElement(EventCardSchemas.SourceConfigurationStatusElementVersion2);

                                    // Имя типа источника-устрйоства 
                                    eventCardDto.HardwareSourceTypeName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.HardwareSourceTypeNameElementVersion2);

                                    // Имя источника-устройства 
                                    eventCardDto.HardwareSourceName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.HardwareSourceNameElementVersion2);

                                    // Номер источника - устройства 
                                    eventCardDto.HardwareSourceNumber =
                                        xmlReader.ReadXmlElement(EventCardSchemas.HardwareSourceNumberElementVersion2);

                                    // Имя типа охранного объекта
                                    eventCardDto.GuardObjectTypeName =
                                        xmlReader.ReadXmlElement(EventCardSchemas.GuardObjectTypeNameElementVersion2);

                                    // Имя охранного объекта
                                    eventCardDto.GuardObjectName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.GuardObjectNameElementVersion2);

                                    // Номер охранного объекта
                                    eventCardDto.GuardObjectNumber = xmlReader.ReadXmlElement(
                                        EventCardSchemas.GuardObjectNumberElementVersion2);

                                    // Субъект события
                                    eventCardDto.SubjectName = xmlReader.ReadXmlElement(
                                        EventCardSchemas.SubjectNameElementVersion2);

                                    // Комментарии к событию
                                    eventCardDto.Comment = xmlReader.ReadXmlElement(
                                        EventCardSchemas.CommentElementVersion2);

                                    // Ассоциированный объект охранного объекта
                                    eventCardDto.GuardObjectAssociatedObject =
                                        xmlReader.ReadXmlElement(EventCardSchemas.GuardObjectAssociatedObjectElementVersion2);

                                    // Ассоциированный объект источника
                                    eventCardDto.SourceObjectAssociatedObject =
                                        xmlReader.ReadXmlElement(EventCardSchemas.SourceObjectAssociatedObjectElementVersion2);

                                    // Ассоциированный объект источника-устройства
                                    eventCardDto.HardwareSourceObjectAssociatedObject =
                                        xmlReader.ReadXmlElement(
                                            EventCardSchemas.HardwareSourceObjectAssociatedObjectElementVersion2);

                                    // Ассоциированный объект субъекта события
                                    eventCardDto.WhoAssociatedObject =
                                        xmlReader.ReadXmlElement(EventCardSchemas.WhoAssociatedObjectElementVersion2);

                                    // Like the version 1 branch, this returns as soon as the last
                                    // expected field is read.
                                    return eventCardDto;
                                // Covers both an unknown version and a missing attribute. Joining
                                // a null value into the message gives empty quotes.
                                default:
                                    throw new XmlException(
                                        "Неподдерживаемое пространство имён XML '" + xmlNS + "'.");
                            }
                        }
                    }
                }

                // Reached only when Read runs out without producing any element.
                throw new XmlException("Неожиданное завершение XML-документа.");
            }
            catch (XmlException exception)
            {
                // Covers XmlExceptions raised by the reader and those thrown above. They are
                // logged at debug level and rethrown with "throw;", which keeps the original stack
                // trace.
                log.Debug(
                    "Исключение XmlException при обработке XML в EventCardReader.ReadXmlDocument()",
                    exception);
                throw;
            }
            catch (XmlSchemaException exception)
            {
                // Schema violations arrive as XmlSchemaValidationException, a subclass of
                // XmlSchemaException, and are handled here.
                log.Debug(
                    "Исключение XmlSchemaException при обработке XML в EventCardReader.ReadXmlDocument()",
                    exception);
                throw;
            }
            catch (Exception exception)
            {
                // Anything other than the two XML exceptions ends up here and is rethrown as
                // XmlException.
                log.Error(
                    "Необработанное исключение при обработке XML в EventCardReader.ReadXmlDocument()",
                    exception);
                // The original exception stays available as InnerException and is logged at error
                // level. Because of this, callers of Load see only XmlException or
                // XmlSchemaException.
                throw new XmlException(
                    "Необработанное исключение при обработке XML в EventCardReader.ReadXmlDocument()",
                    exception);
            }
        }

        /// <summary>
        /// Для <paramref name="xmlReader" /> последовательно читает элементы до первого
        /// искомого.
        /// </summary>
        /// <param name="xmlReader">Текущий объект для чтения XML.</param>
        /// <param name="element">Искомый элемент.</param>
        /// <returns>Символьные данные найденного элемента.</returns>
        /// <exception cref="XmlException">
        /// Если в данной позиции <paramref name="xmlReader" /> не равен <paramref name="element" />
        /// или достигнут конец документа.
        /// </exception>
        [NotNull]
        [Pure]
        private static string ReadXmlElement(
            [NotNull] this XmlReader xmlReader,
            [NotNull] string element)
        {
            // Guard for direct calls; Load always passes the reader from its own using block.
            if (xmlReader == null)
            {
                throw new ArgumentNullException("xmlReader");
            }

            // Skips non-element nodes such as whitespace and comments, but the next element must
            // be the expected one: there is no search past other elements. A field element that the
            // reader already stands on (the previous field's end tag was followed by no whitespace)
            // is taken as it is; the root element is stepped past.
            while ((xmlReader.NodeType == XmlNodeType.Element && xmlReader.Depth > 0) || xmlReader.Read())
            {
                // Text and end-tag nodes between fields are skipped by going back to the loop
                // condition.
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    string elementName = xmlReader.LocalName;
                    // Example: in version 2, if the source number element comes before the source
                    // name, the call that expects the source name finds the number element and
                    // throws here.
                    if (elementName != element)
                    {
                        throw new XmlException(
                            "Неизвестный XML-элемент в данной позиции. Ожидается - '" + element +
                            "'. Найден - '" + elementName + "'.");
                    }

                    // ReadElementString returns the text content and leaves the reader on the node
                    // after the end tag; an element with child elements throws XmlException.
                    return xmlReader.ReadElementString(elementName);
                }
            }

            // The document ended before the expected field, for example a card cut off after its
            // first few elements.
            throw new XmlException("Неожиданное завершение XML-документа.");
        }

        /// <summary>
        /// Получение XML из <paramref name="sourceEventCardDto" />.
        /// </summary>
        /// <param name="sourceEventCardDto">Исходный <see cref="EventCardDto" />.</param>
        /// <returns>XML.</returns>
        [NotNull]
        [Pure]
        public static string GetXml([NotNull] this EventCardDto sourceEventCardDto)
        {
            // Thrown directly, since GetXml has no catch block to wrap it.
            if (sourceEventCardDto == null)
            {
                throw new ArgumentNullException("sourceEventCardDto");
            }

            // Indent puts line breaks between elements, and Load's reading skips that whitespace.
            // When writing to a TextWriter, the declaration names the TextWriter's Encoding, not
            // this setting's. CheckCharacters false stops the writer from throwing on characters
            // outside the XML range.
            var xmlWriterSettings = new XmlWriterSettings
                                        {
                                            Encoding = new UTF8Encoding(false),
                                            Indent = true,
                                            OmitXmlDeclaration = false,
                                            CloseOutput = true,
                                            CheckCharacters = false
                                        };

            // The writers append into this builder, and it is read only after both have been
            // disposed.
            var stringBuilder = new StringBuilder();

            // CloseOutput makes disposing the XmlWriter close this writer too, before the outer
            // using ends.
            using (var stringWriter = new Utf8StringWriter(stringBuilder))
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, xmlWriterSettings))
                {
                    // Корневой элемент
                    xmlWriter.WriteStartElement(
                        EventCardSchemas.RootElement, EventCardSchemas.NamespaceVersion2);

                    // Объявить XML-пространство имён в корневом элементе
                    xmlWriter.WriteAttributeString(
                        EventCardSchemas.NamespaceAttribute, EventCardSchemas.NamespaceVersion2);

                    // Имя типа источника
                    xmlWriter.WriteElementString(
                        EventCardSchemas.SourceTypeNameElementVersion2, sourceEventCardDto.SourceTypeName);

                    // Имя источника
                    xmlWriter.WriteElementString(
                        EventCardSchemas.SourceNameElementVersion2, sourceEventCardDto.SourceName);

                    // Номер источника 
                    xmlWriter.WriteElementString(
                        EventCardSchemas.SourceNumberElementVersion2, sourceEventCardDto.SourceNumber);

                    // Its position matches the version 2 branch of Load. WriteElementString writes
                    // an empty element for a null value, so a null field comes back from Load as
                    // an empty string.
                    xmlWriter.WriteElementString(
                        EventCardSchemas.SourceConfigurationStatusElementVersion2, sourceEventCardDto.SourceConfigurationStatus);

                    // Имя типа источника-устрйоства 
                    xmlWriter.WriteElementString(
                        EventCardSchemas.HardwareSourceTypeNameElementVersion2, sourceEventCardDto.HardwareSourceTypeName);

                    // Имя источника-устройства 
                    xmlWriter.WriteElementString(
                        EventCardSchemas.HardwareSourceNameElementVersion2, sourceEventCardDto.HardwareSourceName);

                    // Номер источника - устройства 
                    xmlWriter.WriteElementString(
                        EventCardSchemas.HardwareSourceNumberElementVersion2, sourceEventCardDto.HardwareSourceNumber);

                    // Имя типа охранного объекта
                    xmlWriter.WriteElementString(
                        EventCardSchemas.GuardObjectTypeNameElementVersion2, sourceEventCardDto.GuardObjectTypeName);

                    // Имя охранного объекта
                    xmlWriter.WriteElementString(
                        EventCardSchemas.GuardObjectNameElementVersion2, sourceEventCardDto.GuardObjectName);

                    // Номер охранного объекта
                    xmlWriter.WriteElementString(
                        EventCardSchemas.GuardObjectNumberElementVersion2, sourceEventCardDto.GuardObjectNumber);

                    // Субъект события
                    xmlWriter.WriteElementString(
                        EventCardSchemas.SubjectNameElementVersion2, sourceEventCardDto.SubjectName);

                    // Комментарии к событию
                    xmlWriter.WriteElementString(
                        EventCardSchemas.CommentElementVersion2, sourceEventCardDto.Comment);

                    // Ассоциированный объект охранного объекта
                    xmlWriter.WriteElementString(
                        EventCardSchemas.GuardObjectAssociatedObjectElementVersion2,
                        sourceEventCardDto.GuardObjectAssociatedObject);

                    // Ассоциированный объект источника
                    xmlWriter.WriteElementString(
                        EventCardSchemas.SourceObjectAssociatedObjectElementVersion2,
                        sourceEventCardDto.SourceObjectAssociatedObject);

                    // Ассоциированный объект источника-устройства
                    xmlWriter.WriteElementString(
                        EventCardSchemas.HardwareSourceObjectAssociatedObjectElementVersion2,
                        sourceEventCardDto.HardwareSourceObjectAssociatedObject);

                    // Ассоциированный объект субъекта события
                    xmlWriter.WriteElementString(
                        EventCardSchemas.WhoAssociatedObjectElementVersion2,
                        sourceEventCardDto.WhoAssociatedObject);

                    // Завершаем корневой элемент
                    xmlWriter.WriteFullEndElement();

                    // Pushes all buffered output into the StringBuilder before the writers are
                    // disposed.
                    xmlWriter.Flush();
                }
            }

            // The text goes through the same CleanInvalidXmlChars pass that Load applies to its
            // input before parsing.
            return stringBuilder.ToString().CleanInvalidXmlChars();
        }

        #endregion
    }
}
