namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
    /// <summary>
    /// Класс хранит конфигурацию из Базы Данных.
    /// <para/> Континер для транзита данных.
    /// </summary>
    public class CourierConfiguration
    {
        /// <summary>
        /// Конфигурация.
        /// </summary>
        public string Configuration { get; set; }

        /// <summary>
        /// Cхема Конфигурации.
        /// </summary>
        public string ConfigurationSchema { get; set; }
    }
}
