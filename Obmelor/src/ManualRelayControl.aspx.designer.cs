public partial class ManualControl_ManualRelayControl
{
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;

    protected global::Infragistics.WebUI.Misc.WebGroupBox grpMain;

    protected global::System.Web.UI.HtmlControls.HtmlTable tblManualDoor;

    protected global::Infragistics.WebUI.Misc.WebGroupBox gbRAParent;

    protected global::Infragistics.WebUI.Misc.WebGroupBox gbRelayAction;

    protected global::System.Web.UI.WebControls.RadioButtonList rdoRelayAction;

    protected global::Infragistics.WebUI.Misc.WebGroupBox gbExecuteRelayAction;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnExecuteRelayAction;

    protected global::Infragistics.WebUI.Misc.WebGroupBox pnlUnlockTime;

    protected global::System.Web.UI.HtmlControls.HtmlTable tblUnlockTime;

    protected global::System.Web.UI.WebControls.Label lblRelayEnergizeTimeOverride;

    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor txtUnlockTime;

    protected global::System.Web.UI.WebControls.Label ControlUnlockTimeLabel;

    protected global::System.Web.UI.WebControls.HiddenField HiddenField1;

    protected global::System.Web.UI.WebControls.Label lblDoorStrikeWarn;

    protected global::System.Web.UI.WebControls.Label lblWarn;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;

    protected global::System.Web.UI.HtmlControls.HtmlTable Table1;

    protected global::System.Web.UI.WebControls.Label lblPartitions;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitons;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox3;

    protected global::System.Web.UI.HtmlControls.HtmlTable Table3;

    protected global::System.Web.UI.WebControls.CheckBox chkAlphaSort;

    protected global::Infragistics.WebUI.Misc.WebGroupBox pnlChkReaders;

    protected global::System.Web.UI.WebControls.CheckBoxList clbRelay;

    protected global::Infragistics.WebUI.Misc.WebGroupBox btnGroup;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnSelectAll;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;
}
