/*
 * Shows activity links in a grid and sends the user to an insert/update page for a selected, new
 * or deleted link. SetDataBindings asks the controller for a DataSet, narrows it according to the
 * search mode kept in Session["DeviceSearchType"], and hands the resulting DataView to pnlGrid.
 * The quick search and advanced search handlers only change that session value; the rows change
 * when the grid's custom data binding event calls SetDataBindings again. Page_Load prepares the
 * controller on every request but binds and fills the advanced search field list only on the first
 * request. Edit, double-click and New read the selected row's key and its PnlRef and ProgNo cells
 * to build a redirect URL, while Delete passes the parsed key to the controller.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using FWBase = Infragistics.Web.UI;
using Infragistics.WebUI.Shared;
using GridControls = Infragistics.Web.UI.GridControls;
using EditControls = Infragistics.Web.UI.EditorControls;
using LayoutControls = Infragistics.Web.UI.LayoutControls;
using NavigationControls = Infragistics.Web.UI.NavigationControls;
using VelriRex.BL.ClientDataHandler;
using Obmelor.Web.Enums;
using Obmelor.Web.Controllers;
using VelriRex.Languages;



/// <summary>
/// ShowMessage, RedirectFromRefreshPanel and GetIndexofColumn are not declared in this class and
/// are called as members of the base page.
/// </summary>
public class Configuration_ActivityLinks_ActivityLinksBrowser : BasePage
{
    protected UpdatePanel WebAsyncRefreshPanel2;
    protected Configuration_UserControl_ConfigurationToolbar pnlToolbar;
    protected Configuration_UserControl_QuickSearch QuickSearch1;
    protected Configuration_UserControl_AdvancedSearch ucAdvancedSearch;
    protected NavigationControls.WebExplorerBar SearchPanel;
    protected NavigationControls.WebExplorerBar WebPanel1;
    protected UpdatePanel WARPGrid;
    protected Literal litMsg;
    protected Configuration_UserControl_BaseItemDisplayGrid pnlGrid;

    private ActivityLinksController _controller = null;
    /// <summary>
    /// The getter creates the controller on first use through SetUpData, so the handler is
    /// attached. A controller assigned through the setter, as SetDataBindings does, has no handler
    /// attached by this class.
    /// </summary>
    public ActivityLinksController Controller
    {
        get
        {
            if (_controller == null)
            {
                SetUpData();
            }
            return _controller;
        }
        set
        {
            _controller = value;
        }
    }

    #region Private Method Declarations

    /// <summary>
    /// Creates the controller only when none exists, but attaches SetDataBindings every time it
    /// runs, so two calls on the same instance subscribe the handler twice.
    /// </summary>
    private void SetUpData()
    {
        if (_controller == null)
        {
            _controller = new ActivityLinksController();
        }

        if (_controller != null)
        {
            _controller.setDataBindings += new Obmelor.Web.Controllers.BaseController.SetDataBindingsType(SetDataBindings);
        }
    }
  
    /// <summary>
    /// The doubled backslash puts the two characters backslash and n between the two localized
    /// prompts rather than a line break; a script string literal would read them as a line break.
    /// </summary>
    public override string DeletePrompt()
    {
        return string.Format("{0}\\n{1}", VelriRex.Languages.LanguageLoader.GetText("ACLinkView_DeletePrompt1"), VelriRex.Languages.LanguageLoader.GetText("ACLinkView_DeletePrompt2"));
    }

    #endregion

    #region Events

    /// <summary>
    /// SetUpData runs on every request so a controller exists before any event handler uses it. On
    /// postbacks the grid is rebound only through pnlGrid_CustomDataBinding.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        (Page.Master.FindControl("pageName") as Label).Text = "Activity Links Browser";
     
        SetUpData();

        if (!IsPostBack)
        {
            SetDataBindings();
            ucAdvancedSearch.AdvancedSearchFields = BuildFieldColumnDataTable();
        }
    }

    /// <summary>
    /// Opens the selected link for editing. The first DataKey value is the record key, and the
    /// PnlRef and ProgNo cells go into the URL with "1" as their default.
    /// </summary>
    protected void pnlGrid_DblClick(object sender, EventArgs e)
    {
        GridControls.GridRecord row = pnlGrid.SelectedRow;
        object objCa = ((Infragistics.Web.UI.GridControls.ControlDataRecord)row).DataKey[0] as object;
        Guid iKey = Guid.Empty;

        try
        {
            // This is an unboxing cast, so a key held as anything other than a boxed Guid throws
            // InvalidCastException. A null key throws NullReferenceException, and either one lands
            // in the catch.
            iKey = (Guid)objCa;
        }
        catch (Exception)
        {
            ShowMessage("Selected Key Cannot be Parsed!. Please refresh the Page and Try Again", WebAsyncRefreshPanel2);
            return;
        }

        // A negative index means the row has no column of that name, and the default value is
        // kept.
        int pnlRefCol = GetIndexofColumn("PnlRef", row);
        string PnlRef = "1";
        string Prog = "1";

        if (pnlRefCol > -1)
        {
            PnlRef = row.Items[pnlRefCol].Text;
        }

        pnlRefCol = GetIndexofColumn("ProgNo", row);
        if (pnlRefCol > -1)
        {
            Prog = row.Items[pnlRefCol].Text;
        }

        // A row with PnlRef 5 and ProgNo 2 gives
        // "ActivityLinksInsertUpdate.aspx?caObjectID=<key>&&PnlRef=5&&ProgNo=2", where <key> is
        // the Guid in its default string format.
        string strRedirectTo = string.Format("ActivityLinksInsertUpdate.aspx?caObjectID={0}&&PnlRef={1}&&ProgNo={2}", iKey, PnlRef, Prog);

        RedirectFromRefreshPanel(strRedirectTo, WebAsyncRefreshPanel2);
    }

    /// <summary>
    /// Chooses the grid rows from the session search mode, which defaults to None when the session
    /// holds no value. The view starts as an empty DataView, so any case that builds no view leaves
    /// the grid with no rows.
    /// </summary>
    private void SetDataBindings()
    {
        Controller = new ActivityLinksController();
        DataSet objDS = new DataSet();
        DataView objView = new DataView();

        //Null out the Row Filter
        string strFilter = string.Empty;
        
        DeviceSearchType enuSearchType = (Session["DeviceSearchType"] == null) ?
                                        DeviceSearchType.None : (DeviceSearchType)Session["DeviceSearchType"];

        switch (enuSearchType)
        {
            // Quick search filters in memory: the whole result set is loaded and the quick search
            // string is applied as a DataView RowFilter, so it must be in that expression syntax.
            case DeviceSearchType.QuickApplySearch:
                
                //Get the Result Set As it is.
                objDS = _controller.GetGridResultSet();
                objView = new DataView(objDS.Tables[0]);
                
                //Create the Filter Clause
                strFilter = QuickSearch1.QuickSearchString;

                if (strFilter != null && strFilter.Length != 0)
                {
                    objView.RowFilter = strFilter;
                    if (objView != null)
                    {
                        QuickSearch1.ShowAllButtonEnabled = true;
                        QuickSearch1.SearchButtonEnabled = true;
                        QuickSearch1.SearchButtonText = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Search");
                    }
                }

                break;

            // Show all returns every row. When both quick search inputs are empty, the search and
            // show-all buttons are disabled and the button text is replaced with a prompt.
            case DeviceSearchType.QuickShowAll:
                objDS = Controller.GetGridResultSet();
                objView = new DataView(objDS.Tables[0]);

                if (string.IsNullOrEmpty(QuickSearch1.DeviceID)
                    && string.IsNullOrEmpty(QuickSearch1.Description)
                )
                {
                    QuickSearch1.SearchButtonEnabled = false;
                    QuickSearch1.ShowAllButtonEnabled = false;
                    QuickSearch1.SearchButtonText = VelriRex.Languages.LanguageLoader.GetText("Web_EnterSearchCriteria");
                }

                break;

            // Advanced search sends the filter, with the controller's data item name, to
            // GetWhereResultSet instead of filtering in memory. An empty filter falls back to the
            // full result set.
            case DeviceSearchType.AdvancedSearch:

                //Identify the Data Item
                strFilter = ucAdvancedSearch.AdvancedSearchString;

                string strDataItem = _controller.GetDataItemName;
                string strErr = null;
                bool bStored = false;
                
                if (!string.IsNullOrEmpty(strFilter))
                {
                    // A filter the server cannot run comes back as an error text in strErr, which
                    // is shown to the user; objDS then holds no table, so the grid shows no rows.
                    try
                    {
                        // bStored is always false here.
                        objDS = _controller.GetWhereResultSet(strDataItem, strFilter, ref strErr, bStored);
                    }
                    catch (System.Data.InvalidExpressionException)
                    {
                    }
                    // If an InvalidExpressionException was swallowed above, objDS is still the
                    // empty DataSet from the start of the method, so the grid is empty and a
                    // message appears only if strErr was set.
                    if (!string.IsNullOrEmpty(strErr))
                        ShowMessage(strErr, WebAsyncRefreshPanel2);

                    if (objDS != null && objDS.Tables.Count != 0)
                    {
                        objView = new DataView(objDS.Tables[0]);

                        QuickSearch1.ShowAllButtonEnabled = true;
                    }

                }
                else
                {
                    objDS = Controller.GetGridResultSet();
                    objView = new DataView(objDS.Tables[0]);
                }
                break;

            // With no search active, the full set is shown and show-all is disabled, because
            // nothing needs clearing.
            case DeviceSearchType.None:
                objDS = Controller.GetGridResultSet();

                objView = new DataView(objDS.Tables[0]);
                QuickSearch1.ShowAllButtonEnabled = false;
                break;
        }

        // For a mode outside the four cases above, this is still the empty view created at the top
        // of the method.
        pnlGrid.DataSet = objView;
    }

    protected void pnlGrid_SelectedRowsChange(object sender, EventArgs e)
    {
    }

    protected void pnlGrid_ActiveRowChange(object sender, EventArgs e)
    {
    }
    
    /// <summary>
    /// The edit, double-click and New handlers still look up PnlRef and ProgNo by name on the row,
    /// even though these columns are hidden from view.
    /// </summary>
    protected void pnlGrid_OnInitializeRow(object sender, GridControls.RowEventArgs e)
    {
        //Setting here to prevent from storing the Column State.
        //Web grid bug
        pnlGrid.HideColumn("caObjectID", e.Row);
        pnlGrid.HideColumn("PnlRef", e.Row);
        pnlGrid.HideColumn("ProgNo", e.Row);

        pnlGrid.MakeEqualSizeColumun(e.Row);
    }


    #endregion

    #region Toolbar Events
    /// <summary>
    /// This is the rebind path on postbacks. It uses whatever search mode is in the session when it
    /// runs, which the search handlers may have just changed.
    /// </summary>
    protected void pnlGrid_CustomDataBinding(object sender, Infragistics.Web.UI.GridControls.DataBindingEventArgs e)
    {
        // Paging is set back to the first page before every rebind so that a narrowed result set
        // is not shown from a page past its end.
        pnlGrid.ConfigGrid.Behaviors.Paging.PageIndex = 0;
        SetDataBindings();
    }
    
    
    /// <summary>
    /// Does the same as a double-click, but does nothing when no row is selected.
    /// </summary>
    protected void pnlToolbar_btnEdit_Click(object sender, EventArgs e)
    {
        GridControls.GridRecord row = pnlGrid.SelectedRow;
        Guid iKey = Guid.Empty;

        if (row !=null)
        {
            try
            {
                iKey = (Guid)((Infragistics.Web.UI.GridControls.ControlDataRecord)row).DataKey[0];
            }
            catch (Exception)
            {
                ShowMessage("Selected Key Cannot be Parsed!. Please refresh the Page and Try Again", WebAsyncRefreshPanel2);
                return;
            }

            int pnlRefCol = GetIndexofColumn("PnlRef", row);
            string PnlRef = "1";
            string Prog = "1";

            if (pnlRefCol > -1)
            {
                PnlRef = row.Items[pnlRefCol].Text;
            }

            pnlRefCol = GetIndexofColumn("ProgNo", row);
            if (pnlRefCol > -1)
            {
                Prog = row.Items[pnlRefCol].Text;
            }

            string strRedirectTo = string.Format("ActivityLinksInsertUpdate.aspx?caObjectID={0}&&PnlRef={1}&&ProgNo={2}", iKey,PnlRef,Prog);

            RedirectFromRefreshPanel(strRedirectTo, WebAsyncRefreshPanel2);
        }
        
    }

    /// <summary>
    /// With a row selected, the new link is started with that row's PnlRef, or -1 if the row has no
    /// such column. With no selection, the page opens with no query string.
    /// </summary>
    protected void btnNew_Click(object sender, EventArgs e)
    {
        GridControls.GridRecord row = pnlGrid.SelectedRow;
        string strRedirectTo = "ActivityLinksInsertUpdate.aspx";

        if (row != null)
        {
            int pnlRefCol = GetIndexofColumn("PnlRef", row);
            string PnlRef = "-1";

            if (pnlRefCol > -1)
            {
                PnlRef = row.Items[pnlRefCol].Text;
            }

            strRedirectTo = string.Format("ActivityLinksInsertUpdate.aspx?PnlRef={0}", PnlRef);

        }
        RedirectFromRefreshPanel(strRedirectTo, WebAsyncRefreshPanel2);
        
    }
    /// <summary>
    /// An empty key string is treated as no selection. The key text is then parsed with
    /// GuidConverter, and text that is not in a Guid format makes ConvertFromString throw.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string strCAID = string.Empty;

        GridControls.GridRecord row = pnlGrid.SelectedRow;
        if (row != null)
        {
            strCAID = ((Infragistics.Web.UI.GridControls.ControlDataRecord)row).DataKey[0].ToString();
        }


        if (string.IsNullOrEmpty(strCAID))
        {
            ShowMessage("Please Select A Device First And Click Delete", WebAsyncRefreshPanel2);
            return;
        }

        TypeConverter objGuidConverter = new GuidConverter();
        Guid objKeyGUID = (Guid)objGuidConverter.ConvertFromString(strCAID);
        string strErrMsg = Controller.DeleteItem(objKeyGUID);

        // DeleteItem reports failure as error text; a null or empty result counts as success.
        if (!string.IsNullOrEmpty(strErrMsg))
        {
            ShowMessage(strErrMsg, WebAsyncRefreshPanel2);
            return;
        }

        ShowMessage("Device Deleted Successfully", WebAsyncRefreshPanel2);
    }
    

    #endregion

    #region Advanced Filter
    /// <summary>
    /// Only records the mode. The session value persists across requests until another search
    /// handler replaces it, and the rows change when SetDataBindings next runs.
    /// </summary>
    protected void ucAdvancedSearch_ApplyFilter(object sender, EventArgs e)
    {
        //Update the session variable
        Session["DeviceSearchType"] = DeviceSearchType.AdvancedSearch;
    }

    #endregion

    #region Quick Search

    /// <summary>
    /// Marks quick search as active so that the next binding applies QuickSearchString as a
    /// RowFilter.
    /// </summary>
    protected void QuickSearch1_ApplySearch(object sender, EventArgs e)
    {
        //Update the session variable
        Session["DeviceSearchType"] = DeviceSearchType.QuickApplySearch;
    }
    /// <summary>
    /// Marks show-all as active so that the next binding loads every row and checks whether the
    /// quick search inputs are empty.
    /// </summary>
    protected void QuickSearch1_ShowAllData(object sender, EventArgs e)
    {
        //Update the session variable
        Session["DeviceSearchType"] = DeviceSearchType.QuickShowAll;
    }    

    #endregion

    #region Web Grid Methods

    /// <summary>
    /// Builds the Activity links search columns
    /// </summary>
    private DataTable BuildFieldColumnDataTable()
    {
        // Each of the eleven rows pairs a searchable column name with the name of a
        // SearchCategoryType member. For example, "LastUpdated" is paired with "Date", because an
        // enum's ToString returns the member name.
        DataTable objDT = new DataTable();

        DataColumn objNameColumn = new DataColumn("Name", typeof(string));
        DataColumn objTypeColumn = new DataColumn("Type", typeof(string));

        objDT.Columns.Add(objNameColumn);
        objDT.Columns.Add(objTypeColumn);

        DataRow objRow;

        objRow = objDT.NewRow();
        objRow["Name"] = "Category";
        objRow["Type"] = SearchCategoryType.Numeric.ToString();
        objDT.Rows.Add(objRow);

        objRow = objDT.NewRow();
        objRow["Name"] = "Description";
        objRow["Type"] = SearchCategoryType.Text.ToString();
        objDT.Rows.Add(objRow);

        objRow = objDT.NewRow();
        objRow["Name"] = "Device";
        objRow["Type"] = SearchCategoryType.Numeric.ToString();
        objDT.Rows.Add(objRow);


        objRow = objDT.NewRow();
        objRow["Name"] = "EventCode";
        objRow["Type"] = SearchCategoryType.Numeric.ToString();
        objDT.Rows.Add(objRow);


        objRow = objDT.NewRow();
        objRow["Name"] = "LastUpdated";
        objRow["Type"] = SearchCategoryType.Date.ToString();
        objDT.Rows.Add(objRow);

        objRow = objDT.NewRow();
        objRow["Name"] = "PnlRef";
        objRow["Type"] = SearchCategoryType.Numeric.ToString();
        objDT.Rows.Add(objRow);

        objRow = objDT.NewRow();
        objRow["Name"] = "Priority";
        objRow["Type"] = SearchCategoryType.Numeric.ToString();
        objDT.Rows.Add(objRow);

        objRow = objDT.NewRow();
        objRow["Name"] = "ProgNo";
        objRow["Type"] = SearchCategoryType.Numeric.ToString();
        objDT.Rows.Add(objRow);


        objRow = objDT.NewRow();
        objRow["Name"] = "Schedule";
        objRow["Type"] = SearchCategoryType.Numeric.ToString();
        objDT.Rows.Add(objRow);


        // UnDO is the only Boolean field. It is separate from UnDoProgNo, which is Numeric.
        objRow = objDT.NewRow();
        objRow["Name"] = "UnDO";
        objRow["Type"] = SearchCategoryType.Boolean.ToString();
        objDT.Rows.Add(objRow);

        objRow = objDT.NewRow();
        objRow["Name"] = "UnDoProgNo";
        objRow["Type"] = SearchCategoryType.Numeric.ToString();
        objDT.Rows.Add(objRow);

        return objDT;
    }
    #endregion
}
