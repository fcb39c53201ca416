/*
 * Column kind for calendar dates, stored in a cell's text as dd.MM.yyyy and read back as DateTime
 * using the UI culture captured in Culture. The column is not nullable, so an empty or unparsable
 * cell reads as default(DateTime). Packing default(DateTime) writes null text, so the minimum date
 * and an empty cell look the same.
 */
using System;
using System.Globalization;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.GarnebexApi;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Колонка с типом дата/время.
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied("")]
    public class DateTimeColumnEntity : ColumnEntity
    {
        public override int CompareCells(CellEntity a, CellEntity b)
        {
            // Cells from another column, or cells with a null CellValue, compare as equal (0).
            return !CheckBelonginCells(a, b) || a.CellValue == null || b.CellValue == null
                ? 0
                : DateTime.Compare((DateTime) a.CellValue, (DateTime) b.CellValue);
        }

        public override Type ValueType
        {
            get { return typeof (DateTime); }
        }

        public override Type AdvValueType
        {
            // Nulable is false in this class, so this yields DateTime, not DateTime?.
            get { return Nulable ? typeof(DateTime?) : ValueType; }
        }

        public override bool Nulable
        {
            get { return false; }
        }

        public override bool ExcludeNulable
        {
            get { return true; }
        }

        public override object GetDefailtValue()
        {
            return default(DateTime);
        }

        public override object ExtractCellValue(CellEntity cellEntity)
        {
            DateTime date;
           
            // Only the exact pattern is accepted: a two-digit day and month and a four-digit year.
            // Text with a one-digit day or a time part fails and falls back to the default.
            if (!string.IsNullOrEmpty(cellEntity.BlobCellValue)
                && DateTime.TryParseExact(cellEntity.BlobCellValue, "dd.MM.yyyy", Culture, DateTimeStyles.None, out date))
            {
                return date;
            }
            // Because Nulable is false, this returns default(DateTime) rather than null.
            return GetDefailtValue<DateTime>();
        }

        public override void PackCellValue(CellEntity cellEntity, object value)
        {
            cellEntity.BlobCellValue = value.Return(val =>
            {
                var datetime = (DateTime) val;
                // The minimum date is stored as null text, which the base CheckCellForEmpty then
                // treats as empty.
                return datetime == default(DateTime) ? null : datetime.ToString("dd.MM.yyyy");
            }, null);
        }

        /// <summary>
        /// Допуск посетителя.
        /// </summary>
        /// <param name="visitor">Посетитель.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // This rejects a null visitor, then dispatches to Visit(DateTimeColumnEntity).
            if (visitor == null) throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }
    }
}
