using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.TimeSchedules
{
    /// <summary>
    /// This class should be derived from CaPlugInBase defined in
    /// Plugin.Common dll.
    /// </summary>
    public class TimeSchedulesAddIn : CaPlugInBase
    {
        /// <summary>
        /// Method to load the references
        /// </summary>
        protected override void LoadEditorReferences()
        {
            // Registers TimeSchedulesView as a tabbed editor in the "Administration" group; the
            // title, group and resource key must match what the host looks up.
            AddEditorReference("Time Schedules", "Administration", typeof(TimeSchedulesView),
         ControlFrameworkType.Tabbed, "String_SchedulesAmp", false, false  );
        }
    }
}
