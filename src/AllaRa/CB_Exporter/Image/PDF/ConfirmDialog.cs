/*
 * Modal dialog that asks the user to retype a password and closes with OK only when the entry
 * equals the password given to the constructor. The constructor fills the {0} placeholders in the
 * designer label texts with the field label. The OK handler does the comparison, while Cancel
 * closes through its designer-set DialogResult.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AllaRa.CB_Exporter.Image.PDF
{
	/// <summary>
	/// Asks the user to confirm a password.
	/// </summary>
	public class ConfirmDialog : XtraForm
	{
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.TextEdit txtPassword;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl lblPassword;
		private DevExpress.XtraEditors.LabelControl lblMessage;
		#endregion Windows Form Designer generated code

		private readonly string m_Password;

		public ConfirmDialog( string fieldLabel, string password )
		{
			// Must run before the formatting below, because the labels and their {0} texts exist
			// only after it.
			InitializeComponent();

			// The user has to confirm the PDF open password
			lblMessage.Text = string.Format( lblMessage.Text, fieldLabel );
			// For example, a field label of "open password" turns "{0} :" into "open password :".
			lblPassword.Text = string.Format( lblPassword.Text, fieldLabel );
			
			m_Password = password;
		}
		
		private void btnOK_Click(object sender, EventArgs e)
		{
			// This is an exact, case-sensitive comparison. On a mismatch the box is cleared and
			// DialogResult stays unset, so the dialog remains open for another try.
			if (txtPassword.Text != m_Password)
			{
				XtraMessageBox.Show("Confirmation password does not match. Please start over and enter the password again.", Text);
				txtPassword.Text = string.Empty;
				return;
			}

			// This ends the dialog with OK result.
			// This button must not have an action because this property (DialogResult) would be overridden!
			DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing) 
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.txtPassword = new DevExpress.XtraEditors.TextEdit();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblPassword = new DevExpress.XtraEditors.LabelControl();
			this.lblMessage = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(194, 36);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Properties.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(200, 20);
			this.txtPassword.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.Location = new System.Drawing.Point(238, 70);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(319, 70);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 39);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(23, 13);
			this.lblPassword.TabIndex = 1;
			this.lblPassword.Text = "{0} :";
			// 
			// lblMessage
			// 
			this.lblMessage.Appearance.Options.UseTextOptions = true;
			this.lblMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lblMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblMessage.Location = new System.Drawing.Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(383, 13);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "Please confirm the {0}.";
			// 
			// ConfirmDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(407, 105);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.txtPassword);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfirmDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PDF Setup";
			((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Windows Form Designer generated code
	}
}
