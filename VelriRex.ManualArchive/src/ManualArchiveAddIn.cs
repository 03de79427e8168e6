using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using VelriRex.Plugin.Interface;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.ManualArchive
{
	/// <summary>
	/// The AddIn_ID class implementing the DorteLorPlugin interface.
	/// This is the Main Interface entry point for the plugin.
	/// </summary>   
    public class ManualArchiveAddIn : DorteLorPlugin
    {
        #region Fields

        // store the instance of this object
        private static ManualArchiveAddIn _instance;

        // framework used
        private ControlFrameworkType _preferredFramework;

        #endregion Fields

        #region Constructor

        public ManualArchiveAddIn()
        {
            // Only the first instance constructed is kept as the static Instance; later instances
            // leave it pointing at the first.
            if (_instance == null)
            {
                _instance = this;
            }
        }

        #endregion

        #region Properties

        public DorteLorPlugin[] Plugins
        {
            // This plugin has no child plugins, so callers must handle a null array here.
            get { return null; }
        }

        internal static ManualArchiveAddIn Instance
        {
            get { return _instance; }
        }
        
        public ControlFrameworkType PreferredFramework
        {
            get
            {
                // Holds the default enum value until the shell calls SetPreferredFramework.
                return _preferredFramework;
            }
        }
        #endregion Properties

        #region Other Plugin Interfaces

        public void FireShellMenuItemDisplayStateChange(string menuItemKey, MenuItemDisplayState displayState)
        {
            // Checking for null avoids a NullReferenceException when nothing is subscribed; this
            // read of the event is not thread-safe if a handler unsubscribes concurrently.
            if (ShellMenuItemDisplayStateChanged != null)
            {
                ShellMenuItemDisplayStateChanged(this, new ShellMenuItemDisplayStateChangeEventArgs(menuItemKey, displayState));
            }
        }
        public void OnSystemSettingsChanged()
        {
        }
        #endregion Other Plugin Interfaces

        #region Events
        public event EventHandler<ShellMenuItemDisplayStateChangeEventArgs> ShellMenuItemDisplayStateChanged;
        #endregion Events

        #region DorteLorPlugin Members

        /// <summary>
        /// set the control framework to use
        /// </summary>
        /// <param name="frameworkType">preffered control framework</param>
        void DorteLorPlugin.SetPreferredFramework(ControlFrameworkType frameworkType)
        {
            _preferredFramework = frameworkType;
        }

        /// <summary>
        /// Request if logoff should be allowed
        /// </summary>
        /// <returns>true to allow menu item to be invoked</returns>
        public bool CanLogOff()
        {
            // The plugin keeps no unsaved state of its own, so it never blocks logoff.
            return true;
        }

        /// <summary>
        /// Request if close should be allowed
        /// </summary>
        /// <returns>true to allow menu item to be invoked</returns>
        public bool CanCloseTab()
        {
            // Likewise closing a tab is always allowed, since the archive dialog is modal and
            // closes before control returns to the shell.
            return true;
        }

        /// <summary>
        /// Returns the xml string that describes the menu items. Do not alter.
        /// </summary>
        public string MenuXML
        {
            get
            {
                string retVal = string.Empty;
                try
                {
                    // The resource name is the default namespace followed by the file name; if the
                    // file is renamed or not embedded the stream is null and the reader
                    // constructor throws.
                    Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("VelriRex.ManualArchive.MenuXML.xml");
                    StreamReader streamReader = new StreamReader(s);
                    retVal = streamReader.ReadToEnd();
                    // Closing the reader also closes the underlying stream, so the following Close
                    // is a second call on an already closed stream.
                    streamReader.Close();
                    s.Close();
                }
                catch { }
                return retVal;
            }
        }

        /// <summary>
        /// Return a list of object type keys for which we can provide an editor
        /// </summary>
        /// <returns>array of strings of object type keys</returns>
        public string[] ObjectTypeEditors
        {
            // This key must match the one tested in GetEditorForObject, since the shell only asks
            // for editors of the type keys listed here.
            get { return new string[] { "ManualArchive" }; }
        }

        /// <summary>
        /// Return a suitable control that the hosting framework can use to edit teh specified object
        /// type and object
        /// </summary>
        /// <param name="objectTypeKey">the object type, eg "Department"</param>
        /// <param name="objectKey">the unique key for teh instance of the object</param>
        /// <param name="displayStyle">the style of display required</param>
        /// <param name="frameworkType">the type of framework required</param>
        /// <param name="categoryKey">category of the editor</param>
        /// <param name="screenTitleKey">screen title key for the editor</param>
        /// <param name="securityLevel">The access level for the object. Valid flags defined in VelriRex.KnownObjects.CaFunctionFlags class</param>
        /// <returns>a control appropriate to the framework requested, or null to let teh shell choose.<br></br>
        /// If a control is returned, the framework reported for it must match the framework requested, eg
        /// if the request is for .net framework then the control returned must be a windows form or
        /// user control that inherits from windows.forms.control</returns>
        public object GetEditorForObject(string objectTypeKey, string objectKey, ControlDisplayType displayStyle, out ControlFrameworkType frameworkType, out string categoryKey, out string screenTitleKey, int securityLevel)
        {
            // Out parameters must be assigned on every path, so defaults are set first; any object
            // type key other than ManualArchive gets empty keys and a null result.
            frameworkType = ControlFrameworkType.VBNET;
            categoryKey = string.Empty;
            screenTitleKey = string.Empty;
            
            // The editor is shown as a modal dialog right here, so this call blocks until the user
            // closes it; the shell still receives the System category and String_ArchiveData title
            // keys through the out parameters.
            if (objectTypeKey == "ManualArchive")
            {
                frameworkType = ControlFrameworkType.VBNET;
                categoryKey = "System";
                screenTitleKey = "String_ArchiveData";

                using (ManualArchiveView MAView = new ManualArchiveView())
                {
                    MAView.ShowDialog();
                }

                // Returning null after the dialog closes means no control is handed back, which by
                // the documented contract lets the shell choose what to display.
                return null;
            }
            return null;
        }        
        #region Events

        /// <summary>
        /// The shell has provided new configuration data for this plugin. Note that
        /// this is also called once when the plugin is initialized to provide it with
        /// the initial configuration data.
        /// 
        /// Tell anything listening that we got new config data.
        /// </summary>
        public event EventHandler<ShellNotifyEventArgs> ShellNotify;

        /// <summary>
        /// Ask the shell to display a particular screen. Plugins that have an
        /// assigned object type key will never receive this request
        /// </summary>
        public event EventHandler<ScreenDisplayNeededEventArgs> ScreenDisplayNeeded;
        protected void OnScreenDisplayNeeded(string screenKey, PopupDisplayType popupDisplay)
        {
            // As with the menu event, raising is skipped when no handler is attached.
            if (ScreenDisplayNeeded != null)
            {
                ScreenDisplayNeeded(this, new ScreenDisplayNeededEventArgs(screenKey, popupDisplay));
            }
        }
        #endregion Events

        #region PluginX Methods

        /// <summary>
        /// A menu item has been activated
        /// </summary>
        /// <param name="menuItemKey"></param>
        /// <param name="securityLevel">The access level for the object</param>
        public void MenuItemClicked(string menuItemKey, int securityLevel)
        {
        }

        /// <summary>
        /// Called after all plugins are loaded. You can now manipulate
        /// any known object types. You should return from this method.
        /// </summary>
        public void AllPluginsLoaded()
        {
        }

        /// <summary>
        /// show up an instance of SoftwareElevatorService
        /// </summary>
        public void OnShowSoftwareElevatorService()
        {
            //do nothing
        }

        /// <summary>
        /// Handle the shell notification at the plugin local level. Derivatives can
        /// override this to provide local behaviour. You should not do any shell 
        /// processing in here, just local.
        /// </summary>
        /// <param name="args"></param>
        public virtual void HandleShellNotify(ShellNotifyEventArgs args)
        {
        }
        #endregion  // PluginX methods

        #endregion DorteLorPlugin Members
    }
}
