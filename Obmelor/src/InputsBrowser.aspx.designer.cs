public partial class Configuration_Input_InputsBrowser
{
    protected global::Configuration_UserControl_BaseItemDisplayGrid InputGrid;
    protected global::Configuration_UserControl_ConfigurationToolbar InputToolbar;
    protected global::Configuration_UserControl_QuickSearch QuickSearch1;
    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar SearchPanel;
    protected global::Configuration_UserControl_AdvancedSearch ucAdvancedSearch;
}
