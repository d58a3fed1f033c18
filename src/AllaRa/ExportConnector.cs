/*
 * Implements a multipage release script that writes images, index files and full text through
 * sub-exporters and uploads them to a remote server over FTP, FTPS or SFTP. The host calls
 * StartRelease once to choose the sub-exporters and find the page converter, then StartBatch,
 * Release for each document and EndBatch for every batch, and EndRelease at the end. Per-document
 * outputs go to local temporary files that are uploaded at once, while batch-level outputs build
 * up in temporary files named in StartBatch and are uploaded in EndBatch only on success. Each
 * remote name comes from a template and a version number that rises until a free name is found,
 * unless overwriting is allowed. Without activation, batch size is capped and documents are
 * wrapped in StampedDocument.
 */
#region Using Directives

using System;
using System.IO;
using System.Collections.Generic;
using Kofax.Eclipse.Base;
using GALRANIA.Common;
using AllaRa.Destination;

#endregion // Using Directives

namespace AllaRa
{
    public class ExportConnector : IReleaseScript2, CB_ProductInfo.ICbProductInfo
    {
        #region CB_ExporterDll

        /// <summary>
        /// Demonstration-mode limits checked in StartBatch: a batch with more than 10 documents, or
        /// more than 100 pages in total, is refused while the connector is not activated.
        /// </summary>
        private const int MaxiDocuments = 10;
        private const int MaxiPages = 100;

        // release
        private bool m_Activated;
        /// <summary>
        /// Assigned only in DeserializeSettings, so that call must come before SerializeSettings,
        /// Setup, StartRelease and any batch work, which all read it.
        /// </summary>
        private FolderSettings m_Settings;
        /// <summary>
        /// The host exporter found in StartRelease by its fixed Id; Release passes it to
        /// NormalizedDocument for every document.
        /// </summary>
        private IPageOutputConverter m_FileTypeConverter;
        private IBatch m_Batch;
        private IList<IExporter> m_Exporters;
        private IDictionary<string, string> m_ReleaseData;
        private IApplication m_LicenseData;
        /// <summary>
        /// Batch-wide page counter used in full text file names; reset to 1 in StartBatch and
        /// advanced in Release as text files are written.
        /// </summary>
        private int m_BatchPageNumber;
        private DateTime m_ExportStart;
        private AllaRa.CB_Exporter.Index.BatchHeader.ICBExporterIndexBatchHeader m_IndexBatchHeader;
        /// <summary>
        /// Remote name and local temp file of the batch header; the temp file is filled through the
        /// batch and uploaded to this name in EndBatch.
        /// </summary>
        private string m_IndexBatchHeaderName;
        private string m_IndexBatchHeaderTemp;
        /// <summary>
        /// The Started flags are set only after a sub-exporter's StartBatch returns, so EndBatch
        /// finishes only the sub-exporters that really began.
        /// </summary>
        private bool m_IndexBatchHeaderStarted;
        private AllaRa.CB_Exporter.Index.Batch.ICBExporterIndexBatch m_IndexBatch;
        private string m_IndexBatchName;
        private string m_IndexBatchTemp;
        private bool m_IndexBatchStarted;
        private AllaRa.CB_Exporter.Index.Document.ICBExporterIndexDocument m_IndexDocument;
        private bool m_IndexDocumentStarted;
        private AllaRa.CB_Exporter.Index.Text.ICBExporterText m_Text;
        private bool m_TextStarted;
        private AllaRa.CB_Exporter.Image.ICBExporterImage m_ImageConverter;
        /// <summary>
        /// Remote and local temp names of the single image file used when images are written at
        /// batch level; both stay empty otherwise.
        /// </summary>
        private string m_ImageDocumentName;
        private string m_ImageTempDocumentName;
        private bool m_ImageConverterStarted;

        // destination
        private IDestination m_Destination;

        // others
        private string m_LogFile;

        #endregion CB_ExporterDll

        /// <summary>
        /// Serves as the display name, the settings key and the temp and log directory key, so
        /// changing it changes where settings and files are found.
        /// </summary>
        internal static string StringId { get { return "Secure File Transfer"; } }

        #region IReleaseScript2 Members

        /// <summary>
        /// A GUID that uniquely identifies this export connector
        /// </summary>
        public Guid Id
        {
            // Reads the assembly-level GuidAttribute of the assembly holding this type; if that
            // attribute is absent the cast gives null and reading Value throws
            // NullReferenceException.
            get
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(this.GetType());
                System.Runtime.InteropServices.GuidAttribute attribGuid = (System.Runtime.InteropServices.GuidAttribute)Attribute.GetCustomAttribute(assembly, typeof(System.Runtime.InteropServices.GuidAttribute), false);
                return new Guid(attribGuid.Value);
            }
        }

        /// <summary>
        /// The name of this export connector
        /// </summary>
        public string Name
        {
            get { return ExportConnector.StringId; }
        }

        /// <summary>
        /// The description of this export connector
        /// </summary>
        public string Description
        {
            get { return "Export multipage files over a TCP-based network."; }
        }

