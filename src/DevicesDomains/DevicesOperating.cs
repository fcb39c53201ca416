using System;
using System.ComponentModel.DataAnnotations;
using Garnebex.Courier.Common.CourierCommon;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.GarnebexApi.Contract;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.NHibernateValidator;

namespace Garnebex.Courier.Common.DomainsLayer.DevicesDomains
{
    /// <summary>
    /// Режим функционирования устройства.
    /// </summary>
    [Serializable]
    public class DevicesOperating : CourierDomainObject
    {
        #region ' Свойства '

        /// <summary>
        /// Идентификатор функционирования.
        /// </summary>
        [NHibernateMappedMember]
        public virtual int OperatingPrinciple { get; protected set; }

        /// <summary>
        /// Описание функционирования.
        /// </summary>
        [NHibernateMappedMember]
        public virtual string OperatingPrincipleDescription { get; protected set; }

        #endregion

        /// <summary>
        /// Получить код объекта.
        /// </summary>
        /// <returns>Код <see cref="OperatingPrinciple" />.</returns>
        [Pure]
        public override int GetHashCode()
        {
            // The hash is the operating principle code, so modes with equal codes share a hash.
            return OperatingPrinciple;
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
    }
}
