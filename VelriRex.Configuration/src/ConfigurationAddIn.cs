/*
 * Connects the configuration screens to a host shell. The shell reads the menu layout from an
 * embedded XML resource and the list of supported screen keys. MenuItemClicked turns a clicked
 * menu key into a screen key and raises ScreenDisplayNeeded. GetEditorForObject turns a screen key
 * into a view object, a category and a title resource key, and passes the caller's security level
 * to views that accept it. After all plugins load, and again whenever system settings change,
 * menus are shown or hidden from client settings through ShellMenuItemDisplayStateChanged.
 */
using System;
using VelriRex.Plugin.Interface;
using System.IO;
using System.Reflection;

namespace VelriRex.Configuration
{
  /// <summary>
  /// Plugin entry point for the configuration screens. The shell reaches it through DorteLorPlugin: menu
  /// clicks come in through MenuItemClicked, and screens are built by GetEditorForObject.
  /// </summary>
  public class ConfigurationAddIn : DorteLorPlugin
  {
    #region Instance Data Members

    /// <summary>
    /// Holds the first instance ever constructed; later instances are built normally but never
    /// replace it, so Instance keeps pointing at the first one.
    /// </summary>
    private static ConfigurationAddIn _instance = null;

    /// <summary>
    /// Set through the explicit SetPreferredFramework call and only read back through
    /// PreferredFramework; GetEditorForObject reports WindowsForms in every case whatever is stored
    /// here.
    /// </summary>
    private ControlFrameworkType _preferredFramework;

    #endregion Instance Data Members

    #region Construction & Initialization

    public ConfigurationAddIn()
    {
      // Only the first construction fills the static slot, so a second ConfigurationAddIn leaves
      // Instance pointing at the earlier object.
      if (_instance == null)
      {
        _instance = this;
      }
    }

    #endregion Construction & Initialization

    #region DorteLorPlugIn Members

    /// <summary>
    /// Reports no nested plugins, and callers get null rather than an empty array.
    /// </summary>
    public DorteLorPlugin[] Plugins
    {
      get { return null; }
    }

    /// <summary>
    /// Null until the first ConfigurationAddIn has been constructed.
    /// </summary>
    internal static ConfigurationAddIn Instance
    {
      get { return _instance; }
    }

    public ControlFrameworkType PreferredFramework
    {
      get { return _preferredFramework; }
    }

    /// <summary>
    /// Raises ShellMenuItemDisplayStateChanged with this add-in as sender. With no subscriber the
    /// call does nothing and the state is not stored, so a change fired before anyone subscribes is
    /// not replayed later.
    /// </summary>
    public void FireShellMenuItemDisplayStateChange(string menuItemKey, MenuItemDisplayState displayState)
    {
      if (ShellMenuItemDisplayStateChanged != null)
        ShellMenuItemDisplayStateChanged(this, new ShellMenuItemDisplayStateChangeEventArgs(menuItemKey, displayState));
    }

    public event EventHandler<ShellMenuItemDisplayStateChangeEventArgs> ShellMenuItemDisplayStateChanged;

    #region DorteLorPlugInEditor

    /// <summary>
    /// Explicit interface implementation, so it can be called only through a DorteLorPlugin
    /// reference and not on a ConfigurationAddIn variable.
    /// </summary>
    void DorteLorPlugin.SetPreferredFramework(ControlFrameworkType frameworkType)
    {
      _preferredFramework = frameworkType;
    }

    /// <summary>
    /// The add-in never blocks a log-off, and CanCloseTab below never blocks closing a tab.
    /// </summary>
    public bool CanLogOff()
    {
      return true;
    }

    public bool CanCloseTab()
    {
      return true;
    }

    #endregion DorteLorPlugInEditor

    public string MenuXML
    {
      get
      {
        // Any failure while reading the resource is swallowed and the property returns this empty
        // string. For example, a missing resource makes GetManifestResourceStream return null, the
        // StreamReader constructor then throws ArgumentNullException, and the catch leaves the
        // result empty.
        string resource = string.Empty;
        try
        {
          // The resource is read again on every get, and the name must match the embedded resource
          // name exactly, because the lookup is case-sensitive.
          Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CardAccess.Configuration.MenuXML.xml");
          StreamReader streamReader = new StreamReader(stream);
          resource = streamReader.ReadToEnd();
          streamReader.Close();
          stream.Close();
        }
        catch
        {
        }
        return resource;
      }
    }

