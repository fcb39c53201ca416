using Garnebex.Courier.Common.CourierCommonData;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Методы расширения для сущностей справочников
    /// </summary>
    public static class ReferenceEntityExtensions
    {
        /// <summary>
        /// Получить совместимое со старыми протоколами представление типа справочника.
        /// </summary>
        /// <param name="referenceEntity"></param>
        /// <returns></returns>
        public static string ReferenceTypeName(this ReferenceEntity referenceEntity)
        {
            // A null entity maps to an empty string, not to the "not defined" label.
            return referenceEntity == null ? string.Empty : GetReferenceTypeName(referenceEntity.ReferenceType);
        }

        /// <summary>
        /// Получить представление типа справочника для существующих в системе типов.
        /// </summary>
        /// <param name="refType"></param>
        /// <returns></returns>
        public static string GetReferenceTypeName(ReferenceTypes refType)
        {
            // The labels are kept for older protocols; any unlisted type gets the fallback label.
            switch (refType)
            {
                case ReferenceTypes.Registration:
                    return "Учетный";
                case ReferenceTypes.Selection:
                    return "Выборный";
                case ReferenceTypes.RefOfValues:
                    return "Справочник значений";
                default:
                    return "не определен";
            }
        }
    }
}
