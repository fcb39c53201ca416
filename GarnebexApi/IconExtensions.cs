using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Garnebex.Courier.Common.GarnebexApi
{
    /// <summary>
    /// Icon helpers.
    /// </summary>
    public static class IconExtensions
    {
        /// Edge of the empty icon in pixels.
        private const int EmptyIconSize = 16;

        private static readonly Icon emptyIcon = CreateEmptyIcon();

        /// <summary>
        /// The shared empty icon: one fully transparent 16x16 icon, the same instance on every read. Do not dispose it.
        /// </summary>
        public static Icon EmptyIcon
        {
            get { return emptyIcon; }
        }

        /// <summary>
        /// Returns a new bitmap of exactly <paramref name="size"/> made from the icon image that best fits that size.
        /// </summary>
        public static Bitmap ToBitmap(this Icon icon, Size size)
        {
            if (icon == null)
                throw new ArgumentNullException("icon");
            if (size.Width <= 0 || size.Height <= 0)
                throw new ArgumentOutOfRangeException("size");

            using (var sized = new Icon(icon, size))
            using (var source = sized.ToBitmap())
            {
                return BitmapExtensions.Draw(source, size, new Rectangle(Point.Empty, size));
            }
        }

        /// <summary>
        /// Returns a new icon holding a copy of <paramref name="bitmap"/> as the one 32-bit image of an .ico image
        /// written in memory. Unlike Icon.FromHandle(bitmap.GetHicon()) it leaves no native icon handle that nobody frees.
        /// </summary>
        public static Icon ToIcon(this Bitmap bitmap)
        {
            if (bitmap == null)
                throw new ArgumentNullException("bitmap");

            const int headerSize = 6;
            const int entrySize = 16;
            const int infoHeaderSize = 40;
            int width = bitmap.Width;
            int height = bitmap.Height;
            // Each mask row is padded to 32 bits; the mask stays clear, the alpha channel gives transparency.
            int maskBytes = ((width + 31) / 32) * 4 * height;

            using (var stream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(stream))
                {
                    // ICONDIR: reserved, type 1 (icon), one image.
                    writer.Write((ushort)0);
                    writer.Write((ushort)1);
                    writer.Write((ushort)1);

                    // ICONDIRENTRY: width, height, colour count and reserved, planes, bits per pixel, size, offset.
                    writer.Write((byte)width);
                    writer.Write((byte)height);
                    writer.Write((ushort)0);
                    writer.Write((ushort)1);
                    writer.Write((ushort)32);
                    writer.Write(infoHeaderSize + width * height * 4 + maskBytes);
                    writer.Write(headerSize + entrySize);

                    // BITMAPINFOHEADER: the height counts the colour and mask halves together; the rest is zero.
                    writer.Write(infoHeaderSize);
                    writer.Write(width);
                    writer.Write(height * 2);
                    writer.Write((ushort)1);
                    writer.Write((ushort)32);
                    writer.Write(new byte[24]);

                    // Colour pixels: rows bottom-up, each pixel as BGRA.
                    for (int y = height - 1; y >= 0; y--)
                        for (int x = 0; x < width; x++)
                            writer.Write(bitmap.GetPixel(x, y).ToArgb());
                    writer.Write(new byte[maskBytes]);
                    writer.Flush();

                    stream.Position = 0;
                    return new Icon(stream);
                }
            }
        }

        /// <summary>
        /// Builds a transparent 32-bit icon from a blank bitmap.
        /// </summary>
        private static Icon CreateEmptyIcon()
        {
            using (var blank = new Bitmap(EmptyIconSize, EmptyIconSize, PixelFormat.Format32bppArgb))
            {
                return blank.ToIcon();
            }
        }
    }
}
