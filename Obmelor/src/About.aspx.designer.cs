public partial class StaticPages_About
{
    protected global::System.Web.UI.WebControls.Literal ltDBInfo;

    public new global::MasterPage Master
    {
        get { return (global::MasterPage)base.Master; }
    }
}
