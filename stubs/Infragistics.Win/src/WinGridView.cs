// Stand-in for the Infragistics UltraGrid and UltraCombo controls: the grid shows its first band in a DataGridView in
// virtual mode (see WinGrid.cs for the bands, rows and cells); the combo lists its rows' DisplayMember texts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid : DataGridView, UltraGridBase, ISupportInitialize
    {
        private readonly GridBinder binder; private readonly RowsCollection rows;
        private List<UltraGridRow> view = new List<UltraGridRow>(); private List<UltraGridColumn> viewCols = new List<UltraGridColumn>();
        private bool syncing, pending; private UltraGridRow activeRow; private UltraGridCell activeCell;
        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this); rows = new RowsCollection(this, null, null); Selected = new Selected(this);
            binder = new GridBinder(this) { ListChanged = () => Changed() };
            VirtualMode = true; AutoGenerateColumns = false; AllowUserToAddRows = false; AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false; SelectionMode = DataGridViewSelectionMode.FullRowSelect; RowHeadersWidth = 24;
            BackgroundColor = SystemColors.Window; BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        public UltraGridLayout DisplayLayout { get; }
        public new RowsCollection Rows { get { return rows; } }
        public Selected Selected { get; }
        public RowScrollRegion ActiveRowScrollRegion { get { return DisplayLayout.RowScrollRegions[0]; } }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public new object DataSource { get { return binder.Source; } set { SetDataBinding(value, binder.Member); } }
        public new string DataMember { get { return binder.Member; } set { if (binder.Source != null) SetDataBinding(binder.Source, value); else binder.Member = value; } }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        public event DoubleClickRowEventHandler DoubleClickRow;
        public event ClickCellEventHandler ClickCell;
        public event CellEventHandler CellChange, CellListSelect, AfterCellUpdate;
        public event EventHandler AfterCellActivate;
        public event CancelEventHandler SelectionDrag;
        public event EventHandler AfterRowActivate, AfterRowsDeleted, AfterExitEditMode, AfterEnterEditMode;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event BeforeSelectChangeEventHandler BeforeSelectChange;
        public event BeforeSortChangeEventHandler BeforeSortChange;
        public event BandEventHandler AfterSortChange;
        public event AfterColPosChangedEventHandler AfterColPosChanged;
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
        public event RowScrollRegionEventHandler AfterRowRegionScroll;
        public event CellDataErrorEventHandler CellDataError;
        public event ErrorEventHandler Error;
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;
        public event CancelEventHandler BeforeEnterEditMode;

        // As in a designer's InitializeComponent: a data source set between BeginInit and EndInit is bound at EndInit,
        // and a data source still initializing (a DataSet between its BeginInit and EndInit) once it is initialized.
        private bool initializing, deferredBind;
        void ISupportInitialize.BeginInit() { initializing = true; }
        void ISupportInitialize.EndInit() { initializing = false; if (deferredBind) DataBind(); }
        private void SetDataBinding(object dataSource, string dataMember)
        {
            deferredBind = false;
            var source = dataSource as ISupportInitializeNotification;
            if (initializing || (source != null && !source.IsInitialized))
            {
                binder.Source = dataSource; binder.Member = dataMember; deferredBind = true;
                if (!initializing) source.Initialized += (s, e) => { if (deferredBind && binder.Source == s) DataBind(); };
                return;
            }
            if (IsCurrentCellInEditMode) CancelEdit();
            Selected.Rows.list.Clear(); activeRow = null; activeCell = null;
            binder.Bind(dataSource, dataMember);
            InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
            foreach (var r in rows.rows) InitializeRow?.Invoke(this, new InitializeRowEventArgs(r, false));
            Sync();
        }
        public void DataBind() { SetDataBinding(binder.Source, binder.Member); }
        private int updates;
        public void BeginUpdate() { if (updates++ == 0) SuspendLayout(); }
        public void EndUpdate() { if (updates > 0 && --updates == 0) { ResumeLayout(); Sync(); } }
        // The first or last row as shown (sorted, filtered).
        public UltraGridRow GetRow(ChildRow which) { var v = rows.rows.Where(r => !r.Hidden && !r.IsFilteredOut).ToList(); return v.Count == 0 ? null : which == ChildRow.Last ? v[v.Count - 1] : v[0]; }
        public bool DeleteSelectedRows(bool displayPrompt) { return ((UltraGridBase)this).DeleteRows(Selected.Rows.All, displayPrompt); }
        // Dragging from selected rows: SelectionDrag may cancel, else the rows are the drag data.
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left || SelectionDrag == null || Selected.Rows.Count == 0 || HitTest(e.X, e.Y).RowIndex < 0) return;
            var a = new CancelEventArgs(); SelectionDrag(this, a);
        }
        // The cell being edited stays in edit (its edit commits at the end of the edit): its text so far goes to the row.
        // Only the rows whose cells the grid changed are ended: a record that a screen's boxes edit (the same row shown
        // in the grid) stays in their edit until the screen ends it.
        public bool UpdateData()
        {
            if (IsCurrentCellInEditMode) CommitEdit(DataGridViewDataErrorContexts.Commit);
            foreach (var r in rows.rows)
            {
                var changed = r.Cells.Where(c => c.hasOriginal).ToList();
                if (changed.Count == 0 || !(r.ListObject is DataRowView v) || !v.IsEdit) continue;
                changed.ForEach(c => c.hasOriginal = false);
                v.EndEdit();
            }
            return true;
        }
        public bool PerformAction(UltraGridAction a)
        {
            int i = activeRow == null ? -1 : view.IndexOf(activeRow);
            switch (a)
            {
                case UltraGridAction.ExitEditMode: return EndEdit();
                case UltraGridAction.EnterEditMode: return BeginEdit(true);
                case UltraGridAction.CommitRow: return UpdateData();
                case UltraGridAction.UndoCell: case UltraGridAction.UndoRow: return CancelEdit();
                case UltraGridAction.DeleteRows: return ((UltraGridBase)this).DeleteRows(Selected.Rows.All, true);
                case UltraGridAction.NextRow: i++; break;
                case UltraGridAction.PrevRow: i--; break;
                case UltraGridAction.FirstRowInGrid: i = 0; break;
                case UltraGridAction.LastRowInGrid: i = view.Count - 1; break;
                default: return false;
            }
            if (i < 0 || i >= view.Count) return false;
            ActiveRow = view[i]; return true;
        }

        public UltraGridRow ActiveRow
        {
            get { return activeRow; }
            set
            {
                if (value == activeRow) return;
                activeRow = value; activeCell = null;
                var i = value == null ? -1 : view.IndexOf(value);
                if (i >= 0 && ColumnCount > 0 && !syncing)
                {
                    syncing = true;
                    try { CurrentCell = base.Rows[i].Cells[CurrentCell != null ? CurrentCell.ColumnIndex : 0]; } catch (InvalidOperationException) { }
                    syncing = false;
                }
                AfterRowActivate?.Invoke(this, EventArgs.Empty);
            }
        }
        public UltraGridCell ActiveCell
        {
            get { return activeCell; }
            set
            {
                activeCell = value; if (value == null) return;
                if (activeRow != value.Row) ActiveRow = value.Row;
                activeCell = value;
                int r = view.IndexOf(value.Row), c = viewCols.IndexOf(value.Column);
                if (r >= 0 && c >= 0 && !syncing) { syncing = true; CurrentCell = base.Rows[r].Cells[c]; syncing = false; }
                AfterCellActivate?.Invoke(this, EventArgs.Empty);
            }
        }

        // ---- model to view ----
        private void Changed() { ((UltraGridBase)this).LayoutChanged(); }
        void UltraGridBase.LayoutChanged()
        {
            if (syncing || pending) return;
            if (!IsHandleCreated) { pending = true; return; }
            pending = true; BeginInvoke((MethodInvoker)(() => { pending = false; Sync(); }));
        }
        void UltraGridBase.Refilter() { Changed(); }
        void UltraGridBase.Resort() { rows.Sort(); Changed(); }
        void UltraGridBase.Reload() { rows.Load(rows.List); Changed(); }
        void UltraGridBase.RefreshRow(UltraGridRow r) { var i = view.IndexOf(r); if (i >= 0 && i < base.Rows.Count) InvalidateRow(i); }
        void UltraGridBase.AutoSizeAll() { AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }
        protected override void OnHandleCreated(EventArgs e) { syncing = true; try { base.OnHandleCreated(e); } finally { syncing = false; } pending = false; Sync(); }
        internal int ViewIndex(UltraGridRow r) { return view.IndexOf(r); }
        internal void ShowRow(UltraGridRow r) { var i = view.IndexOf(r); if (i >= 0) FirstDisplayedScrollingRowIndex = i; }
        Infragistics.Win.UIElement UltraGridBase.HitElement()
        {
            return new Infragistics.Win.UIElement(this, p =>
            {
                var h = HitTest(p.X, p.Y);
                var col = h.ColumnIndex >= 0 && h.ColumnIndex < viewCols.Count ? viewCols[h.ColumnIndex] : null;
                var row = h.RowIndex >= 0 && h.RowIndex < view.Count ? view[h.RowIndex] : null;
                if (h.Type == DataGridViewHitTestType.ColumnHeader && col != null) return new object[] { col.Header, col };
                if (row == null) return new object[0];
                return col != null ? new object[] { row.Cells[col], row, col } : new object[] { row };
            });
        }

        private bool Editable(UltraGridColumn c)
        {
            var o = DisplayLayout.Override; var b = c.Band.Override;
            if (o.AllowUpdate == DefaultableBoolean.False || b.AllowUpdate == DefaultableBoolean.False) return false;
            if (c.CellActivation != Activation.AllowEdit) return false;
            var click = c.CellClickAction != CellClickAction.Default ? c.CellClickAction : b.CellClickAction != CellClickAction.Default ? b.CellClickAction : o.CellClickAction;
            return click == CellClickAction.Default || click == CellClickAction.Edit || click == CellClickAction.EditAndSelectText;
        }
        private static bool IsImage(Type t) { return typeof(Image).IsAssignableFrom(t) || t == typeof(byte[]); }

        // Shows the visible columns and rows of the first band again.
        private void Sync()
        {
            if (syncing) return;
            syncing = true;
            try
            {
                var band = rows.Band; var o = DisplayLayout.Override;
                var cols = band == null ? new List<UltraGridColumn>() : band.Columns.Ordered.Where(c => !c.Hidden).ToList();
                if (IsCurrentCellInEditMode) CancelEdit();
                base.Rows.Clear();
                if (!cols.SequenceEqual(viewCols) || Columns.Count != cols.Count)
                {
                    Columns.Clear();
                    foreach (var c in cols)
                    {
                        DataGridViewColumn g;
                        var t = System.Nullable.GetUnderlyingType(c.DataType) ?? c.DataType;
                        if (t == typeof(bool) || c.Style == ColumnStyle.CheckBox) g = new DataGridViewCheckBoxColumn { ThreeState = false };
                        else if (IsImage(t) || c.Style == ColumnStyle.Image) g = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
                        else if (c.Style == ColumnStyle.Button) g = new DataGridViewButtonColumn();
                        else if (c.List is ValueList vl && Editable(c)) g = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat };
                        else g = new DataGridViewTextBoxColumn();
                        g.SortMode = DataGridViewColumnSortMode.Programmatic;
                        Columns.Add(g);
                    }
                }
                viewCols = cols;
                for (int i = 0; i < cols.Count; i++)
                {
                    var c = cols[i]; var g = Columns[i];
                    g.HeaderText = c.Header.Caption; g.Width = Math.Max(c.MinWidth, Math.Max(5, c.Width)); g.ReadOnly = !Editable(c);
                    g.ToolTipText = c.Header.ToolTipText;
                    if (g is DataGridViewComboBoxColumn cb && c.List is ValueList vl)
                    {
                        cb.Items.Clear(); foreach (var it in vl.ValueListItems) cb.Items.Add(it.DisplayText);
                    }
                    g.HeaderCell.SortGlyphDirection = c.SortIndicator == SortIndicator.Ascending ? SortOrder.Ascending : c.SortIndicator == SortIndicator.Descending ? SortOrder.Descending : SortOrder.None;
                    var a = c.CellAppearance; if (a.TextHAlign != HAlign.Default) g.DefaultCellStyle.Alignment = a.TextHAlign == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter : a.TextHAlign == HAlign.Right ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
                }
                var fit = DisplayLayout.AutoFitStyle;
                AutoSizeColumnsMode = fit == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                if (fit == AutoFitStyle.ExtendLastColumn && Columns.Count > 0) Columns[Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                RowHeadersVisible = o.RowSelectors == DefaultableBoolean.True;
                ColumnHeadersVisible = band == null || band.ColHeadersVisible;
                var sel = o.SelectTypeRow;
                MultiSelect = sel != SelectType.Single && sel != SelectType.SingleAutoDrag && sel != SelectType.None;
                AllowUserToOrderColumns = o.AllowColMoving != AllowColMoving.NotAllowed;
                AllowUserToResizeColumns = o.AllowColSizing != AllowColSizing.None;
                var a0 = DisplayLayout.Appearance; if (!a0.BackColor.IsEmpty) BackgroundColor = a0.BackColor;
                view = band == null ? new List<UltraGridRow>() : rows.rows.Where(r => !r.Hidden && band.ColumnFilters.Pass(r)).ToList();
                if (Columns.Count > 0) RowCount = view.Count;
                foreach (var r in Selected.Rows.list.ToArray()) if (!view.Contains(r)) { Selected.Rows.list.Remove(r); r.selected = false; }
                if (activeRow != null && !view.Contains(activeRow)) { activeRow = null; activeCell = null; }
            }
            finally { syncing = false; }
            ApplySelection();
        }
        // Shows the model's active row and selected rows; the framework grid's own first-row choice is undone.
        private void ApplySelection()
        {
            if (syncing) return;
            syncing = true;
            try
            {
                var ai = activeRow == null ? -1 : view.IndexOf(activeRow);
                if (Columns.Count > 0 && ai >= 0) CurrentCell = base.Rows[ai].Cells[Math.Max(0, activeCell == null ? 0 : viewCols.IndexOf(activeCell.Column))];
                else if (Columns.Count > 0) CurrentCell = null;
                ClearSelection();
                foreach (var r in Selected.Rows.list) { var i = view.IndexOf(r); if (i >= 0) base.Rows[i].Selected = true; }
            }
            catch (InvalidOperationException) { }
            finally { syncing = false; }
            Invalidate();
        }
        private bool shown;
        protected override void OnEnter(EventArgs e) { syncing = true; try { base.OnEnter(e); } finally { syncing = false; } ApplySelection(); }
        protected override void OnBindingContextChanged(EventArgs e) { syncing = true; try { base.OnBindingContextChanged(e); } finally { syncing = false; } if (IsHandleCreated) ApplySelection(); }
        protected override void OnVisibleChanged(EventArgs e) { syncing = true; try { base.OnVisibleChanged(e); } finally { syncing = false; } if (Visible && IsHandleCreated) ApplySelection(); }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); if (!shown) { shown = true; BeginInvoke((MethodInvoker)ApplySelection); } }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            if (e.RowIndex >= view.Count || e.ColumnIndex >= viewCols.Count) return;
            var c = viewCols[e.ColumnIndex]; var v = view[e.RowIndex].Cells[c].Value;
            var g = Columns[e.ColumnIndex];
            if (g is DataGridViewCheckBoxColumn) e.Value = v != null && v != DBNull.Value && Convert.ToBoolean(v);
            else if (g is DataGridViewImageColumn) e.Value = v is byte[] b && b.Length > 0 ? ToImage(b) : v as Image;
            else e.Value = c.Display(v);
        }
        private static Image ToImage(byte[] b) { try { return Image.FromStream(new MemoryStream(b)); } catch { return null; } }
        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);
            if (e.RowIndex >= view.Count || e.ColumnIndex >= viewCols.Count) return;
            var cell = view[e.RowIndex].Cells[viewCols[e.ColumnIndex]];
            object v = e.Value;
            if (cell.Column.List is ValueList vl && v is string s) { var it = vl.FindByDisplayText(s); if (it != null) v = it.DataValue; }
            if (v is string t && t.Length == 0 && cell.Column.DataType != typeof(string)) v = null;
            try { cell.Value = v; }
            catch (Exception ex)
            {
                var d = new CellDataErrorEventArgs(); CellDataError?.Invoke(this, d);
                if (d.RaiseErrorEvent) { var er = new ErrorEventArgs(ex); Error?.Invoke(this, er); if (!er.Cancel && Error == null) MessageBox.Show(ex.Message); }
                return;
            }
            AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
        }
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; }
        protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
        {
            base.OnCurrentCellDirtyStateChanged(e);
            if (!IsCurrentCellDirty || CurrentCell == null) return;
            if (CurrentCell is DataGridViewCheckBoxCell || (CurrentCell is DataGridViewComboBoxCell && !(EditingControl is ComboBox ec && ec.SelectedIndex < 0)))
            {
                CommitEdit(DataGridViewDataErrorContexts.Commit);
                var c = CellAt(CurrentCell.RowIndex, CurrentCell.ColumnIndex);
                if (c != null && c.Column.ValueList is ValueList vl && CurrentCell is DataGridViewComboBoxCell cc) vl.SelectedItemIndex = vl.FindStringExact(Convert.ToString(cc.EditedFormattedValue));
                if (c != null) { if (CurrentCell is DataGridViewComboBoxCell) CellListSelect?.Invoke(this, new CellEventArgs(c)); CellChange?.Invoke(this, new CellEventArgs(c)); }
            }
        }
        private Control hookedEditor;
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            // A column that edits with a combo whose text can be typed takes typed text as well as its list's items.
            if (e.Control is ComboBox list && activeCell?.Column.EditorComponent is ComboBox editor && editor.DropDownStyle == ComboBoxStyle.DropDown) list.DropDownStyle = ComboBoxStyle.DropDown;
            if (hookedEditor == e.Control) return;
            if (hookedEditor != null) hookedEditor.TextChanged -= EditorTextChanged;
            hookedEditor = e.Control; hookedEditor.TextChanged += EditorTextChanged;
        }
        // Each key typed changes the cell (CellChange); text typed into a combo cell is its edit, taken at the end of the edit.
        private void EditorTextChanged(object s, EventArgs e)
        {
            if (activeCell == null || !IsCurrentCellInEditMode) return;
            if (CurrentCell is DataGridViewComboBoxCell) { if (((ComboBox)s).DropDownStyle != ComboBoxStyle.DropDown) return; NotifyCurrentCellDirty(true); }
            CellChange?.Invoke(this, new CellEventArgs(activeCell));
        }
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            var a = new CancelEventArgs(); BeforeEnterEditMode?.Invoke(this, a); e.Cancel = a.Cancel;
            if (!e.Cancel) AfterEnterEditMode?.Invoke(this, EventArgs.Empty);
        }
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            if (!IsCurrentCellInEditMode || BeforeExitEditMode == null) return;
            var a = new BeforeExitEditModeEventArgs(false, false); BeforeExitEditMode(this, a); e.Cancel = a.Cancel;
        }
        protected override void OnCellEndEdit(DataGridViewCellEventArgs e) { base.OnCellEndEdit(e); AfterExitEditMode?.Invoke(this, EventArgs.Empty); }
        private UltraGridRow RowAt(int i) { return i >= 0 && i < view.Count ? view[i] : null; }
        private UltraGridCell CellAt(int r, int c) { var row = RowAt(r); return row == null || c < 0 || c >= viewCols.Count ? null : row.Cells[viewCols[c]]; }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (syncing || CurrentCell == null) return;
            var r = RowAt(CurrentCell.RowIndex); var c = CellAt(CurrentCell.RowIndex, CurrentCell.ColumnIndex);
            if (r != activeRow)
            {
                activeRow = r; activeCell = c;
                AfterRowActivate?.Invoke(this, EventArgs.Empty);
            }
            else activeCell = c;
            if (c != null) AfterCellActivate?.Invoke(this, EventArgs.Empty);
        }
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (syncing) return;
            if (DisplayLayout.Override.SelectTypeRow == SelectType.None) return;
            var now = new List<UltraGridRow>();
            foreach (DataGridViewRow g in SelectedRows) { var r = RowAt(g.Index); if (r != null) now.Add(r); }
            if (SelectedRows.Count == 0) foreach (DataGridViewCell g in SelectedCells) { var r = RowAt(g.RowIndex); if (r != null && !now.Contains(r)) now.Add(r); }
            now = now.OrderBy(r => view.IndexOf(r)).ToList();
            if (now.SequenceEqual(Selected.Rows.list)) return;
            if (BeforeSelectChange != null)
            {
                var ns = new Selected(this); ns.Rows.list.AddRange(now);
                var a = new BeforeSelectChangeEventArgs(typeof(UltraGridRow), ns); BeforeSelectChange(this, a);
                if (a.Cancel) { Sync(); return; }
            }
            foreach (var r in Selected.Rows.list) r.selected = false;
            Selected.Rows.list.Clear(); Selected.Rows.list.AddRange(now);
            foreach (var r in now) r.selected = true;
            AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
        }
        void UltraGridBase.SetSelected(UltraGridRow r, bool value)
        {
            if (r.selected == value) return;
            r.selected = value;
            if (value) { if (!MultiSelectAllowed) { foreach (var x in Selected.Rows.list) x.selected = false; Selected.Rows.list.Clear(); } Selected.Rows.list.Add(r); }
            else Selected.Rows.list.Remove(r);
            var i = view.IndexOf(r);
            if (i >= 0 && !syncing) { syncing = true; if (value && !MultiSelect) ClearSelection(); base.Rows[i].Selected = value; syncing = false; }
            AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
        }
        private bool MultiSelectAllowed { get { var s = DisplayLayout.Override.SelectTypeRow; return s != SelectType.Single && s != SelectType.SingleAutoDrag; } }

        bool UltraGridBase.DeleteRows(UltraGridRow[] del, bool prompt)
        {
            if (del.Length == 0) return false;
            var a = new BeforeRowsDeletedEventArgs(del, prompt); BeforeRowsDeleted?.Invoke(this, a);
            if (a.Cancel) return false;
            if (a.DisplayPromptMsg && MessageBox.Show("Delete " + del.Length + " row(s)?", "Delete Rows", MessageBoxButtons.YesNo) != DialogResult.Yes) return false;
            foreach (var r in del)
            {
                r.selected = false; Selected.Rows.list.Remove(r); if (activeRow == r) { activeRow = null; activeCell = null; }
                if (r.ListObject is DataRowView v) v.Delete();
                else if (r.Owner?.List != null && !r.Owner.List.IsFixedSize && !r.Owner.List.IsReadOnly) r.Owner.List.Remove(r.ListObject);
                r.Owner?.rows.Remove(r);
            }
            Changed();
            AfterRowsDeleted?.Invoke(this, EventArgs.Empty);
            return true;
        }
        void UltraGridBase.FireInitializeRow(UltraGridRow r, bool re) { InitializeRow?.Invoke(this, new InitializeRowEventArgs(r, re)); }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            var r = RowAt(e.RowIndex); if (r != null) DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(r) { RowArea = e.ColumnIndex < 0 ? RowArea.RowSelectorArea : RowArea.Cells });
        }
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            var c = CellAt(e.RowIndex, e.ColumnIndex); if (c == null) return;
            ClickCell?.Invoke(this, new ClickCellEventArgs(c));
        }
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || e.ColumnIndex >= viewCols.Count) return;
            var c = viewCols[e.ColumnIndex]; var band = c.Band;
            var act = band.Override.HeaderClickAction != HeaderClickAction.Default ? band.Override.HeaderClickAction : DisplayLayout.Override.HeaderClickAction;
            if (act == HeaderClickAction.Select || c.SortIndicator == SortIndicator.Disabled) return;
            var next = new SortedColumnsCollection();
            bool multi = (act == HeaderClickAction.SortMulti || act == HeaderClickAction.ExternalSortMulti) && (ModifierKeys & Keys.Control) != 0;
            if (multi) next.AddRange(band.SortedColumns.Where(x => x != c));
            next.Add(c);
            var b = new BeforeSortChangeEventArgs(band, next); BeforeSortChange?.Invoke(this, b);
            if (b.Cancel) return;
            var desc = c.SortIndicator == SortIndicator.Ascending;
            foreach (var x in band.SortedColumns.ToArray()) if (!next.Contains(x)) x.sortIndicator = SortIndicator.None;
            band.SortedColumns.Clear(); foreach (var x in next) { band.SortedColumns.Insert(band.SortedColumns.Count, x); }
            c.sortIndicator = desc ? SortIndicator.Descending : SortIndicator.Ascending;
            foreach (var x in next) if (x != c && x.sortIndicator == SortIndicator.None) x.sortIndicator = SortIndicator.Ascending;
            if (act != HeaderClickAction.ExternalSortSingle && act != HeaderClickAction.ExternalSortMulti) rows.Sort();
            Sync();
            AfterSortChange?.Invoke(this, new BandEventArgs(band));
        }
        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (!syncing && e.Column.Index < viewCols.Count) { var c = viewCols[e.Column.Index]; syncing = true; c.Width = e.Column.Width; syncing = false; }
            if (!syncing && e.Column.Index < viewCols.Count) AfterColPosChanged?.Invoke(this, new AfterColPosChangedEventArgs(new[] { viewCols[e.Column.Index].Header }) { PosChanged = PosChanged.Sized });
        }
        protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnDisplayIndexChanged(e);
            if (syncing || e.Column.Index >= viewCols.Count) return;
            AfterColPosChanged?.Invoke(this, new AfterColPosChangedEventArgs(new[] { viewCols[e.Column.Index].Header }) { PosChanged = PosChanged.Moved });
            var c = viewCols[e.Column.Index]; var order = c.Band.Columns.Ordered;
            var shown = Columns.Cast<DataGridViewColumn>().OrderBy(x => x.DisplayIndex).Select(x => viewCols[x.Index]).ToList();
            int k = 0; for (int i = 0; i < order.Count; i++) if (!order[i].Hidden && k < shown.Count) order[i] = shown[k++];
            for (int i = 0; i < order.Count; i++) order[i].visiblePosition = i;
        }
        protected override void OnScroll(ScrollEventArgs e) { base.OnScroll(e); if (e.ScrollOrientation == ScrollOrientation.VerticalScroll) AfterRowRegionScroll?.Invoke(this, new RowScrollRegionEventArgs(ActiveRowScrollRegion)); }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var o = DisplayLayout.Override;
            if (!e.Handled && e.KeyCode == Keys.Delete && !IsCurrentCellInEditMode && (o.AllowDelete == DefaultableBoolean.True || rows.Band?.Override.AllowDelete == DefaultableBoolean.True))
            { ((UltraGridBase)this).DeleteRows(Selected.Rows.All, true); e.Handled = true; }
        }
        // Row, alternate-row and cell appearances: colours and bold text.
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            var r = RowAt(e.RowIndex); if (r == null || e.ColumnIndex < 0 || e.ColumnIndex >= viewCols.Count) return;
            var o = DisplayLayout.Override;
            Apply(e.CellStyle, o.RowAppearance);
            if (e.RowIndex % 2 == 1) Apply(e.CellStyle, o.RowAlternateAppearance);
            Apply(e.CellStyle, viewCols[e.ColumnIndex].CellAppearance);
            if (r.HasAppearance) Apply(e.CellStyle, r.Appearance);
            var c = r.Cells[viewCols[e.ColumnIndex]]; if (c.HasAppearance) Apply(e.CellStyle, c.Appearance);
        }
        private void Apply(DataGridViewCellStyle s, Appearance a)
        {
            if (a == null) return;
            if (!a.BackColor.IsEmpty && a.BackColorAlpha != Alpha.Transparent) s.BackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) s.ForeColor = a.ForeColor;
            var f = a.FontData.Apply(s.Font ?? Font); if (f != null) s.Font = f;
        }
        // A cell's Appearance.Image is drawn at its left, before the text.
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            var r = RowAt(e.RowIndex); if (r == null || e.ColumnIndex < 0 || e.ColumnIndex >= viewCols.Count) return;
            var c = r.Cells[viewCols[e.ColumnIndex]];
            var img = c.HasAppearance ? c.Appearance.GetImage(null) : null; if (img == null) return;
            e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            int h = Math.Min(img.Height, e.CellBounds.Height - 2), w = img.Height == 0 ? 0 : img.Width * h / img.Height;
            e.Graphics.DrawImage(img, e.CellBounds.X + 2, e.CellBounds.Y + (e.CellBounds.Height - h) / 2, w, h);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font ?? Font, new Rectangle(e.CellBounds.X + w + 4, e.CellBounds.Y, e.CellBounds.Width - w - 4, e.CellBounds.Height), (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }
    }


    // A combo whose list is the rows of its data source: the text shown is DisplayMember, Value is ValueMember.
    public class UltraCombo : ComboBox, UltraGridBase, ISupportInitialize
    {
        private readonly GridBinder binder; private readonly RowsCollection rows; private bool filling;
        public UltraCombo()
        {
            DisplayLayout = new UltraGridLayout(this); rows = new RowsCollection(this, null, null); Selected = new Selected(this);
            binder = new GridBinder(this) { ListChanged = Fill };
        }
        public UltraGridLayout DisplayLayout { get; }
        public RowsCollection Rows { get { return rows; } }
        public Selected Selected { get; }
        public new object DataSource { get { return binder.Source; } set { SetDataBinding(value, binder.Member); } }
        public string DataMember { get { return binder.Member; } set { binder.Member = value; if (binder.Source != null) SetDataBinding(binder.Source, value); } }
        private string displayMember, valueMember;
        public new string DisplayMember { get { return displayMember; } set { displayMember = value; Fill(); } }
        public new string ValueMember { get { return valueMember; } set { valueMember = value; } }
        public UltraComboStyle DropDownStyle { get { return style; } set { style = value; base.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; } }
        private UltraComboStyle style;
        public Appearance Appearance { get; set; } = new Appearance();
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public string NullText { get; set; }
        public CheckedListSettings CheckedListSettings { get; } = new CheckedListSettings();
        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        public event EventHandler ValueChanged;
        public event EventHandler AfterCloseUp;
        public event CancelEventHandler BeforeDropDown;
        protected virtual void OnAfterCloseUp(EventArgs e) { AfterCloseUp?.Invoke(this, e); }
        private bool reopening;
        // BeforeDropDown may cancel the list: it is closed at once and opened again when not cancelled.
        protected override void OnDropDown(EventArgs e)
        {
            if (BeforeDropDown != null && !reopening)
            {
                DroppedDown = false;
                BeginInvoke((MethodInvoker)(() => { var a = new CancelEventArgs(); BeforeDropDown(this, a); if (!a.Cancel) { reopening = true; DroppedDown = true; reopening = false; } }));
                return;
            }
            base.OnDropDown(e);
        }
        private void SetDataBinding(object source, string member)
        {
            binder.Bind(source, member);
            InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
            foreach (var r in rows.rows) InitializeRow?.Invoke(this, new InitializeRowEventArgs(r, false));
            Fill();
        }
        public void DataBind() { SetDataBinding(binder.Source, binder.Member); }
        private string Shown(UltraGridRow r)
        {
            var key = !string.IsNullOrEmpty(displayMember) ? displayMember : valueMember;
            if (key == null || !r.Band.Columns.Exists(key)) { var c = r.Band.Columns.Ordered.FirstOrDefault(x => !x.Hidden); return c == null ? "" : c.Display(r.Cells[c].Value); }
            return r.Band.Columns[key].Display(r.Cells[key].Value);
        }
        private class Item { public UltraGridRow Row; public string Text; public override string ToString() { return Text; } }
        private void Fill()
        {
            var keep = SelectedRow; filling = true;
            BeginUpdate(); Items.Clear();
            foreach (var r in rows.rows) if (!r.Hidden && r.Band.ColumnFilters.Pass(r)) Items.Add(new Item { Row = r, Text = Shown(r) });
            EndUpdate();
            if (keep != null) SelectedRow = keep;
            filling = false;
        }
        public UltraGridRow SelectedRow
        {
            get { return (SelectedItem as Item)?.Row; }
            set { foreach (Item i in Items) if (i.Row == value) { SelectedItem = i; return; } SelectedIndex = -1; }
        }
        public UltraGridRow ActiveRow { get { return SelectedRow; } set { SelectedRow = value; } }
        public UltraGridCell ActiveCell { get; set; }
        private object ValueOf(UltraGridRow r) { var key = !string.IsNullOrEmpty(valueMember) ? valueMember : displayMember; return key != null && r.Band.Columns.Exists(key) ? r.Cells[key].Value : r.ListObject; }
        public object Value
        {
            get { var r = SelectedRow; return r != null ? ValueOf(r) : string.IsNullOrEmpty(Text) ? null : Text; }
            set
            {
                foreach (Item i in Items) { var v = ValueOf(i.Row); if (Equals(v, value) || (v != null && value != null && v.ToString() == value.ToString())) { SelectedItem = i; return; } }
                SelectedIndex = -1; if (base.DropDownStyle == ComboBoxStyle.DropDown) Text = value == null || value == DBNull.Value ? "" : value.ToString();
            }
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (filling) return;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
        protected override void OnDropDownClosed(EventArgs e) { base.OnDropDownClosed(e); OnAfterCloseUp(e); }
        protected override void OnValidating(CancelEventArgs e) { Infragistics.Win.UltraWinEditors.TypedItem.Choose(this); base.OnValidating(e); }
        void UltraGridBase.LayoutChanged() { }
        void UltraGridBase.Refilter() { Fill(); }
        void UltraGridBase.Resort() { rows.Sort(); Fill(); }
        void UltraGridBase.Reload() { rows.Load(rows.List); Fill(); }
        void UltraGridBase.RefreshRow(UltraGridRow r) { }
        void UltraGridBase.AutoSizeAll() { }
        void UltraGridBase.SetSelected(UltraGridRow r, bool value) { if (value) SelectedRow = r; }
        bool UltraGridBase.DeleteRows(UltraGridRow[] del, bool prompt) { return false; }
        void UltraGridBase.FireInitializeRow(UltraGridRow r, bool re) { InitializeRow?.Invoke(this, new InitializeRowEventArgs(r, re)); }
        Infragistics.Win.UIElement UltraGridBase.HitElement() { return new Infragistics.Win.UIElement(this, p => new object[] { SelectedRow }); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    // Writes the grid's shown columns and rows to an Excel 97-2003 workbook (NPOI).
    public class UltraGridExcelExporter : Component
    {
        public void Export(UltraGrid grid, string fileName)
        {
            var wb = new NPOI.HSSF.UserModel.HSSFWorkbook();
            var sheet = wb.CreateSheet(string.IsNullOrEmpty(grid.Text) ? "Sheet1" : grid.Text);
            var band = grid.Rows.Band;
            var cols = band == null ? new List<UltraGridColumn>() : band.Columns.Ordered.Where(c => !c.Hidden).ToList();
            var head = sheet.CreateRow(0);
            for (int i = 0; i < cols.Count; i++) head.CreateCell(i).SetCellValue(cols[i].Header.Caption);
            int n = 1;
            foreach (UltraGridRow r in grid.Rows)
            {
                if (r.Hidden || r.IsFilteredOut) continue;
                var row = sheet.CreateRow(n++);
                for (int i = 0; i < cols.Count; i++)
                {
                    var v = r.Cells[cols[i]].Value;
                    if (cols[i].ValueList == null && v != null && (v is int || v is long || v is short || v is double || v is decimal || v is float)) row.CreateCell(i).SetCellValue(Convert.ToDouble(v));
                    else row.CreateCell(i).SetCellValue(r.Cells[cols[i]].Text);
                }
            }
            using (var f = File.Create(fileName)) wb.Write(f);
        }
    }
}
