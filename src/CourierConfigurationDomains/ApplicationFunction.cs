using System;
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommon.AccessConfiguration;
using Garnebex.Courier.Common.CourierCommon.Addresses;
using Garnebex.Courier.Common.CourierCommonData.Collections;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
    /// <summary>
    ///     Функция приложения
    /// </summary>
    [Serializable]
    public class ApplicationFunction : Entity
    {
        #region Характеристики функции

        /// <summary>
        /// Type descriptions are added only through AttachCourierApplicationTypeDescription.
        /// Readers see a wrapper or a projection, never this set itself.
        /// </summary>
        [NHibernateMappedMember] private readonly ISet<CourierApplicationTypeDesctiption> courierApplicationTypeDescriptionsSet = new HashSet<CourierApplicationTypeDesctiption>();

        /// <summary>
        ///     Описания типов приложений, реализующих функцию.
        /// </summary>
        public virtual IEnumerable<CourierApplicationTypeDesctiption> CourierApplicationTypeDescriptions
        {
            get { return new DomainsCollection<CourierApplicationTypeDesctiption>(courierApplicationTypeDescriptionsSet); }
        }

        /// <summary>
        ///     Приложения, которые реализуют данную функцию
        /// </summary>
        public virtual IEnumerable<CourierApplicationTypes> ImplementingApplications
        {
            get
            {
                // This is evaluated lazily on each enumeration. It yields one AppType per attached
                // description, in set order.
                foreach (CourierApplicationTypeDesctiption typeDesctiption in courierApplicationTypeDescriptionsSet)
                {
                    yield return typeDesctiption.AppType;
                }
            }
        }

        /// <summary>
        ///     Заголовок функции
        /// </summary>
        [NHibernateMappedMember]
        public virtual string FunctionCaption { get; set; }

        /// <summary>
        ///     Описание функции
        /// </summary>
        [NHibernateMappedMember]
        public virtual string FunctionDesc { get; set; }

        #endregion

        #region Связь с обобщенным типом

        /// <summary>
        ///     Идентифицирует функцию
        /// </summary>
        public virtual ApplicationFunctions Function
        {
            // The entity ID doubles as the ApplicationFunctions value, so stored IDs must match
            // members of that enum.
            get { return (ApplicationFunctions) ID; }
        }

        #endregion

        /// <summary>
        /// The hash follows the identity that Equals compares, not FunctionCaption, so a function
        /// without a caption, or whose caption changes, stays findable in a hash set.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Прикрепить описание типа
        /// </summary>
        protected internal virtual void AttachCourierApplicationTypeDescription(CourierApplicationTypeDesctiption courierApplicationTypeDesctiption)
        {
            if (courierApplicationTypeDesctiption == null)
            {
                throw new ArgumentNullException("courierApplicationTypeDesctiption");
            }
            if (!courierApplicationTypeDescriptionsSet.Contains(courierApplicationTypeDesctiption))
            {
                courierApplicationTypeDescriptionsSet.Add(courierApplicationTypeDesctiption);
            }
        }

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
