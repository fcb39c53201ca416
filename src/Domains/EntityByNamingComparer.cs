using System.Collections.Generic;
using System.Globalization;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.GarnebexApi.Strings;

namespace Garnebex.Courier.Common.DomainsLayer.Domains
{
    /// <summary>
    /// Текстовое представление полей <see cref="Entity" /> для сравнения.
    /// </summary>
    /// <remarks>
    /// http://stackoverflow.com/questions/1263584/how-to-compare-two-objects-in-c-sharp-using-comparerobject
    /// </remarks>
    /// <typeparam name="T">Тип объекта для сравнения.</typeparam>
    public class EntityByNamingComparer<T> : Comparer<T> where T : Entity
    {
        public EntityByNamingComparer()
            : this(EntityCompareMode.Both, EntitySortOrder.Ascending, false)
        {
        }

        public EntityByNamingComparer(EntityCompareMode entityCompareMode)
            : this(entityCompareMode, EntitySortOrder.Ascending, false)
        {
        }

        public EntityByNamingComparer(EntityCompareMode entityCompareMode, EntitySortOrder order)
            : this(entityCompareMode, order, false)
        {
        }

        public EntityByNamingComparer(
            EntityCompareMode entityCompareMode,
            EntitySortOrder order,
            bool groupByType)
        {
            Mode = entityCompareMode;
            Order = order;
            GroupByType = groupByType;
        }

        #region ' Свойства '

        /// <summary>
        /// Порядок сравнения.
        /// </summary>
        public EntitySortOrder Order { get; set; }

        /// <summary>
        /// Группировать по типам.
        /// </summary>
        public bool GroupByType { get; set; }

        /// <summary>
        /// Поля для сравнения.
        /// </summary>
        public EntityCompareMode Mode { get; set; }

        #endregion

        /// <summary>
        /// Непосредственное сравнение объектов без учёта null.
        /// </summary>
        /// <param name="x">Первый объект для сравнения.</param>
        /// <param name="y">Второй объект для сравнения.</param>
        /// <returns>Результат сравнения двух объектов.</returns>
        protected virtual int GreatCompare(Entity x, Entity y)
        {
            // Same reference, or both null, compares equal.
            if (x == y)
            {
                return 0;
            }

            if (x == null && y == null)
            {
                return 0;
            }

            // всегда считаем null первым
            if (x == null)
            {
                return -1;
            }

            // всегда считаем null первым
            if (y == null)
            {
                return 1;
            }

            // With grouping on, entities of different types are ordered by type name first and
            // never by their own fields.
            if (GroupByType && x.AdvancedTypeStrIdent() != y.AdvancedTypeStrIdent())
            {
                return string.Compare(
                    x.AdvancedTypeStrIdent(), y.AdvancedTypeStrIdent(), false,
                    CultureInfo.CurrentUICulture);
            }

            // Ordering rule: null first; then type when grouping; then fields by Mode.
            const string Format =
                "Неизвестное значение перечисления CompareMode: {0}.";

            switch (Mode)
            {
                case EntityCompareMode.Name:
                    return GreatCompareBy(x, y, EntityCompareMode.Name, true);
                case EntityCompareMode.StrIdent:
                    return GreatCompareBy(x, y, EntityCompareMode.StrIdent, true);
                case EntityCompareMode.Both:

                    // In Both mode StrIdent decides first without the ID tie-break, so that equal
                    // StrIdents fall through to name and only then to ID.
                    int result = GreatCompareBy(x, y, EntityCompareMode.StrIdent, false);
                    if (result != 0)
                    {
                        return result;
                    }

                    return GreatCompareBy(x, y, EntityCompareMode.Name, true);

                default:
                    throw new System.NotSupportedException(string.Format(Format, Mode));
            }
        }

        /// <summary>
        /// Сравнение с заданными настройками.
        /// </summary>
        /// <param name="x">Первый объект для сравнения.</param>
        /// <param name="y">Второй объект для сравнения.</param>
        /// <param name="entityCompareMode"><see cref="EntityCompareMode" />.</param>
        /// <param name="forceOrder">
        /// Сортировать Name или StrIdent дополнительно по ID, если равны.
        /// </param>
        /// <returns>
        /// Результат сравнения.
        /// </returns>
        private static int GreatCompareBy(
            Entity x,
            Entity y,
            EntityCompareMode entityCompareMode,
            bool forceOrder)
        {
            string strX;
            string strY;

            switch (entityCompareMode)
            {
                case EntityCompareMode.Name:
                    // Naming and StrIdent may be empty; numeric-aware comparison puts, for
                    // example, "Item2" before "Item10".
                    strX = x.GetNaming();
                    strY = y.GetNaming();
                    break;
                case EntityCompareMode.StrIdent:
                    strX = x.StrIdent;
                    strY = y.StrIdent;
                    break;
                default:
                    {
                        const string Format =
                            "Неизвестное значение перечисления CellTextModes: {0}.";
                        throw new System.NotSupportedException(
                            string.Format(Format, entityCompareMode));
                    }
            }

            // могут быть пустые строки
            int result = NumericStringsComparer.Comare(
                strX, strY, true, CultureInfo.CurrentCulture);
            if (result == 0)
            {
                if (x == null)
                {
                    return -1;
                }

                // всегда считаем null первым
                if (y == null)
                {
                    return 1;
                }

                // The ID tie-break makes distinct entities with equal text compare non-zero,
                // giving a stable order; Sign keeps the result in -1..1 whatever the difference of
                // the long IDs.
                if (forceOrder)
                {
                    result = System.Math.Sign(x.ID - y.ID);
                }
            }

            return result;
        }

        #region ' Методы '

        /// <summary>
        /// Соответствует ли <paramref name="x" /> паттерну сравнения, реализованного в наследниках,
        /// в отнешении <paramref name="y" />.
        /// </summary>
        /// <param name="x">Первый объект для сравнения.</param>
        /// <param name="y">Второй объект для сравнения.</param>
        /// <returns>Результат сравнения двух объектов.</returns>
        public override int Compare(T x, T y)
        {
            switch (Order)
            {
                // None reports every pair equal, leaving the order to the sort algorithm.
                case EntitySortOrder.None:
                    return 0;
                case EntitySortOrder.Ascending:
                    return GreatCompare(x, y);
                case EntitySortOrder.Descending:
                    // Descending negates the whole result, so nulls come last in this order.
                    return -GreatCompare(x, y);
                default:
                    throw new System.NotImplementedException(
                        "Порядок сортировки не поддерживается.");
            }
        }

        #endregion
    }
}
