/*
 * Turns a screen's security setting for one object into a toolbar display state.
 * GetCustomButtonSecurity fetches the screen's security rows, finds the first row whose
 * ObjectLabel matches, and returns its SecurityLevel, or -1 when there is an error, no data or no
 * match. GetMenuItemDisplayState maps such an integer to a MenuItemDisplayState.
 */
using System;
using System.Linq;

using VelriRex.BL.ClientDataHandler;

namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// Helper for toolbar.
    /// </summary>
    public class ToolbarHelper
    {
        public enum MenuItemDisplayState { Enabled, Disabled, Hidden, ReadOnly, CreateOnly, EditOnly, CreateEditOnly, none };

        /// <summary>
        /// Retrieves the customer's security setting for a custom object.
        /// </summary>
        public static int GetCustomButtonSecurity(string objectlabel, string securityscreenname)
        {
            // 0 - view and edit
            // 1 - read only
            // 2 - hide
            // 3 - create
            // 4 - create read only
            int buttonSecurity = -1;
            string strError = string.Empty;
            // strError is filled through ref, and any non-empty text counts as failure, so the
            // method returns -1.
            System.Data.DataSet customButtonDS = ClientData.GetSecurityLevel(securityscreenname, ref strError);
            if (String.IsNullOrEmpty(strError))
            {
                if (Telratix.Common.MiscUtils.GotData(customButtonDS))
                {
                    // Doubling single quotes keeps the label one literal in the DataTable Select
                    // filter, so A'B becomes A''B; a null label becomes empty and matches only
                    // rows with an empty label.
                    string escapedLabel = (objectlabel ?? string.Empty).Replace("'", "''");
                    System.Data.DataRow[] customButtonrows = customButtonDS.Tables[0].Select("ObjectLabel = '" + escapedLabel + "'");

                    if (null != customButtonrows && customButtonrows.Length > 0)
                    {
                        // When several rows match, only the first one's level is used.
                        buttonSecurity = Telratix.Common.MiscUtils.CheckIntNull("SecurityLevel", customButtonrows[0]);
                    }
                }
            }
            return buttonSecurity;
        }

        /// <summary>
        /// Determines how the menu item should be displayed.
        /// </summary>
        public static MenuItemDisplayState GetMenuItemDisplayState(int securityLevel)
        {
            // Several codes share a state: 0 and 3 both give Enabled, and 1 and 4 both give
            // ReadOnly.
            switch (securityLevel)
            {
                case (0):
                    return MenuItemDisplayState.Enabled;
                case (3):
                    return MenuItemDisplayState.Enabled;
                case (1):
                    return MenuItemDisplayState.ReadOnly;
                case (4):
                    return MenuItemDisplayState.ReadOnly;
                case (2):
                    return MenuItemDisplayState.Hidden;
                case (5):
                    return MenuItemDisplayState.CreateOnly;
                case (6):
                    return MenuItemDisplayState.EditOnly; // exists but only can edit data
                case (7):
                    return MenuItemDisplayState.CreateEditOnly;
                case (8):
                    return MenuItemDisplayState.Disabled; // greyed out
                // Any unlisted value, including the -1 lookup result, gives Enabled.
                default:
                    return MenuItemDisplayState.Enabled;
            }
        }
    }
}
