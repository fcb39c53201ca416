/*
 * Builds the set of column kinds a reference may hold, chosen by its ReferenceTypes value. The
 * private GetColumns makes one instance of each of the seven column classes through
 * DataBindingFactory each time it is called. The public overload passes that set through whole or
 * filters it, depending on the reference type.
 */
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    ///<summary>
    /// Фабрика колонок
    ///</summary>
    public static class ColumnEntityFactory
    {
        /// <summary>
        /// Создает список всех возможных колонок
        /// </summary>
        /// <returns></returns>
        private static IEnumerable<ColumnEntity> GetColumns()
        {
            // Built anew on each call, and the order here is the order callers receive.
            return new ColumnEntity[]
            {
                DataBindingFactory.Create<StringColumnEntity>(),
                DataBindingFactory.Create<IntColumnEntity>(),
                DataBindingFactory.Create<DateTimeColumnEntity>(),
                DataBindingFactory.Create<ColorColumnEntity>(),
                DataBindingFactory.Create<DoubleColumnEntity>(),
                DataBindingFactory.Create<ByteArrayColumnEntity>(),
                DataBindingFactory.Create<ReferenceColumnEntity>(),
            };
        }

        /// <summary>
        /// Создает список допустимых колонок для типа справочника
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ColumnEntity> GetColumns(ReferenceTypes rtt)
        {
            switch (rtt)
            {
                case ReferenceTypes.Registration:
                case ReferenceTypes.Selection:
                        return GetColumns();
                // A value reference gets every kind except the reference-to-reference column,
                // which leaves six kinds.
                case ReferenceTypes.RefOfValues:
                        // ToArray fixes the filtered result, so enumerating it again does not
                        // rebuild the columns.
                        return GetColumns().Where(c=>!(c is ReferenceColumnEntity)).ToArray();
                // Any other type gets an empty set instead of an exception.
                default: return new ColumnEntity[0];
            }
        }
    }
}
