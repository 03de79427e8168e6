public partial class Configuration_Panels_PanelsBrowser
{
    protected global::System.Web.UI.WebControls.HiddenField hfUTCOffset;

    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel2;

    protected global::Configuration_UserControl_AdvancedSearch ucAdvancedSearch;

    protected global::Configuration_UserControl_ConfigurationToolbar pnlToolbar;

    protected global::System.Web.UI.WebControls.HiddenField SelectRowData;

    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar SearchPanel;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox4;

    protected global::System.Web.UI.UpdatePanel WARPAdvanced;

    protected global::Configuration_UserControl_QuickSearch QuickSearch1;

    protected global::System.Web.UI.UpdatePanel WARPGrid;

    protected global::System.Web.UI.WebControls.Literal litMsg;

    protected global::Configuration_UserControl_BaseItemDisplayGrid pnlGrid;
}
