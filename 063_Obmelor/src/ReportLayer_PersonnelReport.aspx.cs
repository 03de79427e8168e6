/*
 * Builds an ad hoc personnel report page: the user picks up to eight output columns, composes a
 * filter from field, condition and value lines joined by AND, OR and NOT connectives, and previews
 * the result in a new report tab. On the first request SetupData loads the column metadata,
 * registers the filterable fields in a BusinessLayerClass, binds the pickers and stores the data
 * sets and column tables in session. Postbacks restore that state from session, because page
 * instance fields start over on every request. LinkPreview_Click assembles the SQL through
 * CreateSelectQueryAndParameters, runs it, adds an access-group detail table and hands a
 * ReportParameter to ReportViewer.aspx through a session key.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Infragistics.WebUI.WebDataInput;
using System.Globalization;
using System.Text;
using System.Web.Profile;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Reports;
using Telratix.Common;
using System.Text.RegularExpressions;
using VelriRex.Messaging.Common;
using VelriRex.Reports.Controllers;
using System.Collections.Generic;

public partial class ReportLayer_PersonnelReport : BasePage, IRequiresSessionState
{
    private string[] previewTabs = new string[] {"tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4", "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8" };
    /// <summary>
    /// Operator text indexed by the condition constants below. The condition combo stores the index
    /// as its value, and btnAccept_Click reads the operator back with it, so the order of this
    /// array and the constants must match.
    /// </summary>
    private string[] conditionArray = new string[] { "=", ">=", "<", ">", "<=", "<>", "LIKE" };
    /// <summary>
    /// Type tested by ValueAutoCorrector, ValueValidator and TurnLogOperations. It starts as
    /// DbType.String; the locals named dbType in SetupData and SetupQuery shadow this field and do
    /// not change it.
    /// </summary>
    private DbType dbType = DbType.String;
    /// <summary>
    /// List value of the access-groups entry in the column pickers. It is kept out of the outer
    /// select list, and its presence among the chosen columns sets ReportParameter.AgExists.
    /// </summary>
    private const string ACCESS_GROUPS = "AG_999";

    /// <summary>
    /// Positions in conditionArray and also the ValueMember of each condition row; choosing
    /// '&lt;&gt;' stores 5.
    /// </summary>
    private const int cEqual = 0;
    private const int cGreaterEqual = 1;
    private const int cLess = 2;
    private const int cGreater = 3;
    private const int cLessEqual = 4;
    private const int cNotEqual = 5;
    private const int cLike = 6;

    /// <summary>
    /// Working state rebuilt on each request. SetupData fills it on the first load, and SetupQuery
    /// reloads personeelData and pBusinessLayerClass from session before a preview, since these
    /// fields do not survive a postback.
    /// </summary>
    private DataSet personeelData;
    private StringBuilder columnSelect;
    private StringBuilder tableSQL;
    /// <summary>
    /// Per-query copies of the column list and join template that makeUserDefinedQuery appends
    /// user-field columns and joins to, so the base builders stay unchanged.
    /// </summary>
    private StringBuilder columnSelectTemp;
    private StringBuilder tableSQLTemp;
    private ReportController _ReportController;
    private DataTable columnList1;
    private DataTable columnList2;
    /// <summary>
    /// Number of access-group slots per badge, read from the SystemSettings table by
    /// pushAccessGroupList.
    /// </summary>
    private int TotalAGPerBadge;
    private BusinessLayerClass pBusinessLayerClass;
    private ReportParameter rp;
    private string sTrue;
    private string sFalse;
    private string sEnter;
    private string sText;
    private string sANumber;
    private string sALogical;
    private string sADate;
    /// <summary>
    /// Lookup tables bound to the condition and field combos; they start null on every request and
    /// are rebuilt before binding.
    /// </summary>
    private DataTable conditionTable;
    private FieldCollection fieldColl;
    private DataTable fieldTable;
    private string mainTableName;

    /// <summary>
    /// Count kept in ViewState so it survives postbacks. It reads 1 before anything is stored, and
    /// LinkPreview_Click uses it to name and select each new preview tab, then increments it.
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


    protected void Page_Load(object sender, EventArgs e)
    {
        

        // Only the first request loads data and binds the controls; postbacks keep control state
        // and rely on the session entries written by SetupData.
        if (!IsPostBack)
        {


            DoComboEditor(ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;

            bool partitionFound;
            // partitionFound reports whether a preselection applies; only when it is true is the
            // combo set to AdminPartitionId, otherwise it keeps its default item.
            DoComboEditor(ReportController.GetPartitionData(out partitionFound, 8), "DisplayMember", "ValueMember", ddlPartition);
            if (partitionFound)
            {
                ddlPartition.SelectedValue = AdminPartitionId.ToString();
            }
            SetLanguageResource();
            SetupData();
            // With the filter list still empty, these leave only None and Not selectable and
            // disable the Delete and Clear All buttons.
            SetupRadioButtons();
            ButtonEnableDisable();
        }
    }

    protected void LinkPreview_Click(object sender, EventArgs e)
    {
        // _ReportController is null on every postback because page fields do not persist, so this
        // branch runs each time and SetupQuery restores the field metadata and inner column list
        // from session before the SQL is built.
        if (_ReportController == null)
        {
            _ReportController = new ReportController();
            SetupQuery();
        }

        // At least one output column is required; CreateSelectQueryAndParameters relies on this
        // when it trims the last two characters of its ORDER BY list.
        if (lstFinalColumnList.Items.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText("String_SelectFieldReport"));
            return;
        }

        // The returned text still holds the {2} placeholder of the partition subquery, which
        // String.Format fills below; braces typed into the filter were doubled so they survive
        // that call.
        string sql = CreateSelectQueryAndParameters();
        int maxAg = ClientData.MaxAccessGroups();

        if (!string.IsNullOrEmpty(sql))
        {
            // Adds each access-group slot column plus the badge and facility ids, inserted before
            // the first lowercase 'from'. For maxAg = 2 the inserted text is ', accessgroup1,
            // accessgroup2,[Badge] AS BadgeId, [Facility] AS FacilityId '. MakeAccessGroupsTable
            // reads these columns back by name.
            string addString = string.Empty;
            for (int i = 1; i <= maxAg; i++)
                addString += ", accessgroup" + i;
            addString += ",[Badge] AS BadgeId, [Facility] AS FacilityId ";
            int tableSqlPos = sql.IndexOf("from");
            sql = sql.Insert(tableSqlPos, addString);
        }



        DataSet finalData;
        try
        {
            // The time format is set on the controller before the query runs; the UTCOffset
            // property used just below reads the same combo.
            _ReportController.TimeFormatType = int.Parse(ddlTimeFormat.SelectedValue);
            int languageId = ClientData.GetCultureNumberForSQLServer(ClientData.CurrentOperator.OperatorId);
            // Placeholder {0} receives the offset and {1} the SQL Server language number of the
            // operator. {2} receives the operator id when the empty-GUID entry, meaning all of
            // that operator's partitions, is selected, and otherwise the chosen partition GUID.
            sql = String.Format(sql, UTCOffset, languageId,
                ddlPartition.SelectedValue.Equals(Guid.Empty.ToString(), StringComparison.OrdinalIgnoreCase)
                    ? ClientData.CurrentOperator.OperatorId
                    : Guid.Parse(ddlPartition.SelectedValue));
            finalData = _ReportController.GetQueryResult(sql);
            MakeAccessGroupsTable(finalData, maxAg);

        }
        catch (Exception x)
        {
            // Formatting, query and access-group errors all end here: the message is shown in the
            // async panel and no tab is added.
            ShowMessage(x.Message, asyncPanel);
            return;
        }

        // Only when IsDataExist returns true is a report parameter stored in session and a tab
        // opened.
        if (IsDataExist(finalData, asyncPanel))
        {

            rp = new ReportParameter();
            // The date columns appear in the result only when chosen as output columns, so the
            // schema is checked once here instead of for every row.
            bool testDate1 = finalData.Tables[0].Columns.Contains("ActvDate");
            bool testDate2 = finalData.Tables[0].Columns.Contains("ExprDate");
            bool testDate3 = finalData.Tables[0].Columns.Contains("HireDate");
            bool testDate4 = finalData.Tables[0].Columns.Contains("LastUpdated");
            foreach (DataRow dr in finalData.Tables[0].Rows)
            {
                if (testDate1) FormatDateTimeExt(dr, "ActvDate");
                if (testDate2) FormatDateTimeExt(dr, "ExprDate");
                if (testDate3) FormatDateTimeExt(dr, "HireDate");
                if (testDate4) FormatDateTimeExt(dr, "LastUpdated");

            }
            bool agExists = false;
            if (lstFinalColumnList.Items.Count > 0)
            {
                var li = lstFinalColumnList.Items.FindByValue(ACCESS_GROUPS);
                agExists = li != null;
            }


            rp.ReportData = finalData;
            rp.ReportTitle = txtRptTitle.Text;
            rp.ReportDllName = "VelriRex.Reports";
            rp.ReportTemplateName = "VelriRex.Reports.Personnel.CrystalTemplate.PersonnelReport";
            rp.ReportName = ReportName.Personnel;
            rp.ShowReportStructure = false;
            rp.TimeFormat = _ReportController.TimeFormatType;
            rp.listCollection = lstFinalColumnList.Items;
            // getSql receives the filter text built from lbFilter, read at this moment, before
            // user-field names in it are bracketed.
            rp.getSql = this.GetSql;
            rp.chkFilterVal = chkFilter.Checked;
            rp.chkPhotoVal = chkPhoto.Checked;
            // A fresh GUID makes each preview's session key unique, so several preview tabs can
            // hold different reports at once; ReportViewer.aspx receives the key in its Name query
            // parameter.
            Guid guid = Guid.NewGuid();
            string reportDocumentKey = ("ReportDocument" + guid.ToString());


            rp.PrintDateTime = _ReportController.Is24HourTimeFormat
                                   ? DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND)
                                   : DateTime.Now.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
            rp.TimeFormat = _ReportController.TimeFormatType;
            rp.AgExists = agExists;
            Session[reportDocumentKey] = rp;


            Infragistics.Web.UI.LayoutControls.ContentTabItem contentTabItem1 = new Infragistics.Web.UI.LayoutControls.ContentTabItem();
            // The tab key, 'key' plus TabCount, is passed to the client closeTab function by both
            // the click and the touchend handler of the X button.
            contentTabItem1.Key = "key" + TabCount;
            contentTabItem1.Text = LanguageLoader.GetText("Report_Preview") + @"<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + contentTabItem1.Key + @"&quot;)' ontouchend='closeTab(&quot;" + contentTabItem1.Key + @"&quot;)'>X</button>";

            UltraWebTab1.Tabs.Add(contentTabItem1);

            contentTabItem1.ContentUrl = "ReportViewer.aspx?Name=" + reportDocumentKey;
            contentTabItem1.CssClass = "iPadScroll";
            // The new tab is selected by index TabCount before the count is incremented for the
            // next preview.
            UltraWebTab1.SelectedIndex = TabCount;
            TabCount++;
        }
    }

    /// <summary>
    /// Adds a second table, AccessGroupList, holding one row per result row and access-group slot;
    /// with 3 result rows and maxAg = 4 it adds 12 rows. The APBArea column is translated first,
    /// and nothing is done when the data set has no data.
    /// </summary>
    private void MakeAccessGroupsTable(DataSet finalData, int maxAg)
    {
        if (MiscUtils.GotData(finalData))
        {
            LanguageLoader.TranslateTable(finalData.Tables[0], "SystemSettingsView", "APBArea");
            DataSet dsAg = ClientData.GetResultSet("AccessGroupList");

            DataTable dtAg = new DataTable("AccessGroupList");
            DataColumn dc = new DataColumn("FacilityId", typeof(string));
            dtAg.Columns.Add(dc);
            dc = new DataColumn("BadgeIdStr", typeof(string));
            dtAg.Columns.Add(dc);
            dc = new DataColumn("AgNo", typeof(int));
            dtAg.Columns.Add(dc);
            dc = new DataColumn("AccessGroupId", typeof(int));
            dtAg.Columns.Add(dc);
            dc = new DataColumn("AgName", typeof(string));
            dtAg.Columns.Add(dc);

            foreach (DataRow dr in finalData.Tables[0].Rows)
            {
                for (int i = 1; i <= maxAg; i++)
                {
                    string colName = string.Format("accessgroup{0}", i);
                    DataRow newRow = dtAg.NewRow();

                    newRow["FacilityId"] = MiscUtils.CheckNull("FacilityId", dr);
                    newRow["BadgeIdStr"] = MiscUtils.CheckNull("BadgeId", dr);
                    int ag = MiscUtils.CheckIntNull(colName, dr);
                    newRow["AgNo"] = ag;
                    newRow["AccessGroupId"] = i;
                    // A slot value of 0 gets the localized no-access text; any other number gets
                    // the name found in the AccessGroupList result set, or an empty string if none
                    // matches.
                    newRow["AgName"] = (ag == 0 ? LanguageLoader.GetText("String_No_Access") : GetAgName(dsAg, ag));
                    dtAg.Rows.Add(newRow);
                }
            
            }

            finalData.Tables.Add(dtAg);
        }
    }


    /// <summary>
    /// Returns the DisplayMember of the first row whose ValueMember equals agNo; an unknown number
    /// or an empty lookup set yields an empty string.
    /// </summary>
    private string GetAgName(DataSet dsAg, int agNo)
    {
        string agName = string.Empty;
        if (MiscUtils.GotData(dsAg))
        {
            DataRow[] rows = dsAg.Tables[0].Select("ValueMember = " + agNo);
            if (rows != null && rows.Length > 0)
                agName = MiscUtils.CheckNull("DisplayMember", rows[0]);
        }

        return agName;
    }


    /// <summary>
    /// Returns the offset from MiscUtils only when the time format combo value is 0; every other
    /// format passes 0 as placeholder {0} of the query.
    /// </summary>
    private int UTCOffset
    {
        get
        {
            if (Convert.ToInt32(ddlTimeFormat.SelectedValue) != 0)
                return 0;

            return MiscUtils.GetUTCOffset;
        }
    }


    /// <summary>
    /// Moves the selected column from the available list to the chosen list, up to eight chosen
    /// columns. The session tables columnList1 and columnList2 are kept row for row in the same
    /// order as the two list boxes, so the selected index addresses the matching DataRow; the row
    /// goes to the end of columnList2 just as the item goes to the end of lstFinalColumnList.
    /// </summary>
    protected void btnAdd_Click(object sender, ButtonEventArgs e)
    {
        if (lstFirstColumnList.SelectedIndex >= 0 && lstFinalColumnList.Items.Count < 8)
        {
            if (Session["columnList1"] != null)
            {
                columnList1 = (DataTable)Session["columnList1"];
                if (Session["columnList2"] != null)
                {
                    columnList2 = (DataTable)Session["columnList2"];
                    columnList2.Rows.Add(columnList1.Rows[lstFirstColumnList.SelectedIndex].ItemArray);
                }

                // Delete followed by AcceptChanges removes the row at once, so later row indexes
                // shift exactly as the list indexes do after Remove.
                columnList1.Rows[lstFirstColumnList.SelectedIndex].Delete();

                columnList1.AcceptChanges();
            }

            // Selection is cleared before the move so the receiving list does not end up with this
            // item selected alongside its own selection, which single-selection list boxes reject
            // when rendering.
            ListItem li = lstFirstColumnList.SelectedItem;
            li.Selected = false;
            lstFinalColumnList.Items.Add(li);
            lstFirstColumnList.Items.Remove(li);
            lstFirstColumnList.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Reverses btnAdd_Click: the selected chosen column goes back to the end of both columnList1
    /// and lstFirstColumnList, so the available list loses its sorted order but table and list stay
    /// aligned by index.
    /// </summary>
    protected void btnRemove_Click(object sender, ButtonEventArgs e)
    {
        if (lstFinalColumnList.SelectedIndex >= 0)
        {
            ListItem li = lstFinalColumnList.SelectedItem;

            if (Session["columnList1"] != null)
            {
                columnList1 = (DataTable)Session["columnList1"];
                if (Session["columnList2"] != null)
                {
                    columnList2 = (DataTable)Session["columnList2"];

                    // The row is copied back before it is deleted, because the copy needs the row
                    // still at the selected index.
                    columnList1.Rows.Add(columnList2.Rows[lstFinalColumnList.SelectedIndex].ItemArray);

                    columnList2.Rows[lstFinalColumnList.SelectedIndex].Delete();
                    columnList2.AcceptChanges();
                }
            }

            li.Selected = false;
            lstFirstColumnList.Items.Add(li);
            lstFinalColumnList.Items.Remove(li);
            if (lstFinalColumnList.Items.Count > 0)
                lstFinalColumnList.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Sets control captions and the prompt fragments that cboField_ValueChanged combines; sTrue
    /// and sFalse are the localized words btnAccept_Click accepts alongside TRUE and FALSE.
    /// </summary>
    private void SetLanguageResource()
    {
        lblTableHeader.Text = LanguageLoader.GetText("String_PersonnelReport");
        sEnter = LanguageLoader.GetText("SearchCriteriaView_Enter");
        sText = LanguageLoader.GetText("SearchCriteriaView_Text");
        sANumber = LanguageLoader.GetText("SearchCriteriaView_ANumber");
        sALogical = LanguageLoader.GetText("SearchCriteriaView_ALogical");
        sADate = LanguageLoader.GetText("SearchCriteriaView_ADate");
        sTrue = LanguageLoader.GetText("SearchCriteriaView_True");
        sFalse = LanguageLoader.GetText("SearchCriteriaView_False");

        lblRptTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkPhoto.Text = LanguageLoader.GetText("Report_PrintBadgePhotos");
        chkFilter.Text = LanguageLoader.GetText("Report_ShowQueryOnReport");

        btnAccept.Text = LanguageLoader.GetText("String_Accept");
        btnDelete.Text = LanguageLoader.GetText("String_Toolbar_Delete");
        btnClearAll.Text = LanguageLoader.GetText("String_ClearAll");

        lblField.Text = LanguageLoader.GetText("String_Field");
        lblCondition.Text = LanguageLoader.GetText("String_Condition");
        lblValue.Text = LanguageLoader.GetText("String_Value");

        gbExpression.Text = LanguageLoader.GetText("SearchCriteriaView_Expression");
        gbConditions.Text = LanguageLoader.GetText("String_Conditions");
        rbNone.Text = LanguageLoader.GetText("String_None");
        rbNot.Text = LanguageLoader.GetText("SearchCriteriaView_Not");
        rbAnd.Text = LanguageLoader.GetText("String_AND");
        rbOr.Text = LanguageLoader.GetText("String_OR");
        rbAndNot.Text = LanguageLoader.GetText("String_ANDNOT");
        rbOrNot.Text = LanguageLoader.GetText("String_ORNOT");
        gbLogicalOperation.Text = LanguageLoader.GetText("String_LogicalOperation");
        LinkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
    }

    /// <summary>
    /// Returns a new join template on each read, with the [ColumnList] placeholder that
    /// CreateSelectQueryAndParameters replaces with the inner column list. Every join is a left
    /// join from Person, so persons without matching badge or related rows are kept; BadgePhoto
    /// rows are limited to ImageTypeID 0 and BadgeAccess rows to PointAccess = 1.
    /// </summary>
    private StringBuilder GetTableSQL
    {
        get
        {
            StringBuilder tableSQL = new StringBuilder();
            tableSQL
                .Append("select [ColumnList] ")
                .Append(    "from Person P ")
                .Append(        "left join Badge B on P.PersonID = B.PersonID ")
                .Append(        "left join (select * from BadgePhoto where ImageTypeID = 0) BP on BP.PersonID = B.PersonID ")
                .Append(        "left join DepartmentInfo DI on DI.DepartmentID = P.DeptID")
                .Append(        " left Join Person S on P.SupervisorID = S.PersonID")
                .Append(        " left join LocationInfo LI on LI.LocationID = P.LocationID")
                .Append(        " left join CompanyInfo CI on CI.CompanyID = P.CompanyID")
                .Append(        " left join APBAreas AA on AA.AreaNo = B.APBArea")
                .Append(        " left join MHoliday MH on MH.CalendarNo = B.HolidayCalendar")
                .Append(        " left join(select * from BadgeAccess where PointAccess = 1) PA on PA.Badge = B.Badge")
                .Append(        " LEFT JOIN ca_vw_BadgeAccessDetails BA ON BA.Badge = B.Badge AND BA.Facility = B.Facility")
                ;
            return tableSQL;
        }
    }

    /// <summary>
    /// Loads the report metadata and prepares what later requests reuse from session: the
    /// ColumnList tables behind the pickers, the lookup data, the personnel data set and the
    /// BusinessLayerClass holding the filterable fields. It ends by binding the condition and field
    /// combos through LoadLookups.
    /// </summary>
    private void SetupData()
    {
        if (_ReportController == null)
            _ReportController = new ReportController();
        pBusinessLayerClass = new BusinessLayerClass();
        pBusinessLayerClass.WriteData.MainTable = "Badge";


        try
        {
            // On failure the message is shown and none of the session entries below are written.
            personeelData = _ReportController.GetDataForPersonnelReport();
        }
        catch (Exception x)
        {
            ShowMessage(x.Message, asyncPanel);
            return;
        }


        // The value drop-downs in cboField_ValueChanged read their access group, company,
        // supervisor, location and department tables from this entry.
        Session["StaticDataSet"] = _ReportController.GetLookkupData("Badge");

        // Only rows flagged as report fields reach the pickers. The filter sits on the
        // DefaultView, so the ToTable copies below carry it, while loops over
        // Tables["ColumnList"].Rows still see every row.
        personeelData.Tables["ColumnList"].DefaultView.RowFilter = "ReportField = 'true'";
        // Lang_ColumnName is added to the source table before copying, so both picker tables carry
        // the column that holds translated names.
        if (personeelData.Tables["ColumnList"] != null)
            personeelData.Tables["ColumnList"].Columns.Add(new DataColumn("Lang_ColumnName", typeof(string)));
        DataTable dtBasic = personeelData.Tables["ColumnList"].DefaultView.ToTable();

        // columnList2 starts as an empty table with the same schema, matching the empty
        // chosen-columns list.
        columnList2 = dtBasic.Clone();
        Session["columnList2"] = columnList2;

        // Custom fields are merged only into the available-columns table; Merge adds their rows
        // and any columns the table lacks.
        DataSet customFields = ClientData.GetResultSet("getCustomField");
        if (MiscUtils.GotData(customFields))
            dtBasic.Merge(customFields.Tables[0]);

        DataView dvBasic = dtBasic.DefaultView;
        dvBasic.Sort = "DisplayName ASC";
        // Sorting by DisplayName fixes the row order that btnAdd_Click and btnRemove_Click rely on
        // to match list indexes.
        Session["columnList1"] = columnList1 = dvBasic.ToTable();


        if (personeelData.Tables["ColumnList"].Columns.Contains("Lang_ColumnName")
            && columnList1 != null
            && columnList1.Rows.Count > 0)
        {
            foreach (DataRow dr in columnList1.Rows)
            {
                string columnname = TranslateColumn(dr["ColumnName"].ToString());
                // The translated name falls back to DisplayName when no language key matches.
                dr["Lang_ColumnName"] = string.IsNullOrEmpty(columnname) ? dr["DisplayName"] : columnname;
            }
        }


        lstFirstColumnList.DataSource = columnList1;
        lstFirstColumnList.DataValueField = "ColumnName";
        lstFirstColumnList.DataTextField =
            personeelData.Tables["ColumnList"].Columns.Contains("Lang_ColumnName")
            ? "Lang_ColumnName"
            : "DisplayName";
        lstFirstColumnList.DataBind();
        lstFirstColumnList.SelectedIndex = 0;

        lstFinalColumnList.DataSource = columnList2.DefaultView;
        lstFinalColumnList.DataTextField =
            personeelData.Tables["ColumnList"].Columns.Contains("Lang_ColumnName")
            ? "Lang_ColumnName"
            : "DisplayName";
        lstFinalColumnList.DataValueField = "ColumnName";
        lstFinalColumnList.DataBind();

        // From here columnList1 and columnList2 are rebuilt from the unmerged, unsorted view for
        // field registration; the session copies and the bound lists keep the merged and sorted
        // tables.
        columnList1 = personeelData.Tables["ColumnList"].DefaultView.ToTable();
        columnList2 = columnList1.Clone();


        // Inner select list: ColumnCast when it has text, else ColumnName, for every ColumnList
        // row including those not flagged as report fields, followed by the badge image.
        columnSelect = new System.Text.StringBuilder();
        foreach (DataRow dr in personeelData.Tables["ColumnList"].Rows)
            columnSelect.Append(
            dr["ColumnCast"].ToString().Trim().Length > 0
            ? dr["ColumnCast"] + ", "
            : dr["ColumnName"] + ", ");
        columnSelect.Append("BP.BadgeImage");


        columnList1 = personeelData.Tables["ColumnList"].DefaultView.ToTable();
        columnList2 = columnList1.Clone();

        string tableSource = "Badge";
        // Registers each report column in the field collection. A value that fails to convert
        // leaves its default (-99 for min and max, 0 for length, String for type) because the
        // catch swallows the error, while assignments made before the failure stay.
        foreach (DataRow dr in columnList1.Rows)
        {
            bool dbNull = false;
            int min = -99;
            int max = -99;
            int length = 0;
            DbType dbType = DbType.String;
            bool show = false;
            try
            {
                // dbNull is true only when the 'null' cell holds the text 'false'.
                dbNull = dr["null"] != null && dr["null"].ToString() == "false";
                if (!dr.IsNull("min") && !String.IsNullOrEmpty(dr["min"].ToString())) min = Convert.ToInt32(dr["min"]);
                if (!dr.IsNull("max") && !String.IsNullOrEmpty(dr["max"].ToString())) max = Convert.ToInt32(dr["max"]);
                if (!dr.IsNull("length") && !String.IsNullOrEmpty(dr["length"].ToString())) length = Convert.ToInt32(dr["length"]);
                if (!dr.IsNull("type")) dbType = (DbType) Enum.Parse(typeof (DbType), dr["type"].ToString());
                else dbType = DbType.String;
            }
            catch (Exception)
            {
            }
            pBusinessLayerClass.WriteData.FieldList.AddField(dr["ColumnName"].ToString(), tableSource, dbType, dbNull, min, max, length, show, dr["DisplayName"].ToString(), true);
        }

        // User-defined fields and access-group slots are registered after the base columns, so
        // they follow them in the collection until SetupFieldList sorts it.
        pushUserDefinedColumns();
        pushAccessGroupList();


        // tableSQL gets a shorter join template than GetTableSQL; the preview query itself is
        // built from GetTableSQL.
        tableSQL = new StringBuilder();
        tableSQL
            .Append("select [ColumnList] ")
            .Append(    "from Person P ")
            .Append(        "left join Badge B on P.PersonID = B.PersonID ")
            .Append(        "left join (select * from BadgePhoto where ImageTypeID = 0) BP on BP.PersonID = B.PersonID ")
            .Append(        "left join DepartmentInfo DI on DI.DepartmentID = P.DeptID")
            .Append(        " left join(select * from BadgeAccess where PointAccess = 1) PA on PA.Badge = B.Badge");

        // SetupQuery, GetFieldType and cboField_ValueChanged restore these two entries on
        // postbacks.
        Session["personeelData"] = personeelData;
        Session["pBusinessLayerClass"] = pBusinessLayerClass;
        LoadLookups(pBusinessLayerClass);
    }

    /// <summary>
    /// Tries the language keys PersonnelView_, Badge_, String_, then String_ with spaces replaced
    /// by underscores, returning the first non-empty text or an empty string; for 'Hire Date' the
    /// last attempt is 'String_Hire_Date'.
    /// </summary>
    private string TranslateColumn(string ColumnName)
    {
        String result = String.Empty;
        result = LanguageLoader.GetText("PersonnelView_" + ColumnName);
        if (String.IsNullOrEmpty(result))
            result = LanguageLoader.GetText("Badge_" + ColumnName);
        if (String.IsNullOrEmpty(result))
            result = LanguageLoader.GetText("String_" + ColumnName);
        if (String.IsNullOrEmpty(result))
        {
            string cname = ColumnName.Replace(' ', '_');
            result = LanguageLoader.GetText("String_" + cname);
        }
        return result;
    }


    /// <summary>
    /// Restores per-request state before a preview: reloads the data set and business-layer object
    /// from session, rebuilds the inner column select list and registers the fields again.
    /// </summary>
    private void SetupQuery()
    {
        personeelData = (DataSet)Session["personeelData"];
        pBusinessLayerClass = (BusinessLayerClass)Session["pBusinessLayerClass"];
        columnList1 = personeelData.Tables["ColumnList"].DefaultView.ToTable();
        columnList2 = columnList1.Clone();

        columnSelect = new StringBuilder();

        foreach (DataRow dr in personeelData.Tables["ColumnList"].Rows)
            columnSelect.Append(dr["ColumnCast"].ToString().Trim().Length > 0 ? dr["ColumnCast"] + ", " : dr["ColumnName"] + ", ");

        columnSelect.Append("BP.BadgeImage");
        // B.UTCOffset gives the inner query the UTCOffset column that the outer select in
        // CreateSelectQueryAndParameters asks for by name.
        columnSelect.Append(", B.UTCOffset");
        columnList1 = personeelData.Tables["ColumnList"].DefaultView.ToTable();
        columnList2 = columnList1.Clone();
        string tableSource = "Badge";
        foreach (DataRow dr in columnList1.Rows)
        {
            bool dbNull = false; int min = -99; int max = -99; int length = 0; DbType dbType = DbType.String;
            bool show = false;
            // A DBNull type cell passes the null test here, makes Enum.Parse throw on the empty
            // text and so leaves dbType at String, the same outcome as the IsNull branch in
            // SetupData.
            dbNull = dr["null"] != null && dr["null"].ToString() == "false";
            try
            {
                if (!dr.IsNull("min") && !String.IsNullOrEmpty(dr["min"].ToString())) min = Convert.ToInt32(dr["min"]);
                if (!dr.IsNull("max") && !String.IsNullOrEmpty(dr["max"].ToString())) max = Convert.ToInt32(dr["max"]);
                if (!dr.IsNull("length") && !String.IsNullOrEmpty(dr["length"].ToString())) length = Convert.ToInt32(dr["length"]);
                if (dr["type"] != null) dbType = (DbType)Enum.Parse(typeof(DbType), dr["type"].ToString());
                else dbType = DbType.String;
            }
            catch (Exception) { }

            pBusinessLayerClass.WriteData.FieldList.AddField(dr["ColumnName"].ToString(), tableSource, dbType, dbNull, min, max, length, show, dr["DisplayName"].ToString(), true);
        }

        pushUserDefinedColumns();
        pushAccessGroupList();
        tableSQL = new StringBuilder();
        tableSQL
            .Append("select [ColumnList] ")
            .Append(    "from Person P ")
            .Append(        "left join Badge B on P.PersonID = B.PersonID ")
            .Append(        "left join (select * from BadgePhoto where ImageTypeID = 0) BP on BP.PersonID = B.PersonID ")
            .Append(        "left join DepartmentInfo DI on DI.DepartmentID = P.DeptID")
            .Append(        " left join(select * from BadgeAccess where PointAccess = 1) PA on PA.Badge = B.Badge");
    }

    /// <summary>
    /// Registers one string field per user-defined row, named by a CAST over alias UF1, UF2 and so
    /// on in row order, the same numbering makeUserDefinedQuery(ref) uses for its joins. Such a
    /// name has no ColumnList row, so GetWhereClause returns it unchanged as the filter expression
    /// and GetFieldType returns 0.
    /// </summary>
    private void pushUserDefinedColumns()
    {
        int i = 1;
        foreach (DataRow dr in personeelData.Tables["UserDefined"].Rows)
        {
            string fieldName = "CAST(UF" + i.ToString() + ".UserFieldValue AS VARCHAR(30))";
            pBusinessLayerClass.WriteData.FieldList.AddField(fieldName, "Badge", DbType.String, false, 0, 20, 50, false, dr["UserFieldName"].ToString(), true);
            i++;
        }
    }

    private void pushAccessGroupList()
    {
        // The slot count is the first column of the last SystemSettings row; with no rows it keeps
        // its earlier value, 0 on a fresh page.
        foreach (DataRow dr in personeelData.Tables["SystemSettings"].Rows)
            TotalAGPerBadge = Convert.ToInt32(dr[0].ToString());

        // Each slot adds three fields, the group, its activation date and its expiration date, so
        // 2 slots give 6 fields.
        for (int i = 1; i <= TotalAGPerBadge; i++)
        {
            pBusinessLayerClass.WriteData.FieldList.AddField("AccessGroup" + Convert.ToString(i), "Badge", DbType.String, false, 0, 20, 50, false, LanguageLoader.GetText("BatchModifyView_AccessGroup" + Convert.ToString(i)), true);
            pBusinessLayerClass.WriteData.FieldList.AddField("AccGrpActivationDate" + Convert.ToString(i), "Badge", DbType.DateTime, false, 0, 20, 50, false, LanguageLoader.GetText("BatchModifyView_AAccessGroup" + Convert.ToString(i) + "Date"), true);
            pBusinessLayerClass.WriteData.FieldList.AddField("AccGrpExpirationDate" + Convert.ToString(i), "Badge", DbType.DateTime, false, 0, 20, 50, false, LanguageLoader.GetText("BatchModifyView_XAccessGroup" + Convert.ToString(i) + "Date"), true);
        }
    }

    /// <summary>
    /// Adds a user field's column and join only when its name occurs in filterQuery; aliases are
    /// numbered from UF0 by row position, counting skipped rows too.
    /// </summary>
    private void makeUserDefinedQuery(string filterQuery)
    {
        if (personeelData.Tables["UserDefined"] == null) return;
        int i = 0;
        foreach (DataRow dr in personeelData.Tables["UserDefined"].Rows)
        {
            if (filterQuery.Contains(dr["UserFieldName"].ToString()))
            {
                columnSelectTemp.Append(", cast(UF" + Convert.ToString(i) + ".UserFieldValue as varchar(30)) as " + dr["UserFieldName"]);
                tableSQLTemp.Append(" left join (select UF.PersonID, UF.Badge, UF.Facility, UD.UserFieldName, UF.UserFieldValue from UserFields UF inner join UserFieldDef UD on UF.UserFieldID = UD.UserFieldID where UF.UserFieldID =  " + dr["UserFieldID"] + ") UF" + Convert.ToString(i) + " on UF" + Convert.ToString(i) + ".PersonID = B.PersonID and UF" + Convert.ToString(i) + ".Badge = B.Badge and UF" + Convert.ToString(i) + ".Facility = B.Facility ");
            }
            i++;
        }
    }

    /// <summary>
    /// Assembles the preview query from three nested templates. The outer select lists the chosen
    /// columns, UTCOffset and the badge image from [MainQuery], which limits persons to the
    /// selected partition and wraps [TableSQL], the join template with the filter as its WHERE,
    /// whose own select list is [ColumnList]. The replacements run outer to inner because each one
    /// inserts the next placeholder.
    /// </summary>
    private string CreateSelectQueryAndParameters()
    {
        // FIELD LIST
        StringBuilder s = new StringBuilder();
        s.Append("Select ");
        if (Session["columnList2"] != null)
        {
            columnList2 = (DataTable)Session["columnList2"];
            foreach (DataRow dr in columnList2.Rows)
            {
                string columnName = MiscUtils.CheckNull("ColumnName", dr);
                // The access-groups entry is not selected here; LinkPreview_Click adds the
                // accessgroupN columns instead.
                if (columnName != ACCESS_GROUPS)
                    s.Append(String.Format("[{0}]", columnName) + ", ");
            }

        }



        s = s.Append("UTCOffset, ");
        // Without the photo option the column is still produced, as null, so the result always has
        // a BadgeImage column.
        if (chkPhoto.Checked)
            s = s.Append("BadgeImage");
        else
            s = s.Append("null BadgeImage");


        // MAIN FILTER QUERY
        string tableName = string.Empty;
        // The empty-GUID entry selects every partition linked to the operator in placeholder {2};
        // any other value is a single partition id. Both subqueries yield caObjectID values
        // matched against PersonID.
        if (ddlPartition.SelectedValue.Equals(Guid.Empty.ToString(), StringComparison.OrdinalIgnoreCase))
            tableName = "(SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.PartitionID where OperatorID = '{2}')";
        else
            tableName = "(SELECT caObjectID FROM devicepartitions where PartitionId = '{2}')";

        string mainQuery = "select * from ([TableSQL]) P where 1=1 and P.PersonID in " + tableName;
       

        // GetSql is the concatenated filter text, e.g. " Dept = 'A' " followed by "AND ( Title
        // LIKE 'M%' ) ".
        string tableSQLMainQuery = GetSql;
        


        columnSelectTemp = new System.Text.StringBuilder();
        columnSelectTemp.Append(this.columnSelect);
        tableSQLTemp = new System.Text.StringBuilder();
        tableSQLTemp.Append(this.GetTableSQL);
        // Adds every user-defined column and join, whether or not the filter mentions it, and
        // brackets user field names inside the filter text.
        makeUserDefinedQuery(ref tableSQLMainQuery);
        // Braces are doubled because LinkPreview_Click passes the whole query through
        // String.Format; a filter value such as 'a{b' would otherwise break that call.
        if (tableSQLMainQuery.Trim().Length > 0)
        tableSQLTemp.Append(" where " + tableSQLMainQuery.Replace("{", "{{").Replace("}", "}}"));

        s.Append(" from ([MainQuery]) P");
        s.Replace("[MainQuery]", mainQuery);
        s.Replace("[TableSQL]", tableSQLTemp.ToString());
        s.Replace("[ColumnList]", columnSelectTemp.ToString());

        s.Append(" order by ");
        foreach (DataRow dr in columnList2.Rows)
        {
            // Type 1 columns sort as bigint, so 10 sorts after 9 instead of before it as text
            // would.
            if (MiscUtils.CheckIntNull("type", dr) == 1) s.Append(String.Format("cast([{0}] as bigint)", MiscUtils.CheckNull("ColumnName", dr)) + ", ");
            else s.Append(String.Format("[{0}]", MiscUtils.CheckNull("ColumnName", dr)) + ", ");
        }

        // Drops the trailing ', ' after the last ORDER BY column, which is why at least one chosen
        // column is required.
        s.Remove(s.Length - 2, 2);

        return s.ToString();
    }

    /// <summary>
    /// For each user field i, counted from 1, adds 'cast(UFi.UserFieldValue as varchar(30)) as
    /// [name]' to the inner select list and a left join that picks that field's values and matches
    /// them to the badge by PersonID, Badge and Facility.
    /// </summary>
    private void makeUserDefinedQuery(ref string filter)
    {
        if (personeelData.Tables["UserDefined"] == null) return;
        int i = 1;
        foreach (DataRow dr in personeelData.Tables["UserDefined"].Rows)
        {
            columnSelectTemp.Append(", cast(UF" + Convert.ToString(i) + ".UserFieldValue as varchar(30)) as [" + dr["UserFieldName"] + "]");
            tableSQLTemp.Append(" left join (select UF.PersonID, UF.Badge, UF.Facility, UD.UserFieldName, UF.UserFieldValue from UserFields UF inner join UserFieldDef UD on UF.UserFieldID = UD.UserFieldID where UF.UserFieldID =  " + dr["UserFieldID"] + ") UF" + Convert.ToString(i) + " on UF" + Convert.ToString(i) + ".PersonID = B.PersonID and UF" + Convert.ToString(i) + ".Badge = B.Badge and UF" + Convert.ToString(i) + ".Facility = B.Facility ");
            // Every occurrence of the field name in the filter is wrapped in brackets, so "Shirt
            // Size = 'L'" becomes "[Shirt Size] = 'L'". The name is regex-escaped for the pattern,
            // and '$' is doubled in the replacement because Regex.Replace treats '$' there as a
            // substitution marker.
            filter = Regex.Replace(filter, Regex.Escape(dr["UserFieldName"].ToString()), "[" + dr["UserFieldName"].ToString().Replace("$", "$$") + "]");
            i++;
        }
    }

    /// <summary>
    /// Binds the condition combo every time and the field combo only when a business-layer object
    /// is given, then saves the field collection in session.
    /// </summary>
    public void LoadLookups(BusinessLayerClass pBusinessLayerClass)
    {
        SetupConditionList();

        if (pBusinessLayerClass != null)
        {
            fieldColl = pBusinessLayerClass.WriteData.FieldList;
            mainTableName = pBusinessLayerClass.WriteData.MainTable;
            SetupFieldList();
            Session["fieldColl"] = fieldColl;
        }

    }

    /// <summary>
    /// Builds the seven condition rows, each ValueMember being a constant and its DisplayMember the
    /// operator at that index in conditionArray; ValueMember is the primary key.
    /// </summary>
    private void SetupConditionList()
    {
        if (conditionTable == null)
        {
            conditionTable = new DataTable("conditionTable");
            DataColumn dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.Int32");
            dc.ColumnName = "ValueMember";
            dc.ReadOnly = false;
            conditionTable.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "DisplayMember";
            dc.ReadOnly = false;
            conditionTable.Columns.Add(dc);

            DataColumn[] PrimaryKey = new DataColumn[1];
            PrimaryKey[0] = conditionTable.Columns["ValueMember"];
            conditionTable.PrimaryKey = PrimaryKey;

            // ADD ROW 1
            DataRow dr = conditionTable.NewRow();
            dr["ValueMember"] = cEqual;
            dr["DisplayMember"] = conditionArray[cEqual];
            conditionTable.Rows.Add(dr);

            // ADD ROW 2
            dr = conditionTable.NewRow();
            dr["ValueMember"] = cGreaterEqual;
            dr["DisplayMember"] = conditionArray[cGreaterEqual];
            conditionTable.Rows.Add(dr);

            // ADD ROW 3
            dr = conditionTable.NewRow();
            dr["ValueMember"] = cLess;
            dr["DisplayMember"] = conditionArray[cLess];
            conditionTable.Rows.Add(dr);

            // ADD ROW 4
            dr = conditionTable.NewRow();
            dr["ValueMember"] = cGreater;
            dr["DisplayMember"] = conditionArray[cGreater];
            conditionTable.Rows.Add(dr);

            // ADD ROW 5
            dr = conditionTable.NewRow();
            dr["ValueMember"] = cLessEqual;
            dr["DisplayMember"] = conditionArray[cLessEqual];
            conditionTable.Rows.Add(dr);

            // ADD ROW 6
            dr = conditionTable.NewRow();
            dr["ValueMember"] = cNotEqual;
            dr["DisplayMember"] = conditionArray[cNotEqual];
            conditionTable.Rows.Add(dr);

            // ADD ROW 7
            dr = conditionTable.NewRow();
            dr["ValueMember"] = cLike;
            dr["DisplayMember"] = conditionArray[cLike];
            conditionTable.Rows.Add(dr);
        }

        DoComboEditor(conditionTable, "DisplayMember", "ValueMember", cboCondition);
    }

    /// <summary>
    /// Fills the field combo with main-table fields that NotSkipField keeps. It first resolves a
    /// display label for each, sorts the whole collection by label and then adds rows in that
    /// order; ValueMember is the primary key, so two kept fields with the same name would make
    /// Rows.Add throw.
    /// </summary>
    private void SetupFieldList()
    {
        if (fieldTable == null)
        {
            fieldTable = new DataTable("fieldTable");
            DataColumn dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "ValueMember";
            dc.ReadOnly = false;
            fieldTable.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "DisplayMember";
            dc.ReadOnly = false;
            fieldTable.Columns.Add(dc);

            DataColumn[] PrimaryKey = new DataColumn[1];
            PrimaryKey[0] = fieldTable.Columns["ValueMember"];
            fieldTable.PrimaryKey = PrimaryKey;

            if (fieldColl != null)
            {
                foreach (FieldObj pFieldObj in fieldColl)
                {
                    if (String.Compare(pFieldObj.TableName, mainTableName, true, CultureInfo.CurrentCulture).Equals(0))
                    {
                        if (NotSkipField(pFieldObj))
                        {
                            // Label order: MainTable_Field, TableName_Field, PersonnelView_Field
                            // when the main table is Person, String_Field, String_ with spaces as
                            // underscores, then the existing DisplayLabel and finally the field
                            // name. The label is written back to the field object, which the sort
                            // below uses.
                            string displayLabel = VelriRex.Languages.LanguageLoader.GetText(mainTableName + "_" + pFieldObj.FieldName);
                            if (String.IsNullOrEmpty(displayLabel))
                            {
                                displayLabel = VelriRex.Languages.LanguageLoader.GetText(pFieldObj.TableName + "_" + pFieldObj.FieldName);
                                if (String.IsNullOrEmpty(displayLabel) && mainTableName == "Person")
                                    displayLabel = VelriRex.Languages.LanguageLoader.GetText("PersonnelView_" + pFieldObj.FieldName);

                                if (String.IsNullOrEmpty(displayLabel))
                                    displayLabel = VelriRex.Languages.LanguageLoader.GetText("String_" + pFieldObj.FieldName);

                                if (String.IsNullOrEmpty(displayLabel))
                                {
                                    string columnname = pFieldObj.FieldName.Replace(' ', '_');
                                    displayLabel = VelriRex.Languages.LanguageLoader.GetText("String_" + columnname);
                                }
                            }
                            if (String.IsNullOrEmpty(displayLabel)) displayLabel = pFieldObj.DisplayLabel;
                            if (String.IsNullOrEmpty(displayLabel)) displayLabel = pFieldObj.FieldName;

                            pFieldObj.DisplayLabel = displayLabel;
                        }
                    }
                }

                ((List<FieldObj>)fieldColl).Sort(delegate(FieldObj x, FieldObj y)
                {
                    if (x == null)
                    {
                        if (y == null) return 0;
                        else return -1;
                    }
                    else
                    {
                        if (y == null) return 1;
                        else return string.Compare(x.DisplayLabel, y.DisplayLabel);
                    }
                });

                foreach (FieldObj pFieldObj in fieldColl)
                {
                    if (String.Compare(pFieldObj.TableName, mainTableName, true, CultureInfo.CurrentCulture).Equals(0))
                    {
                        if (NotSkipField(pFieldObj))
                        {
                            DataRow dr = fieldTable.NewRow();
                            dr["ValueMember"] = pFieldObj.FieldName;
                            dr["DisplayMember"] = pFieldObj.DisplayLabel;
                            fieldTable.Rows.Add(dr);
                        }
                    }
                }
            }
        }

        DoComboEditor(fieldTable, "DisplayMember", "ValueMember", cboField);
    }

    /// <summary>
    /// Hides GUID fields and the LastWorkStation and LastOperator fields, with names compared
    /// case-insensitively.
    /// </summary>
    private bool NotSkipField(FieldObj pFieldObj)
    {
        bool NotSkip = true;
        NotSkip = !(pFieldObj.DBType == DbType.Guid);
        if (NotSkip)
        {
            NotSkip = !String.Compare(pFieldObj.FieldName, "LastWorkStation", true, CultureInfo.CurrentCulture).Equals(0);
            if (NotSkip)
                NotSkip = !String.Compare(pFieldObj.FieldName, "LastOperator", true, CultureInfo.CurrentCulture).Equals(0);
        }
        return NotSkip;
    }

    /// <summary>
    /// Adds one filter line from the chosen field, condition and value. For field Title with an
    /// empty WhereClause, condition LIKE, value Man and AND checked, the line is "AND ( Title LIKE
    /// 'Man%' ) ".
    /// </summary>
    protected void btnAccept_Click(object sender, ButtonEventArgs e)
    {
        if (cboField.SelectedItem == null || cboCondition.SelectedItem == null)
        {
            base.ShowMessage(LanguageLoader.GetText("SearchCriteriaView_Select"));
            return;
        }

        if (String.IsNullOrEmpty(cboFieldValue()))
        {
            base.ShowMessage(LanguageLoader.GetText("SearchCriteriaView_EnterValue"));
            return;
        }


        int fieldType = GetFieldType();//get field type that chosen
        string condition = cboCondition.SelectedItem.Text;//get condition that chosen
        // LIKE is refused for number (1), logical (3) and date (4) fields; the check matches the
        // 'LIKE' entry of conditionArray case-insensitively.
        switch (fieldType)
        {
            case 1://integer
            case 3://logical
            case 4://date
                if (condition.Equals("Like", StringComparison.CurrentCultureIgnoreCase) ||
                    condition.Equals("Containing", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.ShowMessage("Like/Containing is not allowed for this field");
                    return;
                }
                break;
            default:
                break;
        }

        string pValue = null;

        //get filed's value
        if (cboValue.Visible) pValue = cboValue.SelectedValue.ToString();
        else if (dateFieldValue.Visible) pValue = dateFieldValue.Value.ToString();
        else if (numFieldValue.Visible) pValue = numFieldValue.Value.ToString();
        else pValue = txtValue.Text.ToString();

        // This runs for any field type, so a text value 'true' is sent as 1 as well.
        if (String.Compare(pValue, "TRUE", true, CultureInfo.CurrentCulture).Equals(0)
            || String.Compare(pValue, sTrue, true, CultureInfo.CurrentCulture).Equals(0))
            pValue = "1";
        if (String.Compare(pValue, "FALSE", true, CultureInfo.CurrentCulture).Equals(0)
            || String.Compare(pValue, sFalse, true, CultureInfo.CurrentCulture).Equals(0))
            pValue = "0";


        if (!ValueValidator(cboField.SelectedValue, pValue))
        {
            txtValue.Focus();
        }
        else
        {
            pValue = ValueAutoCorrector(pValue);
            // The condition combo value is the index into conditionArray.
            string _conditionString = conditionArray[Convert.ToInt32(cboCondition.SelectedValue, CultureInfo.CurrentCulture)];
            string _statement = GetWhereClause(cboField.SelectedValue) + " " + _conditionString + " " + pValue;
            string lastExpression = DoBoolean(_statement);
            lbFilter.Items.Add(lastExpression);

            SetupRadioButtons();
            // After the first line the next connective defaults to AND, since None is disabled
            // once a line exists.
            if (lbFilter.Items.Count.Equals(1))
            {
                this.rbAnd.Checked = true;
                this.rbNone.Checked = false;
            }
        }
        ButtonEnableDisable();
    }

    /// <summary>
    /// Maps a column name to the SQL expression used in the filter: the row's WhereClause, else its
    /// ColumnName, else the value itself when no ColumnList row matches, as for user-field CAST
    /// names. It replaces the RowFilter of the shared DefaultView.
    /// </summary>
    private string GetWhereClause(string value)
    {
        string result = String.Empty;
        DataView qDv = personeelData.Tables["ColumnList"].DefaultView;
        qDv.RowFilter = "ColumnName = '" + value + "'";
        if (qDv.ToTable().Rows.Count > 0)
        {
            result = qDv.ToTable().Rows[0]["WhereClause"].ToString();
            if (string.IsNullOrEmpty(result))
                result = qDv.ToTable().Rows[0]["ColumnName"].ToString();
        }
        else
            result = value;

        return result;
    }

    /// <summary>
    /// Reads the first visible input in the order drop-down, date, number, text, the same order
    /// btnAccept_Click uses; an unselected drop-down yields an empty string, which btnAccept_Click
    /// rejects.
    /// </summary>
    public string cboFieldValue()
    {
        string result = String.Empty;
        if (cboValue.Visible)
        {
            if (cboValue.SelectedItem != null) result = cboValue.SelectedValue;
        }
        else if (dateFieldValue.Visible && dateFieldValue.Value != null)
            result = dateFieldValue.Value.ToString();
        else if (numFieldValue.Visible && numFieldValue.Value != null)
            result = numFieldValue.Value.ToString();
        else
            result = txtValue.Text;
        return result;
    }

    /// <summary>
    /// Once a line exists only the connective options stay enabled; with an empty list None is
    /// checked and only None and Not are enabled.
    /// </summary>
    private void SetupRadioButtons()
    {
        if (lbFilter.Items.Count > 0)
        {
            rbNone.Enabled = false;
            rbNot.Enabled = false;
            rbAnd.Enabled = true;
            rbOr.Enabled = true;
            rbAndNot.Enabled = true;
            rbOrNot.Enabled = true;
        }
        else
        {
            rbNone.Enabled = true;
            rbNone.Checked = true;
            rbAnd.Enabled = false;
            rbAnd.Checked = false;
            rbNot.Enabled = true;
            rbNot.Checked = false;
            rbOr.Enabled = false;
            rbOr.Checked = false;
            rbAndNot.Enabled = false;
            rbAndNot.Checked = false;
            rbOrNot.Enabled = false;
            rbOrNot.Checked = false;
        }
        TurnLogOperations();
    }

    /// <summary>
    /// For a Boolean type the negating options are disabled and, if one was checked, the first
    /// enabled of None, AND and OR is checked instead.
    /// </summary>
    private void TurnLogOperations()
    {
        if (dbType == DbType.Boolean)
        {
            rbNot.Enabled = false;

            rbAndNot.Enabled = false;
            rbOrNot.Enabled = false;

            if ((this.rbNot.Checked == true) || (this.rbAndNot.Checked == true) || (this.rbOrNot.Checked == true))
            {
                if (rbNone.Enabled)
                {
                    rbNone.Checked = true;
                }
                else if (rbAnd.Enabled)
                {
                    rbAnd.Checked = true;
                }
                else if (rbOr.Enabled)
                {
                    rbOr.Checked = true;
                }

            }
        }

    }

    /// <summary>
    /// Prefixes the statement with the checked connective; with None it is only padded with spaces.
    /// If no option is checked it returns null.
    /// </summary>
    private string DoBoolean(String pStatement)
    {
        string result = null;

        if (this.rbNone.Checked == true)
            result = " " + pStatement + " ";
        else if (this.rbNot.Checked == true)
            result = "NOT ( " + pStatement + " ) ";
        else if (this.rbAnd.Checked == true)
            result = "AND ( " + pStatement + " ) ";
        else if (this.rbOr.Checked == true)
            result = "OR ( " + pStatement + " ) ";
        else if (this.rbAndNot.Checked)
            result = "AND NOT ( " + pStatement + " ) ";
        else if (this.rbOrNot.Checked)
            result = "OR NOT ( " + pStatement + " ) ";

        return result;
    }

    /// <summary>
    /// For DateTime and String types it strips one quote at each end, doubles inner quotes and
    /// wraps the value in quotes, adding % before the closing quote for LIKE; O'Brien becomes
    /// 'O''Brien'. A DateTime value is first rewritten as dd-MMM-yyyy, and other types pass through
    /// unchanged.
    /// </summary>
    private string ValueAutoCorrector(string pValue)
    {
        string newValue = pValue;
        if (dbType == DbType.DateTime)
        {
            newValue = Convert.ToDateTime(pValue).ToString("dd-MMM-yyyy");
        }
        switch (dbType)
        {
            case DbType.DateTime:
            case DbType.String:
                if (newValue.StartsWith("'")) newValue = newValue.Substring(1);
                if (newValue.EndsWith("'")) newValue = newValue.Substring(0, newValue.Length - 1);
                newValue = "'" + newValue.Replace("'", "''");
                if (Convert.ToInt32(cboCondition.SelectedValue).Equals(cLike)) newValue += "%";
                newValue += "'";
                break;
            default:
                break;
        }
        return newValue;
    }

    /// <summary>
    /// The field type from GetFieldType picks the check: 1 as Int64, 3 as Boolean accepting only
    /// '1' or '0', 4 as a date parsed with the current culture, anything else falls back to dbType.
    /// A failure shows a localized message and returns false; types without a case are always
    /// valid.
    /// </summary>
    private bool ValueValidator(string pField, string pValue)
    {
        bool ValidValue = true;
        int fieldType = GetFieldType();
        DbType valueType = fieldType == 1 ? DbType.Int64 : fieldType == 3 ? DbType.Boolean : fieldType == 4 ? DbType.DateTime : dbType;
        switch (valueType)
        {
            case DbType.Boolean:
                if (pValue != "1" && pValue != "0")
                {
                    ValidValue = false;
                    ShowMessage(LanguageLoader.GetText("SearchCriteriaView_BooleanValue"));
                }
                else { }
                break;
            case DbType.DateTime:
                try
                {
                    Convert.ToDateTime(pValue, CultureInfo.CurrentCulture);
                }
                catch
                {
                    ValidValue = false;
                    ShowMessage(LanguageLoader.GetText("SearchCriteriaView_DateTimeValue"));
                }
                break;
            case DbType.Int32:
                try
                {
                    Convert.ToInt32(pValue, CultureInfo.CurrentCulture);
                }
                catch
                {
                    ValidValue = false;
                    ShowMessage(LanguageLoader.GetText("SearchCriteriaView_IntegerValue"));
                }
                break;
            case DbType.Int64:
                try
                {
                    Convert.ToInt64(pValue, CultureInfo.CurrentCulture);
                }
                catch
                {
                    ValidValue = false;
                    ShowMessage(LanguageLoader.GetText("SearchCriteriaView_IntegerValue"));
                }
                break;
        }
        return ValidValue;
    }

    /// <summary>
    /// Callers hide all four inputs and then show one, which keeps the visible-input order in
    /// cboFieldValue and btnAccept_Click meaningful.
    /// </summary>
    private void SetVisibleStatus(bool b)
    {
        dateFieldValue.Visible = b;
        cboValue.Visible = b;
        numFieldValue.Visible = b;
        txtValue.Visible = b;
    }

    /// <summary>
    /// Switches the value input to match the field type: number box, text box, yes/no list, date
    /// box, or a drop-down filled from session lookups or the holiday calendar lookup. When a
    /// needed session entry is missing, those cases leave the inputs as they were; type 8 and
    /// unknown types get the text box.
    /// </summary>
    protected void cboField_ValueChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        int fieldType = GetFieldType();
        switch (fieldType)
        {
            case 1://Number
                lblValueInfo.Text = sEnter + " " + sANumber;
                SetVisibleStatus(false);
                numFieldValue.Visible = true;
                break;
            case 0://0-Empty, 2-Text
            case 2:
                lblValueInfo.Text = sEnter + " " + sText;
                SetVisibleStatus(false);
                txtValue.Visible = true;
                break;
            case 3://Yes-No
                lblValueInfo.Text = sEnter + " " + sALogical;
                SetVisibleStatus(false);
                cboValue.Visible = true;
                SetupNoYesList();
                break;
            case 4://Date
                lblValueInfo.Text = sEnter + " " + sADate;
                SetVisibleStatus(false);
                dateFieldValue.Visible = true;
                break;
            case 5://Access Group
                if (Session["StaticDataSet"] != null)
                {
                    DataSet dataLookups = (DataSet)Session["StaticDataSet"];
                    if (MiscUtils.GotData(dataLookups))
                        FillDropDown(dataLookups.Tables["AccessGroups"], "Description", "AccessGroupNo");
                }
                break;
            case 6://APB Area
                if (Session["personeelData"] != null)
                {
                    personeelData = (DataSet)Session["personeelData"];
                    FillDropDown(personeelData.Tables["APBArea"], "DisplayMember", "ValueMember");
                }
                break;
            case 7://Company Name
                if (Session["StaticDataSet"] != null)
                {
                    DataSet dataLookups = (DataSet)Session["StaticDataSet"];
                    if (MiscUtils.GotData(dataLookups))
                        FillDropDown(dataLookups.Tables["Companies"], "CompanyName", "CompanyID");
                }
                break;
            case 9: //Add Supervisor
                if (Session["StaticDataSet"] != null)
                {
                    DataSet dataLookups = (DataSet)Session["StaticDataSet"];
                    if (MiscUtils.GotData(dataLookups))
                        FillDropDown(dataLookups.Tables["Supervisors"], "FullName", "ValueMember");
                }
                break;
            case 10://Location
                if (Session["StaticDataSet"] != null)
                {
                    DataSet dataLookups = (DataSet)Session["StaticDataSet"];
                    if (MiscUtils.GotData(dataLookups))
                        FillDropDown(dataLookups.Tables["Locations"], "Location", "LocationID");
                }
                break;
            case 11://Department
                if (Session["StaticDataSet"] != null)
                {
                    DataSet dataLookups = (DataSet)Session["StaticDataSet"];
                    if (MiscUtils.GotData(dataLookups))
                        FillDropDown(dataLookups.Tables["Departments"], "DepartmentName", "DeptID");
                }
                break;
            case 12://HolidayCalendar
                lblValueInfo.Text = "";
                SetVisibleStatus(false);
                cboValue.Visible = true;
                SetupHolidayCalendar();
                break;
            default:
                lblValueInfo.Text = sEnter + " " + sText;
                SetVisibleStatus(false);
                txtValue.Visible = true;
                break;
        }
    }

    /// <summary>
    /// Shows only the drop-down, clears the hint and binds it to the given lookup table.
    /// </summary>
    private void FillDropDown(DataTable dt, string displayMember, string valueMember)
    {
        lblValueInfo.Text = "";
        SetVisibleStatus(false);
        cboValue.Visible = true;
        DoComboEditor(dt, displayMember, valueMember, cboValue);

    }

    /// <summary>
    /// Binds the value drop-down to the first table of the delayed holiday lookup set.
    /// </summary>
    private void SetupHolidayCalendar()
    {
        DataSet ds = null;
        ds = ClientData.GetDelayedLookupResultSet("mholidaylookup");
        cboValue.DataSource = ds.Tables[0];
        DoComboEditor(ds.Tables[0], "DisplayMember", "ValueMember", cboValue);
    }


    /// <summary>
    /// Joins the filter lines in display order with no separator, since each carries its own spaces
    /// and leading connective: " A = '1' " plus "OR ( B = '2' ) " gives " A = '1' OR ( B = '2' ) ".
    /// </summary>
    public String GetSql
    {
        get
        {
            StringBuilder pResult = new StringBuilder();

            foreach (object pLBoxItems in lbFilter.Items)
            {
                pResult.Append(pLBoxItems.ToString());
            }

            return pResult.ToString();
        }
    }

    /// <summary>
    /// Removes the selected line; when it was the first, the new first line loses its leading
    /// connective so the filter does not start with AND or OR.
    /// </summary>
    protected void btnDelete_Click(object sender, ButtonEventArgs e)
    {
        if (lbFilter.SelectedIndex > -1)
        {
            int pSelectedIndex = lbFilter.SelectedIndex;
            lbFilter.Items.Remove(lbFilter.Items[lbFilter.SelectedIndex]);
            if (lbFilter.Items.Count > 0 && pSelectedIndex == 0)
            {
                string sItem = lbFilter.Items[pSelectedIndex].ToString();
                // Drops the text before the first space: "AND ( x = 'a' ) " becomes "( x = 'a' )"
                // and "OR NOT ( x = 'a' ) " becomes "NOT ( x = 'a' )".
                lbFilter.Items[pSelectedIndex].Text = sItem.Substring(sItem.IndexOf(' ')).Trim();
            }
            if (lbFilter.Items.Count > 0) AnalyseFirstLbItem();

            SetupRadioButtons();
        }
        ButtonEnableDisable();
    }

    private void AnalyseFirstLbItem()
    {
        if (lbFilter.Items.Count > 0)
        {
            string firstItem = lbFilter.Items[0].ToString();
            int indexOfNOT = firstItem.IndexOf("NOT");
            if (indexOfNOT > 0)
            {
                firstItem = firstItem.Substring(indexOfNOT);
            }
            else
            {
                indexOfNOT = firstItem.IndexOf("(");
                if (indexOfNOT > 0)
                {
                    firstItem = firstItem.Substring(indexOfNOT + 1);
                    indexOfNOT = firstItem.IndexOf(")");
                    if (indexOfNOT > 0)
                    {
                        firstItem = firstItem.Substring(1, indexOfNOT - 2);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Empties the filter, which resets the radio buttons to None and disables the Delete and Clear
    /// All buttons.
    /// </summary>
    protected void btnClearAll_Click(object sender, ButtonEventArgs e)
    {
        if (lbFilter.Items.Count > 0)
            lbFilter.Items.Clear();
        SetupRadioButtons();

        ButtonEnableDisable();
    }

    /// <summary>
    /// Delete and Clear All are enabled only while at least one filter line exists.
    /// </summary>
    private void ButtonEnableDisable()
    {
        btnClearAll.Enabled = (lbFilter.Items.Count > 0);
        btnDelete.Enabled = (lbFilter.Items.Count > 0);
    }

    /// <summary>
    /// Values 0 and 1 match what ValueValidator accepts for logical fields.
    /// </summary>
    private void SetupNoYesList()
    {
        DataTable dt = new DataTable("NoYes");
        DataColumn dc = new DataColumn();
        dc.DataType = System.Type.GetType("System.Int32");
        dc.ColumnName = "ValueMember";
        dc.ReadOnly = false;
        dt.Columns.Add(dc);

        dc = new DataColumn();
        dc.DataType = System.Type.GetType("System.String");
        dc.ColumnName = "DisplayMember";
        dc.ReadOnly = false;
        dt.Columns.Add(dc);

        DataColumn[] PrimaryKey = new DataColumn[1];
        PrimaryKey[0] = dt.Columns["ValueMember"];
        dt.PrimaryKey = PrimaryKey;

        DataRow dr = dt.NewRow();
        dr["ValueMember"] = 0;
        dr["DisplayMember"] = LanguageLoader.GetText("PersonnelView_No");
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["ValueMember"] = 1;
        dr["DisplayMember"] = LanguageLoader.GetText("String_Yes");
        dt.Rows.Add(dr);

        DoComboEditor(dt, "DisplayMember", "ValueMember", cboValue);
    }

    /// <summary>
    /// Looks up the selected field in the session ColumnList first by DisplayName, then by
    /// ColumnName, and returns its type code; it returns 0 when there is no session data, no
    /// selection or no matching row.
    /// </summary>
    private int GetFieldType()
    {
        int fieldType = 0;
        if (Session["personeelData"] != null && cboField.SelectedItem != null)
        {
            personeelData = (DataSet)Session["personeelData"];
            DataView qDv = personeelData.Tables["ColumnList"].DefaultView;
            qDv.RowFilter = "DisplayName = '" + cboField.SelectedItem.Value + "'";
            if (qDv.ToTable().Rows.Count > 0) fieldType = Convert.ToInt16(qDv.ToTable().Rows[0]["type"].ToString());
            else
            {
                qDv.RowFilter = "ColumnName = '" + cboField.SelectedItem.Value + "'";
                if (qDv.ToTable().Rows.Count > 0) fieldType = Convert.ToInt16(qDv.ToTable().Rows[0]["type"].ToString());
            }
        }

        return fieldType;
    }

    /// <summary>
    /// Reformats LastUpdated in every row of the first table when that column exists.
    /// </summary>
    private void DoSetTimeFormat(DataSet ds)
    {
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (dr.Table.Columns.Contains("LastUpdated"))
                    SetTimeFormat(dr);
            }
        }
    }

    /// <summary>
    /// Index 1 shifts the stored time by the row's UTCOffSet minutes, so an offset of 120 turns
    /// 10:00 into 12:00; indexes 0 and 2 only reformat, and any other index leaves the value as it
    /// is.
    /// </summary>
    private void SetTimeFormat(DataRow dr)
    {
        int utcOffset = MiscUtils.CheckIntNull("UTCOffSet", dr);
        DateTime dt = Convert.ToDateTime(dr["LastUpdated"]);
        switch (ddlTimeFormat.SelectedItemIndex)
        {
            case 0://client COMPUTER time
                dr["LastUpdated"] = dt.ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
                break;
            case 1://client OUTPUT DEVICE time
                dr["LastUpdated"] = dt.AddMinutes(utcOffset).ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
                break;
            case 2://SERVER time
                dr["LastUpdated"] = dt.ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
                break;
        }

    }
}
