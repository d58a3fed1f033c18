/*
 * Drives the TIFF image exporter end to end: SetUp sets the format and scale radio groups in its
 * setup dialog, and the host releases a batch to an FTP folder. Pages then reads every directory
 * of each resulting TIFF back through LibTiff as a size, compression and resolution string.
 * Expected sizes are worked out from the 850 x 1100 page images. Expected resolutions come from
 * Dpi, so the checks follow whatever resolution the host reads from the source PNG.
 */
using System;
using System.IO;
using System.Linq;
using AllaRa.CB_Exporter.Image.TIF;
using BitMiracle.LibTiff.Classic;
using DevExpress.XtraEditors;
using Xunit;

namespace AllaRa.Tests
{
    public class TiffImageFileTests
    {
        /// <summary>Sets the TIFF format and scale (radio indexes) in the TIFF setup; gives whether Scale was enabled.</summary>
        private static bool SetUp(FolderSettings settings, string batch, int format, int scale)
        {
            // Read inside the callback while the dialog is open, because radScale is only
            // reachable there. SetUp returns it so a test can assert whether the chosen format
            // offers a scale.
            bool scaleEnabled = false;
            ImageFiles.Setup<CB_Exporter.Image.TIF.SetupDialog>(new ExporterImageTif(), settings, batch, d =>
            {
                Dialogs.Find<RadioGroup>(d, "radFormat").SelectedIndex = format;
                Dialogs.Find<RadioGroup>(d, "radScale").SelectedIndex = scale;
                scaleEnabled = Dialogs.Find<RadioGroup>(d, "radScale").Enabled;
                ImageFiles.Ok(d);
            });
            return scaleEnabled;
        }

        /// <summary>Each page of a TIFF file as "width x height compression dpi".</summary>
        private static string[] Pages(string file)
        {
            using (Tiff tiff = Tiff.Open(file, "r"))
                return Enumerable.Range(0, tiff.NumberOfDirectories()).Select(n =>
                {
                    // Each directory is one page, and the field lookups below read the page
                    // selected here, so this line must come first.
                    tiff.SetDirectory((short)n);
                    // Casting to Compression prints the LibTiff enum name, such as LZW or NONE.
                    // The X resolution is rounded, so a value like 64.0 prints as 64.
                    return string.Format("{0}x{1} {2} {3}", tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt(), tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt(),
                        (Compression)tiff.GetField(TiffTag.COMPRESSION)[0].ToInt(), Math.Round(tiff.GetField(TiffTag.XRESOLUTION)[0].ToFloat()));
                }).ToArray();
        }

        /// <summary>The resolution of the batch's page images as the host reads them (GDI+ under Mono writes none into a PNG: 96).</summary>
        private static double Dpi(string batch)
        {
            using (var image = System.Drawing.Image.FromFile(Directory.GetFiles(Path.Combine(batch, "doc01"), "*.png")[0]))
                return Math.Round(image.HorizontalResolution);
        }

        [Fact]
        public void LzwTiffPerDocumentAtTwoThirds()
        {
            string folder = Servers.NewFolder();
            string batch = Batches.Create("B", 2, 2);
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            // The format and scale indexes are the ones whose output the assertions below check:
            // LZW at two thirds. True means the scale group stays enabled for that format.
            Assert.True(SetUp(settings, batch, 3, 2));
            Host.Release(Settings.Save(settings), batch);

            // 850 x 1100 pixels become 567 x 733, the resolution two thirds.
            string page = "567x733 LZW " + Math.Round(Dpi(batch) * 2 / 3);
            // Per-document files are named by the document number padded to eight digits,
            // 00000001.TIF and 00000002.TIF, in a folder named after batch B. The assertion
            // expects two pages in each.
            for (int d = 1; d <= 2; d++)
                Assert.Equal(new[] { page, page }, Pages(Path.Combine(folder, "B", "0000000" + d + ".TIF")));
        }

        [Fact]
        public void UncompressedTiffPerBatchAtThreeQuarters()
        {
            string folder = Servers.NewFolder();
            string batch = Batches.Create("B", 2, 2);
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            settings.ImageFileLevel = FolderSettings.ImageLevel.Batch;
            settings.ImageFileName = "<BatchName><FileTypeExtension>";
            Assert.True(SetUp(settings, batch, 2, 1));
            Host.Release(Settings.Save(settings), batch);

            Assert.Equal(new[] { "B.TIF" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            // Three quarters of 850 x 1100 is 637.5 x 825, which is expected as 638 x 825. With a
            // host resolution of 96 the expected resolution is 72. All four pages are in the one
            // batch file.
            Assert.Equal(Enumerable.Repeat("638x825 NONE " + Math.Round(Dpi(batch) * 3 / 4), 4), Pages(Path.Combine(folder, "B.TIF")));
        }

        [Fact]
        public void KofaxTiffPerBatchComesFromTheHostsConverterAtFullSize()
        {
            string folder = Servers.NewFolder();
            string batch = Batches.Create("B", 2, 2);
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            settings.ImageFileLevel = FolderSettings.ImageLevel.Batch;
            settings.ImageFileName = "<BatchName><FileTypeExtension>";
            // The host's converters have no scale: the dialog offers none.
            Assert.False(SetUp(settings, batch, 0, 3));
            Host.Release(Settings.Save(settings), batch);

            // Dpi is already rounded, so no rounding is needed here: the pages keep the source's
            // size and resolution.
            Assert.Equal(Enumerable.Repeat("850x1100 JPEG " + Dpi(batch), 4), Pages(Path.Combine(folder, "B.TIF")));
        }

        [Fact]
        public void AFormatWhoseConverterIsMissingIsRefused()
        {
            Guid missing = Guid.NewGuid();
            // A freshly made Guid matches no converter, and the thrown message carries it after
            // the fixed text.
            Assert.Equal("Exporter not found: " + missing, Assert.ThrowsAny<Exception>(() => ExporterImageTif.LoadDocumentConverter(missing)).Message);
        }
    }
}
