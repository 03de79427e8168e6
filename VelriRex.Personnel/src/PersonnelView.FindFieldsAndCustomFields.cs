/*
 * Implements the personnel screen's find bar, the user-defined custom field tabs and the split
 * facility/badge editors. DoFind validates the chosen field and value, rewrites the value into the
 * form FindPersonnel expects (quote doubling, UTC time ranges, partition subqueries) and saves
 * plain searches through WriteFindCriteriaRegValue. DoSearchType runs when the field combo
 * changes; it rebinds the value combo to a yes/no list or to a lookup table that is cached in a
 * field after its first load, then calls ReadFindCriteriaRegValue. Custom field tabs and grids are
 * created once from GetCustomFieldTabs and found again by generated names. The badge number is
 * stored as facility × 100000 + badge.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Telratix.Common;
using VelriRex.Plugin.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace VelriRex.Personnel
{
    /// <summary>
    /// User control container class.
    /// </summary>
    public partial class PersonnelView : PluginGridNoNameTabBase
    {
        #region Find

        /// <summary>
        /// Finds the personnel
        /// </summary>
        private void DoFind()
        {
            // Any exception from validation, value rewriting or the search itself ends up in the
            // outer catch and is shown to the user as its message.
            try
            {
                // The value passes unchecked when no field is selected or the field is not a date
                // field; date fields are checked below, and numeric fields are checked only on the
                // non-date branch.
                bool isgoodvalue = cboField.Value == null || !IsDateField((PersonnelSearchType)cboField.Value);
                if (!isgoodvalue)
                {
                    try
                    {
                        // Only conversion success matters and the result is discarded. A null
                        // value converts to DateTime.MinValue without throwing, so an empty date
                        // value passes this check.
                        Convert.ToDateTime(cboValue.Value);
                        isgoodvalue = true;
                    }
                    catch
                    {
                        // isgoodvalue stays false here, so the search is skipped after the
                        // message.
                        ShowMessage(LanguageLoader.GetText("String_EnterValidDate"));
                    }
                }
                else if (cboField.Value != null && IsNumericField((PersonnelSearchType)cboField.Value) && ((PersonnelSearchType)cboField.Value != PersonnelSearchType.Badge))
                {
                    try
                    {
                        // Badge is excluded from this Int32 check, which would reject values above
                        // Int32.MaxValue. A format or overflow failure both give the same
                        // out-of-range message.
                        Convert.ToInt32(cboValue.Value);
                    }
                    catch
                    {
                        isgoodvalue = false;
                        ShowMessage(LanguageLoader.GetText("String_ValueOutOfRange"));
                    }
                }

                if (isgoodvalue)
                {
                    // Runs before the field and value are checked, so it also runs for a
                    // partition-only search and when nothing is selected at all.
                    SetupFind();
                    if (cboField.Value != null && cboValue.Value != null)
                    {
                        // Uses the raw numeric value of the selected field; the collapsed value
                        // below becomes the search type, while the check for 18 and 37 further
                        // down still reads cboField.Value directly.
                        int fieldSearch = Convert.ToInt32(cboField.Value);

                        if (fieldSearch > 64)
                            fieldSearch = 65; //favorite switch

                        // fieldValue starts as the raw combo value and may end up as a string, a
                        // rewritten time criterion or a PersonnelSearchObject before it reaches
                        // FindPersonnel.
                        object fieldValue = cboValue.Value;
                        // pOld keeps the text as entered, before quote doubling or date rewriting,
                        // so it can be put back into the value box after the search.
                        string pOld = fieldValue.ToString();
                        if (fieldValue.ToString().IndexOfAny("'".ToCharArray()) >= 0)
                        {
                            // Each single quote is doubled, the usual escaping for a value placed
                            // inside a single-quoted SQL literal; for example O'Neil becomes
                            // O''Neil.
                            fieldValue = fieldValue.ToString().Replace("'", "''");
                        }

                        // Compares the uncollapsed field value, so these two fields keep their
                        // time handling even if a value above 64 were collapsed to 65.
                        if (Convert.ToInt32(cboField.Value) == 18 || Convert.ToInt32(cboField.Value) == 37)
                        {
                            // Parse failures in this block are swallowed and fieldValue keeps the
                            // quote-escaped text, so a malformed time still reaches FindPersonnel
                            // unchanged.
                            try
                            {
                                //last time and last granted  time

                                string[] holder = fieldValue.ToString().Split(" ".ToCharArray());
                                // holder splits the value on spaces: one token is treated as a
                                // date only, three tokens (date, time and AM/PM marker) as a full
                                // time stamp. Any other token count leaves the value untouched.
                                DateTime t;

                                if (holder.Length == 1)
                                {
                                    //just a date 00:00:00 to 23:59:59
                                    DateTime timePicked = DateTime.Parse(fieldValue.ToString());
                                    // timePicked is the picked day at local midnight, and its UTC
                                    // form becomes the lower bound of the range.
                                    DateTime timePickedUT = timePicked.ToUniversalTime();
                                    // The upper bound is built as 23:59:00 local time on the same
                                    // day, then converted to UTC on the next line.
                                    t = new DateTime(timePicked.Year, timePicked.Month, timePicked.Day, 23, 59, 0);

                                    DateTime timePickedUT1 = t.ToUniversalTime();
                                    // Each bound goes through a round trip: it is formatted with
                                    // the shared report format, parsed back, and then reformatted
                                    // as yyyyMMddHH:mm:ss.
                                    t = Convert.ToDateTime(timePickedUT1.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND));
                                    string timefrom1 = t.ToString("yyyyMMddHH:mm:ss");
                                    // t is reused: it now holds the lower bound, so timeTo1 is the
                                    // start of the range and timefrom1 the end.
                                    t = Convert.ToDateTime(timePickedUT.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND));

                                    string timeTo1 = t.ToString("yyyyMMddHH:mm:ss");
                                    // The result looks like ###BETWEEN 'start' AND 'end', with
                                    // both bounds in UTC yyyyMMddHH:mm:ss form. The ### prefix
                                    // marks it as a ready-made criterion and not a plain value.
                                    fieldValue = string.Format("###BETWEEN '{0}' AND '{1}'", timeTo1, timefrom1);

                                }
                                else if (holder.Length == 3)
                                {
                                    // A full time stamp is parsed, normalised through the report
                                    // format, converted to UTC and written as a single
                                    // yyyyMMddHH:mm:ss value, with no range.
                                    t = Convert.ToDateTime(DateTime.Parse(fieldValue.ToString()).ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND));

                                    t = t.ToUniversalTime();
                                    fieldValue = t.ToString("yyyyMMddHH:mm:ss");
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // When a partition is chosen, the field criterion and the partition
                        // criterion are sent together.
                        if (cboPartitionFind.SelectedIndex > 0) //partition filtered - dont need to check for "all" as the filter will include it
                        {
                            object fValue = fieldValue; //copy orig value
                            // The partition criterion is a ####IN subquery on DevicePartitions
                            // filtered by the selected item's DataValue, so only objects assigned
                            // to that partition match.
                            fieldValue = new PersonnelSearchObject { ByFieldFilter = true, ByPartitionFilter = true, FieldValue = fValue, PartitionValue = string.Format("####IN (SELECT caObjectID FROM DevicePartitions WHERE PartitionID = '{0}') ", cboPartitionFind.SelectedItem.DataValue) };

                            /* fieldValue is a composite search object that carries the criteria for both searches -
                             * the personnel field and the device partition.
                             */
                        }

                        // The collapsed search type is passed, so every field value above 64
                        // searches as type 65; the value may be plain text, a time criterion or
                        // the composite object.
                        FindPersonnel((PersonnelSearchType)fieldSearch, fieldValue, true);

                        //don't write last search to reg for a combined partition search
                        if (!(fieldValue is PersonnelSearchObject))
                        {
                            // The saved value is the rewritten one (doubled quotes, UTC range
                            // text), not the text as typed in pOld.
                            WriteFindCriteriaRegValue((PersonnelSearchType)fieldSearch, fieldValue.ToString());
                        }
                        // Puts the entered text back into the value box once the search has run.
                        cboValue.Value = pOld;

                    }
                    else if (cboPartitionFind.SelectedIndex > 0) //partition find only
                    {
                        // With only a partition selected, the subquery criterion alone is sent as
                        // a Partition_Search; nothing is written to the registry in this case.
                        object fValue = string.Format("####IN (SELECT caObjectID FROM DevicePartitions WHERE PartitionID = '{0}') ", cboPartitionFind.SelectedItem.DataValue);
                        FindPersonnel(PersonnelSearchType.Partition_Search, fValue, true);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Fills the find bar with the current badge number so the user can search for it.
        /// </summary>
        private void SyncBadgeFind()
        {
            // The field is set first. If that raises ValueChanged, DoSearchType clears cboValue,
            // so the text has to be set afterwards to survive.
            cboField.SelectedIndex = 20;
            cboValue.Text = Badge.ToString();
        }

        /// <summary>
        /// Binds a combo to a two-row list, 0 for No and 1 for Yes, used by every flag-style search
        /// field.
        /// </summary>
        private void SetupNoYesList(UltraComboEditor cbo)
        {
            // The table is built once and kept in noYesDataTable, so later calls only rebind the
            // shared instance.
            if (noYesDataTable == null)
            {
                noYesDataTable = new DataTable("NoYes");

                DataColumn um = new DataColumn();
                // ValueMember allows DBNull, but both rows added below hold 0 or 1.
                um.DataType = System.Type.GetType("System.Int32");
                um.ColumnName = "ValueMember";
                um.ReadOnly = false;
                um.AllowDBNull = true;
                noYesDataTable.Columns.Add(um);

                um = new DataColumn();
                um.DataType = System.Type.GetType("System.String");
                um.ColumnName = "DisplayMember";
                um.ReadOnly = false;
                noYesDataTable.Columns.Add(um);

                DataRow row = noYesDataTable.NewRow();
                row["ValueMember"] = 0;
                row["DisplayMember"] = LanguageLoader.GetText("PersonnelView_No");
                noYesDataTable.Rows.Add(row);

                row = noYesDataTable.NewRow();
                row["ValueMember"] = 1;
                row["DisplayMember"] = LanguageLoader.GetText("String_Yes");
                noYesDataTable.Rows.Add(row);
            }
            // Every combo passed in is bound to the same DataTable instance.
            cbo.DataSource = noYesDataTable;
            cbo.DisplayMember = "DisplayMember";
            cbo.ValueMember = "ValueMember";
        }
        /// <summary>
        /// Fills the partition filter combo with the partitions the current operator may see for
        /// this screen's device type.
        /// </summary>
        private void LoadPartitionFind(UltraComboEditor cbo)
        {
            try
            {
                // The two parameters are the operator's id and ScreenDeviceType, which decides
                // between lock and exit partitions.
                QueryParamList qpl = new QueryParamList();
                qpl.Clear();
                qpl.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
                qpl.AddParam("DeviceType", System.Data.DbType.Int32, ScreenDeviceType); //lock/exit

                /*
                * Get a list of partitions that are assigned to specific lock/exit types. We do not care about input. 
                * 
                */
                DataSet dsLocations = new DataSet();

                /*25MAR2016 Revised - added global admin handling of this SP */
                if (ClientData.CurrentOperator.RoleId == Guid.Parse("82B19834-4EF0-405B-9AD1-23860AAF4139"))
                {
                    // Operators with this role get the global admin lookup; all others get only
                    // the partitions assigned to them.
                    dsLocations = ClientData.GetResultSet("GetGlobalAdminPartitionLookup", qpl);
                }
                else
                {
                    dsLocations = ClientData.GetResultSet("assignedPartitionLookup", qpl);
                }


                // The combo is rebound only when the result holds a table; otherwise, and on any
                // exception, it keeps its earlier contents.
                if (MiscUtils.GotTable(dsLocations))
                {
                    // Setting the source to null first clears the old binding before the new
                    // DataSet and DataMember are applied.
                    cbo.DataSource = null;
                    cbo.DataSource = dsLocations;
                    cbo.DataMember = dsLocations.Tables[0].TableName;
                    cbo.DisplayMember = "DisplayMember";
                    cbo.ValueMember = "ValueMember";
                    // Selecting index 0 makes the first row the default; DoFind treats index 0 as
                    // no partition filter.
                    cbo.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Binds the holiday calendar lookup, loading it on first use through GetLookupDataSet and
        /// caching it in a field.
        /// </summary>
        private void SetupHolidayCalendar(UltraComboEditor cbo)
        {
            if (holidayCalendarDataTable == null)
            {
                // If the lookup comes back null, nothing is cached and the load is tried again on
                // the next call, while the combo keeps whatever it was bound to before.
                holidayCalendarDataTable = GetLookupDataSet("mholidaylookup", "mholidaylookup2");
            }
            if (holidayCalendarDataTable != null)
            {
                cbo.DataSource = holidayCalendarDataTable;
                cbo.DisplayMember = "DisplayMember";
                cbo.ValueMember = "ValueMember";
            }
        }
        /// <summary>
        /// Same lazy-load and bind pattern as the holiday calendar, here for shunt groups.
        /// </summary>
        private void SetupShuntGroup(UltraComboEditor cbo)
        {
            if (shuntGroupDataTable == null)
            {
                shuntGroupDataTable = GetLookupDataSet("mshuntlookup", "mshuntlookup1");
            }
            if (shuntGroupDataTable != null)
            {
                cbo.DataSource = shuntGroupDataTable;
                cbo.DisplayMember = "DisplayMember";
                cbo.ValueMember = "ValueMember";
            }
        }
        /// <summary>
        /// Same lazy-load and bind pattern, here for personnel locations.
        /// </summary>
        private void SetupLocation(UltraComboEditor cbo)
        {
            if (locationDataTable == null)
            {
                locationDataTable = GetLookupDataSet("locationlookup", "locationlookup1");
            }
            if (locationDataTable != null)
            {
                cbo.DataSource = locationDataTable;
                cbo.DisplayMember = "DisplayMember";
                cbo.ValueMember = "ValueMember";
            }
        }
        /// <summary>
        /// One cached table is shared by all sixteen access group search fields.
        /// </summary>
        private void SetupAccessGroup(UltraComboEditor cbo)
        {
            if (accessGroupTable == null)
            {
                accessGroupTable = GetLookupDataSet("accessgroupslookup", "accessgroupslookup2");
            }
            if (accessGroupTable != null)
            {
                cbo.DataSource = accessGroupTable;
                cbo.DisplayMember = "DisplayMember";
                cbo.ValueMember = "ValueMember";
            }
        }
        /// <summary>
        /// Same lazy-load and bind pattern, here for company ids.
        /// </summary>
        private void SetupCompany(UltraComboEditor cbo)
        {
            if (companyDataTable == null)
            {
                companyDataTable = GetLookupDataSet("companyidlookup", "companyidlookup1");
            }
            if (companyDataTable != null)
            {
                cbo.DataSource = companyDataTable;
                cbo.DisplayMember = "DisplayMember";
                cbo.ValueMember = "ValueMember";
            }
        }
        /// <summary>
        /// Same lazy-load and bind pattern, here for departments.
        /// </summary>
        private void SetupDepartment(UltraComboEditor cbo)
        {
            if (departmentDatatable == null)
            {
                departmentDatatable = GetLookupDataSet("departmentlookup", "departmentlookup1");
            }
            if (departmentDatatable != null)
            {
                cbo.DataSource = departmentDatatable;
                cbo.DisplayMember = "DisplayMember";
                cbo.ValueMember = "ValueMember";
            }
        }
        /// <summary>
        /// Binds the area lookup and adds a set-next-use entry with value 255.
        /// </summary>
        private void SetupInArea(UltraComboEditor cbo)
        {
            if (inAreaDataTable == null)
            {
                inAreaDataTable = GetLookupDataSet("apbareaslookup", "apbareaslookup3");

            }
            if (inAreaDataTable != null)
            {
                // The check stops the 255 row from being added again on later calls, since the
                // table is cached.
                if (!inAreaDataTable.AsEnumerable().Any(r => 255 == r.Field<int>("ValueMember")))
                {
                    DataRow row = inAreaDataTable.NewRow();
                    row["ValueMember"] = 255;
                    row["DisplayMember"] = LanguageLoader.GetText("List_Set_Next_Use");
                    inAreaDataTable.Rows.Add(row);
                }

                // Sorting by display text places the added 255 row among the others. ToTable makes
                // a new sorted table that replaces the cache, and this happens on every call.
                inAreaDataTable.DefaultView.Sort = "DisplayMember ASC";
                inAreaDataTable = inAreaDataTable.DefaultView.ToTable();


                cbo.DataSource = inAreaDataTable;
                cbo.DisplayMember = "DisplayMember";
                cbo.ValueMember = "ValueMember";
            }
        }
        /// <summary>
        /// Each change of search field rebuilds the value combo for that field.
        /// </summary>
        private void cboField_ValueChanged(object sender, EventArgs e)
        {
            DoSearchType();
        }
        /// <summary>
        /// Resets the value combo and then picks a list-only lookup or free text, based on the
        /// selected search field.
        /// </summary>
        private void DoSearchType()
        {
            // The old value and any items are cleared first, so a value from the previous field
            // never carries over to the new one.
            cboValue.Value = null;
            cboValue.Items.Clear();
            // A null field converts to 0, and its search type then takes whatever branch 0 falls
            // into.
            int fieldSearch = Convert.ToInt32(cboField.Value);

            if (fieldSearch > 64)//favorite switch
                fieldSearch = 65;

            switch ((PersonnelSearchType)fieldSearch)
            {
                case PersonnelSearchType.Blocked:
                case PersonnelSearchType.Passback_Exception:
                case PersonnelSearchType.First_Man_In_Restriction:
                case PersonnelSearchType.First_Man_In:
                case PersonnelSearchType.Primary_First_Man_In:
                case PersonnelSearchType.Secondary_First_Man_In:
                case PersonnelSearchType.Approved_Monitored:
                case PersonnelSearchType.Approved_Monitored_Breached:
                case PersonnelSearchType.Activated:
                case PersonnelSearchType.Disable_Holiday:
                case PersonnelSearchType.ADA:
                case PersonnelSearchType.APB_Monitored_Breached:
                case PersonnelSearchType.APB_Monitored:
                case PersonnelSearchType.Micro_Anti_Passback_Exception:
                case PersonnelSearchType.Micro_Blocked:
                case PersonnelSearchType.Micro_First_Man_In_Restriction:

                    // DropDownList restricts input to the list, so flag fields accept only the No
                    // (0) or Yes (1) value.
                    cboValue.DropDownStyle = DropDownStyle.DropDownList;
                    SetupNoYesList(cboValue);
                    break;

                case (PersonnelSearchType.Holiday_Calendar):
                    cboValue.DropDownStyle = DropDownStyle.DropDownList;
                    SetupHolidayCalendar(cboValue);
                    break;

                case (PersonnelSearchType.In_Area):
                    cboValue.DropDownStyle = DropDownStyle.DropDownList;
                    SetupInArea(cboValue);
                    break;

                case (PersonnelSearchType.Assigned_Shunt_Group):
                    cboValue.DropDownStyle = DropDownStyle.DropDownList;
                    SetupShuntGroup(cboValue);
                    break;

                case (PersonnelSearchType.CompanyID):
                    cboValue.DropDownStyle = DropDownStyle.DropDownList;
                    SetupCompany(cboValue);
                    break;

                case (PersonnelSearchType.Department):
                    cboValue.DropDownStyle = DropDownStyle.DropDownList;
                    SetupDepartment(cboValue);
                    break;

                case (PersonnelSearchType.Personnel_Location):
                    cboValue.DropDownStyle = DropDownStyle.DropDownList;
                    SetupLocation(cboValue);
                    break;

                case (PersonnelSearchType.Access_Group_1):
                case (PersonnelSearchType.Access_Group_2):
                case (PersonnelSearchType.Access_Group_3):
                case (PersonnelSearchType.Access_Group_4):
                case (PersonnelSearchType.Access_Group_5):
                case (PersonnelSearchType.Access_Group_6):
                case (PersonnelSearchType.Access_Group_7):
                case (PersonnelSearchType.Access_Group_8):
                case (PersonnelSearchType.Access_Group_9):
                case (PersonnelSearchType.Access_Group_10):

                case (PersonnelSearchType.Access_Group_11):
                case (PersonnelSearchType.Access_Group_12):
                case (PersonnelSearchType.Access_Group_13):
                case (PersonnelSearchType.Access_Group_14):
                case (PersonnelSearchType.Access_Group_15):
                case (PersonnelSearchType.Access_Group_16):
                    cboValue.DropDownStyle = DropDownStyle.DropDownList;
                    SetupAccessGroup(cboValue);
                    break;
                default:
                    // Free-text fields drop any bound lookup and switch to DropDown so the user
                    // can type a value.
                    cboValue.DataSource = null;
                    cboValue.DropDownStyle = DropDownStyle.DropDown;
                    break;
            }
            // Called with the collapsed type, the same key DoFind uses when it writes the last
            // search, so the saved criterion for this field is loaded after the combo is rebuilt.
            ReadFindCriteriaRegValue((PersonnelSearchType)fieldSearch);
        }

        #endregion Find

        #region Custom Fields

        /// <summary>
        /// Updates the custom fields dataset.
        /// </summary>
        private void UpdateCustomFieldsDataSet()
        {
            // If Focus is on a Custom Field Tab, Fetch Personnel on First Tab(General)
            // Since this personnel record doesn't exists, any Data will be lost
            if (SetCustomGrid(SetCustomGridType.isfocused, false))
            {
                // Switching to the General tab happens before the update call below, so the grid
                // edits are written after focus has left the custom tab.
                tpGeneral.Tab.Selected = true;
            }

            //write DataSet from grid data edits
            SetCustomGrid(SetCustomGridType.update, false);
        }

        /// <summary>
        /// Setup all the custom field controls
        /// </summary>
        private void SetupCustomFields()
        {
            // The selected tab is saved first because adding and hiding tab pages below can change
            // the selection; it is restored at the end.
            UltraTab origTab = tcMain.SelectedTab;
            // The template custom tab is always hidden; the generated tabs are shown in its place.
            tpCustom.Tab.Visible = false;
            UltraGrid ultraGrid = null;
            UltraTabPageControl tabPageControl = null;

            // Tabs and grids are created only once; later calls only rebind the grids to the
            // current badge's data.
            if (!customFieldsAreSetup)
            {
                SetupCustomFieldsTabs();
            }

            if (customTabCount > 0)
            {
                // Tabs are numbered from 1 to customTabCount, matching the names given in
                // SetupCustomFieldsTabs.
                for (int idx = 1; idx <= customTabCount; idx++)
                {
                    string customTabPageName = this.customTabPagePreName + idx.ToString();

                    foreach (UltraTab tab in this.tcMain.Tabs)
                    {
                        // The name comparison is ordinal and case-sensitive, and it must match the
                        // prefix plus index used when the page was created.
                        int compareResult = String.Compare(tab.TabPage.Name, customTabPageName);
                        if (compareResult.Equals(0))
                        {
                            tabPageControl = tab.TabPage;
                            break;
                        }
                    }

                    if (tabPageControl != null)
                    {
                        // The grid is found by name in the page's controls; the as cast leaves
                        // null if the name does not match or the control is not an UltraGrid.
                        ultraGrid = tabPageControl.Controls[this.customGridPreName + idx.ToString()] as UltraGrid;
                    }

                    if (ultraGrid != null)
                    {
                        // Tag holds the UserFieldTabId stored when the grid was created, so each
                        // grid loads only the fields of its own tab.
                        ultraGrid.DataSource = BadgeCustomData(Convert.ToInt32(ultraGrid.Tag));

                        //hide all columns but the field name and value

                        if (ultraGrid.DataSource != null)
                        {
                            // Every column is hidden first, then only the field name (position 0)
                            // and field value (position 1) are shown again with translated
                            // captions.
                            foreach (UltraGridColumn gridColumn in ultraGrid.DisplayLayout.Bands[0].Columns)
                            {
                                gridColumn.Hidden = true;
                            }

                            ultraGrid.DisplayLayout.Bands[0].Columns["UserFieldName"].Hidden = false;
                            ultraGrid.DisplayLayout.Bands[0].Columns["UserFieldName"].Header.Caption = LanguageLoader.GetText("PersonnelView_UserFieldNameColumn");
                            ultraGrid.DisplayLayout.Bands[0].Columns["UserFieldName"].Header.VisiblePosition = 0;

                            ultraGrid.DisplayLayout.Bands[0].Columns["UserFieldValue"].Hidden = false;
                            ultraGrid.DisplayLayout.Bands[0].Columns["UserFieldValue"].Header.Caption = LanguageLoader.GetText("String_FieldValue");
                            ultraGrid.DisplayLayout.Bands[0].Columns["UserFieldValue"].Header.VisiblePosition = 1;
                        }
                    }
                }
            }
            // The flag is set only when at least one tab exists, so a run that found no tabs tries
            // to build them again next time.
            customFieldsAreSetup = (customTabCount > 0);

            //restore original selected tab
            this.tcMain.SelectedTab = origTab;
        }

        /// <summary>
        /// Setup the custom fields tabs.
        /// </summary>
        private void SetupCustomFieldsTabs()
        {
            //Licensing for UserFieldTabs - if user has permission then run query to load tabs and grids
            DataTable dataTable = this.GetCustomFieldTabs;
            // Builds one tab page with a docked, editable grid for each row of GetCustomFieldTabs.
            UltraGrid ultraGrid;
            UltraTabPageControl tabPage;

            if (dataTable != null)
            {
                foreach (DataRow dr in dataTable.Rows)
                {
                    // The counter grows on every row and gives the suffix for both the page name
                    // and the grid name, so these names must follow the same numbering
                    // SetupCustomFields searches for.
                    this.customTabCount++;

                    if (!customFieldsAreSetup)
                    {
                        tabPage = new UltraTabPageControl();
                        this.tcMain.Controls.Add(tabPage);
                        tabPage.Location = new System.Drawing.Point(2, 24);
                        tabPage.Name = customTabPagePreName + customTabCount.ToString();
                        tabPage.Size = new System.Drawing.Size(417, 246);
                        // The tab caption comes from the row's userfieldtabname column through
                        // MiscUtils.CheckNull.
                        tabPage.Tab.Text = MiscUtils.CheckNull("userfieldtabname", dr);
                        ultraGrid = new UltraGrid();
                        tabPage.Controls.Add(ultraGrid);
                        ultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
                        // Users can edit values but cannot add, delete, filter or summarise rows,
                        // nor move or swap columns.
                        ultraGrid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
                        ultraGrid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
                        ultraGrid.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
                        ultraGrid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
                        ultraGrid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
                        ultraGrid.DisplayLayout.Override.AllowRowSummaries = AllowRowSummaries.False;
                        ultraGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
                        ultraGrid.DisplayLayout.Override.SummaryDisplayArea = SummaryDisplayAreas.None;
                        ultraGrid.Location = new System.Drawing.Point(4, 3);
                        ultraGrid.Name = customGridPreName + customTabCount.ToString();
                        ultraGrid.Size = new System.Drawing.Size(912, 327);
                        // Both handlers are attached to every generated grid; they enforce the
                        // length and type limits on the value column.
                        ultraGrid.AfterCellUpdate += new CellEventHandler(this.grdCustom_AfterCellUpdate);
                        ultraGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdCustom_KeyDown);
                        // The tab id stored in Tag is later passed to BadgeCustomData to load this
                        // tab's fields.
                        ultraGrid.Tag = MiscUtils.CheckIntNull("UserFieldTabId", dr);
                    }
                }
            }
        }

        /// <summary>
        /// Used by the Custom fields datagrid
        /// </summary>
        /// <param name="sender">Object that initiated the event</param>
        /// <param name="e">Event Arguments</param>
        private void grdCustom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Limits typing in a custom field's value cell to the field's type and length rules.
            UltraGrid gridC = sender as UltraGrid;
            if (gridC != null && gridC.ActiveCell != null)
            {
                //don't allow unauthorized characters
                if (string.Compare(gridC.ActiveCell.Column.Key, "UserFieldValue", true) != 0)
                {
                    // Keys in any other column are left alone, and SetChangesMade is not called
                    // for them.
                    return;
                }

                //unauthorized keystrokes
                if (!MiscUtils.IsNavKey(e.KeyCode))
                {
                    // A DBNull type counts as text, and a DBNull length leaves charLimit at 0.
                    bool isNumeric = false;
                    int charLimit = 0;

                    if (gridC.ActiveRow.Cells["userfieldtype"].Value != System.DBNull.Value)
                    {
                        // A userfieldtype of 1 marks the field as numeric.
                        isNumeric = Convert.ToInt32(gridC.ActiveRow.Cells["userfieldtype"].Value).Equals(1);
                    }
                    if (gridC.ActiveRow.Cells["userfieldlength"].Value != System.DBNull.Value)
                    {
                        charLimit = Convert.ToInt32(gridC.ActiveRow.Cells["userfieldlength"].Value);
                    }

                    String textCurrStr = gridC.ActiveRow.Cells["userfieldvalue"].Text; //existing text

                    string stringVal = textCurrStr;
                    if (isNumeric)
                    {
                        // The key is blocked when it is not a number key or when the text already
                        // has charLimit characters; for example, with a limit of 5 and text 12345
                        // every further digit is blocked.
                        e.SuppressKeyPress = !MiscUtils.IsNumberKey(e.KeyValue, e.KeyCode) || stringVal.Length.Equals(charLimit);
                    }
                    else
                    {
                        // Only the length is checked, against the current text; a key that would
                        // replace selected text is blocked too once the limit is reached.
                        e.SuppressKeyPress = stringVal.Length.Equals(charLimit);
                    }
                }

                // Runs for every key in the value cell, including blocked keys and navigation
                // keys.
                SetChangesMade();
            }
        }

        /// <summary>
        /// Handles the After Cell Update event for the Custom fields datagrid
        /// </summary>
        /// <param name="sender">Object that initiated the event</param>
        /// <param name="e">Event Arguments</param>
        private void grdCustom_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Any error during the check, such as a DBNull length that cannot convert, is
            // swallowed and the cell keeps its new value.
            try
            {
                UltraGrid gridC = sender as UltraGrid;
                if (gridC != null && gridC.ActiveCell != null)
                {
                    bool isNumeric = Convert.ToInt32(gridC.ActiveRow.Cells["userfieldtype"].Value).Equals(1);
                    // When the new value is longer than the field's length, for example a paste
                    // that gets past KeyDown, the cell goes back to its original value.
                    if (e.Cell.Value.ToString().Length > Convert.ToInt32(gridC.ActiveRow.Cells["userfieldlength"].Value))
                    {
                        object val = e.Cell.OriginalValue;
                        if (isNumeric && !MiscUtils.IsNumeric(val.ToString()))
                        {
                            // A non-numeric original value in a numeric field is replaced with
                            // DBNull and not restored.
                            val = DBNull.Value;
                        }
                        e.Cell.Value = val;
                    }
                }
            }
            catch (Exception)
            {
            }

            // The screen is marked changed on every cell update, whether the value was kept or
            // reverted.
            SetChangesMade();
        }

        #endregion Custom Fields

        #region Facility_Badge

        /// <summary>
        /// Combines facility and badge number into one long
        /// </summary>
        /// <param name="pBadge">string representation of the badge.</param>
        /// <param name="pFac">string representation of the facility.</param>
        /// <returns>long representing facility plus badge</returns>
        private static long GetFacBadgeValue(string pBadge, string pFac)
        {
            // The facility takes the digits above the lowest five, so each part fits in five
            // digits.
            long tmpBadge = 0;
            long tmpFac = pFac.ParseInteger();

            tmpBadge = pBadge.ParseInteger();

            // For example, facility 12 and badge 345 give 12 × 100000 + 345 = 1200345.
            tmpBadge = (tmpFac * 100000) + tmpBadge;

            return tmpBadge;
        }

        /// <summary>
        /// Sets the facility and badge number from the full badge
        /// </summary>
        /// <param name="pFullBadge">string representation of the full badge.</param>
        /// <param name="pBadge">editor that shows the badge.</param>
        /// <param name="pFac">editor that shows the facility.</param>
        private void SetFacBadgeString(string pFullBadge, UltraTextEditor pBadge, UltraTextEditor pFac)
        {
            // bIgnoreChange is raised while the editors are written, so FacBadgeFacilityChange
            // does nothing on the ValueChanged events these writes cause.
            bIgnoreChange = true;

            int lngth = pFullBadge.Length;
            if (lngth > 4)
            {
                // The badge is the last five digits with leading zeros trimmed: 1200345 gives
                // 00345 and then 345. All zeros would trim to an empty string.
                pBadge.Text = (pFullBadge.Substring(lngth - 5, 5));
                pBadge.Text = pBadge.Text.TrimStart(new Char[] { '0' });
            }
            else
            {
                pBadge.Text = pFullBadge;
            }

            if (lngth > 4)
            {
                // The facility is everything before the last five digits, so 1200345 gives 12. A
                // full badge of exactly five digits gives an empty facility.
                pFac.Text = (pFullBadge.Substring(0, lngth - 5));
            }
            else
            {
                // Up to four digits are taken as the badge alone, with facility 0.
                pFac.Text = string.Format("0");
            }

            bIgnoreChange = false;
        }

        /// <summary>
        /// Handles FacBadgeFacility change event - update underlying Badge value which 
        /// also updates badge number on screen.
        /// </summary>
        private void FacBadgeFacilityChange()
        {
            // Changes are ignored while data is loading and while SetFacBadgeString is writing the
            // editors.
            if (!InLoadingData)
            {
                if (!bIgnoreChange)
                {

                    // A new value is written only when there are pending changes and a badge row
                    // exists to hold it.
                    if (ChangesMade && bc.WriteData.Data.Tables["badge"].Rows.Count > 0)
                    {
                        long lngBadge = 0;
                        lngBadge = GetFacBadgeValue(txtFacBadgeBadge.Text, txtFacBadgeFacility.Text);

                        // The combined value is written to the first badge row and also shown in
                        // the single-number box, so both views stay the same.
                        bc.WriteData.Data.Tables["badge"].Rows[0]["Badge"] = lngBadge;
                        txtBadgeNumber.Text = lngBadge.ToString();

                        UpdateBadgeFields(lngBadge);
                    }
                    else
                    {
                        // Otherwise the editors are reset from Badge, which undoes the edit on
                        // screen.
                        SetFacBadgeString(Badge.ToString(), txtFacBadgeBadge, txtFacBadgeFacility);
                    }
                }
            }
        }

        /// <summary>
        /// FacBadgeFacility change event - sets the underlying badge value.
        /// </summary>
        /// <param name="sender">Object that initiated the event.</param>
        /// <param name="e">Arguments from the event.</param>
        private void txtFacBadgeBadge_ValueChanged(object sender, System.EventArgs e)
        {
            // The screen is marked changed before the badge value is recalculated.
            SetChangesMade();

            // The handler is detached while the change is handled, because SetFacBadgeString
            // writes txtFacBadgeBadge.Text and would raise this event again.
            txtFacBadgeBadge.ValueChanged -= new System.EventHandler(this.txtFacBadgeBadge_ValueChanged);
            FacBadgeFacilityChange();
            txtFacBadgeBadge.ValueChanged += new System.EventHandler(this.txtFacBadgeBadge_ValueChanged);
        }

        /// <summary>
        /// Setup the Facility and Badge controls
        /// </summary>
        private void SetupFacBadge()
        {
            // The single badge number controls are hidden and the facility/badge group takes their
            // place at the top of the panel.
            lblBadgeNumber.Visible = false;
            txtBadgeNumber.Visible = false;
            btnFacBadge.Visible = false;

            gboFacBadge.Visible = true;
            gboFacBadge.SetBounds(5, 3, gboFacBadge.Width, gboFacBadge.Height);
            // Five characters each match the 100000 multiplier in GetFacBadgeValue, so the badge
            // part never spills into the facility digits.
            txtFacBadgeFacility.MaxLength = 5;
            txtFacBadgeBadge.MaxLength = 5;
        }

        #endregion Facility_Badge
    }
}
