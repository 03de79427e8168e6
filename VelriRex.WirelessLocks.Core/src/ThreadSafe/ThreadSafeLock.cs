using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.WirelessLocks.Core.ThreadSafe
{
    /// <summary>
    /// A wireless lock of a gateway: its panel record and what the gateway's table reports of it.
    /// The Do... methods build the lock commands of ProtocolHelper from the lock's data and send
    /// them through the gateway to the lock.
    /// </summary>
    public class ThreadSafeLock
    {
        public ThreadSafeGateway Gateway { get; private set; }
        public string LockId { get; set; }
        public byte[] LockIdBytes { get { return ProtocolHelper.HexStrToBytes(LockId, 8); } }
        public int LockAddress { get; set; }
        public int PanelNumber { get; set; }
        public string LockName { get; set; }
        public byte LockType { get; set; }
        public string LockTypeString { get { return Enum.IsDefined(typeof(LockType), (int)LockType) ? ((LockType)LockType).ToString() : LockType.ToString(); } }
        public byte LockStatus { get; set; }
        public string LockStatusString { get { return Enum.IsDefined(typeof(LockStatus), LockStatus) ? ((LockStatus)LockStatus).ToString() : string.Format("0x{0:X2}", LockStatus); } }
        public bool LockAssigned { get; set; }
        public byte RepeaterAddress { get; set; }
        public string RepeaterString { get { return RepeaterAddress == 0 ? "Gateway" : "Expander " + RepeaterAddress; } }
        public string LockBattery { get; set; }
        public byte FirmwareMajor { get; set; }
        public byte FirmwareMinor { get; set; }
        public string FirmwareVersionString { get { return string.Format("{0}.{1}", FirmwareMajor, FirmwareMinor); } }
        public byte RawRSSI { get; set; }
        public byte RawReceivedRSSI { get; set; }
        public string RawRSSIDisplayString { get { return ProtocolHelper.calculateRSSI(RawRSSI) + "%"; } }
        public string RawReceivedRSSIDisplayString { get { return ProtocolHelper.calculateRSSI(RawReceivedRSSI) + "%"; } }

        /// <summary>
        /// A lock of the system, from its panel (lock) record.
        /// </summary>
        public ThreadSafeLock(ThreadSafeGateway gateway, DataRow dr)
        {
            Gateway = gateway;
            LockId = MiscUtils.CheckStringNull("LockId", dr);
            LockAddress = MiscUtils.CheckIntNull("Address", dr);
            PanelNumber = MiscUtils.CheckIntNull("PnlNo", dr);
            LockName = MiscUtils.CheckStringNull("PanelName", dr);
            LockType = (byte)MiscUtils.CheckIntNull("LockType", dr);
            LockAssigned = MiscUtils.CheckIntNull("LockAssigned", dr) != 0;
            RepeaterAddress = (byte)MiscUtils.CheckIntNull("LockExpAddress", dr);
            LockBattery = MiscUtils.CheckStringNull("Battery", dr);
        }

        /// <summary>
        /// A lock that the gateway found on the air.
        /// </summary>
        public ThreadSafeLock(ThreadSafeGateway gateway, DiscoveredNetworkLock found)
        {
            Gateway = gateway;
            LockId = found.LockIdString;
            LockAddress = found.LockAddress;
            LockType = found.LockType;
            LockStatus = found.LockStatus;
            LockAssigned = found.LockAssigned != 0;
            RepeaterAddress = found.RepeaterAddress;
            FirmwareMajor = found.FirmwareMajor;
            FirmwareMinor = found.FirmwareMinor;
            RawRSSI = found.RawRSSI;
            RawReceivedRSSI = found.RawReceivedRSSI;
            LockName = LockId;
        }

        /// <summary>
        /// Takes what the gateway's table reports of this lock.
        /// </summary>
        public void Apply(LockConfig lc)
        {
            LockStatus = lc.LockStatus;
            LockType = lc.LockType;
            RepeaterAddress = lc.RepeaterAddress;
            FirmwareMajor = lc.FirmwareMajor;
            FirmwareMinor = lc.FirmwareMinor;
            RawRSSI = lc.RawRSSI;
            RawReceivedRSSI = lc.RawReceivedRSSI;
        }

        public override string ToString()
        {
            return string.Format("Lock {0} [{1}] Pnl {2} Addr {3} Type {4} Status {5} Fw {6}", LockName, LockId, PanelNumber, LockAddress, LockType, LockStatusString, FirmwareVersionString);
        }

        public bool Is64BitCard()
        {
            return ClientData.BadgeLen() > 10;
        }

        #region sending

        private GatewayResponse Send(params byte[][] packets)
        {
            List<byte[]> list = packets.Where(p => p != null).ToList();
            return Gateway.Run(c => list.Count == 1 ? c.SendDataToLock((byte)LockAddress, LockIdBytes, list[0]) : c.SendDataToLock((byte)LockAddress, LockIdBytes, list));
        }

        private static bool Ok(GatewayResponse resp)
        {
            return resp == GatewayResponse.Ack || resp == GatewayResponse.Data || resp == GatewayResponse.Success;
        }

        private static GatewayResponse Result(GatewayResponse resp)
        {
            return Ok(resp) ? GatewayResponse.Success : resp;
        }

        private static IEnumerable<DataRow> Rows(DataSet ds)
        {
            return MiscUtils.GotData(ds) ? ds.Tables[0].Rows.Cast<DataRow>() : Enumerable.Empty<DataRow>();
        }

        #endregion

        #region data downloads

        /// <summary>
        /// The whole lock: initialise, clock, panel settings, schedules, holidays, formats,
        /// facility codes, category counters and cards.
        /// </summary>
        public GatewayResponse DoFullDownload()
        {
            GatewayResponse resp = Send(ProtocolHelper.MakeInitializeLockCommand());
            if (!Ok(resp))
                return resp;
            bool ok = DoSetClock() && DoReaderDownload() && DoTimeScheduleDownload() && DoRefreshHolidays()
                && DoRefreshBadgeFormats() && DoRefreshFacilityCodes() && DoCategoryCounterDownload(PanelNumber) && DoBadgeDownload();
            return ok ? GatewayResponse.Success : GatewayResponse.DownloadFail;
        }

        public bool DoSetClock()
        {
            DateTime now = Convert.ToBoolean(ClientData.UseHostTz()) ? DateTime.Now : ClientData.GetPanelLocalTime(Gateway.TimeZoneId);
            return Ok(Send(ProtocolHelper.MakeDtaClkCommand(now)));
        }

        /// <summary>
        /// The panel settings (DTA_LCK) from the lock's panel and reader record.
        /// </summary>
        public bool DoReaderDownload()
        {
            DataRow r = Rows(ClientData.GetLockForGateway(PanelNumber)).FirstOrDefault();
            if (r == null)
                return false;
            Func<string, byte> b = c => (byte)MiscUtils.CheckIntNull(c, r);
            byte[] pkt = ProtocolHelper.MakeUpdateDatabasesCommand((uint)MiscUtils.CheckIntNull("Pin", r), (ushort)MiscUtils.CheckIntNull("Categories", r),
                (byte)ClientData.SystemSettings().MaxAccessGroups, b("Fatz"), b("Ctz"), b("Cctz"), b("Cytz"), (ushort)MiscUtils.CheckIntNull("Dst", r),
                b("PinTries"), b("KeypadDead"), b("CatSchedule"), b("CatCode"), b("Opts1"), b("APBEntry"), b("APBExit"), b("DefaultCalendar"), b("Opts2"),
                b("AuxRelay"), b("AuxTime"), b("AuxTrack"), b("Sensor"), b("TagTimeout"), b("Fdd"), b("Otl"), b("LockCtl"), b("OTLSchedule"),
                b("DegrSchedule"), b("RepeatOTL"), b("Napcoa"), b("Strike"), b("Sensor"), b("Bypass"), b("RdrNo"), ClientData.SystemSettings().KeypadOption,
                b("PrivacyTimeout"), MiscUtils.CheckBooleanNull("Privacy", r), LockType, MiscUtils.CheckBooleanNull("FreeAccessExitBolt", r));
            return Ok(Send(pkt));
        }

        public bool DoScheduleChange(int device, int field, int schedule, int operation)
        {
            return DoReaderDownload();
        }

        public bool DoTimeScheduleDownload()
        {
            List<byte[]> packets = new List<byte[]> { ProtocolHelper.MakeDeleteAllTimeSchedulesCommand() };
            packets.AddRange(Rows(ClientData.DownloadAllSchedulesByPanel(PanelNumber)).Select(ProtocolHelper.MakeDownloadTimeScheduleCommand));
            return Ok(Send(packets.ToArray()));
        }

        public bool DoSingleTimeScheduleDownload(byte schedNo)
        {
            List<byte[]> packets = new List<byte[]> { ProtocolHelper.MakeDeleteTimeScheduleCommand(schedNo) };
            packets.AddRange(Rows(ClientData.DownloadSchedules(schedNo, PanelNumber)).Select(ProtocolHelper.MakeDownloadTimeScheduleCommand));
            return Ok(Send(packets.ToArray()));
        }

        public bool DoRefreshHolidays()
        {
            List<byte[]> packets = new List<byte[]> { ProtocolHelper.MakeDeleteAllHolidaysCommand() };
            packets.AddRange(Rows(ClientData.GetHolidays()).Select(ProtocolHelper.MakeDownloadHolidayCommand));
            return Ok(Send(packets.ToArray()));
        }

        public bool DoRefreshBadgeFormats()
        {
            List<byte[]> packets = new List<byte[]> { ProtocolHelper.MakeDeleteAllBadgeFormatsCommand() };
            packets.AddRange(Rows(ClientData.GetBadgeFormats()).Select(ProtocolHelper.MakeDownloadBadgeFormatCommand));
            return Ok(Send(packets.ToArray()));
        }

        public bool DoRefreshFacilityCodes()
        {
            ushort[] codes = Rows(ClientData.GetFacilitys(PanelNumber)).Select(r => (ushort)MiscUtils.CheckIntNull("Facility", r)).ToArray();
            return Ok(Send(ProtocolHelper.MakeFacilityNumberDownloadCommand(codes)));
        }

        /// <summary>
        /// The 16 category counters of the panel, in two packets of 8.
        /// </summary>
        public bool DoCategoryCounterDownload(int pnlNo)
        {
            CategoryCounterConfig[] counters = new CategoryCounterConfig[16];
            foreach (DataRow r in Rows(ClientData.GetCategoryCounters(pnlNo)))
            {
                int cat = MiscUtils.CheckIntNull("CatNo", r);
                if (cat >= 1 && cat <= 16)
                {
                    counters[cat - 1].HighSetpoint = (ushort)MiscUtils.CheckIntNull("HiWater", r);
                    counters[cat - 1].LowSetpoint = (ushort)MiscUtils.CheckIntNull("LowWater", r);
                }
            }
            return Ok(Send(ProtocolHelper.MakeCatCounter1thru8Command(counters), ProtocolHelper.MakeCatCounter9thru16Command(counters)));
        }

        public bool DownloadCategoryCounterPreset(byte cat, ushort value, byte condition)
        {
            return Ok(Send(ProtocolHelper.MakeCatCounterPresetsCommand(cat, value, condition)));
        }

        /// <summary>
        /// Every card of the lock: all cards deleted, then each enabled badge between the start and
        /// end markers.
        /// </summary>
        public bool DoBadgeDownload()
        {
            bool is64 = Is64BitCard();
            List<byte[]> packets = new List<byte[]> { ProtocolHelper.MakeDeleteAllCardsCommand(is64), ProtocolHelper.MakeBadgeDownloadStartCommand() };
            packets.AddRange(Rows(ClientData.PanelDownloadEnabledInitLoad(PanelNumber)).Select(r => CardCommand(r, ProtocolHelper.DTA_CRD, is64)));
            packets.Add(ProtocolHelper.MakeDownloadCompleteCommand());
            return Ok(Send(packets.ToArray()));
        }

        /// <summary>
        /// One badge again: its card when the badge may use this lock, else its deletion. A
        /// negative result tells that the lock did not take it.
        /// </summary>
        public int DoRefreshBadge(int facility, long badge, bool delete = false)
        {
            bool is64 = Is64BitCard();
            DataRow r = delete ? null : Rows(ClientData.PanelDownloadEnabledBadgeFac(PanelNumber, badge, facility)).FirstOrDefault();
            byte[] pkt = r != null ? CardCommand(r, ProtocolHelper.DTA_ECRD, is64) : ProtocolHelper.MakeDeleteCardCommand((byte)facility, badge, is64);
            return Ok(Send(pkt)) ? 0 : -1;
        }

        public bool DoDeleteCard(byte facility, long badge)
        {
            return Ok(Send(ProtocolHelper.MakeDeleteCardCommand(facility, badge, Is64BitCard())));
        }

        /// <summary>
        /// A card record from a badge row: status 1 (valid), the badge's schedules Tz1.. for this
        /// lock.
        /// </summary>
        private static byte[] CardCommand(DataRow r, byte cmd, bool is64)
        {
            byte[] sched = Enumerable.Range(1, is64 ? 16 : 6).Select(i => (byte)MiscUtils.CheckIntNull("Tz" + i, r)).ToArray();
            byte facil = (byte)MiscUtils.CheckIntNull("Facility", r);
            ulong badge = (ulong)MiscUtils.CheckInt64Null("Badge", r);
            uint pin = (uint)MiscUtils.CheckIntNull("Pin", r);
            byte issue = (byte)MiscUtils.CheckIntNull("Issue", r);
            ushort cats = (ushort)MiscUtils.CheckIntNull("Categories", r);
            ushort area = (ushort)MiscUtils.CheckIntNull("ApbArea", r);
            byte calendar = (byte)MiscUtils.CheckIntNull("HolidayCalendar", r);
            byte time = (byte)MiscUtils.CheckIntNull("accesstime", r);
            return cmd == ProtocolHelper.DTA_CRD
                ? ProtocolHelper.MakeDownloadCardCommand(facil, badge, 1, pin, issue, cats, area, calendar, time, sched, is64)
                : ProtocolHelper.MakeUpdateCardCommand(facil, badge, 1, pin, issue, cats, area, calendar, time, sched, is64);
        }

        /// <summary>
        /// The remote release devices of the lock: 1 pairs a device, 2 removes all of them.
        /// </summary>
        public bool DoRemoteReleaseUpdate(int mode)
        {
            byte[] pkt = ProtocolHelper.MakeSimpleLockCommand(ProtocolHelper.DTA_REM, 1);
            pkt[2] = (byte)mode;
            return Ok(Send(pkt));
        }

        public bool DoRetrieveLogData()
        {
            return Ok(Send(ProtocolHelper.MakeRetrieveLogCommand()));
        }

        #endregion

        #region controls

        public bool DoManualControl(byte cmd, ushort time, int rdr)
        {
            return Ok(Send(ProtocolHelper.MakeDoorControlCommand(cmd, time, rdr)));
        }

        public bool DoUnlockDoorByBadge(int facility, long badge, int badgeType, int deviceNo, int keypad)
        {
            return Ok(Send(ProtocolHelper.MakeDoorUnlockByBageCommand((ulong)badge, (ushort)facility, (ushort)badgeType, (ushort)deviceNo, (uint)keypad)));
        }

        public bool DoLockdown(byte type, byte isOn, ushort categories)
        {
            return Ok(Send(ProtocolHelper.MakeLockdownCommand(type, isOn, categories)));
        }

        public bool TelratixArmDisarm(byte cmd, byte bits, byte rdr)
        {
            return Ok(Send(ProtocolHelper.MakeArmDisarmCommand(cmd, bits, rdr)));
        }

        public bool DoUpdateAPB(byte facility, ulong badge, byte apb, byte area)
        {
            byte[] pkt = ProtocolHelper.MakeUpdateAPBCommand(facility, badge, apb, area, Is64BitCard());
            return Ok(Gateway.Run(c => c.SendApbDataToLock((byte)LockAddress, LockIdBytes, pkt)));
        }

        public bool DoAPBReset(byte area)
        {
            byte[] pkt = ProtocolHelper.MakeResetAPBCommand(area);
            return Ok(Gateway.Run(c => c.SendApbDataToLock((byte)LockAddress, LockIdBytes, pkt)));
        }

        public GatewayResponse DoLocateLock(int seconds)
        {
            return Result(Gateway.Run(c => c.PerformLocateLock((byte)LockAddress, LockIdBytes, (byte)seconds)));
        }

        #endregion

        #region system

        /// <summary>
        /// Enters the lock in the gateway's table at its address, assigned, and initialises it.
        /// </summary>
        public GatewayResponse AddLockToSystem()
        {
            GatewayConfig config = Gateway.GetGatewayConfig(true);
            if (LockAddress < 1 || LockAddress > config.LockConfig.Length)
                return GatewayResponse.BadConfig;
            LockConfig lc = config.LockConfig[LockAddress - 1];
            lc.LockAddress = (byte)LockAddress;
            lc.LockId = LockIdBytes;
            lc.LockType = LockType;
            lc.RepeaterAddress = RepeaterAddress;
            lc.LockAssigned = 1;
            GatewayResponse resp = Gateway.SendConfigToGateway2(config);
            if (resp != GatewayResponse.Success)
                return resp;
            LockAssigned = true;
            if (!Gateway.Locks.Contains(this))
                Gateway.Locks.Add(this);
            return Result(Send(ProtocolHelper.MakeInitializeLockCommand()));
        }

        #endregion

        #region firmware

        /// <summary>
        /// The lock firmware file: the named one of the Firmware folder, or with no name the
        /// first lock firmware there whose name starts with this lock type; null when none.
        /// </summary>
        public string GetLockFirmwareFile(string fileName)
        {
            string folder = ThreadSafeGateway.FirmwareFolder;
            if (!Directory.Exists(folder))
                return null;
            if (!string.IsNullOrEmpty(fileName))
            {
                string path = Path.Combine(folder, Path.GetFileName(fileName));
                return File.Exists(path) ? path : null;
            }
            return Directory.GetFiles(folder, LockType + "_*.bin").FirstOrDefault(f => ProtocolHelper.GetFirmwareType(File.ReadAllBytes(f)) == FirmwareType.LockFirmware);
        }

        public bool LockFirmwareFileFound()
        {
            return GetLockFirmwareFile(null) != null;
        }

        /// <summary>
        /// Sends the firmware file to this lock, or with allOfType to every lock of its type.
        /// </summary>
        public GatewayResponse DownloadLockFirmware(bool allOfType, string firmwareFile = null)
        {
            string file = firmwareFile ?? GetLockFirmwareFile(null);
            if (file == null || !File.Exists(file))
                return GatewayResponse.NotSupported;
            byte[] data = File.ReadAllBytes(file);
            if (ProtocolHelper.GetFirmwareType(data) != FirmwareType.LockFirmware)
                return GatewayResponse.InvalidResponse;
            Gateway.FirmwareLock = this;
            GatewayResponse resp;
            try
            {
                resp = allOfType
                    ? Gateway.Run(c => c.SendLockFirmwareByType(data, LockType))
                    : Gateway.Run(c => c.SendLockFirmware((byte)LockAddress, LockIdBytes, data));
            }
            finally
            {
                Gateway.FirmwareLock = null;
            }
            return Ok(resp) ? GatewayResponse.Success : (resp == GatewayResponse.Fail ? GatewayResponse.Timeout : resp);
        }

        public GatewayResponse DownloadLockFirmwareONLY()
        {
            return DownloadLockFirmware(false);
        }

        /// <summary>
        /// Sends the lock firmware of the Firmware folder when there is one, then, when asked, the
        /// data again.
        /// </summary>
        public GatewayResponse AutomaticFirmwareDownload(bool withData)
        {
            if (!LockFirmwareFileFound())
                return GatewayResponse.Ignored;
            GatewayResponse resp = DownloadLockFirmware(false);
            return (resp == GatewayResponse.Success && withData) ? DoFullDownload() : resp;
        }

        #endregion
    }
}
