using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.Personnel
{
    /// <summary>
    /// The personnel add-in of the shell: it registers the personnel screen, whose key the shell's
    /// own links use ("Personnel").
    /// </summary>
    public class PersonnelAddIn : CaPlugInBase
    {
        private static PersonnelAddIn instance;

        /// <summary>The first instance created; the screens notify the shell through it.</summary>
        public static PersonnelAddIn Instance
        {
            get { return instance; }
        }

        public PersonnelAddIn()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        protected override void LoadEditorReferences()
        {
            AddEditorReference("Personnel", ADMINISTRATION_CATEGORY, typeof(SplitPersonnelView), ControlFrameworkType.NetFramework, "String_PersonnelAmp", false, false);
        }
    }
}
