public partial class Configuration_Relays_RelayInsertUpdate
{
    protected global::System.Web.UI.UpdatePanel upConfigurationEditorToolBar;

    protected global::Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;

    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;

    protected global::Infragistics.Web.UI.LayoutControls.WebTab tbRelays;

    protected global::System.Web.UI.WebControls.Label lblRelayNo;

    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor neRelayNo;

    protected global::System.Web.UI.WebControls.Label lblPanel;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPanelType;

    protected global::System.Web.UI.WebControls.Label lblRelayName;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtRelayName;

    protected global::System.Web.UI.WebControls.Label lblPartitionGroup;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;

    protected global::System.Web.UI.WebControls.Label lblManualControlPrivillage;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboManualControlPrivillage;

    protected global::Infragistics.WebUI.Misc.WebGroupBox Times;

    protected global::System.Web.UI.WebControls.Label lblTrackSchedule;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTrackSchedule;

    protected global::System.Web.UI.WebControls.Label lblEnergizeTime;

    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor neEnergizeTime;

    protected global::System.Web.UI.WebControls.Label lblSeconds;

    protected global::System.Web.UI.WebControls.CheckBox chkEnabled;

    protected global::System.Web.UI.WebControls.CheckBox chkoffstateEnergized;

    protected global::System.Web.UI.WebControls.CheckBox chkAlertOnChange;

    protected global::System.Web.UI.WebControls.CheckBox chkAlertRequiresResponse;

    protected global::System.Web.UI.WebControls.CheckBox chkDialuponChange;

    protected global::System.Web.UI.WebControls.Label lblAlertPriority;

    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor neAlertPriority;

    protected global::System.Web.UI.WebControls.Label lblMapName;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtFacilityMap;

    protected global::System.Web.UI.HtmlControls.HtmlTableCell map_cell_image;

    protected global::System.Web.UI.WebControls.Label lblMapDescription;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtMapDescription;

    protected global::System.Web.UI.WebControls.Label lblLocation;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtLocation;

    protected global::System.Web.UI.WebControls.Label lblRemarks;

    protected global::System.Web.UI.WebControls.TextBox txtRemarks;
}
