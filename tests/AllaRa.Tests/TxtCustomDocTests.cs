/*
 * Checks that TxtCustomDoc holds appended text until Close, writes it in the chosen encoding, and
 * refuses to replace an existing file.
 */
using System.IO;
using GALRANIA.Common;
using Xunit;

namespace AllaRa.Tests
{
    public class TxtCustomDocTests
    {
        [Fact]
        public void CustomIndexIsWrittenOnCloseInItsEncodingAndNeverOverwritesAFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "index.txt");
            var doc = new TxtCustomDoc(file, TxtCustomDoc.Encoding.UTF16);
            doc.Append("Header\r\n");
            doc.Append("Zoë");
            Assert.False(File.Exists(file));
            doc.Close();
            Assert.Equal("Header\r\nZoë", File.ReadAllText(file, System.Text.Encoding.Unicode));
            // 0xFF is the first byte of the little-endian UTF-16 byte order mark, so the file
            // starts with one.
            Assert.Equal(0xFF, File.ReadAllBytes(file)[0]);

            var again = new TxtCustomDoc(file, TxtCustomDoc.Encoding.ASCII);
            again.Append("other");
            Assert.Throws<IOException>(() => again.Close());
        }
    }
}
