using System;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.CourierCommon.Events;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	/// <summary>
	/// Классификатор событий.
	/// </summary>
	[Serializable]
	public class EventsClassifier : CourierDomainObject
	{
		/// <summary>
		/// Возвращает или устанавливает имя классификатора.
		/// </summary>
		[NHibernateMappedMember]
		public virtual string Name { get; set; }

		/// <summary>
		/// Возвращает или устанавливает описание классификатора.
		/// </summary>
		[NHibernateMappedMember]
		public virtual string Description { get; set; }

		/// <summary>
		/// Возвращает или устанавливает тип классификатора.
		/// </summary>
		[NHibernateMappedMember]
		public virtual EventsClassifierTypes ClassifierType { get; set; }

		/// <summary>
		/// Вес события.
		/// Каждый представляет собой отдельный класс,
		/// из которого делается конкретный выбор,
		/// который должен принять значение 2^х.
		/// Например классификатор может применяться
		/// в случае верного или неверного пароля,
		/// что не совсем стоит вычислять в сомнительных выводах.
		/// </summary>
		[NHibernateMappedMember]
		public virtual uint Weight { get; set; }

		/// <summary>
		/// Цвет фона.
		/// </summary>
		[NHibernateMappedMember]
		public virtual int BgColor { get; set; }

		/// <summary>
		/// Цвет текста.
		/// </summary>
		[NHibernateMappedMember]
		public virtual int TextColor { get; set; }

		/// <summary>
		/// The hash uses only the type and the weight. Name, description and colours are ignored,
		/// so classifiers that differ only in those fields collide. The uint weight is
		/// reinterpreted as a signed int.
		/// </summary>
		public override int GetHashCode()
		{
			return (int)ClassifierType ^ (int)Weight;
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
