/*
 * Builds the links report page: the user picks optional panel and link filters, a time format and
 * a partition, and a preview click fetches the report data and opens it in a new preview tab.
 * Checking the panel or link box loads lookup rows once per session into a cached DataTable and
 * binds them to the matching combo. The preview handler turns either a combo selection or a
 * start–end range into query arguments. It stores a ReportParameter in session under a fresh key
 * and points the next free tab at the viewer page with that key. Field security keys are built in
 * OnInit and applied in Page_Load.
 */
using System;
using System.Data;
using Infragistics.Web.UI.GridControls;
using Infragistics.WebUI.Shared;
using VelriRex.Languages;

using CrystalDecisions.CrystalReports.Engine;
using VelriRex.Reports.Controllers;
using System.Drawing;

/// <summary>
/// Instance fields hold per-request state; values that must last between postbacks are kept in
/// ViewState or Session.
/// </summary>
public class ReportLayer_LinkReport : BasePage
{   
    #region Members

    /// <summary>
    /// Created lazily by SetUpData or SetUpQuery; both skip creation when it already exists.
    /// </summary>
    private VelriRex.Reports.Controllers.ReportController _ReportController;
    /// <summary>
    /// Lookup data for the Links screen, filled only when SetUpData creates the controller; the
    /// Panels and Links tables are read from it.
    /// </summary>
    private DataSet staticDataSet;
    private string _panelNameRequired = "Please Enter PanelID";
    private string _linkNameRequired = "Please Enter LinkID";
    private string _StartGreaterEnd = "End Value should not be less then Start Value";
    private string[] previewTabs = new string[] {"tabPreview1",
                                                "tabPreview2",
                                                "tabPreview3",
                                                "tabPreview4",
                                                "tabPreview5",
                                                "tabPreview6",
                                                "tabPreview7",
                                                "tabPreview8"};

    /// <summary>
    /// Session keys under which the panel and link lookup tables are cached, so the lookup runs
    /// once per session rather than on every checkbox postback.
    /// </summary>
    private readonly string PanelList = "RL_Panel_List";
    private readonly string LinkList = "RL_Link_List";
  /// <summary>
  /// Filled by LinkPreview_Click, which also stores it in Session for the viewer tab.
  /// </summary>
  private ReportParameter rp;

    protected System.Web.UI.UpdatePanel asyncPanel;
    protected System.Web.UI.WebControls.Label lblTableHeader;
    protected Infragistics.Web.UI.LayoutControls.WebTab UltraWebTab1;
    protected System.Web.UI.WebControls.LinkButton lnkPreview;
    protected Infragistics.Web.UI.ListControls.WebDropDown ddlTimeFormat;
    protected System.Web.UI.WebControls.Label lblPartition;
    protected Infragistics.Web.UI.ListControls.WebDropDown ddlPartition;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divConfiguration;
    protected Infragistics.WebUI.Misc.WebGroupBox gboPanelSelection;
    protected System.Web.UI.WebControls.CheckBox chkShowPanel;
    protected Infragistics.WebUI.Misc.WebGroupBox gboPanel;
    protected System.Web.UI.WebControls.Label lblPanelStart;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor nePanelStart;
    protected System.Web.UI.WebControls.Label lblPanelEnd;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor nePanelEnd;
    protected System.Web.UI.WebControls.Label lblPanelName;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboPanel;
    protected Infragistics.WebUI.Misc.WebGroupBox gboLinkSelection;
    protected System.Web.UI.WebControls.CheckBox chkShowLink;
    protected Infragistics.WebUI.Misc.WebGroupBox gboLink;
    protected System.Web.UI.WebControls.Label lblLinkStart;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor neLinkStart;
    protected System.Web.UI.WebControls.Label lblLinkEnd;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor neLinkEnd;
    protected System.Web.UI.WebControls.Label lblcboLink;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboLink;
    protected Infragistics.WebUI.Misc.WebGroupBox gboReportCriteria;
    protected System.Web.UI.WebControls.Label lblReportTitle;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor tbReportTitle;
    protected System.Web.UI.WebControls.CheckBox chkReportStructure;
    protected System.Web.UI.WebControls.CheckBox chk24HourTimeFormat;

