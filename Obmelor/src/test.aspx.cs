/*
 * Shows an error message passed in the MSG query string, HTML-encoded and in red after a localized
 * prefix; when MSG is missing or empty, the div is left as the markup defines it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelriRex.Logging;
using VelriRex.Languages;
using VelriRex.Messaging.Common;

public partial class test : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if(!String.IsNullOrEmpty(Request.QueryString["MSG"]))                                   
        {
            divMessage.InnerHtml = LanguageLoader.GetText("String_SystemEncountered") + ": " + "<span style='color:red' >" + HttpUtility.HtmlEncode(Request.QueryString["MSG"]) + "</span>";
        }
    }
}
