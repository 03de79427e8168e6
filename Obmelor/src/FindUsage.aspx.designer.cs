public partial class Access_FindUsage_FindUsage
{
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grpCounts;
    protected global::System.Web.UI.WebControls.Label lblPanel;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPanel;
    protected global::System.Web.UI.WebControls.Label lblPanelNo;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtpanel;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnLoad;
    protected global::System.Web.UI.WebControls.Label lbltotalBadges;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtTotalBadges;
    protected global::System.Web.UI.WebControls.Label lblTotalAccGroups;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtTotalAccGroups;
    protected global::System.Web.UI.WebControls.Label lblTotalAGBlocks;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtTotalAGBlocks;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grpTimeSchedules;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTimeschedules;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnShowScheduleUsages;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grpUnusedTimeSchedules;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnUnusedTimeSchedules;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grpAccessGroups;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboAccessGroups;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnShowAccessGrpUsages;
    protected global::Infragistics.WebUI.Misc.WebGroupBox grpUnusedAccessGroups;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnUnusedAccessGroups;
    protected global::System.Web.UI.HtmlControls.HtmlTable tlbNoData;
    protected global::System.Web.UI.WebControls.Label lblFindUtility;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell NoData;
    protected global::System.Web.UI.WebControls.Label lblNoData;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid gridFindUsage;
    protected global::System.Web.UI.WebControls.ListView lstListBox;
}
