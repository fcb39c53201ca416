using System;
using System.Text;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.GarnebexApi.Contract;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.NHibernateValidator;

namespace Garnebex.Courier.Common.DomainsLayer.DevicesDomains
{
    /// <summary>
    /// Зависимости устройств.
    /// </summary>
    [Serializable]
    public class DevicesTypesDependences : CourierDomainObject
    {
        #region ' Методы '

        /// <summary>
        /// Получить хэц-код.
        /// </summary>
        /// <returns>Хэш-код.</returns>
        [Pure]
        public override int GetHashCode()
        {
            // The hash combines type name and comment with the owner and child type hashes, the
            // owner one shifted by 8 bits so that swapping owner and child changes the result; a
            // null owner or child type throws here.
            return new StringBuilder(GetType().FullName).Append(Comment).ToString().GetHashCode()
                   ^ OwnerDevType.GetHashCode() << 8 ^ ChildDevType.GetHashCode();
        }

        /// <summary>
        /// Признак «Не лимитировано».
        /// </summary>
        /// <returns>True - «Не лимитировано».</returns>
        public virtual bool NoRestriction()
        {
            // Zero means no limit on the number of children, not zero allowed.
            return MaxChildCount == 0;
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

        #endregion

        #region ' Свойства '

        /// <summary>
        /// Тип устройства.
        /// </summary>
        [NHibernateMappedMember]
        public virtual DevicesTypes OwnerDevType { get; protected internal set; }

        /// <summary>
        /// Тип устройства - потенциального дочернего.
        /// </summary>
        [NHibernateMappedMember]
        public virtual DevicesTypes ChildDevType { get; protected internal set; }

        /// <summary>
        /// Максимальное количество дочерних устройств - отсутствие ограничений (значение равно
        /// нулю).
        /// </summary>
        [NHibernateMappedMember]
        public virtual int MaxChildCount { get; protected internal set; }

        /// <summary>
        /// Комментарий.
        /// </summary>
        [NHibernateMappedMember]
        public virtual string Comment { get; protected internal set; }

        #endregion
    }
}
