/*
 * Builds the holidays report page. On first load it translates the labels and fills the
 * time-format and partition lists, and on every request it applies the field security stored in
 * view state. A preview click checks the partition and the tab limit, then configures a
 * ReportController from the form and fetches holiday data. It rewrites each row's schedule and
 * last-edit values for display and packs the result into a ReportParameter, saved in Session under
 * a new Guid-based name. It then adds a closable tab whose content URL carries that name. TabCount
 * in view state numbers these tabs across postbacks.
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
using Telratix.Common;

public partial class ReportLayer_HolidaysReport : BasePage, System.Web.SessionState.IRequiresSessionState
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
    /// Created on demand by SetUpQuery inside the preview handler. The report-document overload
    /// below takes its colours from it, so SetUpQuery must run first.
    /// </summary>
    ReportController _ReportController;
    /// <summary>
    /// Rebuilt on each preview click before it is stored in Session.
    /// </summary>
    ReportParameter rp;


    /// <summary>
    /// Number of the next preview tab, kept in view state so it survives postbacks. It starts at 1
    /// because tab 0 is the configuration tab. It supplies both the key and the selected index of
    /// the new tab: the first preview gets key "key1" and index 1, and the count then becomes 2.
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
    /// Security keys are registered here, before Page_Load reads them back from view state and
    /// applies them.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        SetSecurityKeys();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Labels and lists are filled only on the first request. On postbacks the controls keep
        // their items and selections through view state, and refilling them here would discard the
        // user's choices.
        if (!IsPostBack)
        {
            SetLanguageResource();
            lblTableHeader.Text = LanguageLoader.GetText(Constants.STRING_HOLIDAYS);

            DoComboEditor(ReportController.GetTimeFormatType(),Constants.DISPLAY_MEMBER,Constants.VALUE_MEMBER,ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;

            bool isSelectPartition;
            // GetPartitionData reports through isSelectPartition whether the admin partition
            // should be preselected. When it is false, the list keeps its default selection.
            DoComboEditor(ReportController.GetPartitionData(out isSelectPartition,Constants.SCREEN_HOLIDAYS),Constants.DISPLAY_MEMBER,Constants.VALUE_MEMBER, ddlPartition);
            if (isSelectPartition)
                ddlPartition.SelectedValue = AdminPartitionId.ToString();       
        }
        // Runs on every request, postbacks included, so the restrictions are applied again after
        // each round trip. Nothing happens when view state holds no FieldSecurity.
        FieldSecurity fieldSecurity =
            ViewState[ViewStateKey.FieldSecurity] as FieldSecurity;
        if (fieldSecurity != null)
            fieldSecurity.ApplySecurity();
    }

    //convenient method to use when changing to another language.
    private void SetLanguageResource()
    {
        gboReportCriteria.Text = LanguageLoader.GetText(Constants.REPORT_REPORT_CRITERIA);
        lblReportTitle.Text = LanguageLoader.GetText(Constants.REPORT_REPORT_TITLE);
        chkReportStructure.Text = LanguageLoader.GetText(Constants.REPORT_SHOW_REPORT_STRUCTURE);
        lnkPreview.Text = LanguageLoader.GetText(Constants.REPORT_PREVIEW) + Constants.WHITESPACE + LanguageLoader.GetText(Constants.STRING_REPORT);
        chk24HourTimeFormat.Text = LanguageLoader.GetText(Constants.REPORT_HOUR_FORMAT);
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText(Constants.STRING_CONFIGURATION);
        lblPartition.Text = LanguageLoader.GetText(Constants.STRING_PARTITION);
    }

    //convenient method to use when changing to another language.
    private void SetLanguageResource(ReportParameter rp)
    {
        // Loads the Crystal document that the factory builds from rp, then recolours and relabels
        // it in the current language. It needs _ReportController to be set, because the colours
        // come from it.
        ReportFactory rf = new ReportFactory();
        ReportDocument rd = rf.GetReportDocument(rp);

        // Section indexes 1, 3 and 4 go to SetColor with green, white and green, in that order.
        int[] arrIndex = new int[] {1, 3, 4};
        Color[] arrColor = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green };

        SetColor(ref rd, arrIndex, arrColor);

        // Both captions are looked up by object name in section 1. The cast throws if the named
        // object is not a text object.
        TextObject textObject = (TextObject)rd.ReportDefinition.Sections[1].ReportObjects[Constants.TXT_HOLIDAY];
        textObject.Text = LanguageLoader.GetText(Constants.STRING_HOLIDAY);

        TextObject textObjectCalendar = (TextObject)rd.ReportDefinition.Sections[1].ReportObjects[Constants.TXT_CALENDAR];
        textObjectCalendar.Text = LanguageLoader.GetText(Constants.REPORT_HOLIDAYS_CALENDAR);
        textObjectCalendar.Color = _ReportController.White;
    }



    /// <summary>
    /// A page object is created for each request, so every preview click starts with a new
    /// controller.
    /// </summary>
    private void SetUpQuery()
    {
        if (_ReportController == null)
            _ReportController = new ReportController();
    }

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        // Stops before counting tabs or fetching data when the partition list has no selection.
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText(Constants.STRING_PARTITION_NOT_ASSIGNED));
            return;
        }

        // Counts enabled tabs, the configuration tab included. With the configuration tab and
        // seven previews the count is 8, so one more preview is allowed. With eight previews the
        // count is 9, so the click is refused.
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

        // A non-empty title box is copied. An empty one leaves the title as an empty string.
        _sreportTitle = "";
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
            _sreportTitle = tbReportTitle.Text;
        
        _bShowReportStructure = chkReportStructure.Checked;

        DataSet ds = null;

        // Any exception from parsing the time-format value or the partition Guid, or from the data
        // fetch, is shown as a message and ends the click without adding a tab.
        try
        {
            SetUpQuery();
            _ReportController.TimeFormatType = Int32.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;

            //Partition
            if (ddlPartition.SelectedItem != null)
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            else
                _ReportController.PartitionId = Guid.Empty;

            // When IsDataExist returns false, the click ends here and no tab is added.
            ds = _ReportController.GetDataForReport("Holidays"); 

            if (!IsDataExist(ds, asyncPanel))
                return;

        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }

        rp = new ReportParameter();
        // Schedule text is rebuilt only when the result has both the Schedule column and the
        // last-edit column. Otherwise the rows go on as fetched.
        if (ds.Tables[0].Columns.Contains("Schedule") && ds.Tables[0].Columns.Contains(Constants.LAST_EDIT))
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Rows with an empty start date keep their Schedule value, but their last-edit
                // value is still formatted.
                if (!String.IsNullOrEmpty(dr[Constants.SDATE].ToString()))
                {
                    DateTime dDateTime = Convert.ToDateTime(dr[Constants.SDATE]);
                    string sDate = dDateTime.ToString(LanguageHelper.GLOBAL_FORMAT_DATE);
                    string sFromTime = FormatTimeExt(dr, Constants.FROM_TIME);
                    string sToTime = FormatTimeExt(dr, Constants.TO_TIME);
                    

                    // Produces the date in the global date format, the from-time, a dash and the
                    // to-time, joined by the whitespace constant.
                    dr["Schedule"] = sDate + Constants.WHITESPACE +  sFromTime + Constants.WHITESPACE + Constants.CHAR_DASH +  Constants.WHITESPACE + sToTime;
                }

                FormatDateTimeExt(dr, Constants.LAST_EDIT);
            }
        }

        rp.ReportData = ds;

        rp.ReportTitle = _sreportTitle;

        // A new Guid on each click gives every preview its own Session entry, so open tabs do not
        // overwrite each other's report parameters.
        Guid uLayout = Guid.NewGuid();
        string customReportName = Constants.REPORT_DOCUMENT + uLayout.ToString();

        rp.ReportDllName = Constants.DLL_NAME;
        rp.ReportTemplateName = Constants.REPORT_HOLIDAY;
        rp.ReportName = ReportName.Holiday;

        rp.ShowReportStructure = chkReportStructure.Checked;

        // The print time is read from the server's local clock and formatted in 24-hour or 12-hour
        // style, following the checkbox value set above.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? 
            DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) :
            DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);

        rp.TimeFormat = _ReportController.TimeFormatType;

        // This Session name links the stored parameters to the tab, because the same name is
        // appended to the viewer URL below.
        Session[customReportName] = rp;

        ContentTabItem newTab = new ContentTabItem();
        newTab.Key = "key" + TabCount.ToString();
        // The caption embeds an HTML close button that calls closeTab with this tab's key on click
        // and on touch end.
        newTab.Text = LanguageLoader.GetText(Constants.REPORT_PREVIEW) + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" +
            newTab.Key.ToString() + "&quot;)' ontouchend='closeTab(&quot;" + newTab.Key.ToString() + "&quot;)'>X</button>"; 
        UltraWebTab1.Tabs.Add(newTab);
        newTab.ContentUrl = Constants.URL_VIEWER + customReportName;
        newTab.CssClass = Constants.i_PAD_SCROLL;
        // Selects the tab just added, using the same count that formed its key, then advances the
        // count for the next preview.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount += 1; 
    }

    /// <summary>
    /// Applies SetTimeFormat to each row of the first table. A null DataSet, or one with no tables
    /// or no rows, is left alone.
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

    private void SetTimeFormat(DataRow dr)
    {
        int intOffsetMinutes = MiscUtils.CheckIntNull("UTCOffSet", dr);

        DateTime _LastEdit = Convert.ToDateTime(dr["LastEdit"]);

        // Index 2 shifts LastEdit by the row's UTCOffSet minutes: 08:00 with an offset of 120
        // becomes 10:00. Indexes 0 and 1 write the parsed value back unchanged, and any other
        // index leaves the cell as it was.
        switch (ddlTimeFormat.SelectedItemIndex)
        {
            case 0: 
                dr["LastEdit"] = _LastEdit; 
                break;
            case 2: // UTC
                dr["LastEdit"] = _LastEdit.AddMinutes(intOffsetMinutes);
                break;
            case 1: 
                dr["LastEdit"] = _LastEdit; 
                break;
        }

    }

    /// <summary>
    /// Fixed text used as the FieldSecurity screen key in SetSecurityKeys.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Report Holiday";
        }
    }

    /// <summary>
    /// Binds the report-criteria group box to the report-criteria security point and stores the
    /// object in view state for Page_Load to apply.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        fieldSecurity.SetSecurityKey(gboReportCriteria, Constants.SCREEN_POINT_REPORT_CRITERIA);
        ViewState[ViewStateKey.FieldSecurity] = fieldSecurity;
    }

}
