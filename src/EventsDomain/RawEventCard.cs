using System;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	/// <summary>
	/// Шапка события.
	/// Содержит дополнительную информацию
	/// для формирования события.
	/// </summary>
	[Serializable]
	public class RawEventCard : Domains.CourierDomainObject
	{
		/// <summary>
		/// Возвращает числовой идентификатор события.
		/// </summary>
		public long EventId { get; set; }

		/// <summary>
		/// Возвращает или устанавливает данные события
		/// в формате BASE-64.
		/// </summary>
		public string Contents { get; set; }

		#region Overrides

		/// <summary>
		/// Принимает объект-посетитель.
		/// </summary>
		/// <param name="visitor">Принимаемый посетитель.</param>
		/// <remarks>Этот интерфейс предназначен для упрощения сериализации.</remarks>
		public override void AcceptVisitor(IVisitor visitor)
		{
			// The visitor is required. Passing null throws instead of being ignored.
			if (visitor == null)
			{
				throw new ArgumentNullException("visitor");
			}

			visitor.Visit(this);
		}

		#endregion
	}
}
