/*
 * Wraps an event's raw description and its EventDescription. Read-through properties expose the
 * raw fields, and settable slots hold the resolved entities the event refers to. The stage lives
 * in a volatile field that only moves forward and is seeded from the raw description in the
 * constructor. IsComplete reports whether every entity the raw ids point to has been filled in.
 */
using System;
using Garnebex.Courier.Common.CourierCommon.Events;
using System.Collections.Generic;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using System.Linq;
using System.Diagnostics;
using Garnebex.Courier.Common.CourierCommonData;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	[DebuggerDisplay("Id={eventRawDescription.Id}. {eventRawDescription.EventTime} {description.Name}")]
	public class RawEventDto
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		readonly EventRawDescription eventRawDescription;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		readonly EventDescription description;

		/// <summary>
		/// Стадия события.
		/// Поле может меняться только в сторону увеличения.
		/// Если пытаемся установить стадию, которая "меньше" текущей стадии, то эта операция игнорируется
		/// Для потокобезопасности произведены необходимые усиления, но при желании можно обойтись без них: 
		/// если не происходит слишком больших рассинхронизаций при обработке поступающих в разных потоках событий.
		/// Если допускается использование для записей в синхронных операциях.
		/// Используется модификатор volatile, а не  Interlock для возможности иметь инкрементные операции ">" сравнения
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		volatile EventStages stadium;

		/// <summary>
		/// Both arguments are required; a null in either throws ArgumentNullException before any
		/// field is set.
		/// </summary>
		public RawEventDto(EventRawDescription eventRawDescription, EventDescription description)
		{
			if (eventRawDescription == null)
				throw new ArgumentNullException("eventRawDescription");
			if (description == null)
				throw new ArgumentNullException("description");
			this.eventRawDescription = eventRawDescription;
			this.description = description;
			// Goes through the setter, so the raw stage is stored only if it is greater than the
			// field's default value.
			Stadium = eventRawDescription.EventStage;
		}

		public EventRawDescription EventRawDescription { get { return eventRawDescription; } }
		public EventDescription Description { get { return description; } }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		volatile IEnumerable<RowEntityDto> guardObjectAdvancedInfo;

		public bool AlreadyRead { get; protected internal set; }
		public EventStages Stadium
		{
			get
			{
				return stadium;
			}
			set
			{
				// Compares the enums by their underlying numbers. A lower or equal value is
				// dropped silently; for example, with 2 stored, setting 1 leaves 2.
				if (value > stadium)
					stadium = value;
			}
		}

		public bool IsComplete
		{
			get
			{
				// True only when the description id matches Description.ID and each of the four
				// ids is either zero or has its RawEntityDto slot set. For example, GuardObjectId
				// 5 with GuardObject still null gives false.
				if (eventRawDescription.DescriptionId == Description.ID &&
					(eventRawDescription.GuardObjectId == 0 || GuardObject != null) &&
					(eventRawDescription.SourceObjectId == 0 || SourceObject != null) &&
					(eventRawDescription.HardwareSourceObjectId == 0 || HardwareSourceObject != null) &&
					(eventRawDescription.WhoId == 0 || Who != null))
				{
					return true;
				}
				return false;
			}
		}

		public long Id { get { return eventRawDescription.Id; } }
		public string AdditionalDescription { get { return eventRawDescription.AdditionalDescription; } }
		public DateTime EventTime { get { return eventRawDescription.EventTime; } }
		public DateTime? SourceTime { get { return eventRawDescription.SourceTime; } }
		public EntityConfigurationStatuses SourceObjectConfigurationStatus { get { return eventRawDescription.SourceObjectConfigurationStatus; } }

		public IEnumerable<RowEntityDto> GuardObjectAdvancedInfo
		{
			get
			{
				// Never returns null: an unset or null value is replaced on first read by a cached
				// empty sequence.
				return guardObjectAdvancedInfo ?? (guardObjectAdvancedInfo = Enumerable.Empty<RowEntityDto>());
			}
			set
			{
				guardObjectAdvancedInfo = value;
			}
		}

		public string EventCard { get { return eventRawDescription.EventCardContents; } }

		public RawEntityDto GuardObject { get; set; }
		public RawEntityDto SourceObject { get; set; }
		public RawEntityDto HardwareSourceObject { get; set; }
		public RawEntityDto Who { get; set; }

		/// <summary>
		/// The associated-object slots play no part in IsComplete.
		/// </summary>
		public RawEntityDto GuardObjectAssociatedObject { get; set; }
		public RawEntityDto SourceObjectAssociatedObject { get; set; }
		public RawEntityDto HardwareSourceObjectAssociatedObject { get; set; }
		public RawEntityDto WhoAssociatedObject { get; set; }

	}
}
