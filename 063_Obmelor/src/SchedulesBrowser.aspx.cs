/*
 * Lists time schedules in a paged, sortable grid, with a search panel that filters by number and
 * description, and serves ajax delete requests for single schedules. On first load the
 * controller's grid data is cached in Session["Schedule"]. Each grid binding then copies that
 * table, sorts it, adds a UTCTime column, applies the time format chosen in
 * Session["SelectedIndex"], filters it when ShowAll is false, and cuts out one page. The Find,
 * Show All and Clear buttons only set the page index and the ShowAll flag for that binding.
 * Security levels decide which toolbar items are enabled and whether a delete may run.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using Obmelor.Web.Controllers;
using VelriRex.Languages;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.NavigationControls;
using Telratix.Common;

 
public partial class Administration_Schedules_SchedulesBrowser : BasePage
    {
        #region Local Variables
            /// <summary>
            /// Only created by SetUpData on first load, or by DeleteRecord and SetDataBindings when
            /// they need it, so on other postbacks it stays null.
            /// </summary>
            private ScheduleController _controller;
            public String DeletePrompt { get; set; }
            public String NullValueCheck { get; set; }
            public String SuccessMessage { get; set; }
            public string CollapseMessage
            {
                get { return LanguageLoader.GetText("Web_SearchForSchedule") + "   " + LanguageLoader.GetText("Web_ExpHeaderCollapseMessage"); }
            }
            public string ExpandMessage
            {
                get { return LanguageLoader.GetText("Web_SearchForSchedule") + "   " + LanguageLoader.GetText("Web_ExpHeaderExpandMessage"); }
            }
        #endregion

        #region Page Events


            /// <summary>
            /// A request with Type=AjaxDelete is handled first, because DeleteRecord ends the
            /// response and the rest of Page_Load is then never reached.
            /// </summary>
            protected void Page_Load(object sender, EventArgs e)
            {
                ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("String_Schedules");
                ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/sched.ico");
                //'Ajax Grid Delete
                if (Request.QueryString["Type"] == "AjaxDelete") 
                DeleteRecord();
                ScreenDeviceType = (int)Helper.ScreenDeviceType.SCHEDULE;
                if (!IsPostBack)
                {
                    // SetUpData must run before LoadScheduleData, which reads _controller without
                    // checking it for null.
                    SetUpData();
                    LoadScheduleData();
                    DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember",cboTimeFormat);
                    // The time format index defaults to 1 and is kept in session, so the choice
                    // carries over between requests and into SetDataBindings.
                    if (Session["SelectedIndex"] == null) Session["SelectedIndex"] = 1;
                    cboTimeFormat.SelectedItemIndex = Convert.ToInt32(Session["SelectedIndex"].ToString());
                    // Starting with ShowAll true means the first binding shows every row without a
                    // search filter.
                    ViewState["ShowAll"] = true;
                    SetLanguageResource();
                }

                // Edit and Delete are disabled on every request, postbacks included.
                var itemEnabled = (NavItem) SchedulesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnEdit");
                itemEnabled.Enabled = false;

                itemEnabled = (NavItem) SchedulesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnDelete");
                itemEnabled.Enabled = false;  

                // An empty object id skips the restriction check, so this is the screen-level
                // security level alone.
                int i = GetSecurityLevel(String.Empty, ScreenDeviceType);
                SchedulesToolbar.SecurityLevel = i;
                // Users with only VIEW or EXECUTE rights cannot create new schedules.
                if (i == (int) Helper.SecurityLevel.VIEW || i == (int) Helper.SecurityLevel.EXECUTE)
                {
                    itemEnabled =
                        (NavItem) SchedulesToolbar.ConfigToolBar.Items.FindDataMenuItemByKey("btnNew");
                    itemEnabled.Enabled = false; 
                }

                SchedulesGrid.EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");

            }


        #endregion

        #region Grid events
            //This event is raised for each row created within the Infragistics Grid.
            protected void ScheudlesGrid_OnInitializeRow(object sender, RowEventArgs e)
            {
               
              // Every column is hidden first, and then only the number, description and last edit
              // columns are shown again.
              SchedulesGrid.HideAllColumns(e.Row);
              InitializeGrid(e.Row, "No:", "Description Text", "Last Edit");
              SchedulesGrid.MakeEqualSizeColumun(e.Row);
            }
            //This event is raised when the Grid requires data.
            protected void ScheudlesGrid_CustomDataBinding(object sender, DataBindingEventArgs e)
            {
                var wdg = SchedulesGrid.ConfigGrid;
                // PageIndex and Sort are read from the grid behaviours before binding, because
                // SetDataBindings sorts and pages with them.
                PageIndex = wdg.Behaviors.Paging.PageIndex;
                Sort = wdg.Behaviors.Sorting.Sort;
                KeepGridPageIndex(wdg, "ScheGridPageIndex");
                // With 15 rows per page, PageIndex 2 skips 30 rows in SetDataBindings.
                PageSize= 15;
                SetDataBindings();
            }

 
        #endregion

        #region User Control Events
            //'btnFind Click Event
            protected void btnFind_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
            {
                // Returns to the first page and turns filtering on; the filter itself is built
                // from the search fields during the next binding.
                SetGridPageIndex(0);
                ViewState["ShowAll"] = false;
            }
            //'btnShowAll Click Event
            protected void btnShowAll_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
            {
                SetGridPageIndex(0);
                ViewState["ShowAll"] = true;
            }
            //'btnClear Click Event
            protected void btnClear_Click(object sender, Infragistics.WebUI.WebDataInput.ButtonEventArgs e)
            {
                // Both search fields are emptied, so a later Find with no new input builds an
                // empty filter.
                srcNo.Value = null;
                srcDesription.Value = null;
                SetGridPageIndex(0);
                ViewState["ShowAll"] = true;
            }

            protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, DropDownSelectionChangedEventArgs e)
            {
                // Stored in session so the next binding and later page loads use the new format.
                Session["SelectedIndex"] = cboTimeFormat.SelectedItemIndex;

            }
        #endregion

        #region Methods
            //Set Grid's page index
            void SetGridPageIndex(int pageIndex)
            {
                var wdg = SchedulesGrid.ConfigGrid;
                wdg.Behaviors.Paging.PageIndex = pageIndex;
            }
            //'Grid's Delete button clicked event
            void DeleteRecord()
            {
                // If the id is missing or the delete is not allowed, nothing is removed, but the
                // response is still ended below.
                if (Request.QueryString["caObjectID"] != null && CanDeleteSchedule(Request.QueryString["caObjectID"]))
                {
                    _controller = new ScheduleController();
                    var caObjectID = (Guid)new GuidConverter().ConvertFromString((String)Request.QueryString["caObjectID"].ToString());
                    _controller.DeleteItem(caObjectID);
                    _controller.PostSave();
                    if (Session["Schedule"] != null)
                    {
                        var dt = (DataTable)Session["Schedule"];
                        
                        // Removes the first matching live row from the cached table, so the grid
                        // stays in step without reloading data from the controller.
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted &&
                                caObjectID.ToString().Equals(MiscUtils.CheckNull("caObjectId", dr)))

                            {
                                dr.Delete();
                                break;
                            }
                        }

                        // Commits the deletion so the row leaves the Rows collection of the cached
                        // table.
                        dt.AcceptChanges();
                    }
                }

                // Each ajax delete ends here, allowed or not, so no page markup is sent back.
                Response.End();
            }

            private static bool CanDeleteSchedule(string caObjectId)
            {
                int level = GetSecurityLevel(caObjectId, (int)Helper.ScreenDeviceType.SCHEDULE);
                // Denied for VIEW and EXECUTE, and for 99, which GetSecurityLevel returns when the
                // object has a restriction level above zero.
                return level != (int)Helper.SecurityLevel.VIEW && level != (int)Helper.SecurityLevel.EXECUTE && level != 99;
            }

            // 'For ajax delete, I need to reload connections because after delete(clear connection data), DeleteRecord run by ajax
            void LoadScheduleData()
            {
                // Caches the first table of the controller's grid data; SetDataBindings reads it
                // back on later requests.
                Session["Schedule"] = _controller.GetGridData().Tables[0];
            }

            private void FormatedResultSet(DataTable dt)
            {
                // Adds UTCTime once, filled from Last Edit; a DBNull Last Edit makes
                // Convert.ToDateTime throw.
                if (!dt.Columns.Contains("UTCTime"))
                {
                    var dcDateTime = new DataColumn("UTCTime", typeof(DateTime));
                    dt.Columns.Add(dcDateTime);

                    foreach (DataRow dr in dt.Rows)
                        dr["UTCTime"] = Convert.ToDateTime(dr["Last Edit"]);
                }
            }


            private void SetDataBindings()
            {
                DataTable tableSource=null;
                DataTable resultTable=null;
                if (Session["Schedule"] != null)
                    resultTable = (DataTable)Session["Schedule"];
                else
                {
                    // When the session holds no table, data comes straight from the controller and
                    // is not cached.
                    _controller = new ScheduleController();
                    resultTable = _controller.GetGridData().Tables[0];  
                }

                var dv = new DataView(resultTable) { Sort = Sort };
                // ToTable makes a sorted copy, so adding columns and formatting times below never
                // changes the table cached in session.
                resultTable = dv.ToTable();
                FormatedResultSet(resultTable);

                // A null session value converts to 0 here.
                DoSetTimeFormat(resultTable, Convert.ToInt16(Session["SelectedIndex"]), MiscUtils.GetUTCOffset);

                var dataView = new DataView(resultTable);
                // Filtering only happens when ShowAll is present and false; a missing flag shows
                // every row.
                if (ViewState["ShowAll"] != null && !(bool)ViewState["ShowAll"])
                    dataView.RowFilter = GetWhereClause();

                var count = dataView.ToTable().Rows.Count;

                // If the requested page lies past the end, the first page is shown instead: with
                // 20 rows and PageIndex 2, skipping 30 rows leaves nothing, so rows 1 to 15 are
                // used.
                if (count>0 )
                    if (dataView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).FirstOrDefault() != null)
                        tableSource = dataView.ToTable().AsEnumerable().Skip(PageIndex * PageSize).Take(PageSize).CopyToDataTable<DataRow>();
                    else
                        tableSource = dataView.ToTable().AsEnumerable().Skip(0).Take(PageSize).CopyToDataTable();
                
                 
                // An empty result never reaches CopyToDataTable, which throws on an empty
                // sequence, so the grid gets an empty table.
                if (tableSource == null) tableSource = new DataTable();

                SchedulesGrid.DataSet = tableSource;

                // The count is taken after filtering; paging appears only above one page, so 15
                // rows show no pager and 16 do.
                SchedulesGrid.TotalRowCount = count;
                SchedulesGrid.EnabledPaging = count > PageSize;
            }


            #region Others


            void SetUpData()
            {
                if (_controller == null) _controller = new ScheduleController();
                // Hooks SetDataBindings to the controller's setDataBindings event; this happens
                // only on first load, since SetUpData is only called then.
                if (_controller != null) _controller.setDataBindings += SetDataBindings;

            }

            /// <summary>
            /// Runs only on first load, so the three message properties are filled only for
            /// non-postback requests.
            /// </summary>
            void SetLanguageResource()
            {
                DeletePrompt = LanguageLoader.GetText("String_DeletePrompt");
                NullValueCheck = LanguageLoader.GetText("Web_SelectMessage");
                SuccessMessage = LanguageLoader.GetText("String_DeleteMessage");
                //'Search form lable
                lblNo.Text = LanguageLoader.GetText("String_No");
                lblDescription.Text = LanguageLoader.GetText("String_Description_Text");
                //'Buttons
                btnFind.Text = LanguageLoader.GetText("String_Toolbar_Search");
                btnClear.Text = LanguageLoader.GetText("String_Clear");
                btnShowAll.Text = LanguageLoader.GetText("String_Show_All");
                WebPanel1.Groups[0].Text = CollapseMessage;
            }

            //'Sheduels Grid'Column we need
            private void InitializeGrid(GridRecord gr, String column0, String column1, String column3)
            {

              // Each of the three keys is looked up on its own; a missing column is skipped, and
              // the found ones are placed in visible order 0, 1 and 2.
              var wd = gr.Items.FindItemByKey(column0);
              if (wd != null)
              {
                  wd.Column.Hidden = false;
                  wd.Column.Header.Text = LanguageLoader.GetText("String_No");
                  wd.Column.VisibleIndex = 0;

              }

              wd = gr.Items.FindItemByKey(column1);
              if (wd != null)
              {
                  wd.Column.Hidden = false;
                  wd.Column.Header.Text = LanguageLoader.GetText("String_Description_Text");
                  wd.Column.VisibleIndex = 1;

              }

              wd = gr.Items.FindItemByKey(column3);
              if (wd != null)
              {
                  wd.Column.Hidden = false;
                  wd.Column.Header.Text = LanguageLoader.GetText("String_Last_Edit");
                  wd.Column.VisibleIndex = 2;

              }


          }

            string GetWhereClause()
            {
                String whereClause = String.Empty;
                // Single quotes are doubled so the description cannot end the quoted literal early
                // in the RowFilter expression.
                var description = srcDesription.Text.Trim().Replace("'", "''");
                // The number is inserted unquoted as a numeric comparison; No 5 with description
                // "Wk" gives "[No:]=5 AND [Description Text] like 'Wk%'". With both fields empty
                // the result is an empty string, which as a RowFilter means no filter.
                if (!string.IsNullOrEmpty(Convert.ToString(srcNo.Value)) && !String.IsNullOrEmpty(description))
                    whereClause += "[No:]=" + srcNo.Value +
                                   " AND [Description Text]" +
                                   " like '" + description + "%'";
                else
                    if (!string.IsNullOrEmpty(Convert.ToString(srcNo.Value)))
                        whereClause += "[No:]=" + srcNo.Value;
                    else
                        if (!String.IsNullOrEmpty(description))
                            //'There is headache issue when put [Description Text] into language file            
                            whereClause += "[Description Text] like '" + description + "%'";
                return whereClause;
            }

            #endregion
        #endregion


            private static string SecreenName
            {
                // Screen name passed to BasePage.GetSecurityLevel for the screen-level security
                // lookup.
                get { return "Time Schedules"; }
            }

            /// <summary>
            /// Exposed as a page web method; an empty id returns the screen-level security level,
            /// while a non-empty id with a restriction level above zero returns 99.
            /// </summary>
            [WebMethod]
            public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
            {
                var securityLevel = BasePage.GetSecurityLevel(SecreenName);
                if (!string.IsNullOrEmpty(caObjectId))
                {
                    int restrictionLevel = BasePage.GetRestrictionLevel(screenDeviceType, caObjectId);
                    {
                        if (restrictionLevel > 0) securityLevel = 99;
                    }
                }
                return securityLevel;
            }

 
}
