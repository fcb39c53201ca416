using System;
using Garnebex.Courier.Common.CourierCommonData;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Дто справочника для назначения справочника
    /// </summary>
    public class ReferenceEntityDto
    {
        /// <summary>
        /// Создание нового справочника для выбора
        /// </summary>
        /// <param name="referenceType"></param>
        public ReferenceEntityDto(ReferenceTypes referenceType)
        {
            // Id 0 together with IsTransient marks a book not yet saved.
            Id = 0;
            IsTransient = true;
            IsDefault = false;
            IsReadOnly = false;
            // New books get a placeholder name and empty strings rather than nulls.
            Name = "Новый справочник";
            Category = String.Empty;
            Description = String.Empty;
            Type = referenceType;
            FormatString = String.Empty;
        }

        /// <summary>
        /// Копирование свойств из эталона
        /// </summary>
        /// <param name="reference"></param>
        public ReferenceEntityDto(ReferenceEntity reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }
            // Copies a snapshot; later changes to the entity are not reflected.
            Id = reference.ID;
            IsTransient = reference.IsTransient();
            IsDefault = reference.IsDefault;
            IsReadOnly = reference.IsReadOnly;
            Name = reference.ReferenceName;
            Category = reference.ReferenceCategory;
            Description = reference.ReferenceAdditionalName;            
            Type = reference.ReferenceType;
            FormatString = reference.FormatString;
            IsUsedAsReference = reference.IsUsedAsRef;
        }

        /// <summary>
        /// Заполнение свойств для эталона
        /// </summary>
        /// <param name="reference"></param>
        public void FillReferenceProperties(ReferenceEntity reference)
        {
            // Writes back only editable fields; Id, IsTransient, IsDefault and IsReadOnly are
            // never copied to the entity.
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }
            reference.ReferenceName = Name;
            reference.ReferenceCategory = Category;
            reference.ReferenceAdditionalName = Description;
            reference.ReferenceType = Type;
            reference.FormatString = FormatString;
            reference.IsUsedAsRef = IsUsedAsReference;
        }


        /// <summary>
        /// Идентификатор справочника (0 - для нового)
        /// </summary>
        public Int64 Id { get; private set; }

        /// <summary>
        /// Является ли справочник несохраненным
        /// </summary>
        public Boolean IsTransient { get; private set; }

        /// <summary>
        /// Является ли справочник справочником по умолчанию
        /// </summary>
        public Boolean IsDefault { get; private set; }

        /// <summary>
        /// Является ли справочник доступным только для чтения
        /// </summary>
        public bool IsReadOnly { get; private set; }

        /// <summary>
        /// Имя справочника
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Категория
        /// </summary>
        public String Category { get; set; }

        /// <summary>
        /// Дополнительное имя для обозначения информации в рамках выбираемого справочника
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Тип справочника
        /// </summary>
        public ReferenceTypes Type { get; set; }

        /// <summary>
        /// Строка формата существующего справочника
        /// </summary>
        public String FormatString { get; set; }

        /// <summary>
        /// Справочник используется как ссылка
        /// </summary>
        public Boolean IsUsedAsReference { get; set; }
    }
}
