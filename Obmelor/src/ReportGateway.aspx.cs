/*
 * Turns the ReportName query value into client script: a call to openEachReportParameter
 * registered as a script block, and, when a referrer exists, a startup call to
 * RedirectToBrowsePage with the referring page's address, with both values JavaScript-encoded.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI.HtmlControls;

public class ReportLayer_ReportGateway : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        string rptName = Request.QueryString["ReportName"].ToString();
        int rptNumber;
        // Digits parse to a bare number, so "42" yields openEachReportParameter(42, ''); any other
        // text is encoded with double quotes, so Sales yields openEachReportParameter("Sales",
        // '').
        string rptArgument = int.TryParse(rptName, NumberStyles.Integer, CultureInfo.InvariantCulture, out rptNumber)
            ? rptNumber.ToString(CultureInfo.InvariantCulture)
            : HttpUtility.JavaScriptStringEncode(rptName, true);
        string callReportView = "openEachReportParameter(" + rptArgument + ", '')";

        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "ReportView", callReportView, true);

        // When the request has no referrer, UrlReferrer is null and there is no page to go back to.
        if (Request.UrlReferrer != null)
        {
            string urlReferrer = Request.UrlReferrer.AbsoluteUri;
            string rptReferrer = "RedirectToBrowsePage('" + HttpUtility.JavaScriptStringEncode(urlReferrer) + "');";
            Page.ClientScript.RegisterStartupScript(this.GetType(), "refferPage", rptReferrer, true);
        }
    }
}
