/*
 * Turns decoded panel transactions (XactRec) into alert records and queues them for storage and
 * delivery. Each public Process*Alert method builds a fresh caAlertData with InitEvent and names
 * it from database rows for the panel, reader, input, relay, link or counter. It picks class,
 * description and status through SetClassDescText, then sets priority and response flags from the
 * per-instance _eventRec and _param2 fields, and hands the alert to SendEvent unless the lookup
 * failed or a rule suppresses it. SendEvent only enqueues: one background task, started with the
 * static subscriber by the first instance, drains the queue into DoSendEvent, which writes the
 * event through AddNewEvent and pushes it to the message server, while a 20-second timer
 * reactivates a dead subscriber. Card alerts also update anti-passback in-list state, badge enable
 * state and alarm shunts, may auto-enroll unknown badges from a config file, and several paths
 * raise OnNotifyTransaction.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Cbl;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.InfoLogger;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Messaging;
using Telratix.Common;
using Timer = System.Timers.Timer;
using Constants = VelriRex.Zenmezo.Miscellaneous.Constants;

namespace VelriRex.Zenmezo.TransactionModule
{
    /// <summary>
    /// Summary description for AlertProcessor.
    /// </summary>
    public class AlertProcessor
    {
        // Delegate for Selecting Transactions to be displayed
        public delegate void SetXactCallbackEventHandler(object sender, VelriRex.Zenmezo.Miscellaneous.XactEventArgs e);
        /// <summary>
        /// Raised only through NotifyTransactionEvent, under _eventLock, for anti-passback flag
        /// changes, first-in/last-out area events, link activation and activity-link up stamps. The
        /// sender is always a new plain object, so handlers must rely on the EditRec carried in the
        /// args. The event is static, so every AlertProcessor instance feeds the same subscribers.
        /// </summary>
        public static event SetXactCallbackEventHandler OnNotifyTransaction;

        // Object for creating and registering alert subscribers
        static SubscriberObject zenmezoAlertSubscriber;

        // for Alert data using queue
        private static Queue<caAlertData> _AlertDataQueue;

        /// <summary>
        /// Shared by DoSendEvent and NotifyTransactionEvent across all instances, so the database
        /// write and server send for one alert and any transaction notification never overlap.
        /// </summary>
        private static object _eventLock = new object();

        //Timer for activating the subscriber at regular intervals
        static Timer _messagingTimer = null;

        #region Member data
        // Access to common functions
        VelriRex.Cbl.ComServerBusinessLayer csbl = Cbl.ComServerBusinessLayer.NonCallbackInstance;

        // Container for a panel event
        VelriRex.Zenmezo.Miscellaneous.EventRecord _eventRec = new VelriRex.Zenmezo.Miscellaneous.EventRecord();

        private string _param1 = null;
        /// <summary>
        /// Holds the PriorityIndex of the event class row last matched by SetClassDescText, or that
        /// call's default index on a miss. Each Process method reads it in its priority switch
        /// right after the lookup, so no other SetClassDescText call may come between the two
        /// unless its index is the one wanted; ProcessCardAlert relies on this when it looks up
        /// status 209 before its switch.
        /// </summary>
        private int _param2 = 0;
        /// <summary>
        /// Scratch field written by ExtractTimeStamp; callers use the returned value, not this
        /// field.
        /// </summary>
        private DateTime dt = new DateTime(0); // for storing timestamp
        /// <summary>
        /// Card status table searched by LookupAlertType on column 0. Column 1 is 1 when
        /// ProcessCardAlert treats that status as a valid access and 0 when it does not; statuses
        /// missing from the table are treated as invalid and kept off the in-list. Example: status
        /// 17 sits at row 1 with flag 1, so valid stays true; status 16 sits at row 14 with flag 0,
        /// so valid becomes false.
        /// </summary>
        private static readonly int[,] AccessType =
				{	{ 1, 1}, {17, 1}, // FIRST_IN: in, out, entrsmart (vayo), entrsmartout (vayo)
					{ 3, 1}, {19, 1}, // LAST_OUT: in, out, entrsmart (vayo), entrsmartout (vayo)
					{ 5, 1}, {21, 1}, // READER_OPEN: in, out
					{ 2, 1}, {18, 1}, // ANTIPASSBACK: in, out, entrsmart (vayo), entrsmartout (vayo)
					{ 4, 1}, {20, 1}, // ORANTI_PASSBACK: in, out
					{ 8, 1}, {144, 1}, // NOVAL_ANTIPASSBK: in, entrsmart (vayo)
					{128, 1}, {160, 1},	//NO_EXIT_ANTIPASSBK: in, entrsmart (vayo)
					{16, 0}, {32, 0}, // TRACK_CARD: in, out
					{48, 0}, {64, 0}, // INVALID_TIMEZONE: in, out
					{96, 0}, {112, 0},// INVALID_FACILITY: in, out
					{176, 0}, {224, 0},// CARD_VOID: in, out
					{241, 0}, {208, 0},// LOW_BATTERY_TAG: in, out
					{192, 0}, {80, 0}, // FORCED_DOOR: in, out
					{6, 1}, {22, 0}, // EXTENDED_ACCESS: in, out
					{200, 0}, {243, 0}, // BAD_PARITY: in, out
					{242, 1}, {240, 0}, // BADGE_NOT_FOUND: in, out
					{216, 0}}; // BAD_TAG: in

        /// <summary>
        /// Bit-field layout used by FormatPIV75: each row is one field, column 0 its start bit,
        /// column 1 its inclusive end bit and column 2 its output digit count. InitPivFormat fills
        /// rows 0 to 3 only.
        /// </summary>
        int[,] pivfields = new int[12, 3];    // 12 max fields, 3 info per (start, end, length)

        /// <summary>
        /// Per-instance logger; ErrorTrap and the Info traces check it for null before use.
        /// </summary>
        ILog Log;
        #endregion

        #region Constructor
        /// <summary>
        /// The timer, the subscriber and the send task are static and created only by the first
        /// instance constructed. Their handlers, and DoSendEvent on the worker thread, therefore
        /// run against that first instance's csbl, _eventRec and Log, whichever instance queued the
        /// alert.
        /// </summary>
        public AlertProcessor()
        {
            // if the message server is still down, re-schedule alert postings
            Log = Logging.Logger.GetLogger<AlertProcessor>();
            // The timer is created without being enabled; DoSendEvent switches it on when the
            // subscriber is inactive, and TimedActivateMessaging switches it off once the
            // subscriber is active and alive again.
            if (_messagingTimer == null)
            {
                _messagingTimer = new Timer();
                _messagingTimer.Elapsed += new ElapsedEventHandler(TimedActivateMessaging);
                // 20000 ms, so with AutoReset a dead subscriber is retried every 20 seconds until
                // it comes back.
                _messagingTimer.Interval = 20000;
                _messagingTimer.AutoReset = true;
            }

            // Creating the subscriber and starting the drain task share one guard, so the task is
            // started once, together with the subscriber it sends through.
            if (zenmezoAlertSubscriber == null)
            {
                zenmezoAlertSubscriber = new SubscriberObject("ZENMEZOAlertGenerator");
                zenmezoAlertSubscriber.DataEvent += new DataEventHandler(zenmezoAlertSubscriber_DataEvent);
                // The subscriber is created and activated before StartSendEventTask, and
                // DoSendEvent reads zenmezoAlertSubscriber (DataPumpType, Active) for every alert,
                // so this order must be kept.
                zenmezoAlertSubscriber.Active = true;
                StartSendEventTask();
            }
        }
        #endregion

        #region Alert Data in Queue
        /// <summary>
        /// Pool size for _AlertDataQueue. The same value, 50, is also used as the fallback priority
        /// when a panel row is missing and as the prior that GetAlertStatusFromType returns for
        /// unknown types.
        /// </summary>
        private const int AlertDataQueueSize = 50;

        /// <summary>
        /// Lazily builds the static pool once, pre-filled with AlertDataQueueSize new caAlertData
        /// objects; later calls find it non-null and do nothing.
        /// </summary>
        private void InitializeAlertDataQueue()
        {
            if (_AlertDataQueue == null)
            {
                _AlertDataQueue = new Queue<caAlertData>();
                lock (_AlertDataQueue)
                {
                    for (int i = 0; i < AlertDataQueueSize; i++)
                        _AlertDataQueue.Enqueue(new caAlertData());
                }
            }
        }

        /// <summary>
        /// Takes a pooled caAlertData and clears it before reuse, or creates a new one when the
        /// pool is empty, holding the pool lock for the whole take. The Process methods build their
        /// records through InitEvent, which always allocates a fresh caAlertData instead.
        /// </summary>
        private caAlertData DequeueAlertData()
        {
            if (_AlertDataQueue == null)
                InitializeAlertDataQueue();

            caAlertData alertData = null;

            lock (_AlertDataQueue)
            {
                if (_AlertDataQueue.Count == 0)
                {
                    alertData = new caAlertData();
                }
                else
                {
                    alertData = _AlertDataQueue.Dequeue();
                    alertData.Clear();
                }
            }

            return alertData;
        }

        private void EnqueueAlertData(caAlertData obj)
        {
        }
        #endregion

        #region Event Logging/Error handling
        /// <summary>
        /// Logs msg as an error and swallows any exception the logger throws, so error reporting
        /// can never interrupt alert processing.
        /// </summary>
        void ErrorTrap(string msg)
        {
            try
            {
                if (Log != null)
                    Log.Error(msg);
            }
            catch { }
        }
        #endregion

        #region Timestamp
        /// <summary>
        /// Unpacks a panel's packed 16-bit date and time words. From date, bits 1–7 are the year
        /// offset from 2000, bits 8–12 feed AddDays, and bits 13–15 plus bit 0 (moved up to bit 3)
        /// feed AddMonths. From time, bits 0–4 feed AddHours, bits 8–13 feed AddMinutes, and bits
        /// 14–15 and 5–7 build the seconds. Example: date bit 0 set and bits 13–15 equal to 010
        /// give month 0b1010 = 10.
        /// </summary>
        private DateTime ExtractTimeStamp(Int16 date, Int16 time)
        {
            // Shift right by one and keep 7 bits, then add 2000; a field value of 5 gives year
            // 2005.
            int years = ((date >> 1) & 0x007f) + 2000;
            int d, m, y;

            y = DateTime.Now.Year;
            // Only the previous and the current calendar year are accepted, so an event stamped
            // just before the year turned keeps last year; any other decoded year becomes the
            // current one.
            if (years < (y - 1) || years > y)
                years = y;				// Clock is bad or no year to year correction to ZENMEZO memory

            // As the Add calls below show, d is used as the month, m as the day, y (reused) as the
            // hour, h as the minute and ms as the seconds.
            d = (date >> 13 & 0x07) | (date << 3 & 0x08);
            m = (date >> 8) & 0x1F;
            y = time & 0x1F;
            int h = (time >> 8) & 0x3F;
            // Time bits 14–15 land on seconds bits 1–2 and time bits 5–7 on seconds bits 3–5; bit
            // 0 is never set, so decoded seconds are always even.
            int ms = ((time >> 13) & 0x06) | ((time >> 2) & 0x38);

            // An impossible month, day or hour makes the method fall back to the local clock.
            // Otherwise it builds the date from DateTime.MinValue with successive Add calls, using
            // year, month and day as one-based offsets (value minus one).
            if (d <= 12 && m <= 31 && y < 24)
            {
                dt = DateTime.MinValue;
                dt = dt.AddYears(years - 1);
                dt = dt.AddMonths(d - 1);
                dt = dt.AddDays(m - 1);
                dt = dt.AddHours(y);
                dt = dt.AddMinutes(h);
                dt = dt.AddSeconds(ms);
                // The packed format carries no milliseconds, so the millisecond component of the
                // current clock is borrowed.
                dt = dt.AddMilliseconds(DateTime.Now.Millisecond);
            }
            else
                dt = DateTime.Now;
            return dt;
        }
        /// <summary>
        /// Creates a fresh caAlertData with neutral defaults: priority 20, pending, no response
        /// required, an empty-Guid object id, and zero panel, device, facility and badge. It also
        /// clears _eventRec.RespBits, so callers must reload response bits from a device row after
        /// this call. The event time comes from the packed date and time when UseTime is set and
        /// Date is nonzero; otherwise from the panel-relative Time through GetPanelLocalTimeLocal;
        /// otherwise from the local clock.
        /// </summary>
        void InitEvent(XactRec msg, bool UseTime, out caAlertData alertData)
        {
            alertData = new caAlertData();
            alertData.aArch = 0;
            // aAckTStamp starts as the negated UTC offset. DoSendEvent replaces it with the
            // current UTC time as an OLE Automation date once the event has a sequence number.
            alertData.aAckTStamp = -1 * MiscUtils.GetUTCOffset;
            alertData.aPending = true;
            _eventRec.RespBits = 0;
            alertData.aRespReq = false;
            // Command 30 carries a BCD tag number at offset SystemSettings.BadgeLen, while the
            // badge BCD starts at offset 0. ProcessCardAlert uses a nonzero aTag to build the tag
            // description.
            if (msg.Cmd == 30)
                alertData.aTag = VelriRex.Zenmezo.Miscellaneous.Utils.BcdToLong(msg.Data, SystemSettings.BadgeLen);
            else
                alertData.aTag = 0;
            alertData.aHasPhoto = false;
            alertData.aHasVideo = false;
            alertData.aPriority = 20;
            alertData.acaObjectID = Guid.Empty.ToString();
            alertData.aPnlNo = 0;
            alertData.aClass = "";
            alertData.aDescription = "";
            alertData.aName = "";
            alertData.aStatus = 0;
            if (UseTime && msg.Date != 0)
                alertData.aEDate = ExtractTimeStamp((Int16)msg.Date, (Int16)msg.Time);
            else if (msg.Time != 0)
                alertData.aEDate = csbl.GetPanelLocalTimeLocal((int)msg.Time);
            else
                alertData.aEDate = DateTime.Now;
            alertData.aDeviceNo = 0;
            alertData.aFacNo = 0;
            alertData.aBadge = 0;
            alertData.aName = "";
        }
        #endregion

        /// <summary>
        /// Loads the reader row for pnl/rdr into alertData (name, description, object id) and into
        /// the shared _eventRec (anti-passback areas and type, per-category priorities, acknowledge
        /// flags and response bits), and returns the reader DataSet or null. Nullable columns fall
        /// back to 0 for the areas, 2 for ApbType, 40 for the priorities and false for the flags;
        /// the Resp columns are cast without a null check. Without a reader row only the panel name
        /// and an unknown-reader description are set, and _eventRec keeps what an earlier call
        /// stored, apart from RespBits, which InitEvent clears.
        /// </summary>
        DataSet GetReaderInfo(int pnl, int rdr, caAlertData alertData)
        {
            // Lookup the Reader record
            DataSet dsReader = csbl.GetReader(pnl, rdr);
            // Only null, cast and index errors are caught. One of them part-way through leaves
            // _eventRec with a mix of new and earlier values, and dsReader is still returned.
            try
            {
                if (dsReader != null)
                {
                    // get reader
                    alertData.aName = dsReader.Tables[0].Rows[0]["PanelName"].Equals(DBNull.Value) ? "" :
                                      (string)dsReader.Tables[0].Rows[0]["PanelName"];
                    alertData.aDescription = dsReader.Tables[0].Rows[0]["Description"].Equals(DBNull.Value) ? "" :
                                             (string)dsReader.Tables[0].Rows[0]["Description"];
                    _eventRec.ApbEntry = dsReader.Tables[0].Rows[0]["ApbEntry"].Equals(DBNull.Value) ? 0 :
                                         (int)dsReader.Tables[0].Rows[0]["ApbEntry"];
                    _eventRec.ApbExit = dsReader.Tables[0].Rows[0]["ApbExit"].Equals(DBNull.Value) ? 0 :
                                        (int)dsReader.Tables[0].Rows[0]["ApbExit"];
                    // A null ApbType defaults to 2, which ProcessCardAlert does not count as
                    // anti-passback because it tests ApbType < 2.
                    _eventRec.ApbType = dsReader.Tables[0].Rows[0]["ApbType"].Equals(DBNull.Value) ? 2 :
                                        (int)dsReader.Tables[0].Rows[0]["ApbType"];
                    _eventRec.ForcedPrior = dsReader.Tables[0].Rows[0]["FdPrior"].Equals(DBNull.Value) ? 40 :
                                            (int)dsReader.Tables[0].Rows[0]["FdPrior"];
                    _eventRec.TooLongPrior = dsReader.Tables[0].Rows[0]["OtlPrior"].Equals(DBNull.Value) ? 40 :
                                             (int)dsReader.Tables[0].Rows[0]["OtlPrior"];
                    _eventRec.DuressPrior = dsReader.Tables[0].Rows[0]["DuPrior"].Equals(DBNull.Value) ? 40 :
                                            (int)dsReader.Tables[0].Rows[0]["DuPrior"];
                    _eventRec.TrackPrior = dsReader.Tables[0].Rows[0]["TrkPrior"].Equals(DBNull.Value) ? 40 :
                                           (int)dsReader.Tables[0].Rows[0]["TrkPrior"];
                    _eventRec.VoidPrior = dsReader.Tables[0].Rows[0]["VPrior"].Equals(DBNull.Value) ? 40 :
                                          (int)dsReader.Tables[0].Rows[0]["VPrior"];
                    _eventRec.ApbPrior = dsReader.Tables[0].Rows[0]["ApbPrior"].Equals(DBNull.Value) ? 40 :
                                         (int)dsReader.Tables[0].Rows[0]["ApbPrior"];
                    _eventRec.OtherPrior = dsReader.Tables[0].Rows[0]["OTHPrior"].Equals(DBNull.Value) ? 40 :
                                           (int)dsReader.Tables[0].Rows[0]["OTHPrior"];
                    _eventRec.ManPrior = dsReader.Tables[0].Rows[0]["ManPrior"].Equals(DBNull.Value) ? 40 :
                                         (int)dsReader.Tables[0].Rows[0]["ManPrior"];
                    _eventRec.BypPrior = dsReader.Tables[0].Rows[0]["BypPrior"].Equals(DBNull.Value) ? 40 :
                                         (int)dsReader.Tables[0].Rows[0]["BypPrior"];
                    _eventRec.FreePrior = dsReader.Tables[0].Rows[0]["FreePrior"].Equals(DBNull.Value) ? 40 :
                                          (int)dsReader.Tables[0].Rows[0]["FreePrior"];
                    _eventRec.PinPrior = dsReader.Tables[0].Rows[0]["PinPrior"].Equals(DBNull.Value) ? 40 :
                                         (int)dsReader.Tables[0].Rows[0]["PinPrior"];
                    _eventRec.ValidPrior = dsReader.Tables[0].Rows[0]["ValidPrior"].Equals(DBNull.Value) ? 40 :
                                           (int)dsReader.Tables[0].Rows[0]["ValidPrior"];
                    _eventRec.AckByp = !dsReader.Tables[0].Rows[0]["AckBypass"].Equals(DBNull.Value) &&
                                        (bool)dsReader.Tables[0].Rows[0]["AckBypass"];
                    _eventRec.AckFA = !dsReader.Tables[0].Rows[0]["AckFreeAccess"].Equals(DBNull.Value) &&
                                       (bool)dsReader.Tables[0].Rows[0]["AckFreeAccess"];
                    _eventRec.AckManual = !dsReader.Tables[0].Rows[0]["AckManualDoorCtrl"].Equals(DBNull.Value) &&
                                           (bool)dsReader.Tables[0].Rows[0]["AckManualDoorCtrl"];
                    _eventRec.AckCommon = !dsReader.Tables[0].Rows[0]["AckCommonCode"].Equals(DBNull.Value) &&
                                           (bool)dsReader.Tables[0].Rows[0]["AckCommonCode"];
                    _eventRec.AckValid = !dsReader.Tables[0].Rows[0]["AckValidAccess"].Equals(DBNull.Value) &&
                                          (bool)dsReader.Tables[0].Rows[0]["AckValidAccess"];
                    _eventRec.BadgeUseCtrl = !dsReader.Tables[0].Rows[0]["BadgeUseRegister"].Equals(DBNull.Value) &&
                                              (bool)dsReader.Tables[0].Rows[0]["BadgeUseRegister"];
                    _eventRec.ExtShunt = !dsReader.Tables[0].Rows[0]["ExtShunt"].Equals(DBNull.Value) &&
                                          (bool)dsReader.Tables[0].Rows[0]["ExtShunt"];
                    // RespBits is rebuilt from scratch: the first flag assigns and the rest OR in,
                    // so each Resp column maps to one RESPOND_BITS bit that the Process methods
                    // test with &.
                    _eventRec.RespBits = 0;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespForcedDoor"])
                        _eventRec.RespBits = (int)Constants.RESPOND_BITS.RESPOND_FORCED;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespOtl"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_OTL;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespDuress"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_DURESS;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespTrackedBadge"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_TRACKED;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespVoidBadge"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_VOID;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespApbViolate"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_APB_VIOLATE;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespOtherDenied"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_OTHER_DENIED;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespBypass"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_BYPASS;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespFreeAccess"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_FREE_ACCESS;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespManualDoorCtrl"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_MANUAL_DOOR_CTRL;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespCommonCode"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_COMMON_CODE;
                    if ((bool)dsReader.Tables[0].Rows[0]["RespValidAccess"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_VALID_ACCESS;
                    // Object ids are stored as the Guid string wrapped in braces, the same form
                    // DoSendEvent builds for aSeqNo.
                    alertData.acaObjectID = "{" + ((System.Guid)dsReader.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                }
                else
                {
                    // Fallback for an unknown reader: the name comes from the panel, or the
                    // localized unknown text, and the description is the unknown-reader text plus
                    // "panel-reader", e.g. "... 3-7". _eventRec is not touched on this path.
                    DataSet dsPanel = csbl.GetPanel(pnl);
                    if (dsPanel != null)
                    {
                        alertData.aName = dsPanel.Tables[0].Rows[0]["PanelName"].Equals(DBNull.Value) ? LanguageLoader.GetText("Zenmezo_Unknown") :
                                          (string)dsPanel.Tables[0].Rows[0]["PanelName"];
                        alertData.aDescription = LanguageLoader.GetText("Zenmezo_UnkReader") + " " + pnl.ToString(CultureInfo.CurrentCulture) + "-" + rdr.ToString(CultureInfo.CurrentCulture);
                        alertData.acaObjectID = "{" + ((System.Guid)dsPanel.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                    }
                }
            }
            catch (NullReferenceException e)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertRdr") + e);
            }
            catch (InvalidCastException e)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertRdr") + e);
            }
            catch (IndexOutOfRangeException e)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertRdr") + e);
            }
            return dsReader;
        }

        /// <summary>
        /// Timer callback. While the subscriber is inactive or not alive it sets Active again and
        /// leaves the timer running; once it is both active and alive it disables the timer, and
        /// the retries stop until DoSendEvent enables it again.
        /// </summary>
        void TimedActivateMessaging(Object source, ElapsedEventArgs e)
        {
            if (!zenmezoAlertSubscriber.Active || !zenmezoAlertSubscriber.IsAlive())
            {
                zenmezoAlertSubscriber.Active = true;
            }
            else
            {
                _messagingTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Hand-off queue between the Process methods, which enqueue on the caller's thread, and
        /// the single drain task; items are taken in arrival order.
        /// </summary>
        static ConcurrentQueue<caAlertDataSendEvent> _qcCaAlertDataSendEvent = new ConcurrentQueue<caAlertDataSendEvent>();
        static bool _isTarminate = false;
        /// <summary>
        /// Auto-reset signal set by SendEvent. A Set that arrives while the task is draining leaves
        /// the event signaled, so an item added after the last Count check is still picked up on
        /// the next WaitOne.
        /// </summary>
        static AutoResetEvent _waitForEvnt = new AutoResetEvent(false);

        /// <summary>
        /// Pairs a queued alert with the device type that DoSendEvent stores as aDeviceType.
        /// </summary>
        private class caAlertDataSendEvent
        {
            public DeviceType Type { get; set; }
            public caAlertData AlertData { get; set; }
        }

        /// <summary>
        /// Queues the alert and wakes the drain task, returning at once. The database write and
        /// server send happen later on the worker, which also changes alertData fields such as
        /// aEDate, aSeqNo and aAckTStamp, so callers should not rely on those fields after this
        /// call.
        /// </summary>
        void SendEvent(DeviceType pDeviceType, caAlertData alertData)
        {
            var original = new caAlertDataSendEvent { Type = pDeviceType, AlertData = alertData };
            _qcCaAlertDataSendEvent.Enqueue(original);
            _waitForEvnt.Set();
        }

        /// <summary>
        /// Starts the single long-running drain loop: wait for a signal, then take items one at a
        /// time, pausing 10 ms before each, and pass them to DoSendEvent. An exception is logged
        /// and ends only the current drain pass; the outer loop then waits for the next signal, and
        /// any items still queued are taken on that pass.
        /// </summary>
        void StartSendEventTask()
        {
            Task.Factory.StartNew(() =>
            {
                while (!_isTarminate)
                {
                    _waitForEvnt.WaitOne();

                    try
                    {
                        while (_qcCaAlertDataSendEvent.Count > 0)
                        {
                            // The pause spaces consecutive sends, so one queue delivers at most
                            // about 100 alerts per second.
                            System.Threading.Thread.Sleep(10);
                            caAlertDataSendEvent original = null;
                            _qcCaAlertDataSendEvent.TryDequeue(out original);
                            if (original != null)
                                DoSendEvent(original.Type, original.AlertData);
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorTrap("Alert SendEvent task: " + ex);
                    }
                }

            });
        }

        /// <summary>
        /// Writes one alert to the event store and forwards it to the message server. Alerts at
        /// PRIORITY_NONE are dropped, and priority 0 becomes PRIORITY_DEFAULT. Under _eventLock it
        /// sets the auto-ack and no-print archive bits, builds the AddNewEvent parameters, copies
        /// the stored values back into alertData and sends it through the subscriber. If the send
        /// did not succeed and the pump type is AccessDbOnly, the saved clone is written again as
        /// NotificationOnly.
        /// </summary>
        void DoSendEvent(DeviceType pDeviceType, caAlertData alertData)
        {
            if (alertData.aPriority == (int)Constants.Priority.PRIORITY_NONE)
                return;

            if (alertData.aPriority == 0)
                alertData.aPriority = (int)Constants.Priority.PRIORITY_DEFAULT;

            lock (_eventLock)
            {
                bool sendNow = false;

                alertData.aDeviceType = Convert.ToInt32(pDeviceType);

                // aEventClassID mirrors aStatus, which SetClassDescText set to the matched
                // EventClassID.
                alertData.aEventClassID = alertData.aStatus;
                // Pooled list, returned by EnqueueQueryParamList at the end of this lock. The new
                // QueryParamList on the next line is only a placeholder until CloneMe replaces it.
                QueryParamList paramList = QueryParamListStack.DequeueQueryParamList();
                QueryParamList paramList2 = new QueryParamList();

                // Alerts that need a response are never auto-acknowledged. Otherwise, with AutoAck
                // on, an alert whose priority number is strictly greater than
                // SystemSettings.Priority is stored as not pending with the auto-ack archive bit.
                // With the setting at 30, an alert of 40 is auto-acknowledged and an alert of 30
                // is not.
                if (!alertData.aRespReq) // No alert auto-ack if
                {
                    if (SystemSettings.AutoAck && (SystemSettings.Priority < alertData.aPriority))
                    {
                        alertData.aPending = false;
                        alertData.aArch |= (int)Constants.ALERT_ARCHIVE_BITS.ALRT_ARCH_AUTO_ACK;
                    }
                }
                // Same strict comparison against PrintPriority: a priority number above it gets
                // the no-print archive bit.
                if (SystemSettings.PrintPriority < alertData.aPriority)
                {
                    alertData.aArch |= (int)Constants.ALERT_ARCHIVE_BITS.ALRT_ARCH_NO_PRINT;
                }

                try
                {
                    paramList.AddParam("Priority", DbType.Int32, alertData.aPriority);
                    paramList.AddParam("Cat", DbType.Int32, (int)VelriRex.Cbl.Constants.EVENT_CAT.EVT_ZENMEZO);
                    paramList.AddParam("PnlNo", DbType.Int32, alertData.aPnlNo);
                    paramList.AddParam("EDate", DbType.DateTime, alertData.aEDate);
                    paramList.AddParam("DeviceNo", DbType.Int32, alertData.aDeviceNo);
                    paramList.AddParam("Status", DbType.Int32, alertData.aStatus);
                    paramList.AddParam("Facno", DbType.Int32, alertData.aFacNo);
                    paramList.AddParam("Badge", DbType.Int64, alertData.aBadge);
                    paramList.AddParam("Class", DbType.String, alertData.aClass);
                    paramList.AddParam("Description", DbType.String, alertData.aDescription);
                    paramList.AddParam("Name", DbType.String, alertData.aName);
                    paramList.AddParam("Arch", DbType.Int32, alertData.aArch);
                    paramList.AddParam("AckTStamp", DbType.String, alertData.aAckTStamp);
                    paramList.AddParam("Pending", DbType.Boolean, alertData.aPending);
                    paramList.AddParam("RespReq", DbType.Boolean, alertData.aRespReq);
                    paramList.AddParam("caObjectID", DbType.String, alertData.acaObjectID.ToString());
                    paramList.AddParam("Tag", DbType.Int32, (int)alertData.aTag);
                    paramList.AddParam("HasPhoto", DbType.Boolean, Convert.ToByte(alertData.aHasPhoto));
                    paramList.AddParam("HasVideo", DbType.Boolean, Convert.ToByte(alertData.aHasVideo));
                    // SeqNo goes in as Guid.Empty and is read back after AddNewEvent; EventDesc is
                    // an output of up to 64 characters; Insert carries the subscriber's
                    // DataPumpType.
                    paramList.AddParam("SeqNo", DbType.Guid, Guid.Empty);
                    paramList.AddParam("UTCOffSet", DbType.Int32, MiscUtils.GetUTCOffset);
                    paramList.AddParam("EventCode", DbType.Int32, 22);
                    paramList.AddOutputParam("EventDesc", DbType.String, 64);
                    paramList.AddParam("Insert", DbType.Boolean, zenmezoAlertSubscriber.DataPumpType);

                    // The clone is taken before AddNewEvent, so the fallback write below uses the
                    // pre-call input values rather than anything AddNewEvent wrote back.
                    paramList2 = paramList.CloneMe();

                    // An error string from AddNewEvent is only logged; processing still goes on to
                    // the server send.
                    string err = csbl.AddNewEvent(ref paramList);
                    VelriRex.KnownObjects.QueryParamObj aSequenceNbj = paramList.Item("SeqNo");
                    if (!string.IsNullOrEmpty(err))
                    {
                        ErrorTrap("AddNewEvent: " + err);
                    }

                    // Reactivation is attempted on every send. If Active still reads false
                    // afterwards, the else branch below starts the retry timer.
                    if (zenmezoAlertSubscriber != null && !zenmezoAlertSubscriber.Active)
                    {
                        zenmezoAlertSubscriber.Active = true;
                    }

                    if (zenmezoAlertSubscriber != null && zenmezoAlertSubscriber.Active)
                    {
                        // Sending needs the SeqNo parameter to exist. The alert then takes its
                        // stored values (EDate, UTC offset, category, status, class, event code)
                        // from the parameter list, and an empty stored sequence Guid is replaced
                        // with a new one, so the server receives a non-empty id.
                        if (aSequenceNbj != null)
                        {
                            alertData.aAckOpr = Guid.Empty.ToString();
                            alertData.aAckTStamp = System.DateTime.UtcNow.ToOADate();
                            alertData.UTCOffset = Convert.ToInt32(paramList.Item("UTCOffSet").ParamValue);
                            alertData.aEDate = (DateTime)paramList.Item("EDate").ParamValue;
                            alertData.aSeqNo = "{" + aSequenceNbj.ParamValue.ToString() + "}";
                            // Guid.Parse accepts the braced form built just above; a value that is
                            // not a Guid throws and lands in the outer catch.
                            if (Guid.Parse(alertData.aSeqNo) == Guid.Empty)
                            {
                                alertData.aSeqNo = "{" + System.Guid.NewGuid() + "}";
                            }
                            alertData.aCat = Convert.ToInt32(paramList.Item("Cat").ParamValue);
                            alertData.aStatus = Convert.ToInt32(paramList.Item("Status").ParamValue);
                            alertData.aClass = Convert.ToString(paramList.Item("Class").ParamValue);
                            alertData.aEventCode = Convert.ToInt32(paramList.Item("EventCode").ParamValue);
                            // The database-generated description from the EventDesc output is used
                            // only when no description was set upstream.
                            if (alertData.aDescription.Length < 1)
                            {
                                alertData.aDescription = Convert.ToString(paramList.Item("EventDesc").ParamValue);
                            }
                            try
                            {
                                if (aSequenceNbj.ParamValue == null || String.IsNullOrEmpty(aSequenceNbj.ParamValue.ToString()))
                                    ErrorTrap("AlertHandler - Sequence Number is empty!");
                                else
                                {
                                    // The target id is SRVR_HYDRA_PRE followed by this node's
                                    // ZENMEZONo. sendNow records whether the packet was accepted
                                    // and decides the fallback write below.
                                    sendNow = zenmezoAlertSubscriber.SendToServer(Constants.APP_SERVER_ID, Constants.SRVR_HYDRA_PRE + SystemSettings.ZENMEZONo.ToString(), alertData);
                                    if (!sendNow)
                                        ErrorTrap("AlertSubscriber Pkt fail");
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorTrap("Alert Subscriber call: " + ex.Message);
                            }
                        }
                    }
                    else
                    {
                        if (!_messagingTimer.Enabled)
                            _messagingTimer.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    ErrorTrap("Alert SendEvent: " + ex.Message);
                }

                // Fallback when the server send did not happen or failed: for the AccessDbOnly
                // pump type, the pre-call clone is written again with Insert set to
                // NotificationOnly, and the value of EventDesc is reset to 64.
                if (!sendNow && zenmezoAlertSubscriber.DataPumpType == (int)Constants.DataPumpType.AccessDbOnly)
                {
                    paramList2.Item("Insert").ParamValue = (int)Constants.DataPumpType.NotificationOnly;
                    paramList2.Item("EventDesc").ParamValue = 64;
                    string err2 = csbl.AddNewEvent(ref paramList2);
                    if (!string.IsNullOrEmpty(err2))
                    {
                        ErrorTrap("AddNewEvent: " + err2);
                    }
                }
                // paramList goes back to the pool here, inside the lock and on every path;
                // paramList2 is a clone and is not pooled.
                QueryParamListStack.EnqueueQueryParamList(paramList);
                PerformanceMonitoring.IncrementZENMEZOAlertsPerSecond();
            }
        }

        /// <summary>
        /// Finds the first event class row whose EventClassCategoryID is in pEventClassCatIDs and
        /// whose non-null PanelStatus equals pPanelStatus. It sets class and description from that
        /// row's language keys, aStatus to EventClassID and _param2 to PriorityIndex (-1 if null),
        /// and returns true. With no match, no definitions or an error, it writes the trouble
        /// class, an "Unknown (status)" description, pDefaultStatus and pDefaultPriorityIndex, and
        /// returns false, which callers use to suppress the send. Example: card status 99 with no
        /// row gives "Unknown (99)", aStatus 27 and _param2 5.
        /// </summary>
        bool SetClassDescText(int pPanelStatus, int[] pEventClassCatIDs, ref caAlertData pAlertData,
                              int pDefaultStatus, int pDefaultPriorityIndex)
        {
            try
            {
                if (MiscUtils.GotData(csbl.DsEventClassDefs))
                {
                    // HasValue is tested before the non-nullable Field<int>, and &&
                    // short-circuits, so rows with a null PanelStatus are skipped instead of
                    // throwing.
                    var result = csbl.DsEventClassDefs.Tables[0]
                        .Select().Where(e => pEventClassCatIDs.Contains(e.Field<int>("EventClassCategoryID")) && e.Field<int?>("PanelStatus").HasValue && e.Field<int>("PanelStatus").Equals(pPanelStatus)).FirstOrDefault();

                    if (result != null)
                    {
                        pAlertData.aClass = LanguageLoader.GetText(result["LangEventClassName"].ToString());
                        pAlertData.aDescription = LanguageLoader.GetText(result["LangEventDescription"].ToString());
                        pAlertData.aStatus = Convert.ToInt32(result["EventClassID"]);
                        _param2 = MiscUtils.CheckIntNull("PriorityIndex", result, -1);

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorTrap("SetClassDescText() : Error : " + ex.Message);
            }
            pAlertData.aClass = LanguageLoader.GetText("sPTrouble");
            pAlertData.aDescription = string.Format("{0} ({1})", LanguageLoader.GetText("Zenmezo_Unknown"), pPanelStatus.ToString());
            pAlertData.aStatus = pDefaultStatus;
            _param2 = pDefaultPriorityIndex;
            return false;
        }
               
        /// <summary>
        /// Invokes OnNotifyTransaction only when it has subscribers, holding _eventLock so that
        /// handlers never overlap a DoSendEvent write.
        /// </summary>
        static void NotifyTransactionEvent(XactEventArgs e)
        {
            if (AlertProcessor.OnNotifyTransaction != null)
            {
                lock (AlertProcessor._eventLock) //lock-when we write more than one argument used in delegated function
                {
                    OnNotifyTransaction(new object(), e);
                }
            }
        }

        // Lookup the alert information
        static int LookupAlertType(int atype, int[,] alist)
        {
            // Linear search of column 0 that returns the first matching row index. It returns -1
            // when atype is absent, which ProcessCardAlert treats as an invalid read kept off the
            // in-list.
            int cntA = alist.GetLength(0);
            for (int i = 0; i < cntA; i++)
            {
                if (alist[i, 0] == atype)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Returns column 1 of the first row whose column 0 equals atype and, for tables with more
        /// than two columns, sets prior from column 2. The test (rows &lt;&lt; 1) &lt; Length is
        /// true exactly when there are more than two columns: a 10×3 table gives 20 &lt; 30, while
        /// the two-column AccessType gives equality. Unknown types return 0, append the unknown
        /// text plus the number to str, and set prior to AlertDataQueueSize (50).
        /// </summary>
        static int GetAlertStatusFromType(int atype, int[,] alist, ref string str, ref int prior)
        {
            int cntA = alist.GetLength(0);
            str = "";
            for (int i = 0; i < cntA; i++)
            {
                if (alist[i, 0] == atype)
                {
                    if ((alist.GetLength(0) << 1) < alist.Length)
                        prior = alist[i, 2];
                    return alist[i, 1];
                }
            }
            str += LanguageLoader.GetText("Zenmezo_Unknown") + atype.ToString();
            prior = AlertDataQueueSize;
            return 0;
        }
        /// <summary>
        /// Overload for callers that do not need the priority; the local prior is discarded.
        /// </summary>
        static int GetAlertStatusFromType(int atype, int[,] alist, ref string str)
        {
            var prior = 0;
            return GetAlertStatusFromType(atype, alist, ref str, ref prior);
        }

        /// <summary>
        /// True when the current moment falls inside any row of timezone sched. A row matches when
        /// DayFrom ≤ today ≤ DayTo, with today from DayOfWeek (Sunday 0 to Saturday 6), and
        /// TimeFrom ≤ time of day ≤ TimeTo. A TimeTo of midnight means no upper bound, so From
        /// 08:00 To 00:00 is valid from 08:00 to the end of the day. No dataset or no matching row
        /// gives false.
        /// </summary>
        bool ScheduleIsValid(int sched)
        {
            DataSet dsSched = ClientData.GetTimezone(sched);
            if (dsSched != null)
            {
                int cntDay = (int)System.DateTime.Now.DayOfWeek;
                DateTime curTime = DateTime.Now;
                foreach (DataRow r in dsSched.Tables[0].Rows)
                {
                    if (cntDay >= (int)r["DayFrom"] && (int)r["DayTo"] >= cntDay)
                    {
                        // Only the time-of-day parts of the parsed values are compared; their date
                        // parts are ignored.
                        DateTime fTime = DateTime.Parse(r["TimeFrom"].ToString());
                        DateTime tTime = DateTime.Parse(r["TimeTo"].ToString());
                        if (TimeSpan.Compare(curTime.TimeOfDay, fTime.TimeOfDay) >= 0)
                        {
                            if (TimeSpan.Compare(curTime.TimeOfDay, tTime.TimeOfDay) <= 0 || TimeSpan.Compare(TimeSpan.Zero, tTime.TimeOfDay) == 0)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Handles a badge read. It resolves the reader and the badge (standard BCD or PIV), picks
        /// class, description, status and priority, and applies the auto-acknowledge rules. It then
        /// updates badge state through GetBadgeEvent and the validator, toggles alarm shunts and
        /// queues the alert. For valid anti-passback reads it also updates the in-list and may
        /// queue extra area alerts. GetReaderInfo must fill _eventRec, and SetClassDescText must
        /// fill _param2, before either is read. One outer catch logs all errors, so a failure
        /// part-way leaves the later steps, including the send, undone.
        /// </summary>
        public void ProcessCardAlert(XactRec msg, int panel)
        {
            bool _doNotSend = false;
            caAlertData alertData = null;
            bool badgeIsPIV = false;

            InitEvent(msg, true, out alertData);

            try
            {
                alertData.aPnlNo = panel;
                // The low 5 bits of Device give the reader number, 0 to 31.
                alertData.aDeviceNo = msg.Device & 31;
                DataSet dsReader = GetReaderInfo(panel, alertData.aDeviceNo, alertData);

                // aName becomes "panel-reader readerDescription", e.g. "3-2 Lobby"; aDescription
                // is overwritten later by the class lookup and the badge holder's name.
                alertData.aName = string.Format("{0}-{1} {2}", alertData.aPnlNo, alertData.aDeviceNo, alertData.aDescription);

                // The facility is the high nibble of data byte 0.
                alertData.aFacNo = msg.GetData(0) >> 4;

                // For standard badges the badge type and issue level are read at offsets
                // BadgeLen+3 and BadgeLen+2; PIV reads replace both below.
                int badgeType = msg.GetData(SystemSettings.BadgeLen + 3);
                int issueLevel = msg.GetData(SystemSettings.BadgeLen + 2);

                // A low nibble of 10, 11 or 12 marks PIV data. ProcessPivAlert replaces msg.Status
                // with data byte 0, so every status test below sees that inner status. The badge
                // type is then read at offset Data[1] + 5, past the PIV payload, and the issue
                // level becomes 0.
                if ((msg.Status & 15) == 10 || (msg.Status & 15) == 11 || (msg.Status & 15) == 12)       // PIV data
                {
                    badgeIsPIV = true;
                    ProcessPivAlert(ref msg, ref alertData);  // alertData.aBadge gleaned from PIV

                    badgeType = msg.GetData(msg.GetData(1) + 5);
                    issueLevel = 0;
                }
                else
                {
                    msg.GetData(8);
                    // Standard badges are read as BCD from offset 0.
                    alertData.aBadge = VelriRex.Zenmezo.Miscellaneous.Utils.BcdToLong(msg.Data, 0);
                }

                // Statuses 7 and 9 are remapped to 26 and 27 and pre-acknowledged (not pending,
                // archive 2). Neither remapped value is in AccessType, so these reads end up
                // invalid and off the in-list.
                if (msg.Status == 7 || msg.Status == 9) // Adj parity hack
                {
                    if (msg.Status == 7)
                        msg.Status = 26;
                    if (msg.Status == 9)
                        msg.Status = 27;
                    alertData.aPending = false;
                    alertData.aArch = 2;
                }

                // With GetReaderInfo's defaults (ApbType 2, areas 0) IsApb is false. APBOutrigger
                // starts at 4 and ends up as the flag byte sent in the XACT_FLAGS notification.
                bool IsApb = (_eventRec.ApbType < 2) || (_eventRec.ApbEntry > 0) || (_eventRec.ApbExit > 0);// Access only APBs
                int APBOutrigger = 4; // Counter position in outrigger mask byte (used UpdateInlist)
                bool inList = IsApb;
                int tempApbIn = -1;
                int validApbCounting = 0;
                int aShunt = 0;
                bool isVayo = false;

                // The badge's APBSet is read only for statuses 2 and 4. APBSet 2 sets isVayo,
                // which switches @ApbType to 2 below and skips the XACT_FLAGS notification.
                if (msg.Status == 2 || msg.Status == 4)
                {
                    DataSet ds = csbl.GetBadge(alertData.aFacNo, alertData.aBadge);
                    if (MiscUtils.GotData(ds))
                    {
                        isVayo = MiscUtils.CheckIntNull("APBSet", ds.Tables[0].Rows[0]) == 2;
                    }
                }

                // Pooled parameter list for GetBadgeEvent, returned to the pool right after that
                // call.
                var paramListSP = QueryParamListStack.DequeueQueryParamList();
                paramListSP.AddParam("@Facility", DbType.Int32, alertData.aFacNo);
                paramListSP.AddParam("@Badge", DbType.Int64, alertData.aBadge);

                // In-list mapping by status: 1 joins the list only when the reader has an entry
                // area; 3 and 19 set tempApbIn to 1, and 5 and 21 set it to 0, and all four force
                // the in-list update.
                if (msg.Status == 1 && _eventRec.ApbEntry > 0)
                    inList = true;
                else if (msg.Status == 3 || msg.Status == 19)
                {
                    tempApbIn = 1;
                    inList = true;
                }
                else if (msg.Status == 5 || msg.Status == 21)
                {
                    tempApbIn = 0;
                    inList = true;
                }

                // @ApbType by status: 2, 18 and 144 give 0 (APBOutrigger 0, counted as in); 4 and
                // 20 give 1 (APBOutrigger 1, not counted); 96 gives -1 and keeps the read off the
                // in-list; anything else gives 255. A badge with isVayo set sends 2 in place of 0,
                // 1 or 255.
                if (msg.Status == 2 || msg.Status == 18 || msg.Status == 144)
                {
                    paramListSP.AddParam("@ApbType", DbType.Int32, (isVayo ? 2 : 0));
                    APBOutrigger = 0;
                    validApbCounting = 1;
                    inList = true;
                }
                else if (msg.Status == 4 || msg.Status == 20)
                {
                    paramListSP.AddParam("@ApbType", DbType.Int32, (isVayo ? 2 : 1));
                    APBOutrigger = 1;
                    validApbCounting = 0;
                    inList = true;
                }
                else if (msg.Status == 96)
                {
                    paramListSP.AddParam("@ApbType", DbType.Int32, -1);
                    inList = false;
                }
                else
                    paramListSP.AddParam("@ApbType", DbType.Int32, (isVayo ? 2 : 255));

                paramListSP.AddParam("@rdr", DbType.Int32, alertData.aDeviceNo);
                paramListSP.AddParam("@WasEnab", DbType.Boolean, true);
                // Statuses 6 and 22 set @Toggle to true; for 22 an @WasEnab of false is added as
                // well.
                if (msg.Status == 6 || msg.Status == 22)
                {
                    paramListSP.AddParam("@Toggle", DbType.Boolean, true);
                    if (msg.Status != 6)
                        paramListSP.AddParam("@WasEnab", DbType.Boolean, false);
                }
                else
                    paramListSP.AddParam("@Toggle", DbType.Boolean, false);

                // The timestamp is passed as text in the invariant culture, so its format does not
                // depend on the machine's regional settings.
                paramListSP.AddParam("@TStamp", DbType.String, alertData.aEDate.ToString(CultureInfo.InvariantCulture));
                // -1 means the reader has no entry area configured.
                int newArea = (_eventRec.ApbEntry > 0 ? _eventRec.ApbEntry : -1);

                paramListSP.AddParam("@NewArea", DbType.Int32, newArea);
                paramListSP.AddParam("@UseCtrl", DbType.Boolean, _eventRec.BadgeUseCtrl);

                bool valid = true;

                // Statuses found in AccessType send the real panel number and take their validity
                // from column 1; unknown statuses send panel 0 and are invalid and off the
                // in-list.
                int accessIndex = LookupAlertType(msg.Status, AccessType);
                if (accessIndex > -1)
                {
                    paramListSP.AddParam("@pnl", DbType.Int32, panel);
                    if (AccessType[accessIndex, 1] == 0)
                        valid = false;
                }
                else
                {
                    paramListSP.AddParam("@pnl", DbType.Int32, 0);
                    inList = false;
                    valid = false;
                }

                // Get the event desc text
                if (!SetClassDescText(msg.Status, new int[] { 2 }, ref alertData, 27, 5))
                {
                    _doNotSend = true;
                    valid = false;
                }
                else
                {
                    // A recognized badge type appends its localized label in parentheses to the
                    // class; other types leave the class unchanged.
                    switch (badgeType)
                    {
                        case (int)Constants.BADGE_TYPES.BADGETYPE_FEDERALAGENCY:
                            alertData.aClass = String.Format("{0} ({1})", alertData.aClass, LanguageLoader.GetText("sZenmezoAgency"));
                            break;
                        case (int)Constants.BADGE_TYPES.BADGETYPE_PIVSERIES:
                            alertData.aClass = String.Format("{0} ({1})", alertData.aClass, LanguageLoader.GetText("sZenmezoSeries"));
                            break;
                        case (int)Constants.BADGE_TYPES.BADGETYPE_PIVORGCAT:
                            alertData.aClass = String.Format("{0} ({1})", alertData.aClass, LanguageLoader.GetText("sZenmezoOrgCat"));
                            break;
                        case (int)Constants.BADGE_TYPES.BADGETYPE_PIVORGASSOC:
                            alertData.aClass = String.Format("{0} ({1})", alertData.aClass, LanguageLoader.GetText("sZenmezoOrgId"));
                            break;
                        case (int)Constants.BADGE_TYPES.BADGETYPE_PIVPOA:
                            alertData.aClass = String.Format("{0} ({1})", alertData.aClass, LanguageLoader.GetText("sZenmezoPOA"));
                            break;
                        case (int)Constants.BADGE_TYPES.BADGETYPE_PIVPERSIDENTIFIER:
                            alertData.aClass = String.Format("{0} ({1})", alertData.aClass, LanguageLoader.GetText("sZenmezoPersId"));
                            break;
                        case (int)Constants.BADGE_TYPES.BADGETYPE_PIVSTANDARD:
                            alertData.aClass = String.Format("{0} ({1})", alertData.aClass, LanguageLoader.GetText("sZenmezoSystem"));
                            break;
                        default:
                            break;
                    }
                    // For a valid command-30 read, the class, description, status and _param2 are
                    // replaced from the category 3 row for status 209; on a miss the index is -1,
                    // which selects the default priority case. Command 31 only swaps the localized
                    // Badge word in the class for the Tag word. Using & on two bools evaluates
                    // both sides but gives the same result as &&.
                    if (msg.Cmd == 30 & valid)
                        SetClassDescText(209, new int[] { 3 }, ref alertData, -1, -1);
                    else if (msg.Cmd == 31)
                        alertData.aClass = alertData.aClass.Replace(LanguageLoader.GetText("String_Cap_Badge"), LanguageLoader.GetText("String_Cap_Tag"));
                }

                // Set priority level from the ZENMEZO_EventRec based upon alert type
                switch (_param2)
                {
                    // Priority index to priority and response bit: 0 valid access, 1 duress, 2 and
                    // 5 other-denied (2 also forces IsApb), 3 void, 4 anti-passback, and 6 PIN
                    // priority with the other-denied bit; -1 and any other value use other-denied.
                    case 0:
                        alertData.aPriority = _eventRec.ValidPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_VALID_ACCESS) != 0;
                        break;
                    case 1:
                        alertData.aPriority = _eventRec.DuressPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_DURESS) != 0;
                        break;
                    case 2:
                        alertData.aPriority = _eventRec.OtherPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_OTHER_DENIED) != 0;
                        IsApb = true;
                        break;
                    case 3:
                        alertData.aPriority = _eventRec.VoidPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_VOID) != 0;
                        break;
                    case 4:
                        // For index 4 a response is required only when the status is above 27;
                        // otherwise aRespReq stays false from InitEvent.
                        alertData.aPriority = _eventRec.ApbPrior;
                        if (msg.Status > 27)
                            alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_APB_VIOLATE) != 0;
                        break;
                    case 5:
                        alertData.aPriority = _eventRec.OtherPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_OTHER_DENIED) != 0;
                        break;
                    case 6:
                        alertData.aPriority = _eventRec.PinPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_OTHER_DENIED) != 0;
                        break;
                    default:
                        alertData.aPriority = _eventRec.OtherPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_OTHER_DENIED) != 0;
                        break;
                }
                if (alertData.aRespReq) // if response is required set alert status to pending.
                {
                    alertData.aPending = alertData.aRespReq;
                }

                // Applies to valid reads and to status 240 when the reader does not acknowledge
                // valid access. With AutoAck on, alerts that need no response and whose priority
                // number is above SystemSettings.Priority are pre-acknowledged. With AutoAck off,
                // every such alert except statuses 144 and 8 is pre-acknowledged and loses its
                // response requirement. Archive value 2 marks the pre-acknowledgement, the same
                // value SetAlertsForAutoAck writes.
                if (valid || msg.Status == 240)
                {
                    if (!_eventRec.AckValid)
                    {
                        if (SystemSettings.AutoAck)
                        {
                            if (!alertData.aRespReq && SystemSettings.Priority < alertData.aPriority)
                            {
                                alertData.aPending = false;
                                alertData.aArch = 2;
                            }
                        }
                        else
                        {
                            if (msg.Status != 144 && msg.Status != 8)
                            {
                                alertData.aPending = false;
                                alertData.aRespReq = false;
                                alertData.aArch = 2;
                            }
                        }
                    }
                }

                // Set the event description
                DataSet dsBadge = csbl.GetBadge(alertData.aFacNo, alertData.aBadge);
                // Receives PerformBadgeValidator's result, which is true when the enable/disable
                // calls reported no error.
                bool badgeIsDisabled = false;

                if (dsBadge != null)
                {
                    // The validator runs only for readers of Type 2. It is told the badge is
                    // disabled when the badge's Enabled flag is false, except that status 64
                    // always passes false.
                    if (dsReader != null && !dsReader.Tables[0].Rows[0]["Type"].Equals(DBNull.Value))
                    {
                        if (Convert.ToInt32(dsReader.Tables[0].Rows[0]["Type"]) == 2)
                        {
                            badgeIsDisabled = PerformBadgeValidator(
                                    MiscUtils.CheckIntNull("Facility", dsBadge.Tables[0].Rows[0]),
                                    MiscUtils.CheckInt64Null("Badge", dsBadge.Tables[0].Rows[0]),
                                    (msg.Status != 64) ? !MiscUtils.CheckBooleanNull("Enabled", dsBadge.Tables[0].Rows[0]) : false);
                        }
                    }
                }
                else
                {
                        // An unknown non-PIV badge is offered for auto-enrollment. Because
                        // badgeIsPIV is false, the status is never exactly 10, 11 or 12, so
                        // AutoEntrollBadge takes its standard-badge branch.
                        if (!badgeIsPIV)
                            AutoEntrollBadge(alertData, msg.Status);
                }
                paramListSP.AddParam("@valid", DbType.Boolean, valid);
                // GetBadgeEvent records the read and returns the badge row used from here on
                // (names, photo, person id, track and enable flags, use counts, shunt). A null
                // result leaves only "Badge: number" as the description.
                dsBadge = csbl.GetBadgeEvent(paramListSP, (int)msg.Status);

                // Returned to the pool only after the call, because GetBadgeEvent reads from the
                // list.
                QueryParamListStack.EnqueueQueryParamList(paramListSP);

                if (dsBadge != null)
                {
                    // Status 16 overrides the class and status with fixed values after the class
                    // lookup.
                    if (msg.Status == 16)
                    {
                        alertData.aClass = LanguageLoader.GetText("sBVAP");
                        alertData.aStatus = 54;
                    }
                    string appendLevel = string.Empty;
                    aShunt = MiscUtils.CheckIntNull("AShunt", dsBadge.Tables[0].Rows[0]);
                    // ShowIssue 1 appends the issue level only to invalid reads, and 2 appends it
                    // always; badge 1234 with issue level 2 appends " (1234-IL 2)". For PIV reads
                    // issueLevel was reset to 0.
                    if ((SystemSettings.ShowIssue == 1 && !valid) || (SystemSettings.ShowIssue == 2))
                        appendLevel = " (" + alertData.aBadge + "-IL " + Convert.ToString(issueLevel) + ")";
                    // aTag is nonzero only for command 30, set by InitEvent. The description then
                    // names both the badge holder and the tag's holder, or shows the raw tag
                    // number when the tag is not a known badge.
                    if (alertData.aTag > 0) //TAG
                    {
                        {
                            DataSet dsTagBadge = csbl.GetBadge(alertData.aFacNo, alertData.aTag);
                            if (MiscUtils.GotData(dsTagBadge))
                            {
                                alertData.aDescription =
                                    dsBadge.Tables[0].Rows[0]["LastName"] + ", " + dsBadge.Tables[0].Rows[0]["FrstName"] + " " + LanguageLoader.GetText("String_Cap_Tag") + " : " +
                                    dsTagBadge.Tables[0].Rows[0]["LastName"] + ", " + dsTagBadge.Tables[0].Rows[0]["FrstName"];
                            }
                            else
                            {
                                alertData.aDescription =
                                    dsBadge.Tables[0].Rows[0]["LastName"] + ", " + dsBadge.Tables[0].Rows[0]["FrstName"] + " " + LanguageLoader.GetText("String_Cap_Tag") + ": " + alertData.aTag;
                            }
                        }
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(appendLevel))
                            alertData.aDescription = dsBadge.Tables[0].Rows[0]["LastName"] + ", " + dsBadge.Tables[0].Rows[0]["FrstName"];
                        else
                            alertData.aDescription = dsBadge.Tables[0].Rows[0]["LastName"] + ", " + dsBadge.Tables[0].Rows[0]["FrstName"] + appendLevel;
                    }

                    // The photo flag is copied only when the column is not null. PersonId is cast
                    // directly and feeds the in-list update below.
                    if (dsBadge.Tables[0].Rows[0]["HasPhoto"] != DBNull.Value)
                        alertData.aHasPhoto = MiscUtils.CheckBooleanNull("HasPhoto", dsBadge.Tables[0].Rows[0]);
                    alertData.aPersonId = (Guid)dsBadge.Tables[0].Rows[0]["PersonId"];

                    // If badge is tracked - set priority and required response.
                    if (MiscUtils.CheckBooleanNull("Track", dsBadge.Tables[0].Rows[0]))
                    {
                        // Tracking overrides any earlier auto-acknowledge: the class gets the
                        // tracked suffix, the status moves to the next id except for 471 and 472,
                        // and priority, response and pending come from the tracked settings, with
                        // the archive value cleared to 0.
                        alertData.aClass = string.Format("{0} {1}", alertData.aClass, LanguageLoader.GetText("sBTrk"));
                        if (alertData.aStatus != 471 && alertData.aStatus != 472)
                            alertData.aStatus++;
                        alertData.aPriority = _eventRec.TrackPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_TRACKED) != 0;
                        alertData.aPending = true;
                        alertData.aArch = 0;
                    }

                    // Set/Reset badge
                    if ((valid && !MiscUtils.CheckBooleanNull("Enabled", dsBadge.Tables[0].Rows[0])
                             && (Convert.ToBoolean(SystemSettings.UseHostTz) || (MiscUtils.CheckNull("ExprDate", dsBadge.Tables[0].Rows[0]) == null)))
                        || ((valid && MiscUtils.CheckBooleanNull("Enabled", dsBadge.Tables[0].Rows[0])) && _eventRec.BadgeUseCtrl)
                            && (MiscUtils.CheckIntNull("UseCount", dsBadge.Tables[0].Rows[0], 0) != MiscUtils.CheckIntNull("UseCountOld", dsBadge.Tables[0].Rows[0], 0))
                            || badgeIsDisabled)
                    {
                        // Reached when any of three groups holds: a valid read of a disabled badge
                        // where UseHostTz is set or no expiry date is stored; a valid read of an
                        // enabled badge on a use-controlled reader whose UseCount differs from
                        // UseCountOld; or a successful validator call. Because && binds tighter
                        // than ||, the three groups are independent. The disable date is then set
                        // and SendBadgeEvent is called with badge, facility and status.
                        QueryParamList paramList = new QueryParamList();
                        paramList.AddParam("Facility", DbType.Int32, alertData.aFacNo);   // required parameter data to resolve ambiguity in DB request
                        paramList.AddParam("Badge", DbType.Int64, alertData.aBadge);      // required parameter data to resolve ambiguity in DB request

                        ClientData.GetResultSet("SetBadgeDisableDate", paramList);
                        ClientData.SendBadgeEvent(alertData.aBadge, alertData.aFacNo, msg.Status);
                    }
                    // Validator. Disable badge operation.
                    if (badgeIsDisabled)
                    {
                        // After a successful validator call the class and description come from
                        // category 2, status 6 when the badge row shows Enabled and status 22
                        // otherwise. aPriority then takes that row's PriorityIndex, or -1 on a
                        // miss.
                        SetClassDescText(
                            MiscUtils.CheckBooleanNull("Enabled", dsBadge.Tables[0].Rows[0]) ? 6 : 22,
                            new int[] { 2 },
                            ref alertData, -1, -1);

                        alertData.aPriority = _param2;
                        if (MiscUtils.CheckBooleanNull("Track", dsBadge.Tables[0].Rows[0]))
                        {
                            alertData.aClass = string.Format("{0} {1}", alertData.aClass, LanguageLoader.GetText("sBTrk"));
                        }
                    }
                }
                else
                {
                    alertData.aDescription = LanguageLoader.GetText("String_Badge") + ": " + alertData.aBadge.ToString(CultureInfo.CurrentCulture);
                }

                // Determine if video is associated with either the device used or threshold.
                if (dsReader != null && !dsReader.Tables[0].Rows[0].IsNull("DVRServerID"))
                {
                    // Video is flagged when the reader has a non-empty DVR server and the final
                    // priority lies inside VideoPriorityFrom..VideoPriorityTo inclusive, e.g. a
                    // range of 10 to 30 with priority 20.
                    string dVRServerId = Convert.ToString(dsReader.Tables[0].Rows[0]["DVRServerID"]);
                    if (dVRServerId != Guid.Empty.ToString() &&
                        !dsReader.Tables[0].Rows[0].IsNull("VideoPriorityFrom") &&
                        !dsReader.Tables[0].Rows[0].IsNull("VideoPriorityTo"))
                    {
                        if (MiscUtils.CheckIntNull("VideoPriorityFrom", dsReader.Tables[0].Rows[0]) <= alertData.aPriority &&
                            MiscUtils.CheckIntNull("VideoPriorityTo", dsReader.Tables[0].Rows[0]) >= alertData.aPriority)
                        {
                            alertData.aHasVideo = true;
                        }
                    }
                }

                if (valid && (aShunt > 0)) // extended access, alarm shunt is associated with invalid/inactive badge records. Activate shunt
                {
                    // aShunt is nonzero only when GetBadgeEvent returned a row, so dsBadge is
                    // populated here. The current Active value flips the shunt group: not active
                    // switches it on and active switches it off. Any other value leaves the class
                    // and the group unchanged, but str stays empty, so the inputs are still
                    // requested below.
                    DataSet ds = ClientData.GetAlarmShuntName(aShunt);
                    string str = string.Empty;
                    int active = MiscUtils.CheckIntNull("Active", ds.Tables[0].Rows[0]);   // extract current active setting
                    switch (active)
                    {
                        case (int)Constants.SHUNT_ACTIVE.ShuntNotActive: // active setting = 0, Badge Extended Access is ON(sets shuntactive to On),      Priority Alert triggered
                            alertData.aClass = LanguageLoader.GetText("String_Alarm_Shunt_On");
                            str = csbl.UpdateShuntGroup((int)Constants.SHUNT_ACTIVE.ShuntActive, aShunt, alertData.aBadge);
                            break;
                        case (int)Constants.SHUNT_ACTIVE.ShuntActive: //  active setting = 1, Badge Extended Access is OFF (sets shuntactive to Off),     Priority Alert returns low
                            alertData.aClass = LanguageLoader.GetText("String_Alarm_Shunt_Off");
                            str = csbl.UpdateShuntGroup((int)Constants.SHUNT_ACTIVE.ShuntNotActive, aShunt, alertData.aBadge);
                            break;
                        default:
                            break;
                    }
                    // Passes the Active value read before the update, together with the shunt
                    // group number.
                    if (String.IsNullOrEmpty(str))  // server updated successfully - now transmit new input point(s)
                    {
                        // aShunt holds the shunt group number - retrieve all contacts in the selected shunt group
                        // once retrieved, send new input points to panel
                        csbl.GetAlarmShuntInputs(aShunt, active);
                    }
                    // The description becomes "Last, First->ShuntName".
                    alertData.aDescription = dsBadge.Tables[0].Rows[0]["LastName"] + ", " + dsBadge.Tables[0].Rows[0]["FrstName"] + "->" +
                        ds.Tables[0].Rows[0]["ShuntName"].ToString();
                }

                // Copied before queuing: DoSendEvent later overwrites aEDate on the worker, and
                // alertData is replaced by InitEvent below, while the log and the in-list update
                // need this read's panel time.
                DateTime eDateTime = alertData.aEDate;

                // Send event.
                if (!_doNotSend)
                {
                    SendEvent(DeviceType.Door, alertData);
                }

                //Logging
                if (Log != null && Log.IsInfoEnabled)
                {
                    Log.Info("------------------------------");
                    Log.Info(string.Format("Panel: {0}, InList: {1}; valid: {2}; IsApb: {3}; areaNo: {4}; APBIn: {5}; Badge: {6}; _param2: {7}, aPriority: {8}, aPending: {9}, aEDate: {10}, aAckTStamp: {11}",
                        panel, inList, valid, IsApb, newArea, validApbCounting, alertData.aBadge, _param2, alertData.aPriority, alertData.aPending, eDateTime, DateTime.FromOADate(alertData.aAckTStamp)));
                }


                // APB processing (Update InListStatus)
                int returnCode = 0;
                // The in-list update runs only for valid reads that the status mapping put on the
                // list. UpdateInlist's return code carries area flags: bits 0–1 for the entry area
                // and bits 2–3 for the exit area.
                if (inList & valid)
                {
                    QueryParamList paramListInList = QueryParamListStack.DequeueQueryParamList();
                    paramListInList.AddParam("@Facility", DbType.Int32, alertData.aFacNo);
                    paramListInList.AddParam("@Badge", DbType.Int64, alertData.aBadge);
                    paramListInList.AddParam("@Name", DbType.String, alertData.aDescription);
                    paramListInList.AddParam("@Reader", DbType.String, alertData.aName);
                    paramListInList.AddParam("@PnlNo", DbType.Int32, panel);
                    paramListInList.AddParam("@RdrNo", DbType.Int32, alertData.aDeviceNo);
                    paramListInList.AddParam("@APBArea", DbType.Int32, _eventRec.ApbEntry);
                    // @APBIn is validApbCounting, 1 only for statuses 2, 18 and 144; @TAIn is
                    // tempApbIn, -1 unless the status was 3, 19, 5 or 21.
                    paramListInList.AddParam("@APBIn", DbType.Int32, validApbCounting);
                    paramListInList.AddParam("@TAIn", DbType.Int32, tempApbIn);
                    paramListInList.AddParam("@PersonId", DbType.Guid, alertData.aPersonId);
                    paramListInList.AddParam("@PanelTime", DbType.DateTime, eDateTime);
                    paramListInList.AddParam("@utcOffset", DbType.Int32, 0);
                    paramListInList.AddParam("@ZoneId", DbType.Int32, 0);

                    // UpdateInlist also receives the entry and exit area numbers; its return code
                    // drives the area alerts below.
                    returnCode = csbl.UpdateInlist(paramListInList, _eventRec.ApbEntry, _eventRec.ApbExit);
                    QueryParamListStack.EnqueueQueryParamList(paramListInList);
                }
                // End APB processing

                if (IsApb & valid)
                {
                    // For badges without isVayo, the flag byte is sent in an XACT_FLAGS
                    // notification. APBOutrigger becomes 148 for ApbType 2 with an entry area,
                    // gains 128 when there is no entry area, and gains 144 otherwise. Status 2
                    // with entry area 3 and ApbType 0 gives 0|144 = 144; status 1 with no entry
                    // area gives 4|128 = 132.
                    if (!isVayo)
                    {
                        XactEventArgs ev = new XactEventArgs(new EditRec());
                        ev.Rec.Oper = (int)Constants.XACT_OPER.XACT_FLAGS;
                        ev.Rec.Val1 = alertData.aFacNo;
                        ev.Rec.Val3 = _eventRec.ApbEntry;
                        if (_eventRec.ApbType == 2 && _eventRec.ApbEntry > 0)   // if VAYO, set the In-List flag
                            APBOutrigger = 148;
                        else if (_eventRec.ApbEntry == 0)
                            APBOutrigger |= 128;
                        else
                            APBOutrigger |= 144;

                        ev.Rec.Val2 = APBOutrigger;
                        ev.Rec.Val4 = alertData.aBadge;
                        NotifyTransactionEvent(ev);
                    }
                    if (returnCode != 0)
                    {
                        // Clearing Time makes InitEvent, called with UseTime false, fall through
                        // to the local clock; the alert already queued above is unaffected.
                        msg.Time = 0;
                        InitEvent(msg, false, out alertData);
                        alertData.aPnlNo = 0;
                        string areaName = string.Empty;
                        // Entry area bits: value 1 queues an area-occupied alert with
                        // APB_AREA_EARLY, and 2 or 3 a count-up alert with APB_AREA_OVER. Nothing
                        // is sent when the area has no description.
                        if ((returnCode & 0x00003) != 0)
                        {
                            dsReader = csbl.GetAPBAreaName(_eventRec.ApbEntry);
                            if (dsReader != null)
                            {
                                areaName = MiscUtils.CheckNull("Description", dsReader.Tables[0].Rows[0]);
                                alertData.acaObjectID = MiscUtils.CheckNull("caObjectID", dsReader.Tables[0].Rows[0]);
                            }
                            if (!string.IsNullOrEmpty(areaName))
                            {
                                alertData.aDeviceNo = _eventRec.ApbEntry;
                                if ((returnCode & 0x00003) == 0x00001)
                                {
                                    alertData.aDescription = LanguageLoader.GetText("Zenmezo_AreaOccupied");
                                    alertData.aStatus = (int)VelriRex.Cbl.Constants.CAT_EVT_APB.APB_AREA_EARLY;
                                }
                                else
                                {
                                    alertData.aDescription = LanguageLoader.GetText("Zenmezo_AreaCountUp");
                                    alertData.aStatus = (int)VelriRex.Cbl.Constants.CAT_EVT_APB.APB_AREA_OVER;
                                }
                                alertData.aName = areaName;
                                alertData.aClass = LanguageLoader.GetText("String_APB_Area_Events");
                                SendEvent(DeviceType.Door, alertData);
                            }
                        }
                        // Exit area bits: value 4 queues an area-vacant alert with APB_AREA_LATE,
                        // and 8 or 12 a count-down alert with APB_AREA_UNDER. A second fresh alert
                        // is built, so the entry alert already queued is not reused. Return code 5
                        // queues both an occupied and a vacant alert.
                        if ((returnCode & 0x0000C) != 0)
                        {
                            InitEvent(msg, false, out alertData);
                            alertData.aPnlNo = 0;
                            areaName = string.Empty;
                            dsReader = csbl.GetAPBAreaName(_eventRec.ApbExit);
                            if (dsReader != null)
                            {
                                areaName = MiscUtils.CheckNull("Description", dsReader.Tables[0].Rows[0]);
                                alertData.acaObjectID = MiscUtils.CheckNull("caObjectID", dsReader.Tables[0].Rows[0]);
                            }
                            if (!string.IsNullOrEmpty(areaName))
                            {
                                alertData.aDeviceNo = _eventRec.ApbExit;
                                if ((returnCode & 0x0000C) == 0x00004)
                                {
                                    alertData.aDescription = LanguageLoader.GetText("Zenmezo_AreaVacant");
                                    alertData.aStatus = (int)VelriRex.Cbl.Constants.CAT_EVT_APB.APB_AREA_LATE;
                                }
                                else
                                {
                                    alertData.aDescription = LanguageLoader.GetText("Zenmezo_AreaCountDwn");
                                    alertData.aStatus = (int)VelriRex.Cbl.Constants.CAT_EVT_APB.APB_AREA_UNDER;
                                }
                                alertData.aName = areaName;
                                alertData.aClass = LanguageLoader.GetText("String_APB_Area_Events");
                                SendEvent(DeviceType.Door, alertData);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertCrd") + ex);
            }
            EnqueueAlertData(alertData);
        }

        /// <summary>
        /// Decodes the PIV payload of a card read. It saves the outer status, replaces msg.Status
        /// with data byte 0, and turns the Data[1] bytes starting at offset 2 into an upper-case
        /// hex string of two characters per byte. The field split depends on outer status and
        /// length. The result sets aBadge with facility 0, unless a badge found by GetPiviBadge
        /// with BadgeType above 0 supplies badge and facility. When GetPiviBadge returns null, the
        /// decoded fields go to AutoEntrollBadge. Errors are logged, and alertData keeps whatever
        /// was set before the failure.
        /// </summary>
        void ProcessPivAlert(ref XactRec msg, ref caAlertData alertData)
        {
            try
            {
                // Fields default to "0" so that the numeric parsing in the enrollment call works
                // for formats that do not carry them; exp defaults to empty.
                string agency = "0";
                string site = "0";
                string badgeID = "0";
                string exp = "";
                string seris = "0";
                string issue = "0";
                string persId = "0";
                string orgCat = "0";
                string orgId = "0";
                string persOrg = "0";
                int statusBytes;

                statusBytes = msg.Status;
                // msg is passed by ref, so ProcessCardAlert sees this inner status.
                msg.Status = msg.GetData(0);
                int length = msg.GetData(1);
                // A length byte larger than the available data makes BlockCopy throw into the
                // outer catch.
                byte[] bStr = new byte[length];
                string hexPivStr = string.Empty;

                Buffer.BlockCopy(msg.Data, 2, bStr, 0, length);
                // BitConverter gives "AB-CD-.."; removing the dashes yields a plain hex string, so
                // bytes 0x00 0x0A become "000A".
                hexPivStr = BitConverter.ToString(bStr);
                hexPivStr = hexPivStr.Replace("-", "");

                // Copy of the raw hex kept for the enrollment log before hexPivStr is reshaped.
                string hexPivStrOrg = hexPivStr;

                //Format the PIV data string
                if (statusBytes == 10 && length == 5)
                {
                    // 5-byte form: hex characters 0–3 are the site and 4–9 the badge, both read as
                    // hex numbers, so "000A0001F4" gives site 10 and badge 500. The lookup string
                    // is then left-padded to 14 and right-padded to 32 characters.
                    site = int.Parse(hexPivStr.Substring(0, 4), NumberStyles.HexNumber).ToString();
                    badgeID = long.Parse(hexPivStr.Substring(4, 6), NumberStyles.HexNumber).ToString();

                    //Padding right to 32 characters.  PIV decoder will complete the string.
                    hexPivStr = hexPivStr.PadLeft(14, '0');
                    hexPivStr = hexPivStr.PadRight(32, '0');
                }
                else if (statusBytes == 10 && length == 8)
                {
                    // 8-byte form: agency 0–3, site 4–7, badge 8–13, series 14 and issue 15, each
                    // converted from hex; the lookup string stays the raw 16 hex characters.
                    agency = int.Parse(hexPivStr.Substring(0, 4), NumberStyles.HexNumber).ToString();
                    site = int.Parse(hexPivStr.Substring(4, 4), NumberStyles.HexNumber).ToString();
                    badgeID = long.Parse(hexPivStr.Substring(8, 6), NumberStyles.HexNumber).ToString();
                    seris = int.Parse(hexPivStr.Substring(14, 1), NumberStyles.HexNumber).ToString();
                    issue = int.Parse(hexPivStr.Substring(15, 1), NumberStyles.HexNumber).ToString();
                }
                else if (statusBytes == 10 && length == 10)
                {
                    // 10-byte form: the bit fields are cut with the layout of badge format type
                    // 23, length 75 (see InitPivFormat), giving zero-padded decimal agency, site,
                    // badge and expiry. The lookup string is agency + site + badge padded to 32
                    // characters. If no such format row exists, InitPivFormat throws and the outer
                    // catch logs it.
                    InitPivFormat(23, 75);
                    agency = FormatPIV75(length, bStr, 0);
                    site = FormatPIV75(length, bStr, 1);
                    badgeID = FormatPIV75(length, bStr, 2);
                    exp = FormatPIV75(length, bStr, 3);

                    //Padding right to 32 characters.  PIV decoder will complete the string.
                    hexPivStr = agency + site + badgeID;
                    hexPivStr = hexPivStr.PadRight(32, '0');
                }

                else if (statusBytes == 12 && length == 20)
                {
                    // 20-byte form with outer status 12: the 40 hex characters are cut at offsets
                    // 1–4, 6–9, 11–16, 18, 20, 22–31, 32, 33–36 and 37, skipping one character
                    // between fields. The fields stay hex text and together make a 32-character
                    // lookup string.
                    agency = hexPivStr.Substring(1, 4);
                    site = hexPivStr.Substring(6, 4);
                    badgeID = hexPivStr.Substring(11, 6);
                    seris = hexPivStr.Substring(18, 1);
                    issue = hexPivStr.Substring(20, 1);
                    persId = hexPivStr.Substring(22, 10);
                    orgCat = hexPivStr.Substring(32, 1);
                    orgId = hexPivStr.Substring(33, 4);
                    persOrg = hexPivStr.Substring(37, 1);
                    hexPivStr = agency + site + badgeID + seris + issue + persId + orgCat + orgId + persOrg;
                }
                else if (statusBytes != 11 && hexPivStr.Length > 16)
                {
                    // Any other payload over 16 hex characters, except outer status 11, is read as
                    // the same nine fields laid out contiguously from offset 0, and the lookup
                    // string is its first 32 characters. Outer status 11 matches no branch, so
                    // badgeID stays "0".
                    agency = hexPivStr.Substring(0, 4);
                    site = hexPivStr.Substring(4, 4);
                    badgeID = hexPivStr.Substring(8, 6);
                    seris = hexPivStr.Substring(14, 1);
                    issue = hexPivStr.Substring(15, 1);
                    persId = hexPivStr.Substring(16, 10);
                    orgCat = hexPivStr.Substring(26, 1);
                    orgId = hexPivStr.Substring(27, 4);
                    persOrg = hexPivStr.Substring(31, 1);
                    hexPivStr = hexPivStr.Substring(0, 32);
                }

                // In the 20-byte and contiguous forms badgeID is still hex text, so a badge
                // containing hex letters makes long.Parse throw here into the outer catch.
                alertData.aBadge = long.Parse(badgeID);
                alertData.aFacNo = 0;
                // The lookup uses the reshaped hex string.
                DataSet ds = csbl.GetPiviBadge(hexPivStr);
                if (MiscUtils.GotData(ds))
                {
                    // A row with BadgeType 0 leaves the decoded badge number in place.
                    if (MiscUtils.CheckIntNull("BadgeType", ds.Tables[0].Rows[0]) > 0)
                    {
                        alertData.aBadge = MiscUtils.CheckInt64Null("badge", ds.Tables[0].Rows[0]);
                        alertData.aFacNo = MiscUtils.CheckIntNull("Facility", ds.Tables[0].Rows[0]);
                    }
                }

                // Only a null result triggers enrollment; an empty DataSet does not. ushort.Parse
                // and ulong.Parse read the fields as decimal, so hex letters end in the inner
                // catch. With aBadge 0, as for outer status 11, AutoEntrollBadge returns without
                // doing anything.
                if (ds == null)   // no badge found in database
                {
                    try
                    {
                        AutoEntrollBadge(alertData, statusBytes, length, hexPivStrOrg, hexPivStr, ushort.Parse(agency), ushort.Parse(orgCat), ushort.Parse(persOrg), ushort.Parse(site), ushort.Parse(issue), ushort.Parse(seris),
                             ulong.Parse(persId), ushort.Parse(orgId), exp);
                    }
                    catch (Exception ex)
                    {
                        ErrorTrap("ProcessPivAlert() 1 : Error : " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorTrap("ProcessPivAlert() 2: Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Logs a readable breakdown of the badge to ZenmezoBadgeData.log beside the executing
        /// assembly, then enrolls the badge when ZenmezoPivEnroll.cfg in the same directory allows
        /// it. The file lines are the panel number, the reader number (0 in either matches any), a
        /// comma-separated access group list, and "1" to enable the new badge. Badges numbered
        /// below 1 are ignored. Status 11 uses the PIVI insert, 10 or 12 the PIV insert, and
        /// anything else the standard insert. A missing file or any failure outside the inner try
        /// is swallowed by the outer catch.
        /// </summary>
        void AutoEntrollBadge(caAlertData alertData, int stat, int length = 0, string pivDataOrg="", string pivData = "", ushort agency = 0, ushort orgcat = 0, ushort persorg = 0,
                              ushort site = 0, ushort issue = 0, ushort seris = 0, ulong persid = 0, ushort orgid = 0, string expiredate = "")
        {
            try
            {
                if (alertData.aBadge < 1)
                    return;

                string bk = string.Empty;
                bool isNonPIV = false;

                // The breakdown text follows ProcessPivAlert's branches by status and payload
                // length. With the default length 0 and empty pivData, only the standard-badge
                // text applies, unless stat is 11.
                if (stat == 10 && length == 5)
                {
                    bk = string.Format("PIV -40 : site {0}, badgeid {1}", site, alertData.aBadge);
                }
                else if (stat == 10 && length == 8)
                {
                    bk = string.Format("PIV -64 : agency {0}, site {1}, badgeid {2}, seris {3}, issue {4}", agency, site, alertData.aBadge, seris, issue);
                }
                else if (stat == 10 && length == 10)
                {
                    bk = string.Format("PIV -75 : agency {0}, site {1}, badgeid {2}, expiredate {3}", agency, site, alertData.aBadge, expiredate);
                }
                else if (stat == 12 && length == 20)
                {
                    bk = string.Format("PIV -200 : agency {0}, site {1}, badgeid {2}, seris {3}, issue {4}, persid {5}, orgcat {6}, orgid {7}, persorg {8}", agency, site, alertData.aBadge, seris, issue, persid, orgcat, orgid, persorg);
                }
                else if (stat == 11)
                {
                    bk = "PIVI - 128";
                }
                else if (pivData.Length > 16)
                {
                    bk = string.Format("PIV -128 : agency {0}, site {1}, badgeid {2}, seris {3}, issue {4}, persid {5}, orgcat {6}, orgid {7}, persorg {8}", agency, site, alertData.aBadge, seris, issue, persid, orgcat, orgid, persorg);
                }
                else
                {
                    isNonPIV = true;
                    bk = string.Format("Standard badge : facility {0}, badgeid {1}", alertData.aFacNo, alertData.aBadge);
                }

                // Both files live in the directory of the executing assembly; the log is opened in
                // append mode.
                string directory = Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                using (StreamWriter sw = new StreamWriter(directory + (@"\ZenmezoBadgeData.log"), true))
                {
                    if (isNonPIV)
                        sw.WriteLine(DateTime.Now.ToString() + " : Breakdown : " + bk);
                    else
                    {
                        sw.WriteLine(DateTime.Now.ToString() + " : PIV raw data: " + pivDataOrg);
                        sw.WriteLine(DateTime.Now.ToString() + " : PIV Formatted : " + pivData);
                        sw.WriteLine(DateTime.Now.ToString() + " : PIV Breakdown : " + bk);
                    }
                }

                using (StreamReader sr1 = new StreamReader(directory + (@"\ZenmezoPivEnroll.cfg")))
                {
                    string pnlNo = sr1.ReadLine();
                    string rdrNo = sr1.ReadLine();
                    string agList = sr1.ReadLine();
                    // Only the exact text "1" enables the badge; any other line, or a missing one
                    // (ReadLine returns null), gives false.
                    bool refreshOp = (sr1.ReadLine() == "1") ? true : false;

                    try // pnlno, rdrno, aglist is obtained from hcspivenroll file... so if we never load the config file he won't ever enroll
                    {   // also this also means he'll only enroll on this device in the config file.
                        // Panel and reader filter: 0 is a wildcard, otherwise the alert's panel
                        // and reader must match. A non-numeric line makes int.Parse throw into the
                        // inner catch.
                        if ((int.Parse(pnlNo) == 0 || alertData.aPnlNo == int.Parse(pnlNo)) &&
                            (alertData.aDeviceNo == int.Parse(rdrNo) || int.Parse(rdrNo) == 0))
                        {
                            // List entries are copied into a fixed 16-slot array, so more than 16
                            // entries throw IndexOutOfRange into the inner catch. Unused slots
                            // stay 0 and are still passed on, which adds access group rows
                            // numbered 0.
                            ushort[] alist = Array.ConvertAll(agList.Split(','), s => ushort.Parse(s));
                            ushort[] AG = new ushort[16];    // limit max AGs to 16
                            for (int i = 0; i < alist.Length; i++)
                                AG[i] = alist[i];
                            // the enrolling operator, from the program's settings (App.config)
                            ClientData.IsLoginValid(ConfigurationManager.AppSettings["AutoEnrollLoginName"], ConfigurationManager.AppSettings["AutoEnrollPassword"]);

                            // The new person gets fixed text as first name and, as last name, the
                            // formatted PIV string or the badge number.
                            if (stat == 11)
                                InsertPiviBadge(pivData, "Auto enroll PIVI", pivData, "", refreshOp, AG);
                            else if (stat == 10 || stat == 12)
                                InsertPivBadge(pivData, (ushort)alertData.aFacNo, (UInt64)alertData.aBadge, "Auto enroll PIV", pivData, "", refreshOp, agency, orgcat,
                                           persorg, site, issue, seris, persid, orgid, AG);
                            else
                                InsertBadge((ushort)alertData.aFacNo, (UInt64)alertData.aBadge, "Auto enroll", alertData.aBadge.ToString(), "", AG, refreshOp);

                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorTrap("AutoEntrollBadge() in : Error : " + ex.Message);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates a person with one standard badge (BadgeType 0) when no badge with this number
        /// and facility exists; otherwise it returns "Badge exit!". AddNewPerson supplies a
        /// template, and one new Guid becomes the person's caObjectID and PersonID and the badge's
        /// PersonID. SetBadgeDefaults fills the badge row, the template BadgeAccess row is deleted,
        /// and one row per AGNos entry is added with AGSeq 1, 2 and so on. After SetData succeeds
        /// the person is added to the empty-Guid partition. Returns the error text from
        /// AddNewPerson or SetData, which is empty on success.
        /// </summary>
        string InsertBadge(ushort Facility, UInt64 Badge, string FirstName, string LastName, string MI, ushort[] AGNos, bool enable)
        {
            string err = null;

            if (!MiscUtils.GotData(ClientData.GetBadgeName((long)Badge, (int)Facility)))
            {
                BusinessLayerClass bc = ClientData.AddNewPerson(ref err, true);
                if (String.IsNullOrEmpty(err))
                {
                    System.Guid currentGuid = System.Guid.NewGuid();
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = currentGuid;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PersonID"] = currentGuid;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Gender"] = 0;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastName"] = LastName;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["FrstName"] = FirstName;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MiddleName"] = MI;
                    // Chained assignment: the same UtcNow value goes to both the person row and
                    // the badge row, as does the operator id below.
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["lastUpdated"] =
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["lastUpdated"] = System.DateTime.UtcNow;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastOperator"] =
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    SetBadgeDefaults(bc.WriteData.Data.Tables["Badge"].Rows[0],enable);

                    bc.WriteData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = 0;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["PersonID"] = currentGuid;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge"] = Badge;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility"] = Facility;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["BadgeType"] = 0;

                    System.Data.DataTable dtAccess = bc.WriteData.Data.Tables["BadgeAccess"];
                    if (dtAccess != null && dtAccess.Rows.Count > 0)
                    {
                        // The template's first access row is marked deleted, so only the groups
                        // added below remain.
                        dtAccess.Rows[0].Delete();
                    }

                    for (int i = 0; i < AGNos.Length; i++)
                    {
                        AddNewAccessGroup(bc, AGNos[i], i + 1, Badge, Facility);
                    }

                    err = ClientData.SetData(bc.WriteData);

                    if (String.IsNullOrEmpty(err))
                    {
                        AddToPartitionNoId(currentGuid);
                    }
                }
                return err;
            }
            return "Badge exit!";
        }

        /// <summary>
        /// Same flow as InsertBadge, but it marks BadgeType 1 and stores the PIV fields and the
        /// formatted string in PIVI; it returns "PIV Badge exit!" when the badge already exists.
        /// </summary>
        string InsertPivBadge(
    string pivData, ushort Facility, UInt64 Badge, string FirstName, string LastName, string MI, bool enable,
ushort agencyCode, ushort orgCategory, ushort orgAssoc, ushort siteNo, ushort issue, ushort series, ulong persPIVId, ushort orgId, ushort[] AGNos)
        {
            string err = null;

            if (!MiscUtils.GotData(ClientData.GetBadgeName((long)Badge, (int)Facility)))
            {
                BusinessLayerClass bc = ClientData.AddNewPerson(ref err, true);
                if (String.IsNullOrEmpty(err))
                {
                    System.Guid currentGuid = System.Guid.NewGuid();
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = currentGuid;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PersonID"] = currentGuid;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Gender"] = 0;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastName"] = LastName;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["FrstName"] = FirstName;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MiddleName"] = MI;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["lastUpdated"] =
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["lastUpdated"] = System.DateTime.UtcNow;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastOperator"] =
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    SetBadgeDefaults(bc.WriteData.Data.Tables["Badge"].Rows[0],enable);

                    bc.WriteData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = 0;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["PersonID"] = currentGuid;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge"] = Badge;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility"] = Facility;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["BadgeType"] = 1;

                    bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = agencyCode;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgCategory"] = orgCategory;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgAssoc"] = orgAssoc;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = siteNo;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["issue"] = issue;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["series"] = series;
                    // persPIVId arrived as the decimal reading of a hex digit string;
                    // HexPersPIVToInt reads those digits as hex again, so "0000001234" becomes
                    // 1234 and then 0x1234 = 4660.
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"] = HexPersPIVToInt(persPIVId);
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgId"] = orgId;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["PIVI"] = pivData;

                    System.Data.DataTable dtAccess = bc.WriteData.Data.Tables["BadgeAccess"];
                    if (dtAccess != null && dtAccess.Rows.Count > 0)
                    {
                        dtAccess.Rows[0].Delete();
                    }

                    for (int i = 0; i < AGNos.Length; i++)
                    {
                        AddNewAccessGroup(bc, AGNos[i], i + 1, Badge, Facility);
                    }

                    err = ClientData.SetData(bc.WriteData);

                    if (String.IsNullOrEmpty(err))
                    {
                        AddToPartitionNoId(currentGuid);
                    }
                }
                return err;
            }
            return "PIV Badge exit!";
        }

        /// <summary>
        /// Insert PIVI badge into the db
        /// </summary>
        string InsertPiviBadge(string pivData, string FirstName, string LastName, string MI, bool enable, ushort[] AGNos)
        {
            // Existence is checked by the PIVI string rather than the badge number. All fields are
            // cut from the upper-cased string at the contiguous 32-character offsets and turned
            // into decimal text by HexToDecimal, with facility 0 and BadgeType 2. A string shorter
            // than 32 characters makes Substring throw to the caller, and a failed TryParse leaves
            // 0.
            string err = null;

            if (Telratix.Common.MiscUtils.GotData(ClientData.GetBadgeFromPivi(pivData, ref err))) return "PIVI Badge exit!";
            BusinessLayerClass bc = ClientData.AddNewPerson(ref err, true);
            if (String.IsNullOrEmpty(err))
            {
                System.Guid currentGuid = System.Guid.NewGuid();
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = currentGuid;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PersonID"] = currentGuid;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Gender"] = 0;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastName"] = LastName;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["FrstName"] = FirstName;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MiddleName"] = MI;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["lastUpdated"] =
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["lastUpdated"] = System.DateTime.UtcNow;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastOperator"] =
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                SetBadgeDefaults(bc.WriteData.Data.Tables["Badge"].Rows[0], enable);

                string res = pivData.ToUpper();
                int pivI = 0;
                long iPivId = 0;
                bc.WriteData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = 0;
                bc.WriteData.Data.Tables["Badge"].Rows[0]["PersonID"] = currentGuid;
                // The badge number comes from hex characters 8–13, so "0001F4" gives "500".
                UInt64 vBadge = Convert.ToUInt64(HexToDecimal(res.Substring(8, 6)));
                bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge"] = vBadge;
                bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility"] = 0;
                bc.WriteData.Data.Tables["Badge"].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                bc.WriteData.Data.Tables["Badge"].Rows[0]["BadgeType"] = 2;
                bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = HexToDecimal(res.Substring(0, 4));

                Int32.TryParse(HexToDecimal(res.Substring(26, 1)), out pivI);
                bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgCategory"] = pivI;
                Int32.TryParse(HexToDecimal(res.Substring(31, 1)), out pivI);
                bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgAssoc"] = pivI;

                bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = HexToDecimal(res.Substring(4, 4));
                bc.WriteData.Data.Tables["Badge"].Rows[0]["issue"] = HexToDecimal(res.Substring(15, 1)).Trim();
                bc.WriteData.Data.Tables["Badge"].Rows[0]["series"] = HexToDecimal(res.Substring(14, 1)).Trim();
                // Ten hex digits can exceed Int32, so the person id is parsed as Int64.
                Int64.TryParse(HexToDecimal(res.Substring(16, 10)), out iPivId);
                bc.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"] = iPivId;
                bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgId"] = HexToDecimal(res.Substring(27, 4));
                bc.WriteData.Data.Tables["Badge"].Rows[0]["PIVI"] = pivData;

                System.Data.DataTable dtAccess = bc.WriteData.Data.Tables["BadgeAccess"];
                if (dtAccess != null && dtAccess.Rows.Count > 0)
                {
                    dtAccess.Rows[0].Delete();
                }

                for (int i = 0; i < AGNos.Length; i++)
                {
                    AddNewAccessGroup(bc, AGNos[i], i + 1, vBadge, 0);
                }

                err = ClientData.SetData(bc.WriteData);

                if (String.IsNullOrEmpty(err))
                {
                    AddToPartitionNoId(currentGuid);
                }
            }
            return err;
        }

        /// <summary>
        /// Builds a digit string from decimal fields, left-padded with zeros to widths 4, 4, 6, 1,
        /// 1, 10, 1, 4 and 1, which totals 32 characters when every field fits. PadLeft never
        /// truncates, so a field wider than its slot lengthens the result. Agency 12 and site 5
        /// start the string with "00120005".
        /// </summary>
        private string FormatPiviData(ulong Badge, ushort agencyCode, ushort orgCategory, ushort orgAssoc, ushort siteNo, ushort issue, ushort series, ulong persPIVId, ulong orgId)
        {
            string retVal = "";

            retVal = agencyCode.ToString().PadLeft(4, '0') + siteNo.ToString().PadLeft(4, '0') + Badge.ToString().PadLeft(6, '0') + series.ToString().PadLeft(1, '0') +
                     issue.ToString().PadLeft(1, '0') + persPIVId.ToString().PadLeft(10, '0') + orgCategory.ToString().PadLeft(1, '0') + orgId.ToString().PadLeft(4, '0') + orgAssoc.ToString().PadLeft(1, '0');

            return retVal;
        }

        /// <summary>
        /// Fills a new badge row with enrollment defaults: enabled as requested, resident, initial
        /// load set, no tracking, shunt, escort or duress use, APB area 255, APBSet 3, all PIV
        /// fields 0 and a fresh caObjectID. The PIV inserts overwrite the PIV fields afterwards. A
        /// null row is ignored.
        /// </summary>
        void SetBadgeDefaults(DataRow dr, bool enable)
        {
            if (dr == null) return;

            dr["Enabled"] = enable;   // Set the default to enable the badge when auto enrolling... can be changed later using operator assignment
            dr["Resident"] = true; // Set the default Resident flag to true when auto enrolling...operator can change later using operator assignment
            dr["InitLoad"] = true; // Set the default InitLoad later on operator assignment
            dr["Track"] = false;
            dr["Shunt"] = false;
            dr["DurUse"] = false;
            dr["Escort"] = false;
            dr["AccessTime"] = 0;
            dr["ShuntId"] = 0;
            dr["UseCount"] = 0;
            dr["APBArea"] = 255;
            dr["APBSet"] = 3;        //default is entrysmart-vayo
            dr["VehicleTag"] = false;
            dr["HolidayCalendar"] = 0;
            dr["MApbExempt"] = false;
            dr["AgencyCode"] = 0;
            dr["OrgCategory"] = 0;
            dr["OrgAssoc"] = 0;
            dr["SiteNo"] = 0;
            dr["caObjectID"] = System.Guid.NewGuid();
            dr["FirstInControl"] = 0;
            dr["issue"] = 0;
            dr["series"] = 0;
            dr["SiteNo"] = 0;
            dr["AgencyCode"] = 0;
            dr["PersPIVId"] = 0;
            dr["OrgCategory"] = 0;
            dr["OrgId"] = 0;
            dr["OrgAssoc"] = 0;
        }

        /// <summary>
        /// Appends one BadgeAccess row that links the badge to access group pAGNo at sequence
        /// pSeqNo with a new caObjectID; SetData saves it with the rest of bc.WriteData.
        /// </summary>
        void AddNewAccessGroup(BusinessLayerClass bc, ushort pAGNo, int pSeqNo, UInt64 Badge, uint Facility)
        {
            DataTable _tblBadgeAccess = bc.WriteData.Data.Tables["BadgeAccess"];
            DataRow dr = _tblBadgeAccess.NewRow();

            dr["LastUpdated"] = System.DateTime.UtcNow;
            dr["caObjectID"] = System.Guid.NewGuid();
            dr["Badge"] = Badge;
            dr["facility"] = Facility;
            dr["PointAccess"] = false;
            dr["AGSeq"] = pSeqNo;
            dr["AGroupNo"] = pAGNo;
            dr["UTCOffset"] = MiscUtils.GetUTCOffset;

            _tblBadgeAccess.Rows.Add(dr);
        }

        /// <summary>
        /// Adds object g to the partition identified by Guid.Empty under the current operator and
        /// returns the error text; the shown callers ignore it.
        /// </summary>
        string AddToPartitionNoId(System.Guid g)
        {
            System.Guid partition = System.Guid.Empty;
            VelriRex.KnownObjects.QueryParamList sp = new VelriRex.KnownObjects.QueryParamList();
            sp.AddParam("id", DbType.Guid, g);

            string err = ClientData.AddToPartition(partition, sp, ClientData.CurrentOperator.OperatorId);

            return err;
        }

        /// <summary>
        /// Reads the decimal digits of persPIVId as a hex number, so 1234 becomes 0x1234 = 4660; 0
        /// is returned unchanged.
        /// </summary>
        UInt64 HexPersPIVToInt(ulong persPIVId)
        {
            if (persPIVId > 0)
            {
                return UInt64.Parse((persPIVId).ToString(), System.Globalization.NumberStyles.HexNumber);
            }
            else
                return persPIVId;
        }

        /// <summary>
        /// Converts a hex string of any length to a decimal digit string without overflow. result
        /// holds decimal digits, least significant first, and each hex digit multiplies the whole
        /// number by 16 and adds itself, carrying into new digits. Example "1F": after "1" the list
        /// is [1]; after "F", 1×16+15 = 31 leaves digit 1 with carry 3, giving [1,3], returned as
        /// "31". Leading zeros vanish, so "000A" gives "10"; a non-hex character throws
        /// FormatException.
        /// </summary>
        string HexToDecimal(string hex)
        {
            List<int> result = new List<int>() { 0 };

            foreach (var c in hex)
            {
                int carry = Convert.ToInt32(c.ToString(), 16);
                for (int i = 0; i < result.Count; i++)
                {
                    var val = result[i] * 16 + carry;
                    result[i] = val % 10;
                    carry = val / 10;
                }

                while (carry > 0)
                {
                    result.Add(carry % 10);
                    carry /= 10;
                }
            }

            return new string(result.Reverse<int>().Select(d => (char)(d + '0')).ToArray());
        }

        /// <summary>
        /// Loads the bit layout of badge format fmtType/fmtLength into rows 0–3 of pivfields. End
        /// positions are cumulative: each field's end is the previous end plus its length column.
        /// When the columns are 0, field 0 defaults to start 1 and end 14, and field 1 to start 15
        /// and end 14 + 14 = 28; fields 2 and 3 have no defaults. Output widths are 4, 4, 6 and 8
        /// digits. A missing format row leaves dr null, and the first indexer throws.
        /// </summary>
        void InitPivFormat(int fmtType, int fmtLength)
        {
            DataRow dr = FindBadgeFormat(fmtType, fmtLength);
            pivfields[0, 0] = Convert.ToInt32(dr["FmtSSO"]) == 0 ? 1 : Convert.ToInt32(dr["FmtSSO"]);
            pivfields[0, 1] = Convert.ToInt32(dr["FmtSS"]) == 0 ? 14 : Convert.ToInt32(dr["FmtSS"]);
            pivfields[0, 2] = 4;
            pivfields[1, 0] = Convert.ToInt32(dr["FmtFOff"]) == 0 ? 15 : Convert.ToInt32(dr["FmtFOff"]);
            pivfields[1, 1] = pivfields[0, 1] + (Convert.ToInt32(dr["FmtFLen"]) == 0 ? 14 : Convert.ToInt32(dr["FmtFLen"]));
            pivfields[1, 2] = 4;
            pivfields[2, 0] = Convert.ToInt32(dr["FmtCOff"]);
            pivfields[2, 1] = pivfields[1, 1] + Convert.ToInt32(dr["FmtCLen"]);
            pivfields[2, 2] = 6;
            pivfields[3, 0] = Convert.ToInt32(dr["FmtDOff"]);
            pivfields[3, 1] = pivfields[2, 1] + Convert.ToInt32(dr["FmtDLen"]);
            pivfields[3, 2] = 8;
        }

        /// <summary>
        /// Reads the bits of field fIndex, from its start through its inclusive end position, out
        /// of src into one number, taking the most significant bit of each byte first, and formats
        /// it zero-padded to the field's output width. With start 1 the first mask is 0x40 on byte
        /// 0; after bit 7 the mask wraps to 0x80 on the next byte. A value of 5 in a width-4 field
        /// gives "0005".
        /// </summary>
        string FormatPIV75(int len, byte[] src, int fIndex)
        {
            long dest = 0;
            byte mask;
            int index;
            int startPos = pivfields[fIndex, 0];
            int outLen = pivfields[fIndex, 2];

            mask = (byte)(0x80 >> (startPos % 8));
            index = (startPos >> 3);
            dest = 0;

            for (int i = startPos; i <= pivfields[fIndex, 1]; i++)
            {
                dest <<= 1;
                dest |= ((src[index] & mask) == 0 ? 0 : (long)1);
                mask >>= 1;

                if (mask == 0)
                {
                    mask = 0x80;
                    index++;
                }
            }
            if (outLen != 0)
                return dest.ToString("D" + outLen.ToString());
            else
                return "";
        }

        /// <summary>
        /// Linear search of GetBadgeFormats for the first row with matching FmtType and FmtLength;
        /// returns null when none matches or there is no data.
        /// </summary>
        System.Data.DataRow FindBadgeFormat(int fmtType, int fmtLength)
        {
            System.Data.DataSet ds = Cbl.ComServerBusinessLayer.GetBadgeFormats();
            if (MiscUtils.GotData(ds))
            {
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    if (Convert.ToInt32(dr["FmtType"]) == fmtType && Convert.ToInt32(dr["FmtLength"]) == fmtLength)
                    {
                        return dr;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// If duress, regular or card void event - determine if badge should be modified. Disable/Enable
        /// </summary>
        /// <param name="isDisabled"> true if badge disabled event occured. false if badge enabled event occured</param>
        bool PerformBadgeValidator(int pFacility, long pBadge, bool isDisabled)
        {
            // csbl.EnableDisableBadge receives isDisabled as given; then ClientData.EnableBadge
            // runs when isDisabled is true and DisableBadge when it is false. Both calls share
            // err, and success means err is empty after both.
            bool success = false;
            string err = string.Empty;

            csbl.EnableDisableBadge(pFacility, pBadge, isDisabled, ref err);

            if (isDisabled)
            {
                ClientData.EnableBadge(pFacility, pBadge, ref err);
            }
            else
            {
                ClientData.DisableBadge(pFacility, pBadge, ref err);
            }

            if (string.IsNullOrEmpty(err))
            {
                success = true;
            }
            return success;
        }


        /// <summary>
        /// Handles panel-level events. It reads the panel's comm, download and power priorities and
        /// response bits into _eventRec, remaps statuses 8 to 1 and 9 to 2, looks up the class in
        /// categories 4, 10, 13 and 15, and picks the priority by index. Area events update the APB
        /// area lock state, and manual shunt events name the shunt group. After queuing, statuses 4
        /// and 5 raise a first-in/last-out notification and status 87 refreshes the shunt group's
        /// inputs.
        /// </summary>
        public void ProcessPanelAlert(XactRec msg, int panel, bool hasTimeStamp)
        {
            bool _doNotSend = false;

            caAlertData alertData = null;

            InitEvent(msg, hasTimeStamp, out alertData);
            try
            {
                alertData.aPnlNo = panel;
                DataSet dsPanel = csbl.GetPanel(panel);
                if (MiscUtils.GotData(dsPanel))
                {
                    alertData.aName = (string)dsPanel.Tables[0].Rows[0]["PanelName"];

                    // These casts are unchecked, so a null priority column throws into the outer
                    // catch before anything is sent.
                    _eventRec.CommPrior = (int)dsPanel.Tables[0].Rows[0]["CommPrior"];
                    _eventRec.DwnPrior = (int)dsPanel.Tables[0].Rows[0]["DwnLoadPrior"];
                    _eventRec.PowerPrior = (int)dsPanel.Tables[0].Rows[0]["PwrPrior"];

                    _eventRec.RespBits = 0;
                    if ((bool)dsPanel.Tables[0].Rows[0]["RespOffOnLine"])
                        _eventRec.RespBits = (int)Constants.RESPOND_BITS.RESPOND_OFFON_LINE;
                    if ((bool)dsPanel.Tables[0].Rows[0]["RespDownloads"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_DOWNLOADS;
                    if ((bool)dsPanel.Tables[0].Rows[0]["RespACPowerFail"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_POWERFAIL;
                    if ((bool)dsPanel.Tables[0].Rows[0]["RespModemActivity"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_MODEMTEST;
                    alertData.acaObjectID = "{" + ((System.Guid)dsPanel.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                }
                else
                {
                    alertData.aName = LanguageLoader.GetText("String_Panel") + panel.ToString(CultureInfo.CurrentCulture);

                    // No panel row: the name is the localized panel text plus the number, all
                    // three priorities become 50 (AlertDataQueueSize), and RespBits keeps the 0
                    // InitEvent set, so no response is required.
                    _eventRec.CommPrior = AlertDataQueueSize;
                    _eventRec.DwnPrior = AlertDataQueueSize;
                    _eventRec.PowerPrior = AlertDataQueueSize;
                }
                // Remapped before the class lookup and before every status test below, so 8 and 9
                // behave as 1 and 2 throughout.
                if (msg.Status == 8) msg.Status = 1;
                if (msg.Status == 9) msg.Status = 2;
                bool bHasSpecialPermission = false;

                // Determine event description
                int[] catid = new int[] { 4, 10, 13, 15 };
                // On a miss the defaults are status 184 and index 1, which selects the comm
                // priority, though the alert is then not sent.
                if (!SetClassDescText(msg.Status, catid, ref alertData, 184, 1))
                    _doNotSend = true;

                // Suffix " ( machine : ZENMEZO )" appended to area and shunt names.
                string giveInfo = string.Format(" ( {0} : ZENMEZO )", VelriRex.KnownObjects.Constants.MachineName);

                // Indexes 5 and 8 also use the download priority and bit; any index not listed
                // uses the comm priority and the off/on-line bit.
                switch (_param2)
                {
                    case 0:	    // ALERT_POWER_FAIL
                        alertData.aPriority = _eventRec.PowerPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_POWERFAIL) != 0;
                        break;
                    case 1:		    // ALERT_COMM_TROUBLE
                        alertData.aPriority = _eventRec.CommPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_OFFON_LINE) != 0;
                        break;
                    case 2:	// ALERT_DOWNLOAD
                        alertData.aPriority = _eventRec.DwnPrior;

                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_DOWNLOADS) != 0;
                        // Download responses also depend on the response schedule: they are
                        // required only when RespSched is 0 or when ScheduleIsValid reports that
                        // the schedule covers the current time.
                        alertData.aRespReq = alertData.aRespReq && ((SystemSettings.RespSched == 0) ||
                                            SystemSettings.RespSched > 0 && ScheduleIsValid(SystemSettings.RespSched));
                        break;
                    case 3:	    // ALERT_DOWNLOAD_LIMIT
                        alertData.aPriority = _eventRec.DwnPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_DOWNLOADS) != 0;
                        break;
                    case 4:		// ALERT_AREA_ACTION
                        // Area action for the area in msg.Device. Status 6 calls UpdateAPBArea
                        // with true and sets schedlocked true. Statuses 4 and 5 name the area,
                        // read facility and BCD badge from the data and, when the badge is known,
                        // set priority 5 and name the badge holder; UpdateAPBArea then gets true
                        // for 4 and false for 5, and schedlocked is cleared. Otherwise the
                        // priority stays at InitEvent's 20.
                        dsPanel = csbl.GetAPBAreaName((int)msg.Device);
                        if (MiscUtils.GotData(dsPanel))
                        {
                            KnownObjects.QueryParamList params1 = new VelriRex.KnownObjects.QueryParamList();
                            params1.AddParam("areano", DbType.Int32, msg.Device);
                            string areaName = MiscUtils.CheckNull("Description", dsPanel.Tables[0].Rows[0]);
                            if (msg.Status == 6)
                            {
                                alertData.aName = string.Format("{0} ( {1} )", areaName, alertData.aName);
                                alertData.acaObjectID = MiscUtils.CheckNull("caObjectID", dsPanel.Tables[0].Rows[0]);
                                csbl.UpdateAPBArea((int)msg.Device, true);

                                params1.AddParam("schedlocked", DbType.Boolean, true);
                                ClientData.GetResultSet("updatefirstinapbschedlock", params1);
                            }
                            if (msg.Status == 5 || msg.Status == 4)
                            {
                                bHasSpecialPermission = true;
                                alertData.aDeviceNo = (int)msg.Device;

                                alertData.aName = string.Format("{0} {1}", areaName, giveInfo);
                                alertData.acaObjectID = MiscUtils.CheckNull("caObjectID", dsPanel.Tables[0].Rows[0]);

                                // Set Priority
                                int fac = alertData.aFacNo = (msg.GetData(0) >> 4);
                                // As in card reads, the facility is the high nibble of data byte 0
                                // and the badge is BCD from offset 0.
                                Int64 badge = alertData.aBadge = VelriRex.Zenmezo.Miscellaneous.Utils.BcdToLong(msg.Data, 0);// badge number
                                if (badge > 0)
                                {
                                    DataSet ds = csbl.GetBadge(fac, badge);
                                    if (MiscUtils.GotData(ds))
                                    {
                                        alertData.aPriority = 5;
                                        alertData.aName = string.Format("{0} by: {1}", areaName, (Convert.ToString(ds.Tables[0].Rows[0]["LastName"]) + ", " + Convert.ToString(ds.Tables[0].Rows[0]["FrstName"])));
                                    }
                                }
                                csbl.UpdateAPBArea((int)msg.Device, msg.Status != 5);

                                params1.AddParam("schedlocked", DbType.Boolean, false);
                                ClientData.GetResultSet("updatefirstinapbschedlock", params1);
                            }
                        }
                        break;
                    case 5:
                        alertData.aPriority = _eventRec.DwnPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_DOWNLOADS) != 0;
                        break;
                    case 8:
                        // Manual shunt: Data[1] equal to 0 gives the active text, and any other
                        // value gives the deactive text with the status moved to the next id. The
                        // name comes from the shunt group numbered by msg.Device.
                        if (msg.Data[1] == 0)
                            alertData.aDescription = LanguageLoader.GetText("String_Mnl_Shunt_Active");
                        else
                        {
                            alertData.aDescription = LanguageLoader.GetText("String_Mnl_Shunt_DeActive");
                            alertData.aStatus = alertData.aStatus + 1;
                        }
                        dsPanel = ClientData.GetAlarmShuntName((int)msg.Device);
                        if (MiscUtils.GotData(dsPanel))
                        {
                            alertData.aName = MiscUtils.CheckNull("ShuntName", dsPanel.Tables[0].Rows[0]) + " - " + giveInfo;
                            alertData.acaObjectID = MiscUtils.CheckNull("caObjectID", dsPanel.Tables[0].Rows[0]);
                        }
                        alertData.aDeviceNo = (int)msg.Device;
                        alertData.aPriority = _eventRec.DwnPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_DOWNLOADS) != 0;
                        break;
                    default:
                        alertData.aPriority = _eventRec.CommPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_OFFON_LINE) != 0;
                        break;
                }
                if (!_doNotSend)
                {
                    SendEvent(DeviceType.Panel, alertData);
                }

                // First In and Last Out events
                if (msg.Status == 5 || msg.Status == 4)
                {
                    // First-in/last-out notification for statuses 4 and 5: Val2 is 0 for 5 and 1
                    // for 4, Val3 is the area, and Val5 is 1 only when index 4 above found the
                    // area.
                    XactEventArgs eventArgs = new XactEventArgs(new EditRec());
                    eventArgs.Rec.Oper = (int)Constants.XACT_OPER.XACT_FLAG_ON_FIRST_IN;
                    eventArgs.Rec.Val1 = 2; // old
                    eventArgs.Rec.Val2 = msg.Status == 5 ? 0 : 1;
                    eventArgs.Rec.Val3 = msg.Device;
                    eventArgs.Rec.Val4 = 1;
                    eventArgs.Rec.Val5 = bHasSpecialPermission ? 1 : 0;
                    if (Log != null && Log.IsInfoEnabled)
                        Log.InfoFormat("ProcessPanelAlert(): First-In or Last-Out event => calling NotifyTransactionEvent(): Oper: {0}, Val1: {1}, Val2: {2}, Val3: {3}, Val4: {4}, Val5: {5}",
                            eventArgs.Rec.Oper, eventArgs.Rec.Val1, eventArgs.Rec.Val2, eventArgs.Rec.Val3, eventArgs.Rec.Val4, eventArgs.Rec.Val5);
                    NotifyTransactionEvent(eventArgs);
                }

                // Status 87: input points for the shunt group in msg.Device are requested with the
                // value in Data[1].
                if (msg.Status == 87)
                {
                    // update panel inputs if shunt or unshuntused
                    csbl.GetAlarmShuntInputs((int)msg.Device, (int)msg.Data[1]);
                }
            }
            catch (Exception ex)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertPnl") + ex.Message);
            }
            EnqueueAlertData(alertData);
        }

        /// <summary>
        /// Handles door events. It looks up the class in category 5 (default status 46, index 1),
        /// loads the reader settings and picks a priority from the door-related _eventRec fields.
        /// It pre-acknowledges bypass, free-access, manual-control and common-code statuses whose
        /// reader flag does not require acknowledging, flags video by priority range, and queues
        /// the alert.
        /// </summary>
        public void ProcessDoorAlert(XactRec msg, int panel)
        {
            bool _doNotSend = false;

            caAlertData alertData = null;
            InitEvent(msg, true, out alertData);

            try
            {
                alertData.aPnlNo = panel;
                alertData.aDeviceNo = (msg.Device & 31);

                // Get the Event desc text
                bool settled = SetClassDescText(msg.Status, new int[] { 5 }, ref alertData, 46, 1);

                // GetReaderInfo runs after the class lookup and overwrites aName and aDescription
                // with the reader's values, leaving class and status. It must come before the
                // priority switch, which reads the reader's priorities from _eventRec.
                DataSet dsReader = GetReaderInfo(panel, alertData.aDeviceNo, alertData);
                if (!settled)
                {
                    _doNotSend = true;
                }
                else
                {
                    // Adds the prefix "panel-reader ", e.g. "3-2 Front door".
                    alertData.aDescription = panel.ToString() + "-" + alertData.aDeviceNo.ToString() + " " + alertData.aDescription;
                }

                // Assign the Priorities
                switch (_param2)
                {
                    // Index to priority: 0 BypPrior, 1 ForcedPrior, 2 TooLongPrior, 3 FreePrior, 4
                    // ManPrior, 5 PinPrior with the common-code bit; any other value falls back to
                    // ForcedPrior.
                    case 0:
                        alertData.aPriority = _eventRec.BypPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_BYPASS) != 0;
                        break;
                    case 1:
                        alertData.aPriority = _eventRec.ForcedPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_FORCED) != 0;
                        break;
                    case 2:
                        alertData.aPriority = _eventRec.TooLongPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_OTL) != 0;
                        break;
                    case 3:
                        alertData.aPriority = _eventRec.FreePrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_FREE_ACCESS) != 0;
                        break;
                    case 4:
                        alertData.aPriority = _eventRec.ManPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_MANUAL_DOOR_CTRL) != 0;
                        break;
                    case 5:
                        alertData.aPriority = _eventRec.PinPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_COMMON_CODE) != 0;
                        break;
                    default:
                        alertData.aPriority = _eventRec.ForcedPrior;
                        alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_FORCED) != 0;
                        break;
                }

                // Each Ack flag that is false lets its event class ids be pre-acknowledged through
                // SetAlertsForAutoAck: AckByp for 120, AckFA for 124 and 125, AckManual for 128 to
                // 135, and AckCommon for 127.
                if (!_eventRec.AckByp)
                {
                    if (alertData.aStatus == 120)
                    {
                        SetAlertsForAutoAck(alertData);
                    }
                }

                if (!_eventRec.AckFA)
                {
                    if ((124 == alertData.aStatus) || (125 == alertData.aStatus))
                    {
                        SetAlertsForAutoAck(alertData);
                    }
                }

                if (!_eventRec.AckManual)
                {
                    if (128 <= alertData.aStatus && alertData.aStatus <= 135)
                    {
                        SetAlertsForAutoAck(alertData);
                    }
                }

                if (!_eventRec.AckCommon)
                {
                    if (alertData.aStatus == 127)
                    {
                        SetAlertsForAutoAck(alertData);
                    }
                }

                // Same inclusive video priority window as in card alerts.
                if (dsReader != null && !dsReader.Tables[0].Rows[0].IsNull("DVRServerID"))
                {
                    string dVRServerId = Convert.ToString(dsReader.Tables[0].Rows[0]["DVRServerID"]);
                    if (dVRServerId != Guid.Empty.ToString() &&
                        !dsReader.Tables[0].Rows[0].IsNull("VideoPriorityFrom") &&
                        !dsReader.Tables[0].Rows[0].IsNull("VideoPriorityTo"))
                    {
                        if (MiscUtils.CheckIntNull("VideoPriorityFrom", dsReader.Tables[0].Rows[0]) <= alertData.aPriority &&
                            MiscUtils.CheckIntNull("VideoPriorityTo", dsReader.Tables[0].Rows[0]) >= alertData.aPriority)
                        {
                            alertData.aHasVideo = true;
                        }
                    }
                }
                if (!_doNotSend)
                {
                    SendEvent(DeviceType.Door, alertData);
                }
            }
            catch (Exception ex)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertDoor") + ex);
            }
            EnqueueAlertData(alertData);
        }

        /// <summary>
        /// Pre-acknowledges an alert. With AutoAck on this happens only when no response is
        /// required and the priority number is above SystemSettings.Priority: a setting of 30 with
        /// an alert of 40 qualifies, a setting of 40 with an alert of 40 does not. With AutoAck off
        /// it always happens and also clears the response requirement. Archive value 2 marks it.
        /// </summary>
        void SetAlertsForAutoAck(caAlertData pAlertData)
        {
            if (SystemSettings.AutoAck)
            {
                if (!pAlertData.aRespReq && SystemSettings.Priority < pAlertData.aPriority)
                {
                    pAlertData.aPending = false;
                    pAlertData.aArch = 2;
                }
            }
            else
            {
                pAlertData.aPending = false;
                pAlertData.aRespReq = false;
                pAlertData.aArch = 2;
            }
        }

        /// <summary>
        /// Handles input point events. For device 81, status 1 becomes 5 and any other status
        /// becomes 6. The class comes from category 6 (default 140); name, description, priority,
        /// response and object id come from the input row, and video is flagged by status and
        /// VideoEventType. Without an input row the panel supplies the name and an unknown-input
        /// description, and the priority stays at InitEvent's 20.
        /// </summary>
        public void ProcessInputAlert(XactRec msg, int panel)
        {
            bool _doNotSend = false;

            caAlertData alertData = null;
            InitEvent(msg, true, out alertData);

            try
            {
                alertData.aPnlNo = panel;
                alertData.aDeviceNo = (int)msg.Device;

                // For anti-tamper contact (Input 81) - report Armed/disArmed
                if (msg.Device == 81)
                {
                    msg.Status = (byte)(msg.Status == 1 ? 5 : 6);
                }

                // Get the desc text
                if (!SetClassDescText(msg.Status, new int[] { 6 }, ref alertData, 140, -1))
                {
                    _doNotSend = true;
                }

                DataSet ds = csbl.GetInput(panel, (int)msg.Device);
                if (MiscUtils.GotData(ds))
                {
                    alertData.aName = (string)ds.Tables[0].Rows[0]["PanelName"];
                    alertData.aDescription = ds.Tables[0].Rows[0]["Description"].Equals(DBNull.Value) ? "" : string.Format("{0}-{1} {2}", alertData.aPnlNo, alertData.aDeviceNo,
                                             MiscUtils.CheckNull("Description", ds.Tables[0].Rows[0]));
                    // The input row's priority and response override anything from the class
                    // lookup; _param2 is not read here.
                    alertData.aPriority = (int)ds.Tables[0].Rows[0]["Priority"];
                    alertData.aRespReq = (bool)ds.Tables[0].Rows[0]["RespReq"];
                    alertData.acaObjectID = "{" + ((System.Guid)ds.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                    if (!ds.Tables[0].Rows[0].IsNull("DVRServerID"))
                    {
                        string dVRServerId = Convert.ToString(ds.Tables[0].Rows[0]["DVRServerID"]);
                        if (dVRServerId != Guid.Empty.ToString())
                        {
                            // Statuses 1 and 5 need a VideoEventType above 0, and statuses 0 and 6
                            // need one not equal to 1. So type 1 flags video only for 1 and 5,
                            // type 2 for all four, and type 0 only for 0 and 6.
                            switch (msg.Status)
                            {
                                case 1:
                                    if (!ds.Tables[0].Rows[0].IsNull("VideoEventType") &&
                                        (int)ds.Tables[0].Rows[0]["VideoEventType"] > 0)
                                    {
                                        alertData.aHasVideo = true;
                                    }
                                    break;
                                case 0:
                                    if (!ds.Tables[0].Rows[0].IsNull("VideoEventType") &&
                                        (int)ds.Tables[0].Rows[0]["VideoEventType"] != 1)
                                    {
                                        alertData.aHasVideo = true;
                                    }
                                    break;
                                case 5:
                                    if (!ds.Tables[0].Rows[0].IsNull("VideoEventType") &&
                                        (int)ds.Tables[0].Rows[0]["VideoEventType"] > 0)
                                    {
                                        alertData.aHasVideo = true;
                                    }
                                    break;
                                case 6:
                                    if (!ds.Tables[0].Rows[0].IsNull("VideoEventType") &&
                                        (int)ds.Tables[0].Rows[0]["VideoEventType"] != 1)
                                    {
                                        alertData.aHasVideo = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    ds = csbl.GetPanel(panel);
                    if (MiscUtils.GotData(ds))
                    {
                        alertData.aName = ds.Tables[0].Rows[0]["PanelName"].Equals(DBNull.Value) ? LanguageLoader.GetText("Zenmezo_Unknown") : (string)ds.Tables[0].Rows[0]["PanelName"];
                        alertData.aDescription = LanguageLoader.GetText("Zenmezo_UnkInput") + " " + panel.ToString(CultureInfo.CurrentCulture) + "-" + msg.Device.ToString(CultureInfo.CurrentCulture);
                        alertData.acaObjectID = "{" + ((System.Guid)ds.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                        ds = null;
                    }
                }
                if (!_doNotSend)
                {
                    SendEvent(DeviceType.Input, alertData);
                }
            }
            catch (System.Exception ex)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertInp") + ex);
            }
            EnqueueAlertData(alertData);
        }

        /// <summary>
        /// Handles relay events like input alerts: the class comes from category 7 (default 70),
        /// and the details from the relay row or the panel fallback. Only statuses 0 and 1 are
        /// queued; the rest are looked up but not sent.
        /// </summary>
        public void ProcessRelayAlert(XactRec msg, int panel)
        {
            bool _doNotSend = false;

            caAlertData alertData = null;

            InitEvent(msg, true, out alertData);

            try
            {
                alertData.aPnlNo = panel;
                alertData.aDeviceNo = (int)msg.Device;

                // Get the desc text
                if (!SetClassDescText(msg.Status, new int[] { 7 }, ref alertData, 70, -1))
                {
                    _doNotSend = true;
                }
                DataSet ds = csbl.GetRelay(panel, (int)msg.Device);
                if (MiscUtils.GotData(ds))
                {
                    alertData.aName = (string)ds.Tables[0].Rows[0]["PanelName"];
                    alertData.aDescription = string.Format("{0}-{1} {2}", alertData.aPnlNo, alertData.aDeviceNo, MiscUtils.CheckNull("Description", ds.Tables[0].Rows[0]));
                    alertData.aPriority = (int)ds.Tables[0].Rows[0]["Priority"];
                    alertData.aRespReq = (bool)ds.Tables[0].Rows[0]["RespReq"];
                    alertData.acaObjectID = "{" + ((System.Guid)ds.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                }
                else
                {
                    ds = csbl.GetPanel(panel);
                    if (MiscUtils.GotData(ds))
                    {
                        alertData.aName = ds.Tables[0].Rows[0]["PanelName"].Equals(DBNull.Value) ? LanguageLoader.GetText("Zenmezo_Unknown") : (string)ds.Tables[0].Rows[0]["PanelName"];
                        alertData.aDescription = LanguageLoader.GetText("Zenmezo_UnkRelay") + " " + panel.ToString(CultureInfo.CurrentCulture) + "-" + msg.Device.ToString(CultureInfo.CurrentCulture);
                        alertData.acaObjectID = "{" + ((System.Guid)ds.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                        ds = null;
                    }
                }
                if (msg.Status == 1 || msg.Status == 0)
                {
                    if (!_doNotSend)
                    {
                        SendEvent(DeviceType.Relay, alertData);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertRel") + ex);
            }
            EnqueueAlertData(alertData);
        }

        /// <summary>
        /// Handles link events: the class comes from category 8 (default 68) and the details from
        /// the link row, whose RptXact set to false suppresses the alert. Whether or not the alert
        /// is sent, a link row with a nonzero LnkPnl raises XACT_ACTLNK with the linked panel and
        /// program, and Val3 is 1 for status 1 and 2 otherwise.
        /// </summary>
        public void ProcessLinkAlert(XactRec msg, int panel)
        {
            bool _doNotSend = false;

            caAlertData alertData = null;

            InitEvent(msg, true, out alertData);

            try
            {
                alertData.aPnlNo = panel;
                alertData.aDeviceNo = (int)msg.Device;

                if (!SetClassDescText(msg.Status, new int[] { 8 }, ref alertData, 68, -1))
                {
                    _doNotSend = true;
                }

                DataSet ds = csbl.GetLink(panel, (int)msg.Device);
                if (MiscUtils.GotData(ds))
                {
                    if (!MiscUtils.CheckBooleanNull("RptXact", ds.Tables[0].Rows[0]))
                    {
                        _doNotSend = true;
                    }

                    alertData.aName = (string)ds.Tables[0].Rows[0]["PanelName"];
                    alertData.aDescription = string.Format("{0}-{1} {2}", alertData.aPnlNo, alertData.aDeviceNo, MiscUtils.CheckNull("Description", ds.Tables[0].Rows[0]));
                    alertData.aPriority = (int)ds.Tables[0].Rows[0]["Priority"];
                    alertData.aRespReq = (bool)ds.Tables[0].Rows[0]["RespReq"];
                    alertData.acaObjectID = "{" + ((System.Guid)ds.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                }
                else
                {
                    // dsPanel is used here so that ds keeps the link result the notification check
                    // below relies on.
                    DataSet dsPanel = csbl.GetPanel(panel);
                    if (MiscUtils.GotData(dsPanel))
                    {
                        alertData.aName = dsPanel.Tables[0].Rows[0]["PanelName"].Equals(DBNull.Value) ? LanguageLoader.GetText("Zenmezo_Unknown") : (string)dsPanel.Tables[0].Rows[0]["PanelName"];
                        alertData.aDescription = LanguageLoader.GetText("Zenmezo_UnkLink") + " " + panel.ToString(CultureInfo.CurrentCulture) + "-" + msg.Device.ToString(CultureInfo.CurrentCulture);
                        alertData.acaObjectID = "{" + ((System.Guid)dsPanel.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                    }
                }
                if (!_doNotSend)
                {
                    SendEvent(DeviceType.Link, alertData);
                }
                if (MiscUtils.GotData(ds))
                {
                    if (((int)ds.Tables[0].Rows[0]["LnkPnl"]) != 0)
                    {
                        NotifyTransactionEvent(
                           new XactEventArgs(new EditRec())
                           { Rec = { Oper = (int)Constants.XACT_OPER.XACT_ACTLNK, Val1 = (int)ds.Tables[0].Rows[0]["LnkPnl"], Val2 = (int)ds.Tables[0].Rows[0]["LnkProg"], Val3 = (msg.Status == 1) ? 1 : 2, Val4 = 0 } }
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertLnk") + ex);
            }
            EnqueueAlertData(alertData);
        }

        /// <summary>
        /// Handles activity-link events. The program number is Data[2] + Data[1], so 1 and 4 give
        /// 5. The method returns at once, sending nothing, unless getactivitylinkenabled reports a
        /// positive Cnt for that program and panel. Otherwise the details come from GetMActiveLinks
        /// or the panel, and command 40 also raises XACT_ALP_UP_STAMP with Val4 99.
        /// </summary>
        public void ProcessAlpAlert(XactRec msg, int panel)
        {
            bool _doNotSend = false;

            caAlertData alertData = null;

            InitEvent(msg, true, out alertData);

            try
            {
                alertData.aPnlNo = panel;
                alertData.aDeviceNo = msg.Data[2] + msg.Data[1];

                bool settled = SetClassDescText(msg.Status, new int[] { 11 }, ref alertData, 107, -1);

                // Only process this alert if the AlpLink is enabled
                KnownObjects.QueryParamList param = new VelriRex.KnownObjects.QueryParamList();

                param.AddParam("ProgNo", DbType.Int32, alertData.aDeviceNo);
                param.AddParam("PnlRef", DbType.Int32, alertData.aPnlNo);

                DataSet ds = ClientData.GetResultSet("getactivitylinkenabled", param);
                if (!MiscUtils.GotData(ds) || MiscUtils.CheckIntNull("Cnt", ds.Tables[0].Rows[0]) <= 0)	// no link enabled
                {
                    return;															// do not send this alert
                }

                if (!settled)
                {
                    _doNotSend = true;
                }
                DataSet dsPnl = csbl.GetMActiveLinks(panel, alertData.aDeviceNo);
                if (MiscUtils.GotData(dsPnl))
                {
                    alertData.aName = (string)dsPnl.Tables[0].Rows[0]["PanelName"];
                    alertData.aDescription = string.Format("{0}-{1} {2}", alertData.aPnlNo, alertData.aDeviceNo, MiscUtils.CheckNull("Description", dsPnl.Tables[0].Rows[0]));
                    alertData.aPriority = (int)dsPnl.Tables[0].Rows[0]["Priority"];
                    alertData.aRespReq = (bool)dsPnl.Tables[0].Rows[0]["RespReq"];
                    alertData.acaObjectID = "{" + ((System.Guid)dsPnl.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                }
                else
                {
                    dsPnl = csbl.GetPanel(panel);
                    if (MiscUtils.GotData(dsPnl))
                    {
                        alertData.aName = dsPnl.Tables[0].Rows[0]["PanelName"].Equals(DBNull.Value) ? LanguageLoader.GetText("Zenmezo_Unknown") : (string)dsPnl.Tables[0].Rows[0]["PanelName"];
                        alertData.aDescription = _param1 + "  " + LanguageLoader.GetText("Zenmezo_UnkAlp") + " " + panel.ToString(CultureInfo.CurrentCulture) + "-" + alertData.aDeviceNo.ToString(CultureInfo.CurrentCulture);
                        alertData.acaObjectID = "{" + ((System.Guid)dsPnl.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                    }
                }
                if (!_doNotSend)
                {
                    SendEvent(DeviceType.Alp, alertData);
                }
                // notify ZENMEZO of an up stamp
                if (msg.Cmd == 40)
                {
                    NotifyTransactionEvent(new XactEventArgs(new EditRec()) {Rec = { Oper = (int)Constants.XACT_OPER.XACT_ALP_UP_STAMP, Val1 = panel, Val2 = alertData.aDeviceNo, Val4 = 99 }});
                }
            }
            catch (Exception ex)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertAlp") + ex);
            }
            EnqueueAlertData(alertData);
        }

        /// <summary>
        /// Handles category counter events, where the category number is Data[0]. The panel gives a
        /// default name and a "Cat n" description; a counter row, when present, then replaces name,
        /// description, priority and response. The class comes from category 12 (default 103).
        /// </summary>
        public void ProcessCatCntAlert(XactRec msg, int panel)
        {
            bool _doNotSend = false;

            caAlertData alertData = null;

            InitEvent(msg, true, out alertData);

            try
            {
                alertData.aPnlNo = panel;
                alertData.aDeviceNo = (int)msg.Data[0];

                if (!SetClassDescText(msg.Status, new int[] { 12 }, ref alertData, 103, -1))
                {
                    _doNotSend = true;
                }

                DataSet ds = csbl.GetPanel(panel);
                if (MiscUtils.GotData(ds))	// default to panel name
                {
                    alertData.aName = ds.Tables[0].Rows[0]["PanelName"].Equals(DBNull.Value) ? LanguageLoader.GetText("Zenmezo_Unknown") : (string)ds.Tables[0].Rows[0]["PanelName"];
                    alertData.aDescription = LanguageLoader.GetText("Zenmezo_Cat") + " " + msg.Data[0].ToString(CultureInfo.CurrentCulture);
                    alertData.acaObjectID = "{" + ((System.Guid)ds.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                }

                ds = csbl.GetCategoryCounters(panel, (int)msg.Data[0]);
                if (MiscUtils.GotData(ds))	// Get counter category description
                {
                    alertData.aName = (string)ds.Tables[0].Rows[0]["PanelName"];
                    alertData.aDescription = (string)ds.Tables[0].Rows[0]["Description"];
                    alertData.aPriority = (int)ds.Tables[0].Rows[0]["Priority"];
                    alertData.aRespReq = (bool)ds.Tables[0].Rows[0]["RespReq"];
                }
                if (!_doNotSend)
                {
                    SendEvent(DeviceType.CatCounter, alertData);
                }
            }
            catch (Exception ex)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertCat") + ex);
            }
            EnqueueAlertData(alertData);
        }

        /// <summary>
        /// Handles system events for a panel: categories 4 and 10 (default 140), with the priority
        /// taken from the panel's CommPrior. Without a panel row the alert goes out with panel 0,
        /// priority 50 and no response required.
        /// </summary>
        public void ProcessSystemAlert(XactRec msg, int panel)
        {
            bool _doNotSend = false;

            caAlertData alertData = null;
            InitEvent(msg, true, out alertData);

            try
            {
                alertData.aPnlNo = panel;
                DataSet dsPanel = csbl.GetPanel(panel);		// lookup panel

                int ComPort;
                if (MiscUtils.GotData(dsPanel))
                {
                    alertData.aName = (string)dsPanel.Tables[0].Rows[0]["PanelName"];

                    _eventRec.CommPrior = (int)dsPanel.Tables[0].Rows[0]["CommPrior"];
                    // InitEvent has just cleared RespBits, so after this OR it holds at most the
                    // modem bit.
                    if ((bool)dsPanel.Tables[0].Rows[0]["RespModemActivity"])
                        _eventRec.RespBits |= (int)Constants.RESPOND_BITS.RESPOND_MODEMTEST;
                    alertData.acaObjectID = "{" + ((System.Guid)dsPanel.Tables[0].Rows[0]["caObjectID"]).ToString() + "}";
                    ComPort = (int)dsPanel.Tables[0].Rows[0]["ComPort"];
                }
                else
                {
                    alertData.aName = LanguageLoader.GetText("String_Panel") + " " + panel.ToString(CultureInfo.CurrentCulture);

                    _eventRec.CommPrior = AlertDataQueueSize;
                }

                int[] catid = new int[] { 4, 10 };

                if (!SetClassDescText(msg.Status, catid, ref alertData, 140, -1)) // get event description
                {
                    _doNotSend = true;
                }

                if (MiscUtils.GotData(dsPanel))
                {
                    alertData.aPriority = _eventRec.CommPrior;
                    alertData.aRespReq = (_eventRec.RespBits & (int)Constants.RESPOND_BITS.RESPOND_OFFON_LINE) != 0;
                }
                else
                {
                    alertData.aPnlNo = 0;
                    alertData.aName = LanguageLoader.GetText("String_Panel") + panel.ToString(CultureInfo.CurrentCulture);
                    // Priority 50 (AlertDataQueueSize) for an unknown panel.
                    alertData.aPriority = AlertDataQueueSize;
                    alertData.aRespReq = false;
                }

                if (!_doNotSend)
                {
                    SendEvent(DeviceType.System, alertData);
                }
            }
            catch (Exception ex)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertSys") + ex);
            }
            EnqueueAlertData(alertData);
        }

        /// <summary>
        /// Handles events not tied to a panel: panel 0, this node's object id, CommPrior forced to
        /// 5, and the class from categories 1, 13 and 15 (default 140). Index 4 handles area events
        /// (lock state, operator lock or unlock, the first-in priority flag), 6 handles threat
        /// levels and 7 lockdown areas; statuses 4, 5 and 6 then raise a first-in/last-out
        /// notification.
        /// </summary>
        public void ProcessGenericAlert(XactRec msg)
        {
            bool _doNotSend = false;

            DataSet ds = null;

            caAlertData alertData = null;

            InitEvent(msg, false, out alertData);

            try
            {
                alertData.aPnlNo = 0;
                alertData.aName = LanguageLoader.GetText("String_Panel");

                _eventRec.CommPrior = 5;

                // Set the defaults
                if (!SetClassDescText(msg.Status, new int[] { 1, 13, 15 }, ref alertData, 140, -1))
                {
                    _doNotSend = true;
                }
                // Device 0 names the alert after this machine; any other device uses the localized
                // COM port text plus the device number.
                if (msg.Device == 0)
                {
                    alertData.aName = VelriRex.KnownObjects.Constants.MachineName;
                }
                else
                {
                    alertData.aName = String.Format("{0} {1}", LanguageLoader.GetText("String_ComPort"), msg.Device.ToString());
                }
                alertData.acaObjectID = "{" + SystemSettings.HCScaObjedtId.ToString() + "}";

                bool isFPPriority = false;
                // Redefine the priority to filter any abnormal events or status messages
                string giveInfo = string.Format(" ( {0} : ZENMEZO )", VelriRex.KnownObjects.Constants.MachineName);
                // Only indexes 4, 6 and 7 change anything; other indexes keep the class-lookup
                // text, the machine or COM port name, and InitEvent's priority 20.
                switch (_param2)
                {
                    case 4:
                        if (Log != null && Log.IsInfoEnabled)
                        {
                            Log.InfoFormat("ProcessPanelAlert(): First-In / Last-Out => msg.Status: {0}, msg.Device: {1}, msg.Data[1]: {2}", msg.Status, msg.Device, (msg.Data == null || msg.Data.Length <= 1) ? 0 : msg.Data[1]);
                        }
                        // Statuses 5 and 6 set the area state: UpdateAPBArea gets true for 5 and
                        // false for 6.
                        if (msg.Status == 6 || msg.Status == 5)
                        {
                            if (Log != null && Log.IsInfoEnabled)
                            {
                                Log.InfoFormat("ProcessPanelAlert(): calling csbl.UpdateAPBArea()");
                            }
                            csbl.UpdateAPBArea((int)msg.Device, msg.Status != 6);
                        }

                        // Status 7: the area must belong to a panel, or the method returns without
                        // sending. With Data[5] equal to 0, Data[1] equal to 1 gives the
                        // operator-lock text, and any other value gives status 477 with the unlock
                        // text; a nonzero Data[5] suppresses the alert. Every status other than 7
                        // sets isFPPriority, which is passed as Val5 below.
                        if (msg.Status == 7)
                        {
                            if (Log != null && Log.IsInfoEnabled)
                            {
                                Log.InfoFormat("ProcessPanelAlert(): calling csbl.GetPanelByAreano()");
                            }
                            if (!MiscUtils.GotData(csbl.GetPanelByAreano((int)msg.Device)))
                            {
                                return;
                            }
                            if (msg.Data[5] == 0)
                            {
                                if (msg.Data[1] == 1)
                                {
                                    alertData.aDescription = LanguageLoader.GetText("Zenmezo_LockByOperator");
                                }
                                else if (msg.Status != 5)
                                {
                                    alertData.aStatus = 477;
                                    alertData.aDescription = LanguageLoader.GetText("sUnLockByOperator");
                                }
                            }
                            else
                            {
                                _doNotSend = true;
                            }
                            if (Log != null && Log.IsInfoEnabled)
                                Log.InfoFormat("ProcessPanelAlert(): aDescription: {0}", alertData.aDescription);
                        }
                        else
                        {
                            isFPPriority = true;
                        }
                        ds = csbl.GetAPBAreaName((int)msg.Device);
                        if (MiscUtils.GotData(ds))
                        {
                            alertData.aName = MiscUtils.CheckNull("Description", ds.Tables[0].Rows[0]) + giveInfo;
                            alertData.acaObjectID = MiscUtils.CheckNull("caObjectID", ds.Tables[0].Rows[0]);
                        }
                        alertData.aDeviceNo = (int)msg.Device;
                        // The priority is the fixed CommPrior of 5 set above, and schedlocked is
                        // cleared for the area in every index-4 case.
                        alertData.aPriority = _eventRec.CommPrior;
                        KnownObjects.QueryParamList params1 = new VelriRex.KnownObjects.QueryParamList();
                        params1.AddParam("areano", DbType.Int32, msg.Device);
                        params1.AddParam("schedlocked", DbType.Boolean, false);
                        ClientData.GetResultSet("updatefirstinapbschedlock", params1);
                        break;
                    case 6:
                        // Threat level: Data[1] equal to 1 activates and any other value
                        // deactivates; the name is the threat level's name plus the machine
                        // suffix.
                        if (msg.Data[1] == 1)
                            alertData.aDescription = LanguageLoader.GetText("Zenmezo_ThreatLevelActivate");
                        else
                            alertData.aDescription = LanguageLoader.GetText("Zenmezo_ThreatLevelDeactivate");
                        alertData.aName = ClientData.GetThreatLevelName((int)msg.Device) + giveInfo;
                        alertData.aDeviceNo = (int)msg.Device;
                        alertData.aPriority = _eventRec.CommPrior;
                        break;
                    case 7:
                        // Lockdown area: Data[1] equal to 1 locks, and any other value unlocks
                        // with status 478; name and object id come from the lockdown area row when
                        // one is found.
                        if (msg.Data[1] == 1)
                            alertData.aDescription = LanguageLoader.GetText("Zenmezo_AreaLockByOperator");
                        else
                        {
                            alertData.aDescription = LanguageLoader.GetText("Zenmezo_AreaUnlockByOperator");
                            alertData.aStatus = 478;
                        }
                        ds = ClientData.GetLockdownArea((int)msg.Device);
                        if (MiscUtils.GotData(ds))
                        {
                            alertData.aName = MiscUtils.CheckNull("AreaName", ds.Tables[0].Rows[0]) + giveInfo;
                            alertData.acaObjectID = MiscUtils.CheckNull("caObjectID", ds.Tables[0].Rows[0]);
                        }
                        alertData.aDeviceNo = (int)msg.Device;
                        alertData.aPriority = _eventRec.CommPrior;
                        break;
                    default:
                        break;
                }
                 
                if (!_doNotSend)
                {
                    SendEvent(DeviceType.System, alertData);
                }

                // Val2 is 0 for status 5 and 1 for statuses 4 and 6; Val3 is the area.
                if (msg.Status == 5 || msg.Status == 6 || msg.Status == 4)
                {
                    XactEventArgs e = new XactEventArgs(new EditRec());
                    e.Rec.Oper = (int)Constants.XACT_OPER.XACT_FLAG_ON_FIRST_IN;
                    e.Rec.Val1 = 2; // old
                    e.Rec.Val2 = msg.Status == 5 ? 0 : 1;
                    e.Rec.Val3 = msg.Device;
                    e.Rec.Val4 = 1;
                    e.Rec.Val5 = isFPPriority ? 1 : 0;
                    if (Log != null && Log.IsInfoEnabled)
                        Log.InfoFormat("ProcessPanelAlert(): First-In or Last-Out event => calling NotifyTransactionEvent(): Oper: {0}, Val1: {1}, Val2: {2}, Val3: {3}, Val4: {4}, Val5: {5}",
                            e.Rec.Oper, e.Rec.Val1, e.Rec.Val2, e.Rec.Val3, e.Rec.Val4, e.Rec.Val5);
                    NotifyTransactionEvent(e);
                }
            }
            catch (Exception ex)
            {
                ErrorTrap(LanguageLoader.GetText("Zenmezo_AlertSys") + ex);
            }
            EnqueueAlertData(alertData);
        }

        /// <summary>
        /// Subscriber callback: a ClearSubsPump packet makes the subscriber run
        /// LostConnectionFailover; all other packets are ignored.
        /// </summary>
        void zenmezoAlertSubscriber_DataEvent(object sender,DataEventArgs sde)
        {
            if ((sde != null) && (sde.DataPacket != null))
            {
                {
                    if ((sde.DataPacket.CommandId == (int)DataCommandId.ClearSubsPump) && (zenmezoAlertSubscriber != null))
                    {
                        if (Log != null && Log.IsDebugEnabled)
                        {
                            Log.DebugFormat("zenmezoAlertSubscriber_DataEvent() calling zenmezoAlertSubscriber.LostConnectionFailover();");
                        }
                        zenmezoAlertSubscriber.LostConnectionFailover();
                    }
                }
            }
        }
    }
}
