/*
 * Renders a loading screen that names the page to open next. On the first load it disables caching
 * and shows the assembly version. On every load it builds the title and wait label from localized
 * text and sets PageToLoad to the personnel search page.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;

namespace Access {
	/// <summary>
	/// Main page in the System.
	/// </summary>
	public partial class PageProcessor : BasePage 
	{
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Label lblPlsWait;
        protected System.Web.UI.WebControls.Literal BuildNumber;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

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
		protected string PageToLoad;
        protected string PlsWait;
        /// <summary>
        /// PageProcessor Load event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(System.Object sender, System.EventArgs e) {
			 
			if (!this.Page.IsPostBack) 
			{
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetAllowResponseInBrowserHistory(false);
                BuildNumber.Text = ClientData.AssemblyInfo.GetName().Version.ToString();
			}

            PlsWait = LanguageLoader.GetText("SplashView_Loading");
            // The title keeps only the text before the first period, so "Loading..." becomes
            // "Loading". If no period is found, or it sits at index 0, the whole text stays, and
            // Trim then removes surrounding spaces.
            Int32 charPosition = PlsWait.IndexOf(".");
            if (charPosition > 0) PlsWait = PlsWait.Substring(0, charPosition);
            this.Page.Title = PlsWait.Trim();
            lblPlsWait.Text = LanguageLoader.GetText("String_LoadingPage");
            // The path is relative and carries no leading slash, and it is the same on every
            // request, postbacks included.
            PageToLoad = "Access/Personnel/PersonnelSearch.aspx";
		}
	}
}
