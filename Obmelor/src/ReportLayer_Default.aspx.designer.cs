public partial class ReportLayer_Default
{
    protected global::System.Web.UI.UpdatePanel asyncPanel;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;

    protected global::System.Web.UI.WebControls.HiddenField hidReportPageUrl;

    protected global::System.Web.UI.WebControls.Panel pnlReportList;
}
