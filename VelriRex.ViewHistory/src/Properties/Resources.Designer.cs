namespace VelriRex.ViewHistory.Properties
{
    /// <summary>The pictures of the add-in (Resources.resx; blank placeholders).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("VelriRex.ViewHistory.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static global::System.Drawing.Bitmap Event
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Event"); }
        }
    }
}
