namespace VelriRex.GuardStation.Properties
{
    /// <summary>The pictures of the add-in (Resources.resx; blank placeholders).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("VelriRex.GuardStation.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static global::System.Drawing.Bitmap Ack
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ack"); }
        }

        internal static global::System.Drawing.Bitmap AckAll
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AckAll"); }
        }

        internal static global::System.Drawing.Bitmap AckAll1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AckAll1"); }
        }

        internal static global::System.Drawing.Bitmap BadgeFormat2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BadgeFormat2"); }
        }

        internal static global::System.Drawing.Bitmap Dvr
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Dvr"); }
        }

        internal static global::System.Drawing.Bitmap Event
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Event"); }
        }

        internal static global::System.Drawing.Bitmap Event2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Event2"); }
        }

        internal static global::System.Drawing.Bitmap Grid
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Grid"); }
        }

        internal static global::System.Drawing.Bitmap Info
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Info"); }
        }

        internal static global::System.Drawing.Bitmap Oper2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Oper2"); }
        }

        internal static global::System.Drawing.Bitmap Tools
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Tools"); }
        }

        internal static global::System.Drawing.Bitmap Usage
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Usage"); }
        }

        internal static global::System.Drawing.Bitmap cam
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("cam"); }
        }

        internal static global::System.Drawing.Bitmap vechile
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("vechile"); }
        }
    }
}
