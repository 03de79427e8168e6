/*
 * Provides the main Windows Forms window of a database utility. Its fields fall into a few groups:
 * server names and credentials for three kinds of database (Config, Events and COMDB), backup,
 * restore, link and detach targets, and service-control state. Alongside them sit delegate types
 * for handing progress, status and grid updates to the UI, and the designer-created controls. The
 * constructor builds the controls, gets a logger, turns off the framework's cross-thread control
 * check, subscribes MainForm_Load and MainForm_FormClosing, and trims the help drop-down. From
 * then on, the Load and FormClosing handlers take over when the form opens and closes.
 */
namespace caDBUtils30
{
  using System;
  using System.Data;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Data.SqlClient;
  using Infragistics.Win;
  using Infragistics.Win.Misc;
  using caDBUtils30.Properties;
    using VelriRex.Logging;
    using VelriRex.Database;
    using System.ServiceProcess;
    using System.Security.Permissions;
    using CardAccess.Settings;
    using System.Collections.Generic;
    using VelriRex.KnownObjects;

  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted=true)]
  public partial class MainForm : System.Windows.Forms.Form
  {
    #region member variables
        /// <summary>
        /// The three current server names start as empty strings rather than null, so string
        /// members and comparisons can be called on them before any server has been picked.
        /// </summary>
        private string ConfigServer = string.Empty;
        private string EventsServer = string.Empty;
        private string COMDBServer = string.Empty;

        /// <summary>
        /// The "previous" server names also start empty. Config, Events and COMDB each have a plain
        /// field and a field with a trailing 1, while DBList and Drop have one field each. A fresh
        /// form therefore holds no remembered server for any of these.
        /// </summary>
        private string PreviousConfigServer = string.Empty;
        private string PreviousConfigServer1 = string.Empty;
        private string PreviousEventsServer = string.Empty;
        private string PreviousEventsServer1 = string.Empty;
        private string PreviousCOMDBServer = string.Empty;
        private string PreviousCOMDBServer1 = string.Empty;
        private string PreviousDBListServer = string.Empty;
        private string PreviousDropServer = string.Empty;
        /// <summary>
        /// The three user-ID fields have no initializer, so they are null until assigned. Code that
        /// reads one before assignment gets null, not an empty string, unlike the password fields
        /// below.
        /// </summary>
        private string _UID;
        private string _EventsUID;
        private string _COMDBUID;
        /// <summary>
        /// The three password fields start as empty strings. An unset password is therefore ""
        /// rather than null, which differs from the user-ID fields above.
        /// </summary>
        private string _PWD = "";
        private string _EventsPWD = "";
        private string _COMDBPWD = "";
        /// <summary>
        /// Server name for the detach operation; it starts empty like the other per-operation
        /// server strings.
        /// </summary>
        private string _DetachServer = "";
        /// <summary>
        /// Database helper reference. The constructor never creates one, so it stays null until
        /// other code assigns it.
        /// </summary>
        private VelriRex.Database.DatabaseHelper dbhelper;
        /// <summary>
        /// Plain int with no initializer, so it starts at 0.
        /// </summary>
        private int ConfigDatabaseCombo;
        /// <summary>
        /// Error text buffer; it starts empty so it can be appended to or shown without a null
        /// check.
        /// </summary>
        private string errText = "";
        /// <summary>
        /// Server names for linking, backup and restore all start as empty strings. The link target
        /// has a second field with a trailing 1.
        /// </summary>
        private string _linkServer = "";
        private string _linkServer1 = "";
        private string _backupServer = "";
        private string _restoreServer = "";
        /// <summary>
        /// Both settings objects are left null by the constructor, so any code that reads settings
        /// must run after they are assigned.
        /// </summary>
        private CardAccessSettings settingsfile;        
        private CardAccess.Settings.CommonSettings cmnSetting;
        /// <summary>
        /// Declared without an access modifier, so both strings are private by C# default and start
        /// as null.
        /// </summary>
        string MDFFile;
        string LDFFile;

        /// <summary>
        /// Explicitly false, which matches the default a bool field would get anyway.
        /// </summary>
        private bool sqlServerLoaded = false;
        
        
        #region Messages
        /// <summary>
        /// A const string is fixed at compile time and copied into every place that uses it, so
        /// changing it requires recompiling those uses.
        /// </summary>
        private const string MESSAGE_TITLE = "CardAccess 4K Database Utilities";
        #endregion

        /// <summary>
        /// Protected rather than private, so derived forms can log through it. The constructor
        /// assigns it from Logger.GetLogger and checks it for null before each use.
        /// </summary>
        protected VelriRex.Logging.ILog Log;

        #region Config Variables
        /// <summary>
        /// Flags start false by default. These fields hold per-database settings for the Config
        /// group; the Events and COMDB regions below repeat the same layout.
        /// </summary>
        private bool configAuthTypeChanged;
        private string _configServer;
        private string _liveConfigName;
        private string _ArchiveConfigName;
        private string _ConfigPath;
        /// <summary>
        /// These fields are typed by the nested delegates declared just below. C# allows a member
        /// to use a nested type declared later in the same class, so the order here does not
        /// matter.
        /// </summary>
        private MainForm.SetProgressCallBack myProgress;
        private MainForm.SetTextCallBack myStatus;
        /// <summary>
        /// The delegates match a method taking an int progress value and one taking a text string.
        /// An instance of either can be passed to Control.Invoke or BeginInvoke, which run it on
        /// the thread that owns the target control.
        /// </summary>
        private delegate void SetProgressCallBack(int iProgress);
        private delegate void SetTextCallBack(string text);
        /// <summary>
        /// UpdateGridView takes both the grid and the DataTable to show in it, so one delegate type
        /// serves any grid. UpdateStatus carries a single status string.
        /// </summary>
        private delegate void UpdateGridView(DataGridView grdView, DataTable dt);
        private delegate void UpdateStatus(string status);
        /// <summary>
        /// Connection-result flag; it starts false, so a connection counts as not OK until code
        /// sets it.
        /// </summary>
        private bool isConnOk;
        #endregion

        #region Events Variables
        /// <summary>
        /// Events-group counterpart of the Config fields: an auth-change flag that starts false,
        /// plus server, live and archive names and a path, all null until assigned.
        /// </summary>
        private bool eventAuthTypeChanged;
        private string _EventsServer;
        private string _LiveEventsName;
        private string _ArchiveEventsName;
        private string _EventsPath;
        #endregion

        #region COMDB Variables
        /// <summary>
        /// The COMDB group has a live name and a path but, unlike Config and Events, no archive
        /// name field.
        /// </summary>
        private bool comAuthTypeChanged;
        private string _COMDBServer;
        private string _LiveCOMDBName;
        private string _COMDBPath;
        #endregion

        #region Database Variables
        /// <summary>
        /// Starts at 0, the default for an int field.
        /// </summary>
        private int RowNumStart;
        #endregion

       

        #region Service Control Variables
        /// <summary>
        /// False by default, so no stop request is recorded when the form opens.
        /// </summary>
        private bool isStopService;
        /// <summary>
        /// System.ServiceProcess.ServiceController wraps one Windows service by name. It stays null
        /// until assigned, because the constructor does not create it.
        /// </summary>
        private System.ServiceProcess.ServiceController controllerService;
        /// <summary>
        /// BackgroundWorker runs its DoWork handler on a thread-pool thread and raises
        /// ProgressChanged and RunWorkerCompleted through the synchronization context captured when
        /// RunWorkerAsync is called.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwController;
        /// <summary>
        /// Declared without an access modifier, so it is private; it is null until assigned.
        /// </summary>
        VelriRex.KnownObjects.CAServiceStartSequenceComparer starterSequence;
        /// <summary>
        /// Table of services, left null by the constructor.
        /// </summary>
        private System.Data.DataTable _tblServices;
        /// <summary>
        /// Both refresh and update flags start false.
        /// </summary>
        private bool isForceRefresh;
        private bool _forceUpdate;
        #endregion

        #region Perform Load
        /// <summary>
        /// Starts false; the constructor leaves it unchanged.
        /// </summary>
        private bool performLoad;
        #endregion

        #region Controls
        /// <summary>
        /// The remaining fields are designer controls. The constructor uses btnHelp and
        /// helpToolStripMenuItem right after InitializeComponent, so that call must assign at least
        /// those two, or the constructor would throw a NullReferenceException.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpcomdb;
        /// <summary>
        /// Each UltraExpandableGroupBox field is paired with an UltraExpandableGroupBoxPanel field,
        /// the Infragistics container that holds the controls shown inside the expandable box.
        /// </summary>
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpConfigSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ugrpbxConfigSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpConfigCreate;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ugrpbxConfigCreate;
        /// <summary>
        /// Radio buttons sharing a parent container are mutually exclusive in Windows Forms, so
        /// checking one of these two clears the other without extra code.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoConfigSQL;
        private System.Windows.Forms.RadioButton rdoConfigWinAuth;
        private System.Windows.Forms.TextBox txtPWD;
        private System.Windows.Forms.TextBox txtUID;
        private System.Windows.Forms.Label lblPWD;
        private System.Windows.Forms.Label lblUID;
        private System.Windows.Forms.Label lblconfigdb;
        private System.Windows.Forms.ComboBox cboConfigServers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnConfigSaveSettings;
        private System.Windows.Forms.CheckBox chkArchiveConfig;
        private System.Windows.Forms.CheckBox chkLiveConfig;
        /// <summary>
        /// Several server combo boxes carry a numeric suffix (1, 2). Each is a separate control
        /// instance with its own item list, so filling one does not fill the others.
        /// </summary>
        private System.Windows.Forms.ComboBox cboConfigServers1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtArchiveConfigDBName;
        private System.Windows.Forms.TextBox txtLiveConfigDBName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtConfigDBPath;
        private System.Windows.Forms.Button btnCreateConfigDB;
        private System.Windows.Forms.ToolStrip toolstripmain;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.ProgressBar pgConfigcreate;
        private System.Windows.Forms.Label lblConfigStatus;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxConfigUpdate;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private System.Windows.Forms.Button btnUpdateConfig;
        private System.Windows.Forms.ComboBox cboConfigDatabases1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboConfigServers2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnConfigBrowse;
        private System.Windows.Forms.ProgressBar pgconfigupdate;
        private System.Windows.Forms.Label lblconfigupdate;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxEventSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private System.Windows.Forms.Button btnEventsSaveSettings;
        private System.Windows.Forms.RadioButton rdoEventsSQLAuth;
        private System.Windows.Forms.RadioButton rdoEventsWinAuth;
        private System.Windows.Forms.TextBox txtEventsPWD;
        private System.Windows.Forms.TextBox txtEventsUID;
        private System.Windows.Forms.Label lblEventsPWD;
        private System.Windows.Forms.Label lblEventsUID;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboEventServers;
        private System.Windows.Forms.Label label9;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxCOMDBSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private System.Windows.Forms.Button btnCOMDBSaveSettings;
        private System.Windows.Forms.RadioButton rdoCOMDBSQLAuth;
        private System.Windows.Forms.RadioButton rdoCOMDBWinAuth;
        private System.Windows.Forms.TextBox txtCOMDBPWD;
        private System.Windows.Forms.TextBox txtCOMDBUID;
        private System.Windows.Forms.Label lblCOMDBPWD;
        private System.Windows.Forms.Label lblCOMDBUID;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cboCOMDBServers;
        private System.Windows.Forms.Label label13;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxEventsCreate;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ugrpbxEventsCreate1;
        private System.Windows.Forms.Button btnEventsBrowse;
        private System.Windows.Forms.ProgressBar pgEvents;
        private System.Windows.Forms.Label lblEventsStatus;
        private System.Windows.Forms.Button btnCreateEventsDB;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtEventsDBPath;
        private System.Windows.Forms.TextBox txtArchiveEventsDBName;
        private System.Windows.Forms.TextBox txtLiveEventsDBName;
        private System.Windows.Forms.CheckBox chkArchiveEvents;
        private System.Windows.Forms.CheckBox chkLiveEvents;
        private System.Windows.Forms.ComboBox cboEventsServer1;
        private System.Windows.Forms.Label label10;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxCOMDBCreate;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ugrpbxCOMDBCreate1;
        private System.Windows.Forms.Button btnCOMDBBrowse;
        private System.Windows.Forms.ProgressBar pgCOMDB;
        private System.Windows.Forms.Label lblCOMDBStatus;
        private System.Windows.Forms.Button btnCreateCOMDB;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtCOMDBPath;
        private System.Windows.Forms.TextBox txtCOMDBName;
        private System.Windows.Forms.CheckBox chkCOMDB;
        private System.Windows.Forms.ComboBox cboCOMDBServers1;
        private System.Windows.Forms.Label label15;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxEventsUpdate;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private System.Windows.Forms.ProgressBar pgEvents1;
        private System.Windows.Forms.Label lblEventsStatus1;
        private System.Windows.Forms.Button btnEventsUpdate;
        private System.Windows.Forms.ComboBox cboEventsDatabase1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cboEventsServer2;
        private System.Windows.Forms.Label label16;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxCOMDBUpdate;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private System.Windows.Forms.ProgressBar pgCOMDB1;
        private System.Windows.Forms.Label lblCOMDBStatus1;
        private System.Windows.Forms.Button btnCOMDBUpdate;
        private System.Windows.Forms.ComboBox cboCOMDBDatabases1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cboCOMDBServers2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TabPage tpConn;
        private System.Windows.Forms.TabPage tpMisc;
        private System.Windows.Forms.Button btnconnSaveSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxMBL;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel7;
        private System.Windows.Forms.TextBox txtMBLPort;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cboMBLIPAddress;
        private System.Windows.Forms.Label label17;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxMsgSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel8;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtMsgPort;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnAddMsgServer;
        private System.Windows.Forms.ListBox lboMsgServers;
        private System.Windows.Forms.Label lblmsgservers;
        private System.Windows.Forms.Button btnDelMsgServer;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxAddLink;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel11;
        private System.Windows.Forms.Button btnAddLinkServer;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cboAddLinkServer1;
        private System.Windows.Forms.Label label32;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxDetachDB;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel10;
        private System.Windows.Forms.Button btnDetachDatabase;
        private System.Windows.Forms.ComboBox cboDetachDatabases;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cboDetachServers;
        private System.Windows.Forms.Label label29;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxAttachDB;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel9;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnAttachBrowse;
        private System.Windows.Forms.Button btnAttachDB;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtAttachDBPath;
        private System.Windows.Forms.TextBox txtAttachAs;
        private System.Windows.Forms.ComboBox cboAttachServers;
        private System.Windows.Forms.Label label26;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxDropLink;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel12;
        private System.Windows.Forms.Button btnDropLinkServer;
        private System.Windows.Forms.ComboBox cboDropLinkServer2;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.ComboBox cboDropLinkServer1;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TabPage tpdbconnection;
        private System.Windows.Forms.TabPage tpCreateUpdate;
        private System.Windows.Forms.TabControl tcEvents;
        private System.Windows.Forms.TabPage tpEventsCreate;
        private System.Windows.Forms.TabPage tpEventsUpdate;
        private System.Windows.Forms.TabControl tcConfig;
        private System.Windows.Forms.TabPage tpConfigCreate;
        private System.Windows.Forms.TabPage tpConfigUpdate;
        private System.Windows.Forms.TabControl tcComDB;
        private System.Windows.Forms.TabPage tpComdbCreate;
        private System.Windows.Forms.TabPage tpComdbUpdate;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxBackupDatabase;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel13;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button btnBrowseBackupFile;
        private System.Windows.Forms.Button btnBackupDatabase;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtBackupFile;
        private System.Windows.Forms.ComboBox cboBackupServers;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox cboBackupDatabases;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxRestoreDatabase;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel14;
        private System.Windows.Forms.ComboBox cboRestoreDatabases;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Button btnBrowseRestoreFile;
        private System.Windows.Forms.Button btnRestoreDatabase;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox txtRestoreFile;
        private System.Windows.Forms.ComboBox cboRestoreServers;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ProgressBar pgbk;
        private System.Windows.Forms.Label lblbkStatus;
        private System.Windows.Forms.ProgressBar pgrestore;
        private System.Windows.Forms.Label lblresStatus;
        private System.Windows.Forms.TabPage tpdblist;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxDatabaseList;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel15;
        private System.Windows.Forms.ToolStrip toolstripdblist;
        private System.Windows.Forms.ToolStripButton btnRemoveDatabases;
        private System.Windows.Forms.ToolStripButton btnAddDatabases;
        /// <summary>
        /// The data grid and the DataSet, DataTable and DataColumn fields below are plain
        /// System.Data and Windows Forms objects. A DataColumn can belong to only one DataTable at
        /// a time.
        /// </summary>
        private System.Windows.Forms.DataGridView dgview;
        private System.Data.DataSet dsDatabaseList;
        private System.Data.DataTable tblDatabaseList;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.DataGridViewTextBoxColumn serverNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn databaseNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn databaseTypeDataGridViewTextBoxColumn;
        /// <summary>
        /// A drop-down button whose items include helpToolStripMenuItem, which the constructor
        /// removes from its DropDownItems collection.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton btnHelp;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        /// <summary>
        /// A ToolStripLabel is a text-only item that sits in a ToolStrip rather than a normal label
        /// control.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel lblStatus;
        private System.Windows.Forms.ComboBox cboConfigDatabases;
        private System.Windows.Forms.ComboBox cboEventsDatabases;
        private System.Windows.Forms.ComboBox cboCOMDBDatabases;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tpSQLPassword;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxSQLPasswordConfig;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxConfig;
        private System.Windows.Forms.TextBox txtSQLPasswordConfigUID;
        private System.Windows.Forms.Label lblSQLPasswordConfigUID;
        private System.Windows.Forms.Button btnChangePasswordConfig;
        private System.Windows.Forms.ComboBox cboSQLPasswordConfigServer;
        private System.Windows.Forms.Label lblSQLPasswordConfigServer;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxSQLPasswordEvents;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxEvents;
        private System.Windows.Forms.TextBox txtSQLPasswordEventsPWD_NEW;
        private System.Windows.Forms.TextBox txtSQLPasswordEventsUID;
        private System.Windows.Forms.Label lblSQLPasswordEventsUID;
        private System.Windows.Forms.Label lblSQLPasswordEventsPWD_NEW;
        private System.Windows.Forms.Button btnChangePasswordEvents;
        private System.Windows.Forms.ComboBox cboSQLPasswordEventsServer;
        private System.Windows.Forms.Label lblSQLPasswordEventsServer;
        private System.Windows.Forms.TextBox txtSQLPasswordConfigPWD_NEW;
        private System.Windows.Forms.Label lblSQLPasswordConfigPWD_NEW;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxSQLPasswordCom;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxCom;
        private System.Windows.Forms.TextBox txtSQLPasswordComPWD_NEW;
        private System.Windows.Forms.TextBox txtSQLPasswordComUID;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label lblSQLPasswordComPWD_NEW;
        private System.Windows.Forms.Button btnChangePasswordCom;
        private System.Windows.Forms.ComboBox cboSQLPasswordComServer;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox txtSQLPasswordComPWD_OLD;
        private System.Windows.Forms.Label lblSQLPasswordComPWD_OLD;
        private System.Windows.Forms.TextBox txtSQLPasswordEventsPWD_OLD;
        private System.Windows.Forms.Label lblSQLPasswordEventsPWD_OLD;
        private System.Windows.Forms.TextBox txtSQLPasswordConfigPWD_OLD;
        private System.Windows.Forms.Label lblSQLPasswordConfigPWD_OLD;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ugrpbxDbUtilPassword;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpServiceStatus;
        private System.Windows.Forms.GroupBox groupBoxStarter;
        private System.Windows.Forms.DataGridView grdServices;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnRefreshServices;
        private System.Windows.Forms.GroupBox grpNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Button btnInformation;
        private System.Windows.Forms.RadioButton radioButtonExsistingDB;
        private System.Windows.Forms.RadioButton radioButtonNewDB;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtCreateEventsPwd;
        private System.Windows.Forms.TextBox txtCreateEventsUser;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.RadioButton rdoBtnCreateEventsWinAuth;
        private System.Windows.Forms.RadioButton rdoBtnCreateEventsSQLAuth;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtCreateConfigPwd;
        private System.Windows.Forms.TextBox txtCreateConfigUser;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.RadioButton rdoBtnCreateConfigWinAuth;
        private System.Windows.Forms.RadioButton rdoBtnCreateConfigSQLAuth;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtUpdateEventsPwd;
        private System.Windows.Forms.TextBox txtUpdateEventsUser;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.RadioButton rdoBtnUpdateEventsWinAuth;
        private System.Windows.Forms.RadioButton rdoBtnUpdateEventsSQLAuth;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtUpdateConfigPwd;
        private System.Windows.Forms.TextBox txtUpdateConfigUser;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.RadioButton rdoBtnUpdateConfigWinAuth;
        private System.Windows.Forms.RadioButton rdoBtnUpdateConfigSQLAuth;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.RadioButton rdoBtnCreateComWinAuth;
        private System.Windows.Forms.RadioButton rdoBtnCreateComSQLAuth;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox txtCreateComPwd;
        private System.Windows.Forms.TextBox txtCreateComUser;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.RadioButton rdoBtnUpdateComWinAuth;
        private System.Windows.Forms.RadioButton rdoBtnUpdateComSQLAuth;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox txtUpdateComPwd;
        private System.Windows.Forms.TextBox txtUpdateComUser;
        private System.Windows.Forms.TabPage tpGeneralSettings;
        /// <summary>
        /// Fully qualified because the using list imports Infragistics.Win and
        /// Infragistics.Win.Misc but not Infragistics.Win.UltraWinTree, where UltraTree lives.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTree tvGeneralSettings;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Button btnSaveGenSettings;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox txtPassAddLink;
        private System.Windows.Forms.TextBox txtUserAddLink;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.RadioButton rdoWinAuthAddLink;
        private System.Windows.Forms.RadioButton rdoSqlAuthAddLink;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.TextBox txtRestoreDbPWD;
        private System.Windows.Forms.TextBox txtRestoreDbUID;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.RadioButton rdoWinRestoreDatabase;
        private System.Windows.Forms.RadioButton rdoSQLRestoreDatabase;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TextBox txtBackupDbPWD;
        private System.Windows.Forms.TextBox txtBackupDbUID;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.RadioButton rdoWinBackupDatabase;
        private System.Windows.Forms.RadioButton rdoSQLBackupDatabase;
        private System.Windows.Forms.RadioButton rdoAttachDbSqlAuth;
        private System.Windows.Forms.RadioButton rdoAttachDbWinAuth;
        private System.Windows.Forms.TextBox txtAttachDbPWD;
        private System.Windows.Forms.TextBox txtAttachDbUID;
        private System.Windows.Forms.Label lblAttachDbPWD;
        private System.Windows.Forms.Label lblAttachDbUID;
        private System.Windows.Forms.Button btnUpdateEventDbRefresh;
        private System.Windows.Forms.Button btnUpdateConfigDbRefresh;
        private System.Windows.Forms.Button btnUpdateComDbRefresh;
        private System.Windows.Forms.Button btnRestoreDbRefresh;
        private System.Windows.Forms.TabPage tpWebClient;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnCreateShortcut;
        private System.Windows.Forms.TextBox txtHostIP;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox txtSiteName;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TextBox txtShortcutName;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.ToolStripLabel lblTitle;
        private System.Windows.Forms.Button btnDetachDbRefresh;
        private System.Windows.Forms.Button btnBackupDbRefresh;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.ComboBox cboAddLinkServer2;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.TextBox txtPSWdropLink;
        private System.Windows.Forms.TextBox txtUSRdropLink;
        private System.Windows.Forms.CheckBox chkSavePassword;
        /// <summary>
        /// Context menu with a single menu item field declared next to it.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripForce;
        private System.Windows.Forms.ToolStripMenuItem forceToolStripMenuItem;
        private System.Windows.Forms.RadioButton rdoDetachDbSqlAuth;
        private System.Windows.Forms.RadioButton rdoDetachDbWinAuth;
        private System.Windows.Forms.TextBox txtDetachDbPWD;
        private System.Windows.Forms.TextBox txtDetachDbUID;
        private System.Windows.Forms.Label lblDetachDbPWD;
        private System.Windows.Forms.Label lblDetachDbUID;
        private System.Windows.Forms.Button btnDiscoverMbl;
        private System.Windows.Forms.Button btnDiscoverCms;
        private System.Windows.Forms.ComboBox cboMsgIP;
        private System.Windows.Forms.CheckBox chkMessageServer;
        private System.Windows.Forms.TabPage tpReset;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cboStations;
        private System.Windows.Forms.Button buttonResetWs;
        private System.Windows.Forms.Button buttonResetAD;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Button buttonChangeComServer;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.ComboBox cboOrgComServerName;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.TextBox txtNewComSvrName;
        private System.Windows.Forms.CheckBox chkAssignThisPc;
        private System.Windows.Forms.Button btnLinkServer;
        private System.Windows.Forms.Button btnConnectionRefreshEventDB;
        private System.Windows.Forms.Button btnConnectionRefreshLiveConfigDB;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Button btnResetArchiveSettings;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Button buttonLiveConfigVer;
        private System.Windows.Forms.Button buttonLiveEventVer;
        private System.Windows.Forms.Button btnEventDbVer;
        private System.Windows.Forms.Button btnConfigDbVer;
        private System.Windows.Forms.Button btnComdbVer2;
        private System.Windows.Forms.Button btnComdbVer;
        private System.Windows.Forms.Button btnUpdateComDbRefresh2;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox chkAssignThisPc2;
        private System.Windows.Forms.TextBox txtNewScriptSvrName;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.ComboBox cboOrgScriptServerName;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Button buttonChangeScriptServer;
        private System.Windows.Forms.RadioButton rdoTelratix;
        private System.Windows.Forms.RadioButton rdoScript;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TextBox txtDbBkInterval;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.TextBox txtDbBkDir;
        private System.Windows.Forms.Label lblDbBkDir;
        private System.Windows.Forms.CheckBox chkBkNew;
        private System.Windows.Forms.Button btnSaveAutoBk;
        private System.Windows.Forms.Label lblBkTime;
        private System.Windows.Forms.ComboBox cbDbBkHour;
        private System.Windows.Forms.TextBox txtDbBkDateTime;
        private System.Windows.Forms.Label lblDbBkDateTime;
        private System.Windows.Forms.Button btnBrowse;
        #endregion
    #endregion



        #region constructor

        /// <summary>
        /// Control setup must come first, because later lines touch controls. The logger is
        /// obtained only after InitializeComponent, so if control setup throws, this constructor
        /// logs nothing.
        /// </summary>
        public MainForm() {
            // Creates and lays out every designer control. btnHelp and its drop-down items are
            // null until this returns, so the lines that modify them must stay after it.
            InitializeComponent();

            // The logger is requested for the MainForm type. Every use below first checks that Log
            // is not null, so the form still builds if no logger is returned.
            Log = Logger.GetLogger<MainForm>();
            // The && short-circuits: a null Log never reaches IsDebugEnabled. When debug logging
            // is off, the message is not formatted at all.
            if (Log != null && Log.IsDebugEnabled) {
                Log.DebugFormat("MainForm() started.");
            }

            // CheckForIllegalCrossThreadCalls is static, so this affects every control in the
            // process, not just this form. With it false, touching a control from a thread other
            // than its creator no longer raises InvalidOperationException under the debugger.
            Control.CheckForIllegalCrossThreadCalls = false;

            // Load is raised once, after the constructor and before the form is first shown, so
            // subscribing here is early enough to catch it.
            this.Load += new System.EventHandler(this.MainForm_Load);
            // FormClosing is raised before the form closes. Its handler can set e.Cancel to keep
            // the form open.
            this.FormClosing +=new FormClosingEventHandler(MainForm_FormClosing);

            //Removes ? (QnA Icon) for v 1.0.1.4
            btnHelp.DropDownItems.Remove(helpToolStripMenuItem);
            // After the removal, the drop-down keeps any other items the designer placed in it.
            // Setting Visible to true keeps the button shown whatever the designer set.
            btnHelp.Visible = true;
            //End of added codes for v 1.0.1.4

            if (Log != null && Log.IsDebugEnabled) {
                // Written only when InitializeComponent and the handler wiring above finished
                // without throwing, so its presence in the log marks a fully constructed form.
                Log.DebugFormat("MainForm() completed.");
            }
        }

        #endregion
  }
}
