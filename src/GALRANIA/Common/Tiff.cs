/*
 * Reads the first image of a file and gives its size in pixels and inches, its colour mode, a 24
 * bpp bitmap, and compressed data ready for a PDF image. Each read tries LibTiff first and falls
 * back to System.Drawing when LibTiff.Open returns null; the constructor and Raster make this
 * choice separately. Sizes and colour mode are fixed at construction. Bitmap and StripDataForPdf
 * both start from Raster's pixel array, so the file must still be there and unchanged when they
 * are used. The instance owns the bitmap it caches until it is disposed or replaced.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;
using LibTiff = BitMiracle.LibTiff.Classic.Tiff;

namespace GALRANIA.Common
{
  /// <summary>
  /// The first page of an image file: a TIFF of any compression LibTiff reads (JPEG and CCITT
  /// G4 included), else any image System.Drawing reads. The file is read again for each of
  /// Bitmap and StripDataForPdf; the constructor only reads sizes and colour mode.
  /// </summary>
  internal class Tiff
  {
    private readonly string m_FileName;
    private readonly SizeF m_SizeIn;
    private readonly Size m_SizePx;
    private readonly BitmapExt.ColorMode m_ColorMode;
    private Bitmap m_Bitmap;

    internal Tiff(string fileName)
    {
      m_FileName = fileName;
      using (LibTiff tiff = LibTiff.Open(fileName, "r"))
      {
        if (null != tiff)
        {
          // Width and length are read with GetField, not the defaulted form, since every TIFF has
          // to carry them.
          m_SizePx = new Size(tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt(),
            tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt());
          // GetFieldDefaulted gives the TIFF default when a tag is missing; the null checks fall
          // back to 1 bit and 1 sample.
          FieldValue[] value = tiff.GetFieldDefaulted(TiffTag.BITSPERSAMPLE);
          int bitsPerSample = null == value ? 1 : value[0].ToInt();
          value = tiff.GetFieldDefaulted(TiffTag.SAMPLESPERPIXEL);
          int samplesPerPixel = null == value ? 1 : value[0].ToInt();
          value = tiff.GetField(TiffTag.PHOTOMETRIC);
          bool palette = null != value && Photometric.PALETTE == (Photometric)value[0].ToInt();
          // For example, 1 bit and 1 sample gives Bw, and 8 bits with 1 sample and no palette
          // gives Grayscale. 2 samples (grey with alpha) also gives Grayscale, since 3 > 2. A
          // palette, even an all-grey one, or 3 or more samples gives Color.
          m_ColorMode = 1 == bitsPerSample && 1 == samplesPerPixel ? BitmapExt.ColorMode.Bw :
            (!palette && 3 > samplesPerPixel ? BitmapExt.ColorMode.Grayscale : BitmapExt.ColorMode.Color);

          // Without a resolution the page is taken at 72 dpi.
          float xDpi = 72, yDpi = 72;
          FieldValue[] xValue = tiff.GetField(TiffTag.XRESOLUTION);
          FieldValue[] yValue = tiff.GetField(TiffTag.YRESOLUTION);
          if (null != xValue && null != yValue && 0 < xValue[0].ToFloat() && 0 < yValue[0].ToFloat())
          {
            value = tiff.GetFieldDefaulted(TiffTag.RESOLUTIONUNIT);
            // A resolution in pixels per centimetre becomes dots per inch, so 118.11 becomes 300.
            // Inch and no unit are both taken as per inch.
            float perInch = null != value && ResUnit.CENTIMETER == (ResUnit)value[0].ToInt() ? 2.54F : 1F;
            xDpi = xValue[0].ToFloat() * perInch;
            yDpi = yValue[0].ToFloat() * perInch;
          }
          // For example, 2480 pixels at 300 dpi is 8.27 inches.
          m_SizeIn = new SizeF(m_SizePx.Width / xDpi, m_SizePx.Height / yDpi);
          return;
        }
      }
      // Reading all the bytes first means no file handle stays open on the image file.
      using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(fileName))))
      {
        m_SizePx = image.Size;
        m_SizeIn = new SizeF(image.Width / image.HorizontalResolution, image.Height / image.VerticalResolution);
        // Only 1 bpp indexed counts as Bw and only 16 bpp grey as Grayscale; every other format
        // starts as Color.
        m_ColorMode = PixelFormat.Format1bppIndexed == image.PixelFormat ? BitmapExt.ColorMode.Bw :
          (PixelFormat.Format16bppGrayScale == image.PixelFormat ? BitmapExt.ColorMode.Grayscale :
          BitmapExt.ColorMode.Color);
        // An 8 bpp palette is Grayscale only when every entry has equal red, green and blue; one
        // coloured entry makes the whole page Color.
        if (PixelFormat.Format8bppIndexed == image.PixelFormat)
        {
          m_ColorMode = BitmapExt.ColorMode.Grayscale;
          foreach (Color color in image.Palette.Entries)
          {
            if (color.R != color.G || color.G != color.B)
            {
              m_ColorMode = BitmapExt.ColorMode.Color;
            }
          }
        }
      }
    }

    #region Properties

    /// <summary>
    /// Size of the page in inches, from its resolution.
    /// </summary>
    internal SizeF SizeIn
    {
      get { return m_SizeIn; }
    }

    internal Size SizePx
    {
      get { return m_SizePx; }
    }

    internal BitmapExt.ColorMode ColorMode
    {
      get { return m_ColorMode; }
    }

    /// <summary>
    /// The page as a 24 bpp bitmap with the page's resolution, made on first use. Setting another
    /// bitmap disposes the one held.
    /// </summary>
    internal Bitmap Bitmap
    {
      get
      {
        // The first get reads and decodes the file again; later gets return the same object.
        if (null == m_Bitmap)
        {
          m_Bitmap = NewBitmap(Raster());
        }
        return m_Bitmap;
      }
      set
      {
        // Setting the bitmap already held keeps it alive. Setting another one disposes the old
        // bitmap, so callers must not keep using it. Setting null means the next get builds a
        // fresh bitmap.
        if (!ReferenceEquals(value, m_Bitmap))
        {
          DisposeBitmap();
        }
        m_Bitmap = value;
      }
    }

    internal void DisposeBitmap()
    {
      if (null != m_Bitmap)
      {
        m_Bitmap.Dispose();
        m_Bitmap = null;
      }
    }

    /// <summary>
    /// The page's image data as a PDF image XObject stream takes it: a baseline JPEG (DCTDecode)
    /// with 3 components (YCbCr, for DeviceRGB) for Color and 1 component for Grayscale;
    /// CCITT group 4 data (CCITTFaxDecode, K -1, BlackIs1 false, SizePx columns and rows) for Bw,
    /// where a pixel darker than mid-grey is black.
    /// </summary>
    internal byte[] StripDataForPdf
    {
      get
      {
        int width = m_SizePx.Width;
        int height = m_SizePx.Height;
        int[] raster = Raster();
        byte[] tiffBytes;
        using (MemoryStream output = new MemoryStream())
        {
          // The page is encoded as a TIFF in memory only to get the encoder's compressed strip;
          // the TIFF wrapper is discarded afterwards.
          using (LibTiff tiff = LibTiff.ClientOpen("StripDataForPdf", "w", output, new TiffStream()))
          {
            tiff.SetField(TiffTag.IMAGEWIDTH, width);
            tiff.SetField(TiffTag.IMAGELENGTH, height);
            // One strip holds the whole page.
            tiff.SetField(TiffTag.ROWSPERSTRIP, height);
            tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
            byte[] line;
            switch (m_ColorMode)
            {
              case BitmapExt.ColorMode.Bw:
                tiff.SetField(TiffTag.BITSPERSAMPLE, 1);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                // Set bits are black; the encoder codes the clear bits as white runs.
                tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISWHITE);
                // With MSB2LSB the leftmost pixel of each byte is the high bit, which is the bit
                // order the packing loop below uses.
                tiff.SetField(TiffTag.FILLORDER, FillOrder.MSB2LSB);
                tiff.SetField(TiffTag.COMPRESSION, Compression.CCITTFAX4);
                // Each row is padded to whole bytes. For example, a width of 1700 needs 213 bytes,
                // and the last 4 bits stay clear, which means white.
                line = new byte[(width + 7) / 8];
                break;
              case BitmapExt.ColorMode.Grayscale:
                tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                tiff.SetField(TiffTag.COMPRESSION, Compression.JPEG);
                // No shared tables: the strip is then a complete JPEG stream.
                tiff.SetField(TiffTag.JPEGTABLESMODE, 0);
                line = new byte[width];
                break;
              default:
                tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
                tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.YCBCR);
                tiff.SetField(TiffTag.COMPRESSION, Compression.JPEG);
                // JPEGCOLORMODE RGB makes the codec take RGB scanlines and convert them to YCbCr
                // itself, so each line below holds R, G, B triples.
                tiff.SetField(TiffTag.JPEGCOLORMODE, JpegColorMode.RGB);
                tiff.SetField(TiffTag.JPEGTABLESMODE, 0);
                line = new byte[width * 3];
                break;
            }
            for (int y = 0; y < height; y++)
            {
              switch (m_ColorMode)
              {
                case BitmapExt.ColorMode.Bw:
                  // The line is cleared for each row because the loop only ORs black bits into it.
                  Array.Clear(line, 0, line.Length);
                  for (int x = 0; x < width; x++)
                  {
                    // For example, a pixel of (100, 100, 100) has grey 100 and turns black, while
                    // (200, 200, 200) stays white.
                    if (128 > Gray(raster[y * width + x]))
                    {
                      // For example, x = 10 sets mask 0x80 >> 2 = 0x20 in byte 1.
                      line[x >> 3] |= (byte)(0x80 >> (x & 7));
                    }
                  }
                  break;
                case BitmapExt.ColorMode.Grayscale:
                  for (int x = 0; x < width; x++)
                  {
                    line[x] = Gray(raster[y * width + x]);
                  }
                  break;
                default:
                  for (int x = 0; x < width; x++)
                  {
                    int rgba = raster[y * width + x];
                    // Raster puts red in the low byte, so the bytes go out as R, G, B.
                    line[3 * x] = (byte)rgba;
                    line[3 * x + 1] = (byte)(rgba >> 8);
                    line[3 * x + 2] = (byte)(rgba >> 16);
                  }
                  break;
              }
              tiff.WriteScanline(line, y);
            }
          }
          // This runs only after the writer has been disposed, so the data LibTiff writes on
          // closing is in the stream before it is copied.
          tiffBytes = output.ToArray();
        }
        using (LibTiff tiff = LibTiff.ClientOpen("StripDataForPdf", "r", new MemoryStream(tiffBytes), new TiffStream()))
        {
          // Strip 0 is the whole page because ROWSPERSTRIP equals the height. Reading it raw
          // leaves the data compressed for the PDF filter to decode.
          byte[] strip = new byte[tiff.RawStripSize(0)];
          tiff.ReadRawStrip(0, strip, 0, strip.Length);
          return strip;
        }
      }
    }

    #endregion

    #region Pixels

    /// <summary>
    /// The page's pixels from the top left, one int each with red in the low byte, then green and
    /// blue (LibTiff's RGBA order).
    /// </summary>
    private int[] Raster()
    {
      int width = m_SizePx.Width;
      int height = m_SizePx.Height;
      int[] raster = new int[width * height];
      using (LibTiff tiff = LibTiff.Open(m_FileName, "r"))
      {
        if (null != tiff)
        {
          // TOPLEFT returns the rows from the top down; a failed read throws instead of returning
          // a blank raster.
          if (!tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
          {
            throw new Exception(string.Format("Can't read the image of {0}.", m_FileName));
          }
          return raster;
        }
      }
      // The image is drawn onto a white 32 bpp ARGB bitmap so any pixel format is converted and
      // transparent areas come out white. Passing the width and height keeps one pixel per pixel,
      // whatever resolution the file gives.
      using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(m_FileName))))
      using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
      {
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
          graphics.Clear(Color.White);
          graphics.DrawImage(image, 0, 0, width, height);
        }
        BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height),
          ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
        try
        {
          for (int y = 0; y < height; y++)
          {
            // Each row is copied from its own Stride offset into a packed run of width ints.
            Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), raster, y * width, width);
          }
        }
        finally
        {
          bitmap.UnlockBits(data);
        }
      }
      // Blue is in the low byte there: swap it with red.
      for (int i = 0; i < raster.Length; i++)
      {
        int argb = raster[i];
        // For example, 0xFF112233 (red 0x11, green 0x22, blue 0x33) becomes 0xFF332211.
        raster[i] = (int)((argb & 0xFF00FF00) | ((argb >> 16) & 0xFF) | ((argb & 0xFF) << 16));
      }
      return raster;
    }

    private Bitmap NewBitmap(int[] raster)
    {
      int width = m_SizePx.Width;
      int height = m_SizePx.Height;
      Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
      // Pixels divided by inches gives the original resolution back, so a 300 dpi page stays 300
      // dpi.
      bitmap.SetResolution(width / m_SizeIn.Width, height / m_SizeIn.Height);
      BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height),
        ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
      try
      {
        // The line is Stride bytes long because 24 bpp rows are padded to a multiple of 4. For
        // example, width 1001 gives 3003 bytes of pixels and a Stride of 3004; the pad byte stays
        // zero.
        byte[] line = new byte[data.Stride];
        for (int y = 0; y < height; y++)
        {
          for (int x = 0; x < width; x++)
          {
            int rgba = raster[y * width + x];
            // GDI+ keeps a 24 bpp pixel in memory as blue, green, red, so blue comes from the high
            // byte first.
            line[3 * x] = (byte)(rgba >> 16);
            line[3 * x + 1] = (byte)(rgba >> 8);
            line[3 * x + 2] = (byte)rgba;
          }
          Marshal.Copy(line, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), line.Length);
        }
      }
      finally
      {
        bitmap.UnlockBits(data);
      }
      return bitmap;
    }

    private static byte Gray(int rgba)
    {
      // Luma is weighted 0.299, 0.587 and 0.114 in thousandths. The weights add up to 1000, so
      // white gives exactly 255, and pure red (255, 0, 0) gives 76.
      return (byte)((299 * (rgba & 0xFF) + 587 * ((rgba >> 8) & 0xFF) + 114 * ((rgba >> 16) & 0xFF)) / 1000);
    }

    #endregion
  }
}
