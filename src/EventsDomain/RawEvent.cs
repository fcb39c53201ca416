using System;
using System.Diagnostics;
using Garnebex.Courier.Common.CourierCommon.Events;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.GarnebexApi.Strings;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	/// <summary>
	/// Событие.
	/// </summary>
	[Serializable]
	public class RawEvent : CourierDomainObject
	{
		/// <summary>
		/// This is the word-boundary limit applied to AdditionalDescription in its setter.
		/// </summary>
		public const int MaxAdvTextLength = 100; // max длина доп описания в событии

		[NHibernateMappedMember]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long? sourceObjectId;
		[NHibernateMappedMember]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long? hardwareSourceObjectId;
		[NHibernateMappedMember]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long? guardObjectId;
		[NHibernateMappedMember]
		private long? whoId;
		[NHibernateMappedMember]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string additionalDescription;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventStages stadium;

		/// <summary>
		/// This hash mixes the description, the source ids, the source time and the event time, but
		/// not ID. Events that differ only in ID collide.
		/// </summary>
		public override int GetHashCode()
		{
			long xor = DescriptionId ^ SourceObjectId.GetHashCode() ^ HardwareSourceObjectId.GetHashCode();

			// The 64-bit XOR is folded into 32 bits by combining the high half with the low half
			// before the times are mixed in.
			return (int)(xor ^ (xor >> 32)) ^ SourceTime.GetHashCode() ^ Time.GetHashCode();
		}

		/// <summary>
		/// Возвращает или устанавливает идентификатор события.
		/// </summary>
		public long Ident
		{
			get
			{
				return ID;
			}
			set
			{
				ID = value;
			}
		}

		/// <summary>
		/// Возвращает или устанавливает время события.
		/// </summary>
		[NHibernateMappedMember]
		public DateTime Time { get; set; }

		/// <summary>
		/// Возвращает или устанавливает время события в объекте.
		/// </summary>
		[NHibernateMappedMember]
		public virtual DateTime? SourceTime { get; set; }

		/// <summary>
		/// Возвращает или устанавливает описание события.
		/// </summary>
		[NHibernateMappedMember]
		public long DescriptionId { get; set; }

		/// <summary>
		/// Возвращает или устанавливает идентификатор объекта-источника.
		/// </summary>
		/// <remarks>
		/// Объектом является аппаратуры, т.е. именно тот объект, с которым имеет физическую
		/// связь машина GSM/CORETEL (например контроллер Болид, ШУЗ SMART).
		/// </remarks>
		public long? SourceObjectId
		{
			get
			{
				return this.sourceObjectId;
			}
			set
			{
				// Zero is normalised to null, so "no object" is stored as NULL rather than id 0.
				// The same rule applies to the three other id setters below.
				this.sourceObjectId = value == 0 ? null : value;
			}
		}

		/// <summary>
		/// Возвращает или устанавливает идентификатор источника аппаратной части.
		/// </summary>
		/// <remarks>
		/// Объектом является аппаратуры, а конкретно SourceObject.ControlObject.
		/// (например ШС, технологический ШС, 220 ШС, ключ ТМ).
		/// </remarks>
		public long? HardwareSourceObjectId
		{
			get
			{
				return this.hardwareSourceObjectId;
			}
			set
			{
				this.hardwareSourceObjectId = value == 0 ? null : value;
			}
		}

		/// <summary>
		/// Возвращает или устанавливает конфигурационный статус источника события.
		/// </summary>
		[NHibernateMappedMember]
		public EntityConfigurationStatuses SourceObjectConfigurationStatus { get; set; }

		/// <summary>
		/// Возвращает или устанавливает идентификатор объекта охраны.
		/// </summary>
		public long? GuardObjectId
		{
			get
			{
				return this.guardObjectId;
			}
			set
			{
				this.guardObjectId = value == 0 ? null : value;
			}
		}

		/// <summary>
		/// Возвращает или устанавливает идентификатор субъекта.
		/// </summary>
		public long? WhoId
		{
			get
			{
				return this.whoId;
			}
			set
			{
				this.whoId = value == 0 ? null : value;
			}
		}


		/// <summary>
		/// Возвращает или устанавливает дополнительное описание события.
		/// </summary>
		public string AdditionalDescription
		{
			get
			{
				return additionalDescription;
			}
			set
			{
				// Null or empty input is stored as an empty string, so the getter never returns
				// null once this has been set. Longer text is cut at a word boundary to
				// MaxAdvTextLength.
				additionalDescription = string.IsNullOrEmpty(value) ? string.Empty : value.TruncateAtWord(MaxAdvTextLength);
			}
		}

		/// <summary>
		/// Стадия события (присутствует только в событиях, которые были изменены стадиями).
		/// </summary>
		public EventStages Stadium
		{
			get
			{
				return this.stadium;
			}
			set
			{
				this.stadium = value;
			}
		}

		/// <summary>
		/// Аппаратный идентификатор источника.
		/// </summary>
		public long? SourceId
		{
			get
			{
				// The hardware source id takes priority. The source object id is used only when no
				// hardware source is set.
				return HardwareSourceObjectId ?? SourceObjectId;
			}
		}

		#region Overrides

		/// <summary>
		/// Принимает объект-посетитель.
		/// </summary>
		/// <param name="visitor">Принимаемый посетитель.</param>
		/// <remarks>Этот интерфейс предназначен для упрощения сериализации.</remarks>
		public override void AcceptVisitor(IVisitor visitor)
		{
			if (visitor == null)
			{
				throw new ArgumentNullException("visitor");
			}

			visitor.Visit(this);
		}

		#endregion
	}
}
