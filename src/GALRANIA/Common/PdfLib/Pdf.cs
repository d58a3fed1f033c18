/*
 * Opens a PDF file, reads its header, cross-reference sections, trailer, catalog and page tree,
 * and then either pulls text out of page content streams or appends a new revision of selected
 * objects to the end of a file. The constructor runs LoadPdfHeader, and every later read goes
 * through the one BinaryReader it opens. ReadBytes records in m_LastOffset where its buffer came
 * from, and ReadObject adds to that to turn the position of a stream keyword into a file offset.
 * Each writer points m_Output at a destination and records every object header's offset in
 * m_ObjectOffset. It then builds an xref section from those offsets and a trailer whose Prev links
 * back to the source's last xref. New object numbers are counted on from the highest number in the
 * source xref tables, and UpdateSettings closes the reader before it reopens the same file for
 * writing.
 */
namespace GALRANIA.Common.PdfLib {
	using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Management;
    using System.Windows.Forms;
    using System.Resources;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Holds the open source reader, the structure parsed from it, and the state of the output
    /// being written; Dispose closes the source, and calling CloseSource more than once has no
    /// further effect.
    /// </summary>
    internal class Pdf : IDisposable {
        #region Types
            /// <summary>
            /// Tells ClearDicoEntry how far an entry's value reaches when the entry is cut out:
            /// Name runs through its own name up to the next '/', Reference, Integer and Date run
            /// up to the next '/', Dico to its matching '&gt;&gt;', Array past its ']', and String
            /// steps over literal strings so that a '/' inside one doesn't end the value.
            /// </summary>
            internal enum EntryType {
                Name,       // PDF 1.7 Table 3.14
                Reference,  // PDF 1.7 Table 3.14
                Dico,       // PDF 1.7 Table 3.14
                String,     // PDF 1.7 Table 3.2
                Integer,    // PDF 1.7 Table 3.2
                Array,      // PDF 1.7 Table 3.2
                Date,       // PDF 1.7 Table G.1
            }
        #endregion

        #region Source attributes
            /// <summary>
            /// Opened by LoadPdfHeader together with m_Reader and set back to null by CloseSource;
            /// every read method needs both still open.
            /// </summary>
            private FileStream m_SourceStream;
            private BinaryReader m_Reader;
            /// <summary>
            /// Set to 9 when the header is followed by a comment line of high bytes, -1 otherwise;
            /// UpdateSettings writes its own bytes at this offset only when it isn't -1.
            /// </summary>
            private int m_SignatureOffset;
            private Version m_Version;
            /// <summary>
            /// File offset given after the source's last startxref; every new trailer writes it as
            /// Prev so readers chain back to the older sections.
            /// </summary>
            private int m_PrevXRefOffset;
            /// <summary>
            /// Trailer dictionary of the newest xref section; WriteTrailer cuts entries out of
            /// these bytes in place before copying what is left.
            /// </summary>
            private PdfObject m_TrailerObject;
            /// <summary>
            /// One entry per non-empty xref subsection, newest section first, which makes
            /// ReadObjectOffset find the latest revision of an object before older ones.
            /// </summary>
            private List<XRef> m_XrefTables;
            private int m_CatalogObjectNumber;
            /// <summary>
            /// Raw bytes of the catalog's contents without its '&lt;&lt;' and '&gt;&gt;';
            /// UpdateSettings and WriteCatalog cut entries out of it before it is copied into the
            /// new catalog.
            /// </summary>
            private PdfObject m_CatalogObject;
            private int m_InfoObjectNumber;
            private PdfObject m_InfoObject;
            private int m_PagesObjectNumber;
            private int m_MetadataObjectNumber;
            /// <summary>
            /// Object numbers of the leaf Page objects in page-tree order, so a zero-based page
            /// index looks up its page object here.
            /// </summary>
            private List<int> m_PageObjectNumbers = new List<int> ();
            /// <summary>
            /// Object number to output offset for every object header written to m_Output; being
            /// sorted by number lets the xref builders group consecutive numbers into subsections.
            /// </summary>
            private SortedList<int, long> m_ObjectOffset = new SortedList<int, long> ();
            private readonly string m_SourceFileName = string.Empty;
            /// <summary>
            /// Cache from a font resource name such as F1 to its 256-entry code-to-character map;
            /// it is keyed by name only, so every page read through this instance shares one map
            /// per name.
            /// </summary>
            private readonly IDictionary<string, char[]> m_Unicodes = new Dictionary<string, char[]> ();
        #endregion

        #region Destination attributes
            /// <summary>
            /// The two hex strings of the trailer ID; a trailer gets an ID only once UpdateSettings
            /// has filled element 0.
            /// </summary>
            private readonly string[] m_DocumentId = new string[2];
            private Stream m_Output;
            /// <summary>
            /// How many numbers NewObject has handed out; added to m_LastObjectNumber both for the
            /// next new number and for the trailer Size.
            /// </summary>
            private int m_NewObjectsCount;
            /// <summary>
            /// Highest object number covered by any source xref subsection; new objects are
            /// numbered after it.
            /// </summary>
            private int m_LastObjectNumber;
            private int m_ObjectCount;
            /// <summary>
            /// File offset of the buffer most recently returned by ReadBytes; ReadObject's stream
            /// offset is correct only when its byte array is that latest buffer.
            /// </summary>
            private long m_LastOffset;
        #endregion

        /// <summary>
        /// Opens the file, rewrites its catalog, outlines, Info and metadata in place through
        /// UpdateSettings, and disposes; UpdateSettings has already closed the reader, so the
        /// Dispose call finds nothing left to close.
        /// </summary>
        internal static void Patch (string sourceFileName, PdfSettings settings, IDictionary<string, string> indexFields, IList<Bookmark> bookmarks, bool pdfKxp32, bool pdfA1b) {
            using (Pdf pdf = new Pdf (sourceFileName)) {
                pdf.UpdateSettings (settings, indexFields, bookmarks, pdfKxp32, pdfA1b);
            }
        }

        #region Constructor & properties
            /// <summary>
            /// After a successful load the source file stays open for reading until Dispose or
            /// UpdateSettings closes it.
            /// </summary>
            internal Pdf (string fileName) {
                m_SourceFileName = fileName;
                // A file that can't be read is closed here: no caller holds the object to dispose.
                try {
                    LoadPdfHeader ();
                } catch {
                    CloseSource ();
                    throw;
                }
            }

            internal int CatalogObjectNumber {
                get { return m_CatalogObjectNumber; }
            }

            internal int ObjectCount
            {
                get { return m_ObjectCount; }
            }

            /// <summary>
            /// Reads any in-use object by number from the newest xref entry that holds it; throws
            /// InvalidPdfException when no table has the number marked in use.
            /// </summary>
            internal PdfObject Object(int objectNumber) {
                return ReadObject(m_Reader, m_XrefTables, objectNumber);
            }

            internal int PageCount {
                get { return m_PageObjectNumbers.Count; }
            }

            /// <summary>
            /// Decompresses each content stream named by the page's Contents entry, whether one
            /// reference or an array of them, parses each into paragraphs, and joins them in stream
            /// order; when sort is set, Paragraph's own comparison orders the result.
            /// </summary>
            internal Paragraph[] ReadPageText (int pageIndex, bool sort) {
                if (0 > pageIndex || m_PageObjectNumbers.Count <= pageIndex) {
                    throw new ArgumentException ();
                }

                Paragraph[] paragraphs = new Paragraph [0];
                // Contents is read as a reference or an array of references; a page whose Contents
                // is missing makes ReadDicoRefs throw InvalidPdfException.
                PdfObject pageObject = ReadObject (m_Reader, m_XrefTables, m_PageObjectNumbers[pageIndex]);

				#region Page text is made up from one or more contents parts
                foreach (int objectNumber in ReadDicoRefs (pageObject, "Contents")) {
                    PdfObject contentsObject = ReadObject (m_Reader, m_XrefTables, objectNumber);
                    string filter = ReadDicoString (contentsObject, "Filter");
                    // Length may be direct or an indirect reference; ReadDicoValue resolves the
                    // second case by reading the referenced integer object.
                    int length = ReadDicoValue (m_Reader, m_XrefTables, contentsObject, "Length");
                    byte[] bytes = ReadPageContents (m_Reader, contentsObject.StreamOffset, filter, length);
                    Paragraph[] partParagraphs = ReadContentsText (bytes, pageObject);
                    int index = paragraphs.Length;
                    // Grows the result array and copies the part's paragraphs after the ones
                    // already there; for example 3 existing plus 2 new gives 5, with the new ones
                    // at indexes 3 and 4.
                    Array.Resize<Paragraph> (ref paragraphs, paragraphs.Length + partParagraphs.Length);
                    Array.Copy (partParagraphs, 0, paragraphs, index, partParagraphs.Length);
                }
				#endregion

                if (sort) {
                    Array.Sort<Paragraph> (paragraphs);
                }
                return paragraphs;
            }

            /// <summary>
            /// Returns the numbers of the images reachable from the page's Resources whose
            /// BitsPerComponent is 1 and whose Filter is JBIG2Decode; Resources must be a
            /// reference, since ReadDicoRefs reads an object number after the key.
            /// </summary>
            internal int[] JbigLayers (int pageIndex) {
                List<int> jbigLayers = new List<int> ();

                foreach (int resourcesObjectNumber in ReadDicoRefs (ReadObject (m_Reader, m_XrefTables, m_PageObjectNumbers[pageIndex]), "Resources")) {
                    PdfObject resourcesObject = ReadObject (m_Reader, m_XrefTables, resourcesObjectNumber);
                    // ReadDicoDico returns its argument unchanged, so the ImK keys are looked up
                    // in the resources dictionary's own bytes.
                    PdfObject xobjectDico = ReadDicoDico (resourcesObject, "XObject");
                    foreach (string imKeys in ReadDicoKeys (xobjectDico)) {
                        foreach (int objectNumber in ReadDicoRefs (resourcesObject, imKeys)) {
                            PdfObject imObject = ReadObject (m_Reader, m_XrefTables, objectNumber);
                            int bitsPerComponent = ReadDicoInt (imObject, "BitsPerComponent");
                            string filter = ReadDicoString (imObject, "Filter");
                            // ReadDicoString gives the first name after the key and skips one '[',
                            // so a filter array is judged by its first filter only.
                            if (1 == bitsPerComponent && "JBIG2Decode" == filter) {
                                jbigLayers.Add (objectNumber);
                            }
                        }
                    }
                }

                return jbigLayers.ToArray ();
            }

            /// <summary>
            /// Finds the page's JBIG2 image size and another image on the page, then writes the
            /// whole source plus a new revision that replaces that other image with a one-pixel
            /// image; returns the JBIG2 image's size.
            /// </summary>
            internal Size WriteBlankJpgLayer (int pageIndex, Stream stream) {
                if (0 > pageIndex || m_PageObjectNumbers.Count <= pageIndex) {
                    throw new ArgumentException ();
                }

                Size imageSize;

                int objectNumber = JpgLayerNumber(pageIndex, out imageSize);

                // Throws when the page had no JBIG2 image (size still 0 by 0) or no image of any
                // other kind (number still -1).
                if (imageSize.Width == 0 || imageSize.Height == 0 || 0 >= objectNumber) {
                    throw new InvalidPdfException();
                }

                WriteBlankJpgLayer(stream, objectNumber);

                return imageSize;
            }

