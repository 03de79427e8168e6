namespace VelriRex.WLSocketServer.Properties {
    
    
    /// <summary>
    /// The pictures of Resources.resx (a blank placeholder each).
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("VelriRex.WLSocketServer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap House {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("House")));
            }
        }
    }
}
