/*
 * Lets an operator search badge holders in a paged grid and delete a badge through a query-string
 * request. Page_Load checks the operator's security level first. It then either handles a delete
 * request and ends the response, or, on first load, fills the search dropdowns and the localized
 * texts. Each time the grid binds, CustomDataBinding reads the paging and sort state, builds a
 * where clause from the search controls through GetSql, loads one page through LoadGrid, and hands
 * the rows and total to the grid. Session keeps ShowAll, the time-format index and cached dropdown
 * tables across requests. Static web methods let client script ask for security levels, the
 * badge-format check and a global setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using System.Xml.Xsl;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.GridControls;

using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.Paging;


using Infragistics.Web.UI.NavigationControls;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Logging;


public partial class Personnel_PersonnelBrowser : BasePage
{
    /// <summary>
    /// These localized message strings are set only by setLanguageLoader, which Page_Load calls
    /// only on the first, non-postback request. On postbacks they keep their default null unless
    /// set elsewhere.
    /// </summary>
    public string DeletePrompt { get; set; }
    public string NullValueCheck { get; set; }
    public string SelectRowMessage { get; set; }
    public string SuccessMessage { get; set; }
    public string CollapseMessage { get; set; }
    public string ExpandMessage { get; set; }
    public string StartGreaterEnd { get; set; }


    /// <summary>
    /// Fills every search label and button caption from LanguageLoader keys, and builds the
    /// combined panel messages. The collapse and expand messages join the search title and the
    /// state text with three spaces.
    /// </summary>
    private void setLanguageLoader()
    {
        StartGreaterEnd = "End Value should not be less then Start Value";

        DeletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        SelectRowMessage = LanguageLoader.GetText("Web_SelectRowMessage");
        // Joins the badge text and the delete text with a single space, so the message reads as
        // one sentence.
        SuccessMessage = LanguageLoader.GetText("String_Badge") + " " + LanguageLoader.GetText("String_DeleteMessage");
        CollapseMessage = LanguageLoader.GetText("Web_SearchForBadges") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage");
        ExpandMessage = LanguageLoader.GetText("Web_SearchForBadges") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage");
        lblSrcBadgeForm.Text = LanguageLoader.GetText("String_BadgeNo");
        srcChkBox.Text = LanguageLoader.GetText("String_To");
        lblSrcFrstName.Text = LanguageLoader.GetText("String_First_Name");
        lblSrcLastName.Text = LanguageLoader.GetText("String_Last_Name");
        lblSrcGrpNo.Text = LanguageLoader.GetText("String_AccessGroup");
        btnFind.Text = LanguageLoader.GetText("String_Toolbar_Search"); //Find
        btnClear.Text = LanguageLoader.GetText("String_Clear");
        btnShowAll.Text = LanguageLoader.GetText("String_Show_All");
        lblSrcFacilityNo.Text = LanguageLoader.GetText("Report_Events_FacilityNo"); //ok 
        
        // Group 0 of the panel starts with the collapse message as its header. At least one group
        // must exist, or the indexer throws.
        WebPanel1.Groups[0].Text = CollapseMessage;
    }
    #region singlepageupdate

    
    /// <summary>
    /// The toolbar buttons are enabled only when one of the operator's authorized plugin names
    /// contains "Personnel".
    /// </summary>
    private void EnableDisableMenuItem()
    {
        PersonalToolbar.EnableDisableButton(IsEnable("Personnel"));
    }


    /// <summary>
    /// Scans the session operator's authorized plugin names and stops at the first one that
    /// contains menuItem. A missing operator, a null list or an empty list all give false. The
    /// match is a substring test, so "Personnel" also matches any longer name that contains it.
    /// </summary>
    private bool IsEnable(string menuItem)
    {
        bool isEnable = false;
        // The `as` cast gives null both when the session key is missing and when it holds another
        // type, and both cases fall through to false.
        CurrentOperatorClass currentOperator = HttpContext.Current.Session["CurrentOperator"] as CurrentOperatorClass;

        if (currentOperator != null && currentOperator.AuthorizedPlugins != null && currentOperator.AuthorizedPlugins.Count > 0)
        {
            foreach (String s in currentOperator.AuthorizedPlugins)
            {
                // String.Contains compares ordinally and is case-sensitive, so "personnel" in
                // lower case would not match "Personnel".
                if (s.Contains(menuItem))
                {

                    isEnable = true;
                    break;
                }
            }
        }
        return isEnable;
    }
   

    /// <summary>
    /// Only forwards to the base page's initialization.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
    }

    #endregion

    #region PageLoad

    protected void Page_Load(object sender, EventArgs e)
    {
        // The device type must be set before GetSecurityLevel, because the same value is passed on
        // to the object-level check.
        ScreenDeviceType = (int)CardAccess.Enumerators.Types.DeviceType.Personnel;

        // An empty object id limits the check to the screen-level security for "Personnel", with
        // no per-person restriction.
        int securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        // A view-only operator gets a disabled toolbar and panel and a hidden grid. The early
        // return also skips the title, the delete branch and the first-load setup.
        if (securityLevel == (int)SecurityLevels.VIEW_ONLY_RESTRICTION)
        {
            PersonalToolbar.EnableDisableButton(false);
            WebPanel1.Enabled = false;
            PersonalGrid.Visible = false;
            return;
        }

        //set enables/disable toolbar
        EnableDisableMenuItem();
        
        // The chained assignment gives the browser title and the master page's name label the same
        // localized text.
        Title = Master.PageName.Text = LanguageLoader.GetText("Web_SearchPersonnel");
        Master.ImagePageName.ImageUrl = ResolveClientUrl("Images/Personnel.ico");

        // A delete request arrives with Type=AjaxDelete. The badge is deleted only if all of these
        // hold: personId is present, the operator holds the Personnel plugin, the level is neither
        // clerk nor law enforcement, and that person is not object-restricted.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            //do delete here
            if (Request.QueryString["personId"] != null && IsEnable("Personnel")
                && securityLevel != (int)SecurityLevels.CLERK_RESTRICTION
                && securityLevel != (int)SecurityLevels.LAW_ENFORCMENT_RESTRICTION
                && GetSecurityLevel(Request.QueryString["personId"].ToString(), ScreenDeviceType) != (int)SecurityLevels.OBJECT_RESTRICTION)
            {
                // A fresh controller replaces the one created with the page instance, just for
                // this delete call.
                _controller = new Obmelor.Web.Controllers.PersonnelController();

                // GuidConverter turns the personId text into a Guid. The request must also carry
                // FCode and BNo values that Convert can read as numbers.
                Guid personID = (Guid)new System.ComponentModel.GuidConverter().
                    ConvertFromString(Request.QueryString["personId"].ToString());
                int facilityCode = Convert.ToInt32(Request.QueryString["FCode"].ToString());
                long badgeNum = Convert.ToInt64(Request.QueryString["BNo"].ToString());
                // The badge is identified by the person Guid, the 64-bit badge number and the
                // facility code. The same Guid is passed in both of the first two positions, and
                // the last argument is 0.
                _controller.DeleteBadge(personID, personID, badgeNum, facilityCode, 0);
            }
            // Response.End stops the request whether or not the delete ran. So the delete request
            // gets no page markup back, and none of the grid setup below runs.
            Response.End();

        }
        else if (!IsPostBack)
        {

            // This flag is shown once and then removed, so the "badge created" message appears
            // only on the first load after it is set.
            if (Session["CreatedSuccessfully"] != null)
            {
                ShowMessage(LanguageLoader.GetText("String_BadgeCreated")); //badgecreated
                Session.Remove("CreatedSuccessfully");
            }
            //do load here
            loadAll();

            // When the page is opened from a live event with facility and badge numbers, those
            // numbers are put into the search boxes. ShowAll is turned back off, overriding
            // loadAll, so GetSql filters on them.
            if (Request.QueryString["fromLiveEvent"] != null && Request.QueryString["Facility"] != null && Request.QueryString["Badge"] != null)
            {
                srcBadgeForm.Text = Request.QueryString["Badge"].ToString();
                srcFacility.Text = Request.QueryString["Facility"].ToString();
                Session["ShowAll"] = false;
            }

            // Binds the two-row time-format table, where UTC has value 1 and local time has value
            // 2.
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);

            // The default index 1 selects the second row that GetTimeFormatTypes built. LoadGrid
            // passes this stored index, not the row's ValueMember, as the time format.
            if (Session["SelectedIndex"] == null)
            {
                Session["SelectedIndex"] = 1;
            }
            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());

            // Both dropdown tables are cached in session, so the database and settings are read
            // only once per session.
            AccessGroupDataBind();
            FieldDataBind();

            // The "badge to" box stays disabled until the range checkbox is ticked; see
            // srcChkBox_CheckedChanged.
            srcBadgeTo.Enabled = false;
    
            // The language texts are set last, after the controls they label have been bound.
            setLanguageLoader();
      }

        //Set max lenth 
        srcBadgeForm.MaxLength = long.MaxValue.ToString().Length;
        // Both badge boxes allow 19 characters, the length of long.MaxValue, 9223372036854775807.
        // The facility box allows 2 characters.
        srcBadgeTo.MaxLength = long.MaxValue.ToString().Length;
        srcFacility.MaxLength = 2;

        //Disable Toolbar Buttons
        ((Infragistics.Web.UI.NavigationControls.NavItem)PersonalToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)PersonalToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)PersonalToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNewMobileCredential")).Visible = false;
        // The level is read again with the same arguments and handed to the toolbar control. Clerk
        // and law-enforcement operators also lose the New button.
        securityLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        PersonalToolbar.SecurityLevel = securityLevel;
        if (securityLevel == (int)SecurityLevels.CLERK_RESTRICTION || securityLevel == (int)SecurityLevels.LAW_ENFORCMENT_RESTRICTION)
            ((Infragistics.Web.UI.NavigationControls.NavItem)PersonalToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;

        //Sets the message to be displayed when there is no search result.
        PersonalGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    #endregion

    #region PersonalGrid event handlers

    /// <summary>
    /// Runs once for each grid row. It hides every column, then shows the eight result columns in a
    /// fixed order with localized headers, and finally evens out their widths.
    /// </summary>
    protected void PersonalGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        PersonalGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row, "ItemField2", "ItemField3",
            "KeyValue1", "KeyValue2", "IsEnabled", "ItemField5", "ItemField6", "LastModified");
        PersonalGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// Runs each time the grid binds. It captures the paging and sort state, maps the grid's column
    /// keys to database names, and loads the requested page. It then passes the rows and the total
    /// count back to the grid.
    /// </summary>
    protected void PersonalGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        Infragistics.Web.UI.GridControls.WebDataGrid gridView = PersonalGrid.ConfigGrid;

        // The page index and sort are copied before ReplacingColumnName rewrites Sort and before
        // LoadGrid reads it.
        PageIndex = gridView.Behaviors.Paging.PageIndex;
        Sort = gridView.Behaviors.Sorting.Sort;

        ReplacingColumnName();
        KeepGridPageIndex(gridView, "PerGridPageIndex");

        // The grid's page index counts from zero and the data layer counts pages from one. For
        // example, grid index 0 loads page 1 and grid index 2 loads page 3.
        int rowNumber = gridView.Behaviors.Paging.PageIndex + 1;
        VelriRex.KnownObjects.PersonnelSearchType searchType = (PersonnelSearchType)ViewState["SearchType"];
        object searchValue = ViewState["SearchValue"];

        // Fills _dataset1 and totalRowCount as a side effect, through LoadGrid.
        FindPersonnelListPaging(rowNumber);

        PageNumber = rowNumber;
        // _dataset1 stays null when the permission check returns early or LoadGrid catches an
        // error. The grid then gets an empty list, which shows the empty-row message.
        PersonalGrid.DataSet = _dataset1 == null ? new List<PagedItemResult>() : _dataset1;
        PersonalGrid.TotalRowCount = totalRowCount; 
        // Paging is shown only when the total exceeds the grid's page size. For example, with a
        // page size of 15, a total of 15 rows shows no pager and 16 rows shows one.
        PersonalGrid.EnabledPaging = totalRowCount > gridView.Behaviors.Paging.PageSize;
    }

    #endregion

    #region cboTimeFormat event handlers

    /// <summary>
    /// Only stores the newly chosen index in session. LoadGrid reads it the next time the grid
    /// binds.
    /// </summary>
    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        GetData();
    }

    #endregion

    #region srcChkBox event handler

    /// <summary>
    /// Ticking the checkbox turns the search into a badge range. If the "from" box is empty it gets
    /// "1", so the range starts at badge 1.
    /// </summary>
    protected void srcChkBox_CheckedChanged(object sender, EventArgs e)
    {
        srcBadgeTo.Enabled = srcChkBox.Checked;
        if (srcChkBox.Checked)
        {
            srcBadgeForm.Text = !string.IsNullOrEmpty(srcBadgeForm.Text) ? srcBadgeForm.Text : "1";
        }
    }

    #endregion

    #region miscellaneous utility methods

    


    /// <summary>
    /// Rewrites the grid's column keys in Sort into database column names by plain substring
    /// replacement. For example, "ItemField2 ASC" becomes "lastname ASC". No key is part of another
    /// key, so the order of the replacements does not matter.
    /// </summary>
    private void ReplacingColumnName()
    {
        Sort = Sort.Replace("ItemField2", "lastname");
        Sort = Sort.Replace("ItemField3", "frstname");
        Sort = Sort.Replace("KeyValue1", "Facility");
        Sort = Sort.Replace("KeyValue2", "Badge");
        Sort = Sort.Replace("IsEnabled", "Enabled");
        Sort = Sort.Replace("ItemField5", "ActvDate");
        Sort = Sort.Replace("ItemField6", "ExprDate");
        Sort = Sort.Replace("LastModified", "LastUpdated");
    }

    /// <summary>
    /// Builds the time-format choices. Each display text comes from LanguageLoader, and ValueMember
    /// is an Int32: 1 for UTC and 2 for local time.
    /// </summary>
    private DataTable GetTimeFormatTypes()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("DisplayMember");
        dt.Columns.Add("ValueMember", typeof(Int32));

        DataRow dr = dt.NewRow();
        dr["DisplayMember"] = LanguageLoader.GetText("String_AsUTC"); //UTCTime
        dr["ValueMember"] = 1;
        dt.Rows.Add(dr);

        dr = dt.NewRow();
        dr["DisplayMember"] = LanguageLoader.GetText("String_AsLocalTime");
        dr["ValueMember"] = 2;
        dt.Rows.Add(dr);

        return dt;
    }


    /// <summary>
    /// Loads the access group from the Session, if available.  Fetches the Access Group list from the DB otherwise.
    /// </summary>
    private void AccessGroupDataBind()
    {
        // The access-group table is fetched once and then reused from session, so groups added
        // later show up only in a new session. Only the first table of the result set is bound.
        DataSet ds = (DataSet)Session["AccessGroup"];

        if (ds == null)
        {
            ds = ClientData.GetResultSet("accessgroupslookup");
            Session["AccessGroup"] = ds;
        }
        DoComboEditor(ds.Tables[0], "DisplayMember", "ValueMember", srcGrpNo);
    }

    /// <summary>
    /// Loads the list of search fields from the session if available, builds it otherwise.
    /// </summary>
    private void FieldDataBind()
    {
        //Loads the fields from session, if available.
        DataTable dtField = (DataTable)Session["FieldData"];

        // The search-field table is built only when the session has none, so the PIN and SSN
        // settings are read once per session.
        if (dtField == null)
        {
            // The SearchType column holds the enum value, or the value returned by the field
            // lookup, that GetSql and DoSearchType later read back as srcField.SelectedValue.
            dtField = new DataTable("Find");

            //Search Type Column Creation.
            DataColumn column;
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "SearchType";
            column.ReadOnly = false;
            dtField.Columns.Add(column);

            //Field Name Column Creation.
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "FieldName";
            column.ReadOnly = false;
            dtField.Columns.Add(column);

            //Custom Field Type Creation.
           
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "CustomFieldID";
                column.ReadOnly = false;
                // The hard-coded fields never set CustomFieldID, so they all get -1 from this
                // default.
                column.DefaultValue = -1;
                dtField.Columns.Add(column);
           

            // The primary key is the pair (SearchType, CustomFieldID). Adding a second row with
            // the same pair throws a ConstraintException.
            DataColumn[] PrimaryKeyColumns = new DataColumn[2];
            PrimaryKeyColumns[0] = dtField.Columns["SearchType"];
            PrimaryKeyColumns[1] = dtField.Columns["CustomFieldID"];
            dtField.PrimaryKey = PrimaryKeyColumns;



            // When the system setting hides PIN codes or SSNs, the loop below skips PIN_NUMBER or
            // SOC_SEC_NUM, so those fields never reach the dropdown.
            bool hidePinCode = ClientData.HidePinCode();

            bool HideSSN = ClientData.HideSSN();

            //Loads the hardcoded fields list.
            //Pin code and SSN are removed from the drop down list based on the system settings.
            for (PersonnelSearchType value = PersonnelSearchType.FACILITY_BADGE; value <= PersonnelSearchType.CUSTOM_FIELDS; value++)
                if (value != PersonnelSearchType.PIN_NUMBER || !hidePinCode)
                    if (value != PersonnelSearchType.SOC_SEC_NUM || !HideSSN)
                    {
                        // The loop walks the enum's numeric values from FACILITY_BADGE to
                        // CUSTOM_FIELDS inclusive. Any value with no case in
                        // GetSearchTypeDescription gets a null description and no row.
                        string description= null;
                        //Gets the fields description.
                        description = GetSearchTypeDescription(value);

                        //Populates the Search Type and Field Name in Drop Down as per the field id.
                        if (!string.IsNullOrEmpty(description))
                            AddFindRow(dtField, (int)value, description);
                    }

            fieldID = dtField;

            //Sets the values to the session.
            Session["FieldData"] = dtField;
        }

        //Does necessary work to populate the values in dropdown.
        DoComboEditor(dtField, "FieldName", "SearchType", srcField);
    }


    /// <summary>
    /// Reads the client's UTC offset from session, or 0 when it is absent. Convert handles negative
    /// text, so "-300" gives -300. LoadGrid passes the value to the data set.
    /// </summary>
    public int ClientUTCOffset
    {
        get
        {
            int offset = 0;
            if (Session["UTCOffset"] != null)
            {
                offset = Convert.ToInt32(Session["UTCOffset"].ToString());
            }
            return offset;
        }
    }

    #endregion

     /// <summary>
     /// The fixed screen name used for the screen-level security lookup.
     /// </summary>
     private static string SecreenName
    {
        get { return "Personnel"; }
    }

    /// <summary>
    /// Static page method, callable from client script. It starts with the operator's security
    /// level for the Personnel screen. When an object id is given and its restriction level for the
    /// device type is above 0, it returns OBJECT_RESTRICTION instead. For example, a restriction
    /// level of 0 leaves the screen level unchanged.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel1 = BasePage.GetSecurityLevel(SecreenName);

        //check if personnelID restricted?

        if (!String.IsNullOrEmpty(caObjectId))
        {
            //check amongst deviceType also
            int restrictionLevel = GetRestrictionLevel(screenDeviceType, caObjectId);

            if (restrictionLevel > 0)
                securityLevel1 = (int)SecurityLevels.OBJECT_RESTRICTION;
        }

        return securityLevel1;
    }

    /// <summary>
    /// Client-callable wrapper that asks a new controller whether the configured badge format uses
    /// a 64-bit length.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static bool CheckConfiguredBadgeFormat64Len()
    {
        return new Obmelor.Web.Controllers.PersonnelController().CheckConfiguredBadgeFormat64Len();
    }
    /// <summary>
    /// Reads the global setting named after the machine followed by "_DELETE_PRIVACY_START". If its
    /// value equals "true" in any letter case, it notifies UtilityData, then returns the raw value
    /// unchanged.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static string GetGlobalVariable()
    {
        string deviceId = null;
        string globalValue = ClientData.GetGlobalVariable(string.Format("{0}_DELETE_PRIVACY_START", VelriRex.KnownObjects.Constants.MachineName), ref deviceId);
        if (globalValue.ToLower().Equals("true")) UtilityData.NotifyPrivacyDeletion();
        return globalValue;
    }
    #region Fields

    /// <summary>
    /// The current page number, counting from 1. Page_Load, loadAll, CustomDataBinding and LoadGrid
    /// all set it.
    /// </summary>
    private int PageNumber;
    
    /// <summary>
    /// Created with every page instance, so each request gets its own controller.
    /// </summary>
    private Obmelor.Web.Controllers.PersonnelController _controller = new Obmelor.Web.Controllers.PersonnelController();

    #endregion

    #region Procedures

    /// <summary>
    /// Loads all personnel badge
    /// </summary>
    private void loadAll()
    {
        // "Show all" mode: ShowAll makes GetSql return null, so no filter is applied. The search
        // type and value stored in ViewState are not read by GetSql.
        Session["ShowAll"] = true;
        this.ViewState["SearchType"] = PersonnelSearchType.FACILITY_BADGE;
        this.ViewState["SearchValue"] = new object();
        PageNumber = 1;
    }

    private System.Data.DataTable fieldID;
    /// <summary>
    /// The data set built in FindPersonnelListPaging and then configured and paged by LoadGrid.
    /// </summary>
    PagedItemResultDataSet pagedItemResultList;
    /// <summary>
    /// The search type chosen in srcField, after values above 64 are collapsed to 65.
    /// </summary>
    PersonnelSearchType fieldName;
    
    /// <summary>
    /// The search value built inside GetSql. Being a field, it is null at the start of each
    /// request. In dropdown mode with nothing selected, it stays null: SqlText then gives LIKE '%',
    /// and Convert.ToInt32 gives 0, which yields a not(...) condition.
    /// </summary>
    private object pValue;
    /// <summary>
    /// The page of rows and the total set by LoadGrid, which CustomDataBinding then hands to the
    /// grid.
    /// </summary>
    List<PagedItemResult> _dataset1;
    int totalRowCount;


    /// <summary>
    /// Runs the search for one page. Without the Personnel plugin it hides the grid and disables
    /// the panel instead. Otherwise it builds the where clause, which is null in show-all mode,
    /// wraps it in a "personnelgrid" data set and loads the page.
    /// </summary>
    private void FindPersonnelListPaging(int pageNumber)
    {
        if (!IsEnable("Personnel"))
        {
            WebPanel1.Enabled = false;
            PersonalGrid.Visible = false;
            return;
        }

        //Sets the page number to the public variable.
        PageNumber = pageNumber;
        string sql = GetSql;

        pagedItemResultList = new PagedItemResultDataSet("personnelgrid",sql);

        LoadGrid(pagedItemResultList, pageNumber);
    }

    /// <summary>
    /// Builds the where clause from the search criteria entered by the user.
    /// </summary>
    /// 
    public string GetSql
    {
        get
        {
            // Convert.ToBoolean(null) is false, so a missing ShowAll key means the search controls
            // are used to build a filter.
            if (Convert.ToBoolean(Session["ShowAll"]))
            {
                return null;
            }
            else
            {
                // found records whether any condition has been written yet. Every later condition
                // starts with " AND " only when found is true, so the clause never begins with
                // AND.
                bool found = false;
                StringBuilder where = new StringBuilder();

                //Checks for facility.
                if (!string.IsNullOrEmpty(srcFacility.Text))
                {
                    where.Append("Facility = " + SqlNumber(srcFacility.Text));
                    // SqlNumber turns non-numeric facility text into NULL, which produces
                    // "Facility = NULL".
                    found = true;
                }

                //Checks for badge number
                if (!string.IsNullOrEmpty(srcBadgeForm.Text))
                {
                    // Facility plus range: facility 5 and badges 100 to 200 give "Facility = 5 AND
                    // Badge >= 100 AND Badge <= 200". The badge parts read the editors' Value, not
                    // their Text.
                    if (found && srcChkBox.Checked)
                    {
                        where.Append(" AND Badge >= " + SqlNumber(srcBadgeForm.Value));
                        where.Append(" AND Badge <= " + SqlNumber(srcBadgeTo.Value));
                    }
                    else
                    {
                        // Range with no earlier condition: "Badge >= 100 AND Badge <= 200". An
                        // empty "to" box becomes "Badge <= NULL".
                        if (srcChkBox.Checked)
                        {
                            where.Append("Badge >= " + SqlNumber(srcBadgeForm.Value));
                            where.Append(" AND Badge <= " + SqlNumber(srcBadgeTo.Value));
                            found = true;
                        }
                        else
                        {
                            // A single badge number is matched exactly, with " AND " only if the
                            // facility was already written.
                            if (found)
                                where.Append(" AND Badge = " + SqlNumber(srcBadgeForm.Value));
                            else
                            {
                                where.Append("Badge = " + SqlNumber(srcBadgeForm.Value));
                                found = true;
                            }
                        }
                    }
                }



                //Checks for first name.
                if (!string.IsNullOrEmpty(srcFrstName.Value.ToString()))
                {
                    // Names are matched by prefix with quotes doubled. For example, D'Arcy becomes
                    // FrstName LIKE 'D''Arcy%'.
                    if (found) where.Append(" AND FrstName LIKE '" + SqlText(srcFrstName.Value) + "%'");
                    else
                    {
                        where.Append("FrstName LIKE '" + SqlText(srcFrstName.Value) + "%'");
                        found = true;
                    }
                }

                //Checks for last name.
                if (!string.IsNullOrEmpty(srcLastName.Value.ToString()))
                {
                    // Same prefix match on LastName, joined with AND when an earlier condition
                    // exists.
                    if (found) where.Append(" AND LastName LIKE '" + SqlText(srcLastName.Value) + "%'");
                    else
                    {
                        where.Append("LastName LIKE '" + SqlText(srcLastName.Value) + "%'");
                        found = true;
                    }
                }

                //Checks for access group.
                if (srcGrpNo.SelectedItem != null)
                {
                    // The access group filter keeps only badges that have a BadgeAccess row for
                    // the selected group number.
                    if (found) where.Append(" AND badge in (Select Badge from BadgeAccess where AGroupNo = " + SqlNumber(srcGrpNo.SelectedValue) + ")");
                    else
                    {
                        where.Append("badge in (Select Badge from BadgeAccess where AGroupNo = " + SqlNumber(srcGrpNo.SelectedValue) + ")");
                        found = true;
                    }
                }

                //Checks for search type.
                if (srcField.SelectedItem != null)
                {
                    // isDateRange is set only when an activation or expiration date is given as a
                    // bare date and becomes a BETWEEN range below.
                    bool isDateRange = false;
                    string fieldStr = "";
                    DbType dbType = DbType.String;

                    string bitWise = null;

                    //Sets the search type and search value if they are provided by user.
                    int customId = (Convert.ToInt32(srcField.SelectedValue) > 64) ? 65 : Convert.ToInt32(srcField.SelectedValue);
                    // Selected values above 64 collapse to 65 before the cast, matching
                    // DoSearchType. For example, 70 becomes 65 and 12 stays 12.
                    fieldName = (PersonnelSearchType)customId;

                    //Checks which field is selected and gets the value accordingly.
                    if (srcFieldValue.DisplayMode == Infragistics.Web.UI.ListControls.DropDownDisplayMode.DropDown)
                    {

                        // In dropdown mode the search value is the selected item's value, such as
                        // "0" or "1" from the No/Yes list.
                        if (!string.IsNullOrEmpty(srcFieldValue.SelectedValue.ToString()))
                            pValue = srcFieldValue.SelectedValue.ToString();
                    }
                    else
                    {

                        // In typed mode the date fields pass through Uri.UnescapeDataString, which
                        // turns escapes such as %2F back into "/".
                        if (!string.IsNullOrEmpty(srcFieldValue.CurrentValue.ToString()))
                        {
                            if (fieldName == PersonnelSearchType.ACTIVATION_DATE || fieldName == PersonnelSearchType.EXPIRATION_DATE
                                || fieldName == PersonnelSearchType.DATEOFBIRTH || fieldName == PersonnelSearchType.HIRE_DATE)
                                pValue = Uri.UnescapeDataString(srcFieldValue.CurrentValue.ToString());
                            else
                                pValue = srcFieldValue.CurrentValue.ToString();

                            // Activation and expiration dates are compared as text against
                            // FORMAT(..., 'yyyyMMddHH:mm:ss'). The value is first split on spaces
                            // to tell a bare date from a date with a time.
                            if (fieldName == PersonnelSearchType.ACTIVATION_DATE || fieldName == PersonnelSearchType.EXPIRATION_DATE)
                            {
                                try
                                {
                                    string[] dates = pValue.ToString().Split(" ".ToCharArray());

                                    // One token means a bare date. The value is turned into a
                                    // range from local midnight to 23:59:00 local, both converted
                                    // to UTC and written as " BETWEEN 'from' AND 'to'". The
                                    // fixed-width format orders text the same way as time, so the
                                    // BETWEEN comparison on text works.
                                    if (dates.Length == 1)
                                    {
                                        isDateRange = true;
                                        DateTime calculateDate = DateTime.Parse(pValue.ToString());
                                        DateTime fromDate = calculateDate.ToUniversalTime();
                                        DateTime fromDateCutOff = new DateTime(calculateDate.Year, calculateDate.Month, calculateDate.Day, 23, 59, 0);
                                        DateTime EndOfDay = fromDateCutOff.ToUniversalTime();

                                        DateTime toUTCEndOfDay = Convert.ToDateTime(EndOfDay.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND));
                                        string strEndOfDay = toUTCEndOfDay.ToString("yyyyMMddHH:mm:ss");


                                        DateTime toUTCFromDate = Convert.ToDateTime(fromDate.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND));
                                        string strFrom = toUTCFromDate.ToString("yyyyMMddHH:mm:ss");
                                        pValue = string.Format(" BETWEEN '{0}' AND '{1}'", strFrom, strEndOfDay);
                                    }
                                    else if (dates.Length == 3)
                                    {

                                        // Three tokens, such as a date, a time and AM/PM, give a
                                        // single UTC instant in the same text format. isDateRange
                                        // stays false, so this value is later matched with LIKE
                                        // 'value%'.
                                        DateTime calculateDate = DateTime.Parse(pValue.ToString());
                                        DateTime toUTCDate = Convert.ToDateTime(calculateDate.ToString(LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND));
                                        string strDate = toUTCDate.ToUniversalTime().ToString("yyyyMMddHH:mm:ss");
                                        pValue = strDate;
                                    }

                                }
                                catch (Exception)
                                {
                                }
                            }

                            // Birth and hire dates are rewritten as MM/dd/yyyy. This matches SQL
                            // Server's CONVERT style 101, which SetupQueryFields applies to those
                            // columns.
                            if (fieldName == PersonnelSearchType.DATEOFBIRTH || fieldName == PersonnelSearchType.HIRE_DATE)
                            {
                                DateTime s = Convert.ToDateTime(pValue.ToString());
                                pValue = s.ToString("MM/dd/yyyy");
                            }



                        }
                    }

                    // Fills the column expression, the DbType and, for the four APB types, a
                    // ready-made boolean condition for fieldName.
                    SetupQueryFields(fieldName, ref dbType,
                    ref bitWise, ref fieldStr);

                    //Appends the "And" to front of search value if next value needs to be added to where cluase
                    if (found)
                    {
                        // The condition takes one of three shapes: column plus BETWEEN for a date
                        // range, a bitwise condition for the APB flags, or a prefix LIKE for
                        // everything else.
                        if ((fieldName == PersonnelSearchType.ACTIVATION_DATE || fieldName == PersonnelSearchType.EXPIRATION_DATE) && isDateRange)
                            where.Append(" AND " + fieldStr + pValue);
                        else if (fieldName == PersonnelSearchType.APB_IN || fieldName == PersonnelSearchType.APB_OUT ||
                            fieldName == PersonnelSearchType.EXEMPT_FROM_APB || fieldName == PersonnelSearchType.SET_INOUT_ON_NEXT_USE)
                        {
                            where.Append(" AND ");
                            // The No/Yes value decides the result. For APB_IN, "1" writes "(APBSet
                            // = 0 OR APBSet = 4)", and "0" writes " not ( (APBSet = 0 OR APBSet =
                            // 4) ) ".
                            WhereStrng(bitWise, Convert.ToInt32(pValue), dbType, fieldStr, where);
                        }
                        else
                            where.Append(" AND " + fieldStr + " LIKE '" + SqlText(pValue) + "%'");
                    }
                    else
                    {
                        if ((fieldName == PersonnelSearchType.ACTIVATION_DATE || fieldName == PersonnelSearchType.EXPIRATION_DATE) && isDateRange)
                            where.Append(fieldStr + pValue);
                        else if (fieldName == PersonnelSearchType.APB_IN || fieldName == PersonnelSearchType.APB_OUT ||
                            fieldName == PersonnelSearchType.EXEMPT_FROM_APB || fieldName == PersonnelSearchType.SET_INOUT_ON_NEXT_USE)
                            WhereStrng(bitWise, Convert.ToInt32(pValue), dbType, fieldStr, where);
                        else
                            where.Append(fieldStr + " LIKE '" + SqlText(pValue) + "%'");

                        // Same three shapes without the leading AND, since this is the first
                        // condition.
                        found = true;
                    }
                }

                //Builds the where clause accordingly from what are passed in the method and return it.
            
            return where.ToString();
            }
            
        }
    }

    /// <summary>
    /// Makes a value safe to place in a quoted SQL literal by doubling single quotes. null becomes
    /// an empty string.
    /// </summary>
    private static string SqlText(object value)
    {
        return value == null ? string.Empty : value.ToString().Replace("'", "''");
    }

    /// <summary>
    /// Writes a value as a whole number, or as NULL when it is null or does not parse as a long.
    /// long.TryParse allows surrounding spaces, so " 7" gives "7", while "abc" gives "NULL".
    /// </summary>
    private static string SqlNumber(object value)
    {
        long number;
        return value != null && long.TryParse(value.ToString(), out number) ? number.ToString() : "NULL";
    }


    /// <summary>
    /// Without bitWise, it writes either the text after "###" for a "###BETWEEN ... AND ..." value,
    /// or fieldStr=value, or fieldStr LIKE 'value%' when likeSearch is set. With bitWise, it writes
    /// the condition in parentheses, wrapped in not(...) when pValue converts to false. For
    /// example, 0 is false and 1 is true.
    /// </summary>
    private void WhereStrng(string bitWise, Object pValue, DbType dbType, string fieldStr, StringBuilder where, bool likeSearch = false)
    {
        try
        {
            if (String.IsNullOrEmpty(bitWise))
            {
                string valStr = pValue.ToString();
                if (valStr.StartsWith("###BETWEEN") && valStr.Contains(" AND "))
                    where.AppendFormat(" {0} {1} ", fieldStr, valStr.Replace("###", string.Empty));
                else
                {
                    where.Append(fieldStr);
                    if (likeSearch)
                    {
                        where.AppendFormat(" LIKE '{0}%'", valStr);
                    }
                    else
                    {
                        where.Append("=");
                        where.Append(valStr);
                    }
                }

            }
            else
            {
                String prefix = null;
                String postfix = null;

                if (!Convert.ToBoolean(pValue))
                {
                    prefix = " not ( ";
                    postfix = " ) ";
                }

                where.Append(prefix);
                where.Append("(");
                where.Append(bitWise);
                where.Append(")");
                where.Append(postfix);

            }


        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// Maps a search type to its column or SQL expression and DbType. Only the four APB types also
    /// set a bitwise condition. A type with no case leaves all three ref values as the caller set
    /// them.
    /// </summary>
    private void SetupQueryFields(PersonnelSearchType pPersonnelSearchType, ref DbType pDbType,
    ref String pBitWise, ref String pFieldStr)
    {
        switch (pPersonnelSearchType)
        {
            case PersonnelSearchType.USE_DURATION:
                pFieldStr = "DurUse";
                pDbType = DbType.Int32;
                break;

            case PersonnelSearchType.EMBOSSED_ID:
                pFieldStr = "Embossed";
                break;

            case PersonnelSearchType.ENABLED:

                pFieldStr = "Enabled";
                pDbType = DbType.Boolean;
                break;

            case PersonnelSearchType.ESCORT_FLAG:

                pFieldStr = "Escort";
                pDbType = DbType.Boolean;
                break;

            // Two separate APBSet values count as "exempt" here. SET_INOUT_ON_NEXT_USE, APB_IN and
            // APB_OUT use their own pairs below.
            case PersonnelSearchType.EXEMPT_FROM_APB:
                pFieldStr = "ApbSet";
                pBitWise = "APBSet = 2 OR APBSet = 6";
                pDbType = DbType.Boolean;
                break;

            case PersonnelSearchType.EXEMPT_FROM_APB_AREA_CHECKING:
                pFieldStr = "MApbExempt";
                pDbType = DbType.Boolean;
                break;

            case PersonnelSearchType.EXPIRATION_DATE:
                // FORMAT gives the same yyyyMMddHH:mm:ss text that GetSql builds, so the two sides
                // compare as text.
                pFieldStr = "FORMAT(ExprDate, 'yyyyMMddHH:mm:ss')";
                pDbType = DbType.DateTime;
                break;

            case PersonnelSearchType.FACILITY:
                pFieldStr = "Facility";
                pDbType = DbType.Int32;
                break;

            case PersonnelSearchType.FIRST_NAME:
                pFieldStr = "frstname";
                break;

            case PersonnelSearchType.PHONE_EXT:
                pFieldStr = "Phone";
                break;

            case PersonnelSearchType.PIN_NUMBER:
                pFieldStr = "Pin";
                break;
            case PersonnelSearchType.REISSUE:
                pFieldStr = "Issue";
                pDbType = DbType.Int32;
                break;

            case PersonnelSearchType.SET_INOUT_ON_NEXT_USE:
                pFieldStr = "ApbSet";
                pBitWise = "APBSet = 3 OR APBSet = 7";
                pDbType = DbType.Boolean;
                break;

            case PersonnelSearchType.SHUNT:
                pFieldStr = "Shunt";
                pDbType = DbType.Boolean;
                break;

            case PersonnelSearchType.SHUNT_GROUP:
                pFieldStr = "ShuntId";
                pDbType = DbType.Int32;
                break;

            case PersonnelSearchType.SOC_SEC_NUM:
                pFieldStr = "SSN";
                break;

            case PersonnelSearchType.LIVES_ON_SITE:
                pFieldStr = "Resident";
                pDbType = DbType.Boolean;
                break;

            case PersonnelSearchType.MANAGER:
                pFieldStr = "Supervisor";
                break;

            case PersonnelSearchType.FIRST_IN_CONTROL:
                pFieldStr = "FirstInControl";
                break;

            case PersonnelSearchType.TRACKED:
                pFieldStr = "Track";
                pDbType = DbType.Boolean;
                break;

            case PersonnelSearchType.VEHICLE_MAKE:
                pFieldStr = "Vehicle";
                break;

            case PersonnelSearchType.VEHICLE_TAG:
                pFieldStr = "VehicleTag";
                pDbType = DbType.Boolean;
                break;

            case PersonnelSearchType.HIRE_DATE:
                // Style 101 gives mm/dd/yyyy, which matches the MM/dd/yyyy value that GetSql
                // builds for hire and birth dates.
                pFieldStr = "CONVERT(VARCHAR(10),SDate,101)";
                pDbType = DbType.DateTime;
                break;

            case PersonnelSearchType.HOLIDAY_CALENDAR:
                pFieldStr = "HolidayCalendar";
                pDbType = DbType.Int32;
                break;

            case PersonnelSearchType.IN_AREA:
                pFieldStr = "APBArea";
                pDbType = DbType.Int32;
                break;

            case PersonnelSearchType.INITIAL_LOAD:
                pFieldStr = "InitLoad";
                pDbType = DbType.Boolean;
                break;

            case PersonnelSearchType.LAST_NAME:
                pFieldStr = "lastname";
                break;

            case PersonnelSearchType.LICENSE_NUMBER:
                pFieldStr = "License";
                break;

            case PersonnelSearchType.LOCATION:
                pFieldStr = "LocationId";
                break;

            case PersonnelSearchType.MIDDLE_INITIAL:
                pFieldStr = "MiddleName";
                break;

            case PersonnelSearchType.PERSON_ID:
                pFieldStr = "p.personid"; 
                pDbType = DbType.Guid;
                break;

            case PersonnelSearchType.PHONE:
                pFieldStr = "ContPhone";
                break;
            case PersonnelSearchType.COMPANY:
                pFieldStr = "CompanyID";
                break;
            case PersonnelSearchType.DATEOFBIRTH:
                pFieldStr = "CONVERT(VARCHAR(10),DateOfBirth,101)";
                pDbType = DbType.DateTime;
                break;
            case PersonnelSearchType.POINT_ACCESS:
                // isnull turns a missing PointAccess value into 0 before the comparison.
                pFieldStr = "isnull(PointAccess,0)";
                pDbType = DbType.Int32;
                break;

            case PersonnelSearchType.DEPARTMENT:
                pFieldStr = "DeptID";
                break;

            case PersonnelSearchType.ACCESSTIME:
                pFieldStr = "AccessTime";
                pDbType = DbType.Int32;
                break;

            case PersonnelSearchType.ACTIVATION_DATE:
                pFieldStr = "FORMAT(ActvDate, 'yyyyMMddHH:mm:ss')";
                pDbType = DbType.DateTime;
                break;

            case PersonnelSearchType.APB_IN:
                pFieldStr = "ApbSet";
                pDbType = DbType.Boolean;
                pBitWise = "APBSet = 0 OR APBSet = 4";
                break;

            case PersonnelSearchType.APB_OUT:
                pFieldStr = "ApbSet";
                pBitWise = "APBSet = 1 OR APBSet = 5";
                pDbType = DbType.Boolean;
                break;

            case PersonnelSearchType.BADGE:
                pFieldStr = "badge";
                pDbType = DbType.Int64;
                break;

            case PersonnelSearchType.BADGE_USE_LIMIT:
                pFieldStr = "UseCount";
                pDbType = DbType.Int32;
                break;
        }
    }

    /// <summary>
    /// Loads and displays the list of badges.
    /// </summary>
    protected void LoadGrid(PagedItemResultDataSet pDataList, int pageNumber)
    {
        // Configures the data set for one page: 15 rows, the page number, the time-format index
        // from session, the UTC offset and the mapped Sort. It then downloads the page and records
        // the total. On any error it only logs, and _dataset1 keeps its previous value.
        try
        {
            PageNumber = pageNumber;
            pDataList.itemspro.PageSize = 15;
            pDataList.itemspro.CurrentPage = pageNumber;
            // Convert.ToInt16 gives 0 when the session key is missing. Otherwise it passes the
            // dropdown index, 0 or 1, rather than the row value.
            pDataList.TimeFormat = Convert.ToInt16(Session["SelectedIndex"]);
            pDataList.UTCOffset = ClientUTCOffset;
            pDataList.Sort = Sort;
            _dataset1 = pDataList.itemspro.DownloadNextPage();
            this.totalRowCount = pDataList.TotalItems;

        }
        catch (Exception ex)
        {
            ILog logger = VelriRex.Logging.Logger.GetLogger("CardAccess.Web.UI");
            if (logger != null)
                logger.ErrorFormat("- LoadGrid() - {0}", ex.Message);
        }
    }

    /// <summary>
    /// Stores the selected time format.
    /// </summary>
    /// 
    private void GetData()
    {
        // Stores the selected time-format index, which LoadGrid reads on the next grid binding.
        Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;
    }

    /// <summary>
    /// Sets the column name and dimensions to each and every column of the grid.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2,
        string column3, string column4, string column5, string column6, string column7)
    {
        // For each of the eight keys that exists in the row, it unhides the column, sets its
        // localized header and places it at positions 0 to 7. Keys missing from the row are
        // skipped.
        try
        {
            // The last name is the first column in the search results
            GridRecordItem gri = gr.Items.FindItemByKey(column0);
            if (gri != null)
            {
                gri.Column.Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("String_Last_Name");
                gri.Column.VisibleIndex = 0;
            }
            gri = gr.Items.FindItemByKey(column1);
            if (gri != null)
            {
                gri.Column.Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("String_First_Name");
                gri.Column.VisibleIndex = 1;
            }
            gri = gr.Items.FindItemByKey(column2);
            if (gri != null)
            {
                gri.Column.Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("String_Facility"); //ok
                gri.Column.VisibleIndex = 2;
            }
            gri = gr.Items.FindItemByKey(column3);
            if (gri != null)
            {
                gri.Column.Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("String_BadgeNo"); //ok
                gri.Column.VisibleIndex = 3;
            }
            gri = gr.Items.FindItemByKey(column4);
            if (gri != null)
            {
                gri.Column.Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("String_Enabled"); //ok
                gri.Column.VisibleIndex = 4;
            }
            gri = gr.Items.FindItemByKey(column5);
            if (gri != null)
            {
                gri.Column.Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("PersonnelView_ActivationDate");
                gri.Column.VisibleIndex = 5;

                try
                {
                    // Activation dates are reparsed from the cell's Value and redisplayed in the
                    // global date-time format. A parse failure is logged and that cell keeps its
                    // text.
                    if (!string.IsNullOrEmpty(gri.Text))
                        gri.Text = DateTime.Parse(gri.Value.ToString()).ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
                        
                }
                catch (Exception ex)
                {
                    ILog logger = VelriRex.Logging.Logger.GetLogger("CardAccess.Web.UI");
                    if (logger != null)
                        logger.ErrorFormat("- ActivationDate - {0}", ex.Message);
                }

            }
            gri = gr.Items.FindItemByKey(column6);
            if (gri != null)
            {
                gri.Column.Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("String_ExpirationDate");
                gri.Column.VisibleIndex = 6;
                try
                {
                    // Same reformatting for expiration dates, with its own log entry on failure.
                    if (!string.IsNullOrEmpty(gri.Text))
                       gri.Text = DateTime.Parse(gri.Value.ToString()).ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
                        
                }
                catch (Exception ex)
                {
                    ILog logger = VelriRex.Logging.Logger.GetLogger("CardAccess.Web.UI");
                    if (logger != null)
                        logger.ErrorFormat("- ExpirationDate - {0}", ex.Message);
                }

            }
            gri = gr.Items.FindItemByKey(column7);
            if (gri != null)
            {
                gri.Column.Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit"); //OK
                gri.Column.VisibleIndex = 7;
            }
        }
        catch (Exception e)
        {
            ILog logger = VelriRex.Logging.Logger.GetLogger("CardAccess.Web.UI");
            if (logger != null)
                logger.ErrorFormat("-initializeGrid()- {0}", e.Message);
        }
    }

    #endregion

    #region Miscellaneous Functions
    /// <summary>
    /// Holds the fields description for all the personnel search type.
    /// </summary>
    /// <param name="pst">search type</param>
    /// <returns>string</returns>
    private string GetSearchTypeDescription(PersonnelSearchType pst)
    {
        // Returns the localized dropdown text for a search type, or null for any type without a
        // case. FieldDataBind leaves null types out of the dropdown.
        string description = null;

        switch (pst)
        {
            case PersonnelSearchType.BADGE:
                description = LanguageLoader.GetText("String_BadgeNumber");
                break;
            case PersonnelSearchType.FACILITY:
                description = LanguageLoader.GetText("String_Facility");
                break;
            case PersonnelSearchType.FIRST_NAME:
                description = LanguageLoader.GetText("String_First_Name");
                break;
            case PersonnelSearchType.MIDDLE_INITIAL:
                description = LanguageLoader.GetText("String_MiddleName");
                break;
            case PersonnelSearchType.LAST_NAME:
                description = LanguageLoader.GetText("String_Last_Name");
                break;
            case PersonnelSearchType.EMBOSSED_ID:
                description = LanguageLoader.GetText("PersonnelView_EmbossedID");
                break;
            case PersonnelSearchType.REISSUE:
                description = LanguageLoader.GetText("String_ReIssue");
                break;
            case PersonnelSearchType.PIN_NUMBER:
                description = LanguageLoader.GetText("PersonnelView_PINCode");
                break;
            case PersonnelSearchType.ACCESSTIME:
                description = LanguageLoader.GetText("PersonnelView_AccessTime");
                break;
            case PersonnelSearchType.BADGE_USE_LIMIT:
                description = LanguageLoader.GetText("PersonnelView_BadgeUseLimit");
                break;
            case PersonnelSearchType.HOLIDAY_CALENDAR:
                description = LanguageLoader.GetText("PersonnelView_HolidayCalendar");
                break;
            case PersonnelSearchType.ACTIVATION_DATE:
                description = LanguageLoader.GetText("PersonnelView_ActivationDate");
                break;
            case PersonnelSearchType.EXPIRATION_DATE:
                description = LanguageLoader.GetText("PersonnelView_ExpirationDate");
                break;
            case PersonnelSearchType.ENABLED:
                description = LanguageLoader.GetText("String_Enabled");
                break;
            case PersonnelSearchType.TRACKED:
                description = LanguageLoader.GetText("String_Tracked");
                break;
            case PersonnelSearchType.ESCORT_FLAG:
                description = LanguageLoader.GetText("PersonnelView_Escorted");
                break;
            case PersonnelSearchType.LIVES_ON_SITE:
                description = LanguageLoader.GetText("PersonnelView_StayonPanel");
                break;

            case PersonnelSearchType.INITIAL_LOAD:
                description = LanguageLoader.GetText("PersonnelView_InitialDownload");
                break;

            case PersonnelSearchType.VEHICLE_TAG:
                description = LanguageLoader.GetText("String_VehicleTag");
                break;

            case PersonnelSearchType.POINT_ACCESS:
                description = LanguageLoader.GetText("String_DedicatedAccess");
                break;

            case PersonnelSearchType.USE_DURATION:
                description = LanguageLoader.GetText("PersonnelView_DurationUse");
                break;

            case PersonnelSearchType.SET_INOUT_ON_NEXT_USE:
                description = LanguageLoader.GetText("PersonnelView_SetINOUTonNextUse");
                break;

            case PersonnelSearchType.APB_IN:
                description = LanguageLoader.GetText("String_APBIn");
                break;

            case PersonnelSearchType.APB_OUT:
                description = LanguageLoader.GetText("PersonnelView_APBOut");
                break;

            case PersonnelSearchType.EXEMPT_FROM_APB:
                description = LanguageLoader.GetText("PersonnelView_ExemptfromAPB");
                break;

            case PersonnelSearchType.IN_AREA:
                description = LanguageLoader.GetText("PersonnelView_InArea");
                break;

            case PersonnelSearchType.EXEMPT_FROM_APB_AREA_CHECKING:
                description = LanguageLoader.GetText("PersonnelView_ExemptfromAPBAreaChecking");
                break;

            case PersonnelSearchType.SHUNT_GROUP:
                description = LanguageLoader.GetText("PersonnelView_ShuntGroup");
                break;

            case PersonnelSearchType.SHUNT:
                description = LanguageLoader.GetText("PersonnelView_ShuntByDesignatedReader");
                break;

            case PersonnelSearchType.SOC_SEC_NUM:
                description = LanguageLoader.GetText("PersonnelView_SocSecNum");
                break;

            case PersonnelSearchType.COMPANY:
                description = LanguageLoader.GetText("String_Company");
                break;

            case PersonnelSearchType.DEPARTMENT:
                description = LanguageLoader.GetText("String_Department");
                break;

            case PersonnelSearchType.LOCATION:
                description = LanguageLoader.GetText("String_Location");
                break;

            case PersonnelSearchType.HIRE_DATE:
                description = LanguageLoader.GetText("String_HireDate");
                break;

            case PersonnelSearchType.MANAGER:
                description = LanguageLoader.GetText("String_Supervisor");
                break;

            case PersonnelSearchType.DATEOFBIRTH:
                description = LanguageLoader.GetText("PersonnelView_DateofBirth");
                break;

            case PersonnelSearchType.PHONE:
                description = LanguageLoader.GetText("PersonnelView_Phone");
                break;

            case PersonnelSearchType.PHONE_EXT:
                description = LanguageLoader.GetText("PersonnelView_PhoneExt");
                break;

            case PersonnelSearchType.VEHICLE_MAKE:
                description = LanguageLoader.GetText("PersonnelView_VehicleMake");
                break;

            case PersonnelSearchType.LICENSE_NUMBER:
                description = LanguageLoader.GetText("PersonnelView_LicensePlate");
                break;
        }

        return description;
    }


    /// <summary>
    /// Adds one hard-coded field row. CustomFieldID takes its default of -1, so each search type
    /// can appear only once under the table's key.
    /// </summary>
    private static void AddFindRow(DataTable pDataTable, int pValue, string pDescription)
    {
        DataRow dr = pDataTable.NewRow();
        dr["SearchType"] = pValue;
        dr["FieldName"] = pDescription;

        //Adds it to the dropdown.
        pDataTable.Rows.Add(dr);
    }


    /// <summary>
    /// This method will get all the custom fields from the database and load them into the search dropdown.
    /// </summary>
    /// <param name="pDataTable"></param>
    private static void PopulateCustomFields(DataTable pDataTable)
    {
        DataSet ds  =   Obmelor.Web.Controllers.BaseController.GetResultSet("customfields");

        if (ds != null && ds.Tables.Count > 0) 
        {
            DataTable table = ds.Tables[0];
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow dr in table.Rows)
                {
                    DataRow dr1 = pDataTable.NewRow();

                    int userFieldId = Convert.ToInt32(dr["UserFieldID"]);
                    int rowNumber = (int)PersonnelSearchType.CUSTOM_FIELDS + userFieldId;

                    dr1["SearchType"] = rowNumber;
                    dr1["FieldName"] = dr["UserFieldName"].ToString();
                    dr1["CustomFieldID"] = userFieldId;

                    //Adds it to the dropdown.
                    pDataTable.Rows.Add(dr1);
                }
            }
        }
    }
    #endregion

    #region button Events

    private void DisableButton()
    {

    }

    /// <summary>
    /// Handles the action based on which selection is made.
    /// </summary>
    /// 

    protected void btnFind_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        // Turning ShowAll off makes GetSql build a filter on the next grid binding. Resetting the
        // page index to 0 starts the results at page 1.
        Session["ShowAll"] = false;
        PersonalGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
        DoFind();
    }

    private void ButtonEnableDisable(bool p, bool p_2)
    {
       
    }

    /// <summary>
    /// Show all the personnel.
    /// </summary>
    /// 
    protected void btnShowAll_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        // Both this line and loadAll set ShowAll, so the next grid binding lists every badge with
        // no filter.
        Session["ShowAll"] = true;
        loadAll();
        ButtonEnableDisable(false, false);
    }

    /// <summary>
    /// A postback method to clear all the selected values.
    /// </summary>
    /// 
    protected void btnClear_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        // Empties every search input, clears both dropdown selections, unticks the range and
        // disables the "to" box. ShowAll is set, so the next binding lists everything.
        srcBadgeForm.Value = null;
        srcBadgeTo.Value = null;
        srcFacility.Value = null;
        srcFrstName.Value = "";
        srcLastName.Value = "";
        srcGrpNo.CurrentValue = string.Empty;
        srcGrpNo.SelectedItemIndex = -1;
        srcChkBox.Checked = false;
        srcBadgeTo.Enabled = false;

        Session["ShowAll"] = true;
        srcField.CurrentValue = string.Empty;
        srcField.SelectedItemIndex = -1;
        srcFieldValue.CurrentValue = "";
    }

    #endregion

    /// <summary>
    /// Changing the search field switches the value editor between a list and free text; see
    /// DoSearchType.
    /// </summary>
    protected void srcField_ValueChanged(object sender, EventArgs e)
    {
        DoSearchType();
    }

    private void DoSearchType()
    {
        // Same collapse as GetSql: any value above 64 becomes 65. Yes/no types get a No/Yes list,
        // lookup types get a list loaded from the database, and all other types get typed entry
        // with the list emptied.
        int pType = Convert.ToInt32(srcField.SelectedValue);

        int customId = (pType > 64) ? 65 : pType;
        switch ((PersonnelSearchType)customId)
        {
            case PersonnelSearchType.POINT_ACCESS:
            case PersonnelSearchType.USE_DURATION:
            case PersonnelSearchType.ENABLED:
            case PersonnelSearchType.TRACKED:
            case PersonnelSearchType.ESCORT_FLAG:
            case PersonnelSearchType.INITIAL_LOAD:
            case PersonnelSearchType.VEHICLE_TAG:
            case PersonnelSearchType.APB_IN:
            case PersonnelSearchType.APB_OUT:
            case PersonnelSearchType.EXEMPT_FROM_APB_AREA_CHECKING:
            case PersonnelSearchType.EXEMPT_FROM_APB:
            case PersonnelSearchType.SET_INOUT_ON_NEXT_USE:
            case PersonnelSearchType.SHUNT:               
            case PersonnelSearchType.LIVES_ON_SITE:
            case PersonnelSearchType.MANAGER:
            case PersonnelSearchType.FIRST_IN_CONTROL:
                srcFieldValue.DisplayMode = Infragistics.Web.UI.ListControls.DropDownDisplayMode.DropDown;
                SetupNoYesList();
                break;    

            case PersonnelSearchType.HOLIDAY_CALENDAR:
                srcFieldValue.DisplayMode = Infragistics.Web.UI.ListControls.DropDownDisplayMode.DropDown;
                SetupHolidayCalendar();
                break;

            case PersonnelSearchType.IN_AREA:
                srcFieldValue.DisplayMode = Infragistics.Web.UI.ListControls.DropDownDisplayMode.DropDown;
                SetupInArea();
                break;

            case PersonnelSearchType.SHUNT_GROUP:
                srcFieldValue.DisplayMode = Infragistics.Web.UI.ListControls.DropDownDisplayMode.DropDown;
                SetupShuntGroup();
                break;

            case PersonnelSearchType.COMPANY:
                srcFieldValue.DisplayMode = Infragistics.Web.UI.ListControls.DropDownDisplayMode.DropDown;
                SetupCompany();
                break;

            case PersonnelSearchType.DEPARTMENT:
                srcFieldValue.DisplayMode = Infragistics.Web.UI.ListControls.DropDownDisplayMode.DropDown;
                SetupDepartment();
                break;

            case PersonnelSearchType.LOCATION:
                srcFieldValue.DisplayMode = Infragistics.Web.UI.ListControls.DropDownDisplayMode.DropDown;
                SetupLocation();
                break;

            default:
                srcFieldValue.DataSource = null;
                srcFieldValue.DisplayMode = Infragistics.Web.UI.ListControls.DropDownDisplayMode.DropDownList;
                srcFieldValue.DataSource = null;
                srcFieldValue.Items.Clear();
                srcFieldValue.CurrentValue = string.Empty;
                break;
        }

       
    }

    /// <summary>
    /// Builds a two-row list, 0 for No and 1 for Yes, keyed on ValueMember. GetSql converts these
    /// values with Convert.ToInt32 for the APB flags, and uses them as LIKE text for the other
    /// yes/no fields.
    /// </summary>
    private void SetupNoYesList()
    {
        //Loads the value in the value text box according to search field selected, if required.
        DataTable dt = null;

        if (dt == null)
        {
            dt = new DataTable("NoYes");

            //Value Column
            DataColumn column;
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "ValueMember";
            column.ReadOnly = false;
            dt.Columns.Add(column);

            //Display Column
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "DisplayMember";
            column.ReadOnly = false;
            dt.Columns.Add(column);

            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = dt.Columns["ValueMember"];
            dt.PrimaryKey = PrimaryKeyColumns;

            DataRow row = dt.NewRow();
            row["ValueMember"] = 0;
            row["DisplayMember"] = LanguageLoader.GetText("PersonnelView_No");
            dt.Rows.Add(row);

            row = dt.NewRow();
            row["ValueMember"] = 1;
            row["DisplayMember"] = LanguageLoader.GetText("String_Yes");
            dt.Rows.Add(row);
        }

        srcFieldValue.DataSource = dt;
        srcFieldValue.TextField = "DisplayMember";
        srcFieldValue.ValueField = "ValueMember";
    }
    
    /// <summary>
    /// Binds the company lookup only when MiscUtils.GotData accepts the result. Otherwise the value
    /// list keeps whatever source it had before.
    /// </summary>
    private void SetupCompany()
    {
        DataSet dw = ClientData.GetResultSet("companyidlookup", null);

        if (MiscUtils.GotData(dw))
        {
            DataTable dt = dw.Tables[0];

            srcFieldValue.DataSource = dt;
            srcFieldValue.TextField = "DisplayMember";
            srcFieldValue.ValueField = "ValueMember";
        }
    }

    /// <summary>
    /// Holiday calendar lookup, bound only when data comes back, with the same display and value
    /// columns.
    /// </summary>
    private void SetupHolidayCalendar()
    {
        DataSet ds = ClientData.GetResultSet("mholidaylookup", null);

        if (MiscUtils.GotData(ds))
        {
            DataTable dt = ds.Tables[0];

            srcFieldValue.DataSource = dt;
            srcFieldValue.TextField = "DisplayMember";
            srcFieldValue.ValueField = "ValueMember";
        }
    }

    /// <summary>
    /// APB area lookup for the IN_AREA search, bound under the same GotData check.
    /// </summary>
    private void SetupInArea()
    {
        DataSet dw = ClientData.GetResultSet("apbareaslookup", null);

        if (MiscUtils.GotData(dw))
        {
            DataTable dt = dw.Tables[0];

            srcFieldValue.DataSource = dt;
            srcFieldValue.TextField = "DisplayMember";
            srcFieldValue.ValueField = "ValueMember";
        }
    }

    /// <summary>
    /// Shunt group lookup, bound only when the result set has data.
    /// </summary>
    private void SetupShuntGroup()
    {
        DataSet ds = ClientData.GetResultSet("mshuntlookup", null);

        if (MiscUtils.GotData(ds))
        {
            DataTable dt = ds.Tables[0];

            srcFieldValue.DataSource = dt;
            srcFieldValue.TextField = "DisplayMember";
            srcFieldValue.ValueField = "ValueMember";
        }
    }

    /// <summary>
    /// Department lookup, bound only when data comes back.
    /// </summary>
    private void SetupDepartment()
    {
        DataSet ds = ClientData.GetResultSet("departmentlookup", null);

        if (MiscUtils.GotData(ds))
        {
            DataTable dt = ds.Tables[0];

            srcFieldValue.DataSource = dt;
            srcFieldValue.TextField = "DisplayMember";
            srcFieldValue.ValueField = "ValueMember";
        }
    }

    /// <summary>
    /// Location lookup, bound only when the result set has data.
    /// </summary>
    private void SetupLocation()
    {
        DataSet ds = ClientData.GetResultSet("locationlookup", null);

        if (MiscUtils.GotData(ds))
        {
            DataTable dt = ds.Tables[0];


            srcFieldValue.DataSource = dt;
            srcFieldValue.TextField = "DisplayMember";
            srcFieldValue.ValueField = "ValueMember";
        }
    }

    private void DoFind()
    {
    }
}
