/*
 * Screen for the system health report. It builds one section control per required criterion from
 * an XML schema. On preview or print it runs the schema's query with the chosen date range and
 * flattens the results into a two-column Item/Value table. A newly created Crystal report document
 * then shows or prints that table. ProcessReport is the shared path for both PrepareReport and
 * PrintReport and replaces _reportDocument on each run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Reports.SystemHealth.CrystalTemplate;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace VelriRex.Reports
{
	public partial class SystemHealthParameter : BaseReportScreen
	{
		#region variables

        /// <summary>
        /// This holds the file name that produces the UI.
        /// </summary>
        private const string _fileName = "SystemHealthReportUISchema.xml";
        /// <summary>
        /// Loaded once by GenerateUI in the constructor. ProcessReport builds its query from it and
        /// passes it to GetSystemHealthResult.
        /// </summary>
        private SystemHealthReportSchema _schema;
        /// <summary>
        /// A new document is created by each ProcessReport call. PrepareReport and PrintReport use
        /// it only after that call returns data.
        /// </summary>
        private ReportDocument _reportDocument;

        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because the lines below use the controls it creates.
        /// </summary>
        public SystemHealthParameter()
        {
            InitializeComponent();
            cboPartition.SharedProps.Visible = false;
            Text = LanguageLoader.GetText("String_SysHealthReport");
            // The same translated text serves as the window title and the default report title.
            // ProcessReport later copies the title back from this control.
            _ucReportStructure.ReportTitle = LanguageLoader.GetText("String_SysHealthReport");

            _ucReportStructure.FreezeShowReportStructureSelection(false);
            _ucReportStructure.SetHidden24HoursFormat(false);

            // Unchecked matches the designer, where both date pickers start disabled.
            chkDiasableDateRange.Checked = false;
            GenerateUI();
            gboDateRange.Text = LanguageLoader.GetText("String_DateRange");
            lblFrom.Text = LanguageLoader.GetText("String_FromColon");
            lblTo.Text = LanguageLoader.GetText("TimeAndAttendance_To");
            chkDiasableDateRange.Text = LanguageLoader.GetText("String_Avoid_Date_Range");

            ultraToolbarsManager1.Toolbars[0].Tools["cboTimeFormat"].SharedProps.Visible = false;

        }

        /// <summary>
        /// True when the checkbox is checked, which is also when the date pickers are enabled.
        /// </summary>
        public bool DateRangeSelected
        {
            get { return chkDiasableDateRange.Checked; }
        }

        private void GenerateUI()
        {
            _schema = ClientData.GetSystemHealthReportSchema(_fileName);
            List<ucReportSection> controlList = new List<ucReportSection>();

            // Criteria whose Required flag is false get no section.
            foreach (ReportCriteria criteria in _schema.CriteriaList.Where(c => c.Required))
            {
                ucReportSection ucRepReportSection = new ucReportSection(criteria) { Dock = DockStyle.Top };
                controlList.Add(ucRepReportSection);
            }

            // Controls docked Top that are added later sit above earlier ones, so adding the
            // sections in reverse shows them in schema order from the top down.
            for (int i = controlList.Count - 1; i >= 0; i--)
            {
                ucReportSection ucSection = controlList[i];
                pnlSysHealth.Controls.Add(ucSection);
            }
        }

        #endregion

        #region overridden functions

        protected override void PrepareReport()
        {
            DataSet dataSet = ProcessReport();

            if (dataSet != null)
            {
                // A null result or an empty first table shows nothing and leaves oBaseReportSet
                // unchanged.
                if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    oBaseReportSet = dataSet;
                    ShowReport(dataSet, _reportDocument, ReportTitle);
                }
            }
        }

        /// <summary>
        /// Prints only when event printing is on and a report printer name is configured. Otherwise
        /// the query still runs, but nothing is printed.
        /// </summary>
        protected override void PrintReport()
        {
            DataSet dataSet = ProcessReport();
            if (dataSet != null)
            {
                if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    _reportDocument.SetDataSource(dataSet.Tables[0]);

                    if (ClientData.UseEventPrinting())
                    {
                        if (!string.IsNullOrEmpty(ClientData.ReportPrinter()))
                        {
                            try
                            {
                                _reportDocument.SetParameterValue("ShowReportStructure", ShowReportStructure);
                                _reportDocument.SetParameterValue("PrintDateTime", PrintDateTime);
                                _reportDocument.PrintOptions.PrinterName = ClientData.ReportPrinter();
                                // Prints one collated copy. Page bounds of 0 and 0 print all
                                // pages.
                                _reportDocument.PrintToPrinter(1, true, 0, 0);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the title and display options from the structure control into the base screen,
        /// then runs the schema query. A query failure shows its message and returns null. A
        /// failure while flattening restores the cursor and is rethrown.
        /// </summary>
        private DataSet ProcessReport()
        {
            this.Cursor = Cursors.WaitCursor;

            ReportTitle = _ucReportStructure.ReportTitle;
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;

            // Passes the checkbox state and the pickers' display text as entered; the text is not
            // parsed here.
            DateSelection dateSelection = new DateSelection(chkDiasableDateRange.Checked, dtpDateFrom.Text,
                                                         dtpDateTo.Text);

            // BuildQuery runs before GetSystemHealthResult, which receives only the schema. The
            // returned items are later filled from the result tables.
            List<ReportItem> selectedItemList = _schema.BuildQuery(dateSelection);
            DataSet resultDataSet = null;
            try
            {
                resultDataSet = ClientData.GetSystemHealthResult(_schema);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
                return null;
            }

            DataSet reportDataSource;
            try
            {
                reportDataSource = BuildReportDataSource(resultDataSet, selectedItemList);
            }
            catch
            {
                this.Cursor = Cursors.Default;
                throw;
            }
            _reportDocument = new SystemHealthReport();
            // The header is set only when the report defines a "txtHeader" text object.
            TextObject txtDocumentHead = _reportDocument.ReportDefinition.ReportObjects["txtHeader"] as TextObject;
            if (txtDocumentHead != null)
            {
                txtDocumentHead.Text = LanguageLoader.GetText("String_SysHealthReport");
            }
            
            //Add translations to the crystal report1
            (_reportDocument.ReportDefinition.ReportObjects["txtPDate"] as TextObject).Text = LanguageLoader.GetText("String_ReportDate");
            // Reset here on success and in both catch blocks above.
            this.Cursor = Cursors.Default;

            return reportDataSource;
        }

        /// <summary>
        /// Works in two passes: it first fills each item's Result list from the query tables, then
        /// writes every item, with a header row per criterion, into one Item/Value table.
        /// </summary>
        private DataSet BuildReportDataSource(DataSet dataSet, List<ReportItem> selectedItemList)
        {
            DataSet reportDataSource = new DataSet();
            // The last table of the result set holds the per-device rows used by every item whose
            // DeviceCode is not -1.
            int i = dataSet.Tables.Count;

            foreach (ReportItem reportItem in selectedItemList)
            {
                // Takes every cell of the item's own table, row by row and column by column. A
                // table of 2 rows by 3 columns gives 6 entries.
                if (reportItem.DeviceCode == -1)
                {
                    DataTable table = dataSet.Tables[reportItem.Index];
                    foreach (DataRow dr in table.Rows)
                    {
                        foreach (DataColumn dc in table.Columns)
                        {
                            reportItem.Result.Add(dr[dc].ToString());
                        }
                    }
                }
                else
                {
                    int count = 0;
                    foreach (DataRow dr in dataSet.Tables[i - 1].Rows)
                    {
                        // Columns are read by position: device, status, type, then a numeric
                        // value.
                        int device = Convert.ToInt32(dr.ItemArray[0]);
                        string status = dr.ItemArray[1].ToString();
                        string type = dr.ItemArray[2].ToString();
                        int value = Convert.ToInt32(dr.ItemArray[3]);
                        // Matches by device and status, or by type alone regardless of device,
                        // using case-sensitive Contains. For item "Offline" with DeviceCode 3, the
                        // rows (3,"Offline","Reader",2), (5,"Offline","Reader",4) and
                        // (5,"Online","Offline",1) give 2 + 1 = 3.
                        if ((reportItem.DeviceCode == device && status.Contains(reportItem.Name))
                            || type.Contains(reportItem.Name))
                        {
                            count = count + value;
                        }
                    }
                    // Exactly one entry is added, so "0" when no row matches.
                    reportItem.Result.Add(count.ToString());
                }
            }
            DataTable newTable = new DataTable("SystemHealthReport");

            newTable.Columns.AddRange(new[] { new DataColumn("Item"), new DataColumn("Value") });
            string criteria = null;

            foreach (ReportItem reportItem in selectedItemList)
            {
                var columnCount = reportItem.Result.Count;
                // A header row is added each time the criterion differs from the previous item's.
                // Items of one criterion that are not next to each other get another header.
                if (criteria != reportItem.Criteria.Name)
                {
                    DataRow drCriteria = newTable.NewRow();
                    drCriteria[0] = "******   " + LanguageLoader.GetText(reportItem.Criteria.Name).ToUpper() + "   ******";
                    drCriteria[1] = "- - - - - - - - - - - - - - - - - - - -";
                    newTable.Rows.Add(drCriteria);
                    criteria = reportItem.Criteria.Name;
                }
                string result = null;
                // Joins the entries with tabs, so ["a","b","c"] becomes "a\tb\tc". An item with no
                // entries leaves result null.
                for (int c = 0; c < columnCount; c++)
                {
                    result += reportItem.Result[c];
                    if (c != columnCount - 1)
                    {
                        result += "\t";
                    }
                }
                DataRow dr = newTable.NewRow();
                dr[0] = LanguageLoader.GetText(reportItem.Description);
                dr[1] = result;
                newTable.Rows.Add(dr);
            }
            reportDataSource.Tables.Add(newTable);
            return reportDataSource;
        }

        public override string DisplayCaption
        {
            get { return LanguageLoader.GetText("ReportSysHealth"); }
        }

        /// <summary>
        /// Fixed key under which this screen's security is looked up.
        /// </summary>
        protected override string SecurityScreenName
        {
            get { return "Report System Health"; }
        }

        #endregion

        #region event handlers

        private void SystemHealthParameter_Load(object sender, EventArgs e)
        {

            ApplySecurity(_ucReportStructure); //should be called after child controls are initialized. 
        }

        #endregion

        private void chkDiasableDateRange_CheckedChanged(object sender, EventArgs e)
        {
            // The same Checked value reaches DateSelection in ProcessReport, so the pickers are
            // editable exactly when the range is passed as selected.
            dtpDateFrom.Enabled = dtpDateTo.Enabled = chkDiasableDateRange.Checked;
        }
    }
}
