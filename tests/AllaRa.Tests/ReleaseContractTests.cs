/*
 * Checks the contract between the export connector and the host: the release mode it serves, the
 * calls it refuses and their messages, when a release sends batch-level files, how an invalid name
 * template ends a batch, and the product information it reports. The tests build throwaway batch
 * folders with Batches.Create and settings with Settings.For. They release either through
 * Releases.Run or through the host's entry point via Host.Run, which returns the exit code and
 * captures standard error for the message checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Kofax.Eclipse.Base;
using Kofax.Eclipse.JobsManagement;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Job 13: the release contract with the host.</summary>
    public class ReleaseContractTests
    {
        [Fact]
        public void OnlyTheMultiPageCallsAreServed()
        {
            var connector = new ExportConnector();
            // The connector declares multi-page mode, and IsSupported accepts Multi but not
            // Single; the asserts below check that single-page calls made anyway fail instead of
            // releasing anything.
            Assert.Equal(ReleaseMode.Multi, connector.WorkingMode);
            Assert.True(connector.IsSupported(ReleaseMode.Multi));
            Assert.False(connector.IsSupported(ReleaseMode.Single));

            var batch = new DiskBatch(Batches.Create("S1", 1, 1));
            IDocument document = batch.GetDocument(1);
            string singlePage = "Multipage connector is called like a single-page one: Secure File Transfer";
            // Assert.Throws wants exactly Exception, not a subclass; all three single-page entry
            // points throw it with the same message, so a host in the wrong mode gets one
            // recognisable error whichever call comes first.
            Assert.Equal(singlePage, Assert.Throws<Exception>(() => connector.StartDocument(document)).Message);
            Assert.Equal(singlePage, Assert.Throws<Exception>(() => connector.Release(document.GetPage(1))).Message);
            Assert.Equal(singlePage, Assert.Throws<Exception>(() => connector.EndDocument(document, null, ReleaseResult.Success)).Message);
            // Setup and StartRelease with this signature are refused with a message naming them
            // obsolete; the empty exporter list and options show that the refusal does not depend
            // on the arguments.
            Assert.Equal("Obsolete method is called: Setup() v1.0", Assert.Throws<Exception>(() => connector.Setup(new List<IExporter>(), new DiskJob(batch).IndexFields, new Dictionary<string, string>())).Message);
            Assert.Equal("Obsolete method is called: StartRelease() v1.0", Assert.Throws<Exception>(() => connector.StartRelease(new List<IExporter>(), new DiskJob(batch).IndexFields, new Dictionary<string, string>())).Message);
        }

        [Theory]
        [InlineData("Ftp")]
        [InlineData("SFtp")]
        public void BatchIndexAndHeaderAreSentOnlyWhenTheBatchSucceeds(string protocol)
        {
            string folder = Servers.NewFolder();
            // The theory's string is parsed into the enum, so the same scenario runs once over
            // plain FTP and once over SFTP.
            var settings = Settings.For((Destination.Protocol)Enum.Parse(typeof(Destination.Protocol), protocol), folder);
            settings.BatchIndexCreate = true;
            settings.BatchHeaderCreate = true;
            string batch = Batches.Create("I1", 1, 1);
            // A failed release takes back the files it sent and the folders it made.
            Releases.Run(settings, batch, ReleaseResult.Failed, null);
            // Servers.NewFolder only builds a path, so the folder did not exist before; its
            // absence shows that the rollback also removed the folder the connector created.
            Assert.False(Directory.Exists(folder));

            Releases.Run(settings, batch, ReleaseResult.Success, null);
            // On success three files arrive: a batch-level XML at the folder root, and inside the
            // I1 folder the one-page PDF next to the other XML.
            Assert.Equal(new[] { "I1.XML", "I1/00000001.PDF", "I1/I1.XML" }, TransferTests.Arrived(folder));
        }

        [Fact]
        public void AnInvalidNameTemplateStopsTheBatchWithItsMessage()
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For(Destination.Protocol.SFtp, folder);
            string batch = Batches.Create("X1", 1, 1), errors;

            // A name that ends in a folder, checked when the batch starts.
            settings.BatchHeaderCreate = true;
            // Normalize turns the display template into the stored form before it is saved; with
            // the trailing slash the name ends in a folder and has no file part.
            settings.BatchHeaderFileName = EvaluateBatchIndexName.Instance.Normalize("{Batch Name}/");
            // The host reports a failed batch with exit code 1 and writes the reason to standard
            // error, which Host.Run hands back in errors.
            Assert.Equal(1, Host.Run(out errors, "release", Settings.Save(settings), batch));
            Assert.Contains("StartBatch failed: Invalid batch header file name.", errors);

            // The header and the batch index under one name.
            settings.BatchHeaderFileName = settings.BatchIndexFileName;
            settings.BatchIndexCreate = true;
            Assert.Equal(1, Host.Run(out errors, "release", Settings.Save(settings), batch));
            Assert.Contains("StartBatch failed: The batch header file and batch index file must have different names.", errors);

            // An index field the job does not have, checked for each document.
            settings.BatchHeaderCreate = settings.BatchIndexCreate = false;
            // Batches.Create writes only two index fields, Invoice and Customer, so index value
            // [3] does not exist; this is caught per document, after StartBatch has passed.
            settings.ImageFileName = EvaluateDocumentImageName.Instance.Normalize("{Batch Name}/{Document Index Value[3]}{File Type Extension}");
            Assert.Equal(1, Host.Run(out errors, "release", Settings.Save(settings), batch));
            Assert.Contains("Document 1 failed: Invalid image file name.", errors);
            // No X1 folder on the server, so the failed document left nothing behind.
            Assert.False(Directory.Exists(Path.Combine(folder, "X1")));
        }

        [Fact]
        public void ProductInfosNameTheConnectorAndItsFiles()
        {
            var connector = new ExportConnector();
            IDictionary<string, string[]> infos = connector.ProductInfos(new Dictionary<string, string[]>());
            Assembly assembly = typeof(ExportConnector).Assembly;
            // Going through Guid normalises the attribute text, so the comparison does not depend
            // on its case or braces.
            string guid = new Guid(assembly.GetCustomAttribute<GuidAttribute>().Value).ToString();
            // CB.Id holds, in this order, a leading 0, the GUID, the name twice, the assembly
            // version and two further host entries; the host reads the array by position.
            Assert.Equal(new[] { "0", guid, "Secure File Transfer", "Secure File Transfer", assembly.GetName().Version.ToString(), "Kofax Express,Export Connectors", "Kofax Express,3.2" }, infos["CB.Id"]);
            Assert.Equal(guid, connector.Id.ToString());
            Assert.Contains("CB.Exp.Bin", infos.Keys);
            // CB_ProductInfo.dll is the only file listed under the DelIfLast key.
            Assert.Equal(new[] { "CB_ProductInfo.dll" }, infos["CB.Exp.Bin.DelIfLast"]);
        }
    }
}
