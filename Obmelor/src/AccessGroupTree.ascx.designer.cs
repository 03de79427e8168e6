public partial class Controls_AccessGroupTree
{
    protected global::System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
    protected global::System.Web.UI.WebControls.Panel pnlTreeContainer;
}
