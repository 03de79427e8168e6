using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VelriRex.Plugin.Interface;
using System.Reflection;
using System.IO;

namespace VelriRex.Reports
{
    //****************************************************
    /// <summary>
    /// This class provides the startup position for the assembly - it is from here that all other 
    /// classes will be created.
    /// </summary>
    public class ReportsAddIn : DorteLorPlugin
    {
        /// <summary>
        /// Holds the first instance constructed; later instances leave it unchanged, so Instance
        /// always refers to the earliest one.
        /// </summary>
        private static ReportsAddIn _instance;
        private ControlFrameworkType _preferredFramework;
        /// <summary>
        /// Maps each screen name from ObjectTypeEditors to its open report window, or to null while
        /// no window for that name is open.
        /// </summary>
        private Dictionary<string, Form> _reportDictionary = new Dictionary<string, Form>();

        static ReportsAddIn()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ReportsAddIn()
        {
            // Only the first instance is recorded, so a second construction does not replace what
            // Instance returns.
            if (_instance == null)
            {
                _instance = this;
            }
            // This must run before any screen request, because GetEditorForObject indexes the
            // dictionary by screen name and an absent key throws KeyNotFoundException.
            PopulateReportDictionary(); //populate dictionary for keeping track of which forms are open and on what tabs
        }

        /// <summary>
        /// Returns all of the UI plugins under this plugin
        /// </summary>
        public DorteLorPlugin[] Plugins
        {
            get
            {
                // Null means this plugin has no child plugins.
                return null;
            }
        }

        /// <summary>
        /// Provides static access to this class
        /// </summary>
        internal static ReportsAddIn Instance
        {
            get
            {
                return _instance;
            }
        }

        #region" IPlugin Implimentation"
        //****************************************************

        //****************************************************
        /// <summary>
        /// This event fires when a request has been made to change the state of a shell menu item.
        /// </summary>
        public event EventHandler<ShellMenuItemDisplayStateChangeEventArgs> ShellMenuItemDisplayStateChanged = null;

        ///****************************************************
        public ControlFrameworkType PreferredFramework
        {
            get
            {
                return _preferredFramework;
            }
        }

        /// <summary>
        /// Requests the shell to change the display state of a menu item.
        /// </summary>
        /// <param name="menuItemKey"></param>
        public void FireShellMenuItemDisplayStateChange(string menuItemKey, MenuItemDisplayState displayState)
        {
            // With no handler attached the request is dropped; there is no other route for telling
            // the shell to change a menu item.
            if (ShellMenuItemDisplayStateChanged != null)
            {
                ShellMenuItemDisplayStateChanged(this, new ShellMenuItemDisplayStateChangeEventArgs(menuItemKey, displayState));
            }
        }

        //****************************************************
        void DorteLorPlugin.SetPreferredFramework(ControlFrameworkType frameworkType)
        {
            _preferredFramework = frameworkType;
        }

        //****************************************************
        /// <summary>
        /// Returns true/false if the current plugin is ok to Log off,no exit or full screen close
        /// </summary>
        public bool CanLogOff()
        {
            return true;
        }

        //****************************************************
        /// <summary>
        /// Returns true/false if the current plugin is ok to close its tab
        /// </summary>
        public bool CanCloseTab()
        {
            return true;
        }

        //****************************************************
        /// <summary>
        /// Returns the contents of the Menu Config XML.
        /// </summary>
        public string MenuXML
        {
            get
            {

                // Stays empty when the resource cannot be read, so the caller gets an empty string
                // rather than an exception.
                string strXML = string.Empty;
                try
                {
                    Assembly _assembly;
                    Stream _textStream;
                    StreamReader _textStreamReader;

                    _assembly = Assembly.GetExecutingAssembly();
                    // The resource name must match the embedded file's namespace and file name
                    // exactly; otherwise the stream is null and the empty catch leaves strXML
                    // empty.
                    _textStream = _assembly.GetManifestResourceStream("VelriRex.ReportsUI.MenuXML.xml");
                    _textStreamReader = new StreamReader(_textStream);
                    strXML = _textStreamReader.ReadToEnd();
                    // The reader is closed before the stream; when reading fails partway through,
                    // neither is closed here.
                    _textStreamReader.Close();
                    _textStream.Close();
                }
                catch { }

                // This is either the full XML text or an empty string, never null.
                return strXML;
            }
        }

