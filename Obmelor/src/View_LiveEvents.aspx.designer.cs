public partial class View_LiveEvents
{
    public new global::MasterPage Master
    {
        get { return (global::MasterPage)base.Master; }
    }
}
