/*
 * Shows a localized loading page and names the personnel search page in PageToLoad. On the first
 * request it turns off caching and browser history for the response and shows the build number; on
 * every request it sets the title and the label text.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using System;

public partial class PageProcessor : BasePage
{
    protected string PageToLoad;
    protected string PlsWait;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
            Response.Cache.SetAllowResponseInBrowserHistory(false);

            BuildNumber.Text = $"{ClientData.AssemblyInfo.GetName().Version}{"-SP4"}";
        }
        PlsWait = LanguageLoader.GetText("SplashView_Loading");

        // The title keeps only the text before the first dot, so Loading... becomes Loading. A dot
        // at position 0, or no dot at all, leaves the text whole.
        int indexOfDot = PlsWait.IndexOf(".");
        if (indexOfDot > 0)
            PlsWait = PlsWait.Substring(0, indexOfDot);

        Page.Title = PlsWait.Trim();
        lblPlsWait.Text = LanguageLoader.GetText("String_LoadingPage");
        PageToLoad = "Access/Personnel/PersonnelSearch.aspx";
    }
}
