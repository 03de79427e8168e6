/*
 * Builds the operator report page. On first load it localizes labels and fills the time-format and
 * partition drop-downs. Each preview click fetches operator data for the chosen partition, formats
 * its LastEdited values, stores a ReportParameter in session under a GUID key, and opens it in a
 * new tab. Field security is built in OnInit on every request, kept in ViewState, and applied at
 * the end of every Page_Load, postbacks included.
 */
using VelriRex.Languages;
using VelriRex.Reports.Controllers;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Data;
using System.Drawing;
using System.Web.UI;

public partial class ReportLayer_OperatorReport : BasePage
{


    #region Declaration
    private ReportController _ReportController;
    private ReportParameter rp;
    #endregion
    #region Properties
    /// <summary>
    /// Falls back to 1 when nothing is stored, so the first preview tab follows the configuration
    /// tab at index 0. The value is kept in ViewState across postbacks.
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

    /// <summary>
    /// Sets up the field security keys on every request; they are not saved in ViewState
    /// </summary>
    /// <param name="e"></param>
    protected override void OnInit(EventArgs e)
    {
        // The base runs first. Security keys are registered here because OnInit comes before
        // Page_Load, which reads them back.
        base.OnInit(e);
        SetSecurityKeys();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SetLanguageResource();
            lblTableHeader.Text = LanguageLoader.GetText("String_Operators");

            DoComboEditor(VelriRex.Reports.Controllers.ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;

            // Default to Admin Partition
            bool hasDefaultPartition;
            // Requests partitions for the operator view device type. The admin partition is
            // preselected only when the out flag reports a default.
            DoComboEditor(ReportController.GetPartitionData(out hasDefaultPartition, (int)CardAccess.Enumerators.Types.DeviceType.OperatorView), "DisplayMember", "ValueMember", ddlPartition);
            if (hasDefaultPartition)
            {
                ddlPartition.SelectedValue = AdminPartitionId.ToString();
            }
        }

        // Runs on every load, so the rules stored by OnInit are applied on each request; when
        // nothing is stored, nothing is applied.
        FieldSecurity fs = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (fs != null)
        {
            fs.ApplySecurity();
        }

    }

    private void SetLanguageResource()
    {


        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        lblPartition.Text = LanguageLoader.GetText("String_Partition");
    }

    /// <summary>
    /// Loads the report document and passes sections 1, 3 and 4 to SetColor with green, white and
    /// green in matching order. It then sets localized header texts in section 1 and turns the name
    /// and last-edited headers white.
    /// </summary>
    private void SetLanguageResource(ReportParameter rp)
    {
        ReportFactory reportFact = new ReportFactory();
        ReportDocument rd = reportFact.GetReportDocument(rp);
        int[] Sections = { 1, 3, 4 };
        Color[] SectionColors = { _ReportController.Green, _ReportController.White, _ReportController.Green };
        SetColor(ref rd, Sections, SectionColors);

        TextObject txt = rd.ReportDefinition.Sections[1].ReportObjects["txtName"] as TextObject;
        txt.Text = LanguageLoader.GetText("String_Name");
        txt.Color = _ReportController.White;
        (rd.ReportDefinition.Sections[1].ReportObjects["txtScreenName"] as TextObject).Text = LanguageLoader.GetText("String_Screen_Name");
        (rd.ReportDefinition.Sections[1].ReportObjects["txtPrivilege"] as TextObject).Text = LanguageLoader.GetText("Report_Operators_Privilege");
        (rd.ReportDefinition.Sections[1].ReportObjects["txtAckTime"] as TextObject).Text = LanguageLoader.GetText("Report_Operators_AckTime");
        TextObject txtLastEdited = rd.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as TextObject;
        txtLastEdited.Text = LanguageLoader.GetText("String_LastEdited");
        txtLastEdited.Color = _ReportController.White;
    }

