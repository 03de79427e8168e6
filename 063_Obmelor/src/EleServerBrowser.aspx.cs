/*
 * Shows elevator servers in a paged, filterable grid, deletes single servers through an AJAX
 * query-string request, and enables toolbar buttons by security level. On the first request the
 * server list is fetched from the controller and cached in Session["EleServers"]. Every later grid
 * binding works from that cached table. The grid's CustomDataBinding event sets the page index and
 * size, then calls SetDataBindings. That method adds a UTCTime column, applies the stored time
 * format, filters by the search boxes when ShowAll is false, and slices out the requested page.
 * The Find, Show All and Clear buttons only set the ShowAll flag, so filtering happens at the next
 * binding.
 */
using System;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using VelriRex.Languages;
using Infragistics.Web.UI.GridControls;
using CardAccess.Settings;
using Obmelor.Language.Constant;
using Obmelor.Settings;


using VelriRex.BL.ClientDataHandler;
using System.Web.Services;
using Obmelor.Web;
using Obmelor.Web.Enums;
using UnlockTypes = VelriRex.Zenmezo.Enums.UnlockType;
using System.Text;

public partial class Configuration_Floors_EleServerBrowser : CardAccess.UserControls.BasePage
{
    #region Fields
    /// <summary>
    /// Created in the AJAX delete branch, in SetUpData, or in SetDataBindings when the session
    /// cache is missing.
    /// </summary>
    private EleServerController _Controller;
    //To be used by jquery for validations and for displaying message when deleting
    private String deletePrompt = String.Empty;
    /// <summary>
    /// These are filled only by SetLanguageResource, which runs on the first request, so on
    /// postbacks the matching properties return empty strings.
    /// </summary>
    private string nullValueCheck = string.Empty;
    private string selectRowMessage = string.Empty;
    private string successMessage = string.Empty;
    private string collapseMessage = string.Empty;
    private string expandMessage = string.Empty;

    #endregion

    #region Properties

    public string DeletePrompt { get { return deletePrompt; } set { deletePrompt = value; } }
    public string NullValueCheck { get { return nullValueCheck; } set { nullValueCheck = value; } }
    public string SelectRowMessage { get { return selectRowMessage; } set { selectRowMessage = value; } }
    public string SuccessMessage { get { return successMessage; } set { successMessage = value; } }

    public string CollapseMessage { get { return collapseMessage; } set { collapseMessage = value; } }
    public string ExpandMessage { get { return expandMessage; } set { expandMessage = value; } }

    #endregion

    #region " Language Support "

    /// <summary>
    /// Loads the language resources from the Language template
    /// based on the currently selected language
    /// </summary>
    private void SetLanguageResource()
    {
        lblServerName.Text = LanguageLoader.GetText(LanguageConstantConfig.Elevator_ServerName);
        lblServerIP.Text = LanguageLoader.GetText(LanguageConstantConfig.Elevator_ServerIP);
        deletePrompt = LanguageLoader.GetText(LanguageConstantWeb.String_DeletePrompt);
        nullValueCheck = LanguageLoader.GetText(LanguageConstantWeb.Web_SelectMessage);
        selectRowMessage = LanguageLoader.GetText(LanguageConstantWeb.Web_SelectRowMessage);
        successMessage = LanguageLoader.GetText(LanguageConstantWeb.String_DeleteMessage);
        // The header texts join the search title, three spaces, and the collapse or expand phrase.
        collapseMessage = LanguageLoader.GetText(LanguageConstantWeb.Web_SearchForElevatorServers) + "   " + LanguageLoader.GetText(LanguageConstantWeb.Web_ExpHeaderCollapseMessage);
        expandMessage = LanguageLoader.GetText(LanguageConstantWeb.Web_SearchForElevatorServers) + "   " + LanguageLoader.GetText(LanguageConstantWeb.Web_ExpHeaderExpandMessage);
    }

