using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Data;
using System.Timers;
using VelriRex.Zenmezo.ConfigurationMgr;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol;
using VelriRex.KnownObjects;
using Telratix.Common;
using VelriRex.Logging;
using System.Data.OleDb;

namespace VelriRex.Zenmezo.ConfigurationMgr
{
	/// <summary>
	/// Implements polling thread process.
	/// </summary>
	/// <remarks>
	/// Inherits all methods and properties from CommManager.
	/// </remarks>
	public class caCommManager : CommManager
	{
        #region Private members

        private bool _terminate;
        private bool _keepAlive;
        private bool _forced;
        private System.Timers.Timer _keepAliveTimer;

        VelriRex.Zenmezo.Miscellaneous.XactRec _xactRec = new VelriRex.Zenmezo.Miscellaneous.XactRec(64);
        private DateTime _notifyPanelPollPeriod = DateTime.Now;
        private List<PanelBase> _nonRespondingPanels = new List<PanelBase>();
        private DateTime _lastCommuneCleanUpTime = DateTime.Now;
        private static ILog Log = Logger.GetLogger<caCommManager>();

        public static event DebugMessageCallbackEventHandler OnNotifyDebugMessage;
        public delegate void DebugMessageCallbackEventHandler(object sender, string e);
        public static event DebugPanelPollCallbackEventHandler OnNotifyDebugPanelPoll;
        public delegate void DebugPanelPollCallbackEventHandler(object sender, IComPortInterface com);

        public delegate void AbortDownloadDelegate(bool b);
        public static AbortDownloadDelegate SendAbortDownloadStatusMethod = null;

        private static bool _isDownloadAbort = false;
        private static readonly object _downloadAbortLock = new object();
        #endregion
        #region Public methods

        /// <summary>
        /// This is a static flag shared by all polling threads. It is read and cleared in the idle
        /// state of whichever thread first finds a panel with a pending request.
        /// </summary>
        public static void SendAbortDownloadStatus(bool b)
        {
            _isDownloadAbort = b;
           
        }

        private static bool TakeDownloadAbort()
        {
            lock (_downloadAbortLock)
            {
                if (!_isDownloadAbort)
                    return false;
                _isDownloadAbort = false;
                return true;
            }
        }

