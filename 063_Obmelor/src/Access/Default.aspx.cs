/*
 * Routes each request on the server side. Authenticated users are transferred to
 * PageProcessor.aspx and everyone else to Login.aspx, so the page itself never renders content.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Access
{
    public partial class _Default : BasePage
    {
        protected new DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            // Server.Transfer runs the target page inside the same request, so the browser address
            // still shows this page.
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                // Only on the first request is the response marked non-cacheable and kept out of
                // browser history, and this happens before the transfer takes place.
                if (!this.Page.IsPostBack)
                {
                    Response.Cache.SetCacheability(HttpCacheability.NoCache);
                    Response.Cache.SetAllowResponseInBrowserHistory(false);
                }
                Server.Transfer("PageProcessor.aspx");
            }
            else
            {
                Server.Transfer("Login.aspx");
            }
        }
    }
}