    #endregion

    #region Properties
    /// <summary>
    /// Kept in ViewState so it survives postbacks; returns 1 until a value has been set.
    /// </summary>
    public int TabCount{
      get
      {
        if (ViewState["TabCount"] != null)
        {
          return Int32.Parse(ViewState["TabCount"].ToString());
        }
        return 1;
      }
      set { ViewState["TabCount"] = value; }
    }
    public string PanelNameRequired
    {
        get { return _panelNameRequired; }
    }
    public string LinkNameRequired
    {
        get { return _linkNameRequired; }
    }
    public string StartGreaterEnd
    {
        get { return _StartGreaterEnd; }
    }
    
    #endregion

    #region Methods
    
    #region Load

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Security keys are built on every request; they are not saved in view state.
        SetSecurityKeys();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
        // A single group size of 0 turns off digit grouping, so 12345 is shown as 12345 rather
        // than 12,345 in the panel range editors.
        ci.NumberFormat.NumberGroupSizes = new int[] { 0 };
        nePanelStart.Culture = ci;
        nePanelEnd.Culture = ci;
        // Language texts, combos and tab state are set only on the first request; postbacks keep
        // what the controls restore.
        if (!IsPostBack)
        {
            SetLanguageResource();
            ((System.Web.UI.WebControls.WebControl)(cboPanel)).Enabled = false;
            ((System.Web.UI.WebControls.WebControl)(cboLink)).Enabled = false;
            lblTableHeader.Text = LanguageLoader.GetText("String_Links");
            // Leaves only the first tab visible; preview tabs are opened one by one by
            // LinkPreview_Click.
            DisableTab();
            DoComboEditor(VelriRex.Reports.Controllers.ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;
            bool isMultiPartition;
            // The out flag tells whether more than one partition exists; only then is the admin
            // partition preselected, otherwise the dropdown keeps its default selection.
            DoComboEditor(VelriRex.Reports.Controllers.ReportController.GetPartitionData(out isMultiPartition, 5), "DisplayMember", "ValueMember", ddlPartition);
            if(isMultiPartition)
            {
                ddlPartition.SelectedValue = BasePage.AdminPartitionId.ToString();
            }
        }
        // Reads the FieldSecurity object that SetSecurityKeys put in ViewState during OnInit, so
        // it is applied after the controls above are set up.
        FieldSecurity fs = ViewState["fieldSecurity"] as FieldSecurity;
        if (fs != null)
        {
            fs.ApplySecurity();
        }
        // Registered on every load, including async postbacks, so the client-side
        // endRequestHandler runs after each update.
        CallBackManager.AddScriptBlock(this, null, "<script type='text/javascript'>endRequestHandler();</script>");
    }

