/*
 * Writes a password-protected PDF with PdfWriter, one TIFF per page, using the PdfSettings that
 * holds the passwords and permissions; its Setup edits those values through a dialog. Flavour
 * wraps any IExporterEx under a display label and forwards the interface members to it. When it is
 * built, Flavour gathers the documents of the batch named in the release data plus renamed release
 * keys, and passes them to the wrapped exporter's Setup. For one converter, its Setup also resets
 * any PDF/A level other than 1a or 1b to 1a. FlavourProtected adds password and permission access
 * to a wrapped ExporterImageProtectedPdf.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

using Kofax.Eclipse.Base;
using GALRANIA.Common;
using GALRANIA.Common.PdfLib;

namespace AllaRa.CB_Exporter.Image.PDF
{
    /// <summary>
    /// Settings are not streamed by this class; they live in the PdfSettings passed in or created
    /// by the constructor.
    /// </summary>
    internal class ExporterImageProtectedPdf : IDocumentOutputConverter, IExporterEx
    {
        #region IExporter Interface
        public System.Guid Id
        {
            get { return new System.Guid("{E838E715-F70D-42de-8ADF-117F608882D8}"); }
        }

        public string Name
        {
            get
            {
                return "PDF - Password Protected";
            }
        }

        public string Description
        {
            get
            {
                return "PDF - Password Protected";
            }
        }

        public string DefaultExtension
        {
            get { return @".PDF"; }
        }

        public bool IsCustomizable
        {
            get { return true; }
        }

        /// <summary>
        /// Starts with default settings; ExporterImagePdf creates one this way only to read its Id.
        /// </summary>
        internal ExporterImageProtectedPdf()
        {
            m_Settings = new PdfSettings();
        }

        internal ExporterImageProtectedPdf(PdfSettings settings)
        {
            m_Settings = settings;
        }

        /// <summary>
        /// UserPassword, OwnerPassword and Allowed read and write m_Settings directly, so the
        /// dialog's edits land in the settings used by Convert.
        /// </summary>
        internal string UserPassword
        {
            get
            {
                return m_Settings.UserPassword;
            }
            set
            {
                m_Settings.UserPassword = value;
            }
        }

        internal string OwnerPassword
        {
            get
            {
                return m_Settings.OwnerPassword;
            }
            set
            {
                m_Settings.OwnerPassword = value;
            }
        }

        internal PdfSettings.Permissions Allowed
        {
            get
            {
                return m_Settings.Allowed;
            }
            set
            {
                m_Settings.Allowed = value;
            }
        }


        public void DeserializeSettings(System.IO.Stream input)
        {
            // Throws NotSupportedException, as does SerializeSettings.
            throw new NotSupportedException();
        }

        public void SerializeSettings(System.IO.Stream output)
        {
            throw new NotSupportedException();
        }

        public void Setup(IDictionary<string, string> releaseData, List<IDocument> documents)
        {
            // The document list is ignored, because the dialog needs only the current settings.
            Setup(releaseData);
        }

        public void Setup(IDictionary<string, string> releaseData)
        {
            // The dialog is prefilled with the current values, and they are written back only on
            // OK, so cancelling leaves the settings unchanged.
            using (ProtectedDialog dialog = new ProtectedDialog())
            {
                dialog.UserPassword = this.UserPassword;
                dialog.OwnerPassword = this.OwnerPassword;
                dialog.Allowed = Allowed;
                if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
                {
                    this.UserPassword = dialog.UserPassword;
                    this.OwnerPassword = dialog.OwnerPassword;
                    this.Allowed = dialog.Allowed;
                }
            }
        }
        #endregion

        #region IConverter Interface
        public void Convert(IDocument document, string outputFileName)
        {
            // Throws NotSupportedException; callers must use the overload that takes index fields
            // and bookmarks, which ExporterImagePdf reaches by casting.
            throw new NotSupportedException();
        }
        #endregion

        #region IConverterEx Interface
        public void Convert(IDocument document, string outputFileName, IDictionary<string, string> indexFields, List<Bookmark> bookmarks)
        {
            // FileMode.Create overwrites an existing file, and disposing the writer at the end of
            // the using block finishes the output.
            using (PdfWriter pdfWriter = new PdfWriter(new System.IO.FileStream(outputFileName, System.IO.FileMode.Create), PdfWriter.Compliance.Pdf, m_Settings, indexFields, bookmarks, document.PageCount))
            {
                // Page numbers are 1-based up to PageCount inclusive; each page is added from its
                // output image file.
                for (int pageNumber = 1; pageNumber <= document.PageCount; pageNumber++)
                {
                    pdfWriter.WriteTiff(document.GetPage(pageNumber).OutputFileName);
                }
            }
        }
        #endregion

        internal PdfSettings m_Settings;
    }

    /// <summary>
    /// Sorting by CompareTo orders flavours by their label.
    /// </summary>
    internal class Flavour : IExporterEx, IComparable
    {
        private readonly string m_Label;
        private readonly IExporterEx m_Exporter;
        private readonly IDictionary<string, string> m_ReleaseData;
        private readonly List<IDocument> m_Documents;

        internal Flavour(string label, IExporterEx exporter, IJob job, IDictionary<string, string> releaseData)
        {
            m_Label = label;
            m_Exporter = exporter;

            // A fresh dictionary is built, so the caller's release data is never changed; keys are
            // copied under new names.
            m_ReleaseData = new Dictionary<string, string>();
            m_Documents = new List<IDocument>();

            // Without a CurrentBatchName entry, or when the batch has no documents, both
            // collections stay empty.
            if (releaseData.ContainsKey("CurrentBatchName"))
            {
                IBatch batch = job.GetBatch(releaseData["CurrentBatchName"]);
                if (batch != null && 0 < batch.DocumentCount)
                {
                    for (int docNum = 1; docNum <= batch.DocumentCount; docNum++)
                    {
                        // Documents are fetched 1-based, in batch order.
                        m_Documents.Add(batch.GetDocument(docNum));
                    }
                    m_ReleaseData.Add("document_name_format", "Document {0}");
                    if (releaseData.ContainsKey("CurrentDocumentNumber"))
                    {
                        m_ReleaseData.Add("current_document_number", releaseData["CurrentDocumentNumber"]);
                    }
                    if (releaseData.ContainsKey("CurrentPageNumber"))
                    {
                        m_ReleaseData.Add("current_page_number", releaseData["CurrentPageNumber"]);
                    }
                }
            }
        }

        internal void Setup()
        {
            // The wrapped exporter's own setup runs first, so the compliance check below sees the
            // value chosen there.
            m_Exporter.Setup(m_ReleaseData, m_Documents);

            // {b8ed3080-72c5-4f2b-976d-3629dd70cd48} Kp image converter KXP 32 (pdf 1a)
            if ("3.1" != GALRANIA.Common.Utilities.ExpressVer() && 
                m_Exporter.Id.Equals(new System.Guid("{b8ed3080-72c5-4f2b-976d-3629dd70cd48}")))
            {
                byte[] serialized = GALRANIA.Common.Utilities.SerializeExporter(m_Exporter);
                string settings = System.Text.Encoding.UTF8.GetString(serialized);
                System.Xml.XmlDocument exporter = new System.Xml.XmlDocument();
                exporter.LoadXml(settings);
                XmlNode pdfACompliance = exporter.DocumentElement.SelectSingleNode("PDFACompliance");
                // A missing PDFACompliance node skips the check, and values PCM_Pdfa_1a and
                // PCM_Pdfa_1b are accepted unchanged.
                if (pdfACompliance != null && 
                    "PCM_Pdfa_1a" != pdfACompliance.InnerText && 
                    "PCM_Pdfa_1b" != pdfACompliance.InnerText)
                {
                    // The message drops the first 9 characters of the setting. Example:
                    // "PCM_Pdfa_2b" is shown as "PDF/A-2b".
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        string.Format(
                                "With this version of the Secure File Transfer connector,\r\nonly PDF/A-1a and PDF/A-1b are supported but {0} was selected.\r\n\r\nThis setting has been reset to PDF/A-1a.",
                            "PDF/A-" + pdfACompliance.InnerText.Substring(9)),
                        @"PDF/A - Setup");
                    // The edited XML is serialized again and loaded back into the wrapped
                    // exporter, so the reset takes effect.
                    pdfACompliance.InnerText = "PCM_Pdfa_1a";
                    serialized = System.Text.Encoding.UTF8.GetBytes(exporter.OuterXml);
                    GALRANIA.Common.Utilities.DeserializeExporter(m_Exporter, serialized);
                }
            }
        }

        #region IExporter Interface
        /// <summary>
        /// Id and the other members below forward to the wrapped exporter unchanged.
        /// </summary>
        public System.Guid Id
        {
            get
            {
                return m_Exporter.Id;
            }
        }

        public string Name
        {
            get
            {
                return m_Exporter.Name;
            }
        }

        public string Description
        {
            get
            {
                return m_Exporter.Description;
            }
        }

        public string DefaultExtension
        {
            get
            {
                return m_Exporter.DefaultExtension;
            }
        }

        public bool IsCustomizable
        {
            get
            {
                return m_Exporter.IsCustomizable;
            }
        }

        public void DeserializeSettings(System.IO.Stream input)
        {
            m_Exporter.DeserializeSettings(input);
        }

        public void SerializeSettings(System.IO.Stream output)
        {
            m_Exporter.SerializeSettings(output);
        }

        public void Setup(IDictionary<string, string> releaseData)
        {
            // Supplies the documents collected in the constructor in place of a caller-provided
            // list.
            m_Exporter.Setup(releaseData, m_Documents);
        }

        public void Setup(IDictionary<string, string> releaseData, List<IDocument> documents)
        {
            m_Exporter.Setup(releaseData, documents);
        }
        #endregion

        #region object Overrides
        public override string ToString()
        {
            return m_Label;
        }
        #endregion

        #region IComparable Interface
        public int CompareTo(object obj)
        {
            // Compares labels with string.CompareTo, which is culture-sensitive.
            return ToString().CompareTo(obj.ToString());
        }
        #endregion
    }

    internal class FlavourProtected : Flavour
    {
        internal FlavourProtected(string label, IExporterEx exporter, IJob job, IDictionary<string, string> releaseData)
            : base(label, exporter, job, releaseData)
        {
            // This field is separate from the base class's private one and is null when the
            // exporter is not an ExporterImageProtectedPdf.
            m_Exporter = exporter as ExporterImageProtectedPdf;
        }

        readonly private ExporterImageProtectedPdf m_Exporter;

        /// <summary>
        /// These properties forward to the wrapped exporter, so changes reach the PdfSettings that
        /// Convert uses.
        /// </summary>
        internal string UserPassword
        {
            get
            {
                return m_Exporter.UserPassword;
            }
            set
            {
                m_Exporter.UserPassword = value;
            }
        }

        internal string OwnerPassword
        {
            get
            {
                return m_Exporter.OwnerPassword;
            }
            set
            {
                m_Exporter.OwnerPassword = value;
            }
        }

        internal PdfSettings.Permissions Allowed
        {
            get
            {
                return m_Exporter.Allowed;
            }
            set
            {
                m_Exporter.Allowed = value;
            }
        }
    }
}
