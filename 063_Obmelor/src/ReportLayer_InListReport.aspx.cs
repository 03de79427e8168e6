/*
 * Shows a grid of the badge holders who are currently in, as returned by ReportController for the
 * chosen filter, partition and filter mode, and builds Crystal report previews from it. On the
 * first request Page_Load fills the combos, loads the filter list and fetches the grid data; on
 * every request it applies field security and rebinds the grid from Session["InListData"].
 * GetInListData is the main data path: it queries the controller, converts the times for the
 * chosen time format, stores the table in Session, then calls the user-field handler, which fills
 * the UserField column and rebinds through RefreshInListGrid. LinkPreview_Click copies that
 * Session table into string columns, stores a ReportParameter in Session under a unique name and
 * opens a tab whose ContentUrl passes that name to ReportViewer.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using VelriRex.Reports.Controllers;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Reports;
using VelriRex.Reports.ReadOnly;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.WebUI.Shared;
using Infragistics.Web.UI.LayoutControls;

public partial class ReportLayer_InListReport : BasePage
{
    #region Constants and Private Variables
        /// <summary>
        /// The 12-hour grid and report format is the global date-time format used as it is.
        /// </summary>
        private string formatStringFor12Hours = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
        /// <summary>
        /// The 24-hour format comes from the global one: every lowercase 'h' becomes 'H' and "tt"
        /// is removed, then the result is trimmed. For example "MM/dd/yyyy hh:mm:ss tt" becomes
        /// "MM/dd/yyyy HH:mm:ss". It is null when the global format is empty.
        /// </summary>
        private string formatStringFor24Hours = string.IsNullOrEmpty(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND) ? null : LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND.Replace("h", "H").Replace("tt", "").Trim();
        /// <summary>
        /// Session key for the translated filter table. SetFieldData stores it and GetInListData
        /// passes it to the controller on later postbacks.
        /// </summary>
        private string FieldList = "InList_FieldList";
        /// <summary>
        /// Session key for the current in-list table. GetInListData fills it, and the time-format,
        /// user-field, partition, radio and preview handlers read it back.
        /// </summary>
        private string InList = "InList_InList";
        private ReportParameter rp = null;
        String[] previewTabs = new string[] { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4", "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8" };

        /// <summary>
        /// The number of tabs is kept in ViewState and is 1 while unset, because tab 0 is the
        /// configuration tab. LinkPreview_Click uses it for the new tab's key and selected index
        /// and then adds one. The first preview therefore gets key "key1" at index 1.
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
      
        /// <summary>
        /// Created fresh in every Page_Load, and lazily by SetObject when another path needs it
        /// first.
        /// </summary>
        private ReportController _ReportController = null;
        /// <summary>
        /// Only filled on the first request by SetFieldData. SetUserField depends on it, so it
        /// works only during that first request.
        /// </summary>
        private DataSet _StaticData = null;
        private DataTable _InList = null;
        /// <summary>
        /// Filter mode from 0 to 4, chosen by the radio buttons. It is kept across postbacks
        /// through ViewState["FILTER"].
        /// </summary>
        private int _filter = 0;

        /// <summary>
        /// Gets or Sets the empty row template message to be displayed in grid control when no records exists.
        /// </summary>
        public string EmptyRowTemplateMsg { get; set; }
    #endregion

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Security keys are built on every request and put in ViewState before it is tracked, so
        // they are not saved with the page (FieldSecurity holds the request's controls). Page_Load
        // reads them back and applies them on every request.
        SetSecurityKeys();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.AddHeader("X-XSS-Protection", "0");
        _ReportController = new ReportController();
        bool hasAdminPartition;
        // The combos, translations and first data load happen only on the first request. Control
        // state carries them across postbacks.
        if (!IsPostBack) 
        {
            _StaticData = new DataSet();
            this.SetLanguageResource();
            // GetPartitionData reports through hasAdminPartition whether the admin partition is
            // among the returned rows. If it is, that partition is preselected; otherwise the
            // first entry is.
            DoComboEditor(ReportController.GetPartitionData(out hasAdminPartition, CURRENT_API.ReportsAPI.GetReportPartitionData), "DisplayMember", "ValueMember", ddlPartition);
            if (hasAdminPartition)
                ddlPartition.SelectedValue = AdminPartitionId.ToString();
            else
                ddlPartition.SelectedItemIndex = 0;
            // SetUpData must run before SetUserField because it fills _StaticData, including the
            // "UserField" table that SetUserField reads.
            SetUpData();
            cboTimeFormat.SelectedItemIndex = 0;
            SetUserField();
            lblTableHeader.Text = LanguageLoader.GetText("Report_InList");
            // The refresh timer starts disabled with a 10-second interval, then the auto-refresh
            // handler turns it on only if the checkbox is checked.
            Timer1.Enabled = false;
            Timer1.Interval = 10000;
            chkAutoRefresh_SelectedIndexChanged(null, null);
        }

        // Field security is rebuilt in OnInit and applied here on every request, first load and
        // postbacks alike.
        FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null) fieldSecurity.ApplySecurity();

        // Registers a script block that calls the client-side endRequestHandler on each request.
        CallBackManager.AddScriptBlock(this, null, "<script type='text/javascript'>endRequestHandler();</script>");

        // Rebinds the grid on every request from the table in Session["InListData"], so the grid
        // keeps its rows across postbacks. Event handlers run after Page_Load, and any that reload
        // data rebind the grid again.
        this.LoadInListDataForFiltering();
    }

    /// <summary>
    /// Sets language resources 
    /// </summary>
    private void SetLanguageResource()
    {
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkReportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        Panel2.GroupingText = LanguageLoader.GetText("Report_InList_SelectFilter");
        Panel4.GroupingText = LanguageLoader.GetText("Report_InList_UserField");
        Panel3.GroupingText = LanguageLoader.GetText("String_TimeFormat");
        chkAutoRefresh.Text = LanguageLoader.GetText("Report_InList_AutoRefresh");

        // Headers are looked up by column key, so these keys must match the grid's column
        // definitions.
        grdBadgeHolders.Columns["Name"].Header.Text = LanguageLoader.GetText("String_Name");
        grdBadgeHolders.Columns["APBArea"].Header.Text = LanguageLoader.GetText("String_APB_Area");
        grdBadgeHolders.Columns["APBIn"].Header.Text = LanguageLoader.GetText("String_APBIn");
        grdBadgeHolders.Columns["Time"].Header.Text = LanguageLoader.GetText("String_Time");
        grdBadgeHolders.Columns["TAIn"].Header.Text = LanguageLoader.GetText("Report_InList_TAIn");
        grdBadgeHolders.Columns["Reader"].Header.Text = LanguageLoader.GetText("String_Reader");
        grdBadgeHolders.Columns["UTCOffset"].Header.Text = LanguageLoader.GetText("EventsGrid_UTCOffset");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");

        pnlPartition.GroupingText = LanguageLoader.GetText("String_Partition");
        rdoShowAll.Text = LanguageLoader.GetText("String_Show_All");
        rdoShowAPBAreasOnly.Text = LanguageLoader.GetText("String_Show_APB_Areas_Only");
        rdoShowAPBOnly.Text = LanguageLoader.GetText("String_Show_APB_Only");
        rdoShowTAOnly.Text = LanguageLoader.GetText("String_Show_TA_Only");
        rdoDoNotShowTA.Text = LanguageLoader.GetText("String_Do_Not_Show_TA");
        // Localized text for the grid's empty-row template.
        this.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
        chkInListGeneralReport.Text = LanguageLoader.GetText("String_Without_Reader_Group");
    }

    /// <summary>
    /// Sets language resources and colors 
    /// </summary>
    private void SetLanguageResourceAndColor(ReportParameter rp)
    {
        ReportFactory reportFactory = new ReportFactory();
        // The report document is resolved from the parameter by ReportFactory, and its section
        // backgrounds and header labels are then localized and coloured.
        ReportDocument report = reportFactory.GetReportDocument(rp);

       
        ReportController _reportController = new ReportController();

        // The sections and colours are paired by position: sections 1 and 4 get Green and section
        // 3 gets White.
        int[] sectionIndex = new int[] { 1, 3, 4 };
        Color[] colors = new Color[] { _reportController.Green, _reportController.White, _reportController.Green };
        this.SetColor(ref report, sectionIndex, colors);

        // The header labels are found by object name in section 1. Only the reader-name and total
        // labels are also set to white text.
        TextObject txtReader = (TextObject)report.ReportDefinition.Sections[1].ReportObjects["txtReaderName"] as TextObject;
        txtReader.Text = LanguageLoader.GetText("String_ReaderName");
        txtReader.Color = _reportController.White;

        TextObject txtReaderGroup = (TextObject)report.ReportDefinition.Sections[1].ReportObjects["txtTotalBadgeHoldersinreader"] as TextObject;
        txtReaderGroup.Text = LanguageLoader.GetText("Report_InList_TotalBadgeHoldersinreader");
        txtReaderGroup.Color = _reportController.White;

        TextObject txtBagdeHolder = (TextObject)report.ReportDefinition.Sections[1].ReportObjects["txtBadgeHolderName"] as TextObject;
        txtBagdeHolder.Text = LanguageLoader.GetText("Report_InList_BadgeHolderName");

        TextObject txtAPBArea = (TextObject)report.ReportDefinition.Sections[1].ReportObjects["txtAPBArea"] as TextObject;
        txtAPBArea.Text = LanguageLoader.GetText("String_APB_Area");


        TextObject txtAPBIn = (TextObject)report.ReportDefinition.Sections[1].ReportObjects["txtAPBIN"] as TextObject;
        txtAPBIn.Text = LanguageLoader.GetText("String_APBIn");


        TextObject txtTimeOfEntry = (TextObject)report.ReportDefinition.Sections[1].ReportObjects["txtTimeofEntry"] as TextObject;
        txtTimeOfEntry.Text = LanguageLoader.GetText("Report_InList_TimeofEntry");
   }

    /// <summary>
    /// Loads (scheduled and as of time) data initially.
    /// </summary>
    private void SetUpData()
    {
        this.SetObject();
        this.SetFieldData();
    }

    /// <summary>
    /// Creates object for ReportController (if there doesn't already exist)
    /// </summary>
    private void SetObject()
    {
        if (_ReportController == null) _ReportController = new ReportController();
    }

    /// <summary>
    /// Sets up time format combo
    /// </summary>
    private void SetUpTimeFormat()
    {
        DoComboEditor(ReportController.GetTimeFormatTypes(), "DisplayMember", "ValueMember", this.cboTimeFormat);
    }

    /// <summary>
    /// Sets up User field lookup
    /// </summary>
    private void SetUserField()
    {
        // The lookup holds four fixed entries with negative IDs (-4 company, -3 supervisor, -1
        // department, -2 location) followed by the custom user fields from _StaticData.
        // cmdUserField_SelectedIndexChanged tells the two kinds apart by these negative values.
        DataTable Table = new DataTable();
        Table.Columns.Add("DisplayMember");
        Table.Columns.Add("ValueMember");

        DataRow row = null;
        row = Table.NewRow();
        row["ValueMember"] = -4;
        row["DisplayMember"] = LanguageLoader.GetText("String_Company");
        Table.Rows.Add(row);

        row = Table.NewRow();
        row["ValueMember"] = -3;
        row["DisplayMember"] = LanguageLoader.GetText("String_Supervisor");
        Table.Rows.Add(row);

        row = Table.NewRow();
        row["ValueMember"] = -1;
        row["DisplayMember"] = LanguageLoader.GetText("String_Dept");
        Table.Rows.Add(row);


        row = Table.NewRow();
        row["ValueMember"] = -2;
        row["DisplayMember"] = LanguageLoader.GetText("String_Location");
        Table.Rows.Add(row);

        // Custom user fields keep their own IDs as ValueMember. These are positive, unlike the
        // fixed entries.
        foreach (DataRow dr in _StaticData.Tables["UserField"].Rows)
        {
            row = Table.NewRow();
            row["DisplayMember"] = dr["UserFieldName"].ToString();
            row["ValueMember"] = dr["UserFieldID"].ToString();
            Table.Rows.Add(row);
        }

        // Sorting by display text mixes the fixed and custom entries alphabetically, so their
        // position in the combo says nothing about their kind.
        DataView view = new DataView(Table);
        view.Sort = "DisplayMember";
        Table = view.ToTable();

        // "None" is inserted after sorting so it always sits at index 0, with a null value. The
        // user-field handler treats index 0 or below as no user field.
        row = Table.NewRow();
        row["DisplayMember"] = "None";
        Table.Rows.InsertAt(row, 0);

        DoComboEditor(Table, "DisplayMember", "ValueMember", this.cmdUserField);
    }

    /// <summary>
    /// Set the Text of in list data filters.
    /// </summary>
    private void SetFieldData()
    {
        // Loads the parameter data: the "Filter" table used here and the "UserField" table used by
        // SetUserField.
        _StaticData = _ReportController.GetInListParameterData();

        SetUpTimeFormat();

        // The ID of the row whose untranslated text is "All" is kept for RefreshInListGrid.
        DataRow[] allRows = _StaticData.Tables["Filter"].Select("Text = 'All'");
        ViewState["AllFilterID"] = allRows.Length > 0 ? allRows[0]["ID"].ToString() : null;
        // Translation runs only after the "All" ID has been captured, because the "Text = 'All'"
        // lookup needs the untranslated text.
        LanguageLoader.TranslateTable(_StaticData.Tables["Filter"], "List", "Text");
        DoComboEditor(_StaticData.Tables["Filter"], "Text", "ID", this.cboFilter);
        cboFilter.SelectedItemIndex = 0;

        // The translated filter table is saved in Session because _StaticData is not rebuilt on
        // postbacks.
        Session[FieldList] = _StaticData.Tables["Filter"];
        GetInListData();
    }

    /// <summary>
    /// Get InList data
    /// </summary>
    private void GetInListData()
    {
        // Nothing is loaded while no filter is selected, so Session keeps whatever table it held
        // before.
        if (cboFilter.SelectedItem == null) return;
        DataTable dt = Session[FieldList] as DataTable;
        int nListID = Convert.ToInt32(cboFilter.SelectedValue);
        SetObject();

        // _filter starts at 0 on each request, so the radio choice is restored from ViewState
        // before the query.
        if (this.ViewState["FILTER"] != null) _filter = Convert.ToInt32(ViewState["FILTER"].ToString());

        // The 24-hour flag and the partition are set on the controller before the query.
        // Guid.Empty is sent when no partition is selected.
        _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
        _ReportController.PartitionId = ddlPartition.SelectedItem != null ? Guid.Parse(ddlPartition.SelectedValue) : Guid.Empty;
        DataSet dataSet = _ReportController.GetInListFor(nListID, dt, _filter);
        dataSet.Tables[0].DefaultView.Sort = "Name";
        // The APBArea values are translated in place using the "SystemSettingsView" list.
        LanguageLoader.TranslateTable(dataSet.Tables[0], "SystemSettingsView", "APBArea");

        if (dataSet != null && dataSet.Tables.Count > 0)
        {
            // Adds an empty UserField column. cmdUserField_SelectedIndexChanged fills it from the
            // selected user field.
            DataColumn userField = new DataColumn("UserField");
            dataSet.Tables[0].Columns.Add(userField);

            // Time format 0 (user location) is used while the time combo has no selection.
            DoSetTimeFormat(dataSet.Tables[0], cboTimeFormat.SelectedItem == null ? 0 : Convert.ToInt32(cboTimeFormat.SelectedValue));
            Session[InList] = dataSet.Tables[0];
            // Called directly to fill UserField and rebind the grid from the table just stored.
            cmdUserField_SelectedIndexChanged(null, null);
        }

        // Stores the same table under "InListData", which LoadInListDataForFiltering reads on
        // every later request.
        if (dataSet != null && dataSet.Tables.Count > 0)
            Session["InListData"] = dataSet.Tables[0];
    }

    /// <summary>
    /// Refresh InList grid with new time format selected
    /// </summary>
    private void RefreshInListGrid(DataTable inListDT)
    {
        // A null table leaves the grid and labels unchanged.
        if (inListDT == null) return;
        grdBadgeHolders.AutoGenerateColumns = false;
        SetGridDataSource(inListDT);

        // Column 5 is the time column. Its display format follows the 24-hour checkbox, using the
        // two format strings derived in the fields above.
        if (chk24HourTimeFormat.Checked)
            ((FormattedGridField) grdBadgeHolders.Columns[5]).DataFormatString = "{0:" + formatStringFor24Hours + "}";
        else
            ((FormattedGridField) grdBadgeHolders.Columns[5]).DataFormatString = "{0:" + formatStringFor12Hours + "}";

        lblTableHeader.Text = "Badge Holders in ";
        // When the filter is the untranslated "All" row, the header reads "Facility". Any other
        // filter uses the filter's own (translated) text.
        if (cboFilter.SelectedValue == ViewState["AllFilterID"] as string)
            lblTableHeader.Text += "Facility";
        else
            lblTableHeader.Text += cboFilter.SelectedItem.Text.ToString();

        // The total counts every row in the table, not only the rows on the visible grid page.
        lblTotalBadgeHolders.Text = LanguageLoader.GetText("Report_Inlist_Total_Badge_Holders") + ": " + inListDT.Rows.Count.ToString();
    }
    #region <<-   EVENTS   ->>

    #region cboFacility_SelectedRowChanged
    /// <summary>
    /// Event handler for cboFacility_SelectedRowChanged event.
    /// updates the badge holder grid and preview when the selected facility changed
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">DropDownSelectionChangedEventArgs</param>
    protected void cboFilter_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        GetInListData();
    }
    #endregion

    #region cmdUserField_SelectedIndexChanged
    /// <summary>
    /// Event handler for cmdUserField_SelectedIndexChanged event.
    /// updates the badge holder grid and preview when the user field is changed
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">DropDownSelectionChangedEventArgs</param>
    protected void cmdUserField_SelectedIndexChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        DataTable dt = null;
        string colName = string.Empty;
        _InList = Session[InList] as DataTable;
        // With "None" (index 0) or no selection, the user-field column (column 7) is hidden and
        // the grid is rebound without a lookup.
        if (cmdUserField.SelectedItemIndex <= 0)
        {
            grdBadgeHolders.Columns[7].Hidden = true;
            RefreshInListGrid(_InList);
            return;
        }
        // The controller is asked for user-field values only when there are rows. With no rows dt
        // stays null and the loop below has nothing to do.
        if (_InList.Rows.Count > 0)
        {
            SetObject();

            // The fixed entries (-1 to -4) are looked up with false, and the value is read from
            // the column named after the entry's display text. Custom fields are looked up by
            // their ID with true and read from "UserFieldValue".
            if (cmdUserField.SelectedItem != null &&
                (cmdUserField.SelectedItem.Value.Equals("-1") ||
                 cmdUserField.SelectedItem.Value.Equals("-2") ||
                 cmdUserField.SelectedItem.Value.Equals("-3") ||
                 cmdUserField.SelectedItem.Value.Equals("-4")))
            {
                dt = _ReportController.GetUserField(_InList, cmdUserField.SelectedItem.Value, false);
                colName = cmdUserField.SelectedItem.Text;
            }
            else
            {
                dt = _ReportController.GetUserField(_InList, cmdUserField.SelectedValue.ToString(), true);
                colName = "UserFieldValue";
            }
        }
        // Each row is first cleared and then matched to the lookup by PersonID, and the first
        // match wins. For example, a row with PersonID 42 gets colName from the lookup row whose
        // PersonID is 42, and stays empty if there is none.
        foreach (DataRow source in _InList.Rows)
        {
            source["UserField"] = string.Empty;
            if (dt == null) break;
            foreach (DataRow row in dt.Rows)
            {
                if (source["PersonID"].ToString().Equals(row["PersonID"].ToString()))
                {
                    source["UserField"] = row[colName];
                    break;
                }
            }
        }

        RefreshInListGrid(_InList);
        // The user-field column takes the selected entry's text as its header and is made visible.
        grdBadgeHolders.Columns[7].Header.Text = cmdUserField.SelectedItem.Text;
        grdBadgeHolders.Columns[7].Hidden = false;
    }
    #endregion

    #region chkAutoRefresh_SelectedIndexChanged
    /// <summary>
    /// Event handler for chkAutoRefresh_SelectedIndexChanged event.
    /// Starts or Stops the gridview auto refresh behavior.
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">EventArgs</param>
    protected void chkAutoRefresh_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Starts or stops the 10-second timer set up in Page_Load.
        if (chkAutoRefresh.Checked) Timer1.Enabled = true;
        else Timer1.Enabled = false;
    }
    #endregion

    #region Timer1_Tick
    /// <summary>
    /// Event handler for Timer1_Tick event.
    /// Occurs for every tick of gridview refresh timer
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">EventArgs</param>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        // The timer is stopped while the data reloads, so a tick cannot fire during the query, and
        // is started again afterwards.
        Timer1.Enabled = false;
        GetInListData();
        Timer1.Enabled = true;
    }
    #endregion

    #region SetShowInlistGridColumn()
    /// <summary>
    /// Makes the APB area, APB in and TA in columns visible again. Each filter option calls this
    /// first and then hides only its own columns, so no column stays hidden from an earlier option.
    /// </summary>
    private void SetShowInlistGridColumn()
    {
        ControlDataField actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBArea");
        if (actualField != null) actualField.Hidden = false;
        actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBIn");
        if (actualField != null) actualField.Hidden = false;
        actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("TAIn");
        if (actualField != null) actualField.Hidden = false;
    }
    #endregion

    #region radioFilter_OnCheckedChanged
    /// <summary>
    /// Event handler for radioFilter_OnCheckedChanged.
    /// Filter the recorsds based on selected filtering options
    /// </summary>
    /// <param name="sender">sender control</param>
    /// <param name="e">EvenArgs</param>
    protected void radioFilter_OnCheckedChanged(object sender, EventArgs e)
    {
        try
        {
            ControlDataField actualField = null;

            // Filter modes: 0 shows all columns, 1 (TA only) hides APBArea and APBIn, 2 (APB areas
            // only) hides TAIn and APBIn, 3 (APB only) hides TAIn and APBArea, and 4 (no TA) hides
            // TAIn.
            if (rdoShowAll.Checked)
            {
                _filter = 0;
                SetShowInlistGridColumn();
            }
            else if (rdoShowTAOnly.Checked)
            {
                _filter = 1;
                SetShowInlistGridColumn();
                actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBArea");
                if (actualField != null) actualField.Hidden = true;
                actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBIn");
                if (actualField != null) actualField.Hidden = true;
            }
            else if (rdoShowAPBAreasOnly.Checked)
            {
                _filter = 2;
                SetShowInlistGridColumn();
                actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("TAIn");
                if (actualField != null) actualField.Hidden = true;
                actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBIn");
                if (actualField != null) actualField.Hidden = true;
            }
            else if (rdoShowAPBOnly.Checked)
            {
                _filter = 3;
                SetShowInlistGridColumn();
                actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("TAIn");
                if (actualField != null) actualField.Hidden = true;
                actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("APBArea");
                if (actualField != null) actualField.Hidden = true;
            }
            else if (rdoDoNotShowTA.Checked)
            {
                _filter = 4;
                SetShowInlistGridColumn();
                actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("TAIn");
                if (actualField != null) actualField.Hidden = true;
            }

            // Returns to the first page, since the filtered result may have fewer pages than the
            // current page index.
            grdBadgeHolders.Behaviors.Paging.PageIndex = 0;
            // Saved before GetInListData, which reads the mode back from ViewState for the query.
            this.ViewState["FILTER"] = _filter;
            GetInListData();
            DataTable dt = Session[InList] as DataTable;
            RefreshInListGrid(dt);
        }
        catch (Exception ex) { ShowMessage(ex.Message, asyncPanel); }
    }
    #endregion

    #region cboTimeFormat_SelectedIndexChanged
    /// <summary>
    /// Event handler for cboTimeFormat_SelectedIndexChanged event.
    /// Set the UTC data for in list grid gridview.
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">DropDownSelectionChangedEventArgs</param>
    protected void cboTimeFormat_SelectedIndexChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        // Only converts the times of the table already in Session; it does not query again.
        DataTable dt = Session[InList] as DataTable;
        DoSetTimeFormat(dt, Convert.ToInt32(cboTimeFormat.SelectedValue));
        RefreshInListGrid(dt);
    }

    /// <summary>
    /// Set output time for in list data
    /// </summary>
    /// <param name="dt">In List data table</param>
    /// <param name="nTimeFormat">Selected Time format</param>
    private void DoSetTimeFormat(DataTable dt, int nTimeFormat)
    {
        // A null or empty table is skipped.
        if (dt == null || dt.Rows.Count <= 0) return;
        foreach (DataRow row in dt.Rows) SetTimeFormat(row, nTimeFormat);
    }

    /// <summary>
    /// Set corresponding output time for one data row
    /// </summary>
    /// <param name="dr">One single in list data row</param>
    /// <param name="nTimeFormat">Selected Time format</param>
    private void SetTimeFormat(DataRow dr, int nTimeFormat)
    {
        // A null UTCOffset counts as 0 minutes. Each case rebuilds Time from UTCTime, so switching
        // formats back and forth never stacks offsets.
        int offSet = dr["UTCOffset"] != DBNull.Value ? Convert.ToInt32(dr["UTCOffset"]) : 0;
        DateTime UTCTime = Convert.ToDateTime(dr["UTCTime"]);

        ControlDataField actualField = null;
        // Cases: 0 adds the controller's user-location offset, 1 adds the row's own offset and
        // shows the UTCOffset column, and 2 keeps UTC. For example, 10:00 UTC with an offset of
        // -300 gives 05:00 under case 1. Any other value leaves Time unchanged.
        switch (nTimeFormat)
        {
            case 0: //As Per User Location
                dr["Time"] = UTCTime.AddMinutes((double)_ReportController.GetUTCOffset);
                actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("UTCOffset");
                if (actualField != null)
                    actualField.Hidden = true;
                break;
            case 1: //UTC as per event location
                dr["Time"] = UTCTime.AddMinutes((double)offSet);
                actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("UTCOffset");
                if (actualField != null)
                    actualField.Hidden = false;
                break;
            case 2: //UTC
                dr["Time"] = UTCTime;
                actualField = ((FieldCollection)grdBadgeHolders.Columns).FromKey("UTCOffset");
                if (actualField != null)
                    actualField.Hidden = true;
                break;
            default: break;
        }
    }
    #endregion

    #region ddlPartition_SelectedIndexChanged
    /// <summary>
    /// A new partition means a new query, and the grid is then rebound from the refreshed Session
    /// table.
    /// </summary>
    protected void ddlPartition_SelectedIndexChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        GetInListData();
        DataTable dt = Session[InList] as DataTable;
        RefreshInListGrid(dt);
    }
    #endregion
    

    #region LinkPreview_Click
    /// <summary>
    /// Event handler for LinkPreview_Click event.
    /// creates preview report tab from in list data after "Preview Report" is clicked.
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">EventArgs</param>
    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        // A preview needs a selected partition.
        if (ddlPartition.SelectedItem == null)
        {
            ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
            return;
        }
        int i = 0;
        // Counts the enabled tabs, the configuration tab included, before adding a new one. With
        // the configuration tab and eight previews the count is 9, which is over 8, so the new
        // preview is refused.
        for (int j = 0; j < UltraWebTab1.Tabs.Count; j++) if (UltraWebTab1.Tabs[j].Enabled) i++;
        if (i > 8) { ShowMessage("More than 8 report is not allowed", asyncPanel); return; }
        _sreportTitle = "";
        if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
            _sreportTitle = tbReportTitle.Text;
        _bShowReportStructure = chkReportStructure.Checked;

        // The Session table is copied, so sorting and string conversion for the report do not
        // change the grid's data.
        DataTable dataTable = Session[InList] as DataTable;
        DataView inListView = dataTable.Copy().DefaultView;
        inListView.Sort = "Name ASC";
        DataSet dataSet = new DataSet();
        dataSet.Tables.Add(PrepairedData(inListView.ToTable()));
        // Stops when IsDataExist reports that the prepared set has no data.
        if (!IsDataExist(dataSet, asyncPanel)) return;

        // APBIn and TAIn values are translated only in the report copy.
        LanguageLoader.TranslateTable(dataSet.Tables[0], "String", "APBIn");
        LanguageLoader.TranslateTable(dataSet.Tables[0], "String", "TAIn");

        rp = new ReportParameter();
        this.rp.ReportData = dataSet;
        this.rp.UserField = cmdUserField.SelectedItemIndex;
        this.rp.ReportTitle = _sreportTitle;
        // The report is told to show offsets only when time format 1 (event location) is selected.
        this.rp.UTCOffset = Convert.ToInt32(cboTimeFormat.SelectedValue) == 1;

        // A new GUID in the Session key keeps each preview's parameters apart, so several previews
        // can be open at once.
        Guid Id = Guid.NewGuid();
        string name = "ReportDocument" + Id.ToString();

        this.rp.ReportDllName = "CardAccess.Reports";
        // The general template is used when the checkbox is checked, otherwise the standard
        // in-list template.
        this.rp.ReportTemplateName = chkInListGeneralReport.Checked ? "CardAccess.Reports.InList.CrystalTemplate.InListGeneralReport" : "CardAccess.Reports.InList.CrystalTemplate.InListReport";

        this.rp.ReportName = ReportName.InList;
        
        this.rp.ShowReportStructure = chkReportStructure.Checked;
        // The print time on the report uses the 24-hour or 12-hour report format, following the
        // same checkbox as the grid.
        this.rp.PrintDateTime = chk24HourTimeFormat.Checked ?
          DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) :
          DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
        this.rp.chkFilterVal = chkInListGeneralReport.Checked;
        Session[name] = rp;

        ContentTabItem newTab = new ContentTabItem();
        // The key is built from TabCount and embedded in the tab's close button, so the closeTab
        // script can find this tab by key.
        newTab.Key = "key" + TabCount;
        newTab.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + newTab.Key + "&quot;)' ontouchend='closeTab(&quot;" + newTab.Key + "&quot;)'>X</button>";
        UltraWebTab1.Tabs.Add(newTab);
        // The viewer tab receives the Session key of the stored ReportParameter in its query
        // string.
        newTab.ContentUrl = "ReportViewer.aspx?Name=" + name;
        newTab.CssClass = "iPadScroll";
        // Selects the new tab, then advances TabCount for the next preview.
        UltraWebTab1.SelectedIndex = TabCount;
        TabCount = TabCount + 1;
    }
    #endregion

    #region lnkRefresh_Click
    /// <summary>
    /// Event handler for lnkRefresh_Click event
    /// Refreshes the report.
    /// </summary>
    /// <param name="sender">sender control</param>
    /// <param name="e">Event Args</param>
    protected void lnkRefresh_Click(object sender, System.EventArgs e)
    {
        // Requeries with the current selections and then reapplies the user-field column.
        GetInListData();
        cmdUserField_SelectedIndexChanged(sender, null);
    }
    #endregion

    #endregion

    #region <<-   METHODS   ->>

    #region PrepairedData
    /// <summary>
    /// Prepare data for report
    /// </summary>
    /// <param name="dataSet">Input</param>
    /// <returns>Outbut DataTable</returns>
    private DataTable PrepairedData(DataTable dataSet)
    {
        // Builds the report table. Every column is text except UTCOffset, which is an integer.
        DataTable data = new DataTable("InList");
        data.Columns.Add("Name", typeof(string));
        data.Columns.Add("Reader", typeof(string));
        data.Columns.Add("Time", typeof(string));
        data.Columns.Add("APBArea", typeof(string));
        data.Columns.Add("APBIn", typeof(string));
        data.Columns.Add("TAIn", typeof(string));
        data.Columns.Add("UTCOffset", typeof(int));
        data.Columns.Add("UserField", typeof(string));
        DataRow dr = null;

        foreach (DataRow drw in dataSet.Rows)
        {
            dr = data.NewRow();
            dr["Name"] = drw["Name"].ToString();
            dr["Reader"] = drw["Reader"].ToString();

            // Time must hold a DateTime. It is turned into text with the same 12-hour or 24-hour
            // format as the grid, so the report matches what is on screen.
            if (chk24HourTimeFormat.Checked)
                dr["Time"] = ((DateTime)drw["Time"]).ToString(formatStringFor24Hours);
            else
                dr["Time"] = ((DateTime)drw["Time"]).ToString(formatStringFor12Hours);

            dr["APBArea"] = drw["APBArea"].ToString();
            dr["APBIn"] = drw["APBIn"].ToString();
            // TAIn, UTCOffset and UserField are copied as their raw values rather than through
            // ToString.
            dr["TAIn"] = drw["TAIn"];
            dr["UTCOffset"] = drw["UTCOffset"];
            dr["UserField"] = drw["UserField"];
            data.Rows.Add(dr);
        }
        return data;
    }
    #endregion

    #region LoadInListDataForFiltering()
    /// <summary>
    /// loads the data for reader filtering
    /// </summary>
    private void LoadInListDataForFiltering()
    {
        // Reads the table that GetInListData last stored. When nothing has been stored yet, the
        // grid is not rebound and the total shows 0.
        DataTable inListFilterDT = Session["InListData"] as DataTable;
        
        SetGridDataSource(inListFilterDT);

        if (chk24HourTimeFormat.Checked)
            ((FormattedGridField)grdBadgeHolders.Columns[5]).DataFormatString = "{0:" + formatStringFor24Hours + "}";
        else
            ((FormattedGridField)grdBadgeHolders.Columns[5]).DataFormatString = "{0:" + formatStringFor12Hours + "}";

        // The total counts every row in the stored table.
        lblTotalBadgeHolders.Text = LanguageLoader.GetText("Report_Inlist_Total_Badge_Holders") + ": " + (inListFilterDT != null ? inListFilterDT.Rows.Count : 0).ToString();
    }
    #endregion

    #region SetGridDataSource(DataTable gridDataSource)
    /// <summary>
    /// Sets the grid data source for grdBadgeHolders
    /// </summary>
    /// <param name="inListDT">Data to set as grdbadgeholders grid's data source</param>
    private void SetGridDataSource(DataTable inListDT)
    {
        // A null source leaves the grid's current binding in place.
        if (inListDT != null)
        {
            grdBadgeHolders.DataSource = inListDT;
            grdBadgeHolders.DataBind();
        }
    }
    #endregion

    #region SecreenName
    /// <summary>
    /// SecreenName
    /// </summary>
    private static string SecreenName
    {
        // Screen key under which FieldSecurity registers this page's controls.
        get
        {
            return "Report Inlist";
        }
    }
    #endregion

    #region SetSecurityKeys()
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        // Each control is registered under a label within the screen key. cboFilter and Panel2
        // share "Select Filter", and Panel4 and cmdUserField share "User Field".
        fieldSecurity.SetSecurityKey(grdBadgeHolders, "Badge Holders in Facility");
        fieldSecurity.SetSecurityKey(cboFilter, "Select Filter");
        fieldSecurity.SetSecurityKey(Panel2, "Select Filter");
        fieldSecurity.SetSecurityKey(Panel4, "User Field");
        fieldSecurity.SetSecurityKey(cmdUserField, "User Field");
        fieldSecurity.SetSecurityKey(chkAutoRefresh, "Auto Refresh");
        fieldSecurity.SetSecurityKey(gboReportCriteria, "Report Criteria");

        // Saved in ViewState for Page_Load to read back and apply.
        this.ViewState["fieldSecurity"] = fieldSecurity;
    }
    #endregion

    #endregion
    #region Targeted replacements
    /// <summary>
    /// Control fields that the page binds to the markup elements with matching IDs.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hfUTCOffset;
    protected global::System.Web.UI.WebControls.Label lblTableHeader;
    protected global::System.Web.UI.WebControls.LinkButton lnkPreview;
    protected global::System.Web.UI.Timer Timer1;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboFilter;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cmdUserField;
    protected global::System.Web.UI.WebControls.Panel Panel4;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTimeFormat;
    protected global::System.Web.UI.WebControls.Panel Panel3;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown ddlPartition;
    protected global::System.Web.UI.WebControls.Panel pnlPartition;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gboSelectFilter;
    protected global::System.Web.UI.WebControls.RadioButton rdoShowAll;
    protected global::System.Web.UI.WebControls.RadioButton rdoShowAPBAreasOnly;
    protected global::System.Web.UI.WebControls.RadioButton rdoShowAPBOnly;
    protected global::System.Web.UI.WebControls.RadioButton rdoShowTAOnly;
    protected global::System.Web.UI.WebControls.RadioButton rdoDoNotShowTA;
    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid grdBadgeHolders;
    protected global::System.Web.UI.WebControls.Label lblTotalBadgeHolders;
    protected global::System.Web.UI.WebControls.CheckBox chkAutoRefresh;
    protected global::System.Web.UI.WebControls.Label lblReportTitle;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor tbReportTitle;
    protected global::System.Web.UI.WebControls.CheckBox chkReportStructure;
    protected global::System.Web.UI.WebControls.CheckBox chkInListGeneralReport;
    protected global::System.Web.UI.WebControls.CheckBox chk24HourTimeFormat;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gboReportCriteria;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divConfiguration;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab UltraWebTab1;
    protected global::System.Web.UI.UpdatePanel asyncPanel;
    #endregion
}
