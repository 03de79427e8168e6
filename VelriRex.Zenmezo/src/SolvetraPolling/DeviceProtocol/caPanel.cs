using System;
using System.Data;
using Telratix.Common;
using VelriRex.Cbl;
using VelriRex.KnownObjects;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Zenmezo.SolvetraPolling.caPanelInfo;
using VelriRex.Zenmezo.SolvetraPolling.CmdBuilder;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol
{
    /// <summary>
    /// One access control panel on a port. Each queued job sends one packet per call, built by the
    /// command builder of the panel's family from the database rows; the port's reply is read in
    /// HandleResponseWait, which resends on a timeout and passes data to the alert processor.
    /// </summary>
    public class caPanel : PanelBase
    {
        private const int MaxRetries = 3;

        private byte[] _pkt = new byte[2100];
        private caCommandBuilder _builder;
        private int _retries;
        private bool _getFullStatus;
        private short _savedPollDelay = -1;

        public caPanel(int panelType)
        {
            PanelType = panelType;
            PanelInfo = new PanelInfo();
            Panel = this;
        }

        public caComPortBase ComDevice { get; set; }

        public PanelInfo PanelInfo { get; private set; }

        /// <summary>
        /// The outcome of the last reply, handed to the next call of the running job.
        /// </summary>
        public RespError LastResponse { get; set; }

        /// <summary>
        /// One bit per reader (reader 1 = bit 0) that has an anti-passback area.
        /// </summary>
        public int ApbBits { get; private set; }

        public override int PanelAddress
        {
            get { return PanelInfo.PanelAddress; }
        }

        private static ComServerBusinessLayer Csbl
        {
            get { return ComServerBusinessLayer.NonCallbackInstance; }
        }

        #region panel set up and state

        public override void InitializePanelInfo()
        {
            string err = PanelInfo.GetPanelInfo(Csbl.GetPanelConfig(PanelNumber));
            if (err != null)
                Utils.ZenmezoErrorLogger(string.Format("Panel {0}: {1}", PanelNumber, err));
            SetCommandBuilder();
            PanelMfgr = PanelInfo.PanelMfgr;
            SetApbBits();
            NotifyState(0);
        }

        /// <summary>
        /// Picks the builder of the panel's protocol family: legacy panels, Accelaterm and single
        /// door panels, or the Superterm family.
        /// </summary>
        public void SetCommandBuilder()
        {
            if (PanelInfo.IsLegacy)
                _builder = new caLegacy(Utils.ZenmezoErrorLogger);
            else if (PanelInfo.PanelType >= (int)ZenmezoPanelType.PnlAccel && PanelInfo.PanelType <= (int)ZenmezoPanelType.PnlSingleDoorCL)
                _builder = new caAcelSuperterm(Utils.ZenmezoErrorLogger);
            else
                _builder = new caSuperterms(Utils.ZenmezoErrorLogger);
            _builder._panelType = PanelInfo.PanelType;
        }

        public void SetApbBits()
        {
            int bits = 0;
            DataSet ds = ComServerBusinessLayer.DownloadReaders(PanelNumber, 0);
            if (MiscUtils.GotData(ds))
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (MiscUtils.CheckIntNull("ApbEntry", row) > 0 || MiscUtils.CheckIntNull("ApbExit", row) > 0)
                        bits |= 1 << (MiscUtils.CheckIntNull("RdrNo", row) - 1);
                }
            }
            ApbBits = bits;
        }

        public void SetGetFullStatusFlag()
        {
            _getFullStatus = true;
        }

        /// <summary>
        /// Asks the panel for its status, then its inputs and relays.
        /// </summary>
        public void GetFullStatus()
        {
            AddRequest(GetPanelStatus);
            AddRequest(GetInputStatus);
            AddRequest(GetRelayStatus);
        }

        /// <summary>
        /// Sets the panel's clock and its interactive mode before polling starts.
        /// </summary>
        public void SendConfigData()
        {
            AddRequest(BroadcastClock);
            AddRequest(SendIntact);
        }

        public int AbortDownload()
        {
            bool isFirmware = false;
            int pktId = AbortDownload(ref isFirmware);
            if (isFirmware && _builder != null)
                AbortFirmware();
            return pktId;
        }

        public void HandleNotReadyForCommunication()
        {
            if (!NotResponding)
                ReportPanelNoResponse();
        }

        /// <summary>
        /// Marks the panel off-line, raises the off-line alert and shows it in the status table.
        /// </summary>
        public void ReportPanelNoResponse()
        {
            NotResponding = true;
            NotifyState(ZenmezoConsts.SysOfl);
            RaisePanelAlert(ZenmezoConsts.SysOfl);
        }

        private void PanelResponding()
        {
            _retries = 0;
            if (NotResponding)
            {
                NotResponding = false;
                _getFullStatus = true;
                NotifyState(0);
                RaisePanelAlert(ZenmezoConsts.SysOnl);
            }
            if (_getFullStatus)
            {
                _getFullStatus = false;
                GetFullStatus();
            }
        }

        private void RaisePanelAlert(int status)
        {
            if (ComDevice == null) return;
            var xact = new XactRec(16) { Status = status, Time = (ushort)PanelInfo.ZoneId };
            ComDevice.AlertProcessor.ProcessPanelAlert(xact, PanelNumber, false);
        }

        public void SendStatusFromAlert(int status, int site, int area)
        {
            UpdateDeviceStatus((int)DeviceType.Lockdown, area, status, site);
        }

        /// <summary>
        /// Status -1 takes the panel's row out of the status table.
        /// </summary>
        public void RemoveFromStatus(int panel)
        {
            NotifyState(-1, panel);
        }

        private void NotifyState(int state)
        {
            NotifyState(state, PanelNumber);
        }

        private void NotifyState(int state, int panel)
        {
            if (!DoStatusNotifyGui) return;
            var rt = new QueryParamList();
            rt.AddParam("@Panel", DbType.Int32, panel);
            rt.AddParam("@Status", DbType.Int32, state);
            rt.AddParam("@Vers", DbType.String, PanelVersion);
            NotifyStatus(this, new StatusEventArgs(rt));
        }

        private void UpdateDeviceStatus(int type, int device, int status, int panel)
        {
            var qpl = new QueryParamList();
            qpl.AddParam("@Panel", DbType.Int32, panel);
            qpl.AddParam("@Type", DbType.Int32, type);
            qpl.AddParam("@Device", DbType.Int32, device);
            qpl.AddParam("@Status", DbType.Int32, status);
            ComServerBusinessLayer.UpdateStatus(qpl);
        }

        public override void ReducePollingDelay()
        {
            if (_savedPollDelay < 0)
                _savedPollDelay = ComDevice.CurrentPollDelay;
            ComDevice.CurrentPollDelay = 1;
        }

        public override void RestorePollingDelay()
        {
            if (_savedPollDelay >= 0)
                ComDevice.CurrentPollDelay = _savedPollDelay;
            _savedPollDelay = -1;
        }

        #endregion

        #region replies

        public override void HandlePanelWait()
        {
            TimedWait = false;
        }

        public override void HandleComWait()
        {
            if (!ComDevice.WaitTimerRunning)
                ComDevice.PollState = PollState.Idle;
        }

        /// <summary>
        /// Reads the reply to the last packet. Returns true while it waits for more: a reply still
        /// arriving, a resend after a timeout, or the next transaction asked for after one was
        /// processed.
        /// </summary>
        public override bool HandleResponseWait(ref int pktid)
        {
            switch (ComDevice.GetPanelResponse())
            {
                case PanelResponse.More:
                    // the wait ran out without a reply: the port reports the time-out next
                    if (!ComDevice.WaitTimerRunning)
                        ComDevice.WaitTimerStarted = false;
                    return true;
                case PanelResponse.TimeOut:
                case PanelResponse.Corrupted:
                    if (++_retries <= MaxRetries)
                    {
                        ComDevice.ResendLastMessage();
                        return true;
                    }
                    _retries = 0;
                    LastResponse = RespError.MaxRetries;
                    if (!NotResponding)
                        ReportPanelNoResponse();
                    return false;
                case PanelResponse.None:
                    _retries = 0;
                    return false;
                case PanelResponse.Error:
                    LastResponse = RespError.Abort;
                    break;
                case PanelResponse.Overflow:
                    LastResponse = RespError.Overflow;
                    break;
                case PanelResponse.Data:
                    LastResponse = RespError.Ok;
                    PanelResponding();
                    return ProcessResponse(ComDevice.PanelData);
                default:
                    LastResponse = RespError.Ok;
                    break;
            }
            PanelResponding();
            return false;
        }

        /// <summary>
        /// A status, input or relay record answers this server's request; any other data is a
        /// transaction, which is processed and acknowledged by asking for the next one.
        /// </summary>
        private bool ProcessResponse(XactRec msg)
        {
            switch (msg.Type)
            {
                case ZenmezoConsts.DtaSta:
                    ProcessPanelStatus((StaRec)msg);
                    return false;
                case ZenmezoConsts.DtaNsi:
                    ProcessInputStatus((NsiRec)msg);
                    return false;
                case ZenmezoConsts.DtaNsr:
                    ProcessRelayStatus((NsrRec)msg);
                    return false;
                case ZenmezoConsts.DtaVer:
                    PanelVersion = string.Format("{0:X2}{1:X2}{2:X2}", msg.Cmd, msg.Status, msg.Device);
                    return false;
                default:
                    ProcessPanelData(msg);
                    _pkt[0] = ZenmezoConsts.GetRxac;
                    Send(1, "GetRxac");
                    return true;
            }
        }

        public override bool ProcessPanelData(XactRec msg)
        {
            var alerts = ComDevice.AlertProcessor;
            switch (msg.Cmd)
            {
                case ZenmezoConsts.AlrTagB:
                case ZenmezoConsts.AlrTagV:
                case ZenmezoConsts.AlrCrd:
                    alerts.ProcessCardAlert(msg, PanelNumber);
                    break;
                case ZenmezoConsts.AlrDor:
                    alerts.ProcessDoorAlert(msg, PanelNumber);
                    break;
                case ZenmezoConsts.AlrInp:
                    alerts.ProcessInputAlert(msg, PanelNumber);
                    break;
                case ZenmezoConsts.AlrLnk:
                    alerts.ProcessLinkAlert(msg, PanelNumber);
                    break;
                case ZenmezoConsts.AlrAlp:
                    alerts.ProcessAlpAlert(msg, PanelNumber);
                    break;
                case ZenmezoConsts.AlrCwm:
                    alerts.ProcessCatCntAlert(msg, PanelNumber);
                    break;
                case ZenmezoConsts.AlrPnl:
                    alerts.ProcessPanelAlert(msg, PanelNumber, true);
                    break;
                case ZenmezoConsts.AlrRel:
                    alerts.ProcessRelayAlert(msg, PanelNumber);
                    break;
                case ZenmezoConsts.AlrSys:
                    alerts.ProcessSystemAlert(msg, PanelNumber);
                    break;
                case ZenmezoConsts.ReqDld:
                case ZenmezoConsts.ReqPld:
                    // the panel asks for its data: queue a full download as its own request
                    IsPanelRequest = true;
                    Csbl.InsertDownloadRequest(PanelNumber, (int)PanelDownloadType.Full);
                    break;
                default:
                    return false;
            }
            return true;
        }

        public override int ProcessPanelStatus(StaRec msg)
        {
            PanelVersion = msg.Version;
            var qpl = new QueryParamList();
            qpl.AddParam("@Panel", DbType.Int32, PanelNumber);
            qpl.AddParam("@Status", DbType.Int32, msg.Status);
            qpl.AddParam("@Vers", DbType.String, PanelVersion);
            qpl.AddParam("@MCards", DbType.Int32, (int)msg.MaxCards);
            qpl.AddParam("@UCards", DbType.Int32, (int)msg.UsedCards);
            qpl.AddParam("@MXact", DbType.Int32, msg.MaxXact);
            qpl.AddParam("@Xacts", DbType.Int32, msg.Xacts);
            qpl.AddParam("@MAg", DbType.Int32, msg.MaxAccessGroups);
            qpl.AddParam("@UAg", DbType.Int32, msg.AccessGroups);
            qpl.AddParam("@XMem", DbType.Int32, msg.ExpMem);
            qpl.AddParam("@io", DbType.String, msg.ExpIo.ToString("X4"));
            qpl.AddParam("@MAlp", DbType.Int32, msg.MaxAlp);
            NotifyStatus(this, new StatusEventArgs(qpl));
            ComServerBusinessLayer.UpdateStatusPanelInfo(qpl);

            for (int i = 0; i < Math.Min(PanelInfo.MaxReaders, msg.Readers.Length); i++)
                UpdateDeviceStatus((int)DeviceType.Door, i + 1, msg.Readers[i], PanelNumber);
            return msg.Status;
        }

        public override void ProcessInputStatus(NsiRec msg)
        {
            for (int i = 0; i < msg.States.Length; i++)
                UpdateDeviceStatus((int)DeviceType.Input, msg.First + i, msg.States[i], PanelNumber);
        }

        public override void ProcessRelayStatus(NsrRec msg)
        {
            for (int i = 0; i < msg.States.Length; i++)
                UpdateDeviceStatus((int)DeviceType.Relay, msg.First + i, msg.States[i], PanelNumber);
        }

        #endregion

        #region sending

        private void Send(int length, string functionName)
        {
            _retries = 0;
            ComDevice.SendMessage(PanelAddress, _pkt, length, ComDevice.CommTimeout, PanelNumber, functionName);
        }

        private bool SendCommand(string functionName, params byte[] data)
        {
            Array.Copy(data, _pkt, data.Length);
            Send(data.Length, functionName);
            return false;
        }

        private static int Item(RequestParams param)
        {
            return param.Params == null ? 0 : param.Params.Val1;
        }

        private void StartJob(RequestParams param, PanelProcess process)
        {
            if (param.RowIndex == 0)
                NotifyState((int)process);
        }

        /// <summary>
        /// Sends the row at the job's row index; true while more rows follow. A job stops when the
        /// panel refused or stopped answering its last packet.
        /// </summary>
        private bool SendRows(RequestParams param, PanelProcess process, Func<DataSet> load, Func<DataRow, int> format, string functionName)
        {
            if (param.RowIndex > 0 && (param.LastResponse == RespError.Abort || param.LastResponse == RespError.MaxRetries))
                return false;
            StartJob(param, process);
            if (param.Dataset == null)
                param.Dataset = load();
            if (!MiscUtils.GotData(param.Dataset) || param.RowIndex >= param.Dataset.Tables[0].Rows.Count)
                return false;
            int len = format(param.Dataset.Tables[0].Rows[param.RowIndex]);
            if (len > 0)
                Send(len, functionName);
            return param.RowIndex + 1 < param.Dataset.Tables[0].Rows.Count;
        }

        /// <summary>
        /// For formatters that use up the rows they send: sends while rows are left.
        /// </summary>
        private bool SendConsumedRows(RequestParams param, PanelProcess process, Func<DataSet> load, Func<DataRowCollection, int> format, string functionName)
        {
            if (param.RowIndex > 0 && (param.LastResponse == RespError.Abort || param.LastResponse == RespError.MaxRetries))
                return false;
            StartJob(param, process);
            if (param.Dataset == null)
                param.Dataset = load();
            if (!MiscUtils.GotData(param.Dataset))
                return false;
            DataTable table = param.Dataset.Tables[0];
            int len = format(table.Rows);
            table.AcceptChanges();
            if (len > 0)
                Send(len, functionName);
            return len > 0 && table.Rows.Count > 0;
        }

        public override bool GetPanelStatus(RequestParams param)
        {
            return SendCommand("GetPanelStatus", ZenmezoConsts.GetSta);
        }

        public override bool GetInputStatus(RequestParams param)
        {
            return SendCommand("GetInputStatus", ZenmezoConsts.GetNsi);
        }

        public override bool GetRelayStatus(RequestParams param)
        {
            return SendCommand("GetRelayStatus", ZenmezoConsts.GetNsr);
        }

        public override bool TurnPollingOff(RequestParams param)
        {
            return SendCommand("TurnPollingOff", ZenmezoConsts.DtaPol, 1);
        }

        public override bool SendIni(RequestParams param)
        {
            return SendRows(param, PanelProcess.Ini, () => Csbl.GetPanelConfig(PanelNumber), r => _builder.FormatIni(ref _pkt, r), "SendIni");
        }

        public override bool SendId(RequestParams param)
        {
            Send(_builder.FormatID(ref _pkt, PanelInfo), "SendId");
            return false;
        }

        public override bool SendIntact(RequestParams param)
        {
            Send(_builder.FormatIntAct(ref _pkt, PanelInfo), "SendIntact");
            return false;
        }

        public override bool BroadcastClock(RequestParams param)
        {
            Send(_builder.FormatClock(ref _pkt, DateTime.Now, PanelNumber), "BroadcastClock");
            return false;
        }

        public override bool SendBroadcast(RequestParams param)
        {
            Send(_builder.FormatBroadcast(ref _pkt), "SendBroadcast");
            return false;
        }

        public override bool SendCategoryValue(RequestParams param)
        {
            EditRec rec = param.Params;
            Send(_builder.FormatCategoryValue(ref _pkt, rec.Val1, rec.Val2, rec.Val3), "SendCategoryValue");
            return false;
        }

        public override bool SendTelratixArmDisarm(RequestParams param)
        {
            EditRec rec = param.Params;
            Send(_builder.FormatTELRATIXArmDisarm(ref _pkt, rec.Val1, rec.Val2, rec.Val3), "SendTelratixArmDisarm");
            return false;
        }

        public override bool SendThreatLevel(RequestParams param)
        {
            Send(_builder.FormatThreatLevel(ref _pkt), "SendThreatLevel");
            return false;
        }

        public override bool DoThreatLevelUpdate(RequestParams param)
        {
            AddRequest(SendThreatLevel, param.Params);
            return true;
        }

        public override bool BroadcastRemoveThreatLevel(RequestParams param)
        {
            return SendThreatLevel(param);
        }

        public override bool SendApbReset(RequestParams param)
        {
            Send(_builder.FormatApbReset(ref _pkt, param.Params == null ? 0 : param.Params.Val2), "SendApbReset");
            return false;
        }

        /// <summary>
        /// A badge's new APB area: facility and badge in BCD, the area and its in/out flags.
        /// </summary>
        public override bool SendApbBroadcast(RequestParams param)
        {
            EditRec rec = param.Params;
            _pkt[0] = ZenmezoConsts.DtaBCast;
            int count = Utils.LongToBcd(rec.Val1, rec.Val4, ref _pkt, 1) + 1;
            _pkt[count++] = (byte)rec.Val3;
            _pkt[count++] = (byte)rec.Val2;
            Send(count, "SendApbBroadcast");
            return false;
        }

        public override bool BroadcastApbAreaLockdown(RequestParams param)
        {
            EditRec rec = param.Params;
            return SendCommand("BroadcastApbAreaLockdown", ZenmezoConsts.DtaBCast, 0xFF, (byte)rec.Val2, (byte)(rec.Val5 != 0 ? 1 : 0));
        }

        public override bool SendLockdown(RequestParams param)
        {
            EditRec rec = param.Params;
            return SendCommand("SendLockdown", ZenmezoConsts.DtaDcl, (byte)rec.Val2, (byte)(rec.Del ? ZenmezoConsts.DorManEna : ZenmezoConsts.DorManCDis));
        }

        public override bool SendAlarmShunt(RequestParams param)
        {
            EditRec rec = param.Params;
            return SendCommand("SendAlarmShunt", ZenmezoConsts.DtaMInp, (byte)rec.Val2, (byte)(rec.Del ? ZenmezoAlmSnt.AlmSntDeAct : ZenmezoAlmSnt.AlmSntAct));
        }

        public override bool SendScheduleChange(RequestParams param)
        {
            return SendSchedules(param);
        }

        public override bool ManualDoorControl(RequestParams param)
        {
            EditRec rec = param.Params;
            return SendCommand("ManualDoorControl", ZenmezoConsts.DtaDcl, (byte)rec.Val1, (byte)rec.Val2, (byte)(rec.Val3 >> 8), (byte)rec.Val3);
        }

        public override bool ManualRelayControl(RequestParams param)
        {
            EditRec rec = param.Params;
            return SendCommand("ManualRelayControl", 0x1C, 0x06, (byte)rec.Val1, (byte)rec.Val2, (byte)(rec.Val3 >> 8), (byte)rec.Val3);
        }

        public override bool ManualLinkControl(RequestParams param)
        {
            EditRec rec = param.Params;
            return SendCommand("ManualLinkControl", ZenmezoConsts.ManLnk, (byte)rec.Val2, (byte)rec.Val3);
        }

        public override bool ManualAlpControl(RequestParams param)
        {
            EditRec rec = param.Params;
            return SendCommand("ManualAlpControl", ZenmezoConsts.ManAlp, (byte)(rec.Val1 >> 8), (byte)rec.Val1, (byte)rec.Val2);
        }

        public override bool ManualALPCatControl(RequestParams param)
        {
            EditRec rec = param.Params;
            return SendCommand("ManualALPCatControl", ZenmezoConsts.DtaMCat, (byte)rec.Val1, (byte)rec.Val2);
        }

        public override bool ManualALPInpControl(RequestParams param)
        {
            EditRec rec = param.Params;
            return SendCommand("ManualALPInpControl", ZenmezoConsts.DtaMInp, (byte)rec.Val1, (byte)rec.Val2);
        }

        public override bool SendPhone(RequestParams param)
        {
            return SendRows(param, PanelProcess.Pnl, () => ComServerBusinessLayer.GetPhones(PanelInfo.NodeId, SystemSettings.ZENMEZONo), r => _builder.FormatPhone(ref _pkt, r), "SendPhone");
        }

        public override bool SendFacility(RequestParams param)
        {
            if (param.Params != null && param.Params.Del)
            {
                Send(_builder.FormatFacilityCodes(ref _pkt), "SendFacility");
                return false;
            }
            return SendRows(param, PanelProcess.Pnl, () => ComServerBusinessLayer.DownloadFacility(PanelNumber), r => _builder.FormatFacilityCodes(ref _pkt, r), "SendFacility");
        }

        public override bool SendFormats(RequestParams param)
        {
            return SendRows(param, PanelProcess.Card, () => Item(param) > 0 ? ComServerBusinessLayer.DownloadFormat(Item(param)) : ComServerBusinessLayer.GetBadgeFormats(), r => _builder.FormatFormats(ref _pkt, r), "SendFormats");
        }

        public override bool SendHolidays(RequestParams param)
        {
            return SendRows(param, PanelProcess.Sched, () => HolidayRows(), r => _builder.FormatHolidays(ref _pkt, r), "SendHolidays");
        }

        private DataSet HolidayRows()
        {
            DataSet ds = Csbl.GetPanelConfigWithPanelHoliday(PanelNumber);
            if (ds != null)
            {
                foreach (DataTable table in ds.Tables)
                {
                    if (table.Columns.Contains("sDate"))
                    {
                        var result = new DataSet();
                        result.Tables.Add(table.Copy());
                        return result;
                    }
                }
            }
            return null;
        }

        public override bool SendInputs(RequestParams param)
        {
            return SendRows(param, PanelProcess.Inp, () => ComServerBusinessLayer.DownloadInputs(PanelNumber, Item(param)), r => _builder.FormatInputs(ref _pkt, r), "SendInputs");
        }

        public override bool SendRelays(RequestParams param)
        {
            if (param.Params != null && param.Params.Del)
            {
                Send(_builder.FormatRelays(ref _pkt, param.Params.Val1), "SendRelays");
                return false;
            }
            return SendRows(param, PanelProcess.Rel, () => ComServerBusinessLayer.DownloadRelays(PanelNumber, Item(param)), r => _builder.FormatRelays(ref _pkt, r), "SendRelays");
        }

        public override bool SendLinks(RequestParams param)
        {
            return SendRows(param, PanelProcess.Pnl, () => Csbl.DownloadLinks(PanelNumber, Item(param)), r => _builder.FormatLinks(ref _pkt, r), "SendLinks");
        }

        public override bool SendAlps(RequestParams param)
        {
            return SendConsumedRows(param, PanelProcess.Pnl, () => ComServerBusinessLayer.DownloadAlp(PanelNumber, Item(param)), rows => _builder.FormatAlps(ref _pkt, rows), "SendAlps");
        }

        public override bool SendEvts(RequestParams param)
        {
            return SendRows(param, PanelProcess.Pnl, () => ComServerBusinessLayer.DownloadEvt(PanelNumber, Item(param)), r => _builder.FormatAlpEvents(ref _pkt, r), "SendEvts");
        }

        public override bool SendCategories(RequestParams param)
        {
            return SendRows(param, PanelProcess.Pnl, () => ComServerBusinessLayer.DownloadCat(PanelNumber), r => _builder.FormatCategories(ref _pkt, r), "SendCategories");
        }

        public override bool SendReaders(RequestParams param)
        {
            return SendRows(param, PanelProcess.Rdr, () => ComServerBusinessLayer.DownloadReaders(PanelNumber, Item(param)), r => _builder.FormatReaders(ref _pkt, r), "SendReaders");
        }

        public override bool SendElevators(RequestParams param)
        {
            return SendConsumedRows(param, PanelProcess.Rdr, () => ComServerBusinessLayer.DownloadElevators(PanelNumber, Item(param)), rows => _builder.FormatElevators(ref _pkt, rows), "SendElevators");
        }

        public override bool SendSchedules(RequestParams param)
        {
            return SendRows(param, PanelProcess.Sched, () => Item(param) > 0 ? ComServerBusinessLayer.DownloadSchedules(Item(param), PanelNumber) : ComServerBusinessLayer.DownloadAllSchedulesByPanel(PanelNumber), r => _builder.FormatSchedules(ref _pkt, r), "SendSchedules");
        }

        public override bool SendAccessGroups(RequestParams param)
        {
            return SendRows(param, PanelProcess.AccGrp, () => ComServerBusinessLayer.DownloadAccessGroups(PanelNumber, Item(param)),
                r => _builder.FormatAccessGroups(ref _pkt, r, MiscUtils.CheckIntNull("RdrNo", r), PanelInfo.Solvetra2800), "SendAccessGroups");
        }

        /// <summary>
        /// One badge (delete), or the panel's badges from the database, as many per packet as the
        /// builder packs.
        /// </summary>
        public override bool SendBadges(RequestParams param)
        {
            EditRec rec = param.Params;
            if (rec != null && rec.Del && rec.Val4 > 0)
            {
                Send(_builder.FormatBadges(ref _pkt, rec.Val1, rec.Val4), "SendBadges");
                return false;
            }
            if (param.RowIndex > 0 && (param.LastResponse == RespError.Abort || param.LastResponse == RespError.MaxRetries))
                return false;
            StartJob(param, PanelProcess.Card);
            if (param.Dataset == null)
                param.Dataset = rec != null && rec.Val4 > 0
                    ? ComServerBusinessLayer.DownloadBadges(3, PanelNumber, rec.Val4, rec.Val1)
                    : ComServerBusinessLayer.DownloadBadges(1, PanelNumber, 0, 0);
            if (!MiscUtils.GotData(param.Dataset) || param.RowIndex >= param.Dataset.Tables[0].Rows.Count)
                return false;
            int row = param.RowIndex;
            int len = _builder.FormatBadges(ref _pkt, param.Dataset.Tables[0], ref row);
            if (len > 0)
                Send(len, "SendBadges");
            // the caller moves the row index on by one
            param.RowIndex = row - 1;
            return len > 0 && row < param.Dataset.Tables[0].Rows.Count;
        }

        public override bool FirmwareDownload(RequestParams param)
        {
            if (param.RowIndex == 0)
            {
                NotifyState((int)ZenmezoXPnlStatus.PnlFirm);
                _builder.FirmwareInitialize(PanelInfo.PanelType, PanelInfo.RawType);
            }
            else if (param.LastResponse == RespError.Abort || param.LastResponse == RespError.MaxRetries)
            {
                return AbortFirmware();
            }
            int len = _builder.FormatFirmware(ref _pkt, param.RowIndex == 0 ? 0 : 1);
            if (len <= 0)
                return false;
            Send(len, "FirmwareDownload");
            return true;
        }

        private bool AbortFirmware()
        {
            int len = _builder.FormatFirmware(ref _pkt, -1);
            if (len > 0)
                Send(len, "FirmwareDownload");
            return false;
        }

        /// <summary>
        /// A download request (Val1 = PanelDownloadType) queues the jobs that carry it out.
        /// </summary>
        public override bool DownloadItem(RequestParams param)
        {
            EditRec rec = param.Params ?? new EditRec();
            var all = new EditRec { Id = 0, Oper = rec.Oper };
            switch ((PanelDownloadType)rec.Val1)
            {
                case PanelDownloadType.Abort:
                    AbortDownload();
                    break;
                case PanelDownloadType.Firmware:
                    AddRequest(FirmwareDownload);
                    break;
                case PanelDownloadType.ResetApb:
                    AddRequest(SendApbReset, all);
                    break;
                case PanelDownloadType.Badges:
                    AddRequest(SendBadges, all);
                    break;
                case PanelDownloadType.Readers:
                    AddRequest(SendReaders, all);
                    break;
                case PanelDownloadType.Inputs:
                    AddRequest(SendInputs, all);
                    break;
                case PanelDownloadType.Relays:
                    AddRequest(SendRelays, all);
                    break;
                case PanelDownloadType.Links:
                    AddRequest(SendLinks, all);
                    break;
                case PanelDownloadType.BadgeFormats:
                    AddRequest(SendFormats, all);
                    break;
                case PanelDownloadType.AccessGroups:
                    AddRequest(SendAccessGroups, all);
                    break;
                case PanelDownloadType.TimeSchedules:
                case PanelDownloadType.Schedules:
                    AddRequest(SendSchedules, all);
                    break;
                case PanelDownloadType.FacilityCodes:
                    AddRequest(SendFacility, all);
                    break;
                case PanelDownloadType.Holidays:
                    AddRequest(SendHolidays, all);
                    break;
                case PanelDownloadType.CategoryCounters:
                    AddRequest(SendCategories, all);
                    break;
                case PanelDownloadType.Miscellaneous:
                    AddRequest(SendPhone, all);
                    break;
                case PanelDownloadType.InitializePanel:
                    AddRequest(SendIni, all);
                    SendConfigData();
                    break;
                case PanelDownloadType.Full:
                    AddRequest(SendIni, all);
                    SendConfigData();
                    AddRequest(SendFacility, all);
                    AddRequest(SendFormats, all);
                    AddRequest(SendSchedules, all);
                    AddRequest(SendHolidays, all);
                    AddRequest(SendAccessGroups, all);
                    AddRequest(SendReaders, all);
                    AddRequest(SendInputs, all);
                    AddRequest(SendRelays, all);
                    AddRequest(SendLinks, all);
                    AddRequest(SendCategories, all);
                    AddRequest(SendBadges, all);
                    GetFullStatus();
                    break;
            }
            return false;
        }

        #endregion
    }
}
