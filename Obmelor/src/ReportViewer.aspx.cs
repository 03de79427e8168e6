/*
 * Displays a Crystal report whose ReportParameter is stored in session under the key given by the
 * Name query value. Init builds and binds the report document, Load sets the page title from the
 * same entry, and unload closes and disposes the document. A client callback moves the entry to
 * the SinglePlace key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class ReportLayer_ReportViewer : BasePage, ICallbackEventHandler
{
    private CrystalDecisions.CrystalReports.Engine.ReportDocument reportDoc;
    protected HtmlForm form1;
    protected CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;
    protected Label lblStatus;

    protected void Page_Init(object sender, EventArgs e)
    {
        if (Context.Session != null)
        {
            // A new session while the browser still sends cookies and forms authentication still
            // holds means the earlier session ended, so the user is signed out and sent to login,
            // and Response.End stops the page.
            if (Context.Session.IsNewSession)
            {
                string cookieHeader = Page.Request.Headers["Cookie"];
                if (null != cookieHeader && Page.Request.IsAuthenticated)
                {
                    Session.Abandon();
                    FormsAuthentication.SignOut();
                    FormsAuthentication.RedirectToLoginPage();
                    Response.End();
                }
            }
        }

        string paramKey = Request.QueryString["Name"];
        ReportParameter param = Session[paramKey] as ReportParameter;
        // Nothing is bound when the key is missing, the entry is not a ReportParameter, or it has
        // no ReportData, and the viewer then has no source.
        if (param != null && param.ReportData != null)
        {
            ReportFactory factory = new ReportFactory();
            reportDoc = factory.GetReportDocument(param);

            if (!string.IsNullOrEmpty(param.ReportName.ToString()))
            {
                CrystalReportViewer1.ID = param.ReportName.ToString();
            }
            CrystalReportViewer1.ReportSource = reportDoc;

            HttpBrowserCapabilities br = Request.Browser;
            if (br != null && br.Type == "IE10" && br.MajorVersion > 9)
            {
                Response.Write(".");
            }
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        string paramKey = Request.QueryString["Name"];
        ReportParameter param = Session[paramKey] as ReportParameter;
        if (param != null && param.ReportData != null)
        {
            Page.Title = param.ReportTitle;
        }
    }

    protected override void OnUnload(EventArgs e)
    {
        base.OnUnload(e);
        // reportDoc stays null when Init bound nothing, so only a document built on this request
        // is closed and disposed.
        if (reportDoc != null)
        {
            reportDoc.Close();
            reportDoc.Dispose();
        }
        System.GC.Collect();
    }

    public void RaiseCallbackEvent(string eventArgument)
    {
        string paramKey = Request.QueryString["Name"];
        if (Session[paramKey] != null)
        {
            // After this, requests with the same Name find no entry and show no report, and the
            // data survives only under SinglePlace.
            Session["SinglePlace"] = Session[paramKey];
            Session.Remove(paramKey);
        }
    }

    public string GetCallbackResult()
    {
        return "";
    }
}
