using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Garnebex.Courier.Common.CourierCommon.Events;
using Garnebex.Courier.Common.GarnebexApi.Collections;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain.EventCards
{
	/// <summary>
	/// Схемы карточек событий.
	/// </summary>
	/// <remarks>
	/// Версия 1 соответствует URN 'urn:courier-eventcard-description-1.0',
	/// версия 2 - 'urn:courier-eventcard-description-2.0'.
	/// </remarks>
	public static class EventCardSchemas
	{
		#region Коллекция XML-тегов карточки события USPON

		/// <summary>
		/// Имя корневого элемента XML-документа
		/// с описанием карточки события системы USPON.
		/// </summary>
		public const string RootElement = "EventCard";

		/// <summary>
		/// Имя атрибута корневого элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// в котором содержится пространство имен.
		/// </summary>
		public const string NamespaceAttribute = "xmlns";

		/// <summary>
		/// Идентификатор первой версии стандарта описания
		/// карточки события системы USPON.
		/// </summary>
		public const string NamespaceVersion1 = "urn:courier-eventcard-description-1.0";

		/// <summary>
		/// Идентификатор второй версии стандарта описания
		/// карточки события системы USPON.
		/// </summary>
		public const string NamespaceVersion2 = "urn:courier-eventcard-description-2.0";

		#region Версия 1

		/// <summary>
		/// Имя элемента XML-документа
		/// со строковым идентификатором типа исходного объекта
		/// с описанием карточки события системы USPON.
		/// </summary>
		public const string SourceTypeNameElementVersion1 = "SourceTypeName";

		/// <summary>
		/// Имя элемента XML-документа
		/// со строковым идентификатором исходного объекта
		/// с описанием карточки события системы USPON.
		/// </summary>
		public const string SourceNameElementVersion1 = "SourceName";

		/// <summary>
		/// (не используется)
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является идентификатором исходного объекта,
		/// присвоеном оператором системы.
		/// </summary>
		public const string SourceNumberElementVersion1 = "SourceNumber";

		/// <summary>
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является конфигурационным статусом исходного объекта события.
		/// </summary>
		public const string SourceConfigurationStatusElementVersion1 = "ObjectConfigurationStatus";

		/// <summary>
		/// Имя элемента XML-документа
		/// со строковым идентификатором типа подсистемы исходного объекта
		/// с описанием карточки события системы USPON.
		/// </summary>
		public const string HardwareSourceTypeNameElementVersion1 = "HardwareSourceTypeName";

		/// <summary>
		/// Имя элемента XML-документа
		/// со строковым идентификатором подсистемы исходного объекта
		/// с описанием карточки события системы USPON.
		/// </summary>
		public const string HardwareSourceNameElementVersion1 = "HardwareSourceName";

		/// <summary>
		/// (не используется)
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является идентификатором подсистемы исходного объекта,
		/// присвоеном оператором системы.
		/// </summary>
		public const string HardwareSourceNumberElementVersion1 = "HardwareSourceNumber";

		/// <summary>
		/// (не используется)
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является именем объекта охраны, к которому привязан исходный объект.
		/// </summary>
		public const string GuardObjectNameElementVersion1 = "GuardObjectName";

		/// <summary>
		/// (не используется)
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является идентификатором объекта охраны,
		/// к которому привязан исходный объект.
		/// </summary>
		public const string GuardObjectNumberElementVersion1 = "GuardObjectNumber";

		/// <summary>
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является именем субъекта.
		/// </summary>
		public const string SubjectNameElementVersion1 = "Who";

		/// <summary>
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является комментарием клиента события.
		/// </summary>
		public const string CommentElementVersion1 = "Comment";

		#endregion

		#region Версия 2

		/// <summary>
		/// Имя элемента XML-документа
		/// со строковым идентификатором типа исходного объекта
		/// с описанием карточки события системы USPON.
		/// </summary>
		public const string SourceTypeNameElementVersion2 = "SourceTypeName";

		/// <summary>
		/// Имя элемента XML-документа
		/// со строковым идентификатором
		/// с описанием карточки события системы USPON.
		/// </summary>
		public const string SourceNameElementVersion2 = "SourceName";

		/// <summary>
		/// (не используется)
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является идентификатором исходного объекта,
		/// присвоеном оператором системы.
		/// </summary>
		public const string SourceNumberElementVersion2 = "SourceNumber";

		/// <summary>
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является конфигурационным статусом исходного объекта события.
		/// </summary>
		public const string SourceConfigurationStatusElementVersion2 = "SourceConfigurationStatus";

		/// <summary>
		/// Имя элемента XML-документа
		/// со строковым идентификатором типа подсистемы исходного объекта
		/// с описанием карточки события системы USPON.
		/// </summary>
		public const string HardwareSourceTypeNameElementVersion2 = "HardwareSourceTypeName";

		/// <summary>
		/// Имя элемента XML-документа
		/// со строковым идентификатором подсистемы исходного объекта
		/// с описанием карточки события системы USPON.
		/// </summary>
		public const string HardwareSourceNameElementVersion2 = "HardwareSourceName";

		/// <summary>
		/// (не используется)
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является идентификатором подсистемы исходного объекта,
		/// присвоеном оператором системы.
		/// </summary>
		public const string HardwareSourceNumberElementVersion2 = "HardwareSourceNumber";

		/// <summary>
		/// Имя элемента XML-документа
		/// со строковым идентификатором типа объекта охраны
		/// с описанием карточки события системы USPON.
		/// </summary>
		public const string GuardObjectTypeNameElementVersion2 = "GuardObjectTypeName";

		/// <summary>
		/// Имя элемента XML-документа
		/// со строковым идентификатором
		/// с описанием карточки события системы USPON.
		/// </summary>
		public const string GuardObjectNameElementVersion2 = "GuardObjectName";

		/// <summary>
		/// (не используется)
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является идентификатором объекта охраны,
		/// присвоеном оператором системы.
		/// </summary>
		public const string GuardObjectNumberElementVersion2 = "GuardObjectNumber";

		/// <summary>
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является именем субъекта.
		/// </summary>
		public const string SubjectNameElementVersion2 = "SubjectName";

		/// <summary>
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является комментарием клиента события.
		/// </summary>
		public const string CommentElementVersion2 = "Comment";

		/// <summary>
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является связанным с объектом охраны объектом.
		/// </summary>
		public const string GuardObjectAssociatedObjectElementVersion2 = "GuardObjectAssociatedObject";

		/// <summary>
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является связанным с объектом подсистемы, связанной с событием, объектом.
		/// </summary>
		public const string SourceObjectAssociatedObjectElementVersion2 = "SourceObjectAssociatedObject";

		/// <summary>
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является связанным с объектом подсистемы, связанной с объектом источника события, объектом.
		/// </summary>
		public const string HardwareSourceObjectAssociatedObjectElementVersion2 = "HardwareSourceObjectAssociatedObject";

		/// <summary>
		/// Имя элемента XML-документа
		/// с описанием карточки события системы USPON,
		/// которое является связанным с субъектом события объектом.
		/// </summary>
		public const string WhoAssociatedObjectElementVersion2 = "WhoAssociatedObject";

		#endregion

		#endregion


		/// <summary>
		/// Возвращает схему первой версии карточки событий.
		/// </summary>
		public static string GetEventCardSchemaVersion1()
		{
			// The schema text comes from string resources rather than being built here.
			return StringResource.EventCardSchemaVersion1;
		}

		/// <summary>
		/// Возвращает схему второй версии карточки событий.
		/// </summary>
		public static string GetEventCardSchemaVersion2()
		{
			return StringResource.EventCardSchemaVersion2;
		}
	}
}
