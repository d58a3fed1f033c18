/*
 * Writes a batch's index data as one XML document. StartBatch opens the document and writes batch
 * details, statistics and index-field definitions, then opens a Documents group. Each Document
 * call adds one Document entry with its index values, and EndBatch closes the document. The batch
 * and the document object are held in fields between these calls, so StartBatch must run before
 * any Document call. The file extension and encoding are user settings: SetupDialog edits them,
 * and SerializeSettings and DeserializeSettings store them as a versioned stream.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Security.Principal;
using System.Windows.Forms;

using Kofax.Eclipse.Base;
using Kofax.Eclipse.JobsManagement;

using GALRANIA.Common;

namespace AllaRa.CB_Exporter.Index.Batch.XML
{
	internal class ExporterIndexBatchXml : ICBExporterIndexBatch, ICBExporter
	{
		#region Serializable Properties

		/// <summary>
		/// Kept with its leading dot, e.g. ".XML", which is the form SetupDialog.Extension reads
		/// and writes.
		/// </summary>
		private string m_FileExtension;
		private XmlDoc.Encoding m_Encoding;

		#endregion

		#region Runtime members

		/// <summary>
		/// Set by StartBatch and read by Document for the index field count and labels.
		/// </summary>
		private IBatch m_Batch;
		private XmlDoc m_Doc;

		#endregion

		#region ICBExporter Members

		public string StringId 
		{
			get 
			{
				return "IndexBatchXml";
			}
		}

		public Guid Id 
		{
			get 
			{
				return new Guid("{9F61814D-478A-4594-847B-791632769F9E}");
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
				return m_FileExtension;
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
		/// Reads a version number first, and only version 0 is understood; its extension and
		/// encoding follow in the order SerializeSettings writes them. Any other version, or any
		/// read failure, falls back to ".XML" and UTF8 instead of throwing.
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
						m_FileExtension = deserializer.ReadString();
						m_Encoding = (XmlDoc.Encoding)deserializer.ReadInt32();
					}
					else
					{
						throw new Exception(this.StringId + ": Deserialization: Unexpected version.");
					}
				}
				catch (Exception)
				{
					m_FileExtension = ".XML";
					m_Encoding = XmlDoc.Encoding.UTF8;
				}
			}
		}

		public void SerializeSettings(Stream output)
		{
			using (Serializer serializer = new Serializer(output))
			{
				// The version must stay in step with DeserializeSettings, so a changed layout
				// needs a new number and a matching branch there.
				serializer.Write(0);
				serializer.Write(m_FileExtension);
				serializer.Write((int)m_Encoding);
			}
		}
	
		public void Setup(IList<Kofax.Eclipse.Base.IExporter> exporters, IJob job, 
			ICollection indexFieldNames, IDictionary<string, string> releaseData, 
			IApplication licenseData, FolderSettings.ImageLevel imageLevel)
		{
			SetupDialog dlg = new SetupDialog();
			dlg.Extension = m_FileExtension;
			dlg.Encoding = m_Encoding;
			// The settings change only on OK, so Cancel keeps the values the dialog was seeded
			// with.
			if (DialogResult.OK == dlg.ShowDialog())
			{
				m_FileExtension = dlg.Extension;
				m_Encoding = dlg.Encoding;
			}
			dlg.Dispose();
		}
	
		public void StartBatch(IBatch batch, IDictionary<string, string> releaseData, 
			IApplication licenseData, DateTime exportStart, string exportPath, string indexFileName)
		{
			m_Batch = batch;

			m_Doc = new XmlDoc(indexFileName, m_Encoding, "Batch");
			// Level 0 addresses the root Batch element, so these two namespace declarations go on
			// it.
			m_Doc.SetAttribute(0, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
			m_Doc.SetAttribute(0, "xmlns:xsd", "http://www.w3.org/2001/XMLSchema");

			// In these calls the first argument follows the nesting. Level 1 entries sit under
			// Batch, and level 2 entries sit under the last level 1 group, such as Statistics.
			m_Doc.Append(1, "Version", 1);
			m_Doc.Append(1, "Name", batch.Name);
			m_Doc.Append(1, "ReleasePath", exportPath);
			// In a .NET custom format "/" is the current culture's date separator, so "yyyy/MM/dd"
			// prints slashes only where the culture uses them.
			m_Doc.Append(1, "CreationDate", batch.CreationDateTime.ToString("yyyy/MM/dd"));
			m_Doc.Append(1, "CreationTime", batch.CreationDateTime.ToString("HH:mm:ss"));
			m_Doc.Append(1, "ProcessStartDate", exportStart.ToString("yyyy/MM/dd"));
			m_Doc.Append(1, "ProcessStartTime", exportStart.ToString("HH:mm:ss"));
			m_Doc.Append(1, "User", WindowsIdentity.GetCurrent().Name);

			m_Doc.Append(1, "Statistics");
			m_Doc.Append(2, "DocumentCount", batch.DocumentCount);
			m_Doc.Append(2, "FirstDocument", batch.FirstDocumentNumber);
			m_Doc.Append(2, "LastDocument", batch.LastDocumentNumber);
			// Only a DiskBatch supplies the page and image counts. For any other batch, Statistics
			// holds just the three document figures.
			DiskBatch diskBatch = batch as DiskBatch;
			if (diskBatch != null)
			{
				m_Doc.Append(2, "VRSDeletedPagesCount", diskBatch.VRSDeletedPagesCount);
				m_Doc.Append(2, "ManuallyDeletedPagesCount", diskBatch.ManuallyDeletedPagesCount);
				m_Doc.Append(2, "ColorImagesCount", diskBatch.ColorImagesCount);
				m_Doc.Append(2, "BitonalImagesCount", diskBatch.BitonalImagesCount);
				m_Doc.Append(2, "GrayscaleImagesCount", diskBatch.GrayscaleImagesCount);
				m_Doc.Append(2, "TotalPagesCount", diskBatch.TotalPagesCount);
				m_Doc.Append(2, "TotalImagesCount", diskBatch.TotalImagesCount);
			}

			m_Doc.Append(1, "IndexFields");
			// Definitions are written in index order from 0 to IndexFieldCount-1, the same order
			// Document uses to pair labels with values.
			for (int i = 0; i < batch.IndexFieldCount; i++)
			{
				IIndexField indexField = batch.GetIndexField(i);
				m_Doc.Append(2, "IndexField");
				m_Doc.Append(3, "Label", indexField.Label);
				m_Doc.Append(3, "Default", indexField.Default);
				m_Doc.Append(3, "Sticky", indexField.Sticky);
				m_Doc.Append(3, "ReadOnly", indexField.ReadOnly);
				m_Doc.Append(3, "Format", indexField.Format);
				m_Doc.Append(3, "MinimumLength", indexField.MinimumLength);
				m_Doc.Append(3, "Required", indexField.Required);
			}

			m_Doc.Append(1, "Documents");
		}
	
		/// <summary>
		/// Appends under the Documents group that StartBatch opened last, so it relies on
		/// StartBatch having set m_Doc and m_Batch.
		/// </summary>
		public void Document(IDocument document, string localImageFileName, string remoteImageFileName)
		{
			m_Doc.Append(2, "Document");
			m_Doc.Append(3, "Number", document.Number);
			m_Doc.Append(3, "PageCount", document.PageCount);
			m_Doc.Append(3, "IndexValues");
			// Value i is read from the document by position and labelled with batch field i, so
			// both must share the batch's field order.
			for (int i = 0; i < m_Batch.IndexFieldCount; i++)
			{
				m_Doc.Append(4, "IndexValue");
				m_Doc.Append(5, "Label", m_Batch.GetIndexField(i).Label);
				m_Doc.Append(5, "Value", document.GetIndexDataValue(i));
			}
			// Only the remote image file name goes into the entry.
			m_Doc.Append(3, "FileName", remoteImageFileName);
		}
	
		public void EndBatch(ReleaseResult result)
		{
			// The null check lets EndBatch run even when StartBatch never created a document.
			if (m_Doc != null)
				m_Doc.Close();
		}

		#endregion
	}
}
