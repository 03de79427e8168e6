using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telratix.Common;
using Telratix.NetworkUtils;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Messaging;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;

namespace VelriRex.WirelessLocks.Gui
{
    /// <summary>
    /// The configuration window's state, its controls and the work that its buttons start.
    /// </summary>
    public partial class WirelessLockConfiguration : Form, ISubscriber
    {
        #region state

        private ILog Log;
        private GuiHelper guiHelper;
        private ThreadSafeGateway _selectedgateway, GatewayToReplace;
        private ThreadSafeLock _selectedlock, LockToReplace;
        private ThreadSafeGateways _assignedgateways, _discoveredgateways;
        private ThreadSafeLocks _discoveredlocks;
        private ThreadSafeRepeater selectedRepeater;
        private SubscriberObject _alertSubscriber;
        private readonly RestartManager restart = new RestartManager();
        private bool isBusy, isReplaceGateway, isReplaceLock, isLockDiscovering, _busyMessageShown, _canceledByUser;
        private bool _enableServerRestart, _isAssignedGatewayColumnsSet, _isRepeaterGridSet, _debugStausShown, _hh;
        private int devicesfound, selectedworkstation = 1, _idleTicks;
        /// <summary>Seconds without mouse or keyboard after which the window closes.</summary>
        private int _idleTimeout = 1800;
        private DateTime _lastActivityTime = DateTime.Now;
        private List<Task> tasklist;
        private NetInterfaceClass netinterface;
        private NetworkInterface[] networks;
        private GatewaySearch _deviceFinder;
        private readonly GlobalMouseHandler gmh = new GlobalMouseHandler();
        private readonly object _locker = new object();
        private ShowSocketEvents OnSocketEvents;

        #endregion

        public WirelessLockConfiguration()
        {
            Log = Logger.GetLogger<WirelessLockConfiguration>();
            InitializeComponent();
            guiHelper = new GuiHelper();
            ContextManager.Subscribe(this);
            SetupAlertObj();
            gmh.TheMoved += gmh_TheMoved;
            Application.AddMessageFilter(gmh);
            LoadLanguage();
            foreach (ToolStrip strip in new[] { toolStripGateways, toolStripDiscoverGateways, toolStripDiscoverExpanderSettings, toolStripLocks, toolStripDiscoverLocks })
                strip.PerformLayout();
            try
            {
                _enableServerRestart = ClientData.WorkstationSettings().UseWirelessLocks;
                QueryParamList p = new QueryParamList();
                p.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                DataSet servers = ClientData.GetMCom(p);
                if (MiscUtils.GotData(servers))
                {
                    foreach (DataRowView r in servers.Tables[0].DefaultView)
                        toolStripCboComServer.Items.Add(r);
                    toolStripCboComServer.ComboBox.DisplayMember = "Description Text";
                    toolStripCboComServer.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("WirelessLockConfiguration() Error: {0}", ex);
            }
            tabGateways.TabPages.Remove(tpAvailableGateways);
            tabLocksConfig.TabPages.Remove(tpAvailableLocks);
            DisableAllToolStripControls(DeviceType.All);
            EnableToolStripControlsOnTabType(TabType.AssignedGateways);
        }

        #region gateways

        private void toolStripCboComServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView r = toolStripCboComServer.SelectedItem as DataRowView;
            if (r != null)
                LoadConfiguredGateways(Convert.ToInt32(r.Row[0]));
            EnableToolStripControlsOnTabType(TabType.AssignedGateways);
        }

        private void toolStripButtonGatewaysRefresh_Click(object sender, EventArgs e)
        {
            toolStripCboComServer_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// The gateway of the selected row becomes the selected one; its locks and expanders fill
        /// their grids.
        /// </summary>
        private void gvAssignedGateways_SelectionChanged(object sender, EventArgs e)
        {
            if (gvAssignedGateways.SelectedRows.Count == 0 || _assignedgateways == null)
                return;
            SelectGateway(_assignedgateways, gvAssignedGateways.SelectedRows[0].Cells["MACAddress"].Value.ToString());
            gvAssignedLocks.DataSource = _selectedgateway.Locks;
            UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, _selectedgateway.Locks.Count.ToString());
            LoadRepeaters(_selectedgateway);
            EnableToolStripControlsOnTabType(TabType.AssignedGateways);
        }

