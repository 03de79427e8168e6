/*
 * Builds a hardware report page with two parts: an eight-tab criteria form, where the selected tab
 * picks one of eight reports, and up to eight preview tabs that each show a rendered report in an
 * iframe. On the first request, lookup data fills the panel, TELRATIX panel, COM port and dial-up
 * node combos, and the captions are loaded; later postbacks only react to events. A preview click
 * reads the filters into the panel and port fields and asks ReportController for a DataSet. It
 * stops with a message if the query fails or returns nothing, and otherwise fills a
 * ReportParameter with data, template and colors. ShowReports then picks the next preview tab,
 * stores that parameter in Session under a fresh key and points the tab's iframe at
 * ReportViewer.aspx with that key.
 */
using System;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.EditorControls;
using VelriRex.BusinessLogicLayer;
using VelriRex.Reports.Controllers;
using System.Data;

/// <summary>
/// Implementing IRequiresSessionState gives the handler read-write session access, which
/// ShowReports needs to hand the ReportParameter to the viewer page.
/// </summary>
public class ReportLayer_HardwareReport : BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Enums
    /// <summary>
    /// The values 0 to 7 stand for tab positions in tbPanel. Both LinkPreview_Click and
    /// tbPanel_TabClick cast SelectedIndex to this type, so reordering members or tabs changes
    /// which report a tab runs.
    /// </summary>
    private enum ReportTypeName
    {
        Panels = 0,
        Readers,
        Inputs,
        Relays,
        Composite,
        Telratix,
        ActivityLinks,
        CategoryCounter
    }
    #endregion

    /// <summary>
    /// Panel and port filters for the next query, where -1 means no filter. SetPanelParam and
    /// SetPortParam reset and refill them before each query, so no value carries over from an
    /// earlier preview.
    /// </summary>
    private int startPanelID = -1;
    private int endPanelID = -1;
    private int selectedPanelID = -1;
    private int comPort = -1;
    private int dialupNode = -1;
    private ReportController _ReportController = null;
    /// <summary>
    /// Control IDs of the eight preview tabs. ShowReports derives the matching cell, div and iframe
    /// IDs by replacing "tab" in each name, e.g. "tabPreview3" gives "tdTabPreview3", "divPreview3"
    /// and "iFramePreview3".
    /// </summary>
    private string[] previewTabs = { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4", "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8" };
    /// <summary>
    /// Lookup data read in SetupData. It is set only on the first request of the page, and the
    /// combo loaders are its only readers.
    /// </summary>
    private System.Data.DataSet staticDataSet = null;
    /// <summary>
    /// Created fresh in LinkPreview_Click, filled by setReportData and finally stored in Session by
    /// ShowReports.
    /// </summary>
    private ReportParameter rp = null;
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// Sets the numeric editors' culture on every request and runs the first-load setup only once.
    /// The panel checkbox handler is wired again on each request, since event handlers attached in
    /// code do not persist across postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
        System.Globalization.NumberFormatInfo nfi = culture.NumberFormat;
        // A group size of 0 turns off digit grouping, so panel numbers such as 1200 show without a
        // thousands separator.
        nfi.NumberGroupSizes = new int[] { 0 };
        numStart.Culture = culture;
        numEnd.Culture = culture;

        if (!IsPostBack)
        {
            SetupData();
            SetLanguageResource();
            // The panel filter stays disabled until pnlChkBox is ticked, and the elevator and
            // TELRATIX rows stay hidden until a tab that uses them is clicked.
            pnlGroupBox.Enabled = false;
            cboPanel.Enabled = false;
            eleRow.Visible = false;
            telratixRow.Visible = false;
            this.lblTableHeader.Text = "Hardware Parameter";
        }

        pnlChkBox.CheckedChanged += new EventHandler(pnlChkBox_CheckedChanged);
    }

    /// <summary>
    /// The lookup DataSet must be loaded before the combo loaders run, since each of them reads
    /// staticDataSet.
    /// </summary>
    private void SetupData()
    {
        _ReportController = new ReportController();
        staticDataSet = _ReportController.GetLookkupData("Hardware"); ;
        LoadPanelToCombo();
        LoadTELRATIXPanelToCombo();
        LoadComPortToCombo();
        LoadDialupNodeToCombo();
    }

    /// <summary>
    /// Builds 151 rows in memory: ID 0 is the "No Filter" entry, and IDs 1 to 150 are shown as "COM
    /// 1" to "COM 150", e.g. i = 5 gives "COM 5" with value 5.
    /// </summary>
    private void LoadComPortToCombo()
    {
        System.Data.DataTable dt = new System.Data.DataTable("ComportTable");
        dt.Columns.Add("ComPortID", typeof(int));
        dt.Columns.Add("ComPortName", typeof(string));
        System.Data.DataRow row = null;
        for (int i = 0; i <= 150; i++)
        {
            row = dt.NewRow();
            row["ComPortID"] = i;
            row["ComPortName"] = (i == 0) ? "No Filter" : "COM " + i.ToString();
            dt.Rows.Add(row);
        }
        DoComboEditor(dt, "ComPortName", "ComPortID", cboComPort);
    }

    private void LoadPanelToCombo()
    {
        // Panel names are shown, and PanelNo is the value that SetPanelParam later reads into
        // selectedPanelID.
        DoComboEditor(staticDataSet.Tables["Panels"], "PanelName", "PanelNo", cboPanel);
    }
    /// <summary>
    /// The TELRATIX combo stays empty when the lookup data has no TelratixPanel table.
    /// </summary>
    private void LoadTELRATIXPanelToCombo()
    {
        // We should only try to load the TELRATIX panel data if table exists.
        // If not Telratix report will throw an exception.
        if (staticDataSet.Tables.Contains("TelratixPanel"))
        {
            DoComboEditor(staticDataSet.Tables["TelratixPanel"], "PanelName", "AlarmPanelID", cboTELRATIXPanel);
        }
    }

    /// <summary>
    /// Adds a "No Filter" row with NodeID 0 as the last row of the lookup Nodes table before
    /// binding. Picking it makes SetPortParam send 0 rather than -1.
    /// </summary>
    private void LoadDialupNodeToCombo()
    {
        System.Data.DataTable dt = staticDataSet.Tables["Nodes"];
        System.Data.DataRow row = dt.NewRow();
        row["NodeID"] = 0;
        row["NodeName"] = "No Filter";
        dt.Rows.Add(row);
        DoComboEditor(dt, "NodeName", "NodeID", cboDialupNode);
    }
    /// <summary>
    /// Tab captions are set by position, so the tab at index N must match ReportTypeName value N.
    /// </summary>
    private void SetLanguageResource()
    {
        tbPanel.Tabs[0].Text = VelriRex.Languages.LanguageLoader.GetText("String_Panels");
        tbPanel.Tabs[1].Text = VelriRex.Languages.LanguageLoader.GetText("String_Readers");
        tbPanel.Tabs[2].Text = VelriRex.Languages.LanguageLoader.GetText("String_Inputs");
        tbPanel.Tabs[3].Text = VelriRex.Languages.LanguageLoader.GetText("String_Relays");
        tbPanel.Tabs[4].Text = VelriRex.Languages.LanguageLoader.GetText("Report_Hardware_Composite");
        tbPanel.Tabs[5].Text = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX");
        tbPanel.Tabs[6].Text = VelriRex.Languages.LanguageLoader.GetText("String_Activity_Links");
        tbPanel.Tabs[7].Text = VelriRex.Languages.LanguageLoader.GetText("String_Category_Counters");


        lblStart.Text = VelriRex.Languages.LanguageLoader.GetText("Report_Hardware_Start");
        lblEnd.Text = VelriRex.Languages.LanguageLoader.GetText("Report_Hardware_End");
        lblSelected.Text = VelriRex.Languages.LanguageLoader.GetText("Report_Hardware_Selected");
        lblCOMPort.Text = VelriRex.Languages.LanguageLoader.GetText("String_ComPort");
        lblDialupNode.Text = VelriRex.Languages.LanguageLoader.GetText("Report_Hardware_DialupNode");
        eleChkBox.Text = VelriRex.Languages.LanguageLoader.GetText("Report_Hardware_ElevatorReport");
        pnlChkBox.Text = VelriRex.Languages.LanguageLoader.GetText("String_Panels");
        gboReportCriteria.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ShowReportStructure");
    }

    /// <summary>
    /// Loads the Crystal report document for rp through ReportFactory and recolors it by report
    /// type. Each case passes SetColor an array of section indices and an array of colors of the
    /// same length. Some cases also set named text objects in section 1 to white.
    /// </summary>
    private void SetTemplateFieldColor(ReportParameter rp, ReportTypeName reportName)
    {
        ReportFactory Factory = new ReportFactory();
        CrystalDecisions.CrystalReports.Engine.ReportDocument rpt = Factory.GetReportDocument(rp);

        switch (reportName)
        {
            case ReportTypeName.Panels:
                // Panels: sections 1 and 4 get green and section 3 gets white, the same pattern
                // used by Readers, Inputs, Relays and CategoryCounter.
                int[] iSectionOrder = new int[] { 1, 3, 4 };
                System.Drawing.Color[] ReportColors = new System.Drawing.Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green };
                SetColor(ref rpt, iSectionOrder, ReportColors);
                (rpt.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"] as CrystalDecisions.CrystalReports.Engine.TextObject).Color = _ReportController.White;
                (rpt.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as CrystalDecisions.CrystalReports.Engine.TextObject).Color = _ReportController.White;
                
                break;

            case ReportTypeName.Readers:
                int[] iSectionOrder1 = new int[] { 1, 3, 4 };
                System.Drawing.Color[] ReportColors1 = new System.Drawing.Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green };
                SetColor(ref rpt, iSectionOrder1, ReportColors1);
                break;

            case ReportTypeName.Inputs:
                int[] iSectionOrder2 = new int[] { 1, 3, 4 };
                System.Drawing.Color[] ReportColors2 = new System.Drawing.Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green };
                SetColor(ref rpt, iSectionOrder2, ReportColors2);
                break;

            case ReportTypeName.Relays:
                int[] iSectionOrder3 = new int[] { 1, 3, 4 };
                System.Drawing.Color[] ReportColors3 = new System.Drawing.Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green };
                SetColor(ref rpt, iSectionOrder3, ReportColors3);
                break;

            case ReportTypeName.Composite:
                // The Composite case leaves section 1 out of the coloring and sets no named text
                // objects.
                int[] iSectionOrder4 = new int[] { 3, 4 };
                System.Drawing.Color[] ReportColors4 = new System.Drawing.Color[] { _ReportController.White, _ReportController.Green };
                SetColor(ref rpt, iSectionOrder4, ReportColors4);

                break;

            case ReportTypeName.Telratix:
                // TELRATIX colors five sections, the most of any case, and also recolors one field
                // in section 3.
                int[] iSectionOrder5 = new int[] { 1, 3, 4, 5, 6 };
                System.Drawing.Color[] ReportColors5 = new System.Drawing.Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green, _ReportController.Green, _ReportController.Green };
                SetColor(ref rpt, iSectionOrder5, ReportColors5);
                (rpt.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"] as CrystalDecisions.CrystalReports.Engine.TextObject).Color = _ReportController.White;
                // PanelName1 is expected to be a field object in section 3 of the TELRATIX template.
                // The as-cast yields null if it is not.
                CrystalDecisions.CrystalReports.Engine.FieldObject fld14 = rpt.ReportDefinition.Sections[3].ReportObjects["PanelName1"] as CrystalDecisions.CrystalReports.Engine.FieldObject;
                fld14.Color = _ReportController.White;

                break;

            case ReportTypeName.ActivityLinks:
                int[] iSectionOrder6 = new int[] { 1, 3, 4, 5 };
                System.Drawing.Color[] ReportColors6 = new System.Drawing.Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green, _ReportController.Green };
                SetColor(ref rpt, iSectionOrder6, ReportColors6);
                (rpt.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"] as CrystalDecisions.CrystalReports.Engine.TextObject).Color = _ReportController.White;
                (rpt.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as CrystalDecisions.CrystalReports.Engine.TextObject).Color = _ReportController.White;

                break;

            case ReportTypeName.CategoryCounter:
                int[] iSectionOrder7 = new int[] { 1, 3, 4 };
                System.Drawing.Color[] ReportColors7 = new System.Drawing.Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green };
                SetColor(ref rpt, iSectionOrder7, ReportColors7);
                (rpt.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"] as CrystalDecisions.CrystalReports.Engine.TextObject).Color = _ReportController.White;
                (rpt.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as CrystalDecisions.CrystalReports.Engine.TextObject).Color = _ReportController.White;
                break;
        }

    }

    /// <summary>
    /// Page_Load creates the controller only on the first request, so postback handlers call this
    /// before any query to make sure one exists.
    /// </summary>
    private void SetUpQuery()
    {
        if (_ReportController == null)
            _ReportController = new ReportController();
    }

    /// <summary>
    /// Handles the preview link: starts a new ReportParameter, captures the title and structure
    /// option for setReportData, then runs the report for the selected tab.
    /// </summary>
    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        rp = new ReportParameter();

        _sreportTitle = "";
        // Non-empty text in the title box replaces the empty default title.
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
            _sreportTitle = tbReportTitle.Text;
        _bShowReportStructure = chkReportStructure.Checked;

        // Dispatch uses the selected tab index, whose order matches the ReportTypeName values set
        // up in SetLanguageResource.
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
    #region Events
    /// <summary>
    /// Enables the panel group box and panel combo together with the checkbox, so the range and
    /// list filters can be edited only while the panel filter is on.
    /// </summary>
    protected void pnlChkBox_CheckedChanged(object sender, EventArgs e)
    {
        pnlGroupBox.Enabled = pnlChkBox.Checked;
        cboPanel.Enabled = pnlChkBox.Checked;
    }

    protected void tbPanel_TabClick(object sender, TabSelectedIndexChangedEventArgs e)
    {
        // The selected tab index decides which filter rows are shown, the same way LinkPreview_Click
        // dispatches. It must stay in step with the case labels there.
        ReportTypeName caseSwitch = (ReportTypeName)tbPanel.SelectedIndex;
        // Reset on each click because the Telratix case hides the checkbox; without this it would
        // stay hidden after leaving that tab.
        pnlChkBox.Visible = true;        
        switch (caseSwitch)
        {
            case ReportTypeName.Panels:
            // Panels and Composite are the only reports whose queries take a COM port and dial-up
            // node, so only they show comRow.
            case ReportTypeName.Composite:
                pnlRow.Visible = true;
                eleRow.Visible = false;
                comRow.Visible = true;
                telratixRow.Visible = false;
                break;
            case ReportTypeName.Readers:
                pnlRow.Visible = true;
                // Only the reader query takes the elevator option, so eleRow is shown just for
                // Readers.
                eleRow.Visible = true;
                comRow.Visible = false;
                telratixRow.Visible = false;
                break;
            // The TELRATIX report filters only by alarm panel, so the panel and port filters are
            // hidden.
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
    #endregion
    #region Panel Events
    /// <summary>
    /// The Show*Report methods follow this order: look up the master page hidden fields, make sure
    /// the controller exists, read filters, query, then build rp and preview. A query exception
    /// shows its message and returns. An empty result lowers the preview count and returns.
    /// </summary>
    private void ShowPanelReport()
    {
        HiddenField hidReportPreviewed = Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIDs = Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        // The query below reads the filter fields, so they must be filled first; this report also
        // uses the port filters.
        SetPanelParam();
        SetPortParam();

        DataSet dsData = null;
        try
        {
            _ReportController.PartitionId = Guid.Empty;
            dsData = _ReportController.GetDataForPanelReport(startPanelID,endPanelID,selectedPanelID,comPort,
                dialupNode);
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(dsData, this.asyncPanel))
        {
            // The preview count in hidReportPreviewed is lowered by one because no report will be
            // shown, e.g. "3" becomes "2". ShowReports uses this count to choose a tab and to cap
            // previews at eight.
            hidReportPreviewed.Value = (Convert.ToInt16(hidReportPreviewed.Value) - 1).ToString();
            return;
        }

        // Fills rp with the data, the template name inside the VelriRex.Reports assembly and the
        // Panels coloring.
        setReportData(rp, dsData,
            "VelriRex.Reports",
            "VelriRex.Reports.Hardware.CrystalTemplate.PanelReport",
            ReportTypeName.Panels);

        ShowReports(dsData);
    }

    #endregion
    #region Reader Events
    /// <summary>
    /// Same steps as ShowPanelReport without the port filters; the elevator checkbox state is
    /// passed to the query.
    /// </summary>
    private void ShowReaderReport()
    {
        HiddenField hidReportPreviewed = Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIDs = Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();
        DataSet dsData = null;
        try
        {
            _ReportController.PartitionId = Guid.Empty;
            dsData = _ReportController.GetDataForReaderReport(startPanelID, endPanelID, selectedPanelID,
                eleChkBox.Checked);
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(dsData, this.asyncPanel))
        {
            hidReportPreviewed.Value = (Convert.ToInt16(hidReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp, dsData,
            "VelriRex.Reports",
            "VelriRex.Reports.Hardware.CrystalTemplate.ReaderReport",
            ReportTypeName.Readers);

        ShowReports(dsData);
    }
    #endregion
    #region Input Events
    /// <summary>
    /// Same steps as ShowPanelReport, filtered by panel only, with the input template and coloring.
    /// </summary>
    private void ShowInputReport()
    {
        HiddenField hidReportPreviewed = Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIDs = Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();

        DataSet dsData = null;
        try
        {
            _ReportController.PartitionId = Guid.Empty;
            dsData = _ReportController.GetDataForInputReport(startPanelID, endPanelID, selectedPanelID);
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(dsData, this.asyncPanel))
        {
            hidReportPreviewed.Value = (Convert.ToInt16(hidReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp , dsData,
            "VelriRex.Reports",
            "VelriRex.Reports.Hardware.CrystalTemplate.InputReport",
            ReportTypeName.Inputs);

        ShowReports(dsData);
    }
    #endregion
    #region Relay Events
    /// <summary>
    /// Same steps as ShowInputReport, with the relay query, template and coloring.
    /// </summary>
    private void ShowRelayReport()
    {
        HiddenField hidReportPreviewed = Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIDs = Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();

        DataSet dsData = null;
        try
        {
            _ReportController.PartitionId = Guid.Empty;
            dsData = _ReportController.GetDataForRelayReport(startPanelID, endPanelID, selectedPanelID);
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(dsData, this.asyncPanel))
        {
            hidReportPreviewed.Value = (Convert.ToInt16(hidReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp, dsData,
            "VelriRex.Reports",
            "VelriRex.Reports.Hardware.CrystalTemplate.RelayReport",
            ReportTypeName.Relays);

        ShowReports(dsData);
    }
    #endregion
    #region Composite Events
    /// <summary>
    /// Same steps as ShowPanelReport, including the port filters, but uses the setReportData
    /// overload that also sets SetFullDataSet.
    /// </summary>
    private void ShowCompositeReport()
    {
        HiddenField hidReportPreviewed = Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIDs = Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();
        SetPortParam();

        DataSet dsData = null;
        try
        {
            _ReportController.PartitionId = Guid.Empty;
            dsData = _ReportController.GetDataForCompositeReport(startPanelID,endPanelID,selectedPanelID, comPort,
                dialupNode);
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(dsData, this.asyncPanel))
        {
            hidReportPreviewed.Value = (Convert.ToInt16(hidReportPreviewed.Value) - 1).ToString();
            return;
        }

        // The extra true sets rp.SetFullDataSet, the only difference from the five-argument
        // overload.
        setReportData(rp, dsData,
            "VelriRex.Reports",
            "VelriRex.Reports.Hardware.CrystalTemplate.CompositeReport",
            ReportTypeName.Composite,true);
        
        ShowReports(dsData);
    }
    #endregion
    #region TELRATIX Panel Events
    /// <summary>
    /// Filters only by the TELRATIX alarm panel; neither SetPanelParam nor SetPortParam is called.
    /// </summary>
    private void ShowTelratixPanelReport()
    {
        HiddenField hidReportPreviewed = Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIDs = Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();

        DataSet dsData = null;
        try
        {
            int nAlarmPanelId = -1;
            // -1 is sent when no alarm panel is chosen. The combo is only filled when the lookup
            // data contains a TelratixPanel table.
            if (cboTELRATIXPanel.SelectedItemIndex > -1)
                nAlarmPanelId = System.Convert.ToInt32(cboTELRATIXPanel.SelectedValue);
            _ReportController.PartitionId = Guid.Empty;
            dsData = _ReportController.GetDataForTelratixPanelReport(nAlarmPanelId);
            // TELRATIX reports with no rows return here with a message of their own, before the
            // shared empty-data check runs.
            if (dsData.Tables[0].Rows.Count < 1)
            {
                ShowMessage("No such record in the system.", asyncPanel);
                hidReportPreviewed.Value = (Convert.ToInt16(hidReportPreviewed.Value) - 1).ToString();
                return;
            }
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
            return;
        }

        // The shared empty-data check runs again after the row count test above.
        if (!IsDataExist(dsData, this.asyncPanel))
        {
            hidReportPreviewed.Value = (Convert.ToInt16(hidReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp, dsData,
            "VelriRex.Reports",
            "VelriRex.Reports.Hardware.CrystalTemplate.TelratixPanelReport",
            ReportTypeName.Telratix);

        ShowReports(dsData);
    }
    #endregion
    #region Activity Links Events
    /// <summary>
    /// Same steps as ShowInputReport, with the activity links query, template and coloring.
    /// </summary>
    private void ShowActivityLinksReport()
    {
        HiddenField hidReportPreviewed = Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIDs = Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();

        DataSet dsData = null;
        try
        {
            _ReportController.PartitionId = Guid.Empty;
            dsData = _ReportController.GetDataForActivityLinkReport(startPanelID, endPanelID, selectedPanelID);
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(dsData, this.asyncPanel))
        {
            hidReportPreviewed.Value = (Convert.ToInt16(hidReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp, dsData,
            "VelriRex.Reports",
            "VelriRex.Reports.Hardware.CrystalTemplate.ActivityLinksReport",
            ReportTypeName.ActivityLinks);

        ShowReports(dsData);
    }
    #endregion
    #region Category Counters Event
    /// <summary>
    /// Same steps as ShowInputReport, with the category counters query, template and coloring.
    /// </summary>
    private void ShowCategoryCountersReport()
    {
        HiddenField hidReportPreviewed = Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIDs = Master.FindControl("hiddenTabsId") as HiddenField;

        SetUpQuery();
        SetPanelParam();

        DataSet dsData = null;
        try
        {
            dsData = _ReportController.GetDataForCategoryCountersReport(startPanelID, endPanelID, selectedPanelID);
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
            return;
        }

        if (!IsDataExist(dsData, this.asyncPanel))
        {
            hidReportPreviewed.Value = (Convert.ToInt16(hidReportPreviewed.Value) - 1).ToString();
            return;
        }

        setReportData(rp, dsData,
            "VelriRex.Reports",
            "VelriRex.Reports.Hardware.CrystalTemplate.CategoryCountersReport",
            ReportTypeName.CategoryCounter);

        ShowReports(dsData);
    }
    #endregion

    #region Show Report
    /// <summary>
    /// Checks the data again, then picks the preview tab to use and makes it current while hiding
    /// or collapsing the others. It then hands rp to the viewer through Session.
    /// </summary>
    private void ShowReports(DataSet oSet)
    {
        HiddenField hidReportPreviewed = Master.FindControl("hidReportPreviewed") as HiddenField;
        HiddenField hidTabIDs = Master.FindControl("hiddenTabsId") as HiddenField;

        if (!IsDataExist(oSet, this.asyncPanel))
        {
            hidReportPreviewed.Value = (Convert.ToInt16(hidReportPreviewed.Value) - 1).ToString();
            return;
        }

        // A count above eight means every entry in previewTabs is in use, so nothing more is
        // shown.
        if (hidReportPreviewed != null)
            if (int.Parse(hidReportPreviewed.Value) > 8)
                return;

        tabConfiguration.Attributes["class"] = "ContentTabItem";
        divConfiguration.Style["display"] = "none";

        System.Web.UI.HtmlControls.HtmlGenericControl tabPreview = null, divPreview = null;
        System.Web.UI.HtmlControls.HtmlControl iFramePreview = null;

        // hidTabIDs holds a comma-separated list of tab IDs. Its first entry is taken as the
        // target tab and removed from the list.
        string strLast = hidTabIDs.Value.Split(',')[0];

        // With an empty list, the target follows the preview count, e.g. count "3" gives
        // "tabPreview3". Otherwise the first entry is removed along with its trailing comma, or on
        // its own when it is the only entry, e.g. "tabPreview2,tabPreview5" leaves "tabPreview5".
        if (strLast == "")
            strLast = "tabPreview" + hidReportPreviewed.Value;
        else if (hidTabIDs.Value.IndexOf(strLast + ",") >= 0)
            hidTabIDs.Value = hidTabIDs.Value.Replace(strLast + ",", "");
        else
            hidTabIDs.Value = hidTabIDs.Value.Replace(strLast, "");

        // The matching tab becomes current and shows its div. Every other tab is deselected and
        // its div hidden, and tabs still listed in hidTabIDs are also collapsed to zero width. The
        // list test uses Contains, a substring match, and relies on no ID in previewTabs
        // containing another.
        foreach (string s in previewTabs)
        {
            tabPreview = asyncPanel.FindControl(s) as System.Web.UI.HtmlControls.HtmlGenericControl;
            System.Web.UI.HtmlControls.HtmlTableCell tdTab = asyncPanel.FindControl(s.Replace("tab", "tdTab")) as System.Web.UI.HtmlControls.HtmlTableCell;
            // Width is reset to 80px on each tab first; the collapsing branch below overrides it.
            tdTab.Style["width"] = "80px";

            divPreview = asyncPanel.FindControl(s.Replace("tab", "div")) as System.Web.UI.HtmlControls.HtmlGenericControl;

            if (tabPreview.ID.Equals(strLast))
            {
                tabPreview.Attributes["class"] = "currentTab";
                tabPreview.Style["display"] = "block";
                divPreview.Style["display"] = "block";
                HiddenField hidLastAccessedTabId = Master.FindControl("hidLastAccessedTabId") as HiddenField;
                // Records the client ID of the tab just shown in hidLastAccessedTabId on the
                // master page.
                hidLastAccessedTabId.Value = tabPreview.ClientID;
                iFramePreview = asyncPanel.FindControl(s.Replace("tab", "iFrame")) as System.Web.UI.HtmlControls.HtmlControl;
            } 
            else
            {
                tabPreview.Attributes["class"] = "ContentTabItem";

                if (hidTabIDs.Value.Contains(tabPreview.ID))
                {
                    tabPreview.Style["display"] = "none";
                    tdTab.Style["width"] = "0px";
                    tdTab.Style["padding-left"] = "0px";
                }
                
                divPreview.Style["display"] = "none";
            }
        }

        // A fresh GUID per preview gives each report its own Session key, so earlier previews keep
        // their parameters. ReportViewer.aspx receives the key through the Name query value.
        Guid guid = Guid.NewGuid();
        string rptName = "ReportDocument" + guid.ToString();
        Session[rptName] = rp;

        // iFramePreview is set only in the loop branch that matched strLast.
        iFramePreview.Attributes["src"] = "ReportViewer.aspx?Name=" + rptName;
    }
    #endregion

    #region Common
    /// <summary>
    /// Resets all three panel filters to -1. When the panel filter is on, it uses the start and end
    /// numbers if both are above 0, and the panel combo otherwise. E.g. start 3 and end 10 give a
    /// range of 3 to 10 with no selected panel, while start 0 and end 10 fall back to the combo
    /// value.
    /// </summary>
    private void SetPanelParam()
    {
        startPanelID = -1;
        endPanelID = -1;
        selectedPanelID = -1;

        if (pnlChkBox.Checked)
        {
            if (System.Convert.ToInt32(numStart.Value) > 0 &&
                System.Convert.ToInt32(numEnd.Value) > 0)
            {

                startPanelID = System.Convert.ToInt32(numStart.Value);
                endPanelID = System.Convert.ToInt32(numEnd.Value);
                selectedPanelID = -1;
            }
            else
            {
                startPanelID = -1;
                endPanelID = -1;
                // The combo value goes through Convert.ToInt16, so it must fit a 16-bit integer
                // before it widens to int.
                selectedPanelID = System.Convert.ToInt16(cboPanel.SelectedValue);
            }
        }
    }

    /// <summary>
    /// Each combo gives -1 when nothing is selected, while the "No Filter" entries give 0, and a
    /// real entry gives its value, e.g. "COM 5" gives 5.
    /// </summary>
    private void SetPortParam()
    {
        comPort = -1;
        dialupNode = -1;

        // The port value also goes through Convert.ToInt16, while the node value uses
        // Convert.ToInt32.
        if (cboComPort.SelectedItem != null)
            comPort = System.Convert.ToInt16(cboComPort.SelectedValue);
        else
            comPort = -1;
        if (cboDialupNode.SelectedItem != null)
            dialupNode = System.Convert.ToInt32(cboDialupNode.SelectedValue);
        else
            dialupNode = -1;
    }

    /// <summary>
    /// Formats the LastEdited column row by row when the first table has rows and that column. It
    /// then copies the data, title, structure flag and template into rp with ReportName.Hardware
    /// and recolors the template.
    /// </summary>
    private void setReportData(ReportParameter rp, DataSet oSet, string reportDllName, string reportTemplateName, ReportTypeName reportName)
    {
        if ((oSet != null && oSet.Tables.Count > 0) && (oSet.Tables[0].Rows.Count > 0 && oSet.Tables[0].Columns.Contains("LastEdited")))
        {
            foreach (DataRow dr in oSet.Tables[0].Rows)
                FormatDateTimeExt(dr, "LastEdited");
        }
        rp.ReportData = oSet;
        rp.ReportTitle = _sreportTitle;
        rp.ShowReportStructure = _bShowReportStructure;
        rp.ReportDllName = reportDllName;
        rp.ReportTemplateName = reportTemplateName;
        rp.ReportName = ReportName.Hardware;

        //Additionally this class will call update the customer fields with the appropriate colors 
        SetTemplateFieldColor(rp, reportName);
    }
    /// <summary>
    /// Same as the overload above, and also sets rp.SetFullDataSet from isSetData; only
    /// ShowCompositeReport calls it.
    /// </summary>
    private void setReportData(ReportParameter rp, DataSet oSet, string reportDllName, string reportTemplateName, ReportTypeName reportName, bool isSetData)
    {
        if ((oSet != null && oSet.Tables.Count > 0) && (oSet.Tables[0].Rows.Count > 0 && oSet.Tables[0].Columns.Contains("LastEdited")))
        {
            foreach (DataRow dr in oSet.Tables[0].Rows)
                FormatDateTimeExt(dr, "LastEdited");
        }
        rp.ReportData = oSet;
        rp.ReportTitle = _sreportTitle;
        rp.ShowReportStructure = _bShowReportStructure;
        rp.ReportDllName = reportDllName;
        rp.ReportTemplateName = reportTemplateName;
        rp.ReportName = ReportName.Hardware;
        rp.SetFullDataSet = isSetData;

        //Additionally this class will call update the customer fields with the appropriate colors 
        SetTemplateFieldColor(rp, reportName);
    }
    #endregion

    #region Protected Members
    /// <summary>
    /// Controls declared in the markup. ShowReports finds the preview tabs, cells, divs and iframes
    /// by ID inside asyncPanel instead of through these fields.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblTableHeader;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabConfiguration;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabPreview1;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTabPreview1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabPreview2;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTabPreview2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabPreview3;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTabPreview3;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabPreview4;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTabPreview4;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabPreview5;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTabPreview5;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabPreview6;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTabPreview6;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabPreview7;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTabPreview7;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabPreview8;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTabPreview8;
    protected global::System.Web.UI.WebControls.LinkButton lnkPreview;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab tbPanel;
    protected global::System.Web.UI.WebControls.CheckBox pnlChkBox;
    protected global::System.Web.UI.WebControls.Label lblStart;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor numStart;
    protected global::System.Web.UI.WebControls.Label lblEnd;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor numEnd;
    protected global::System.Web.UI.WebControls.Label lblSelected;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPanel;
    protected global::Infragistics.WebUI.Misc.WebGroupBox pnlGroupBox;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow pnlRow;
    protected global::System.Web.UI.WebControls.Label lblCOMPort;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboComPort;
    protected global::System.Web.UI.WebControls.Label lblDialupNode;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboDialupNode;
    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox8;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow comRow;
    protected global::System.Web.UI.WebControls.CheckBox eleChkBox;
    protected global::Infragistics.WebUI.Misc.WebGroupBox rdrGrpBox;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow eleRow;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTELRATIXPanel;
    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow telratixRow;
    protected global::Infragistics.WebUI.Misc.WebGroupBox GroupBox1;
    protected global::System.Web.UI.WebControls.Label lblReportTitle;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor tbReportTitle;
    protected global::System.Web.UI.WebControls.CheckBox chkReportStructure;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gboReportCriteria;
    protected global::System.Web.UI.HtmlControls.HtmlTable Table1;
    protected global::System.Web.UI.UpdatePanel tabAsynPanel;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divConfiguration;
    protected global::System.Web.UI.HtmlControls.HtmlIframe iFramePreview1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPreview1;
    protected global::System.Web.UI.HtmlControls.HtmlIframe iFramePreview2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPreview2;
    protected global::System.Web.UI.HtmlControls.HtmlIframe iFramePreview3;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPreview3;
    protected global::System.Web.UI.HtmlControls.HtmlIframe iFramePreview4;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPreview4;
    protected global::System.Web.UI.HtmlControls.HtmlIframe iFramePreview5;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPreview5;
    protected global::System.Web.UI.HtmlControls.HtmlIframe iFramePreview6;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPreview6;
    protected global::System.Web.UI.HtmlControls.HtmlIframe iFramePreview7;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPreview7;
    protected global::System.Web.UI.HtmlControls.HtmlIframe iFramePreview8;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPreview8;
    protected global::System.Web.UI.UpdatePanel asyncPanel;
    #endregion
}
