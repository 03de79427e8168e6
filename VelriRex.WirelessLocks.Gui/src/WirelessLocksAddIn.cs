/*
 * Plugs a wireless-locks configuration screen into a host shell through the DorteLorPlugin
 * interface. The host reads the menu XML and the editor keys, then asks GetEditorForObject for an
 * editor. For the "WirelessLocks" key it opens a configuration form modally and tracks it in a
 * field, which is cleared when the form closes. Most other interface members are empty or return
 * constants.
 */
using VelriRex.Plugin.Interface;
using System;
using System.Windows.Forms;

namespace VelriRex.WirelessLocks.Gui {
    public class WirelessLocksAddIn : DorteLorPlugin {
        /// <summary>
        /// Keeps the first instance constructed; later constructions leave it unchanged.
        /// </summary>
        private static WirelessLocksAddIn _instance;
        public WirelessLocksAddIn() {
            if (_instance == null) {
                _instance = this;
            }
        }

        /// <summary>
        /// Holds the enum default until the host calls SetPreferredFramework.
        /// </summary>
        ControlFrameworkType _preferredFramework;

        /// <summary>
        /// Null means no configuration form is open; wlconfig_FormClosed resets it.
        /// </summary>
        private Form wlconfig;

        public DorteLorPlugin[] Plugins {
            get {
                return null;
                //we dont have subplugins
            }
        }

        internal static WirelessLocksAddIn Instance {
            get {
                return _instance;
            }
        }

        public ControlFrameworkType PreferredFramework {
            get {
                return _preferredFramework;
            }
        }

        /// <summary>
        /// Raises the event only when there is at least one subscriber.
        /// </summary>
        public void FireShellMenuItemDisplayStateChange(string menuItemKey, MenuItemDisplayState displayState) {
            if (ShellMenuItemDisplayStateChanged != null) {
                ShellMenuItemDisplayStateChanged(this, new ShellMenuItemDisplayStateChangeEventArgs(menuItemKey, displayState));
            }
        }

        public void OnSystemSettingsChanged() {
        }

        public event EventHandler<ShellMenuItemDisplayStateChangeEventArgs> ShellMenuItemDisplayStateChanged;

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through a DorteLorPlugin
        /// reference.
        /// </summary>
        void DorteLorPlugin.SetPreferredFramework(ControlFrameworkType frameworkType) {
            _preferredFramework = frameworkType;
        }

        public bool CanLogOff() {
            return true;
        }

        public bool CanCloseTab() {
            return true;
        }

        /// <summary>
        /// Any exception while opening or reading the embedded resource is swallowed, so a failure
        /// before ReadToEnd finishes returns an empty string.
        /// </summary>
        public string MenuXML {
            get {
                string menuXML = string.Empty;
                try {
                    System.IO.Stream fileStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CardAccess.WirelessLocks.Gui.MenuXML.xml");
                    System.IO.StreamReader reader = new System.IO.StreamReader(fileStream);
                    menuXML = reader.ReadToEnd();
                    reader.Close();
                    fileStream.Close();
                }
                catch (Exception) {
                }
                return menuXML;
            }
        }

        public string[] ObjectTypeEditors {
            get {
                // This single key is the only one GetEditorForObject acts on.
                return new string[] { "WirelessLocks" };
            }
        }

        public object GetEditorForObject(string objectTypeKey, string objectKey, ControlDisplayType displayStyle, out ControlFrameworkType frameworkType, out string categoryKey, out string screenTitleKey, int securityLevel) {
            // The out parameters get defaults first, so unknown keys still return with every out
            // value assigned.
            frameworkType = 0;
            categoryKey = string.Empty;
            screenTitleKey = string.Empty;
            if (objectTypeKey == "WirelessLocks") {
                frameworkType = ControlFrameworkType.WindowsForm;
                categoryKey = "Configuration";
                screenTitleKey = "String_Wireless_Locks";
                // ShowDialog blocks until the form closes; FormClosed then nulls the field, and
                // the using block disposes the form, so each request gets a fresh form.
                if (wlconfig == null) {
                    wlconfig = new WirelessLockConfiguration();
                    wlconfig.FormClosed += new FormClosedEventHandler(wlconfig_FormClosed);
                    using (Form dialog = wlconfig) {
                        dialog.ShowDialog();
                    }
                    return null;
                }
                else {
                    // An already tracked form is restored and raised instead of creating a second
                    // one.
                    wlconfig.WindowState = FormWindowState.Normal;
                    wlconfig.BringToFront();
                    return null;
                }
            }
            else {
                return null;
            }

        }

        

        /// <summary>
        /// Clearing the field lets the next editor request create a new form.
        /// </summary>
        void wlconfig_FormClosed(object sender, FormClosedEventArgs e) {
            wlconfig = null;
        }

        public event EventHandler<ShellNotifyEventArgs> ShellNotify;

        public event EventHandler<ScreenDisplayNeededEventArgs> ScreenDisplayNeeded;

        /// <summary>
        /// Helper that raises ScreenDisplayNeeded with the screen key and popup type when there are
        /// subscribers.
        /// </summary>
        protected void OnScreenDisplayNeeded(string screenKey, PopupDisplayType popupDisplay) {
            if (ScreenDisplayNeeded != null) {
                ScreenDisplayNeeded(this, new ScreenDisplayNeededEventArgs(screenKey, popupDisplay));
            }
        }

        public bool ShellInterfaceCallBack(ShellNotifyEventArgs args) {
            // Reports the callback as not handled.
            return false;
        }

        public void MenuItemClicked(string menuItemKey, int securityLevel) {
        }

        public void AllPluginsLoaded() {
        }

        public void OnShowSoftwareElevatorService() {

        }

        /// <summary>
        /// Virtual so a subclass can react to shell notifications; the base does nothing.
        /// </summary>
        public virtual void HandleShellNotify(ShellNotifyEventArgs args) {

        }
    }
}
