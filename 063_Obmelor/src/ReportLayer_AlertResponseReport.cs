/*
 * Builds an alert-response report preview page inside a tab strip. On the first request it fills
 * the time-format and partition dropdowns and stores a FieldSecurity object in ViewState, which
 * Page_Load reapplies on every request. A preview click counts the enabled tabs and stops once
 * there are more than 8. Otherwise it sets up a ReportController with the chosen time format,
 * 24-hour flag and partition, fetches the "AlertResponse" data and puts it in a ReportParameter.
 * That parameter goes into Session under a new GUID key, and a closable tab is added that loads
 * ReportViewer.aspx with that key, while TabCount in ViewState numbers the tabs across postbacks.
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
using Telratix.Security.Encryption;
using Infragistics.Web.UI.GridControls;
using System.Web.SessionState;
using CrystalDecisions.Web;
using CardAccess.Common.LicenseModules;

public partial class ReportLayer_AlertResponseReport : BasePage, IRequiresSessionState
{
    /// <summary>
    /// Created lazily by SetUpQuery during a preview click; as an instance field it lasts only for
    /// the current request.
    /// </summary>
    private VelriRex.Reports.Controllers.ReportController _ReportController;
    /// <summary>
    /// Holds the parameter built by the latest preview; the same object is also stored in Session
    /// for the viewer.
    /// </summary>
    private ReportParameter rp;

    #region Property

    /// <summary>
    /// Next preview tab number, kept in ViewState so it keeps counting across postbacks; the first
    /// preview gets key "key1" and selected index 1, after which this becomes 2.
    /// </summary>
    public int TabCount
    {
        get
        {
            // When nothing has been stored yet, no preview has been added, so counting starts at
            // 1.
            if (ViewState["TabCount"] != null)
                return Int32.Parse(ViewState["TabCount"].ToString());
            else
                return 1;
        }
        set { ViewState["TabCount"] = value; }
    }

    #endregion
    #region Events


    /// <summary>
    /// The keys are built only on the first request; the FieldSecurity object then travels in
    /// ViewState and Page_Load reapplies it.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        if (!IsPostBack)
            SetSecurityKeys();

    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The dropdowns are filled only on the first request; on postbacks they keep their items
        // and selections.
        if (!IsPostBack)
        {
            SetLanguageResource();

            //display table name
            lblTableHeader.Text = VelriRex.Languages.LanguageLoader.GetText("Report_AlertResponse");
            DoComboEditor(ReportController.GetTimeFormatTypes(), "DisplayMember", "ValueMember", ddlTimeFormat);

            bool isAdminPartition;
            // The call reports through isAdminPartition whether the admin partition should be
            // preselected; if not, the dropdown keeps its default selection.
            DoComboEditor(ReportController.GetPartitionData(out isAdminPartition, 51), "DisplayMember", "ValueMember", ddlPartition);
            if (isAdminPartition) ddlPartition.SelectedValue = AdminPartitionId.ToString();

            ddlTimeFormat.SelectedItemIndex = 0;
        }

        // Runs on every request, postbacks included, so the rules saved by SetSecurityKeys stay in
        // force; "as" gives null when nothing was saved.
        FieldSecurity security = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (security != null) security.ApplySecurity();

        // Queues a client-side call to endRequestHandler through the Infragistics CallBackManager
        // on every load.
        Infragistics.WebUI.Shared.CallBackManager.AddScriptBlock(this, null, "<script type='text/javascript'>endRequestHandler();</script>");
    }

    #endregion

    private void SetLanguageResource()
    {
        UltraWebTab1.Tabs[0].Text = VelriRex.Languages.LanguageLoader.GetText("String_Configuration");
        gboReportCriteria.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = VelriRex.Languages.LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = VelriRex.Languages.LanguageLoader.GetText("Report_Preview") + " " + VelriRex.Languages.LanguageLoader.GetText("String_Report");
        chk24HourTimeFormat.Text = VelriRex.Languages.LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        lblPartition.Text = VelriRex.Languages.LanguageLoader.GetText("String_Partition");

    }

    /// <summary>
    /// Loads the report document for rp through ReportFactory, then sets localized text and colours
    /// on named header objects in section 1; _ReportController must already exist, and each named
    /// object must be a TextObject in the template or the cast yields null.
    /// </summary>
    private void SetLanguageResource(ReportParameter rp)
    {

        ReportFactory factory = new ReportFactory();
        CrystalDecisions.CrystalReports.Engine.ReportDocument report = factory.GetReportDocument(rp);

        SetColor(ref report, 3, _ReportController.Green);


        TextObject txtObject = report.ReportDefinition.Sections[1].ReportObjects["txtAlertResponseMessage"] as TextObject;
        txtObject.Text = VelriRex.Languages.LanguageLoader.GetText("Report_AlertResponse_CT_AlertResponseMessage");
        txtObject.Color = _ReportController.White;

        txtObject = report.ReportDefinition.Sections[1].ReportObjects["txtDescription"] as TextObject;
        txtObject.Text = VelriRex.Languages.LanguageLoader.GetText("String_Description");
        txtObject.Color = _ReportController.Green;

        txtObject = report.ReportDefinition.Sections[1].ReportObjects["txtSL"] as TextObject;
        txtObject.Text = VelriRex.Languages.LanguageLoader.GetText("Report_SL");
        txtObject.Color = _ReportController.Green;

    }

    #region private Method

    /// <summary>
    /// Reuses an existing controller within the request and creates one only when it is missing.
    /// </summary>
    private void SetUpQuery()
    {
        if (_ReportController == null)
            _ReportController = new VelriRex.Reports.Controllers.ReportController();

    }
    #endregion

    #region Event Handler

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        int fActiveTab = 0;
        // Counts enabled tabs, the configuration tab included; with the configuration tab and
        // eight previews the count is 9, which is over 8, so only a message is shown.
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

        _sreportTitle = "";

        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
            _sreportTitle = tbReportTitle.Text;

        _bShowReportStructure = chkReportStructure.Checked;
        DataSet myDataSet = null;
        try
        {
            SetUpQuery();
            // The time format is taken from the selected item's position, not from its value.
            _ReportController.TimeFormatType = ddlTimeFormat.SelectedItemIndex;
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
 
            // With no partition selected, Guid.Empty is passed to the controller.
            if (ddlPartition.SelectedItem != null)
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            else
                _ReportController.PartitionId = Guid.Empty;

            // Any exception during setup or fetching is shown as a message, and the click ends
            // without adding a tab; the same happens when IsDataExist reports no data.
            myDataSet = _ReportController.GetDataForReport("AlertResponse");
            if (!IsDataExist(myDataSet, asyncPanel))
                return;
 
        }
        catch (Exception ex)
        {

            ShowMessage(ex.Message);
            return;

        }


        rp = new ReportParameter();
        rp.ReportData = myDataSet;
        rp.ReportTitle = _sreportTitle;

        // A new GUID gives each preview its own session key, so several open previews do not
        // overwrite one another's parameter.
        Guid remoteID = Guid.NewGuid();
        string sessionId = "ReportDocument" + remoteID.ToString();



        rp.ReportDllName = "CardAccess.Reports";
        rp.ReportTemplateName = "CardAccess.Reports.AlertResponse.CrystalTemplate.AlertResponseReport";
        rp.ReportName = ReportName.AlertResponse;
        rp.ShowReportStructure = chkReportStructure.Checked;
        // The print timestamp uses the 24-hour or the 12-hour pattern, depending on the checkbox.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? System.DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : System.DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);

        // ReportViewer.aspx receives this key through the Name query string and reads the
        // parameter from Session.
        Session[sessionId] = rp;



        ContentTabItem ci = new ContentTabItem();
        ci.Key = "key" + TabCount;
        // The caption embeds a close button that calls the client closeTab function with this
        // tab's key; the quotes around the key are HTML-escaped so they fit inside the
        // single-quoted attribute.
        ci.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + ci.Key + "&quot;)' ontouchend='closeTab(&quot;" + ci.Key + "&quot;)'>X</button>";

        UltraWebTab1.Tabs.Add(ci);
        ci.ContentUrl = "ReportViewer.aspx?Name=" + sessionId;
        ci.CssClass = "iPadScroll";
 
        // Selects the new tab by the current TabCount, then advances the counter so the next
        // preview gets a new key.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount++;

    }

    #endregion

    #region Local Variables

    /// <summary>
    /// Used as the FieldSecurity screen key.
    /// </summary>
    private static string SecreenName
    {
        get { return "Report Alert Response"; }
    }
    #endregion

    #region Local Method

    /// <summary>
    /// Registers the criteria group box under the "Report Criteria" key for this screen, then saves
    /// the object in ViewState for later requests.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fSecurity = new FieldSecurity();
        fSecurity.ScreenKey = SecreenName;
        fSecurity.SetSecurityKey(gboReportCriteria, "Report Criteria");
        this.ViewState["fieldSecurity"] = fSecurity;
    }

    #endregion

    private string[] previewTabs = new string[] { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4", "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8" };


}
