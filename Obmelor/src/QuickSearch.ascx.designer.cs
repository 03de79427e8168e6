public partial class Configuration_UserControl_QuickSearch
{
    protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

    protected global::System.Web.UI.WebControls.Panel pnlQuickSearch;

    protected global::System.Web.UI.WebControls.Label lblDeviceName;

    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor txtBasicSearchDeviceID;

    protected global::System.Web.UI.WebControls.Label lblDescription;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtBasicSearchDescription;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnBasicSearch;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnShowAll;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTimeFormat;
}
