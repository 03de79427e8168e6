/*
 * Builds the data set and Crystal report document for the badge report screen, choosing the report
 * from the selected tab and the user's options. ProcessReport reads the tab: access lists by
 * reader, access group or badge holder; a filtered badge listing; or a first-in area report. It
 * leaves the result in the shared dsReportData and reportDoc fields, and sets ReportTitle only
 * when IsDataExist accepts the data. For the listing, MakeReportDataByChunk fetches a result set
 * and sorts its first table into a new table. It then adds formatted access-group and custom-field
 * columns through MakeAccessGroups and MakeCustomFields before putting that table back into the
 * set. Event handlers keep the filter combos enabled in step with their checkboxes and load
 * property values from lookup result sets.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.Common;
using System.Globalization;
using VelriRex.Reports.Badges.CrystalTemplate;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using System.Collections.Generic;

namespace VelriRex.Reports
{
	public partial class BadgeParameter : BaseReportScreen
	{
        /// <summary>
        /// Each branch below clears dsReportData, rebuilds it and replaces reportDoc. Any early
        /// return leaves ReportTitle and ShowReportStructure as they were from the last successful
        /// run.
        /// </summary>
        private void ProcessReport()
        {
            // This check comes before the wait cursor is set, so returning here needs no cursor
            // reset. Clearing dsReportData keeps a previous run's data from being left in place.
            if (this.cboPartition.SelectedIndex < 0)
            {
                VelriRex.Plugin.Common.PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                dsReportData = null;
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            // The 24-hour setting is copied from the structure control on every run, before any
            // report document is built.
            Is24HourTimeFormat = this._ucReportStructure.Is24HourTimeFormat;
            string reportTitle = "";


            // Tab index 1 has three modes, picked by rgAccessList: 0 by reader, 1 by access group,
            // 2 by badge holder. If the combo for the chosen mode has no selection, no branch
            // runs, dsReportData stays null, and the data check at the end returns.
            if (this.tcBadge.SelectedTab.Index == 1) //Badge Access List
            {
                dsReportData = null;

                if (rgAccessList.CheckedIndex == 0 && this.cboReaderDescription.SelectedRow != null)
                {
                    // A reader is identified by its panel number together with its reader number
                    // within that panel.
                    int reader = Convert.ToInt32(this.cboReaderDescription.SelectedRow.Cells["PanelNo"].Value);
                    int readerNo = Convert.ToInt32(this.cboReaderDescription.SelectedRow.Cells["ReaderNo"].Value);
                    string readerName = this.cboReaderDescription.SelectedRow.Cells["ReaderName"].Value.ToString();

                    // The fetched list goes through EnabledBadgeFilter with the include-disabled
                    // checkbox state before it becomes the report data.
                    dsReportData = EnabledBadgeFilter(GetReaderAccessListReport(reader, readerNo), chkRAInDisabledBadge.Checked);
                    this.reportDoc = new ReaderAccessListReport();
                    SetLanguageResource(ref this.reportDoc, BadgeReportType.ReaderAccessListReport);

                    // Boolean.ToString gives "True" or "False", and that text is handed to the
                    // report formula as it is.
                    this.reportDoc.DataDefinition.FormulaFields["isBadge"].Text = chkRAInBadgeNo.Checked.ToString();

                    reportTitle = LanguageLoader.GetText("String_BH_having_access") + readerName;
                }
                else if (rgAccessList.CheckedIndex == 1 && this.cboAccessGroupList.SelectedIndex != -1)
                {
                    int ag = Convert.ToInt32(this.cboAccessGroupList.SelectedItem.DataValue);
                    string agName = this.cboAccessGroupList.SelectedItem.DisplayText;

                    // Same flow as the reader mode, but keyed by the access group's data value,
                    // with this tab's own checkboxes.
                    dsReportData = EnabledBadgeFilter(GetAccessGroupListReport(ag), chkAGInDisabledBadge.Checked);
                    this.reportDoc = new AccessGroupListReport();
                    SetLanguageResource(ref this.reportDoc, BadgeReportType.AccessGroupListReport);

                    this.reportDoc.DataDefinition.FormulaFields["isBadge"].Text = chkAGInBadgeNo.Checked.ToString();
                    reportTitle = LanguageLoader.GetText("String_BH_having_access_Group") + agName;
                }
                else if (rgAccessList.CheckedIndex == 2 && this.cboBadgeHolderName.SelectedRow != null)
                {
                    // The badge holder row supplies the badge number and the facility that the
                    // result set is filtered on below.
                    UInt64 badgeID = Convert.ToUInt64(this.cboBadgeHolderName.SelectedRow.Cells["Badge"].Value);
                    uint facility = Convert.ToUInt32(this.cboBadgeHolderName.SelectedRow.Cells["Facility"].Value);
                    // The "as string" cast yields null for a non-string cell, and string.Concat
                    // treats null as empty, giving for example "Smith , John" or " , John".
                    string name =string.Concat(this.cboBadgeHolderName.SelectedRow.Cells["LastName"].Value as string, " , ", this.cboBadgeHolderName.SelectedRow.Cells["FirstName"].Value);

                    // The result set can hold more rows than the selected holder's, so its first
                    // table is narrowed by both keys. For badge 1234 in facility 5 the filter is
                    // "BadgeID=1234 AND Facility=5".
                    DataSet ds = GetBadgeHolderNameReport(badgeID);
                    if (MiscUtils.GotData(ds))
                    {
                        // The new set starts with no tables and gets one only when rows match.
                        // This leaves the data check at the end to decide whether to show
                        // anything.
                        dsReportData = new DataSet();

                        DataRow[] rows = ds.Tables[0].Select("BadgeID=" + badgeID + " AND Facility=" + facility);
                        // CopyToDataTable throws when given no rows, so it is only called on a
                        // non-empty match.
                        if (rows != null && rows.Length > 0)
                        {
                            dsReportData.Tables.Add(rows.CopyToDataTable<DataRow>());
                        }
                    }             

                    this.reportDoc = new BadgeHolderNameReport();
                    SetLanguageResource(ref this.reportDoc, BadgeReportType.BadgeHolderNameReport);

                    // The title comes out as "<localized text> Smith , John (1234, 5)".
                    reportTitle = string.Format("{0} {1} ({2}, {3})", LanguageLoader.GetText("String_Rdr_Access_List"), name, badgeID, facility);
                }
            }
            else if (this.tcBadge.SelectedTab.Index == 0) //Badge Listing
            {
                dsReportData = null;

                
                //Check if user select the Any report criteria or not.
                if (IsUserSelectReportCriteria() == false)
                {
                    System.Windows.Forms.MessageBox.Show(LanguageLoader.GetText("Report_Badges_PleaseSelectReportCriteria"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Hashtable keys are the contract with the data calls in MakeReportDataByChunk. A
                // checked badge range stores boxed UInt64 values, while the unchecked case stores
                // boxed int zeros.
                Hashtable searchCriteria = new Hashtable();
                if (chkBadges.Checked == true)
                {
                    searchCriteria.Add("Badge From", Convert.ToUInt64(spinBadgeFrom.Value));
                    searchCriteria.Add("Badge To", Convert.ToUInt64(spinBadgeTo.Value));
                }
                else
                {
                    searchCriteria.Add("Badge From", 0);
                    searchCriteria.Add("Badge To", 0);
                }

                // -1 marks an unfiltered group or shunt group. Department and location use the
                // string "-1" because their values are passed as strings.
                searchCriteria.Add("Access Group", chkAccessGroup.Checked && this.cboAccessGroup.SelectedIndex != -1 ? Convert.ToInt32(this.cboAccessGroup.SelectedItem.DataValue) : -1);
                searchCriteria.Add("Shunt Group", chkAlarmShuntGroup.Checked && cboAlartShuntGroup.SelectedIndex != -1 ? Convert.ToInt32(this.cboAlartShuntGroup.SelectedItem.DataValue) : -1);
                searchCriteria.Add("DepartmentID", chkDepartment.Checked && this.cboDepartment.SelectedIndex != -1 ? Convert.ToString(this.cboDepartment.SelectedItem.DataValue) : "-1");
                searchCriteria.Add("LocationID", chkLocation.Checked && this.cboLocation.SelectedIndex != -1 ? Convert.ToString(this.cboLocation.SelectedItem.DataValue) : "-1");
                // All eight status flags are added as false first, so each key exists whatever the
                // user ticks. The loop below then only overwrites values.
                searchCriteria.Add("Or Enabled", false);
                searchCriteria.Add("Or Disabled", false);
                searchCriteria.Add("Or Tracked", false);
                searchCriteria.Add("Or Resident", false);
                searchCriteria.Add("Or Nonresident", false);
                searchCriteria.Add("Or Escort", false);
                searchCriteria.Add("Or Door Shunt", false);
                searchCriteria.Add("Or Dedicated", false);

                // The switch maps checked positions in clbAditionalCriteria to flags by their
                // fixed order: 0 enabled, 1 disabled, 2 tracked, 3 resident, 4 nonresident, 5
                // escort, 6 door shunt, 7 dedicated. Positions above 7 are ignored.
                foreach (int ctr in clbAditionalCriteria.CheckedIndices)
                {
                    switch (ctr)
                    {
                        case 0:
                            searchCriteria["Or Enabled"] = true;
                            break;
                        case 1:
                            searchCriteria["Or Disabled"] = true;
                            break;
                        case 2:
                            searchCriteria["Or Tracked"] = true;
                            break;
                        case 3:
                            searchCriteria["Or Resident"] = true;
                            break;
                        case 4:
                            searchCriteria["Or Nonresident"] = true;
                            break;
                        case 5:
                            searchCriteria["Or Escort"] = true;
                            break;
                        case 6:
                            searchCriteria["Or Door Shunt"] = true;
                            break;
                        case 7:
                            searchCriteria["Or Dedicated"] = true;
                            break;
                        default: break;
                    }
                }
                // Each date is written with a fixed en-US culture in "MM/dd/yyyy HH:mm:ss" form,
                // so the text does not depend on the user's regional settings. An unchecked box or
                // an empty control gives an empty string.
                searchCriteria.Add("Date Activation", chkDateActivation.Checked && !dateActivation.Text.Equals(string.Empty) ? dateActivation.DateTime.ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-us")) : "");
                searchCriteria.Add("Date Deactivation", chkDateDeactivation.Checked && !dateDeactivation.Text.Equals(string.Empty) ? dateDeactivation.DateTime.ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-us")) : "");
                searchCriteria.Add("Date Hire", chkDateHire.Checked && !dateHire.Text.Equals(string.Empty) ? dateHire.DateTime.ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-us")) : "");
                searchCriteria.Add("Date Last Edit", chkDateLastEdit.Checked && !dateLastEdit.Text.Equals(string.Empty) ? dateLastEdit.DateTime.ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-us")) : "");
                searchCriteria.Add("Date Unused", chkDateUnused.Checked && !dateUnused.Text.Equals(string.Empty) ? dateUnused.DateTime.ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-us")) : "");
                
                // The advanced search and sort forms exist only once opened. Without them, the
                // extra filter and the sort expression stay empty strings.
                string additionalSearchCriteria = "";
                if (this._AdvancedSearchForm != null)
                {
                    additionalSearchCriteria = this._AdvancedSearchForm.GetSearchConditions();
                }

                string orderCriteria = "";
                if (this._SortOptionForm != null)
                {
                    orderCriteria = this._SortOptionForm.GetOrderConditions();
                }


                //Get the report data
                switch (rgReportContent.CheckedIndex)
                {
                    // The content radio index is passed straight to MakeReportDataByChunk, which
                    // uses the same 0 to 4 numbering to pick its data call. Data is always loaded
                    // before the matching document is created.
                    case 0://Minimal Badge Report
                        MakeReportDataByChunk(rgReportContent.CheckedIndex, searchCriteria, additionalSearchCriteria, orderCriteria);
                        reportDoc = new MinimalBadgeReport();
                        SetLanguageResource(ref reportDoc, BadgeReportType.MinimalBadgeReport);
                        reportTitle = _ucReportStructure.ReportTitle.Equals(string.Empty) ? "" : _ucReportStructure.ReportTitle;
                       
                        // The three cases with time columns (0 to 2) set the isVisible and
                        // UTCOffset formulas. The user-field and compressed layouts skip this
                        // step.
                        SuppressUTCOffset(this.reportDoc);
                        break;
                    case 1://With Personnel Report
                        MakeReportDataByChunk(rgReportContent.CheckedIndex, searchCriteria, additionalSearchCriteria, orderCriteria);
                        reportDoc = new WithPersonnelBadgeReport();
                        SetLanguageResource(ref reportDoc, BadgeReportType.WithPersonnelBadgeReport);
                        reportTitle = _ucReportStructure.ReportTitle.Equals(string.Empty) ? "" : _ucReportStructure.ReportTitle;

                        SuppressUTCOffset(this.reportDoc);
                        break;
                    case 2://All Data Report
                        MakeReportDataByChunk(rgReportContent.CheckedIndex, searchCriteria, additionalSearchCriteria, orderCriteria);
                        reportDoc = new AllDataBadgeReport();
                        SetLanguageResource(ref this.reportDoc, BadgeReportType.AllDataBadgeReport);
                        reportTitle = _ucReportStructure.ReportTitle.Equals(string.Empty) ? "" : _ucReportStructure.ReportTitle;

                        SuppressUTCOffset(this.reportDoc);
                        // The formula gets the quoted literal 'true' only when the first table of
                        // the final set has a UFieldSet1 column. MakeCustomFields adds that column
                        // only when custom-field rows and report rows both exist.
                        this.reportDoc.DataDefinition.FormulaFields["isCustomField"].Text = dsReportData != null && dsReportData.Tables.Count > 0 && dsReportData.Tables[0].Columns.Contains("UFieldSet1") ? "'true'" : "'false'";
                        break;
                    case 3://User Fields Report
                        MakeReportDataByChunk(rgReportContent.CheckedIndex, searchCriteria, additionalSearchCriteria, orderCriteria);
                        reportDoc = new UserFieldsBadgeReport();
                        SetLanguageResource(ref reportDoc, BadgeReportType.UserFieldsBadgeReport);
                        reportTitle = _ucReportStructure.ReportTitle.Equals(string.Empty) ? "" : _ucReportStructure.ReportTitle;
                        break;
                    case 4://Compressed Report.
                        MakeReportDataByChunk(rgReportContent.CheckedIndex, searchCriteria, additionalSearchCriteria, orderCriteria);
                        reportDoc = new CompressedReport();
                        SetLanguageResource(ref reportDoc, BadgeReportType.CompressedReport);
                        reportTitle = _ucReportStructure.ReportTitle.Equals(string.Empty) ? "" : _ucReportStructure.ReportTitle;
                        // Only the compressed layout also stores its document in rptClass.
                        rptClass = this.reportDoc;
                        break;
                    default:
                        break;
                }
            }
            else if (this.tcBadge.SelectedTab.Index == 2) //First In Badge Report
            {
                // Tab index 2 builds a first-in report over the areas ticked in chkListFirstIn.
                dsReportData = null;

                string areaName = "";
                string incAreaPanel = "";
                string badgeAccessGroup = "";
                string accessGroupText = "";

                // At least one area is required, because the strings built below are trimmed by a
                // fixed prefix length that assumes one entry.
                if (chkListFirstIn.CheckedItems.Count < 1)
                {
                    MessageBox.Show(LanguageLoader.GetText("String_No_Areas_selected"), LanguageLoader.GetText("String_Information"), 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Cursor = Cursors.Default;
                    return;
                }

                foreach (DataRowView item in chkListFirstIn.CheckedItems)
                {
                    // Each area adds " OR (Area.AreaNo = n)" and a ",name" part. For areas 3 and
                    // 7, Substring(4) later removes the leading " OR ", leaving "(Area.AreaNo = 3)
                    // OR (Area.AreaNo = 7)". Substring(1) removes the leading comma from the
                    // names.
                    incAreaPanel = string.Format("{0} OR (Area.AreaNo = {1})", incAreaPanel, item.Row.Field<int>("ValueMember"));
                    areaName = areaName + "," + item.Row.Field<string>("DisplayMember");
                }

                if (chkBadgeFilter.Checked)
                {
                    // The badge filter is passed only when its checkbox is set. It uses the column
                    // name that BadgeFInFilter returns for the property combo and the display text
                    // of the chosen value.
                    badgeAccessGroup = cmbBadgeProperty.SelectedIndex != -1 ? BadgeFInFilter(cmbBadgeProperty.SelectedIndex) : "";
                    accessGroupText = cmbPropertyValue.SelectedIndex != -1 ? cmbPropertyValue.SelectedItem.ToString() : "";
                }

                string dateFrom = string.Format("{0:MM/dd/yyyy}", this.dateFrom.DateTime);
                string dateTo = string.Format("{0:MM/dd/yyyy}", this.dateTo.DateTime);
                string database = cmbInDatabase.SelectedIndex != -1 ? cmbInDatabase.SelectedItem.ToString() : "";


                // The data call gets the joined area condition with its leading " OR " removed,
                // plus the dates, the badge filter and the database name.
                dsReportData = GetAreaAccessListReport(incAreaPanel.Substring(4), dateFrom, dateTo, badgeAccessGroup, accessGroupText, database);
                this.reportDoc = new FirstInAreaAccessReport();

                // Crystal string formulas need quoted literals, so each value is wrapped in single
                // quotes and any embedded single quote is doubled. When the include option is off,
                // both formulas get the empty literal ''.
                this.reportDoc.DataDefinition.FormulaFields["IncludeReport"].Text = chkInReport.Checked && cmbInReport.SelectedIndex != -1 ? "'" + BadgeFInFilter(cmbInReport.SelectedIndex) + "'" : "''";
                this.reportDoc.DataDefinition.FormulaFields["IncludeField"].Text = chkInReport.Checked && cmbInReport.SelectedIndex != -1 ? "'" + cmbInReport.SelectedItem.ToString().Replace("'", "''") + "'" : "''";
                this.reportDoc.DataDefinition.FormulaFields["AreaName"].Text = "'" + areaName.Substring(1).Replace("'", "''") + "'";
                // These date formulas use the current culture's short date form for display,
                // unlike the fixed pattern sent to the data call.
                this.reportDoc.DataDefinition.FormulaFields["DateFrom"].Text = "'" + this.dateFrom.DateTime.ToShortDateString() + "'";
                this.reportDoc.DataDefinition.FormulaFields["DateTo"].Text = "'" + this.dateTo.DateTime.ToShortDateString() + "'";

                // In this branch the language resource is applied after the formulas are set,
                // instead of right after the document is created.
                SetLanguageResource(ref this.reportDoc, BadgeReportType.FirstInAreaAccessReport);
            }

            // When no data is found, the wait cursor set above is reset and the method returns
            // here.
            if (!IsDataExist(this.dsReportData))
            {
                this.Cursor = Cursors.Default;
                return;
            }

            // The title and the structure flag are copied only after data has been confirmed, so a
            // failed run leaves the previous values.
            ReportTitle = reportTitle;
            ShowReportStructure = this._ucReportStructure.ShowReportStructure;

            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// PageBadge starts at 1, or at the badge-from value when a range is set, and goes into the
        /// criteria under "PageBadge". An existing key is removed first because Hashtable.Add
        /// throws on a duplicate key.
        /// </summary>
        private void MakeReportDataByChunk(int PersonnelReportType, Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria)
        {
            long PageBadge = 1; 
            if (chkBadges.Checked == true)
            {
                PageBadge = Convert.ToInt64(spinBadgeFrom.Value);
            }
            DataSet dsTempData = null;
            int iChunkCount = 0;
            if (searchCriteria.ContainsKey("PageBadge"))
            {
                searchCriteria.Remove("PageBadge");
            }
            searchCriteria.Add("PageBadge", PageBadge);

            // Report types 0 and 1 share one data call. Type 2 fetches all data, 3 user fields and
            // 4 the compressed set. Any other value leaves dsTempData null.
            switch(PersonnelReportType)
            {
                case 0:
                    dsTempData = GetPersonnelBadgeReport(searchCriteria, additionalSearchCriteria, orderCriteria);
                    break;
                case 1:
                    dsTempData = GetPersonnelBadgeReport(searchCriteria, additionalSearchCriteria, orderCriteria);
                    break;
                case 2:
                    dsTempData = GetPersonnelBadgeReportAll(searchCriteria, additionalSearchCriteria, orderCriteria);
                    break;
                case 3:
                    dsTempData = GetUserFieldBadgeReport(searchCriteria, additionalSearchCriteria, orderCriteria);
                    break;
                case 4:
                    dsTempData = GetCompressedBadgeReport(searchCriteria, additionalSearchCriteria, orderCriteria);
                    break;
            }

            // With iChunkCount at zero, the fetched set replaces dsReportData. A positive count
            // would merge the first two tables, and a third if present, into the existing set for
            // types below 4. In both paths PageBadge becomes the highest BadgeID in the fetched
            // first table.
            if (MiscUtils.GotData(dsTempData))
            {
                if (iChunkCount > 0 && PersonnelReportType < 4)
                {
                    dsReportData.Tables[0].Merge(dsTempData.Tables[0]);
                    dsReportData.Tables[1].Merge(dsTempData.Tables[1]);
                    if (dsTempData.Tables.Count > 2)
                    {
                        dsReportData.Tables[2].Merge(dsTempData.Tables[2]);
                    }
                    PageBadge = Convert.ToInt64((dsTempData.Tables[0].AsEnumerable().Max(row => row["BadgeID"])));
                }
                else
                {
                    dsReportData = dsTempData;
                    PageBadge = Convert.ToInt64((dsTempData.Tables[0].AsEnumerable().Max(row => row["BadgeID"])));
                }
            }

            // Sorting data table according to user selection

            try
            {
                // The sort string from the sort form is used as a DataView sort expression, and an
                // empty string keeps the fetched order. ToTable copies the rows in view order into
                // a new, free-standing table that can be added back to the set later. If nothing
                // was fetched, dsReportData is still null from ProcessReport, the access here
                // throws, and the empty catch leaves it null.
                dsReportData.Tables[0].DefaultView.Sort = orderCriteria;
                DataTable dtSorted = dsReportData.Tables[0].DefaultView.ToTable();
                if (!PersonnelReportType.Equals(4)) // Not required to add BadgeSchedule in Compressed Report
                {
                    DataTable dtSortedSchedule = dsReportData.Tables[1].Copy();
                }
                DataTable dtSortedCustomField = null;
                // The custom-field table is copied before the removals below, so it stays usable
                // for MakeCustomFields.
                if (PersonnelReportType.Equals(2) || PersonnelReportType.Equals(3))
                {
                    if (dsReportData.Tables.Contains("CustomFields"))
                    {
                        dtSortedCustomField = dsReportData.Tables["CustomFields"].Copy();
                    }
                }
                // The first two tables of the set are removed, and a third one for type 2. Any
                // further tables stay in place, and the sorted table is appended after them at the
                // end.
                if (dsReportData.Tables.Count > 0)
                {
                    dsReportData.Tables.RemoveAt(0);
                }
                if (dsReportData.Tables.Count > 0)
                {
                    dsReportData.Tables.RemoveAt(0);
                }
                if (PersonnelReportType.Equals(2) && dsReportData.Tables.Count > 0) // Not required in Minimal Badge, Personnel and Compressed report. Required only for All Data
                {
                    dsReportData.Tables.RemoveAt(0);
                }
                // The holiday and shunt name columns of the sorted table go through
                // LanguageLoader.TranslateTable before the table is shown.
                LanguageLoader.TranslateTable(dtSorted, "String", "HolidayName");
                LanguageLoader.TranslateTable(dtSorted, "String", "ShuntName");
                // Access-group text columns are built for types 0 to 2, and custom-field columns
                // only for types 2 and 3.
                if (PersonnelReportType < 3 && dtSorted != null)
                {
                    MakeAccessGroups(dtSorted);
                }
                if (PersonnelReportType.Equals(2) || PersonnelReportType.Equals(3)) // Required only for All Data and User Field Report
                {
                    if (dtSortedCustomField != null)
                    {
                        MakeCustomFields(dtSorted, dtSortedCustomField);
                    }
                }
                dsReportData.Tables.Add(dtSorted);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing unless both tables have rows, in which case the UFieldSet columns are not
        /// added and the All Data report's isCustomField formula stays 'false'. Otherwise, for each
        /// report row, the matching custom-field rows are placed alternately into two columns as
        /// "Name  : Value", joined by "&lt;br&gt;". For fields A=1, B=2, C=3, UFieldSet1 becomes "A
        /// : 1&lt;br&gt;C  : 3" and UFieldSet2 becomes "B  : 2".
        /// </summary>
        private void MakeCustomFields(DataTable dtSorted, DataTable dtCustomFields)
        {
            if (dtCustomFields.Rows.Count > 0 && dtSorted.Rows.Count > 0)
            {
                if (!dtSorted.Columns.Contains("UFieldSet1"))
                {
                    dtSorted.Columns.Add("UFieldSet1",typeof(string));
                }
                if (!dtSorted.Columns.Contains("UFieldSet2"))
                {
                    dtSorted.Columns.Add("UFieldSet2", typeof(string));
                }
                foreach (DataRow row in dtSorted.Rows)
                {
                    long badgeId = MiscUtils.CheckInt64Null("BadgeID", row);
                    int facilityId = MiscUtils.CheckIntNull("FacilityID", row);
                    
                    StringBuilder sbCustomFieldColumn1 = new StringBuilder();
                    StringBuilder sbCustomFieldColumn2 = new StringBuilder();

                    // Matches custom-field rows whose Badge and Facility equal the report row's
                    // BadgeID and FacilityID. A report row with no matches keeps DBNull in both
                    // columns.
                    DataRow[] dr = dtCustomFields.Select("Badge=" + badgeId + "and Facility=" + facilityId);
                    if (dr.Length > 0)
                    {
                        for (int i = 0; i < dr.Length; i++)
                        {
                            // Even positions (0, 2, ...) go to the first column and odd positions
                            // to the second. A "<br>" is added only when the column already has
                            // text.
                            if (i % 2 == 0)
                            {
                                if (!string.IsNullOrEmpty(sbCustomFieldColumn1.ToString()))
                                {
                                    sbCustomFieldColumn1.Append("<br>");
                                }
                                sbCustomFieldColumn1.Append(MiscUtils.CheckStringNull("UserFieldName", dr[i]) + "  : " + MiscUtils.CheckStringNull("UserFieldValue", dr[i]));
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(sbCustomFieldColumn2.ToString()))
                                {
                                    sbCustomFieldColumn2.Append("<br>");
                                }
                                sbCustomFieldColumn2.Append(MiscUtils.CheckStringNull("UserFieldName", dr[i]) + "  : " + MiscUtils.CheckStringNull("UserFieldValue", dr[i]));
                            }
                        }
                        row["UFieldSet1"] = sbCustomFieldColumn1.ToString();
                        row["UFieldSet2"] = sbCustomFieldColumn2.ToString();

                    }

                }
            }
        }
        /// <summary>
        /// For access-group slots 1 to MaxAccessGroups(), reads accessgroupN and AGExpirationDateN
        /// from each row. Odd slots go to AccGrpSet1 and even slots to AccGrpSet2, each entry
        /// written as "slot  name expiry" and joined by "&lt;br&gt;". The access group list is
        /// fetched once and reused for every name lookup. Any exception is swallowed, so rows
        /// handled before a failure keep their text.
        /// </summary>
        private void MakeAccessGroups(DataTable dtReportData)
        {
            try
            {
                if (dtReportData != null && dtReportData.Rows.Count > 0)
                {
                    int maxAG = ClientData.MaxAccessGroups();
                    DataSet dsAccessGroup = ClientData.GetResultSet("AccessGroupList");
                    if (!dtReportData.Columns.Contains("AccGrpSet1"))
                    {
                        dtReportData.Columns.Add("AccGrpSet1", typeof(string));
                    }
                    if (!dtReportData.Columns.Contains("AccGrpSet2"))
                    {
                        dtReportData.Columns.Add("AccGrpSet2", typeof(string));
                    }
                    foreach (DataRow row in dtReportData.Rows)
                    {
                        StringBuilder sbAccGrpColumn1 = new StringBuilder();
                        StringBuilder sbAccGrpColumn2 = new StringBuilder();
                        for (int i = 1; i <= maxAG; i++)
                        {
                            int iAG = MiscUtils.CheckIntNull(string.Format("accessgroup{0}", i), row);
                            string expirationDate = MiscUtils.CheckStringNull(string.Format("AGExpirationDate{0}", i), row);
                            string expire = string.Empty;
                            // An expiration date earlier than the current UTC time adds a red
                            // "expired" label. An empty date adds nothing.
                            if (!string.IsNullOrEmpty(expirationDate.ToString()) && DateTime.Compare(Convert.ToDateTime(expirationDate), DateTime.UtcNow) < 0)
                            {
                                expire = "<font size='2' color='red'>" + LanguageLoader.GetText("String_Expired") + "</font>";
                            }
                            // Slot value 0 shows the localized "no access" text instead of a group
                            // name. For maxAG 2 with slots 4 and 0, AccGrpSet1 is "1  <name of 4>
                            // " and AccGrpSet2 is "2  <no access text> ".
                            string strAG = iAG == 0 ? LanguageLoader.GetText("String_No_Access") : GetAgName(dsAccessGroup, iAG);
                            if (i % 2 == 1)
                            {
                                if (!string.IsNullOrEmpty(sbAccGrpColumn1.ToString()))
                                {
                                    sbAccGrpColumn1.Append("<br>");
                                }
                                sbAccGrpColumn1.Append(i + "  " + strAG + " " + expire);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(sbAccGrpColumn2.ToString()))
                                {
                                    sbAccGrpColumn2.Append("<br>");
                                }
                                sbAccGrpColumn2.Append(i + "  " + strAG + " " + expire);
                            }
                        }
                        row["AccGrpSet1"] = sbAccGrpColumn1.ToString();
                        row["AccGrpSet2"] = sbAccGrpColumn2.ToString();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks up the group whose ValueMember equals agNo and returns its DisplayMember, or an
        /// empty string when the set is empty or has no match. Names over 30 characters are cut to
        /// 30 and followed by "...", so a 35-character name becomes 33 characters.
        /// </summary>
        private string GetAgName(DataSet dsAg, int agNo)
        {
            string sAgName = string.Empty;
            if (MiscUtils.GotData(dsAg))
            {
                DataRow[] dr = dsAg.Tables[0].Select("ValueMember = " + agNo);
                if (dr != null && dr.Length > 0)
                {                                                        
                    sAgName = MiscUtils.CheckNull("DisplayMember", dr[0]);
                    if (sAgName.Length > 30)
                    {
                        sAgName = sAgName.Substring(0, 30) + "...";
                    }
                }
            }
            return sAgName; 
        }

        
        /// <summary>
        /// Shifts the row's Edate by the global UTC offset in minutes. An offset of -300 turns
        /// 14:00 into 09:00. DoSetTimeFormat applies this to every row of a data set's first table.
        /// </summary>
        private void SetFormatTime(DataRow dr)
        {
            int UTCOffset = MiscUtils.GetUTCOffset;
            DateTime edate = Convert.ToDateTime(dr["Edate"]);
            dr["Edate"] = edate.AddMinutes(UTCOffset);            
        }

        /// <summary>
        /// The access list tab builds its title from the selected reader, group or holder instead
        /// of the structure control, so the title field is hidden there and shown on the other
        /// tabs.
        /// </summary>
        private void tcBadge_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            if (e.Tab.Index == 1)
            {
                _ucReportStructure.HideReportTitle();
            }
            else
            {
                _ucReportStructure.VisibleReportTitle();
            }
        }

        /// <summary>
        /// When time format 1 is selected, the time column is hidden through the isVisible formula
        /// and the UTCOffset formula shows the localized label. For other formats it is visible and
        /// the label is empty. Both formulas receive quoted string literals.
        /// </summary>
        private void SuppressUTCOffset(CrystalDecisions.CrystalReports.Engine.ReportDocument reportDoc)
        {
            if (this.timeFormat == 1)// Selected UTC Offset
            {
                reportDoc.DataDefinition.FormulaFields["isVisible"].Text = "'" + "false"+ "'";
                reportDoc.DataDefinition.FormulaFields["UTCOffset"].Text = "'" + LanguageLoader.GetText("EventsGrid_UTCOffset") + "'";                                    
            }
            else
            {
                reportDoc.DataDefinition.FormulaFields["isVisible"].Text = "'" + "true" + "'";
                reportDoc.DataDefinition.FormulaFields["UTCOffset"].Text = string.Empty;
            }
        }

        private void DoSetTimeFormat(DataSet ds)
        {
            // A null set, a set with no tables or an empty first table is left untouched.
            if (!(ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0))
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    SetFormatTime(row);
                }
            }
        }

        /// <summary>
        /// Only time format 1 changes Edate, adding the row's own UTCOffSet minutes. Formats 0 and
        /// 2 write the value back unchanged, and any other format writes nothing.
        /// </summary>
        private void SetTimeFormat(DataRow dr)
        {
            int sortOffSet = CheckIntNull("UTCOffSet", dr);            
            DateTime edate = Convert.ToDateTime(dr["Edate"]);

            switch (this.timeFormat)
            {
                case 0://Select "Time of occurrence at panel"
                    dr["Edate"] = edate; 
                    break;
                case 1:// Select "UTC Offset"
                    dr["Edate"] = edate.AddMinutes(sortOffSet);
                    break;
                case 2:// Select "Time of occurrence at client"
                    dr["Edate"] = edate; 
                    break;
            }
        }

        /// <summary>
        /// The screen name and device type identify this screen to the base class's security
        /// handling, which ApplySecurity uses on load.
        /// </summary>
        protected override string SecurityScreenName
        {
            get
            {
                return "Report Badges";
            }
        }

        protected override int ScreenDeviceType
        {
            get
            {
                return (int)CardAccess.Screen.ScreenDevice.Report;
            }
        }

        private void BadgeParameter_Load(object sender, EventArgs e)
        {
            ApplySecurity(_ucReportStructure);
        }

        /// <summary>
        /// The property and value combos are enabled and disabled together with the badge filter
        /// checkbox, which ProcessReport also checks before reading them.
        /// </summary>
        private void chkBadgeFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkBadgeFilter.Checked)
            {
                this.cmbBadgeProperty.Enabled = true;
                this.cmbPropertyValue.Enabled = true;
            }
            else
            {
                this.cmbBadgeProperty.Enabled = false;
                this.cmbPropertyValue.Enabled = false;
            }
        }

        private void chkInReport_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkInReport.Checked)
            {
                this.cmbInReport.Enabled = true;
            }
            else
            {
                this.cmbInReport.Enabled = false;
            }
        }

        /// <summary>
        /// Converts ComboBox index from first in Filter to corresponding string
        /// which Report uses to include/exclude Badges 
        /// </summary>
        /// <param name="Value"></param>
        /// <returns>string accepted by Crystal Report</returns>
        private string BadgeFInFilter(int Value)
        {
            // The index order (0 company, 1 department, 2 location, 3 supervisor) must match the
            // order used by cmbBadgeProperty_SelectionChanged and the include combo. Any other
            // index returns an empty string.
            string incFilter = string.Empty;

            switch (Value)
            {
                case 0: 
                    incFilter = "CompanyID";
                    break;
                case 1: 
                    incFilter = "Department";
                    break;
                case 2: 
                    incFilter = "Location";
                    break;
                case 3: 
                    incFilter = "Supervisor";
                    break;
            }
            return incFilter;
        }

        private void cmbBadgeProperty_SelectionChanged(object sender, EventArgs e)
        {
            // The lookup is chosen by the property combo's index in the same order as
            // BadgeFInFilter. Only the supervisor lookup takes a parameter: the current operator's
            // id as a Guid.
            bool queryparam=false;
            int BadgeProperty = Convert.ToInt32(cmbBadgeProperty.SelectedIndex);
            string spname = string.Empty;

            switch(BadgeProperty)
            {
                case 0://CompoanyID
                    spname = "companyidlookup";
                    break;
                case 1://Department
                    spname = "departmentlookup";
                    break;
                case 2://Location
                    spname = "locationlookup";
                    break;
                case 3://Supervisor
                    spname = "supervisorlookup";
                    queryparam = true;
                    break;
            }

            DataSet dsPropertyItems = new DataSet();
            if (queryparam)
            {
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                dsPropertyItems = ClientData.GetResultSet(spname, paramList);
            }
            else
            {
                dsPropertyItems = ClientData.GetResultSet(spname);
            }

            // The old binding is cleared first, so when the lookup returns no data the value combo
            // is left empty instead of showing the previous property's list.
            this.cmbPropertyValue.DataSource = null;
            this.cmbPropertyValue.DataMember = null;

            if (MiscUtils.GotData(dsPropertyItems))
            {
                this.cmbPropertyValue.DataSource = dsPropertyItems;
                this.cmbPropertyValue.DataMember = dsPropertyItems.Tables[0].TableName;
                this.cmbPropertyValue.DisplayMember = "DisplayMember";
                this.cmbPropertyValue.ValueMember = "ValueMember";
            }
        }

        /// <summary>
        /// Disposes the designer container before the base class disposes the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
