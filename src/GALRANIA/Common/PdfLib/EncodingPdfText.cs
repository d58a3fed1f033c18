using System;
using System.Text;

namespace GALRANIA.Common.PdfLib {
    internal class EncodingPdfText {
        #region code ---------------------------------------------------------
        /// <summary>
        /// Pure ASCII text is returned as ASCII bytes. Anything else is returned as UTF-16BE with a
        /// leading byte order mark, as PDF text strings take it.
        /// </summary>
        internal static byte[] GetBytes(string text) {
            // Does the input string conform to the ASCII format?
            // If so then return a byte array containing the ascii string.
            byte[] result = Encoding.ASCII.GetBytes(text);
            // Non-ASCII characters come back as '?', so the round trip differs. Example: "é" gives
            // 4 bytes, FE FF and then two UTF-16 bytes.
            if (text != Encoding.ASCII.GetString(result)) {
                // Get the text encoded as a Unicode string
                byte[] uniTxt = Encoding.BigEndianUnicode.GetBytes(text);
                // Create a new byte array large enough to hold the marker and Unicode string
                result = new byte[uniTxt.Length + 2];
                // Set the first two bytes in the array to the Unicode marker.
                result[1] = 255;
                // FE FF is the big-endian byte order mark that matches Encoding.BigEndianUnicode.
                result[0] = 254;
                // Copy the rest of the contents of the Unicode encoded text to the result array.
                Array.Copy(uniTxt, 0, result, 2, uniTxt.Length);
            }
            return result;
        } // GetBytes
        #endregion
    } // EncodingPdfText
} // namespace GALRANIA.Common.PdfLib
