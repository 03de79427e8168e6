using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Data;

namespace VelriRex.Languages
{
    public static class LanguageLoader
    {
        /// <summary>
        /// Shared across threads and guarded by threadLock; entries stay until FlushCache, so a
        /// culture change needs a flush to take effect.
        /// </summary>
        static Dictionary<String, String> _cachedText = new Dictionary<String, String>();

        static LanguageLoader()
        {
            // Makes resource key lookups case-insensitive, while the cache keys remain
            // case-sensitive.
            Properties.Resources.ResourceManager.IgnoreCase = true;
        }

        public static void FlushCache()
        {
            _cachedText.Clear();
        }
        
        /// <summary>
        /// Adds a trailing ":" once; null, empty or text already ending in a colon is returned
        /// unchanged.
        /// </summary>
        static string AppendColinToResult(string rslt, bool appendColin)
        {
            if (appendColin && !string.IsNullOrEmpty(rslt))
                if(  rslt.Length>0 && rslt[rslt.Length-1] != ':' ) return rslt + ":";
            return rslt;
        }
        
        /// <summary>
        /// To get the default string
        /// </summary>
        /// <param name="key">Primary key to get the string name from resource</param>
        /// <returns>Get the string from resource</returns>
        public static string GetText(string key)
        {
            return GetText(key, false);
        }
        
        /// <summary>
        /// To get the default string
        /// </summary>
        /// <param name="key">Primary key to get the string name from resource</param>
        /// <returns>Get the string from resource</returns>
        public static string GetText(string key,bool appendColin)
        {
           
            try
            {
                lock (threadLock)
                {
                    // A null key makes ContainsKey throw ArgumentNullException, which is turned
                    // into the message text below.
                    if (_cachedText.ContainsKey(key))
                    {
                        return AppendColinToResult(_cachedText[key], appendColin);
                    }

                    else
                    {
                        string rslt = Properties.Resources.ResourceManager.GetString(key, Thread.CurrentThread.CurrentUICulture);
                        // A missing resource yields null and that null is cached too, so later
                        // calls skip the resource lookup.
                        _cachedText.Add(key, rslt);
                        return AppendColinToResult(rslt, appendColin);
                    }
                }
            }
            catch (ArgumentNullException)
            {
                // Callers get a readable message instead of an exception when the key or resources
                // are unusable.
                return string.Format(CultureInfo.CurrentCulture, "Value does not exist for {0}", key);
            }
            catch (InvalidOperationException)
            {
                return string.Format(CultureInfo.CurrentCulture, "Value does not exist for {0}", key);
            }
            catch (MissingManifestResourceException)
            {
                return string.Format(CultureInfo.CurrentCulture, "Value does not exist for {0}", key);
            }
        }

        public static string GetText(string key, string defaultstr)
        {
            return GetText(key, defaultstr, false);
        }

        public static string GetText(string key, string defaultstr, bool appendColin)
        {
            if (string.IsNullOrEmpty(key))
                return defaultstr;

            try
            {
                lock (threadLock)
                {
                    // A null cached by the overload without a default gives the default, as a fresh lookup does.
                    if (_cachedText.ContainsKey(key))
                        return AppendColinToResult(string.IsNullOrEmpty(_cachedText[key]) ? defaultstr : _cachedText[key], appendColin);

                    // Null or empty results are not cached here, unlike the overload without a
                    // default, so they are looked up again each call.
                    languageCulture = Properties.Resources.ResourceManager.GetString(key, Thread.CurrentThread.CurrentUICulture);
                    string rslt = languageCulture;
                    
                    //Assign the default string, if it returns null from resource
                    if (string.IsNullOrEmpty(rslt))
                    {
                        return AppendColinToResult(defaultstr, appendColin);
                    }

                    _cachedText.Add(key, rslt);
                    return AppendColinToResult(rslt, appendColin);
                }
            }
            catch (ArgumentNullException)
            {
                return AppendColinToResult(defaultstr, appendColin);
                
            }
            catch (InvalidOperationException)
            {
                return AppendColinToResult(defaultstr, appendColin);
            }
            catch (MissingManifestResourceException)
            {
                return AppendColinToResult(defaultstr, appendColin);
            }
        }

        private static string languageCulture=null;
        private static object threadLock = new object();
       
