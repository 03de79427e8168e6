/*
 * Builds an attendance report preview from the selected badge number, partition, period and
 * optional in-time, and opens the result in a new tab. On the first request, OnInit records which
 * controls are security-controlled, and Page_Load then applies those rules and fills the lists.
 * Each click on preview creates a controller, queries the data and stores a ReportParameter in
 * Session under a new unique key. The new tab then loads ReportViewer.aspx with that key. The
 * TabCount value in ViewState carries across postbacks, so each preview tab gets its own key and
 * position.
 */
using System;
using System.IO;
using System.Data;
using System.Web.UI;
using Infragistics.Web.UI.LayoutControls;
using VelriRex.Languages;
using VelriRex.Reports.Controllers;

public partial class ReportLayer_AttendanceReport : BasePage
{
    /// <summary>
    /// Created lazily by SetUpQuery. A new page instance serves each request, so this field is
    /// rebuilt on every preview click.
    /// </summary>
    ReportController _ReportController;
    ReportParameter rp;

    #region Public properties

    /// <summary>
    /// Counts the preview tabs opened so far, and defaults to 1 because tab 0 is the configuration
    /// tab. The first preview therefore gets key "key1" and is selected at index 1.
    /// </summary>
    public int TabCount
    {
        get
        {
            if (ViewState["TabCount"] != null)
            {
                return int.Parse(ViewState["TabCount"].ToString());
            }
            return 1;
        }

        set
        {
            ViewState["TabCount"] = value;
        }
    }

