/*
 * Lists logged-in workstations for the session's logged-on user and lets the user force selected
 * ones to log out. On first load the page sets localized labels and binds the grid. Log Out marks
 * each checked row's station as disconnected, records its UNC name and operator in the
 * forced-logout list, then rebinds the grid and clears every checkbox. Refresh only rebinds and
 * clears. LoadData keeps a station row only if its operator matches a screen name in the operator
 * result set, then adds a display column for UNC names.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using Telratix.Common;
namespace Access {
public partial class LogOutUsers : BasePage {
    #region "Protected"
    protected System.Web.UI.WebControls.LinkButton lnkLogOut;
    protected System.Web.UI.WebControls.LinkButton lnkRefresh;
    protected Infragistics.Web.UI.GridControls.WebDataGrid grdLoggedIn;
    protected Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;
    protected System.Web.UI.UpdatePanel updLogout;
    /// <summary>
    /// Hides the base Profile so the page gets the profile already cast to DefaultProfile.
    /// </summary>
    protected new DefaultProfile Profile {
    get {
        return (DefaultProfile)this.Context.Profile;
    }    }

    protected new ASP.global_asax ApplicationInstance {
    get {
        return (ASP.global_asax)this.Context.ApplicationInstance;
    }    }

    #endregion "Protected"

    #region "Properties"

    public string EmptyRowTemplateMsg { get; set; }
    public string SelectedUserLogout { get; set; }
    /// <summary>
    /// Comes from the authenticated identity, not from the "LoggedOnUser" session value that
    /// LoadData uses.
    /// </summary>
    public string OperatorLoginName {
        get {
            return this.Context.User.Identity.Name;
        }
    }

    #endregion "Properties"

    protected void Page_Load(System.Object sender, System.EventArgs e) {
        // Common to setup page Title; this is important when page is accessed after expiration of session
        ((MasterPage)this.Master).PageName.Text = Title = LanguageLoader.GetText("String_LoggedInUsers");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Exit.ico");

        EmptyRowTemplateMsg = LanguageLoader.GetText("Mapping_SearchResult");

        // Labels and data load only on the first request. On postbacks, the click handlers call
        // LoadData themselves.
        if (!IsPostBack) {
            SetLanguageLoader();
            LoadData();
        }

    }

    /// <summary>
    /// Cells are read by position: 4 is the connection ID, 2 the operator, 5 the station ID and 1
    /// the UNC name. These indexes must match the grid's column order. An exception on one row is
    /// swallowed, so the remaining checked rows are still processed.
    /// </summary>
    protected void lnkLogOut_Click(System.Object sender, System.EventArgs e) {
        foreach (GridRecord rec in grdLoggedIn.Rows) {
            // The first cell is a template item that holds the row checkbox. Rows where it cannot
            // be found are skipped.
            CheckBox chkbox = ((Infragistics.Web.UI.GridControls.ControlDataItem)(rec.Items[0])).FindControl("chkItemCheck") as CheckBox;
            if ((chkbox != null)) {
                if (chkbox.Checked) {
                    try {
                        //ConnectionID
                        int p_connectionid = System.Convert.ToInt32(rec.Items.GetValue(4));
                        //Operator Login name
                        string p_loggedonoperator = System.Convert.ToString(rec.Items.GetValue(2));
                        //Logged in station ID
                        int p_loggedinstationid = System.Convert.ToInt32(rec.Items.GetValue(5));
                        //Station UNCName
                        string p_uncname = System.Convert.ToString(rec.Items.GetValue(1));
                        ClientData.InsertUpdateStation(p_connectionid, p_loggedinstationid,p_loggedonoperator , WorkstationStatus.Disconnect, p_uncname);
                        // The ContainsKey guard means a UNC name already in the list keeps its
                        // first operator entry and is not added twice.
                        if (!CAUtilityHelper.ForciblyLogoutUsersList.ContainsKey(p_uncname)) CAUtilityHelper.ForciblyLogoutUsersList.Add(p_uncname, p_loggedonoperator);
                    } catch (Exception ex) {
                    }
                }
            }
        }

        // Refresh the grid
        LoadData();

        //Uncheck all checkboxes
        UncheckChecks();
    }

    protected void lnkRefresh_Click(System.Object sender, System.EventArgs e) {
        // Refresh the grid
        LoadData();

        //Uncheck all checkboxes
        UncheckChecks();
    }

    #region "Private"
    private void UncheckChecks() {
        try {
            // The code checks for a column keyed "Check" but then reads the header of Columns[0],
            // so the checkbox column is expected to be first.
            if (grdLoggedIn.Columns.FromKey("Check") != null) {
                System.Web.UI.WebControls.CheckBox chkHeaderCheck = (System.Web.UI.WebControls.CheckBox)grdLoggedIn.Columns[0].Header.FindControl("chkHeaderCheck");
                if ((chkHeaderCheck != null)) chkHeaderCheck.Checked = false;

                foreach (GridRecord rec in grdLoggedIn.Rows) {
                    System.Web.UI.WebControls.CheckBox chkItemCheck = (System.Web.UI.WebControls.CheckBox)((Infragistics.Web.UI.GridControls.ControlDataItem)(rec.Items[0])).FindControl("chkItemCheck");
                    if ((chkItemCheck != null)) chkItemCheck.Checked = false;
                }
            }
        } catch (Exception ex) {
        }
    }

    /// <summary>
    /// If the session has no "LoggedOnUser", nothing is queried and the grid keeps whatever it was
    /// bound to before.
    /// </summary>
    private void LoadData() {
        if (!(HttpContext.Current.Session["LoggedOnUser"] == null)) {
            try {
                QueryParamList p = new QueryParamList();
                p.AddParam("@Operator", DbType.String, HttpContext.Current.Session["LoggedOnUser"].ToString());

                DataSet ds = ClientData.GetLiveEventResultSet("stationgridweb", p);

                if ((MiscUtils.GotData(ds))) {
                    // Add OperatorID to filter data based on operator-group association with door
                    p.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    DataSet dsOperators = ClientData.GetResultSet("operatorgrid", p);
                    if (MiscUtils.GotData(dsOperators)) {
                        foreach (DataRow dr in ds.Tables[0].Rows) {
                            var col1Value = dr["Operator"].ToString();

                            // Single quotes are doubled for the DataTable filter. For example,
                            // O'Neil becomes [Screen Name] = 'O''Neil'. A station row with no
                            // matching operator is marked for deletion.
                            if ((from rows in dsOperators.Tables[0].Select("[Screen Name] = '" + col1Value.Replace("'", "''") + "'")
                                 select rows).FirstOrDefault() == null)  // Note that the Select command given above returns an empty datarow array if there are no data rows selected
                                dr.Delete();    // Delete will not really remove the row from datatable until AcceptChanges

                        }

                        // Make the changes to the source datatable to reflect the actual changes
                        ds.Tables[0].AcceptChanges();
                    } else ds.Tables[0].Rows.Clear();
                }
                // This also runs when filtering removed every row, so the grid is rebound to an
                // empty view rather than left showing stale rows.
                if ((ds != null) && ds.Tables.Count > 0) {

                    SetUNCNameModified(ds);

                    // Clear grid first
                    grdLoggedIn.ClearDataSource();
                    // Binding to DefaultView means only rows that survived AcceptChanges are
                    // shown.
                    grdLoggedIn.DataSource = ds.Tables[0].DefaultView;
                    grdLoggedIn.DataBind();
                }
            } catch (Exception ex) {
            }
        }
    }

    private void SetUNCNameModified(DataSet ds) {
        // Safeguard function to ensure correct UNC Name display
        try {
            if ((MiscUtils.GotData(ds))) {
                // If the column is missing, it is added as an untyped (string) column. This lets
                // the method run safely on every load.
                if (!ds.Tables[0].Columns.Contains("UNCNameModified")) ds.Tables[0].Columns.Add("UNCNameModified");

                // Modify value to IIS-Server if it is connecting directly via Localhost
                foreach (DataRow dr in ds.Tables[0].Rows) {
                    // Reads the raw UNCName value from the row through MiscUtils.CheckNull.
                    var uncName = MiscUtils.CheckNull("UNCName", dr);
                    if (uncName.Equals("::1") || uncName.Equals("127.0.0.1")) uncName = "IIS - " + LanguageLoader.GetText("String_Server");
                    dr["UNCNameModified"] = uncName;
                }

            }
        } catch (Exception ex) {
        }
    }

    private void SetLanguageLoader() {
        lnkLogOut.Text = LanguageLoader.GetText("MenuItem_System_Logoff");
        lnkRefresh.Text = LanguageLoader.GetText("String_Refresh");
        SelectedUserLogout = LanguageLoader.GetText("String_Selected_User_Logout");
        // Header text is set for columns 1 to 3 only. Column 0 holds the checkbox header, which
        // UncheckChecks looks up.
        grdLoggedIn.Columns[1].Header.Text = LanguageLoader.GetText("String_Name");
        grdLoggedIn.Columns[2].Header.Text = LanguageLoader.GetText("String_Workstation");
        grdLoggedIn.Columns[3].Header.Text = LanguageLoader.GetText("Stations_LoggedOnTime");
    }

    #endregion "Private"
}
}
