/*
 * Shows a modal form for setting up a password-protected PDF: a document-open password, a
 * permissions password and a choice for each permission. The Load handler records the starting
 * passwords, so the OK handler asks for confirmation only when a password has changed. Any change
 * to either password box calls RefreshRestrictions. When both boxes are empty, it disables the
 * permissions group and resets every choice to its most permissive option. The Allowed property
 * converts between the radio selections and PdfSettings.Permissions flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GALRANIA.Common.PdfLib;


namespace AllaRa.CB_Exporter.Image.PDF
{
    public class ProtectedDialog : DevExpress.XtraEditors.XtraForm
    {
        #region Private Fields (3) 

        /// <summary>
        /// The baseline password: the text at Load, or the last confirmed user password.
        /// btnOK_Click compares against it to decide whether to show ConfirmDialog.
        /// </summary>
        private string m_UserPassword;
        private string m_OwnerPassword;
        private System.ComponentModel.IContainer components;

        #endregion Private Fields 

        #region Constructors (1) 

        public ProtectedDialog()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Properties (3) 

        internal string UserPassword
        {
            get { return txtUserPassword.Text; }
            // Setting this changes the text box and so can run RefreshRestrictions. Set passwords
            // before Allowed, or an empty pair will overwrite the chosen permissions.
            set { txtUserPassword.Text = value; }
        }

        internal string OwnerPassword
        {
            get { return txtOwnerPassword.Text; }
            set { txtOwnerPassword.Text = value; }
        }

        /// <summary>
        /// Radio index 0 always means no flag. For radPrint, index 1 adds Print only, and index 2
        /// adds both Print and PrintHiRes. The other groups add their single flag at index 1.
        /// </summary>
        internal PdfSettings.Permissions Allowed
        {
            get
            {
                PdfSettings.Permissions permissions = (PdfSettings.Permissions)0;
                if (radPrint.SelectedIndex != 0)
                    permissions |= PdfSettings.Permissions.Print;
                if (2 == radPrint.SelectedIndex)
                    permissions |= PdfSettings.Permissions.PrintHiRes;
                if (radChange.SelectedIndex != 0)
                    permissions |= PdfSettings.Permissions.Change;
                if (radComment.SelectedIndex != 0)
                    permissions |= PdfSettings.Permissions.Comment;
                if (radCopy.SelectedIndex != 0)
                    permissions |= PdfSettings.Permissions.Copy;
                if (radFillForms.SelectedIndex != 0)
                    permissions |= PdfSettings.Permissions.FillForms;
                if (radContentAccessible.SelectedIndex != 0)
                    permissions |= PdfSettings.Permissions.ContentAccessible;
                if (radAssemble.SelectedIndex != 0)
                    permissions |= PdfSettings.Permissions.Assemble;

                return permissions;
            }
            set
            {
                // The setter tests fixed bit values, not enum members. The getter's output only
                // round-trips if the enum uses those same values.
                int bits = (int)value;
                // A value with bit 2 set gives High Res, even without bit 1. For example, 3 or 2
                // gives index 2, 1 gives index 1, and 0 gives index 0.
                radPrint.SelectedIndex = 0 != (2 & bits) ? 2 : (0 != (1 & bits) ? 1 : 0);
                radChange.SelectedIndex = 0 != (8 & bits) ? 1 : 0;
                radComment.SelectedIndex = 0 != (16 & bits) ? 1 : 0;
                radCopy.SelectedIndex = 0 != (4 & bits) ? 1 : 0;
                radFillForms.SelectedIndex = 0 != (32 & bits) ? 1 : 0;
                radContentAccessible.SelectedIndex = 0 != (64 & bits) ? 1 : 0;
                radAssemble.SelectedIndex = 0 != (128 & bits) ? 1 : 0;
            }
        }

        #endregion Properties 

        #region Event Handlers (4) 

        /// <summary>
        /// This runs after the caller has set the password properties, so the values the caller
        /// supplied become the unchanged baseline.
        /// </summary>
        private void SecurityDialog_Load(object sender, EventArgs e)
        {
            m_UserPassword = txtUserPassword.Text;
            m_OwnerPassword = txtOwnerPassword.Text;
        }

        /// <summary>
        /// Any exception is shown in a message box and leaves the dialog open. Each Focus call
        /// first moves the caret to the field being checked, so after an error the user lands in
        /// that field.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Verify the user password
                txtUserPassword.Focus();
                // An empty user password skips both the same-password check and the confirmation
                // prompt.
                if (string.Empty != UserPassword)
                {
                    // Verify the user and owner passwords are not the same
                    if (string.Empty != OwnerPassword && UserPassword == OwnerPassword)
                        throw new Exception("The Document Open and Permissions passwords cannot be the same. Please \r\n" +
                            "enter a different password in either the Document Open Password field or \r\nthe Permissions Password field.");

                    // Verify if password changed
                    if (m_UserPassword != UserPassword &&
                        DialogResult.OK != new ConfirmDialog(lblUserPassword.Text.Trim(new char[] { ':' }), UserPassword).ShowDialog())
                        return;

                    // Recording the confirmed value means that if the owner checks later fail and
                    // OK is pressed again, the user password is not re-prompted.
                    m_UserPassword = UserPassword;
                }
                // The returned bytes are not used. Any exception GetBytes throws goes to the catch
                // below and blocks closing.
                EncodingPdfPassword.GetBytes(UserPassword);

                // Verify the owner password
                txtOwnerPassword.Focus();
                if (string.Empty != OwnerPassword && m_OwnerPassword != OwnerPassword &&
                    DialogResult.OK != new ConfirmDialog(lblOwnerPassword.Text.Trim(new char[] { ':' }), OwnerPassword).ShowDialog())
                    return;
                EncodingPdfPassword.GetBytes(OwnerPassword);
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, this.Text);
                return;
            }

            // This line is reached only when every check passes, and it closes the modal form.
            // Cancel closes via the DialogResult the designer set on btnCancel.
            this.DialogResult = DialogResult.OK;
        }

        private void txtUserPassword_EditValueChanged(object sender, EventArgs e)
        {
            RefreshRestrictions();
        }

        private void txtOwnerPassword_EditValueChanged(object sender, EventArgs e)
        {
            RefreshRestrictions();
        }
        #endregion Event Handlers 

        #region Private Methods (1) 

        /// <summary>
        /// The group is enabled when either box has text. If both are empty, the group is disabled
        /// and the choices become High Res printing with every other permission set to Allowed.
        /// </summary>
        private void RefreshRestrictions()
        {
            bool enabled = 0 < txtUserPassword.Text.Length ||
                    0 < txtOwnerPassword.Text.Length;
            grpRestrictions.Enabled = enabled;

            if (!enabled)
            {
                radPrint.SelectedIndex = 2;
                radChange.SelectedIndex = 1;
                radComment.SelectedIndex = 1;
                radCopy.SelectedIndex = 1;
                radFillForms.SelectedIndex = 1;
                radContentAccessible.SelectedIndex = 1;
                radAssemble.SelectedIndex = 1;
            }
        }

        #endregion Private Methods 

        #region Dispose (1) 

        /// <summary>
        /// Releases the designer's component container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Dispose 

        #region Windows Form Designer generated code (1) 

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProtectedDialog));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.txtUserPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblUserPassword = new DevExpress.XtraEditors.LabelControl();
            this.lblOwnerPassword = new DevExpress.XtraEditors.LabelControl();
            this.grpRestrictions = new DevExpress.XtraEditors.GroupControl();
            this.tipRestrictions = new DevExpress.XtraEditors.PictureEdit();
            this.radContentAccessible = new DevExpress.XtraEditors.RadioGroup();
            this.lblContentAccessible = new DevExpress.XtraEditors.LabelControl();
            this.radCopy = new DevExpress.XtraEditors.RadioGroup();
            this.lblCopy = new DevExpress.XtraEditors.LabelControl();
            this.radAssemble = new DevExpress.XtraEditors.RadioGroup();
            this.lblAssemble = new DevExpress.XtraEditors.LabelControl();
            this.radFillForms = new DevExpress.XtraEditors.RadioGroup();
            this.lblFillForms = new DevExpress.XtraEditors.LabelControl();
            this.radComment = new DevExpress.XtraEditors.RadioGroup();
            this.lblComment = new DevExpress.XtraEditors.LabelControl();
            this.radChange = new DevExpress.XtraEditors.RadioGroup();
            this.lblChange = new DevExpress.XtraEditors.LabelControl();
            this.radPrint = new DevExpress.XtraEditors.RadioGroup();
            this.lblPrint = new DevExpress.XtraEditors.LabelControl();
            this.txtOwnerPassword = new DevExpress.XtraEditors.TextEdit();
            this.tipOwnerPassword = new DevExpress.XtraEditors.PictureEdit();
            this.tipUserPassword = new DevExpress.XtraEditors.PictureEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRestrictions)).BeginInit();
            this.grpRestrictions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tipRestrictions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radContentAccessible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCopy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radAssemble.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radFillForms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radChange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOwnerPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipOwnerPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipUserPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtUserPassword
            // 
            this.txtUserPassword.Location = new System.Drawing.Point(198, 12);
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.Properties.PasswordChar = '*';
            this.txtUserPassword.Size = new System.Drawing.Size(200, 20);
            this.txtUserPassword.TabIndex = 9;
            this.txtUserPassword.EditValueChanged += new System.EventHandler(this.txtUserPassword_EditValueChanged);
            // 
            // lblUserPassword
            // 
            this.lblUserPassword.Location = new System.Drawing.Point(15, 15);
            this.lblUserPassword.Name = "lblUserPassword";
            this.lblUserPassword.Size = new System.Drawing.Size(130, 13);
            this.lblUserPassword.TabIndex = 7;
            this.lblUserPassword.Text = "Document Open Password:";
            // 
            // lblOwnerPassword
            // 
            this.lblOwnerPassword.Location = new System.Drawing.Point(15, 41);
            this.lblOwnerPassword.Name = "lblOwnerPassword";
            this.lblOwnerPassword.Size = new System.Drawing.Size(108, 13);
            this.lblOwnerPassword.TabIndex = 10;
            this.lblOwnerPassword.Text = "Permissions Password:";
            // 
            // grpRestrictions
            // 
            this.grpRestrictions.Controls.Add(this.tipRestrictions);
            this.grpRestrictions.Controls.Add(this.radContentAccessible);
            this.grpRestrictions.Controls.Add(this.lblContentAccessible);
            this.grpRestrictions.Controls.Add(this.radCopy);
            this.grpRestrictions.Controls.Add(this.lblCopy);
            this.grpRestrictions.Controls.Add(this.radAssemble);
            this.grpRestrictions.Controls.Add(this.lblAssemble);
            this.grpRestrictions.Controls.Add(this.radFillForms);
            this.grpRestrictions.Controls.Add(this.lblFillForms);
            this.grpRestrictions.Controls.Add(this.radComment);
            this.grpRestrictions.Controls.Add(this.lblComment);
            this.grpRestrictions.Controls.Add(this.radChange);
            this.grpRestrictions.Controls.Add(this.lblChange);
            this.grpRestrictions.Controls.Add(this.radPrint);
            this.grpRestrictions.Controls.Add(this.lblPrint);
            this.grpRestrictions.Location = new System.Drawing.Point(69, 69);
            this.grpRestrictions.Name = "grpRestrictions";
            this.grpRestrictions.Size = new System.Drawing.Size(495, 183);
            this.grpRestrictions.TabIndex = 13;
            this.grpRestrictions.Text = "Permissions";
            // 
            // tipRestrictions
            // 
            this.tipRestrictions.EditValue = global::AllaRa.Properties.Resources.Info;
            this.tipRestrictions.Location = new System.Drawing.Point(73, -2);
            this.tipRestrictions.Name = "tipRestrictions";
            this.tipRestrictions.Properties.AllowFocused = false;
            this.tipRestrictions.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipRestrictions.Properties.Appearance.Options.UseBackColor = true;
            this.tipRestrictions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipRestrictions.Size = new System.Drawing.Size(24, 24);
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipItem1);
            this.tipRestrictions.SuperTip = superToolTip1;
            this.tipRestrictions.TabIndex = 0;
            // 
            // radContentAccessible
            // 
            this.radContentAccessible.Location = new System.Drawing.Point(180, 155);
            this.radContentAccessible.Name = "radContentAccessible";
            this.radContentAccessible.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radContentAccessible.Properties.Appearance.Options.UseBackColor = true;
            this.radContentAccessible.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radContentAccessible.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Not Allowed"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Allowed")});
            this.radContentAccessible.Size = new System.Drawing.Size(222, 23);
            this.radContentAccessible.TabIndex = 14;
            // 
            // lblContentAccessible
            // 
            this.lblContentAccessible.Appearance.Options.UseTextOptions = true;
            this.lblContentAccessible.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblContentAccessible.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblContentAccessible.Location = new System.Drawing.Point(12, 160);
            this.lblContentAccessible.Name = "lblContentAccessible";
            this.lblContentAccessible.Size = new System.Drawing.Size(162, 13);
            this.lblContentAccessible.TabIndex = 13;
            this.lblContentAccessible.Text = "Content Accessibility Enabled:";
            // 
            // radCopy
            // 
            this.radCopy.Location = new System.Drawing.Point(180, 133);
            this.radCopy.Name = "radCopy";
            this.radCopy.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radCopy.Properties.Appearance.Options.UseBackColor = true;
            this.radCopy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radCopy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Not Allowed"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Allowed")});
            this.radCopy.Size = new System.Drawing.Size(222, 23);
            this.radCopy.TabIndex = 12;
            // 
            // lblCopy
            // 
            this.lblCopy.Appearance.Options.UseTextOptions = true;
            this.lblCopy.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblCopy.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCopy.Location = new System.Drawing.Point(12, 138);
            this.lblCopy.Name = "lblCopy";
            this.lblCopy.Size = new System.Drawing.Size(162, 13);
            this.lblCopy.TabIndex = 11;
            this.lblCopy.Text = "Content Copying:";
            // 
            // radAssemble
            // 
            this.radAssemble.Location = new System.Drawing.Point(180, 111);
            this.radAssemble.Name = "radAssemble";
            this.radAssemble.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radAssemble.Properties.Appearance.Options.UseBackColor = true;
            this.radAssemble.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radAssemble.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Not Allowed"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Allowed")});
            this.radAssemble.Size = new System.Drawing.Size(222, 23);
            this.radAssemble.TabIndex = 10;
            // 
            // lblAssemble
            // 
            this.lblAssemble.Appearance.Options.UseTextOptions = true;
            this.lblAssemble.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblAssemble.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAssemble.Location = new System.Drawing.Point(12, 116);
            this.lblAssemble.Name = "lblAssemble";
            this.lblAssemble.Size = new System.Drawing.Size(162, 13);
            this.lblAssemble.TabIndex = 9;
            this.lblAssemble.Text = "Document Assembly:";
            // 
            // radFillForms
            // 
            this.radFillForms.Location = new System.Drawing.Point(180, 89);
            this.radFillForms.Name = "radFillForms";
            this.radFillForms.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radFillForms.Properties.Appearance.Options.UseBackColor = true;
            this.radFillForms.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radFillForms.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Not Allowed"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Allowed")});
            this.radFillForms.Size = new System.Drawing.Size(222, 23);
            this.radFillForms.TabIndex = 8;
            // 
            // lblFillForms
            // 
            this.lblFillForms.Appearance.Options.UseTextOptions = true;
            this.lblFillForms.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblFillForms.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblFillForms.Location = new System.Drawing.Point(12, 94);
            this.lblFillForms.Name = "lblFillForms";
            this.lblFillForms.Size = new System.Drawing.Size(162, 13);
            this.lblFillForms.TabIndex = 7;
            this.lblFillForms.Text = "Form Field Fill-in or Signing";
            // 
            // radComment
            // 
            this.radComment.Location = new System.Drawing.Point(180, 67);
            this.radComment.Name = "radComment";
            this.radComment.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radComment.Properties.Appearance.Options.UseBackColor = true;
            this.radComment.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radComment.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Not Allowed"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Allowed")});
            this.radComment.Size = new System.Drawing.Size(222, 23);
            this.radComment.TabIndex = 6;
            // 
            // lblComment
            // 
            this.lblComment.Appearance.Options.UseTextOptions = true;
            this.lblComment.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblComment.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblComment.Location = new System.Drawing.Point(12, 72);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(162, 13);
            this.lblComment.TabIndex = 5;
            this.lblComment.Text = "Commenting:";
            // 
            // radChange
            // 
            this.radChange.Location = new System.Drawing.Point(180, 45);
            this.radChange.Name = "radChange";
            this.radChange.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radChange.Properties.Appearance.Options.UseBackColor = true;
            this.radChange.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radChange.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Not Allowed"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Allowed")});
            this.radChange.Size = new System.Drawing.Size(222, 23);
            this.radChange.TabIndex = 4;
            // 
            // lblChange
            // 
            this.lblChange.Appearance.Options.UseTextOptions = true;
            this.lblChange.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblChange.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblChange.Location = new System.Drawing.Point(12, 50);
            this.lblChange.Name = "lblChange";
            this.lblChange.Size = new System.Drawing.Size(162, 13);
            this.lblChange.TabIndex = 3;
            this.lblChange.Text = "Changing the Document:";
            // 
            // radPrint
            // 
            this.radPrint.Location = new System.Drawing.Point(180, 23);
            this.radPrint.Name = "radPrint";
            this.radPrint.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radPrint.Properties.Appearance.Options.UseBackColor = true;
            this.radPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radPrint.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Not Allowed"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Low Res"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "High Res")});
            this.radPrint.Size = new System.Drawing.Size(330, 23);
            this.radPrint.TabIndex = 2;
            // 
            // lblPrint
            // 
            this.lblPrint.Appearance.Options.UseTextOptions = true;
            this.lblPrint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblPrint.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblPrint.Location = new System.Drawing.Point(12, 28);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Size = new System.Drawing.Size(162, 13);
            this.lblPrint.TabIndex = 1;
            this.lblPrint.Text = "Printing:";
            // 
            // txtOwnerPassword
            // 
            this.txtOwnerPassword.Location = new System.Drawing.Point(198, 38);
            this.txtOwnerPassword.Name = "txtOwnerPassword";
            this.txtOwnerPassword.Properties.PasswordChar = '*';
            this.txtOwnerPassword.Size = new System.Drawing.Size(200, 20);
            this.txtOwnerPassword.TabIndex = 12;
            this.txtOwnerPassword.EditValueChanged += new System.EventHandler(this.txtOwnerPassword_EditValueChanged);
            // 
            // tipOwnerPassword
            // 
            this.tipOwnerPassword.EditValue = global::AllaRa.Properties.Resources.Info;
            this.tipOwnerPassword.Location = new System.Drawing.Point(133, 36);
            this.tipOwnerPassword.Name = "tipOwnerPassword";
            this.tipOwnerPassword.Properties.AllowFocused = false;
            this.tipOwnerPassword.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipOwnerPassword.Properties.Appearance.Options.UseBackColor = true;
            this.tipOwnerPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipOwnerPassword.Size = new System.Drawing.Size(24, 24);
            toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
            superToolTip2.Items.Add(toolTipItem2);
            this.tipOwnerPassword.SuperTip = superToolTip2;
            this.tipOwnerPassword.TabIndex = 11;
            // 
            // tipUserPassword
            // 
            this.tipUserPassword.EditValue = global::AllaRa.Properties.Resources.Info;
            this.tipUserPassword.Location = new System.Drawing.Point(155, 10);
            this.tipUserPassword.Name = "tipUserPassword";
            this.tipUserPassword.Properties.AllowFocused = false;
            this.tipUserPassword.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tipUserPassword.Properties.Appearance.Options.UseBackColor = true;
            this.tipUserPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tipUserPassword.Size = new System.Drawing.Size(24, 24);
            toolTipItem3.Text = "This password will be required for recipients to open the documents.\r\nIt also let" +
                "s you change the default documents\' permissions.";
            superToolTip3.Items.Add(toolTipItem3);
            this.tipUserPassword.SuperTip = superToolTip3;
            this.tipUserPassword.TabIndex = 8;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(408, 264);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(489, 264);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            // 
            // ProtectedDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(576, 299);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtUserPassword);
            this.Controls.Add(this.tipOwnerPassword);
            this.Controls.Add(this.lblUserPassword);
            this.Controls.Add(this.tipUserPassword);
            this.Controls.Add(this.lblOwnerPassword);
            this.Controls.Add(this.grpRestrictions);
            this.Controls.Add(this.txtOwnerPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProtectedDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password Protected PDF - Setup";
            this.Load += new System.EventHandler(this.SecurityDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRestrictions)).EndInit();
            this.grpRestrictions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tipRestrictions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radContentAccessible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCopy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radAssemble.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radFillForms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radChange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOwnerPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipOwnerPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tipUserPassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code 

        #region Private Fields (24) 

        /// <summary>
        /// Designer-created controls. Each rad group lists "Not Allowed" at index 0. radPrint has
        /// three items and the rest have two, which matches the index logic in Allowed.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtUserPassword;
        private DevExpress.XtraEditors.PictureEdit tipOwnerPassword;
        private DevExpress.XtraEditors.LabelControl lblUserPassword;
        private DevExpress.XtraEditors.PictureEdit tipUserPassword;
        private DevExpress.XtraEditors.LabelControl lblOwnerPassword;
        private DevExpress.XtraEditors.GroupControl grpRestrictions;
        private DevExpress.XtraEditors.PictureEdit tipRestrictions;
        private DevExpress.XtraEditors.RadioGroup radContentAccessible;
        private DevExpress.XtraEditors.LabelControl lblContentAccessible;
        private DevExpress.XtraEditors.RadioGroup radCopy;
        private DevExpress.XtraEditors.LabelControl lblCopy;
        private DevExpress.XtraEditors.RadioGroup radAssemble;
        private DevExpress.XtraEditors.LabelControl lblAssemble;
        private DevExpress.XtraEditors.RadioGroup radFillForms;
        private DevExpress.XtraEditors.LabelControl lblFillForms;
        private DevExpress.XtraEditors.RadioGroup radComment;
        private DevExpress.XtraEditors.LabelControl lblComment;
        private DevExpress.XtraEditors.RadioGroup radChange;
        private DevExpress.XtraEditors.LabelControl lblChange;
        private DevExpress.XtraEditors.RadioGroup radPrint;
        private DevExpress.XtraEditors.LabelControl lblPrint;
        private DevExpress.XtraEditors.TextEdit txtOwnerPassword;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        #endregion Private Fields 
    }

}
