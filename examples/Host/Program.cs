// Example host: does the capture host's part for the connector and no more.
//   Host.exe setup SETTINGS [BATCHFOLDER]  gives the connector its saved settings, shows its setup
//                                          dialog (for the job of BATCHFOLDER, if given), saves them
//   Host.exe release SETTINGS BATCHFOLDER  releases the batch folder (form: stubs/Kofax.Eclipse.Base/DiskBatch.cs)
using System;
using System.Collections.Generic;
using System.IO;
using HostExporters;
using Kofax.Eclipse.Base;
using Kofax.Eclipse.JobsManagement;

internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length < 2 || !(args[0] == "setup" && args.Length <= 3 || args[0] == "release" && args.Length == 3))
        {
            Console.Error.WriteLine("Usage: Host.exe setup SETTINGS [BATCHFOLDER] | Host.exe release SETTINGS BATCHFOLDER");
            return 2;
        }
        // The host's own licence data and profile, and its exporters.
        IApplication application = new HostApplication("EXP-32-0001", 1);
        IList<IExporter> exporters = new List<IExporter> { new TiffTechNote2Converter(), new TiffKofaxConverter(), new PdfConverter(), new PdfAConverter() };
        DiskBatch batch = args.Length == 3 ? new DiskBatch(args[2]) : null;
        DiskJob job = new DiskJob(batch);
        Dictionary<string, string> releaseData = new Dictionary<string, string>();
        if (batch != null) releaseData["CurrentBatchName"] = batch.Name;

        AllaRa.ExportConnector connector = new AllaRa.ExportConnector();
        // No settings file yet: an empty stream gives the connector its defaults.
        using (Stream settings = File.Exists(args[1]) ? (Stream)File.OpenRead(args[1]) : new MemoryStream())
            connector.DeserializeSettings(settings);

        if (args[0] == "setup")
        {
            connector.Setup(exporters, job, releaseData, application);
            using (Stream settings = File.Create(args[1]))
                connector.SerializeSettings(settings);
            return 0;
        }

        object release = null, handle = null;
        ReleaseResult result = Run("StartRelease", () => release = connector.StartRelease(exporters, job.IndexFields, releaseData, application), ReleaseResult.Success);
        if (ReleaseResult.Success == result)
        {
            result = Run("StartBatch", () => handle = connector.StartBatch(batch), result);
            for (int n = batch.FirstDocumentNumber; n <= batch.LastDocumentNumber && ReleaseResult.Success == result; n++)
                result = Run("Document " + n, () => connector.Release(batch.GetDocument(n)), result);
            ReleaseResult batchResult = result;
            result = Run("EndBatch", () => connector.EndBatch(batch, handle, batchResult), result);
        }
        ReleaseResult releaseResult = result;
        result = Run("EndRelease", () => connector.EndRelease(release, releaseResult), result);
        Console.WriteLine("Batch {0}: {1}", batch.Name, result);
        return ReleaseResult.Success == result ? 0 : 1;
    }

    /// <summary>Runs one step of the release; a failure is printed and makes the result Failed.</summary>
    private static ReleaseResult Run(string step, Action action, ReleaseResult result)
    {
        try
        {
            action();
            return result;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("{0} failed: {1}", step, e.Message);
            return ReleaseResult.Failed;
        }
    }
}
