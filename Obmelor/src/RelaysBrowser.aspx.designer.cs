public partial class Configuration_Relays_RelaysBrowser
{
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel2;

    protected global::Configuration_UserControl_ConfigurationToolbar RelayToolbar;

    protected global::Configuration_UserControl_AdvancedSearch ucAdvancedSearch;

    protected global::System.Web.UI.WebControls.HiddenField SelectRowData;

    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar SearchPanel;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox4;

    protected global::System.Web.UI.UpdatePanel WARPAdvanced;

    protected global::Configuration_UserControl_QuickSearch QuickSearch1;

    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;

    protected global::System.Web.UI.WebControls.Literal litMsg;

    protected global::Configuration_UserControl_BaseItemDisplayGrid RelayGrid;
}
