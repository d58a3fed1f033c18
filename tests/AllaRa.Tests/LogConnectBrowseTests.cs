/*
 * Checks three parts of the setup and release flow against a test server. Logging needs a Yes to a
 * question before the release runs, and the log then lands in the export log directory. The
 * Connect button reports each missing or wrong value in turn. The remote folder browser fills its
 * tree, loads a folder's children when it is expanded, and returns the node picked. Message box
 * replies are queued with MessageBoxes.Answer before the action that shows the box. Nested dialogs
 * are handled by callbacks registered with Dialogs.OnNext before the click that opens them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AllaRa.Dialog;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Job 11: the communication log after its confirmation, the connection test, the remote folder browser.</summary>
    public class LogConnectBrowseTests
    {
        [Fact]
        public void LogIsWrittenOnlyAfterYes()
        {
            string folder = Servers.NewFolder(), batch = Batches.Create("B1", 2, 1), errors;
            FolderSettings settings = Settings.For(Destination.Protocol.FtpSE, folder);
            settings.Log = true;
            string file = Settings.Save(settings);
            // The log directory is listed before any run, so new log files can be told apart from
            // older ones by set difference.
            string logs = GALRANIA.Common.Utilities.GetSpecialName(GALRANIA.Common.Utilities.SpecialName.ExportLogDirectory, ExportConnector.StringId);
            string[] before = Directory.GetFiles(logs);

            // The returned function is called after the run to read the text of the box that was
            // answered.
            Func<string> question = MessageBoxes.Answer("No");
            Assert.Equal(1, Host.Run(out errors, "release", file, batch));
            Assert.Contains("StartRelease failed: Export cancelled by user.", errors);
            Assert.Contains("Logging is enabled.", question());
            // After No nothing is exported and no log is written. The export folder is never made,
            // and the log directory lists the same files as before.
            Assert.False(Directory.Exists(folder));
            Assert.Equal(before, Directory.GetFiles(logs));

            question = MessageBoxes.Answer("Yes");
            Assert.True(0 == Host.Run(out errors, "release", file, batch), errors);
            // Single fails unless exactly one new log file appeared during the Yes run.
            string log = Directory.GetFiles(logs).Except(before).Single();
            // The question shown before the Yes run names the new log file's path.
            Assert.Contains(log, question());
            Assert.True(File.Exists(Path.Combine(folder, "B1", "00000002.PDF")));
            string text = File.ReadAllText(log);
            // The security option sends AUTH TLS, so finding it shows the log records the command
            // exchange. The second check finds the uploaded name of the last of the two one-page
            // documents.
            Assert.Contains("AUTH TLS", text);
            Assert.Contains("00000002.PDF", text);
        }

        [Fact]
        public void ConnectTellsWhatIsWrong()
        {
            // One slot per Connect click, filled inside the dialog callback and checked after
            // Setup returns.
            var messages = new string[4];
            Dialogs.OnNext<SetupDialog>(d =>
            {
                Func<string> answer = MessageBoxes.Answer("OK");
                Dialogs.Find<SimpleButton>(d, "btnConnect").PerformClick();
                messages[0] = answer();
                // Each click is tried with one more field filled: empty host, then host without
                // user, then a wrong password, then the right one. A fresh Answer is queued before
                // every click, because each box takes one reply.
                SetupDialogTests.Set(d, "txtHost", Servers.Get("HOST"));
                answer = MessageBoxes.Answer("OK");
                Dialogs.Find<SimpleButton>(d, "btnConnect").PerformClick();
                messages[1] = answer();
                SetupDialogTests.Set(d, "txtUserName", Servers.Get("USER"));
                SetupDialogTests.Set(d, "txtPort", Servers.Get("FTP_PORT"));
                SetupDialogTests.Set(d, "txtPassword", "wrong");
                answer = MessageBoxes.Answer("OK");
                Dialogs.Find<SimpleButton>(d, "btnConnect").PerformClick();
                messages[2] = answer();
                SetupDialogTests.Set(d, "txtPassword", Servers.Get("PASSWORD"));
                answer = MessageBoxes.Answer("OK");
                Dialogs.Find<SimpleButton>(d, "btnConnect").PerformClick();
                messages[3] = answer();
                Dialogs.Find<SimpleButton>(d, "btnCancel").PerformClick();
            });
            // A random path gives the dialog no saved settings file. The Cancel click at the
            // callback's end closes the dialog, so Setup returns.
            SetupDialogTests.Setup(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            Assert.Equal("Please provide a Server address.", messages[0]);
            Assert.Equal("Please enter a valid User name.", messages[1]);
            // 530 is the FTP reply code for a failed login, so only the code is matched, not the
            // server's wording.
            Assert.Contains("530", messages[2]);
            Assert.Equal("Successfully connected.", messages[3]);
        }

        [Fact]
        public void BrowsePicksARemoteFolder()
        {
            string folder = Servers.NewFolder();
            // In/2024 lies one level below the folders listed when the browser opens, so it only
            // shows up after In is expanded.
            Directory.CreateDirectory(Path.Combine(folder, "In", "2024"));
            Directory.CreateDirectory(Path.Combine(folder, "Out"));
            string file = Settings.Save(Settings.For(Destination.Protocol.SFtp, folder));
            string root = null, opened = null, before = null, after = null;
            Dialogs.OnNext<SetupDialog>(d =>
            {
                Dialogs.OnNext<BrowseFolderDialog>(b =>
                {
                    var tree = Dialogs.Find<TreeList>(b, "lstFolders");
                    // The dialog loads the tree once it shows, down to the current folder.
                    DateTime deadline = DateTime.Now.AddSeconds(20);
                    while ((tree.FocusedNode == null || FolderOf(tree.FocusedNode) != folder) && DateTime.Now < deadline) Application.DoEvents();
                    // Nothing here throws: a failure inside the dialog would leave the host's dialogs open.
                    root = tree.Nodes.Count == 0 ? null : FolderOf(tree.Nodes[0]);
                    // With no focused node the children array is empty, so the asserts after Setup
                    // fail instead of an exception escaping here.
                    TreeListNode[] children = tree.FocusedNode == null ? new TreeListNode[0] : tree.FocusedNode.Nodes.Cast<TreeListNode>().ToArray();
                    opened = string.Join(",", children.Select(n => ((Destination.Folder)n.Tag).Name));
                    TreeListNode @in = children.FirstOrDefault(n => ((Destination.Folder)n.Tag).Name == "In");
                    // If In is missing, before and after stay null and the asserts below report
                    // it.
                    if (@in != null)
                    {
                        before = string.Join(",", @in.Nodes.Cast<TreeListNode>().Select(FolderOf));
                        // Expanding In loads its children, which is why before is empty and after
                        // lists In/2024.
                        @in.Expanded = true;
                        after = string.Join(",", @in.Nodes.Cast<TreeListNode>().Select(FolderOf));
                        // Focusing the loaded child makes it the folder that OK picks.
                        if (@in.Nodes.Count > 0) tree.FocusedNode = @in.Nodes[0];
                    }
                    Dialogs.Find<SimpleButton>(b, "btnOK").PerformClick();
                });
                // The browser is opened from the image file folder button. The Setup dialog's OK
                // then stores the pick, read back below as ExportFolder.
                Dialogs.Find<SimpleButton>(d, "btnImageFileFolder").PerformClick();
                Dialogs.Find<SimpleButton>(d, "btnOK").PerformClick();
            });
            SetupDialogTests.Setup(file);
            // The tree's root is the server's home folder, and remote paths join with forward
            // slashes, as in folder + "/In/2024".
            Assert.Equal(Servers.Get("HOME"), root);
            Assert.Equal("In,Out", opened);
            Assert.Equal("", before);
            Assert.Equal(folder + "/In/2024", after);
            Assert.Equal(folder + "/In/2024", SetupDialogTests.Load(file).ExportFolder);
        }

        /// <summary>
        /// Each node's Tag holds a Destination.Folder; the cast throws for any other tag.
        /// </summary>
        private static string FolderOf(TreeListNode node) { return ((Destination.Folder)node.Tag).Path; }
    }
}
