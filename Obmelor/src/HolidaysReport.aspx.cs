/*
 * Builds a holidays report page. On first load it fills the label texts and the time-format and
 * partition drop-downs. A Preview click copies the chosen criteria into a ReportController,
 * fetches the "Holidays" data and rewrites its Schedule and LastEdit values. The result is packed
 * with display settings into a ReportParameter kept in Session under a fresh key, and a new tab is
 * added whose pane loads ReportViewer.aspx with that key. TabCount, held in ViewState, numbers
 * these tabs across postbacks, and the field security built in OnInit is applied again in
 * Page_Load.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using Telratix.Common;
using VelriRex.Reports.Controllers;
using VelriRex.Languages;
using Infragistics.Web.UI.LayoutControls;

public partial class ReportLayer_HolidaysReport : BasePage
{
    ReportController _ReportController;
    ReportParameter rp;
    private string[] previewTabs = { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4", "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8" };
    /// <summary>
    /// Stored in ViewState so the count survives postbacks; it reads as 1 when nothing is stored
    /// yet, so the first preview tab sits after the configuration tab at index 0.
    /// </summary>
    public int TabCount
    {
        get
        {
            return this.ViewState["TabCount"] != null ? int.Parse(this.ViewState["TabCount"].ToString()) : 1;
        }
        set
        {
            this.ViewState["TabCount"] = value;
        }
    }

    #region Events

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        // Security keys are built on every request (they are not saved in ViewState);
        // Page_Load applies them again on every request.
        SetSecurityKeys();

    }

    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            SetLanguageResource();
            lblTableHeader.Text = LanguageLoader.GetText("String_Holidays");
            DoComboEditor(ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;

            bool bSelectCurrentPartition;
            // The out flag tells whether the current admin partition should be preselected; if it
            // is false, the drop-down keeps its default selection.
            DoComboEditor(ReportController.GetPartitionData(out bSelectCurrentPartition, 14), "DisplayMember", "ValueMember", ddlPartition);

            if (bSelectCurrentPartition == true)
            {
                ddlPartition.SelectedValue = AdminPartitionId.ToString();
            }


        }
        FieldSecurity fs = ViewState["fieldSecurity"] as FieldSecurity;
        if (fs != null)
            fs.ApplySecurity();
    }

    #endregion

    void SetLanguageResource()
    {
        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        lblPartition.Text = LanguageLoader.GetText("String_Partition");
    }


    /// <summary>
    /// Needs _ReportController to exist already, because the section colors come from it; call
    /// SetUpQuery first or the color lookup fails on null.
    /// </summary>
    void SetLanguageResource(ReportParameter rp)
    {
        ReportFactory rf = new ReportFactory();
        ReportDocument rd = rf.GetReportDocument(rp);

        // Report sections 1 and 4 get green and section 3 gets white; the two arrays are passed
        // side by side, so their order must match.
        int[] indexes = {1,3,4};
        System.Drawing.Color[] colors = { _ReportController.Green, _ReportController.White, _ReportController.Green };
        SetColor(ref rd, indexes, colors);

        TextObject txtHoliday = rd.ReportDefinition.Sections[1].ReportObjects["txtHoliday"] as TextObject;
        txtHoliday.Text = LanguageLoader.GetText("String_Holiday");

        TextObject txtCalendar = rd.ReportDefinition.Sections[1].ReportObjects["txtCalendar"] as TextObject;
        txtCalendar.Text = LanguageLoader.GetText("Report_Holidays_Calendar");
        txtCalendar.Color = _ReportController.White;
    }

    #region Private Functions

    /// <summary>
    /// Creates the controller lazily, only once per page instance, so settings made on it within
    /// one request are kept.
    /// </summary>
    private void SetUpQuery()
    {
        if (_ReportController == null)
            _ReportController = new ReportController();
    }

    #endregion

    #region Events

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        // Stops before any data work when no partition is chosen, because the partition id is
        // parsed from the selected value below.
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }

        int iTabCount = 0;
        // Counts only enabled tabs, including the configuration tab, to enforce the limit on open
        // reports.
        for (int TempCount = 0; TempCount < UltraWebTab1.Tabs.Count; TempCount++)
        {
            if (UltraWebTab1.Tabs[TempCount].Enabled)
                iTabCount = iTabCount + 1;
        }
        if (iTabCount > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }

        _sreportTitle = "";
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
            _sreportTitle = tbReportTitle.Text;
        _bShowReportStructure = chkReportStructure.Checked;

        DataSet result = null;
        try
        {
            SetUpQuery();
            _ReportController.TimeFormatType = int.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            this.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            if (ddlPartition.SelectedItem != null)
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            else
                _ReportController.PartitionId = Guid.Empty;
            result = _ReportController.GetDataForReport("Holidays");
            // When no rows come back, the method exits here, so no Session entry and no tab is
            // created.
            if (!IsDataExist(result, asyncPanel))
                return ;


        }
        catch (Exception ex)
        {
            // Any failure while setting up or fetching is shown as a message, and no preview tab
            // is added.
            ShowMessage(ex.Message);
            return;
        }

        rp = new ReportParameter();

        // Both columns must be present. Each row with a start date gets Schedule as date, start
        // time, " - " and end time; rows with an empty SDate keep their Schedule. LastEdit is
        // formatted on every row.
        if (result.Tables[0].Columns.Contains("Schedule") && result.Tables[0].Columns.Contains("LastEdit"))
        {
            foreach (DataRow dr in result.Tables[0].Rows)
            {
                if (!string.IsNullOrEmpty(dr["SDate"].ToString()))
                {
                    string sDate = Convert.ToDateTime(dr["SDate"]).ToString(LanguageHelper.GLOBAL_FORMAT_DATE);
                    string stime = FormatTimeExt(dr, "FromTime");
                    string fTime = FormatTimeExt(dr, "ToTime");
                    dr["Schedule"] = sDate + " " + stime + " - " + fTime;

                }
                FormatDateTimeExt(dr, "LastEdit");
            }
        }
        rp.ReportData = result;
        rp.ReportTitle = _sreportTitle;
        Guid myGuid = Guid.NewGuid();
        // A new GUID per preview keeps several open reports from overwriting each other's
        // parameters in Session.
        string key = "ReportDocument" + myGuid.ToString();
        rp.ReportDllName = "VelriRex.Reports";
        rp.ReportTemplateName = "VelriRex.Reports.Holidays.CrystalTemplate.HolidaysReport";
        rp.ReportName = ReportName.Holiday;
        rp.ShowReportStructure = chkReportStructure.Checked;
        // The print timestamp follows the 24-hour checkbox, using the 24-hour or 12-hour report
        // format.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
        rp.TimeFormat = _ReportController.TimeFormatType;
        Session[key] = rp;

        ContentTabItem tabItem = new ContentTabItem();

        tabItem.Key = "key" + TabCount.ToString();
        // The header embeds a close button that passes this tab's key to the client-side closeTab;
        // ontouchend makes it work on touch screens.
        tabItem.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:" + "rgb(228, 236, 247)" + ";cursor:pointer;' onclick='closeTab(&quot;" + tabItem.Key + "&quot;)' ontouchend='closeTab(&quot;" + tabItem.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(tabItem);
        tabItem.ContentPane.ContentUrl = "ReportViewer.aspx?Name=" + key;
        tabItem.CssClass = "iPadScroll";
        // Selects the new tab by assuming its index equals TabCount: with TabCount 1, the tab
        // keyed "key1" is added at index 1 and selected, then TabCount becomes 2 for the next one.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount++;
    }

    /// <summary>
    /// Applies SetTimeFormat to each row of the first table, and does nothing when there is no
    /// table or no row.
    /// </summary>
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
    /// Only drop-down index 2 changes LastEdit, shifting it by the row's UTCOffSet in minutes; for
    /// example, an offset of 60 turns 10:00 into 11:00. Indexes 0 and 1 write the value back
    /// unchanged.
    /// </summary>
    private void SetTimeFormat(DataRow dr)
    {

        int intUTCOffSet = Telratix.Common.MiscUtils.CheckIntNull("UTCOffSet", dr);
        DateTime LastEdit = Convert.ToDateTime(dr["LastEdit"]);
        switch (ddlTimeFormat.SelectedItemIndex)
        {
            default:
                break;
            case 0:
                dr["LastEdit"] = LastEdit;
                break;
            case 2:
                dr["LastEdit"] = LastEdit.AddMinutes(intUTCOffSet);
                break;
            case 1:
                //local pc time but this will still show 24 hour time format if in
                //24 hour mode
                dr["LastEdit"] = LastEdit;
                break;
        }
    }

    #endregion

    #region Security Interface
    private static string SecreenName
    {
        get { return "Report Holiday"; }

    }

    /// <summary>
    /// Marks the report-criteria group box under this screen's key and stores the result in
    /// ViewState, where Page_Load reads it back.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fs = new FieldSecurity();
        fs.ScreenKey = SecreenName;
        fs.SetSecurityKey(this.gboReportCriteria, "Report Criteria");

        this.ViewState["fieldSecurity"] = fs;
    }

    #endregion
}
