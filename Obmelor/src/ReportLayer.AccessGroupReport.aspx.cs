/*
 * Builds the access group report page. The user picks all groups, one group or a range of group
 * numbers, plus a partition and a time format, and each preview opens the report in a new tab.
 * OnInit creates the ReportController and the field security on every request; Page_Load applies
 * that security and fills texts and lists only on the first load. LinkPreview_Click checks the tab
 * count and the inputs, queries the data, formats LastEdit, and stores a ReportParameter in the
 * session under a new GUID-based name. It then adds a tab whose URL carries that name.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Misc;
using Telratix.Common;
using VelriRex.Reports.Controllers;
using VelriRex.Languages;

public partial class ReportLayer_AccessGroupReport : BasePage
{
    /// <summary>
    /// Created by SetUpData during OnInit and used by the preview. SetUpQuery creates it only when
    /// it is missing.
    /// </summary>
    private ReportController _ReportController;
    private DataSet staticDataSet;
    /// <summary>
    /// Parameters of the latest preview, built fresh on each LinkPreview_Click.
    /// </summary>
    private ReportParameter rp;

    /// <summary>
    /// Defaults to 1 when view state has no value, so the first preview gets the key key1 and tab
    /// index 1, after the configuration tab at index 0. Each preview raises the count by one.
    /// </summary>
    public int TabCount
    {
        get
        {
            if (ViewState["TabCount"] != null)
                return int.Parse(ViewState["TabCount"].ToString());

            return 1;
        }
        set { ViewState["TabCount"] = value; }
    }

    /// <summary>
    /// SetUpData runs before the base OnInit, so the controller and the lookup data exist for every
    /// later step of the request.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        SetUpData();
        base.OnInit(e);

        // Built on every request: written before view state tracking starts, it is not kept
        // across postbacks (nor could it be, as it holds the controls).
        SetSecurityKeys();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SetLanguageResource();
            setUpField();
            populateReportCriteria();
            ddlTimeFormat.SelectedItemIndex = 0;
        }
        // The script block is added on every request, so the client endRequestHandler runs after
        // each response.
        Infragistics.WebUI.Shared.CallBackManager.AddScriptBlock(Page, null, "<script type='text/javascript'>endRequestHandler();</script>");

        // An en-US culture with NumberGroupSizes of {0} makes the spin editors show numbers
        // without group separators, so 1000 appears rather than 1,000.
        System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
        ci.NumberFormat.NumberGroupSizes = new int[] { 0 };
        spinTo.Culture = ci;
        spinFrom.Culture = ci;

        // Security is set up in OnInit on every request and applied here.
        FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null)
        {
            fieldSecurity.ApplySecurity();
        }
    }

    /// <summary>
    /// The range starts as 1 to 1000. All three selection inputs start disabled until
    /// rgSelection_SelectedIndexChanged enables the ones for the chosen mode.
    /// </summary>
    private void setUpField()
    {
        spinFrom.MinValue = 1;
        spinTo.MinValue = 1;

        spinFrom.Text = "1";
        spinTo.Text = "1000";

        // The spin editors' maximum is far above int range; the values are later read with
        // Convert.ToInt32, so the range check refuses any value above 2147483647 first.
        spinFrom.MaxValue = 10000000000000000000;
        spinTo.MaxValue = 10000000000000000000;

        spinFrom.Enabled = false;
        spinTo.Enabled = false;
        cmbAccessGroup.Enabled = false;

        DoComboEditor(ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", ddlTimeFormat);

        bool isMembershipNotAssigned;
        // the partitions of the access groups (device type 8)
        DoComboEditor(ReportController.GetPartitionData(out isMembershipNotAssigned, (int)CardAccess.Enumerators.Types.DeviceType.AccessGroups), "DisplayMember", "ValueMember", ddlPartition);
        // When GetPartitionData reports that no membership is assigned, the admin partition is
        // preselected.
        if (isMembershipNotAssigned)
        {
            ddlPartition.SelectedValue = AdminPartitionId.ToString();
        }
    }
    private void SetLanguageResource()
    {
        Page.Title = LanguageLoader.GetText("String_Access_Groups");
        lblTableHeader.Text = LanguageLoader.GetText("String_Access_Groups");
        WebGroupBox1.Text = LanguageLoader.GetText("ReportAccessGroup_SearchOption");
        lblTo.Text = LanguageLoader.GetText("String_tolowercase");
        rgSelection.Items[0].Text = LanguageLoader.GetText("ReportAccessGroup_AllGroup");
        rgSelection.Items[1].Text = LanguageLoader.GetText("String_AccessGroup");
        rgSelection.Items[2].Text = LanguageLoader.GetText("ReportAccessGroup_AccGroupRange");
        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkNewPage.Text = LanguageLoader.GetText("ReportAccessGroup_NewPage");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        lblPartition.Text = LanguageLoader.GetText("String_Partition");
    }
    /// <summary>
    /// Loads the report document through ReportFactory, colors sections 1, 3, 4 and 5, and sets the
    /// localized texts of the section 1 headings, each found by its object name.
    /// </summary>
    public void SetLanguageResourceAndColor(ReportParameter rp)
    {
        ReportFactory objReportFact = new ReportFactory();
        CrystalDecisions.CrystalReports.Engine.ReportDocument objReport = objReportFact.GetReportDocument(rp);

        SetColor(ref objReport, 1, _ReportController.Green);
        SetColor(ref objReport, 3, _ReportController.DarkBlue);
        SetColor(ref objReport, 4, _ReportController.White);
        SetColor(ref objReport, 5, _ReportController.Green);

        CrystalDecisions.CrystalReports.Engine.TextObject txtAccessGroup = (CrystalDecisions.CrystalReports.Engine.TextObject)objReport.ReportDefinition.Sections[1].ReportObjects["txtAccessGroup"];
        txtAccessGroup.Text = LanguageLoader.GetText("String_AccessGroup");
        txtAccessGroup.Color = _ReportController.DarkBlue;

        CrystalDecisions.CrystalReports.Engine.TextObject txtPanel = (CrystalDecisions.CrystalReports.Engine.TextObject)objReport.ReportDefinition.Sections[1].ReportObjects["txtPanel"];
        txtPanel.Text = LanguageLoader.GetText("String_Panel");
        txtPanel.Color = _ReportController.White;

        ((CrystalDecisions.CrystalReports.Engine.TextObject)objReport.ReportDefinition.Sections[1].ReportObjects["txtReader"]).Text = LanguageLoader.GetText("String_Reader");
        ((CrystalDecisions.CrystalReports.Engine.TextObject)objReport.ReportDefinition.Sections[1].ReportObjects["txtSchedule"]).Text = LanguageLoader.GetText("String_Schedule");

        CrystalDecisions.CrystalReports.Engine.TextObject txtLastEdit = (CrystalDecisions.CrystalReports.Engine.TextObject)objReport.ReportDefinition.Sections[1].ReportObjects["txtLastEdit"];
        txtLastEdit.Text = LanguageLoader.GetText("String_Last_Edit");
        txtLastEdit.Color = _ReportController.DarkBlue;
    }

    private void SetUpData()
    {
        if (_ReportController == null)
            _ReportController = new ReportController();

        staticDataSet = _ReportController.GetLookkupData("AccessGroup");
    }

    private void SetUpQuery()
    {
        if (_ReportController == null)
            _ReportController = new ReportController();
    }

    /// <summary>
    /// Checks the two modes that take input. The branches exclude each other, so only the first
    /// failing rule is reported. When one group is required and none is selected, it re-enables the
    /// list and lowers the master page's hidReportPreviewed value by one, so 3 becomes 2.
    /// </summary>
    private bool isValidInputData()
    {
        HiddenField hidReportPreviewed = Page.Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hiddenTabsId = Page.Master.FindControl("hiddenTabsId") as HiddenField;

        bool bIsValidInput = true;
        if (rgSelection.SelectedIndex == 1 && (cmbAccessGroup.SelectedItemIndex == -1))
        {
            cmbAccessGroup.Enabled = true;
            hidReportPreviewed.Value = Convert.ToInt16(hidReportPreviewed.Value) - 1 + "";
            ShowMessage("Select an access group", asyncPanel);
            bIsValidInput = false;
        }

        else if (rgSelection.SelectedIndex == 2 && (Convert.ToDecimal(spinFrom.Value) > int.MaxValue || Convert.ToDecimal(spinTo.Value) > int.MaxValue))
        {
            ShowMessage("Value should not be greater than " + int.MaxValue, asyncPanel);
            bIsValidInput = false;
        }
        else if (rgSelection.SelectedIndex == 2 && ((Convert.ToInt32(spinFrom.Value)) > (Convert.ToInt32(spinTo.Value))))
        {
            // Once both values are in int range, a start above the end, such as 50 to 10, is
            // refused.
            ShowMessage("End Value should not be less then Start Value", asyncPanel);
            bIsValidInput = false;
        }
        return bIsValidInput;
    }

    /// <summary>
    /// Translates the Description column through LanguageLoader and lists it with Agno as each
    /// item's value.
    /// </summary>
    private void populateReportCriteria()
    {
        DataSet ds = _ReportController.GetLookkupData("AccessGroup");
        LanguageLoader.TranslateTable(ds.Tables[0], "List", "Description");
        DoComboEditor(ds.Tables[0], "Description", "Agno", cmbAccessGroup);
        cmbAccessGroup.DropDownContainerWidth = new Unit(300);
    }

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        // Without a partition, nothing is queried.
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }

        // Counts every enabled tab, including the configuration tab. With that tab and eight
        // previews enabled, the count is 9 and the preview is refused.
        int tab = 0;
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled)
                tab = tab + 1;
        }

        if (tab > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }

        if (!isValidInputData())
        {
            return;
        }
        // The title is reset on each click and taken from tbReportTitle unless that text is an
        // empty string.
        _sreportTitle = "";

        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
        {
            _sreportTitle = tbReportTitle.Text;
        }

        _bShowReportStructure = chkReportStructure.Checked;

        // Mode 0 leaves both numbers at 0 and asks for the entire view; mode 1 sets only AgnoA;
        // mode 2 sets both from the range.
        int AgnoA = 0;
        int AgnoB = 0;
        if (rgSelection.SelectedIndex == 1)
        {
            // An empty selected value becomes a null string, which Convert.ToInt32 turns into 0.
            AgnoA = Convert.ToInt32(String.IsNullOrEmpty(cmbAccessGroup.SelectedValue) ? null : cmbAccessGroup.SelectedValue);
            cmbAccessGroup.Enabled = true;
        }
        else if (rgSelection.SelectedIndex == 2)
        {
            AgnoA = Convert.ToInt32(spinFrom.Value);
            AgnoB = Convert.ToInt32(spinTo.Value);

            // A reversed range shows the no-records message instead of running the query.
            if (AgnoA > AgnoB)
            {
                ShowMessage(LanguageLoader.GetText("PersonnelView_NoRecordsFound"));
                return;
            }
        }

        DataSet ds = null;

        // Any exception here, such as a time format value that Int32.Parse cannot read or a
        // partition value that Guid.Parse rejects, is shown as a message and ends the click.
        try
        {
            bool isEntireViewSelected = (rgSelection.SelectedIndex == 0) ? true : false;

            SetUpQuery();
            _ReportController.TimeFormatType = Int32.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            Is24HourTimeFormat = chk24HourTimeFormat.Checked;

            if (ddlPartition.SelectedItem != null)
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            else
                _ReportController.PartitionId = Guid.Empty;

            ds = _ReportController.GetDataForAccessGroupReport(isEntireViewSelected, AgnoA, AgnoB);
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }

        // When IsDataExist returns false, the click ends without adding a tab.
        if (!IsDataExist(ds, asyncPanel))
            return;

        // Apply this to date time except global time 24,24hr or 12hr
        rp = new ReportParameter();

        // LastEdit is reformatted in place for each row, but only when the table has rows and that
        // column.
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Contains("LastEdit"))
        {
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                FormatDateTimeExt(row, "LastEdit");
            }
        }

        rp.ReportData = ds;
        rp.ReportTitle = _sreportTitle;
        // A new GUID on each click gives each preview its own session key, so earlier previews
        // keep their parameters.
        Guid rptguid = System.Guid.NewGuid();
        string sRepName = "ReportDocument" + rptguid.ToString();
        rp.ReportDllName = "VelriRex.Reports";
        rp.ReportTemplateName = "VelriRex.Reports.AccessGroups.CrystalTemplate.AccessGroups";
        rp.ReportName = ReportName.AccessGroup;
        rp.ShowReportStructure = chkReportStructure.Checked;
        rp.NewPage = chkNewPage.Checked;
        // The print time uses the 24-hour or the 12-hour global report format, following the flag
        // stored on the controller.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : System.DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
        rp.TimeFormat = _ReportController.TimeFormatType;
        Session[sRepName] = rp;
        var TabToAdd = new Infragistics.Web.UI.LayoutControls.ContentTabItem();
        TabToAdd.Key = "key" + TabCount;
        // The tab text embeds a close button that calls the page script closeTab with this tab's
        // key, on click and on touch.
        TabToAdd.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + TabToAdd.Key + "&quot;)' ontouchend='closeTab(&quot;" + TabToAdd.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(TabToAdd);
        // The Name query value passed to ReportViewer.aspx is the session key under which rp was
        // stored.
        TabToAdd.ContentUrl = "ReportViewer.aspx?Name=" + sRepName;
        TabToAdd.CssClass = "iPadScroll";
        // The new tab is selected at the current TabCount, and the count then grows so the next
        // tab gets a new key.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount++;
    }
    /// <summary>
    /// Enables only the inputs for the chosen mode: none for 0, the access group list for 1, and
    /// the range editors, made writable, for any other value.
    /// </summary>
    protected void rgSelection_SelectedIndexChanged(object sender, EventArgs e)
    {
        int rgSelectionValue = int.Parse(rgSelection.SelectedValue);
        if (rgSelectionValue == 0)
        {
            cmbAccessGroup.Enabled = false;
            spinFrom.Enabled = false;
            spinTo.Enabled = false;
            return;
        }
        if (rgSelectionValue == 1)
        {
            cmbAccessGroup.Enabled = true;
            spinFrom.Enabled = false;
            spinTo.Enabled = false;
            return;
        }

        cmbAccessGroup.Enabled = false;
        spinFrom.Enabled = true;
        spinTo.Enabled = true;
        spinFrom.ReadOnly = false;
        spinTo.ReadOnly = false;

    }

    private void DoSetTimeFormat(DataSet ds)
    {
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                SetTimeFormat(row);
            }
        }
    }

    /// <summary>
    /// Shifts LastEdit by the selected format. Index 0 adds MiscUtils.GetUTCOffset minutes, index 2
    /// adds the row's UTCOffSet minutes, and index 1 keeps the stored time, so an offset of 60
    /// turns 10:00 into 11:00. Any other index leaves the row unchanged.
    /// </summary>
    private void SetTimeFormat(DataRow dr)
    {
        int iUTCOffset = MiscUtils.CheckIntNull("UTCOffSet", dr);
        DateTime dtTime = Convert.ToDateTime(dr["LastEdit"]);
        switch (ddlTimeFormat.SelectedItemIndex)
        {
            case 0:
                dr["LastEdit"] = dtTime.AddMinutes(MiscUtils.GetUTCOffset);
                break;
            case 2:
                dr["LastEdit"] = dtTime.AddMinutes(iUTCOffset);
                break;
            case 1:
                dr["LastEdit"] = dtTime;
                break;
        }
    }


    private static string SecreenName { get { return "Report Access Groups"; } }

    /// <summary>
    /// Pairs each control with its name under the Report Access Groups screen key, and keeps the
    /// object in view state so Page_Load can apply it.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity() { ScreenKey = SecreenName };
        fieldSecurity.SetSecurityKey(WebGroupBox1,"Search Option");
        fieldSecurity.SetSecurityKey(rgSelection, "All Group");
        fieldSecurity.SetSecurityKey(cmbAccessGroup, "Access Group");
        fieldSecurity.SetSecurityKey(spinFrom, "Acc Group Range From");
        fieldSecurity.SetSecurityKey(spinTo, "Acc Group Range To");
        fieldSecurity.SetSecurityKey(gboReportCriteria, "Report Criteria");

        this.ViewState["fieldSecurity"] = fieldSecurity;
    }

    string[] previewTabs = { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4", "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8" };
}
