// Stand-in for the capture host: one page image read into memory, with its colour kind.
// Compiled into the host API stand-in (DiskBatch counts) and linked into stubs/HostExporters.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Kofax.Eclipse.Base
{
    internal enum ImageColor { Color, Grayscale, Bitonal }

    internal sealed class PageImage
    {
        internal readonly int Width, Height;
        internal readonly float DpiX, DpiY;
        /// <summary>Pixels as 32-bit ARGB, row after row.</summary>
        internal readonly int[] Pixels;
        internal readonly ImageColor Color;

        /// <summary>
        /// A 1 bpp pixel format is bitonal. Other formats say too little (libgdiplus loads most files
        /// as 24 or 32 bpp), so the pixels tell: all grey is Grayscale, only black and white is Bitonal.
        /// The resolution is rounded to whole dpi (PNG stores it per metre); a missing one is taken as 200 dpi.
        /// </summary>
        internal PageImage(string fileName)
        {
            using (Bitmap bitmap = new Bitmap(fileName))
            {
                Width = bitmap.Width;
                Height = bitmap.Height;
                DpiX = 0 < bitmap.HorizontalResolution ? (float)Math.Round(bitmap.HorizontalResolution) : 200;
                DpiY = 0 < bitmap.VerticalResolution ? (float)Math.Round(bitmap.VerticalResolution) : 200;
                Pixels = new int[Width * Height];
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < Height; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, Pixels, y * Width, Width);
                bitmap.UnlockBits(data);
                bool bitonal = bitmap.PixelFormat == PixelFormat.Format1bppIndexed, grey = true;
                for (int i = 0; i < Pixels.Length && grey && !bitonal; i++)
                    grey = Red(Pixels[i]) == Green(Pixels[i]) && Green(Pixels[i]) == Blue(Pixels[i]);
                if (grey && !bitonal)
                {
                    bitonal = true;
                    for (int i = 0; i < Pixels.Length && bitonal; i++)
                        bitonal = Red(Pixels[i]) == 0 || Red(Pixels[i]) == 255;
                }
                Color = bitonal ? ImageColor.Bitonal : grey ? ImageColor.Grayscale : ImageColor.Color;
            }
        }

        internal static int Red(int argb) { return (argb >> 16) & 0xFF; }
        internal static int Green(int argb) { return (argb >> 8) & 0xFF; }
        internal static int Blue(int argb) { return argb & 0xFF; }
    }
}
