using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Reports.TimeSchedules.CrystalTemplate;

namespace VelriRex.Reports
{
    /// <summary>
    /// Report screen for time schedules: fetches the "TimeSchedules" data set in the chosen 12 or 24 hour form,
    /// then previews or prints it.
    /// </summary>
    public class TimeSchedulesParameter : BaseReportScreen
    {
        private DataSet oSet;
        private ucReportStructure _ucReportStructure;

        public TimeSchedulesParameter()
        {
            _ucReportStructure = new ucReportStructure { Dock = DockStyle.Fill, ReportTitle = "", ShowReportStructure = true, Is24HourTimeFormat = true };
            gboBaseReport.Controls.Add(_ucReportStructure);
            ClientSize = new System.Drawing.Size(446, 150);
            Text = LanguageLoader.GetText("String_TimeSchedules");
            Load += (s, e) => ApplySecurity(_ucReportStructure);
        }

        protected override string SecurityScreenName { get { return "Report Time Schedules"; } }

        protected override int ScreenDeviceType { get { return 13; } }

        private bool ProcessReport()
        {
            if (cboPartition.SelectedIndex < 0)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                return false;
            }
            ReportTitle = _ucReportStructure.ReportTitle;
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;
            try
            {
                oSet = ClientData.GetDataForTimeSchedulesReport("TimeSchedules", Is24HourTimeFormat, timeFormat, PartitionID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            if (!IsDataExist(oSet)) return false;
            if (oSet.Tables[0].Columns.Contains("LastEdited"))
                foreach (DataRow row in oSet.Tables[0].Rows) FormatDateTimeExt(row, "LastEdited");
            rptClass = new TimeSchedulesReport();
            (rptClass.ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject).Text = LanguageLoader.GetText("String_TimeSchedules");
            (rptClass.ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject).Text = LanguageLoader.GetText("String_ReportDate");
            (rptClass.ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject).Text = LanguageLoader.GetText("String_ReportStructure");
            return true;
        }

        protected override void PrepareReport()
        {
            if (!ProcessReport()) return;
            oBaseReportSet = oSet;
            ShowReport(oSet, rptClass, ReportTitle);
        }

        protected override void PrintReport()
        {
            if (!ProcessReport()) return;
            rptClass.SetDataSource(oSet.Tables[0]);
            if (ClientData.UseEventPrinting() && !string.IsNullOrEmpty(ClientData.ReportPrinter()))
            {
                rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);
                rptClass.SetParameterValue("PrintDateTime", PrintDateTime);
                rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
                rptClass.PrintToPrinter(1, true, 0, 0);
            }
        }
    }
}
