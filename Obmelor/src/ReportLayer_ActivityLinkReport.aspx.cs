/*
 * Builds an activity link report from a panel choice, an event type, a time format and a
 * partition, and opens each result in a new preview tab. On the first request SetUpData loads the
 * lookup data and fills the drop-downs. On every request, Page_Load applies the field security
 * object that OnInit built. LinkPreview_Click checks the tab limit and the inputs, then fetches
 * the rows through the report controller. It stores them in a ReportParameter in Session under a
 * fresh key and adds a tab whose URL passes that key to ReportViewer.aspx, while TabCount in
 * ViewState numbers those tabs across postbacks.
 */
using VelriRex.Reports.Controllers;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.WebUI.WebDataInput;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Telratix.Common;
using VelriRex.Languages;
using Infragistics.WebUI.Shared;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.EditorControls;


public partial class ReportLayer_ActivityLinkReport : BasePage
{
    /// <summary>
    /// Created on demand by SetUpData or SetUpQuery; as a plain field it starts null on every
    /// request, so each handler that uses it must call one of them first.
    /// </summary>
    private VelriRex.Reports.Controllers.ReportController _ReportController;
    /// <summary>
    /// Holds the lookup tables loaded by SetUpData; it is not kept across postbacks, so it is
    /// filled and read only within the first request.
    /// </summary>
    private DataSet staticDataSet;
    /// <summary>
    /// The parameter set built by the last preview click; the copy that outlives the request is the
    /// one put in Session.
    /// </summary>
    private ReportParameter rp;
    /// <summary>
    /// Index the next preview tab will take and the number in its key. With nothing in ViewState it
    /// reads 1, because the configuration tab sits at index 0; after the first preview it is 2,
    /// after the second 3, and so on.
    /// </summary>
    public int TabCount
    {
        set
        {
            this.ViewState["TabCount"] = value;
        }
        get
        {
            if (this.ViewState["TabCount"] != null)
                return int.Parse (this.ViewState["TabCount"].ToString());
            else
                return 1;
        }
    }
    /// <summary>
    /// Security keys are built on every request. The FieldSecurity object is put in ViewState
    /// before tracking starts, so it is not kept across postbacks, and applied on every load.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        SetSecurityKeys();
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lookup data and default selections are set only on the first request; on postbacks the
        // controls keep what the user chose.
        if (!IsPostBack)
        {
            SetUpData();
            // Index 0 is the all-panels option, so the panel drop-down starts disabled to match
            // it.
            rgSelection.SelectedIndex = 0;
            cmbPanel.Enabled = false;

            SetLanguageResource();

            lblTableHeader.Text = LanguageLoader.GetText("String_Activity_Links");
            // Set after SetUpData has bound the time format items through populateReportCriteria,
            // so index 0 exists.
            ddlTimeFormat.SelectedItemIndex = 0;
        }

