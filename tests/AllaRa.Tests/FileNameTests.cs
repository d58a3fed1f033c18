/*
 * Builds file names from templates typed as in the setup dialog, turned into their stored form by
 * each Evaluate class's Normalize. After a release over FTP or SFTP, TransferTests.Arrived lists
 * the files as relative paths to compare with the names the templates should give. Other tests
 * release twice to check versioning through {Sequence Number} and the overwrite modes on changed
 * sizes. The last one downloads uploaded files through a Relay that counts the bytes the server
 * sends.
 */
using System;
using System.IO;
using System.Linq;
using Kofax.Eclipse.Base;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Job 10: file names from the templates, versions of taken names, the overwrite modes, download and compare.</summary>
    public class FileNameTests
    {
        [Fact]
        public void NamesComeFromTheTemplates()
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For(Destination.Protocol.SFtp, folder);
            // Templates as typed in the setup dialog, stored as the dialog stores them.
            settings.ImageFileName = EvaluateDocumentImageName.Instance.Normalize("{Batch Name}/{Document Index Value[1]}_{Document Number With Zeros[3]}_{Document Page Count}p_{Batch Export Date[YYYYMMDD]}{Sequence Number}{File Type Extension}");
            settings.DocumentIndexCreate = true;
            // YYJJJ is the two-digit year followed by the three-digit day of year. It is matched
            // below with ToString("yy") and DayOfYear.ToString("D3").
            settings.DocumentIndexFileName = EvaluateDocumentIndexName.Instance.Normalize("{Batch Name}/idx/{Document Number}-{Document Export Date[YYJJJ]}_{User Name}{File Type Extension}");
            settings.BatchIndexCreate = true;
            settings.BatchIndexFileName = EvaluateBatchIndexName.Instance.Normalize("{Batch Name}/{Batch Name}-{Batch Export Date[DDMMYYYY]}{File Type Extension}");
            settings.BatchHeaderCreate = true;
            settings.BatchHeaderFileName = EvaluateBatchIndexName.Instance.Normalize("{Batch Name}/header{File Type Extension}");
            settings.FullTextCreate = true;
            settings.FullTextFileLevel = FolderSettings.FullTextLevel.Page;
            // Page-level text file names. Batch page 003 is page 1 of document 2, so its file is
            // text/003_2-1.TXT.
            settings.FullTextFileName = EvaluatePageFullTextName.Instance.Normalize("{Batch Name}/text/{Batch Page Number With Zeros[3]}_{Document Number}-{Page Number}{File Type Extension}");
            // before and after bracket the release, so the expected dates match whichever day it
            // ran on, even across midnight.
            DateTime before = DateTime.Now;
            Host.Release(Settings.Save(settings), Batches.Create("N1", 2, 2));
            DateTime after = DateTime.Now;

            // The expected names are sorted ordinally so that the sequence comparison with Arrived
            // does not depend on the order of this list.
            Func<DateTime, string[]> expected = day => new[]
            {
                "N1/INV1001_001_2p_" + day.ToString("yyyyMMdd") + ".PDF",
                "N1/INV1002_002_2p_" + day.ToString("yyyyMMdd") + ".PDF",
                "N1/N1-" + day.ToString("ddMMyyyy") + ".XML",
                "N1/header.XML",
                "N1/idx/1-" + day.ToString("yy") + day.DayOfYear.ToString("D3") + "_" + GALRANIA.Common.Utilities.UserName + ".CSV",
                "N1/idx/2-" + day.ToString("yy") + day.DayOfYear.ToString("D3") + "_" + GALRANIA.Common.Utilities.UserName + ".CSV",
                "N1/text/001_1-1.TXT", "N1/text/002_1-2.TXT", "N1/text/003_2-1.TXT", "N1/text/004_2-2.TXT",
            }.OrderBy(f => f, StringComparer.Ordinal).ToArray();
            string[] arrived = TransferTests.Arrived(folder);
            Assert.True(expected(before).SequenceEqual(arrived) || expected(after).SequenceEqual(arrived), string.Join(", ", arrived));
        }

        [Fact]
        public void BatchImageAndDocumentTextGetTheNextVersionWhenTheNameIsTaken()
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            // Mode 0 keeps existing files and gives the new file the next version of the name.
            settings.OverwriteMode = 0;
            settings.ImageFileLevel = FolderSettings.ImageLevel.Batch;
            // [02] gives a two-digit counter: V1_01.PDF on the first release and V1_02.PDF on the
            // second.
            settings.ImageFileName = EvaluateBatchImageName.Instance.Normalize("{Batch Name}/{Batch Name}_{Sequence Number[02]}{File Type Extension}");
            settings.FullTextCreate = true;
            settings.FullTextFileLevel = FolderSettings.FullTextLevel.Document;
            // The plain counter adds nothing the first time and " (2)" once the name is taken, as
            // in "Customer 1 (2).TXT".
            settings.FullTextFileName = EvaluateDocumentFullTextName.Instance.Normalize("{Batch Name}/{Document Index Value[2]}{Sequence Number}{File Type Extension}");
            string settingsFile = Settings.Save(settings), batch = Batches.Create("V1", 2, 1);
            Host.Release(settingsFile, batch);
            Host.Release(settingsFile, batch);
            Assert.Equal(new[] { "V1/Customer 1 (2).TXT", "V1/Customer 1.TXT", "V1/Customer 2 (2).TXT", "V1/Customer 2.TXT", "V1/V1_01.PDF", "V1/V1_02.PDF" }, TransferTests.Arrived(folder));
        }

        [Fact]
        public void DocumentNamesGetTheNextVersionUntilATakenNameHasNone()
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For(Destination.Protocol.SFtp, folder);
            settings.OverwriteMode = 0;
            // [1] starts the counter at 1 with no padding: 11.PDF on the first release and 12.PDF
            // on the second. The index beside it goes from 1.CSV to 1 (2).CSV.
            settings.ImageFileName = EvaluateDocumentImageName.Instance.Normalize("{Batch Name}/{Document Number}{Sequence Number[1]}{File Type Extension}");
            settings.DocumentIndexCreate = true;
            settings.DocumentIndexFileName = EvaluateDocumentIndexName.Instance.Normalize("{Batch Name}/{Document Number}{Sequence Number}{File Type Extension}");
            string batch = Batches.Create("D1", 1, 1);
            Host.Release(Settings.Save(settings), batch);
            Host.Release(Settings.Save(settings), batch);
            Assert.Equal(new[] { "D1/1 (2).CSV", "D1/1.CSV", "D1/11.PDF", "D1/12.PDF" }, TransferTests.Arrived(folder));

            // A name without a counter cannot be versioned: the document stops with the taken name.
            settings.ImageFileName = EvaluateDocumentImageName.Instance.Normalize("{Batch Name}/{Document Number}1{File Type Extension}");
            string errors;
            // The literal 1 gives 11.PDF again, which is already on the server, and there is no
            // counter to version it.
            Assert.Equal(1, Host.Run(out errors, "release", Settings.Save(settings), batch));
            // The failing document's message names the taken file by its full destination path.
            Assert.Contains("Document 1 failed: Image file already exists: " + folder + "/D1/11.PDF", errors);
        }

        [Theory]
        [InlineData("Ftp")]
        [InlineData("SFtp")]
        public void OverwriteModesReplaceAlwaysOrOnlyWhenTheSizeChanged(string protocol)
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For((Destination.Protocol)Enum.Parse(typeof(Destination.Protocol), protocol), folder);
            string batch = Batches.Create("W1", 2, 1);
            Host.Release(Settings.Save(settings), batch);
            string first = Path.Combine(folder, "W1", "00000001.PDF"), second = Path.Combine(folder, "W1", "00000002.PDF");
            // The original lengths are kept so the replaced second file can be checked against its
            // original size.
            long firstLength = new FileInfo(first).Length, secondLength = new FileInfo(second).Length;
            // Written in place, so the files stay the server user's.
            byte[] same = new byte[firstLength];
            // Same length but different content, so mode 2 must leave this file alone.
            File.WriteAllBytes(first, same);
            // Ten bytes means the size differs, so mode 2 must upload the original file again.
            File.WriteAllBytes(second, new byte[10]);

            // Mode 2 replaces a file only when its size has changed.
            settings.OverwriteMode = 2;
            Host.Release(Settings.Save(settings), batch);
            Assert.Equal(same, File.ReadAllBytes(first));
            Assert.Equal(secondLength, new FileInfo(second).Length);

            // Mode 1 replaces regardless, restoring both valid PDFs.
            settings.OverwriteMode = 1;
            Host.Release(Settings.Save(settings), batch);
            TransferTests.AssertPdfs(folder, "W1/00000001.PDF", "W1/00000002.PDF");
        }

        [Fact]
        public void UploadedFilesAreDownloadedToCompare()
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For(Destination.Protocol.SFtp, folder);
            settings.DownloadFile = true;
            using (var relay = new Relay(settings.Port))
            {
                // Traffic goes through the relay's port, so the relay sees every byte the server
                // sends.
                settings.Port = relay.Port;
                Host.Release(Settings.Save(settings), Batches.Create("L1", 2, 1));
                TransferTests.AssertPdfs(folder, "L1/00000001.PDF", "L1/00000002.PDF");
                // The server sent the files back.
                Assert.True(relay.ServerBytes > Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length), relay.ServerBytes.ToString());
            }
        }
    }
}
