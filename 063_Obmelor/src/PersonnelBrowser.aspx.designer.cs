public partial class Personnel_PersonnelBrowser
{
    protected global::Configuration_UserControl_ConfigurationToolbar PersonalToolbar;

    protected global::Infragistics.Web.UI.NavigationControls.WebExplorerBar WebPanel1;

    protected global::System.Web.UI.WebControls.Label lblSrcLastName;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcLastName;

    protected global::System.Web.UI.WebControls.Label lblSrcFrstName;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcFrstName;

    protected global::System.Web.UI.WebControls.Label lblSrcBadgeForm;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcBadgeForm;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcBadgeTo;

    protected global::System.Web.UI.WebControls.Label lblSrcFacilityNo;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcFacility;

    protected global::System.Web.UI.WebControls.Label lblSrcGrpNo;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown srcGrpNo;

    protected global::System.Web.UI.WebControls.CheckBox srcChkBox;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown srcField;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown srcFieldValue;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTimeFormat;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnFind;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnShowAll;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClear;

    protected global::Configuration_UserControl_BaseItemDisplayGrid PersonalGrid;

    public new global::MasterPage Master
    {
        get { return (global::MasterPage)base.Master; }
    }
}