    /// <summary>
    /// Creates the report controller if it does not exist yet
    /// </summary>
    private void SetUpQuery()
    {
        if (_ReportController == null)
            _ReportController = new ReportController();
    }

    /// <summary>
    /// This event method allow the page to continue the process by clicking the link button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }
        int tabCount = 0;

        // Counts enabled tabs before one is added, so nine enabled tabs block further previews.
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


        // Get the report title, if tbxReportTitle is empty then report will generate the default title 
        _sreportTitle = string.Empty;
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
        {
            _sreportTitle = tbReportTitle.Text;
        }

        // Indicate should show the report structure or not
        _bShowReportStructure = chkReportStructure.Checked;
        DataSet tempds = null;

        // Any exception while reading the drop-downs or fetching data shows its message and ends
        // the click without a tab; int.Parse and the Guid constructor throw on input that is not
        // an integer or a GUID string.
        try
        {
            SetUpQuery();
            _ReportController.TimeFormatType = int.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            //Assigned Partitions
            if (ddlPartition.SelectedItem != null)
            {
                _ReportController.PartitionId = new Guid(ddlPartition.SelectedValue);
            }
            else
            {
                _ReportController.PartitionId = Guid.Empty;
            }
            tempds = _ReportController.GetDataForOperatorsReport();

            if (!IsDataExist(tempds, asyncPanel))
                return;
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }


        // set up report data for per card for the report preview
        rp = new ReportParameter();
        rp.ReportData = tempds;
        // Rewrites LastEdited in place, row by row. rp.ReportData already refers to this DataSet,
        // so the report receives the formatted values.
        if (tempds.Tables[0].Columns.Contains("LastEdited"))
        {
            foreach (DataRow dr in tempds.Tables[0].Rows)
            {
                FormatDateTimeExt(dr, "LastEdited");
            }
        }
        rp.ReportTitle = _sreportTitle;
        Guid guidKey = Guid.NewGuid();
        // A new GUID on each click gives every preview its own session entry, named in its tab
        // URL.
        string htmlEncodeKey = "ReportDocument" + guidKey.ToString();
        rp.ReportDllName = "VelriRex.Reports";
        rp.ReportTemplateName = "VelriRex.Reports.Operators.CrystalTemplate.OperatorsReport";
        rp.ReportName = ReportName.Operator;
        rp.ShowReportStructure = chkReportStructure.Checked;
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
        rp.TimeFormat = _ReportController.TimeFormatType;

        Session[htmlEncodeKey] = rp;
        Infragistics.Web.UI.LayoutControls.ContentTabItem newTabItem = new Infragistics.Web.UI.LayoutControls.ContentTabItem();
        // The key and the selected index use TabCount before the increment; with TabCount 3 the
        // tab gets key "key3", index 3 is selected, and TabCount becomes 4.
        newTabItem.Key = "key" + TabCount;
        newTabItem.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + newTabItem.Key + "&quot;)' ontouchend='closeTab(&quot;" + newTabItem.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(newTabItem);
        newTabItem.ContentUrl = "ReportViewer.aspx?Name=" + htmlEncodeKey;
        newTabItem.CssClass = "iPadScroll";
        UltraWebTab1.SelectedIndex = TabCount;

        TabCount++;

    }
    #endregion

    #region Security
    private string[] previewTabs = new string[] { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4", "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8" };

    /// <summary>
    /// The fixed screen key under which SetSecurityKeys registers the criteria group.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Report Operator";
        }
    }

    /// <summary>
    /// Builds a new FieldSecurity on each request and ties gboReportCriteria to the "Report
    /// Criteria" key for this screen. It stores the object in ViewState, where Page_Load picks it
    /// up.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fs = new FieldSecurity();
        fs.ScreenKey = SecreenName;
        fs.SetSecurityKey(gboReportCriteria, "Report Criteria");
        this.ViewState["fieldSecurity"] = fs;
    }
    #endregion
}
