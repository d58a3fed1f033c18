/*
 * Checks demonstration mode in three ways: the activation dialog shows the express ID and refuses
 * a code, releases over the demo size limits fail at StartBatch, and released PDFs carry a red
 * stamp while full text is kept only for the first document. RedPixels measures the stamp by
 * extracting a page image with pdfimages. Batch builds folders of blank PNG pages sized to hit
 * each limit.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using AllaRa.Dialog;
using DevExpress.XtraEditors;
using GALRANIA.Common;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Job 12: the activation dialog refuses codes; the connector stays in demonstration mode.</summary>
    public class ActivationTests
    {
        [Fact]
        public void ActivationDialogShowsTheExpressIdAndRefusesACode()
        {
            string shownId = null, caption = null;
            bool stillOpen = false;
            Func<string> refusal = null;
            // Both handlers are registered before SetupDialogTests.Setup is called below. The
            // outer one drives the setup dialog, and the inner one drives the activation dialog
            // that the setup dialog's Activate button opens. Their nesting fixes the order of the
            // clicks.
            Dialogs.OnNext<SetupDialog>(d =>
            {
                Dialogs.OnNext<ActivationDialog>(a =>
                {
                    shownId = Dialogs.Find<TextEdit>(a, "txtExpressID").Text;
                    SetupDialogTests.Set(a, "txtActivationCode", "AAAA-BBBB-CCCC-DDDD");
                    // The answer is armed before Activate is clicked, so the refusal box gets OK.
                    // refusal is read only after the click, once the box has been shown.
                    refusal = MessageBoxes.Answer("OK");
                    Dialogs.Find<SimpleButton>(a, "btnActivate").PerformClick();
                    // This is read before Cancel, so it records whether the refused code left the
                    // dialog open.
                    stillOpen = a.Visible;
                    Dialogs.Find<SimpleButton>(a, "btnCancel").PerformClick();
                });
                Dialogs.Find<SimpleButton>(d, "btnActivate").PerformClick();
                // The caption is read after the activation dialog has closed, so it reflects the
                // mode after the refused code.
                caption = d.Text;
                Dialogs.Find<SimpleButton>(d, "btnCancel").PerformClick();
            });
            SetupDialogTests.Setup(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            Assert.False(string.IsNullOrEmpty(ExportConnectorSettings.Instance.ExpressId));
            Assert.Equal(ExportConnectorSettings.Instance.ExpressId, shownId);
            Assert.Equal("The activation code \"AAAA-BBBB-CCCC-DDDD\" can't be accepted. The export connector stays in demonstration mode.", refusal());
            Assert.True(stillOpen);
            Assert.EndsWith(" - Demonstration mode", caption);
            Assert.False(ExportConnectorSettings.Instance.CheckActivated());
        }

        [Fact]
        public void DemoModeRefusesBatchesOverTenDocumentsOrHundredPages()
        {
            FolderSettings settings = Settings.For(Destination.Protocol.Ftp, Servers.NewFolder());
            settings.ImageFileCreate = false;
            string file = Settings.Save(settings), errors;
            // Eleven one-page documents stay under the 100-image limit but exceed the 10-document
            // one, so the run ends with exit code 1.
            Assert.Equal(1, Host.Run(out errors, "release", file, Batch(11, 1)));
            Assert.Contains("StartBatch failed: You are currently running in demonstration mode, only batches containing up to 10 documents or a total of 100 images can be exported.", errors);
            Assert.Contains("click 'Activate...' in the export setup dialog.", errors);
            // One document of 101 pages trips the image limit on its own.
            Assert.Equal(1, Host.Run(out errors, "release", file, Batch(1, 101)));
            Assert.Contains("StartBatch failed: You are currently running in demonstration mode", errors);
            // Ten documents of ten pages make exactly 10 documents and 100 images, the largest
            // batch that demo mode still releases.
            Host.Release(file, Batch(10, 10));
        }

        [Fact]
        public void DemoStampsThePagesAndGivesFullTextOfDocumentOneOnly()
        {
            string folder = Servers.NewFolder();
            FolderSettings settings = Settings.For(Destination.Protocol.Ftp, folder);
            settings.FullTextCreate = true;
            settings.FullTextFileLevel = FolderSettings.FullTextLevel.Document;
            Host.Release(Settings.Save(settings), Batches.Create("B1", 2, 1));
            // RedPixels samples only a quarter of the pixels, so 1000 samples stand for about 4000
            // red pixels on the page.
            foreach (string pdf in new[] { "00000001.PDF", "00000002.PDF" })
                Assert.True(1000 < RedPixels(Path.Combine(folder, "B1", pdf)), pdf + " has no stamp");
            string text = File.ReadAllText(Path.Combine(folder, "B1", "00000001.TXT"));
            Assert.Contains("Page 1-1", text);
            Assert.DoesNotContain("DEMO", text);
            Assert.StartsWith("In demonstration mode, full text output is only produced for the first document.", File.ReadAllText(Path.Combine(folder, "B1", "00000002.TXT")));
        }

        /// <summary>The red pixels (the stamp's colour) in the page image of a one-page PDF.</summary>
        private static int RedPixels(string pdf)
        {
            string prefix = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // pdfimages writes the embedded images as numbered PNGs from prefix-000.png on.
            // Waiting for the process to exit keeps the file from being opened before it is
            // complete.
            Process.Start("pdfimages", string.Format("-png \"{0}\" \"{1}\"", pdf, prefix)).WaitForExit();
            using (var page = new Bitmap(prefix + "-000.png"))
            {
                int red = 0;
                // Every second row and column is sampled, so an 80×100 image gives 40×50 = 2000
                // samples.
                for (int y = 0; y < page.Height; y += 2)
                    for (int x = 0; x < page.Width; x += 2)
                    {
                        Color c = page.GetPixel(x, y);
                        // A pixel counts only if it is strong red with green and blue both low, so
                        // white and grey pixels fail.
                        if (c.R > 160 && c.G < 110 && c.B < 110) red++;
                    }
                return red;
            }
        }

        /// <summary>A batch of small blank pages, as many as the limits need.</summary>
        private static string Batch(int documents, int pages)
        {
            // The random parent keeps each call's batch apart. Batch(11, 1) ends in a folder named
            // B11x1.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "B" + documents + "x" + pages);
            for (int d = 1; d <= documents; d++)
            {
                string document = Directory.CreateDirectory(Path.Combine(folder, "doc" + d.ToString("D2"))).FullName;
                // The same blank 80×100 bitmap is saved as every page of the document: p001.png,
                // p002.png and so on.
                using (var page = new Bitmap(80, 100))
                    for (int p = 1; p <= pages; p++) page.Save(Path.Combine(document, "p" + p.ToString("D3") + ".png"), System.Drawing.Imaging.ImageFormat.Png);
            }
            return folder;
        }
    }
}
