using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Reports.Controllers;

namespace VelriRex.Reports
{
    /// <summary>How a report shows its times: UTC as stored, shifted by the row's (server) offset, or client time.</summary>
    public enum RptTimeFormatOption { ClientTime = 0, ServerTime = 1, UTC = 2 }

    /// <summary>The week that a day falls in, weeks starting on the given day.</summary>
    public class Week
    {
        public Week(DateTime day, DayOfWeek startOfWeek)
        {
            DateTime start = day.Date.AddDays(-(((int)day.DayOfWeek - (int)startOfWeek + 7) % 7));
            WeekNumber = (int)(start.Ticks / TimeSpan.TicksPerDay / 7);
        }

        public int WeekNumber { get; private set; }
    }

    /// <summary>Asks the segment viewer's owner for one segment of a large report, to preview or to print.</summary>
    public class NewReportCount : EventArgs
    {
        public int SegmentNo { get; set; }
        public bool IsPreview { get; set; }
    }

    /// <summary>
    /// The base of every report parameter screen: a toolbar (preview, print, export, partition), the criteria group box
    /// that each screen fills, the report data calls with this screen's time format and partition, and the viewer.
    /// </summary>
    public class BaseReportScreen : Form
    {
        protected UltraToolbarsManager ultraToolbarsManager1;
        protected UltraGroupBox gboBaseReport;
        protected FieldSecurityComponent fieldSecurityComponent;
        protected ComboBoxTool cboPartition;
        protected ComboBoxTool timeFormats;

        protected ReportDocument rptClass;
        protected DataSet oBaseReportSet;
        protected string ReportTitle = string.Empty;
        protected bool ShowReportStructure = true;
        protected bool PrintDateTime = true;
        protected bool Is24HourTimeFormat = true;
        /// <summary>The time format chosen in the toolbar: 0 local (client) time, 1 as reported (the row's own offset), 2 UTC.</summary>
        protected int timeFormat { get { return Convert.ToInt32(timeFormats.Value ?? 0); } }

        /// <summary>The time format's values as the screens name them.</summary>
        protected static class TimeFormat
        {
            public const int Original = 0, DatabaseTime = 0, ConvertToLocal = 1, WorkStationTime = 1, ConvertToUTC = 2, OperatorTime = 2;
        }
        protected enum enumTimeFormat { GenaralTime, UTCTime, LocalTime }
        protected int MaxRecordsPerSegment = 5000;
        protected Color White = Color.White, Green = Color.Green, DarkBlue = Color.DarkBlue;

        public BaseReportScreen()
        {
            ultraToolbarsManager1 = new UltraToolbarsManager();
            gboBaseReport = new UltraGroupBox { Dock = DockStyle.Fill };
            fieldSecurityComponent = new FieldSecurityComponent();
            cboPartition = new ComboBoxTool("cboPartition");
            cboPartition.SharedPropsInternal.Caption = LanguageLoader.GetText("String_Partition");
            var toolbar = ultraToolbarsManager1.Toolbars.Add("Report");
            foreach (var key in new[] { "Preview", "Print", "Export", "Close" })
            {
                var tool = new ButtonTool(key);
                tool.SharedPropsInternal.Caption = LanguageLoader.GetText("String_" + key) ?? key;
                ultraToolbarsManager1.Tools.Add(tool);
                toolbar.Tools.AddTool(key);
            }
            timeFormats = new ComboBoxTool("cboTimeFormat");
            timeFormats.SharedPropsInternal.Caption = "Time Format";
            foreach (var item in new[] { "As Local Time", "As Reported", "As UTC" })
                timeFormats.ValueList.ValueListItems.Add(timeFormats.ValueList.ValueListItems.Count, item);
            timeFormats.SelectedIndex = 0;
            ultraToolbarsManager1.Tools.AddRange(new ToolBase[] { cboPartition, timeFormats });
            toolbar.Tools.AddTool("cboPartition");
            toolbar.Tools.AddTool("cboTimeFormat");
            ultraToolbarsManager1.ToolClick += (s, e) => HandleToolClick(e.Tool.Key);
            Controls.Add(gboBaseReport);
            ultraToolbarsManager1.DockWithinContainer = this;
            Load += (s, e) => { if (!DesignMode) SetupPartition(); };
        }

