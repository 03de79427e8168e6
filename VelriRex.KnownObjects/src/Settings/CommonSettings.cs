using System;
using Microsoft.Win32;
using VelriRex.KnownObjects;

namespace CardAccess.Settings
{
    /// <summary>
    /// Per-user options kept in the registry under the product key: the workstation's remembered
    /// screen choices (GUI values) and whether the database utility saves its password.
    /// </summary>
    public class CommonSettings
    {
        private const string GuiKey = KnownConstants.BaseKey + @"\GUI";
        private const string SavePasswordValue = "SavePassword";

        /// <summary>
        /// The stored text, or null when it was never written.
        /// </summary>
        public static string ReadGuiRegistry(string pName)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(GuiKey))
            {
                return key == null ? null : key.GetValue(pName) as string;
            }
        }

        public static bool WriteGuiRegistry(string pName, string pValue)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(GuiKey))
                {
                    key.SetValue(pName, pValue ?? string.Empty);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when the database utility is set to save its password (1).
        /// </summary>
        public bool ShowPasswordDialog()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KnownConstants.BaseKey))
            {
                return key != null && Convert.ToInt32(key.GetValue(SavePasswordValue, 0)) == 1;
            }
        }

        public void WriteToRegistry(int pSavePassword)
        {
            WriteToRegistry(Registry.CurrentUser, KnownConstants.BaseKey, SavePasswordValue, pSavePassword);
        }

        public void WriteToRegistry(RegistryKey pRoot, string pSubKey, string pName, object pValue)
        {
            using (RegistryKey key = pRoot.CreateSubKey(pSubKey))
            {
                key.SetValue(pName, pValue);
            }
        }
    }
}
