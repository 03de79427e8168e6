using System;
using System.IO;
using System.Reflection;
using VelriRex.Plugin.Interface;

namespace VelriRex.FindUsage
{
    public class FindUsageAddIn : DorteLorPlugin
    {
        static FindUsageAddIn _instance;
        private ControlFrameworkType _preferredFramework;

        public FindUsageAddIn()
        {
            // Only the first constructed instance is kept as the static Instance. Any later
            // instance is created normally but is never reachable through Instance.
            if (_instance == null)
            {
                _instance = this;
            }
        }

        #region DorteLorPlugin Members

        /// <summary>
        /// No child plugins - this app is either complete or not, so it has no child plugins
        /// </summary>
        public DorteLorPlugin[] Plugins
        {
            // Returns null rather than an empty array, so callers must check for null before
            // iterating.
            get { return null; }
        }

        /// <summary>
        /// Returns the instance of the shell object.
        /// </summary>
        internal static FindUsageAddIn Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Gets the framework the plugin should use when initializing itself and its sub-plugins.
        /// </summary>
        public ControlFrameworkType PreferredFramework
        {
            get { return _preferredFramework; }
        }

        /// <summary>
        /// Event to communicate shell menu item's state enablement change.
        /// </summary>
        public event EventHandler<ShellMenuItemDisplayStateChangeEventArgs> ShellMenuItemDisplayStateChanged;

        /// <summary>
        /// Method to invoke event to communicate shell menu item's state enablement change.
        /// </summary>
        /// <param name="menuItemKey"></param>
        /// <param name="displayState"></param>
        public void FireShellMenuItemDisplayStateChange(string menuItemKey, MenuItemDisplayState displayState)
        {
            // The handler check avoids a NullReferenceException when nobody has subscribed. The
            // event field is read twice, so a subscriber removed between the check and the call
            // can still cause one.
            if (ShellMenuItemDisplayStateChanged != null)
                ShellMenuItemDisplayStateChanged(this, new ShellMenuItemDisplayStateChangeEventArgs(menuItemKey, displayState));
        }

        /// <summary>
        /// Method to notify system setting changed - no use in this plugin.
        /// </summary>
        public void OnSystemSettingsChanged()
        {
        }

        /// <summary>
        /// Event to communicate the shell to perform a specific action.
        /// </summary>
        public event EventHandler<ShellNotifyEventArgs> ShellNotify;

        /// <summary>
        /// Sets the framework the plugin should use when initializing itself and its sub-plugins.
        /// </summary>
        /// <param name="frameworkType">The preferred Control Framework</param>
        void DorteLorPlugin.SetPreferredFramework(ControlFrameworkType frameworkType)
        {
            // Stored only to be reported back through PreferredFramework; GetEditorForObject
            // always returns PlugInFramework regardless of this value.
            _preferredFramework = frameworkType;
        }

        /// <summary>
        /// Returns whether the Add In is willing close.
        /// </summary>
        /// <returns>True if the plugin can be closed.</returns>
        public bool CanLogOff()
        {
            // Log-off is never refused, because this add-in holds no state that would need saving.
            return true;
        }

        /// <summary>
        /// Returns whether the Add In is willing close.
        /// </summary>
        /// <returns>True if the plugin can be closed.</returns>
        public bool CanCloseTab()
        {
            // Tab close is never refused, because the screen opens as a modal dialog rather than
            // in a tab.
            return true;
        }

        /// <summary>
        /// Gets the Xml Document describing the main menu selections and toolbar
        /// selections added by this Add In
        /// </summary>
        public string MenuXML
        {
            get
            {
                // An empty string is the result whenever the resource cannot be read, so callers
                // receive empty XML rather than an exception.
                string str = string.Empty;
                try
                {
                    // The resource name is the assembly's manifest name for the embedded file. If
                    // the name does not match, the stream is null and the StreamReader constructor
                    // throws, which the catch below turns into an empty string.
                    Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("VelriRex.FindUsage.MenuXML.xml");
                    StreamReader reader = new StreamReader(stream);
                    // The reader and stream are closed only when reading succeeds. An exception
                    // here skips both Close calls and leaves the stream to be collected later.
                    str = reader.ReadToEnd();
                    reader.Close();
                    stream.Close();
                }
                catch
                {
                }
                return str;
            }
        }

        /// <summary>
        /// Gets all the object types that can be supplied in the GetEditorForObject
        /// function.  These are the object types describing the types of putative
        /// screens that can be handled by this add in
        /// </summary>
        public string[] ObjectTypeEditors
        {
            // This must match the key checked in GetEditorForObject, since only that key produces
            // a screen.
            get { return new string[] { "FindUsage" }; }
        }

