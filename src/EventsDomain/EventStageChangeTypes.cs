/*
 * Stage transitions of an event, declared in order: to came, came to seen, then seen to quit.
 */
namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
    public enum EventStageChangeTypes
    {
        ToCame,
        CameToSeen,
        SeenToQuit
    }
}
