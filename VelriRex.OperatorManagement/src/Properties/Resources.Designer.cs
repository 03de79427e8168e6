namespace VelriRex.OperatorManagement.Properties {
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("VelriRex.OperatorManagement.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap mm_Fast_Forward_3 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mm_Fast_Forward_3"); } }
        
        internal static System.Drawing.Bitmap mm_Rewind_3 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mm_Rewind_3"); } }
        
        internal static System.Drawing.Bitmap mm_SingleFast_Forward_3 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mm_SingleFast_Forward_3"); } }
        
        internal static System.Drawing.Bitmap mm_SingleRewind_3 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mm_SingleRewind_3"); } }
    }
}