        //****************************************************
        /// <summary>
        /// Populate the name of all the report screen names that need to the opened from respective Add-in
        /// </summary>
        public string[] ObjectTypeEditors
        {
            get
            {
                // The array size must equal the number of entries below; an extra entry past index
                // 21 throws IndexOutOfRangeException, and a missing one leaves a null entry that
                // Dictionary.Add rejects.
                string[] reportScreenNames = new string[22];
                // Each name here becomes a dictionary key and must match a case label in
                // GetEditorForObject for that screen to open.
                reportScreenNames[0] = "AccessGroupsReport";
                reportScreenNames[1] = "ActivityLinksReport";
                reportScreenNames[2] = "AlertResponseReport";
                reportScreenNames[3] = "BadgesReport";
                reportScreenNames[4] = "EventsReport";
                reportScreenNames[5] = "FacilityCodeReport";
                reportScreenNames[6] = "HardwareReport";
                reportScreenNames[7] = "HolidaysReport";
                reportScreenNames[8] = "InListReport";
                reportScreenNames[9] = "LinksReport";
                reportScreenNames[10] = "ModemReport";
                reportScreenNames[11] = "OperatorsReport";
                reportScreenNames[12] = "SystemSettingsReport";
                reportScreenNames[13] = "TimeAndAttendanceReport";
                reportScreenNames[14] = "TimeSchedulesReport";
                reportScreenNames[15] = "PersonnelReport";
                reportScreenNames[16] = "BadgeHolderInReport";
                reportScreenNames[17] = "AuditTrailReport";
                reportScreenNames[18] = "ImportExportUtilityReport";
                reportScreenNames[19] = "ImportPersonnelReport";
                // Unlike the others, this name has no "Report" suffix, and MenuItemClicked maps
                // "ImportPhotoMenu" to it.
                reportScreenNames[20] = "ImportPhoto";
                reportScreenNames[21] = "SysHealthReport";
                return reportScreenNames;
            }
        }

        /// <summary> Populate the _rportDictionary with the report screen names as keys and the forms themselves as values
        /// The form itself stays null here until it is opened.</summary>
        public void PopulateReportDictionary()
        {
            // ObjectTypeEditors builds a new array on each get, so each pass through the loop
            // reads a fresh copy with the same contents.
            for (int j = 0; j < ObjectTypeEditors.Length; j++)
            {
                // Dictionary.Add throws ArgumentException on a duplicate key, so calling this a
                // second time on the same instance, or listing a name twice, fails.
                _reportDictionary.Add(ObjectTypeEditors[j], null);
            }
        }

