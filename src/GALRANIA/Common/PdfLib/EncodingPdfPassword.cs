using System;

namespace GALRANIA.Common.PdfLib {
    internal class EncodingPdfPassword {
        #region code ---------------------------------------------------------
        /// <summary>
        /// The bytes of a password for the PDF standard security handler (revision 3), which
        /// takes PDFDocEncoding: printable ASCII and the Latin-1 characters from 0xA1 to 0xFF,
        /// which have the same codes there. Any other character throws.
        /// </summary>
        internal static byte[] GetBytes(string password) {
            if (string.IsNullOrEmpty(password)) { return new byte[0]; }
            byte[] result = new byte[password.Length];
            for (int i = 0; i < password.Length; i++) {
                char c = password[i];
                if ((c < 0x20 || 0x7e < c) && (c < 0xa1 || 0xff < c || 0xad == c)) {
                    throw new Exception(string.Format(
                        "The password can't contain the character '{0}'. Please use letters, digits and the usual punctuation.", c));
                }
                result[i] = (byte) c;
            }
            return result;
        } // GetBytes
        #endregion
    } // EncodingPdfPassword
} // namespace GALRANIA.Common.PdfLib
