/*
 * Code-behind for a test page that shows an error message passed in the MSG query string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using VelriRex.Languages;
using System.DirectoryServices;
using System.Web.Configuration;

public partial class test : System.Web.UI.Page
{
    #region Properties

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected Global ApplicationInstance
    {
        get
        {
            return (Global)this.Context.ApplicationInstance;
        }
    }

    #endregion

    /// <summary>
    /// MSG is HTML-encoded before it goes into InnerHtml, so any markup in it shows as literal text
    /// inside the red span; when MSG is missing or empty, the div keeps whatever the page markup
    /// gives it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Verifica se a pagina está a ser devolvida por um logoff
        if (!String.IsNullOrEmpty(Request.QueryString["MSG"]))
            divMessage.InnerHtml = LanguageLoader.GetText("String_SystemEncountered") + ": " + "<span style='color:red' >" + HttpUtility.HtmlEncode(Request.QueryString["MSG"]) + "</span>";
    }
}
