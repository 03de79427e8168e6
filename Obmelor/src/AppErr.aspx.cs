using System;

/// <summary>
/// Code behind for AppErr
/// </summary>
public partial class AppErr : System.Web.UI.Page
{
    /// <summary>
    /// page load event
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The message is HTML-encoded before it is inserted as markup, so query text is shown as
        // plain text.
        if (!string.IsNullOrEmpty(Request.QueryString["MSG"]))
            divMessage.InnerHtml = VelriRex.Languages.LanguageLoader.GetText("String_SystemEncountered") + ": <span style='color:red' >" + Server.HtmlEncode(Request.QueryString["MSG"]) + "</span>";
    }
}
