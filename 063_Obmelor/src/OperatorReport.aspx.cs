/*
 * Builds the operators report page. On first load it translates the labels and fills the
 * time-format and partition lists, and on every request it applies the field security held in view
 * state. A preview click checks that a partition is selected and that at most eight tabs are
 * enabled. It then configures a ReportController from the form, fetches operator data and formats
 * each row's last-edited value. The result becomes a ReportParameter saved in Session under a
 * Guid-based name, and a new closable tab opens the viewer URL that carries that name. TabCount,
 * kept in view state, keys and selects these tabs.
 */
using System;
using System.Data;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.LayoutControls;

using VelriRex.Reports;
using VelriRex.Reports.Controllers;
using VelriRex.Languages;
using Velrara.CardAccess.Common;

public partial class ReportLayer_OperatorReport : BasePage, System.Web.SessionState.IRequiresSessionState
{
    private readonly string[] previewTabs = new string[] {UIControls.TAB_PREVIEW_01,
        UIControls.TAB_PREVIEW_02,
        UIControls.TAB_PREVIEW_03,
        UIControls.TAB_PREVIEW_04,
        UIControls.TAB_PREVIEW_05,
        UIControls.TAB_PREVIEW_06,
        UIControls.TAB_PREVIEW_07,
        UIControls.TAB_PREVIEW_08};

    /// <summary>
    /// Created by SetUpQuery during a preview click. The report-document overload reads its Green
    /// and White colours, so it must not run before SetUpQuery.
    /// </summary>
    ReportController _ReportController;
    /// <summary>
    /// Replaced by a new ReportParameter on each preview click before being put into Session.
    /// </summary>
    ReportParameter rp;

    /// <summary>
    /// Next preview tab number, held in view state across postbacks. It defaults to 1 because index
    /// 0 is the configuration tab, so the first preview is keyed "key1" and selected at index 1.
    /// </summary>
    public int TabCount
    {
        get
        {
            if (ViewState["TabCount"] != null)
                return Int32.Parse(ViewState["TabCount"].ToString());
            return 1;
        }
        set
        {
            ViewState["TabCount"] = value;
        }
    } 

    /// <summary>
    /// Security keys are built on every request (they are not saved in ViewState). Page_Load reads
    /// them back and applies them on every request, postbacks included.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        SetSecurityKeys();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Labels and lists are only filled on the initial request. On postbacks, view state
        // restores the items and the user's selections, and filling them again would reset those
        // choices.
        if (!IsPostBack)
        {
            SetLanguageResource();
            lblTableHeader.Text = LanguageLoader.GetText(Constants.STRING_OPERATORS);

            DoComboEditor(ReportController.GetTimeFormatType(),Constants.DISPLAY_MEMBER,Constants.VALUE_MEMBER,ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;

            bool isSelectPartition;
            // The out flag from GetPartitionData decides whether the admin partition is
            // preselected. When it is false, the list keeps its default selection.
            DoComboEditor(ReportController.GetPartitionData(out isSelectPartition,Constants.SCREEN_OPERATORS),Constants.DISPLAY_MEMBER,Constants.VALUE_MEMBER, ddlPartition);
            if (isSelectPartition)
                ddlPartition.SelectedValue = AdminPartitionId.ToString();            
        }
        // Applied on every request so field restrictions persist across postbacks. This is skipped
        // when view state has no FieldSecurity.
        FieldSecurity fieldSecurity =
            ViewState[ViewStateKey.FieldSecurity] as FieldSecurity;
        if (fieldSecurity != null)
            fieldSecurity.ApplySecurity();
    }

    //convenient method to use when changing to another language.
    private void SetLanguageResource()
    {
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText(Constants.STRING_CONFIGURATION);

        gboReportCriteria.Text = LanguageLoader.GetText(Constants.REPORT_REPORT_CRITERIA);

        lblReportTitle.Text = LanguageLoader.GetText(Constants.REPORT_REPORT_TITLE);
        chkReportStructure.Text = LanguageLoader.GetText(Constants.REPORT_SHOW_REPORT_STRUCTURE);
        lnkPreview.Text = LanguageLoader.GetText(Constants.REPORT_PREVIEW) + Constants.WHITESPACE + LanguageLoader.GetText(Constants.STRING_REPORT);
        chk24HourTimeFormat.Text = LanguageLoader.GetText(Constants.REPORT_HOUR_FORMAT);
        lblPartition.Text = LanguageLoader.GetText(Constants.STRING_PARTITION);
    }

