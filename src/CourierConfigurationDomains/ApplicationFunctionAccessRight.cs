/*
 * Records, as a persisted entity, the access mode granted for running one application function. It
 * also exposes captions taken from that function for display. The mode is stored as a raw int and
 * checked on every read. The function is kept in a mapped set and exposed as a single value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommon.CourierConfigurationMgmt;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
    /// <summary>
    ///     Разрешение на запуск функции приложения 
    /// </summary>
    [Serializable]
    public class ApplicationFunctionAccessRight : Entity
    {
        /// <summary>
        /// The raw stored mode. AccessMode converts it to the enum and back.
        /// </summary>
        [NHibernateMappedMember] private int accessMode;

        #region Атрибуты прав доступа и их типы

        /// <summary>
        ///     режим доступа на выполнения функции
        /// </summary>
        public virtual ApplicationRightAccessMode AccessMode
        {
            get
            {
                // Only 0, 1 and 2 map to an enum value. A stored 5 or -1 reads as
                // AccessModeDisabled, while the field itself keeps the raw number.
                if (accessMode >= 0 && accessMode <= 2)
                {
                    return (ApplicationRightAccessMode) accessMode;
                }
                return ApplicationRightAccessMode.AccessModeDisabled;
            }
            // The setter writes the cast value without the range check, so an enum value outside
            // 0–2 is stored but reads back as disabled.
            set { accessMode = (int) value; }
        }

        /// <summary>
        ///     Описание режима доступа.
        /// </summary>
        [NHibernateMappedMember]
        public virtual string AccessModeCaption { get; set; }

        #endregion

        #region Связь с функциями

        [NHibernateMappedMember] private readonly ISet<ApplicationFunction> applicationFunctionSet = new HashSet<ApplicationFunction>();

        /// <summary>
        ///     Функция приложения
        /// </summary>
        public virtual ApplicationFunction ApplicationFunction
        {
            // Reads the first element, or null when the set is empty. Writes go through SetSingle.
            get { return applicationFunctionSet.FirstOrDefault(); }
            set { applicationFunctionSet.SetSingle(value); }
        }

        /// <summary>
        ///     Заголовок приложения
        /// </summary>
        public virtual string ApplicationFunctionCaption
        {
            // With no function attached, the caption is the placeholder "<нет названия>" while the
            // description below is an empty string.
            get { return ApplicationFunction == null ? "<нет названия>" : ApplicationFunction.FunctionCaption; }
        }

        /// <summary>
        ///     Описание функции приложения
        /// </summary>
        public virtual string ApplicationFunctionDescription
        {
            get { return ApplicationFunction == null ? string.Empty : ApplicationFunction.FunctionDesc; }
        }

        #endregion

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
