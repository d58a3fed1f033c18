using System.IO;
using Xunit;

namespace AllaRa.Tests
{
    public class ReleaseTests
    {
        [Fact]
        public void BatchGoesOverFtpAsPdfPerDocument()
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            Host.Release(Settings.Save(settings), Batches.Create("B1", 2, 2));
            Assert.True(File.Exists(Path.Combine(folder, "B1", "00000001.PDF")), string.Join(", ", Directory.GetFiles(folder, "*", SearchOption.AllDirectories)));
        }
    }
}