        /// <summary>
        /// Reads the status and the locks of the selected gateway again.
        /// </summary>
        private void gvAssignedGateways_DoubleClick(object sender, EventArgs e)
        {
            UpdateSelectedGatewayStatus(true);
        }

        private void Gateways_OnGatewayStatus(ThreadSafeGateway gateway)
        {
            gateway.OnGatewayStatus -= Gateways_OnGatewayStatus;
            RefreshGridAssignedGateway(gateway);
            if (gateway == _selectedgateway)
                gvAssignedLocks.DataSource = gateway.Locks;
            UpdateStatusBar(statusStripAssignedGateways, lblStatusAssignedGateways, gateway.MACAddress + " : " + gateway.GatewayStatus);
            toolStripProgressBarAssignedGateways.Style = ProgressBarStyle.Blocks;
            EnableGatewayTab(true);
            EnableToolStripControlsOnTabType(TabType.AssignedGateways);
        }

        private void RefreshGridAssignedGateway(ThreadSafeGateway gateway)
        {
            gvAssignedGateways.InvokeIfRequired(g => g.Refresh());
            gvAssignedLocks.InvokeIfRequired(g => g.Refresh());
        }

        /// <summary>
        /// Selects the gateway of the grid's selected row; for a replacement the search tab opens.
        /// </summary>
        private void DoSelectGateway(bool forReplace)
        {
            gvAssignedGateways_SelectionChanged(null, null);
            if (!tabGateways.TabPages.Contains(tpAvailableGateways))
                tabGateways.TabPages.Add(tpAvailableGateways);
            tabGateways.SelectedTab = tpAvailableGateways;
            VisibleAvailableGatewayInnerControls(!forReplace);
            LoadWorkstations(!forReplace);
        }

        /// <summary>
        /// Searches the network of the chosen interface for gateways; each one found is checked and,
        /// when it answers, listed.
        /// </summary>
        private void StartDiscovery()
        {
            UpdateStatusBar(statusStripAvailableGateways, lblDiscoverStatus, LanguageLoader.GetText("String_Searching"));
            toolStripProgressDiscoverGateways.Style = ProgressBarStyle.Marquee;
            EnableGatewayTab(false);
            _assignedgateways = _assignedgateways ?? guiHelper.Gateways;
            _deviceFinder = new GatewaySearch();
            _deviceFinder.Found += (s, e) =>
            {
                if (_assignedgateways.Any(g => string.Equals(g.MACAddress, e.Device.HardwareAddress, StringComparison.OrdinalIgnoreCase))
                    || _discoveredgateways.Any(g => g.MACAddress == e.Device.HardwareAddress))
                    return;
                ThreadSafeGateway found = new ThreadSafeGateway(e.Device);
                lock (_locker)
                    tasklist.Add(Task.Factory.StartNew(() => found.CheckGatewayAvailability() == GatewayResponse.Success && found.RequestGatewayStatus() == GatewayResponse.Data)
                        .ContinueWith(t => this.InvokeIfRequired(f =>
                        {
                            devicesfound++;
                            _discoveredgateways.Add(found);
                            gvAvailableGateways.DataSource = _discoveredgateways;
                            MakeAvailableGatewaysView(gvAvailableGateways);
                            EnableToolStripControlsOnTabType(TabType.ReplaceGateways);
                        })));
            };
            _deviceFinder.Completed += (s, e) =>
            {
                Task[] pending;
                lock (_locker)
                    pending = tasklist.ToArray();
                Task.WaitAll(pending);
                this.InvokeIfRequired(f =>
                {
                    toolStripProgressDiscoverGateways.Style = ProgressBarStyle.Blocks;
                    isBusy = false;
                    ReleaseGatewayTab();
                });
            };
            _deviceFinder.Start(chkPingAll.Checked, LormerioUtil.ActiveInterfaceIPAddress);
        }

        private string AfterCheckGatewayAvailabilityCompleted()
        {
            EnableToolStripControlsOnTabType(TabType.ReplaceGateways);
            return string.Format("{0} {1}", devicesfound, LanguageLoader.GetText("WL_String_Gateway_Found"));
        }

