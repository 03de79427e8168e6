public partial class Configuration_Floors_EleServerBrowser
{
    protected global::Configuration_UserControl_ConfigurationToolbar EleServerToolbar;
    protected global::Configuration_UserControl_BaseItemDisplayGrid EleServerGrid;
    protected global::System.Web.UI.WebControls.Label lblServerName;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcServerName;
    protected global::System.Web.UI.WebControls.Label lblServerIP;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcServerIP;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTimeFormat;
}