        /// <summary>
        /// Returns an editor control to edit the screen objects
        /// </summary>
        /// <param name="objectTypeKey">The object type key being retrieved</param>
        /// <param name="objectKey">The object key being retrieved</param>
        /// <param name="displayStyle">The display style preferred for the display</param>
        /// <param name="frameworkType">The Framework of the editor being returned</param>
        /// <param name="categoryKey">The category key for the menu item used to display
        /// the editor that has to be displayed.  Only used in the case of Sofware Elevator
        /// edit screens [which have the type of 'MenuSelection']</param>
        /// <param name="screenTitleKey">The key of the screen title string to be used as
        /// the title when the editor control is displayed.  Only used in the case of
        /// Software Elevator edit screens [which have the type of 'MenuSelection']</param>
        /// <param name="securityLevel">Access profile for the user.</param>
        /// <returns>The Editor control.  Should also implement IEditor;
        /// if the screen represents an Add In Edit screen; the return can be null to
        /// indicate the editing is done in a standard popup editor</returns>
        public object GetEditorForObject(string objectTypeKey, string objectKey, ControlDisplayType displayStyle, out ControlFrameworkType frameworkType, out string categoryKey, out string screenTitleKey, int securityLevel)
        {
            // Out parameters must be assigned on every path, so defaults are set before the type
            // check. An unknown object type key therefore gets PlugInFramework with empty category
            // and title keys.
            frameworkType = ControlFrameworkType.PlugInFramework;
            categoryKey = string.Empty;
            screenTitleKey = string.Empty;
            if (objectTypeKey == "FindUsage")
            {
                frameworkType = ControlFrameworkType.PlugInFramework;
                categoryKey = "Administration";
                screenTitleKey = "String_Find_Usage";

                FindUsageView view = new FindUsageView();
                // ShowDialog blocks until the user closes the screen, so this method does not
                // return until the search session ends. The view is not disposed here after it
                // closes.
                view.ShowDialog();

                // Returns null even on success because the screen has already been shown modally.
                // Per the summary above, null tells the shell that no editor control will be
                // embedded.
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Event posted out when the Shell needs someone else to display a popup screen;
        /// typically this is needed when a screen in one UI Framework needs to display
        /// a screen in another UI Framework when no other choice is available
        /// </summary>
        public event EventHandler<ScreenDisplayNeededEventArgs> ScreenDisplayNeeded;

        /// <summary>
        /// Method used any plugin that needs to display a PopupDisplayType.Form screen using the plugin UI Framework
        /// </summary>
        protected void OnScreenDisplayNeeded(string screenKey, PopupDisplayType popupDisplay)
        {
            // Same subscriber check as FireShellMenuItemDisplayStateChange, so raising this with
            // no subscribers does nothing.
            if (ScreenDisplayNeeded != null)
                ScreenDisplayNeeded(this, new ScreenDisplayNeededEventArgs(screenKey, popupDisplay));
        }

        /// <summary>
        /// Interface to get the Shell to perform some action
        /// </summary>
        /// <param name="args">ShellNotifyEventArgs indicating the operation to be
        /// performed</param>
        /// <returns>True if the notification was handled by the shell, false otherwise.
        /// The IndicatorUpdateRequest has a special property 'HandledStatus' to indicate handled or not</returns>
        public bool ShellInterfaceCallBack(ShellNotifyEventArgs args)
        {
            // The add-in handles no shell callbacks, so every request is reported as unhandled.
            return false;
        }

        /// <summary>
        /// Reports back that menu item with the selection key passed has been clicked
        /// and that a top level shell tab window should be displayed as a view for the
        /// user to interact with.
        /// </summary>
        /// <param name="menuItemKey">Name of the menu item clicked</param>
        /// <param name="securityLevel">Access profile for the user.</param>
        public void MenuItemClicked(string menuItemKey, int securityLevel)
        {
        }

        /// <summary>
        /// Called after all other plugin applications have been loaded
        /// </summary>
        public void AllPluginsLoaded()
        {
        }

        /// <summary>
        /// Called by common services to indicate to open software elevator service,
        /// used in online mode only.
        /// </summary>
        public void OnShowSoftwareElevatorService()
        {
        }

        /// <summary>
        /// Interface that allows the Add in respond on Shell Notify
        /// </summary>
        /// <param name="args">ShellNotify Event Handler</param>
        public virtual void HandleShellNotify(ShellNotifyEventArgs args)
        {
        }
        #endregion
    }
}
