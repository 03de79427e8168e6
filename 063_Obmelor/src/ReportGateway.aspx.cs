/*
 * Builds client script from the request: the ReportName query value is filtered and passed as a
 * bare argument to openEachReportParameter in a script block. When a referrer exists, its encoded
 * URL is also passed to RedirectToBrowsePage in a startup script, which renders after that block.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

 
using VelriRex.Reports;
using VelriRex.Reports.Controllers;
 

public class ReportLayer_ReportGateway : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        string reportName = Request.QueryString["ReportName"].ToString();
        // Keeps only ASCII letters, digits and underscores, so "Sales-Q1 x" becomes "SalesQ1x"
        // before it is written unquoted into the script.
        reportName = Regex.Replace(reportName, "[^A-Za-z0-9_]", "");
        string strScript = "openEachReportParameter(" + reportName + ", '')";
        Page.ClientScript.RegisterClientScriptBlock(GetType(), "ReportView", strScript, true);

        // A request with no Referer header leaves UrlReferrer null, so there is no page to go back to.
        if (Request.UrlReferrer != null)
        {
            string urlRefferer = Request.UrlReferrer.AbsoluteUri;
            // JavaScriptStringEncode escapes quotes and backslashes so the URL stays inside the
            // single-quoted literal.
            string script = "RedirectToBrowsePage('" + HttpUtility.JavaScriptStringEncode(urlRefferer) + "');";
            Page.ClientScript.RegisterStartupScript(GetType(), "refferPage", script, true);
        }
    }

    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
}
