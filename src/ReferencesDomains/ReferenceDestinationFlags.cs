/*
 * Has no Flags attribute. The values are explicit: 0 to 3, plus Undefined at 32767, the Int16
 * maximum.
 */
namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    public enum ReferenceDestinationFlags
    {
        Common = 0,
        Default = 1,
        DefaultShown = 2,
        CommonShown = 3,
        Undefined = 32767
    }
}
