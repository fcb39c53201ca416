/*
 * Kinds of reaction recorded against an event: Marked, Commented or Quitated.
 */
namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
    public enum EventReactionActions
    {
        Marked,
        Commented,
        Quitated
    }
}
