using System;
using System.Globalization;
using log4net;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.NHibernateValidator;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains.Proxies;
using Garnebex.Courier.Common.GarnebexApi;
using Garnebex.Courier.Common.GarnebexApi.Strings;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Базовый класс для описания колонок с данными.
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied("")]
    public abstract class ColumnEntity : Domains.Entity
    {
        /// <summary>
        /// Logger for failed casts of the default value in the typed GetDefailtValue helper.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof (ColumnEntity));

        /// <summary>
        /// Культура для парсинга значений
        /// </summary>
        protected static readonly CultureInfo Culture = CultureInfo.CurrentUICulture;
        
       /// <summary>
       /// A new identifier is generated per instance, for example "ColumnName" followed by 32 hex
       /// digits; it is mapped to storage and has no setter, so a loaded column carries its stored
       /// name.
       /// </summary>
       [NHibernateMappedMember]
       private readonly string columnName = "ColumnName" + Guid.NewGuid().ToString("N");

       /// <summary>
       /// Raw stored category; the Category property never returns it empty.
       /// </summary>
       [NHibernateMappedMember]
       private string category; 

        /// <summary>
        /// Метод сравнения содержимого ячеек
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public abstract int CompareCells(CellEntity a, CellEntity b);

        /// <summary>
        /// Тип значения для колонки
        /// </summary>
        public abstract Type ValueType { get;}

        /// <summary>
        /// Улучшеный тип значения для колонки
        /// </summary>
        public abstract Type AdvValueType { get;}

        /// <summary>
        /// в значении null может храниться
        /// </summary>
        public abstract bool Nulable { get; }

        /// <summary>
        /// Значение по умолчанию
        /// </summary>
        /// <returns></returns>
        public abstract object GetDefailtValue();

        /// <summary>
        /// Построение значения из ячейки
        /// </summary>
        /// <param name="cellEntity"></param>
        /// <returns></returns>
        public abstract object ExtractCellValue(CellEntity cellEntity);

        /// <summary>
        /// Запись значения в ячейку
        /// </summary>
        /// <param name="cellEntity"></param>
        /// <param name="value"></param>
        public abstract void PackCellValue(CellEntity cellEntity, object value);

        /// <summary>
        /// Создать ячейку из колонки
        /// </summary>
        /// <returns></returns>
        public virtual CellEntity CreateCell()
        {
            // The column passes itself to the cell factory, so the new cell is bound to this
            // column.
            return DataBindingFactory.Create<CellEntity>(this);
        }
        /// <summary>
        /// Проверка, что ячейки обе принадлежат колонке
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        protected bool CheckBelonginCells(CellEntity a, CellEntity b)
        {
            // Cells from another column, or null cells, are treated as not comparable; callers
            // then return 0.
            return a != null && b != null && a.OwnColumn == this && b.OwnColumn == this;
        }

        /// <summary>
        /// Проверка ячейки на пустоту
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public virtual bool CheckCellForEmpty(CellEntity cell)
        {
            // A cell counts as empty when it is null or its stored text is null or empty.
            return cell == null || string.IsNullOrEmpty(cell.BlobCellValue);
        }

        /// <summary>
        /// Заголовок колонки
        /// </summary>
        [NHibernateMappedMember]
        [CustomNotNullNotEmpty]
        [CustomLength(100)]
        public virtual string ColumnTitle { get; set; }
        
        /// <summary>
        /// Идентификатор для колонки
        /// </summary>
        public virtual string ColumnName
        {
            get { return columnName; }
        }

        /// <summary>
        /// Описание колонки
        /// </summary>
        [NHibernateMappedMember]
        public virtual string Description { get; set; }

        /// <summary>
        /// Категория колонки
        /// </summary>
        public virtual string Category
        {
            // Null or empty categories read as a fixed default label, so grouping never sees an
            // empty key.
            get { return !string.IsNullOrEmpty(category) ? category : "Без категории"; }
            set { category = value; }
        }


        /// <summary>
        /// Порядок отображения колонки
        /// </summary>
        [NHibernateMappedMember]
        public virtual int ColumnNumber { get; set; }

        /// <summary>
        /// Mapped flag with no other use in this code.
        /// </summary>
        [NHibernateMappedMember]
        public virtual bool IsService { get; set; }

        /// <summary>
        /// Ссылка на справочник (для колонок типа ссылка на справочник)
        /// </summary>
        [NHibernateMappedMember]
        public virtual ReferenceEntity ReferencedReferenceEntity { get; set; }

        /// <summary>
        /// Указывает что значение колонки не должно быть пустым
        /// </summary>
        [NHibernateMappedMember]
        public virtual bool IsNotEmpty { get; set; }

        /// <summary>
        /// Исключить ли возможность значения null
        /// </summary>
        public virtual bool ExcludeNulable
        {
            // Base columns allow null; subclasses override to forbid it.
            get { return false; }
        }

        /// <summary>
        /// Получить значение по умолчанию типизированное
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        protected object GetDefailtValue<T>()
        {
            // Nullable columns always default to null, whatever GetDefailtValue returns.
            if (Nulable)
            {
                return null;
            }
            object defaultValue = GetDefailtValue();
            try
            {
                // The unboxing cast throws when the subclass default is not exactly T; that case
                // is logged and default(T) returned.
                return defaultValue != null ? (T)defaultValue : default(T);
            }
            catch (Exception e)
            {
                log.Error(e);
                return default(T);
            }
        }

        /// <summary>
        /// Получить строку со значением по умолчанию 
        /// </summary>
        /// <returns></returns>
        protected string GetDefailtValuesStr<T>()
        {
            // Null defaults yield a null string, otherwise the default's text, for example "0" for
            // an int column.
            return GetDefailtValue<T>().Return(v => v.ToString(), null);
        }

        /// <summary>
        /// Страхуемся от неправильного использования конструктно и оставляем его закрытым
        /// </summary>
        protected ColumnEntity()
        {

        }

        /// <summary>
        /// Передача сущности визитору
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // Same visitor guard as the other entities; the visitor receives the column itself.
            if (visitor == null)
            {
                throw new ArgumentNullException("visitor");
            }
            visitor.Visit(this);
        }
    }
}
