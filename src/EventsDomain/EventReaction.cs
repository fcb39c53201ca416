using System;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	/// <summary>
	/// Реакция оператора на событие.
	/// </summary>
	[Serializable]
	public class EventReaction : CourierDomainObject
	{
		private DateTime reactionTime;
		private EventReactionAction reactionAction;
		private string reactionComment;
		private long reactionEventId;

		public override int GetHashCode()
		{
			// The id is truncated to 32 bits, so ids that differ only in their high bits hash
			// alike.
			int eventIdentHash = (int)ReactionEventId;
			if (!string.IsNullOrEmpty(ReactionComment))
			{
				eventIdentHash ^= ReactionComment.GetHashCode();
			}
			// The shift binds tighter than XOR, so only the action's hash is shifted by 16 before
			// it is combined; a reaction without an action adds nothing.
			return eventIdentHash ^ (ReactionAction == null ? 0 : ReactionAction.GetHashCode()) << 16;
		}

		#region Свойства

		/// <summary>
		/// Возвращает или устанавливает объект, сгенерировавший реакцию на событие.
		/// </summary>
		[NHibernateMappedMember]
		public virtual Human Creator { get; set; }

		/// <summary>
		/// Возвращает или устанавливает время реакции на событие.
		/// </summary>
		public virtual DateTime ReactionTime
		{
			get
			{
				return reactionTime;
			}
			set
			{
				reactionTime = value;
			}
		}

		/// <summary>
		/// Возвращает или устанавливает комментарий к реакции на событие.
		/// </summary>
		[NHibernateMappedMember]
		public virtual string ReactionComment
		{
			get
			{
				return reactionComment;
			}
			set
			{
				// Non-empty comments are interned because repeated stock comment texts then share
				// one string instance. Null and empty values are stored unchanged.
				reactionComment = (string.IsNullOrEmpty(value) ? value : string.Intern(value));
			}
		}

		/// <summary>
		/// Возвращает или устанавливает идентификатор события, на которое произведена реакция.
		/// </summary>
		public long ReactionEventId
		{
			get
			{
				return reactionEventId;
			}
			set
			{
				reactionEventId = value;
			}
		}

		/// <summary>
		/// Возвращает или устанавливает объект, который характеризует действие реакции на событие.
		/// </summary>
		[NHibernateMappedMember]
		public virtual EventReactionAction ReactionAction
		{
			get
			{
				return reactionAction;
			}
			set
			{
				reactionAction = value;
			}
		}

		#endregion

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
