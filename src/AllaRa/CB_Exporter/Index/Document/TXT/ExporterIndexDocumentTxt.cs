/*
 * Writes one delimited text index file per exported document. Settings are read and written in a
 * versioned binary layout and edited through a setup dialog. StartBatch turns either the standard
 * layout or the user's ordered field list into a column map (m_FieldIndex). Document then walks
 * that map to write an optional header row and one value row. In the map, -2 means image file
 * name, -1 means page count, -1000 means an unmatched name that is skipped, and any other value is
 * a batch index field position. StartBatch must run before Document, because Document reads both
 * m_FieldIndex and m_Batch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Kofax.Eclipse.Base;
using GALRANIA.Common;

namespace AllaRa.CB_Exporter.Index.Document.TXT
{
  /// <summary>
  /// Class ExporterIndexDocumentTxt.
  /// </summary>
  class ExporterIndexDocumentTxt : ICBExporterIndexDocument, ICBExporter
  {
    #region members

    /// <summary>
    /// File extension name.
    /// </summary>
    private string m_FileExtension;

    /// <summary>
    /// Text encoding.
    /// </summary>
    private TxtDoc.Encoding m_Encoding;
    /// <summary>
    /// Field delimiter.
    /// </summary>
    private string m_Delimiter;
    /// <summary>
    /// <code>true</code> if should quote fields.
    /// </summary>
    private bool m_Quote;
    /// <summary>
    /// <code>true</code> if the text file has a header row.
    /// </summary>
    private bool m_Header;

    /// <summary>
    /// Output as standard CSV.
    /// </summary>
    private bool m_Standard;

    /// <summary>
    /// Ordered list of field names.
    /// </summary>
    private List<string> m_Fields;

    /// <summary>
    /// Index of fields
    /// </summary>
    private int[] m_FieldIndex;

    /// <summary>
    /// Current batch.
    /// </summary>
    private IBatch m_Batch = null;
    #endregion

    public string StringId
    {
      get
      {
        return "IndexDocumentTxt";
      }
    }

    public Guid Id
    {
      get
      {
        return new Guid("{755D19D0-6A10-4205-9EB8-87AB0006B0DB}");
      }
    }

    public override string ToString()
    {
      return "Text (CSV, tab delimited,...)";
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
    /// Deserialize the exporter's settings.
    /// </summary>
    /// <param name="input">The stream containing the settings.</param>
    public void DeserializeSettings(Stream input)
    {
      using (Deserializer deserializer = new Deserializer(input))
      {
        try
        {
          // The leading version number selects the layout. Version 0 carries no Standard flag or
          // field list, so Standard is forced to true and the list is left empty.
          int version = deserializer.ReadInt32();
          switch (version)
          {
            case 0:
              this.m_FileExtension = deserializer.ReadString();
              this.m_Encoding = (TxtDoc.Encoding)deserializer.ReadInt32();
              this.m_Delimiter = deserializer.ReadString();
              this.m_Quote = deserializer.ReadBoolean();
              this.m_Header = deserializer.ReadBoolean();
              this.m_Standard = true;
              this.m_Fields = new List<string>();
              break;
            case 1:
              this.m_FileExtension = deserializer.ReadString();
              this.m_Encoding = (TxtDoc.Encoding)deserializer.ReadInt32();
              this.m_Delimiter = deserializer.ReadString();
              this.m_Quote = deserializer.ReadBoolean();
              this.m_Header = deserializer.ReadBoolean();
              this.m_Standard = deserializer.ReadBoolean();
              this.m_Fields = new List<string>();
              int count = deserializer.ReadInt32();
              // Pre-decrementing reads exactly count names: for count 3 the test sees 2, 1 and 0,
              // giving three reads. A count of 0 or less reads none.
              while (--count >= 0)
              {
                this.m_Fields.Add(deserializer.ReadString());
              }
              break;
            default:
              // This throw is caught below, so an unknown version falls back to the defaults just
              // like a corrupt stream.
              throw new Exception(StringId + ": Deserialization: Unexpected version.");
          }
        }
        catch (Exception)
        {
          // reset with defaults
          this.m_FileExtension = ".CSV";
          // Any exception part-way through the read lands here and overwrites every setting,
          // including those already read, so no mix of stored and default values survives.
          this.m_Encoding = TxtDoc.Encoding.UTF8;
          this.m_Delimiter = ",";
          this.m_Quote = true;
          this.m_Header = true;
          this.m_Standard = true;
          this.m_Fields = new List<string>();
        }
      }
    }

    public void SerializeSettings(Stream output)
    {
      using (Serializer serializer = new Serializer(output))
      {
        // Always writes version 1, and the write order must match case 1 of DeserializeSettings
        // exactly.
        serializer.Write(1); // version.
        serializer.Write(this.m_FileExtension);
        serializer.Write((int)this.m_Encoding);
        serializer.Write(this.m_Delimiter);
        serializer.Write(this.m_Quote);
        serializer.Write(this.m_Header);
        serializer.Write(this.m_Standard);
        // The count goes before the names so the reader knows how many strings follow.
        serializer.Write(this.m_Fields.Count);
        foreach (string fieldName in this.m_Fields)
        {
          serializer.Write(fieldName);
        }
      }
    }

    public void Setup(IList<IExporter> exporters, IJob job, ICollection indexFieldNames, System.Collections.Generic.IDictionary<string, string> releaseData, IApplication licenseData, FolderSettings.ImageLevel imageLevel)
    {
      // Show a configuration dialog.
      SetupDialog dialog = new SetupDialog(indexFieldNames);
      // The dialog is seeded with the current settings, and they are copied back only on OK, so
      // Cancel leaves the exporter unchanged.
      dialog.Extension = this.m_FileExtension;
      dialog.Encoding = this.m_Encoding;
      dialog.Delimiter = this.m_Delimiter;
      dialog.Quote = this.m_Quote;
      dialog.Header = this.m_Header;
      dialog.Standard = this.m_Standard;
      dialog.Fields = this.m_Fields;

      if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
      {
        this.m_FileExtension = dialog.Extension;
        this.m_Encoding = dialog.Encoding;
        this.m_Delimiter = dialog.Delimiter;
        this.m_Quote = dialog.Quote;
        this.m_Header = dialog.Header;
        this.m_Standard = dialog.Standard;
        this.m_Fields = dialog.Fields;
      }
      // The dialog is disposed whether or not OK was chosen.
      dialog.Dispose();
    }

    public void StartBatch(IBatch batch, System.Collections.Generic.IDictionary<string, string> releaseData, IApplication licenseData, DateTime exportStart, string exportPath)
    {
      this.m_Batch = batch;

      // Prepare Field index
      if (this.m_Standard)
      {
        // The standard layout adds two leading columns. With 3 index fields the map is [-2, -1, 0,
        // 1, 2]: image name, page count, then every field in batch order.
        this.m_FieldIndex = new int[m_Batch.IndexFieldCount + 2];
        this.m_FieldIndex[0] = -2;
        this.m_FieldIndex[1] = -1;
        for (int i = 0; i < m_Batch.IndexFieldCount; i++)
        {
          this.m_FieldIndex[2 + i] = i;
        }
      }
      else
      {
        // The custom layout has one entry per chosen name, in the user's order.
        this.m_FieldIndex = new int[this.m_Fields.Count];
        for (int i = 0; i < this.m_FieldIndex.Length; ++i)
        {
          // The two pseudo-field names are matched by exact text before batch labels are checked.
          if ("Document image file name" == this.m_Fields[i])
          {
            this.m_FieldIndex[i] = -2;
          }
          else if ("Document page count" == this.m_Fields[i])
          {
            this.m_FieldIndex[i] = -1;
          }
          else
          {
            // A name matching no batch label keeps -1000 and is dropped from the output. The break
            // means the first field with a matching label wins.
            this.m_FieldIndex[i] = -1000;
            for (int j = 0; j < m_Batch.IndexFieldCount; ++j)
            {
              if (m_Batch.GetIndexField(j).Label == m_Fields[i])
              {
                this.m_FieldIndex[i] = j;
                break;
              }
            }
          }
        }
      }
    }

    public void Document(IDocument document, string indexFileName, string localImageFileName, string remoteImageFileName)
    {
      // The index file is opened per document at indexFileName and closed after both rows are
      // appended.
      using (TxtDoc textDoc = new TxtDoc(indexFileName, this.m_Encoding, this.m_Delimiter, this.m_Quote))
      {
        // The header walks the same map as the value row, so header and values stay aligned column
        // for column.
        if (this.m_Header)
        {
          List<string> columns = new List<string>();
          foreach (int index in this.m_FieldIndex)
          {
            switch (index)
            {
              // Skipped entries are left out of both rows, so the two rows always have the same
              // column count.
              case -1000: continue;
              case -2: columns.Add("DocumentFileName"); continue;
              case -1: columns.Add("PageCount"); continue;
              default: columns.Add(this.m_Batch.GetIndexField(index).Label); continue;
            }
          }
          textDoc.Append(columns);
        }
        {
          List<string> columns = new List<string>();
          foreach (int index in this.m_FieldIndex)
          {
            switch (index)
            {
              case -1000: continue;
              // The remote image file name is written, not the local one.
              case -2: columns.Add(remoteImageFileName); continue;
              case -1: columns.Add(document.PageCount.ToString()); continue;
              // The map value is the batch field position, and it is used directly as the
              // document's index data position.
              default: columns.Add(document.GetIndexDataValue(index)); continue;
            }
          }
          textDoc.Append(columns);
        }
      }
    }

    public void EndBatch(ReleaseResult result)
    {
    }
  }
}
