/*
 * Checks the password protected PDF exporter. Protect fills its ProtectedDialog and answers the
 * ConfirmDialog shown for each non-empty password. Opens recomputes the standard security
 * handler's user check from the file's /O, /U, /P and /ID entries, using the local Rc4 and Md5
 * helpers, to show which password opens it. The tests release a batch-level protected PDF, map
 * each permission choice to its /P bit, and convert fifty pages with a bookmark each. They also
 * count the message boxes the dialog raises for bad input; OnNextMessage's timer closes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AllaRa.CB_Exporter.Image.PDF;
using DevExpress.XtraEditors;
using GALRANIA.Common.PdfLib;
using Kofax.Eclipse.JobsManagement;
using Xunit;

namespace AllaRa.Tests
{
    public class ProtectedPdfImageFileTests
    {
        /// <summary>
        /// In the protected PDF dialog: the passwords (each confirmed in its ConfirmDialog) and, for
        /// each named radio group, its choice; every other group Not Allowed.
        /// </summary>
        private static void Protect(ProtectedDialog dialog, string user, string owner, params Tuple<string, int>[] choices)
        {
            Dialogs.Find<TextEdit>(dialog, "txtUserPassword").Text = user;
            Dialogs.Find<TextEdit>(dialog, "txtOwnerPassword").Text = owner;
            foreach (string group in new[] { "radPrint", "radChange", "radComment", "radCopy", "radFillForms", "radContentAccessible", "radAssemble" })
                Dialogs.Find<RadioGroup>(dialog, group).SelectedIndex = choices.Where(c => c.Item1 == group).Select(c => c.Item2).FirstOrDefault();
            // Only non-empty passwords are queued, user before owner; ("", "owner") queues just
            // "owner".
            var passwords = new Queue<string>(new[] { user, owner }.Where(p => p.Length > 0));
            Action<ConfirmDialog> confirm = null;
            confirm = c =>
            {
                Dialogs.Find<TextEdit>(c, "txtPassword").Text = passwords.Dequeue();
                // The handler registers itself again before clicking OK, so when a second password
                // remains the next ConfirmDialog is answered too.
                if (passwords.Count > 0) Dialogs.OnNext(confirm);
                ImageFiles.Ok(c);
            };
            // Registered before the OK below, since that click is what leads to the first
            // ConfirmDialog.
            if (passwords.Count > 0) Dialogs.OnNext(confirm);
            ImageFiles.Ok(dialog);
        }

        /// <summary>The bytes of the literal string after key in a PDF, its escapes undone.</summary>
        private static byte[] Literal(string pdf, string key)
        {
            var bytes = new List<byte>();
            // Reading starts after the key, a space and the opening parenthesis, and stops at the
            // first unescaped closing parenthesis.
            for (int i = pdf.IndexOf(key + " (") + key.Length + 2; pdf[i] != ')'; i++)
                bytes.Add((byte)(pdf[i] != '\\' ? pdf[i] : "rntbf".IndexOf(pdf[++i]) < 0 ? pdf[i] : "\r\n\t\b\f"["rntbf".IndexOf(pdf[i])]));
            return bytes.ToArray();
        }

        private static byte[] Rc4(byte[] data, byte[] key)
        {
            // s starts as 0 to 255 and is shuffled under the key; the data is cloned so the
            // caller's array is left unchanged.
            byte[] s = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray(), result = (byte[])data.Clone();
            for (int i = 0, j = 0; i < 256; i++) { j = (j + s[i] + key[i % key.Length]) & 255; byte t = s[i]; s[i] = s[j]; s[j] = t; }
            // Each byte is XORed with the next keystream byte, so running it again with the same
            // key undoes it.
            for (int n = 0, i = 0, j = 0; n < result.Length; n++)
            {
                i = (i + 1) & 255; j = (j + s[i]) & 255; byte t = s[i]; s[i] = s[j]; s[j] = t;
                result[n] ^= s[(s[i] + s[j]) & 255];
            }
            return result;
        }

        private static byte[] Md5(params byte[][] parts)
        {
            // The parts are joined before hashing, so Md5(a, b) is the MD5 of a followed by b.
            return MD5.Create().ComputeHash(parts.SelectMany(p => p).ToArray());
        }

        /// <summary>
        /// Whether a password opens the PDF (standard security handler, revision 3, 128-bit key):
        /// as its open password, or as its permissions password, which gives the open password back.
        /// </summary>
        private static bool Opens(string pdf, string password, bool permissions)
        {
            byte[] pad = { 0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
                0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A };
            byte[] o = Literal(pdf, "/O"), u = Literal(pdf, "/U");
            // P is a signed 32-bit number in the file; its four bytes enter the key in the order
            // BitConverter gives.
            byte[] p = BitConverter.GetBytes(int.Parse(Regex.Match(pdf, @"/P (-?\d+)").Groups[1].Value));
            string hex = Regex.Match(pdf, @"/ID \[<([0-9A-Fa-f]+)>").Groups[1].Value;
            // Only the first string of the /ID array is used, turned from hex pairs into bytes.
            byte[] id = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
            // The password is padded with pad or cut to exactly 32 bytes.
            byte[] padded = Encoding.GetEncoding(28591).GetBytes(password).Concat(pad).Take(32).ToArray();
            if (permissions)
            {
                // The owner path recovers the padded user password. The MD5 of the padded owner
                // password, rehashed 50 times, is the key. O is decrypted with it in 20 rounds,
                // from key XOR 19 down to key XOR 0.
                byte[] ownerKey = Md5(padded);
                for (int n = 0; n < 50; n++) ownerKey = Md5(ownerKey);
                padded = o;
                for (int n = 19; n >= 0; n--) padded = Rc4(padded, ownerKey.Select(b => (byte)(b ^ n)).ToArray());
            }
            // The file key is the MD5 of the padded user password, O, P and the ID, rehashed 50
            // times; all 16 bytes form the 128-bit key.
            byte[] key = Md5(padded, o, p, id);
            for (int n = 0; n < 50; n++) key = Md5(key);
            // The MD5 of pad and ID is encrypted 20 times with the key XORed with 0 to 19. It must
            // equal the first 16 bytes of U.
            byte[] check = Md5(pad, id);
            for (int n = 0; n < 20; n++) check = Rc4(check, key.Select(b => (byte)(b ^ n)).ToArray());
            return check.SequenceEqual(u.Take(16));
        }

        [Fact]
        public void ProtectedPdfPerBatchOpensWithItsPasswordsAndCarriesTheChosenPermissions()
        {
            string folder = Servers.NewFolder();
            string batch = ImageFiles.Batch(2, 2);
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            settings.ImageFileLevel = FolderSettings.ImageLevel.Batch;
            settings.ImageFileName = "<BatchName><FileTypeExtension>";
            ImageFiles.Setup<CB_Exporter.Image.PDF.SetupDialog>(new ExporterImagePdf(), settings, batch, d =>
            {
                ImageFiles.Select(d, "lstFlavour", 2); // Password Protected PDF (Image Only)
                ImageFiles.Select(d, "lstTitle", 1);
                ImageFiles.Select(d, "lstBookmarks", 1);
                ImageFiles.Select(d, "lstNavigation", 2); // Show Bookmarks
                // Print, copy and fill forms get index 1. The handler is registered before
                // btnFileType opens the protected dialog.
                Dialogs.OnNext<ProtectedDialog>(p => Protect(p, "open1", "owner1", Tuple.Create("radPrint", 1), Tuple.Create("radCopy", 1), Tuple.Create("radFillForms", 1)));
                Dialogs.Find<SimpleButton>(d, "btnFileType").PerformClick();
                ImageFiles.Ok(d);
            });
            Host.Release(Settings.Save(settings), batch);

            string pdf = ImageFiles.Text(Path.Combine(folder, "B.PDF"));
            Assert.True(Opens(pdf, "open1", false));
            Assert.True(Opens(pdf, "owner1", true));
            // The owner password must fail when tried as the open password.
            Assert.False(Opens(pdf, "owner1", false));
            // Bits 3 print, 5 copy and 9 fill forms over the reserved ones.
            Assert.Contains("/P " + unchecked((int)(0xFFFFF0C0 | 1 << 2 | 1 << 4 | 1 << 8)), pdf);
            Assert.Equal(4, ImageFiles.Pages(pdf).Length);
            Assert.Contains("/PageMode /UseOutlines", pdf);
            Assert.Contains("/Count 2", pdf);
        }

        [Fact]
        public void EachPermissionChosenInTheDialogGivesItsBit()
        {
            var document = new DiskBatch(Batches.Create("B", 1, 1)).GetDocument(1);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Each tuple gives group, dialog index and expected bits. Printing at index 2 adds 1
            // << 11 to 1 << 2. The empty group leaves every group at 0, giving 0xFFFFF0C0, written
            // as -3904.
            foreach (var choice in new[] { Tuple.Create("radPrint", 1, 1 << 2), Tuple.Create("radPrint", 2, 1 << 2 | 1 << 11), Tuple.Create("radChange", 1, 1 << 3),
                Tuple.Create("radCopy", 1, 1 << 4), Tuple.Create("radComment", 1, 1 << 5), Tuple.Create("radFillForms", 1, 1 << 8),
                Tuple.Create("radContentAccessible", 1, 1 << 9), Tuple.Create("radAssemble", 1, 1 << 10), Tuple.Create("", 0, 0) })
            {
                // A fresh exporter per choice keeps earlier choices out; each Convert overwrites
                // the same temporary file.
                var exporter = new ExporterImageProtectedPdf();
                Dialogs.OnNext<ProtectedDialog>(p => Protect(p, "", "owner", Tuple.Create(choice.Item1, choice.Item2)));
                exporter.Setup(new Dictionary<string, string>());
                exporter.Convert(document, file, new Dictionary<string, string>(), new List<Bookmark>());
                // The carriage return after the number keeps, for example, -3904 from matching a
                // longer number.
                Assert.Contains("/P " + unchecked((int)(0xFFFFF0C0 | (uint)choice.Item3)) + "\r", ImageFiles.Text(file));
            }
        }

        [Fact]
        public void EachOfManyPagesKeepsItsBookmark()
        {
            string page = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            // A 50 by 50 white PNG is copied in as every page, named p01 to p50 in one document
            // folder.
            using (var bitmap = new System.Drawing.Bitmap(50, 50))
            {
                using (var g = System.Drawing.Graphics.FromImage(bitmap)) g.Clear(System.Drawing.Color.White);
                bitmap.Save(page, System.Drawing.Imaging.ImageFormat.Png);
            }
            string batch = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "B");
            Directory.CreateDirectory(Path.Combine(batch, "doc01"));
            for (int p = 1; p <= 50; p++) File.Copy(page, Path.Combine(batch, "doc01", "p" + p.ToString("D2") + ".png"));
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            new ExporterImageProtectedPdf().Convert(new DiskBatch(batch).GetDocument(1), file, new Dictionary<string, string>(),
                Enumerable.Range(0, 50).Select(p => new Bookmark(p, "Page " + (p + 1))).ToList());
            string pdf = ImageFiles.Text(file);
            Assert.Contains("/Title (Page 1)\r", pdf);
            Assert.Contains("/Title (Page 50)\r", pdf);
        }

        /// <summary>Counts and closes the next message box that the code under test shows.</summary>
        private static void OnNextMessage(Action shown)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The tick returns until a message box is visible, and polls again every 100 ms.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // The timer is disposed before the box is closed, so one call counts just one box.
                timer.Dispose();
                shown();
                box.Close();
            };
            timer.Start();
        }

        [Fact]
        public void TheProtectedDialogRefusesEqualPasswordsAndAWrongConfirmation()
        {
            var exporter = new ExporterImageProtectedPdf();
            int messages = 0;
            string confirmation = null;
            Dialogs.OnNext<ProtectedDialog>(p =>
            {
                // Equal passwords make OK show a message and keep the dialog open for another try.
                Dialogs.Find<TextEdit>(p, "txtUserPassword").Text = "same";
                Dialogs.Find<TextEdit>(p, "txtOwnerPassword").Text = "same";
                OnNextMessage(() => messages++);
                ImageFiles.Ok(p);
                Dialogs.Find<TextEdit>(p, "txtOwnerPassword").Text = "other";
                // With the owner password changed, the next OK asks to confirm the user password.
                // The wrong entry raises the second message and leaves the field empty, as
                // confirmation shows.
                Dialogs.OnNext<ConfirmDialog>(c =>
                {
                    Dialogs.Find<TextEdit>(c, "txtPassword").Text = "wrong";
                    OnNextMessage(() => messages++);
                    ImageFiles.Ok(c);
                    confirmation = Dialogs.Find<TextEdit>(c, "txtPassword").Text;
                    Dialogs.Find<SimpleButton>(c, "btnCancel").PerformClick();
                });
                ImageFiles.Ok(p);
                // Cancelling both dialogs must leave no user password stored on the exporter.
                Dialogs.Find<SimpleButton>(p, "btnCancel").PerformClick();
            });
            exporter.Setup(new Dictionary<string, string>());
            Assert.Equal(2, messages);
            Assert.Equal("", confirmation);
            Assert.Equal("", exporter.UserPassword);
        }
    }
}
