public partial class Administration_Floors_ElevFacilityInsertUpdate
{
    protected global::System.Web.UI.UpdatePanel upEditorToolbar;

    protected global::Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;

    protected global::System.Web.UI.UpdatePanel asyncPanel;

    protected global::Infragistics.Web.UI.LayoutControls.WebTab tbFloor;

    protected global::System.Web.UI.WebControls.Label lblFacilityName;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtFacilityName;

    protected global::System.Web.UI.WebControls.Label lblPartitionGroup;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;
}
