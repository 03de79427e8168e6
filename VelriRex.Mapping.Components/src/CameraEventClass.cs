namespace VelriRex.Mapping.Components
{
	/// <summary>
	/// Summary description for CameraEventClass.
	/// </summary>
	internal class CameraEventClass
	{
        public const string VIDEO = "video";

        public CameraEventClass()
		{
		}
	}
}
