/*
 * Builds the reports landing page on the first request: it sets the master page's title and icon,
 * then creates one clickable div per report, labelled from a localized menu dictionary. Each div
 * calls showReportSetting with the report's .aspx name. Its CSS class may then change based on the
 * current operator's screen permissions, which are fetched once and cached in Session. Labels and
 * page names come from two enums that are walked in parallel by position.
 */
using Obmelor.Web.Enums;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Reports.Controllers;
using Telratix.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using VelriRex.WebApp.UI;

public partial class ReportLayer_Default : BasePage
{
    /// <summary>
    /// Maps report title names from the reportTitle enum to localized menu text; filled by
    /// BuildMenuDictionary before any lookup.
    /// </summary>
    Dictionary<string, string> ReportMenu = new Dictionary<string, string>();

    #region Pageoperation

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            MasterPage MP;

            MP = (MasterPage)Master;
            MP.PageName.Text = Page.Title = LanguageLoader.GetText("String_Reports");
            MP.ImagePageName.ImageUrl = ResolveClientUrl("Images/Report.ico");

            ReportController reportController = new ReportController(Server.MapPath("~/App_Data/Config.xml"));
            BuildMenuDictionary();

            ArrayList allowShowReportList = new ArrayList();

            // Collects report titles in enum order, skipping "Attendance"; the list's position i
            // must line up with the matching categoryReport name below.
            foreach (string name in Enum.GetNames(typeof(reportTitle)))
            {
                if (!name.Equals("Attendance"))
                {
                    allowShowReportList.Add(name);
                }
            }
            int i = 0;
            // Walks categoryReport names (skipping "AttendanceReport") and pairs each one with the
            // i-th title. This relies on both enums listing reports in the same order and count
            // after those skips.
            foreach (string item in Enum.GetNames(typeof(categoryReport)))
            {
                if (!item.Equals("AttendanceReport"))
                {
                    HtmlGenericControl div = new HtmlGenericControl("div");
                    // Indexing the dictionary throws KeyNotFoundException if a reportTitle name
                    // has no entry in BuildMenuDictionary.
                    div.InnerHtml = ReportMenu[allowShowReportList[i].ToString()];
                    string reportURL = $"{item}.aspx";
                    div.Attributes.Add("onclick", $"showReportSetting('{reportURL}');");
                    div.Attributes.Add("class", "reportItem");
                    // Runs after the default class is set so that a disabled permission can
                    // replace it.
                    ApplyReportMenuPrivilege(allowShowReportList[i].ToString(), div);
                    HtmlImage img = new HtmlImage();
                    img.Src = ResolveClientUrl("../Images/Report.ico");
                    div.Controls.Add(img);
                    pnlReportList.Controls.Add(div);
                    i++;
                }
            }
        }
    }

    #endregion Pageoperation

    #region Private function

    /// <summary>
    /// The keys must match the reportTitle enum names used in Page_Load; the values are resolved
    /// through LanguageLoader when the dictionary is built.
    /// </summary>
    private void BuildMenuDictionary()
    {
        ReportMenu.Add("AccessGroups", $"{ LanguageLoader.GetText("String_Access_Groups")}");
        ReportMenu.Add("ActivityLinks", $"{ LanguageLoader.GetText("String_Activity_Links")}");
        ReportMenu.Add("AlertResponse", $"{ LanguageLoader.GetText("Report_AlertResponse")}");
        ReportMenu.Add("Badges", $"{ LanguageLoader.GetText("String_Badges")}");
        ReportMenu.Add("Events", $"{ LanguageLoader.GetText("String_Events")}");
        ReportMenu.Add("FacilityCode", $"{ LanguageLoader.GetText("String_FacilityCode")}");
        ReportMenu.Add("Holidays", $"{ LanguageLoader.GetText("String_Holidays")}");
        ReportMenu.Add("InList", $"{ LanguageLoader.GetText("Report_InList")}");
        ReportMenu.Add("Links", $"{ LanguageLoader.GetText("String_Links")}");
        ReportMenu.Add("Modem", $"{ LanguageLoader.GetText("String_Modem")}");
        ReportMenu.Add("Personnel", $"{ LanguageLoader.GetText("String_Personnel")}");
        ReportMenu.Add("Operators", $"{ LanguageLoader.GetText("String_Operators")}");
        ReportMenu.Add("TimeAndAttendance", $"{ LanguageLoader.GetText("Report_TimeAndAttendance")}");
        ReportMenu.Add("TimeSchedules", $"{ LanguageLoader.GetText("String_TimeSchedules")}");
    }

    /// <summary>
    /// Disabled adds the extra "disable-report-menu" class next to "reportItem"; every other state
    /// sets plain "reportItem".
    /// </summary>
    private void SetMenuItemDisplayState(MenuItemDisplayState menuItemDisplayState, HtmlGenericControl control)
    {
        if (menuItemDisplayState == MenuItemDisplayState.Disabled)
        {
            control.Attributes.Add("class", "reportItem disable-report-menu");
            return;
        }

        control.Attributes.Add("class", "reportItem");
    }

    /// <summary>
    /// Leaves the control unchanged when no operator is in Session, when the permission data set
    /// has no data, or when no row matches the report.
    /// </summary>
    private void ApplyReportMenuPrivilege(string reportTitle, HtmlGenericControl control)
    {
        var operatorDetails = HttpContext.Current.Session["CurrentOperator"] as CurrentOperatorClass;

        if (operatorDetails != null)
        {
            DataSet operatorPermissions = new DataSet();
            // Permissions are loaded for the operator's role on first use and reused from Session
            // for every later menu item and request.
            if (Session["OperatorScreenPermissions"] == null)
            {
                operatorPermissions = ToolbarHelper.GetOperatorScreenPermissions(operatorDetails.RoleId);
                Session["OperatorScreenPermissions"] = operatorPermissions;
            }
            else
            {
                operatorPermissions = (DataSet)Session["OperatorScreenPermissions"];
            }

            if (MiscUtils.GotData(operatorPermissions))
            {
                // Matches rows whose ObjectLabel is the title plus "ReportMenu", for example
                // "BadgesReportMenu".
                var dataRows = operatorPermissions.Tables[0].Select($"ObjectLabel = '{ reportTitle}ReportMenu'");

                // Only the first matching row's SecurityLevel is used.
                if (dataRows != null && dataRows.Length > 0)
                {
                    var securityLevel = MiscUtils.CheckIntNull("SecurityLevel", dataRows[0]);
                    var menuItemDisplayState = ToolbarHelper.GetMenuItemDisplayState(securityLevel);
                    SetMenuItemDisplayState(menuItemDisplayState, control);
                }
            }
        }
    }

    #endregion Private function
}