    #endregion

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Security keys are registered only on the first request, and Page_Load of that same
        // request reads them back from ViewState.
        if(IsPostBack == false)
        { 

            SetSecurityKeys();
        }

    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SetLanguageResource();
            DoComboEditor(ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;
            bool bIsAdmin;
            // Populate Partition ComboBox
            DoComboEditor(ReportController.GetPartitionData(out bIsAdmin, 9), "DisplayMember", "ValueMember", ddlPartition);

            if (bIsAdmin)
            {
                ddlPartition.SelectedValue = AdminPartitionId.ToString();
            }
           
            PopulateHours();
            PopulateMinutes();
            // Called directly so the start-of-week or date-range panel matches the initial period
            // choice before any postback happens.
            rgPeriod_SelectedIndexChanged(null, null);

            FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
            if(fieldSecurity != null)
            {
                fieldSecurity.ApplySecurity();
            }
        }
    }
    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }

        int iTabCount = 0;
        // Counts every enabled tab, including the configuration tab, so at most seven preview tabs
        // can be open next to it.
        for (int iIndexTab = 0; iIndexTab < UltraWebTab1.Tabs.Count; iIndexTab++)
        {
            if (UltraWebTab1.Tabs[iIndexTab].Enabled == true)
                iTabCount = iTabCount + 1;
        }

        if (iTabCount > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }

        _sreportTitle = "";
        if (tbReportTitle.Text == null || tbReportTitle.Text.Equals("") == false)
        {
            _sreportTitle = tbReportTitle.Text;
        }

        _bShowReportStructure = chkReportStructure.Checked;

        DataSet resultSet = null;

        try
        {           
            SetUpQuery();
            _ReportController.TimeFormatType= int.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat= chk24HourTimeFormat.Checked;


            DateTime[] period = GetDateRange();
            // An empty badge box becomes -1. Non-numeric text throws, and the catch below shows
            // the exception message instead of a report.
            long badgeNo = string.IsNullOrEmpty(txtBadgeNo.Text) ? -1 : Convert.ToInt64(txtBadgeNo.Text);
            double inTime = 0;
            if (chkInTime.Checked == true)
            {
                string shortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

                // Joins today's short date with the chosen hour and minute, then parses the text
                // with the current culture's pattern plus "HH:mm". "12" and "00" are used when
                // nothing is selected.
                DateTime dtTime = DateTime.ParseExact(String.Format(DateTime.Now.ToShortDateString() + " {0}:{1}",
                                                                       ddlHour.SelectedItem == null ? "12" : ddlHour.SelectedItem.Text,
                                                                       ddlMinutes.SelectedItem == null ? "00" : ddlMinutes.SelectedItem.Text),
                                                                           shortDatePattern + " HH:mm",
                                                                           null);
                // Reduces the parsed time to minutes after midnight. For example, hour "13" and
                // minutes "05" give 13*60+5 = 785, and the default "12" gives 720.
                inTime = new TimeSpan(dtTime.Hour, dtTime.Minute, dtTime.Second).TotalMinutes;
            }

            if (ddlPartition.SelectedItem != null)
            {
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            }
            else
            {
                _ReportController.PartitionId = Guid.Empty;
            }
            resultSet = _ReportController.GetDataForAttendanceReport(badgeNo,
                                                                     period[0],
                                                                     period[1],
                                                                     inTime);
            
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }

        //if resultSet is not null and record count greater than 0 the show report otherwise show message box 

        if (!IsDataExist(resultSet, asyncPanel))
        {
            return;
        }

        rp = new ReportParameter();

        rp.ReportData = resultSet;
        rp.ReportTitle = _sreportTitle;
        Guid guidUniquindentifier = Guid.NewGuid();
        // A fresh GUID gives each preview its own Session entry, so several open tabs never
        // overwrite each other's report data.
        String sReportDocKey = "ReportDocument" + guidUniquindentifier.ToString();

        rp.ReportDllName = "VelriRex.Reports";

        // Path of the Crystal Report template 
        rp.ReportTemplateName = "VelriRex.Reports.Attendance.CrystalTemplate.AttendanceReport";
        rp.ReportName = ReportName.Attendance;
        rp.ShowReportStructure = chkReportStructure.Checked;

        // Uses a fixed month/day/year layout whatever the culture, and only the hour style follows
        // the 24-hour checkbox.
        rp.PrintDateTime = chk24HourTimeFormat.Checked ? DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") : DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt");
        rp.TimeFormat= _ReportController.TimeFormatType;
        Session[sReportDocKey] = rp;
        ContentTabItem tab = new ContentTabItem();
        tab.Key = "key" + TabCount;
        // Puts a close button in the tab header that calls the client-side closeTab with this
        // tab's key. The &quot; entities keep the key quoted inside the onclick attribute.
        tab.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + tab.Key + "&quot;)' ontouchend='closeTab(&quot;" + tab.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(tab);
        tab.ContentPane.ContentUrl = "ReportViewer.aspx?Name=" + sReportDocKey;
        tab.CssClass = "iPadScroll";
        // Selects the new tab by index and then advances the counter, so the next preview gets a
        // different key.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount++;
    }
    protected void rgPeriod_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Value "2" switches to an explicit From/To range, with both dates starting at now. Any
        // other value uses a week that begins on a chosen day.
        if (rgPeriod.SelectedValue.Equals("2"))
        {
            dateFrom.Value = dateTo.Value = DateTime.Now;
            pnlDateRange.Visible = true;
            pnlStartOfWeek.Visible = false;
        }
        else
        {
            // DayNames is ordered Sunday first, so the combo's selected index lines up with the
            // DayOfWeek numbers that GetDateRange maps it to.
            cmbStartOfWeek.DataSource = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.DayNames;
            cmbStartOfWeek.SelectedItemIndex = 0;
            pnlDateRange.Visible = false;
            pnlStartOfWeek.Visible = true;
        }
    }
    protected void chkInTime_CheckedChanged(object sender, EventArgs e)
    {
        if (chkInTime.Checked == true)
        {
            pnlInTime.Visible = true;
        }
        else
        {
            pnlInTime.Visible = false;
        }
    }
    void PopulateHours()
    {
        // Hours begin with "12" and then run 01 to 23, skipping 12 in sequence. Because they are
        // parsed with "HH", "12" means noon.
        ddlHour.DataSource = new string[] {"12","01","02","03", "04", "05",
                                           "06", "07", "08", "09", "10", "11","13","14","15","16","17","18",
                                           "19","20","21","22","23" };
    }
    void PopulateMinutes()
    {
        string[] minutes = new string[60];
        minutes[0] = "00";
        for (int OuterCounter = 1; OuterCounter < 60; OuterCounter++)
        {
            // Pads single digits, so 5 becomes "05" and matches the "mm" part of the parse
            // pattern.
            minutes[OuterCounter] = OuterCounter.ToString().PadLeft(2,'0');
        }
        ddlMinutes.DataSource = minutes;
    }
    /// <summary>
    /// Returns the start and end dates of the chosen period. If the period index is not 0, 1 or 2,
    /// both entries stay at DateTime.MinValue.
    /// </summary>
    DateTime[] GetDateRange()
    {
        DateTime[] result = new DateTime[2];
        int nDaysDifference = 0;
        DateTime today = DateTime.Today.Date;
        DayOfWeek currentday = DateTime.Now.DayOfWeek;
        DayOfWeek startday = DayOfWeek.Sunday;
        // Maps the combo index straight to a weekday. When nothing matches, the default of Sunday
        // is kept.
        if (cmbStartOfWeek.SelectedItemIndex == 0)
        {
            startday = DayOfWeek.Sunday;
        }
        else if (cmbStartOfWeek.SelectedItemIndex == 1)
        {
            startday = DayOfWeek.Monday;
        }
        else if (cmbStartOfWeek.SelectedItemIndex == 2)
        {
            startday = DayOfWeek.Tuesday;
        }
        else if (cmbStartOfWeek.SelectedItemIndex == 3)
        {
            startday = DayOfWeek.Wednesday;
        }
        else if (cmbStartOfWeek.SelectedItemIndex == 4)
        {
            startday = DayOfWeek.Thursday;
        }
        else if (cmbStartOfWeek.SelectedItemIndex == 5)
        {
            startday = DayOfWeek.Friday;
        }
        else if (cmbStartOfWeek.SelectedItemIndex == 6)
        {
            startday = DayOfWeek.Saturday;
        }
        if (rgPeriod.SelectedIndex == 0)
        {
            // The week starts on or before today. For example, Wednesday (3) with a Monday (1)
            // start gives 2, so the range runs from two days ago, Monday, through the following
            // Sunday.
            if ((int)currentday - (int)startday > -1)
            {
                nDaysDifference = (int)currentday - (int)startday;
                result[0] = today.AddDays(-nDaysDifference);
                result[1] = result[0].AddDays(6);
            }
            else
            {
                // The start day falls later in the week than today. For example, Sunday (0) with a
                // Monday (1) start gives 7-1 = 6, so the week began six days ago on Monday and
                // ends today.
                nDaysDifference = (int)startday - (int)currentday;
                nDaysDifference = 7 - nDaysDifference;
                result[0] = today.AddDays(-nDaysDifference);
                result[1] = result[0].AddDays(6);
            }
        }
        else if(rgPeriod.SelectedIndex == 1)
        {
            if ((int)currentday - (int)startday > -1)
            {
                nDaysDifference = (int)currentday - (int)startday;
                result[0] = today.AddDays(-nDaysDifference);
                result[1] = result[0].AddDays(6);
            }
            else
            {
                nDaysDifference = (int)startday - (int)currentday;
                nDaysDifference = 7 - nDaysDifference;
                result[0] = today.AddDays(-nDaysDifference);
                result[1] = result[0].AddDays(6);
            }
            // Last week repeats the current-week calculation and then moves both ends back seven
            // days.
            result[0] = result[0].AddDays(-7);
            result[1] = result[1].AddDays(-7);
        }
        else if(rgPeriod.SelectedIndex == 2)
        {
            // Custom dates are parsed from the picker text with the current culture. A parse
            // failure throws into LinkPreview_Click's catch.
            result[0] = Convert.ToDateTime(dateFrom.Text);
            result[1] = Convert.ToDateTime(dateTo.Text);
        }

        return result;
    }
    #region Private Methods
    /// <summary>
    /// Creates the report controller if it does not exist yet.
    /// </summary>
    void SetUpQuery()
    {
        if (_ReportController == null)
        {
            _ReportController = new ReportController();
        }

    }
    /// <summary>
    /// Sets Labels on the Page based on the configured language.
    /// </summary>
    private void SetLanguageResource()
    {
        // Every caption comes from LanguageLoader, so this must run before the radio items and
        // tabs are shown. It runs only on the first request and relies on ViewState to keep the
        // text afterwards.
        Page.Title = LanguageLoader.GetText("String_Attendance");


        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        lblTableHeader.Text = LanguageLoader.GetText("String_Attendance");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        WebGroupBox1.Text = LanguageLoader.GetText("TimeAndAttendance_SelectionCriteria");
        lblBadgeNo.Text = LanguageLoader.GetText("String_BadgeNo");
        WebGroupBox2.Text = LanguageLoader.GetText("TimeAndAttendance_Period");
        rgPeriod.Items[0].Text = LanguageLoader.GetText("TimeAndAttendance_CurrentWeek");
        rgPeriod.Items[1].Text = LanguageLoader.GetText("TimeAndAttendance_LastWeek");
        rgPeriod.Items[2].Text = LanguageLoader.GetText("TimeAndAttendance_Other");
        lblFrom.Text = LanguageLoader.GetText("String_From");
        lblTo.Text = LanguageLoader.GetText("String_To");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
       
        lblPartition.Text = LanguageLoader.GetText("String_Partition");

        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkInTime.Text = LanguageLoader.GetText("String_In_Time");
        lblStartOfWeek.Text = LanguageLoader.GetText("TimeAndAttendance_StartofWeek");

    }
    #endregion

    #region Security

    /// <summary>
    /// Serves as the ScreenKey that groups all the field security keys below.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Report Attendance";
        }
    }

    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();

        fieldSecurity.ScreenKey = ReportLayer_AttendanceReport.SecreenName;

        // A label and its input share one key so that the same security rule covers both together.
        fieldSecurity.SetSecurityKey(this.txtBadgeNo, "Badge No");
        fieldSecurity.SetSecurityKey(this.lblBadgeNo, "Badge No");

        fieldSecurity.SetSecurityKey(this.WebGroupBox2, "Period");

        fieldSecurity.SetSecurityKey(this.cmbStartOfWeek, "Start of Week");
        fieldSecurity.SetSecurityKey(this.lblStartOfWeek, "Start of Week");

        fieldSecurity.SetSecurityKey(this.lblFrom, "From");
        fieldSecurity.SetSecurityKey(this.dateFrom, "From");

        fieldSecurity.SetSecurityKey(this.lblTo, "To");
        fieldSecurity.SetSecurityKey(this.dateTo, "To");

        fieldSecurity.SetSecurityKey(this.chkInTime, "In-Time");
        fieldSecurity.SetSecurityKey(this.pnlInTime, "In-Time");
        fieldSecurity.SetSecurityKey(this.gboReportCriteria, "Report Criteria");
       

        // Kept in ViewState so that Page_Load can call ApplySecurity on the same object.
        this.ViewState["fieldSecurity"] = fieldSecurity;
    }

    #endregion
}
