/*
 * String constants for input event texts: normal and abnormal state, tamper state, and three
 * line-trouble conditions. The class holds no state, only these constants and an empty
 * constructor.
 */
namespace VelriRex.Mapping.Components
{
	/// <summary>
	/// Summary description for InputEventClass.
	/// </summary>
	internal class InputEventClass
	{
        public const string INPUT_ABNORMAL = "input abnormal";
        public const string INPUT_NORMAL = "input normal";
		public const string TAMPER_ABNORMAL = "input tamper abnormal";    
        public const string TEMPER_NORMAL = "input tamper normal";    
		public const string TROUBLE_LINE_SHORT = "input trouble line short";    
		public const string TROUBLE_LINE_OPEN = "input trouble line open"; 
		public const string TROUBLE_LINE_FAULT = "input trouble line fault"; 

		public InputEventClass(){}
	}
}
