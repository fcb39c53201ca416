using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;
using Castle.Core.Resource;
using Garnebex.Courier.Common.CourierCommon.Accessories.Windsor;
using Garnebex.Courier.Common.DomainsLayer.DataInterfaces;
using System.Reflection;

namespace Garnebex.Courier.Common.DomainsLayer
{
    /// <summary>
    /// Класс окружения системы, конфигурация используемых IoC контейнеров.
    /// </summary>
    public static class DomainsLayerAssemblyEnvironment
    {
        /// <summary>
        /// The container is built once, from the embedded XML config, when the class is first used.
        /// </summary>
        static DomainsLayerAssemblyEnvironment()
        {
            wc = new WindsorContainer(
                new XmlInterpreter(
                    new StaticContentResource(DomainsLayerResources.WindsorContainerConfig)));

            // With this policy the container is set not to track created components, so releasing
            // resolved objects is left to the callers.
            wc.Kernel.ReleasePolicy = new CustomNoTrackingReleasePolicy();
        }

        #region Конфигурация привязки реализаций к абстракциям

        private static readonly WindsorContainer wc;

        #endregion

        #region Создание контейнеров

        private static IDaoFactory daoFactorySample;

        /// <summary>
        /// Регистрация образца фабрики объектов доступа к данным.
        /// </summary>
        /// <remarks>
        /// Для домена не используется Windsor container для разрешения зависимостей, только фабрика, для обеспечения автономной работы, в случае когда не нужно использовать Windosr.Container или в автономных/тестовых модулях где нет файла конфигурации <see cref="ZeroConfigurationCourierApiEnvironment"/>.
        /// </remarks>
        /// <param name="daoFactory">Объект фабрики для регистрации, будет склонирован при вызове <see cref="CreateDaoFactory"/></param>
        [Obfuscation(Exclude = false, ApplyToMembers = false, Feature = "-rename")]
        public static void RegisterDaoFactorySample(IDaoFactory daoFactory)
        {
            // A null argument clears the sample, so CreateDaoFactory resolves from the container
            // again; the last call replaces any earlier sample.
            daoFactorySample = daoFactory;
        }

        /// <summary>
        /// Фабричный метод для создания объекта доступа к данным.
        /// </summary>
        /// <returns>Объект доступа к данным</returns>
        /// <remarks>Не забудте освободить ресурсы при помощи метода <see cref="DaoFactory.Release"/>.</remarks>
        public static IDaoFactory CreateDaoFactory()
        {
            // A registered sample has priority over the container; each call yields a separate
            // clone, so callers never share the sample itself.
            return (IDaoFactory) (daoFactorySample == null
                ? wc.Resolve<IDaoFactory>()
                : daoFactorySample.Clone());
        }

        #endregion

        #region Диагностика конфигурации.

        /// <summary>
        /// Exposes the same container instance for configuration diagnostics.
        /// </summary>
        internal static IWindsorContainer GetWindsorContainer()
        {
            return wc;
        }

        #endregion
    }
}
