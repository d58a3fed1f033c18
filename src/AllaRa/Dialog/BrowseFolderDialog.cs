/*
 * Shows a host's folder tree and lets the user pick one folder. The Load event only starts a
 * timer. The timer's tick adds the root, then walks the preset folder path one segment at a time,
 * focusing and expanding each matching node. Subfolders are fetched from the host each time a node
 * is about to expand.
 */
namespace AllaRa.Dialog {
  using System.Windows.Forms;
  using System.Drawing;
  using GALRANIA.Common;
  using DevExpress.XtraEditors;

  public partial class BrowseFolderDialog : XtraForm {
    private readonly Destination.IDestination m_Host;
    private string m_Folder;

    internal string Folder {
      get {
        // Reads the focused node's folder path rather than the value set, so the setter only seeds
        // the first selection; empty when nothing is focused.
        return lstFolders.FocusedNode != null ? ((Destination.Folder)lstFolders.FocusedNode.Tag).Path : string.Empty;
      }
      set {
        m_Folder = value;
      }
    }

    internal BrowseFolderDialog(Destination.IDestination host) {
      m_Host = host;
      InitializeComponent();
    }

    private void BrowseFolderDialog_Load(object sender, System.EventArgs e) {
      timerLoad.Enabled = true;
    }

    private void timerLoad_Tick(object sender, System.EventArgs e) {
      // Turned off first so the tree loads only once.
      timerLoad.Enabled = false;
      using (new WaitCursor(this)) {
        // The current size becomes the minimum, so the dialog can grow but never shrink.
        MinimumSize = new Size(Size.Width, Size.Height);
        lstFolders.Nodes.Clear();
        var root = new Destination.Folder(m_Host.GetRoot(), string.Empty);
        if (string.IsNullOrEmpty(m_Folder)) {
          m_Folder = root.Path;
        }
        var node = lstFolders.AppendNode(new object[] { root.Name }, (int)lstFolders.RootValue, root);
        // Expanding the root fires BeforeExpand, which fills its children before the path walk
        // searches them.
        if (0 < m_Host.GetFolders((Destination.Folder)node.Tag).Count) {
          node.HasChildren = true;
          node.Expanded = true;
        }
        var parent = node;
        // Relative path below the root, e.g. root "/a" and "/a/b/c" give "b/c", walked as "b" then
        // "c"; "/ab" is not below "/a".
        var path = ((m_Folder + "/").StartsWith(root.Path.TrimEnd('/') + "/") ? m_Folder : root.Path).Substring(root.Path.TrimEnd('/').Length).Trim(new char[] { '/' });
        foreach (var part in path.Split(new char[] { '/' })) {
          var found = false;
          foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in parent.Nodes) {
            if (((Destination.Folder)child.Tag).Name == part) {
              parent = child;
              found = true;
              break;
            }
          }
          // The walk stops at the first segment with no matching child, leaving the deepest match
          // focused.
          if (found == false) {
            return;
          }
          lstFolders.FocusedNode = parent;
          lstFolders.Update();
          parent.Expanded = true;
        }
      }
    }

    private void lstFolders_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e) {
      using (new WaitCursor(this)) {
        // Clearing first means a node expanded again is refilled from the host rather than gaining
        // duplicates.
        e.Node.Nodes.Clear();
        foreach (var folder in m_Host.GetFolders((Destination.Folder)e.Node.Tag)) {
          // Each child is marked expandable without asking the host; its real subfolders load when
          // it expands.
          lstFolders.AppendNode(new object[] { folder.Name }, e.Node, folder).HasChildren = true;
        }
      }
    }
  }
}
