public partial class Access_AccessGroups_AccessGroupsInsertUpdate
{
    protected global::System.Web.UI.UpdatePanel upEditorToolbar;

    protected global::System.Web.UI.WebControls.LinkButton lnkSave;

    protected global::System.Web.UI.WebControls.LinkButton lnkCancel;

    protected global::System.Web.UI.WebControls.LinkButton lnkBack;

    protected global::System.Web.UI.UpdatePanel asyncPanel;

    protected global::Infragistics.Web.UI.LayoutControls.WebTab tbAccessGroups;

    protected global::Infragistics.WebUI.Misc.WebGroupBox gbTimeZone;

    protected global::System.Web.UI.WebControls.Label lblAGNo;

    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor neAGNo;

    protected global::System.Web.UI.WebControls.Label lblAGName;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtAGName;

    protected global::System.Web.UI.WebControls.Label lblPartitionGroup;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;

    protected global::System.Web.UI.WebControls.Label lblGetTemplate;

    protected global::Infragistics.Web.UI.ListControls.WebDropDown cboTemplate;

    protected global::System.Web.UI.WebControls.CheckBox chkNoPanelUpdate;

    protected global::Infragistics.WebUI.Misc.WebGroupBox WebGroupBox1;
}
