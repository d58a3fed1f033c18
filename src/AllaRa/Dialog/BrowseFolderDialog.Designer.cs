namespace AllaRa.Dialog {
  using System.Windows.Forms;
  using DevExpress.XtraTreeList.Columns;

  partial class BrowseFolderDialog {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.colFolder = new TreeListColumn();
      this.btnOK = new DevExpress.XtraEditors.SimpleButton();
      this.lstFolders = new DevExpress.XtraTreeList.TreeList();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.timerLoad = new Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.lstFolders)).BeginInit();
      this.SuspendLayout();
      // 
      // colFolder
      // 
      this.colFolder.Caption = "Folder";
      this.colFolder.FieldName = "Folder";
      this.colFolder.Name = "colFolder";
      this.colFolder.OptionsColumn.AllowEdit = false;
      this.colFolder.OptionsColumn.AllowFocus = false;
      this.colFolder.OptionsColumn.AllowMove = false;
      this.colFolder.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.colFolder.OptionsColumn.ReadOnly = true;
      this.colFolder.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
      this.colFolder.Visible = true;
      this.colFolder.VisibleIndex = 0;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.btnOK.DialogResult = DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(148, 385);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 1;
      this.btnOK.Text = "OK";
      // 
      // lstFolders
      // 
      this.lstFolders.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                  | AnchorStyles.Left)
                  | AnchorStyles.Right)));
      this.lstFolders.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colFolder});
      this.lstFolders.Location = new System.Drawing.Point(12, 12);
      this.lstFolders.Name = "lstFolders";
      this.lstFolders.OptionsView.ShowIndicator = false;
      this.lstFolders.Size = new System.Drawing.Size(292, 361);
      this.lstFolders.TabIndex = 0;
      this.lstFolders.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.lstFolders_BeforeExpand);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(229, 385);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "Cancel";
      // 
      // timerLoad
      // 
      this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
      // 
      // BrowseFolderDialog
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(316, 420);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lstFolders);
      this.Controls.Add(this.btnCancel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BrowseFolderDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Select the Destination Folder";
      this.Load += new System.EventHandler(this.BrowseFolderDialog_Load);
      ((System.ComponentModel.ISupportInitialize)(this.lstFolders)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private TreeListColumn colFolder;
    private DevExpress.XtraEditors.SimpleButton btnOK;
    private DevExpress.XtraTreeList.TreeList lstFolders;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private Timer timerLoad;
  }
}
