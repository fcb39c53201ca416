using System;
using System.Drawing;

using Garnebex.Courier.Common.GarnebexApi;

namespace Garnebex.Courier.Common.DomainsLayer
{
    /// <summary>
    /// Класс информации о прикладной бизнес сущности.
    /// </summary>
    public class CourierDomainTypeInfo
    {
        /// <summary>
        /// Always a CourierDomainObject subtype, checked in the constructor; its short Name is the
        /// key for every resource lookup below.
        /// </summary>
        private readonly Type domainType;

        #region CourierDomainTypeInfo construct.

        /// <summary>
        /// Создает информацию о прикладной бизнес сущности.
        /// </summary>
        /// <param name="domainType">Тип прикладной бизнес сущности.</param>
        public CourierDomainTypeInfo(Type domainType)
        {
            if (domainType == null)
            {
                throw new ArgumentNullException("domainType");
            }
            // Rejects types outside the CourierDomainObject hierarchy so resource keys are only
            // built from domain type names.
            if (!typeof(Domains.CourierDomainObject).IsAssignableFrom(domainType))
            {
                throw new ArgumentException("Передаваемый аргумент domainType должен описывать тип потомок CourierDomainObject.");
            }
            this.domainType = domainType;
        }

        #endregion

        /// <summary>
        /// Возвращает локализованное название бизнес сущности.
        /// </summary>
        public string GetDomainTypeName()
        {
            // Uses the short type name without namespace, so two domain types with the same Name
            // in different namespaces share one resource entry.
            return GetDomainTypeName(domainType.Name);
        }

        /// <summary>
        /// Возвращает локализованное название бизнес сущности.
        /// </summary>
        /// <param name="domainTypeName">Идентификатор бизнес сущности, может быть получен вызовом метода <see cref="AdvancedTypeStrIdent(System.Type)"/>.</param>
        public static string GetDomainTypeName(string domainTypeName)
        {
            // Null or empty keys return an empty string without a lookup; a key missing from the
            // resources gives null from GetString.
            if (!string.IsNullOrEmpty(domainTypeName))
            {
                return StringResource.ResourceManager.GetString(domainTypeName, StringResource.Culture);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Возвращает изображение бизнес сущности.
        /// </summary>
        /// <param name="imageSize">Размер выходного изображения.</param>
        internal Bitmap GetImage(ImageSize imageSize)
        {
            // The image is looked up by the type name in the culture of ImageResource.
            Bitmap img = (Bitmap)ImageResource.ResourceManager.GetObject(domainType.Name, ImageResource.Culture);
            if (img == null)
            {
                return null;
            }
            // A non-square image is also resized, for example a 32x24 resource asked for as
            // Normal24 differs in height and goes through ResizeBitmap.
            if (img.Height != (int)imageSize || img.Width != (int)imageSize)
            {
                return img.ResizeBitmap((int)imageSize);
            }
            // When the size already matches, the resource bitmap itself is returned without a
            // copy.
            return img;
        }

        /// <summary>
        /// Возвращает объект Icon созданный на основе изображения бизнес сущности.
        /// </summary>
        /// <param name="imageSize">Размер выходного изображения.</param>
        internal Icon GetIcon(ImageSize imageSize)
        {
            var image = GetImage(imageSize);
            // The icon is built from a copy of the image's pixels and owns what it holds, so
            // disposing it frees everything; no native icon handle is left behind.
            return image != null ? image.ToIcon() : null;
        }

        /// <summary>
        /// Размеры изображений для объекта Icon.
        /// </summary>
        public enum ImageSize
        {
            /// <summary>
            /// Изображение 16x16 пикселей.
            /// </summary>
            Small16 = 16,
            /// <summary>
            /// Изображение 24x24 пикселей.
            /// </summary>
            Normal24 = 24,
            /// <summary>
            /// Изображение 32x32 пикселей.
            /// </summary>
            High32 = 32,
            /// <summary>
            /// Изображение 48x48 пикселей.
            /// </summary>
            Large48 = 48
        }

        /// <summary>
        /// Возвращает изображение бизнес сущности или пустое изображение.
        /// </summary>
        /// <param name="imageSize">Размер выходного изображения.</param>
        internal Bitmap GetImageOrDefault(ImageSize imageSize)
        {
            // Falls back to the shared EmptyImage, so callers get a non-null bitmap whenever it is
            // non-null.
            return GetImage(imageSize) ?? BitmapExtensions.EmptyImage;
        }

        /// <summary>
        /// Возвращает объект Icon созданный на основе изображения бизнес сущности или объект Icon с пустым изображением.
        /// </summary>
        /// <param name="imageSize">Размер выходного изображения.</param>
        internal Icon GetIconOrDefault(ImageSize imageSize)
        {
            var image = GetImage(imageSize);
            // Built as in GetIcon; only the fallback differs, giving EmptyIcon instead of null.
            return image != null ? image.ToIcon() : IconExtensions.EmptyIcon;
        }

        /// <summary>
        /// Возвращает xml-картинку для прикладной бизнес сущности или "пустую" xml-картинку.
        /// </summary>
        internal string GetXMLPictOrDefault()
        {
            // Key example: for a type named Door the resource key is "XMLPictForDoor".
            string resourceName = ("XMLPictFor" + domainType.Name);
            // Uses the culture of ImageResource, as GetImage does; a missing entry becomes an
            // empty string.
            return ImageResource.ResourceManager.GetString(resourceName, ImageResource.Culture) ?? string.Empty;
        }

        /// <summary>
        /// Возвращает информацию о прикладной бизнесс сущности.
        /// </summary>
        /// <param name="domainType">Бизнес сущность для которой необходимо получить информацию.</param>
        public static CourierDomainTypeInfo GetCourierDomainTypeInfo(Type domainType)
        {
            // Creates a new info object on every call; nothing is cached, and the constructor
            // checks still apply.
            return new CourierDomainTypeInfo(domainType);
        }

    }

    /// <summary>
    /// Класс информации о прикладной бизнес сущности с определением типа по generic параметру.
    /// </summary>
    public class CourierDomainTypeInfo<TDomainObject> : CourierDomainTypeInfo
        where TDomainObject : Domains.CourierDomainObject
    {
        #region CourierDomainTypeInfo< CourierDomainObject > construct.

        /// <summary>
        /// Создает объект прикладного типа данных.
        /// </summary>
        public CourierDomainTypeInfo()
            : base(typeof(TDomainObject))
        {
        }

        #endregion

        /// <summary>
        /// Возвращает информацию о прикладной бизнесс сущности.
        /// </summary>
        public static new CourierDomainTypeInfo GetCourierDomainTypeInfo()
        {
            // Returns the generic subclass typed as the base class, so callers see the same
            // members as the non-generic factory.
            return new CourierDomainTypeInfo<TDomainObject>();
        }

    }

}
