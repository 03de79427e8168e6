/*
 * Shows personnel search fields in a grid and keeps their order per operator. Each row holds an
 * include checkbox, a field caption, a value cell with its own editor, and hidden search-type and
 * data-type codes. The constructor calls SetupGridView, which builds and binds the backing table
 * once. Callers then use AddItem and RemoveItem to change the rows, SetDefaultValue to clear the
 * values, and GetSearchDictionary to read them. Row 0 stays in place while other rows can be
 * reordered by dragging. SaveQuickSearchGrid writes the row order as XML to the operator's
 * settings, and GetOperatorSettings reads it back as a table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using CardAccess.Settings;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using System.Xml;
using Telratix.Common;

namespace VelriRex.Personnel
{
	public partial class QuickSearch : UserControl
	{
		/// <summary>
		/// Every catch block tests Log for null before writing, so when no logger is assigned an
		/// exception is swallowed without any record.
		/// </summary>
		protected ILog Log;
		#region Members
		/// <summary>
		/// The backing table bound to grdQuickSearch. AddItem and the drag-drop handler assume its
		/// row order matches the grid's row order, because they use the same index for both.
		/// </summary>
		DataTable _dtQuickSearch;

		#endregion

        public QuickSearch()
		{
			InitializeComponent();
            // Captions from the designer are replaced with localized text. SetupGridView then
            // creates the table, so AddItem can be called as soon as the control exists.
            btnQuickSearch.Text = LanguageLoader.GetText("PersonnelView_Find");
            btnQuichShowAll.Text = LanguageLoader.GetText("String_Show_All");
            lblQuickSearchFields.Text = LanguageLoader.GetText("String_Check_Fields_to_Include");
            lblQuickSearch.Text = LanguageLoader.GetText("String_Quick_Search");
            SetupGridView();
        }

        /// <summary>
        /// Returns a table with string columns searchType and Fields parsed from the operator's
        /// stored XML. It returns null when the query finds no data or the stored text is empty. If
        /// parsing fails after the table is created, the rows added so far are returned.
        /// </summary>
        public DataTable GetOperatorSettings()
        {
            DataTable dtQuickSearch = null;
            string strXmlSearch = string.Empty;
            try
            {
                var ds = new DataSet();
                var queryParamList = new QueryParamList();
                queryParamList.AddParam("operatorid", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                ds = ClientData.GetResultSet("operatorsettings", queryParamList);

                if (MiscUtils.GotData(ds))
                {

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Every pass reads Rows[0], so with several result rows the setting always
                        // comes from the first one.
                        strXmlSearch = MiscUtils.CheckStringNull("QuickSearchSettings", ds.Tables[0].Rows[0]);
                    }
                    if (!string.IsNullOrEmpty(strXmlSearch))
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, external resources that the XML refers to are not
                        // fetched while loading.
                        doc.XmlResolver = null;
                        doc.LoadXml(strXmlSearch);
                        XmlElement root = doc.DocumentElement;

                        dtQuickSearch = new DataTable("dtQuickSearch");
                        dtQuickSearch.Columns.Add("searchType");
                        dtQuickSearch.Columns.Add("Fields");
                        // This path matches the shape that DataSet.GetXml produces in
                        // SaveQuickSearchGrid: a NewDataSet root with one dtQuickSearch element
                        // per row. A node that lacks either child throws here, which ends the
                        // loop.
                        foreach (XmlNode node in root.SelectNodes("//NewDataSet/dtQuickSearch"))
                        {
                            dtQuickSearch.Rows.Add(new object[] { node["searchType"].InnerText.ToString(), node["Fields"].InnerText.ToString() });
                        }
                    }
                }
                return dtQuickSearch;

            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("grdQuickSearch_KeyDown(): Error: " + ex.ToString());
                return dtQuickSearch;
            }

        }

        /// <summary>
        /// Locks the include checkbox of every row whose search type is in DefaultSerchTypes, so
        /// those fields cannot be unchecked. Rows outside that list are not changed. The drag-drop
        /// handler calls this again because the moved row is a new DataRow, and its cell needs the
        /// lock set again.
        /// </summary>
        public void SetDefaultSearchTypeCheckState()
        {
            try
            {
                if (grdQuickSearch.DataSource != null)
                {
                    foreach (var row in grdQuickSearch.Rows)
                    {
                        // The stored int is cast back to the enum. An index of zero or more means
                        // the type is in the default list.
                        if (Array.IndexOf(DefaultSerchTypes, (PersonnelSearchType)(row.Cells["SearchType"].Value.NullableIntToInt())) >= 0)
                        {
                            row.Cells["IncludeItem"].Activation = Activation.NoEdit;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("SetDefaultSearchTypeCheckState(): Error: " + ex.ToString());
            }
        }

        public void SetupGridView()
        {
            // The null guard makes later calls do nothing, so the columns and the binding are set
            // up only once.
            if (_dtQuickSearch == null)
            {
                _dtQuickSearch = new DataTable("QuickSearch");
                var column = new DataColumn();
                column.DataType = typeof(bool);
                column.ColumnName = "IncludeItem";
                column.Caption = "#";
                column.DefaultValue = true;
                _dtQuickSearch.Columns.Add(column);

                column = new DataColumn();
                column.DataType = typeof(string);
                column.ColumnName = "Fields";
                column.Caption = "Fields";
                column.ReadOnly = true;
                _dtQuickSearch.Columns.Add(column);

                // Values is typed object so one column can hold a combo value, text, or DBNull for
                // each row. Column order matters: SaveQuickSearchGrid reads SearchType as
                // ItemArray[3] and Fields as ItemArray[1].
                column = new DataColumn();
                column.DataType = typeof(object);
                column.ColumnName = "Values";
                column.Caption = "Values";
                _dtQuickSearch.Columns.Add(column);

                column = new DataColumn();
                column.DataType = typeof(int);
                column.ColumnName = "SearchType";
                column.Caption = "SearchType";
                column.ReadOnly = true;
                _dtQuickSearch.Columns.Add(column);

                column = new DataColumn();
                column.DataType = typeof(int);
                column.ColumnName = "SearchDataType";
                column.Caption = "SearchDataType";
                column.ReadOnly = true;
                _dtQuickSearch.Columns.Add(column);

                // The table must be bound first, because Bands[0].Columns is built from the bound
                // table's schema.
                grdQuickSearch.DataSource = _dtQuickSearch;

                // Editing is allowed for the column as a whole; SetDefaultSearchTypeCheckState
                // then turns it off on single cells.
                grdQuickSearch.DisplayLayout.Bands[0].Columns["IncludeItem"].CellActivation = Activation.AllowEdit;
                grdQuickSearch.DisplayLayout.Bands[0].Columns["IncludeItem"].MaxWidth = 30;

                grdQuickSearch.DisplayLayout.Bands[0].Columns["Fields"].CellClickAction = CellClickAction.RowSelect;
                grdQuickSearch.DisplayLayout.Bands[0].Columns["Fields"].Width = 150;
                grdQuickSearch.DisplayLayout.Bands[0].Columns["Fields"].MinWidth = 100;
                grdQuickSearch.DisplayLayout.Bands[0].Columns["Fields"].Header.Caption = LanguageLoader.GetText("SystemSettings_Fields");

                grdQuickSearch.DisplayLayout.Bands[0].Columns["Values"].CellClickAction = CellClickAction.EditAndSelectText;
                grdQuickSearch.DisplayLayout.Bands[0].Columns["Values"].ButtonDisplayStyle = ButtonDisplayStyle.Always;
                // An entry the editor rejects stays in the cell and keeps focus, so the user must
                // correct it before leaving.
                grdQuickSearch.DisplayLayout.Bands[0].Columns["Values"].InvalidValueBehavior = InvalidValueBehavior.RetainValueAndFocus;
                grdQuickSearch.DisplayLayout.Bands[0].Columns["Values"].Width = 150;
                grdQuickSearch.DisplayLayout.Bands[0].Columns["Values"].Header.Caption = LanguageLoader.GetText("String_Values");

                grdQuickSearch.DisplayLayout.Bands[0].Columns["SearchType"].CellClickAction = CellClickAction.RowSelect;
                grdQuickSearch.DisplayLayout.Bands[0].Columns["SearchType"].Hidden = true;

                grdQuickSearch.DisplayLayout.Bands[0].Columns["SearchDataType"].CellClickAction = CellClickAction.RowSelect;
                grdQuickSearch.DisplayLayout.Bands[0].Columns["SearchDataType"].Hidden = true;
            }
        }

        /// <summary>
        /// Removes only the first row with the given search type. If nothing matches, no row is
        /// deleted, but pending changes are still accepted.
        /// </summary>
        public void RemoveItem(PersonnelSearchType searchType)
        {
            try
            {
                if (_dtQuickSearch != null)
                {
                    foreach (DataRow row in _dtQuickSearch.Rows)
                    {
                        if (row["SearchType"].NullableIntToInt() == (int)searchType)
                        {
                            // Deleting a row that was added and not yet accepted takes it out of
                            // the collection at once. The break stops the loop before it
                            // enumerates the changed collection.
                            row.Delete();
                            break;
                        }
                    }
                    // Accepting changes removes rows marked deleted, so table indexes stay in line
                    // with the grid rows.
                    _dtQuickSearch.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("RemoveItem(): Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds a row only when no row has this search type yet; for example, the filter
        /// SearchType=5 finds an existing row for type 5. If that row exists, nothing changes, not
        /// even its editor.
        /// </summary>
        public void AddItem(PersonnelSearchType searchType, string fieldName, Control editor, SearchDataType searchDataType, bool isNew = false)
        {
            try
            {
                if (_dtQuickSearch != null)
                {
                    var dataRow = _dtQuickSearch.Select("SearchType=" + (int)searchType)?.FirstOrDefault();
                    if (dataRow == null)
                    {
                        dataRow = _dtQuickSearch.NewRow();
                        dataRow["IncludeItem"] = true;
                        dataRow["Fields"] = fieldName;
                        dataRow["SearchType"] = (int)searchType;
                        dataRow["SearchDataType"] = (int)searchDataType;

                        // For a combo bound to a DataTable, a ValueList is built from ValueMember
                        // and DisplayMember. The first item is selected, and its value becomes the
                        // row's starting value. With no items, Values stays empty.
                        if (editor is UltraComboEditor)
                        {
                            UltraComboEditor comboEditor = editor as UltraComboEditor;
                            if (comboEditor != null && comboEditor.DataSource != null)
                            {
                                DataTable dt = comboEditor.DataSource as DataTable;
                                if (dt != null)
                                {
                                    var valueList = new Infragistics.Win.ValueList();
                                    foreach (DataRow row in dt.Rows)
                                    {
                                        valueList.ValueListItems.Add(row[comboEditor.ValueMember], row[comboEditor.DisplayMember].ToString());
                                    }
                                    comboEditor.ValueList = valueList;
                                    if (comboEditor.ValueList.ValueListItems.Count > 0)
                                    {
                                        comboEditor.SelectedIndex = 0;
                                        dataRow["Values"] = comboEditor.SelectedItem.DataValue;
                                    }
                                }
                            }
                        }
                        else if (editor is UltraDateTimeEditor)
                        {
                            dataRow["Values"] = null;
                        }

                        _dtQuickSearch.Rows.Add(dataRow);

                        // The new row is the last table row, so index Count-1 is taken to be its
                        // grid row. The editor is attached to the grid cell, not stored in the
                        // table.
                        grdQuickSearch.Rows[_dtQuickSearch.Rows.Count - 1].Cells["Values"].EditorComponent = editor;
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddItem(): Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Clears each row's value according to its data type. For example, a NumericType row gets
        /// an empty string and a BooleanType row gets DBNull. Data types not listed keep their
        /// current value.
        /// </summary>
        public void SetDefaultValue()
        {
            try
            {
                foreach (var row in grdQuickSearch.Rows)
                {
                    switch ((SearchDataType)row.Cells["SearchDataType"].Value.NullableIntToInt())
                    {
                        case SearchDataType.None:
                        case SearchDataType.StringType:
                        case SearchDataType.DateTimeType:
                        case SearchDataType.NumericType:
                            row.Cells["Values"].Value = string.Empty;
                            break;
                        case SearchDataType.BooleanType:
                        case SearchDataType.CollectionType:
                            row.Cells["Values"].Value = DBNull.Value;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("SetDefaultValue(): Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Maps each row's search-type code to its raw Values content, which may be DBNull or an
        /// empty string. Every row is included whatever its IncludeItem state is. A repeated code
        /// would make Add throw, and the dictionary built so far would be returned.
        /// </summary>
        internal Dictionary<int, object> GetSearchDictionary()
        {
            Dictionary<int, object> dic = new Dictionary<int, object>();
            try
            {
                if (_dtQuickSearch != null)
                {
                    foreach (DataRow row in _dtQuickSearch.Rows)
                    {
                        dic.Add(row["SearchType"].NullableIntToInt(), row["Values"]);
                    }
                }
                return dic;
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetSearchDictionary(): Error: " + ex.ToString());
                return dic;
            }
        }

        #region Drag Drop Handler
        private void ultraGridQuickSearch_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                int index;
                // Drop coordinates are in screen space, so they are converted to grid client space
                // before the row under the pointer is found.
                var point = grdQuickSearch.PointToClient(new Point(e.X, e.Y));
                var dropRow = grdQuickSearch.DisplayLayout.UIElement.ElementFromPoint(point).GetContext(typeof(UltraGridRow), true) as UltraGridRow;
                if (dropRow != null)
                {
                    index = dropRow.Index;

                    // Nothing can be dropped onto row 0. Together with the check in the
                    // SelectionDrag handler, this keeps the first row fixed.
                    if (index == 0)
                        return;

                    // Only the first dragged row is moved, even when several rows are selected.
                    var dragRows = e.Data.GetData(typeof(SelectedRowsCollection)) as SelectedRowsCollection;
                    if (dragRows != null && dragRows.Count > 0)
                    {
                        var targetRow = _dtQuickSearch.NewRow();
                        targetRow.ItemArray = _dtQuickSearch.Rows[dragRows[0].Index].ItemArray;
                        // The editor is taken from the grid cell before the row is removed,
                        // because the table row does not hold it.
                        var valuesEditor = dragRows[0].Cells["Values"].EditorComponent;


                        // The removal happens before the insert, so the result depends on the
                        // direction. Dragging B onto D in A,B,C,D gives A,C,D, and inserting at
                        // index 3 gives A,C,D,B, so the row lands below the target. Dragging
                        // upward places it at the target's place.
                        _dtQuickSearch.Rows.RemoveAt(dragRows[0].Index);
                        _dtQuickSearch.Rows.InsertAt(targetRow, index);
                        _dtQuickSearch.AcceptChanges();
                        grdQuickSearch.Rows[index].Cells["Values"].EditorComponent = valuesEditor;
                        SetDefaultSearchTypeCheckState();
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("ultraGridQuickSearch_DragDrop(): Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Always shows a move effect. When the pointer is within 20 pixels of the grid's top or
        /// bottom edge, the grid scrolls one line for each DragOver event.
        /// </summary>
        private void ultraGridQuickSearch_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                e.Effect = DragDropEffects.Move;

                var grid = sender as UltraGrid;
                var point = grid.PointToClient(new Point(e.X, e.Y));
                if (point.Y < 20)
                {
                    this.grdQuickSearch.ActiveRowScrollRegion.Scroll(RowScrollAction.LineUp);
                }
                else if (point.Y > grid.Height - 20)
                {
                    this.grdQuickSearch.ActiveRowScrollRegion.Scroll(RowScrollAction.LineDown);
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("ultraGridQuickSearch_DragOver(): Error: " + ex.ToString());
            }
        }

        private void ultraGridQuickSearch_SelectionDrag(object sender, CancelEventArgs e)
        {
            try
            {
                // A drag starts only when the first selected row is not row 0. With no selection,
                // All[0] throws, and the catch block handles it.
                if (((UltraGridRow)grdQuickSearch.Selected.Rows.All[0]).Index > 0)
                    grdQuickSearch.DoDragDrop(grdQuickSearch.Selected.Rows, DragDropEffects.Move);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("ultraGridQuickSearch_SelectionDrag(): Error: " + ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Saves only the search type and the caption of each row, in grid display order. Checkbox
        /// states and values are not saved.
        /// </summary>
        public void SaveQuickSearchGrid()
        {
            try
            {
                DataSet ds = null;
                ds = new DataSet();
                DataTable dt = new DataTable("dtQuickSearch");
                dt.Columns.Add("searchType");
                dt.Columns.Add("Fields");
                foreach (UltraGridRow dr in grdQuickSearch.Rows)
                {
                    DataRow drr = dt.NewRow();
                    // Indexes 3 and 1 are SearchType and Fields in the column order that
                    // SetupGridView creates.
                    drr["searchType"] = ((System.Data.DataRowView)dr.ListObject).Row.ItemArray[3];
                    drr["Fields"] = ((System.Data.DataRowView)dr.ListObject).Row.ItemArray[1];
                    dt.Rows.Add(drr);
                }
                ds.Tables.Add(dt);
                // GetXml gives the NewDataSet/dtQuickSearch structure that GetOperatorSettings
                // reads. The table is then taken out of the DataSet.
                string strDSXml = ds.GetXml();
                ds.Tables.Remove(dt);

                // Single quotes in the XML are doubled so the text stays a single SQL string
                // literal inside the update statement.
                ClientData.SyncOperGUILookAndFeel("Update OperatorSettings SET QuickSearchSettings ='" + strDSXml.Replace("'", "''") + "' Where OperatorID = '" + ClientData.CurrentOperator.OperatorId + "'");
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("SaveQuickSearchGrid(): Error: " + ex.ToString());
            }
        }
    }
}
