/*
 * Extension methods that turn an Entity into display text, a type identifier, a base type and a
 * device category. Most of them first unwrap a possible proxy with ExtractFromProxy to test the
 * real type, then cast the result of ExtractProxyExplicit to read typed members. A null entity
 * gives an empty string or Undefined, except in GetEntityBaseType, which throws.
 */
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
            if (entity == null)
            {
                return string.Empty;
            }
            var unproxied = DomainObjectExtensions.ExtractFromProxy(entity);
            // The type test runs on the unwrapped object, while the cast that follows uses
            // ExtractProxyExplicit on the original entity.
            if (unproxied is AppRegistration)
            {
                var appRegistration = (AppRegistration) entity.ExtractProxyExplicit();
                return appRegistration.ToString();
            }

            if (unproxied is Human)
            {
                var human = (Human) entity.ExtractProxyExplicit();
                return human.ToString();
            }

            // Entities that are neither AppRegistration nor Human fall back to ToString of the
            // unwrapped object.
            return unproxied.ToString();
        }

        /// <summary>
        /// Получение дополнительного описания бизнес-объекта.
        /// </summary>
        public static string GetDescription(this Entity entity)
        {
            if (entity == null)
            {
                return string.Empty;
            }

            var unproxied = DomainObjectExtensions.ExtractFromProxy(entity);
            // Only devices and app registrations have a description here, and the device branch is
            // tested first.
            if (unproxied is AbstractDevice)
            {
                var device = (AbstractDevice) entity.ExtractProxyExplicit();
                return device.DevDescription;
            }

            if (unproxied is AppRegistration)
            {
                var appRegistration = (AppRegistration) entity.ExtractProxyExplicit();
                return (appRegistration.ApplicationType.Description);
            }

            // Other entity types give null, unlike the empty string returned for a null entity, so
            // callers must handle both results.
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
            var unproxied = (Entity) entity.ExtractFromProxy();
            // The identifier is taken from the unwrapped object rather than from the proxy.
            return unproxied.AdvancedTypeStrIdent();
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
            // Classifies entity.GetType() directly; unlike the other methods, no proxy is
            // unwrapped first.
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

            // Checks run in this order and the first match wins; for example, any subclass of
            // AbstractDevice yields typeof(AbstractDevice), and a type that matches none of the
            // three yields typeof(Entity).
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
            // Starts as Undefined, so a null entity or a non-device keeps this value.
            DevicesCategory result = DevicesCategory.Undefined;
            if (entity == null)
            {
                return result;
            }
            var unproxied = DomainObjectExtensions.ExtractFromProxy(entity);
            if (unproxied is AbstractDevice)
            {
                var device = (AbstractDevice)entity.ExtractProxyExplicit();
                // The category is read from DevType through Return, with Undefined passed as the
                // fallback value.
                result = device.DevType.Return(deviceType => deviceType.Category, DevicesCategory.Undefined);
            }
            return result;
        }
    }
}
