/*
 * Runs the reader configuration screen: a reader grid from PluginGridTabBase plus a detail area of
 * tab pages whose editors, labels, grids and combos are declared here. The constructor builds the
 * controls, marks the screen as a reader device, sets up the reader screen, wires value-change
 * events on scMain.Panel2 and loads lookups. LoadUserSettings then loads the "panellookup" result
 * set into _dsPanel, lets NewButtonStateSetter decide whether New may be shown, and disables the
 * detail pages when the grid has no rows. SetButtonState reloads the same lookup on every call, so
 * the New and Delete states follow the panel data at that moment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Telratix.Common;
using System.Data.SqlClient;

namespace VelriRex.Configuration
{
    public partial class ReaderView : PluginGridTabBase
    {
        #region Designer variables

        /// <summary>
        /// Container the designer uses to register non-visual components such as the tooltip and
        /// the context menu, so they can be released along with the view.
        /// </summary>
        private IContainer components;

        private PagingComboEditor cboPanel;
        private UltraLabel lblPanel;
        private UltraLabel lblReaderNo;
        private PagingComboEditor cboAssigntoAccess;
        private UltraLabel lblAssigntoAccessGrp;
        private UltraGroupBox gboReaderType;
        private RadioButton rbBadgeValidator;
        private RadioButton rbElevator;
        private RadioButton rbDoor;
        private UltraCheckEditor chkTimeScheduleViolateOverride;
        private UltraCheckEditor chkNoTransactionforValid;
        private UltraCheckEditor chkReportAccessAfterOpen;
        private UltraCheckEditor chkBypassUnlocks;
        private UltraCheckEditor chkReportBypass;
        private UltraCheckEditor chkEnabled;
        private UltraNumericEditor seReaderNumber;
        private UltraTabPageControl tpPriorities;
        private UltraGroupBox gboMiscPriorities;
        private UltraGroupBox gboPrioritySettings;
        private UltraNumericEditor seForcedDoorPriority;
        private UltraCheckEditor chkForcedDoorReq;
        private UltraLabel lblForcedDoor;
        private UltraNumericEditor seOtherDeniedPriority;
        private UltraCheckEditor chkOtherDeniedReq;
        private UltraLabel lblOtherDenied;
        private UltraNumericEditor seAPBViolatePriority;
        private UltraCheckEditor chkAPBViolateReq;
        private UltraLabel lblAPBViolate;
        private UltraNumericEditor seVoidBadge;
        private UltraCheckEditor chkVoidBadgeReq;
        private UltraLabel lblVoidBadge;
        private UltraNumericEditor seTrackedBadge;
        private UltraCheckEditor chkTrackedBadgeReg;
        private UltraLabel lblTrackedBadge;
        private UltraNumericEditor seDuressPriority;
        private UltraCheckEditor chkDuressReq;
        private UltraLabel lblDuress;
        private UltraNumericEditor seOpenTooLongPriority;
        private UltraCheckEditor chkOpenTooLongReq;
        private UltraLabel lblOpenTooLong;
        private UltraLabel lblRequiresAlertResponse;
        private UltraLabel lblPriority;
        private UltraCheckEditor chkBypassReq;
        private UltraNumericEditor seBypassPriority;
        private UltraCheckEditor chkBypassAck;
        private UltraLabel lblEnableOperatorAcknowledge;
        private UltraLabel lblRequiresAlertResponseM;
        private UltraLabel lblPriorityM;
        private UltraLabel lblBypass;
        private StaticPagingComboEditor cboManualControlPrivilege;
        private UltraLabel lblManualControlPrivilege;
        private UltraLabel lblValidAccess;
        private UltraCheckEditor chkValidAccessReq;
        private UltraNumericEditor seValidAccessPriority;
        private UltraCheckEditor chkValidAccessAck;
        private UltraLabel lblCommonCode;
        private UltraCheckEditor chkCommonCodeReq;
        private UltraNumericEditor seCommonCodePriority;
        private UltraCheckEditor chkCommonCodeAck;
        private UltraLabel lblManualDoorControl;
        private UltraCheckEditor chkManualDoorControlReq;
        private UltraNumericEditor seManualDoorControlPriority;
        private UltraCheckEditor chkManualDoorControlAck;
        private UltraLabel lblFreeAccess;
        private UltraCheckEditor chkFreeAccessReq;
        private UltraNumericEditor seFreeAccessPriority;
        private UltraCheckEditor chkFreeAccessAck;
        private UltraTabPageControl tpDoorControl;
        private UltraGroupBox gboDoorControls;
        private PagingComboEditor cboDegradeModeTimeSchedule;
        private UltraLabel lblDegradeModeTimeSchedule;
        private PagingComboEditor cboFreeAccessTimeSchedule;
        private UltraLabel lblFreeAccessTimeSchedule;
        private PagingComboEditor cboCardOnlyTimeSchedule;
        private UltraLabel lblCardOnlyTimeSchedule;
        private UltraGroupBox gboKeypadSettings;
        private UltraCheckEditor chkDisableDuress;
        private UltraCheckEditor chkKeypadEnabled;
        private PagingComboEditor cboCommonCodeSchedule;
        private UltraLabel lblCardPinSchedule;
        private PagingComboEditor cboCardPinSchedule;
        private UltraLabel lblCommonCodeKS;
        private UltraLabel lblCommonCodeSchedule;
        private UltraTabPageControl tpOptions;
        private UltraGroupBox gboDoors;
        private UltraNumericEditor seDoorStrikeTime;
        private UltraLabel lblDoorStrikeTime;
        private UltraNumericEditor seShuntRelay;
        private UltraLabel lblShuntRelay;
        private UltraGroupBox gboAPBControl;
        private UltraCheckEditor chkAPBViolateOverride;
        private UltraLabel lblAPBType;
        private StaticPagingComboEditor cboAPBType;
        private StaticPagingComboEditor cboTwoPersonReaderType;
        private UltraLabel lblTwoPersonReaderType;
        private StaticPagingComboEditor cboTimeAttendanceType;
        private UltraLabel lblTimeAttendanceType;
        private StaticPagingComboEditor cboLockControl;
        private UltraLabel lblLockControl;
        private UltraLabel lblsecondsMBRT;
        private UltraNumericEditor seMultiBadgeReadTimeout;
        private UltraLabel lblMultiBadgeReadTimeout;
        private UltraLabel lblAPBExitArea;
        private PagingComboEditor cboAPBExitArea;
        private UltraLabel lblAPBEntryArea;
        private PagingComboEditor cboAPBEntryArea;
        private UltraTabPageControl tpCategoryCounters;
        private UltraTabPageControl tpRemoteControl;
        private UltraTabPageControl tpElevatorAccess;
        private UltraTabPageControl tpLocation;
        private UltraTextEditor txtRemarks;
        private UltraTextEditor txtLocation;
        private UltraLabel lblRemarks;
        private UltraLabel lblLocation;
        /// <summary>
        /// Sixteen category check editors, chkCategory1 to chkCategory16. They are declared from 16
        /// down to 2, with chkCategory1 placed after the filter radio buttons, so the declaration
        /// order does not follow the numbering.
        /// </summary>
        private UltraCheckEditor chkCategory16;
        private UltraCheckEditor chkCategory15;
        private UltraCheckEditor chkCategory14;
        private UltraCheckEditor chkCategory13;
        private UltraCheckEditor chkCategory12;
        private UltraCheckEditor chkCategory11;
        private UltraCheckEditor chkCategory10;
        private UltraCheckEditor chkCategory9;
        private UltraCheckEditor chkCategory8;
        private UltraCheckEditor chkCategory7;
        private UltraCheckEditor chkCategory6;
        private UltraCheckEditor chkCategory5;
        private UltraCheckEditor chkCategory4;
        private UltraCheckEditor chkCategory3;
        private UltraCheckEditor chkCategory2;
        private UltraGroupBox gboCategoryFilter;
        private RadioButton rbBadgeMatchonAnyCategories;
        private RadioButton rbBadgeNoMatchonCategory;
        private UltraCheckEditor chkCategory1;
        private UltraGroupBox gboCategoryCountControl;
        private RadioButton rbDecrementCategoryCounter;
        private RadioButton rbIncrementCategoryCounter;
        private RadioButton rbDoNotModifyCategoryCounter;
        private UltraGroupBox gboCCTVActivationConditionRC;
        private PagingComboEditor cboCCTVCommandName;
        private UltraLabel lblCCTVCommandName;
        private UltraCheckEditor chkBypassRC;
        private UltraCheckEditor chkValidBadgeRC;
        private UltraCheckEditor chkVoidBadgeRC;
        private UltraCheckEditor chkTrackedBadgeRC;
        private UltraLabel lblYesTrackedBadgeRC;
        private UltraCheckEditor chkDuressRC;
        private UltraLabel lblYesDuressRC;
        private UltraCheckEditor chkForcedDoorRC;
        private UltraLabel lblYesForcedDoorRC;
        private UltraGrid grdAccessGroups;
        private UltraGroupBox gboRelayCallButtons;
        private UltraGroupBox gbTelratixAlarmPanelAreas;
        /// <summary>
        /// Eight Telratix check editors, chkTelratix1 to chkTelratix8, declared out of numeric
        /// order. The plain int telratixAreas further down is a separate field from these controls.
        /// </summary>
        private UltraCheckEditor chkTelratix8;
        private UltraCheckEditor chkTelratix4;
        private UltraCheckEditor chkTelratix7;
        private UltraCheckEditor chkTelratix6;
        private UltraCheckEditor chkTelratix5;
        private UltraCheckEditor chkTelratix3;
        private UltraCheckEditor chkTelratix2;
        private UltraCheckEditor chkTelratix1;
        private UltraComboEditor cboMinSec;
        private System.Windows.Forms.ContextMenuStrip popTimezone;
        private System.Windows.Forms.ToolStripMenuItem mnuShowTimeSchedule;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpDVR;
        private Infragistics.Win.Misc.UltraGroupBox gboForceRecording;
        private Infragistics.Win.Misc.UltraLabel lblRecordTime;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkEnableDVRRecording;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.Misc.UltraLabel lblPreEventTime;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private PagingComboEditor cboCamera;
        private Infragistics.Win.Misc.UltraLabel lblCamera;
        private UltraLabel lblPreEventandPost;
        private UltraNumericEditor sePostEventTime;
        private UltraLabel lblPostEventTime;
        private UltraNumericEditor sePreEventTime;
        private UltraLabel lblSetrec;
        private PagingComboEditor cboDVRServerName;
        private Infragistics.Win.Misc.UltraLabel lblDVRServerName;

        private Infragistics.Win.Misc.UltraGroupBox gboPTZPresets;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboPresetNumber;
        private Infragistics.Win.Misc.UltraLabel lblPresetNumber;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkPTZPresets;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor sePriorityTo;
        private Infragistics.Win.Misc.UltraLabel lblPriorityTo;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor sePriorityFrom;
        private Infragistics.Win.Misc.UltraLabel lblSetrec2;
        private Infragistics.Win.Misc.UltraLabel lblPriorityFrom;
        private Infragistics.Win.Misc.UltraLabel lblSeconds;
        private UltraNumericEditor seRecordTime;
        private PagingComboEditor cboCategorySchedule;
        private UltraLabel lblEnableFilterBySchedule;
        private RadioButton rbBadgeMatchonAllCategories;
        private RadioButton rbIncrementDenyCategoryCounter;
        private System.Windows.Forms.ToolTip toolTip;
        private NumericUpDown seCommonCode;
        private UltraTextEditor commonCode;
        private RadioButton rbWireless;
        private CheckBox checkBox1;
        private Panel pnlIntrusionDelay;
        private Infragistics.Win.Misc.UltraLabel lblsecondsID;
        private UltraNumericEditor seIntrusionDelay;
        private UltraLabel lblIntrusionDelay;
        private Panel pnlDurationUse;
        private UltraLabel lblMinutesDUT;
        private UltraNumericEditor seDurationUseTime;
        private UltraLabel lblDurationUseTime;
        private Panel pnlConsoleRelay;
        private UltraLabel lblActivateConsoleRelay;
        private UltraCheckEditor chkOpenTooLongAct;
        private UltraCheckEditor chkForcedDoorAct;
        private UltraCheckEditor chkOtherDeniedAct;
        private UltraCheckEditor chkAPBViolateAct;
        private UltraCheckEditor chkVoidBadgeAct;
        private UltraCheckEditor chkTrackedBadgeAct;
        private UltraCheckEditor chkDuressAct;
        private PagingComboEditor cboTimeSchedule;
        private UltraLabel lblTimeSchedule;
        private UltraTabPageControl tpMaps;
        private Panel pnlAperio;
        private UltraNumericEditor seLockAddress;
        private UltraLabel lblLockAddr;
        private UltraGroupBox gbOTL;
        private UltraLabel lblsecondsSOD;
        private UltraNumericEditor seStillOpenDelay;
        private UltraLabel lblStillOpenDelay;
        private PagingComboEditor cboOTLEnableSchedule;
        private UltraLabel lblOTLEnableSchedule;
        private UltraLabel lblMinutesRSOA;
        private UltraNumericEditor seRepeatStillOpenAlert;
        private UltraLabel lblRepeatStillOpenAlert;
        private UltraGroupBox gbOTLEnable;
        private RadioButton rbNever;
        private RadioButton rbOneTime;
        private RadioButton rbAlways;
        private Panel panel3;
        private UltraGroupBox pnlWirelessControl;
        private RadioButton rbWirelessNone;
        private RadioButton rbWirelessBypass;
        private Panel gbStandardControl;
        private UltraLabel lblDoorSensorInput;
        private UltraLabel lblBypassInput;
        private UltraNumericEditor seDoorSensorInput;
        private UltraNumericEditor seBypassInput;
        private UltraNumericEditor seDoorStrikeRelay;
        private UltraLabel lblDoorStrikeRelay;
        private RadioButton rbWirelessContact;

        private Panel pnlVehicleTag;
        private UltraLabel lblVehicleTag;
        private PagingComboEditor cboVehicleTag;
        private UltraCheckEditor chkRemoteBypassLocksDoor;

        private Panel panel2;
        private Panel pnlGen2;
        private UltraCheckEditor chkDoubleReadUnlock;
        private UltraCheckEditor chkNoSound;
        private Panel pnlGen1;
        private UltraCheckEditor chkBadgeUseController;
        private UltraCheckEditor chkEscortEnabled;

        private UltraCheckEditor chkDisableArchitectBtn;

        /// <summary>
        /// Every value in this array also appears in _FirstGenPanels, which adds 5 and 7. Both
        /// arrays are created with the instance and hold plain ints, so a value can be tested
        /// against either set.
        /// </summary>
        private int[] _LegacyPanels = new int[] { 1, 2, 4 };
        private int[] _FirstGenPanels = new int[] { 1, 2, 4, 5, 7 };
        private Panel pnlShunt;
        private UltraLabel lblMaxShuntTimeSeconds;
        private UltraNumericEditor seMaxShuntTime;
        private UltraLabel lblMaxShuntTime;
        private UltraCheckEditor chkAlarmShuntReader;
        private UltraCheckEditor chkInsideDoorHandleWired;

        private UltraCheckEditor chkUseEmergencyAuxLEDBar;
        private UltraTabControl tcElevatorControl;
        private UltraTabPageControl tpRelayCallButtons;
        private UltraTabPageControl tpFloorAccess;
        private UltraGroupBox gboFloors;
        private UltraGrid grdFloorAccessGroups;
        private StaticPagingComboEditor cboElevServer;
        private UltraLabel lblElevServer;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Panel panel4;
        private UltraCheckEditor chkGenerateAlert;
        private UltraCheckEditor chkDECReader;
        private CheckedListBox clbElevators;
        private UltraTree utElevators;
        private UltraGroupBox ultraGroupBox3;
        private UltraCheckEditor chkLockSoundClickEnabled;
        private Panel pnlSound;
        private Panel pnlDoubleTap;
        private UltraCheckEditor chkDoubleTapMode;
        private Panel panel5;
        private Panel pnlPrivacyTimeout;
        private UltraLabel lblPrivacyTimeoutMinutes;
        private UltraNumericEditor sePrivacyTimeout;
        private UltraLabel lblPrivacyMaxTimeout;
        private UltraCheckEditor chkPrivacyMode;
        private UltraCheckEditor chkToggleMode;
        private UltraLabel lblBluetoothMac;
        private UltraTextEditor txtBluetoothMac;
        private RadioButton rbWirelessLocalLockdown;

        #endregion Designer variables

        #region Type Defaults

        /// <summary>
        /// Field names grouped under the Type Defaults region. There are 24 names here and 24
        /// entries in RdrValue, so any code that pairs the two by position stays aligned only while
        /// both arrays change together.
        /// </summary>
        private readonly string[] RdrFName = new[] {
                "Ctz",
                "Cctz",
                "Cytz",
                "Fatz",
                "Fdd",
                "Otl",
                "Dst",
                "APBType",
                "TAType",
                "LockCtl",
                "Shunt",
                "DurUse",
                "Cyph",
                "Type",
                "DegrSchedule",
                "ShuntTime",
                "TagTimeout",
                "APBEntry",
                "APBExit",
                "OTLSchedule",
                "TELRATIXAreas",
                "TAAPBType",
                "ManRule",
                "CatSchedule"
            };

        /// <summary>
        /// Paired by position with RdrFName, the nonzero entries are the sixth (Otl, 30), seventh
        /// (Dst, 5), eighth (APBType, 2) and seventeenth (TagTimeout, 10). Every other name lines
        /// up with 0.
        /// </summary>
        private readonly int[] RdrValue = new[] { 0, 0, 0, 0, 0, 30, 5, 2, 0, 0, 0, 0, 0, 0, 0, 0, 10, 0, 0, 0, 0, 0, 0, 0 };

        /// <summary>
        /// Twelve priority field names, matched in length by the twelve entries in PriValue.
        /// Inserting a name without inserting a value shifts every later pairing by one.
        /// </summary>
        private readonly string[] PriFName = new[] {
                "FDPrior",
                "OTLPrior",
                "DuPrior",
                "TrkPrior",
                "VPrior",
                "APBPrior",
                "OTHPrior",
                "ManPrior",
                "BypPrior",
                "FreePrior",
                "PINPrior",
                "ValidPrior"
            };

        /// <summary>
        /// Paired by position with PriFName, this gives FDPrior 10, OTLPrior 30, DuPrior 5,
        /// TrkPrior 20, VPrior and APBPrior 40, OTHPrior 50, ManPrior, BypPrior and FreePrior 60,
        /// and PINPrior and ValidPrior 70. Several names share a value, so the values are not
        /// unique keys.
        /// </summary>
        private readonly int[] PriValue = new[] { 10, 30, 5, 20, 40, 40, 50, 60, 60, 60, 70, 70 };

        #endregion Type Defaults


        /// <summary>
        /// Starts at -1, and LoadUserSettings passes its current value to
        /// DisplayCatCounterDescriptions. Unless something assigns it first, the category counter
        /// descriptions are requested with -1.
        /// </summary>
        private int pnlRef = -1;
        private int rdrNo = 1;
        private int doorStrikeTime = 5;
        /// <summary>
        /// Starting limits for the door strike: doorStrikeTime begins at 5 and MaxDoorStrikeVal at
        /// 119. These are instance fields rather than constants, so other code can change them at
        /// run time.
        /// </summary>
        private int MaxDoorStrikeVal = 119;
        private Binding binding;
        private DataSet _dsPanel;
        private int seStrikeTime;
        /// <summary>
        /// The three hashtables are created with the instance, so they start empty rather than
        /// null.
        /// </summary>
        private Hashtable elevHash = new Hashtable();
        private Hashtable relayHash = new Hashtable();
        private Hashtable reverseRelayHash = new Hashtable();
        private int securityLevelPanelDropDown;
        private bool dropdownPanelSecurityLevelLoaded;
        private int securityLevelMaxShuntTime;
        private bool maxShuntTimeSecurityLevelLoaded;
        private bool _showGbTelratix;
        /// <summary>
        /// Separate fields from pnlRef, although both panel fields start at -1. Updating one leaves
        /// the other unchanged.
        /// </summary>
        private int _pnlRef = -1;
        private int _rdfNo = -1;
        /// <summary>
        /// SetButtonState compares this value with eSafetyNetLimit.KsLite to decide whether to hide
        /// Delete. It starts at the int default of 0.
        /// </summary>
        private int safeType;
        private bool cancel;
        private bool initializingChecks;
        private int telratixAreas;
        private string savedAssignReaderToAG;
        private bool wasAddingNewAssignReaderToAG;
        private bool escortWarned;

        private bool isAperio;
        private bool wasAddingNew;
        /// <summary>
        /// Nullable, so a missing panel number can be told apart from any real number, including 0.
        /// </summary>
        private int? PnlNo;

        /// <summary>
        /// The floor hashtables are also created empty with the instance, like the elevator and
        /// relay tables above.
        /// </summary>
        private Hashtable elevFloorHash = new Hashtable();
        private Hashtable floorHash = new Hashtable();
        private Hashtable reverseFloorHash = new Hashtable();
        private int _previousSelectedValue;

        /// <summary>
        /// Created empty with the instance. It is a separate store from the fixed RdrFName/RdrValue
        /// and PriFName/PriValue arrays.
        /// </summary>
        private Dictionary<string, int> DefaultArray = new Dictionary<string, int>();
        /// <summary>
        /// Starts as true for each new view.
        /// </summary>
        private bool isNumeric = true;

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public ReaderView()
            : base()
        {
            // Must run first: it creates every designer control that the setup calls below and the
            // rbElevator line use. Touching them earlier would reach null fields.
            InitializeComponent();

            // Set before the setup calls so that they run with the screen already marked as a
            // reader screen.
            ScreenDeviceType = (int)eScreenDeviceType.Reader;

            SetupReaderScreen();
            // Attaches value-change handling to the controls under the second panel of scMain.
            // This covers the detail area rather than the grid.
            SetupValueChangeEvents(scMain.Panel2);

            // Runs after the event wiring, so any value-change event raised while the lookups load
            // reaches the wired handlers.
            SetLookups();

            // Being the last step, this hides the elevator radio button whatever the earlier setup
            // calls did to its visibility.
            rbElevator.Visible = false;
        }

        public override void LoadUserSettings()
        {
            // The base implementation runs first, so the grid and base settings exist before this
            // view adjusts them.
            base.LoadUserSettings();

            this.caGrid.SetHiddenAllContextMenu(false);


            // Loaded before NewButtonStateSetter, which reads _dsPanel. SetButtonState reloads the
            // same set on each call.
            _dsPanel = ClientData.GetResultSet("panellookup");

            // This can only hide New. When panels exist, the state set by the base is left as it
            // is.
            NewButtonStateSetter();

            // With no readers in the grid, every detail page is disabled instead of adding the
            // usage menu. That menu is built only when rows exist.
            if (caGrid.Rows.Count.Equals(0))
            {
                // Disables pnlTop and ten tab pages through InternalDisableControls.
                InternalDisableControls();
            }
            else
            {
                // set up Show Reader Access Usage context menu
                caGrid.SetupShowReaderAccessUsageContextMenu(ScreenName, "ReaderName", "PnlRef", "RdrNo");
            }
            // Runs whether or not the grid has rows, using the current pnlRef value.
            DisplayCatCounterDescriptions(this.pnlRef);

            // Grid settings applied after the data checks: sorting by "Reader", the device and
            // panel columns taken from the base, and date formatting for "LastUpdated".
            this.caGrid.CustomSortingColumn = "Reader";
            this.caGrid.DeviceColumn = this.DeviceColumn;
            this.caGrid.PanelColumn = this.PanelColumn;
            this.caGrid.FormatDate("LastUpdated");
        }

        private void NewButtonStateSetter()
        {
            // New is hidden when PanelExists(0) returns false or when the panel lookup holds no
            // data. Because of ||, GotData is not evaluated when PanelExists(0) is already false.
            if (ClientData.PanelExists(0) == false || MiscUtils.GotData(_dsPanel) == false)
            {
                // No branch sets New back to visible. Once hidden here, it stays hidden until
                // other code such as base.SetButtonState assigns the state again.
                this.NewButtonState = MenuItemDisplayState.DisabledAndHidden;
            }
        }

        protected override void SetButtonState(bool pEdit)
        {
            // The base decides the edit-dependent button states first, and the KS Lite and New
            // rules below then narrow them.
            base.SetButtonState(pEdit);
            // hide the DELETE button for KS Lites
            if (this.DeleteButtonState != MenuItemDisplayState.DisabledAndHidden)
            {
                // If safeType is anything other than KsLite, the current Delete state is assigned
                // back unchanged. Combined with the outer check, this means Delete can only become
                // hidden here, never shown.
                this.DeleteButtonState = (safeType == (int)eSafetyNetLimit.KsLite) ? MenuItemDisplayState.DisabledAndHidden : this.DeleteButtonState;
            }
            // Reloaded on every call rather than reusing the set from LoadUserSettings. This lets
            // the New state follow panels added or removed since then.
            _dsPanel = ClientData.GetResultSet("panellookup");
            NewButtonStateSetter();
        }

        [SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes")]
        #region Protected

        protected override bool ListPagingLegacyMode
        {
            // Returns true unconditionally, overriding the base to turn on legacy list paging for
            // this screen.
            get { return true; }
        }


        protected override bool DelayedLookups
        {
            // Returns true unconditionally, so this screen reports delayed lookups to the base.
            get { return true; }
        }

        protected override string ScreenName
        {
            // Also passed to SetupShowReaderAccessUsageContextMenu in LoadUserSettings. It is
            // singular, unlike SecurityScreenName.
            get { return "Reader"; }
        }

        /// <summary>
        /// Gets the actual security screen name used for looking up permissions
        /// </summary>
        public override string SecurityScreenName
        {
            // Plural "Readers", unlike ScreenName's "Reader". The two strings must stay different
            // where permissions and screen naming expect each form.
            get { return "Readers"; }
        }

        protected override void InternalDisableControls()
        {
            // Disables pnlTop and the ten tab pages below, one DisableControls call each. A page
            // added to the screen is not disabled on an empty grid unless it is added to this
            // list.
            DisableControls(this.pnlTop);
            DisableControls(this.tpGeneral);
            DisableControls(this.tpCategoryCounters);
            DisableControls(this.tpDVR);
            DisableControls(this.tpDoorControl);
            DisableControls(this.tpElevatorAccess);
            DisableControls(this.tpOptions);
            DisableControls(this.tpPriorities);
            DisableControls(this.tpLocation);
            DisableControls(this.tpRemoteControl);
            DisableControls(this.tpMaps);
        }
        #endregion
    }
}
