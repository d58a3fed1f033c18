/*
 * Writes one delimited text index file per batch. DeserializeSettings loads the settings, Setup
 * edits them through SetupDialog, and SerializeSettings saves them; they cover extension,
 * encoding, delimiter, quoting, header line, and standard or user-defined columns. At export,
 * StartBatch opens a TxtDoc and turns the settings into a map of column codes, Document appends
 * one row per document from that map, and EndBatch closes the file. StartBatch must run before
 * Document, because the column map and the TxtDoc are both created there.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Kofax.Eclipse.Base;
using GALRANIA.Common;


namespace AllaRa.CB_Exporter.Index.Batch.TXT
{
    internal class ExporterIndexBatchTxt : ICBExporterIndexBatch
    {
        /// <summary>
        /// Holds the leading dot, e.g. ".CSV"; SetupDialog's Extension setter strops the first
        /// character before display.
        /// </summary>
        string m_FileExtension;
        TxtDoc.Encoding m_Encoding;
        string m_Delimiter;
        bool m_Quote;
        bool m_Header;
        bool m_Standard;
        List<string> m_Fields;
        /// <summary>
        /// Column map built by StartBatch: -2 is the document image file name, -1 the page count,
        /// -1000 a user-defined name that matched no index field, and 0 or more an index field
        /// position.
        /// </summary>
        int[] m_FieldIndex;

        IBatch m_Batch;
        TxtDoc m_Doc;


        #region ICBExporter Members

        public string StringId { get { return "IndexBatchTxt"; } }
        public Guid Id { get { return new Guid("{3DEEB9E5-F1A8-47c4-B854-E80C2D212362}"); } }
        public override string ToString() { return "Text (CSV, tab delimited,...)"; }

        public CB_Exporter.DataType DataType { get { return CB_Exporter.DataType.Index; } }
        public string DefaultExtension { get { return m_FileExtension; } }
        public bool IsCustomizable { get { return true; } }

        /// <summary>
        /// Reads what SerializeSettings writes. Version 0 has no standard flag and no field list,
        /// so it falls back to standard columns with an empty list. A read failure or an unknown
        /// version resets every setting to its default instead of throwing.
        /// </summary>
        public void DeserializeSettings(Stream input)
        {
            using (var reader = new Deserializer(input))
            {
                try
                {
                    var version = reader.ReadInt32();
                    switch (version)
                    {
                        case 0:
                            m_FileExtension = reader.ReadString();
                            m_Encoding = (TxtDoc.Encoding)reader.ReadInt32();
                            m_Delimiter = reader.ReadString();
                            m_Quote = reader.ReadBoolean();
                            m_Header = reader.ReadBoolean();
                            m_Standard = true;
                            m_Fields = new List<string>();
                            break;

                        case 1:
                            m_FileExtension = reader.ReadString();
                            m_Encoding = (TxtDoc.Encoding)reader.ReadInt32();
                            m_Delimiter = reader.ReadString();
                            m_Quote = reader.ReadBoolean();
                            m_Header = reader.ReadBoolean();
                            m_Standard = reader.ReadBoolean();
                            m_Fields = new List<string>();
                            // The field list is count-prefixed; the pre-decrement loop reads
                            // exactly n strings, and none when n is zero or negative.
                            var n = reader.ReadInt32();
                            while (0 <= --n)
                                m_Fields.Add(reader.ReadString());
                            break;

                        default:
                            throw new Exception(StringId + ": Deserialization: Unexpected version.");
                    }
                }
                catch (Exception)
                {
                    m_FileExtension = ".CSV";
                    m_Encoding = TxtDoc.Encoding.UTF8;
                    m_Delimiter = ",";
                    m_Quote = true;
                    m_Header = true;
                    m_Standard = true;
                    m_Fields = new List<string>();
                }
            }
        }

        /// <summary>
        /// Always writes version 1, in exactly the order that case 1 of DeserializeSettings reads
        /// it.
        /// </summary>
        public void SerializeSettings(Stream output)
        {
            using (var writer = new Serializer(output))
            {
                writer.Write(1);
                writer.Write(m_FileExtension);
                writer.Write((int)m_Encoding);
                writer.Write(m_Delimiter);
                writer.Write(m_Quote);
                writer.Write(m_Header);
                writer.Write(m_Standard);
                writer.Write(m_Fields.Count);
                foreach (var field in m_Fields)
                    writer.Write(field);
            }
        }

        /// <summary>
        /// Settings change only when the dialog returns OK; Cancel leaves them as they were.
        /// </summary>
        public void Setup(IList<IExporter> exporters, IJob job, ICollection indexFieldNames, IDictionary<string, string> releaseData, IApplication licenseData, FolderSettings.ImageLevel imageLevel)
        {
            var setup = new SetupDialog(indexFieldNames);
            setup.Extension = m_FileExtension;
            setup.Encoding = m_Encoding;
            setup.Delimiter = m_Delimiter;
            setup.Quote = m_Quote;
            setup.Header = m_Header;
            setup.Standard = m_Standard;
            setup.Fields = m_Fields;
            if (DialogResult.OK == setup.ShowDialog())
            {
                m_FileExtension = setup.Extension;
                m_Encoding = setup.Encoding;
                m_Delimiter = setup.Delimiter;
                m_Quote = setup.Quote;
                m_Header = setup.Header;
                m_Standard = setup.Standard;
                m_Fields = setup.Fields;
            }
            setup.Dispose();
        }

        public void StartBatch(IBatch batch, IDictionary<string, string> releaseData, IApplication licenseData, DateTime exportStart, string exportPath, string indexFileName)
        {
            m_Batch = batch;
            m_Doc = new TxtDoc(indexFileName, m_Encoding, m_Delimiter, m_Quote);

            // prepare
            if (m_Standard)
            {
                // Standard layout is file name, page count, then every index field in batch order,
                // so three index fields give [-2, -1, 0, 1, 2].
                m_FieldIndex = new int[m_Batch.IndexFieldCount + 2];
                m_FieldIndex[0] = -2;
                m_FieldIndex[1] = -1;
                for (int i = 0; i < m_Batch.IndexFieldCount; i++)
                    m_FieldIndex[2 + i] = i;
            }
            else
            {
                m_FieldIndex = new int[m_Fields.Count];
                for (int i = 0; i < m_FieldIndex.Length; i++)
                {
                    // The user-defined layout keeps the row order chosen in the dialog, and the
                    // two standard values are recognised by the same text that SetupDialog offers.
                    if ("Document image file name" == m_Fields[i])
                        m_FieldIndex[i] = -2;
                    else if ("Document page count" == m_Fields[i])
                        m_FieldIndex[i] = -1;
                    else
                    {
                        // Labels must match exactly and the first match wins; a name with no match
                        // stays -1000 and is left out of header and rows. E.g. ["Document page
                        // count", "Amount"], with "Amount" as index field 1, gives [-1, 1].
                        m_FieldIndex[i] = -1000;
                        for (int j = 0; j < m_Batch.IndexFieldCount; j++)
                            if (m_Batch.GetIndexField(j).Label == m_Fields[i])
                            {
                                m_FieldIndex[i] = j;
                                break;
                            }
                    }
                }
            }

            // create header
            if (m_Header)
            {
                // The header uses fixed names for the two standard values and the batch's labels
                // for index fields, and it skips -1000 the same way Document does, so header and
                // rows line up.
                var fields = new List<string>();
                foreach (var i in m_FieldIndex)
                    switch (i)
                    {
                        case -1000: break;
                        case -2: fields.Add("DocumentFileName"); break;
                        case -1: fields.Add("PageCount"); break;
                        default: fields.Add(m_Batch.GetIndexField(i).Label); break;
                    }
                m_Doc.Append(fields);
            }
        }

        /// <summary>
        /// Appends one row per document from the map built in StartBatch. The file name written is
        /// the remote image name, and the page count is written as text.
        /// </summary>
        public void Document(IDocument document, string localImageFileName, string remoteImageFileName)
        {
            var fields = new List<string>();
            foreach (var i in m_FieldIndex)
                switch (i)
                {
                    case -1000: break;
                    case -2: fields.Add(remoteImageFileName); break;
                    case -1: fields.Add(document.PageCount.ToString()); break;
                    default: fields.Add(document.GetIndexDataValue(i)); break;
                }
            
            m_Doc.Append(fields);
        }

        /// <summary>
        /// The null check covers a batch that ends without StartBatch having created the document.
        /// </summary>
        public void EndBatch(ReleaseResult result)
        {
            if (null != m_Doc)
                m_Doc.Close();
        }

        #endregion
    }
}