        /// <summary>
        /// Get the export connector's supported working mode.
        /// </summary>
        public ReleaseMode WorkingMode
        {
            // Only multipage release is offered, so the host is expected to call
            // Release(IDocument) and never the single-page methods.
            get { return ReleaseMode.Multi; }
        }

        /// <summary>
        /// Tests whether the specified release mode is supported.
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool IsSupported(ReleaseMode mode)
        {
            // True for ReleaseMode.Multi only, as WorkingMode is fixed.
            return mode == this.WorkingMode;
        }

        /// <summary>
        /// Persist the settings in this export connector.
        /// </summary>
        /// <param name="input">The input stream from which this export connector should deserialize its state.</param>
        public void DeserializeSettings(Stream input)
        {
            // Replaces the whole settings object with one read from the stream through the shared
            // Deserializer.
            m_Settings = (FolderSettings)new FolderSettings().Deserialize(new GALRANIA.Common.Deserializer(input));
        }

        /// <summary>
        /// Persist the settings in this export connector.
        /// </summary>
        /// <param name="output">The output stream to which this export connector should serialize its state.</param>
        public void SerializeSettings(Stream output)
        {
            // Writes under StringId, the same key the settings are used with elsewhere in this
            // class.
            m_Settings.Serialize(ExportConnector.StringId, output);
        }

        /// <summary>
        /// Start a batch release. This method is called first.
        /// </summary>
        /// <param name="batch">An interface to the entire batch being released.</param>
        /// <returns>Returns a handle that will be passed to the release and to the endbatch methods in subsequent calls. May be null.</returns>
        public object StartBatch(IBatch batch)
        {
            // Per-batch state is reset here: the page counter restarts at 1 and m_ExportStart is
            // the batch time used in every name template of this batch.
            m_Batch = batch;
            m_BatchPageNumber = 1;
            m_ExportStart = DateTime.Now;
            // Demo-mode gate. For example, 11 documents or 101 pages in total fail the check below
            // and the batch is rejected with the limits message before any connection is made.
            if (!m_Activated)
            {
                // The expiry notice is put in front of both the rejection message and the
                // confirmation prompt.
                string expired = ExportConnectorSettings.Instance.IsExpired ? "Your Activation Code has expired. " : "";
                if (MaxiDocuments < batch.DocumentCount || MaxiPages < Utilities.BatchPageCount(batch))
                {
                    string limited = String.Format("You are currently running in demonstration mode, only batches containing up to {0} documents or a total of {1} images can be exported.{2}Please delete some documents or images and try again.", ExportConnector.MaxiDocuments, ExportConnector.MaxiPages, Environment.NewLine);
                    // The hint about activating is added only when an ExpressId is known.
                    string productionMode = String.IsNullOrEmpty(ExportConnectorSettings.Instance.ExpressId) ? "" : String.Format("{0}To switch the selected export connector to production mode, click 'Activate...' in the export setup dialog.", Environment.NewLine);
                    throw new Exception(expired + limited + productionMode);
                }
                Utilities.SetThemeName(AppProfileSettings.Instance.ThemeName);
                string question = String.Format("Do you want to export batch {0}?", batch.Name);
                // The confirmation prompt appears only when an ActivationCode is set; any answer
                // other than Yes aborts the batch.
                if (!String.IsNullOrEmpty(ExportConnectorSettings.Instance.ActivationCode) && System.Windows.Forms.DialogResult.Yes != SupraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, expired + "You are currently running in demonstration mode, a stamp may be applied to some or all images." + Environment.NewLine + Environment.NewLine + question, this.Name))
                {
                    throw new Exception("Export cancelled by user.");
                }
            }
            // Opens a fresh destination connection; it must come before the name checks below,
            // which ask the destination whether files exist.
            Connect();

