public partial class ManualControl_ManualActivityLinkControl
{
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;

    protected global::System.Web.UI.WebControls.Table tblActivityLink;

    protected global::Infragistics.WebUI.Misc.WebGroupBox btnGroup1;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnExecuteLinkActivate;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox2;

    protected global::System.Web.UI.HtmlControls.HtmlTable Table1;

    protected global::System.Web.UI.WebControls.Label lblPartitions;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitons;

    protected global::Infragistics.WebUI.Misc.WebGroupBox grpLinks;

    protected global::System.Web.UI.WebControls.Table Table2;

    protected global::System.Web.UI.WebControls.CheckBox chkAlphaSort;

    protected global::System.Web.UI.WebControls.CheckBox chkSendAsUnDO;

    protected global::Infragistics.WebUI.Misc.WebGroupBox pnlChkLstLinks;

    protected global::System.Web.UI.WebControls.CheckBoxList clbActivityLink;

    protected global::Infragistics.WebUI.Misc.WebGroupBox btnGroup;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnSelectAll;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;
}
