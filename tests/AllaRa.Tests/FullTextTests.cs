/*
 * Drives the TXT full text exporter from setup to release. WithFullText switches the settings to
 * full text only, at document or page level. It then fills the exporter's setup dialog with a page
 * header and an encoding choice. The host releases a generated batch, and the tests read the
 * written files back through Lines. A third test reads page text straight from a hand-built PDF
 * through Pdf, with a UI timer that closes any message boxes the read raises.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AllaRa.CB_Exporter.Index.Text.TXT;
using DevExpress.XtraEditors;
using GALRANIA.Common.PdfLib;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Job 9: the full text TXT per document and per page, read from the page images.</summary>
    public class FullTextTests
    {
        /// <summary>Settings with full text only, its page header and encoding set in its dialog.</summary>
        private static FolderSettings WithFullText(string folder, FolderSettings.FullTextLevel level, string fileName, int encoding)
        {
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            // The image file is switched off, so the release writes full text files only.
            settings.ImageFileCreate = false;
            settings.FullTextCreate = true;
            settings.FullTextFileLevel = level;
            settings.FullTextFileName = fileName;
            Exporters.Setup<SetupDialog>(settings, new ExporterTextTxt(), dialog =>
            {
                Dialogs.Find<TextEdit>(dialog, "txtPageHeader").Text = "--- page";
                Dialogs.Find<RadioGroup>(dialog, "radEncoding").SelectedIndex = encoding;
                // OK is clicked last, after the header and the encoding have been set.
                Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            return settings;
        }

        /// <summary>The non-empty lines of a text file.</summary>
        private static string[] Lines(string file, Encoding encoding)
        {
            // Trimming and dropping blank lines makes the comparison ignore line endings and
            // spacing. For example, "  --- page \r\n\r\nPage 1-1" gives {"--- page", "Page 1-1"}.
            return File.ReadAllLines(file, encoding).Select(line => line.Trim()).Where(line => line.Length > 0).ToArray();
        }

        [Fact]
        public void FullTextPerDocumentHasTheTextOfEachPageAfterThePageHeader()
        {
            string folder = Servers.NewFolder();
            // With 2 documents of 2 pages, document 1 starts on batch page 1 and document 2 on
            // batch page 3, hence 00000001_b1.TXT and 00000002_b3.TXT. Encoding index 1 is checked
            // below as UTF-8 with its byte order mark.
            var settings = WithFullText(folder, FolderSettings.FullTextLevel.Document, @"<BatchName>""\""<DocNumberWithZero[8]>""_b""<BatchImageNumber><FileTypeExtension>", 1);

            Host.Release(Settings.Save(settings), Batches.Create("B1", 2, 2));

            // Each name has the batch page number of the document's first page.
            string file = Path.Combine(folder, "B1", "00000001_b1.TXT");
            // EF BB BF is the UTF-8 byte order mark; Take(3) compares just the file's first three
            // bytes.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, File.ReadAllBytes(file).Take(3));
            Assert.Equal(new[] { "--- page", "Page 1-1", "--- page", "Page 1-2" }, Lines(file, Encoding.UTF8));
            Assert.True(File.Exists(Path.Combine(folder, "B1", "00000002_b3.TXT")));
        }

        [Fact]
        public void PageTextIsReadPastDrawingOperatorsAndAFileThatIsNoPdfSaysSo()
        {
            // Lines drawn between the two texts: each operator that only draws is shown as not handled.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            File.WriteAllBytes(file, ImageFiles.MinimalPdf("BT /Helv 12 Tf 10 150 Td (Before) Tj ET "
                + string.Concat(Enumerable.Repeat("0 0 m 100 100 l ", 3)) + "S BT /Helv 12 Tf 10 50 Td (After) Tj ET\n"));
            // A Windows Forms timer ticks on the UI thread, so it still fires while a message box
            // runs its modal loop. It closes the box, letting ReadPageText return.
            var closer = new Timer { Interval = 50 };
            closer.Tick += (sender, e) =>
            {
                // ToList copies the matches before any is closed, since closing a form changes
                // Application.OpenForms during the enumeration.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList()) box.Close();
            };
            closer.Start();
            string[] text;
            try
            {
                using (var pdf = new Pdf(file)) text = pdf.ReadPageText(0, false).SelectMany(p => p.Text).ToArray();
            }
            finally { closer.Dispose(); }
            Assert.Equal(new[] { "Before", "After" }, text);

            // The same temporary path is overwritten with plain text for the failure case.
            File.WriteAllText(file, "A text file, not a PDF file at all.");
            // Record.Exception returns null when the constructor does not throw, and the Message
            // access then fails the test as well.
            Assert.Equal("Invalid PDF file.", Record.Exception(() => new Pdf(file)).Message);
        }

        [Fact]
        public void FullTextPerPageHasTheTextOfThePageInItsOwnFile()
        {
            string folder = Servers.NewFolder();
            // At page level with encoding index 2, each page gets its own file, named by document
            // number and page within the document. Each file starts with FF FE, the UTF-16
            // little-endian mark that Encoding.Unicode reads.
            var settings = WithFullText(folder, FolderSettings.FullTextLevel.Page, @"<BatchName>""\""<DocNumberWithZero[8]>""_""<DocImageNumberWithZero[1]><FileTypeExtension>", 2);

            Host.Release(Settings.Save(settings), Batches.Create("B1", 1, 2));

            // One document of two pages yields 00000001_1.TXT and 00000001_2.TXT, each holding one
            // header and that page's text.
            for (int p = 1; p <= 2; p++)
            {
                string file = Path.Combine(folder, "B1", "00000001_" + p + ".TXT");
                Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(file).Take(2));
                Assert.Equal(new[] { "--- page", "Page 1-" + p }, Lines(file, Encoding.Unicode));
            }
        }
    }
}
