/*
 * TypeConverter that lets bound controls show a ReferenceValue as text and offer the rows of the
 * referenced reference as a closed drop-down list. GetInternalRows builds the choices: it reads
 * the RowEntityFacade being edited and finds the reference column whose ColumnName matches the
 * edited property's name. It then loads that reference's rows through the facade. ConvertFrom maps
 * a row id or a display text back to one of these freshly built values.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains.Proxies;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Конвертер для отражения ReferenceValue в визуальных контролах.
    /// </summary>
    public class ReferenceValueConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return destType == typeof(string) || destType == typeof(long);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            var referenceValue = (ReferenceValue)value;
            if (destType == typeof(string))
            {
                return referenceValue.ToString();
            }
            if (destType == typeof(long))
            {
                // A value with no row id converts to 0.
                return referenceValue.GetRefRow().GetValueOrDefault();
            }
            return null;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return srcType == typeof(string) || srcType == typeof(long);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The candidate list is rebuilt from the facade on every conversion.
            var referenceValues = GetInternalRows(context);
            if (value.GetType() == typeof(long))
            {
                // A long that matches no row gives null.
                return referenceValues.FirstOrDefault(r => r.GetRefRow() == (long)value);
            }
            if (value.GetType() == typeof(string))
            {
                // Matching uses ToString, so the DefaultValue text selects the first entry with no
                // id or no text. When two rows share a display text, the first one wins.
                return referenceValues.FirstOrDefault(r => ((string)value).Equals(r.ToString()));
            }
            return null;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means the user may only pick from the list and cannot type free text.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(GetInternalRows(context));
        }

        private static ReferenceValue[] GetInternalRows(ITypeDescriptorContext context)
        {
            // context.Instance must be a RowEntityFacade, because the cast throws for any other
            // type.
            var facade = (RowEntityFacade)context.Instance;
            if (facade == null || facade.GetInternalRow() == null)
            {
                return new ReferenceValue[0];
            }
            try
            {
                // The column is found by the property descriptor's name, so the facade property
                // must be named after the column's ColumnName.
                var column = facade.GetInternalRow().OwnReference.Columns.FirstOrDefault(
                    col => typeof(ReferenceColumnEntity).IsAssignableFrom(col.GetType())
                            && col.ColumnName.Equals(context.PropertyDescriptor.Name));
                // A null row from the facade becomes an entry with no id and no text, which
                // displays as DefaultValue.
                return column == null || column.ReferencedReferenceEntity == null
                    ? new ReferenceValue[0]
                    : facade.GetReferencesRows(column.ReferencedReferenceEntity.ID)
                        .Select(
                            referencedRow => referencedRow != null
                                        ? new ReferenceValue(referencedRow.ID, referencedRow.StrSubmissionCache)
                                        : new ReferenceValue(null, null)).ToArray();
            }
            catch (NHibernate.ObjectNotFoundException)
            {
                // If loading the referenced reference or its rows hits a deleted entity, the list
                // is empty.
                return new ReferenceValue[0];
            }
        }
    }
}
