/*
 * Turns security rows fetched for a screen name into enabled, disabled or hidden states for
 * Infragistics toolbar tools, WinForms tool strip buttons and custom button descriptors. Each
 * Apply method fetches the rows with ClientData.GetSecurityLevel, shows any returned error text in
 * a message box and stops, then matches each row's trimmed ObjectLabel to a control key.
 * GetMenuItemDisplayState converts a row's numeric SecurityLevel to a MenuItemDisplayState, and
 * SetState or SetButtonState writes that into Visible and Enabled. A row whose ScreenObjectID is 0
 * also drives the screen's standard buttons and badge tools through the editor-state methods. All
 * members are static and keep no state between calls.
 */
using System;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;
using System.Data;
using VelriRex.Plugin.Interface;
using System.Windows.Forms;

namespace VelriRex.Plugin.Common
{
    public class ToolbarHelper
    {
        /// <summary>
        /// Applies each row's own SecurityLevel to the tool whose key equals the row's trimmed
        /// ObjectLabel, and skips labels with no matching tool. A null screen name returns before
        /// any lookup, and when the fetch yields no data nothing changes.
        /// </summary>
        public static void ApplyToolbarPrivilege(UltraToolbarsManager toolbarsManager, string securityScreenName)
        {
            if (securityScreenName == null) return;
            string errorMessage = string.Empty;
            DataSet secLevelDs = ClientData.GetSecurityLevel(securityScreenName, ref errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(errorMessage);
                return;
            }
            if (MiscUtils.GotData(secLevelDs))
            {
                foreach (DataRow dr in secLevelDs.Tables[0].Rows)
                {
                    string objectLabel = MiscUtils.CheckNull("ObjectLabel", dr).Trim();
                    int securityLevel = MiscUtils.CheckIntNull("SecurityLevel", dr);

                    ToolBase tool = null;
                    if (toolbarsManager.Tools.Exists(objectLabel))
                    {
                        tool = toolbarsManager.Tools[objectLabel];
                    }

                    // For levels 5, 6 and 7, GetMenuItemDisplayState returns privilege states that
                    // SetState ignores, so a tool matched by such a row keeps its current Visible
                    // and Enabled values.
                    if (tool != null)
                    {
                        // A DownloadButton that is already disabled keeps that state whatever the
                        // row says: visible and disabled stays disabled, and hidden and disabled
                        // stays hidden. Only an enabled DownloadButton takes its state from the
                        // row's level.
                        if (tool.Key == "DownloadButton" && !tool.SharedProps.Enabled && tool.SharedProps.Visible)
                        {
                            SetState(tool, MenuItemDisplayState.Disabled);
                        }
                        else if (tool.Key == "DownloadButton" && !tool.SharedProps.Enabled && !tool.SharedProps.Visible)
                        {
                            SetState(tool, MenuItemDisplayState.Hidden);
                        }
                        else { SetState(tool, GetMenuItemDisplayState(securityLevel)); }
                    }

                    // A ScreenObjectID of 0 marks the screen-wide row, whose level sets btnNew,
                    // btnDelete and the badge tools. The loop continues after it, so if several
                    // such rows exist each is applied in turn and the last one decides. The column
                    // must hold numeric text, since Convert.ToInt32 throws FormatException on
                    // anything else.
                    if (Convert.ToInt32(MiscUtils.CheckNull("ScreenObjectID", dr)) == 0)
                    {
                        SetEditorState(toolbarsManager, GetMenuItemDisplayState(securityLevel));
                    }
                }
            }
        }

