// The controls of ReportLayer/PersonnelReport.aspx (its designer file is not among the files): those its code-behind names.
public partial class ReportLayer_PersonnelReport
{
    protected global::System.Web.UI.UpdatePanel asyncPanel;
    protected global::System.Web.UI.WebControls.Label lblTableHeader;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab UltraWebTab1;
    protected global::System.Web.UI.WebControls.LinkButton LinkPreview;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown ddlTimeFormat;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown ddlPartition;
    protected global::System.Web.UI.WebControls.Label lblRptTitle;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtRptTitle;
    protected global::System.Web.UI.WebControls.CheckBox chkPhoto;
    protected global::System.Web.UI.WebControls.CheckBox chkFilter;
    protected global::System.Web.UI.WebControls.ListBox lstFirstColumnList;
    protected global::System.Web.UI.WebControls.ListBox lstFinalColumnList;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gbConditions;
    protected global::System.Web.UI.WebControls.Label lblField;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboField;
    protected global::System.Web.UI.WebControls.Label lblCondition;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboCondition;
    protected global::System.Web.UI.WebControls.Label lblValue;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtValue;
    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboValue;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor numFieldValue;
    protected global::Infragistics.Web.UI.EditorControls.WebDatePicker dateFieldValue;
    protected global::System.Web.UI.WebControls.Label lblValueInfo;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gbLogicalOperation;
    protected global::System.Web.UI.WebControls.RadioButton rbNone;
    protected global::System.Web.UI.WebControls.RadioButton rbNot;
    protected global::System.Web.UI.WebControls.RadioButton rbAnd;
    protected global::System.Web.UI.WebControls.RadioButton rbOr;
    protected global::System.Web.UI.WebControls.RadioButton rbAndNot;
    protected global::System.Web.UI.WebControls.RadioButton rbOrNot;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnAccept;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gbExpression;
    protected global::System.Web.UI.WebControls.ListBox lbFilter;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnDelete;
    protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnClearAll;
}
