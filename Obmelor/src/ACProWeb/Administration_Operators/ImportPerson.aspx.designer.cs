namespace ACProWeb.Administration_Operators
{
    public partial class Administration_Operators_ImportPerson
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel WARPGrid;

        protected global::System.Web.UI.WebControls.Label lblLastName;

        protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcFrstName;

        protected global::System.Web.UI.WebControls.Label lblFirstName;

        protected global::Infragistics.Web.UI.EditorControls.WebTextEditor srcLastName;

        protected global::Infragistics.WebUI.WebDataInput.WebImageButton btnImport;

        protected global::Configuration_UserControl_BaseItemDisplayGrid PersonalGrid;
    }
}
