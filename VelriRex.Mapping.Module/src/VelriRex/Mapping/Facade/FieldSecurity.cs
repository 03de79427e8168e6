using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.Mapping.Facade
{
    /// <summary>
    /// Use this class to secure the control 
    /// </summary>
    public class FieldSecurity
    {
        /// <summary>
        /// return the security level value for the Field or other fields if not found
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public FieldSecurityLevel GetFieldSecurityLevelForKey(string key)
        {
            // An empty key, or a field the screen has no entry for, defaults to full edit access.
            if (string.IsNullOrEmpty(key))
                return FieldSecurityLevel.FullAccess;
            // Levels are loaded once per instance from the screen key (or "GLOBAL") and cached; a
            // later ScreenKey change does not reload them.
            if (_securityLevels == null)
            {
                _securityLevels = ClientData.GetFieldSecurityLevelForScreen(GetScreenKeyForLookup());
            }
            if (_securityLevels != null && _securityLevels.ContainsKey(key))
                return _securityLevels[key];
            else
                return FieldSecurityLevel.FullAccess;
        }

        /// <summary>
        /// Apply Security for the given control
        /// </summary>
        public void ApplySecurity()
        {
            // With no privileges defined nothing is touched, so controls keep their XAML state.
            if (ClientData.GetPrivilegeCount() > 0)
            {
                //THIS SHOULD BE CALLED ONLY IF PRIV-COUNT IS GREATER THAN ZERO
                FieldSecurityLevel parentFieldLevel = this.GetFieldSecurityLevelForKey(screenKey);
                foreach (DictionaryEntry pair in securityKeys)
                {
                    string key = (string)pair.Value;
                    Control ctrl = (Control)pair.Key;
                    // The screen-level default is applied first, then the field's own level can
                    // only narrow it further to view or hide.
                    ApplyDefaultSecurity(ctrl, GetScreenChildDefaultPrivLevel((int)parentFieldLevel));
                    FieldSecurityLevel childFieldLevel = GetFieldSecurityLevelForKey(key);
                    // An EDIT field level leaves the default from the screen in place, so a
                    // view-only screen keeps the control disabled.
                    switch (childFieldLevel)
                    {
                        case FieldSecurityLevel.ReadOnly:
                            ctrl.IsEnabled = false;
                            break;
                        case FieldSecurityLevel.Hidden:
                            ctrl.IsEnabled = false;
                            ctrl.Visibility = Visibility.Collapsed;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Apply Default Field Security Level 
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="screenChildPrivLevel"></param>
        public void ApplyDefaultSecurity(Control ctrl, FieldSecurityLevel screenChildPrivLevel)
        {
            // HIDE is not handled here; hiding comes only from the field's own level.
            switch (screenChildPrivLevel)
            {
                case FieldSecurityLevel.FullAccess:
                    ctrl.IsEnabled = true;
                    ctrl.Visibility = Visibility.Visible;
                    break;
                case FieldSecurityLevel.ReadOnly:
                    ctrl.IsEnabled = false;
                    break;
            }
        }

        /// <summary>
        /// Returns the default child privilege level according to the screen level privilege.
        /// </summary>
        public FieldSecurityLevel GetScreenChildDefaultPrivLevel(int screenPrivLevel)
        {
            // A read-only screen makes its children read-only; every other value allows edit.
            switch (screenPrivLevel)
            {
                //Set child privilege level to view, if their parent (the screen)
                //privilege level is view privilege.
                case (int)FieldSecurityLevel.ReadOnly:
                    return FieldSecurityLevel.ReadOnly;
                default:
                    return FieldSecurityLevel.FullAccess;
            }
        }

        /// <summary>
        /// Unique Control Name/key for securing
        /// </summary>
        public string ScreenKey
        {
            get { return screenKey; }
            set { screenKey = value; }
        }

        private string screenKey = "";

        private Dictionary<string, FieldSecurityLevel> _securityLevels;

        
        /// <summary>
        /// Hash Table Store the Unique Control Key and WPF Control
        /// </summary>
        Hashtable securityKeys = new Hashtable();


        /// <summary>
        /// Returns Screen Name For Security Level Look Up
        /// </summary>
        /// <returns></returns>
        private string GetScreenKeyForLookup()
        {
            string screenKeyForLookup = screenKey;
            if (string.IsNullOrEmpty(screenKeyForLookup))
                screenKeyForLookup = "GLOBAL";
            return screenKeyForLookup;
        }


        /// <summary>
        /// set control security key for the control 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public void SetSecurityKey(Control control, string value)
        {
            if (value == null)
                value = string.Empty;

            // An empty or null key removes the control from securing, so it keeps its current
            // state on ApplySecurity.
            if (value.Length == 0)
                securityKeys.Remove(control);
            else
                securityKeys[control] = value;
        }
    }
}
