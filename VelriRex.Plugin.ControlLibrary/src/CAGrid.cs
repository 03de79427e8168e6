using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Paging;
using VelriRex.Plugin.Interface;

namespace VelriRex.Plugin.ControlLibrary
{
    /// <summary>
    /// The list grid of the editor screens: shows a result set (a DataSet or a paged item list), keeps
    /// the selected record's key (KeyFieldName), tells its owner when the selection changes, edits the
    /// shown rows after a save or delete, keeps the operator's column layout per screen, and offers the
    /// show-events and reader-usage context menus.
    /// </summary>
    public class CAGrid : UltraGrid
    {
        private Guid lastRaised = Guid.Empty;
        private bool selecting;
        // Set while a grid (of any screen) tells its owner of a new selection.
        [ThreadStatic] private static bool telling;
        private string badgeColumn, facilityColumn, readerNameColumn, rdrColumn, objectTypeKey;
        private ShowEventType showEventType;

        public CAGrid() { KeyFieldName = "caObjectID"; AfterRowActivate += (s, e) => { if (!selecting) RaiseSelectionChanged(false); }; }
        public CAGrid(IContainer container) : this() { if (container != null) container.Add(this); }

        public string KeyFieldName { get; set; }
        public string KeyPreviewFieldName { get; set; }
        public string PanelColumn { get; set; }
        public string DeviceColumn { get; set; }
        public string CustomSortingColumn { get; set; }
        /// <summary>The paged list shown, when the grid shows one.</summary>
        public IPagedItemResultDataSet PagedData { get; private set; }

        /// <summary>The paged list when the grid shows one (the personnel screen tells its list's mode by it), else the result set.</summary>
        public new object DataSource
        {
            get { return PagedData ?? base.DataSource; }
            set { PagedData = null; base.DataSource = value; }
        }

        public new event EventHandler SelectionChanged;
        public event EventHandler SaveUserPreferenceBySort, HideColumns, ColSizedChanged;
        public event EventHandler<ShowEventsEventArgs> ShowEventsNeeded;
        public event EventHandler<ShowAGUsageEventArgs> ShowAGUsageNeeded;

        #region data

        public void SetupDataGrid(DataSet ds, string selectedId, string[] filterAct = null)
        {
            PagedData = null;
            Bind(ds, selectedId);
        }

        /// <summary>
        /// Shows a paged list: one column per field mapping, typed by FieldMappingTypes. A list handed in while a grid tells its
        /// owner of a new selection (the owner loading the record just chosen: the personnel screen searches that person again)
        /// leaves the rows the operator chose from as they are; so does a list whose count the server could not give (Count -1,
        /// which the paging search form does not show either: the personnel screen's search by badge with the saved person's id).
        /// </summary>
        public void SetupDataGrid(IPagedItemResultDataSet list, string selectedId, string[] filterAct)
        {
            if (telling || list == null || list.Count < 0)
                return;
            PagedData = list;
            DataSet ds = new DataSet();
            ds.Tables.Add(ToTable(list));
            Bind(ds, selectedId);
        }

        /// <summary>The rows of a paged list as a table: one column per field mapping, typed by FieldMappingTypes.</summary>
        public static DataTable ToTable(IPagedItemResultDataSet list)
        {
            DataTable dt = new DataTable("PagedData");
            PagedItemResultDataSet typed = list as PagedItemResultDataSet;
            if (list == null)
                return dt;
            foreach (object o in list)
            {
                PagedItemResult item = o as PagedItemResult;
                if (item == null) continue;
                if (dt.Columns.Count == 0)
                    foreach (string col in list.FieldMappings.Keys)
                    {
                        Type t;
                        dt.Columns.Add(col, typed != null && typed.FieldMappingTypes != null && typed.FieldMappingTypes.TryGetValue(col, out t) ? t : typeof(object));
                    }
                DataRow r = dt.NewRow();
                foreach (DataColumn c in dt.Columns)
                    r[c] = ToColumnValue(item.GetValueFromField(list.FieldMappings[c.ColumnName]), c.DataType);
                dt.Rows.Add(r);
            }
            if (dt.Columns.Count == 0)
                foreach (string col in list.FieldMappings.Keys) dt.Columns.Add(col);
            return dt;
        }

        private static object ToColumnValue(object v, Type t)
        {
            if (v == null || (v is string && ((string)v).Length == 0 && t != typeof(string) && t != typeof(object))) return DBNull.Value;
            try { return t == typeof(object) ? v : t == typeof(string) ? Convert.ToString(v) : Convert.ChangeType(v, t); } catch { return DBNull.Value; }
        }

