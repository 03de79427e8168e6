public partial class Administration_Operators_SetupPrivileges
{
    protected global::System.Web.UI.UpdatePanel WARPToolbar;

    protected global::Configuration_UserControl_ConfigurationToolbar PrivilegesToolbar;

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnRoleId;

    protected global::System.Web.UI.UpdatePanel WARPGrid;

    protected global::System.Web.UI.WebControls.Literal litMsg;

    protected global::Configuration_UserControl_BaseItemDisplayGrid privilegesGrid;
}
