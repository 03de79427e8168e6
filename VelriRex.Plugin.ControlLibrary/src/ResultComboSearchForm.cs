using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using VelriRex.KnownObjects;
using VelriRex.Paging;

namespace VelriRex.Plugin.ControlLibrary
{
    /// <summary>
    /// The search window of a PagingResultCombo: the rows of its paged query, or of its personnel
    /// search, in the combo's columns (PagedColumnCollection, read through its FieldMappings), a page
    /// read as the rows are drawn. Enter in the search box searches again: the names (the query's
    /// item name column) that start with the text, or the personnel search for the text. The first
    /// row is chosen from the start; Enter, OK or a double click closes with OK, and the Selected*
    /// properties give the chosen row's keys and fields.
    /// </summary>
    public class ResultComboSearchForm : Form
    {
        private readonly UltraGrid grdSearch = new UltraGrid { Dock = DockStyle.Fill };
        private readonly UltraDataSource pagedDS = new UltraDataSource();
        private readonly TextBox txtSearch = new TextBox { Dock = DockStyle.Top };
        private readonly string lookUpQuery;
        private readonly bool personnelSearch;
        private readonly PersonnelSearchType personnelSearchType;
        private readonly object searchValue;
        private readonly int searchUserFieldId;
        private readonly Dictionary<string, PagedItemResultField> fieldMappings;
        private PagedItemResultDataSet pagedData;
        private string itemNameColumnName = "description";

        public ResultComboSearchForm(string pLookUpQuery, bool pPersonnelSearch, PersonnelSearchType pPersonnelSearchType, object pSearchValue,
            int pSearchUserFieldId, Dictionary<string, PagedItemResultField> pFieldMappings, ColumnCollection pColumns, int pRowCount)
        {
            lookUpQuery = pLookUpQuery;
            personnelSearch = pPersonnelSearch;
            personnelSearchType = pPersonnelSearchType;
            searchValue = pSearchValue;
            searchUserFieldId = pSearchUserFieldId;
            fieldMappings = pFieldMappings;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            Button ok = new Button { Text = "Ok", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => Accept();
            Controls.AddRange(new Control[] { grdSearch, txtSearch, ok });

            pagedDS.ReadOnly = true;
            foreach (ColumnObj column in pColumns ?? new ColumnCollection())
                if (column.Position >= 0)
                    pagedDS.Band.Columns.Add(column.ColumnName, typeof(object));
            pagedDS.CellDataRequested += (s, e) =>
            {
                PagedItemResult item = pagedData[e.Row.Index] as PagedItemResult;
                Dictionary<string, PagedItemResultField> map = fieldMappings != null && fieldMappings.Count > 0 ? fieldMappings : pagedData.FieldMappings;
                e.Data = item != null && map.ContainsKey(e.Column.Key) ? item.GetValueFromField(map[e.Column.Key]) : null;
                e.CacheData = false;
            };
            grdSearch.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            grdSearch.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            grdSearch.DoubleClickRow += (s, e) => Accept();
            txtSearch.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) Search(txtSearch.Text); };
            grdSearch.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) Accept(); };

            pagedData = personnelSearch ? new PagedItemResultDataSet(personnelSearchType, searchValue, searchUserFieldId, false)
                : new PagedItemResultDataSet(lookUpQuery, null, pRowCount, false);
            Bind();
            if (pColumns != null && grdSearch.DisplayLayout.Bands.Count > 0)
                foreach (ColumnObj column in pColumns)
                    if (column.Position >= 0)
                    {
                        grdSearch.DisplayLayout.Bands[0].Columns[column.ColumnName].Header.Caption = column.DisplayText;
                        grdSearch.DisplayLayout.Bands[0].Columns[column.ColumnName].Header.VisiblePosition = column.Position;
                    }
        }

        private void Bind()
        {
            grdSearch.DataSource = null;
            pagedDS.Rows.Clear();
            pagedDS.Rows.SetCount(Math.Max(pagedData.Count, 0));
            grdSearch.DataSource = pagedDS;
            if (grdSearch.Rows.Count > 0)
                grdSearch.Rows[0].Selected = true;
        }

        private void Search(string text)
        {
            if (!string.IsNullOrEmpty(pagedData.ItemNameColumnName))
                itemNameColumnName = pagedData.ItemNameColumnName;
            if (personnelSearch)
                pagedData = new PagedItemResultDataSet(personnelSearchType, string.IsNullOrEmpty(text) ? searchValue : text, searchUserFieldId, false);
            else
                pagedData = new PagedItemResultDataSet(lookUpQuery, string.IsNullOrEmpty(text) ? null : itemNameColumnName + " like '" + text.Replace("'", "''") + "%'");
            Bind();
        }

        private void Accept()
        {
            if (Selected != null)
                DialogResult = DialogResult.OK;
        }

        private PagedItemResult Selected
        {
            get { return grdSearch.Selected.Rows.Count > 0 ? pagedData[grdSearch.Selected.Rows[0].ListIndex] as PagedItemResult : null; }
        }

        public int SelectedKeyValue1 { get { return Selected == null ? 0 : Selected.KeyValue1; } }

        public long SelectedKeyValue2
        {
            get
            {
                long value;
                return Selected != null && long.TryParse(Selected.KeyValue2, out value) ? value : 0;
            }
        }

        public string SelectedItemField1 { get { return Selected == null ? null : Selected.ItemField1; } }
        public string SelectedItemField2 { get { return Selected == null ? null : Selected.ItemField2; } }
        public string SelectedItemField3 { get { return Selected == null ? null : Selected.ItemField3; } }
        public string SelectedItemField4 { get { return Selected == null ? null : Selected.ItemField4; } }
        public string SelectedItemField5 { get { return Selected == null ? null : Selected.ItemField5; } }
        public string SelectedItemField6 { get { return Selected == null ? null : Selected.ItemField6; } }
        public string SelectedItemField7 { get { return Selected == null ? null : Selected.ItemField7; } }
        public string SelectedItemField8 { get { return Selected == null ? null : Selected.ItemField8; } }
        public string SelectedCAObjectId { get { return Selected == null ? null : Selected.caObjectId.ToString(); } }
        public string SelectedDescription { get { return Selected == null ? null : Selected.ItemName; } }
    }
}
