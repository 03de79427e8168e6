public partial class Configuration_ComPorts_ComportsInsertUpdate
{
    protected global::Infragistics.Web.UI.GridControls.WebDataGrid GridComportDetail;
    protected global::System.Web.UI.UpdatePanel WARPGrid;
    protected global::Infragistics.Web.UI.EditorControls.WebNumericEditor neWorkstationnumber;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtComServerDescription;
    protected global::Infragistics.Web.UI.EditorControls.WebTextEditor txtUNCName;
}
