/*
 * Runs an audit trail report. The screen collects a date range, a partition and an optional
 * alternate events database, fetches the audit rows, and renders them through a Crystal template
 * either as a preview or straight to the report printer. The constructor fills the captions and
 * the partition combo. The Load handler fetches the static lookup set that the alternate-source
 * combos and the archived-server check read. Both PrintReport and PrepareReport start by calling
 * ProcessReport, which validates the input, fills oSet, translates the Action column and builds
 * rptClass. The callers then read those two shared fields, so ProcessReport must run before either
 * field is used.
 */
#region Using derectives

using System;
using System.Data;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.Plugin.Common;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

using Telratix.Common;

using Infragistics.Win.UltraWinEditors;

using VelriRex.Reports.AuditTrail.CrystalTemplate;

#endregion

namespace VelriRex.Reports
{
    /// <summary> Audit trail report.</summary>
    public class AuditTrailParameter : BaseReportScreen
    {
        /// <summary>
        /// Holds the data from the most recent ProcessReport run. It is set to null at the start of
        /// every run and stays null when validation fails or the query throws, which is why both
        /// callers test it before use.
        /// </summary>
        private DataSet oSet;
        /// <summary>
        /// Filled in the Load handler. Its "AlternetDataSource" table feeds the server combo, the
        /// database filter and the archived-server check, so those paths need Load to have run
        /// first.
        /// </summary>
        private DataSet _dsStaticData;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// ProcessReport copies this control's title, structure flag and time format into the base
        /// properties on every run, so edits made between runs take effect on the next one.
        /// </summary>
        private ucReportStructure _ucReportStructure;
        private Infragistics.Win.Misc.UltraGroupBox gboReport;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpDateTo;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpDateFrom;
        private Infragistics.Win.Misc.UltraLabel lblTo;
        private Infragistics.Win.Misc.UltraLabel lblFrom;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tcGeneralSetup;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpReportSetup;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpDatabaseSetup;
        private Infragistics.Win.Misc.UltraGroupBox gboAlternet;
        /// <summary>
        /// Bound to a filtered view of databases for the chosen server. ProcessReport reads its
        /// selected display text as the database part of the alternate source.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboEventsDB;
        /// <summary>
        /// Bound to the distinct server names. Changing the selection rebinds cboEventsDB.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboAlternetServer;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox picConnectedToEvent;
        private Infragistics.Win.Misc.UltraLabel lblConnectedToEvent;
        private Infragistics.Win.Misc.UltraLabel lblDatabase;
        private Infragistics.Win.Misc.UltraLabel lblServer;
        private Infragistics.Win.Misc.UltraLabel lblTwo;
        private Infragistics.Win.Misc.UltraLabel lblOne;
        /// <summary>
        /// Its checked state decides which validation branch ProcessReport takes and whether the
        /// alternate group box is visible.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkUserAlternetDatabase;

        /// <summary></summary>
        public AuditTrailParameter()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            #region NWQ

            // Resource loading and the partition lookup need runtime data, so they are skipped in
            // the designer.
            if (!this.DesignMode)
            {
                // This is the overload without arguments, which sets the screen captions. The
                // report overload runs later, once per template built.
                SetLanguageResource();
                // Fills cboPartition. ProcessReport refuses to run while that combo has no
                // selection.
                SetupDevPartition();
            }

            // The report structure option starts unticked on this screen, overriding the designer
            // default.
            _ucReportStructure.ShowReportStructure = false;

            // Initializes the date time editor format
            dtpDateFrom.MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE;
            dtpDateTo.MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE;

            #endregion
        }


        #region NWQ

        /// <summary>
        /// Replaces the fallback captions set in InitializeComponent with texts looked up by
        /// language key. At design time only those fallback captions are shown.
        /// </summary>
        private void SetLanguageResource()
        {
            this.Text = LanguageLoader.GetText("String_Audit_Trail");
            chkUserAlternetDatabase.Text = LanguageLoader.GetText("Report_UseAlternateDatabase");
            lblOne.Text = LanguageLoader.GetText("Report_Events_AlternateDatabase1");
            lblTwo.Text = LanguageLoader.GetText("Report_Events_AlternateDatabase2");
            gboAlternet.Text = LanguageLoader.GetText("TimeAndAttendance_AlternetDataSource");
            lblServer.Text = LanguageLoader.GetText("String_Server");
            lblDatabase.Text = LanguageLoader.GetText("String_EventsDatabase");
            lblConnectedToEvent.Text = LanguageLoader.GetText("TimeAndAttendance_ConnectedToConfig");
            tpReportSetup.Tab.Text = LanguageLoader.GetText("Report_ReportSetup");
            tpDatabaseSetup.Tab.Text = LanguageLoader.GetText("String_DatabaseSetup");
            gboReport.Text = LanguageLoader.GetText("Report_SystemSettings_ReportSelection");
            lblFrom.Text = LanguageLoader.GetText("String_FromColon");
            lblTo.Text = LanguageLoader.GetText("TimeAndAttendance_To");
        }

