using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using GALRANIA.Common.PdfLib.Express;

namespace AllaRa.CB_Exporter.Index.Text.TXT
{
    partial class SetupDialog
    {
        /// <summary>
        /// Internal names of the checked OCR languages, in the order of the host's list. The
        /// setter fills the list from the host's OCR languages the first time.
        /// </summary>
        internal List<string> OcrLanguages
        {
            get
            {
                List<string> result = new List<string>();
                for (int i = 0; i < lstOcrLanguages.Properties.Items.Count; i++)
                {
                    if (CheckState.Checked == lstOcrLanguages.Properties.Items[i].CheckState)
                    {
                        result.Add(((OcrLanguage)lstOcrLanguages.Properties.Items[i].Value).Id);
                    }
                }
                return result;
            }
            set
            {
                if (0 == lstOcrLanguages.Properties.Items.Count)
                {
                    List<CheckedListBoxItem> items = new List<CheckedListBoxItem>();
                    foreach (OcrLanguage language in ExpressPdf.AvailableLanguages())
                    {
                        items.Add(new CheckedListBoxItem(language));
                    }
                    lstOcrLanguages.Properties.Items.AddRange(items.ToArray());
                }
                // A stored language that the host no longer offers is dropped.
                for (int i = 0; i < lstOcrLanguages.Properties.Items.Count; i++)
                {
                    lstOcrLanguages.Properties.Items[i].CheckState = value.Contains(((OcrLanguage)lstOcrLanguages.Properties.Items[i].Value).Id) ? CheckState.Checked : CheckState.Unchecked;
                }
            }
        }

        internal bool OcrFastMode
        {
            get
            {
                return chkOcrFastMode.Checked;
            }
            set
            {
                chkOcrFastMode.Checked = value;
            }
        }

        internal string Extension
        {
            get
            {
                // The leading dot is added here and stripped by the setter, so callers always see
                // ".TXT" style values while the box shows "TXT".
                return "." + lstExtension.Text.Trim();
            }
            set
            {
                lstExtension.Text = value.Substring(1);
            }
        }

