using System;
using System.Data;
using System.Text;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.WebUI.Shared;
using VelriRex.Languages;
using VelriRex.Reports.Controllers;

/// <summary>
/// The general event report: the events of a date range (with their alert responses when asked), narrowed by the
/// conditions that EventAdvanceSearch.aspx keeps in session, each preview in a tab of its own (ReportViewer.aspx).
/// </summary>
public partial class ReportLayer_EventReport : BasePage
{
    private VelriRex.Reports.Controllers.ReportController _ReportController;
    private ReportParameter rp;

    /// <summary>
    /// TabCount lives in ViewState and defaults to 1 because tab 0 is the configuration pane.
    /// </summary>
    public int TabCount
    {
        set { this.ViewState["TabCount"] = value; }
        get
        {
            if (this.ViewState["TabCount"] != null)
                return int.Parse(this.ViewState["TabCount"].ToString());
            else
                return 1;
        }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        SetSecurityKeys();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SetLanguageResource();

            lblTableHeader.Text = LanguageLoader.GetText("String_Events");

            DoComboEditor(ReportController.GetTimeFormatTypes(), "DisplayMember", "ValueMember", ddlTimeFormat);
            bool isAnyPartitionReportModulePermission = false;
            DoComboEditor(ReportController.GetPartitionData(out isAnyPartitionReportModulePermission, 0), "DisplayMember", "ValueMember", ddlPartition);
            if (isAnyPartitionReportModulePermission)
            {
                ddlPartition.SelectedValue = AdminPartitionId.ToString();
            }
            ddlTimeFormat.SelectedItemIndex = 0;
            dateFrom.Date = DateTime.Today;
            dateTo.Date = DateTime.Today;
        }

        FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null)
        {
            fieldSecurity.ApplySecurity();
        }
        CallBackManager.AddScriptBlock(this, null, "<script type='text/javascript'>endRequestHandler();</script>");
    }

    private void SetLanguageResource()
    {
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");

        gboEventCriteria.Text = LanguageLoader.GetText("Report_Events_GeneralEvent");
        lblDateFrom.Text = LanguageLoader.GetText("String_Date_From");
        lblDateTo.Text = LanguageLoader.GetText("String_Date_To");
        chkShowAlertResponse.Text = LanguageLoader.GetText("Report_Events_ShowAlertResponseMessages");
        chkEventPhotos.Text = LanguageLoader.GetText("Report_Events_AllEventsPhotos");
        lnkAdvanceSearch.Text = LanguageLoader.GetText("Report_Events_AdvancedSearch");

        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        lblPartition.Text = LanguageLoader.GetText("String_Partition");
    }

    private void SetUpQuery()
    {
        if (_ReportController == null)
        {
            _ReportController = new VelriRex.Reports.Controllers.ReportController();
        }
    }

    /// <summary>
    /// The criteria that the page's controls give: the date range, the alert responses and photos, and the advance
    /// search conditions, joined as the badge report joins its own.
    /// </summary>
    private EventReportCriteria GetCriteria()
    {
        EventReportCriteria criteria = new EventReportCriteria();
        criteria.EventReportType = (int)VelriRex.Reports.TemplateType.GeneralEvent;
        criteria.FromDate = dateFrom.Date.Date;
        criteria.ToDate = dateTo.Date.Date;
        criteria.ShowAlertResponse = chkShowAlertResponse.Checked;
        criteria.EventPhotos = chkEventPhotos.Checked;
        criteria.SearchCriteria = 0;
        criteria.DeviceType = string.Empty;
        criteria.SelectedDevice = new string[0];

        DataTable conditions = Session["RL_Event_AS-Conditions"] as DataTable;
        if (conditions != null)
        {
            StringBuilder sbCrit = new StringBuilder();
            foreach (DataRow dr in conditions.Rows)
            {
                sbCrit.Append(dr["ListText"].ToString());
            }
            criteria.BadgeAdvanceSearch = sbCrit.ToString();
        }
        return criteria;
    }

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }
        int tabcount = 0;
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled == true)
            {
                tabcount++;
            }
        }
        if (tabcount > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }
        if (dateFrom.Date.Date > dateTo.Date.Date)
        {
            ShowMessage("End Value should not be less then Start Value", asyncPanel);
            return;
        }

        _sreportTitle = "";
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
        {
            _sreportTitle = tbReportTitle.Text;
        }
        _bShowReportStructure = chkReportStructure.Checked;

        EventReportCriteria criteria = GetCriteria();
        DataSet ds = null;
        try
        {
            SetUpQuery();
            _ReportController.TimeFormatType = int.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);

            ds = _ReportController.GetDataForGeneralEventReport(criteria, string.Empty);

            if (!IsDataExist(ds, asyncPanel))
            {
                return;
            }
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }

        rp = new ReportParameter();
        rp.ReportData = ds;
        rp.ReportTitle = _sreportTitle;

        string reportId = "ReportDocument" + Guid.NewGuid().ToString();
        rp.ReportDllName = "VelriRex.Reports";
        rp.ReportTemplateName = "VelriRex.Reports.Events.CrystalTemplate.EventsReport";
        rp.ReportName = ReportName.Event;
        rp.ShowReportStructure = chkReportStructure.Checked;
        rp.ShowAlertResponse = criteria.ShowAlertResponse;
        rp.DateFrom = criteria.FromDate;
        rp.DateTo = criteria.ToDate;
        rp.TimeFormat = _ReportController.TimeFormatType;
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
        Session[reportId] = rp;

        ContentTabItem contentTabItem = new ContentTabItem();
        contentTabItem.Key = "key" + TabCount;
        contentTabItem.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + contentTabItem.Key + "&quot;)' ontouchend='closeTab(&quot;" + contentTabItem.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(contentTabItem);
        contentTabItem.ContentPane.ContentUrl = "ReportViewer.aspx?Name=" + reportId;
        contentTabItem.CssClass = "iPadScroll";
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount++;
    }

    private static string SecreenName { get { return "Report Events"; } }

    private void SetSecurityKeys()
    {
        FieldSecurity fs = new FieldSecurity();
        fs.ScreenKey = SecreenName;
        fs.SetSecurityKey(gboReportCriteria, "Report Criteria");

        this.ViewState["fieldSecurity"] = fs;
    }
}
