public partial class Configuration_ComPorts_ComportsBrowser
{
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel2;
    protected global::Configuration_UserControl_BaseItemDisplayGrid comportGrid;
}