    /// <summary>
    /// Colours and localises a Crystal report document built from rp.
    /// </summary>
    private void SetLanguageResource(ReportParameter rp)
    {
        ReportFactory reportFactory = new ReportFactory();
        ReportDocument rd = reportFactory.GetReportDocument(rp);
        // Lines at indexes 1, 3 and 4 are each paired with the colour at the same position in
        // lineColors, here all green.
        int[]   lineIndex   = { 1, 3, 4 };
        Color[] lineColors  = { _ReportController.Green,_ReportController.Green,_ReportController.Green};
        SetColor(ref rd, lineIndex, lineColors);
        // Section 1 header texts are set to white and the section 3 name captions to green.
        TextObject txtObj36 = rd.ReportDefinition.Sections[1].ReportObjects["txtPanelID"] as TextObject;
        txtObj36.Color = _ReportController.White;
        TextObject txtObj37 = rd.ReportDefinition.Sections[1].ReportObjects["txtPanelDescription"] as TextObject;
        txtObj37.Color = _ReportController.White;
        TextObject txtObj38= rd.ReportDefinition.Sections[1].ReportObjects["txtProgNo"] as TextObject;
        txtObj38.Color = _ReportController.White;
        TextObject txtObj66 = rd.ReportDefinition.Sections[1].ReportObjects["txtDescription"] as TextObject;
        txtObj66.Color = _ReportController.White;
        TextObject txtObj17= rd.ReportDefinition.Sections[3].ReportObjects["txtPanelIDName"] as TextObject;
        txtObj17.Color= _ReportController.Green;
        TextObject txtObj18 = rd.ReportDefinition.Sections[3].ReportObjects["txtLinkIDName"] as TextObject;
        txtObj18.Color = _ReportController.Green;

        // Replaces each section 1 text object whose name starts with "txt" by the localised string
        // keyed on the rest of its name; for example txtPanelID looks up Report_Links_CT_PanelID.
        // An empty lookup result keeps the template text.
        foreach (ReportObject selectedField in rd.ReportDefinition.Sections[1].ReportObjects)
        {
            // Exact type comparison, so objects of types derived from TextObject are skipped.
            if (selectedField.GetType() == typeof(TextObject))
            {
                TextObject s = selectedField as TextObject;
                if (s.Name.Substring(0, 3).Equals("txt"))
                {
                    string selectedColumn = LanguageLoader.GetText("Report_Links_CT_" + s.Name.Substring(3, s.Name.Length - 3));
                    if (!string.IsNullOrEmpty(selectedColumn))
                    {
                        s.Text = selectedColumn;
                    }
                }
            }
        } 
    }

    /// <summary>
    /// Sets the captions of the configuration tab, the filter controls and the report criteria from
    /// the language resources.
    /// </summary>
    private void SetLanguageResource()
    {
        // tab strings assignment
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        chkShowPanel.Text       = LanguageLoader.GetText("String_Panels");
        lblPanelStart.Text      = LanguageLoader.GetText("Report_Links_Start");
        lblPanelEnd.Text        = LanguageLoader.GetText("Report_Links_End");
        lblPanelName.Text       = LanguageLoader.GetText("String_Name");
        chkShowLink.Text        = LanguageLoader.GetText("String_Links");
        lblLinkStart.Text       = LanguageLoader.GetText("Report_Links_Start");
        lblLinkEnd.Text         = LanguageLoader.GetText("Report_Links_End");
        lblcboLink.Text         = LanguageLoader.GetText("String_Name");
        lnkPreview.Text         = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");

        gboPanelSelection.Text  = LanguageLoader.GetText("String_Panels");
        gboLinkSelection.Text   = LanguageLoader.GetText("String_links");
        gboReportCriteria.Text  = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text     = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        lblPartition.Text       = LanguageLoader.GetText("String_Partition");
    }

    /// <summary>
    /// Creates the controller and loads the Links lookup data together; when the controller already
    /// exists, staticDataSet is left as it is.
    /// </summary>
    private void SetUpData()
    {
        if (_ReportController == null)
        {
            _ReportController = new VelriRex.Reports.Controllers.ReportController();

            staticDataSet = _ReportController.GetLookkupData("Links");
        }
    }

