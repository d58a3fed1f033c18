/*
 * Configures the batch header XML exporter through its own setup dialog and checks its output
 * after a release. Also checks that a batch header and a batch index sharing one file name make
 * the run fail before anything is uploaded.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AllaRa.CB_Exporter.Index.BatchHeader.XML;
using DevExpress.XtraEditors;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Job 6: the batch header XML.</summary>
    public class BatchHeaderTests
    {
        [Fact]
        public void BatchHeaderXmlDescribesTheBatchWithTheExtensionAndEncodingOfItsDialog()
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            settings.ImageFileCreate = false;
            settings.BatchHeaderCreate = true;
            Exporters.Setup<SetupDialog>(settings, new ExporterIndexBatchHeaderXml(), dialog =>
            {
                // Extension DAT and encoding index 1 show up below as the name B1.DAT and the FF
                // FE UTF-16 little-endian byte order mark.
                Dialogs.Find<ComboBoxEdit>(dialog, "lstExtension").Text = "DAT";
                Dialogs.Find<RadioGroup>(dialog, "radEncoding").SelectedIndex = 1;
                Dialogs.Find<SimpleButton>(dialog, "btnOK").PerformClick();
            });

            // Two documents of two pages each, so Statistics reads 2 documents, first 1, last 2
            // and 4 pages in total.
            Host.Release(Settings.Save(settings), Batches.Create("B1", 2, 2));

            string file = Path.Combine(folder, "B1.DAT");
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(file).Take(2));
            XElement batch = XDocument.Load(file).Root;
            // The element names are compared as a sequence, so their order matters too.
            Assert.Equal(new[] { "Version", "Name", "ReleasePath", "CreationDate", "CreationTime", "ProcessStartDate", "ProcessStartTime", "User", "Statistics", "IndexFields" },
                batch.Elements().Select(e => e.Name.LocalName));
            Assert.Equal("B1", (string)batch.Element("Name"));
            Assert.Equal(folder, (string)batch.Element("ReleasePath"));
            XElement statistics = batch.Element("Statistics");
            Assert.Equal("2 1 2 4", string.Join(" ", new[] { "DocumentCount", "FirstDocument", "LastDocument", "TotalPagesCount" }.Select(n => (string)statistics.Element(n))));
            // Each index field is written as Label:Default, and Invoice has an empty default.
            Assert.Equal(new[] { "Invoice:", "Customer:ACME" }, batch.Element("IndexFields").Elements("IndexField").Select(f => f.Element("Label").Value + ":" + f.Element("Default").Value));
        }

        [Fact]
        public void BatchHeaderAndBatchIndexOfOneNameStopTheBatchBeforeAnyFileIsSent()
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            settings.ImageFileCreate = false;
            settings.BatchHeaderCreate = true;
            settings.BatchIndexCreate = true;
            // Copying the header's name makes the two output files collide.
            settings.BatchIndexFileName = settings.BatchHeaderFileName;

            string errors;
            Assert.Equal(1, Host.Run(out errors, "release", Settings.Save(settings), Batches.Create("B1", 1, 1)));
            Assert.Contains("The batch header file and batch index file must have different names.", errors);
            // The destination folder may not even exist. Either way, no file of any kind was sent.
            Assert.Empty(Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories) : new string[0]);
        }
    }
}
