using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Imaging;
using GALRANIA.Common;
using Kofax.Eclipse.Base;

namespace AllaRa.CB_Exporter.Image.TIF
{
	/// <summary>
	/// Standard tiff converter that uses existing connector:
	/// TechNote2
	/// or a user supplied one:
	/// Kofax
	/// </summary>
	internal class TiffDocumentConverterStandard : ITiffDocumentOutputConverter
	{
		/// <summary>
		/// Wraps a connector found by GUID in an exporter plugin DLL.
		/// </summary>
		private readonly IDocumentOutputConverter m_Connector;

		internal TiffDocumentConverterStandard(IDocumentOutputConverter connector)
		{
			m_Connector = connector;
		}

		#region ITiffDocumentConverter Members

		/// <summary>
		/// Returns GUID for TIFF image exporter.
		/// </summary>
		public Guid Id
		{
			get
			{
				// Reports the wrapped connector's GUID, so lookups by GUID match the connector.
				return m_Connector.Id;
			}
		}

		/// <summary>
		/// Restore settings from a file.
		/// </summary>
		/// <param name="input">File to read.</param>
		public void DeserializeSettings(Stream input)
		{
			// Passes the stream straight through. An empty stream gives the connector its
			// defaults.
			m_Connector.DeserializeSettings(input);
		}

		/// <summary>
		/// Convert document into Tiff.
		/// </summary>
		/// <param name="doc">The document.</param>
		/// <param name="outputFileName">The output file name.</param>
		/// <param name="scale">The scale index.</param>
		/// <param name="indexFields">The index fields.</param>
		public void Convert(IDocument doc, string outputFileName, int scale, IDictionary<string, string> indexFields)
		{
			// Scale and index fields are ignored. The connector writes the file with its own
			// settings.
			m_Connector.Convert(doc, outputFileName);
		}
		#endregion
	}
}
