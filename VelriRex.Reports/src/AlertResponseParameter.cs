/*
 * Collects the report structure options for the Alert Response report and builds a Crystal report
 * for preview or printing. The constructor hides the time format choices, both on the structure
 * control and on the "cboTimeFormat" toolbar tool. PrepareReport and PrintReport both call
 * ProcessReport, which checks the partition, fetches the "AlertResponse" data into oSet and builds
 * a new rptClass. Each caller then acts only if the first table has rows. Unlike the activity
 * links screen, rptClass is rebuilt whenever the fetch succeeds, even if it returned no rows.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using VelriRex.Languages;
using VelriRex.Reports.AlertResponse.CrystalTemplate;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.Plugin.Common;
using VelriRex.BL.ClientDataHandler;

#endregion Using Directives

namespace VelriRex.Reports
{
    public partial class AlertResponseParameter : BaseReportScreen
	{
		/// <summary>
		/// Result of the last ProcessReport call; it is null when the partition check fails or the
		/// fetch throws.
		/// </summary>
		private System.Data.DataSet oSet;

        #region Constructors
        public AlertResponseParameter()
		{
			InitializeComponent();			
            
            SetupData();

            SetLanguageResource();

            _ucReportStructure.SetHidden24HoursFormat(false);
            // The check avoids indexing a tool that is not defined on this toolbar.
            if (ultraToolbarsManager1.Tools.Exists("cboTimeFormat"))
            {
                ultraToolbarsManager1.Tools["cboTimeFormat"].SharedProps.Visible = false;
            }
		}
        #endregion

        #region Set Language Resource
        private void SetLanguageResource()
        {
            this.Text = LanguageLoader.GetText("Report_AlertResponse_Heading"); ;
        }
        /// <summary>
        /// Localizes the captions of a new report document and colors sections 1 and 3 green.
        /// Objects are looked up by name, so they must match the names in AlertResponseReport.
        /// </summary>
        private void SetLanguageResource(ref CrystalDecisions.CrystalReports.Engine.ReportDocument rptClass)
        {
            SetColor(ref rptClass, 1, System.Drawing.Color.Green);
            SetColor(ref rptClass, 3, System.Drawing.Color.Green);

            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[0].
                ReportObjects["txtHeader"])).Text = LanguageLoader.GetText("Report_AlertResponse_Heading");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[0].
                ReportObjects["txtPDate"])).Text = LanguageLoader.GetText("String_ReportDate");
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtStructure"])).Text = LanguageLoader.GetText("String_ReportStructure");
            // Despite its name, this local holds the alert response message caption, which is also
            // colored white.
            CrystalDecisions.CrystalReports.Engine.TextObject oLastEditTxt =
                ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtAlertResponseMessage"]));
            oLastEditTxt.Text = LanguageLoader.GetText("Report_AlertResponse_CT_AlertResponseMessage");
            oLastEditTxt.Color = System.Drawing.Color.White;
            ((CrystalDecisions.CrystalReports.Engine.TextObject)(rptClass.ReportDefinition.Sections[1].
                ReportObjects["txtDescription"])).Text = LanguageLoader.GetText("String_Description");
        }

        #endregion
        #region Setup Data
        private void SetupData()
        {
        }
        #endregion

        #region Print Report
        /// <summary>
        /// Prints only when event printing is on and a report printer is named; it prints one
        /// collated copy of all pages.
        /// </summary>
        protected override void PrintReport()
        {
            ProcessReport();
            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                rptClass.SetDataSource(oSet.Tables[0]);
                if (ClientData.UseEventPrinting() && !String.IsNullOrEmpty(ClientData.ReportPrinter()))
                {
                    try
                    {
                        rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);
                        rptClass.SetParameterValue("PrintDateTime", PrintDateTime);

                        rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
                        rptClass.PrintToPrinter((short)1, true, 0, 0);
                    }
                    catch (Exception exception)
                    {
                        System.Windows.Forms.MessageBox.Show(exception.ToString());
                    }
                }
            }
        }
        #endregion
        #region Prepare Report
        protected override void PrepareReport()
        {
            // ProcessReport leaves oSet null when the partition check fails or the fetch throws,
            // which skips the preview.
            ProcessReport();
            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                oBaseReportSet = oSet;
                ShowReport(oSet, rptClass, ReportTitle);
            }
        }

        /// <summary>
        /// As on the activity links screen, oSet is reset here. If partition validation fails,
        /// no data is left in place to be printed or previewed.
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

            ReportTitle = _ucReportStructure.ReportTitle;
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;

            try
            {
                // If this throws, oSet keeps the null set above, so both callers skip the report.
                oSet = this.GetDataForReport("AlertResponse");
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return;
            }

            rptClass = new AlertResponseReport();
            SetLanguageResource(ref rptClass);

            this.Cursor = Cursors.Default;
        }

        #endregion Preview

        protected override string SecurityScreenName
        {
            get
            {
                return "Report Alert Response";
            }

        }

        /// <summary>
        /// Device type value returned to BaseReportScreen for this screen.
        /// </summary>
        protected override int ScreenDeviceType
        {
            get
            {
                return (int)VelriRex.KnownObjects.KnownDevices.AlertResponse;
            }
        }

        private void AlertResponseParameter_Load(object sender, System.EventArgs e)
        {
            // Security is applied to the report structure control once the form loads.
            ApplySecurity(this._ucReportStructure);
        }
	}
}
