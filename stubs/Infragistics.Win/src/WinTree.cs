// Stand-in for Infragistics.Win.UltraWinTree: a TreeView of UltraTreeNodes. Nodes are added by code, or made from
// DataSource (each list item a node, its list properties child nodes, its other properties the node's Cells). A node
// shows its text, or the values of its visible cells; LabelEdit edits the first visible cell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public enum AllowCellEdit { Default, Disabled, ReadOnly, AllowEdit, ConditionalEditOnly, ForEditControl, Full }
    public enum AutoFitColumns { None, ResizeAllColumns }
    public enum ButtonDisplayStyle { Default, Always, OnCellActivate, OnMouseEnter, Never }
    public enum CellClickAction { Default, Edit, EditAndSelectText, SelectNodeOnly }
    public enum ColumnAutoSizeMode { Default, None, Header, AllNodes }
    public enum ExpandAllType { Always, OnlyNodesWithChildren }
    public enum LayoutSizing { Default, None, Free }
    public enum NodeConnectorStyle { Default, None, Dotted, Solid, Inset }
    public enum NodeDoubleClickAction { Default, None, ToggleExpansion }
    public enum NodeLayoutLabelPosition { Default, None, Top, Bottom, Left, Right, Above }
    public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState }
    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
    public enum ShowExpansionIndicator { Default, Always, Never, CheckOnExpand }
    public enum SortType { Default, None, Ascending, Descending }
    public enum UltraTreeDisplayStyle { Default, Standard, WindowsVista }
    public enum ViewStyle { Default, Standard, Grid }

    public class Override
    {
        public NodeStyle NodeStyle { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public DefaultableBoolean LabelEdit { get; set; }
        public ShowExpansionIndicator ShowExpansionIndicator { get; set; }
        public NodeDoubleClickAction NodeDoubleClickAction { get; set; }
        public SelectType SelectionType { get; set; }
        public SortType Sort { get; set; }
        public int ItemHeight { get; set; }
        public Control EditorComponent { get; set; }
        public UltraTreeColumnSet ColumnSet { get; set; }
        public Appearance NodeAppearance { get; set; } = new Appearance();
        public Appearance SelectedNodeAppearance { get; set; } = new Appearance();
        public Appearance ColumnHeaderAppearance { get; set; } = new Appearance();
        public DefaultableBoolean AllowCopy { get; set; }
        public DefaultableBoolean AllowCut { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowPaste { get; set; }
    }
    public class OverridesCollection
    {
        private readonly Dictionary<int, Override> map = new Dictionary<int, Override>();
        public Override this[int level] { get { Override o; if (!map.TryGetValue(level, out o)) map[level] = o = new Override(); return o; } }
        internal Override Find(int level) { Override o; return map.TryGetValue(level, out o) ? o : null; }
    }

    public class NodeLayoutInfo { public NodeLayoutLabelPosition LabelPosition { get; set; } public Size MinimumCellSize { get; set; } public Size PreferredLabelSize { get; set; } public Size PreferredCellSize { get; set; } }
    public class UltraTreeNodeColumnHeader { internal UltraTreeNodeColumnHeader(UltraTreeNodeColumn c) { Column = c; } public UltraTreeNodeColumn Column { get; } public string Key { get { return Column.Key; } } }
    public class UltraTreeNodeColumnHeaderUIElement : Infragistics.Win.UIElement { public UltraTreeNodeColumnHeaderUIElement(Control c) : base(c, null) { } }

    public class UltraTreeNodeColumn
    {
        public UltraTreeNodeColumn() { Header = new UltraTreeNodeColumnHeader(this); }
        public string Key { get; set; }
        private string text;
        public string Text { get { return text ?? Key; } set { text = value; } }
        private bool visible = true;
        // Hiding or showing a column of a bound tree shows its nodes' labels again without or with its cells.
        public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; Tree?.ShowNodes(Tree.Nodes, this); } }
        internal UltraTree Tree;
        public Type DataType { get; set; } = typeof(string);
        public AllowCellEdit AllowCellEdit { get; set; }
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public char PromptChar { get; set; }
        public string MaskInput { get; set; }
        public string Format { get; set; }
        public int Width { get; set; }
        public NodeLayoutInfo LayoutInfo { get; } = new NodeLayoutInfo();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Control EditorComponent { get; set; }
        public IValueList ValueList { get; set; }
        public UltraTreeNodeColumnHeader Header { get; }
        public object Tag { get; set; }
        internal PropertyDescriptor Property;
        public int Index { get; internal set; }
        public SortType SortType { get; set; }
        public void PerformAutoResize(ColumnAutoSizeMode mode) { }
    }
    public class UltraTreeNodeColumnsCollection : IEnumerable<UltraTreeNodeColumn>
    {
        private readonly List<UltraTreeNodeColumn> list = new List<UltraTreeNodeColumn>();
        public int Count { get { return list.Count; } }
        public UltraTreeNodeColumn this[int i] { get { return list[i]; } }
        public UltraTreeNodeColumn this[string key] { get { return list.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)); } }
        public bool Exists(string key) { return this[key] != null; }
        public UltraTreeNodeColumn Add(string key) { var c = new UltraTreeNodeColumn { Key = key }; Add(c); return c; }
        public void Add(UltraTreeNodeColumn c) { c.Index = list.Count; list.Add(c); }
        public void AddRange(UltraTreeNodeColumn[] cols) { foreach (var c in cols) Add(c); }
        public void Clear() { list.Clear(); }
        public IEnumerator<UltraTreeNodeColumn> GetEnumerator() { return ((IEnumerable<UltraTreeNodeColumn>)list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    public class UltraTreeColumnSet
    {
        public string Key { get; set; }
        public UltraTreeNodeColumnsCollection Columns { get; } = new UltraTreeNodeColumnsCollection();
        public Appearance ColumnHeaderAppearance { get; set; } = new Appearance();
        public HeaderStyle HeaderStyle { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public AllowCellEdit AllowCellEdit { get; set; }
        public LayoutSizing AllowCellSizing { get; set; }
        public LayoutSizing AllowColSizing { get; set; }
        public AutoFitColumns AutoFitColumns { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public NodeLayoutLabelPosition LabelPosition { get; set; }
    }
    public class ColumnSetsCollection : List<UltraTreeColumnSet> { public UltraTreeColumnSet Add(string key) { var s = new UltraTreeColumnSet { Key = key }; Add(s); return s; } }
    public class ColumnSettings
    {
        public UltraTreeColumnSet RootColumnSet { get; set; }
        public ColumnSetsCollection ColumnSets { get; } = new ColumnSetsCollection();
        public AutoFitColumns AutoFitColumns { get; set; }
        public AllowCellEdit AllowCellEdit { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public Appearance ColumnHeaderAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public LayoutSizing AllowColSizing { get; set; }
        public LayoutSizing AllowCellSizing { get; set; }
        public NodeLayoutLabelPosition LabelPosition { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
    }

    public class UltraTreeNodeCell
    {
        internal UltraTreeNodeCell(UltraTreeNode n, UltraTreeNodeColumn c) { Node = n; Column = c; }
        public UltraTreeNode Node { get; }
        public UltraTreeNodeColumn Column { get; }
        public string Key { get { return Column.Key; } }
        private object stored;
        public object Value
        {
            get { return Column.Property != null && Node.ListObject != null ? Column.Property.GetValue(Node.ListObject) : stored; }
            set
            {
                if (Column.Property != null && Node.ListObject != null && !Column.Property.IsReadOnly)
                {
                    var v = value; var t = System.Nullable.GetUnderlyingType(Column.Property.PropertyType) ?? Column.Property.PropertyType;
                    if (v != null && !t.IsInstanceOfType(v)) try { v = t.IsEnum ? Enum.Parse(t, v.ToString()) : Convert.ChangeType(v, t); } catch { }
                    Column.Property.SetValue(Node.ListObject, v);
                }
                else stored = value;
                Node.Show();
            }
        }
        public string Text { get { var v = Value; return v == null || v == DBNull.Value ? "" : Column.ValueList?.GetText(v) ?? v.ToString(); } }
        public AllowCellEdit AllowEdit { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public bool IsInEditMode { get { return Node.IsEditing; } }
        public CellEditor EditorResolved { get { return new CellEditor(this); } }
        public void Activate() { if (Node.Tree != null) { Node.Tree.ActiveNode = Node; Node.Tree.ActiveCell = this; } }
    }
    // The text being edited in a cell.
    public class CellEditor { private readonly UltraTreeNodeCell cell; internal CellEditor(UltraTreeNodeCell c) { cell = c; } public string CurrentEditText { get { return cell.Text; } } public object Value { get { return cell.Value; } } }
    public class UltraTreeNodeCellsCollection : IEnumerable<UltraTreeNodeCell>
    {
        private readonly UltraTreeNode node; private readonly Dictionary<string, UltraTreeNodeCell> cells = new Dictionary<string, UltraTreeNodeCell>(StringComparer.OrdinalIgnoreCase);
        internal UltraTreeNodeCellsCollection(UltraTreeNode n) { node = n; }
        public UltraTreeNodeCell this[string key]
        {
            get
            {
                UltraTreeNodeCell c;
                if (!cells.TryGetValue(key, out c))
                {
                    var col = node.ColumnSet?.Columns[key] ?? new UltraTreeNodeColumn { Key = key };
                    cells[key] = c = new UltraTreeNodeCell(node, col);
                }
                return c;
            }
        }
        public UltraTreeNodeCell this[UltraTreeNodeColumn col] { get { return this[col.Key]; } }
        public UltraTreeNodeCell this[int i] { get { return this[node.ColumnSet.Columns[i].Key]; } }
        public int Count { get { return node.ColumnSet?.Columns.Count ?? cells.Count; } }
        public IEnumerator<UltraTreeNodeCell> GetEnumerator() { if (node.ColumnSet == null) return cells.Values.GetEnumerator(); return node.ColumnSet.Columns.Cast<UltraTreeNodeColumn>().Select(c => this[c.Key]).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraTreeNode : TreeNode
    {
        public UltraTreeNode() { Nodes = new TreeNodesCollection(this, base.Nodes); Cells = new UltraTreeNodeCellsCollection(this); }
        public UltraTreeNode(string key) : this() { Key = key; }
        public UltraTreeNode(string key, string text) : this() { Key = key; Text = text; }
        public string Key { get { return Name; } set { Name = value ?? ""; } }
        public new TreeNodesCollection Nodes { get; }
        public new UltraTreeNode Parent { get { return base.Parent as UltraTreeNode; } }
        public UltraTreeNodeCellsCollection Cells { get; }
        public object ListObject { get; internal set; }
        // A bound node's text is the value of its column set's first column (the node text column); the label shows the visible cells.
        public new string Text { get { return ListObject != null && ColumnSet != null && ColumnSet.Columns.Count > 0 ? Cells[0].Text : base.Text; } set { base.Text = value; } }
        internal UltraTreeColumnSet ColumnSet;
        public UltraTreeColumnSet DisplayColumnSetResolved { get { return ColumnSet ?? Tree?.ColumnSettings.RootColumnSet ?? (ColumnSet = new UltraTreeColumnSet()); } }
        public UltraTree Tree { get { return TreeView as UltraTree; } }
        public UltraTree Control { get { return Tree; } }
        public bool IsRootLevelNode { get { return base.Parent == null; } }
        public bool HasNodes { get { return base.Nodes.Count > 0; } }
        public Override Override { get; set; } = new Override();
        public List<object> LeftImages { get; } = new List<object>();
        public bool Enabled { get; set; } = true;
        public CheckState CheckedState { get { return Checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value == CheckState.Checked; } }
        public bool Expanded { get { return IsExpanded; } set { if (value) Expand(); else Collapse(); } }
        public bool Selected { get { return Tree != null && Tree.SelectedNode == this; } set { if (value && Tree != null) Tree.SelectedNode = this; } }
        private bool visible = true; private TreeNodeCollection home; private int homeIndex;
        // A hidden node leaves its collection and comes back at its place when shown again.
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return; visible = value;
                if (!value) { home = base.Parent != null ? base.Parent.Nodes : TreeView?.Nodes; homeIndex = Index; Remove(); }
                else if (home != null) { home.Insert(Math.Min(homeIndex, home.Count), this); home = null; }
            }
        }
        // A copy of this node and its child nodes.
        public new UltraTreeNode Clone()
        {
            var n = new UltraTreeNode(Key, Text) { ListObject = ListObject, ColumnSet = ColumnSet, Tag = Tag, Checked = Checked, Override = Override, ImageIndex = ImageIndex, SelectedImageIndex = SelectedImageIndex };
            n.LeftImages.AddRange(LeftImages);
            foreach (UltraTreeNode c in Nodes) n.Nodes.Add(c.Clone());
            return n;
        }
        public void ResetSelected() { if (Selected && Tree != null) Tree.SelectedNode = null; }
        internal void Show()
        {
            if (ListObject == null || ColumnSet == null) { ApplyImage(); return; }
            var vis = ColumnSet.Columns.Cast<UltraTreeNodeColumn>().Where(c => c.Visible).Select(c => Cells[c.Key].Text).Where(t => t.Length > 0);
            Text = string.Join("   |   ", vis);
            ApplyImage();
        }
        internal void ApplyImage()
        {
            var img = (LeftImages.Count > 0 ? LeftImages[0] : null) ?? Override.NodeAppearance.Image ?? Tree?.Override.NodeAppearance.Image;
            var t = Tree; if (t == null || img == null) return;
            var i = t.ImageIndexOf(img); if (i >= 0) { ImageIndex = i; SelectedImageIndex = i; }
            var a = Override.NodeAppearance; if (!a.ForeColor.IsEmpty) ForeColor = a.ForeColor; if (!a.BackColor.IsEmpty) BackColor = a.BackColor;
            if (t.Font != null) { var f = a.FontData.Apply(t.Font); if (f != null) NodeFont = f; }
        }
    }

    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly TreeNodeCollection inner; private readonly UltraTreeNode parent;
        internal TreeNodesCollection(UltraTreeNode parent, TreeNodeCollection inner) { this.parent = parent; this.inner = inner; }
        // A bound node's child nodes follow its list property: items added to the list since are shown too.
        private void Sync() { if (parent != null && parent.ListObject != null && parent.Tree != null) parent.Tree.SyncChildren(parent, inner); else if (parent == null) tree?.SyncRoot(inner); }
        internal UltraTree tree;
        public int Count { get { Sync(); return inner.Count; } }
        public UltraTreeNode this[int i] { get { Sync(); return (UltraTreeNode)inner[i]; } }
        public UltraTreeNode this[string key] { get { var i = inner.IndexOfKey(key); return i < 0 ? null : (UltraTreeNode)inner[i]; } }
        public Override Override { get { return parent != null ? parent.Override : new Override(); } }
        public UltraTreeColumnSet ColumnSetResolved { get { return Count > 0 ? this[0].DisplayColumnSetResolved : null; } }
        public UltraTreeNode Add() { return Add(new UltraTreeNode()); }
        public UltraTreeNode Add(string key) { return Add(new UltraTreeNode(key, key)); }
        public UltraTreeNode Add(string key, string text) { return Add(new UltraTreeNode(key, text)); }
        public UltraTreeNode Add(UltraTreeNode n) { inner.Add(n); n.ApplyImage(); return n; }
        public void AddRange(UltraTreeNode[] nodes) { foreach (var n in nodes) Add(n); }
        public UltraTreeNode Insert(int index, string key, string text) { var n = new UltraTreeNode(key, text); inner.Insert(index, n); return n; }
        public void Insert(int index, UltraTreeNode n) { inner.Insert(index, n); }
        public void Remove(UltraTreeNode n) { inner.Remove(n); }
        public void RemoveAt(int i) { inner.RemoveAt(i); }
        public void Clear() { inner.Clear(); }
        public bool Exists(string key) { return inner.ContainsKey(key); }
        public bool Contains(UltraTreeNode n) { return inner.Contains(n); }
        public int IndexOf(UltraTreeNode n) { return inner.IndexOf(n); }
        public IEnumerator<UltraTreeNode> GetEnumerator() { Sync(); return ((IEnumerable<UltraTreeNode>)inner.Cast<UltraTreeNode>().ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    public class SelectedNodesCollection : List<UltraTreeNode> { }

    public class NodeEventArgs : EventArgs { public NodeEventArgs(UltraTreeNode n) { TreeNode = n; } public UltraTreeNode TreeNode { get; } }
    public class CancelableNodeEventArgs : CancelEventArgs { public CancelableNodeEventArgs(UltraTreeNode n) { TreeNode = n; } public UltraTreeNode TreeNode { get; } }
    public class SelectEventArgs : EventArgs { public SelectEventArgs(SelectedNodesCollection s) { NewSelections = s; } public SelectedNodesCollection NewSelections { get; } }
    public class BeforeCheckEventArgs : CancelableNodeEventArgs { public BeforeCheckEventArgs(UltraTreeNode n, CheckState now, CheckState next) : base(n) { CurrentValue = now; NewValue = next; } public CheckState CurrentValue { get; } public CheckState NewValue { get; } }
    public class CellEventArgs : EventArgs { public CellEventArgs(UltraTreeNodeCell c) { Cell = c; } public UltraTreeNodeCell Cell { get; } public UltraTreeNode Node { get { return Cell.Node; } } }
    public class AfterCellEnterEditModeEventArgs : CellEventArgs { public AfterCellEnterEditModeEventArgs(UltraTreeNodeCell c) : base(c) { } }
    public class AfterCellExitEditModeEventArgs : CellEventArgs { public AfterCellExitEditModeEventArgs(UltraTreeNodeCell c) : base(c) { } }
    public class CellValueChangedEventArgs : CellEventArgs { public CellValueChangedEventArgs(UltraTreeNodeCell c, object value) : base(c) { NewValue = value; } public object NewValue { get; } public UltraTreeNodeColumn Column { get { return Cell.Column; } } }
    public class CellValidationErrorEventArgs : CellEventArgs { public CellValidationErrorEventArgs(UltraTreeNodeCell c, string message) : base(c) { ErrorMessage = message; } public string ErrorMessage { get; set; } public bool StayInEditMode { get; set; } public bool RestoreOriginalValue { get; set; } = true; public bool RaiseDataErrorEvent { get; set; } = true; }
    public class ColumnSetGeneratedEventArgs : EventArgs { public ColumnSetGeneratedEventArgs(UltraTreeColumnSet s) { ColumnSet = s; } public UltraTreeColumnSet ColumnSet { get; } }
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
    public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);
    public delegate void AfterCellEnterEditModeEventHandler(object sender, AfterCellEnterEditModeEventArgs e);
    public delegate void AfterCellExitEditModeEventHandler(object sender, AfterCellExitEditModeEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void CellValidationErrorEventHandler(object sender, CellValidationErrorEventArgs e);
    public delegate void ColumnSetGeneratedEventHandler(object sender, ColumnSetGeneratedEventArgs e);

    public class UltraTree : TreeView, ISupportInitialize
    {
        private object dataSource; private string dataMember;
        public UltraTree() { Nodes = new TreeNodesCollection(null, base.Nodes) { tree = this }; HideSelection = false; }
        public new TreeNodesCollection Nodes { get; }
        public Override Override { get; set; } = new Override();
        public OverridesCollection NodeLevelOverrides { get; } = new OverridesCollection();
        public ColumnSettings ColumnSettings { get; } = new ColumnSettings();
        public UltraTreeDisplayStyle DisplayStyle { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; set; } = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
        public Color NodeConnectorColor { get { return LineColor; } set { LineColor = value; } }
        public NodeConnectorStyle NodeConnectorStyle { get { return ncs; } set { ncs = value; ShowLines = value != NodeConnectorStyle.None; } }
        private NodeConnectorStyle ncs;
        public Color ImageTransparentColor { get; set; }
        public SortType SortType { get; set; }
        public string SettingsKey { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public UltraTreeNodeCell ActiveCell { get; internal set; }
        public UltraTreeNode ActiveNode { get { return SelectedNode as UltraTreeNode; } set { SelectedNode = value; } }
        public SelectedNodesCollection SelectedNodes { get { var s = new SelectedNodesCollection(); if (SelectedNode is UltraTreeNode n) s.Add(n); return s; } }
        public Infragistics.Win.UIElement UIElement { get { return new Infragistics.Win.UIElement(this, p => { var n = GetNodeFromPoint(p); return n == null ? new object[0] : new object[] { n }; }); } }
        public new event AfterNodeSelectEventHandler AfterSelect;
        public new event AfterNodeChangedEventHandler AfterCheck, AfterExpand, AfterCollapse;
        public new event BeforeCheckEventHandler BeforeCheck;
        public new event BeforeNodeChangedEventHandler BeforeExpand;
        public event AfterCellEnterEditModeEventHandler AfterCellEnterEditMode;
        public event AfterCellExitEditModeEventHandler AfterCellExitEditMode;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValidationErrorEventHandler CellValidationError;
        public event ColumnSetGeneratedEventHandler ColumnSetGenerated;

        public UltraTreeNode GetNodeByKey(string key) { var f = base.Nodes.Find(key ?? "", true); return f.Length > 0 ? f[0] as UltraTreeNode : null; }
        public UltraTreeNode GetNodeFromPoint(Point p) { return GetNodeAt(p) as UltraTreeNode; }
        public UltraTreeNode GetNodeFromPoint(int x, int y) { return GetNodeAt(x, y) as UltraTreeNode; }
        public void ExpandAll(ExpandAllType type) { ExpandAll(); }
        public void RefreshSort() { if (SortType == SortType.Ascending) Sort(); }
        internal int ImageIndexOf(object img)
        {
            if (img is int i) return i;
            if (!(img is Image im)) return -1;
            if (ImageList == null) ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            var key = im.GetHashCode().ToString();
            if (!ImageList.Images.ContainsKey(key)) ImageList.Images.Add(key, im);
            return ImageList.Images.IndexOfKey(key);
        }

        // ---- data binding ----
        public object DataSource { get { return dataSource; } set { SetDataBinding(value, dataMember); } }
        public string DataMember { get { return dataMember; } set { dataMember = value; if (dataSource != null) SetDataBinding(dataSource, value); } }
        private void SetDataBinding(object source, string member)
        {
            dataSource = source; dataMember = member;
            BeginUpdate(); base.Nodes.Clear();
            // A handler of ColumnSetGenerated that sets a column's visibility walks the nodes: they are not synced meanwhile.
            syncing = true;
            try
            {
                if (source != null)
                {
                    var list = Lists.Get(source, member);
                    var sets = new Dictionary<string, UltraTreeColumnSet>();
                    if (list != null) { var props = Lists.Props(list, null); foreach (var o in list) base.Nodes.Add(MakeNode(o, props, member ?? "", sets, 0)); }
                }
            }
            finally { syncing = false; }
            EndUpdate();
        }
        internal void ShowNodes(TreeNodesCollection nodes, UltraTreeNodeColumn column)
        {
            foreach (UltraTreeNode n in nodes) { if (n.ColumnSet != null && n.ColumnSet.Columns.Cast<UltraTreeNodeColumn>().Contains(column)) n.Show(); ShowNodes(n.Nodes, column); }
        }
        private bool syncing;
        internal void SyncChildren(UltraTreeNode n, TreeNodeCollection shown)
        {
            if (syncing) return;
            syncing = true;
            try { AddNewChildren(n, shown); } finally { syncing = false; }
        }
        private void AddNewChildren(UltraTreeNode n, TreeNodeCollection shown)
        {
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(n.ListObject))
            {
                if (!typeof(IList).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(byte[])) continue;
                var kids = p.GetValue(n.ListObject) as IList; if (kids != null) SyncList(shown, kids, p.Name, 1);
            }
        }
        // The top nodes follow the bound list too: items added since get nodes, removed items lose theirs.
        internal void SyncRoot(TreeNodeCollection shown)
        {
            var list = dataSource == null || syncing ? null : Lists.Get(dataSource, dataMember);
            if (list == null) return;
            syncing = true;
            try { SyncList(shown, list, dataMember ?? "", 0); } finally { syncing = false; }
        }
        // New nodes take the column set of the shown nodes of their type, so a set's column settings hold for them too.
        private void SyncList(TreeNodeCollection shown, IList list, string path, int depth)
        {
            foreach (var gone in shown.Cast<UltraTreeNode>().Where(c => c.ListObject != null && !list.Contains(c.ListObject)).ToList()) shown.Remove(gone);
            var have = new HashSet<object>(shown.Cast<UltraTreeNode>().Select(c => c.ListObject));
            var sets = new Dictionary<string, UltraTreeColumnSet>();
            foreach (UltraTreeNode c in shown) if (c.ListObject != null && c.ColumnSet != null) sets[c.ListObject.GetType().FullName + "|" + path] = c.ColumnSet;
            foreach (var k in list) if (k != null && !have.Contains(k)) { shown.Add(MakeNode(k, Lists.Props(list, null), path, sets, depth)); have.Add(k); }
        }
        private UltraTreeNode MakeNode(object o, PropertyDescriptorCollection props, string path, Dictionary<string, UltraTreeColumnSet> sets, int depth)
        {
            UltraTreeColumnSet set;
            var setKey = o.GetType().FullName + "|" + path;
            if (!sets.TryGetValue(setKey, out set))
            {
                set = depth == 0 && ColumnSettings.RootColumnSet != null ? ColumnSettings.RootColumnSet : new UltraTreeColumnSet { Key = o.GetType().Name };
                foreach (PropertyDescriptor p in props)
                {
                    if (typeof(IList).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(byte[])) continue;
                    var c = set.Columns[p.Name]; if (c == null) { c = set.Columns.Add(p.Name); c.DataType = p.PropertyType; }
                    c.Tree = this;
                    c.Property = p;
                }
                sets[setKey] = set;
                if (!ColumnSettings.ColumnSets.Contains(set)) ColumnSettings.ColumnSets.Add(set);
                ColumnSetGenerated?.Invoke(this, new ColumnSetGeneratedEventArgs(set));
            }
            var n = new UltraTreeNode { ListObject = o, ColumnSet = set };
            n.Show();
            if (depth > 8) return n;
            foreach (PropertyDescriptor p in props)
            {
                if (!typeof(IList).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(byte[])) continue;
                var kids = p.GetValue(o) as IList; if (kids == null) continue;
                var childPath = path.Length == 0 ? p.Name : path + "." + p.Name;
                PropertyDescriptorCollection cp;
                try { cp = Lists.Props(kids, null); } catch { continue; }
                foreach (var k in kids) n.Nodes.Add(MakeNode(k, cp, childPath, sets, depth + 1));
            }
            return n;
        }

        // ---- events of the framework tree, passed on under this control's names ----
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            ActiveCell = null;
            if (e.Node is UltraTreeNode n) { var a = new SelectEventArgs(new SelectedNodesCollection { n }); AfterSelect?.Invoke(this, a); }
        }
        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            if (BeforeCheck == null || !(e.Node is UltraTreeNode n)) return;
            var a = new BeforeCheckEventArgs(n, n.CheckedState, n.Checked ? CheckState.Unchecked : CheckState.Checked); BeforeCheck(this, a); e.Cancel = a.Cancel;
        }
        protected override void OnAfterCheck(TreeViewEventArgs e) { base.OnAfterCheck(e); if (e.Node is UltraTreeNode n) AfterCheck?.Invoke(this, new NodeEventArgs(n)); }
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e) { base.OnBeforeExpand(e); if (BeforeExpand != null && e.Node is UltraTreeNode n) { var a = new CancelableNodeEventArgs(n); BeforeExpand(this, a); e.Cancel = a.Cancel; } }
        protected override void OnAfterExpand(TreeViewEventArgs e) { base.OnAfterExpand(e); if (e.Node is UltraTreeNode n) AfterExpand?.Invoke(this, new NodeEventArgs(n)); }
        protected override void OnAfterCollapse(TreeViewEventArgs e) { base.OnAfterCollapse(e); if (e.Node is UltraTreeNode n) AfterCollapse?.Invoke(this, new NodeEventArgs(n)); }
        private UltraTreeNodeCell EditCell(UltraTreeNode n)
        {
            var c = n.ColumnSet?.Columns.Cast<UltraTreeNodeColumn>().FirstOrDefault(x => x.Visible);
            return c == null ? null : n.Cells[c.Key];
        }
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);
            if (!(e.Node is UltraTreeNode n)) return;
            var c = EditCell(n);
            if (c == null || c.AllowEdit == AllowCellEdit.Disabled || c.AllowEdit == AllowCellEdit.ReadOnly) { if (c != null) e.CancelEdit = true; return; }
            ActiveCell = c; n.Text = c.Text;
            AfterCellEnterEditMode?.Invoke(this, new AfterCellEnterEditModeEventArgs(c));
        }
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (!(e.Node is UltraTreeNode n)) return;
            var c = EditCell(n); if (c == null) return;
            if (e.Label != null)
            {
                try { c.Value = e.Label; CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(c, e.Label)); }
                catch (Exception ex) { var a = new CellValidationErrorEventArgs(c, ex.Message); CellValidationError?.Invoke(this, a); }
            }
            e.CancelEdit = true;
            BeginInvoke((MethodInvoker)n.Show);
            AfterCellExitEditMode?.Invoke(this, new AfterCellExitEditModeEventArgs(c));
        }
        public void BeginInit() { }
        public void EndInit() { ApplyOverride(); Appearance.ApplyTo(this); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ApplyOverride(); }
        protected override void OnMouseDown(MouseEventArgs e) { ApplyOverride(); base.OnMouseDown(e); }
        private void ApplyOverride()
        {
            var o = Override;
            CheckBoxes = o.NodeStyle == NodeStyle.CheckBox || o.NodeStyle == NodeStyle.CheckBoxTriState;
            LabelEdit = o.LabelEdit == DefaultableBoolean.True || o.CellClickAction == CellClickAction.Edit;
            if (o.ItemHeight > 0) ItemHeight = o.ItemHeight;
        }
    }
}