        #region what each screen says
        protected virtual string SecurityScreenName { get { return string.Empty; } }
        protected virtual int ScreenDeviceType { get { return 0; } }
        public virtual string DisplayCaption { get { return Text; } }
        protected virtual string FilterSql { get { return string.Empty; } }
        protected virtual void PrepareReport() { }
        protected virtual void PrintReport() { }
        protected virtual void Export2Excel(string output_xls)
        {
            if (oBaseReportSet != null && oBaseReportSet.Tables.Count > 0) SaveReportDataToExcel(oBaseReportSet.Tables[0], output_xls);
        }
        protected virtual void ClearDataSetResource() { if (oBaseReportSet != null) oBaseReportSet.Tables.Clear(); }
        protected virtual void ClearCRResource() { if (rptClass != null) { rptClass.Close(); rptClass.Dispose(); } }
        protected virtual void EnableDisableSegmentViewerOwnerControls(bool isEnable) { }
        protected virtual void ChunkPreviewPrint(NewReportCount e) { }
        #endregion

        private void HandleToolClick(string key)
        {
            switch (key)
            {
                case "Preview": PrepareReport(); break;
                case "Print": PrintReport(); break;
                case "Export":
                    using (var dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv" })
                        if (dialog.ShowDialog(this) == DialogResult.OK) Export2Excel(dialog.FileName);
                    break;
                case "Close": Close(); break;
            }
        }

        /// <summary>The operator's partitions for this screen's device type in the toolbar's partition box; the first is selected.</summary>
        protected virtual void SetupPartition()
        {
            bool isAdmin;
            DataTable partitions = ReportController.GetPartitionData(out isAdmin, ScreenDeviceType);
            cboPartition.ValueList.ValueListItems.Clear();
            if (partitions != null)
                foreach (DataRow row in partitions.Rows)
                    cboPartition.ValueList.ValueListItems.Add(row["ValueMember"], row["DisplayMember"].ToString());
            if (cboPartition.ValueList.ValueListItems.Count > 0) cboPartition.SelectedIndex = 0;
        }

        protected Guid PartitionID { get { return cboPartition.Value is Guid ? (Guid)cboPartition.Value : Guid.Empty; } }

        protected int GetUTCOffset { get { return Telratix.Common.MiscUtils.GetUTCOffset; } }

        protected string PrinterName() { return ClientData.ReportPrinter(); }
        protected void ResetScreenKey() { fieldSecurityComponent.ScreenKey = SecurityScreenName; }
        protected int GetSecurityLevel(string objectLabel) { return ToolbarHelper.GetCustomButtonSecurity(objectLabel, SecurityScreenName); }

        /// <summary>The grid's column headings in the operator's language (prefix_column), where a text is found.</summary>
        protected void TranslateColumns(string prefix, Infragistics.Win.UltraWinGrid.UltraGrid grid)
        {
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
            {
                string text = LanguageLoader.GetText(prefix + "_" + column.Key);
                if (!string.IsNullOrEmpty(text)) column.Header.Caption = text;
            }
        }

        protected void ApplySecurity(Control criteria)
        {
            ToolbarHelper.ApplyToolbarPrivilege(ultraToolbarsManager1, SecurityScreenName);
            fieldSecurityComponent.ScreenKey = SecurityScreenName;
            fieldSecurityComponent.ApplySecurity();
        }

        #region report data
        private ReportController controller;

        /// <summary>The report data controller (made on first use: it reads the server's settings), with this screen's partition and time format.</summary>
        protected ReportController Controller
        {
            get
            {
                if (controller == null) controller = new ReportController();
                controller.PartitionId = PartitionID;
                controller.TimeFormatType = timeFormat;
                controller.Is24HourTimeFormat = Is24HourTimeFormat;
                return controller;
            }
        }

        protected DataSet GetLookupData(string reportName) { return Controller.GetLookkupData(reportName); }
        protected DataSet GetActivityLinksParameterData(string reportName) { return Controller.GetActivityLinksParameterData(); }
        protected DataSet GetTimeAndAttendanceParameterData(string reportName) { return Controller.GetTimeAndAttendanceParameterData(); }
        protected DataSet GetInListParameterData() { return Controller.GetInListParameterData(); }
        protected DataSet GetInListFor(string reportName, Guid roleID) { return ClientData.GetInListFor(reportName, roleID); }
        protected DataSet GetInListFor(string reportName, int fieldID, DataTable fields, int filterCode) { return Controller.GetInListFor(fieldID, fields, filterCode); }
        protected DataTable GetUserField(DataTable inList, string userField, bool fromUserFieldTable) { return Controller.GetUserField(inList, userField, fromUserFieldTable); }
        protected DataSet GetDataForPersonnelReport() { return Controller.GetDataForPersonnelReport(); }
        protected DataSet GetQueryResult(string query) { return Controller.GetQueryResult(query); }
        protected DataSet GetDataForModemReport(int nodes) { return Controller.GetDataForModemReport(nodes); }
        protected DataSet GetDataForReport(string reportName) { return Controller.GetDataForReport(reportName); }
        protected DataSet GetDataForAccessGroupReport(bool all, int from, int to) { return Controller.GetDataForAccessGroupReport(all, from, to); }
        protected DataSet GetDataForLinkReport(string name, int panelID, int eventType) { return Controller.GetDataForLinkReport(panelID, eventType); }
        protected DataSet GetDataForReaderReport(string name, int from, int to, int selected, bool elevator) { return Controller.GetDataForReaderReport(from, to, selected, elevator); }
        protected DataSet GetDataForPanelReport(string name, int from, int to, int selected, int comPort, int dialUpNode) { return Controller.GetDataForPanelReport(from, to, selected, comPort, dialUpNode); }
        protected DataSet GetDataForInputReport(string name, int from, int to, int selected) { return Controller.GetDataForInputReport(from, to, selected); }
        protected DataSet GetDataForRelayReport(string name, int from, int to, int selected) { return Controller.GetDataForRelayReport(from, to, selected); }
        protected DataSet GetDataForCompositeReport(string name, int from, int to, int selected, int comPort, int dialUpNode) { return Controller.GetDataForCompositeReport(from, to, selected, comPort, dialUpNode); }
        protected DataSet GetDataForTelratixPanelReport(string name, int panelID) { return Controller.GetDataForTelratixPanelReport(panelID); }
        protected DataSet GetDataForActivityLinkReport(string name, int from, int to, int selected) { return Controller.GetDataForActivityLinkReport(from, to, selected); }
        protected DataSet GetDataForCategoryCountersReport(string name, int from, int to, int selected) { return Controller.GetDataForCategoryCountersReport(from, to, selected); }
        protected DataSet GetDataForSystemSettingsReport(string machineName) { return Controller.GetDataForSystemSettingsReport(machineName); }
        protected DataSet GetDataForLockSettingsReport(string machineName) { return Controller.GetDataForLockSettingsReport(machineName); }
        protected DataSet GetDataForOperatorsReport() { return Controller.GetDataForOperatorsReport(); }
        protected DataSet GetDataForLinksReport(int? panelFrom, int? panelTo, int? linkFrom, int? linkTo, Guid linkID) { return Controller.GetDataForLinksReport(panelFrom, panelTo, linkFrom, linkTo, linkID); }
        protected DataSet GetDataForAuditTrailReport(DateTime from, DateTime to, string alternateServerInfo) { return ClientData.GetDataForAuditTrailReport("AuditTrail", from, to, Controller.TimeFormatQueryParm1, alternateServerInfo, PartitionID); }
        protected DataSet GetDataForTimeAndAttendanceReport(string name, DataTable readers, string customField, string customValue, DateTime from, DateTime to, string orderBy, bool includeAPB, string serverName, string databaseName)
        {
            return Controller.GetDataForTimeAndAttendanceReport(readers, customField, customValue, from, to, orderBy, includeAPB, serverName, databaseName);
        }
        protected DataSet GetReaderAccessListReport(int panelID, int readerID) { return Controller.GetReaderAccessListReport(panelID, readerID); }
        protected DataSet GetAccessGroupListReport(int agID) { return Controller.GetAccessGroupListReport(agID); }
        protected DataSet GetBadgeHolderNameReport(ulong badgeID) { return Controller.GetBadgeHolderNameReport(badgeID); }
        protected DataSet GetPersonnelBadgeReport(Hashtable search, string additional, string order) { return Controller.GetPersonnelBadgeReport(search, additional, order); }
        protected DataSet GetPersonnelBadgeReportAll(Hashtable search, string additional, string order) { return Controller.GetPersonnelBadgeReportAll(search, additional, order); }
        protected DataSet GetUserFieldBadgeReport(Hashtable search, string additional, string order) { return Controller.GetUserFieldBadgeReport(search, additional, order); }
        protected DataSet GetCompressedBadgeReport(Hashtable search, string additional, string order) { return Controller.GetCompressedBadgeReport(search, additional, order); }
        /// <summary>Badge holders first in the areas; the event database is the live one that the controller reads.</summary>
        protected DataSet GetAreaAccessListReport(string areas, string from, string to, string badgeProperty, string propertyValue, string database)
        {
            return Controller.GetAreaAccessListReport(areas, from, to, badgeProperty, propertyValue);
        }
        protected DataRow UpdateTemplate(string name, int rptType, int period, int previous, string filter, string deviceList, DataRow row, params string[] data)
        {
            return Controller.UpdateTemplate(name, rptType, period, previous, filter, deviceList, row, data);
        }
        protected bool DeleteTemplate(string name, TemplateType type) { return Controller.DeleteTemplate(name, (Controllers.TemplateType)(int)type); }

        /// <summary>An alternate event server must be named before the report is run against it.</summary>
        protected bool isAlternativeServerOK(string serverName)
        {
            if (!string.IsNullOrEmpty(serverName)) return true;
            PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_SelectServer"), LanguageLoader.GetText("String_Information"));
            return false;
        }

        /// <summary>The archived event servers that a report reads, other than the live one, must answer; none is needed.</summary>
        protected bool isArchivedServerOK(DataTable servers)
        {
            if (servers == null) return true;
            string liveServer = string.Empty, liveDatabase = string.Empty;
            ClientData.GetLiveConfigDBSettings(ref liveServer, ref liveDatabase);
            foreach (string server in servers.Rows.Cast<DataRow>().Select(x => x.Field<string>("ServerName")).Where(x => x != liveServer).Distinct())
            {
                string message = string.Empty;
                if (ClientData.TestQuery(server, ref message)) continue;
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Report") + " " + LanguageLoader.GetText("String_findout_archive_server"), LanguageLoader.GetText("String_Information"));
                return false;
            }
            return true;
        }

        /// <summary>True when the set has rows; otherwise the operator is told that there is nothing to report.</summary>
        protected bool IsDataExist(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) return true;
            Cursor = Cursors.Default;
            PluginBase.ShowInformationMessage(LanguageLoader.GetText("PersonnelView_NoRecordsFound"), LanguageLoader.GetText("String_Information"));
            return false;
        }
        #endregion

