/*
 * Builds a user-defined submenu under the configuration popup of an Infragistics toolbar manager
 * and refills it from stored data each time the submenu activates. SetupCustomMenu must run first:
 * it keeps the manager, finds the submenu and hooks its activation event. On activation the
 * handler detaches click handlers from the old items, clears them, queries "GetCustomMenus" and
 * adds one button per row through AddButtonToolToMenu, storing the row's application path in the
 * tool's Tag. Clicking an item starts a process with that path. AddButtonToolToMenu reuses a tool
 * the manager already holds under the same name, or creates and registers a new one.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Telratix.Common;

using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

namespace VelriRex.SystemSettings
{
    public class CustomMenuClass
    {
        #region "Declaration"
        /// <summary>
        /// Stays null until SetupCustomMenu finds the submenu; the activation handler that reads it
        /// is attached only when it is non-null.
        /// </summary>
        private PopupMenuTool CustomMenu;
        private UltraToolbarsManager _mainMenu;
        #endregion
        #region "Property Procedures"
        private UltraToolbarsManager GetRootMenuManager
        {
            get
            {
                return _mainMenu;
            }
        }
        #endregion

        #region "Methods"
        /*****************************************************************
         * Function Name : SetupCustomMenu
         * Return Values : N/A
         * Description : This function setup custom menu
         *****************************************************************/
        public void SetupCustomMenu(UltraToolbarsManager mainMenu)
        {
            try
            {
                // Stored before the lookups so the activation handler's calls to
                // AddButtonToolToMenu receive this manager.
                _mainMenu = mainMenu;

                UltraToolbar oConfigurationMenuToolbar = mainMenu.Toolbars["MainMenu"];
                // The submenu is looked up only when the configuration popup has children; a
                // missing key or failed cast throws into the empty catch, leaving CustomMenu null
                // and no handler attached.
                if (((PopupMenuTool)((UltraToolbarBase)oConfigurationMenuToolbar).Tools["ConfigurationMenu"]).Tools.Count > 0)
                {
                    CustomMenu = (PopupMenuTool)((PopupMenuTool)((UltraToolbarBase)oConfigurationMenuToolbar).Tools["ConfigurationMenu"]).Tools["CustomMenu"];
                }
                if (CustomMenu != null)
                {
                    CustomMenu.AfterToolActivate += CustMenu_AfterToolActivate;
                }
            }
            catch
            {
                //Ignore Exception
            }
        }


        /*****************************************************************
         * Function Name : CustomMenuItem_ToolClick
         * Return Values : N/A
         * Description : This function open user defined menu items
         *****************************************************************/
        private void CustomMenuItem_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Tag holds the ApplicationPath string set when the item was built, so the click
            // starts that path.
            Process.Start(((ButtonTool)sender).SharedProps.Tag.ToString());
        }

        /*****************************************************************
         * Function Name : CustMenu_AfterToolActivate
         * Return Values : N/A
         * Description : This function rebuilds the custom menu items after the menu is activated.
         *****************************************************************/
        private void CustMenu_AfterToolActivate(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
        {
            int nShortcutNum = 1;
            ToolBase result = null;

            // Clearing the submenu does not remove tools from the manager, and AddButtonToolToMenu
            // reuses them by name and attaches the handler again. Without detaching first, each
            // rebuild would stack another handler and start the path once more per click.
            foreach (ToolBase t in CustomMenu.Tools)
            {
                t.ToolClick -= CustomMenuItem_ToolClick;
            }

            CustomMenu.Tools.Clear();
            // The list is re-queried on every activation, so changes to the stored menus show on
            // the next opening.
            DataSet dsSoftwarePath = ClientData.GetResultSet("GetCustomMenus");
            if (dsSoftwarePath != null && dsSoftwarePath.Tables.Count > 0 && dsSoftwarePath.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow dr in dsSoftwarePath.Tables[0].Rows)
                {
                    // The row's caObjectId becomes the tool key, so rows sharing an id map to one
                    // tool. Index trace: the first row passes 1 with an empty menu, clamped to 0;
                    // the second passes 2 with one item, clamped to 1, so items keep row order.
                    result = AddButtonToolToMenu(dr["caObjectId"].ToString(), string.Empty, CustomMenu.Tools, null, GetRootMenuManager, CustomMenuItem_ToolClick, nShortcutNum, "CustomMenuItems", string.Empty, -1);
                    if (result != null)
                    {
                        // Tag and caption are set after the call so that a reused tool also gets
                        // the current row's values.
                        result.SharedProps.Tag = dr["ApplicationPath"].ToString();
                        result.SharedProps.Caption = MiscUtils.CheckNull("DisplayName", dr);
                    }
                    nShortcutNum += 1;
                }
            }
        }

        protected static ToolBase AddButtonToolToMenu(string newToolName, string newToolCaptionKey, ToolsCollectionBase parentTools,
            ToolsCollectionBase altToolbarTools, UltraToolbarsManager mainMenu, ToolClickEventHandler clickHandler, int index, string smallImageKey, string largeImageKey, int toolbarIndex)
        {
            // Returns null without side effects when there is no manager or no target collection.
            if (mainMenu == null)
            {
                return null;
            }

            if (parentTools == null)
            {
                return null;
            }

            // The same tool instance is shared between the manager's root collection and every
            // collection it is placed in.
            ToolBase rslt = mainMenu.Tools.Exists(newToolName) ? mainMenu.Tools[newToolName] : null;

            Image imgSmall = ImageLoader.GetImage(smallImageKey);
            Image imgLarge = ImageLoader.GetImage(largeImageKey);

            if (rslt != null)
            {
                SetupIcon(rslt, imgSmall, imgLarge);

                if (clickHandler != null)
                {
                    rslt.ToolClick += clickHandler;
                }

                // A negative index appends, and an index past the end is clamped; for example,
                // index 5 with two items inserts at 2.
                index = Math.Min(index, parentTools.Count);

                if (parentTools.Exists(newToolName) == false)
                {
                    if (index < 0)
                    {
                        parentTools.Add(rslt);
                    }
                    else
                    {
                        parentTools.Insert(index, rslt);
                    }
                }

                if (altToolbarTools != null)
                {
                    if (altToolbarTools.Exists(newToolName) == false)
                    {
                        toolbarIndex = Math.Min(toolbarIndex, altToolbarTools.Count);

                        if (toolbarIndex < 0)
                        {
                            altToolbarTools.Add(rslt);
                        }
                        else
                        {
                            altToolbarTools.Insert(toolbarIndex, rslt);
                        }
                    }
                }

                return rslt;
            }

            ButtonTool newTool = new ButtonTool(newToolName);
            // Falls back to the key itself when no text is found; with an empty key the caption
            // stays empty for the caller to fill.
            newTool.SharedProps.Caption = LanguageLoader.GetText(newToolCaptionKey);

            if (string.IsNullOrEmpty(newTool.SharedProps.Caption))
            {
                newTool.SharedProps.Caption = newToolCaptionKey;
            }

            SetupIcon(newTool, imgSmall, imgLarge);

            if (clickHandler != null)
            {
                newTool.ToolClick += clickHandler;
            }

            // Registering in the manager's root collection lets later calls find and reuse this
            // tool by name.
            mainMenu.Tools.Add(newTool);

            index = Math.Min(index, parentTools.Count);

            if (parentTools.Exists(newToolName) == false)
            {
                if (index < 0)
                {
                    parentTools.Add(newTool);
                }
                else
                {
                    parentTools.Insert(index, newTool);
                }
            }

            if (altToolbarTools != null)
            {
                if (altToolbarTools.Exists(newToolName) == false)
                {
                    // Unlike the reuse branch, toolbarIndex is not used here and the new tool is
                    // always appended.
                    altToolbarTools.Add(newTool);
                }
            }

            return newTool;
        }

        private static void SetupIcon(ToolBase rslt, Image imgSmall, Image imgLarge)
        {
            if (imgSmall != null)
            {
                rslt.SharedProps.AppearancesSmall.Appearance.Image = imgSmall;
            }

            if (imgLarge != null)
            {
                rslt.SharedProps.AppearancesLarge.Appearance.Image = imgLarge;
            }

            // Shows text only when neither image loaded; if either image is present the tool shows
            // image and text.
            if ((imgLarge == null) && (imgSmall == null))
            {
                rslt.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
            }
            else
            {
                rslt.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
            }
        } 
        #endregion
    }
}
