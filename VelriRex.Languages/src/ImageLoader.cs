using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;


namespace VelriRex.Languages
{
    public static class ImageLoader
    {
        #region Properties

        /// <summary>
        /// Caches hold only keys that resolved to an Image or Icon; a miss is not stored, so a
        /// missing key is looked up in the resources again on every call.
        /// </summary>
        static Dictionary<string, object> _imagesCash = new Dictionary<string, object>();
        static Dictionary<string, object> _iconsCash = new Dictionary<string, object>();

        #endregion

        #region Methods

        /// <summary>
        /// To get the image from value of resource
        /// </summary>
        /// <param name="key">Key from the resource file</param>
        /// <returns>return image value</returns>
        public static Image GetImage(string key)
        {
            try
            {
                if (!string.IsNullOrEmpty(key))
                {
                    object val = null;
                    // A found entry is returned as is; a key whose resource is not an Image falls
                    // through to null without being cached.
                    if (_imagesCash.TryGetValue(key, out val))
                    { 
                        if (val != null) return(Image)val;
                    }
                    else
                    {
                        val = Properties.Resources.ResourceManager.GetObject(key);
                        // GetObject can return any resource type (a string, a byte array), so the
                        // type is checked before casting and caching.
                        if (val != null && typeof(Image).IsAssignableFrom(val.GetType()))
                        {
                            _imagesCash.Add(key, val);
                            return (Image)val;
                        }
                    }
                }
            }
            catch (MissingManifestResourceException)
            {
            }
            catch (ArgumentNullException)
            {
            }

            // Null covers an empty key, a missing resource, a wrong resource type and a missing
            // resource file alike.
            return null;
        }

        /// <summary>
        /// To get the Ico file
        /// </summary>
        /// <param name="key">Key from the resource file</param>
        /// <returns>return Icon values</returns>
        public static Icon GetIcon(string key)
        {
            try
            {
                if (!string.IsNullOrEmpty(key))
                {
                    object val=null;
                    
                    if (_iconsCash.TryGetValue(key, out val))
                    {
                        if (val != null) return (Icon)val;
                    }
                    else
                    {
                        val = Properties.Resources.ResourceManager.GetObject(key);
                        // Same rule as GetImage: only Icon resources are cached and returned.
                        if (val != null && typeof(Icon).IsAssignableFrom(val.GetType()))
                        {
                            _iconsCash.Add(key, val);
                            return (Icon)val;
                        }
                    }
                }
            }
            catch (MissingManifestResourceException)
            {
            }
            catch (ArgumentNullException)
            {
            }

            return null;
        }

        

       
        #endregion
    }
}
