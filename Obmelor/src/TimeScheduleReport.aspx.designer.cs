// The controls of ReportLayer/TimeScheduleReport.aspx (its designer file is not among the files): those its code-behind names.
public partial class ReportLayer_TimeScheduleReport
{
    protected global::System.Web.UI.UpdatePanel asyncPanel;
    protected global::System.Web.UI.WebControls.Label lblTableHeader;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab UltraWebTab1;
    protected global::System.Web.UI.WebControls.LinkButton lnkPreview;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown ddlTimeFormat;
    protected global::System.Web.UI.WebControls.Label lblPartition;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown ddlPartition;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gboReportCriteria;
    protected global::System.Web.UI.WebControls.Label lblReportTitle;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor tbReportTitle;
    protected global::System.Web.UI.WebControls.CheckBox chkReportStructure;
    protected global::System.Web.UI.WebControls.CheckBox chkTimeFormat;
}
