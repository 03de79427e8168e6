/*
 * Builds a lockdown popup menu on an Infragistics toolbar and rebuilds its contents from server
 * data each time that menu is activated. SetupTLMMenu must run first: it creates the fixed popup
 * tree and stores the toolbar manager and the list of allowed plugin names that the rebuild reads.
 * The rebuild fills three sections (threat levels, APB areas, lockdown areas) with button tools
 * whose tags carry a level or area number. Clicking a button asks for confirmation, sends a
 * request through ClientData and then a coded message to the server through SubscriptionUtility.
 * The constructor subscribes to SubscriptionUtility data and Dispose removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Messaging;
using VelriRex.Plugin.Common;
using Infragistics.Win.UltraWinToolbars;
using Telratix.Common;

namespace VelriRex.SystemSettings
{
    /// <summary>
    /// Owns the lockdown menu tree for one toolbar manager; because the constructor attaches to the
    /// SubscriptionUtility singleton, each instance must be disposed to detach its handler.
    /// </summary>
    public class ThreatLevelManagementClass : IDisposable
    {
        /// <summary>
        /// Insert positions passed to AddPopupMenuToMenu, clamped to the parent's tool count, so 5
        /// on a toolbar holding 3 tools places the menu at the end.
        /// </summary>
        public const int LOCKDOWN_MENU_ORDER = 5;
        public const int LOCKOUT_MENU_ORDER = 0;
        public const int THREATLEVEL_MENU_ORDER = 1;
        public const int APBAREALOCKDOWN_MENU_ORDER = 2;
        public const int ACTIVATE_MENU_ORDER = 0;
        public const int DEACTIVATE_MENU_ORDER = 1;
        public const int APBACTIVATE_MENU_ORDER = 0;
        public const int APBDEACTIVATE_MENU_ORDER = 1;
        public const int LOCKDOWNACTIVATE_MENU_ORDER = 0;
        public const int LOCKDOWNDEACTIVATE_MENU_ORDER = 1;

        /// <summary>
        /// Popup menus assigned in SetupTLMMenu; they stay null until it runs, which is why the
        /// public handlers check for null.
        /// </summary>
        private PopupMenuTool APBAreaLockDown;
        private PopupMenuTool APBActivateMenu;
        private PopupMenuTool APBDeactivateMenu;
        private PopupMenuTool LockdownArea;
        private PopupMenuTool LockdownActivateMenu;
        private PopupMenuTool LockdownDeactivateMenu;
        private PopupMenuTool TLMControlMenu;
        /// <summary>
        /// Loaded only when the threat-level popup is created; used to swap a threat-level button
        /// between its activate and deactivate looks.
        /// </summary>
        private Image activateImg;
        private Image deActivateImg;
        /// <summary>
        /// Manager given to SetupTLMMenu; it owns every button created during a rebuild, through
        /// GetRootMenuManager.
        /// </summary>
        private UltraToolbarsManager _mainMenu;
        /// <summary>
        /// Plugin names that gate each section of the rebuild; set in SetupTLMMenu and required
        /// before the lockdown menu is first activated.
        /// </summary>
        private List<string> LstPlugins;

        /// <summary>
        /// Captions are resolved once, when the object is constructed, and used as prefixes such as
        /// "Activate: " plus the level's description.
        /// </summary>
        private string activateStr = LanguageLoader.GetText("String_Activate");
        private string deActivateStr = LanguageLoader.GetText("String_Deactivate");

        /// <summary>
        /// The subscription lets server alerts trigger APB area requests.
        /// </summary>
        public ThreatLevelManagementClass()
        {
            SubscriptionUtility.Instance.DataReceived += new EventHandler<DataReceivedEventArgs>(SubscriptionUtilityDataReceived);
        }

        /// <summary>
        /// Gets or creates a popup menu by name. If the manager already holds a tool with that
        /// name, that tool is returned as is when it is a PopupMenuTool and null otherwise, and it
        /// is not reinserted into parentTools. A new menu is registered with the manager, then
        /// inserted at index clamped to the parent count, or appended when index is negative. For
        /// example, index 5 with two parent tools inserts at position 2.
        /// </summary>
        protected static PopupMenuTool AddPopupMenuToMenu(string newToolName, string newToolCaptionKey, ToolsCollectionBase parentTools, UltraToolbarsManager mainMenu, int index)
        {
            if (mainMenu == null)
                return null;
            if (parentTools == null)
                return null;

            ToolBase existing = mainMenu.Tools.Exists(newToolName) ? mainMenu.Tools[newToolName] : null;
            if (existing != null)
            {
                // A same-named tool of another type yields null rather than being reused as a
                // menu.
                if (typeof(PopupMenuTool).IsAssignableFrom(existing.GetType()))
                    return (PopupMenuTool)existing;
                return null;
            }

            PopupMenuTool menu = new PopupMenuTool(newToolName);
            menu.SharedProps.Caption = LanguageLoader.GetText(newToolCaptionKey);
            mainMenu.Tools.Add(menu);
            index = Math.Min(index, parentTools.Count);
            // The Exists check stops the same name from being placed twice in one parent
            // collection.
            if (!parentTools.Exists(newToolName))
            {
                if (index < 0)
                    parentTools.Add(menu);
                else
                    parentTools.Insert(index, menu);
            }
            return menu;
        }

        private UltraToolbarsManager GetRootMenuManager
        {
            get { return _mainMenu; }
        }

        /// <summary>
        /// Creates the fixed tree: a lockdown root on the toolbar keyed "MainMenu", holding
        /// LockDownAreas, ThreatLevel_Control and APBArealockDown in that order, each with its own
        /// submenus. Returns early if the root cannot be created or reused.
        /// </summary>
        public void SetupTLMMenu(UltraToolbarsManager mainMenu, List<string> pLstPluginAllowed)
        {
            LstPlugins = pLstPluginAllowed;
            UltraToolbar mainToolbar = mainMenu.Toolbars["MainMenu"];
            _mainMenu = mainMenu;

            PopupMenuTool lockdownMenu = AddPopupMenuToMenu("LockdownControlMenu", "String_Lockdown", mainToolbar.Tools, mainMenu, LOCKDOWN_MENU_ORDER);
            if (lockdownMenu == null)
                return;

            // Menu contents are rebuilt every time the root opens, so they reflect current server
            // data.
            lockdownMenu.AfterToolActivate += new ToolEventHandler(LockdownMenuItem_ToolActivate);

            LockdownArea = AddPopupMenuToMenu("LockDownAreas", "String_LockDownAreas", lockdownMenu.Tools, mainMenu, LOCKOUT_MENU_ORDER);
            Image lockdownImg = ImageLoader.GetImage("Lockdown1");
            if (lockdownImg != null)
                LockdownArea.SharedProps.AppearancesSmall.Appearance.Image = lockdownImg;

            LockdownActivateMenu = AddPopupMenuToMenu("LockdownAreaControlActivate", "String_LockdownActivate", LockdownArea.Tools, mainMenu, LOCKDOWNACTIVATE_MENU_ORDER);
            Image degradeImg = ImageLoader.GetImage("Security_Degrade");
            if (degradeImg != null)
                LockdownActivateMenu.SharedProps.AppearancesSmall.Appearance.Image = degradeImg;

            LockdownDeactivateMenu = AddPopupMenuToMenu("LockdownAreaControlDeactivate", "String_LockdownDeactivate", LockdownArea.Tools, mainMenu, LOCKDOWNDEACTIVATE_MENU_ORDER);
            Image upgradeImg = ImageLoader.GetImage("Security_Upgrade");
            if (upgradeImg != null)
                LockdownDeactivateMenu.SharedProps.AppearancesSmall.Appearance.Image = upgradeImg;

            TLMControlMenu = AddPopupMenuToMenu("ThreatLevel_Control", "String_ThreatControl", lockdownMenu.Tools, mainMenu, THREATLEVEL_MENU_ORDER);
            if (TLMControlMenu != null)
            {
                // The threat-level and APB menus start hidden; the rebuild shows them only when
                // their plugin is allowed and data comes back.
                TLMControlMenu.SharedProps.Visible = false;
                activateImg = ImageLoader.GetImage("padlock");
                deActivateImg = ImageLoader.GetImage("key");
                if (activateImg != null)
                    TLMControlMenu.SharedProps.AppearancesSmall.Appearance.Image = activateImg;
            }

            APBAreaLockDown = AddPopupMenuToMenu("APBArealockDown", "String_ApbAreaLockDown", lockdownMenu.Tools, mainMenu, APBAREALOCKDOWN_MENU_ORDER);
            Image apbActivateImg = ImageLoader.GetImage("Home2bmp");
            Image apbDeactivateImg = ImageLoader.GetImage("Home3bmp");
            if (apbActivateImg != null)
                APBAreaLockDown.SharedProps.AppearancesSmall.Appearance.Image = apbActivateImg;
            APBAreaLockDown.SharedProps.Visible = false;

            APBActivateMenu = AddPopupMenuToMenu("APBAreaControlActivate", "String_ApbAreaLockActivate", APBAreaLockDown.Tools, mainMenu, APBACTIVATE_MENU_ORDER);
            if (apbActivateImg != null)
                APBActivateMenu.SharedProps.AppearancesSmall.Appearance.Image = apbActivateImg;

            APBDeactivateMenu = AddPopupMenuToMenu("APBAreaControlDeactivate", "String_ApbAreaLockDeactivate", APBAreaLockDown.Tools, mainMenu, APBDEACTIVATE_MENU_ORDER);
            if (apbDeactivateImg != null)
                APBDeactivateMenu.SharedProps.AppearancesSmall.Appearance.Image = apbDeactivateImg;
        }

        /// <summary>
        /// A temporary TopMost form serves as owner so the message box appears above other windows;
        /// the form is disposed once the box closes. The title is the product name followed by the
        /// localized title.
        /// </summary>
        private static DialogResult ShowPrompt(string text, string titleKey, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (Form owner = new Form { TopMost = true })
                return MessageBox.Show(owner, text,
                    Application.ProductName + " " + LanguageLoader.GetText(titleKey), buttons, icon);
        }

        /// <summary>
        /// The tag holds the area number set during the rebuild. On OK this requests lockdown of
        /// that area and sends coded message 61 with the area number as text; Cancel does nothing.
        /// </summary>
        private void LockdownActivate_ToolClick(object sender, ToolClickEventArgs e)
        {
            if (ShowPrompt(LanguageLoader.GetText("String_LockdownActivatePrompt"), "String_Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                int areaNo = (int)e.Tool.SharedProps.Tag;
                ClientData.RequestLockDown(true, areaNo, true);
                SendCodedMessage(areaNo, 61);
            }
        }

        /// <summary>
        /// Same flow as activation, but with both request flags false.
        /// </summary>
        private void LockdownDeactivate_ToolClick(object sender, ToolClickEventArgs e)
        {
            if (ShowPrompt(LanguageLoader.GetText("String_LockdownDeactivatePrompt"), "String_Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                int areaNo = (int)e.Tool.SharedProps.Tag;
                ClientData.RequestLockDown(false, areaNo, false);
                SendCodedMessage(areaNo, 61);
            }
        }

        /// <summary>
        /// The tag is a TagClass carrying level number, description and the direction of the next
        /// click. After confirmation it sends the request and coded message 60, then flips the
        /// button locally. Example: a tag of (3, "Red", activate) leads to
        /// RequestActivateThreatLevel(3) and message "3"; the button then shows the key icon,
        /// "Deactivate: Red" and a deactivate tag.
        /// </summary>
        private void ThreatLevel_ToolClick(object sender, ToolClickEventArgs e)
        {
            DialogResult result = DialogResult.Cancel;
            TagClass tag = (sender as ToolBase).SharedProps.Tag as TagClass;
            if (tag == null)
                return;

            int level = tag.TagNo;
            if (tag.IsActivate)
                result = ShowPrompt(LanguageLoader.GetText("String_ThreatActivatePrompt") + "  " + tag.TagDesc, "String_Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            else
                result = ShowPrompt(LanguageLoader.GetText("String_ThreatDeactivatePrompt") + "  " + tag.TagDesc, "String_Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

            // On Cancel neither the server nor the button changes.
            if (result != DialogResult.OK)
                return;

            if (tag.IsActivate)
            {
                ClientData.RequestActivateThreatLevel(level);
                SendCodedMessage(level, 60);
            }
            else
            {
                ClientData.RequestDeActivateThreatLevel(level);
                SendCodedMessage(level, 60);
            }

            ToolBase tool = sender as ToolBase;
            if (tool == null)
                return;

            // The flipped state holds until the next rebuild or HandleThreatLevelChange resets it
            // from server data.
            if (tag.IsActivate)
            {
                tool.SharedProps.AppearancesSmall.Appearance.Image = deActivateImg;
                tool.SharedProps.Caption = deActivateStr + ": " + tag.TagDesc;
                tag.IsActivate = false;
                return;
            }

            tool.SharedProps.AppearancesSmall.Appearance.Image = activateImg;
            tool.SharedProps.Caption = activateStr + ": " + tag.TagDesc;
            tag.IsActivate = true;
            // After a deactivation, every button in the threat-level menu is made visible again.
            foreach (ToolBase menuTool in TLMControlMenu.Tools)
                menuTool.SharedProps.Visible = true;
        }

        /// <summary>
        /// Wraps the number as text in a coded message with the given id. Callers use 60 for threat
        /// levels, 61 for lockdown areas and 62 for APB areas.
        /// </summary>
        private void SendCodedMessage(int key, int Id)
        {
            caCodedMessageData message = new caCodedMessageData();
            message.CodedMessageId = Id;
            message.CodedMessageStr = key.ToString();
            SubscriptionUtility.Instance.SendToServer(1234, "", message);
        }

        /// <summary>
        /// The prompt text depends on the area number: 246 and below use the
        /// String_AreaFAActivatePrompt text, and higher numbers use the lock text. For example,
        /// area 250 gets the lock prompt. On OK it requests APB lockdown and sends coded message
        /// 62.
        /// </summary>
        private void APBAreaActivate_ToolClick(object sender, ToolClickEventArgs e)
        {
            int areaNo = (int)e.Tool.SharedProps.Tag;
            DialogResult result;
            if (areaNo <= 246)
                result = ShowPrompt(LanguageLoader.GetText("String_AreaFAActivatePrompt") + " " + e.Tool.SharedProps.Caption, "String_Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            else
                result = ShowPrompt(LanguageLoader.GetText("String_AreaLockActivatePrompt") + " " + e.Tool.SharedProps.Caption, "String_Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

            if (result == DialogResult.OK)
            {
                ClientData.RequestAPBAreaLockDown(areaNo, true, true);
                SendCodedMessage(areaNo, 62);
            }
        }

        private void APBAreaDeactivate_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Areas 239 to 254 are first checked against getfirstinforschedlock. When the first
            // row has Schedlocked set, an information box is shown and no request is sent.
            int areaNo = (int)e.Tool.SharedProps.Tag;
            DialogResult result;
            if (areaNo >= 239 && areaNo <= 254)
            {
                QueryParamList parameters = new QueryParamList();
                parameters.AddParam("areano", DbType.Int32, areaNo);
                DataSet schedLock = ClientData.GetResultSet("getfirstinforschedlock", parameters);
                // GotData is checked before the first row is read.
                if (MiscUtils.GotData(schedLock) && MiscUtils.CheckBooleanNull("Schedlocked", schedLock.Tables[0].Rows[0]))
                {
                    ShowPrompt(LanguageLoader.GetText("String_AreaFADeactivateSchedPrompt") + " " + e.Tool.SharedProps.Caption, "String_Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // Uses the same 246 split as activation: area 240 that is not schedule-locked gets the
            // FA text, and area 250 gets the lock text.
            if (areaNo <= 246)
                result = ShowPrompt(LanguageLoader.GetText("String_AreaFADeactivatePrompt") + " " + e.Tool.SharedProps.Caption, "String_Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            else
                result = ShowPrompt(LanguageLoader.GetText("String_AreaLockDeactivatePrompt") + " " + e.Tool.SharedProps.Caption, "String_Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

            if (result == DialogResult.OK)
            {
                ClientData.RequestAPBAreaLockDown(areaNo, false, true);
                SendCodedMessage(areaNo, 62);
            }
        }

        /// <summary>
        /// Gets or creates a button by name. An existing tool has its icons applied again and the
        /// click handler added again, and it is placed into parentTools and altToolbarTools where
        /// absent. A new button gets a localized caption, is registered with the manager, then
        /// inserted at the clamped index. Every call in this class passes a null alt collection.
        /// </summary>
        protected static ToolBase AddButtonToolToMenu(string newToolName, string newToolCaptionKey, ToolsCollectionBase parentTools, ToolsCollectionBase altToolbarTools, UltraToolbarsManager mainMenu, ToolClickEventHandler clickHandler, int index, string smallImageKey, string largeImageKey, int toolbarIndex)
        {
            if (mainMenu == null)
                return null;
            if (parentTools == null)
                return null;

            ToolBase existing = mainMenu.Tools.Exists(newToolName) ? mainMenu.Tools[newToolName] : null;
            Image imgSmall = ImageLoader.GetImage(smallImageKey);
            Image imgLarge = ImageLoader.GetImage(largeImageKey);

            if (existing != null)
            {
                // The handler is added on every call. The rebuild removes handlers before
                // clearing, so repeated opens do not stack duplicate click handlers on a reused
                // tool.
                SetupIcon(existing, imgSmall, imgLarge);
                if (clickHandler != null)
                    existing.ToolClick += clickHandler;
                index = Math.Min(index, parentTools.Count);
                if (!parentTools.Exists(newToolName))
                {
                    if (index < 0)
                        parentTools.Add(existing);
                    else
                        parentTools.Insert(index, existing);
                }
                if (altToolbarTools != null && !altToolbarTools.Exists(newToolName))
                {
                    toolbarIndex = Math.Min(toolbarIndex, altToolbarTools.Count);
                    if (toolbarIndex < 0)
                        altToolbarTools.Add(existing);
                    else
                        altToolbarTools.Insert(toolbarIndex, existing);
                }
                return existing;
            }

            ButtonTool button = new ButtonTool(newToolName);
            button.SharedProps.Caption = LanguageLoader.GetText(newToolCaptionKey);
            // Falls back to the key itself when the lookup gives an empty caption. Callers here
            // pass "" for area buttons and overwrite the caption afterwards.
            if (string.IsNullOrEmpty(button.SharedProps.Caption))
                button.SharedProps.Caption = newToolCaptionKey;
            SetupIcon(button, imgSmall, imgLarge);
            if (clickHandler != null)
                button.ToolClick += clickHandler;
            mainMenu.Tools.Add(button);
            index = Math.Min(index, parentTools.Count);
            if (!parentTools.Exists(newToolName))
            {
                if (index < 0)
                    parentTools.Add(button);
                else
                    parentTools.Insert(index, button);
            }
            // New buttons are appended to the alt collection whatever toolbarIndex is; only
            // existing tools use toolbarIndex.
            if (altToolbarTools != null && !altToolbarTools.Exists(newToolName))
                altToolbarTools.Add(button);
            return button;
        }

        /// <summary>
        /// Applies only the images that are not null, so an image set earlier survives a null
        /// argument. With no image at all the tool shows text only; otherwise it shows image and
        /// text.
        /// </summary>
        private static void SetupIcon(ToolBase rslt, Image imgSmall, Image imgLarge)
        {
            if (imgSmall != null)
                rslt.SharedProps.AppearancesSmall.Appearance.Image = imgSmall;
            if (imgLarge != null)
                rslt.SharedProps.AppearancesLarge.Appearance.Image = imgLarge;
            if (imgSmall == null && imgLarge == null)
            {
                rslt.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                return;
            }
            rslt.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
        }

        /// <summary>
        /// Rebuilds the three sections in order: threat levels, APB areas, lockdown areas. Each
        /// section detaches its click handlers, clears and hides its menus, then repopulates them.
        /// The threat-level result set is kept, because the lockdown section uses it to enable or
        /// disable buttons.
        /// </summary>
        private void LockdownMenuItem_ToolActivate(object sender, ToolEventArgs e)
        {
            string description = string.Empty;
            ToolBase tool = null;
            DataSet areas = null;
            int position = -1;
            DataSet threatLevels;

            foreach (ToolBase menuTool in TLMControlMenu.Tools)
                menuTool.ToolClick -= new ToolClickEventHandler(ThreatLevel_ToolClick);
            TLMControlMenu.Tools.Clear();
            TLMControlMenu.SharedProps.Visible = false;

            threatLevels = null;
            // A connection exception is ignored silently and any other error is shown. In both
            // cases a null result ends the rebuild, before the APB and lockdown sections are
            // cleared, so those keep their earlier items.
            try
            {
                threatLevels = ClientData.GetResultSet("partitionedthreatlevels");
            }
            catch (ClientData.MBLConnectionException)
            {
            }
            catch (Exception ex)
            {
                PluginBase.ShowMessage(ExceptionHelper.GetFullExceptionString(ex));
            }

            if (threatLevels == null)
                return;

            if (LstPlugins.Contains("ThreatLevel") && MiscUtils.GotData(threatLevels))
            {
                // One button per row: an active level gets a deactivate button with the key icon,
                // and an inactive one gets an activate button with the padlock. Names end in
                // LockDownID, so reopening reuses the manager's tools, and LockDownID is also the
                // clamped insert index.
                foreach (DataRow row in threatLevels.Tables[0].Rows)
                {
                    int lockDownId = MiscUtils.CheckIntNull("LockDownID", row);
                    if ((bool)row["Active"])
                    {
                        ToolBase deactivateTool = AddButtonToolToMenu("ThreatLevel_DeActivate" + lockDownId.ToString(), "String_Deactivate", TLMControlMenu.Tools, null, GetRootMenuManager, new ToolClickEventHandler(ThreatLevel_ToolClick), lockDownId, "key", "", -1);
                        deactivateTool.SharedProps.Caption = deActivateStr + ": " + row["Description"].ToString();
                        deactivateTool.SharedProps.Tag = new TagClass(lockDownId, row["Description"].ToString(), false);
                    }
                    else
                    {
                        ToolBase activateTool = AddButtonToolToMenu("ThreatLevel_Activate" + lockDownId.ToString(), "String_Activate", TLMControlMenu.Tools, null, GetRootMenuManager, new ToolClickEventHandler(ThreatLevel_ToolClick), lockDownId, "padlock", "", -1);
                        activateTool.SharedProps.Caption = activateStr + ": " + row["Description"].ToString();
                        activateTool.SharedProps.Tag = new TagClass(lockDownId, row["Description"].ToString(), true);
                    }
                }
                TLMControlMenu.SharedProps.Visible = true;
            }

            foreach (ToolBase menuTool in APBActivateMenu.Tools)
                menuTool.ToolClick -= new ToolClickEventHandler(APBAreaActivate_ToolClick);
            foreach (ToolBase menuTool in APBDeactivateMenu.Tools)
                menuTool.ToolClick -= new ToolClickEventHandler(APBAreaDeactivate_ToolClick);
            APBActivateMenu.Tools.Clear();
            APBDeactivateMenu.Tools.Clear();
            APBActivateMenu.SharedProps.Visible = false;
            APBDeactivateMenu.SharedProps.Visible = false;
            APBAreaLockDown.SharedProps.Visible = false;

            if (LstPlugins.Contains("APB Areas"))
            {
                areas = ClientData.GetResultSet("apbfirstin");
                // The counter starts at 1. It serves as both name suffix and insert index and is
                // shared by both submenus, advancing only for rows that have a description. For
                // example, rows that are active, inactive, active give APBD1, APBA2, APBD3.
                position = 1;
                if (MiscUtils.GotData(areas))
                {
                    foreach (DataRow row in areas.Tables[0].Rows)
                    {
                        description = MiscUtils.CheckNull("Description", row);
                        if (string.IsNullOrEmpty(description))
                            continue;

                        if (MiscUtils.CheckBooleanNull("Active", row))
                        {
                            tool = AddButtonToolToMenu("APBD" + Convert.ToString(position), "", APBDeactivateMenu.Tools, null, GetRootMenuManager, new ToolClickEventHandler(APBAreaDeactivate_ToolClick), position, "", "", -1);
                            APBDeactivateMenu.SharedProps.Visible = true;
                        }
                        else
                        {
                            tool = AddButtonToolToMenu("APBA" + Convert.ToString(position), "", APBActivateMenu.Tools, null, GetRootMenuManager, new ToolClickEventHandler(APBAreaActivate_ToolClick), position, "", "", -1);
                            APBActivateMenu.SharedProps.Visible = true;
                        }
                        if (tool != null)
                        {
                            // The click handlers cast this tag back to int to get the area number.
                            tool.SharedProps.Tag = (int)row["Areano"];
                            tool.SharedProps.Caption = description;
                        }
                        position++;
                    }
                    // The APB parent is shown whenever rows come back, even if every row was
                    // skipped for having no description.
                    APBAreaLockDown.SharedProps.Visible = true;
                }
            }

            foreach (ToolBase menuTool in LockdownActivateMenu.Tools)
                menuTool.ToolClick -= new ToolClickEventHandler(LockdownActivate_ToolClick);
            foreach (ToolBase menuTool in LockdownDeactivateMenu.Tools)
                menuTool.ToolClick -= new ToolClickEventHandler(LockdownDeactivate_ToolClick);
            LockdownActivateMenu.Tools.Clear();
            LockdownDeactivateMenu.Tools.Clear();
            LockdownArea.SharedProps.Visible = false;
            LockdownActivateMenu.SharedProps.Visible = false;
            LockdownDeactivateMenu.SharedProps.Visible = false;

            if (!LstPlugins.Contains("LockDownAreas"))
                return;

            // The counter starts at 0 and is shared across both lists, so names run LockD0, LockA1
            // and so on by row order.
            position = 0;
            areas = ClientData.GetResultSet("GetLockdownAreaNames");
            if (areas == null || areas.Tables.Count <= 0 || areas.Tables[0].Rows.Count <= 0)
                return;

            foreach (DataRow row in areas.Tables[0].Rows)
            {
                int areaNo = (int)row["Areano"];
                if (MiscUtils.CheckBooleanNull("Active", row))
                {
                    tool = AddButtonToolToMenu("LockD" + Convert.ToString(position), "", LockdownDeactivateMenu.Tools, null, GetRootMenuManager, new ToolClickEventHandler(LockdownDeactivate_ToolClick), position, "DoorNowClosed", "", -1);
                    if (tool != null)
                    {
                        tool.SharedProps.Tag = areaNo;
                        tool.SharedProps.Caption = MiscUtils.CheckNull("AreaName", row);
                        LockdownDeactivateMenu.SharedProps.Visible = true;
                        if (MiscUtils.GotData(threatLevels))
                        {
                            // A deactivate button is disabled when an active threat-level row
                            // names this area as LockoutArea. It is enabled when none does and
                            // ActiveByOper is true; otherwise Enabled keeps its current value. For
                            // example, area 4 with an active row whose LockoutArea is 4 is
                            // disabled.
                            DataRow[] activeLockouts = threatLevels.Tables[0].Select("LockoutArea=" + areaNo + " and Active=1");
                            if (activeLockouts.Length != 0)
                                tool.SharedProps.Enabled = false;
                            if (activeLockouts.Length == 0 && Convert.ToBoolean(row["ActiveByOper"]))
                                tool.SharedProps.Enabled = true;
                        }
                    }
                }
                else
                {
                    tool = AddButtonToolToMenu("LockA" + Convert.ToString(position), "", LockdownActivateMenu.Tools, null, GetRootMenuManager, new ToolClickEventHandler(LockdownActivate_ToolClick), position, "DoorNowOpen", "", -1);
                    if (tool != null)
                    {
                        tool.SharedProps.Tag = areaNo;
                        tool.SharedProps.Caption = MiscUtils.CheckNull("AreaName", row);
                        LockdownActivateMenu.SharedProps.Visible = true;
                        // An activate button is enabled when an inactive threat-level row names
                        // this area; there is no disabling branch, so a reused tool keeps its
                        // earlier Enabled value.
                        if (MiscUtils.GotData(threatLevels) && threatLevels.Tables[0].Select("LockoutArea=" + areaNo + " and Active=0").Length != 0)
                            tool.SharedProps.Enabled = true;
                    }
                }
                position++;
            }
            LockdownArea.SharedProps.Visible = true;
        }

        /// <summary>
        /// Makes both APB submenus follow ClientData.UseMultiApb. The null checks cover calls made
        /// before SetupTLMMenu.
        /// </summary>
        public void HandleMenuEnabledEvent(object sender, EventArgs e)
        {
            if (APBActivateMenu != null)
                APBActivateMenu.SharedProps.Visible = ClientData.UseMultiApb();
            if (APBDeactivateMenu != null)
                APBDeactivateMenu.SharedProps.Visible = ClientData.UseMultiApb();
        }

        /// <summary>
        /// Resets threat-level buttons from server state. The button whose TagNo equals the Level
        /// of the first active entry shows the deactivate look, and every other tagged button shows
        /// the activate look. Only the first list entry is compared.
        /// </summary>
        public void HandleThreatLevelChange(object sender, EventArgs e)
        {
            List<ThreatLevelList> activeLevels = null;
            activeLevels = ClientData.GetActiveThreatLevel();
            if (activeLevels == null || TLMControlMenu == null)
                return;

            foreach (ToolBase tool in TLMControlMenu.Tools)
            {
                TagClass tag = tool.SharedProps.Tag as TagClass;
                if (tag == null)
                    continue;

                tool.SharedProps.Visible = true;
                if (tag.TagNo.Equals(activeLevels[0].Level))
                {
                    tool.SharedProps.AppearancesSmall.Appearance.Image = deActivateImg;
                    tool.SharedProps.Caption = deActivateStr + ": " + tag.TagDesc;
                    tag.IsActivate = false;
                }
                else
                {
                    tool.SharedProps.AppearancesSmall.Appearance.Image = activateImg;
                    tool.SharedProps.Caption = activateStr + ": " + tag.TagDesc;
                    tag.IsActivate = true;
                }
            }
        }

        private void SubscriptionUtilityDataReceived(object sender, DataReceivedEventArgs e)
        {
            AlertData alert = e.DataObject as AlertData;
            // An alert with event code 99 and class 209 requests APB area lockdown for the alert's
            // device number, with both flags false.
            if (alert != null && alert.aEventCode == 99 && alert.aEventClassID == 209)
                ClientData.RequestAPBAreaLockDown(alert.aDeviceNo, false, false);
        }

        /// <summary>
        /// Removing a newly built delegate works because delegates compare equal by target and
        /// method.
        /// </summary>
        public void Dispose()
        {
            SubscriptionUtility.Instance.DataReceived -= new EventHandler<DataReceivedEventArgs>(SubscriptionUtilityDataReceived);
        }
    }
}
