public partial class Administration_Operators_OperatorsBrowser
{
    protected System.Web.UI.UpdatePanel WARPToolbar;
    protected Configuration_UserControl_ConfigurationToolbar OperatorsToolbar;
    protected Infragistics.Web.UI.NavigationControls.WebExplorerBar WebPanel1;
    protected System.Web.UI.UpdatePanel WARPGrid;
    protected System.Web.UI.WebControls.Literal litMsg;
    protected Configuration_UserControl_BaseItemDisplayGrid operatorGrid;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor srcFirstName;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor srcLastName;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboTimeFormat;
    protected System.Web.UI.WebControls.Label lblFirstName;
    protected System.Web.UI.WebControls.Label lblLastName;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnFind;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnClear;
    protected Infragistics.WebUI.WebDataInput.WebImageButton btnShowAll;
}