    #endregion

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // The configuration check runs only on the first request, so postbacks are never
        // redirected.
        if (!IsPostBack && !HasConfiguredSoftwareElevCtrl()) Response.Redirect("../../Access/Personnel/PersonnelSearch.aspx");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Label overriderlbl = this.Page.Master.FindControl("pageName") as Label;        
        // The chained assignment gives the master page label and the browser title the same text.
        overriderlbl.Text = this.Title = LanguageLoader.GetText(LanguageConstantSetting.ElevatorFloorView_ElevServer);
        (Master as MasterPage).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Setting2.ico");

        // This value is passed to GetSecurityLevel for the per-object restriction lookup.
        ScreenDeviceType = 57;

        //By Refresh button to Delete empty row(when server is not responding) at the grid
        if (Request.QueryString["Type"] == "AjaxDelete")
        {
            // Without a caObjectID nothing is deleted, but the request still ends at the
            // Response.End below, so this AJAX call never renders the page.
            if (Request.QueryString["caObjectID"] != null)
            {
                _Controller = new EleServerController();
                _Controller.ServerId = Convert.ToInt32(Request.QueryString["ServerID"]);
                // A malformed caObjectID makes the GuidConverter throw before any deletion.
                Guid caObjectId = (Guid)new GuidConverter().ConvertFromString(Request.QueryString["caObjectID"].ToString());
                int iDeleteSecurityLvl = GetSecurityLevel(caObjectId.ToString(), ScreenDeviceType);
                // Levels 4, 6 and 99 end the response before DeleteItem is called.
                if (iDeleteSecurityLvl == 4 || iDeleteSecurityLvl == 6 || iDeleteSecurityLvl == 99) Response.End();
                string deleteError = _Controller.DeleteItem(caObjectId);
                // An empty or null return from DeleteItem counts as success, and only then is the
                // cached table updated, so the grid matches without another query.
                if (string.IsNullOrEmpty(deleteError) && Session["EleServers"] != null)
                {
                    DataTable dtEleServers = Session["EleServers"] as DataTable;
                    // The filter compares the caObjectID column with the GUID text in single
                    // quotes.
                    DataRow[] dr = dtEleServers.Select("caObjectID = '" + caObjectId + "'");
                    if (dr.Length > 0)
                    {
                        dr[0].Delete();
                        // AcceptChanges removes the deleted row from the table, so later DataViews
                        // and row counts no longer include it.
                        dtEleServers.AcceptChanges();
                    }
                }
            }
            Response.End();
        }

