/*
 * Converts between the XML text of session token parameters and SessionTokenParametersDto. Reading
 * validates the text against a schema loaded from StringResource while walking elements in a fixed
 * order: the root with a namespace check, the common-parameters element, then either a web-user
 * session with two boolean flags or a controller session. Writing emits the same shape, choosing
 * the web-user branch whenever WebUserSession is set. Failures in both directions are logged; XML
 * and schema exceptions on reading are rethrown as they are, and all others surface as
 * XmlException.
 */
namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.SessionTokens
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using log4net;

    public static class SessionTokenParametersConverter
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (SessionTokenParametersConverter));

        /// <summary>
        /// These names and the namespace are shared by the reader and the writer, so changing one
        /// changes both the accepted format and the produced format.
        /// </summary>
        private const string RootElement = "Parameters";
        private const string NamespaceAttribute = "xmlns";
        private const string Namespace = @"urn:courier-session-parameters-1.0";

        private const string CommonParametersElement = "CommonParameters";

        private const string WebUserSessionElement = "WebUserSession";
        private const string ControllerSessionElement = "ControllerSession";

        private const string EventsSubscribtionElement = "EventsSubscribtion";
        private const string StatesSubscribtionElement = "StatesSubscribtion";

        public static SessionTokenParametersDto Convert(string xmlDocument)
        {
            // Empty text is rejected as well as null, both as ArgumentNullException. This happens
            // before the try, so the error is neither logged nor converted.
            if (string.IsNullOrEmpty(xmlDocument))
                throw new ArgumentNullException("xmlDocument");

            try
            {
                SessionTokenParametersDto parametersDto = null;
                XmlSchemaSet schema;
                XmlReaderSettings settings;
                // The schema is fully read by schema.Add inside this block, so disposing the
                // schema reader afterwards leaves the settings usable.
                using (var xmlReader = XmlReader.Create(new StringReader(StringResource.SessionTokenParametersSchema)))
                {
                    schema = new XmlSchemaSet();
                    schema.Add(null, xmlReader);
                    // ValidationType.Schema makes the document reader validate as it reads. An
                    // invalid document therefore throws during the Read calls below, as
                    // XmlSchemaValidationException, which the XmlSchemaException handler catches.
                    settings = new XmlReaderSettings
                        {
                            ValidationType = ValidationType.Schema,
                            Schemas = schema,
                            CloseInput = true,
                        };
                }
                using (var stringReader = new StringReader(xmlDocument))
                {
                    using (var xmlReader = XmlReader.Create(stringReader, settings))
                    {
                        // Skips the declaration, comments and whitespace, and stops on the first
                        // element, which is expected to be the root.
                        ReadToNextElement(xmlReader); // ожидается RootElement
                        // Reads the root's default-namespace declaration. A missing declaration
                        // and a different URI each throw XmlException, which is logged and
                        // rethrown below.
                        var targetNamespace = xmlReader.GetAttribute(NamespaceAttribute);
                        if (targetNamespace == null)
                        {
                            throw new XmlException(@"Не найдено определение пространства имён XML-документа");
                        }
                        if (targetNamespace != Namespace)
                        {
                            throw new XmlException(String.Format(@"Неизвестное пространство имён XML-документа. Ожидается '{0}'. Найдено '{1}'",
                                Namespace, targetNamespace));
                        }
                        // CommonParameters is skipped without reading its content. If it had child
                        // elements, the next call would land on its first child instead of the
                        // session element.
                        ReadToNextElement(xmlReader); // ожидается CommonParametersElement
                        ReadToNextElement(xmlReader); // ожидается WebUserSessionElement или ControllerSessionElement
                        // Any other element name matches neither case, so parametersDto stays null
                        // and null is returned.
                        switch (xmlReader.LocalName)
                        {
                            case WebUserSessionElement:
                                parametersDto = new SessionTokenParametersDto(SessionTokenParametersDto.SessionType.WebUserSession);
                                ReadToNextElement(xmlReader); // ожидается EventsSubscribtionElement
                                // ReadElementContentAsBoolean accepts the XML boolean forms true,
                                // false, 1 and 0, and moves the reader past the element's end tag.
                                parametersDto.WebUserSession.EventsSubscribtion = xmlReader.ReadElementContentAsBoolean();
                                // ReadElementContentAsBoolean leaves the reader after the end tag, maybe already on the next element
                                xmlReader.MoveToContent(); // ожидается StatesSubscribtionElement
                                parametersDto.WebUserSession.StatesSubscribtion = xmlReader.ReadElementContentAsBoolean();
                                break;
                            case ControllerSessionElement:
                                parametersDto = new SessionTokenParametersDto(SessionTokenParametersDto.SessionType.ControllerSession);
                                // For a controller session nothing further is read, and the DTO's
                                // ControllerSession stays an empty object.
                                break;
                        }
                    }
                }

                return parametersDto;
            }
            catch (XmlException xmlEx)
            {
                Log.Error("Исключение XmlException при чтении XML в SessionTokenParametersConverter", xmlEx);
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
            catch (XmlSchemaException xmlSchemaEx)
            {
                // Schema validation failures raised while reading arrive here as
                // XmlSchemaValidationException, a subclass of XmlSchemaException.
                Log.Error("Исключение XmlSchemaException при чтении XML в SessionTokenParametersConverter", xmlSchemaEx);
                throw;
            }
            catch (Exception ex)
            {
                Log.Error("Неожиданное исключение при чтении XML в SessionTokenParametersConverter", ex);
                // Any other exception type is logged and replaced by an XmlException with a fixed
                // message. The original exception appears only in the log, not as an inner
                // exception.
                throw new XmlException("Неожиданное исключение при чтении XML в SessionTokenParametersConverter");
            }
        }

        public static string Convert(SessionTokenParametersDto dto)
        {
            if (dto == null)
                throw new ArgumentNullException("dto");

            try
            {
                // CloseOutput lets disposing the XmlWriter close the StringWriter. sb is read only
                // after both are disposed, when all buffered output has reached it.
                var settings = new XmlWriterSettings
                    {
                        Encoding = Encoding.UTF8,
                        Indent = true,
                        OmitXmlDeclaration = false,
                        CloseOutput = true
                    };
                var sb = new StringBuilder();
                using (var stringWriter = new StringWriter(sb))
                {
                    using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings))
                    {
                        xmlWriter.WriteStartDocument();
                        // The namespace is given here and again as an explicit xmlns attribute, so
                        // the root carries the default-namespace declaration that the reader
                        // checks with GetAttribute.
                        xmlWriter.WriteStartElement(RootElement, Namespace);
                        xmlWriter.WriteAttributeString(NamespaceAttribute, Namespace);
                        // Writes an empty CommonParameters element, which is the shape the reader
                        // relies on when it skips straight past it.
                        xmlWriter.WriteElementString(CommonParametersElement, null);
                        // If WebUserSession is set, a web-user session is written even when
                        // ControllerSession is also set. Otherwise a controller session element is
                        // written, including when both are null.
                        if (dto.WebUserSession != null)
                        {
                            xmlWriter.WriteStartElement(WebUserSessionElement);
                            // The flags are written as lowercase true or false, which
                            // ReadElementContentAsBoolean reads back.
                            xmlWriter.WriteElementString(EventsSubscribtionElement, dto.WebUserSession.EventsSubscribtion ? "true" : "false");
                            xmlWriter.WriteElementString(StatesSubscribtionElement, dto.WebUserSession.StatesSubscribtion ? "true" : "false");
                            xmlWriter.WriteEndElement();
                        }
                        else
                        {
                            xmlWriter.WriteElementString(ControllerSessionElement, null);
                        }
                        xmlWriter.WriteEndElement();
                        xmlWriter.Flush();
                    }
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                Log.Error("Неожиданное исключение при записи XML в SessionTokenParametersConverter", ex);
                // As on reading, the original exception goes only to the log and the caller gets a
                // plain XmlException.
                throw new XmlException("Неожиданное исключение при записи XML в SessionTokenParametersConverter");
            }
        }

        /// <summary>
        /// Reads at least one node, then stops on the first start element, skipping text,
        /// whitespace and end tags. Running out of input throws XmlException.
        /// </summary>
        private static void ReadToNextElement(XmlReader xmlReader)
        {
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element)
                    return;
            }
            throw new XmlException("Неожиданное завершение XML-документа.");
        }
    }
}
