/*
 * Lets a user set up, save, restore and preview a time-and-attendance report. The first request
 * loads one parameter DataSet through ReportController, caches it in session under
 * "TimeAndAttendanceParameterData" and binds the controls from it. Later handlers read that
 * DataSet back from session, because a new page instance serves each request and its fields start
 * empty. Templates are "key=value" strings plus a reader list, written by SaveTemplate and
 * replayed by SetControlStateFromTemplate, which calls the change handlers so dependent lists
 * refill in order. Previewing validates input, queries data, shifts its times, stores a
 * ReportParameter in session under a new key and opens a tab that shows it.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.ListControls;
using VelriRex.Reports;
using VelriRex.Reports.Controllers;
using TemplateType = VelriRex.Reports.Controllers.TemplateType;
using VelriRex.Languages;
using Telratix.Common;

public partial class ReportLayer_TimeAndAttendance : BasePage
{
    #region Data Member

    /// <summary>
    /// Created lazily by CreateOjbect or SetUpQuery. A new page object handles each request, so
    /// this starts null on every postback, and each handler that uses the controller must create it
    /// first.
    /// </summary>
    private ReportController _ReportController = null;
    /// <summary>
    /// Working copy of the parameter DataSet. The lasting copy is the session entry
    /// "TimeAndAttendanceParameterData", and most methods reassign this field from session before
    /// they read any table.
    /// </summary>
    private DataSet staticDataSet = null;
    /// <summary>
    /// Field initializers run when the page object is constructed, so these texts are looked up
    /// again on every request.
    /// </summary>
    private string _helpMsg = LanguageLoader.GetText("TimeAndAttendance_HelpMessage");
    private string _templateMsg = LanguageLoader.GetText("Report_Events_Selectatemplate");

    private string[] previewTabs = new string[] { "tabPreview1", "tabPreview2", "tabPreview3",
                    "tabPreview4", "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8" };

    /// <summary>
    /// Built by LinkPreview_Click for the newest preview and also stored in session under that
    /// preview's key; the field itself is not kept between requests.
    /// </summary>
    ReportParameter rp;

    /// <summary>
    /// Exposed to the markup; unlike the messages below it is fixed English text and is not looked
    /// up through LanguageLoader.
    /// </summary>
    protected string sDeleteMsg = "Confirm delete this template?";

    protected string sErrorSave = LanguageLoader.GetText("TimeAndAttendance_AtfirstGiveNameofyourtemplatepls");
    protected string sConfrimSave = LanguageLoader.GetText("TimeAndAttendance_Areyousurewantoupdatethistemplate");

    #endregion

    #region Properties

    public string HelpMsg { get { return _helpMsg; } }

    public string TemplateMsg { get { return _templateMsg; } }

    /// <summary>
    /// Key suffix and tab position for the next preview tab, kept in ViewState so it survives
    /// postbacks. It defaults to 1 because tab 0 of UltraWebTab1 is the configuration tab, so the
    /// first preview gets key "key1" at index 1, the second "key2" at index 2, and so on.
    /// </summary>
    public int TabCount
    {
        get { if (ViewState["TabCount"] != null)return int.Parse(ViewState["TabCount"].ToString()); else return 1; }
        set { ViewState["TabCount"] = value; }
    }
    #endregion

    #region Event Handler

    /// <summary>
    /// Security keys are built only on the first request; SetSecurityKeys stores them in ViewState,
    /// so postbacks reuse them without building them again.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        if (!IsPostBack)
        {
            SetSecurityKeys();
        }
    }

    /// <summary>
    /// On the first request the order matters: SetUpData caches the parameter data before
    /// SetParameterDataToControl runs, because each binder returns early when the session entry is
    /// missing. Defaults and localized texts are set after binding so they apply to the filled
    /// controls.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        bool b;

        if (!IsPostBack)
        {
            SetUpData();

            //bind time format and set user time as default
            DoComboEditor(ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;

            //bind partition and set if have and set admin partition
            DoComboEditor(ReportController.GetPartitionData(out b, (int)ApplicationTypes.AdminServer), "DisplayMember", "ValueMember", ddlPartition);
            // When GetPartitionData reports true through b, the admin partition is preselected;
            // otherwise the combo keeps its own default.
            if (b) ddlPartition.SelectedValue = AdminPartitionId.ToString();

            SetParameterDataToControl();

            // Both dates default to today in MM/dd/yyyy form, the same form
            // SetControlStateFromTemplate writes when it restores saved dates.
            dtpDateFrom.Value = DateTime.Now.Date.ToString("MM/dd/yyyy");
            dtpDateTo.Value = DateTime.Now.Date.ToString("MM/dd/yyyy");

            // Index 2 maps to Tuesday in GetDateRange, because the combo is bound to DayNames,
            // which starts with Sunday.
            cmbStartOfWeek.SelectedItemIndex = 2;
            cmbRetrieveTemplate.SelectedItemIndex = -1;

            gboAlternateDB.Visible = false;
            cmbField.SelectedItemIndex = 0;
            SetLanguageResource();

            lblTableHeader.Text = LanguageLoader.GetText("Report_TimeAndAttendance");
        }

        // Read back from ViewState where SetSecurityKeys stored it on the first request, and
        // applied on every request including postbacks. If nothing is stored, no field security is
        // applied.
        FieldSecurity fSec = ViewState["fieldSecurity"] as FieldSecurity;

        if (fSec != null)
            fSec.ApplySecurity();

        // Registers a script that calls the client-side endRequestHandler; it is added on every
        // load, postbacks included.
        Infragistics.WebUI.Shared.CallBackManager.AddScriptBlock(this, null, "<script type='text/javascript'>endRequestHandler();</script>");
    }

    /// <summary>
    /// To get the language text from database.
    /// </summary>
    private void SetLanguageResource()
    {
        // Called once from Page_Load on the first request. Radio items and tabs are addressed by
        // fixed index, so the markup must keep these positions; for example, rgrpPeriod items 0 to
        // 2 must stay in the order GetDateRange expects: current week, last week, other.
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        lblRetriveTemplate.Text = LanguageLoader.GetText("Report_RetriveTemplate");
        btnDeleteTemplate.Text = LanguageLoader.GetText("String_DeleteTemplate");
        lblPartition.Text = LanguageLoader.GetText("String_Partition");
        lblNewTemplateName.Text = LanguageLoader.GetText("TimeAndAttendance_NewTemplateName");
        btnSaveTemplate.Text = LanguageLoader.GetText("Report_SaveTemplate");
        chkIncludeAPBReaders.Text = LanguageLoader.GetText("TimeAndAttendance_IncludeAPBReaders");
        gboSelectionCriteria.Text = LanguageLoader.GetText("TimeAndAttendance_SelectionCriteria");
        lblField.Text = LanguageLoader.GetText("String_Field");
        lblFieldValue.Text = LanguageLoader.GetText("String_FieldValue");
        gboTimeSpan.Text = LanguageLoader.GetText("TimeAndAttendance_TimeSpan");
        lblStartOfWeek.Text = LanguageLoader.GetText("TimeAndAttendance_StartofWeek");
        gboPeriod.Text = LanguageLoader.GetText("TimeAndAttendance_Period");
        rgrpPeriod.Items[0].Text = LanguageLoader.GetText("TimeAndAttendance_CurrentWeek");
        rgrpPeriod.Items[1].Text = LanguageLoader.GetText("TimeAndAttendance_LastWeek");
        rgrpPeriod.Items[2].Text = LanguageLoader.GetText("TimeAndAttendance_Other");
        gboDateRange.Text = LanguageLoader.GetText("String_DateRange");
        lblFrom.Text = LanguageLoader.GetText("String_FromColon");
        lblTo.Text = LanguageLoader.GetText("TimeAndAttendance_To");
        gboSortOrder.Text = LanguageLoader.GetText("TimeAndAttendance_ReportSortOrder");
        rgrpReportSortOrder.Items[0].Text = LanguageLoader.GetText("String_BadgeNo");
        rgrpReportSortOrder.Items[1].Text = LanguageLoader.GetText("String_Name");
        chkIncludeReaderDescInReport.Text = LanguageLoader.GetText("TimeAndAttendance_IncludeReaderDescription");
        chkUserAlternetDatabase.Text = LanguageLoader.GetText("TimeAndAttendance_AlternetDataSource");
        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        pnlGrpTemplate.Text = LanguageLoader.GetText("Report_Template");
        gboSelectTAReaders.Text = LanguageLoader.GetText("TimeAndAttendance_SelectTAReader");
        uwtTimeAdnAttendance.Tabs[0].Text = LanguageLoader.GetText("Report_ReportSetup");
        uwtTimeAdnAttendance.Tabs[1].Text = LanguageLoader.GetText("String_DatabaseSetup");
        lblDatabase.Text = LanguageLoader.GetText("String_config_database");
        lblEventDBName.Text = LanguageLoader.GetText("Report_Events_DatabaseName");
        lblAlternetServer.Text = LanguageLoader.GetText("String_Server");
        lblConEvent.Text = LanguageLoader.GetText("TimeAndAttendance_ConnectedToEvent");
        lblWindowOpen.Text = LanguageLoader.GetText("Report_Events_AlternateDatabase1") + " " +
                                    LanguageLoader.GetText("Report_Events_AlternateDatabase2");
        gboAlternateDB.Text = LanguageLoader.GetText("TimeAndAttendance_AlternetDataSource");
        chkTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
    }

    /// <summary>
    /// To get Report layer TimeAndAttendance language text from database.
    /// </summary>
    /// <param name="rp"></param>
    private void SetLanguageResource(ReportParameter rp)
    {
        // Loads the Crystal report document for rp and replaces header texts in report section 1
        // with localized text. Each named text object must exist in that section, because a
        // missing one makes "as" return null and the following assignment throws. It reads the
        // White colour from _ReportController, so the controller must already exist.
        ReportFactory reportFactory = new ReportFactory();

        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = reportFactory.GetReportDocument(rp);

        CrystalDecisions.CrystalReports.Engine.TextObject to =
                        rd.ReportDefinition.Sections[1].ReportObjects["txtBadgeHolder"] as CrystalDecisions.CrystalReports.Engine.TextObject;
        to.Text = LanguageLoader.GetText("String_BadgeHolder");
        // Only the badge holder, period total, for-date and weekly total labels are recoloured;
        // the column labels keep the colour set in the report template.
        to.Color = _ReportController.White;

        to = rd.ReportDefinition.Sections[1].ReportObjects["txtPeriodTotal"] as CrystalDecisions.CrystalReports.Engine.TextObject;
        to.Text = LanguageLoader.GetText("TimeAndAttendance_PeriodTotal");
        to.Color = _ReportController.White;

        to = rd.ReportDefinition.Sections[1].ReportObjects["txtForDate"] as CrystalDecisions.CrystalReports.Engine.TextObject;
        to.Text = LanguageLoader.GetText("TimeAndAttendance_ForData");
        to.Color = _ReportController.White;

        to = rd.ReportDefinition.Sections[1].ReportObjects["txtArrivedTime"] as CrystalDecisions.CrystalReports.Engine.TextObject;
        to.Text = LanguageLoader.GetText("TimeAndAttendance_ArrivedTime");

        to = rd.ReportDefinition.Sections[1].ReportObjects["txtInReader"] as CrystalDecisions.CrystalReports.Engine.TextObject;
        to.Text = LanguageLoader.GetText("TimeAndAttendance_InReader");

        to = rd.ReportDefinition.Sections[1].ReportObjects["txtLeavedTime"] as CrystalDecisions.CrystalReports.Engine.TextObject;
        to.Text = LanguageLoader.GetText("TimeAndAttendance_LeaveTime");

        to = rd.ReportDefinition.Sections[1].ReportObjects["txtOutReader"] as CrystalDecisions.CrystalReports.Engine.TextObject;
        to.Text = LanguageLoader.GetText("TimeAndAttendance_OutReader");

        to = rd.ReportDefinition.Sections[1].ReportObjects["txtDuration"] as CrystalDecisions.CrystalReports.Engine.TextObject;
        to.Text = LanguageLoader.GetText("TimeAndAttendance_Duration");

        to = rd.ReportDefinition.Sections[1].ReportObjects["txtDailyTotal"] as CrystalDecisions.CrystalReports.Engine.TextObject;
        to.Text = LanguageLoader.GetText("TimeAndAttendance_DailyTotal");

        to = rd.ReportDefinition.Sections[1].ReportObjects["txtWeeklyTotal"] as CrystalDecisions.CrystalReports.Engine.TextObject;
        to.Text = LanguageLoader.GetText("TimeAndAttendance_WeeklyTotal");
        to.Color = _ReportController.White;
    }

    #endregion

    #region Helper Method
    /// <summary>
    /// Fetches the parameter data once and caches it in session. Session.Add overwrites an existing
    /// entry with the same name, so each first request refreshes the cache.
    /// </summary>
    private void SetUpData()
    {
        CreateOjbect();

        staticDataSet = _ReportController.GetTimeAndAttendanceParameterData();
        Session.Add("TimeAndAttendanceParameterData", staticDataSet);
    }

    /// <summary>
    /// to create instance of object
    /// </summary>
    private void CreateOjbect()
    {
        if (_ReportController == null) _ReportController = new ReportController();
    }

    /// <summary>
    /// Each binder reads the cached DataSet from session and returns without doing anything if the
    /// entry is absent.
    /// </summary>
    private void SetParameterDataToControl()
    {
        SetDataToReaderListBox();
        SetDataToFieldCombo();
        SetDataToStartOfWeekCombo();
        SetDataToRetriveTemplateCombo();
    }

    /// <summary>
    /// Rebinds the reader list from the Readers table, filtered by the APB checkbox, while keeping
    /// the user's picks. Selections are saved by item value before DataBind and restored afterwards
    /// for values still in the list. For example, if "3-7" was selected and still passes the new
    /// filter, it stays selected; readers that newly appear start unselected.
    /// </summary>
    private void SetDataToReaderListBox()
    {
        if (Session["TimeAndAttendanceParameterData"] == null) return;

        Dictionary<string, bool> savelist = new Dictionary<string, bool>();
        if (lstReaders.Items.Count > 0)
        {
            foreach (ListItem l in lstReaders.Items)
            {
                // Dictionary.Add throws on a duplicate key, so this step needs every item value in
                // the list to be unique.
                savelist.Add(l.Value.ToString(), l.Selected);
            }
        }

        //assign back in case session state has expired
        staticDataSet = Session["TimeAndAttendanceParameterData"] as DataSet;
        DataTable dt = staticDataSet.Tables["Readers"];
        DataView dv = new DataView(dt);

        // The checked and unchecked states select two different reader sets by the APBType and
        // TAAPBType columns. The checkbox is saved in templates as Data1, so a restored template
        // rebinds with the same filter.
        if (!chkIncludeAPBReaders.Checked)
            dv.RowFilter = "APBType NOT IN(0,1) and TAAPBType>0";
        else
            dv.RowFilter = "(APBType IN(0,1) and TAAPBType=0) OR (APBType IN(2) and TAAPBType>0)";

        // The value column PK must have the form "PanelID-ReaderID", for example "3-7", because
        // GetReadersTable and the template restore both split it at '-'.
        lstReaders.DataSource = dv;
        lstReaders.DataTextField = "Description";
        lstReaders.DataValueField = "PK";
        lstReaders.DataBind();

        if (savelist.Count > 0)
        {
            foreach (ListItem l in lstReaders.Items)
            {
                if (savelist.ContainsKey(l.Value.ToString()))
                    l.Selected = savelist[l.Value.ToString()];
            }
        }
    }

    /// <summary>
    /// Translates the List column into the Value column through LanguageLoader, then binds Value as
    /// the text and Sequence as the value. The sequence is what cmbField_SelectedRowChanged passes
    /// to SetDataToFieldValueCombo.
    /// </summary>
    private void SetDataToFieldCombo()
    {
        if (Session["TimeAndAttendanceParameterData"] == null) return;

        //assign back in case session state has expired
        staticDataSet = Session["TimeAndAttendanceParameterData"] as DataSet;

        LanguageLoader.TranslateTable(staticDataSet.Tables["CustomFields"], "List", "Value");
        DoComboEditor(staticDataSet.Tables["CustomFields"], "Value", "Sequence", cmbField);
    }

    private void SetDataToStartOfWeekCombo()
    {
        // DayNames is ordered Sunday to Saturday for the current culture, so each item's index
        // equals the DayOfWeek value that GetDateRange maps it to, while the text follows the
        // user's language.
        cmbStartOfWeek.DataSource = Thread.CurrentThread.CurrentCulture.DateTimeFormat.DayNames;
        cmbStartOfWeek.DataBind();
    }

    
    /// <summary>
    /// Clears and rebinds the template combo with names sorted A to Z. Text and value are both the
    /// template name, which btnSaveTemplate_Click relies on when it looks a name up with
    /// FindItemByValue.
    /// </summary>
    private void SetDataToRetriveTemplateCombo()
    {
        if (Session["TimeAndAttendanceParameterData"] == null) return;

        //assign back in case session state has expired
        staticDataSet = Session["TimeAndAttendanceParameterData"] as DataSet;

        cmbRetrieveTemplate.Items.Clear();

        DataView dv = new DataView(staticDataSet.Tables["Templates"]);
        dv.Sort = "Name";
        DataTable dt = dv.ToTable();

        DoComboEditor(dt, "Name", "Name", cmbRetrieveTemplate);
    }

    private void SetDataToAlternetServerCombo()
    {
        if (Session["TimeAndAttendanceParameterData"] == null) return;

        staticDataSet = Session["TimeAndAttendanceParameterData"] as DataSet;

        DataTable DT = staticDataSet.Tables["AlternetDataSource"];
        DataView DV = new DataView(DT);
        // ToTable(true, "ServerName") keeps one row per distinct server name, so a server listed
        // with several databases appears only once.
        DT = DV.ToTable(true, "ServerName");

        DoComboEditor(DT, "ServerName", "", cmbAlternetServer);
    }

    /// <summary>
    /// Empties all three alternate source combos and their typed values, so choices left from a
    /// previous server or template do not remain.
    /// </summary>
    private void ClearAlternativeDropDown()
    {
        cmbAlternetServer.Items.Clear();
        cmbAlternetServer.CurrentValue = string.Empty;
        cmbAlternetDatabase.Items.Clear();
        cmbAlternetDatabase.CurrentValue = string.Empty;
        cmbEventDB.Items.Clear();
        cmbEventDB.CurrentValue = string.Empty;
    }

    /// <summary>
    /// Takes two ignored arguments in the shape of an event handler and only forwards to the
    /// parameterless version.
    /// </summary>
    protected void SetDataToAlternetDatabaseCombo(object obj1, object obj2)
    {
        SetDataToAlternetDatabaseCombo();
    }

    /// <summary>
    /// Fills the two database combos for the selected server: rows with DatabaseType 0 go to
    /// cmbAlternetDatabase and rows with DatabaseType 1 go to cmbEventDB. Nothing changes while no
    /// server is selected.
    /// </summary>
    private void SetDataToAlternetDatabaseCombo()
    {
        if (Session["TimeAndAttendanceParameterData"] == null) return;

        staticDataSet = Session["TimeAndAttendanceParameterData"] as DataSet;

        if (cmbAlternetServer.SelectedItem != null)
        {
            // Single quotes are doubled for the RowFilter expression, so a server named SRV'A
            // gives ServerName='SRV''A' and the expression still parses.
            string serverName = (cmbAlternetServer.SelectedItem.Text ?? string.Empty).Replace("'", "''");
            cmbAlternetDatabase.Items.Clear();
            DataView DV = new DataView(staticDataSet.Tables["AlternetDataSource"]);
            DV.RowFilter = "ServerName='" + serverName + "' AND DatabaseType = 0";
            DoComboEditor(DV.ToTable(), "DatabaseName", "", cmbAlternetDatabase);

            //Events Database
            DV = new DataView(staticDataSet.Tables["AlternetDataSource"]);
            DV.RowFilter = "ServerName='" + serverName + "' AND DatabaseType = 1";
            DoComboEditor(DV.ToTable(), "DatabaseName", "", cmbEventDB);
        }
    }

    /// <summary>
    /// Shows the input that fits the chosen field sequence: a combo filled from a lookup table, a
    /// free text box for facility code and badge number, or nothing for None. All three controls
    /// are hidden first and each case makes only its own visible. IsFromSave true keeps
    /// txtFieldValue.Text, which a template restore has just filled; false clears it. Any exception
    /// is shown in asyncPanel instead of being passed on.
    /// </summary>
    private void SetDataToFieldValueCombo(int sequence, bool IsFromSave)
    {
        if (Session["TimeAndAttendanceParameterData"] == null) return;

        //assign back in case session state has expired
        staticDataSet = Session["TimeAndAttendanceParameterData"] as DataSet;

        try
        {
            lblNamePattern.Visible = false;
            txtFieldValue.Visible = false;
            cmbFieldValue.Visible = false;

            if (!IsFromSave) txtFieldValue.Text = "";

            //this value base on "CustomFields" value, should suit with sequence key on report setting file.
            switch (sequence)
            {
                    //Department
                case 3:
                    DoComboEditor(staticDataSet.Tables["Departments"], "DepartmentName", "DeptID", cmbFieldValue);
                    cmbFieldValue.Visible = true;
                    break;
                    //Company
                case 1:
                    DoComboEditor(staticDataSet.Tables["Companies"], "CompanyName", "CompanyID", cmbFieldValue);
                    cmbFieldValue.Visible = true;
                    break;
                    //Location
                case 2:
                    DoComboEditor(staticDataSet.Tables["Locations"], "Location", "LocationID", cmbFieldValue);
                    cmbFieldValue.Visible = true;
                    break;
                    //Supervisor
                case 4:
                    DoComboEditor(staticDataSet.Tables["Supervisors"], "FullName", "ValueMember", cmbFieldValue);
                    cmbFieldValue.Visible = true;
                    break;
                    //Badge Holder Name
                case 7:
                    // Badge holder names are bound with no separate value column, and
                    // lblNamePattern is shown only for this field.
                    DoComboEditor(staticDataSet.Tables["Badges"], "FullName", "", cmbFieldValue);
                    cmbFieldValue.Visible = true;
                    lblNamePattern.Visible = true;
                    break;
                    //None
                case (int)FieldName.None:
                    cmbFieldValue.Visible = false;
                    txtFieldValue.Visible = false;
                    lblFieldValue.Visible = false;
                    break;
                
                    //Facility Code
                case (int)FieldName.FacCode:
                    //Badge Id
                case (int)FieldName.BadgeNo:
                    txtFieldValue.Visible = true;
                    lblFieldValue.Visible = true;
                    break;
                
                // UserField8 reads the shared UserFields table with its own name and ID columns,
                // unlike the other user fields.
                case (int)FieldName.UserField8:
                    DoComboEditor(staticDataSet.Tables["UserFields"], "UserFieldName", "UserFieldID", cmbFieldValue);
                    cmbFieldValue.Visible = true;
                    break;
                // Any other sequence n reads the table named "UserFields" followed by n, so each
                // such field needs its own table in the cached DataSet.
                default:
                    DoComboEditor(staticDataSet.Tables["UserFields" + sequence], "FullName", "", cmbFieldValue);
                    cmbFieldValue.Visible = true;
                    break;
            }
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
        }
    }
    #endregion

    #region Action Event Handle

    /// <summary>
    /// Handles the SelectedRowChanged event of the cmbField control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void cmbField_SelectedRowChanged(object sender, EventArgs e)
    {
        // Template restore calls this handler with a null sender, which is passed on as IsFromSave
        // so the restored text value is kept; a change made by the user has a sender and clears
        // the text. Negative sequences skip the refill.
        txtFieldValue.Visible = false;
        lblFieldValue.Visible = true;
        int selSeq = Convert.ToInt32(cmbField.SelectedValue);
        if (selSeq >= 0) SetDataToFieldValueCombo(selSeq, (sender == null));
    }

    /// <summary>
    /// Handles the CheckedChanged event of the chkIncludeAPBReaders control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void chkIncludeAPBReaders_CheckedChanged(object sender, EventArgs e)
    {
        SetDataToReaderListBox();
    }

    /// <summary>
    /// Handles the CheckedChanged event of the chkUserAlternetDatabase control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void chkUserAlternetDatabase_CheckedChanged(object sender, EventArgs e)
    {
        // The group is shown only when the box is checked, but the combos are cleared and the
        // server list is reloaded in both cases, so unchecking also drops any earlier alternate
        // choices.
        gboAlternateDB.Visible = chkUserAlternetDatabase.Checked;

        ClearAlternativeDropDown();
        SetDataToAlternetServerCombo();
    }

    protected void rgrpPeriod_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Indexes match GetDateRange: 0 and 1 compute the range themselves and hide the date
        // pickers, while 2 reads the pickers and shows them. Any other index, such as -1, hides
        // them.
        switch (rgrpPeriod.SelectedIndex)
        {
            case 0: //current week
            case 1: //last week
                gboDateRange.Visible = false;
                break;
            case 2: //others
                gboDateRange.Visible = true;
                break;
            default:
                gboDateRange.Visible = false;
                break;
        }
    }

    protected void cmbAlternetServer_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetDataToAlternetDatabaseCombo();
    }

    #endregion

    #region Helper method

    /// <summary>
    /// to setup the query from ws
    /// </summary>
    private void SetUpQuery()
    {
        // Same lazy creation as CreateOjbect. LinkPreview_Click calls it before it sets
        // PartitionId and runs the query.
        if (_ReportController == null) _ReportController = new ReportController();
    }

    /// <summary>
    /// Sort key sent with the report query: index 0 gives "Badge", 1 gives "Name", and anything
    /// else, including -1 when nothing is selected, gives "GroupName".
    /// </summary>
    private string GetOrderByClause()
    {
        switch (rgrpReportSortOrder.SelectedIndex)
        {
            //badge 
            case 0:
                return "Badge";
            //name
            case 1:
                return "Name";
            //by initialize alphabet
            default:
                return "GroupName";
        }
    }

    /// <summary>
    /// get start date and end date where start is index[0] end index[1]
    /// </summary>
    /// <returns></returns>
    private DateTime[] GetDateRange()
    {

        // Index 0 is the start and index 1 the end. If rgrpPeriod has no selection, both stay at
        // default(DateTime), which is DateTime.MinValue.
        DateTime[] dt = new DateTime[2];
        int dayCalc = 0;

        DateTime date = DateTime.Today.Date;
        DayOfWeek currentDay = DateTime.Now.DayOfWeek;
        // Stays Sunday when the start-of-week combo has no selection (index -1).
        DayOfWeek startOfWeek = DayOfWeek.Sunday;

        //Compare what to option is selected.
        if (cmbStartOfWeek.SelectedItemIndex == 0) startOfWeek = DayOfWeek.Sunday;
        else if (cmbStartOfWeek.SelectedItemIndex == 1) startOfWeek = DayOfWeek.Monday;
        else if (cmbStartOfWeek.SelectedItemIndex == 2) startOfWeek = DayOfWeek.Tuesday;
        else if (cmbStartOfWeek.SelectedItemIndex == 3) startOfWeek = DayOfWeek.Wednesday;
        else if (cmbStartOfWeek.SelectedItemIndex == 4) startOfWeek = DayOfWeek.Thursday;
        else if (cmbStartOfWeek.SelectedItemIndex == 5) startOfWeek = DayOfWeek.Friday;
        else if (cmbStartOfWeek.SelectedItemIndex == 6) startOfWeek = DayOfWeek.Saturday;

        // Current week: the start is the latest start-of-week day on or before today, and the end
        // is six days later. Example: today Wednesday (3), start Monday (1): 3 − 1 = 2, so Monday
        // to Sunday. Today Sunday (0), start Tuesday (2): 0 − 2 is negative, so dayCalc = 7 − (2 −
        // 0) = 5, giving last Tuesday to tomorrow, Monday.
        if (rgrpPeriod.SelectedIndex == 0)
        {
            if ((int)currentDay - (int)startOfWeek > -1)
            {
                dayCalc = (int)currentDay - (int)startOfWeek;
                dt[0] = date.AddDays(-dayCalc);
                dt[1] = dt[0].AddDays(6);
            }
            else
            {
                dayCalc = (int)startOfWeek - (int)currentDay;
                dayCalc = 7 - dayCalc;
                dt[0] = date.AddDays(-dayCalc);
                dt[1] = dt[0].AddDays(6);
            }
        }
        else if (rgrpPeriod.SelectedIndex == 1)
        {
            if ((int)currentDay - (int)startOfWeek > -1)
            {
                dayCalc = (int)currentDay - (int)startOfWeek;
                dt[0] = date.AddDays(-dayCalc);
                dt[1] = dt[0].AddDays(6);
            }
            else
            {
                dayCalc = (int)startOfWeek - (int)currentDay;
                dayCalc = 7 - dayCalc;
                dt[0] = date.AddDays(-dayCalc);
                dt[1] = dt[0].AddDays(6);
            }
            // Last week repeats the current-week calculation and then moves both ends back seven
            // days, for example from Monday to Sunday of the week before.
            dt[0] = dt[0].AddDays(-7);
            dt[1] = dt[1].AddDays(-7);
        }
        else if (rgrpPeriod.SelectedIndex == 2)
        {
            // Convert.ToDateTime parses the picker text with the current culture; unparseable text
            // throws FormatException to the caller.
            dt[0] = Convert.ToDateTime(dtpDateFrom.Text);
            dt[1] = Convert.ToDateTime(dtpDateTo.Text);
        }

        return dt;
    }

    /// <summary>
    /// to get the key and value control, so can combine the string for query in the txtGridWhere
    /// </summary>
    /// <returns></returns>
    private string[] GetCustomFieldWithValue()
    {
        // Returns the column name and value for the extra filter, or two nulls when no field or
        // the first item (index 0) is selected; LinkPreview_Click passes both straight to the
        // report query. Cases match on the displayed text, so each case label must equal the combo
        // text exactly. Any other text goes to default, which uses the value combo's selected text
        // as the column name.
        string[] sstring = new string[2];

        if (cmbField.SelectedItem != null && cmbField.SelectedItemIndex > 0)
        {
            sstring[0] = cmbField.SelectedItem.Text;

            switch (sstring[0])
            {
                    //Company query
                case "Company ID":
                    sstring[0] = "CompanyID";
                    sstring[1] = cmbFieldValue.SelectedValue.ToString();
                    break;

                    //Department query
                case "Department":
                    sstring[0] = "DeptID";
                    sstring[1] = cmbFieldValue.SelectedValue.ToString();
                    break;

                    //supervisor query
                case "Supervisor":
                    sstring[0] = "PersonID";
                    // The supervisor value is wrapped in single quotes, unlike the ID values, so
                    // abc becomes 'abc'.
                    sstring[1] = "'" + cmbFieldValue.SelectedValue.ToString() + "'";
                    break;

                    //Badge FullName query
                case "Badge Holder Name":
                    sstring[0] = "FullName";
                    sstring[1] = cmbFieldValue.SelectedItem.Text;
                    break;

                    //Location query
                case "Location":
                    sstring[0] = "LocationID";
                    sstring[1] = cmbFieldValue.SelectedValue.ToString();
                    break;

                    //BadgeID
                case "Badge":
                    sstring[0] = "Badge";
                    // Badge and facility take the typed text as it is, since
                    // SetDataToFieldValueCombo shows the text box for those fields instead of the
                    // combo.
                    sstring[1] = txtFieldValue.Text;
                    break;

                case "Facility":
                    sstring[0] = "FacNo";
                    sstring[1] = txtFieldValue.Text;
                    break;

                default:
                    sstring[0] = cmbFieldValue.SelectedItem.Text;
                    sstring[1] = cmbFieldValue.SelectedValue.ToString();
                    break;
            }
        }
        return sstring;
    }

    /// <summary>
    /// to set the control state from the template get
    /// </summary>
    /// <param name="templateName"></param>
    private void SetControlStateFromTemplate(string templateName)
    {
        // Restores every control from the named template row. Each DataN column holds "key=value"
        // as written by SaveTemplate, and the value is the text after the first '=', so
        // "rgrpPeriod=2" gives 2. Steps follow dependencies: the APB flag before the readers are
        // rebound, the period before its visibility handler, the field before its value list, the
        // alternate flag before the server and database combos, and the reader selection from
        // DevList last.
        if (Session["TimeAndAttendanceParameterData"] == null) return;

        //assign back in case session state has expired
        staticDataSet = Session["TimeAndAttendanceParameterData"] as DataSet;

        DataView dv = new DataView(staticDataSet.Tables["Templates"]);
        // Quotes are doubled as in the server filter. If several rows share the name, the loop
        // applies each in turn and the last one wins.
        dv.RowFilter = "Name='" + (templateName ?? string.Empty).Replace("'", "''") + "'";
        DataView dvsel = dv;
        string devlist = "";

        foreach (DataRowView drv in dvsel)
        {
            txtNewTemplateName.Text = drv["Name"].ToString();
            // Flags are matched against the whole "key=1" string; any other content, empty
            // included, leaves the box unchecked.
            chkIncludeAPBReaders.Checked = drv["Data1"].ToString().Equals("chkIncludeAPBReaders=1") ? true : false;
            SetDataToReaderListBox();

            // This step has no try block, so a missing or non-numeric Data11 throws and stops the
            // restore. Without an '=', IndexOf returns -1 and the whole string is parsed.
            int templateValueMember = Convert.ToInt32(drv["Data11"].ToString().Substring(drv["Data11"].ToString().IndexOf("=") + 1));
            rgrpPeriod.SelectedIndex = templateValueMember;
            if (templateValueMember == 2)
            {
                // Saved dates are written back in MM/dd/yyyy, the same form Page_Load uses for its
                // defaults.
                dtpDateFrom.Value = Convert.ToDateTime(drv["Data12"].ToString().Substring(drv["Data12"].ToString().IndexOf("=") + 1)).ToString("MM/dd/yyyy");
                dtpDateTo.Value = Convert.ToDateTime(drv["Data13"].ToString().Substring(drv["Data13"].ToString().IndexOf("=") + 1)).ToString("MM/dd/yyyy");
            }
            // Called directly so the date range visibility follows the restored period.
            rgrpPeriod_SelectedIndexChanged(null, null);

            templateValueMember = 0;
            // The start of week falls back to index 0 (Sunday) when the saved value is not a
            // number.
            string days = drv["Data10"].ToString().Substring(drv["Data10"].ToString().IndexOf("=") + 1);
            try
            {
                templateValueMember = Convert.ToInt32(days);
            }
            catch (Exception)
            { }
            cmbStartOfWeek.SelectedItemIndex = templateValueMember;

            chkIncludeReaderDescInReport.Checked = drv["Data2"].ToString().Equals("chkIncludeReaderDescInReport=1") ? true : false;
            // The title is everything after the first '=', so a saved "tbReportTitle=A=B" restores
            // as "A=B".
            tbReportTitle.Text = drv["Data3"].ToString().Substring(drv["Data3"].ToString().IndexOf("=") + 1);
            chkUserAlternetDatabase.Checked = drv["Data4"].ToString() == "chkUserAlternetDatabase=1" ? true : false;


            templateValueMember = 0;
            try
            {
                // The field index falls back to 0 when Data7 is missing, non-numeric or negative.
                string f = (MiscUtils.CheckNull("Data7", drv.Row));
                f = f.Substring(f.IndexOf("=") + 1);
                templateValueMember = Convert.ToInt32(f);
                if (templateValueMember < 0) templateValueMember = 0;
            }
            catch (Exception)
            { }
            cmbField.SelectedItemIndex = templateValueMember;


            // The text must be set before cmbField_SelectedRowChanged(null, null), because the
            // null sender tells SetDataToFieldValueCombo to keep it. The value combo is then
            // refilled, and Data9's saved item text is looked up to find its index.
            txtFieldValue.Text = drv["Data8"].ToString().Substring(drv["Data8"].ToString().IndexOf("=") + 1);
            cmbField_SelectedRowChanged(null, null);
            cmbFieldValue.SelectedItemIndex = GetSelectedIndexofFilterValue(Convert.ToString(drv["Data9"].ToString().Substring(drv["Data9"].ToString().IndexOf("=") + 1)));

            templateValueMember = 0;
            try
            {
                // The sort order falls back to 0 (Badge) when Data14 is missing or not a number.
                string r = (MiscUtils.CheckNull("Data14", drv.Row));
                r = r.Substring(r.IndexOf("=") + 1);
                templateValueMember = Convert.ToInt32(r);
            }
            catch (Exception)
            { }
            if (rgrpReportSortOrder.Items.Count >= templateValueMember) rgrpReportSortOrder.SelectedIndex = templateValueMember;

            // Clears the combos, then runs the checkbox handler to show or hide the group and
            // reload the servers. Saved positions are applied only after each list is filled,
            // server first, because the database lists depend on the selected server. Templates
            // store positions, not names, so the restored choice depends on the lists keeping the
            // same order.
            ClearAlternativeDropDown();
            chkUserAlternetDatabase_CheckedChanged(null, null);
            if (chkUserAlternetDatabase.Checked)
            {
                templateValueMember = Convert.ToInt32(drv["Data5"].ToString().Substring(drv["Data5"].ToString().IndexOf("=") + 1));
                SetDataToAlternetServerCombo();
                cmbAlternetServer.SelectedItemIndex = templateValueMember;

                templateValueMember = Convert.ToInt32(drv["Data6"].ToString().Substring(drv["Data6"].ToString().IndexOf("=") + 1));
                SetDataToAlternetDatabaseCombo();
                cmbAlternetDatabase.SelectedItemIndex = templateValueMember;

                //Events DB
                templateValueMember = string.IsNullOrEmpty(drv["Data17"].ToString()) ? -1 :
                                Convert.ToInt32(drv["Data17"].ToString().Substring(drv["Data17"].ToString().IndexOf("=") + 1));
                cmbEventDB.SelectedItemIndex = templateValueMember;
            }

            chkReportStructure.Checked = drv["Data15"].ToString().Equals("chkShowReportStructure=1") ? true : false;
            chkTimeFormat.Checked = drv["Data16"].ToString().Equals("Is24HourTimeFormat=1") ? true : false;

            //set the reader devlist
            if (!drv.Row.IsNull("DevList"))
            {
                byte[] bArray = (byte[])drv["DevList"];
                
                devlist = Encoding.ASCII.GetString(bArray).Replace("\0","");
                string[] asd = devlist.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                DataTable dt = new DataTable();
                dt.Columns.Add(new DataColumn("PanelID", Type.GetType("System.Int32")));
                dt.Columns.Add(new DataColumn("ReaderID", Type.GetType("System.Int32")));

                string devstr = "";

                for (int a = 0; a < asd.Length; a++)
                {
                    devstr = asd[a];
                    templateValueMember = asd[a].IndexOf(",");
                    string devstrLast2Char = devstr.Substring(devstr.Length - 2);

                    if (!devstrLast2Char.Equals(",0"))
                        dt.Rows.Add(new object[] { devstr.Substring(0, templateValueMember), devstr.Substring(templateValueMember + 1) });
                }

                foreach (ListItem li in lstReaders.Items)
                {
                    string LstPanleID = li.Value.Substring(0, li.Value.IndexOf('-'));
                    string LstReaderID = li.Value.Substring(li.Value.IndexOf('-') + 1);

                    // The filter is built from the parts of the item value as numeric comparisons,
                    // so both parts must be integers.
                    if (dt.Select("PanelID =" + LstPanleID + " AND ReaderID =" + LstReaderID).Length > 0)
                        li.Selected = true;
                    else
                        li.Selected = false;
                }
            }
        }
    }

    /// <summary>
    /// to get the selected index of the value control
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    private int GetSelectedIndexofFilterValue(string key)
    {
        // Position of the first value item whose text equals key, or -1 when none matches, for
        // example when the template saved an empty value.
        int count = -1;
        foreach (DropDownItem li in cmbFieldValue.Items)
        {
            count++;
            if (li.Text.Equals(key)) return count;
        }
        return -1;
    }

    #endregion

    #region Action Event Handle
    /// <summary>
    /// to setup the parameter control state from template
    /// </summary>
    protected void cmbRetrieveTemplate_EditValueChanged(object sender, EventArgs e)
    {
        // Loads a template when a name is picked; nothing happens when the selection is cleared.
        if (cmbRetrieveTemplate.SelectedItem == null) return;

        SetControlStateFromTemplate(cmbRetrieveTemplate.SelectedItem.Text);
    }

    /// <summary>
    /// to save current setting to database using "SaveTemplate" button
    /// </summary>
    protected void btnSaveTemplate_Click(object sender, EventArgs e)
    {
        // Needs a trimmed, non-empty name. SaveTemplate stores the template through the controller
        // and returns the row. If the name is already listed, the first cached row with that name
        // is removed before the new one is appended, so the cache keeps one row per name. The
        // session copy is then updated and the combo rebound. The name box is cleared afterwards,
        // even when SaveTemplate returns null; errors are shown in asyncPanel.
        if (Session["TimeAndAttendanceParameterData"] == null) return;

        staticDataSet = Session["TimeAndAttendanceParameterData"] as DataSet;

        string strName = "";
        if (!txtNewTemplateName.Text.Trim().Equals("")) strName = txtNewTemplateName.Text.Trim();

        if (strName.Equals(""))
        {
            ShowMessage(LanguageLoader.GetText("Report_Events_TemplateName") + " " + LanguageLoader.GetText("String_IsRequired"), asyncPanel);
            txtNewTemplateName.Focus();
            return;
        }

        try
        {
            DataRow dr = SaveTemplate();
            if (dr != null)
            {
                // FindItemByValue works with the name because SetDataToRetriveTemplateCombo binds
                // template names as values.
                if (cmbRetrieveTemplate.Items.FindItemByValue(txtNewTemplateName.Text.Trim()) != null)
                {
                    int countAsu = -1;
                    int countSel = -1;
                    foreach (DataRow drsel in staticDataSet.Tables["Templates"].Rows)
                    {
                        countAsu++;

                        if (drsel["Name"].ToString().Equals(txtNewTemplateName.Text.Trim()))
                        {
                            countSel = countAsu;
                            break;
                        }
                    }

                    if (countSel > -1)
                        staticDataSet.Tables["Templates"].Rows.RemoveAt(countSel);
                }

                staticDataSet.Tables["Templates"].Rows.Add(dr);

                Session["TimeAndAttendanceParameterData"] = staticDataSet;
                SetDataToRetriveTemplateCombo();
            }
            txtNewTemplateName.Text = "";
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
        }
    }

    /// <summary>
    /// to delete current setting to database using "DeleteTemplate" button
    /// </summary>
    protected void btnDeleteTemplate_Click(object sender, EventArgs e)
    {
        // Deletes in the database first, then removes the matching cached row and rebinds the
        // combo. If the database call throws, the cache is left unchanged and the message is
        // shown.
        if (cmbRetrieveTemplate.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("Report_Events_TemplateName") + " " + LanguageLoader.GetText("String_IsRequired"), asyncPanel);
            return;
        }

        try
        {
            if (Session["TimeAndAttendanceParameterData"] == null) return;

            //assign back in case session state has expired
            staticDataSet = Session["TimeAndAttendanceParameterData"] as DataSet;

            CreateOjbect();
            _ReportController.DeleteTemplate(cmbRetrieveTemplate.SelectedItem.Text, TemplateType.TimeAttendance);

            DataRow dr = null;
            foreach (DataRow drsel in staticDataSet.Tables["Templates"].Rows)
            {
                if (drsel["Name"].ToString().Equals(cmbRetrieveTemplate.SelectedItem.Text))
                {
                    dr = drsel;
                    break;
                }
            }
            if (dr != null)
            {
                // The selection is cleared before the row goes, so the combo no longer points at
                // the deleted name.
                cmbRetrieveTemplate.SelectedItemIndex = -1;
                staticDataSet.Tables["Templates"].Rows.Remove(dr);
                staticDataSet.Tables["Templates"].DefaultView.Sort = "Name";
                Session["TimeAndAttendanceParameterData"] = staticDataSet;
            }

            SetDataToRetriveTemplateCombo();
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
        }
    }

    /// <summary>
    /// to preview button
    /// </summary>
    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        // Checks run in order and stop at the first failure with a message: partition, open tab
        // count, at least one reader, then the alternate source choices and server check, or the
        // archived sources when no alternate is used. After that it queries, stops when there is
        // no data, shifts the times, builds a ReportParameter, stores it in session under a unique
        // key and adds a closable preview tab.
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }

        int previewCount = 0;
        // The count includes the configuration tab and every enabled preview tab, and previewing
        // stops once it exceeds 8.
        for (int i = 0; i < UltraWebTab1.Tabs.Count; i++)
        {
            if (UltraWebTab1.Tabs[i].Enabled) previewCount++;
        }

        if (previewCount > 8)
        {
            ShowMessage("More than 8 report is not allowed", asyncPanel);
            return;
        }

        #region Prepare Value
        _sreportTitle = "";
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals("")) _sreportTitle = tbReportTitle.Text;
        _bShowReportStructure = chkReportStructure.Checked;

        // An empty table means no reader is selected, and previewing stops here before any query
        // runs.
        DataTable dtReaders = GetReadersTable();
        if (dtReaders == null || dtReaders.Rows.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText("String_ReaderName") + " " + LanguageLoader.GetText("String_IsRequired"), asyncPanel);
            return;
        }

        // These are computed outside the try block below, so an exception from them, such as an
        // unparseable custom date, is not caught there.
        string[] custFieldValue = GetCustomFieldWithValue();
        DateTime[] dRange = GetDateRange();

        //get alternate database parameter
        string CardAccessAlternetServer = null;
        string CardAccessAlternetDatabase = null;
        if (chkUserAlternetDatabase.Checked)
        {
            if (cmbAlternetServer.SelectedItem == null)
            {
                ShowMessage(LanguageLoader.GetText("String_SelectAlternativeServer"), asyncPanel);
                return;
            }

            if (cmbAlternetDatabase.SelectedItem == null)
            {
                ShowMessage(LanguageLoader.GetText("String_select") + " " +
                        LanguageLoader.GetText("String_ConfigurationDatabase"), asyncPanel);
                return;
            }

            if (cmbEventDB.SelectedItem == null)
            {
                ShowMessage(LanguageLoader.GetText("String_select") + " " +
                        LanguageLoader.GetText("String_EventsDatabase"), asyncPanel);
                return;
            }

            // The server check shows its own message on failure, so this line only returns.
            if (!isAlternativeServerOK(cmbAlternetServer.SelectedItem.Text, asyncPanel)) return;

            // Server and database are both sent as comma-joined pairs. The server name is used in
            // both positions, so SRV1 becomes "SRV1,SRV1", and the databases become
            // "configDB,eventsDB".
            CardAccessAlternetServer = string.Format("{0},{1}", cmbAlternetServer.SelectedItem.Text, cmbAlternetServer.SelectedItem.Text);
            string aa = cmbAlternetDatabase.SelectedItem.Text.Equals("") ? string.Empty : cmbAlternetDatabase.SelectedItem.Text;
            string ab = cmbEventDB.SelectedItem.Text.Equals("") ? string.Empty : cmbEventDB.SelectedItem.Text;
            CardAccessAlternetDatabase = string.Format("{0},{1}", aa, ab);
        }
        else
        {
            // Without cached session data, the preview stops here without a message.
            if (Session["TimeAndAttendanceParameterData"] == null) return;
            staticDataSet = Session["TimeAndAttendanceParameterData"] as DataSet;
            DataTable dt = staticDataSet.Tables["AlternetDataSource"];
            // Without an alternate source, only entries whose DatabaseType is not 2 are checked;
            // when no row matches, an empty table with the same columns is passed.
            DataRow[] archivedRows = dt.Select("DatabaseType <> 2");
            dt = archivedRows.Length > 0 ? archivedRows.CopyToDataTable() : dt.Clone();
            if (!isArchivedServerOK(dt, asyncPanel)) return;
        }

        string orderByValue = GetOrderByClause();
        #endregion

        #region Report Generation
        //check data exits
        DataSet ds = null;
        try
        {
            SetUpQuery();
            // Guid.Parse throws FormatException when the value is not a GUID; the catch below
            // shows that message and stops.
            if (ddlPartition.SelectedItem != null)
                _ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
            else
                _ReportController.PartitionId = Guid.Empty;
            ds = _ReportController.GetDataForTimeAndAttendanceReport(dtReaders, custFieldValue[0], custFieldValue[1],
                                                dRange[0], dRange[1], orderByValue, chkIncludeAPBReaders.Checked, CardAccessAlternetServer, CardAccessAlternetDatabase);
        }
        catch (Exception ex)
        {
            ShowMessage(ex.Message, asyncPanel);
            return;
        }
        // Stops when IsDataExist reports no usable data in ds.
        if (!IsDataExist(ds, asyncPanel)) return;

        // Set on the controller before DoSetTimeFormat runs, and later copied into rp.TimeFormat.
        _ReportController.TimeFormatType = int.Parse(ddlTimeFormat.SelectedValue);
        DoSetTimeFormat(ds);

        #endregion

        rp = new ReportParameter();
        rp.ReportData = ds;

        rp.ReportTitle = _sreportTitle;
        rp.DateFrom = dRange[0];
        rp.DateTo = dRange[1];
        rp.ShowReader = chkIncludeReaderDescInReport.Checked;

        // A new GUID for each preview gives each tab its own session entry, so several previews
        // can be open at once. ReportViewer.aspx receives the key through the Name query string.
        Guid guid = Guid.NewGuid();
        string strSessionName = "ReportDocument" + guid.ToString();

        rp.ReportDllName = "CardAccess.Reports";
        rp.ReportTemplateName = "CardAccess.Reports.TimeAndAttendance.CrystalTemplate.TimeAndAttendanceReport";

        rp.ReportName = ReportName.TimeAndAttendance;
        rp.ShowReportStructure = _bShowReportStructure;

        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ?
                            DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) :
                            DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
        rp.TimeFormat24 = chkTimeFormat.Checked;
        rp.TimeFormat = _ReportController.TimeFormatType;
        Session[strSessionName] = rp;

        #region iPad Fix

        // The tab key is "key" plus TabCount, for example "key1". The inline button calls closeTab
        // with that key on click and on touchend. The new tab is selected by index TabCount, and
        // then the counter is incremented.
        ContentTabItem newTab = new ContentTabItem();
        newTab.Key = "key" + TabCount;
        newTab.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + newTab.Key + "&quot;)' ontouchend='closeTab(&quot;" + newTab.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(newTab);

        newTab.ContentUrl = "ReportViewer.aspx?Name=" + strSessionName;
        newTab.CssClass = "iPadScroll";
        UltraWebTab1.SelectedIndex = TabCount;

        TabCount++;

        #endregion
    }

    /// <summary>
    /// to save the setting using "SaveTemplate" button
    /// </summary>
    /// <returns></returns>
    private DataRow SaveTemplate()
    {
        // Turns the selected readers into DevList, for example readers 3-7 and 4-12 become
        // "3,7;4,12;". The 17 "key=value" strings are in the order SetControlStateFromTemplate
        // reads as Data1 to Data17, so adding or moving an entry means changing that method too. A
        // new row with the cached Templates schema is passed to the controller to fill.
        string devlist = "";
        foreach (DataRow drReader in GetReadersTable().Rows)
        {
            devlist += drReader["PanelID"].ToString() + "," + drReader["ReaderID"].ToString() + ";";
        }

        CreateOjbect();

        // Most combos are saved by index, but cmbFieldValue is saved by its item text, which
        // GetSelectedIndexofFilterValue later looks up; it saves an empty string when the combo is
        // hidden or has no selection.
        string[] csValueMem = { "chkIncludeAPBReaders=" + ((chkIncludeAPBReaders.Checked) ? "1" : "0"),
                                      "chkIncludeReaderDescInReport=" + ((chkIncludeReaderDescInReport.Checked) ? "1" : "0"),
                                      "tbReportTitle=" + tbReportTitle.Text,
                                      "chkUserAlternetDatabase=" + ((chkUserAlternetDatabase.Checked) ? "1" : "0"),
                                      "cmbAlternetServer=" + cmbAlternetServer.SelectedItemIndex.ToString(),
                                      "cmbAlternetDatabase=" + cmbAlternetDatabase.SelectedItemIndex.ToString(),
                                      "cmbField=" + cmbField.SelectedItemIndex.ToString(),
                                      "txtFieldValue=" + txtFieldValue.Text,
                                      "cmbFieldValue=" + ((cmbFieldValue.Visible && cmbFieldValue.SelectedItem != null) ? cmbFieldValue.SelectedItem.Text : ""),
                                      "cmbStartOfWeek=" + cmbStartOfWeek.SelectedItemIndex.ToString(),
                                      "rgrpPeriod=" + rgrpPeriod.SelectedIndex.ToString(),
                                      "dtpDateFrom=" + dtpDateFrom.Text,
                                      "dtpDateTo=" +dtpDateTo.Text,
                                      "rgrpReportSortOrder=" + rgrpReportSortOrder.SelectedIndex.ToString() ,
                                      "chkShowReportStructure=" + ((chkReportStructure.Checked) ? "1" : "0"),
                                      "Is24HourTimeFormat=" + ((chkTimeFormat.Checked) ? "1" : "0"),
                                      "cboAlternetEventDB=" + cmbEventDB.SelectedItemIndex.ToString()};
        return _ReportController.UpdateTemplate(txtNewTemplateName.Text.Trim(), (int)TemplateType.TimeAttendance, 0, 0, "", devlist, staticDataSet.Tables[TableName.Templates.ToString()].NewRow(), csValueMem);
    }


    /// <summary>
    /// to get "Readers" in datatable format used to save the setting
    /// </summary>
    /// <returns></returns>
    private DataTable GetReadersTable()
    {
        // Turns each selected list value "PanelID-ReaderID" into a row of two ints, so "3-7"
        // becomes (3, 7). The split is limited to two parts, so only the first '-' separates them,
        // and a part that is not a number throws FormatException. With nothing selected the table
        // is empty, which LinkPreview_Click rejects.
        DataTable dt = new DataTable("PanelIDReaderID");
        DataColumn dcPanelID = new DataColumn("PanelID", Type.GetType("System.Int32"));
        DataColumn dcReaderID = new DataColumn("ReaderID", Type.GetType("System.Int32"));
        dt.Columns.AddRange(new DataColumn[] { dcPanelID, dcReaderID });

        DataRow dr = null;

        string[] strValue = new string[2];
        foreach (ListItem li in lstReaders.Items)
        {
            if (li.Selected)
            {
                strValue = li.Value.Split(new char[] { '-' }, 2);
                dr = dt.NewRow();
                dr["PanelID"] = Convert.ToInt32(strValue[0]);
                dr["ReaderID"] = Convert.ToInt32(strValue[1]);
                dt.Rows.Add(dr);
            }
        }

        return dt;
    }

    /// <summary>
    /// Adjusts the times in place, row by row, in the first result table only; null or empty
    /// results are skipped.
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
    /// Shifts EDate, ArrivedDt and LeavedDt by minutes according to the time format value. With 0,
    /// EDate uses MiscUtils.GetUTCOffset and the other two use the hidden field hfUTCOffset. With
    /// 1, all three use the row's UTCOffSet; an offset of 120 turns an 08:00 EDate into 10:00. With
    /// 2, or any other value, nothing changes. Null arrival and leave times are skipped.
    /// </summary>
    private void SetTimeFormat(DataRow dr)
    {
        int offset = MiscUtils.CheckIntNull("UTCOffSet", dr);
        DateTime d = Convert.ToDateTime(dr["EDate"]);
        switch (int.Parse(ddlTimeFormat.SelectedValue))
        {
            case 0:
                dr["EDate"] = d.AddMinutes(MiscUtils.GetUTCOffset);
                if (dr["ArrivedDt"] != System.DBNull.Value)
                    dr["ArrivedDt"] = Convert.ToDateTime(dr["ArrivedDt"]).AddMinutes(Convert.ToInt32(hfUTCOffset.Value));
                if (dr["LeavedDt"] != System.DBNull.Value)
                    dr["LeavedDt"] = Convert.ToDateTime(dr["LeavedDt"]).AddMinutes(Convert.ToInt32(hfUTCOffset.Value));
                break;
            case 1:
                dr["EDate"] = d.AddMinutes(offset);
                if (dr["ArrivedDt"] != System.DBNull.Value)
                    dr["ArrivedDt"] = Convert.ToDateTime(dr["ArrivedDt"]).AddMinutes(offset);
                if (dr["LeavedDt"] != System.DBNull.Value)
                    dr["LeavedDt"] = Convert.ToDateTime(dr["LeavedDt"]).AddMinutes(offset);
                break;
            case 2:
                break;
        }
    }
    #endregion
    #region Private Methods - FieldSecurity
    /// <summary>
    /// Screen key under which every field security key below is registered.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Report Time And Attendance";
        }
    }

    /// <summary>
    /// Pairs each control with a permission name under the screen key. A label and its input that
    /// share a name, such as lblField and cmbField under "Field", are governed together. The result
    /// is stored in ViewState for Page_Load to apply on every request.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fSec = new FieldSecurity();
        fSec.ScreenKey = SecreenName;

        fSec.SetSecurityKey(pnlGrpTemplate, "Template");
        fSec.SetSecurityKey(btnSaveTemplate, "Save Template");   
        fSec.SetSecurityKey(cmbRetrieveTemplate, "Retrieve Template");
        fSec.SetSecurityKey(lblRetriveTemplate, "Retrieve Template");
        fSec.SetSecurityKey(btnDeleteTemplate, "Delete Template");   
        fSec.SetSecurityKey(btnHelp, "?");
        fSec.SetSecurityKey(lblNewTemplateName, "New Template Name");
        fSec.SetSecurityKey(txtNewTemplateName, "New Template Name");
        fSec.SetSecurityKey(chkIncludeAPBReaders, "Include APB Readers");
        fSec.SetSecurityKey(pnlReaders, "Select TA Reader");
        fSec.SetSecurityKey(gboSelectionCriteria, "Selection Criteria");
        fSec.SetSecurityKey(lblField, "Field");
        fSec.SetSecurityKey(cmbField, "Field");
        fSec.SetSecurityKey(lblFieldValue, "Field Value");
        fSec.SetSecurityKey(pnlFieldValue, "Field Value");
        fSec.SetSecurityKey(gboTimeSpan, "Time Span");
        fSec.SetSecurityKey(gboPeriod, "Period");
        fSec.SetSecurityKey(gboDateRange, "Date Range");
        fSec.SetSecurityKey(lblStartOfWeek, "Start of Week");
        fSec.SetSecurityKey(cmbStartOfWeek, "Start of Week");
        fSec.SetSecurityKey(gboSortOrder, "Report Sort Order");
        fSec.SetSecurityKey(chkUserAlternetDatabase, "Use Alternate Database");
        fSec.SetSecurityKey(gboAlternateDB, "Alternate Data Source");
        fSec.SetSecurityKey(lblDatabase, "Database");
        fSec.SetSecurityKey(cmbAlternetDatabase, "Database");
        fSec.SetSecurityKey(lblAlternetServer, "Server");
        fSec.SetSecurityKey(gboReportCriteria, "Report Criteria"); 

        ViewState["fieldSecurity"] = fSec;
    }
    #endregion
}