        /// <summary>
        /// Works like the two-argument overload, but every matched tool and the screen-wide step
        /// use the securityLevel argument. The rows supply only which labels to touch and where the
        /// screen-wide row is. Example: with securityLevel 1, every tool named in the rows becomes
        /// visible and disabled, except that a hidden, disabled DownloadButton stays hidden.
        /// </summary>
        public static void ApplyToolbarPrivilege(UltraToolbarsManager toolbarsManager, string securityScreenName, int securityLevel)
        {
            if (securityScreenName == null) return;
            string errorMessage = string.Empty;
            DataSet secLevelDs = ClientData.GetSecurityLevel(securityScreenName, ref errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(errorMessage);
                return;
            }
            if (MiscUtils.GotData(secLevelDs))
            {
                foreach (DataRow dr in secLevelDs.Tables[0].Rows)
                {
                    string objectLabel = MiscUtils.CheckNull("ObjectLabel", dr).Trim();

                    ToolBase tool = null;
                    if (toolbarsManager.Tools.Exists(objectLabel))
                    {
                        tool = toolbarsManager.Tools[objectLabel];
                    }

                    if (tool != null)
                    {
                        if (tool.Key == "DownloadButton" && !tool.SharedProps.Enabled && tool.SharedProps.Visible)
                        {
                            SetState(tool, MenuItemDisplayState.Disabled);
                        }
                        else if (tool.Key == "DownloadButton" && !tool.SharedProps.Enabled && !tool.SharedProps.Visible)
                        {
                            SetState(tool, MenuItemDisplayState.Hidden);
                        }
                        else { SetState(tool, GetMenuItemDisplayState(securityLevel)); }
                    }

                    // This overload stops the loop at the first screen-wide row, so rows after it
                    // are not applied to their tools and any later row with ScreenObjectID 0 is
                    // not reached.
                    if (Convert.ToInt32(MiscUtils.CheckNull("ScreenObjectID", dr)) == 0)
                    {
                        SetSubPrivLevelEditorState(toolbarsManager, GetMenuItemDisplayState(securityLevel));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets btnNew, btnDelete and the badge tools for a screen-wide state, and returns at once
        /// on a null manager. It differs from SetEditorState only in the Disabled, Hidden and
        /// ViewOnly case, which here disables btnDelete but leaves btnNew as it is.
        /// </summary>
        public static void SetSubPrivLevelEditorState(UltraToolbarsManager toolbarsManager, MenuItemDisplayState menuItemDisplayState)
        {
            if (toolbarsManager == null) return;
            switch (menuItemDisplayState)
            {
                case MenuItemDisplayState.SavePrivilege:
                    {
                        // btnNew is only re-enabled, never newly enabled: it must already be
                        // enabled and AcceptButton must be disabled, and SetState then also makes
                        // it visible. AcceptButton and btnDelete are indexed without their own
                        // checks, so a toolbar that has btnNew is assumed to define both.
                        if (toolbarsManager.Tools.Exists("btnNew"))
                        {
                            if (!toolbarsManager.Tools["AcceptButton"].SharedProps.Enabled && toolbarsManager.Tools["btnNew"].SharedProps.Enabled)
                            {
                                SetState(toolbarsManager.Tools["btnNew"], MenuItemDisplayState.Enabled);
                            }
                            SetState(toolbarsManager.Tools["btnDelete"], MenuItemDisplayState.Disabled);
                        }
                        SetToolbarDisplayStateForCreateEditOnly(toolbarsManager);
                        break;
                    }
                case MenuItemDisplayState.AssignApbPrivilege:
                    {
                        // AssignApbPrivilege disables btnNew, btnDelete and both badge tools,
                        // leaving no create or delete action on the toolbar.
                        if (toolbarsManager.Tools.Exists("btnNew"))
                        {
                            SetState(toolbarsManager.Tools["btnNew"], MenuItemDisplayState.Disabled);
                            SetState(toolbarsManager.Tools["btnDelete"], MenuItemDisplayState.Disabled);
                        }
                        SetDisableToBadgeControls(toolbarsManager);
                        break;
                    }
                case MenuItemDisplayState.EditDeletePrivilege:
                    {
                        if (toolbarsManager.Tools.Exists("btnNew"))
                        {
                            if (!toolbarsManager.Tools["AcceptButton"].SharedProps.Enabled && toolbarsManager.Tools["btnNew"].SharedProps.Enabled)
                            {
                                SetState(toolbarsManager.Tools["btnNew"], MenuItemDisplayState.Enabled);
                            }
                            SetState(toolbarsManager.Tools["btnDelete"], MenuItemDisplayState.Disabled);
                        }
                        SetToolbarDisplayStateForCreateEditOnly(toolbarsManager);
                        break;
                    }
                // For these three states only btnDelete is disabled here, btnNew keeps its prior
                // state, and both badge tools are disabled.
                case MenuItemDisplayState.Disabled:
                case MenuItemDisplayState.Hidden:
                case MenuItemDisplayState.ViewOnly:
                    {
                        if (toolbarsManager.Tools.Exists("btnDelete"))
                        {
                            SetState(toolbarsManager.Tools["btnDelete"], MenuItemDisplayState.Disabled);
                        }
                        SetDisableToBadgeControls(toolbarsManager);
                        break;
                    }
                default:
                    {
                        // Full access re-enables btnNew only when it is already visible and
                        // enabled and AcceptButton is disabled. btnDelete is left untouched, and
                        // New Badge follows the Find tool. This branch receives Enabled and any
                        // state not listed above.
                        if (toolbarsManager.Tools.Exists("btnNew") && !toolbarsManager.Tools["AcceptButton"].SharedProps.Enabled && toolbarsManager.Tools["btnNew"].SharedProps.Visible && toolbarsManager.Tools["btnNew"].SharedProps.Enabled)
                        {
                            SetState(toolbarsManager.Tools["btnNew"], MenuItemDisplayState.Enabled);
                        }
                        SetToolbarDisplayStateForFullAccess(toolbarsManager);
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets btnNew, btnDelete and the badge tools for a screen-wide state, and is called by the
        /// two-argument ApplyToolbarPrivilege. SavePrivilege and EditDeletePrivilege take the same
        /// path. Hidden is not listed, so a screen-wide row with level 2 falls to the default
        /// branch and is treated like full access.
        /// </summary>
        public static void SetEditorState(UltraToolbarsManager toolbarsManager, MenuItemDisplayState menuItemDisplayState)
        {
            if (toolbarsManager == null) return;
            switch (menuItemDisplayState)
            {
                case MenuItemDisplayState.SavePrivilege:
                    {
                        if (toolbarsManager.Tools.Exists("btnNew"))
                        {
                            if (!toolbarsManager.Tools["AcceptButton"].SharedProps.Enabled && toolbarsManager.Tools["btnNew"].SharedProps.Enabled)
                            {
                                SetState(toolbarsManager.Tools["btnNew"], MenuItemDisplayState.Enabled);
                            }
                            SetState(toolbarsManager.Tools["btnDelete"], MenuItemDisplayState.Disabled);
                        }
                        SetToolbarDisplayStateForCreateEditOnly(toolbarsManager);
                        break;
                    }
                case MenuItemDisplayState.AssignApbPrivilege:
                    {
                        if (toolbarsManager.Tools.Exists("btnNew"))
                        {
                            SetState(toolbarsManager.Tools["btnNew"], MenuItemDisplayState.Disabled);
                            SetState(toolbarsManager.Tools["btnDelete"], MenuItemDisplayState.Disabled);
                        }
                        SetDisableToBadgeControls(toolbarsManager);
                        break;
                    }
                case MenuItemDisplayState.EditDeletePrivilege:
                    {
                        if (toolbarsManager.Tools.Exists("btnNew"))
                        {
                            if (!toolbarsManager.Tools["AcceptButton"].SharedProps.Enabled && toolbarsManager.Tools["btnNew"].SharedProps.Enabled)
                            {
                                SetState(toolbarsManager.Tools["btnNew"], MenuItemDisplayState.Enabled);
                            }
                            SetState(toolbarsManager.Tools["btnDelete"], MenuItemDisplayState.Disabled);
                        }
                        SetToolbarDisplayStateForCreateEditOnly(toolbarsManager);
                        break;
                    }
                // Disabled and ViewOnly (levels 8, 1 and 4) disable btnNew, btnDelete and both
                // badge tools.
                case MenuItemDisplayState.Disabled:
                case MenuItemDisplayState.ViewOnly:
                    {
                        if (toolbarsManager.Tools.Exists("btnNew"))
                        {
                            SetState(toolbarsManager.Tools["btnNew"], MenuItemDisplayState.Disabled);
                            SetState(toolbarsManager.Tools["btnDelete"], MenuItemDisplayState.Disabled);
                        }                       
                        SetDisableToBadgeControls(toolbarsManager);
                        break;
                    }
                default:
                    {
                        if (toolbarsManager.Tools.Exists("btnNew") && !toolbarsManager.Tools["AcceptButton"].SharedProps.Enabled && toolbarsManager.Tools["btnNew"].SharedProps.Visible && toolbarsManager.Tools["btnNew"].SharedProps.Enabled)
                        {
                            SetState(toolbarsManager.Tools["btnNew"], MenuItemDisplayState.Enabled);
                        }
                        SetToolbarDisplayStateForFullAccess(toolbarsManager);
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets ButtonState on each descriptor whose ButtonKey equals a row's trimmed ObjectLabel,
        /// using ordinal, case-sensitive comparison. Descriptors with no matching row keep their
        /// state, and when several descriptors share a key only the first one gets the row's level.
        /// </summary>
        public static void ApplyCustomButtonPrivilege(CustomButtonInfo[] customButtons, string securityScreenName)
        {
            if (securityScreenName == null) return;
            string errorMessage = string.Empty;            
            DataSet secLevelDs = ClientData.GetSecurityLevel(securityScreenName, ref errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(errorMessage);
                return;
            }
            if (MiscUtils.GotData(secLevelDs))
            {               
                foreach (DataRow dr in secLevelDs.Tables[0].Rows)
                {                   
                    string buttonKey = MiscUtils.CheckNull("ObjectLabel", dr).Trim();
                    CustomButtonInfo customButton =
                        customButtons.Where(wh => wh.ButtonKey.Equals(buttonKey)).FirstOrDefault();

                    if (customButton != null)
                    {
                        int securityLevel = MiscUtils.CheckIntNull("SecurityLevel", dr);
                        customButton.ButtonState = GetMenuItemDisplayState(securityLevel);
                    }
                }
            }
            else
            {
                // When the fetch returns no data, every descriptor is set to Enabled, so a screen
                // without security rows leaves its custom buttons usable.
                foreach (CustomButtonInfo button in customButtons)
                    button.ButtonState = MenuItemDisplayState.Enabled;
            }
        }

        /// <summary>
        /// Writes a display state into a tool's shared Visible and Enabled properties. Enabled
        /// shows and enables the tool, Disabled and ViewOnly show it but disable it, and Hidden
        /// hides and disables it. The privilege states fall to the default branch and change
        /// nothing, and a null tool returns at once.
        /// </summary>
        public static void SetState(ToolBase tool, MenuItemDisplayState menuItemDisplayState)
        {
            if (tool == null) return;
            switch (menuItemDisplayState)
            {
                case MenuItemDisplayState.Enabled:
                    tool.SharedProps.Visible = true;
                    tool.SharedProps.Enabled = true;
                    break;
                case MenuItemDisplayState.Disabled:
                case MenuItemDisplayState.ViewOnly:
                    tool.SharedProps.Visible = true;
                    tool.SharedProps.Enabled = false;
                    break;
                case MenuItemDisplayState.Hidden:
                    tool.SharedProps.Visible = false;
                    tool.SharedProps.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps a stored security level to a display state. Levels 0 and 3 give Enabled, 1 and 4
        /// give ViewOnly, 2 gives Hidden, 5 to 7 give the three privilege states, and 8 gives
        /// Disabled.
        /// </summary>
        public static MenuItemDisplayState GetMenuItemDisplayState(int securityLevel)
        {
            MenuItemDisplayState menuItemDisplayState;
            switch (securityLevel)
            {
                case 0:
                case 3:
                    menuItemDisplayState = MenuItemDisplayState.Enabled;
                    break;
                case 1:
                case 4:
                    menuItemDisplayState = MenuItemDisplayState.ViewOnly;
                    break;
                case 2:
                    menuItemDisplayState = MenuItemDisplayState.Hidden;
                    break;
                case 5:
                    menuItemDisplayState = MenuItemDisplayState.SavePrivilege;
                    break;
                case 6:
                    menuItemDisplayState = MenuItemDisplayState.AssignApbPrivilege;
                    break;
                case 7:
                    menuItemDisplayState = MenuItemDisplayState.EditDeletePrivilege;
                    break;
                case 8:
                    menuItemDisplayState = MenuItemDisplayState.Disabled;
                    break;
                // Any other level, such as the -1 that GetCustomButtonSecurity returns when it
                // finds nothing, also yields Enabled.
                default:
                    menuItemDisplayState = MenuItemDisplayState.Enabled;
                    break;
            }
            return menuItemDisplayState;
        }

        /// <summary>
        /// Returns the SecurityLevel of the first row whose ObjectLabel equals objectlabel. It
        /// returns -1 when the fetch reports an error, returns no data or has no matching row.
        /// Unlike the Apply methods, it does not return early on a null screen name.
        /// </summary>
        public static int GetCustomButtonSecurity(string objectlabel,string securityscreenname)
        {
            int iSecurityRight=-1;
            string errorMessage = string.Empty;
            DataSet secLevelDs = ClientData.GetSecurityLevel(securityscreenname, ref errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                // After the message box the method falls through to return -1, because the data
                // branch sits in the else.
                MessageBox.Show(errorMessage);
                
            }
            else
            if (MiscUtils.GotData(secLevelDs))
            {
                // The label is placed inside a DataTable.Select filter with each single quote
                // doubled, and null becomes an empty string. Example: Rep'ort becomes ObjectLabel
                // = 'Rep''ort'.
                string expression = "ObjectLabel = '" + (objectlabel ?? string.Empty).Replace("'", "''") + "'";
                DataRow[] foundRows = secLevelDs.Tables[0].Select(expression);
                if (foundRows != null && foundRows.Length > 0)
                {
                    return iSecurityRight = MiscUtils.CheckIntNull("SecurityLevel", foundRows[0]);
                }
            }
            return iSecurityRight;        
        }

        /// <summary>
        /// Disables New Badge and Delete Badge when New Badge exists. Delete Badge is indexed
        /// without its own check, so the two tools are assumed to be present together.
        /// </summary>
        private static void SetDisableToBadgeControls(UltraToolbarsManager toolbarsManager)
        {
            if (toolbarsManager.Tools.Exists("New Badge"))
            {
                SetState(toolbarsManager.Tools["New Badge"], MenuItemDisplayState.Disabled);
                SetState(toolbarsManager.Tools["Delete Badge"], MenuItemDisplayState.Disabled);               
            }
        }

        /// <summary>
        /// Display New and Delete controls
        /// </summary>
        /// <param name="toolbarsManager"></param>
        private static void SetToolbarDisplayStateForCreateEditOnly(UltraToolbarsManager toolbarsManager)
        {
            // New Badge is enabled only while the Find tool is enabled, and in that case Delete
            // Badge is disabled. When Find is disabled, both badge tools keep their current
            // states.
            if (toolbarsManager.Tools.Exists("New Badge") && toolbarsManager.Tools["Find"].SharedProps.Enabled)
            {
                SetState(toolbarsManager.Tools["New Badge"], MenuItemDisplayState.Enabled);
                SetState(toolbarsManager.Tools["Delete Badge"], MenuItemDisplayState.Disabled);            
            }
        }

        /// <summary>
        /// Display New control
        /// </summary>
        /// <param name="toolbarsManager"></param>
        private static void SetToolbarDisplayStateForFullAccess(UltraToolbarsManager toolbarsManager)
        {
            // New Badge mirrors the Find tool's Enabled value, and Delete Badge is not touched.
            if (toolbarsManager.Tools.Exists("New Badge"))
            {                
                if (toolbarsManager.Tools["Find"].SharedProps.Enabled)
                {
                    SetState(toolbarsManager.Tools["New Badge"], MenuItemDisplayState.Enabled);
                }
                else if (!toolbarsManager.Tools["Find"].SharedProps.Enabled)
                {
                    SetState(toolbarsManager.Tools["New Badge"], MenuItemDisplayState.Disabled);                    
                }
            }
        }

        #region ToolStrip Related Methods
        /// <summary>
        /// Tool strip counterpart of the two-argument ApplyToolbarPrivilege, with no DownloadButton
        /// case. Each row's level goes to the top-level button keyed by its ObjectLabel, and each
        /// row with ScreenObjectID 0 sets btnNew, btnDelete and btnEdit.
        /// </summary>
        public static void ApplyToolStripPrivilege(ToolStrip toolstrip, string securityScreenName)
        {
            if (securityScreenName == null) return;
            string errorMessage = string.Empty;
            DataSet secLevelDs = ClientData.GetSecurityLevel(securityScreenName, ref errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(errorMessage);
                return;
            }
            if (MiscUtils.GotData(secLevelDs))
            {
                foreach (DataRow dr in secLevelDs.Tables[0].Rows)
                {
                    string objectLabel = MiscUtils.CheckNull("ObjectLabel", dr).Trim();
                    int securityLevel = MiscUtils.CheckIntNull("SecurityLevel", dr);

                    ToolStripButton tool = null;
                    // Find also searches nested items, but the Items indexer looks only at
                    // top-level items, so a key found only in a dropdown yields null and that
                    // row's button step is skipped. The cast throws InvalidCastException if the
                    // top-level item is not a ToolStripButton.
                    if (toolstrip.Items.Find(objectLabel, true).Count() > 0)
                    {
                        tool = (ToolStripButton)toolstrip.Items[objectLabel];
                    }

                    if (tool != null)
                    {
                        SetButtonState(tool, GetMenuItemDisplayState(securityLevel));
                    }

                    if (Convert.ToInt32(MiscUtils.CheckNull("ScreenObjectID", dr)) == 0)
                    {
                        SetToolStripButtonState(toolstrip, GetMenuItemDisplayState(securityLevel));
                    }
                }
            }
        }

        /// <summary>
        /// Resets btnNew, btnDelete and btnEdit to disabled first and then enables them by state,
        /// so the result depends only on the state passed and not on earlier calls. Example:
        /// EditDeletePrivilege (level 7) ends with btnNew and btnEdit enabled and btnDelete
        /// disabled.
        /// </summary>
        public static void SetToolStripButtonState(ToolStrip toolstrip, MenuItemDisplayState menuItemDisplayState)
        {
            if (toolstrip == null) return;
            // The Items indexer returns null for a missing key and SetButtonState ignores null, so
            // a strip that has btnNew but lacks btnEdit or btnDelete still goes through.
            if (toolstrip.Items.Find("btnNew", true).Count() > 0)
            {
                SetButtonState((ToolStripButton)toolstrip.Items["btnNew"], MenuItemDisplayState.Disabled);
                SetButtonState((ToolStripButton)toolstrip.Items["btnDelete"], MenuItemDisplayState.Disabled);
                SetButtonState((ToolStripButton)toolstrip.Items["btnEdit"], MenuItemDisplayState.Disabled);

                // SavePrivilege enables btnNew, AssignApbPrivilege enables btnEdit, and Disabled
                // and ViewOnly leave all three buttons disabled.
                switch (menuItemDisplayState)
                {
                    case MenuItemDisplayState.Disabled:
                    case MenuItemDisplayState.ViewOnly:
                        {
                            break;
                        }
                    case MenuItemDisplayState.SavePrivilege:
                        {
                            SetButtonState((ToolStripButton)toolstrip.Items["btnNew"], MenuItemDisplayState.Enabled);
                            break;
                        }
                    case MenuItemDisplayState.AssignApbPrivilege:
                        {
                            SetButtonState((ToolStripButton)toolstrip.Items["btnEdit"], MenuItemDisplayState.Enabled);
                            break;
                        }
                    case MenuItemDisplayState.EditDeletePrivilege:
                        {
                            SetButtonState((ToolStripButton)toolstrip.Items["btnNew"], MenuItemDisplayState.Enabled);
                            SetButtonState((ToolStripButton)toolstrip.Items["btnEdit"], MenuItemDisplayState.Enabled);
                            break;
                        }
                    // The default branch covers Enabled and also Hidden, so a screen-wide level of
                    // 2 enables all three buttons here rather than hiding them.
                    default:
                        {
                            SetButtonState((ToolStripButton)toolstrip.Items["btnNew"], MenuItemDisplayState.Enabled);
                            SetButtonState((ToolStripButton)toolstrip.Items["btnDelete"], MenuItemDisplayState.Enabled);
                            SetButtonState((ToolStripButton)toolstrip.Items["btnEdit"], MenuItemDisplayState.Enabled);
                            break;
                        }
                } 
            }           
        }


        /// <summary>
        /// Uses the same mapping as SetState, applied directly to a ToolStripButton's Visible and
        /// Enabled properties. Privilege states change nothing, and a null button returns at once.
        /// </summary>
        public static void SetButtonState(ToolStripButton toolButton, MenuItemDisplayState menuItemDisplayState)
        {
            if (toolButton == null) return;
            switch (menuItemDisplayState)
            {
                case MenuItemDisplayState.Enabled:
                    toolButton.Visible = true; 
                    toolButton.Enabled = true;
                    break;
                case MenuItemDisplayState.Disabled:
                case MenuItemDisplayState.ViewOnly:
                    toolButton.Visible = true;
                    toolButton.Enabled = false;
                    break;
                case MenuItemDisplayState.Hidden:
                    toolButton.Visible = false;
                    toolButton.Enabled = false;
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
