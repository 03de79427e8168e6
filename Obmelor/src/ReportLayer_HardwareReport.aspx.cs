/*
 * Drives an ASP.NET page that previews eight kinds of hardware report (panels, readers, inputs,
 * relays, composite, TELRATIX alarm panels, activity links and category counters) in up to eight
 * preview tabs. On the first request it fetches the hardware lookup data and binds the panel,
 * TELRATIX panel, COM port and dial-up node combos. Tab clicks then show only the filter rows that
 * the chosen report reads. The preview button maps the selected tab to a Show method. That method
 * reads the filters into fields, asks ReportController for a DataSet, fills the shared
 * ReportParameter and recolours its Crystal template. ShowReports then stores that parameter in
 * Session under a fresh key and points a preview tab's iframe at ReportViewer.aspx with that key.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.GridControls;
using CrystalDecisions.CrystalReports.Engine;
using VelriRex.Languages;
using Infragistics.Web.UI.LayoutControls;
using VelriRex.Reports.Controllers;
using VelriRex.Reports;
using System.Drawing;
using System.Globalization;

public partial class ReportLayer_HardwareReport : BasePage
{
    /// <summary>
    /// Both LinkPreview_Click and tbPanel_TabClick cast tbPanel.SelectedIndex straight to this
    /// type, so the positions run from 0 for Panels to 7 for CategoryCounter. SetTemplateFieldColor
    /// also switches on it to pick a colour scheme. A new tab needs a value here in the same
    /// position.
    /// </summary>
    private enum ReportTypeName
    {
        Panels,
        Readers,
        Inputs,
        Relays,
        Composite,
        Telratix,
        ActivityLinks,
        CategoryCounter
    }

    /// <summary>
    /// Upper limit for the preview counter in hidReportPreviewed, checked in ShowReports. It equals
    /// the number of entries in previewTabs.
    /// </summary>
    private const int maxPreview = 8;
    /// <summary>
    /// Created in SetupData on the first request only. On a postback a new page instance starts
    /// with it null, so every Show method calls SetUpQuery before using it.
    /// </summary>
    private ReportController _ReportController;
    /// <summary>
    /// Hardware lookup set. It is filled only on the first request and read at once by the combo
    /// loaders.
    /// </summary>
    private DataSet staticDataSet = null;
    /// <summary>
    /// LinkPreview_Click creates it fresh, setReportData fills it and ShowReports puts it in
    /// Session, so it must exist before any Show method runs.
    /// </summary>
    ReportParameter rp = null;

    /// <summary>
    /// Panel filter filled by SetPanelParam, with -1 meaning unused. Either the start/end pair or
    /// selectedPanelID gets a real value, never both.
    /// </summary>
    private int startPanelID = -1;
    private int endPanelID = -1;
    private int selectedPanelID = -1;
    /// <summary>
    /// Port filters filled by SetPortParam and read only by the panel and composite reports. The
    /// value -1 means no combo item was selected.
    /// </summary>
    private int comPort = -1;
    private int dialupNode = -1;
    
    /// <summary>
    /// ShowReports derives each tab's cell, div and iframe ids by replacing "tab" in these names.
    /// For example, tabPreview3 gives tdTabPreview3, divPreview3 and iFramePreview3.
    /// </summary>
    private string[] previewTabs = { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4",
                                        "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8"};

    protected void Page_Load(object sender, EventArgs e)
    {
        // The number editors get en-US formatting with a group size of 0, which turns off digit
        // grouping. A panel number such as 1234 therefore shows without a thousands separator.
        CultureInfo newCulture = CultureInfo.CreateSpecificCulture("en-US");
        newCulture.NumberFormat.NumberGroupSizes = new int[] { 0 };

        this.numStart.Culture = newCulture;
        this.numEnd.Culture = newCulture;

        // Lookup binding, captions and the starting enabled and visible states are applied only on
        // the first request. The panel filter stays disabled until pnlChkBox is ticked, and the
        // elevator and TELRATIX rows start hidden.
        if (!IsPostBack)
        {
            SetupData();
            SetLanguageResource();

            pnlGroupBox.Enabled = false;
            cboPanel.Enabled = false;

            eleRow.Visible = false;
            telratixRow.Visible = false;

            lblTableHeader.Text = "Hardware Parameter";
        }

        // The handler is attached on every request, postbacks included, because a handler wired in
        // code is not kept between requests. Without this, CheckedChanged would not fire.
        pnlChkBox.CheckedChanged += new EventHandler(pnlChkBox_CheckedChanged);
    }

    /// <summary>
    /// The lookup set must be loaded before the loaders run, because three of them read tables from
    /// it.
    /// </summary>
    private void SetupData()
    {
        _ReportController = new VelriRex.Reports.Controllers.ReportController();
        staticDataSet = _ReportController.GetLookkupData("Hardware");

        LoadPanelToCombo();
        LoadTELRATIXPanelToCombo();
        LoadComPortToCombo();
        LoadDialupNodeToCombo();
    }

    private void LoadComPortToCombo()
    {
        DataTable table = new DataTable("ComportTable");
        table.Columns.Add("ComPortID", typeof(int));
        table.Columns.Add("ComPortName", typeof(string));

        DataRow row = null;
        // Builds 151 rows with ids 0 to 150. Id 0 is the "No Filter" entry at the top, and id n is
        // shown as "COM n", so the selected value is the port number itself.
        for (int i = 0; i <= 150; i++)
        {
            row = table.NewRow();
            row["ComPortID"] = i;
            row["ComPortName"] = i == 0 ? "No Filter" : "COM " + i.ToString();
            table.Rows.Add(row);
        }

        DoComboEditor(table, "ComPortName", "ComPortID", this.cboComPort);
    }

    /// <summary>
    /// PanelNo becomes the combo value that SetPanelParam reads as selectedPanelID.
    /// </summary>
    private void LoadPanelToCombo()
    {
        DoComboEditor(staticDataSet.Tables["Panels"], "PanelName", "PanelNo", this.cboPanel);
    }

    private void LoadTELRATIXPanelToCombo()
    {
        // The alarm-panel lookup table is optional in the lookup set. Without it the combo stays
        // unbound, and the TELRATIX report falls back to panel id -1.
        if (staticDataSet.Tables.Contains("TelratixPanel"))
        {
            DoComboEditor(staticDataSet.Tables["TelratixPanel"], "PanelName", "AlarmPanelID", this.cboTELRATIXPanel);
        }
    }

    private void LoadDialupNodeToCombo()
    {
        // Appends a "No Filter" row with NodeID 0 to the lookup table itself. NewRow plus Rows.Add
        // puts it after the nodes from the data, so it is the last combo item, unlike the COM port
        // list where it comes first.
        DataTable table = staticDataSet.Tables["Nodes"];
        DataRow row = table.NewRow();
        row["NodeID"] = 0;
        row["NodeName"] = "No Filter";
        table.Rows.Add(row);

        DoComboEditor(table, "NodeName", "NodeID", this.cboDialupNode);
    }


    /// <summary>
    /// Tab indexes 0 to 7 get their captions in ReportTypeName order, which keeps the captions in
    /// line with the index casts.
    /// </summary>
    private void SetLanguageResource()
    {
        tbPanel.Tabs[0].Text = LanguageLoader.GetText("String_Panels");
        tbPanel.Tabs[1].Text = LanguageLoader.GetText("String_Readers");
        tbPanel.Tabs[2].Text = LanguageLoader.GetText("String_Inputs");
        tbPanel.Tabs[3].Text = LanguageLoader.GetText("String_Relays");
        tbPanel.Tabs[4].Text = LanguageLoader.GetText("Report_Hardware_Composite");
        tbPanel.Tabs[5].Text = LanguageLoader.GetText("String_TELRATIX");
        tbPanel.Tabs[6].Text = LanguageLoader.GetText("String_Activity_Links");
        tbPanel.Tabs[7].Text = LanguageLoader.GetText("String_Category_Counters");
        
        lblStart.Text = LanguageLoader.GetText("Report_Hardware_Start");
        lblEnd.Text = LanguageLoader.GetText("Report_Hardware_End");
        lblSelected.Text = LanguageLoader.GetText("Report_Hardware_Selected");

        lblCOMPort.Text = LanguageLoader.GetText("String_ComPort");
        lblDialupNode.Text = LanguageLoader.GetText("Report_Hardware_DialupNode");
        eleChkBox.Text = LanguageLoader.GetText("Report_Hardware_ElevatorReport");
        pnlChkBox.Text = LanguageLoader.GetText("String_Panels");

        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");        
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
    }

    /// <summary>
    /// Gets the Crystal ReportDocument for rp from ReportFactory and recolours it by report type.
    /// Each case passes SetColor an array of numbers and an array of colours of equal length.
    /// Panels, Telratix, ActivityLinks and CategoryCounter also set named objects in sections 1 and
    /// 3 to white directly. Those casts throw InvalidCastException if a named object is not a
    /// TextObject or FieldObject.
    /// </summary>
    private void SetTemplateFieldColor(ReportParameter rp, ReportTypeName reportName)
    {
        ReportFactory rf = new ReportFactory();
        ReportDocument reportDocument = rf.GetReportDocument(rp);

        int[] nos;
        Color[] colors;

        switch (reportName)
        {
            case ReportTypeName.Panels:
                // Readers, Inputs, Relays and CategoryCounter use this same three-entry scheme: 1
                // green, 3 white, 4 green.
                nos = new int[] { 1, 3, 4 };
                colors = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green};
                SetColor(ref reportDocument, nos, colors);

                ((TextObject)reportDocument.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"]).Color = _ReportController.White;
                ((TextObject)reportDocument.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"]).Color = _ReportController.White;
                
                break;
            case ReportTypeName.Readers:

                nos = new int[] { 1, 3, 4 }; 
                colors = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green};
                SetColor(ref reportDocument, nos, colors);
                break;
            case ReportTypeName.Inputs:

                nos = new int[] { 1, 3, 4}; 
                colors = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green};
                SetColor(ref reportDocument, nos, colors);
                break;
            case ReportTypeName.Relays:

                nos = new int[] { 1, 3, 4 }; 
                colors = new Color[] {_ReportController.Green, _ReportController.White, _ReportController.Green};
                SetColor(ref reportDocument, nos, colors);
                break;
            case ReportTypeName.Composite:
                // Composite leaves number 1 out and colours only 3 and 4.
                nos = new int[] { 3, 4 }; 
                colors = new Color[] { _ReportController.White, _ReportController.Green};
                SetColor(ref reportDocument, nos, colors);
                break;

            case ReportTypeName.Telratix:

                // Telratix adds numbers 5 and 6 in green to the usual three, and it also whitens a
                // field object in section 3.
                nos = new int[] { 1, 3, 4, 5, 6 }; 
                colors = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green, _ReportController.Green, _ReportController.Green};
                SetColor(ref reportDocument, nos, colors);

                ((TextObject)reportDocument.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"]).Color = _ReportController.White;
                ((FieldObject)reportDocument.ReportDefinition.Sections[3].ReportObjects["PanelName1"]).Color = _ReportController.White;
                break;

            case ReportTypeName.ActivityLinks:
                // ActivityLinks adds number 5 in green to the usual three.
                nos = new int[] { 1, 3, 4, 5 }; 
                colors = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green, _ReportController.Green};
                SetColor(ref reportDocument, nos, colors);

                ((TextObject)reportDocument.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"]).Color = _ReportController.White;
                ((TextObject)reportDocument.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"]).Color = _ReportController.White;

                break;

            case ReportTypeName.CategoryCounter:

                nos = new int[] { 1, 3, 4 }; 
                colors = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green};
                SetColor(ref reportDocument, nos, colors);

                ((TextObject)reportDocument.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"]).Color = _ReportController.White;
                ((TextObject)reportDocument.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"]).Color = _ReportController.White;

                break;
        }
    }


    /// <summary>
    /// Recreates the controller after a postback, because only SetupData sets it and that runs on
    /// the first request. It does nothing when a controller already exists.
    /// </summary>
    private void SetUpQuery()
    {
        if (_ReportController == null)
        {
           _ReportController = new VelriRex.Reports.Controllers.ReportController();
        }
    }

    /// <summary>
    /// Starts a fresh ReportParameter for each preview. It captures the title and the
    /// show-structure choice in fields that setReportData later copies into rp, then runs the Show
    /// method for the selected tab.
    /// </summary>
    protected void LinkPreview_Click(object sender, EventArgs e)
    {
       
        rp = new ReportParameter();
        // Cleared on every preview so that an empty title box yields an empty report title.
        _sreportTitle = "";
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
        {
            _sreportTitle = tbReportTitle.Text;
        }
       
        _bShowReportStructure = chkReportStructure.Checked;

        // Dispatch uses the selected tab index, whose order matches the ReportTypeName values set
        // up in SetLanguageResource. The same holds for tbPanel_TabClick.
        switch ((ReportTypeName)tbPanel.SelectedIndex)
        {
            case ReportTypeName.Panels:
                ShowPanelReport();
                break;
            case ReportTypeName.Readers:
                ShowReaderReport();
                break;
            case ReportTypeName.Inputs:
                ShowInputReport();
                break;
            case ReportTypeName.Relays:
                ShowRelayReport();
                break;
            case ReportTypeName.Composite:
                ShowCompositeReport();
                break;
            case ReportTypeName.Telratix:
                ShowTelratixPanelReport();
                break;
            case ReportTypeName.ActivityLinks:
                ShowActivityLinksReport();
                break;
            case ReportTypeName.CategoryCounter:
                ShowCategoryCountersReport();
                break;
        }
    }

    /// <summary>
    /// Enables the panel range and combo only while the checkbox is ticked. When it is unticked,
    /// SetPanelParam leaves all panel filters at -1.
    /// </summary>
    protected void pnlChkBox_CheckedChanged(object sender, EventArgs e)
    {
        pnlGroupBox.Enabled = pnlChkBox.Checked;
        cboPanel.Enabled = pnlChkBox.Checked;
    }

    /// <summary>
    /// Shows only the filter rows each report reads. The COM port row appears only for Panels and
    /// Composite, the two that call SetPortParam. The elevator row appears only for Readers, and
    /// Telratix shows only the TELRATIX panel row.
    /// </summary>
    protected void tbPanel_TabClick(object sender, TabSelectedIndexChangedEventArgs e)
    {
        ReportTypeName tab = (ReportTypeName)tbPanel.SelectedIndex;

        // Reset first so that leaving the Telratix tab, which hides the checkbox, brings it back.
        pnlChkBox.Visible = true;

        switch (tab)
        {          
            case ReportTypeName.Panels:
            case ReportTypeName.Composite:
                pnlRow.Visible = true;
                eleRow.Visible = false;
                comRow.Visible = true;
                telratixRow.Visible = false;
                break;
            case ReportTypeName.Readers:
                pnlRow.Visible = true;
                eleRow.Visible = true;
                comRow.Visible = false;
                telratixRow.Visible = false;
                break;
            case ReportTypeName.Telratix:
                pnlRow.Visible = false;
                eleRow.Visible = false;
                comRow.Visible = false;
                pnlChkBox.Visible = false;
                telratixRow.Visible = true;
                break;
            case ReportTypeName.Inputs:
            case ReportTypeName.Relays:
            case ReportTypeName.ActivityLinks:
            case ReportTypeName.CategoryCounter:
                pnlRow.Visible = true;
                eleRow.Visible = false;
                comRow.Visible = false;
                telratixRow.Visible = false;
                break;
        }
    }

    /// <summary>
    /// Every Show method follows the same pattern: read the filters, then fetch inside try. On an
    /// exception it shows the message text and stops. On an empty result it lowers the preview
    /// counter in hidReportPreviewed by one (for example "3" becomes "2") and returns. Otherwise it
    /// fills rp and hands over to ShowReports.
    /// </summary>
    private void ShowPanelReport()
    {
        HiddenField hidenReportPreviewed = this.Page.Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIds = this.Page.Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        // Both filter setters must run before the fetch, because the fetch reads the fields they
        // fill.
        SetPanelParam();
        SetPortParam();

        
        DataSet oSet=null;
        try
        {
            _ReportController.PartitionId = new Guid();
            oSet = _ReportController.GetDataForPanelReport(startPanelID, endPanelID, selectedPanelID, comPort,
                                                            dialupNode);
        }
        catch (Exception exc)
        {
            ShowMessage(exc.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(oSet,asyncPanel))
        {
            hidenReportPreviewed.Value = (Convert.ToInt16(hidenReportPreviewed.Value) - 1).ToString();
            return;
        }
        
        // Fills rp with the data and the PanelReport template and recolours it before ShowReports
        // stores rp.
        setReportData(rp, oSet,
                        "VelriRex.Reports", "VelriRex.Reports.Hardware.CrystalTemplate.PanelReport",
                        ReportTypeName.Panels);

        ShowReports(oSet);
    }

    private void ShowReaderReport()
    {
        HiddenField hidenReportPreviewed = this.Page.Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIds = this.Page.Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();

        
        DataSet oSet=null;
        try
        {
            _ReportController.PartitionId = new Guid();
            // eleChkBox is the elevator option, whose row is visible only on the Readers tab.
            oSet = _ReportController.GetDataForReaderReport(startPanelID, endPanelID, selectedPanelID, eleChkBox.Checked);
        }
        catch (Exception exc)
        {
            ShowMessage(exc.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(oSet,asyncPanel))
        {
            hidenReportPreviewed.Value = (Convert.ToInt16(hidenReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp, oSet,
                        "VelriRex.Reports", "VelriRex.Reports.Hardware.CrystalTemplate.ReaderReport",
                        ReportTypeName.Readers);

        ShowReports(oSet);
    }

    private void ShowInputReport()
    {
        HiddenField hidenReportPreviewed = this.Page.Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIds = this.Page.Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();

        
        DataSet oSet=null;
        try
        {
            _ReportController.PartitionId = new Guid();
            oSet = _ReportController.GetDataForInputReport(startPanelID, endPanelID, selectedPanelID);
        }
        catch (Exception exc)
        {
            ShowMessage(exc.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(oSet,asyncPanel))
        {
            hidenReportPreviewed.Value = (Convert.ToInt16(hidenReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp, oSet,
                        "VelriRex.Reports", "VelriRex.Reports.Hardware.CrystalTemplate.InputReport",
                        ReportTypeName.Inputs);

        ShowReports(oSet);

    }

    private void ShowRelayReport()
    {
        HiddenField hidenReportPreviewed = this.Page.Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIds = this.Page.Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();

        
        DataSet oSet=null;
        try
        {
            _ReportController.PartitionId = new Guid();
            oSet = _ReportController.GetDataForRelayReport(startPanelID, endPanelID, selectedPanelID);
        }
        catch (Exception exc)
        {
            ShowMessage(exc.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(oSet, asyncPanel))
        {
            hidenReportPreviewed.Value = (Convert.ToInt16(hidenReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp, oSet,
                        "VelriRex.Reports", "VelriRex.Reports.Hardware.CrystalTemplate.RelayReport",
                        ReportTypeName.Relays);

        ShowReports(oSet);
    }

    private void ShowCompositeReport()
    {
        HiddenField hidenReportPreviewed = this.Page.Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIds = this.Page.Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();
        SetPortParam();

        
        DataSet oSet=null;
        try
        {
            _ReportController.PartitionId = new Guid();
            oSet = _ReportController.GetDataForCompositeReport(startPanelID, endPanelID, selectedPanelID, comPort,
                                                                dialupNode);
        }
        catch (Exception exc)
        {
            ShowMessage(exc.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(oSet, asyncPanel))
        {
            hidenReportPreviewed.Value = (Convert.ToInt16(hidenReportPreviewed.Value) - 1).ToString();
            return;
        }

        // Uses the overload that also sets SetFullDataSet, here to true. No other report sets it.
        setReportData(rp, oSet,
                        "VelriRex.Reports", "VelriRex.Reports.Hardware.CrystalTemplate.CompositeReport",
                        ReportTypeName.Composite, true);

        ShowReports(oSet);
    }

    private void ShowTelratixPanelReport()
    {
        HiddenField hidenReportPreviewed = this.Page.Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIds = this.Page.Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        
        DataSet oSet=null;

        try
        {
            int _panelID = -1;
            // SelectedItemIndex is -1 when nothing is chosen, so the -1 default is kept.
            if (cboTELRATIXPanel.SelectedItemIndex > -1)
            {
                _panelID = Convert.ToInt32(cboTELRATIXPanel.SelectedValue);
            }

            _ReportController.PartitionId = new Guid();
            oSet = _ReportController.GetDataForTelratixPanelReport(_panelID);

            // An empty result gets its own message and, like the IsDataExist path below, lowers
            // the preview counter.
            if (oSet.Tables[0].Rows.Count < 1)
            {
                ShowMessage("No such record in the system.", asyncPanel);
                hidenReportPreviewed.Value = (Convert.ToInt16(hidenReportPreviewed.Value) - 1).ToString();
                return;
            }
        }
        catch (Exception exc)
        {
            ShowMessage(exc.Message, asyncPanel);
            return;
        }
        
        if (!IsDataExist(oSet,asyncPanel))
        {
            hidenReportPreviewed.Value = (Convert.ToInt16(hidenReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp, oSet,
                        "VelriRex.Reports", "VelriRex.Reports.Hardware.CrystalTemplate.TelratixPanelReport",
                        ReportTypeName.Telratix);

        ShowReports(oSet);
    }

    private void ShowActivityLinksReport()
    {
        HiddenField hidenReportPreviewed = this.Page.Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIds = this.Page.Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();

        DataSet oSet=null;
        try
        {
            _ReportController.PartitionId = new Guid();
            oSet = _ReportController.GetDataForActivityLinkReport(startPanelID, endPanelID, selectedPanelID);
        }
        catch (Exception exc)
        {
            ShowMessage(exc.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(oSet,asyncPanel))
        {
            hidenReportPreviewed.Value = (Convert.ToInt16(hidenReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp, oSet,
                        "VelriRex.Reports", "VelriRex.Reports.Hardware.CrystalTemplate.ActivityLinksReport",
                        ReportTypeName.ActivityLinks);

        ShowReports(oSet);
    }

    private void ShowCategoryCountersReport()
    {
        HiddenField hidenReportPreviewed = this.Page.Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIds = this.Page.Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();

        
        DataSet oSet=null;
        try
        {
            // Uses the same range-or-single-panel filter as the other panel-based reports.
            oSet = _ReportController.GetDataForCategoryCountersReport(startPanelID, endPanelID, selectedPanelID);
        }
        catch (Exception exc)
        {
            ShowMessage(exc.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(oSet,asyncPanel))
        {
            hidenReportPreviewed.Value = (Convert.ToInt16(hidenReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp, oSet,
                        "VelriRex.Reports", "VelriRex.Reports.Hardware.CrystalTemplate.CategoryCountersReport",
                        ReportTypeName.CategoryCounter);
        
        ShowReports(oSet);
    }

    /// <summary>
    /// Shows the prepared report in one preview tab. With no data it lowers the counter and stops;
    /// with a counter above maxPreview, for example 9, it stops without a message. Otherwise it
    /// hides the configuration view, picks a tab and makes it current. It hides every other preview
    /// div and collapses tabs still listed in hidTabIds. Last, it stores rp in Session under a new
    /// key that ReportViewer.aspx receives as its Name query value.
    /// </summary>
    private void ShowReports(DataSet oSet)
    {
        HiddenField hidenReportPreviewed = this.Page.Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIds = this.Page.Master.FindControl("hiddenTabsId") as HiddenField;

        if (!IsDataExist(oSet,asyncPanel))
        {
            hidenReportPreviewed.Value = (Convert.ToInt16(hidenReportPreviewed.Value) - 1).ToString();
            return;
        }
       
        // Counter values up to maxPreview go ahead. A value of 9 or more ends the call here.
        if (hidenReportPreviewed != null && int.Parse(hidenReportPreviewed.Value) > maxPreview)
        {
            return;
        }

        // Switches the page from the configuration tab to the preview area.
        tabConfiguration.Attributes["class"] = "ContentTabItem";
        divConfiguration.Style["display"] = "none";

        HtmlGenericControl tabPreview = null;
        HtmlGenericControl divPreview = null;
        HtmlGenericControl iframePreview = null;

        // hidTabIds holds comma-separated tab ids, and the first one is reused and removed from
        // the list. For "tabPreview2,tabPreview5," the tab is tabPreview2 and the list becomes
        // "tabPreview5,". With an empty list the counter picks the tab, so a counter of 3 gives
        // tabPreview3.
        string tabId = hidTabIds.Value.Split(',')[0];
        if (tabId == "")
        {
            tabId = "tabPreview" + hidenReportPreviewed.Value;      
        }
        else if (hidTabIds.Value.IndexOf(tabId + ",") >= 0)
        {
            hidTabIds.Value = hidTabIds.Value.Replace(tabId + ",", "");
        }
        else
        {
            // Reached when the id is the last entry with no trailing comma, so it is removed on
            // its own.
            hidTabIds.Value = hidTabIds.Value.Replace(tabId, "");
        }

        // Every one of the eight tabs is restyled on each call. Only the chosen one keeps a
        // visible div and supplies the iframe that gets the report.
        foreach (string strPreviewTab in previewTabs)
        {
            tabPreview = asyncPanel.FindControl(strPreviewTab) as HtmlGenericControl;

            HtmlTableCell tdTabPreview = asyncPanel.FindControl(strPreviewTab.Replace("tab", "tdTab")) as HtmlTableCell;
            tdTabPreview.Style["width"] = "80px";

            divPreview = asyncPanel.FindControl(strPreviewTab.Replace("tab", "div")) as HtmlGenericControl;
            if (tabPreview.ID.Equals(tabId))
            {
                tabPreview.Attributes["class"] = "currentTab";
                tabPreview.Style["display"] = "block";

                divPreview.Style["display"] = "block";

                ((HiddenField)Master.FindControl("hidLastAccessedTabId")).Value = tabPreview.ClientID;
                iframePreview = asyncPanel.FindControl(strPreviewTab.Replace("tab", "iFrame")) as HtmlGenericControl;
            }
            else
            {
                tabPreview.Attributes["class"] = "ContentTabItem";
                // Tabs whose ids are still in hidTabIds are hidden and shrunk to zero width and
                // padding, so they take no room in the tab strip.
                if (hidTabIds.Value.Contains(tabPreview.ID))
                {
                    tabPreview.Style["display"] = "none";
                    tdTabPreview.Style["width"] = "0px";
                    tdTabPreview.Style["padding-left"] = "0px";
                }
                divPreview.Style["display"] = "none";
            }
        }

        // A new GUID per preview gives each iframe its own Session entry, so several open previews
        // keep separate parameters.
        Guid g = Guid.NewGuid();
        string reportDocName = "ReportDocument" + g.ToString();        
        
        Session[reportDocName] = rp;
        iframePreview.Attributes["src"] = "ReportViewer.aspx?Name=" + reportDocName;
    }

    /// <summary>
    /// Resets the three panel fields to -1 and leaves them there when pnlChkBox is unticked. When
    /// it is ticked, a start and end both above 0 form a range: 5 and 20 give start 5, end 20 and
    /// selected -1. If either value is 0 or below, the single panel chosen in cboPanel is used
    /// instead.
    /// </summary>
    private void SetPanelParam()
    {
        startPanelID = -1;
        endPanelID = -1;
        selectedPanelID = -1;

        if (pnlChkBox.Checked)
        {
            if (Convert.ToInt32(numStart.Value) > 0 && Convert.ToInt32(numEnd.Value) > 0)
            {
                startPanelID = Convert.ToInt32(numStart.Value);
                endPanelID = Convert.ToInt32(numEnd.Value);
                selectedPanelID = -1;
            }
            else
            {
                startPanelID = -1;
                endPanelID = -1;
                selectedPanelID = Convert.ToInt16(cboPanel.SelectedValue);
            }
        }
    }

    /// <summary>
    /// Reads the COM port and dial-up node combos. With no item selected the value stays -1.
    /// Choosing the "No Filter" item gives 0, and "COM 7" gives 7.
    /// </summary>
    private void SetPortParam()
    {
        comPort = -1;
        dialupNode = -1;

        if (cboComPort.SelectedItem != null)
        {
            comPort = Convert.ToInt16(cboComPort.SelectedValue);
        }
        else
        {
            comPort = -1;
        }

        if (cboDialupNode.SelectedItem != null)
        {
            dialupNode = Convert.ToInt32(cboDialupNode.SelectedValue);
        }
        else
        {
            dialupNode = -1;
        }

    }

    /// <summary>
    /// Reformats the LastEdited value of every row in the first table through FormatDateTimeExt. It
    /// does this only when the set is non-null and has a table, a row and that column. It then
    /// copies the data, title, structure flag, assembly and template name into rp, tags rp as a
    /// Hardware report and recolours the template. rp is filled in place, so the page field is what
    /// ShowReports later stores.
    /// </summary>
    private void setReportData(ReportParameter rp, DataSet oSet, string reportDllName, string reportTemplateName,
                               ReportTypeName reportName)
    {
        if (oSet != null)
        {
            if (oSet.Tables.Count > 0)
            {
                if (oSet.Tables[0].Rows.Count > 0)
                {
                    if (oSet.Tables[0].Columns.Contains("LastEdited"))
                    {
                        foreach (DataRow row in oSet.Tables[0].Rows)
                        {
                             FormatDateTimeExt(row, "LastEdited"); 
                        }
                    }
                }
            }
        }
     
        rp.ReportData = oSet;
        rp.ReportTitle = _sreportTitle;
        rp.ShowReportStructure = _bShowReportStructure;
        rp.ReportDllName = reportDllName;
        rp.ReportTemplateName = reportTemplateName;
        rp.ReportName = ReportName.Hardware;

        SetTemplateFieldColor(rp, reportName);
    }

    /// <summary>
    /// Works like the overload above and also copies isSetData into rp.SetFullDataSet. Only
    /// ShowCompositeReport calls it.
    /// </summary>
    private void setReportData(ReportParameter rp, DataSet oSet, string reportDllName, string reportTemplateName,
                               ReportTypeName reportName, bool isSetData)
    {
        if (oSet != null)
        {
            if (oSet.Tables.Count > 0)
            {
                if (oSet.Tables[0].Rows.Count > 0)
                {
                    if (oSet.Tables[0].Columns.Contains("LastEdited"))
                    {
                        foreach (DataRow row in oSet.Tables[0].Rows)
                        {
                            FormatDateTimeExt(row, "LastEdited"); 
                        }
                    }
                }
            }
        }

        rp.ReportData = oSet;
        rp.ReportTitle = _sreportTitle;
        rp.ShowReportStructure = _bShowReportStructure;
        rp.ReportDllName = reportDllName;
        rp.ReportTemplateName = reportTemplateName;
        rp.ReportName = ReportName.Hardware;
        rp.SetFullDataSet = isSetData;

        SetTemplateFieldColor(rp, reportName);
    }
}
