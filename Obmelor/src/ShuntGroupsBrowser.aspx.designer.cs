public partial class Configuration_ShuntGroups_ShuntGroupsBrowser
{
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel2;

    protected global::Configuration_UserControl_ConfigurationToolbar pnlToolbar;

    protected global::Configuration_UserControl_AdvancedSearch ucAdvancedSearch;

    protected global::Configuration_UserControl_QuickSearch QuickSearch1;

    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar SearchPanel;

    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar WebPanel1;

    protected global::System.Web.UI.UpdatePanel WARPGrid;

    protected global::System.Web.UI.WebControls.Literal litMsg;

    protected global::Configuration_UserControl_BaseItemDisplayGrid pnlGrid;
}
