using System;
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.Collections;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Event;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.NHibernateValidator;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Класс, описывающий справочник
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied]
    public class ReferenceEntity : Entity
    {
        #region Fields

        #region NHibernate mapped members

        /// <summary>
        /// Категория, к которой относится справочник.
        /// </summary>
        [NHibernateMappedMember]
        [CustomNotNull]
        [CustomLength(100)]
        private string referenceCategory;

        private string key;

        /// <summary>
        /// Тип справочника
        /// </summary>
        [NHibernateMappedMember]
        private ReferenceTypes referenceType;

        /// <summary>
        /// Колекция  для Колонок(cols)
        /// </summary>
        [NHibernateMappedMember]
        private readonly ISet<ColumnEntity> columnsSet = new HashSet<ColumnEntity>();

        #endregion

        #endregion

        #region Constructor

        public ReferenceEntity()
        {
            // A random key, prefix plus 32 hex digits, is made at creation; it drives GetHashCode,
            // so every new instance hashes differently until a stored key is loaded.
            key = "ReferenceKey" + Guid.NewGuid().ToString("N");
            // Category starts empty because it is marked not-null.
            ReferenceCategory = string.Empty;
        }

        #endregion

        #region Properties

        #region NHibernate Mapped Members

        /// <summary>
        /// наименование справочника
        /// </summary>
        [NHibernateMappedMember]
        [CustomNotNullNotEmpty]
        [CustomLength(100)]
        public virtual string ReferenceName { get; set; }

        /// <summary>
        /// Дополнительное имя, используемое для определения предназначения справочника.
        /// </summary>
        [NHibernateMappedMember]
        [CustomLength(200)]
        public virtual string ReferenceAdditionalName { get; set; }

        /// <summary>
        /// Указывает, что данный справочник является справочникоом по умолчанию.
        /// </summary>
        [NHibernateMappedMember]
        public virtual bool IsDefault { get; protected internal set; }

        /// <summary>
        /// Определяет категорию, к которой относится данный справочник
        /// </summary>
        /// <remarks>
        /// Не может быть null.
        /// </remarks>
        public virtual string ReferenceCategory
        {
            // Never returns null even if the field was loaded as null.
            get { return referenceCategory ?? string.Empty; }
            set { referenceCategory = value; }
        }

        /// <summary>
        /// Тип справочника
        /// </summary>
        /// <remarks>
        /// Данный вариант подразумевающий доступные варианты.
        /// </remarks>
        public virtual ReferenceTypes ReferenceType
        {
            get { return referenceType; }
            set { referenceType = value; }
        }

        /// <summary>
        /// Строка строкового представления.
        /// </summary>
        [NHibernateMappedMember]
        [CustomLength(1000)]
        public virtual string FormatString { get; set; }

        /// <summary>
        /// Ключ для ссылки на справочник
        /// </summary>
        [NHibernateMappedMember]
        public virtual string Key
        {
            get { return key; }
            protected set { key = value; }
        }

        /// <summary>
        /// Указывает назначение записей данного справочника
        /// </summary>
        [NHibernateMappedMember]
        public virtual ReferenceDestinationFlags Destination { get; protected internal set; }

        /// <summary>
        /// Указывает, что данный справочник можно лишь читать, но не записывать в него.
        /// </summary>
        [NHibernateMappedMember]
        public virtual bool IsReadOnly { get; protected internal set; }

        /// <summary>
        /// Значение позиции справочника, определяет порядок их отображения в спи.
        /// </summary>
        [NHibernateMappedMember]
        public virtual int SortOrder { get; set; }

        #endregion

        #region Referals

        /// <summary>
        /// Колекция Колонок
        /// </summary>
        public virtual DomainsCollection<ColumnEntity> Columns
        {
            get
            {
                var columns = new List<ColumnEntity>(columnsSet);
                // Sorted by ColumnNumber on every read; the set itself has no order. Subtraction
                // is used, so very large opposite-sign numbers could overflow the comparison.
                columns.Sort((column1, column2) => column1.ColumnNumber - column2.ColumnNumber);
                return new DomainsCollection<ColumnEntity>(columns);
            }
        }

        #endregion

        #region Other

        /// <summary>
        /// Указывает на использование данного справочника в качестве ссылочного.
        /// </summary>
        [NHibernateIgnoreMember]
        public virtual bool IsUsedAsRef { get; set; }
        
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Получает колонку по ее имени.
        /// </summary>
        /// <param name="columnName">Имя колонки.</param>
        /// <returns>Колонка.</returns>
        public virtual ColumnEntity GetColumn(string columnName)
        {
            // Exact, case-sensitive match; throws if two columns share a name and throws if any
            // column has a null name.
            return columnsSet.SingleOrDefault(column => column.ColumnName.Equals(columnName));
        }

        /// <summary>
        /// Удаляет колонку из коллекции columnsSet.
        /// Данный метод не изменет ни одного поля объекта.
        /// </summary>
        /// <param name="column"></param>
        protected internal virtual void RemoveColumn(ColumnEntity column)
        {
            columnsSet.Remove(column);
        }

        public virtual bool ContainColumn(long colId)
        {
            return columnsSet.Any(lcol => lcol.ID == colId);
        }

        public virtual bool ContainColumn(ColumnEntity col)
        {
            return columnsSet.Any(lcol => lcol.Equals(col));
        }
        /// <summary>
        /// Добавляет колонку в проекцию.
        /// </summary>
        /// <param name="column">Колонка.</param>
        /// <returns>Данная проекция.</returns>
        public virtual ReferenceEntity AddColumn(ColumnEntity column)
        {
            if (column == null)
                throw new ArgumentNullException("column");
            columnsSet.Add(column);
            return this;
        }

        public override int GetHashCode()
        {
            // The hash depends on Key, which the loader may replace through the protected setter,
            // so an instance should not be in a hash set while its key changes.
            return Key.GetHashCode();
        }
        #region Overrides

        protected override void PreSaveOrUpdateDependences(NHibernate.ISession session,
                                                           CustomSaveOrAndUpdateEventListenerType listenerType)
        {
            // сохранение колонок
            session.SaveOrUpdateCollection(columnsSet);
            base.PreSaveOrUpdateDependences(session, listenerType);
        }

        protected override void PreDeleteDependences(NHibernate.ISession session)
        {
            // All columns are deleted together with the book.
            session.DeleteCollection(columnsSet);
            base.PreDeleteDependences(session);
        }

        public override string ToString()
        {
            return ReferenceName;
        }

        /// <summary>
        /// Метод для обработки посетителя указываем какой объект его вызвал
        /// </summary>
        /// <param name="visitor">Посетитель(метод Visit)</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null)
                throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }

        #endregion

        #endregion
    }
}