    /// <summary>
    /// Ensures a controller exists before a query, without loading the lookup data.
    /// </summary>
    private void SetUpQuery()
    {
        if (_ReportController == null)
        {
            _ReportController = new VelriRex.Reports.Controllers.ReportController();
        }
    }
    /// <summary>
    /// Returns false and focuses the offending editor on the first failed check, with panels
    /// checked before links. For a range, start must be zero or more, end must be above zero and
    /// start must not exceed end; e.g. start 5 and end 3 gives the end-less-than-start message with
    /// focus on the start editor.
    /// </summary>
    private Boolean ValidateParameterData()
    {

        if ((chkShowPanel.Checked) && (cboPanel.SelectedValue == null) && (string.IsNullOrEmpty(cboPanel.SelectedValue)))
        {
            if (Convert.ToInt32(((Infragistics.Web.UI.EditorControls.WebTextEditor)nePanelStart).Value) < 0)
            {
                ShowMessage("Please Enter Panel ID", asyncPanel);
                ((System.Web.UI.Control)(nePanelStart)).Focus();
                return false;
            }
            else if (Convert.ToInt32(((Infragistics.Web.UI.EditorControls.WebTextEditor)nePanelEnd).Value) <= 0)
            {
                ShowMessage("Please Enter Panel ID", asyncPanel);
                ((System.Web.UI.Control)(nePanelEnd)).Focus();
                return false;
            }
            else if (Convert.ToInt32(((Infragistics.Web.UI.EditorControls.WebTextEditor)nePanelStart).Value) > Convert.ToInt32(((Infragistics.Web.UI.EditorControls.WebTextEditor)nePanelEnd).Value))
            {
                ShowMessage("End Value cannot be less then Start Value", asyncPanel);
                ((System.Web.UI.Control)(nePanelStart)).Focus();
                return false;
            }
        }

        // Link bounds are read from the editors' Text, whereas the panel bounds above are read
        // from Value.
        if ((chkShowLink.Checked)  && (cboLink.SelectedValue == null) && (string.IsNullOrEmpty(cboLink.SelectedValue)))
        {
            if (Convert.ToInt32(neLinkStart.Text) < 0)
            {
                ShowMessage("Please Enter Link ID", asyncPanel);
                ((System.Web.UI.Control)(neLinkStart)).Focus();
                return false;
            }
            else if (Convert.ToInt32(neLinkEnd.Text) <= 0)
            {
                ShowMessage("Please Enter Link ID", asyncPanel);
                ((System.Web.UI.Control)(neLinkEnd)).Focus();
                return false;
            }
            else if (Convert.ToInt32(neLinkStart.Text) > Convert.ToInt32(neLinkEnd.Text))
            {
                ShowMessage("End Value cannot be less then Start Value", asyncPanel);
                ((System.Web.UI.Control)(neLinkStart)).Focus();
                return false;
            }
        }


        return true;
    }

    #endregion

    #region Show Panel/Link Combo

    /// <summary>
    /// Keeps the panel group box and combo enabled state in step with the checkbox; unchecking also
    /// resets the range to 0 and clears the selection.
    /// </summary>
    protected void chkShowPanel_CheckedChanged(object sender, EventArgs e)
    {
        gboPanel.Enabled = chkShowPanel.Checked;
        if (!chkShowPanel.Checked)
        {
            ResetPanelSpinAndCombo();
            ((System.Web.UI.WebControls.WebControl)(cboPanel)).Enabled = false;
        }
        else
        {
            ((System.Web.UI.WebControls.WebControl)(cboPanel)).Enabled = true;
        }
        if (chkShowPanel.Checked)
        {
            // First check in the session: load the lookup data, cache the Panels table and bind
            // it; the return skips the rebinding below.
            if (Session[PanelList] == null || (!(Session[PanelList] is DataTable)))
            {
                SetUpData();
                // DefaultView.ToTable creates a new table named Panels from the view, so the
                // cached table is a separate object from the one in staticDataSet.
                Session[PanelList] = staticDataSet.Tables[VelriRex.Reports.TableName.Panels.ToString()].DefaultView.ToTable(VelriRex.Reports.TableName.Panels.ToString());
                SetDataPanelCombo();
                return;
            }
        }
        // Later checks rebind from the cached table without querying again.
        if (chkShowPanel.Checked)
        {
            if (Session[PanelList] is DataTable)
            {
                SetDataPanelCombo();
            }
        }
    }

