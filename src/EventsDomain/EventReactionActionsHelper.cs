/*
 * Extension method that turns an EventReactionActions value into its Russian display text. Only
 * Marked, Commented and Quitated have text; any other value, including an undefined number cast to
 * the enum, throws NotSupportedException naming that value.
 */
using System;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
  public static class EventReactionActionsHelper
  {
    public static string GetReactionString(this EventReactionActions reactionType)
    {
      switch (reactionType)
      {
        case EventReactionActions.Marked:
          return "Принято";
        case EventReactionActions.Commented:
          return "Прокомментировано";
        case EventReactionActions.Quitated:
          return "Квитировано";
        default:
          throw new NotSupportedException(string.Format("Неизвестное значение перечисления EventReactionActions: {0}.", reactionType));
      }
    }
  }
}
