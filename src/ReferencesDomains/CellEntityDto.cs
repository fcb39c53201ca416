using System;
using Garnebex.Courier.Common.CourierCommonData;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Датаобъект Значение поля в записи таблицы (справочника).
    /// </summary>
    public class CellEntityDto
    {
        /// <summary>
        /// Ctor of the object.
        /// </summary>
        public CellEntityDto()
        {
        }

        /// <summary>
        /// Id of cell.
        /// </summary>
        public Int64 Id { get; set; }

        /// <summary>
        /// Id of owner row.   
        /// </summary>
        public Int64 RowId { get; set; }

        /// <summary>
        /// Reference id (user's controlled).
        /// </summary>
        public Int64 RefId { get; set; }

        /// <summary>
        /// Value as a string.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Кэш строки.
        /// </summary>
        public String RowCache { get; set; }

        /// <summary>
        /// Порядок для отображения в UI.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Строковый формат для отображения значение числовых ячеек справочника.
        /// </summary>
        public String FormatStr { get; set; }
    }
}
