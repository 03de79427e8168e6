/*
 * Builds the time schedules report page. On first load it translates the labels and fills the
 * time-format and partition lists, and on each request it applies the field security kept in view
 * state. A preview click checks the partition and the tab limit, then configures a
 * ReportController from the form. It fetches schedule data, passing the 24-hour checkbox, and
 * formats the last-edited column. The ReportParameter it builds is stored in Session under a fresh
 * Guid-based name. A closable tab pointing at the viewer with that name is then added, numbered by
 * TabCount from view state.
 */
using System;
using System.Data;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.LayoutControls;

using VelriRex.Reports;
using VelriRex.Reports.Controllers;
using VelriRex.Languages;
using Velrara.CardAccess.Common;

public partial class ReportLayer_TimeScheduleReport : BasePage, System.Web.SessionState.IRequiresSessionState
{ 
    private readonly string[] previewTabs = new string[] {UIControls.TAB_PREVIEW_01,
        UIControls.TAB_PREVIEW_02,
        UIControls.TAB_PREVIEW_03,
        UIControls.TAB_PREVIEW_04,
        UIControls.TAB_PREVIEW_05,
        UIControls.TAB_PREVIEW_06,
        UIControls.TAB_PREVIEW_07,
        UIControls.TAB_PREVIEW_08};
    /// <summary>
    /// Set up by SetUpQuery in the preview handler. The report-document overload reads colours from
    /// it, so it depends on SetUpQuery having run.
    /// </summary>
    ReportController _ReportController;
    /// <summary>
    /// Rebuilt on every preview click and then stored in Session.
    /// </summary>
    ReportParameter rp;

    /// <summary>
    /// Index and key number of the next preview tab, persisted in view state. It starts at 1
    /// because tab 0 holds the configuration. The first preview gets "key1" at index 1, and the
    /// count then moves to 2.
    /// </summary>
    public int TabCount
    {
        get
        {
            if (ViewState["TabCount"] != null)
                return Int32.Parse(ViewState["TabCount"].ToString());
            return 1;
        }
        set
        {
            ViewState["TabCount"] = value;
        }
    } 

    /// <summary>
    /// Security keys are set on every request: view state written in OnInit is not kept for the
    /// next one. Page_Load applies them.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        SetSecurityKeys();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling happens only on the first request. Postbacks rely on view state to keep the list
        // items and selections, which refilling would reset.
        if (!IsPostBack)
        {
            SetLanguageResource();
            lblTableHeader.Text = LanguageLoader.GetText(Constants.STRING_TIME_SCHEDULES);

            DoComboEditor(ReportController.GetTimeFormatType(),Constants.DISPLAY_MEMBER,Constants.VALUE_MEMBER,ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;

            bool isSelectPartition;
            // isSelectPartition tells whether the admin partition should be preselected in the
            // list. When it is false, the default selection stays.
            DoComboEditor(ReportController.GetPartitionData(out isSelectPartition,Constants.SCREEN_TIME_SCHEDULE),Constants.DISPLAY_MEMBER,Constants.VALUE_MEMBER, ddlPartition);
            if (isSelectPartition)
                ddlPartition.SelectedValue = AdminPartitionId.ToString();            
        }
        // Applied on every request, postbacks included. It is skipped when view state holds no
        // FieldSecurity.
        FieldSecurity fieldSecurity =
            ViewState[ViewStateKey.FieldSecurity] as FieldSecurity;
        if (fieldSecurity != null)
            fieldSecurity.ApplySecurity();
    }

    //convenient method to use when changing to another language.
    private void SetLanguageResource()
    {
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText(Constants.STRING_CONFIGURATION);

        // This checkbox is the 24-hour option on this page.
        chkTimeFormat.Text = LanguageLoader.GetText(Constants.REPORT_HOUR_FORMAT);

        gboReportCriteria.Text = LanguageLoader.GetText(Constants.REPORT_REPORT_CRITERIA);
        lblReportTitle.Text = LanguageLoader.GetText(Constants.REPORT_REPORT_TITLE);
        chkReportStructure.Text = LanguageLoader.GetText(Constants.REPORT_SHOW_REPORT_STRUCTURE);
        lnkPreview.Text = LanguageLoader.GetText(Constants.REPORT_PREVIEW) + Constants.WHITESPACE + LanguageLoader.GetText(Constants.STRING_REPORT);
        lblPartition.Text = LanguageLoader.GetText(Constants.STRING_PARTITION);

 
    }

