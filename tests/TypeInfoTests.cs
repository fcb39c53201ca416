/*
 * Checks the localized names of domain types, the refusal of non-domain types, and the images and
 * icons IconHelper returns for each requested size. The collection attribute keeps these tests
 * from running in parallel with any others in the same named collection.
 */
using System;
using System.Drawing;
using Garnebex.Courier.Common.CourierCommon.Events;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Garnebex.Courier.Common.GarnebexApi;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    [Collection("IconHelper caches")]
    public class TypeInfoTests
    {
        [Fact]
        public void DomainTypeNameComesFromTheStringResources()
        {
            Assert.Equal("Сотрудники", new CourierDomainTypeInfo(typeof(Human)).GetDomainTypeName());
        }

        [Fact]
        public void FactoriesDescribeTheGivenType()
        {
            Assert.Equal("Роль", CourierDomainTypeInfo.GetCourierDomainTypeInfo(typeof(Role)).GetDomainTypeName());
            Assert.Equal("Регистрация приложения", CourierDomainTypeInfo<AppRegistration>.GetCourierDomainTypeInfo().GetDomainTypeName());
        }

        /// <summary>
        /// Empty and null keys both give an empty string, while an unknown key gives null.
        /// </summary>
        [Theory]
        [InlineData("", "")]
        [InlineData(null, "")]
        [InlineData("NoSuchDomainType", null)]
        public void StaticDomainTypeNameOfEmptyOrUnknownKey(string key, string expected)
        {
            Assert.Equal(expected, CourierDomainTypeInfo.GetDomainTypeName(key));
        }

        /// <summary>
        /// string and EventRawDescription are not domain types. Each entry point refuses them with
        /// ArgumentException, and a null type with ArgumentNullException.
        /// </summary>
        [Theory]
        [InlineData(typeof(string))]
        [InlineData(typeof(EventRawDescription))]
        public void NonDomainTypeIsRefused(Type type)
        {
            Assert.Throws<ArgumentException>(() => new CourierDomainTypeInfo(type));
            Assert.Throws<ArgumentException>(() => CourierDomainTypeInfo.GetCourierDomainTypeInfo(type));
            Assert.Throws<ArgumentException>(() => IconHelper.GetImageForEntityType(type, CourierDomainTypeInfo.ImageSize.Small16));
            Assert.Throws<ArgumentException>(() => IconHelper.GetXMLPictForEntityType(type));
            Assert.Throws<ArgumentNullException>(() => new CourierDomainTypeInfo(null));
        }

        // The resource bitmap is 32x32: High32 is handed out as is, the other sizes are resized.
        [Theory]
        [InlineData(CourierDomainTypeInfo.ImageSize.Small16)]
        [InlineData(CourierDomainTypeInfo.ImageSize.Normal24)]
        [InlineData(CourierDomainTypeInfo.ImageSize.High32)]
        [InlineData(CourierDomainTypeInfo.ImageSize.Large48)]
        public void ResourceImageAndIconHaveTheAskedSize(CourierDomainTypeInfo.ImageSize size)
        {
            // Each size's numeric value is taken as its edge in pixels, so Small16 must come out
            // 16 by 16.
            var edge = (int)size;
            var image = IconHelper.GetImageForEntityType<Human>(size);
            var icon = IconHelper.GetIconForEntityType<Human>(size);

            Assert.Equal(new Size(edge, edge), image.Size);
            Assert.Equal(new Size(edge, edge), icon.Size);
            using (var fromIcon = icon.ToBitmap())
            {
                Assert.Equal(new Size(edge, edge), fromIcon.Size);
                // The icon turned back into a bitmap must have a fully transparent centre pixel.
                Assert.Equal(0, fromIcon.GetPixel(edge / 2, edge / 2).A);
            }
        }

        /// <summary>
        /// Role has no resource image, so both calls return the shared empty objects by reference.
        /// Human has one, yet its XML picture comes back as an empty string.
        /// </summary>
        [Fact]
        public void TypeWithoutResourceImageGetsTheSharedEmptyImageAndIcon()
        {
            Assert.Same(BitmapExtensions.EmptyImage, IconHelper.GetImageForEntityType<Role>(CourierDomainTypeInfo.ImageSize.Normal24));
            Assert.Same(IconExtensions.EmptyIcon, IconHelper.GetIconForEntityType<Role>(CourierDomainTypeInfo.ImageSize.Normal24));
            Assert.Equal(string.Empty, IconHelper.GetXMLPictForEntityType(typeof(Human)));
        }
    }
}
