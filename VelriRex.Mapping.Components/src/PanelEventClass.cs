/*
 * String constants for panel event texts: trouble, data, firmware, dialup, failed initialisation
 * and password violation. The last three are response-status texts which, unlike the others, do
 * not start with "panel".
 */
namespace VelriRex.Mapping.Components
{
	/// <summary>
	/// Summary description for PanelEventClass.
	/// </summary>
	internal class PanelEventClass
	{
        public const string PANEL_TROUBLE = "panel trouble";    
		public const string PANEL_DATA = "panel data";    
		public const string PANEL_FIRMWARE = "panel firmware";    
		public const string PANEL_DIALUP = "panel dialup";    
		public const string PANEL_INIT_FAILED = "panel init failed";    
		public const string PANEL_PASSWORD_VIOLATION = "panel password violation";    
		public const string PANEL_NO_RESPONSE = "no response";    
		public const string PANEL_NOW_RESPONDING = "now responding";
		public const string PANEL_STILL_NO_RESPONSE = "still no response";


		public PanelEventClass()
		{
		}
	}
}
