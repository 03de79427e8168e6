public partial class AppErr
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
}
