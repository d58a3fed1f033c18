using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;
using Kofax.Eclipse.Base;
using LibTiff = BitMiracle.LibTiff.Classic.Tiff;

namespace GALRANIA.Common
{
  /// <summary>
  /// IDocument decorator for demonstration mode: every page image gets the demo stamp drawn on
  /// it. The host's page files are left as they are; each stamped page is a new file in the temp
  /// directory.
  /// </summary>
  internal class StampedDocument : IDocument
  {
    private readonly IDocument m_Document;
    private readonly IPage[] m_Page;

    internal StampedDocument(IDocument document)
    {
      m_Document = document;

      // Pages are stamped once, 1-based from the source, and held for the wrapper's lifetime.
      m_Page = new IPage[document.PageCount];
      Bitmap stamp = CommonRes.DemoStamp;
      for (int i = 0; i < m_Page.Length; i++)
      {
        IPage page = document.GetPage(i + 1);
        string stampedFileName = TempDirectory.NewShortFileName(".TIF");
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
          WriteTiff(stamped, stampedFileName);
        }
        m_Page[i] = new ImageFilePage(page, stampedFileName);
      }
    }

    /// <summary>
    /// An uncompressed RGB TIFF with the bitmap's resolution (GDI+ under Mono writes no
    /// resolution into its PNG or TIFF files).
    /// </summary>
    private static void WriteTiff(Bitmap bitmap, string fileName)
    {
      using (LibTiff tiff = LibTiff.Open(fileName, "w"))
      {
        tiff.SetField(TiffTag.IMAGEWIDTH, bitmap.Width);
        tiff.SetField(TiffTag.IMAGELENGTH, bitmap.Height);
        tiff.SetField(TiffTag.ROWSPERSTRIP, bitmap.Height);
        tiff.SetField(TiffTag.XRESOLUTION, bitmap.HorizontalResolution);
        tiff.SetField(TiffTag.YRESOLUTION, bitmap.VerticalResolution);
        tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
        tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
        tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
        tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
        tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
        tiff.SetField(TiffTag.COMPRESSION, Compression.NONE);
        BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
        byte[] row = new byte[bitmap.Width * 3];
        for (int y = 0; y < bitmap.Height; y++)
        {
          // GDI+ keeps each pixel as blue, green, red.
          Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
          for (int x = 0; x < row.Length; x += 3)
          {
            byte blue = row[x];
            row[x] = row[x + 2];
            row[x + 2] = blue;
          }
          tiff.WriteScanline(row, y);
        }
        bitmap.UnlockBits(data);
      }
    }

    #region IDocument Members

    public int Number
    {
      get
      {
        return m_Document.Number;
      }
    }

    public System.DateTime CreationDateTime
    {
      get
      {
        return m_Document.CreationDateTime;
      }
    }

    public int IndexDataCount
    {
      get
      {
        return m_Document.IndexDataCount;
      }
    }

    public System.Guid GetIndexDataId(int position)
    {
      return m_Document.GetIndexDataId(position);
    }

    public string GetIndexDataLabel(int position)
    {
      return m_Document.GetIndexDataLabel(position);
    }

    public string GetIndexDataValue(int position)
    {
      return m_Document.GetIndexDataValue(position);
    }

    public string GetIndexDataValue(string label)
    {
      return m_Document.GetIndexDataValue(label);
    }

    public int PageCount
    {
      get
      {
        return m_Page.Length;
      }
    }

    /// <summary>
    /// pageNumber is 1-based, as in the wrapped document.
    /// </summary>
    public IPage GetPage(int pageNumber)
    {
      return m_Page[pageNumber - 1];
    }

    #endregion

  }
}
