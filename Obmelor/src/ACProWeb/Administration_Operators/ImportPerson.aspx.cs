/*
 * Lists personnel in a paged grid for import. The first request sets Session["ShowAll"], so GetSql
 * returns null and no name filter is built. Each time the grid binds, its one-based page number is
 * used to build a PagedItemResultDataSet with the filter, download one 15-row page, and set the
 * grid's data, total count and paging. When ShowAll is not set, the first and last name boxes give
 * prefix matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Infragistics.WebUI.WebDataInput;   //Infragistics controls
using Infragistics.WebUI.Misc;
using VelriRex.Paging;
using VelriRex.KnownObjects;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.NavigationControls;
using VelriRex.Languages;

namespace ACProWeb.Administration_Operators
{
    public partial class Administration_Operators_ImportPerson : System.Web.UI.Page
    {
        /// <summary>
        /// These hold only per-request state: LoadGrid fills the page of results and the total
        /// count, and PersonalGrid_CustomDataBinding then reads them.
        /// </summary>
        int PageNumber;
        List<PagedItemResult> _dataset1;
        int totalRowCount = 0;

        VelriRex.Paging.PagedItemResultDataSet pagedItemResultList = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Title = LanguageLoader.GetText("String_ImportPersonnelAmp");
                loadAll();
            }
        }
        
        protected void PersonalGrid_OnInitializeRow(object sender, Infragistics.Web.UI.GridControls.RowEventArgs e)
        {
            // Hides every column, then shows last name, first name, facility, badge number and
            // phone, and sizes them equally.
            PersonalGrid.HideAllColumns(e.Row);
            this.initializeGrid(e.Row, "ItemField2", "ItemField3", "KeyValue1", "KeyValue2", "ItemField9");
            PersonalGrid.MakeEqualSizeColumun(e.Row);
        }
        protected void PersonalGrid_CustomDataBinding(object sender, Infragistics.Web.UI.GridControls.DataBindingEventArgs e)
        {
            WebDataGrid grd = PersonalGrid.ConfigGrid;
            // The grid's PageIndex starts at 0, so adding 1 gives the one-based page number; for
            // example, index 2 loads page 3.
            int pagesize = grd.Behaviors.Paging.PageIndex + 1;
            PersonnelSearchType searchType = (PersonnelSearchType)this.ViewState["SearchType"];
            object searchValue = this.ViewState["SearchValue"];
            FindPersonnelListPaging(pagesize);
            this.PageNumber = pagesize;
            // A null result becomes an empty list, so the grid binds with no rows.
            PersonalGrid.DataSet = (_dataset1 == null) ? new List<PagedItemResult>() : _dataset1;
            PersonalGrid.TotalRowCount = totalRowCount;
            // Paging is on only when the total exceeds the page size; for example, 15 rows with a
            // page size of 15 leaves it off.
            PersonalGrid.EnabledPaging = totalRowCount > grd.Behaviors.Paging.PageSize;
        }
        private void initializeGrid(GridRecord gr, string column0, string column1, string column2, string column3, string column4)
        {
            GridRecordItem column = gr.Items.FindItemByKey(column0);
            if (column != null)
            {
                ((ControlDataField)column.Column).Hidden = false;
                column.Column.Header.Text = LanguageLoader.GetText("String_Last_Name");
                ((ControlDataField)column.Column).VisibleIndex = 0;
            }
            column = gr.Items.FindItemByKey(column1);
            if (column != null)
            {
                ((ControlDataField)column.Column).Hidden = false;
                column.Column.Header.Text = LanguageLoader.GetText("String_First_Name");
                ((ControlDataField)column.Column).VisibleIndex = 1;
            }
            column = gr.Items.FindItemByKey(column2);
            if (column != null)
            {
                ((ControlDataField)column.Column).Hidden = false;
                column.Column.Header.Text = LanguageLoader.GetText("String_Facility");
                ((ControlDataField)column.Column).VisibleIndex = 2;
            }
            column = gr.Items.FindItemByKey(column3);
            if (column != null)
            {
                ((ControlDataField)column.Column).Hidden = false;
                column.Column.Header.Text = LanguageLoader.GetText("String_BadgeNo");
                ((ControlDataField)column.Column).VisibleIndex = 3;
            }
            column = gr.Items.FindItemByKey(column4);
            if (column != null)
            {
                ((ControlDataField)column.Column).Hidden = false;
                column.Column.Header.Text = LanguageLoader.GetText("PersonnelView_Phone");
                ((ControlDataField)column.Column).VisibleIndex = 4;
            }
        }

        #region [Private Methods]
        private void FindPersonnelListPaging(Int32 pageNumber)
        {
            this.PageNumber = pageNumber;
            pagedItemResultList = new PagedItemResultDataSet("personnelgrid", GetSql);
            LoadGrid(pagedItemResultList, pageNumber);
        }

        public string GetSql
        {
            get
            {
                // When ShowAll is set, the filter is null.
                if (Convert.ToBoolean(this.Session["ShowAll"]))
                    return null;

                bool flag = false;
                // Otherwise each non-empty name box adds a prefix LIKE clause, joined with AND.
                // For example, first "Ann" and last "O'Ne" give FrstName LIKE 'Ann%' AND LastName
                // LIKE 'O''Ne%'. Both boxes empty give an empty string.
                StringBuilder builder = new System.Text.StringBuilder();

                if (!string.IsNullOrEmpty(srcFrstName.Value.ToString()))
                {
                    if (flag)
                        builder.Append(" AND FrstName LIKE '" + EscapeSqlLiteral(srcFrstName.Value.ToString()) + "%'");
                    else
                    {
                        builder.Append("FrstName LIKE '" + EscapeSqlLiteral(srcFrstName.Value.ToString()) + "%'");
                        flag = true;
                    }
                }

                if (!string.IsNullOrEmpty(srcLastName.Value.ToString()))
                {
                    if (flag)
                        builder.Append(" AND LastName LIKE '" + EscapeSqlLiteral(srcLastName.Value.ToString()) + "%'");
                    else
                    {
                        builder.Append("LastName LIKE '" + EscapeSqlLiteral(srcLastName.Value.ToString()) + "%'");
                        flag = true;
                    }
                }
                return builder.ToString();
            }
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so it stays inside the quoted literal; a null value is
            // returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        protected void LoadGrid(PagedItemResultDataSet pDataList, Int32 pageNumber)
        {
            this.PageNumber = pageNumber;
            // The page size is fixed at 15 here. The page read uses the session's SelectedIndex
            // and the client's UTC offset.
            pDataList.itemspro.PageSize = 15;
            pDataList.itemspro.CurrentPage = pageNumber;
            _dataset1 = pDataList.itemspro.DownloadNextPage(Convert.ToInt16(this.Session["SelectedIndex"]), this.ClientUTCOffset);            
            totalRowCount = pDataList.TotalItems;
        }
        #endregion

        #region [ApplyFilterSetting]
        private void loadAll()
        {
            // Sets the unfiltered state that GetSql checks, and stores the search type and value
            // in ViewState.
            this.Session["ShowAll"] = true;
            this.ViewState["SearchType"] = PersonnelSearchType.FromSearchBox;
            this.ViewState["SearchValue"] = new object();
            this.PageNumber = 1;
        }
        #endregion

        public Int32 ClientUTCOffset
        {
            get
            {
                // Falls back to an offset of 0 when the session has no "UTCOffset" value.
                Int32 utcOffset = 0;
                if (Session["UTCOffset"] != null)
                {
                    utcOffset = Convert.ToInt32(Session["UTCOffset"].ToString());
                }
                return utcOffset;
            }
        }
    }
}