        private void Bind(DataSet data, string selectedId)
        {
            base.DataSource = null;
            DataMember = null;
            base.DataSource = data;
            if (HideColumns != null) HideColumns(this, EventArgs.Empty);
            SortGrid();
            SelectRow(FindRow(selectedId) ?? (Rows.Count > 0 ? GetRow(ChildRow.First) : null));
        }

        private UltraGridRow FindRow(string id)
        {
            if (string.IsNullOrEmpty(id) || !HasColumn(KeyFieldName)) return null;
            UltraGridColumn key = DisplayLayout.Bands[0].Columns[KeyFieldName];
            return Rows.FirstOrDefault(r => string.Equals(Convert.ToString(r.GetCellValue(key)), id, StringComparison.OrdinalIgnoreCase));
        }

        private void RaiseSelectionChanged(bool always)
        {
            Guid id = CurrentSelectedObjectId;
            if ((always || id != lastRaised) && SelectionChanged != null)
            {
                lastRaised = id;
                bool wasTelling = telling;
                telling = true;
                try { SelectionChanged(this, EventArgs.Empty); }
                finally { telling = wasTelling; }
            }
        }

        private bool HasColumn(string name)
        {
            return !string.IsNullOrEmpty(name) && DisplayLayout.Bands.Count > 0 && DisplayLayout.Bands[0].Columns.Exists(name);
        }

        private UltraGridRow CurrentRow { get { return ActiveRow ?? (Selected.Rows.Count > 0 ? Selected.Rows[0] : null); } }

        private object GetFieldValue(string name)
        {
            UltraGridRow row = CurrentRow;
            return row == null || !HasColumn(name) ? null : row.GetCellValue(DisplayLayout.Bands[0].Columns[name]);
        }

        /// <summary>The key of the selected row, or Guid.Empty.</summary>
        public Guid CurrentSelectedObjectId { get { return ToGuid(GetFieldValue(KeyFieldName)); } }

        /// <summary>The next selection is told even if it is the record told last (its screen was cleared: the record is shown again).</summary>
        public void ForgetSelection() { lastRaised = Guid.Empty; }

        private static Guid ToGuid(object v)
        {
            Guid g;
            return v is Guid ? (Guid)v : v != null && Guid.TryParse(v.ToString(), out g) ? g : Guid.Empty;
        }

        public int GetIntFieldValue(string name) { return (int)GetInt64FieldValue(name); }

        public long GetInt64FieldValue(string name)
        {
            object v = GetFieldValue(name);
            long l;
            return v != null && v != DBNull.Value && long.TryParse(v.ToString(), out l) ? l : 0;
        }

        /// <summary>The key of the row above the selected one (below it for the first row): the row to show after a delete.</summary>
        public Guid GetPrevItem(string keyFieldName)
        {
            UltraGridRow row = CurrentRow;
            if (row == null || !HasColumn(keyFieldName)) return Guid.Empty;
            int i = Rows.IndexOf(row);
            UltraGridRow other = i > 0 ? Rows[i - 1] : Rows.Count > 1 ? Rows[1] : null;
            return other == null ? Guid.Empty : ToGuid(other.GetCellValue(DisplayLayout.Bands[0].Columns[keyFieldName]));
        }

        public int GetPagedListCount { get { return Rows.Count; } }

        private DataTable Table { get { DataSet ds = base.DataSource as DataSet; return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null; } }

        /// <summary>Adds the saved record to the paged list shown: the columns that the written main table also holds; a record
        /// listed already (a Refresh reinserts the one shown) has its row updated. A grid that shows a result set (the personnel
        /// screen's badges of the person) is left as it is.</summary>
        public void AddPagedListItem(Hashtable lookupHash, ColumnCollection columns, DataSet data)
        {
            if (PagedData == null || Table == null || !HasMainRow(data)) return;
            DataRow r = Table.NewRow();
            CopyRow(MainRow(data), r, columns, data);
            DataRow listed = !Table.Columns.Contains(KeyFieldName) || r[KeyFieldName] == DBNull.Value ? null
                : Table.Rows.Cast<DataRow>().FirstOrDefault(x => x.RowState != DataRowState.Deleted
                    && string.Equals(Convert.ToString(x[KeyFieldName]), Convert.ToString(r[KeyFieldName]), StringComparison.OrdinalIgnoreCase));
            if (listed != null) CopyRow(MainRow(data), r = listed, columns, data); else Table.Rows.Add(r);
            SelectRow(Rows.FirstOrDefault(x => ((DataRowView)x.ListObject).Row == r));
        }