        //****************************************************
        /// <summary>
        /// Called when the interface needs the screen to call up a given control.
        /// </summary>
        /// <param name="objectTypeKey">The Object Type Key</param>
        /// <param name="objectKey">The key to the Object</param>
        /// <param name="displayStyle">How the control should be displayed</param>
        /// <param name="frameworkType">The framework in which the control resides</param>
        /// <param name="categoryKey">The category in which the control is to be displayed</param>
        /// <param name="screenTitleKey">The title for the screen that contains the control</param>
        /// <param name="securityLevel">The user security level.</param>
        /// <returns>The control to be displayed</returns>
        public object GetEditorForObject(
            string objectTypeKey, 
            string objectKey, 
            ControlDisplayType displayStyle,
            out ControlFrameworkType frameworkType, 
            out string categoryKey, 
            out string screenTitleKey, 
            int securityLevel)
        {
            // The out parameters are given defaults first so that every path, including default,
            // returns with them assigned.
            frameworkType = ControlFrameworkType.WindowsForms;
            categoryKey = string.Empty;
            screenTitleKey = string.Empty;

            // The key must already be in _reportDictionary for any case below to succeed, since
            // indexing a missing key throws.
            switch (objectTypeKey)
            {
                #region 'AccessGroupsReport'
                // Each case sets the shell's category and title keys, then either shows a new
                // window or brings the recorded one forward, and always returns null because the
                // window is shown as a separate form.
                case "AccessGroupsReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Access_Groups";
                    // A new form is created only when the slot is empty; otherwise the recorded
                    // window is brought forward.
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        AccessGroupParameter frmAccessGroup = new AccessGroupParameter();
                        // The window is recorded before FormClosed is hooked and before it is
                        // shown, so a close always finds it in the dictionary and clears the slot.
                        _reportDictionary[objectTypeKey] = frmAccessGroup;
                        // Without this handler the slot would keep the closed form, and later
                        // requests would try to bring a closed window forward instead of opening a
                        // new one.
                        frmAccessGroup.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmAccessGroup.Show();
                    }
                    else
                    {
                        // This brings the recorded window forward without creating another one, so
                        // there is at most one window per screen name.
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    // Null tells the shell that there is no control to embed; the window has
                    // already been shown on its own.
                    return null;
                #endregion

                #region 'ActivityLinksReport'
                case "ActivityLinksReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Activity_Links";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        ActivityLinksParameter frmActivityLink = new ActivityLinksParameter();
                        _reportDictionary[objectTypeKey] = frmActivityLink;
                        frmActivityLink.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmActivityLink.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion
                    
                #region 'AlertResponseReport'
                case "AlertResponseReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "Report_AlertResponse";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        AlertResponseParameter frmAlertResponse = new AlertResponseParameter();
                        _reportDictionary[objectTypeKey] = frmAlertResponse;
                        frmAlertResponse.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmAlertResponse.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 

                #region 'BadgesReport'
                case "BadgesReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Badges";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        BadgeParameter frmBadge = new BadgeParameter();
                        _reportDictionary[objectTypeKey] = frmBadge;
                        frmBadge.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmBadge.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 

                #region 'EventsReport'
                case "EventsReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Events";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        EventParameter frmEvents = new EventParameter();
                        _reportDictionary[objectTypeKey] = frmEvents;
                        frmEvents.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmEvents.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 

                #region 'ImportExportUtilityReport'
                case "ImportExportUtilityReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    // This title key is the same as the one used for EventsReport.
                    screenTitleKey = "String_Events";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        ImportExportUtilityParameter frmImportExport = new ImportExportUtilityParameter();
                        _reportDictionary[objectTypeKey] = frmImportExport;
                        frmImportExport.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmImportExport.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 
                    
                #region 'ImportPersonnelReport'
                case "ImportPersonnelReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    // This title key is the same as the one used for EventsReport.
                    screenTitleKey = "String_Events";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        ImportPersonnelParameter frmImportPersonnel = new ImportPersonnelParameter();
                        _reportDictionary[objectTypeKey] = frmImportPersonnel;
                        frmImportPersonnel.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmImportPersonnel.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 
                    
                #region 'ImportPhoto'
                case "ImportPhoto": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    // This title key is the same as the one used for EventsReport.
                    screenTitleKey = "String_Events";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        ImportPhotoUtilityParameter frmImportPhotoReport = new ImportPhotoUtilityParameter();
                        _reportDictionary[objectTypeKey] = frmImportPhotoReport;
                        frmImportPhotoReport.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmImportPhotoReport.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 

                #region 'FacilityCodeReport'
                case "FacilityCodeReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_FacilityCode";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        FacilityCodeParameter frmFacilityCode = new FacilityCodeParameter();
                        _reportDictionary[objectTypeKey] = frmFacilityCode;
                        frmFacilityCode.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmFacilityCode.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 
                    
                #region 'HardwareReport'
                case "HardwareReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Hardware";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        HardwareParameter frmHardware = new HardwareParameter();
                        _reportDictionary[objectTypeKey] = frmHardware;
                        frmHardware.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmHardware.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 
                    
                #region 'HolidaysReport'
                case "HolidaysReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Holidays";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        HolidaysParameter frmHoliday = new HolidaysParameter();
                        _reportDictionary[objectTypeKey] = frmHoliday;
                        frmHoliday.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmHoliday.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 

                #region 'InListReport'
                case "InListReport": //Bring to front if the same Report window is already open
                case "BadgeHolderInReport": //the same screen, under the Badge Holder In title (multi-APB), in its own window
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = objectTypeKey == "BadgeHolderInReport" ? "String_Badge_Holder_In" : "Report_InList";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        InListParameter frmInList = new InListParameter();
                        _reportDictionary[objectTypeKey] = frmInList;
                        frmInList.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmInList.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion

                #region 'LinksReport'
                case "LinksReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Links";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        LinksParameter frmLink = new LinksParameter();
                        _reportDictionary[objectTypeKey] = frmLink;
                        frmLink.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmLink.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 
                    
                #region 'OperatorsReport'
                case "OperatorsReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Operators";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        OperatorsParameter frmOperator = new OperatorsParameter();
                        _reportDictionary[objectTypeKey] = frmOperator;
                        frmOperator.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmOperator.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 
                    
                #region 'SystemSettingsReport'
                case "SystemSettingsReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_System_Settings";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        SystemSettingsParameter frmSystemSettings = new SystemSettingsParameter();
                        _reportDictionary[objectTypeKey] = frmSystemSettings;
                        frmSystemSettings.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmSystemSettings.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion

                #region 'TimeAndAttendanceReport'
                case "TimeAndAttendanceReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "Report_TimeAndAttendance";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        TimeAndAttendanceParameter frmTimeAndAttendance = new TimeAndAttendanceParameter();
                        _reportDictionary[objectTypeKey] = frmTimeAndAttendance;
                        frmTimeAndAttendance.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmTimeAndAttendance.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 

                #region 'TimeSchedulesReport'
                case "TimeSchedulesReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_TimeSchedules";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        TimeSchedulesParameter frmTimeSchedules = new TimeSchedulesParameter();
                        _reportDictionary[objectTypeKey] = frmTimeSchedules;
                        frmTimeSchedules.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmTimeSchedules.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 

                #region 'PersonnelReport'
                case "PersonnelReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Personnel";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        PersonnelParameter frmPersonnel = new PersonnelParameter();
                        _reportDictionary[objectTypeKey] = frmPersonnel;
                        frmPersonnel.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmPersonnel.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 

                #region 'AuditTrailReport'
                case "AuditTrailReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Audit_Trail";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        AuditTrailParameter frmAuditTrail = new AuditTrailParameter();
                        _reportDictionary[objectTypeKey] = frmAuditTrail;
                        frmAuditTrail.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmAuditTrail.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion

                #region 'ModemReport'
                case "ModemReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Modem";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        ModemParameter frmModemReport = new ModemParameter();
                        _reportDictionary[objectTypeKey] = frmModemReport;
                        frmModemReport.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmModemReport.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 
                    
                #region 'SysHealthReport'
                case "SysHealthReport": //Bring to front if the same Report window is already open
                    frameworkType = ControlFrameworkType.WindowsForms;
                    categoryKey = "Configuration";
                    screenTitleKey = "String_Sys_Health";
                    if (_reportDictionary[objectTypeKey] == null)
                    {
                        SystemHealthParameter frmSysHealthReport = new SystemHealthParameter();
                        _reportDictionary[objectTypeKey] = frmSysHealthReport;
                        frmSysHealthReport.FormClosed += new FormClosedEventHandler(param_FormClosed);
                        frmSysHealthReport.Show();
                    }
                    else
                    {
                        _reportDictionary[objectTypeKey].BringToFront();
                    }
                    return null;
                #endregion 
                    
                #region 'default'
                // Unknown keys leave the defaults set at the top: WindowsForms and empty category
                // and title keys.
                default:
                    return null;
                #endregion
            }
        }

