/*
 * Builds the shared frame around every content page: header labels, logout and About links, and a
 * menu that is filtered and translated for the current operator. OnInit runs the inherited setup
 * checks on every request, and Page_Load fills the header and turns off caching only on the first
 * request. While the menu is bound, Menu2_MenuItemDataBound removes or disables items by the
 * operator's authorized plugins and applies role screen permissions, which are cached in Session.
 * On the first request Menu2_PreRender and GetMenuProperties then replace item text, icons and
 * tooltips with localized values. Logout undoes the shared state in Session, Application and
 * BaseController.LoginOperatorsList.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Principal;
using System.Threading;
using System.Configuration;
using Obmelor.Web.Controllers;

using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Obmelor.Web.Enums;
using Telratix.Common;
using VelriRex.WebApp.UI;

public partial class MasterPage : BaseMasterPage
{
     /// <summary>
     /// Calls the base initialization first, then the four inherited checks in this fixed order, on
     /// every request including postbacks, before any Load handler of this page runs.
     /// </summary>
     protected override void OnInit(EventArgs e)
     {
        base.OnInit(e);
        CheckEnsureConnectionSetup();
        CheckValidLicense();
        ChkSession();
        KickOutUser();
    }

    /// <summary>
    /// Each of these text properties calls LanguageLoader.GetText on every read and caches nothing,
    /// so the returned text follows whatever language the loader serves at that moment.
    /// </summary>
    public virtual string Partition_Device_Type_Not_Assigned
    {
        get
        {
            return VelriRex.Languages.LanguageLoader.GetText("String_Partition_Device_Type_Not_Assigned");
        }
    }

    /// <summary>
    /// Joins two localized texts with a single space, for example "&lt;PluginLoading text&gt;
    /// &lt;String_please_wait text&gt;".
    /// </summary>
    public string Loading
    {
        get { return string.Format("{0} {1}", VelriRex.Languages.LanguageLoader.GetText("PluginLoading"), VelriRex.Languages.LanguageLoader.GetText("String_please_wait")); }
    }

    public string MBLConnetionLoss
    {
        get
        {
            return VelriRex.Languages.LanguageLoader.GetText("String_MBLConnetionLoss_Web"); 
        }
    }

    public string StringTime { get => VelriRex.Languages.LanguageLoader.GetText("String_Time"); }

    /// <summary>
    /// PageName and ImagePageName give code that holds a reference to this master page access to
    /// the header label and image from the designer file.
    /// </summary>
    public Label PageName
    {
        get { return pageName; }
    }

    public Image ImagePageName
    {
        get { return imgPageName; }
    }

    /// <summary>
    /// Runs on every request, postbacks included, unlike the header setup in Page_Load, which runs
    /// only on the first request.
    /// </summary>
    protected void Page_PreRender(Object sender, EventArgs e)
    {
        ApplyStyling();
    }

    /// <summary>
    /// Header texts, the build number, the user name and the no-cache headers are set only on the
    /// first request; postbacks do not assign them again.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            lnkAbout.Text = VelriRex.Languages.LanguageLoader.GetText("String_About");
            lnkLogout.Text = VelriRex.Languages.LanguageLoader.GetText("MenuItem_System_Logoff");
            BuildNumber.Text = string.Format("{0}{1}", ClientData.AssemblyInfo.GetName().Version, "-SP4");
            // When Session has no "LoggedOnUser" entry the label still renders, with nothing after
            // the colon.
            string loggedUser = string.Empty;  
            if(Session["LoggedOnUser"] != null)
            {
                 loggedUser = Session["LoggedOnUser"].ToString();
            }
            UserName.Text = string.Format("({0} : {1})", VelriRex.Languages.LanguageLoader.GetText("String_LoggedInUser"), loggedUser);
            // The cache headers are sent only with the first-request response, because SetNoCache
            // is called only from this branch.
            SetNoCache();
        }
    }

    /// <summary>
    /// Sets an expiry one minute in the past and marks the response as no-cache and no-store, so
    /// the browser is told neither to reuse nor to keep the rendered page.
    /// </summary>
    void SetNoCache()
    {
        Response.Cache.SetExpires(DateTime.UtcNow.AddMinutes(-1));
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Response.Cache.SetNoStore();
    }

    void ChangeTheme(string ThemeableAttributeName)
    {
    }

    void BuildMenuForReport()
    {
    }

    /// <summary>
    /// Does nothing for a request that is not authenticated, and in that case there is no redirect.
    /// Otherwise it writes an audit entry, releases the station and operator entries when the
    /// session still holds them, lowers the user count, ends the session, signs out of forms
    /// authentication and redirects to the login page.
    /// </summary>
    protected void lnkLogout_Click(object sender, EventArgs e)
    {
        if (HttpContext.Current.User.Identity.IsAuthenticated)
        {
            Obmelor.Web.Controllers.LoginController loginController = new Obmelor.Web.Controllers.LoginController();
            // The audit text carries the identity name, and the client address is passed
            // separately.
            loginController.LogAudit("Web Interface","Web Logout: "+ this.Context.User.Identity.Name,this.Request.UserHostAddress);
            string loggedUser = string.Empty;
            // The station update and the operator-list cleanup need all three session keys. If any
            // key is missing, both are skipped, but the user count, the session and the sign-out
            // are still handled below.
            if(Session["netStationId"] != null && Session["LoggedOnUser"] != null && Session["UserHostAddress"] != null)
            {
                loggedUser = Session["LoggedOnUser"].ToString();
                // Records the station from Session["netStationId"] and Session["UserHostAddress"]
                // with the RunningWithoutOperator status and the logged-on user name.
                VelriRex.BL.ClientDataHandler.ClientData.InsertUpdateStation(Convert.ToInt32(Session["netStationId"]), 0,
                Session["UserHostAddress"].ToString(), WorkstationStatus.RunningWithoutOperator, loggedUser);
                // The session operator is used only for its OperatorId. The variable is then
                // replaced by the matching entry in the shared LoginOperatorsList, so the later
                // Remove acts on the object that the list holds.
                CurrentOperatorClass selectOperator = HttpContext.Current.Session["CurrentOperator"] as CurrentOperatorClass;
                selectOperator = BaseController.LoginOperatorsList.Where(l => (l.OperatorId == selectOperator.OperatorId)).FirstOrDefault();
                if (selectOperator != null)
                {
                    if (selectOperator.LanguageId.Equals(0))
                        selectOperator.LanguageId = 1033;//set English as language id
                    // The operator's language is saved in a cookie that lasts six months, so it is
                    // still available after the session is discarded below.
                    Response.Cookies["LanguageId"].Value = selectOperator.LanguageId.ToString();
                    Response.Cookies["LanguageId"].Expires = DateTime.Now.AddMonths(6);
                    // The shared list is locked only while the entry is removed, to serialize
                    // changes with other requests that use the same static list.
                    lock (BaseController.LoginOperatorsList)
                        BaseController.LoginOperatorsList.Remove(selectOperator);
                }
            }
            // The application-wide user count is read and written under the application lock and
            // is lowered only while it is above zero, so a count of 0 stays 0.
            Application.Lock();
            if (Convert.ToInt32(Application["UserCount"]) > 0)
            {
                Application["UserCount"] = Convert.ToInt32(Application["UserCount"]) - 1;
            }
            Application.UnLock();
           
            // Clear empties the session at once, and Abandon ends it when the request completes.
            Session.Clear();
            Session.Abandon();
            // Overwrites the session id cookie with an empty value, so the browser does not send
            // the abandoned id back.
            Response.Cookies.Add(new HttpCookie("ASP.NET_SessionId", ""));
            Application.Lock();
            // loggedUser was copied from Session before Session.Clear, which is why it can still
            // serve as the Application key after the session is gone.
            Application[loggedUser] = null;
            Application.UnLock();
            // Removes the forms authentication ticket before the redirect, so the login page is
            // reached unauthenticated.
            System.Web.Security.FormsAuthentication.SignOut();
            // Response.Redirect with a single argument ends the response, so nothing in this
            // handler runs after it.
            Response.Redirect("~/Login.aspx");
        }
    }

    protected void lnkAbout_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/StaticPages/About.aspx");
    }

    /// <summary>
    /// Runs once for each item while the menu is data-bound, before Menu2_PreRender. It derives a
    /// plugin name from the item, removes child items that the operator has no plugin for, disables
    /// an unassigned Reports item, and applies screen permissions to what remains. It removes only
    /// items that have a parent, so root items keep their positions, which Menu2_PreRender depends
    /// on.
    /// </summary>
    protected void Menu2_MenuItemDataBound(object sender, MenuEventArgs e)
    {

        MenuItem menuItem = e.Item;
        string pluginName;
        // Child items are checked against their parent's Value and root items against their own
        // Value. For example, a child under "Administration" starts with the plugin name
        // "Administration".
        if (menuItem.Parent != null)
        {
            pluginName = menuItem.Parent.Value;
        }
        else
        {
            pluginName = menuItem.Value;
        }
        
        
        // Every root item except "Reports" returns here, so root items are never filtered or
        // permission-checked; only children and the Reports root go on.
        if (menuItem.Parent == null && !pluginName.Equals("Reports"))
        {
            return;
        }

        /*if user has not link to Personnel-> Search Personnel
      * do not remove Search Personnel menu item because this
      * page is use to check Personnel Badge ID.
      */
        if (menuItem.Value.Equals("Search Personnel"))
        {
            return;
        }

        // The first branch that matches sets the plugin name. "View" and "Manual Control" match on
        // the parent's value, so the Administration and Configuration branches apply only to
        // children of other parents. Administration children are matched by substring, for example
        // Value "Holidays" becomes "Holidays". An Administration child that matches none of them
        // keeps "Administration".
        if (pluginName.Equals("View"))
        {
            pluginName = "GuardStation";
        }
        else if (pluginName.Equals("Manual Control"))
        {
            pluginName = "ManualControl";
        }
        else if (menuItem.Parent != null && menuItem.Parent.Value.Equals("Administration") && menuItem.Value.Contains("Schedules"))
        {
            pluginName = "Schedules";
        }
        else if (menuItem.Parent != null && menuItem.Parent.Value.Equals("Administration") && menuItem.Value.Contains("Holidays"))
        {
            pluginName = "Holidays";
        }
        else if (menuItem.Parent != null && menuItem.Parent.Value.Equals("Administration") && menuItem.Value.Contains("Operators"))
        {
            pluginName = "OperatorManagement";
        }
        else if (menuItem.Parent != null && menuItem.Parent.Value.Equals("Administration") && menuItem.Value.Contains("Personnel"))
        {
            pluginName = "Personnel";
        }
        else if (menuItem.Parent != null && menuItem.Parent.Value.Equals("Administration") && menuItem.Value.Contains("AccessGroups"))
        {
            pluginName = "AccessGroups";
        }
        else if (menuItem.Parent != null && menuItem.Parent.Value.Equals("Administration") && menuItem.Value.Contains("FindUsage"))
        {
            pluginName = "FindUsage";
        }
        else if (menuItem.Parent != null && menuItem.Parent.Value.Equals("Configuration") && (menuItem.Value.Contains("ElevatorFacility") || menuItem.Value.Contains("ElevatorServer") || menuItem.Value.Contains("ElevatorFloor")))
        {
            // Elevator items need the "Elevator" plugin only when no software elevator control is
            // configured. Otherwise the plugin name stays "Configuration", so access follows the
            // Configuration plugin.
            if (!HasConfiguredSoftwareElevCtrl())
            {
                pluginName = "Elevator";
            }
        }
        else if ((menuItem.Parent != null && menuItem.Parent.Value.Equals("Configuration") && menuItem.Value.Contains("TELRATIX") || (menuItem.Parent != null && menuItem.Parent.Value.Equals("Control") && menuItem.Value.Contains("TELRATIX"))))
        {
            // With TELRATIX off, every TELRATIX item depends on the "TELRATIX" plugin. With it on,
            // only the permissions item does, and only when TELRATIX permissions are off. Other
            // items keep the parent value as plugin name.
            if (!ClientData.UseTelratix())
            {
                pluginName = "TELRATIX";
            }
            else if (ClientData.UseTelratix() && !ClientData.UseTELRATIXPermissions() && menuItem.Value.Contains("TELRATIXPermissions"))
            {
                pluginName = "TELRATIX";
            }
        }

        // The result decides both removal and disabling below. With no operator in session it is
        // false, so every child item that gets this far is removed.
        bool menuItemIsAssignedWithPlugin = IsAssignedPlugins(pluginName);
        //if menu item is not assigned to an operator - remove it from the toolbar
        if (!menuItemIsAssignedWithPlugin && menuItem.Parent != null)
        {
            // Removes the item from its parent's child collection. Processing of this item
            // continues after the removal.
            menuItem.Parent.ChildItems.Remove(menuItem);
            
        }

        // For the Reports root, which has no parent and so was not removed above, a missing plugin
        // disables the item and skips the permission step. Any other item whose Value contains
        // "Reports" takes the same path.
        if (!menuItemIsAssignedWithPlugin && menuItem.Value.Contains("Reports"))
        {
            menuItem.Enabled = false;
            return;
        }
        // Privileges are applied after the plugin check. SetMenuItemDisplayState sets Enabled to
        // true for any state other than Disabled, so a matching permission row decides the final
        // Enabled value; the Reports root disabled just above returns before this point.
        ApplyMenuPrivilege(menuItem);
    }

    /// <summary>
    /// Applies role screen permissions to one menu item. It needs an operator in Session, loads the
    /// role's permission rows once per session, and looks for a row labelled with the item's Value
    /// followed by "Menu". When no operator, no data or no matching row is found, Enabled is left
    /// as it is.
    /// </summary>
    private void ApplyMenuPrivilege(MenuItem menuItem)
    {
        CurrentOperatorClass selectOperator = HttpContext.Current.Session["CurrentOperator"] as CurrentOperatorClass;
        if (selectOperator != null)
        {
            // The DataSet is fetched by RoleId only when Session has none and is reused for every
            // later item and request. A change to the role's permissions is not picked up until
            // the session holds a fresh DataSet.
            DataSet ds = new DataSet();
            //GET SCREEN PERMISSIONS
            if (Session["OperatorScreenPermissions"] == null)
            {  ds = ToolbarHelper.GetOperatorScreenPermissions(selectOperator.RoleId);
                Session["OperatorScreenPermissions"] = ds;
            }
            else
                ds = (DataSet)Session["OperatorScreenPermissions"];

            if (MiscUtils.GotData(ds))
            {
                // Single quotes in the Value are doubled for DataTable.Select expression syntax.
                // Value "Holidays" gives the filter ObjectLabel = 'HolidaysMenu', and a Value of
                // O'Neil gives 'O''NeilMenu'.
                DataRow[] dr = ds.Tables[0].Select("ObjectLabel = '" + @menuItem.Value.Replace("'", "''") + "Menu'");

                if (dr != null && dr.Length > 0)
                {
                    // Only the first matching row is used. Its SecurityLevel is mapped through
                    // ToolbarHelper.GetMenuItemDisplayState, and both branches below apply the
                    // result the same way.
                    int securityLevel = MiscUtils.CheckIntNull("SecurityLevel", dr[0]);

                    if (menuItem.NavigateUrl.Contains("PersonnelInsertUpdate.aspx"))
                    {
                        MenuItemDisplayState menuItemDisplayState = ToolbarHelper.GetMenuItemDisplayState(securityLevel);
                        SetMenuItemDisplayState(menuItemDisplayState, menuItem);
                        return;
                    }
                    else
                    {
                        MenuItemDisplayState menuItemDisplayState = ToolbarHelper.GetMenuItemDisplayState(securityLevel);
                        SetMenuItemDisplayState(menuItemDisplayState, menuItem);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only MenuItemDisplayState.Disabled turns the item off. Every other state sets Enabled to
    /// true, so this call can re-enable an item.
    /// </summary>
    private void SetMenuItemDisplayState(MenuItemDisplayState menuItemDisplayState, MenuItem menuItem)
    {
        if(menuItemDisplayState == MenuItemDisplayState.Disabled)
        {
            menuItem.Enabled = false;
            return;
        }
        else
        {
            menuItem.Enabled = true;
        }
    }

    /// <summary>
    /// Returns true when any authorized plugin name of the session operator contains the given
    /// text. It returns false when no operator is in session or the operator's list is null or
    /// empty.
    /// </summary>
    private bool IsAssignedPlugins(string menuItem)
    {
        bool isAssigned = false;
        CurrentOperatorClass selectOperator = HttpContext.Current.Session["CurrentOperator"] as CurrentOperatorClass;
        if (selectOperator != null)
        {
            if ((selectOperator.AuthorizedPlugins != null) && (selectOperator.AuthorizedPlugins.Count > 0))
            {
                foreach (string assignedPlugin in selectOperator.AuthorizedPlugins)
                {
                    // The test is a substring match. The name "Schedules" is accepted for an
                    // authorized entry "Schedules" and also for any longer entry that contains it,
                    // such as "TimeSchedules".
                    if (assignedPlugin.Contains(menuItem))
                    {
                        isAssigned = true;
                        break;
                    }
                }
            }
        }

        return isAssigned;
    }

    protected void Menu2_Load(object sender, EventArgs e)
    {
        
    }

    /// <summary>
    /// Runs after data binding has filtered the menu and only on the first request, so localization
    /// happens once per page visit. It relies on fixed root positions: 0 Administration, 1 Manual
    /// Control, 2 Configuration, 3 View, 4 Reports, 5 logged-in users.
    /// </summary>
    protected void Menu2_PreRender(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {//Administration
            // Roots 0 to 3 are localized only when more than three roots exist. Roots 4 and 5 are
            // handled below under their own count checks.
            if (Menu2.Items.Count > 3)
            {
                if (Menu2.Items[0] != null)
                {
                    Menu2.Items[0].Text = VelriRex.Languages.LanguageLoader.GetText("String_Administration");
                    // Each Administration child is localized only when both its index and a
                    // fragment of its NavigateUrl match. A child that sits at a different index,
                    // for example because an earlier child was removed during binding, keeps its
                    // bound text.
                    if (Menu2.Items[0].ChildItems.Count > 0 && Menu2.Items[0].ChildItems[0].NavigateUrl.Contains("Schedules"))
                    {
                        Menu2.Items[0].ChildItems[0].ImageUrl = "Images/sched.ico";
                        Menu2.Items[0].ChildItems[0].Text = VelriRex.Languages.LanguageLoader.GetText("String_Schedules");
                        Menu2.Items[0].ChildItems[0].ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Schedules_Configurations");
                    }
                    if (Menu2.Items[0].ChildItems.Count > 1 && Menu2.Items[0].ChildItems[1].NavigateUrl.Contains("Holidays"))
                    {
                        Menu2.Items[0].ChildItems[1].ImageUrl = "Images/Holidays.ico";
                        Menu2.Items[0].ChildItems[1].Text = VelriRex.Languages.LanguageLoader.GetText("String_Holidays");
                        Menu2.Items[0].ChildItems[1].ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Holidays_Configurations");
                    }
                    if (Menu2.Items[0].ChildItems.Count > 2 && Menu2.Items[0].ChildItems[2].NavigateUrl.Contains("Operators"))
                    {
                        Menu2.Items[0].ChildItems[2].ImageUrl = "Images/Operator.ico";
                        Menu2.Items[0].ChildItems[2].Text = VelriRex.Languages.LanguageLoader.GetText("String_Operators");
                        Menu2.Items[0].ChildItems[2].ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Operators_Configurations");
                    }
                    if ((Menu2.Items[0].ChildItems.Count > 3) && Menu2.Items[0].ChildItems[3].NavigateUrl.Contains("AccessGroups"))
                    {
                        Menu2.Items[0].ChildItems[3].ImageUrl = "Images/accgrp.ico";
                        Menu2.Items[0].ChildItems[3].Text = VelriRex.Languages.LanguageLoader.GetText("String_Access_Groups");
                        Menu2.Items[0].ChildItems[3].ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Access_Groups_Configurations");
                    }
                    if (Menu2.Items[0].ChildItems.Count > 4 && Menu2.Items[0].ChildItems[4].NavigateUrl.Contains("PersonnelInsertUpdate"))
                    {
                        Menu2.Items[0].ChildItems[4].ImageUrl = "Images/Personnel.ico";
                        Menu2.Items[0].ChildItems[4].Text = VelriRex.Languages.LanguageLoader.GetText("String_Add") + " " + VelriRex.Languages.LanguageLoader.GetText("String_Personnel");
                        Menu2.Items[0].ChildItems[4].ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Personnel_Insert");
                    }
                    if (Menu2.Items[0].ChildItems.Count > 5 && Menu2.Items[0].ChildItems[5].NavigateUrl.Contains("PersonnelSearch"))
                    {
                        Menu2.Items[0].ChildItems[5].ImageUrl = "Images/Personnel.ico";
                        Menu2.Items[0].ChildItems[5].Text = VelriRex.Languages.LanguageLoader.GetText("Web_SearchPersonnel");
                        Menu2.Items[0].ChildItems[5].ToolTip = VelriRex.Languages.LanguageLoader.GetText("Web_Personnel_Search");
                    }
                    if (Menu2.Items[0].ChildItems.Count > 6 && Menu2.Items[0].ChildItems[6].NavigateUrl.Contains("FindUsage"))
                    {
                        Menu2.Items[0].ChildItems[6].ImageUrl = "Images/Usage.ico";
                        Menu2.Items[0].ChildItems[6].Text = VelriRex.Languages.LanguageLoader.GetText("String_Find_Usage");
                        Menu2.Items[0].ChildItems[6].ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Find_Usage");
                    }
                }
                //Manual Control
                if (Menu2.Items[1] != null)
                {
                    Menu2.Items[1].Text = VelriRex.Languages.LanguageLoader.GetText("String_ManualControl");
                    // Manual Control and Configuration children are localized by their current
                    // Text through GetMenuProperties. Only direct children are visited.
                    foreach (MenuItem item7 in Menu2.Items[1].ChildItems)
                    {
                        GetMenuProperties(item7);
                    }
                }
                //Configuration
                if (Menu2.Items[2] != null)
                {
                    Menu2.Items[2].Text = VelriRex.Languages.LanguageLoader.GetText("String_Configuration");
                    foreach (MenuItem item7 in Menu2.Items[2].ChildItems)
                    {
                        GetMenuProperties(item7);
                    }
                }
                //Guard Station/View
                if (Menu2.Items[3] != null)
                {
                    Menu2.Items[3].Text = VelriRex.Languages.LanguageLoader.GetText("Menu_View");
                    // The first two View children are localized by position alone, with no URL
                    // check.
                    if (Menu2.Items[3].ChildItems.Count > 0)
                    {
                        Menu2.Items[3].ChildItems[0].ImageUrl = "Images/Grid.ico";
                        Menu2.Items[3].ChildItems[0].Text = VelriRex.Languages.LanguageLoader.GetText("String_EventsPendingAlerts");
                        Menu2.Items[3].ChildItems[0].ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_EventsPendingAlerts");
                    }
                    if (Menu2.Items[3].ChildItems.Count > 1)
                    {
                        Menu2.Items[3].ChildItems[1].ImageUrl = "Images/Status.ico";
                        Menu2.Items[3].ChildItems[1].Text = VelriRex.Languages.LanguageLoader.GetText("String_Status");
                        Menu2.Items[3].ChildItems[1].ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Status");
                    }
                }
                
            }

            // Roots 5 and 4 are guarded separately, so a menu with exactly five roots still gets
            // its Reports text.
            if (Menu2.Items.Count > 5)
            {
                Menu2.Items[5].Text = VelriRex.Languages.LanguageLoader.GetText("String_LoggedInUsers");
                Menu2.Items[5].ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_LoggedInUsers");
            }
            //REPORT
            if (Menu2.Items.Count > 4)
            {
                Menu2.Items[4].Text = VelriRex.Languages.LanguageLoader.GetText("String_Reports");
                Menu2.Items[4].ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Reports");
            }

        }
    }

    /// <summary>
    /// Replaces one item's icon, text and tooltip according to its current Text. It must run while
    /// Text still holds the bound value, because it overwrites Text with localized strings that
    /// would no longer match any case.
    /// </summary>
    private void GetMenuProperties(MenuItem menuItem)
    {
        // The match is exact and case-sensitive. Text that fits no case leaves the item unchanged
        // through the default branch.
        string menuProperty = menuItem.Text;

        switch (menuProperty)
        {
            case "Language":
                menuItem.ImageUrl = "Images/Language.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Language");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Language");
                break;
            case "ViewHistory":
                menuItem.ImageUrl = "Images/History.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_ViewHistory");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_ViewHistory");
                break;
            case "AuditTrail":
                menuItem.ImageUrl = "Images/Audit.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Audit_Trail");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Audit_Trail");
                break;
            case "SystemSettings":
                // Several cases also require a NavigateUrl fragment. An item with a matching Text
                // but another URL keeps its bound text, icon and tooltip.
                if (menuItem.NavigateUrl.Contains("SystemSettings"))
                {
                    menuItem.ImageUrl = "Images/Setting.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_System_Settings");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_System_Settings");
                }
                break;
            case "ServiceLog":
                if (menuItem.NavigateUrl.Contains("ServiceLog"))
                {
                    menuItem.ImageUrl = "Images/History.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Service_Log");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Service_Log");
                }
                break;
            case "Personnel":
                if (menuItem.NavigateUrl.Contains("PersonnelSearch"))
                {
                    menuItem.ImageUrl = "Images/Personnel.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Personnel");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("Web_Personnel_Search");
                }
                break;
            case "BadgeHoldersIn":
                if (menuItem.NavigateUrl.Contains("BadgeHoldersIn"))
                {
                    menuItem.ImageUrl = "Images/BadgeIn.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Badge_Holder_In");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Badge_Holder_In");
                }
                break;
            case "ApbAreas":
                if (menuItem.NavigateUrl.Contains("ApbAreas"))
                {
                    menuItem.ImageUrl = "Images/Home2.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_APB_Areas");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_APB_Areas");
                }
                break;
            case "AccessGroups":
                if (menuItem.NavigateUrl.Contains("AccessGroups"))
                {
                    menuItem.ImageUrl = "Images/accgrp.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Access_Groups");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Access_Groups_Configurations");
                }
                break;
            case "LockDownAreas":
                if (menuItem.NavigateUrl.Contains("LockDownAreas"))
                {
                    menuItem.ImageUrl = "Images/Lockdown.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_LockDownAreas");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Lockdown_Areas_List");
                }
                break;
            case "FindUsage":
                if (menuItem.NavigateUrl.Contains("FindUsage"))
                {
                    menuItem.ImageUrl = "Images/Usage.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Find_Usage");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Find_Usage");
                }
                break;
            case "CustomFields":
                if (menuItem.NavigateUrl.Contains("CustomFields"))
                {
                    menuItem.ImageUrl = "Images/custom_fields.png";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("SystemSettings_CustomFields");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("SystemSettings_CustomFields");
                }
                break;
            case "BadgeFormat":
                if (menuItem.NavigateUrl.Contains("BadgeFormat"))
                {
                    menuItem.ImageUrl = "Images/BadgeFormat.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_BadgeFormats");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_BadgeFormatsConfiguration");
                }
                break;
            case "FacilityCodes":
                if (menuItem.NavigateUrl.Contains("FacilityCodes"))
                {
                    menuItem.ImageUrl = "Images/Facility.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Facility_Codes");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Facility_Codes_Configuration");
                }
                break;
            case "TimeSchedules":
                // This case matches the Text "TimeSchedules" but checks the URL only for
                // "Schedules".
                if (menuItem.NavigateUrl.Contains("Schedules"))
                {
                    menuItem.ImageUrl = "Images/sched.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Schedule");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Schedules_Configurations");
                }
                break;
            case "Holidays":
                if (menuItem.NavigateUrl.Contains("Holidays"))
                {
                    menuItem.ImageUrl = "Images/Holidays.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Holidays");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Holidays_Configurations");
                }
                break;
            case "SetupPartitions":
                if (menuItem.NavigateUrl.Contains("SetupPartitions"))
                {
                    menuItem.ImageUrl = "Images/SetupPartitions.png";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_SetupPartition");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_SetupPartition");
                }
                break;
            case "SetupPrivileges":
                if (menuItem.NavigateUrl.Contains("SetupPrivileges"))
                {
                    menuItem.ImageUrl = "Images/UserRoles.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("SetupRoleForm_SetupRole");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("SetupRoleForm_SetupRole");
                }
                break;
            case "Operators":
                if (menuItem.NavigateUrl.Contains("Operators"))
                {
                    menuItem.ImageUrl = "Images/Operator.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Operators");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Operators_Configurations");
                }
                break;
            case "OperatorResponse":
                if (menuItem.NavigateUrl.Contains("OperatorResponse"))
                {
                    menuItem.ImageUrl = "Images/OperatorRes.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_OperatorResponseScreen");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_OperatorResponseScreenConfiguration");
                }
                break;
            case "OperatorInstructions":
                if (menuItem.NavigateUrl.Contains("OperatorInstructions"))
                {
                    menuItem.ImageUrl = "Images/OperatorIns.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Operator_Instructions");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Operator_Instructions_Configuration");
                }
                break;
            case "OperatorInstructionLinks":
                if (menuItem.NavigateUrl.Contains("OperatorInstructionLinks"))
                {
                    menuItem.ImageUrl = "Images/OperatorInsLink.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Opr_Instruction_Links");
                    // The tooltip is built from two localized texts joined by a space.
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Operator_Instructions_Links") +
                        " " + VelriRex.Languages.LanguageLoader.GetText("String_Configuration");
                }
                break;
            case "FacilityMaps":
                if (menuItem.NavigateUrl.Contains("FacilityMaps"))
                {
                    menuItem.ImageUrl = "Images/ConfigureMaps.png";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Configure_Maps");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Configure_Maps") +
                        " " + VelriRex.Languages.LanguageLoader.GetText("String_Configuration");
                }
                break;
            case "ThreatLevel":
                if (menuItem.NavigateUrl.Contains("ThreatLevel"))
                {
                    menuItem.ImageUrl = "Images/ThreadLevel.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_ThreatLevelMgmt");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_ThreatLevelManagement");
                }
                break;
            case "LoggedInUsers":
                // This case matches the Text "LoggedInUsers" but requires "LogOutUsers" in the
                // URL.
                if (menuItem.NavigateUrl.Contains("LogOutUsers"))
                {
                    menuItem.ImageUrl = "Images/Exit.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_LoggedInUsers");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_LoggedInUsers");
                }
                break;
            // From here on the cases apply their values on the Text match alone, with no URL
            // check.
            case "ManualDoor":
                menuItem.ImageUrl = "Images/door.png";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Doors");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_ManualDoorControl");
                break;
            case "ManualRelay":
                menuItem.ImageUrl = "Images/relay.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Relays");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("ManualRelayView_ManualRelayControl");
                break;
            case "ManualLinks":
                menuItem.ImageUrl = "Images/Link.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Links");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("ManualLinkView_ManualLinkControl");
                break;
            case "ManualActivityLinks":
                menuItem.ImageUrl = "Images/activitylinks.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Activity_Links");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("ManualActivityLinkView_ManualActivityLinkControl");
                break;
            case "ManualTELRATIXArmDisarm":
                menuItem.ImageUrl = "Images/telratix_new.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Panels");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Manual_TELRATIX_Arm_Disarm");
                break;
            case "ScheduledChanges":
                menuItem.ImageUrl = "Images/SchTime.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Scheduled_Changes");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Scheduled_Changes");
                break;
            case "Panel":
                menuItem.ImageUrl = "Images/Panel.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Panels");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Panels_Configurations");
                break;
            case "Reader":
                menuItem.ImageUrl = "Images/Reader.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Readers");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Readers_Configurations");
                break;
            case "Input":
                menuItem.ImageUrl = "Images/Inputs.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Inputs");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Inputs_Configurations");
                break;
            case "Relay":
                menuItem.ImageUrl = "Images/relay.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Relays");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Relays_Configurations");
                break;
            case "Link":
                menuItem.ImageUrl = "Images/Link.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Links");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Links_Configurations");
                break;
            case "ActivityLinks":
                menuItem.ImageUrl = "Images/activitylinks.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Activity_Links");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Activity_Links_Configurations");
                break;
            case "ElevatorFacility":
                menuItem.ImageUrl = "Images/Setting2.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_ElevatorFacility");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_ElevatorFacility");
                break;
            case "ElevatorServer":
                menuItem.ImageUrl = "Images/Setting2.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_ElevatorServer");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_ElevatorServer");
                break;
            case "ElevatorFloor":
                menuItem.ImageUrl = "Images/Setting2.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_ElevatorFloor");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Elevator_Floors_Configurations");
                break;
            case "Category Counters":
                menuItem.ImageUrl = "Images/Count.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("Zenmezo_Cat");
                // The tooltip joins the category text and the localized "String_Configurations"
                // with a space, for example "<Zenmezo_Cat text> <String_Configurations text>".
                menuItem.ToolTip = string.Format("{0} {1}", VelriRex.Languages.LanguageLoader.GetText("Zenmezo_Cat"), VelriRex.Languages.LanguageLoader.GetText("String_Configurations"));
                break;
            case "Shunt Groups":
                menuItem.ImageUrl = "Images/Shunt.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_ShuntGroups");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_ShuntGroups_Configuration");
                break;
            case "TELRATIXPanel":
                menuItem.ImageUrl = "Images/telratix_new.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Panels");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Panels_Configuration");
                break;
            case "TELRATIXArea":
                menuItem.ImageUrl = "Images/telratix_new.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Areas");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Areas_Configuration");
                break;
            case "TELRATIXZone":
                menuItem.ImageUrl = "Images/telratix_new.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Zones");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Zones_Configuration");
                break;
            case "TELRATIXRelay":
                menuItem.ImageUrl = "Images/telratix_new.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Relays");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Relays_Configuration");
                break;
            case "TELRATIXPermissions":
                menuItem.ImageUrl = "Images/telratix_new.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Permissions");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_TELRATIX_Permission_Configuration");
                break;
            case "ScriptEditor":
                menuItem.ImageUrl = "Images/script.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_ScriptEditor");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_ScriptEditorConfiguration");
                break;
            case "ScriptLinks":
                menuItem.ImageUrl = "Images/script.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_ScriptLinks");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_ScriptLinksConfiguration");
                break;
            case "ScriptScheduler":
                menuItem.ImageUrl = "Images/script.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_ScriptScheduler");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_ScriptSchedulerConfiguration");
                break;
            case "ScriptWizard":
                menuItem.ImageUrl = "Images/script.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_ScriptWizard");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_ScriptWizardConfiguration");
                break;
            case "DVR":
                menuItem.ImageUrl = "Images/Dvr.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("DVR_Configuration");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("DVR_Configuration");
                break;
            case "WirelessConfiguration":
                menuItem.ImageUrl = "Images/Lock.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Wireless_Configuration");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Wireless_Configuration");
                break;
            case "Stations":
                menuItem.ImageUrl = "Images/Stations.ico";
                menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Stations");
                menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Stations");
                break;
            case "Events and Pending Alerts":        
                    menuItem.ImageUrl = "Images/Grid.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_EventsPendingAlerts");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_EventsPendingAlerts");
                break;
            case "Status":
                    menuItem.ImageUrl = "Images/Status.ico";
                    menuItem.Text = VelriRex.Languages.LanguageLoader.GetText("String_Status");
                    menuItem.ToolTip = VelriRex.Languages.LanguageLoader.GetText("String_Status");
                break;
            // Items whose Text matches no case keep their bound text, icon and tooltip.
            default:
                break;
        }
    }

    public void redirectToLogin()
    {
    }
}
