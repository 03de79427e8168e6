/*
 * String constants for link I/O event texts: activate and deactivate, each in an automatic and a
 * manual form. The class holds no state.
 */
namespace VelriRex.Mapping.Components
{
	/// <summary>
	/// Summary description for LinkEventClass.
	/// </summary>
	internal class LinkEventClass
	{
        public const string LINK_ACTIVATE = "link i/o activate";    
		public const string LINK_MANUAL_ACTIVATE = "link manual i/o activate";    
		public const string LINK_DEACTIVATE = "link i/o deactivate";    
		public const string LINK_MANUAL_DEACTIVATE = "link manual i/o deactivate";   

		public LinkEventClass()
		{
		}
	}
}
