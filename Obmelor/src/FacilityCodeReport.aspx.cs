/*
 * Builds a facility-code report preview from the user's chosen time format, partition, title and
 * structure option. On Preview, a ReportController fetches the "FacilityCode" data set, which is
 * packed with template and formatting settings into a ReportParameter. That parameter is stored in
 * Session under a fresh key, and a new closable tab is opened whose content URL passes the key to
 * ReportViewer.aspx. Field security is built in OnInit on every request, stored in ViewState and
 * applied at the end of Page_Load. TabCount, also kept in ViewState, numbers the preview tabs
 * across postbacks.
 */
using System;
using System.Data;
using VelriRex.Reports.Controllers;
using VelriRex.Languages;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing;
using Infragistics.Web.UI.LayoutControls;
using Telratix.Common;
using Infragistics.Web.UI.ListControls;
using Newtonsoft.Json.Linq;

public partial class ReportLayer_FacilityCodeReport : BasePage
{
    private ReportController _ReportController;
    /// <summary>
    /// Assigned anew on each preview; like every page field it does not survive to the next
    /// request.
    /// </summary>
    private ReportParameter rp;

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Security keys are built on every request (FieldSecurity holds the page's controls and is
        // not saved in ViewState); Page_Load reads them back and applies them.
        SetSecurityKeys();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Labels and drop-downs are filled only on the first request, so postbacks keep the user's
        // selections instead of resetting them.
        if (!IsPostBack)
        {
            SetLanguageResource();
            lblTableHeader.Text = LanguageLoader.GetText("String_FacilityCode");

            BasePage.DoComboEditor(ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", (System.Web.UI.Control)ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;
            bool showAll;
            BasePage.DoComboEditor(ReportController.GetPartitionData(out showAll, (int)CardAccess.Enumerators.Types.DeviceType.Facility), "DisplayMember", "ValueMember", (System.Web.UI.Control)this.ddlPartition);
            // When GetPartitionData reports showAll through its out parameter, the admin partition
            // is preselected.
            if (showAll) { this.ddlPartition.SelectedValue = BasePage.AdminPartitionId.ToString(); }
        }            

        // The as-cast yields null when ViewState has no entry, and security is then skipped.
        FieldSecurity secure = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (secure != null) { secure.ApplySecurity(); }
    }

    private void SetLanguageResource()
    {
        this.gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        this.lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        this.chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        this.lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        this.chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        this.UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        this.lblPartition.Text = LanguageLoader.GetText("String_Partition");
    }

    private void SetLanguageResource(ReportParameter rp)
    {
        ReportFactory rf = new ReportFactory();
        ReportDocument rd = rf.GetReportDocument(rp);

        // rowList and rowColors are parallel arrays matched by position: row 1 green, row 3 white,
        // row 4 green.
        int[] rowList = new int[] { 1, 3, 4 };
        Color[] rowColors = new Color[] { 
            _ReportController.Green, 
            _ReportController.White,
            _ReportController.Green
        };
        SetColor(ref rd, rowList, rowColors);
        (rd.ReportDefinition.Sections[1].ReportObjects["txtFacilityCode1"] as TextObject).Text = LanguageLoader.GetText("String_FacilityCode");
        (rd.ReportDefinition.Sections[1].ReportObjects["txtPanelID"] as TextObject).Color = _ReportController.White;
        (rd.ReportDefinition.Sections[1].ReportObjects["txtPanel"] as TextObject).Color = _ReportController.White;
        (rd.ReportDefinition.Sections[1].ReportObjects["txtLastEdit"] as TextObject).Color = _ReportController.White;
        (rd.ReportDefinition.Sections[1].ReportObjects["txtSL1"] as TextObject).Text = LanguageLoader.GetText("Report_SL");
        (rd.ReportDefinition.Sections[1].ReportObjects["txtFacilityCode2"] as TextObject).Text = LanguageLoader.GetText("String_FacilityCode");
        (rd.ReportDefinition.Sections[1].ReportObjects["txtSL2"] as TextObject).Text = LanguageLoader.GetText("Report_SL");
        (rd.ReportDefinition.Sections[1].ReportObjects["txtFacilityCode3"] as TextObject).Text = LanguageLoader.GetText("String_FacilityCode");
        (rd.ReportDefinition.Sections[1].ReportObjects["txtSL3"] as TextObject).Text = LanguageLoader.GetText("Report_SL");
        (rd.ReportDefinition.Sections[1].ReportObjects["txtFacilityCode4"] as TextObject).Text = LanguageLoader.GetText("String_FacilityCode");
        (rd.ReportDefinition.Sections[1].ReportObjects["txtSL4"] as TextObject).Text = LanguageLoader.GetText("Report_SL");
    }

    private void SetUpQuery()
    {
        // Creates the controller lazily, at most once per request, since page fields start empty
        // on each request.
        if (_ReportController == null) { _ReportController = new ReportController(); }
    }

    private string[] previewTabs = new string[] { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4", "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8" };

    public int TabCount //useful counter variable
    {
        get
        {
            // Defaults to 1 when unset, so the first preview gets key "key1" and goes after the
            // Configuration tab at index 0.
            if (this.ViewState["TabCount"] != null)
            {
                return int.Parse(this.ViewState["TabCount"].ToString());
            }
            return 1;
        }
        set
        {
            this.ViewState["TabCount"] = value;
        }
    }

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }

        // Counts enabled tabs, including Configuration. With Configuration plus 7 previews (tc =
        // 8) one more is allowed; with 8 previews (tc = 9) the request is refused.
        int tc = 0;
        for (int i = 0; i < this.UltraWebTab1.Tabs.Count; i++)
            if (this.UltraWebTab1.Tabs[i].Enabled == true)
                tc++;

        if (tc > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }

        _sreportTitle = "";
        // An empty title box leaves _sreportTitle as the empty string.
        if ((this.tbReportTitle.Text == null) || (!this.tbReportTitle.Text.Equals("")))
        {
            _sreportTitle = this.tbReportTitle.Text;
        }

        _bShowReportStructure = chkReportStructure.Checked;
        
        DataSet ds = null;
        try
        {
            SetUpQuery();
            _ReportController.TimeFormatType = int.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            if (this.ddlPartition.SelectedItem != null) { _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue); }
            else { _ReportController.PartitionId = Guid.Empty; }
            ds = _ReportController.GetDataForReport("FacilityCode");
            // Returns without adding a tab when IsDataExist reports no data.
            if (!this.IsDataExist(ds, asyncPanel)) { return; }
        }
        catch (Exception ex)
        {
            // Any failure while parsing the selections or fetching data shows the message and
            // opens no tab.
            ShowMessage(ex.Message);
            return;
        }

