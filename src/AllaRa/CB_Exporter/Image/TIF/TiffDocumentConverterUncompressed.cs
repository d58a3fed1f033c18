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
				ImageCodecInfo codecInfo = GALRANIA.Common.Utilities.GetImageCodecInfo("image/tiff");
				EncoderParameters encoderParams = new EncoderParameters( 2 );

				// Encoder.Compression: Specifies the scheme to use when compressing an image.
				encoderParams.Param[ 0 ] = new EncoderParameter( System.Drawing.Imaging.Encoder.Compression, (int) EncoderValue.CompressionNone ); // 6
      
				// Encoder.SaveFlag: Specifies how to save an image within a TIFF file.
				encoderParams.Param[ 1 ] = new EncoderParameter( System.Drawing.Imaging.Encoder.SaveFlag, (int) EncoderValue.MultiFrame ); // 18

				// Saving with MultiFrame starts the multipage file. Later pages are appended to
				// this same bitmap, so it must stay alive until all pages are added.
				firstImg.Bitmap.Save( outputFileName, codecInfo, encoderParams );

				for ( int i = 2; i <= doc.PageCount; i++ )
				{
					Tiff img = new Tiff( doc.GetPage( i ).OutputFileName );

					img.Bitmap = img.Bitmap.Resize( scale );
					// Only the save flag changes for added pages. The no-compression parameter is
					// kept for every frame.
					encoderParams.Param[ 1 ] = new EncoderParameter( System.Drawing.Imaging.Encoder.SaveFlag, (int) EncoderValue.FrameDimensionPage ); // 23

					firstImg.Bitmap.SaveAdd( img.Bitmap, encoderParams );
					img.DisposeBitmap();
				}

				// Released only after the last SaveAdd, because this bitmap carries the multipage
				// file.
				firstImg.DisposeBitmap();
			}
		}//Convert

		#endregion

	}
}
