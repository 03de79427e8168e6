namespace VelriRex.SystemSettings.Properties {
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("VelriRex.SystemSettings.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap db_Add { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("db_Add"); } }
        
        internal static System.Drawing.Bitmap db_Cancel { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("db_Cancel"); } }
    }
}
