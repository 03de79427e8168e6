/*
 * Plugin entry that registers StationsView as an editor through AddEditorReference, passing "View
 * Stations", "Events", the Infragistics control framework, the String_Stations text key and two
 * false flags.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using VelriRex.Languages;

namespace VelriRex.Stations {
    public class StationsAddIn : CaPlugInBase
    {
        protected override void LoadEditorReferences()
        {
            base.AddEditorReference(
                "View Stations",
                "Events",
                typeof(Stations.StationsView),
                ControlFrameworkType.Infragistics,
                "String_Stations",
                false,
                false);
        }
    }
}
