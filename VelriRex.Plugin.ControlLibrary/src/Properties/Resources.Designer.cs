namespace VelriRex.Plugin.ControlLibrary.Properties
{
    /// <summary>The pictures of the control library (Resources.resx; blank placeholders).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("VelriRex.Plugin.ControlLibrary.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static global::System.Drawing.Bitmap Search_161
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Search_161"); }
        }
    }
}
