/*
 * Tests the TXT, XML and Custom document index exporters, which each write one file per document.
 * WithDocumentIndex names those files from a template, so each lands as B1/D plus an eight-digit
 * document number plus the exporter's extension. Each test configures its exporter's dialog,
 * releases a batch and reads the per-document files back. The Custom test also checks that an
 * unknown placeholder is refused and that each document gets its own export time.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using AllaRa.CB_Exporter.Image.TIF;
using AllaRa.CB_Exporter.Index.Document.Custom;
using AllaRa.CB_Exporter.Index.Document.TXT;
using AllaRa.CB_Exporter.Index.Document.XML;
using DevExpress.XtraEditors;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Job 8: the document index TXT, XML and Custom, one file per document.</summary>
    public class DocumentIndexTests
    {
        /// <summary>Settings with a document index of the type, named D&lt;number&gt; beside the TIFF per document.</summary>
        private static FolderSettings WithDocumentIndex(string folder, System.Guid type)
        {
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            settings.ImageFileType = new ExporterImageTif().Id;
            settings.DocumentIndexCreate = true;
            settings.DocumentIndexFileType = type;
            // Quoted text is literal. For batch B1, document 1 and extension TXT this gives
            // B1\D00000001.TXT, which arrives as B1/D00000001.TXT.
            settings.DocumentIndexFileName = @"<BatchName>""\D""<DocNumberWithZero[8]><FileTypeExtension>";
            return settings;
        }

        [Fact]
        public void DocumentIndexTxtQuotesEveryStandardValueInItsOwnFileWithAHeaderLine()
        {
            string folder = Servers.NewFolder();
            var exporter = new ExporterIndexDocumentTxt();
            var settings = WithDocumentIndex(folder, exporter.Id);
            // No image files are made, so the DocumentFileName column below is the empty string.
            settings.ImageFileCreate = false;
            Exporters.Setup<CB_Exporter.Index.Document.TXT.SetupDialog>(settings, exporter, dialog =>
            {
                Dialogs.Find<ComboBoxEdit>(dialog, "lstExtension").Text = "TXT";
                // Encoding index 0 cannot hold ë, which comes out as ? in the second document's
                // file.
                Dialogs.Find<RadioGroup>(dialog, "radEncoding").SelectedIndex = 0;
                Dialogs.Find<ComboBoxEdit>(dialog, "lstDelimiter").Text = ";";
                Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            string batch = Batches.Create("B1", 2, 1);
            // This replaces the second document's index values with a value holding double quotes
            // and one holding a non-ASCII letter.
            File.WriteAllLines(Path.Combine(batch, "doc02", "values.txt"), new[] { "INV\"2\"", "Zoë" });

            Host.Release(Settings.Save(settings), batch);

            string header = "\"DocumentFileName\";\"PageCount\";\"Invoice\";\"Customer\"\r\n";
            // Every value is quoted, including the empty file name and the page count.
            Assert.Equal(header + "\"\";\"1\";\"INV1001\";\"Customer 1\"\r\n", File.ReadAllText(Path.Combine(folder, "B1", "D00000001.TXT")));
            // Embedded quotes are doubled: INV"2" becomes "INV""2""".
            Assert.Equal(header + "\"\";\"1\";\"INV\"\"2\"\"\";\"Zo?\"\r\n", File.ReadAllText(Path.Combine(folder, "B1", "D00000002.TXT")));
        }

        [Fact]
        public void DocumentIndexXmlHoldsTheDocumentItsIndexValuesAndItsImageFile()
        {
            string folder = Servers.NewFolder();
            var exporter = new ExporterIndexDocumentXml();
            var settings = WithDocumentIndex(folder, exporter.Id);
            Exporters.Setup<CB_Exporter.Index.Document.XML.SetupDialog>(settings, exporter, dialog =>
            {
                // In this dialog, encoding index 1 gives the FF FE byte order mark asserted below.
                Dialogs.Find<RadioGroup>(dialog, "radEncoding").SelectedIndex = 1;
                Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
            });

            Host.Release(Settings.Save(settings), Batches.Create("B1", 2, 2));

            for (int n = 1; n <= 2; n++)
            {
                // "D0000000" + n makes an eight-digit name only for n up to 9, which is enough for
                // two documents.
                string file = Path.Combine(folder, "B1", "D0000000" + n + ".XML");
                Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(file).Take(2));
                XElement document = XDocument.Load(file).Root;
                Assert.Equal("Document", document.Name.LocalName);
                // For n = 2 the expected line is "2 2 Invoice=INV1002 Customer=Customer 2
                // folder/B1/00000002.TIF".
                Assert.Equal(string.Format("{0} 2 Invoice=INV100{0} Customer=Customer {0} {1}/B1/0000000{0}.TIF", n, folder),
                    string.Join(" ", (string)document.Element("Number"), (string)document.Element("PageCount"),
                        string.Join(" ", document.Element("IndexValues").Elements("IndexValue").Select(v => v.Element("Label").Value + "=" + v.Element("Value").Value)),
                        (string)document.Element("FileName")));
            }
        }

        [Fact]
        public void DocumentIndexCustomFillsItsTemplateForEachDocument()
        {
            string folder = Servers.NewFolder();
            var exporter = new ExporterIndexDocumentCustom();
            var settings = WithDocumentIndex(folder, exporter.Id);
            string message = null, kept = null;
            Exporters.Setup<CB_Exporter.Index.Document.Custom.SetupDialog>(settings, exporter, dialog =>
            {
                // An unknown tag: OK says so, and the dialog stays open with the content.
                Dialogs.Find<MemoEdit>(dialog, "txtContent").Text = "{Document Nr}";
                var box = MessageBoxes.Answer("OK");
                Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
                message = box();
                // Registered after the refused OK. The dialog it receives still holds the refused
                // content, which is captured in kept before being replaced.
                Dialogs.OnNext<CB_Exporter.Index.Document.Custom.SetupDialog>(open =>
                {
                    kept = Dialogs.Find<MemoEdit>(open, "txtContent").Text;
                    // Every document-level placeholder appears in one template, and the HHmmss
                    // time makes up the last six characters of the output.
                    Dialogs.Find<MemoEdit>(open, "txtContent").Text = "{Batch Name} {Document Number}/{Document Page Count}: {@Invoice} {Document Image File Name} {Document Image File Size} bytes {Document Export Time[HHmmss]}";
                    Dialogs.Find<SimpleButton>(open, "btnOK").PerformClick();
                });
            });
            Assert.Equal("Invalid Content", message);
            Assert.Equal("{Document Nr}", kept);

            // The documents are exported a second apart, so each has its own export time.
            Releases.Run(settings, Batches.Create("B1", 2, 2), Kofax.Eclipse.Base.ReleaseResult.Success, null, () => System.Threading.Thread.Sleep(1100));

            var times = new string[2];
            for (int n = 1; n <= 2; n++)
            {
                string file = Path.Combine(folder, "B1", "D0000000" + n + ".TXT");
                // The encoding is left at this dialog's default, which writes a UTF-8 byte order
                // mark.
                Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, File.ReadAllBytes(file).Take(3));
                // The size is read from the TIFF that actually arrived, so {Document Image File
                // Size} is checked against the real byte count.
                long size = new FileInfo(Path.Combine(folder, "B1", "0000000" + n + ".TIF")).Length;
                string text = File.ReadAllText(file, Encoding.UTF8);
                // The six-character time is cut off before comparing. Document 1 reads "B1 1/2:
                // INV1001 00000001.TIF <size> bytes " followed by HHmmss.
                Assert.Equal(string.Format("B1 {0}/2: INV100{0} 0000000{0}.TIF {1} bytes ", n, size), text.Substring(0, text.Length - 6));
                times[n - 1] = text.Substring(text.Length - 6);
            }
            // The pause of more than a second between documents is what makes the two HHmmss
            // values differ.
            Assert.NotEqual(times[0], times[1]);
        }
    }
}