            m_IndexBatchHeaderName = string.Empty;
            if (null != m_IndexBatchHeader)
            {
                // Any failure while evaluating the template, or an empty result, becomes the same
                // message, so the underlying exception is dropped.
                try
                {
                    m_IndexBatchHeaderName = m_Settings.ExportFolder + "/" + EvaluateBatchIndexName.Instance.Evaluate(m_Settings.BatchHeaderFileName, m_Batch.Name, m_ExportStart, m_IndexBatchHeader.DefaultExtension);
                    if (0 == m_IndexBatchHeaderName.Length) throw new Exception();
                }
                catch (Exception) { throw new Exception("Invalid batch header file name."); }
                // OverwriteMode 0 means existing remote files are never replaced, so an existing
                // header file stops the batch before any output is written.
                if (0 == m_Settings.OverwriteMode && m_Destination.FileExists(m_IndexBatchHeaderName)) throw new Exception(String.Format("Batch header index file already exists: {0}", m_IndexBatchHeaderName));
            }
            m_IndexBatchName = string.Empty;
            if (null != m_IndexBatch)
            {
                try
                {
                    m_IndexBatchName = m_Settings.ExportFolder + "/" + EvaluateBatchIndexName.Instance.Evaluate(m_Settings.BatchIndexFileName, m_Batch.Name, m_ExportStart, m_IndexBatch.DefaultExtension);
                    if (0 == m_IndexBatchName.Length) throw new Exception();
                }
                catch (Exception) { throw new Exception("Invalid batch index file name."); }
                // When no batch header is configured, its name stays empty, so this check only
                // triggers when both files are configured.
                if (m_IndexBatchName == m_IndexBatchHeaderName) throw new Exception("The batch header file and batch index file must have different names.");
                if (0 == m_Settings.OverwriteMode && m_Destination.FileExists(m_IndexBatchName)) throw new Exception(String.Format("Batch index file already exists: {0}", m_IndexBatchName));
            }
            m_ImageDocumentName = string.Empty;
            m_ImageTempDocumentName = string.Empty;
            // Batch-level image name: chosen once for the whole batch. Version starts at 1 and
            // rises while the name is taken; e.g. if version 1 gives a taken name and version 2
            // gives a different, free one, version 2 is used.
            if (FolderSettings.ImageLevel.Batch == m_Settings.ImageFileLevel && null != m_ImageConverter)
            {
                int version = 1;
                while (true)
                {
                    string imageDocumentName;
                    try
                    {
                        imageDocumentName = m_Settings.ExportFolder + "/" + EvaluateBatchImageName.Instance.Evaluate(m_Settings.ImageFileName, m_Batch.Name, m_ExportStart, version, m_ImageConverter.DefaultExtension);
                        if (0 == imageDocumentName.Length) throw new Exception();
                    }
                    catch (Exception) { throw new Exception("Invalid image file name."); }
                    // Any non-zero OverwriteMode accepts the name without checking the server.
                    if (0 != m_Settings.OverwriteMode || !m_Destination.FileExists(imageDocumentName))
                    {
                        m_ImageDocumentName = imageDocumentName;
                        m_ImageTempDocumentName = TempDirectory.NewShortFileName(Path.GetExtension(m_ImageDocumentName));
                        break;
                    }
                    // If a higher version gives the same name as the last try, the template does
                    // not use the version, so no free name can be found and the batch fails rather
                    // than looping forever.
                    if (m_ImageDocumentName == imageDocumentName) throw new Exception(String.Format("Image file already exists: {0}", imageDocumentName));
                    m_ImageDocumentName = imageDocumentName;
                    m_ImageTempDocumentName = TempDirectory.NewShortFileName(Path.GetExtension(m_ImageDocumentName));
                    version++;
                }
            }

