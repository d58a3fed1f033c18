// Replacement of DevExpress over WinForms: DevExpress.XtraBars, popup menus shown as
// System.Windows.Forms.ContextMenuStrip; the bar manager reports the highlighted menu item.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars {
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);

    public class HighlightedLinkChangedEventArgs : EventArgs {
        public HighlightedLinkChangedEventArgs(BarItemLink link, BarItemLink prevLink) { Link = link; PrevLink = prevLink; }
        /// <summary>The highlighted link, null when none is.</summary>
        public BarItemLink Link { get; private set; }
        public BarItemLink PrevLink { get; private set; }
    }

    /// <summary>An empty control (menus are the only bars here).</summary>
    public class BarDockControl : Control {
        public BarDockControl() { Size = Size.Empty; TabStop = false; }
    }

    public class BarItems : Collection<BarItem> {
        private readonly BarManager m_Manager;
        internal BarItems(BarManager manager) { m_Manager = manager; }
        public void AddRange(BarItem[] items) { foreach (var item in items) Add(item); }
        protected override void InsertItem(int index, BarItem item) { item.Manager = m_Manager; base.InsertItem(index, item); }
    }

    public class BarManager : Component, ISupportInitialize {
        private BarItemLink m_Highlighted;

        public BarManager() {
            DockControls = new Collection<BarDockControl>();
            Items = new BarItems(this);
        }

        public BarManager(IContainer container) : this() { container.Add(this); }

        public Control Form { get; set; }
        public Collection<BarDockControl> DockControls { get; private set; }
        public BarItems Items { get; private set; }
        public int MaxItemId { get; set; }
        public ToolTipController ToolTipController { get; set; }

        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

        public ToolTipController GetToolTipController() { return ToolTipController ?? ToolTipController.DefaultController; }

        /// <summary>Nothing to do: menus build their items each time they are shown.</summary>
        public void ForceLinkCreate() { }

        /// <summary>Called when the mouse enters (link) or leaves (null) a menu item.</summary>
        internal void Highlight(BarItemLink link, ToolStripItem menuItem) {
            if (link == m_Highlighted) return;
            var previous = m_Highlighted;
            m_Highlighted = link;
            GetToolTipController().HintAnchor = menuItem;
            GetToolTipController().HintForm = Form == null ? null : Form.FindForm();
            HighlightedLinkChanged?.Invoke(this, new HighlightedLinkChangedEventArgs(link, previous));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A menu command; Caption and Enabled act on the menu items that show it.</summary>
    public class BarItem : Component {
        private readonly List<ToolStripMenuItem> m_Shown = new List<ToolStripMenuItem>();
        private string m_Caption = string.Empty;
        private bool m_Enabled = true;

        internal BarManager Manager { get; set; }

        public string Caption {
            get { return m_Caption; }
            set { m_Caption = value; foreach (var item in m_Shown) item.Text = value; }
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }

        public bool Enabled {
            get { return m_Enabled; }
            set { m_Enabled = value; foreach (var item in m_Shown) item.Enabled = value; }
        }

        public event ItemClickEventHandler ItemClick;

        internal virtual ToolStripMenuItem CreateMenuItem(BarItemLink link, BarManager manager) {
            var menuItem = new ToolStripMenuItem(m_Caption) { Enabled = m_Enabled };
            menuItem.Click += (s, e) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
            if (manager != null) {
                menuItem.MouseEnter += (s, e) => manager.Highlight(link, menuItem);
                menuItem.MouseLeave += (s, e) => manager.Highlight(null, null);
            }
            menuItem.Disposed += (s, e) => m_Shown.Remove(menuItem);
            m_Shown.Add(menuItem);
            return menuItem;
        }
    }

    public class BarButtonItem : BarItem {
        public BarButtonItem() { }

        public BarButtonItem(BarManager manager, string caption) {
            Caption = caption;
            if (manager != null) manager.Items.Add(this);
        }
    }

    /// <summary>A submenu holding its own links.</summary>
    public class BarSubItem : BarItem {
        public BarSubItem(BarManager manager, string caption) {
            Caption = caption;
            ItemLinks = new BarItemLinkCollection();
            if (manager != null) manager.Items.Add(this);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        internal override ToolStripMenuItem CreateMenuItem(BarItemLink link, BarManager manager) {
            var menuItem = base.CreateMenuItem(link, manager);
            ItemLinks.Fill(menuItem.DropDownItems, manager);
            return menuItem;
        }
    }

    public class BarItemLink {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; private set; }
        internal bool BeginGroup { get; private set; }
        /// <summary>True: every link here belongs to a popup menu or a submenu.</summary>
        public bool IsLinkInMenu { get { return true; } }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink> {
        private readonly List<BarItemLink> m_Links = new List<BarItemLink>();

        public BarItemLink Add(BarItem item) { return Add(item, false); }

        public BarItemLink Add(BarItem item, bool beginGroup) {
            var link = new BarItemLink(item, beginGroup);
            m_Links.Add(link);
            return link;
        }

        /// <summary>Adds a menu item per link, with a separator before each group.</summary>
        internal void Fill(ToolStripItemCollection items, BarManager manager) {
            foreach (var link in m_Links) {
                if (link.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(link.Item.CreateMenuItem(link, manager));
            }
        }

        public IEnumerator<BarItemLink> GetEnumerator() { return m_Links.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class LinkPersistInfo {
        public LinkPersistInfo(BarItem item) { Item = item; }
        internal BarItem Item { get; private set; }
    }

    public class LinksInfo {
        private readonly BarItemLinkCollection m_Links;
        internal LinksInfo(BarItemLinkCollection links) { m_Links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var info in infos) m_Links.Add(info.Item); }
    }

    /// <summary>A context menu built from its links each time it is shown.</summary>
    public class PopupMenu : Component, ISupportInitialize {
        private ContextMenuStrip m_Strip;

        public PopupMenu() {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public PopupMenu(IContainer container) : this() { container.Add(this); }

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }

        public event CancelEventHandler BeforePopup;

        public void ShowPopup(Point screenPoint) {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel) return;
            if (m_Strip != null) m_Strip.Dispose();
            m_Strip = new ContextMenuStrip();
            ItemLinks.Fill(m_Strip.Items, Manager);
            var manager = Manager;
            if (manager != null) m_Strip.Closed += (s, a) => manager.Highlight(null, null);
            m_Strip.Show(screenPoint);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && m_Strip != null) m_Strip.Dispose();
            base.Dispose(disposing);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
