using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.ViewHistory
{
	/// <summary>
	/// CardAccess add-in of the event history.
	/// </summary>
	public class ViewHistoryAddIn : CaPlugInBase
	{
		/// <summary>
		/// OVERRIDDEN. Registers EventsGridView as "View History" under "Events".
		/// </summary>
		protected override void LoadEditorReferences()
		{
			base.AddEditorReference(
				"View History", "Events", typeof(EventsGridView), ControlFrameworkType.Unknown,
				"String_ViewHistoryAmp", false, false);
		}
	}
}
