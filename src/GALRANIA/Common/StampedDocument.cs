using System.Drawing;
using System.Drawing.Imaging;
using Kofax.Eclipse.Base;

namespace GALRANIA.Common
{
  /// <summary>
  /// IDocument decorator for demonstration mode: every page image gets the demo stamp drawn on
  /// it. The host's page files are left as they are.
  /// </summary>
  internal class StampedDocument : ImageFileDocument
  {
    internal StampedDocument(IDocument document)
      : base(document, Stamp)
    {
    }

    /// <summary>
    /// An uncompressed RGB TIFF of the page with the stamp (GDI+ under Mono writes no resolution
    /// into its PNG or TIFF files).
    /// </summary>
    private static void Stamp(IPage page, string stampedFileName)
    {
      Bitmap stamp = CommonRes.DemoStamp;
      using (Image image = Image.FromFile(page.OutputFileName))
      using (Bitmap stamped = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb))
      {
        // The page keeps its resolution, where its file gives one.
        if (0 < image.HorizontalResolution && 0 < image.VerticalResolution) stamped.SetResolution(image.HorizontalResolution, image.VerticalResolution);
        using (Graphics graphics = Graphics.FromImage(stamped))
        {
          graphics.DrawImage(image, 0, 0, image.Width, image.Height);
          // The stamp spans half the page width, keeps its proportions and sits in the middle.
          int width = image.Width / 2;
          int height = stamp.Height * width / stamp.Width;
          graphics.DrawImage(stamp, (image.Width - width) / 2, (image.Height - height) / 2, width, height);
        }
        stamped.SaveTiff(stampedFileName, false, EncoderValue.CompressionNone);
      }
    }
  }
}
