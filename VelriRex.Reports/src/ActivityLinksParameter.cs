/*
 * Collects the Activity Links report criteria and turns them into a Crystal report for preview or
 * printing. SetupData fills the panel and event combos once, and rgSelectPanel_ValueChanged
 * enables the panel combo only when "Specific Panel" is picked. PrepareReport and PrintReport both
 * call ProcessReport first, which validates the selections, fills oSet and builds rptClass with
 * translated captions. Each caller then acts only if oSet's first table has rows. oSet and
 * rptClass are shared across these calls and rebuilt on every run, so the last run's data is what
 * gets previewed or printed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.Common;
using VelriRex.Languages;
using VelriRex.Reports.ActivityLinks.CrystalTemplate;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;


namespace VelriRex.Reports
{
    public partial class ActivityLinksParameter : BaseReportScreen
	{
		/// <summary>
		/// Holds the result of the last ProcessReport call; it is set to null at the start of each
		/// run and again on a fetch failure, so callers can test it to see whether a report is
		/// ready.
		/// </summary>
		private DataSet oSet;
        #region Constructor
        public ActivityLinksParameter()
		{
			// The designer controls must exist before SetupData binds data to them and
			// SetLanguageResource overwrites their designer texts.
			InitializeComponent();			
            
            SetupData();

           SetLanguageResource();
		}
        #endregion
        #region Setup language
        private void SetLanguageResource()
        {
            this.gboSelectPanel.Text = LanguageLoader.GetText("Report_ActivityLinks_SelectPanel");
            this.rgSelectPanel.Items[0].DisplayText = LanguageLoader.GetText("String_AllPanels");
            this.rgSelectPanel.Items[1].DisplayText = LanguageLoader.GetText("Report_ActivityLinks_SpecificPanel");
            this.lblEventType.Text = LanguageLoader.GetText("String_Event_Type");
            this.Text = LanguageLoader.GetText("String_ActivityLinksReport");
        }
        /// <summary>
        /// Fills the captions of a freshly created report document from the language resources.
        /// Objects are looked up by name in the ActivityLinks template, so a renamed template
        /// object makes the lookup and cast here fail. Sections[0] holds the header captions and
        /// Sections[1] the column captions.
        /// </summary>
        private void SetLanguageResource(ref CrystalDecisions.CrystalReports.Engine.ReportDocument rptClass)
        {
            // Four section indexes and four colors are passed to SetColor together.
            int[] iSectionIndex = new int[]{1, 4, 5, 6};
            Color[] colorArray = new Color[] { Color.Green, Color.Green,Color.Green, Color.Green};
            SetColor(ref rptClass, iSectionIndex, colorArray);
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[0].
                ReportObjects["txtHeader"])).Text = LanguageLoader.GetText("String_ActivityLinksReport");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[0].
                ReportObjects["txtPDate"])).Text = LanguageLoader.GetText("String_ReportDate");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtStructure"])).Text = LanguageLoader.GetText("String_ReportStructure");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtPanel"])).Text = LanguageLoader.GetText("String_Panel");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtEvent"])).Text = LanguageLoader.GetText("Report_ActivityLinks_CT_Event");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtDevice"])).Text = LanguageLoader.GetText("String_Device");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["Text4"])).Text = LanguageLoader.GetText("ACLinkView_ControlBySchedule");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtUndo"])).Text = LanguageLoader.GetText("ACLinkView_chkUndoALP");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtGlobal"])).Text = LanguageLoader.GetText("String_Global");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtAlertPriority"])).Text = LanguageLoader.GetText("String_Alert_Priority");

            // This caption gets translated text and is also colored white, so it is kept in a
            // local.
            CrystalDecisions.CrystalReports.Engine.TextObject oLastEditTxt = ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtLastEdit"]));
            oLastEditTxt.Text = LanguageLoader.GetText("String_Last_Edit");
            oLastEditTxt.Color = Color.White;

            ((CrystalDecisions.CrystalReports.Engine.FieldObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtUTCOffset"])).Color = Color.White;
            CrystalDecisions.CrystalReports.Engine.TextObject oLinkDescTxt = ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtActivityLinkDescription"]));
            oLinkDescTxt.Text = LanguageLoader.GetText("Report_ActivityLinks_CT_ActivityLinkDescription");
            oLinkDescTxt.Color = Color.White;
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtDeviceType"])).Text = LanguageLoader.GetText("Report_Events_DeviceType");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtDeviceName"])).Text = LanguageLoader.GetText("String_Device_Name");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtStatus"])).Text = LanguageLoader.GetText("String_Device_Status");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtDescription"])).Color = Color.White;
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtEnabled"])).Text = LanguageLoader.GetText("String_Enable");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtAlertRequiresResponse"])).Text = LanguageLoader.GetText("Report_Hardware_AlertRequiresResponse");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtManualControlPrivileze"])).Text = LanguageLoader.GetText("String_ManualControlPrivilege");
        }  
        #endregion
        #region Data
        private void SetupData()
        {
            // Loads the "Panels" and "Events" tables used by the two combos.
            DataSet activityLinksParameterData = this.GetActivityLinksParameterData("ActivityLink");
            cboPanel.DataSource = activityLinksParameterData.Tables[TableName.Panels.ToString()].DefaultView;
            cboPanel.DisplayMember = "PanelName";
            cboPanel.ValueMember = "PanelNo";

            // Event names are translated before sorting so the list is ordered by the text the
            // user sees.
            LanguageLoader.TranslateTable(activityLinksParameterData.Tables["Events"], "ActivityLink", "Event_Name");

            // Normal sort doesn't work for English and/or Chinese local. So need 
            // to create a data table that is sorted
            DataView dv = new DataView(activityLinksParameterData.Tables["Events"]);
            dv.Sort = "Event_Name";
            // ToTable copies the rows in the view's sort order into a new table, so the combo gets
            // a table already in Event_Name order rather than relying on a sorted view.
            DataTable tempTable = dv.ToTable();

            cboEventType.DataSource = tempTable.DefaultView;
            cboEventType.DisplayMember = "Event_Name";
            cboEventType.ValueMember = "Event_ID";
            // Shows the "All Events" text in the event combo before the user picks an item.
            cboEventType.SelectedText = LanguageLoader.GetText("String_AllEvents");

            // Starts on "All Panels", the item with index 0.
            rgSelectPanel.CheckedIndex = 0;
        }

        #endregion

        /// <summary>
        /// Index 0 ("All Panels") disables the panel combo and index 1 ("Specific Panel") enables
        /// it; any other index leaves it as it is.
        /// </summary>
        private void rgSelectPanel_ValueChanged(object sender, System.EventArgs e)
        {
            if (rgSelectPanel.CheckedIndex == 0)
            {
                cboPanel.Enabled = false;
            }
            else if (rgSelectPanel.CheckedIndex == 1)
            {
                cboPanel.Enabled = true;

            }
        }
        #region Print
        /// <summary>
        /// Sends the report straight to the configured report printer, but only when event printing
        /// is on and a printer name is set. Otherwise nothing is printed, even if data was found.
        /// </summary>
        protected override void PrintReport()
        {
            ProcessReport();

            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                // The report is bound to the first table only.
                rptClass.SetDataSource(oSet.Tables[0]);

                if (ClientData.UseEventPrinting() && !String.IsNullOrEmpty(ClientData.ReportPrinter()))
                {
                    try
                    {
                        rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);
                        rptClass.SetParameterValue("PrintDateTime", PrintDateTime);

                        rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
                        // Prints one collated copy; passing 0 for both page numbers asks Crystal
                        // to print all pages.
                        rptClass.PrintToPrinter((short)1, true, 0, 0);
                    }
                    catch (Exception exception)
                    {
                        // The full exception text, including the stack trace, is shown rather than
                        // just the message.
                        MessageBox.Show(exception.ToString());
                    }
                }
            }
        }
        #endregion
        #region Preview report
        protected override void PrepareReport()
        {
            // ProcessReport leaves oSet null on any validation or fetch failure, so the check
            // below skips the preview in those cases.
            ProcessReport();

            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                // Format LastUpdated to reflect the settings change by user
                if (oSet.Tables[0].Columns.Contains("LastUpdated"))
                {
                    foreach (DataRow dr in oSet.Tables[0].Rows)
                    {
                        // Rewrites each row's LastUpdated value in place before the report is
                        // shown.
                        FormatDateTimeExt(dr, "LastUpdated");
                    }
                }

                // Hands the data set to the base screen as well as to ShowReport.
                oBaseReportSet = oSet;
                ShowReport(oSet, rptClass, ReportTitle);
            }
        }

        /// <summary>
        /// Validates the criteria in this order: partition, then panel, then event type. It stops
        /// at the first failure with a message, and each early return after the wait cursor is set
        /// restores the default cursor. On success it fetches and translates the data and builds a
        /// new rptClass.
        /// </summary>
        private void ProcessReport()
        {
            oSet = null;

            if (this.cboPartition.SelectedIndex < 0)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // -1 is what gets sent when "All Panels" is checked; with "Specific Panel" it is
            // replaced by the chosen panel's PanelNo value.
            int iIndex = -1;
            if (rgSelectPanel.CheckedIndex == 1)
            {
                if (cboPanel.SelectedIndex == -1)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(LanguageLoader.GetText("Report_ActivityLinks_SelectPanel"), LanguageLoader.GetText("String_Information"));
                    return;
                }
                else
                {
                    iIndex = Convert.ToInt32(cboPanel.SelectedItem.DataValue);
                }
            }

            if (cboEventType.SelectedIndex == -1)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(LanguageLoader.GetText("Report_ActivityLinks_SelectEvent"));
                return;
            }
            // The Event_ID value bound in SetupData.
            int iEventID = Convert.ToInt32(cboEventType.SelectedItem.DataValue);

            // Copies the report structure options into base properties; PrintReport later passes
            // ShowReportStructure to the report as a parameter.
            ReportTitle = _ucReportStructure.ReportTitle;
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;

            try
            {
                oSet = this.GetDataForLinkReport("ActivityLink", iIndex, iEventID);

                // Event names use an empty category here, while every other column uses the
                // "String" category.
                VelriRex.Languages.LanguageLoader.TranslateTable(oSet.Tables[0], "", "EventName");
                VelriRex.Languages.LanguageLoader.TranslateTable(oSet.Tables[0], "String", "DeviceType");
                VelriRex.Languages.LanguageLoader.TranslateTable(oSet.Tables[0], "String", "DeviceName");
                VelriRex.Languages.LanguageLoader.TranslateTable(oSet.Tables[0], "String", "CatName");
                VelriRex.Languages.LanguageLoader.TranslateTable(oSet.Tables[0], "String", "Status");
                VelriRex.Languages.LanguageLoader.TranslateTable(oSet.Tables[0], "String", "Enabled");
                VelriRex.Languages.LanguageLoader.TranslateTable(oSet.Tables[0], "String", "RespReq");
                VelriRex.Languages.LanguageLoader.TranslateTable(oSet.Tables[0], "String", "UnDO");
                VelriRex.Languages.LanguageLoader.TranslateTable(oSet.Tables[0], "String", "ManualPriv");
                VelriRex.Languages.LanguageLoader.TranslateTable(oSet.Tables[0], "String", "ControlSchedule");
                VelriRex.Languages.LanguageLoader.TranslateTable(oSet.Tables[0], "String", "DeviceDEscription");
            }
            catch (Exception ex)
            {
                // Clears any partly filled result so PrintReport and PrepareReport do nothing.
                oSet = null;
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
                return;
            }

            if (!IsDataExist(oSet))
            {
                this.Cursor = Cursors.Default;
                return;
            }
            else
            {
                // A new template instance is created for every run, and its captions are localized
                // before SuppressUTCOffset runs on it.
                rptClass = new ActivityLinks.CrystalTemplate.ActivityLinks();
                SetLanguageResource(ref rptClass);
            }

            this.Cursor = Cursors.Default;
            SuppressUTCOffset(rptClass);
        }

        private void DoSetTimeFormat(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SetTimeFormat(dr);
                }
            }
        }

        /// <summary>
        /// Adjusts LastUpdated by the row's UTCOffSet in minutes only when timeFormat is 1. For
        /// example, 10:00 with an offset of 60 becomes 11:00. Values 0 and 2 write the time back
        /// unchanged, and any other value leaves the row as it is.
        /// </summary>
        private void SetTimeFormat(DataRow dr)
        {
            int iUTCOffset = CheckIntNull("UTCOffSet", dr);
            DateTime dtLastUpdated = Convert.ToDateTime(dr["LastUpdated"]);

            switch (timeFormat)
            {
                case 0:     //Cardholder
                    dr["LastUpdated"] = dtLastUpdated;
                    break;
                case 1:     //System
                    dr["LastUpdated"] = dtLastUpdated.AddMinutes(iUTCOffset);
                    break;
                case 2:     //Host
                    dr["LastUpdated"] = dtLastUpdated;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region Protected property
        /// <summary>
        /// Name returned to BaseReportScreen for this screen's security lookups.
        /// </summary>
        protected override string SecurityScreenName
        {
            get
            {
                return "Report Activity Links";
            }

        }

        protected override int ScreenDeviceType
        {
            get
            {
                return (int)VelriRex.KnownObjects.KnownDevices.Device;
            }
        }
        #endregion
        #region Form Event
        private void ActivityLinksParameter_Load(object sender, System.EventArgs e)
        {
            // Security is applied to the report structure control once the form loads.
            ApplySecurity(this._ucReportStructure);
        }
        #endregion
	}
}
