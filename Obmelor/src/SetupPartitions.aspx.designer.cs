public partial class Administration_Operators_SetupPartitions
{
    protected global::Configuration_UserControl_ConfigurationToolbar PartitionsToolbar;
    protected global::System.Web.UI.WebControls.LinkButton btnNext;
    protected global::System.Web.UI.WebControls.LinkButton btnPrevious;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gbAssignedPartition;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gbAvailablePartition;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid grdAssignedPartitions;
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid grdAvailablePartitions;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnRoleId;
    protected global::System.Web.UI.WebControls.Label lblRoleName;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtRoleName;
}
