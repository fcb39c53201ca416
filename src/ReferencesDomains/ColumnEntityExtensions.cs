using System;
using Garnebex.Courier.Common.CourierCommonData;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Методы расширения для колонок
    /// </summary>
    public static class ColumnEntityExtensions
    {
        /// <summary>
        /// Проверка, что колонка имеет указанный идентификатор
        /// </summary>
        /// <param name="column"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool HaveName(this ColumnEntity column, string name)
        {
            // An empty name is a caller error, not a mismatch, so it throws instead of returning
            // false.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentOutOfRangeException("name");
            }
            // Names are compared ignoring case under the current culture; a null column never
            // matches.
            return column != null && string.Equals(name, column.ColumnName, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Проверка, что колонка имеет указанный порядковый номер
        /// </summary>
        /// <param name="column"></param>
        /// <param name="columnNumber"></param>
        /// <returns></returns>
        public static bool HaveNumber(this ColumnEntity column, int columnNumber)
        {
            // A null column never matches any number, including zero.
            return column != null && column.ColumnNumber == columnNumber;
        }
    }
}
