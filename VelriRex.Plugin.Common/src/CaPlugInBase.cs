using System;
using System.Windows.Forms;
using System.Diagnostics;
using VelriRex.Plugin.Interface;
using System.IO;
using System.Collections.Generic;

namespace VelriRex.Plugin.Common
{
    /// <summary>
    /// Base for plug-ins. The constructor fills the editor, menu-link and external-application
    /// tables, and menu clicks and editor requests are answered from those tables.
    /// </summary>
    public abstract class CaPlugInBase : DorteLorPlugin
    {
        #region public constants

        public const string ADMINISTRATION_CATEGORY = "Administration";
        public const string CONFIGURATION_CATEGORY = "Configuration";
        public const string EVENTS_CATEGORY = "Events";

        #endregion

        #region private members

        /// <summary>
        /// set by the constructor after editor references have been loaded
        /// </summary>
        private ControlFrameworkType _preferredFrameworkType;

        /// <summary>
        /// Stores references to class types
        /// </summary>
        private Dictionary<string, EditorReference> _editors = new Dictionary<string, EditorReference>();

        /// <summary>
        /// The plugin MUST provide actual screen configurations by overriding
        /// this function. One must make a call to AddEditorReference for each
        /// screen that the plugin supports
        /// </summary>
        protected abstract void LoadEditorReferences();

        /// <summary>
        /// Links menu item keys to editor item keys
        /// </summary>
        private Dictionary<string, string> _menuItemScreenLinks = new Dictionary<string, string>();

        /// <summary>
        /// Links menu item keys to external application names
        /// </summary>
        private Dictionary<string, string> _externalApplicationLinks = new Dictionary<string, string>();

        #endregion

        #region public members

        /// <summary>
        /// Constructor
        /// </summary>
        public CaPlugInBase()
        {
            // Both loaders are virtual calls made from the base constructor. They run before the
            // derived constructor body, so an override must not depend on fields the derived
            // constructor sets.
            LoadEditorReferences();

            LoadMenuItemScreenLinks();
        }

        /// <summary>
        /// If this plugin is also a container for other plugins we can implement this
        /// shell property to tell the hosting application which plugins belong to this one
        /// </summary>
        public DorteLorPlugin[] Plugins
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// used by the client members above to register editors
        /// </summary>
        /// <param name="screenKey"></param>
        /// <param name="categoryKey"></param>
        /// <param name="editorClass"></param>
        protected void AddEditorReference(string screenKey, string categoryKey, Type editorClass, ControlFrameworkType frameworkType, string screenTitleKey, bool hasPluginRefOnlyConstructor, bool hasPluginObjectKeyConstructor)
        {
            // The first registration for a screen key wins. Later calls with the same key are
            // silently ignored.
            if (!_editors.ContainsKey(screenKey))
            {
                EditorReference eRef = new EditorReference();
                eRef.CategoryKey = categoryKey;
                eRef.EditorClass = editorClass;
                eRef.FrameworkType = frameworkType;
                eRef.ScreenTitleKey = screenTitleKey;
                eRef.HasPluginRefOnlyConstructor = hasPluginRefOnlyConstructor;
                eRef.HasPluginObjectKeyConstructor = hasPluginObjectKeyConstructor;
                _editors.Add(screenKey, eRef);
            }
        }

        /// <summary>
        /// used by the client members above to link menu item keys to editor keys
        /// </summary>
        /// <param name="menuItemKey">menu item key</param>
        /// <param name="screenKey">editor item key</param>
        protected void AddMenuItemScreenLink(string menuItemKey, string screenKey)
        {
            // The first link for a menu item key wins, unlike external application links, where
            // the last call wins.
            if (!_menuItemScreenLinks.ContainsKey(menuItemKey))
            {
                _menuItemScreenLinks.Add(menuItemKey, screenKey);
            }
        }

        /// <summary>
        /// used by the client members above to link menu item keys to external applications
        /// </summary>
        /// <param name="menuItemKey"></param>
        /// <param name="externalAppFileName"></param>
        protected void AddMenuItemExternalApplicationLink(string menuItemKey, string externalAppFileName)
        {
            // Re-registering a menu item key replaces the earlier file name.
            if (_externalApplicationLinks.ContainsKey(menuItemKey))
            {
                _externalApplicationLinks[menuItemKey] = externalAppFileName;
            }
            else
            {
                _externalApplicationLinks.Add(menuItemKey, externalAppFileName);
            }
        }

        /// <summary>
        /// This override is your chance to wire up menu item keys to screen keys.
        /// Note that the keys are bootstrapped here!!! Only call this function
        /// from the constructor.
        /// For example: AddMenuItemScreenLink("cacheitem", "cache");
        /// 
        /// Another example without bootstrapping: this.AddMenuItemScreenLink("cacheitem", this.GetType().Name + ".cache"));
        /// 
        /// see also AddMenuItemExternalApplicationLink()
        /// </summary>
        protected virtual void LoadMenuItemScreenLinks()
        {
        }

