/*
 * Persisted domain object for one predefined reaction to an event: the reaction kind, its
 * description text and whether it is the default choice. All three are set only through the
 * constructor, since the setters are protected. Visitors are dispatched to
 * Visit(EventReactionAction).
 */
using System;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
  /// <summary>
  /// Предопределенное(доступное для пользователя из Справочника предопределенных реакций на события: EvReferedReactionActionActions) реагирование на событие
  /// </summary>
  [Serializable]
  public class EventReactionAction : CourierDomainObject
  {
    public EventReactionAction()
    { }

    public EventReactionAction(EventReactionActions reactionAction, string reactionActionDesc, bool isDefault)
    {
      EvReactionAction = reactionAction;
      EvReactionActionDesc = reactionActionDesc;
      IsDefaultReaction = isDefault;
    }

    [NHibernateMappedMember]
    public virtual EventReactionActions EvReactionAction { get; protected set; }

    [NHibernateMappedMember]
    public virtual string EvReactionActionDesc { get; protected set; }

    [NHibernateMappedMember]
    public virtual bool IsDefaultReaction { get; protected set; }

    /// <summary>
    /// The hash is the numeric value of EvReactionAction, so objects with the same reaction kind
    /// hash alike whatever their description or default flag.
    /// </summary>
    public override int GetHashCode()
    {
      return (int)EvReactionAction;
    }

    public override void AcceptVisitor(IVisitor visitor)
    {
      if (visitor == null)
        throw new ArgumentNullException("visitor");

      visitor.Visit(this);
    }
  }
}
