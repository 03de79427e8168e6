public partial class test
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox5;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
