/*
 * Logs in to the VelriRex API when the main form is built, shows the login result, and then fills
 * each tab's lists from the API at the moment that tab is selected. The constructor creates the
 * single caAccess object and, only when its connection string is non-empty, subscribes to its
 * event feed and sets apiInitialized. The tab handler checks that flag before doing anything.
 * Incoming events arrive as tables, are turned into one text line each, and are appended to a
 * capped list box on the UI thread. Each fill helper asks caAccess for one DataTable and binds it
 * to the combo box passed in by named display and value columns, so each visit to a handled tab
 * queries and binds its lists again.
 */
using VelriRex.API;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;

namespace VelriRex.APITest
{
    public partial class FormMain : Form
    {								
        /// <summary>
        /// InitializeComponent runs outside the try, so a failure while building the controls
        /// reaches the caller. It must come first because the status label, info label, text box
        /// and event-class box used below are created there.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            // One catch covers every step from creating the API object to choosing the first event
            // class, so an exception at any step skips all the steps after it. For example, a
            // throw inside LogIn leaves the labels untouched and the event handler unsubscribed.
            try
            {
                // caAccess is the shared API object that the tab handler and every fill helper in
                // this file read from. This constructor is the only place here that creates it.
                caAccess = new ca4Knet();
                // The operator comes from the program's settings (App.config). A failed login may leave
                // ConnectStr empty instead of throwing. The check further down handles that case.
                caAccess.LogIn(ConfigurationManager.AppSettings["LoginName"], ConfigurationManager.AppSettings["LoginPassword"]);

                // LastErrorStr is copied to the status bar whether or not the login connected, so
                // the bar shows whatever error text the API holds after LogIn returns.
                StatusLabel1.Text = caAccess.LastErrorStr;
                // The connection string is shown in two places, the info label and the rich text
                // box. Both are left blank when ConnectStr is empty.
                labelInfo.Text = caAccess.ConnectStr;
                richTextBox1.Text = caAccess.ConnectStr;

                // An empty ConnectStr is the only failure test applied here. The event
                // subscription and the apiInitialized flag both depend on it.
                if (caAccess.ConnectStr != "")
                {
                    // Subscribing only after a connection means caAccess_OnEventReceived is
                    // attached only to an object whose login produced a connection string.
                    caAccess.OnEventReceived += new ca4Knet.EventReceivedHandler(caAccess_OnEventReceived);
                    // This flag gates the whole tab handler. While it is unset, every tab switch
                    // returns before any API call is made.
                    apiInitialized = true;
                }

                //========
                // Events
                //========
                comboBoxEvtClass.SelectedIndex = 0;
            }
            catch (Exception e1)
            {
                // The exception text is shown and the form still opens. The constructor makes no
                // second login attempt.
                MessageBox.Show(e1.Message);
                // Clearing the field means the form keeps no reference to the API object whose
                // setup threw.
                if (this.caAccess != null)
                {
                    this.caAccess = null;
                }
            }
        }

