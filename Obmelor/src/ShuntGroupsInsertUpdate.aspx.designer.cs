public partial class Configuration_ShuntGroups_ShuntGroupsInsertUpdate
{
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;

    protected global::Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;

    protected global::System.Web.UI.WebControls.Label lblDeviceName;

    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtDeviceName;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

    protected global::Infragistics.Web.UI.LayoutControls.WebTab editorTab;

    protected global::System.Web.UI.WebControls.CheckBoxList clbInputs;
}
