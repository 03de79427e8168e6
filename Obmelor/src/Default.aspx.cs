/*
 * Routes entry requests: signed-in users are transferred server-side to PageProcessor.aspx and
 * others to Login.aspx, and a signed-in first load also marks the response no-cache and out of
 * browser history.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;

public partial class _Default : BasePage
{

    protected void Page_Load(object sender, EventArgs e)
    {       
        if (HttpContext.Current.User.Identity.IsAuthenticated)
        {
            if(!Page.IsPostBack)
            {
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetAllowResponseInBrowserHistory(false);
            }
           Server.Transfer("PageProcessor.aspx");
        }
        else
            Server.Transfer("Login.aspx");
    }  

}
