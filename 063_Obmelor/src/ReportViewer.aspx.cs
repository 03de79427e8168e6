/*
 * Shows a Crystal report whose ReportParameter is stored in session under the key given by the
 * Name query value. Page_Init checks for an expired session, builds the ReportDocument through
 * ReportFactory and attaches it to the viewer; Page_Load only sets the title from the same entry.
 * OnUnload closes and disposes the document, and the callback handler moves the entry to the
 * SinglePlace session key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using VelriRex.Reports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;

using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.Reports.Data;
using VelriRex.Reports.Controllers;
using VelriRex.Reports.Viewers;
using Obmelor.Reporting.Builder;
using Obmelor.Reporting.Builder.Parameters;


public class ReportLayer_ReportViewer : BasePage, System.Web.SessionState.IRequiresSessionState, System.Web.UI.ICallbackEventHandler
{
    protected CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;
    protected Label lblStatus;
    protected HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
    private ReportDocument reportDoc;

    protected void Page_Init(object sender, EventArgs e)
    {
        if (Context.Session != null)
        {
            // A new session on an authenticated request that still sends cookies is treated as an
            // expired session. The operator is signed out and sent to the login page, and
            // Response.End stops the rest of the page.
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

        string NameSort = Request.QueryString["Name"];
        ReportParameter ReportData = Session[NameSort] as ReportParameter; 
        if (ReportData != null && ReportData.ReportData != null) {
            //set some parameter
            ReportFactory factory = new ReportFactory();
            reportDoc = factory.GetReportDocument(ReportData);
            if (string.IsNullOrEmpty(ReportData.ReportName.ToString()) == false)
                CrystalReportViewer1.ID = ReportData.ReportName.ToString();

            // The document is attached during Init on every request, postbacks included, because
            // it is not kept between requests and is disposed in OnUnload.
            CrystalReportViewer1.ReportSource = reportDoc;

            HttpBrowserCapabilities browser = Request.Browser; 
            if (browser != null && browser.Type == "IE10" && browser.MajorVersion > 9 )          
                Response.Write("."); 
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        string NameSort = Request.QueryString["Name"];
        ReportParameter ReportData = Session[NameSort] as ReportParameter;
        if (ReportData != null && ReportData.ReportData != null)
            Page.Title = ReportData.ReportTitle;
    }

    protected override void OnUnload(EventArgs e)
    {
        base.OnUnload(e);
        if (reportDoc != null) {
            reportDoc.Close();
            reportDoc.Dispose();
        }
        GC.Collect();
    }

    #region Implement ICallBackEvenHandler

    public void RaiseCallbackEvent(string eventArgument)
    {
        // Set param for context
        string NameSort = Request.QueryString["Name"];
        if (Session[NameSort] != null)
        { 
            Session["SinglePlace"] = Session[NameSort];
            // Once the Name key is removed, later requests with the same Name find no
            // ReportParameter and show no report.
            Session.Remove(NameSort);
        }
    }

    public string GetCallbackResult()
    {
        return "";
    }

    #endregion ICallBackEvenHandler
}
