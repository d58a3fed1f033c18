/*
 * Writes one XML index file per batch, holding the batch name, release path, creation and start
 * times, the current user, document statistics and the index field definitions. The file extension
 * and encoding are the only settings: Setup edits them in a dialog, and they are stored as a
 * version number followed by the extension and the encoding. StartBatch only records the batch,
 * start time, release path and target file name, and EndBatch writes the file from those fields.
 * StartBatch must therefore run first; if no batch was recorded, EndBatch writes nothing.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Principal;
using GALRANIA.Common;
using Kofax.Eclipse.Base;
using Kofax.Eclipse.JobsManagement;
using XmlDoc=GALRANIA.Common.XmlDoc;

namespace AllaRa.CB_Exporter.Index.BatchHeader.XML
{
	class ExporterIndexBatchHeaderXml : ICBExporterIndexBatchHeader, ICBExporter
	{
		// Exporter Settings
		string m_FileExtension;
		/// <summary>
		/// Stored as an int by SerializeSettings and cast back when read, so the enum's numeric
		/// values must stay stable.
		/// </summary>
		XmlDoc.Encoding m_Encoding;
		
		#region ICBExporter Members
		public string StringId { get { return "IndexBatchHeaderXml"; } }

		public Guid Id { get { return new Guid("{627137CD-E21B-497b-8A12-5A86FFC2AAAA}"); } }

		public override string ToString()
		{
			return "XML";
		}

		public DataType DataType { get { return DataType.Index; } }
		
		public string DefaultExtension { get { return m_FileExtension; } }

        public bool IsCustomizable { get { return true; } }

		/// <summary>
		/// Any failure falls back to ".XML" and UTF8 for both settings, even when only the encoding
		/// could not be read. This includes an empty stream, a truncated one or a version other
		/// than 0.
		/// </summary>
		public void DeserializeSettings(Stream input)
		{
			using (var deserializer = new Deserializer(input))
			{
				try
				{
                    // The exception thrown for a wrong version is caught just below, so a wrong
                    // version resets the settings to defaults rather than reaching the caller.
                    if (0 != deserializer.ReadInt32())
                    {
                        throw new Exception(StringId + ": Deserialization: Unexpected version.");
                    }
                        m_FileExtension = deserializer.ReadString();
					m_Encoding = (XmlDoc.Encoding)deserializer.ReadInt32();
				}
				catch (Exception)
				{
					m_FileExtension = ".XML";
					m_Encoding = XmlDoc.Encoding.UTF8;
				}
			}
		}

		/// <summary>
		/// Writes the layout DeserializeSettings expects: int version 0, the extension string, then
		/// the encoding as an int. Changing the order here requires the same change there.
		/// </summary>
		public void SerializeSettings(Stream output)
		{
			using (var serializer = new Serializer(output))
			{
				serializer.Write(0); // version
				serializer.Write(m_FileExtension);
				serializer.Write((int)m_Encoding);
			}
		}

        public void Setup(IList<IExporter> exporters, IJob job, ICollection indexFieldNames, IDictionary<string, string> releaseData, IApplication licenseData, FolderSettings.ImageLevel imageLevel)
		{
			SetupDialog dialog = new SetupDialog();
			dialog.Extension = m_FileExtension;
			dialog.Encoding = m_Encoding;

			// Cancel or close leaves both settings unchanged.
			if (DialogResult.OK == dialog.ShowDialog())
			{
				m_FileExtension = dialog.Extension;
				m_Encoding = dialog.Encoding;
			}
			dialog.Dispose();
		}

		#endregion

		#region ICBExporterBatch Members

		IBatch m_Batch;
		DateTime m_ExportStart;
		string m_ExportPath;
		string m_IndexFileName;
		public void StartBatch(IBatch batch, IDictionary<string, string> releaseData, 
            IApplication licenseData, DateTime exportStart, string exportPath, string indexFileName)
		{
			m_Batch = batch;
			m_ExportStart = exportStart;
			m_ExportPath = exportPath;
			m_IndexFileName = indexFileName;
		}

		public void EndBatch(ReleaseResult result)
		{
			// Still null when StartBatch was never called, and then no file is created.
			if (null != m_Batch)
			{
				// The root element is "Batch" and the file is written to the name given to
				// StartBatch. The leading number of each later call rises with the nesting the
				// element names suggest, so moving a call can change which parent an entry
				// follows.
				using (var xmlDoc = new XmlDoc(m_IndexFileName, m_Encoding, "Batch"))
				{
					xmlDoc.SetAttribute(0, "xmlns:xsi", @"http://www.w3.org/2001/XMLSchema-instance");
                    xmlDoc.SetAttribute(0, "xmlns:xsd", @"http://www.w3.org/2001/XMLSchema");
					xmlDoc.Append(1, "Version", 1);
					xmlDoc.Append(1, "Name", m_Batch.Name);
					xmlDoc.Append(1, "ReleasePath", m_ExportPath);
					// In .NET custom formats, "/" and ":" are the culture's date and time
					// separators, so a culture using dots for dates writes dots here.
					xmlDoc.Append(1, "CreationDate", m_Batch.CreationDateTime.ToString("yyyy/MM/dd"));
					xmlDoc.Append(1, "CreationTime", m_Batch.CreationDateTime.ToString("HH:mm:ss"));
					xmlDoc.Append(1, "ProcessStartDate", m_ExportStart.ToString("yyyy/MM/dd"));
					xmlDoc.Append(1, "ProcessStartTime", m_ExportStart.ToString("HH:mm:ss"));
                    xmlDoc.Append(1, "User", WindowsIdentity.GetCurrent().Name);
					xmlDoc.Append(1, "Statistics");
					xmlDoc.Append(2, "DocumentCount", m_Batch.DocumentCount);
					xmlDoc.Append(2, "FirstDocument", m_Batch.FirstDocumentNumber);
					xmlDoc.Append(2, "LastDocument", m_Batch.LastDocumentNumber);

					// Disk batch
					if(m_Batch is DiskBatch)
					{
						DiskBatch batch = (DiskBatch) m_Batch;
					
						// Batch Statistics
						xmlDoc.Append(2, "VRSDeletedPagesCount", batch.VRSDeletedPagesCount);
						xmlDoc.Append(2, "ManuallyDeletedPagesCount", batch.ManuallyDeletedPagesCount);
						xmlDoc.Append(2, "ColorImagesCount", batch.ColorImagesCount);
						xmlDoc.Append(2, "BitonalImagesCount", batch.BitonalImagesCount);
						xmlDoc.Append(2, "GrayscaleImagesCount", batch.GrayscaleImagesCount);
						xmlDoc.Append(2, "TotalPagesCount", batch.TotalPagesCount);
						xmlDoc.Append(2, "TotalImagesCount", batch.TotalImagesCount);
					}

					xmlDoc.Append(1, "IndexFields");
					// Fields are written in index order 0 to IndexFieldCount-1. With a count of
					// zero only the empty IndexFields entry is written.
					for(int i = 0; i < m_Batch.IndexFieldCount; i++)
					{
						IIndexField indexField = m_Batch.GetIndexField(i);

						xmlDoc.Append(2, "IndexField");
						xmlDoc.Append(3, "Label", indexField.Label);
						xmlDoc.Append(3, "Default", indexField.Default);
						xmlDoc.Append(3, "Sticky", indexField.Sticky);
						xmlDoc.Append(3, "ReadOnly", indexField.ReadOnly);
						xmlDoc.Append(3, "Format", indexField.Format);
						xmlDoc.Append(3, "MinimumLength", indexField.MinimumLength);
						xmlDoc.Append(3, "Required", indexField.Required);
					}
				}
			}
		}

		#endregion
	}
}