        // Runs on every request, postback or not; when ViewState holds no FieldSecurity object, no
        // field security is applied.
        FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null)
        {
            fieldSecurity.ApplySecurity();
        }

        CallBackManager.AddScriptBlock(this, null, "<script type='text/javascript'>endRequestHandler();</script>");
    }

    /// <summary>
    /// Sets the localised captions of the configuration tab and its controls; called only on the
    /// first request.
    /// </summary>
    private void SetLanguageResource ()
    {
        //configuration pane
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");

        gboSelectPanel.Text = LanguageLoader.GetText("Report_ActivityLinks_SelectPanel");
        rgSelection.Items[0].Text = LanguageLoader.GetText("String_AllPanels");
        rgSelection.Items[1].Text = LanguageLoader.GetText("Report_ActivityLinks_SpecificPanel");
        lblEventType.Text = LanguageLoader.GetText("String_Event_Type");

        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        lblPartition.Text = LanguageLoader.GetText("String_Partition");
    }
    /// <summary>
    /// Loads the Crystal report document for rp through ReportFactory, sets colours with SetColor,
    /// then replaces the captions of named text objects in the second section (Sections[1]) with
    /// localised strings. txtDescription keeps its template text and only gets a colour; the three
    /// relay captions are set to white.
    /// </summary>
    private void SetLanguageResource (ReportParameter rp)
    {
        ReportFactory rf = new ReportFactory();
        ReportDocument doc = rf.GetReportDocument(rp);

        //set color for text
        SetColor(ref doc, new int[] { 1,4,5,6 }, new Color[] { _ReportController.Green, _ReportController.Green, _ReportController.White, _ReportController.Green});

        TextObject txtTitle = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtPanel"];
        txtTitle.Text = LanguageLoader.GetText("String_Panel");
        TextObject txtEvent = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtEvent"];
        txtEvent.Text = LanguageLoader.GetText("Report_ActivityLinks_CT_Event");
        TextObject txtDevice = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtDevice"];
        txtDevice.Text = LanguageLoader.GetText("String_Device");
        TextObject txtAlertPriority = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtAlertPriority"];
        txtAlertPriority.Text = LanguageLoader.GetText("String_Alert_Priority");
        TextObject txtLastEdit = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtLastEdit"];
        txtLastEdit.Text = LanguageLoader.GetText("String_Last_Edit");
        TextObject txtActivityLinkDescription = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtActivityLinkDescription"];
        txtActivityLinkDescription.Text = LanguageLoader.GetText("Report_ActivityLinks_CT_ActivityLinkDescription");
        txtActivityLinkDescription.Color = _ReportController.DarkBlue;
        TextObject txtOnRelays = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtOnRelays"];
        txtOnRelays.Text = LanguageLoader.GetText("Report_ActivityLinks_CT_ONRelays");
        txtOnRelays.Color = _ReportController.White;
        TextObject txtOffRelays = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtOffRelays"];
        txtOffRelays.Text = LanguageLoader.GetText("Report_ActivityLinks_CT_OFFRelays");
        txtOffRelays.Color = _ReportController.White;
        TextObject txtHoldOnRelays = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtHoldOnRelays"];
        txtHoldOnRelays.Text = LanguageLoader.GetText("Report_ActivityLinks_CT_HoldONRelays");
        txtHoldOnRelays.Color = _ReportController.White;

        TextObject txtDescription = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtDescription"];
        txtDescription.Color = _ReportController.DarkBlue;
    }

    #region PopulateData
    /// <summary>
    /// Must run before populateReportCriteria, which reads staticDataSet; the controller is created
    /// here if no earlier call made one.
    /// </summary>
    private void SetUpData()
    {
        if (_ReportController== null)
        {
            _ReportController = new VelriRex.Reports.Controllers.ReportController();
        }
        staticDataSet = _ReportController.GetActivityLinksParameterData();

        //fixing 49238
        populateReportCriteria();
    }
    #endregion PopulateData

    #region Query
    /// <summary>
    /// Only makes sure _ReportController exists; LinkPreview_Click calls it before setting the
    /// controller's properties.
    /// </summary>
    private void SetUpQuery()
    {

        if (_ReportController == null)
        {
            _ReportController = new VelriRex.Reports.Controllers.ReportController();
        }
    }
    /// <summary>
    /// Binds the lookup tables to the drop-downs: panels show PanelName and carry PanelNo, events
    /// show Event_Name and carry Event_ID.
    /// </summary>
    private void populateReportCriteria()
    {
        DoComboEditor(staticDataSet.Tables["Panels"], "PanelName", "PanelNo", cmbPanel);

        // Translated in place before binding so the event list shows localised names.
        LanguageLoader.TranslateTable(staticDataSet.Tables["Events"], "List", "Event_Name");
        DoComboEditor(staticDataSet.Tables["Events"], "Event_Name", "Event_ID", cmbEvent);
        // Preselects the first event so a report can be run without touching the event list.
        cmbEvent.SelectedItemIndex = 0;

        DoComboEditor(VelriRex.Reports.Controllers.ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", ddlTimeFormat);
        // Filled by GetPartitionData; when true, the partition drop-down is preset to
        // AdminPartitionId.
        bool isAnyPartitionReportModulePermission = false;
        DoComboEditor(ReportController.GetPartitionData(out isAnyPartitionReportModulePermission, 6), "DisplayMember", "ValueMember", ddlPartition);
        if (isAnyPartitionReportModulePermission)
        {
            ddlPartition.SelectedValue = AdminPartitionId.ToString();
        }
    }
    #endregion Query

    #region Event
    /// <summary>
    /// Index 1 (specific panel) enables the panel drop-down; index 0 and any other index disable
    /// it.
    /// </summary>
    protected void rgSelection_SelectedIndexChanged(object sender, EventArgs e)
    {
        RadioButtonList rbList = (RadioButtonList)sender;
        switch (rbList.SelectedIndex)
        {
            case 0://all
                cmbPanel.Enabled = false;
                break;
            case 1://specific panel
                cmbPanel.Enabled = true;
                break;
            default:
                cmbPanel.Enabled = false;
                break;
        }
    }
    #endregion Event

    /// <summary>
    /// Both checks always run, so one click can show both messages; the result is false if either
    /// fails. When a specific panel is wanted but none is picked, the drop-down is re-enabled so
    /// one can be chosen.
    /// </summary>
    private bool isValidInputData()
    {
        bool returnValue = true;
        if (this.rgSelection.SelectedIndex == 1 && cmbPanel.SelectedItemIndex == -1)
        {
            ShowMessage(LanguageLoader.GetText("Report_ActivityLinks_SelectPanel1"), asyncPanel);
            returnValue= false;
            cmbPanel.Enabled = true;
        }
        if (cmbEvent.SelectedItemIndex == -1)
        {
            ShowMessage(LanguageLoader.GetText("Report_ActivityLinks_SelectEvent"), asyncPanel);
            returnValue= false;
        }
        return returnValue;
    }

    /// <summary>
    /// A partition must be selected, the tab limit must not be passed and the inputs must be valid;
    /// only then is the data fetched, the ReportParameter stored in Session and a new tab added.
    /// Any failed check returns before anything is stored.
    /// </summary>
    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        //user can't run report unless PartitionID assligned.
        if(ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }
        // Counts enabled tabs, the configuration tab included, before the new one is added: with
        // eight enabled the click still proceeds and a ninth tab appears, while nine enabled tabs
        // stop it.
        int tabcount = 0;
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled == true) {
                tabcount++;
            }
        }
        if (tabcount > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }



        if (isValidInputData() == false)
        {
            return;
        }

        // An empty text box gives an empty title; any other text is copied as it stands, and a
        // null Text also passes the test and sets the title to null.
        _sreportTitle = "";
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
        {
            _sreportTitle = tbReportTitle.Text;
        }

        _bShowReportStructure = chkReportStructure.Checked;

        //Panels
        int panelId = -1;

        // panelId stays -1 unless the specific-panel option is chosen, so GetDataForLinkReport
        // receives -1 for all panels.
        if (rgSelection.SelectedIndex == 1)
        {


            panelId = Convert.ToInt32(cmbPanel.SelectedValue);
            cmbPanel.Enabled = true;
        }


        // This conversion and the panel one run outside the try block below, so a non-numeric
        // value throws rather than being shown through ShowMessage.
        int eventId = Convert.ToInt32(cmbEvent.SelectedValue);

        DataSet ds = null;
        try
        {
            // Errors inside this block, such as a time format or partition value that does not
            // parse, are shown as a message and end the click.
            SetUpQuery();
            // The selected value, not the item's position, is parsed as the time format number.
            _ReportController.TimeFormatType = int.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            // The page's own Is24HourTimeFormat is set as well as the controller's, both from the
            // check box.
            Is24HourTimeFormat = chk24HourTimeFormat.Checked;

            if (ddlPartition.SelectedItem != null)
            {
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            }
            else
            {
                _ReportController.PartitionId = Guid.Empty;
            }
            //call procedure to get back data
            ds = _ReportController.GetDataForLinkReport(panelId, eventId);

            // When IsDataExist returns false the click ends with no Session entry and no tab.
            if (!IsDataExist(ds, asyncPanel))
            {
                return;
            }
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message,asyncPanel);
            return;
        }



        rp = new ReportParameter();

        // Each LastUpdated value is reformatted through FormatDateTimeExt before the data set goes
        // to the report; data without that column is passed on unchanged.
        if (ds.Tables[0].Columns.Contains("LastUpdated"))
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // "last updated" time has to be shown as format which was beinging set.
                this.FormatDateTimeExt(dr, "LastUpdated");
            }
        }
        rp.ReportData = ds; // change data, data binding is for Report data

        rp.ReportTitle = _sreportTitle;

        // A new GUID per click makes each Session key unique, so every preview tab reads its own
        // ReportParameter and earlier previews are not overwritten.
        Guid changeIrepServer = Guid.NewGuid();
        string reportId = "ReportDocument" + changeIrepServer.ToString();

        rp.ReportDllName = "VelriRex.Reports";
        rp.ReportTemplateName = "VelriRex.Reports.ActivityLinks.CrystalTemplate.ActivityLinks";
        rp.ReportName = ReportName.ActivityLink;
        rp.ShowReportStructure = chkReportStructure.Checked;
        // The stamp is the server's current local time, in the 24-hour or 12-hour format chosen by
        // the check box.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
        rp.TimeFormat = _ReportController.TimeFormatType;

        // The parameters must be in Session before the tab's URL is loaded, since the URL carries
        // only the key.
        Session[reportId] = rp;

        ContentTabItem contentTabItem = new ContentTabItem();
        contentTabItem.Key = "key" + TabCount;
        // The caption embeds a close button that calls closeTab with this tab's key, e.g.
        // closeTab("key1") for the first preview.
        contentTabItem.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + contentTabItem.Key + "&quot;)' ontouchend='closeTab(&quot;" + contentTabItem.Key + "&quot;)'>X</button>";
        //fixing 28704 doesn't allow two popup reports
        UltraWebTab1.Tabs.Add(contentTabItem);
        contentTabItem.ContentPane.ContentUrl = "ReportViewer.aspx?Name=" + reportId;
        contentTabItem.CssClass = "iPadScroll";
        // TabCount matches the new tab's index while tabs are added one after another behind the
        // configuration tab; it then moves on for the next preview.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount++;

    }




    /// <summary>
    /// Runs SetTimeFormat on each row of the first table; null data, no tables or no rows leave it
    /// untouched.
    /// </summary>
    private void DoSetTimeFormat(DataSet ds)
    {
        // this proc converts UTC time to locale time based on
        // the timeFormat selected.
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                SetTimeFormat(dr);
            }
        }

    }

    /// <summary>
    /// Reads the row's UTCOffSet in minutes and its LastUpdated, then chooses by the position of
    /// the selected time format item. Positions 0 and 1 write the value back unchanged, and
    /// position 2 adds the offset, so 14:00 with an offset of -300 becomes 09:00. Any other
    /// position leaves the row as is, and a DBNull LastUpdated makes Convert.ToDateTime throw.
    /// </summary>
    private void SetTimeFormat(DataRow dr)
    {
        // this proc converts UTC time to locale time based on
        // the timeFormat selected.

        int utcOffset = MiscUtils.CheckIntNull("UTCOffSet", dr);
        DateTime dt = Convert.ToDateTime(dr["LastUpdated"]);
        switch (ddlTimeFormat.SelectedItemIndex)
        {
            case 0:
                //none.. 
                dr["LastUpdated"] = dt;
                break;
            case 2: //Local panel time
                dr["LastUpdated"] = dt.AddMinutes((double)utcOffset);
                break;
            case 1: //Central Station time
                dr["LastUpdated"] = dt;
                // time is already converted to Central time
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Screen key given to FieldSecurity in SetSecurityKeys.
    /// </summary>
    private static string SecreenName { get { return "Report Activity Links"; } }

    /// <summary>
    /// Registers each secured control with a key; the label and the event drop-down share the key
    /// "Event Type". The object is stored in ViewState for Page_Load to apply.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fs = new FieldSecurity();
        fs.ScreenKey = SecreenName;
        fs.SetSecurityKey(gboSelectPanel, "Select Panel");
        fs.SetSecurityKey(rgSelection, "All Panels");
        fs.SetSecurityKey(cmbPanel, "Specific Panel");
        fs.SetSecurityKey(lblEventType, "Event Type");
        fs.SetSecurityKey(cmbEvent, "Event Type");
        fs.SetSecurityKey(gboReportCriteria, "Report Criteria");

        this.ViewState["fieldSecurity"] = fs;
    }

    string[] previewTabs = { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4", "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8" };

}
