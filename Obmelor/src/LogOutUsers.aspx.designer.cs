public partial class LogOutUsers
{
    protected global::System.Web.UI.UpdatePanel updLogout;
    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;
    protected global::System.Web.UI.WebControls.LinkButton lnkLogOut;
    protected global::System.Web.UI.WebControls.LinkButton lnkRefresh;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid grdLoggedIn;
}
