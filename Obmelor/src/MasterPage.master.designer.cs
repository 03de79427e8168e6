public partial class MasterPage
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.Image imgPageName;

    protected global::System.Web.UI.WebControls.Label pageName;

    protected global::System.Web.UI.WebControls.Menu Menu2;

    protected global::System.Web.UI.WebControls.SiteMapDataSource SiteMapDataSource1;

    protected global::System.Web.UI.WebControls.LinkButton lnkAbout;

    protected global::System.Web.UI.WebControls.LinkButton lnkLogout;

    protected global::System.Web.UI.WebControls.Literal UserName;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;

    protected global::System.Web.UI.WebControls.Literal BuildNumber;
}
