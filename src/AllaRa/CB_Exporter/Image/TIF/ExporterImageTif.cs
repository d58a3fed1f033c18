using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GALRANIA.Common;
using Kofax.Eclipse.Base;

namespace AllaRa.CB_Exporter.Image.TIF
{
	/// <summary>
	/// Exports a batch either as one TIFF per document, or as one TIFF for the whole batch written
	/// in EndBatch when StartBatch gets a non-empty batch image file name.
	/// </summary>
	internal class ExporterImageTif : ICBExporterImage
	{
		// The plugin specifies the format of the tiff image.
		internal enum TiffFormat
		{
			/// <summary>
			/// These values are indices into TiffConverter and into the Format radio group, and are
			/// stored as ints in saved settings. Changing their order changes what existing
			/// settings mean. Index 3 (LZW) has no named member and is reached only through int
			/// casts.
			/// </summary>
			Kofax = 0,

			TechNote2 = 1,

			Uncompressed = 2,
		}

		/// <summary>
		/// Array to convert tiff format to guid of connectors that are used to create tiff images.
		/// </summary>
		/// <remarks>This table is in the same order as TiffFormat enumeration above!</remarks>
		private readonly Guid[] TiffConverter = new Guid[] 
		{
			// Kofax
			new Guid("{DE32AE85-FF8D-42E5-A8E7-D8EF23684E27}"),
			// TechNote2
			new Guid("{E783CBD1-2BB3-41EA-A725-72DEDF556ABF}"),
			// Uncompressed
			new Guid("{62124AE6-A055-4b2d-91BD-5F72112EB296}"),
			// LZW
			new Guid("{964A62D1-76D7-4ebe-AAD7-94CD9D9D1AC7}")
		};

		#region ICBExporterImage Members

		public string StringId
		{
			get
			{
				return "ImageTIF";
			}
		}

		/// <summary>
		/// Returns GUID for TIFF image exporter.
		/// </summary>
		public Guid Id
		{
			get
			{
				// OutputTIFF
				return new Guid("{47B590D2-CE3F-4243-ADC2-0CF75B80972A}");
			}
		}

		public override string ToString()
		{
			return "TIFF - Tagged Image File Format";
		}

		/// <summary>
		/// Data type must be Image.
		/// </summary>
		public DataType DataType
		{
			get
			{
				return DataType.Image;
			}
		}

