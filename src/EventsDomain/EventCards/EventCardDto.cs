using Garnebex.Courier.Common.CourierCommon.Events;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain.EventCards
{
	/// <summary>
	/// Структура описывающая карточку события.
	/// </summary>
	public class EventCardDto
	{
		/// <summary>
		/// Возвращает или устанавливает строковый идентификатор типа объекта-источника события.
		/// </summary>
		public string SourceTypeName { get; set; }

		/// <summary>
		/// Возвращает или устанавливает уникальный идентификатор объекта-источника события.
		/// </summary>
		public string SourceName { get; set; }

		/// <summary>
		/// Возвращает или устанавливает пользовательский идентификатор объекта-источника события.
		/// </summary>
		public string SourceNumber { get; set; }

		/// <summary>
		/// Возвращает или устанавливает строковый идентификатор типа объекта, связанного с объектом-источником события.
		/// </summary>
		public string HardwareSourceTypeName { get; set; }

		/// <summary>
		/// Возвращает или устанавливает уникальный идентификатор объекта, связанного с объектом-источником события.
		/// </summary>
		public string HardwareSourceName { get; set; }

		/// <summary>
		/// Возвращает или устанавливает пользовательский идентификатор объекта, связанного с объектом-источником события.
		/// </summary>
		public string HardwareSourceNumber { get; set; }

		/// <summary>
		/// Возвращает или устанавливает строковый идентификатор типа объекта, связанного с объектом-источником события.
		/// </summary>
		public string GuardObjectTypeName { get; set; }

		/// <summary>
		/// Возвращает или устанавливает уникальное имя объекта охраны события.
		/// </summary>
		public string GuardObjectName { get; set; }

		/// <summary>
		/// Возвращает или устанавливает пользовательский идентификатор объекта охраны события.
		/// </summary>
		public string GuardObjectNumber { get; set; }

		/// <summary>
		/// Возвращает или устанавливает уникальное имя субъекта события.
		/// </summary>
		public string SubjectName { get; set; }

		/// <summary>
		/// Возвращает или устанавливает комментарий к событию.
		/// </summary>
		public string Comment { get; set; }

		/// <summary>
		/// Возвращает или устанавливает конфигурационный статус объекта-источника события.
		/// </summary>
		public string SourceConfigurationStatus { get; set; }

		/// <summary>
		/// Возвращает конфигурационный статус объекта-источника события в виде перечислимого типа <see cref="EntityConfigurationStatuses"/>.
		/// </summary>
		public EntityConfigurationStatuses GetSourceConfigurationStatus()
		{
			// Both the word form and the digit form are accepted, for example "exploitation" or
			// "2". Matching is case-sensitive and exact, so "Test" or " 1" falls through to
			// Unspecified.
			switch (this.SourceConfigurationStatus)
			{
				case "test":
				case "1":
					return EntityConfigurationStatuses.Test;
				case "exploitation":
				case "2":
					return EntityConfigurationStatuses.Exploitation;
				// The value "disabled" maps to Archived.
				case "disabled":
				case "3":
					return EntityConfigurationStatuses.Archived;
				case "repair":
				case "4":
					return EntityConfigurationStatuses.Repair;
				// The spelling "maintenence" must match the incoming text exactly. Correcting it
				// here alone would stop the word form from being recognised.
				case "maintenence":
				case "5":
					return EntityConfigurationStatuses.Maintenence;
			}
			// Предполагается, что это NotMonitored || Unspecified(0) || неправильный формат.
			return EntityConfigurationStatuses.Unspecified;
		}

		/// <summary>
		/// Возвращает или устанавливает объект, связанный с объектом охраны.
		/// </summary>
		public string GuardObjectAssociatedObject { get; set; }

		/// <summary>
		/// Возвращает или устанавливает объект, связанный с объектом-источником события.
		/// </summary>
		public string SourceObjectAssociatedObject { get; set; }

		/// <summary>
		/// Возвращает или устанавливает объект, связанный с объектом, связанным с объектом-источником события.
		/// </summary>
		public string HardwareSourceObjectAssociatedObject { get; set; }

		/// <summary>
		/// Возвращает или устанавливает объект, связанный с субъектом события.
		/// </summary>
		public string WhoAssociatedObject { get; set; }
	}
}
