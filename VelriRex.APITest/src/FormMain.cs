using VelriRex.API;
using VelriRex.Messaging.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace VelriRex.APITest
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Created with the form, but not used for any listing until Initialize has succeeded in
        /// initAPI.
        /// </summary>
        ca4Knet caAccess = new ca4Knet();


        /// <summary>
        /// Set true only after Initialize returns true. It never goes back to false here.
        /// </summary>
        bool apiInitialized = false;
        private DataTable ActivityList;
#if OLD_API_FORM // The first form over an earlier API (Initialize, AccessProtocolVersion, LocationCode, RemoteLink...) and controls the designer no longer has; nothing calls these members.
        /// <summary>
        /// Connects to the API. Control defaults are filled only after a successful Initialize,
        /// because populateMaster queries the API. On failure the status bar shows a message and
        /// the controls stay unset.
        /// </summary>
        public void initAPI()
        {
            if (caAccess.Initialize())
            {
                apiInitialized = true;
                // Runs only after Initialize succeeds. Setting the combo indexes below raises
                // their SelectedIndexChanged handlers, and some of those handlers call the API.
                populateMaster();         
            }
            else
                StatusLabel1.Text = "Could not initialize API";
        }
        
        /// <summary>
        /// Sets each operation combo to its first entry. It then shows the protocol version and the
        /// host serial number, and fills the event-class list.
        /// </summary>
        private void populateMaster()
        {
            string[] strEvents;
            // Setting SelectedIndex to 0 throws ArgumentOutOfRangeException if the combo has no
            // items, so each combo below needs at least one item from the designer.
            cboBadgeOpr.SelectedIndex = 0;
            cboPivBadgeOpr.SelectedIndex = 0;
            cboRelayOpr.SelectedIndex = 0;
            cboDoorOpr.SelectedIndex = 0;
            cboReaderReader.SelectedIndex = 0;
            cboInlistReader.SelectedIndex = 0;
            cboLockdownArea.SelectedIndex = 0 ;
            // Setting the index raises cboTL_SelectedIndexChanged, which reads threat level 0 from
            // the API. At least one threat level must exist, or the handler's array index throws.
            cboTL.SelectedIndex = 0 ;
            // Raises cboLink_SelectedIndexChanged, which reads link 0 from the API. At least one
            // link must exist.
            cboLink.SelectedIndex = 0 ;
            cboActivityLink.SelectedIndex = 0;
            cboTelratixOperation.SelectedIndex = 0;
            cbAPBArea.SelectedIndex = 0;
            cboTimeScheduleOperation.SelectedIndex =0;
            cboTimeScheduleBlockOperation.SelectedIndex = 0;
            cboComSvrOperation.SelectedIndex = 0;   
            cboComPortOperation.SelectedIndex = 0;   
            cboAccessGroupOperation.SelectedIndex = 0;
            cboHolidaysOperation.SelectedIndex = 0;
            cboHolidayTimeBlockOperation.SelectedIndex = 0;
            cboRdrConfigReaderType.SelectedIndex = 0;
            cboRdrConfigStdAPBType.SelectedIndex = 0;
            cboRdrConfigTwoPersonRrdType.SelectedIndex = 0;
            cboRdrConfigLockControl.SelectedIndex = 0;
            cboRdrConfigOTLControlType.SelectedIndex = 0;
            cboRdrConfigStdAPBType.SelectedIndex = 0;
            cboRdrConfigAPBEntryToArea.SelectedIndex = 0;
            cboRdrConfigAPBExitFromArea.SelectedIndex = 0;
            cboRdrConfigDoorStrikeTimeType.SelectedIndex = 0;
            cboRdrConfigOperation.SelectedIndex = 0;
            cboOperatorInstructionsOperation.SelectedIndex = 0;
            cboInstructionLinkOperation.SelectedIndex = 0;
            cboInstructionLinkDeviceType.SelectedIndex = 0;
            cboOperatorResponseOperation.SelectedIndex = 0;
            cboLinkOperation.SelectedIndex = 0;
            cboDVROperation.SelectedIndex = 0;
            cboCameraPriority.SelectedIndex = 0;
            cboGatewayOperation.SelectedIndex = 0;
            cboLockOperation.SelectedIndex = 0;
            cboOperatorPrivRole.SelectedIndex = 0;
            cboOperatorSMSProvider.SelectedIndex = 0;
            cboOperatorPagerProvider.SelectedIndex = 0;

            // Badge editor options...
            cboPiviBadgeOpr.SelectedIndex = 0;

            // Find Usage options...
            cboFindUsagePanel.SelectedIndex = 0;
            cbAlarmLogType.SelectedIndex = 0;

            //Live Activity List Options
            cboActivityOpr.SelectedIndex = 0;
            cboActivityTimeRange.SelectedIndex = 0;

            //Operating Window...
            cmbOperatingWindowOpr.SelectedIndex = 0;

            // Event Subscription...
            cboEventSubOpr.SelectedIndex = 0;

            // GetSystemProperty returns object, so the cast to AccessProtocolVersion throws
            // InvalidCastException if a different type comes back for this ID.
            AccessProtocolVersion obj = (AccessProtocolVersion)this.caAccess.GetSystemProperty((short)SystemPropertiesID.AccessProtocolVersion, null);
            txtProtocolVersion.Text = obj.Name;
            // Leading zeros are removed from the hardware ID for display, e.g. "000123" shows as
            // "123".
            txtSerialNo.Text = TrimFirstZeros(caAccess.GetHostDetails(0).HardwareID);
            // The event classes shown come from the COMMONEVTCLASS names.
            strEvents = Enum.GetNames(typeof(COMMONEVTCLASS));
            for (int i = 0; i < strEvents.Length; i++)
            {
                // Each COMMONEVTCLASS name is parsed as an objectSelectionType. A name with no
                // match in objectSelectionType makes Enum.Parse throw ArgumentException. The
                // item's text is that name, which buttonPostEvnet_Click parses back into
                // COMMONEVTCLASS.
                comboBoxEvtClass.Items.Add((objectSelectionType)Enum.Parse(typeof(objectSelectionType), strEvents[i]));
            }
            // Requires COMMONEVTCLASS to have at least one name, otherwise the list is empty and
            // this throws.
            comboBoxEvtClass.SelectedIndex = 0;

            // Runs last, after every combo and text box has been set.
            populateTreeView();

        }
        /// <summary>
        /// Adds one root node, "Common". Each call adds another node, so calling it twice leaves
        /// two roots.
        /// </summary>
        public void populateTreeView()
        {
            //Add Nodes to the tree....
            TreeNode tParent;

            tParent = new TreeNode();
            tParent.Text = "Common";

            treeView1.Nodes.Add(tParent);
        }

        // This method removes the first leading zeros 
        public string TrimFirstZeros(string szValue)
        {
            // Only the leading run of '0' characters is removed; inner zeros stay. "0102" gives
            // "102", and an all-zero "000" gives an empty string, because Substring(Length, 0) is
            // empty.
            try
            {
                int i = 0;
                while (i < szValue.Length && szValue[i] == '0')
                {
                    i++;
                }
                return szValue.Substring(i, szValue.Length - i);
            }
            catch (Exception)
            {
                // Any exception, such as a null input, gives an empty string instead of an error.
                return "";
            }
        }

        /// <summary>
        /// The location list is rebuilt each time the drop-down opens, so it shows the codes
        /// current at that moment.
        /// </summary>
        private void cboAG7_DropDown(object sender, EventArgs e)
        {
            populateLocationCodeCombo((ComboBox)sender);
        }

        /// <summary>
        /// Fills a combo with the location codes as "Number:Description", e.g. number 5 with
        /// description "Lobby" gives "5:Lobby".
        /// </summary>
        private void populateLocationCodeCombo(ComboBox CombBox)
        {
            int nCount = 0;
            LocationCode[] locCodes = null;

            if (caAccess != null)
            {
                // nCount is filled by reference with the number of codes returned. If caAccess is
                // null, nCount stays 0 and only the blank entry is added.
                locCodes = caAccess.GetAllLocationCodes(ref nCount);
            }

            // Clearing first keeps repeated drop-downs from adding the same codes twice.
            CombBox.Items.Clear();

            // A single blank first entry lets the user choose no location code. It sits at index
            // 0, ahead of every real code.
            CombBox.Items.Add(" ");

            // Both checks must pass. A positive count with a null array, or an array with a zero
            // count, adds nothing beyond the blank entry.
            if ((nCount > 0) && (locCodes != null))
            {
                foreach (LocationCode locCode in locCodes)
                {
                    // Codes numbered 0 or below are never listed.
                    if (locCode.Number > 0)
                        CombBox.Items.Add(locCode.Number + ":" + locCode.Description);
                }
            }
        }

        private void cboAG7_SelectedIndexChanged(object sender, EventArgs e)
        {
          
        }
        
       
        /// <summary>
        /// Shows whether the selected threat level is locked.
        /// </summary>
        private void cboTL_SelectedIndexChanged(object sender, EventArgs e)
        {
            ThreatLevel[] aL;
            // The list is fetched again on every selection change, so the check box reflects
            // current server state.
            aL = caAccess.GetAllThreatLevels();
            // The combo position is used directly as the array index. Combo order must match the
            // order GetAllThreatLevels returns, and an index past the array's end throws
            // IndexOutOfRangeException.
            chkTLActivate.Checked = aL[cboTL.SelectedIndex].Locked;
        }


        /// <summary>
        /// Shows the selected link's AlertResponse flag in the undo check box.
        /// </summary>
        private void cboLink_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemoteLink[] aL;
            aL = caAccess.GetAllLinks();
            // As with threat levels, the combo position indexes the GetAllLinks array directly, so
            // both must list links in the same order and count.
            chkUndo.Checked = aL[cboLink.SelectedIndex].AlertResponse;
        }
