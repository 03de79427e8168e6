/*
 * Lists access groups in a paged grid with a search filter, and also handles delete requests. Each
 * load sets the page title and sets the toolbar buttons from the operator's security level. A
 * query string Type of AjaxDelete sends the request into DeleteRecord, which ends the response.
 * Grid data is pulled in CustomDataBinding: the grid's page index goes to FindAGListPaging, which
 * builds a data set from the GetSql filter, and LoadGrid downloads one 15-row page of it. The
 * ShowAll flag in ViewState is set by the Find, Show All and Clear buttons and decides whether
 * GetSql returns a filter or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Paging;
using Infragistics.Web.UI;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.WebUI.WebDataInput;
using Telratix.Common;
using VelriRex.Languages;
using System.Web.Services;

public partial class Access_AccessGroups_AccessGroupsBrowser : BasePage
{
    /// <summary>
    /// Created only on the delete path; unset on any other request.
    /// </summary>
    private AccessGroupsController _controller;
    /// <summary>
    /// Rows of the current grid page, filled by LoadGrid; CustomDataBinding swaps a null value for
    /// an empty list.
    /// </summary>
    private List<PagedItemResult> _dataset1;
    /// <summary>
    /// Total matching rows across all pages, used to decide whether paging controls appear.
    /// </summary>
    private int totalRowCount;
    private PagedItemResultDataSet pagedItemResultList;

    /// <summary>
    /// Localized texts set by SetLanguageResource on first load only, so they stay null on
    /// postbacks.
    /// </summary>
    public string DeletePrompt { get; set; }
    public string NullValueCheck { get; set; }
    public string SuccessMessage { get; set; }
    /// <summary>
    /// Search panel header: the search title and the collapse hint, separated by three spaces.
    /// </summary>
    public string CollapseMessage
    {
        get { return LanguageLoader.GetText("Web_SearchForAccessGroups") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage"); }
    }

    public string ExpandMessage
    {
        get { return LanguageLoader.GetText("Web_SearchForAccessGroups") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage"); }
    }

    /// <summary>
    /// Builds the filter for the paged query from the search fields, or null for no filter.
    /// Example: number "12" and name "O'Neil" give "AgrpNo = 12 AND Description LIKE 'O''Neil%'".
    /// Null is returned when ShowAll is set and on the first load, so both cases list every group.
    /// </summary>
    private string GetSql
    {
        get
        {
            if (Convert.ToBoolean(ViewState["ShowAll"]))
            {
                return null;
            }

            bool blnFirstCondition = false;
            StringBuilder sqlString = new StringBuilder();

            int agNo;
            // Text that does not parse as an int adds no condition and raises no error.
            if (!String.IsNullOrEmpty(srcAGNo.Text) && int.TryParse(srcAGNo.Text, out agNo))
            {
                sqlString.Append("AgrpNo = " + agNo);
                blnFirstCondition = true;
            }

            if (!String.IsNullOrEmpty(srcAGName.Value.ToString()))
            {
                // Single quotes are doubled to keep the name inside the SQL string literal.
                var agName = srcAGName.Value.ToString().Replace("'", "''");
                // blnFirstCondition tells whether an AND must join this condition to the number
                // condition.
                if (blnFirstCondition)
                {
                    sqlString.Append(" AND Description LIKE '" + agName + "%'");
                }
                else
                {
                    sqlString.Append("Description LIKE '" + agName + "%'");
                    blnFirstCondition = true;
                }
            }

            // On a postback with both fields empty, this returns an empty string, not null.
            return IsPostBack ? sqlString.ToString() : null;
        }
    }

    /// <summary>
    /// The client's UTC offset as stored in Session, or 0 when none is stored; it is passed with
    /// every page download.
    /// </summary>
    private int ClientUTCOffset
    {
        get
        {
            var intClientUTCOffset = 0;
            if (Session["UTCOffset"] != null)
            {
                intClientUTCOffset = Convert.ToInt32(Session["UTCOffset"].ToString());
            }
            return intClientUTCOffset;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("String_Access_Groups");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/accgrp.ico");

        // Delete path, with the object id taken from the query string. Security levels 4, 6 and 99
        // end the response without deleting. Otherwise DeleteRecord ends it, so the rest of
        // Page_Load never runs for this request.
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            var oDeleteSecLevel = GetSecurityLevel(Convert.ToString(Request.QueryString["caObjectID"]), 8);
            if (oDeleteSecLevel == 4 || oDeleteSecLevel == 6 || oDeleteSecLevel == 99)
            {
                Response.End();
            }
            else
            {
                DeleteRecord();
            }
        }

        ScreenDeviceType = 8;

        if (!IsPostBack)
        {
            // On first load only, this fills the time format list and restores the last choice
            // from Session, defaulting to index 1.
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);
            if (Session["SelectedIndex"] == null)
            {
                Session["SelectedIndex"] = 1;
            }
            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());
            // The first display lists all groups until Find is pressed.
            ViewState["ShowAll"] = true;

            SetLanguageResource();

        }

        ((NavItem)AccessGroupsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((NavItem)AccessGroupsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;

        // See what rights the user has, and disable buttons
        var oSecLevel = GetSecurityLevel(string.Empty, ScreenDeviceType);
        // Edit and Delete are disabled above on every load; levels 4 and 6 also disable New.
        AccessGroupsToolbar.SecurityLevel = oSecLevel;
        if (oSecLevel == 4 || oSecLevel == 6)
        {
            ((NavItem)AccessGroupsToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;
        }

        AccessGroupsGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
    }

    /// <summary>
    /// Runs for every row: it hides all columns, then shows only the number, name and last-modified
    /// columns, in that order, with localized headers.
    /// </summary>
    protected void AccessGroupsGrid_OnInitializeRow(object sender, RowEventArgs e)
    {
        AccessGroupsGrid.HideAllColumns(e.Row);                

        InitializeGrid(e.Row, "KeyValue1", "ItemName", "LastModified");
        AccessGroupsGrid.MakeEqualSizeColumun(e.Row);
    }

    /// <summary>
    /// The grid requests its data here. The page index is kept under "AGGridPageIndex" and turned
    /// into a 1-based page number, so index 0 fetches page 1.
    /// </summary>
    protected void AccessGroupsGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {
        WebDataGrid sender1 = AccessGroupsGrid.ConfigGrid;

        PageIndex = sender1.Behaviors.Paging.PageIndex;
        KeepGridPageIndex(sender1, "AGGridPageIndex");

        var intPageNumber = sender1.Behaviors.Paging.PageIndex + 1;
        FindAGListPaging(intPageNumber);

        AccessGroupsGrid.DataSet = _dataset1 == null ? new List<PagedItemResult>() : _dataset1;
        AccessGroupsGrid.TotalRowCount = totalRowCount;
        // Example: 20 rows with a page size of 15 show paging, while 15 rows do not.
        AccessGroupsGrid.EnabledPaging = totalRowCount > sender1.Behaviors.Paging.PageSize;
    }

    protected void btnFind_Click(object sender, ButtonEventArgs e)
    {
        // A new search restarts at the first page and switches from listing all groups to using
        // the filter.
        AccessGroupsGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
        ViewState["ShowAll"] = false;
    }

    protected void btnShowAll_Click(object sender, ButtonEventArgs e)
    {
        ViewState["ShowAll"] = true;
    }

    /// <summary>
    /// Clears both criteria and the time format choice (-1 selects nothing), then lists all groups
    /// again.
    /// </summary>
    protected void btnClear_Click(object sender, ButtonEventArgs e)
    {
        srcAGNo.Value = null;
        srcAGName.Value = null;
        cboTimeFormat.SelectedItemIndex = -1;
        ViewState["ShowAll"] = true;
    }

    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        // Kept in Session so that LoadGrid and later first loads use this choice.
        Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;
    }

    #region Methods

    /// <summary>
    /// Downloads one 15-row page for a 1-based page number, using the session's time format and UTC
    /// offset, and records the total item count.
    /// </summary>
    private void LoadGrid(PagedItemResultDataSet pDataList, int pageNumber)
    {
        pDataList.itemspro.PageSize = 15;
        pDataList.itemspro.CurrentPage = pageNumber;
        pDataList.TimeFormat = Convert.ToInt16(Session["SelectedIndex"]);
        pDataList.UTCOffset = ClientUTCOffset;
        _dataset1 = pDataList.itemspro.DownloadNextPage();
        totalRowCount = pDataList.TotalItems;
    }

    private void FindAGListPaging(int pageNumber)
    {
        // A new data set is built on every binding from the "accessgroupsgrid" query and the
        // current filter.
        pagedItemResultList = new PagedItemResultDataSet("accessgroupsgrid", GetSql);
        LoadGrid(pagedItemResultList, pageNumber);            
    }

    /// <summary>
    /// Deletes the group whose object id is in the query string, then triggers a panel download for
    /// its badges. Panel references and the badge list are gathered before DeleteItem runs and are
    /// used only if it returns an empty status.
    /// </summary>
    private void DeleteRecord()
    {

        if (Request.QueryString["caObjectID"] != null)
        {

            _controller = new AccessGroupsController();

            // Throws if caObjectID is not a valid GUID string.
            Guid selectedCAObjectID = (Guid)new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
            // agNo is optional; when it is missing, the controller's AccessGroupNo is left
            // unchanged.
            if (Request.QueryString["agNo"] != null && !string.IsNullOrEmpty(Request.QueryString["agNo"].ToString()))
            {
                _controller.AccessGroupNo = Convert.ToInt32(Request.QueryString["agNo"].ToString());
            }

            QueryParamList list = new QueryParamList();
            list.AddParam("caObjectID", DbType.Guid, selectedCAObjectID);
            DataSet panelListDataSet = ClientData.GetResultSet("accessgroupdetailbyobjectid", list);                                                

            List<int> oPnlRefList = new List<int>();
            DataSet badgeListDataSet = null;            

            if (MiscUtils.GotData(panelListDataSet))
            {
                // Takes the distinct panel numbers from the group's detail rows; the Union with an
                // empty list removes duplicates.
                oPnlRefList = oPnlRefList.Union(panelListDataSet.Tables[0].AsEnumerable().Select(s => s.Field<int>("PnlRef"))).ToList();

                if (oPnlRefList.Count > 0)
                {                    
                    var hsLookupAccessGP = ClientData.GetResultSet("panellookup");

                    if (MiscUtils.GotData(hsLookupAccessGP))
                    {
                        // Panels of type 100 or above in the panel lookup are removed. Example:
                        // refs {3,5,7} with panel 5 of type 120 leave {3,7}.
                        oPnlRefList = oPnlRefList.Except(hsLookupAccessGP.Tables[0].Select("PanelType >= 100").AsEnumerable().Select(s => s.Field<int>("ValueMember"))).ToList();
                    }
                   
                    // Badges are fetched only when the group has panel references, so a group
                    // without panels triggers no download.
                    badgeListDataSet = GetBadgeList(_controller.AccessGroupNo);                    
                }
            }

            // An empty status means success; any other text is shown to the user as a message.
            var oStatus = _controller.DeleteItem(selectedCAObjectID);

            if (string.IsNullOrEmpty(oStatus))
            {
                if (MiscUtils.GotData(badgeListDataSet)) // check if the access group has any badge
                {
                    _controller.DoPanelDownloadAfterAGDelete(oPnlRefList, badgeListDataSet);
                }
            }
            else
            {
                ShowMessage(oStatus);
            }
        }

        // Ends the response whether or not an id was supplied.
        Response.End();
    }

    private DataSet GetBadgeList(int AccessGroupNo)
    {
        return _controller.GetBadgeList(AccessGroupNo);
    }

    private void SetLanguageResource()
    {
        DeletePrompt = LanguageLoader.GetText("String_DeletePrompt");
        NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
        SuccessMessage = LanguageLoader.GetText("String_DeleteMessage");
        lblAGNo.Text = LanguageLoader.GetText("AccessGroupsView_AccessGroupNo");
        lblAGName.Text = LanguageLoader.GetText("AccessGroupsView_AccessGroupName");
        btnFind.Text = LanguageLoader.GetText("String_Toolbar_Search");
        btnClear.Text = LanguageLoader.GetText("String_Clear");
        btnShowAll.Text = LanguageLoader.GetText("String_Show_All");
        WebPanel1.Groups[0].Text = CollapseMessage;
    }

    /// <summary>
    /// Each named column found in the row is shown at visible position 0, 1 or 2, with a localized
    /// header.
    /// </summary>
    private void InitializeGrid(GridRecord gr, string column0, string column1, string column3)
    {
        var gridRecordItem = gr.Items.FindItemByKey(column0);
        if (gridRecordItem != null)
        {
            gridRecordItem.Column.Hidden = false;
            gridRecordItem.Column.Header.Text = LanguageLoader.GetText("AccessGroupsView_AGNo");
            gridRecordItem.Column.VisibleIndex = 0;
        }

        gridRecordItem = gr.Items.FindItemByKey(column1);
        if (gridRecordItem != null)
        {
            gridRecordItem.Column.Hidden = false;
            gridRecordItem.Column.Header.Text = LanguageLoader.GetText("String_Description_Text");
            gridRecordItem.Column.VisibleIndex = 1;
        }

        gridRecordItem = gr.Items.FindItemByKey(column3);
        if (gridRecordItem != null)
        {
            gridRecordItem.Column.Hidden = false;
            gridRecordItem.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
            gridRecordItem.Column.VisibleIndex = 2;
        }
    }
    #endregion

    #region Security

    private static string _screenName = "Access Groups";

    /// <summary>
    /// Callable from client script as a page method. It starts from the operator's level for the
    /// "Access Groups" screen. When an object id is given and its restriction level is above 0, it
    /// returns SecurityExceptionLevel instead.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        var oSecurityLevel = BasePage.GetSecurityLevel(_screenName);
        if (!string.IsNullOrEmpty(caObjectId) && GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
        {
            oSecurityLevel = SecurityExceptionLevel;
        }

        return oSecurityLevel;
    }

    #endregion
}
