public partial class ManualControl_TELRATIXArmDisarmControl
{
	protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
	protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;
	protected global::System.Web.UI.WebControls.Table tblLink;
	protected global::Infragistics.WebUI.Misc.WebGroupBox btnGroup1;
	protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnExecuteTELRATIXAlarmAction;
	protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox2;
	protected global::System.Web.UI.HtmlControls.HtmlTable Table1;
	protected global::System.Web.UI.WebControls.Label lblPartitions;
	protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitons;
	protected global::Infragistics.WebUI.Misc.WebGroupBox gbTELRATIXPanel;
	protected global::System.Web.UI.HtmlControls.HtmlTable Table3;
	protected global::System.Web.UI.WebControls.Label lblTELRATIXPanel;
	protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTELRATIXPanel;
	protected global::System.Web.UI.WebControls.CheckBox chkAll;
	protected global::Infragistics.WebUI.Misc.WebGroupBox gbTELRATIXPanelAction;
	protected global::System.Web.UI.WebControls.RadioButtonList rdoTELRATIXPanelAction;
	protected global::Infragistics.WebUI.Misc.WebGroupBox grpLinks;
	protected global::System.Web.UI.WebControls.Table Table2;
	protected global::System.Web.UI.WebControls.CheckBox chkAlphaSort;
	protected global::Infragistics.WebUI.Misc.WebGroupBox pnlChkLstAreas;
	protected global::System.Web.UI.WebControls.CheckBoxList clbArea;
	protected global::Infragistics.WebUI.Misc.WebGroupBox btnGroup;
	protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnSelectAll;
	protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;
}
