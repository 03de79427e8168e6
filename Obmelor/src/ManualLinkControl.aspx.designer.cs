public partial class ManualControl_ManualLinkControl
{
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;

    protected global::System.Web.UI.WebControls.Table tblLink;

    protected global::System.Web.UI.WebControls.Label lblNote;

    protected global::Infragistics.WebUI.Misc.WebGroupBox btnGroup1;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnExecuteLinkAction;

    protected global::Infragistics.WebUI.Misc.WebGroupBox gbLinkAction;

    protected global::System.Web.UI.WebControls.RadioButtonList rdoLinkAction;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox2;

    protected global::System.Web.UI.HtmlControls.HtmlTable Table1;

    protected global::System.Web.UI.WebControls.Label lblPartitions;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitons;

    protected global::Infragistics.WebUI.Misc.WebGroupBox grpLinks;

    protected global::System.Web.UI.WebControls.Table Table2;

    protected global::System.Web.UI.WebControls.CheckBox chkAlphaSort;

    protected global::Infragistics.WebUI.Misc.WebGroupBox pnlChkLstLinks;

    protected global::System.Web.UI.WebControls.CheckBoxList clbLink;

    protected global::Infragistics.WebUI.Misc.WebGroupBox btnGroup;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnSelectAll;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;
}
