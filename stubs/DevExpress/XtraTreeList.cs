// Replacement of DevExpress over WinForms: DevExpress.XtraTreeList (.Columns, .Nodes, .Data), a tree of
// nodes with columns, shown in a System.Windows.Forms.DataGridView with one row per visible node; a
// column with a combo editor is edited through a WinForms ComboBox laid over the clicked cell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Data {
    /// <summary>
    /// This stub has only two of the DevExpress values; Integer, Decimal, DateTime, Boolean and
    /// Object are missing.
    /// </summary>
    public enum UnboundColumnType { Bound, String }
}

namespace DevExpress.XtraTreeList.Columns {
    public class TreeListOptionsColumn {
        public TreeListOptionsColumn() { AllowEdit = AllowFocus = AllowMove = AllowMoveToCustomizationForm = true; }
        public bool AllowEdit { get; set; }
        /// <summary>
        /// Nothing in this stub reads AllowFocus, so the column's cells can still become the
        /// current cell; in DevExpress a column with AllowFocus false cannot be focused.
        /// </summary>
        public bool AllowFocus { get; set; }
        /// <summary>Columns can't be moved by the user here anyway.</summary>
        public bool AllowMove { get; set; }
        public bool AllowMoveToCustomizationForm { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class TreeListColumn : Component {
        public TreeListColumn() {
            Caption = string.Empty;
            VisibleIndex = -1;
            Width = 75;
            MinWidth = 20;
            OptionsColumn = new TreeListOptionsColumn();
        }

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// In DevExpress, Visible and VisibleIndex are linked: an index of -1 hides the column. In
        /// this stub they are separate. Only Visible decides whether RebuildColumns shows the
        /// column, and VisibleIndex only sets the order.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        /// <summary>Columns share the tree's width in proportion to their widths.</summary>
        public int Width { get; set; }
        public int MinWidth { get; set; }
        /// <summary>A RepositoryItemComboBox makes the cells drop-down lists of its items.</summary>
        public RepositoryItem ColumnEdit { get; set; }
        /// <summary>
        /// This stub only stores the value and never reads it; DevExpress uses it to give an
        /// unbound column its value type.
        /// </summary>
        public UnboundColumnType UnboundType { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; private set; }

        /// <summary>Position in the tree's columns, which is the position of its value in the node data.</summary>
        internal int AbsoluteIndex { get; set; }

        internal bool Editable { get { return OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly; } }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn> {
        private readonly List<TreeListColumn> m_Columns = new List<TreeListColumn>();
        private readonly Action m_Changed;

        internal TreeListColumnCollection(Action changed) { m_Changed = changed; }

        public int Count { get { return m_Columns.Count; } }
        public TreeListColumn this[int index] { get { return m_Columns[index]; } }

        public void AddRange(TreeListColumn[] columns) {
            foreach (var column in columns) {
                column.AbsoluteIndex = m_Columns.Count;
                m_Columns.Add(column);
            }
            m_Changed();
        }

        public IEnumerator<TreeListColumn> GetEnumerator() { return m_Columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes {
    public class TreeListNode {
        private readonly TreeList m_Tree;
        private bool m_HasChildren;
        private bool m_Expanded;

        internal TreeListNode(TreeList tree, int id, TreeListNode parent, object[] values) {
            m_Tree = tree;
            Id = id;
            ParentNode = parent;
            Values = values;
            Nodes = new TreeListNodes(tree, this);
        }

        internal int Id { get; private set; }
        internal TreeListNode ParentNode { get; private set; }
        internal object[] Values { get; private set; }

        internal int Level {
            get {
                int level = 0;
                for (var parent = ParentNode; parent != null; parent = parent.ParentNode) level++;
                return level;
            }
        }

        public object Tag { get; set; }
        public TreeListNodes Nodes { get; private set; }

        /// <summary>True shows an expander even before the children are loaded.</summary>
        public bool HasChildren {
            get { return m_HasChildren || Nodes.Count > 0; }
            set { m_HasChildren = value; m_Tree.RefreshRows(); }
        }

        /// <summary>Expanding raises the tree's BeforeExpand first, also when code expands.</summary>
        public bool Expanded {
            get { return m_Expanded; }
            set {
                if (value == m_Expanded || (value && !HasChildren)) return;
                if (value) m_Tree.RaiseBeforeExpand(this);
                m_Expanded = value;
                m_Tree.RefreshRows();
            }
        }

        public object GetValue(TreeListColumn column) {
            int index = column.AbsoluteIndex;
            return index < Values.Length ? Values[index] : null;
        }

        public void SetValue(TreeListColumn column, object value) {
            StoreValue(column, value);
            m_Tree.UpdateCell(this, column);
        }

        internal void StoreValue(TreeListColumn column, object value) {
            if (column.AbsoluteIndex >= Values.Length) {
                var values = Values;
                Array.Resize(ref values, column.AbsoluteIndex + 1);
                Values = values;
            }
            Values[column.AbsoluteIndex] = value;
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode> {
        private readonly List<TreeListNode> m_Nodes = new List<TreeListNode>();
        private readonly TreeList m_Tree;
        private readonly TreeListNode m_Owner;

        internal TreeListNodes(TreeList tree, TreeListNode owner) { m_Tree = tree; m_Owner = owner; }

        public int Count { get { return m_Nodes.Count; } }
        public TreeListNode this[int index] { get { return m_Nodes[index]; } }

        public void Clear() {
            m_Nodes.Clear();
            m_Tree.NodesCleared(m_Owner);
        }

        internal void Add(TreeListNode node) { m_Nodes.Add(node); }
        internal bool Contains(TreeListNode node) { return m_Nodes.Contains(node); }

        public IEnumerator<TreeListNode> GetEnumerator() { return m_Nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList {
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    /// <summary>
    /// DevExpress's BeforeExpandEventArgs also has CanExpand, so a handler can cancel the
    /// expansion; this stub has no such property, and Expanded is always set after the event.
    /// </summary>
    public class BeforeExpandEventArgs : EventArgs {
        public BeforeExpandEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public class TreeListOptionsView {
        private readonly Action m_Changed;
        private bool m_ShowIndicator = true, m_ShowRoot = true;

        internal TreeListOptionsView(Action changed) { m_Changed = changed; ShowFocusedFrame = true; }

        /// <summary>The row header column.</summary>
        public bool ShowIndicator { get { return m_ShowIndicator; } set { m_ShowIndicator = value; m_Changed(); } }
        /// <summary>The grid always marks the focused cell its own way.</summary>
        public bool ShowFocusedFrame { get; set; }
        /// <summary>False: root nodes get no expander and no indent.</summary>
        public bool ShowRoot { get { return m_ShowRoot; } set { m_ShowRoot = value; m_Changed(); } }
    }

    public class TreeListOptionsBehavior {
        /// <summary>Typing in a drop-down cell selects the matching item (the grid's own behaviour).</summary>
        public bool AllowIncrementalSearch { get; set; }
    }

    public class TreeListOptionsMenu {
        public TreeListOptionsMenu() { EnableColumnMenu = true; }
        /// <summary>The grid has no column menu anyway.</summary>
        public bool EnableColumnMenu { get; set; }
    }

    /// <summary>
    /// Nodes with values per column. The first node is focused by itself; expanding a node (by
    /// click, double-click, Right key or code) raises BeforeExpand first.
    /// </summary>
    public class TreeList : EditorContainer, ISupportInitialize {
        private const int Indent = 16;
        private readonly DataGridView m_Grid;
        private readonly ComboBox m_Editor;
        private TreeListNode m_EditedNode;
        private TreeListColumn m_EditedColumn;
        private bool m_Filling;
        private readonly List<TreeListNode> m_Rows = new List<TreeListNode>();
        private int m_Lock;
        private bool m_Initializing;
        private bool m_Syncing;
        private int m_NextId;
        private TreeListNode m_Focused;

        public TreeList() {
            m_Grid = new DataGridView {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.Window,
                EditMode = DataGridViewEditMode.EditOnEnter,
                RowHeadersWidth = 20,
                RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing,
            };
            m_Grid.CurrentCellChanged += Grid_CurrentCellChanged;
            m_Grid.CellValueChanged += Grid_CellValueChanged;
            m_Grid.CellPainting += Grid_CellPainting;
            m_Grid.CellMouseDown += Grid_CellMouseDown;
            m_Grid.CellClick += (s, e) => ShowEditor(e.RowIndex, e.ColumnIndex, true);
            m_Grid.CellDoubleClick += Grid_CellDoubleClick;
            m_Grid.KeyDown += Grid_KeyDown;
            m_Grid.Scroll += (s, e) => HideEditor();
            m_Grid.Resize += (s, e) => HideEditor();
            m_Editor = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
            m_Editor.SelectedIndexChanged += (s, e) => { if (!m_Filling) CommitEditor(); };
            m_Editor.DropDownClosed += (s, e) => BeginInvoke((Action)HideEditor);
            m_Editor.Leave += (s, e) => HideEditor();
            m_Editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter) HideEditor(); };
            m_Grid.Controls.Add(m_Editor);
            Controls.Add(m_Grid);

            Columns = new TreeListColumnCollection(RebuildColumns);
            Nodes = new TreeListNodes(this, null);
            OptionsView = new TreeListOptionsView(ApplyOptions);
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsMenu = new TreeListOptionsMenu();
            RootValue = -1;
        }

        public TreeListColumnCollection Columns { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        /// <summary>The parent id that stands for the root (a boxed int).</summary>
        public object RootValue { get; set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; private set; }
        public TreeListOptionsMenu OptionsMenu { get; private set; }

        public event BeforeExpandEventHandler BeforeExpand;

        public TreeListNode FocusedNode {
            get { return m_Focused; }
            set { m_Focused = value; SelectFocusedRow(); }
        }

        public void BeginUnboundLoad() { m_Lock++; }
        public void EndUnboundLoad() { m_Lock--; RefreshRows(); }

        /// <summary>A parent id of RootValue, or one that matches no node, adds a root node.</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, parentNodeId, null); }

        public TreeListNode AppendNode(object nodeData, int parentNodeId, object tag) {
            return AppendNode(nodeData, FindNode(Nodes, parentNodeId), tag);
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag) {
            var values = (object[])(nodeData as object[] ?? new[] { nodeData }).Clone();
            var node = new TreeListNode(this, m_NextId++, parentNode, values) { Tag = tag };
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            RefreshRows();
            return node;
        }

        private static TreeListNode FindNode(TreeListNodes nodes, int id) {
            foreach (var node in nodes) {
                var found = node.Id == id ? node : FindNode(node.Nodes, id);
                if (found != null) return found;
            }
            return null;
        }

        internal void RaiseBeforeExpand(TreeListNode node) {
            m_Lock++;
            try {
                BeforeExpand?.Invoke(this, new BeforeExpandEventArgs(node));
            } finally {
                m_Lock--;
            }
        }

        internal void NodesCleared(TreeListNode owner) {
            if (owner == null) m_NextId = 0;
            RefreshRows();
        }

        private bool IsInTree(TreeListNode node) {
            for (; node != null; node = node.ParentNode)
                if (!(node.ParentNode == null ? Nodes : node.ParentNode.Nodes).Contains(node)) return false;
            return true;
        }

        private void AddVisible(TreeListNodes nodes) {
            foreach (var node in nodes) {
                m_Rows.Add(node);
                if (node.Expanded) AddVisible(node.Nodes);
            }
        }

        /// <summary>Grid columns are the visible tree columns in display order, so the first one is 0.</summary>
        private int FirstColumnIndex { get { return m_Grid.Columns.Count > 0 ? 0 : -1; } }

        /// <summary>Space left of the first column's text for indent and expander.</summary>
        private int TreeOffset(TreeListNode node) { return (node.Level + (OptionsView.ShowRoot ? 1 : 0)) * Indent; }

        private void RebuildColumns() {
            if (m_Initializing) return;
            m_Grid.Columns.Clear();
            bool editable = false;
            foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex)) {
                var gridColumn = new DataGridViewTextBoxColumn();
                gridColumn.Name = column.Name;
                gridColumn.HeaderText = column.Caption;
                gridColumn.FillWeight = column.Width;
                gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                // The combo editor edits, not the grid.
                gridColumn.ReadOnly = !column.Editable || column.ColumnEdit is RepositoryItemComboBox;
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                gridColumn.Tag = column;
                editable |= column.Editable;
                m_Grid.Columns.Add(gridColumn);
            }
            m_Grid.SelectionMode = editable ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            ApplyOptions();
            RefreshRows();
        }

        private void ApplyOptions() {
            m_Grid.RowHeadersVisible = OptionsView.ShowIndicator;
            m_Grid.Invalidate();
        }

        /// <summary>Shows one row per visible node and keeps (or sets) the focused node.</summary>
        internal void RefreshRows() {
            if (m_Lock > 0 || m_Initializing) return;
            HideEditor();
            m_Rows.Clear();
            AddVisible(Nodes);
            if (m_Focused != null && !IsInTree(m_Focused)) m_Focused = null;
            // A node hidden under a collapsed parent hands the focus to that parent.
            while (m_Focused != null && !m_Rows.Contains(m_Focused)) m_Focused = m_Focused.ParentNode;
            if (m_Focused == null && m_Rows.Count > 0) m_Focused = m_Rows[0];
            m_Syncing = true;
            try {
                m_Grid.Rows.Clear();
                foreach (var node in m_Rows) {
                    var row = m_Grid.Rows[m_Grid.Rows.Add()];
                    foreach (DataGridViewColumn gridColumn in m_Grid.Columns)
                        SetCell(row.Cells[gridColumn.Index], node, (TreeListColumn)gridColumn.Tag);
                }
            } finally {
                m_Syncing = false;
            }
            SelectFocusedRow();
        }

        private static void SetCell(DataGridViewCell cell, TreeListNode node, TreeListColumn column) {
            cell.Value = node.GetValue(column);
        }

        /// <summary>
        /// Lays the combo editor over an editable combo cell (its list dropped down for a click);
        /// each choice is stored at once.
        /// </summary>
        private void ShowEditor(int rowIndex, int columnIndex, bool dropDown) {
            if (rowIndex < 0 || rowIndex >= m_Rows.Count || columnIndex < 0) return;
            var column = (TreeListColumn)m_Grid.Columns[columnIndex].Tag;
            var combo = column.ColumnEdit as RepositoryItemComboBox;
            if (combo == null || !column.Editable) return;
            m_EditedNode = m_Rows[rowIndex];
            m_EditedColumn = column;
            object value = m_EditedNode.GetValue(column);
            m_Filling = true;
            m_Editor.Items.Clear();
            foreach (object item in combo.Items) m_Editor.Items.Add(item);
            m_Editor.MaxDropDownItems = combo.DropDownRows;
            m_Editor.SelectedIndex = value == null ? -1 : m_Editor.Items.IndexOf(value);
            m_Filling = false;
            m_Editor.Bounds = m_Grid.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            m_Editor.Visible = true;
            m_Editor.Focus();
            if (dropDown) m_Editor.DroppedDown = true;
        }

        private void CommitEditor() {
            if (m_EditedNode == null || m_Editor.SelectedIndex < 0) return;
            m_EditedNode.SetValue(m_EditedColumn, m_Editor.SelectedItem);
        }

        private void HideEditor() {
            if (!m_Editor.Visible) return;
            m_EditedNode = null;
            m_Editor.Visible = false;
            m_Grid.Focus();
        }

        internal void UpdateCell(TreeListNode node, TreeListColumn column) {
            if (m_Lock > 0 || m_Initializing) return;
            int rowIndex = m_Rows.IndexOf(node);
            var gridColumn = m_Grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
            if (rowIndex < 0 || gridColumn == null) return;
            m_Syncing = true;
            try {
                SetCell(m_Grid.Rows[rowIndex].Cells[gridColumn.Index], node, column);
            } finally {
                m_Syncing = false;
            }
        }

        private void SelectFocusedRow() {
            if (m_Lock > 0 || m_Initializing) return;
            int rowIndex = m_Rows.IndexOf(m_Focused);
            int columnIndex = FirstColumnIndex;
            if (rowIndex < 0 || columnIndex < 0) return;
            m_Syncing = true;
            try {
                m_Grid.CurrentCell = m_Grid.Rows[rowIndex].Cells[columnIndex];
            } finally {
                m_Syncing = false;
            }
        }

        private void Toggle(TreeListNode node) {
            BeginInvoke((Action)(() => node.Expanded = !node.Expanded));
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e) {
            if (!m_Syncing && m_Grid.CurrentCell != null && m_Grid.CurrentCell.RowIndex < m_Rows.Count)
                m_Focused = m_Rows[m_Grid.CurrentCell.RowIndex];
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (m_Syncing || e.RowIndex < 0 || e.RowIndex >= m_Rows.Count || e.ColumnIndex < 0) return;
            object value = m_Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            m_Rows[e.RowIndex].StoreValue((TreeListColumn)m_Grid.Columns[e.ColumnIndex].Tag, value == null || value is DBNull ? string.Empty : value);
        }

        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            if (e.RowIndex < 0 || e.RowIndex >= m_Rows.Count || e.ColumnIndex != FirstColumnIndex) return;
            var node = m_Rows[e.RowIndex];
            int offset = TreeOffset(node);
            if (offset == 0) return;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            Rectangle bounds = e.CellBounds;
            using (var back = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
                e.Graphics.FillRectangle(back, bounds);
            using (var grid = new Pen(m_Grid.GridColor)) {
                e.Graphics.DrawLine(grid, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                e.Graphics.DrawLine(grid, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
            }
            if (node.HasChildren) {
                var box = new Rectangle(bounds.X + offset - Indent + 3, bounds.Y + (bounds.Height - 9) / 2, 8, 8);
                e.Graphics.FillRectangle(SystemBrushes.Window, box);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, box);
                int middleY = box.Y + 4, middleX = box.X + 4;
                e.Graphics.DrawLine(SystemPens.ControlText, box.X + 2, middleY, box.Right - 2, middleY);
                if (!node.Expanded) e.Graphics.DrawLine(SystemPens.ControlText, middleX, box.Y + 2, middleX, box.Bottom - 2);
            }
            var textBounds = new Rectangle(bounds.X + offset, bounds.Y, Math.Max(0, bounds.Width - offset), bounds.Height);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, textBounds,
                selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            e.Handled = true;
        }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.RowIndex >= m_Rows.Count || e.ColumnIndex != FirstColumnIndex) return;
            var node = m_Rows[e.RowIndex];
            int offset = TreeOffset(node);
            if (node.HasChildren && e.X >= offset - Indent && e.X < offset) Toggle(node);
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex >= 0 && e.RowIndex < m_Rows.Count && m_Rows[e.RowIndex].HasChildren) Toggle(m_Rows[e.RowIndex]);
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e) {
            if ((e.KeyCode == Keys.F4 || e.KeyCode == Keys.F2 || (e.Alt && e.KeyCode == Keys.Down)) && m_Grid.CurrentCell != null) {
                ShowEditor(m_Grid.CurrentCell.RowIndex, m_Grid.CurrentCell.ColumnIndex, false);
                e.Handled = true;
                return;
            }
            var node = m_Focused;
            if (node == null || !node.HasChildren) return;
            bool expand = e.KeyCode == Keys.Right || e.KeyCode == Keys.Add;
            bool collapse = e.KeyCode == Keys.Left || e.KeyCode == Keys.Subtract;
            if ((expand && !node.Expanded) || (collapse && node.Expanded)) {
                Toggle(node);
                e.Handled = true;
            }
        }

        void ISupportInitialize.BeginInit() { m_Initializing = true; }

        void ISupportInitialize.EndInit() {
            m_Initializing = false;
            RebuildColumns();
        }
    }
}
