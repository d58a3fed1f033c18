/*
 * Text setup dialog. Its constructor labels the three encoding radio items with the descriptions
 * of the matching Encoding values.
 */
using System;
using System.Windows.Forms;

using GALRANIA.Common;
using static GALRANIA.Common.TxtDoc;

namespace AllaRa.CB_Exporter.Index.Text.TXT
{
    public partial class SetupDialog : DevExpress.XtraEditors.XtraForm
    {
        public SetupDialog()
        {
            InitializeComponent();

            // Each item is chosen by the GetHashCode value of an Encoding member, so the radio
            // item order must follow those values.
            radEncoding.Properties.Items[(int)Encoding.ASCII.GetHashCode()].Description = Encoding.ASCII.GetDescription();
            radEncoding.Properties.Items[(int)Encoding.UTF8   .GetHashCode()].Description = Encoding.UTF8   .GetDescription();
            radEncoding.Properties.Items[(int)Encoding.UTF16  .GetHashCode()].Description = Encoding.UTF16  .GetDescription();
        }
    }
}
