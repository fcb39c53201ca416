using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Text;
using Garnebex.Courier.Common.CourierCommonData;
using NHibernate.Validator.Constraints;
using Garnebex.Courier.Common.GarnebexApi;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Колонка типа BYTE[].
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied("Base class ColumnEntity is already proxied for some reason. Remove from base class(es) if specific case")]
    public class ByteArrayColumnEntity : ColumnEntity
    {
        /// <summary>
        /// Сравнить две ячейки, принадлежащие этому столбцу.
        /// </summary>
        /// <param name="a">Первая ячейка.</param>
        /// <param name="b">Вторая ячейка.</param>
        /// <returns>Всегда 0.</returns>
        public override Int32 CompareCells(CellEntity a, CellEntity b)
        {
            // The check has an empty body, so byte-array cells are never ordered. Any pair
            // compares equal and sorting keeps no defined order among them.
            if (CheckBelonginCells(a, b) && (a.CellValue != null) && (b.CellValue != null))
            {
            }

            return 0;
        }

        /// <summary>
        /// Как выглядят значения ячейки столбца.
        /// </summary>
        public override Type ValueType
        {
            get { return typeof(Byte[]); }
        }

        public override Type AdvValueType
        {
            // There is no nullable wrapper because byte[] is already a reference type.
            get { return this.ValueType; }
        }

        /// <summary>
        /// Позволяет ставить пустые ячейки в эту колонку?
        /// </summary>
        public override Boolean Nulable
        {
            get { return true; }
        }

        /// <summary>
        /// Построить значение по умолчанию.
        /// </summary>
        /// <returns>Значение по умолчанию.</returns>
        public override Object GetDefailtValue()
        {
            // A null default matches Nulable being true, so an empty cell reads as no value.
            return null;
        }

        /// <summary>
        /// Достать значение ячейки.
        /// </summary>
        /// <param name="cellEntity">Ячейка.</param>
        /// <returns>Значечние из ячейки.</returns>
        public override object ExtractCellValue(CellEntity cellEntity)
        {
            // Both null and empty stored strings fall back to the default here.
            if (String.IsNullOrEmpty(cellEntity.BlobCellValue))
                return this.GetDefailtValue<object>();
            else
            {
                // The result is the UTF-16 little-endian bytes of the stored string. For example,
                // "A" gives 0x41, 0x00.
                using (MemoryStream mem = new MemoryStream(Encoding.Unicode.GetBytes(cellEntity.BlobCellValue ?? String.Empty)))
                {
                    return mem.ToArray();
                }
            }
        }

        /// <summary>
        /// Упаковать в ячейку значение.
        /// </summary>
        /// <param name="cellEntity">Ячейки.</param>
        /// <param name="value">Значение.</param>
        public override void PackCellValue(CellEntity cellEntity, Object value)
        {
            // The bytes are stored as UTF-16 text, the reverse of ExtractCellValue. A null value stores null.
            cellEntity.BlobCellValue = value.Return(val => Encoding.Unicode.GetString((byte[])val), null);
        }

        /// <summary>
        /// Допуск посетителя.
        /// </summary>
        /// <param name="visitor">Посетитель.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // This rejects a null visitor, then dispatches to Visit(ByteArrayColumnEntity).
            if (visitor == null) throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }
    }
}
