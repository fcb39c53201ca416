using System;
using System.Drawing;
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
        /// Builds a transparent 32-bit icon from an .ico image written in memory.
        /// </summary>
        private static Icon CreateEmptyIcon()
        {
            const int headerSize = 6;
            const int entrySize = 16;
            const int infoHeaderSize = 40;
            const int colorBytes = EmptyIconSize * EmptyIconSize * 4;
            // Each mask row is padded to 32 bits.
            const int maskBytes = ((EmptyIconSize + 31) / 32) * 4 * EmptyIconSize;
            const int imageBytes = infoHeaderSize + colorBytes + maskBytes;

            using (var stream = new MemoryStream(headerSize + entrySize + imageBytes))
            {
                using (var writer = new BinaryWriter(stream))
                {
                    // ICONDIR: reserved, type 1 (icon), one image.
                    writer.Write((ushort)0);
                    writer.Write((ushort)1);
                    writer.Write((ushort)1);

                    // ICONDIRENTRY: width, height, colour count, reserved, planes, bits per pixel, size, offset.
                    writer.Write((byte)EmptyIconSize);
                    writer.Write((byte)EmptyIconSize);
                    writer.Write((byte)0);
                    writer.Write((byte)0);
                    writer.Write((ushort)1);
                    writer.Write((ushort)32);
                    writer.Write(imageBytes);
                    writer.Write(headerSize + entrySize);

                    // BITMAPINFOHEADER: the height counts the colour and mask halves together.
                    writer.Write(infoHeaderSize);
                    writer.Write(EmptyIconSize);
                    writer.Write(EmptyIconSize * 2);
                    writer.Write((ushort)1);
                    writer.Write((ushort)32);
                    writer.Write(0);
                    writer.Write(colorBytes + maskBytes);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0);

                    // Colour pixels: all zero, so alpha is zero everywhere.
                    writer.Write(new byte[colorBytes]);

                    // AND mask: every bit set, so every pixel is transparent.
                    var mask = new byte[maskBytes];
                    for (int i = 0; i < mask.Length; i++)
                        mask[i] = 0xFF;
                    writer.Write(mask);
                    writer.Flush();

                    stream.Position = 0;
                    return new Icon(stream);
                }
            }
        }
    }
}