        /// <summary>
        /// Adds the gateway of the available grid's selected row on the chosen com port, or with a
        /// replacement takes the place of the replaced one.
        /// </summary>
        private void btnAddGateway_Click(object sender, EventArgs e)
        {
            if (gvAvailableGateways.SelectedRows.Count == 0)
                return;
            string mac = gvAvailableGateways.SelectedRows[0].Cells["MACAddress"].Value.ToString();
            ThreadSafeGateway g = _discoveredgateways.FirstOrDefault(x => x.MACAddress == mac);
            if (g == null)
                return;
            if (isReplaceGateway)
            {
                SetSelectedGateway(g);
                ReplaceGateway();
                return;
            }
            if (cboComports.SelectedIndex < 0)
                return;
            GatewayPassword password = new GatewayPassword();
            if (password.ShowDialog(this) != DialogResult.OK)
                return;
            g.Password = Core.EncryptionHelper.EncryptDecryptData(password.txtPwd.Text, true);
            g.TimeZoneId = Convert.ToInt32(password.cboTimeZone.SelectedValue);
            g.Cluster = selectedworkstation;
            g.HostIPAddress = cboLocalIP.Text;
            int comPort = Convert.ToInt32(cboComports.SelectedItem);
            Task.Factory.StartNew(() => g.AddGatewayToSystem2(_assignedgateways.ToArray(), comPort, true, null, null)).ContinueWith(t => this.InvokeIfRequired(f =>
            {
                // A task that threw counts as a failed add.
                bool added = t.Exception == null && t.Result;
                if (added)
                {
                    _discoveredgateways.Remove(g);
                    LogAudit(string.Format("Added Gateway {0}", g.MACAddress));
                    toolStripCboComServer_SelectedIndexChanged(null, null);
                }
                UpdateStatusBar(statusStripAvailableGateways, lblDiscoverStatus, g.MACAddress + (added ? " +" : " !"));
            }));
        }

        /// <summary>
        /// The workstations (clusters) the operator may put the gateway on, this one chosen.
        /// </summary>
        private void GetAvailableWorkstations()
        {
            QueryParamList p = new QueryParamList();
            p.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            DataSet ds = ClientData.GetMCom(p);
            if (!MiscUtils.GotData(ds))
                return;
            cboWorkstations.ComboBox.DataSource = ds.Tables[0];
            cboWorkstations.ComboBox.DisplayMember = "Description Text";
            cboWorkstations.ComboBox.ValueMember = "No:";
            int active = GuiHelper.GetWorkstationNumber();
            DataRow row = ds.Tables[0].Rows.Cast<DataRow>().FirstOrDefault(r => Convert.ToInt32(r["No:"]) == active);
            cboWorkstations.SelectedIndex = row == null ? 0 : ds.Tables[0].Rows.IndexOf(row);
        }

        #endregion

        #region locks

        private void RequestLockStatus(ThreadSafeGateway gateway)
        {
            UpdateStatusBar(statusStripAssignedLocks, lblStatusAssignedLocks, LanguageLoader.GetText("String_Refreshing"));
            Task.Factory.StartNew(() => gateway.SendLockStatusUpdateRequest(true)).ContinueWith(t => RefreshGridAssignedGateway(gateway));
        }

        private void toolStripButtonLocksRefresh_Click(object sender, EventArgs e)
        {
            if (_selectedgateway != null)
                RequestLockStatus(_selectedgateway);
        }

        private void UpdateSingleLock(ThreadSafeLock lck)
        {
            if (lck == null)
                return;
            Task.Factory.StartNew(() => lck.Gateway.SendSingleLockStatusUpdateRequest(true, lck)).ContinueWith(t => this.InvokeIfRequired(f =>
            {
                toolStripProgressAssignedLocks.Style = ProgressBarStyle.Blocks;
                RefreshGridAssignedGateway(lck.Gateway);
                EnableGatewayTab(true);
                EnableToolStripControlsOnTabType(TabType.AssignedLocks);
            }));
        }

        private void DoResetLock(ThreadSafeLock lck)
        {
            Task.Factory.StartNew(() =>
            {
                bool hadError;
                lck.Gateway.RemoveLock(lck, out hadError, true);
                return hadError;
            }).ContinueWith(t => this.InvokeIfRequired(f =>
            {
                LogAudit(string.Format("Reset Lock {0} of Gateway {1}", lck.LockId, lck.Gateway.MACAddress));
                RefreshGridAssignedGateway(lck.Gateway);
            }));
        }

