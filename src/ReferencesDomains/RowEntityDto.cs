using System;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Дто строки справочника ссылки
    /// </summary>
    public class RowEntityDto
    {
        /// <summary>
        /// Parameterless constructor for serialization or mapping.
        /// </summary>
        public RowEntityDto()
        {
        }

        /// <summary>
        /// Копирование свойств из эталона
        /// </summary>
        /// <param name="row"></param>
        public RowEntityDto(RowEntity row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            // The row must have a loaded owning book, otherwise this throws.
            RefId = row.OwnReference.ID;
            RowId = row.ID;
            RefType = row.OwnReference.ReferenceType;
            RefGuid = row.OwnReference.GUID;
            RefName = row.OwnReference.ReferenceName;
            RowStr = row.StrSubmissionCache;
        }

        /// <summary>
        /// Id справочника
        /// </summary>
        public long RefId { get; set; }

        /// <summary>
        /// Id строки
        /// </summary>
        public long RowId { get; set; }

        /// <summary>
        /// Тип справочника
        /// </summary>
        public ReferenceTypes RefType { get; set; }

        /// <summary>
        /// Guid справочника
        /// </summary>
        public Guid RefGuid { get; set; }

        /// <summary>
        /// Имя справочника
        /// </summary>
        public string RefName { get; set; }

        /// <summary>
        /// Строковое представление строки
        /// </summary>
        public string RowStr { get; set; }

        /// <summary>
        /// Not filled from the row; set by the caller.
        /// </summary>
        public long OwnerEntityId { get; set; }
    }
}
