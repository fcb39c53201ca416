using System;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{

    /// <summary>
    /// Учетные данные
    /// </summary>
    [Serializable]
    public class Credential : DomainObject
    {
        /// <summary>
        /// Id объекта владельца.
        /// </summary>
        [NHibernateMappedMember]
        public long? OwnerId { get; set; }

        /// <summary>
        /// Логин
        /// </summary>
        [NHibernateMappedMember]
        public string Login { get; set; }
        
        /// <summary>
        /// Пароль
        /// </summary>
        [NHibernateMappedMember]
        public string Password { get; set; }

        /// <summary>
        /// Учетная запись отключена
        /// </summary>
        [NHibernateMappedMember]
        public bool Disabled { get; set; }

        /// <summary>
        /// Тип учетной записи
        /// </summary>
        [NHibernateMappedMember]
        public CredentialTypes CredentialType { get; set; }
    }
}
