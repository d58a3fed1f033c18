/*
 * Dialog for choosing a file extension and a text encoding; when the form loads, it offers XML and
 * DAT in the extension list.
 */
using System;

namespace AllaRa.CB_Exporter.Index.BatchHeader.XML
{
    public partial class SetupDialog : DevExpress.XtraEditors.XtraForm
    {
        public SetupDialog()
        {
            InitializeComponent();
        }

        private void SetupDialog_Load( object sender, EventArgs e )
        {
            lstExtension.Properties.Items.Add( "XML" );
            lstExtension.Properties.Items.Add( "DAT" );
        }
    }
}
