/*
 * Holds the state and the designer-placed Infragistics controls of a Windows Forms settings
 * window, and gives it a constructor that takes a security level. The private fields hold data
 * sets, settings objects and flags, and the designer fields hold the tab pages, group boxes,
 * editors, grids and a toolbars manager. The security-level constructor first chains to the
 * parameterless constructor, then binds a ChangesHandler to the toolbars manager through the
 * shared Edit field. So the toolbars manager must already exist when that handler is created.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.UltraWinToolbars;
using System.Data.SqlClient;
using CardAccess.Settings;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using VelriRex.Reports;
using VelriRex.Messaging;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using System.ServiceProcess;
using System.Management;
using System.DirectoryServices.AccountManagement;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinMaskedEdit;
using VelriRex.KnownObjects;
using Infragistics.Win.UltraWinDataSource;
using System.DirectoryServices;
using VelriRex.Messaging.Common;

namespace VelriRex.SystemSettings
{
	public partial class SystemSettingsView : System.Windows.Forms.Form
	{
        #region Variables

        /// <summary>
        /// Pattern text for checking an e-mail address as a whole string, anchored by ^ and $. The
        /// local part is one or more letters, digits, underscores, hyphens or dots, followed by @.
        /// After the @ comes either a bracketed address prefix of three dot-terminated groups of
        /// one to three digits, or one or more dot-terminated labels of letters, digits and
        /// hyphens. The end is two to four letters or one to three digits, plus an optional closing
        /// bracket. For example, a local part "a.b" with labels "mail." and "corp." and the ending
        /// "net" matches, because each label ends in a dot and "net" has three letters.
        /// </summary>
        private const string MatchEmailPattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
        /// <summary>
        /// Except for RequiresRestart and StyleChanged, which are initialized explicitly, these
        /// fields hold their type's default until assigned: false for bool, 0 for int, null for the
        /// reference types.
        /// </summary>
        private bool administrativeMode;
        private BusinessLayerClass bc;
        /// <summary>
        /// Starts out false whenever the form is created, so only code that runs later can set it.
        /// </summary>
        private bool RequiresRestart = false;
        /// <summary>
        /// Starts at zero for every new instance of the form.
        /// </summary>
        private int StyleChanged = 0;
        private int UIViewStyle;
        /// <summary>
        /// Null until assigned, so code that reads it before it is filled must handle a missing
        /// data set.
        /// </summary>
        private DataSet _getStations;
        private UserCustomList customTabs;
        private bool raiseinfo;
        private bool userDeleteWarning;
        private CardAccessSettings cafile;
        private bool isFacBadgeConcat;
        private DatabaseListForm dbList;
        private SubscriberObject AlertObject;
        private string mailFrom;
        private bool mailConfigChange;
        private int nextTelratixWorkstationID;
        private DataSet Centralds;
        private DataSet dsdblist;
        private ComPortProperties RemoteComPort;
        private bool isLoadData;
        private bool warnIssued;
        private int securityLevelchkTELRATIXPermissions;
        private bool userClick;
        private int selectedRow;
        /// <summary>
        /// Tracks edits for the form; the security-level constructor creates it over the toolbars
        /// manager only if it is still null at that point.
        /// </summary>
        private ChangesHandler Edit;
        #endregion Variables

        #region Designer Variables
        /// <summary>
        /// Container of the kind the Windows Forms designer uses for non-visual components such as
        /// the tool tips and data source declared below.
        /// </summary>
        private IContainer components;
        private UltraTabControl mainTabWorkspace;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl tpLocal;
        private UltraTabPageControl tpSystemWideSettings;
        private UltraLabel ulLocal;
        private UltraTabControl tcSystemSettings;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl tpSystemGeneral;
        private UltraTabPageControl tpSystemBadge;
        private UltraTabPageControl tpSystemAlarmPanel;
        private UltraTabPageControl tpSystemScriptServer;
        private UltraGroupBox gbAlertProcessing;
        private UltraCheckEditor chkEnableAutoAcknowledge;
        private UltraComboEditor cboResReqSch;
        private UltraLabel lblResponseRequiredSchedule;
        private UltraLabel lblAutoAcknowledgeSetPoint;
        private UltraGroupBox gbBadgeSettings;
        private UltraGroupBox gbAPBControl;
        private UltraLabel lblSetToAPBArea;
        private UltraLabel lblAPBResetTime;
        private UltraCheckEditor chkHidePersonnelPinCode;
        private UltraCheckEditor chkEnableCategoryCounters;
        private UltraCheckEditor chkEnableAPBAreas;
        private UltraTabControl tcLocal;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private UltraTabPageControl tpGeneral;
        private UltraGroupBox gbprinting;
        private UltraComboEditor cboReportPrinter;
        private UltraCheckEditor chkPrinters;
        private UltraTabPageControl tpUserInterface;
        private UltraTabPageControl tpMisc;
        private UltraGroupBox gbViewStyle;
        private UltraLabel lblGUILookandFeel;
        private UltraComboEditor cboGUIStyle;
        private UltraLabel lblViewStyle;
        private UltraComboEditor cboViewStyle;
        private UltraGroupBox gboBadges;
        private UltraLabel lblAccessGroupsPerBadge;
        private UltraLabel lblMaxBadgeDigitsatPanel;
        private UltraCheckEditor chkEnableFacilityBadgeConcatenation;
        private UltraLabel lblChangingthesevaluesappliestoALLPanels;
        private UltraComboEditor cboMaxBadgeDigits;
        private UltraComboEditor cboAccGrpPerBadge;
        private UltraGroupBox gbShowBadgeReIssueInAlert;
        private UltraOptionSet rgReIssue;
        private UltraButton btnResetAPBNow;
        private UltraTabPageControl tpSystemCustomFields;
        private UltraLabel lblRequiresRestart;
        private UltraComboEditor cboBadgeTagType;
        private UltraLabel lblBadgeTaggingType;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private UltraLabel lblColorScheme;
        private UltraComboEditor cboColorScheme;
        private UltraCheckEditor chkUseScripting;
        private UltraTabControl tcScriptSetting;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage4;
        private UltraTabPageControl tpScriptservers;
        private TableLayoutPanel tableLayoutPanel7;
        private UltraGrid grdSS;
        private UltraButton btnSSRemove;
        private UltraButton btnSSAdd;
        private UltraTabPageControl tpMessaging;
        private TableLayoutPanel tableLayoutPanel8;
        private UltraGroupBox gbSNPPProviderSettings;
        private TableLayoutPanel tableLayoutPanel9;
        private UltraGrid grdSNPP;
        private UltraButton btnSNPPRemove;
        private UltraButton btnSNPPAdd;
        private UltraGroupBox gbEmailSettings;
        /// <summary>
        /// Declared protected rather than private, so a class derived from this form can read or
        /// set the e-mail sender and server text directly.
        /// </summary>
        protected UltraTextEditor txtEmailFromAddress;
        protected UltraTextEditor txtEmailServerName;
        private UltraLabel lblEmailServerName;
        private UltraLabel lblEmailFromAddress;
        private UltraTabPageControl tpMessageTemplates;
        private TableLayoutPanel tableLayoutPanel10;
        private UltraGrid grdMT;
        private UltraButton btnMTRemove;
        private UltraButton btnMTAdd;
        private UltraNumericEditor seSetpoint;
        /// <summary>
        /// Toolbars manager that the security-level constructor passes to the ChangesHandler, so it
        /// has to be created before that constructor body runs.
        /// </summary>
        private UltraToolbarsManager tlbMgr;
        private UltraToolbarsDockArea _BasePluginScreen_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _BasePluginScreen_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _BasePluginScreen_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _BasePluginScreen_Toolbars_Dock_Area_Bottom;
        private UltraStatusBar stbar;
        private UltraCheckEditor chkUseTelratixPanels;
        private UltraCheckEditor chkTELRATIXPermissions;
        private UltraGroupBox gbTelratix;
        private UltraGrid grdTelratix;
        private UltraButton btnRemoveTelratixServer;
        private UltraButton btnAddTelratixServer;
        private UltraGroupBox gbCustomField;
        private UltraCheckEditor chkEnableHolidayCalendars;
        private UltraLabel lblHour;
        private UltraComboEditor cboAPBArea;
        private UltraLabel lbl000willdisableresetactivity;
        private UltraDateTimeEditor dtAPBReset;
        private UltraCheckEditor chkEnableActivityLinking;
        private UltraButton btnRemoveCentralStation;
        private UltraButton btnAddCentralStation;
        private UltraGrid grdCentralStation;
        /// <summary>
        /// Protected so that derived forms can reach the field security component as well.
        /// </summary>
        protected FieldSecurityComponent fieldSecurityComponent;
        private UltraGroupBox gbGeneral;
        private UltraCheckEditor chkGlobalTimezone;
        private UltraCheckEditor chkHidePersonnelSSN;
        private UltraLabel lblBadgingPrinter;
        private UltraComboEditor cboBgPrinter;
        private UltraComboEditor cboBgPackage;
        private UltraCheckEditor chkBadging;
        private UltraGroupBox gbalertnotification;
        private UltraLabel lblLow;
        private UltraLabel lblHigh;
        private UltraColorPicker cboColor4;
        private UltraColorPicker cboColor3;
        private UltraColorPicker cboColor2;
        private UltraColorPicker cboColor1;
        private UltraLabel lblPriorityColors;
        private UltraButton btnRemove;
        private UltraButton btnAdd;
        private UltraButton BtnPlay4;
        private UltraButton BtnPlay3;
        private UltraButton BtnPlay2;
        private UltraButton BtnPlay1;
        private UltraNumericEditor sePlayInterval4;
        private UltraNumericEditor sePlayInterval3;
        private UltraNumericEditor sePlayInterval2;
        private UltraLabel lblPrioritySpan;
        private UltraLabel lblSoundFile;
        private UltraNumericEditor sePlayInterval1;
        private UltraLabel lblPlayInterval;
        private UltraCheckEditor chkSound;
        private UltraTree treeCustomField;
        private UltraComboEditor cboFieldType;
        private UltraNumericEditor spnFieldLength;
        private UltraTextEditor teFieldName;
        private ContextMenuStrip popupmenu;
        private ToolStripMenuItem tsAddTab;
        private ToolStripMenuItem tsDeleteTab;
        private ToolStripMenuItem tsAddField;
        private ToolStripMenuItem tsDeleteField;
        private UltraLabel lblPersonnelFields;
        private UltraLabel lblCustomFields;
        private UltraLabel lblFieldTabs;
        private RichTextBox rtbMemo;
        private UltraTabPageControl tpSecurity;
        private UltraGroupBox gbOperatorPasswords;
        private UltraCheckEditor chkUseStrongPasswords;
        private UltraLabel lblPriority;
        private ComboBox cboSoundFile1;
        private ComboBox cboSoundFile4;
        private ComboBox cboSoundFile3;
        private ComboBox cboSoundFile2;
        private UltraTabPageControl tpOperatorSettings;
        private UltraLabel lblPrintPriority;
        private UltraNumericEditor sePrintPriority;
        private UltraComboEditor cboValidAccessSchedule;
        private UltraLabel lblValidAccessSchedule;
        private UltraCheckEditor chkAutoCreateDevice;
        private UltraLabel lblKeypadOption;
        private UltraComboEditor cboKeypadOption;
        private UltraGroupBox gbModems;
        private UltraGroupBox gbLine2;
        private UltraGroupBox gbLine1;
        private UltraLabel lblModemName2;
        private ComboBox cboModem2;
        private UltraLabel lblModemName1;
        private ComboBox cboModem1;
        private UltraLabel lblResponseEvents;
        private ComboBox cboResposeSound;
        private UltraNumericEditor sePlayIntervalResponse;
        private UltraButton BtnPlay5;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraGroupBox gbActiveDirectory;
        private UltraCheckEditor chkUseADAuthorization;
        private UltraCheckEditor chkUseADAuthentication;
        private UltraLabel lblOR;
        private UltraGroupBox ultraGroupBox2;
        private UltraLabel lblPasswordRegEx;
        private UltraComboEditor cbPasswordRegExFilter;
        private UltraGroupBox ultraGroupBox1;
        private UltraNumericEditor nePasswordMinNonAlphaChars;
        private UltraLabel lblPasswordMinNonAlphaChars;
        private UltraNumericEditor nePasswordMaxLength;
        private UltraLabel lblPasswordMaxLength;
        private UltraNumericEditor nePasswordMinLength;
        private UltraLabel lblPasswordMinLength;
        private UltraTabPageControl ultraTabPageControl2;
        private TableLayoutPanel tableLayoutPanel12;
        private UltraGroupBox gbActiveArchiveDatabaseList;
        private UltraGrid grdActiveArchiveDatabaseList;
        private ToolStrip toolStrip1;
        private ToolStripButton btnRemoveArchivedatabase;
        private ToolStripButton btnAddArchiveDatabases;
        private UltraGroupBox gbArchiveSettings;
        private UltraLabel lblEventsDatabase;
        private UltraLabel lblEventsServer;
        private UltraComboEditor cboEventsArchiveDatabases;
        private UltraComboEditor cboEventsArchiveServers;
        private UltraLabel lblDatabase;
        private UltraLabel lblServer;
        private UltraComboEditor cboConfigArchiveDatabases;
        private UltraComboEditor cboConfigArchiveServers;
        private UltraGroupBox ultraGroupBox3;
        private UltraLabel ultraLabel2;
        private UltraLabel ultraLabel1;
        private UltraTrackBar tkbEventRange;
        private ToolTip tltLimit;
        private UltraLabel lbltkbValue;
        private UltraLabel ultraLabel3;
        private UltraGroupBox gbSocketAlert;
        private UltraCheckEditor chkSocketAlert;
        private UltraLabel lblPriority4;
        private UltraLabel lblPriority3;
        private UltraLabel lblPriority2;
        private UltraLabel lblPriority1;
        private UltraCheckEditor chkFacilityMaps;
        private UltraCheckEditor chkUseRemoteCtrl;
        private UltraGroupBox gbRemoteControl;
        private UltraLabel ultraLabel7;
        private UltraComboEditor cboRmtCtrl;
        private UltraGrid grdRemoteCtrl;
        private UltraLabel lblControlCode;
        private UltraLabel lblCode;
        private UltraLabel lblNote;
        private UltraButton btnSetupComPort;
        private UltraButton btnRemoveEntity;
        private UltraGroupBox gbWorkstationSettings;
        private UltraCheckEditor chkAssignAsThisPC;
        private UltraLabel ultraLabel4;
        private UltraComboEditor cboStationName;
        private UltraCheckEditor chkUseLinePrinterMode;
        private UltraGroupBox gbEventPrinterSettings;
        private UltraLabel ultraLabel5;
        private UltraComboEditor cboEventPrinter;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraGroupBox gbCustomizeMenu;
        private UltraCheckEditor chkUseCustomMenu;
        private UltraButton btnAddMenu;
        private UltraGrid grdCustomizeMenu;
        private UltraButton btnRemoveMenu;
        private UltraGroupBox gbAddCustomMenu;
        private UltraButton btnBrowsePath;
        private UltraLabel lblApplicationPath;
        private UltraTextEditor txtApplicationPath;
        private UltraLabel lblApplicationName;
        private UltraTextEditor txtApplicationName;
        private UltraDataSource ultraDataSource1;
        private UltraButton btnEditCentralStation;
        private UltraCheckEditor chkVideoService;
        private UltraCheckEditor chkVideo;
        private UltraCheckEditor chkEnforceGroup;
        /// <summary>
        /// The e-mail password and server port editors are protected like the sender and server
        /// editors above them, so derived forms see all four.
        /// </summary>
        protected UltraTextEditor txtEmailPassword;
        protected UltraTextEditor txtEmailServerPort;
        private UltraLabel lblEmailServerPort;
        private UltraLabel lblEmailPassword;
        private UltraGroupBox gbSMSProviderSettings;
        private TableLayoutPanel tableLayoutPanel3;
        private UltraGrid grdSMS;
        private UltraButton btnSMSRemove;
        private UltraButton btnSMSAdd;
        private UltraCheckEditor chkUseWirelessLocks;
        private UltraButton btnEditTelratixServer;
        private UltraLabel lblAccessGroupInfo;
        private GroupBox groupBox1;
        private Label label1;
        private Label lbltkbFullValue;
        private Label label2;
        private UltraTrackBar tkbFullArchDBSize;
        private ToolTip tpFullServer;
        private Label label3;
        private UltraLabel ultraLabel6;
        private Label label4;
        private UltraButton btnCheckArchDBSize;
        private UltraGroupBox gbResetUserGridSettings;
        private UltraButton btnResetUserGridSettings;
        private UltraButton btnDeleteField;
        private UltraButton btnAddField;
        private UltraButton btnDeleteTab;
        private UltraButton btnAddTab;
        private UltraCheckEditor chkBroadcastValue;
        /// <summary>
        /// Protected paging combo editor for partition groups, together with its label on the next
        /// line, both open to derived forms.
        /// </summary>
        protected PagingComboEditor cboPartitionGroups;
        protected UltraLabel lblPartition;
        private UltraCheckEditor chkSoftwareElevCtrl;
        private UltraCheckEditor chkElvDecMode;
        private UltraLabel lblElvIPAddress;
        private UltraMaskedEdit txtElvSecurityIPAddress;
        private UltraLabel txtModemLine1;
        private UltraLabel txtModemLine2;
        private UltraTabPageControl tpWSElevatorSettings;
        private UltraGroupBox gbADIntegration;
        private UltraTextEditor txtADPassword;
        private UltraLabel lblADPassword;
        private UltraTextEditor txtADUser;
        private UltraLabel lblADUserName;
        private UltraCheckEditor chkEnableADUsersIntegration;
        private UltraButton btnADSyncNow;
        private UltraComboEditor cboIntegrationInterval;
        private UltraLabel lblADIntegrationInterval;
        private UltraGroupBox gbPrivacySettings;
        private UltraCheckEditor chkDeleteTransactionHistory;
        private UltraLabel lblRecordDeletionDays;
        private UltraNumericEditor seRecordDeletionTimeInDays;
        private UltraLabel lblAutoRecordDeletion;
        private UltraCheckEditor chkEnablePrivacyMode;
        private UltraCheckEditor chkClearCustomFields;
        private UltraButton btnADFieldMap;
        private UltraGroupBox gbMobileCredentialSettings;
        private UltraLabel lblEmailFieldName;
        private UltraTextEditor txtEmailFieldName;
        private UltraLabel lblMobileNumberFieldName;
        private UltraTextEditor txtMobileNumberFieldName;
        private UltraLabel lblSmsDomainFieldName;
        private UltraTextEditor txtSmsDomainFieldName;
        private UltraTextEditor txtUserFieldTabName;
        private UltraLabel lblUserFieldTabName;
        private UltraGroupBox gbAutoBadgeOperation;
        private UltraLabel lblAutoBadgeDeleteOperationType;
        private UltraComboEditor cboAutoBadgeOperationType;
        private UltraLabel lblAutoDay;
        private UltraNumericEditor seAutoBadgeDeleteInDay;
        private UltraLabel lblAutoExecutionDay;
        private UltraCheckEditor chkAutoBadgeDelete;
        private UltraLabel lblExpAD;
        private UltraLabel lblNetworkPath;
        private UltraTextEditor teNetworkPath;
        private UltraButton btnVerifyPath;
        private CheckedListBox lbADGroups;
        private System.Windows.Forms.Button btnGroupList;
        private GroupBox gbADGroupList;
        private UltraCheckEditor chkADBadgeOverwrite;
        private UltraCheckEditor chkIsSyncThisUser;
        private UltraLabel lblIncluesValidBadgeEvent;
        private UltraCheckEditor chkHideMiddleName;
        private UltraGroupBox gboPersonSearchOption;
        private UltraCheckEditor chkSearchOnChange;
        private UltraCheckEditor chkPersonQuickSearch;
        private UltraGroupBox gbADConfiguration;
        #endregion Designer Variables

        #region Constructors

        /// <summary>
        /// The parameterless constructor named by this() runs to completion before this body
        /// starts, so anything it assigns, the toolbars manager included, is already set when the
        /// change handler is created here.
        /// </summary>
        public SystemSettingsView(int securityLevel):this()
		{
            // Keeps any handler that the chained constructor already assigned, so only one
            // ChangesHandler is bound to the toolbars manager and an existing one is not replaced.
            if (Edit == null)
            {
                // Binds the new handler to tlbMgr; if tlbMgr were still null at this point, the
                // handler would get a null toolbars manager.
                Edit = new ChangesHandler(tlbMgr);
            }
        }

        #endregion Constructors

    }
}
