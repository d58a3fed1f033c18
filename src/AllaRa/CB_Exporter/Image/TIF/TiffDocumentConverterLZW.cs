using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Imaging;
using GALRANIA.Common;
using Kofax.Eclipse.Base;

namespace AllaRa.CB_Exporter.Image.TIF
{
	/// <summary>
	/// Document converter using LZW compression: EncoderValue.CompressionLZW
	/// </summary>
	internal class TiffDocumentConverterLZW : ITiffDocumentOutputConverter
	{
		#region ITiffDocumentConverter Members

		/// <summary>
		/// Returns GUID for LZW document converter.
		/// </summary>
		public Guid Id
		{
			// Must equal the LZW entry in ExporterImageTif.TiffConverter, or LoadDocumentConverter
			// will not pick this class.
			get
			{
				// TiffDocumentConverterLZW
				return new Guid("{964A62D1-76D7-4ebe-AAD7-94CD9D9D1AC7}");
			}
		}

		/// <summary>
		/// It has no settings, thus no restore is required.
		/// </summary>
		/// <param name="input">Stream to read from.</param>
		public void DeserializeSettings(System.IO.Stream input)
		{
		}//DeserializeSettings

		/// <summary>
		/// Convert document using LZW compression.
		/// </summary>
		/// <param name="doc">The document.</param>
		/// <param name="outputFileName">The output file name.</param>
		/// <param name="scale">The scale index.</param>
		/// <param name="indexFields">The index fields.</param>
		public void Convert(IDocument doc, string outputFileName, int scale, IDictionary<string, string> indexFields)
		{
			// A document with no pages writes no file at all.
			if (0 < doc.PageCount)
			{
				Tiff firstImg = new Tiff( doc.GetPage( 1 ).OutputFileName );

				// Every page is scaled before encoding, including the first.
				firstImg.Bitmap = firstImg.Bitmap.Resize( scale );

				// The first page starts the multipage file; later pages are added to it.
				firstImg.Bitmap.SaveTiff( outputFileName, false, EncoderValue.CompressionLZW );

				for ( int i = 2; i <= doc.PageCount; i++ )
				{	
					Tiff img = new Tiff( doc.GetPage( i ).OutputFileName );

					img.Bitmap = img.Bitmap.Resize( scale );
					img.Bitmap.SaveTiff( outputFileName, true, EncoderValue.CompressionLZW );
					img.DisposeBitmap();
				}

				firstImg.DisposeBitmap();
			}
		}//Convert

		#endregion
	}
}
