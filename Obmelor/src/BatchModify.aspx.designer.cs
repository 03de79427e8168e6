public partial class BatchModify
{
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel2;
    protected global::Infragistics.WebUI.Misc.WebGroupBox gboSelectBatchCriteria;
    protected global::Infragistics.Web.UI.LayoutControls.WebTab UltraWebTab1;
}