        /// <summary>
        /// Formats each alert as one line and appends it to the events list.
        /// </summary>
        void caAccess_OnEventReceived(DataTable sde)
        {
            // The try covers both reading the row and queuing the list update, so a bad column or
            // a failed BeginInvoke is shown in a message box instead of leaving the handler as an
            // exception.
            try
            {
                // The API hands each alert on as a one-row table of its properties; an empty
                // table is skipped without an error.
                DataRow alert = null;
                // Only the first row is used, and any further rows in the same table are ignored.
                // A null table is treated the same as an empty one.
                alert = sde != null && sde.Rows.Count > 0 ? sde.Rows[0] : null;

                if (alert != null)
                {
                    // Eight columns are read by name: aClass, aDescription, aName, aCat, aStatus,
                    // aPnlNo, aDeviceNo and aBadge. If any is missing, the DataRow indexer throws
                    // and the catch below reports it. string.Format prints DBNull values as empty
                    // text, so a blank column shows as nothing between its label and the next
                    // semicolon.
                    string strAlert = string.Format("VelriRex event  : Class: {0} ; Desc : {1} ; Location : {2} ; Cat : {3} ; Status : {4} ; PanelNo : {5} ; DeviceNo : {6} ; Badge : {7} ",
                        alert["aClass"], alert["aDescription"], alert["aName"], alert["aCat"], alert["aStatus"], alert["aPnlNo"], alert["aDeviceNo"], alert["aBadge"]);
                    
                    // BeginInvoke queues the update on the thread that owns listBoxEvents and
                    // returns without waiting, so this handler can run on any thread. The text is
                    // built before queuing, so the lambda captures only the finished string and
                    // not the DataRow.
                    this.listBoxEvents.BeginInvoke(new Action(() => 
                    { 
                        // The list holds at most 1001 lines. Adds continue while Count is 1000 or
                        // less, which takes it to 1001. When the next event arrives, Count is
                        // 1001, so the list is cleared and that event becomes the only line. The
                        // clear and the add run in the same queued call, so no other update can
                        // come between them.
                        if (this.listBoxEvents.Items.Count > 1000) 
                        {
                            listBoxEvents.Items.Clear();
                        }
                        listBoxEvents.Items.Add(strAlert);
                    }));
                }
            }
            catch (Exception ex)
            {
                // MessageBox.Show is modal, so this call blocks the thread that raised the event
                // until the user closes the box.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Menu handler that closes this form and does nothing else.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills the controls of the tab that has just been selected. Each block tests
        /// SelectedIndex on its own, so only the block for the current index does any work. Indexes
        /// with no block, such as 0, 16, 24 to 29, 34 or 51, do nothing. Because the lists are
        /// fetched and bound again on every visit, data changed elsewhere shows up when a tab is
        /// reopened, and binding a new DataSource replaces whatever the user had picked there.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Until the constructor has confirmed a connection, switching tabs makes no API calls.
            if (apiInitialized == false)
            {
                return;
            }

            //===========
            // Audits
            //===========
            if (this.tabControl1.SelectedIndex == 1)
            {
                // The audits tab fills its sixteen access-group boxes one after another, from
                // cboAG1 to cboAG16.
                GetAccessGroups(this.cboAG1);
                GetAccessGroups(this.cboAG2);
                GetAccessGroups(this.cboAG3);
                GetAccessGroups(this.cboAG4);
                GetAccessGroups(this.cboAG5);
                GetAccessGroups(this.cboAG6);
                GetAccessGroups(this.cboAG7);
                GetAccessGroups(this.cboAG8);
                GetAccessGroups(this.cboAG9);
                GetAccessGroups(this.cboAG10);
                GetAccessGroups(this.cboAG11);
                GetAccessGroups(this.cboAG12);
                GetAccessGroups(this.cboAG13);
                GetAccessGroups(this.cboAG14);
                GetAccessGroups(this.cboAG15);
                GetAccessGroups(this.cboAG16);
                // The badge-operation box is set to its first entry once the groups are loaded.
                // The box must hold at least one item, because setting index 0 on an empty combo
                // box throws.
                cboBadgeOpr.SelectedIndex = 0;
            }

            //===================
            //    Modify Doors
            //===================
            if (this.tabControl1.SelectedIndex == 2)
            {
                // The door panels are filled before the operation and door-number boxes are moved
                // to their first entries.
                GetPanelsList(this.cboDoorPanel);

                cboDoorOpr.SelectedIndex = 0;
                cboDoorNo.SelectedIndex = 0;
            }

            //===================
            //   Modify Relays
            //===================
            if (this.tabControl1.SelectedIndex == 3)
            {
                this.GetPanelsList(this.cboRelayPanel);
                this.checkedListBoxRelay.Items.Clear();
                // The relay list is cleared first so that revisiting the tab does not add a second
                // set. The loop runs while i is below 74, which adds the texts "1" to "73", giving
                // 73 entries.
                for (var i = 1; i < 74; i++)
                {
                    this.checkedListBoxRelay.Items.Add($"{i}");
                }

                // The relay operation box is reset to its first entry only after the panel and
                // relay lists are built.
                cboRelayOpr.SelectedIndex = 0;
            }

            //===================
            //   Modify Readers
            //===================
            if (this.tabControl1.SelectedIndex == 4)
            {
                GetPanelsList(this.cboReaderPanel);
            }

            //===================
            //    Panel State
            //===================
            if (this.tabControl1.SelectedIndex == 5)
            {
                GetPanelsList(this.cboPanelPanel);
            }

            //=============
            //  Input List
            //=============
            if (this.tabControl1.SelectedIndex == 6)
            {
                GetPanelsList(this.cboInlistPanel);
            }

            //====================
            //   Lockdown Areas
            //====================
            if (this.tabControl1.SelectedIndex == 7)
            {
                // The lockdown-area table is bound by the column names "Area Name" and "Area No",
                // which contain spaces. The table the API returns must use exactly those headers.
                DataTable dtt = this.caAccess.GetLockdownAreas();
                this.cboLockdownArea.DataSource = dtt;
                this.cboLockdownArea.DisplayMember = "Area Name";
                this.cboLockdownArea.ValueMember = "Area No";
            }

            if (this.tabControl1.SelectedIndex == 8)
            {
                // Threat levels are shown by Description, and the Level column is the value read
                // back through SelectedValue.
                DataTable dtt = this.caAccess.GetConfiguredThreatLevel();
                this.cboTL.DataSource = dtt;
                this.cboTL.DisplayMember = "Description";
                this.cboTL.ValueMember = "Level";
            }

            //=========================
            //  Link Control Activities
            //=========================
            if (this.tabControl1.SelectedIndex == 9)
            {
                // The link panel box is filled before the link operation box is moved to its first
                // entry.
                GetPanelsList(this.cboLinkPanel);
                cboLinkOperation.SelectedIndex = 0;
            }


            //=========
            //  Macro
            //=========
            if (this.tabControl1.SelectedIndex == 10)
            {
                // The macro tab has a single list, the activity links.
                this.GetActivityLinkList(this.cboActivityLink);
            }

            //=========
            //  Telratix
            //=========
            if (this.tabControl1.SelectedIndex == 11)
            {
                // The Telratix panel box is filled before its operation box is reset to the first
                // entry.
                this.GetTelratixPanel(this.cboTelratixPanel);
                this.cboTelratixOperation.SelectedIndex = 0;
            }

            //=========
            //  APB
            //=========
            if (this.tabControl1.SelectedIndex == 12)
            {
                this.LoadAPBAreas();
            }

            //=========
            //  Scripts
            //=========
            if (this.tabControl1.SelectedIndex == 13)
            {
                this.LoadScripts();
            }

            //=============
            //  Shunt Group
            //=============
            if (this.tabControl1.SelectedIndex == 14)
            {
                this.LoadShuntGroups();
            }

            //===================
            //  Lockdown APB Areas
            //===================
            if (this.tabControl1.SelectedIndex == 15)
            {
                // Lockdown APB areas are bound by Description and AreaNo, which differ from the
                // column names used by the lockdown areas on tab 7.
                DataTable dtt = this.caAccess.GetLockdownAPBAreas();
                this.cbAPBArea.DataSource = dtt;
                this.cbAPBArea.DisplayMember = "Description";
                this.cbAPBArea.ValueMember = "AreaNo";
            }

            //===============
            //  APB
            //===============
            if (this.tabControl1.SelectedIndex == 17)
            {
                // CustomFormat takes effect only once Format is Custom, which is why both lines
                // are set. The value is today's date with the time at zero, so the picker opens
                // showing 00:00.
                this.dtpAPBResetTime.CustomFormat = "HH:mm";
                this.dtpAPBResetTime.Format = DateTimePickerFormat.Custom;
                this.dtpAPBResetTime.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 00, 00, 00);
            }

            //==========
            // Script
            //==========
            if (this.tabControl1.SelectedIndex == 18)
            {
                // This tab binds the script table directly by scriptName and scriptID instead of
                // going through a helper.
                DataTable dtt = this.caAccess.GetScripts();
                this.cboScript.DataSource = dtt;
                this.cboScript.DisplayMember = "scriptName";
                this.cboScript.ValueMember = "scriptID";
            }

            //=============
            //  Shunt Group
            //=============
            if (this.tabControl1.SelectedIndex == 19)
            {
                // Shunt groups are shown by ShuntName, with ShuntId as the value. Tab 60 binds its
                // box from the same call with the same columns.
                DataTable dtt = this.caAccess.GetShuntGroups();
                this.cboShuntGroups.DataSource = dtt;
                this.cboShuntGroups.DisplayMember = "ShuntName";
                this.cboShuntGroups.ValueMember = "ShuntId";
            }

            //=========================
            //  Change Device Schedule
            //=========================
            if (this.tabControl1.SelectedIndex == 20)
            {
                // This binding matches the GetScheduleChanges helper below, "Description Text" and
                // caObjectID, but is written out inline.
                DataTable dtt = this.caAccess.GetScheduleChanges();
                this.cboChangeSchedule.DataSource = dtt;
                this.cboChangeSchedule.DisplayMember = "Description Text";
                this.cboChangeSchedule.ValueMember = "caObjectID";
            }


            //=====================
            //  Card Transaction
            //=====================
            if (this.tabControl1.SelectedIndex == 21)
            {
                // DateTime.Today has no time part, so the default range runs from yesterday at
                // midnight to today at midnight. For example, opened at 15:00 on the 10th, the
                // range is the 9th at 00:00 to the 10th at 00:00.
                dtpFromDate.Value = DateTime.Today.AddDays(-1.0);
                dtpTodate.Value = DateTime.Today;
            }

            //==============
            //  Audit Trail
            //==============
            if (this.tabControl1.SelectedIndex == 22)
            {
                // The audit-trail range uses the same default as the card transactions: yesterday
                // at midnight through today at midnight.
                dtpAuditFrom.Value = DateTime.Today.AddDays(-1.0);
                dtpAuditTo.Value = DateTime.Today;
            }

            //==============
            // Find Usage
            //==============
            if (this.tabControl1.SelectedIndex == 23)
            {
                // Panels, access groups and time schedules are filled independently of one
                // another, so the order of these three calls does not matter.
                GetPanelsList(this.cboFindUsagePanel);
                GetAccessGroups(this.cboAGUsage);
                GetTimeSchedule(this.cboTSUsage);
                // Setting the first panel after the list is filled requires at least one panel to
                // be returned, or setting the index throws.
                this.cboFindUsagePanel.SelectedIndex = 0;
            }

            //================
            // Facility Maps
            //================
            if (this.tabControl1.SelectedIndex == 30)
            {
                this.GetFacilityMaps(this.cboFacilityMaps);
            }

            //==========================
            // Personnel Item Update
            //==========================
            if (this.tabControl1.SelectedIndex == 31)
            {
                GetOrgCategory(this.cboPivOrgCategory);
                GetPersOrg(this.cboPivPersOrg);
                GetAccessGroups(this.cboPivAgNo1);
                GetAccessGroups(this.cboPivAgNo2);
                GetAccessGroups(this.cboPivAgNo3);
                GetAccessGroups(this.cboPivAgNo4);
                GetAccessGroups(this.cboPivAgNo5);
                GetAccessGroups(this.cboPivAgNo6);
                GetAccessGroups(this.cboPivAgNo7);
                GetAccessGroups(this.cboPivAgNo8);
                GetAccessGroups(this.cboPivAgNo9);
                GetAccessGroups(this.cboPivAgNo10);
                GetAccessGroups(this.cboPivAgNo11);
                GetAccessGroups(this.cboPivAgNo12);
                GetAccessGroups(this.cboPivAgNo13);
                GetAccessGroups(this.cboPivAgNo14);
                GetAccessGroups(this.cboPivAgNo15);
                GetAccessGroups(this.cboPivAgNo16);
                cboPivBadgeOpr.SelectedIndex = 0;
            }

            //==================================
            // Personnel Item Update Individual
            //===================================
            if (this.tabControl1.SelectedIndex == 32)
            {
                GetAccessGroups(this.cboPiviAgNo1);
                GetAccessGroups(this.cboPiviAgNo2);
                GetAccessGroups(this.cboPiviAgNo3);
                GetAccessGroups(this.cboPiviAgNo4);
                GetAccessGroups(this.cboPiviAgNo5);
                GetAccessGroups(this.cboPiviAgNo6);
                GetAccessGroups(this.cboPiviAgNo7);
                GetAccessGroups(this.cboPiviAgNo8);
                GetAccessGroups(this.cboPiviAgNo9);
                GetAccessGroups(this.cboPiviAgNo10);
                GetAccessGroups(this.cboPiviAgNo11);
                GetAccessGroups(this.cboPiviAgNo12);
                GetAccessGroups(this.cboPiviAgNo13);
                GetAccessGroups(this.cboPiviAgNo14);
                GetAccessGroups(this.cboPiviAgNo15);
                GetAccessGroups(this.cboPiviAgNo16);
                cboPiviBadgeOpr.SelectedIndex = 0;
            }

            //==================================
            // Access Groups
            //==================================
            if (this.tabControl1.SelectedIndex == 33)
            {
                GetAccessGroups(this.cboAgEditAgNo1);
                GetAccessGroups(this.cboAgEditAgNo2);
                GetAccessGroups(this.cboAgEditAgNo3);
                GetAccessGroups(this.cboAgEditAgNo4);
                GetAccessGroups(this.cboAgEditAgNo5);
                GetAccessGroups(this.cboAgEditAgNo6);
                GetAccessGroups(this.cboAgEditAgNo7);
                GetAccessGroups(this.cboAgEditAgNo8);
                GetAccessGroups(this.cboAgEditAgNo9);
                GetAccessGroups(this.cboAgEditAgNo10);
                GetAccessGroups(this.cboAgEditAgNo11);
                GetAccessGroups(this.cboAgEditAgNo12);
                GetAccessGroups(this.cboAgEditAgNo13);
                GetAccessGroups(this.cboAgEditAgNo14);
                GetAccessGroups(this.cboAgEditAgNo15);
                GetAccessGroups(this.cboAgEditAgNo16);
            }

            //==============
            // Time Schedule
            //==============
            if (this.tabControl1.SelectedIndex == 36)
            {
                // The schedules must be bound before the time-block indexes, because the next call
                // reads the schedule box's SelectedValue as its schedule number.
                GetTimeSchedules(this.cboTimeSchedule);
                // Convert.ToInt32 turns a null SelectedValue, as from an empty schedule list, into
                // 0. That 0 is then sent as the schedule number.
                GetTimeSchedulesTimeBlockIndex(this.cboTimeBlockIndex, Convert.ToInt32(this.cboTimeSchedule.SelectedValue));
                // The day-from and day-to boxes are each filled by their own call to
                // GetDaysForTimeSchedule, so they are bound to separate tables.
                GetDaysFromTimeSchedule(this.cboTimeScheduleDayFrom);
                GetDaysFromTimeSchedule(this.cboTimeScheduleDayTo);
            }

            //==============
            // Com Server
            //==============
            if (this.tabControl1.SelectedIndex == 38)
            {
                // The four COM lists are filled independently. GetComBAUD also picks its sixth
                // entry.
                GetComServer(this.cboComServer);
                GetComBAUD(this.cboComBAUDRate);
                GetComTypeList(this.cboComType);
                GetComUTCZone(this.cboComUTCZone);
            }

            //===============================
            // Access Group Shcedule Manager
            //===============================
            if (this.tabControl1.SelectedIndex == 40)
            {
                // The panel box has to be bound before the reader list is requested, because the
                // reader query takes that box's SelectedValue as the panel number.
                GetAccessGroupsForAgSchedule(this.cboAccessGroup);
                GetPanelsList(this.cboAGSchedulePanel);
                GetReadersList(this.cboAGScheduleReader, Convert.ToInt32(this.cboAGSchedulePanel.SelectedValue));
                GetTimeSchedulesForAgSchedule(this.cboAGSchedule);
            }

            //===============================
            // Holiday Calendar
            //===============================                    
            if (this.tabControl1.SelectedIndex == 42)
            {
                // The holiday calendars are bound first, and the selected calendar's value then
                // becomes the HolidayCalendarNo for the time-block list.
                GetHolidays(this.cboHolidaysTimeBlock);
                GetHolidaysTimeBlockIndex(this.cboHolidayTimeBlockIndex, Convert.ToInt32(this.cboHolidaysTimeBlock.SelectedValue));
            }

            //==============
            // Panel
            //==============
            if (this.tabControl1.SelectedIndex == 43)
            {
                // The panel tab reuses the COM server and COM port lists used by the lock tab.
                GetComServer(this.cboPanelComServer);
                GetComPort(this.cboPanelComPort);
            }

            //==============
            // Reader Config
            //==============
            if (this.tabControl1.SelectedIndex == 44)
            {
                // Available readers are requested with the panel number 0 before the panel box is
                // filled, so this list does not follow the panel selection.
                GetReadersList(this.cboRdrConfigAvailableReaders, 0);
                GetPanelsList(this.cboRdrConfigPanel);
                // Six schedule boxes are each filled by a separate GetTimeSchedule call.
                GetTimeSchedule(this.cboRdrConfigCardOnlyTimeSched);
                GetTimeSchedule(this.cboRdrConfigFreeAccessTimeSched);
                GetTimeSchedule(this.cboRdrConfigDegradeModeTimeSched);
                GetTimeSchedule(this.cboRdrConfigCommonCodeSched);
                GetTimeSchedule(this.cboRdrConfigCardPinSched);
                GetTimeSchedule(this.cboRdrConfigOTLEnableSchedule);
                GetReaderType(this.cboRdrConfigReaderType);
                GetLockControlType(this.cboRdrConfigLockControl);
                GetTimeAttendanceType(this.cboRdrConfigTimeAttendanceType);
                GetTwoManReaderType(this.cboRdrConfigTwoPersonRrdType);
                GetStdAPBType(this.cboRdrConfigStdAPBType);
                // The exit and entry APB-area boxes are both bound from GetAPBAreasLookup, one
                // call each.
                GetAPBAreasLookup(this.cboRdrConfigAPBExitFromArea);
                GetAPBAreasLookup(this.cboRdrConfigAPBEntryToArea);
                GetOTLControlType(this.cboRdrConfigOTLControlType);
            }

            //==============
            // Lockdown Area
            //==============
            if (this.tabControl1.SelectedIndex == 45)
            {
                GetPanelsList(this.cboLockdownAreaPanel);
                // The lockdown readers follow whichever panel is selected right after the panel
                // box is bound. An empty panel list sends 0.
                GetReadersList(this.cboLockdownAreaReader, Convert.ToInt32(this.cboLockdownAreaPanel.SelectedValue));
            }

            //========
            // Count
            //========
            if (this.tabControl1.SelectedIndex == 46)
            {
                // Unlike most tabs, this one checks Count before selecting the first item, because
                // setting SelectedIndex to 0 on an empty combo box throws. Here an empty
                // lockdown-area list leaves the box with no selection.
                GetLockdownAreas(this.cboLockdownAreaTLM);
                if (this.cboLockdownAreaTLM.Items.Count > 0)
                {
                    this.cboLockdownAreaTLM.SelectedIndex = 0;
                }

                // The same guard applies to the threat-level categories, whose box shows and
                // returns the CatNumber column.
                GetThreatLevelCategories(this.cboCategoryNoTLM);
                if (this.cboCategoryNoTLM.Items.Count > 0)
                {
                    this.cboCategoryNoTLM.SelectedIndex = 0;
                }
            }

            //==========
            // Input Operation
            //==========
            if (this.tabControl1.SelectedIndex == 47)
            {
                GetPanelsList(this.cboInputOprPanel);
            }

            //==========
            // Relay Operation
            //==========
            if (this.tabControl1.SelectedIndex == 48)
            {
                GetPanelsList(this.cboRelayOprPanel);
            }

            //=====================
            // Telratix Panel Config
            //=====================
            if (this.tabControl1.SelectedIndex == 49)
            {
                // The panel-type and workstation lists for the Telratix panel tab are filled
                // independently.
                GetTelratixPanelType(this.cboTelratixPanelType);
                GetTelratixWorkstation(this.cboTelratixWorkstation);
            }

            //=====================
            // Link Links for Ara
            //=====================
            if (tabControl1.SelectedIndex == 50)
            {
                // The four link boxes, on vacant, on occupied, increase and decrease, each get
                // their own activity-link list.
                GetActivityLinksForAPBArea(this.cboLinkOnVacant);
                GetActivityLinksForAPBArea(this.cboLinkOnOccupied);
                GetActivityLinksForAPBArea(this.cboLinkProgramIncrease);
                GetActivityLinksForAPBArea(this.cboLinkProgramDecrease);
            }

            //=====================
            // Operator Instructions
            //=====================
            if (this.tabControl1.SelectedIndex == 52)
            {
                GetOperatorInstructions(this.cboAvailableInstructions);
            }

            //=================================
            // Operator Instruction Link Events
            //=================================
            if (tabControl1.SelectedIndex == 53)
            {
                // The device-type box is reset to its first entry before the queries, and its
                // position rather than a bound value is passed as the device type to both queries
                // below. With the reset, that number is 0.
                this.cboInstructionLinkDeviceType.SelectedIndex = 0;
                GetPanelsList(this.cboInstructionLinkPanel);
                // The device list depends on the panel bound just above and on the device-type
                // position, so both must be set before this call.
                GetDevicesByDeviceType(this.cboInstructionLinkDevices, Convert.ToInt32(this.cboInstructionLinkPanel.SelectedValue), this.cboInstructionLinkDeviceType.SelectedIndex);
                GetEventsForInstructionLinks(this.cboInstructionLinkEvents, this.cboInstructionLinkDeviceType.SelectedIndex);
                // The instruction box here is bound from the same query as the
                // available-instructions box on tab 52.
                GetOperatorInstructions(this.cboInstructionLinkInstruction);
            }

            //=================================
            //  Available Operator responses
            //=================================
            if (this.tabControl1.SelectedIndex == 54)
            {
                // Operator responses are shown by "Response Text", and the value is the lower-case
                // caobjectid column.
                GetOperatorResponses(this.cboAvailableOperatorResponse);
            }

            //=================================
            //  Telratix Area Config
            //=================================
            if (this.tabControl1.SelectedIndex == 55)
            {
                // The Telratix area tab fills its panel, area-type and manual-privilege lists, in
                // that order.
                GetTelratixPanel(this.cboTelratixAreaPanel);
                GetTelratixAreaType(this.cboTelratixAreaType);
                GetManualPrivilege(this.cboAreaManualPriv);
            }

            //=================================
            //  Telratix Zone Config
            //=================================
            if (this.tabControl1.SelectedIndex == 56)
            {
                GetTelratixPanel(this.cboTelratixZonePanel);
            }

            //==================================
            //  Telratix Relay Config
            //==================================
            if (this.tabControl1.SelectedIndex == 57)
            {
                GetTelratixPanel(this.cboTelratixRelayPanel);
            }

            //==================================
            //  Change Device Schedule
            //==================================            
            if (this.tabControl1.SelectedIndex == 58)
            {
                GetScheduleChanges(this.cboPrevScheduleChanges);
                // As on tab 53, the device-type position, reset here to 0, is what selects the
                // devices fetched for the chosen panel.
                this.cboSchedChangeDeviceType.SelectedIndex = 0;
                GetPanelsList(this.cboSchedChangesPanel);
                GetDevicesByDeviceType(this.cboSchedChangeDevices, Convert.ToInt32(this.cboSchedChangesPanel.SelectedValue), this.cboSchedChangeDeviceType.SelectedIndex);
                // The schedule box is filled last because none of the earlier queries depend on
                // it.
                GetTimeSchedules(this.cboSchedChangeSchedules);
            }

            //==================================
            //  Facility Config Setup
            //==================================            
            if (this.tabControl1.SelectedIndex == 59)
            {
                // The facility-map setup tab fills its map, panel and map-device-type lists
                // independently.
                GetFacilityMaps(this.cboConfigFacilityMap);
                GetPanelsList(this.cboFacilityMapPanel);
                GetMapDeviceType(this.cboFacilityMapDeviceType);
            }

            //==================================
            //  Shunt Group Edit Setup
            //==================================
            if (this.tabControl1.SelectedIndex == 60)
            {
                // The previous shunt groups are bound inline with the same columns as tab 19. The
                // input list that follows is filled into a checked list box instead of a combo
                // box.
                DataTable dtt = this.caAccess.GetShuntGroups();
                this.cboPrevShuntGroups.DataSource = dtt;
                this.cboPrevShuntGroups.DisplayMember = "ShuntName";
                this.cboPrevShuntGroups.ValueMember = "ShuntId";


                GetInputList(this.chkListBoxShuntGroupInputs);
            }

            //==================================
            //  Elevator Facility Configure
            //==================================
            if (this.tabControl1.SelectedIndex == 61)
            {
                GetElevatorFacilities(this.cboPrevElevatorFacilities);
            }

            //==================================
            //  Elevator Server Configure
            //==================================
            if (this.tabControl1.SelectedIndex == 62)
            {
                // The elevator server tab fills four lists, and its facility box is bound from the
                // same facility query as tab 61.
                GetElevatorServers(cboPrevElevatorServers);
                GetElevatorFacilities(cboElevServerFacilities);
                GetElevatorType(cboElevatorType);
                GetWorkstations(cboEvelServerWorkstations);
            }

            //==============================
            //  Elevator Floor Configure
            //==============================
            if (this.tabControl1.SelectedIndex == 63)
            {
                // Floors and facilities are fetched separately, so the facility box does not
                // filter the floor list here.
                GetElevatorFloors(this.cboPrevElevatorFloors);
                GetElevatorFacilities(this.cboElevatorFloorFacilities);
            }

            //==============================
            //  Facility Code 
            //==============================
            if (this.tabControl1.SelectedIndex == 64)
            {
                GetPanelsList(this.cboFacilityCodePanels);
            }

            //==============================
            //  DVR Configure
            //==============================
            if (this.tabControl1.SelectedIndex == 65)
            {
                // The DVR server tab fills its server-type list, reuses the COM UTC-zone list for
                // the server time zone, and binds txtDVRServerName to the DVR server list by
                // ServerName and DvrID.
                GetDVRServerType(this.cboDVRServerType);
                GetComUTCZone(this.cboDVRServerTimeZone);
                GetDVRServer(this.txtDVRServerName);
            }

            //==============================
            //  DVR Camera    
            //==============================
            if (this.tabControl1.SelectedIndex == 66)
            {
                // The camera tab's server box is bound from the same DVR server table, alongside
                // the time schedules and priorities.
                GetDVRServer(this.cboDVRServerID);
                GetTimeSchedules(this.cboCameraTimeSched);
                GetPriority(this.cboCameraPriority);
            }

            //==============================
            //  Gateway
            //==============================
            if (this.tabControl1.SelectedIndex == 67)
            {
                // The gateway workstation box is filled from the COM server list, not from
                // GetWorkstations.
                GetComUTCZone(this.cboGatewayZone);
                GetComServer(this.cboGatewayWorkstation);
            }

            //==============================
            //  Lock
            //==============================
            if (this.tabControl1.SelectedIndex == 68)
            {
                // The lock tab fills the same COM server and port lists as the panel tab.
                GetComServer(this.cboLockComServer);
                GetComPort(this.cboLockComport);
            }

            //==============================
            //  Link
            //==============================
            if (this.tabControl1.SelectedIndex == 69)
            {
                // The link tab fills five input boxes and fifteen relay boxes, five each for on,
                // off and track. Each box is bound by its own call.
                GetAvailableLinkList(this.cboAvailableLink);
                GetPanelsList(this.cboLinkPanelNo);
                GetManualPrivilege(this.cboLinkManualCtrlPriv);
                GetTimeSchedule(this.cboLinkEnabledSchedule);
                GetLinkList(this.cboLinkRemoteProg);
                GetInputList(this.cboLinkInput1);
                GetInputList(this.cboLinkInput2);
                GetInputList(this.cboLinkInput3);
                GetInputList(this.cboLinkInput4);
                GetInputList(this.cboLinkInput5);
                GetTimeSchedule(this.cboLinkTrackSchedule);
                GetRelayList(this.cboLinkOutputOn1);
                GetRelayList(this.cboLinkOutputOn2);
                GetRelayList(this.cboLinkOutputOn3);
                GetRelayList(this.cboLinkOutputOn4);
                GetRelayList(this.cboLinkOutputOn5);
                GetRelayList(this.cboLinkOutputOff1);
                GetRelayList(this.cboLinkOutputOff2);
                GetRelayList(this.cboLinkOutputOff3);
                GetRelayList(this.cboLinkOutputOff4);
                GetRelayList(this.cboLinkOutputOff5);
                GetRelayList(this.cboLinkOutputTrack1);
                GetRelayList(this.cboLinkOutputTrack2);
                GetRelayList(this.cboLinkOutputTrack3);
                GetRelayList(this.cboLinkOutputTrack4);
                GetRelayList(this.cboLinkOutputTrack5);
            }

            //==============================
            //  Activity Links - Programmable
            //==============================
            if (this.tabControl1.SelectedIndex == 70)
            {
                // Two separate panel boxes are filled on this tab. The reader list is requested
                // with panel number 0, so it does not follow either panel box.
                GetPanelsList(this.cboALPPanelNo);
                GetManualPrivilege(this.cboALPManualPrivilege);
                GetTimeSchedule(this.cboALPCtrlBySchedule);
                GetActivityLinkEvents(this.cboALPEventName);
                GetActivityLinkUnDo(this.cboALPUndoALP);
                GetPanelsList(this.cboALPGlobalPanel);
                GetRelayList(this.cboALPRelay);
                GetReadersList(this.cboALPReader, 0);
                GetInputList(this.cboALPInput);
                GetALPEnforcedReader(this.cboALPEnforcedRdr);
                GetRelayControl(this.cboALPRelayCtrl);
                GetReaderControl(this.cboALPReaderCtrl);
                GetInputControl(this.cboALPInputCtrl);
                GetCategoryCounter(this.cboALPPersonnel);
                GetCategoryControl(this.cboALPPersonnelCtrl);
            }

            //==============================
            //  Operator Privilege
            //==============================
            if (this.tabControl1.SelectedIndex == 71)
            {
                // Roles go to a combo box, and manual privileges go to a checked list.
                GetOperatorRole(this.cboOperatorPrivRole);
                GetManualPrivilegeCheckList(this.chkListOpertorManualPriv);
            }
        }

