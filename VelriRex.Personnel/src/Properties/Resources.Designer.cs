namespace VelriRex.Personnel.Properties
{
    /// <summary>The pictures of the add-in (Resources.resx; blank placeholders).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("VelriRex.Personnel.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static global::System.Drawing.Bitmap Add
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Add"); }
        }

        internal static global::System.Drawing.Bitmap Delete2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Delete2"); }
        }

        internal static global::System.Drawing.Bitmap Find2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Find2"); }
        }
    }
}
