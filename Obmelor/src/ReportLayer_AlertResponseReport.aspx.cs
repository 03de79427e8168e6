/*
 * Builds the alert response report for a chosen time format and partition and opens each result in
 * a new preview tab. Page_Load fills the time format and partition drop-downs on the first
 * request, and on every request applies the field security object that OnInit stores in ViewState.
 * LinkPreview_Click checks the tab limit, fetches the "AlertResponse" data through the report
 * controller and stores a ReportParameter in Session under a fresh key. It then adds a tab whose
 * URL passes that key to ReportViewer.aspx; TabCount in ViewState numbers and selects those tabs
 * across postbacks.
 */
using VelriRex.Reports.Controllers;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.WebUI.WebDataInput;
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Telratix.Common;
using VelriRex.Languages;
using Infragistics.WebUI.Shared;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.GridControls;

public partial class ReportLayer_AlertResponseReport : BasePage
{
    /// <summary>
    /// Created by SetUpQuery on demand; null again on each request because the page object is new.
    /// </summary>
    private VelriRex.Reports.Controllers.ReportController _ReportController;
    private ReportParameter rp;
    /// <summary>
    /// Index of the next preview tab; reads 1 when not yet in ViewState, as index 0 is the
    /// configuration tab, and grows by one per preview.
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
                return int.Parse(this.ViewState["TabCount"].ToString());
            else
                return 1;
        }
    }
    /// <summary>
    /// Security keys are built on every request; they are not saved in ViewState.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        SetSecurityKeys();
    }
    protected void Page_Load(object sender, EventArgs e)
    {

        // Drop-downs are bound and defaulted only on the first request; postbacks keep the user's
        // choices.
        if (!IsPostBack)
        {
            SetLanguageResource();

            lblTableHeader.Text = LanguageLoader.GetText("Report_AlertResponse");

            DoComboEditor(ReportController.GetTimeFormatTypes(), "DisplayMember", "ValueMember", ddlTimeFormat);
            bool isAnyPartitionReportModulePermission = false;
            // When the out flag comes back true, the partition drop-down is preset to
            // AdminPartitionId.
            DoComboEditor(ReportController.GetPartitionData(out isAnyPartitionReportModulePermission, 51), "DisplayMember", "ValueMember", ddlPartition);
            if (isAnyPartitionReportModulePermission)
            {
                ddlPartition.SelectedValue = AdminPartitionId.ToString();
            }
            ddlTimeFormat.SelectedItemIndex = 0;
        }



        // Page_Load reads back the object SetSecurityKeys put under "fieldSecurity"; if none is
        // found, nothing is applied.
        FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null)
        {
            fieldSecurity.ApplySecurity();
        }
        CallBackManager.AddScriptBlock(this, null, "<script type='text/javascript'>endRequestHandler();</script>");

    }
    private void SetLanguageResource()
    {
        //configuration pane
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");

        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        lblPartition.Text = LanguageLoader.GetText("String_Partition");
    }


    /// <summary>
    /// Loads the report document for rp through ReportFactory, colours it with SetColor, then sets
    /// localised text and colours on three named text objects in the second section.
    /// </summary>
    private void SetLanguageResource(ReportParameter rp)
    {
        ReportFactory rf = new ReportFactory();
        ReportDocument doc = rf.GetReportDocument(rp);

        //set color for text
        SetColor(ref doc, 3, _ReportController.Green);

        TextObject txtAlertResponseMessage = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtAlertResponseMessage"];
        txtAlertResponseMessage.Text = LanguageLoader.GetText("Report_AlertResponse_CT_AlertResponseMessage");
        txtAlertResponseMessage.Color = _ReportController.White;

        TextObject txtDescription = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtDescription"];
        txtDescription.Text = LanguageLoader.GetText("String_Description");
        txtDescription.Color = _ReportController.Green;

        TextObject txtSL = (TextObject)doc.ReportDefinition.Sections[1].ReportObjects["txtSL"];
        txtSL.Text = LanguageLoader.GetText("Report_SL");
        txtSL.Color = _ReportController.Green;

    }


    /// <summary>
    /// Only makes sure _ReportController exists before LinkPreview_Click sets its properties.
    /// </summary>
    private void SetUpQuery()
    {

        if (_ReportController== null)
        {
            _ReportController = new VelriRex.Reports.Controllers.ReportController();
        }
    }

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        // Enabled tabs are counted, configuration tab included, before the new tab is added; eight
        // enabled tabs still let the click go on, nine stop it.
        int tabcount=0;
        for (int i = 0; i < UltraWebTab1.Tabs.Count;i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled == true) {
                tabcount++;
            }
        }
        if (tabcount > 8)
        {
            ShowMessage("More than 8 report is not allowed",asyncPanel);
            return;
        }

        // Empty text gives an empty title; other text is copied, and a null Text also passes the
        // test and sets the title to null.
        _sreportTitle = "";
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
        {
            _sreportTitle = tbReportTitle.Text;
        }
        _bShowReportStructure = chkReportStructure.Checked;

        DataSet ds = null;
        try
        {
            SetUpQuery();
            // The position of the selected item, not its value, is the time format number, so
            // reordering the drop-down items changes what is sent.
            _ReportController.TimeFormatType = ddlTimeFormat.SelectedItemIndex;
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;

            // No partition selected sends Guid.Empty; a selected value that is not a GUID makes
            // Guid.Parse throw, which the catch below turns into a message.
            if (ddlPartition.SelectedItem != null)
            {
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            }
            else
            {
                _ReportController.PartitionId = Guid.Empty;
            }

            // IsDataExist returning false ends the click with nothing stored and no tab added.
            ds = _ReportController.GetDataForReport("AlertResponse");

            if (!IsDataExist(ds, asyncPanel))
            {
                return;
            }
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }



        rp = new ReportParameter();
        rp.ReportData = ds; // change data, data binding is for Report data

        rp.ReportTitle = _sreportTitle;

        Guid changeIrepServer = Guid.NewGuid();
        // A new GUID per click gives each preview its own Session key, so earlier previews keep
        // their data.
        string reportId = "ReportDocument" + changeIrepServer.ToString();


        rp.ReportDllName = "VelriRex.Reports";
        rp.ReportTemplateName = "VelriRex.Reports.AlertResponse.CrystalTemplate.AlertResponseReport";
        rp.ReportName = ReportName.AlertResponse;
        rp.ShowReportStructure = chkReportStructure.Checked;
        // Server local time, formatted as 24-hour or 12-hour by the check box.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);

        


        // Stored before the tab is added, since ReportViewer.aspx receives only the key in its
        // URL.
        Session[reportId] = rp;

        ContentTabItem contentTabItem = new ContentTabItem();
        contentTabItem.Key = "key" + TabCount;
        // The caption holds a close button calling closeTab with this tab's key, e.g. "key1" for
        // the first preview.
        contentTabItem.Text = LanguageLoader.GetText("Report_Preview") +"<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + contentTabItem.Key + "&quot;)' ontouchend='closeTab(&quot;" + contentTabItem.Key + "&quot;)'>X</button>";
        //fixing 28704 doesn't allow two popup reports
        UltraWebTab1.Tabs.Add(contentTabItem);
        contentTabItem.ContentPane.ContentUrl = "ReportViewer.aspx?Name=" + reportId;
        contentTabItem.CssClass = "iPadScroll";
        // Selects the new tab by TabCount, then advances TabCount for the next preview.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount++;
    }

    string[] previewTabs = { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4", "tabPreview5", "tabPreview6" ,"tabPreview7","tabPreview8"};


    /// <summary>
    /// Screen key given to FieldSecurity in SetSecurityKeys.
    /// </summary>
    private static string SecreenName { get { return "Report Alert Response"; } }

    /// <summary>
    /// Only the report criteria group box is registered; the object is stored in ViewState for
    /// Page_Load to apply.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fs = new FieldSecurity();
        fs.ScreenKey = SecreenName;
        fs.SetSecurityKey(gboReportCriteria, "Report Criteria");

        this.ViewState["fieldSecurity"] = fs;
    }


}