    /// <summary>
    /// Sets both range editors to 0 and clears the combo selection, as DBNull.Value.ToString() is
    /// the empty string. An exception from the combo assignment is swallowed so a failed deselect
    /// doesn't stop the reset.
    /// </summary>
    private void ResetPanelSpinAndCombo()
    {
        nePanelEnd.Text = nePanelStart.Text = "0"; // default value
        try
        {
            cboPanel.SelectedValue = DBNull.Value.ToString();
        }
        catch { }
    }

    /// <summary>
    /// Same reset as for panels, applied to the link range editors and combo.
    /// </summary>
    private void ResetLinkSpinAndCombo()
    {
        neLinkEnd.Text = neLinkStart.Text = "0"; // default value
        try
        {
            cboLink.SelectedValue = DBNull.Value.ToString();
        }
        catch { }
    }

    /// <summary>
    /// Mirrors the panel handler for links: enable state follows the checkbox, unchecking resets,
    /// and the first check in a session loads and caches the lookup table.
    /// </summary>
    protected void chkShowLink_CheckedChanged(object sender, EventArgs e)
    {
        gboLink.Enabled = chkShowLink.Checked;
        if (!chkShowLink.Checked)
        {
            ResetLinkSpinAndCombo();
            ((System.Web.UI.WebControls.WebControl)(cboLink)).Enabled = false;
        }
        else
        {
            ((System.Web.UI.WebControls.WebControl)(cboLink)).Enabled = true;
        }
        if (chkShowLink.Checked)
        {
            if (Session[LinkList] == null || (!(Session[LinkList] is DataTable)))
            {
                SetUpData();

                // Unlike the panel list, the Links table is cached as the same object held by
                // staticDataSet, not as a copy.
                DataTable data = staticDataSet.Tables[VelriRex.Reports.TableName.Links.ToString()];

                Session[LinkList] = data;

                SetDataToLinkCombo();
                return;
            }
        }
        if ((chkShowLink.Checked) && (Session[LinkList] is DataTable))
        {
            SetDataToLinkCombo();
        }
    }

    /// <summary>
    /// Binds cached panels with PanelName shown and PanelNo as value; that value later becomes the
    /// single panel ID. Does nothing when no table is cached.
    /// </summary>
    private void SetDataPanelCombo()
    {
        var data = Session[PanelList] as DataTable;
        if (data == null)
            return;
        DoComboEditor(data, "PanelName", "PanelNo", cboPanel);
    }

    /// <summary>
    /// Binds links with caObjectID as value, which LinkPreview_Click parses as a Guid, and
    /// re-enables the combo.
    /// </summary>
    private void SetDataToLinkCombo()
    {
        var data = Session[LinkList] as DataTable;
        if (data == null)
            return;
        DoComboEditor(data, "LinkName", "caObjectID", cboLink);
        ((System.Web.UI.WebControls.WebControl)(cboLink)).Enabled = true;
    }

    #endregion

    #region Preview/Export Button Clicked

    /// <summary>
    /// Builds the report request from the filters, fetches data and opens it in the next preview
    /// tab; a missing partition, more than 8 enabled tabs, no data or a query error each stop it
    /// with a message.
    /// </summary>
    protected void LinkPreview_Click(object sender, EventArgs e)
    {

        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }


        int iCount = 0;

