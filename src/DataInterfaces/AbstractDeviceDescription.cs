namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    /// <summary>
    /// Класс, содержащий основную информацию об абстрактном устройстве
    /// </summary>
    public class AbstractDeviceDescription
    {
        /// <summary>
        /// Id абстрактного устройства.
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Тип устройства.
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// Серийный номер устройства.
        /// </summary>
        public string DeviceStrIdent { get; set; }

        /// <summary>
        /// Название устройства.
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// Список имен зон, относящихся к устройству.
        /// </summary>
        public string ZonesNames { get; set; }

    }
}