        /// <summary>
        /// Applies translated captions and colours to the Crystal template. Report objects are
        /// looked up by their names in the template, so renaming an object there breaks the cast
        /// here.
        /// </summary>
        private void SetLanguageResource(ref ReportDocument rptClass)
        {
            // Different colors to set
            int[] ObjectIndex = new int[] { 1, 2, 3 };
            // ObjectIndex and DesiredColor are paired by position: object 1 gets Green, 2 gets
            // White, 3 gets Green.
            Color[] DesiredColor = new Color[] { Green, White, Green };
            this.SetColor(ref rptClass, ObjectIndex, DesiredColor);

            // Set the report title
            (rptClass.ReportDefinition.Sections[0].ReportObjects["Text4"] as TextObject).Text = LanguageLoader.GetText("String_Report_Audit_Trail");

            //Header Section 1
            TextObject txtObjAuditOccuredOn1 = rptClass.ReportDefinition.Sections[1].ReportObjects["txtHDate"] as TextObject;
            // Section 1 header captions are drawn in white.
            txtObjAuditOccuredOn1.Text = LanguageLoader.GetText("AuditView_OccurredOn");
            txtObjAuditOccuredOn1.Color = White;

            // Section 1 uses the txtH-prefixed object names. Section 2 below uses the names
            // without the prefix, except txtHUTCOffset.
            TextObject txtObjAuditDescription1 = rptClass.ReportDefinition.Sections[1].ReportObjects["txtHDescription"] as TextObject;
            txtObjAuditDescription1.Text = LanguageLoader.GetText("String_Description_Text");
            txtObjAuditDescription1.Color = White;

            TextObject txtObjAuditAction1 = rptClass.ReportDefinition.Sections[1].ReportObjects["txtHAction"] as TextObject;
            txtObjAuditAction1.Text = LanguageLoader.GetText("AuditView_Action");
            txtObjAuditAction1.Color = White;
            
            TextObject txtObjAuditOperatorName1 = rptClass.ReportDefinition.Sections[1].ReportObjects["txtHOperatorName"] as TextObject;
            txtObjAuditOperatorName1.Text = LanguageLoader.GetText("String_OperatorName");
            txtObjAuditOperatorName1.Color = White;

            TextObject txtObjAuditTableName1 = rptClass.ReportDefinition.Sections[1].ReportObjects["txtHTableName"] as TextObject;
            txtObjAuditTableName1.Text = LanguageLoader.GetText("AuditView_TableName");
            txtObjAuditTableName1.Color = White;

            //Header Section 2
             TextObject txtObjAuditOccuredOn2 = rptClass.ReportDefinition.Sections[2].ReportObjects["txtDate"] as TextObject;
            // Section 2 gets the same captions as section 1, also in white.
            txtObjAuditOccuredOn2.Text = LanguageLoader.GetText("AuditView_OccurredOn");
            txtObjAuditOccuredOn2.Color = White;

            TextObject txtObjAuditDescription2 = rptClass.ReportDefinition.Sections[2].ReportObjects["txtDescription"] as TextObject;
            txtObjAuditDescription2.Text = LanguageLoader.GetText("String_Description_Text");
            txtObjAuditDescription2.Color = White;

            TextObject txtObjAuditAction2 = rptClass.ReportDefinition.Sections[2].ReportObjects["txtAction"] as TextObject;
            txtObjAuditAction2.Text = LanguageLoader.GetText("AuditView_Action");
            txtObjAuditAction2.Color = White;
            
            TextObject txtObjAuditOperatorName2 = rptClass.ReportDefinition.Sections[2].ReportObjects["txtOperatorName"] as TextObject;
            txtObjAuditOperatorName2.Text = LanguageLoader.GetText("String_OperatorName");
            txtObjAuditOperatorName2.Color = White;

            TextObject txtObjAuditTableName2 = rptClass.ReportDefinition.Sections[2].ReportObjects["txtTableName"] as TextObject;
            txtObjAuditTableName2.Text = LanguageLoader.GetText("AuditView_TableName");
            txtObjAuditTableName2.Color = White;

            TextObject txtObjAUTUTCOffset = rptClass.ReportDefinition.Sections[2].ReportObjects["txtHUTCOffset"] as TextObject;
            // The UTC offset caption lives only in section 2.
            txtObjAUTUTCOffset.Text = LanguageLoader.GetText("EventsGrid_UTCOffset");
            txtObjAUTUTCOffset.Color = White;

            TextObject txtAUTUTCOffset = rptClass.ReportDefinition.Sections[2].ReportObjects["txtHUTCOffset"] as TextObject;
            txtAUTUTCOffset.Text = LanguageLoader.GetText("EventsGrid_UTCOffset");
            txtAUTUTCOffset.Color = White;

        }

