using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;
using Garnebex.Courier.Common.GarnebexApi;

namespace Garnebex.Courier.Common.DomainsLayer
{
	/// <summary>
	/// Класс предоставляет возможность получить иконку или изображение для типов сущностей, элементов события из Journal.
	/// </summary>
	public static class IconHelper
	{
		#region Поля

		private static readonly Object syncObj = new Object();

		#endregion // Поля

		#region Свойства

		private static Dictionary<CourierDomainTypeInfo.ImageSize, DisposableObjectStorage<Type, Bitmap>> EntityBitmapStorage { get; set; }
		private static Dictionary<CourierDomainTypeInfo.ImageSize, DisposableObjectStorage<long, Bitmap>> DeviceBitmapStorage { get; set; }
		private static Dictionary<CourierDomainTypeInfo.ImageSize, DisposableObjectStorage<Type, Icon>> EntityIconStorage { get; set; }
		private static Dictionary<CourierDomainTypeInfo.ImageSize, DisposableObjectStorage<long, Icon>> DeviceIconStorage { get; set; }
		private static Dictionary<Type, String> XMLPictsByType { get; set; }
		private static Dictionary<CourierDomainTypeInfo.ImageSize, DisposableObjectStorage<long, Bitmap>> EvdescBitmapStorage { get; set; }

		#endregion // Свойства

		#region Конструкторы

		static IconHelper()
		{
			IconHelper.DeviceIconStorage = new Dictionary<CourierDomainTypeInfo.ImageSize, DisposableObjectStorage<long, Icon>>();
			IconHelper.EntityIconStorage = new Dictionary<CourierDomainTypeInfo.ImageSize, DisposableObjectStorage<Type, Icon>>();
			IconHelper.DeviceBitmapStorage = new Dictionary<CourierDomainTypeInfo.ImageSize, DisposableObjectStorage<long, Bitmap>>();
			IconHelper.EntityBitmapStorage = new Dictionary<CourierDomainTypeInfo.ImageSize, DisposableObjectStorage<Type, Bitmap>>();
			IconHelper.EvdescBitmapStorage = new Dictionary<CourierDomainTypeInfo.ImageSize, DisposableObjectStorage<long, Bitmap>>();
			IconHelper.XMLPictsByType = new Dictionary<Type, String>();
		}

		#endregion // Конструкторы

		#region Методы

		/// <summary>
		/// Метод очищает кэш с картинками.
		/// </summary>
		public static void ClearImageStorages()
		{
			lock (IconHelper.syncObj)
			{
				if (IconHelper.EntityBitmapStorage != null)
				{
					foreach (var storage in IconHelper.EntityBitmapStorage.Values)
					{
						// The shared empty bitmap is taken out of each storage before Clear. It is
						// handed out as a fallback to many callers, so it must not be disposed
						// along with the cached images.
						storage.ExtractObject(BitmapExtensions.EmptyImage);
						storage.Clear();
					}
				}

				if (IconHelper.EntityIconStorage != null)
				{
					foreach (var storage in IconHelper.EntityIconStorage.Values)
					{
						// The shared empty icon is removed before Clear so it survives the
						// clearing of the cached icons.
						storage.ExtractObject(IconExtensions.EmptyIcon);
						storage.Clear();
					}
				}

				if (IconHelper.DeviceBitmapStorage != null)
				{
					foreach (var storage in IconHelper.DeviceBitmapStorage.Values)
					{
						storage.ExtractObject(BitmapExtensions.EmptyImage);
						storage.Clear();
					}
				}

				if (IconHelper.DeviceIconStorage != null)
				{
					foreach (var storage in IconHelper.DeviceIconStorage.Values)
					{
						storage.ExtractObject(IconExtensions.EmptyIcon);
						storage.Clear();
					}
				}

				if (IconHelper.EvdescBitmapStorage != null)
				{
					foreach (var storage in IconHelper.EvdescBitmapStorage.Values)
					{
						storage.ExtractObject(BitmapExtensions.EmptyImage);
						storage.Clear();
					}
				}

				// XML picture strings need no disposal, so the cache is simply replaced. All five
				// bitmap and icon storages are emptied but kept, so later lookups refill them by
				// size.
				IconHelper.XMLPictsByType = new Dictionary<Type, String>();
			}
		}

