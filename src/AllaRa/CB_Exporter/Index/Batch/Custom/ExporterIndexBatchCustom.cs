/*
 * Exports each batch's index data as one text file built from three user-edited templates: a
 * header, per-document content and a footer. The settings persist through a versioned stream, and
 * Setup edits them through a dialog. For each batch, StartBatch opens the output file and resets
 * the per-batch state. Document then appends evaluated content for every document, and EndBatch
 * appends the footer and closes the file, so calls must run in that order. Header and footer are
 * both evaluated once, from the first document's values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Kofax.Eclipse.Base;
using GALRANIA.Common;
using AllaRa.CB_Exporter;

namespace AllaRa.CB_Exporter.Index.Batch.Custom
{
  class ExporterIndexBatchCustom: ICBExporterIndexBatch
  {
    /// <summary>
    /// Template settings, kept across batches and edited through Setup or restored from the stream.
    /// </summary>
    private string m_FileExtension;
    private TxtCustomDoc.Encoding m_Encoding;
    private string m_Header;
    private string m_Content;
    private string m_Footer;

    /// <summary>
    /// Per-batch state, set up again by each StartBatch call.
    /// </summary>
    private IBatch m_Batch;
    private int m_BatchPageCount;
    private int m_BatchSheetCount;
    private DateTime m_ExportStart;
    private TxtCustomDoc m_Doc;
    private bool m_HeaderWritten;
    private string m_FooterValue;

    #region ICBExporterIndexBatch Members

    public string StringId
    {
      get { return "IndexBatchCustom"; }
    }

    public Guid Id
    {
      get { return new Guid("{2A0E7949-9E3E-4c49-B86E-87982635BBDB}"); }
    }

    public override string ToString()
    {
      return "Custom";
    }

    public DataType DataType
    {
      get { return DataType.Index; }
    }

    /// <summary>
    /// Stays null until DeserializeSettings or an accepted Setup dialog assigns it.
    /// </summary>
    public string DefaultExtension
    {
      get { return m_FileExtension; }
    }

    public bool IsCustomizable
    {
      get { return true; }
    }

    /// <summary>
    /// Reads the fields in the same order SerializeSettings writes them. An unknown version or any
    /// read error falls back to the defaults, so a damaged stream never throws here.
    /// </summary>
    public void DeserializeSettings(System.IO.Stream input)
    {
      using (Deserializer deserializer = new Deserializer(input))
      try
      {
        int version = deserializer.ReadInt32();
        if (version == 0)
        {
          m_FileExtension = deserializer.ReadString();
          m_Encoding = (TxtCustomDoc.Encoding)deserializer.ReadInt32();
          m_Header = deserializer.ReadString();
          m_Content = deserializer.ReadString();
          m_Footer = deserializer.ReadString();
        }
        else throw new Exception(StringId + ": Deserialization: Unexpected version.");
      }
      catch (Exception)
      {
        m_FileExtension = ".TXT";
        m_Encoding = TxtCustomDoc.Encoding.UTF8;
        m_Header = String.Empty;
        m_Content = String.Empty;
        m_Footer = String.Empty;
      }
    }

    public void SerializeSettings(System.IO.Stream output)
    {
      using (Serializer serializer = new Serializer(output))
      {
        // Version tag that DeserializeSettings checks. A new field layout needs a new number,
        // handled on both sides.
        serializer.Write(0);
        serializer.Write(m_FileExtension);
        serializer.Write((int)m_Encoding);
        serializer.Write(m_Header);
        serializer.Write(m_Content);
        serializer.Write(m_Footer);
      }
    }

    public void Setup(IList<IExporter> exporters, IJob job, ICollection indexFieldNames, IDictionary<string, string> releaseData, IApplication licenseData, FolderSettings.ImageLevel imageLevel)
    {
      SetupDialog dialog = new SetupDialog(indexFieldNames);
      dialog.Extension = m_FileExtension;
      dialog.Encoding = m_Encoding;
      dialog.Header = m_Header;
      dialog.Content = m_Content;
      dialog.Footer = m_Footer;
      // On Cancel the previous settings stay unchanged.
      if (DialogResult.OK == dialog.ShowDialog())
      {
        m_FileExtension = dialog.Extension;
        m_Encoding = dialog.Encoding;
        m_Header = dialog.Header;
        m_Content = dialog.Content;
        m_Footer = dialog.Footer;
      }
      dialog.Dispose();
    }

    public void StartBatch(IBatch batch, IDictionary<string, string> releaseData, IApplication licenseData, DateTime exportStart, string exportPath, string indexFileName)
    {
      m_Batch = batch;
      // Computed once per batch, because every header and footer evaluation reuses these counts.
      m_BatchPageCount = GALRANIA.Common.Utilities.BatchPageCount(batch);
      m_BatchSheetCount = GALRANIA.Common.Utilities.BatchSheetCount(batch);
      m_ExportStart = exportStart;
      // Created with the encoding that is current when the batch starts.
      m_Doc = new TxtCustomDoc(indexFileName, m_Encoding);
      // Reset for every batch so each index file gets its own header and footer.
      m_HeaderWritten = false;
      m_FooterValue = null;
    }

    public void Document(IDocument document, string localImageFileName, string remoteImageFileName)
    {
      List<string> indexFieldValues = new List<string>();
      // Values are collected by index position, from 0 to IndexFieldCount - 1, and the templates
      // evaluate against this list.
      for (int i = 0; i < m_Batch.IndexFieldCount; ++i)
        indexFieldValues.Add(document.GetIndexDataValue(i));

      // The header is written with the first document; the footer is evaluated then and written when the batch ends
      if (!m_HeaderWritten)
      {
        m_HeaderWritten = true;
        string header = EvaluateBatchHeader.Instance.Evaluate(m_Header, remoteImageFileName, m_Batch.Name, m_Batch.DocumentCount, m_BatchPageCount, m_BatchSheetCount, m_ExportStart, indexFieldValues);
        // Uses the first document's image name and index values, not the last document's, even
        // though it is written only at EndBatch.
        m_FooterValue = EvaluateBatchHeader.Instance.Evaluate(m_Footer, remoteImageFileName, m_Batch.Name, m_Batch.DocumentCount, m_BatchPageCount, m_BatchSheetCount, m_ExportStart, indexFieldValues);        
        m_Doc.Append(header);
      }
      
      // Put the content between the header and the footer
      string content = EvaluateDocumentContent.Instance.Evaluate(m_Content, m_Batch.Name, m_ExportStart, remoteImageFileName, localImageFileName, document.Number, document.PageCount, indexFieldValues);
      m_Doc.Append(content);
    }

    public void EndBatch(ReleaseResult result)
    {
      // m_Doc is null only if no batch has started yet. The footer is written whatever the release
      // result is.
      if (m_Doc != null)
      {
        m_Doc.Append(m_FooterValue);
        m_Doc.Close();
      }
    }

    #endregion
  }
}
