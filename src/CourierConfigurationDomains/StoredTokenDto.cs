/*
 * Plain carrier for an Id and two string properties, DemoPwd and Pwd, with no behaviour or
 * validation of its own.
 */
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;

namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
    public class StoredTokenDto
    {
        public long Id { get; set; }
        public string DemoPwd { get; set; }
        public string Pwd { get; set; }

    }
}
