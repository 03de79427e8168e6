public partial class Configuration_TELRATIX_TELRATIXPanelsBrowser
{
    protected System.Web.UI.WebControls.HiddenField hfUTCOffset;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel2;
    protected Configuration_UserControl_ConfigurationToolbar pnlToolbar;
    protected System.Web.UI.WebControls.HiddenField SelectRowData;
    protected Infragistics.Web.UI.NavigationControls.WebExplorerBar SearchPanel;
    protected Infragistics.WebUI.Misc.WebGroupBox WebGroupBox4;
    protected System.Web.UI.UpdatePanel WARPAdvanced;
    protected Configuration_UserControl_QuickSearch QuickSearch1;
    protected System.Web.UI.UpdatePanel WARPGrid;
    protected System.Web.UI.WebControls.Literal litMsg;
    protected Configuration_UserControl_BaseItemDisplayGrid pnlGrid;
    protected Configuration_UserControl_AdvancedSearch ucAdvancedSearch;
}