       /// <summary>
        /// Gets all the installed languages
        /// </summary>  
        public static CultureInfo[] InstalledLanguages()
        {           
            // A culture counts as installed when a folder with its name, such as a satellite
            // assembly folder, sits beside this assembly.
            List<CultureInfo> rslt = new List<CultureInfo>();            
            try
            {
                string path = Path.GetDirectoryName(typeof(LanguageLoader).Assembly.Location);
                CultureInfo[] culture = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
                foreach (CultureInfo cInfo in culture)
                {
                    var locPath = Path.Combine(path, cInfo.Name);
                    if (Directory.Exists(locPath))
                        rslt.Add(cInfo);
                }

                //GetCultures does not include current UIculture (if country name is different from language name)

                if(!rslt.Contains(Thread.CurrentThread.CurrentUICulture))
                    rslt.Add(Thread.CurrentThread.CurrentUICulture);

                //GetCultures does not include Invariant culture (which represents LCID 127 LOCALE_INVARIANT)
                if(!rslt.Contains(CultureInfo.InvariantCulture))
                    rslt.Add(CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            // A failure part way returns only the cultures found so far.
            return rslt.ToArray();
        }

        /// <summary>
        /// To get the translated datatable from resource values
        /// </summary>
        /// <param name="dt">Input the Datatable to update the values</param>
        /// <param name="pPreFix">Input the prefix for the code</param>
        /// <param name="pColName">Input the column names</param>
        /// <returns>Return the updated datatable</returns>
       
        #region TranslateTable

        public static void TranslateTable(DataTable dt, string pPreFix, string pColName)
        {
            try
            {
                if (dt != null)
                {
                    if (dt.Columns.Contains(pColName))
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr[pColName] != DBNull.Value)
                            {
                                dr[pColName] = PrefixOrString(pPreFix, dr[pColName].ToString());
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Rethrowing this way resets the stack trace to this method.
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Tries keys in order: prefix with spaces as underscores and "-" removed, "String_" with
        /// the same, "String_" and prefix with spaces removed, then the raw text when no prefix,
        /// and finally the text itself. E.g. "Card Type" with prefix "List" tries "List_Card_Type"
        /// first.
        /// </summary>
        public static string PrefixOrString(string pPreFix, string s)
        {
            string rslt = string.Empty;
            // A null s throws here; callers pass cell text from ToString, which is never null.
            string st = s.Replace(" ", "_").Replace("-","").Replace("/", "_");
            rslt = GetText(pPreFix + "_" + st);
            if (string.IsNullOrEmpty(rslt))
            {
                rslt = GetText("String_" + st);
            }
            if (string.IsNullOrEmpty(rslt))
            {
                st = s.Replace(" ", "");
                rslt = GetText("String_" + st);
            }
            if (string.IsNullOrEmpty(rslt))
            {
                st = s.Replace(" ", "");
                rslt = GetText(pPreFix + "_" + st);
            }
           
            if (string.IsNullOrEmpty(pPreFix) && string.IsNullOrEmpty(rslt))
            {
                rslt = GetText(s);
            }
            //Use the existing string if Language string doesn't exist.
            if (string.IsNullOrEmpty(rslt))
            {
                rslt = s;
            }

            // Ampersands are removed from every result, including an untranslated original.
            return rslt.Replace("&", "");
        }

        public static string ReportGetString(string pPrefix, string pKey)
        {
            string rslt=string.Empty;

            // No underscore is inserted here, unlike PrefixOrString, so the prefix must carry its
            // own separator.
            rslt = GetText(pPrefix + pKey);
            if (string.IsNullOrEmpty(rslt))
            {
                rslt = GetText("String_" + pKey);
            }
            if (string.IsNullOrEmpty(rslt))
            {
                rslt= GetText(pKey);
            }
            //below lines look up the header hdrDesc1 as hdrDesc.
            if (string.IsNullOrEmpty(rslt))
            {
                // A key ending in a digit, such as "hdrDesc1", falls back to "String_hdrDesc"; an
                // empty pKey throws on Substring.
                int i = 0;
                //to handorle hdrValue in the if condition
                if (int.TryParse(pKey.Substring(pKey.Length - 1,1), out i))
                {
                    rslt = GetText("String_" + pKey.Substring(0,pKey.Length-1));
                }
            }
            return rslt;
        }

    }
}