        #region report layout and rows
        protected void SetColor(ref ReportDocument report, int section, Color color) { SetColor(ref report, new[] { section }, new[] { color }); }

        /// <summary>Colours the text objects of each given section (that the report has) with the colour at the same place.</summary>
        protected void SetColor(ref ReportDocument report, int[] sections, Color[] colors)
        {
            for (int i = 0; i < sections.Length; i++)
                if (sections[i] < report.ReportDefinition.Sections.Count)
                    foreach (ReportObject o in report.ReportDefinition.Sections[sections[i]].ReportObjects)
                        if (o is TextObject) o.Color = colors[i];
        }

        protected void SuppressUTCOffset(ReportDocument report)
        {
            report.DataDefinition.FormulaFields["UTCOffset"].Text = timeFormat == (int)RptTimeFormatOption.ServerTime ? "'" + LanguageLoader.GetText("EventsGrid_UTCOffset") + "'" : string.Empty;
        }

        protected int CheckIntNull(string column, DataRow row) { return Telratix.Common.MiscUtils.CheckIntNull(column, row); }

        /// <summary>The column's date and time, in the report's 12 or 24 hour form.</summary>
        protected void FormatDateTimeExt(DataRow row, string column)
        {
            if (row[column] == DBNull.Value || string.IsNullOrEmpty(row[column].ToString())) return;
            row[column] = Convert.ToDateTime(row[column]).ToString(LanguageHelper.GLOBAL_FORMAT_DATE + (Is24HourTimeFormat ? " HH:mm:ss" : " hh:mm:ss tt"));
        }

