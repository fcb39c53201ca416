using System;
using System.Collections.Generic;
using System.Globalization;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.GarnebexApi;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Колонка с вещественным значением.
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied("")]
    public class DoubleColumnEntity : ColumnEntity
    {
        /// <summary>
        /// Mismatched cells or null values compare as 0.
        /// </summary>
        public override int CompareCells(CellEntity a, CellEntity b)
        {
            return !CheckBelonginCells(a, b) || a.CellValue == null || b.CellValue == null
                ? 0
                : Comparer<double>.Default.Compare((double)a.CellValue, (double)b.CellValue);
        }

        public override Type ValueType
        {
            get { return typeof (double); }
        }

        public override Type AdvValueType
        {
            get { return Nulable ? typeof(double?) : ValueType; }
        }

        /// <summary>
        /// Nullable, so empty cells read back as null rather than 0.
        /// </summary>
        public override bool Nulable { get { return true; } }

        public override object GetDefailtValue()
        {
            return 0d;
        }

        public override object ExtractCellValue(CellEntity cellEntity)
        {
            // Stored text is culture-invariant, so every user reads the same number; text stored
            // earlier in the user's own culture is still read in it. Malformed text throws
            // FormatException.
            double number;
            return !string.IsNullOrEmpty(cellEntity.BlobCellValue) ? double.TryParse(cellEntity.BlobCellValue, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : double.Parse(cellEntity.BlobCellValue) : GetDefailtValue<double>();
        }

        public override void PackCellValue(CellEntity cellEntity, object value)
        {
            // Written in the invariant culture, whatever the user's culture; a null value
            // stores the default string, which is null here since the column is nullable.
            cellEntity.BlobCellValue = value.Return(val => Convert.ToString(val, CultureInfo.InvariantCulture), GetDefailtValuesStr<double>());
        }

        /// <summary>
        /// Допуск посетителя.
        /// </summary>
        /// <param name="visitor">Посетитель.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // This rejects a null visitor, then dispatches to Visit(DoubleColumnEntity).
            if (visitor == null) throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }
    }
}
