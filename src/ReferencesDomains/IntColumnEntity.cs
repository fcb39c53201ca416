/*
 * Column kind for whole numbers kept as cell text. Packing writes val.ToString(), and extraction
 * reads it back with int.Parse in the current culture. The column is nullable, so an empty cell
 * reads as null rather than 0.
 */
using System;
using System.Collections.Generic;
using log4net;
using log4net.Core;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.GarnebexApi;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Колонка с целочисленным значением.
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied("")]
    public class IntColumnEntity : ColumnEntity
    {
        public override int CompareCells(CellEntity a, CellEntity b)
        {
            // Returns 0 for cells from another column or with null values. Otherwise it uses
            // integer order, so 2 against 10 gives a negative result.
            return !CheckBelonginCells(a, b) || a.CellValue == null || b.CellValue == null
                ? 0
                : Comparer<int>.Default.Compare((int) a.CellValue, (int) b.CellValue);
        }

        public override Type ValueType
        {
            get { return typeof (int); }
        }

        public override Type AdvValueType
        {
            get { return Nulable ? typeof(int?) : ValueType; }
        }

        public override bool Nulable { get { return true; } }

        public override object GetDefailtValue()
        {
            return 0;
        }

        public override object ExtractCellValue(CellEntity cellEntity)
        {
            // Non-empty text that is not a valid int, such as "1.5" or a number beyond the Int32
            // range, throws FormatException or OverflowException.
            return !string.IsNullOrEmpty(cellEntity.BlobCellValue) ? int.Parse(cellEntity.BlobCellValue) : GetDefailtValue<int>();
        }

        public override void PackCellValue(CellEntity cellEntity, object value)
        {
            // The fallback comes from GetDefailtValuesStr<int>, whose underlying
            // GetDefailtValue<int> returns null here because Nulable is true.
            cellEntity.BlobCellValue = value.Return(val => val.ToString(), GetDefailtValuesStr<int>()); 
        }

        /// <summary>
        /// Допуск посетителя.
        /// </summary>
        /// <param name="visitor">Посетитель.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // This rejects a null visitor, then dispatches to Visit(IntColumnEntity).
            if (visitor == null) throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }
    }
}