        public void UpdateCurrentPagedListItem(Hashtable lookupHash, ColumnCollection columns, DataSet data)
        {
            DataRowView v = CurrentRow == null ? null : CurrentRow.ListObject as DataRowView;
            if (v == null || !HasMainRow(data)) return;
            CopyRow(MainRow(data), v.Row, columns, data);
            Refresh();
        }

        public void DeletePagedListItem()
        {
            DataRowView v = CurrentRow == null ? null : CurrentRow.ListObject as DataRowView;
            if (v == null) return;
            int i = Rows.IndexOf(CurrentRow);
            v.Row.Delete();
            Table.AcceptChanges();
            SelectRow(Rows.Count == 0 ? null : Rows[Math.Min(i, Rows.Count - 1)]);
        }

        private static bool HasMainRow(DataSet data)
        {
            return data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0;
        }

        private static DataRow MainRow(DataSet data) { return data.Tables[0].Rows[0]; }

        /// <summary>The list's columns from the record's main row; a column that the paged columns name in another table of the
        /// record (the personnel list's badge columns) from that table's first row.</summary>
        private static void CopyRow(DataRow from, DataRow to, ColumnCollection columns, DataSet data)
        {
            foreach (DataColumn c in to.Table.Columns)
            {
                ColumnObj col = columns == null ? null : columns.FirstOrDefault(x => x.ColumnName == c.ColumnName && x.TableName != null && data.Tables.Contains(x.TableName));
                DataRow src = col != null && data.Tables[col.TableName].Rows.Count > 0 ? data.Tables[col.TableName].Rows[0] : from;
                if (src.Table.Columns.Contains(c.ColumnName) && !src.Table.Columns[c.ColumnName].DataType.IsArray)
                    to[c] = ToColumnValue(src[c.ColumnName] == DBNull.Value ? null : src[c.ColumnName], c.DataType);
            }
        }

        private void SelectRow(UltraGridRow row)
        {
            selecting = true;
            if (row != null) { row.Selected = true; row.Activate(); }
            selecting = false;
            // Only a change of the selected record is told: the personnel screen's two grids bind each
            // other again on every selection, and would do so for ever.
            RaiseSelectionChanged(false);
        }

        #endregion

        #region columns

        public void HideColumn(string name) { if (HasColumn(name)) DisplayLayout.Bands[0].Columns[name].Hidden = true; }

        public void HideAllColumns()
        {
            if (DisplayLayout.Bands.Count > 0)
                foreach (UltraGridColumn c in DisplayLayout.Bands[0].Columns) c.Hidden = true;
        }

        public void ShowColumn(string name, int position, string caption)
        {
            if (!HasColumn(name)) return;
            UltraGridColumn c = DisplayLayout.Bands[0].Columns[name];
            c.Hidden = false;
            c.Header.VisiblePosition = position;
            if (!string.IsNullOrEmpty(caption)) c.Header.Caption = caption;
        }

        public void FormatDate(string name)
        {
            if (HasColumn(name)) DisplayLayout.Bands[0].Columns[name].Format = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
        }

        public void TranslateColumns(string prefix) { TranslateColumns(prefix, this); }

        /// <summary>
        /// Captions of the visible columns of the first band from the texts "prefix_Column_Name", then
        /// "String_Column_Name" (spaces, slashes and hyphens as underscores); without a text the caption stays.
        /// </summary>
        public static void TranslateColumns(string prefix, UltraGrid grid)
        {
            if (grid.DisplayLayout.Bands.Count == 0) return;
            foreach (UltraGridColumn c in grid.DisplayLayout.Bands[0].Columns)
            {
                if (c.Hidden) continue;
                string key = c.Header.Caption.Replace(' ', '_').Replace('/', '_').Replace('-', '_');
                string text = LanguageLoader.GetText(prefix + "_" + key);
                if (string.IsNullOrEmpty(text)) text = LanguageLoader.GetText("String_" + key);
                if (!string.IsNullOrEmpty(text)) c.Header.Caption = text;
            }
        }

        /// <summary>Sorts by the operator's sort, else by CustomSortingColumn.</summary>
        public void SortGrid()
        {
            if (DisplayLayout.Bands.Count == 0) return;
            UltraGridBand band = DisplayLayout.Bands[0];
            if (band.SortedColumns.Count == 0 && HasColumn(CustomSortingColumn))
                band.Columns[CustomSortingColumn].SortIndicator = SortIndicator.Ascending;
            Rows.Refresh(RefreshRow.ReloadData);
        }

