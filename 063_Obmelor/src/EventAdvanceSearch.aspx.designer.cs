public partial class ReportLayer_EventAdvanceSearch
{
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnAccept;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearSelected;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnOK;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cmbConditions;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cmbFieldValue;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cmbFields;
    protected global::Infragistics.Web.UI.EditorControls.WebDatePicker dateFieldValue;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gboConditions;
    protected global::System.Web.UI.WebControls.ListBox lbConditions;
    protected global::System.Web.UI.WebControls.Label lblCondition;
    protected global::System.Web.UI.WebControls.Label lblField;
    protected global::System.Web.UI.WebControls.Label lblValue;
    protected global::System.Web.UI.WebControls.Label lblValueInfo;
    protected global::System.Web.UI.WebControls.RadioButtonList rgOperators;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor spinFieldValue;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtFieldValue;
}
