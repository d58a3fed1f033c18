/*
 * Dialog that activates the export connector. On load it derives the Express ID from the host's
 * serial number and licence level and shows it read-only. If that fails, the error text takes the
 * ID's place, Activate stays disabled and Cancel becomes the default button. Activate passes the
 * typed code, serial number and licence level to the connector settings, saves them and closes the
 * dialog. If any step fails, the message is shown and the dialog stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Kofax.Eclipse.Base;

namespace GALRANIA.Common
{
  public class ActivationDialog : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private SimpleButton btnCancel;
    private SimpleButton btnActivate;
    private TextEdit txtActivationCode;
    private DevExpress.XtraEditors.LabelControl lblActivationCode;
    private TextEdit txtExpressID;
    private DevExpress.XtraEditors.LabelControl lblExpressID;
    /// <summary>
    /// Host licence data, read on load for the ID and again on Activate for the settings.
    /// </summary>
    private readonly IApplication m_LicenseData;

    /// <summary>
    /// Set Dialog control.
    /// </summary>
    internal string ActivationCode
    {
      // Write-only, so a caller can fill in a code before the dialog is shown.
      set
      {
        txtActivationCode.Text = value;
      }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="licenseData">License data of the host application.</param>

    internal ActivationDialog(IApplication licenseData)
    {
      m_LicenseData = licenseData;
      InitializeComponent();
    }

    /// <summary>
    /// Fill the dialog.
    /// </summary>
    /// <param name="sender">Not Used.</param>
    /// <param name="e">Not Used.</param>
    private void ActivationDialog_Load(object sender, EventArgs e)
    {
      bool noExceptions = false;
      try
      {
        // Utilities.ExpressId throws when the serial number is empty or blank, so a host without a
        // serial number lands in the catch.
        txtExpressID.Text = Utilities.ExpressId(
          m_LicenseData.SerialNumber, m_LicenseData.LicenseLevel);
        noExceptions = true;
      }
      catch (Exception err)
      {
        txtExpressID.Text = err.Message;
      }
      // The designer creates Activate disabled, so it is enabled only here, after the ID has been
      // computed.
      btnActivate.Enabled = noExceptions;

      // Default button depends on Activate button
      AcceptButton = noExceptions ? btnActivate : btnCancel;
    }

    /// <summary>
    /// Set current Activation Code when button "Activate" is pressed.
    /// </summary>
    /// <param name="sender">Not Used.</param>
    /// <param name="e">Not Used</param>
    private void btnActivate_Click(object sender, EventArgs e)
    {
      try
      {
        // Add a 2.5 second delay for more realistic effect.
        Cursor currentCursor = Cursor.Current;
        Cursor.Current = Cursors.WaitCursor;
        System.Threading.Thread.Sleep(2500);
        Cursor.Current = currentCursor;

        // Settings are loaded from the code and licence data and then saved; an exception from
        // either call skips the success message and Close.
        ExportConnectorSettings.Instance.Load(
          txtActivationCode.Text, 
          m_LicenseData.SerialNumber, 
          m_LicenseData.LicenseLevel);
        ExportConnectorSettings.Instance.Save();
        
        XtraMessageBox.Show("The export connector has been successfully activated.", this.Text);
        // Reached only after both Load and Save return, so a failed activation never closes the
        // dialog.
        Close();
      }
      catch (Exception err)
      {
        // Halt bad input before closing
        txtActivationCode.Focus();
        XtraMessageBox.Show(err.Message, this.Text);
      }
    }

    #region Designer Support

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"> If true dispose all managed resources.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
        if(components != null)
        {
          components.Dispose();
        }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support.
    /// Do not modify the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btnActivate = new DevExpress.XtraEditors.SimpleButton();
      this.txtActivationCode = new DevExpress.XtraEditors.TextEdit();
      this.lblActivationCode = new DevExpress.XtraEditors.LabelControl();
      this.txtExpressID = new DevExpress.XtraEditors.TextEdit();
      this.lblExpressID = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.txtActivationCode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtExpressID.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(327, 70);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "Cancel";
      // 
      // btnActivate
      // 
      this.btnActivate.Enabled = false;
      this.btnActivate.Location = new System.Drawing.Point(246, 70);
      this.btnActivate.Name = "btnActivate";
      this.btnActivate.Size = new System.Drawing.Size(75, 23);
      this.btnActivate.TabIndex = 2;
      this.btnActivate.Text = "Activate";
      this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
      // 
      // txtActivationCode
      // 
      this.txtActivationCode.Location = new System.Drawing.Point(122, 38);
      this.txtActivationCode.Name = "txtActivationCode";
      this.txtActivationCode.Size = new System.Drawing.Size(280, 20);
      this.txtActivationCode.TabIndex = 1;
      // 
      // lblActivationCode
      // 
      this.lblActivationCode.Location = new System.Drawing.Point(12, 41);
      this.lblActivationCode.Name = "lblActivationCode";
      this.lblActivationCode.Size = new System.Drawing.Size(80, 13);
      this.lblActivationCode.TabIndex = 0;
      this.lblActivationCode.Text = "&Activation Code:";
      // 
      // txtExpressID
      // 
      this.txtExpressID.Location = new System.Drawing.Point(122, 12);
      this.txtExpressID.Name = "txtExpressID";
      this.txtExpressID.Properties.ReadOnly = true;
      this.txtExpressID.Size = new System.Drawing.Size(280, 20);
      this.txtExpressID.TabIndex = 5;
      // 
      // lblExpressID
      // 
      this.lblExpressID.Location = new System.Drawing.Point(12, 15);
      this.lblExpressID.Name = "lblExpressID";
      this.lblExpressID.Size = new System.Drawing.Size(56, 13);
      this.lblExpressID.TabIndex = 4;
      this.lblExpressID.Text = "Express ID:";
      // 
      // ActivationDialog
      // 
      this.AcceptButton = this.btnCancel;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(414, 105);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnActivate);
      this.Controls.Add(this.txtActivationCode);
      this.Controls.Add(this.lblActivationCode);
      this.Controls.Add(this.txtExpressID);
      this.Controls.Add(this.lblExpressID);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ActivationDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Activate Export Connector";
      this.Load += new System.EventHandler(this.ActivationDialog_Load);
      ((System.ComponentModel.ISupportInitialize)(this.txtActivationCode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtExpressID.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
