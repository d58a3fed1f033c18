/*
 * A DevExpress form that edits delimited-text export settings: extension, encoding, field
 * delimiter, quoting, header line, and either standard values or a user-defined field mapping. The
 * caller sets the internal properties before showing the form and reads them back after OK, and
 * each property converts between a control's state and a setting value. The constructor builds the
 * mapping rows and the value choices from the index field names. OK is refused while the delimiter
 * contains a double quote.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace AllaRa.CB_Exporter.Index.Document.TXT
{
    public partial class SetupDialog : DevExpress.XtraEditors.XtraForm
    {
        internal string Extension
        {
            get
            {
                // Adds back the dot the setter removes, e.g. " csv " gives ".csv".
                return "." + lstExtension.Text.Trim();
            }
            set
            {
                // Drops the first character, which is expected to be the dot, e.g. ".TXT" shows
                // "TXT". The value must not be empty, because Substring(1) throws on an empty
                // string.
                lstExtension.Text = value.Substring(1);
            }
        }

        internal GALRANIA.Common.TxtDoc.Encoding Encoding
        {
            get
            {
                // The radio position is cast directly: 0 ASCII, 1 UTF-8, 2 UTF-16, in the
                // designer's item order.
                return (GALRANIA.Common.TxtDoc.Encoding)radEncoding.SelectedIndex;
            }
            set
            {
                radEncoding.SelectedIndex = (int)value;
            }
        }

        internal string Delimiter
        {
            get
            {
                // Trims first, then turns the "{Tab}" placeholder into a real tab, e.g. " {Tab} "
                // gives "\t".
                return lstDelimiter.Text.Trim().Replace("{Tab}", "\t");
            }
            set
            {
                lstDelimiter.Text = value.Replace("\t", "{Tab}");
            }
        }

        internal bool Quote
        {
            get
            {
                return chkQuote.Checked;
            }
            set
            {
                chkQuote.Checked = value;
            }
        }

        internal bool Header
        {
            get
            {
                return chkHeader.Checked;
            }
            set
            {
                chkHeader.Checked = value;
            }
        }

        internal bool Standard
        {
            get
            {
                // The first radio item, "Standard", means true.
                return 0 == radValues.SelectedIndex;
            }
            set
            {
                radValues.SelectedIndex = value ? 0 : 1;
            }
        }

        internal List<string> Fields
        {
            get
            {
                List<string> result = new List<string>();

                // Rows are read in order and blank entries are skipped, so the result is
                // compacted: rows "A", "", "B" give ["A", "B"].
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in lstMapping.Nodes)
                {
                    string value = node.GetValue(colValue).ToString();
                    if (!string.IsNullOrEmpty(value))
                    {
                        result.Add(value);
                    }
                }

                return result;
            }
            set
            {
                // Fills rows from the top up to the shorter of the two counts; extra values are
                // ignored and any remaining rows keep their content.
                for (int index = 0; index < lstMapping.Nodes.Count && index < value.Count; index++)
                {
                    lstMapping.Nodes[index].SetValue(colValue, value[index]);
                }
            }
        }

        #region Construction, Destruction
        public SetupDialog(System.Collections.ICollection indexFields)
        {
            InitializeComponent();

            // Removes the designer's placeholder nodes before building the real rows.
            lstMapping.Nodes.Clear();
            // Rows are numbered from 1, and there are two more rows than index fields: three
            // fields give rows 1 to 5.
            for (int i = 1; i <= indexFields.Count + 2; i++)
            {
                lstMapping.AppendNode(new object[] { i, string.Empty }, -1);
            }

            var lstExpressFieldNames = new List<string>();

            // The empty entry lets a row be cleared, and the Fields getter skips it.
            lstExpressFieldNames.Add(string.Empty);
            lstExpressFieldNames.Add("Document image file name");
            lstExpressFieldNames.Add("Document page count");
            foreach (string indexField in indexFields)
            {
                // A name already in the list, whether a standard value, the empty entry or an
                // earlier field, is reported and not added.
                if (-1 != lstExpressFieldNames.IndexOf(indexField))
                {
                    XtraMessageBox.Show(string.Format("Index field name '{0}' is conflicting with a standard value.\r\nPlease rename it.", indexField), this.Text);
                }
                else
                {
                    lstExpressFieldNames.Add(indexField);
                }
            }

            lstExpressIndexField.Items.AddRange(lstExpressFieldNames);
        }
        #endregion

        #region Event Handling
        #region SetupDialog.Load
        private void SetupDialog_Load(object sender, EventArgs e)
        {
            // The form can grow up to the primary screen size but not shrink below its designed
            // size.
            this.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            this.MinimumSize = new Size(base.Size.Width, base.Size.Height);

            this.lstExtension.Properties.Items.Add("CSV");
            this.lstExtension.Properties.Items.Add("TXT");
            this.lstExtension.Properties.Items.Add("DAT");

            this.lstDelimiter.Properties.Items.Add(",");
            this.lstDelimiter.Properties.Items.Add(";");
            this.lstDelimiter.Properties.Items.Add("{Tab}");
        }
        #endregion

        #region btnOK.Click
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Keeps the modal form open unless validation passes.
            this.DialogResult = DialogResult.None;

            // A delimiter containing a double quote would clash with values wrapped in double
            // quotes.
            if (this.Delimiter.Contains("\""))
            {
                this.lstDelimiter.Focus();
                XtraMessageBox.Show("The delimiter may not include a double-quote.");
                return;
            }

            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region radValues.SelectedIndexChanged
        private void radValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The mapping can be edited only when "User defined" is selected.
            this.lstMapping.Enabled = radValues.SelectedIndex != 0;
        }
        #endregion
        #endregion
    }
}
