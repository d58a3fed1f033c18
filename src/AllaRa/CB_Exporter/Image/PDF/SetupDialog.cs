/*
 * Shows a dialog for PDF export settings: an output format, document metadata taken from index
 * field names, password and permission settings, and viewer options. The constructor builds the
 * controls, hides bookmark options below Batch level, and fills the format list from the given
 * exporters, always ending with a password-protected entry. Most internal properties read and
 * write one control directly. The password and permission properties pass through to that
 * password-protected format object instead. Event handlers keep dependent controls in step: a
 * format change disables the password controls, and the title choice enables or disables the
 * show-title checkbox.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GALRANIA.Common.PdfLib;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using Kofax.Eclipse.Base;

namespace AllaRa.CB_Exporter.Image.PDF
{
    public class SetupDialog : XtraForm
    {
        /// <summary>
        /// Image level the dialog was opened for; anything other than Batch hides the bookmark
        /// controls and drops the bookmarks navigation option.
        /// </summary>
        private readonly FolderSettings.ImageLevel m_ImageLevel;

        private IContainer components;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private LabelControl lblUserPassword;
        private TextEdit txtUserPassword;
        private TextEdit txtOwnerPassword;
        private LabelControl lblOwnerPassword;
        private GroupControl grpRestrictions;
        private LabelControl lblPrint;
        private RadioGroup radPrint;
        private RadioGroup radChange;
        private LabelControl lblChange;
        private RadioGroup radContentAccessible;
        private LabelControl lblContentAccessible;
        private RadioGroup radCopy;
        private LabelControl lblCopy;
        private RadioGroup radAssemble;
        private LabelControl lblAssemble;
        private RadioGroup radFillForms;
        private LabelControl lblFillForms;
        private RadioGroup radComment;
        private LabelControl lblComment;
        private PictureEdit tipUserPassword;
        private PictureEdit tipOwnerPassword;
        private PictureEdit tipRestrictions;
        private ToolTipController toolTipController;
        private XtraTabControl xtraTab;
        private XtraTabPage tabSecurity;
        private XtraTabPage tabReader;
        private ComboBoxEdit lstPageLayout;
        private LabelControl lblPageLayout;
        private TextEdit txtStartPage;
        private LabelControl lblStartPage;
        private ComboBoxEdit lstMagnification;
        private LabelControl lblMagnification;
        private CheckEdit chkFullScreen;
        private CheckEdit chkCenter;
        private CheckEdit chkResizeToPage;
        private CheckEdit chkShowWindowControls;
        private CheckEdit chkShowToolBars;
        private CheckEdit chkShowMenuBar;
        private CheckEdit chkShowTitle;
        private GroupControl grpContent;
        private GroupControl grpLocation;
        private XtraTabPage tabSettings;
        private ComboBoxEdit lstFlavour;
        private LabelControl lblFlavour;
        private ComboBoxEdit lstBookmarks;
        private LabelControl lblBookmarks;
        private ComboBoxEdit lstTitle;
        private LabelControl lblTitle;
        private LabelControl lblNavigation;
        private ComboBoxEdit lstNavigation;
        private SimpleButton btnFileType;
        private ComboBoxEdit lstKeywords;
        private LabelControl lblKeywords;
        private ComboBoxEdit lstSubject;
        private LabelControl lblSubject;
        private ComboBoxEdit lstAuthor;
        private LabelControl lblAuthor;

        /// <summary>
        /// Returns the Id of the selected format, or Guid.Empty when nothing is selected. The
        /// setter clears the selection first, so an Id that matches no entry leaves the list
        /// unselected; if several entries share the Id, the first one wins.
        /// </summary>
        internal Guid Flavour
        {
            get
            {
                if (-1 != lstFlavour.SelectedIndex)
                    return ((Flavour)lstFlavour.SelectedItem).Id;
                return Guid.Empty;
            }
            set
            {
                //select no item
                lstFlavour.SelectedIndex = -1;
                //try to find the matching exporter
                foreach (Flavour item in m_Flavour)
                {
                    if (value == item.Id)
                    {
                        lstFlavour.SelectedItem = item;
                        break;
                    }
                }
            }
        }
        internal string Title
        {
            get { return lstTitle.Text; }
            set { lstTitle.Text = value; }
        }
        internal string Author
        {
            get { return lstAuthor.Text; }
            set { lstAuthor.Text = value; }
        }
        internal string Subject
        {
            get { return lstSubject.Text; }
            set { lstSubject.Text = value; }
        }
        internal string Keywords
        {
            get { return lstKeywords.Text; }
            set { lstKeywords.Text = value; }
        }
        internal string Bookmarks
        {
            get { return lstBookmarks.Text; }
            set { lstBookmarks.Text = value; }
        }

        /// <summary>
        /// These values are kept on the password-protected format object rather than taken from the
        /// Security tab's text boxes.
        /// </summary>
        internal string UserPassword
        {
            get { return m_PasswordProtectedPdf.UserPassword; }
            set { m_PasswordProtectedPdf.UserPassword = value; }
        }
        internal string OwnerPassword
        {
            get { return m_PasswordProtectedPdf.OwnerPassword; }
            set { m_PasswordProtectedPdf.OwnerPassword = value; }
        }
        internal PdfSettings.Permissions Allowed
        {
            get { return m_PasswordProtectedPdf.Allowed; }
            set { m_PasswordProtectedPdf.Allowed = value; }
        }

        internal bool FullScreen
        {
            get { return chkFullScreen.Checked; }
            set { chkFullScreen.Checked = value; }
        }
        internal bool ResizeToPage
        {
            get { return chkResizeToPage.Checked; }
            set { chkResizeToPage.Checked = value; }
        }
        internal bool Center
        {
            get { return chkCenter.Checked; }
            set { chkCenter.Checked = value; }
        }
        internal bool ShowTitle
        {
            get { return chkShowTitle.Checked; }
            set { chkShowTitle.Checked = value; }
        }
        internal bool ShowMenuBar
        {
            get { return chkShowMenuBar.Checked; }
            set { chkShowMenuBar.Checked = value; }
        }
        internal bool ShowToolBars
        {
            get { return chkShowToolBars.Checked; }
            set { chkShowToolBars.Checked = value; }
        }
        internal bool ShowWindowControls
        {
            get { return chkShowWindowControls.Checked; }
            set { chkShowWindowControls.Checked = value; }
        }

        /// <summary>
        /// The list index is cast straight to the enum, so the list order must match the enum's
        /// numbering. The setter falls back to 0 for a value past the end: below Batch level the
        /// list holds two items, so setting 2 selects item 0, "Hide".
        /// </summary>
        internal PdfSettings.Navigation Navigate
        {
            get { return (PdfSettings.Navigation) lstNavigation.SelectedIndex; }
            set { lstNavigation.SelectedIndex = lstNavigation.Properties.Items.Count > (int) value ? (int) value : 0; }
        }
        /// <summary>
        /// The index and the enum value are the same number, so the seven items built in
        /// InitializeComponent must stay in enum order; Magnify below follows the same rule with
        /// its ten items.
        /// </summary>
        internal PdfSettings.PageLayout Layout
        {
            get { return (PdfSettings.PageLayout) lstPageLayout.SelectedIndex; }
            set { lstPageLayout.SelectedIndex = (int) value; }
        }
        internal int StartPage
        {
            // Surrounding spaces are trimmed first; text that is not an integer, including an
            // empty box, makes Convert.ToInt32 throw a FormatException.
            get { return Convert.ToInt32(txtStartPage.Text.Trim()); }
            set { txtStartPage.Text = value.ToString(); }
        }
        internal PdfSettings.Magnification Magnify
        {
            get { return (PdfSettings.Magnification) lstMagnification.SelectedIndex; }
            set { lstMagnification.SelectedIndex = (int)value; }
        }

        internal SetupDialog(IEnumerable<IExporter> exporters, IJob job, ICollection indexFieldNames, IDictionary<string, string> releaseData, FolderSettings.ImageLevel imageLevel)
        {
            // Must run first: it creates every control the rest of the constructor touches.
            InitializeComponent();

            m_ImageLevel = imageLevel;
            // Except at Batch level, bookmarks are hidden and "Show Bookmarks" (index 2) is removed
            // from the navigation list, so Navigate can only be 0 or 1 there.
            if (m_ImageLevel != FolderSettings.ImageLevel.Batch)
            {
                lblBookmarks.Visible = false; // hide the elements
                lstBookmarks.Visible = false; // hide the elements
                lstNavigation.Properties.Items.RemoveAt(2);
            }

            //populate the document type list box
            m_Flavour = new List<Flavour>();
            var fileType = "PDF";
            // The order of these ids sets the order of the format entries. Matches for the first
            // id are labelled "PDF"; fileType is switched after the first pass, so matches for any
            // later id get "PDF/A".
            List<Guid> temp = new List<Guid>
            {
                new Guid("{2b1f36cb-d295-45c4-85cb-11d743dfdbe4}"),
                new Guid("{b8ed3080-72c5-4f2b-976d-3629dd70cd48}")
            };

            foreach (var guid in temp)
            {
                // Every exporter with a matching Id adds an entry, so one id can yield zero, one
                // or several entries. Example: if exporters hold each id once, the list becomes
                // PDF, PDF/A, then the password-protected entry; if they hold neither, only the
                // password-protected entry appears.
                foreach (IExporter exporter in exporters)
                {
                    if (exporter.Id.Equals(guid))
                        m_Flavour.Add(new Flavour(fileType, exporter as IExporterEx, job, releaseData));
                }
                fileType = "PDF/A";
            }

            //add password protected pdf
            m_PasswordProtectedPdf = new FlavourProtected("Password Protected PDF (Image Only)"
                                                          , new ExporterImageProtectedPdf(), job, releaseData);
            // The same object sits in the list and in m_PasswordProtectedPdf, so the password
            // properties and the selectable entry refer to one instance.
            m_Flavour.Add(m_PasswordProtectedPdf);

            lstFlavour.Properties.Items.AddRange(m_Flavour);

            // Each metadata list starts with a blank item at index 0, which stands for no index
            // field, followed by the field names; RefreshTitle treats index 0 of lstTitle as no
            // title.
            lstTitle.Properties.Items.Add("");
            lstTitle.Properties.Items.AddRange(indexFieldNames);
            lstAuthor.Properties.Items.Add("");
            lstAuthor.Properties.Items.AddRange(indexFieldNames);
            lstSubject.Properties.Items.Add("");
            lstSubject.Properties.Items.AddRange(indexFieldNames);
            lstKeywords.Properties.Items.Add("");
            lstKeywords.Properties.Items.AddRange(indexFieldNames);
            lstBookmarks.Properties.Items.Add("");
            lstBookmarks.Properties.Items.AddRange(indexFieldNames);
        }

        private readonly List<Flavour> m_Flavour;
        private readonly FlavourProtected m_PasswordProtectedPdf;

        /// <summary>
        /// Fixes the height at the designed height and lets the width range from the designed width
        /// up to the primary screen's width.
        /// </summary>
        private void SetupDialog_Load(object sender, EventArgs e)
        {
            //maximum width is screen width, minimum width is window width
            MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Size.Height);
            MinimumSize = new Size(Size.Width, Size.Height);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a dialog shown with ShowDialog and reports OK. Cancel is
            // handled instead through btnCancel.DialogResult and the form's CancelButton.
            DialogResult = DialogResult.OK;
        }

        private void lstTitle_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshTitle();
        }

        private void btnFileType_Click(object sender, EventArgs e)
        {
            //change the flavour's format; with no flavour selected there is none to set up
            (lstFlavour.SelectedItem as Flavour)?.Setup();
        }

        /// <summary>
        /// A change in either password box re-runs RefreshRestrictions.
        /// </summary>
        private void txtUserPassword_EditValueChanged(object sender, EventArgs e)
        {
            RefreshRestrictions();
        }
        
        private void txtOwnerPassword_EditValueChanged(object sender, EventArgs e)
        {
            RefreshRestrictions();
        }
        /// <summary>
        /// set the restriction setting to Allowed if both password's length are zero
        /// </summary>
        private void RefreshRestrictions()
        {
            // A password counts as present if either box holds any text at all, whitespace
            // included.
            bool passwordExists = 0 < txtUserPassword.Text.Length || 0 < txtOwnerPassword.Text.Length;
            grpRestrictions.Enabled = false;

            // With no password, every radio group moves to its most permissive item. Index 2 is
            // "High Res" in radPrint's three items, and index 1 is "Allowed" in each two-item
            // group.
            if (!passwordExists)
            {
                //change setting to allowed
                radPrint.SelectedIndex = 2;
                radChange.SelectedIndex = 1;
                radComment.SelectedIndex = 1;
                radCopy.SelectedIndex = 1;
                radFillForms.SelectedIndex = 1;
                radContentAccessible.SelectedIndex = 1;
                radAssemble.SelectedIndex = 1;
            }
        }

        private void lstFlavour_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshFlavour();
        }

        /// <summary>
        /// Runs on each format change. The password labels, boxes and permission group are disabled
        /// whichever format is chosen, and then RefreshTitle updates the title checkbox.
        /// </summary>
        private void RefreshFlavour()
        {
            bool enable = false;
            
            foreach (var i in new Control[] { lblUserPassword, txtUserPassword, lblOwnerPassword, txtOwnerPassword, grpRestrictions })
                i.Enabled = enable;

            RefreshTitle();
        }
        /// <summary>
        /// enable reader setting if title is not empty
        /// </summary>
        private void RefreshTitle()
        {
            // Index 0 is the blank entry added by the constructor. An index of -1, with nothing
            // selected, also counts as a title and leaves the checkbox enabled.
            foreach (var i in new Control[] { chkShowTitle })
                i.Enabled = lstTitle.SelectedIndex != 0;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip controller; the child controls are disposed through
            // base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out all controls and wires the handlers: password edits call
        /// RefreshRestrictions, lstFlavour calls RefreshFlavour, lstTitle calls RefreshTitle, and
        /// Load calls SetupDialog_Load. The Security tab is created hidden and disabled. The combo
        /// boxes use DisableTextEditor, so their Text can only be one of the list items. The item
        /// order in lstNavigation, lstPageLayout and lstMagnification defines the integers the
        /// properties cast to enums.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SetupDialog));
            SuperToolTip superToolTip2 = new SuperToolTip();
            ToolTipItem toolTipItem2 = new ToolTipItem();
            SuperToolTip superToolTip3 = new SuperToolTip();
            ToolTipItem toolTipItem3 = new ToolTipItem();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            lblUserPassword = new LabelControl();
            txtUserPassword = new TextEdit();
            txtOwnerPassword = new TextEdit();
            lblOwnerPassword = new LabelControl();
            grpRestrictions = new GroupControl();
            tipRestrictions = new PictureEdit();
            toolTipController = new ToolTipController(components);
            radContentAccessible = new RadioGroup();
            lblContentAccessible = new LabelControl();
            radCopy = new RadioGroup();
            lblCopy = new LabelControl();
            radAssemble = new RadioGroup();
            lblAssemble = new LabelControl();
            radFillForms = new RadioGroup();
            lblFillForms = new LabelControl();
            radComment = new RadioGroup();
            lblComment = new LabelControl();
            radChange = new RadioGroup();
            lblChange = new LabelControl();
            radPrint = new RadioGroup();
            lblPrint = new LabelControl();
            tipOwnerPassword = new PictureEdit();
            tipUserPassword = new PictureEdit();
            xtraTab = new XtraTabControl();
            tabSettings = new XtraTabPage();
            btnFileType = new SimpleButton();
            lstBookmarks = new ComboBoxEdit();
            lblBookmarks = new LabelControl();
            lstTitle = new ComboBoxEdit();
            lblTitle = new LabelControl();
            lstFlavour = new ComboBoxEdit();
            lblFlavour = new LabelControl();
            tabSecurity = new XtraTabPage();
            tabReader = new XtraTabPage();
            grpContent = new GroupControl();
            lstNavigation = new ComboBoxEdit();
            lblNavigation = new LabelControl();
            lstPageLayout = new ComboBoxEdit();
            chkShowMenuBar = new CheckEdit();
            chkShowToolBars = new CheckEdit();
            txtStartPage = new TextEdit();
            lblPageLayout = new LabelControl();
            lblStartPage = new LabelControl();
            chkShowWindowControls = new CheckEdit();
            chkShowTitle = new CheckEdit();
            lblMagnification = new LabelControl();
            lstMagnification = new ComboBoxEdit();
            grpLocation = new GroupControl();
            chkFullScreen = new CheckEdit();
            chkCenter = new CheckEdit();
            chkResizeToPage = new CheckEdit();
            lstKeywords = new ComboBoxEdit();
            lblKeywords = new LabelControl();
            lstSubject = new ComboBoxEdit();
            lblSubject = new LabelControl();
            lstAuthor = new ComboBoxEdit();
            lblAuthor = new LabelControl();
            ((ISupportInitialize)txtUserPassword.Properties).BeginInit();
            ((ISupportInitialize)txtOwnerPassword.Properties).BeginInit();
            ((ISupportInitialize)grpRestrictions).BeginInit();
            grpRestrictions.SuspendLayout();
            ((ISupportInitialize)tipRestrictions.Properties).BeginInit();
            ((ISupportInitialize)radContentAccessible.Properties).BeginInit();
            ((ISupportInitialize)radCopy.Properties).BeginInit();
            ((ISupportInitialize)radAssemble.Properties).BeginInit();
            ((ISupportInitialize)radFillForms.Properties).BeginInit();
            ((ISupportInitialize)radComment.Properties).BeginInit();
            ((ISupportInitialize)radChange.Properties).BeginInit();
            ((ISupportInitialize)radPrint.Properties).BeginInit();
            ((ISupportInitialize)tipOwnerPassword.Properties).BeginInit();
            ((ISupportInitialize)tipUserPassword.Properties).BeginInit();
            ((ISupportInitialize)xtraTab).BeginInit();
            xtraTab.SuspendLayout();
            tabSettings.SuspendLayout();
            ((ISupportInitialize)lstBookmarks.Properties).BeginInit();
            ((ISupportInitialize)lstTitle.Properties).BeginInit();
            ((ISupportInitialize)lstFlavour.Properties).BeginInit();
            tabSecurity.SuspendLayout();
            tabReader.SuspendLayout();
            ((ISupportInitialize)grpContent).BeginInit();
            grpContent.SuspendLayout();
            ((ISupportInitialize)lstNavigation.Properties).BeginInit();
            ((ISupportInitialize)lstPageLayout.Properties).BeginInit();
            ((ISupportInitialize)chkShowMenuBar.Properties).BeginInit();
            ((ISupportInitialize)chkShowToolBars.Properties).BeginInit();
            ((ISupportInitialize)txtStartPage.Properties).BeginInit();
            ((ISupportInitialize)chkShowWindowControls.Properties).BeginInit();
            ((ISupportInitialize)chkShowTitle.Properties).BeginInit();
            ((ISupportInitialize)lstMagnification.Properties).BeginInit();
            ((ISupportInitialize)grpLocation).BeginInit();
            grpLocation.SuspendLayout();
            ((ISupportInitialize)chkFullScreen.Properties).BeginInit();
            ((ISupportInitialize)chkCenter.Properties).BeginInit();
            ((ISupportInitialize)chkResizeToPage.Properties).BeginInit();
            ((ISupportInitialize)lstKeywords.Properties).BeginInit();
            ((ISupportInitialize)lstSubject.Properties).BeginInit();
            ((ISupportInitialize)lstAuthor.Properties).BeginInit();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(428, 297);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(509, 297);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            // 
            // lblUserPassword
            // 
            lblUserPassword.Location = new Point(11, 7);
            lblUserPassword.Name = "lblUserPassword";
            lblUserPassword.Size = new Size(130, 13);
            lblUserPassword.TabIndex = 0;
            lblUserPassword.Text = "Document Open Password:";
            // 
            // txtUserPassword
            // 
            txtUserPassword.Location = new Point(194, 4);
            txtUserPassword.Name = "txtUserPassword";
            txtUserPassword.Properties.PasswordChar = '*';
            txtUserPassword.Size = new Size(200, 20);
            txtUserPassword.TabIndex = 2;
            txtUserPassword.EditValueChanged += new EventHandler(txtUserPassword_EditValueChanged);
            // 
            // txtOwnerPassword
            // 
            txtOwnerPassword.Location = new Point(194, 30);
            txtOwnerPassword.Name = "txtOwnerPassword";
            txtOwnerPassword.Properties.PasswordChar = '*';
            txtOwnerPassword.Size = new Size(200, 20);
            txtOwnerPassword.TabIndex = 5;
            txtOwnerPassword.EditValueChanged += new EventHandler(txtOwnerPassword_EditValueChanged);
            // 
            // lblOwnerPassword
            // 
            lblOwnerPassword.Location = new Point(11, 33);
            lblOwnerPassword.Name = "lblOwnerPassword";
            lblOwnerPassword.Size = new Size(108, 13);
            lblOwnerPassword.TabIndex = 3;
            lblOwnerPassword.Text = "Permissions Password:";
            // 
            // grpRestrictions
            // 
            grpRestrictions.Controls.Add(tipRestrictions);
            grpRestrictions.Controls.Add(radContentAccessible);
            grpRestrictions.Controls.Add(lblContentAccessible);
            grpRestrictions.Controls.Add(radCopy);
            grpRestrictions.Controls.Add(lblCopy);
            grpRestrictions.Controls.Add(radAssemble);
            grpRestrictions.Controls.Add(lblAssemble);
            grpRestrictions.Controls.Add(radFillForms);
            grpRestrictions.Controls.Add(lblFillForms);
            grpRestrictions.Controls.Add(radComment);
            grpRestrictions.Controls.Add(lblComment);
            grpRestrictions.Controls.Add(radChange);
            grpRestrictions.Controls.Add(lblChange);
            grpRestrictions.Controls.Add(radPrint);
            grpRestrictions.Controls.Add(lblPrint);
            grpRestrictions.Location = new Point(65, 56);
            grpRestrictions.Name = "grpRestrictions";
            grpRestrictions.Size = new Size(495, 183);
            grpRestrictions.TabIndex = 6;
            grpRestrictions.Text = "Permissions";
            // 
            // tipRestrictions
            // 
            tipRestrictions.EditValue = global::AllaRa.Properties.Resources.Info;
            tipRestrictions.Location = new Point(73, -2);
            tipRestrictions.Name = "tipRestrictions";
            tipRestrictions.Properties.AllowFocused = false;
            tipRestrictions.Properties.Appearance.BackColor = Color.Transparent;
            tipRestrictions.Properties.Appearance.Options.UseBackColor = true;
            tipRestrictions.Properties.BorderStyle = BorderStyles.NoBorder;
            tipRestrictions.Size = new Size(24, 24);
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipItem1);
            tipRestrictions.SuperTip = superToolTip1;
            tipRestrictions.TabIndex = 0;
            tipRestrictions.ToolTipController = toolTipController;
            // 
            // toolTipController
            // 
            toolTipController.AutoPopDelay = 20000;
            // 
            // radContentAccessible
            // 
            radContentAccessible.Location = new Point(180, 155);
            radContentAccessible.Name = "radContentAccessible";
            radContentAccessible.Properties.Appearance.BackColor = Color.Transparent;
            radContentAccessible.Properties.Appearance.Options.UseBackColor = true;
            radContentAccessible.Properties.BorderStyle = BorderStyles.NoBorder;
            radContentAccessible.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(null, "Not Allowed"),
                new RadioGroupItem(null, "Allowed")});
            radContentAccessible.Size = new Size(222, 23);
            radContentAccessible.TabIndex = 14;
            // 
            // lblContentAccessible
            // 
            lblContentAccessible.Appearance.Options.UseTextOptions = true;
            lblContentAccessible.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            lblContentAccessible.AutoSizeMode = LabelAutoSizeMode.None;
            lblContentAccessible.Location = new Point(12, 160);
            lblContentAccessible.Name = "lblContentAccessible";
            lblContentAccessible.Size = new Size(162, 13);
            lblContentAccessible.TabIndex = 13;
            lblContentAccessible.Text = "Content Accessibility Enabled:";
            // 
            // radCopy
            // 
            radCopy.Location = new Point(180, 133);
            radCopy.Name = "radCopy";
            radCopy.Properties.Appearance.BackColor = Color.Transparent;
            radCopy.Properties.Appearance.Options.UseBackColor = true;
            radCopy.Properties.BorderStyle = BorderStyles.NoBorder;
            radCopy.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(null, "Not Allowed"),
                new RadioGroupItem(null, "Allowed")});
            radCopy.Size = new Size(222, 23);
            radCopy.TabIndex = 12;
            // 
            // lblCopy
            // 
            lblCopy.Appearance.Options.UseTextOptions = true;
            lblCopy.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            lblCopy.AutoSizeMode = LabelAutoSizeMode.None;
            lblCopy.Location = new Point(12, 138);
            lblCopy.Name = "lblCopy";
            lblCopy.Size = new Size(162, 13);
            lblCopy.TabIndex = 11;
            lblCopy.Text = "Content Copying:";
            // 
            // radAssemble
            // 
            radAssemble.Location = new Point(180, 111);
            radAssemble.Name = "radAssemble";
            radAssemble.Properties.Appearance.BackColor = Color.Transparent;
            radAssemble.Properties.Appearance.Options.UseBackColor = true;
            radAssemble.Properties.BorderStyle = BorderStyles.NoBorder;
            radAssemble.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(null, "Not Allowed"),
                new RadioGroupItem(null, "Allowed")});
            radAssemble.Size = new Size(222, 23);
            radAssemble.TabIndex = 10;
            // 
            // lblAssemble
            // 
            lblAssemble.Appearance.Options.UseTextOptions = true;
            lblAssemble.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            lblAssemble.AutoSizeMode = LabelAutoSizeMode.None;
            lblAssemble.Location = new Point(12, 116);
            lblAssemble.Name = "lblAssemble";
            lblAssemble.Size = new Size(162, 13);
            lblAssemble.TabIndex = 9;
            lblAssemble.Text = "Document Assembly:";
            // 
            // radFillForms
            // 
            radFillForms.Location = new Point(180, 89);
            radFillForms.Name = "radFillForms";
            radFillForms.Properties.Appearance.BackColor = Color.Transparent;
            radFillForms.Properties.Appearance.Options.UseBackColor = true;
            radFillForms.Properties.BorderStyle = BorderStyles.NoBorder;
            radFillForms.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(null, "Not Allowed"),
                new RadioGroupItem(null, "Allowed")});
            radFillForms.Size = new Size(222, 23);
            radFillForms.TabIndex = 8;
            // 
            // lblFillForms
            // 
            lblFillForms.Appearance.Options.UseTextOptions = true;
            lblFillForms.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            lblFillForms.AutoSizeMode = LabelAutoSizeMode.None;
            lblFillForms.Location = new Point(12, 94);
            lblFillForms.Name = "lblFillForms";
            lblFillForms.Size = new Size(162, 13);
            lblFillForms.TabIndex = 7;
            lblFillForms.Text = "Form Field Fill-in or Signing";
            // 
            // radComment
            // 
            radComment.Location = new Point(180, 67);
            radComment.Name = "radComment";
            radComment.Properties.Appearance.BackColor = Color.Transparent;
            radComment.Properties.Appearance.Options.UseBackColor = true;
            radComment.Properties.BorderStyle = BorderStyles.NoBorder;
            radComment.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(null, "Not Allowed"),
                new RadioGroupItem(null, "Allowed")});
            radComment.Size = new Size(222, 23);
            radComment.TabIndex = 6;
            // 
            // lblComment
            // 
            lblComment.Appearance.Options.UseTextOptions = true;
            lblComment.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            lblComment.AutoSizeMode = LabelAutoSizeMode.None;
            lblComment.Location = new Point(12, 72);
            lblComment.Name = "lblComment";
            lblComment.Size = new Size(162, 13);
            lblComment.TabIndex = 5;
            lblComment.Text = "Commenting:";
            // 
            // radChange
            // 
            radChange.Location = new Point(180, 45);
            radChange.Name = "radChange";
            radChange.Properties.Appearance.BackColor = Color.Transparent;
            radChange.Properties.Appearance.Options.UseBackColor = true;
            radChange.Properties.BorderStyle = BorderStyles.NoBorder;
            radChange.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(null, "Not Allowed"),
                new RadioGroupItem(null, "Allowed")});
            radChange.Size = new Size(222, 23);
            radChange.TabIndex = 4;
            // 
            // lblChange
            // 
            lblChange.Appearance.Options.UseTextOptions = true;
            lblChange.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            lblChange.AutoSizeMode = LabelAutoSizeMode.None;
            lblChange.Location = new Point(12, 50);
            lblChange.Name = "lblChange";
            lblChange.Size = new Size(162, 13);
            lblChange.TabIndex = 3;
            lblChange.Text = "Changing the Document:";
            // 
            // radPrint
            // 
            radPrint.Location = new Point(180, 23);
            radPrint.Name = "radPrint";
            radPrint.Properties.Appearance.BackColor = Color.Transparent;
            radPrint.Properties.Appearance.Options.UseBackColor = true;
            radPrint.Properties.BorderStyle = BorderStyles.NoBorder;
            radPrint.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem(null, "Not Allowed"),
                new RadioGroupItem(null, "Low Res"),
                new RadioGroupItem(null, "High Res")});
            radPrint.Size = new Size(330, 23);
            radPrint.TabIndex = 2;
            // 
            // lblPrint
            // 
            lblPrint.Appearance.Options.UseTextOptions = true;
            lblPrint.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            lblPrint.AutoSizeMode = LabelAutoSizeMode.None;
            lblPrint.Location = new Point(12, 28);
            lblPrint.Name = "lblPrint";
            lblPrint.Size = new Size(162, 13);
            lblPrint.TabIndex = 1;
            lblPrint.Text = "Printing:";
            // 
            // tipOwnerPassword
            // 
            tipOwnerPassword.EditValue = global::AllaRa.Properties.Resources.Info;
            tipOwnerPassword.Location = new Point(129, 28);
            tipOwnerPassword.Name = "tipOwnerPassword";
            tipOwnerPassword.Properties.AllowFocused = false;
            tipOwnerPassword.Properties.Appearance.BackColor = Color.Transparent;
            tipOwnerPassword.Properties.Appearance.Options.UseBackColor = true;
            tipOwnerPassword.Properties.BorderStyle = BorderStyles.NoBorder;
            tipOwnerPassword.Size = new Size(24, 24);
            toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
            superToolTip2.Items.Add(toolTipItem2);
            tipOwnerPassword.SuperTip = superToolTip2;
            tipOwnerPassword.TabIndex = 4;
            tipOwnerPassword.ToolTipController = toolTipController;
            // 
            // tipUserPassword
            // 
            tipUserPassword.EditValue = global::AllaRa.Properties.Resources.Info;
            tipUserPassword.Location = new Point(151, 2);
            tipUserPassword.Name = "tipUserPassword";
            tipUserPassword.Properties.AllowFocused = false;
            tipUserPassword.Properties.Appearance.BackColor = Color.Transparent;
            tipUserPassword.Properties.Appearance.Options.UseBackColor = true;
            tipUserPassword.Properties.BorderStyle = BorderStyles.NoBorder;
            tipUserPassword.Size = new Size(24, 24);
            toolTipItem3.Text = "This password will be required for recipients to open the documents.\r\nIt also lets you change the default documents' permissions.";
            superToolTip3.Items.Add(toolTipItem3);
            tipUserPassword.SuperTip = superToolTip3;
            tipUserPassword.TabIndex = 1;
            tipUserPassword.ToolTipController = toolTipController;
            // 
            // xtraTab
            // 
            xtraTab.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            xtraTab.Location = new Point(12, 12);
            xtraTab.Name = "xtraTab";
            xtraTab.SelectedTabPage = tabSettings;
            xtraTab.Size = new Size(574, 275);
            xtraTab.TabIndex = 0;
            xtraTab.TabPages.AddRange(new XtraTabPage[] {
                tabSettings,
                tabSecurity,
                tabReader});
            // 
            // tabSettings
            // 
            tabSettings.Controls.Add(lstKeywords);
            tabSettings.Controls.Add(lblKeywords);
            tabSettings.Controls.Add(lstSubject);
            tabSettings.Controls.Add(lblSubject);
            tabSettings.Controls.Add(lstAuthor);
            tabSettings.Controls.Add(lblAuthor);
            tabSettings.Controls.Add(btnFileType);
            tabSettings.Controls.Add(lstBookmarks);
            tabSettings.Controls.Add(lblBookmarks);
            tabSettings.Controls.Add(lstTitle);
            tabSettings.Controls.Add(lblTitle);
            tabSettings.Controls.Add(lstFlavour);
            tabSettings.Controls.Add(lblFlavour);
            tabSettings.Name = "tabSettings";
            tabSettings.Size = new Size(565, 244);
            tabSettings.Text = "General";
            // 
            // btnFileType
            // 
            btnFileType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnFileType.Location = new Point(487, 2);
            btnFileType.Name = "btnFileType";
            btnFileType.Size = new Size(75, 23);
            btnFileType.TabIndex = 2;
            btnFileType.Text = "Set&up...";
            btnFileType.Click += new EventHandler(btnFileType_Click);
            // 
            // lstBookmarks
            // 
            lstBookmarks.Location = new Point(142, 134);
            lstBookmarks.Name = "lstBookmarks";
            lstBookmarks.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lstBookmarks.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            lstBookmarks.Size = new Size(200, 20);
            lstBookmarks.TabIndex = 12;
            // 
            // lblBookmarks
            // 
            lblBookmarks.Location = new Point(11, 137);
            lblBookmarks.Name = "lblBookmarks";
            lblBookmarks.Size = new Size(55, 13);
            lblBookmarks.TabIndex = 11;
            lblBookmarks.Text = "Bookmarks:";
            // 
            // lstTitle
            // 
            lstTitle.Location = new Point(142, 30);
            lstTitle.Name = "lstTitle";
            lstTitle.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lstTitle.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            lstTitle.Size = new Size(200, 20);
            lstTitle.TabIndex = 4;
            lstTitle.SelectedIndexChanged += new EventHandler(lstTitle_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            lblTitle.Location = new Point(11, 33);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(24, 13);
            lblTitle.TabIndex = 3;
            lblTitle.Text = "Title:";
            // 
            // lstFlavour
            // 
            lstFlavour.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lstFlavour.Location = new Point(142, 4);
            lstFlavour.Name = "lstFlavour";
            lstFlavour.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lstFlavour.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            lstFlavour.Size = new Size(339, 20);
            lstFlavour.TabIndex = 1;
            lstFlavour.SelectedIndexChanged += new EventHandler(lstFlavour_SelectedIndexChanged);
            // 
            // lblFlavour
            // 
            lblFlavour.Location = new Point(11, 7);
            lblFlavour.Name = "lblFlavour";
            lblFlavour.Size = new Size(38, 13);
            lblFlavour.TabIndex = 0;
            lblFlavour.Text = "Format:";
            // 
            // tabSecurity
            // 
            tabSecurity.Controls.Add(txtUserPassword);
            tabSecurity.Controls.Add(tipOwnerPassword);
            tabSecurity.Controls.Add(lblUserPassword);
            tabSecurity.Controls.Add(tipUserPassword);
            tabSecurity.Controls.Add(lblOwnerPassword);
            tabSecurity.Controls.Add(grpRestrictions);
            tabSecurity.Controls.Add(txtOwnerPassword);
            tabSecurity.Name = "tabSecurity";
            tabSecurity.PageEnabled = false;
            tabSecurity.PageVisible = false;
            tabSecurity.Size = new Size(565, 244);
            tabSecurity.Text = "Security";
            // 
            // tabReader
            // 
            tabReader.Controls.Add(grpContent);
            tabReader.Controls.Add(grpLocation);
            tabReader.Name = "tabReader";
            tabReader.Size = new Size(565, 244);
            tabReader.Text = "Reader";
            // 
            // grpContent
            // 
            grpContent.Controls.Add(lstNavigation);
            grpContent.Controls.Add(lblNavigation);
            grpContent.Controls.Add(lstPageLayout);
            grpContent.Controls.Add(chkShowMenuBar);
            grpContent.Controls.Add(chkShowToolBars);
            grpContent.Controls.Add(txtStartPage);
            grpContent.Controls.Add(lblPageLayout);
            grpContent.Controls.Add(lblStartPage);
            grpContent.Controls.Add(chkShowWindowControls);
            grpContent.Controls.Add(chkShowTitle);
            grpContent.Controls.Add(lblMagnification);
            grpContent.Controls.Add(lstMagnification);
            grpContent.Location = new Point(5, 112);
            grpContent.Name = "grpContent";
            grpContent.Size = new Size(555, 127);
            grpContent.TabIndex = 1;
            grpContent.Text = "Content";
            // 
            // lstNavigation
            // 
            lstNavigation.Location = new Point(350, 24);
            lstNavigation.Name = "lstNavigation";
            lstNavigation.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lstNavigation.Properties.Items.AddRange(new object[] {
                "Hide",
                "Show Pages",
                "Show Bookmarks"});
            lstNavigation.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            lstNavigation.Size = new Size(200, 20);
            lstNavigation.TabIndex = 5;
            // 
            // lblNavigation
            // 
            lblNavigation.Location = new Point(238, 27);
            lblNavigation.Name = "lblNavigation";
            lblNavigation.Size = new Size(82, 13);
            lblNavigation.TabIndex = 4;
            lblNavigation.Text = "Navigation pane:";
            // 
            // lstPageLayout
            // 
            lstPageLayout.Location = new Point(350, 76);
            lstPageLayout.Name = "lstPageLayout";
            lstPageLayout.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lstPageLayout.Properties.Items.AddRange(new object[] {
                "Default",
                "Single Page",
                "Single Page Continuous",
                "Two-Up (Facing)",
                "Two-Up Continuous (Facing)",
                "Two-Up (Cover Page)",
                "Two-Up Continuous (Cover Page)"});
            lstPageLayout.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            lstPageLayout.Size = new Size(200, 20);
            lstPageLayout.TabIndex = 9;
            // 
            // chkShowMenuBar
            // 
            chkShowMenuBar.Location = new Point(6, 50);
            chkShowMenuBar.Name = "chkShowMenuBar";
            chkShowMenuBar.Properties.Caption = "Show menu bar";
            chkShowMenuBar.Size = new Size(221, 19);
            chkShowMenuBar.TabIndex = 1;
            // 
            // chkShowToolBars
            // 
            chkShowToolBars.Location = new Point(6, 76);
            chkShowToolBars.Name = "chkShowToolBars";
            chkShowToolBars.Properties.Caption = "Show tool bars";
            chkShowToolBars.Size = new Size(221, 19);
            chkShowToolBars.TabIndex = 2;
            // 
            // txtStartPage
            // 
            txtStartPage.EditValue = "";
            txtStartPage.Location = new Point(350, 50);
            txtStartPage.Name = "txtStartPage";
            txtStartPage.Properties.Appearance.Options.UseTextOptions = true;
            txtStartPage.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtStartPage.Size = new Size(57, 20);
            txtStartPage.TabIndex = 7;
            // 
            // lblPageLayout
            // 
            lblPageLayout.Location = new Point(238, 79);
            lblPageLayout.Name = "lblPageLayout";
            lblPageLayout.Size = new Size(61, 13);
            lblPageLayout.TabIndex = 8;
            lblPageLayout.Text = "Page layout:";
            // 
            // lblStartPage
            // 
            lblStartPage.Location = new Point(238, 53);
            lblStartPage.Name = "lblStartPage";
            lblStartPage.Size = new Size(57, 13);
            lblStartPage.TabIndex = 6;
            lblStartPage.Text = "Initial page:";
            // 
            // chkShowWindowControls
            // 
            chkShowWindowControls.Location = new Point(6, 102);
            chkShowWindowControls.Name = "chkShowWindowControls";
            chkShowWindowControls.Properties.Caption = "Show window controls";
            chkShowWindowControls.Size = new Size(221, 19);
            chkShowWindowControls.TabIndex = 3;
            // 
            // chkShowTitle
            // 
            chkShowTitle.Location = new Point(6, 24);
            chkShowTitle.Name = "chkShowTitle";
            chkShowTitle.Properties.Caption = "Show document title in window title";
            chkShowTitle.Size = new Size(221, 19);
            chkShowTitle.TabIndex = 0;
            // 
            // lblMagnification
            // 
            lblMagnification.Location = new Point(238, 105);
            lblMagnification.Name = "lblMagnification";
            lblMagnification.Size = new Size(67, 13);
            lblMagnification.TabIndex = 10;
            lblMagnification.Text = "Magnification:";
            // 
            // lstMagnification
            // 
            lstMagnification.Location = new Point(350, 102);
            lstMagnification.Name = "lstMagnification";
            lstMagnification.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lstMagnification.Properties.DropDownRows = 10;
            lstMagnification.Properties.Items.AddRange(new object[] {
                "Default",
                "Actual Size",
                "Fit Page",
                "Fit Width",
                "Fit Height",
                "10%",
                "25%",
                "50%",
                "75%",
                "100%"});
            lstMagnification.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            lstMagnification.Size = new Size(200, 20);
            lstMagnification.TabIndex = 11;
            // 
            // grpLocation
            // 
            grpLocation.Controls.Add(chkFullScreen);
            grpLocation.Controls.Add(chkCenter);
            grpLocation.Controls.Add(chkResizeToPage);
            grpLocation.Location = new Point(5, 5);
            grpLocation.Name = "grpLocation";
            grpLocation.Size = new Size(555, 101);
            grpLocation.TabIndex = 0;
            grpLocation.Text = "Location and Size";
            // 
            // chkFullScreen
            // 
            chkFullScreen.Location = new Point(6, 24);
            chkFullScreen.Name = "chkFullScreen";
            chkFullScreen.Properties.Caption = "Open in Full Screen mode";
            chkFullScreen.Size = new Size(192, 19);
            chkFullScreen.TabIndex = 0;
            // 
            // chkCenter
            // 
            chkCenter.Location = new Point(6, 76);
            chkCenter.Name = "chkCenter";
            chkCenter.Properties.Caption = "Center window on screen";
            chkCenter.Size = new Size(192, 19);
            chkCenter.TabIndex = 2;
            // 
            // chkResizeToPage
            // 
            chkResizeToPage.Location = new Point(6, 50);
            chkResizeToPage.Name = "chkResizeToPage";
            chkResizeToPage.Properties.Caption = "Resize window to initial page";
            chkResizeToPage.Size = new Size(192, 19);
            chkResizeToPage.TabIndex = 1;
            // 
            // lstKeywords
            // 
            lstKeywords.Location = new Point(142, 108);
            lstKeywords.Name = "lstKeywords";
            lstKeywords.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lstKeywords.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            lstKeywords.Size = new Size(200, 20);
            lstKeywords.TabIndex = 10;
            // 
            // lblKeywords
            // 
            lblKeywords.Location = new Point(11, 111);
            lblKeywords.Name = "lblKeywords";
            lblKeywords.Size = new Size(51, 13);
            lblKeywords.TabIndex = 9;
            lblKeywords.Text = "Keywords:";
            // 
            // lstSubject
            // 
            lstSubject.Location = new Point(142, 82);
            lstSubject.Name = "lstSubject";
            lstSubject.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lstSubject.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            lstSubject.Size = new Size(200, 20);
            lstSubject.TabIndex = 8;
            // 
            // lblSubject
            // 
            lblSubject.Location = new Point(11, 85);
            lblSubject.Name = "lblSubject";
            lblSubject.Size = new Size(40, 13);
            lblSubject.TabIndex = 7;
            lblSubject.Text = "Subject:";
            // 
            // lstAuthor
            // 
            lstAuthor.Location = new Point(142, 56);
            lstAuthor.Name = "lstAuthor";
            lstAuthor.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            lstAuthor.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            lstAuthor.Size = new Size(200, 20);
            lstAuthor.TabIndex = 6;
            // 
            // lblAuthor
            // 
            lblAuthor.Location = new Point(11, 59);
            lblAuthor.Name = "lblAuthor";
            lblAuthor.Size = new Size(37, 13);
            lblAuthor.TabIndex = 5;
            lblAuthor.Text = "Author:";
            // 
            // SetupDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(596, 332);
            Controls.Add(xtraTab);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SetupDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "PDF Setup";
            Load += new EventHandler(SetupDialog_Load);
            ((ISupportInitialize)txtUserPassword.Properties).EndInit();
            ((ISupportInitialize)txtOwnerPassword.Properties).EndInit();
            ((ISupportInitialize)grpRestrictions).EndInit();
            grpRestrictions.ResumeLayout(false);
            ((ISupportInitialize)tipRestrictions.Properties).EndInit();
            ((ISupportInitialize)radContentAccessible.Properties).EndInit();
            ((ISupportInitialize)radCopy.Properties).EndInit();
            ((ISupportInitialize)radAssemble.Properties).EndInit();
            ((ISupportInitialize)radFillForms.Properties).EndInit();
            ((ISupportInitialize)radComment.Properties).EndInit();
            ((ISupportInitialize)radChange.Properties).EndInit();
            ((ISupportInitialize)radPrint.Properties).EndInit();
            ((ISupportInitialize)tipOwnerPassword.Properties).EndInit();
            ((ISupportInitialize)tipUserPassword.Properties).EndInit();
            ((ISupportInitialize)xtraTab).EndInit();
            xtraTab.ResumeLayout(false);
            tabSettings.ResumeLayout(false);
            tabSettings.PerformLayout();
            ((ISupportInitialize)lstBookmarks.Properties).EndInit();
            ((ISupportInitialize)lstTitle.Properties).EndInit();
            ((ISupportInitialize)lstFlavour.Properties).EndInit();
            tabSecurity.ResumeLayout(false);
            tabSecurity.PerformLayout();
            tabReader.ResumeLayout(false);
            ((ISupportInitialize)grpContent).EndInit();
            grpContent.ResumeLayout(false);
            grpContent.PerformLayout();
            ((ISupportInitialize)lstNavigation.Properties).EndInit();
            ((ISupportInitialize)lstPageLayout.Properties).EndInit();
            ((ISupportInitialize)chkShowMenuBar.Properties).EndInit();
            ((ISupportInitialize)chkShowToolBars.Properties).EndInit();
            ((ISupportInitialize)txtStartPage.Properties).EndInit();
            ((ISupportInitialize)chkShowWindowControls.Properties).EndInit();
            ((ISupportInitialize)chkShowTitle.Properties).EndInit();
            ((ISupportInitialize)lstMagnification.Properties).EndInit();
            ((ISupportInitialize)grpLocation).EndInit();
            grpLocation.ResumeLayout(false);
            ((ISupportInitialize)chkFullScreen.Properties).EndInit();
            ((ISupportInitialize)chkCenter.Properties).EndInit();
            ((ISupportInitialize)chkResizeToPage.Properties).EndInit();
            ((ISupportInitialize)lstKeywords.Properties).EndInit();
            ((ISupportInitialize)lstSubject.Properties).EndInit();
            ((ISupportInitialize)lstAuthor.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
