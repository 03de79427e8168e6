/*
 * Builds the About page's connection summary: it sets the master page's title and icon, then
 * formats the logged-on operator with the live config server and database, then the live event
 * server and database, and writes both HTML fragments into ltDBInfo.
 */
using System;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using VelriRex.BL.ClientDataHandler;

using Misc = Infragistics.WebUI.Misc;

using VelriRex.Languages;


public partial class StaticPages_About : System.Web.UI.Page 
{
    #region Event Handlers
    protected void Page_Load(object sender, EventArgs e)
    {
        (Master as MasterPage).PageName.Text = this.Title = LanguageLoader.GetText("String_About");
        (this.Master as MasterPage).ImagePageName.ImageUrl = ResolveClientUrl("Images/Help.ico");

        string dbConnection = string.Empty;
        string dbAuditConnection = string.Empty;
        string dbSegmentMessage = string.Empty;

        string strSegmentMessage = string.Empty;

        string strServerName = null;
        string strDataBaseName = null;


        ClientData.GetLiveConfigDBSettings(ref strServerName, ref strDataBaseName);

        dbSegmentMessage = "You are connected as a Operator: <b> '{0}'</b>, Live Config " + LanguageLoader.GetText("String_Server") + ": <b> '{1}'</b>";
        // Appends the database as placeholder {2}, so the format string takes operator, server and
        // database in that order.
        strSegmentMessage = dbSegmentMessage + ", " + LanguageLoader.GetText("String_Database") + ": <b>'{2}'</b>";
		
		string rightLevel = string.Empty;
        // Without a session entry the operator name formats as empty quotes.
        if (Session["LoggedOnUser"] != null)
            rightLevel = Session["LoggedOnUser"].ToString();
		
        dbConnection = string.Format(strSegmentMessage, rightLevel, strServerName, strDataBaseName);

       
        // Overwrites the same ref variables, so the config values must already be formatted into
        // dbConnection before this call.
        ClientData.GetLiveEventDBSettings(ref strServerName, ref strDataBaseName);

        dbAuditConnection = " &nbsp;Live Event " + LanguageLoader.GetText("String_Server") + ": <b> '{0}'</b>";
        dbSegmentMessage = dbAuditConnection + ", " + LanguageLoader.GetText("String_Database") + ": <b>'{1}'</b>";
       

        dbAuditConnection = string.Format(dbSegmentMessage, strServerName, strDataBaseName);
        
        // Both fragments carry HTML tags, which the literal renders as markup.
        ltDBInfo.Text = dbConnection + dbAuditConnection;   
    }    
    #endregion
}