        // Counts enabled tabs, the configuration tab included; the refusal applies only when the
        // count is above 8.
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled)
                iCount++;
        }
        if (iCount > 8)
        {

            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }
        _sreportTitle = string.Empty;
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(string.Empty))
        {
            _sreportTitle = tbReportTitle.Text;
        }
        _bShowReportStructure = chkReportStructure.Checked;
        // Null IDs leave a filter unset, and a combo selection wins over the range. A chosen panel
        // sets only iPanelID1, e.g. PanelNo 12 gives (12, null), while an empty combo with range 3
        // to 7 gives (3, 7). Empty editor text counts as 0.
        int? iPanelID1 = null, iPanelID2 = null, iLinkID1 = null, iLinkID2 = null;
        Guid lLinkID = Guid.Empty;
        if (chkShowPanel.Checked)
        {
            if (cboPanel.SelectedItem == null || string.IsNullOrEmpty(cboPanel.SelectedValue))
            {
                iPanelID1 = Convert.ToInt32(string.IsNullOrEmpty(nePanelStart.Text) ? "0" : nePanelStart.Text);
                iPanelID2 = Convert.ToInt32(string.IsNullOrEmpty(nePanelEnd.Text) ? "0" : nePanelEnd.Text);
            }
            else if (!string.IsNullOrEmpty(cboPanel.SelectedValue))
            {
                iPanelID1 = Convert.ToInt32(cboPanel.SelectedValue);
            }
        }
        if (chkShowLink.Checked)
        {
            // A chosen link passes its Guid in lLinkID and leaves both link range IDs null;
            // otherwise the range is used and lLinkID stays Guid.Empty.
            if (cboLink.SelectedItem == null || string.IsNullOrEmpty(cboLink.SelectedValue))
            {
                iLinkID1 = Convert.ToInt32(string.IsNullOrEmpty(neLinkStart.Text) ? "0" : neLinkStart.Text);
                iLinkID2 = Convert.ToInt32(string.IsNullOrEmpty(neLinkEnd.Text) ? "0" : neLinkEnd.Text);
            }
            else if (cboLink.SelectedItem != null && (!string.IsNullOrEmpty(cboLink.SelectedValue.ToString())))
            {
                lLinkID = new Guid(cboLink.SelectedValue.ToString());
            }
        }

        DataSet ds = null;
        try
        {
            // Time format, 24-hour flag and partition are set on the controller before the query;
            // failures of int.Parse or Guid.Parse land in the catch below and are shown as a
            // message.
            SetUpQuery();
            _ReportController.TimeFormatType = int.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;

            Is24HourTimeFormat = chk24HourTimeFormat.Checked;

            if (ddlPartition.SelectedItem != null)
            {
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            }
            else{
                _ReportController.PartitionId = Guid.Empty;
            }
            
            ds = _ReportController.GetDataForLinksReport(iPanelID1, iPanelID2, iLinkID1, iLinkID2, lLinkID);            
            // The handler stops here when IsDataExist returns false, so no tab is opened for an
            // empty result.
            if (!IsDataExist(ds, asyncPanel))
                return;

        }
        catch (Exception ae)
        {
            ShowMessage(ae.Message);
            return;
        }
        
        rp = new ReportParameter();
        rp.ReportData =  ds;
        // LastUpdated values are reformatted row by row only when the first table has that column.
        if(ds.Tables[0].Columns.Contains("LastUpdated"))
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                FormatDateTimeExt(dr, "LastUpdated");
            }
        }

        rp.ReportTitle = _sreportTitle;
        Guid reportGuid = Guid.NewGuid();
        // A new Guid makes the session key unique to this preview, so several previews can
        // coexist; the viewer page receives the key through the Name query string.
        string documentName = "ReportDocument" + reportGuid;
        rp.ReportDllName = "VelriRex.Reports";
        rp.ReportTemplateName = "VelriRex.Reports.Links.CrystalTemplate.LinkReport";
        rp.ReportName = ReportName.Link;
        rp.ShowReportStructure = chkReportStructure.Checked;
        // Print time uses the 24-hour or 12-hour report format according to the checkbox value
        // copied to the controller.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
        rp.TimeFormat = _ReportController.TimeFormatType;
        Session[documentName] = rp;

        // The number of enabled tabs is used as the index of the tab to open; e.g. with tabs 0 and
        // 1 enabled, tab 2 is used. This relies on the enabled tabs being the first ones in order.
        int iTabIndex = CountEnableTab();
        UltraWebTab1.Tabs[iTabIndex].Enabled = true;
        UltraWebTab1.Tabs[iTabIndex].Hidden = false;
        // The caption embeds a close button that calls the client closeTab with this tab's key, on
        // click and on touch.
        UltraWebTab1.Tabs[iTabIndex].Text = LanguageLoader.GetText("Report_Preview") + @"<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + UltraWebTab1.Tabs[iTabIndex].Key + "&quot;)' ontouchend='closeTab(&quot;" + UltraWebTab1.Tabs[iTabIndex].Key + "&quot;)'>X</button>"; 
        UltraWebTab1.Tabs[iTabIndex].ContentUrl = @"ReportViewer.aspx?Name=" + documentName;
        UltraWebTab1.Tabs[iTabIndex].CssClass = "iPadScroll";
        UltraWebTab1.SelectedIndex = iTabIndex;
    }

    /// <summary>
    /// Disables and hides every tab after the first; the first tab is left as it is.
    /// </summary>
    private void DisableTab()
    {
        for (int i = 1; i < UltraWebTab1.Tabs.Count; i++)
        {
            UltraWebTab1.Tabs[i].Enabled = false;
            UltraWebTab1.Tabs[i].Hidden = true;
        }
    }

    /// <summary>
    /// Counts the enabled tabs among all tabs, the first included.
    /// </summary>
    private int CountEnableTab()
    {
        int iTabEnablecount = 0;
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled)
                iTabEnablecount++;


        }
        return iTabEnablecount;
    }

    /// <summary>
    /// Applies SetTimeFormat to each row of the first table; a null set, no tables or no rows do
    /// nothing.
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
    /// Rewrites LastUpdated by the selected time format index: index 2 adds the UTCOffSet minutes,
    /// e.g. 10:00 with offset -300 becomes 05:00; indexes 0 and 1 keep the value, and any other
    /// index leaves the row unchanged.
    /// </summary>
    private void SetTimeFormat(DataRow dr)
    {
        int ioffset = Telratix.Common.MiscUtils.CheckIntNull("UTCOffSet", dr);
        DateTime llastUpdated;

        llastUpdated = Convert.ToDateTime(dr["LastUpdated"]);

        switch (ddlTimeFormat.SelectedItemIndex)
        {
            case 0:
                dr["LastUpdated"] = llastUpdated;
                break;
            case 2: //OffSets
                dr["LastUpdated"] = llastUpdated.AddMinutes(ioffset);
                break;
            case 1:
                dr["LastUpdated"] = llastUpdated;
              break;
        }
    }
    #endregion

 #endregion

    #region FieldTypeSecurity

    /// <summary>
    /// Screen key that groups the field security keys set below.
    /// </summary>
    private static string SecreenName
    {
        get { return "Report Links"; }
    }

    /// <summary>
    /// Maps each filter control and its label to a security key, with label and control sharing one
    /// key, and stores the result in ViewState for Page_Load to apply.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fs = new FieldSecurity();
        fs.ScreenKey = SecreenName;
        fs.SetSecurityKey(chkShowPanel, "Panels");
        fs.SetSecurityKey(lblPanelName, "Panel Name");
        fs.SetSecurityKey(cboPanel, "Panel Name");
        fs.SetSecurityKey(lblPanelEnd, "Panel End");
        fs.SetSecurityKey(nePanelEnd, "Panel End");
        fs.SetSecurityKey(lblPanelStart, "Panel Start");
        fs.SetSecurityKey(nePanelStart, "Panel Start");
        fs.SetSecurityKey(chkShowLink, "Links");
        fs.SetSecurityKey(lblLinkStart, "Link Start");
        fs.SetSecurityKey(neLinkStart, "Link Start");
        fs.SetSecurityKey(lblLinkEnd, "Link End");
        fs.SetSecurityKey(neLinkEnd, "Link End");
        fs.SetSecurityKey(lblcboLink, "Link Name");
        fs.SetSecurityKey(cboLink, "Link Name");
        fs.SetSecurityKey(gboReportCriteria, "Report Criteria");
       
        ViewState["fieldSecurity"] = fs;
    }
    #endregion
}
