using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Imaging;
using GALRANIA.Common;
using Kofax.Eclipse.Base;

namespace AllaRa.CB_Exporter.Image.TIF
{
	/// <summary>
	/// Document converter using no compression: EncoderValue.CompressionNone
	/// </summary>
	internal class TiffDocumentConverterUncompressed : ITiffDocumentOutputConverter
	{
		#region ITiffDocumentConverter Members

		/// <summary>
		/// Returns GUID for (un)compressed TIF document.
		/// </summary>
		public Guid Id
		{
			// Must equal the Uncompressed entry in ExporterImageTif.TiffConverter, or
			// LoadDocumentConverter will not pick this class.
			get
			{
				// TiffDocumentConverterUncompressed
				return new Guid("{62124AE6-A055-4b2d-91BD-5F72112EB296}");
			}
		}

		/// <summary>
		/// It has no settings, thus no restore is required.
		/// </summary>
		/// <param name="input">Stream to read from.</param>
		public void DeserializeSettings(Stream input)
		{
		}//DeserializeSettings

		/// <summary>
		/// Convert document using no compression: EncoderValue.CompressionNone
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
				firstImg.Bitmap.SaveTiff( outputFileName, false, EncoderValue.CompressionNone );

				for ( int i = 2; i <= doc.PageCount; i++ )
				{
					Tiff img = new Tiff( doc.GetPage( i ).OutputFileName );

					img.Bitmap = img.Bitmap.Resize( scale );
					img.Bitmap.SaveTiff( outputFileName, true, EncoderValue.CompressionNone );
					img.DisposeBitmap();
				}

				firstImg.DisposeBitmap();
			}
		}//Convert

		#endregion

	}
}