        /// <summary>
        /// Opens the tab of the locks that the selected gateway finds on the air.
        /// </summary>
        private void toolStripButtonDiscoverLocks_Click(object sender, EventArgs e)
        {
            if (!tabLocksConfig.TabPages.Contains(tpAvailableLocks))
                tabLocksConfig.TabPages.Add(tpAvailableLocks);
            tabLocksConfig.SelectedTab = tpAvailableLocks;
            FillLockCountCombo();
            _discoveredlocks = _discoveredlocks ?? new ThreadSafeLocks();
            tpAvailableLocks.Text = LanguageLoader.GetText("String_Find_Locks");
            btnAddLock.Text = LanguageLoader.GetText("WL_Add_Selected_Lock");
            isReplaceLock = false;
            ShowManualLockAddControls(false);
        }

        private void btnSearchLocks_Click(object sender, EventArgs e)
        {
            if (_selectedgateway == null)
                return;
            ThreadSafeGateway gateway = _selectedgateway;
            int count = cboNoOfLocksToDiscover.SelectedIndex + 1;
            _discoveredlocks.Clear();
            isLockDiscovering = true;
            toolStripProgressAssignedLocks.Style = ProgressBarStyle.Marquee;
            Task.Factory.StartNew(() =>
            {
                ThreadSafeLocks found = new ThreadSafeLocks();
                gateway.DiscoverLocks(count, found);
                return found;
            }).ContinueWith(t => this.InvokeIfRequired(f =>
            {
                isLockDiscovering = false;
                if (t.Exception == null)
                    foreach (ThreadSafeLock l in t.Result.Where(x => gateway.Locks.All(a => a.LockId != x.LockId)))
                        _discoveredlocks.Add(l);
                gvAvailableLocks.DataSource = _discoveredlocks;
                btnAddLock.Tag = _discoveredlocks.Count;
                toolStripProgressAssignedLocks.Style = ProgressBarStyle.Blocks;
                UpdateStatusBar(statusStripAvailableLocks, toolStripStatusLabel8, _discoveredlocks.Count.ToString());
                EnableToolStripControlsOnTabType(TabType.DiscoverLocks);
            }));
        }

        private void StopDiscovery()
        {
            if (_selectedgateway != null && _selectedgateway.discoverlocks != null)
                _selectedgateway.discoverlocks.CancelDiscovery = true;
        }

        private void DisplayTimeRamaining(int seconds)
        {
            UpdateStatusBar(statusStripAvailableLocks, toolStripStatusLabel8, seconds.ToString());
        }

        /// <summary>
        /// Adds every lock found to the selected gateway, each at the next free address.
        /// </summary>
        private void AddLocksToGateway(bool singleLock)
        {
            List<ThreadSafeLock> locks = singleLock ? new List<ThreadSafeLock> { GetSelectedAvailableLock() } : _discoveredlocks.ToList();
            foreach (ThreadSafeLock l in locks.Where(x => x != null))
                AddLock(l);
        }

        /// <summary>
        /// Adds the selected lock found, or with replace puts it in the place of the replaced lock.
        /// </summary>
        private void AddSelectedLock(bool replace)
        {
            ThreadSafeLock l = GetSelectedAvailableLock();
            if (l == null)
                return;
            if (replace && LockToReplace != null)
            {
                DataRow old = guiHelper.ReplaceLockRecord(LockToReplace.LockId, l);
                l.PanelNumber = LockToReplace.PanelNumber;
                l.LockName = LockToReplace.LockName;
                l.LockAddress = LockToReplace.LockAddress;
                _selectedgateway.Locks.Remove(LockToReplace);
                if (old != null)
                    AddLock(l);
                return;
            }
            AddLock(l);
        }

        private ThreadSafeLock GetSelectedAvailableLock()
        {
            if (gvAvailableLocks.SelectedRows.Count == 0)
                return null;
            string id = gvAvailableLocks.SelectedRows[0].Cells["LockId"].Value.ToString();
            return _discoveredlocks.FirstOrDefault(x => x.LockId == id);
        }

