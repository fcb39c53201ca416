using System;
using Garnebex.Courier.Common.CourierCommonData;

namespace Garnebex.Courier.Common.DomainsLayer.Domains
{
    /// <summary>
    /// Базовый класс для доменных объектов Courier.
    /// </summary>
    [Serializable]
    public abstract class CourierDomainObject : DomainObject, ICourierDomainObject, IVisitable
    {
        /// <summary>
        /// Установить посетитель.<br />
        /// Все классы, производные от <see cref="CourierDomainObject" />, должны переопределить
        /// этот метод.
        /// </summary>
        /// <param name="visitor">Посетитель.</param>
        public abstract void AcceptVisitor(IVisitor visitor);

        /// <summary>
        /// Строковое представление объекта.
        /// </summary>
        /// <returns>Строка с ID объекта.</returns>
        public override string ToString()
        {
            // Shows only the identifier, so two objects with equal IDs print identically.
            return string.Format("ID = {0}", ID);
        }
    }
}
