// Replacement of DevExpress over WinForms: DevExpress.XtraTab, a System.Windows.Forms.TabControl.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab {
    public class XtraTabControl : TabControl, ISupportInitialize {
        private XtraTabPage m_Pending;

        /// <summary>A page chosen before it is added gets selected when it is added.</summary>
        public XtraTabPage SelectedTabPage {
            get { return SelectedTab as XtraTabPage; }
            set {
                if (TabPages.Contains(value)) SelectedTab = value;
                else m_Pending = value;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e) {
            base.OnControlAdded(e);
            if (e.Control == m_Pending) {
                m_Pending = null;
                SelectedTab = (TabPage)e.Control;
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class XtraTabPage : TabPage {
        private bool m_PageVisible = true;
        private TabControl m_HiddenFrom;

        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }

        /// <summary>False takes the page off its tab control; true puts it back.</summary>
        public bool PageVisible {
            get { return m_PageVisible; }
            set {
                if (value == m_PageVisible) return;
                m_PageVisible = value;
                var tabControl = Parent as TabControl;
                if (!value && tabControl != null) {
                    m_HiddenFrom = tabControl;
                    // Unlike DevExpress, which keeps a hidden page in TabPages and only hides its
                    // tab, this stub removes the page, so counts and indexes shift, and showing it
                    // again adds it at the end.
                    tabControl.TabPages.Remove(this);
                } else if (value && m_HiddenFrom != null) {
                    m_HiddenFrom.TabPages.Add(this);
                    m_HiddenFrom = null;
                }
            }
        }
    }
}