        protected string FormatTimeExt(DataRow row, string column)
        {
            if (row[column] == DBNull.Value || string.IsNullOrEmpty(row[column].ToString())) return string.Empty;
            return Convert.ToDateTime(row[column].ToString()).ToString(Is24HourTimeFormat ? "HH:mm" : "hh:mm tt");
        }

        /// <summary>Writes the table as CSV with the translated column headings.</summary>
        protected void SaveReportDataToExcel(DataTable table, string fileName) { SaveReportDataToExcel(table, fileName, new ReportHelper().TranslateColumns(table)); }

        /// <summary>Writes the table as CSV under the given column headings.</summary>
        protected void SaveReportDataToExcel(DataTable table, string fileName, System.Collections.Generic.Dictionary<string, string> headings)
        {
            Func<object, string> csv = v => { var s = Convert.ToString(v); return s.IndexOfAny(new[] { ',', '"', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\""; };
            var lines = new[] { string.Join(",", table.Columns.Cast<DataColumn>().Select(c => csv(headings[c.ColumnName]))) }
                .Concat(table.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray.Select(csv))));
            File.WriteAllLines(fileName, lines);
        }

        protected void ShowReport(DataSet ds, ReportDocument report, bool newPage) { ShowReport(ds, report, ReportTitle); }
        protected void ShowReport(ReportDocument report, string title) { ShowReport(null, report, title); }
        protected void PreviewReport(ReportDocument report) { ShowReport(oBaseReportSet, report, ReportTitle); }

