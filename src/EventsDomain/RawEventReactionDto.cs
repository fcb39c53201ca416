using System;
using Garnebex.Courier.Common.GarnebexApi;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	/// <summary>
	/// Реакция оператора на событие.
	/// </summary>
	public class RawEventReactionDto
	{
		/// <summary>
		/// Only the two identifiers are set here. The operator, comment, reaction type, read flag
		/// and time keep their defaults (0, null, the enum's zero value, false, DateTime.MinValue)
		/// until the protected internal setters fill them.
		/// </summary>
		public RawEventReactionDto(long eventId, long reactionId)
		{
			this.EventId = eventId;
			this.ReactionId = reactionId;
		}

		/// <summary>
		/// This is a copy constructor that copies every property one by one. A property added later
		/// has to be copied here too, or copies will silently lose it.
		/// </summary>
		public RawEventReactionDto(RawEventReactionDto rawEventReactionDto)
		{
			if (rawEventReactionDto == null)
			{
				throw new ArgumentNullException("rawEventReactionDto");
			}

			this.EventId = rawEventReactionDto.EventId;
			this.ReactionId = rawEventReactionDto.ReactionId;

			this.UserId = rawEventReactionDto.UserId;
			this.UserName = rawEventReactionDto.UserName;

			this.CommentText = rawEventReactionDto.CommentText;
			this.ReactionType = rawEventReactionDto.ReactionType;
			this.AlreadyRead = rawEventReactionDto.AlreadyRead;

			this.ReactionTime = rawEventReactionDto.ReactionTime;
		}

		public RawEventReactionDto(EventReaction eventReaction)
		{
			if (eventReaction == null)
			{
				throw new ArgumentNullException("eventReaction");
			}

			this.EventId = eventReaction.ReactionEventId;
			this.ReactionId = eventReaction.ID;

			// A reaction with no creator gets user id 0 and an empty user name instead of
			// throwing.
			this.UserId = eventReaction.Creator.Return(cr => cr.ID, 0);
			this.UserName = eventReaction.Creator.Return(cr => cr.ToString(), string.Empty);

			this.CommentText = eventReaction.ReactionComment;
			// ReactionAction is dereferenced without a null check. A reaction loaded without its
			// action throws NullReferenceException here.
			this.ReactionType = eventReaction.ReactionAction.EvReactionAction;
			// A reaction built from a stored EventReaction always counts as already read.
			this.AlreadyRead = true;

			this.ReactionTime = eventReaction.ReactionTime;
		}

		#region Свойства

		/// <summary>
		/// Возвращает идентификатор события, на который произведена реакция.
		/// </summary>
		public long EventId
		{
			get;
			private set;
		}

		/// <summary>
		/// Возвращает идентификатор реакции оператора.
		/// </summary>
		public long ReactionId
		{
			get;
			private set;
		}

		/// <summary>
		/// Возвращает признак того, что на это событие была произведена соответствующая реакция.
		/// </summary>
		public bool AlreadyRead
		{
			protected internal set;
			get;
		}

		/// <summary>
		/// Возвращает комментарий оператора.
		/// </summary>
		public string CommentText
		{
			protected internal set;
			get;
		}

		/// <summary>
		/// Возвращает характер реакции оператора.
		/// </summary>
		public EventReactionActions ReactionType
		{
			protected internal set;
			get;
		}

		/// <summary>
		/// Возвращает идентификатор оператора.
		/// </summary>
		public long UserId
		{
			protected internal set;
			get;
		}

		/// <summary>
		/// Возвращает имя оператора.
		/// </summary>
		public string UserName
		{
			protected internal set;
			get;
		}

		/// <summary>
		/// Возвращает время реакции.
		/// </summary>
		public DateTime ReactionTime
		{
			protected internal set;
			get;
		}

		#endregion
	}
}
