// Stand-in for Infragistics.Win.UltraWinGrid (the data grid and its drop-down combo). The grid reads its rows and
// columns from DataSource/DataMember (DataTable, DataView, DataSet, lists, UltraDataSource), keeps the bands, columns,
// rows and cells the code works with, and shows the first band in a DataGridView in virtual mode: hidden columns and
// rows, captions, order, widths, value lists, sorting by header click, filters, selection and editing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum AllowAddNew { Default, No, Yes }
    public enum AllowColMoving { Default, NotAllowed }
    public enum AllowColSizing { Default, None, Free }
    public enum AllowColSwapping { Default, NotAllowed }
    public enum AllowGroupMoving { Default, NotAllowed }
    public enum AllowGroupSwapping { Default, NotAllowed }
    public enum AllowRowSummaries { Default, False, True }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum ButtonDisplayStyle { Default, Always, OnMouseEnter, OnCellActivate }
    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, ActivateOnly }
    public enum CellDisplayStyle { Default, FormattedText, PlainText }
    public enum ColumnAutoSizeMode { Default, None, AllRowsInBand }
    public enum ColumnStyle { Default, Edit, CheckBox, DropDown, DropDownList, Button, Date, DateTime, Time, Double, Color, Image, URL, FormattedText }
    public enum EmptyRowStyle { AlignWithDataRows, ExtendFirstCell }
    public enum FilterOperandStyle { Default, None, Edit, Combo, DropDownList }
    public enum FixedRowIndicator { Default, None, Button }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
    public enum LoadStyle { PreloadRows, LoadOnDemand }
    public enum RowLayoutStyle { None, ColumnLayout }
    public enum RowSelectorHeaderStyle { Default, None }
    public enum RowSizing { Default, Fixed, Free }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Default, Immediate }
    public enum SelectType { Default, None, Single, Extended, ExtendedAutoDrag, SingleAutoDrag }
    public enum SortComparisonType { Default, CaseSensitive, CaseInsensitive }
    public enum SortIndicator { Default, None, Ascending, Descending, Disabled }
    public enum SummaryDisplayAreas { Default = 0, None = 1 }
    public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell, NextRow }
    public enum TipStyle { Default, Show, Hide }
    public enum UltraComboStyle { DropDown, DropDownList }
    public enum ViewStyle { SingleBand, MultiBand }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
    public enum InvalidValueBehavior { Default, RevertValue, RetainValueAndFocus }
    public enum Nullable { Automatic, Null, Nothing }
    public enum UltraGridAction { ExitEditMode, EnterEditMode, NextRow, PrevRow, FirstRowInGrid, LastRowInGrid, CommitRow, DeleteRows, UndoCell, UndoRow }
    public enum RefreshRow { RefreshDisplay, ReloadData, FireInitializeRow }
    public enum FilterComparisionOperator { Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo, Like, Contains, StartsWith }
    public enum FilterLogicalOperator { And, Or }
    public enum RowFilterMode { Default, AllRowsInBand }
    public enum DetailPopulation { Default }
    public enum ProcessMode { Synchronous, Lazy }
    public enum GridRowType { DataRow }
    public enum ChildRow { First, Last }

    // ---- layout objects: plain settings that the view reads ----
    public class UltraGridOverride
    {
        public DefaultableBoolean AllowUpdate { get; set; }
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public AllowGroupMoving AllowGroupMoving { get; set; }
        public AllowGroupSwapping AllowGroupSwapping { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeGroupByRow { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
        public HeaderStyle RowSelectorStyle { get; set; }
        public int RowSelectorWidth { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleHeader { get; set; }
        public RowSizing RowSizing { get; set; }
        public FixedRowIndicator FixedRowIndicator { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public FilterOperandStyle FilterOperandStyle { get; set; }
        public RowFilterMode RowFilterMode { get; set; }
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }
        public TipStyle TipStyleScroll { get; set; }
        public DefaultableBoolean GroupByColumnsHidden { get; set; }
        public DefaultableBoolean SelectedAppearancesEnabled { get; set; }
        public int CellPadding { get; set; }
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance RowAlternateAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance SelectedRowAppearance { get; set; } = new Appearance();
        public Appearance SelectedCellAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance RowSelectorAppearance { get; set; } = new Appearance();
        public Appearance FilterRowPromptAppearance { get; set; } = new Appearance();
        public Appearance FilterClearButtonAppearance { get; set; } = new Appearance();
        public Appearance FilterCellAppearance { get; set; } = new Appearance();
        public Appearance CellButtonAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
    }

    public class GroupByBox
    {
        public bool Hidden { get; set; }
        public string Prompt { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public UIElementBorderStyle ButtonBorderStyle { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance PromptAppearance { get; set; } = new Appearance();
        public Appearance BandLabelAppearance { get; set; } = new Appearance();
    }
    public class AddNewBox
    {
        public bool Hidden { get; set; } = true;
        public UIElementBorderStyle BorderStyle { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public Color ButtonConnectorColor { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ButtonAppearance { get; set; } = new Appearance();
    }
    public class EmptyRowSettings { public EmptyRowStyle Style { get; set; } public bool ShowEmptyRows { get; set; } }
    public class RowScrollRegion
    {
        private readonly UltraGridBase grid;
        internal RowScrollRegion(UltraGridBase g) { grid = g; }
        public int ScrollPosition { get { return (grid as UltraGrid)?.FirstDisplayedScrollingRowIndex ?? 0; } set { var g = grid as UltraGrid; if (g != null && value >= 0 && value < g.RowCount) g.FirstDisplayedScrollingRowIndex = value; } }
        public void ScrollRowIntoView(UltraGridRow row) { (grid as UltraGrid)?.ShowRow(row); }
        public void Scroll(RowScrollAction action) { var g = grid as UltraGrid; if (g == null || g.RowCount == 0) return; ScrollPosition = action == RowScrollAction.Top ? 0 : action == RowScrollAction.Bottom ? g.RowCount - 1 : ScrollPosition + (action == RowScrollAction.LineDown ? 1 : action == RowScrollAction.LineUp ? -1 : 0); }
    }
    public class ColScrollRegion { public void ScrollCellIntoView(UltraGridCell cell, RowScrollRegion rows) { if (cell != null) rows.ScrollRowIntoView(cell.Row); } }
    public enum RowScrollAction { LineUp, LineDown, Top, Bottom }
    public class RowScrollRegionsCollection : List<RowScrollRegion> { }

    public class UltraGridLayout
    {
        internal readonly UltraGridBase Grid;
        internal UltraGridLayout(UltraGridBase g) { Grid = g; Bands = new BandsCollection(this); BandsSerializer = new BandsCollection(this, Bands); RowScrollRegions.Add(new RowScrollRegion(g)); }
        public BandsCollection Bands { get; }
        // The bands as designed (those that InitializeComponent adds), not those that a data source's binding adds.
        public BandsCollection BandsSerializer { get; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ValueListsCollection ValueLists { get; } = new ValueListsCollection();
        public AppearancesCollection Appearances { get; } = new AppearancesCollection();
        public RowsCollection Rows { get { return Grid.Rows; } }
        public Infragistics.Win.UIElement UIElement { get { return Grid.HitElement(); } }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public AddNewBox AddNewBox { get; } = new AddNewBox();
        public EmptyRowSettings EmptyRowSettings { get; } = new EmptyRowSettings();
        public RowScrollRegionsCollection RowScrollRegions { get; } = new RowScrollRegionsCollection();
        public List<ColScrollRegion> ColScrollRegions { get; } = new List<ColScrollRegion> { new ColScrollRegion() };
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance CaptionAppearance { get; set; } = new Appearance();
        private AutoFitStyle autoFit;
        public AutoFitStyle AutoFitStyle { get { return autoFit; } set { autoFit = value; Grid.LayoutChanged(); } }
        public bool AutoFitColumns { get { return autoFit == AutoFitStyle.ResizeAllColumns; } set { AutoFitStyle = value ? AutoFitStyle.ResizeAllColumns : AutoFitStyle.None; } }
        public ViewStyle ViewStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public TabNavigation TabNavigation { get; set; }
        public LoadStyle LoadStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; set; } = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
        public DefaultableBoolean CaptionVisible { get; set; }
        public Color RowConnectorColor { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public int MaxColScrollRegions { get; set; }
        public Image FixedRowOnImage { get; set; }
        public Image FixedRowOffImage { get; set; }
        public Image FixedHeaderOnImage { get; set; }
        public Image FixedHeaderOffImage { get; set; }
    }

    public class ValueListsCollection : List<ValueList>
    {
        public ValueList this[string key] { get { return Find(v => v.Key == key); } }
        public ValueList Add(string key) { var v = new ValueList { Key = key }; Add(v); return v; }
        public bool Exists(string key) { return this[key] != null; }
    }

    // ---- bands and columns ----
    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly List<UltraGridBand> list = new List<UltraGridBand>();
        internal readonly UltraGridLayout Layout;
        private readonly BandsCollection bands;
        internal BandsCollection(UltraGridLayout l, BandsCollection bands = null) { Layout = l; this.bands = bands; }
        public int Count { get { return list.Count; } }
        public UltraGridBand this[int i] { get { return list[i]; } }
        public UltraGridBand this[string key] { get { var b = list.Find(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); if (b == null) throw new KeyNotFoundException("Band " + key); return b; } }
        public bool Exists(string key) { return list.Exists(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public void Add(UltraGridBand b) { b.Layout = Layout; list.Add(b); bands?.Add(b); }
        internal void Clear() { list.Clear(); }
        public IEnumerator<UltraGridBand> GetEnumerator() { return ((IEnumerable<UltraGridBand>)list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ColumnFilter
    {
        public FilterConditionsCollection FilterConditions { get; } = new FilterConditionsCollection();
        public FilterLogicalOperator LogicalOperator { get; set; }
        public void ClearFilterConditions() { FilterConditions.Clear(); }
    }
    public class FilterCondition
    {
        public FilterCondition(FilterComparisionOperator op, object value) { ComparisionOperator = op; CompareValue = value; }
        public FilterComparisionOperator ComparisionOperator { get; set; }
        public object CompareValue { get; set; }
        internal bool Match(object v)
        {
            var a = v == null || v == DBNull.Value ? "" : Convert.ToString(v); var b = Convert.ToString(CompareValue) ?? "";
            int c;
            try { c = v is IComparable x && !(v is string) && CompareValue != null ? x.CompareTo(Convert.ChangeType(CompareValue, v.GetType())) : string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase); }
            catch { c = string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase); }
            switch (ComparisionOperator)
            {
                case FilterComparisionOperator.NotEquals: return c != 0;
                case FilterComparisionOperator.LessThan: return c < 0;
                case FilterComparisionOperator.LessThanOrEqualTo: return c <= 0;
                case FilterComparisionOperator.GreaterThan: return c > 0;
                case FilterComparisionOperator.GreaterThanOrEqualTo: return c >= 0;
                case FilterComparisionOperator.Contains: case FilterComparisionOperator.Like: return a.IndexOf(b.Trim('*', '%'), StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterComparisionOperator.StartsWith: return a.StartsWith(b, StringComparison.CurrentCultureIgnoreCase);
                default: return c == 0;
            }
        }
    }
    public class FilterConditionsCollection : List<FilterCondition>
    {
        internal Action Changed;
        public FilterCondition Add(FilterComparisionOperator op, object value) { var f = new FilterCondition(op, value); base.Add(f); Changed?.Invoke(); return f; }
        public new void Clear() { base.Clear(); Changed?.Invoke(); }
    }
    public class ColumnFiltersCollection
    {
        private readonly UltraGridBand band; private readonly Dictionary<string, ColumnFilter> map = new Dictionary<string, ColumnFilter>(StringComparer.OrdinalIgnoreCase);
        internal ColumnFiltersCollection(UltraGridBand b) { band = b; }
        public ColumnFilter this[string key]
        {
            get
            {
                ColumnFilter f;
                if (!map.TryGetValue(key, out f)) { f = new ColumnFilter(); f.FilterConditions.Changed = () => band.Layout?.Grid.Refilter(); map[key] = f; }
                return f;
            }
        }
        public ColumnFilter this[UltraGridColumn c] { get { return this[c.Key]; } }
        internal bool Pass(UltraGridRow r)
        {
            foreach (var kv in map)
            {
                var conds = kv.Value.FilterConditions; if (conds.Count == 0 || !r.Band.Columns.Exists(kv.Key)) continue;
                var v = r.Cells[kv.Key].Value;
                bool ok = kv.Value.LogicalOperator == FilterLogicalOperator.And ? conds.All(c => c.Match(v)) : conds.Any(c => c.Match(v));
                if (!ok) return false;
            }
            return true;
        }
    }

    public class UltraGridBand
    {
        public UltraGridBand(string key, int parentBandIndex) { Key = key; ParentIndex = parentBandIndex; Columns = new ColumnsCollection(this); ColumnFilters = new ColumnFiltersCollection(this); }
        internal int ParentIndex;
        internal UltraGridLayout Layout;
        internal PropertyDescriptor ChildProperty;
        public string Key { get; set; }
        public int Index { get { if (Layout == null) return 0; for (int i = 0; i < Layout.Bands.Count; i++) if (Layout.Bands[i] == this) return i; return -1; } }
        internal UltraGridBand ParentBand { get { return Layout != null && ParentIndex >= 0 && ParentIndex < Layout.Bands.Count ? Layout.Bands[ParentIndex] : null; } }
        public ColumnsCollection Columns { get; }
        public ColumnFiltersCollection ColumnFilters { get; }
        public SortedColumnsCollection SortedColumns { get; } = new SortedColumnsCollection();
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public bool Hidden { get; set; }
        public bool ColHeadersVisible { get; set; } = true;
        public RowLayoutStyle RowLayoutStyle { get; set; }
        public bool CardView { get; set; }
        public string Header { get; set; }
        public UltraGridLayout DisplayLayout { get { return Layout; } }
        public bool GroupHeadersVisible { get; set; }
        public CardSettings CardSettings { get; } = new CardSettings();
        // Every row of this band, under all parent rows.
        public IEnumerable GetRowEnumerator(GridRowType type)
        {
            var g = Layout?.Grid; if (g == null) return new UltraGridRow[0];
            var found = new List<UltraGridRow>(); Walk(g.Rows, found); return found;
        }
        private void Walk(RowsCollection rows, List<UltraGridRow> found)
        {
            foreach (UltraGridRow r in rows)
            {
                if (r.Band == this) found.Add(r);
                else foreach (UltraGridChildBand c in r.ChildBands) Walk(c.Rows, found);
            }
        }
    }
    public class CardSettings { public bool ShowCaption { get; set; } }

    public class SortedColumnsCollection : List<UltraGridColumn>
    {
        public void Add(UltraGridColumn c, bool descending) { Add(c, descending, false); }
        public void Add(UltraGridColumn c, bool descending, bool groupBy)
        {
            Remove(c); base.Add(c); c.sortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
            c.Band.Layout?.Grid.Resort();
        }
        public new void Clear() { foreach (var c in this) c.sortIndicator = SortIndicator.None; base.Clear(); }
        public void RefreshSort(bool regroup) { if (Count > 0) this[0].Band.Layout?.Grid.Resort(); }
        public UltraGridColumn this[string key] { get { return Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)); } }
        public bool Exists(string key) { return this[key] != null; }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> list = new List<UltraGridColumn>();
        internal readonly UltraGridBand Band;
        internal ColumnsCollection(UltraGridBand b) { Band = b; }
        public int Count { get { return list.Count; } }
        public UltraGridColumn this[int i] { get { return list[i]; } }
        public UltraGridColumn this[string key] { get { var i = IndexOf(key); if (i < 0) throw new KeyNotFoundException("Column '" + key + "' not found"); return list[i]; } }
        public bool Exists(string key) { return IndexOf(key) >= 0; }
        public int IndexOf(string key) { return list.FindIndex(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public int IndexOf(UltraGridColumn c) { return list.IndexOf(c); }
        public UltraGridColumn Add(string key) { return Add(key, key); }
        public UltraGridColumn Add(string key, string caption) { var c = new UltraGridColumn(key); c.Header.Caption = caption; Insert(c); return c; }
        public void AddRange(object[] cols) { foreach (UltraGridColumn c in cols) Insert(c); }
        internal void Insert(UltraGridColumn c)
        {
            c.Band = this.Band; if (c.visiblePosition < 0) c.visiblePosition = list.Count; list.Add(c);
            Band.Layout?.Grid.LayoutChanged();
        }
        public void Remove(UltraGridColumn c) { list.Remove(c); Band.Layout?.Grid.LayoutChanged(); }
        public void Remove(string key) { var i = IndexOf(key); if (i >= 0) Remove(list[i]); }
        public void Clear() { list.Clear(); Band.Layout?.Grid.LayoutChanged(); }
        internal List<UltraGridColumn> Ordered { get { return list.OrderBy(c => c.visiblePosition).ToList(); } }
        public IEnumerator<UltraGridColumn> GetEnumerator() { return ((IEnumerable<UltraGridColumn>)list.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ColumnHeader
    {
        private readonly UltraGridColumn col; private string caption;
        internal ColumnHeader(UltraGridColumn c) { col = c; }
        public string Caption { get { return caption ?? col.Key; } set { caption = value; col.Changed(); } }
        public int VisiblePosition { get { return col.visiblePosition; } set { col.MoveTo(value); } }
        public Appearance Appearance { get; set; } = new Appearance();
        public string ToolTipText { get; set; }
        public bool Fixed { get; set; }
        public UltraGridColumn Column { get { return col; } }
        public UltraGridBand Band { get { return col.Band; } }
        public override string ToString() { return Caption; }
    }
    public class ColumnLayoutInfo
    {
        public NodeLabelPosition LabelPosition { get; set; }
        public Size MinimumCellSize { get; set; }
        public Size PreferredLabelSize { get; set; }
        public Size PreferredCellSize { get; set; }
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
    }
    public enum NodeLabelPosition { Default, None, Top, Bottom, Left, Right }
    public class BindingMemberInfo { internal BindingMemberInfo(string f) { BindingField = f; } public string BindingField { get; } }

    public class UltraGridColumn
    {
        public UltraGridColumn(string key) { Key = key; Header = new ColumnHeader(this); }
        public UltraGridColumn(string key, int bandIndex) : this(key) { }
        public UltraGridColumn(string key, int visiblePosition, object valueList, int sortedIndex, SortIndicator sortIndicator, bool hidden) : this(key)
        {
            if (visiblePosition >= 0) this.visiblePosition = visiblePosition; this.valueList = valueList as IValueList; this.sortIndicator = sortIndicator; this.hidden = hidden;
        }
        internal int visiblePosition = -1; internal SortIndicator sortIndicator; private bool hidden; private int width = 100; private IValueList valueList;
        internal PropertyDescriptor Property;
        public string Key { get; set; }
        public UltraGridBand Band { get; internal set; }
        public int Index { get { return Band == null ? -1 : Band.Columns.IndexOf(this); } }
        public ColumnHeader Header { get; }
        public bool Hidden { get { return hidden; } set { hidden = value; Changed(); } }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public Activation CellActivation { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public ColumnStyle Style { get; set; }
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
        public CellDisplayStyle CellDisplayStyle { get; set; }
        public IValueList ValueList { get { return valueList; } set { valueList = value; Changed(); } }
        public string Format { get; set; }
        public string MaskInput { get; set; }
        public string NullText { get; set; }
        public Nullable Nullable { get; set; }
        public InvalidValueBehavior InvalidValueBehavior { get; set; }
        private Control editorComponent;
        public Control EditorComponent { get { return editorComponent; } set { editorComponent = value; Changed(); } }
        // The list the cells choose from and show the texts of: the column's value list, or that of the combo it edits with.
        internal IValueList List { get { return valueList ?? (editorComponent as Infragistics.Win.UltraWinEditors.UltraComboEditor)?.ValueList; } }
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance CellButtonAppearance { get; set; } = new Appearance();
        public ColumnLayoutInfo RowLayoutColumnInfo { get; } = new ColumnLayoutInfo();
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public DefaultableBoolean AutoSizeEdit { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public DefaultableBoolean IgnoreMultiCellOperation { get; set; }
        public FilterOperandStyle FilterOperandStyle { get; set; }
        public Control EditorControl { get { return EditorComponent; } set { EditorComponent = value; } }
        public int MaxLength { get; set; }
        public object Tag { get; set; }
        public SortComparisonType SortComparisonType { get; set; }
        public bool Selected { get; set; }
        public Type DataType { get { return Property != null ? Property.PropertyType : dataType ?? typeof(string); } set { dataType = value; } }
        private Type dataType;
        public BindingMemberInfo BindingMemberInfo { get { return new BindingMemberInfo(Property?.Name ?? Key); } }
        public SortIndicator SortIndicator
        {
            get { return sortIndicator; }
            set
            {
                sortIndicator = value;
                if (Band == null) return;
                if (value == SortIndicator.Ascending || value == SortIndicator.Descending) { if (!Band.SortedColumns.Contains(this)) Band.SortedColumns.Insert(0, this); }
                else Band.SortedColumns.Remove(this);
                Band.Layout?.Grid.Resort();
            }
        }
        internal void MoveTo(int pos)
        {
            if (Band == null) { visiblePosition = pos; return; }
            var order = Band.Columns.Ordered; order.Remove(this);
            order.Insert(Math.Max(0, Math.Min(pos, order.Count)), this);
            for (int i = 0; i < order.Count; i++) order[i].visiblePosition = i;
            Changed();
        }
        public void PerformAutoResize() { Band?.Layout?.Grid.AutoSizeAll(); }
        internal void Changed() { Band?.Layout?.Grid.LayoutChanged(); }
        // The text that a value shows in this column: its value list's text, or the value formatted.
        internal string Display(object v)
        {
            if (List != null) { var t = List.GetText(v); if (t != null) return t; }
            if (v == null || v == DBNull.Value) return NullText ?? "";
            if (!string.IsNullOrEmpty(Format) && v is IFormattable f) return f.ToString(Format, null);
            return v.ToString();
        }
        public override string ToString() { return Key; }
    }

    // ---- rows and cells ----
    public class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow r, UltraGridColumn c) { Row = r; Column = c; }
        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }
        public UltraGridBand Band { get { return Row.Band; } }
        internal object stored, original; internal bool hasOriginal;
        public object Value
        {
            get
            {
                if (Column.Property != null && Row.ListObject != null)
                {
                    if (Row.ListObject is DataRowView v && v.Row.RowState == DataRowState.Detached && v.IsNew == false) return null;
                    try { return Column.Property.GetValue(Row.ListObject); } catch (DeletedRowInaccessibleException) { return null; }
                }
                return stored;
            }
            set
            {
                if (!hasOriginal) { original = Value; hasOriginal = true; }
                if (Column.Property != null && Row.ListObject != null)
                {
                    object v = value;
                    if (Row.ListObject is DataRowView) v = value ?? DBNull.Value;
                    else if (v == DBNull.Value) v = null;
                    if (v != null && v != DBNull.Value && !Column.Property.PropertyType.IsInstanceOfType(v))
                    {
                        var t = System.Nullable.GetUnderlyingType(Column.Property.PropertyType) ?? Column.Property.PropertyType;
                        try { v = t == typeof(Guid) ? new Guid(v.ToString()) : t.IsEnum ? Enum.Parse(t, v.ToString()) : Convert.ChangeType(v, t); } catch { }
                    }
                    Column.Property.SetValue(Row.ListObject, v);
                }
                else stored = value;
                Row.Grid?.RefreshRow(Row);
            }
        }
        public object OriginalValue { get { return hasOriginal ? original : Value; } }
        public string Text { get { return Column.Display(Value); } }
        public bool DataChanged { get { return hasOriginal && !Equals(original, Value); } }
        private Appearance appearance;
        public Appearance Appearance { get { return appearance ?? (appearance = new Appearance()); } set { appearance = value; Row.Grid?.RefreshRow(Row); } }
        internal bool HasAppearance { get { return appearance != null; } }
        public Appearance ButtonAppearance { get; set; }
        public Activation Activation { get; set; }
        public bool Hidden { get; set; }
        public object Tag { get; set; }
        public IValueList ValueList { get; set; }
        public bool Selected { get; set; }
        public ColumnStyle Style { get; set; }
        public Control EditorComponent { get; set; }
        public bool IsInEditMode { get { var g = Row.Grid as UltraGrid; return g != null && g.IsCurrentCellInEditMode && g.ActiveCell == this; } }
        public bool Activated { get { return Row.Grid?.ActiveCell == this; } }
        public EditorResolved EditorResolved { get { return Column.DataType == typeof(bool) ? new CheckEditor(this) : new EditorResolved(this); } }
        public void Activate() { if (Row.Grid != null) Row.Grid.ActiveCell = this; }
        public void CancelUpdate() { if (hasOriginal) { var o = original; Value = o; hasOriginal = false; } }
        public void Refresh() { Row.Grid?.RefreshRow(Row); }
        public override string ToString() { return Text; }
    }
    // The value being edited in a cell.
    public class EditorResolved
    {
        private readonly UltraGridCell cell;
        internal EditorResolved(UltraGridCell c) { cell = c; }
        public object Value { get { var g = cell.Row.Grid as UltraGrid; return g != null && cell.IsInEditMode && g.EditingControl != null ? (object)g.EditingControl.Text : cell.Value; } }
        public string CurrentEditText { get { return Value == null ? "" : Value.ToString(); } }
        public bool IsInEditMode { get { return cell.IsInEditMode; } }
    }
    // The editor of a check box cell: its check state follows the value being edited.
    public class CheckEditor : EditorResolved
    {
        internal CheckEditor(UltraGridCell c) : base(c) { }
        public System.Windows.Forms.CheckState CheckState { get { var v = Value; bool b; return v is bool ? ((bool)v ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked) : bool.TryParse(v?.ToString(), out b) && b ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked; } }
    }

    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly UltraGridRow row; private readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();
        internal CellsCollection(UltraGridRow r) { row = r; }
        public UltraGridCell this[UltraGridColumn c] { get { UltraGridCell x; if (!cells.TryGetValue(c, out x)) cells[c] = x = new UltraGridCell(row, c); return x; } }
        public UltraGridCell this[string key] { get { return this[row.Band.Columns[key]]; } }
        public UltraGridCell this[int i] { get { return this[row.Band.Columns[i]]; } }
        public int Count { get { return row.Band.Columns.Count; } }
        public UltraGridCell[] All { get { return this.Cast<UltraGridCell>().ToArray(); } }
        public bool Exists(string key) { return row.Band.Columns.Exists(key); }
        public int IndexOf(UltraGridCell c) { return row.Band.Columns.IndexOf(c.Column); }
        public int IndexOf(string key) { return row.Band.Columns.IndexOf(key); }
        public IEnumerator<UltraGridCell> GetEnumerator() { foreach (UltraGridColumn c in row.Band.Columns) yield return this[c]; }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraGridRow
    {
        internal UltraGridRow(UltraGridBase grid, UltraGridBand band, object listObject, UltraGridRow parent) { Grid = grid; Band = band; ListObject = listObject; ParentRow = parent; Cells = new CellsCollection(this); }
        internal UltraGridBase Grid;
        internal RowsCollection Owner;
        internal bool selected;
        public UltraGridBand Band { get; }
        public object ListObject { get; internal set; }
        internal UltraGridRow ParentRow { get; }
        public CellsCollection Cells { get; }
        public int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }
        public int ListIndex { get { return Owner?.List == null ? -1 : Owner.List.IndexOf(ListObject); } }
        public bool IsDataRow { get { return true; } }
        internal bool IsFilteredOut { get { return !Band.ColumnFilters.Pass(this); } }
        public bool DataChanged { get { return ListObject is DataRowView v && v.Row.RowState != DataRowState.Unchanged; } }
        private bool hidden;
        public bool Hidden { get { return hidden; } set { hidden = value; Grid?.Refilter(); } }
        public bool Selected { get { return selected; } set { Grid?.SetSelected(this, value); } }
        public bool Activated { get { return Grid?.ActiveRow == this; } }
        public bool Expanded { get; set; }
        public object Tag { get; set; }
        public string Description { get; set; }
        public int Height { get; set; } = 20;
        public bool Fixed { get; set; }
        private Appearance appearance;
        public Appearance Appearance { get { return appearance ?? (appearance = new Appearance()); } set { appearance = value; Grid?.RefreshRow(this); } }
        internal bool HasAppearance { get { return appearance != null; } }
        public Appearance CellAppearance { get; set; }
        public Appearance RowSelectorAppearance { get; set; }
        private ChildBandsCollection childBands;
        internal ChildBandsCollection ChildBands { get { return childBands ?? (childBands = new ChildBandsCollection(this)); } }
        public void Activate() { if (Grid != null) Grid.ActiveRow = this; }
        public object GetCellValue(UltraGridColumn column) { return Cells[column].Value; }
        public bool Delete() { return Delete(true); }
        public bool Delete(bool displayPrompt) { return Grid != null && Grid.DeleteRows(new[] { this }, displayPrompt); }
        public bool Update() { if (ListObject is IEditableObject e) e.EndEdit(); return true; }
        public void CancelUpdate() { if (ListObject is IEditableObject e) e.CancelEdit(); Grid?.RefreshRow(this); }
        public void Refresh() { Grid?.RefreshRow(this); }
        public void Refresh(RefreshRow how, bool recursive) { Refresh(how); }
        public void Refresh(RefreshRow how) { if (how == UltraWinGrid.RefreshRow.FireInitializeRow) Grid?.FireInitializeRow(this, true); Grid?.RefreshRow(this); }
        public void ExpandAll() { Expanded = true; }
        public void CollapseAll() { Expanded = false; }
    }

    internal class UltraGridChildBand
    {
        internal UltraGridChildBand(UltraGridRow parent, UltraGridBand band) { Band = band; ParentRow = parent; }
        public UltraGridBand Band { get; }
        internal UltraGridRow ParentRow { get; }
        private RowsCollection rows;
        public RowsCollection Rows
        {
            get
            {
                if (rows == null) { rows = new RowsCollection(ParentRow.Grid, Band, ParentRow); rows.Load(Band.ChildProperty?.GetValue(ParentRow.ListObject) as IList); }
                return rows;
            }
        }
        public string Key { get { return Band.Key; } }
    }
    internal class ChildBandsCollection : IEnumerable
    {
        private readonly List<UltraGridChildBand> list = new List<UltraGridChildBand>();
        internal ChildBandsCollection(UltraGridRow row)
        {
            var layout = row.Band.Layout; if (layout == null) return;
            foreach (UltraGridBand b in layout.Bands) if (b.ParentBand == row.Band && b.ChildProperty != null) list.Add(new UltraGridChildBand(row, b));
        }
        public int Count { get { return list.Count; } }
        public UltraGridChildBand this[int i] { get { return list[i]; } }
        public UltraGridChildBand this[string key] { get { return list.Find(b => string.Equals(b.Key, key, StringComparison.OrdinalIgnoreCase)); } }
        public UltraGridChildBand this[UltraGridBand band] { get { return list.Find(b => b.Band == band); } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        internal readonly List<UltraGridRow> rows = new List<UltraGridRow>();
        internal IList List; private readonly UltraGridBase grid; private readonly UltraGridRow parent;
        internal RowsCollection(UltraGridBase g, UltraGridBand band, UltraGridRow parent) { grid = g; Band = band; this.parent = parent; }
        public UltraGridBand Band { get; internal set; }
        public int Count { get { return rows.Count; } }
        public UltraGridRow this[int i] { get { return rows[i]; } }
        public int IndexOf(UltraGridRow r) { return rows.IndexOf(r); }
        public bool Contains(UltraGridRow r) { return rows.Contains(r); }
        public UltraGridRow[] All { get { return rows.ToArray(); } }
        public UltraGridRow GetRowWithListIndex(int listIndex) { return List == null || listIndex < 0 || listIndex >= List.Count ? null : rows.Find(r => r.ListObject == List[listIndex]); }
        public UltraGridRow[] GetFilteredInNonGroupByRows() { return rows.Where(r => !r.IsFilteredOut).ToArray(); }
        public void Refresh(RefreshRow how, bool recursive) { Refresh(how); }
        public void Refresh(RefreshRow how) { if (how == RefreshRow.FireInitializeRow) foreach (var r in rows) grid.FireInitializeRow(r, true); grid.Reload(); }
        public void ExpandAll(bool recursive) { foreach (var r in rows) r.Expanded = true; }
        public void CollapseAll(bool recursive) { foreach (var r in rows) r.Expanded = false; }
        // Makes the rows again from the list, keeping the row objects of list items already shown.
        internal void Load(IList list)
        {
            List = list;
            var old = new Dictionary<object, UltraGridRow>();
            foreach (var r in rows) if (r.ListObject != null && !old.ContainsKey(r.ListObject)) old[r.ListObject] = r;
            rows.Clear();
            if (list == null) return;
            foreach (var o in list)
            {
                UltraGridRow r;
                if (o == null || !old.TryGetValue(o, out r)) r = new UltraGridRow(grid, Band, o, parent);
                r.Owner = this; rows.Add(r);
            }
            Sort();
        }
        internal void Sort()
        {
            var sorted = Band.SortedColumns.Where(c => c.sortIndicator == SortIndicator.Ascending || c.sortIndicator == SortIndicator.Descending).ToList();
            if (sorted.Count == 0) return;
            var keyed = rows.Select((r, i) => new { r, i }).ToList();
            keyed.Sort((a, b) =>
            {
                foreach (var c in sorted)
                {
                    int x = Compare(a.r.Cells[c].Value, b.r.Cells[c].Value, c);
                    if (x != 0) return c.sortIndicator == SortIndicator.Descending ? -x : x;
                }
                return a.i.CompareTo(b.i);
            });
            rows.Clear(); rows.AddRange(keyed.Select(k => k.r));
        }
        private static int Compare(object a, object b, UltraGridColumn c)
        {
            bool an = a == null || a == DBNull.Value, bn = b == null || b == DBNull.Value;
            if (an || bn) return an == bn ? 0 : an ? -1 : 1;
            if (c.ValueList != null) return string.Compare(c.Display(a), c.Display(b), StringComparison.CurrentCultureIgnoreCase);
            if (a is string sa) return string.Compare(sa, b.ToString(), c.SortComparisonType == SortComparisonType.CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
        public IEnumerator<UltraGridRow> GetEnumerator() { return ((IEnumerable<UltraGridRow>)rows.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        internal readonly List<UltraGridRow> list = new List<UltraGridRow>(); private readonly UltraGridBase grid;
        internal SelectedRowsCollection(UltraGridBase g) { grid = g; }
        public int Count { get { return list.Count; } }
        public UltraGridRow this[int i] { get { return list[i]; } }
        public UltraGridRow[] All { get { return list.ToArray(); } }
        public void Add(UltraGridRow r) { grid.SetSelected(r, true); }
        public void AddRange(UltraGridRow[] rows) { foreach (var r in rows) grid.SetSelected(r, true); }
        public void Remove(UltraGridRow r) { grid.SetSelected(r, false); }
        public void Clear() { foreach (var r in list.ToArray()) grid.SetSelected(r, false); }
        public bool Contains(UltraGridRow r) { return list.Contains(r); }
        public int IndexOf(UltraGridRow r) { return list.IndexOf(r); }
        public IEnumerator<UltraGridRow> GetEnumerator() { return ((IEnumerable<UltraGridRow>)list.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    public class SelectedCellsCollection : List<UltraGridCell> { }
    public class SelectedColsCollection : List<ColumnHeader> { }
    public class Selected
    {
        internal Selected(UltraGridBase g) { Rows = new SelectedRowsCollection(g); }
        public SelectedRowsCollection Rows { get; }
        public SelectedCellsCollection Cells { get; } = new SelectedCellsCollection();
        public SelectedColsCollection Columns { get; } = new SelectedColsCollection();
    }

    // ---- events ----
    public class InitializeLayoutEventArgs : EventArgs { internal InitializeLayoutEventArgs(UltraGridLayout l) { Layout = l; } public UltraGridLayout Layout { get; } }
    public class InitializeRowEventArgs : EventArgs { internal InitializeRowEventArgs(UltraGridRow r, bool re) { Row = r; ReInitialize = re; } public UltraGridRow Row { get; } public bool ReInitialize { get; } }
    public class DoubleClickRowEventArgs : EventArgs { public DoubleClickRowEventArgs(UltraGridRow r) { Row = r; } public UltraGridRow Row { get; } public RowArea RowArea { get; internal set; } }
    public enum RowArea { Cells, RowSelectorArea, Other }
    public class CellEventArgs : EventArgs { public CellEventArgs(UltraGridCell c) { Cell = c; } public UltraGridCell Cell { get; } }
    public class CancelableCellEventArgs : CancelEventArgs { public CancelableCellEventArgs(UltraGridCell c) { Cell = c; } public UltraGridCell Cell { get; } }
    public class ClickCellEventArgs : CellEventArgs { public ClickCellEventArgs(UltraGridCell c) : base(c) { } }
    public class AfterSelectChangeEventArgs : EventArgs { public AfterSelectChangeEventArgs(Type t) { Type = t; } public Type Type { get; } }
    public class BeforeSelectChangeEventArgs : CancelEventArgs { public BeforeSelectChangeEventArgs(Type t, Selected s) { Type = t; NewSelections = s; } public Type Type { get; } public Selected NewSelections { get; } }
    public class BeforeSortChangeEventArgs : CancelEventArgs { public BeforeSortChangeEventArgs(UltraGridBand b, SortedColumnsCollection s) { Band = b; SortedColumns = s; } public UltraGridBand Band { get; } public SortedColumnsCollection SortedColumns { get; } public bool ProcessMode { get; set; } }
    public class BandEventArgs : EventArgs { public BandEventArgs(UltraGridBand b) { Band = b; } public UltraGridBand Band { get; } }
    public class BeforeRowsDeletedEventArgs : CancelEventArgs { public BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool prompt) { Rows = rows; DisplayPromptMsg = prompt; } public UltraGridRow[] Rows { get; } public bool DisplayPromptMsg { get; set; } }
    public class RowScrollRegionEventArgs : EventArgs { public RowScrollRegionEventArgs(RowScrollRegion r) { RowScrollRegion = r; } public RowScrollRegion RowScrollRegion { get; } }
    public class AfterColPosChangedEventArgs : EventArgs { public AfterColPosChangedEventArgs(ColumnHeader[] h) { ColumnHeaders = h; } public ColumnHeader[] ColumnHeaders { get; } public PosChanged PosChanged { get; internal set; } }
    public enum PosChanged { Moved, Sized }
    public class CellDataErrorEventArgs : EventArgs { public bool RaiseErrorEvent { get; set; } = true; public bool RestoreOriginalValue { get; set; } = true; public bool StayInEditMode { get; set; } public bool ForceExit { get; } }
    public class ErrorEventArgs : EventArgs { public ErrorEventArgs(Exception ex) { Exception = ex; ErrorText = ex?.Message; } public Exception Exception { get; } public string ErrorText { get; set; } public bool Cancel { get; set; } }
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
    public delegate void BeforeSelectChangeEventHandler(object sender, BeforeSelectChangeEventArgs e);
    public delegate void BeforeSortChangeEventHandler(object sender, BeforeSortChangeEventArgs e);
    public delegate void BandEventHandler(object sender, BandEventArgs e);
    public delegate void AfterColPosChangedEventHandler(object sender, AfterColPosChangedEventArgs e);
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
    public delegate void RowScrollRegionEventHandler(object sender, RowScrollRegionEventArgs e);
    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

    // The data side of UltraGrid and UltraCombo: bands, columns and rows made from the data source.
    internal interface UltraGridBase
    {
        Infragistics.Win.UIElement HitElement();
        UltraGridLayout DisplayLayout { get; }
        RowsCollection Rows { get; }
        UltraGridRow ActiveRow { get; set; }
        UltraGridCell ActiveCell { get; set; }
        void LayoutChanged();
        void Refilter();
        void Resort();
        void Reload();
        void RefreshRow(UltraGridRow r);
        void SetSelected(UltraGridRow r, bool value);
        bool DeleteRows(UltraGridRow[] rows, bool prompt);
        void FireInitializeRow(UltraGridRow r, bool re);
        void AutoSizeAll();
    }

    // Reads bands, columns and rows from a data source for a grid or combo.
    internal class GridBinder
    {
        private readonly UltraGridBase grid; internal object Source; internal string Member; private IBindingList hooked;
        internal Action ListChanged;
        internal GridBinder(UltraGridBase g) { grid = g; }
        internal void Bind(object source, string member)
        {
            Unhook(); Source = source; Member = member;
            var layout = grid.DisplayLayout;
            if (source == null) { grid.Rows.Load(null); return; }
            if (source is DataSet ds && string.IsNullOrEmpty(member) && ds.Tables.Count > 0) Member = member = ds.Tables[0].TableName;
            var list = Lists.Get(source, member);
            var props = Lists.Props(list, null);
            var band0 = layout.Bands.Count > 0 ? layout.Bands[0] : null;
            if (band0 == null) { band0 = new UltraGridBand(ListBindingHelper.GetListName(list, null) ?? "Band 0", -1); layout.Bands.Add(band0); }
            MakeColumns(band0, list, props, new PropertyDescriptor[0]);
            grid.Rows.Band = band0;
            grid.Rows.Load(list);
            hooked = list as IBindingList;
            if (hooked != null) hooked.ListChanged += OnListChanged;
        }
        private void MakeColumns(UltraGridBand band, IList list, PropertyDescriptorCollection props, PropertyDescriptor[] path)
        {
            foreach (UltraGridColumn c in band.Columns) c.Property = null;
            foreach (PropertyDescriptor p in props)
            {
                bool isList = typeof(IList).IsAssignableFrom(p.PropertyType) || (typeof(IListSource).IsAssignableFrom(p.PropertyType));
                if (isList && p.PropertyType != typeof(byte[]))
                {
                    if (path.Length > 3) continue;
                    var layout = grid.DisplayLayout; UltraGridBand child = null;
                    foreach (UltraGridBand b in layout.Bands) if (string.Equals(b.Key, p.Name, StringComparison.OrdinalIgnoreCase) && b.ParentBand == band) child = b;
                    if (child == null) { child = new UltraGridBand(p.Name, band.Index); layout.Bands.Add(child); }
                    child.ChildProperty = p;
                    var sub = path.Concat(new[] { p }).ToArray();
                    try { MakeColumns(child, list, Lists.Props(list, sub), sub); } catch { }
                    continue;
                }
                var i = band.Columns.IndexOf(p.Name);
                var col = i >= 0 ? band.Columns[i] : new UltraGridColumn(p.Name);
                col.Property = p;
                if (i < 0) band.Columns.Insert(col);
            }
        }
        private void OnListChanged(object s, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) { Bind(Source, Member); ListChanged?.Invoke(); return; }
            if (e.ListChangedType == ListChangedType.ItemChanged) { if (e.NewIndex >= 0 && e.NewIndex < hooked.Count) { var r = grid.Rows.rows.Find(x => x.ListObject == hooked[e.NewIndex]); if (r != null) { grid.FireInitializeRow(r, true); grid.RefreshRow(r); return; } } }
            var before = new HashSet<object>(grid.Rows.rows.Select(r => r.ListObject));
            grid.Rows.Load(hooked);
            foreach (var r in grid.Rows.rows) if (!before.Contains(r.ListObject)) grid.FireInitializeRow(r, false);
            ListChanged?.Invoke();
        }
        internal void Unhook() { if (hooked != null) hooked.ListChanged -= OnListChanged; hooked = null; }
    }
}
