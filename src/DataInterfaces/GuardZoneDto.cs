using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommon.Events;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    /// <summary>
    /// Класс, описывает основную информацию об объекте охраны и зонах, 
    /// привязанных к этому объекту.
    /// </summary>
    public class GuardZoneDto
    {
        /// <summary>
        /// Id объекта охраны.
        /// </summary>
        public long GuardObjectId { get; set; }

        /// <summary>
        /// Статус конфигурирования объекта охраны.
        /// </summary>
        public EntityConfigurationStatuses GuardObjectConfigurationStatus { get; set; }

        /// <summary>
        /// Id зоны.
        /// </summary>
        public long GuardZoneId { get; set; }

        /// <summary>
        /// Статус конфигурирования зоны.
        /// </summary>
        public EntityConfigurationStatuses GuardZoneConfigurationStatus { get; set; }

        /// <summary>
        /// FillGuardZoneAbstractDevicesIds replaces this set instead of filling it. A reference
        /// taken from the getter earlier keeps the old contents.
        /// </summary>
        private HashSet<long> guardZoneAbstractDevicesIds = new HashSet<long>();

        /// <summary>
        /// Id абстрактных устройств зоны.
        /// </summary>
        public HashSet<long> GuardZoneAbstractDevicesIds
        {
            get { return guardZoneAbstractDevicesIds; }
        }

        /// <summary>
        /// Метод заполнения полей guardZoneAbstractDevicesIds.
        /// </summary>
        public void FillGuardZoneAbstractDevicesIds(IEnumerable<long> abstractDevicesIds)
        {
            if (abstractDevicesIds == null)
            {
                throw new System.ArgumentNullException("abstractDevicesIds");
            }
            // The input is copied, so later changes to the source do not show here, and duplicate
            // IDs collapse. Null input throws.
            guardZoneAbstractDevicesIds = new HashSet<long>(abstractDevicesIds);
        }
    }
}
