using System.Collections.Generic;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    /// <summary>
    ///  Класс описывает сотрудника и связанными с ним токенами
    /// </summary>
    public class HumanDto
    {
		/// <summary>
		///  Домен объекта "Сотрудник"
		/// </summary>
		public Human Human { get; set; }
        /// <summary>
        /// Список токенов
        /// </summary>
        public IList<StoredToken> StoredTokens { get; set; }
    }

}
