/*
 * Builds the modem report page. On first load it fills the cluster, time-format and partition
 * drop-downs and sets localized labels. On each preview click it reads those choices into a new
 * ReportController, fetches modem data for the chosen cluster, and packs the data into a
 * ReportParameter. The parameter is stored in session under a new GUID-based key and opened in a
 * new preview tab whose URL carries that key. TabCount lives in ViewState, so tab keys and the
 * selected index keep advancing across postbacks.
 */
using VelriRex.Languages;
using VelriRex.Reports.Controllers;
using CrystalDecisions.CrystalReports.Engine;
using Telratix.Common;
using System;
using System.Data;
using System.Web.UI;

public partial class ReportLayer_ModemReport : BasePage
{
    #region Declaration
    /// <summary>
    /// Page fields do not survive between requests, so Page_Load and LinkPreview_Click each create
    /// this controller before they use it.
    /// </summary>
    private ReportController _ReportController;
    private ReportParameter rp;
    #endregion
    #region Properties
    /// <summary>
    /// Counts the preview tabs opened so far. It falls back to 1 when nothing is stored, so the
    /// first preview follows the configuration tab at index 0.
    /// </summary>
    public int TabCount
    {
        get
        {
            if (ViewState["TabCount"] != null)
                return int.Parse(ViewState["TabCount"].ToString());
            else
                return 1;
        }
        set
        {
            ViewState["TabCount"] = value;
        }
    }
    #endregion
    #region Event Handlers

    protected void Page_Load(object sender, EventArgs e)
    {
        // If first time load the page, setup all the necessary data to be displayed on the page
        if (!IsPostBack)
        {
            _ReportController = new ReportController();
            SetLanguageResource();
            // SetUpData reuses the controller created above and fills ddlTimeFormat, so the
            // index-0 selection on the next line must come after it.
            SetUpData();
            ddlTimeFormat.SelectedItemIndex = 0;

            bool hasDefaultPartition;
            DoComboEditor(ReportController.GetPartitionData(out hasDefaultPartition, 0), "DisplayMember", "ValueMember", ddlPartition);


            // The out flag from GetPartitionData decides whether the admin partition is
            // preselected; without it the partition list has no selection.
            if (hasDefaultPartition)
            {
                ddlPartition.SelectedValue = AdminPartitionId.ToString();
            }
            lblTableHeader.Text = LanguageLoader.GetText("String_Modem");
        }
    }

    private void SetLanguageResource()
    {
        lblName.Text = LanguageLoader.GetText("Report_Modem_ClusterName");
        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        lblPartition.Text = LanguageLoader.GetText("String_Partition");
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");

    }

    /// <summary>
    /// Loads the report document for the parameter and turns four objects in sections 1 and 3
    /// white. It then relabels each section-1 text object whose name starts with "txt", using
    /// "Report_Modem_" plus the rest of the name; for example, txtClusterID takes the text for
    /// Report_Modem_ClusterID.
    /// </summary>
    private void SetLanguageResource(ReportParameter rp)
    {
        _ReportController = new ReportController();
        ReportFactory reportFact = new ReportFactory();
        ReportDocument rd = reportFact.GetReportDocument(rp);
        (rd.ReportDefinition.Sections[1].ReportObjects["txtClusterID"] as TextObject).Color = _ReportController.White;
        (rd.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as TextObject).Color = _ReportController.White;
        (rd.ReportDefinition.Sections[3].ReportObjects["txtNode"] as TextObject).Color = _ReportController.White;
        (rd.ReportDefinition.Sections[3].ReportObjects["LastEdited1"] as FieldObject).Color = _ReportController.White;
        foreach (ReportObject ro in rd.ReportDefinition.Sections[1].ReportObjects)
        {
            if (ro.GetType() == typeof(TextObject))
            {
                if ((ro as TextObject).Name.Substring(0, 3).Equals("txt"))
                {
                    (ro as TextObject).Text = LanguageLoader.GetText("Report_Modem_" + (ro as TextObject).Name.Substring(3, (ro as TextObject).Name.Length - 3));
                }
            }
        }
    }

    /// <summary>
    /// Set up all necessary data to be displayed on the page
    /// </summary>
    private void SetUpData()
    {
        if (_ReportController == null)
            _ReportController = new ReportController();

        DataSet tempData = _ReportController.GetLookkupData("Modem");
        if (tempData.GotData())
        {
            DoComboEditor(tempData.Tables[0], "DisplayMember", "ValueMember", cboCluster);
            // Defaults to the last cluster in the lookup list.
            cboCluster.SelectedItemIndex = cboCluster.Items.Count - 1;
        }

        DoComboEditor(VelriRex.Reports.Controllers.ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", ddlTimeFormat);


    }

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }
        int tabCount = 0;

        // Counts every enabled tab before a new one is added, so once nine tabs are enabled,
        // further previews are refused.
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled)
                tabCount++;
        }

        if (tabCount > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }


        _ReportController = new ReportController();
        // ddlTimeFormat must hold an integer value and ddlPartition a GUID string, otherwise these
        // parses throw.
        _ReportController.TimeFormatType = int.Parse(ddlTimeFormat.SelectedValue);
        _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
        //Assigned Partitions
        if (ddlPartition.SelectedItem != null)
        {
            _ReportController.PartitionId = new Guid(ddlPartition.SelectedValue);
        }
        else
        {
            _ReportController.PartitionId = Guid.Empty;
        }

        //ClusterID
        DataSet tempData = _ReportController.GetDataForModemReport(Convert.ToInt32(cboCluster.SelectedValue));
        if (!IsDataExist(tempData, asyncPanel))
            return;

        //Get the report title
        // if string.Empty then report will generate the default title            
        _sreportTitle = string.Empty;
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
        {
            _sreportTitle = tbReportTitle.Text;
        }


        // Indicate should show the report structure or not
        _bShowReportStructure = chkReportStructure.Checked;

        // set up report data for per card for the report preview
        rp = new ReportParameter();
        rp.ReportData = tempData;
        rp.ReportTitle = _sreportTitle;
        // A new GUID on each click gives every preview its own session entry, so earlier preview
        // tabs keep their own data.
        Guid guidKey = Guid.NewGuid();
        string htmlEncodeKey = "ReportDocument" + guidKey.ToString();

        rp.ReportDllName = "VelriRex.Reports";
        rp.ReportTemplateName = "VelriRex.Reports.Modem.CrystalTemplate.ModemReport";
        rp.ReportName = ReportName.Modem;
        rp.ShowReportStructure = chkReportStructure.Checked;
        rp.TimeFormat = _ReportController.TimeFormatType;
        // The print stamp is taken at click time, in 24- or 12-hour form according to the
        // checkbox.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);


        Session[htmlEncodeKey] = rp;

        Infragistics.Web.UI.LayoutControls.ContentTabItem newTabItem = new Infragistics.Web.UI.LayoutControls.ContentTabItem();
        // The key and the selected index both use TabCount before the increment. For the first
        // preview TabCount is 1, so the tab gets key "key1", index 1 is selected, and TabCount
        // becomes 2. The same key goes into the close button's closeTab call.
        newTabItem.Key = "key" + TabCount;
        newTabItem.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + newTabItem.Key + "&quot;)' ontouchend='closeTab(&quot;" + newTabItem.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(newTabItem);
        // Passes the session key as Name, which ties this tab to the ReportParameter stored above.
        newTabItem.ContentUrl = "ReportViewer.aspx?Name=" + htmlEncodeKey;
        newTabItem.CssClass = "iPadScroll";
        UltraWebTab1.SelectedIndex = TabCount;

        TabCount++;

    }


    #endregion
}
