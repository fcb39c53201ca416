using System;

namespace Garnebex.Courier.Common.DomainsLayer.DevicesDomains
{
    /// <summary>
    /// Идентификатор устройства и идентификатор его родителя.
    /// </summary>
    [Serializable]
    public class AbstractDeviceHierarchyDto
    {
        #region ' Свойства '

        /// <summary>
        /// Id.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// OwnerId.
        /// </summary>
        public long? OwnerId { get; set; }

        #endregion
    }
}
