/*
 * Lists the operators who are logged in and lets the user force selected ones out. LoadData runs
 * the live query for the session's logged-on user, drops rows whose operator is no longer in the
 * operator grid, relabels loopback workstation addresses and binds the result to grdLoggedIn. The
 * log-out button marks each checked row's station as running without an operator and adds the
 * operator's name to CAUtilityHelper.ForciblyLogoutUsersList. It then reloads the grid and clears
 * the check boxes. Texts and the first load happen only on the initial request, and after that
 * only the buttons reload the data.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Web.UI.GridControls;
using Telratix.Common;
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

public partial class LogOutUsers : BasePage
{
    public string OperatorLoginName => Context.User.Identity.Name;
    public string EmptyRowTemplateMsg { get; set; }
    public string SelectedUserLogout { get; set; }

    /// <summary>
    /// The title and EmptyRowTemplateMsg are set on every request, since EmptyRowTemplateMsg is a
    /// plain property that is not kept across postbacks; button texts, headers and data are set
    /// only on the first load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("String_LoggedInUsers");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Exit.ico");
        EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");
        if (!IsPostBack)
        {
            SetLanguageLoader();
            LoadData();
        }
    }
    /// <summary>
    /// Rows are handled one at a time inside their own try, so a failure on one row does not stop
    /// the others.
    /// </summary>
    protected void lnkLogOut_Click(object sender, EventArgs e)
    {
        foreach (GridRecord gridRecord in grdLoggedIn.Rows)
        {
            CheckBox checkBox = ((ControlDataItem)gridRecord.Items[0]).FindControl("chkItemCheck") as CheckBox;
            if (checkBox != null && checkBox.Checked)
            {
                // Any exception, such as a cell that Convert.ToInt32 cannot read, skips only this
                // row.
                try
                {
                    // Cells are read by position: 4 the session id, 5 the station id, 2 the
                    // logged-in-on value and 1 the operator name, in the order InsertUpdateStation
                    // takes them.
                    int sessionID = Convert.ToInt32(((ControlDataItemCollection)gridRecord.Items).GetValue(4));
                    int stationID = Convert.ToInt32(((ControlDataItemCollection)gridRecord.Items).GetValue(5));
                    var loggedInOn = Convert.ToString(((ControlDataItemCollection)gridRecord.Items).GetValue(2));
                    var loggedInOperatorNameToBeLoggedOut = Convert.ToString(((ControlDataItemCollection)gridRecord.Items).GetValue(1));
                    ClientData.InsertUpdateStation(sessionID, stationID, loggedInOn, WorkstationStatus.RunningWithoutOperator, loggedInOperatorNameToBeLoggedOut);
                    // A name already in the list is not added again, so it keeps the first
                    // logged-in-on value recorded for it.
                    if (!CAUtilityHelper.ForciblyLogoutUsersList.ContainsKey(loggedInOperatorNameToBeLoggedOut))
                    {
                        CAUtilityHelper.ForciblyLogoutUsersList.Add(loggedInOperatorNameToBeLoggedOut, loggedInOn);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        LoadData();
        // The rebind comes first and the check boxes are cleared afterwards, so no row stays
        // selected for the next log-out.
        UncheckChecks();
    }
    protected void lnkRefresh_Click(object sender, EventArgs e)
    {
        LoadData();
        UncheckChecks();
    }
    /// <summary>
    /// Runs only when the grid has a column keyed Check. It clears the header box in column 0 and
    /// each row's item box, and an exception leaves any remaining boxes as they are.
    /// </summary>
    private void UncheckChecks()
    {
        try
        {
            if (grdLoggedIn.Columns.FromKey("Check") != null)
            {
                CheckBox checkBox1 = (CheckBox)grdLoggedIn.Columns[0].Header.FindControl("chkHeaderCheck");
                if (checkBox1 != null)
                {
                    checkBox1.Checked = false;
                }
                foreach (GridRecord gridRecord in grdLoggedIn.Rows)
                {
                    CheckBox checkBox2 = (CheckBox)((ControlDataItem)gridRecord.Items[0]).FindControl("chkItemCheck");
                    if (checkBox2 != null)
                    {
                        checkBox2.Checked = false;
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }
    private void LoadData()
    {
        // Without LoggedOnUser in the session nothing is queried, and the grid keeps its previous
        // content.
        if (HttpContext.Current.Session["LoggedOnUser"] != null)
        {
            try
            {
                var queryParams = new QueryParamList();
                queryParams.AddParam("@Operator", System.Data.DbType.String, HttpContext.Current.Session["LoggedOnUser"].ToString());
                var ds = ClientData.GetLiveEventResultSet("stationgridweb", queryParams);

                //Validate the data for deleted Operator
                if (MiscUtils.GotData(ds))
                {
                    // The same parameter list, now holding both @Operator and OperatorID, is
                    // passed to the operator query.
                    queryParams.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    var operatorData = ClientData.GetResultSet("operatorgrid", queryParams);
                    if (MiscUtils.GotData(operatorData))
                    {
                        foreach (var livetransactiondataRow in ds.Tables[0].Rows)
                        {
                            var rowName = ((System.Data.DataRow)livetransactiondataRow)["Operator"].ToString();
                            // Apostrophes are doubled so that a name containing one stays a single
                            // string literal in the filter. No matching screen name means the
                            // operator was deleted.
                            var row = operatorData.Tables[0].Select("[Screen Name] = '" + rowName.Replace("'", "''") + "'").FirstOrDefault(); //evaluated immediately.
                            if (row == null)
                                ((System.Data.DataRow)livetransactiondataRow).Delete();
                        }
                        // Delete marks each unmatched row, and AcceptChanges removes the marked
                        // rows before binding.
                        ds.Tables[0].AcceptChanges();
                    }
                    else
                    {
                        // With no operator data, every row is removed, so the grid binds empty.
                        ds.Tables[0].Rows.Clear();
                    }
                }

                // The grid is rebound even with zero rows, because only the table count is
                // checked.
                if (ds != null && ds.Tables.Count > 0)
                {
                    SetUNCNameModified(ds);
                    grdLoggedIn.ClearDataSource();
                    grdLoggedIn.DataSource = ds.Tables[0].DefaultView;
                    grdLoggedIn.DataBind();
                }
            }
            catch (Exception)
            {
            }
        }
    }
    private void SetUNCNameModified(System.Data.DataSet ds)
    {
        try
        {
            if (MiscUtils.GotData(ds))
            {
                if (!ds.Tables[0].Columns.Contains("UNCNameModified"))
                {
                    ds.Tables[0].Columns.Add("UNCNameModified");
                }

                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    string uncNameModified = MiscUtils.CheckNull("UNCName", row);
                    if (uncNameModified.Equals("::1") || uncNameModified.Equals("127.0.0.1"))
                    {
                        // Setting to IIS - Server 
                        uncNameModified = "IIS - " + LanguageLoader.GetText("String_Server");
                    }

                    row["UNCNameModified"] = uncNameModified;
                }
            }
        }
        catch (Exception)
        {
        }
    }
    private void SetLanguageLoader()
    {
        lnkLogOut.Text = LanguageLoader.GetText("MenuItem_System_Logoff");
        lnkRefresh.Text = LanguageLoader.GetText("String_Refresh");
        SelectedUserLogout = LanguageLoader.GetText("String_Selected_User_Logout");
        // Column 0 holds the check boxes, so only columns 1 to 3 get translated headers.
        grdLoggedIn.Columns[1].Header.Text = LanguageLoader.GetText("String_Name");
        grdLoggedIn.Columns[2].Header.Text = LanguageLoader.GetText("String_Workstation");
        grdLoggedIn.Columns[3].Header.Text = LanguageLoader.GetText("Stations_LoggedOnTime");
    }
}
