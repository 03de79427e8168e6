/*
 * Shows a paged grid of personnel records with five relabeled columns. The first request sets the
 * session ShowAll flag through loadAll, so no filter applies. On each grid data-binding request,
 * FindPersonnelListPaging builds a PagedItemResultDataSet from the GetSql filter, and LoadGrid
 * downloads one 15-row page. LoadGrid fills the fields _dataset1 and totalRowCount, which
 * PersonalGrid_CustomDataBinding reads right after that call to feed the grid. GetSql joins first-
 * and last-name prefix matches with AND and doubles single quotes in each value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Paging;
using Infragistics.Web.UI.GridControls;

public partial class Administration_Operators_ImportPerson : System.Web.UI.Page
{
    /// <summary>
    /// One-based page number; like the other fields it starts over on each request, because each
    /// request gets a new page object.
    /// </summary>
    int PageNumber = 1;
    /// <summary>
    /// Rows of the current page set by LoadGrid; stays null until LoadGrid runs.
    /// </summary>
    List<PagedItemResult> _dataset1;
    int totalRowCount;
    PagedItemResultDataSet pagedItemResultList;
    #region ClickHandler

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Runs only on the first request; postbacks keep whatever ShowAll value the session
        // already holds.
        if (!IsPostBack)
        {
            //ImportPersonnelAmp
            Title = LanguageLoader.GetText("String_ImportPersonnelAmp");
            loadAll();
        }
    }

    protected void PersonalGrid_OnInitializeRow(Object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
    {
        // Hides every column first, so only the five keys passed to initializeGrid end up visible.
        PersonalGrid.HideAllColumns(e.Row);
        initializeGrid(e.Row, "ItemField2", "ItemField3", "KeyValue1", "KeyValue2", "ItemField9");
        PersonalGrid.MakeEqualSizeColumun(e.Row);

    }

    protected void PersonalGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
    {


        WebDataGrid gr = PersonalGrid.ConfigGrid;
        // The grid's PageIndex is zero-based while the data source takes one-based pages; index 2
        // requests page 3.
        int newPage = gr.Behaviors.Paging.PageIndex + 1;
        PersonnelSearchType searchType = (PersonnelSearchType)ViewState["SearchType"];
        object searchValue = ViewState["SearchValue"];
        this.FindPersonnelListPaging(newPage);
        PageNumber = newPage;
        // A null result becomes an empty list, so the grid binds no rows instead of a null source.
        PersonalGrid.DataSet = (_dataset1 == null) ? new List<PagedItemResult>() : _dataset1;
        PersonalGrid.TotalRowCount = totalRowCount;
        // The pager shows only when rows exceed one grid page; with a page size of 15, 15 rows
        // hide it and 16 show it.
        PersonalGrid.EnabledPaging = (totalRowCount > gr.Behaviors.Paging.PageSize);
    }


    /// <summary>
    /// For each key found in the row, unhides the column, sets a localized caption and places it at
    /// visible index 0 to 4 in argument order; a key not found leaves its column hidden.
    /// </summary>
    private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4)
    {
        GridRecordItem itm = gr.Items.FindItemByKey(column0);

        if (itm != null)
        {
            ((ControlDataField)(itm.Column)).Hidden = false;
            ((FieldCaption)(itm.Column.Header)).Text = LanguageLoader.GetText("String_Last_Name");
            ((ControlDataField)(itm.Column)).VisibleIndex = 0;
        }

        itm = gr.Items.FindItemByKey(column1);
        if (itm != null)
        {
            ((ControlDataField)(itm.Column)).Hidden = false;
            ((FieldCaption)(itm.Column.Header)).Text = LanguageLoader.GetText("String_First_Name");
            ((ControlDataField)(itm.Column)).VisibleIndex = 1;
        }
        itm = gr.Items.FindItemByKey(column2);
        if (itm != null)
        {
            ((ControlDataField)(itm.Column)).Hidden = false;
            ((FieldCaption)(itm.Column.Header)).Text = LanguageLoader.GetText("String_Facility");
            ((ControlDataField)(itm.Column)).VisibleIndex = 2;
        }
        itm = gr.Items.FindItemByKey(column3);
        if (itm != null)
        {
            ((ControlDataField)(itm.Column)).Hidden = false;
            ((FieldCaption)(itm.Column.Header)).Text = LanguageLoader.GetText("String_BadgeNo");
            ((ControlDataField)(itm.Column)).VisibleIndex = 3;
        }
        itm = gr.Items.FindItemByKey(column4);
        if (itm != null)
        {
            ((ControlDataField)(itm.Column)).Hidden = false;
            ((FieldCaption)(itm.Column.Header)).Text = LanguageLoader.GetText("PersonnelView_Phone");
            ((ControlDataField)(itm.Column)).VisibleIndex = 4;
        }
    }

    private void FindPersonnelListPaging(int pageNumber)
    {
        PageNumber = pageNumber;
        // A fresh data set named "personnelgrid" is built on every call; a null filter from GetSql
        // means no filtering.
        pagedItemResultList = new PagedItemResultDataSet("personnelgrid", this.GetSql);
        LoadGrid(pagedItemResultList, pageNumber);
    }

    public string GetSql
    {

        get
        {
            // While ShowAll is true the search boxes are ignored. Otherwise "Ann" and "Lee" give
            // "FrstName LIKE 'Ann%' AND LastName LIKE 'Lee%'", and two empty boxes give an empty
            // string.
            if (Convert.ToBoolean(Session["ShowAll"]))
                return null;
            else
            {
                bool addAnd = false;
                StringBuilder sql = new StringBuilder();
                if (!string.IsNullOrEmpty(srcFrstName.Value.ToString()))
                {
                    if (addAnd)
                        sql.Append(" AND FrstName LIKE '" + EscapeSqlValue(srcFrstName.Value.ToString()) + "%'");
                    else
                    {
                        sql.Append("FrstName LIKE '" + EscapeSqlValue(srcFrstName.Value.ToString()) + "%'");
                        addAnd = true;
                    }
                }
                if (!string.IsNullOrEmpty(srcLastName.Value.ToString()))
                {
                    if (addAnd)
                        sql.Append(" AND LastName LIKE '" + EscapeSqlValue(srcLastName.Value.ToString()) + "%'");
                    else
                    {
                        sql.Append("LastName LIKE '" + EscapeSqlValue(srcLastName.Value.ToString()) + "%'");
                        addAnd = true;
                    }
                }
                return sql.ToString();
            }
        }
    }

    private static string EscapeSqlValue(string value)
    {
        // Doubles single quotes so that O'Neil becomes O''Neil inside the quoted literal.
        return value.Replace("'", "''");
    }

    protected void LoadGrid(PagedItemResultDataSet pDataList, int pageNumber)
    {
        PageNumber = pageNumber;
        // Fixed size of 15 rows per page; CurrentPage is one-based.
        pDataList.itemspro.PageSize = 15;
        pDataList.itemspro.CurrentPage = pageNumber;
        // The session SelectedIndex is converted to a short, which gives 0 when the value is
        // absent.
        _dataset1 = pDataList.itemspro.DownloadNextPage(Convert.ToInt16(Session["SelectedIndex"]), ClientUTCOffset);
        // Read after the download, so it reflects the total for the same filter.
        totalRowCount = pDataList.TotalItems;
    }

    private void loadAll()
    {

        Session["ShowAll"] = true;
        ViewState["SearchType"] = PersonnelSearchType.None;
        ViewState["SearchValue"] = new object();
        PageNumber = 1;
    }
    #endregion

    public int ClientUTCOffset
    {
        get
        {
            int timeDiff = 0;
            // A missing value yields 0; "-300" yields -300; a non-numeric value throws
            // FormatException.
            if (Session["UTCOffset"] != null)
                timeDiff = Convert.ToInt32(Session["UTCOffset"].ToString());
            return timeDiff;
        }
    }
}