    //convenient method to use when changing to another language.
    private void SetLanguageResource(ReportParameter rp )
    {
        // Creates the Crystal document for rp and applies translated captions to four section-1
        // text objects. The schedule and last-edited captions are also drawn in white, and the
        // colours come from _ReportController.
        ReportFactory rf = new ReportFactory();
        ReportDocument rd = rf.GetReportDocument(rp);

        // Section indexes 1, 3 and 4 are passed to SetColor with green, white and green in
        // matching order.
        int[] arrIndex = new int[] {1, 3, 4};
        Color[] arrColor = new Color[] {_ReportController.Green,_ReportController.White,_ReportController.Green};

        SetColor(ref rd, arrIndex, arrColor);

        TextObject textObject = (TextObject)rd.ReportDefinition.Sections[1].ReportObjects[Constants.TXT_SCHEDULE];
        textObject.Text = LanguageLoader.GetText(Constants.STRING_SCHEDULE);
        textObject.Color = _ReportController.White;

        TextObject textObjectScheduleName = (TextObject)rd.ReportDefinition.Sections[1].ReportObjects[Constants.TXT_TIME_SCHEDULE];
        textObjectScheduleName.Text = LanguageLoader.GetText(Constants.STRING_TIME_SCHEDULE);

        TextObject textObjectTimePeriod = (TextObject)rd.ReportDefinition.Sections[1].ReportObjects[Constants.TXT_TIME_PERIOD];
        textObjectTimePeriod.Text = LanguageLoader.GetText(Constants.REPORT_TIME_SCHEDULE_TIME_PERIOD);

        TextObject textObjectLastEdited = (TextObject)rd.ReportDefinition.Sections[1].ReportObjects[Constants.TXT_LASTEDITED];
        textObjectLastEdited.Text = LanguageLoader.GetText(Constants.STRING_LASTEDITED);
        textObjectLastEdited.Color = _ReportController.White;
    }

    /// <summary>
    /// A new page object serves each request, so a new controller is made on every preview click.
    /// </summary>
    private void SetUpQuery()
    {
        if (_ReportController == null)
            _ReportController = new ReportController();
    }

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        // No partition selected means no data fetch and no tab.
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText(Constants.STRING_PARTITION_NOT_ASSIGNED));
            return;
        }

        // Counts enabled tabs including the configuration tab. Seven previews plus configuration
        // gives 8, so the click is allowed. Eight previews give 9, so it is refused.
        int intTabVisible = 0;
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled)
                intTabVisible+=1;
        }

        if (intTabVisible > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;            
        }

        // The title stays an empty string when the box is empty.
        _sreportTitle = "";
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
            _sreportTitle = tbReportTitle.Text;

        _bShowReportStructure = chkReportStructure.Checked;

        DataSet ds = null; 
        // Failures while parsing the time format or the partition Guid, or while fetching, are
        // shown as a message, and the click ends without a tab.
        try
        {
            SetUpQuery(); 
            _ReportController.TimeFormatType = Int32.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chkTimeFormat.Checked;

            //Partition
            if (ddlPartition.SelectedItem != null)
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            else
                _ReportController.PartitionId = Guid.Empty;

            // The 24-hour choice goes to the controller property above and also straight into this
            // fetch.
            ds = _ReportController.GetDataForTimeSchedulesReport(chkTimeFormat.Checked); 

            if (!IsDataExist(ds, asyncPanel))
                return;         

            // Reached only when data exists, so an empty result or an exception leaves the earlier
            // value in place.
            Is24HourTimeFormat = chkTimeFormat.Checked;

        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }

        rp = new ReportParameter();

        rp.ReportData = ds;

        // Last-edited values are formatted row by row, and only when that column is present.
        if (ds.Tables[0].Columns.Contains(Constants.LAST_EDITED))
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                FormatDateTimeExt(dr, Constants.LAST_EDITED);
            }
        }

        rp.ReportTitle = _sreportTitle;

        // The Guid makes each preview's Session entry unique, so tabs already open keep their own
        // parameters.
        Guid uLayout = Guid.NewGuid();
        string customReportName = Constants.REPORT_DOCUMENT + uLayout.ToString();

        rp.ReportDllName = Constants.DLL_NAME;
        rp.ReportTemplateName = Constants.REPORT_TIMESCHEDULE;
        rp.ReportName = ReportName.TimeSchedule;

        rp.ShowReportStructure = chkReportStructure.Checked;

        // Server local time, formatted in 24-hour or 12-hour style by the checkbox value given to
        // the controller.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ?
            DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) :
            DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);

        rp.TimeFormat = _ReportController.TimeFormatType;

        // Its name is appended to the viewer URL below, linking this entry to the tab.
        Session[customReportName] = rp;

        ContentTabItem newTab = new ContentTabItem();
        newTab.Key = "key" + TabCount.ToString();
        // The caption includes an HTML button that passes this tab's key to closeTab when clicked
        // or touched.
        newTab.Text = LanguageLoader.GetText(Constants.REPORT_PREVIEW)+ "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" +
            newTab.Key.ToString() + "&quot;)' ontouchend='closeTab(&quot;" + newTab.Key.ToString() + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(newTab);
        newTab.ContentUrl = Constants.URL_VIEWER + customReportName;
        newTab.CssClass = Constants.i_PAD_SCROLL;
        // Selects the added tab at the index matching its key number, then advances the count.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount += 1; 

    }

    private static string SecreenName
    {
        get
        {
            return Constants.SCREEN_REPORT_TIMESCHEDULES;
        }
    }

    /// <summary>
    /// Binds the report-criteria group box to its security point under the time-schedules screen
    /// key and saves the result in view state for Page_Load.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        fieldSecurity.SetSecurityKey(gboReportCriteria, Constants.SCREEN_POINT_REPORT_CRITERIA);
        ViewState[ViewStateKey.FieldSecurity] = fieldSecurity;
    }

}
