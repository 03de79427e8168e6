/*
 * Signs out a user whose request has a Cookie header and an authenticated identity but arrives in
 * a brand-new session, then asks the parent window to refresh. Cancel triggers the same refresh,
 * and the page title comes from the language file.
 */
using System;
using System.Web.Security;

/// <summary>
/// Code behind for ChangePassword
/// </summary>
public partial class ChangePassword : BasePage
{
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (this.Context.Session != null)
        {
            if (this.Context.Session.IsNewSession)
            {
                // The check applies only when both a cookie and a valid forms login come with a
                // renewed session; the session and the login are then both dropped.
                string cookie = this.Page.Request.Headers["Cookie"];
                if ((null != cookie) && this.Page.Request.IsAuthenticated)
                {
                    Session.Abandon();
                    FormsAuthentication.SignOut();
                    this.RefreshParent();
                }
            }
        }
    }

    /// <summary>
    /// page load event
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = VelriRex.Languages.LanguageLoader.GetText("String_ChangePassword");
    }

    /// <summary>
    /// Registers a script block that calls DoRefreshInParent by name; the fixed key CloseForm1
    /// means a second registration in one request is ignored.
    /// </summary>
    private void RefreshParent()
    {
        String script = "DoRefreshInParent();";
        this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "CloseForm1", script, true);
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        this.RefreshParent();
    }
    protected void btnOk_Click(object sender, EventArgs e)
    {
        
    }
}
