public partial class ReportLayer_AccessGroupReport
{
    protected global::System.Web.UI.UpdatePanel asyncPanel;
    protected global::System.Web.UI.WebControls.Label lblTableHeader;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab UltraWebTab1;
    protected global::System.Web.UI.WebControls.LinkButton lnkPreview;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown ddlTimeFormat;
    protected global::System.Web.UI.WebControls.Label lblPartition;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown ddlPartition;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divConfiguration;
    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;
    protected global::System.Web.UI.WebControls.RadioButtonList rgSelection;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cmbAccessGroup;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor spinFrom;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor spinTo;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gboReportCriteria;
    protected global::System.Web.UI.WebControls.Label lblReportTitle;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor tbReportTitle;
    protected global::System.Web.UI.WebControls.CheckBox chkNewPage;
    protected global::System.Web.UI.WebControls.CheckBox chkReportStructure;
    protected global::System.Web.UI.WebControls.CheckBox chk24HourTimeFormat;
}