        /// <summary>
        /// get the preferred framework of the plugin
        /// </summary>
        public ControlFrameworkType PreferredFramework
        {
            get
            {
                return _preferredFrameworkType;
            }
        }

        /// <summary>
        /// here for completeness however I do not see a use for it at the moment
        /// </summary>
        public virtual void OnSystemSettingsChanged()
        {
        }

        /// <summary>
        /// For CAFE 3.1 this function is used to indicate that the service
        /// should be displayed as started.
        /// </summary>
        public virtual void OnShowSoftwareElevatorService()
        {
        }

        /// <summary>
        /// Determines whether this application can log off at this time
        /// </summary>
        /// <returns>true or false</returns>
        public virtual bool CanLogOff()
        {
            return true;
        }

        /// <summary>
        /// Determines whether this application can close the current tab at this time
        /// </summary>
        /// <returns>true or false</returns>
        public virtual bool CanCloseTab()
        {
            return true;
        }

        /// <summary>
        /// Returns the menu XML necessary for the plugin menu items
        /// Default behavior of this override is to look for an embedded resource
        /// called MenuXML.xml in the plugin project and if found return it
        /// </summary>
        public virtual string MenuXML
        {
            get
            {
                string result = string.Empty;

                try 
                {
                    // The resource name is the concrete plug-in's namespace plus ".MenuXML.xml".
                    // For example, namespace A.B looks for "A.B.MenuXML.xml". A derived class in
                    // another namespace therefore looks for a different resource.
                    Stream s = this.GetType().Assembly.GetManifestResourceStream(string.
                        Format("{0}.MenuXML.xml", this.GetType().Namespace));

                    // A missing resource, and any read failure caught below, both yield an empty
                    // string rather than an exception.
                    if (s == null)
                        return string.Empty;

                    StreamReader tr = new StreamReader(s);
                    result = tr.ReadToEnd();

                    tr.Close();
                    s.Close();
                }
                catch
                {
                }
                
                return result;
            }
        }

        /// <summary>
        /// getter returns array of supported editors that will be identified by the modules
        /// menu xml</summary>
        /// <returns>array of string references (editors) supported by this plug-in</returns>
        public string[] ObjectTypeEditors
        {
            get
            {
                List<string> result = new List<string>();

                foreach (KeyValuePair<string, EditorReference> pair in _editors)
                {
                    result.Add(pair.Key);
                }

                return result.ToArray();
            }
        }

