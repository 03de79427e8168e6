/*
 * Builds the time schedule report page. On preview it reads the criteria from the form and fetches
 * the data through ReportController. It packs the data into a ReportParameter stored in Session
 * under a fresh GUID key, then opens a new tab whose ReportViewer.aspx URL names that key.
 * TabCount, kept in ViewState, numbers the preview tabs across postbacks. Field security is built
 * in OnInit and applied at the end of every Page_Load, while combo boxes and language text are set
 * only on the first load.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using VelriRex.Reports.Controllers;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.EditorControls;
using VelriRex.BL.ClientDataHandler;
using Infragistics.Web.UI.LayoutControls;
using CrystalDecisions.CrystalReports.Engine;
using VelriRex.Languages;

public partial class ReportLayer_TimeScheduleReport : BasePage
{
    #region [ Constructor ]
    private VelriRex.Reports.Controllers.ReportController _ReportController;
    private ReportParameter rp;

    /// <summary>
    /// Returns 1 when ViewState has no entry. The value gives each new tab its key suffix and
    /// selected index, and it is raised by one after each preview.
    /// </summary>
    public int TabCount
    {
        get
        {
            if (ViewState["TabCount"] != null)
                return int.Parse(ViewState["TabCount"].ToString());
            else
                return 1;
        }
        set { ViewState["TabCount"] = value; }
    }

    #endregion
    #region [ Page Method Handler ]
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Security keys are built on every request and stored in ViewState for Page_Load; an
        // entry written this early is not kept for the next request.
        SetSecurityKeys();
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        FieldSecurity fs;
        if (!IsPostBack)
        {
            SetLanguageResource();
            lblTableHeader.Text = LanguageLoader.GetText("String_TimeSchedules");
            // The time format starts at index 0; LinkPreview_Click parses its selected value as an
            // int.
            DoComboEditor(VelriRex.Reports.Controllers.ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", this.ddlTimeFormat);
            this.ddlTimeFormat.SelectedItemIndex = 0;

            bool PartitionEnabled;
            DoComboEditor(VelriRex.Reports.Controllers.ReportController.GetPartitionData(out PartitionEnabled,
                7), "DisplayMember", "ValueMember", this.ddlPartition);
            // The admin partition is preselected only when partitions are enabled. Otherwise no
            // selection is made here, and preview stops with a message while none is selected.
            if (PartitionEnabled)
                this.ddlPartition.SelectedValue = AdminPartitionId.ToString();
        }
        // This runs on every request, after the first-load setup, so the security settings apply
        // to postbacks as well.
        fs = ViewState["fieldSecurity"] as FieldSecurity;
        if (fs != null)
            fs.ApplySecurity();

    }
    #endregion

    #region [ Private Method ]
    private void SetLanguageResource()
    {
        this.UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        this.chkTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        this.gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        this.lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        this.chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        this.lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        this.lblPartition.Text = LanguageLoader.GetText("String_Partition");
    }

    /// <summary>
    /// Update reportDocument resource
    /// </summary>
    /// <param name="rp"></param>
    private void SetLanguageResource(ReportParameter rp)
    {
        ReportFactory rf = new ReportFactory();
        ReportDocument Rd = rf.GetReportDocument(rp);
        TextObject txt = null;
        int[] sectionIndex = new int[] { 1, 3, 4 };
        Color[] textColors = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green };

        SetColor(ref Rd, sectionIndex, textColors);

        txt = Rd.ReportDefinition.Sections[1].ReportObjects["txtSchedule"] as TextObject;
        txt.Text = LanguageLoader.GetText("String_Schedule");
        txt.Color = _ReportController.White;

        txt = Rd.ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"] as TextObject;
        txt.Text = LanguageLoader.GetText("String_TimeSchedule");

        txt = Rd.ReportDefinition.Sections[1].ReportObjects["txtTimePeriod"] as TextObject;
        txt.Text = LanguageLoader.GetText("Report_TimeSchedules_TimePeriod");

        txt = Rd.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as TextObject;
        txt.Text = LanguageLoader.GetText("String_LastEdited");
        txt.Color = _ReportController.White;
    }

    /// <summary>
    /// Creates the _ReportController object when it is null
    /// </summary>
    private void SetUpQuery()
    {
        // Page fields do not survive between requests, so each postback creates its own controller
        // here.
        if (_ReportController == null)
        {
            _ReportController = new VelriRex.Reports.Controllers.ReportController();
        }
    }

    #endregion

    #region [ Protected Control Event Handler ]
    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        // Without a selected partition, no data is fetched and no tab is opened.
        if (ddlPartition.SelectedItem == null)
        {

            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;

        }
        int count = 0;

        // Every enabled tab is counted, including the configuration tab. With that tab and eight
        // preview tabs enabled the count is 9, and the preview is refused.
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled)
            {
                count++;
            }
        }

        if (count > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }


        this._sreportTitle = "";
        if ((tbReportTitle.Text == null || !tbReportTitle.Text.Equals("")))
        {
            this._sreportTitle = tbReportTitle.Text;
        }
        this._bShowReportStructure = this.chkReportStructure.Checked;

        DataSet ds = null;
        // Any exception while fetching data is shown as a message and ends the click without
        // adding a tab. A false result from IsDataExist also ends it.
        try
        {
            SetUpQuery();
            _ReportController.TimeFormatType = int.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chkTimeFormat.Checked;

            if (ddlPartition.SelectedItem != null)
            {
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            }
            else
            {
                _ReportController.PartitionId = Guid.Empty;
            }
            ds = _ReportController.GetDataForTimeSchedulesReport(chkTimeFormat.Checked);
            if (!IsDataExist(ds, asyncPanel))
            {
                return;
            }
            Is24HourTimeFormat = chkTimeFormat.Checked;
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }
        rp = new ReportParameter();
        rp.ReportData = ds;
        // LastEdited values are rewritten row by row only when the result has that column.
        if (ds.Tables[0].Columns.Contains("LastEdited"))
        {
            foreach (DataRow dr1 in ds.Tables[0].Rows)
                FormatDateTimeExt(dr1, "LastEdited");
        }

        rp.ReportTitle = _sreportTitle;
        // A new GUID per preview keeps each report's Session entry separate, so earlier tabs still
        // show their own data.
        Guid reportGuid = Guid.NewGuid();
        string strReport = "ReportDocument" + reportGuid.ToString();

        rp.ReportDllName = "VelriRex.Reports";
        rp.ReportTemplateName = "VelriRex.Reports.TimeSchedules.CrystalTemplate.TimeSchedulesReport";
        rp.ReportName = ReportName.TimeSchedule;
        rp.ShowReportStructure = this.chkReportStructure.Checked;
        // The print time uses the 24-hour or 12-hour report format, matching the checkbox value
        // stored on the controller.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
        rp.TimeFormat = _ReportController.TimeFormatType;

        // The viewer page reads the report back from Session by the name passed in its query
        // string.
        Session[strReport] = rp;

        ContentTabItem ctp = new ContentTabItem();
        ctp.Key = "key" + TabCount;

        // The key is embedded with &quot; entities inside a single-quoted HTML attribute, so the
        // quotes survive the markup.
        ctp.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + ctp.Key + "&quot;)' ontouchend='closeTab(&quot;" + ctp.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(ctp);

        ctp.ContentUrl = "ReportViewer.aspx?Name=" + strReport;
        ctp.CssClass = "iPadScroll";
        // Selects index TabCount before raising it. For example, on the first preview key1 is
        // added, index 1 is selected and TabCount becomes 2.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount++;
    }
    #endregion

    string[] previewTabs = {
                               "tabPreview1",
                               "tabPreview2",
                               "tabPreview3",
                               "tabPreview4",
                               "tabPreview5",
                               "tabPreview6",
                               "tabPreview7",
                               "tabPreview8"};


    #region Secure Objects
    /// <summary>
    /// The screen key under which FieldSecurity groups this page's secured controls.
    /// </summary>
    private static string SecreenName { get { return "Report Time Schedules"; } }

    private void SetSecurityKeys()
    {
        FieldSecurity fs = new FieldSecurity();
        fs.ScreenKey = SecreenName;
        // Registers the report criteria group box under the key "Report Criteria", which
        // ApplySecurity then acts on in Page_Load.
        fs.SetSecurityKey(gboReportCriteria, "Report Criteria");
        ViewState["fieldSecurity"] = fs;
    }
    #endregion
}
