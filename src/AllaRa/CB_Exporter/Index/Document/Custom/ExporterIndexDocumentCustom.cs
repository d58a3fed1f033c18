/*
 * Writes each document's index data to its own text file, whose body comes from a user-edited
 * content template. Three settings (file extension, encoding and template) are read by
 * DeserializeSettings, written by SerializeSettings and edited in Setup through a modal dialog.
 * StartBatch stores the batch and export start time, so it must run before Document, which reads
 * both. Document then gathers the document's index values by field position, evaluates the
 * template with them and the batch and image details, and writes the result to the given index
 * file in the chosen encoding.
 */
using System;
using System.IO;
using Kofax.Eclipse.Base;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AllaRa.CB_Exporter.Index.Document.Custom
{
    internal class ExporterIndexDocumentCustom : ICBExporterIndexDocument, ICBExporter
    {
        #region Internal properties
        public string StringId
        {
            get
            {
                // This identifier also prefixes the deserialization error message below.
                return "IndexDocumentCustom";
            }
        }

        public Guid Id
        {
            get
            {
                return new Guid("{02FF9776-10E3-4734-A181-5AA43AB6ACD8}");
            }
        }
        #endregion
        #region Interface ICBExporter members
        #region To string
        public override string ToString()
        {
            return "Custom";
        }
        #endregion
        #endregion
        #region Interface ICBExporterIndexDocument members
        #region Data type
        public AllaRa.CB_Exporter.DataType DataType
        {
            get
            {
                return AllaRa.CB_Exporter.DataType.Index;
            }
        }
        #endregion

        #region Default extension
        public string DefaultExtension
        {
            get
            {
                return m_FileExtension;
            }
        }
        #endregion

        #region Is customizable
        public bool IsCustomizable
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Serialization
        public void DeserializeSettings(Stream input)
        {
            using (GALRANIA.Common.Deserializer deserializer = new GALRANIA.Common.Deserializer(input))
            {
                try
                {
                    // The stream starts with a version number, followed by the extension, the
                    // encoding as an integer and the template, in that order.
                    int version = deserializer.ReadInt32();

                    // Version 0 is the only layout this reader understands.
                    if (0 == version)
                    {
                        // Custom values
                        m_FileExtension = deserializer.ReadString();
                        m_Encoding = (GALRANIA.Common.TxtCustomDoc.Encoding)deserializer.ReadInt32();
                        m_Content = deserializer.ReadString();
                    }
                    else
                    {
                        // This throw is caught just below, so an unknown version ends in the
                        // defaults rather than an error for the caller.
                        throw new Exception(StringId + ": Deserialization: Unexpected version.");
                    }
                }
                catch (Exception)
                {
                    // Default values
                    m_FileExtension = ".TXT";
                    // Any read failure, such as a short or empty stream, resets all three settings
                    // together, so values read before the failure are discarded. The default
                    // extension keeps its leading dot.
                    m_Encoding = GALRANIA.Common.TxtCustomDoc.Encoding.UTF8;
                    m_Content = string.Empty;
                }
            }
        }

        /// <summary>
        /// Writes version 0 and then the fields in the order DeserializeSettings reads them, so
        /// both methods must be changed together.
        /// </summary>
        public void SerializeSettings(Stream output)
        {
            using (GALRANIA.Common.Serializer serializer = new GALRANIA.Common.Serializer(output))
            {
                // Write version
                serializer.Write(0);

                // Serialize custom values

                serializer.Write(m_FileExtension);
                // The encoding is stored by its numeric value, so renumbering the enum would
                // change what saved settings mean.
                serializer.Write((int)m_Encoding);
                serializer.Write(m_Content);
            }
        }
        #endregion
        #region Setup
        public void Setup(IList<IExporter> exporters, IJob job, System.Collections.ICollection indexFieldNames, IDictionary<string, string> releaseData, IApplication licenseData, AllaRa.FolderSettings.ImageLevel imageLevel)
        {
            // The dialog gets the batch's index field names and starts from the current settings.
            SetupDialog dialog = new SetupDialog(indexFieldNames);
            dialog.Extension = m_FileExtension;
            dialog.Encoding = m_Encoding;
            dialog.Content = m_Content;
            // Only OK copies the edited values back; Cancel leaves the stored settings as they
            // were.
            if (DialogResult.OK == dialog.ShowDialog())
            {
                m_FileExtension = dialog.Extension;
                m_Encoding = dialog.Encoding;
                m_Content = dialog.Content;
            }
            dialog.Dispose();
        }
        #endregion
        #region Start batch
        public void StartBatch(IBatch batch, IDictionary<string, string> releaseData, IApplication licenseData, DateTime exportStart, string exportPath)
        {
            m_Batch = batch;
            m_ExportStart = exportStart;
            m_ExportPath = exportPath;
        }
        #endregion

        #region Document
        public void Document(IDocument document, string indexFileName, string localImageFileName, string remoteImageFileName)
        {
            var values = new List<string>();
            // Values are read by position 0 to IndexFieldCount - 1, so the list keeps the batch's
            // field order, e.g. three fields give values[0..2].
            for (int i = 0; i < m_Batch.IndexFieldCount; i++)
            {
                values.Add(document.GetIndexDataValue(i));
            }

            // The using block disposes the writer once the single evaluated string has been
            // appended.
            using (GALRANIA.Common.TxtCustomDoc o = new GALRANIA.Common.TxtCustomDoc(indexFileName, m_Encoding))
            {
                // The remote image file name is passed before the local one.
                string formattedDoc = EvaluateDocumentContent.Instance.Evaluate(m_Content, m_Batch.Name, m_ExportStart, remoteImageFileName, localImageFileName, document.Number, document.PageCount, values);
                o.Append(formattedDoc);
            }
        }
        #endregion

        #region End batch
        /// <summary>
        /// Each document's file is already closed in Document, so nothing is left to finish here.
        /// </summary>
        public void EndBatch(ReleaseResult result)
        {
        }
        #endregion
        #endregion

        #region Internalss
        /// <summary>
        /// Holds the extension with its leading dot, as in ".TXT".
        /// </summary>
        private string m_FileExtension;
        private GALRANIA.Common.TxtCustomDoc.Encoding m_Encoding;
        private string m_Content;

        /// <summary>
        /// Set by StartBatch; Document reads its field count and name.
        /// </summary>
        private IBatch m_Batch;
        private DateTime m_ExportStart;
        private string m_ExportPath;
        #endregion
    }
}
