using System;
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Ячейка справочника
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied]
    public class CellEntity : Entity
    {
        #region Fields

        #region NHibernate mapped members

        [NHibernateMappedMember] private string blobCellValue;

        /// <summary>
        /// колонка ссылающеаяся на данную ячейку
        /// </summary>
        /// <remarks>
        /// Сюда будет помещаться колонка со ссылкой на справочник которая является владельцем данной ячейки.
        /// Нужно для функции получения значения ячейки по значению строки предшествующей ей. Т.е. не Cell.Value, а RowEntity[colInformerName].GetCellValue = Cell.Value
        /// </remarks>
        [NHibernateMappedMember]
        protected ISet<ColumnEntity> ownColumnsSet = new HashSet<ColumnEntity>();

        #endregion

        private ReferenceValue refValue;
        #endregion

        #region Constructors

        protected internal CellEntity()
        {
        }

        public CellEntity(ColumnEntity column)
        {
            // The column is kept as a one-element set; the parameterless constructor leaves it
            // empty.
            ownColumnsSet.SetSingle(column);
        }

        #endregion

        #region Properties
        
        #region NHibernate mapped members

        [NHibernateMappedMember]
        public virtual long? ReferencedRowEntityId { get; set; }

        #endregion

        /// <summary>
        /// Значение ячейки.
        /// </summary>
        public virtual object CellValue
        {
            get
            {
                // With no column the value is always null and assignments below are dropped
                // without error.
                return OwnColumn == null ? null : OwnColumn.ExtractCellValue(this);
            }
            set
            {
                if (OwnColumn != null) OwnColumn.PackCellValue(this, value);
            }
        }

        /// <summary>
        /// Значение ячейки со ссылкой на строку справочника
        /// </summary>
        public virtual ReferenceValue RefValue
        {
            set
            {
                refValue = value;
                // Cleared first, so assigning null also removes the stored row link.
                ReferencedRowEntityId = null;
                if (refValue != null)
                {
                    ReferencedRowEntityId = refValue.GetRefRow();
                }
            }
            get
            {
                // Built lazily from the stored row id and text; an existing instance is re-synced
                // each read so it follows changes made through ReferencedRowEntityId or
                // BlobCellValue.
                if (refValue == null)
                    refValue = new ReferenceValue(ReferencedRowEntityId, BlobCellValue);
                else
                    refValue.SetRefRow(ReferencedRowEntityId, BlobCellValue);
                return refValue;
            }
        }

        /// <summary>
        /// Колонка, относящаяся к данной ячейке
        /// </summary>
        public virtual ColumnEntity OwnColumn
        {
            get
            {
                return ownColumnsSet.GetSingle(false);
            }
            protected internal set
            {
                ownColumnsSet.SetSingle(value);
            }
        }

        /// <summary>
        /// Значение в строковом формате.
        /// </summary>
        /// <remarks>
        /// Является резервом для кэширования значений ячейки в строковом формате для поиска и сортировки и
        /// переухода со старой версии справочника на новую.
        /// </remarks>
        /// <value>BLOB</value>
        protected internal virtual string BlobCellValue
        {
            get
            {
                return blobCellValue;
            }
            set
            {
                blobCellValue = value;
            }
        }

        #endregion

        #region Methods

        #region Overrides

        /// <summary>
        /// Строковое представление значения ячейки
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return BlobCellValue;
        }

        /// <summary>
        /// Метод для обработки посетителя указываем какой объект его вызвал
        /// </summary>
        /// <param name="visitor">Посетитель</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null)
                throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }

        #endregion

        /// <summary>
        /// Метод проверяет ячейки на пустоту
        /// </summary>
        /// <returns>да или нет</returns>
        public virtual bool CheckForEmpty()
        {
            // A cell without a column counts as empty.
            return OwnColumn == null || OwnColumn.CheckCellForEmpty(this);
        }

        public virtual void CheckValueForNull()
        {
            if (OwnColumn == null)
                return;

            // Only non-nullable columns get a default, and only when the cell is empty; a filled
            // cell is never overwritten.
            if (!OwnColumn.Nulable && CheckForEmpty())
                OwnColumn.PackCellValue(this, OwnColumn.GetDefailtValue());
        }

        #endregion

    }
}