        /// <summary>All Report windows are set to null in the _reportDictionary whenever their FormClosed event is fired. </summary>
        private void param_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The handler is attached only to forms, so this cast holds for every sender that
            // comes through here.
            Form frmSender = (Form)sender;
            // A form that is not recorded leaves the dictionary untouched.
            if (_reportDictionary.ContainsValue(frmSender))
            {
                // A form is recorded under only one key, so the first match is the only one.
                foreach (string reportScreenNamesKey in _reportDictionary.Keys)
                {
                    if (_reportDictionary[reportScreenNamesKey] == frmSender)
                    {
                        _reportDictionary[reportScreenNamesKey] = null; //Setting to null as the window is already closed
                        // This break is needed: the indexer set changes the dictionary during
                        // enumeration of Keys, and continuing the loop would throw
                        // InvalidOperationException.
                        break;
                    }
                }
            }
        }

        /// <summary>Displays the nessecary screen.</summary>
        /// <param name="screenKey">A string that is the key</param>
        /// <param name="popupDisplay">Defines how the screen should be displayed</param>
        protected void OnScreenDisplayNeeded(string screenKey, PopupDisplayType popupDisplay)
        {
            // With no subscriber the request is dropped silently.
            if (ScreenDisplayNeeded != null)
            {
                ScreenDisplayNeeded(this, new ScreenDisplayNeededEventArgs(screenKey, popupDisplay));
            }
        }