    public string[] ObjectTypeEditors
    {
      get
      {
        // A new array is built on each get, so a caller that changes it does not affect later
        // calls. Every key listed here has a case in GetEditorForObject.
        string[] objectTypeEditors = { "Panel", "Reader", "Relay", "Input", "Link", "ActivityLink", "ElevatorFloor", "ElevatorServer", "ElevatorFacility", "CategoryCounter", "ComPort", "TelratixPanel", "TelratixArea", "TelratixZone", "TelratixRelay", "ScriptWizard", "ScriptEditor", "ScriptLink", "ScriptSchedule", "ShuntGroups", "TelratixPermissions", "TelratixRelayPanel", "TelratixZonePanel", "TelratixAreaPanel", "TelratixPanelZones", "TelratixAreaZones", "TelratixZoneAreas", "TelratixPanelAreas", "CentralStationReporting", "Modems" };
        return objectTypeEditors;
      }
    }

    /// <summary>
    /// Builds the editor for one object type key and reports its framework, category and title
    /// resource key through the out parameters. An unknown key returns null with empty category and
    /// title. objectKey is used only by the Telratix cases that take one.
    /// </summary>
    public object GetEditorForObject(string objectTypeKey, string objectKey, ControlDisplayType displayStyle, out ControlFrameworkType frameworkType, out string categoryKey, out string screenTitleKey, int securityLevel)
    {
      // The out parameters get defaults before the switch so they are assigned on every path. An
      // unknown key keeps these values and leaves result null.
      frameworkType = ControlFrameworkType.WindowsForms;
      categoryKey = string.Empty;
      screenTitleKey = string.Empty;
      object result = null;

      // String switch matching is exact and case-sensitive: "panel" matches no case and the method
      // returns null.
      switch (objectTypeKey)
      {
        case "Panel":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_PanelsAmp";
          result = new PanelView();
          break;
        case "Modems":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_Modems";
          result = new NodesView();
          break;
        case "Reader":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_ReadersAmp";
          result = new ReaderView();
          break;
        case "Relay":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_RelaysAmpe";
          result = new RelayView();
          break;
        case "Input":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_InputsAmp";
          result = new InputView();
          break;
        case "Link":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_LinksAmpl";
          result = new LinkView();
          break;
        case "ActivityLink":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_ActivityLinks";
          result = new ActivityLinksView();
          break;
        case "ElevatorFloor":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_ElevatorFloor";
          result = new ElevatorFloorView();
          break;
        case "ElevatorServer":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_ElevatorServer";
          result = new ElevatorServerView();
          break;
        case "ElevatorFacility":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_ElevatorFacility";
          result = new ElevatorFacilityView();
          break;
        case "CategoryCounter":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_Category_CountersAmp";
          result = new CategoryCounterView();
          break;
        case "ComPort":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_ComPortsAmp";
          result = new ComPortsView();
          break;
        // Three keys share one view built around objectKey, while the plain TelratixPanel key
        // below uses the parameterless constructor. All four report the same title key.
        case "TelratixRelayPanel":
        case "TelratixZonePanel":
        case "TelratixAreaPanel":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_TELRATIX_Panels";
          result = new TelratixPanelView(objectKey);
          break;
        case "TelratixPanel":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_TELRATIX_Panels";
          result = new TelratixPanelView();
          break;
        case "TelratixPanelAreas":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_TELRATIX_Areas";
          // The two flags select whether objectKey filters areas by panel or by zone.
          // TelratixZoneAreas passes them the other way round.
          result = new TelratixAreaView(objectKey, true, false);
          break;
        case "TelratixZoneAreas":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_TELRATIX_Areas";
          result = new TelratixAreaView(objectKey, false, true);
          break;
        case "TelratixArea":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_TELRATIX_Areas";
          result = new TelratixAreaView();
          break;
        case "TelratixPanelZones":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_TELRATIX_Zones";
          // Same flag pattern as the area view: objectKey is a panel here and an area in
          // TelratixAreaZones.
          result = new TelratixZoneView(objectKey, true, false);
          break;
        case "TelratixAreaZones":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_TELRATIX_Zones";
          result = new TelratixZoneView(objectKey, false, true);
          break;
        case "TelratixZone":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_TELRATIX_Zones";
          result = new TelratixZoneView();
          break;
        case "TelratixRelay":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_TELRATIX_Relays";
          result = new TelratixRelayView();
          break;
        case "ScriptWizard":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_ScriptWizard";
          // The wizard is shown modally and the call blocks until it closes; the dialog is then
          // disposed.
          using (Scripting.ScriptWizardView dlg = new Scripting.ScriptWizardView())
          {
            dlg.ShowDialog();
          }
          // Returning here gives the shell no editor and skips the security-level step below,
          // although category and title have already been set.
          return null;
        case "ScriptEditor":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_ScriptEditor";
          result = new Scripting.ScriptEditorView();
          break;
        case "ScriptLink":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_ScriptLinks";
          result = new Scripting.ScriptLinksView();
          break;
        case "ScriptSchedule":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_ScriptScheduler";
          result = new Scripting.ScriptScheduleView();
          break;
        case "ShuntGroups":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_ShuntGroups";
          result = new ShuntGroupsView();
          break;
        case "TelratixPermissions":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_TELRATIX_Permissions";
          result = new TelratixPermissionView();
          break;
        case "CentralStationReporting":
          frameworkType = ControlFrameworkType.WindowsForms;
          categoryKey = "Configuration";
          screenTitleKey = "String_CentralStationReporting";
          result = new CentralStationReportingView();
          break;
      }
      // The security level is passed only to views that implement DorteLorPluginEditor. Other views
      // open without it.
      if (result != null)
      {
        // The as cast yields null for views that do not implement the editor interface, so those
        // views skip the assignment instead of throwing.
        DorteLorPluginEditor editor = result as DorteLorPluginEditor;
        if (editor != null)
        {
          editor.SecurityLevel = securityLevel;
        }
      }
      return result;
    }

