public partial class Access_AccessGroups_AccessGroupsBrowser
{
    protected global::System.Web.UI.UpdatePanel WARPToolbar;

    protected global::Configuration_UserControl_ConfigurationToolbar AccessGroupsToolbar;

    protected global::System.Web.UI.WebControls.HiddenField SelectRowData;

    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar WebPanel1;

    protected global::System.Web.UI.UpdatePanel WARPGrid;

    protected global::System.Web.UI.WebControls.Literal litMsg;

    protected global::Configuration_UserControl_BaseItemDisplayGrid AccessGroupsGrid;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcAGNo;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcAGName;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnFind;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClear;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnShowAll;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTimeFormat;

    protected global::System.Web.UI.WebControls.Label lblAGNo;

    protected global::System.Web.UI.WebControls.Label lblAGName;
}
