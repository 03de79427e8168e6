public partial class ChangePassword
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.WebControls.TextBox txtCPass;

    protected global::System.Web.UI.WebControls.TextBox txtPass;

    protected global::System.Web.UI.WebControls.TextBox txtConf;

    protected global::System.Web.UI.WebControls.Button btnOk;

    protected global::System.Web.UI.WebControls.Button btnCancel;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