		/// <summary>
		/// Возвращает значение признака наличия данных в объекте <paramref name="image"/>.
		/// </summary>
		/// <param name="image">Изображение.</param>
		/// <returns>true - если <paramref name="image"/> задан и его ширина или высота больше 1.</returns>
		public static bool IsDefined(Image image)
		{
			// A 1x1 image counts as undefined. This keeps a placeholder pixel apart from a real
			// picture; for example a 16x1 image still counts as defined.
			return ((image != null) && ((image.Height > 1) || (image.Width > 1)));
		}

		/// <summary>
		/// Возвращает изображение для типа объекта.
		/// </summary>
		/// <param name="eType">Тип объекта в БД.</param>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Изображение для объекта <paramref name="eType"/>.</returns>
		public static Bitmap GetImageForObject(Type eType, CourierDomainTypeInfo.ImageSize imageSize)
		{
			// Device types and anything that is not an Entity get the empty image here, because
			// device pictures are keyed by model ID rather than by CLR type. Those pictures come
			// from the DevicesTypes overload instead.
			return (((eType == null) || typeof(AbstractDevice).IsAssignableFrom(eType) || (!typeof(Entity).IsAssignableFrom(eType))) ? BitmapExtensions.EmptyImage : IconHelper.GetImageForEntityType(eType, imageSize));
		}

		/// <summary>
		/// Возвращает изображение для типа сущности.
		/// </summary>
		/// <typeparam name="TEntity">Тип сущности.</typeparam>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Изображение для сущности <typeparamref name="TEntity"/>.</returns>
		public static Bitmap GetImageForEntityType<TEntity>(CourierDomainTypeInfo.ImageSize imageSize) where TEntity : Entity
		{
			return GetImageForEntityType(typeof(TEntity), imageSize);
		}

		/// <summary>
		/// Возвращает изображение для типа сущности.
		/// </summary>
		/// <param name="type">Тип сущности.</param>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Изображение для сущности <paramref name="type"/>.</returns>
		public static Bitmap GetImageForEntityType(Type type, CourierDomainTypeInfo.ImageSize imageSize)
		{
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}

			lock (IconHelper.syncObj)
			{
				DisposableObjectStorage<Type, Bitmap> storage;
				if (!IconHelper.EntityBitmapStorage.TryGetValue(imageSize, out storage))
				{
					storage = new DisposableObjectStorage<Type, Bitmap>();
					IconHelper.EntityBitmapStorage.Add(imageSize, storage);
				}

				Bitmap image;
				if (!storage.GetObject(type, out image))
				{
					image = new CourierDomainTypeInfo(type).GetImageOrDefault(imageSize);
					storage.AddObject(type, image);
				}

				return image;
			}
		}

		/// <summary>
		/// Преобразует массив байт в изображение нужного размера <paramref name="imageSize"/>.
		/// </summary>
		/// <param name="iconBytes">Массив байт с данными иконки.</param>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Изображение.</returns>
		public static Bitmap GetImage(Byte[] iconBytes, CourierDomainTypeInfo.ImageSize imageSize)
		{
			if ((iconBytes == null) || (iconBytes.Length == 0))
			{
				return BitmapExtensions.EmptyImage;
			}

			try
			{
				// The enum value is used as the pixel edge, so a size whose value is 16 asks the
				// icon decoder for 16x16. The result is then scaled to exactly that square.
				var size = (int)imageSize;
				using (var iconStream = new MemoryStream(iconBytes))
				using (var icon = new Icon(iconStream, size, size))
				{
					return icon.ToBitmap(new Size(size, size));
				}
			}
			catch
			{
				return BitmapExtensions.EmptyImage;
			}
		}

