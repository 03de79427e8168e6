/*
 * A password-change page that, during init, abandons the session and signs the user out when a new
 * session arrives with a cookie header on an authenticated request. It then asks the parent window
 * to refresh. Page_Load sets a localized title, and Cancel triggers the same parent refresh.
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

public partial class ChangePassword : BasePage
{
    /// <summary>
    /// A direct cast, so it throws if the configured profile is not a DefaultProfile.
    /// </summary>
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

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        HttpContext context = this.Context;
        if (context.Session != null)
        {
            if (context.Session.IsNewSession)
            {
                // If the Session is new, check for the session cookie.
                string cookieHeader = this.Page.Request.Headers["Cookie"];
                // A new session alongside a surviving forms login is treated as stale, so both are
                // cleared.
                if (null != cookieHeader && this.Page.Request.IsAuthenticated)
                {
                    Session.Abandon();
                    FormsAuthentication.SignOut();
                    RefreshParent();
                }
            }
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = LanguageLoader.GetText("String_ChangePassword");
    }

    void RefreshParent()
    {
        string script = "DoRefreshInParent();";
        // Registration is keyed by page type and "CloseForm1", so repeated calls in one request
        // emit the script only once.
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "CloseForm1", script, true);
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        RefreshParent();
    }

    protected void btnOk_Click(object sender, EventArgs e)
    {
        
    }
}
