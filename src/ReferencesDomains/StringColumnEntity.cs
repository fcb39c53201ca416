/*
 * Column kind for free text held directly in the cell's text. Values are trimmed when packed,
 * compared with NumericStringsComparer.Comare and read back unchanged. The column is nullable, so
 * its default is null.
 */
using System;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.GarnebexApi;
using Garnebex.Courier.Common.GarnebexApi.Strings;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Колонка со строковым значением.
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied("")]
    public class StringColumnEntity : ColumnEntity
    {
            public override int CompareCells(CellEntity a, CellEntity b)
            {
               
                // Cells from another column or with null values compare as 0. Otherwise Comare is
                // called with Culture and a true flag.
                return !CheckBelonginCells(a, b) || a.CellValue == null || b.CellValue == null
                    ? 0
                    : NumericStringsComparer.Comare((string) a.CellValue, (string) b.CellValue,true, Culture);
                }

    
        public override Type ValueType
        {
            get { return typeof (string); }
        }

        public override Type AdvValueType
        {
            get { return ValueType; }
        }

        public override bool Nulable { get { return true; } }

        public override object GetDefailtValue()
        {
            return null;
        }

        public override object ExtractCellValue(CellEntity cellEntity)
        {
            // The stored text is returned as it is, so an empty cell yields null or an empty
            // string rather than a default.
            return cellEntity.BlobCellValue;
        }

        public override void PackCellValue(CellEntity cellEntity, object value)
        {
            // Leading and trailing whitespace is dropped, so "  ab " is stored as "ab". A
            // whitespace-only value stores an empty string, which the base CheckCellForEmpty
            // treats as empty.
            cellEntity.BlobCellValue = value.Return(val => ((string) value).Trim(), GetDefailtValuesStr<string>());
        }

        /// <summary>
        /// Допуск посетителя.
        /// </summary>
        /// <param name="visitor">Посетитель.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // This rejects a null visitor, then dispatches to Visit(StringColumnEntity).
            if (visitor == null) throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }
    }
}