		/// <summary>
		/// Преобразует массив байт в иконку нужного размера <paramref name="imageSize"/>.
		/// </summary>
		/// <param name="iconBytes">Массив байт с данными иконки.</param>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Иконка.</returns>
		public static Icon GetIcon(Byte[] iconBytes, CourierDomainTypeInfo.ImageSize imageSize)
		{
			if ((iconBytes == null) || (iconBytes.Length == 0))
			{
				return IconExtensions.EmptyIcon;
			}

			try
			{
				// The stream is disposed when the method returns, while the Icon built from it is
				// still in use. Keep the Icon constructor as the only use of the stream.
				using (var iconStream = new MemoryStream(iconBytes))
				{
					var size = (int)imageSize;
					return new Icon(iconStream, size, size);
				}
			}
			catch
			{
				return IconExtensions.EmptyIcon;
			}
		}

		/// <summary>
		/// Возвращает иконку для типа сущности.
		/// </summary>
		/// <typeparam name="TEntity">Тип сущности.</typeparam>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Изображение для сущности <typeparamref name="TEntity"/>.</returns>
		public static Icon GetIconForEntityType<TEntity>(CourierDomainTypeInfo.ImageSize imageSize) where TEntity : Entity
		{
			return GetIconForEntityType(typeof(TEntity), imageSize);
		}

		/// <summary>
		/// Возвращает изображение для типа устройства.
		/// </summary>
		/// <param name="deviceType">Модель устройства.</param>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Изображение для устройства.</returns>
		public static Bitmap GetImage(this DevicesTypes deviceType, CourierDomainTypeInfo.ImageSize imageSize)
		{
			if (deviceType == null)
			{
				throw new ArgumentNullException("deviceType");
			}

			lock (IconHelper.syncObj)
			{
				DisposableObjectStorage<long, Bitmap> storage;
				if (!IconHelper.DeviceBitmapStorage.TryGetValue(imageSize, out storage))
				{
					storage = new DisposableObjectStorage<long, Bitmap>();
					IconHelper.DeviceBitmapStorage.Add(imageSize, storage);
				}

				Bitmap image;
				// The device image cache is keyed by model ID, not by the object reference. Two
				// DevicesTypes instances with the same ID share one cached image, so a changed
				// Icon is not picked up until the caches are cleared.
				if (!storage.GetObject(deviceType.ID, out image))
				{
					// A null or empty Icon byte array caches the empty image, so the model is not
					// decoded again.
					image = GetImage(deviceType.Icon, imageSize);
					storage.AddObject(deviceType.ID, image);
				}

				return image;
			}
		}

		/// <summary>
		/// Возвращает изображение для описания события.
		/// </summary>
		/// <param name="evDesc">Описание события.</param>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Изображение для описания события.</returns>
		public static Bitmap GetImage(this EventDescription evDesc, CourierDomainTypeInfo.ImageSize imageSize)
		{
			if (evDesc == null)
			{
				throw new ArgumentNullException("evDesc");
			}

			lock (IconHelper.syncObj)
			{
				DisposableObjectStorage<long, Bitmap> storage;
				if (!IconHelper.EvdescBitmapStorage.TryGetValue(imageSize, out storage))
				{
					storage = new DisposableObjectStorage<long, Bitmap>();
					IconHelper.EvdescBitmapStorage.Add(imageSize, storage);
				}

				Bitmap image;
				if (!storage.GetObject(evDesc.ID, out image))
				{
					// The result is cached per event description ID and size. Call ValidateImage
					// after the description's Icon changes so the next request decodes it again.
					image = GetImage(evDesc.Icon, imageSize);
					storage.AddObject(evDesc.ID, image);
				}

				return image;
			}
		}

		/// <summary>
		/// Перезагружает изображение для описания события.
		/// </summary>
		/// <param name="evDesc">Описание события.</param>
		public static void ValidateImage(this EventDescription evDesc)
		{
			if (evDesc == null)
			{
				throw new ArgumentNullException("evDesc");
			}

			lock (IconHelper.syncObj)
			{
				foreach (var storage in IconHelper.EvdescBitmapStorage.Values)
				{
					// The entry is dropped from every size's storage, so the next GetImage call
					// rebuilds the picture for whatever size is requested.
					storage.ExtractObjectByKey(evDesc.ID);
				}
			}
		}

