/*
 * Produces a 24-bit RGB copy of an image shrunk by one of four fixed factors chosen by index. The
 * resolution is scaled by the same factor, so the physical size stays about the same.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace AllaRa.CB_Exporter.Image.TIF
{
    class Img
    {
        internal static System.Drawing.Image ResizedImage(System.Drawing.Image image, int scale)
        {
            float scaleFactor = 1.0F;
            // Any index other than 0 to 3 keeps the factor at 1.
            switch ( scale )
            {
                case 0: scaleFactor = 1.0F;         break;
                case 1: scaleFactor = 3.0F / 4.0F;  break;
                case 2: scaleFactor = 2.0F / 3.0F;  break;
                case 3: scaleFactor = 1.0F / 2.0F;  break;
            }
            // Adding 0.5 before truncation rounds to nearest: a 2550-pixel width at index 1 gives
            // 1912.5 + 0.5, so 1913.
            Bitmap resizedImage = new Bitmap((int)(image.Width * scaleFactor + 0.5), (int)(image.Height * scaleFactor + 0.5), PixelFormat.Format24bppRgb);
            resizedImage.SetResolution((int)(image.HorizontalResolution * scaleFactor + 0.5), (int)(image.VerticalResolution * scaleFactor + 0.5));
            using (Graphics graph = System.Drawing.Graphics.FromImage(resizedImage))
            {
                graph.DrawImage(image, new Rectangle(0,0,resizedImage.Width, resizedImage.Height), 0, 0, image.Width, image.Height,  GraphicsUnit.Pixel);
            }
            return resizedImage;
        }
    }
}
