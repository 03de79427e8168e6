public partial class ManualControl_ManualDoorControl
{
    protected global::System.Web.UI.WebControls.HiddenField hfScrollPosition;

    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;

    protected global::Infragistics.WebUI.Misc.WebGroupBox grpMain;

    protected global::System.Web.UI.WebControls.Table tblManualDoor;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox5;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox2;

    protected global::System.Web.UI.WebControls.CheckBox chkDoorAction;

    protected global::System.Web.UI.WebControls.Panel pnlDoorAction;

    protected global::System.Web.UI.WebControls.RadioButton rdoLock;

    protected global::System.Web.UI.WebControls.RadioButton rdoUnlock;

    protected global::System.Web.UI.WebControls.RadioButton rdoUnlockHold;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox4;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnExecuteDoorAction;

    protected global::System.Web.UI.WebControls.CheckBox chkReaderAction;

    protected global::System.Web.UI.WebControls.Panel pnlReaderActionGroup;

    protected global::System.Web.UI.WebControls.RadioButton rdoReaderActionEnable;

    protected global::System.Web.UI.WebControls.RadioButton rdoReaderActionDisable;

    protected global::System.Web.UI.WebControls.CheckBox chkReaderKeypad;

    protected global::System.Web.UI.WebControls.Panel pnlKeypadAction;

    protected global::System.Web.UI.WebControls.RadioButton rdoKeypadActionEnable;

    protected global::System.Web.UI.WebControls.RadioButton rdoKeypadActionDisable;

    protected global::Infragistics.WebUI.Misc.WebGroupBox pnlUnlockTime;

    protected global::System.Web.UI.WebControls.Table tblUnlockTime;

    protected global::System.Web.UI.WebControls.Label lblDoorEnergizeTimeOverride;

    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor txtUnlockTime;

    protected global::System.Web.UI.WebControls.Label ControlUnlockTimeLabel;

    protected global::System.Web.UI.WebControls.HiddenField HiddenField1;

    protected global::System.Web.UI.WebControls.Label lblWarn;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;

    protected global::System.Web.UI.HtmlControls.HtmlTable Table1;

    protected global::System.Web.UI.WebControls.Label lblPartitions;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitons;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox3;

    protected global::System.Web.UI.WebControls.Table Table3;

    protected global::System.Web.UI.WebControls.CheckBox chkAlphaSort;

    protected global::Infragistics.WebUI.Misc.WebGroupBox pnlChkReaders;

    protected global::System.Web.UI.WebControls.CheckBoxList clbDoor;

    protected global::Infragistics.WebUI.Misc.WebGroupBox btnGroup;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnSelectAll;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;
}
