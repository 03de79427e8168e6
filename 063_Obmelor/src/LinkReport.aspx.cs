/*
 * Builds a web page that collects panel and link filters, queries link report data and opens the
 * result as a Crystal Reports preview in a tab of the page's tab strip. On first load it fills the
 * time-format and partition drop-downs and hides every tab after the first. Ticking the Panels or
 * Links box loads lookup data into a Session DataTable, if one is not already there, and binds it
 * to the matching combo. The preview click turns the ranges or the combo choice into nullable
 * bounds or a link Guid and fetches a DataSet through ReportController. It then wraps that DataSet
 * in a ReportParameter stored in Session under a fresh key and points the next tab at
 * ReportViewer.aspx with that key. Per-control security keys are set in OnInit and re-applied on
 * every load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Infragistics.WebUI.Shared;
using Infragistics.Web.UI.GridControls;
using Infragistics.WebUI.Misc;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.Web.UI.ListControls;
using VelriRex.Reports.Controllers;
using VelriRex.Reports.ValueObject;
using VelriRex.Reports;
using VelriRex.Languages;
using System.Collections.Generic;
using Telratix.DAO;
using Telratix.Common;
using CrystalDecisions.CrystalReports.Engine;

public partial class ReportLayer_LinkReport : BasePage, IRequiresSessionState
{
    String[] previewTabs = new String[]
     {   "tabPreview1"
        , "tabPreview2"
         , "tabPreview3"
         , "tabPreview4"
         , "tabPreview5"
         , "tabPreview6"
         , "tabPreview7"
         , "tabPreview8"
     };

    /// <summary>
    /// Session keys for the cached panel and link lookup tables, so the lookup query is skipped
    /// once a DataTable is stored under the key.
    /// </summary>
    private readonly string PanelList = "RL_Panel_List";
    private readonly string LinkList = "RL_Link_List";

    /// <summary>
    /// A page instance is created per request, so these fields start null on every request and are
    /// filled lazily by SetUpData, SetUpQuery and LinkPreview_Click.
    /// </summary>
    private ReportController _ReportController = null;
    private DataSet staticDataSet = null;
    private ReportParameter rp = null;

    /// <summary>
    /// Kept in ViewState so it survives postbacks; returns 1 until a value has been stored, and
    /// parses the stored object through its string form.
    /// </summary>
    public Int32 TabCount
    {
        get
        {
            if (ViewState["TabCount"] != null)
                return Int32.Parse(ViewState["TabCount"].ToString());
            else
                return 1;
        }
        set
        {
            ViewState["TabCount"] = value;
        }
    }

    /// <summary>
    /// Read-only message texts exposed as public properties; ValidateParameterData shows its own
    /// literal messages instead of these.
    /// </summary>
    private string _panelNameRequired = "Please Enter PanelID";
    public string PanelNameRequired { get { return _panelNameRequired; } }

    private string _linkNameRequired = "Please Enter LinkID";
    public string LinkNameRequired { get { return _linkNameRequired; } }

    private string _StartGreaterEnd = "End Value should not be less then Start Value";
    public string StartGreaterEnd { get { return _StartGreaterEnd; } }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Security keys are built on every request; they are not saved in ViewState.
        SetSecurityKeys();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // CreateSpecificCulture returns a new writable culture, so its NumberFormat can be changed
        // here without touching the shared en-US instance.
        CultureInfo info = CultureInfo.CreateSpecificCulture("en-US");
        NumberFormatInfo nfi = info.NumberFormat;
        // A group size of 0 turns off digit grouping, so the panel editors show 12345 rather than
        // 12,345.
        nfi.NumberGroupSizes = new int[] { 0 };

        nePanelStart.Culture = info;
        nePanelEnd.Culture = info;
        
        // Captions, combo contents and selections set here are kept by view state, so this block
        // only needs to run on the first request.
        if (IsPostBack == false)
        {
            SetLanguageResource();
            // Both combos stay disabled until their checkbox is ticked, which enables them in the
            // CheckedChanged handlers.
            cboPanel.Enabled = cboLink.Enabled = false;
            lblTableHeader.Text = LanguageLoader.GetText("String_Links"); //"Links";
            // Leaves only the first, configuration tab visible; preview tabs are revealed one at a
            // time by LinkPreview_Click.
            DisableTab();

            //Add comboTime format
            List<ReportFormatVO> lr = ReportController.GetTimeFormatType();
            DoComboEditor(lr, "DisplayMember", "ValueMember", ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;

            bool isAdminParameter = false;
            // The out flag tells whether the admin partition should be preselected after the list
            // is bound.
            List<ReportPartitionCombo> partition = ReportController.GetPartitionData(out isAdminParameter, (int)PartitionDialogMode.eShowAllPartitions);
            DoComboEditor(partition, "DisplayMember", "ValueMember", ddlPartition);
            if (isAdminParameter)
                ddlPartition.SelectedValue = AdminPartitionId.ToString();
        }

        // The field security object is created in OnInit on every request and kept in ViewState
        // for that request. It is re-applied on every load so that postbacks keep the restricted state of
        // the controls.
        FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null)
            fieldSecurity.ApplySecurity();

        // Registered on every load, first or postback, so the client-side endRequestHandler runs
        // after each response.
        CallBackManager.AddScriptBlock(this, null, "<script type='text/javascript'>endRequestHandler();</script>");
    }

    /// <summary>
    /// Loads the report document through ReportFactory, paints three sections green, and sets fixed
    /// heading colours: white in the left column and green in column 1. It then localizes every
    /// TextObject in the left section whose name starts with "txt", using the key
    /// "Report_Links_CT_" plus the rest of the name. For example, txtPanelID looks up
    /// Report_Links_CT_PanelID, and the design-time text is kept when the lookup returns nothing.
    /// _ReportController must already exist, because its Green and White colours are read here.
    /// </summary>
    private void SetLanguageResource(ReportParameter rp)
    {
        ReportFactory rf = new ReportFactory();
        ReportDocument rd = rf.GetReportDocument(rp);

        Int32[] ia = { (int)CrystalReport.STR_LEFT_COL, (int)CrystalReport.STR_COL_1, (int)CrystalReport.STR_COL_2 };
        Color[] bca = { _ReportController.Green, _ReportController.Green, _ReportController.Green };
        SetColor(ref rd, ia, bca);

        TextObject t = rd.ReportDefinition.Sections[(int)CrystalReport.STR_LEFT_COL].ReportObjects["txtPanelID"] as TextObject;
        t.Color = _ReportController.White;

        t = rd.ReportDefinition.Sections[(int)CrystalReport.STR_LEFT_COL].ReportObjects["txtPanelDescription"] as TextObject;
        t.Color = _ReportController.White;

        t = rd.ReportDefinition.Sections[(int)CrystalReport.STR_LEFT_COL].ReportObjects["txtProgNo"] as TextObject;
        t.Color = _ReportController.White;

        t = rd.ReportDefinition.Sections[(int)CrystalReport.STR_LEFT_COL].ReportObjects["txtDescription"] as TextObject;
        t.Color = _ReportController.White;

        t = rd.ReportDefinition.Sections[(int)CrystalReport.STR_COL_1].ReportObjects["txtPanelIDName"] as TextObject;
        t.Color = _ReportController.Green;

        t = rd.ReportDefinition.Sections[(int)CrystalReport.STR_COL_1].ReportObjects["txtLinkIDName"] as TextObject;
        t.Color = _ReportController.Green;

        foreach (ReportObject obj in rd.ReportDefinition.Sections[(int)CrystalReport.STR_LEFT_COL].ReportObjects)
        {
            // Exact type comparison, so only objects whose runtime type is TextObject itself are
            // localized.
            if (obj.GetType() == typeof(TextObject))
            {
                TextObject rt = obj as TextObject;

                if (rt.Name.Substring(0, 3).Equals("txt"))
                {
                    String s = LanguageLoader.GetText("Report_Links_CT_" + rt.Name.Substring(3, rt.Name.Length - 3));
                    if (!String.IsNullOrEmpty(s))
                        rt.Text = s;
                }
            }
        }
    }

    /// <summary>
    /// Sets the captions of tabs, checkboxes, labels, group boxes and the preview link from
    /// language resources; called only on first load.
    /// </summary>
    private void SetLanguageResource()
    {
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        chkShowPanel.Text = LanguageLoader.GetText("String_Panels");
        lblPanelStart.Text = LanguageLoader.GetText("Report_Links_Start");
        lblPanelEnd.Text = LanguageLoader.GetText("Report_Links_End");
        lblPanelName.Text = LanguageLoader.GetText("String_Name");
        chkShowLink.Text = LanguageLoader.GetText("String_Links");
        lblLinkStart.Text = LanguageLoader.GetText("Report_Links_Start");
        lblLinkEnd.Text = LanguageLoader.GetText("Report_Links_End");
        lblcboLink.Text = LanguageLoader.GetText("String_Name");
        // The preview link caption is two resource texts joined by a single space character.
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + ' ' + LanguageLoader.GetText("String_Report");
        
        gboPanelSelection.Text = LanguageLoader.GetText("String_Panels");
        gboLinkSelection.Text = LanguageLoader.GetText("String_links");
        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        lblPartition.Text = LanguageLoader.GetText("String_Partition");

    }

    /// <summary>
    /// Creates the controller and loads the "Links" lookup DataSet in one step, so staticDataSet is
    /// filled only when the controller was still null. If SetUpQuery has run earlier in the
    /// request, staticDataSet stays null.
    /// </summary>
    private void SetUpData()
    {
        if (_ReportController == null)
        {
            _ReportController = new ReportController();
            staticDataSet = _ReportController.GetLookkupData("Links"); 
        }
    }

    /// <summary>
    /// Creates only the controller, without loading lookup data; used before running the report
    /// query.
    /// </summary>
    private void SetUpQuery()
    {
        if (_ReportController == null)
        {
            _ReportController = new ReportController();
        }
    }

    /// <summary>
    /// Checks the range boxes only for a filter whose checkbox is ticked and whose combo has no
    /// selection. The start must be at least 0, the end above 0, and the start not above the end;
    /// for example, start 5 and end 3 fails the third check and focuses the start box. Panel bounds
    /// come from the editors' Value, link bounds from their Text.
    /// </summary>
    private Boolean ValidateParameterData()
    {
        if (chkShowPanel.Checked)
        {
            // Requires SelectedValue to be null; a null value also satisfies the IsNullOrEmpty
            // test.
            if ((cboPanel.SelectedValue == null) && (string.IsNullOrEmpty(cboPanel.SelectedValue)))
            {
                if (Convert.ToInt32(nePanelStart.Value) < 0)
                {
                    ShowMessage("Please Enter Panel ID", asyncPanel);
                    nePanelStart.Focus();
                    return false;
                }

                if (Convert.ToInt32(nePanelEnd.Value) <= 0)
                {
                    ShowMessage("Please Enter Panel ID", asyncPanel);
                    nePanelEnd.Focus();
                    return false;
                }

                if (Convert.ToInt32(nePanelStart.Value) > Convert.ToInt32(nePanelEnd.Value))
                {
                    ShowMessage("End Value cannot be less then Start Value", asyncPanel);
                    nePanelStart.Focus();
                    return false;
                }
            }
        }

        if (chkShowLink.Checked)
        {
            if ((cboLink.SelectedValue == null) && (string.IsNullOrEmpty(cboLink.SelectedValue)))
            {
                if (Convert.ToInt32(neLinkStart.Text) < 0)
                {
                    ShowMessage("Please Enter Link ID", asyncPanel);
                    neLinkStart.Focus();
                    return false;
                }

                if (Convert.ToInt32(neLinkEnd.Text) <= 0)
                {
                    ShowMessage("Please Enter Link ID", asyncPanel);
                    neLinkEnd.Focus();
                    return false;
                }

                if (Convert.ToInt32(neLinkStart.Text) > Convert.ToInt32(neLinkEnd.Text))
                {
                    ShowMessage("End Value cannot be less then Start Value", asyncPanel);
                    neLinkStart.Focus();
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Ties the enabled state of the panel group and combo to the checkbox. Unticking resets both
    /// spin boxes to 0 and clears the combo selection. Ticking binds the combo, loading the panel
    /// lookup first when Session has no DataTable under PanelList.
    /// </summary>
    protected void chkShowPanel_CheckedChanged(object sender, System.EventArgs e)
    {
        gboPanel.Enabled = chkShowPanel.Checked;
        if (chkShowPanel.Checked == false)
        {
            ResetPanelSpinAndCombo();
            cboPanel.Enabled = false;
        }
        else
            cboPanel.Enabled = true;

        if (chkShowPanel.Checked == true)
        {
            if ((Session[PanelList] == null) || !(Session[PanelList] is DataTable))
            {
                SetUpData();
                // ToTable stores a new copy of the Panels table built from its default view,
                // rather than the table inside the lookup DataSet.
                Session[PanelList] = staticDataSet.Tables[TableName.Panels.ToString()].DefaultView.ToTable(TableName.Panels.ToString());

                SetDataPanelCombo();
            }
            else
            {
                if (chkShowPanel.Checked && (Session[PanelList] is DataTable))
                    SetDataPanelCombo();
            }
        }
    }

    /// <summary>
    /// Puts both panel bounds back to 0 and clears the combo selection by assigning DBNull's string
    /// form; any exception the combo throws is ignored.
    /// </summary>
    private void ResetPanelSpinAndCombo()
    {
        nePanelStart.Text = nePanelEnd.Text = "0";
        try
        {
            cboPanel.SelectedValue = System.DBNull.Value.ToString(); ;
        }
        catch { }
    }

    /// <summary>
    /// Same reset as for panels, applied to the link spin boxes and combo.
    /// </summary>
    private void ResetLinkSpinAndCombo()
    {
        neLinkStart.Text = neLinkEnd.Text = "0";
        try
        {
            cboLink.SelectedValue = System.DBNull.Value.ToString(); ;
        }
        catch { }
    }

    /// <summary>
    /// Mirrors the panel handler for links. Unlike the panel case, it stores the Links table from
    /// the lookup DataSet itself in Session, not a copy.
    /// </summary>
    protected void chkShowLink_CheckedChanged(object sender, System.EventArgs e)
    {
        gboLink.Enabled = chkShowLink.Checked;
        if (chkShowLink.Checked == false)
        {
            ResetLinkSpinAndCombo();
            cboLink.Enabled = false;
        }
        else
            cboLink.Enabled = true;

        if (chkShowLink.Checked == true)
        {
            if ((Session[LinkList] == null) || !(Session[LinkList] is DataTable))
            {
                SetUpData();
                DataTable dt = staticDataSet.Tables[TableName.Links.ToString()];
                Session[LinkList] = dt;

                SetDataToLinkCombo();
            }
            else
            {
                if (chkShowLink.Checked && (Session[LinkList] is DataTable))
                    SetDataToLinkCombo();
            }
        }
    }

    /// <summary>
    /// Binds PanelName as display text and PanelNo as value; does nothing when Session holds no
    /// panel table.
    /// </summary>
    private void SetDataPanelCombo()
    {
        DataTable dt = Session[PanelList] as DataTable;
        if (dt == null) return;
        //Skin Combo
        DoComboEditor(dt, "PanelName", "PanelNo", cboPanel);
    }

    /// <summary>
    /// Binds LinkName as display text and caObjectID as value; LinkPreview_Click parses that value
    /// as a Guid, so caObjectID must hold Guid text.
    /// </summary>
    private void SetDataToLinkCombo()
    {
        DataTable dt = Session[LinkList] as DataTable;
        if (dt == null) return;
        //Skin Combo
        DoComboEditor(dt, "LinkName", "caObjectID", cboLink);
        cboLink.Enabled = true; 
    }

    /// <summary>
    /// Stops when no partition is selected or too many tabs are enabled. It then builds the filter
    /// values, runs the query with the chosen time format, 24-hour flag and partition, and stores a
    /// ReportParameter in Session. Finally it opens the next tab on ReportViewer.aspx for that
    /// parameter.
    /// </summary>
    protected void LinkPreview_Click(object sender, System.EventArgs e)
    {
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }

        // The count includes the first tab when it is enabled. With that tab and seven previews
        // open the count is 8, which still passes.
        Int32 tabPreviewCount = 0;
        for (Int32 i = 0; i < UltraWebTab1.Tabs.Count; i++)
            if (UltraWebTab1.Tabs[i].Enabled == true)
                tabPreviewCount++;

        if (tabPreviewCount > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }

        _sreportTitle = ""; //Reset First
        
        // The title becomes the box text unless that text is exactly empty, in which case the
        // reset value above is kept.
        if ((tbReportTitle.Text == null) || !(tbReportTitle.Text.Equals("")))
            _sreportTitle = tbReportTitle.Text;

        _bShowReportStructure = chkReportStructure.Checked;

        // Bounds stay null, and LinkID stays Guid.Empty, when the matching filter is off or
        // unused, and are passed to the query as such.
        Int32? PanelStart = null;
        Int32? PanelEnd = null;
        Int32? LinkStart = null;
        Int32? LinkEnd = null;
        Guid LinkID = Guid.Empty;

        // The range boxes are used only when the panel combo has no selection, with empty text
        // counting as 0. A chosen panel, say number 12, sends PanelStart 12 and leaves PanelEnd
        // null.
        if (chkShowPanel.Checked)
        {
            if ((cboPanel.SelectedItem == null) || (String.IsNullOrEmpty(cboPanel.SelectedValue)))
            {
                PanelStart = Convert.ToInt32(String.IsNullOrEmpty(nePanelStart.Text) ? "0" : nePanelStart.Text);
                PanelEnd = Convert.ToInt32(String.IsNullOrEmpty(nePanelEnd.Text) ? "0" : nePanelEnd.Text);
            }
            else if ((chkShowPanel.Checked) && !((String.IsNullOrEmpty(cboPanel.SelectedValue))))
                PanelStart = Convert.ToInt32(cboPanel.SelectedValue);
        }

        // A chosen link is sent as its Guid with both link bounds null; otherwise the range boxes
        // are used, with empty text counting as 0.
        if (chkShowLink.Checked)
        {
            if ((cboLink.SelectedItem == null) || (String.IsNullOrEmpty(cboLink.SelectedValue)))
            {
                LinkStart = Convert.ToInt32(String.IsNullOrEmpty(neLinkStart.Text) ? "0" : neLinkStart.Text);
                LinkEnd = Convert.ToInt32(String.IsNullOrEmpty(neLinkEnd.Text) ? "0" : neLinkEnd.Text);
            }
            else if ((chkShowLink.Checked) && (cboLink.SelectedItem != null) && !(String.IsNullOrEmpty(cboLink.SelectedValue.ToString())))
                LinkID = new Guid(cboLink.SelectedValue.ToString());
        }

        DataSet dsMaster = null;
        // Parse errors in the time format or partition value, and errors from the query, are shown
        // as a message and end the click without opening a tab.
        try
        {
            SetUpQuery();
            _ReportController.TimeFormatType = Int32.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            if (ddlPartition.SelectedItem != null)
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            else
                _ReportController.PartitionId = Guid.Empty;
            dsMaster = _ReportController.GetDataForLinksReport(PanelStart, PanelEnd, LinkStart, LinkEnd, LinkID);
            // No tab is opened when IsDataExist returns false.
            if (IsDataExist(dsMaster, asyncPanel) == false)
                return;
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }

        rp = new ReportParameter();
        rp.ReportData = dsMaster;

        // Format the last updated time of each row
        if (dsMaster.Tables[(int)CrystalReport.TABLE].Columns.Contains("LastUpdated"))
        {
            foreach (DataRow dr in dsMaster.Tables[(int)CrystalReport.TABLE].Rows)
                FormatDateTimeExt(dr, "LastUpdated");
        }

        rp.ReportTitle = _sreportTitle;
        // A new Guid in the key gives each preview its own Session entry, so open tabs do not
        // overwrite each other's report.
        String sRptName = "ReportDocument" + Guid.NewGuid().ToString();
        rp.ReportDllName = "CardAccess.Reports";
        rp.ReportTemplateName = "CardAccess.Reports.Links.CrystalTemplate.LinkReport";
        rp.ReportName = ReportName.Link;
        rp.ShowReportStructure = chkReportStructure.Checked;
        // The print time uses the 24-hour or 12-hour pattern according to the checkbox copied into
        // the controller above.
        rp.PrintDateTime = ((_ReportController.Is24HourTimeFormat) ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND));
        rp.TimeFormat = _ReportController.TimeFormatType;
        // Stored before the tab is pointed at the viewer, whose URL carries this key as the Name
        // parameter.
        Session[sRptName] = rp;

        // Find Existing Tab
        int index = CountEnableTab();
        UltraWebTab1.Tabs[index].Enabled = true;
        UltraWebTab1.Tabs[index].Hidden = false;
        // The caption embeds an HTML close button that calls closeTab with the tab key on click
        // and on touch end. &quot; quotes the key inside the single-quoted attribute.
        UltraWebTab1.Tabs[index].Text = LanguageLoader.GetText("Report_Preview") +
            "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' " +
            "onclick='closeTab(&quot;" + UltraWebTab1.Tabs[index].Key + "&quot;)' " +
            "ontouchend='closeTab(&quot;" + UltraWebTab1.Tabs[index].Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs[index].ContentUrl = "ReportViewer.aspx?Name=" + sRptName;
        UltraWebTab1.Tabs[index].CssClass = "iPadScroll";
        UltraWebTab1.SelectedIndex = index;
    }

    /// <summary>
    /// Starts at index 1, so the configuration tab is never hidden.
    /// </summary>
    private void DisableTab()
    {
        for (Int32 i = 1; i < UltraWebTab1.Tabs.Count; i++)
        {
            UltraWebTab1.Tabs[i].Enabled = false;
            UltraWebTab1.Tabs[i].Hidden = true;
        }
    }

    /// <summary>
    /// Counts enabled tabs the same way as the check in LinkPreview_Click.
    /// </summary>
    private Int32 CountEnableTab()
    {
        Int32 tabPreviewCount = 0;
        for (Int32 i = 0; i < UltraWebTab1.Tabs.Count; i++)
            if (UltraWebTab1.Tabs[i].Enabled == true)
                tabPreviewCount++;
        return tabPreviewCount;
    }

    /// <summary>
    /// Runs SetTimeFormat on each row of the report table, but only when the DataSet exists, has a
    /// table at that index and the table has rows.
    /// </summary>
    private void DoSetTimeFormat(DataSet ds)
    {
        if ((ds != null) &&
            (ds.Tables.Count > (int)CrystalReport.TABLE) &&
            (ds.Tables[(int)CrystalReport.TABLE].Rows.Count > 0))
        {
            foreach (DataRow dr in ds.Tables[(int)CrystalReport.TABLE].Rows)
                SetTimeFormat(dr);
        }
    }

    /// <summary>
    /// Picks the case by the drop-down's item index compared with TimeFormat values, so the list
    /// order must match the enum. Only the cardholder format changes the value, shifting
    /// LastUpdated by UTCOffSet minutes; for example, 10:00 with an offset of -300 becomes 05:00.
    /// Local and computer formats write the value back unchanged, and any other index leaves the
    /// row untouched.
    /// </summary>
    private void SetTimeFormat(DataRow dr) 
    {
        int iUTCOffSet = MiscUtils.CheckIntNull("UTCOffSet", dr);
        
        DateTime dt = Convert.ToDateTime(dr["LastUpdated"]);

        switch(ddlTimeFormat.SelectedItemIndex)
        {
            case (int)TimeFormat.eLocalTimeFormat:
                dr["LastUpdated"] = dt;
                break;
            case (int)TimeFormat.eCardHolderTimeFormat:
                dr["LastUpdated"] = dt.AddMinutes(iUTCOffSet);
                break;
            case (int)TimeFormat.eComputerTimeFormat: 
                dr["LastUpdated"] = dt;
                break;
        }
    }


    #region SECURITY IMPLEMENTATION

    /// <summary>
    /// Screen key under which the field security settings for this page are looked up.
    /// </summary>
    private static string SecreenName
    {
        get { return "Report Links"; }
    }

    /// <summary>
    /// Gives each label and its input the same key, so both are restricted together. The resulting
    /// object is stored where Page_Load reads it back and calls ApplySecurity.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;

        //Set security access keys for each controls
        fieldSecurity.SetSecurityKey(chkShowPanel, "Panels");
        fieldSecurity.SetSecurityKey(lblPanelName, "Panel Name");
        fieldSecurity.SetSecurityKey(cboPanel, "Panel Name");
        fieldSecurity.SetSecurityKey(lblPanelEnd, "Panel End");
        fieldSecurity.SetSecurityKey(nePanelEnd, "Panel End");
        fieldSecurity.SetSecurityKey(lblPanelStart, "Panel Start");
        fieldSecurity.SetSecurityKey(nePanelStart, "Panel Start");
        fieldSecurity.SetSecurityKey(chkShowLink, "Links");
        fieldSecurity.SetSecurityKey(lblLinkStart, "Link Start");
        fieldSecurity.SetSecurityKey(neLinkStart, "Link Start");
        fieldSecurity.SetSecurityKey(lblLinkEnd, "Link End");
        fieldSecurity.SetSecurityKey(neLinkEnd, "Link End");
        fieldSecurity.SetSecurityKey(lblcboLink, "Link Name");
        fieldSecurity.SetSecurityKey(cboLink, "Link Name");

        
        // The report criteria group box has its own key, separate from the panel and link controls
        // inside the form.
        fieldSecurity.SetSecurityKey(gboReportCriteria, "Report Criteria");    

        // Objects stored in ViewState must be serializable, so FieldSecurity has to stay
        // serializable for this to work.
        ViewState["fieldSecurity"] = fieldSecurity;
    }

    #endregion

}
