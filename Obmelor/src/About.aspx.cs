/*
 * Fills the About page's literal with the logged-on operator and the server and database names of
 * the live config and live event stores. Both settings reads write into the same two ref
 * variables, so the config text must be formatted before the event settings are read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelriRex.Reports.Controllers;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;

public partial class StaticPages_About : System.Web.UI.Page
{

    /// <summary>
    /// Page load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        Master.PageName.Text = this.Title = LanguageLoader.GetText("String_About");
        Master.ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Help.ico");


        string strTempSvr = string.Empty;
        string labelServerDotDB = string.Empty;

        string strServer = null;
        string strDB = null;

        ClientData.GetLiveConfigDBSettings(ref strServer, ref strDB);

        string strTemp = "You are connected as a Operator: <b> '{0}'</b>, Live Config " + LanguageLoader.GetText("String_Server") + ": <b> '{1}'</b>"
                             + ", " + LanguageLoader.GetText("String_Database") + ": <b>'{2}'</b>";

        string strOperator = string.Empty;

        // Without a LoggedOnUser session entry, the operator shows as an empty name inside quotes.
        if (Session["LoggedOnUser"] != null)
        {
            strOperator = Session["LoggedOnUser"].ToString();
        }
        strTempSvr = string.Format(strTemp, strOperator, strServer, strDB);

        // This call overwrites strServer and strDB, but their config values are already captured
        // in strTempSvr.
        ClientData.GetLiveEventDBSettings(ref strServer, ref strDB);

        labelServerDotDB = string.Format(" &nbsp;Live Event " + LanguageLoader.GetText("String_Server") + ": <b> '{0}'</b>"
                             + ", " + LanguageLoader.GetText("String_Database") + ": <b>'{1}'</b>", strServer, strDB);

        // The event part begins with a non-breaking space so it stands apart from the config part
        // on the same line.
        ltDBInfo.Text = strTempSvr + labelServerDotDB;

    }
}
