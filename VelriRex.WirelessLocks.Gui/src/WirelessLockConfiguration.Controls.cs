using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;

namespace VelriRex.WirelessLocks.Gui
{
    /// <summary>
    /// The controls of the configuration window: the gateways tabs (assigned, available,
    /// expanders) above the locks tabs (assigned, available), each with its tool strip and status
    /// strip, and the socket log below.
    /// </summary>
    public partial class WirelessLockConfiguration
    {
        private SplitContainer splitContainer1;
        private ListBox listBoxStatus;
        private Timer tmrAppTimeout;
        private TabControl tabGateways, tabLocksConfig;
        private TabPage tpAssignedGateways, tpAvailableGateways, tpAssignedExpanders, tpAssignedLocks, tpAvailableLocks;
        private DataGridView gvAssignedGateways, gvAvailableGateways, gvAssignedExpanders, gvAssignedLocks, gvAvailableLocks;
        private ToolStrip toolStripGateways, toolStripLocks, toolStripDiscoverExpanderSettings, toolStripDiscoverGateways, toolStripDiscoverLocks;
        private StatusStrip statusStripAssignedGateways, statusStripAvailableGateways, statusStripAddRept, statusStripAssignedLocks, statusStripAvailableLocks;
        private ToolStripButton toolStripButtonRestartServer, toolStripButtonDiscoverGateways, toolStripButtonGatewaysAdd, toolStripButtonGatewaysRefresh,
            toolStripButtonGatewayLocksRefresh, toolStripButtonGatewaysUpdateStatus, toolStripButtonGatewaysReplace, toolStripButtonGatewaysRemove,
            toolStripButtonGatewaysReset, toolStripButtonGatewaysConfigNetwork, toolStripButtonExpanders, toolStripButtonDiscoverExpanders, toolStripButtonClose,
            toolStripButtonDiscoverLocks, toolStripButtonAddLock, toolStripButtonLocksRefresh, toolStripButtonSingleLockRefresh, toolStripButtonLocksRemove,
            toolStripButtonReplaceLock, toolStripButtonResetLock, btnSearchGateways, btnAddGateway, btnCloseDiscoverGateways, btnSearchLocks, btnAddLock,
            btnCloseDiscoverLocks, btnSearchExpanders, btnRefreshExpander, btnCloseDiscoverExpanders;
        private ToolStripDropDownButton dropDownButtonDownloadGateway, dropDownButtonDownloadLocks, dropDownButtonDevice, dropDownButtonLocate;
        private ToolStripMenuItem menuSendFirmwareToGateway, menuSendConfigTableToGateway, menuExportGatewayList, menuSetClockOnAllGateways,
            menuSendFirmwareToAllExpanders, runTestModeToolStripMenuItem, gatewayToolStripMenuItem, expander1ToolStripMenuItem, expander2ToolStripMenuItem,
            expander3ToolStripMenuItem, expander4ToolStripMenuItem, expander5ToolStripMenuItem, expander6ToolStripMenuItem, expander7ToolStripMenuItem,
            menuSendDataToLock, menuSendFirmwareToLock, menuSendFirmwareAndDataToLock, menuSendSpecificFirmwareFile, menuSendFirmwareAndDataToAllLocks,
            menuSetClockOnAllLocks, toolStripMenuItem2, menuAddRemoteReleaseDevices, menuRemoveAllRemoteReleaseDevices, menuLocateLock, menuLocateAllLocks,
            EditExpanderToolStripMenuItem, saveToFileToolStripMenuItem;
        private ToolStripLabel toolStripLabelComGroups, lblIP, lblWorkstation, lblcomport, toolStripLabel2, toolStripLabelExpGateway, lblLocateTime;
        private ToolStripComboBox toolStripCboComServer, cboLocalIP, cboWorkstations, cboComports, cboNoOfLocksToDiscover, toolStripCboGateway, cboLocateTime;
        private ToolStripStatusLabel lblStatusTotalAssignedGateways, lblStatusTotalAssignedGatewaysCount, toolStripStatusLabel12, lblStatusAssignedGateways,
            lblProgressStatusAssignedGateway, toolStripStatusLabel1, lblStatusGatewaysFound, lblProgressStatus, lblDiscoverStatus, toolStripStatusLabel9, toolStripStatusLlblExpCount,
            tsLableReptStatus, toolStripStatusLabel3, toolStripStatusLabel7, lblStatusAssignedLocks, toolStripStatusLabel8;
        private ToolStripProgressBar toolStripProgressBarAssignedGateways, toolStripProgressDiscoverGateways, tsProgressBarReptStaus, toolStripProgressAssignedLocks;
        private CheckBox chkPingAll;
        private Label lblGateway, lblPanelName, lblPanel, lblLockID, lblLockAddress, lblExpAddress;
        private TextBox txtPanelName, txtLockId;
        private ComboBox cboExpAddress;
        private Button btnAdd;

