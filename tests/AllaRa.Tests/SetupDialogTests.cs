/*
 * Drives the connector's main setup dialog through the example host's setup command and checks
 * what gets stored. Every entered value must be saved and shown again on the next run. Settings
 * Copy and Paste must carry the whole setup, exporter options included. Copy with no image file
 * type selected must explain why and leave the clipboard alone. Each test queues its dialog
 * actions with Dialogs.OnNext before calling Setup, because Host.Run blocks inside the modal
 * dialog. Load reads a settings file back, AssertSame compares two of them, and MenuItem reaches
 * popup menus by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AllaRa.Dialog;
using DevExpress.XtraEditors;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Job 1: the main setup dialog, its OK, the next run, Settings… Copy and Paste.</summary>
    public class SetupDialogTests
    {
        [Fact]
        public void SetupSavesEveryValueAndShowsItAgainOnTheNextRun()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string folder = Servers.NewFolder(), connected = null;
            Dialogs.OnNext<SetupDialog>(d =>
            {
                Set(d, "txtHost", Servers.Get("HOST"));
                // The TLS versions are set while protocol index 1 is selected, then index 3
                // switches to SFTP; the saved settings must keep both the SFtp protocol and the
                // TLS11 | TLS12 choice.
                Dialogs.Find<ComboBoxEdit>(d, "lstProtocol").SelectedIndex = 1;
                Dialogs.Find<CheckedComboBoxEdit>(d, "lstTlsVersions").EditValue = "TLS 1.1, TLS 1.2";
                Dialogs.Find<ComboBoxEdit>(d, "lstProtocol").SelectedIndex = 3;
                Set(d, "txtPort", Servers.Get("SFTP_PORT"));
                Set(d, "txtUserName", Servers.Get("USER"));
                Set(d, "txtPassword", "not the key");
                // Radio index 1 picks the key file, so the saved UsePassword is false while the
                // typed password is still stored.
                Dialogs.Find<RadioGroup>(d, "lstFtpPassword").SelectedIndex = 1;
                Set(d, "txtFtpKeyFileName", Servers.Get("KEY_FILE"));
                // The proxy type list is indexed by the enum's numeric value, and the saved
                // ProxyType is compared as that int.
                Dialogs.Find<ComboBoxEdit>(d, "lstProxyType").SelectedIndex = (int)Rebex.Net.ProxyType.Socks5;
                Set(d, "txtProxyHost", Servers.Get("SOCKS5_HOST"));
                Set(d, "txtProxyPort", Servers.Get("SOCKS5_PORT"));
                Set(d, "txtProxyUserName", Servers.Get("SOCKS5_USER"));
                Set(d, "txtProxyPassword", Servers.Get("SOCKS5_PASSWORD"));
                Set(d, "txtTimeOut", "30");
                Dialogs.Find<CheckEdit>(d, "chkHighSpeed").Checked = false;
                Dialogs.Find<CheckEdit>(d, "chkLog").Checked = true;
                Set(d, "txtImageFileFolder", folder);
                Dialogs.Find<CheckEdit>(d, "chkDownloadFile").Checked = true;
                Dialogs.Find<ComboBoxEdit>(d, "lstOverwriteMode").SelectedIndex = 2;
                // The handler is queued before Connect is clicked, because the click shows the box
                // modally and blocks until it is answered; the box text is kept for the assert
                // after Setup returns.
                MessageBoxes.OnNext(box => { connected = MessageBoxes.Text(box); MessageBoxes.Click(box, "OK"); });
                Dialogs.Find<SimpleButton>(d, "btnConnect").PerformClick();
                Dialogs.Find<CheckEdit>(d, "chkNoList").Checked = true;
                Dialogs.Find<SimpleButton>(d, "btnOK").PerformClick();
            });
            Setup(file);
            Assert.Equal("Successfully connected.", connected);

            FolderSettings saved = Load(file);
            // The ports are typed as text and must come back as ints equal to the configured
            // server ports; the TLS list text must come back as the flag combination.
            Assert.Equal(new object[] { Servers.Get("HOST"), Destination.Protocol.SFtp, Servers.Port("SFTP"), Rebex.Net.TlsVersion.TLS11 | Rebex.Net.TlsVersion.TLS12, Servers.Get("USER"), false, "not the key", Servers.Get("KEY_FILE") },
                new object[] { saved.Host, saved.Protocol, saved.Port, saved.SslAllowedVersions, saved.UserName, saved.UsePassword, saved.Password, saved.KeyFileName });
            Assert.Equal(new object[] { (int)Rebex.Net.ProxyType.Socks5, Servers.Get("SOCKS5_HOST"), Servers.Port("SOCKS5"), Servers.Get("SOCKS5_USER"), Servers.Get("SOCKS5_PASSWORD"), 30, false, true, true, folder, true, 2 },
                new object[] { saved.ProxyType, saved.ProxyHost, saved.ProxyPort, saved.ProxyUserName, saved.ProxyPassword, saved.Timeout, saved.HighSpeed, saved.NoList, saved.Log, saved.ExportFolder, saved.DownloadFile, saved.OverwriteMode });

            // The next run shows what was saved: OK without a change saves the same again.
            string shown = null;
            Dialogs.OnNext<SetupDialog>(d =>
            {
                // The proxy password must come back as saved and not blanked; otherwise OK would
                // store it empty and AssertSame below would fail.
                shown = Dialogs.Find<TextEdit>(d, "txtProxyPassword").Text;
                Dialogs.Find<SimpleButton>(d, "btnOK").PerformClick();
            });
            Setup(file);
            Assert.Equal(Servers.Get("SOCKS5_PASSWORD"), shown);
            AssertSame(saved, Load(file));
        }

        [Fact]
        public void SettingsCopyAndPasteCarryTheWholeSetup()
        {
            string batch = Batches.Create("B1", 1, 1);
            // For FtpSE, Settings.For takes the plain FTP port.
            FolderSettings settings = Settings.For(Destination.Protocol.FtpSE, Servers.NewFolder());
            settings.OverwriteMode = 0;
            settings.ImageFileLevel = FolderSettings.ImageLevel.Batch;
            settings.BatchHeaderCreate = settings.FullTextCreate = true;
            // This file is both input and output of the first setup: after OK it holds what was on
            // the clipboard at Copy.
            string copied = Settings.Save(settings);
            bool pasteBeforeCopy = true;
            Dialogs.OnNext<SetupDialog>(d =>
            {
                // With text that is not settings on the clipboard, a disabled Paste shows that
                // Paste does not accept arbitrary clipboard text.
                Clipboard.SetText("no settings");
                Dialogs.Find<SimpleButton>(d, "btnSettings").PerformClick();
                pasteBeforeCopy = MenuItem(d, "popupMenuSettings", "Paste").Enabled;
                // The PDF options are part of the setup too: its title from an index field.
                Dialogs.OnNext<AllaRa.CB_Exporter.Image.PDF.SetupDialog>(pdf =>
                {
                    // Title index 2 changes the PDF options from their defaults, so the PDF
                    // exporter's Id in ExporterSettings later shows that they were stored.
                    Dialogs.Find<ComboBoxEdit>(pdf, "lstTitle").SelectedIndex = 2;
                    Dialogs.Find<SimpleButton>(pdf, "btnOK").PerformClick();
                });
                Dialogs.Find<DevExpress.XtraTab.XtraTabControl>(d, "tab").SelectedTabPage = Dialogs.Find<DevExpress.XtraTab.XtraTabPage>(d, "tabFiles");
                // This click opens the PDF setup dialog that the handler queued above acts on.
                Dialogs.Find<SimpleButton>(d, "btnImageFileType").PerformClick();
                // The image name from the placeholder menu (the default one names documents: no batch image name).
                foreach (string item in new[] { "Clear", "Batch/Name", "File Type Extension" })
                {
                    // Each pass reopens the placeholder menu: Clear empties the name, then the two
                    // items append their placeholders, giving the stored
                    // "<BatchName><FileTypeExtension>".
                    Dialogs.Find<SimpleButton>(d, "btnImageFileName").PerformClick();
                    MenuItem(d, "popupMenuBatchImageName", item).PerformClick();
                }
                // Copy comes after every change, so the clipboard holds the final setup that Paste
                // restores in the second run.
                MenuItem(d, "popupMenuSettings", "Copy").PerformClick();
                Dialogs.Find<SimpleButton>(d, "btnOK").PerformClick();
            });
            Setup(copied, batch);
            Assert.False(pasteBeforeCopy);
            Assert.Equal("<BatchName><FileTypeExtension>", Load(copied).ImageFileName);
            Assert.Contains(new AllaRa.CB_Exporter.Image.PDF.ExporterImagePdf().Id, Load(copied).ExporterSettings.Keys);

            // A fresh path with no settings written to it; only Paste can make what gets saved
            // there equal the copied file.
            string pasted = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Dialogs.OnNext<SetupDialog>(d =>
            {
                Dialogs.Find<SimpleButton>(d, "btnSettings").PerformClick();
                MenuItem(d, "popupMenuSettings", "Paste").PerformClick();
                Dialogs.Find<SimpleButton>(d, "btnOK").PerformClick();
            });
            // The same batch folder is given, so both setups run against the same job and its
            // fields.
            Setup(pasted, batch);
            AssertSame(Load(copied), Load(pasted));
        }

        [Fact]
        public void CopyOfASetupWithNoImageFileTypeSelectedSaysWhyAndCopiesNothing()
        {
            // A file type that the host doesn't have leaves its list with nothing selected.
            FolderSettings settings = Settings.For(Destination.Protocol.Ftp, Servers.NewFolder());
            settings.ImageFileType = Guid.NewGuid();
            string file = Settings.Save(settings), message = null, clipboard = null;
            Exception copy = null;
            Dialogs.OnNext<SetupDialog>(d =>
            {
                Clipboard.SetText("no settings");
                Dialogs.Find<SimpleButton>(d, "btnSettings").PerformClick();
                // The answer is queued before Copy because Copy shows its box modally;
                // Record.Exception lets the test prove that Copy reports through the box instead
                // of throwing.
                Func<string> answered = MessageBoxes.Answer("OK");
                copy = Record.Exception(() => MenuItem(d, "popupMenuSettings", "Copy").PerformClick());
                message = answered();
                clipboard = Clipboard.GetText();
                Dialogs.Find<SimpleButton>(d, "btnCancel").PerformClick();
            });
            Setup(file);
            Assert.Null(copy);
            Assert.NotNull(message);
            // The clipboard still holds the text set at the start, so Copy put nothing there.
            Assert.Equal("no settings", clipboard);
        }

        internal static void Set(Form form, string name, string text) { Dialogs.Find<TextEdit>(form, name).Text = text; }

        /// <summary>
        /// Runs the example host's setup on the settings file (and the job of the batch folder). A message
        /// box left unanswered (an error the test did not expect) closes the dialogs and fails the test.
        /// </summary>
        internal static void Setup(string settingsFile, string batchFolder = null)
        {
            string errors, unexpected = null;
            Form seen = null;
            // Every 3 seconds the watch checks for a message box: the first sighting is only
            // recorded, and the same box seen on the next tick counts as unanswered, so boxes the
            // test answers within the interval pass.
            var watch = new Timer { Interval = 3000 };
            watch.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                // A different box, or none, replaces the recorded one; only the same box on two
                // ticks in a row is acted on.
                if (box == null || box != seen) { seen = box; return; }
                unexpected = MessageBoxes.Text(box);
                // Cancelling every modal form ends their loops, so Host.Run returns instead of
                // waiting forever.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) form.DialogResult = DialogResult.Cancel;
            };
            watch.Start();
            // The host returns 0 on success; otherwise the assertion message is the standard error
            // it captured.
            try { Assert.True(0 == Host.Run(out errors, batchFolder == null ? new[] { "setup", settingsFile } : new[] { "setup", settingsFile, batchFolder }), errors); }
            finally
            {
                watch.Dispose();
                // A failed action leaves its dialogs open: they go, so that the next test finds its own.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            }
            // Checked after cleanup, so an unexpected box fails the test with its text even when
            // the host returned 0.
            Assert.True(unexpected == null, unexpected);
        }

        internal static FolderSettings Load(string file)
        {
            using (Stream stream = File.OpenRead(file))
                return (FolderSettings)new FolderSettings().Deserialize(new GALRANIA.Common.Deserializer(stream));
        }

        /// <summary>Every field of the two settings, the exporters' options included, is the same.</summary>
        internal static void AssertSame(FolderSettings expected, FolderSettings actual)
        {
            // Every instance field, public or private, is compared with object.Equals;
            // ExporterSettings is left out here and compared below by content.
            foreach (FieldInfo field in typeof(FolderSettings).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Where(f => f.Name != "ExporterSettings"))
                Assert.True(Equals(field.GetValue(expected), field.GetValue(actual)), field.Name + ": " + field.GetValue(expected) + " / " + field.GetValue(actual));
            // Exporter options become key plus Base64 of their bytes, sorted by key, so dictionary
            // order does not matter but any byte difference does.
            Assert.Equal(expected.ExporterSettings.OrderBy(p => p.Key).Select(p => p.Key + Convert.ToBase64String(p.Value)),
                actual.ExporterSettings.OrderBy(p => p.Key).Select(p => p.Key + Convert.ToBase64String(p.Value)));
        }

        /// <summary>An item ("Submenu/Item") of a popup menu of the form that is open now (shown by its button).</summary>
        internal static ToolStripMenuItem MenuItem(Form form, string menu, string path)
        {
            // The popup is a private field of the form, and its ContextMenuStrip is that popup's
            // private field m_Strip; if either is renamed, the lookup fails with a null reference.
            object popup = form.GetType().GetField(menu, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            ToolStripItemCollection items = ((ContextMenuStrip)popup.GetType().GetField("m_Strip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(popup)).Items;
            ToolStripMenuItem found = null;
            foreach (string caption in path.Split('/'))
            {
                // Single needs exactly one item with this caption at each level; "Batch/Name"
                // first finds Batch and then Name among its drop-down items, and the last item
                // found is returned.
                found = items.OfType<ToolStripMenuItem>().Single(item => item.Text == caption);
                items = found.DropDownItems;
            }
            return found;
        }
    }
}
