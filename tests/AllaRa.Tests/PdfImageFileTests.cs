/*
 * ImageFiles gathers helpers that the PDF tests share. It extends a generated batch with two more
 * index fields and drives exporter setup dialogs by control name. It also builds a minimal
 * one-page PDF, and reads PDFs back either as Latin-1 text or through the external pdfinfo tool.
 * PdfImageFileTests set the PDF exporter up through its dialog, release a batch through the host,
 * and search the written file's text for catalog, outline and info entries. Other tests patch a
 * built PDF directly, open setup with stored settings naming an unknown converter, and start a
 * batch whose host offers a single converter.
 */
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
            // The two names are appended after the fields Batches.Create wrote, and each
            // document's values after its own. The Nth name therefore pairs with the Nth value;
            // document 2, in folder doc02, gets Topic 2 and tags 2.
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
            // Once the dialog has run, the exporter's Id is stored as the image file type, so a
            // release of these settings uses this exporter.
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
            // Code page 28591 is ISO-8859-1, which maps each byte 0 to 255 to the character of the
            // same code. Binary streams survive, and string offsets equal byte offsets.
            return Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file));
        }

        /// <summary>The XMP metadata that the PDF's catalog refers to, as poppler's pdfinfo reads it; empty without.</summary>
        internal static string Metadata(string file)
        {
            string output = Info("-meta", file);
            int xmp = output.IndexOf("<?xpacket", StringComparison.Ordinal);
            // Everything before the first xpacket header is dropped; without one the result is
            // empty, which the tests read as no metadata.
            return xmp < 0 ? string.Empty : output.Substring(xmp);
        }

        /// <summary>What poppler's pdfinfo prints of the PDF with the option.</summary>
        internal static string Info(string option, string file)
        {
            // pdfinfo must be found on the PATH. The file name is quoted so a path with spaces
            // stays one argument.
            var start = new System.Diagnostics.ProcessStartInfo("pdfinfo", option + " \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            using (var process = System.Diagnostics.Process.Start(start))
            {
                // Standard output is read to its end before WaitForExit, since waiting first can
                // block once the pipe buffer fills.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>A one-page PDF whose page content is the text given, compressed.</summary>
        internal static byte[] MinimalPdf(string content)
        {
            var packed = new MemoryStream();
            // DeflateStream writes raw deflate data, so the two-byte zlib header that FlateDecode
            // reads is written first. leaveOpen true keeps packed usable after the deflate stream
            // is disposed and flushed.
            packed.Write(new byte[] { 0x78, 0x9C }, 0, 2);
            using (var deflate = new System.IO.Compression.DeflateStream(packed, System.IO.Compression.CompressionMode.Compress, true))
                deflate.Write(Encoding.ASCII.GetBytes(content), 0, content.Length);
            Encoding latin1 = Encoding.GetEncoding(28591);
            string[] objects = { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] /Contents 4 0 R >>",
                "<< /Length " + packed.Length + " /Filter /FlateDecode >>\nstream\n" + latin1.GetString(packed.ToArray()) + "\nendstream" };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                // Builder lengths equal byte offsets after the Latin-1 encoding below. The first
                // object follows "%PDF-1.4\n" and so sits at offset 9.
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            // The table has 5 entries: the free entry 0 and objects 1 to 4. Each entry line is 20
            // bytes, so object 1 reads 0000000009 00000 n.
            pdf.Append("xref\n0 5\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            // startxref gives the byte offset of the xref keyword, taken before the table was
            // appended.
            pdf.Append("trailer\n<< /Size 5 /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return latin1.GetBytes(pdf.ToString());
        }

        /// <summary>The page objects of a PDF in page order, as "N 0 R".</summary>
        internal static string[] Pages(string pdf)
        {
            // Only the first /Kids array is read; for MinimalPdf's "/Kids [3 0 R]" the result is
            // {"3 0 R"}.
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
            // A value beyond ASCII: a text string in UTF-16BE after its byte order mark.
            string values = Path.Combine(batch, "doc02", "values.txt");
            // The second document's Tags value gets a non-ASCII character, so its Keywords must be
            // written as a UTF-16BE text string.
            File.WriteAllText(values, File.ReadAllText(values).Replace("tags 2", "étiquette 2"));
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            ImageFiles.Setup<CB_Exporter.Image.PDF.SetupDialog>(new ExporterImagePdf(), settings, batch, d =>
            {
                // Indexes follow the field list "", Invoice, Customer, Topic, Tags. Title takes
                // Invoice, Author takes Customer, Subject takes Topic and Keywords takes Tags.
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
                // Start page 2 makes the open action point at the second page object,
                // Pages(pdf)[1], fitted to the width.
                Dialogs.Find<TextEdit>(d, "txtStartPage").Text = "2";
                ImageFiles.Select(d, "lstPageLayout", 2); // Single Page Continuous
                ImageFiles.Select(d, "lstMagnification", 3); // Fit Width
                ImageFiles.Ok(d);
            });
            Host.Release(Settings.Save(settings), batch);

            for (int d = 1; d <= 2; d++)
            {
                // Each document gets its own file; d is a single digit here, so "0000000" + d
                // yields the eight-digit name.
                string pdf = ImageFiles.Text(Path.Combine(folder, "B", "0000000" + d + ".PDF"));
                // The expected text is FE FF followed by the UTF-16BE bytes, each shown as one
                // Latin-1 character, as ImageFiles.Text shows them.
                string keywords = d == 1 ? "tags 1" : Encoding.GetEncoding(28591).GetString(new byte[] { 0xFE, 0xFF }.Concat(Encoding.BigEndianUnicode.GetBytes("étiquette 2")).ToArray());
                foreach (string entry in new[] { "/Title (INV100" + d + ")", "/Author (Customer " + d + ")", "/Subject (Topic " + d + ")", "/Keywords (" + keywords + ")",
                    "/PageMode /UseThumbs", "/PageLayout /OneColumn", "/OpenAction [" + ImageFiles.Pages(pdf)[1] + " /FitH 0]",
                    "/FitWindow true", "/CenterWindow true", "/DisplayDocTitle true", "/HideMenubar true", "/HideToolbar true", "/HideWindowUI true" })
                    Assert.Contains(entry, pdf);
                // No bookmark field is chosen, so the file must carry no outline.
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
            // Batch level writes one file named after the batch, here B.PDF for batch B.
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

            // GetFiles lists only the top folder, so exactly one file and no subfolder output may
            // appear there.
            Assert.Equal(new[] { "B.PDF" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            string pdf = ImageFiles.Text(Path.Combine(folder, "B.PDF"));
            // Two documents of two pages give four page objects, and document 2 starts at
            // pages[2].
            string[] pages = ImageFiles.Pages(pdf);
            Assert.Equal(4, pages.Length);
            // Full screen with bookmark navigation yields FullScreen as page mode and UseOutlines
            // for leaving full screen. 75% becomes /XYZ 0 0 .75 on the first page. Each outline
            // item's Title and Dest are separated by a carriage return, and Count 2 means one item
            // per document.
            foreach (string entry in new[] { "/Title (INV1001)", "/PageMode /FullScreen", "/NonFullScreenPageMode /UseOutlines", "/PageLayout /TwoColumnRight",
                "/OpenAction [" + pages[0] + " /XYZ 0 0 .75]", "/Count 2",
                "/Title (INV1001)\r/Dest [" + pages[0] + " /XYZ null null null]", "/Title (INV1002)\r/Dest [" + pages[2] + " /XYZ null null null]" })
                Assert.Contains(entry, pdf);
            Assert.Matches(@"/Outlines \d+ 0 R", pdf);
            // The metadata that the PDF/A converter wrote is rewritten with the title, as PDF/A-1b.
            string xmp = ImageFiles.Metadata(Path.Combine(folder, "B.PDF"));
            Assert.Contains("<rdf:li xml:lang=\"x-default\">INV1001</rdf:li>", xmp);
            // Part 1 with conformance B is PDF/A-1b.
            Assert.Contains("<pdfaid:part>1</pdfaid:part>", xmp);
            Assert.Contains("<pdfaid:conformance>B</pdfaid:conformance>", xmp);
        }

        [Fact]
        public void SetupOfAStoredConverterTheHostLacksOpensNothing()
        {
            var settings = Settings.For(Destination.Protocol.Ftp, Servers.NewFolder());
            var exporter = new ExporterImagePdf();
            var stored = new MemoryStream();
            // A random Guid names a converter no host provides; it is stored as the exporter's
            // saved settings under its Id.
            CB_Exporter.Image.PDF.Settings.Serialize(stored, new PdfSettings { Flavour = Guid.NewGuid() });
            settings.ExporterSettings[exporter.Id] = stored.ToArray();
            Exception setup = null;
            ImageFiles.Setup<CB_Exporter.Image.PDF.SetupDialog>(exporter, settings, ImageFiles.Batch(1, 1), d =>
            {
                // No converter is selected: its Setup… has none to set up.
                setup = Record.Exception(() => Dialogs.Find<SimpleButton>(d, "btnFileType").PerformClick());
                // OK follows the Setup… click so the dialog closes and Exporters.Setup returns;
                // setup stays null when that click threw nothing.
                ImageFiles.Ok(d);
            });
            Assert.Null(setup);
        }

        [Fact]
        public void APatchedPdfIsPatchedAgainAndItsCustomFieldNamesKeepTheirDelimiters()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            File.WriteAllBytes(file, ImageFiles.MinimalPdf("BT /Helv 12 Tf 10 150 Td (Text) Tj ET\n"));
            var fields = new Dictionary<string, string> { { "Cost/Unit", "5 (EUR)" } };
            // The field name holds a slash and the value holds parentheses, both delimiters in PDF
            // syntax. pdfinfo -custom must still show them as given.
            Pdf.Patch(file, new PdfSettings { ResizeToPage = true, UseCustomProperties = true, CustomProperties = new List<string> { "Cost/Unit" } }, fields, new List<Bookmark>(), false, false);
            Assert.Matches("Cost/Unit: +5 \\(EUR\\)\n", ImageFiles.Info("-custom", file));

            // Its catalog has viewer preferences now; this time no index fields are given.
            Pdf.Patch(file, new PdfSettings { Center = true, UseCustomProperties = true, CustomProperties = new List<string> { "Cost/Unit" } }, null, new List<Bookmark>(), false, false);
            string pdf = ImageFiles.Text(file);
            // LastIndexOf takes the catalog text written last in the file.
            string catalog = pdf.Substring(pdf.LastIndexOf("/Type /Catalog", StringComparison.Ordinal));
            Assert.Contains("/CenterWindow true", catalog);
            Assert.DoesNotContain("/FitWindow", catalog);
            // pdfinfo still reads one page, so the twice-patched file stays parseable.
            Assert.Matches("Pages: +1\n", ImageFiles.Info("", file));
        }

        [Fact]
        public void ABatchStopsWhenTheHostLacksTheChosenPdfConverter()
        {
            string batch = Batches.Create("B", 1, 1);
            // Each stored flavour is paired with the message StartBatch gives when its converter
            // is absent.
            foreach (var flavour in new[] { new { Id = "{2b1f36cb-d295-45c4-85cb-11d743dfdbe4}", Error = "Unable to find image converter." },
                new { Id = "{b8ed3080-72c5-4f2b-976d-3629dd70cd48}", Error = "PDF converter not found." } })
            {
                var stored = new MemoryStream();
                CB_Exporter.Image.PDF.Settings.Serialize(stored, new PdfSettings { Flavour = new Guid(flavour.Id) });
                var exporter = new ExporterImagePdf();
                // The settings pass through Serialize and DeserializeSettings, so the exporter
                // holds the flavour as read back from stored bytes.
                exporter.DeserializeSettings(new MemoryStream(stored.ToArray()));
                // The "PDF" converter needs the PDF/A one beside it; "PDF/A" needs itself.
                var exporters = new List<IExporter> { new PdfConverter() };
                // ThrowsAny accepts any exception type; the message is compared next.
                Exception e = Assert.ThrowsAny<Exception>(() => exporter.StartBatch(new DiskBatch(batch), exporters, new Dictionary<string, string>(),
                    Exporters.Application, DateTime.Now, "/", "", ""));
                Assert.Equal(flavour.Error, e.Message);
            }
        }
    }
}
