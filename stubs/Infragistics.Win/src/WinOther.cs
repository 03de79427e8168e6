// Stand-ins for the smaller Infragistics Windows Forms parts: status bar, progress bar, scroll-bar look, masked edit,
// tool tips, explorer bar, dock manager areas, list view, data source, print preview, formatted link label, app styling.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum ViewStyle { Default, Standard, Office2007, VisualStudio2005 }
    public enum PanelStyle { Text, Date, Time, Progress, Button }
    public enum PanelSizing { Fixed, Automatic, Adjustable }
    public class UIElementMargins
    {
        private readonly Padding padding;
        public UIElementMargins(int left, int top, int right, int bottom) { padding = new Padding(left, top, right, bottom); }
        public static implicit operator Padding(UIElementMargins m) { return m.padding; }
    }

    public class UltraStatusPanel
    {
        internal readonly ToolStripStatusLabel Label = new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleLeft };
        public UltraStatusPanel() { }
        public UltraStatusPanel(string key) { Key = key; }
        public string Key { get; set; }
        public string Text { get { return Label.Text; } set { Label.Text = value; } }
        public int Width { get { return Label.Width; } set { Label.AutoSize = false; Label.Width = value; } }
        public bool Visible { get { return Label.Visible; } set { Label.Visible = value; } }
        private PanelSizing sizing;
        public PanelStyle Style { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public object Tag { get; set; }
        public int MinWidth { get; set; }
        public string ToolTipText { get { return Label.ToolTipText; } set { Label.ToolTipText = value; } }
        public MarqueeInfo MarqueeInfo { get; } = new MarqueeInfo();
    }
    public class MarqueeInfo { public int Delay { get; set; } }

    public class StatusPanelsCollection : IEnumerable<UltraStatusPanel>
    {
        private readonly List<UltraStatusPanel> list = new List<UltraStatusPanel>();
        private readonly UltraStatusBar bar;
        internal StatusPanelsCollection(UltraStatusBar bar) { this.bar = bar; }
        public int Count { get { return list.Count; } }
        public UltraStatusPanel this[int i] { get { return list[i]; } }
        public UltraStatusPanel this[string key] { get { var p = list.Find(x => x.Key == key); if (p == null) throw new KeyNotFoundException("Panel " + key); return p; } }
        public bool Exists(string key) { return list.Exists(x => x.Key == key); }
        public UltraStatusPanel Add(string key) { var p = new UltraStatusPanel(key); AddRange(new[] { p }); return p; }
        public void AddRange(UltraStatusPanel[] panels) { foreach (var p in panels) { list.Add(p); bar.Items.Add(p.Label); } }
        public void Remove(UltraStatusPanel p) { list.Remove(p); bar.Items.Remove(p.Label); }
        public void Clear() { foreach (var p in list) bar.Items.Remove(p.Label); list.Clear(); }
        public IEnumerator<UltraStatusPanel> GetEnumerator() { return ((IEnumerable<UltraStatusPanel>)list.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // A status strip whose Panels are labels.
    public class UltraStatusBar : StatusStrip, ISupportInitialize
    {
        public UltraStatusBar() { Panels = new StatusPanelsCollection(this); }
        public StatusPanelsCollection Panels { get; }
        public ViewStyle ViewStyle { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public AppearancesCollection Appearances { get; } = new AppearancesCollection();
        public UIElementBorderStyle BorderStyle { get; set; }
        public UIElementBorderStyle BorderStylePanel { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool WrapText { get; set; }
        public void BeginInit() { }
        public void EndInit() { Appearance.ApplyTo(this); }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public class UltraProgressBar : ProgressBar
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public bool UseAppStyling { get; set; }
        public new string Text { get; set; }
        public void IncrementValue(int step) { Value = Math.Max(Minimum, Math.Min(Maximum, Value + step)); }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollBarViewStyle { Default, Standard, Office2007, Office2010 }
    public class ScrollBarLook
    {
        public ScrollBarViewStyle ViewStyle { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance ButtonAppearance { get; set; }
        public Appearance AppearanceHorizontal { get; set; }
        public Appearance AppearanceVertical { get; set; }
        public Appearance TrackAppearanceHorizontal { get; set; }
        public Appearance TrackAppearanceVertical { get; set; }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum EditAsType { UseSpecifiedMask, Text, Double, Date, Time, DateTime, FixedNonNegativeNumber }
    public enum MaskMode { Raw, IncludeLiteralsWithPadding }

    // A masked text box; InputMask uses # for a digit (turned into the framework's 0 or 9).
    public class UltraMaskedEdit : MaskedTextBox
    {
        private string mask;
        public string InputMask { get { return mask; } set { mask = value; Mask = value == null ? "" : value.Replace("#", "9").Replace("{LOC}", ""); } }
        public EditAsType EditAs { get; set; }
        public object Value { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }
        public Appearance Appearance { get; set; } = new Appearance();
        public bool UseAppStyling { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
    }
}

namespace Infragistics.Win.UltraWinToolTip
{
    public enum ToolTipImage { Default, None, Info, Warning, Error, Custom }
    public class UltraToolTipInfo
    {
        public UltraToolTipInfo() { }
        public UltraToolTipInfo(string text, ToolTipImage image, string title, DefaultableBoolean enabled) { ToolTipText = text; ToolTipImage = image; ToolTipTitle = title; Enabled = enabled; }
        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipImage ToolTipImage { get; set; }
        public DefaultableBoolean Enabled { get; set; }
    }
    // Gives controls their tool tips through a framework ToolTip.
    public class UltraToolTipManager : Component
    {
        private readonly ToolTip tip = new ToolTip();
        public UltraToolTipManager() { }
        public UltraToolTipManager(IContainer container) { container?.Add(this); }
        private readonly Dictionary<Control, UltraToolTipInfo> infos = new Dictionary<Control, UltraToolTipInfo>();
        public void SetUltraToolTip(Control c, UltraToolTipInfo info) { infos[c] = info; tip.ToolTipTitle = info?.ToolTipTitle ?? ""; tip.SetToolTip(c, info == null || info.Enabled == DefaultableBoolean.False ? null : info.ToolTipText); }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }
}

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum GroupStyle { Default, ExplorerBarView }
    public enum UltraExplorerBarStyle { ExplorerBar, VisualStudio, VisualStudio2005Toolbox }
    public class ItemEventArgs : EventArgs { public ItemEventArgs(UltraExplorerBarItem item) { Item = item; } public UltraExplorerBarItem Item { get; } }
    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);
    public class ItemSettings { public Appearance Appearance { get; set; } = new Appearance(); public AppearanceHolder AppearancesSmall { get; } = new AppearanceHolder(); public GroupStyle Style { get; set; } }
    public class AppearanceHolder { public Appearance Appearance { get; set; } = new Appearance(); }

    public class UltraExplorerBarItem
    {
        internal UltraExplorerBar Bar; private string text; private bool visible = true, enabled = true;
        public string Key { get; set; }
        public string Text { get { return text; } set { text = value; Bar?.Build(); } }
        public bool Visible { get { return visible; } set { visible = value; Bar?.Build(); } }
        public string ToolTipText { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; Bar?.Build(); } }
        public object Tag { get; set; }
        public ItemSettings Settings { get; } = new ItemSettings();
    }
    public class UltraExplorerBarGroup
    {
        internal UltraExplorerBar Bar; private string text; private bool visible = true;
        public UltraExplorerBarGroup() { Items = new ExplorerItems(this); }
        public string Key { get; set; }
        public string Text { get { return text; } set { text = value; Bar?.Build(); } }
        public bool Visible { get { return visible; } set { visible = value; Bar?.Build(); } }
        public bool Expanded { get; set; } = true;
        public ExplorerItems Items { get; }
        public ItemSettings Settings { get; } = new ItemSettings();
    }
    public class ExplorerItems : IEnumerable<UltraExplorerBarItem>
    {
        private readonly List<UltraExplorerBarItem> list = new List<UltraExplorerBarItem>(); private readonly UltraExplorerBarGroup group;
        internal ExplorerItems(UltraExplorerBarGroup g) { group = g; }
        public UltraExplorerBarItem this[string key] { get { return list.Find(i => i.Key == key); } }
        public UltraExplorerBarItem this[int i] { get { return list[i]; } }
        public int Count { get { return list.Count; } }
        public void AddRange(UltraExplorerBarItem[] items) { list.AddRange(items); group.Bar?.Build(); }
        internal IEnumerable<UltraExplorerBarItem> All { get { return list; } }
        public IEnumerator<UltraExplorerBarItem> GetEnumerator() { return ((IEnumerable<UltraExplorerBarItem>)list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    public class ExplorerGroups : IEnumerable<UltraExplorerBarGroup>
    {
        private readonly List<UltraExplorerBarGroup> list = new List<UltraExplorerBarGroup>(); private readonly UltraExplorerBar bar;
        internal ExplorerGroups(UltraExplorerBar b) { bar = b; }
        public UltraExplorerBarGroup this[string key] { get { return list.Find(i => i.Key == key); } }
        public UltraExplorerBarGroup this[int i] { get { return list[i]; } }
        public int Count { get { return list.Count; } }
        public void AddRange(UltraExplorerBarGroup[] groups) { list.AddRange(groups); bar.Build(); }
        public IEnumerator<UltraExplorerBarGroup> GetEnumerator() { return ((IEnumerable<UltraExplorerBarGroup>)list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // Groups of link items down the side of a form; clicking an item raises ItemClick.
    public class UltraExplorerBar : FlowLayoutPanel, ISupportInitialize
    {
        private int initDepth;
        public UltraExplorerBar() { Groups = new ExplorerGroups(this); FlowDirection = FlowDirection.TopDown; WrapContents = false; AutoScroll = true; }
        public ExplorerGroups Groups { get; }
        public event ItemClickEventHandler ItemClick;
        public UltraExplorerBarStyle Style { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public ItemSettings GroupSettings { get; } = new ItemSettings();
        public bool UseAppStyling { get; set; }
        public void BeginInit() { initDepth++; }
        public void EndInit() { if (--initDepth <= 0) { initDepth = 0; Build(); } }
        internal void Build()
        {
            if (initDepth > 0) return;
            SuspendLayout(); Controls.Clear();
            foreach (UltraExplorerBarGroup g in Groups)
            {
                g.Bar = this; if (!g.Visible) continue;
                Controls.Add(new Label { Text = g.Text, Font = new Font(Font, FontStyle.Bold), AutoSize = true, Margin = new Padding(4, 8, 4, 2) });
                foreach (var i in g.Items.All)
                {
                    i.Bar = this; if (!i.Visible) continue;
                    var item = i;
                    var l = new LinkLabel { Text = i.Text, AutoSize = true, Enabled = i.Enabled, Margin = new Padding(12, 2, 4, 2), Image = i.Settings.AppearancesSmall.Appearance.GetImage(null), ImageAlign = ContentAlignment.MiddleLeft };
                    if (l.Image != null) { l.AutoSize = false; l.Size = new Size(TextRenderer.MeasureText(i.Text ?? "", Font).Width + l.Image.Width + 8, Math.Max(l.Image.Height, Font.Height) + 2); l.TextAlign = ContentAlignment.MiddleRight; }
                    l.LinkClicked += (s, e) => ItemClick?.Invoke(this, new ItemEventArgs(item));
                    Controls.Add(l);
                }
            }
            ResumeLayout();
        }
    }
}

namespace Infragistics.Win.UltraWinDock
{
    public enum AnimationSpeed { StandardSpeed, StandardSpeedPlus5 }
    // Docked panes are left where the designer put them: the manager and its areas are plain stand-ins.
    public class UltraDockManager : Component, ISupportInitialize
    {
        public UltraDockManager() { }
        public UltraDockManager(IContainer container) { container?.Add(this); }
        public AnimationSpeed AnimationSpeed { get; set; }
        public int AutoHideDelay { get; set; }
        public UIElementBorderStyle BorderStyleSplitterBars { get; set; }
        public bool CompressUnpinnedTabs { get; set; }
        public Control HostControl { get; set; }
        public bool ShowCloseButton { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class UnpinnedTabArea : Control { public UltraDockManager Owner { get; set; } }
    public class AutoHideControl : Control { public UltraDockManager Owner { get; set; } }
}

namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle { Details, List }
    public enum AutoFitColumns { None, ResizeAllColumns }
    public enum CheckBoxStyle { None, CheckBox, RadioButton }
    public enum ColumnAutoSizeMode { None, Header, AllColumnsInViewport }

    public class UltraListViewSubItemColumn
    {
        public UltraListViewSubItemColumn() { }
        public UltraListViewSubItemColumn(string key) { Key = key; }
        internal ColumnHeader Header = new ColumnHeader { Width = 120 };
        public string Key { get; set; }
        public string Text { get { return Header.Text; } set { Header.Text = value; } }
        public int Width { get { return Header.Width; } set { Header.Width = value; } }
    }
    public class UltraListViewMainColumn { internal ColumnHeader Header = new ColumnHeader { Width = 120 }; public string Text { get { return Header.Text; } set { Header.Text = value; } } public int Width { get { return Header.Width; } set { Header.Width = value; } } }
    public class UltraListViewSubItem { public UltraListViewSubItem() { } public UltraListViewSubItem(object value) { Value = value; } public object Value { get; set; } public string Text { get { return Value == null ? "" : Value.ToString(); } } }

    public class UltraListViewItem
    {
        internal readonly ListViewItem Item = new ListViewItem();
        public UltraListViewItem(object value, UltraListViewSubItem[] subItems) { Value = value; SubItems = subItems ?? new UltraListViewSubItem[0]; Item.Tag = this; }
        public object Value { get { return value; } set { this.value = value; Item.Text = value == null ? "" : value.ToString(); } }
        private object value;
        internal UltraListViewSubItem[] SubItems { get; }
        public string Key { get; set; }
        public object Tag { get; set; }
        public Appearance Appearance { get; set; }
        public CheckState CheckState { get { return Item.Checked ? CheckState.Checked : CheckState.Unchecked; } set { Item.Checked = value == CheckState.Checked; } }
        public bool Checked { get { return Item.Checked; } set { Item.Checked = value; } }
        public string Text { get { return Item.Text; } }
    }
    public class SubItemColumnsCollection : IEnumerable<UltraListViewSubItemColumn>
    {
        private readonly List<UltraListViewSubItemColumn> list = new List<UltraListViewSubItemColumn>(); private readonly UltraListView owner;
        internal SubItemColumnsCollection(UltraListView o) { owner = o; }
        public UltraListViewSubItemColumn this[string key] { get { return list.Find(c => c.Key == key); } }
        public UltraListViewSubItemColumn this[int i] { get { return list[i]; } }
        public int Count { get { return list.Count; } }
        public void AddRange(UltraListViewSubItemColumn[] cols) { list.AddRange(cols); owner.Columns.Clear(); owner.Columns.Add(owner.MainColumn.Header); foreach (var c in list) owner.Columns.Add(c.Header); }
        public IEnumerator<UltraListViewSubItemColumn> GetEnumerator() { return ((IEnumerable<UltraListViewSubItemColumn>)list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    public class ListViewItemsCollection : IEnumerable<UltraListViewItem>
    {
        private readonly List<UltraListViewItem> list = new List<UltraListViewItem>(); private readonly UltraListView owner;
        internal ListViewItemsCollection(UltraListView o) { owner = o; }
        public int Count { get { return list.Count; } }
        public UltraListViewItem this[int i] { get { return list[i]; } }
        public UltraListViewItem Add(UltraListViewItem i)
        {
            list.Add(i);
            var img = i.Appearance?.GetImage(null);
            if (img != null) { if (owner.SmallImageList == null) owner.SmallImageList = new ImageList(); owner.SmallImageList.Images.Add(img); i.Item.ImageIndex = owner.SmallImageList.Images.Count - 1; }
            foreach (var s in i.SubItems) i.Item.SubItems.Add(s.Text);
            ((ListView)owner).Items.Add(i.Item); return i;
        }
        public void Remove(UltraListViewItem i) { list.Remove(i); ((ListView)owner).Items.Remove(i.Item); }
        public void Clear() { list.Clear(); ((ListView)owner).Items.Clear(); }
        public IEnumerator<UltraListViewItem> GetEnumerator() { return ((IEnumerable<UltraListViewItem>)list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    public class ViewSettings
    {
        public AutoFitColumns AutoFitColumns { get; set; }
        public CheckBoxStyle CheckBoxStyle { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public HeaderStyle ColumnHeaderStyle { get; set; }
        public bool FullRowSelect { get; set; }
        public Size ImageSize { get; set; }
    }

    // A details list view: MainColumn then SubItemColumns; CheckedItems are the ticked items.
    public class UltraListView : ListView, ISupportInitialize
    {
        public UltraListView() { SubItemColumns = new SubItemColumnsCollection(this); Items = new ListViewItemsCollection(this); base.View = System.Windows.Forms.View.Details; }
        public UltraListViewMainColumn MainColumn { get; } = new UltraListViewMainColumn();
        public SubItemColumnsCollection SubItemColumns { get; }
        public new ListViewItemsCollection Items { get; }
        public new UltraListViewStyle View { get; set; }
        public ViewSettings ViewSettingsDetails { get; } = new ViewSettings();
        public ViewSettings ViewSettingsList { get; } = new ViewSettings();
        public new List<UltraListViewItem> CheckedItems { get { var l = new List<UltraListViewItem>(); foreach (UltraListViewItem i in Items) if (i.Checked) l.Add(i); return l; } }
        public void BeginInit() { }
        public void EndInit()
        {
            if (Columns.Count == 0) Columns.Add(MainColumn.Header);
            CheckBoxes = ViewSettingsDetails.CheckBoxStyle == CheckBoxStyle.CheckBox; FullRowSelect = ViewSettingsDetails.FullRowSelect;
            if (ViewSettingsDetails.AutoFitColumns == AutoFitColumns.ResizeAllColumns) Resize += (s, e) => { if (Columns.Count > 0) foreach (ColumnHeader c in Columns) c.Width = Math.Max(40, (ClientSize.Width - 4) / Columns.Count); };
        }
    }
}

namespace Infragistics.Win.UltraWinDataSource
{
    public class CellDataRequestedEventArgs : EventArgs
    {
        internal CellDataRequestedEventArgs(UltraDataRow row, UltraDataColumn column) { Row = row; Column = column; }
        public UltraDataRow Row { get; }
        public UltraDataColumn Column { get; }
        public object Data { get; set; }
        public bool CacheData { get; set; } = true;
    }
    public delegate void CellDataRequestedEventHandler(object sender, CellDataRequestedEventArgs e);

    public class UltraDataColumn
    {
        public UltraDataColumn(string key) { Key = key; }
        public string Key { get; set; }
        public Type DataType { get; set; } = typeof(string);
        public object DefaultValue { get; set; }
        public bool ReadOnly { get; set; }
        internal int index;
        public int Index { get { return index; } }
    }
    public class UltraDataColumnsCollection : IEnumerable<UltraDataColumn>
    {
        internal readonly List<UltraDataColumn> list = new List<UltraDataColumn>();
        public int Count { get { return list.Count; } }
        public UltraDataColumn this[int i] { get { return list[i]; } }
        public UltraDataColumn this[string key] { get { return list.Find(c => c.Key == key); } }
        public UltraDataColumn Add(string key) { return Add(key, typeof(string)); }
        public UltraDataColumn Add(string key, Type type) { var c = new UltraDataColumn(key) { DataType = type }; Add(c); return c; }
        private void Add(UltraDataColumn c) { c.index = list.Count; list.Add(c); }
        public void AddRange(object[] cols) { foreach (UltraDataColumn c in cols) Add(c); }
        public void Clear() { list.Clear(); }
        public IEnumerator<UltraDataColumn> GetEnumerator() { return ((IEnumerable<UltraDataColumn>)list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    public class UltraDataBand { public UltraDataColumnsCollection Columns { get; } = new UltraDataColumnsCollection(); public string Key { get; set; } }

    public class UltraDataRow
    {
        internal readonly UltraDataSource Source; internal readonly Dictionary<int, object> Cache = new Dictionary<int, object>();
        internal UltraDataRow(UltraDataSource s) { Source = s; }
        public int Index { get { return Source.Rows.IndexOf(this); } }
        public object this[string key] { get { return Source.Get(this, Source.Band.Columns[key]); } set { Cache[Source.Band.Columns[key].Index] = value; } }
        public object this[int i] { get { return Source.Get(this, Source.Band.Columns[i]); } set { Cache[i] = value; } }
        public object Tag { get; set; }
    }

    // The rows as a bindable list whose properties are the band's columns.
    public class UltraDataRowsCollection : BindingList<UltraDataRow>, ITypedList
    {
        private readonly UltraDataSource source;
        internal UltraDataRowsCollection(UltraDataSource s) { source = s; }
        public void SetCount(int count)
        {
            RaiseListChangedEvents = false;
            while (Count > count) RemoveAt(Count - 1);
            while (Count < count) Add(new UltraDataRow(source));
            RaiseListChangedEvents = true; ResetBindings();
        }
        public UltraDataRow Add(object[] values) { var r = new UltraDataRow(source); for (int i = 0; i < values.Length; i++) r.Cache[i] = values[i]; Add(r); return r; }
        public string GetListName(PropertyDescriptor[] accessors) { return source.Band.Key ?? "Band 0"; }
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] accessors)
        {
            var l = new List<PropertyDescriptor>();
            foreach (UltraDataColumn c in source.Band.Columns) l.Add(new ColumnDescriptor(c));
            return new PropertyDescriptorCollection(l.ToArray());
        }
        private class ColumnDescriptor : PropertyDescriptor
        {
            private readonly UltraDataColumn col;
            public ColumnDescriptor(UltraDataColumn c) : base(c.Key, null) { col = c; }
            public override Type ComponentType { get { return typeof(UltraDataRow); } }
            public override bool IsReadOnly { get { return col.ReadOnly; } }
            public override Type PropertyType { get { return col.DataType; } }
            public override bool CanResetValue(object c) { return false; }
            public override void ResetValue(object c) { }
            public override bool ShouldSerializeValue(object c) { return false; }
            public override object GetValue(object c) { var r = (UltraDataRow)c; return r.Source.Get(r, col); }
            public override void SetValue(object c, object v) { ((UltraDataRow)c).Cache[col.Index] = v; }
        }
    }

    // Rows whose cell values are stored, or asked for through CellDataRequested when not yet known.
    public class UltraDataSource : Component, IListSource, ISupportInitialize
    {
        public UltraDataSource() { Rows = new UltraDataRowsCollection(this); }
        public UltraDataSource(IContainer container) : this() { container?.Add(this); }
        public UltraDataBand Band { get; } = new UltraDataBand();
        public UltraDataRowsCollection Rows { get; }
        public bool AllowAdd { get; set; } = true;
        public bool AllowDelete { get; set; } = true;
        public bool ReadOnly { get; set; }
        public event CellDataRequestedEventHandler CellDataRequested;
        internal object Get(UltraDataRow r, UltraDataColumn c)
        {
            if (c == null) return null;
            object v;
            if (r.Cache.TryGetValue(c.Index, out v)) return v;
            if (CellDataRequested == null) return c.DefaultValue;
            var e = new CellDataRequestedEventArgs(r, c);
            CellDataRequested(this, e);
            if (e.CacheData) r.Cache[c.Index] = e.Data;
            return e.Data;
        }
        public bool ContainsListCollection { get { return false; } }
        public IList GetList() { return Rows; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.Printing
{
    public class UltraPrintPreviewDialog : PrintPreviewDialog { }
}

namespace Infragistics.Win.FormattedLinkLabel
{
    public class UltraFormattedLinkLabel : LinkLabel { public string Value { get { return Text; } set { Text = value; } } }
}

namespace Infragistics.Win.AppStyling
{
    // Application style libraries (.isl) are not read here: loading one leaves the controls' own look.
    public static class StyleManager
    {
        public static bool Load(string fileName) { return System.IO.File.Exists(fileName); }
    }
}


