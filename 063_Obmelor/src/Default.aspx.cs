/*
 * Builds the report menu on the first load, with one clickable div per report category that opens
 * "<category>.aspx" through the client function showReportSetting. Titles come from ReportMenu,
 * which maps reportTitle names to localized texts. Titles are matched to categories by position,
 * so after the Attendance entries are skipped the two enums must line up one to one and in order.
 * Each div's class is then adjusted from the operator's screen permissions, which are fetched once
 * and cached in session.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Profile;

using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VelriRex.Languages;
using VelriRex.KnownObjects;
  
using VelriRex.Reports.Entities;

using VelriRex.Reports;
using VelriRex.Reports.Controllers;


using Obmelor.Web.Enums;
using Telratix.Common;
public class ReportLayer_Default : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected HiddenField hidReportPageUrl;
    protected Panel pnlReportList;
    protected Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;
    protected UpdatePanel asyncPanel;

    /// <summary>
    /// Maps reportTitle names to localized menu texts; BuildMenuDictionary fills it before the menu
    /// loop reads it.
    /// </summary>
    private Dictionary<string, string> ReportMenu = new Dictionary<string, string>();
    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
             
            ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText("String_Reports");
            ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Report.ico");

            ReportController ctrlReport = new ReportController(Server.MapPath("~/App_Data/Config.xml"));
            BuildMenuDictionary();

            ArrayList enumTitleList = new ArrayList();
            // Attendance is left out here, and AttendanceReport in the category loop, so both
            // lists stay aligned for the shared idx.
            foreach (String item in Enum.GetNames(typeof(reportTitle)))
            {
                // Hide Attendacne report while don't have any document for this report yet. 
                if (! item.Equals("Attendance"))
                    enumTitleList.Add(item);
            }

            // idx advances only for categories that get a div, so it indexes enumTitleList in step
            // with the filtered categories; a title missing from ReportMenu makes the dictionary
            // indexer throw.
            int idx = 0;
            foreach (String tmpReport in Enum.GetNames(typeof(categoryReport)))
            {
                //Hide Att report while don't have any document for this report type yet.
                if (!tmpReport.Equals("AttendanceReport"))
                { 
                    HtmlGenericControl div = new HtmlGenericControl("div");

                    div.InnerHtml = this.ReportMenu[enumTitleList[idx].ToString()];
                    // The category name itself serves as the page name and is passed quoted to the
                    // client function.
                    var redirectUrl = tmpReport + ".aspx";
                    div.Attributes.Add("onclick", "showReportSetting('" + redirectUrl + "');");
                    div.Attributes.Add("class", "reportItem");
                    // Runs after the default class is set, so a permission result can replace it.
                    ApplyReportMenuPrivilege(enumTitleList[idx].ToString(), div);
                    // Create HTML image control dynamically
                    HtmlImage newImgIcon = new HtmlImage();
                    newImgIcon.Src = ResolveClientUrl("../Images/Report.ico");
                    div.Controls.Add(newImgIcon);

                    pnlReportList.Controls.Add(div);

                    idx++;
                }
            }
        }
    }

    private void BuildMenuDictionary()
    {
        ReportMenu.Add("AccessGroups", LanguageLoader.GetText("String_Access_Groups"));
        ReportMenu.Add("ActivityLinks", LanguageLoader.GetText("String_Activity_Links"));
        ReportMenu.Add("AlertResponse", LanguageLoader.GetText("Report_AlertResponse"));
        ReportMenu.Add("Badges", LanguageLoader.GetText("String_Badges"));
        ReportMenu.Add("Events", LanguageLoader.GetText("String_Events"));
        ReportMenu.Add("FacilityCode", LanguageLoader.GetText("String_FacilityCode"));
        ReportMenu.Add("Holidays", LanguageLoader.GetText("String_Holidays"));
        ReportMenu.Add("InList", LanguageLoader.GetText("Report_InList"));
        ReportMenu.Add("Links", LanguageLoader.GetText("String_Links"));
        ReportMenu.Add("Modem", LanguageLoader.GetText("String_Modem"));
        ReportMenu.Add("Personnel", LanguageLoader.GetText("String_Personnel"));
        ReportMenu.Add("Operators", LanguageLoader.GetText("String_Operators"));
        ReportMenu.Add("TimeAndAttendance", LanguageLoader.GetText("Report_TimeAndAttendance"));
        ReportMenu.Add("TimeSchedules", LanguageLoader.GetText("String_TimeSchedules"));
    }
    /// <summary>
    /// Disabled items get the extra disable-report-menu class, and every other state keeps plain
    /// reportItem. Adding the class attribute again replaces the value set in Page_Load.
    /// </summary>
    private void SetMenuItemDisplayState(MenuItemDisplayState menuItemDisplayState, HtmlGenericControl control)
    {
        switch (menuItemDisplayState)
        { 
            case MenuItemDisplayState.Disabled:
                control.Attributes.Add("class", "reportItem disable-report-menu");
                break; 
            default:
                control.Attributes.Add("class", "reportItem");
                break; 
        } 
    }
    /// <summary>
    /// Looks up the permission row labeled with the title plus "ReportMenu", for example
    /// "BadgesReportMenu" for Badges, and maps its SecurityLevel to a display state. With no
    /// current operator, no permission data or no matching row, the div keeps class reportItem.
    /// </summary>
    private void ApplyReportMenuPrivilege(string reportTitle, HtmlGenericControl control)
    { 
        CurrentOperatorClass currentOperator = Context.Session["CurrentOperator"] as CurrentOperatorClass;
        if (currentOperator != null)
        {   
            DataSet operatorScreenPermissions = new DataSet(); 
            // Permissions are read by role once per session and then reused for every menu item
            // and for later visits.
            if (Session["OperatorScreenPermissions"] == null)
            {
                operatorScreenPermissions = ToolbarHelper.GetOperatorScreenPermissions(currentOperator.RoleId);
                Session["OperatorScreenPermissions"] = operatorScreenPermissions;
            }
            else
            {
                operatorScreenPermissions = (DataSet)Session["OperatorScreenPermissions"];
            }

            if (MiscUtils.GotData(operatorScreenPermissions))
            {
                DataRow[] results = operatorScreenPermissions.Tables[0].Select("ObjectLabel = '" + reportTitle + "ReportMenu'");
                if (results != null && results.Length > 0)
                {
                    // If several rows share the label, only the first matching row is used.
                    int securityLevel = MiscUtils.CheckIntNull("SecurityLevel", results[0]);
                    MenuItemDisplayState menuItemDisplayState = ToolbarHelper.GetMenuItemDisplayState(securityLevel);
                    SetMenuItemDisplayState(menuItemDisplayState, control);
                }
            }
        }
    }
}