        /// <summary>
        /// Fires when one plugin wants to call a method on another
        /// </summary>
        public event EventHandler<ShellNotifyEventArgs> ShellNotify;

        /// <summary>
        /// Is fired when a control needs to be shown to the user, such as a popup window.
        /// </summary>
        public event EventHandler<ScreenDisplayNeededEventArgs> ScreenDisplayNeeded;

        #endregion

        /// <summary>Creates the report screens as soon as a menu selection is made by the user.</summary>
        /// <param name="menuItemKey">A string value that is to be compared in the switch</param>
        /// <param name="securityLevel">Security level for the menu item.</param>
        public void MenuItemClicked(string menuItemKey, int securityLevel)
        {
            // Menu keys are screen names plus the suffix "Menu" (for example "BadgesReportMenu"
            // becomes "BadgesReport"); the screen name sent must match a case in
            // GetEditorForObject.
            switch (menuItemKey)
            {
                case "AccessGroupsReportMenu":
                    OnScreenDisplayNeeded("AccessGroupsReport", PopupDisplayType.AddTab);
                    break;
                case "ActivityLinksReportMenu":
                    OnScreenDisplayNeeded("ActivityLinksReport", PopupDisplayType.AddTab);
                    break;
                case "AlertResponseReportMenu":
                    OnScreenDisplayNeeded("AlertResponseReport", PopupDisplayType.AddTab);
                    break;
                case "BadgesReportMenu":
                    OnScreenDisplayNeeded("BadgesReport", PopupDisplayType.AddTab);
                    break;
                case "EventsReportMenu":
                    OnScreenDisplayNeeded("EventsReport", PopupDisplayType.AddTab);
                    break;
                case "ImportExportUtilityReportMenu":
                    OnScreenDisplayNeeded("ImportExportUtilityReport", PopupDisplayType.AddTab);
                    break;
                case "ImportPersonnelReportMenu":
                    OnScreenDisplayNeeded("ImportPersonnelReport", PopupDisplayType.AddTab);
                    break;
                case "ImportPhotoMenu":
                    OnScreenDisplayNeeded("ImportPhoto", PopupDisplayType.AddTab);
                    break;
                case "FacilityCodeReportMenu":
                    OnScreenDisplayNeeded("FacilityCodeReport", PopupDisplayType.AddTab);
                    break;
                case "HardwareReportMenu":
                    OnScreenDisplayNeeded("HardwareReport", PopupDisplayType.AddTab);
                    break;
                case "HolidaysReportMenu":
                    OnScreenDisplayNeeded("HolidaysReport", PopupDisplayType.AddTab);
                    break;
                case "InListReportMenu":
                    OnScreenDisplayNeeded("InListReport", PopupDisplayType.AddTab);
                    break;
                case "BadgeHolderInReportMenu":
                    OnScreenDisplayNeeded("BadgeHolderInReport", PopupDisplayType.AddTab);
                    break;
                case "LinksReportMenu":
                    OnScreenDisplayNeeded("LinksReport", PopupDisplayType.AddTab);
                    break;
                case "ModemReportMenu":
                    OnScreenDisplayNeeded("ModemReport", PopupDisplayType.AddTab);
                    break;
                case "OperatorsReportMenu":
                    OnScreenDisplayNeeded("OperatorsReport", PopupDisplayType.AddTab);
                    break;
                case "SystemSettingsReportMenu":
                    OnScreenDisplayNeeded("SystemSettingsReport", PopupDisplayType.AddTab);
                    break;
                case "TimeAndAttendanceReportMenu":
                    OnScreenDisplayNeeded("TimeAndAttendanceReport", PopupDisplayType.AddTab);
                    break;
                case "TimeSchedulesReportMenu":
                    OnScreenDisplayNeeded("TimeSchedulesReport", PopupDisplayType.AddTab);
                    break;
                case "PersonnelReportMenu":
                    OnScreenDisplayNeeded("PersonnelReport", PopupDisplayType.AddTab);
                    break;
                case "AuditTrailReportMenu":
                    OnScreenDisplayNeeded("AuditTrailReport", PopupDisplayType.AddTab);
                    break;
                case "SysHealthReportMenu":
                    OnScreenDisplayNeeded("SysHealthReport", PopupDisplayType.AddTab);
                    break;
                // Unknown menu keys are ignored.
                default:
                    break;
            }
        }

