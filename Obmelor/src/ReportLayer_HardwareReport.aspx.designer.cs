public partial class ReportLayer_HardwareReport
{
    protected global::System.Web.UI.UpdatePanel asyncPanel;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboComPort;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboDialupNode;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPanel;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTELRATIXPanel;
    protected global::System.Web.UI.WebControls.CheckBox chkReportStructure;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow comRow;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divConfiguration;
    protected global::System.Web.UI.WebControls.CheckBox eleChkBox;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow eleRow;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gboReportCriteria;
    protected global::System.Web.UI.WebControls.Label lblCOMPort;
    protected global::System.Web.UI.WebControls.Label lblDialupNode;
    protected global::System.Web.UI.WebControls.Label lblEnd;
    protected global::System.Web.UI.WebControls.Label lblReportTitle;
    protected global::System.Web.UI.WebControls.Label lblSelected;
    protected global::System.Web.UI.WebControls.Label lblStart;
    protected global::System.Web.UI.WebControls.Label lblTableHeader;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor numEnd;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor numStart;
    protected global::System.Web.UI.WebControls.CheckBox pnlChkBox;
    protected global::Infragistics.WebUI.Misc.WebGroupBox pnlGroupBox;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow pnlRow;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabConfiguration;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab tbPanel;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor tbReportTitle;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow telratixRow;
}
