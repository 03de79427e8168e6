using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Telratix.Common;
using Telratix.NetworkUtils;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.WirelessLocks.Core.ThreadSafe
{
    /// <summary>
    /// A lock gateway as the system knows it (its com port record) and as it answers (status,
    /// configuration table, locks and repeaters). Every exchange with the device goes through a
    /// GatewayClient while this object is locked, so one gateway talks to one caller at a time.
    /// </summary>
    public class ThreadSafeGateway : INotifyPropertyChanged
    {
        public const int DEFAULT_GATEWAY_PORT = 10001;

        private readonly object _sync = new object();
        private string _gatewayStatus = string.Empty;
        private bool _isOnline;
        private string _ipAddress;
        private byte _firmwareMajor, _firmwareMinor;

        public event PropertyChangedEventHandler PropertyChanged;
        public event ThreadSafeGateways.DelegateGatewayStatus OnGatewayStatus;

        public string MACAddress { get; set; }
        public string IPAddress { get { return _ipAddress; } set { _ipAddress = value; OnPropertyChanged("IPAddress"); } }
        public string HostIPAddress { get; set; }
        public int GatewayPort { get; set; }
        public int Cluster { get; set; }
        public int ComPortNum { get; set; }
        public string ComName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The gateway password as stored: encrypted with EncryptionHelper.
        /// </summary>
        public string Password { get; set; }
        public int TimeZoneId { get; set; }
        public byte? RFChannel { get; set; }
        public bool Enabled { get; set; }
        public byte FirmwareMajor { get { return _firmwareMajor; } }
        public byte FirmwareMinor { get { return _firmwareMinor; } }
        public string FirmwareVersion { get { return string.Format("{0}.{1}", _firmwareMajor, _firmwareMinor); } }
        public string GatewayStatus { get { return _gatewayStatus; } }
        public bool IsOnline { get { return _isOnline; } }
        public int LocksCount { get { return Locks.Count(l => l.LockAssigned); } }
        public int RepeaterCount { get { return Repeaters.Count; } }
        public string GroupNoDisplay { get { return RFChannel.ToString(); } }
        public bool HasRepeaters { get { return RepeaterCount > 0 || _firmwareMajor >= 5; } }
        public bool IsEventTurnedOff { get; private set; }
        public bool NoResponseRecorded { get; set; }
        public ThreadSafeLocks Locks { get; private set; }
        public List<ThreadSafeRepeater> Repeaters { get; private set; }

        /// <summary>
        /// The client of the lock discovery under way; its CancelDiscovery ends the discovery.
        /// </summary>
        public GatewayClient discoverlocks { get; private set; }

        public ThreadSafeGateway()
        {
            GatewayPort = DEFAULT_GATEWAY_PORT;
            Enabled = true;
            Locks = new ThreadSafeLocks();
            Repeaters = new List<ThreadSafeRepeater>();
            MACAddress = string.Empty;
        }

        /// <summary>
        /// A gateway of the system, from its com port record; its locks are read from the database.
        /// </summary>
        public ThreadSafeGateway(DataRow dr)
            : this()
        {
            MACAddress = MiscUtils.CheckStringNull("MACAddress", dr);
            _ipAddress = MiscUtils.CheckStringNull("IPAddress", dr);
            HostIPAddress = MiscUtils.CheckStringNull("HostIPAddress", dr);
            GatewayPort = MiscUtils.CheckIntNull("GatewayPort", dr, DEFAULT_GATEWAY_PORT);
            Cluster = MiscUtils.CheckIntNull("ZENMEZONo", dr);
            ComPortNum = MiscUtils.CheckIntNull("ComPort", dr);
            ComName = MiscUtils.CheckStringNull("ComName", dr);
            Description = MiscUtils.CheckStringNull("Description", dr);
            Password = MiscUtils.CheckStringNull("Password", dr);
            TimeZoneId = MiscUtils.CheckIntNull("ZoneId", dr);
            RFChannel = (byte)MiscUtils.CheckIntNull("RFChannel", dr);
            Enabled = !dr.Table.Columns.Contains("Enabled") || MiscUtils.CheckBooleanNull("Enabled", dr);
            LoadLocks();
        }

        /// <summary>
        /// A gateway found on the network, not yet part of the system.
        /// </summary>
        public ThreadSafeGateway(BaseLormerioDevice device)
            : this()
        {
            MACAddress = device.HardwareAddress;
            _ipAddress = device.ActualIpAddress.ToString();
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", MACAddress, IPAddress);
        }

        #region client

        /// <summary>
        /// The 6-byte security code: the decrypted password's characters, zero-padded.
        /// </summary>
        public byte[] SecurityCode
        {
            get
            {
                byte[] code = new byte[6];
                if (!string.IsNullOrEmpty(Password))
                {
                    string pwd = EncryptionHelper.EncryptDecryptData(Password, false);
                    for (int i = 0; i < pwd.Length && i < 6; i++)
                        code[i] = (byte)pwd[i];
                }
                return code;
            }
        }

        private GatewayClient NewClient()
        {
            return new GatewayClient(this, System.Net.IPAddress.Parse(IPAddress), GatewayPort, SecurityCode);
        }

        internal T Run<T>(Func<GatewayClient, T> job)
        {
            lock (_sync)
                return job(NewClient());
        }

        /// <summary>
        /// GatewayClient calls these around each command; a thread-safe gateway is already locked
        /// by its caller, so there is nothing more to hold.
        /// </summary>
        public void TurnOffEvents()
        {
        }

        public void TurnOnEvents()
        {
        }

        public bool IsGen3()
        {
            return _firmwareMajor >= 3;
        }

        private static GatewayResponse Result(GatewayResponse resp)
        {
            return (resp == GatewayResponse.Ack || resp == GatewayResponse.Data) ? GatewayResponse.Success : resp;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                ContextManager.Execute(() => handler(this, new PropertyChangedEventArgs(name)));
        }

        #endregion

        #region status

        public GatewayResponse TurnOffOnEvents(bool off)
        {
            GatewayResponse resp = Run(c => c.TurnOffOnEvents(off));
            if (resp == GatewayResponse.Ack)
                IsEventTurnedOff = off;
            return resp;
        }

        public GatewayResponse CheckGatewayConnection()
        {
            return Result(Run(c => c.CheckGatewayConnection()));
        }

        /// <summary>
        /// Whether a gateway found on the network answers: Success, IDsDontMatch when it holds
        /// another security code, Timeout when it does not answer.
        /// </summary>
        public GatewayResponse CheckGatewayAvailability()
        {
            switch (RequestGatewayStatus())
            {
                case GatewayResponse.Data:
                    return GatewayResponse.Success;
                case GatewayResponse.SecurityCodeFail:
                    return GatewayResponse.IDsDontMatch;
                default:
                    return GatewayResponse.Timeout;
            }
        }

        public GatewayResponse RequestGatewayStatus()
        {
            GatewayStatus status = Core.GatewayStatus.GatewayBusy;
            byte[] version = null;
            GatewayResponse resp = Run(c => c.RequestGatewayStatus(out status, out version));
            SetStatus(resp, status, version);
            return resp;
        }

        public bool SupervisoryGatewayCheck()
        {
            GatewayResponse resp = Run(c => c.SupervisoryGatewayCheck());
            SetOnline(resp == GatewayResponse.Data);
            return resp == GatewayResponse.Data;
        }

        private void SetStatus(GatewayResponse resp, GatewayStatus status, byte[] version)
        {
            if (resp == GatewayResponse.Data || resp == GatewayResponse.SecurityCodeFail)
            {
                _firmwareMajor = version[0];
                _firmwareMinor = version[1];
                _gatewayStatus = resp == GatewayResponse.Data ? status.ToString() : Core.GatewayStatus.SecurityCodeMismatch.ToString();
            }
            else
                _gatewayStatus = resp.ToString();
            SetOnline(resp == GatewayResponse.Data);
            OnPropertyChanged("GatewayStatus");
        }

        private void SetOnline(bool online)
        {
            _isOnline = online;
            OnPropertyChanged("IsOnline");
        }

        /// <summary>
        /// Asks the gateway for its status and, with locks, for its table: each lock of this gateway
        /// takes its record's status, and the status is saved for the other stations.
        /// </summary>
        public GatewayResponse RefreshGatewayStatus(bool withLocks)
        {
            GatewayStatus status = Core.GatewayStatus.GatewayBusy;
            byte[] version = null;
            GatewayConfig config = null;
            GatewayResponse resp = Run(c => c.RequestGatewayAndLockStatus(out status, out version, out config, HasRepeaters, withLocks));
            SetStatus(resp, status, version);
            if (config != null)
                ApplyConfig(config);
            SaveStatus();
            return resp;
        }

        public void BackgroundUpdateGatewayStatus()
        {
            Task.Factory.StartNew(() =>
            {
                RefreshGatewayStatus(true);
                ThreadSafeGateways.DelegateGatewayStatus handler = OnGatewayStatus;
                if (handler != null)
                    ContextManager.Execute(() => handler(this));
            });
        }

        public GatewayResponse RetrieveLockAndRepeaterStatus(bool saveRepeaters)
        {
            GatewayResponse resp = RefreshGatewayStatus(true);
            if (HasRepeaters)
                LoadAssignedRepeaters(saveRepeaters);
            return resp;
        }

        private void ApplyConfig(GatewayConfig config)
        {
            RFChannel = config.RFChannel;
            foreach (LockConfig lc in config.LockConfig)
            {
                string id = ProtocolHelper.BytesToHexStr(lc.LockId);
                ThreadSafeLock l = Locks.FirstOrDefault(x => x.LockId == id);
                if (l != null && lc.LockAssigned != 0)
                {
                    l.Apply(lc);
                    SaveLockStatus(l);
                }
            }
            if (config.RepeaterConfig != null)
                SetRepeaters(config.RepeaterConfig);
            OnPropertyChanged("Locks");
        }

        private void SaveStatus()
        {
            try
            {
                QueryParamList p = QueryParamListStack.DequeueQueryParamList();
                p.AddParam("MACAddress", DbType.String, MACAddress);
                p.AddParam("IPAddress", DbType.String, IPAddress);
                p.AddParam("GatewayStatus", DbType.String, GatewayStatus);
                p.AddParam("FirmwareVersion", DbType.String, FirmwareVersion);
                p.AddParam("Online", DbType.Boolean, IsOnline);
                p.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
                ClientData.UpdateGatewayStatus(MACAddress, p);
                QueryParamListStack.EnqueueQueryParamList(p);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves what the gateway's table reports of a lock for the status readers (the web client's status page, the
        /// panel screen): its status row is inserted the first time, then updated.
        /// </summary>
        private void SaveLockStatus(ThreadSafeLock l)
        {
            try
            {
                QueryParamList p = QueryParamListStack.DequeueQueryParamList();
                p.AddParam("PnlNo", DbType.Int32, l.PanelNumber);
                p.AddParam("ComPort", DbType.Int32, ComPortNum);
                p.AddParam("Status", DbType.Int32, (int)l.LockStatus);
                p.AddParam("Battery", DbType.String, l.LockBattery);
                p.AddParam("Version", DbType.String, l.FirmwareVersionString);
                p.AddParam("TxRSSI", DbType.Int32, (int)l.RawRSSI);
                p.AddParam("RxRSSI", DbType.Int32, (int)l.RawReceivedRSSI);
                p.AddParam("RepeaterAddress", DbType.Int32, (int)l.RepeaterAddress);
                if (MiscUtils.GotData(ClientData.GetLockStatus(ComPortNum, l.PanelNumber)))
                    ClientData.UpdateLockStatus(p);
                else
                    ClientData.InsertLockStatus(p);
                QueryParamListStack.EnqueueQueryParamList(p);
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region configuration

        public GatewayResponse GetConfigFromGateway(out GatewayConfig config)
        {
            GatewayConfig cfg = null;
            GatewayResponse resp = Run(c => c.ReadGatewayAndLockConfig(out cfg, HasRepeaters));
            config = cfg;
            return (resp == GatewayResponse.Data && cfg != null) ? GatewayResponse.Success : resp;
        }

        /// <summary>
        /// The gateway's table as the gateway holds it, or built from the locks of this gateway.
        /// </summary>
        public GatewayConfig GetGatewayConfig(bool fromGateway)
        {
            GatewayConfig config;
            if (fromGateway && GetConfigFromGateway(out config) == GatewayResponse.Success)
                return config;
            config = GetResetGatewayConfig();
            foreach (ThreadSafeLock l in Locks.Where(x => x.LockAddress > 0 && x.LockAddress <= config.LockConfig.Length))
            {
                LockConfig lc = config.LockConfig[l.LockAddress - 1];
                lc.LockId = ProtocolHelper.HexStrToBytes(l.LockId, 8);
                lc.LockType = l.LockType;
                lc.RepeaterAddress = l.RepeaterAddress;
                lc.LockAssigned = (byte)(l.LockAssigned ? 1 : 0);
            }
            return config;
        }

        /// <summary>
        /// A table with this gateway's security code and channel and no lock.
        /// </summary>
        public GatewayConfig GetResetGatewayConfig()
        {
            return new GatewayConfig(SecurityCode, RFChannel ?? 0, 0, 0);
        }

        /// <summary>
        /// Writes the table to the gateway; with none given, the one built from its locks.
        /// </summary>
        public GatewayResponse SendConfigToGateway(GatewayConfig config = null)
        {
            config = config ?? GetGatewayConfig(false);
            return Result(Run(c => c.WriteGatewayConfig(config)));
        }

        /// <summary>
        /// Clears the gateway's table (no lock, its security code and channel kept).
        /// </summary>
        public bool ResetGateway()
        {
            return SendConfigToGateway(GetResetGatewayConfig()) == GatewayResponse.Success;
        }

        /// <summary>
        /// The network settings of a third generation gateway (0xE1).
        /// </summary>
        public GatewayResponse SendNetworkSetup(GatewayNetworkSetupModel setup)
        {
            return Result(Run(c => c.SendGen3GwConfigSetupToGW(setup)));
        }

        public GatewayResponse SendConfigToGateway2(GatewayConfig config)
        {
            return Result(Run(c => c.WriteConfigTable(config)));
        }

        public GatewayResponse SendRepeaterConfigToGateway()
        {
            GatewayConfig config = GetGatewayConfig(true);
            if (config.RepeaterConfig == null)
                config.RepeaterConfig = Repeaters.Select(r => new RepeaterConfig { rfAddress = r.rfAddress, Id = r.RepeaterId, RouteIn = r.RouteIn, RouteOut = r.RouteOut, State = r.State }).ToArray();
            return Result(Run(c => c.WriteRepeaterRoutingTable(config)));
        }

        /// <summary>
        /// Gives the listed locks the group number, in the gateway's table, so that group commands
        /// reach them.
        /// </summary>
        public bool SendLockGroup(List<string> lockIds, int groupNo)
        {
            GatewayConfig config;
            if (GetConfigFromGateway(out config) != GatewayResponse.Success)
                return false;
            foreach (LockConfig lc in config.LockConfig.Where(x => lockIds.Contains(ProtocolHelper.BytesToHexStr(x.LockId))))
                lc.LockGroupNo = (byte)groupNo;
            return Result(Run(c => c.WriteConfigTable(config))) == GatewayResponse.Success;
        }

        public GatewayResponse SendGroupLockdown(byte groupNo, ProtocolHelper.CmdReaders cmd, byte isOn, ushort categories)
        {
            return Result(Run(c => c.SendGroupDataToLock(groupNo, ProtocolHelper.MakeLockdownCommand((byte)cmd, isOn, categories))));
        }

        public GatewayResponse SendGroupThreatLevel(byte groupNo, byte[] pkt)
        {
            return Result(Run(c => c.SendGroupDataToLock(groupNo, ProtocolHelper.MakeThreatLevelCommand(pkt))));
        }

        #endregion

        #region locks

        private void LoadLocks()
        {
            try
            {
                DataSet ds = ClientData.GetLocksforCom(ComPortNum, Cluster);
                if (MiscUtils.GotData(ds))
                {
                    foreach (DataRow r in ds.Tables[0].Rows)
                        Locks.Add(new ThreadSafeLock(this, r));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lets the gateway search the air for up to numLocks locks and adds each one found.
        /// </summary>
        public GatewayResponse DiscoverLocks(int numLocks, ThreadSafeLocks locks)
        {
            DiscoveredNetworkLock[] found;
            lock (_sync)
            {
                discoverlocks = NewClient();
                found = discoverlocks.DiscoverLocks((byte)numLocks);
            }
            if (found == null)
                return GatewayResponse.NoResponse;
            foreach (DiscoveredNetworkLock d in found)
                locks.Add(new ThreadSafeLock(this, d));
            return GatewayResponse.Success;
        }

        public GatewayResponse DoLocateAllLocks()
        {
            return Result(Run(c => c.PerformLocateAllLocks(RFChannel ?? 0, 10)));
        }

        public GatewayResponse SendStayRx(int seconds, int device)
        {
            return Result(Run(c => c.SendStayRx(seconds, device)));
        }

        public GatewayResponse SendLockStatusUpdateRequest(bool refresh, ThreadSafeLock lck = null)
        {
            if (lck != null)
                return SendSingleLockStatusUpdateRequest(refresh, lck);
            GatewayResponse resp = Run(c => c.SendLockStatusRefresh());
            return refresh ? RefreshGatewayStatus(true) : resp;
        }

        public GatewayResponse SendSingleLockStatusUpdateRequest(bool refresh, ThreadSafeLock lck)
        {
            GatewayResponse resp = Run(c => c.SendSingleLockStatusRefresh((byte)lck.LockAddress, lck.LockIdBytes));
            return refresh ? RefreshGatewayStatus(true) : resp;
        }

        public GatewayResponse SetClockOnLocks()
        {
            return SetClockOnLocksFromGui(Convert.ToBoolean(ClientData.UseHostTz()));
        }

        /// <summary>
        /// Sets the clock of every lock, to this computer's time or to the gateway's zone time.
        /// </summary>
        public GatewayResponse SetClockOnLocksFromGui(bool useHostTime)
        {
            DateTime now = useHostTime ? DateTime.Now : ClientData.GetPanelLocalTime(TimeZoneId);
            return Result(Run(c => c.SetClockOnLocks(now)));
        }

        public void RunTestMode(int device, bool start, byte seconds)
        {
            Run(c => { c.RunTestMode(device, start, seconds); return true; });
        }

        /// <summary>
        /// Resets the lock to its factory state through the gateway and, when asked, removes its
        /// record; hadError tells that the lock did not confirm.
        /// </summary>
        public bool RemoveLock(ThreadSafeLock lck, out bool hadError, bool removeRecord = false)
        {
            hadError = !Run(c => c.RemoveLock((byte)lck.LockAddress, lck.LockIdBytes));
            if (removeRecord)
                DoRemoveLock(lck.LockId);
            Locks.Remove(lck);
            return !hadError;
        }

        /// <summary>
        /// The lock whose firmware is on its way; one firmware download at a time per gateway.
        /// </summary>
        internal ThreadSafeLock FirmwareLock { get; set; }

        /// <summary>
        /// Whether the firmware of lck may go out now: not while another lock's is under way, which
        /// counts as one more try.
        /// </summary>
        public bool CanDownloadFirmWare(bool send, ThreadSafeLock lck, ref bool inProgress, ref int executedCount, ref bool completed)
        {
            inProgress = FirmwareLock != null && FirmwareLock != lck;
            if (inProgress)
                executedCount++;
            return send && !inProgress;
        }

        public static void DoRemoveLock(string lockId)
        {
            ClientData.DeleteNewLock(lockId);
        }

        #endregion

        #region repeaters

        public GatewayResponse DiscoverRepeaters()
        {
            return Result(Run(c => c.DiscoverRepeaters()));
        }

        /// <summary>
        /// Reads the repeater table of the gateway; with save, each repeater's status is stored.
        /// </summary>
        public bool LoadAssignedRepeaters(bool save)
        {
            RepeaterConfig[] configs = null;
            if (Run(c => c.ReadRepeaterConfigTable(out configs)) != GatewayResponse.Data || configs == null)
                return false;
            SetRepeaters(configs);
            if (save)
            {
                foreach (ThreadSafeRepeater r in Repeaters)
                {
                    QueryParamList p = QueryParamListStack.DequeueQueryParamList();
                    p.AddParam("Cluster", DbType.Int32, Cluster);
                    p.AddParam("ComPort", DbType.Int32, ComPortNum);
                    p.AddParam("rfAddress", DbType.Int32, r.rfAddress);
                    p.AddParam("Id", DbType.String, r.RepeaterId);
                    p.AddParam("RouteIn", DbType.Int32, r.RouteIn);
                    p.AddParam("RouteOut", DbType.Int32, r.RouteOut);
                    p.AddParam("State", DbType.Int32, r.State);
                    p.AddParam("RSSI", DbType.Int32, r.RSSI);
                    p.AddParam("Status", DbType.Int32, r.Status);
                    p.AddParam("FirmwareMajor", DbType.Int32, r.FirmwareMajor);
                    p.AddParam("FirmwareMinor", DbType.Int32, r.FirmwareMinor);
                    ClientData.UpdateRepeaterStatus(Cluster, ComPortNum, r.rfAddress, p);
                    QueryParamListStack.EnqueueQueryParamList(p);
                }
            }
            return true;
        }

        private void SetRepeaters(RepeaterConfig[] configs)
        {
            Repeaters = configs.Where(r => r.rfAddress != 0 && r.Id != "00000000").Select(r => new ThreadSafeRepeater(r)).ToList();
            OnPropertyChanged("RepeaterCount");
        }

        /// <summary>
        /// Resets the repeater through the gateway; with remove, it also leaves the list and its
        /// stored status.
        /// </summary>
        public GatewayResponse ResetRepeater(ThreadSafeRepeater rep, bool remove)
        {
            GatewayResponse resp = Run(c => c.ResetRepeater(ProtocolHelper.HexStrToBytes(rep.RepeaterId, 8), rep.rfAddress));
            if (remove)
            {
                Repeaters.Remove(rep);
                ClientData.DeleteRepeaterStatus(Cluster, ComPortNum, rep.RepeaterId);
            }
            return Result(resp);
        }

        #endregion

        #region firmware

        /// <summary>
        /// The Firmware folder beside the program.
        /// </summary>
        public static string FirmwareFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Firmware"); }
        }

        public GatewayResponse DownloadFirmware(byte[] firmwareData)
        {
            return Result(Run(c => c.SendGatewayFirmware(firmwareData)));
        }

        public GatewayResponse DownloadRepeaterFirmware(byte[] firmwareData)
        {
            return Result(Run(c => c.SendRepeaterFirmware(firmwareData)));
        }

        /// <summary>
        /// Sends the gateway firmware file of the Firmware folder (a .bin file whose name ends with
        /// its version, e.g. "GW_5.12.bin") when the gateway runs another version.
        /// </summary>
        public GatewayResponse AutomaticGatewayFirmwareDownload()
        {
            if (!Directory.Exists(FirmwareFolder))
                return GatewayResponse.SuccessNoChange;
            foreach (string file in Directory.GetFiles(FirmwareFolder, "*.bin"))
            {
                byte[] data = File.ReadAllBytes(file);
                FirmwareType type = ProtocolHelper.GetFirmwareType(data);
                if (type != FirmwareType.GatewayFirmware && type != FirmwareType.NewGateway)
                    continue;
                if (Path.GetFileNameWithoutExtension(file).EndsWith("_" + FirmwareVersion))
                    return GatewayResponse.AlreadyEqualVersion;
                return DownloadFirmware(data);
            }
            return GatewayResponse.SuccessNoChange;
        }

        #endregion

        #region system

        /// <summary>
        /// Makes this gateway the one of the com port: a free RF channel and a cleared table are
        /// written to it, and the com port record takes its addresses.
        /// </summary>
        public bool AddGatewayToSystem2(ThreadSafeGateway[] gateways, int comPort, bool checkStatus, string subnetMask, string gatewayIPAddress)
        {
            if (gateways.Any(g => string.Equals(g.MACAddress, MACAddress, StringComparison.OrdinalIgnoreCase)))
                return false;
            if (checkStatus && RequestGatewayStatus() != GatewayResponse.Data)
                return false;
            ComPortNum = comPort;
            byte channel = 1;
            while (gateways.Any(g => g.RFChannel == channel) && channel < 48)
                channel++;
            RFChannel = channel;
            Random random = new Random();
            GatewayConfig config = new GatewayConfig(SecurityCode, channel, (byte)random.Next(1, 0x100), (byte)random.Next(1, 0x100));
            if (Result(Run(c => c.WriteGatewayConfig(config))) != GatewayResponse.Success)
                return false;

            QueryParamList p = QueryParamListStack.DequeueQueryParamList();
            p.AddParam("ComPort", DbType.Int32, ComPortNum);
            p.AddParam("ZENMEZONo", DbType.Int32, Cluster);
            p.AddParam("IPAddress", DbType.String, IPAddress);
            p.AddParam("MACAddress", DbType.String, MACAddress);
            p.AddParam("SubNetMask", DbType.String, subnetMask);
            p.AddParam("GatewayIPAddress", DbType.String, gatewayIPAddress);
            p.AddParam("HostIPAddress", DbType.String, HostIPAddress);
            p.AddParam("GatewayPort", DbType.Int32, GatewayPort);
            p.AddParam("Password", DbType.String, Password);
            p.AddParam("RFChannel", DbType.Int32, RFChannel);
            p.AddParam("ZoneId", DbType.Int32, TimeZoneId);
            p.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
            p.AddParam("LastOperator", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            string err = ClientData.UpdateWirelessComPort(p);
            // the password and RF channel, which the edit dialog's save (UpdateWirelessComPort too) does not hand
            if (string.IsNullOrEmpty(err))
                err = ClientData.SaveComFromMac(p);
            QueryParamListStack.EnqueueQueryParamList(p);
            UpdateServerIPToGateway();
            return string.IsNullOrEmpty(err);
        }

        /// <summary>
        /// Takes the gateway out of the system: its table is cleared when reset is asked, its
        /// locks and its com port assignment are deleted.
        /// </summary>
        public bool RemoveGatewayFromSystem(bool reset)
        {
            if (reset)
                SendConfigToGateway(GetResetGatewayConfig());
            string err = ClientData.DeleteLocks(ComPortNum, Cluster);
            if (string.IsNullOrEmpty(err))
                err = ClientData.ClearComFromMac(MACAddress);
            return string.IsNullOrEmpty(err);
        }

        /// <summary>
        /// Tells the gateway where to send its events: this computer's address and the socket
        /// server port.
        /// </summary>
        public GatewayResponse UpdateServerIPToGateway()
        {
            string host = HostIPAddress;
            if (string.IsNullOrEmpty(host) && NetworkHelper.protocolHelper.interfaceIPAddress != null)
                host = NetworkHelper.protocolHelper.interfaceIPAddress.ToString();
            if (string.IsNullOrEmpty(host))
                return GatewayResponse.Fail;
            return Result(Run(c => c.UpdateGatewayIPAddressTable(host, GatewayMonitorService.SOCKET_SERVER_PORT)));
        }

        public void UpdateIPAddress(string ipAddress)
        {
            IPAddress = ipAddress;
            QueryParamList p = QueryParamListStack.DequeueQueryParamList();
            p.AddParam("MACAddress", DbType.String, MACAddress);
            p.AddParam("IPAddress", DbType.String, ipAddress);
            ClientData.UpdateIPAddress(p);
            QueryParamListStack.EnqueueQueryParamList(p);
        }

        /// <summary>
        /// Takes the address that the com port record now holds.
        /// </summary>
        public void CheckIPChange()
        {
            DataSet ds = ClientData.GetComFromComPort(ComPortNum, Cluster);
            if (MiscUtils.GotData(ds))
            {
                string ip = MiscUtils.CheckStringNull("IPAddress", ds.Tables[0].Rows[0]);
                if (!string.IsNullOrEmpty(ip) && ip != IPAddress)
                    IPAddress = ip;
            }
        }

        #endregion
    }
}
