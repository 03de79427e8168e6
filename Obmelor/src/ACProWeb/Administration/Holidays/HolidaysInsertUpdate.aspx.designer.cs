namespace ACProWeb.Administration.Holidays
{
    public partial class Administration_Holidays_HolidaysInsertUpdate
    {
        protected global::System.Web.UI.UpdatePanel upEditorToolbar;

        protected global::Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;

        protected global::System.Web.UI.UpdatePanel asyncPanel;

        protected global::Infragistics.Web.UI.LayoutControls.WebTab tbHoliday;

        protected global::Infragistics.WebUI.Misc.WebGroupBox gbTimeZone;

        protected global::System.Web.UI.WebControls.Label lblHolidayName;

        protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtHolidayName;

        protected global::System.Web.UI.WebControls.Label lblDefaultCalendar;

        protected global::System.Web.UI.WebControls.Label lblPartitionGroup;

        protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;

        protected global::Infragistics.WebUI.Misc.WebGroupBox grpHolidays;

        protected global::Infragistics.Web.UI.GridControls.WebDataGrid grdHolidays;

        protected global::Infragistics.Web.UI.GridControls.DatePickerProvider dppSDate;

        protected global::Infragistics.Web.UI.GridControls.DateTimeEditorProvider dppFromTime;

        protected global::Infragistics.Web.UI.GridControls.DateTimeEditorProvider dppToTime;

        protected global::Infragistics.Web.UI.EditorControls.WebMonthCalendar DateCalendarView;

        protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnNewBlock;

        protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnDeleteBlock;
    }
}
