using System;
using Garnebex.Courier.Common.CourierCommonData;

using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Garnebex.Courier.Common.DomainsLayer.Domains;

using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Garnebex.Courier.Common.GarnebexApi;

namespace Garnebex.Courier.Common.DomainsLayer
{
    /// <summary>
    /// Расширения для <see cref="Entity"/>.
    /// </summary>
    public static class EntityConverterExtension
    {
        #region Получение наименования сущности.

        /// <summary>
        /// Получение наименования сущности.
        /// </summary>
        public static string GetNaming(this Entity entity)
        {
            // Null gives an empty name rather than an exception, so display code can pass unloaded
            // references.
            if (entity == null)
            {
                return string.Empty;
            }
            // The type checks run on the unproxied object because a lazy proxy's own type may not
            // match AppRegistration or Human.
            var f = DomainObjectExtensions.ExtractFromProxy(entity);
            if (f is AppRegistration)
            {
                var i = (AppRegistration) entity.ExtractProxyExplicit();
                return i.ToString();
            }

            if (f is Human)
            {
                var i = (Human) entity.ExtractProxyExplicit();
                return i.ToString();
            }

            // Any other entity falls back to the unproxied object's ToString.
            return f.ToString();
        }

        /// <summary>
        /// Получение дополнительного описания бизнес-объекта.
        /// </summary>
        public static string GetDescription(this Entity entity)
        {
            // Null gives an empty string, while an entity of an unlisted type gives null at the
            // end.
            if (entity == null)
            {
                return string.Empty;
            }

            var f = DomainObjectExtensions.ExtractFromProxy(entity);
            if (f is AbstractDevice)
            {
                var i = (AbstractDevice) entity.ExtractProxyExplicit();
                return i.DevDescription;
            }

            if (f is AppRegistration)
            {
                var i = (AppRegistration) entity.ExtractProxyExplicit();
                return (i.ApplicationType.Description);
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Получение типа сущности в строковом варианте
        /// </summary>
        public static string GetObjectEntityTypeString(this Entity entity)
        {
            if (entity == null)
            {
                return string.Empty;
            }
            // Unwraps the proxy first so the identifier describes the real entity type, not the
            // proxy class.
            var nh = (Entity) entity.ExtractFromProxy();
            return nh.AdvancedTypeStrIdent();
        }

        /// <summary>
        /// Возвращает базовый тип сущности.
        /// </summary>
        public static Type GetEntityBaseType(this Entity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            // Uses the runtime type as is, so for a proxy the result depends on how the proxy
            // class derives from the entity.
            return GetEntityBaseType(entity.GetType());
        }

        /// <summary>
        /// Возвращает базовый тип сущности.
        /// </summary>
        public static Type GetEntityBaseType(this Type entityType)
        {
            if (entityType == null)
            {
                throw new ArgumentNullException("entityType");
            }

            // Order matters: the first matching family wins, and anything outside the three falls
            // back to Entity.
            if (typeof(AbstractDevice).IsAssignableFrom(entityType))
            {
                return typeof(AbstractDevice);
            }

            if (typeof(AppRegistration).IsAssignableFrom(entityType))
            {
                return typeof(AppRegistration);
            }

            if (typeof(Human).IsAssignableFrom(entityType))
            {
                return typeof(Human);
            }

            return typeof(Entity);
        }

        /// <summary>
        /// Возвращает категорию сущности для устройств.
        /// </summary>
        public static DevicesCategory GetDeviceCategory(this Entity entity)
        {
            // Undefined is returned for null, for non-devices and for a device with no DevType.
            DevicesCategory result = DevicesCategory.Undefined;
            if (entity == null)
            {
                return result;
            }
            var f = DomainObjectExtensions.ExtractFromProxy(entity);
            if (f is AbstractDevice)
            {
                var i = (AbstractDevice)entity.ExtractProxyExplicit();
                result = i.DevType.Return(deviceType => deviceType.Category, DevicesCategory.Undefined);
            }
            return result;
        }
    }
}
