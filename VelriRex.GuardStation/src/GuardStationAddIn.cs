using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.GuardStation
{
    /// <summary>Plug-in entry that registers the guard station screen under Events.</summary>
    public class GuardStationAddIn : CaPlugInBase
    {
        protected override void LoadEditorReferences()
        {
            AddEditorReference("Guard Station", EVENTS_CATEGORY, typeof(GuardStationView), ControlFrameworkType.WinForms, "String_GuardStation", false, false);
        }
    }
}
