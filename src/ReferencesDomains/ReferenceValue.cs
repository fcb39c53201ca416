using Garnebex.Courier.Common.GarnebexApi;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Представление отражения ссылки на пару: идентификатор строки+значение строки.
    /// </summary>
    /// <remarks>
    /// Класс предназначен для заполнения комбобоксов при сохранении значимого индекса "идентификатор строки" и отображения значения "текста строки".
    /// </remarks>
    public class ReferenceValue
    {
        /// <summary>
        /// Значение по умолчанию
        /// </summary>
        public static string DefaultValue { get { return "<не задано>"; } }

        /// <summary>
        /// Null row id means "no link"; ToString then shows the default label.
        /// </summary>
        private long? refRow;
        
        private string value;

        public ReferenceValue(long? refRow, string value)
        {
            SetRefRow(refRow, value);
        }

        internal void SetRefRow(long? refRow, string value)
        {
            this.refRow = refRow;
            this.value = value;
        }

        internal long? GetRefRow()
        {
            return refRow;
        }

        internal string GetStringValue()
        {
            return value;
        }

        public override string ToString()
        {
            // Both the id and the text are needed; otherwise the default label is shown.
            return refRow != null && value != null ? value : DefaultValue;
        }
    }
}