    public event EventHandler<ShellNotifyEventArgs> ShellNotify;

    public event EventHandler<ScreenDisplayNeededEventArgs> ScreenDisplayNeeded;

    /// <summary>
    /// Raises ScreenDisplayNeeded only when there is a subscriber; MenuItemClicked is its only
    /// caller in this class.
    /// </summary>
    protected void OnScreenDisplayNeeded(string screenKey, PopupDisplayType popupDisplay, int securityLevel)
    {
      if (this.ScreenDisplayNeeded != null)
      {
        this.ScreenDisplayNeeded(this, new ScreenDisplayNeededEventArgs(screenKey, popupDisplay, securityLevel));
      }
    }

    public bool ShellInterfaceCallBack(ShellNotifyEventArgs args)
    {
      // Returns false for every argument, so shell callbacks are never acted on here.
      return false;
    }

    public void MenuItemClicked(string menuItemKey, int securityLevel)
    {
      // Most menu keys map to a screen key with the "Menu" suffix dropped. For example,
      // "ReaderMenu" raises ScreenDisplayNeeded("Reader", MdiChild, securityLevel). Keys not
      // listed, such as the group keys "TelratixMenu", "ScriptingMenu" and "ElevatorMenu" that
      // ShowSystemSettingsControlledMenus toggles, raise nothing.
      switch (menuItemKey)
      {
        case "PanelMenu":
          OnScreenDisplayNeeded("Panel", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "ModemsMenu":
          OnScreenDisplayNeeded("Modems", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "ReaderMenu":
          OnScreenDisplayNeeded("Reader", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "RelayMenu":
          OnScreenDisplayNeeded("Relay", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "InputMenu":
          OnScreenDisplayNeeded("Input", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "LinkMenu":
          OnScreenDisplayNeeded("Link", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "ActivityLinkMenu":
          OnScreenDisplayNeeded("ActivityLink", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "CategoryCounterMenu":
          OnScreenDisplayNeeded("CategoryCounter", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "ComPortMenu":
          OnScreenDisplayNeeded("ComPort", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "TelratixPanelMenu":
          OnScreenDisplayNeeded("TelratixPanel", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "TelratixAreaMenu":
          OnScreenDisplayNeeded("TelratixArea", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "TelratixZoneMenu":
          OnScreenDisplayNeeded("TelratixZone", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "TelratixRelayMenu":
          OnScreenDisplayNeeded("TelratixRelay", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "ScriptEditorMenu":
          OnScreenDisplayNeeded("ScriptEditor", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "ScriptLinkMenu":
          OnScreenDisplayNeeded("ScriptLink", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "ScriptScheduleMenu":
          OnScreenDisplayNeeded("ScriptSchedule", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "ShuntGroupsMenu":
          OnScreenDisplayNeeded("ShuntGroups", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "TelratixPermissionsMenu":
          OnScreenDisplayNeeded("TelratixPermissions", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "CentralStationReportingMenu":
          OnScreenDisplayNeeded("CentralStationReporting", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "CustomMenu":
          // Unlike the other cases, this one passes the menu key unchanged as the screen key.
          OnScreenDisplayNeeded("CustomMenu", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "ElevatorServerMenu":
          OnScreenDisplayNeeded("ElevatorServer", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "ElevatorFloorMenu":
          OnScreenDisplayNeeded("ElevatorFloor", PopupDisplayType.MdiChild, securityLevel);
          break;
        case "ElevatorFacilityMenu":
          OnScreenDisplayNeeded("ElevatorFacility", PopupDisplayType.MdiChild, securityLevel);
          break;
      }
    }

    public void AllPluginsLoaded()
    {
      // Applies the settings-driven menu visibility. OnSystemSettingsChanged runs the same pass,
      // so both start-up and later changes go through one method.
      this.ShowSystemSettingsControlledMenus();
    }

    /// <summary>
    /// Each flag maps only to Enabled or Hidden. A menu hidden earlier becomes enabled again when
    /// its setting is switched back on, because every call re-reads the current client settings.
    /// </summary>
    private void ShowSystemSettingsControlledMenus()
    {
      // The initial true is overwritten before it is first read.
      bool showMenu = true;

      showMenu = VelriRex.BL.ClientDataHandler.ClientData.UseCatCounters();
      this.FireShellMenuItemDisplayStateChange("CategoryCounterMenu",
                                                showMenu ? MenuItemDisplayState.Enabled : MenuItemDisplayState.Hidden);

      showMenu = VelriRex.BL.ClientDataHandler.ClientData.UseAlp();
      this.FireShellMenuItemDisplayStateChange("ActivityLinkMenu",
                                                showMenu ? MenuItemDisplayState.Enabled : MenuItemDisplayState.Hidden);

      // This one result drives two menus: the Telratix menu here and the central-station menu
      // below.
      showMenu = VelriRex.BL.ClientDataHandler.ClientData.UseTelratix();
      this.FireShellMenuItemDisplayStateChange("TelratixMenu",
                                                showMenu ? MenuItemDisplayState.Enabled : MenuItemDisplayState.Hidden);
      // Central-station reporting is tied to the Telratix setting and not to a setting of its own.
      this.FireShellMenuItemDisplayStateChange("CentralStationReportingMenu",
                                                showMenu ? MenuItemDisplayState.Enabled : MenuItemDisplayState.Hidden);

      // Permissions need both Telratix and its permissions option. If either is off, the menu is
      // hidden even when the other is on.
      showMenu = VelriRex.BL.ClientDataHandler.ClientData.UseTelratix() && VelriRex.BL.ClientDataHandler.ClientData.UseTELRATIXPermissions();
      this.FireShellMenuItemDisplayStateChange("TelratixPermissionsMenu",
                                                showMenu ? MenuItemDisplayState.Enabled : MenuItemDisplayState.Hidden);

      showMenu = VelriRex.BL.ClientDataHandler.ClientData.UseScripting();
      this.FireShellMenuItemDisplayStateChange("ScriptingMenu",
                                                showMenu ? MenuItemDisplayState.Enabled : MenuItemDisplayState.Hidden);

      showMenu = VelriRex.BL.ClientDataHandler.ClientData.UseWirelessLocks();
      this.FireShellMenuItemDisplayStateChange("WirelessLocksMenu",
                                                showMenu ? MenuItemDisplayState.Enabled : MenuItemDisplayState.Hidden);

      // Runs last; the Elevator menu depends on a database query rather than a client setting
      // flag.
      OnShowSoftwareElevatorService();
    }

    public void OnShowSoftwareElevatorService()
    {
      // Queries the database on each call. The method is public, so the Elevator menu can be
      // refreshed alone without repeating the other settings checks.
      bool showMenu = VelriRex.Configuration.ConfigurationData.HasConfiguredSoftwareElevCtrl();
      
      this.FireShellMenuItemDisplayStateChange("ElevatorMenu",
                                                showMenu ? MenuItemDisplayState.Enabled : MenuItemDisplayState.Hidden);
    }

    public void OnSystemSettingsChanged()
    {
      this.ShowSystemSettingsControlledMenus();
    }

    public virtual void HandleShellNotify(ShellNotifyEventArgs args)
    {
    }

    #endregion DorteLorPlugIn Members
  }
}
