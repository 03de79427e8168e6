/*
 * Provides a Windows Forms parameter screen where the user picks one of two system-settings
 * reports, then builds, localizes and either previews or prints the matching Crystal Reports
 * document. ProcessReport copies the title, structure and time-format choices from the embedded
 * report-structure control, fetches a DataSet for the local computer name, translates chosen
 * columns and creates a fresh part-one or part-two report with its labels filled in. PrepareReport
 * and PrintReport, overrides of the base screen, both call ProcessReport first and go on only when
 * the first table has rows. The oSet and rptClass fields carry the result of that call to both
 * callers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Reports.SystemSettings.CrystalTemplate;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace VelriRex.Reports
{
    /// <summary>
    /// Summary description for SystemSettingsParameter.
    /// </summary>
    public class SystemSettingsParameter : BaseReportScreen
    {
        #region "Variable"

        /// <summary>
        /// DataSet from the most recent ProcessReport run; set to null when that run throws, and
        /// read by PrintReport and PrepareReport right after the call.
        /// </summary>
        private DataSet oSet;
        /// <summary>
        /// Group box holding the report choice; its caption is replaced by SetLanguageResource.
        /// </summary>
        private UltraGroupBox gboReport;
        /// <summary>
        /// Two-item choice read by ProcessReport: index 0 selects the system settings report, and
        /// any other index, including -1 when nothing is checked, selects the lockout settings
        /// report.
        /// </summary>
        private UltraOptionSet optSystemSettings;
        /// <summary>
        /// Embedded control whose ReportTitle, ShowReportStructure and Is24HourTimeFormat are
        /// copied into the base screen properties at the start of every ProcessReport run.
        /// </summary>
        private ucReportStructure _ucReportStructure;
        #endregion

        #region "Constructor"

        /// <summary>
        /// InitializeComponent must run first, because SetLanguageResource indexes
        /// optSystemSettings.Items[0] and Items[1], which exist only after the designer code adds
        /// the two items.
        /// </summary>
        public SystemSettingsParameter()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Hides the base screen's partition combo; no code on this screen reads it.
            cboPartition.SharedProps.Visible = false;

            // Setup Data
            SetupData();

            // Set LanguageResource
            SetLanguageResource();

            // Overrides the designer value of true, so the report-structure option starts switched
            // off each time the screen opens.
            _ucReportStructure.ShowReportStructure = false;
        }
        #endregion

        #region "Private Sub:"
        /// <summary>
        /// Set text property of controls to be displayed in selected language
        /// </summary>
        private void SetLanguageResource()
        {
            Text = LanguageLoader.GetText("String_SystemSettingsReport"); 
            gboReport.Text = LanguageLoader.GetText("Report_SystemSettings_ReportSelection"); 
            // Items[0] and Items[1] are the two ValueListItems added in InitializeComponent; with
            // fewer items this indexing throws.
            optSystemSettings.Items[0].DisplayText = LanguageLoader.GetText("String_System_Settings"); 
            optSystemSettings.Items[1].DisplayText = LanguageLoader.GetText("Report_SystemSettings_LockoutSettings"); 
        }

        /// <summary>
        /// Fills the part-one template's text objects by name in sections 0, 1 and 3 with localized
        /// strings. Each name must match a text object in the given section: for any other object
        /// type the as cast yields null and the Text assignment throws NullReferenceException,
        /// which ProcessReport's catch turns into a message box with oSet set to null. The ref
        /// parameter hides the rptClass field of the same name.
        /// </summary>
        private void SetLanguageResource(ref CrystalDecisions.CrystalReports.Engine.ReportDocument rptClass)
        {
            // Passes section indices 1, 3 and 5 with one colour each, all Green here; the part-two
            // overload passes White for section 1 instead.
            SetColor(ref rptClass, new[] { 1, 3, 5 }, new[] { Green, Green, Green });
            //Part One: 
            (rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = 
                LanguageLoader.GetText("String_SystemSettingsReport"); 
            (rptClass.ReportDefinition.Sections[0].ReportObjects["txtPDate"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = 
                LanguageLoader.GetText("String_ReportDate"); 

            //Heading
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtStructure"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = 
                LanguageLoader.GetText("String_ReportStructure"); 
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtBadges"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_Badges"); 
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtAlertsMaps"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_SystemSettings_AlertMaps"); 
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtArchive"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_Archive"); 
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtVideoBadging"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_SystemSettings_VideoBadging"); 
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtEventPrinter"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_SystemSettings_EventPrinter"); 
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtPrinter"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_SystemSettings_Printer"); 
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtRemoteControl"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_SystemSettings_RemoteControl"); 
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtModems"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_Modems"); 
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtMisc"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_SystemSettings_Misc"); 

            //Items
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtStation"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = 
                LanguageLoader.GetText("NodesView_Station"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtHBadges"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_Badges"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtBadgeSize"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_MaxBadgeDigitsatPanel"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtAGPBadge"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_AccessGroupsPerBadge"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtVehicleTag"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_VehicleTag"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtHidePin"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_HidePersonnelPinCode"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtHideSSN"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_HideSSN"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtAPBResetTime"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_APBResetTime"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtEnableAPB"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_EnableAPBAreas"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtEnableCat"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_EnableCategoryCounters"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtReIssueInAlert"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_ShowBadgeReIssueInAlert"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtSetToMultiAPB"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("PanelDownloadView_SettoMultiAPBArea"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtAlertNotification"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_SystemSettings_AlertMaps"); 
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtPrivacySettingsHeader"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                 LanguageLoader.GetText("String_PrivacySettings");
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtPrivacySettings"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_PrivacySettings"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtRequiredSchedule"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_ResponseRequiredSchedule"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtEnableSound"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_EnableSound"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtPlayInterval"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_PlayInterval"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtSoundFile"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_SoundFile"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtHArchive"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_Archive"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtConfigServer"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_ConfigurationServer"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtEventServer"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_EventsServer"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtConfigDB"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_ConfigurationDatabase"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtEventDB"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_EventsDatabase"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtHVideoBadging"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_SystemSettings_VideoBadging"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtBadgingPackage"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_BadgingPackage"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtBadgingPrinter"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_BadgingPrinter"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtHPrinter"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_SystemSettings_Printer"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtHEventPrinter"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_SystemSettings_EventPrinter"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtHRemoteControl"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("Report_SystemSettings_RemoteControl"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtHModem"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_Modems"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtLine1"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("NodesView_TelephoneNoLine1"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtLine2"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("NodesView_TelephoneNoLine2"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtActivityLinking"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_EnableActivityLinking"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtHoliday"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("SystemSettings_EnableHolidayCalendars"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtLastChange"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_LastUpdated"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtTELRATIXServer"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_TELRATIXServer"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtScriptServer"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_ScriptServer"); 
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtEnablePrivacyMode"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                 LanguageLoader.GetText("String_EnablePrivacyMode");
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtDeleteTransactionHistory"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_DeleteTransactionHistory");
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtPrivacyRecordDeletionTimeInDays"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_RecordDeletionTimeInDays");
            (rptClass.ReportDefinition.Sections[3].ReportObjects["txtClearCustomFields"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_ClearCustomFields");
        }
        #endregion

        #region "Protected Sub:"

        private void SetupData()
        {
        }

        /// <summary>
        /// Rebuilds data and report through ProcessReport, then prints only if the first table has
        /// rows, event printing is enabled and a report printer name is set. If any of these checks
        /// fails, the method returns without printing and shows no message.
        /// </summary>
        protected override void PrintReport()
        {
            ProcessReport();

            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                // The first table is bound before the print options are set, so the printed copy
                // uses the data fetched just now.
                rptClass.SetDataSource(oSet.Tables[0]);

                // Use the report printer defined in the settings
                if (ClientData.UseEventPrinting() && !string.IsNullOrEmpty(ClientData.ReportPrinter()))
                {
                    try
                    {
                        // Both parameters are set only on this print path, from values
                        // ProcessReport has just copied or that the base screen holds.
                        rptClass.SetParameterValue("ShowReportStructure",ShowReportStructure);
                        rptClass.SetParameterValue("PrintDateTime", this.PrintDateTime);
                        rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
                        // Arguments mean one copy, collated, with start and end page 0, which
                        // Crystal Reports treats as all pages.
                        rptClass.PrintToPrinter(1, true, 0, 0);
                    }
                    catch (Exception ex)
                    {
                        // Shows the full exception text including the stack trace, whereas
                        // ProcessReport shows only the message.
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Runs ProcessReport and, if rows exist, formats every row's LastChanged value through
        /// FormatDateTimeExt, stores the set in oBaseReportSet and hands set, report document and
        /// title to ShowReport. With no rows or after a failed fetch, nothing is shown.
        /// </summary>
        protected override void PrepareReport()
        {
            ProcessReport();
            if (this.oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                // The guard skips formatting for any result set without a LastChanged column, so
                // FormatDateTimeExt is never called with a missing column name.
                if (oSet.Tables[0].Columns.Contains("LastChanged"))
                {
                    foreach (DataRow dr in oSet.Tables[0].Rows)
                    {
                        this.FormatDateTimeExt(dr, "LastChanged");
                    }
                }
                // Assigned before ShowReport, so the base screen holds the same formatted set that
                // is displayed.
                this.oBaseReportSet = oSet;
                ShowReport(oSet, rptClass, ReportTitle);
            }
        }

        /// <summary>
        /// Shared first step of both PrepareReport and PrintReport: reads the screen choices,
        /// fetches data for the local computer name, translates columns and creates the matching
        /// report document in rptClass.
        /// </summary>
        private void ProcessReport()
        {
            // The finally block restores the default cursor on every exit path: the early returns
            // for missing data, the exception path and normal completion.
            Cursor = Cursors.WaitCursor;

            // Copied on every run, so a title or option changed between a preview and a print is
            // picked up by the next call.
            ReportTitle = _ucReportStructure.ReportTitle;
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;
            //Check Report Selection
            string repComputerName = SystemInformation.ComputerName;
            try
            {
                // Only index 0 takes this branch; every other value falls through to the lockout
                // report.
                if (optSystemSettings.CheckedIndex == 0)
                {
                    oSet = GetDataForSystemSettingsReport(repComputerName);
                    // With no data the method returns before any translation or report creation,
                    // so rptClass keeps whatever document an earlier run created, while oSet holds
                    // the new result.
                    if (!IsDataExist(oSet))
                    {
                        return;
                    }
                    // Each call passes the first table, a group name and a column name;
                    // SetToMultiAPBArea is passed twice, first with String and later with List.
                    LanguageLoader.TranslateTable(oSet.Tables[0], "String", "VehicleTag");
                    LanguageLoader.TranslateTable(oSet.Tables[0], "String", "ShowBadgeReIssueInAlertTransaction");
                    LanguageLoader.TranslateTable(oSet.Tables[0], "String", "SetToMultiAPBArea");
                    LanguageLoader.TranslateTable(oSet.Tables[0], "String", "SoundFileOne");
                    LanguageLoader.TranslateTable(oSet.Tables[0], "String", "SoundFileTwo");
                    LanguageLoader.TranslateTable(oSet.Tables[0], "String", "SoundFileThree");
                    LanguageLoader.TranslateTable(oSet.Tables[0], "String", "SoundFileFour");
                    LanguageLoader.TranslateTable(oSet.Tables[0], "List", "ResponseRequiredSchedule");
                    LanguageLoader.TranslateTable(oSet.Tables[0], "String", "VideoBadgingPackage");
                    LanguageLoader.TranslateTable(oSet.Tables[0], "String", "VideoBadgingPrinter");
                    LanguageLoader.TranslateTable(oSet.Tables[0], "List", "SetToMultiAPBArea");
                    // A new report instance per run means labels and colours are always applied to
                    // an untouched template.
                    rptClass = new SystemSettingsPartOneReport();
                    SetLanguageResource(ref rptClass);
                    // Only the part-one report gets SuppressUTCOffset; the lockout branch does not
                    // call it.
                    SuppressUTCOffset(rptClass);
                }
                else
                {
                    // Same computer name as the first branch, but a different data source and a
                    // single translated column.
                    oSet = GetDataForLockSettingsReport(repComputerName);
                    if (!IsDataExist(oSet))
                    {
                        return;
                    }
                    LanguageLoader.TranslateTable(oSet.Tables[0], "Category", "Category");
                    rptClass = new SystemSettingsPartTwoReport();
                    // Uses the second labelling method, which also touches section 4 of the
                    // template.
                    SetLanguageResource2(ref rptClass);
                }

            }
            catch (Exception ex)
            {
                // Clearing oSet makes the null checks in PrintReport and PrepareReport skip all
                // further work after a failure.
                oSet = null;
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the part-two template's labels in sections 0, 1, 3 and 4. The same rule as in the
        /// first overload applies: every name must be a text object in its section, or the Text
        /// assignment throws.
        /// </summary>
        private void SetLanguageResource2(ref CrystalDecisions.CrystalReports.Engine.ReportDocument rptClass)
        {
            // Section 1 is passed White here, where the part-one overload passes Green for all
            // three sections.
            SetColor(ref rptClass, new[] { 1, 3, 5 }, new[] { White, Green, Green });
            //Part Two: 
            (rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_SystemSettingsReport"); 
            (rptClass.ReportDefinition.Sections[0].ReportObjects["txtPDate"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_ReportDate"); 

            //Heading
            var txtStructure = (rptClass.ReportDefinition.Sections[1].ReportObjects["txtStructure"] as CrystalDecisions.CrystalReports.Engine.TextObject);
            txtStructure.Text = LanguageLoader.GetText("String_ReportStructure");
            // Set after SetColor runs, so this explicit colour is the last one applied to this
            // heading object.
            txtStructure.Color = Green;
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtThLevel"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_Threat_Level");
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtDny1"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("String_Category1") + ", " + LanguageLoader.GetText("String_Category2") + ", " + LanguageLoader.GetText("String_Category3");
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtDny5"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                    ", " + LanguageLoader.GetText("String_Category16");

            //Items
            var txtCat21 = (rptClass.ReportDefinition.Sections[3].ReportObjects["txtCat21"] as CrystalDecisions.CrystalReports.Engine.TextObject);
            txtCat21.Text = LanguageLoader.GetText("String_Threat_Level");
            // Set after SetColor, so White is the last colour applied to this item label.
            txtCat21.Color = White;

            (rptClass.ReportDefinition.Sections[4].ReportObjects["txtLockdownArea"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                    LanguageLoader.GetText("String_LockdownArea");
            (rptClass.ReportDefinition.Sections[4].ReportObjects["txtTypeOfControl"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text =
                LanguageLoader.GetText("ThreatLevelView_AllowDenyAccess");
        }
        /// <summary>
        /// Fixed name this screen reports to the base class's security handling.
        /// </summary>
        protected override string SecurityScreenName
        {
            get { return "Report System Settings"; }
        }
        #endregion

        #region "Private Event:"
        /// <summary>
        /// Applies the screen's security settings to the embedded report-structure control once the
        /// form has loaded.
        /// </summary>
        private void SystemSettingsParameter_Load(object sender, System.EventArgs e)
        {
            this.ApplySecurity(_ucReportStructure);
        }
        /// <summary>
        /// Applies SetTimeFormat to every row of the first table; a null set, a set with no tables
        /// or an empty first table leaves everything unchanged.
        /// </summary>
        private void DoSetTimeFormat(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    this.SetTimeFormat(row);
                }
            }
        }

        /// <summary>
        /// Rewrites LastChanged according to timeFormat. Only ConvertToLocal changes the value:
        /// with LastChanged 10:00 and UTCOffSet 120, the row becomes 12:00. Original and
        /// ConvertToUTC write back the same value, and any other enum value leaves the row
        /// untouched.
        /// </summary>
        private void SetTimeFormat(DataRow dr)
        {
            int offset = this.CheckIntNull("UTCOffSet", dr);
            // Convert.ToDateTime throws InvalidCastException when the cell holds DBNull, so every
            // row passed in needs a LastChanged value.
            DateTime dt = Convert.ToDateTime(dr["LastChanged"]);
            switch (this.timeFormat)
            {
                case TimeFormat.Original:
                    dr["LastChanged"] = dt;
                    break;
                case TimeFormat.ConvertToLocal:
                    // The offset is added as minutes, so a negative offset moves the time earlier.
                    dr["LastChanged"] = dt.AddMinutes(offset);
                    break;
                case TimeFormat.ConvertToUTC:
                    dr["LastChanged"] = dt;
                    break;
            }
        }
        #endregion

        #region "Dispose:"
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base screen
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Windows Form Designer generated code:"

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and the Dispose check
        /// skips it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Builds the report-choice group box and the structure control inside the base screen's
        /// gboBaseReport. Both are docked to the top; the locations agree with that stacking: the
        /// group box at y 6 with height 60, the structure control at y 66. The option set starts
        /// with index 0 checked, and its items carry true and false as data values. Both new
        /// controls get field-security keys, and the Load handler is wired here, so ApplySecurity
        /// runs only after this method has built the controls.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appContentArea = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();

            this.gboReport = new Infragistics.Win.Misc.UltraGroupBox();
            this.optSystemSettings = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this._ucReportStructure = new VelriRex.Reports.ucReportStructure();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboReport)).BeginInit();
            this.gboReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optSystemSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 6;
            this.gboBaseReport.Controls.Add(this._ucReportStructure);
            this.gboBaseReport.Controls.Add(this.gboReport);
            this.gboBaseReport.Size = new System.Drawing.Size(455, 170);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // gboReport
            // 
            appContentArea.TextHAlignAsString = "Center";
            appContentArea.TextVAlignAsString = "Middle";
            this.gboReport.ContentAreaAppearance = appContentArea;
            this.gboReport.Controls.Add(this.optSystemSettings); 
            this.gboReport.Dock = System.Windows.Forms.DockStyle.Top; 
            this.gboReport.Location = new System.Drawing.Point(6, 6); 
            this.gboReport.Name = "gboReport"; 
            this.fieldSecurityComponent.SetSecurityKey(this.gboReport, "Report Selection:"); 
            this.gboReport.Size = new System.Drawing.Size(443, 60); 
            this.gboReport.TabIndex = 1; 
            this.gboReport.Text = "Report Selection:"; 
            // 
            // optSystemSettings
            // 
            this.optSystemSettings.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.optSystemSettings.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.optSystemSettings.CheckedIndex = 0;
            valueListItem1.DataValue = true;
            valueListItem1.DisplayText = "System Settings";
            valueListItem2.DataValue = false;
            valueListItem2.DisplayText = "Lockout Settings";
            this.optSystemSettings.Items.AddRange(new Infragistics.Win.ValueListItem[] { valueListItem1, valueListItem2 });
            this.optSystemSettings.Location = new System.Drawing.Point(8, 21);
            this.optSystemSettings.Name = "optSystemSettings";
            this.optSystemSettings.Size = new System.Drawing.Size(168, 32);
            this.optSystemSettings.TabIndex = 0;
            this.optSystemSettings.Text = "System Settings";
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Dock = System.Windows.Forms.DockStyle.Top;
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(6, 66);
            this._ucReportStructure.Name = "_ucReportStructure";
            this._ucReportStructure.ReportTitle = ""; 
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(443, 94);
            this._ucReportStructure.TabIndex = 2;
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure , "Report Criteria");              
            // 
            // SystemSettingsParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 216);
            this.MinimumSize = new System.Drawing.Size(461, 240);
            this.Name = "SystemSettingsParameter";
            this.ShowInTaskbar = true;
            this.MaximizeBox = false;
            this.Load += new System.EventHandler(this.SystemSettingsParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboReport)).EndInit();
            this.gboReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optSystemSettings)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