        public void AllPluginsLoaded()
        {
            // This runs once all plugins are loaded, so the shell has had the chance to subscribe
            // to ShellMenuItemDisplayStateChanged before the first visibility change is fired.
            ShowSystemSettingsControlledMenus();
        }

        /// <summary>Determines whether the reports should be shown or not.</summary>
        private void ShowSystemSettingsControlledMenus()
        {
            bool blnShowSVRReports = true;
            // The result of UseMultiApb replaces the initial true, so the menu item follows that
            // setting.
            blnShowSVRReports = BL.ClientDataHandler.ClientData.UseMultiApb();
            // True shows BadgeHolderInReportMenu and false hides it; the shell receives this only
            // if it has subscribed to the event.
            FireShellMenuItemDisplayStateChange("BadgeHolderInReportMenu", blnShowSVRReports == true ? MenuItemDisplayState.Visible : MenuItemDisplayState.Hidden);
        }

        //****************************************************
        /// <summary>
        /// Called when a system setting is changed so that this UI can determine what is
        /// shown or enabled/disabled.
        /// </summary>
        public void OnSystemSettingsChanged()
        {
            // Visibility is worked out again on every settings change, so turning the setting off
            // hides the menu item again.
            ShowSystemSettingsControlledMenus();
        }

      

        public void OnShowSoftwareElevatorService()
        {
        }

        #region DorteLorPlugin Members

        public virtual void HandleShellNotify(ShellNotifyEventArgs args)
        {
        }

        #endregion
    }
}
