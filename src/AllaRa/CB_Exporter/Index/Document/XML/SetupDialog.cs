/*
 * A dialog for editing the XML exporter's file extension and encoding. A caller sets Extension and
 * Encoding, shows the dialog, and reads them back after OK. The Load handler fills the extension
 * choices, and the user can still type any other text.
 */
using System;
using System.IO;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace AllaRa.CB_Exporter.Index.Document.XML
{
  /// <summary>
  /// XML setup dialog
  /// </summary>
  public class SetupDialog : DevExpress.XtraEditors.XtraForm
  {
    private System.ComponentModel.Container components = null;
    private DevExpress.XtraEditors.SimpleButton btnOK;
    private DevExpress.XtraEditors.SimpleButton btnCancel;

    private DevExpress.XtraEditors.RadioGroup radEncoding;
    private DevExpress.XtraEditors.LabelControl lblEncoding;

    private DevExpress.XtraEditors.ComboBoxEdit lstExtension;
    private DevExpress.XtraEditors.LabelControl lblExtension;

    internal string Extension
    {
      get
      {
        // Trims the typed text and prepends the dot, so " xml " becomes ".xml".
        return "." + this.lstExtension.Text.Trim();
      }
      set
      {
        // Drops the first character, which is expected to be the dot, so ".DAT" shows as "DAT".
        this.lstExtension.Text = value.Substring(1);
      }
    }

    internal GALRANIA.Common.XmlDoc.Encoding Encoding
    {
      get
      {
        // The enum value is the radio item index (0 for UTF-8, 1 for UTF-16), so the items must
        // stay in enum order.
        return (GALRANIA.Common.XmlDoc.Encoding)this.radEncoding.SelectedIndex;
      }
      set
      {
        this.radEncoding.SelectedIndex = (int)value;
      }
    }
    /// <summary>
    /// Constructor
    /// </summary>
    public SetupDialog()
    {
      InitializeComponent();
    }

    /// <summary>
    /// On load
    /// </summary>
    /// <param name="sender">event</param>
    /// <param name="e">data</param>
    private void SetupDialog_Load(object sender, EventArgs e)
    {
      lstExtension.Properties.Items.Add("XML");
      lstExtension.Properties.Items.Add("DAT");
    }

    /// <summary>
    /// Dispose resources
    /// </summary>
    /// <param name="disposing">is disposing</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Designer generated code

    /// <summary>
    /// Required Designer Method
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(SetupDialog));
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
  }
}