        private static T[] Make<T>(int count) where T : new()
        {
            return Enumerable.Range(0, count).Select(i => new T()).ToArray();
        }

        private static DataGridView Grid()
        {
            return new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
        }

        private static TabPage Page(ToolStrip tools, Control body, StatusStrip status)
        {
            TabPage page = new TabPage();
            page.Controls.Add(body);
            page.Controls.Add(tools);
            page.Controls.Add(status);
            return page;
        }

        private void InitializeComponent()
        {
            var b = Make<ToolStripButton>(29);
            toolStripButtonRestartServer = b[0]; toolStripButtonDiscoverGateways = b[1]; toolStripButtonGatewaysAdd = b[2]; toolStripButtonGatewaysRefresh = b[3];
            toolStripButtonGatewayLocksRefresh = b[4]; toolStripButtonGatewaysUpdateStatus = b[5]; toolStripButtonGatewaysReplace = b[6]; toolStripButtonGatewaysRemove = b[7];
            toolStripButtonGatewaysReset = b[8]; toolStripButtonGatewaysConfigNetwork = b[9]; toolStripButtonExpanders = b[10]; toolStripButtonDiscoverExpanders = b[11];
            toolStripButtonClose = b[12]; toolStripButtonDiscoverLocks = b[13]; toolStripButtonAddLock = b[14]; toolStripButtonLocksRefresh = b[15];
            toolStripButtonSingleLockRefresh = b[16]; toolStripButtonLocksRemove = b[17]; toolStripButtonReplaceLock = b[18]; toolStripButtonResetLock = b[19];
            btnSearchGateways = b[20]; btnAddGateway = b[21]; btnCloseDiscoverGateways = b[22]; btnSearchLocks = b[23]; btnAddLock = b[24];
            btnCloseDiscoverLocks = b[25]; btnSearchExpanders = b[26]; btnRefreshExpander = b[27]; btnCloseDiscoverExpanders = b[28];
            var d = Make<ToolStripDropDownButton>(4);
            dropDownButtonDownloadGateway = d[0]; dropDownButtonDownloadLocks = d[1]; dropDownButtonDevice = d[2]; dropDownButtonLocate = d[3];
            var m = Make<ToolStripMenuItem>(27);
            menuSendFirmwareToGateway = m[0]; menuSendConfigTableToGateway = m[1]; menuExportGatewayList = m[2]; menuSetClockOnAllGateways = m[3];
            menuSendFirmwareToAllExpanders = m[4]; runTestModeToolStripMenuItem = m[5]; gatewayToolStripMenuItem = m[6]; expander1ToolStripMenuItem = m[7];
            expander2ToolStripMenuItem = m[8]; expander3ToolStripMenuItem = m[9]; expander4ToolStripMenuItem = m[10]; expander5ToolStripMenuItem = m[11];
            expander6ToolStripMenuItem = m[12]; expander7ToolStripMenuItem = m[13]; menuSendDataToLock = m[14]; menuSendFirmwareToLock = m[15];
            menuSendFirmwareAndDataToLock = m[16]; menuSendSpecificFirmwareFile = m[17]; menuSendFirmwareAndDataToAllLocks = m[18]; menuSetClockOnAllLocks = m[19];
            toolStripMenuItem2 = m[20]; menuAddRemoteReleaseDevices = m[21]; menuRemoveAllRemoteReleaseDevices = m[22]; menuLocateLock = m[23];
            menuLocateAllLocks = m[24]; EditExpanderToolStripMenuItem = m[25]; saveToFileToolStripMenuItem = m[26];
            var l = Make<ToolStripLabel>(7);
            toolStripLabelComGroups = l[0]; lblIP = l[1]; lblWorkstation = l[2]; lblcomport = l[3]; toolStripLabel2 = l[4]; toolStripLabelExpGateway = l[5]; lblLocateTime = l[6];
            var c = Make<ToolStripComboBox>(7);
            toolStripCboComServer = c[0]; cboLocalIP = c[1]; cboWorkstations = c[2]; cboComports = c[3]; cboNoOfLocksToDiscover = c[4]; toolStripCboGateway = c[5]; cboLocateTime = c[6];
            var s = Make<ToolStripStatusLabel>(16);
            lblStatusTotalAssignedGateways = s[0]; lblStatusTotalAssignedGatewaysCount = s[1]; toolStripStatusLabel12 = s[2]; lblStatusAssignedGateways = s[3];
            toolStripStatusLabel1 = s[4]; lblStatusGatewaysFound = s[5]; lblProgressStatus = s[6]; lblDiscoverStatus = s[7]; toolStripStatusLabel9 = s[8];
            toolStripStatusLlblExpCount = s[9]; tsLableReptStatus = s[10]; toolStripStatusLabel3 = s[11]; toolStripStatusLabel7 = s[12]; lblStatusAssignedLocks = s[13];
            toolStripStatusLabel8 = s[14]; lblProgressStatusAssignedGateway = s[15];
            var p = Make<ToolStripProgressBar>(4);
            toolStripProgressBarAssignedGateways = p[0]; toolStripProgressDiscoverGateways = p[1]; tsProgressBarReptStaus = p[2]; toolStripProgressAssignedLocks = p[3];
            var lb = Make<Label>(6);
            lblGateway = lb[0]; lblPanelName = lb[1]; lblPanel = lb[2]; lblLockID = lb[3]; lblLockAddress = lb[4]; lblExpAddress = lb[5];
            chkPingAll = new CheckBox { AutoSize = true, BackColor = Color.Transparent };
            txtPanelName = new TextBox { Width = 200 };
            txtLockId = new TextBox { Width = 120, MaxLength = 8, CharacterCasing = CharacterCasing.Upper };
            cboExpAddress = new ComboBox { Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
            btnAdd = new Button { AutoSize = true };
            tmrAppTimeout = new Timer();
            listBoxStatus = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true, ContextMenuStrip = new ContextMenuStrip() };
            listBoxStatus.ContextMenuStrip.Items.Add(saveToFileToolStripMenuItem);
            saveToFileToolStripMenuItem.Text = "Save to file";
            foreach (ToolStripComboBox combo in c)
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            toolStripCboComServer.Width = cboLocalIP.Width = cboWorkstations.Width = 160;
            cboLocateTime.Items.AddRange(new object[] { 5, 10, 20, 30, 60 });
            cboLocateTime.SelectedIndex = 1;
            gatewayToolStripMenuItem.Tag = 0;
            var expanders = new[] { expander1ToolStripMenuItem, expander2ToolStripMenuItem, expander3ToolStripMenuItem, expander4ToolStripMenuItem, expander5ToolStripMenuItem, expander6ToolStripMenuItem, expander7ToolStripMenuItem };
            for (int i = 0; i < expanders.Length; i++)
                expanders[i].Tag = i + 1;

            toolStripGateways = new ToolStrip();
            toolStripGateways.Items.AddRange(new ToolStripItem[] { toolStripLabelComGroups, toolStripCboComServer, toolStripButtonRestartServer, new ToolStripSeparator(),
                toolStripButtonDiscoverGateways, toolStripButtonGatewaysAdd, toolStripButtonGatewaysRefresh, toolStripButtonGatewayLocksRefresh, toolStripButtonGatewaysUpdateStatus,
                toolStripButtonGatewaysReplace, toolStripButtonGatewaysRemove, toolStripButtonGatewaysReset, toolStripButtonGatewaysConfigNetwork, dropDownButtonDownloadGateway,
                toolStripButtonExpanders, toolStripButtonClose });
            dropDownButtonDownloadGateway.DropDownItems.AddRange(new ToolStripItem[] { menuSendFirmwareToGateway, menuSendConfigTableToGateway, menuExportGatewayList,
                menuSetClockOnAllGateways, menuSendFirmwareToAllExpanders, runTestModeToolStripMenuItem });
            runTestModeToolStripMenuItem.DropDownItems.Add(gatewayToolStripMenuItem);
            runTestModeToolStripMenuItem.DropDownItems.AddRange(expanders);
            toolStripDiscoverGateways = new ToolStrip();
            toolStripDiscoverGateways.Items.AddRange(new ToolStripItem[] { lblIP, cboLocalIP, new ToolStripControlHost(chkPingAll), btnSearchGateways, lblWorkstation,
                cboWorkstations, lblcomport, cboComports, btnAddGateway, btnCloseDiscoverGateways });
            toolStripDiscoverExpanderSettings = new ToolStrip();
            toolStripDiscoverExpanderSettings.Items.AddRange(new ToolStripItem[] { toolStripLabelExpGateway, toolStripCboGateway, toolStripButtonDiscoverExpanders,
                btnSearchExpanders, btnRefreshExpander, btnCloseDiscoverExpanders });
            toolStripLocks = new ToolStrip();
            toolStripLocks.Items.AddRange(new ToolStripItem[] { toolStripButtonDiscoverLocks, toolStripButtonAddLock, toolStripButtonLocksRefresh, toolStripButtonSingleLockRefresh,
                toolStripButtonLocksRemove, toolStripButtonReplaceLock, toolStripButtonResetLock, dropDownButtonDownloadLocks, dropDownButtonDevice, dropDownButtonLocate,
                lblLocateTime, cboLocateTime });
            dropDownButtonDownloadLocks.DropDownItems.AddRange(new ToolStripItem[] { menuSendDataToLock, menuSendFirmwareToLock, menuSendFirmwareAndDataToLock,
                menuSendSpecificFirmwareFile, menuSendFirmwareAndDataToAllLocks, menuSetClockOnAllLocks });
            dropDownButtonDevice.DropDownItems.Add(toolStripMenuItem2);
            toolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] { menuAddRemoteReleaseDevices, menuRemoveAllRemoteReleaseDevices });
            dropDownButtonLocate.DropDownItems.AddRange(new ToolStripItem[] { menuLocateLock, menuLocateAllLocks });
            toolStripDiscoverLocks = new ToolStrip();
            toolStripDiscoverLocks.Items.AddRange(new ToolStripItem[] { toolStripLabel2, cboNoOfLocksToDiscover, btnSearchLocks, btnAddLock, btnCloseDiscoverLocks });
            menuAddRemoteReleaseDevices.Text = "+";
            toolStripButtonDiscoverExpanders.Text = btnSearchExpanders.Text;

