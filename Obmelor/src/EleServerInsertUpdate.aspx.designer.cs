public partial class Administration_Floors_EleServerInsertUpdate
{
    protected global::Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab tbFloor;
    protected global::System.Web.UI.WebControls.Label lblWorkstationName;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboWorkstation;
    protected global::System.Web.UI.WebControls.Label lblServerType;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboServerType;
    protected global::System.Web.UI.WebControls.Label lblServerIP;
    protected global::Infragistics.Web.UI.EditorControls.WebMaskEditor txtServerIP;
    protected global::System.Web.UI.WebControls.Label lblServerName;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtServerName;
    protected global::System.Web.UI.WebControls.Label lblElevServerFacilities;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboElevServerFacilities;
    protected global::System.Web.UI.WebControls.Label lblPartitionGroup;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;
    protected global::System.Web.UI.WebControls.Panel DECConfiguration;
    protected global::System.Web.UI.WebControls.Label lblDecMode;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboDecMode;
    protected global::System.Web.UI.WebControls.CheckBox chkEnablePinCode;
    protected global::System.Web.UI.WebControls.CheckBox chkSecurityAudit;
    protected global::System.Web.UI.WebControls.Panel FloorLIst;
    protected global::System.Web.UI.WebControls.TreeView trvFloor;
}
