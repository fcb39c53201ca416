using System;
using Garnebex.Courier.Common.CourierCommon.Events;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.DomainsLayer.NHibernateValidator;

namespace Garnebex.Courier.Common.DomainsLayer.Domains
{
    /// <summary>
    /// Базовый класс всех сущностей в доменной модели системы.<br />
    /// </summary>
    [Serializable]
    public abstract class Entity : CourierDomainObject, IEntity
    {
        #region ' Приватные данные '

        /// <summary>
        /// Глобальный уникальный идентификатор.
        /// </summary>
        [NHibernateMappedMember]
        private Guid guid = Guid.NewGuid();

        /// <summary>
        /// Кэшированное строковое представление типа сущности.
        /// </summary>
        private string advancedTypeStrIdent;

        #endregion

        #region ' Методы '

        /// <summary>
        /// Получить строковое представление типа сущности.
        /// </summary>
        /// <returns>Строковое представление типа сущности.</returns>
        public virtual string AdvancedTypeStrIdent()
        {
            // The type name is looked up once and cached per instance, so a later change of type
            // is not reflected.
            return advancedTypeStrIdent
                   ?? (advancedTypeStrIdent = CourierDomainTypeInfo
                           .GetCourierDomainTypeInfo(this.GetEntityBaseType())
                           .GetDomainTypeName());
        }

        #endregion

        #region ' Свойства '

        #region ConfigurationStatus - состояние конфигурации сущности

        /// <summary>
        /// Состояние конфигурации сущности.
        /// </summary>
        [NHibernateMappedMember]
        public virtual EntityConfigurationStatuses ConfigurationStatus { get; set; }

        #endregion

        #region GUID - глобальный уникальный идентификатор

        /// <summary>
        /// Глобальный уникальный идентификатор - присваивается при создании объекта и не может
        /// быть пустым.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// При попытке установить пустой <see cref="Guid" />
        /// </exception>
        [ShouldNotBeProxied("")]
        public virtual Guid GUID
        {
            get { return guid; }
            set
            {
                // An empty GUID is refused, so GUID is non-empty from construction onwards.
                if (value == Guid.Empty)
                {
                    throw new NotSupportedException(
                        "Допустимо присвоение только непустого GUID.");
                }

                guid = value;
            }
        }

        #endregion

        #region SystemGuid - системный глобальый уникальный идентификатор

        /// <summary>
        /// Системный глобальный уникальный идентификатор - отличается тем, что он непосредственно
        /// устанавливается ядром системы, а <see cref="GUID" /> присваивается при создании и никогда
        /// не меняется.
        /// </summary>
        [NHibernateMappedMember]
        [ShouldNotBeProxied("")]
        public virtual Guid? SystemGuid { get; set; }

        #endregion

        #region StrIdent - уникальный строковый идентификатор

        /// <summary>
        /// Уникальный строковый идентификатор.
        /// </summary>
        [NHibernateMappedMember]
        [CustomLength(40)]
        [ShouldNotBeProxied("Из целей повышения производительности")]
        public virtual string StrIdent { get; set; }

        #endregion

        #region Url - URL-адрес, связанный с сущностью

        /// <summary>
        /// URL-адрес, связанный с сущностью.
        /// </summary>
        [NHibernateMappedMember]
        [CustomLength(1000)]
        [ShouldNotBeProxied("")]
        public virtual string Url { get; set; }

        #endregion

        #endregion
    }
}
