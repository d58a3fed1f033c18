/*
 * Modal form for the XML exporter's settings. The caller seeds Extension and Encoding, shows the
 * form, and reads both back when it closes with OK, which the OK button's DialogResult sets. The
 * extension combo lists XML and DAT but also accepts typed text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using GALRANIA.Common;

namespace AllaRa.CB_Exporter.Index.Batch.XML
{
	public class SetupDialog : XtraForm
	{
		#region Constructor

		public SetupDialog()
		{
			InitializeComponent();
		}

		private void SetupDialog_Load(object sender, EventArgs e)
		{
			lstExtension.Properties.Items.Add("XML");
			lstExtension.Properties.Items.Add("DAT");
		}

		#endregion

		#region Misc

		/// <summary>
		/// The extension is stored with a leading dot but shown without it, so ".XML" shows as
		/// "XML" and reads back as ".XML". The setter drops the first character, so null or an
		/// empty string throws.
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
		
		internal XmlDoc.Encoding Encoding
		{
			get
			{
				// The cast ties radio order to the enum's numbers: index 0 is "UTF-8" and index 1
				// is "UTF-16 / Unicode".
				return (XmlDoc.Encoding)radEncoding.SelectedIndex;
			}
			set
			{
				radEncoding.SelectedIndex = (int)value;
			}
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	
		#endregion

		#region Windows Designer

		#region Controls

		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.RadioGroup radEncoding;
		private DevExpress.XtraEditors.LabelControl lblEncoding;
		private DevExpress.XtraEditors.ComboBoxEdit lstExtension;
		private DevExpress.XtraEditors.LabelControl lblExtension;

		#endregion

		#region InitializeComponent

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDialog));
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.radEncoding = new DevExpress.XtraEditors.RadioGroup();
			this.lblEncoding = new DevExpress.XtraEditors.LabelControl();
			this.lstExtension = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblExtension = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.radEncoding.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstExtension.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(46, 100);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(127, 100);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// radEncoding
			// 
			this.radEncoding.Location = new System.Drawing.Point(95, 30);
			this.radEncoding.Name = "radEncoding";
			this.radEncoding.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radEncoding.Properties.Appearance.Options.UseBackColor = true;
			this.radEncoding.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radEncoding.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																												new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "UTF-8"),
																												new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "UTF-16 / Unicode")});
			this.radEncoding.Size = new System.Drawing.Size(117, 60);
			this.radEncoding.TabIndex = 3;
			// 
			// lblEncoding
			// 
			this.lblEncoding.Location = new System.Drawing.Point(12, 40);
			this.lblEncoding.Name = "lblEncoding";
			this.lblEncoding.Size = new System.Drawing.Size(47, 13);
			this.lblEncoding.TabIndex = 2;
			this.lblEncoding.Text = "&Encoding:";
			// 
			// lstExtension
			// 
			this.lstExtension.Location = new System.Drawing.Point(100, 11);
			this.lstExtension.Name = "lstExtension";
			this.lstExtension.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lstExtension.Size = new System.Drawing.Size(70, 20);
			this.lstExtension.TabIndex = 1;
			// 
			// lblExtension
			// 
			this.lblExtension.Location = new System.Drawing.Point(12, 14);
			this.lblExtension.Name = "lblExtension";
			this.lblExtension.Size = new System.Drawing.Size(66, 13);
			this.lblExtension.TabIndex = 0;
			this.lblExtension.Text = "File e&xtension";
			// 
			// SetupDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(214, 135);
			this.Controls.Add(this.lstExtension);
			this.Controls.Add(this.lblExtension);
			this.Controls.Add(this.lblEncoding);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.radEncoding);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "XML Setup";
			this.Load += new System.EventHandler(this.SetupDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.radEncoding.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstExtension.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion
		
		#endregion
	}
}
