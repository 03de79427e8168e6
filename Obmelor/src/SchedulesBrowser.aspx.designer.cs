public partial class Administration_Schedules_SchedulesBrowser
{
    protected global::System.Web.UI.UpdatePanel WARPToolbar;
    protected global::Configuration_UserControl_ConfigurationToolbar SchedulesToolbar;
    protected global::System.Web.UI.WebControls.HiddenField SelectRowData;
    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar WebPanel1;
    protected global::System.Web.UI.UpdatePanel WARPGrid;
    protected global::System.Web.UI.WebControls.Literal litMsg;
    protected global::Configuration_UserControl_BaseItemDisplayGrid SchedulesGrid;
    protected global::System.Web.UI.WebControls.Label lblNo;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnFind;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClear;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnShowAll;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcDesription;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcNo;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTimeFormat;
}
