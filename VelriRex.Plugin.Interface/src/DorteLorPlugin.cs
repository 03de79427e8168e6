using System;

namespace VelriRex.Plugin.Interface
{
    /// <summary>
    /// An add-in that the shell loads from its Plugins folder: it names the screens (editors) it
    /// can build, gives the menu XML that links menu items to them, and builds a screen on request.
    /// </summary>
    public interface DorteLorPlugin
    {
        DorteLorPlugin[] Plugins { get; }
        ControlFrameworkType PreferredFramework { get; }
        void SetPreferredFramework(ControlFrameworkType frameworkType);
        string MenuXML { get; }
        string[] ObjectTypeEditors { get; }
        object GetEditorForObject(string objectTypeKey, string objectKey, ControlDisplayType displayStyle, out ControlFrameworkType frameworkType, out string categoryKey, out string screenTitleKey, int securityLevel);
        void MenuItemClicked(string menuItemKey, int securityLevel);
        void AllPluginsLoaded();
        bool CanLogOff();
        bool CanCloseTab();
        void OnSystemSettingsChanged();
        void OnShowSoftwareElevatorService();
        void HandleShellNotify(ShellNotifyEventArgs args);

        event EventHandler<ShellNotifyEventArgs> ShellNotify;
        event EventHandler<ScreenDisplayNeededEventArgs> ScreenDisplayNeeded;
        event EventHandler<ShellMenuItemDisplayStateChangeEventArgs> ShellMenuItemDisplayStateChanged;
    }

    /// <summary>
    /// A window or panel of the shell that holds a plug-in screen.
    /// </summary>
    public interface DorteLorPluginDisplayHolder
    {
        DorteLorPluginEditor PluginEditor { get; }
    }
}
