/*
 * Gives client applications one static access point to the main business layer server and to the
 * settings it serves. EnsureConnectionSetup builds or re-checks a .NET Remoting proxy to that
 * server and raises connection status events. For workstation and server-configurator clients it
 * also attaches a local ComServerImpl to the server. The license calls and the settings getters
 * then call through that proxy. System, operator and workstation settings arrive as data sets, are
 * cached in static fields, and are reloaded when missing or when the cached system settings carry
 * a different company number. Each settings accessor returns a fixed default (false, -1, 0, an
 * empty string or black) when its settings object could not be loaded, and most failures clear
 * bConnectionSetup so that the next EnsureConnectionSetup call reconnects.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Threading;

using VelriRex.KnownObjects;
using VelriRex.Logging;
using VelriRex.Messaging;
using VelriRex.Messaging.Common;
using CardAccess.Settings;

using Telratix.Common;

namespace VelriRex.BL.ClientDataHandler
{
    public partial class ClientData
    {
        #region Static Data Members...

        /// <summary>
        /// Remoting proxy to the business layer server, assigned only inside EnsureConnectionSetup.
        /// ValidLicense calls it without first ensuring a connection, so it relies on an earlier
        /// setup having run. If it is still null there, the resulting exception is caught and its
        /// message returned.
        /// </summary>
        private static IMainBusinessLayer _mbl;

        /// <summary>
        /// Backing field for CurrentOperator. LoadOperatorSettings reads OperatorId straight from
        /// this field, so it must be set before operator settings are loaded.
        /// </summary>
        private static CurrentOperatorClass currentOperator;
        /// <summary>
        /// Cached connection state returned by EnsureConnectionSetup. Any call that fails against
        /// the server sets it to false, which forces a full reconnect attempt on the next
        /// EnsureConnectionSetup call.
        /// </summary>
        private static bool bConnectionSetup;
        /// <summary>
        /// Created lazily once per process in EnsureConnectionSetup. The same instance is offered
        /// to the server again after reconnects.
        /// </summary>
        private static ComServerImpl _comServerImpl;
        private static CoreObjectDefCollection _objectDefs;
        /// <summary>
        /// Filled on first read of Settings, which also loads its file. Every host, port, database
        /// and retry value below comes from it.
        /// </summary>
        private static CardAccessSettings config;
        /// <summary>
        /// Cached system settings. Its CompanyNumber is compared with CompanyNumber by all three
        /// settings getters, so a company change invalidates operator and workstation settings as
        /// well.
        /// </summary>
        private static SystemSettingsClass systemSettings;
        private static OperatorSettingsClass operatorSettings;
        private static WorkstationSettingsClass workstationSettings;
        /// <summary>
        /// Empty or null means the getter rebuilds the text from the localized string and the
        /// current host and port.
        /// </summary>
        private static string connectionToServerMessage;
        static Assembly assemblyInfo;
        #endregion

        #region Static Event Methods...
        private static ApbBroadcastEventHandler _APBBroadcastEvent;
        public static ZenmezoCallBackEventHandler ZenmezoCallBackEvent;
        public static ZenmezoApbBroadcastEventHandler HCSAPBBroadcastEvent;
        public static WirelessToZenmezoApbBroadcastEventHandler WirelessToHCSAPBBroadcastEvent;
        public static MBLBroadcastEventHandler BroadcastMblStatusEvent;
        public static NotifyHandler NotifyEvent;
        #endregion

        private static int companyNumber;
        /// <summary>
        /// Wraps _pErrroString. LoadSystemSettings writes the error text from its query, or the
        /// exception message, into it.
        /// </summary>
        public static string pErrorString
        {
            get { return _pErrroString; }
            set { _pErrroString = value; }
        }
        /// <summary>
        /// Wraps _nLastErrrCode. EnsureConnectionSetup sets it to 101 after a connection exception.
        /// It sets 102 or 103 when the server answers but its database does not, chosen by
        /// CheckDatabaseConfig. Nothing here resets it.
        /// </summary>
        public static int LastErrorCode
        {
            get { return _nLastErrrCode; }
            set { _nLastErrrCode = value; }
        }
        /// <summary>
        /// False whenever no operator is logged in. Otherwise it compares the operator's
        /// PreferredDisplayType, not the DisplayType from operator settings.
        /// </summary>
        public static bool ObmelorMode
        {
            get
            {
                bool ObmelorMode = false;

                if (null != CurrentOperator)
                {
                    ObmelorMode = CurrentOperator.PreferredDisplayType == ClientAppDisplayType.Obmelor;
                }

                return ObmelorMode;
            }
        }

        private static SubscriberObject alertObject;
        
        /// <summary>
        /// Gets or Sets a CurrentOperatorClass object that contains the current operator logged into the system.
        /// </summary>
        public static CurrentOperatorClass CurrentOperator
        {
            get { return currentOperator; }
            set
            {
                // The device cache is cleared only when a different operator object is assigned.
                // Assigning the same instance again keeps the cache. The cached operatorSettings
                // are not reset here; they reload only under the conditions in OperatorSettings().
                if (currentOperator != value)
                {
                    _cachedOperatorDevices.Clear();
                    currentOperator = value;
                }
            }
        }
        
        /// <summary>
        /// Gets the ConfigurationSettingsFile object which contains configuration info .
        ///</summary>
        public static CardAccessSettings Settings
        {
            get
            {
                // Loaded once on first access and reused afterwards. Later changes to the file are
                // not seen until the process restarts.
                if (null == config)
                {
                    config = new CardAccessSettings();
                    config.LoadEsfFile();
                }
                return config;
            }
        }
        
        /// <summary>
        /// Gets the Host machine's unc name currently running this application.
        /// </summary>
        public static string WorkStationName
        {
            // The UNC name is also the key for the workstation settings query and the ZENMEZO
            // number lookup in EnsureConnectionSetup.
            get { return Settings.LocalMachineUNCName; }
        }
        
        /// <summary>
        /// Gets the workstationType of the Host machine's unc name currently running this application.
        /// </summary>
        public static string WorkStationType
        {
            // Returns Settings.WorkstationName, not the UNC name that WorkStationName returns.
            get { return Settings.WorkstationName; }
        }

        /// <summary>
        /// Gets the Business Layer Server Host name.
        /// </summary>
        public static string BusinessServerHost
        {
            get { return Settings.BusinessServerHost; }
        }

        /// <summary>
        /// Gets the Live COM database this application is using.
        /// </summary>
        public static string LiveCOMDBDatabase
        {
            get { return Settings.LiveCOMDBDatabase; }
        }

        /// <summary>
        /// Gets the Live Configuration database this application is using.
        /// </summary>
        public static string LiveConfigurationDatabase
        {
            get { return Settings.LiveConfigurationDatabase; }
        }

        /// <summary>
        /// Gets the Live Events database this application is using.
        /// </summary>
        public static string LiveEventsDatabase
        {
            get { return Settings.LiveEventsDatabase; }
        }

        /// <summary>
        /// Gets the Live Configuration database server this application is using.
        /// </summary>
        public static string LiveConfigurationServer
        {
            get { return Settings.LiveConfigurationServer; }
        }

        /// <summary>
        /// Gets the Live Events database server this application is using.
        /// </summary>
        public static string LiveEventsServer
        {
            get { return Settings.LiveEventsServer; }
        }

        /// <summary>
        /// Gets the Operator's prefered display type.
        /// </summary>
        public static ClientAppDisplayType DisplayType
        {
            get
            {
                ClientAppDisplayType displayType = ClientAppDisplayType.Auto;
                // Falls back to Auto when OperatorSettings() returns null, for example when no
                // operator is logged in and nothing was cached earlier.
                if (OperatorSettings() != null) { displayType = OperatorSettings().DisplayType; }
                return displayType;
            }
        }

        /// <summary>
        /// Gets or Sets the number of alerts held pending. Useful in displaying Activity Information 
        /// </summary>
        public static int PendingAlertCount { get; set; }

        /// <summary>
        /// Gets or Sets the message to render to the client whenever we lose connection with our BL server.
        /// </summary>
        public static string ConnectionToServerMessage
        {
            get
            {
                // Built lazily so the language text is read only when first needed. The result is
                // the localized line, a newline, then "host:port" of the business server. Setting
                // the property to null or empty makes the next read rebuild it.
                if (string.IsNullOrEmpty(connectionToServerMessage))
                {
                    connectionToServerMessage = string.Concat(Languages.LanguageLoader.GetText("String_ConnectionToServer"), Environment.NewLine, string.Format("{0}:{1}", ClientData.Settings.BusinessServerHost, ClientData.Settings.BusinessServerPort));
                }
                return connectionToServerMessage;
            }
            set { connectionToServerMessage = value; }
        }

        /// <summary>
        /// Gets the Currently Executing Assembly information
        /// </summary>
        public static Assembly AssemblyInfo
        {
            get
            {
                // Cached after the first call. The executing assembly is the one that contains
                // this class.
                if (assemblyInfo == null)
                {
                    assemblyInfo = Assembly.GetExecutingAssembly();
                }
                return assemblyInfo;
            }
        }

        /// <summary>
        /// Gets or Sets an event  that holds the APB broadcasting method.
        /// </summary>
        public static ApbBroadcastEventHandler ApbBroadcastEvent { get { return _APBBroadcastEvent; } set { _APBBroadcastEvent = value; } }

        #region Static Helper Methods...
        /// <summary>
        /// Returns a valid dataset.
        /// </summary>
        /// <param name="ds">DataSet to be checked for validity.</param>
        /// <returns>A valid dataset or null.</returns>
        public static DataSet ValidDataSet(DataSet ds)
        {
            // Only the first table is examined. A data set whose first table is empty returns null
            // even when later tables have rows.
            if ((ds == null) || (ds.Tables.Count == 0) || (ds.Tables[0].Rows.Count == 0)) { return null; } else { return ds; }
        }
        /// <summary>
        /// Evaluates the validity pf the entered license.
        /// </summary>
        /// <param name="pQuery">A string containing the actual license.</param>
        /// <param name="pErrString">Returns an error string if there was an error.</param>
        /// <returns>True for a valid license and false otherwise.</returns>
        public static bool ValidLicense(string pQuery, ref string pErrString)
        {
            try
            {
                // The loop runs for i = 0 to 5, giving six attempts. Each failed attempt,
                // including the sixth, is followed by a 5000 ms sleep, so a license that never
                // validates blocks the caller for about 30 seconds.
                for (int i = 0; i <= 5; i++)
                {
                    if (_mbl.isValidLicense(pQuery, ref pErrString, Constants.MachineName)) return true;

                    // A "WorkstationCount" query gets no retries: its first negative answer is
                    // returned at once.
                    if (pQuery == "WorkstationCount") return false;

                    Thread.Sleep(5000);
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception, including a remoting failure, ends the retries immediately. The
                // exception message replaces whatever the server wrote into pErrString.
                pErrString = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Same six-attempt retry logic as the overload above, but checks the license for the given
        /// UNC name instead of Constants.MachineName.
        /// </summary>
        public static bool ValidLicense(string pQuery, string uncName, ref string pErrString)
        {
            try
            {
                for (int i = 0; i <= 5; i++)
                {
                    if (_mbl.isValidLicense(pQuery, ref pErrString, uncName)) return true;

                    if (pQuery == "WorkstationCount") return false;

                    Thread.Sleep(5000);
                }
                return false;
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
                return false;
            }
        }

        public static bool RefreshLicense(ref string pErrString)
        {
            try
            {
                pErrString = string.Empty;
                // The exception is thrown inside the try, so a missing connection reaches the
                // caller as false with the connection message in pErrString, never as an
                // exception.
                if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
                return _mbl.RefreshLicense();
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
                return false;
            }
        }

        public static LicenseDetails GetLicenseInfo(out string pErrString)
        {
            try
            {
                pErrString = string.Empty;
                // As in RefreshLicense, a connection failure becomes a null result with the
                // message in pErrString. On success pErrString stays empty because it is cleared
                // first.
                if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
                return _mbl.GetLicenseDetails();
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
                return null;
            }
        }
        #endregion
		
        #region SystemSettings...
        /// <summary>
        /// Returns true if [Use MultiApb is enabled].
        /// </summary>
        /// <remarks>Multiple APB's license.</remarks>
        /// <returns><c>true</c> if [use multi apb]; otherwise, <c>false</c>.</returns>
        public static bool UseMultiApb()
        {
            // Every accessor in this region follows one pattern: read the cached system settings,
            // or return a default when they cannot be loaded. Booleans default to false here. When
            // the first SystemSettings() call returns null, the second call in the same line
            // triggers another load attempt.
            bool useMultiApb = false;
            if (SystemSettings() != null) { useMultiApb = SystemSettings().UseMultiApb; }
            return useMultiApb;
        }
        /// <summary>
        /// Returns true if catalyst access level counters license is enabled.
        /// </summary>
        /// <returns></returns>
        public static bool UseCatCounters()
        {
            bool useCatCounters = false;
            if (SystemSettings() != null) { useCatCounters = SystemSettings().UseCatCounters; }
            return useCatCounters;
        }
        /// <summary>
        /// Returns true if the extra large customer license which includes ALP is enabled.
        /// </summary>
        /// <returns></returns>
        public static bool UseAlp()
        {
            bool useAlp = false;
            if (SystemSettings() != null) { useAlp = SystemSettings().UseAlp; }
            return useAlp;
        }
        /// <summary>
        /// Returns true if the extra large customer license which includes the Basic Security System is enabled.
        /// </summary>
        /// <returns></returns>
        public static bool UseTelratix()
        {
            bool useTelratix = false;
            if (SystemSettings() != null) { useTelratix = SystemSettings().UseTelratix; }
            return useTelratix;
        }
        /// <summary>
        /// Returns true if the scripting license is active.
        /// </summary>
        /// <deprecated></deprecated>
        /// <returns></returns>
        public static bool UseScripting()
        {
            bool useScripting = false;
            if (SystemSettings() != null) { useScripting = SystemSettings().UseScripting; }
            return useScripting;
        }
        /// <summary>
        /// Returns true if the HOL license is active.
        /// </summary>
        /// <deprecated></deprecated>
        /// <returns></returns>
        public static bool UseHol()
        {
            bool useHol = false;
            if (SystemSettings() != null) { useHol = SystemSettings().UseHol; }
            return useHol;
        }
        /// <summary>
        /// Returns true if the Video License is enabled.
        /// </summary>
        /// <returns></returns>
        public static bool UseVideo()
        {
            bool useVideo = false;
            if (SystemSettings() != null) { useVideo = SystemSettings().UseVideo; }
            return useVideo;
        }
        /// <summary>
        /// Returns true if Group License is enabled.
        /// </summary>
        /// <returns></returns>
        public static bool EnforceGroups()
        {
            bool enforceGroups = false;
            if (SystemSettings() != null) { enforceGroups = SystemSettings().EnforceGroups; }
            return enforceGroups;
        }

        /// <summary>
        /// Returns true if Site Code + Badge License is enabled.
        /// </summary>
        /// <returns></returns>
        public static bool FacBadge()
        {
            bool facBadge = false;
            if (SystemSettings() != null) { facBadge = SystemSettings().FacBadge; }
            return facBadge;
        }

        /// <summary>
        /// Returns true if site wants to hide pincode.
        /// </summary>
        /// <returns></returns>
        public static bool HidePinCode()
        {
            bool hidePinCode = false;
            if (SystemSettings() != null) { hidePinCode = SystemSettings().HidePinCode; }
            return hidePinCode;
        }

        /// <summary>
        /// Returns true if site wants to hide ssn.
        /// </summary>
        /// <returns></returns>
        public static bool HideSSN()
        {
            bool hideSSN = false;
            if (SystemSettings() != null) { hideSSN = SystemSettings().HideSSN; }
            return hideSSN;
        }

        /// <summary>
        /// Returns true if site wants to hide Middle name.
        /// </summary>
        /// <returns></returns>
        public static bool HideMiddleName()
        {
            bool hideMiddleName = false;
            if (SystemSettings() != null) { hideMiddleName = SystemSettings().HideMiddleName; }
            return hideMiddleName;
        }

        public static bool UseTELRATIXPermissions()
        {
            bool useTELRATIXPermissions = false;
            if (SystemSettings() != null) { useTELRATIXPermissions = SystemSettings().UseTELRATIXPermissions; }
            return useTELRATIXPermissions;
        }
        /// <summary>
        /// Returns true if enabled.
        /// </summary>
        /// <returns></returns>
        public static bool UseAutoAck()
        {
            bool useautoack = false;
            if (SystemSettings() != null) { useautoack = SystemSettings().UseAutoAck; }
            return useautoack;
        }

        /// <summary>
        /// Returns true if enabled.
        /// </summary>
        /// <returns></returns>
        public static bool AutoCreateDevice()
        {
            bool AutoCreateDevice = false;
            if (SystemSettings() != null) { AutoCreateDevice = SystemSettings().AutoCreateDevice; }
            return AutoCreateDevice;
        }
        public static bool UseStrongPasswords()
        {
            bool usestrongpasswords = false;
            if (SystemSettings() != null) { usestrongpasswords = SystemSettings().UseStrongPasswords; }
            return usestrongpasswords;
        }
        public static bool UseCustomMenu()
        {
            bool useCustomMenu = false;
            if (SystemSettings() != null) { useCustomMenu = SystemSettings().UseCustomMenu; }
            return useCustomMenu;
        }
        /// <summary>
        /// Integer system settings in this region default to -1 when the settings could not be
        /// loaded. RespSchedule, PrintPriority and PrintBySchedule default to 0 instead.
        /// </summary>
        public static int BadgeLen()
        {
            int badgelen = -1;
            if (SystemSettings() != null) { badgelen = SystemSettings().BadgeLen; }
            return badgelen;
        }

        public static int TagType()
        {
            int tagType = -1;
            if (SystemSettings() != null) { tagType = SystemSettings().TagType; }
            return tagType;
        }

        public static int UsePIV()
        {
            int usePIV = -1;
            if (SystemSettings() != null) { usePIV = SystemSettings().UsePIV; }
            return usePIV;
        }
        public static int UseHostTz()
        {
            int hostTZ = -1;
            if (SystemSettings() != null) { hostTZ = SystemSettings().UseHostTz; }
            return hostTZ;
        }
        public static int MaxAccessGroups()
        {
            int MaxAccessGroups = -1;
            if (SystemSettings() != null) { MaxAccessGroups = SystemSettings().MaxAccessGroups; }
            return MaxAccessGroups;
        }
        public static int AutoAckPriority()
        {
            int autoack = -1;
            if (SystemSettings() != null) { autoack = SystemSettings().AutoAckPriority; }
            return autoack;
        }
        public static int PasswordMaxLength()
        {
            int MaxLen = -1;
            if (SystemSettings() != null) { MaxLen = SystemSettings().PasswordMaxLength; }
            return MaxLen;
        }
        public static int PasswordMinLength()
        {
            int MinLen = -1;
            if (SystemSettings() != null) { MinLen = SystemSettings().PasswordMinLength; }
            return MinLen;
        }
        public static int PasswordMinNonAlphaChars()
        {
            int MinNonAlphaChars = -1;
            if (SystemSettings() != null) { MinNonAlphaChars = SystemSettings().PasswordMinNonAlphaChars; }
            return MinNonAlphaChars;
        }
        /// <summary>
        /// Returns an empty string, not null, when system settings are unavailable. A caller that
        /// builds a regular expression from it gets an empty pattern.
        /// </summary>
        public static string PasswordRegEx()
        {
            string passwordRegEx = string.Empty;
            if (SystemSettings() != null) { passwordRegEx = SystemSettings().PasswordRegEx; }
            return passwordRegEx;
        }
        /// <summary>
        /// Defaults to 0 rather than -1, as do PrintPriority and PrintBySchedule below.
        /// </summary>
        public static int RespSchedule()
        {
            int respSchedule = 0;
            if (SystemSettings() != null) { respSchedule = SystemSettings().RespSchedule; }
            return respSchedule;
        }
        public static int PrintPriority()
        {
            int printPriority = 0;
            if (SystemSettings() != null) { printPriority = SystemSettings().PrintPriority; }
            return printPriority;
        }
        public static int PrintBySchedule()
        {
            int printBySchedule = 0;
            if (SystemSettings() != null) { printBySchedule = SystemSettings().PrintBySchedule; }
            return printBySchedule;
        }
        public static bool UseFacilityMaps()
        {
            bool useFacilityMaps = false;
            if (SystemSettings() != null) { useFacilityMaps = SystemSettings().UseFacilityMaps; }
            return useFacilityMaps;
        }

        /// <summary>
        /// is EPIBuilder Installed or not
        /// </summary>
        /// <returns></returns>
        public static bool IsEPIBuilderInstalled()
        {
            bool EPIBuilderInstalled = false;
            if (SystemSettings() != null) { EPIBuilderInstalled = SystemSettings().EPIBuilderInstalled; }
            return EPIBuilderInstalled;
        }

        public static bool EnablePrivacySettings()
        {
            bool EnablePrivacySettings = false;
            if (SystemSettings() != null) { EnablePrivacySettings = SystemSettings().EnablePrivacySettings; }
            return EnablePrivacySettings;
        }

        #endregion

        #region OperatorSettings...
        public static bool ShowQuickSearch()
        {
            bool showQuickSearch = false;
            if (OperatorSettings() != null) { showQuickSearch = OperatorSettings().ShowQuickSearch; }
            return showQuickSearch;
        }
        public static bool SearchOnChange()
        {
            bool searchOnChange = false;
            if (OperatorSettings() != null) { searchOnChange = OperatorSettings().SearchOnChange; }
            return searchOnChange;
        }

        /// <summary>
        /// Although grouped with operator settings, this and the AD accessors below read
        /// SystemSettings(), so they do not depend on an operator being logged in.
        /// </summary>
        public static string LDAPPath()
        {
            string LDAPPath = String.Empty;
            if (SystemSettings() != null) { LDAPPath = SystemSettings().LDAPPath; }
            return LDAPPath;
        }
        public static string ADUserName()
        {
            string ADUserName = String.Empty;
            if (SystemSettings() != null) { ADUserName = SystemSettings().ADUserName; }
            return ADUserName;
        }
        public static string ADUserPassword()
        {
            string ADUserPassword = String.Empty;
            if (SystemSettings() != null) { ADUserPassword = SystemSettings().ADUserPassword; }
            return ADUserPassword;
        }
        public static bool EnabledADUserIntegration()
        {
            bool EnabledADUserIntegration = false;
            if (SystemSettings() != null) { EnabledADUserIntegration = SystemSettings().EnabledADUserIntegration; }
            return EnabledADUserIntegration;
        }
        public static bool EnabledBadgeNotOverwrite()
        {
            bool EnabledBadgeNotOverwrite = false;
            if (SystemSettings() != null) { EnabledBadgeNotOverwrite = SystemSettings().EnabledBadgeNotOverwrite; }
            return EnabledBadgeNotOverwrite;
        }
        public static bool SyncExlcudeADReadUser()
        {
            bool SyncExlcudeADReadUser = false;
            if (SystemSettings() != null) { SyncExlcudeADReadUser = SystemSettings().SyncExlcudeADReadUser; }
            return SyncExlcudeADReadUser;
        }
        /// <summary>
        /// Defaults to 0 when system settings are unavailable.
        /// </summary>
        public static int ADSyncInterval()
        {
            int ADSyncInterval = 0;
            if (SystemSettings() != null) { ADSyncInterval = SystemSettings().ADSyncInterval; }
            return ADSyncInterval;
        }
        #endregion
        #region WorkstationSettings...
        /// <summary>
        /// Returns true if enabled.
        /// </summary>
        /// <returns></returns>
        public static bool ArchLockSideBtn()
        {
            // Reads SystemSettings(), not WorkstationSettings(), despite sitting in the
            // workstation region.
            bool ArchLockSideBtn = false;
            if (SystemSettings() != null) { ArchLockSideBtn = SystemSettings().ArchLockSideBtn; }
            return ArchLockSideBtn;
        }
        /// <summary>
        /// Returns true if badging is enabled.
        /// </summary>
        /// <returns></returns>
        public static bool UseBadging()
        {
            // The remaining accessors read WorkstationSettings(), which is keyed by this machine's
            // UNC name. Their defaults are false, -1, an empty string or Color.Black when the
            // workstation row could not be loaded.
            bool useBadging = false;
            if (WorkstationSettings() != null) { useBadging = WorkstationSettings().UseBadging; }
            return useBadging;
        }

        public static int BadgingOption()
        {
            int badgingOption = -1;
            if (WorkstationSettings() != null) { badgingOption = WorkstationSettings().BadgingOption; }
            return badgingOption;
        }

        public static bool UseEventPrinting()
        {
            bool useEventPrinting = false;
            // Exposes the workstation's UsePrinting value under a different name.
            if (WorkstationSettings() != null) { useEventPrinting = WorkstationSettings().UsePrinting; }
            return useEventPrinting;
        }

        public static bool UseLinePrinterMode()
        {
            bool useLinePrinterMode = false;
            if (WorkstationSettings() != null) { useLinePrinterMode = WorkstationSettings().UseLinePrinterMode; }
            return useLinePrinterMode;
        }

        public static bool UseAlertSound()
        {
            bool useAlertSound = false;
            if (WorkstationSettings() != null) { useAlertSound = WorkstationSettings().UseAlertSound; }
            return useAlertSound;
        }

        public static bool UseWirelessLocks()
        {
            bool useWirelessLocks = false;
            if (WorkstationSettings() != null) { useWirelessLocks = WorkstationSettings().UseWirelessLocks; }
            return useWirelessLocks;
        }

        /// <summary>
        /// Returns true if Software controlled elevator control enabled.
        /// </summary>
        /// <returns></returns>
        public static bool EnableSoftwareElevCtrl()
        {
            bool EnableSoftwareElevCtrl = false;
            if (WorkstationSettings() != null)
            {
                EnableSoftwareElevCtrl = WorkstationSettings().EnableSoftwareElevCtrl;
            }
            return EnableSoftwareElevCtrl;
        }
        public static string ReportPrinter()
        {
            string reportPrinter = string.Empty;
            if (WorkstationSettings() != null) { reportPrinter = WorkstationSettings().ReportPrinter; }
            return reportPrinter;
        }

        public static string EventPrinter()
        {
            string eventPrinter = string.Empty;
            if (WorkstationSettings() != null) { eventPrinter = WorkstationSettings().EventPrinter; }
            return eventPrinter;
        }

        /// <summary>
        /// The four sound intervals, spans and priorities are parallel settings numbered 1 to 4.
        /// Each defaults to -1 when workstation settings are missing.
        /// </summary>
        public static int AlertSoundInterval1()
        {
            int alertSoundInterval1 = -1;
            if (WorkstationSettings() != null) { alertSoundInterval1 = WorkstationSettings().AlertSoundInterval1; }
            return alertSoundInterval1;
        }

        public static int AlertSoundInterval2()
        {
            int alertSoundInterval2 = -1;
            if (WorkstationSettings() != null) { alertSoundInterval2 = WorkstationSettings().AlertSoundInterval2; }
            return alertSoundInterval2;
        }

        public static int AlertSoundInterval3()
        {
            int alertSoundInterval3 = -1;
            if (WorkstationSettings() != null) { alertSoundInterval3 = WorkstationSettings().AlertSoundInterval3; }
            return alertSoundInterval3;
        }

        public static int AlertSoundInterval4()
        {
            int alertSoundInterval4 = -1;
            if (WorkstationSettings() != null) { alertSoundInterval4 = WorkstationSettings().AlertSoundInterval4; }
            return alertSoundInterval4;
        }

        public static int ResponseSoundInterval()
        {
            int responseSoundInterval = -1;
            if (WorkstationSettings() != null) { responseSoundInterval = WorkstationSettings().ResponseSoundInterval; }
            return responseSoundInterval;
        }

        public static int AlertSpan1()
        {
            int retVal = -1;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertSpan1; }
            return retVal;
        }

        public static int AlertSpan2()
        {
            int retVal = -1;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertSpan2; }
            return retVal;
        }

        public static int AlertSpan3()
        {
            int retVal = -1;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertSpan3; }
            return retVal;
        }

        public static int AlertSpan4()
        {
            int retVal = -1;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertSpan4; }
            return retVal;
        }

        public static int MaxAlertPriority1()
        {
            int retVal = -1;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().MaxAlertPriority1; }
            return retVal;
        }

        public static int MaxAlertPriority2()
        {
            int retVal = -1;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().MaxAlertPriority2; }
            return retVal;
        }

        public static int MaxAlertPriority3()
        {
            int retVal = -1;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().MaxAlertPriority3; }
            return retVal;
        }

        public static int MaxAlertPriority4()
        {
            int retVal = -1;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().MaxAlertPriority4; }
            return retVal;
        }

        /// <summary>
        /// Black is the fallback color when workstation settings could not be loaded.
        /// </summary>
        public static Color AlertColor1()
        {
            Color retVal = Color.Black;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertColor1; }
            return retVal;
        }

        public static Color AlertColor2()
        {
            Color retVal = Color.Black;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertColor2; }
            return retVal;
        }

        public static Color AlertColor3()
        {
            Color retVal = Color.Black;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertColor3; }
            return retVal;
        }

        public static Color AlertColor4()
        {
            Color retVal = Color.Black;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertColor4; }
            return retVal;
        }

        public static string AlertSound1()
        {
            string retVal = string.Empty;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertSound1; }
            return retVal;
        }

        public static string AlertSound2()
        {
            string retVal = string.Empty;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertSound2; }
            return retVal;
        }

        public static string AlertSound3()
        {
            string retVal = string.Empty;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertSound3; }
            return retVal;
        }

        public static string AlertSound4()
        {
            string retVal = string.Empty;
            if (WorkstationSettings() != null) { retVal = WorkstationSettings().AlertSound4; }
            return retVal;
        }

        public static string ResponseSoundName()
        {
            string responseSoundName = string.Empty;
            if (WorkstationSettings() != null) { responseSoundName = WorkstationSettings().ResponseSoundName; }
            return responseSoundName;
        }

        public static int PhotoView()
        {
            int photoView = -1;
            // Reads PhotoViewMode from the workstation settings.
            if (WorkstationSettings() != null) { photoView = WorkstationSettings().PhotoViewMode; }
            return photoView;
        }

        public static int VideoView()
        {
            int videoView = -1;
            if (WorkstationSettings() != null) { videoView = WorkstationSettings().VideoView; }
            return videoView;
        }

        public static int MapView()
        {
            int mapView = -1;
            if (WorkstationSettings() != null) { mapView = WorkstationSettings().MapView; }
            return mapView;
        }
        #endregion
        #region Getters For Settings...
        /// <summary>
        /// Reloads when nothing is cached or when the cached row belongs to a different company
        /// than CompanyNumber. After a failed load systemSettings stays null, so every later call
        /// queries the server again until one succeeds.
        /// </summary>
        public static SystemSettingsClass SystemSettings()
        {
            if (systemSettings == null || systemSettings.CompanyNumber != CompanyNumber) { LoadSystemSettings(); }
            return systemSettings;
        }

        public static OperatorSettingsClass OperatorSettings()
        {
            // Without a logged-in operator nothing is loaded, and whatever operatorSettings holds
            // at that moment, possibly null, is returned.
            if (CurrentOperator != null)
            {
                // SystemSettings() runs after the operator load so that systemSettings matches the
                // current company again. Without it the company check would stay true and the
                // operator settings would be reloaded on every call.
                if (operatorSettings == null || systemSettings == null || systemSettings.CompanyNumber != CompanyNumber) { LoadOperatorSettings(); SystemSettings(); }
            }
            return operatorSettings;
        }

        public static WorkstationSettingsClass WorkstationSettings()
        {
            // This method does not load system settings itself. Until SystemSettings() has cached
            // a row for the current company, every call here reloads the workstation settings.
            if (systemSettings == null || workstationSettings == null || systemSettings.CompanyNumber != CompanyNumber) { LoadWorkstationSettings(); }
            return workstationSettings;
        }
        #endregion
        #region Settings Loaders...
        public static void LoadSystemSettings()
        {
            try
            {
                // Cleared before querying so that a failed or empty result leaves null, which the
                // getters turn into their defaults and a retry on the next call.
                systemSettings = null;
                QueryParamList q = new QueryParamList();
                DataSet ds = null;
                var error = string.Empty;
                try
                {
                    ds = GetResultSet("systemsettings", q, ref error);
                    pErrorString = error;
                }
                catch (Exception e)
                {
                    // A failed query marks the connection as down so the next
                    // EnsureConnectionSetup call rebuilds the proxy.
                    bConnectionSetup = false;
                    pErrorString = e.Message;
                }
                // A settings object is built only when the first table has at least one row. An
                // empty result leaves systemSettings null.
                if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                {
                    systemSettings = new SystemSettingsClass(ds);
                }
            }
            catch (Exception ex)
            {
                if (null != Log && Log.IsDebugEnabled) Log.DebugFormat("LoadSystemSettings() Error: {0}", ex);
            }
        }
        public static void LoadOperatorSettings()
        {
            try
            {
                operatorSettings = null;
                QueryParamList q = new QueryParamList();
                // Reads currentOperator directly. If no operator is set, the resulting exception
                // is caught by the outer handler and only logged, leaving operatorSettings null.
                q.AddParam("OperatorId", DbType.Guid, currentOperator.OperatorId);
                DataSet ds = null;
                try
                {
                    ds = GetResultSet("operatorsettings", q);
                }
                catch (Exception)
                {
                    bConnectionSetup = false;
                }

                if (ds != null)
                {
                    // Unlike system settings, an operator settings object is built from any
                    // non-null data set, even one with no rows.
                    operatorSettings = new OperatorSettingsClass(ds);
                }
            }
            catch (Exception ex)
            {
                if (null != Log && Log.IsDebugEnabled) Log.DebugFormat("LoadOperatorSettings() Error: {0}", ex);
            }
        }
        public static void LoadWorkstationSettings()
        {
            try
            {
                workstationSettings = null;
                QueryParamList q = new QueryParamList();
                // The workstation row is selected by the local machine's UNC name from the
                // settings file.
                q.AddParam("WorkstationName", DbType.String, Settings.LocalMachineUNCName);
                DataSet ds = null;
                try
                {
                    ds = GetResultSet("workstationsettings", q);
                }
                catch (Exception)
                {
                    bConnectionSetup = false;
                }
                if (ds != null)
                {
                    workstationSettings = new WorkstationSettingsClass(ds);
                }
            }
            catch (Exception ex)
            {
                if (null != Log && Log.IsDebugEnabled) Log.DebugFormat("LoadWorkstationSettings() Error: {0}", ex);
            }
        }
        private static string GetMBLServerAddress()
        {
            // Joins the configured business server host and port into a tcp URI with the fixed
            // path /CardAccess/Mbl. This is the URI Activator.GetObject uses for the proxy.
            return string.Format("tcp://{0}:{1}/CardAccess/Mbl", Settings.BusinessServerHost, Settings.BusinessServerPort);
        }
        public static int GetRegCultureValue()
        {
            // A missing connection is thrown to the caller. Only a failure of the culture call
            // itself falls back to a default value.
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);

            int regCultureValue;
            try
            {
                regCultureValue = _mbl.GetRegCultureValue();
            }
            catch (Exception)
            {
                // Marks the connection as down and returns 1033 so callers still receive a culture
                // value.
                bConnectionSetup = false;
                regCultureValue = 1033;
            }

            return regCultureValue;
        }
        public static int GetRegGlobalCultureValue()
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);

            int regCultureValue;
            try
            {
                regCultureValue = _mbl.GetRegGlobalCultureValue();
            }
            catch (Exception)
            {
                // Same fallback as GetRegCultureValue: the connection is marked down and 1033 is
                // returned.
                bConnectionSetup = false;
                regCultureValue = 1033;
            }

            return regCultureValue;
        }

        public static bool IsConnectAsHost()
        {
            bool result = false;
            string BLhost = Settings.BusinessServerHost;
            try
            {
                System.Net.IPAddress address = System.Net.IPAddress.Parse(BLhost);
                if (System.Net.IPAddress.IsLoopback(address)) result = true;
                else result = false;
            }
            catch (Exception) { }
            return result;
        }

        public static void InitializeKeepAliveTimer(ClientAppType apptype, bool createKeepAliveTimer)
        {
            // The timer is created only on request. With false this method does nothing.
            if (createKeepAliveTimer)
            {
                KeepAliveHandler.Instance.CreateTimer(apptype);
            }
        }

        #endregion

        public static void SetupCallBack()
        {
            // Runs the full connection setup, including the ComServer attach for workstation
            // clients, but discards the result.
            EnsureConnectionSetup();
        }

        private static void InitializeLogger()
        {
            try
            {
                // Created on first use. A failure is swallowed and Log can stay null, which is why
                // every log call in this class checks Log for null first.
                if (Log == null) Log = Logger.GetLogger<ClientData>();
            }
            catch
            {
                // ignored
            }
        }

        #region MBL status...
        /// <summary>
        /// Raised from EnsureConnectionSetup: MBLStatus reports whether the server proxy accepts
        /// this client, and MBLDataConnectionStatus reports whether the server's database is
        /// reachable.
        /// </summary>
        public static event MBLStatusEventHandler MBLStatus;
        public static event MBLDataConnectionStatusEventHandler MBLDataConnectionStatus;
        #endregion
 
        public static EventHandler<TableChangedEventArgs> OnTableChanged;

        #region bConnectionSetup...
        private static bool ValidateModule()
        {
            // A positive result is cached in _moduleAccessValidated and never rechecked. A denied
            // module is checked again on every call. With no AccessModule, the current flag is
            // returned unchanged.
            if (AccessModule != null && !_moduleAccessValidated)
            {
                var message = string.Empty;
                _moduleAccessValidated = AllowedModules.IsAllowed(AccessModule, ref message);
                if (!_moduleAccessValidated)
                    if (Log != null)
                        Log.ErrorFormat("ValidateModule: " + message + " Access denied.");
            }
            return _moduleAccessValidated;
        }

        public static bool EnsureConnectionSetup(bool force = false, bool isMblTimerStatusCheck = false)
        {
            InitializeLogger();
            // A denied module stops setup before any server contact, so no status events are
            // raised.
            if (!ValidateModule()) return false;

            // When already connected, the server is re-queried only after the check interval has
            // passed or when force is true. Otherwise the cached true is returned without any
            // remote call.
            if (bConnectionSetup)
            {
                try
                {
                    // The non-short-circuit | evaluates both operands. Either an expired check
                    // time or force triggers the re-check.
                    if (_nextConnectionCheck < DateTime.Now.Ticks | force)
                    {
                        // A server that no longer accepts this client type clears the flag and
                        // falls through to a full reconnect below. In that case no data connection
                        // event is raised here.
                        bConnectionSetup = _mbl.CanAcceptConnectionFromAppType(clientAppType);
                        if (bConnectionSetup)
                        {
                            // The next check time is stored in DateTime ticks, so
                            // _connectionCheckInterval is counted in 100-nanosecond units.
                            _nextConnectionCheck = DateTime.Now.Ticks + _connectionCheckInterval;
                            // A reachable server with an unreachable database still counts as not
                            // set up, which triggers the reconnect path below.
                            dBReady = _mbl.IsServerConnected();
                            if (!dBReady) bConnectionSetup = false;

                            if (MBLDataConnectionStatus != null)
                            {
                                MBLDataConnectionStatus(dBReady);
                            }
                        }
                    }
                }
                catch
                {
                    // Any remote failure during the re-check reports the server as lost and falls
                    // through to the reconnect path in the same call.
                    bConnectionSetup = false;            
                    if (MBLStatus != null)
                    {
                        MBLStatus(false);
                    }
                }
            }

            if (!bConnectionSetup)
            {
                bool registered = true;
                // Reconnection proceeds only if RegisterChannel reports success. Otherwise
                // bConnectionSetup stays false and is returned.
                registered = RegisterChannel();

                if (registered)
                {
                    int retries = 0;
                    // Only exceptions consume retries. With a value of 0 or less the loop never
                    // runs and the method returns false.
                    int maxRetries = Settings.MaxConnectionRetries;
                    bool bConnected = false;
                    while (retries < maxRetries && !bConnected)
                    {
                        try
                        {
                            // Activator.GetObject only builds a proxy for the URI; the first real
                            // contact with the server is the CanAcceptConnectionFromAppType call.
                            _mbl = (IMainBusinessLayer)Activator.GetObject(typeof(IMainBusinessLayer), GetMBLServerAddress());
                            bConnectionSetup = ((null != _mbl) && _mbl.CanAcceptConnectionFromAppType(clientAppType));
                            bConnected = bConnectionSetup;

                            if (MBLStatus != null)
                            {
                                MBLStatus(bConnectionSetup);
                            }
                            // A server that answers but refuses this client type ends the loop at
                            // once without using further retries.
                            if (!bConnected) break;

                            if (bConnected)
                            {
                                // The server accepted the client, so the loop ends, but setup
                                // still fails if the server reports no database connection.
                                bool dbConnected = _mbl.IsServerConnected();
                                if (!dbConnected)
                                {
                                    bConnectionSetup = false;
                                    
                                    // Chooses the error code for a reachable server without a
                                    // database, based on CheckDatabaseConfig.
                                    if (CheckDatabaseConfig())
                                        _nLastErrrCode = 102;
                                    else
                                        _nLastErrrCode = 103;
                                }
                                if (MBLDataConnectionStatus != null)
                                {
                                    MBLDataConnectionStatus(dbConnected);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Each failed attempt logs, reports the server as down, records code
                            // 101 and waits 50 ms. For example, with MaxConnectionRetries of 3 and
                            // every attempt throwing, the loop makes 3 attempts and sleeps about
                            // 150 ms in total.
                            if (Log != null) Log.Error("ex.Message: " + ex.Message);
                            if (MBLStatus != null)
                            {
                                MBLStatus(false);
                            }
                            bConnected = false;
                            _nLastErrrCode = 101;
                            retries++;
                            Thread.Sleep(50);
                        }
                    }
                }
            }

            // Only workstation applications and the server configurator go on to resolve a ZENMEZO
            // number and attach a ComServer. Other client types return as soon as the connection
            // is up.
            if (bConnectionSetup && (clientAppType == ClientAppType.WorkstationApplication || clientAppType == ClientAppType.ServerConfigurator))
            {
                try
                {
                    // The ZENMEZO number is looked up once per process; -1 means not yet looked up. If
                    // the lookup returns no rows, _zenmezo stays -1 and the lookup repeats on the next
                    // call.
                    if (_zenmezo == -1)
                    {
                        DataSet dsHCST = _mbl.GetZenmezoNoFromUNC(ClientData.Settings.LocalMachineUNCName);
                        if (MiscUtils.GotData(dsHCST))
                            _zenmezo = MiscUtils.CheckIntNull("ZENMEZONo", dsHCST.Tables[0].Rows[0]);                        
                    }
                    // Workstations with no ZENMEZO number above zero never attach a ComServer.
                    if (_zenmezo > 0)
                    {
                        // Ensures a channel is registered before the local ComServerImpl object is
                        // handed to the server.
                        if (!_registered) RegisterChannel();
                        // One ComServerImpl per process is created, from this machine's UNC name
                        // and client type, and reused on later calls.
                        if (null == _comServerImpl)
                        {
                            _comServerImpl = new ComServerImpl(Settings.LocalMachineUNCName, clientAppType);
                        }
                        // Attaching only when the server does not already know this ComServer
                        // keeps repeated setup calls from attaching it twice. The communications
                        // cache is checked only right after a fresh attach.
                        if (!_mbl.IsComServerExists(_comServerImpl))
                        {
                            _mbl.AttachComServer(_comServerImpl);
                            CheckCommunCache(ClientAppType.WorkstationApplication);
                            if (Log != null && Log.IsInfoEnabled) Log.InfoFormat("EnsureConnectionSetup - !_mbl.IsComServerExist - UNCName: {0} - ClientAppType: {1}", _comServerImpl.UNCName, _comServerImpl.ClientAppType);
                        }
                    }
                }
                catch
                {
                    // Any failure during the ZENMEZO lookup or the attach makes the whole setup
                    // report false, even though the server connection itself succeeded.
                    bConnectionSetup = false;
                }
            }
            // True only when the module check passed, the server accepts this client type, its
            // database is reachable, and for workstation clients the ComServer step did not throw.
            return bConnectionSetup;
        }
        #endregion
    }
}
