/*
 * Form that exposes the TIFF format and scale choices as radio-group indexes. Format casts the
 * format group's index to TiffFormat, and Scale passes the scale group's index through unchanged.
 * The caller sets both before ShowDialog and reads them back only after OK. Changing the format
 * turns the scale controls on or off. OK and Cancel close the form through their designer-set
 * DialogResult values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GALRANIA.Common;
using DevExpress.XtraEditors;

namespace AllaRa.CB_Exporter.Image.TIF
{
	/// <summary>
	/// UI for user customized tiff properties.
	/// </summary>
	public class SetupDialog : XtraForm
	{
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl lblFormat;
		private DevExpress.XtraEditors.RadioGroup radFormat;
		private DevExpress.XtraEditors.LabelControl lblScale;
		private DevExpress.XtraEditors.RadioGroup radScale;
		#endregion Windows Form Designer generated code

		/// <summary>
		/// Method for returning the selected tiff format.
		/// </summary>
		internal ExporterImageTif.TiffFormat Format
		{
			get 
			{
				// Casts the raw index, so the order of the radio items must match the TiffFormat
				// values.
				return (ExporterImageTif.TiffFormat)radFormat.SelectedIndex;
			}
			set 
			{
				radFormat.SelectedIndex = (int)value;
			}
		}

		/// <summary>
		/// Method for returning the selected scale factor.
		/// </summary>
		internal int Scale
		{
			get 
			{
				return radScale.SelectedIndex;
			}
			set 
			{
				radScale.SelectedIndex = value;
			}
		}

		/// <summary>
		/// Default constructor for tiff setting dialog.
		/// </summary>
		public SetupDialog()
		{
			InitializeComponent();
		}

		private void radFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Indexes above 1 (Uncompressed and LZW) enable the scale controls. Kofax and
			// Technical Note 2 disable them, because only those first two leave scaling unused.
			bool uncompressed = (1 < radFormat.SelectedIndex);

			lblScale.Enabled = uncompressed;
			radScale.Enabled = uncompressed;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDialog));
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblFormat = new DevExpress.XtraEditors.LabelControl();
			this.radFormat = new DevExpress.XtraEditors.RadioGroup();
			this.lblScale = new DevExpress.XtraEditors.LabelControl();
			this.radScale = new DevExpress.XtraEditors.RadioGroup();
			((System.ComponentModel.ISupportInitialize)(this.radFormat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radScale.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(226, 126);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(307, 126);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// lblFormat
			// 
			this.lblFormat.Location = new System.Drawing.Point(12, 14);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(38, 13);
			this.lblFormat.TabIndex = 0;
			this.lblFormat.Text = "&Format:";
			// 
			// radFormat
			// 
			this.radFormat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.radFormat.Location = new System.Drawing.Point(75, 4);
			this.radFormat.Name = "radFormat";
			this.radFormat.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radFormat.Properties.Appearance.Options.UseBackColor = true;
			this.radFormat.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radFormat.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Kofax"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Technical Note 2"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Uncompressed"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "LZW")});
			this.radFormat.Size = new System.Drawing.Size(114, 112);
			this.radFormat.TabIndex = 1;
			this.radFormat.SelectedIndexChanged += new System.EventHandler(this.radFormat_SelectedIndexChanged);
			// 
			// lblScale
			// 
			this.lblScale.Location = new System.Drawing.Point(205, 14);
			this.lblScale.Name = "lblScale";
			this.lblScale.Size = new System.Drawing.Size(29, 13);
			this.lblScale.TabIndex = 2;
			this.lblScale.Text = "&Scale:";
			// 
			// radScale
			// 
			this.radScale.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.radScale.Location = new System.Drawing.Point(268, 4);
			this.radScale.Name = "radScale";
			this.radScale.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radScale.Properties.Appearance.Options.UseBackColor = true;
			this.radScale.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radScale.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "1/1 (100%)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "3/4 (75%)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "2/3 (66%)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "1/2 (50%)")});
			this.radScale.Size = new System.Drawing.Size(114, 112);
			this.radScale.TabIndex = 3;
			// 
			// SetupDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(394, 161);
			this.Controls.Add(this.lblScale);
			this.Controls.Add(this.radScale);
			this.Controls.Add(this.lblFormat);
			this.Controls.Add(this.radFormat);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TIFF Setup";
			((System.ComponentModel.ISupportInitialize)(this.radFormat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radScale.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Windows Form Designer generated code
	}
}
