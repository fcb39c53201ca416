using System;

namespace Garnebex.Courier.Common.DomainsLayer.DevicesDomains
{
    /// <summary>
    /// <see cref="AbstractDevice" />.
    /// </summary>
    [Serializable]
    public class AbstractDeviceDto
    {
        #region ' Свойства '

        /// <summary>
        /// Id.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Id типа <see cref="DevicesTypes" />.
        /// </summary>
        public long DevTypeId { get; set; }

        /// <summary>
        /// <see cref="AbstractDevice.Serializatoin" />.
        /// </summary>
        public string Serialization { get; set; }

        #endregion
    }
}
