public partial class View_EventsPendingAlerts
{
    protected global::Configuration_UserControl_BaseItemDisplayGrid EventsGrid;
    protected global::Configuration_UserControl_BaseItemDisplayGrid PendingAlertsGrid;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTimeFormat;
    protected global::System.Web.UI.WebControls.Label lblPendingAlerts;
    public new global::MasterPage Master
    {
        get { return (global::MasterPage)base.Master; }
    }
}
