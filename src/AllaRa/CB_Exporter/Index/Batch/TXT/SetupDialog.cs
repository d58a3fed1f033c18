/*
 * Settings editor for the text index exporter. The constructor fills the mapping list with one row
 * per possible column and sets the choices for each row; the caller then sets the properties,
 * shows the dialog, and reads the properties back on OK. The properties translate between control
 * states and the exporter's stored values, such as the dotted extension and the tab placeholder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using GALRANIA.Common;

namespace AllaRa.CB_Exporter.Index.Batch.TXT
{
    public partial class SetupDialog : XtraForm
    {
        #region Control Setup

        public SetupDialog(ICollection indexFields)
        {
            InitializeComponent();

            lstMapping.Nodes.Clear();
            // One row per index field plus two, numbered from 1, so every standard value and every
            // index field can have its own column.
            for (int i = 1; i <= indexFields.Count + 2; i++)
                lstMapping.AppendNode(new object[] { i, string.Empty }, -1);

            var fields = new List<string>();
            fields.Add(string.Empty);
            fields.Add("Document image file name");
            fields.Add("Document page count");
            // A name already among the choices, such as one equal to a standard value, is not
            // added and a message is shown; the empty first choice lets a row stay unused.
            foreach (string field in indexFields)
                if (-1 != fields.IndexOf(field))
                    XtraMessageBox.Show(string.Format("Index field name '{0}' is conflicting with a standard value.\r\nPlease rename it.", field), this.Text);
                else fields.Add(field);
            lstExpressIndexField.Items.AddRange(fields);
        }

        private void SetupDialog_Load(object sender, EventArgs e)
        {
            // The width may grow up to the screen width, but the height stays fixed.
            MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Size.Height);
            MinimumSize = new Size(Size.Width, Size.Height);
            lstExtension.Properties.Items.Add("CSV");
            lstExtension.Properties.Items.Add("TXT");
            lstExtension.Properties.Items.Add("DAT");
            lstDelimiter.Properties.Items.Add(",");
            lstDelimiter.Properties.Items.Add(";");
            lstDelimiter.Properties.Items.Add("{Tab}");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // None keeps the form open while the delimiter is rejected; only the OK set at the end
            // closes it.
            DialogResult = DialogResult.None;
            if (this.Delimiter.Contains("\""))
            {
                this.lstDelimiter.Focus();
                XtraMessageBox.Show("The delimiter may not include a double-quote.");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void radValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The mapping list can be edited only while User defined is selected.
            lstMapping.Enabled = radValues.SelectedIndex != 0;
        }

        #endregion

        #region Dialog Properties Specific for CSV Exporter

        internal string Extension
        {
            get { return "." + lstExtension.Text.Trim(); }
            // The setter drops the first character, so it expects a stored value with a leading
            // dot.
            set { lstExtension.Text = value.Substring(1); }
        }

        internal TxtDoc.Encoding Encoding
        {
            // The enum's integer value is used as the radio position, in the item order ASCII,
            // UTF-8, UTF-16.
            get { return (TxtDoc.Encoding)radEncoding.SelectedIndex; }
            set { radEncoding.SelectedIndex = (int)value; }
        }

        internal string Delimiter
        {
            // The {Tab} placeholder shown in the combo becomes a real tab character, and the
            // setter turns it back.
            get { return lstDelimiter.Text.Trim().Replace("{Tab}", "\t"); }
            set { lstDelimiter.Text = value.Replace("\t", "{Tab}"); }
        }

        internal bool Quote { get { return chkQuote.Checked; } set { chkQuote.Checked = value; } }

        internal bool Header { get { return chkHeader.Checked; } set { chkHeader.Checked = value; } }

        internal bool Standard { get { return 0 == radValues.SelectedIndex; } set { radValues.SelectedIndex = value ? 0 : 1; } }

        internal List<string> Fields
        {
            get
            {
                // Rows with an empty choice are skipped and later columns move up; e.g. rows
                // [name, empty, page count] give two fields.
                var fields = new List<string>();
                foreach (var node in lstMapping.Nodes)
                {
                    var item = ((TreeListNode)node).GetValue(colValue).ToString();
                    if (!string.IsNullOrEmpty(item))
                        fields.Add(item);
                }
                return fields;
            }
            set
            {
                // Fills rows in order up to the shorter of row count and list length; any
                // remaining rows keep their empty value.
                for (int i = 0; i < lstMapping.Nodes.Count && i < value.Count; i++)
                    lstMapping.Nodes[i].SetValue(colValue, value[i]);
            }
        }

        #endregion
    }
}