        /// <summary>
        /// called by the hosting application to get an editor for the specified object
        /// </summary>
        /// <returns>a readymade ui editor</returns>
        public virtual object GetEditorForObject(string objectTypeKey, string objectKey, ControlDisplayType displayStyle, out ControlFrameworkType frameworkType, out string categoryKey, out string screenTitleKey, int securityLevel)
        {
            object result = null;

            try
            {
                // The out parameters are set first so that every return path leaves them defined.
                // An unknown key returns null with None and empty strings.
                frameworkType = ControlFrameworkType.None;
                categoryKey = string.Empty;
                screenTitleKey = string.Empty;

                if (_editors.ContainsKey(objectTypeKey))
                {
                    frameworkType = _editors[objectTypeKey].FrameworkType;
                    categoryKey = _editors[objectTypeKey].CategoryKey;
                    screenTitleKey = _editors[objectTypeKey].ScreenTitleKey;
                    Type type = _editors[objectTypeKey].EditorClass;

                    if (type != null)
                    {
                        // The constructor is chosen in this order: (plugin, objectKey) when
                        // flagged and a key was given; then (plugin) when flagged; otherwise the
                        // parameterless one. The flags must match constructors that really exist,
                        // or the call throws.
                        if (_editors[objectTypeKey].HasPluginObjectKeyConstructor && !
                            string.IsNullOrEmpty(objectKey))
                        {
                            result = Activator.CreateInstance(type, new Object[] {this, objectKey});
                        }
                        else if (_editors[objectTypeKey].HasPluginRefOnlyConstructor)
                        {
                            result = Activator.CreateInstance(type, new Object[] { this });
                        }
                        else
                        {
                            result = Activator.CreateInstance(type);
                        }
                    }
                }

                // Keypad Reader Entitlment
                if (result != null)
                {
                    // The security level is passed on only to editors that implement
                    // DorteLorPluginEditor. Other editors are returned without it.
                    DorteLorPluginEditor editor = result as DorteLorPluginEditor;
                    if (editor != null)
                    {
                        editor.SecurityLevel = securityLevel;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside a constructor called through Activator arrive wrapped
                // in TargetInvocationException, so the inner message is shown when there is one.
                // The out values are reset because the throw may have happened after they were
                // filled.
                MessageBox.Show((ex.InnerException ?? ex).Message);
                categoryKey = "";
                screenTitleKey = "";
                frameworkType = ControlFrameworkType.None;

                return null;
            }
        }

        /// <summary>
        /// Use this event's handler in the hosting application to receive and respond to
        /// messages from the plugin
        /// </summary>
        /// <param name="args">message object</param>
        public event EventHandler<ShellNotifyEventArgs> ShellNotify;
        public void FireShellNotify(ShellNotifyEventArgs args)
        {
            // Raising the event with no subscribers does nothing.
            if (ShellNotify != null)
            {
                ShellNotify(this, args);
            }
        }
        public virtual void HandleShellNotify(ShellNotifyEventArgs args)
        {
        }

        /// <summary>
        /// the hosting application (host) can handle this event to display
        /// the screen that the plugin specified
        /// </summary>
        public event EventHandler<ScreenDisplayNeededEventArgs> ScreenDisplayNeeded;
        public void OnScreenDisplayNeeded(string screenKey, PopupDisplayType popupDisplay)
        {
            if (ScreenDisplayNeeded != null)
            {
                ScreenDisplayNeeded(this, new ScreenDisplayNeededEventArgs(screenKey, popupDisplay));
            }
        }

        public void OnScreenDisplayNeeded(string screenKey, PopupDisplayType popupDisplay, string filterStr)
        {
            if (ScreenDisplayNeeded != null)
            {
                ScreenDisplayNeeded(this, new ScreenDisplayNeededEventArgs(screenKey, popupDisplay, filterStr));
            }
        }

        /// <summary>
        /// the hosting application (host) can handle this event to determine whether
        /// or not a menu item should be enabled, disabled or hidden
        /// </summary>
        public event EventHandler<ShellMenuItemDisplayStateChangeEventArgs> ShellMenuItemDisplayStateChanged;
        public void FireShellMenuItemDisplayStateChange(ShellMenuItemDisplayStateChangeEventArgs args)
        {
            if (ShellMenuItemDisplayStateChanged != null)
            {
                ShellMenuItemDisplayStateChanged(this, args);
            }
        }
        public void FireShellMenuItemDisplayStateChange(string menuItemKey, MenuItemDisplayState displayState)
        {
            FireShellMenuItemDisplayStateChange(new ShellMenuItemDisplayStateChangeEventArgs(menuItemKey, displayState));
        }

        /// <summary>
        /// Call this function when a menu item is clicked that cannot be handled
        /// using the LoadMenuItemScreenLinks() method; eg. program a door.
        /// </summary>
        /// <param name="menuItemKey"></param>
        protected virtual void HandleUnhandledMenuItemClick(string menuItemKey)
        {
        }

        /// <summary>
        /// each time a menu item key is clicked this function will attempt to launch his
        /// own or an external application based on the menu item key.
        /// </summary>
        /// <param name="menuItemKey"></param>
        // UAT - 2960
        public virtual void MenuItemClicked(string menuItemKey, int securityLevel)
        {
            // Resolution order is: menu-to-screen link, then a screen key used directly, then an
            // external application, then the override hook. The first match stops the search.
            if (string.IsNullOrEmpty(menuItemKey))
            {
                return;
            }

            if (_menuItemScreenLinks.ContainsKey(menuItemKey))
            {
                // The linked screen key is raised as it stands. Whether the host can display it
                // depends on the host.
                OnScreenDisplayNeeded(_menuItemScreenLinks[menuItemKey], PopupDisplayType.None);
                return;
            }

            if (_editors.ContainsKey(menuItemKey))
            {
                OnScreenDisplayNeeded(menuItemKey, PopupDisplayType.None);
                return;
            }

            if (_externalApplicationLinks.ContainsKey(menuItemKey))
            {
                ExecuteExternalApp(_externalApplicationLinks[menuItemKey]);
                return;
            }

            HandleUnhandledMenuItemClick(menuItemKey);
        }

        /// <summary>
        /// sets the internal field to the specified value
        /// </summary>
        /// <param name="frameworkType">value to set</param>
        public void SetPreferredFramework(ControlFrameworkType frameworkType)
        {
            _preferredFrameworkType = frameworkType;
        }

        /// <summary>
        /// notify this plugin that all other plugins have been loaded and are available for use.
        /// This is useful in the case where one plugin needs to use another but would have no way of then finding
        /// it.
        /// </summary>
        public virtual void AllPluginsLoaded()
        {
        }

        #endregion

        #region private methods

        /// <summary>
        /// executes an external application based on the supplied filename. By default this function
        /// starts the file as a process and ignores any failure. The plugin can override this function
        /// to execute an external application differently
        /// </summary>
        /// <param name="externalAppFileName"></param>
        protected virtual void ExecuteExternalApp(string externalAppFileName)
        {
            try
            {
                // Start failures, such as a missing file or a cancelled prompt, are swallowed. A
                // click on a broken link does nothing visible.
                Process.Start(externalAppFileName);
            }
            catch
            {
            }
        }

        #endregion

        #region private classes

        /// <summary>
        /// One registration entry. The two constructor flags decide how GetEditorForObject builds
        /// the editor.
        /// </summary>
        public class EditorReference
        {
            public ControlFrameworkType FrameworkType { get; set; }
            public Type EditorClass { get; set; }
            public string ScreenTitleKey { get; set; }
            public string CategoryKey { get; set; }
            public bool HasPluginRefOnlyConstructor { get; set; }
            public bool HasPluginObjectKeyConstructor { get; set; }
        }

        #endregion
    }
}
