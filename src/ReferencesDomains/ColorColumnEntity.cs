using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Garnebex.Courier.Common.GarnebexApi;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Колонка типа Color.
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied("Base class ColumnEntity is already proxied for some reason. Remove from base class(es) if specific case")]
    public class ColorColumnEntity : ColumnEntity
    {
        /// <summary>
        /// Сравнить две ячейки привратящие этому столбцу.
        /// </summary>
        /// <param name="a">Первая ячейка.</param>
        /// <param name="b">Вторая ячейка.</param>
        /// <returns>0 если равны, 1 это <paramref name="a"/> > <paramref name="b"/> и -1 если <paramref name="a"/> < <paramref name="b"/></returns>
        public override Int32 CompareCells(CellEntity a, CellEntity b)
        {
            // Both cells must belong to this column and hold values. Otherwise the pair is
            // reported equal (0) rather than throwing.
            if (this.CheckBelonginCells(a, b) && (a.CellValue != null) && (b.CellValue != null))
            {
                // The cast requires CellValue to be a boxed Color. Any other type throws
                // InvalidCastException.
                return ((Color)a.CellValue).ToArgb().CompareTo(((Color)b.CellValue).ToArgb());
            }

            return 0;
        }

        /// <summary>
        /// Как выглядят значения ячейки столбца.
        /// </summary>
        public override Type ValueType
        {
            get { return typeof(Color); }
        }

        public override Type AdvValueType
        {
            // Because Nulable is always true, this always yields Color?.
            get { return this.Nulable ? typeof(Color?) : this.ValueType; }
        }

        /// <summary>
        /// Позволяет ставить пустые ячейки в эту колонку?
        /// </summary>
        public override Boolean Nulable
        {
            get { return true; }
        }

        /// <summary>
        /// Получить значение по умолчанию.
        /// </summary>
        /// <returns>Значение по умолчанию.</returns>
        public override Object GetDefailtValue()
        {
            // This returns the int ARGB of an empty Color, which is 0, not a Color. Callers
            // converting it to Color get ARGB 0.
            return new Color().ToArgb();
        }

        /// <summary>
        /// Вытащить значения ячейки.
        /// </summary>
        /// <param name="cellEntity">Ячейка.</param>
        /// <returns>Значение из ячейки.</returns>
        public override object ExtractCellValue(CellEntity cellEntity)
        {
            // The stored text is the decimal ARGB integer. For example, "-16777216" is opaque
            // black. Int32.Parse uses the current culture and throws FormatException on
            // non-numeric text.
            return string.IsNullOrEmpty(cellEntity.BlobCellValue)
                    ? this.GetDefailtValue<Color>()
                    : Color.FromArgb(Int32.Parse(cellEntity.BlobCellValue));
        }

        /// <summary>
        /// Упаковать в ячейку значение.
        /// </summary>
        /// <param name="cellEntity">Ячейки.</param>
        /// <param name="value">Значение.</param>
        public override void PackCellValue(CellEntity cellEntity, Object value)
        {
            // Packing writes the ARGB int as decimal text with the column's Culture. A null value
            // writes the default string instead. The value must be a Color, or the cast throws.
            cellEntity.BlobCellValue = value.Return(val => ((Color)val).ToArgb().ToString(Culture), GetDefailtValuesStr<Color>());
        }

        /// <summary>
        /// Допуск посетителя.
        /// </summary>
        /// <param name="visitor">Посетитель.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // This rejects a null visitor, then dispatches to Visit(ColorColumnEntity).
            if (visitor == null) throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }
    }
}
