using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Kofax.Eclipse.Base;
using GALRANIA.Common;

namespace AllaRa.CB_Exporter.Index.Document.XML
{
  /// <summary>
  /// Index exporter that writes one XML file per document, holding the same Document element as
  /// the batch XML index.
  /// </summary>
  internal class ExporterIndexDocumentXml : ICBExporterIndexDocument, ICBExporter
  {
    #region members

    private string m_FileExtension;
    private XmlDoc.Encoding m_Encoding;

    /// <summary>
    /// Current batch.
    /// </summary>
    private IBatch m_Batch = null;
    #endregion

    public string StringId
    {
      get
      {
        return "IndexDocumentXml";
      }
    }

    public Guid Id
    {
      get
      {
        return new Guid("{A07FD6D8-3537-4635-89B8-495D1F51E4FD}");
      }
    }

    public override string ToString()
    {
      return "XML";
    }

    public DataType DataType
    {
      get
      {
        return DataType.Index;
      }
    }

    public string DefaultExtension
    {
      get
      {
        return this.m_FileExtension;
      }
    }

    public bool IsCustomizable
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Only layout version 0 is read. Any other version or any read failure falls back to ".XML"
    /// and UTF8.
    /// </summary>
    public void DeserializeSettings(Stream input)
    {
      using (Deserializer deserializer = new Deserializer(input))
      {
        try
        {
          int version = deserializer.ReadInt32();
          if (version == 0)
          {
            this.m_FileExtension = deserializer.ReadString();
            this.m_Encoding = (XmlDoc.Encoding)deserializer.ReadInt32();
          }
          else
          {
            throw new Exception(StringId + ": Deserialization: Unexpected version.");
          }
        }
        catch (Exception)
        {
          // reset with defaults
          this.m_FileExtension = ".XML";
          this.m_Encoding = XmlDoc.Encoding.UTF8;
        }
      }
    }

    public void SerializeSettings(Stream output)
    {
      using (Serializer serializer = new Serializer(output))
      {
        // The write order must match DeserializeSettings.
        serializer.Write(0); // version.
        serializer.Write(this.m_FileExtension);
        serializer.Write((int)this.m_Encoding);
      }
    }

    public void Setup(IList<IExporter> exporters, IJob job, ICollection indexFieldNames, IDictionary<string, string> releaseData, IApplication licenseData, FolderSettings.ImageLevel imageLevel)
    {
      SetupDialog dialog = new SetupDialog();
      dialog.Extension = this.m_FileExtension;
      dialog.Encoding = this.m_Encoding;

      if (DialogResult.OK == dialog.ShowDialog())
      {
        // Settings are taken from the dialog only on OK. Cancel keeps the previous values.
        this.m_FileExtension = dialog.Extension;
        this.m_Encoding = dialog.Encoding;
      }
      dialog.Dispose();
    }

    public void StartBatch(IBatch batch, IDictionary<string, string> releaseData, IApplication licenseData, DateTime exportStart, string exportPath)
    {
      // Document reads the index field labels from the batch, so this must run first.
      this.m_Batch = batch;
    }

    public void Document(IDocument document, string indexFileName, string localImageFileName, string remoteImageFileName)
    {
      // A new XmlDoc is written to indexFileName on every call.
      using (XmlDoc xmlDoc = new XmlDoc(indexFileName, this.m_Encoding, "Document"))
      {
        xmlDoc.SetAttribute(0, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
        xmlDoc.SetAttribute(0, "xmlns:xsd", "http://www.w3.org/2001/XMLSchema");

        xmlDoc.Append(1, "Number", document.Number);
        xmlDoc.Append(1, "PageCount", document.PageCount);
        xmlDoc.Append(1, "IndexValues");
        for (int i = 0; i < this.m_Batch.IndexFieldCount; i++)
        {
          xmlDoc.Append(2, "IndexValue");
          xmlDoc.Append(3, "Label", this.m_Batch.GetIndexField(i).Label);
          xmlDoc.Append(3, "Value", document.GetIndexDataValue(i));
        }
        xmlDoc.Append(1, "FileName", remoteImageFileName);
      }
    }

    public void EndBatch(ReleaseResult result)
    {
    }
  }
}
