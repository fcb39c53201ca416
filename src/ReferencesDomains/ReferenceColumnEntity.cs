using System;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains.Proxies;
using Garnebex.Courier.Common.GarnebexApi;
using Garnebex.Courier.Common.GarnebexApi.Strings;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Колонка со ссылкой на справочник
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied("")]
    public class ReferenceColumnEntity : ColumnEntity
    {
        /// <summary>
        /// Rows are ordered by their display text, case-sensitively, under the current UI culture.
        /// </summary>
        public override int CompareCells(CellEntity a, CellEntity b)
        {
            return !CheckBelonginCells(a, b) || a.RefValue == null || b.RefValue == null
                       ? 0
                       : String.Compare(a.RefValue.ToString(), b.RefValue.ToString(), false,
                                        System.Globalization.CultureInfo.CurrentUICulture);
        }

        public override Type ValueType
        {
            get { return typeof (ReferenceValue); }
        }

        public override Type AdvValueType
        {
            get { return ValueType; }
        }

        public override bool Nulable
        {
            get { return true; }
        }

        public override object GetDefailtValue()
        {
            return null;
        }

        /// <summary>
        /// Достаем значение объекта
        /// </summary>
        /// <param name="cellEntity"></param>
        /// <returns></returns>
        public override object ExtractCellValue(CellEntity cellEntity)
        {
            try
            {
                // Without a target book the cell has no value, even if a reference is stored.
                return ReferencedReferenceEntity == null ? null : cellEntity.RefValue;
            }
            catch (NHibernate.ObjectNotFoundException)
            {
                // NOTE: если ссылаемый справочник удален, то не являемся таковой сами
                return null;
            }
        }
        

        public override void PackCellValue(CellEntity cellEntity, object value)
        {
            // Null is rejected; an empty link must be passed as a ReferenceValue with a null row.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            if (typeof(ReferenceValue).IsAssignableFrom(value.GetType()) == false)
            {
                throw new ArgumentException("value");
            }
            var refValue = (ReferenceValue) value;
            // Both the object and its display text are stored, so the text survives if the target
            // is gone.
            cellEntity.RefValue = refValue;
            cellEntity.BlobCellValue = refValue.GetStringValue();
        }

        /// <summary>
        /// Проверка ячейки на пустоту
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public override bool CheckCellForEmpty(CellEntity cell)
        {
            try
            {
                // No target book means every cell counts as empty.
                if (cell == null || ReferencedReferenceEntity == null)
                {
                    // NOTE: если ссылаемый справочник удален, то не являемся таковой сами
                    return true;
                }
                // A link without a row id is empty even when display text is stored.
                return cell.RefValue.GetRefRow() == null ? true : base.CheckCellForEmpty(cell);
            }catch (NHibernate.ObjectNotFoundException)
            {
                // NOTE: если ссылаемый справочник удален, то не являемся таковой сами
                return true;
            }
            
        }

        /// <summary>
        /// Deliberately does nothing, so deleting this column removes no dependent data.
        /// </summary>
        protected override void PreDeleteDependences(NHibernate.ISession session)
        {

        }

        /// <summary>
        /// Допуск посетителя.
        /// </summary>
        /// <param name="visitor">Посетитель.</param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            // This rejects a null visitor, then dispatches to Visit(ReferenceColumnEntity).
            if (visitor == null) throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }
    }
}
