/*
 * String constants for output event texts: on and off, each in an automatic and a manual form. The
 * class holds no state.
 */
namespace VelriRex.Mapping.Components
{
	/// <summary>
	/// Summary description for RelayEventClass.
	/// </summary>
	internal class RelayEventClass
	{

        public const string OUTPUT_ON = "output on";    
		public const string OUTPUT_OFF = "output off";    
		public const string OUTPUT_MANUAL_ON = "output manual on";    
		public const string OUTPUT_MANUAL_OFF = "output manual off";    

        
		public RelayEventClass()
		{
		}
	}
}