        private void AddLock(ThreadSafeLock l)
        {
            ThreadSafeGateway gateway = _selectedgateway;
            if (!guiHelper.CheckMaxLockCount(gateway))
                return;
            if (l.PanelNumber <= 0)
                l.PanelNumber = ClientData.GetNextPrimary("Panel", "PnlNo");
            if (l.LockAddress <= 0 || gateway.Locks.Any(x => x.LockAddress == l.LockAddress && x != l))
                l.LockAddress = Enumerable.Range(1, ProtocolHelper.MAX_GATEWAY_LOCKS).First(a => gateway.Locks.All(x => x.LockAddress != a));
            if (string.IsNullOrEmpty(l.LockName) || l.LockName == l.LockId)
                l.LockName = string.Format("Lock PnlNo[{0}] {1}", l.PanelNumber, l.LockId);
            l.LockAssigned = true;
            if (guiHelper.SetupNewLockRecord(l.LockId, l.PanelNumber, l.LockName, gateway, l) == null)
                return;
            Task.Factory.StartNew(() => l.AddLockToSystem()).ContinueWith(t => this.InvokeIfRequired(f =>
            {
                _discoveredlocks.Remove(l);
                LogAudit(string.Format("Added Lock {0} to Gateway {1} : {2}", l.LockId, gateway.MACAddress, t.Exception == null ? t.Result.ToString() : t.Exception.InnerException.Message));
                RefreshGridAssignedGateway(gateway);
            }));
        }

        /// <summary>
        /// Shows the fields of a lock entered by hand in place of the lock search.
        /// </summary>
        private void ShowManualLockAddControls(bool show)
        {
            foreach (Control c in new Control[] { lblGateway, lblPanelName, lblPanel, lblLockID, lblLockAddress, txtPanelName, txtLockId, btnAdd })
                c.Visible = show;
            gvAvailableLocks.Visible = !show;
        }

        private void GetPanelNumber()
        {
            lblPanel.Text = string.Format("{0} : {1}", LanguageLoader.GetText("String_Panel"), ClientData.GetNextPrimary("Panel", "PnlNo"));
        }

        private void SetEditValues()
        {
            lblGateway.Text = string.Format("{0} : {1}", LanguageLoader.GetText("WL_Gateway_Address"), _selectedgateway == null ? string.Empty : _selectedgateway.MACAddress);
            cboExpAddress.Items.Clear();
            cboExpAddress.Items.Add(0);
            if (_selectedgateway != null)
                foreach (ThreadSafeRepeater r in _selectedgateway.Repeaters)
                    cboExpAddress.Items.Add(r.rfAddress);
        }

        /// <summary>
        /// A lock entered by hand: its id and name, behind the chosen expander.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (_selectedgateway == null || txtLockId.Text.Length != 8)
                return;
            ThreadSafeLocks one = new ThreadSafeLocks();
            byte[] record = new byte[16];
            ProtocolHelper.HexStrToBytes(txtLockId.Text, 8).CopyTo(record, 1);
            record[6] = (byte)LockType.Lock;
            record[10] = Convert.ToByte(cboExpAddress.SelectedItem ?? 0);
            ThreadSafeLock l = new ThreadSafeLock(_selectedgateway, new DiscoveredNetworkLock(record, 0)) { LockName = txtPanelName.Text };
            AddLock(l);
        }

        #endregion

        #region firmware, socket log

        private FirmwareType OpenFirmwareFile(string title, string pattern, out byte[] firmwareData)
        {
            firmwareData = null;
            OpenFileDialog dialog = new OpenFileDialog { Title = title, Filter = pattern + "|" + pattern + ".bin" };
            string folder = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Firmware");
            if (Directory.Exists(folder))
                dialog.InitialDirectory = folder;
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return FirmwareType.None;
            firmwareData = File.ReadAllBytes(dialog.FileName);
            return ProtocolHelper.GetFirmwareType(firmwareData);
        }

        private void ShowSocketLog(object sender, SocketEventProcessArgs e)
        {
            if (IsHandleCreated && OnSocketEvents != null)
                listBoxStatus.BeginInvoke(OnSocketEvents, e.StatusInfo);
        }

        private void ShowSocketData(string status)
        {
            listBoxStatus.InvokeIfRequired(l =>
            {
                if (l.Items.Count > 1000)
                    l.Items.Clear();
                l.Items.Add(status);
            });
        }

        private void WirelessLockConfiguration_FormClosed(object sender, FormClosedEventArgs e)
        {
            SocketEvents.OnSocketEvents -= ShowSocketLog;
            Application.RemoveMessageFilter(gmh);
        }

        #endregion
    }
}
