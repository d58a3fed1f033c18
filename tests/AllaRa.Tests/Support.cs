using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AllaRa.CB_Exporter;
using HostExporters;
using Kofax.Eclipse.Base;
using Kofax.Eclipse.JobsManagement;
using Xunit;

// The connector keeps its release state (temp folder, licence state) in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AllaRa.Tests
{
    /// <summary>The servers that .ci/servers starts on this machine, from the file it writes.</summary>
    internal static class Servers
    {
        private static readonly Dictionary<string, string> Values = File.ReadAllLines("/tmp/allara-servers/servers.env")
            .Select(line => line.Split(new[] { '=' }, 2)).ToDictionary(pair => pair[0], pair => pair[1]);

        internal static string Get(string key) { return Values["ALLARA_" + key]; }

        internal static int Port(string key) { return int.Parse(Get(key + "_PORT")); }

        /// <summary>A new export folder in the test user's home (the connector creates it), with its path on this machine.</summary>
        internal static string NewFolder()
        {
            return Path.Combine(Get("HOME"), "t" + Guid.NewGuid().ToString("N").Substring(0, 8));
        }
    }

    /// <summary>The settings of a test: server, folder and outputs, as the setup dialog stores them.</summary>
    internal static class Settings
    {
        internal static FolderSettings For(Destination.Protocol protocol, string exportFolder)
        {
            var settings = new FolderSettings
            {
                Host = Servers.Get("HOST"),
                Protocol = protocol,
                Port = Servers.Port(protocol == Destination.Protocol.SFtp ? "SFTP" : protocol == Destination.Protocol.FtpSI ? "FTPS_IMPLICIT" : "FTP"),
                UserName = Servers.Get("USER"),
                Password = Servers.Get("PASSWORD"),
                SslAllowedVersions = Rebex.Net.TlsVersion.TLS12,
                ExportFolder = exportFolder,
            };
            return settings;
        }

        internal static string Save(FolderSettings settings)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            using (Stream stream = File.Create(file)) settings.Serialize(ExportConnector.StringId, stream);
            return file;
        }
    }

    /// <summary>Batch folders in the form the host stand-in reads (stubs/Kofax.Eclipse.Base/DiskBatch.cs).</summary>
    internal static class Batches
    {
        /// <summary>
        /// A batch of documents with their index values (Invoice, Customer); each page an image with
        /// the text "Page D-P", colour, grey and black and white in turn.
        /// </summary>
        internal static string Create(string name, int documents, int pagesPerDocument)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), name);
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "fields.txt"), new[] { "Invoice", "Customer|ACME" });
            for (int d = 1; d <= documents; d++)
            {
                string document = Path.Combine(folder, "doc" + d.ToString("D2"));
                Directory.CreateDirectory(document);
                File.WriteAllLines(Path.Combine(document, "values.txt"), new[] { "INV" + (1000 + d), "Customer " + d });
                for (int p = 1; p <= pagesPerDocument; p++)
                    Page(Path.Combine(document, "p" + p.ToString("D2") + ".png"), "Page " + d + "-" + p, (d + p) % 3);
            }
            return folder;
        }

        private static void Page(string file, string text, int kind)
        {
            using (var bitmap = new Bitmap(850, 1100))
            {
                bitmap.SetResolution(100, 100);
                using (Graphics g = Graphics.FromImage(bitmap))
                using (var font = new Font(FontFamily.GenericSansSerif, 28))
                {
                    g.Clear(kind == 0 ? Color.LightYellow : Color.White);
                    g.DrawString(text, font, kind == 1 ? Brushes.DimGray : Brushes.Black, 80, 120);
                }
                if (kind == 2)
                    for (int y = 0; y < bitmap.Height; y++)
                        for (int x = 0; x < bitmap.Width; x++)
                            bitmap.SetPixel(x, y, bitmap.GetPixel(x, y).GetBrightness() < 0.5 ? Color.Black : Color.White);
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
    }

    /// <summary>The example host (examples/Host), run as its start command runs it.</summary>
    internal static class Host
    {
        /// <summary>Runs Host.exe with the arguments; gives its exit code and what it printed as failures.</summary>
        internal static int Run(out string errors, params string[] args)
        {
            TextWriter stderr = Console.Error;
            var captured = new StringWriter();
            Console.SetError(captured);
            try { return (int)Assembly.Load("Host").EntryPoint.Invoke(null, new object[] { args }); }
            finally
            {
                Console.SetError(stderr);
                errors = captured.ToString();
            }
        }

        /// <summary>
        /// Releases with Host.exe in a process of its own, as its start command runs it (the
        /// full-text exporter starts its helper from the program's folder).
        /// </summary>
        internal static void Release(string settingsFile, string batchFolder)
        {
            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Host.exe");
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" release \"{1}\" \"{2}\"", host, settingsFile, batchFolder))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            using (Process process = Process.Start(start))
            {
                process.StandardOutput.ReadToEndAsync();
                var errors = process.StandardError.ReadToEndAsync();
                // Nobody answers a dialog that the release opens in that process.
                bool ended = process.WaitForExit(300000);
                if (!ended) process.Kill();
                Assert.True(ended && 0 == process.ExitCode, ended ? errors.Result : "Host.exe waits for an answer");
            }
        }
    }

    /// <summary>The host's part in setting up an exporter, as the main setup dialog's Setup… does it.</summary>
    internal static class Exporters
    {
        internal static readonly IApplication Application = new HostApplication("EXP-32-0001", 1);

        /// <summary>The host's exporters, as the example host gives them.</summary>
        internal static IList<IExporter> OfHost()
        {
            return new List<IExporter> { new TiffTechNote2Converter(), new TiffKofaxConverter(), new PdfConverter(), new PdfAConverter() };
        }

        /// <summary>
        /// Loads the exporter's stored settings, opens its setup for the job of the batch folder
        /// (without one, for the fields of Batches.Create, or the fields given), drives its dialog T
        /// with act and stores the settings again.
        /// </summary>
        internal static void Setup<T>(FolderSettings settings, ICBExporter exporter, Action<T> act, string batchFolder = null, List<string> fields = null) where T : Form
        {
            DiskBatch batch = batchFolder == null ? null : new DiskBatch(batchFolder);
            var job = new DiskJob(batch);
            Dialogs.OnNext(act);
            CB_Exporter.Utilities.Deserialize(exporter, settings.ExporterSettings);
            exporter.Setup(OfHost(), job, fields ?? (batch == null ? new List<string> { "Invoice", "Customer" } : job.IndexFields.Select(f => f.Label).ToList()),
                new Dictionary<string, string> { { "CurrentBatchName", batch == null ? "B1" : batch.Name } }, Application, settings.ImageFileLevel);
            CB_Exporter.Utilities.Serialize(exporter, ref settings.ExporterSettings);
        }
    }

    /// <summary>Acts on the next dialog of a type that the code under test opens modally.</summary>
    internal static class Dialogs
    {
        internal static void OnNext<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        internal static TControl Find<TControl>(Form form, string name) where TControl : Control
        {
            return (TControl)form.Controls.Find(name, true).Single();
        }
    }

    /// <summary>
    /// Message boxes (XtraMessageBox, MessageBox, SupraMessageBox) the code opens: under Mono each is a
    /// form of the internal type MessageBox.MessageBoxForm, with its text in a field.
    /// </summary>
    internal static class MessageBoxes
    {
        internal static void OnNext(Action<Form> act)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Dispose();
                act(box);
            };
            timer.Start();
        }

        internal static string Text(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
        }

        internal static void Click(Form box, string button)
        {
            box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        /// <summary>Answers the next box with the button and gives back its text.</summary>
        internal static Func<string> Answer(string button)
        {
            string text = null;
            OnNext(box => { text = Text(box); Click(box, button); });
            return () => text;
        }
    }
}
