public partial class Administration_Schedules_SchedulesInsertUpdate
{
    protected global::System.Web.UI.WebControls.LinkButton lnkSave;
    protected global::System.Web.UI.WebControls.LinkButton lnkCancel;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab UltraWebTab1;
    protected global::System.Web.UI.WebControls.Label lblScheduleNo;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor neScheduleNo;
    protected global::System.Web.UI.WebControls.Label lblScheduleName;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtScheduleName;
    protected global::System.Web.UI.WebControls.Label lblPartitionGroup;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;
    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid grdTimeBlocks;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnNewBlock;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnDeleteBlock;
}
