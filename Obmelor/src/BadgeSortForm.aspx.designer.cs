public partial class BadgeSortForm
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.UpdatePanel sortAsyncPanel;

    protected global::Infragistics.WebUI.Misc.WebGroupBox gboFieldSelection;

    protected global::System.Web.UI.WebControls.Label lblField;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cmbFields;

    protected global::System.Web.UI.WebControls.RadioButtonList rgOrder;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnAccep;

    protected global::Infragistics.WebUI.Misc.WebGroupBox gboSelected;

    protected global::System.Web.UI.WebControls.ListBox lbConditions;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearSelected;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnOk;
}
