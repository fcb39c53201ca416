using System;

namespace Garnebex.Courier.Common.DomainsLayer.DevicesDomains
{
    /// <summary>
    /// Устройство и идентификатор его родителя.
    /// </summary>
    [Serializable]
    public class AbstractDeviceHierarchyDto2
    {
        #region ' Свойства '

        /// <summary>
        /// <see cref="AbstractDevice" />.
        /// </summary>
        public AbstractDevice AbstractDevice { get; set; }

        /// <summary>
        /// OwnerId.
        /// </summary>
        public long? OwnerId { get; set; }

        #endregion
    }
}
