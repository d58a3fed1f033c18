/*
 * Writes the text of scanned documents to index files. Each document or page is first turned into
 * a temporary PDF by the PDF exporter found in StartBatch, and the text is then pulled from that
 * PDF into the index file. StartBatch must run before Document or Page, because it finds that
 * converter and keeps a copy of its settings. ExtractText loads the OCR settings into the
 * converter for each conversion and then restores that copy. The OCR languages, fast mode,
 * extension, encoding and page header are saved with a version number and edited through
 * SetupDialog.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

using GALRANIA.Common;
using static GALRANIA.Common.TxtDoc;
using Kofax.Eclipse.Base;
using GALRANIA.Common.PdfLib;
using GALRANIA.Common.PdfLib.Express;

using static AllaRa.FolderSettings;

namespace AllaRa.CB_Exporter.Index.Text.TXT
{
    class ExporterTextTxt : ICBExporterText
    {
        public string StringId { get { return "TextTxt"; } }
        public Guid   Id { get { return new Guid( "{8910D305-8B5F-49b4-9817-B93A6F1305DE}" ); } }
        public override string ToString() { return "Text" ; }

        /// <summary>
        /// OCR settings passed to the PDF converter for each conversion, not kept in it.
        /// </summary>
        private List<string> m_OcrLanguages;
        private bool         m_OcrFastMode;
        private string       m_FileExtension;
        private Encoding     m_Encoding;
        /// <summary>
        /// Written before the text of every page when it is not empty.
        /// </summary>
        private string       m_PageHeader;

        /// <summary>
        /// Found and set in StartBatch; Document and Page depend on it being set.
        /// </summary>
        private IDocumentOutputConverter m_DocumentConverter;
        /// <summary>
        /// Converter settings saved in StartBatch and put back after each conversion.
        /// </summary>
        private byte[] m_ExporterData;

        public DataType DataType { get { return DataType.Index; } }
        public string DefaultExtension { get { return m_FileExtension; } }
        public bool   IsCustomizable { get { return true; } }

        /// <summary>
        /// Reads the layout written by SerializeSettings. Any read failure, including a version
        /// other than 0, loads the defaults instead of throwing: English, fast mode, ".TXT", UTF-8
        /// and no header.
        /// </summary>
        public void DeserializeSettings( Stream input )
        {
            using ( Deserializer deserializer = new Deserializer( input ) )
            {
                try
                {
                    int version = deserializer.ReadInt32();
                    if ( version == 0 )
                    {
                        m_OcrLanguages = deserializer.ReadListString();
                        m_OcrFastMode  = deserializer.ReadBoolean();
                        m_FileExtension = deserializer.ReadString();
                        m_Encoding      = (Encoding)deserializer.ReadInt32();
                        m_PageHeader    = deserializer.ReadString();
                    }
                    else
                        throw new Exception( StringId + ": Deserialization: Unexpected version." );
                }
                catch ( Exception )
                {
                    m_OcrLanguages = new List<string>();
                    m_OcrLanguages.Add( "English" );
                    m_OcrFastMode = true;
                    m_FileExtension = ".TXT";
                    m_Encoding   = Encoding.UTF8;
                    m_PageHeader = string.Empty;
                }
            }
        }

        /// <summary>
        /// Writes version 0 and then the fields in the exact order DeserializeSettings reads them.
        /// A changed layout needs a new version number, or older data falls back to the defaults.
        /// </summary>
        public void SerializeSettings( Stream output )
        {
            using ( Serializer serializer = new Serializer( output ) )
            {
                serializer.Write( (int)0 );
                serializer.Write( m_OcrLanguages );
                serializer.Write( m_OcrFastMode );
                serializer.Write( m_FileExtension );
                serializer.Write( (int)m_Encoding );
                serializer.Write( m_PageHeader );
            }
        }

        /// <summary>
        /// Settings are copied back only when the dialog returns OK, so Cancel leaves every field
        /// unchanged.
        /// </summary>
        public void Setup( IList<IExporter> exporters, IJob job, ICollection indexFieldNames, IDictionary<string, string> releaseData, IApplication licenseData, ImageLevel imageLevel )
        {
            SetupDialog dlg = new SetupDialog();
            dlg.OcrLanguages = m_OcrLanguages;
            dlg.OcrFastMode  = m_OcrFastMode;
            dlg.Extension    = m_FileExtension;
            dlg.Encoding     = m_Encoding;
            dlg.PageHeader   = m_PageHeader;

            if ( DialogResult.OK == dlg.ShowDialog() )
            {
                m_OcrLanguages  = dlg.OcrLanguages;
                m_OcrFastMode   = dlg.OcrFastMode;
                m_FileExtension = dlg.Extension;
                m_Encoding      = dlg.Encoding;
                m_PageHeader    = dlg.PageHeader;
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Uses the first exporter whose Id matches ExpressPdf and which can convert documents. Its
        /// current settings are saved so ExtractText can restore them after swapping in the OCR
        /// settings.
        /// </summary>
        public void StartBatch( IBatch batch, IList<IExporter> exporters, IDictionary<string, string> releaseData, IApplication licenseData, DateTime exportStart, string exportPath )
        {
            foreach ( IExporter exporter in exporters )
            {
                if ( exporter.Id.Equals( ExpressPdf.Id ) &&
                     exporter is IDocumentOutputConverter )
                {
                    m_DocumentConverter = exporter as IDocumentOutputConverter;
                    m_ExporterData      = GALRANIA.Common.Utilities.SerializeExporter( m_DocumentConverter );
                    break;
                }
            }

            if ( m_DocumentConverter == null ) throw new Exception( "PDF converter not found." );
        }

        /// <summary>
        /// Without activation, only document 1 gets full text. Later documents get a short notice
        /// file, preceded by the page header if there is one.
        /// </summary>
        public void Document( IDocument document, string localIndexFileName, string remoteIndexFileName )
        {
            string tempFileName = TempDirectory.NewShortFileName( ".PDF" );

            if ( !ExportConnectorSettings.Instance.CheckActivated() &&
                 1 < document.Number )
            {
                // CreateNew throws if the index file already exists.
                using ( Stream stream = new FileStream( localIndexFileName, FileMode.CreateNew ) )
                {
                    // ASCII and UTF8 map to the matching .NET encodings; any other value becomes
                    // System.Text.Encoding.Unicode (UTF-16).
                    using ( StreamWriter sw = new StreamWriter( stream, m_Encoding == Encoding.ASCII ? System.Text.Encoding.ASCII : Encoding.UTF8 == m_Encoding ? System.Text.Encoding.UTF8 : System.Text.Encoding.Unicode ) )
                    {
                        if ( !string.IsNullOrEmpty( m_PageHeader ) ) sw.WriteLine( m_PageHeader );
                        sw.WriteLine( "In demonstration mode, full text output is only produced for the first document." );
                        sw.WriteLine( "To produce full text output for all documents, please purchase a production license." );
                    }
                }
            }
            else ExtractText( document, -1, tempFileName, localIndexFileName );
        }

        /// <summary>
        /// Extracts the text of one page, selected by its page number.
        /// </summary>
        public void Page( IDocument document, IPage page, string localIndexFileName, string remoteIndexFileName )
        {
            string tempFileName = TempDirectory.NewShortFileName( ".PDF" );

            ExtractText( document, page.Number, tempFileName, localIndexFileName );
        }

        /// <summary>
        /// A pageNumber of -1 converts the whole document; any other value wraps the chosen page in
        /// a single-page document first.
        /// </summary>
        private void ExtractText( IDocument document, int pageNumber, string tempFileName, string indexFileName )
        {
            GALRANIA.Common.Utilities.DeserializeExporter( m_DocumentConverter, ExpressPdf.Serialize( m_OcrLanguages, m_OcrFastMode ) );

            try
            {
                m_DocumentConverter.Convert( ( pageNumber == -1 ) ? document : (IDocument)new Image.SinglepageDocument( document, pageNumber ), tempFileName );
            }
            finally
            {
                // Puts back the settings captured in StartBatch, also when the conversion fails.
                GALRANIA.Common.Utilities.DeserializeExporter( m_DocumentConverter, m_ExporterData );
            }

            // If the conversion left no PDF, nothing is written to the index file.
            if ( File.Exists( tempFileName ) )
            {
                System.Text.Encoding encoding = m_Encoding == Encoding.ASCII ? System.Text.Encoding.ASCII :
                                                Encoding.UTF8 == m_Encoding ? System.Text.Encoding.UTF8 :
                                                System.Text.Encoding.Unicode;

                // Chooses between an external helper process and reading the PDF directly, based
                // on the version that ExpressVer reports.
                if (GALRANIA.Common.Utilities.ExpressVer() != "3.1")
                {
                    // The helper gets the temporary PDF path as its only argument. Any nonzero
                    // exit code is raised as an exception that carries the code.
                    using ( Process process = new Process() )
                    {
                        process.StartInfo.FileName = Path.Combine( Application.StartupPath, "AllaRa_Ext.exe" );
                        process.StartInfo.Arguments = tempFileName;
                        process.Start();
                        process.WaitForExit();
                        if ( process.ExitCode != 0 )
                            throw new Exception( string.Format( "Unable to extract text. Error #{0}.", process.ExitCode ) );
                    }
                    // Reads the helper's numbered output files in order. For example, temp
                    // "ABC.PDF" gives "ABC._0000.TXT", then "ABC._0001.TXT", and so on. The loop
                    // stops at the first missing number, so a gap ends the output. In this branch
                    // each piece is appended to the index file rather than written to a new one.
                    int p = 0;
                    while ( true )
                    {
                      string fn = Path.ChangeExtension( tempFileName, string.Format( "_{0:D4}.TXT", p ) );
                      if ( !File.Exists( fn ) ) break;
                      if ( !string.IsNullOrEmpty( m_PageHeader ) ) File.AppendAllText( indexFileName, m_PageHeader + "\r\n", encoding );
                      string txt = File.ReadAllText( fn );
                      File.AppendAllText( indexFileName, txt, encoding );
                      p++;
                    }
                }
                else
                {
                  // Reads the PDF page by page from 0 and writes each line of every paragraph,
                  // with the header before each page.
                  using ( Pdf pdfFile = new Pdf( tempFileName ) )
                  {
                    using ( Stream stream = new FileStream( indexFileName, FileMode.CreateNew ) )
                    {
                        using ( StreamWriter sw = new StreamWriter( stream, encoding ) )
                        {
                            for ( int p = 0; p < pdfFile.PageCount; p++ )
                            {
                                if ( !string.IsNullOrEmpty( m_PageHeader ) ) sw.WriteLine( m_PageHeader );

                                foreach ( Paragraph paragraph in pdfFile.ReadPageText( p, true ) )
                                {
                                    foreach ( string line in paragraph.Text )
                                    {
                                        sw.WriteLine( line );
                                    }
                                }
                            }
                        }
                    }
                  }
                }
            }
        }

        /// <summary>
        /// Nothing is kept per batch that needs closing.
        /// </summary>
        public void EndBatch( ReleaseResult result )
        {
        }
    }
}