    //convenient method to use when changing to another language.
    private void SetLanguageResource(ReportParameter rp )
    {
        // Builds the Crystal document for rp through the factory, recolours sections 1, 3 and 4
        // with green, white and green, and sets five section-1 captions to translated text. The
        // name and last-edited captions are also turned white.
        ReportFactory rf = new ReportFactory();
        ReportDocument rd = rf.GetReportDocument(rp);

        int[] arrIndex = new int[] {1, 3, 4};
        Color[] arrColor = new Color[] {_ReportController.Green,_ReportController.White,_ReportController.Green};

        SetColor(ref rd, arrIndex, arrColor);

        // Each caption is found by object name. The cast throws if that object is not a text
        // object.
        TextObject textObject = (TextObject)rd.ReportDefinition.Sections[1].ReportObjects[Constants.TXT_NAME];
        textObject.Text = LanguageLoader.GetText(Constants.STRING_NAME);
        textObject.Color = _ReportController.White;

        TextObject textObjectScreenName = (TextObject)rd.ReportDefinition.Sections[1].ReportObjects[Constants.TXT_SCREENAME];
        textObjectScreenName.Text = LanguageLoader.GetText(Constants.STRING_SCREEN_NAME);

        TextObject textObjectPrivileges = (TextObject)rd.ReportDefinition.Sections[1].ReportObjects[Constants.TXT_PRIVILEGE];
        textObjectPrivileges.Text = LanguageLoader.GetText(Constants.REPORT_OPERATORS_PRIVILEGE);

        TextObject textObjectAckTime = (TextObject)rd.ReportDefinition.Sections[1].ReportObjects[Constants.TXT_ACKTIME];
        textObjectAckTime.Text = LanguageLoader.GetText(Constants.REPORT_OPERATORS_ACKTIME);

        TextObject textObjectTimePeriod = (TextObject)rd.ReportDefinition.Sections[1].ReportObjects[Constants.TXT_LASTEDITED];
        textObjectTimePeriod.Text = LanguageLoader.GetText(Constants.STRING_LASTEDITED);
        textObjectTimePeriod.Color = _ReportController.White;
    }

    /// <summary>
    /// Each request builds a new page object, so the controller is created afresh on every preview
    /// click.
    /// </summary>
    private void SetUpQuery()
    {
        if (_ReportController == null)
            _ReportController = new ReportController();
    }

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        // A missing partition selection ends the click before any tab counting or data access.
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText(Constants.STRING_PARTITION_NOT_ASSIGNED));
            return;
        }

        // The configuration tab counts too. With it and seven previews the count is 8, so the
        // click goes on. With eight previews the count is 9, so it is rejected.
        int intTabVisible = 0;
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled)
                intTabVisible+=1;
        }

        if (intTabVisible > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;            
        }

        // An empty title box leaves the title as an empty string. Any other text is copied.
        _sreportTitle = "";
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
            _sreportTitle = tbReportTitle.Text;
        
        _bShowReportStructure = chkReportStructure.Checked;

        DataSet ds = null;

        // Errors from parsing the time-format value or the partition Guid, or from fetching data,
        // are reported as a message, and the click ends with no new tab.
        try
        {
            SetUpQuery();
            _ReportController.TimeFormatType = Int32.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;

            //Partition
            if (ddlPartition.SelectedItem != null)
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            else
                _ReportController.PartitionId = Guid.Empty;

            ds = _ReportController.GetDataForOperatorsReport(); 

            // When IsDataExist returns false, the handler returns here without creating a report
            // or a tab.
            if (!IsDataExist(ds, asyncPanel))
                return;

        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message);
            return;
        }

        rp = new ReportParameter();

        rp.ReportData = ds;

        // The last-edited values are formatted only when the result contains that column, with
        // each row handled in turn.
        if (ds.Tables[0].Columns.Contains(Constants.LAST_EDITED))
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                FormatDateTimeExt(dr, Constants.LAST_EDITED);
            }
        }

        rp.ReportTitle = _sreportTitle;

        // A new Guid per click keeps each preview's parameters in a separate Session entry, so
        // earlier tabs keep their own reports.
        Guid uLayout = Guid.NewGuid();
        string customReportName = Constants.REPORT_DOCUMENT + uLayout.ToString();

        rp.ReportDllName = Constants.DLL_NAME;
        rp.ReportTemplateName = Constants.REPORT_OPERATOR;
        rp.ReportName = ReportName.Operator;

        rp.ShowReportStructure = chkReportStructure.Checked;

        // Uses the server's local time, in 24-hour or 12-hour style according to the checkbox
        // value copied to the controller above.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? 
            DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) :
            DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);

        rp.TimeFormat = _ReportController.TimeFormatType;

        // The same name is appended to the viewer URL below, which ties this Session entry to the
        // new tab.
        Session[customReportName] = rp;

        ContentTabItem newTab = new ContentTabItem();
        newTab.Key = "key" + TabCount.ToString();
        // &quot; puts double quotes inside the single-quoted attribute, so the key reaches
        // closeTab as a string. The handler is wired to both click and touch end.
        newTab.Text = LanguageLoader.GetText(Constants.REPORT_PREVIEW) + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" +
            newTab.Key.ToString() + "&quot;)' ontouchend='closeTab(&quot;" + newTab.Key.ToString() + "&quot;)'>X</button>";
        // The tab is added before its content URL and CSS class are set.
        UltraWebTab1.Tabs.Add(newTab);
        newTab.ContentUrl = Constants.URL_VIEWER + customReportName;
        newTab.CssClass = Constants.i_PAD_SCROLL;
        // The new tab is selected at the index equal to the count used in its key, and the count
        // is then advanced.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount += 1;
    }

    /// <summary>
    /// Returns the operators screen constant, used as the FieldSecurity screen key.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return Constants.SCREEN_REPORT_OPERATORS;
        }
    }

    /// <summary>
    /// Binds the report-criteria group box to its security point and saves the FieldSecurity in
    /// view state for Page_Load.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        fieldSecurity.SetSecurityKey(gboReportCriteria, Constants.SCREEN_POINT_REPORT_CRITERIA);
        ViewState[ViewStateKey.FieldSecurity] = fieldSecurity;
    } 

}