        rp = new ReportParameter();
        rp.ReportData = ds;
        rp.ReportTitle = _sreportTitle;

        // A new GUID per preview gives each tab its own Session slot, so open previews do not
        // overwrite one another's parameters.
        Guid gid = Guid.NewGuid();
        string sessionKeyDocument = ("ReportDocument" + gid.ToString());
        rp.ReportDllName = "VelriRex.Reports";
        rp.ReportTemplateName = "VelriRex.Reports.FacilityCode.CrystalTemplate.FacilityCodeReport";
        rp.ReportName = ReportName.FacilityCode;
        rp.ShowReportStructure = this.chkReportStructure.Checked;
        // The print time uses the 24-hour or 12-hour global format, depending on the checkbox.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
        rp.TimeFormat = _ReportController.TimeFormatType;
        Session[sessionKeyDocument] = rp;

        ContentTabItem t = new ContentTabItem();
        t.Key = "key" + TabCount;
        // The header embeds a close button that calls closeTab with this tab's key; &quot; encodes
        // the quotes inside the single-quoted attribute.
        t.Text = LanguageLoader.GetText("Report_Preview") 
            + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + 
            t.Key + "&quot;)' ontouchend='closeTab(&quot;" + t.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(t);
        t.ContentUrl = "ReportViewer.aspx?Name=" + sessionKeyDocument;
        t.CssClass = "iPadScroll";
        // On the first preview TabCount is 1, which is the index of the tab just added after
        // Configuration, so it becomes selected.
        UltraWebTab1.SelectedIndex = TabCount;

        // Stored back through ViewState, so the next preview gets key "key2".
        TabCount++;
    }

    private void DoSetTimeFormat(DataSet ds)
    {
        // Returns silently when the data set is null or has no tables or no rows.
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
        int utcOffset = Telratix.Common.MiscUtils.CheckIntNull("UTCOffSet", dr);
        DateTime LastEdit = Convert.ToDateTime(dr["LastEdit"]);

        // Only selection index 2 shifts LastEdit, by UTCOffSet minutes. For example, 10:00 with an
        // offset of -300 becomes 05:00. Indexes 0 and 1 write the value back unchanged.
        switch (ddlTimeFormat.SelectedItemIndex)
        {
            case 0:
                dr["LastEdit"] = LastEdit;
                break;
            case 1:
                dr["LastEdit"] = LastEdit;
                break;
            case 2:
                dr["LastEdit"] = LastEdit.AddMinutes(utcOffset);
                break;
        }
    }

    /// <summary>
    /// Used as the FieldSecurity screen key.
    /// </summary>
    static string SecreenName
    {
        get
        { return "Report Facility Codes"; }
    }

    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        // Registers the criteria group box under the key "Report Criteria", so ApplySecurity in
        // Page_Load can act on it.
        fieldSecurity.SetSecurityKey(this.gboReportCriteria, "Report Criteria");
        this.ViewState["fieldSecurity"] = fieldSecurity;
    }
}
