/*
 * Declares a factory for HardwareEntityXmlWrap objects. A wrap can be built from an Entity, from
 * an XML string plus a DevicesTypes value, or as the default wrap for a device type alone.
 */
using Garnebex.Courier.Common.CourierCommonData.EntityXmlWraps;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.DevicesDomains.EntityXmlWraps
{
    public interface IHardwareEntityXmlWrapFactory
    {
        HardwareEntityXmlWrap GetXmlWrap(Entity entity);
        HardwareEntityXmlWrap GetXmlWrap(string xml, DevicesTypes deviceType);
        HardwareEntityXmlWrap GetDefaultXmlWrap(DevicesTypes deviceType);
    }
}