            statusStripAssignedGateways = new StatusStrip();
            statusStripAssignedGateways.Items.AddRange(new ToolStripItem[] { lblStatusTotalAssignedGateways, lblStatusTotalAssignedGatewaysCount, toolStripStatusLabel12,
                lblStatusAssignedGateways, lblProgressStatusAssignedGateway, toolStripProgressBarAssignedGateways, toolStripProgressDiscoverGateways });
            statusStripAvailableGateways = new StatusStrip();
            statusStripAvailableGateways.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, lblStatusGatewaysFound, lblProgressStatus, lblDiscoverStatus });
            statusStripAddRept = new StatusStrip();
            statusStripAddRept.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel9, toolStripStatusLlblExpCount, tsLableReptStatus, tsProgressBarReptStaus });
            statusStripAssignedLocks = new StatusStrip();
            statusStripAssignedLocks.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel3, toolStripStatusLabel7, lblStatusAssignedLocks, toolStripProgressAssignedLocks });
            statusStripAvailableLocks = new StatusStrip();
            statusStripAvailableLocks.Items.Add(toolStripStatusLabel8);

            gvAssignedGateways = Grid(); gvAvailableGateways = Grid(); gvAssignedExpanders = Grid(); gvAssignedLocks = Grid(); gvAvailableLocks = Grid();
            gvAssignedExpanders.ContextMenuStrip = new ContextMenuStrip();
            gvAssignedExpanders.ContextMenuStrip.Items.Add(EditExpanderToolStripMenuItem);
            EditExpanderToolStripMenuItem.Text = "Edit";
            FlowLayoutPanel manual = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
            foreach (Label label in lb)
                label.AutoSize = true;
            manual.Controls.AddRange(new Control[] { lblGateway, lblPanel, lblPanelName, txtPanelName, lblLockID, txtLockId, lblLockAddress, lblExpAddress, cboExpAddress, btnAdd });
            Panel availableLocks = new Panel { Dock = DockStyle.Fill };
            availableLocks.Controls.Add(gvAvailableLocks);
            availableLocks.Controls.Add(manual);

            tpAssignedGateways = Page(toolStripGateways, gvAssignedGateways, statusStripAssignedGateways);
            tpAvailableGateways = Page(toolStripDiscoverGateways, gvAvailableGateways, statusStripAvailableGateways);
            tpAssignedExpanders = Page(toolStripDiscoverExpanderSettings, gvAssignedExpanders, statusStripAddRept);
            tpAssignedLocks = Page(toolStripLocks, gvAssignedLocks, statusStripAssignedLocks);
            tpAvailableLocks = Page(toolStripDiscoverLocks, availableLocks, statusStripAvailableLocks);
            tabGateways = new TabControl { Dock = DockStyle.Fill };
            tabGateways.TabPages.AddRange(new[] { tpAssignedGateways, tpAvailableGateways, tpAssignedExpanders });
            tabLocksConfig = new TabControl { Dock = DockStyle.Fill };
            tabLocksConfig.TabPages.AddRange(new[] { tpAssignedLocks, tpAvailableLocks });
            SplitContainer gatewaysAndLocks = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            gatewaysAndLocks.Panel1.Controls.Add(tabGateways);
            gatewaysAndLocks.Panel2.Controls.Add(tabLocksConfig);
            splitContainer1 = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Panel2Collapsed = true };
            splitContainer1.Panel1.Controls.Add(gatewaysAndLocks);
            splitContainer1.Panel2.Controls.Add(listBoxStatus);

            ClientSize = new Size(1100, 720);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            Controls.Add(splitContainer1);
            Load += WirelessLockConfiguration_Load;
            FormClosing += WirelessLockConfiguration_FormClosing;
            FormClosed += WirelessLockConfiguration_FormClosed;
            KeyDown += WirelessLockConfiguration_KeyDown;

            toolStripCboComServer.SelectedIndexChanged += toolStripCboComServer_SelectedIndexChanged;
            toolStripButtonRestartServer.Click += toolStripButtonRestartServer_Click;
            toolStripButtonDiscoverGateways.Click += toolStripButtonDiscoverGateways_Click;
            toolStripButtonGatewaysAdd.Click += toolStripButtonGatewaysAdd_Click;
            toolStripButtonGatewaysRefresh.Click += toolStripButtonGatewaysRefresh_Click;
            toolStripButtonGatewayLocksRefresh.Click += toolStripButtonGatewayLocksRefresh_Click;
            toolStripButtonGatewaysUpdateStatus.Click += (o, e) => UpdateSelectedGatewayStatus(false);
            toolStripButtonGatewaysReplace.Click += toolStripButtonGatewaysReplace_Click;
            toolStripButtonGatewaysRemove.Click += (o, e) => RemoveSelectedGateway();
            toolStripButtonGatewaysReset.Click += (o, e) => ResetSelectedGateway();
            toolStripButtonGatewaysConfigNetwork.Click += toolStripButtonGatewaysConfigNetwork_Click;
            toolStripButtonExpanders.Click += (o, e) => { tabGateways.SelectedTab = tpAssignedExpanders; LoadRepeaters(_selectedgateway); };
            toolStripButtonDiscoverExpanders.Click += toolStripButtonDiscoverExpanders_Click;
            toolStripButtonClose.Click += (o, e) => Close();
            menuSendFirmwareToGateway.Click += (o, e) =>
            {
                byte[] data;
                if (_selectedgateway != null && OpenFirmwareFile(menuSendFirmwareToGateway.Text, "*", out data) != FirmwareType.None)
                    Task.Factory.StartNew(() => _selectedgateway.DownloadFirmware(data));
            };
            menuSendConfigTableToGateway.Click += (o, e) => { if (_selectedgateway != null) Task.Factory.StartNew(() => _selectedgateway.SendConfigToGateway()); };
            menuExportGatewayList.Click += menuExportGatewayList_Click;
            menuSetClockOnAllGateways.Click += (o, e) => Task.Factory.StartNew(() => { foreach (ThreadSafeGateway g in _assignedgateways.ToArray()) g.SetClockOnLocks(); });
            menuSendFirmwareToAllExpanders.Click += menuSendFirmwareToAllExpanders_Click;
            gatewayToolStripMenuItem.Click += gatewayToolStripMenuItem_Click;
            foreach (ToolStripMenuItem item in expanders)
                item.Click += gatewayToolStripMenuItem_Click;
            btnSearchGateways.Click += btnSearchGateways_Click;
            btnAddGateway.Click += btnAddGateway_Click;
            btnCloseDiscoverGateways.Click += btnCloseDiscoverGateways_Click;
            cboLocalIP.DropDown += cboLocalIP_DropDown;
            cboWorkstations.SelectedIndexChanged += cboWorkstations_SelectedIndexChanged;
            btnSearchExpanders.Click += btnSearchExpanders_Click;
            btnRefreshExpander.Click += btnRefreshExpander_Click;
            btnCloseDiscoverExpanders.Click += btnCloseDiscoverExpanders_Click;
            EditExpanderToolStripMenuItem.Click += EditExpanderToolStripMenuItem_Click;
            gvAssignedGateways.SelectionChanged += gvAssignedGateways_SelectionChanged;
            gvAssignedGateways.DoubleClick += gvAssignedGateways_DoubleClick;
            gvAssignedGateways.MouseDown += gvAssignedGateways_MouseDown;
            gvAssignedExpanders.SelectionChanged += gvAssignedExpanders_SelectionChanged;

            toolStripButtonDiscoverLocks.Click += toolStripButtonDiscoverLocks_Click;
            toolStripButtonAddLock.Click += toolStripButtonAddLock_Click;
            toolStripButtonLocksRefresh.Click += toolStripButtonLocksRefresh_Click;
            toolStripButtonSingleLockRefresh.Click += toolStripButtonSingleLockRefresh_Click;
            toolStripButtonLocksRemove.Click += (o, e) =>
            {
                ThreadSafeLock lck = GetSelectedLock();
                if (lck != null)
                    Task.Factory.StartNew(() => { bool hadError; lck.Gateway.RemoveLock(lck, out hadError, true); }).ContinueWith(t => RefreshGridAssignedGateway(lck.Gateway));
            };
            toolStripButtonReplaceLock.Click += toolStripButtonReplaceLock_Click;
            toolStripButtonResetLock.Click += toolStripButtonResetLock_Click;
            menuSendDataToLock.Click += menuSendDataToLock_Click;
            menuSendFirmwareToLock.Click += menuSendFirmwareToLock_Click;
            menuSendFirmwareAndDataToLock.Click += (o, e) => { _selectedlock = GetSelectedLock(); if (_selectedlock != null) DownloadFirmware(_selectedlock, false, true); };
            menuSendSpecificFirmwareFile.Click += (o, e) => { _selectedlock = GetSelectedLock(); if (_selectedlock != null) DownloadFirmware(_selectedlock, false, false, true); };
            menuSendFirmwareAndDataToAllLocks.Click += (o, e) => { _selectedlock = GetSelectedLock(); if (_selectedlock != null) DownloadFirmware(_selectedlock, true, true); };
            menuSetClockOnAllLocks.Click += menuSetClockOnAllLocks_Click;
            menuAddRemoteReleaseDevices.Click += menuAddRemoteReleaseDevices_Click;
            menuRemoveAllRemoteReleaseDevices.Click += menuRemoveAllRemoteReleaseDevices_Click;
            menuLocateLock.Click += (o, e) =>
            {
                ThreadSafeLock lck = GetSelectedLock();
                int seconds = Convert.ToInt32(cboLocateTime.SelectedItem);
                if (lck != null)
                    Task.Factory.StartNew(() => lck.DoLocateLock(seconds));
            };
            menuLocateAllLocks.Click += (o, e) => { if (_selectedgateway != null) Task.Factory.StartNew(() => _selectedgateway.DoLocateAllLocks()); };
            btnSearchLocks.Click += btnSearchLocks_Click;
            btnAddLock.Click += btnAddLock_Click_1;
            btnCloseDiscoverLocks.Click += btnCloseDiscoverLocks_Click;
            btnAdd.Click += btnAdd_Click;
            gvAssignedLocks.MouseDoubleClick += gvAssignedLocks_MouseDoubleClick;
            gvAssignedLocks.MouseDown += gvAssignedLocks_MouseDown;
            gvAvailableLocks.CellToolTipTextNeeded += gvAvailableLocks_CellToolTipTextNeeded;
            gvAvailableLocks.Click += gvAvailableLocks_Click;
            gvAvailableLocks.KeyDown += gvAvailableLocks_KeyDown;
            statusStripAssignedLocks.DoubleClick += statusStripAssignedLocks_DoubleClick;
            listBoxStatus.DoubleClick += listBoxStatus_DoubleClick;
            saveToFileToolStripMenuItem.Click += saveToFileToolStripMenuItem_Click;
        }
    }
}
