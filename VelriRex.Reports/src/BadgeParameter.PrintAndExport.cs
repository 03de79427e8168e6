/*
 * Part of the badge report screen: it binds the criteria lookup combos to tables of the shared
 * static data set, checks whether any criterion is chosen, and turns the report data into a
 * printed report, an on-screen report or an Excel file. PrintReport and PrepareReport both run
 * ProcessReport first and then work on dsReportData; table 0 feeds the main report and the later
 * tables feed the subreports. PrepareReport keeps its formatted set in oBaseReportSet, and
 * Export2Excel later copies that set and reshapes it through a chain of table helpers picked by
 * the current report type. The two Clear methods release the data sets and the Crystal report
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Logging;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Telratix.Common;

namespace VelriRex.Reports
{
    public partial class BadgeParameter : VelriRex.Reports.BaseReportScreen
    {
        #region Methods && Functions

        #region Methods

        /// <summary>
        /// Default to show all badge
        /// </summary>
        private void formFieldState()
        {
            // Clears the selection of four combos. The reader and badge-holder combos are only
            // disabled below and keep whatever they had selected.
            cboAccessGroup.SelectedIndex = -1;
            cboDepartment.SelectedIndex = -1;
            cboLocation.SelectedIndex = -1;
            cboAccessGroupList.SelectedIndex = -1;

            cboAccessGroup.Enabled = false;
            cboDepartment.Enabled = false;
            cboLocation.Enabled = false;
            cboReaderDescription.Enabled = false;
            cboAccessGroupList.Enabled = false;
            cboBadgeHolderName.Enabled = false;
            dateActivation.Enabled = false;
            dateDeactivation.Enabled = false;
            dateHire.Enabled = false;
            dateLastEdit.Enabled = false;
            dateUnused.Enabled = false;
            spinBadgeFrom.Enabled = false;
            spinBadgeTo.Enabled = false;
        }

        /// <summary>
        /// Binds the combo only while it has no DataSource, so later calls do nothing and keep the
        /// existing binding.
        /// </summary>
        private void setAccessGroup()
        {
            if (cboAccessGroup.DataSource == null)
            {
                DataTable tableAccessGroups = this._StaticDataSet.Tables[TableName.AccessGroups.ToString()];
                LanguageHelper.SetLookupDisplayMember(ref tableAccessGroups, "AccessGroupNo", "Description", "0");

                // Both access group combos are bound to the same DataTable instance, the one just
                // passed to SetLookupDisplayMember.
                cboAccessGroup.DataSource = this._StaticDataSet.Tables[TableName.AccessGroups.ToString()];
                cboAccessGroup.DisplayMember = "Description";
                cboAccessGroup.ValueMember = "AccessGroupNo";

                cboAccessGroupList.DataSource = this._StaticDataSet.Tables[TableName.AccessGroups.ToString()];
                cboAccessGroupList.DisplayMember = "Description";
                cboAccessGroupList.ValueMember = "AccessGroupNo";
            }
        }

        /// <summary>
        /// Each of the four combos is bound on its own, and only when it has no DataSource yet, so
        /// calling this again leaves bound combos as they are.
        /// </summary>
        private void setBadgeDepartmentLocation()
        {
            if (cboBadgeHolderName.DataSource == null)
            {
                var dtBadges = _StaticDataSet.Tables[TableName.Badges.ToString()];
                if (dtBadges != null)
                {
                    cboBadgeHolderName.DataSource = dtBadges;
                    cboBadgeHolderName.DisplayMember = "Name";
                    cboBadgeHolderName.ValueMember = "Badge";
                    
                    // Hides these two columns of the badge table from the drop-down grid; the
                    // layout lookup needs both columns to exist in the bound table.
                    cboBadgeHolderName.DisplayLayout.Bands[0].Columns["APBSet"].Hidden = true;
                    cboBadgeHolderName.DisplayLayout.Bands[0].Columns["PersonId"].Hidden = true;
                }
            }


            if (cboDepartment.DataSource == null)
            {
                // Departments and locations are bound through the table's DefaultView, so any sort
                // or filter set on that view applies to the list.
                cboDepartment.DataSource = this._StaticDataSet.Tables[TableName.Departments.ToString()].DefaultView;
                cboDepartment.DisplayMember = "DepartmentName";
                cboDepartment.ValueMember = "DeptID";
            }
            if (cboLocation.DataSource == null)
            {
                cboLocation.DataSource = this._StaticDataSet.Tables[TableName.Locations.ToString()].DefaultView;
                cboLocation.DisplayMember = "Location";
                cboLocation.ValueMember = "LocationID";
            }

            if (cboAlartShuntGroup.DataSource == null)
            {
                // The shunt group table is looked up by its literal name, not through the
                // TableName enum used for the other lookups.
                DataTable dt = this._StaticDataSet.Tables["ShuntGroups"];
                LanguageHelper.SetLookupDisplayMember(ref dt, "ValueMember", "DisplayMember", "0");
                cboAlartShuntGroup.DataSource = dt.DefaultView;
                cboAlartShuntGroup.DisplayMember = "DisplayMember";
                cboAlartShuntGroup.ValueMember = "ValueMember";
            }
        }

        private void setReaderDescription()
        {
            if (cboReaderDescription.DataSource == null)
            {
                cboReaderDescription.DataSource = this._StaticDataSet.Tables[TableName.Readers.ToString()];
                cboReaderDescription.DisplayMember = "ReaderName";
                cboReaderDescription.ValueMember = "ReaderNo";
                // Hides this column of the reader table from the drop-down grid.
                cboReaderDescription.DisplayLayout.Bands[0].Columns["caobjectid"].Hidden = true;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Check if user has selected one of the option. 
        /// If has not selected for any parameter then it will show all badge
        /// </summary>
        /// <returns></returns>
        private bool IsUserSelectReportCriteria()
        {
            // Eleven criteria are counted: ten check boxes and the additional-criteria list, which
            // counts as unchecked when nothing in it is ticked. For example, if only chkDepartment
            // is ticked the count is 10, so the method returns true.
            int chkCount = 0;

            //count the number of unchecks
            if (!(chkBadges.Checked)) chkCount += 1;
            if (!(chkAccessGroup.Checked)) chkCount += 1;
            if (!(chkAlarmShuntGroup.Checked)) chkCount += 1;
            if (!(chkDepartment.Checked)) chkCount += 1;
            if (!(chkLocation.Checked)) chkCount += 1;
            if (!(chkDateActivation.Checked)) chkCount += 1;
            if (!(chkDateDeactivation.Checked)) chkCount += 1;
            if (!(chkDateHire.Checked)) chkCount += 1;
            if (clbAditionalCriteria.CheckedItems.Count == 0) chkCount += 1;
            if (!(chkDateLastEdit.Checked)) chkCount += 1;
            if (!(chkDateUnused.Checked)) chkCount += 1;

            //if all uncheck, then show all badges
            if (chkCount.Equals(11))
                return false;
            else
                return true;
        }

        /// <summary>
        /// For direct printing
        /// </summary>
        protected override void PrintReport()
        {
            // ProcessReport runs first; nothing is printed unless table 0 of the resulting
            // dsReportData has at least one row.
            this.ProcessReport();
            if (dsReportData != null && dsReportData.Tables.Count > 0 && dsReportData.Tables[0].Rows.Count > 0)
            {
                reportDoc.SetDataSource(dsReportData.Tables[0]);
                if (reportDoc.Subreports.Count > 0)
                {
                    // Table 0 feeds the main report, so subreports take tables 1, 2 and so on, in
                    // the order the Subreports collection lists them. With two subreports, the set
                    // must hold at least three tables.
                    int iTable = 1;
                    foreach (ReportDocument rptSub in reportDoc.Subreports)
                    {
                        rptSub.SetDataSource(dsReportData.Tables[iTable++]);
                    }
                }

                // Output goes to a printer only when event printing is on and a report printer
                // name is set. Otherwise the data is bound but nothing is printed.
                if (ClientData.UseEventPrinting() && !string.IsNullOrEmpty(ClientData.ReportPrinter()))
                {
                    try
                    {
                        reportDoc.SetParameterValue("ShowReportStructure", this.ShowReportStructure);
                        reportDoc.SetParameterValue("PrintDateTime", this.PrintDateTime);

                        reportDoc.PrintOptions.PrinterName = ClientData.ReportPrinter();
                        // One copy, collated; a start and end page of 0 prints every page.
                        reportDoc.PrintToPrinter(1, true, 0, 0);
                    }
                    catch (Exception ex)
                    {
                        // A print failure shows the full exception text to the user and is not
                        // thrown on.
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Prepare report
        /// </summary>
        protected override void PrepareReport()
        {
            this.ProcessReport();
            if (dsReportData != null && dsReportData.Tables.Count > 0 && dsReportData.Tables[0].Rows.Count > 0)
            {
                // Each group of columns is checked once before the row loop, so the date
                // formatting is applied only to columns that the current report type actually
                // returns.
                var existsUserField = dsReportData.Tables[0].Columns.Contains("ValidateOn") &&
                                      dsReportData.Tables[0].Columns.Contains("InvalidateOn");
                var existsBadgeReportColumns = dsReportData.Tables[0].Columns.Contains("LastEdited");
                var existReport2columns = dsReportData.Tables[0].Columns.Contains("LVAccessDate") &&
                                          dsReportData.Tables[0].Columns.Contains("HireDate");

                foreach (DataRow row in dsReportData.Tables[0].Rows)
                {
                    if (existsUserField)
                    {
                        this.FormatDateTimeExt(row, "ValidateOn");
                        this.FormatDateTimeExt(row, "InvalidateOn");
                    }

                    if (existsBadgeReportColumns)
                    {
                        this.FormatDateTimeExt(row, "LastEdited");
                    }

                    if (existReport2columns)
                    {
                        this.FormatDateTimeExt(row, "LVAccessDate");
                        this.FormatDateTimeExt(row, "HireDate");
                    }
                }

                // Export2Excel reads from oBaseReportSet, so an export works on the data as this
                // method last formatted it.
                this.oBaseReportSet = this.dsReportData;

                this.ShowReport(dsReportData, reportDoc, this.ReportTitle);

                var indexSelected = this.tcBadge.SelectedTab.Index;
            }
        }

        protected override void Export2Excel(String output_xls)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("BadgeReportType: {0}", this.CurrentReportType);
                }

                // The export works on a copy of table 0, so the data behind the shown report keeps
                // its columns and values.
                var dtOrig = this.oBaseReportSet.Tables[0].Copy();

                var dtCustomfields = new DataTable();
                var dtUserFieldNames = new DataTable();
                // The CustomFields table is optional. When it is absent both tables stay empty,
                // and the Rows.Count checks below skip the custom field steps.
                if (this.oBaseReportSet.Tables.Contains("CustomFields"))
                {
                    dtCustomfields = this.oBaseReportSet.Tables["CustomFields"];
                    // The distinct flag gives one row per user field name, and each of these rows
                    // later becomes one export column.
                    dtUserFieldNames = dtCustomfields.DefaultView.ToTable(true, new string[] { "userFieldName" });
                }

                DataTable dtExport;

                // The report type string is parsed without regard to case. A string that names no
                // BadgeReportType throws here; the catch below logs it and throws it again.
                switch ((BadgeReportType)Enum.Parse(typeof(BadgeReportType), this.CurrentReportType, true))
                {
                    case BadgeReportType.MinimalBadgeReport:
                    case BadgeReportType.WithPersonnelBadgeReport:
                        
                        // The steps are: add AGroup1–AGroup16, fill them from BadgeAccess, drop
                        // the accessgroupN columns, reorder, then rename. Reordering comes before
                        // renaming, so the order list is matched against the names from before the
                        // rename.
                        var dt = CreateNewExportTableWithAccessGroups(dtOrig);
                        dtExport = UpdateexportWithBadgeAccess(dt);
                        dtExport = this.RemoveColumns(dtExport);
                        dtExport = this.reOrderTableColumns(dtExport, BADGE_REPORT_COLUMN_ORDERS);
                        dtExport = this.RenameCols(dtExport);

                        this.SaveReportDataToExcel(dtExport, output_xls);
                        break;
                    case BadgeReportType.AllDataBadgeReport:
                        var dt1 = CreateNewExportTableWithAccessGroups(dtOrig);
                        dtExport = UpdateexportWithBadgeAccess(dt1);
                        dtExport = this.RemoveColumns(dtExport);
                        dtExport = this.reOrderTableColumns(dtExport, BADGE_REPORT_COLUMN_ORDERS);
                        dtExport = this.RenameCols(dtExport);

                        // Custom fields are added only after the rename, so their clash check runs
                        // against the final column names.
                        if (dtCustomfields.Rows.Count > 0)
                        {
                            dtExport = this.AddCustomFields2Table(dtExport, dtUserFieldNames);
                            dtExport = this.UpdateCustomFields(dtExport, dtCustomfields);
                        }
                        this.SaveReportDataToExcel(dtExport, output_xls);
                        break;
                    case BadgeReportType.AccessGroupListReport:
                    case BadgeReportType.BadgeHolderNameReport:
                        // These two report types are exported exactly as retrieved, with no
                        // reshaping.
                        this.SaveReportDataToExcel(dtOrig, output_xls);
                        break;
                    case BadgeReportType.UserFieldsBadgeReport:

                        // This report keeps only the ID and name columns, then gains one column
                        // per user field.
                        dtExport = this.CrteateNewTableUserFieldsBadgeReport(dtOrig);
                        if (dtCustomfields.Rows.Count > 0)
                        {
                            dtExport = this.AddCustomFields2Table(dtExport, dtUserFieldNames);
                            dtExport = this.UpdateCustomFields(dtExport, dtCustomfields);
                        }

                        this.SaveReportDataToExcel(dtExport, output_xls);
                        break;
                    default:
                        this.SaveReportDataToExcel(dtOrig, output_xls);
                        break;
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("Export2Excel : ex.message : {0} | ex.StackTrace: {1}", ex.Message, ex.StackTrace);
                }
                throw ex;
            }
            finally
            {
                // The finally block puts the cursor back whether the export succeeds or throws.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// This reconstructs the columns in preparation for access group export
        /// </summary>
        /// <param name="dt0">Table that was orginally retrieved</param>
        /// <returns></returns>
        private DataTable CreateNewExportTableWithAccessGroups(DataTable dt0)
        {
            // Works on a copy, so the caller's table is left unchanged. Any AGroup column that
            // already exists is kept as it is rather than added again.
            DataTable dtReport = dt0.Copy();
            if (!dtReport.Columns.Contains("AGroup1"))
            {
                dtReport.Columns.Add("AGroup1", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup2"))
            {
                dtReport.Columns.Add("AGroup2", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup3"))
            {
                dtReport.Columns.Add("AGroup3", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup4"))
            {
                dtReport.Columns.Add("AGroup4", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup5"))
            {
                dtReport.Columns.Add("AGroup5", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup6"))
            {
                dtReport.Columns.Add("AGroup6", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup7"))
            {
                dtReport.Columns.Add("AGroup7", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup8"))
            {
                dtReport.Columns.Add("AGroup8", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup9"))
            {
                dtReport.Columns.Add("AGroup9", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup10"))
            {
                dtReport.Columns.Add("AGroup10", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup11"))
            {
                dtReport.Columns.Add("AGroup11", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup12"))
            {
                dtReport.Columns.Add("AGroup12", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup13"))
            {
                dtReport.Columns.Add("AGroup13", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup14"))
            {
                dtReport.Columns.Add("AGroup14", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup15"))
            {
                dtReport.Columns.Add("AGroup15", typeof(System.String));
            }
            if (!dtReport.Columns.Contains("AGroup16"))
            {
                dtReport.Columns.Add("AGroup16", typeof(System.String));
            }
            return dtReport;
        }

        /// <summary>
        /// Changes the given table in place and returns that same instance. When there is no
        /// BadgeAccess table, the table comes back unchanged.
        /// </summary>
        protected DataTable UpdateexportWithBadgeAccess(DataTable dtexport)
        {
            var dt = dtexport;
            // Update the AccessGroups for the Export
            if (this.oBaseReportSet.Tables.Contains("BadgeAccess"))
            {
                var dt2 = this.oBaseReportSet.Tables["BadgeAccess"].DefaultView;
                // Setting Sort on the DefaultView stays on the BadgeAccess table after this call.
                // ToTable below takes a sorted snapshot to loop over.
                dt2.Sort = "BadgeID, Facility";
                DataRow drTarget;
                String colname = "";

                foreach (DataRow dr in dt2.ToTable().Rows)
                {
                    // These direct casts need BadgeID to be stored as long and facility and
                    // accessGroupId as int. A different stored type throws an
                    // InvalidCastException.
                    long badgeIdtemp = (long)dr["BadgeID"];
                    int facilityIdtemp = (int)dr["facility"];
                    int accessgroupId = (int)dr["accessGroupId"];
                    Object accessgroupname = dr["accessgroupname"];
                    // Searches the whole export table for each access row, matching on both badge
                    // and facility; only the first matching row is updated.
                    drTarget = dt.AsEnumerable().FirstOrDefault(r => (long)r["BadgeID"] == badgeIdtemp && (int)r["FacilityID"] == facilityIdtemp);

                    if (drTarget != null)
                    {
                        // The group ID picks the column. For example, badge 1001 at facility 2
                        // with accessGroupId 3 writes the group name into AGroup3 of that row. An
                        // ID outside 1–16 names a column that does not exist, and the assignment
                        // throws.
                        colname = "AGroup" + accessgroupId;
                        drTarget[colname] = accessgroupname;
                    }
                }
            }
            return dt;
        }

        //To remove any unwanted Columns
        private DataTable RemoveColumns(DataTable dt)
        {
            String colname = "";
            // Checks the names accessgroup0 through accessgroup15. DataColumnCollection matches
            // names without regard to case, so AccessGroup3 is removed as well. The table is
            // changed in place.
            for (int i = 0; i < 16; i++)
            {
                colname = "accessgroup" + i;
                if (dt.Columns.Contains(colname))
                {
                    dt.Columns.Remove(colname);
                }
            }
            return dt;
        }

        private DataTable CrteateNewTableUserFieldsBadgeReport(DataTable dtOrig)
        {
            // Columns are read from dtOrig but removed from the copy, so removals don't shift the
            // index the loop walks.
            var dtNew = dtOrig.Copy();
            //Create a new table with only badgeID, facilityID and name.
            string colnames = "BadgeID,FacilityID,LastName,FirstName";
            var list = colnames.Split(',');
            String colname;
            for (int i = 0; i < dtOrig.Columns.Count; i++)
            {
                colname = dtOrig.Columns[i].ColumnName;
                // This is a case-sensitive substring test against the comma-joined string, not a
                // lookup in the split list. The four listed columns stay.
                if (!colnames.Contains(colname))
                {
                    dtNew.Columns.Remove(dtNew.Columns[colname]);
                }
            }
            return dtNew;
        }

        /// <summary>
        /// Adds one empty text column for each distinct user field name. When a name clashes with
        /// an existing column it gets the prefix "UserField_". For example, "Hire Date" becomes
        /// "Hire-Date" for the check and, on a clash, "UserField_Hire-Date"; the final name then
        /// keeps the original text, "Hire Date" or "UserField_Hire Date". Two names that differ
        /// only by case end up as the same column name, and Add then throws.
        /// </summary>
        private DataTable AddCustomFields2Table(DataTable dtOrig, DataTable dtUFN)
        {
            // Adds columns to the table it is given, not to a copy, so the caller's table changes
            // too.
            var dtExport = dtOrig;
            string colname_stat = "UserField";
            string colname;

            int i = 1;
            foreach (DataRow row in dtUFN.AsEnumerable())
            {
                string ufname = row[0].ToString().Replace(" ", "-");
                // Contains ignores case, so a user field that differs from an existing column only
                // by case still gets the prefix.
                if (dtExport.Columns.Contains(ufname))
                {
                    colname = string.Format("{0}_{1}", colname_stat, ufname);
                }
                else
                {
                    colname = ufname;
                }

                dtExport.Columns.Add(colname, typeof(System.String));
                dtExport.Columns[colname].ColumnName = colname.Substring(0, colname.Length - ufname.Length) + row[0].ToString();
                i++;
            }

            return dtExport;
        }

        private DataTable UpdateCustomFields(DataTable dtOrig, DataTable dtCust)
        {
            // Setting this sort changes the DefaultView of the table passed in. ToTable then
            // returns a new sorted table, and the values are written into that table, not into
            // dtOrig.
            dtOrig.DefaultView.Sort = "BadgeID, FacilityID  asc";

            var dt = dtOrig.DefaultView.ToTable();

            string BId = "";
            string FId = "";
            string filter = "";

            foreach (DataRow dr in dt.Rows)
            {
                BId = dr["BadgeID"].ToString();
                FId = dr["FacilityID"].ToString();

                // The IDs go into the filter unquoted, so Badge and Facility must be numeric
                // columns, as in "Badge=1001 and Facility=2".
                filter = String.Format("Badge={0} and Facility={1}", BId, FId);

                DataRow[] rows2update = dtCust.Select(filter);
                string userfname = "";
                string userfvalue = "";

                string userfnameUpd = "";

                foreach (DataRow r in rows2update)
                {
                    Convert.ToInt32(r["userfieldID"]);
                    userfname = Convert.ToString(r["userfieldname"]);
                    userfvalue = r["userfieldvalue"].ToString();

                    // AddCustomFields2Table restored the original text, spaces included, so a
                    // clashing name such as "Hire Date" is found as "UserField_Hire Date". If
                    // neither name exists as a column, the assignment throws.
                    if (dt.Columns.Contains("UserField_" + userfname))
                    {
                        userfnameUpd = "UserField_" + userfname;
                    }
                    else
                    {
                        userfnameUpd = userfname;
                    }

                    dr[userfnameUpd] = userfvalue;
                }
            }
            
            return dt;
        }

        private DataTable RenameCols(DataTable dtOrig)
        {
            // Renames in place; each rename happens only when its source column exists.
            var dt = dtOrig;
            if (dt.Columns.Contains("ValidateOn"))
            {
                dt.Columns["ValidateOn"].ColumnName = "ActvDate"; ;
            }

            if (dt.Columns.Contains("InvalidateOn"))
            {
                dt.Columns["InvalidateOn"].ColumnName = "ExprDate";
            }
            return dt;
        }

        private DataTable reOrderTableColumns(DataTable dtOrig, string colOrders)
        {
            DataTable dt = dtOrig.Copy();
            // The names are lowercased, but DataColumnCollection looks names up without regard to
            // case, so they still match the real columns.
            var orderArray = colOrders.Split(',').Select(str => str.ToLower()).ToArray();
            var colOrdersList = orderArray.ToList();

            foreach (String col in orderArray)
            {
                // Names that are not columns of the table are dropped, so the ordinals that follow
                // are contiguous from 0.
                if (!dt.Columns.Contains(col))
                {
                    colOrdersList.Remove(col);
                }
            }

            foreach (string col in colOrdersList)
            {
                // Each listed column is moved to its position in the filtered list. For example,
                // "Name,BadgeID" puts Name at 0 and BadgeID at 1, and unlisted columns follow in
                // their previous relative order.
                dt.Columns[col].SetOrdinal(colOrdersList.IndexOf(col));
            }

            // Clone copies the reordered schema into a new empty table, and Merge then copies the
            // rows across.
            var clonedDt = dt.Clone();
            clonedDt.Merge(dt, false, MissingSchemaAction.Ignore);

            return clonedDt;
        }

        /// <summary>
        /// Clear DataSet resource
        /// </summary>
        protected override void ClearDataSetResource()
        {
            // Only the tables are removed; the DataSet objects themselves stay and can be filled
            // again.
            if (_StaticDataSet != null) this._StaticDataSet.Tables.Clear();
            if (this.dsReportData != null) this.dsReportData.Tables.Clear();

            GC.Collect();
            GC.SuppressFinalize(this);
        }

        protected override void ClearCRResource()
        {
            // Each subreport's database is disposed, then the subreport is closed and disposed.
            // This happens before the main document that the subreports are reached through.
            if (this.reportDoc.Subreports != null && this.reportDoc.Subreports.Count > 0)
            {
                for (int i = 0; i < this.reportDoc.Subreports.Count; i++)
                {
                    this.reportDoc.Subreports[i].Database.Dispose();
                    this.reportDoc.Subreports[i].Close();
                    this.reportDoc.Subreports[i].Dispose();
                }
            }

            this.reportDoc.Database.Dispose();
            this.reportDoc.Close();
            this.reportDoc.Dispose();

            // The base class cleanup runs only after this class's report document has been
            // released.
            base.ClearCRResource();

            GC.Collect();
            GC.SuppressFinalize(this);
        }

        private DataSet EnabledBadgeFilter(DataSet dsData, bool isDisabled)
        {
            var dsEnabledBadge = new DataSet();
            // When no table is found, an empty DataSet with no tables is returned.
            if (MiscUtils.GotTable(dsData))
            {
                if (!isDisabled)
                {
                    // Only enabled rows are kept when disabled badges are not wanted. If no row
                    // matches, no table is added, so the returned set has no tables.
                    var adDataRow = dsData.Tables[0].Select("Enabled = 1");
                    if (adDataRow.Length > 0) dsEnabledBadge.Tables.Add(adDataRow.CopyToDataTable());
                }
                else 
                    dsEnabledBadge = dsData;

                //translate the bool to string
                if (MiscUtils.GotData(dsEnabledBadge))
                {
                    // Only the first table is translated; when filtering applies it is a copy made
                    // by CopyToDataTable.
                    LanguageLoader.TranslateTable(dsEnabledBadge.Tables[0], "string", "DisableStr");
                }

            }
            return dsEnabledBadge;

        }
        #endregion

        #endregion
    }
}
