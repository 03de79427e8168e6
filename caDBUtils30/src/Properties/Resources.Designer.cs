namespace caDBUtils30.Properties {
    
    
    /// <summary>
    /// The toolbar and button pictures of Resources.resx (a blank placeholder each).
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("caDBUtils30.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap Database_Add {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Database_Add")));
            }
        }
        
        internal static System.Drawing.Bitmap Database_Remove {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Database_Remove")));
            }
        }
        
        internal static System.Drawing.Bitmap Exit2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Exit2")));
            }
        }
        
        internal static System.Drawing.Bitmap Information {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Information")));
            }
        }
        
        internal static System.Drawing.Bitmap Tools {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Tools")));
            }
        }
        
        internal static System.Drawing.Bitmap Whats_This {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Whats_This")));
            }
        }
    }
}
