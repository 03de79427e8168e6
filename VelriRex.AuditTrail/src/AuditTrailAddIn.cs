using System.Windows.Forms;


using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.AuditTrail
{
	/// <summary>
	/// CardAccess add-in management.
	/// </summary>
	public class AuditTrailAddIn : CaPlugInBase
	{
		/// <summary>
		/// OVERRIDDEN. Assigns values for <c>Editor</c>.
		/// </summary>
		protected override void LoadEditorReferences()
		{
			// Registers AuditTrailView as "Audit Trail" under "Events", captioned from resource
			// key String_Audit_TrailAmp.
			base.AddEditorReference(
				"Audit Trail",  "Events", typeof(AuditTrailView), ControlFrameworkType.Unknown,
				"String_Audit_TrailAmp", false, false);
		}
	}
}
