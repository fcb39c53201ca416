using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.Collections;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Event;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.NHibernateValidator;
using Garnebex.Courier.Common.GarnebexApi;
using Garnebex.Courier.Common.GarnebexApi.Collections;
using Garnebex.Courier.Common.GarnebexApi.Strings;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Строка(запись) справочника
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied]
    public class RowEntity : Entity
    {
        #region Fields

        /// Длина кэширование строк в справочнике на уровне БД.
        private const int CacheLen = 1000;

        #region NHibernate mapped members

        /// Кэш строки справочника.
        [NHibernateMappedMember]
        [CustomLength(CacheLen)] private string strSubmissionCache;

        /// Ячейки строк в справочнике.
        [NHibernateMappedMember]
        private readonly ISet<CellEntity> cellsSet = new HashSet<CellEntity>();

        /// Проекция.
        [NHibernateMappedMember]
        private readonly ISet<ReferenceEntity> ownReferenceSet = new HashSet<ReferenceEntity>();

        #endregion
        #endregion

        #region Properties

        #region NHibernate mapped members

        /// <summary>
        /// Описание строки справочника
        /// </summary>
        [NHibernateMappedMember]
        public virtual string Description { get; set; }

        /// <summary>
        /// Указывает на значение по умолчанию.
        /// </summary>
        [NHibernateMappedMember]
        public virtual bool IsDefaultValue { get; set; }

        /// <summary>
        /// Указывает, является ли данная строка справочника для чтения.
        /// </summary>
        [NHibernateMappedMember]
        public virtual bool IsReadOnly { get; protected internal set; }

        /// <summary>
        /// Строка справочника в строковом представлении.
        /// </summary>
        /// <remarks>
        /// Строка кэшируется в БД на основе формата, введенного пользователем.
        /// Защищенный сеттер является дополнительной нагрузкой для фильтрации значения перед кэшированием.
        /// </remarks>
        public virtual string StrSubmissionCache
        {
            get { return strSubmissionCache; }
            // Every assignment passes through CalculateNewCache, so null or empty becomes an empty
            // string and longer text is cut at a word to at most CacheLen (1000) characters, the
            // database column length.
            set { strSubmissionCache = CalculateNewCache(value); }
        }

        #endregion

        #region Referal

        /// <summary>
        /// Ячейки строки справочника.
        /// </summary>
        public virtual DomainsCollection<CellEntity> Cells
        {
            // A fresh wrapper over the live cellsSet on each read, so it is never null and the
            // null check in CheckCellValues never fires.
            get { return new DomainsCollection<CellEntity>(cellsSet); }
        }

        /// <summary>
        /// Проекция данной строки справочника.
        /// </summary>
        public virtual ReferenceEntity OwnReference
        {
            get
            {
                // Row-to-reference is stored as a set holding at most one element;
                // GetSingle(false) gives the single element or null when the set is empty.
                return ownReferenceSet.GetSingle(false);
            }
            set
            {
                ownReferenceSet.SetSingle(value);
            }
        }

        #endregion
        #endregion

        #region ReferenceOverrides

        /// <summary>
        /// Order matters: empty non-nullable cells get defaults first, then the cells are saved,
        /// and only then is the cache rebuilt so it reflects the defaulted values.
        /// </summary>
        protected override void PreSaveOrUpdateDependences(NHibernate.ISession session, CustomSaveOrAndUpdateEventListenerType listenerType)
        {
            CheckCellValues();

            session.SaveOrUpdateCollection(Cells);

            UpdateStrCache();

            base.PreSaveOrUpdateDependences(session, listenerType);
        }

        protected override void PostSaveOrUpdateDependences(NHibernate.ISession session, CustomSaveOrAndUpdateEventListenerType listenerType)
        {
            // Only rows of a RefOfValues book push their cache into other cells; for other types
            // this hook only calls the base.
            if (OwnReference != null && OwnReference.ReferenceType == ReferenceTypes.RefOfValues)
            {
                // Для справочников типа RefOfValues кэшируются значения строк.
                string cacheText = StrSubmissionCache;
                // Null becomes an empty string so the UPDATE below writes empty text instead of
                // binding a null string parameter.
                cacheText = string.IsNullOrEmpty(cacheText) ? string.Empty : cacheText;
                // Updates are skipped on Insert, so a row saved for the first time never rewrites
                // any REFERENCE_CELLS rows.
                if (listenerType != CustomSaveOrAndUpdateEventListenerType.Insert) // Для флага редактора строк: обновляем строку только если это не Insert
                {
                    // Raw SQL outside the session: cells loaded in this session that point at this
                    // row keep their old CELL_VALUE_BLOB in memory until reloaded.
                    session.CreateSQLQuery(
                        "UPDATE REFERENCE_CELLS SET CELL_VALUE_BLOB = :cache WHERE REF_ROW_ID = :rowId ")
                        .SetString("cache", cacheText)
                        .SetParameter("rowId", ID)
                        .ExecuteUpdate();

                }
            }
            base.PostSaveOrUpdateDependences(session, listenerType);
        }

        protected override void PreDeleteDependences(NHibernate.ISession session)
        {
            if (OwnReference != null && OwnReference.ReferenceType == ReferenceTypes.RefOfValues)
            {
                // Before the row goes, cells elsewhere that point at it have both their cached
                // text and their link cleared, so no REF_ROW_ID is left pointing at a deleted row.
                session.CreateSQLQuery(
                    "UPDATE REFERENCE_CELLS SET CELL_VALUE_BLOB = NULL, REF_ROW_ID = NULL WHERE REF_ROW_ID = :rowId")
                    .SetParameter("rowId", ID)
                    .ExecuteUpdate();
                // Own cells are deleted explicitly only for RefOfValues rows; for other types they
                // are left to the base call and the mapping.
                session.DeleteCollection(Cells);
            }
            base.PreDeleteDependences(session);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Обновляет строковый кэш в случае несоответствия.
        /// </summary>
        /// <returns>В случае обновления строкового кэша - <b>True</b>.</returns>
        public virtual bool UpdateStrCache()
        {
            string newCache;
            // CompareStrCache(out) turns an empty result into null, and the setter turns null into
            // an empty string; the comparison counts null as empty, so an empty row updates once.
            if (!CompareStrCache(out newCache))
            {
                StrSubmissionCache = newCache;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Обрабатывает ячейки
        /// </summary>
        private void CheckCellValues()
        {
            if (Cells == null)
                return;

            // Fills every empty cell whose column is not nullable with the column default; cells
            // without a column are skipped.
            Cells.ForEach(cell => cell.CheckValueForNull());
        }

        /// <summary>
        /// Обрезает строку кэширования по длине массива
        /// </summary>
        /// <param name="newCacheCandidat"></param>
        /// <returns></returns>
        private static string CalculateNewCache(string newCacheCandidat)
        {
            if (string.IsNullOrEmpty(newCacheCandidat))
                return string.Empty;

            // Example: a 1200-character text is cut back to the last word break within the first
            // 1000 characters.
            return newCacheCandidat.TruncateAtWord(CacheLen);
        }

        /// <summary>
        /// Проверяет значение кэширования со значением в проекции.
        /// </summary>
        /// <param name="newCache">Новый кэш</param>
        /// <returns>True - кэш совпадает</returns>
        protected virtual bool CompareStrCache(out string newCache)
        {
            bool hasNodata;
            string formatExeption;
            newCache = InternalToString(out hasNodata, out formatExeption);
            // если строка пустая - кэш нужно  выставить в null.
            if (hasNodata) newCache = null;
            return String.Equals(newCache ?? string.Empty, StrSubmissionCache);
        }

        /// <summary>
        /// Проверяет значение кэширования со значением в проекции.
        /// </summary>
        /// <returns>True - кэш совпадает</returns>
        public virtual bool CompareStrCache()
        {
            bool hasNodata;
            string formatExeption;
            var newCache = InternalToString(out hasNodata, out formatExeption);
            // если строка пустая - кэш нужно  выставить в пустую строку.
            if (hasNodata) newCache = string.Empty;
            return String.Equals(newCache, StrSubmissionCache);
        }

        public override string ToString()
        {
            bool hasNodata;
            string formatExeption;
            return InternalToString(out hasNodata, out formatExeption);
        }

        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null)
                throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }

        /// <summary>
        /// Метод проверки строки на пустоту
        /// </summary>
        /// <returns></returns>
        public virtual bool HasNoData()
        {
            string formatExeption;
            return HasNoData(out formatExeption);
        }

        /// <summary>
        /// Метод проверки строки на пустоту
        /// </summary>
        /// <returns></returns>
        public virtual bool HasNoData(out string formatExeption)
        {
            bool hasNodata;
            InternalToString(out hasNodata, out formatExeption);
            return hasNodata;
        }

        /// <summary>
        /// Генерирует строку по значениям на базе строки RefFormatStr
        /// </summary>
        /// <param name="refFormatString">Строка формата</param>
        /// <param name="cells">Ячейки строки</param>
        /// <param name="hasNodata">Вернем true если все ячейки пустые</param>
        /// <param name="formatExeption">Текст исключения</param>
        /// <returns></returns>
        public static string GenerateCacheString(string refFormatString, IEnumerable<CellEntityDto> cells, out bool hasNodata, out string formatExeption)
        {
            var orderedCells = cells.OrderBy(cell => cell.Order).ToArray();
            // Null values become empty strings and are boxed so they can be passed as format
            // arguments.
            var cellsWithValues = orderedCells.Select(cell => string.IsNullOrEmpty(cell.Value) ? string.Empty : cell.Value).Cast<object>().ToArray();
            // With no format string one is built from the column numbers: columns 1, 2, 3 give
            // "[{1}][ {2}][ {3}]".
            return GenerateCacheStringStr(string.IsNullOrEmpty(refFormatString)
                ? orderedCells.Select(cell => cell == orderedCells.First() ? "[{" + cell.Order + "}]" : "[ {" + cell.Order + "}]").GetSeparatedString(string.Empty)
                : refFormatString,
                                cellsWithValues,
                                out hasNodata,
                                out formatExeption);
        }

        public static string GenerateCacheStringStr(string refFormatString, object[] cells, out bool hasNodata, out string formatExeption)
        {
            formatExeption = string.Empty;
            // No cells at all means no data; null is returned without calling the formatter.
            if (cells == null || !cells.Any())
            {
                hasNodata = true;
                return null;
            }
            string rstr;
            try
            {
                // The result is trimmed, so text made only of blanks counts as no data.
                rstr = ReferencesRowStringFormatter.Rformat(CultureInfo.CurrentCulture, refFormatString, cells).Return(fr => fr.Trim());
                hasNodata = string.IsNullOrEmpty(rstr);
                rstr = hasNodata ? null : rstr;
            }
            catch (FormatException e)
            {
                formatExeption = e.Message;
                hasNodata = true;
                rstr = StringResource.FormatError;
            }
            catch (IndexOutOfRangeException ex)
            {
                formatExeption = ex.Message;
                hasNodata = true;
                rstr = StringResource.FormatError;
            }
            // Truncated to CacheLen so the result always fits the cache column.
            return CalculateNewCache(rstr);
        }

        /// <summary>
        /// Возвращает строковое представление
        /// Для строковых представлений значениями вместо номеров колонок подставляются их названия (значения для варианта N)
        /// [{ColumnName}
        /// </summary>
        /// <param name="hasNodata">Вернем true если все ячейки пустые</param>
        /// <param name="formatExeption">Текст исключения</param>
        /// <returns></returns>
        private string InternalToString(out bool hasNodata, out string formatExeption)
        {
            // If OwnReference is null, formatStr is null and the cells branch below is used.
            var formatStr = OwnReference.Return(reference => reference.FormatString);
            return GenerateCacheString(formatStr,
                                       formatStr == null
                                           ? Cells.Where(cell => cell.OwnColumn != null).Select(
                                               cell => new CellEntityDto
                                               {
                                                   Id = cell.ID,
                                                   RowId = ID,
                                                   Order = cell.OwnColumn.ColumnNumber,
                                                   Value = cell.BlobCellValue,
                                                   RowCache = strSubmissionCache
                                               }).ToArray()
                                           : OwnReference.Columns.Select(column =>
                                                                                     {
                                                                                         var cell =
                                                                                             Cells.FirstOrDefault(
                                                                                                 incell =>
                                                                                                 incell.OwnColumn ==
                                                                                                 column);
                                                                                         // A missing cell is stood in by a new unsaved
                                                                                         // CellEntity for that column with no value; it is
                                                                                         // never added to cellsSet.
                                                                                         var usedCell =
                                                                                             cell.Return(incell => incell,
                                                                                                         new CellEntity
                                                                                                             {
                                                                                                                 OwnColumn
                                                                                                                     =
                                                                                                                     column
                                                                                                             });
                                                                                         return
                                                                                             new CellEntityDto
                                                                                             {
                                                                                                 Id =
                                                                                                     usedCell.ID,
                                                                                                 RowId =
                                                                                                     ID,
                                                                                                 FormatStr =
                                                                                                     formatStr,
                                                                                                 Order =
                                                                                                     usedCell
                                                                                                     .OwnColumn
                                                                                                     .ColumnNumber,
                                                                                                 Value =
                                                                                                     usedCell
                                                                                                     .BlobCellValue,
                                                                                                 RowCache =
                                                                                                     strSubmissionCache
                                                                                             };
                                                                                     }).ToArray(),
                                       out hasNodata, out formatExeption);
        }

        /// <summary>
        /// Удаляет ячейку из колекции cellsSet.
        /// Данный метод не изменет ни одного поля объекта.
        /// </summary>
        /// <param name="cell"></param>
        protected internal virtual void RemoveCell(CellEntity cell)
        {
            cellsSet.Remove(cell);
        }

        #region Get\Set\Add cells in RowEntity

        /// <summary>
        /// Получает ячейку относящуюся к данной строке по имени колонки
        /// </summary>
        /// <param name="columnName">Имя колонки</param>
        /// <returns></returns>
        public virtual CellEntity GetCellByColumn(string columnName)
        {
            if (string.IsNullOrEmpty(columnName))
                throw new ArgumentNullException("columnName");
            // SingleOrDefault throws if two cells match the name; OwnColumn is not null-checked,
            // so a cell without a column throws here.
            return cellsSet.SingleOrDefault(cell => cell.OwnColumn.HaveName(columnName));
        }

        /// <summary>
        /// Получает ячейку относящуюся к данной строке по имени колонки и саму колонку.
        /// </summary>
        /// <param name="columnName">Имя колонки</param>
        /// <param name="column">Колонка на выходе.</param>
        /// <returns></returns>
        protected virtual CellEntity GetCellByColumn(string columnName, out ColumnEntity column)
        {
            if (OwnReference == null)
                throw new NotSupportedException("OwnReference == null");
            if (columnName == null)
                throw new ArgumentNullException("columnName");
            var cell = GetCellByColumn(columnName);
            // When the row has no cell yet, the column is looked up by name in the book so a new
            // cell can be made for it.
            column = cell == null ? OwnReference.GetColumn(columnName) : cell.OwnColumn;
            if (column == null)
                throw new NotSupportedException(columnName);
            return cell;
        }


        /// <summary>
        /// Получает ячейку по колонке
        /// </summary>
        /// <param name="column"> Запрашиваемая колонка</param>
        /// <returns></returns>
        protected virtual CellEntity GetCellByColumn(ColumnEntity column)
        {
            if (column == null)
                throw new ArgumentNullException("column");
            // Matched by Equals, not by name; throws if two cells share the column.
            return cellsSet.SingleOrDefault(cell => cell.OwnColumn != null && cell.OwnColumn.Equals(column));
        }

        /// <summary>
        /// Получает значение ячейки, относящейся к данной строке, по имени колонки
        /// </summary>
        /// <typeparam name="T">Тип получаемого значения</typeparam>
        /// <param name="columnName">Имя колонки</param>
        /// <returns></returns>
        public virtual T GetCellValueByColumn<T>(string columnName)
        {
            var cell = GetCellByColumn(columnName);
            if (cell != null)
                return (T)cell.CellValue;
            return default(T);
        }

        /// <summary>
        /// Устанавливает значение ячейки по имени колонки
        /// </summary>
        /// <param name="columnName">Имя колонки</param>
        /// <param name="value">Устанавливаемое значение</param>
        public virtual void SetCellValueByColumn(string columnName, object value)
        {
            ColumnEntity column;
            // GetCellByColumn(name, out column) throws when the column is not found, so column is
            // never null here and the check below never fires.
            var cell = GetCellByColumn(columnName, out column) ?? column.CreateCell();

            cell.CellValue = value;

            if (column == null)
                throw new ReferenceBookException("Не найдена колонка справочника.");
            AddCell(column, cell);
        }

        /// <summary>
        /// Проверяет наличие транзиентных ячеек.
        /// </summary>
        /// <returns></returns>
        public virtual bool HaveTransientCells()
        {
            return cellsSet.Any(cell => cell.IsTransient());
        }

        /// <summary>
        /// Устанавливат значение ячейки относящейся по колонке к данной строке.
        /// </summary>
        /// <param name="column"> Колонка.</param>
        /// <param name="value">значение</param>
        public virtual void SetCellValueByColumn(ColumnEntity column, object value)
        {
            if (column == null)
                throw new ArgumentNullException("column");

            var cell = GetCellByColumn(column) ?? column.CreateCell();
            cell.CellValue = value;
            AddCell(column, cell);
        }

        /// <summary>
        /// Метод добавнения ячейки
        /// </summary>
        /// <param name="column"></param>
        /// <param name="cell">Добавляемая ячейка</param>
        protected internal virtual bool AddCell(ColumnEntity column, CellEntity cell)
        {
            if (column == null)
                throw new ArgumentNullException("column");

            if (cell == null)
                throw new ArgumentNullException("cell");

            // A cell with no column is bound to the given one; a cell already bound to another
            // column is rejected.
            if (cell.OwnColumn == null)
                cell.OwnColumn = column;

            if (cell.OwnColumn != column)
                throw new NotSupportedException("Ячейка ссылается на другую колонку.");

            // Returns false if the cell is already in the set; an existing cell reused by the
            // setters is therefore not added twice.
            return cellsSet.Add(cell);
        }

        #endregion

        #endregion
    }
}
