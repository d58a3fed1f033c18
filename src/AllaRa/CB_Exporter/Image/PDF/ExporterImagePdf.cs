/*
 * Exports a batch's document images to PDF, either one file per document or one file for the whole
 * batch. StartBatch resets the per-batch state and picks the converter from the settings' flavour
 * GUID: the password-protected writer, a pair of converters where one receives the other's
 * settings with compliance forced to PDF/A-1a, or the exporter whose Id matches. When StartBatch
 * receives a non-empty image file name, Document only collects pages, bookmarks and the first
 * index fields, and EndBatch converts them once. Otherwise each Document call converts straight
 * away. Settings must be deserialized before StartBatch, which must run before Document and
 * EndBatch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Timers;
using System.Xml;

// GALRANIA ExporterImagePdf
// Implements ICBExporterImage.
using GALRANIA.Common;
using GALRANIA.Common.PdfLib;

namespace AllaRa.CB_Exporter.Image.PDF
{
    /// <summary>
    /// Summary description for GALRANIA Exporter Image PDF.
    /// </summary>
    internal class ExporterImagePdf : ICBExporterImage
    {
        #region Private Members
        /// <summary>
        /// A non-empty value selects whole-batch mode in Document and EndBatch; it is also the
        /// final output path in that mode.
        /// </summary>
        private string m_ImageFileName;
        /// <summary>
        /// The converter writes here first; the file is then moved onto m_ImageFileName when the
        /// two paths differ.
        /// </summary>
        private string m_ImageTempFileName;
        private PdfSettings m_Settings;
        /// <summary>
        /// Chosen in StartBatch; it may be an ExporterImageProtectedPdf, which Document and
        /// EndBatch detect with a cast so they can call its four-argument Convert.
        /// </summary>
        private Kofax.Eclipse.Base.IDocumentOutputConverter m_DocumentConverter;
        /// <summary>
        /// True when the KXP 32 image PDF flavour is selected and ExpressVer() does not report
        /// "3.1"; forwarded to Pdf.Patch.
        /// </summary>
        private bool m_PdfKxp32;
        /// <summary>
        /// Collects the pages of every non-empty document in whole-batch mode; EndBatch converts it
        /// in one call.
        /// </summary>
        private BatchDocument m_WholeBatch;
        /// <summary>
        /// Each bookmark records the page count of m_WholeBatch at the moment its document was
        /// appended.
        /// </summary>
        private List<Bookmark> m_Bookmarks;
        /// <summary>
        /// Holds the index fields of the first document seen in the batch; later documents do not
        /// replace them.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> m_IndexFields;
        /// <summary>
        /// True only when the matched converter's serialized settings have PDFACompliance set to
        /// PCM_Pdfa_1b; forwarded to Pdf.Patch.
        /// </summary>
        private bool m_PdfA1b;
        #endregion

        #region ICBExporter Interface
        public string StringId
        {
            get { return "ImagePDF"; }
        }

        public System.Guid Id
        {
            // A new Guid is built on each call, but every call yields an equal value, so Equals
            // comparisons work.
            get { return new System.Guid("{C54A0141-B5B4-4b8f-A31B-3885473ABD94}"); }
        }

        public override string ToString()
        {
            return @"PDF - Portable Document Format";
        }

        public DataType DataType
        {
            get { return DataType.Image; }
        }

        public string DefaultExtension
        {
            get { return @".PDF"; }
        }

        public bool IsCustomizable
        {
            get { return true; }
        }

        public void DeserializeSettings(Stream input)
        {
            // Replaces the whole settings object; StartBatch reads m_Settings.Flavour, so this
            // must run before a batch starts.
            m_Settings = Settings.Deserialize(input);
        }

        public void SerializeSettings(Stream output)
        {
            Settings.Serialize(output, m_Settings);
        }

        public void Setup(
            IList<Kofax.Eclipse.Base.IExporter> exporters,
            Kofax.Eclipse.Base.IJob job,
            ICollection indexFieldNames,
            IDictionary<string, string> releaseData,
            Kofax.Eclipse.Base.IApplication licenseData,
            FolderSettings.ImageLevel imageLevel
            )
        {
            Settings.Setup(m_Settings, exporters, job, indexFieldNames, releaseData, imageLevel);
        }

        public void StartBatch(
            Kofax.Eclipse.Base.IBatch batch,
            IList<Kofax.Eclipse.Base.IExporter> exporters,
            IDictionary<string, string> releaseData,
            Kofax.Eclipse.Base.IApplication licenseData,
            DateTime exportStart,
            string exportPath,
            string imageFileName,
            string imageTempFileName
            )
        {
            // Every batch starts from empty state, so nothing from a previous batch leaks into
            // this one.
            m_ImageFileName = imageFileName;
            m_ImageTempFileName = imageTempFileName;

            m_WholeBatch = new BatchDocument();
            m_Bookmarks = new List<Bookmark>();
            // Null marks that no document has been seen yet, and Document stores the first
            // document's index fields.
            m_IndexFields = null;

            m_PdfA1b = false;

            // A temporary instance is created only to read its Id; the converter actually used
            // shares m_Settings.
            if (new ExporterImageProtectedPdf().Id.Equals(m_Settings.Flavour))
            {
                m_DocumentConverter = new ExporterImageProtectedPdf(m_Settings);
            } 
            else
            {
                // m_PdfKxp32 is assigned only on this branch.
                m_PdfKxp32 = "3.1" != GALRANIA.Common.Utilities.ExpressVer() && 
                    m_Settings.Flavour.Equals(new System.Guid("{2b1f36cb-d295-45c4-85cb-11d743dfdbe4}"));

                if (m_PdfKxp32)
                {
                    Kofax.Eclipse.Base.IDocumentOutputConverter kpImageConverterKxp32ImagePdf1a = null;
                    Kofax.Eclipse.Base.IDocumentOutputConverter kpImageConverterKxp32Pdf1a = null;
                    // If several exporters share an Id, the last match wins.
                    foreach (Kofax.Eclipse.Base.IExporter exporter in exporters)
                    {
                        // {2b1f36cb-d295-45c4-85cb-11d743dfdbe4} Kp image converter KXP 32 (image pdf 1a)
                        if (new System.Guid(0x2b1f36cb, 0xd295, 0x45c4, 0x85, 0xcb, 0x11, 0xd7, 0x43, 0xdf, 0xdb, 0xe4).Equals(exporter.Id))
                        {
                            if (exporter is Kofax.Eclipse.Base.IDocumentOutputConverter)
                            {
                                kpImageConverterKxp32ImagePdf1a = exporter as Kofax.Eclipse.Base.IDocumentOutputConverter;
                            }
                        }
                        else
                        {
                            // {b8ed3080-72c5-4f2b-976d-3629dd70cd48} Kp image converter KXP 32 (pdf 1a)
                            if (new System.Guid(0xb8ed3080, 0x72c5, 0x4f2b, 0x97, 0x6d, 0x36, 0x29, 0xdd, 0x70, 0xcd, 0x48).Equals(exporter.Id))
                            {
                                if (exporter is Kofax.Eclipse.Base.IDocumentOutputConverter)
                                {
                                    kpImageConverterKxp32Pdf1a = exporter as Kofax.Eclipse.Base.IDocumentOutputConverter;
                                }
                            }
                        }
                    }
                    // Both converters are required: one supplies the settings and the other
                    // performs the conversion.
                    if (kpImageConverterKxp32ImagePdf1a == null || kpImageConverterKxp32Pdf1a == null)
                    {
                        throw new Exception("Unable to find image converter.");
                    }
                    else
                    {
                        // The first converter's settings are round-tripped as UTF-8 XML with
                        // PDFACompliance overwritten to PCM_Pdfa_1a, then loaded into the second
                        // converter. The second converter therefore converts with the first one's
                        // options but at PDF/A-1a compliance.
                        byte[] bytes = GALRANIA.Common.Utilities.SerializeExporter(kpImageConverterKxp32ImagePdf1a);

                        string settings = System.Text.Encoding.UTF8.GetString(bytes);
                        XmlDocument exporter = new XmlDocument();
                        exporter.LoadXml(settings);
                        exporter.DocumentElement.SelectSingleNode("PDFACompliance").InnerText = "PCM_Pdfa_1a";
                        bytes = System.Text.Encoding.UTF8.GetBytes(exporter.OuterXml);
                        GALRANIA.Common.Utilities.DeserializeExporter(kpImageConverterKxp32Pdf1a, bytes);
                        m_DocumentConverter = kpImageConverterKxp32Pdf1a;
                    }
                }
                else
                {
                    // Takes the first exporter whose Id equals the flavour and which is an
                    // IDocumentOutputConverter; an Id match on another type is passed over.
                    foreach (Kofax.Eclipse.Base.IExporter exporter in exporters)
                    {
                        if (m_Settings.Flavour.Equals(exporter.Id))
                        {
                            if (exporter is Kofax.Eclipse.Base.IDocumentOutputConverter)
                            {
                                m_DocumentConverter = exporter as Kofax.Eclipse.Base.IDocumentOutputConverter;

                                // {b8ed3080-72c5-4f2b-976d-3629dd70cd48} Kp image converter KXP 32 (pdf 1a)
                                if ("3.1" != GALRANIA.Common.Utilities.ExpressVer() && 
                                    m_Settings.Flavour.Equals(new System.Guid("{b8ed3080-72c5-4f2b-976d-3629dd70cd48}")))
                                {
                                    // Reads the converter's own compliance setting only to derive
                                    // m_PdfA1b; a missing PDFACompliance node leaves it false.
                                    byte[] serialized = GALRANIA.Common.Utilities.SerializeExporter(m_DocumentConverter);
                                    string settings = System.Text.Encoding.UTF8.GetString(serialized);
                                    System.Xml.XmlDocument exporterSettings = new System.Xml.XmlDocument();
                                    exporterSettings.LoadXml(settings);
                                    XmlNode pdfACompliance = exporterSettings.DocumentElement.SelectSingleNode("PDFACompliance");
                                    m_PdfA1b = pdfACompliance != null && "PCM_Pdfa_1b" == pdfACompliance.InnerText;
                                }

                                return;
                            }
                        }
                    }
                    // Reached only when no exporter matched, because a match returns early.
                    throw new Exception(@"PDF converter not found.");
                }
            }
        }

        public void Document(Kofax.Eclipse.Base.IDocument document, System.Collections.Generic.IDictionary<string, string> indexFields, string imageFileName, string imageTempFileName)
        {
            // An empty batch-level file name means per-document mode, where each call writes its
            // own file.
            if (String.IsNullOrEmpty(m_ImageFileName))
            {
                // Convert.
                ExporterImageProtectedPdf protectedExporter = m_DocumentConverter as ExporterImageProtectedPdf;
                if (protectedExporter != null)
                {
                    // Per-document output gets an empty bookmark list, so bookmarks only appear in
                    // whole-batch files.
                    protectedExporter.Convert(document, imageTempFileName, indexFields, new List<Bookmark>());
                }
                else
                {
                    m_DocumentConverter.Convert(document, imageTempFileName);
                    // Other converters only produce the PDF; Patch then applies the settings,
                    // index fields, bookmarks and the two flags to the written file.
                    Pdf.Patch(imageTempFileName, m_Settings, indexFields, new List<Bookmark>(), m_PdfKxp32, m_PdfA1b);
                }

                // File.Delete does nothing when the target is missing, and removing an existing
                // target first lets File.Move succeed.
                if (imageTempFileName != imageFileName)
                {
                    File.Delete(imageFileName);
                    File.Move(imageTempFileName, imageFileName);
                }
            }
            else
            {
                // Documents with no pages are skipped and get no bookmark, but their index fields
                // can still be captured below.
                if (0 < document.PageCount)
                {
                    // m_Settings.Bookmarks names the index field whose value becomes the bookmark
                    // title; documents without that field get no bookmark.
                    if (indexFields.ContainsKey(m_Settings.Bookmarks))
                    {
                        string bookmark = indexFields[m_Settings.Bookmarks];
                        // The page count is read before appending. Example: the first document
                        // gets offset 0, and a second document after a 3-page first document gets
                        // offset 3.
                        m_Bookmarks.Add(new Bookmark(m_WholeBatch.PageCount, bookmark));
                    }
                    m_WholeBatch.Append((Kofax.Eclipse.Base.IDocument)document);
                }
                if (m_IndexFields == null)
                {
                    m_IndexFields = indexFields;
                }
            }
        }

        public void Page(Kofax.Eclipse.Base.IPageEx page, string imageFileName)
        {
            // Output is produced per document or per batch only, never page by page.
            throw new NotSupportedException();
        }

        public void EndBatch(Kofax.Eclipse.Base.ReleaseResult result)
        {
            // Failed or cancelled releases, and per-document mode, write nothing here.
            if (result == Kofax.Eclipse.Base.ReleaseResult.Success
                && !String.IsNullOrEmpty(m_ImageFileName))
            {
                // A batch with no collected pages produces no file.
                if (0 < m_WholeBatch.PageCount)
                {
                    // Certify runs before conversion.
                    m_WholeBatch.Certify();
                    ExporterImageProtectedPdf protectedExporter = m_DocumentConverter as ExporterImageProtectedPdf;
                    if (protectedExporter != null)
                    {
                        protectedExporter.Convert(m_WholeBatch, m_ImageTempFileName, m_IndexFields, m_Bookmarks);
                    }
                    else
                    {
                        m_DocumentConverter.Convert(m_WholeBatch, m_ImageTempFileName);
                        Pdf.Patch(m_ImageTempFileName, m_Settings, m_IndexFields, m_Bookmarks, m_PdfKxp32, m_PdfA1b);
                    }
                    // The output is replaced the same way as in Document: delete the target, then
                    // move the temp file onto it.
                    if (m_ImageTempFileName != m_ImageFileName)
                    {
                        File.Delete(m_ImageFileName);
                        File.Move(m_ImageTempFileName, m_ImageFileName);
                    }
                }
            }
        }
        #endregion
    }
}