        private void NotifyDebugMessage(string e)
        {
            string msg = string.Format("{0} : {1}", DateTime.Now.ToString("MM/dd HH:mm:ss.fff"), e);
            // Raise the event by using the () operator.
            if (OnNotifyDebugMessage != null)
                OnNotifyDebugMessage(this, msg);
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("NotifyDebugMessage(): msg= {0}", msg);
        }
        private void NotifyDebugPanelPoll(IComPortInterface com)
        {
            // Raise the event by using the () operator.
            if (OnNotifyDebugPanelPoll != null && DateTime.Now > _notifyPanelPollPeriod)
            {
                // Poll notifications are throttled to at most one per 100 ms.
                _notifyPanelPollPeriod = DateTime.Now.AddMilliseconds(100);
                OnNotifyDebugPanelPoll(this, com);
            }
        }
        private void OnKeepAlive(Object source, ElapsedEventArgs e)
        {
            // The timer thread only flips this flag, and the polling thread reads it when
            // servicing non-polled panels.
            _keepAlive = !_keepAlive;
        }
        /// <summary>
        /// Terminates polling thread.
        /// </summary>
        /// <param name="forced">Flag if termination is being forced</param>
        public override void Terminate(bool forced)
        {
            _forced = forced;
            _terminate = true;
        }
        /// <summary>
        /// Maps an operation code to a readable name for the debug log. Unlisted codes return
        /// "Other".
        /// </summary>
        string OpDecodeStr(int oper)
        {
            string result = "Other";
            switch (oper)
            {
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.DownloadRequest:
                    result = "DownloadRequest";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.ManualDoorControl:
                    result = "ManualDoorControl";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.ManualRelayControl:
                    result = "ManualRelayControl";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.ManualLinkControl:
                    result = "ManualLinkControl";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.BadgeEdit:
                    result = "BadgeEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.PanelEdit:
                    result = "PanelEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.ReaderEdit:
                    result = "ReaderEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.InputEdit:
                    result = "InputEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.RelayEdit:
                    result = "RelayEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.IOLinkEdit:
                    result = "IOLinkEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.ActivityLinkEdit:
                    result = "ActivityLinkEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.DeleteALPEventLink:
                    result = "DeleteALPEventLink";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.CategoryCountEdit:
                    result = "CategoryCountEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.FacilityCodeEdit:
                    result = "FacilityCodeEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.BadgeFormatEdit:
                    result = "BadgeFormatEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.TimeScheduleEdit:
                    result = "TimeScheduleEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.AccessGroupEdit:
                    result = "AccessGroupEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.HolidayEdit:
                    result = "HolidayEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.SystemSettingsEdit:
                    result = "SystemSettingsEdit";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.TelratixArmDisarm:
                    result = "TelratixArmDisarm";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.ApbBroadcast:
                    result = "ApbBroadcast";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.SetCategoryCounter:
                    result = "SetCategoryCounter";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.ManualAlpControl:
                    result = "ManualALPControl";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.DeleteBadges:
                    result = "DeleteBadges";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.ResetRequest:
                    result = "RequestStatus";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.Lockdown:
                    result = "LockDown";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.GlobalAlpCatControl:
                    result = "GlobalALPCategoryControl";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.GlobalAlpInpControl:
                    result = "GlobalALPInputControl";
                    break;
                case VelriRex.KnownObjects.CommunicationMetadata.Operations.ScheduleChange:
                    result = "TimeScheduleChange";
                    break;
            }
            return result;
        }
        /// <summary>
        /// Initiates Panel Command
        /// </summary>
        /// <param name="ds">Dataset element</param>
        /// <param name="pnl">Panel packet type</param>
        /// <param name="pktId">Packet up routing packet based identifier</param>
        /// <returns>True if handled, false if not</returns>
        private bool QueueCommandToPanel(DataSet ds, PanelBase pnl, int pktId)
        {
            bool packetAccepted = false;
            VelriRex.Zenmezo.Miscellaneous.EditRec commandRec = new VelriRex.Zenmezo.Miscellaneous.EditRec();
            int panelId = pnl.PanelNumber;

            // Operation and Key1 are cast with no null check, so they must always be present. Key2
            // to Key5 and IsDelete default to 0 or false when null. Key4 is read as long, the
            // others as int.
            commandRec.Oper = (int)ds.Tables[0].Rows[0]["Operation"];
            commandRec.Val1 = (int)ds.Tables[0].Rows[0]["Key1"];
            commandRec.Val2 = ds.Tables[0].Rows[0].IsNull("Key2") ? 0 : (int)ds.Tables[0].Rows[0]["Key2"];
            commandRec.Val3 = ds.Tables[0].Rows[0].IsNull("Key3") ? 0 : (int)ds.Tables[0].Rows[0]["Key3"];
            commandRec.Val4 = ds.Tables[0].Rows[0].IsNull("Key4") ? 0 : (long)ds.Tables[0].Rows[0]["Key4"];
            commandRec.Val5 = ds.Tables[0].Rows[0].IsNull("Key5") ? 0 : (int)ds.Tables[0].Rows[0]["Key5"];
            commandRec.Del = ds.Tables[0].Rows[0].IsNull("IsDelete") ? false : (bool)ds.Tables[0].Rows[0]["IsDelete"];

            commandRec.Id = pktId;
            // The timestamp is compared against DateTime.UtcNow in the manual-control cases, so
            // stored values must be UTC or the 5-minute window is shifted.
            commandRec.Time = ds.Tables[0].Rows[0].IsNull("TimStamp") ? DateTime.UtcNow : (DateTime)ds.Tables[0].Rows[0]["TimStamp"];

            // The metadata is read from the Metadata column of the first row, and the debug
            // message below handles a null result.
            CommunicationMetadata metadata = MetadataSerializer.Deserialize<CommunicationMetadata>(MiscUtils.CheckNull("Metadata", ds.Tables[0].Rows[0]));

            NotifyDebugMessage(string.Format("Panel : {0} \t Oper: {1} ( {2} ) \t Val1: {3} \t Val2: {4} \t Val3: {5} \t Val4: {6} \t Del: {7} \t RecId: {8} \t Time: {9} \t {10}",
                panelId, commandRec.Oper, OpDecodeStr(commandRec.Oper), commandRec.Val1, commandRec.Val2, commandRec.Val3, commandRec.Val4,
                commandRec.Del, commandRec.Id, commandRec.Time, metadata == null ? "Null Metadata" : metadata.ToString()));
            // When the metadata says no download is needed, every operation is skipped and the
            // record is released below. The operation switch only runs for records that need
            // controller work.
            if (metadata != null && metadata.RequireDownload)
            {
                switch (commandRec.Oper)
                {
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.DownloadRequest:

                        // Only these three Val1 values clear the non-APB request flag and may
                        // raise a panel alert. Any other download request is only queued.
                        if (commandRec.Val1 == 1 ||
                            commandRec.Val1 == 17 ||
                            commandRec.Val1 == 15)
                        {
                            // reset request flag before a new  request is serviced
                            pnl.ClearNonApbRequest();

                            // is this a new request or a part of a pending sequence
                            if (!pnl.IsPanelRequest)
                            {
                                _xactRec.Device = (byte)commandRec.Val1;
                                // The status code sent depends on whether Val1 is 1 or one of the
                                // other two accepted values.
                                _xactRec.Status = (byte)(commandRec.Val1 != 1 ? 21 : 22);

                                // The zone id is carried in the Time field of the record and
                                // truncated to 16 bits.
                                _xactRec.Time = (ushort)((caPanel)pnl).PanelInfo.ZoneId;
                                // assume first time, therefore nothing has gotten to panel yet
                                ((caPanel)pnl).ComDevice.AlertProcessor.ProcessPanelAlert(_xactRec, pnl.PanelNumber, false);

                            }
                            pnl.IsPanelRequest = false;
                        }
                        // request to log current status
                        pnl.InsertRequest(new RequestMethod(pnl.DownloadItem), commandRec);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.ManualDoorControl:
                        // panel maintains its own timer so the time stamp validation can be excluded
                        if (DateTime.Compare(DateTime.UtcNow, commandRec.Time.AddMinutes(5)) <= 0)
                        {
                            pnl.InsertRequest(new RequestMethod(pnl.ManualDoorControl), commandRec);
                        }
                        else
                        {
                            packetAccepted = true; // no further processing required
                            pnl = null;
                        }
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.ManualRelayControl:
                        // panel maintains its own timer so the time stamp validation can be excluded
                        if (DateTime.Compare(DateTime.UtcNow, commandRec.Time.AddMinutes(5)) <= 0)
                        {
                            pnl.InsertRequest(new RequestMethod(pnl.ManualRelayControl), commandRec);
                        }
                        else
                        {
                            packetAccepted = true; // no further processing required
                            pnl = null;
                        }
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.ManualLinkControl:
                        // panel maintains its own timer so the time stamp validation can be excluded
                        if (DateTime.Compare(DateTime.UtcNow, commandRec.Time.AddMinutes(5)) <= 0)
                        {
                            pnl.InsertRequest(new RequestMethod(pnl.ManualLinkControl), commandRec);
                        }
                        else
                        {
                            packetAccepted = true; // no further processing required
                            pnl = null;
                        }
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.BadgeEdit:
                        if (metadata.RequireDownload)
                        {
                            pnl.AddRequest(new RequestMethod(pnl.SendBadges), commandRec);
                            // also download the holidays when they require it
                            if (metadata.Extra2 is HolidayMetadata)
                            {
                                HolidayMetadata holidayMetadata = metadata.Extra2 as HolidayMetadata;
                                if (holidayMetadata != null && holidayMetadata.RequireDownload)
                                {
                                    pnl.AddRequest(new RequestMethod(pnl.SendHolidays));
                                }
                            }
                        }
                        else
                        {
                            packetAccepted = true; // no further processing
                            pnl = null;
                        }
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.PanelEdit:
                        // delete will disable the panel being
                        if (commandRec.Del)
                        {
                            // A delete only disables the panel. Nothing is queued, and pnl is set
                            // to null below so the record is released at once.
                            pnl.Enabled = false; // optimize on disable.
                        }
                        else
                        {
                            // The operation code is rewritten before NotifyConfig so listeners see
                            // the code they expect for general panel configuration, not the
                            // database operation.
                            commandRec.Oper = 5;
                            // this transaction is for panel general configurations
                            pnl.InitializePanelInfo();
                            // this notification also does determines if link routing information is valid, if not sets and request an update
                            CommManager.NotifyConfig(commandRec);
                        }
                        // Both branches of the panel edit finish here without panel traffic, so
                        // the record is always released.
                        packetAccepted = true;
                        pnl = null;
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.ReaderEdit:
                        ((caPanel)pnl).SetApbBits();
                        pnl.AddRequest(new RequestMethod(pnl.SendReaders), commandRec);
                        // elevator optimize for basic elevators
                        if (((caPanel)pnl).PanelInfo.HasElevators && ((caPanel)pnl).PanelInfo.HardwareType > 2)
                        {
                            pnl.AddRequest(new RequestMethod(pnl.SendElevators), commandRec);
                        }
                        // Access groups and schedules are always queued after a reader edit. This
                        // follows the readers into the panel queue in this order.
                        pnl.AddRequest(new RequestMethod(pnl.SendAccessGroups));
                        RequestSendSchedule(pnl, metadata);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.InputEdit:
                        pnl.AddRequest(new RequestMethod(pnl.SendInputs), commandRec);
                        RequestSendSchedule(pnl, metadata);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.RelayEdit:
                        pnl.AddRequest(new RequestMethod(pnl.SendRelays), commandRec);
                        RequestSendSchedule(pnl, metadata);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.IOLinkEdit:
                        pnl.AddRequest(new RequestMethod(pnl.SendLinks), commandRec);
                        RequestSendSchedule(pnl, metadata);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.ActivityLinkEdit:
                        pnl.AddRequest(new RequestMethod(pnl.SendAlps), commandRec);
                        RequestSendSchedule(pnl, metadata);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.DeleteALPEventLink:
                        // this parameter controls serial actions with this packet transaction
                        commandRec.Del = true;
                        // request log only the links changes, configuration was handled by panel controller
                        pnl.AddRequest(new RequestMethod(pnl.SendEvts), commandRec);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.CategoryCountEdit:
                        // get access to update counters
                        pnl.AddRequest(new RequestMethod(pnl.SendCategories), commandRec);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.FacilityCodeEdit:
                        pnl.AddRequest(new RequestMethod(pnl.SendFacility), commandRec);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.BadgeFormatEdit:
                        pnl.AddRequest(new RequestMethod(pnl.SendFormats), commandRec);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.TimeScheduleEdit:
                        pnl.AddRequest(new RequestMethod(pnl.SendSchedules), commandRec);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.AccessGroupEdit:
                        pnl.AddRequest(new RequestMethod(pnl.SendAccessGroups), commandRec);
                        RequestSendSchedule(pnl, metadata);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.HolidayEdit:
                        pnl.AddRequest(new RequestMethod(pnl.SendHolidays), commandRec);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.SystemSettingsEdit:
                        packetAccepted = true; // no further processing required
                        pnl = null;
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.TelratixArmDisarm:
                        pnl.InsertRequest(new RequestMethod(pnl.SendTelratixArmDisarm), commandRec);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.ApbBroadcast:

                        // panel maintains its own timer so the time stamp validation can be excluded
                        if (DateTime.Compare(DateTime.UtcNow, commandRec.Time.AddMinutes(5)) <= 0)
                        {
                            // determine how to notify the panel of the ALPs status.
                            commandRec.Oper = 4;
                            CommManager.NotifyConfig(commandRec);
                        }
                        // no further processing
                        packetAccepted = true;
                        pnl = null;
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.SetCategoryCounter:
                        pnl.AddRequest(new RequestMethod(pnl.SendCategoryValue), commandRec);
                        break;
                    // This literal case value is matched separately from the named operations.
                    case 23:
                        // has been handled by the database
                        // reset accumulator as quickly as possible
                        pnl.InsertRequest(new RequestMethod(pnl.SendApbReset), commandRec);
                        csbl.DoResetApb(commandRec.Val2);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.ManualAlpControl:
                        // panel maintains its own timer so the time stamp validation can be excluded
                        if (DateTime.Compare(DateTime.UtcNow, commandRec.Time.AddMinutes(5)) <= 0)
                        {
                            pnl.InsertRequest(new RequestMethod(pnl.ManualAlpControl), commandRec);
                        }
                        else
                        {
                            packetAccepted = true; // no further processing required
                            pnl = null;
                        }
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.DeleteBadges:
                        // A positive Val4 means a partial batch. Zero or a missing Key4 (read as
                        // 0) goes to the full batch delete.
                        if (commandRec.Val4 > 0) // badge partial batch delete
                        {
                            if (metadata.RequireDownload)
                            {
                                // initiate the operation either way
                                commandRec.Del = true;
                                pnl.AddRequest(new RequestMethod(pnl.SendBadges), commandRec);

                                // delete all the holidays in that badge if supported!
                                if (metadata.Extra2 is HolidayMetadata)
                                {
                                    HolidayMetadata holidayMetadata = metadata.Extra2 as HolidayMetadata;
                                    if (holidayMetadata != null && holidayMetadata.RequireDownload)
                                    {
                                        pnl.AddRequest(new RequestMethod(pnl.SendHolidays));
                                    }
                                }
                            }
                        }
                        else // badge full batch delete
                        {
                            // The full delete passes only the record Id, not the command record.
                            // csbl.UpdateComBadge(-1, -1) then starts the follow-on sequence.
                            pnl.AddRequest(new RequestMethod(pnl.SendBadges), (int)commandRec.Id);
                            csbl.UpdateComBadge(-1, -1);          // kick-off the sequence of actions
                        }
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.ResetRequest:
                        // had originally come from a panel report, directly from panel BL on behalf of a session
                        ((caPanel)pnl).SetGetFullStatusFlag();
                        // The full status flag is set before the record is released with the
                        // ResetRequest operation.
                        csbl.GetLinkNextComm(panelId, commandRec.Id, false, CommunicationMetadata.Operations.ResetRequest);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.Lockdown:
                        // Del is always cleared here, whatever the database row held.
                        commandRec.Del = false;     // clear lockdown flag
                        pnl.AddRequest(new RequestMethod(pnl.SendLockdown), commandRec);
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.GlobalAlpCatControl:
                        // panel maintains its own timer so the time stamp validation can be excluded
                        if (DateTime.Compare(DateTime.UtcNow, commandRec.Time.AddMinutes(5)) <= 0)
                        {
                            pnl.InsertRequest(new RequestMethod(pnl.ManualALPCatControl), commandRec);
                        }
                        else
                        {
                            packetAccepted = true; // no further processing required
                            pnl = null;
                        }
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.GlobalAlpInpControl:
                        // panel maintains its own timer so the time stamp validation can be excluded
                        if (DateTime.Compare(DateTime.UtcNow, commandRec.Time.AddMinutes(5)) <= 0)
                        {
                            pnl.InsertRequest(new RequestMethod(pnl.ManualALPInpControl), commandRec);
                        }
                        else
                        {
                            packetAccepted = true; // no further processing required
                            pnl = null;
                        }
                        break;
                    case VelriRex.KnownObjects.CommunicationMetadata.Operations.ScheduleChange:
                        // request to log current status
                        pnl.AddRequest(new RequestMethod(pnl.SendScheduleChange), commandRec);
                        break;
                    default:
                        // if we don't service the packet and no exceptions were required it is assumed accepted
                        packetAccepted = true; // no further processing required
                        pnl = null;
                        break;
                }
            }
            else
            {
                packetAccepted = true; // no further processing required
                pnl = null;
            }

            // if we don't have anything to do get the next packet from DB to release the DB from holding the record
            if (pnl == null)
            {
                // Any path that sets pnl to null ends up here. Passing the record Id releases the
                // database record so the queue can advance. Without this call, an expired, skipped
                // or unhandled command would block every later command for this panel.
                csbl.GetLinkNextComm(panelId, commandRec.Id, false);    // get that service request off the queue
            }

            return packetAccepted;
        }
        /// <summary>
        /// Queues schedule downloads after an edit, only when the schedule metadata in Extra2 asks
        /// for it. With a non-empty id list in Extra3, one request per schedule id is queued. An
        /// empty list or no list queues a single request for all schedules. Exceptions are logged
        /// and swallowed, so the caller's queuing goes on.
        /// </summary>
        private void RequestSendSchedule(PanelBase pnl, CommunicationMetadata metadata)
        {
            try
            {
                if (metadata != null && pnl != null)
                {
                    if (metadata.Extra2 is ScheduleMetadata)
                    {
                        ScheduleMetadata scheduleMetadata = metadata.Extra2 as ScheduleMetadata;
                        if (scheduleMetadata != null && scheduleMetadata.RequireDownload)
                        {
                            if (metadata.Extra3 is List<int>)
                            {
                                List<int> schedules = metadata.Extra3 as List<int>;
                                if (schedules.Count > 0)
                                {
                                    foreach (int schedule in schedules)
                                    {
                                        // Each request gets its own record with only Val1 set to
                                        // the schedule id. The other fields keep their defaults.
                                        VelriRex.Zenmezo.Miscellaneous.EditRec commandRec = new VelriRex.Zenmezo.Miscellaneous.EditRec();
                                        commandRec.Val1 = schedule;
                                        pnl.AddRequest(new RequestMethod(pnl.SendSchedules), commandRec);
                                    }
                                }
                                else
                                {
                                    pnl.AddRequest(new RequestMethod(pnl.SendSchedules));
                                }
                            }
                            else
                            {
                                pnl.AddRequest(new RequestMethod(pnl.SendSchedules));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Utils.ZenmezoErrorLogger("RequestSendSchedule: " + exc.Message);
            }
        }
        /// <summary>
        /// Builds a debug summary such as "ComPorts : 1-3, Panels : 5-6-7". The leading dashes are
        /// trimmed off.
        /// </summary>
        private string ComPanelsToPoll()
        {
            string panels = string.Empty;
            string coms = string.Empty;
            foreach(IComPortInterface com in ComPortList)
            {
                coms += "-" + com.ComPort.ToString();
                foreach (PanelBase pnl1 in com.PanelList)
                {
                    panels += "-" + pnl1.PanelNumber.ToString();
                }
            }
            return string.Format("ComPorts : {0}, Panels : {1}", coms.Trim(new char[] { '-' }), panels.Trim(new char[] { '-' }));
        }
        /// <summary>
        /// Picks the sleep before each port is serviced. It is 2 ms if any panel on a busy port is
        /// not responding, the port's poll delay if there are several panels but none have
        /// requests, and 1 ms otherwise. Single-panel idle ports are handled after this block. Any
        /// exception is swallowed, so polling goes on without a delay.
        /// </summary>
        private void ApplyPollingDelay(IComPortInterface com, List<IComPortInterface> comsPerThread)
        {
            try
            {
                if (com.PanelList != null && com.PanelList.Count > 0)
                {
                    if (com.PanelList.FindAll(p => p.RequestPending).Count > 0 || com.PanelList.Count > 1)
                    {
                        if (com.PanelList.FindAll(p => p.NotResponding).Count > 0)
                        {
                            Thread.Sleep(2);
                            return;
                        }
                        // no packets to send, so sleep for default delay otherwise
                        if (com.PanelList.Count > 1 && com.PanelList.FindAll(p => p.RequestPending).Count == 0)
                        {
                            Thread.Sleep((int)com.CurrentPollDelay);
                            return;
                        }
                        Thread.Sleep(1);
                        return;
                    }
                }
                // Across all ports of this thread, a 1 ms sleep is used only if there are several
                // ports, this one has panels, and some panel anywhere has a request pending.
                // Otherwise the port's full poll delay applies.
                var packetsExist = comsPerThread.SelectMany(s => s.PanelList.Where(p => p.RequestPending)).Count() > 0;
                if (comsPerThread.Count > 1 && com.PanelList.Count > 0 && packetsExist)
                    Thread.Sleep(1);
                else
                    Thread.Sleep((int)com.CurrentPollDelay);
            }
            catch { }
        }
        /// <summary>
        /// Every few ms this process searches for work to do, 
        /// if found proceeds to do the work.
        /// It looks for database updates and translates them into outbound
        /// messages, looks for responses from outbound messages and stores
        /// them in the databasae and finally provides diagnostic inforamtion.
        /// </summary>
        public override void CommThreadExecute()
        {
            IComPortInterface comPanel = null;
            NotifyDebugMessage(string.Format("Polling Thread Started, id: {0} For {1}", ComTask.Name, ComPanelsToPoll()));
            while (!_terminate)
            {
                try
                {
                    // remove all the comports without any panels
                    ComPortList.RemoveAll(w => w.PanelList.Count == 0);
                    // no com ports, means no panels to process, meaning everything has been done in the thread
                    // so we can exit
                    if (ComPortList.Count == 0)
                        break;

                    // This keeps fault com ports from seriously influencing overall performance
                    if (ComPortList.FindAll(p => p.ComFailed).Count > 0)
                    {
                        Thread.Sleep(250); // Extended to handle large UPS environment
                    }

                    foreach (IComPortInterface com in ComPortList)
                    {
                        try
                        {
                            // Delay the thread a little to ensure that we can process the request before getting next one
                            ApplyPollingDelay(com, ComPortList);

                            comPanel = com;
                            if (com == null)
                                break;

                            // if this is the first time through the polling thread then log a start event
                            if (CommManager._startup)
                            {
                                CommManager._startup = false;
                                _xactRec.Status = 53;
                                _xactRec.Time = 0;
                                _xactRec.Date = 0;
                                _xactRec.Device = 0;
                                ((caPanel)com.CurrentPanel).ComDevice.AlertProcessor.ProcessGenericAlert(_xactRec);
                            }
                            // doesn't deal with it 
                            if (com.SuspendProcessing)
                            {
                                com.SuspendProcessing = false;
                                continue;
                            }

                            // One keep-alive timer is created per manager, the first time a
                            // non-polled port is seen. Every 30 s it flips _keepAlive, and this
                            // value is passed to ServiceNonPolledPanel.
                            if (com.NoPolling && _keepAliveTimer == null)
                            {
                                // Create the keep-alive timer.
                                _keepAliveTimer = new System.Timers.Timer();
                                // Hook up the Elapsed event for the timer.
                                _keepAliveTimer.Elapsed += OnKeepAlive;
                                _keepAliveTimer.Interval = 30000; // 30 seconds
                                _keepAliveTimer.AutoReset = true;
                                _keepAliveTimer.Start();
                            }

                            // make sure the connection is open, if this is a Socket that
                            // handles multiple panels at a single port this is where we
                            // will switch to the next available panel (the only difference
                            // in the protocols other than packetization techniques)
                            com.OpenConnection();

                            // if the Socket is ready for communication
                            if (com.ReadyForCommunication)
                            {
                                // fetch the next panel to talk to
                                PanelBase pnl = com.CurrentPanel;
                                // if the communication failed alert about the failure being restored
                                if (com.ComFailed)
                                {
                                    com.ComFailed = false;
                                    _xactRec.Status = 50;
                                    try
                                    {
                                        _xactRec.Time = (ushort)((caPanel)com.CurrentPanel).PanelInfo.ZoneId;
                                        _xactRec.Device = (byte)com.ComPort;
                                        com.AlertProcessor.ProcessGenericAlert(_xactRec);
                                    }
                                    catch (Exception exc)
                                    {
                                        Utils.ZenmezoErrorLogger("CommThreadExecute 1 : " + exc.Message);
                                    }
                                }
                                // handle panels that are not polled, to prevent comms timeouts
                                // on events etc
                                com.ServiceNonPolledPanel(pnl, _keepAlive);

                                // was this panel in a timed wait...
                                if (pnl.TimedWait)
                                {
                                    // put it aside for a later visit...
                                    com.PollState = PollState.TimedPanelWait;
                                }

                                // panel specific processing based on poll state
                                switch (com.PollState)
                                {
                                    case PollState.Idle:
                                        // A disabled panel has its links removed, and the rest of
                                        // this port's work is skipped for this pass.
                                        if (!pnl.Enabled)
                                        {
                                            ComInfo.RemovePanelLinks(pnl.PanelNumber);
                                            continue;
                                        }
                                        int id = com.ServiceIdleState(pnl);
                                        // A positive id from the idle service is released in the
                                        // database, and DataPending is set so the next record gets
                                        // fetched.
                                        if (id > 0)
                                        {
                                            csbl.GetLinkNextComm(pnl.PanelNumber, id, false);
                                            pnl.DataPending = true;
                                        }
                                        // The abort flag is shared by all threads and cleared by
                                        // the first one that sees it with a pending request. If
                                        // AbortDownload returns anything other than -1, the next
                                        // download record for the panel is released as well.
                                        if (((caPanel)pnl).RequestPending && TakeDownloadAbort())
                                        {
                                            if (((caPanel)pnl).AbortDownload() != -1)
                                            {
                                                // Abort the next Panel Packet
                                                csbl.GetLinkNextComm(pnl.PanelNumber, 0, false, CommunicationMetadata.Operations.DownloadRequest);
                                                pnl.DataPending = true;
                                            }

                                        }
                                        // is there any data waiting to be processed for this panel?
                                        DataSet ds;
                                        // Fetches a new command only when the idle service did not
                                        // return -1, the panel has data pending and no request is
                                        // still queued. Until the queued request finishes, later
                                        // database records stay in place.
                                        if (id != -1 && (pnl.DataPending) && !((caPanel)pnl).RequestPending)
                                        {
                                            // yes, get next record to process
                                            ds = csbl.GetLinkNextComm(pnl.PanelNumber, 0, false);
                                            if (ds != null)
                                            {
                                                // The return value becomes DataPending. False means
                                                // the record was queued to the panel, so the loop
                                                // waits for that request to finish. True means the
                                                // record was released without queuing, so the next
                                                // idle pass fetches another record straight away.
                                                pnl.DataPending = QueueCommandToPanel(ds, pnl, (int)ds.Tables[0].Rows[0]["Id"]);
                                            }
                                            else
                                            {
                                                // something went wrong with database
                                                pnl.DataPending = false;
                                            }
                                        }
                                        else if (pnl.DataPending && pnl.NotResponding) // No sense tie up IA while it's down.
                                        {
                                            ds = csbl.GetLinkNextComm(pnl.PanelNumber, 0, false);
                                            if (ds != null)
                                                csbl.GetLinkNextComm(pnl.PanelNumber, MiscUtils.CheckIntNull("Id", ds.Tables[0].Rows[0]), false);
                                            pnl.DataPending = false;
                                        }
                                        break;

                                    case PollState.RespWait:
                                        // process panel packet tasks/alerts
                                        int alertId = 0;
                                        bool waiting = pnl.HandleResponseWait(ref alertId);
                                        // A non-zero alert id from the response wait is released
                                        // in the database, and DataPending is set.
                                        if (alertId != 0)
                                        {
                                            csbl.GetLinkNextComm(pnl.PanelNumber, alertId, false);
                                            pnl.DataPending = true;
                                        }
                                        if (waiting)
                                        {
                                            // we need more processing time
                                            break;
                                        }
                                        // move on to next panel
                                        pnl = com.NextPanel; // the previous operation may have incremented the index to a valid value.
                                        com.PollState = PollState.Idle;
                                        break;

                                    case PollState.TimedComWait:
                                        // Complete the full timeout period of 1s
                                        // and do not interrupt waiting port.
                                        pnl.HandleComWait();
                                        break;

                                    case PollState.TimedPanelWait:

                                        // asking for livecard data... preempts outbound data
                                        pnl.HandlePanelWait();
                                        // move on to next panel
                                        pnl = com.NextPanel; // the previous operation may have incremented the index to a valid value.
                                        com.PollState = PollState.Idle;
                                        break;
                                    default:
                                        // nothing to do in this case
                                        break;
                                }// switch
                            } // if panel is ready for communication
                            else
                            {
                                if (!com.ComFailed)
                                {
                                    // failed to communicate with panel TimedComWait will kick in not allowing for 
                                    // faulty serial devices to influence others. We can consider this port DEAD
                                    // for a configurable number of seconds.
                                    if (++com.ComErrorCount > 4)
                                    {
                                        // mark it as such
                                        com.ComFailed = true;
                                        _xactRec.Status = 51;
                                        try{
                                            _xactRec.Time = (ushort)((caPanel)com.CurrentPanel).PanelInfo.ZoneId;
                                            _xactRec.Device = (byte)com.ComPort;
                                            com.AlertProcessor.ProcessGenericAlert(_xactRec);

                                            foreach (PanelBase pan in com.PanelList)
                                            {
                                                if (pan.Enabled && !pan.NotResponding)
                                                {
                                                    pan.Panel.ReportPanelNoResponse();
                                                }
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            Utils.ZenmezoErrorLogger("1. CommMgr: " + exc.Message);
                                        }
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // While the port is failed, each pass advances to the next
                                        // panel. Each panel is recorded at most once in the
                                        // non-responding list.
                                        PanelBase tgtPanel = com.NextPanel;
                                        if (tgtPanel != null)
                                        {
                                            if (_nonRespondingPanels.Find(p => p == tgtPanel) != tgtPanel)
                                            {
                                                _nonRespondingPanels.Add(tgtPanel);
                                            }
                                            ((caPanel)tgtPanel).HandleNotReadyForCommunication();
                                            // Notify backend for retry..
                                            if ((DateTime.Now - _lastCommuneCleanUpTime).TotalSeconds > 30)
                                            {
                                                foreach (var rp in _nonRespondingPanels)
                                                { csbl.GetLinkNextComm(rp.PanelNumber, 0, false, CommunicationMetadata.Operations.ResetRequest); }
                                                _nonRespondingPanels.Clear();
                                                _lastCommuneCleanUpTime = DateTime.Now;
                                            }
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        Utils.ZenmezoErrorLogger("CommThreadExecute 2 : " + exc.Message);
                                    }
                                    // A failed port skips the poll debug notification and the
                                    // terminate check for this port.
                                    continue;
                                }
                            } // if panel is not ready for communication
                            // We've gone through all the ports checking for ports that
                            // need service. If we did not handle this port, move on to next one.
                            // If we did handle the port process this port and check if we should quit
                            if (_terminate) break;
                            NotifyDebugPanelPoll(com);
                        } 
                        catch (Exception exc)
                        {
                            // Errors for one port are logged, and the loop continues with the
                            // remaining ports.
                            if (Log != null)
                                Log.ErrorFormat("CommThreadExecute - Panel poll main loop : Error : {0} ", exc);
                        }
                    } // foreach
                } //try
                catch (Exception exc)
                {
                    // Errors outside the per-port loop are written to the Windows event log, and
                    // the while loop retries.
                    EventLog.WriteEntry("ZENMEZO Service - Polling Thread", exc.Message, EventLogEntryType.Error);
                }
            } // while
            if (_keepAliveTimer != null)
            {
                _keepAliveTimer.Stop();
                _keepAliveTimer.Dispose();
                _keepAliveTimer = null;
            }
            NotifyDebugMessage(string.Format("Polling Thread Shutdown, id: {0}", ComTask.Name));
            // The stop alert is raised only on a forced termination, and only if some port was
            // handled. _shutdown is shared and cleared first, so just one thread sends it.
            if (_forced && comPanel != null && CommManager._shutdown)
            {
                try
                {
                    CommManager._shutdown = false;
                    _xactRec.Status = 52;
                    _xactRec.Time = 0;
                    _xactRec.Date = 0;
                    _xactRec.Device = 0;
                    ((caPanel)comPanel.CurrentPanel).ComDevice.AlertProcessor.ProcessGenericAlert(_xactRec);
                }
                catch (Exception exc)
                {
                    Utils.ZenmezoErrorLogger("2. CommMgr: " + exc.Message);
                }
            }

            // the communication management has closed, record notifies dlg to update ui on comm shutdown
            CommManager.NotifyConfig(new VelriRex.Zenmezo.Miscellaneous.EditRec() { Oper = 2 });
        }

        #endregion
    }
}
/* 
 * End Of File 
 */
