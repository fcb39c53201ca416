/*
 * Tests IconHelper and the picture extension methods. It covers images and icons per type and per
 * object, decoding a multi-image .ico at a requested size, and the fallback to shared empty
 * pictures. It also covers the caches keyed by type and size, by device type ID, and per event
 * description. Test icons are built in memory by Ico, and Loaded sets the ID that the device type
 * cache keys on. Because IconHelper keeps static caches that ClearImageStorages disposes, the
 * tests share state and rely on distinct ids.
 */
using System;
using System.Drawing;
using System.IO;
using Garnebex.Courier.Common.CourierCommon.Events;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Garnebex.Courier.Common.GarnebexApi;
using Xunit;
using ImageSize = Garnebex.Courier.Common.DomainsLayer.CourierDomainTypeInfo.ImageSize;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel with each other, so ClearImageStorages
    /// cannot dispose a picture that another test in this collection is still using.
    /// </summary>
    [Collection("IconHelper caches")]
    public class IconHelperTests
    {
        /// <summary>
        /// A two-image .ico: 16x16 red and 32x32 blue.
        /// </summary>
        private static readonly byte[] RedBlueIco = Ico(Filled(16, Color.Red), Filled(32, Color.Blue));

        /// <summary>
        /// Every pixel gets one colour, so the centre pixel is enough to tell which image was
        /// decoded.
        /// </summary>
        private static Bitmap Filled(int edge, Color color)
        {
            var bitmap = new Bitmap(edge, edge);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }
            return bitmap;
        }

        /// <summary>
        /// Writes the bitmaps as 32-bit images of one .ico file.
        /// </summary>
        private static byte[] Ico(params Bitmap[] images)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                // The .ico header is a reserved 0, the type 1 for icons, and the image count.
                writer.Write((ushort)0);
                writer.Write((ushort)1);
                writer.Write((ushort)images.Length);
                // Image data starts after the 6-byte header and one 16-byte directory entry per
                // image; for the two-image RedBlueIco, that is 38.
                var offset = 6 + 16 * images.Length;
                foreach (var image in images)
                {
                    // Each image is a 40-byte bitmap header, 4 bytes per pixel, and a 1-bit mask
                    // whose rows are padded to 4 bytes. A 16x16 image gives 40 + 1024 + 64 = 1128
                    // bytes, and a 32x32 image gives 40 + 4096 + 128 = 4264.
                    var length = 40 + image.Width * image.Height * 4 + ((image.Width + 31) / 32) * 4 * image.Height;
                    // Width and height are single bytes. They are followed by the colour count and
                    // a reserved byte (written together as one ushort 0), 1 plane, and 32 bits per
                    // pixel.
                    writer.Write((byte)image.Width);
                    writer.Write((byte)image.Height);
                    writer.Write((ushort)0);
                    writer.Write((ushort)1);
                    writer.Write((ushort)32);
                    writer.Write(length);
                    writer.Write(offset);
                    offset += length;
                }
                foreach (var image in images)
                {
                    writer.Write(40);
                    writer.Write(image.Width);
                    // The header height is doubled because the .ico format counts the colour rows
                    // and the mask rows together.
                    writer.Write(image.Height * 2);
                    writer.Write((ushort)1);
                    writer.Write((ushort)32);
                    // The remaining six 4-byte header fields are zero, which also means no
                    // compression.
                    writer.Write(new byte[24]);
                    // Rows are written bottom-up, and ToArgb written little-endian gives the blue,
                    // green, red, alpha byte order.
                    for (var y = image.Height - 1; y >= 0; y--)
                    {
                        for (var x = 0; x < image.Width; x++)
                        {
                            writer.Write(image.GetPixel(x, y).ToArgb());
                        }
                    }
                    // An all-zero mask marks every pixel as drawn, so the colour comes only from
                    // the pixel data.
                    writer.Write(new byte[((image.Width + 31) / 32) * 4 * image.Height]);
                }
                writer.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Sets a member the data layer fills when it loads an object.
        /// </summary>
        private static T Loaded<T>(T obj, long id, string property = null, object value = null)
        {
            // ID is set by reflection on DomainObject. Each test uses its own ids, because the
            // device type cache returns whatever was first stored for an ID.
            typeof(DomainObject).GetProperty("ID").SetValue(obj, id);
            if (property != null)
            {
                typeof(T).GetProperty(property).SetValue(obj, value);
            }
            return obj;
        }

        private static void AssertFilled(Color expected, Image image, int edge)
        {
            Assert.Equal(new Size(edge, edge), image.Size);
            Assert.Equal(expected.ToArgb(), ((Bitmap)image).GetPixel(edge / 2, edge / 2).ToArgb());
        }

        [Fact]
        public void ObjectsAndTypesGetTheirPictures()
        {
            var human = new Human();
            // The repeated typeof(Human) gives one entry, so two distinct types give a count of 2.
            var images = IconHelper.GetEntitiesImages(new[] { typeof(Human), typeof(Role), typeof(Human) }, ImageSize.High32);
            var icons = IconHelper.GetEntitiesIcons(new[] { typeof(Human), typeof(Role) }, ImageSize.High32);

            Assert.Equal(2, images.Count);
            // The instance picture is the same cached object as the type picture. Role, which has
            // no picture, gets the shared empty image and icon.
            Assert.Same(human.GetImageForObject(ImageSize.High32), images[typeof(Human)]);
            Assert.Equal(new Size(32, 32), images[typeof(Human)].Size);
            Assert.Same(BitmapExtensions.EmptyImage, images[typeof(Role)]);
            Assert.Same(human.GetIconForObject(ImageSize.High32), icons[typeof(Human)]);
            Assert.Equal(new Size(32, 32), icons[typeof(Human)].Size);
            Assert.Same(IconExtensions.EmptyIcon, icons[typeof(Role)]);
        }

        [Fact]
        public void OneInstanceIsCachedPerTypeAndSize()
        {
            var small = IconHelper.GetImageForEntityType<Human>(ImageSize.Small16);

            // The generic and Type-based lookups share one cache entry per type and size; another
            // size gives a different instance.
            Assert.Same(small, IconHelper.GetImageForEntityType(typeof(Human), ImageSize.Small16));
            Assert.NotSame(small, IconHelper.GetImageForEntityType<Human>(ImageSize.Large48));
            Assert.Same(IconHelper.GetIconForEntityType<Human>(ImageSize.Small16), IconHelper.GetIconForEntityType<Human>(ImageSize.Small16));
            Assert.NotSame(IconHelper.GetIconForEntityType<Human>(ImageSize.Small16), IconHelper.GetIconForEntityType<Human>(ImageSize.Large48));
        }

        [Theory]
        [InlineData(null)]
        [InlineData(typeof(AbstractDevice))]
        [InlineData(typeof(EventDescription))]
        public void TypeOfDeviceOrNonEntityGetsTheEmptyImage(Type type)
        {
            // The Type overload returns the empty image for null, for AbstractDevice and for
            // non-entity types. By contrast, a device instance without a model still gets the
            // non-empty AbstractDevice entity image.
            Assert.Same(BitmapExtensions.EmptyImage, IconHelper.GetImageForObject(type, ImageSize.Small16));
        }

        [Fact]
        public void EntityTypeGetsItsImage()
        {
            Assert.Same(IconHelper.GetImageForEntityType<Human>(ImageSize.Small16), IconHelper.GetImageForObject(typeof(Human), ImageSize.Small16));
        }

        [Fact]
        public void DeviceObjectTakesItsModelsPictureElseItsTypes()
        {
            var model = Loaded(new DevicesTypes { Icon = RedBlueIco }, 9101, "XMLPict", "<pict />");
            var device = new AbstractDevice { DevType = model };
            var modelless = new AbstractDevice();

            // A device with a model is drawn from the model's Icon bytes (red at 16 pixels) and
            // takes the model's XMLPict.
            AssertFilled(Color.Red, device.GetImageForObject(ImageSize.Small16), 16);
            AssertFilled(Color.Red, device.GetIconForObject(ImageSize.Small16).ToBitmap(), 16);
            Assert.Equal("<pict />", device.GetXMLPictForObject());
            // Without a model, the device falls back to the cached AbstractDevice type image,
            // which is not the empty one.
            Assert.Same(IconHelper.GetImageForEntityType<AbstractDevice>(ImageSize.Small16), modelless.GetImageForObject(ImageSize.Small16));
            Assert.NotSame(BitmapExtensions.EmptyImage, modelless.GetImageForObject(ImageSize.Small16));
            // Entities other than devices, and null, give an empty XMLPict string.
            Assert.Equal(string.Empty, new Human().GetXMLPictForObject());
            Assert.Equal(string.Empty, ((Human)null).GetXMLPictForObject());
        }

        // Entities outside the AbstractDevice, AppRegistration and Human families fall back to Entity, which has no picture.
        [Fact]
        public void NullOrOtherEntityGetsTheEmptyPicture()
        {
            Assert.Same(BitmapExtensions.EmptyImage, ((Human)null).GetImageForObject(ImageSize.Small16));
            Assert.Same(IconExtensions.EmptyIcon, ((Human)null).GetIconForObject(ImageSize.Small16));
            Assert.Same(BitmapExtensions.EmptyImage, new Role().GetImageForObject(ImageSize.Small16));
            Assert.Same(IconExtensions.EmptyIcon, new Role().GetIconForObject(ImageSize.Small16));
        }

        [Theory]
        [InlineData(ImageSize.Small16, "Red")]
        [InlineData(ImageSize.High32, "Blue")]
        public void IconBytesAreDecodedAtTheAskedSize(ImageSize size, string color)
        {
            // The ImageSize value is also the edge in pixels, so Small16 picks the red image and
            // High32 the blue one from the same file.
            var edge = (int)size;
            AssertFilled(Color.FromName(color), IconHelper.GetImage(RedBlueIco, size), edge);
            using (var icon = IconHelper.GetIcon(RedBlueIco, size))
            {
                AssertFilled(Color.FromName(color), icon.ToBitmap(), edge);
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData(new byte[0])]
        [InlineData(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 })]
        [InlineData(new byte[] { 0, 0, 1, 0, 1, 0 })]
        public void EmptyOrBrokenBytesGiveTheSharedEmptyPicture(byte[] bytes)
        {
            // Null, empty and malformed bytes must not throw; each gives the shared empty image
            // and icon by reference.
            Assert.Same(BitmapExtensions.EmptyImage, IconHelper.GetImage(bytes, ImageSize.Small16));
            Assert.Same(IconExtensions.EmptyIcon, IconHelper.GetIcon(bytes, ImageSize.Small16));
        }

        [Fact]
        public void DeviceTypeImageIsCachedByIdAndSize()
        {
            var first = Loaded(new DevicesTypes { Icon = RedBlueIco }, 9201);
            var sameId = Loaded(new DevicesTypes { Icon = Ico(Filled(16, Color.Lime)) }, 9201);
            var noIcon = Loaded(new DevicesTypes(), 9202);

            var image = first.GetImage(ImageSize.Small16);
            // The cache is keyed by ID and size, not by content: a second object with the same ID
            // and a lime icon gets the red image that was cached first.
            Assert.Same(image, sameId.GetImage(ImageSize.Small16));
            AssertFilled(Color.Red, image, 16);
            AssertFilled(Color.Blue, first.GetImage(ImageSize.High32), 32);
            // A device type with no Icon gets the shared empty image.
            Assert.Same(BitmapExtensions.EmptyImage, noIcon.GetImage(ImageSize.Small16));
        }

        [Fact]
        public void EventImageIsCachedUntilValidated()
        {
            var description = Loaded(new EventDescription { Icon = RedBlueIco }, 9301);
            // GetEventIcon on the DTO is expected to read through the description's image cache.
            var dto = new RawEventDto(new EventRawDescription(), description);

            var image = dto.GetEventIcon(ImageSize.Small16);
            AssertFilled(Color.Red, image, 16);
            description.Icon = Ico(Filled(16, Color.Lime));
            // Replacing Icon does not refresh the cache; the old red image is still returned.
            Assert.Same(image, description.GetImage(ImageSize.Small16));

            // ValidateImage drops the cached image, so the next GetImage decodes the new lime
            // icon.
            description.ValidateImage();
            AssertFilled(Color.Lime, description.GetImage(ImageSize.Small16), 16);
        }

        [Fact]
        public void ClearDisposesCachedPicturesButNotTheSharedEmptyOnes()
        {
            // Cache entries of several kinds, including ones that resolved to the empty picture,
            // are filled before clearing.
            var human = IconHelper.GetImageForEntityType<Human>(ImageSize.Small16);
            IconHelper.GetImageForEntityType<Role>(ImageSize.Small16);
            IconHelper.GetIconForEntityType<Role>(ImageSize.Small16);
            var noIcon = Loaded(new DevicesTypes(), 9401);
            noIcon.GetImage(ImageSize.Small16);
            new AbstractDevice { DevType = noIcon }.GetIconForObject(ImageSize.Small16);
            Loaded(new EventDescription(), 9402).GetImage(ImageSize.Small16);

            IconHelper.ClearImageStorages();

            // A disposed GDI+ image throws ArgumentException on Width, which shows that the cached
            // Human image was disposed.
            Assert.Throws<ArgumentException>(() => human.Width);
            // The shared empty image and icon survive clearing and stay usable: the image has a
            // transparent pixel and the icon is 16x16.
            Assert.Equal(0, BitmapExtensions.EmptyImage.GetPixel(0, 0).A);
            using (var emptyIconImage = IconExtensions.EmptyIcon.ToBitmap())
            {
                Assert.Equal(new Size(16, 16), emptyIconImage.Size);
            }
            // After clearing, a new instance is built on demand.
            var rebuilt = IconHelper.GetImageForEntityType<Human>(ImageSize.Small16);
            Assert.NotSame(human, rebuilt);
            Assert.Equal(new Size(16, 16), rebuilt.Size);
        }

        [Theory]
        [InlineData(0, 0, false)]
        [InlineData(1, 1, false)]
        [InlineData(2, 1, true)]
        [InlineData(1, 2, true)]
        public void ImageIsDefinedWhenWiderOrTallerThanOnePixel(int width, int height, bool expected)
        {
            // The width-0 case passes a null image, which a using statement accepts.
            using (var image = width == 0 ? null : new Bitmap(width, height))
            {
                // IsDefined is expected to be false for null and for a 1x1 image, and true when
                // either side is larger than one pixel.
                Assert.Equal(expected, IconHelper.IsDefined(image));
            }
        }
    }
}
