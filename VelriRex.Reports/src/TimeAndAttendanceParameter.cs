/*
 * Collects the parameters for a time-and-attendance report, fetches the matching rows and prints
 * them, shows them in the report viewer or exports them to Excel. The constructor loads all lookup
 * tables once into _dsStaticData and binds them to the controls. ProcessReport validates the
 * selections, fills oSet, builds a new report in rptClass and shifts the row times; PrintReport
 * and PrepareReport then use those fields, and PrepareReport hands oSet to oBaseReportSet for
 * Export2Excel, which adds formatted columns and totals. Templates store the control state as
 * "name=value" strings that SetControlStateFromTemplate reads back in SaveTemplate's order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.Common;
using VelriRex.Reports.TimeAndAttendance.CrystalTemplate;

using Telratix.Common;
using TimeZone = Telratix.Common.Zones.TimeZone;


namespace VelriRex.Reports
{
    /// <summary>
    /// Form for Time Attendance report parameters
    /// </summary>
	public partial class TimeAndAttendanceParameter : BaseReportScreen
	{
		#region Private member
		/// <summary>
		/// Lookup tables filled once by SetParameterDataToControl: Readers, CustomFields,
		/// Templates, AlternetDataSource and the field-value tables. The Templates table is also
		/// edited in place when a template is saved or deleted, and the retrieve combo is bound
		/// straight to it, so those edits show up without reloading.
		/// </summary>
		private DataSet _dsStaticData;
        /// <summary>
        /// Result of the last ProcessReport run: null when no partition is selected, an empty
        /// DataSet when a later check fails or the fetch throws, otherwise the fetched rows with
        /// their times already shifted by DoSetTimeFormat.
        /// </summary>
        private DataSet oSet;
        /// <summary>
        /// Set to true only by PrepareReportForScheduler, just before it calls PrintReport.
        /// </summary>
        private bool isSchedulePrint;
		#endregion

        #region Propertiess
        public override string DisplayCaption
        {
            get { return LanguageLoader.GetText("TimeAndAttendance_TimeAndAttendanceReport"); }
        }
        #endregion



        #region Construtor
        /// <summary>
        /// The calls run in a fixed order: the designer controls must exist before
        /// SetParameterDataToControl binds data to them, and SetLanguageResource addresses option
        /// items by index, which the designer creates.
        /// </summary>
        public TimeAndAttendanceParameter()
		{
			InitializeComponent();            
            SetParameterDataToControl();
            SetLanguageResource();
        }
		#endregion

        #region Overridden methods
        /// <summary>
        /// method to print the report
        /// </summary>
        protected override void PrintReport()
        {
            // ProcessReport fills oSet and rptClass; the cursor is reset here because
            // ProcessReport can return early while the wait cursor is still showing.
            ProcessReport();
            Cursor = Cursors.Default;
            // Nothing is printed, and no message is shown here, when oSet is null, has no tables
            // or its first table has no rows.
            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                rptClass.SetDataSource(oSet.Tables[0]);

                // Printing only happens when event printing is enabled and a report printer name
                // is configured; otherwise the method ends quietly after binding the data.
                if (ClientData.UseEventPrinting() && !string.IsNullOrEmpty(ClientData.ReportPrinter()))
                {
                    try
                    {
                        // The parameter names must match those defined in the report; the dates
                        // come from the pickers, which GetDateRange has just overwritten with the
                        // computed range.
                        rptClass.SetParameterValue("DateTo", Convert.ToDateTime(dtpDateTo.Value));
                        rptClass.SetParameterValue("DateFrom", Convert.ToDateTime(dtpDateFrom.Value));
                        rptClass.SetParameterValue("ShowReader", chkIncludeReaderDescInReport.Checked);
                        rptClass.SetParameterValue("TimeFormat", Is24HourTimeFormat);
                        rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);
                        rptClass.SetParameterValue("PrintDateTime", PrintDateTime);
                        rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
                        // One copy, collated, with a start and end page of 0, which prints every
                        // page.
                        rptClass.PrintToPrinter(1, true, 0, 0);
                    }
                    catch (Exception ex)
                    {
                        // Any print failure is shown to the user as the full exception text and is
                        // not passed on to the caller.
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Method to display the report in report viewer
        /// </summary>
        protected override void PrepareReport()
        {
            // Same data path as PrintReport, but the rows go to the viewer instead of a printer.
            ProcessReport();
            Cursor = Cursors.Default;

            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                // Keeping the processed data set in oBaseReportSet lets Export2Excel later work on
                // exactly the rows that were displayed, including their shifted times.
                oBaseReportSet = oSet;
                ShowReport(oSet, rptClass, ReportTitle, Convert.ToDateTime(dtpDateFrom.Value), Convert.ToDateTime(dtpDateTo.Value), chkIncludeReaderDescInReport.Checked);
            }
        }
        /// <summary>
        /// Method to prepare report for scheduler
        /// </summary>
        public void PrepareReportForScheduler()
        {
            // The flag is set before PrintReport runs, so it is already true during that print.
            isSchedulePrint = true;
            this.PrintReport();
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Method to get data process data to be processed fo report
        /// </summary>
        private void ProcessReport()
        {
            // Every validation below returns before data is fetched. oSet is then null, or is
            // left empty once line 924 has run, so callers check row counts before
            // using it.
            if (cboPartition.SelectedIndex < 0)
            {
                // Clearing oSet makes PrintReport and PrepareReport skip the report instead of
                // reusing rows from an earlier run.
                oSet = null;
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                return;
            }
            // Callers restore the default cursor after any early return below.
            Cursor = Cursors.WaitCursor;
            // From here on oSet is a new empty DataSet, so any early return below discards the
            // rows of a previous run.
            oSet = new DataSet();
            // The title, structure flag and time format are copied from the report-structure
            // control before fetching, so the print parameters and ShowReport see the values
            // chosen now.
            ReportTitle = oucReportStructure.ReportTitle;
            ShowReportStructure = oucReportStructure.ShowReportStructure;
            Is24HourTimeFormat = oucReportStructure.Is24HourTimeFormat;
            string sAltDB = null;
            string sEvtSource = null;
            // An empty table means no reader is checked; the report needs at least one.
            DataTable dt = GetReadersTable();
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show(LanguageLoader.GetText("TimeAndAttendance_YoudonotchooseanyReader"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (chkUserAlternetDatabase.Checked)
            {
                //Alternet Database is checked
                if (cboAlternetServer.SelectedItem == null)
                {
                    MessageBox.Show(LanguageLoader.GetText("String_SelectAlternativeServer"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (cboConfigDB.SelectedItem == null)
                {
                    MessageBox.Show(LanguageLoader.GetText("String_select") + " " + LanguageLoader.GetText("String_ConfigurationDatabase"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (cboEventDB.SelectedItem == null)
                {
                    MessageBox.Show(LanguageLoader.GetText("String_select") + " " + LanguageLoader.GetText("String_EventsDatabase"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // When the alternative server check fails the method simply returns and oSet stays
                // empty.
                if (!isAlternativeServerOK(cboAlternetServer.SelectedItem.DisplayText))
                    return;

                sAltDB = string.Format("{0},{1}", cboAlternetServer.SelectedItem.DisplayText, cboAlternetServer.SelectedItem.DisplayText);
                // The alternative databases are passed as comma-joined display texts; for example
                // a config database CfgDb and an event database EvtDb give "CfgDb,EvtDb".
                sEvtSource = string.Format("{0},{1}", cboConfigDB.SelectedItem.DisplayText, cboEventDB.SelectedItem.DisplayText);
            }
            else
            {
                DataTable archivedServerList = _dsStaticData.Tables["AlternetDataSource"];
                // When no row has DatabaseType other than 2, an empty table with the same columns is passed.
                DataRow[] archivedRows = archivedServerList.Select("DatabaseType <> 2");
                // CopyToDataTable throws when given no rows, which is why the empty case falls
                // back to Clone.
                archivedServerList = archivedRows.Length > 0 ? archivedRows.CopyToDataTable() : archivedServerList.Clone();
                if (!isArchivedServerOK(archivedServerList))
                {
                    return;
                }
            }
            string[] customFieldWithValue = GetCustomFieldWithValue();
            // GetDateRange also writes the computed range back into the date pickers, which the
            // print and viewer paths read later.
            DateTime[] dtRange = GetDateRange();
            string orderBy = GetOrderByClause();
            try
            {
                oSet = GetDataForTimeAndAttendanceReport(@"TimeAndAttendance"
                    , dt
                    , customFieldWithValue[0]
                    , customFieldWithValue[1]
                    , dtRange[0]
                    , dtRange[1]
                    , orderBy
                    , chkIncludeAPBReaders.Checked
                    , sAltDB,
                    sEvtSource);
            }
            catch (Exception ex)
            {
                // A failing fetch shows only the exception message and leaves oSet as the empty
                // DataSet created above, so no report is built.
                MessageBox.Show(ex.Message);
                return;
            }
            // When IsDataExist returns false, no new report object is created and the time
            // adjustment is skipped.
            if (!IsDataExist(oSet))
                return;
            // A new report document is built for every run, then its labels are localized and the
            // UTC offset display handled before the rows are adjusted.
            rptClass = new TimeAndAttendanceReport();
            SetLanguageResource(ref rptClass);
            SuppressUTCOffset(rptClass);
            Cursor = Cursors.Default;
            // DoSetTimeFormat adds minutes to the rows in place, so it must run exactly once per
            // fetch; calling it again on the same data set would shift the times a second time.
            DoSetTimeFormat(oSet);
        }        

        /// <summary>
        /// Method to Set Languages 
        /// </summary>
        private void SetLanguageResource()
        {
            // set parameter form header
            this.Text = LanguageLoader.GetText("String_TimeAttend");

            gboTemplate.Text = LanguageLoader.GetText("Report_Template");
            lblRetriveTemplate1.Text = LanguageLoader.GetText("Report_RetriveTemplate");
            btnDeleteTemplate.Text = LanguageLoader.GetText("String_DeleteTemplate");
            lblNewTemplate.Text = LanguageLoader.GetText("TimeAndAttendance_NewTemplateName");
            btnSaveTemplate.Text = LanguageLoader.GetText("Report_SaveTemplate");
            lblSelectTAndAReaders.Text = LanguageLoader.GetText("TimeAndAttendance_SelectTAReader");
            chkIncludeAPBReaders.Text = LanguageLoader.GetText("TimeAndAttendance_IncludeAPBReaders");
            gboSelectionCriteria.Text = LanguageLoader.GetText("TimeAndAttendance_SelectionCriteria");
            lblFields.Text = LanguageLoader.GetText("String_Field");
            lblFieldValue.Text = LanguageLoader.GetText("String_FieldValue");
            gboTimeSpan.Text = LanguageLoader.GetText("TimeAndAttendance_TimeSpan");
            lblStartOfWeek.Text = LanguageLoader.GetText("TimeAndAttendance_StartofWeek");
            gboPeriod.Text = LanguageLoader.GetText("TimeAndAttendance_Period");
            // The option items are addressed by position, so these indexes must follow the
            // designer order: Current Week, LastWeek, Other, then BadgeNo and Name for the sort
            // order.
            rgrpPeriod.Items[0].DisplayText = LanguageLoader.GetText("TimeAndAttendance_CurrentWeek");
            rgrpPeriod.Items[1].DisplayText = LanguageLoader.GetText("TimeAndAttendance_LastWeek");
            rgrpPeriod.Items[2].DisplayText = LanguageLoader.GetText("TimeAndAttendance_Other");
            gboDateRange.Text = LanguageLoader.GetText("String_DateRange");
            lblFrom.Text = LanguageLoader.GetText("String_From");
            lblTo.Text = LanguageLoader.GetText("TimeAndAttendance_To");
            gboReportSortOrder.Text = LanguageLoader.GetText("TimeAndAttendance_ReportSortOrder");
            rgrpReportSortOrder.Items[0].DisplayText = LanguageLoader.GetText("String_BadgeNo");
            rgrpReportSortOrder.Items[1].DisplayText = LanguageLoader.GetText("String_Name");
            // tab controls
            tpReportSetup.Tab.Text = LanguageLoader.GetText("Report_ReportSetup");
            tpDatabaseSetup.Tab.Text = LanguageLoader.GetText("String_DatabaseSetup");
            chkIncludeReaderDescInReport.Text = LanguageLoader.GetText("TimeAndAttendance_IncludeReaderDescription");
            // database setup
            chkUserAlternetDatabase.Text = LanguageLoader.GetText("Report_UseAlternateDatabase");
            gboAlternet.Text = LanguageLoader.GetText("TimeAndAttendance_AlternetDataSource");
            lblServer.Text = LanguageLoader.GetText("String_Server");
            lblDatabase.Text = LanguageLoader.GetText("String_config_database");
            lblEventDatabase.Text = LanguageLoader.GetText("Report_Events_DatabaseName");
            lblConnectedToEvent.Text = LanguageLoader.GetText("TimeAndAttendance_ConnectedToEvent");
            lblOne.Text = LanguageLoader.GetText("Report_Events_AlternateDatabase1");
            lblTwo.Text = LanguageLoader.GetText("Report_Events_AlternateDatabase2");
            
        }

        /// <summary>
        /// Method for Crystal Report - Set Report Controls' Text to be display in UI Language
        /// </summary>
        /// <param name="rptClass"></param>
        private void SetLanguageResource(ref ReportDocument rptClass)
        {
            // set text in header section
            ((TextObject)rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"]).Text = LanguageLoader.GetText("String_TimeAttend");
            ((TextObject)rptClass.ReportDefinition.Sections[0].ReportObjects["txtPDate"]).Text = LanguageLoader.GetText("Report_Badges_DateRanges");
            
            // set text in group footer
            ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtStructure"]).Text = LanguageLoader.GetText("String_ReportStructure");
            // Sections[0] holds the header texts and Sections[1] the column captions; each named
            // object must exist in the report and be a TextObject, or the lookup or the cast
            // throws.
            TextObject oText = ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtBadgeHolder"]);
            oText.Text = LanguageLoader.GetText("String_BadgeHolder");
            // Some captions are also turned white; the others keep the color set in the report
            // design.
            oText.Color = Color.White;
            oText = ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtPeriodTotal"]);
            oText.Text = LanguageLoader.GetText("TimeAndAttendance_PeriodTotal");
            oText.Color = Color.White;
            oText = ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtForDate"]);
            oText.Text = LanguageLoader.GetText("TimeAndAttendance_ForData");
            oText.Color = Color.White;
            ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtArrivedTime"]).Text = LanguageLoader.GetText("TimeAndAttendance_ArrivedTime");
            ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtInReader"]).Text = LanguageLoader.GetText("TimeAndAttendance_InReader");
            ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtLeavedTime"]).Text = LanguageLoader.GetText("TimeAndAttendance_LeaveTime");
            ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtOutReader"]).Text = LanguageLoader.GetText("TimeAndAttendance_OutReader");
            ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtDuration"]).Text = LanguageLoader.GetText("TimeAndAttendance_Duration");
            ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtDailyTotal"]).Text = LanguageLoader.GetText("TimeAndAttendance_DailyTotal");
            oText = ((TextObject)rptClass.ReportDefinition.Sections[1].ReportObjects["txtWeeklyTotal"]);
            oText.Text = LanguageLoader.GetText("TimeAndAttendance_WeeklyTotal");
            oText.Color = Color.White;

        }

        /// <summary>
        /// Determine when the 'Period' has value changed are directed to correct action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rgrpPeriod_ValueChanged(object sender, EventArgs e)
        {
            // Only the Other period (index 2) shows the manual date range; the week choices and no
            // selection hide it, because GetDateRange computes those dates itself.
            switch (rgrpPeriod.CheckedIndex)
            {
                case 0: //current week
                    gboDateRange.Visible = false;
                    break;
                case 2: // other
                    gboDateRange.Visible = true;
                    break;
                case 1: //last week
                default:
                    gboDateRange.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// List of APB Type is different in case of all and T&A reader. Hence requery
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkIncludeAPBReaders_CheckedChanged(object sender, EventArgs e)
        {
            // The two reader filters differ, so the list is rebound from _dsStaticData; rebinding
            // rebuilds the items, so readers checked before the toggle are not carried over.
            SetDataToReaderListBox();
        }

        /// <summary>
        /// Method to Get all checked readers in a checked list
        /// </summary>
        /// <returns></returns>
        private DataTable GetReadersTable()
        {
            // Builds one row per checked reader from its PK, which has the form "panel-reader";
            // for example "12-3" gives PanelID 12 and ReaderID 3. The substrings are stored into
            // int columns, so both parts must be numeric and the PK must contain a hyphen, or the
            // conversion or Substring throws.
            DataTable dt = new DataTable("PanelIDReaderID");
            DataColumn dtColPanelID = new DataColumn("PanelID", typeof(int));
            DataColumn dtColReaderID = new DataColumn("ReaderID", typeof(int));
            dt.Columns.AddRange(new DataColumn[] { dtColPanelID, dtColReaderID });

            DataRow dr = null;
            string tmp = "";
            for (int i = 0; i < lstReaders.Items.Count; i++)
            {
                if (lstReaders.GetItemChecked(i))
                {
                    dr = dt.NewRow();
                    tmp = (lstReaders.Items[i] as DataRowView)["PK"].ToString();
                    dr["PanelID"] = tmp.Substring(0, tmp.IndexOf("-"));
                    dr["ReaderID"] = tmp.Substring(tmp.IndexOf("-") + 1);
                    dt.Rows.Add(dr);
                }
            }
            // No checked reader yields a table with no rows, which ProcessReport treats as a
            // missing selection.
            return dt;
        }

        /// <summary>
        /// method to Get Order by Clause for time and attendance report
        /// </summary>
        /// <returns></returns>
        private string GetOrderByClause()
        {
            // Only two sort options exist in the designer, so GroupName is returned when nothing
            // is selected (index -1).
            switch (rgrpReportSortOrder.CheckedIndex)
            {
                case 0: return "Badge";
                case 1: return "Name";
                default: return "GroupName";
            }
        }

        /// <summary>
        /// Get Start and End Date
        /// </summary>
        /// <returns>DateTime Array with total of two element</returns>
        private DateTime[] GetDateRange()
        {
            // Returns the start and end day as dates without a time part. For the week choices the
            // start is the most recent day, today included, that falls on the chosen start of
            // week, and the end is six days later.
            DateTime[] result = new DateTime[2];
            DateTime startDate = DateTime.Today.Date;
            DayOfWeek today = DateTime.Now.DayOfWeek;

            // The combo is bound to DayOfWeek values, so its DataValue text is an enum name that
            // parses back; the method throws if no start of week is selected.
            DayOfWeek selectedStartOfWeek = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), cboStartOfWeek.SelectedItem.DataValue.ToString());
            int diff = 0;
            switch (rgrpPeriod.CheckedIndex)
            {
                case 0:
                    // Example: today is Wednesday (3) and the week starts on Tuesday (2), so diff
                    // is 1 and the range runs from yesterday through next Monday.
                    if ((int)today >= (int)selectedStartOfWeek)
                    {
                        diff = (int)today - (int)selectedStartOfWeek;
                        result[0] = startDate.AddDays(-diff);
                        result[1] = result[0].AddDays(6);
                    }
                    else
                    {
                        // Example: today is Sunday (0) and the week starts on Tuesday (2), so diff
                        // is 2, then 7 - 2 = 5, and the range starts five days back on the
                        // previous Tuesday and ends tomorrow, Monday.
                        diff = ((int)selectedStartOfWeek) - ((int)today);
                        diff = 7 - diff;
                        result[0] = startDate.AddDays(-diff);
                        result[1] = result[0].AddDays(6);
                    }
                    break;
                case 1:
                    // GET THE CURRENT WEEK DATE RANGE
                    if ((int)today >= (int)selectedStartOfWeek)
                    {
                        diff = (int)today - (int)selectedStartOfWeek;
                        result[0] = startDate.AddDays(-diff);
                        result[1] = result[0].AddDays(6);
                    }
                    else
                    {
                        diff = ((int)selectedStartOfWeek) - ((int)today);
                        diff = 7 - diff;
                        result[0] = startDate.AddDays(-diff);
                        result[1] = result[0].AddDays(6);
                    }
                    // Last week is the current-week range, computed as in case 0, moved back seven
                    // days.
                    result[0] = result[0].AddDays(-7);
                    result[1] = result[1].AddDays(-7);
                    break;
                case 2:
                    // The manual range drops any time part; with no period selected neither case
                    // runs and both entries stay DateTime.MinValue.
                    result[0] = dtpDateFrom.DateTime.Date;
                    result[1] = dtpDateTo.DateTime.Date;
                    break;
            }
            // Writing the range back keeps the pickers in step with the data, since the print
            // parameters and ShowReport read the pickers rather than this array.
            dtpDateFrom.DateTime = result[0];
            dtpDateTo.DateTime = result[1];
            return result;
        }


        /// <summary>
        /// Get Field Name and Field Value from selection criteria text box and combo box
        /// </summary>
        /// <returns></returns>
        private string[] GetCustomFieldWithValue()
        {
            // Returns the column name and the value to filter on; both entries stay null when All
            // is chosen or nothing usable was entered. The text box takes precedence only when it
            // is visible and not blank; otherwise the value combo is used if it is visible and has
            // a selection.
            string[] result = new string[2];

            if (cboField.SelectedItem.DataValue.Equals("0"))
            {
                // All
                // leave the result to string.empty
                return result;
            }
            else if (txtFieldValue.Visible && !txtFieldValue.Text.Trim().Equals(""))
            {
                //Field with manual input text ( txtFieldValue )
                if (cboField.SelectedItem.DataValue.ToString().Equals("5"))
                {
                    // Badge and facility filters (sequences 5 and 6) come from the typed text,
                    // trimmed.
                    result[0] = "Badge";
                    result[1] = txtFieldValue.Text.Trim();
                }
                else if (cboField.SelectedItem.DataValue.ToString().Equals("6"))
                {
                    result[0] = "FacNo";
                    result[1] = txtFieldValue.Text.Trim();
                }
            }
            else if (cboFieldValue.Visible && cboFieldValue.SelectedItem != null)
            {
                //Field with value list selection ( cboFieldValue )
                if (cboField.SelectedItem.DataValue.ToString().Equals("7"))
                {
                    // For sequence 7 the column name is the combo's ValueMember, which
                    // SetDataToFieldValueCombo sets to FullName, and the value is the shown name.
                    result[0] = cboFieldValue.ValueMember;
                    result[1] = cboFieldValue.SelectedItem.DisplayText;
                }
                else if (cboField.SelectedItem.DataValue.ToString().Equals("8"))
                {
                    // For user-code fields (sequence 8) the column is the chosen field's own
                    // display text and the value is the selected UserFieldID.
                    result[0] = cboField.SelectedItem.DisplayText;
                    result[1] = cboFieldValue.SelectedItem.DataValue.ToString();
                }
                else if (cboField.SelectedItem.DataValue.ToString().Equals("4"))
                {
                    result[0] = "PersonID";
                    // Supervisors are filtered by PersonID with the value wrapped in single
                    // quotes, so 1000 becomes "'1000'".
                    result[1] = "'" + cboFieldValue.Value.ToString() + "'";
                }
                else
                {
                    // The remaining sequences use whatever ValueMember the combo currently has and
                    // the selected item's DataValue.
                    result[0] = cboFieldValue.ValueMember;
                    result[1] = cboFieldValue.SelectedItem.DataValue.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Display or hide Alternative database section triggered by this Check Box value changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkUserAlternetDatabase_CheckedChanged(object sender, EventArgs e)
        {
            gboAlternet.Visible = chkUserAlternetDatabase.Checked;
        }

        /// <summary>
        /// Action perform when 'Field' value changed ;
        /// Set UI controls visible property depend on 'Field' value (all/badge/personal info)
        /// </summary>
        private void cboField_ValueChanged(object sender, EventArgs e)
        {
            // Visibility is reset to the combo layout first; SetDataToFieldValueCombo then hides
            // or swaps controls for All, Badge and Facility.
            cboFieldValue.Visible = true;
            txtFieldValue.Visible = false;
            lblFieldValue.Visible = true;
            // The field's DataValue is its Sequence number from CustomFields; a negative value
            // leaves the value combo as it was.
            int fieldSequence = Convert.ToInt32(cboField.SelectedItem.DataValue.ToString());
            if (fieldSequence >= 0)
            {
                SetDataToFieldValueCombo(fieldSequence);
            }
        }

        private void chkIncludeReaderDescInReport_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// trigger when the Alternative Server Combo is changed. Update the Alternative Database selection List
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboAlternetServer_TextChanged(object sender, EventArgs e)
        {
            // Changing the server rebinds both database combos, so their items always belong to
            // the selected server.
            SetDataToAlternetDatabaseCombo();
        }

        #endregion

        #region Template Process

        #region Public Methods

        /// <summary>
        /// Method to apply template to UI
        /// </summary>
        /// <param name="templateName"></param>
        public void ApplyTemplate(string templateName)
        {
            // Same effect as picking the template in the retrieve combo.
            SetControlStateFromTemplate(templateName);
        }

        #endregion

        #region private Methods
        /// <summary>
        /// Method to Set control properties values from Template and template name selected by user 
        /// (via Retrieve Template Control)
        /// </summary>
        /// <param name="templateName"></param>
        private void SetControlStateFromTemplate(string templateName)
        {
            int selIndex = 0;
            // The name is matched exactly, with single quotes doubled for the filter, so Site A's
            // becomes 'Site A''s'.
            DataView dv = new DataView(_dsStaticData.Tables["Templates"]);
            dv.RowFilter = "Name='" + (templateName ?? "").Replace("'", "''") + "'";
            string devList = "";

            foreach (DataRowView row in dv)
            {
                #region ReportTitle
                txtNewTemplateName.Text = row["Name"].ToString();
                #endregion
                #region Check - chkIncludeAPBReaders

                // The columns Data1 to Data17 hold "name=value" strings in the same order as the
                // array SaveTemplate builds; flags count as set only when the text is exactly
                // "...=1". Setting chkIncludeAPBReaders first matters: its change handler rebinds
                // the reader list, which must happen before the saved readers are checked below.
                chkIncludeAPBReaders.Checked = ((row["Data1"].ToString().Equals("chkIncludeAPBReaders=1")) ? true : false);

                #endregion
                #region Radio - rgrpPeriod

                // Values are read from the text after the first "="; a missing or non-numeric
                // period makes Convert.ToInt32 throw out of this method, since only some fields
                // are wrapped in try blocks.
                selIndex = Convert.ToInt32(row["Data11"].ToString().Substring(row["Data11"].ToString().IndexOf("=") + 1));
                rgrpPeriod.CheckedIndex = selIndex;
                // Stored dates are applied only for the Other period, because the week choices are
                // recomputed by GetDateRange.
                if (selIndex == 2)
                {
                    // Parsed with the invariant culture to match the invariant "MM/dd/yyyy" text
                    // SaveTemplate writes, so templates load the same under any UI culture.
                    dtpDateFrom.DateTime = Convert.ToDateTime(row["Data12"].ToString().Substring(row["Data12"].ToString().IndexOf("=") + 1), CultureInfo.InvariantCulture);
                    dtpDateTo.DateTime = Convert.ToDateTime(row["Data13"].ToString().Substring(row["Data13"].ToString().IndexOf("=") + 1), CultureInfo.InvariantCulture);
                }

                #endregion

                selIndex = 0;
                try
                {
                    // The start-of-week index equals the DayOfWeek number because the combo is
                    // bound to Enum.GetValues, so the fallback 0 selects Sunday when the stored
                    // value is missing or unreadable.
                    selIndex = Convert.ToInt32(row["Data10"].ToString().Substring(row["Data10"].ToString().IndexOf("=") + 1));
                }
                catch (Exception) { }
                cboStartOfWeek.SelectedIndex = selIndex;
                #region Check - chkIncludeReaderDescInReport

                chkIncludeReaderDescInReport.Checked = ((row["Data2"].ToString().Equals("chkIncludeReaderDescInReport=1")) ? true : false);

                #endregion
                #region Text - Report Title
                oucReportStructure.ReportTitle = row["Data3"].ToString().Substring(row["Data3"].ToString().IndexOf("=") + 1);
                #endregion
                #region Check - chkUserAlternetDatabase

                chkUserAlternetDatabase.Checked = (row["Data4"].ToString().Equals("chkUserAlternetDatabase=1") ? true : false);

                #endregion

                #region Combo - cboField

                selIndex = 0;
                try
                {
                    string fieldVal = Telratix.Common.MiscUtils.CheckNull("Data7", row.Row);
                    // A missing or unreadable field index falls back to 0, and negative values are
                    // raised to 0.
                    selIndex = Convert.ToInt32(fieldVal.Substring(fieldVal.IndexOf("=") + 1));

                    if (selIndex < 0)
                        selIndex = 0;
                }
                catch (Exception) { }

                cboField.SelectedIndex = selIndex;
                // The handler is called directly so the value combo is rebound for the restored
                // field even when SelectedIndex did not change and no ValueChanged event fired.
                cboField_ValueChanged(null, null);

                #endregion

                #region Text - txtFieldValue

                // The text is restored after the handler because, for Badge and Facility,
                // SetDataToFieldValueCombo clears txtFieldValue.
                txtFieldValue.Text = row["Data8"].ToString().Substring(row["Data8"].ToString().IndexOf("=") + 1);

                #endregion
                #region ComboEditor - cboFieldValue

                // SaveTemplate stores the combo's display text, so the item is found again by
                // text; FindString returns -1 when nothing matches, which leaves no item selected.
                cboFieldValue.SelectedIndex = cboFieldValue.FindString(Convert.ToString(row["Data9"].ToString().Substring(row["Data9"].ToString().IndexOf("=") + 1)));

                #endregion

                selIndex = 0;
                try
                {
                    string reportSortOrder = Telratix.Common.MiscUtils.CheckNull("Data14", row.Row);
                    selIndex = Convert.ToInt32(reportSortOrder.Substring(reportSortOrder.IndexOf("=") + 1));
                }
                catch (Exception) { }
                // A missing or unreadable sort order falls back to 0, the BadgeNo option.
                rgrpReportSortOrder.CheckedIndex = selIndex;

                #region Combo - cboAlternetServer

                // The server is restored before the config database because changing it raises
                // TextChanged, which rebinds the database combos; the config index then refers to
                // the new server's list.
                selIndex = Convert.ToInt32(row["Data5"].ToString().Substring(row["Data5"].ToString().IndexOf("=") + 1));
                cboAlternetServer.SelectedIndex = selIndex;

                #endregion
                #region Combo - cboAlternetDatabase

                selIndex = Convert.ToInt32(row["Data6"].ToString().Substring(row["Data6"].ToString().IndexOf("=") + 1));
                cboConfigDB.SelectedIndex = selIndex;

                #endregion

                oucReportStructure.ShowReportStructure = (row["Data15"].ToString().Equals("chkShowReportStructure=1") ? true : false);
                oucReportStructure.Is24HourTimeFormat = (row["Data16"].ToString().Equals("Is24HourTimeFormat=1") ? true : false);

                #region Combo - cboAlternetEventDB
                // Templates without a stored event database give -1, which clears the event
                // database selection.
                selIndex = string.IsNullOrEmpty(row["Data17"].ToString()) ? -1 : Convert.ToInt32(row["Data17"].ToString().Substring(row["Data17"].ToString().IndexOf("=") + 1));
                cboEventDB.SelectedIndex = selIndex;


                #endregion
                #region Check Checked List box items

                // The column type tells how the reader list was stored: text is used directly,
                // while a byte array is decoded as ASCII with NUL characters removed.
                if (row.Row.Table.Columns["DevList"].DataType.Equals(typeof(System.String)))
                {
                    // Sql database
                    devList = row["DevList"] as string;
                }
                else
                {
                    // Access database
                    if (!row.Row.IsNull("DevList"))
                    {
                        byte[] bPanelIDReaderIDs = (byte[])row["DevList"];
                        devList = System.Text.Encoding.ASCII.GetString(bPanelIDReaderIDs).Replace("\0", "");

                    }
                }

                // The list holds "panel,reader" pairs separated by semicolons, as written by
                // SaveTemplate.
                char[] delimiters = new char[] { ';' };
                string[] stringArray = null;
                if (!String.IsNullOrEmpty(devList))
                {
                    stringArray = devList.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                }
                List<int> PanelIDTemplate = new List<int>();
                DataTable dtSelectedPanelIDReaderID = new DataTable();
                dtSelectedPanelIDReaderID.Columns.Add(new DataColumn("PanelID", typeof(int)));
                dtSelectedPanelIDReaderID.Columns.Add(new DataColumn("ReaderID", typeof(int)));
                string tmp = "";
                if (stringArray != null)
                {
                    for (int i = 0; i < stringArray.Length; i++)
                    {
                        tmp = stringArray[i];
                        selIndex = stringArray[i].IndexOf(",");
                        // Entries ending in ",0" go to PanelIDTemplate instead of the pair table:
                        // "5,0" adds panel 5, while "5,2" adds the pair (5, 2), and "5,10" ends in
                        // "10" and is also a pair.
                        if (tmp.Substring(tmp.Length - 2).Equals(",0"))
                            PanelIDTemplate.Add(Convert.ToInt32(tmp.Substring(0, selIndex)));
                        else
                            dtSelectedPanelIDReaderID.Rows.Add(tmp.Substring(0, selIndex), tmp.Substring((selIndex + 1)));
                    }
                }

                int p, r;
                // Every list item is explicitly checked or unchecked, so checks from the previous
                // state never survive loading a template.
                for (int ulvItem = 0; ulvItem < lstReaders.Items.Count; ulvItem++)
                {
                    tmp = (lstReaders.Items[ulvItem] as DataRowView)["PK"].ToString();
                    p = Convert.ToInt32(tmp.Substring(0, tmp.IndexOf("-")));
                    r = Convert.ToInt32(tmp.Substring(tmp.IndexOf("-") + 1));
                    // An item is checked only when its exact panel and reader pair was saved.
                    if (dtSelectedPanelIDReaderID.Select("PanelID =" + p + " AND ReaderID =" + r).Length > 0)
                        lstReaders.SetItemChecked(ulvItem, true);
                    else
                        lstReaders.SetItemChecked(ulvItem, false);

                    #endregion
                }
            }
        }

        /// <summary>
        /// Method to save or Update Template after save button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            string sTemplateName = "";
            if (!txtNewTemplateName.Text.Trim().Equals(""))
                sTemplateName = txtNewTemplateName.Text.Trim();

            // A blank or whitespace-only name stops the save and returns focus to the name box.
            if (sTemplateName.Equals(""))
            {
                MessageBox.Show(LanguageLoader.GetText("TimeAndAttendance_AtfirstGiveNameofyourtemplatepls"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtNewTemplateName.Focus(); return;
            }
            // Names are matched exactly with quotes doubled; an existing match is overwritten only
            // after the user confirms, otherwise a new row is created that is not yet in the
            // table.
            DataRow[] rows = _dsStaticData.Tables["Templates"].Select("Name = '" + sTemplateName.Replace("'", "''") + "'");
            DataRow dr = null;

            if (rows.Length > 0)
            {
                if (DialogResult.No == MessageBox.Show(LanguageLoader.GetText("TimeAndAttendance_Areyousurewantoupdatethistemplate"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return;
                dr = rows[0];
            }
            else
            {
                dr = _dsStaticData.Tables["Templates"].NewRow();
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                // SaveTemplate returns the stored row, or null when UpdateTemplate gives none
                // back, which leads to the failure message.
                dr = SaveTemplate(dr);

                if (dr != null)
                {
                    // Only new rows are added to the table, since an updated row is already in it;
                    // the bound retrieve combo then lists the new template.
                    if (rows.Length == 0)
                        _dsStaticData.Tables["Templates"].Rows.Add(dr);
                    MessageBox.Show(LanguageLoader.GetText("Report_Events_Templateissaved"), LanguageLoader.GetText("String_Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(LanguageLoader.GetText("Report_Events_Failedtosavetemplate"), LanguageLoader.GetText("Report_Events_Failure"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The name box is cleared after a normal save or a reported failure, but not when
                // an exception is shown.
                txtNewTemplateName.Text = "";
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Method to Save Template
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private DataRow SaveTemplate(DataRow dr)
        {
            // Each checked reader adds "col0,col1;" from its list row, so two readers give text
            // such as "12,3;12,4;".
            string ReaderList = "";
            DataRowView row = null;
            for (int ulvItem = 0; ulvItem < lstReaders.Items.Count; ulvItem++)
            {
                if (lstReaders.GetItemChecked(ulvItem))
                {
                    row = lstReaders.Items[ulvItem] as DataRowView;
                    ReaderList = ReaderList + row[0].ToString() + "," + row[1].ToString() + ";";
                }
            }
            // The order of the string array fixes which DataN column each value is read back from
            // in SetControlStateFromTemplate, so inserting an entry in the middle would shift
            // every later value. The value combo is stored by display text, and only when it is
            // visible with a selection.
            return UpdateTemplate(
                txtNewTemplateName.Text.Trim(),
                2,
                0,
                0,
                "",
                ReaderList,
                dr,
                new string[] {
                "chkIncludeAPBReaders=" + (chkIncludeAPBReaders.Checked ? "1" : "0"),
                "chkIncludeReaderDescInReport=" + (chkIncludeReaderDescInReport.Checked ? "1" : "0"),
                "tbReportTitle=" + oucReportStructure.ReportTitle,
                "chkUserAlternetDatabase=" + (chkUserAlternetDatabase.Checked ? "1" : "0"),

                "cboAlternetServer=" + cboAlternetServer.SelectedIndex.ToString(),
                "cboAlternetDatabase=" + cboConfigDB.SelectedIndex.ToString(),
                "cboField=" + cboField.SelectedIndex.ToString(),
                "txtFieldValue=" + txtFieldValue.Text,
                "cboFieldValue=" + (cboFieldValue.Visible && cboFieldValue.SelectedItem != null ? cboFieldValue.SelectedItem.DisplayText : ""),

                "cboStartOfWeek=" + cboStartOfWeek.SelectedIndex.ToString(),
                "rgrpPeriod=" + rgrpPeriod.CheckedIndex.ToString(),
                "dtpDateFrom=" + dtpDateFrom.DateTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                "dtpDateTo=" + dtpDateTo.DateTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                "rgrpReportSortOrder=" + rgrpReportSortOrder.CheckedIndex.ToString(),
                "chkShowReportStructure=" + (oucReportStructure.ShowReportStructure ? "1" : "0"),
                "Is24HourTimeFormat=" + (oucReportStructure.Is24HourTimeFormat ? "1" : "0"),
                "cboAlternetEventDB=" + cboEventDB.SelectedIndex.ToString()
                }
            );
        }

        /// <summary>
        /// Method to Delete Template from database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteTemplate_Click(object sender, EventArgs e)
        {
            // Deleting requires a selected template; otherwise only a message is shown.
            if (cboRetriveTemplate.SelectedRow == null)
            {
                MessageBox.Show(LanguageLoader.GetText("Report_Events_Selectatemplate"));
                return;
            }
            Cursor = Cursors.WaitCursor;
            // The selected grid row's index is also used as the row position in the Templates
            // table, and a failing removal is ignored.
            int idx = cboRetriveTemplate.SelectedRow.Index;
            DeleteTemplate(cboRetriveTemplate.SelectedRow.Cells["Name"].Value.ToString(), TemplateType.TimeAttendance);
            if (idx > -1)
            {
                try
                {
                    _dsStaticData.Tables["Templates"].Rows.RemoveAt(idx);
                }
                catch { }

                // cboRetriveTemplate_ValueChanged ignores a cleared selection, so clearing it here
                // does not reload any template.
                cboRetriveTemplate.SelectedRow = null;
                cboRetriveTemplate.Text = "";
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Method to Get Template when template is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboRetriveTemplate_ValueChanged(object sender, EventArgs e)
        {
            if (cboRetriveTemplate.SelectedRow == null)
                return;
            SetControlStateFromTemplate(cboRetriveTemplate.SelectedRow.Cells["Name"].Value.ToString());
        }


        /// <summary>
        /// Method to display message regarding Template to user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show(LanguageLoader.GetText("TimeAndAttendance_HelpMessage"), "Template Help", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion


        #endregion

        /// <summary>
        /// set default state of UI control while the UI Load for first time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeAndAttendanceParameter_Load(object sender, EventArgs e)
        {
            // Set the control default state
            cboField.SelectedIndex = 0;
            // Both dates start as today; they only take effect for the Other period.
            dtpDateFrom.DateTime = DateTime.Now.Date;
            dtpDateTo.DateTime = DateTime.Now.Date;
            cboStartOfWeek.SelectedIndex = 2; //TUESDAY
            cboRetriveTemplate.SelectedRow = null;
            cboAlternetServer.SelectedIndex = -1;
            cboConfigDB.SelectedIndex = -1;
            // Last Week is the default period, so the manual date range is not used until Other is
            // chosen; BadgeNo is the default sort.
            rgrpPeriod.CheckedIndex = 1;
            rgrpReportSortOrder.CheckedIndex = 0;
            ApplySecurity(oucReportStructure);
        }

        /// <summary>
        /// Method to adjust report data times to the selected time format
        /// </summary>
        /// <param name="ds"></param>
        private void DoSetTimeFormat(DataSet ds)
        {
            // Nothing is adjusted when there are no rows; otherwise each row of the first table is
            // shifted in place.
            if (ds != null && ds.Tables.Count > 0 &&
                ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SetTimeFormat(dr);
                }
            }
        }

        /// <summary>
        /// method to set time format fo report
        /// </summary>
        /// <param name="dr"></param>
        private void SetTimeFormat(DataRow dr)
        {
            // Shifts EDate, ArrivedDt and LeavedDt by a number of minutes chosen by timeFormat:
            // ReportTime uses GetUTCOffset for every row, Local uses the row's own UTCOffSet, and
            // any other value leaves the times unchanged. Example: an offset of 120 turns an 08:00
            // arrival into 10:00.
            int offset = CheckIntNull("UTCOffSet", dr);
            // EDate is parsed with the current thread culture's date format; null arrival or
            // departure values are left as they are.
            DateTime date = Convert.ToDateTime(dr["EDate"], Thread.CurrentThread.CurrentCulture.DateTimeFormat);
            switch (timeFormat)
            {
                case TimeZone.TimeFormat.ReportTime: //ReportTime
                    dr["EDate"] = date.AddMinutes(GetUTCOffset);
                    if (dr["ArrivedDt"] != System.DBNull.Value)
                        dr["ArrivedDt"] = Convert.ToDateTime(dr["ArrivedDt"]).AddMinutes(GetUTCOffset);
                    if (dr["LeavedDt"] != System.DBNull.Value)
                        dr["LeavedDt"] = Convert.ToDateTime(dr["LeavedDt"]).AddMinutes(GetUTCOffset);
                    break;
                case TimeZone.TimeFormat.Local: //LocalTime
                    dr["EDate"] = date.AddMinutes(offset);
                    if (dr["ArrivedDt"] != System.DBNull.Value)
                        dr["ArrivedDt"] = Convert.ToDateTime(dr["ArrivedDt"]).AddMinutes(offset);
                    if (dr["LeavedDt"] != System.DBNull.Value)
                        dr["LeavedDt"] = Convert.ToDateTime(dr["LeavedDt"]).AddMinutes(offset);
                    break;
            }
        }

        /// <summary>
        /// Method to Set Data to All Selection Criteria
        /// </summary>
        private void SetParameterDataToControl()
        {
            // The data is loaded once per form and the binders after it only read from it;
            // SetDataToAlternetDatabaseCombo binds nothing yet unless a server is already
            // selected.
            _dsStaticData = GetTimeAndAttendanceParameterData(@"TimeAndAttendance");
            SetDataToReaderListBox();
            SetDataToFieldCombo();
            SetDataToStartOfWeekCombo();
            SetDataToRetriveTemplateCombo();
            SetDataToAlternetServerCombo();
            SetDataToAlternetDatabaseCombo();
        }

        /// <summary>
        /// Method to Get Data To Reader List Box
        /// </summary>
        private void SetDataToReaderListBox()
        {
            DataView dvReaders = new DataView(_dsStaticData.Tables["Readers"]);
            if (!chkIncludeAPBReaders.Checked)
            {
                // Without APB readers the list shows readers whose APBType is not 0 or 1 and whose
                // TAAPBType is positive; with them it shows APBType 0 or 1 with TAAPBType 0, or
                // APBType 2 with a positive TAAPBType. The second list is not a superset: a reader
                // with APBType 3 and TAAPBType 1 appears only in the first.
                dvReaders.RowFilter = "APBType NOT IN(0,1) and TAAPBType>0";
            }
            else
            {
                dvReaders.RowFilter = "(APBType IN(0,1) and TAAPBType=0) OR (APBType IN(2) and TAAPBType>0)";
            }
            lstReaders.DataSource = dvReaders;
            lstReaders.DisplayMember = "Description";
            // PK is the "panel-reader" key that GetReadersTable and template loading split on the
            // hyphen.
            lstReaders.ValueMember = "PK";
        }

        /// <summary>
        /// Method to Get Data To Field Combo
        /// </summary>
        private void SetDataToFieldCombo()
        {
            DataTable dtFields = _dsStaticData.Tables["CustomFields"];

            #region Change Combo Text to UI Language

            // Entries are translated by their Sequence key, except the All entry with key "0".
            LanguageHelper.SetLookupDisplayMember(ref dtFields, "Sequence", "Value", "0"); // don't translate 'All' in value list
            #endregion

            cboField.DataSource = dtFields.DefaultView;
            cboField.DisplayMember = "Value";
            // The Sequence value becomes cboField's DataValue, which cboField_ValueChanged and
            // GetCustomFieldWithValue read as the field number.
            cboField.ValueMember = "Sequence";
        }

        /// <summary>
        /// method to set Data To Start of Week Combo
        /// </summary>
        private void SetDataToStartOfWeekCombo()
        {
            // Enum.GetValues lists Sunday to Saturday, so a combo index equals the DayOfWeek
            // number; templates and the default set at load rely on that.
            cboStartOfWeek.DataSource = Enum.GetValues(typeof(DayOfWeek));
        }

        /// <summary>
        /// Template selection list
        /// </summary>
        private void SetDataToRetriveTemplateCombo()
        {
            // Bound to the table itself, so rows added or removed by the template buttons appear
            // in the list; every column except Name is hidden.
            cboRetriveTemplate.DataSource = _dsStaticData.Tables["Templates"];
            cboRetriveTemplate.DisplayMember = "Name";

            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in cboRetriveTemplate.DisplayLayout.Bands[0].Columns)
            {
                col.Hidden = true;
            }
            cboRetriveTemplate.DisplayLayout.Bands[0].Columns["Name"].Hidden = false;
            cboRetriveTemplate.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
        }

        /// <summary>
        /// method to Set Data To Alternet Server Combo
        /// </summary>
        private void SetDataToAlternetServerCombo()
        {
            DataTable dtServer = _dsStaticData.Tables["AlternetDataSource"];
            DataView dvSvr = new DataView(dtServer);
            // ToTable with the distinct flag lists each server once, however many databases it
            // has.
            dtServer = dvSvr.ToTable(true, new string[] { "ServerName" });
            cboAlternetServer.DataSource = dtServer.DefaultView;
            cboAlternetServer.DisplayMember = "ServerName";
        }

        /// <summary>
        /// method to Set Data To Alternet Database Combo
        /// </summary>
        private void SetDataToAlternetDatabaseCombo()
        {
            // With no server selected the database combos keep their current data source.
            if (cboAlternetServer.SelectedItem == null) return;

            DataView dv = new DataView(_dsStaticData.Tables["AlternetDataSource"]);
            // One server's rows are split by DatabaseType: 0 fills the config database combo and 1
            // the event database combo.
            dv.RowFilter = "ServerName='" + cboAlternetServer.SelectedItem.DisplayText + "' AND DatabaseType = 0";
            cboConfigDB.DataSource = dv;
            cboConfigDB.DisplayMember = "DatabaseName";

            dv = new DataView(_dsStaticData.Tables["AlternetDataSource"]);
            dv.RowFilter = "ServerName='" + cboAlternetServer.SelectedItem.DisplayText + "' AND DatabaseType = 1";
            cboEventDB.DataSource = dv;
            cboEventDB.DisplayMember = "DatabaseName";

        }
        /// <summary>
        /// method to Set Data To Field Value Combo
        /// </summary>
        /// <param name="sequence"></param>
        private void SetDataToFieldValueCombo(int sequence)
        {
            // Binds the value combo, or swaps in the text box, for a field sequence: 1 companies,
            // 2 locations, 3 departments, 4 supervisors, 7 badges and 8 the list of user fields; 0
            // hides all value controls and 5 and 6 use typed text. Any other sequence binds the
            // table named "UserFields" plus the sequence.
            string UserFieldDisplayMember = null;
            int selectedItem = 0;

            switch (sequence)
            {
                case 3:
                    cboFieldValue.DataSource = _dsStaticData.Tables["Departments"].DefaultView;
                    cboFieldValue.DisplayMember = "DepartmentName";
                    cboFieldValue.ValueMember = "DeptID";
                    break;
                case 1:
                    cboFieldValue.DataSource = _dsStaticData.Tables["Companies"].DefaultView;
                    cboFieldValue.DisplayMember = "CompanyName";
                    cboFieldValue.ValueMember = "CompanyID";
                    break;
                case 2:
                    cboFieldValue.DataSource = _dsStaticData.Tables["Locations"].DefaultView;
                    cboFieldValue.DisplayMember = "Location";
                    cboFieldValue.ValueMember = "LocationID";
                    break;
                case 4:
                    cboFieldValue.DataSource = _dsStaticData.Tables["Supervisors"].DefaultView;
                    cboFieldValue.DisplayMember = "FullName"; // to be display in the textbox
                    cboFieldValue.ValueMember = "ValueMember"; // to be saved as template, core value is PersonID='1000'
                    break;
                case 7: // Badges Activation / Expiration
                    cboFieldValue.DataSource = _dsStaticData.Tables["Badges"].DefaultView;
                    cboFieldValue.DisplayMember = "FullName";
                    cboFieldValue.ValueMember = "FullName";
                    break;
                case 0: // All
                    cboFieldValue.Visible = false;
                    txtFieldValue.Visible = false;
                    lblFieldValue.Visible = false;
                    break;
                case 5: // Badge
                case 6: //Facility
                    cboFieldValue.Visible = false;
                    txtFieldValue.Text = string.Empty;
                    txtFieldValue.Visible = true;
                    lblFieldValue.Visible = true;
                    break;
                case 8: // User Code - Fields
                    DataTable dtUserFields = _dsStaticData.Tables["UserFields"];
                    if (dtUserFields != null && dtUserFields.Rows.Count > 0)
                    {
                        // Sorting is applied to the default view only when there are rows, and
                        // ToTable then takes a sorted snapshot for the combo.
                        dtUserFields.DefaultView.Sort = "UserFieldName ASC";
                    }
                    cboFieldValue.DataSource = dtUserFields.DefaultView.ToTable();
                    cboFieldValue.DisplayMember = "UserFieldName";
                    cboFieldValue.ValueMember = "UserFieldID";
                    break;
                default:
                    // Numbered user fields map the sequence to a column: sequence 9 binds table
                    // UserFields9 and displays column UserField2.
                    selectedItem = sequence - 7;
                    UserFieldDisplayMember = "UserField" + selectedItem.ToString();
                    cboFieldValue.DataSource = _dsStaticData.Tables["UserFields" + sequence.ToString()];
                    cboFieldValue.DisplayMember = UserFieldDisplayMember;
                    break;
            }
        }

        protected override string SecurityScreenName
        {
            get { return "Report Time And Attendance"; }
        }

        protected override int ScreenDeviceType
        {
            get { return 2; }
        }

        /// <summary>
        /// Returns a copy of dt holding only the columns whose lower-cased name is in colnames, so
        /// colnames must be lower case; "PeriodTotal" survives because it lowers to "periodtotal".
        /// Columns keep the source order, not the order of colnames. On any error the original
        /// table is returned unchanged and the error is written to the console.
        /// </summary>
        private DataTable CreateNewTableFromSpecifiedFields(DataTable dt, string[] colnames)
        {
            try
            {
                // method to create new DataTable contain specified columns
                // create clone of table with same structure 
                DataTable dtCloned = dt.Clone();

                // remove specified columns (names)
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (!colnames.Contains(dt.Columns[i].ColumnName.ToLower()))
                    {
                        dtCloned.Columns.Remove(dt.Columns[i].ColumnName);
                    }
                }

                // new copied table
                dtCloned.Merge(dt, false, MissingSchemaAction.Ignore);
                return dtCloned;
            }
            catch (Exception ex)
            {
                Console.Write("ex.message : {0} | ex.StackTrace: {1}", ex.Message, ex.StackTrace);
            }
            // return supplied table with no changes
            return dt;
        }

        protected override void Export2Excel(string output_xls)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Keys are the lower-case names of the exported columns and values their localized
                // headers; CreateNewTableFromSpecifiedFields keeps only these columns.
                Dictionary<string, string> dccols = new Dictionary<string, string> {

                    {"fullname", LanguageLoader.GetText("String_Name")},
                    {"arriveddt1", LanguageLoader.GetText("TimeAndAttendance_Arrive")},
                    {"arrivedreader", LanguageLoader.GetText("TimeAndAttendance_ArriveReader")},
                    {"leaveddt1", LanguageLoader.GetText("TimeAndAttendance_Leave")},
                    {"leavedreader", LanguageLoader.GetText("TimeAndAttendance_LeaveReader")},
                    {"dayofweek", LanguageLoader.GetText("String_Day")},
                    {"dailytotal", LanguageLoader.GetText("String_DailyTotal")},
                    {"weeklytotal", LanguageLoader.GetText("String_WeekTotal")},
                    {"hours", LanguageLoader.GetText("String_Hours")},
                    {"periodtotal", LanguageLoader.GetText("TimeAndAttendance_PeriodTotal")}
                
                };


                // Helper columns are added only when missing, so a repeated export on the same
                // data set reuses them; the SetOrdinal calls fix where the new text columns sit
                // among the existing ones.
                if (oBaseReportSet != null && oBaseReportSet.Tables.Count > 0)
                {
                    DataColumn dccol = null;
                    if (!oBaseReportSet.Tables[0].Columns.Contains("dayofweek"))
                    {
                        dccol = new DataColumn("dayofweek", typeof(string));
                        oBaseReportSet.Tables[0].Columns.Add(dccol);
                        dccol.SetOrdinal(3);  
                    }

                    if (!oBaseReportSet.Tables[0].Columns.Contains("arriveddt1"))
                    {
                        dccol = new DataColumn("arriveddt1", typeof(string));
                        oBaseReportSet.Tables[0].Columns.Add(dccol);
                        dccol.SetOrdinal(5);
                    }
                    
                    if (!oBaseReportSet.Tables[0].Columns.Contains("leaveddt1"))
                    {
                        dccol = new DataColumn("leaveddt1", typeof(string));
                        oBaseReportSet.Tables[0].Columns.Add(dccol);
                        dccol.SetOrdinal(8);
                    }

                    if (!oBaseReportSet.Tables[0].Columns.Contains("tsHours"))
                    {
                        // tsHours keeps each duration as a TimeSpan so SetDailyTotal can sum it;
                        // it is not in the export list.
                        dccol = new DataColumn("tsHours", typeof(TimeSpan));
                        oBaseReportSet.Tables[0].Columns.Add(dccol);                        
                    }
                    
                    if(!oBaseReportSet.Tables[0].Columns.Contains("hours"))
                    {
                        dccol = new DataColumn("hours", typeof(string));
                        oBaseReportSet.Tables[0].Columns.Add(dccol);                        
                    }
                    
                    if (!oBaseReportSet.Tables[0].Columns.Contains("dailytotal"))
                    {
                        dccol = new DataColumn("dailytotal", typeof(string));
                        oBaseReportSet.Tables[0].Columns.Add(dccol);                     
                    }
                    
                    if (!oBaseReportSet.Tables[0].Columns.Contains("weeklytotal"))
                    {
                        dccol = new DataColumn("weeklytotal", typeof(string));
                        oBaseReportSet.Tables[0].Columns.Add(dccol);                        
                    }
                    
                    if (!oBaseReportSet.Tables[0].Columns.Contains("PeriodTotal"))
                    {
                        dccol = new DataColumn("PeriodTotal", typeof(string));
                        oBaseReportSet.Tables[0].Columns.Add(dccol);
                        dccol.SetOrdinal(16);
                    }
                    // 24-hour output uses "HH:mm:ss"; otherwise "hh:mm tt" with no seconds.
                    string strTimeFormat = @"HH:mm:ss";
                    if (!oucReportStructure.Is24HourTimeFormat)
                    {
                        strTimeFormat = @"hh:mm";
                        strTimeFormat += @" tt";
                    }
        
                    string strBadgeHolder = string.Empty;
                    int weeknumber = 0;
                    DayOfWeek selectedStartOfWeek = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), cboStartOfWeek.SelectedItem.DataValue.ToString());

                    // The holder name is blanked on consecutive rows of the same holder in the
                    // same week number, so it appears once per group. Example: rows for A in week
                    // 10, A in week 10 and A in week 11 give "A", "", "A". A row without an
                    // arrival resets the comparison.
                    foreach (DataRow dr in oBaseReportSet.Tables[0].Rows)
                    {
                        if (!dr.IsNull("ArrivedDt"))
                        {
                            Week week = new Week(Convert.ToDateTime(dr["ArrivedDt"]), selectedStartOfWeek);
                            if (week.WeekNumber == weeknumber && strBadgeHolder == dr["FullName"].ToString())
                            {
                                strBadgeHolder = dr["FullName"].ToString();
                                dr["FullName"] = "";
                            }
                            else
                            {
                                strBadgeHolder = dr["FullName"].ToString();
                            }
                            weeknumber = week.WeekNumber;
                        }
                        else
                        {
                            weeknumber = 0;
                            strBadgeHolder = string.Empty;
                        }

                        // dtArriveddt is used for hours only when both arrival and departure are
                        // present, so its initial MaxValue never reaches the output.
                        DateTime dtArriveddt = DateTime.MaxValue;

                        if (!dr.IsNull("arriveddt"))
                        {
                            dtArriveddt = Convert.ToDateTime(dr["arriveddt"]);
                            // "ddd" gives the abbreviated day name in the current culture.
                            dr["dayofweek"] = Convert.ToDateTime(dr["arriveddt"]).ToString("ddd");
                            dr["arriveddt1"] = dtArriveddt.ToString(LanguageHelper.GLOBAL_FORMAT_DATE + " " + strTimeFormat);
                        }

                        if (!dr.IsNull("leaveddt"))
                        {
                            dr["leaveddt1"] = Convert.ToDateTime(dr["leaveddt"]).ToString(LanguageHelper.GLOBAL_FORMAT_DATE + " " + strTimeFormat);
                        }

                        // Rows missing an arrival or a departure export "0:00:00" hours.
                        dr["hours"] = "0:00:00";

                        if (!dr.IsNull("arriveddt") && !dr.IsNull("leaveddt"))
                        {
                            DateTime LeaveDate = Convert.ToDateTime(dr["leaveddt"]);
                            // Both times are cut to whole minutes before subtracting, so seconds
                            // never count: arriving at 08:59:50 and leaving at 17:00:10 gives
                            // 08:01:00.
                            LeaveDate = LeaveDate.AddTicks(-(LeaveDate.Ticks % TimeSpan.TicksPerMinute));
                            dtArriveddt = dtArriveddt.AddTicks(-(dtArriveddt.Ticks % TimeSpan.TicksPerMinute));
                            
                            TimeSpan hours = LeaveDate.Subtract(dtArriveddt);
                            dr["tsHours"] = hours;
                            dr["hours"] = hours.ToString(@"hh\:mm\:ss");
                        }
                    }

                    // Order matters: SetDailyTotal sums tsHours, which the loop has just filled,
                    // and SetWeeklyTotal sums the dailytotal texts that SetDailyTotal writes.
                    SetDailyTotal();
                    SetWeeklyTotal();
                }

                DataTable exportedTable = oBaseReportSet.Tables[0];
                string[] cols2Exported = dccols.Keys.ToArray();
                exportedTable = CreateNewTableFromSpecifiedFields(exportedTable, cols2Exported);

                SaveReportDataToExcel(exportedTable, output_xls, dccols);
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Sums tsHours per badge and calendar day of arrival and writes the total as hh:mm:ss only
        /// on that day's row with the latest arrival. Example: badge 100 with 4:00 from an 08:00
        /// arrival and 3:30 from a 13:00 arrival gets "07:30:00" on the 13:00 row. Rows without an
        /// arrival or a duration are left out, since a DBNull value prints as an empty string.
        /// </summary>
        private void SetDailyTotal()
        {
            try
            {
                var query1 = from row in oBaseReportSet.Tables[0].AsEnumerable()
                             where (row["ArrivedDt"] != null && row["ArrivedDt"].ToString() != "" &&
                             row["tsHours"] != null && row["tsHours"].ToString() != "")
                             select row;

                 var query = from row in query1
                            group row by new { badge = row.Field<string>("Badge"), arriveddtY = row.Field<DateTime>("ArrivedDt").Year, arriveddtM = row.Field<DateTime>("ArrivedDt").Month, arriveddtD = row.Field<DateTime>("ArrivedDt").Day } 
                            into g 
                            select new 
                            { 
                                badge = g.Key.badge, 
                                arriveddtY = g.Key.arriveddtY, 
                                arriveddtM = g.Key.arriveddtM, 
                                arriveddtD = g.Key.arriveddtD,  
                                arraiveddt_max = g.Select(m=>m.Field<DateTime>("ArrivedDt")).Max(), 
                                sumHours = TimeSpan.FromTicks(g.Sum(sm=>sm.Field<TimeSpan>("tsHours").Ticks)) 
                            };

                if ( query != null )
                {                    
                    foreach (var rec in query)
                    {
                        // query1 is evaluated again for each group, and if two rows share the
                        // latest arrival only the first one gets the total.
                        var r = from row in query1
                                where row.Field<string>("Badge") == rec.badge &&
                                row.Field<DateTime>("ArrivedDt") == rec.arraiveddt_max
                                select row;

                        if (r != null && r.Count() > 0)
                        {
                            r.First()["dailytotal"] = rec.sumHours.ToString(@"hh\:mm\:ss");                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Walks the rows in table order and compares each with the previous one by week number and
        /// badge. timespan runs the total for consecutive rows of one badge in one week and ends up
        /// in weeklytotal on the last such row; timespanOne runs across all badges of consecutive
        /// rows in the same week and ends up in periodtotal on that week's last row. Earlier rows
        /// of a run have their value cleared.
        /// </summary>
        private void SetWeeklyTotal()
        {
            try
            {
                TimeSpan timespan = new TimeSpan();
                TimeSpan timespanOne = new TimeSpan();

                Week weeknew = null;
                Week weekold = null;

                DayOfWeek selectedStartOfWeek = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), cboStartOfWeek.SelectedItem.DataValue.ToString());

                for (int i = 0; i < oBaseReportSet.Tables[0].Rows.Count; i++)
                {
                    DataRow rownew = oBaseReportSet.Tables[0].Rows[i];

                    if (rownew["ArrivedDt"] != null && rownew["ArrivedDt"].ToString() != "")
                        weeknew = new Week(Convert.ToDateTime(rownew["ArrivedDt"]), selectedStartOfWeek);


                    DataRow rowold = null;
                    if (i > 0)
                    {
                        rowold = oBaseReportSet.Tables[0].Rows[i - 1];

                        if (rowold["ArrivedDt"] != null && rowold["ArrivedDt"].ToString() != "")
                            weekold = new Week(Convert.ToDateTime(rowold["ArrivedDt"]), selectedStartOfWeek);
                    }

                    // When either week is unknown, as on the first row, the row is treated as
                    // starting a new run.
                    if (weeknew == null || weekold == null)
                        rowold = null;
                    if ( rowold != null && weeknew.WeekNumber == weekold.WeekNumber && rownew["Badge"].ToString() != rowold["Badge"].ToString())
                        timespan = new TimeSpan();

                    if (rowold != null && weeknew.WeekNumber != weekold.WeekNumber && rownew["Badge"].ToString() == rowold["Badge"].ToString())
                        timespan = new TimeSpan();

                    if (rowold != null && weeknew.WeekNumber != weekold.WeekNumber)
                        timespanOne = new TimeSpan();

                    // Example: badge 100 in week 10 with daily 07:30, badge 100 in week 10 with
                    // 08:00, then badge 200 in week 10 with 06:00. weeklytotal ends as "",
                    // "15:30:00", "06:00:00" and periodtotal as "", "", "21:30:00".
                    if ( rowold != null && weeknew.WeekNumber == weekold.WeekNumber && rownew["Badge"].ToString() == rowold["Badge"].ToString() )
                    {
                        if (rownew["dailytotal"] != null && rownew["dailytotal"].ToString() != "")
                            timespan = timespan.Add(TimeSpan.Parse(rownew["dailytotal"].ToString()));
                    }
                    else
                    {
                        if (rownew["dailytotal"] != null && rownew["dailytotal"].ToString() != "")
                            timespan = TimeSpan.Parse(rownew["dailytotal"].ToString());
                    }

                    if (rownew["dailytotal"] != null && rownew["dailytotal"].ToString() != "")
                    {
                        if (rowold != null && weeknew.WeekNumber == weekold.WeekNumber)
                        {
                            timespanOne = timespanOne.Add(TimeSpan.Parse(rownew["dailytotal"].ToString()));
                        }
                        else
                        {
                            timespanOne = TimeSpan.Parse(rownew["dailytotal"].ToString());
                        }
                    }


                    // A zero total is not written, so the row keeps any earlier value or stays
                    // empty.
                    if (timespan.ToString() != @"00:00:00")
                    {
                        // Hours are written as a whole-hour count rather than a day part, so 41.5
                        // hours shows as "41:30:00".
                        rownew["weeklytotal"] = ((int)timespan.TotalHours).ToString("00") + timespan.ToString(@"\:mm\:ss");
                    }

                    if (rowold != null && weeknew.WeekNumber == weekold.WeekNumber && rownew["Badge"].ToString() == rowold["Badge"].ToString())
                    {                        
                        rowold["weeklytotal"] = "";
                    }

                    rownew["periodtotal"] = ((int)timespanOne.TotalHours).ToString("00") + timespanOne.ToString(@"\:mm\:ss");

                    if (rowold != null && weeknew.WeekNumber == weekold.WeekNumber)
                    {                        
                        rowold["periodtotal"] = "";
                    }
                }                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
