namespace Garnebex.Courier.Common.CourierCommonData.EntityXmlWraps
{
    /// <summary>
    /// The XML description of a hardware entity; built by the caller's wrap factory.
    /// </summary>
    public class HardwareEntityXmlWrap
    {
    }
}
