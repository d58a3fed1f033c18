/*
 * Modal form for a custom export: file extension, encoding and a content template. Every edit
 * checks the template by evaluating it with fixed sample arguments and the "@"-prefixed field
 * names, and the text turns red on failure. The OK handler keeps the form open while reading
 * Content throws. A popup menu built from the index field names inserts items into the template.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using Kofax.Eclipse.Base;

using GALRANIA.Common;

namespace AllaRa.CB_Exporter.Index.Document.Custom
{
	public class SetupDialog : XtraForm
	{
		private readonly List<string> m_IndexFieldNames;
		private readonly List<string> m_IndexFieldValues;

		#region Construction

		public SetupDialog(ICollection indexFields)
		{
			InitializeComponent();
			
			m_IndexFieldNames = new List<string>();
			m_IndexFieldValues = new List<string>();
			foreach (string field in indexFields) 
			{
				m_IndexFieldNames.Add(field);
				m_IndexFieldValues.Add("@" + field);
			}

			// Links are forced on the bar manager before UpdateMenu fills the popup from the field
			// names.
			barManagerForPopupMenu.ForceLinkCreate();
			EvaluateDocumentContent.Instance.UpdateMenu(popupMenuDocumentContent, 
				popupMenuDocumentContent_ItemClick,
				m_IndexFieldNames);
		}

		#endregion

		#region Misc

		internal string Extension
		{
			get
			{
				return "." + lstExtension.Text.Trim();
			}
			set
			{
				// The setter drops the first character, expected to be the dot, so ".CSV" shows as
				// "CSV"; null or an empty string throws.
				lstExtension.Text = value.Substring(1);
			}
		}
		
		internal TxtCustomDoc.Encoding Encoding
		{
			get
			{
				return (TxtCustomDoc.Encoding)radEncoding.SelectedIndex;
			}
			set
			{
				// Radio order is 0 "ASCII", 1 "UTF-8", 2 "UTF-16 / Unicode", matched to the enum
				// by this cast.
				radEncoding.SelectedIndex = (int)value;
			}
		}

		internal string Content
		{
			get
			{
				// Before Normalize, a marker goes between each pair of adjacent tags, so "<A><B>"
				// becomes "<A>", marker, "<B>". The setter strips the marker after Localize, so a
				// round trip shows the text without it.
				return EvaluateDocumentContent.Instance.Normalize(txtContent.Text.Replace("><", ">{çàùNothing}<"));
			}
			set
			{
				txtContent.Text = EvaluateDocumentContent.Instance.Localize(value).Replace("{çàùNothing}", "");
			}
		}

		#endregion

		#region UI

		private void SetupDialog_Load(object sender, EventArgs e)
		{
			// The maximum size is the primary screen's bounds and the minimum is the size at load,
			// so the form can grow but never shrink below its initial layout.
			this.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
			this.MinimumSize = new Size(this.Size.Width, this.Size.Height);

			lstExtension.Properties.Items.Add("CSV");
			lstExtension.Properties.Items.Add("TXT");
			lstExtension.Properties.Items.Add("XML");
			lstExtension.Properties.Items.Add("DAT");
		}

		private void txtContent_EditValueChanged(object sender, EventArgs e)
		{
			ValidateContent();
		}

		/// <summary>
		/// A throw from Content or from Evaluate marks the template red. Success copies the
		/// extension box's colour back, undoing an earlier red.
		/// </summary>
		private void ValidateContent()
		{
			try
			{
				EvaluateDocumentContent.Instance.Evaluate(this.Content,
					"Batch001", DateTime.Now, "Document Image File Name", "Document Image File Name",
					12345, 456, m_IndexFieldValues);
				txtContent.Properties.Appearance.ForeColor = lstExtension.Properties.Appearance.ForeColor;
			}
			catch (Exception)
			{
				txtContent.Properties.Appearance.ForeColor = Color.Red;
			}
		}

		private void btnContent_Click(object sender, EventArgs e)
		{
			Point p = btnContent.Location;
			// Offsetting by the button's height opens the menu just below it. A button at (664,
			// 115) with height 23 gives client point (664, 138), which is then converted to screen
			// coordinates.
			p.Offset(0, btnContent.Height);
			popupMenuDocumentContent.ShowPopup(this.PointToScreen(p));
		}

		private void popupMenuDocumentContent_ItemClick(object sender, ItemClickEventArgs e)
		{
			EvaluateTextCau.UpdateText(txtContent, e.Item);
		}

		#endregion

		#region OK

		/// <summary>
		/// btnOK has no DialogResult of its own, so the form closes only when this handler sets OK.
		/// Setting None first keeps the form open when the check fails.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.None;
			try
			{
				try
				{
					// Reading the property is the check, since a throw from its getter lands in
					// the catch below.
					string doc_Content = this.Content;
				}
				catch (Exception)
				{
					txtContent.Focus();
					throw new Exception("Invalid Content");
				}

				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, this.Text);
			}
		}

		#endregion
	
		#region Dispose
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Designer

		#region Controls

		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.MemoEdit txtContent;
		private DevExpress.XtraEditors.LabelControl lblContent;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.ComboBoxEdit lstExtension;
		private DevExpress.XtraEditors.LabelControl lblExtension;
		private DevExpress.XtraEditors.LabelControl lblEncoding;
		private DevExpress.XtraEditors.RadioGroup radEncoding;
		private DevExpress.XtraEditors.SimpleButton btnContent;
		private DevExpress.XtraBars.PopupMenu popupMenuDocumentContent;
		private DevExpress.XtraBars.BarManager barManagerForPopupMenu;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.Utils.ToolTipController toolTipControllerForPopupMenu;

		#endregion

		#region InitializeComponent

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDialog));
			this.txtContent = new DevExpress.XtraEditors.MemoEdit();
			this.lblContent = new DevExpress.XtraEditors.LabelControl();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lstExtension = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblExtension = new DevExpress.XtraEditors.LabelControl();
			this.lblEncoding = new DevExpress.XtraEditors.LabelControl();
			this.radEncoding = new DevExpress.XtraEditors.RadioGroup();
			this.btnContent = new DevExpress.XtraEditors.SimpleButton();
			this.popupMenuDocumentContent = new DevExpress.XtraBars.PopupMenu(this.components);
			this.barManagerForPopupMenu = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.toolTipControllerForPopupMenu = new DevExpress.Utils.ToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.txtContent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstExtension.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radEncoding.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuDocumentContent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManagerForPopupMenu)).BeginInit();
			this.SuspendLayout();
			// 
			// txtContent
			// 
			this.txtContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtContent.Location = new System.Drawing.Point(100, 116);
			this.txtContent.Name = "txtContent";
			this.txtContent.Size = new System.Drawing.Size(558, 363);
			this.txtContent.TabIndex = 5;
			this.txtContent.EditValueChanged += new System.EventHandler(this.txtContent_EditValueChanged);
			// 
			// lblContent
			// 
			this.lblContent.Location = new System.Drawing.Point(12, 119);
			this.lblContent.Name = "lblContent";
			this.lblContent.Size = new System.Drawing.Size(43, 13);
			this.lblContent.TabIndex = 4;
			this.lblContent.Text = "&Content:";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(583, 491);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(664, 491);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			// 
			// lstExtension
			// 
			this.lstExtension.Location = new System.Drawing.Point(100, 12);
			this.lstExtension.Name = "lstExtension";
			this.lstExtension.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lstExtension.Size = new System.Drawing.Size(70, 20);
			this.lstExtension.TabIndex = 1;
			// 
			// lblExtension
			// 
			this.lblExtension.Location = new System.Drawing.Point(12, 15);
			this.lblExtension.Name = "lblExtension";
			this.lblExtension.Size = new System.Drawing.Size(70, 13);
			this.lblExtension.TabIndex = 0;
			this.lblExtension.Text = "File e&xtension:";
			// 
			// lblEncoding
			// 
			this.lblEncoding.Location = new System.Drawing.Point(12, 41);
			this.lblEncoding.Name = "lblEncoding";
			this.lblEncoding.Size = new System.Drawing.Size(47, 13);
			this.lblEncoding.TabIndex = 2;
			this.lblEncoding.Text = "&Encoding:";
			// 
			// radEncoding
			// 
			this.radEncoding.Location = new System.Drawing.Point(95, 31);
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
			// btnContent
			// 
			this.btnContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnContent.Location = new System.Drawing.Point(664, 115);
			this.btnContent.Name = "btnContent";
			this.btnContent.Size = new System.Drawing.Size(75, 23);
			this.btnContent.TabIndex = 6;
			this.btnContent.Text = "&Setup...";
			this.btnContent.Click += new System.EventHandler(this.btnContent_Click);
			// 
			// popupMenuDocumentContent
			// 
			this.popupMenuDocumentContent.Manager = this.barManagerForPopupMenu;
			this.popupMenuDocumentContent.Name = "popupMenuDocumentContent";
			// 
			// barManagerForPopupMenu
			// 
			this.barManagerForPopupMenu.DockControls.Add(this.barDockControlTop);
			this.barManagerForPopupMenu.DockControls.Add(this.barDockControlBottom);
			this.barManagerForPopupMenu.DockControls.Add(this.barDockControlLeft);
			this.barManagerForPopupMenu.DockControls.Add(this.barDockControlRight);
			this.barManagerForPopupMenu.Form = this;
			this.barManagerForPopupMenu.MaxItemId = 0;
			this.barManagerForPopupMenu.ToolTipController = this.toolTipControllerForPopupMenu;
			// 
			// toolTipControllerForPopupMenu
			// 
			this.toolTipControllerForPopupMenu.AutoPopDelay = 20000;
			// 
			// SetupDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(751, 526);
			this.Controls.Add(this.btnContent);
			this.Controls.Add(this.txtContent);
			this.Controls.Add(this.lblContent);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lstExtension);
			this.Controls.Add(this.lblExtension);
			this.Controls.Add(this.lblEncoding);
			this.Controls.Add(this.radEncoding);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "SetupDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Custom Setup";
			this.Load += new System.EventHandler(this.SetupDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtContent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstExtension.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radEncoding.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuDocumentContent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManagerForPopupMenu)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion
		
		#endregion
	}
}
