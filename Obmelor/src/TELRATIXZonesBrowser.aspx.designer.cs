public partial class Configuration_TELRATIX_TELRATIXZonesBrowser
{
    protected global::Configuration_UserControl_QuickSearch QuickSearch1;
    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar SearchPanel;
    protected global::Configuration_UserControl_BaseItemDisplayGrid gridZones;
    protected global::Configuration_UserControl_ConfigurationToolbar pnlToolbar;
    protected global::Configuration_UserControl_AdvancedSearch ucAdvancedSearch;
}
