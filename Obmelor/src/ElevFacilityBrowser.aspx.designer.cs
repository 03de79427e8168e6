public partial class Configuration_Floors_ElevFacilityBrowser
{
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel2;

    protected global::Configuration_UserControl_ConfigurationToolbar FacilityToolbar;

    protected global::System.Web.UI.WebControls.HiddenField SelectRowData;

    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar WebPanel1;

    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;

    protected global::System.Web.UI.WebControls.Literal litMsg;

    protected global::Configuration_UserControl_BaseItemDisplayGrid FacilityGrid;

    protected global::System.Web.UI.WebControls.Label lblFacilityName;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnShowAll;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnFind;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClear;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTimeFormat;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcFacilityName;
}