        /// <summary>
        /// The API table must have columns literally named DisplayMember and ValueMember.
        /// DataSource is assigned first, so both names are resolved against this table.
        /// </summary>
        private void GetALPEnforcedReader(ComboBox cboBox)
        {
            DataTable dt = caAccess.GetALPEnforcedReader();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetOperatorRole(ComboBox cboBox)
        {
            // The role list is requested through GetOperatorRolse and bound by the DisplayMember
            // and ValueMember columns.
            DataTable dt = caAccess.GetOperatorRolse();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetCategoryControl(ComboBox cboBox)
        {
            // Binds the category-control choices by their DisplayMember and ValueMember columns.
            DataTable dt = caAccess.GetCatControlList();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetCategoryCounter(ComboBox cboBox)
        {
            // Both arguments are passed as 0. The result is bound by Description for display and
            // CatNo for the value.
            DataTable dt = caAccess.GetCategoryCounter(0, 0);
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "Description";
            cboBox.ValueMember = "CatNo";
        }

        private void GetInputControl(ComboBox cboBox)
        {
            // Binds the input-control choices the same way as the relay and reader control lists.
            DataTable dt = caAccess.GetInputControlList();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetReaderControl(ComboBox cboBox)
        {
            // The reader-control list comes from GetRederControlList, and the returned table must
            // carry DisplayMember and ValueMember columns.
            DataTable dt = caAccess.GetRederControlList();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetRelayControl(ComboBox cboBox)
        {
            // Binds the relay-control choices by DisplayMember and ValueMember.
            DataTable dt = caAccess.GetRelayControlList();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetActivityLinkEvents(ComboBox cboBox)
        {
            // The display column here is Description, while the value column is still named
            // ValueMember, so the event table needs both.
            DataTable dt = caAccess.GetActivityLinkEvents();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "Description";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetAvailableLinkList(ComboBox cboBox)
        {
            // The link list is shown by "Device Name" and returns "Panel Prog" as its value. Both
            // column names contain spaces.
            DataTable dt = caAccess.GetAvailableLinkList();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "Device Name";
            cboBox.ValueMember = "Panel Prog";
        }

        private void GetRelayList(ComboBox cboBox)
        {
            // A fresh relay table is fetched on each call, so the fifteen relay boxes on the link
            // tab each get their own table.
            DataTable dt = caAccess.GetRelayList();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetLinkList(ComboBox cboBox)
        {
            // Binds the remote-program link choices by DisplayMember and ValueMember.
            DataTable dt = caAccess.GetLinkList();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetPriority(ComboBox cboBox)
        {
            // Fills the camera priority box from GetPriority.
            DataTable dt = caAccess.GetPriority();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetAPBAreasLookup(ComboBox cboBox)
        {
            // Fills the APB area lookup used by the reader-config exit and entry boxes.
            DataTable dt = caAccess.GetAPBAreasLookup();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetDVRServer(ComboBox cboBox)
        {
            // DVR servers are shown by ServerName, and DvrID is the value.
            DataTable dt = caAccess.GetDVRServer();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "ServerName";
            cboBox.ValueMember = "DvrID";
        }

        private void GetScheduleChanges(ComboBox cboBox)
        {
            // Schedule changes are shown by "Description Text" and return caObjectID, the same
            // columns as the inline binding on tab 20.
            DataTable dt = caAccess.GetScheduleChanges();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "Description Text";
            cboBox.ValueMember = "caObjectID";
        }

        private void GetMapDeviceType(ComboBox cboBox)
        {
            // Fills the facility-map device types.
            DataTable dt = caAccess.GetMapDeviceType();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetOperatorResponses(ComboBox cboBox)
        {
            // Binds by "Response Text" and caobjectid. The value column is all lower case, unlike
            // the caObjectID used by the schedule changes.
            DataTable dt = caAccess.GetOperatorResponses();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "Response Text";
            cboBox.ValueMember = "caobjectid";
        }

        private void GetEventsForInstructionLinks(ComboBox cboBox, int DeviceType)
        {
            // DeviceType is passed to the API unchanged. Callers on tab 53 supply the position of
            // the selected item in the device-type box.
            DataTable dt = caAccess.GetEventsForInstructionLinks(DeviceType);
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetDevicesByDeviceType(ComboBox cboBox, int PnlNo, int DeviceType)
        {
            // Both numbers go to the API as given. The panel number comes from a SelectedValue,
            // which is 0 when the panel list is empty, and the device type comes from a combo box
            // position.
            DataTable dt = caAccess.GetDevicesByDeviceType(PnlNo, DeviceType);
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetFieldsByDeviceType(ComboBox cboBox, int DeviceType)
        {
            // Asks the API for the fields of the given device type and binds them by DisplayMember
            // and ValueMember.
            DataTable dt = caAccess.GetFieldsByDeviceType(DeviceType);
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetOperatorInstructions(ComboBox cboBox)
        {
            // The same instruction list is used on tab 52 and in the instruction-link tab.
            DataTable dt = caAccess.GetOperatorInstructions();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetTelratixWorkstation(ComboBox cboBox)
        {
            // Fills the workstation choices for the Telratix panel configuration.
            DataTable dt = caAccess.GetTelratixWorkstation();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetTelratixPanelType(ComboBox cboBox)
        {
            // Fills the Telratix panel types.
            DataTable dt = caAccess.GetTelratixPanelType();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetHolidaysTimeBlockIndex(ComboBox cboBox, int HolidayCalendarNo)
        {
            // The calendar number selects which time-block indexes are returned. Tab 42 derives it
            // from the holiday box's SelectedValue.
            DataTable dt = caAccess.GetHolidayTimeBlockIndex(HolidayCalendarNo);
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetHolidays(ComboBox cboBox)
        {
            // Fills the holiday calendar list whose selected value drives
            // GetHolidaysTimeBlockIndex.
            DataTable dt = caAccess.GetHolidays();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetTimeSchedulesTimeBlockIndex(ComboBox cboBox, int ScheduleNo)
        {
            // The schedule number selects the time-block indexes. On tab 36 it comes from the
            // schedule box bound just before this call.
            DataTable dt = caAccess.GetTimeBlockIndexByTimeSchedule(ScheduleNo);
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetTimeSchedules(ComboBox cboBox)
        {
            // Used for the time-schedule tab, the schedule changes, and the camera schedule box.
            DataTable dt = caAccess.GetTimeSchedules();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetTimeSchedulesForAgSchedule(ComboBox cboBox)
        {
            // A separate schedule query is used by the access-group schedule tab.
            DataTable dt = caAccess.GetTimeSchedulesForAgSchedule();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetDaysFromTimeSchedule(ComboBox cboBox)
        {
            // Fills one day box. Tab 36 calls this once for the from-day box and once for the
            // to-day box.
            DataTable dt = caAccess.GetDaysForTimeSchedule();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetComUTCZone(ComboBox cboBox)
        {
            // Shared by the COM server, DVR server and gateway tabs for their time-zone boxes.
            DataTable dt = caAccess.GetComUTCZone();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetComTypeList(ComboBox cboBox)
        {
            // Fills the COM type choices.
            DataTable dt = caAccess.GetComTypeList();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetComBAUD(ComboBox cboBox)
        {
            // Binds the baud rates, then selects the sixth entry.
            DataTable dt = caAccess.GetComBAUD();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
            // Index 5 is the sixth row, so the API table must have at least six rows, or this
            // assignment throws ArgumentOutOfRangeException inside the tab handler.
            cboBox.SelectedIndex = 5;
        }

        private void GetComServer(ComboBox cboBox)
        {
            // Shared by the COM server, panel, gateway and lock tabs.
            DataTable dt = caAccess.GetComServer();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetComPort(ComboBox cboBox)
        {
            // Fills the COM port list for the panel and lock tabs.
            DataTable dt = caAccess.GetComPort();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetOrgCategory(ComboBox cboBox)
        {
            // Fills the organisation categories for the personnel item update tab.
            DataTable dt = caAccess.GetOrgCategory();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }

        private void GetThreatLevelCategories(ComboBox cboBox)
        {
            // CatNumber is used for both display and value, so the box shows the same number that
            // SelectedValue returns.
            DataTable dt = caAccess.GetThreatLevelCategories();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "CatNumber";
            cboBox.ValueMember = "CatNumber";
        }

        private void GetPersOrg(ComboBox cboBox)
        {
            // Fills the personnel organisation list for the personnel item update tab.
            DataTable dt = caAccess.GetPersOrg();
            cboBox.DataSource = dt;
            cboBox.DisplayMember = "DisplayMember";
            cboBox.ValueMember = "ValueMember";
        }
    }
}
