public partial class ReportLayer_AttendanceReport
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

    protected global::System.Web.UI.WebControls.Label lblBadgeNo;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtBadgeNo;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox2;

    protected global::System.Web.UI.WebControls.RadioButtonList rgPeriod;

    protected global::System.Web.UI.WebControls.Panel pnlStartOfWeek;

    protected global::System.Web.UI.WebControls.Label lblStartOfWeek;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cmbStartOfWeek;

    protected global::System.Web.UI.WebControls.Panel pnlDateRange;

    protected global::System.Web.UI.WebControls.Label lblFrom;

    protected global::Infragistics.Web.UI.EditorControls.WebDatePicker dateFrom;

    protected global::System.Web.UI.WebControls.Label lblTo;

    protected global::Infragistics.Web.UI.EditorControls.WebDatePicker dateTo;

    protected global::System.Web.UI.WebControls.CheckBox chkInTime;

    protected global::System.Web.UI.WebControls.Panel pnlInTime;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown ddlHour;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown ddlMinutes;

    protected global::Infragistics.WebUI.Misc.WebGroupBox gboReportCriteria;

    protected global::System.Web.UI.WebControls.Label lblReportTitle;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor tbReportTitle;

    protected global::System.Web.UI.WebControls.CheckBox chkReportStructure;

    protected global::System.Web.UI.WebControls.CheckBox chk24HourTimeFormat;
}