        /// <summary>The time and attendance report: its date range and whether the reader is shown.</summary>
        protected void ShowReport(DataSet ds, ReportDocument report, string title, DateTime from, DateTime to, bool showReader)
        {
            report.SetParameterValue("DateFrom", from);
            report.SetParameterValue("DateTo", to);
            report.SetParameterValue("ShowReader", showReader);
            report.SetParameterValue("TimeFormat", Is24HourTimeFormat);
            ShowReport(ds, report, title);
        }

        /// <summary>Binds the rows to the report, sets its title and parameters, and shows it in a viewer window.</summary>
        protected void ShowReport(DataSet ds, ReportDocument report, string title)
        {
            Cursor = Cursors.Default;
            if (ds != null && ds.Tables.Count > 0) report.SetDataSource(ds.Tables[0]);
            // Each subreport takes the next table, in order (as the screens that print bind them).
            for (int i = 1; ds != null && i < ds.Tables.Count && i <= report.Subreports.Count; i++) report.Subreports[i - 1].SetDataSource(ds.Tables[i]);
            report.SetParameterValue("ShowReportStructure", ShowReportStructure);
            report.SetParameterValue("PrintDateTime", PrintDateTime);
            var header = report.ReportDefinition.ReportObjects["txtTitle"] as TextObject;
            if (header != null) header.Text = title;
            var viewerForm = new Form { Text = string.IsNullOrEmpty(title) ? DisplayCaption : title, Size = new Size(900, 600) };
            viewerForm.Controls.Add(new CrystalReportViewer { Dock = DockStyle.Fill, ReportSource = report });
            viewerForm.Show(this);
        }

        /// <summary>A report larger than one segment: a window that previews or prints it segment by segment.</summary>
        protected void ShowSegmentReportViewer(int totalRecord)
        {
            int segments = (totalRecord + MaxRecordsPerSegment - 1) / MaxRecordsPerSegment;
            var form = new Form { Text = DisplayCaption, Size = new Size(320, 120) };
            var number = new NumericUpDown { Minimum = 1, Maximum = segments, Dock = DockStyle.Top };
            var preview = new Button { Text = LanguageLoader.GetText("String_Preview") ?? "Preview", Dock = DockStyle.Left };
            var print = new Button { Text = LanguageLoader.GetText("String_Print") ?? "Print", Dock = DockStyle.Right };
            preview.Click += (s, e) => ChunkPreviewPrint(new NewReportCount { SegmentNo = (int)number.Value, IsPreview = true });
            print.Click += (s, e) => ChunkPreviewPrint(new NewReportCount { SegmentNo = (int)number.Value, IsPreview = false });
            form.Controls.AddRange(new Control[] { preview, print, number });
            form.FormClosed += (s, e) => EnableDisableSegmentViewerOwnerControls(true);
            EnableDisableSegmentViewerOwnerControls(false);
            form.Show(this);
        }
        #endregion
    }
}