        /// <summary>Rows of the same value in the column share a back colour; the colour changes with the value.</summary>
        public void SetRowBackColor(string name)
        {
            if (!HasColumn(name)) return;
            UltraGridColumn c = DisplayLayout.Bands[0].Columns[name];
            object last = null; bool alt = false;
            foreach (UltraGridRow r in Rows)
            {
                object v = r.GetCellValue(c);
                if (last != null && !Equals(v, last)) alt = !alt;
                last = v;
                r.Appearance.BackColor = alt ? System.Drawing.Color.Beige : System.Drawing.Color.White;
            }
        }

        public void EnableDataGrid(bool enable) { Enabled = enable; }

        #endregion

        #region context menus

        public void SetupShowEventsContextMenu(ShowEventType type, string badgeCol, string facilityCol, string panelCol, string deviceCol)
        {
            showEventType = type; badgeColumn = badgeCol; facilityColumn = facilityCol;
            if (panelCol != null) PanelColumn = panelCol;
            if (deviceCol != null) DeviceColumn = deviceCol;
            if (type != ShowEventType.None)
                AddMenuItem(LanguageLoader.GetText("String_Events", "Events"), (s, e) =>
                {
                    if (ShowEventsNeeded != null && CurrentRow != null)
                        ShowEventsNeeded(this, new ShowEventsEventArgs(objectTypeKey, CurrentSelectedObjectId.ToString(), showEventType.ToString(),
                            GetInt64FieldValue(badgeColumn), GetIntFieldValue(facilityColumn), GetIntFieldValue(PanelColumn), GetIntFieldValue(DeviceColumn)));
                });
        }

        public void SetupShowReaderAccessUsageContextMenu(string screenName, string readerNameCol, string panelCol, string readerCol)
        {
            objectTypeKey = screenName; readerNameColumn = readerNameCol; PanelColumn = panelCol; rdrColumn = readerCol;
            AddMenuItem(LanguageLoader.GetText("String_ShowUsage", "Show Usage"), (s, e) =>
            {
                if (ShowAGUsageNeeded != null && CurrentRow != null)
                    ShowAGUsageNeeded(this, new ShowAGUsageEventArgs(objectTypeKey, CurrentSelectedObjectId.ToString(),
                        GetIntFieldValue(PanelColumn), GetIntFieldValue(rdrColumn), Convert.ToString(GetFieldValue(readerNameColumn))));
            });
        }

        /// <summary>Hides (true) or shows (false) every item of the grid's context menu.</summary>
        public void SetHiddenAllContextMenu(bool hidden)
        {
            if (ContextMenuStrip != null)
                foreach (ToolStripItem i in ContextMenuStrip.Items) i.Visible = !hidden;
        }

        private void AddMenuItem(string text, EventHandler click)
        {
            if (ContextMenuStrip == null) ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add(text, null, click);
        }

        #endregion

        #region user preferences

        private static string PreferenceFile(Type t)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VelriRex", "Grids", t.FullName + ".txt");
        }

        /// <summary>Keeps each column's position, width and sort for the screen type, in the operator's profile.</summary>
        public void SaveUserPreferences(Type t)
        {
            if (DisplayLayout.Bands.Count == 0) return;
            try
            {
                string file = PreferenceFile(t);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllLines(file, DisplayLayout.Bands[0].Columns.Cast<UltraGridColumn>()
                    .Select(c => string.Join("\t", c.Key, c.Header.VisiblePosition, c.Width, (int)c.SortIndicator)).ToArray());
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        public void LoadUserPreferences(Type t)
        {
            string file = PreferenceFile(t);
            if (DisplayLayout.Bands.Count == 0 || !File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split('\t');
                int pos, width, sort;
                if (f.Length < 4 || !HasColumn(f[0]) || !int.TryParse(f[1], out pos) || !int.TryParse(f[2], out width) || !int.TryParse(f[3], out sort)) continue;
                UltraGridColumn c = DisplayLayout.Bands[0].Columns[f[0]];
                c.Header.VisiblePosition = pos;
                c.Width = width;
                if (sort == (int)SortIndicator.Ascending || sort == (int)SortIndicator.Descending) c.SortIndicator = (SortIndicator)sort;
            }
            Rows.Refresh(RefreshRow.ReloadData);
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (ColSizedChanged != null && (MouseButtons & MouseButtons.Left) != 0) ColSizedChanged(this, EventArgs.Empty);
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (SaveUserPreferenceBySort != null) SaveUserPreferenceBySort(this, EventArgs.Empty);
        }

        #endregion
    }
}
