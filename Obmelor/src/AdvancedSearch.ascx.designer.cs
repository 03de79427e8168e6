public partial class Configuration_UserControl_AdvancedSearch
{
    protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;

    protected global::System.Web.UI.WebControls.Panel Panel3;

    protected global::Infragistics.WebUI.Misc.WebGroupBox pnlFieldSelection;

    protected global::System.Web.UI.WebControls.Label lblField;

    protected global::System.Web.UI.WebControls.Label lblCondition;

    protected global::System.Web.UI.WebControls.Label lblValue;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cmbFields;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cmbConditions;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor tbFieldValue;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cmbFieldValue;

    protected global::Infragistics.Web.UI.EditorControls.WebDatePicker dateFieldValue;

    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor spinFieldValue;

    protected global::System.Web.UI.WebControls.Label lblValueInfo;

    protected global::System.Web.UI.WebControls.Label lblPartitionGroup;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;

    protected global::Infragistics.WebUI.Misc.WebGroupBox pnlLogicalOperation;

    protected global::System.Web.UI.WebControls.RadioButtonList rgOperators;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnAccept;

    protected global::Infragistics.WebUI.Misc.WebGroupBox gpConditions;

    protected global::System.Web.UI.WebControls.ListBox lbConditions;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearSelected;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;

    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnOK;
}