		/// <summary>
		/// Возвращает изображение для объекта БД.
		/// </summary>
		/// <param name="obj">Объект БД.</param>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Изображение для <paramref name="obj"/>.</returns>
		public static Bitmap GetImageForObject(this Entity obj, CourierDomainTypeInfo.ImageSize imageSize)
		{
			if (obj == null)
			{
				return BitmapExtensions.EmptyImage;
			}

			// NHibernate proxies are unwrapped first, so type checks and GetType see the real
			// class rather than the proxy.
			var extractFromProxy = obj.ExtractFromProxy();
			var device = extractFromProxy as AbstractDevice;
			// A device with no model falls through and is treated as an ordinary entity by type.
			if ((device != null) && (device.DevType != null))
			{
				return GetImage(device.DevType, imageSize);
			}

			var entity = extractFromProxy as Entity;
			// The entity's base type is used as the cache key, so subclasses that share a base
			// type share one picture.
			return ((entity != null) ? GetImageForEntityType(entity.GetEntityBaseType(), imageSize) : BitmapExtensions.EmptyImage);
		}

		/// <summary>
		/// Возвращает api-иконку для объекта БД.
		/// </summary>
		/// <param name="obj">Объект БД.</param>
		/// <param name="imageSize">Размер иконки.</param>
		/// <returns>api-Иконка для <paramref name="obj"/>.</returns>
		public static Icon GetIconForObject(this Entity obj, CourierDomainTypeInfo.ImageSize imageSize)
		{
			if (obj == null)
			{
				return IconExtensions.EmptyIcon;
			}

			var extractFromProxy = obj.ExtractFromProxy();
			var device = extractFromProxy as AbstractDevice;
			if ((device != null) && (device.DevType != null))
			{
				return GetIcon(device.DevType, imageSize);
			}

			var entity = extractFromProxy as Entity;
			return ((entity != null) ? GetIconForEntityType(entity.GetEntityBaseType(), imageSize) : IconExtensions.EmptyIcon);
		}

		/// <summary>
		/// Возвращает imgic-иконку для объекта БД.
		/// </summary>
		/// <param name="obj">Объект БД.</param>
		public static String GetXMLPictForObject(this Entity obj)
		{
			if (obj == null)
			{
				return String.Empty;
			}

			var extractFromProxy = obj.ExtractFromProxy();
			var device = extractFromProxy as AbstractDevice;
			if ((device != null) && (device.DevType != null))
			{
				return GetXMLPict(device.DevType);
			}

			var entity = extractFromProxy as Entity;
			// Unlike the image and icon lookups, this uses the concrete type, not the entity base
			// type. XML pictures are therefore cached per concrete class.
			return ((entity != null) ? GetXMLPictForEntityType(entity.GetType()) : String.Empty);
		}

		/// <summary>
		/// Возвращает иконку для события.
		/// </summary>
		/// <param name="event">Событие из журнала.</param>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Иконка для события.</returns>
		public static Bitmap GetEventIcon(this RawEventDto @event, CourierDomainTypeInfo.ImageSize imageSize)
		{
			return ((@event != null) && (@event.Description != null)) ? GetImage(@event.Description, imageSize) : BitmapExtensions.EmptyImage;
		}

		/// <summary>
		/// Возвращает иконки для процесса.
		/// </summary>
		/// <param name="domainTypes">Типы процессов.</param>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Коллекция иконок для типов процессов.</returns>
		public static IDictionary<Type, Icon> GetEntitiesIcons(this IEnumerable<Type> domainTypes, CourierDomainTypeInfo.ImageSize imageSize)
		{
			if (domainTypes == null)
			{
				throw new ArgumentNullException("domainTypes");
			}

			// The lock is reentrant for the same thread, so the nested lookups that take the same
			// lock do not deadlock. Holding it keeps the whole batch consistent with
			// ClearImageStorages.
			lock (IconHelper.syncObj)
			{
				var result = new Dictionary<Type, Icon>();
				// Distinct is required because Dictionary.Add throws on a duplicate key. A null
				// element throws ArgumentNullException from GetIconForEntityType.
				foreach (var type in domainTypes.Distinct())
				{
					var icon = IconHelper.GetIconForEntityType(type, imageSize);
					// The null check is a guard only; any null icon is replaced with the shared
					// empty icon.
					result.Add(type, icon ?? IconExtensions.EmptyIcon);
				}

				return result;
			}
		}

