using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AllaRa.CB_Exporter;
using AllaRa.CB_Exporter.Image.PDF;
using DevExpress.XtraEditors;
using GALRANIA.Common.PdfLib;
using HostExporters;
using Kofax.Eclipse.Base;
using Kofax.Eclipse.JobsManagement;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Image file exporters set up through their own dialogs, as the main dialog's Setup… does.</summary>
    internal static class ImageFiles
    {
        /// <summary>
        /// A batch (Batches.Create) whose documents also have the index fields Topic ("Topic D") and
        /// Tags ("tags D"); the setup dialogs list the fields as "", Invoice, Customer, Topic, Tags.
        /// </summary>
        internal static string Batch(int documents, int pages)
        {
            string folder = Batches.Create("B", documents, pages);
            File.AppendAllLines(Path.Combine(folder, "fields.txt"), new[] { "Topic", "Tags" });
            for (int d = 1; d <= documents; d++)
                File.AppendAllLines(Path.Combine(folder, "doc" + d.ToString("D2"), "values.txt"), new[] { "Topic " + d, "tags " + d });
            return folder;
        }

        /// <summary>
        /// Sets the exporter up for the batch's job (Exporters.Setup) and makes it the settings'
        /// image file type.
        /// </summary>
        internal static void Setup<T>(ICBExporter exporter, FolderSettings settings, string batchFolder, Action<T> act) where T : Form
        {
            Exporters.Setup(settings, exporter, act, batchFolder);
            settings.ImageFileType = exporter.Id;
        }

        internal static void Select(Form dialog, string name, int index)
        {
            Dialogs.Find<ComboBoxEdit>(dialog, name).SelectedIndex = index;
        }

        internal static void Check(Form dialog, string name, bool value)
        {
            Dialogs.Find<CheckEdit>(dialog, name).Checked = value;
        }

        internal static void Ok(Form dialog)
        {
            Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
        }

        /// <summary>A PDF's bytes as text, one character a byte.</summary>
        internal static string Text(string file)
        {
            return Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file));
        }

        /// <summary>The XMP metadata that the PDF's catalog refers to, as poppler's pdfinfo reads it; empty without.</summary>
        internal static string Metadata(string file)
        {
            var start = new System.Diagnostics.ProcessStartInfo("pdfinfo", "-meta \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = System.Diagnostics.Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                int xmp = output.IndexOf("<?xpacket", StringComparison.Ordinal);
                return xmp < 0 ? string.Empty : output.Substring(xmp);
            }
        }

        /// <summary>The page objects of a PDF in page order, as "N 0 R".</summary>
        internal static string[] Pages(string pdf)
        {
            return Regex.Matches(Regex.Match(pdf, @"/Kids\s*\[([^\]]*)\]").Groups[1].Value, @"\d+ \d+ R").Cast<Match>().Select(m => m.Value).ToArray();
        }
    }

    public class PdfImageFileTests
    {
        [Fact]
        public void PdfPerDocumentCarriesIndexFieldsAndReaderOptions()
        {
            string folder = Servers.NewFolder();
            string batch = ImageFiles.Batch(2, 2);
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            ImageFiles.Setup<CB_Exporter.Image.PDF.SetupDialog>(new ExporterImagePdf(), settings, batch, d =>
            {
                ImageFiles.Select(d, "lstFlavour", 0); // PDF
                ImageFiles.Select(d, "lstTitle", 1);
                ImageFiles.Select(d, "lstAuthor", 2);
                ImageFiles.Select(d, "lstSubject", 3);
                ImageFiles.Select(d, "lstKeywords", 4);
                ImageFiles.Check(d, "chkResizeToPage", true);
                ImageFiles.Check(d, "chkCenter", true);
                ImageFiles.Check(d, "chkShowMenuBar", false);
                ImageFiles.Check(d, "chkShowToolBars", false);
                ImageFiles.Check(d, "chkShowWindowControls", false);
                ImageFiles.Select(d, "lstNavigation", 1); // Show Pages
                Dialogs.Find<TextEdit>(d, "txtStartPage").Text = "2";
                ImageFiles.Select(d, "lstPageLayout", 2); // Single Page Continuous
                ImageFiles.Select(d, "lstMagnification", 3); // Fit Width
                ImageFiles.Ok(d);
            });
            Host.Release(Settings.Save(settings), batch);

            for (int d = 1; d <= 2; d++)
            {
                string pdf = ImageFiles.Text(Path.Combine(folder, "B", "0000000" + d + ".PDF"));
                foreach (string entry in new[] { "/Title (INV100" + d + ")", "/Author (Customer " + d + ")", "/Subject (Topic " + d + ")", "/Keywords (tags " + d + ")",
                    "/PageMode /UseThumbs", "/PageLayout /OneColumn", "/OpenAction [" + ImageFiles.Pages(pdf)[1] + " /FitH 0]",
                    "/FitWindow true", "/CenterWindow true", "/DisplayDocTitle true", "/HideMenubar true", "/HideToolbar true", "/HideWindowUI true" })
                    Assert.Contains(entry, pdf);
                Assert.DoesNotContain("/Outlines", pdf);
                // The converter's PDF/A metadata is dropped from the plain PDF.
                Assert.Equal(string.Empty, ImageFiles.Metadata(Path.Combine(folder, "B", "0000000" + d + ".PDF")));
            }
        }

        [Fact]
        public void PdfPerBatchHasABookmarkPerDocumentFromAnIndexField()
        {
            string folder = Servers.NewFolder();
            string batch = ImageFiles.Batch(2, 2);
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            settings.ImageFileLevel = FolderSettings.ImageLevel.Batch;
            settings.ImageFileName = "<BatchName><FileTypeExtension>";
            ImageFiles.Setup<CB_Exporter.Image.PDF.SetupDialog>(new ExporterImagePdf(), settings, batch, d =>
            {
                ImageFiles.Select(d, "lstFlavour", 1); // PDF/A
                ImageFiles.Select(d, "lstTitle", 1);
                ImageFiles.Select(d, "lstBookmarks", 1);
                ImageFiles.Check(d, "chkFullScreen", true);
                ImageFiles.Select(d, "lstNavigation", 2); // Show Bookmarks
                ImageFiles.Select(d, "lstPageLayout", 6); // Two-Up Continuous (Cover Page)
                ImageFiles.Select(d, "lstMagnification", 8); // 75%
                ImageFiles.Ok(d);
            });
            Host.Release(Settings.Save(settings), batch);

            Assert.Equal(new[] { "B.PDF" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            string pdf = ImageFiles.Text(Path.Combine(folder, "B.PDF"));
            string[] pages = ImageFiles.Pages(pdf);
            Assert.Equal(4, pages.Length);
            foreach (string entry in new[] { "/Title (INV1001)", "/PageMode /FullScreen", "/NonFullScreenPageMode /UseOutlines", "/PageLayout /TwoColumnRight",
                "/OpenAction [" + pages[0] + " /XYZ 0 0 .75]", "/Count 2",
                "/Title (INV1001)\r/Dest [" + pages[0] + " /XYZ null null null]", "/Title (INV1002)\r/Dest [" + pages[2] + " /XYZ null null null]" })
                Assert.Contains(entry, pdf);
            Assert.Matches(@"/Outlines \d+ 0 R", pdf);
            // The metadata that the PDF/A converter wrote is rewritten with the title, as PDF/A-1b.
            string xmp = ImageFiles.Metadata(Path.Combine(folder, "B.PDF"));
            Assert.Contains("<rdf:li xml:lang=\"x-default\">INV1001</rdf:li>", xmp);
            Assert.Contains("<pdfaid:part>1</pdfaid:part>", xmp);
            Assert.Contains("<pdfaid:conformance>B</pdfaid:conformance>", xmp);
        }

        [Fact]
        public void SetupOfAStoredConverterTheHostLacksOpensNothing()
        {
            var settings = Settings.For(Destination.Protocol.Ftp, Servers.NewFolder());
            var exporter = new ExporterImagePdf();
            var stored = new MemoryStream();
            CB_Exporter.Image.PDF.Settings.Serialize(stored, new PdfSettings { Flavour = Guid.NewGuid() });
            settings.ExporterSettings[exporter.Id] = stored.ToArray();
            Exception setup = null;
            ImageFiles.Setup<CB_Exporter.Image.PDF.SetupDialog>(exporter, settings, ImageFiles.Batch(1, 1), d =>
            {
                // No converter is selected: its Setup… has none to set up.
                setup = Record.Exception(() => Dialogs.Find<SimpleButton>(d, "btnFileType").PerformClick());
                ImageFiles.Ok(d);
            });
            Assert.Null(setup);
        }

        [Fact]
        public void ABatchStopsWhenTheHostLacksTheChosenPdfConverter()
        {
            string batch = Batches.Create("B", 1, 1);
            foreach (var flavour in new[] { new { Id = "{2b1f36cb-d295-45c4-85cb-11d743dfdbe4}", Error = "Unable to find image converter." },
                new { Id = "{b8ed3080-72c5-4f2b-976d-3629dd70cd48}", Error = "PDF converter not found." } })
            {
                var stored = new MemoryStream();
                CB_Exporter.Image.PDF.Settings.Serialize(stored, new PdfSettings { Flavour = new Guid(flavour.Id) });
                var exporter = new ExporterImagePdf();
                exporter.DeserializeSettings(new MemoryStream(stored.ToArray()));
                // The "PDF" converter needs the PDF/A one beside it; "PDF/A" needs itself.
                var exporters = new List<IExporter> { new PdfConverter() };
                Exception e = Assert.ThrowsAny<Exception>(() => exporter.StartBatch(new DiskBatch(batch), exporters, new Dictionary<string, string>(),
                    Exporters.Application, DateTime.Now, "/", "", ""));
                Assert.Equal(flavour.Error, e.Message);
            }
        }
    }
}
