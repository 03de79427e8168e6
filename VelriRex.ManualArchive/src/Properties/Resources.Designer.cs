namespace VelriRex.ManualArchive.Properties
{
    /// <summary>The pictures of the add-in (Resources.resx; blank placeholders).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("VelriRex.ManualArchive.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static global::System.Drawing.Bitmap Archive1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Archive1"); }
        }

        internal static global::System.Drawing.Bitmap Close
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Close"); }
        }
    }
}
