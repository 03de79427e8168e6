using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.FacilityMaps
{
    /// <summary>
    /// Registers the facility maps screen under Configuration; the shell opens it by its key
    /// ConfigureMaps (menu ConfigureMapsMenu, and a map found for a device: ViewRecord type 50).
    /// </summary>
    public class FacilityMapsAddIn : CaPlugInBase
    {
        protected override void LoadEditorReferences()
        {
            AddEditorReference("ConfigureMaps", CONFIGURATION_CATEGORY, typeof(ConfigureMapView), ControlFrameworkType.WinForms, "String_Facility_Maps", false, false);
        }
    }
}
