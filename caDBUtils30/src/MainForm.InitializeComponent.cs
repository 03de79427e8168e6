/*
 * Builds the main form's tabbed layout by creating its controls, suspending layout, setting
 * properties and wiring event handlers, then passing the rest of the setup to four follow-on
 * methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ServiceProcess;

using VelriRex.Database;

using VelriRex.Logging;
using CardAccess.Settings;

using Infragistics.Win.UltraWinTree;
using Microsoft.Win32;

namespace caDBUtils30
{
    /// <summary>
    /// Main Form Class
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The Part2 to Part5 calls come last, so every control field assigned above already exists
        /// when those methods run.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpConn = new System.Windows.Forms.TabPage();
            this.ugrpbxMsgSettings = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel8 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.cboMsgIP = new System.Windows.Forms.ComboBox();
            this.btnDiscoverCms = new System.Windows.Forms.Button();
            this.btnDelMsgServer = new System.Windows.Forms.Button();
            this.lblmsgservers = new System.Windows.Forms.Label();
            this.lboMsgServers = new System.Windows.Forms.ListBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtMsgPort = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.btnAddMsgServer = new System.Windows.Forms.Button();
            this.chkMessageServer = new System.Windows.Forms.CheckBox();
            this.ugrpbxMBL = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel7 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.btnDiscoverMbl = new System.Windows.Forms.Button();
            this.txtMBLPort = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cboMBLIPAddress = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btnconnSaveSettings = new System.Windows.Forms.Button();
            this.tpdbconnection = new System.Windows.Forms.TabPage();
            this.ugrpbxDbUtilPassword = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel6 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ugrpbxEventSettings = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.buttonLiveEventVer = new System.Windows.Forms.Button();
            this.btnConnectionRefreshEventDB = new System.Windows.Forms.Button();
            this.cboEventsDatabases = new System.Windows.Forms.ComboBox();
            this.btnEventsSaveSettings = new System.Windows.Forms.Button();
            this.rdoEventsSQLAuth = new System.Windows.Forms.RadioButton();
            this.rdoEventsWinAuth = new System.Windows.Forms.RadioButton();
            this.txtEventsPWD = new System.Windows.Forms.TextBox();
            this.txtEventsUID = new System.Windows.Forms.TextBox();
            this.lblEventsPWD = new System.Windows.Forms.Label();
            this.lblEventsUID = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cboEventServers = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ugrpConfigSettings = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ugrpbxConfigSettings = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.buttonLiveConfigVer = new System.Windows.Forms.Button();
            this.btnConnectionRefreshLiveConfigDB = new System.Windows.Forms.Button();
            this.cboConfigDatabases = new System.Windows.Forms.ComboBox();
            this.btnConfigSaveSettings = new System.Windows.Forms.Button();
            this.rdoConfigSQL = new System.Windows.Forms.RadioButton();
            this.rdoConfigWinAuth = new System.Windows.Forms.RadioButton();
            this.txtPWD = new System.Windows.Forms.TextBox();
            this.txtUID = new System.Windows.Forms.TextBox();
            this.lblPWD = new System.Windows.Forms.Label();
            this.lblUID = new System.Windows.Forms.Label();
            this.lblconfigdb = new System.Windows.Forms.Label();
            this.cboConfigServers = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tpCreateUpdate = new System.Windows.Forms.TabPage();
            this.tcEvents = new System.Windows.Forms.TabControl();
            this.tpEventsCreate = new System.Windows.Forms.TabPage();
            this.ugrpbxEventsCreate = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ugrpbxEventsCreate1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.txtCreateEventsPwd = new System.Windows.Forms.TextBox();
            this.txtCreateEventsUser = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.rdoBtnCreateEventsWinAuth = new System.Windows.Forms.RadioButton();
            this.rdoBtnCreateEventsSQLAuth = new System.Windows.Forms.RadioButton();
            this.btnEventsBrowse = new System.Windows.Forms.Button();
            this.pgEvents = new System.Windows.Forms.ProgressBar();
            this.lblEventsStatus = new System.Windows.Forms.Label();
            this.btnCreateEventsDB = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtEventsDBPath = new System.Windows.Forms.TextBox();
            this.txtArchiveEventsDBName = new System.Windows.Forms.TextBox();
            this.txtLiveEventsDBName = new System.Windows.Forms.TextBox();
            this.chkArchiveEvents = new System.Windows.Forms.CheckBox();
            this.chkLiveEvents = new System.Windows.Forms.CheckBox();
            this.cboEventsServer1 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tpEventsUpdate = new System.Windows.Forms.TabPage();
            this.ugrpbxEventsUpdate = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.btnEventDbVer = new System.Windows.Forms.Button();
            this.btnUpdateEventDbRefresh = new System.Windows.Forms.Button();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.txtUpdateEventsPwd = new System.Windows.Forms.TextBox();
            this.txtUpdateEventsUser = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.rdoBtnUpdateEventsWinAuth = new System.Windows.Forms.RadioButton();
            this.rdoBtnUpdateEventsSQLAuth = new System.Windows.Forms.RadioButton();
            this.pgEvents1 = new System.Windows.Forms.ProgressBar();
            this.lblEventsStatus1 = new System.Windows.Forms.Label();
            this.btnEventsUpdate = new System.Windows.Forms.Button();
            this.cboEventsDatabase1 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cboEventsServer2 = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tcConfig = new System.Windows.Forms.TabControl();
            this.tpConfigCreate = new System.Windows.Forms.TabPage();
            this.ugrpConfigCreate = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ugrpbxConfigCreate = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.label40 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtCreateConfigPwd = new System.Windows.Forms.TextBox();
            this.txtCreateConfigUser = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.rdoBtnCreateConfigWinAuth = new System.Windows.Forms.RadioButton();
            this.rdoBtnCreateConfigSQLAuth = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.btnConfigBrowse = new System.Windows.Forms.Button();
            this.pgConfigcreate = new System.Windows.Forms.ProgressBar();
            this.lblConfigStatus = new System.Windows.Forms.Label();
            this.btnCreateConfigDB = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtConfigDBPath = new System.Windows.Forms.TextBox();
            this.txtArchiveConfigDBName = new System.Windows.Forms.TextBox();
            this.txtLiveConfigDBName = new System.Windows.Forms.TextBox();
            this.chkArchiveConfig = new System.Windows.Forms.CheckBox();
            this.chkLiveConfig = new System.Windows.Forms.CheckBox();
            this.cboConfigServers1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tpConfigUpdate = new System.Windows.Forms.TabPage();
            this.ugrpbxConfigUpdate = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.btnConfigDbVer = new System.Windows.Forms.Button();
            this.btnUpdateConfigDbRefresh = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.txtUpdateConfigPwd = new System.Windows.Forms.TextBox();
            this.txtUpdateConfigUser = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.rdoBtnUpdateConfigWinAuth = new System.Windows.Forms.RadioButton();
            this.rdoBtnUpdateConfigSQLAuth = new System.Windows.Forms.RadioButton();
            this.pgconfigupdate = new System.Windows.Forms.ProgressBar();
            this.lblconfigupdate = new System.Windows.Forms.Label();
            this.btnUpdateConfig = new System.Windows.Forms.Button();
            this.cboConfigDatabases1 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboConfigServers2 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tpcomdb = new System.Windows.Forms.TabPage();
            this.tcComDB = new System.Windows.Forms.TabControl();
            this.tpComdbCreate = new System.Windows.Forms.TabPage();
            this.ugrpbxCOMDBCreate = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ugrpbxCOMDBCreate1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.label54 = new System.Windows.Forms.Label();
            this.rdoBtnCreateComWinAuth = new System.Windows.Forms.RadioButton();
            this.rdoBtnCreateComSQLAuth = new System.Windows.Forms.RadioButton();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.txtCreateComPwd = new System.Windows.Forms.TextBox();
            this.txtCreateComUser = new System.Windows.Forms.TextBox();
            this.btnCOMDBBrowse = new System.Windows.Forms.Button();
            this.pgCOMDB = new System.Windows.Forms.ProgressBar();
            this.lblCOMDBStatus = new System.Windows.Forms.Label();
            this.btnCreateCOMDB = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCOMDBPath = new System.Windows.Forms.TextBox();
            this.txtCOMDBName = new System.Windows.Forms.TextBox();
            this.chkCOMDB = new System.Windows.Forms.CheckBox();
            this.cboCOMDBServers1 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tpComdbUpdate = new System.Windows.Forms.TabPage();
            this.ugrpbxCOMDBUpdate = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.btnComdbVer2 = new System.Windows.Forms.Button();
            this.btnUpdateComDbRefresh = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.rdoBtnUpdateComWinAuth = new System.Windows.Forms.RadioButton();
            this.rdoBtnUpdateComSQLAuth = new System.Windows.Forms.RadioButton();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.txtUpdateComPwd = new System.Windows.Forms.TextBox();
            this.txtUpdateComUser = new System.Windows.Forms.TextBox();
            this.pgCOMDB1 = new System.Windows.Forms.ProgressBar();
            this.lblCOMDBStatus1 = new System.Windows.Forms.Label();
            this.btnCOMDBUpdate = new System.Windows.Forms.Button();
            this.cboCOMDBDatabases1 = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cboCOMDBServers2 = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.ugrpbxCOMDBSettings = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.btnComdbVer = new System.Windows.Forms.Button();
            this.cboCOMDBDatabases = new System.Windows.Forms.ComboBox();
            this.btnUpdateComDbRefresh2 = new System.Windows.Forms.Button();
            this.btnCOMDBSaveSettings = new System.Windows.Forms.Button();
            this.rdoCOMDBSQLAuth = new System.Windows.Forms.RadioButton();
            this.rdoCOMDBWinAuth = new System.Windows.Forms.RadioButton();
            this.txtCOMDBPWD = new System.Windows.Forms.TextBox();
            this.txtCOMDBUID = new System.Windows.Forms.TextBox();
            this.lblCOMDBPWD = new System.Windows.Forms.Label();
            this.lblCOMDBUID = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cboCOMDBServers = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tpMisc = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ugrpbxDetachDB = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel10 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.rdoDetachDbSqlAuth = new System.Windows.Forms.RadioButton();
            this.rdoDetachDbWinAuth = new System.Windows.Forms.RadioButton();
            this.txtDetachDbPWD = new System.Windows.Forms.TextBox();
            this.txtDetachDbUID = new System.Windows.Forms.TextBox();
            this.lblDetachDbPWD = new System.Windows.Forms.Label();
            this.lblDetachDbUID = new System.Windows.Forms.Label();
            this.btnDetachDbRefresh = new System.Windows.Forms.Button();
            this.btnDetachDatabase = new System.Windows.Forms.Button();
            this.cboDetachDatabases = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.cboDetachServers = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.ugrpbxAttachDB = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel9 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.rdoAttachDbSqlAuth = new System.Windows.Forms.RadioButton();
            this.rdoAttachDbWinAuth = new System.Windows.Forms.RadioButton();
            this.txtAttachDbPWD = new System.Windows.Forms.TextBox();
            this.txtAttachDbUID = new System.Windows.Forms.TextBox();
            this.lblAttachDbPWD = new System.Windows.Forms.Label();
            this.lblAttachDbUID = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.btnAttachBrowse = new System.Windows.Forms.Button();
            this.btnAttachDB = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.txtAttachDBPath = new System.Windows.Forms.TextBox();
            this.txtAttachAs = new System.Windows.Forms.TextBox();
            this.cboAttachServers = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ugrpbxDropLink = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel12 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.btnLinkServer = new System.Windows.Forms.Button();
            this.label74 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.txtPSWdropLink = new System.Windows.Forms.TextBox();
            this.txtUSRdropLink = new System.Windows.Forms.TextBox();
            this.btnDropLinkServer = new System.Windows.Forms.Button();
            this.cboDropLinkServer2 = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.cboDropLinkServer1 = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.ugrpbxAddLink = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel11 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.cboAddLinkServer2 = new System.Windows.Forms.ComboBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.txtPassAddLink = new System.Windows.Forms.TextBox();
            this.txtUserAddLink = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.rdoWinAuthAddLink = new System.Windows.Forms.RadioButton();
            this.rdoSqlAuthAddLink = new System.Windows.Forms.RadioButton();
            this.btnAddLinkServer = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.cboAddLinkServer1 = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.ugrpbxRestoreDatabase = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel14 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.label68 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoSQLRestoreDatabase = new System.Windows.Forms.RadioButton();
            this.rdoWinRestoreDatabase = new System.Windows.Forms.RadioButton();
            this.label72 = new System.Windows.Forms.Label();
            this.btnRestoreDbRefresh = new System.Windows.Forms.Button();
            this.label71 = new System.Windows.Forms.Label();
            this.txtRestoreDbPWD = new System.Windows.Forms.TextBox();
            this.txtRestoreDbUID = new System.Windows.Forms.TextBox();
            this.radioButtonExsistingDB = new System.Windows.Forms.RadioButton();
            this.radioButtonNewDB = new System.Windows.Forms.RadioButton();
            this.label23 = new System.Windows.Forms.Label();
            this.btnInformation = new System.Windows.Forms.Button();
            this.pgrestore = new System.Windows.Forms.ProgressBar();
            this.lblresStatus = new System.Windows.Forms.Label();
            this.cboRestoreDatabases = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.btnBrowseRestoreFile = new System.Windows.Forms.Button();
            this.btnRestoreDatabase = new System.Windows.Forms.Button();
            this.label38 = new System.Windows.Forms.Label();
            this.txtRestoreFile = new System.Windows.Forms.TextBox();
            this.cboRestoreServers = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.ugrpbxBackupDatabase = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel13 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.label67 = new System.Windows.Forms.Label();
            this.btnBackupDbRefresh = new System.Windows.Forms.Button();
            this.label69 = new System.Windows.Forms.Label();
            this.txtBackupDbPWD = new System.Windows.Forms.TextBox();
            this.txtBackupDbUID = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.rdoWinBackupDatabase = new System.Windows.Forms.RadioButton();
            this.rdoSQLBackupDatabase = new System.Windows.Forms.RadioButton();
            this.pgbk = new System.Windows.Forms.ProgressBar();
            this.lblbkStatus = new System.Windows.Forms.Label();
            this.cboBackupDatabases = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.btnBrowseBackupFile = new System.Windows.Forms.Button();
            this.btnBackupDatabase = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.txtBackupFile = new System.Windows.Forms.TextBox();
            this.cboBackupServers = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.txtDbBkDateTime = new System.Windows.Forms.TextBox();
            this.lblDbBkDateTime = new System.Windows.Forms.Label();
            this.cbDbBkHour = new System.Windows.Forms.ComboBox();
            this.btnSaveAutoBk = new System.Windows.Forms.Button();
            this.lblBkTime = new System.Windows.Forms.Label();
            this.chkBkNew = new System.Windows.Forms.CheckBox();
            this.txtDbBkInterval = new System.Windows.Forms.TextBox();
            this.label88 = new System.Windows.Forms.Label();
            this.txtDbBkDir = new System.Windows.Forms.TextBox();
            this.lblDbBkDir = new System.Windows.Forms.Label();
            this.tpdblist = new System.Windows.Forms.TabPage();
            this.ugrpbxDatabaseList = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel15 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.label43 = new System.Windows.Forms.Label();
            this.toolstripdblist = new System.Windows.Forms.ToolStrip();
            this.btnRemoveDatabases = new System.Windows.Forms.ToolStripButton();
            this.btnAddDatabases = new System.Windows.Forms.ToolStripButton();
            this.dgview = new System.Windows.Forms.DataGridView();
            this.serverNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.databaseNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.databaseTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsDatabaseList = new System.Data.DataSet();
            this.tblDatabaseList = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.tpSQLPassword = new System.Windows.Forms.TabPage();
            this.ugrpbxSQLPasswordCom = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxCom = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.label83 = new System.Windows.Forms.Label();
            this.txtSQLPasswordComPWD_OLD = new System.Windows.Forms.TextBox();
            this.lblSQLPasswordComPWD_OLD = new System.Windows.Forms.Label();
            this.txtSQLPasswordComPWD_NEW = new System.Windows.Forms.TextBox();
            this.txtSQLPasswordComUID = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.lblSQLPasswordComPWD_NEW = new System.Windows.Forms.Label();
            this.btnChangePasswordCom = new System.Windows.Forms.Button();
            this.cboSQLPasswordComServer = new System.Windows.Forms.ComboBox();
            this.label45 = new System.Windows.Forms.Label();
            this.ugrpbxSQLPasswordEvents = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxEvents = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.label81 = new System.Windows.Forms.Label();
            this.txtSQLPasswordEventsPWD_OLD = new System.Windows.Forms.TextBox();
            this.lblSQLPasswordEventsPWD_OLD = new System.Windows.Forms.Label();
            this.txtSQLPasswordEventsPWD_NEW = new System.Windows.Forms.TextBox();
            this.txtSQLPasswordEventsUID = new System.Windows.Forms.TextBox();
            this.lblSQLPasswordEventsUID = new System.Windows.Forms.Label();
            this.lblSQLPasswordEventsPWD_NEW = new System.Windows.Forms.Label();
            this.btnChangePasswordEvents = new System.Windows.Forms.Button();
            this.cboSQLPasswordEventsServer = new System.Windows.Forms.ComboBox();
            this.lblSQLPasswordEventsServer = new System.Windows.Forms.Label();
            this.ugrpbxSQLPasswordConfig = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxConfig = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.label80 = new System.Windows.Forms.Label();
            this.txtSQLPasswordConfigPWD_OLD = new System.Windows.Forms.TextBox();
            this.lblSQLPasswordConfigPWD_OLD = new System.Windows.Forms.Label();
            this.txtSQLPasswordConfigPWD_NEW = new System.Windows.Forms.TextBox();
            this.txtSQLPasswordConfigUID = new System.Windows.Forms.TextBox();
            this.lblSQLPasswordConfigUID = new System.Windows.Forms.Label();
            this.lblSQLPasswordConfigPWD_NEW = new System.Windows.Forms.Label();
            this.btnChangePasswordConfig = new System.Windows.Forms.Button();
            this.cboSQLPasswordConfigServer = new System.Windows.Forms.ComboBox();
            this.lblSQLPasswordConfigServer = new System.Windows.Forms.Label();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpGeneralSettings = new System.Windows.Forms.TabPage();
            this.btnSaveGenSettings = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label60 = new System.Windows.Forms.Label();
            this.chkSavePassword = new System.Windows.Forms.CheckBox();
            this.tvGeneralSettings = new Infragistics.Win.UltraWinTree.UltraTree();
            this.tpServiceStatus = new System.Windows.Forms.TabPage();
            this.grpNote = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnRefreshServices = new System.Windows.Forms.Button();
            this.groupBoxStarter = new System.Windows.Forms.GroupBox();
            this.grdServices = new System.Windows.Forms.DataGridView();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.tpWebClient = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtShortcutName = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.txtSiteName = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.txtHostIP = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.btnCreateShortcut = new System.Windows.Forms.Button();
            this.tpReset = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rdoTelratix = new System.Windows.Forms.RadioButton();
            this.rdoScript = new System.Windows.Forms.RadioButton();
            this.chkAssignThisPc2 = new System.Windows.Forms.CheckBox();
            this.txtNewScriptSvrName = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.cboOrgScriptServerName = new System.Windows.Forms.ComboBox();
            this.label85 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.buttonChangeScriptServer = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label82 = new System.Windows.Forms.Label();
            this.btnResetArchiveSettings = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label77 = new System.Windows.Forms.Label();
            this.buttonResetAD = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label76 = new System.Windows.Forms.Label();
            this.cboStations = new System.Windows.Forms.ComboBox();
            this.buttonResetWs = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkAssignThisPc = new System.Windows.Forms.CheckBox();
            this.txtNewComSvrName = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.cboOrgComServerName = new System.Windows.Forms.ComboBox();
            this.label78 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.buttonChangeComServer = new System.Windows.Forms.Button();
            this.contextMenuStripForce = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.forceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolstripmain = new System.Windows.Forms.ToolStrip();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.lblTitle = new System.Windows.Forms.ToolStripLabel();
            this.lblStatus = new System.Windows.Forms.ToolStripLabel();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tcMain.SuspendLayout();
            this.tpConn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxMsgSettings)).BeginInit();
            this.ugrpbxMsgSettings.SuspendLayout();
            this.ultraExpandableGroupBoxPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxMBL)).BeginInit();
            this.ugrpbxMBL.SuspendLayout();
            this.ultraExpandableGroupBoxPanel7.SuspendLayout();
            this.tpdbconnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxDbUtilPassword)).BeginInit();
            this.ugrpbxDbUtilPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxEventSettings)).BeginInit();
            this.ugrpbxEventSettings.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpConfigSettings)).BeginInit();
            this.ugrpConfigSettings.SuspendLayout();
            this.ugrpbxConfigSettings.SuspendLayout();
            this.tpCreateUpdate.SuspendLayout();
            this.tcEvents.SuspendLayout();
            this.tpEventsCreate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxEventsCreate)).BeginInit();
            this.ugrpbxEventsCreate.SuspendLayout();
            this.ugrpbxEventsCreate1.SuspendLayout();
            this.tpEventsUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxEventsUpdate)).BeginInit();
            this.ugrpbxEventsUpdate.SuspendLayout();
            this.ultraExpandableGroupBoxPanel4.SuspendLayout();
            this.tcConfig.SuspendLayout();
            this.tpConfigCreate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpConfigCreate)).BeginInit();
            this.ugrpConfigCreate.SuspendLayout();
            this.ugrpbxConfigCreate.SuspendLayout();
            this.tpConfigUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxConfigUpdate)).BeginInit();
            this.ugrpbxConfigUpdate.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.tpcomdb.SuspendLayout();
            this.tcComDB.SuspendLayout();
            this.tpComdbCreate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxCOMDBCreate)).BeginInit();
            this.ugrpbxCOMDBCreate.SuspendLayout();
            this.ugrpbxCOMDBCreate1.SuspendLayout();
            this.tpComdbUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxCOMDBUpdate)).BeginInit();
            this.ugrpbxCOMDBUpdate.SuspendLayout();
            this.ultraExpandableGroupBoxPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxCOMDBSettings)).BeginInit();
            this.ugrpbxCOMDBSettings.SuspendLayout();
            this.ultraExpandableGroupBoxPanel3.SuspendLayout();
            this.tpMisc.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxDetachDB)).BeginInit();
            this.ugrpbxDetachDB.SuspendLayout();
            this.ultraExpandableGroupBoxPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxAttachDB)).BeginInit();
            this.ugrpbxAttachDB.SuspendLayout();
            this.ultraExpandableGroupBoxPanel9.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxDropLink)).BeginInit();
            this.ugrpbxDropLink.SuspendLayout();
            this.ultraExpandableGroupBoxPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxAddLink)).BeginInit();
            this.ugrpbxAddLink.SuspendLayout();
            this.ultraExpandableGroupBoxPanel11.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxRestoreDatabase)).BeginInit();
            this.ugrpbxRestoreDatabase.SuspendLayout();
            this.ultraExpandableGroupBoxPanel14.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxBackupDatabase)).BeginInit();
            this.ugrpbxBackupDatabase.SuspendLayout();
            this.ultraExpandableGroupBoxPanel13.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tpdblist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxDatabaseList)).BeginInit();
            this.ugrpbxDatabaseList.SuspendLayout();
            this.ultraExpandableGroupBoxPanel15.SuspendLayout();
            this.toolstripdblist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDatabaseList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblDatabaseList)).BeginInit();
            this.tpSQLPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxSQLPasswordCom)).BeginInit();
            this.ugrpbxSQLPasswordCom.SuspendLayout();
            this.ultraExpandableGroupBoxCom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxSQLPasswordEvents)).BeginInit();
            this.ugrpbxSQLPasswordEvents.SuspendLayout();
            this.ultraExpandableGroupBoxEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrpbxSQLPasswordConfig)).BeginInit();
            this.ugrpbxSQLPasswordConfig.SuspendLayout();
            this.ultraExpandableGroupBoxConfig.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpGeneralSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvGeneralSettings)).BeginInit();
            this.tpServiceStatus.SuspendLayout();
            this.grpNote.SuspendLayout();
            this.groupBoxStarter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdServices)).BeginInit();
            this.tpWebClient.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tpReset.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.contextMenuStripForce.SuspendLayout();
            this.toolstripmain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpConn);
            this.tcMain.Controls.Add(this.tpdbconnection);
            this.tcMain.Controls.Add(this.tpCreateUpdate);
            this.tcMain.Controls.Add(this.tpcomdb);
            this.tcMain.Controls.Add(this.tpMisc);
            this.tcMain.Controls.Add(this.tpdblist);
            this.tcMain.Controls.Add(this.tpSQLPassword);
            this.tcMain.Controls.Add(this.tpGeneral);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 44);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(551, 633);
            this.tcMain.TabIndex = 0;
            // 
            // tpConn
            // 
            this.tpConn.Controls.Add(this.ugrpbxMsgSettings);
            this.tpConn.Controls.Add(this.chkMessageServer);
            this.tpConn.Controls.Add(this.ugrpbxMBL);
            this.tpConn.Controls.Add(this.btnconnSaveSettings);
            this.tpConn.Location = new System.Drawing.Point(4, 22);
            this.tpConn.Name = "tpConn";
            this.tpConn.Padding = new System.Windows.Forms.Padding(3);
            this.tpConn.Size = new System.Drawing.Size(543, 607);
            this.tpConn.TabIndex = 3;
            this.tpConn.Text = "Server Connection Settings";
            this.tpConn.UseVisualStyleBackColor = true;
            // 
            // ugrpbxMsgSettings
            // 
            this.ugrpbxMsgSettings.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.ugrpbxMsgSettings.Controls.Add(this.ultraExpandableGroupBoxPanel8);
            this.ugrpbxMsgSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugrpbxMsgSettings.Enabled = false;
            this.ugrpbxMsgSettings.ExpandedSize = new System.Drawing.Size(537, 397);
            this.ugrpbxMsgSettings.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            this.ugrpbxMsgSettings.Location = new System.Drawing.Point(3, 160);
            this.ugrpbxMsgSettings.Name = "ugrpbxMsgSettings";
            this.ugrpbxMsgSettings.Size = new System.Drawing.Size(537, 397);
            this.ugrpbxMsgSettings.TabIndex = 12;
            this.ugrpbxMsgSettings.Text = "Messaging Server Settings";
            this.ugrpbxMsgSettings.Visible = false;
            // 
            // ultraExpandableGroupBoxPanel8
            // 
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.cboMsgIP);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.btnDiscoverCms);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.btnDelMsgServer);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.lblmsgservers);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.lboMsgServers);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.label22);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.txtMsgPort);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.label21);
            this.ultraExpandableGroupBoxPanel8.Controls.Add(this.btnAddMsgServer);
            this.ultraExpandableGroupBoxPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel8.Location = new System.Drawing.Point(3, 16);
            this.ultraExpandableGroupBoxPanel8.Name = "ultraExpandableGroupBoxPanel8";
            this.ultraExpandableGroupBoxPanel8.Size = new System.Drawing.Size(531, 378);
            this.ultraExpandableGroupBoxPanel8.TabIndex = 0;
            // 
            // cboMsgIP
            // 
            this.cboMsgIP.FormattingEnabled = true;
            this.cboMsgIP.Items.AddRange(new object[] {
            "127.0.0.1"});
            this.cboMsgIP.Location = new System.Drawing.Point(152, 25);
            this.cboMsgIP.Name = "cboMsgIP";
            this.cboMsgIP.Size = new System.Drawing.Size(187, 21);
            this.cboMsgIP.Sorted = true;
            this.cboMsgIP.TabIndex = 9;
            // 
            // btnDiscoverCms
            // 
            this.btnDiscoverCms.Location = new System.Drawing.Point(345, 25);
            this.btnDiscoverCms.Name = "btnDiscoverCms";
            this.btnDiscoverCms.Size = new System.Drawing.Size(75, 23);
            this.btnDiscoverCms.TabIndex = 8;
            this.btnDiscoverCms.Text = "Discover";
            this.btnDiscoverCms.UseVisualStyleBackColor = true;
            this.btnDiscoverCms.Click += new System.EventHandler(this.btnDiscoverCms_Click);
            // 
            // btnDelMsgServer
            // 
            this.btnDelMsgServer.AutoSize = true;
            this.btnDelMsgServer.Location = new System.Drawing.Point(493, 107);
            this.btnDelMsgServer.Name = "btnDelMsgServer";
            this.btnDelMsgServer.Size = new System.Drawing.Size(24, 23);
            this.btnDelMsgServer.TabIndex = 7;
            this.btnDelMsgServer.Text = "X";
            this.btnDelMsgServer.UseVisualStyleBackColor = true;
            this.btnDelMsgServer.Click += new System.EventHandler(this.btnDelMsgServer_Click);
            // 
            // lblmsgservers
            // 
            this.lblmsgservers.AutoSize = true;
            this.lblmsgservers.Location = new System.Drawing.Point(46, 111);
            this.lblmsgservers.Name = "lblmsgservers";
            this.lblmsgservers.Size = new System.Drawing.Size(103, 13);
            this.lblmsgservers.TabIndex = 6;
            this.lblmsgservers.Text = "Messaging Servers :";
            // 
            // lboMsgServers
            // 
            this.lboMsgServers.FormattingEnabled = true;
            this.lboMsgServers.Location = new System.Drawing.Point(152, 108);
            this.lboMsgServers.Name = "lboMsgServers";
            this.lboMsgServers.Size = new System.Drawing.Size(340, 251);
            this.lboMsgServers.TabIndex = 5;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(49, 67);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(26, 13);
            this.label22.TabIndex = 4;
            this.label22.Text = "Port";
            // 
            // txtMsgPort
            // 
            this.txtMsgPort.Enabled = false;
            this.txtMsgPort.Location = new System.Drawing.Point(154, 64);
            this.txtMsgPort.Name = "txtMsgPort";
            this.txtMsgPort.Size = new System.Drawing.Size(78, 20);
            this.txtMsgPort.TabIndex = 3;
            this.txtMsgPort.Text = "9000";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(49, 27);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(64, 13);
            this.label21.TabIndex = 2;
            this.label21.Text = "IP Address :";
            // 
            // btnAddMsgServer
            // 
            this.btnAddMsgServer.Location = new System.Drawing.Point(426, 26);
            this.btnAddMsgServer.Name = "btnAddMsgServer";
            this.btnAddMsgServer.Size = new System.Drawing.Size(75, 23);
            this.btnAddMsgServer.TabIndex = 1;
            this.btnAddMsgServer.Text = "Add";
            this.btnAddMsgServer.UseVisualStyleBackColor = true;
            this.btnAddMsgServer.Click += new System.EventHandler(this.btnAddMsgServer_Click);
            // 
            // chkMessageServer
            // 
            this.chkMessageServer.AutoSize = true;
            this.chkMessageServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkMessageServer.Location = new System.Drawing.Point(3, 143);
            this.chkMessageServer.Name = "chkMessageServer";
            this.chkMessageServer.Size = new System.Drawing.Size(537, 17);
            this.chkMessageServer.TabIndex = 14;
            this.chkMessageServer.Text = "Advanced Messaging Server Settings";
            this.chkMessageServer.UseVisualStyleBackColor = true;
            this.chkMessageServer.Visible = false;
            this.chkMessageServer.CheckedChanged += new System.EventHandler(this.chkMessageServer_CheckedChanged);
            // 
            // ugrpbxMBL
            // 
            this.ugrpbxMBL.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            this.ugrpbxMBL.Controls.Add(this.ultraExpandableGroupBoxPanel7);
            this.ugrpbxMBL.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugrpbxMBL.ExpandedSize = new System.Drawing.Size(537, 140);
            this.ugrpbxMBL.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            appearance1.FontData.BoldAsString = "True";
            appearance1.FontData.Name = "Arial";
            appearance1.FontData.SizeInPoints = 10.5F;
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.ugrpbxMBL.HeaderAppearance = appearance1;
            this.ugrpbxMBL.Location = new System.Drawing.Point(3, 3);
            this.ugrpbxMBL.Name = "ugrpbxMBL";
            this.ugrpbxMBL.Size = new System.Drawing.Size(537, 140);
            this.ugrpbxMBL.TabIndex = 1;
            this.ugrpbxMBL.Text = "Server Settings";
            // 
            // ultraExpandableGroupBoxPanel7
            // 
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.btnDiscoverMbl);
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.txtMBLPort);
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.label20);
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.cboMBLIPAddress);
            this.ultraExpandableGroupBoxPanel7.Controls.Add(this.label17);
            this.ultraExpandableGroupBoxPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel7.Location = new System.Drawing.Point(3, 20);
            this.ultraExpandableGroupBoxPanel7.Name = "ultraExpandableGroupBoxPanel7";
            this.ultraExpandableGroupBoxPanel7.Size = new System.Drawing.Size(531, 117);
            this.ultraExpandableGroupBoxPanel7.TabIndex = 0;
            // 
            // btnDiscoverMbl
            // 
            this.btnDiscoverMbl.Location = new System.Drawing.Point(426, 47);
            this.btnDiscoverMbl.Name = "btnDiscoverMbl";
            this.btnDiscoverMbl.Size = new System.Drawing.Size(75, 23);
            this.btnDiscoverMbl.TabIndex = 8;
            this.btnDiscoverMbl.Text = "Discover";
            this.btnDiscoverMbl.UseVisualStyleBackColor = true;
            this.btnDiscoverMbl.Visible = false;
            this.btnDiscoverMbl.Click += new System.EventHandler(this.btnDiscoverMbl_Click);
            // 
            // txtMBLPort
            // 
            this.txtMBLPort.Enabled = false;
            this.txtMBLPort.Location = new System.Drawing.Point(154, 86);
            this.txtMBLPort.Name = "txtMBLPort";
            this.txtMBLPort.Size = new System.Drawing.Size(100, 20);
            this.txtMBLPort.TabIndex = 7;
            this.txtMBLPort.Text = "9000";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(114, 89);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(32, 13);
            this.label20.TabIndex = 6;
            this.label20.Text = "Port :";
            // 
            // cboMBLIPAddress
            // 
            this.cboMBLIPAddress.FormattingEnabled = true;
            this.cboMBLIPAddress.Items.AddRange(new object[] {
            "127.0.0.1"});
            this.cboMBLIPAddress.Location = new System.Drawing.Point(152, 47);
            this.cboMBLIPAddress.Name = "cboMBLIPAddress";
            this.cboMBLIPAddress.Size = new System.Drawing.Size(268, 21);
            this.cboMBLIPAddress.Sorted = true;
            this.cboMBLIPAddress.TabIndex = 5;
            this.cboMBLIPAddress.Leave += new System.EventHandler(this.cboMBLIPAddress_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(23, 52);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(123, 13);
            this.label17.TabIndex = 4;
            this.label17.Text = "Host Server IP Address :";
            // 
            // btnconnSaveSettings
            // 
            this.btnconnSaveSettings.Location = new System.Drawing.Point(351, 563);
            this.btnconnSaveSettings.Name = "btnconnSaveSettings";
            this.btnconnSaveSettings.Size = new System.Drawing.Size(172, 34);
            this.btnconnSaveSettings.TabIndex = 11;
            this.btnconnSaveSettings.Text = "Save Settings";
            this.btnconnSaveSettings.UseVisualStyleBackColor = true;
            this.btnconnSaveSettings.Click += new System.EventHandler(this.btnconnSaveSettings_Click);
            // 
            // tpdbconnection
            // 
            this.tpdbconnection.Controls.Add(this.ugrpbxDbUtilPassword);
            this.tpdbconnection.Controls.Add(this.ugrpbxEventSettings);
            this.tpdbconnection.Controls.Add(this.ugrpConfigSettings);
            this.tpdbconnection.Location = new System.Drawing.Point(4, 22);
            this.tpdbconnection.Name = "tpdbconnection";
            this.tpdbconnection.Padding = new System.Windows.Forms.Padding(3);
            this.tpdbconnection.Size = new System.Drawing.Size(543, 607);
            this.tpdbconnection.TabIndex = 5;
            this.tpdbconnection.Text = "Database Connection";
            this.tpdbconnection.UseVisualStyleBackColor = true;
            // 
            // ugrpbxDbUtilPassword
            // 
            this.ugrpbxDbUtilPassword.Controls.Add(this.ultraExpandableGroupBoxPanel6);
            this.ugrpbxDbUtilPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrpbxDbUtilPassword.ExpandedSize = new System.Drawing.Size(537, 100);
            this.ugrpbxDbUtilPassword.Location = new System.Drawing.Point(3, 504);
            this.ugrpbxDbUtilPassword.Name = "ugrpbxDbUtilPassword";
            this.ugrpbxDbUtilPassword.Size = new System.Drawing.Size(537, 100);
            this.ugrpbxDbUtilPassword.TabIndex = 3;
            this.ugrpbxDbUtilPassword.Text = "Database Utility";
            this.ugrpbxDbUtilPassword.Visible = false;
            // 
            // ultraExpandableGroupBoxPanel6
            // 
            this.ultraExpandableGroupBoxPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel6.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel6.Name = "ultraExpandableGroupBoxPanel6";
            this.ultraExpandableGroupBoxPanel6.Size = new System.Drawing.Size(531, 78);
            this.ultraExpandableGroupBoxPanel6.TabIndex = 0;
            // 
            // ugrpbxEventSettings
            // 
            this.ugrpbxEventSettings.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.ugrpbxEventSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugrpbxEventSettings.ExpandedSize = new System.Drawing.Size(537, 250);
            this.ugrpbxEventSettings.Location = new System.Drawing.Point(3, 254);
            this.ugrpbxEventSettings.Name = "ugrpbxEventSettings";
            this.ugrpbxEventSettings.Size = new System.Drawing.Size(537, 250);
            this.ugrpbxEventSettings.TabIndex = 2;
            this.ugrpbxEventSettings.Text = "Events Database Settings";
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.buttonLiveEventVer);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.btnConnectionRefreshEventDB);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.cboEventsDatabases);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.btnEventsSaveSettings);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.rdoEventsSQLAuth);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.rdoEventsWinAuth);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.txtEventsPWD);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.txtEventsUID);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblEventsPWD);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lblEventsUID);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.label8);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.cboEventServers);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.label9);
            this.ultraExpandableGroupBoxPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(3, 19);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(531, 228);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            // 
            // buttonLiveEventVer
            // 
            this.buttonLiveEventVer.Image = ((System.Drawing.Image)(resources.GetObject("buttonLiveEventVer.Image")));
            this.buttonLiveEventVer.Location = new System.Drawing.Point(498, 115);
            this.buttonLiveEventVer.Name = "buttonLiveEventVer";
            this.buttonLiveEventVer.Size = new System.Drawing.Size(30, 25);
            this.buttonLiveEventVer.TabIndex = 65;
            this.buttonLiveEventVer.Tag = "";
            this.buttonLiveEventVer.UseVisualStyleBackColor = true;
            this.buttonLiveEventVer.Click += new System.EventHandler(this.buttonLiveEventVer_Click);
            // 
            // btnConnectionRefreshEventDB
            // 
            this.btnConnectionRefreshEventDB.Image = ((System.Drawing.Image)(resources.GetObject("btnConnectionRefreshEventDB.Image")));
            this.btnConnectionRefreshEventDB.Location = new System.Drawing.Point(469, 115);
            this.btnConnectionRefreshEventDB.Name = "btnConnectionRefreshEventDB";
            this.btnConnectionRefreshEventDB.Size = new System.Drawing.Size(30, 25);
            this.btnConnectionRefreshEventDB.TabIndex = 65;
            this.btnConnectionRefreshEventDB.Tag = "";
            this.btnConnectionRefreshEventDB.UseVisualStyleBackColor = true;
            this.btnConnectionRefreshEventDB.Click += new System.EventHandler(this.btnConnectionRefreshEventDB_Click);
            // 
            // cboEventsDatabases
            // 
            this.cboEventsDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventsDatabases.FormattingEnabled = true;
            this.cboEventsDatabases.Location = new System.Drawing.Point(111, 118);
            this.cboEventsDatabases.Name = "cboEventsDatabases";
            this.cboEventsDatabases.Size = new System.Drawing.Size(352, 21);
            this.cboEventsDatabases.TabIndex = 11;
            // 
            // btnEventsSaveSettings
            // 
            this.btnEventsSaveSettings.Location = new System.Drawing.Point(291, 152);
            this.btnEventsSaveSettings.Name = "btnEventsSaveSettings";
            this.btnEventsSaveSettings.Size = new System.Drawing.Size(172, 34);
            this.btnEventsSaveSettings.TabIndex = 10;
            this.btnEventsSaveSettings.Text = "Save Settings";
            this.btnEventsSaveSettings.UseVisualStyleBackColor = true;
            this.btnEventsSaveSettings.Click += new System.EventHandler(this.btnEventsSaveSettings_Click);
            // 
            // rdoEventsSQLAuth
            // 
            this.rdoEventsSQLAuth.AutoSize = true;
            this.rdoEventsSQLAuth.Checked = true;
            this.rdoEventsSQLAuth.Location = new System.Drawing.Point(268, 45);
            this.rdoEventsSQLAuth.Name = "rdoEventsSQLAuth";
            this.rdoEventsSQLAuth.Size = new System.Drawing.Size(150, 17);
            this.rdoEventsSQLAuth.TabIndex = 9;
            this.rdoEventsSQLAuth.TabStop = true;
            this.rdoEventsSQLAuth.Text = "SQL Server authentication";
            this.rdoEventsSQLAuth.UseVisualStyleBackColor = true;
            // 
            // rdoEventsWinAuth
            // 
            this.rdoEventsWinAuth.AutoSize = true;
            this.rdoEventsWinAuth.Location = new System.Drawing.Point(111, 45);
            this.rdoEventsWinAuth.Name = "rdoEventsWinAuth";
            this.rdoEventsWinAuth.Size = new System.Drawing.Size(139, 17);
            this.rdoEventsWinAuth.TabIndex = 8;
            this.rdoEventsWinAuth.Text = "Windows authentication";
            this.rdoEventsWinAuth.UseVisualStyleBackColor = true;
            // 
            // txtEventsPWD
            // 
            this.txtEventsPWD.Location = new System.Drawing.Point(268, 92);
            this.txtEventsPWD.Name = "txtEventsPWD";
            this.txtEventsPWD.PasswordChar = '*';
            this.txtEventsPWD.Size = new System.Drawing.Size(195, 20);
            this.txtEventsPWD.TabIndex = 7;
            // 
            // txtEventsUID
            // 
            this.txtEventsUID.Enabled = false;
            this.txtEventsUID.Location = new System.Drawing.Point(268, 68);
            this.txtEventsUID.Name = "txtEventsUID";
            this.txtEventsUID.Size = new System.Drawing.Size(195, 20);
            this.txtEventsUID.TabIndex = 6;
            this.txtEventsUID.Text = "solvetra";
            // 
            // lblEventsPWD
            // 
            this.lblEventsPWD.AutoSize = true;
            this.lblEventsPWD.Location = new System.Drawing.Point(184, 95);
            this.lblEventsPWD.Name = "lblEventsPWD";
            this.lblEventsPWD.Size = new System.Drawing.Size(59, 13);
            this.lblEventsPWD.TabIndex = 5;
            this.lblEventsPWD.Text = "Password :";
            // 
            // lblEventsUID
            // 
            this.lblEventsUID.AutoSize = true;
            this.lblEventsUID.Location = new System.Drawing.Point(185, 71);
            this.lblEventsUID.Name = "lblEventsUID";
            this.lblEventsUID.Size = new System.Drawing.Size(64, 13);
            this.lblEventsUID.TabIndex = 4;
            this.lblEventsUID.Text = "User name :";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(28, 122);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Database :";
            // 
            // cboEventServers
            // 
            this.cboEventServers.FormattingEnabled = true;
            this.cboEventServers.Location = new System.Drawing.Point(111, 16);
            this.cboEventServers.Name = "cboEventServers";
            this.cboEventServers.Size = new System.Drawing.Size(352, 21);
            this.cboEventServers.TabIndex = 1;
            this.cboEventServers.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(28, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "SQL Server :";
            // 
            // ugrpConfigSettings
            // 
            this.ugrpConfigSettings.Controls.Add(this.ugrpbxConfigSettings);
            this.ugrpConfigSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.ugrpConfigSettings.ExpandedSize = new System.Drawing.Size(537, 251);
            this.ugrpConfigSettings.Location = new System.Drawing.Point(3, 3);
            this.ugrpConfigSettings.Name = "ugrpConfigSettings";
            this.ugrpConfigSettings.Size = new System.Drawing.Size(537, 251);
            this.ugrpConfigSettings.TabIndex = 1;
            this.ugrpConfigSettings.Text = "Configuration Database Settings";
            // 
            // ugrpbxConfigSettings
            // 
            this.ugrpbxConfigSettings.Controls.Add(this.buttonLiveConfigVer);
            this.ugrpbxConfigSettings.Controls.Add(this.btnConnectionRefreshLiveConfigDB);
            this.ugrpbxConfigSettings.Controls.Add(this.cboConfigDatabases);
            this.ugrpbxConfigSettings.Controls.Add(this.btnConfigSaveSettings);
            this.ugrpbxConfigSettings.Controls.Add(this.rdoConfigSQL);
            this.ugrpbxConfigSettings.Controls.Add(this.rdoConfigWinAuth);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