        #endregion
        #region OverideFunctions

        /// <summary>Prints the report.<summary>
        protected override void PrintReport()
        {
            // Builds oSet and rptClass first; printing goes ahead only when at least one row came
            // back.
            ProcessReport();
            // Several early returns in ProcessReport come after the wait cursor is set, so the
            // cursor is restored here on every path.
            this.Cursor = Cursors.Default;

            // oSet is null when no partition was selected, a check failed or the query threw.
            if (oSet != null)
            {
                if (oSet.Tables.Count > 0 &&
                    oSet.Tables[0].Rows.Count > 0)
                {
                    // Only the first table of the set is bound to the template.
                    rptClass.SetDataSource(oSet.Tables[0]);

                    // Print the report to the report printer          
                    if (ClientData.UseEventPrinting() && !string.IsNullOrEmpty(ClientData.ReportPrinter()))
                    {
                        // When event printing is off or no report printer is configured, nothing
                        // is printed and no message is shown.
                        try
                        {
                            // The parameters must be set before PrintToPrinter, or the engine
                            // cannot fill them.
                            rptClass.SetParameterValue("ShowReportStructure", this.ShowReportStructure);
                            // PrintDateTime comes from the base class. ShowReportStructure was
                            // copied from the structure control during ProcessReport.
                            rptClass.SetParameterValue("PrintDateTime", this.PrintDateTime);
                            // Printing does not work well if the printer name is set to
                            // "Use Default Printer", so the actual printer name is set here.
                            rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
                            // One copy, collated; a start and end page of 0 prints every page.
                            rptClass.PrintToPrinter(1, true, 0, 0);

                        }
                        catch (Exception ex)
                        {
                            // The full exception text, including the stack trace, is shown rather
                            // than just the message.
                            MessageBox.Show(ex.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>Prepare the report.<summary>
        protected override void PrepareReport()
        {
            // Builds the data and template, then previews. It stops quietly when there is no table
            // or no row.
            ProcessReport();
            // Restores the cursor left by the early returns in ProcessReport, just as PrintReport
            // does.
            this.Cursor = Cursors.Default;

            // A null oSet means ProcessReport stopped before or during the query. Any message has
            // already been shown there.
            if (oSet == null) return;
            if (oSet.Tables.Count <= 0 ||
                oSet.Tables[0].Rows.Count <= 0) return;

            // OccuredOn is reformatted row by row to the chosen time format before the set is
            // handed to the base class.
            if (oSet.Tables[0].Columns.Contains(@"OccuredOn"))
            {
                foreach (DataRow dr in oSet.Tables[0].Rows)
                {
                    FormatDateTimeExt(dr, @"OccuredOn");
                }
            }

            // The base class keeps this set for its own later use of the shown report.
            oBaseReportSet = oSet;

            // The title passed here is the one copied from _ucReportStructure during
            // ProcessReport.
            ShowReport( oSet, rptClass, ReportTitle);
        }

        private void ProcessReport()
        {
            // Clearing oSet first ensures an abandoned or failed run never leaves the previous
            // run's data for PrintReport or PrepareReport.
            oSet = null;
            // Without a partition selection the report is not built. The user is told that no
            // partition is assigned.
            if (cboPartition.SelectedIndex <0)
            {
                // This message appears before the wait cursor is set, so this return leaves the
                // cursor unchanged.
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                return;
            }
            // From here on, every return path except the catch block leaves the wait cursor set,
            // and the callers reset it.
            this.Cursor = Cursors.WaitCursor;
            ReportTitle = _ucReportStructure.ReportTitle;
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;
            // Stays empty unless the alternate branch below builds the "server,database" value.
            string alternetDatabase = "";

            // With the alternate database ticked, both a server and a database must be chosen and
            // the server must pass its check before any query runs.
            if (chkUserAlternetDatabase.Checked == true)
            {
                //just check if server name and database name is not empty
                if (cboAlternetServer.SelectedItem == null)
                {

                    // Returns with oSet still null, so neither caller continues.
                    PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_SelectAlternativeServer"), LanguageLoader.GetText("String_Information"));
                    return;

                }

                if (cboEventsDB.SelectedItem == null)
                {

                    // Both combos must have a selection before the server is checked.
                    PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_select") + " " + LanguageLoader.GetText("String_ConfigurationDatabase"), LanguageLoader.GetText("String_Information"));
                    return;

                }



                // A false result aborts the run with oSet null. No message is shown here.
                if (isAlternativeServerOK(cboAlternetServer.SelectedItem.DisplayText) == false)
                {

                    return;

                }


                // The alternate source is passed as "server,database", for example "SRV01,Events".
                // An empty string leaves the query on the main database.
                alternetDatabase = string.Format("{0},{1}", cboAlternetServer.SelectedItem.DisplayText, cboEventsDB.SelectedItem.DisplayText);
            }
            else
            {

                // Read from the set loaded in the Load handler.
                DataTable dt = _dsStaticData.Tables[@"AlternetDataSource"];

                // Only rows with DatabaseType 1 are passed on for the archived-server check.
                // When no row matches, an empty table with the same columns is passed.
                DataRow[] archivedRows = dt.Select("DatabaseType = 1");
                // CopyToDataTable throws InvalidOperationException on an empty sequence, which is
                // why the no-match case uses Clone instead.
                dt = archivedRows.Length > 0 ? archivedRows.CopyToDataTable<DataRow>() : dt.Clone();

                // A false result stops the run before any query is made.
                if (isArchivedServerOK(dt) == false)
                {

                    return;

                }
            }



            // The try block covers both the query and the translation, so an exception in either
            // resets oSet and shows only the message text.
            try
            {
                // Both date pickers are passed with their full DateTime values. The range is read
                // exactly as the editors hold it.
                oSet = GetDataForAuditTrailReport(dtpDateFrom.DateTime, dtpDateTo.DateTime, alternetDatabase);
                // The Action column is translated in place, so the report shows localized action
                // names instead of stored keys.
                LanguageLoader.TranslateTable(oSet.Tables[0], "String", "Action");
            }
            catch (Exception Ex)
            {
                // Catch the database errors
                oSet = null;
                // The catch block restores the cursor itself because it returns before the end of
                // the method.
                this.Cursor = Cursors.Default;
                // Ex.Message only, unlike the full ToString shown when printing fails.
                MessageBox.Show(Ex.Message);
                return;
            }

            // Return if there is no data
            if (!IsDataExist(oSet))
            {
                // A new template is built only when data exists. Otherwise rptClass is left as it
                // was.
                return;
            }



            // Initializes the crystal reports template
            rptClass = new AuditTrail.CrystalTemplate.AuditTrailReport();
            // Since Crystal Report didn't provide convenient language support
            // Set the language resource at here
            SetLanguageResource(ref rptClass);

            // The isOffset formula is set to the Crystal string literal 'true' only when the
            // chosen time format value is exactly 1; any other value gives 'false'. The quotes are
            // part of the formula text.
            rptClass.DataDefinition.FormulaFields[@"isOffset"].Text = timeFormats.Value.Equals(1)
                ? @"'true'"
                : @"'false'";
            // The wait cursor is also set back by the callers after this method returns.
            this.Cursor = Cursors.Default;
        }

        /// <summary>Get security key</summary>
        protected override string SecurityScreenName
        {
            // The getter always returns the same fixed key.
            get
            {
                // This key selects the security settings for this screen.
                return @"Report Audit Trail";
            }
        }
        #endregion

        /// <summary>
        /// Fills the partition combo. Any exception is swallowed, so the combo can stay without a
        /// selection, and ProcessReport then shows the partition-not-assigned message.
        /// </summary>
        private void SetupDevPartition()
        {
            cboPartition.SharedPropsInternal.Caption = LanguageLoader.GetText("String_Partition");
            DataSet ds = new DataSet();

            try
            {
                ClientData.GetGlobalAdmin();
                // Passed by reference to both lookups. It starts as null.
                string order = null;
                // Operators with this fixed role id get the full partition list from a separate
                // lookup. All other operators get only the partitions assigned to them.
                if (ClientData.CurrentOperator.RoleId == Guid.Parse("82B19834-4EF0-405B-9AD1-23860AAF4139"))
                {
                    ds = ClientData.GetWhereResultSet("GetGlobalAdminPartitionLookupForEventRpt",  null,  ref order, false);
                    // The sort step runs only when the lookup returned rows.
                    if (ds.GotData())
                    {

                        DataView dataview = ds.Tables[0].DefaultView;
                        // Sort only orders the view. The table is therefore replaced by a sorted
                        // copy of the view, so the combo is filled in display order. The other
                        // branch sorts in its query instead.
                        dataview.Sort = "DisplayMember ASC";
                        // The view is turned into a table before the old table is removed from the
                        // set.
                        ds.Tables.Clear();
                        ds.Tables.Add(dataview.ToTable());
                    }
                }
                else
                {
                    // The operator id and the join condition are written into the where text, and
                    // the ordering is appended to it.
                    string where = "OP.OperatorID = '" + ClientData.CurrentOperator.OperatorId.ToString() + "'"
                       + " AND P.PartitionID = OP.PartitionID ORDER BY PartitionName";

                    ds = ClientData.GetWhereResultSet("assignedPartitionLookupEventRpt", where, ref order, false);
                }
                // Requires both a table and at least one row. Otherwise the combo keeps whatever
                // items it had before.
                if (ds.GotTable() && ds.GotData())
                {
                    // The combo is cleared first, so a repeated call does not duplicate items.
                    cboPartition.ValueList.ValueListItems.Clear();
                    DataTable tabLookupData = ds.Tables[0];

                    // Display members are translated before the items are added to the combo.
                    LanguageHelper.SetLookupDisplayMember(ref tabLookupData, "ValueMember", "DisplayMember", "0");

                    foreach (DataRow row in tabLookupData.Rows)
                    {
                        // Each row becomes one item, with ValueMember as the value and
                        // DisplayMember as the text.
                        cboPartition.ValueList.ValueListItems.AddRange(new Infragistics.Win.ValueListItem[] {
                        new Infragistics.Win.ValueListItem(row["ValueMember"], row["DisplayMember"].ToString())});
                    }
                    // Selects the first partition by default.
                    cboPartition.SelectedIndex = 0;
                    // The same role test as above picks the default selection for these operators.
                    if (ClientData.CurrentOperator.RoleId == Guid.Parse("82B19834-4EF0-405B-9AD1-23860AAF4139"))
                    {
                        // FindStringExact returns -1 when no item has that exact text; the first
                        // partition then stays selected.
                        int adminIndex = cboPartition.ValueList.FindStringExact("Admin Partition");
                        // Example: if "Admin Partition" is the third item, the index is 2 and it
                        // replaces the default of 0.
                        if (adminIndex >= 0)
                            cboPartition.SelectedIndex = adminIndex;
                    }
                }
            }
            catch
            { }
        }


        #region Method, Event and Dispose functions

        /// <summary>
        /// Runs after the constructor, so the partition combo is already filled when the lookup
        /// data and the security settings are applied.
        /// </summary>
        private void AuditTrailParameter_Load(object sender, System.EventArgs e)
        {
            // Lookup data is loaded once per form load. The alternate-source combos and the
            // archived-server check read it.
            _dsStaticData = GetLookupData(@"AuditTrail");


            // Both dates default to the current moment, so a report run without changes covers
            // only today.
            dtpDateFrom.DateTime = DateTime.Now;
            // The editors hold full DateTime values, including the time of day, and ProcessReport
            // passes them unchanged.
            dtpDateTo.DateTime = DateTime.Now;

            // Shoul apply to the report structure
            ApplySecurity(_ucReportStructure);


        }

        private void chkUserAlternetDatabase_CheckedChanged(object sender, System.EventArgs e)
        {
            // Visibility follows the check box directly. No selection is cleared when the box is
            // unticked.
            gboAlternet.Visible = chkUserAlternetDatabase.Checked;

            // The server list is rebuilt on every toggle, including when the box is unticked.
            SetDataToAlternetDatabaseCombo();
        }


        /// <summary>
        /// Fires when the server selection changes and rebinds the database combo.
        /// </summary>
        private void cboAlternetServer_ValueChanged(object sender, System.EventArgs e)
        {
            // exit if nothing selected
            if (cboAlternetServer.SelectedItem == null) return;

            // Databases are limited to the chosen server and to DatabaseType 1.
            DataView dvBisifDB = new DataView(_dsStaticData.Tables[@"AlternetDataSource"]);
            // Example: server SRV01 gives the filter ServerName='SRV01' AND DatabaseType = 1.
            dvBisifDB.RowFilter = @"ServerName='" + cboAlternetServer.SelectedItem.DisplayText + @"' AND DatabaseType = 1";

            // A new view is bound on each change, replacing the previous database list.
            cboEventsDB.DataSource = dvBisifDB;

            cboEventsDB.DisplayMember = @"DatabaseName";
        }



        /// <summary>
        /// Rebinds the server combo from the static lookup set. It is called on every toggle of the
        /// check box.
        /// </summary>
        private void SetDataToAlternetDatabaseCombo()
        {

            // With no static data the server combo stays as it is.
            if (_dsStaticData.GotData())
            {
                // The same table feeds the database filter in cboAlternetServer_ValueChanged.
                DataTable oGroupServer = _dsStaticData.Tables[@"AlternetDataSource"];


                DataView myView;
                myView = new DataView(oGroupServer);

                // ToTable(true, ...) keeps one row per distinct server name. Servers hosting
                // several databases therefore appear once.
                oGroupServer = myView.ToTable(true, "ServerName");

                // Binding to the distinct-name table means cboEventsDB must filter the full table
                // again for each server.
                cboAlternetServer.DataSource = oGroupServer.DefaultView;

                cboAlternetServer.DisplayMember = @"ServerName";


            }

        }





        /// <summary>
        /// Disposes the designer container on an explicit dispose, then lets the base class release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // components holds the designer-created components. It is null when none were
                    // created.
                    components.Dispose();

                }
            }
            // The base call runs whether disposing is true or false.
            base.Dispose(disposing);
        }


        #endregion


        /// <summary>
        /// Builds the layout, wires the event handlers and assigns a security key to each control
        /// through fieldSecurityComponent. The captions set here are the fallbacks that
        /// SetLanguageResource replaces at runtime, and the -10000 locations belong to tab pages
        /// that are not currently shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuditTrailParameter));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tpReportSetup = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._ucReportStructure = new VelriRex.Reports.ucReportStructure();
            this.tpDatabaseSetup = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboAlternet = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboEventsDB = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboAlternetServer = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.picConnectedToEvent = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.lblConnectedToEvent = new Infragistics.Win.Misc.UltraLabel();
            this.lblDatabase = new Infragistics.Win.Misc.UltraLabel();
            this.lblServer = new Infragistics.Win.Misc.UltraLabel();
            this.lblTwo = new Infragistics.Win.Misc.UltraLabel();
            this.lblOne = new Infragistics.Win.Misc.UltraLabel();
            this.chkUserAlternetDatabase = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.gboReport = new Infragistics.Win.Misc.UltraGroupBox();
            this.dtpDateTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dtpDateFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblTo = new Infragistics.Win.Misc.UltraLabel();
            this.lblFrom = new Infragistics.Win.Misc.UltraLabel();
            this.tcGeneralSetup = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.tpReportSetup.SuspendLayout();
            this.tpDatabaseSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gboAlternet)).BeginInit();
            this.gboAlternet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventsDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAlternetServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserAlternetDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboReport)).BeginInit();
            this.gboReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcGeneralSetup)).BeginInit();
            this.tcGeneralSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 6;
            this.gboBaseReport.Controls.Add(this.tcGeneralSetup);
            this.gboBaseReport.Controls.Add(this.gboReport);
            this.gboBaseReport.Size = new System.Drawing.Size(590, 215);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // tpReportSetup
            // 
            this.tpReportSetup.Controls.Add(this._ucReportStructure);
            this.tpReportSetup.Location = new System.Drawing.Point(-10000, -10000);
            this.tpReportSetup.Name = "tpReportSetup";
            this.tpReportSetup.Size = new System.Drawing.Size(577, 110);
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(1, 1);
            this._ucReportStructure.Name = "_ucReportStructure";
            this._ucReportStructure.ReportTitle = "";
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(576, 109);
            this._ucReportStructure.TabIndex = 2;
            // 
            // tpDatabaseSetup
            // 
            this.tpDatabaseSetup.Controls.Add(this.gboAlternet);
            this.tpDatabaseSetup.Controls.Add(this.lblTwo);
            this.tpDatabaseSetup.Controls.Add(this.lblOne);
            this.tpDatabaseSetup.Controls.Add(this.chkUserAlternetDatabase);
            this.tpDatabaseSetup.Location = new System.Drawing.Point(1, 23);
            this.tpDatabaseSetup.Name = "tpDatabaseSetup";
            this.tpDatabaseSetup.Size = new System.Drawing.Size(577, 110);
            // 
            // gboAlternet
            // 
            this.gboAlternet.BackColorInternal = System.Drawing.Color.Transparent;
            this.gboAlternet.Controls.Add(this.cboEventsDB);
            this.gboAlternet.Controls.Add(this.cboAlternetServer);
            this.gboAlternet.Controls.Add(this.picConnectedToEvent);
            this.gboAlternet.Controls.Add(this.lblConnectedToEvent);
            this.gboAlternet.Controls.Add(this.lblDatabase);
            this.gboAlternet.Controls.Add(this.lblServer);
            this.gboAlternet.Location = new System.Drawing.Point(299, 1);
            this.gboAlternet.Name = "gboAlternet";
            this.fieldSecurityComponent.SetSecurityKey(this.gboAlternet, "Alternate Data Source");
            this.gboAlternet.Size = new System.Drawing.Size(274, 99);
            this.gboAlternet.TabIndex = 25;
            this.gboAlternet.Text = "Alternet Data Source:";
            this.gboAlternet.Visible = false;
            // 
            // cboEventsDB
            // 
            this.cboEventsDB.DropDownListWidth = 250;
            this.cboEventsDB.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboEventsDB.Location = new System.Drawing.Point(109, 44);
            this.cboEventsDB.Name = "cboEventsDB";
            this.fieldSecurityComponent.SetSecurityKey(this.cboEventsDB, "Database");
            this.cboEventsDB.Size = new System.Drawing.Size(156, 21);
            this.cboEventsDB.TabIndex = 30;
            // 
            // cboAlternetServer
            // 
            this.cboAlternetServer.DropDownListWidth = 250;
            this.cboAlternetServer.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboAlternetServer.Location = new System.Drawing.Point(109, 18);
            this.cboAlternetServer.Name = "cboAlternetServer";
            this.fieldSecurityComponent.SetSecurityKey(this.cboAlternetServer, "Server");
            this.cboAlternetServer.Size = new System.Drawing.Size(156, 21);
            this.cboAlternetServer.TabIndex = 30;
            this.cboAlternetServer.ValueChanged += new System.EventHandler(this.cboAlternetServer_ValueChanged);
            // 
            // picConnectedToEvent
            // 
            this.picConnectedToEvent.BorderShadowColor = System.Drawing.Color.Empty;
            this.picConnectedToEvent.Image = ((object)(resources.GetObject("picConnectedToEvent.Image")));
            this.picConnectedToEvent.Location = new System.Drawing.Point(106, 74);
            this.picConnectedToEvent.Name = "picConnectedToEvent";
            this.fieldSecurityComponent.SetSecurityKey(this.picConnectedToEvent, "Connected To Event");
            this.picConnectedToEvent.Size = new System.Drawing.Size(21, 12);
            this.picConnectedToEvent.TabIndex = 28;
            // 
            // lblConnectedToEvent
            // 
            this.lblConnectedToEvent.Location = new System.Drawing.Point(124, 73);
            this.lblConnectedToEvent.Name = "lblConnectedToEvent";
            this.fieldSecurityComponent.SetSecurityKey(this.lblConnectedToEvent, "Connected To Event");
            this.lblConnectedToEvent.Size = new System.Drawing.Size(146, 14);
            this.lblConnectedToEvent.TabIndex = 27;
            this.lblConnectedToEvent.Text = "Connected To Configuration";
            // 
            // lblDatabase
            // 
            this.lblDatabase.Location = new System.Drawing.Point(7, 44);
            this.lblDatabase.Name = "lblDatabase";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDatabase, "Database");
            this.lblDatabase.Size = new System.Drawing.Size(95, 20);
            this.lblDatabase.TabIndex = 24;
            this.lblDatabase.Text = "Events Database:";
            // 
            // lblServer
            // 
            this.lblServer.Location = new System.Drawing.Point(7, 20);
            this.lblServer.Name = "lblServer";
            this.fieldSecurityComponent.SetSecurityKey(this.lblServer, "Server");
            this.lblServer.Size = new System.Drawing.Size(41, 14);
            this.lblServer.TabIndex = 23;
            this.lblServer.Text = "Server:";
            // 
            // lblTwo
            // 
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTwo.Appearance = appearance1;
            this.lblTwo.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTwo.Location = new System.Drawing.Point(17, 52);
            this.lblTwo.Name = "lblTwo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTwo, "& programmed Data associated with events.");
            this.lblTwo.Size = new System.Drawing.Size(277, 14);
            this.lblTwo.TabIndex = 24;
            this.lblTwo.Text = "&& programed Data associated with events.";
            this.lblTwo.Visible = false;
            // 
            // lblOne
            // 
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblOne.Appearance = appearance2;
            this.lblOne.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOne.Location = new System.Drawing.Point(17, 34);
            this.lblOne.Name = "lblOne";
            this.fieldSecurityComponent.SetSecurityKey(this.lblOne, "Alternate Database Must contain events");
            this.lblOne.Size = new System.Drawing.Size(277, 14);
            this.lblOne.TabIndex = 23;
            this.lblOne.Text = "Alternet Database Must contain events ";
            this.lblOne.Visible = false;
            // 
            // chkUserAlternetDatabase
            // 
            this.chkUserAlternetDatabase.BackColor = System.Drawing.Color.Transparent;
            this.chkUserAlternetDatabase.BackColorInternal = System.Drawing.Color.Transparent;
            this.chkUserAlternetDatabase.Location = new System.Drawing.Point(17, 10);
            this.chkUserAlternetDatabase.Name = "chkUserAlternetDatabase";
            this.fieldSecurityComponent.SetSecurityKey(this.chkUserAlternetDatabase, "Use Alternate Database");
            this.chkUserAlternetDatabase.Size = new System.Drawing.Size(142, 20);
            this.chkUserAlternetDatabase.TabIndex = 22;
            this.chkUserAlternetDatabase.Text = "Use Alternet Database";
            this.chkUserAlternetDatabase.CheckedChanged += new System.EventHandler(this.chkUserAlternetDatabase_CheckedChanged);
            // 
            // gboReport
            // 
            appearance3.TextHAlignAsString = "Center";
            appearance3.TextVAlignAsString = "Middle";
            this.gboReport.ContentAreaAppearance = appearance3;
            this.gboReport.Controls.Add(this.dtpDateTo);
            this.gboReport.Controls.Add(this.dtpDateFrom);
            this.gboReport.Controls.Add(this.lblTo);
            this.gboReport.Controls.Add(this.lblFrom);
            this.gboReport.Dock = System.Windows.Forms.DockStyle.Top;
            this.gboReport.Location = new System.Drawing.Point(6, 9);
            this.gboReport.Name = "gboReport";
            this.fieldSecurityComponent.SetSecurityKey(this.gboReport, "Report Selection");
            this.gboReport.Size = new System.Drawing.Size(578, 58);
            this.gboReport.TabIndex = 1;
            this.gboReport.Text = "Report Selection:";
            // 
            // dtpDateTo
            // 
            this.dtpDateTo.Location = new System.Drawing.Point(270, 24);
            this.dtpDateTo.Name = "dtpDateTo";
            this.fieldSecurityComponent.SetSecurityKey(this.dtpDateTo, "Date To");
            this.dtpDateTo.Size = new System.Drawing.Size(121, 21);
            this.dtpDateTo.TabIndex = 24;
            // 
            // dtpDateFrom
            // 
            this.dtpDateFrom.Location = new System.Drawing.Point(102, 23);
            this.dtpDateFrom.Name = "dtpDateFrom";
            this.fieldSecurityComponent.SetSecurityKey(this.dtpDateFrom, "Date From");
            this.dtpDateFrom.Size = new System.Drawing.Size(121, 21);
            this.dtpDateFrom.TabIndex = 25;
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(238, 26);
            this.lblTo.Name = "lblTo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblTo, "To:");
            this.lblTo.Size = new System.Drawing.Size(26, 18);
            this.lblTo.TabIndex = 22;
            this.lblTo.Text = "To:";
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(20, 25);
            this.lblFrom.Name = "lblFrom";
            this.fieldSecurityComponent.SetSecurityKey(this.lblFrom, "From");
            this.lblFrom.Size = new System.Drawing.Size(76, 18);
            this.lblFrom.TabIndex = 23;
            this.lblFrom.Text = "Date From:";
            // 
            // tcGeneralSetup
            // 
            this.tcGeneralSetup.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tcGeneralSetup.Controls.Add(this.tpReportSetup);
            this.tcGeneralSetup.Controls.Add(this.tpDatabaseSetup);
            this.tcGeneralSetup.Location = new System.Drawing.Point(6, 75);
            this.tcGeneralSetup.Name = "tcGeneralSetup";
            this.tcGeneralSetup.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tcGeneralSetup.Size = new System.Drawing.Size(581, 136);
            this.tcGeneralSetup.TabIndex = 34;
            ultraTab1.TabPage = this.tpReportSetup;
            ultraTab1.Text = "Report Setup";
            ultraTab2.TabPage = this.tpDatabaseSetup;
            ultraTab2.Text = "Database Setup";
            this.tcGeneralSetup.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(577, 110);
            // 
            // AuditTrailParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 261);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(432, 183);
            this.Name = "AuditTrailParameter";
            this.ShowInTaskbar = true;
            this.Text = "Audit Trail";
            this.Load += new System.EventHandler(this.AuditTrailParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.tpReportSetup.ResumeLayout(false);
            this.tpDatabaseSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gboAlternet)).EndInit();
            this.gboAlternet.ResumeLayout(false);
            this.gboAlternet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEventsDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAlternetServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserAlternetDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboReport)).EndInit();
            this.gboReport.ResumeLayout(false);
            this.gboReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcGeneralSetup)).EndInit();
            this.tcGeneralSetup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
