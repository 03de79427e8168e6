using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Routing;

using Microsoft.AspNet.SignalR.Infrastructure;

using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Logging;

namespace ASP
{
    public class Global : System.Web.HttpApplication
    {

        /// <summary>
        /// Application Startup event handler.
        /// You can use this event to do any extra Application initialization in the CA for WEB Client.
        /// eg:-
        /// User Object initialization, If required?
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Application_Start(object sender, EventArgs e)
        {
            // log4net has to be set up before anything below can log.
            log4net.Config.XmlConfigurator.Configure();

            Application["UserCount"] = 0;
            ClientData.ClientAppType = ClientAppType.WebClient;
        }

        protected void Application_End(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Application Level Exception handler to catch any unknown and uncaught exceptions.
        /// The exception is transferred to a common message page that would 
        /// display the exception messsage.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Application_Error(object sender, EventArgs e)
        {
            Exception exc = Server.GetLastError();
            if (exc != null)
            {
                // The innermost exception is used so the error page shows the root cause and not a
                // wrapper message.
                exc = GetInnerException(exc);
                //Source property is "System.Web".. the excetion is handled by System...
                if (!exc.Source.Contains("System.Web"))
                {
                    //Redirection depends on the pages directory, Since the ReportLayer directory has changed after integration of CABC reports
                    // of ReportViewer.aspx(Reports Folder) with CA7.0 Obmelor(ReportLayer folder Default.aspx)
                    // Else we need to Keep the folder name same or also check for if the page is ReportLayer/Default
                    if ((!System.Web.HttpContext.Current.Request.CurrentExecutionFilePath.Contains("ReportLayer")
                                                    || (System.Web.HttpContext.Current.Request.CurrentExecutionFilePath.Contains("ReportLayer/Default.aspx"))))
                        System.Web.HttpContext.Current.Server.Transfer("~/AppErr.aspx?MSG=" + HttpUtility.UrlEncode(exc.Message), true);
                    else
                        System.Web.HttpContext.Current.Server.Transfer("~/ReportsError.aspx?MSG=" + HttpUtility.UrlEncode(exc.Message), true);
                }
                // Transfer ends the request by throwing, so this runs only on the System.Web
                // branch.
                Server.ClearError();
            }
        }

        private Exception GetInnerException(Exception exp)
        {
            // Walks the whole chain down to the exception with no InnerException.
            while (exp.InnerException != null)
                exp = exp.InnerException;

            return exp;
        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {
            string strThing = Request.Url.ToString();
            // provides async script loading capability for pages 
            // excludes the report viewer and crystal image handler pages
            if (Request.HttpMethod == "GET" && !Request.AppRelativeCurrentExecutionFilePath.EndsWith("/ReportLayer/ReportViewer.aspx")
                && !Request.AppRelativeCurrentExecutionFilePath.EndsWith("/CrystalImageHandler.aspx")
                && Request.AppRelativeCurrentExecutionFilePath.EndsWith(".aspx"))
                Response.Filter = new ScriptDeferFilter(Response);
        }

        protected void Session_Start(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Session_End runs only with InProc session state and has no HttpContext, so only Session
        /// and Application are available here.
        /// </summary>
        protected void Session_End(Object sender, EventArgs e)
        {
            // The count never falls below zero; the read and write are not atomic against other
            // threads.
            int count = (int)Application["UserCount"];
            if (count > 0)
                Application["UserCount"] = (int)Application["UserCount"] - 1;

            string userName = string.Empty;
            //IP Address from session
            if (Session["netStationId"] != null && Session["LoggedOnUser"] != null && Session["UserHostAddress"] != null)
            {
                userName = Session["LoggedOnUser"].ToString();
                // Marks the workstation disconnected, using the data saved in the session at
                // logon.
                ClientData.InsertUpdateStation(Convert.ToInt32(Session["netStationId"]), 0, Session["UserHostAddress"].ToString(), WorkstationStatus.NotRunning, userName);
            }
        }
    }
}
