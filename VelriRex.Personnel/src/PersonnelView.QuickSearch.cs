/*
 * Sets up and runs the personnel quick search. SetupDefaultData fills the search panel with one
 * row per search type, taken from the rows GetOperatorSettings returns or, when there are none,
 * from DefaultSerchTypes. Each row gets an editor from GetControlBySearchType and a value kind
 * from GetSearchDataType, so the two switches must list the same types. Checking or unchecking
 * entries in the field dropdown or the grid adds or removes rows, and default types are kept
 * checked. Searches run on Enter in the grid, on the search button, or on each cell change when
 * ClientData.SearchOnChange() allows it.
 */
namespace VelriRex.Personnel
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;
    using BL.ClientDataHandler;
    using VelriRex.Languages;
    using VelriRex.Logging;
    using VelriRex.KnownObjects;
    using Telratix.Common;
    using PagingComboEditor = Plugin.ControlLibrary.PagingComboEditor;

    public partial class PersonnelView : Plugin.Common.PluginGridNoNameTabBase
    {
        #region Fields
        #endregion Fields

        #region Properties

        #endregion Properties

        #region Methods

        #region Utils

        public void SetupDefaultData()
        {
            try
            {
                // Rows are added only when the panel exists and its field dropdown has items,
                // because every search type is looked up in that dropdown before it is added.
                if (quickSearch != null && quickSearch.cboQuickSearchFields.ValueList != null && quickSearch.cboQuickSearchFields.ValueList.ValueListItems.Count > 0)
                {
                    var primaryCredentialsFieldValueList = quickSearch.GetOperatorSettings();

                    // A null or empty settings table makes the panel use the default search types.
                    if (primaryCredentialsFieldValueList != null && primaryCredentialsFieldValueList.Rows.Count > 0)
                    {
                        foreach (DataRow primaryCredentialsFieldValueListRow in primaryCredentialsFieldValueList.Rows)
                        {
                            // An empty or non-numeric SearchType value throws here, which skips
                            // the remaining rows and is logged by the catch below.
                            var id = Convert.ToInt32(primaryCredentialsFieldValueListRow["SearchType"]);
                            // Ids that have no entry in the dropdown are skipped without a
                            // message.
                            var valueListItem = quickSearch.cboQuickSearchFields.ValueList.FindByDataValue(id);
                            if (valueListItem != null)
                            {
                                var c = GetControlBySearchType((PersonnelSearchType)id);

                                quickSearch.AddItem((PersonnelSearchType)id, valueListItem.DisplayText, c,  GetSearchDataType((PersonnelSearchType)id), false);
                                // The dropdown entry is checked so it matches the grid row that
                                // was just added.
                                valueListItem.CheckState = CheckState.Checked;
                            }
                        }
                    }
                    else
                    {
                        // Same steps as above, but for each default search type in turn.
                        foreach (PersonnelSearchType type in quickSearch.DefaultSerchTypes)
                        {
                            var valueListItem = quickSearch.cboQuickSearchFields.ValueList.FindByDataValue((int)type);
                            if (valueListItem != null)
                            {
                                var c = GetControlBySearchType(type);

                                quickSearch.AddItem(type, valueListItem.DisplayText, c, GetSearchDataType(type), false);
                                valueListItem.CheckState = CheckState.Checked;
                            }
                        }
                    }
                }
                // Runs whether or not any rows were added above.
                quickSearch.SetDefaultSearchTypeCheckState();
            }
            catch (Exception exception)
            {
                if (Log != null) Log.ErrorFormat("SetupDefaultData(): Error: " + exception);
            }
        }

        private void grdQuickSearch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only key presses from the grid are handled, and only Return starts a search.
                if (sender is UltraGrid)
                {
                    if (e.KeyCode.Equals(Keys.Return))
                    {
                        // Focus moves to the search button before the search, as it would on a
                        // real click; BtnQuickSearch_Click does not use its sender or event
                        // arguments, so nulls are passed.
                        quickSearch.btnQuickSearch.Focus();
                        BtnQuickSearch_Click(null, null);
                    }
                }
            }
            catch (Exception exception)
            {
                if (Log != null) Log.ErrorFormat("grdQuickSearch_KeyDown(): Error: " + exception);
            }
        }

        private void BtnQuickSearch_Click(object sender, EventArgs e)
        {
            if (quickSearch != null)
            {
                // The grid is saved only after the search, so the stored state matches what was
                // just searched; the explicit search passes false to DoQuickFind, while the
                // search-on-change path passes true.
                var searchDictionary = quickSearch.GetSearchDictionary();
                DoQuickFind(searchDictionary, false);
                SaveQuickSearchGrid();
            }
        }

        private void BtnQuickAllSearch_Click(object sender, EventArgs e)
        {
            // The flag is set just before it is tested, so this handler always calls SetupFind and
            // then resets the panel values.
            findingAll = true;
            if (findingAll)
            {
                SetupFind();
                quickSearch.SetDefaultValue();
            }
            else rbAll.Checked = true;
        }

        private void GrdQuickSearch_CellChange(object sender, CellEventArgs e)
        {
            try
            {
                // Only a checkbox cell that has just been unchecked changes the dropdown.
                if (e.Cell.EditorResolved is CheckEditor && ((CheckEditor)e.Cell.EditorResolved).CheckState == CheckState.Unchecked)
                {
                    // The fourth column of the row's data holds the search type id.
                    var id = Convert.ToInt32(((DataRowView)e.Cell.Row.ListObject).Row.ItemArray[3]);
                    var valueListItem = quickSearch.cboQuickSearchFields.ValueList.FindByDataValue(id);
                    // Default types are never unchecked here, nor while data is loading, nor when
                    // the entry is already unchecked. Unchecking the entry raises
                    // CboQuickSearchFields_PropertyChanged when that handler is attached, and it
                    // then removes the row.
                    if (valueListItem != null && Array.IndexOf(quickSearch.DefaultSerchTypes, (PersonnelSearchType)id) < 0
                        && !this.InLoadingData && valueListItem.CheckState == CheckState.Checked)
                        valueListItem.CheckState = CheckState.Unchecked;
                }

                // Searching on every cell change happens only when ClientData.SearchOnChange()
                // returns true, and a null search dictionary skips the search.
                if (ClientData.SearchOnChange())
                {
                    var searchDictionary = quickSearch.GetSearchDictionary();
                    if (searchDictionary != null)
                        DoQuickFind(searchDictionary, true);
                }
            }
            catch (Exception exception)
            {
                if (Log != null) Log.ErrorFormat("GrdQuickSearch_CellChange(): Error: " + exception);
            }
        }

        private void CboQuickSearchFields_PropertyChanged(object sender, Infragistics.Win.PropertyChangedEventArgs e)
        {
            try
            {
                // The change source must be a ValueListItem; any other source makes the cast
                // throw, and the catch below logs it.
                var id = MiscUtils.NullableIntToInt(((ValueListItem)e.ChangeInfo.Trigger.Trigger.Source).DataValue);
                var value = ((ValueListItem)e.ChangeInfo.Trigger.Trigger.Source).DisplayText;
                // The item is looked up again by id in the dropdown's own list, and nothing
                // happens when it is not there.
                var valueListItem = quickSearch.cboQuickSearchFields.ValueList.FindByDataValue(id);
                if (valueListItem != null)
                {
                    // Only non-default types can be added or removed, and only while no data is
                    // loading. A checked entry adds a row with a new editor, and an unchecked
                    // entry removes its row.
                    if (Array.IndexOf(quickSearch.DefaultSerchTypes, (PersonnelSearchType)id) < 0 && !this.InLoadingData)
                    {
                        if (valueListItem.CheckState == CheckState.Checked)
                        {
                            var c = GetControlBySearchType((PersonnelSearchType)id);
                            quickSearch.AddItem((PersonnelSearchType)id, value, c,  GetSearchDataType((PersonnelSearchType)id), false);
                        }
                        else quickSearch.RemoveItem((PersonnelSearchType)id);
                    }
                    else
                    {
                        // A default type, or any type while data is loading, is forced back to
                        // checked. The handler is detached while it does this so that setting
                        // CheckState does not raise this handler again. For example, unchecking a
                        // default type in the dropdown checks it again at once.
                        quickSearch.cboQuickSearchFields.PropertyChanged -= CboQuickSearchFields_PropertyChanged;
                        valueListItem.CheckState = CheckState.Checked;
                        quickSearch.cboQuickSearchFields.PropertyChanged += CboQuickSearchFields_PropertyChanged;
                    }
                }
            }
            catch (Exception exception)
            {
                if (Log != null) Log.ErrorFormat("CboQuickSearchFields_PropertyChanged(): Error: " + exception);
            }
        }

        private void SaveQuickSearchGrid()
        {
            quickSearch.SaveQuickSearchGrid();
        }

        private SearchDataType GetSearchDataType(PersonnelSearchType searchType)
        {
            // Maps each search type to the kind of value its editor produces. Boolean types get a
            // yes/no combo, collection types get a list combo, numeric and string types get a text
            // box, and date types get a date editor. Any unlisted type returns None.
            var searchDataType = SearchDataType.None;
            switch (searchType)
            {
                case PersonnelSearchType.AntiPassBack: case PersonnelSearchType.Auto: case PersonnelSearchType.Cedentials:
                case PersonnelSearchType.EnterPin: case PersonnelSearchType.EscortRequired: case PersonnelSearchType.Extended1:
                case PersonnelSearchType.Extended2: case PersonnelSearchType.Extended3: case PersonnelSearchType.Extended4:
                case PersonnelSearchType.Extended5: case PersonnelSearchType.Extended6: case PersonnelSearchType.HostCapable:
                case PersonnelSearchType.IsTimeCodeValidate: case PersonnelSearchType.NoLockOut: case PersonnelSearchType.Shunt:
                    searchDataType = SearchDataType.BooleanType;
                    break;
                case PersonnelSearchType.AccessGroup: case PersonnelSearchType.Facility: case PersonnelSearchType.Badge:
                case PersonnelSearchType.Udf1: case PersonnelSearchType.Udf2: case PersonnelSearchType.Udf3:
                case PersonnelSearchType.Udf4: case PersonnelSearchType.Udf5: case PersonnelSearchType.Udf6:
                case PersonnelSearchType.Udf7: case PersonnelSearchType.Udf8: case PersonnelSearchType.Udf9:
                case PersonnelSearchType.Udf10: case PersonnelSearchType.FirstLastName: case PersonnelSearchType.Extended7:
                case PersonnelSearchType.Extended8: case PersonnelSearchType.Company: case PersonnelSearchType.Department:
                case PersonnelSearchType.HolidayCalendar: case PersonnelSearchType.InArea: case PersonnelSearchType.Location:
                case PersonnelSearchType.ShuntGroup: case PersonnelSearchType.Partition:
                    searchDataType = SearchDataType.CollectionType;
                    break;
                case PersonnelSearchType.Field1: case PersonnelSearchType.Field2: case PersonnelSearchType.NumericField1:
                case PersonnelSearchType.NumericField2: case PersonnelSearchType.ShuntDelay: case PersonnelSearchType.Priority: 
                case PersonnelSearchType.Reception:
                    searchDataType = SearchDataType.NumericType;
                    break;
                case PersonnelSearchType.Expires: case PersonnelSearchType.LastTransaction: 
                case PersonnelSearchType.ActivationDateTime: case PersonnelSearchType.ExpirationDateTime:
                    searchDataType = SearchDataType.DateTimeType;
                    break;
                case PersonnelSearchType.Account: case PersonnelSearchType.Email: case PersonnelSearchType.Room:
                case PersonnelSearchType.State: case PersonnelSearchType.Street: case PersonnelSearchType.Telephone:
                case PersonnelSearchType.VehiclePlate: case PersonnelSearchType.Employee_No:
                    searchDataType = SearchDataType.StringType;
                    break;
                default:
                    searchDataType = SearchDataType.None;
                    break;
            }
            return searchDataType;
        }



        private void SetNullItemToCombo(UltraComboEditor comboEditor)
        {
            // Puts an empty entry first in a combo bound to a DataTable or to the first table of a
            // DataSet, so the user can choose no value. Any other data source is left as it is.
            try
            {
                if (comboEditor != null && comboEditor.DataSource != null)
                {
                    if (comboEditor.DataSource is DataSet || comboEditor.DataSource is DataTable)
                    {
                        DataTable dataTable = null;
                        if (comboEditor.DataSource is DataSet)
                        {
                            DataSet ds = comboEditor.DataSource as DataSet;
                            // A DataSet without a usable table leaves dataTable null, and the
                            // combo is not changed.
                            if (MiscUtils.GotTable(ds))
                                dataTable = ds.Tables[0];
                        }
                        else
                        {
                            dataTable = comboEditor.DataSource as DataTable;
                        }
                        if (dataTable != null)
                        {
                            // The new row is added to a copy, so the table that was bound before
                            // is not changed; the copy then becomes the combo's data source.
                            var dt1 = dataTable.Copy();
                            DataRow row = dt1.NewRow();
                            // The table must have columns named ValueMember and DisplayMember. If
                            // it does not, the exception is swallowed by the empty catch and the
                            // combo keeps its first binding.
                            row["ValueMember"] = DBNull.Value;
                            row["DisplayMember"] = string.Empty;
                            dt1.Rows.InsertAt(row, 0);
                            comboEditor.DataSource = dt1;
                            comboEditor.ValueMember = "ValueMember";
                            comboEditor.DisplayMember = "DisplayMember";
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every call builds a new editor control, so each grid row gets its own editor. Combo
        /// types are filled by their setup method first, and then get the empty first entry.
        /// </summary>
        private Control GetControlBySearchType(PersonnelSearchType searchType)
        {
            UltraComboEditor cbo;
            switch (searchType)
            {
                case PersonnelSearchType.AccessGroup:
                case PersonnelSearchType.Facility:
                case PersonnelSearchType.Badge:
                case PersonnelSearchType.FirstLastName:
                case PersonnelSearchType.Extended7:
                case PersonnelSearchType.Extended8:
                case PersonnelSearchType.Udf1:
                case PersonnelSearchType.Udf2:
                case PersonnelSearchType.Udf3:
                case PersonnelSearchType.Udf4:
                case PersonnelSearchType.Udf5:
                case PersonnelSearchType.Udf6:
                case PersonnelSearchType.Udf7:
                case PersonnelSearchType.Udf8:
                case PersonnelSearchType.Udf9:
                case PersonnelSearchType.Udf10:
                    cbo = GetComboEditor();
                    SetupAccessGroup(cbo);
                    SetNullItemToCombo(cbo);
                    return cbo;
                case PersonnelSearchType.Field1:
                case PersonnelSearchType.Field2:
                case PersonnelSearchType.NumericField1:
                case PersonnelSearchType.NumericField2:
                case PersonnelSearchType.ShuntDelay:
                case PersonnelSearchType.Priority:
                case PersonnelSearchType.Reception:
                case PersonnelSearchType.Account:
                case PersonnelSearchType.Email:
                case PersonnelSearchType.Employee_No:
                case PersonnelSearchType.Room:
                case PersonnelSearchType.State:
                case PersonnelSearchType.Street:
                case PersonnelSearchType.Telephone:
                case PersonnelSearchType.VehiclePlate:
                    return new UltraTextEditor();
                case PersonnelSearchType.ActivationDateTime:
                case PersonnelSearchType.ExpirationDateTime:
                case PersonnelSearchType.Expires:
                case PersonnelSearchType.LastTransaction:
                    var dateTimeEditor = new UltraDateTimeEditor();
                    // ActivationDateTime and LastTransaction use a date-and-hour mask, while
                    // ExpirationDateTime and Expires use a date-only mask. All four start empty
                    // and accept no value.
                    switch (searchType)
                    {
                        case PersonnelSearchType.ActivationDateTime :
                        case PersonnelSearchType.LastTransaction:
                            dateTimeEditor.MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE_HOUR;
                            dateTimeEditor.Value = null;
                            dateTimeEditor.Nullable = true;
                            dateTimeEditor.NullText = string.Empty;
                            break;
                        case PersonnelSearchType.ExpirationDateTime :
                        case PersonnelSearchType.Expires:
                            dateTimeEditor.MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE;
                            dateTimeEditor.Value = null;
                            dateTimeEditor.Nullable = true;
                            dateTimeEditor.NullText = string.Empty;
                            break;
                    }
                    return dateTimeEditor;
                case PersonnelSearchType.AntiPassBack:
                case PersonnelSearchType.Auto:
                case PersonnelSearchType.Cedentials:
                case PersonnelSearchType.EnterPin:
                case PersonnelSearchType.EscortRequired:
                case PersonnelSearchType.Extended1:
                case PersonnelSearchType.Extended2:
                case PersonnelSearchType.Extended3:
                case PersonnelSearchType.Extended4:
                case PersonnelSearchType.Extended5:
                case PersonnelSearchType.Extended6:
                case PersonnelSearchType.HostCapable:
                case PersonnelSearchType.IsTimeCodeValidate:
                case PersonnelSearchType.NoLockOut:
                case PersonnelSearchType.Shunt:
                    cbo = GetComboEditor();
                    SetupNoYesList(cbo);
                    SetNullItemToCombo(cbo);
                    return cbo;
                case PersonnelSearchType.Company:
                    cbo = GetComboEditor();
                    SetupCompany(cbo);
                    SetNullItemToCombo(cbo);
                    return cbo;
                case PersonnelSearchType.Department:
                    cbo = GetComboEditor();
                    SetupDepartment(cbo);
                    SetNullItemToCombo(cbo);
                    return cbo;
                case PersonnelSearchType.HolidayCalendar:
                    cbo = GetComboEditor();
                    SetupHolidayCalendar(cbo);
                    SetNullItemToCombo(cbo);
                    return cbo;
                case PersonnelSearchType.InArea:
                    cbo = GetComboEditor();
                    SetupInArea(cbo);
                    SetNullItemToCombo(cbo);
                    return cbo;
                case PersonnelSearchType.Location:
                    cbo = GetComboEditor();
                    SetupLocation(cbo);
                    SetNullItemToCombo(cbo);
                    return cbo;
                case PersonnelSearchType.ShuntGroup:
                    cbo = GetComboEditor();
                    SetupShuntGroup(cbo);
                    SetNullItemToCombo(cbo);
                    return cbo;
                case PersonnelSearchType.Partition:
                    cbo = GetComboEditor();
                    LoadPartitionFind(cbo);
                    SetNullItemToCombo(cbo);
                    return cbo;
                // Unknown types get a plain text box, which matches the None value from
                // GetSearchDataType.
                default:
                    return new UltraTextEditor();
            }
        }

        private UltraComboEditor GetComboEditor()
        {
            // Typed text is completed from list entries that start with it, and LimitToList makes
            // the combo accept only values that are in its list.
            var c = new UltraComboEditor
            {
                AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend,
                AutoSuggestFilterMode = AutoSuggestFilterMode.StartsWith,
                DropDownStyle = DropDownStyle.DropDown,
                DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always
            };
            c.LimitToList = true;
            return c;
        }

        #endregion Utils


        #region Base
        /// <summary>
        /// Returns the prefix "b." for the field names Badge, Enabled and Facility, matched without
        /// regard to case. Every other name, including null, gets an empty string, because
        /// string.Compare with null does not return 0.
        /// </summary>
        protected override string FieldPrefix(string fieldStr)
        {
            var result = string.Empty;
            if (string.Compare(fieldStr, "Badge", true).Equals(0) || string.Compare(fieldStr, "Enabled", true).Equals(0) || string.Compare(fieldStr, "Facility", true).Equals(0))
            {
                result = "b.";
            }
            return result;
        }
        #endregion Base
   
        #region Designer

        private void cboPartitionGroups_ValueChanged(object sender, EventArgs e)
        {
            // The partition note is shown only when caGrid has more than one row. The change flag
            // is set only when changes were made and the note is visible, so a grid with one row
            // always clears the flag.
            this.lblPartitionInfo.Visible = caGrid.Rows.Count > 1;
            isPartitionChanged = this.ChangesMade && this.lblPartitionInfo.Visible;
        }

        protected override void Dispose(bool disposing)
        {
            // Standard designer dispose: the owned components are released only on an explicit
            // dispose, and never from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        
        #endregion Designer
        #endregion Methods        
    }
}
