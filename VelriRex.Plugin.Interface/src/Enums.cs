namespace VelriRex.Plugin.Interface
{
    /// <summary>
    /// The UI framework of a screen. The shell hosts a WPF screen in an ElementHost and adds every
    /// other kind as a Windows Forms control. The add-ins spell Windows Forms in several ways.
    /// </summary>
    public enum ControlFrameworkType
    {
        None,
        WindowsForms,
        WPF,
        Unknown,
        NetFramework,
        PlugInFramework,
        Infragistics,
        Tabbed,
        VBNET,
        WinForms = WindowsForms,
        Winforms = WindowsForms,
        WindowsForm = WindowsForms,
        WinForm = WindowsForms
    }

    /// <summary>
    /// How the shell is asked to show a screen.
    /// </summary>
    public enum ControlDisplayType
    {
        Embedded,
        Popup
    }

    /// <summary>
    /// Where the shell shows a screen: Dialog, Window and AlwaysOnTopWindow open a popup window,
    /// every other value a tab of the main window.
    /// </summary>
    public enum PopupDisplayType
    {
        None,
        Embedded,
        FullScreen,
        AddTab,
        MdiChild,
        Dialog,
        Window,
        AlwaysOnTopWindow
    }

    /// <summary>
    /// State of a menu item, toolbar button or custom button. Enabled, Disabled, ViewOnly and
    /// Hidden follow the security levels (see ToolbarHelper.GetMenuItemDisplayState); the other
    /// names are the spellings that the shell and the add-ins use for the same three states.
    /// </summary>
    public enum MenuItemDisplayState
    {
        None,
        Enabled,
        Disabled,
        Hidden,
        ViewOnly,
        SavePrivilege,
        AssignApbPrivilege,
        EditDeletePrivilege,
        Enable = Enabled,
        Visible = Enabled,
        VisibleEnabled = Enabled,
        EnabledAndVisible = Enabled,
        ON = Enabled,
        Disable = Disabled,
        DISABLED = Disabled,
        VisibleDisabled = Disabled,
        Hide = Hidden,
        HideAndDisable = Hidden,
        DisabledAndHidden = Hidden,
        EnabledAndHidden = Hidden
    }
}