        internal GALRANIA.Common.TxtDoc.Encoding Encoding
        {
            get
            {
                // The radio order ASCII, UTF-8, UTF-16 is the enum's numeric order.
                return (GALRANIA.Common.TxtDoc.Encoding)radEncoding.SelectedIndex;
            }
            set
            {
                radEncoding.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// Written on its own line before the text of every page; empty writes nothing.
        /// </summary>
        internal string PageHeader
        {
            get
            {
                return txtPageHeader.Text;
            }
            set
            {
                txtPageHeader.Text = value;
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDialog));
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.grpFormat = new DevExpress.XtraEditors.GroupControl();
            this.lblExtension = new DevExpress.XtraEditors.LabelControl();
            this.lstExtension = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblEncoding = new DevExpress.XtraEditors.LabelControl();
            this.radEncoding = new DevExpress.XtraEditors.RadioGroup();
            this.lblPageHeader = new DevExpress.XtraEditors.LabelControl();
            this.txtPageHeader = new DevExpress.XtraEditors.TextEdit();
            this.grpOcr = new DevExpress.XtraEditors.GroupControl();
            this.lblOcrLanguages = new DevExpress.XtraEditors.LabelControl();
            this.lstOcrLanguages = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.chkOcrFastMode = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFormat)).BeginInit();
            this.grpFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstExtension.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOcr)).BeginInit();
            this.grpOcr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstOcrLanguages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOcrFastMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(186, 262);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(267, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // grpFormat
            // 
            this.grpFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFormat.Controls.Add(this.lblExtension);
            this.grpFormat.Controls.Add(this.lstExtension);
            this.grpFormat.Controls.Add(this.lblEncoding);
            this.grpFormat.Controls.Add(this.radEncoding);
            this.grpFormat.Controls.Add(this.lblPageHeader);
            this.grpFormat.Controls.Add(this.txtPageHeader);
            this.grpFormat.Location = new System.Drawing.Point(8, 8);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Size = new System.Drawing.Size(334, 160);
            this.grpFormat.TabIndex = 0;
            this.grpFormat.Text = "Format";
            // 
            // lblExtension
            // 
            this.lblExtension.Location = new System.Drawing.Point(12, 26);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(66, 13);
            this.lblExtension.TabIndex = 0;
            this.lblExtension.Text = "File e&xtension";
            // 
            // lstExtension
            // 
            this.lstExtension.Location = new System.Drawing.Point(100, 23);
            this.lstExtension.Name = "lstExtension";
            this.lstExtension.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstExtension.Properties.Items.AddRange(new object[] {
            "TXT"});
            this.lstExtension.Size = new System.Drawing.Size(70, 20);
            this.lstExtension.TabIndex = 1;
            // 
            // lblEncoding
            // 
            this.lblEncoding.Location = new System.Drawing.Point(12, 52);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Size = new System.Drawing.Size(47, 13);
            this.lblEncoding.TabIndex = 2;
            this.lblEncoding.Text = "&Encoding:";
            // 
            // radEncoding
            // 
            this.radEncoding.Location = new System.Drawing.Point(95, 42);
            this.radEncoding.Name = "radEncoding";
            this.radEncoding.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radEncoding.Properties.Appearance.Options.UseBackColor = true;
            this.radEncoding.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radEncoding.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "ASCII"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "UTF-8"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "UTF-16 / Unicode")});
            this.radEncoding.Size = new System.Drawing.Size(117, 86);
            this.radEncoding.TabIndex = 3;
            // 
            // lblPageHeader
            // 
            this.lblPageHeader.Location = new System.Drawing.Point(12, 133);
            this.lblPageHeader.Name = "lblPageHeader";
            this.lblPageHeader.Size = new System.Drawing.Size(60, 13);
            this.lblPageHeader.TabIndex = 4;
            this.lblPageHeader.Text = "Page &header";
            // 
            // txtPageHeader
            // 
            this.txtPageHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPageHeader.Location = new System.Drawing.Point(100, 130);
            this.txtPageHeader.Name = "txtPageHeader";
            this.txtPageHeader.Size = new System.Drawing.Size(222, 20);
            this.txtPageHeader.TabIndex = 5;
            // 
            // grpOcr
            // 
            this.grpOcr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpOcr.Controls.Add(this.lblOcrLanguages);
            this.grpOcr.Controls.Add(this.lstOcrLanguages);
            this.grpOcr.Controls.Add(this.chkOcrFastMode);
            this.grpOcr.Location = new System.Drawing.Point(8, 176);
            this.grpOcr.Name = "grpOcr";
            this.grpOcr.Size = new System.Drawing.Size(334, 78);
            this.grpOcr.TabIndex = 1;
            this.grpOcr.Text = "OCR";
            // 
            // lblOcrLanguages
            // 
            this.lblOcrLanguages.Location = new System.Drawing.Point(12, 26);
            this.lblOcrLanguages.Name = "lblOcrLanguages";
            this.lblOcrLanguages.Size = new System.Drawing.Size(52, 13);
            this.lblOcrLanguages.TabIndex = 0;
            this.lblOcrLanguages.Text = "&Languages";
            // 
            // lstOcrLanguages
            // 
            this.lstOcrLanguages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstOcrLanguages.EditValue = "";
            this.lstOcrLanguages.Location = new System.Drawing.Point(100, 23);
            this.lstOcrLanguages.Name = "lstOcrLanguages";
            this.lstOcrLanguages.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lstOcrLanguages.Properties.ShowAllItemVisible = false;
            this.lstOcrLanguages.Size = new System.Drawing.Size(222, 20);
            this.lstOcrLanguages.TabIndex = 1;
            // 
            // chkOcrFastMode
            // 
            this.chkOcrFastMode.Location = new System.Drawing.Point(98, 49);
            this.chkOcrFastMode.Name = "chkOcrFastMode";
            this.chkOcrFastMode.Properties.Caption = "&Fast mode";
            this.chkOcrFastMode.Size = new System.Drawing.Size(224, 19);
            this.chkOcrFastMode.TabIndex = 2;
            // 
            // SetupDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(350, 297);
            this.Controls.Add(this.grpFormat);
            this.Controls.Add(this.grpOcr);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text Setup";
            ((System.ComponentModel.ISupportInitialize)(this.grpFormat)).EndInit();
            this.grpFormat.ResumeLayout(false);
            this.grpFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstExtension.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOcr)).EndInit();
            this.grpOcr.ResumeLayout(false);
            this.grpOcr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstOcrLanguages.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOcrFastMode.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl grpFormat;
        private DevExpress.XtraEditors.LabelControl lblExtension;
        private DevExpress.XtraEditors.ComboBoxEdit lstExtension;
        private DevExpress.XtraEditors.LabelControl lblEncoding;
        private DevExpress.XtraEditors.RadioGroup radEncoding;
        private DevExpress.XtraEditors.LabelControl lblPageHeader;
        private DevExpress.XtraEditors.TextEdit txtPageHeader;
        private DevExpress.XtraEditors.GroupControl grpOcr;
        private DevExpress.XtraEditors.LabelControl lblOcrLanguages;
        private DevExpress.XtraEditors.CheckedComboBoxEdit lstOcrLanguages;
        private DevExpress.XtraEditors.CheckEdit chkOcrFastMode;
    }
}
