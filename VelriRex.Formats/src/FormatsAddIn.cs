/*
 * Plug-in class that registers a single WinForms editor view, FormatsView, listed as "Badge
 * Formats" under "Administration", through its base class.
 */
using Common=VelriRex.Plugin.Common;
using Interface=VelriRex.Plugin.Interface;
using VelriRex.Formats;

namespace VelriRex.Formats
{
    /// <summary>
    /// FormatsAddIn : CaPlugInBase
    /// </summary>
    public class FormatsAddIn : Common.CaPlugInBase
    {
        /// <summary>
        /// The override adds exactly one editor reference, so each further view would need its own
        /// AddEditorReference call here.
        /// </summary>
        protected override void LoadEditorReferences()
        {
            this.AddEditorReference("Badge Formats", "Administration", typeof(VelriRex.Formats.FormatsView), Interface.ControlFrameworkType.WinForms, "String_Badge_FormatsAmp", false, false);
        }

    }
}
