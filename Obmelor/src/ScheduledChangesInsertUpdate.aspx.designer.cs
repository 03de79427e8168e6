public partial class ManualControl_ScheduledChangesInsertUpdate
{
    protected global::System.Web.UI.UpdatePanel upConfigurationEditorToolBar;
    protected global::Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab tbScheduledChanges;
    protected global::System.Web.UI.WebControls.Label lblDescription;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtDescription;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grpDeviceToChange;
    protected global::System.Web.UI.WebControls.Label lblDevice;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboDevice;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grbPartitions;
    protected global::System.Web.UI.WebControls.Label lblPartitionFilter;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartition;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gbItem;
    protected global::System.Web.UI.WebControls.Label lblDeviceType;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboDeviceType;
    protected global::System.Web.UI.WebControls.Label lblField;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboField;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grpChangeToMadge;
    protected global::System.Web.UI.WebControls.Label lblNewTimeSchedule;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboNewTimeSchedule;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grEffectiveDateRange;
    protected global::System.Web.UI.WebControls.Label lblFrom;
    protected global::Infragistics.Web.UI.EditorControls.WebDatePicker deFrom;
    protected global::Infragistics.Web.UI.EditorControls.WebMonthCalendar FromDateCalendarView;
    protected global::System.Web.UI.WebControls.Label lblStartDay;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::Infragistics.Web.UI.EditorControls.WebDatePicker deTo;
    protected global::System.Web.UI.WebControls.Label lblEndDay;
    protected global::Infragistics.Web.UI.EditorControls.WebMonthCalendar ToDateCalendarView;
    protected global::System.Web.UI.WebControls.Label lblPartitionGroup;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;
    protected global::System.Web.UI.WebControls.Label lblActivatedMsg;
}
