/*
 * Dialog for editing custom export settings: file extension, text encoding, and header, content
 * and footer templates. Each template editor is checked on every edit by evaluating it with fixed
 * sample values, and its text turns red when evaluation throws. The Setup buttons open popup
 * menus, filled in the constructor from the index field names, and a clicked item is inserted into
 * the matching editor through EvaluateTextCau. The properties convert between editor text and the
 * stored template form through Localize and Normalize. OK closes the dialog only when all three
 * templates can be read without error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;

using DevExpress.XtraEditors;
using GALRANIA.Common;

namespace AllaRa.CB_Exporter.Index.Batch.Custom
{
    public class SetupDialog : XtraForm
    {
        /// <summary>
        /// The getter adds a leading dot to the trimmed text, and the setter drops the first
        /// character, so ".csv" shows as "csv". The setter therefore expects a string of at least
        /// one character.
        /// </summary>
        internal string Extension
        {
            get
            {
                return "." + lstExtension.Text.Trim();
            }
            set
            {
                lstExtension.Text = value.Substring(1);
            }
        }

        internal TxtCustomDoc.Encoding Encoding
        {
            get
            {
                // The selected radio position is cast straight to the enum, so the items ASCII,
                // UTF-8 and UTF-16 / Unicode must stay in the enum's value order.
                return (TxtCustomDoc.Encoding)radEncoding.SelectedIndex;
            }
            set
            {
                radEncoding.SelectedIndex = (int)value;
            }
        }

        internal string Header
        {
            get
            {
                // The placeholder is inserted between every adjacent "><" pair before normalizing,
                // and the setter strips it again after localizing, so the editor never shows it.
                // btnOK_Click treats an exception from this getter as an invalid header.
                return EvaluateBatchHeader.Instance.Normalize(txtHeader.Text.Replace("><", ">{çàùNothing}<"));
            }
            set
            {
                txtHeader.Text = EvaluateBatchHeader.Instance.Localize(value).Replace("{çàùNothing}", "");
            }
        }

        internal string Content
        {
            get
            {
                // Same placeholder round trip as Header, but using the document content evaluator.
                return EvaluateDocumentContent.Instance.Normalize(txtContent.Text.Replace("><", ">{çàùNothing}<"));
            }
            set
            {
                txtContent.Text = EvaluateDocumentContent.Instance.Localize(value).Replace("{çàùNothing}", "");
            }
        }

        internal string Footer
        {
            get
            {
                // Footer uses the same batch header evaluator and placeholder handling as Header.
                return EvaluateBatchHeader.Instance.Normalize(txtFooter.Text.Replace("><", ">{çàùNothing}<"));
            }
            set
            {
                txtFooter.Text = EvaluateBatchHeader.Instance.Localize(value).Replace("{çàùNothing}", "");
            }
        }

        public SetupDialog(ICollection indexFields)
        {
            InitializeComponent();

            m_IndexFieldNames = new List<string>();
            m_IndexFieldValues = new List<string>();

            // Each field name gets an "@"-prefixed sample value, so "Invoice" becomes "@Invoice".
            // These samples are used when the templates are validated.
            foreach (String indexField in indexFields)
            {
                m_IndexFieldNames.Add(indexField);
                m_IndexFieldValues.Add("@" + indexField);
            }

            barManagerForPopupMenu.ForceLinkCreate();

            // The header and footer menus both come from the batch header evaluator and the
            // content menu from the document content evaluator, matching the evaluators used for
            // validation.
            EvaluateBatchHeader.Instance.UpdateMenu(popupMenuBatchHeader, popupMenuBatchHeader_ItemClick, m_IndexFieldNames);
            EvaluateDocumentContent.Instance.UpdateMenu(popupMenuBatchContent, popupMenuBatchContent_ItemClick, m_IndexFieldNames);
            EvaluateBatchHeader.Instance.UpdateMenu(popupMenuBatchFooter, popupMenuBatchFooter_ItemClick, m_IndexFieldNames);
        }

        private void SetupDialog_Load(object sender, EventArgs e)
        {
            // The window may grow to the size of the primary screen but cannot shrink below its
            // designed size.
            MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            MinimumSize = new Size(Size.Width, Size.Height);

            lstExtension.Properties.Items.Add("CSV");
            lstExtension.Properties.Items.Add("TXT");
            lstExtension.Properties.Items.Add("XML");
            lstExtension.Properties.Items.Add("DAT");
        }

        private void txtHeader_EditValueChanged(object sender, EventArgs e)
        {
            ValidateHeader();
        }

        /// <summary>
        /// Evaluates the current Header with fixed sample batch values. Success restores the normal
        /// text color, taken from the extension box, and any exception marks the editor red.
        /// </summary>
        private void ValidateHeader()
        {
            try
            {
                EvaluateBatchHeader.Instance.Evaluate(Header,
                    "Batch Image File Name",
                    "Batch001",
                    13579,
                    543,
                    679,
                    DateTime.Now,
                    m_IndexFieldValues);

                txtHeader.Properties.Appearance.ForeColor = lstExtension.Properties.Appearance.ForeColor;
            }
            catch (Exception)
            {
                txtHeader.Properties.Appearance.ForeColor = Color.Red;
            }
        }

        private void btnHeader_Click(object sender, EventArgs e)
        {
            Point position = btnHeader.Location;

            // Moves the point down by the button's height so the menu opens just below the button,
            // then converts it from form client coordinates to screen coordinates.
            position.Offset(0, btnHeader.Height);

            popupMenuBatchHeader.ShowPopup(PointToScreen(position));
        }

        private void popupMenuBatchHeader_ItemClick(object sender, ItemClickEventArgs e)
        {
            EvaluateTextCau.UpdateText(txtHeader, e.Item);
        }

        private void txtContent_EditValueChanged(object sender, EventArgs e)
        {
            ValidateContent();
        }

        /// <summary>
        /// Same check as ValidateHeader, applied to Content, with sample document values passed to
        /// the document content evaluator.
        /// </summary>
        private void ValidateContent()
        {
            try
            {
                EvaluateDocumentContent.Instance.Evaluate(Content,
                    "Batch001",
                    System.DateTime.Now,
                    "Document Image File Name",
                    "Document Image File Name",
                    12345,
                    456,
                    m_IndexFieldValues);

                txtContent.Properties.Appearance.ForeColor = lstExtension.Properties.Appearance.ForeColor;
            }
            catch (Exception)
            {
                txtContent.Properties.Appearance.ForeColor = Color.Red;
            }
        }

        private void btnContent_Click(object sender, EventArgs e)
        {
            Point position = btnContent.Location;

            position.Offset(0, btnContent.Height);

            popupMenuBatchContent.ShowPopup(PointToScreen(position));
        }

        private void popupMenuBatchContent_ItemClick(object sender, ItemClickEventArgs e)
        {
            EvaluateTextCau.UpdateText(txtContent, e.Item);
        }

        private void txtFooter_EditValueChanged(object sender, EventArgs e)
        {
            ValidateFooter();
        }

        /// <summary>
        /// Same check as ValidateHeader, applied to Footer.
        /// </summary>
        private void ValidateFooter()
        {
            try
            {
                EvaluateBatchHeader.Instance.Evaluate(Footer,
                    "Batch Image File Name",
                    "Batch001",
                    13579,
                    543,
                    679,
                    DateTime.Now,
                    m_IndexFieldValues);

                txtFooter.Properties.Appearance.ForeColor = lstExtension.Properties.Appearance.ForeColor;
            }
            catch (Exception)
            {
                txtFooter.Properties.Appearance.ForeColor = Color.Red;
            }
        }

        private void btnFooter_Click(object sender, EventArgs e)
        {
            Point position = btnFooter.Location;

            position.Offset(0, btnFooter.Height);

            popupMenuBatchFooter.ShowPopup(PointToScreen(position));
        }

        private void popupMenuBatchFooter_ItemClick(object sender, ItemClickEventArgs e)
        {
            EvaluateTextCau.UpdateText(txtFooter, e.Item);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Reset first so the dialog stays open if any check fails. Only the last step of the
            // try block sets OK.
            DialogResult = DialogResult.None;

            try
            {
                // Each template property is read only to see whether it throws. The checks run
                // header, content, footer, so only the first failure gets focus and a message.
                try
                {
                    string header = Header;
                }
                catch (Exception)
                {
                    txtHeader.Focus();

                    throw new Exception("Invalid Header");
                }

                try
                {
                    string content = Content;
                }
                catch (Exception)
                {
                    txtContent.Focus();

                    throw new Exception("Invalid Content");
                }

                try
                {
                    string footer = Footer;
                }
                catch (Exception)
                {
                    txtFooter.Focus();

                    throw new Exception("Invalid Footer");
                }

                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Text);
            }
        }
        
        /// <summary>
        /// The names fill the popup menus. The values are the matching "@" samples passed to every
        /// validation.
        /// </summary>
        private readonly List<String> m_IndexFieldNames;
        private readonly List<String> m_IndexFieldValues;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events: each template editor's EditValueChanged goes
        /// to its validator, the Setup buttons to their popups, and OK to btnOK_Click. Cancel
        /// closes the dialog through its DialogResult and the form's CancelButton, with no handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SetupDialog));

            lstExtension = new ComboBoxEdit();
            lblExtension = new LabelControl();
            lblEncoding = new LabelControl();
            radEncoding = new RadioGroup();
            lblHeader = new LabelControl();
            txtHeader = new MemoEdit();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            txtContent = new MemoEdit();
            lblContent = new LabelControl();
            txtFooter = new MemoEdit();
            lblFooter = new LabelControl();
            btnHeader = new SimpleButton();
            btnContent = new SimpleButton();
            btnFooter = new SimpleButton();
            barManagerForPopupMenu = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            toolTipControllerForPopupMenu = new DevExpress.Utils.ToolTipController(components);
            popupMenuBatchContent = new DevExpress.XtraBars.PopupMenu(components);
            popupMenuBatchHeader = new DevExpress.XtraBars.PopupMenu(components);
            popupMenuBatchFooter = new DevExpress.XtraBars.PopupMenu(components);

            ((ISupportInitialize)(lstExtension.Properties)).BeginInit();
            ((ISupportInitialize)(radEncoding.Properties)).BeginInit();
            ((ISupportInitialize)(txtHeader.Properties)).BeginInit();
            ((ISupportInitialize)(txtContent.Properties)).BeginInit();
            ((ISupportInitialize)(txtFooter.Properties)).BeginInit();
            ((ISupportInitialize)(this.barManagerForPopupMenu)).BeginInit();
            ((ISupportInitialize)(popupMenuBatchContent)).BeginInit();
            ((ISupportInitialize)(popupMenuBatchHeader)).BeginInit();
            ((ISupportInitialize)(popupMenuBatchFooter)).BeginInit();
            SuspendLayout();

            // 
            // lstExtension
            // 
            lstExtension.Location = new Point(100, 12);
            lstExtension.Name = "lstExtension";
            lstExtension.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            lstExtension.Size = new Size(70, 20);
            lstExtension.TabIndex = 1;
            
            // 
            // lblExtension
            // 
            lblExtension.Location = new Point(12, 15);
            lblExtension.Name = "lblExtension";
            lblExtension.Size = new Size(70, 13);
            lblExtension.TabIndex = 0;
            lblExtension.Text = "File e&xtension:";
            
            // 
            // lblEncoding
            // 
            lblEncoding.Location = new Point(12, 41);
            lblEncoding.Name = "lblEncoding";
            lblEncoding.Size = new Size(47, 13);
            lblEncoding.TabIndex = 2;
            lblEncoding.Text = "&Encoding:";
            
            // 
            // radEncoding
            // 
            radEncoding.Location = new Point(95, 31);
            radEncoding.Name = "radEncoding";
            radEncoding.Properties.Appearance.BackColor = Color.Transparent;
            radEncoding.Properties.Appearance.Options.UseBackColor = true;
            radEncoding.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radEncoding.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "ASCII"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "UTF-8"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "UTF-16 / Unicode")});
            radEncoding.Size = new Size(117, 86);
            radEncoding.TabIndex = 3;
            
            // 
            // lblHeader
            // 
            lblHeader.Location = new Point(12, 119);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size(39, 13);
            lblHeader.TabIndex = 4;
            lblHeader.Text = "&Header:";
            
            // 
            // txtHeader
            // 
            txtHeader.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            txtHeader.Location = new Point(100, 116);
            txtHeader.Name = "txtHeader";
            txtHeader.Size = new Size(558, 117);
            txtHeader.TabIndex = 5;
            txtHeader.EditValueChanged += new System.EventHandler(txtHeader_EditValueChanged);
            
            // 
            // btnOK
            // 
            btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnOK.Location = new Point(583, 491);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 13;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(664, 491);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 14;
            btnCancel.Text = "Cancel";
            
            // 
            // txtContent
            // 
            txtContent.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            txtContent.Location = new Point(100, 239);
            txtContent.Name = "txtContent";
            txtContent.Size = new Size(558, 117);
            txtContent.TabIndex = 8;
            txtContent.EditValueChanged += new System.EventHandler(txtContent_EditValueChanged);
            
            // 
            // lblContent
            // 
            lblContent.Location = new Point(12, 242);
            lblContent.Name = "lblContent";
            lblContent.Size = new Size(43, 13);
            lblContent.TabIndex = 7;
            lblContent.Text = "&Content:";
            
            // 
            // txtFooter
            // 
            txtFooter.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            txtFooter.Location = new Point(100, 362);
            txtFooter.Name = "txtFooter";
            txtFooter.Size = new Size(558, 117);
            txtFooter.TabIndex = 11;
            txtFooter.EditValueChanged += new System.EventHandler(txtFooter_EditValueChanged);
            
            // 
            // lblFooter
            // 
            lblFooter.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            lblFooter.Location = new Point(12, 365);
            lblFooter.Name = "lblFooter";
            lblFooter.Size = new Size(36, 13);
            lblFooter.TabIndex = 10;
            lblFooter.Text = "&Footer:";
            
            // 
            // btnHeader
            // 
            btnHeader.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnHeader.Location = new Point(664, 115);
            btnHeader.Name = "btnHeader";
            btnHeader.Size = new Size(75, 23);
            btnHeader.TabIndex = 6;
            btnHeader.Text = "&Setup...";
            btnHeader.Click += new System.EventHandler(btnHeader_Click);
            
            // 
            // btnContent
            // 
            btnContent.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnContent.Location = new Point(664, 238);
            btnContent.Name = "btnContent";
            btnContent.Size = new Size(75, 23);
            btnContent.TabIndex = 9;
            btnContent.Text = "Se&tup...";
            btnContent.Click += new System.EventHandler(btnContent_Click);
            
            // 
            // btnFooter
            // 
            btnFooter.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnFooter.Location = new Point(664, 361);
            btnFooter.Name = "btnFooter";
            btnFooter.Size = new Size(75, 23);
            btnFooter.TabIndex = 12;
            btnFooter.Text = "Set&up...";
            btnFooter.Click += new System.EventHandler(btnFooter_Click);
            
            // 
            // barManagerForPopupMenu
            // 
            barManagerForPopupMenu.DockControls.Add(barDockControlTop);
            barManagerForPopupMenu.DockControls.Add(barDockControlBottom);
            barManagerForPopupMenu.DockControls.Add(barDockControlLeft);
            barManagerForPopupMenu.DockControls.Add(barDockControlRight);
            barManagerForPopupMenu.Form = this;
            barManagerForPopupMenu.MaxItemId = 0;
            barManagerForPopupMenu.ToolTipController = toolTipControllerForPopupMenu;
            
            // 
            // toolTipControllerForPopupMenu
            // 
            toolTipControllerForPopupMenu.AutoPopDelay = 20000;
            
            // 
            // popupMenuBatchContent
            // 
            popupMenuBatchContent.Manager = barManagerForPopupMenu;
            popupMenuBatchContent.Name = "popupMenuBatchContent";
            
            // 
            // popupMenuBatchHeader
            // 
            popupMenuBatchHeader.Manager = barManagerForPopupMenu;
            popupMenuBatchHeader.Name = "popupMenuBatchHeader";
            
            // 
            // popupMenuBatchFooter
            // 
            popupMenuBatchFooter.Manager = barManagerForPopupMenu;
            popupMenuBatchFooter.Name = "popupMenuBatchFooter";
            
            // 
            // SetupDialog
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(751, 526);
            this.Controls.Add(btnFooter);
            this.Controls.Add(btnContent);
            this.Controls.Add(btnHeader);
            this.Controls.Add(txtFooter);
            this.Controls.Add(lblFooter);
            this.Controls.Add(txtContent);
            this.Controls.Add(lblContent);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.Controls.Add(txtHeader);
            this.Controls.Add(lblHeader);
            this.Controls.Add(lstExtension);
            this.Controls.Add(lblExtension);
            this.Controls.Add(lblEncoding);
            this.Controls.Add(radEncoding);
            this.Controls.Add(barDockControlLeft);
            this.Controls.Add(barDockControlRight);
            this.Controls.Add(barDockControlBottom);
            this.Controls.Add(barDockControlTop);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MinimizeBox = false;
            Name = "SetupDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Custom Setup";
            Load += new System.EventHandler(SetupDialog_Load);

            ((ISupportInitialize)(lstExtension.Properties)).EndInit();
            ((ISupportInitialize)(radEncoding.Properties)).EndInit();
            ((ISupportInitialize)(txtHeader.Properties)).EndInit();
            ((ISupportInitialize)(txtContent.Properties)).EndInit();
            ((ISupportInitialize)(txtFooter.Properties)).EndInit();
            ((ISupportInitialize)(this.barManagerForPopupMenu)).EndInit();
            ((ISupportInitialize)(popupMenuBatchContent)).EndInit();
            ((ISupportInitialize)(popupMenuBatchHeader)).EndInit();
            ((ISupportInitialize)(popupMenuBatchFooter)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Owns the bar manager, tooltip controller and popup menus, which Dispose releases.
        /// </summary>
        private IContainer components = null;

        private ComboBoxEdit lstExtension;
        private LabelControl lblExtension;

        private LabelControl lblEncoding;
        private RadioGroup radEncoding;

        private LabelControl lblHeader;
        private MemoEdit txtHeader;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private MemoEdit txtContent;
        private LabelControl lblContent;
        private MemoEdit txtFooter;
        private LabelControl lblFooter;
        private SimpleButton btnHeader;
        private SimpleButton btnContent;
        private SimpleButton btnFooter;
        private DevExpress.XtraBars.BarManager barManagerForPopupMenu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ToolTipController toolTipControllerForPopupMenu;
        private PopupMenu popupMenuBatchContent;
        private PopupMenu popupMenuBatchHeader;
        private PopupMenu popupMenuBatchFooter;
    }
}
