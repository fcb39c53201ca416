/*
 * Lists device categories, each with Russian display text in a System.ComponentModel Description
 * attribute that UI code can read. Members have no explicit values, so their numbers follow
 * declaration order starting from Undefined at 0. The regions group two legacy families and a set
 * of newer categories. Inserting or reordering a member shifts the numbers of every member below
 * it, which matters wherever these values are stored as integers.
 */
using System.ComponentModel;
namespace Garnebex.Courier.Common.DomainsLayer.DevicesDomains
{
    public enum DevicesCategory
    {
        #region старые


        #region Серии 4000,4500,5000, плюс Сонет и компоненты
        /// <summary>
        /// Undefined is 0, the default of the enum, so an unset field reads as this category.
        /// </summary>
        [Description("Прочее оборудование")]
        Undefined,
        [Description("Серверы")]
        Server,
        [Description("Группы объектовых систем")]
        GOS,
        [Description("Пультовые устройства (УОП)")]
        UOP,
        [Description("Объектовые системы")]
        System,
        [Description("Объектовые устройства (УОО)")]
        UOO,
        [Description("Приборы пожарно-охранные")]
        GuardFireController,
        [Description("Приборы охранные")]
        GuardController,
        [Description("Приборы пожарные")]
        FireController,
        [Description("Приборы СКУД")]
        AccessController,
        [Description("Разделы")]
        Division,
        [Description("Извещатели пожарные")]
        FireStub,
        [Description("Извещатели охранные и комбинированные")]
        GuardStub,
        [Description("Детекторы")]
        Sensor,
        [Description("Оповещатели")]
        Notifiers,
        [Description("Исполнительные блоки")]
        ControlUnits,
        [Description("Пульты, устройства ввода")]
        InputUnits,
        [Description("Входы")]
        Inputs,
        [Description("Внешние устройства")]
        GeneralExternalDevice,
        [Description("Устройства ContactID")]
        ContactIdGroup,
        /// <summary>
        /// Reserv is 20, the last of the first legacy group.
        /// </summary>
        [Description("Резерв")]
        Reserv,
        #endregion

        #region Сигнал 20
        /// <summary>
        /// Numbering continues from the group above, so DivisionGroupIsb is 21 and
        /// CetworkTopologyUnitsIsb is 30.
        /// </summary>
        [Description("Группы разделов")]
        DivisionGroupIsb,
        [Description("Группы выходов")]
        OutputGroupIsb,
        [Description("Зоны пожарной автоматики")]
        FireZoneIsb,
        [Description("Зоны оповещения")]
        AlertZoneIsb,
        [Description("Устройства приемно-контрольные")]
        UnitsIsb,
        [Description("Исполнительные устройства")]
        EffectorsIsb,
        [Description("Устройства управления и индикации")]
        ControlUnitsIsb,
        [Description("Коммуникаторы ПЦН")]
        ConnectorIsb,
        [Description("Сетевые интерфейсы")]
        CetworkingIsb,
        [Description("Устройства сетевой топологии")]
        CetworkTopologyUnitsIsb,
        #endregion

        #endregion

        #region новые

        /// <summary>
        /// EffectorGroups is 31, following CetworkTopologyUnitsIsb.
        /// </summary>
        [Description("Группы исполнительных устройств")]
        EffectorGroups,
        [Description("Выходы (реле)")]
        Relays,

        [Description("Устройства оповещения")]
        WarningDevices,
        [Description("Блоки устройства оповещения")]
        WarningDevicesBlock,
        [Description("Устройства сопряжения")]
        InterfaceDevice,
        /// <summary>
        /// OtherDevice is 36, the highest value.
        /// </summary>
        [Description("Прочие устройства")]
        OtherDevice

        #endregion
    }
}