#endif

        private void dtpFromDate_ValueChanged(object sender, EventArgs e)
        {
            
        }


        private void cboAvailableLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// This check box and chkUseRelayCtrl exclude each other: checking one clears the other.
        /// Clearing the other fires its handler, but that handler acts only when its box is
        /// checked, so the two handlers cannot loop.
        /// </summary>
        private void chkUseAccessCtrlPanel_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseAccessCtrlPanel.Checked)
                chkUseRelayCtrl.Checked = false;
        }

        /// <summary>
        /// Mirror of chkUseAccessCtrlPanel_CheckedChanged. At most one of the two boxes can be
        /// checked through these handlers.
        /// </summary>
        private void chkUseRelayCtrl_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUseRelayCtrl.Checked)
                chkUseAccessCtrlPanel.Checked = false;        
        }
        private void cboTelratixAreaPanel_SelectedIndexChanged(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Container for designer-created components that need disposal with the form.
        /// </summary>
        private IContainer components;
        private TabControl tabControl1;
        private TabPage tpGeneral;
        private RichTextBox richTextBox1;
        private Label labelInfo;
        private Label label1;
        private TabPage tpBadge;
        private ComboBox cboAG16;
        private ComboBox cboAG15;
        private ComboBox cboAG14;
        private ComboBox cboAG13;
        private ComboBox cboAG12;
        private ComboBox cboAG11;
        private ComboBox cboAG10;
        private ComboBox cboAG9;
        private ComboBox cboAG8;
        private ComboBox cboAG7;
        private Label label39;
        private Label label30;
        private Label label38;
        private Label label31;
        private Label label37;
        private Label label32;
        private Label label36;
        private Label label33;
        private Label label34;
        private Label label35;
        private TextBox txtBxBadge;
        private Label label14;
        private ComboBox cboBadgeOpr;
        private Label label13;
        private Label label12;
        private Label label11;
        private ComboBox cboAG6;
        private ComboBox cboAG5;
        private ComboBox cboAG4;
        private Label label8;
        private ComboBox cboAG3;
        private Label label10;
        private ComboBox cboAG2;
        private Label label9;
        private ComboBox cboAG1;
        private Label label7;
        private TextBox tbMI;
        private Label label6;
        private NumericUpDown numericUpDown1;
        private Label label5;
        private TextBox tbLastName;
        private Label label4;
        private Label label3;
        private TextBox tbFirstName;
        private TabPage tpDoor;
        private Label label18;
        private ComboBox cboDoorOpr;
        private Label label17;
        private NumericUpDown numericUpDown3;
        private Label label16;
        private ComboBox cboDoorNo;
        private ComboBox cboDoorPanel;
        private Label label15;
        private TabPage tpRelays;
        private Label label21;
        private ComboBox cboRelayOpr;
        private Label label20;
        private CheckedListBox checkedListBoxRelay;
        private ComboBox cboRelayPanel;
        private Label label19;
        private TabPage tpReader;
        private Label label25;
        private CheckBox checkBox2;
        private Label label24;
        private CheckBox checkBox1;
        private Label label23;
        private ComboBox cboReaderReader;
        private ComboBox cboReaderPanel;
        private Label label22;
        private TabPage tpPanel;
        private Label label27;
        private Label label26;
        private CheckBox checkBox3;
        private ComboBox cboPanelPanel;
        private TabPage tpInlist;
        private ListBox listBoxInlist;
        private Label label28;
        private ComboBox cboInlistReader;
        private ComboBox cboInlistPanel;
        private Label label29;
        private ToolStripStatusLabel StatusLabel1;
        private StatusStrip statusStrip1;
        private ToolStripMenuItem executeToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem1;
        private MenuStrip menuStrip1;
        private Label label40;
        private ListBox listBoxEvents;
        private Button buttonPostEvnet;
        private Label label43;
        private Label label42;
        private TextBox textBoxLoc;
        private TextBox textBoxDesc;
        private Label label44;
        private CheckBox checkBoxPending;
        private GroupBox groupBox1;
        private CheckBox checkBoxResp;
        private ComboBox comboBoxEvtClass;
        private TabPage tpLockdown;
        private TabPage tpTL;
        private Label label41;
        private Label label45;
        private CheckBox chkLock;
        private ComboBox cboLockdownArea;
        private Label label46;
        private Label label47;
        private CheckBox chkTLActivate;
        private ComboBox cboTL;
        private TabPage tpLink;
        private Label lblLink;
        private ComboBox cboLink;
        private TabPage tpActivityLink;
        private ComboBox cboLinkPanel;
        private Label label2;
        private Label label48;
        private ComboBox cboLinkOperation;
        private ComboBox cboActivityLinkPanel;
        private Label label50;
        private Label lblActivityLink;
        private ComboBox cboActivityLink;
        private Label lblCheckUndo;
        private CheckBox chkUndo;
        private TabPage tpTelratixArea;
        private Label label49;
        private ComboBox cboTelratixOperation;
        private Label lblAreas;
        private CheckedListBox chkTelratixAreaList;
        private ComboBox cboTelratixPanel;
        private Label label52;
        private TabPage tpAPBAreas;
        private TabPage tpScripts;
        private TabPage tpShuntGroups;
        private TabPage tpLockdownAPBArea;
        private Label label51;
        private Label label53;
        private CheckBox chkAPBAreaLock;
        private ComboBox cbAPBArea;
        private TabPage tpResetBadgeAPBStatus;
        private TextBox txtBadgeAPBStatus;
        private Label label54;
        private NumericUpDown txtFacilityAPBStatus;
        private Label label55;
        private Label label56;
        private TextBox txtSetAPBStatus;
        private TabPage tpResetGlobalAPBStatus;
        private Label label58;
        private TextBox txtResetArea;
        private Label label57;
        private TabPage tpExecuteScript;
        private Label label59;
        private ComboBox cboScript;
        private TabPage tpShuntGroupsOperation;
        private Label label61;
        private CheckBox chkShuntGroupActive;
        private ComboBox cboShuntGroups;
        private Label label60;
        private TabPage tpCancelActiveScheduleChanges;
        private Label label62;
        private CheckBox chkCancelActiveSchChanges;
        private Label label63;
        private DataGridView grdAPBAreas;
        private DataGridView grdScripts;
        private DataGridView grdShuntGroups;
        private DateTimePicker dtpAPBResetTime;
        private TabPage tpEvents;
        private GroupBox gbPendingEvents;
        private DataGridView gdPending;
        private GroupBox gbEvents;
        private DateTimePicker dtpTodate;
        private Label lblTodate;
        private DateTimePicker dtpFromDate;
        private Label lblFromDate;
        private DataGridView gdEvents;
        private TabPage tpAuditLog;
        private GroupBox gbAudit;
        private DateTimePicker dtpAuditTo;
        private Label label64;
        private DateTimePicker dtpAuditFrom;
        private Label label65;
        private DataGridView gdAuditLog;
        private TabPage tpFindUsage;
        private GroupBox groupBox2;
        private Label label66;
        private ComboBox cboFindUsagePanel;
        private DataGridView gdFindUsageCount;
        private ComboBox cmbFindUsagePanel;
        private GroupBox gbAccessGroupUsage;
        private DataGridView gdAGUsage;
        private GroupBox gbTimeScheduleUsage;
        private DataGridView gdTimeScheduleUsage;
        private Label label68;
        private ComboBox cboAGUsage;
        private Label label67;
        private ComboBox cboTSUsage;
        private DataGridView dataGridView2;
        private ComboBox comboBox2;
        private TabPage tpLockDownStatus;
        private DataGridView gdLockdownStatus;
        private TabPage tpPanelStatus;
        private DataGridView gdPanelStatus;
        private TabPage tpGatewaysStatus;
        private DataGridView gdGatewaysStatus;
        private TabPage tpLocksStatus;
        private DataGridView gdLocksStatus;
        private TabPage tpDeviceStatus;
        private DataGridView dgDeviceStatus;
        private TabPage tpTelratixStatus;
        private DataGridView dgTelratixStatus;
        private TabPage tpFacilityMaps;
        private PictureBox pbFacilityMaps;
        private Button btnMapImport;
        private Label label69;
        private ComboBox cboFacilityMaps;
        private ComboBox cboChangeSchedule;
        private TabPage tpPivBadge;
        private ComboBox cboPivAgNo16;
        private ComboBox cboPivAgNo15;
        private ComboBox cboPivAgNo14;
        private ComboBox cboPivAgNo13;
        private ComboBox cboPivAgNo12;
        private ComboBox cboPivAgNo11;
        private ComboBox cboPivAgNo10;
        private ComboBox cboPivAgNo9;
        private ComboBox cboPivAgNo8;
        private ComboBox cboPivAgNo7;
        private Label label70;
        private Label label71;
        private Label label72;
        private Label label73;
        private Label label74;
        private Label label75;
        private Label label76;
        private Label label77;
        private Label label78;
        private Label label79;
        private TextBox txtPivBadge;
        private Label label80;
        private ComboBox cboPivBadgeOpr;
        private Label label81;
        private Label label82;
        private Label label83;
        private ComboBox cboPivAgNo6;
        private ComboBox cboPivAgNo5;
        private ComboBox cboPivAgNo4;
        private Label label84;
        private ComboBox cboPivAgNo3;
        private Label label85;
        private ComboBox cboPivAgNo2;
        private Label label86;
        private ComboBox cboPivAgNo1;
        private Label label87;
        private TextBox txtPivMI;
        private Label label88;
        private TextBox txtPivLastName;
        private Label label90;
        private Label label91;
        private TextBox txtPivFirstName;
        private Label label93;
        private ComboBox cboPivOrgCategory;
        private Label label92;
        private TextBox txtPivAgencyCode;
        private Label label95;
        private ComboBox cboPivPersOrg;
        private Label label94;
        private TextBox txtPivSiteNo;
        private NumericUpDown numPivSeries;
        private Label label97;
        private NumericUpDown numPivIssue;
        private Label label96;
        private Label label98;
        private TextBox txtPivOrgId;
        private TextBox txtPersPivId;
        private Label label99;
        private TabPage tpPiviBadge;
        private ComboBox cboPiviAgNo16;
        private ComboBox cboPiviAgNo15;
        private ComboBox cboPiviAgNo14;
        private ComboBox cboPiviAgNo13;
        private ComboBox cboPiviAgNo12;
        private ComboBox cboPiviAgNo11;
        private ComboBox cboPiviAgNo10;
        private ComboBox cboPiviAgNo9;
        private ComboBox cboPiviAgNo8;
        private ComboBox cboPiviAgNo7;
        private Label label89;
        private Label label100;
        private Label label101;
        private Label label102;
        private Label label103;
        private Label label104;
        private Label label105;
        private Label label106;
        private Label label107;
        private Label label108;
        private TextBox txtPivData;
        private Label label109;
        private ComboBox cboPiviBadgeOpr;
        private Label label110;
        private Label label111;
        private Label label112;
        private ComboBox cboPiviAgNo6;
        private ComboBox cboPiviAgNo5;
        private ComboBox cboPiviAgNo4;
        private Label label113;
        private ComboBox cboPiviAgNo3;
        private Label label114;
        private ComboBox cboPiviAgNo2;
        private Label label115;
        private ComboBox cboPiviAgNo1;
        private Label label116;
        private TextBox txtPiviMi;
        private Label label117;
        private TextBox txtPiviLastName;
        private Label label119;
        private Label label120;
        private TextBox txtPiviFirstName;
        private TabPage tpAccessGroupEdit;
        private ComboBox cboAgEditAgNo16;
        private ComboBox cboAgEditAgNo15;
        private ComboBox cboAgEditAgNo14;
        private ComboBox cboAgEditAgNo13;
        private ComboBox cboAgEditAgNo12;
        private ComboBox cboAgEditAgNo11;
        private ComboBox cboAgEditAgNo10;
        private ComboBox cboAgEditAgNo9;
        private ComboBox cboAgEditAgNo8;
        private ComboBox cboAgEditAgNo7;
        private Label label118;
        private Label label121;
        private Label label122;
        private Label label123;
        private Label label124;
        private Label label125;
        private Label label126;
        private Label label127;
        private Label label128;
        private Label label129;
        private TextBox txtAgEditBadge;
        private Label label131;
        private Label label132;
        private Label label133;
        private ComboBox cboAgEditAgNo6;
        private ComboBox cboAgEditAgNo5;
        private ComboBox cboAgEditAgNo4;
        private Label label134;
        private ComboBox cboAgEditAgNo3;
        private Label label135;
        private ComboBox cboAgEditAgNo2;
        private Label label136;
        private ComboBox cboAgEditAgNo1;
        private Label label138;
        private NumericUpDown numAgEditFacility;
        private Label label139;
        private TabPage tpPhotoEdit;
        private TextBox txtPhotoEditBadge;
        private Label label137;
        private PictureBox pbPhotoEditPhoto;
        private Button btnPhotoEditImport;
        private NumericUpDown numPhotoEditFacility;
        private Label label130;
        private Button btnGetPhoto;
        private TabPage tpTimeSchedulesOperation;
        private Label label147;
        private ComboBox cboTimeScheduleOperation;
        private NumericUpDown numScheduleNo;
        private Label label141;
        private TextBox txtTimeScheduleName;
        private Label label140;
        private TabPage tpTimeScheduleBlockOperation;
        private TabPage tpComServerOperation;
        private TabPage tpComPortOperation;
        private Label lblZENMEZOWorkStation;
        private TextBox txtUNCName;
        private Label lblUNCName;
        private TextBox txtComSrvDescription;
        private Label lblComSrvDescription;
        private NumericUpDown numZENMEZONo;
        private ComboBox cboComUTCZone;
        private Label lblComUTCZone;
        private TextBox txtComIPAdd;
        private Label lblComIPAdd;
        private ComboBox cboComBAUDRate;
        private Label lblComBAUD;
        private ComboBox cboComType;
        private Label lblComType;
        private NumericUpDown numComPort;
        private Label lblComPortNo;
        private ComboBox cboComServer;
        private Label lblComServerName;
        private Label label150;
        private ComboBox cboTimeBlockIndex;
        private Label label149;
        private ComboBox cboTimeScheduleBlockOperation;
        private Label label148;
        private ComboBox cboTimeSchedule;
        private Label label146;
        private ComboBox cboTimeScheduleDayTo;
        private Label label145;
        private ComboBox cboTimeScheduleDayFrom;
        private DateTimePicker dtpTimeScheduleTimeTo;
        private Label label144;
        private DateTimePicker dtpTimeScheduleTimeFrom;
        private Label label143;
        private Label lblComServerOper;
        private ComboBox cboComSvrOperation;
        private Label lblComPortOper;
        private ComboBox cboComPortOperation;
        private TabPage tpAccessGroupOperation;
        private Label lblAccessGroupOperation;
        private ComboBox cboAccessGroupOperation;
        private NumericUpDown numAccesGroupNo;
        private Label lblAccessGroupNo;
        private TextBox txtAccessGroupName;
        private Label lblAccessGroupName;
        private TabPage tpAccessGroupScheduleOperation;
        private Label lblAGScheduleSchedule;
        private ComboBox cboAGSchedule;
        private Label lblAGScheduleReader;
        private ComboBox cboAGScheduleReader;
        private Label lblAGSchedulePanel;
        private ComboBox cboAGSchedulePanel;
        private Label label142;
        private ComboBox cboAccessGroup;
        private TabPage tpHolidaysOperation;
        private Label lblHolidaysOperation;
        private ComboBox cboHolidaysOperation;
        private TextBox txtHolidaysName;
        private Label lblHolidaysName;
        private TabPage tpHolidaysTimeBlockOperation;
        private DateTimePicker dtpDateHolidayTimeBlockOpr;
        private Label lblDateHolidayTimeOpr;
        private Label lblHolidaysTimeBlockIndex;
        private ComboBox cboHolidayTimeBlockIndex;
        private Label lboHolidayTimeBlockOperation;
        private ComboBox cboHolidayTimeBlockOperation;
        private Label lblHolidays;
        private ComboBox cboHolidaysTimeBlock;
        private DateTimePicker dtpEndTimeHolidayTimeBlockOpr;
        private Label lblEndTimeHolidayTimeOpr;
        private DateTimePicker dtpStartTimeHolidayTimeBlockOpr;
        private Label lblStartTimeHolidayTimeOpr;
        private NumericUpDown numHolidayCalendarNo;
        private Label lblHolidayCalendarNo;
        private TabPage tpReaderOperation;
        private Label lblRdrOpPanel;
        private Label lblRdrOpReaderNo;
        private Label label153;
        private Label lblRdrOpRdrName;
        private ComboBox comboBox1;
        private NumericUpDown numericUpDown2;
        private NumericUpDown numericUpDown4;
        private ComboBox comboBox4;
        private TabPage tpPanelOperation;
        private Label label155;
        private ComboBox cboPanelPanelOperation;
        private TextBox txtPanelPanelName;
        private Label label156;
        private NumericUpDown numPanelPnlNo;
        private Label label154;
        private ComboBox cboPanelComPort;
        private Label label152;
        private ComboBox cboPanelComServer;
        private Label label151;
        private ComboBox comboBox5;
        private NumericUpDown numericUpDown5;
        private ComboBox comboBox6;
        private TabPage tpLockdownAreasOperation;
        private NumericUpDown numLockdownAreasNo;
        private Label label159;
        private TextBox txtLockdownAreaName;
        private Label lblLockdownAreasName;
        private Label lblLockdownOperation;
        private ComboBox cboLockdownOperation;
        private Label label158;
        private ComboBox cboLockdownAreaReader;
        private Label lblLockdownAreaPanel;
        private ComboBox cboLockdownAreaPanel;
        private CheckBox chkLockdownUseReader;
        private NumericUpDown numPanelPanelAddress;
        private Label lblPanelPanelAddress;
        private TabPage tpThreatLevelOperation;
        private Label lblTypeOfControl;
        private GroupBox gbTypeOfControl;
        private RadioButton radioDenyAccessTLM;
        private RadioButton radioAllowAccessTLM;
        private Label lblLockdownTLM;
        private ComboBox cboLockdownAreaTLM;
        private TextBox txtCategoryNameTLM;
        private CheckBox chkAssignedCatTLM;
        private Label lblCategoryNameTLM;
        private Label lblCategoryNoTLM;
        private ComboBox cboCategoryNoTLM;
        private NumericUpDown numThreatLevelNo;
        private Label lblAreaNo;
        private TextBox txtThreatLevelName;
        private Label lblThreatLevelName;
        private Label lblThreatLevelOperation;
        private ComboBox cboThreatLevelOperation;
        private TabPage tpInputOperation;
        private Label lblInputOprInputNo;
        private ComboBox cboInputOprPanel;
        private Label lblInputOprPanel;
        private TextBox txtInputOperationName;
        private Label lblInputOprInputName;
        private NumericUpDown numInputOprNo;
        private ComboBox cboInputOperation;
        private Label lblInputOprOperation;
        private CheckBox chkInputOprEnabled;
        private TabPage tpRelayOperation;
        private Label lblRelayOprSecons;
        private NumericUpDown numRelayOprEnergTime;
        private Label lblRelayOprEnergizeTime;
        private ComboBox cboRelayOprOperation;
        private Label label157;
        private CheckBox chkRelayOprEnable;
        private TextBox txtRelayOprRelayName;
        private Label lblRelayOprRelayName;
        private NumericUpDown numRelayOprNo;
        private Label lblRelayOprRelayNo;
        private ComboBox cboRelayOprPanel;
        private Label label162;
        private TabPage tpTELRATIXPanelOperation;
        private ComboBox cboTelratixPanelOperation;
        private Label lblTelratixPanelOperation;
        private TextBox txtTelratixNetAddress;
        private Label lblTelratixNetAddress;
        private ComboBox cboTelratixConnType;
        private Label lblTelratixConntype;
        private ComboBox cboTelratixWorkstation;
        private Label lblTelratixWorkstation;
        private TextBox txtTelratixSecurityCode;
        private Label lblTelratixSecurityCode;
        private CheckBox chkTelratixPanelEnable;
        private ComboBox cboTelratixPanelType;
        private Label lblTelratixPanelType;
        private NumericUpDown numTelratixPanelNo;
        private Label lblTelratixPanelNo;
        private TextBox txtTelratixPanelName;
        private Label lblTelratixPanelName;
        private TabPage tpAPBAreasConfiguration;
        private GroupBox gbLinkOnCountDecrease;
        private NumericUpDown numNoOfOccupantsDecrease;
        private Label lblLinProgramDecrease;
        private ComboBox cboLinkProgramDecrease;
        private Label lblNoOfOccupantsDecrease;
        private Label lblLinkOnCountDecrease;
        private GroupBox gbLinkOnCountIncrease;
        private NumericUpDown numNoOfOccupantsIncrease;
        private Label lblLinProgramIncrease;
        private ComboBox cboLinkProgramIncrease;
        private Label lblNoOfOccupantsIncrease;
        private Label lblLinkOnCountIncrease;
        private Label lblActiveIOLinkProgram;
        private Label lblApbFirstInControlType;
        private GroupBox gbActiveIOLinkProgram;
        private ComboBox cboLinkOnVacant;
        private Label lblLinkOnOccupied;
        private ComboBox cboLinkOnOccupied;
        private Label lblLinkOnVacant;
        private GroupBox gbApbFirstIn;
        private CheckBox chkFirstIn;
        private GroupBox gbFirstInControlType;
        private RadioButton radioExitReaderLockdown;
        private RadioButton radioFreeAccessLockdown;
        private CheckBox chkAlertOnFirstInLastOutCount;
        private NumericUpDown numAPBAreaNo;
        private Label lblApbAreaNo;
        private TextBox txtApbAreaName;
        private Label lblApbAreaName;
        private Label lblApbAreaConfigOperation;
        private ComboBox cboApbAreaConfigOperation;
        private TabPage tpSetLanguage;
        private Button btnRefreshLanguage;
        private Button btnBrowseLanguageLocation;
        private Label lblSelectLanguages;
        private ComboBox cboAvailableLanguages;
        private TextBox txtBrowseLanguageLocation;
        private Label label160;
        private TabPage tpOperatorInstructions;
        private Label lblInstructionOperation;
        private ComboBox cboOperatorInstructionsOperation;
        private Label label164;
        private RichTextBox richTxtInstructionMsg;
        private TextBox txtOperatorInstructionName;
        private Label label163;
        private Label label161;
        private ComboBox cboAvailableInstructions;
        private TabPage tpOperatorInstructionLinks;
        private CheckBox chkInstructionLinkEnableAlertSound;
        private CheckBox chkInstructionLinkEnableLink;
        private NumericUpDown numInstructionLinkInterval;
        private Label lblInstructionLinkInterval;
        private Label lblInstructionLinkAlertSound;
        private Label lblInstructionLinkInstruction;
        private ComboBox cboInstructionLinkInstruction;
        private Label lblInstructionLinkEvents;
        private ComboBox cboInstructionLinkEvents;
        private Label lblInstructionLinkDevices;
        private ComboBox cboInstructionLinkDevices;
        private Label lblInsturctionLinkDeviceType;
        private ComboBox cboInstructionLinkDeviceType;
        private Label lblInstructionLinkPanel;
        private ComboBox cboInstructionLinkPanel;
        private Label lblInstructionLinkOperation;
        private ComboBox cboInstructionLinkOperation;
        private TextBox txtInstructionLinkAlertSound;
        private TabPage tpOperatorResponse;
        private Label lblAvailableOperatorResponse;
        private ComboBox cboAvailableOperatorResponse;
        private Label lblOperatorResponseOperation;
        private ComboBox cboOperatorResponseOperation;
        private TextBox txtOperatorResponseText;
        private Label label167;
        private TabPage tpTELRATIXAreaEdit;
        private Label lblTelratixAreaRelay;
        private Label lblTelratixAreaRelayPanel;
        private CheckBox chkUseAccessCtrlPanel;
        private CheckBox chkUseRelayCtrl;
        private CheckBox chkAreaConfigured;
        private ComboBox cboAreaManualPriv;
        private Label lblTelratixAreaManualPriv;
        private ComboBox cboTelratixAreaType;
        private Label lblTelratixAreaType;
        private TextBox txtTelratixAreaname;
        private Label lblTelratixAreaName;
        private NumericUpDown numTelratixAreaNo;
        private Label lblTelratixArea;
        private ComboBox cboTelratixAreaPanel;
        private Label lblTelratixAreaPanel;
        private NumericUpDown numAreaRelayNo;
        private NumericUpDown numAreaRelayPanel;
        private TabPage tpTELRATIXZoneEdit;
        private CheckBox chkTelratixZoneConfigured;
        private TextBox txtTelratixZoneName;
        private Label label165;
        private NumericUpDown numTelratixZoneNo;
        private Label lblZoneNo;
        private ComboBox cboTelratixZonePanel;
        private Label label168;
        private NumericUpDown numZoneAreano;
        private Label lblZoneAreano;
        private TabPage tpTELRATIXRelayEdit;
        private CheckBox chkTelratixRelayConfigured;
        private TextBox txtTelratixRelayName;
        private Label label166;
        private NumericUpDown numTelratixRealyNo;
        private Label lblTelratixRelayNo;
        private ComboBox cboTelratixRelayPanel;
        private Label label170;
        private TabPage tpScheduleChangesConfig;
        private Label lblSchedChangeDevices;
        private ComboBox cboSchedChangeDevices;
        private Label lblSchedChangeDeviceType;
        private ComboBox cboSchedChangeDeviceType;
        private Label lblSchedChangeOperation;
        private ComboBox cboSchedChangeOperation;
        private DateTimePicker dtpSchedChangesDateFrom;
        private Label lblSchedChangesDateFrom;
        private DateTimePicker dtpSchedChangesDateTo;
        private Label lblSchedChangesDateTo;
        private Label lblSchedChangeSchedules;
        private ComboBox cboSchedChangeSchedules;
        private Label lblSchedChangesField;
        private ComboBox cboSchedChangesField;
        private Label lblSchedChangesPanel;
        private ComboBox cboSchedChangesPanel;
        private TabPage tpFacilityMapPoint;
        private ComboBox cboFacilityMapOperation;
        private Label lblFacilityMapOperation;
        private Label lblFacilityMapPointY;
        private Label lblFacilityMapPointX;
        private NumericUpDown numFacilityDeviceNo;
        private Label lblFacilityMapDeviceNo;
        private ComboBox cboFacilityMapDeviceType;
        private Label lblFacilityMapDevType;
        private ComboBox cboFacilityMapPanel;
        private Label lblFacilityMapPanel;
        private ComboBox cboConfigFacilityMap;
        private Label lblConfigFacilityMap;
        private TextBox txtMapPointY;
        private TextBox txtMapPointX;
        private TextBox txtSchedChangesDescription;
        private Label lblSchedChangesDescription;
        private Label lblPrevScheduleChanges;
        private ComboBox cboPrevScheduleChanges;
        private TabPage tpShuntGroupConfig;
        private TextBox txtShuntGroupsNewDescription;
        private Label lblShuntGroupsNewDescription;
        private Label lblPrevShuntGroups;
        private ComboBox cboPrevShuntGroups;
        private Label lblShuntGroupOperation;
        private ComboBox cboShuntGroupConfiguration;
        private Label lblShuntGroupInputs;
        private CheckedListBox chkListBoxShuntGroupInputs;
        private TabPage tpElevatorFacilityConfig;
        private Label lblElevatorFacilityNameOperation;
        private ComboBox cboElevatorFacilityNameOperation;
        private TextBox txtElevatorFacilityName;
        private Label lblElevatorFacilityName;
        private Label lblPrevElevatorFacilityName;
        private ComboBox cboPrevElevatorFacilities;
        private TabPage tpElevatorServerConfig;
        private Label lblElevServerFacs;
        private ComboBox cboElevServerFacilities;
        private Label lblElevatorType;
        private ComboBox cboElevatorType;
        private TextBox txtElevatorIPAddress;
        private Label lblElevatorIPAddress;
        private Label lblPrevElevServers;
        private ComboBox cboPrevElevatorServers;
        private Label lblElevatorServerOperation;
        private ComboBox cboElevatorServerOperation;
        private TextBox txtElevatorServerName;
        private Label lblElevatorServerName;
        private Label lblElevWorkstations;
        private ComboBox cboEvelServerWorkstations;
        private TabPage tpElevatorFloorConfig;
        private Label lblElevatorFloorFacilities;
        private ComboBox cboElevatorFloorFacilities;
        private NumericUpDown numElevatorFloorNo;
        private Label lblElevatorFloorNo;
        private Label lblPrevElevFloors;
        private ComboBox cboPrevElevatorFloors;
        private Label lblElevFloorOperation;
        private ComboBox cboElevatorFloorOperation;
        private TextBox txtElevatorFloorName;
        private Label lblElevFloorName;
        private TabPage tpFacilityCodeConfig;
        private Label label180;
        private Label label179;
        private Label label178;
        private Label label177;
        private Label label176;
        private Label label175;
        private Label label174;
        private Label label173;
        private Label label172;
        private Label label169;
        private NumericUpDown numFacilityCode10;
        private NumericUpDown numFacilityCode9;
        private NumericUpDown numFacilityCode8;
        private NumericUpDown numFacilityCode7;
        private NumericUpDown numFacilityCode6;
        private NumericUpDown numFacilityCode5;
        private NumericUpDown numFacilityCode4;
        private NumericUpDown numFacilityCode3;
        private NumericUpDown numFacilityCode2;
        private Label lblFacilityCodeOperation;
        private ComboBox cboFacilityCodeOperation;
        private NumericUpDown numFacilityCode1;
        private Label lblFacilityCodes;
        private Label lblFacilityCodePanels;
        private ComboBox cboFacilityCodePanels;
        private TabPage tpDVRServerOperation;
        private CheckBox chkDVRNotification;
        private CheckBox chkDVREnabled;
        private ComboBox cboDVROperation;
        private Label lblDVROperation;
        private TextBox txtDVRUserPassword;
        private Label lblDVRUserPassword;
        private TextBox txtDVRUserName;
        private Label lblDVRUserName;
        private ComboBox cboDVRServerTimeZone;
        private Label lblDVRServerTimeZone;
        private ComboBox txtDVRServerName;
        private Label lblDVRServerName;
        private MaskedTextBox txtDVRServerIP;
        private Label lblDVRServerIP;
        private ComboBox cboDVRServerType;
        private Label lblDVRServerType;
        private SplitContainer splitContainer1;
        private TabControl tabControl2;
        private TabPage tpReaderConfigGeneral;
        private CheckBox chkRdrConfigDoubleReadUnlocked;
        private CheckBox chkRdrConfigNoSound;
        private Label label181;
        private Label label171;
        private Label lblReaderNo;
        private NumericUpDown numRdrConfigMaxShuntTime;
        private CheckBox chkRdrConfigAlarmShuntReader;
        private CheckBox chkRdrConfigEscortEnabled;
        private CheckBox chkRdrConfigBadgeUseLimitCtrlr;
        private CheckBox chkRdrConfigReportAccessAfterOpen;
        private CheckBox chkRdrConfigTimeShcedViolateOver;
        private CheckBox chkRdrConfigNoTransForValid;
        private CheckBox chkRdrConfigBypassUnlocks;
        private CheckBox chkRdrConfigReportBypass;
        private Label lblRdrConfigReaderType;
        private ComboBox cboRdrConfigReaderType;
        private NumericUpDown numRdrConfigReaderNo;
        private CheckBox chkRdrConfigEnabled;
        private TextBox txtRdrConfigReaderName;
        private Label lblRdrConfigPanelReaderName;
        private Label lblRdrConfigPanel;
        private ComboBox cboRdrConfigPanel;
        private Label lblRdrConfigAvailableReaders;
        private ComboBox cboRdrConfigAvailableReaders;
        private TabPage tpReaderConfigDoorControl;
        private NumericUpDown numRdrConfigCommonCode;
        private Label lblRdrConfigDoorStrikeRelay;
        private Label lblRdrConfigBypassInput;
        private Label lblRdrDoorSensorInput;
        private Label lblRdrConfigCommonCodeSched;
        private ComboBox cboRdrConfigCommonCodeSched;
        private Label lblRdrConfigCardPinSched;
        private ComboBox cboRdrConfigCardPinSched;
        private Label lblRdrConfigCommonCode;
        private CheckBox chkRdrConfigDisableDuress;
        private CheckBox chkRdrConfigKeypadEnabled;
        private NumericUpDown numRdrConfigDoorStrikeRelay;
        private NumericUpDown numRdrConfigBypassInput;
        private NumericUpDown numRdrDoorSensorInput;
        private Label lblRdrConfigDegradeModeTimeSched;
        private ComboBox cboRdrConfigDegradeModeTimeSched;
        private Label lblRdrConfigFreeAccessTimeSched;
        private ComboBox cboRdrConfigFreeAccessTimeSched;
        private Label lblRdrConfigCardOnlyTimeSched;
        private ComboBox cboRdrConfigCardOnlyTimeSched;
        private TabPage tpReaderConfigOptions;
        private ComboBox cboRdrConfigDoorStrikeTimeType;
        private Label label201;
        private Label label200;
        private Label label199;
        private Label label198;
        private Label label196;
        private NumericUpDown numRdrConfigRepeatStillOpenAlert;
        private Label label197;
        private NumericUpDown numRdrConfigStillOpenDelay;
        private Label label195;
        private ComboBox cboRdrConfigOTLControlType;
        private Label label193;
        private Label label194;
        private NumericUpDown numRdrConfigDurationUseTime;
        private CheckBox chkRdrConfigAPBViolateOver;
        private Label label192;
        private ComboBox cboRdrConfigOTLEnableSchedule;
        private Label label191;
        private ComboBox cboRdrConfigAPBEntryToArea;
        private Label label190;
        private ComboBox cboRdrConfigAPBExitFromArea;
        private Label label189;
        private ComboBox cboRdrConfigStdAPBType;
        private Label label188;
        private ComboBox cboRdrConfigTwoPersonRrdType;
        private Label label187;
        private ComboBox cboRdrConfigTimeAttendanceType;
        private Label label186;
        private ComboBox cboRdrConfigLockControl;
        private Label label185;
        private NumericUpDown numRdrConfigIntrusionDelay;
        private Label label184;
        private NumericUpDown numRdrConfigMultiBadgeReadTime;
        private Label label183;
        private NumericUpDown numRdrConfigDoorStrikeTime;
        private Label label182;
        private NumericUpDown numRdrConfigShuntRelay;
        private TabPage tpReaderConfigPriorities;
        private NumericUpDown numRdrConfigPriValidAccess;
        private CheckBox chkRdrConfigPriValidAccessResp;
        private CheckBox chkRdrConfigPriValidAccessAck;
        private Label label218;
        private Label label217;
        private NumericUpDown numRdrConfigPriCommonCode;
        private NumericUpDown numRdrConfigPriManualDoorControl;
        private NumericUpDown numRdrConfigPriFreeAccess;
        private NumericUpDown numRdrConfigPriBypass;
        private CheckBox chkRdrConfigPriCommonCodeResp;
        private CheckBox chkRdrConfigPriManualDoorControlResp;
        private CheckBox chkRdrConfigPriFreeAccessResp;
        private CheckBox chkRdrConfigPriBypassResp;
        private Label label215;
        private CheckBox chkRdrConfigPriCommonCodeAck;
        private CheckBox chkRdrConfigPriManualDoorControlAck;
        private CheckBox chkRdrConfigPriFreeAccessAck;
        private Label label216;
        private CheckBox chkRdrConfigPriBypassAck;
        private Label label221;
        private Label label222;
        private Label label223;
        private Label label224;
        private CheckBox chkRdrConfigPriOtherDeniedRelay;
        private CheckBox chkRdrConfigPriAPBViolateRelay;
        private CheckBox chkRdrConfigPriValidBadgeRelay;
        private CheckBox chkRdrConfigPriTrackBadgeRelay;
        private CheckBox chkRdrConfigPriDuressRelay;
        private CheckBox chkRdrConfigPriOpenTooLongRelay;
        private CheckBox chkRdrConfigPriForcedDoorRelay;
        private Label label214;
        private CheckBox chkRdrConfigPriOtherDeniedResp;
        private CheckBox chkRdrConfigPriAPBViolateResp;
        private CheckBox chkRdrConfigPriValidBadgeResp;
        private CheckBox chkRdrConfigPriTrackBadgeResp;
        private CheckBox chkRdrConfigPriDuressResp;
        private CheckBox chkRdrConfigPriOpenTooLongResp;
        private Label label213;
        private Label label212;
        private CheckBox chkRdrConfigPriForcedDoorResp;
        private NumericUpDown numRdrConfigPriOtherDenied;
        private Label label211;
        private NumericUpDown numRdrConfigPriAPBViolate;
        private Label label210;
        private NumericUpDown numRdrConfigPriValidBadge;
        private Label label209;
        private NumericUpDown numRdrConfigPriTrackBadge;
        private Label label208;
        private NumericUpDown numRdrConfigPriDuress;
        private Label label207;
        private NumericUpDown numRdrConfigPriOpenTooLong;
        private Label label206;
        private NumericUpDown numRdrConfigPriForcedDoor;
        private Label label205;
        private Label lblRdrConfigOperation;
        private ComboBox cboRdrConfigOperation;
        private TabPage tpDVRCameraOperation;
        private ComboBox cboCameraPriority;
        private Label lblCameraPriority;
        private CheckBox chkCameraNotification;
        private NumericUpDown numDVRCameraID;
        private Label lblDVRCameraID;
        private ComboBox comboBox3;
        private Label label202;
        private ComboBox cboCameraTimeSched;
        private Label lblCameraTimeSchedule;
        private TextBox txtDVRCameraName;
        private Label lblDVRCameraName;
        private ComboBox cboDVRServerID;
        private Label lblDVRServerID;
        private TabPage tpGatewayDiscover;
        private Label lblGatewayIPAddress;
        private TextBox txtHostIpAddress;
        private ComboBox cboGatewayZone;
        private Label lblGatewayTimeZone;
        private TextBox txtGatewayPassword;
        private Label lblGatewayPassword;
        private NumericUpDown numGatewayComport;
        private Label lblGatewayComport;
        private ComboBox cboGatewayWorkstation;
        private Label lblGatewayWorkstation;
        private TabPage tpWirelessLock;
        private ComboBox cboLockComport;
        private Label lblLockComport;
        private ComboBox cboLockComServer;
        private Label lblLockComServer;
        private ComboBox cboGatewayOperation;
        private Label lblGatewayOperation;
        private TextBox txtGatewayMac;
        private Label lblGatewayMac;
        private ComboBox cboLockOperation;
        private Label lblLockOperation;
        private ComboBox comboBox7;
        private TextBox txtLockID;
        private Label lblLockID;
        private NumericUpDown numLockSearch;
        private Label lblLockSearch;
        private TextBox txtLockReplaceID;
        private Label lblReplaceLockID;
        private TabPage tpLinkConfiguration;
        private SplitContainer splitContainer2;
        private TabControl tabControl3;
        private TabPage tpLinkGeneral;
        private TabPage tpLinkInput;
        private TabPage tpLinkOutput;
        private TabPage tpLinkLocation;
        private Label lblLinkOperation;
        private ComboBox cboLinkOpr;
        private CheckBox chkLinkDailUp;
        private CheckBox chkLinkAlertResponse;
        private CheckBox chkLinkReportActivity;
        private CheckBox chkLinkEnabled;
        private ComboBox cboLinkRemoteProg;
        private Label lblLinktoRemoteLink;
        private ComboBox cboLinkManualCtrlPriv;
        private Label lblLinkManualPriv;
        private NumericUpDown numLinkAlertPriority;
        private Label linkAlertPriority;
        private ComboBox cboLinkEnabledSchedule;
        private Label lblLinkEnabledSchedule;
        private NumericUpDown numLinkNo;
        private Label lblLinkNo;
        private ComboBox cboLinkPanelNo;
        private Label lblLinkPanelNo;
        private TextBox txtLinkName;
        private Label lblLinkName;
        private ComboBox cboAvailableLink;
        private Label lblAvailableLink;
        private Label lblLinkTrackSchedule;
        private ComboBox cboLinkTrackSchedule;
        private GroupBox grpInput;
        private ComboBox cboLinkInput5;
        private ComboBox cboLinkInput4;
        private ComboBox cboLinkInput3;
        private ComboBox cboLinkInput2;
        private ComboBox cboLinkInput1;
        private GroupBox grpLinkOutputtrack;
        private ComboBox cboLinkOutputTrack5;
        private ComboBox cboLinkOutputTrack4;
        private ComboBox cboLinkOutputTrack3;
        private ComboBox cboLinkOutputTrack2;
        private ComboBox cboLinkOutputTrack1;
        private GroupBox grpLinkOutputOff;
        private ComboBox cboLinkOutputOff5;
        private ComboBox cboLinkOutputOff4;
        private ComboBox cboLinkOutputOff3;
        private ComboBox cboLinkOutputOff2;
        private ComboBox cboLinkOutputOff1;
        private GroupBox grpLinkOutputOn;
        private ComboBox cboLinkOutputOn5;
        private ComboBox cboLinkOutputOn4;
        private ComboBox cboLinkOutputOn3;
        private ComboBox cboLinkOutputOn2;
        private ComboBox cboLinkOutputOn1;
        private TextBox txtLinkRemarks;
        private Label lblLinkRemarks;
        private TextBox txtLinkLocation;
        private Label lblLinkLocation;
        private TabPage tpActivityLinkConfiguration;
        private SplitContainer splitContainer3;
        private TabControl tabControl4;
        private TabPage tabPage1;
        private ComboBox cboALPCtrlBySchedule;
        private Label lblALPCtrlBySchedule;
        private Label lblALPEventDevice;
        private ComboBox cboALPEventName;
        private Label lblALPEventName;
        private CheckBox chkALPAlertResponse;
        private CheckBox chkALPUnDo;
        private CheckBox chkALPEnabled;
        private ComboBox cboALPManualPrivilege;
        private Label lblALPManualPriv;
        private NumericUpDown numALPAlertPriority;
        private Label lblALPAlertPriority;
        private ComboBox cboALPPanelNo;
        private Label lblActivityLinkpanel;
        private NumericUpDown numALPNo;
        private Label lblActivityLinkNo;
        private TextBox txtAcitvityLinkName;
        private Label lblActivityLinkName;
        private TabPage tabPage2;
        private ComboBox cboALPGlobalPanel;
        private Label lblALPGlobalPanel;
        private Label label203;
        private ComboBox cboALPOperation;
        private GroupBox groupBox3;
        private Label lblALPRelayName;
        private ComboBox cboALPRelay;
        private GroupBox groupBox6;
        private ComboBox cboALPPersonnelCtrl;
        private Label lblALPCatControl;
        private ComboBox cboALPPersonnel;
        private Label lblALPCatName;
        private GroupBox groupBox5;
        private ComboBox cboALPInputCtrl;
        private Label lblALPInputControl;
        private ComboBox cboALPInput;
        private Label lblALPInputName;
        private GroupBox groupBox4;
        private ComboBox cboALPReaderCtrl;
        private Label lblALPRdrControl;
        private ComboBox cboALPReader;
        private Label lblALPRdrName;
        private ComboBox cboALPRelayCtrl;
        private Label lblALPRelayCtrl;
        private NumericUpDown numALPDeviceNo;
        private ComboBox cboALPUndoALP;
        private Label lblALPUndoALP;
        private ComboBox cboALPEnforcedRdr;
        private Label lblALPEnforcedReader;
        private TabPage tpOperatorConfiguration;
        private SplitContainer splitContainer4;
        private TabControl tabControl5;
        private TabPage tabPage3;
        private NumericUpDown numOperatorRetainEvents;
        private Label lblOperatorRetainEvents;
        private Label lblOperatorManualCtrlPriv;
        private CheckedListBox chkListOpertorManualPriv;
        private CheckBox chkOperatorDisableAutoLogoff;
        private CheckBox chkOperatorAdministrator;
        private CheckBox chkOperatorEnabled;
        private ComboBox cboOperatorPrivRole;
        private Label lblOperatorPrivilegeRole;
        private NumericUpDown numOperatorAutoActTime;
        private Label lblOperatorAutoActTime;
        private NumericUpDown numOperatorLogoffTime;
        private Label lblOperatorLogoffTime;
        private TextBox txtOperatorConfirmPassword;
        private Label lblOperatorConfirmPassword;
        private TextBox txtOperatorPassword;
        private Label lblOperatorPassword;
        private TextBox txtOperatorName;
        private Label lblOperatorLoginName;
        private TabPage tabPage4;
        private Label lblOperatorEmail;
        private Label lblOperatorPagerProvider;
        private Label lblOperatorPagerNo;
        private TextBox txtOperatorEmail;
        private CheckBox chkOperatorEnableEmail;
        private ComboBox cboOperatorPagerProvider;
        private TextBox txtOperatorPagerNo;
        private CheckBox chkOperatorEnablePaging;
        private CheckBox chkOperatorEnableSMS;
        private ComboBox cboOperatorSMSProvider;
        private Label lblOperatorSMSProvider;
        private TextBox txtOperatorPhoneNo;
        private Label lblOperatorPhoneNumber;
        private TextBox txtOperatorLastName;
        private Label lblOperatorLastName;
        private TextBox txtoperatorFirstName;
        private Label lblOperatorFirstName;
        private Label label204;
        private ComboBox comboBox9;
        private ToolStripMenuItem customBatchToolStripMenuItem;
    }
}