        if (!Page.IsPostBack)
        {
            //Function to Set Text for Widgets/Labels based on current language
            SetLanguageResource();
            // SetUpData hooks SetDataBindings to the controller before LoadEleServersData fills
            // the cache.
            SetUpData();
            LoadEleServersData();
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", this.cboTimeFormat as Control);

            // On a first visit the time format defaults to index 1.
            if (Session["SelectedIndex"] == null) Session["SelectedIndex"] = 1;
            cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());
        }
        //edit/del is not specified to disable the btn
        ((Infragistics.Web.UI.NavigationControls.NavItem)EleServerToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit")).Enabled = false;
        ((Infragistics.Web.UI.NavigationControls.NavItem)EleServerToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete")).Enabled = false;
        // An empty object id skips the restriction lookup, so this is the screen-wide level. Edit
        // and Delete are always disabled here, and New is disabled as well at level 4 or 6.
        int iSecurityLvl = GetSecurityLevel(string.Empty, ScreenDeviceType);
        EleServerToolbar.SecurityLevel = iSecurityLvl;

        if (iSecurityLvl == 4 || iSecurityLvl == 6)
        {
            ((Infragistics.Web.UI.NavigationControls.NavItem)EleServerToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew")).Enabled = false;
        }

        //Display Message
        EleServerGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");

    }

    private void SetUpData()
    {
        if (_Controller == null) _Controller = new EleServerController();
        if (_Controller != null)
        {
            _Controller.setDataBindings += new Obmelor.Web.Controllers.BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    private void SetDataBindings()
    {
        DataTable dtResult = null;
        DataTable creds = null;
        // The method uses the cached table when present and otherwise queries the controller
        // again, for example after the session is lost.
        if (Session["EleServers"] != null)
        {
            creds = (DataTable)Session["EleServers"];
        }
        else
        {
            _Controller = new EleServerController();
            creds = _Controller.GetGridData().Tables[0];
        }
        // Added for Time Zone Conversion
        formatedResultSet(creds);
        GetData();
        DataView dv = new DataView(creds);
        // A null ShowAll, as on first load, leaves the view unfiltered, just as true does.
        if ((ViewState["ShowAll"] != null) && !(bool)ViewState["ShowAll"])
        {
            dv.RowFilter = GetWhereClause();
        }
        // The filtered row count drives TotalRowCount and whether paging is enabled.
        int creCount = dv.ToTable().Rows.Count;

        // With PageIndex 2 and PageSize 15, the first 30 rows are skipped. If a filter leaves only
        // 10 rows, that page is empty and the first page is shown instead.
        if (creCount > 0)
            if (dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                dtResult = dv.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable();
            else
                dtResult = dv.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
        // With no matching rows the grid gets an empty table, so the empty-row message set in
        // Page_Load is shown.
        if (dtResult == null)
            dtResult = new DataTable();

        EleServerGrid.DataSet = dtResult;
        EleServerGrid.TotalRowCount = creCount;
        // Paging is turned on only when the rows exceed one page, for example 16 rows with a page
        // size of 15.
        EleServerGrid.EnabledPaging = creCount > PageSize;
    }

    protected void EleServerGrid_CustomDataBinding(object sender, Infragistics.Web.UI.GridControls.DataBindingEventArgs e)
    {
        Infragistics.Web.UI.GridControls.WebDataGrid g = EleServerGrid.ConfigGrid;
        // The page index is read from the grid and the page size is fixed at 15 before
        // SetDataBindings uses them to slice the rows.
        PageIndex = g.Behaviors.Paging.PageIndex;
        KeepGridPageIndex(g, "FlrGridPageIndex");
        PageSize = 15;
        this.SetDataBindings();
    }

    /// <summary>
    /// Make another result set for Time Zone Conversion
    /// </summary>
    /// <param name="ds"></param>
    private void formatedResultSet(DataTable ds)
    {
        // Ading new column ,'UTCTime' to the DataSet instances
        if (ds.Columns.Contains("UTCTime") == false)
        {
            // The column is added only once, and each row copies its Last Edit value converted to
            // DateTime.
            DataColumn dcRule3 = new DataColumn("UTCTime", typeof(System.DateTime));
            ds.Columns.Add(dcRule3);
            foreach (DataRow dr in ds.Rows) dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
        }

        // Storing the same table back keeps the added column in the session cache for later
        // requests.
        Session["EleServers"] = ds;
    }

    private void LoadEleServersData()
    {
        // Every first load replaces the cache with a fresh query, dropping any earlier session
        // copy.
        Session["EleServers"] = _Controller.GetGridData().Tables[0];
    }

    private void GetData()
    {
        if (this.Session["EleServers"] != null)
        {
            DataTable dt = (DataTable)Session["EleServers"];
            // The cached table is passed with the stored format index and the UTC offset function,
            // so a change in the time-format dropdown takes effect at the next binding.
            BasePage.DoSetTimeFormat(dt, (int)Convert.ToInt16(this.Session["SelectedIndex"]), Telratix.Common.MiscUtils.GetUTCOffset);
        }
    }

    private string GetWhereClause()
    {
        string sWhereClause = string.Empty;

        // Matches are by prefix. A name of "ab" gives [ServerName] like 'ab%', two filled boxes
        // are joined with AND, and two empty boxes return an empty string.
        if (!string.IsNullOrEmpty(srcServerName.Text.Trim()) && !string.IsNullOrEmpty(srcServerIP.Text.Trim()))
        {
            sWhereClause += "[ServerName] like '" + EscapeLikeValue(srcServerName.Text.Trim()) + "%' AND [ServerIP] like '" + EscapeLikeValue(srcServerIP.Text.Trim()) + "%'";
        }
        else if (!string.IsNullOrEmpty(srcServerName.Text.Trim()))
        {
            sWhereClause += "[ServerName] like '" + EscapeLikeValue(srcServerName.Text.Trim()) + "%'";
        }
        else if (!string.IsNullOrEmpty(srcServerIP.Text.Trim()))
        {
            sWhereClause += "[ServerIP] like '" + EscapeLikeValue(srcServerIP.Text.Trim()) + "%'";
        }

        return sWhereClause;
    }

    /// <summary>
    /// Escapes a value for use inside a LIKE pattern of a row filter
    /// </summary>
    private static string EscapeLikeValue(string value)
    {
        // Brackets, * and % are wrapped in brackets so they match literally, and a quote is
        // doubled to stay inside the string. For example, "a%b" becomes "a[%]b" and "O'Neil"
        // becomes "O''Neil".
        StringBuilder sb = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            if (c == '[' || c == ']' || c == '*' || c == '%')
                sb.Append('[').Append(c).Append(']');
            else if (c == '\'')
                sb.Append("''");
            else
                sb.Append(c);
        }
        return sb.ToString();
    }

    protected void EleServerGrid_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        // All columns are hidden first, then only the three named columns are shown, in the fixed
        // order 0, 1, 2.
        EleServerGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row, "ServerName", "ServerIP", "Last Edit");

        EleServerGrid.MakeEqualSizeColumun(e.Row);
    }

    protected void btnFind_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        // The flag is read in SetDataBindings when the grid next binds.
        ViewState["ShowAll"] = false;
    }

    protected void btnShowAll_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        ViewState["ShowAll"] = true;
    }

    protected void btnClear_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
    {
        // The search boxes are emptied and the flag is set so the next binding shows every row.
        srcServerName.Value = srcServerIP.Value = null;
        ViewState["ShowAll"] = true;
    }

    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        // Stored in session so that GetData and later first loads use this format.
        Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;
    }

    #region " Set Grid Coulmns Width "
    private void initializeGrid(Infragistics.Web.UI.GridControls.GridRecord gr, string column0, string column1, string column2)
    {

        // A column is shown only when the row has that key. Its header text comes from a fixed
        // resource for its position, whatever key is passed in.
        Infragistics.Web.UI.GridControls.GridRecordItem grdRecordItem = gr.Items.FindItemByKey(column0);
        if (grdRecordItem != null)
        {
            grdRecordItem.Column.Hidden = false;
            grdRecordItem.Column.Header.Text = LanguageLoader.GetText(LanguageConstantConfig.Elevator_ServerName);
            grdRecordItem.Column.VisibleIndex = 0;
        }

        grdRecordItem = gr.Items.FindItemByKey(column1);
        if (grdRecordItem != null)
        {
            grdRecordItem.Column.Hidden = false;
            grdRecordItem.Column.Header.Text = LanguageLoader.GetText(LanguageConstantConfig.Elevator_ServerIP);
            grdRecordItem.Column.VisibleIndex = 1;
        }

        grdRecordItem = gr.Items.FindItemByKey(column2);
        if (grdRecordItem != null)
        {
            grdRecordItem.Column.Hidden = false;
            grdRecordItem.Column.Header.Text = LanguageLoader.GetText(LanguageConstantCard.String_Last_Edit);
            grdRecordItem.Column.VisibleIndex = 2;
        }


    }
    #endregion


    #region JQGrid Implementation


    private Obmelor.Web.Enums.DeviceSearchType GetDeviceSearchType { get; set; }

    private static string SecreenName
    {
        get
        {
            // Screen name used for the screen-wide security lookup in GetSecurityLevel.
            return "ElevatorServers";
        }
    }

    /// <summary>
    /// Static web method, called from Page_Load and also reachable from client script.
    /// </summary>
    [WebMethod]
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // The result starts as the screen level, and when an object id is given and its
        // restriction level is above zero, it becomes SecurityExceptionLevel.
        int securityLevelId = BasePage.GetSecurityLevel(SecreenName);
        if (!string.IsNullOrEmpty(caObjectId))
        {
            int restrictionLevelId = BasePage.GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictionLevelId > 0)
            {
                securityLevelId = BasePage.SecurityExceptionLevel;
            }
        }
        return securityLevelId;
    }
    #endregion
}
