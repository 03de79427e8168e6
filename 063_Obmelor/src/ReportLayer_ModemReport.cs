/*
 * Builds a modem report preview page for a chosen cluster, inside a tab strip. On the first
 * request it labels the controls and fills the cluster, time-format and partition dropdowns,
 * preselecting the last cluster. A preview click requires a partition and stops once there are
 * more than 8 enabled tabs. Otherwise it builds a new ReportController from the chosen time
 * format, 24-hour flag and partition, and fetches the modem data for the selected cluster. The
 * data goes into a ReportParameter stored in Session under a new GUID key, and a closable tab is
 * added that loads ReportViewer.aspx with that key, while TabCount in ViewState numbers the tabs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.WebUI.Misc;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.Framework.Providers;
using Infragistics.WebUI.UltraWebToolbar;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Web;

using CardAccess.Common;
using CardAccess.Common.Security;
using CardAccess.Controllers;
using VelriRex.Languages;
using VelriRex.Reports.Controllers;
using Telratix.Common;
using Telratix.Security.Encryption;
using Infragistics.Web.UI.GridControls;
using System.Web.SessionState;
using CrystalDecisions.Web;
using CardAccess.Common.LicenseModules;

public partial class ReportLayer_ModemReport : BasePage, IRequiresSessionState
{
    /// <summary>
    /// Assigned on the first load, in SetLanguageResource(rp) and afresh on each preview click; as
    /// an instance field it does not survive postbacks.
    /// </summary>
    private VelriRex.Reports.Controllers.ReportController _ReportController;
    private ReportParameter rp;

    #region Property
    /// <summary>
    /// Next preview tab number, kept in ViewState; it starts at 1 and goes up by one after each
    /// added preview.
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
        set { ViewState["TabCount"] = value; }
    }
    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Creating the controller here lets SetUpData use it instead of creating its own.
            _ReportController = new ReportController();
            SetLanguageResource();

            SetUpData();
            ddlTimeFormat.SelectedItemIndex = 0;

            bool isAdminPartition;
            // When isAdminPartition comes back true, the admin partition is preselected.
            DoComboEditor(ReportController.GetPartitionData(out isAdminPartition, 0), "DisplayMember", "ValueMember", ddlPartition);
            if (isAdminPartition) ddlPartition.SelectedValue = AdminPartitionId.ToString();

            //display table name
            lblTableHeader.Text = VelriRex.Languages.LanguageLoader.GetText("String_Modem");
        }
    }
    #endregion

    private void SetLanguageResource()
    {
        lblName.Text = VelriRex.Languages.LanguageLoader.GetText("Report_Modem_ClusterName");
        gboReportCriteria.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = VelriRex.Languages.LanguageLoader.GetText("Report_Preview") + " " + VelriRex.Languages.LanguageLoader.GetText("String_Report");
        lblPartition.Text = VelriRex.Languages.LanguageLoader.GetText("String_Partition");
        UltraWebTab1.Tabs[0].Text = VelriRex.Languages.LanguageLoader.GetText("String_Configuration"); 
        chk24HourTimeFormat.Text = VelriRex.Languages.LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
    }

    private void SetLanguageResource(ReportParameter rp)
    {

        // A new controller is created here only to supply the White colour used below.
        _ReportController = new ReportController();

        ReportFactory factory = new ReportFactory();
        CrystalDecisions.CrystalReports.Engine.ReportDocument report = factory.GetReportDocument(rp);

        TextObject txtObject = report.ReportDefinition.Sections[1].ReportObjects["txtClusterID"] as TextObject;
        txtObject.Color = _ReportController.White;
        txtObject = report.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as TextObject;
        txtObject.Color = _ReportController.White;

        // Section 3 objects are recoloured as well as section 1 headers; the named objects must
        // exist with these types or the casts yield null.
        txtObject = report.ReportDefinition.Sections[3].ReportObjects["txtNode"] as TextObject;
        txtObject.Color = _ReportController.White;

        FieldObject fieldObject = report.ReportDefinition.Sections[3].ReportObjects["LastEdited1"] as FieldObject;
        fieldObject.Color = _ReportController.White;

        // Localizes every section 1 object whose exact type is TextObject and whose name starts
        // with "txt"; for example, "txtClusterID" reads the key "Report_Modem_ClusterID".
        foreach (CrystalDecisions.CrystalReports.Engine.ReportObject reportObject in report.ReportDefinition.Sections[1].ReportObjects)
        {
            if (reportObject.GetType() == typeof(CrystalDecisions.CrystalReports.Engine.TextObject))
            {
                TextObject to = reportObject as TextObject;
                if (to.Name.Substring(0, 3).Equals("txt"))
                    to.Text = VelriRex.Languages.LanguageLoader.GetText("Report_Modem_" + to.Name.Substring(3, to.Name.Length - 3));
            }
        }




    }

    #region private Method

    /// <summary>
    /// Fills the cluster combo from the "Modem" lookup and the time-format dropdown, creating the
    /// controller first if Page_Load has not.
    /// </summary>
    private void SetUpData()
    {
        if (_ReportController == null)
            _ReportController = new VelriRex.Reports.Controllers.ReportController();

        DataSet ds = _ReportController.GetLookkupData("Modem");

        // The cluster combo is filled only when the lookup returns data; with 4 clusters, index 3
        // (the last one) is selected.
        if (MiscUtils.GotData(ds))
        {
            DoComboEditor(ds.Tables[0], "DisplayMember", "ValueMember", cboCluster);
            cboCluster.SelectedItemIndex = cboCluster.Items.Count - 1;
        }

        DoComboEditor(ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", ddlTimeFormat);
    }
    #endregion

    #region Event Handler

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        // Without an assigned partition the click shows a message and ends before any other work.
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }

        int fActiveTab = 0;
        // Counts enabled tabs, the configuration tab included; the configuration tab plus eight
        // previews gives 9, so no further preview is added.
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled)
                fActiveTab = fActiveTab + 1;
        }

        if (fActiveTab > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }


        _ReportController = new ReportController();
        // The time format here comes from the selected item's value, parsed as an integer.
        _ReportController.TimeFormatType = Int32.Parse(ddlTimeFormat.SelectedValue);
        _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;

         if (ddlPartition.SelectedItem != null)
             _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
        else
            _ReportController.PartitionId = Guid.Empty;

        // The selected cluster value is converted to an integer id for the fetch; when IsDataExist
        // reports no data, the click ends without adding a tab.
        DataSet myDataSet = _ReportController.GetDataForModemReport(Convert.ToInt32(cboCluster.SelectedValue));
        if (!IsDataExist(myDataSet, asyncPanel))
            return;
    

        _sreportTitle = "";

        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
            _sreportTitle = tbReportTitle.Text;

        _bShowReportStructure = chkReportStructure.Checked;

        rp = new ReportParameter();
        rp.ReportData = myDataSet;
        rp.ReportTitle = _sreportTitle;

        Guid remoteID = Guid.NewGuid();
        string sessionId = "ReportDocument" + remoteID.ToString();



        rp.ReportDllName = "CardAccess.Reports";
        rp.ReportTemplateName = "CardAccess.Reports.Modem.CrystalTemplate.ModemReport";
        rp.ReportName = ReportName.Modem;
        rp.ShowReportStructure = chkReportStructure.Checked;
        // Unlike the print timestamp, the chosen time format is passed to the report itself.
        rp.TimeFormat = _ReportController.TimeFormatType;
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? System.DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : System.DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);

        // ReportViewer.aspx receives this key through the Name query string.
        Session[sessionId] = rp;


        ContentTabItem ci = new ContentTabItem();
        ci.Key = "key" + TabCount;
        // The caption embeds a close button that calls the client closeTab function with this
        // tab's key.
        ci.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + ci.Key + "&quot;)' ontouchend='closeTab(&quot;" + ci.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(ci);
        ci.ContentUrl = "ReportViewer.aspx?Name=" + sessionId;
        ci.CssClass = "iPadScroll";
        // Selects the new tab by the current TabCount, then advances the counter so the next key
        // differs.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount++;



    }

    #endregion


}
