/*
 * Edits one FolderSettings object that describes a server connection (FTP, FTPS or SFTP) and the
 * image, batch header, batch index, document index and full-text files to produce. The constructor
 * fills the combo boxes and the template popup menus. Display then pushes every setting into a
 * control through the private properties, whose setters turn enums, exporter Ids and name
 * templates into control state. Save reads them back through the getters once OK passes its
 * checks. Change handlers keep dependent controls enabled or disabled and redraw a sample file
 * name from each template using fixed sample values. Connect builds a destination from the current
 * fields, either to test it or to browse folders, and the Settings popup copies or pastes the
 * whole configuration, including each exporter's serialized state, through the clipboard.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using Kofax.Eclipse.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraBars;
using GALRANIA.Common;
using AllaRa.Common;
using AllaRa.Common.Extensions;
using AllaRa.Destination;
using AllaRa.Destination.FTPS;
using AllaRa.Destination.SFTP;
using AllaRa.CB_Exporter;
using Rebex.Net;

namespace AllaRa.Dialog {

    /// <summary>
    /// Secure File Transfer setup dialog.
    /// </summary>
    public class SetupDialog : XtraForm {

        /// <summary>
        /// WM_SYSCOMMAND
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        /// <summary>
        /// SC_MAXIMIZE
        /// </summary>
        private const int SC_MAXIMIZE = 0xF030;

        /// <summary>
        /// The settings object handed to the constructor. Display reads it once at the end of
        /// construction. Save writes into this same instance, and only btnOK_Click calls Save with
        /// it, after every check has passed.
        /// </summary>
        private readonly FolderSettings m_Settings;
        /// <summary>
        /// The designer caption with {0} and {1} placeholders. It is captured on Load before
        /// InitExportConnectorSettings overwrites Text, so later license events can rebuild the
        /// caption from the original format.
        /// </summary>
        private string m_CaptionFormat;
        /// <summary>
        /// Exporters supplied by the caller. They are passed to each file-type exporter's Setup,
        /// and the Copy and Paste menu items serialize or restore all of them as a whole.
        /// </summary>
        private readonly IList<IExporter> m_Exporters;
        private readonly IJob m_Job;
        /// <summary>
        /// Labels of the job's index fields, in job order. They feed the document-level template
        /// menus and every exporter's Setup call.
        /// </summary>
        private readonly List<string> m_IndexFieldNames;
        private readonly List<string> m_IndexFieldValues;
        private readonly IDictionary<string, string> m_ReleaseData;
        private readonly IApplication m_LicenseData;
        /// <summary>
        /// Per-exporter settings blobs keyed by exporter Id. The field is not readonly because
        /// Serialize takes it by ref during Setup and Paste swaps in the pasted dictionary. Save
        /// hands this same reference to the settings object.
        /// </summary>
        private IDictionary<Guid, byte[]> m_ExporterSettings;
        /// <summary>
        /// Choices for the file-type combos, built once in the constructor. The Guid setters search
        /// these lists, so a stored Id that matches no entry leaves its combo with no selection.
        /// </summary>
        private readonly List<ICBExporter> m_ImageExporters;
        private readonly List<ICBExporter> m_BatchHeaderExporters;
        private readonly List<ICBExporter> m_BatchIndexExporters;
        private readonly List<ICBExporter> m_DocumentIndexExporters;
        private readonly List<ICBExporter> m_FullTextExporters;
        /// <summary>
        /// Captured once at construction, so every sample name built from it stays the same across
        /// refreshes. Document-level samples also take DateTime.Now at each refresh.
        /// </summary>
        private readonly DateTime m_SetupStart;
        private IContainer components;
        private GroupControl grpImageFile;
        private LabelControl txtSampleImageFileName;
        private SimpleButton btnImageFileFolder;
        private TextEdit txtImageFileFolder;
        private LabelControl lblImageFileFolder;
        private SimpleButton btnImageFileName;
        private TextEdit txtImageFileName;
        private LabelControl lblImageFileName;
        private SimpleButton btnImageFileType;
        private LabelControl lblImageFileType;
        private GroupControl grpBatchIndexFile;
        private LabelControl txtSampleBatchIndexFileName;
        private CheckEdit chkBatchIndexFile;
        private LabelControl lblBatchIndexFileName;
        private SimpleButton btnBatchIndexFileType;
        private TextEdit txtBatchIndexFileName;
        private LabelControl lblBatchIndexFileType;
        private ComboBoxEdit lstBatchIndexFileType;
        private SimpleButton btnBatchIndexFileName;
        private GroupControl grpDocumentIndexFile;
        private LabelControl txtSampleDocumentIndexFileName;
        private CheckEdit chkDocumentIndexFile;
        private LabelControl lblDocumentIndexFileName;
        private SimpleButton btnDocumentIndexFileType;
        private TextEdit txtDocumentIndexFileName;
        private LabelControl lblDocumentIndexFileType;
        private ComboBoxEdit lstDocumentIndexFileType;
        private SimpleButton btnDocumentIndexFileName;
        private SimpleButton btnOK;
        private SimpleButton btnActivate;
        private SimpleButton btnCancel;
        private GroupControl grpBatchHeader;
        private LabelControl txtSampleBatchHeaderName;
        private CheckEdit chkBatchHeader;
        private LabelControl lblBatchHeaderName;
        private TextEdit txtBatchHeaderName;
        private SimpleButton btnBatchHeaderName;
        private PanelControl panelBatchHeader;
        private PanelControl panelDocumentIndexFile;
        private PanelControl panelBatchIndexFile;
        private BarManager barManagerForPopupMenu;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ComboBoxEdit lstBatchHeaderType;
        private LabelControl lblBatchHeaderType;
        private SimpleButton btnBatchHeaderType;
        private LabelControl lblImageFileLevel;
        private ComboBoxEdit lstImageFileLevel;
        private ToolTipController toolTipControllerForPopupMenu;
        private CheckEdit chkImageFile;
        private GroupControl grpFullTextFile;
        private PanelControl panelImageFile;
        private ComboBoxEdit lstImageFileType;
        private DevExpress.XtraTab.XtraTabControl tab;
        private DevExpress.XtraTab.XtraTabPage tabExportFolder;
        private DevExpress.XtraTab.XtraTabPage tabFiles;
        private GroupControl grpServer;
        private SimpleButton btnConnect;
        private ComboBoxEdit lstProtocol;
        private LabelControl lblProtocol;
        private TextEdit txtPort;
        private LabelControl lblPort;
        private RadioGroup lstFtpPassword;
        private TextEdit txtPassword;
        private TextEdit txtUserName;
        private LabelControl lblUserName;
        private TextEdit txtHost;
        private LabelControl lblHost;
        private GroupControl grpFolder;
        private CheckEdit chkDownloadFile;
        private GroupControl grpFiles;
        private LabelControl lblExistingfile;
        private CheckEdit chkLog;
        private SimpleButton btnOpenLog;
        private GroupControl grpProxy;
        private ComboBoxEdit lstProxyType;
        private LabelControl lblProxyType;
        private TextEdit txtProxyPort;
        private LabelControl lblProxyPort;
        private TextEdit txtProxyPassword;
        private TextEdit txtProxyUserName;
        private LabelControl lblProxyUserName;
        private TextEdit txtProxyHost;
        private LabelControl lblProxyHost;
        private CheckEdit chkHighSpeed;
        private ComboBoxEdit lstOverwriteMode;
        private LabelControl lblSeconds;
        private TextEdit txtTimeOut;
        private LabelControl lblTimeOut;
        private SimpleButton btnSettings;
        private PopupMenu popupMenuSettings;
        private BarButtonItem mnuCopy;
        private BarButtonItem mnuPaste;
        private CheckEdit chkNoList;
        private PictureEdit tipNoList;
        private PictureEdit tipExistingFile;
        private PopupMenu popupMenuDocumentIndex;
        private PopupMenu popupMenuBatchIndex;
        private PopupMenu popupMenuBatchHeader;
        private PopupMenu popupMenuDocumentImageName;
        private PopupMenu popupMenuBatchImageName;
        private CheckEdit chkFullTextFile;
        private PanelControl panelFullTextFile;
        private LabelControl lblFullTextLevel;
        private ComboBoxEdit lstFullTextLevel;
        private ComboBoxEdit lstFullTextFileType;
        private LabelControl txtSampleFullTextFileName;
        private SimpleButton btnFullTextFileName;
        private LabelControl lblFullTextFileType;
        private LabelControl lblFullTextFileName;
        private TextEdit txtFullTextFileName;
        private SimpleButton btnFullTextFileType;
        private PopupMenu popupMenuDocumentFullText;
        private PopupMenu popupMenuPageFullText;
        private LabelControl lblTlsVersions;
        private CheckedComboBoxEdit lstTlsVersions;
        private TextEdit txtFtpKeyFileName;
        private LabelControl lblProxyPassword;
        private SimpleButton btnFtpKeyFileName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings">Settings</param>
        /// <param name="log">True if communication loggig is on</param>
        /// <param name="exporters">Exporters list</param>
        /// <param name="job">Job</param>
        /// <param name="releaseData">Release version</param>
        /// <param name="licenseData">License status</param>
        /// <param name="exporterSettings">Settings dictionnary</param>
        internal SetupDialog(FolderSettings settings, bool log, IList<IExporter> exporters, IJob job, IDictionary<string, string> releaseData, IApplication licenseData, IDictionary<Guid, byte[]> exporterSettings) {

            // Settings
            m_Settings = settings;

            // Initialize
            InitializeComponent();

            // Log
            Log = log;

            // Setup
            m_Job = job;
            // Both lists stay empty rather than null when the job has no index fields, so the
            // menus and sample evaluators always receive a list.
            m_IndexFieldNames = new List<string>();
            m_IndexFieldValues = new List<string>();

            if (job.IndexFields != null) {

                // Add batch fields
                foreach (IIndexField field in job.IndexFields) {

                    m_IndexFieldNames.Add(field.Label);
                    m_IndexFieldValues.Add("@" + field.Label);

                }

            }

            // Runs before any UpdateMenu call, so the bar manager has its links in place when the
            // template menus below are filled.
            barManagerForPopupMenu.ForceLinkCreate();
            // Image names get two menus. The batch form is built without the index field names;
            // the document form receives them. btnImageFileName_Click shows one or the other by
            // the current image level.
            EvaluateBatchImageName.Instance.UpdateMenu(popupMenuBatchImageName, new ItemClickEventHandler(popupMenuBatchImageName_ItemClick));
            EvaluateDocumentImageName.Instance.UpdateMenu(popupMenuDocumentImageName, new ItemClickEventHandler(popupMenuDocumentImageName_ItemClick), m_IndexFieldNames);

            // The batch header and batch index menus are both built by EvaluateBatchIndexName, the
            // same evaluator their file-name properties use for Normalize, Localize and Evaluate.
            EvaluateBatchIndexName.Instance.UpdateMenu(popupMenuBatchHeader, new ItemClickEventHandler(popupMenuBatchHeader_ItemClick));
            EvaluateBatchIndexName.Instance.UpdateMenu(popupMenuBatchIndex, new ItemClickEventHandler(popupMenuBatchIndex_ItemClick));
            EvaluateDocumentIndexName.Instance.UpdateMenu(popupMenuDocumentIndex, new ItemClickEventHandler(popupMenuDocumentIndex_ItemClick), m_IndexFieldNames);

            // Full-text names get separate document and page menus, and btnFullTextFileName_Click
            // shows one of them according to FullTextFileLevel.
            EvaluateDocumentFullTextName.Instance.UpdateMenu(popupMenuDocumentFullText, new ItemClickEventHandler(popupMenuDocumentFullText_ItemClick), m_IndexFieldNames);
            EvaluatePageFullTextName.Instance.UpdateMenu(popupMenuPageFullText, new ItemClickEventHandler(popupMenuPageFullText_ItemClick), m_IndexFieldNames);

            m_ReleaseData = releaseData;
            m_LicenseData = licenseData;

            m_SetupStart = DateTime.Now;

            m_ExporterSettings = exporterSettings;
            m_Exporters = exporters;

            // Add items
            lstProtocol.Properties.Items.Add("FTP");
            // The combo is sorted, but these four captions are already in alphabetical order, so
            // they keep indexes 0 to 3. The Protocol property maps those to Ftp, FtpSE, FtpSI and
            // SFtp, and lstProtocol_SelectedIndexChanged treats the last index as SFTP.
            lstProtocol.Properties.Items.Add("FTPS Explicit");
            lstProtocol.Properties.Items.Add("FTPS Implicit");
            lstProtocol.Properties.Items.Add("SFTP");

            // Add items
            m_ImageExporters = new List<ICBExporter>();
            // The exporter objects themselves are the combo items. Selection works by object and
            // Id, so the combo's sorting does not change which exporter a stored Guid selects.
            m_ImageExporters.Add(new AllaRa.CB_Exporter.Image.PDF.ExporterImagePdf());
            m_ImageExporters.Add(new AllaRa.CB_Exporter.Image.TIF.ExporterImageTif());
            lstImageFileType.Properties.Items.AddRange(m_ImageExporters);

            // Add items
            m_BatchHeaderExporters = new List<ICBExporter>();
            m_BatchHeaderExporters.Add(new AllaRa.CB_Exporter.Index.BatchHeader.XML.ExporterIndexBatchHeaderXml());
            lstBatchHeaderType.Properties.Items.AddRange(m_BatchHeaderExporters);

            // Add items
            m_BatchIndexExporters = new List<ICBExporter>();
            m_BatchIndexExporters.Add(new AllaRa.CB_Exporter.Index.Batch.TXT.ExporterIndexBatchTxt());
            m_BatchIndexExporters.Add(new AllaRa.CB_Exporter.Index.Batch.XML.ExporterIndexBatchXml());
            m_BatchIndexExporters.Add(new AllaRa.CB_Exporter.Index.Batch.Custom.ExporterIndexBatchCustom());
            lstBatchIndexFileType.Properties.Items.AddRange(m_BatchIndexExporters);

            // Add items
            m_DocumentIndexExporters = new List<ICBExporter>();
            m_DocumentIndexExporters.Add(new AllaRa.CB_Exporter.Index.Document.TXT.ExporterIndexDocumentTxt());
            m_DocumentIndexExporters.Add(new AllaRa.CB_Exporter.Index.Document.XML.ExporterIndexDocumentXml());
            m_DocumentIndexExporters.Add(new AllaRa.CB_Exporter.Index.Document.Custom.ExporterIndexDocumentCustom());
            lstDocumentIndexFileType.Properties.Items.AddRange(m_DocumentIndexExporters);

            // Add items
            m_FullTextExporters = new List<ICBExporter>();
            m_FullTextExporters.Add(new AllaRa.CB_Exporter.Index.Text.TXT.ExporterTextTxt());
            // Every exporter list and m_ExporterSettings is in place before the Display call that
            // follows. Display's Guid setters search these lists, and the selection changes it
            // triggers deserialize from m_ExporterSettings to refresh the samples.
            lstFullTextFileType.Properties.Items.AddRange(m_FullTextExporters);

            // Display settings
            Display(m_Settings);

        }

        #region Controller

        /// <summary>
        /// The text properties trim on read but write the raw value. A box only shows the trimmed
        /// text once something writes the getter's result back, as CheckConnectionSettings does.
        /// </summary>
        private string Host { get { return this.txtHost.Text.Trim(); } set { this.txtHost.Text = value; } }
        private int Timeout { get { return Convert.ToInt32(this.txtTimeOut.Text); } set { this.txtTimeOut.Text = value.ToString(); } }
        /// <summary>
        /// Prefixing "0" lets an empty box read as port 0 and leaves digits unchanged: "" becomes
        /// "0" → 0, and "22" becomes "022" → 22. Any non-digit text still makes Convert.ToInt32
        /// throw.
        /// </summary>
        private int Port { get { return Convert.ToInt32("0" + this.txtPort.Text); } set { this.txtPort.Text = value.ToString(); } }
        /// <summary>
        /// Maps the combo index to a protocol. Any index outside 1 to 3, including -1 for no
        /// selection, reads as plain Ftp.
        /// </summary>
        private Protocol Protocol {
            get {
                int index = this.lstProtocol.SelectedIndex;
                switch (index) {
                    case 1: return Protocol.FtpSE;
                    case 2: return Protocol.FtpSI;
                    case 3: return Protocol.SFtp;
                    default: return Protocol.Ftp;
                }

            }
            // The reverse mapping. A value outside the four cases leaves index 0 and so selects
            // FTP. A changed SelectedIndex raises lstProtocol_SelectedIndexChanged, which rebuilds
            // the proxy list and may reset the password mode.
            set {
                int index = 0;
                switch (value) {
                    case Protocol.Ftp: index = 0; break;
                    case Protocol.FtpSE: index = 1; break;
                    case Protocol.FtpSI: index = 2; break;
                    case Protocol.SFtp: index = 3; break;
                }

                lstProtocol.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Internal, unlike the other properties. The checked TLS items convert to and from a
        /// TlsVersion value through the ListChecked and CheckList extensions.
        /// </summary>
        internal TlsVersion SslAllowedVersions { get { return (TlsVersion) lstTlsVersions.ListChecked(); } set { lstTlsVersions.CheckList((int) value); } }
        private string UserName { get { return this.txtUserName.Text.Trim(); } set { this.txtUserName.Text = value; } }
        /// <summary>
        /// Radio index 0 is password authentication and index 1 is key file; the setter maps true
        /// and false onto those two indexes.
        /// </summary>
        private bool UsePassword { get { return this.lstFtpPassword.SelectedIndex == 0; } set { this.lstFtpPassword.SelectedIndex = value ? 0 : 1; } }
        private string Password { get { return this.txtPassword.Text.Trim(); } set { this.txtPassword.Text = value; } }
        private string KeyFileName { get { return this.txtFtpKeyFileName.Text; } set { this.txtFtpKeyFileName.Text = value; } }
        /// <summary>
        /// The proxy type is kept as a plain index into whichever enum list
        /// lstProtocol_SelectedIndexChanged last loaded, so its meaning depends on the selected
        /// protocol.
        /// </summary>
        private int ProxyType { get { return this.lstProxyType.SelectedIndex; } set { this.lstProxyType.SelectedIndex = value; } }
        private string ProxyHost { get { return this.txtProxyHost.Text.Trim(); } set { this.txtProxyHost.Text = value; } }
        private int ProxyPort { get { return Convert.ToInt32("0" + this.txtProxyPort.Text); } set { this.txtProxyPort.Text = value.ToString(); } }
        private string ProxyUserName { get { return this.txtProxyUserName.Text.Trim(); } set { this.txtProxyUserName.Text = value; } }
        private string ProxyPassword { get { return this.txtProxyPassword.Text.Trim(); } set { this.txtProxyPassword.Text = value; } }
        private bool HighSpeed { get { return this.chkHighSpeed.Checked; } set { this.chkHighSpeed.Checked = value; } }
        private bool NoList { get { return this.chkNoList.Checked; } set { this.chkNoList.Checked = value; } }
        private bool Log { get { return this.chkLog.Checked; } set { this.chkLog.Checked = value; } }
        private string ExportFolder { get { return this.txtImageFileFolder.Text; } set { this.txtImageFileFolder.Text = value; } }
        private bool DownloadFile { get { return this.chkDownloadFile.Checked; } set { this.chkDownloadFile.Checked = value; } }
        private int OverwriteMode { get { return this.lstOverwriteMode.SelectedIndex; } set { this.lstOverwriteMode.SelectedIndex = value; } }
        private bool ImageFileCreate { get { return this.chkImageFile.Checked; } set { this.chkImageFile.Checked = value; } }
        /// <summary>
        /// Casts the combo index straight to the enum. The sorted "Batch" and "Document" entries at
        /// 0 and 1 must therefore line up with the enum's numbering.
        /// </summary>
        private FolderSettings.ImageLevel ImageLevel { get { return (FolderSettings.ImageLevel) this.lstImageFileLevel.SelectedIndex; } set { this.lstImageFileLevel.SelectedIndex = (int) value; } }
        /// <summary>
        /// With no type selected, the as-cast yields null and reading Id throws
        /// NullReferenceException. btnOK_Click and mnuCopy_ItemClick catch it around Save.
        /// </summary>
        private Guid ImageFileType {
            get {
                return (this.lstImageFileType.SelectedItem as ICBExporter).Id;
            }
            // Clears the selection first, so an Id matching none of the image exporters leaves the
            // combo empty rather than on the previous choice.
            set {
                lstImageFileType.SelectedIndex = -1;
                foreach (ICBExporter exporter in m_ImageExporters) {
                    if (value == exporter.Id) {
                        lstImageFileType.SelectedItem = exporter;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// The stored name is the normalized form of the typed template, produced by the evaluator
        /// that matches the current image level. btnOK_Click rejects a bad template purely by the
        /// exception Normalize throws here.
        /// </summary>
        private string ImageFileName {
            get {
                string batchForm = this.txtImageFileName.Text;
                if ((int) ImageLevel == (int) FolderSettings.ImageLevel.Batch)
                    return EvaluateBatchImageName.Instance.Normalize(batchForm);
                else
                    return EvaluateDocumentImageName.Instance.Normalize(batchForm);
            }
            // The displayed text is the localized form of the stored name. ImageLevel must
            // therefore be set before this setter runs, as Display does.
            set {
                if ((int) ImageLevel == (int) FolderSettings.ImageLevel.Batch)
                    this.txtImageFileName.Text = EvaluateBatchImageName.Instance.Localize(value);
                else
                    this.txtImageFileName.Text = EvaluateDocumentImageName.Instance.Localize(value);
            }
        }
        private bool BatchHeaderCreate { get { return this.chkBatchHeader.Checked; } set { this.chkBatchHeader.Checked = value; } }
        private Guid BatchHeaderFileType {
            get {
                return (this.lstBatchHeaderType.SelectedItem as ICBExporter).Id;
            }
            set {
                lstBatchHeaderType.SelectedIndex = -1;
                foreach (ICBExporter exporter in m_BatchHeaderExporters) {
                    if (value == exporter.Id) {
                        lstBatchHeaderType.SelectedItem = exporter;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Batch header names share the batch index evaluator for both directions of conversion.
        /// </summary>
        private string BatchHeaderFileName { get { return EvaluateBatchIndexName.Instance.Normalize(this.txtBatchHeaderName.Text); } set { this.txtBatchHeaderName.Text = EvaluateBatchIndexName.Instance.Localize(value); } }
        private bool BatchIndexCreate { get { return this.chkBatchIndexFile.Checked; } set { this.chkBatchIndexFile.Checked = value; } }
        private Guid BatchIndexFileType {
            get {
                return (this.lstBatchIndexFileType.SelectedItem as ICBExporter).Id;
            }
            set {
                lstBatchIndexFileType.SelectedIndex = -1;
                foreach (ICBExporter exporter in m_BatchIndexExporters) {
                    if (value == exporter.Id) {
                        lstBatchIndexFileType.SelectedItem = exporter;
                        return;
                    }
                }
            }
        }
        private string BatchIndexFileName { get { return EvaluateBatchIndexName.Instance.Normalize(this.txtBatchIndexFileName.Text); } set { this.txtBatchIndexFileName.Text = EvaluateBatchIndexName.Instance.Localize(value); } }
        private bool DocumentIndexCreate { get { return this.chkDocumentIndexFile.Checked; } set { this.chkDocumentIndexFile.Checked = value; } }
        private Guid DocumentIndexFileType {
            get {
                return (this.lstDocumentIndexFileType.SelectedItem as ICBExporter).Id;
            }
            set {
                lstDocumentIndexFileType.SelectedIndex = -1;
                foreach (ICBExporter exporter in m_DocumentIndexExporters) {
                    if (value == exporter.Id) {
                        lstDocumentIndexFileType.SelectedItem = exporter;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Document index names use the document evaluator. An exception from Normalize here is
        /// what btnOK_Click reports as an invalid document index file name.
        /// </summary>
        private string DocumentIndexFileName { get { return EvaluateDocumentIndexName.Instance.Normalize(this.txtDocumentIndexFileName.Text); } set { this.txtDocumentIndexFileName.Text = EvaluateDocumentIndexName.Instance.Localize(value); } }
        private bool FullTextCreate { get { return this.chkFullTextFile.Checked; } set { this.chkFullTextFile.Checked = value; } }
        /// <summary>
        /// Like ImageLevel, this is a direct cast of the index of the sorted "Document" and "Page"
        /// entries.
        /// </summary>
        private FolderSettings.FullTextLevel FullTextFileLevel { get { return (FolderSettings.FullTextLevel) this.lstFullTextLevel.SelectedIndex; } set { this.lstFullTextLevel.SelectedIndex = (int) value; } }
        private Guid FullTextFileType {
            get {
                return (this.lstFullTextFileType.SelectedItem as ICBExporter).Id;
            }
            set {
                lstFullTextFileType.SelectedIndex = -1;
                foreach (ICBExporter exporter in m_FullTextExporters) {
                    if (value == exporter.Id) {
                        lstFullTextFileType.SelectedItem = exporter;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Picks the document evaluator only for the Document level. Every other index, including
        /// -1 for no selection, goes to the page evaluator.
        /// </summary>
        private string FullTextFileName {
            get {
                string batchForm = this.txtFullTextFileName.Text;
                if ((int) FullTextFileLevel == (int) FolderSettings.FullTextLevel.Document)
                    return EvaluateDocumentFullTextName.Instance.Normalize(batchForm);
                else
                    return EvaluatePageFullTextName.Instance.Normalize(batchForm);
            }
            // FullTextFileLevel must be set first, because it decides which localizer converts the
            // stored name.
            set {
                if ((int) FullTextFileLevel == (int) FolderSettings.FullTextLevel.Document)
                    this.txtFullTextFileName.Text = EvaluateDocumentFullTextName.Instance.Localize(value);
                else
                    this.txtFullTextFileName.Text = EvaluatePageFullTextName.Instance.Localize(value);
            }
        }
        /// <summary>
        /// Returns the live dictionary, not a copy, so Save gives the settings the same reference
        /// held in m_ExporterSettings.
        /// </summary>
        private IDictionary<Guid, byte[]> ExporterSettings { get { return m_ExporterSettings; } }

        /// <summary>
        /// Display settings into controls
        /// </summary>
        /// <param name="settings">Settings</param>
        void Display(FolderSettings settings) {
            // Each setter writes a control and may fire that control's change handler. The enabled
            // states and sample names therefore follow from this pass without separate refresh
            // calls.
            Host = settings.Host;
            Timeout = settings.Timeout;
            Port = settings.Port;
            // Protocol goes in before ProxyType and UsePassword. Its change handler reloads the
            // proxy list and, for anything but SFTP, forces password mode; run later, it would
            // override those two values.
            Protocol = settings.Protocol;
            SslAllowedVersions = settings.SslAllowedVersions;
            UserName = settings.UserName;
            UsePassword = settings.UsePassword;
            Password = settings.Password;
            KeyFileName = settings.KeyFileName;
            ProxyType = settings.ProxyType;
            ProxyHost = settings.ProxyHost;
            ProxyPort = settings.ProxyPort;
            ProxyUserName = settings.ProxyUserName;
            ProxyPassword = settings.ProxyPassword;
            HighSpeed = settings.HighSpeed;
            NoList = settings.NoList;
            ExportFolder = settings.ExportFolder;
            DownloadFile = settings.DownloadFile;
            OverwriteMode = settings.OverwriteMode;
            ImageFileCreate = settings.ImageFileCreate;
            // The level is set before the type and name. The name setter localizes by level, and
            // the type's selection change refreshes the sample using that level.
            ImageLevel = settings.ImageFileLevel;
            ImageFileType = settings.ImageFileType;
            ImageFileName = settings.ImageFileName;
            BatchHeaderCreate = settings.BatchHeaderCreate;
            BatchHeaderFileType = settings.BatchHeaderFileType;
            BatchHeaderFileName = settings.BatchHeaderFileName;
            BatchIndexCreate = settings.BatchIndexCreate;
            BatchIndexFileType = settings.BatchIndexFileType;
            BatchIndexFileName = settings.BatchIndexFileName;
            DocumentIndexCreate = settings.DocumentIndexCreate;
            DocumentIndexFileType = settings.DocumentIndexFileType;
            DocumentIndexFileName = settings.DocumentIndexFileName;
            FullTextCreate = settings.FullTextCreate;
            // Same ordering rule as for the image file: level first, then type, then the name that
            // is localized by level.
            FullTextFileLevel = settings.FullTextFileLevel;
            FullTextFileType = settings.FullTextFileType;
            FullTextFileName = settings.FullTextFileName;

        }

        /// <summary>
        /// Save settings
        /// </summary>
        /// <param name="settings">Settings</param>
        void Save(FolderSettings settings) {
            // Host, UserName, Password and the other trimmed text properties are stored trimmed.
            // The Guid getters throw when their combo has no selection, and the callers catch that
            // and show the message.
            settings.Host = Host;
            settings.Timeout = Timeout;
            settings.Port = Port;
            settings.Protocol = Protocol;
            settings.SslAllowedVersions = SslAllowedVersions;
            settings.UserName = UserName;
            settings.UsePassword = UsePassword;
            settings.Password = Password;
            settings.KeyFileName = KeyFileName;
            settings.ProxyType = ProxyType;
            settings.ProxyHost = ProxyHost;
            settings.ProxyPort = ProxyPort;
            settings.ProxyUserName = ProxyUserName;
            settings.ProxyPassword = ProxyPassword;
            settings.HighSpeed = HighSpeed;
            settings.NoList = NoList;
            // Log is saved here, but Display does not read it back; the constructor sets it from
            // its own argument instead.
            settings.Log = Log;
            settings.ExportFolder = ExportFolder;
            settings.DownloadFile = DownloadFile;
            settings.OverwriteMode = OverwriteMode;
            settings.ImageFileLevel = ImageLevel;
            settings.ImageFileCreate = ImageFileCreate;
            settings.ImageFileType = ImageFileType;
            // ImageFileName normalizes with the evaluator chosen by the level currently shown, so
            // the stored name matches the stored level.
            settings.ImageFileName = ImageFileName;
            settings.BatchHeaderCreate = BatchHeaderCreate;
            settings.BatchHeaderFileType = BatchHeaderFileType;
            settings.BatchHeaderFileName = BatchHeaderFileName;
            settings.BatchIndexCreate = BatchIndexCreate;
            settings.BatchIndexFileType = BatchIndexFileType;
            settings.BatchIndexFileName = BatchIndexFileName;
            settings.DocumentIndexCreate = DocumentIndexCreate;
            settings.DocumentIndexFileType = DocumentIndexFileType;
            settings.DocumentIndexFileName = DocumentIndexFileName;
            settings.FullTextCreate = FullTextCreate;
            settings.FullTextFileLevel = FullTextFileLevel;
            settings.FullTextFileType = FullTextFileType;
            settings.FullTextFileName = FullTextFileName;
            // The dictionary reference itself is stored, not a copy.
            settings.ExporterSettings = ExporterSettings;
        }


        #endregion

        #region Form

        private void SetupDialog_Load(object sender, EventArgs e) {
            // The width may grow up to the primary screen width, but the height is pinned and the
            // minimum is the designed size, so the dialog only resizes horizontally.
            this.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, this.Size.Height);
            this.MinimumSize = new Size(this.Size.Width, this.Size.Height);

            // This must run before InitExportConnectorSettings, which formats the captured string
            // into Text.
            m_CaptionFormat = this.Text;

            // These are static events. FormClosing removes both handlers, so a closed dialog is
            // neither kept reachable from them nor asked to update.
            ExportConnectorSettings.Activated += OnActivated;
            ExportConnectorSettings.Expired += OnExpired;

            // Sets the caption and the Activate button for the current license state.
            InitExportConnectorSettings();
        }

        protected override void WndProc(ref Message msg) {
            // Maximize is intercepted: the form moves to the working-area corner and stretches to
            // its width but keeps its height. The message is not passed on, so the window never
            // enters the maximized state. All other messages go to the base class.
            if (WM_SYSCOMMAND == msg.Msg && (int) SC_MAXIMIZE == (int) msg.WParam) {
                this.Location = Screen.PrimaryScreen.WorkingArea.Location;
                this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, this.Size.Height);
            } else
                base.WndProc(ref msg);
        }

        private void SetupDialog_FormClosing(object sender, FormClosingEventArgs e) {
            ExportConnectorSettings.Activated -= OnActivated;
            ExportConnectorSettings.Expired -= OnExpired;
        }
        #endregion

        #region Image file settings events

        /// <summary>
        /// Events raised when the selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstImageFileLevel_SelectedIndexChanged(object sender, EventArgs e) {
            // Batch level (index 0) disables both index-file groups, and Document enables them.
            // The sample is then re-evaluated because the level decides which evaluator parses the
            // name template.
            switch (this.lstImageFileLevel.SelectedIndex) {
                case 0: // Batch level 
                    this.grpBatchIndexFile.Enabled = false;
                    this.grpDocumentIndexFile.Enabled = false;
                    break;

                case 1: // Document level
                    this.grpBatchIndexFile.Enabled = true;
                    this.grpDocumentIndexFile.Enabled = true;
                    break;

                case 2: // Page level
                    this.grpBatchIndexFile.Enabled = true;
                    this.grpDocumentIndexFile.Enabled = true;
                    break;
            }

            UpdateSampleImageFileName();
        }

        /// <summary>
        /// Events raised when the folder changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtImageFileFolder_EditValueChanged(object sender, EventArgs e) {
            UpdateSampleImageFileName();
            UpdateSampleBatchHeaderName();
        }

        /// <summary>
        /// Events raised when the Broowse button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImageFileFolder_Click(object sender, EventArgs e) {
            // Passing true suppresses the "Successfully connected." box. On any validation or
            // connection error, Connect has already shown the message and returns null, so nothing
            // more happens.
            IDestination destination = Connect(true);
            if (destination != null) {
                using (BrowseFolderDialog dialog = new BrowseFolderDialog(destination)) {
                    dialog.Folder = this.txtImageFileFolder.Text;
                    if (DialogResult.OK == dialog.ShowDialog()) {
                        // The chosen folder is stored with exactly one leading slash and no
                        // trailing one: "in/scans/" becomes "/in/scans", and a root choice of "/"
                        // stays "/".
                        this.txtImageFileFolder.Text = "/" + dialog.Folder.Trim('/');
                    }
                }
                // The destination is closed after browsing, whether or not a folder was chosen.
                destination.Close(true);
            }
        }

        /// <summary>
        /// Events raised when the checkbox state changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkImageFile_CheckedChanged(object sender, EventArgs e) {
            // The designer starts each file panel disabled, so its controls stay greyed until the
            // matching checkbox is ticked.
            this.panelImageFile.Enabled = this.chkImageFile.Checked;
        }

        /// <summary>
        /// Events raised when the selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstImageFileType_SelectedIndexChanged(object sender, EventArgs e) {
            // The Setup button is enabled only for a selected exporter that reports
            // IsCustomizable. The null test comes first because a missing item casts to null.
            this.btnImageFileType.Enabled = this.lstImageFileType.SelectedItem != null && (this.lstImageFileType.SelectedItem as ICBExporter).IsCustomizable;
            UpdateSampleImageFileName();
        }

        /// <summary>
        /// Exporter custom setup
        /// </summary>
        /// <param name="exporter">Exporter</param>
        private void Setup(ICBExporter exporter) {
            // Loads the stored blob into the exporter, lets it run its own setup with the dialog's
            // job, fields and current image level, then stores its state back. Serialize takes the
            // dictionary by ref, so m_ExporterSettings may refer to a different dictionary
            // afterwards.
            CB_Exporter.Utilities.Deserialize(exporter, m_ExporterSettings);
            exporter.Setup(m_Exporters, m_Job, m_IndexFieldNames, m_ReleaseData, m_LicenseData, this.ImageLevel);
            CB_Exporter.Utilities.Serialize(exporter, ref m_ExporterSettings);
        }

        /// <summary>
        /// Exporter custom setup
        /// </summary>
        /// <param name="exporter">Exporter</param>
        private void FullTextSetup(ICBExporter exporter) {
            CB_Exporter.Utilities.Deserialize(exporter, m_ExporterSettings);
            // Full-text exporters take an image level, so the full-text level is translated:
            // Document stays Document, and every other level, Page included, is passed as Page.
            exporter.Setup(m_Exporters, m_Job, m_IndexFieldNames, m_ReleaseData, m_LicenseData, (int) FullTextFileLevel == (int) FolderSettings.FullTextLevel.Document ? FolderSettings.ImageLevel.Document : FolderSettings.ImageLevel.Page);
            CB_Exporter.Utilities.Serialize(exporter, ref m_ExporterSettings);
        }

        /// <summary>
        /// Events raised when the Setup button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImageFileType_Click(object sender, EventArgs e) {
            // The button is enabled only while a customizable exporter is selected, so the item
            // handed to Setup is expected to be non-null.
            Setup(this.lstImageFileType.SelectedItem as ICBExporter);
        }

        /// <summary>
        /// Events raised when the text changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtImageFileName_EditValueChanged(object sender, EventArgs e) {
            UpdateSampleImageFileName();
        }

        /// <summary>
        /// Update sample image name
        /// </summary>
        private void UpdateSampleImageFileName() {
            try {
                // The selected exporter's stored settings are loaded before its DefaultExtension
                // is read for the sample.
                CB_Exporter.Utilities.Deserialize(this.lstImageFileType.SelectedItem as ICBExporter, m_ExporterSettings);

                // Fixed sample arguments ("Batch001", the setup start time and the numeric
                // constants) feed the evaluator chosen by the image level. The document form also
                // receives the "@"-prefixed index field values and the current time.
                string evaluatedName = (int) ImageLevel == (int) FolderSettings.ImageLevel.Batch
                        ? EvaluateBatchImageName.Instance.Evaluate(EvaluateBatchImageName.Instance.Normalize(this.txtImageFileName.Text), "Batch001", m_SetupStart, 2, (this.lstImageFileType.SelectedItem as ICBExporter).DefaultExtension)
                        : EvaluateDocumentImageName.Instance.Evaluate(EvaluateDocumentImageName.Instance.Normalize(this.txtImageFileName.Text), "Batch001", m_SetupStart, 12345, 456, DateTime.Now, m_IndexFieldValues, "Original File Name", 2, (this.lstImageFileType.SelectedItem as ICBExporter).DefaultExtension);

                // An empty result stays empty; any other result is shown with ".../" in front, so
                // x.pdf displays as .../x.pdf.
                this.txtSampleImageFileName.Text = (String.IsNullOrEmpty(evaluatedName) ? evaluatedName : ".../" + evaluatedName);
                // Any "<" left in the sample turns the template text red; otherwise the text takes
                // the image type combo's color.
                this.txtImageFileName.Properties.Appearance.ForeColor = this.txtSampleImageFileName.Text.Contains("<") ? Color.Red : this.lstImageFileType.Properties.Appearance.ForeColor;

            } catch (Exception) {
                // Any exception, including a null selection or a template that Normalize rejects,
                // blanks the sample and turns the template red instead of escaping from the change
                // handler.
                this.txtSampleImageFileName.Text = string.Empty;
                this.txtImageFileName.Properties.Appearance.ForeColor = Color.Red;

            }
        }

        /// <summary>
        /// Events raised when the Setup button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImageFileName_Click(object sender, EventArgs e) {
            // Starts from the button's position inside its panel and adds each container's offset
            // up to the form's client area, plus the button height so the menu opens just below
            // it.
            Point p = this.btnImageFileName.Location;

            p.Offset(this.tab.Location);
            p.Offset(this.tabFiles.Location);
            p.Offset(0, this.btnImageFileName.Height);
            p.Offset(this.panelImageFile.Location);
            // Example: button (468,47), tab (6,6), Height 23, panel (176,3) and group (5,5) give
            // 468+6+176+5 = 655 and 47+6+23+3+5 = 84, plus the tab page's own offset, before
            // PointToScreen.
            p.Offset(this.grpImageFile.Location);
            // The level picks the menu: batch level gets the menu built without index fields, and
            // any other level gets the document menu with them.
            if ((int) ImageLevel == (int) FolderSettings.ImageLevel.Batch)
                this.popupMenuBatchImageName.ShowPopup(this.PointToScreen(p));
            else
                this.popupMenuDocumentImageName.ShowPopup(this.PointToScreen(p));
        }

        /// <summary>
        /// Template menu item clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popupMenuBatchImageName_ItemClick(object sender, ItemClickEventArgs e) {
            // The clicked item goes to EvaluateText.UpdateText for this box. Any change it makes
            // to the text raises EditValueChanged, which refreshes the sample.
            EvaluateText.UpdateText(this.txtImageFileName, e.Item);
        }

        /// <summary>
        /// Template menu item clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popupMenuDocumentImageName_ItemClick(object sender, ItemClickEventArgs e) {
            // Both image-name menus target the same box, because batch and document level share
            // one name field.
            EvaluateText.UpdateText(this.txtImageFileName, e.Item);
        }

        #endregion

        #region Batch header file settings Events

        /// <summary>
        /// Events raised when the checkbox state changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBatchHeader_CheckedChanged(object sender, EventArgs e) {
            this.panelBatchHeader.Enabled = this.chkBatchHeader.Checked;
        }

        /// <summary>
        /// Events raised when the selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstBatchHeaderType_SelectedIndexChanged(object sender, EventArgs e) {
            // Same enabling rule as for the image type: a selected, customizable exporter only.
            this.btnBatchHeaderType.Enabled = this.lstBatchHeaderType.SelectedItem != null && (this.lstBatchHeaderType.SelectedItem as ICBExporter).IsCustomizable;
            UpdateSampleBatchHeaderName();
        }

        /// <summary>
        /// Events raised when the Setup button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBatchHeaderType_Click(object sender, EventArgs e) {
            Setup(this.lstBatchHeaderType.SelectedItem as ICBExporter);
        }

        /// <summary>
        /// Events raised when the text changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBatchHeaderName_EditValueChanged(object sender, EventArgs e) {
            UpdateSampleBatchHeaderName();
        }

        /// <summary>
        /// Update sample batch index name
        /// </summary>
        private void UpdateSampleBatchHeaderName() {
            try {
                // Batch header samples take only the batch name, the setup start time and the
                // exporter's extension; no index field values are passed at batch level.
                CB_Exporter.Utilities.Deserialize(this.lstBatchHeaderType.SelectedItem as ICBExporter, m_ExporterSettings);
                string evaluatedName = EvaluateBatchIndexName.Instance.Evaluate(EvaluateBatchIndexName.Instance.Normalize(this.txtBatchHeaderName.Text), "Batch001", m_SetupStart, (this.lstBatchHeaderType.SelectedItem as ICBExporter).DefaultExtension);

                this.txtSampleBatchHeaderName.Text = (String.IsNullOrEmpty(evaluatedName) ? evaluatedName : ".../" + evaluatedName);
                // The normal color is read from lstImageFileType, the same source that every
                // sample method in the dialog uses.
                this.txtBatchHeaderName.Properties.Appearance.ForeColor = this.txtSampleBatchHeaderName.Text.Contains("<") ? Color.Red : this.lstImageFileType.Properties.Appearance.ForeColor;

            } catch (Exception) {
                // Any failure, including no header type selected, blanks the sample and marks the
                // template red.
                this.txtSampleBatchHeaderName.Text = string.Empty;
                this.txtBatchHeaderName.Properties.Appearance.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Events raised when the Setup button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBatchHeaderName_Click(object sender, EventArgs e) {
            // Same offset chain as the image-name button, through the batch header panel and
            // group.
            Point p = this.btnBatchHeaderName.Location;

            p.Offset(this.tab.Location);
            p.Offset(this.tabFiles.Location);
            p.Offset(0, this.btnBatchHeaderName.Height);
            p.Offset(this.panelBatchHeader.Location);
            p.Offset(this.grpBatchHeader.Location);
            this.popupMenuBatchHeader.ShowPopup(this.PointToScreen(p));
        }

        /// <summary>
        /// Template menu item clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popupMenuBatchHeader_ItemClick(object sender, ItemClickEventArgs e) {
            // Any change to the text raises EditValueChanged, which refreshes the header sample.
            EvaluateText.UpdateText(this.txtBatchHeaderName, e.Item);
        }

        #endregion

        #region Batch index file settings events

        /// <summary>
        /// Events raised when the checkbox state changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBatchIndexFile_CheckedChanged(object sender, EventArgs e) {
            this.panelBatchIndexFile.Enabled = this.chkBatchIndexFile.Checked;
        }

        /// <summary>
        /// Events raised when the selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstBatchIndexFileType_SelectedIndexChanged(object sender, EventArgs e) {
            // The Setup button follows the selection's IsCustomizable flag; a null selection
            // disables it.
            this.btnBatchIndexFileType.Enabled = this.lstBatchIndexFileType.SelectedItem != null && (this.lstBatchIndexFileType.SelectedItem as ICBExporter).IsCustomizable;
            UpdateSampleBatchIndex();
        }

        /// <summary>
        /// Events raised when the Setup button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBatchIndexFileType_Click(object sender, EventArgs e) {
            Setup(this.lstBatchIndexFileType.SelectedItem as ICBExporter);
            // The sample is refreshed right after Setup because the exporter's stored settings can
            // change without the selection changing, so no change event fires.
            UpdateSampleBatchIndex();
        }

        /// <summary>
        /// Events raised when the text changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBatchIndexFileName_EditValueChanged(object sender, EventArgs e) {
            UpdateSampleBatchIndex();
        }

        /// <summary>
        /// Update sample batch index name
        /// </summary>
        private void UpdateSampleBatchIndex() {
            try {
                CB_Exporter.Utilities.Deserialize(this.lstBatchIndexFileType.SelectedItem as ICBExporter, m_ExporterSettings);
                // Evaluated with the batch evaluator: batch name, setup start time and the
                // exporter's extension.
                string evaluatedName = EvaluateBatchIndexName.Instance.Evaluate(EvaluateBatchIndexName.Instance.Normalize(this.txtBatchIndexFileName.Text), "Batch001", m_SetupStart, (this.lstBatchIndexFileType.SelectedItem as ICBExporter).DefaultExtension);

                this.txtSampleBatchIndexFileName.Text = (String.IsNullOrEmpty(evaluatedName) ? evaluatedName : ".../" + evaluatedName);
                this.txtBatchIndexFileName.Properties.Appearance.ForeColor = this.txtSampleBatchIndexFileName.Text.Contains("<") ? Color.Red : this.lstImageFileType.Properties.Appearance.ForeColor;

            } catch (Exception) {
                this.txtSampleBatchIndexFileName.Text = string.Empty;
                this.txtBatchIndexFileName.Properties.Appearance.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Events raised when the Setup button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBatchIndexFileName_Click(object sender, EventArgs e) {
            // Same offset chain, through the batch index panel and group.
            Point p = this.btnBatchIndexFileName.Location;

            p.Offset(this.tab.Location);
            p.Offset(this.tabFiles.Location);
            p.Offset(0, this.btnBatchIndexFileName.Height);
            p.Offset(this.panelBatchIndexFile.Location);
            p.Offset(this.grpBatchIndexFile.Location);
            this.popupMenuBatchIndex.ShowPopup(this.PointToScreen(p));
        }

        /// <summary>
        /// Template menu item clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popupMenuBatchIndex_ItemClick(object sender, ItemClickEventArgs e) {
            // Any change to the text raises EditValueChanged, which refreshes the batch index
            // sample.
            EvaluateText.UpdateText(this.txtBatchIndexFileName, e.Item);
        }

        #endregion

        #region Document index file settings events

        /// <summary>
        /// Events raised when the checkbox state changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkDocumentIndexFile_CheckedChanged(object sender, EventArgs e) {
            this.panelDocumentIndexFile.Enabled = this.chkDocumentIndexFile.Checked;
        }

        /// <summary>
        /// Events raised when the selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstDocumentIndexFileType_SelectedIndexChanged(object sender, EventArgs e) {
            // The Setup button is enabled only for a selected exporter marked customizable.
            this.btnDocumentIndexFileType.Enabled = this.lstDocumentIndexFileType.SelectedItem != null && (this.lstDocumentIndexFileType.SelectedItem as ICBExporter).IsCustomizable;
            UpdateSampleDocumentIndex();
        }

        /// <summary>
        /// Events raised when the Setup button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDocumentIndexFileType_Click(object sender, EventArgs e) {
            Setup(this.lstDocumentIndexFileType.SelectedItem as ICBExporter);
            // The refresh follows Setup for the same reason as for the batch index: new exporter
            // settings without a selection change.
            UpdateSampleDocumentIndex();
        }

        /// <summary>
        /// Events raised when the text changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDocumentIndexFileName_EditValueChanged(object sender, EventArgs e) {
            UpdateSampleDocumentIndex();
        }

        /// <summary>
        /// Update sample document index name
        /// </summary>
        private void UpdateSampleDocumentIndex() {
            try {
                CB_Exporter.Utilities.Deserialize(this.lstDocumentIndexFileType.SelectedItem as ICBExporter, m_ExporterSettings);
                // Uses the same sample arguments as the document image sample, including the
                // "@"-prefixed field values and the current time.
                string evaluatedName = EvaluateDocumentIndexName.Instance.Evaluate(EvaluateDocumentIndexName.Instance.Normalize(this.txtDocumentIndexFileName.Text), "Batch001", m_SetupStart, 12345, 456, DateTime.Now, m_IndexFieldValues, "Original File Name", 2, (this.lstDocumentIndexFileType.SelectedItem as ICBExporter).DefaultExtension);

                this.txtSampleDocumentIndexFileName.Text = (String.IsNullOrEmpty(evaluatedName) ? evaluatedName : ".../" + evaluatedName);
                this.txtDocumentIndexFileName.Properties.Appearance.ForeColor = this.txtSampleDocumentIndexFileName.Text.Contains("<") ? Color.Red : this.lstImageFileType.Properties.Appearance.ForeColor;

            } catch (Exception) {
                this.txtSampleDocumentIndexFileName.Text = string.Empty;
                this.txtDocumentIndexFileName.Properties.Appearance.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Events raised when the Setup button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDocumentIndexFileName_Click(object sender, EventArgs e) {
            // Same offset chain, through the document index panel and group.
            Point p = this.btnDocumentIndexFileName.Location;

            p.Offset(this.tab.Location);
            p.Offset(this.tabFiles.Location);
            p.Offset(0, this.btnDocumentIndexFileName.Height);
            p.Offset(this.panelDocumentIndexFile.Location);
            p.Offset(this.grpDocumentIndexFile.Location);
            this.popupMenuDocumentIndex.ShowPopup(this.PointToScreen(p));
        }

        /// <summary>
        /// Template menu item clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popupMenuDocumentIndex_ItemClick(object sender, ItemClickEventArgs e) {
            // Any change to the text raises EditValueChanged, which refreshes the document index
            // sample.
            EvaluateText.UpdateText(this.txtDocumentIndexFileName, e.Item);
        }

        #endregion

        #region Full text file settings Events

        /// <summary>
        /// Events raised when the checkbox state changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkFullTextFile_CheckedChanged(object sender, EventArgs e) {
            // The full-text panel starts disabled in the designer, like the other file panels.
            this.panelFullTextFile.Enabled = chkFullTextFile.Checked;
        }

        /// <summary>
        /// Events raised when the selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstFullTextLevel_SelectedIndexChanged(object sender, EventArgs e) {
            // The level decides which evaluator parses the template, so the sample is recomputed.
            UpdateSampleFullText();
        }

        /// <summary>
        /// Events raised when the selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstFullTextFileType_SelectedIndexChanged(object sender, EventArgs e) {
            // The Setup button follows IsCustomizable of the selected full-text exporter.
            this.btnFullTextFileType.Enabled = this.lstFullTextFileType.SelectedItem != null && (this.lstFullTextFileType.SelectedItem as ICBExporter).IsCustomizable;
            UpdateSampleFullText();
        }

        /// <summary>
        /// Events raised when the Setup button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFullTextFileType_Click(object sender, EventArgs e) {
            // FullTextSetup is used so the exporter receives an image level derived from the
            // full-text level, not the image file's level.
            FullTextSetup(this.lstFullTextFileType.SelectedItem as ICBExporter);
            UpdateSampleFullText();
        }

        /// <summary>
        /// Events raised when the text changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFullTextFileName_EditValueChanged(object sender, EventArgs e) {
            UpdateSampleFullText();
        }

        /// <summary>
        /// Update sample full-text name
        /// </summary>
        private void UpdateSampleFullText() {
            try {
                CB_Exporter.Utilities.Deserialize(this.lstFullTextFileType.SelectedItem as ICBExporter, m_ExporterSettings);
                // Document level passes one more sample number than the document image sample.
                // Page level additionally passes 135 before the file-name argument. Both use the
                // current time and the "@"-prefixed field values.
                string evaluatedName = (int) FullTextFileLevel == (int) FolderSettings.FullTextLevel.Document
                    ? EvaluateDocumentFullTextName.Instance.Evaluate(EvaluateDocumentFullTextName.Instance.Normalize(this.txtFullTextFileName.Text), "Batch001", m_SetupStart, 12345, 456, 789, DateTime.Now, m_IndexFieldValues, "Original File Name", 2, (this.lstFullTextFileType.SelectedItem as ICBExporter).DefaultExtension)
                    : EvaluatePageFullTextName.Instance.Evaluate(EvaluatePageFullTextName.Instance.Normalize(this.txtFullTextFileName.Text), "Batch001", m_SetupStart, 12345, 456, 789, DateTime.Now, m_IndexFieldValues, 135, "Original File Name", 2, (this.lstFullTextFileType.SelectedItem as ICBExporter).DefaultExtension);

                // Same display rule as the other samples: ".../" in front unless empty, and red
                // when a "<" remains.
                this.txtSampleFullTextFileName.Text = (String.IsNullOrEmpty(evaluatedName) ? evaluatedName : ".../" + evaluatedName);
                this.txtFullTextFileName.Properties.Appearance.ForeColor = this.txtSampleFullTextFileName.Text.Contains("<") ? Color.Red : this.lstImageFileType.Properties.Appearance.ForeColor;

            } catch (Exception) {
                this.txtSampleFullTextFileName.Text = string.Empty;
                this.txtFullTextFileName.Properties.Appearance.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Events raised when the Setup button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFullTextFileName_Click(object sender, EventArgs e) {
            // Same offset chain, through the full-text panel and group.
            Point p = this.btnFullTextFileName.Location;

            p.Offset(this.tab.Location);
            p.Offset(this.tabFiles.Location);
            p.Offset(0, this.btnFullTextFileName.Height);
            p.Offset(this.panelFullTextFile.Location);
            p.Offset(this.grpFullTextFile.Location);


            // Document level shows the document full-text menu; any other level shows the page
            // menu.
            if ((int) FullTextFileLevel == (int) FolderSettings.FullTextLevel.Document)
                this.popupMenuDocumentFullText.ShowPopup(this.PointToScreen(p));
            else
                this.popupMenuPageFullText.ShowPopup(this.PointToScreen(p));
        }

        /// <summary>
        /// Template menu item clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popupMenuDocumentFullText_ItemClick(object sender, ItemClickEventArgs e) {
            // Both full-text menus edit the same box; its EditValueChanged refreshes the sample.
            EvaluateText.UpdateText(this.txtFullTextFileName, e.Item);
        }

        /// <summary>
        /// Template menu item clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popupMenuPageFullText_ItemClick(object sender, ItemClickEventArgs e) {
            EvaluateText.UpdateText(this.txtFullTextFileName, e.Item);
        }

        #endregion

        #region Dialog buttons
        /// <summary>
        /// Event raised when the Activate button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnActivate_Click(object sender, EventArgs e) {

            // The dialog opens only when express activation is available and the license is not
            // activated or is expiring, the same conditions that make the button visible and
            // enabled. It starts with the stored activation code filled in.
            if (ExportConnectorSettings.Instance.ExpressActivated)
                if (!ExportConnectorSettings.Instance.IsActivated || ExportConnectorSettings.Instance.IsExpiring) {

                    using (ActivationDialog activationDialog = new ActivationDialog(m_LicenseData) { ActivationCode = ExportConnectorSettings.Instance.ActivationCode }) {
                        activationDialog.ShowDialog();
                    }
                }


        }

        /// <summary>
        /// Event raised when the OK button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnOK_Click(object sender, EventArgs e) {
            // DialogResult is reset to None first, so the modal dialog stays open on any failure;
            // only the final assignment to OK closes it.
            this.DialogResult = DialogResult.None;
            try {
                // Check connection
                CheckConnectionSettings();

                // Check Image file name
                try {
                    // Reading the property runs Normalize. The value is discarded; only a thrown
                    // exception matters.
                    string filter = this.ImageFileName;
                } catch (Exception) {
                    // Switches to the Files tab so the focused box is visible when the message
                    // appears.
                    this.tab.SelectedTabPage = this.tabFiles;
                    this.txtImageFileName.Focus();
                    throw new Exception("Invalid Image File name");
                }

                // Check batch header file name
                try {
                    // Same probe for the batch header template, which uses the batch index
                    // evaluator.
                    string filter = this.BatchHeaderFileName;
                } catch (Exception) {
                    this.tab.SelectedTabPage = this.tabFiles;
                    this.txtBatchHeaderName.Focus();
                    throw new Exception("Invalid Batch header File name");
                }

                // Check batch index file name
                try {
                    // The batch index template is checked even when its group is disabled or
                    // unticked.
                    string filter = this.BatchIndexFileName;
                } catch (Exception) {
                    this.tab.SelectedTabPage = this.tabFiles;
                    this.txtBatchIndexFileName.Focus();
                    throw new Exception("Invalid Batch index File name");
                }

                // Check document index file name
                try {
                    // The last template probe; Save follows only if all four names normalize.
                    string filter = this.DocumentIndexFileName;
                } catch (Exception) {
                    this.tab.SelectedTabPage = this.tabFiles;
                    this.txtDocumentIndexFileName.Focus();
                    throw new Exception("Invalid Document index File name");
                }

                // Save settings
                Save(m_Settings);
                // Reached only after Save has written every property into m_Settings without
                // throwing.
                this.DialogResult = DialogResult.OK;

            } catch (Exception ex) {
                // Connection checks, template probes and Save failures all end here as a message
                // box titled with the current caption.
                XtraMessageBox.Show(ex.Message, this.Text);
            }
        }

        #endregion

        #region ExportConnectorSettings

        /// <summary>
        /// Event raised when the license is activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnActivated(object sender, EventArgs e) {
            // Activation re-runs the same initialization, so the caption and the Activate button
            // follow the new state.
            InitExportConnectorSettings();
        }

        /// <summary>
        /// Event raised when the license expired
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnExpired(object sender, EventArgs e) {
            // Expiry re-runs it too, switching the caption suffix to the expired form.
            InitExportConnectorSettings();
        }

        /// <summary>
        /// Initialize the dialog
        /// </summary>
        private void InitExportConnectorSettings() {

            // The button is visible when the license is not activated or is expiring. Enabling it
            // also requires express activation, so the button can appear greyed out.
            this.btnActivate.Visible = !ExportConnectorSettings.Instance.IsActivated || ExportConnectorSettings.Instance.IsExpiring;
            this.btnActivate.Enabled = ExportConnectorSettings.Instance.ExpressActivated && this.btnActivate.Visible;

            // {0} gets the assembly version and {1} a suffix. Expiring gives " - Trial mode", with
            // " (Expired)" added once expired. Not activated and not expiring gives " -
            // Demonstration mode". Activated and not expiring gives nothing, leaving "Secure File
            // Transfer - <version> - Setup".
            this.Text = string.Format(m_CaptionFormat, GALRANIA.Common.Utilities.GetAssemblyVersion(this.GetType()), ExportConnectorSettings.Instance.IsExpiring ? " - Trial mode" + (ExportConnectorSettings.Instance.IsExpired ? " (Expired)" : "") : ExportConnectorSettings.Instance.IsActivated ? "" : " - Demonstration mode");
        }

        #endregion
        #region Bar

        private void barManagerForPopupMenu_HighlightedLinkChanged(object sender, HighlightedLinkChangedEventArgs e) {
            // Shows the tooltip for the highlighted template menu link through the shared
            // EvaluateText helper.
            GALRANIA.Common.EvaluateText.ToolTip(barManagerForPopupMenu, e.Link);
        }

        #endregion

        #region Server

        /// <summary>
        /// Check connection settings
        /// </summary>
        void CheckConnectionSettings() {

            // Save host
            Host = this.Host;

            // Save user name
            UserName = this.UserName;

            // Save  password
            Password = this.Password;

            // The self-assignments just above write the trimmed values back into the boxes, so
            // what is checked and later used matches what the user sees. A host that is empty
            // after trimming focuses its box and throws for the caller to show.
            if (String.IsNullOrEmpty(Host)) {
                txtHost.Focus();
                throw new Exception("Please provide a Server address.");
            }

            // The user name must also be non-empty after trimming; the password may be empty.
            if (String.IsNullOrEmpty(UserName)) {
                txtUserName.Focus();
                throw new Exception("Please enter a valid User name.");
            }

        }

        /// <summary>
        /// Event raised when the Connect button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConnect_Click(object sender, EventArgs e) {

            // The using block disposes the destination as soon as Connect returns. Connect(false)
            // has already shown either the success text or the error, and using skips a null
            // result.
            using (Connect(false)) {

            }

        }

        /// <summary>
        /// Check the spelected destination
        /// </summary>
        /// <param name="noSuccessMessage">Do not display success </param>
        /// <returns>Destination</returns>
        private IDestination Connect(bool noSuccessMessage) {

            // Stays null unless one of the constructors below succeeds, so the caller receives
            // null after any failure before that point.
            IDestination destination = null;

            string logDirectory = GALRANIA.Common.Utilities.GetSpecialName(GALRANIA.Common.Utilities.SpecialName.ExportLogDirectory, ExportConnector.StringId);
            // With logging on, each connection gets its own file in the export log directory,
            // named from the current local time in "yyyy MM dd - HH.mm.ss" form. With logging off,
            // the name is empty.
            string logName = Log
                ? Path.Combine(logDirectory, DateTime.Now.ToString("yyyy MM dd - HH.mm.ss") + ".log")
                : string.Empty;

            // The wait cursor stays up while the destination is constructed and is dropped when
            // the using block ends.
            using (WaitCursor wc = new WaitCursor(this)) {

                try {
                    // Validation failures land in the catch below and are shown the same way as
                    // connection errors.
                    CheckConnectionSettings();

                    switch (Protocol) {

                        // Plain FTP goes through the same FTPS destination class, with
                        // ExtendedLogins.ImplicitOrNone and a zero TlsVersion instead of the
                        // checked versions.
                        case Protocol.Ftp:
                            // Connect FTP
                            destination = new DestRebexFtps(Host, Timeout, Port, UserName, Password, ExtendedLogins.ImplicitOrNone, (TlsVersion) 0, ProxyType, ProxyHost, ProxyPort, ProxyUserName, ProxyPassword, HighSpeed, NoList, logName);
                            break;

                        // Explicit and implicit FTPS differ only in the ExtendedLogins value; both
                        // pass the checked TLS versions.
                        case Protocol.FtpSE:
                            // Connect FTPS (explicit)
                            destination = new DestRebexFtps(Host, Timeout, Port, UserName, Password, ExtendedLogins.Explicit, SslAllowedVersions, ProxyType, ProxyHost, ProxyPort, ProxyUserName, ProxyPassword, HighSpeed, NoList, logName);
                            break;

                        case Protocol.FtpSI:
                            // Connect FTPS (implicit)
                            destination = new DestRebexFtps(Host, Timeout, Port, UserName, Password, ExtendedLogins.Implicit, SslAllowedVersions, ProxyType, ProxyHost, ProxyPort, ProxyUserName, ProxyPassword, HighSpeed, NoList, logName);
                            break;

                        // SFTP takes the password-or-key choice and the key file name instead of
                        // TLS settings.
                        case Protocol.SFtp:
                        // Sftp connection  
                            destination = new DestRebexSftp(Host, Timeout, Port, UserName, UsePassword, Password, KeyFileName, ProxyType, ProxyHost, ProxyPort, ProxyUserName, ProxyPassword, HighSpeed, NoList, logName);
                            break;

                        default:
                            throw new Exception("Unknown protocol: " + Protocol.ToString());
                    }

                    // The success message reuses the catch path: the throw shows "Successfully
                    // connected." in the same box as errors, while destination stays assigned and
                    // is still returned.
                    if (!noSuccessMessage)
                        throw new Exception("Successfully connected.");

                } catch (Exception ex) {
                    // The wait cursor is closed first so the busy cursor does not stay up while
                    // the message box waits.
                    wc.Close();
                    XtraMessageBox.Show(ex.Message, this.Text);
                }

            }

            // Returns a constructed destination, or null if validation or construction threw; the
            // caller owns and must close or dispose it.
            return (destination);
        }

        private void chkLog_CheckedChanged(object sender, EventArgs e) {
            // The Open button appears and is enabled together with the log checkbox.
            this.btnOpenLog.Enabled = this.btnOpenLog.Visible = this.chkLog.Checked;
        }

        private void btnOpenLog_Click(object sender, EventArgs e) {
            // Process.Start on a folder path lets the shell open the export log directory.
            Process.Start(GALRANIA.Common.Utilities.GetSpecialName(GALRANIA.Common.Utilities.SpecialName.ExportLogDirectory, ExportConnector.StringId));
        }

        #endregion

        void lstProtocol_SelectedIndexChanged(object sender, EventArgs e) {
            // TLS version choices are enabled only for explicit or implicit FTPS.
            lblTlsVersions.Enabled = lstTlsVersions.Enabled = Protocol.FtpSE == Protocol || Protocol.FtpSI == Protocol;

            // The old proxy index is remembered before the list is cleared, so the same entry
            // position can be selected again afterwards.
            int index = this.lstProxyType.SelectedIndex;
            this.lstProxyType.Properties.Items.Clear();

            switch (Protocol) {
                case Protocol.Ftp:
                case Protocol.FtpSE:
                case Protocol.FtpSI:
                    // The FTP variants list the FtpProxyType names and SFTP lists the ProxyType
                    // names, one item per enum value in enum order.
                    foreach (FtpProxyType item in Enum.GetValues(typeof (FtpProxyType)))
                        this.lstProxyType.Properties.Items.Add(item.ToString());
                    break;

                case Protocol.SFtp:
                    foreach (ProxyType item in Enum.GetValues(typeof (ProxyType)))
                        this.lstProxyType.Properties.Items.Add(item.ToString());
                    break;

            }

            // The old index survives if it fits the new list. For example, index 2 is kept when
            // the new list has at least three items; otherwise the first item is selected.
            this.lstProxyType.SelectedIndex = index < this.lstProxyType.Properties.Items.Count ? index : 0;

            // The password/key choice is enabled only when the last protocol item, SFTP, is
            // selected. Otherwise it is forced to password (index 0), and its own handler then
            // enables the password box.
            lstFtpPassword.Enabled = this.lstProtocol.Properties.Items.Count - 1 == this.lstProtocol.SelectedIndex;
            if (!lstFtpPassword.Enabled)
                lstFtpPassword.SelectedIndex = 0;

        }

        void lstProxyType_SelectedIndexChanged(object sender, EventArgs e) {
            // The proxy host, port, user name and password fields are enabled for every index
            // except 0, the first entry of the loaded list.
            this.lblProxyPassword.Enabled = this.txtProxyPassword.Enabled = this.lblProxyUserName.Enabled = this.txtProxyUserName.Enabled = this.lblProxyPort.Enabled = this.txtProxyPort.Enabled = this.lblProxyHost.Enabled = this.txtProxyHost.Enabled = (this.lstProxyType.SelectedIndex != 0);
        }

        void btnSettings_Click(object sender, EventArgs e) {
            // Opens the Copy/Paste menu just below the Settings button, offset by the button's
            // height.
            Point p = this.btnSettings.Location;

            p.Offset(0, this.btnSettings.Height);
            this.popupMenuSettings.ShowPopup(this.PointToScreen(p));
        }

        void popupMenuSettings_BeforePopup(object sender, CancelEventArgs e) {
            // Paste is enabled only when the clipboard currently holds data that FromClipboard can
            // read as SecureSettings; this is checked each time the menu opens.
            mnuPaste.Enabled = GALRANIA.Common.Utilities.FromClipboard(new SecureSettings()) != null;
        }

        void mnuCopy_ItemClick(object sender, ItemClickEventArgs e) {
            SecureSettings secureSettings = new SecureSettings();
            try {
                // Copy carries the dialog's current, unsaved values, not the stored m_Settings.
                // A value that can't be saved, such as a file type with nothing selected, is
                // reported as OK reports it.
                Save(secureSettings.BaseSettings);

                // Exporters

                secureSettings.ExpressExportersSettings = SerializeExportersSettings();
                // The clipboard receives the connection and file settings, the file-type exporter
                // blobs carried in BaseSettings.ExporterSettings, and each caller exporter's
                // serialized state.
                GALRANIA.Common.Utilities.ToClipboard(secureSettings);
            } catch (Exception ex) {
                XtraMessageBox.Show(ex.Message, this.Text);
            }
        }

        private IDictionary<Guid, byte[]> SerializeExportersSettings() {
            // One entry per exporter, keyed by Id. A repeated Id makes Dictionary.Add throw, and
            // mnuCopy_ItemClick shows that as a message.
            IDictionary<Guid, byte[]> result = new Dictionary<Guid, byte[]>();
            foreach (IExporter exporter in m_Exporters) {
                using (MemoryStream ms = new MemoryStream()) {
                    // Each exporter writes into its own MemoryStream; ToArray copies the bytes out
                    // before the stream is disposed.
                    exporter.SerializeSettings(ms);
                    result.Add(exporter.Id, ms.ToArray());
                }
            }
            return result;
        }

        void mnuPaste_ItemClick(object sender, ItemClickEventArgs e) {
            // The result is null when the clipboard holds nothing readable, and the paste then
            // does nothing.
            SecureSettings secureSettings = (SecureSettings) GALRANIA.Common.Utilities.FromClipboard(new SecureSettings());
            if (secureSettings != null) {
                // Paste changes only the dialog and the exporters. m_Settings keeps its values
                // until OK runs Save.
                Display(secureSettings.BaseSettings);
                this.m_ExporterSettings = secureSettings.BaseSettings.ExporterSettings;
                DeserializeExportersSettings(secureSettings.ExpressExportersSettings);
            }
        }

        private void DeserializeExportersSettings(IDictionary<Guid, byte[]> expressExportersSettings) {
            foreach (IExporter exporter in m_Exporters) {
                // Exporters with no entry in the pasted data keep their current settings.
                if (expressExportersSettings.ContainsKey(exporter.Id)) {
                    using (MemoryStream ms = new MemoryStream(expressExportersSettings[exporter.Id])) {
                        exporter.DeserializeSettings(ms);
                    }
                }
            }
        }

        private void chkNoList_CheckedChanged(object sender, EventArgs e) {
            // The folder Browse button is disabled while the server's list feature is marked as
            // disabled.
            this.btnImageFileFolder.Enabled = !this.NoList;
        }

        void lstFtpPassword_SelectedIndexChanged(object sender, EventArgs e) {
            // Index 0 (password) enables the password box; any other index enables the key file
            // box and its Browse button.
            this.txtPassword.Enabled = this.lstFtpPassword.SelectedIndex == 0;
            this.txtFtpKeyFileName.Enabled = this.btnFtpKeyFileName.Enabled = this.lstFtpPassword.SelectedIndex != 0;
        }

        private void btnFtpKeyFileName_Click(object sender, EventArgs e) {
            using (OpenFileDialog ofd = new OpenFileDialog()) {
                // Starts in the folder of the current key file if that file exists, otherwise in
                // the user's documents folder.
                ofd.InitialDirectory = File.Exists(this.txtFtpKeyFileName.Text)
                    ? Path.GetDirectoryName(this.txtFtpKeyFileName.Text)
                    : Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (DialogResult.OK == ofd.ShowDialog()) {
                    // Only a confirmed choice replaces the key file path; Cancel leaves it as it
                    // was.
                    this.txtFtpKeyFileName.Text = ofd.FileName;
                }
            }
        }

        protected override void Dispose(bool disposing) {
            // Disposes the designer container and the components registered in it, such as the
            // popup menus, bar manager and tooltip controller.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control, wires each change and click handler, and sets the
        /// designer caption format that InitExportConnectorSettings later fills. Every file panel
        /// except the batch index panel starts disabled. The batch index checkbox alone starts
        /// checked, but Display overwrites every checkbox from the settings. The image level and
        /// full-text level combos get their two fixed, sorted entries here, and the overwrite-mode
        /// combo its three unsorted ones. The tooltip controller keeps tips open for 40000 ms.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (SetupDialog));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.grpImageFile = new DevExpress.XtraEditors.GroupControl();
            this.panelImageFile = new DevExpress.XtraEditors.PanelControl();
            this.lstImageFileType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblImageFileLevel = new DevExpress.XtraEditors.LabelControl();
            this.lstImageFileLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblImageFileType = new DevExpress.XtraEditors.LabelControl();
            this.btnImageFileType = new DevExpress.XtraEditors.SimpleButton();
            this.txtSampleImageFileName = new DevExpress.XtraEditors.LabelControl();
            this.lblImageFileName = new DevExpress.XtraEditors.LabelControl();
            this.btnImageFileName = new DevExpress.XtraEditors.SimpleButton();
            this.txtImageFileName = new DevExpress.XtraEditors.TextEdit();
            this.chkImageFile = new DevExpress.XtraEditors.CheckEdit();
            this.btnImageFileFolder = new DevExpress.XtraEditors.SimpleButton();
            this.txtImageFileFolder = new DevExpress.XtraEditors.TextEdit();
            this.lblImageFileFolder = new DevExpress.XtraEditors.LabelControl();
            this.grpBatchIndexFile = new DevExpress.XtraEditors.GroupControl();
            this.panelBatchIndexFile = new DevExpress.XtraEditors.PanelControl();
            this.lstBatchIndexFileType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtSampleBatchIndexFileName = new DevExpress.XtraEditors.LabelControl();
            this.btnBatchIndexFileName = new DevExpress.XtraEditors.SimpleButton();
            this.lblBatchIndexFileType = new DevExpress.XtraEditors.LabelControl();
            this.lblBatchIndexFileName = new DevExpress.XtraEditors.LabelControl();
            this.txtBatchIndexFileName = new DevExpress.XtraEditors.TextEdit();
            this.btnBatchIndexFileType = new DevExpress.XtraEditors.SimpleButton();
            this.chkBatchIndexFile = new DevExpress.XtraEditors.CheckEdit();
            this.grpDocumentIndexFile = new DevExpress.XtraEditors.GroupControl();
            this.panelDocumentIndexFile = new DevExpress.XtraEditors.PanelControl();
            this.lstDocumentIndexFileType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtSampleDocumentIndexFileName = new DevExpress.XtraEditors.LabelControl();
            this.btnDocumentIndexFileName = new DevExpress.XtraEditors.SimpleButton();
            this.lblDocumentIndexFileType = new DevExpress.XtraEditors.LabelControl();
            this.lblDocumentIndexFileName = new DevExpress.XtraEditors.LabelControl();
            this.txtDocumentIndexFileName = new DevExpress.XtraEditors.TextEdit();
            this.btnDocumentIndexFileType = new DevExpress.XtraEditors.SimpleButton();
            this.chkDocumentIndexFile = new DevExpress.XtraEditors.CheckEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnActivate = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.grpBatchHeader = new DevExpress.XtraEditors.GroupControl();
            this.panelBatchHeader = new DevExpress.XtraEditors.PanelControl();
            this.lstBatchHeaderType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblBatchHeaderType = new DevExpress.XtraEditors.LabelControl();
            this.txtBatchHeaderName = new DevExpress.XtraEditors.TextEdit();
            this.btnBatchHeaderType = new DevExpress.XtraEditors.SimpleButton();
            this.txtSampleBatchHeaderName = new DevExpress.XtraEditors.LabelControl();
            this.btnBatchHeaderName = new DevExpress.XtraEditors.SimpleButton();
            this.lblBatchHeaderName = new DevExpress.XtraEditors.LabelControl();
            this.chkBatchHeader = new DevExpress.XtraEditors.CheckEdit();
            this.popupMenuDocumentImageName = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManagerForPopupMenu = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.mnuCopy = new DevExpress.XtraBars.BarButtonItem();
            this.mnuPaste = new DevExpress.XtraBars.BarButtonItem();
            this.toolTipControllerForPopupMenu = new DevExpress.Utils.ToolTipController(this.components);
            this.popupMenuBatchHeader = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuBatchIndex = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuDocumentIndex = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuBatchImageName = new DevExpress.XtraBars.PopupMenu(this.components);
            this.grpFullTextFile = new DevExpress.XtraEditors.GroupControl();
            this.chkFullTextFile = new DevExpress.XtraEditors.CheckEdit();
            this.panelFullTextFile = new DevExpress.XtraEditors.PanelControl();
            this.lblFullTextLevel = new DevExpress.XtraEditors.LabelControl();
            this.lstFullTextLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lstFullTextFileType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtSampleFullTextFileName = new DevExpress.XtraEditors.LabelControl();
            this.btnFullTextFileName = new DevExpress.XtraEditors.SimpleButton();
            this.lblFullTextFileType = new DevExpress.XtraEditors.LabelControl();
            this.lblFullTextFileName = new DevExpress.XtraEditors.LabelControl();
            this.txtFullTextFileName = new DevExpress.XtraEditors.TextEdit();
            this.btnFullTextFileType = new DevExpress.XtraEditors.SimpleButton();
            this.tab = new DevExpress.XtraTab.XtraTabControl();
            this.tabExportFolder = new DevExpress.XtraTab.XtraTabPage();
            this.grpFiles = new DevExpress.XtraEditors.GroupControl();
            this.tipExistingFile = new DevExpress.XtraEditors.PictureEdit();
            this.lstOverwriteMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblExistingfile = new DevExpress.XtraEditors.LabelControl();
            this.chkDownloadFile = new DevExpress.XtraEditors.CheckEdit();
            this.grpFolder = new DevExpress.XtraEditors.GroupControl();
            this.grpServer = new DevExpress.XtraEditors.GroupControl();
            this.btnFtpKeyFileName = new DevExpress.XtraEditors.SimpleButton();
            this.lblTlsVersions = new DevExpress.XtraEditors.LabelControl();
            this.lstTlsVersions = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.txtFtpKeyFileName = new DevExpress.XtraEditors.TextEdit();
            this.tipNoList = new DevExpress.XtraEditors.PictureEdit();
            this.chkNoList = new DevExpress.XtraEditors.CheckEdit();
            this.lblSeconds = new DevExpress.XtraEditors.LabelControl();
            this.txtTimeOut = new DevExpress.XtraEditors.TextEdit();
            this.lblTimeOut = new DevExpress.XtraEditors.LabelControl();
            this.chkHighSpeed = new DevExpress.XtraEditors.CheckEdit();
            this.grpProxy = new DevExpress.XtraEditors.GroupControl();
            this.lblProxyPassword = new DevExpress.XtraEditors.LabelControl();
            this.lstProxyType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblProxyType = new DevExpress.XtraEditors.LabelControl();
            this.txtProxyPort = new DevExpress.XtraEditors.TextEdit();
            this.lblProxyPort = new DevExpress.XtraEditors.LabelControl();
            this.txtProxyUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblProxyUserName = new DevExpress.XtraEditors.LabelControl();
            this.txtProxyHost = new DevExpress.XtraEditors.TextEdit();
            this.lblProxyHost = new DevExpress.XtraEditors.LabelControl();
            this.txtProxyPassword = new DevExpress.XtraEditors.TextEdit();
            this.btnOpenLog = new DevExpress.XtraEditors.SimpleButton();
            this.btnConnect = new DevExpress.XtraEditors.SimpleButton();
            this.lstFtpPassword = new DevExpress.XtraEditors.RadioGroup();
            this.chkLog = new DevExpress.XtraEditors.CheckEdit();
            this.lstProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblProtocol = new DevExpress.XtraEditors.LabelControl();
            this.txtPort = new DevExpress.XtraEditors.TextEdit();
            this.lblPort = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblUserName = new DevExpress.XtraEditors.LabelControl();
            this.txtHost = new DevExpress.XtraEditors.TextEdit();
            this.lblHost = new DevExpress.XtraEditors.LabelControl();
            this.tabFiles = new DevExpress.XtraTab.XtraTabPage();
            this.popupMenuSettings = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnSettings = new DevExpress.XtraEditors.SimpleButton();
            this.popupMenuDocumentFullText = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuPageFullText = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grpImageFile)).BeginInit();
            this.grpImageFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelImageFile)).BeginInit();
            this.panelImageFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstImageFileType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstImageFileLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImageFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImageFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImageFileFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBatchIndexFile)).BeginInit();
            this.grpBatchIndexFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBatchIndexFile)).BeginInit();
            this.panelBatchIndexFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBatchIndexFileType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBatchIndexFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBatchIndexFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDocumentIndexFile)).BeginInit();
            this.grpDocumentIndexFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDocumentIndexFile)).BeginInit();
            this.panelDocumentIndexFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstDocumentIndexFileType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocumentIndexFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDocumentIndexFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBatchHeader)).BeginInit();
            this.grpBatchHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBatchHeader)).BeginInit();
            this.panelBatchHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBatchHeaderType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBatchHeaderName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBatchHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDocumentImageName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerForPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBatchHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBatchIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDocumentIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBatchImageName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFullTextFile)).BeginInit();
            this.grpFullTextFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFullTextFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFullTextFile)).BeginInit();
            this.panelFullTextFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstFullTextLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFullTextFileType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFullTextFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab)).BeginInit();
            this.tab.SuspendLayout();
            this.tabExportFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFiles)).BeginInit();
            this.grpFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipExistingFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstOverwriteMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownloadFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolder)).BeginInit();
            this.grpFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpServer)).BeginInit();
            this.grpServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstTlsVersions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFtpKeyFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipNoList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHighSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProxy)).BeginInit();
            this.grpProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstProxyType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFtpPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHost.Properties)).BeginInit();
            this.tabFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDocumentFullText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPageFullText)).BeginInit();
            this.SuspendLayout();
            // 
            // grpImageFile
            // 
            this.grpImageFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpImageFile.Controls.Add(this.panelImageFile);
            this.grpImageFile.Controls.Add(this.chkImageFile);
            this.grpImageFile.Location = new System.Drawing.Point(5, 5);
            this.grpImageFile.Name = "grpImageFile";
            this.grpImageFile.ShowCaption = false;
            this.grpImageFile.Size = new System.Drawing.Size(723, 91);
            this.grpImageFile.TabIndex = 0;
            this.grpImageFile.Text = "Image File";
            // 
            // panelImageFile
            // 
            this.panelImageFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelImageFile.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelImageFile.Controls.Add(this.lstImageFileType);
            this.panelImageFile.Controls.Add(this.lblImageFileLevel);
            this.panelImageFile.Controls.Add(this.lstImageFileLevel);
            this.panelImageFile.Controls.Add(this.lblImageFileType);
            this.panelImageFile.Controls.Add(this.btnImageFileType);
            this.panelImageFile.Controls.Add(this.txtSampleImageFileName);
            this.panelImageFile.Controls.Add(this.lblImageFileName);
            this.panelImageFile.Controls.Add(this.btnImageFileName);
            this.panelImageFile.Controls.Add(this.txtImageFileName);
            this.panelImageFile.Enabled = false;
            this.panelImageFile.Location = new System.Drawing.Point(176, 3);
            this.panelImageFile.Name = "panelImageFile";
            this.panelImageFile.Size = new System.Drawing.Size(545, 87);
            this.panelImageFile.TabIndex = 1;
            // 
            // lstImageFileType
            // 
            this.lstImageFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstImageFileType.EditValue = "";
            this.lstImageFileType.Location = new System.Drawing.Point(80, 25);
            this.lstImageFileType.Name = "lstImageFileType";
            this.lstImageFileType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstImageFileType.Properties.DropDownRows = 15;
            this.lstImageFileType.Properties.Sorted = true;
            this.lstImageFileType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstImageFileType.Size = new System.Drawing.Size(382, 20);
            this.lstImageFileType.TabIndex = 3;
            this.lstImageFileType.SelectedIndexChanged += new System.EventHandler(this.lstImageFileType_SelectedIndexChanged);
            // 
            // lblImageFileLevel
            // 
            this.lblImageFileLevel.Location = new System.Drawing.Point(5, 5);
            this.lblImageFileLevel.Name = "lblImageFileLevel";
            this.lblImageFileLevel.Size = new System.Drawing.Size(20, 13);
            this.lblImageFileLevel.TabIndex = 0;
            this.lblImageFileLevel.Text = "Per:";
            // 
            // lstImageFileLevel
            // 
            this.lstImageFileLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstImageFileLevel.EditValue = "";
            this.lstImageFileLevel.Location = new System.Drawing.Point(80, 2);
            this.lstImageFileLevel.Name = "lstImageFileLevel";
            this.lstImageFileLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstImageFileLevel.Properties.DropDownRows = 15;
            this.lstImageFileLevel.Properties.Items.AddRange(new object[] {
            "Batch",
            "Document"});
            this.lstImageFileLevel.Properties.Sorted = true;
            this.lstImageFileLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstImageFileLevel.Size = new System.Drawing.Size(382, 20);
            this.lstImageFileLevel.TabIndex = 1;
            this.lstImageFileLevel.SelectedIndexChanged += new System.EventHandler(this.lstImageFileLevel_SelectedIndexChanged);
            // 
            // lblImageFileType
            // 
            this.lblImageFileType.Location = new System.Drawing.Point(5, 28);
            this.lblImageFileType.Name = "lblImageFileType";
            this.lblImageFileType.Size = new System.Drawing.Size(45, 13);
            this.lblImageFileType.TabIndex = 2;
            this.lblImageFileType.Text = "File &type:";
            // 
            // btnImageFileType
            // 
            this.btnImageFileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImageFileType.Enabled = false;
            this.btnImageFileType.Location = new System.Drawing.Point(468, 24);
            this.btnImageFileType.Name = "btnImageFileType";
            this.btnImageFileType.Size = new System.Drawing.Size(75, 23);
            this.btnImageFileType.TabIndex = 4;
            this.btnImageFileType.Text = "Set&up...";
            this.btnImageFileType.Click += new System.EventHandler(this.btnImageFileType_Click);
            // 
            // txtSampleImageFileName
            // 
            this.txtSampleImageFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSampleImageFileName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.txtSampleImageFileName.Location = new System.Drawing.Point(80, 71);
            this.txtSampleImageFileName.Name = "txtSampleImageFileName";
            this.txtSampleImageFileName.Size = new System.Drawing.Size(462, 13);
            this.txtSampleImageFileName.TabIndex = 8;
            // 
            // lblImageFileName
            // 
            this.lblImageFileName.Location = new System.Drawing.Point(5, 51);
            this.lblImageFileName.Name = "lblImageFileName";
            this.lblImageFileName.Size = new System.Drawing.Size(49, 13);
            this.lblImageFileName.TabIndex = 5;
            this.lblImageFileName.Text = "File &name:";
            // 
            // btnImageFileName
            // 
            this.btnImageFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImageFileName.Location = new System.Drawing.Point(468, 47);
            this.btnImageFileName.Name = "btnImageFileName";
            this.btnImageFileName.Size = new System.Drawing.Size(75, 23);
            this.btnImageFileName.TabIndex = 7;
            this.btnImageFileName.Text = "&Setup...";
            this.btnImageFileName.Click += new System.EventHandler(this.btnImageFileName_Click);
            // 
            // txtImageFileName
            // 
            this.txtImageFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImageFileName.EditValue = "";
            this.txtImageFileName.Location = new System.Drawing.Point(80, 48);
            this.txtImageFileName.Name = "txtImageFileName";
            this.txtImageFileName.Size = new System.Drawing.Size(382, 20);
            this.txtImageFileName.TabIndex = 6;
            this.txtImageFileName.EditValueChanged += new System.EventHandler(this.txtImageFileName_EditValueChanged);
            // 
            // chkImageFile
            // 
            this.chkImageFile.Location = new System.Drawing.Point(5, 5);
            this.chkImageFile.Name = "chkImageFile";
            this.chkImageFile.Properties.Caption = "Create image file";
            this.chkImageFile.Size = new System.Drawing.Size(165, 19);
            this.chkImageFile.TabIndex = 0;
            this.chkImageFile.CheckedChanged += new System.EventHandler(this.chkImageFile_CheckedChanged);
            // 
            // btnImageFileFolder
            // 
            this.btnImageFileFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImageFileFolder.Location = new System.Drawing.Point(645, 22);
            this.btnImageFileFolder.Name = "btnImageFileFolder";
            this.btnImageFileFolder.Size = new System.Drawing.Size(75, 23);
            this.btnImageFileFolder.TabIndex = 2;
            this.btnImageFileFolder.Text = "&Browse...";
            this.btnImageFileFolder.Click += new System.EventHandler(this.btnImageFileFolder_Click);
            // 
            // txtImageFileFolder
            // 
            this.txtImageFileFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImageFileFolder.EditValue = "";
            this.txtImageFileFolder.Location = new System.Drawing.Point(129, 23);
            this.txtImageFileFolder.Name = "txtImageFileFolder";
            this.txtImageFileFolder.Size = new System.Drawing.Size(510, 20);
            this.txtImageFileFolder.TabIndex = 1;
            this.txtImageFileFolder.EditValueChanged += new System.EventHandler(this.txtImageFileFolder_EditValueChanged);
            // 
            // lblImageFileFolder
            // 
            this.lblImageFileFolder.Location = new System.Drawing.Point(9, 26);
            this.lblImageFileFolder.Name = "lblImageFileFolder";
            this.lblImageFileFolder.Size = new System.Drawing.Size(34, 13);
            this.lblImageFileFolder.TabIndex = 0;
            this.lblImageFileFolder.Text = "Fol&der:";
            // 
            // grpBatchIndexFile
            // 
            this.grpBatchIndexFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBatchIndexFile.Controls.Add(this.panelBatchIndexFile);
            this.grpBatchIndexFile.Controls.Add(this.chkBatchIndexFile);
            this.grpBatchIndexFile.Location = new System.Drawing.Point(5, 180);
            this.grpBatchIndexFile.Name = "grpBatchIndexFile";
            this.grpBatchIndexFile.ShowCaption = false;
            this.grpBatchIndexFile.Size = new System.Drawing.Size(723, 68);
            this.grpBatchIndexFile.TabIndex = 2;
            this.grpBatchIndexFile.Text = "Batch Index File";
            // 
            // panelBatchIndexFile
            // 
            this.panelBatchIndexFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBatchIndexFile.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBatchIndexFile.Controls.Add(this.lstBatchIndexFileType);
            this.panelBatchIndexFile.Controls.Add(this.txtSampleBatchIndexFileName);
            this.panelBatchIndexFile.Controls.Add(this.btnBatchIndexFileName);
            this.panelBatchIndexFile.Controls.Add(this.lblBatchIndexFileType);
            this.panelBatchIndexFile.Controls.Add(this.lblBatchIndexFileName);
            this.panelBatchIndexFile.Controls.Add(this.txtBatchIndexFileName);
            this.panelBatchIndexFile.Controls.Add(this.btnBatchIndexFileType);
            this.panelBatchIndexFile.Location = new System.Drawing.Point(176, 3);
            this.panelBatchIndexFile.Name = "panelBatchIndexFile";
            this.panelBatchIndexFile.Size = new System.Drawing.Size(545, 64);
            this.panelBatchIndexFile.TabIndex = 1;
            // 
            // lstBatchIndexFileType
            // 
            this.lstBatchIndexFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBatchIndexFileType.EditValue = "";
            this.lstBatchIndexFileType.Location = new System.Drawing.Point(80, 2);
            this.lstBatchIndexFileType.Name = "lstBatchIndexFileType";
            this.lstBatchIndexFileType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstBatchIndexFileType.Properties.DropDownRows = 15;
            this.lstBatchIndexFileType.Properties.Sorted = true;
            this.lstBatchIndexFileType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstBatchIndexFileType.Size = new System.Drawing.Size(382, 20);
            this.lstBatchIndexFileType.TabIndex = 1;
            this.lstBatchIndexFileType.SelectedIndexChanged += new System.EventHandler(this.lstBatchIndexFileType_SelectedIndexChanged);
            // 
            // txtSampleBatchIndexFileName
            // 
            this.txtSampleBatchIndexFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSampleBatchIndexFileName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.txtSampleBatchIndexFileName.Location = new System.Drawing.Point(80, 48);
            this.txtSampleBatchIndexFileName.Name = "txtSampleBatchIndexFileName";
            this.txtSampleBatchIndexFileName.Size = new System.Drawing.Size(462, 13);
            this.txtSampleBatchIndexFileName.TabIndex = 6;
            // 
            // btnBatchIndexFileName
            // 
            this.btnBatchIndexFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBatchIndexFileName.Location = new System.Drawing.Point(468, 24);
            this.btnBatchIndexFileName.Name = "btnBatchIndexFileName";
            this.btnBatchIndexFileName.Size = new System.Drawing.Size(75, 23);
            this.btnBatchIndexFileName.TabIndex = 5;
            this.btnBatchIndexFileName.Text = "Setup...";
            this.btnBatchIndexFileName.Click += new System.EventHandler(this.btnBatchIndexFileName_Click);
            // 
            // lblBatchIndexFileType
            // 
            this.lblBatchIndexFileType.Location = new System.Drawing.Point(5, 5);
            this.lblBatchIndexFileType.Name = "lblBatchIndexFileType";
            this.lblBatchIndexFileType.Size = new System.Drawing.Size(45, 13);
            this.lblBatchIndexFileType.TabIndex = 0;
            this.lblBatchIndexFileType.Text = "File ty&pe:";
            // 
            // lblBatchIndexFileName
            // 
            this.lblBatchIndexFileName.Location = new System.Drawing.Point(5, 28);
            this.lblBatchIndexFileName.Name = "lblBatchIndexFileName";
            this.lblBatchIndexFileName.Size = new System.Drawing.Size(49, 13);
            this.lblBatchIndexFileName.TabIndex = 3;
            this.lblBatchIndexFileName.Text = "File n&ame:";
            // 
            // txtBatchIndexFileName
            // 
            this.txtBatchIndexFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBatchIndexFileName.EditValue = "";
            this.txtBatchIndexFileName.Location = new System.Drawing.Point(80, 25);
            this.txtBatchIndexFileName.Name = "txtBatchIndexFileName";
            this.txtBatchIndexFileName.Size = new System.Drawing.Size(382, 20);
            this.txtBatchIndexFileName.TabIndex = 4;
            this.txtBatchIndexFileName.EditValueChanged += new System.EventHandler(this.txtBatchIndexFileName_EditValueChanged);
            // 
            // btnBatchIndexFileType
            // 
            this.btnBatchIndexFileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBatchIndexFileType.Enabled = false;
            this.btnBatchIndexFileType.Location = new System.Drawing.Point(468, 1);
            this.btnBatchIndexFileType.Name = "btnBatchIndexFileType";
            this.btnBatchIndexFileType.Size = new System.Drawing.Size(75, 23);
            this.btnBatchIndexFileType.TabIndex = 2;
            this.btnBatchIndexFileType.Text = "Setup...";
            this.btnBatchIndexFileType.Click += new System.EventHandler(this.btnBatchIndexFileType_Click);
            // 
            // chkBatchIndexFile
            // 
            this.chkBatchIndexFile.EditValue = true;
            this.chkBatchIndexFile.Location = new System.Drawing.Point(5, 5);
            this.chkBatchIndexFile.Name = "chkBatchIndexFile";
            this.chkBatchIndexFile.Properties.Caption = "C&reate batch index file";
            this.chkBatchIndexFile.Size = new System.Drawing.Size(165, 19);
            this.chkBatchIndexFile.TabIndex = 0;
            this.chkBatchIndexFile.CheckedChanged += new System.EventHandler(this.chkBatchIndexFile_CheckedChanged);
            // 
            // grpDocumentIndexFile
            // 
            this.grpDocumentIndexFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDocumentIndexFile.Controls.Add(this.panelDocumentIndexFile);
            this.grpDocumentIndexFile.Controls.Add(this.chkDocumentIndexFile);
            this.grpDocumentIndexFile.Location = new System.Drawing.Point(5, 256);
            this.grpDocumentIndexFile.Name = "grpDocumentIndexFile";
            this.grpDocumentIndexFile.ShowCaption = false;
            this.grpDocumentIndexFile.Size = new System.Drawing.Size(723, 68);
            this.grpDocumentIndexFile.TabIndex = 3;
            this.grpDocumentIndexFile.Text = "Document Index File";
            // 
            // panelDocumentIndexFile
            // 
            this.panelDocumentIndexFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDocumentIndexFile.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDocumentIndexFile.Controls.Add(this.lstDocumentIndexFileType);
            this.panelDocumentIndexFile.Controls.Add(this.txtSampleDocumentIndexFileName);
            this.panelDocumentIndexFile.Controls.Add(this.btnDocumentIndexFileName);
            this.panelDocumentIndexFile.Controls.Add(this.lblDocumentIndexFileType);
            this.panelDocumentIndexFile.Controls.Add(this.lblDocumentIndexFileName);
            this.panelDocumentIndexFile.Controls.Add(this.txtDocumentIndexFileName);
            this.panelDocumentIndexFile.Controls.Add(this.btnDocumentIndexFileType);
            this.panelDocumentIndexFile.Enabled = false;
            this.panelDocumentIndexFile.Location = new System.Drawing.Point(176, 3);
            this.panelDocumentIndexFile.Name = "panelDocumentIndexFile";
            this.panelDocumentIndexFile.Size = new System.Drawing.Size(545, 64);
            this.panelDocumentIndexFile.TabIndex = 1;
            // 
            // lstDocumentIndexFileType
            // 
            this.lstDocumentIndexFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstDocumentIndexFileType.EditValue = "";
            this.lstDocumentIndexFileType.Location = new System.Drawing.Point(80, 2);
            this.lstDocumentIndexFileType.Name = "lstDocumentIndexFileType";
            this.lstDocumentIndexFileType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstDocumentIndexFileType.Properties.DropDownRows = 15;
            this.lstDocumentIndexFileType.Properties.Sorted = true;
            this.lstDocumentIndexFileType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstDocumentIndexFileType.Size = new System.Drawing.Size(382, 20);
            this.lstDocumentIndexFileType.TabIndex = 1;
            this.lstDocumentIndexFileType.SelectedIndexChanged += new System.EventHandler(this.lstDocumentIndexFileType_SelectedIndexChanged);
            // 
            // txtSampleDocumentIndexFileName
            // 
            this.txtSampleDocumentIndexFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSampleDocumentIndexFileName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.txtSampleDocumentIndexFileName.Location = new System.Drawing.Point(80, 48);
            this.txtSampleDocumentIndexFileName.Name = "txtSampleDocumentIndexFileName";
            this.txtSampleDocumentIndexFileName.Size = new System.Drawing.Size(462, 13);
            this.txtSampleDocumentIndexFileName.TabIndex = 6;
            // 
            // btnDocumentIndexFileName
            // 
            this.btnDocumentIndexFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocumentIndexFileName.Location = new System.Drawing.Point(468, 24);
            this.btnDocumentIndexFileName.Name = "btnDocumentIndexFileName";
            this.btnDocumentIndexFileName.Size = new System.Drawing.Size(75, 23);
            this.btnDocumentIndexFileName.TabIndex = 5;
            this.btnDocumentIndexFileName.Text = "Setup...";
            this.btnDocumentIndexFileName.Click += new System.EventHandler(this.btnDocumentIndexFileName_Click);
            // 
            // lblDocumentIndexFileType
            // 
            this.lblDocumentIndexFileType.Location = new System.Drawing.Point(5, 5);
            this.lblDocumentIndexFileType.Name = "lblDocumentIndexFileType";
            this.lblDocumentIndexFileType.Size = new System.Drawing.Size(45, 13);
            this.lblDocumentIndexFileType.TabIndex = 0;
            this.lblDocumentIndexFileType.Text = "File t&ype:";
            // 
            // lblDocumentIndexFileName
            // 
            this.lblDocumentIndexFileName.Location = new System.Drawing.Point(5, 28);
            this.lblDocumentIndexFileName.Name = "lblDocumentIndexFileName";
            this.lblDocumentIndexFileName.Size = new System.Drawing.Size(49, 13);
            this.lblDocumentIndexFileName.TabIndex = 3;
            this.lblDocumentIndexFileName.Text = "File na&me:";
            // 
            // txtDocumentIndexFileName
            // 
            this.txtDocumentIndexFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocumentIndexFileName.EditValue = "";
            this.txtDocumentIndexFileName.Location = new System.Drawing.Point(80, 25);
            this.txtDocumentIndexFileName.Name = "txtDocumentIndexFileName";
            this.txtDocumentIndexFileName.Size = new System.Drawing.Size(382, 20);
            this.txtDocumentIndexFileName.TabIndex = 4;
            this.txtDocumentIndexFileName.EditValueChanged += new System.EventHandler(this.txtDocumentIndexFileName_EditValueChanged);
            // 
            // btnDocumentIndexFileType
            // 
            this.btnDocumentIndexFileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocumentIndexFileType.Enabled = false;
            this.btnDocumentIndexFileType.Location = new System.Drawing.Point(468, 1);
            this.btnDocumentIndexFileType.Name = "btnDocumentIndexFileType";
            this.btnDocumentIndexFileType.Size = new System.Drawing.Size(75, 23);
            this.btnDocumentIndexFileType.TabIndex = 2;
            this.btnDocumentIndexFileType.Text = "Setup...";
            this.btnDocumentIndexFileType.Click += new System.EventHandler(this.btnDocumentIndexFileType_Click);
            // 
            // chkDocumentIndexFile
            // 
            this.chkDocumentIndexFile.Location = new System.Drawing.Point(5, 5);
            this.chkDocumentIndexFile.Name = "chkDocumentIndexFile";
            this.chkDocumentIndexFile.Properties.Caption = "Create document in&dex file";
            this.chkDocumentIndexFile.Size = new System.Drawing.Size(165, 19);
            this.chkDocumentIndexFile.TabIndex = 0;
            this.chkDocumentIndexFile.CheckedChanged += new System.EventHandler(this.chkDocumentIndexFile_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(583, 475);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnActivate
            // 
            this.btnActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActivate.Location = new System.Drawing.Point(470, 475);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(107, 23);
            this.btnActivate.TabIndex = 2;
            this.btnActivate.Text = "Acti&vate...";
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(664, 475);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // grpBatchHeader
            // 
            this.grpBatchHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBatchHeader.Controls.Add(this.panelBatchHeader);
            this.grpBatchHeader.Controls.Add(this.chkBatchHeader);
            this.grpBatchHeader.Location = new System.Drawing.Point(5, 104);
            this.grpBatchHeader.Name = "grpBatchHeader";
            this.grpBatchHeader.ShowCaption = false;
            this.grpBatchHeader.Size = new System.Drawing.Size(723, 68);
            this.grpBatchHeader.TabIndex = 1;
            this.grpBatchHeader.Text = "Batch Header File";
            // 
            // panelBatchHeader
            // 
            this.panelBatchHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBatchHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBatchHeader.Controls.Add(this.lstBatchHeaderType);
            this.panelBatchHeader.Controls.Add(this.lblBatchHeaderType);
            this.panelBatchHeader.Controls.Add(this.txtBatchHeaderName);
            this.panelBatchHeader.Controls.Add(this.btnBatchHeaderType);
            this.panelBatchHeader.Controls.Add(this.txtSampleBatchHeaderName);
            this.panelBatchHeader.Controls.Add(this.btnBatchHeaderName);
            this.panelBatchHeader.Controls.Add(this.lblBatchHeaderName);
            this.panelBatchHeader.Enabled = false;
            this.panelBatchHeader.Location = new System.Drawing.Point(176, 3);
            this.panelBatchHeader.Name = "panelBatchHeader";
            this.panelBatchHeader.Size = new System.Drawing.Size(545, 64);
            this.panelBatchHeader.TabIndex = 1;
            // 
            // lstBatchHeaderType
            // 
            this.lstBatchHeaderType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBatchHeaderType.EditValue = "";
            this.lstBatchHeaderType.Location = new System.Drawing.Point(80, 2);
            this.lstBatchHeaderType.Name = "lstBatchHeaderType";
            this.lstBatchHeaderType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstBatchHeaderType.Properties.DropDownRows = 15;
            this.lstBatchHeaderType.Properties.Sorted = true;
            this.lstBatchHeaderType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstBatchHeaderType.Size = new System.Drawing.Size(382, 20);
            this.lstBatchHeaderType.TabIndex = 1;
            this.lstBatchHeaderType.SelectedIndexChanged += new System.EventHandler(this.lstBatchHeaderType_SelectedIndexChanged);
            // 
            // lblBatchHeaderType
            // 
            this.lblBatchHeaderType.Location = new System.Drawing.Point(5, 5);
            this.lblBatchHeaderType.Name = "lblBatchHeaderType";
            this.lblBatchHeaderType.Size = new System.Drawing.Size(45, 13);
            this.lblBatchHeaderType.TabIndex = 0;
            this.lblBatchHeaderType.Text = "Fi&le type:";
            // 
            // txtBatchHeaderName
            // 
            this.txtBatchHeaderName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBatchHeaderName.EditValue = "";
            this.txtBatchHeaderName.Location = new System.Drawing.Point(80, 25);
            this.txtBatchHeaderName.Name = "txtBatchHeaderName";
            this.txtBatchHeaderName.Size = new System.Drawing.Size(382, 20);
            this.txtBatchHeaderName.TabIndex = 4;
            this.txtBatchHeaderName.EditValueChanged += new System.EventHandler(this.txtBatchHeaderName_EditValueChanged);
            // 
            // btnBatchHeaderType
            // 
            this.btnBatchHeaderType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBatchHeaderType.Enabled = false;
            this.btnBatchHeaderType.Location = new System.Drawing.Point(468, 1);
            this.btnBatchHeaderType.Name = "btnBatchHeaderType";
            this.btnBatchHeaderType.Size = new System.Drawing.Size(75, 23);
            this.btnBatchHeaderType.TabIndex = 2;
            this.btnBatchHeaderType.Text = "Setup...";
            this.btnBatchHeaderType.Click += new System.EventHandler(this.btnBatchHeaderType_Click);
            // 
            // txtSampleBatchHeaderName
            // 
            this.txtSampleBatchHeaderName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSampleBatchHeaderName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.txtSampleBatchHeaderName.Location = new System.Drawing.Point(80, 48);
            this.txtSampleBatchHeaderName.Name = "txtSampleBatchHeaderName";
            this.txtSampleBatchHeaderName.Size = new System.Drawing.Size(462, 13);
            this.txtSampleBatchHeaderName.TabIndex = 6;
            // 
            // btnBatchHeaderName
            // 
            this.btnBatchHeaderName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBatchHeaderName.Location = new System.Drawing.Point(468, 24);
            this.btnBatchHeaderName.Name = "btnBatchHeaderName";
            this.btnBatchHeaderName.Size = new System.Drawing.Size(75, 23);
            this.btnBatchHeaderName.TabIndex = 5;
            this.btnBatchHeaderName.Text = "Setup...";
            this.btnBatchHeaderName.Click += new System.EventHandler(this.btnBatchHeaderName_Click);
            // 
            // lblBatchHeaderName
            // 
            this.lblBatchHeaderName.Location = new System.Drawing.Point(5, 28);
            this.lblBatchHeaderName.Name = "lblBatchHeaderName";
            this.lblBatchHeaderName.Size = new System.Drawing.Size(49, 13);
            this.lblBatchHeaderName.TabIndex = 3;
            this.lblBatchHeaderName.Text = "Fil&e name:";
            // 
            // chkBatchHeader
            // 
            this.chkBatchHeader.Location = new System.Drawing.Point(5, 5);
            this.chkBatchHeader.Name = "chkBatchHeader";
            this.chkBatchHeader.Properties.Caption = "&Create batch header file";
            this.chkBatchHeader.Size = new System.Drawing.Size(165, 19);
            this.chkBatchHeader.TabIndex = 0;
            this.chkBatchHeader.CheckedChanged += new System.EventHandler(this.chkBatchHeader_CheckedChanged);
            // 
            // popupMenuDocumentImageName
            // 
            this.popupMenuDocumentImageName.Manager = this.barManagerForPopupMenu;
            this.popupMenuDocumentImageName.Name = "popupMenuDocumentImageName";
            // 
            // barManagerForPopupMenu
            // 
            this.barManagerForPopupMenu.DockControls.Add(this.barDockControlTop);
            this.barManagerForPopupMenu.DockControls.Add(this.barDockControlBottom);
            this.barManagerForPopupMenu.DockControls.Add(this.barDockControlLeft);
            this.barManagerForPopupMenu.DockControls.Add(this.barDockControlRight);
            this.barManagerForPopupMenu.Form = this;
            this.barManagerForPopupMenu.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuCopy,
            this.mnuPaste});
            this.barManagerForPopupMenu.MaxItemId = 2;
            this.barManagerForPopupMenu.ToolTipController = this.toolTipControllerForPopupMenu;
            this.barManagerForPopupMenu.HighlightedLinkChanged += new DevExpress.XtraBars.HighlightedLinkChangedEventHandler(this.barManagerForPopupMenu_HighlightedLinkChanged);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Caption = "Copy";
            this.mnuCopy.Id = 0;
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuCopy_ItemClick);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Caption = "Paste";
            this.mnuPaste.Id = 1;
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPaste_ItemClick);
            // 
            // toolTipControllerForPopupMenu
            // 
            this.toolTipControllerForPopupMenu.AutoPopDelay = 40000;
            // 
            // popupMenuBatchHeader
            // 
            this.popupMenuBatchHeader.Manager = this.barManagerForPopupMenu;
            this.popupMenuBatchHeader.Name = "popupMenuBatchHeader";
            // 
            // popupMenuBatchIndex
            // 
            this.popupMenuBatchIndex.Manager = this.barManagerForPopupMenu;
            this.popupMenuBatchIndex.Name = "popupMenuBatchIndex";
            // 
            // popupMenuDocumentIndex
            // 
            this.popupMenuDocumentIndex.Manager = this.barManagerForPopupMenu;
            this.popupMenuDocumentIndex.Name = "popupMenuDocumentIndex";
            // 
            // popupMenuBatchImageName
            // 
            this.popupMenuBatchImageName.Manager = this.barManagerForPopupMenu;
            this.popupMenuBatchImageName.Name = "popupMenuBatchImageName";
            // 
            // grpFullTextFile
            // 
            this.grpFullTextFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFullTextFile.Controls.Add(this.chkFullTextFile);
            this.grpFullTextFile.Controls.Add(this.panelFullTextFile);
            this.grpFullTextFile.Location = new System.Drawing.Point(5, 332);
            this.grpFullTextFile.Name = "grpFullTextFile";
            this.grpFullTextFile.ShowCaption = false;
            this.grpFullTextFile.Size = new System.Drawing.Size(723, 91);
            this.grpFullTextFile.TabIndex = 4;
            this.grpFullTextFile.Text = "Document Index File";
            // 
            // chkFullTextFile
            // 
            this.chkFullTextFile.Location = new System.Drawing.Point(5, 5);
            this.chkFullTextFile.Name = "chkFullTextFile";
            this.chkFullTextFile.Properties.Caption = "Create full text output";
            this.chkFullTextFile.Size = new System.Drawing.Size(165, 19);
            this.chkFullTextFile.TabIndex = 0;
            this.chkFullTextFile.CheckedChanged += new System.EventHandler(this.chkFullTextFile_CheckedChanged);
            // 
            // panelFullTextFile
            // 
            this.panelFullTextFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFullTextFile.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFullTextFile.Controls.Add(this.lblFullTextLevel);
            this.panelFullTextFile.Controls.Add(this.lstFullTextLevel);
            this.panelFullTextFile.Controls.Add(this.lstFullTextFileType);
            this.panelFullTextFile.Controls.Add(this.txtSampleFullTextFileName);
            this.panelFullTextFile.Controls.Add(this.btnFullTextFileName);
            this.panelFullTextFile.Controls.Add(this.lblFullTextFileType);
            this.panelFullTextFile.Controls.Add(this.lblFullTextFileName);
            this.panelFullTextFile.Controls.Add(this.txtFullTextFileName);
            this.panelFullTextFile.Controls.Add(this.btnFullTextFileType);
            this.panelFullTextFile.Enabled = false;
            this.panelFullTextFile.Location = new System.Drawing.Point(176, 3);
            this.panelFullTextFile.Name = "panelFullTextFile";
            this.panelFullTextFile.Size = new System.Drawing.Size(545, 87);
            this.panelFullTextFile.TabIndex = 1;
            // 
            // lblFullTextLevel
            // 
            this.lblFullTextLevel.Location = new System.Drawing.Point(5, 5);
            this.lblFullTextLevel.Name = "lblFullTextLevel";
            this.lblFullTextLevel.Size = new System.Drawing.Size(20, 13);
            this.lblFullTextLevel.TabIndex = 0;
            this.lblFullTextLevel.Text = "Per:";
            // 
            // lstFullTextLevel
            // 
            this.lstFullTextLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFullTextLevel.EditValue = "";
            this.lstFullTextLevel.Location = new System.Drawing.Point(80, 2);
            this.lstFullTextLevel.Name = "lstFullTextLevel";
            this.lstFullTextLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstFullTextLevel.Properties.DropDownRows = 15;
            this.lstFullTextLevel.Properties.Items.AddRange(new object[] {
            "Document",
            "Page"});
            this.lstFullTextLevel.Properties.Sorted = true;
            this.lstFullTextLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstFullTextLevel.Size = new System.Drawing.Size(382, 20);
            this.lstFullTextLevel.TabIndex = 1;
            this.lstFullTextLevel.SelectedIndexChanged += new System.EventHandler(this.lstFullTextLevel_SelectedIndexChanged);
            // 
            // lstFullTextFileType
            // 
            this.lstFullTextFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFullTextFileType.EditValue = "";
            this.lstFullTextFileType.Location = new System.Drawing.Point(80, 25);
            this.lstFullTextFileType.Name = "lstFullTextFileType";
            this.lstFullTextFileType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstFullTextFileType.Properties.DropDownRows = 15;
            this.lstFullTextFileType.Properties.Sorted = true;
            this.lstFullTextFileType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstFullTextFileType.Size = new System.Drawing.Size(382, 20);
            this.lstFullTextFileType.TabIndex = 3;
            this.lstFullTextFileType.SelectedIndexChanged += new System.EventHandler(this.lstFullTextFileType_SelectedIndexChanged);
            // 
            // txtSampleFullTextFileName
            // 
            this.txtSampleFullTextFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSampleFullTextFileName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.txtSampleFullTextFileName.Location = new System.Drawing.Point(80, 70);
            this.txtSampleFullTextFileName.Name = "txtSampleFullTextFileName";
            this.txtSampleFullTextFileName.Size = new System.Drawing.Size(462, 15);
            this.txtSampleFullTextFileName.TabIndex = 8;
            // 
            // btnFullTextFileName
            // 
            this.btnFullTextFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFullTextFileName.Location = new System.Drawing.Point(468, 47);
            this.btnFullTextFileName.Name = "btnFullTextFileName";
            this.btnFullTextFileName.Size = new System.Drawing.Size(75, 23);
            this.btnFullTextFileName.TabIndex = 7;
            this.btnFullTextFileName.Text = "Setup...";
            this.btnFullTextFileName.Click += new System.EventHandler(this.btnFullTextFileName_Click);
            // 
            // lblFullTextFileType
            // 
            this.lblFullTextFileType.Location = new System.Drawing.Point(5, 28);
            this.lblFullTextFileType.Name = "lblFullTextFileType";
            this.lblFullTextFileType.Size = new System.Drawing.Size(45, 13);
            this.lblFullTextFileType.TabIndex = 2;
            this.lblFullTextFileType.Text = "File t&ype:";
            // 
            // lblFullTextFileName
            // 
            this.lblFullTextFileName.Location = new System.Drawing.Point(5, 51);
            this.lblFullTextFileName.Name = "lblFullTextFileName";
            this.lblFullTextFileName.Size = new System.Drawing.Size(49, 13);
            this.lblFullTextFileName.TabIndex = 5;
            this.lblFullTextFileName.Text = "File na&me:";
            // 
            // txtFullTextFileName
            // 
            this.txtFullTextFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFullTextFileName.EditValue = "";
            this.txtFullTextFileName.Location = new System.Drawing.Point(80, 48);
            this.txtFullTextFileName.Name = "txtFullTextFileName";
            this.txtFullTextFileName.Size = new System.Drawing.Size(382, 20);
            this.txtFullTextFileName.TabIndex = 6;
            this.txtFullTextFileName.EditValueChanged += new System.EventHandler(this.txtFullTextFileName_EditValueChanged);
            // 
            // btnFullTextFileType
            // 
            this.btnFullTextFileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFullTextFileType.Enabled = false;
            this.btnFullTextFileType.Location = new System.Drawing.Point(468, 24);
            this.btnFullTextFileType.Name = "btnFullTextFileType";
            this.btnFullTextFileType.Size = new System.Drawing.Size(75, 23);
            this.btnFullTextFileType.TabIndex = 4;
            this.btnFullTextFileType.Text = "Setup...";
            this.btnFullTextFileType.Click += new System.EventHandler(this.btnFullTextFileType_Click);
            // 
            // tab
            // 
            this.tab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tab.Location = new System.Drawing.Point(6, 6);
            this.tab.Name = "tab";
            this.tab.SelectedTabPage = this.tabExportFolder;
            this.tab.Size = new System.Drawing.Size(742, 459);
            this.tab.TabIndex = 0;
            this.tab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabExportFolder,
            this.tabFiles});
            // 
            // tabExportFolder
            // 
            this.tabExportFolder.Controls.Add(this.grpFiles);
            this.tabExportFolder.Controls.Add(this.grpFolder);
            this.tabExportFolder.Controls.Add(this.grpServer);
            this.tabExportFolder.Name = "tabExportFolder";
            this.tabExportFolder.Size = new System.Drawing.Size(733, 428);
            this.tabExportFolder.Text = "E&xport Folder";
            // 
            // grpFiles
            // 
            this.grpFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFiles.Controls.Add(this.tipExistingFile);
            this.grpFiles.Controls.Add(this.lstOverwriteMode);
            this.grpFiles.Controls.Add(this.lblExistingfile);
            this.grpFiles.Controls.Add(this.chkDownloadFile);
            this.grpFiles.Location = new System.Drawing.Point(5, 346);
            this.grpFiles.Name = "grpFiles";
            this.grpFiles.Size = new System.Drawing.Size(723, 70);
            this.grpFiles.TabIndex = 2;
            this.grpFiles.Text = "Files";
            // 
            // tipExistingFile
            // 
            this.tipExistingFile.EditValue = ((object)(resources.GetObject("tipExistingFile.EditValue")));
            this.tipExistingFile.Location = new System.Drawing.Point(81, 44);
            this.tipExistingFile.Name = "tipExistingFile";
            this.tipExistingFile.Properties.AllowFocused = false;
            this.tipExistingFile.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipExistingFile.Properties.Appearance.Options.UseBackColor = true;
            this.tipExistingFile.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipExistingFile.Size = new System.Drawing.Size(24, 24);
            this.tipExistingFile.TabIndex = 20;
            this.tipExistingFile.ToolTipController = this.toolTipControllerForPopupMenu;
            // 
            // lstOverwriteMode
            // 
            this.lstOverwriteMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstOverwriteMode.Location = new System.Drawing.Point(129, 46);
            this.lstOverwriteMode.Name = "lstOverwriteMode";
            this.lstOverwriteMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstOverwriteMode.Properties.DropDownRows = 15;
            this.lstOverwriteMode.Properties.Items.AddRange(new object[] {
            "Abort",
            "Always overwrite",
            "Overwrite if size has changed"});
            this.lstOverwriteMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstOverwriteMode.Size = new System.Drawing.Size(238, 20);
            this.lstOverwriteMode.TabIndex = 2;
            // 
            // lblExistingfile
            // 
            this.lblExistingfile.Location = new System.Drawing.Point(9, 49);
            this.lblExistingfile.Name = "lblExistingfile";
            this.lblExistingfile.Size = new System.Drawing.Size(60, 13);
            this.lblExistingfile.TabIndex = 1;
            this.lblExistingfile.Text = "&If file exists:";
            // 
            // chkDownloadFile
            // 
            this.chkDownloadFile.Location = new System.Drawing.Point(127, 23);
            this.chkDownloadFile.Name = "chkDownloadFile";
            this.chkDownloadFile.Properties.Caption = "Do&wnload and compare files after upload";
            this.chkDownloadFile.Size = new System.Drawing.Size(240, 19);
            this.chkDownloadFile.TabIndex = 0;
            // 
            // grpFolder
            // 
            this.grpFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFolder.Controls.Add(this.btnImageFileFolder);
            this.grpFolder.Controls.Add(this.txtImageFileFolder);
            this.grpFolder.Controls.Add(this.lblImageFileFolder);
            this.grpFolder.Location = new System.Drawing.Point(5, 293);
            this.grpFolder.Name = "grpFolder";
            this.grpFolder.Size = new System.Drawing.Size(723, 47);
            this.grpFolder.TabIndex = 1;
            this.grpFolder.Text = "Folder";
            // 
            // grpServer
            // 
            this.grpServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpServer.Controls.Add(this.btnFtpKeyFileName);
            this.grpServer.Controls.Add(this.lblTlsVersions);
            this.grpServer.Controls.Add(this.lstTlsVersions);
            this.grpServer.Controls.Add(this.txtFtpKeyFileName);
            this.grpServer.Controls.Add(this.tipNoList);
            this.grpServer.Controls.Add(this.chkNoList);
            this.grpServer.Controls.Add(this.lblSeconds);
            this.grpServer.Controls.Add(this.txtTimeOut);
            this.grpServer.Controls.Add(this.lblTimeOut);
            this.grpServer.Controls.Add(this.chkHighSpeed);
            this.grpServer.Controls.Add(this.grpProxy);
            this.grpServer.Controls.Add(this.btnOpenLog);
            this.grpServer.Controls.Add(this.btnConnect);
            this.grpServer.Controls.Add(this.lstFtpPassword);
            this.grpServer.Controls.Add(this.chkLog);
            this.grpServer.Controls.Add(this.lstProtocol);
            this.grpServer.Controls.Add(this.lblProtocol);
            this.grpServer.Controls.Add(this.txtPort);
            this.grpServer.Controls.Add(this.lblPort);
            this.grpServer.Controls.Add(this.txtPassword);
            this.grpServer.Controls.Add(this.txtUserName);
            this.grpServer.Controls.Add(this.lblUserName);
            this.grpServer.Controls.Add(this.txtHost);
            this.grpServer.Controls.Add(this.lblHost);
            this.grpServer.Location = new System.Drawing.Point(5, 5);
            this.grpServer.Name = "grpServer";
            this.grpServer.Size = new System.Drawing.Size(723, 282);
            this.grpServer.TabIndex = 0;
            this.grpServer.Text = "Server";
            // 
            // btnFtpKeyFileName
            // 
            this.btnFtpKeyFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFtpKeyFileName.Enabled = false;
            this.btnFtpKeyFileName.Location = new System.Drawing.Point(373, 91);
            this.btnFtpKeyFileName.Name = "btnFtpKeyFileName";
            this.btnFtpKeyFileName.Size = new System.Drawing.Size(75, 23);
            this.btnFtpKeyFileName.TabIndex = 7;
            this.btnFtpKeyFileName.Text = "Browse...";
            this.btnFtpKeyFileName.Click += new System.EventHandler(this.btnFtpKeyFileName_Click);
            // 
            // lblTlsVersions
            // 
            this.lblTlsVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTlsVersions.Enabled = false;
            this.lblTlsVersions.Location = new System.Drawing.Point(394, 49);
            this.lblTlsVersions.Name = "lblTlsVersions";
            this.lblTlsVersions.Size = new System.Drawing.Size(85, 13);
            this.lblTlsVersions.TabIndex = 10;
            this.lblTlsVersions.Text = "TLS/SSL versions:";
            // 
            // lstTlsVersions
            // 
            this.lstTlsVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lstTlsVersions.EditValue = "";
            this.lstTlsVersions.Enabled = false;
            this.lstTlsVersions.Location = new System.Drawing.Point(494, 46);
            this.lstTlsVersions.Name = "lstTlsVersions";
            this.lstTlsVersions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstTlsVersions.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("SSL 3.0"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("TLS 1.0"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("TLS 1.1"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("TLS 1.2")});
            this.lstTlsVersions.Properties.ShowAllItemVisible = false;
            this.lstTlsVersions.Size = new System.Drawing.Size(223, 20);
            this.lstTlsVersions.TabIndex = 11;
            // 
            // txtFtpKeyFileName
            // 
            this.txtFtpKeyFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFtpKeyFileName.EditValue = "";
            this.txtFtpKeyFileName.Enabled = false;
            this.txtFtpKeyFileName.Location = new System.Drawing.Point(129, 92);
            this.txtFtpKeyFileName.Name = "txtFtpKeyFileName";
            this.txtFtpKeyFileName.Size = new System.Drawing.Size(238, 20);
            this.txtFtpKeyFileName.TabIndex = 6;
            // 
            // tipNoList
            // 
            this.tipNoList.EditValue = ((object)(resources.GetObject("tipNoList.EditValue")));
            this.tipNoList.Location = new System.Drawing.Point(366, 253);
            this.tipNoList.Name = "tipNoList";
            this.tipNoList.Properties.AllowFocused = false;
            this.tipNoList.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipNoList.Properties.Appearance.Options.UseBackColor = true;
            this.tipNoList.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipNoList.Size = new System.Drawing.Size(24, 24);
            toolTipItem3.Text = resources.GetString("toolTipItem1.Text");
            superToolTip2.Items.Add(toolTipItem3);
            this.tipNoList.SuperTip = superToolTip2;
            this.tipNoList.TabIndex = 21;
            this.tipNoList.ToolTipController = this.toolTipControllerForPopupMenu;
            // 
            // chkNoList
            // 
            this.chkNoList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkNoList.Location = new System.Drawing.Point(395, 257);
            this.chkNoList.Name = "chkNoList";
            this.chkNoList.Properties.Caption = "FTP Server\'s list feature is &disabled";
            this.chkNoList.Size = new System.Drawing.Size(215, 19);
            this.chkNoList.TabIndex = 22;
            this.chkNoList.CheckedChanged += new System.EventHandler(this.chkNoList_CheckedChanged);
            // 
            // lblSeconds
            // 
            this.lblSeconds.Location = new System.Drawing.Point(185, 237);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(39, 13);
            this.lblSeconds.TabIndex = 17;
            this.lblSeconds.Text = "seconds";
            // 
            // txtTimeOut
            // 
            this.txtTimeOut.Location = new System.Drawing.Point(129, 234);
            this.txtTimeOut.Name = "txtTimeOut";
            this.txtTimeOut.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTimeOut.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTimeOut.Properties.Mask.EditMask = "#####";
            this.txtTimeOut.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTimeOut.Size = new System.Drawing.Size(50, 20);
            this.txtTimeOut.TabIndex = 16;
            // 
            // lblTimeOut
            // 
            this.lblTimeOut.Location = new System.Drawing.Point(9, 237);
            this.lblTimeOut.Name = "lblTimeOut";
            this.lblTimeOut.Size = new System.Drawing.Size(42, 13);
            this.lblTimeOut.TabIndex = 15;
            this.lblTimeOut.Text = "T&imeout:";
            // 
            // chkHighSpeed
            // 
            this.chkHighSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkHighSpeed.Location = new System.Drawing.Point(127, 257);
            this.chkHighSpeed.Name = "chkHighSpeed";
            this.chkHighSpeed.Properties.Caption = "High &speed transfer";
            this.chkHighSpeed.Size = new System.Drawing.Size(135, 19);
            this.chkHighSpeed.TabIndex = 20;
            // 
            // grpProxy
            // 
            this.grpProxy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpProxy.Controls.Add(this.lblProxyPassword);
            this.grpProxy.Controls.Add(this.lstProxyType);
            this.grpProxy.Controls.Add(this.lblProxyType);
            this.grpProxy.Controls.Add(this.txtProxyPort);
            this.grpProxy.Controls.Add(this.lblProxyPort);
            this.grpProxy.Controls.Add(this.txtProxyUserName);
            this.grpProxy.Controls.Add(this.lblProxyUserName);
            this.grpProxy.Controls.Add(this.txtProxyHost);
            this.grpProxy.Controls.Add(this.lblProxyHost);
            this.grpProxy.Controls.Add(this.txtProxyPassword);
            this.grpProxy.Location = new System.Drawing.Point(7, 115);
            this.grpProxy.Name = "grpProxy";
            this.grpProxy.Size = new System.Drawing.Size(493, 116);
            this.grpProxy.TabIndex = 14;
            this.grpProxy.Text = "Proxy";
            // 
            // lblProxyPassword
            // 
            this.lblProxyPassword.Enabled = false;
            this.lblProxyPassword.Location = new System.Drawing.Point(9, 95);
            this.lblProxyPassword.Name = "lblProxyPassword";
            this.lblProxyPassword.Size = new System.Drawing.Size(50, 13);
            this.lblProxyPassword.TabIndex = 8;
            this.lblProxyPassword.Text = "Password:";
            // 
            // lstProxyType
            // 
            this.lstProxyType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstProxyType.EditValue = "";
            this.lstProxyType.Location = new System.Drawing.Point(122, 23);
            this.lstProxyType.Name = "lstProxyType";
            this.lstProxyType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstProxyType.Properties.DropDownRows = 15;
            this.lstProxyType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstProxyType.Size = new System.Drawing.Size(238, 20);
            this.lstProxyType.TabIndex = 1;
            this.lstProxyType.SelectedIndexChanged += new System.EventHandler(this.lstProxyType_SelectedIndexChanged);
            // 
            // lblProxyType
            // 
            this.lblProxyType.Location = new System.Drawing.Point(9, 26);
            this.lblProxyType.Name = "lblProxyType";
            this.lblProxyType.Size = new System.Drawing.Size(28, 13);
            this.lblProxyType.TabIndex = 0;
            this.lblProxyType.Text = "Type:";
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyPort.Enabled = false;
            this.txtProxyPort.Location = new System.Drawing.Point(438, 46);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(50, 20);
            this.txtProxyPort.TabIndex = 5;
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProxyPort.Enabled = false;
            this.lblProxyPort.Location = new System.Drawing.Point(394, 49);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Size = new System.Drawing.Size(24, 13);
            this.lblProxyPort.TabIndex = 4;
            this.lblProxyPort.Text = "Port:";
            // 
            // txtProxyUserName
            // 
            this.txtProxyUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyUserName.Enabled = false;
            this.txtProxyUserName.Location = new System.Drawing.Point(122, 69);
            this.txtProxyUserName.Name = "txtProxyUserName";
            this.txtProxyUserName.Size = new System.Drawing.Size(238, 20);
            this.txtProxyUserName.TabIndex = 7;
            // 
            // lblProxyUserName
            // 
            this.lblProxyUserName.Enabled = false;
            this.lblProxyUserName.Location = new System.Drawing.Point(9, 72);
            this.lblProxyUserName.Name = "lblProxyUserName";
            this.lblProxyUserName.Size = new System.Drawing.Size(55, 13);
            this.lblProxyUserName.TabIndex = 6;
            this.lblProxyUserName.Text = "User name:";
            // 
            // txtProxyHost
            // 
            this.txtProxyHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyHost.Enabled = false;
            this.txtProxyHost.Location = new System.Drawing.Point(122, 46);
            this.txtProxyHost.Name = "txtProxyHost";
            this.txtProxyHost.Size = new System.Drawing.Size(238, 20);
            this.txtProxyHost.TabIndex = 3;
            // 
            // lblProxyHost
            // 
            this.lblProxyHost.Enabled = false;
            this.lblProxyHost.Location = new System.Drawing.Point(9, 49);
            this.lblProxyHost.Name = "lblProxyHost";
            this.lblProxyHost.Size = new System.Drawing.Size(26, 13);
            this.lblProxyHost.TabIndex = 2;
            this.lblProxyHost.Text = "Host:";
            // 
            // txtProxyPassword
            // 
            this.txtProxyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyPassword.Enabled = false;
            this.txtProxyPassword.Location = new System.Drawing.Point(122, 92);
            this.txtProxyPassword.Name = "txtProxyPassword";
            this.txtProxyPassword.Properties.PasswordChar = '*';
            this.txtProxyPassword.Size = new System.Drawing.Size(238, 20);
            this.txtProxyPassword.TabIndex = 9;
            // 
            // btnOpenLog
            // 
            this.btnOpenLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenLog.Enabled = false;
            this.btnOpenLog.Location = new System.Drawing.Point(645, 233);
            this.btnOpenLog.Name = "btnOpenLog";
            this.btnOpenLog.Size = new System.Drawing.Size(75, 23);
            this.btnOpenLog.TabIndex = 19;
            this.btnOpenLog.Text = "Op&en...";
            this.btnOpenLog.Visible = false;
            this.btnOpenLog.Click += new System.EventHandler(this.btnOpenLog_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnect.Location = new System.Drawing.Point(645, 256);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 23;
            this.btnConnect.Text = "&Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lstFtpPassword
            // 
            this.lstFtpPassword.Enabled = false;
            this.lstFtpPassword.Location = new System.Drawing.Point(4, 63);
            this.lstFtpPassword.Name = "lstFtpPassword";
            this.lstFtpPassword.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lstFtpPassword.Properties.Appearance.Options.UseBackColor = true;
            this.lstFtpPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lstFtpPassword.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Password:"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Key file:")});
            this.lstFtpPassword.Size = new System.Drawing.Size(100, 55);
            this.lstFtpPassword.TabIndex = 4;
            this.lstFtpPassword.SelectedIndexChanged += new System.EventHandler(this.lstFtpPassword_SelectedIndexChanged);
            // 
            // chkLog
            // 
            this.chkLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLog.Location = new System.Drawing.Point(395, 234);
            this.chkLog.Name = "chkLog";
            this.chkLog.Properties.Caption = "&Log communication";
            this.chkLog.Size = new System.Drawing.Size(181, 19);
            this.chkLog.TabIndex = 18;
            this.chkLog.CheckedChanged += new System.EventHandler(this.chkLog_CheckedChanged);
            // 
            // lstProtocol
            // 
            this.lstProtocol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lstProtocol.EditValue = "";
            this.lstProtocol.Location = new System.Drawing.Point(494, 23);
            this.lstProtocol.Name = "lstProtocol";
            this.lstProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstProtocol.Properties.DropDownRows = 15;
            this.lstProtocol.Properties.Sorted = true;
            this.lstProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstProtocol.Size = new System.Drawing.Size(93, 20);
            this.lstProtocol.TabIndex = 9;
            this.lstProtocol.SelectedIndexChanged += new System.EventHandler(this.lstProtocol_SelectedIndexChanged);
            // 
            // lblProtocol
            // 
            this.lblProtocol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProtocol.Location = new System.Drawing.Point(394, 26);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(43, 13);
            this.lblProtocol.TabIndex = 8;
            this.lblProtocol.Text = "P&rotocol:";
            // 
            // txtPort
            // 
            this.txtPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPort.Location = new System.Drawing.Point(667, 23);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(50, 20);
            this.txtPort.TabIndex = 13;
            // 
            // lblPort
            // 
            this.lblPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPort.Location = new System.Drawing.Point(616, 26);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(24, 13);
            this.lblPort.TabIndex = 12;
            this.lblPort.Text = "P&ort:";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(129, 69);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(238, 20);
            this.txtPassword.TabIndex = 5;
            // 
            // txtUserName
            // 
            this.txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUserName.Location = new System.Drawing.Point(129, 46);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(238, 20);
            this.txtUserName.TabIndex = 3;
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(9, 49);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(55, 13);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.Text = "&User name:";
            // 
            // txtHost
            // 
            this.txtHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHost.Location = new System.Drawing.Point(129, 23);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(238, 20);
            this.txtHost.TabIndex = 1;
            // 
            // lblHost
            // 
            this.lblHost.Location = new System.Drawing.Point(9, 26);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(26, 13);
            this.lblHost.TabIndex = 0;
            this.lblHost.Text = "&Host:";
            // 
            // tabFiles
            // 
            this.tabFiles.Controls.Add(this.grpImageFile);
            this.tabFiles.Controls.Add(this.grpFullTextFile);
            this.tabFiles.Controls.Add(this.grpDocumentIndexFile);
            this.tabFiles.Controls.Add(this.grpBatchHeader);
            this.tabFiles.Controls.Add(this.grpBatchIndexFile);
            this.tabFiles.Name = "tabFiles";
            this.tabFiles.Size = new System.Drawing.Size(733, 428);
            this.tabFiles.Text = "&Files";
            // 
            // popupMenuSettings
            // 
            this.popupMenuSettings.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPaste)});
            this.popupMenuSettings.Manager = this.barManagerForPopupMenu;
            this.popupMenuSettings.Name = "popupMenuSettings";
            this.popupMenuSettings.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuSettings_BeforePopup);
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSettings.Location = new System.Drawing.Point(6, 475);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(75, 23);
            this.btnSettings.TabIndex = 1;
            this.btnSettings.Text = "Settings...";
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // popupMenuDocumentFullText
            // 
            this.popupMenuDocumentFullText.Manager = this.barManagerForPopupMenu;
            this.popupMenuDocumentFullText.Name = "popupMenuDocumentFullText";
            // 
            // popupMenuPageFullText
            // 
            this.popupMenuPageFullText.Manager = this.barManagerForPopupMenu;
            this.popupMenuPageFullText.Name = "popupMenuPageFullText";
            // 
            // SetupDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(751, 510);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.tab);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "SetupDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Secure File Transfer - {0} - Setup{1}";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupDialog_FormClosing);
            this.Load += new System.EventHandler(this.SetupDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpImageFile)).EndInit();
            this.grpImageFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelImageFile)).EndInit();
            this.panelImageFile.ResumeLayout(false);
            this.panelImageFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstImageFileType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstImageFileLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImageFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImageFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImageFileFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBatchIndexFile)).EndInit();
            this.grpBatchIndexFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBatchIndexFile)).EndInit();
            this.panelBatchIndexFile.ResumeLayout(false);
            this.panelBatchIndexFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBatchIndexFileType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBatchIndexFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBatchIndexFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDocumentIndexFile)).EndInit();
            this.grpDocumentIndexFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelDocumentIndexFile)).EndInit();
            this.panelDocumentIndexFile.ResumeLayout(false);
            this.panelDocumentIndexFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstDocumentIndexFileType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocumentIndexFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDocumentIndexFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBatchHeader)).EndInit();
            this.grpBatchHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBatchHeader)).EndInit();
            this.panelBatchHeader.ResumeLayout(false);
            this.panelBatchHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBatchHeaderType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBatchHeaderName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBatchHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDocumentImageName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerForPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBatchHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBatchIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDocumentIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBatchImageName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFullTextFile)).EndInit();
            this.grpFullTextFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkFullTextFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFullTextFile)).EndInit();
            this.panelFullTextFile.ResumeLayout(false);
            this.panelFullTextFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstFullTextLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFullTextFileType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFullTextFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab)).EndInit();
            this.tab.ResumeLayout(false);
            this.tabExportFolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFiles)).EndInit();
            this.grpFiles.ResumeLayout(false);
            this.grpFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipExistingFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstOverwriteMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownloadFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFolder)).EndInit();
            this.grpFolder.ResumeLayout(false);
            this.grpFolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpServer)).EndInit();
            this.grpServer.ResumeLayout(false);
            this.grpServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstTlsVersions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFtpKeyFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipNoList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHighSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProxy)).EndInit();
            this.grpProxy.ResumeLayout(false);
            this.grpProxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstProxyType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstFtpPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHost.Properties)).EndInit();
            this.tabFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDocumentFullText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPageFullText)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
