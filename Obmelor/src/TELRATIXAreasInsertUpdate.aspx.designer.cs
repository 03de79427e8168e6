public partial class Configuration_TELRATIX_TELRATIXAreasInsertUpdate
{
    protected global::Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboAlarmPanel;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboAreaType;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboManualControlPriv;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPanel;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboRelay;
    protected global::System.Web.UI.WebControls.CheckBox chkConfigured;
    protected global::System.Web.UI.WebControls.CheckBox chkUseAccessControlPanel;
    protected global::System.Web.UI.WebControls.CheckBox chkUseRelayControl;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid grdEventDefinitions;
    protected global::System.Web.UI.WebControls.Label lblAlarmPanel;
    protected global::System.Web.UI.WebControls.Label lblAreaNo;
    protected global::System.Web.UI.WebControls.Label lblAreaType;
    protected global::System.Web.UI.WebControls.Label lblDeviceName;
    protected global::System.Web.UI.WebControls.Label lblManualControlPriv;
    protected global::System.Web.UI.WebControls.Label lblPanel;
    protected global::System.Web.UI.WebControls.Label lblPartitionGroup;
    protected global::System.Web.UI.WebControls.Label lblRelay;
    protected global::System.Web.UI.WebControls.LinkButton lnkApplyToAll;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor neAreaNo;
    protected global::System.Web.UI.WebControls.Panel pnlAccessControl;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab tbPanel;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtDeviceName;
}