            /// <summary>
            /// Takes the size from the first 1-bit JBIG2 image met and returns the number of the
            /// last image of any other kind met while walking the page's ImK keys; returns -1 with
            /// an empty size when neither is found.
            /// </summary>
            internal int JpgLayerNumber (int pageIndex, out Size imageSize) {
                imageSize = new Size ();
                int result  = (-1);
                foreach (int resourcesObjectNumber in ReadDicoRefs (ReadObject (m_Reader, m_XrefTables, m_PageObjectNumbers[pageIndex]), "Resources")) {
                    PdfObject resourcesObject = ReadObject (m_Reader, m_XrefTables, resourcesObjectNumber);
                    PdfObject xobjectDico = ReadDicoDico (resourcesObject, "XObject");
                    foreach (string imKeys in ReadDicoKeys (xobjectDico)) {
                        foreach (int objectNumber in ReadDicoRefs (resourcesObject, imKeys)) {
                            PdfObject imObject = ReadObject (m_Reader, m_XrefTables, objectNumber);
                            int bitsPerComponent = ReadDicoInt (imObject, "BitsPerComponent");
                            string filter = ReadDicoString (imObject, "Filter");
                            if (1 == bitsPerComponent && "JBIG2Decode" == filter) {
                                if (0 == imageSize.Width) {
                                    imageSize = new Size (ReadDicoInt (imObject, "Width"), ReadDicoInt (imObject, "Height"));
                                }
                            } else {
                                result = objectNumber;
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Copies the source file byte for byte to destFile and then appends an incremental
            /// update that redefines object jpgLayerNumber as a 1 by 1 DeviceGray CCITT image,
            /// followed by an xref section and a trailer; the source reader must still be open.
            /// </summary>
            internal void WriteBlankJpgLayer (Stream destFile, int jpgLayerNumber) {
                #region Copy entire source PDF
                    // Rewinds the reader so the copy starts at byte 0; the loop leaves destFile
                    // positioned at its end, so the new revision lands after all original bytes.
                    m_Reader.BaseStream.Position = 0;
                    byte[] buffer = new byte[65536];
                    int check;
                    while (0 < (check = m_Reader.Read (buffer, 0, buffer.Length))) {
                        destFile.Write (buffer, 0, check);
                    }
                #endregion

                m_Output = destFile;

                // A fresh offset list so the xref written below lists only the object this method
                // writes.
                m_ObjectOffset = new SortedList<int, long> ();
                // The object keeps the old image's number, so readers taking the newest xref entry
                // see the new image in its place.
                int objectNumber = WriteObjectHeader ("XObject", jpgLayerNumber);
                WriteValue ("Subtype", "Image");
                WriteValue ("Width", 1);
                WriteValue ("Height", 1);
                WriteValue ("ColorSpace", "DeviceGray");
                WriteValue ("BitsPerComponent", 1);
                WriteValue ("Filter", "CCITTFaxDecode");
                WriteDicoHeader ("DecodeParms");
                WriteValue ("K", -1);
                WriteValue ("Columns", 1);
                WriteValue ("Rows", 1);
                WriteDicoFooter ();
                byte[] streamData = new byte[1] { 0xFF };
                // Length is written before the footer and must equal the stream data's byte count,
                // here 1.
                WriteValue ("Length", streamData.Length);
                WriteObjectFooter (streamData, objectNumber);

                #region Create xrefs table
                    // Offset of the xref keyword, written after startxref; the cast to int limits
                    // outputs to files under 2 GB.
                    int xrefPosition = (int) m_Output.Position;
                    WriteLine ("xref");
                    int subSectionOffset = 0;
                    int subSectionCount = 1;
                    // Groups consecutive object numbers into subsections; for keys 5, 6 and 9, key
                    // 6 extends the run to "5 2", key 9 breaks it and writes "5 2" with two
                    // entries, and reaching the end writes "9 1" with one entry. With no keys
                    // nothing is written.
                    for (int i = 1; i <= m_ObjectOffset.Count; i++) {
                        if (i == m_ObjectOffset.Count || m_ObjectOffset.Keys[i] != m_ObjectOffset.Keys[subSectionOffset] + subSectionCount) {
                            // Write a table header: starting object number + section length:
                            string tableHeader = string.Format ("{0} {1}", m_ObjectOffset.Keys[subSectionOffset], subSectionCount);
                            WriteLine (tableHeader);
                            // Write section:
                            for (int j = subSectionOffset; j < i; j++) {
                                #region Write one xref
                                    // Each entry is a 10-digit offset, generation 00000, 'n' and a
                                    // space; with WriteLine's CR it takes exactly 20 bytes, the
                                    // stride ReadObjectOffset and ReadXref expect.
                                    string tableEntry = string.Format ("{0:D10} 00000 n ", m_ObjectOffset.Values[j]);
                                    WriteLine (tableEntry);
                                #endregion
                            }
                            subSectionOffset = i;
                            subSectionCount = 1;
                        } else {
                            subSectionCount++;
                        }
                    }
                #endregion

                WriteLine ("trailer");
                WriteLine ("<<");
                // Size is one more than the highest number in use; with 40 as the last source
                // number and two new objects it is 43.
                WriteValue ("Size", m_NewObjectsCount + m_LastObjectNumber + 1);
                WriteReference ("Root", m_CatalogObjectNumber);
                WriteValue ("Prev", m_PrevXRefOffset);
                if (0 < m_InfoObjectNumber) {
                    WriteReference ("Info", m_InfoObjectNumber);
                }
                // An ID is written only after UpdateSettings has filled m_DocumentId in this
                // instance.
                if (!string.IsNullOrEmpty (m_DocumentId[0])) {
                    string documentId = string.Format ("[<{0}> <{1}>]", m_DocumentId[0], m_DocumentId[1]);
                    WriteValue ("ID", documentId, false);
                }

                // Copies every remaining entry of the old trailer after removing the keys written
                // just above, so none of them appears twice.
                WriteTrailer (m_TrailerObject);
                WriteLine (">>");
                WriteLine ("startxref");
                WriteLine (xrefPosition);
                WriteLine ("%%EOF");
    		}
        #endregion

        #region Implementation: IDisposable
            public void Dispose () {
                Dispose (true);
                GC.SuppressFinalize (this);
            }

            /// <summary>
            /// Only the source file is released; m_Output belongs to the caller that passed the
            /// stream in.
            /// </summary>
            protected virtual void Dispose (bool disposing) {
                CloseSource ();
            }

            /// <summary>
            /// Nulls each field after closing it, so a second call does nothing.
            /// </summary>
            private void CloseSource () {
                if (null != m_Reader) {
                    m_Reader.Close ();
                    m_Reader = null;
                }

                if (null != m_SourceStream) {
                    m_SourceStream.Close ();
                    m_SourceStream = null;
                }
            }
        #endregion

        #region Read PDF header
            /// <summary>
            /// The order matters: the version check comes first, then the xref chain, which
            /// supplies the trailer, which supplies Root and Info, and from the catalog come the
            /// page tree and the Metadata number. Any failure throws InvalidPdfException, and the
            /// constructor then closes the file.
            /// </summary>
            internal void LoadPdfHeader () {
                m_SourceStream = new FileStream (m_SourceFileName, FileMode.Open, FileAccess.Read);
                m_Reader = new BinaryReader (m_SourceStream);
                m_Version = ReadVersionNumber (m_Reader, out m_SignatureOffset);
                m_XrefTables = ReadXref (m_Reader, out m_PrevXRefOffset, out m_TrailerObject);
                if (null == m_TrailerObject) {
                    throw new InvalidPdfException ();
                }

                // Finds the highest object number covered by any subsection; subsections (0, 10)
                // and (10, 3) end at 9 and 12, so m_LastObjectNumber becomes 12 and xrefItemCount
                // 13.
                int xrefItemCount = 0;
                m_LastObjectNumber = 0;
                foreach (XRef xref in m_XrefTables) {
                    xrefItemCount += xref.Count;
                    int lastObjectNumber = xref.First + xref.Count - 1;
                    if (m_LastObjectNumber < lastObjectNumber) {
                        m_LastObjectNumber = lastObjectNumber;
                    }
                }
                m_ObjectCount = ReadDicoInt (m_TrailerObject, "Size");
                // A Size larger than all subsection entries together is rejected; entries repeated
                // across older sections count again, so this is only an upper bound.
                if (m_ObjectCount > xrefItemCount) {
                    throw new InvalidPdfException ();
                }

                // Root and Info are optional at this step: a missing key gives number -1 and an
                // empty PdfObject, and an Info number of -1 later makes WriteObjectHeader give
                // Info a new number.
                m_CatalogObject = ReadObject (m_Reader, m_XrefTables, m_TrailerObject, "Root", out m_CatalogObjectNumber);
                m_InfoObject = ReadObject (m_Reader, m_XrefTables, m_TrailerObject, "Info", out m_InfoObjectNumber);

                int pagesGenerationNumber;
                // The Pages reference's generation is passed on so ReadPageObjectNumbers can check
                // it against the object header.
                m_PagesObjectNumber = ReadDicoRef (m_CatalogObject, "Pages", out pagesGenerationNumber);
                m_PageObjectNumbers = ReadPageObjectNumbers (m_Reader, m_XrefTables, m_PagesObjectNumber, pagesGenerationNumber);

                // ReadDicoInt returns the first integer after the key, which for a reference "12 0
                // R" is 12; 0 means the catalog has no Metadata entry.
                m_MetadataObjectNumber = ReadDicoInt (m_CatalogObject, "Metadata", 0);
            }

            /// <summary>
            /// Copies the source to fileName and appends a new version of the root Pages object
            /// whose Kids are the pages from index firstPage to lastPage inclusive, counted from
            /// zero; firstPage 2 and lastPage 4 give three kids and Count 3. The new Pages
            /// dictionary holds only Type, Kids and Count.
            /// </summary>
            internal void CopyPages (string fileName, int firstPage, int lastPage) {
                #region Write new PDF
                using (FileStream fileStream = new FileStream (fileName, FileMode.Create, FileAccess.Write)) {
                    #region Copy entire source PDF
                        // Rewinds the shared reader so the copy starts at byte 0, whatever earlier
                        // reads left its position at.
                        m_Reader.BaseStream.Position = 0;
                        byte[] buffer = new byte[65536];
                        int check;
                        while (0 < (check = m_Reader.Read (buffer, 0, buffer.Length))) {
                            fileStream.Write (buffer, 0, check);
                        }
                    #endregion

                    m_Output = fileStream;

                    #region Write new "Pages"
                        // Only the Pages object is recorded, so the xref below has a single
                        // one-entry subsection.
                        m_ObjectOffset = new SortedList<int, long> ();
                        WriteObjectHeader ("Pages", m_PagesObjectNumber);
                        WriteLine ("/Kids [");
                        for (int i = firstPage; i <= lastPage; i++) {
                            string item = string.Format ("{0} 0 R", m_PageObjectNumbers[i]);
                            WriteLine (item);
                        }
                        WriteLine ("]");
                        WriteValue ("Count", lastPage - firstPage + 1);
                        WriteObjectFooter ();
                    #endregion

                    #region Create xrefs table
                        // The same subsection grouping as in WriteBlankJpgLayer: runs of
                        // consecutive object numbers share a header line, and each entry takes 20
                        // bytes.
                        int xrefPosition = (int) m_Output.Position;
                        WriteLine ("xref");
                        int subSectionOffset = 0;
                        int subSectionCount = 1;
                        for (int i = 1; i <= m_ObjectOffset.Count; i++) {
                            if (i == m_ObjectOffset.Count || m_ObjectOffset.Keys[i] != m_ObjectOffset.Keys[subSectionOffset] + subSectionCount) {
                                // Write a table header: starting object number + section length:
                                string tableHeader = string.Format ("{0} {1}", m_ObjectOffset.Keys[subSectionOffset], subSectionCount);
                                WriteLine (tableHeader);
                                // Write section:
                                for (int j = subSectionOffset; j < i; j++) {
                                    #region Write one xref
                                        string tableEntry = string.Format ("{0:D10} 00000 n ", m_ObjectOffset.Values[j]);
                                        WriteLine (tableEntry);
                                    #endregion
                                }
                                subSectionOffset = i;
                                subSectionCount = 1;
                            } else {
                                subSectionCount++;
                            }
                        }
                    #endregion

                    WriteLine ("trailer");
                    WriteLine ("<<");
                    // As in every trailer written here, Size counts the source's highest number,
                    // the new numbers and object 0, and Prev chains back to the source's last xref
                    // section.
                    WriteValue ("Size", m_NewObjectsCount + m_LastObjectNumber + 1);
                    WriteReference ("Root", m_CatalogObjectNumber);
                    WriteValue ("Prev", m_PrevXRefOffset);
                    if (0 < m_InfoObjectNumber) {
                        WriteReference ("Info", m_InfoObjectNumber);
                    }
                    if (!string.IsNullOrEmpty (m_DocumentId[0])) {
                        string documentId = string.Format ("[<{0}> <{1}>]", m_DocumentId[0], m_DocumentId[1]);
                        WriteValue ("ID", documentId, false);
                    }

                    WriteTrailer (m_TrailerObject);
                    WriteLine (">>");
                    WriteLine ("startxref");
                    WriteLine (xrefPosition);
                    WriteLine ("%%EOF");
                }
                #endregion
    		}

            /// <summary>
            /// Rewrites the open file in place: it may overwrite the header marker bytes, then
            /// appends a new catalog, an optional outline tree, a new Info dictionary and, unless
            /// pdfKxp32 is set, a new metadata stream, followed by an xref section and a trailer.
            /// Everything read from the source must already be loaded, because the reader is closed
            /// first.
            /// </summary>
            internal void UpdateSettings (PdfSettings settings, IDictionary<string, string> indexFields, IList<Bookmark> bookmarks, bool pdfKxp32, bool pdfA1b) {
                #region Close input file stream
                    // Do this first, so the source file can be saved.
                    CloseSource ();
                #endregion

                // Each Info value is looked up in indexFields under the field name the settings
                // give for it; a missing name leaves the value empty, and an empty value writes no
                // Info entry.
                string documentTitle = string.Empty;
                string authorName = string.Empty;
                string subject = string.Empty;
                string keywords = string.Empty;
                if (null != indexFields) {
                    if (indexFields.ContainsKey (settings.Title)) {
                        documentTitle = indexFields[settings.Title];
                    }
                    if (indexFields.ContainsKey (settings.Author)) {
                        authorName = indexFields[settings.Author];
                    }
                    if (indexFields.ContainsKey (settings.Subject)) {
                        subject = indexFields[settings.Subject];
                    }
                    if (indexFields.ContainsKey (settings.Keywords)) {
                        keywords = indexFields[settings.Keywords];
                    }
                }

                #region Initialize document ID value
                    // The ID hash input joins the current ticks, the boot time's ticks and both
                    // passwords, so two runs give different IDs.
                    string documentIdSource = DateTime.Now.Ticks.ToString () + " - " + BootUpTime ().Ticks.ToString () + " - " + settings.OwnerPassword + " - " + settings.UserPassword;
                    byte[] hash = new SHA256Managed ().ComputeHash (System.Text.ASCIIEncoding.ASCII.GetBytes (documentIdSource));
                    // Keeps the first 16 of the 32 SHA-256 bytes as 32 hex digits with the dashes
                    // removed; both ID elements get the same value.
                    m_DocumentId[0] = m_DocumentId[1] = BitConverter.ToString (hash, 0, 16).Replace ("-", "");
                #endregion

                #region Open output file stream
                    // FileMode.Open with write access keeps the existing bytes; only positions
                    // written to are changed.
                    using (FileStream fileStream = new FileStream (m_SourceFileName, FileMode.Open, FileAccess.Write)) {
                        m_Output = fileStream;

                        #region Write PDF signature
                            // Writes the five marker bytes at offset 9 only when one was found
                            // there; WriteLine adds a CR after them, so six bytes, from offset 9
                            // to 14, are replaced.
                            if (-1 != m_SignatureOffset) {
                                m_Output.Position = m_SignatureOffset;
                                byte[] signature = new byte[5] { 0x25, 0xD0, 0xCB, 0xC5, 0xD1 };
                                WriteLine (signature);
                            }
                        #endregion

                        // Moves to the end of the file, and the empty line puts a CR there so the
                        // first new object starts on its own line.
                        m_Output.Position = m_Output.Length;
                        WriteLine ("");

                        int outlinesObjectNumber = 0;
                        #region Catalog
                            // The catalog keeps its number, so the new xref entry replaces the old
                            // one; the entries written here come first, and WriteCatalog then
                            // strips the same keys from the old bytes before appending them, so no
                            // key appears twice.
                            WriteObjectHeader ("Catalog", m_CatalogObjectNumber);
                            WriteReference ("Pages", m_PagesObjectNumber);

                            #region Write initial navigation state
                                // "UseNone", "UseOutlines", "UseThumbs" or "FullScreen"
                                if (settings.FullScreen) {
                                    // Full screen wins, then outlines when bookmarks exist and
                                    // bookmark navigation is chosen, then thumbnails, then none;
                                    // bookmark navigation with an empty list writes no PageMode.
                                    WriteValue ("PageMode", "FullScreen");
                                } else if (0 < bookmarks.Count && PdfSettings.Navigation.Bookmarks == settings.Navigate) {
                                    WriteValue ("PageMode", "UseOutlines");
                                } else if (PdfSettings.Navigation.Thumbnails == settings.Navigate) {
                                    WriteValue ("PageMode", "UseThumbs");
                                } else if (PdfSettings.Navigation.None == settings.Navigate) {
                                    WriteValue ("PageMode", "UseNone");
                                }
                            #endregion

                            #region Write initial layout
                                // "SinglePage", "OneColumn", "TwoColumnLeft", "TwoColumnRight", "TwoPageLeft" or "TwoPageRight"
                                if (PdfSettings.PageLayout.Continuous != settings.Layout) {
                                    // The layout value minus one indexes the six names; a value
                                    // outside 1 to 6 other than Continuous throws
                                    // IndexOutOfRangeException.
                                    WriteValue ("PageLayout", new string[] {"SinglePage", "OneColumn", "TwoPageLeft", "TwoColumnLeft", "TwoPageRight", "TwoColumnRight"}[(int) settings.Layout - 1]);
                                }
                            #endregion

                            #region Write initial view mode
                                // [pageNumber /XYZ null null magnification] or [pageNumber /XYZ left top magnification]
                                int startPage = settings.StartPage;
                                // Clamps the one-based start page into 1 to the page count: 0
                                // becomes 1, and 50 becomes 12 for a 12-page file. With no pages,
                                // the lookup below throws ArgumentOutOfRangeException.
                                if (0 >= startPage) {
                                    startPage = 1;
                                } else if (startPage > m_PageObjectNumbers.Count) {
                                    startPage = m_PageObjectNumbers.Count;
                                }
                                // OpenAction is the start page's reference plus one of ten
                                // destination forms chosen by the Magnify value's position;
                                // written raw, because the value is an array and not a name.
                                WriteValue ("OpenAction", string.Format ("[{0} 0 R {1}]", m_PageObjectNumbers[startPage - 1], new string[] {"/XYZ null null null", "/XYZ 0 0 1", "/Fit", "/FitH 0", "/FitV 0", "/XYZ 0 0 .10", "/XYZ 0 0 .25", "/XYZ 0 0 .5", "/XYZ 0 0 .75", "/XYZ 0 0 1"}[(int) settings.Magnify]), false);
                            #endregion

                            if (0 < bookmarks.Count) {
                                // The outline root's number is reserved now so the catalog can
                                // refer to it; the object itself is written after the catalog
                                // under this number.
                                outlinesObjectNumber = WriteReference ("Outlines");
                            }

                            #region Write ViewerPreferences
                                // The dictionary is written only when at least one of the entries
                                // inside it will be; the outer condition is the OR of the inner
                                // ones.
                                if (settings.ResizeToPage || settings.Center || (!string.IsNullOrEmpty (documentTitle) && settings.ShowTitle) ||
                                    !settings.ShowMenuBar || !settings.ShowToolBars || !settings.ShowWindowControls || settings.FullScreen) {
                                    WriteDicoHeader ("ViewerPreferences");
                                        if (settings.ResizeToPage) {
                                            WriteValue ("FitWindow", "true", false);
                                        }
                                        if (settings.Center) {
                                            WriteValue ("CenterWindow", "true", false);
                                        }
                                        if (!string.IsNullOrEmpty (documentTitle) && settings.ShowTitle) {
                                            WriteValue ("DisplayDocTitle", "true", false);
                                        }
                                        if (!settings.ShowMenuBar) {
                                            WriteValue ("HideMenubar", "true", false);
                                        }
                                        if (!settings.ShowToolBars) {
                                            WriteValue ("HideToolbar", "true", false);
                                        }
                                        if (!settings.ShowWindowControls) {
                                            WriteValue ("HideWindowUI", "true", false);
                                        }
                                        if (settings.FullScreen) {
                                            // The page mode used after leaving full screen follows
                                            // the PageMode choice above, with UseNone as the
                                            // fallback.
                                            if (0 < bookmarks.Count && PdfSettings.Navigation.Bookmarks == settings.Navigate) {
                                                WriteValue ("NonFullScreenPageMode", "UseOutlines");
                                            } else if (PdfSettings.Navigation.Thumbnails == settings.Navigate) {
                                                WriteValue ("NonFullScreenPageMode", "UseThumbs");
                                            } else {
                                                WriteValue ("NonFullScreenPageMode", "UseNone");
                                            }
                                        }
                                    WriteDicoFooter ();
                                }
                            #endregion

                            if (pdfKxp32) {
                                // Removes the Metadata reference from the old catalog bytes so
                                // WriteCatalog doesn't copy it into the new catalog.
                                ClearDicoEntry (m_CatalogObject, "Metadata", EntryType.Reference);
                            }
                            WriteCatalog (m_CatalogObject);
                        WriteObjectFooter ();
                        #endregion

                        if (0 < bookmarks.Count) {
                            // With m_LastObjectNumber 40 and Outlines already given 41, the items
                            // become 42, 43 and 44 for three bookmarks; NewObject hands out
                            // consecutive numbers, so First and Last span the whole run.
                            WriteObjectHeader ("", outlinesObjectNumber);
                                int firstObjectNumber = NewObject ();
                                int outlinesCount = bookmarks.Count;
                                // At most one outline item per page is written; extra bookmarks
                                // are left out.
                                if (outlinesCount > m_PageObjectNumbers.Count) {
                                    outlinesCount = m_PageObjectNumbers.Count;
                                }
                                for (int i = 1; i < outlinesCount; i++) {
                                    NewObject ();
                                }
                                WriteReference ("First", firstObjectNumber);
                                WriteReference ("Last", firstObjectNumber + outlinesCount - 1);
                                WriteValue ("Count", outlinesCount);
                            WriteObjectFooter ();

                            // Items are linked by number: each item's Prev is its number minus one
                            // and its Next its number plus one, with no Prev on the first and no
                            // Next on the last.
                            for (int i = 0; i < outlinesCount; i++) {
                                WriteObjectHeader ("", firstObjectNumber);
                                    WriteValue ("Title", LiteralString (EncodingPdfText.GetBytes (bookmarks[i].Name)));
                                    // PageNumber is used as a zero-based index into the page list;
                                    // the destination opens the page at the viewer's current
                                    // position and zoom.
                                    WriteValue ("Dest", string.Format ("[{0} 0 R /XYZ null null null]", m_PageObjectNumbers[bookmarks[i].PageNumber]), false);
                                    WriteReference ("Parent", outlinesObjectNumber);
                                    if (0 < i) {
                                        WriteReference ("Prev", firstObjectNumber - 1);
                                    }
                                    if (i < outlinesCount - 1) {
                                        WriteReference ("Next", firstObjectNumber + 1);
                                    }
                                WriteObjectFooter ();
                                firstObjectNumber++;
                            }
                        }

                        #region Info (also contains the custom properties)
                            // Custom properties are written only when they are enabled and at
                            // least one allowed field has a non-empty value.
                            bool includeCustomProperties = false;
                            List<string> allowedCustomProperties = new List<string> (settings.CustomProperties);
                            #region Check if one of the custom properties contains data
                                if (settings.UseCustomProperties && null != indexFields) {
                                    foreach (KeyValuePair<string, string> pair in indexFields) {
                                        if (allowedCustomProperties.Contains (pair.Key) && !string.IsNullOrEmpty (pair.Value)) {
                                            includeCustomProperties = true;
                                            break;
                                        }
                                    }
                                }
                            #endregion

                            DateTime now = DateTime.Now;
                            // The offset comes from the local time zone at this moment, so
                            // daylight saving is taken into account.
                            TimeSpan offSet = System.TimeZone.CurrentTimeZone.GetUtcOffset (now);
                            string nowPdf = "(D:" + now.ToString ("yyyyMMddHHmmss");
                            // Builds a PDF date such as D:20240102030405+02'00; an offset of -5:30
                            // gives -05'30 because both parts are made positive, and UTC gives Z.
                            if (0.0 > offSet.TotalMinutes) {
                                nowPdf += string.Format ("-{0:D2}'{1:D2})", Math.Abs ((int) offSet.TotalHours), Math.Abs (offSet.Minutes));
                            } else if (0.0 < offSet.TotalMinutes) {
                                nowPdf += string.Format ("+{0:D2}'{1:D2})", (int) offSet.TotalHours, offSet.Minutes);
                            } else {
                                nowPdf += "Z)";
                            }

                            // Info keeps its old number when it had one; a number of 0 or less
                            // makes WriteObjectHeader allocate a new one, and the trailer below
                            // then points at it.
                            m_InfoObjectNumber = WriteObjectHeader ("", m_InfoObjectNumber);
                            if (!string.IsNullOrEmpty (documentTitle)) {
                                WriteValue ("Title", LiteralString (EncodingPdfText.GetBytes (documentTitle)));
                            }
                            if (!string.IsNullOrEmpty (authorName)) {
                                WriteValue ("Author", LiteralString (EncodingPdfText.GetBytes (authorName)));
                            }
                            if (!string.IsNullOrEmpty (subject)) {
                                WriteValue ("Subject", LiteralString (EncodingPdfText.GetBytes (subject)));
                            }
                            if (!string.IsNullOrEmpty (keywords)) {
                                WriteValue ("Keywords", LiteralString (EncodingPdfText.GetBytes (keywords)));
                            }
                            // Creator, CreationDate and ModDate are always written; the two dates
                            // are the same moment.
                            WriteValue ("Creator", "(DorreNia)", false);
                            WriteValue ("CreationDate", nowPdf, false);
                            WriteValue ("ModDate", nowPdf, false);

                            #region Write the (allowed) custom index fields
                                if (includeCustomProperties) {
                                    foreach (KeyValuePair<string, string> pair in indexFields) {
                                        string customPropertyName = pair.Key;
                                        if (allowedCustomProperties.Contains (customPropertyName) && !string.IsNullOrEmpty (pair.Value)) {
                                            // A custom field named like a standard Info key gets
                                            // '_' appended, so "Author" is written as /Author_ and
                                            // can't clash with the real Author entry; NameString
                                            // then escapes any characters that can't appear in a
                                            // PDF name.
                                            if (ReservedPropertyNames.Contains(customPropertyName)) {
                                                customPropertyName += "_";
                                            }
                                            WriteValue (NameString (customPropertyName), LiteralString (EncodingPdfText.GetBytes (pair.Value)));
                                        }
                                    }
                                }
                            #endregion

                            // Strips the standard keys written above from the old Info bytes and
                            // appends the rest, so other old entries such as Producer or earlier
                            // custom fields carry over.
                            WriteInfo (m_InfoObject);
                        WriteObjectFooter ();
                        #endregion

                        #region Metadata (not needed for PDF/KxP 32)
                            // Replaces the metadata stream under its old number only when the
                            // catalog had one and pdfKxp32 is off.
                            if (!pdfKxp32 && 0 != m_MetadataObjectNumber) {
                                WriteObjectHeader ("Metadata", m_MetadataObjectNumber);
                                    WriteValue ("Subtype", "XML");
                                    // The XMP date form: 2024-01-02T03:04:05+02:00, or Z at UTC.
                                    string nowXmlPdf = now.ToString ("yyyy-MM-ddTHH:mm:ss");
                                    if (0.0 > offSet.TotalMinutes) {
                                        nowXmlPdf += string.Format ("-{0:D2}:{1:D2}", Math.Abs ((int) offSet.TotalHours), Math.Abs (offSet.Minutes));
                                    } else if (0.0 < offSet.TotalMinutes) {
                                        nowXmlPdf += string.Format ("+{0:D2}:{1:D2}", (int) offSet.TotalHours, offSet.Minutes);
                                    } else {
                                        nowXmlPdf += "Z";
                                    }
                                    // The stream is Resource.Metadata1 encoded with the system
                                    // default code page, followed by Resource.Metadata2 encoded as
                                    // UTF-8 after its placeholders 0 to 7 are filled with the four
                                    // Info values, the date, a new GUID, 'B' or 'A' by pdfA1b, and
                                    // a fixed creator name.
                                    byte[] part1 = System.Text.Encoding.GetEncoding (0).GetBytes (Resource.Metadata1);
                                    string customProperties = string.Format (Resource.Metadata2, documentTitle, authorName, subject, keywords, nowXmlPdf, Guid.NewGuid(), pdfA1b ? 'B' : 'A', "DorreNia");
                                    byte[] part3 = System.Text.Encoding.UTF8.GetBytes (customProperties);
                                    byte[] streamData = new byte[part1.Length + part3.Length];
                                    part1.CopyTo (streamData, 0);
                                    part3.CopyTo (streamData, part1.Length);
                                    // Length is the byte count of both parts together, written
                                    // before WriteObjectFooter adds the data.
                                    WriteValue ("Length", streamData.Length);
                                WriteObjectFooter (streamData, m_MetadataObjectNumber);
                            }
                        #endregion

                        #region Create xrefs table
                            // Lists every object recorded in m_ObjectOffset during this instance's
                            // writes, grouped into runs of consecutive numbers as in the other
                            // writers.
                            int xrefPosition = (int) m_Output.Position;
                            WriteLine ("xref");
                            int subSectionOffset = 0;
                            int subSectionCount = 1;
                            for (int i = 1; i <= m_ObjectOffset.Count; i++) {
                                if (i == m_ObjectOffset.Count || m_ObjectOffset.Keys[i] != m_ObjectOffset.Keys[subSectionOffset] + subSectionCount) {
                                    // Write a table header: starting object number + section length:
                                    string tableHeader = string.Format ("{0} {1}", m_ObjectOffset.Keys[subSectionOffset], subSectionCount);
                                    WriteLine (tableHeader);
                                    // Write section:
                                    for (int j = subSectionOffset; j < i; j++) {
                                        #region Write one xref
                                            string tableEntry = string.Format ("{0:D10} 00000 n ", m_ObjectOffset.Values[j]);
                                            WriteLine (tableEntry);
                                        #endregion
                                    }
                                    subSectionOffset = i;
                                    subSectionCount = 1;
                                } else {
                                    subSectionCount++;
                                }
                            }
                        #endregion

                        WriteLine ("trailer");
                        WriteLine ("<<");
                        // This trailer now carries the Info number set above and the new ID.
                        WriteValue ("Size", m_NewObjectsCount + m_LastObjectNumber + 1);
                        WriteReference ("Root", m_CatalogObjectNumber);
                        WriteValue ("Prev", m_PrevXRefOffset);
                        if (0 < m_InfoObjectNumber) {
                            WriteReference ("Info", m_InfoObjectNumber);
                        }
                        if (!string.IsNullOrEmpty (m_DocumentId[0])) {
                            string documentId = string.Format ("[<{0}> <{1}>]", m_DocumentId[0], m_DocumentId[1]);
                            WriteValue ("ID", documentId, false);
                        }

                        WriteTrailer (m_TrailerObject);
                        WriteLine (">>");
                        WriteLine ("startxref");
                        WriteLine (xrefPosition);
                        WriteLine ("%%EOF");
        			}
    			}
            #endregion
        #endregion

		#region Internal services
			/// <summary>
			/// Reads the first 20 bytes and accepts only headers from %PDF-1.0 to %PDF-1.5; the
			/// version is taken from characters 5 to 7, for example "1.4".
			/// </summary>
			private Version ReadVersionNumber (BinaryReader reader, out int signatureOffset) {
				byte[] header = ReadBytes (reader, 0, 20);
				string ident = System.Text.Encoding.ASCII.GetString (header, 0, 8);
				signatureOffset = -1;
				if ("%PDF-1.0" == ident || "%PDF-1.1" == ident || "%PDF-1.2" == ident || "%PDF-1.3" == ident || "%PDF-1.4" == ident || "%PDF-1.5" == ident) {
					// A '%' at byte 9 followed by four bytes of 128 or more marks a binary comment
					// line right after the header and one end-of-line byte; only then is the
					// offset set to 9.
					if ((37 == header[9] && 128 <= header[10] && 128 <= header[11] && 128 <= header[12] && 128 <= header[13])) {
						signatureOffset = 9;
					}
					return new Version (ident.Substring (5, 3));
				} else {
					throw new InvalidPdfException ();
			 	}
		 	}
		#endregion

        #region PDF specific reading
            /// <summary>
            /// Reads the tail of the file to find the startxref offset, then follows the chain of
            /// xref sections through each trailer's Prev until it reaches 0. The trailer kept is
            /// the first one met, the newest. A section that starts with anything but the xref
            /// keyword makes SkipKey throw InvalidPdfException.
            /// </summary>
            private List<XRef> ReadXref (BinaryReader reader, out int prevXRefOffset, out PdfObject trailerDico) {
                List<XRef> result = new List<XRef> ();
                trailerDico = null;

                #region Read the last part of the document into a separate buffer
                    // The last 2000 bytes, or the whole file when it is shorter.
                    int maxTrailerLength = (2000 < reader.BaseStream.Length) ? 2000 : (int) reader.BaseStream.Length;
                    long bufferOffset = reader.BaseStream.Length - maxTrailerLength;
                    byte[] trailerBytes = ReadBytes (reader, bufferOffset, maxTrailerLength);
                #endregion

                #region Find end of frame
                    int offset = LastIndexOf (trailerBytes, "%%EOF");
                    // The last %%EOF must lie at least 200 bytes into the buffer, and the backward
                    // walk throws if it goes below byte 20.
                    if (200 <= offset) {
                        --offset;
                        // Steps back over the whitespace before %%EOF and then over the digits;
                        // for "startxref\r1234\r%%EOF" it ends on the CR before '1', so the digits
                        // between are parsed as 1234.
                        while (IsWhiteSpace (trailerBytes[offset])) {
                            if (20 > offset) {
                                throw new InvalidPdfException ();
                            } else {
                                --offset;
                            }
                        }
                        int end = offset;
                        while (true) {
                            if (20 > offset) {
                                throw new InvalidPdfException ();
                            }
                            if (!char.IsDigit ((char) trailerBytes[offset])) {
                                break;
                            }
                            --offset;
                        }
                        prevXRefOffset = Convert.ToInt32 (System.Text.Encoding.ASCII.GetString (trailerBytes, offset + 1, end - offset));
                    } else {
                        throw new InvalidPdfException ();
                    }
                #endregion

                int xrefOffset = prevXRefOffset;
                while (0 < xrefOffset) {
                    // Only the keyword and the first subsection header need to fit in these 100
                    // bytes.
                    byte[] xrefBytes = ReadBytes (reader, xrefOffset, 100);
                    int index = 0;
                    SkipKey (xrefBytes, ref index, "xref");

                    int xrefContentOffset = xrefOffset;
                    bool anotherSubSection;
                    do {
                        anotherSubSection = false;
                        int first = ReadInt (xrefBytes, ref index);
                        int count = ReadInt (xrefBytes, ref index);
                        SkipWhiteSpaces (xrefBytes, ref index);
                        // Turns the buffer index into a file offset; for a section at 5000
                        // starting "xref\r0 12\r", entries begin at 5010 and the next subsection
                        // or trailer at 5010 + 12 * 20 = 5250.
                        xrefContentOffset += index;
                        // Subsections with no entries are left out, so every XRef in the list
                        // covers at least one object.
                        if (0 < count) {
                            result.Add (new XRef (xrefContentOffset, first, count));                            
                        }
                        int next = xrefContentOffset + 20 * count;
                        xrefBytes = ReadBytes (reader, next, 1000);
                        index = 0;
                        // A trailer ends this section and its Prev, 0 when absent, picks the next
                        // section; any other text is read as another subsection header.
                        if (IsKey (xrefBytes, ref index, "trailer")) {
                            PdfObject trailer = ReadObject (xrefBytes, ref index);
                            xrefOffset = ReadDicoInt (trailer, "Prev", 0);
                            if (null == trailerDico) {
                                trailerDico = trailer;
                            }
                        } else {
                            anotherSubSection = true;
                            xrefContentOffset = next;
                        }
                    } while (anotherSubSection);
                }

                return result;
            }

            /// <summary>
            /// Reads up to 50000 bytes at the Pages object, checks its object and generation
            /// numbers, then walks Kids depth first, so pages come out in document order. A kid of
            /// type Pages recurses with generation 0, and a kid of any type other than Page or
            /// Pages throws InvalidPdfException.
            /// </summary>
            private List<int> ReadPageObjectNumbers (BinaryReader reader, IEnumerable<XRef> xrefTables, int pagesObjectNumber, int pagesGenerationNumber) {
                int objectOffset = ReadObjectOffset (reader, xrefTables, pagesObjectNumber);
                byte[] bytes = ReadBytes (reader, objectOffset, 50000);
                int index = 0;
                if ((pagesObjectNumber != ReadInt (bytes, ref index)) || (pagesGenerationNumber != ReadInt (bytes, ref index))) {
                    throw new InvalidPdfException ();
                }
                SkipKey (bytes, ref index, "obj");
                PdfObject dico = ReadObject (bytes, ref index, pagesGenerationNumber);

                List<int> pageObjectNumbers = new List<int> ();
                foreach (int referenceNumber in ReadDicoRefs (dico, "Kids")) {
                    string type = ReadDicoString (ReadObject (reader, m_XrefTables, referenceNumber), "Type");
                    switch (type) {
                        case "Page":
                            pageObjectNumbers.Add (referenceNumber);
                            break;

                        case "Pages":
                            pageObjectNumbers.AddRange (ReadPageObjectNumbers (reader, m_XrefTables, referenceNumber, 0));
                            break;

                        default:
                            throw new InvalidPdfException ();
                    }
                }
	            return pageObjectNumbers;
            }

            /// <summary>
            /// Only FlateDecode streams are accepted; any other filter throws, and a stream with no
            /// Filter key has already thrown in ReadDicoString.
            /// </summary>
            private static byte[] ReadPageContents (BinaryReader reader, long offset, string filter, int length) {
                if ("FlateDecode" == filter) {
                    return InflateStream (reader, offset, length);
                } else {
                    throw new InvalidPdfException ();
                }
            }

            /// <summary>
            /// Copies length raw bytes from offset into memory in chunks of up to 64 KB and
            /// inflates them; the loop counts down by the size requested, not by the bytes read.
            /// </summary>
            internal static byte[] InflateStream (BinaryReader reader, long offset, int length) {
                using (MemoryStream inputStream = new MemoryStream ()) {
                    byte[] buffer = new byte[65536];
                    reader.BaseStream.Position = offset;
                    while (0 < length) {
                        int todo = (length > buffer.Length) ? buffer.Length : length;
                        int done = reader.Read (buffer, 0, todo);
                        inputStream.Write (buffer, 0, done);
                        length -= todo;
                    }
                    return InflateStream (inputStream);
                }
            }

            internal static byte[] InflateStream (byte[] streamData) {
                 using (MemoryStream inputStream = new MemoryStream ()) {
                    inputStream.Write (streamData, 0, streamData.Length);
                    return InflateStream (inputStream);
                }
            }

            /// <summary>
            /// Skips the two-byte zlib header so DeflateStream sees raw deflate data; the checksum
            /// after the data isn't checked here.
            /// </summary>
            private static byte[] InflateStream (Stream stream) {
                byte[] outputBuffer = new byte[65536];
                #region Remove deflate header (first two bytes)
                    stream.Position = 2;
                #endregion
                using (MemoryStream outputStream = new MemoryStream ()) {
                    using (System.IO.Compression.DeflateStream deflateStream = new System.IO.Compression.DeflateStream (stream, System.IO.Compression.CompressionMode.Decompress)) {
                        int done;
                        while (0 < (done = deflateStream.Read (outputBuffer, 0, outputBuffer.Length))) {
                            outputStream.Write (outputBuffer, 0, done);
                        }
                    }
                    outputStream.Position = 0;
                    // Copies the decompressed data into an array of exactly the output length.
                    outputBuffer = new byte[outputStream.Length];
                    outputStream.Read (outputBuffer, 0, (int) outputStream.Length);
                }
                return outputBuffer;
            }

            /// <summary>
            /// Interprets a content stream with a small operand stack: names, numbers and strings
            /// are pushed, and each operator pops its operands by lowering stackCount. Tj and TJ
            /// add text to the current paragraph, and ET, TL, the apostrophe operator and a Tm that
            /// moves to a new line close it; only non-empty paragraphs are kept. Font names of the
            /// form F1 or F_1 load a ToUnicode map that changes the characters of every later
            /// string.
            /// </summary>
            private Paragraph[] ReadContentsText (byte[] bytes, PdfObject pageObject) {
                // Ten slots: a stream that keeps more than nine operands before an operator throws
                // IndexOutOfRangeException.
                object[] stack = new object[10];
                int stackCount = 0;
                bool isInArray = false;
                Paragraph paragraph = new Paragraph ();
                List<Paragraph> paragraphs = new List<Paragraph> ();
                char[] fontUnicode = null;
                int index = 0;
                while (true) {
                    if (!TrySkipWhiteSpaces (bytes, ref index)) {
                        return paragraphs.ToArray ();
                    }
                    // '/' starts a name; it is pushed as an operand, for example the font name
                    // before Tf.
                    if (47 == bytes[index]) {
                        index++;
                        string name = ReadString (bytes, ref index);
                        stack[stackCount] = name;
                        stackCount++;
                        if ((Regex.IsMatch (name, @"^F[0-9]+$")) || (Regex.IsMatch (name, @"^F_[0-9]+$"))) {
                            // TryGetValue sets fontUnicode to null when the name isn't cached, and
                            // it stays null unless a ToUnicode map is built below, so later
                            // strings are then kept as read.
                            if (!m_Unicodes.TryGetValue (name, out fontUnicode)) {
                                int resourcesObjectNumber;
                                // With an inline Resources dictionary, the number after its Font
                                // key is the font resource dictionary; otherwise the number after
                                // Resources is used. The entry for this font name there gives the
                                // font object.
                                PdfObject fontResourcesObject = ReadDicoDiko (pageObject, "Resources");
                                if (null != fontResourcesObject) {
                                    resourcesObjectNumber = ReadDicoInt (fontResourcesObject, "Font");
                                } else {
                                    resourcesObjectNumber = ReadDicoInt (pageObject, "Resources");
                                }
                                int fontObjectNumber = ReadDicoInt (ReadObject (m_Reader, m_XrefTables, resourcesObjectNumber), name);
                                // ToUnicode is optional; with noError set, a missing key gives an
                                // empty list and no map.
                                foreach (int referenceNumber in ReadDicoRefs (ReadObject (m_Reader, m_XrefTables, fontObjectNumber), "ToUnicode", true)) {
                                    PdfObject referenceObject = ReadObject (m_Reader, m_XrefTables, referenceNumber);
                                    string filter = ReadDicoString (referenceObject, "Filter");
                                    int length = ReadDicoValue (m_Reader, m_XrefTables, referenceObject, "Length");
                                    byte[] toUnicode = ReadPageContents (m_Reader, referenceObject.StreamOffset, filter, length);
                                    string s = System.Text.Encoding.ASCII.GetString (toUnicode);
                                    int start = s.IndexOf ("beginbfchar");
                                    int end = s.IndexOf ("endbfchar");
                                    fontUnicode = null;
                                    // Each bfchar block holds <source> <target> pairs; removing
                                    // line breaks, spaces and '<' and then splitting on '>' leaves
                                    // hex tokens in turn, so "<01> <0041>" becomes ["01","0041"]
                                    // and maps code 1 to 'A'. The map starts as identity for 256
                                    // codes, and a source of 256 or more throws.
                                    while ((-1 != start) && (-1 != end)) {
                                        if (null == fontUnicode) {
                                            fontUnicode = new char[256];
                                            for (int i = 0; i < fontUnicode.Length; i++) {
                                                fontUnicode[i] = (char) i;
                                            }
                                        }
                                        start += "beginbfchar".Length;
                                        string[] tokenPairs = s.Substring (start, end - start - 1).Replace ("\r", "").Replace ("\n", "").Replace (" ","").Replace ("<","").TrimEnd ('>').Split ('>');
                                        int tokenPairIndex = 0;
                                        while (tokenPairIndex < tokenPairs.Length) {
                                            int in1 = Convert.ToInt32 (tokenPairs[tokenPairIndex++], 16);
                                            int in2 = Convert.ToInt32 (tokenPairs[tokenPairIndex++], 16);
                                            if (0 > in1 || fontUnicode.Length <= in1) {
                                                throw new InvalidPdfException ();
                                            }
                                            fontUnicode[in1] = Convert.ToChar (in2);
                                        }
                                        // The next block is searched for after the current end
                                        // marker; 9 is the length of "endbfchar".
                                        start = s.IndexOf ("beginbfchar", end + 9);
                                        end = s.IndexOf ("endbfchar", end + 9);
                                    }
                                    // Only the first bfrange block is read.
                                    start = s.IndexOf ("beginbfrange");
                                    end = s.IndexOf ("endbfrange");
                                    if ((-1 != start) && (-1 != end)) {
                                        if (null == fontUnicode) {
                                            fontUnicode = new char[256];
                                            for (int i = 0; i < fontUnicode.Length; i++) {
                                                fontUnicode[i] = (char) i;
                                            }
                                        }
                                        start += "beginbfrange".Length;
                                        // Also turns ">]" into ">" so an array's end becomes an
                                        // ordinary separator; "<20> <21> [<0041> <0042>]" gives
                                        // ["20","21","[0041","0042"], where the leading '[' marks
                                        // the array form.
                                        string[] tokenPairs = s.Substring (start, end - start - 1).Replace ("\r", "").Replace ("\n", "").Replace (" ","").Replace ("<","").Replace (">]", ">").TrimEnd ('>').Split ('>');
                                        int tokenPairIndex = 0;
                                        while (tokenPairIndex < tokenPairs.Length) {
                                            int in1 = Convert.ToInt32 (tokenPairs[tokenPairIndex++], 16);
                                            int in2 = Convert.ToInt32 (tokenPairs[tokenPairIndex++], 16);
                                            // The range must lie inside the 256-entry map and a
                                            // target token must follow.
                                            if (0 > in1 || fontUnicode.Length <= in2 || tokenPairs.Length <= tokenPairIndex) {
                                                throw new InvalidPdfException ();
                                            }
                                            if ('[' == tokenPairs[tokenPairIndex][0]) {
                                                // Array form: one target per code, so 0x20 gets 'A'
                                                // and 0x21 gets 'B' in the example above.
                                                for (int i = in1; i <= in2; i++) {
                                                    if (tokenPairs.Length <= tokenPairIndex) {
                                                        throw new InvalidPdfException ();
                                                    }
                                                    string value = tokenPairs[tokenPairIndex++].Replace ("[", "");
                                                    fontUnicode[i] = Convert.ToChar (Convert.ToInt32 (value, 16));
                                                }
                                            } else {
                                                // Single-target form: consecutive codes get
                                                // consecutive characters; "<20> <22> <0041>" maps
                                                // 0x20 to 'A', 0x21 to 'B' and 0x22 to 'C'.
                                                int value = Convert.ToInt32 (tokenPairs[tokenPairIndex++], 16);
                                                for (int i = in1; i <= in2; i++) {
                                                    fontUnicode[i] = Convert.ToChar (value++);
                                                }
                                            }
                                        }
                                    }
                                    if (null != fontUnicode) {
                                        // Maps are cached by resource name only, so later lookups
                                        // of this name reuse the map without reading the font
                                        // again.
                                        m_Unicodes.Add (name, fontUnicode);
                                    }
                                }
                            }
                        }
                    } else if (60 == bytes[index]) {
                        // Reads an inline dictionary such as the property list of BDC and drops
                        // it; the decrement also pops the tag name pushed before it, so "/Span
                        // <<...>> BDC" leaves the stack as it was.
                        ReadObject(bytes, ref index);
                        stackCount--;
                    } else if (45 == bytes[index] || char.IsDigit ((char) bytes[index])) {
                        // Numbers inside an array, such as TJ spacing adjustments, are read and
                        // dropped; outside one they are pushed as floats.
                        if (isInArray) {
                            ReadSingle (bytes, ref index);
                        } else {
                            stack[stackCount] = ReadSingle (bytes, ref index);
                            stackCount++;
                        }
                    } else if (40 == bytes[index]) {
                        // Each character below 256 goes through the font's map, higher ones are
                        // kept, and NUL characters are dropped.
                        string text = ReadText (bytes, ref index);
                        if (null != fontUnicode) {
                            StringBuilder newText = new StringBuilder ();
                            foreach (char ch in text) {
                                if (0 != ch) {
                                    newText.Append ((ch < fontUnicode.Length) ? fontUnicode[ch] : ch);
                                }
                            }
                            text = newText.ToString ();
                        }

                        if (isInArray) {
                            // Inside an array the string is appended to the slot opened by '[', so
                            // all pieces of a TJ array join into one string.
                            stack[stackCount]  = stack[stackCount]?.ToString () + text;
                        } else {
                            stack[stackCount] = text;
                            stackCount++;
                        }
                    } else if (91 == bytes[index]) {
                        // The count goes up before the slot is filled, so the array lives at
                        // stack[stackCount]; with an empty stack, "[(Ab) -20 (c)] TJ" fills slot 1
                        // with "Abc", and TJ adds it and brings the count back to 0.
                        stackCount++;
                        stack[stackCount] = string.Empty;
                        isInArray = true;
                        ++index;
                    } else if (93 == bytes[index]) {
                        // Ends array mode; the joined string stays in its slot until TJ reads it.
                        isInArray = false;
                        ++index;
                    } else if (39 == bytes[index]) {
                        // The apostrophe operator closes the current paragraph and pops its one
                        // string operand.
                        if (0 != paragraph.Text.Length) {
                            paragraphs.Add ((Paragraph) paragraph);
                        }
                        paragraph = new Paragraph ();

                        stackCount--;
                        index++;
                    } else if (char.IsLetter ((char) bytes[index])) {
                        // Operator names are runs of letters, digits and underscores, so "T*" and
                        // "f*" are read as T and f, and those cases consume the '*'.
                        string token = ReadString (bytes, ref index);
                        switch (token) {
                            case "cm":      // PDF 1.7 Table 4.7 page 218 : Concatenate matrix to current transformation matrix
                                stackCount -= 6;
                                break;

                            case "cs":      // PDF 1.7 Table 4.2 page 208 : Set color space for nonstroking operations
                            case "q":       // PDF 1.7 Table 4.7 page 218 : Save graphics state
                            case "Q":       // PDF 1.7 Table 4.7 page 218 : Restore graphics state
                                break;

                            case "Do":      // PDF 1.7 Table 4.1 page 206 : Invoke named xobject
                                stackCount -= 1;
                                break;

                            case "f":       // PDF 1.7 Table 4.10 page 255 : Fill path using non-zero winding number
                                if (42 == bytes[index]) {
                                    ++index;
                                }
                                break;

                            case "g":       // PDF 1.7 Table 4.24 page 261 : Set gray level for nonstroking operations
                            case "G":       // PDF 1.7 Table 4.24 page 261 : Set gray level for stroking operations
                                stackCount -= 1;
                                break;

                            case "re":      // PDF 1.7 Table 4.9 page 235 : Append rectangle to current path
                                stackCount -= 4;
                                break;

                            case "rg":      // PDF 1.7 Table 4.24 page 261 : Set color for nonstroking operations
                            case "RG":      // PDF 1.7 Table 4.24 page 261 : Set color for stroking operations
                                stackCount -= 3;
                                break;

                            case "BDC":     // PDF 1.7 Table 32 page 640 : Begin marked-content sequence with property list
                            case "EMC":     // PDF 1.7 Table 32 page 640 : End marked-content sequence
                            case "BT":      // PDF 1.7 Table 5.1 page 398 : Begin text object
                                break;

                            case "ET":      // PDF 1.7 Table 5.4 page 398 : End text object
                                if (0 != paragraph.Text.Length) {
                                    paragraphs.Add (paragraph);
                                }
                                paragraph = new Paragraph ();
                                break;

                            case "T":       // PDF 1.7 Table 5.5 page 404 : Move to start of next text line
                                if (42 == bytes[index]) {
                                    ++index;
                                }
                                break;

                            case "TJ":      // PDF 1.7 Table 5.5 page 404 : Show one or more text with glyph positioning
                                // Reads the array slot and then lowers the count, matching how '['
                                // raised it before filling the slot.
                                paragraph.AddText((string) stack[stackCount]);
                                stackCount--;
                                break;

                            case "Tc":      // PDF 1.7 Table 5.2 page 399 : Set character spacing
                                stackCount -= 1;
                                break;

                            case "Td":      // PDF 1.7 Table 5.5 page 404 : Move text position
                            case "TD":      // PDF 1.7 Table 5.5 page 404 : Move text position and set leading
                                // The two operands set the paragraph's location as given; they
                                // aren't added to the current position.
                                paragraph.Location = new PointF ((float) stack[stackCount - 2], (float) stack[stackCount - 1]);
                                stackCount -= 2;
                                break;

                            case "Tf":      // PDF 1.7 Table 5.2 page 399 : Set text font and size
                                stackCount -= 2;
                                break;

                            case "Tj":      // PDF 1.7 Table 5.5 page 404 : Show text
                                stackCount -= 1;
                                // Pops first and then reads the popped slot, which holds the
                                // string just shown.
                                paragraph.AddText ((string) stack[stackCount]);
                                break;

                            case "TL":      // PDF 1.7 Table 5.5 page 404 : Set text leading
                                if (0 != paragraph.Text.Length) {
                                    paragraphs.Add (paragraph);
                                }
                                paragraph = new Paragraph ();
                                stackCount -= 1;
                                break;

                            case "Tm":      // PDF 1.7 Table 5.6 page 405 : Set text matrix and text line matrix
                                // The last two of Tm's six operands are the translation; they give
                                // the new line's position.
                                PointF location = new PointF ((float) stack[stackCount - 2], (float) stack[stackCount - 1]);
                                stackCount -= 6;
                                Paragraph emptyParagraph = new Paragraph ();
                                // A paragraph with no location yet just takes the new one. A new Y
                                // closes the paragraph and starts another: from (72, 700), "1 0 0
                                // 1 72 680 Tm" starts a paragraph at (72, 680), while "1 0 0 1 200
                                // 700 Tm" continues the same one and keeps its old location.
                                if ((emptyParagraph.Location != paragraph.Location)) {
                                    if (location.Y != paragraph.Location.Y) {
                                        if (0 != paragraph.Text.Length) {
                                            paragraphs.Add (paragraph);
                                        }
                                        paragraph = new Paragraph ();
                                    } else {
                                        break;
                                    }
                                }
                                paragraph.Location = location;
                                break;

                            case "Tr":      // PDF 1.7 Table 5.2 page 399 : Set text rendering mode
                                stackCount -= 1;
                                break;

                            case "Ts":      // PDF 1.7 Table 5.2 page 399 : Set text rise
                                stackCount -= 1;
                                break;

                            case "Tw":      // PDF 1.7 Table 5.2 page 399 : Set word spacing
                                stackCount -= 1;
                                break;

                            case "Tz":      // PDF 1.7 Table 5.2 page 399 : Set horizontal scaling
                                stackCount -= 1;
                                break;

                            default:
                                MessageBox.Show (string.Format ("Operator is not yet handled: {0}", token), "PdfReader");
                                // An operator takes all the operands before it.
                                stackCount = 0;
                                break;
                        }
                    } else {
                        // Any other byte ends the loop; the message below shows that byte before
                        // the paragraphs found so far are returned.
                        break;
                    }
                }
                MessageBox.Show (string.Format ("Unexpected item in page: {0}", (char) bytes[index]), "PdfReader");
                return paragraphs.ToArray ();
            }
        #endregion

        #region Stream I/O & parse services
            /// <summary>
            /// Returns raw bytes from the source file without decoding them, for example a stream's
            /// data at its StreamOffset.
            /// </summary>
            internal byte[] ReadStream (long offset, int length) {
                return ReadBytes (m_Reader, offset, length);
            }

            /// <summary>
            /// Clamps the count at the end of the file, so asking for 10000 bytes 100 bytes before
            /// the end returns 100; an offset equal to the file length returns an empty array. It
            /// also records the offset in m_LastOffset for ReadObject.
            /// </summary>
            private byte[] ReadBytes (BinaryReader reader, long offset, int count) {
                if (0 > offset || reader.BaseStream.Length < offset || 0 > count) {
                    throw new InvalidPdfException ();
                }
                int length = (reader.BaseStream.Length - offset <= count) ? (int) (reader.BaseStream.Length - offset) : count;
                m_LastOffset = offset;
                reader.BaseStream.Position = m_LastOffset;
                byte[] result = new byte[length];
                if (result.Length != reader.Read (result, 0, result.Length)) {
                    throw new InvalidPdfException ();
                }
                return result;
            }

            /// <summary>
            /// Searches from the end, so the last occurrence is found; an array shorter than the
            /// value returns -1.
            /// </summary>
            private static int LastIndexOf(byte[] array, string value) {
                byte[] byteValue = System.Text.Encoding.ASCII.GetBytes(value);
                for (int i = array.Length - value.Length; 0 <= i; i--) {
                    if (Match (array, i, byteValue)) {
                        return i;
                    }
                }
                return -1;
            }

            private static bool Match(byte[] array, int startIndex, byte[] value) {
                for (int i = 0; i < value.Length; i++) {
                    if (array[startIndex + i] != value[i]) {
                        return false;
                    }
                }
                return true;
            }

            private static bool IsWhiteSpace (byte value) {
                // The PDF whitespace set: NUL, tab, line feed, form feed, carriage return and
                // space.
                return (0 == value || 9 == value || 10 == value || 12 == value || 13 == value || 32 == value);
            }

            private static bool IsEol (byte value) {
                return (10 == value || 13 == value);
            }

            private static void SkipWhiteSpaces (byte[] bytes, ref int index) {
                if (!TrySkipWhiteSpaces (bytes, ref index)) {
                    throw new InvalidPdfException ();
                }
            }

            /// <summary>
            /// Leaves index on the first byte that is neither whitespace nor part of a '%' comment
            /// and returns true, or returns false when the data ends first; index must start inside
            /// the array.
            /// </summary>
            private static bool TrySkipWhiteSpaces (byte[] bytes, ref int index) {
                do {
                    if (37 == bytes[index]) {
                        // Skip the remainder of the comment
                        do {
                            if (++index >= bytes.Length) {
                                return false;
                            }
                        } while (!IsEol (bytes[index]));
                    }
                    if (!IsWhiteSpace (bytes[index])) {
                        return true;
                    }
                } while (++index < bytes.Length);
                return false;
            }

            /// <summary>
            /// At a '(' it moves past the matching ')', skipping nested pairs by recursion and the
            /// byte after each backslash; "(a(b)c)" is skipped as a whole. It returns false and
            /// leaves index unchanged when not at '('.
            /// </summary>
            private static bool SkipLiteralString(byte[] bytes, ref int index) {
                if (40 == bytes[index]) {
                    int length = 1;
                    do {
                        index += length;
                        if (index >= bytes.Length) {
                            throw new InvalidPdfException();
                        }
                        length = 1;
                        if (40 == bytes[index]) {
                            if (!SkipLiteralString(bytes, ref index)) {
                                return false;
                            }
                            length = 0;
                        } else if (92 == bytes[index]) {
                            index += 2;
                            length = 0;
                        }
                    } while (41 != bytes[index]);
                    ++index;
                    return true;
                } else {
                    return false;
                }
            }

            /// <summary>
            /// Reads an unsigned run of digits after any whitespace; no digits throws
            /// InvalidPdfException, and a value too large for int makes Convert throw
            /// OverflowException.
            /// </summary>
            internal static int ReadInt (byte[] bytes, ref int index) {
                SkipWhiteSpaces (bytes, ref index);
                int start = index;
                while (index < bytes.Length && char.IsDigit ((char) bytes[index])) {
                    index++;
                }
                if (start == index) {
                    throw new InvalidPdfException ();
                } else {
                    return Convert.ToInt32 (System.Text.Encoding.ASCII.GetString (bytes, start, index - start));
                }
            }

            internal static float ReadSingle (byte[] bytes, ref int index) {
                SkipWhiteSpaces (bytes, ref index);
                int start = index;
                // Accepts digits, '.' and '-' in any order and parses them with the invariant
                // culture, so "-12.5" gives -12.5 whatever the machine's locale.
                while (char.IsDigit ((char) bytes[index]) || 46 == bytes[index] || 45 == bytes[index]) {
                    ++index;
                }
                if (start == index) {
                    throw new InvalidPdfException ();
                } else {
                    return Convert.ToSingle (System.Text.Encoding.ASCII.GetString (bytes, start, index - start), System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            internal static string ReadString (byte[] bytes, ref int index) {
                SkipWhiteSpaces (bytes, ref index);
                int start = index;
                // A run of letters, digits and underscores; after the '/' of "/F1 12 Tf" it
                // returns "F1".
                while (index < bytes.Length && (char.IsLetterOrDigit ((char) bytes[index]) || 95 == bytes[index])) {
                    index++;
                }
                if (start == index) {
                    throw new InvalidPdfException ();
                } else {
                    return System.Text.Encoding.ASCII.GetString (bytes, start, index - start);
                }
            }

            /// <summary>
            /// Scans from the '(' to the first ')' not preceded by a backslash and hands that span,
            /// closing ')' included, to UnliteralString; "(A\)B)" gives "A)B".
            /// </summary>
            private static string ReadText (byte[] bytes, ref int index) {
                ++index;
                int start = index;
                while (true) {
                    switch ((char) bytes[index]) {
                        case ')':
                        {
                            ++index;
                            return UnliteralString (bytes, start, index - start);
                        }

                        case '\\':
                        {
                            ++index;
                            break;
                        }
                    }
                    ++index;
                }
            }

            /// <summary>
            /// Follows a reference entry of dico; a missing key returns an empty PdfObject and sets
            /// objectNumber to -1.
            /// </summary>
            private PdfObject ReadObject (BinaryReader reader, IEnumerable<XRef> xrefTables, PdfObject dico, string key, out int objectNumber) {
                int generationNumber;
                objectNumber = ReadDicoRef (dico, key, out generationNumber, -1);
                if (-1 != objectNumber) {
                    PdfObject result = ReadObject (reader, xrefTables, objectNumber, generationNumber);
                    return result;
                } else {
                    return new PdfObject ();
                }
            }

            private PdfObject ReadObject (BinaryReader reader, IEnumerable<XRef> xrefTables, int objectNumber, int generationNumber) {
                PdfObject result = ReadObject (reader, xrefTables, objectNumber);
                // A generation other than the one in the reference means the xref and the object
                // disagree, which throws.
                if (generationNumber != result.GenerationNumber) {
                    throw new InvalidPdfException ();
                }
                return result;
            }

            private PdfObject ReadObject (BinaryReader reader, IEnumerable<XRef> xrefTables, int objectNumber) {
                int objectOffset = ReadObjectOffset (reader, xrefTables, objectNumber);
                // The object's header and dictionary must fit in the first 10000 bytes at its xref
                // offset; stream data may extend beyond that.
                byte[] bytes = ReadBytes (reader, objectOffset, 10000);
                int index = 0;
                if (objectNumber != ReadInt (bytes, ref index)) {
                    throw new InvalidPdfException ();
                }
                int generationNumber = ReadInt (bytes, ref index);
                SkipKey (bytes, ref index, "obj");
                return ReadObject (bytes, ref index, generationNumber);
            }

            private PdfObject ReadObject(byte[] bytes, ref int index) {
                return ReadObject(bytes, ref index, -1);
            }

            private PdfObject ReadObject(byte[] bytes, ref int index, int generationNumber) {
                SkipWhiteSpaces (bytes, ref index);
                // Anything but '<<' is read as a plain integer object, such as an indirect Length
                // value; the digits must end before the buffer's last byte.
                if (60 != bytes[index] || 60 != bytes[index + 1]) {
                    // No dictionary object found, so a number/reference object is expected:
                    int first = index;
                    while (char.IsDigit((char) bytes[index])) {
                        if (++index >= bytes.Length - 1) {
                            throw new InvalidPdfException ();
                        }
                    }
                    if (first == index) {
                        throw new InvalidPdfException ();
                    }
                    byte[] raw = new byte [index - first];
                    Array.Copy (bytes, first, raw, 0, raw.Length);
                    return new PdfObject (generationNumber, Convert.ToInt32 (System.Text.Encoding.ASCII.GetString (raw)));
                } else {
                    index += 2;
                    SkipWhiteSpaces (bytes, ref index);
                    // The raw bytes run from the first non-white byte after '<<' to just before
                    // the closing '>>', so PdfObject.Bytes holds the dictionary's contents without
                    // its delimiters.
                    int start = index;
                    SkipDico (bytes, ref index);
                    byte[] raw = new byte[index - start];
                    Array.Copy (bytes, start, raw, 0, raw.Length);
                    index += 2;
                    SkipWhiteSpaces (bytes, ref index);

                    long offset = 0;
                    if (IsKey (bytes, ref index, "stream")) {
                        // The stream data starts after "stream" plus LF or CR LF; with
                        // m_LastOffset 5000 and CR LF at index 80, the data starts at 5082.
                        // Objects without a stream get offset 0.
                        if (10 == bytes[index]) {
                            offset = m_LastOffset + index + 1;
                        } else if (13 == bytes[index] && 10 == bytes[index + 1]) {
                            offset = m_LastOffset + index + 2;
                        } else {
                            throw new InvalidPdfException ();
                        }
                    }
                    return new PdfObject (generationNumber, raw, offset);
                }
            }

            /// <summary>
            /// Moves index onto the first '&gt;' of the '&gt;&gt;' that closes the current
            /// dictionary; nested dictionaries are skipped by recursion and literal strings as a
            /// whole, so '&gt;&gt;' inside a string doesn't end the scan. It starts by stepping
            /// past the byte at index.
            /// </summary>
            private static void SkipDico (byte[] bytes, ref int index) {
                do {
                    if (++index >= bytes.Length - 1) {
                        throw new InvalidPdfException ();
                    }
                    if (!TrySkipWhiteSpaces (bytes, ref index)) {
                        break;
                    }
                    if (SkipLiteralString (bytes, ref index)) {
                        // Steps back one byte because the loop advances again before it looks at
                        // the next one.
                        index--;
                    } else if (60 == bytes[index] && 60 == bytes[index + 1]) {
                        index += 2;
                        SkipWhiteSpaces (bytes, ref index);
                        SkipDico (bytes, ref index);
                        index += 2;
                    }
                } while (62 != bytes[index] || 62 != bytes[index + 1]);
            }

            private static PdfObject ReadDicoDico (PdfObject dico, string name) {
                // Returns the dictionary it was given; name isn't used.
                return dico;
            }

            /// <summary>
            /// Walks the top-level keys of dico and returns key's value as a new PdfObject only
            /// when that value is an inline dictionary, with generation -1 and no stream. A
            /// reference value is skipped, and the method then returns null.
            /// </summary>
            private static PdfObject ReadDicoDiko (PdfObject dico, string key) {
                byte[] bytesKey = System.Text.Encoding.ASCII.GetBytes ("/" + key);
                for (int i = 0; i < dico.Bytes.Length - bytesKey.Length; i++) {
                    SkipWhiteSpaces (dico.Bytes, ref i);
                    if (47 != dico.Bytes[i]) {
                        throw new InvalidPdfException ();
                    }
                    i++;
                    string name = ReadString (dico.Bytes, ref i);
                    SkipWhiteSpaces (dico.Bytes, ref i);

                    switch ((char) dico.Bytes[i]) {
                        case ')':
                        case '*':
                        case '+':
                        case ',':
                        case '-':
                        case '.':
                        case ':':
                        case ';':
                            continue;

                        // Values are skipped by their first byte: arrays up to ']', names and
                        // numbers up to the next '/', literal strings up to ')', and dictionaries
                        // by SkipDico.
                        case '[':
                            ++i;
                            while ((i < dico.Bytes.Length) && (93 != dico.Bytes[i])) {
                                ++i;
                            }
                            continue;

                        case '/':
                        case '0':
                        case '1':
                        case '2':
                        case '3':
                        case '4':
                        case '5':
                        case '6':
                        case '7':
                        case '8':
                        case '9':
                            ++i;
                            while ((i < dico.Bytes.Length) && (47 != dico.Bytes[i])) {
                                ++i;
                            }
                            --i;
                            continue;
                        
                        case '(':
                            while ((i < dico.Bytes.Length) && (41 != dico.Bytes[i])) {
                                ++i;
                            }
                            continue;

                        case '<':
                            // The returned bytes run from just after '<<' up to the closing '>>',
                            // matching the layout ReadObject gives a dictionary.
                            int start = i + 2;
                            SkipDico (dico.Bytes, ref i);
                            if (name == key) {
                                byte[] bytes = new byte [i - start];
                                Array.Copy (dico.Bytes, start, bytes, 0, bytes.Length);
                                return new PdfObject (-1, bytes, 0);
                            }
                            continue;

                        default:
                            continue;
                    }
                }
                return null;
            }

            /// <summary>
            /// Collects ImK0, ImK1 and so on for as long as each key resolves to a reference; with
            /// ImK0 and ImK1 present and ImK2 missing, the exception from ImK2 ends the loop with
            /// two names. The loop also stops after a key whose first reference is at least
            /// ObjectCount minus one.
            /// </summary>
            private string[] ReadDicoKeys (PdfObject dico) {
                List<string> result = new List<string> ();
                for (int i = 0; ; i++) {
                    try {
                        string name = "ImK" + i.ToString ();
                        List<int> refs = ReadDicoRefs (dico, name);
                        result.Add (name);
                        if (ObjectCount - 1 <= refs[0]) {
                            break;
                        }
                    } catch (Exception)  {
                        break;
                    }
                }
                return result.ToArray ();
            }

            private static int ReadDicoInt (PdfObject dico, string key) {
                byte[] bytesKey = System.Text.Encoding.ASCII.GetBytes ("/" + key);
                return ReadDicoInt (dico.Bytes, bytesKey);
            }

            internal static int ReadDicoInt (byte[] dicoBytes, string key) {
                byte[] bytesKey = System.Text.Encoding.ASCII.GetBytes("/" + key);
                return ReadDicoInt(dicoBytes, bytesKey);
            }

            /// <summary>
            /// Checks each position for "/key", with IsKey skipping whitespace first, and reads the
            /// integer after the first hit; only the key's own bytes are compared, so a longer key
            /// that starts with them also matches. Throws when no hit is found.
            /// </summary>
            private static int ReadDicoInt (byte[] dicoBytes, byte[] keyBytes) {
                for (int i = 0; i < dicoBytes.Length - keyBytes.Length; i++) {
                    if (IsKey (dicoBytes, ref i, keyBytes)) {
                        return ReadInt (dicoBytes, ref i);
                    }
                }
                throw new InvalidPdfException ();
            }

            /// <summary>
            /// Any exception, including a missing key, gives defaultValue.
            /// </summary>
            private static int ReadDicoInt (PdfObject dico, string key, int defaultValue) {
                try {
                    return ReadDicoInt (dico, key);
                } catch (Exception) {
                    return defaultValue;
                }
            }

            /// <summary>
            /// Reads the object and generation numbers after the key, as in "/Pages 3 0 R"; the R
            /// itself isn't checked.
            /// </summary>
            private static int ReadDicoRef (PdfObject dico, string key, out int generationNumber) {
                byte[] bytesKey = System.Text.Encoding.ASCII.GetBytes ("/" + key);
                for (int i = 0; i < dico.Bytes.Length - key.Length; i++) {
                    if (IsKey (dico.Bytes, ref i, bytesKey)) {
                        int objectNumber = ReadInt (dico.Bytes, ref i);
                        generationNumber = ReadInt (dico.Bytes, ref i);
                        return objectNumber;
                    }
                }
                throw new InvalidPdfException ();
            }

            /// <summary>
            /// On failure it returns defaultValue and sets the generation to 0.
            /// </summary>
            private static int ReadDicoRef (PdfObject dico, string key, out int generationNumber, int defaultValue) {
                try {
                    return ReadDicoRef (dico, key, out generationNumber);
                } catch (Exception) {
                    generationNumber = 0;
                    return defaultValue;
                }
            }

            private static List<int> ReadDicoRefs (PdfObject dico, string key) {
                return ReadDicoRefs (dico, key, false);
            }

            /// <summary>
            /// Reads a single reference or a bracketed array of them after the key, so "/Kids [3 0
            /// R 7 0 R]" gives [3, 7]. Despite its name, isOptional records whether an array is
            /// present. A missing key gives an empty list when noError is set and throws
            /// InvalidPdfException otherwise.
            /// </summary>
            private static List<int> ReadDicoRefs (PdfObject dico, string key, bool noError) {
                byte[] bytesKey = System.Text.Encoding.ASCII.GetBytes("/" + key);
                for (int i = 0; i < dico.Bytes.Length - key.Length; i++) {
                    SkipWhiteSpaces (dico.Bytes, ref i);
                    if (IsKey (dico.Bytes, ref i, bytesKey)) {
                        SkipWhiteSpaces (dico.Bytes, ref i);
                        List<int> objectNumbers = new List<int> ();
                        bool isOptional = IsKey (dico.Bytes, ref i, "[");
                        do {
                            int objectNumber = ReadInt (dico.Bytes, ref i);
                            ReadInt(dico.Bytes, ref i);
                            objectNumbers.Add (objectNumber);
                            SkipKey(dico.Bytes, ref i, "R");
                        } while (isOptional && !IsKey (dico.Bytes, ref i, "]"));
                        return objectNumbers;
                    }
                }
                if (noError) {
                    return new List<int> ();
                }
                throw new InvalidPdfException ();
            }

            /// <summary>
            /// Returns the integer after the key, or, when another integer follows it as in
            /// "/Length 12 0 R", the value of object 12. A missing second integer or a failed read
            /// of the referenced object falls back to the first number, so "/Length 1234" gives
            /// 1234.
            /// </summary>
            private int ReadDicoValue (BinaryReader reader, IEnumerable<XRef> xrefTables, PdfObject dico, string key) {
                byte[] bytesKey = System.Text.Encoding.ASCII.GetBytes("/" + key);
                for (int i = 0; i < dico.Bytes.Length - key.Length; i++) {
                    if (IsKey (dico.Bytes, ref i, bytesKey)) {
                        int first = ReadInt (dico.Bytes, ref i);
                        try {
                            int generationNumber = ReadInt(dico.Bytes, ref i);
                            return ReadObject (reader, xrefTables, first, generationNumber).Value;
                        } catch (Exception) {
                            return first;
                        }
                    }
                }
                throw new InvalidPdfException ();
            }

            /// <summary>
            /// Returns the first name after the key, skipping one '[' so "/Filter [/FlateDecode]"
            /// gives FlateDecode; a value that isn't a name throws InvalidPdfException, the same as
            /// a missing key.
            /// </summary>
            private static string ReadDicoString (PdfObject dico, string key) {
                byte[] bytesKey = System.Text.Encoding.ASCII.GetBytes("/" + key);
                for (int i = 0; i < dico.Bytes.Length - key.Length; i++) {
                    if (IsKey (dico.Bytes, ref i, bytesKey)) {
                        SkipWhiteSpaces (dico.Bytes, ref i);
                        if (91 == dico.Bytes[i]) {
                            ++i;
                        }
                        if (47 != dico.Bytes[i]) {
                            break;
                        }
                        i++;
                        return ReadString (dico.Bytes, ref i);
                    }
                }
                throw new InvalidPdfException ();
            }

            /// <summary>
            /// Looks in each subsection covering the number and reads its 20-byte entry, whose byte
            /// 17 is the type letter; the first in-use entry wins, and since newer sections come
            /// first, that is the latest revision. Free entries are passed over and older sections
            /// searched.
            /// </summary>
            private int ReadObjectOffset (BinaryReader reader, IEnumerable<XRef> xrefTables, int objectNumber) {
                foreach (XRef table in xrefTables) {
                    if (table.First <= objectNumber && objectNumber < table.First + table.Count) {
                        byte[] bytes = ReadBytes (reader, table.Offset + 20 * (objectNumber - table.First), 20);
                        if ('n' == bytes[17]) {  // 'n' for "In use" 
                            return Convert.ToInt32 (System.Text.Encoding.ASCII.GetString (bytes, 0, 10));
                        }
                    }
                }
                throw new InvalidPdfException ();
            }

            internal static void SkipKey (byte[] bytes, ref int index, string tokenName) {
                if (!IsKey (bytes, ref index, tokenName)) {
                    throw new InvalidPdfException ();
                }
            }

            private static bool IsKey (byte[] bytes, ref int index, string key) {
                byte[] keyBytes = System.Text.Encoding.ASCII.GetBytes (key);
                return IsKey (bytes, ref index, keyBytes);
            }

            /// <summary>
            /// Skips whitespace first, and that skip is kept even when the match fails; on a match
            /// index moves past the key. Running out of bytes returns false, while whitespace
            /// running to the end of the array makes SkipWhiteSpaces throw.
            /// </summary>
            internal static bool IsKey (byte[] bytes, ref int index, byte[] keyBytes) {
                SkipWhiteSpaces (bytes, ref index);
                for (int i = 0; i < keyBytes.Length; i++) {
                    if (index + i >= bytes.Length) {
                        return false;
                    }
                    if (keyBytes[i] != bytes[index + i]) {
                        return false;
                    }
                }
                index += keyBytes.Length;
                return true;
            }
        #endregion

        #region Unit test services
            /// <summary>
            /// Turns the body of a literal string into text: unescaped parentheses are dropped, the
            /// escapes n, r, t, b and f become control characters, and an escaped parenthesis or
            /// backslash becomes itself. A backslash followed by digits reads up to three of them
            /// as octal, so "\101" gives 'A'. Any other escape shows a message and adds nothing.
            /// </summary>
            internal static string UnliteralString (byte[] bytes, int index, int length) {
                StringBuilder result = new StringBuilder();
                for (int i = index; i < index + length; ++i) {
                    char ch = (char) bytes[i];
                    if ('(' == ch || ')' == ch) {
                        continue;
                    }
                    if ('\\' == ch) {
                        ++i;
                        switch ((char) bytes[i]) {
                            case 'n':
                                result.Append('\n');
                                break;

                            case 'r':
                                result.Append('\r');
                                break;

                            case 't':
                                result.Append('\t');
                                break;

                            case 'b':
                                result.Append('\b');
                                break;

                            case 'f':
                                result.Append('\f');
                                break;

                            case '(':
                            case ')':
                            case '\\':
                                result.Append((char) bytes[i]);
                                break;

                            case '0':
                            case '1':
                            case '2':
                            case '3':
                            case '4':
                            case '5':
                            case '6':
                            case '7':
                            case '8':
                            case '9':
                                string octal = new string((char) bytes[i], 1);
                                for (int j = 2; j <= 3; j++) {
                                    if (char.IsDigit((char) bytes[i + 1])) {
                                        ++i;
                                        octal += new string((char) bytes[i], 1);
                                    }
                                }
                                result.Append((char) Convert.ToInt32(octal, 8));
                                break;

                            default:
                                MessageBox.Show (string.Format ("Literal is not yet handled: {0}", (char) bytes[i]), "PdfReader");
                                break;
                        }
                    } else {
                        result.Append((char) bytes[i]);
                    }
                }

                return result.ToString();
            }
        #endregion

        /// <summary>
        /// Asks WMI for the primary operating system's LastBootUpTime and converts its DMTF string
        /// to a DateTime; it throws when the query returns no result. Its only use here is as part
        /// of the document ID hash input.
        /// </summary>
        public DateTime BootUpTime () {
            try {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher (new SelectQuery ("SELECT LastBootUpTime FROM Win32_OperatingSystem WHERE Primary='true'")))
                using (ManagementObjectCollection operatingSystems = searcher.Get ()) {
                    foreach (ManagementObject operatingSystem in operatingSystems) {
                        using (operatingSystem) {
                            return ManagementDateTimeConverter.ToDateTime (operatingSystem.Properties["LastBootUpTime"].Value.ToString ());
                        }
                    }
                }
            }
            // Mono has no WMI: the boot time then comes from the milliseconds since the system started.
            catch (NotImplementedException) { return DateTime.Now.AddMilliseconds (-Environment.TickCount); }
            throw new Exception ("Can't find BootUp time.");
        }

        #region Patching services
            /// <summary>
            /// Encodes the value as UTF-8 and keeps printable ASCII bytes other than the PDF
            /// delimiters and '#'; every other byte becomes '#' plus two hex digits, so "Doc No"
            /// becomes "Doc#20No".
            /// </summary>
            internal static string NameString (string value) {
                // PDF 1.7 page 53: Name Objects: http://partners.adobe.com/public/developer/en/pdf/PDFReference16.pdf
                // hex digits shall be converted to the 8-bit heximal character code they represent;
                // the delimiters and '#' are written that way too.
                byte[] utf8 = System.Text.Encoding.UTF8.GetBytes(value);
                StringBuilder result = new StringBuilder();
                foreach (byte code in utf8) {
                    if (33 <= code && code <= 126 && 0 > "#%()/<>[]{}".IndexOf((char) code)) {
                        result.Append((char) code);
                    } else {
                        result.Append(string.Format("#{0:X2}", code));
                    }
                }
                return result.ToString();
            }

            /// <summary>
            /// Wraps the bytes in parentheses, writes line feed, carriage return, tab, backspace
            /// and form feed as backslash escapes, and puts a backslash before '(', ')' and '\';
            /// "a(b)" plus a line feed becomes "(a\(b\)\n)". All other bytes, non-ASCII included,
            /// are copied as they are.
            /// </summary>
            internal static byte[] LiteralString (IEnumerable<byte> value) {
                // PDF 1.7 page 53: Name Objects: http://partners.adobe.com/public/developer/en/pdf/PDFReference16.pdf
                // left parenthesis and right parenthesis shall be preceded by the REVERSE DIAGONAL (5Ch)
                List<byte> result = new List<byte> ();
                result.Add ((byte) '(');
                foreach (byte code in value) {
                    switch (code) {
                        case 10:
                            result.Add ((byte) 0x5C);
                            result.Add ((byte) 'n');
                            break;
                        case 13:
                            result.Add ((byte) 0x5C);
                            result.Add ((byte) 'r');
                            break;
                        case 9:
                            result.Add ((byte) 0x5C);
                            result.Add ((byte) 't');
                            break;
                        case 8:
                            result.Add ((byte) 0x5C);
                            result.Add ((byte) 'b');
                            break;
                        case 12:
                            result.Add ((byte) 0x5C);
                            result.Add ((byte) 'f');
                            break;

                        case (int) '(' :
                        case (int) ')' :
                        case (int) '\\':
                            result.Add ((byte) 0x5C);
                            result.Add (code);
                            break;

                        default:
                            result.Add (code);
                            break;
                    }
                }
                result.Add ((byte) 41);
                return result.ToArray ();
            }

            private void Write (byte[] data) {
                m_Output.Write (data, 0, data.Length);
            }

            private void Write (string value) {
                Write (System.Text.Encoding.ASCII.GetBytes (value));
            }

            /// <summary>
            /// Every line written here ends with a single CR, which PDF accepts as an end of line.
            /// </summary>
            private void WriteLine (byte[] value) {
                Write (value);
                Write (System.Text.Encoding.ASCII.GetBytes ("\r"));
            }

            private void WriteLine (string value) {
                Write (System.Text.Encoding.ASCII.GetBytes (value));
                Write (System.Text.Encoding.ASCII.GetBytes ("\r"));
            }

            private void WriteLine (int value) {
                string result = string.Format ("{0}", value);
                WriteLine (result);
            }

            /// <summary>
            /// A number of 0 or less gets a new number from NewObject. The offset is recorded
            /// before the header is written, so the xref points at "N 0 obj". The generation
            /// written is always 0, and recording a number a second time makes SortedList.Add throw
            /// ArgumentException.
            /// </summary>
            private int WriteObjectHeader (string objectName, int objectNumber) {
                if (0 >= objectNumber) {
                    objectNumber = NewObject ();
                }
                m_ObjectOffset.Add (objectNumber, m_Output.Position);
                string objectHeader = string.Format("{0} 0 obj\r<<\r", objectNumber);
                Write (objectHeader);
                if (!string.IsNullOrEmpty (objectName)) {
                    WriteValue ("Type", objectName);
                }
                return objectNumber;
            }

            private void WriteObjectFooter() {
                WriteLine(">>");
                WriteLine("endobj");
            }

            /// <summary>
            /// Writes CR LF after "stream" so the data starts right after the line break; the
            /// caller must already have written a Length equal to streamData's byte count.
            /// </summary>
            private void WriteObjectFooter(byte[] streamData, int objectNumber) {
                WriteLine(">>");
                Write("stream\r\n");
                Write(streamData);
                WriteLine("\rendstream");
                WriteLine("endobj");
            }

            /// <summary>
            /// Strips the keys the new catalog has just written, then copies the rest of the old
            /// catalog's contents; the header and footer supply the '&lt;&lt;' and '&gt;&gt;' that
            /// the stored bytes lack.
            /// </summary>
            private void WriteCatalog(PdfObject dico) {
                ClearDicoEntry (dico, "Type", EntryType.Name);
                ClearDicoEntry (dico, "Pages", EntryType.Reference);
                ClearDicoEntry (dico, "ViewerPreferences", EntryType.Dico);
                ClearDicoEntry (dico, "PageLayout", EntryType.Name);
                ClearDicoEntry (dico, "PageMode", EntryType.Name);
                ClearDicoEntry (dico, "Outlines", EntryType.Reference);
                ClearDicoEntry (dico, "OpenAction", EntryType.Name);
                Write(dico.Bytes);
            }

            private void WriteInfo (PdfObject dico) {
                ClearDicoEntry (dico, "Title", EntryType.String);
                ClearDicoEntry (dico, "Author", EntryType.String);
                ClearDicoEntry (dico, "Subject", EntryType.String);
                ClearDicoEntry (dico, "Keywords", EntryType.String);
                ClearDicoEntry (dico, "Creator", EntryType.String);
                ClearDicoEntry (dico, "CreationDate", EntryType.Date);
                ClearDicoEntry (dico, "ModDate", EntryType.Date);
                Write(dico.Bytes);
            }

            /// <summary>
            /// The ID array is removed as well, since UpdateSettings may write a new one; the
            /// remaining old trailer entries are copied after the new ones.
            /// </summary>
            private void WriteTrailer (PdfObject dico) {
                ClearDicoEntry (dico, "Size", EntryType.Integer);
                ClearDicoEntry (dico, "Prev", EntryType.Integer);
                ClearDicoEntry (dico, "Root", EntryType.Reference);
                ClearDicoEntry (dico, "Info", EntryType.Reference);
                ClearDicoEntry (dico, "ID", EntryType.Array);
                Write(dico.Bytes);
            }

            private static void ClearDicoEntry(PdfObject dico, string key, EntryType entryType) {
                ClearDicoEntry (ref dico.Bytes, key, entryType);
            }

            /// <summary>
            /// Finds the first top-level "/key", stepping over literal strings, and removes the key
            /// and its value by shifting the later bytes left and shrinking the array; a missing
            /// key leaves it as it was. For "/Type /Catalog /Pages 2 0 R", removing Type as a Name
            /// leaves "/Pages 2 0 R".
            /// </summary>
            internal static void ClearDicoEntry(ref byte[] dicoBytes, string key, EntryType entryType) {
                byte[] bytesKey = System.Text.Encoding.ASCII.GetBytes("/" + key);
                for (int i = 0; i < dicoBytes.Length - key.Length; i++) {
                    if (!TrySkipWhiteSpaces (dicoBytes, ref i)) {
                        break;
                    }
                    if (SkipLiteralString (dicoBytes, ref i)) {
                        i--;
                        continue;
                    }
                    int start = i;
                    if (IsKey (dicoBytes, ref i, bytesKey)) {
                        switch (entryType) {
                            // A dictionary value is removed through its closing '>>'; a reference
                            // in its place is removed up to the next '/'.
                            case EntryType.Dico:
                                // A dictionary up to its >>, read as ReadObject reads one; a
                                // reference ends at the next key, as below.
                                SkipWhiteSpaces (dicoBytes, ref i);
                                if (60 == dicoBytes[i] && 60 == dicoBytes[i + 1]) {
                                    i += 2;
                                    SkipWhiteSpaces (dicoBytes, ref i);
                                    SkipDico (dicoBytes, ref i);
                                    i += 2;
                                } else {
                                    while ((i < dicoBytes.Length) && (47 != dicoBytes[i])) {
                                        ++i;
                                    }
                                }
                                break;

                            // Steps past '[' and over up to two literal-string elements so a ']'
                            // inside them isn't taken as the end, then removes through the closing
                            // ']'.
                            case EntryType.Array:
                                SkipWhiteSpaces (dicoBytes, ref i);
                                ++i;
                                SkipWhiteSpaces (dicoBytes, ref i);
                                if (SkipLiteralString (dicoBytes, ref i)) {
                                    SkipWhiteSpaces (dicoBytes, ref i);
                                    SkipLiteralString (dicoBytes, ref i);
                                }
                                while ((i < dicoBytes.Length) && (93 != dicoBytes[i])) {
                                    ++i;
                                }
                                ++i;
                                break;

                            case EntryType.Date:
                            case EntryType.Integer:
                            case EntryType.Reference:
                                // These values hold no '/', so they end where the next key starts,
                                // or at the end of the bytes for the last entry.
                                while ((i < dicoBytes.Length) && (47 != dicoBytes[i])) {
                                    ++i;
                                }
                                break;

                            case EntryType.Name:
                                // The value is itself a name, so the scan passes its leading '/'
                                // and stops at the following key; "/PageMode /UseNone /Pages"
                                // loses "/PageMode /UseNone ".
                                while ((i < dicoBytes.Length) && (47 != dicoBytes[i])) {
                                    ++i;
                                }
                                ++i;
                                while ((i < dicoBytes.Length) && (47 != dicoBytes[i])) {
                                    ++i;
                                }
                                break;

                            case EntryType.String:
                                // Literal strings are skipped whole, so "/Title (a/b) /Author"
                                // loses "/Title (a/b) " and not just "/Title (a".
                                while ((i < dicoBytes.Length) && (47 != dicoBytes[i])) {
                                    SkipLiteralString (dicoBytes, ref i);
                                    ++i;
                                }
                                break;
                        }
                        int length = i - start;
                        for (int j = i; j < dicoBytes.Length; j++) {
                            dicoBytes[j - length] = dicoBytes[j];
                        }
                        Array.Resize<byte> (ref dicoBytes, dicoBytes.Length - length);
                        return;
                    }
                }
            }

            /// <summary>
            /// Starts a nested dictionary under the given key; WriteDicoFooter closes it.
            /// </summary>
            private void WriteDicoHeader(string dicoName) {
                string dicoHeader = string.Format ("/{0}\r<<\r", dicoName);
                Write (dicoHeader);
            }

            private void WriteDicoFooter() {
                WriteLine (">>");
            }

            /// <summary>
            /// Allocates a new object number and writes a reference to it; the caller must later
            /// write an object under that number, or the reference points at nothing.
            /// </summary>
            private int WriteReference (string objectName) {
                int objectNumber = NewObject ();
                string reference = string.Format ("/{0} {1} 0 R\r", objectName, objectNumber);
                Write(reference);
                return objectNumber;
            }

            private void WriteReference (string objectName, int referenceNumber) {
                string reference = string.Format ("/{0} {1} 0 R\r", objectName, referenceNumber);
                Write(reference);
            }

            private void WriteValue (string key, string value) {
                WriteValue (key, value, true);
            }

            private void WriteValue (string key, string value, bool slash) {
                // With slash set the value is written as a name, "/PageMode /UseNone"; without it
                // the value is written as it stands, for arrays, booleans and dates.
                string keyValue = string.Format ("/{0} {1}{2}\r", key, slash ? "/" : "", value);
                Write (keyValue);
            }

            private void WriteValue (string key, int value) {
                string keyValue = string.Format ("/{0} {1}\r", key, value);
                Write (keyValue);
            }

            /// <summary>
            /// Writes the key followed by raw bytes, such as the output of LiteralString, and ends
            /// the line.
            /// </summary>
            private void WriteValue (string key, byte[] value) {
                string keyValue = string.Format ("/{0} ", key);
                Write (keyValue);
                WriteLine (value);
            }

            private int NewObject () {
                // Numbers continue past the source's highest one: with m_LastObjectNumber 40 the
                // calls return 41, 42 and so on, and the counter is never reset within an
                // instance.
                return ++m_NewObjectsCount + m_LastObjectNumber;
            }

            /// <summary>
            /// Standard Info keys; a custom field with one of these names is written with '_'
            /// appended so it can't replace the standard entry.
            /// </summary>
            private static readonly List<string> ReservedPropertyNames = new List<string>() { 
                "Author",
                "Keywords",
                "CreationDate",
                "Creator",
                "ModDate",
                "Producer",
                "Subject",
                "Title",
                "Trapped"};
        #endregion
	}
}
