/*
 * Writes a PDF 1.4 file straight to a stream, one object at a time, and keeps each object's byte
 * offset so the cross-reference table can be written at the end. The constructor reserves the page
 * tree's object number and derives the document ID. When a password is set, it also derives the
 * RC4 keys. It then writes the header and an optional Info dictionary. Each WriteTiff call appends
 * a content stream, an image and a page object. Dispose or Close then writes the catalog, the
 * objects it reserved, outlines, the encryption dictionary, the xref table and the trailer, and
 * closes the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;
namespace GALRANIA.Common.PdfLib
{
    /// <summary>
    /// PdfWriter - low-level access to create PDF documents
    /// </summary>
    public class PdfWriter : IDisposable
    {
        /// <summary>
        /// Describe compliance levels
        /// </summary>
        public enum Compliance
        {
            /// <summary>
            /// The generating PDF file will just be a regular file.
            /// </summary>
            Pdf=0,

            /// <summary>
            /// The generating PDF file will support archiving.
            /// </summary>
          PdfA1a=1,

            /// <summary>
            /// The generating PDF file will support archiving with simpler requirements.
            /// </summary>
          PdfA1b=2,
        }

        #region Constructor and Destructor
        /// <summary>
        /// pageCount fixes the size of the page and offset tables, so WriteTiff refuses pages
        /// beyond it. indexFields supplies the values whose keys the settings name.
        /// </summary>
        internal PdfWriter(Stream output, Compliance compliance,
            PdfSettings settings, IDictionary<string, string> indexFields, IList<Bookmark> bookmarks, int pageCount)
        {
            m_Output = output;
            m_Compliance = compliance;
            m_Settings = settings;
            // Each page uses three objects (content, image, page) and each bookmark one; the extra
            // 50 slots cover catalog, info, metadata, structure, profile, outlines and encryption
            // objects. Example: 10 pages and no bookmarks give 80 slots.
            m_ObjectOffset = new int[pageCount * 3 + bookmarks.Count + 50];
            m_PageObjectNumbers = new int[pageCount];
            m_Bookmarks = bookmarks;

            // Object 1 is reserved for the page tree before anything is written. Its recorded
            // offset is a placeholder that ClosePdf overwrites when it writes the Pages object.
            m_PagesObjectNumber = NewObject();

            // The settings hold index field keys, not values. For example, if Title is "Name" and
            // indexFields maps "Name" to "Invoice 7", the Info title becomes "Invoice 7". A
            // missing key leaves the empty default.
            if (indexFields.ContainsKey(settings.Title))
            {
                m_Title = indexFields[settings.Title];
            }

            if (indexFields.ContainsKey(settings.Author))
            {
                m_Author = indexFields[settings.Author];
            }

            if (indexFields.ContainsKey(settings.Subject))
            {
                m_Subject = indexFields[settings.Subject];
            }

            if (indexFields.ContainsKey(settings.Keywords))
            {
                m_Keywords = indexFields[settings.Keywords];
            }

            // The seed mixes the current time, the boot time and both passwords. BootUpTime throws
            // when it finds no boot time, which aborts construction.
            var value = DateTime.Now.Ticks + " - " + BootUpTime().Ticks + " - " + settings.OwnerPassword + " - " +
                        settings.UserPassword;
            var documentIdResult = new SHA256Managed().ComputeHash(Encoding.ASCII.GetBytes(value));
            // Keeping the first 16 of the 32 SHA-256 bytes gives the raw ID used for key
            // derivation. Its hex form has 32 uppercase digits once BitConverter's dashes are
            // removed, and it is written twice in the trailer ID array.
            Array.Resize(ref documentIdResult, 16);
            m_DocumentId = BitConverter.ToString(documentIdResult).Replace("-", "");

            // Encryption is on when either password is non-empty. With both empty, no keys are
            // derived and the key fields keep their empty arrays.
            m_Encrypted = !string.IsNullOrEmpty(settings.OwnerPassword) || !string.IsNullOrEmpty(settings.UserPassword);

            if (m_Encrypted)
            {
                var owner = EncodingPdfPassword.GetBytes(settings.OwnerPassword);
                var user = EncodingPdfPassword.GetBytes(settings.UserPassword);
                // The base mask keeps bits 0 to 5 and 8 to 11 clear and sets the rest; each
                // allowed permission below sets one of bits 2 to 5 or 8 to 11. Example: Print and
                // Copy give 0xFFFFF0D4, which is written later as the signed value -3884.
                m_UserPermissions = 0xFFFFF0C0;
                if (0 != (settings.Allowed & PdfSettings.Permissions.Print))
                {
                    m_UserPermissions |= (1 << 2);
                }
                if (0 != (settings.Allowed & PdfSettings.Permissions.Modify))
                {
                    m_UserPermissions |= (1 << 3);
                }
                if (0 != (settings.Allowed & PdfSettings.Permissions.Copy))
                {
                    m_UserPermissions |= (1 << 4);
                }
                if (0 != (settings.Allowed & PdfSettings.Permissions.Note))
                {
                    m_UserPermissions |= (1 << 5);
                }
                if (0 != (settings.Allowed & PdfSettings.Permissions.FillForms))
                {
                    m_UserPermissions |= (1 << 8);
                }
                if (0 != (settings.Allowed & PdfSettings.Permissions.DisabilityAccess))
                {
                    m_UserPermissions |= (1 << 9);
                }
                if (0 != (settings.Allowed & PdfSettings.Permissions.Assemble))
                {
                    m_UserPermissions |= (1 << 10);
                }
                if (0 != (settings.Allowed & PdfSettings.Permissions.HighQualityPrint))
                {
                    m_UserPermissions |= (1 << 11);
                }

                // The order matters: the encryption key hashes the owner entry, and the user entry
                // is built from the key, so each step needs the one before it.
                m_EncryptedOwner = EncryptedOwner(owner, user);
                m_EncryptionKey = EncryptionKey(user, m_EncryptedOwner, m_UserPermissions, documentIdResult);
                m_EncryptedUser = EncryptedUser(m_EncryptionKey, documentIdResult);
            }

            WriteLine("%PDF-1.4");
            // As recommended we place 4 Latin-1 characters.
            WriteLine(new byte[] {0x25, 0xd0, 0xcb, 0xc5, 0xd1});

            // The scan only decides whether an Info object is needed, and it stops at the first
            // index field that is listed in CustomProperties and has a value. When
            // UseCustomProperties is false, custom fields are not written at all.
            var hasCustomData = false;
            var customKeys = new List<string>(settings.CustomProperties);
            if (settings.UseCustomProperties)
            {
                foreach (var indexField in indexFields)
                {
                    if (customKeys.Contains(indexField.Key) &&
                        !string.IsNullOrEmpty(indexField.Value))
                    {
                        hasCustomData = true;
                        break;
                    }
                }
            }

            if (!string.IsNullOrEmpty(m_Title) || !string.IsNullOrEmpty(m_Author) || !string.IsNullOrEmpty(m_Subject) || !string.IsNullOrEmpty(m_Keywords) ||
                hasCustomData)
            {
                // The Info object takes the next free number, and its strings are encrypted with
                // that number's key, so the number must be known before any value is written.
                m_InfoObjectNumber = WriteObjectHeader();
                if (!string.IsNullOrEmpty(m_Title))
                {
                    WriteValue("Title", TextString(m_Title, m_InfoObjectNumber));
                }
                if (!string.IsNullOrEmpty(m_Author))
                {
                    WriteValue("Author", TextString(m_Author, m_InfoObjectNumber));
                }
                if (!string.IsNullOrEmpty(m_Subject))
                {
                    WriteValue("Subject", TextString(m_Subject, m_InfoObjectNumber));
                }
                if (!string.IsNullOrEmpty(m_Keywords))
                {
                    WriteValue("Keywords", TextString(m_Keywords, m_InfoObjectNumber));
                }
                if (hasCustomData)
                {
                    foreach (var indexField in indexFields)
                    {
                        var name = indexField.Key;
                        if (customKeys.Contains(name) &&
                            !string.IsNullOrEmpty(indexField.Value))
                        {
                            // A custom field whose name matches a standard Info key is renamed so
                            // it cannot replace that entry. For example, "Title" becomes "Title_",
                            // which NameString then escapes.
                            if (ReservedPropertyNames.Contains(name))
                            {
                                name += '_';
                            }
                            WriteValue(NameString(name), TextString(indexField.Value, m_InfoObjectNumber));
                        }
                    }
                }
                WriteObjectFooter();
            }
        }

        /// <summary>
        /// I am a destructor
        /// </summary>
        ~PdfWriter()
        {
            // Finalizer called... ensure native resources freed up.
            Dispose(false);
        }

        /// <summary>
        /// Return a standard object name starting with a slash.
        /// </summary>
        /// <param name="value">A string name</param>
        /// <returns></returns>
        internal static string NameString(string value)
        {
            // Names are escaped per byte of UTF-8: printable ASCII but the delimiters and '#'
            // stays as is, everything else, including space, becomes #XX. Example: "a b/c"
            // becomes "a#20b#2Fc".
            var bytes = Encoding.UTF8.GetBytes(value);
            var name = new StringBuilder();
            foreach (var unicode in bytes)
            {
                if (0x21 <= unicode && unicode <= 0x7e && 0 > "#%()/<>[]{}".IndexOf((char) unicode))
                {
                    name.Append((char) unicode);
                }
                else
                {
                    name.Append(string.Format("#{0:X2}", unicode));
                }
            }
            return name.ToString();
        }
        
        /// <summary>
        /// Wraps bytes in parentheses as a PDF literal string. It puts a backslash before '(', ')'
        /// and '\', and turns CR, LF, tab, backspace and form feed into \r, \n, \t, \b and \f. All
        /// other bytes, including encrypted binary, pass through unchanged. Example: a(b becomes
        /// (a\(b).
        /// </summary>
        private static byte[] LiteralString(IEnumerable<byte> value)
        {
            var lstr = new List<byte>();
            lstr.Add(0x28);
            foreach (var c in value)
            {
                int ic = c;
                switch (ic)
                {
                    default:
                        lstr.Add(c);
                        break;
                    case 0x0d:
                        lstr.Add(0x5c);
                        lstr.Add(0x72);
                        break;
                    case 0x0a:
                        lstr.Add(0x5c);
                        lstr.Add(0x6e);
                        break;
                    case 0x28:
                    case 0x29:
                    case 0x5c:
                        lstr.Add(0x5c);
                        lstr.Add(c);
                        break;
                    case 0x09:
                        lstr.Add(0x5c);
                        lstr.Add(0x74);
                        break;
                    case 0x08:
                        lstr.Add(0x5c);
                        lstr.Add(0x62);
                        break;
                    case 0x0c:
                        lstr.Add(0x5c);
                        lstr.Add(0x66);
                        break;
                }
            }
            lstr.Add(0x29);
            return lstr.ToArray();
        }

        /// <summary>
        /// Encryption runs before escaping, so the escapes are applied to the cipher bytes.
        /// objectNumber must be the number of the object that holds the string, or the per-object
        /// key will not match.
        /// </summary>
        private byte[] TextString(string value, int objectNumber)
        {
            var bytes = EncodingPdfText.GetBytes(value);
            if (m_Encrypted)
            {
                RC4.Hash(ref bytes, ObjectEncryptionKey(m_EncryptionKey, objectNumber, 0));
            }
            return LiteralString(bytes);
        }

        /// <summary>
        /// Always returns 32 bytes: the password's first bytes followed by the start of the fixed
        /// table. Example: a 5-byte password keeps its 5 bytes and takes the first 27 table bytes.
        /// An empty password yields the table itself, and a 40-byte one is cut to 32.
        /// </summary>
        internal static byte[] PaddedPassword(byte[] password)
        {
            var pad = new byte[]
            {
                0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
                0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A
            };
            var result = new byte[32];
            var length = Math.Min(32, password.Length);
            Array.Copy(password,result,length);
            Array.Copy(pad,0,result,length,32-length);
            return result;
        }

        /// <summary>
        /// Return encryption key for object
        /// </summary>
        /// <param name="encryptionKey">Enryption key</param>
        /// <param name="objectNumber">Object number</param>
        /// <param name="objectGeneration">Object generation number</param>
        /// <returns>Array of bytes</returns>
        public static byte[] ObjectEncryptionKey(byte[] encryptionKey, int objectNumber, int objectGeneration)
        {
            // The hash input is the document key, then the low three bytes of the object number
            // and the low two bytes of the generation, least significant first. Example: object 5,
            // generation 0 appends 05 00 00 00 00. The MD5 result is always 16 bytes.
            var buffer = new MemoryStream();
            buffer.Write(encryptionKey, 0, encryptionKey.Length);
            buffer.Write(new[] { (byte)objectNumber, (byte)(objectNumber >> 8), (byte)(objectNumber >> 16) }, 0, 3);
            buffer.Write(new[] { (byte)objectGeneration, (byte)(objectGeneration >> 8) }, 0, 2);
            buffer.Position = 0;
            return new MD5CryptoServiceProvider().ComputeHash(buffer);
        }

        /// <summary>
        /// Return encryption key for owner/user with about 50 iterations.
        /// </summary>
        /// <param name="userPassword">User password</param>
        /// <param name="encryptedOwner">Encrypted owner password</param>
        /// <param name="userPermissions">User permissions</param>
        /// <param name="documentId">Document ID</param>
        /// <returns>Encryption key</returns>
        public static byte[] EncryptionKey(byte[] userPassword, byte[] encryptedOwner, uint userPermissions, byte[] documentId)
        {
            // Hashes the padded user password, the owner entry, the permissions as four
            // little-endian bytes and the raw document ID. It then rehashes the 16-byte digest 50
            // more times, which matches the 128-bit length written in the encryption dictionary.
            var paddedUser = PaddedPassword(userPassword);
            var buffer = new MemoryStream();
            buffer.Write(paddedUser, 0, paddedUser.Length);
            buffer.Write(encryptedOwner, 0, encryptedOwner.Length);
            buffer.Write(new[] { (byte)userPermissions, (byte)(userPermissions >> 8), (byte)(userPermissions >> 16), (byte)(userPermissions >> 24) }, 0, 4);
            buffer.Write(documentId, 0, documentId.Length);

            buffer.Position = 0;
            var result = new MD5CryptoServiceProvider().ComputeHash(buffer);
            for (var i = 0; i < 50; i++)
            {
                result = new MD5CryptoServiceProvider().ComputeHash(result);
            }

            return result;
        }

        /// <summary>
        /// Return encrypted owner key.
        /// </summary>
        /// <param name="ownerPassword">Owner password</param>
        /// <param name="userPassword">User password</param>
        /// <returns>Encrypted owner byte array</returns>
        public static byte[] EncryptedOwner(byte[] ownerPassword, byte[] userPassword)
        {
            // An empty owner password falls back to the user password. The loop runs 51 times: the
            // first pass hashes the 32 padded bytes, and the other 50 rehash the 16-byte digest,
            // which becomes the RC4 key.
            var paddedKey = PaddedPassword(ownerPassword.Length == 0 ? userPassword : ownerPassword);
            for (var i = -1; i < 50; i++)
            {
                paddedKey = new MD5CryptoServiceProvider().ComputeHash(paddedKey);
            }
            // The padded user password is encrypted 20 times. Pass i uses the key with each byte
            // XORed with i, so pass 0 uses the key unchanged. The result stays 32 bytes.
            var result = PaddedPassword(userPassword);
            var thisKey = new byte[paddedKey.Length];
            for (var i = 0; i < 20; i++)
            {
                for (var j = 0; j < thisKey.Length; j++)
                {
                    thisKey[j] = (byte) (paddedKey[j] ^ i);
                }
                RC4.Hash(ref result, thisKey);
            }
            return result;
        }

        /// <summary>
        /// Return encrypted user key.
        /// </summary>
        /// <param name="encryptionKey">Encryption key</param>
        /// <param name="documentId">Document ID</param>
        /// <returns>Encrypted user byte array</returns>
        public static byte[] EncryptedUser(byte[] encryptionKey, byte[] documentId)
        {
            // The user entry starts from the MD5 of the bare table plus the raw document ID, so
            // the user password enters it only through encryptionKey.
            var paddedUser = PaddedPassword(new byte[0]);
            var bytesToHash = new MemoryStream();
            bytesToHash.Write(paddedUser, 0, paddedUser.Length);
            bytesToHash.Write(documentId, 0, documentId.Length);
            bytesToHash.Position = 0;
            var paddedKey = new MD5CryptoServiceProvider().ComputeHash(bytesToHash);

            // Uses the same 20-pass scheme as the owner entry, here XORing the document key with i
            // and applying it to the 16-byte digest.
            var result = new byte[encryptionKey.Length];
            for (var i = 0; i < 20; i++)
            {
                for (var j = 0; j < result.Length; j++)
                {
                    result[j] = (byte)(encryptionKey[j] ^ i);
                }
                RC4.Hash(ref paddedKey, result);
            }

            // Array.Resize fills the 16 added bytes with zeros, giving the 32-byte U value.
            Array.Resize(ref paddedKey, 32);
            return paddedKey;
        }
        #endregion

        /// <summary>
        /// Write an object to final state
        /// </summary>
        /// <param name="objectNumber">object number. Must be the next free number</param>
        /// <param name="pdfObject">Dictionary representing the object</param>
        /// <param name="streamData">Stream of bytes or NULL for no stream of data</param>
        /// <remarks>
        /// The objectNumber will be used as a reference for other objects. It is the responsibility
        /// of the caller to manage these object numbers and ensure correct referencing and
        /// object numbers in the eventual destination appropriate.
        /// </remarks>
        internal void WriteObject(int objectNumber, PdfObject pdfObject, byte[] streamData)
        {
            // Ensure that the caller is writing the object that would be expected and placed.
            if (NewObject() != objectNumber)
            {
                // The comparison itself reserves the next number and records the current position
                // as its offset, so the counter has already advanced when this throws.
                throw new Exception("Appending an unexpected object number.");
            }

            // Passing the number keeps WriteObjectHeader from allocating another one. A null
            // streamData closes the dictionary without a stream.
            WriteObjectHeader("", objectNumber);
            Write(pdfObject.Bytes);
            WriteObjectFooter(streamData, objectNumber);
        }

        #region Create new TIFF page in the PDF document
        /// <summary>
        /// Create one page PDF document from single-page TIFF document.
        /// </summary>
        /// <param name="tifFileName">TIFF file name</param>
        /// <returns>Upon successful completion return True; False otherwise.</returns>
        public Boolean WriteTiff(String tifFileName)
        {
            var tif = new Tiff(tifFileName);
            // Once as many pages as were given at construction have been written, the call writes
            // nothing and returns false.
            if (m_PageCount >= m_PageObjectNumbers.Length)
            {
                return false;
            }

            // Sizes are kept in hundredths of a point (inches times 72 times 100), rounded by
            // adding 0.5 before truncating. Example: 8.5 by 11 inches gives 61200 and 79200,
            // formatted as 612.00 and 792.00.
            var wP100 = (uint)(tif.SizeIn.Width * (float)7200 + 0.5);
            var hP100 = (uint)(tif.SizeIn.Height * (float)7200 + 0.5);
            var width = string.Format("{0}.{1:D2}", wP100 / 100, wP100 % 100);
            var height = string.Format("{0}.{1:D2}", hP100 / 100, hP100 % 100);
            // Images are named Pg0, Pg1 and so on by page index. The same name links the page's
            // Resources entry to the Do operator in the content stream.
            var xObjectName = string.Format("Pg{0}", m_PageCount);

            // Write content.
            var textData = WriteObjectHeader();
            // The content saves the graphics state, scales the image's unit square to the page
            // size, paints the image and restores the state.
            var strDo = string.Format("q\r{0} 0 0 {1} 0 0 cm\r/{2} Do\rQ", width, height, xObjectName);
            // The string is ASCII, so its character count equals its byte count, and RC4 keeps the
            // length unchanged when the stream is encrypted.
            WriteValue("Length", strDo.Length);
            WriteObjectFooter(strDo, textData);

            // Write image
            var xObject = WriteObjectHeader("XObject");
            WriteValue("Subtype", "Image");
            WriteValue("Width", tif.SizePx.Width);
            WriteValue("Height", tif.SizePx.Height);
            // Color and Grayscale are declared as DCTDecode data at 8 bits per component. Bw is
            // declared as CCITT fax data at 1 bit, where K -1 selects pure two-dimensional coding
            // and Columns and Rows repeat the pixel size. Any other mode writes no color space or
            // filter.
            switch (tif.ColorMode)
            {
            case BitmapExt.ColorMode.Color:
                WriteValue("ColorSpace", "DeviceRGB");
                WriteValue("BitsPerComponent", 8);
                WriteValue("Filter", "DCTDecode");
                break;
            case BitmapExt.ColorMode.Grayscale:
                WriteValue("ColorSpace", "DeviceGray");
                WriteValue("BitsPerComponent", 8);
                WriteValue("Filter", "DCTDecode");
                break;
            case BitmapExt.ColorMode.Bw:
                WriteValue("ColorSpace", "DeviceGray");
                WriteValue("BitsPerComponent", 1);
                WriteValue("Filter", "CCITTFaxDecode");
                WriteDicoHeader("DecodeParms");
                WriteValue("K", -1);
                WriteValue("Columns", tif.SizePx.Width);
                WriteValue("Rows", tif.SizePx.Height);
                WriteDicoFooter();
                break;
            default:
                break;
            }

            // Write image data.
            var imageData = tif.StripDataForPdf;
            // Length is the byte count from StripDataForPdf; encryption in the footer does not
            // change it.
            WriteValue("Length", imageData.Length);

            // Finish the XObject object and its stored data.
            WriteObjectFooter(imageData, xObject);

            // Write out the page that will use the previous content and xObject.
            WriteObjectHeader("Page");
            // NewPage records the latest allocated number, so it must come right after the Page
            // header takes its number and before any other object is allocated.
            NewPage();
            // The parent is object 1, which the constructor reserved and only ClosePdf writes, so
            // pages can refer to it before it exists.
            WriteReference("Parent", m_PagesObjectNumber);
            WriteDicoHeader("Resources");
            WriteDicoHeader("XObject");
            WriteReference(xObjectName, xObject);
            WriteDicoFooter();
            WriteDicoFooter();
            // The MediaBox uses the same width and height strings as the content matrix, so the
            // image fills the page exactly.
            WriteRectangle("MediaBox", width, height);
            WriteReference("Contents", textData);
            WriteObjectFooter();

            return true;
        }
        #endregion

        #region Close the PDF document
        private void ClosePdf()
        {
            // The Catalog takes the next number. The objects it refers to are reserved while its
            // dictionary is still open and are written after it.
            m_CatalogObjectNumber = WriteObjectHeader("Catalog");
            WriteReference("Pages", m_PagesObjectNumber);

            m_OutlinesObjectNumber = 0;
            // FullScreen wins over navigation, and UseOutlines is chosen only when bookmarks
            // exist. Example: Navigate set to Bookmarks with no bookmarks matches none of the
            // later branches, so no PageMode is written.
            if (m_Settings.FullScreen)
            {
                WriteValue("PageMode", "FullScreen");
            }
            else if (0 < m_Bookmarks.Count && PdfSettings.Navigation.Bookmarks == m_Settings.Navigate)
            {
                WriteValue("PageMode", "UseOutlines");
            }
            else if (PdfSettings.Navigation.Thumbnails == m_Settings.Navigate)
            {
                WriteValue("PageMode", "UseThumbs");
            }
            else if (PdfSettings.Navigation.None == m_Settings.Navigate)
            {
                WriteValue("PageMode", "UseNone");
            }

            // A Layout of 0 writes no PageLayout; values 1 to 6 index the table after subtracting
            // one.
            if (0 < (int) m_Settings.Layout)
            {
                WriteValue("PageLayout", new[]
                {
                    "SinglePage",       // PdfSettings.Layout.SinglePage
                    "OneColumn",        // PdfSettings.Layout.SingleColumn
                    "TwoPageLeft",      // PdfSettings.Layout.LeftPage
                    "TwoColumnLeft",    // PdfSettings.Layout.LeftColumn
                    "TwoPageRight",     // PdfSettings.Layout.RightPage
                    "TwoColumnRight",   // PdfSettings.Layout.RightColumn
                } [(int) m_Settings.Layout-1]);
            }

            // StartPage is one-based and is clamped to 1 through the page count given at
            // construction. Example: with 10 pages, 0 becomes 1 and 25 becomes 10.
            var startPage = Math.Max(1, Math.Min(m_PageObjectNumbers.Length, m_Settings.StartPage));
            // The destination names the page object and a view that Magnify picks by direct index,
            // for example [12 0 R /Fit]. The false flag keeps the array from getting a leading
            // slash.
            WriteValue("OpenAction", string.Format("[{0} 0 R {1}]", m_PageObjectNumbers[startPage - 1],
                new string[]
                {
                    "/XYZ null null null", // PdfSettings.Magnify.Default
                    "/XYZ 0 0 1", // PdfSettings.Magnify.ActualSize
                    "/Fit", // PdfSettings.Magnify.FitPage
                    "/FitH 0", // PdfSettings.Magnify.FitWidth
                    "/FitV 0", // PdfSettings.Magnify.FitHeight
                    "/XYZ 0 0 .10", // PdfSettings.Magnify.P10
                    "/XYZ 0 0 .25", // PdfSettings.Magnify.P25
                    "/XYZ 0 0 .5", // PdfSettings.Magnify.P50
                    "/XYZ 0 0 .75", // PdfSettings.Magnify.P75
                    "/XYZ 0 0 1", // PdfSettings.Magnify.P100
                } [(int) m_Settings.Magnify]), false);
            // Any compliance other than Pdf marks the document as tagged and reserves numbers for
            // Metadata, StructTreeRoot and the output profile. The references are written now, and
            // the objects themselves after the Catalog.
            if (0 != (int) m_Compliance)
            {
                WriteDicoHeader("MarkInfo");
                WriteValue("Marked", "true", false);
                WriteDicoFooter();

                m_MetadataObjectNumber = WriteReference("Metadata");
                m_StructTreeRootObjectNumber = WriteReference("StructTreeRoot");

                // WriteDicoHeader writes "/OutputIntents [" followed by "<<", so the array holds
                // one dictionary, closed by the footer and the bracket below.
                WriteDicoHeader("OutputIntents [");
                WriteValue("Type", "OutputIntent");
                WriteValue("S", "GTS_PDFA1");
                WriteValue("OutputConditionIdentifier", "(sRGB)", false);
                WriteValue("Info", "(sRGB)", false);
                m_DestOutputProfileObjectNumber = WriteReference("DestOutputProfile");
                WriteDicoFooter();
                WriteLine("]");
            }

            if (0 < m_Bookmarks.Count)
            {
                // Only the outline root's number is reserved here; the bookmark section below
                // writes the object under that number.
                m_OutlinesObjectNumber = WriteReference("Outlines");
            }

            // ViewerPreferences is written only when at least one entry below will be set.
            // DisplayDocTitle needs both ShowTitle and a non-empty title.
            var showTitle = !string.IsNullOrEmpty(m_Title) && m_Settings.ShowTitle;
            if (m_Settings.ResizeToPage || m_Settings.Center || showTitle ||
                !m_Settings.ShowMenuBar || !m_Settings.ShowToolBars ||
                !m_Settings.ShowWindowControls || m_Settings.FullScreen)
            {
                WriteDicoHeader("ViewerPreferences");
                if (m_Settings.ResizeToPage)
                {
                    WriteValue("FitWindow", "true", false);
                }
                if (m_Settings.Center)
                {
                    WriteValue("CenterWindow", "true", false);
                }
                if (showTitle)
                {
                    WriteValue("DisplayDocTitle", "true", false);
                }
                if (!m_Settings.ShowMenuBar)
                {
                    WriteValue("HideMenubar", "true", false);
                }
                if (!m_Settings.ShowToolBars)
                {
                    WriteValue("HideToolbar", "true", false);
                }
                if (!m_Settings.ShowWindowControls)
                {
                    WriteValue("HideWindowUI", "true", false);
                }
                if (m_Settings.FullScreen)
                {
                    // When full screen is on, the mode after leaving it follows the same
                    // navigation choice as PageMode, with UseNone as the fallback.
                    if (0 < m_Bookmarks.Count && PdfSettings.Navigation.Bookmarks == m_Settings.Navigate)
                    {
                        WriteValue("NonFullScreenPageMode", "UseOutlines");
                    }
                    else if (PdfSettings.Navigation.Thumbnails == m_Settings.Navigate)
                    {
                        WriteValue("NonFullScreenPageMode", "UseThumbs");
                    }
                    else
                    {
                        WriteValue("NonFullScreenPageMode", "UseNone");
                    }
                }
                WriteDicoFooter();
            }

            WriteObjectFooter();

            // Object 1 got a placeholder offset in the constructor. Unless m_Patching is set, the
            // real position is stored here before the page tree is written under that number.
            if (!m_Patching)
            {
                m_ObjectOffset[m_PagesObjectNumber - 1] = (int) m_Output.Position;
                WriteObjectHeader("Pages", m_PagesObjectNumber);
                WriteLine("/Kids [");
                // Kids lists only the pages actually written, in order, and Count matches them.
                for (var i = 0; i < m_PageCount; i++)
                {
                    var strWrite = string.Format("{0} 0 R", m_PageObjectNumbers[i]);
                    WriteLine(strWrite);
                }
                WriteLine("]");
                WriteValue("Count", m_PageCount);
                WriteObjectFooter();
            }

            var universalNow = DateTime.Now;
            var timeZone = TimeZone.CurrentTimeZone.GetUtcOffset(universalNow);

            if (0 != m_MetadataObjectNumber)
            {
                // Each reserved object has its real offset written over the placeholder from
                // WriteReference just before its header.
                m_ObjectOffset[m_MetadataObjectNumber - 1] = (int)m_Output.Position;
                WriteObjectHeader("Metadata", m_MetadataObjectNumber);
                WriteValue("Subtype", "XML");
                var timeFormat = universalNow.ToString("yyyy-MM-ddTHH:mm:ss");
                // The local time gets its UTC offset in the XMP form. Example: an offset of -5:30
                // gives -05:30, +2:00 gives +02:00, and zero gives Z.
                if (0.0 > timeZone.TotalMinutes)
                {
                    timeFormat += string.Format("-{0:D2}:{1:D2}", Math.Abs((int)timeZone.TotalHours), Math.Abs(timeZone.Minutes));
                }
                else if (0.0 < timeZone.TotalMinutes)
                {
                    timeFormat += string.Format("+{0:D2}:{1:D2}", (int)timeZone.TotalHours, timeZone.Minutes);
                }
                else
                {
                    timeFormat += "Z";
                }

                // The XMP packet has two parts. The first resource is converted with
                // Encoding.GetEncoding(0). The second is filled in with the title, author,
                // subject, keywords, timestamp, a fresh GUID and the conformance letter, then
                // encoded as UTF-8. Length counts the bytes of both.
                var metadata1 = Encoding.GetEncoding(0).GetBytes(Resource.Metadata1);
                var metadata2 = string.Format(Resource.Metadata2,
                    m_Title, m_Author, m_Subject, m_Keywords,
                    timeFormat, Guid.NewGuid(),
                    PdfWriter.Compliance.PdfA1b == m_Compliance ? 'B' : 'A', 
                    "DorreNia");
                var metadata = Encoding.UTF8.GetBytes(metadata2);

                var xmp = new byte[metadata1.Length + metadata.Length];
                metadata1.CopyTo(xmp, 0);
                metadata.CopyTo(xmp, metadata1.Length);
                WriteValue("Length", xmp.Length);
                WriteObjectFooter(xmp, m_MetadataObjectNumber);
            }

            if (0 != m_StructTreeRootObjectNumber)
            {
                m_ObjectOffset[m_StructTreeRootObjectNumber - 1] = (int)m_Output.Position;
                // The structure tree root is written as an empty dictionary holding only its Type.
                WriteObjectHeader("StructTreeRoot", m_StructTreeRootObjectNumber);
                WriteObjectFooter();
            }

            if (0 != m_DestOutputProfileObjectNumber)
            {
                m_ObjectOffset[m_DestOutputProfileObjectNumber - 1] = (int)m_Output.Position;
                // The profile resource is declared as FlateDecode data with three color
                // components, and Length is the resource's byte count.
                var sRGB = Resource.sRGB;
                WriteObjectHeader("", m_DestOutputProfileObjectNumber);
                WriteValue("N", 3);
                WriteValue("Length", sRGB.Length);
                WriteValue("Filter", "FlateDecode");
                WriteObjectFooter(sRGB, m_DestOutputProfileObjectNumber);
            }

            if (0 < m_Bookmarks.Count)
            {
                m_ObjectOffset[m_OutlinesObjectNumber - 1] = (int)m_Output.Position;
                WriteObjectHeader("", m_OutlinesObjectNumber);
                // Bookmark numbers are reserved as one consecutive block right after the outline
                // root, so First, Last, Prev and Next are found by adding or subtracting one.
                // Example: three bookmarks starting at 20 take 20, 21 and 22, and 21 gets Prev 20
                // and Next 22.
                var firstBookmark = NewObject();
                var countBookmarks = m_Bookmarks.Count;
                // No more bookmarks than the page capacity are written; later entries in the list
                // are dropped.
                if (countBookmarks > m_PageObjectNumbers.Length)
                {
                    countBookmarks = m_PageObjectNumbers.Length;
                }
                for (var i = 1; i < countBookmarks; i++)
                {
                    NewObject();
                }
                WriteReference("First", firstBookmark);
                WriteReference("Last", (firstBookmark + (countBookmarks - 1)));
                WriteValue("Count", countBookmarks);
                WriteObjectFooter();
                for (var i = 0; i < countBookmarks; i++)
                {
                    // The real position replaces the placeholder offset from the reservation loop.
                    // The title is encrypted with this bookmark's own number.
                    m_ObjectOffset[firstBookmark - 1] = (int)m_Output.Position;
                    WriteObjectHeader("", firstBookmark);
                    WriteValue("Title", TextString(m_Bookmarks[i].Name, firstBookmark));
                    // PageNumber is a zero-based index into the page object numbers, so 0 points
                    // to the first page.
                    WriteValue("Dest", string.Format("[{0} 0 R /XYZ null null null]", m_PageObjectNumbers[m_Bookmarks[i].PageNumber]), false);
                    WriteReference("Parent", m_OutlinesObjectNumber);
                    if (0 < i)
                    {
                        WriteReference("Prev", (firstBookmark - 1));
                    }
                    if (i < (countBookmarks - 1))
                    {
                        WriteReference("Next", (firstBookmark + 1));
                    }
                    WriteObjectFooter();
                    firstBookmark++;
                }
            }

            // The encryption dictionary comes after all encrypted content. Its O and U strings are
            // escaped but not passed through RC4, and P is the permission mask cast to a signed
            // integer.
            var encryption = 0;
            if (m_Encrypted)
            {
                encryption = WriteObjectHeader();
                WriteValue("Filter", "Standard");
                WriteValue("V", 2);
                WriteValue("Length", 128);
                WriteValue("R", 3);
                WriteValue("O", LiteralString(m_EncryptedOwner));
                WriteValue("U", LiteralString(m_EncryptedUser));
                WriteValue("P", (int)m_UserPermissions);
                WriteObjectFooter();
            }

            // Each entry is 19 characters plus the CR, 20 bytes in all: a ten-digit offset,
            // generation 00000 and n. Entry 0 heads the free list, so the table covers
            // m_ObjectCount + 1 entries. Example: an object at byte 1234 gives 0000001234 00000 n.
            var xref = (int) m_Output.Position;
            WriteLine("xref");
            var s = string.Format("0 {0}", m_ObjectCount + 1);
            WriteLine(s);
            WriteLine("0000000000 65535 f ");
            for (var l = 0; l < m_ObjectCount; ++l)
            {
                s = string.Format("{0:D10} 00000 n ", m_ObjectOffset[l]);
                WriteLine(s);
            }
            WriteLine("trailer");
            WriteLine("<<");
            WriteValue("Size", m_ObjectCount + 1);
            // Info appears only when the constructor wrote it, and the ID array repeats the same
            // hex value twice.
            WriteReference("Root", m_CatalogObjectNumber);
            if (0 < m_InfoObjectNumber)
            {
                WriteReference("Info", m_InfoObjectNumber);
            }
            if (m_Encrypted)
            {
                WriteReference("Encrypt", encryption);
            }
            if (0 < m_DocumentId.Length)
            {
                s = string.Format("[<{0}> <{0}>]", m_DocumentId);
                WriteValue("ID", s, false);
            }
            WriteLine(">>");
            WriteLine("startxref");
            WriteLine(xref);
            WriteLine("%%EOF");
            // Closing the output ends the writer's use of the stream; Dispose makes sure this
            // closing sequence runs only once.
            m_Output.Close();
        }
        #endregion

        #region Write on PDF Output
        private void Write(byte[] data)
        {
            m_Output.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Strings go out as ASCII, so any non-ASCII character becomes '?'. Text that may hold such
        /// characters must go through TextString or NameString.
        /// </summary>
        private void Write(string value)
        {
            Write(Encoding.ASCII.GetBytes(value));
        }

        /// <summary>
        /// Every line in the file ends with a single CR.
        /// </summary>
        private void WriteLine(byte[] value)
        {
            Write(value);
            Write(Encoding.ASCII.GetBytes("\r"));
        }

        private void WriteLine(string value)
        {
            Write(Encoding.ASCII.GetBytes(value));
            Write(Encoding.ASCII.GetBytes("\r"));
        }

        private void WriteLine(int value)
        {
            var strWrite = string.Format("{0}", value);
            WriteLine(strWrite);
        }

        /// <summary>
        /// With no number given, the next number is allocated at the current position, so the
        /// recorded offset is exactly where the obj line starts. With a given number, the caller
        /// must set that object's offset itself.
        /// </summary>
        private int WriteObjectHeader(string objectName = "", int objectNumber = 0)
        {
            if (0 >= objectNumber)
                objectNumber = NewObject();

            var strWrite = string.Format("{0} 0 obj\r<<\r", objectNumber);
            Write(strWrite);
            if (!string.IsNullOrEmpty(objectName))
            {
                WriteValue("Type", objectName);
            }
            return objectNumber;
        }

        private void WriteObjectFooter()
        {
            WriteLine(">>");
            WriteLine("endobj");
        }

        private void WriteObjectFooter(string streamData, int objectNumber)
        {
            WriteObjectFooter(Encoding.ASCII.GetBytes(streamData), objectNumber);
        }

        /// <summary>
        /// When encryption is on, streamData is encrypted in place, so the caller's array holds
        /// cipher bytes afterwards. objectNumber must match the object's header. A null array
        /// closes the dictionary without a stream.
        /// </summary>
        private void WriteObjectFooter(byte[] streamData, int objectNumber)
        {
            WriteLine(">>");
            if (null != streamData)
            {
                // The keyword is followed by CR LF rather than the lone CR used elsewhere, because
                // a lone CR is not allowed before stream data.
                Write("stream\r\n");
                if (m_Encrypted)
                {
                    RC4.Hash(ref streamData, ObjectEncryptionKey(m_EncryptionKey, objectNumber, 0));
                }
                Write(streamData);
                WriteLine("\rendstream");
            }
            WriteLine("endobj");
        }

        private void WriteDicoHeader(string dicoName)
        {
            var strWrite = string.Format("/{0}\r<<\r", dicoName);
            Write(strWrite);
        }

        private void WriteDicoFooter()
        {
            WriteLine(">>");
        }

        /// <summary>
        /// Reserves the next number and writes a reference to it. The offset recorded now is a
        /// placeholder that must be overwritten when the object itself is written.
        /// </summary>
        private int WriteReference(string objectName)
        {
            var referenceNumber = NewObject();
            var strWrite = string.Format("/{0} {1} 0 R\r", objectName, referenceNumber);
            Write(strWrite);
            return referenceNumber;
        }

        private void WriteReference(string objectName, int referenceNumber)
        {
            var strWrite = string.Format("/{0} {1} 0 R\r", objectName, referenceNumber);
            Write(strWrite);
        }

        private void WriteValue(string key, string value)
        {
            WriteValue(key, value, true);
        }

        /// <summary>
        /// With slash true, the value becomes a name, so Image is written as /Image. With false it
        /// is written as is, for booleans, arrays and literal strings.
        /// </summary>
        private void WriteValue(string key, string value, bool slash)
        {
            // Use / if slash is true
            var strWrite = string.Format("/{0} {1}{2}\r", key, slash ? "/" : "", value);
            Write(strWrite);
        }

        private void WriteValue(string key, int value)
        {
            var strWrite = string.Format("/{0} {1}\r", key, value);
            Write(strWrite);
        }

        /// <summary>
        /// Writes raw bytes, such as an escaped literal string, after the key and ends the line
        /// with CR.
        /// </summary>
        private void WriteValue(string key, byte[] value)
        {
            var strWrite = string.Format("/{0} ", key);
            Write(strWrite);
            WriteLine(value);
        }

        private void WriteRectangle(string key, string width, string height)
        {
            var strWrite = string.Format("/{0} [0 0 {1} {2}]\r", key, width, height);
            Write(strWrite);
        }
        #endregion

        #region Controleling object numbers and PDF pages
        /// <summary>
        /// Numbers are one-based, and m_ObjectOffset is indexed by number minus one. There is no
        /// bounds check, so allocating more numbers than the array holds throws
        /// IndexOutOfRangeException.
        /// </summary>
        private int NewObject()
        {
            m_ObjectOffset[m_ObjectCount] = (int)m_Output.Position;
            m_ObjectCount++;
            return m_ObjectCount;
        }

        /// <summary>
        /// Stores the most recently allocated number as the next page's object number; WriteTiff
        /// checks capacity before calling it.
        /// </summary>
        private void NewPage()
        {
            m_PageObjectNumbers[m_PageCount] = m_ObjectCount;
            m_PageCount++;
        }
        #endregion

        #region Create PDF/A conformance

        /// <summary>
        /// Standard Info keys that custom fields may not reuse under the same name.
        /// </summary>
        internal static readonly List<string> ReservedPropertyNames = new List<string>(new[]
        {
            "Author", "Keywords", "CreationDate", "Creator", "ModDate", "Producer", "Subject", "Title", "Trapped"
        });
        #endregion

        #region Boot time
        /// <summary>
        /// Return the time the system was last booted.
        /// </summary>
        /// <returns></returns>
        public DateTime BootUpTime()
        {
            try
            {
                // Only the primary operating system's boot time is read, from the first result. If
                // the query returns nothing, the method throws below.
                using (var searcher = new ManagementObjectSearcher(new SelectQuery("SELECT LastBootUpTime FROM Win32_OperatingSystem WHERE Primary='true'")))
                using (var results = searcher.Get())
                {
                    foreach (var o in results)
                    {
                        using (var managementObject = (ManagementObject)o)
                        {
                            return ManagementDateTimeConverter.ToDateTime(managementObject.Properties["LastBootUpTime"].Value.ToString());
                        }
                    }
                }
            }
            // Mono has no WMI: the boot time then comes from the milliseconds since the system started.
            catch (NotImplementedException) { return DateTime.Now.AddMilliseconds(-Environment.TickCount); }
            throw new Exception("Can't find BootUp time.");
        }
        #endregion

        #region Cleanup Resources

        /// <summary>
        /// Free up resourses used in this class.
        /// </summary>
        /// <param name="disposing">True when called from Dispose, false when called from the finalizer</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing. The finalizer passes false, so it never
            // writes the end of the file or closes the stream.
            if (!disposed)
            {
                if (disposing)
                {
                    // Clean up all managed resources.
                    ClosePdf();
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Dispose of this object freeing up native resources etc...
        /// </summary>
        /// <remarks>
        /// Call Dispose when we're done using this resource to ensure garbage
        /// is collected promptly.
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);
            // Prevent finalize from being called, as all resources
            // have been freed up at this point.
            GC.SuppressFinalize(this);
        }

        // Set up for use with IDisposable interface.
        private bool disposed;

        /// <summary>
        /// Closing the open PDF file
        /// </summary>
        public void Close()
        {
            Dispose();
        }
        #endregion

        #region Private variables
        private readonly bool m_Patching;
        private readonly Stream m_Output;
        private readonly Compliance m_Compliance;
        private readonly PdfSettings m_Settings;
        /// <summary>
        /// The number of allocated object numbers, which is also the last number handed out.
        /// </summary>
        private int m_ObjectCount;
        private int m_CatalogObjectNumber;
        /// <summary>
        /// The byte offset of each object, indexed by object number minus one.
        /// </summary>
        private readonly int[] m_ObjectOffset = new int[0];
        /// <summary>
        /// Zero when no Info object was written, which keeps Info out of the trailer.
        /// </summary>
        private readonly int m_InfoObjectNumber;
        private int m_PageCount;
        private readonly int m_PagesObjectNumber;
        /// <summary>
        /// The object number of each written page, in page order; its length is the page capacity.
        /// </summary>
        private readonly int[] m_PageObjectNumbers = new int[0];
        private int m_MetadataObjectNumber;
        private int m_StructTreeRootObjectNumber;
        private int m_DestOutputProfileObjectNumber;
        /// <summary>
        /// The hex form of the 16-byte ID; the raw bytes are used only for key derivation in the
        /// constructor.
        /// </summary>
        private readonly string m_DocumentId = string.Empty;
        private readonly bool m_Encrypted;
        private readonly byte[] m_EncryptedOwner = new byte[0];
        private readonly byte[] m_EncryptionKey = new byte[0];
        private readonly byte[] m_EncryptedUser = new byte[0];
        /// <summary>
        /// The permission bits written as the P entry and hashed into the encryption key.
        /// </summary>
        private readonly uint m_UserPermissions;
        private readonly IList<Bookmark> m_Bookmarks = new List<Bookmark>();
        private int m_OutlinesObjectNumber;

        private readonly string m_Title = string.Empty;
        private readonly string m_Author = string.Empty;
        private readonly string m_Subject = string.Empty;
        private readonly string m_Keywords = string.Empty;
        #endregion
    }
}
