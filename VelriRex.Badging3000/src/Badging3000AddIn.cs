/*
 * Acts as a host plugin: it supplies a menu read from an embedded XML resource, answers two editor
 * keys by opening modal designer or template-browser dialogs, and sets the photo ID menu's state
 * from client settings. The host calls AllPluginsLoaded at startup and OnSystemSettingsChanged
 * afterwards, and both re-run the same settings check, which reports its result through
 * ShellMenuItemDisplayStateChanged. The constructor stores the first instance created in a static
 * field that other code reads through Instance. GetEditorForObject returns null on every path, so
 * the dialogs run in place of a hosted control.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using VelriRex;
using VelriRex.KnownObjects;
using VelriRex.BL;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.Interface;
using VelriRex.Languages;
using System.IO;
using System.Reflection;
using EPIBUILDER;

namespace VelriRex.Badging3000
{
    /// <summary>
    /// All plugins must implement the DorteLorPlugin interface.
    /// 
    /// Guidelines:
    /// 	Menu click handling should be added in the MenuItemClicked method. This
    ///     method takes as the first parameter the menu key that needs to be handled.
    ///  
    ///     The editor control for objects should be returned from GetEditorForObject. The object key and
    ///     the object type key are passed in as arguments so that you can figure out which object
    ///     needs to be displayed and in which mode (details or edit).
    /// </summary>
    public class Badging3000AddIn : DorteLorPlugin
    {
        /// <summary>
        /// Holds the first object constructed; later constructions leave it unchanged, so Instance
        /// keeps pointing at that first one.
        /// </summary>
        private static Badging3000AddIn _instance;

        // Properties
        private ControlFrameworkType _preferredFramework;

        #region CaPluginMenu Events

        public event EventHandler<ShellMenuItemDisplayStateChangeEventArgs> ShellMenuItemDisplayStateChanged;

        /// <summary>
        /// The null check makes this a no-op when the host has not subscribed, so calling it early
        /// does no harm.
        /// </summary>
        public void FireShellMenuItemDisplayStateChange(string menuItemKey, MenuItemDisplayState displayState)
        {
            if (ShellMenuItemDisplayStateChanged != null)
            {
                ShellMenuItemDisplayStateChanged(this, new ShellMenuItemDisplayStateChangeEventArgs(menuItemKey, displayState));
            }
        }

        #endregion

        void DorteLorPlugin.SetPreferredFramework(ControlFrameworkType frameworkType)
        {
            _preferredFramework = frameworkType;
        }

        // Methods 
        public bool CanLogOff()
        {
            return true;
        }

        public bool CanCloseTab()
        {
            return true;
        }

        public string MenuXML
        {
            get
            {
                string menuDoc = String.Empty;

                try
                {
                    // Init reader to assembly's xml menu resource
                    Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                    // The name must match the embedded resource's namespace-qualified name
                    // exactly. If it does not, the stream is null, the StreamReader constructor
                    // throws, and the catch below leaves the menu as an empty string.
                    Stream xmlStream = thisAssembly.GetManifestResourceStream("VelriRex.Badging3000.MenuXML.xml");
                    StreamReader myReader = new StreamReader(xmlStream);

                    // Read contents to string and return it
                    menuDoc = myReader.ReadToEnd();
                    myReader.Close();
                    xmlStream.Close();
                }
                catch
                {
                    // Fail silently and return an empty string. 
                }
                return menuDoc;
            }
        }

        public string[] ObjectTypeEditors
        {
            get
            {
                // Each key here must have a matching case in GetEditorForObject, or the host would
                // ask for an editor that only reaches the default branch and gets null.
                string[] CardEditorObjects = { "DesignCard", "BadgeTemplateBrowser" };
                return CardEditorObjects;
            }
        }

        /// <summary>
        /// The out values are set before the switch so every path assigns them, including unknown
        /// keys. For a known key, ShowDialog blocks until the user closes the window, and the form
        /// is disposed before null is returned.
        /// </summary>
        public object GetEditorForObject(string objectTypeKey, string objectKey, ControlDisplayType displayStyle, out ControlFrameworkType frameworkType, out string categoryKey, out string screenTitleKey, int securityLevel)
        {
            frameworkType = ControlFrameworkType.Winforms;
            categoryKey = string.Empty;
            screenTitleKey = string.Empty;

            switch (objectTypeKey)
            {
                case "DesignCard":
                    frameworkType = ControlFrameworkType.Winforms;
                    categoryKey = "Administration";
                    screenTitleKey = LanguageLoader.GetText("Design_Card");
                    // popup screen
                    BadgeDesignerView bv = new BadgeDesignerView(false);
                    bv.ShowDialog();
                    bv.Dispose();
                    return null;
                case "BadgeTemplateBrowser":
                    frameworkType = ControlFrameworkType.Winforms;
                    categoryKey = "Administration";
                    screenTitleKey = LanguageLoader.GetText("String_BadgeTemplateBrowser");
                    // popup screen
                    BadgeTemplateView btv = new BadgeTemplateView();
                    btv.ShowDialog();
                    btv.Dispose();
                    return null;
                default:
                    return null;
            }
        }

        private void tlv_MenuEnabled(object sender, EventArgs e)
        {
            FireShellMenuItemDisplayStateChange("ThreatLevel", MenuItemDisplayState.VisibleEnabled);
        }

        #region CaPluginMenu Events

        public event EventHandler<ShellNotifyEventArgs> ShellNotify;

        public event EventHandler<ScreenDisplayNeededEventArgs> ScreenDisplayNeeded;

        /// <summary>
        /// Same guard as the display-state event: with no subscriber, no screen request is raised.
        /// </summary>
        protected void OnScreenDisplayNeeded(string screenKey, PopupDisplayType popupDisplay)
        {
            if (ScreenDisplayNeeded != null)
            {
                ScreenDisplayNeeded(this, new ScreenDisplayNeededEventArgs(screenKey, popupDisplay));
            }
        }

        public void MenuItemClicked(string menuItemKey, int securityLevel)
        {
        }

        public void AllPluginsLoaded()
        {
            ShowSystemSettingsControlledMenus();
        }
    

        /// <summary>
        /// The menu is enabled only when BadgingOption returns 2 and UseBadging is true. For
        /// example, option 1 with UseBadging true leaves showPhotoIdMenu false and gives
        /// VisibleDisabled. The menu stays visible in every case.
        /// </summary>
        private void ShowSystemSettingsControlledMenus()
        {
            System.Boolean showPhotoIdMenu = false;

            if (ClientData.BadgingOption() == 2 /* Badging3000 */)
            {
                showPhotoIdMenu = ClientData.UseBadging();
            }
            
            FireShellMenuItemDisplayStateChange("PhotoIDMenu", (showPhotoIdMenu == false) ? MenuItemDisplayState.VisibleDisabled : MenuItemDisplayState.VisibleEnabled);            
        }
        #endregion

        /// <summary>
        /// Repeats the startup check, so the photo ID menu follows settings changes made after the
        /// plugins have loaded.
        /// </summary>
        public void OnSystemSettingsChanged()
        {
            ShowSystemSettingsControlledMenus();
        }

        /// <summary>
        /// Returns null, so this plugin reports no nested plugins to the host.
        /// </summary>
        public DorteLorPlugin[] Plugins
        {
            get { return null; }
        }

        internal static Badging3000AddIn Instance
        {
            get
            {
                return _instance;
            }
        }

        public ControlFrameworkType PreferredFramework
        {
            get
            {
                return _preferredFramework;
            }
        }

        public void OnShowSoftwareElevatorService()
        {

        }

        /// <summary>
        /// First-wins assignment: only the first constructed object becomes the shared instance.
        /// </summary>
        public Badging3000AddIn()
        {            
            if (_instance == null)
            {
                _instance = this;
            }
        }

        #region DorteLorPlugin Members



        public virtual void HandleShellNotify(ShellNotifyEventArgs args)
        {
            
        }
        #endregion
    }       
}
