/*
 * Configures the TXT, XML and Custom batch index exporters through their setup dialogs, releases a
 * batch to an FTP folder and compares the single index file with the expected content.
 * WithBatchIndex gives every test a TIFF per document, so the index has image names to list.
 * Another test checks that the TXT and Custom dialogs refuse values they cannot store and stay
 * open with a message. The last one checks that a batch-level image file suppresses both the batch
 * index and the document index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using AllaRa.CB_Exporter.Image.TIF;
using AllaRa.CB_Exporter.Index.Batch.Custom;
using AllaRa.CB_Exporter.Index.Batch.TXT;
using AllaRa.CB_Exporter.Index.Batch.XML;
using AllaRa.CB_Exporter.Index.Document.XML;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Job 7: the batch index TXT, XML and Custom.</summary>
    public class BatchIndexTests
    {
        /// <summary>Settings with a TIFF per document (the files the index names) and a batch index of the type.</summary>
        private static FolderSettings WithBatchIndex(string folder, System.Guid type)
        {
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            // Without an image file per document, the file name columns would have nothing to
            // name.
            settings.ImageFileType = new ExporterImageTif().Id;
            settings.BatchIndexCreate = true;
            settings.BatchIndexFileType = type;
            return settings;
        }

        [Fact]
        public void BatchIndexTxtHasAHeaderLineAndARowPerDocumentOfTheMappedValues()
        {
            string folder = Servers.NewFolder();
            var exporter = new ExporterIndexBatchTxt();
            var settings = WithBatchIndex(folder, exporter.Id);
            bool mappingEnabled = false;
            // The job has a field (Note) that the batch lacks: its column is left out.
            Exporters.Setup<CB_Exporter.Index.Batch.TXT.SetupDialog>(settings, exporter, dialog =>
            {
                // In this dialog, encoding index 2 yields the FF FE byte order mark checked below,
                // and {Tab} becomes a real tab character between columns.
                Dialogs.Find<RadioGroup>(dialog, "radEncoding").SelectedIndex = 2;
                Dialogs.Find<ComboBoxEdit>(dialog, "lstDelimiter").Text = "{Tab}";
                Dialogs.Find<CheckEdit>(dialog, "chkQuote").Checked = false;
                // Choosing the second values option enables the mapping list, and mappingEnabled
                // records that state after the choice.
                Dialogs.Find<RadioGroup>(dialog, "radValues").SelectedIndex = 1;
                var mapping = Dialogs.Find<TreeList>(dialog, "lstMapping");
                mappingEnabled = mapping.Enabled;
                // Rows 0, 2, 3 and 4 get a source in column 1, and row 1 stays unmapped. Note has
                // no value in the batch, so only three columns remain: Customer, DocumentFileName
                // and PageCount.
                mapping.Nodes[0].SetValue(mapping.Columns[1], "Customer");
                mapping.Nodes[2].SetValue(mapping.Columns[1], "Note");
                mapping.Nodes[3].SetValue(mapping.Columns[1], "Document image file name");
                mapping.Nodes[4].SetValue(mapping.Columns[1], "Document page count");
                Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
            }, fields: new List<string> { "Invoice", "Customer", "Note" });

            Assert.True(mappingEnabled);
            Host.Release(Settings.Save(settings), Batches.Create("B1", 2, 2));

            string file = Path.Combine(folder, "B1", "B1.CSV");
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(file).Take(2));
            // With quoting off, values appear bare. The file name column holds the full
            // destination path joined with forward slashes, for example folder/B1/00000001.TIF.
            Assert.Equal("Customer\tDocumentFileName\tPageCount\r\n"
                + "Customer 1\t" + folder + "/B1/00000001.TIF\t2\r\n"
                + "Customer 2\t" + folder + "/B1/00000002.TIF\t2\r\n", File.ReadAllText(file, Encoding.Unicode));
        }

        [Fact]
        public void BatchIndexXmlListsEachDocumentWithItsIndexValuesAndImageFile()
        {
            string folder = Servers.NewFolder();
            var exporter = new ExporterIndexBatchXml();
            var settings = WithBatchIndex(folder, exporter.Id);
            Exporters.Setup<CB_Exporter.Index.Batch.XML.SetupDialog>(settings, exporter, dialog => Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick());

            Host.Release(Settings.Save(settings), Batches.Create("B1", 2, 2));

            XElement batch = XDocument.Load(Path.Combine(folder, "B1", "B1.XML")).Root;
            Assert.Equal("B1", (string)batch.Element("Name"));
            Assert.Equal(new[] { "Invoice", "Customer" }, batch.Element("IndexFields").Elements("IndexField").Select(f => (string)f.Element("Label")));
            // Each document is flattened to one line: number, page count, Label=Value pairs and
            // file name. For document 1 of two 2-page documents that gives "1 2 Invoice=INV1001
            // Customer=Customer 1 folder/B1/00000001.TIF".
            Assert.Equal(new[]
            {
                "1 2 Invoice=INV1001 Customer=Customer 1 " + folder + "/B1/00000001.TIF",
                "2 2 Invoice=INV1002 Customer=Customer 2 " + folder + "/B1/00000002.TIF",
            }, batch.Element("Documents").Elements("Document").Select(d => string.Join(" ", (string)d.Element("Number"), (string)d.Element("PageCount"),
                string.Join(" ", d.Element("IndexValues").Elements("IndexValue").Select(v => v.Element("Label").Value + "=" + v.Element("Value").Value)),
                (string)d.Element("FileName"))));
        }

        [Fact]
        public void BatchIndexCustomWritesItsHeaderOnceTheContentPerDocumentAndItsFooterLast()
        {
            string folder = Servers.NewFolder();
            var exporter = new ExporterIndexBatchCustom();
            var settings = WithBatchIndex(folder, exporter.Id);
            // The templates as typed in the dialog, with the placeholders its menus insert.
            Exception menu = null;
            Exporters.Setup<CB_Exporter.Index.Batch.Custom.SetupDialog>(settings, exporter, dialog =>
            {
                Dialogs.Find<ComboBoxEdit>(dialog, "lstExtension").Text = "DAT";
                Dialogs.Find<RadioGroup>(dialog, "radEncoding").SelectedIndex = 2;
                Dialogs.Find<MemoEdit>(dialog, "txtHeader").Text = "Batch {Batch Name}: {Batch Document Count} documents, {Batch Page Count} pages\r\n";
                Dialogs.Find<MemoEdit>(dialog, "txtContent").Text = "{Document Number};{@Customer};\"{Document Image File Name}\"\r\n";
                var footer = Dialogs.Find<MemoEdit>(dialog, "txtFooter");
                footer.Text = "End of {Batch Name} (";
                // The caret goes to the end, so the placeholder the menu inserts lands right after
                // the open parenthesis.
                footer.SelectionStart = footer.Text.Length;
                // The document's index values are in the footer menu's Document submenu.
                Dialogs.Find<SimpleButton>(dialog, "btnFooter").PerformClick();
                // Record.Exception keeps a failure to find or click the menu item from breaking
                // the dialog callback. It is asserted null after Setup returns.
                menu = Record.Exception(() => SetupDialogTests.MenuItem(dialog, "popupMenuBatchFooter", "Document/Index Values/Invoice").PerformClick());
                // The closing parenthesis follows the inserted placeholder, giving "End of {Batch
                // Name} (…)".
                footer.AppendText(")");
                Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Assert.Null(menu);

            Host.Release(Settings.Save(settings), Batches.Create("B1", 2, 2));

            string file = Path.Combine(folder, "B1", "B1.DAT");
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(file).Take(2));
            // The header appears once with 2 documents and 2×2 = 4 pages, then one content line
            // per document, then the footer with no trailing line break. The footer's document
            // placeholder resolves to the first document, INV1001. Unlike the TXT index, {Document
            // Image File Name} holds only the name, not the path.
            Assert.Equal("Batch B1: 2 documents, 4 pages\r\n1;Customer 1;\"00000001.TIF\"\r\n2;Customer 2;\"00000002.TIF\"\r\nEnd of B1 (INV1001)",
                File.ReadAllText(file, Encoding.Unicode));
        }

        [Fact]
        public void IndexDialogsKeepWhatTheyCannotStoreOpenWithTheirMessage()
        {
            // These settings are only edited, never released, so "/" is enough as a folder.
            var settings = Settings.For(Destination.Protocol.Ftp, "/");
            var messages = new List<string>();
            var stayedOpen = new List<bool>();
            // The TXT index: a double quote as the delimiter.
            var txt = new ExporterIndexBatchTxt();
            Exporters.Setup<CB_Exporter.Index.Batch.TXT.SetupDialog>(settings, txt, dialog =>
            {
                var delimiter = Dialogs.Find<ComboBoxEdit>(dialog, "lstDelimiter");
                delimiter.Text = "\";";
                // The handler is armed before OK, so the validation box is recorded and closed
                // instead of blocking the test.
                MessageBoxes.OnNext(box => { messages.Add(MessageBoxes.Text(box)); box.Close(); });
                Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
                // This is read after the refused OK, when the dialog must still be showing.
                stayedOpen.Add(dialog.Visible);
                delimiter.Text = "|";
                Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            // The Custom index: a placeholder it does not know.
            var custom = new ExporterIndexBatchCustom();
            Exporters.Setup<CB_Exporter.Index.Batch.Custom.SetupDialog>(settings, custom, dialog =>
            {
                var footer = Dialogs.Find<MemoEdit>(dialog, "txtFooter");
                // A misspelt placeholder. The second OK uses the known {Batch Name} instead.
                footer.Text = "{Batch Nome}";
                MessageBoxes.OnNext(box => { messages.Add(MessageBoxes.Text(box)); box.Close(); });
                Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
                stayedOpen.Add(dialog.Visible);
                footer.Text = "{Batch Name}";
                Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
            });

            Assert.Equal(new[] { true, true }, stayedOpen);
            Assert.Equal(new[] { "The delimiter may not include a double-quote.", "Invalid Footer" }, messages);
            // The stored exporter settings hold the value from the second, accepted OK.
            Assert.Contains("|", Encoding.UTF8.GetString(settings.ExporterSettings[txt.Id]));
            // The footer is stored in the tag form asserted here, not as the braces that were
            // typed.
            Assert.Contains("<çàùBatchName>", Encoding.UTF8.GetString(settings.ExporterSettings[custom.Id]));
        }

        [Fact]
        public void NoBatchOrDocumentIndexIsMadeWhenTheImageFileHoldsTheWholeBatch()
        {
            string folder = Servers.NewFolder();
            var settings = WithBatchIndex(folder, new ExporterIndexBatchXml().Id);
            // One image file for the whole batch, which this name puts at the folder root as
            // B1.TIF.
            settings.ImageFileLevel = FolderSettings.ImageLevel.Batch;
            settings.ImageFileName = "<BatchName><FileTypeExtension>";
            settings.DocumentIndexCreate = true;
            settings.DocumentIndexFileType = new ExporterIndexDocumentXml().Id;

            Host.Release(Settings.Save(settings), Batches.Create("B1", 2, 1));

            // Neither the batch index nor the document index requested above was written; only the
            // image file arrived.
            Assert.Equal(new[] { Path.Combine(folder, "B1.TIF") }, Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
        }
    }
}