		public string DefaultExtension
		{
			get
			{
				return ".TIF";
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
		/// Restore settings from a file.
		/// </summary>
		/// <param name="input">File to read.</param>
		public void DeserializeSettings(Stream input)
		{
			using (Deserializer ds = new Deserializer(input))
			{
				try
				{
					// The first int is the settings version. Version 0 was written before scale
					// existed, so it carries no scale value.
					switch (ds.ReadInt32())
					{
						case NoScaleVersion:
							m_Format = (TiffFormat)ds.ReadInt32();
							m_Scale = 0; // 100%
							break;

						case ScaleVersion:
							m_Format = (TiffFormat)ds.ReadInt32();
							m_Scale = ds.ReadInt32();
							break;

						default:
							throw new Exception(StringId + ": Deserialization: Unexpected version.");
					}
				}
				catch (Exception)
				{
					// Any read failure or unknown version falls back to Kofax at 100% instead of
					// failing the load.
					m_Format = TiffFormat.Kofax;
					m_Scale = 0; // 100%
				}
			}
		}

		/// <summary>
		/// Save current settings.
		/// </summary>
		/// <param name="output">File to save into.</param>
		public void SerializeSettings(Stream output)
		{
			using (Serializer se = new Serializer(output))
			{
				// Always writes the newest layout: version, format index, scale index.
				se.Write(ScaleVersion);
				se.Write((int)m_Format);
				se.Write(m_Scale);
			}
		}

		/// <summary>
		/// Ask user for a tiff format.
		/// </summary>
		/// <param name="exporters">List of all active exporters, including itself.</param>
		/// <param name="job">Exporting Job</param>
		/// <param name="indexFieldNames">Names of the index fields.</param>
		/// <param name="releaseData">The release data.</param>
		/// <param name="licenseData">Export job license data.</param>
		/// <param name="imageLevel">Information about image representation.</param>
		public void Setup(IList<IExporter> exporters, IJob job, ICollection indexFieldNames, IDictionary<string, string> releaseData, IApplication licenseData, FolderSettings.ImageLevel imageLevel)
		{
			SetupDialog setup = new SetupDialog();
			setup.Format = m_Format;
			setup.Scale = m_Scale;

			// The settings change only on OK. Cancel keeps the previous values.
			if (DialogResult.OK == setup.ShowDialog())
			{
				m_Format = setup.Format;
				m_Scale = setup.Scale;
			}
			setup.Dispose();
		}

		/// <summary>
		/// Start batch export into *.TIF format.
		/// </summary>
		/// <param name="batch">Batch information.</param>
		/// <param name="exporters">List of all active exporters.</param>
		/// <param name="releaseData">The release data.</param>
		/// <param name="licenseData">The license data.</param>
		public void StartBatch(IBatch batch, IList<IExporter> exporters, IDictionary<string, string> releaseData, Kofax.Eclipse.Base.IApplication licenseData, DateTime exportStart, string exportPath, string imageFileName, string imageTempFileName)
		{
			m_ImageFileName = imageFileName;
			m_ImageTempFileName = imageTempFileName;
			m_WholeBatch = new BatchDocument();
			m_IndexFields = null;
			// m_Format is used as an index into TiffConverter, so it must be 0..3.
			// LoadDocumentConverter throws if no converter has the matching GUID.
			m_DocumentConverter = LoadDocumentConverter(TiffConverter[(int)m_Format]);

			// set default parameters of the converter
			using (Stream stream = new MemoryStream())
			{
				// An empty stream makes the converter start from its defaults. The built-in
				// converters ignore the stream.
				m_DocumentConverter.DeserializeSettings(stream);
			}
		}

		/// <summary>
		/// Convert a single document.
		/// </summary>
		/// <param name="document">Document to export.</param>
		public void Document(IDocument document, IDictionary<string, string> indexFields, string imageFileName, string imageTempFileName)
		{
			// Save the image immediately
			if (string.IsNullOrEmpty(m_ImageFileName))
			{
				// Per-document mode, used when StartBatch got no batch file name. The document is
				// written to the temp name first and then moved into place.
				m_DocumentConverter.Convert(document, imageTempFileName, m_Scale, indexFields);

				// Delete comes before Move because File.Move fails when the target exists.
				// File.Delete does nothing for a missing file.
				if (imageTempFileName != imageFileName)
				{
					File.Delete(imageFileName);
					File.Move(imageTempFileName, imageFileName);
				}
			}
			else
			{
				// Documents without pages are skipped so they add nothing to the batch file.
				if (0 < document.PageCount)
				{
					m_WholeBatch.Append(document);
				}

				// Only the first document's index fields are kept for the whole batch file.
				if (m_IndexFields == null)
				{
					m_IndexFields = indexFields;
				}
			}
		}

		/// <summary>
		/// Single page export is not supported.
		/// </summary>
		/// <param name="page">Page to export.</param>
		/// <param name="imageFileName">Exported image file name.</param>
		public void Page(IPageEx page, string imageFileName)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Finish export of batch.
		/// </summary>
		public void EndBatch(ReleaseResult result)
		{
			// The batch file is written only on success. Otherwise the collected pages are
			// dropped.
			if (ReleaseResult.Success == result && !string.IsNullOrEmpty(m_ImageFileName))
			{
				m_WholeBatch.Certify();
				m_DocumentConverter.Convert(m_WholeBatch, m_ImageTempFileName, m_Scale, m_IndexFields);

				if (m_ImageTempFileName != m_ImageFileName)
				{
					File.Delete(m_ImageFileName);
					File.Move(m_ImageTempFileName, m_ImageFileName);
				}
			}
		}

		#endregion

		/// <summary>
		/// Load a converter that supports the user selected TIFF format.
		/// </summary>
		/// <param name="guid">User specified format.</param>
		/// <returns>Found converter.</returns>
		internal static ITiffDocumentOutputConverter LoadDocumentConverter(Guid guid)
		{
			// Check standalone converters
			ITiffDocumentOutputConverter tiffDocumentConverterUncompressed = new TiffDocumentConverterUncompressed();
			// Built-in converters are checked first, so their GUIDs never cause a directory scan.
			if (tiffDocumentConverterUncompressed.Id.Equals(guid))
			{
				return tiffDocumentConverterUncompressed;
			}
			ITiffDocumentOutputConverter tiffDocumentConverterLZW = new TiffDocumentConverterLZW();
			if (tiffDocumentConverterLZW.Id.Equals(guid))
			{
				return tiffDocumentConverterLZW;
			}

			// Search all export engine directories
			foreach (string dllFileName in Directory.GetFiles(GALRANIA.Common.Utilities.GetSpecialName(GALRANIA.Common.Utilities.SpecialName.ExpressExportersDirectory, ""), "*.dll"))
			{
				// Assemblies that fail to load or to list their types are skipped. The first
				// matching type found, in directory file order, wins.
				try
				{
					Assembly dllAssembly = Assembly.LoadFile(dllFileName);

					foreach (Type type in dllAssembly.GetTypes())
					{
						if (type.IsClass && !type.IsAbstract && type.IsVisible && type.GetConstructor(Type.EmptyTypes) != null && type.GetInterface("IDocumentOutputConverter") != null)
						{
							IDocumentOutputConverter documentOutputConverter = (IDocumentOutputConverter)dllAssembly.CreateInstance(type.FullName);

							if (documentOutputConverter != null)
							{
								if (documentOutputConverter.Id.Equals(guid))
								{
									return new TiffDocumentConverterStandard(documentOutputConverter);
								}
							}
						}
					}
				}
				catch (Exception)
				{
					// Just skip the assembly that could not be loaded.
				}
			}
			// Reached when neither a built-in converter nor a plugin has the GUID.
			throw new Exception(string.Format("Exporter not found: {0}", guid));
		}

		/// <summary>
		/// Settings layout versions. A new layout needs a new value and a matching case in
		/// DeserializeSettings.
		/// </summary>
		private const int NoScaleVersion = 0;
		private const int ScaleVersion = 1;

		private string m_ImageFileName;
		private string m_ImageTempFileName;
		private TiffFormat m_Format;
		/// <summary>
		/// Scale index 0..3 as used by Img.ResizedImage, not a percentage.
		/// </summary>
		private int m_Scale;
		private ITiffDocumentOutputConverter m_DocumentConverter;
		private BatchDocument m_WholeBatch;
		private IDictionary<string, string> m_IndexFields;
	}

}
