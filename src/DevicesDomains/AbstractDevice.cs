using System;
using System.Collections.Generic;
using System.Diagnostics;
using log4net;
using NHibernate;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.Collections;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.GarnebexApi.Contract;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.NHibernateValidator;

namespace Garnebex.Courier.Common.DomainsLayer.DevicesDomains
{
    /// <summary>
    /// Аппаратное устройство.
    /// </summary>
    [Serializable]
    public class AbstractDevice : Entity
    {
        #region ' Приватные данные '

        /// <summary>
        /// Логгер.
        /// </summary>
        [NotNull]
        private static readonly ILog log =
            LogManager.GetLogger(typeof(AbstractDevice));

        /// <summary>
        /// Родительское устройство.
        /// </summary>
        [NHibernateMappedMember]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ISet<AbstractDevice> ownerDeviceSet = new HashSet<AbstractDevice>();

        /// <summary>
        /// Дочерние устройства.
        /// </summary>
        [NHibernateMappedMember]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ISet<AbstractDevice> childDevicesSet = new HashSet<AbstractDevice>();

        #endregion

        #region ' Методы '

        /// <summary>
        /// Предварительные действия перед удалением из БД зависимых объектов.
        /// </summary>
        /// <param name="session"><see cref="ISession" />.</param>
        protected override void PreDeleteDependences(ISession session)
        {
            // The device is first removed from its parent's child set and the parent is saved, so
            // the link to the parent is gone before this device itself is deleted.
            if (OwnerDevice != null)
            {
                // Создаём локальную копию потому, что ниже мы удаляем связь OwnerDevice,
                // и нам нужна ссылка на родителя для перебиндивания его в сессии
                AbstractDevice ownerDevice = OwnerDevice;

                // Просто отсоединяем от родителя, а родитель корректно обработает изменение
                // коллекции дочерних по ID, т.к. в hbm.xml для коллекции определил
                // «inverse="true"»
                ownerDevice.DetachDevice(this);

                // Без этого вызова в БД в ServerDevices не исчезнет связь с родителем
                session.SaveOrUpdate(ownerDevice);
            }

            if ((DevType != null) && (DevType.Category == DevicesCategory.Server))
            {
                DomainsLayerAssemblyEnvironment.CreateDaoFactory().GetAbstractDeviceDao(session);
            }

            // Only logs when the child set is not yet loaded; deleting then continues, which may
            // load the collection lazily.
            if (!NHibernateUtil.IsInitialized(childDevicesSet))
            {
                log.Debug(
                    "Потенциальное место с ленивой каскадной загрузкой коллекции удаляемых " +
                    "дочерних аппаратных устройств в процессе удаления родителя." +
                    Environment.NewLine + Environment.StackTrace);
            }

            // Children are deleted with the parent, so removing a device removes its whole
            // subtree.
            session.DeleteCollection(childDevicesSet);

            // The base step runs last, after the links to parent and children are handled.
            base.PreDeleteDependences(session);
        }

        /// <summary>
        /// Установить посетитель.<br />
        /// Все классы, производные от <see cref="CourierDomainObject" />, должны переопределить
        /// этот метод.
        /// </summary>
        /// <param name="visitor">Посетитель.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null)
            {
                throw new ArgumentNullException("visitor");
            }

            visitor.Visit(this);
        }

        /// <summary>
        /// Получить строковое представление типа сущности.
        /// </summary>
        /// <returns>Строковое представление типа сущности.</returns>
        [NotNull]
        [Pure]
        public override string AdvancedTypeStrIdent()
        {
            // A device without a type gives an empty string, so in grouped sorting such devices
            // come before all typed ones.
            return DevType != null ? DevType.Name : string.Empty;
        }

        /// <summary>
        /// Строковое представление объекта.
        /// </summary>
        /// <returns>
        /// Строковое представление для <see cref="AbstractDevice" />.
        /// </returns>
        [NotNull]
        [Pure]
        public override string ToString()
        {
            return Name;
        }

        #region ' Работа с иерархией '

        /// <summary>
        /// Дочерние устройства.
        /// </summary>
        [ShouldNotBeProxied("")]
        public virtual IDomainsCollection<AbstractDevice> ChildDevices
        {
            get
            {
                // Each call wraps the live set in a new collection object.
                return new DomainsCollection<AbstractDevice>(childDevicesSet);
            }
        }

        /// <summary>
        /// Родительское устройство.
        /// </summary>
        [ShouldNotBeProxied("Не обязательно, т.к. методы без публичных set не перекрываются")]
        public virtual AbstractDevice OwnerDevice
        {
            get
            {
                // The parent is held as a set of at most one element; the false argument is passed
                // on to GetSingle.
                return ownerDeviceSet.GetSingle(false);
            }

            protected internal set
            {
                ownerDeviceSet.SetSingle(value);
            }
        }

        /// <summary>
        /// Подключить устройство в качестве дочернего для этого устройства.<br />
        /// В случае наличия дочернего устройства - ничего не происходит.
        /// </summary>
        /// <param name="device">Устройства.</param>
        public virtual void AttachDevice(AbstractDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // Attaching a child that is already present does nothing, and the parent link is not
            // set again.
            if (childDevicesSet.Contains(device))
            {
                return;
            }

            // Both sides are set here: the child enters this set and its parent becomes this
            // device. A device that already has another parent is first detached from it.
            if (device.OwnerDevice != null)
            {
                device.OwnerDevice.DetachDevice(device);
            }
            childDevicesSet.Add(device);
            device.OwnerDevice = this;
        }

        /// <summary>
        /// Отключить устройство от этого (как бы, удалить устройство из списка дочерних этого
        /// устройства).<br />
        /// В случае отсутствия дочернего устройства методу ничего не нужно делать.
        /// </summary>
        /// <param name="device">Дочернее устройство для отключения.</param>
        public virtual void DetachDevice(AbstractDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (!childDevicesSet.Contains(device))
            {
                return;
            }

            childDevicesSet.Remove(device);
            // Clears the child's parent field directly, bypassing the OwnerDevice setter.
            device.ownerDeviceSet.ClearSingle();
        }

        #endregion

        #endregion

        #region ' Свойства '

        #region Name - имя аппаратного источника

        /// <summary>
        /// Имя аппаратного устройства.
        /// </summary>
        [NHibernateMappedMember]
        [CustomNotNull]
        [CustomLength(100)]
        public virtual string Name { get; set; }

        #endregion

        #region DevDescription - описание

        /// <summary>
        /// Описание.
        /// </summary>
        [NHibernateMappedMember]
        public virtual string DevDescription { get; set; }

        #endregion

        #region Serializatoin - дополнительные данные o системе

        /// <summary>
        /// Дополнительные данные
        /// </summary>
        [NHibernateMappedMember]
        [CustomLength(4096)]
        [ShouldNotBeProxied("Т.к. напрямую не биндится, а используется часто")]
        public virtual string Serializatoin { get; set; }

        #endregion

        #region DevType - тип устройства

        /// <summary>
        /// Тип устройства.
        /// </summary>
        [NHibernateMappedMember]
        [ShouldNotBeProxied("Т.к. назначается ровно один раз")]
        public virtual DevicesTypes DevType { get; set; }

        #endregion

        #endregion
    }
}
