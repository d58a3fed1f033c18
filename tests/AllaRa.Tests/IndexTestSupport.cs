using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AllaRa.CB_Exporter;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Helpers of the index and full-text tests: exporter setup through its dialog, the host as a process.</summary>
    internal static class IndexTestSupport
    {
        /// <summary>The index fields that the setup dialogs offer (the job's fields).</summary>
        internal static readonly List<string> JobFields = new List<string> { "Invoice", "Customer" };

        /// <summary>
        /// Sets an exporter up as the main setup dialog does (load its stored settings, open its
        /// Setup dialog, store them again), driving the dialog with act.
        /// </summary>
        internal static void Setup<T>(FolderSettings settings, ICBExporter exporter, Action<T> act, List<string> fields = null) where T : Form
        {
            Dialogs.OnNext(act);
            Utilities.Deserialize(exporter, settings.ExporterSettings);
            exporter.Setup(null, null, fields ?? JobFields, new Dictionary<string, string>(), null, settings.ImageFileLevel);
            Utilities.Serialize(exporter, ref settings.ExporterSettings);
        }

        /// <summary>Closes the next message box that the code shows and hands its text to seen.</summary>
        internal static void OnNextMessage(Action<string> seen)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Dispose();
                seen((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                box.Close();
            };
            timer.Start();
        }

        /// <summary>
        /// Releases with the example host in its own process, as its start command runs it: the
        /// full-text exporter starts AllaRa_Ext.exe from the host program's folder.
        /// </summary>
        internal static void ReleaseAsProcess(string settingsFile, string batchFolder)
        {
            string folder = Path.GetDirectoryName(typeof(IndexTestSupport).Assembly.Location);
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" release \"{1}\" \"{2}\"", Path.Combine(folder, "Host.exe"), settingsFile, batchFolder))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            using (Process host = Process.Start(start))
            {
                host.StandardOutput.ReadToEndAsync();
                string errors = host.StandardError.ReadToEnd();
                host.WaitForExit();
                Assert.True(0 == host.ExitCode, errors);
            }
        }
    }
}
