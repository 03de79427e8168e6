public partial class Login
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.HtmlControls.HtmlForm frmLogIn;

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.HiddenField hfUTCOffset;

    protected global::System.Web.UI.WebControls.Label lblTitle;

    protected global::System.Web.UI.WebControls.Label lblSesstionExpiresMsg;

    protected global::System.Web.UI.WebControls.Label lblUName;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtUserName;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::System.Web.UI.WebControls.Label lblPass;

    protected global::System.Web.UI.WebControls.TextBox txtPassword;

    protected global::System.Web.UI.WebControls.CustomValidator csVal;

    protected global::System.Web.UI.WebControls.CheckBox chkRememberMe;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnLogin;

    protected global::System.Web.UI.WebControls.Label lblMsg;

    protected global::System.Web.UI.WebControls.TextBox txtCPass;

    protected global::System.Web.UI.WebControls.TextBox txtPass;

    protected global::System.Web.UI.WebControls.TextBox txtConf;
}
