/*
 * Registers the AccessGroupsView WinForms editor, titled "Access Groups", under "Administration"
 * when the plug-in loads its editor references.
 */
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.AccessGroups
{
    public class AccessGroupsAddIn : CaPlugInBase
    {
        protected override void LoadEditorReferences()
        {
            AddEditorReference("Access Groups", "Administration", typeof (AccessGroupsView),
                ControlFrameworkType.WinForm, "String_AccessGroups", false, false);
        }
    }
}
