public partial class PageProcessor
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblPlsWait;
    protected global::System.Web.UI.WebControls.Literal BuildNumber;
}
