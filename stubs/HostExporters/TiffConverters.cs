// Stand-in for the capture host's exporters: the TIFF converters that the connector finds by GUID
// (the file-type converter for every page, and the TIFF document converters). Colour and grey
// pages are JPEG-compressed (one strip a page holding a complete JPEG stream, YCbCr for colour),
// black and white pages CCITT G4, written with BitMiracle.LibTiff.NET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BitMiracle.LibTiff.Classic;
using Kofax.Eclipse.Base;

namespace HostExporters
{
    /// <summary>TIFF, Technical Note 2: one page's image (IPageOutputConverter) or a multipage TIFF of a document.</summary>
    public class TiffTechNote2Converter : IPageOutputConverter, IDocumentOutputConverter
    {
        public Guid Id { get { return new Guid("{E783CBD1-2BB3-41EA-A725-72DEDF556ABF}"); } }
        public string Name { get { return "TIFF (Technical Note 2)"; } }
        public string Description { get { return "TIFF: JPEG for colour and grey, CCITT G4 for black and white."; } }
        public string DefaultExtension { get { return ".tif"; } }
        public bool IsCustomizable { get { return false; } }
        // No settings.
        public void DeserializeSettings(Stream input) { }
        public void SerializeSettings(Stream output) { }
        public void Setup(IDictionary<string, string> releaseData) { }
        public void Convert(IPage page, string outputFile) { TiffFile.Write(new[] { page.OutputFileName }, outputFile); }
        public void Convert(IDocument document, string outputFile) { TiffFile.Write(TiffFile.Pages(document), outputFile); }
    }

    /// <summary>TIFF in the host's "Kofax" format: here the same compressions as Technical Note 2.</summary>
    public class TiffKofaxConverter : IDocumentOutputConverter
    {
        public Guid Id { get { return new Guid("{DE32AE85-FF8D-42E5-A8E7-D8EF23684E27}"); } }
        public string Name { get { return "TIFF (Kofax)"; } }
        public string Description { get { return "Multipage TIFF: JPEG for colour and grey, CCITT G4 for black and white."; } }
        public string DefaultExtension { get { return ".tif"; } }
        public bool IsCustomizable { get { return false; } }
        public void DeserializeSettings(Stream input) { }
        public void SerializeSettings(Stream output) { }
        public void Setup(IDictionary<string, string> releaseData) { }
        public void Convert(IDocument document, string outputFile) { TiffFile.Write(TiffFile.Pages(document), outputFile); }
    }

    internal static class TiffFile
    {
        internal static IList<string> Pages(IDocument document)
        {
            return Enumerable.Range(1, document.PageCount).Select(n => document.GetPage(n).OutputFileName).ToList();
        }

        internal static void Write(IList<string> imageFiles, string outputFile)
        {
            using (Tiff tiff = Tiff.Open(outputFile, "w"))
            {
                if (tiff == null) throw new IOException("Cannot write " + outputFile);
                for (int p = 0; p < imageFiles.Count; p++)
                {
                    PageImage image = new PageImage(imageFiles[p]);
                    bool bitonal = image.Color == ImageColor.Bitonal, color = image.Color == ImageColor.Color;
                    tiff.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
                    tiff.SetField(TiffTag.PAGENUMBER, p, imageFiles.Count);
                    tiff.SetField(TiffTag.IMAGEWIDTH, image.Width);
                    tiff.SetField(TiffTag.IMAGELENGTH, image.Height);
                    tiff.SetField(TiffTag.ROWSPERSTRIP, image.Height);
                    tiff.SetField(TiffTag.XRESOLUTION, image.DpiX);
                    tiff.SetField(TiffTag.YRESOLUTION, image.DpiY);
                    tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                    tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, color ? 3 : 1);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, bitonal ? 1 : 8);
                    if (bitonal)
                    {
                        tiff.SetField(TiffTag.COMPRESSION, Compression.CCITTFAX4);
                        tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISWHITE);
                    }
                    else
                    {
                        tiff.SetField(TiffTag.COMPRESSION, Compression.JPEG);
                        tiff.SetField(TiffTag.PHOTOMETRIC, color ? Photometric.YCBCR : Photometric.MINISBLACK);
                        tiff.SetField(TiffTag.JPEGQUALITY, 75);
                        // No shared JPEGTables: each strip is a complete JPEG stream.
                        tiff.SetField(TiffTag.JPEGTABLESMODE, 0);
                        if (color) tiff.SetField(TiffTag.JPEGCOLORMODE, JpegColorMode.RGB);
                    }
                    byte[] row = new byte[bitonal ? (image.Width + 7) / 8 : image.Width * (color ? 3 : 1)];
                    for (int y = 0; y < image.Height; y++)
                    {
                        Array.Clear(row, 0, row.Length);
                        for (int x = 0; x < image.Width; x++)
                        {
                            int argb = image.Pixels[y * image.Width + x];
                            if (bitonal)
                            {
                                if (PageImage.Red(argb) < 128) row[x >> 3] |= (byte)(0x80 >> (x & 7));
                            }
                            else if (color)
                            {
                                row[3 * x] = (byte)PageImage.Red(argb);
                                row[3 * x + 1] = (byte)PageImage.Green(argb);
                                row[3 * x + 2] = (byte)PageImage.Blue(argb);
                            }
                            else row[x] = (byte)PageImage.Red(argb);
                        }
                        if (!tiff.WriteScanline(row, y)) throw new IOException("Cannot write " + outputFile);
                    }
                    if (!tiff.WriteDirectory()) throw new IOException("Cannot write " + outputFile);
                }
            }
        }
    }
}