		/// <summary>
		/// Возвращает изображения для процесса.
		/// </summary>
		/// <param name="domainTypes">Типы процессов.</param>
		/// <param name="imageSize">Размер изображения.</param>
		/// <returns>Коллекция изображений для типов процессов.</returns>
		public static IDictionary<Type, Bitmap> GetEntitiesImages(this IEnumerable<Type> domainTypes, CourierDomainTypeInfo.ImageSize imageSize)
		{
			if (domainTypes == null)
			{
				throw new ArgumentNullException("domainTypes");
			}

			lock (IconHelper.syncObj)
			{
				var result = new Dictionary<Type, Bitmap>();
				foreach (var type in domainTypes.Distinct())
				{
					var image = IconHelper.GetImageForEntityType(type, imageSize);
					result.Add(type, image ?? BitmapExtensions.EmptyImage);
				}

				return result;
			}
		}

		#endregion // Методы

		#region Вспомогательные методы

		private static Icon GetIcon(this DevicesTypes deviceType, CourierDomainTypeInfo.ImageSize imageSize)
		{
			if (deviceType == null)
			{
				throw new ArgumentNullException("deviceType");
			}

			lock (IconHelper.syncObj)
			{
				DisposableObjectStorage<long, Icon> storage;
				if (!IconHelper.DeviceIconStorage.TryGetValue(imageSize, out storage))
				{
					storage = new DisposableObjectStorage<long, Icon>();
					IconHelper.DeviceIconStorage.Add(imageSize, storage);
				}

				Icon icon;
				if (!storage.GetObject(deviceType.ID, out icon))
				{
					// A null Icon maps to the empty icon without decoding. The result is cached
					// per device type ID and size, as with bitmaps.
					icon = ((deviceType.Icon == null) ? IconExtensions.EmptyIcon : GetIcon(deviceType.Icon, imageSize));
					storage.AddObject(deviceType.ID, icon);
				}

				return icon;
			}
		}

		private static Icon GetIconForEntityType(Type type, CourierDomainTypeInfo.ImageSize imageSize)
		{
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}

			lock (IconHelper.syncObj)
			{
				DisposableObjectStorage<Type, Icon> storage;
				if (!IconHelper.EntityIconStorage.TryGetValue(imageSize, out storage))
				{
					storage = new DisposableObjectStorage<Type, Icon>();
					IconHelper.EntityIconStorage.Add(imageSize, storage);
				}

				Icon icon;
				if (!storage.GetObject(type, out icon))
				{
					// The result is computed once per type and size and kept until
					// ClearImageStorages runs.
					icon = new CourierDomainTypeInfo(type).GetIconOrDefault(imageSize);
					storage.AddObject(type, icon);
				}

				return icon;
			}
		}

		private static String GetXMLPict(this DevicesTypes deviceType)
		{
			if (deviceType == null)
			{
				throw new ArgumentNullException("deviceType");
			}

			// Device XML pictures are read straight from the model each time and are not cached;
			// null becomes an empty string.
			return deviceType.XMLPict ?? String.Empty;
		}

		public static String GetXMLPictForEntityType(Type type)
		{
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}

			lock (IconHelper.syncObj)
			{
				String xmlPict;
				if (IconHelper.XMLPictsByType.TryGetValue(type, out xmlPict))
				{
					return xmlPict;
				}

				// The first lookup for a type stores its result, even an empty default. Later
				// calls return that value until the cache is cleared.
				xmlPict = new CourierDomainTypeInfo(type).GetXMLPictOrDefault();
				IconHelper.XMLPictsByType.Add(type, xmlPict);
				return xmlPict;
			}
		}

		#endregion // Вспомогательные методы
	}
}