            // Each sub-exporter is started only after every name check above has passed, so a
            // rejected name leaves nothing started.
            if (null != m_IndexBatchHeader)
            {
                // The header is written to a local temp file with the same extension as the remote
                // name and uploaded in EndBatch.
                m_IndexBatchHeaderTemp = TempDirectory.NewShortFileName(Path.GetExtension(m_IndexBatchHeaderName));
                m_IndexBatchHeader.StartBatch(m_Batch, m_ReleaseData, m_LicenseData, m_ExportStart, m_Settings.ExportFolder, m_IndexBatchHeaderTemp);
                m_IndexBatchHeaderStarted = true;
            }
            if (null != m_IndexBatch)
            {
                m_IndexBatchTemp = TempDirectory.NewShortFileName(Path.GetExtension(m_IndexBatchName));
                m_IndexBatch.StartBatch(m_Batch, m_ReleaseData, m_LicenseData, m_ExportStart, m_Settings.ExportFolder, m_IndexBatchTemp);
                m_IndexBatchStarted = true;
            }
            if (null != m_IndexDocument)
            {
                m_IndexDocument.StartBatch(m_Batch, m_ReleaseData, m_LicenseData, m_ExportStart, m_Settings.ExportFolder);
                m_IndexDocumentStarted = true;
            }
            if (null != m_ImageConverter)
            {
                // The temp image name is passed twice; when images are not at batch level it is
                // empty here.
                m_ImageConverter.StartBatch(m_Batch, m_Exporters, m_ReleaseData, m_LicenseData, m_ExportStart, m_Settings.ExportFolder, m_ImageTempDocumentName, m_ImageTempDocumentName);
                m_ImageConverterStarted = true;
            }
            if (null != m_Text)
            {
                m_Text.StartBatch(m_Batch, m_Exporters, m_ReleaseData, m_LicenseData, m_ExportStart, m_Settings.ExportFolder);
                m_TextStarted = true;
            }
            // No handle is used; the host passes this null back to EndBatch.
            return null;
        }

        /// <summary>
        /// Export a single document.
        /// </summary>
        /// <param name="nullFieldDocument">An interface to the document to export.</param>
        public void Release(IDocument nullFieldDocument)
        {
            // Wrappers are layered in order: NoNullFieldDocument first, then StampedDocument only
            // when not activated, then NormalizedDocument using the converter found in
            // StartRelease.
            IDocument doc = new NoNullFieldDocument(nullFieldDocument);
            IDocument stampDoc = m_Activated ? doc : new StampedDocument(doc);
            IDocument normDoc = new NormalizedDocument(m_FileTypeConverter, stampDoc);
            Dictionary<string, string> indexDataProperties = new Dictionary<string, string>();
            List<string> indexDataList = new List<string>();
            // Index labels become dictionary keys; Dictionary.Add throws on a repeated label,
            // which ends the document's release.
            for (int i = 0; i < normDoc.IndexDataCount; i++)
            {
                indexDataProperties.Add(normDoc.GetIndexDataLabel(i), normDoc.GetIndexDataValue(i));
                indexDataList.Add(normDoc.GetIndexDataValue(i));
            }
            // Document export time, distinct from the batch time, used in document and page name
            // templates.
            DateTime documentExportStart = DateTime.Now;
            string imageDocumentName = string.Empty;
            string documentPageName = string.Empty;
            // The source file name of the first page, taken from its InputFileName property, feeds
            // the name templates; it stays empty when there are no pages, the page is not IPageEx,
            // or the property is missing or null.
            if (0 < normDoc.PageCount)
            {
                IPageEx page = normDoc.GetPage(1) as IPageEx;
                if (null != page && (!page.Properties.TryGetValue("InputFileName", out documentPageName) || null == documentPageName)) documentPageName = string.Empty;
            }
            // Per-document image name, found with the same version search as in StartBatch; the
            // name is found even for zero pages, but it is only used when pages exist.
            if (null != m_ImageConverter)
            {
                int version = 1;
                while (true)
                {
                    string imageDocumentName2;
                    try
                    {
                        imageDocumentName2 = m_Settings.ExportFolder + "/" + EvaluateDocumentImageName.Instance.Evaluate(m_Settings.ImageFileName, m_Batch.Name, m_ExportStart, normDoc.Number, normDoc.PageCount, documentExportStart, indexDataList, documentPageName, version, m_ImageConverter.DefaultExtension);
                        if (0 == imageDocumentName2.Length) throw new Exception();
                    }
                    catch (Exception) { throw new Exception("Invalid image file name."); }
                    if (0 != m_Settings.OverwriteMode || !m_Destination.FileExists(imageDocumentName2))
                    {
                        imageDocumentName = imageDocumentName2;
                        break;
                    }
                    if (imageDocumentName == imageDocumentName2) throw new Exception(String.Format("Image file already exists: {0}", imageDocumentName2));
                    imageDocumentName = imageDocumentName2;
                    version++;
                }
            }
            string imageTempDocumentName = string.Empty;
            // Images are converted only when the document has pages; otherwise the temp name stays
            // empty and the index exporters below receive empty image names.
            if ((0 < normDoc.PageCount) && (null != m_ImageConverter))
            {
                imageTempDocumentName = TempDirectory.NewShortFileName(Path.GetExtension(imageDocumentName));
                m_ImageConverter.Document(normDoc, indexDataProperties, imageTempDocumentName, imageTempDocumentName);
            }
            string indexDocumentName = string.Empty;
            // Per-document index name, found with the same version search as the image name.
            if (null != m_IndexDocument)
            {
                int version = 1;
                while (true)
                {
                    string indexDocumentName2;
                    try
                    {
                        indexDocumentName2 = m_Settings.ExportFolder + "/" + EvaluateDocumentIndexName.Instance.Evaluate(m_Settings.DocumentIndexFileName, m_Batch.Name, m_ExportStart, normDoc.Number, normDoc.PageCount, documentExportStart, indexDataList, documentPageName, version, m_IndexDocument.DefaultExtension);
                        if (0 == indexDocumentName2.Length) throw new Exception();
                    }
                    catch (Exception) { throw new Exception("Invalid document index file name."); }
                    if (0 != m_Settings.OverwriteMode || !m_Destination.FileExists(indexDocumentName2))
                    {
                        indexDocumentName = indexDocumentName2;
                        break;
                    }
                    if (indexDocumentName == indexDocumentName2) throw new Exception(String.Format("Document index file already exists: {0}", indexDocumentName2));
                    indexDocumentName = indexDocumentName2;
                    version++;
                }
            }
            if (0 == normDoc.PageCount) imageDocumentName = string.Empty; // for indexing only, no error for e.g. 'Image Only'
            // The batch index only receives the document; its file is uploaded in EndBatch.
            if (null != m_IndexBatch)
            {
                m_IndexBatch.Document(normDoc, imageTempDocumentName, imageDocumentName);
            }
            if (null != m_IndexDocument)
            {
                // The document index file is written to its own temp file and uploaded at once,
                // before any full text is written.
                string indexTempDocumentName = TempDirectory.NewShortFileName(Path.GetExtension(indexDocumentName));
                m_IndexDocument.Document(normDoc, indexTempDocumentName, imageTempDocumentName, imageDocumentName);
                // Goes through UploadFile, which reconnects and retries once if the connection was
                // lost.
                UploadFile(indexTempDocumentName, indexDocumentName, m_Settings.OverwriteMode, m_Settings.DownloadFile);
            }
            if (null != m_Text)
            {
                // At document level one text file is written per document; otherwise one per page.
                // E.g. documents of 3 and 2 pages at document level get batch page numbers 1 and 4
                // in their names.
                if (FolderSettings.FullTextLevel.Document == m_Settings.FullTextFileLevel)
                {
                    string textDocumentName = string.Empty;
                    int version = 1;
                    while (true)
                    {
                        string textDocumentName2;
                        try
                        {
                            // Full text names use the number and page count of the unwrapped
                            // document and include the batch page number.
                            textDocumentName2 = m_Settings.ExportFolder + "/" + EvaluateDocumentFullTextName.Instance.Evaluate(m_Settings.FullTextFileName, m_Batch.Name, m_ExportStart, m_BatchPageNumber, nullFieldDocument.Number, nullFieldDocument.PageCount, documentExportStart, indexDataList, documentPageName, version, m_Text.DefaultExtension);
                            if (0 == textDocumentName2.Length) throw new Exception();
                        }
                        catch (Exception) { throw new Exception("Invalid full text file name."); }
                        if (0 != m_Settings.OverwriteMode || !m_Destination.FileExists(textDocumentName2))
                        {
                            textDocumentName = textDocumentName2;
                            break;
                        }
                        if (textDocumentName == textDocumentName2) throw new Exception(String.Format("Full text file already exists: {0}", textDocumentName2));
                        textDocumentName = textDocumentName2;
                        version++;
                    }
                    string textTempDocumentName = TempDirectory.NewShortFileName(Path.GetExtension(textDocumentName));
                    // Text is taken from the document wrapped only against null fields, not the
                    // stamped or normalized one.
                    m_Text.Document(doc, textTempDocumentName, textDocumentName);
                    UploadFile(textTempDocumentName, textDocumentName, m_Settings.OverwriteMode, m_Settings.DownloadFile);
                    m_BatchPageNumber += doc.PageCount;
                }
                else
                {
                    // Pages are numbered from 1; each page gets its own version search, temp file
                    // and upload.
                    for (int j = 1; j <= doc.PageCount; j++)
                    {
                        string textDocumentName = string.Empty;
                        int version = 1;
                        while (true)
                        {
                            string textDocumentName2;
                            try
                            {
                                textDocumentName2 = m_Settings.ExportFolder + "/" + EvaluatePageFullTextName.Instance.Evaluate(m_Settings.FullTextFileName, m_Batch.Name, m_ExportStart, m_BatchPageNumber, nullFieldDocument.Number, nullFieldDocument.PageCount, documentExportStart, indexDataList, j, documentPageName, version, m_Text.DefaultExtension);
                                if (0 == textDocumentName2.Length) throw new Exception();
                            }
                            catch (Exception) { throw new Exception("Invalid full text file name."); }
                            if (0 != m_Settings.OverwriteMode || !m_Destination.FileExists(textDocumentName2))
                            {
                                textDocumentName = textDocumentName2;
                                break;
                            }
                            if (textDocumentName == textDocumentName2) throw new Exception(String.Format("Full text file already exists: {0}", textDocumentName2));
                            textDocumentName = textDocumentName2;
                            version++;
                        }
                        string textTempDocumentName = TempDirectory.NewShortFileName(Path.GetExtension(textDocumentName));
                        m_Text.Page(doc, doc.GetPage(j), textTempDocumentName, textDocumentName);
                        UploadFile(textTempDocumentName, textDocumentName, m_Settings.OverwriteMode, m_Settings.DownloadFile);
                        // The batch-wide page counter advances a page at a time here, and by the
                        // document's page count in the per-document branch.
                        m_BatchPageNumber++;
                    }
                }
            }
            // At batch level the image file is uploaded once in EndBatch, so the per-document
            // upload is skipped; it also needs pages, since no image was converted otherwise.
            if ((0 < normDoc.PageCount) && (null != m_ImageConverter) && (FolderSettings.ImageLevel.Batch != m_Settings.ImageFileLevel))
            {
                UploadFile(imageTempDocumentName, imageDocumentName, m_Settings.OverwriteMode, m_Settings.DownloadFile);
            }
        }

        /// <summary>
        /// Start a single-page document (not supported).
        /// </summary>
        /// <param name="doc">An interface to the document to export.</param>
        public object StartDocument(IDocument doc)
        {
            // Multipage mode only: the three single-page entry points always throw so a wrong call
            // is reported with the connector name.
            throw new Exception("Multipage connector is called like a single-page one: " + Name);
        }

        /// <summary>
        /// Release a single page (not supported).
        /// </summary>
        /// <param name="page">An interface to the page to export.</param>
        public void Release(IPage page)
        {
            throw new Exception("Multipage connector is called like a single-page one: " + Name);
        }

        /// <summary>
        /// End a single-page document (not supported).
        /// </summary>
        /// <param name="result">The result of the release process.</param>
        public void EndDocument(IDocument doc, object handle, ReleaseResult result)
        {
            throw new Exception("Multipage connector is called like a single-page one: " + Name);
        }

        #endregion

        /// <summary>
        /// Upload wrapper used for every upload: two connection-lost messages, matched exactly by
        /// text, trigger one reconnect and one retry; any other error is rethrown with its stack,
        /// and a failed retry propagates.
        /// </summary>
        public void UploadFile(string sourceFileName, string destinationFileName, int overwriteMode, bool download)
        {
            try { m_Destination.UploadFile(sourceFileName, destinationFileName, overwriteMode, download); }
            catch (Exception ex)
            {
                string reason = ex.Message;
                if (reason != "An existing connection was forcibly closed by the remote host." && reason != "Not connected to the server.") throw;
                // Connect closes the broken destination and opens a new one from the same settings
                // before the retry.
                Connect();
                m_Destination.UploadFile(sourceFileName, destinationFileName, overwriteMode, download);
            }
        }

        #region IReleaseScript2 Members

        /// <summary>
        /// Sub-exporters are ended in order: image, text, document index, batch index, batch
        /// header. Each ends only if it was started; batch files are uploaded only when the result
        /// is Success.
        /// </summary>
        public void EndBatch(IBatch batch, object handle, ReleaseResult result)
        {
            if (null != m_ImageConverter && m_ImageConverterStarted)
            {
                m_ImageConverter.EndBatch(result);
                // The batch image is uploaded only when a batch-level name was chosen and the
                // local temp file exists.
                if (ReleaseResult.Success == result && !String.IsNullOrEmpty(m_ImageDocumentName) && File.Exists(m_ImageTempDocumentName)) UploadFile(m_ImageTempDocumentName, m_ImageDocumentName, m_Settings.OverwriteMode, m_Settings.DownloadFile);
            }
            if (null != m_Text && m_TextStarted) m_Text.EndBatch(result);
            if (null != m_IndexDocument && m_IndexDocumentStarted) m_IndexDocument.EndBatch(result);
            if (null != m_IndexBatch && m_IndexBatchStarted)
            {
                m_IndexBatch.EndBatch(result);
                // The batch index temp file is complete only after EndBatch, so the upload must
                // follow it.
                if (ReleaseResult.Success == result) UploadFile(m_IndexBatchTemp, m_IndexBatchName, m_Settings.OverwriteMode, m_Settings.DownloadFile);
            }
            if (null != m_IndexBatchHeader && m_IndexBatchHeaderStarted)
            {
                m_IndexBatchHeader.EndBatch(result);
                if (ReleaseResult.Success == result) UploadFile(m_IndexBatchHeaderTemp, m_IndexBatchHeaderName, m_Settings.OverwriteMode, m_Settings.DownloadFile);
            }
        }
        /// <summary>
        /// Passes the release result to Close and drops the destination, so a later Connect starts
        /// fresh.
        /// </summary>
        public void EndRelease(object handle, ReleaseResult result)
        {
            try
            {
                if (null != m_Destination)
                {
                    m_Destination.Close(ReleaseResult.Success == result);
                    m_Destination = null;
                }
            }
            finally
            {
                // In finally so temp files are cleaned up even when closing the destination
                // throws.
                TempDirectory.Close();
            }
        }

        /// <summary>
        /// Builds the destination from the current settings; called at each StartBatch and by
        /// UploadFile after a lost connection.
        /// </summary>
        private void Connect()
        {
            // The connection of an earlier batch, or one that was lost, is closed first; what it
            // uploaded stays.
            if (null != m_Destination) m_Destination.Close(true);
            // Ftp uses ImplicitOrNone with no TLS version, FtpSE explicit and FtpSI implicit
            // security with the allowed SSL versions; SFtp adds the password option and key file.
            // Any other protocol throws.
            switch (m_Settings.Protocol)
            {
                case Destination.Protocol.Ftp:
                    m_Destination = new Destination.FTPS.DestRebexFtps(m_Settings.Host, m_Settings.Timeout, m_Settings.Port, m_Settings.UserName, m_Settings.Password, ExtendedLogins.ImplicitOrNone, Rebex.Net.TlsVersion.None, m_Settings.ProxyType, m_Settings.ProxyHost, m_Settings.ProxyPort, m_Settings.ProxyUserName, m_Settings.ProxyPassword, m_Settings.HighSpeed, m_Settings.NoList, m_LogFile);
                    break;
                case Destination.Protocol.FtpSE:
                    m_Destination = new Destination.FTPS.DestRebexFtps(m_Settings.Host, m_Settings.Timeout, m_Settings.Port, m_Settings.UserName, m_Settings.Password, ExtendedLogins.Explicit, m_Settings.SslAllowedVersions, m_Settings.ProxyType, m_Settings.ProxyHost, m_Settings.ProxyPort, m_Settings.ProxyUserName, m_Settings.ProxyPassword, m_Settings.HighSpeed, m_Settings.NoList, m_LogFile);
                    break;
                case Destination.Protocol.FtpSI:
                    m_Destination = new Destination.FTPS.DestRebexFtps(m_Settings.Host, m_Settings.Timeout, m_Settings.Port, m_Settings.UserName, m_Settings.Password, ExtendedLogins.Implicit, m_Settings.SslAllowedVersions, m_Settings.ProxyType, m_Settings.ProxyHost, m_Settings.ProxyPort, m_Settings.ProxyUserName, m_Settings.ProxyPassword, m_Settings.HighSpeed, m_Settings.NoList, m_LogFile);
                    break;
                case Destination.Protocol.SFtp:
                    m_Destination = new Destination.SFTP.DestRebexSftp(m_Settings.Host, m_Settings.Timeout, m_Settings.Port, m_Settings.UserName, m_Settings.UsePassword, m_Settings.Password, m_Settings.KeyFileName, m_Settings.ProxyType, m_Settings.ProxyHost, m_Settings.ProxyPort, m_Settings.ProxyUserName, m_Settings.ProxyPassword, m_Settings.HighSpeed, m_Settings.NoList, m_LogFile);
                    break;
                default:
                    throw new Exception("Protocol " + m_Settings.Protocol.ToString() + " is not yet implemented.");
            }
        }

        /// <summary>
        /// Show the setup dialog box.
        /// </summary>
        public void Setup(IList<IExporter> exporters, IJob job, IDictionary<string, string> releaseData, IApplication licenseData)
        {
            // Delegates the dialog to the settings object, which must already exist.
            m_Settings.Setup(ExportConnector.StringId, exporters, job, releaseData, licenseData);
        }

        /// <summary>
        /// Drops the destination without closing it and clears every chosen sub-exporter and its
        /// Started flag, so nothing from a previous configuration is reused.
        /// </summary>
        public void CustomizeSettings(IList<IExporter> exporters, IJob job, IApplication licenseData)
        {
            m_Destination = null;

            m_IndexBatchHeader = null;
            m_IndexBatchHeaderStarted = false;
            m_IndexBatch = null;
            m_IndexBatchStarted = false;
            m_IndexDocument = null;
            m_IndexDocumentStarted = false;
            m_ImageConverter = null;
            m_ImageConverterStarted = false;
            m_Text = null;
            m_TextStarted = false;
        }

        /// <summary>
        /// Initialization that occurs only once per release process, after settings
        /// dialog box closes, but before release process begins.
        /// </summary>
        public object StartRelease(IList<IExporter> exporters, IIndexField[] indexFields, IDictionary<string, string> releaseData, IApplication licenseData)
        {
            // Kept for StartBatch, which passes them to every sub-exporter.
            m_Exporters = exporters;
            m_ReleaseData = releaseData;
            m_LicenseData = licenseData;

            // The settings singleton must be created before CheckActivated and before StartBatch
            // reads Instance.
            ExportConnectorSettings.CreateInstance(ExportConnector.StringId, licenseData.SerialNumber, licenseData.LicenseLevel);
            m_Activated = ExportConnectorSettings.Instance.CheckActivated();

            // Opens the temp directory used by every TempDirectory.NewShortFileName call;
            // EndRelease closes it.
            TempDirectory.Open(ExportConnector.StringId, 789999999);

            if (!Utilities.IsExpectedKofaxExpressVersion()) throw new Exception(string.Format("The version of Kofax Express is not the expected one ({0})", "3.1 or 3.2"));

            m_LogFile = string.Empty;
            // With logging on, the log file is named by the current time and the user must
            // confirm; any answer other than Yes aborts the release.
            if (m_Settings.Log)
            {
                string logDirectory = Utilities.GetSpecialName(Utilities.SpecialName.ExportLogDirectory, ExportConnector.StringId);
                m_LogFile = Path.Combine(logDirectory, DateTime.Now.ToString("yyyy MM dd - HH.mm.ss") + ".log");

                Utilities.SetThemeName(AppProfileSettings.Instance.ThemeName);
                if (System.Windows.Forms.DialogResult.Yes != SupraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, String.Format("Logging is enabled.\r\n\r\nThe communication information will be saved in:\r\n{0}\r\n\r\nThis option should only be used temporarily during testing.\r\n\r\nDo you want to continue?", m_LogFile), this.Name))
                {
                    throw new Exception("Export cancelled by user.");
                }
            }

            // Looks for the host exporter with this fixed Id that also implements
            // IPageOutputConverter; the first match is kept and the release fails if none is
            // found.
            foreach (IExporter exporter in exporters)
            {
                if (exporter.Id == new Guid("{E783CBD1-2BB3-41EA-A725-72DEDF556ABF}") && exporter is Kofax.Eclipse.Base.IPageOutputConverter)
                {
                    m_FileTypeConverter = exporter as Kofax.Eclipse.Base.IPageOutputConverter;
                    break;
                }
            }
            if (null == m_FileTypeConverter) throw new Exception("Cannot find file type converter.");
            // Candidate sub-exporters; each chosen one is matched by Id to a type set in the
            // settings and enabled by its Create flag.
            AllaRa.CB_Exporter.ICBExporter[] cbExporters = new AllaRa.CB_Exporter.ICBExporter[] { new AllaRa.CB_Exporter.Image.PDF.ExporterImagePdf(), new AllaRa.CB_Exporter.Image.TIF.ExporterImageTif(), new AllaRa.CB_Exporter.Index.BatchHeader.XML.ExporterIndexBatchHeaderXml(), new AllaRa.CB_Exporter.Index.Batch.TXT.ExporterIndexBatchTxt(), new AllaRa.CB_Exporter.Index.Batch.XML.ExporterIndexBatchXml(), new AllaRa.CB_Exporter.Index.Batch.Custom.ExporterIndexBatchCustom(), new AllaRa.CB_Exporter.Index.Document.TXT.ExporterIndexDocumentTxt(), new AllaRa.CB_Exporter.Index.Document.XML.ExporterIndexDocumentXml(), new AllaRa.CB_Exporter.Index.Document.Custom.ExporterIndexDocumentCustom(), new AllaRa.CB_Exporter.Index.Text.TXT.ExporterTextTxt() };
            foreach (AllaRa.CB_Exporter.ICBExporter cbExporter in cbExporters)
            {
                if (m_Settings.ImageFileCreate && m_Settings.ImageFileType == cbExporter.Id) m_ImageConverter = (AllaRa.CB_Exporter.Image.ICBExporterImage)cbExporter;
                if (m_Settings.BatchHeaderCreate && m_Settings.BatchHeaderFileType == cbExporter.Id) m_IndexBatchHeader = (AllaRa.CB_Exporter.Index.BatchHeader.ICBExporterIndexBatchHeader)cbExporter;
                // Batch and document index exporters are chosen only when images are not written
                // at batch level, so at batch level these two stay null through every batch.
                if (FolderSettings.ImageLevel.Batch != m_Settings.ImageFileLevel && m_Settings.BatchIndexCreate && m_Settings.BatchIndexFileType == cbExporter.Id) m_IndexBatch = (AllaRa.CB_Exporter.Index.Batch.ICBExporterIndexBatch)cbExporter;
                if (FolderSettings.ImageLevel.Batch != m_Settings.ImageFileLevel && m_Settings.DocumentIndexCreate && m_Settings.DocumentIndexFileType == cbExporter.Id) m_IndexDocument = (AllaRa.CB_Exporter.Index.Document.ICBExporterIndexDocument)cbExporter;
                if (m_Settings.FullTextCreate && m_Settings.FullTextFileType == cbExporter.Id) m_Text = (AllaRa.CB_Exporter.Index.Text.ICBExporterText)cbExporter;
            }
            // Restores each chosen sub-exporter's own options from the shared ExporterSettings.
            if (null != m_ImageConverter) AllaRa.CB_Exporter.Utilities.Deserialize(m_ImageConverter, m_Settings.ExporterSettings);
            if (null != m_IndexBatchHeader) AllaRa.CB_Exporter.Utilities.Deserialize(m_IndexBatchHeader, m_Settings.ExporterSettings);
            if (null != m_IndexBatch) AllaRa.CB_Exporter.Utilities.Deserialize(m_IndexBatch, m_Settings.ExporterSettings);
            if (null != m_IndexDocument) AllaRa.CB_Exporter.Utilities.Deserialize(m_IndexDocument, m_Settings.ExporterSettings);
            if (null != m_Text) AllaRa.CB_Exporter.Utilities.Deserialize(m_Text, m_Settings.ExporterSettings);

            return null;
        }
        // The methods below are to ensure binary compatibility with API v1.0
        public void Setup(IList<IExporter> exporters, IIndexField[] indexFields, IDictionary<string, string> releaseData) { throw new Exception("Obsolete method is called: Setup() v1.0"); }
        public object StartRelease(IList<IExporter> exporters, IIndexField[] indexFields, IDictionary<string, string> releaseData) { throw new Exception("Obsolete method is called: StartRelease() v1.0"); }

        #endregion IReleaseScript2 Members

        #region CB_ProductInfo

        /// <summary>
        /// Returns fixed product data keyed by name: identity and version, needed library files,
        /// and a file marked delete-if-last; the parameters are not read.
        /// </summary>
        public IDictionary<string, string[]> ProductInfos(IDictionary<string, string[]> parameters)
        {
            IDictionary<string, string[]> dict = new Dictionary<string, string[]>();
            dict.Add("CB.Id", new string[] { "0", this.Id.ToString(), this.Name, ExportConnector.StringId, System.Reflection.Assembly.GetAssembly(this.GetType()).GetName().Version.ToString(), "Kofax Express,Export Connectors", "Kofax Express,3.2" });
            dict.Add("CB.Exp.Bin", new string[] { "Rebex.Common.dll", "Rebex.Ftp.dll", "Rebex.Networking.dll", "Rebex.Sftp.dll" });
            dict.Add("CB.Exp.Bin.DelIfLast", new string[] { "CB_ProductInfo.dll" });
            return dict;
        }
        #endregion // CB_ProductInfo
    }
}
