using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.Collections;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.GarnebexApi.XML;

namespace Garnebex.Courier.Common.DomainsLayer.DevicesDomains
{
    /// <summary>
    ///     Тип устройства
    /// </summary>
    [DebuggerDisplay("DevType = {Name}, ID = {ID}, TypeValue = {TypeValue}")]
    [ShouldNotBeProxied("Объект неизменяемый в runtime")]
    [Serializable]
    public class DevicesTypes : CourierDomainObject
    {
        /// <summary>
        /// Schemas loaded by VerifyXml are registered under this namespace. A schema whose
        /// targetNamespace differs is rejected by XmlSchemaSet.Add.
        /// </summary>
        private const string targetNameSpace = "urn:courier-devices-description-1.0";

        /// <summary>
        ///     Тип устройства "Внутренний".
        /// </summary>
        public const char InternalTypeChar = 'I';

        /// <summary>
        ///     Тип устройства "Внешний".
        /// </summary>
        public const char ExternalTypeChar = 'E';

        #region Зависимости типа (описанные в xsd-схеме)

        /// <summary>
        /// Each read of Dependences wraps this same set in a new DomainsCollection. The set itself
        /// is created once and never replaced.
        /// </summary>
        [NHibernateMappedMember] [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly ISet<DevicesTypesDependences> dependences = new HashSet<DevicesTypesDependences>();

        /// <summary>
        ///     Коллекция зависимостей типа
        /// </summary>
        public virtual DomainsCollection<DevicesTypesDependences> Dependences
        {
            get { return new DomainsCollection<DevicesTypesDependences>(dependences); }
        }

        #endregion

        #region Семейство типов

        [NHibernateMappedMember] [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid typeGuid;

        /// <summary>
        ///     Гуид определяющий тип устройства.
        ///     Используется для идентификации типа устройства поставщиком драйвера.
        /// </summary>
        public virtual Guid TypeGuid
        {
            get { return typeGuid; }
            // Only a non-empty GUID can be assigned, but a new object still reads Guid.Empty until
            // this setter runs.
            set
            {
                if (value == Guid.Empty)
                {
                    throw new NotSupportedException("Допустимо присвоение только непустого GUID.");
                }
                typeGuid = value;
            }
        }

        [NHibernateMappedMember] [DebuggerBrowsable(DebuggerBrowsableState.Never)] private char typeRelation;

        /// <summary>
        ///     Тип отношения устройства.
        ///     Внутреннее - "I" или внешнее - "E".
        /// </summary>
        public virtual char TypeRelation
        {
            get { return typeRelation; }
            // Any char is accepted here. For a value other than 'I' or 'E', both IsInternalType
            // and IsExternalType return false.
            set { typeRelation = value; }
        }

        /// <summary>
        ///     Проверяет, является ли тип устройства внутренним.
        /// </summary>
        public virtual bool IsInternalType()
        {
            return typeRelation == InternalTypeChar;
        }

        /// <summary>
        ///     Проверяет, является ли тип устройства внешним.
        /// </summary>
        public virtual bool IsExternalType()
        {
            return typeRelation == ExternalTypeChar;
        }

        /// <summary>
        ///     Метод работы (ссылка)
        ///     Для скомпиливания через компилятор Value Object.
        /// </summary>
        [NHibernateMappedMember]
        private DevicesOperating DevOperating
        {
            get; set;
        }

        /// <summary>
        /// Метод работы.
        /// </summary>
        public virtual int OperatingPrinciple
        {
            // With no operating method attached, the principle reads as 0 and its description as
            // an empty string.
            get { return DevOperating == null ? 0 : DevOperating.OperatingPrinciple; }
        }

        /// <summary>
        /// Описание метода работы.
        /// </summary>
        public virtual string OperatingPrincipleDescription
        {
            get { return DevOperating == null ? string.Empty : DevOperating.OperatingPrincipleDescription; }
        }

        #endregion

        #region Категория типа и семейство типов

        /// <summary>
        ///  Значение категории типа. 
        ///  Семейство типа категории типов идентифицирует семейство типов,
        ///  а само значение номер типа в рамках категории.
        /// </summary>
        [NHibernateMappedMember]
        public virtual long TypeValue
        {
            get; set;
        }

        /// <summary>
        /// Категория типа.
        /// </summary>
        [NHibernateMappedMember]
        public virtual DevicesCategory Category
        {
            get; protected set;
        }

        /// <summary>
        /// Уточнение типа (например, серия исполнения).
        /// </summary>
        [NHibernateMappedMember]
        public virtual string DetailName
        {
            get; protected set;
        }

        #endregion

        #region Прочее

        /// <summary>
        ///  Наименование устройства
        /// </summary>
        [NHibernateMappedMember]
        public virtual string Name { get; set;}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private byte[] icon;

        /// <summary>
        ///  Иконка устройства (Максимальный размер 64х64).
        /// </summary>
        [NHibernateMappedMember]
        public virtual byte[] Icon
        {
            // Both directions copy the array, so callers can never change the stored bytes. An
            // unset icon reads as an empty array.
            get { return icon == null ? new byte[0] : (byte[]) icon.Clone(); }
            set
            {
                // Assigning null is ignored and keeps the previous icon, so null cannot clear it.
                if (value == null)
                {
                    return;
                }
                icon = (byte[]) value.Clone();
            }
        }

        [NHibernateMappedMember] [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string xsdScheme;

        /// <summary>
        /// XML-описание xsd-схемы зависимостей типа.
        /// </summary>
        public virtual string SerializationXsdScheme
        {
            get { return xsdScheme; }
            protected set { xsdScheme = value; }
        }
        /// <summary>
        /// Флаг корневого типа устройства.
        /// </summary>
        [NHibernateMappedMember]
        public virtual bool IsRoot
        {
            get; set;
        }

        [NHibernateMappedMember] [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string defaultSerialization;

        /// <summary>
        /// XML-описание объекта по умолчанию.
        /// </summary>
        public virtual string DefaultSerialization
        {
            get { return defaultSerialization; }
            protected set { defaultSerialization = value; }
        }

        /// <summary>
        /// Изображение в формате Xml.
        /// </summary>
        [NHibernateMappedMember]
        public virtual string XMLPict
        {
            get; protected set;
        }

        #endregion
        /// <summary>
        /// The hash is TypeValue cast to int. In an unchecked context only the low 32 bits survive,
        /// e.g. 0x1_0000_0005 hashes as 5.
        /// </summary>
        public override int GetHashCode()
        {
            return (int) TypeValue; // Этого достаточно. Т.к. TypeValue формируется как состовляющая всех атрибутов.
        }


        #region Проверка Xml объекта (DEV_TYPE_DATA) на соответвие XSD-схеме

        /// <summary>
        /// Проверяет Xml-описание объекта на соответствие с XSD-схемой объекта.
        /// </summary>
        /// <param name="xml">Xml-описание объекта.</param>
        /// <exception cref="ValidateXMLException"></exception>
        public virtual void ValidateXml(string xml)
        {
            string errorStr;
            if (!VerifyXml(xml, out errorStr))
            {
                throw new ValidateXMLException(errorStr);
            }
        }

        /// <summary>
        /// Проверяет Xml-описание объекта на соответствие с XSD-схемой объекта.
        /// </summary>
        /// <param name="xml">Xml-описание объекта.</param>
        /// <param name="errorStr">Ошибки валидации документа по xml-схеме.</param>
        /// <returns>true - соответствие, false - не соотвествие.</returns>
        public virtual bool VerifyXml(string xml, out string errorStr)
        {
            // errorStr stays null whenever the result is true.
            errorStr = null;
            // Если xml-схемы объекта и описания объекта не определены то они соотвествуют т.к. объект можно создавать только с родительским.
            if (string.IsNullOrEmpty(xml) && string.IsNullOrEmpty(xsdScheme))
            {
                return true;
            }

            // From here on, exactly one of xml and xsdScheme being empty is a failure.
            if (string.IsNullOrEmpty(xml))
            {
                errorStr = "xml is null.";
                return false;
            }

            if (string.IsNullOrEmpty(xsdScheme))
            {
                errorStr = "xsdScheme не задан.";
                return false;
            }

            var errors = new StringBuilder();
            bool hasErrors = false;

            try
            {
                // Загружаем описание объекта.
                XDocument defXDocument = XDocument.Parse(xml);

                var schema = new XmlSchemaSet();
                using (XmlReader reader = XmlReader.Create(new StringReader(xsdScheme)))
                {
                    schema.Add(targetNameSpace, reader);
                }
                // The handler does not check e.Severity, so warnings fail the check as well as
                // errors. Every message is collected in order rather than stopping at the first
                // one.
                defXDocument.Validate(schema, (o, e) =>
                {
                    errors.Append(e.Message ?? "");
                    hasErrors = true;
                });
            }
            catch (Exception e) when (e is XmlException || e is XmlSchemaException)
            {
                // A malformed document or stored scheme lands here. The message includes the full
                // exception text and the type Name, so it can be traced to the device type.
                errorStr = string.Format("Ошибка разбора xml - {0}. Тип - {1}", e, Name);
                return false;
            }

            if (hasErrors)
            {
                errorStr = errors.ToString();
            }

            return !hasErrors;
        }

        #endregion

        /// <summary>
        /// Double dispatch: the visitor receives this object through its own Visit overload. A null
        /// visitor throws.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null)
            {
                throw new ArgumentNullException("visitor");
            }
            visitor.Visit(this);
        }
    }
}
