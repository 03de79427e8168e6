/*
 * Runs scripts in response to alarm events and schedules, inside a Windows scripting service.
 * Start launches a background thread that retries every 10 seconds until the database is reachable
 * and this machine is listed as a scripting server. That thread then builds the compiler,
 * scheduler, event poll timer and messaging subscriber, and, if scripting is enabled, starts
 * threads that load scripts, drain ScriptEventQueue and drain ScriptScheduleQueue. A 3-second
 * database poll fills the event queue, and each event is matched against the cached link tables in
 * _dsEventLink to choose the scripts to run. All threads share the ScriptServer status and two
 * auto-reset signals, which together control pausing and stopping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.InfoLogger;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using CardAccess.SchedulerFrameWork;
using Telratix.Common;
using Timer = System.Timers.Timer;

namespace VelriRex.Scripting
{
    /// <summary>
    /// Dispose only releases the messaging subscriber, so Stop must be called to end the worker
    /// threads, timers and status reporting.
    /// </summary>
    public class ScriptEngine : IDisposable
    {
        #region Public Enums

        /// <summary>
        /// None is the default until startup completes. Stop ends the worker loops, Pause makes
        /// them block after their current item, and Start is set once startup has run.
        /// </summary>
        public enum ScriptServerStatus
        {
            None,
            Stop,
            Start,
            Pause
        };

        /// <summary>
        /// Raised synchronously by PostMessage on whichever thread posts, including timer and
        /// worker threads, so handlers can run on several threads at once.
        /// </summary>
        public static event MessageDisplay OnMessageDisplay;

        #endregion

        public delegate void MessageDisplay(string message);

        #region Protected Members

        /// <summary>
        /// Created in ScriptEngineStartpoint. Its Scripts collection, keyed by script ID, is read
        /// by the worker threads and changed by reload and remove messages.
        /// </summary>
        protected ScriptCompiler _compiler;
        protected Scheduler _scheduler;
        /// <summary>
        /// Replaced as a whole rather than edited, so RunScriptLinkForEvent copies the reference
        /// once and works on a consistent pair of tables.
        /// </summary>
        private DataSet _dsEventLink;
        private SubscriberObject _alertSubscriber;
        private int _pnlNo;
        private Timer _msgReconnectTimer;
        private Timer _dbEventPollTimer;
        /// <summary>
        /// Selects database polling (1) rather than queuing events received from the subscriber
        /// (0). With 1, handled events are marked executed in the database and removed from
        /// ScriptEventQueue.
        /// </summary>
        private readonly int _scriptExecuteType = 1;
        private bool _msgDisconnected;
        /// <summary>
        /// Keeps a reconnect tick from starting while an earlier tick's EnableAlert is still
        /// retrying, which can take about 5 seconds.
        /// </summary>
        private bool _busy;
        /// <summary>
        /// Serializes FindEventLinkTables between the load thread and the message handlers that
        /// refresh links.
        /// </summary>
        private readonly object _lockObj = new object();
        /// <summary>
        /// Read by the worker loops and the timers without locking; the loops check it again after
        /// each wake.
        /// </summary>
        private ScriptServerStatus _scriptServer;
        private int _workstationId;
        private bool _userTelratixPermission;
        private bool _isScriptingEnabled;
        private string _pollingUNCName;

        /// <summary>
        /// Auto-reset, so several Set calls made before the thread waits collapse into one wake.
        /// This is why the schedule thread drains the whole queue on every wake.
        /// </summary>
        private AutoResetEvent _shedulerWait = new AutoResetEvent(false);
        /// <summary>
        /// Wakes the event thread; same collapse behaviour as _shedulerWait, and it is also
        /// signalled by Stop and Continue.
        /// </summary>
        private AutoResetEvent _executeWait = new AutoResetEvent(false);
        /// <summary>
        /// Used with _UseAutoACK in DoBroadcastAlert to decide whether a script result alert is
        /// archived or left pending.
        /// </summary>
        private int _AutoAckPriority;
        private bool _UseAutoACK;

        #endregion

        /// <summary>
        /// Operator name sent with every UpdateServerStatus call.
        /// </summary>
        public const string OperatorName = "System";
        protected Thread _schedulerThread;
        protected Thread _executeThread;
        protected Thread _scriptLoadThread;
        /// <summary>
        /// Remembered so that the parameterless Start, used for the restart on a CADB message,
        /// reuses the directory from the first start.
        /// </summary>
        private string _pluginDirectory;
        /// <summary>
        /// Heartbeat that repeats the Online status every 60 seconds.
        /// </summary>
        private Timer _serviceNotifyTimer;

        #region Contructor

        /// <summary>
        /// Does nothing; all setup happens on the thread that Start launches.
        /// </summary>
        public ScriptEngine()
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Diagnostic text reaches only OnMessageDisplay handlers; with no handler attached it is
        /// dropped.
        /// </summary>
        public static void PostMessage(string message)
        {
            if (OnMessageDisplay != null)
                OnMessageDisplay(message);
        }

        /// <summary>
        /// Runs once the database is reachable. Settings must load before the poll timer starts,
        /// because PollEvents filters by the _workstationId that LoadScriptEngineSettings fills.
        /// </summary>
        private void ScriptEngineStartpoint(string pluginDirectory)
        {
            ClientData.ClientAppType = ClientAppType.ScriptingService;
            // A null or empty directory falls back to the folder of the executing assembly.
            if (string.IsNullOrEmpty(pluginDirectory))
                pluginDirectory =
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _compiler = new ScriptCompiler(pluginDirectory);
            _scheduler = new Scheduler();
            _dsEventLink = new DataSet();
            // Scheduler ticks feed AddScheduleToQueue, which wakes the schedule thread.
            _scheduler.Elapsed += _scheduler_Elapsed;
            LoadScriptEngineSettings();
            if (_scriptExecuteType == 1)
            {
                PostMessage("Scripting mode database polling.");
                // The poll timer starts here whether or not scripting is enabled.
                CreateEventPollTimer();
            }

            // Created but not started here; startService enables it only when scripting is
            // enabled, after which it ticks every 2 seconds.
            if (_msgReconnectTimer == null)
            {
                _msgReconnectTimer = new Timer();
                _msgReconnectTimer.Interval = 2000;
                _msgReconnectTimer.Elapsed += _msgReconnectTimer_Elapsed;
            }

            // Not activated here; startService sets Active when scripting is enabled, and
            // EnableAlert rebuilds the subscriber when it dies.
            _alertSubscriber = new SubscriberObject("CardAccess Scripting");
            _alertSubscriber.DataEvent += _alertSubscriber_DataEvent;
            _alertSubscriber.ConnectEvent += _alertSubscriber_ConnectEvent;
            _alertSubscriber.DisconnectEvent += _alertSubscriber_DisconnectEvent;
        }

        private void CreateEventPollTimer()
        {
            if (_dbEventPollTimer == null)
            {
                _dbEventPollTimer = new Timer();
                _dbEventPollTimer.Interval = 3000;
                _dbEventPollTimer.Elapsed += _dbEventPollTimer_Elapsed;
                _dbEventPollTimer.Start();
            }
        }

        /// <summary>
        /// Stops the timer for the length of the poll so a slow query does not overlap the next
        /// tick. The finally block restarts it even after an error.
        /// </summary>
        private void _dbEventPollTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _dbEventPollTimer.Stop();
                _dbEventPollTimer.Enabled = false;
                PostMessage("Database polling ...");

                // A new poll runs only when the queue is empty, so a backlog is worked through
                // before the database is asked for more.
                if (!ScriptEventQueue.HasEventsInQueue)
                    PollEvents();
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("_dbEventPollTimer_Elapsed: ", ex.Message);
            }
            finally
            {
                _dbEventPollTimer.Start();
                _dbEventPollTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Fetches the pending events for this workstation through GetPendingEventsForScript and
        /// queues each row as a caAlertData. A row that fails to convert, such as an unparsable
        /// EDate, throws out of the loop, so the remaining rows are not queued on this pass.
        /// </summary>
        private void PollEvents()
        {
            try
            {
                var errorString = string.Empty;
                var qpl = new QueryParamList();
                qpl.AddParam("WorkstationId", DbType.Int32, _workstationId);
                var events = ClientData.GetLiveEventResultSet("GetPendingEventsForScript", qpl, ref errorString);
                if (MiscUtils.GotData(events))
                {
                    foreach (DataRow dw in events.Tables[0].Rows)
                    {
                        var alertData = new caAlertData();
                        alertData.aSeqNo = dw["Seqno"].ToString();
                        alertData.aPriority = MiscUtils.CheckIntNull("Priority", dw);
                        alertData.aCat = MiscUtils.CheckIntNull("Cat", dw);
                        alertData.aPnlNo = MiscUtils.CheckIntNull("PnlNo", dw);
                        // Parsed through a string. RunScriptLinkForEvent later compares this value
                        // with UTC now to drop events older than 60 minutes.
                        alertData.aEDate = Convert.ToDateTime(dw["EDate"].ToString());
                        alertData.aDeviceNo = MiscUtils.CheckIntNull("DeviceNo", dw);
                        alertData.aStatus = MiscUtils.CheckIntNull("Status", dw);
                        alertData.aFacNo = MiscUtils.CheckIntNull("Facno", dw);
                        alertData.aBadge = MiscUtils.CheckInt64Null("Badge", dw);
                        alertData.aClass = dw["Class"].ToString();
                        alertData.aDescription = dw["Description"].ToString();
                        alertData.aName = dw["Name"].ToString();
                        alertData.aArch = MiscUtils.CheckIntNull("Arch", dw);
                        alertData.aAckOpr = dw["AckOpr"].ToString();
                        // Stored as an OLE Automation date number rather than as a DateTime.
                        alertData.aAckTStamp = Convert.ToDateTime(dw["AckTStamp"].ToString()).ToOADate();
                        alertData.aRespReq = MiscUtils.CheckBooleanNull("RespReq", dw);
                        alertData.acaObjectID = dw["caObjectID"].ToString();
                        alertData.aTag = MiscUtils.CheckInt64Null("Tag", dw);
                        alertData.aHasPhoto = MiscUtils.CheckBooleanNull("HasPhoto", dw);
                        alertData.aHasVideo = MiscUtils.CheckBooleanNull("HasVideo", dw);
                        alertData.aPending = MiscUtils.CheckBooleanNull("Pending", dw);
                        alertData.UTCOffset = MiscUtils.CheckIntNull("UTCOffset", dw);
                        AddScriptEventToQueue(alertData);
                    }
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("PollEvents: ", ex.Message);
            }
        }

        /// <summary>
        /// Skipped while paused, so the subscriber that Pause deactivated is not switched back on
        /// by a reconnect.
        /// </summary>
        private void _msgReconnectTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_busy || ScriptServer == ScriptServerStatus.Pause)
                return;
            try
            {
                _busy = true;
                EnableAlert();
            }
            catch (Exception p)
            {
                EventLog.WriteEntry("_msgReconnectTimer_Elapsed: ", p.Message);
            }
            finally
            {
                _busy = false;
            }
        }

        /// <summary>
        /// Any state other than Running, such as StartPending, counts as not running. If the
        /// service does not exist, ServiceController throws, and EnableAlert catches and logs it.
        /// </summary>
        private bool IsMessagingServiceRunning()
        {
            using (var sc = new ServiceController("CardAccess_LocalMessage"))
            {
                if (sc.Status == ServiceControllerStatus.Running)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// If the messaging service is down, the subscriber is dropped so that a later tick builds
        /// a fresh one. If the subscriber is missing, dead or inactive, it is replaced and
        /// activation is tried up to 5 times, 1 second apart.
        /// </summary>
        private void EnableAlert()
        {
            try
            {
                if (!IsMessagingServiceRunning())
                {
                    ReleaseAlertSubscriber();
                    return;
                }

                if (_alertSubscriber == null || !_alertSubscriber.IsAlive() || !_alertSubscriber.Active)
                {
                    ReleaseAlertSubscriber();
                    _alertSubscriber = new SubscriberObject("CardAccess Scripting");
                    // Removing a handler before adding it keeps each handler attached once;
                    // removing one that is not attached does nothing.
                    _alertSubscriber.DataEvent -= _alertSubscriber_DataEvent;
                    _alertSubscriber.DataEvent += _alertSubscriber_DataEvent;
                    _alertSubscriber.ConnectEvent -= _alertSubscriber_ConnectEvent;
                    _alertSubscriber.ConnectEvent += _alertSubscriber_ConnectEvent;
                    _alertSubscriber.DisconnectEvent -= _alertSubscriber_DisconnectEvent;
                    _alertSubscriber.DisconnectEvent += _alertSubscriber_DisconnectEvent;
                    // Worst case is 5 Activate calls, each followed by a 1-second sleep, so one
                    // tick can block for about 5 seconds.
                    for (var counter = 0; counter < 5; counter++)
                    {
                        _alertSubscriber.Activate();
                        if (_alertSubscriber.IsAlive())
                            break;
                        Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("EnableAlert: ", ex.Message);
            }
        }

        private void _alertSubscriber_ConnectEvent(object sender, EventArgs e)
        {
        }

        private void _alertSubscriber_DisconnectEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the field before detaching, so other threads reading _alertSubscriber see null
        /// rather than a subscriber being shut down.
        /// </summary>
        private void ReleaseAlertSubscriber()
        {
            var subscriber = _alertSubscriber;
            _alertSubscriber = null;
            if (subscriber == null)
                return;
            subscriber.DataEvent -= _alertSubscriber_DataEvent;
            subscriber.ConnectEvent -= _alertSubscriber_ConnectEvent;
            subscriber.DisconnectEvent -= _alertSubscriber_DisconnectEvent;
            subscriber.Active = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Plain field access with no synchronization; Stop, Pause and Continue write it, and the
        /// worker loops and timers read it.
        /// </summary>
        public ScriptServerStatus ScriptServer
        {
            get => _scriptServer;
            set => _scriptServer = value;
        }

        /// <summary>
        /// Looks up the workstation ID and the scripting-enabled flag by _pollingUNCName, so it
        /// must run after setPollingUNCName has set that name. It also caches the auto-acknowledge
        /// settings used by DoBroadcastAlert.
        /// </summary>
        private void LoadScriptEngineSettings()
        {
            string errorString = null;
            ClientData.LoadScriptEngineSettings(_pollingUNCName, out _workstationId, out _isScriptingEnabled,
                ref errorString);
            _userTelratixPermission = ClientData.UseTelratix();
            _AutoAckPriority = ClientData.AutoAckPriority();
            _UseAutoACK = ClientData.UseAutoAck();
            PostMessage(string.Format("This script server for workstation ID = {0}, UNC = {1}", _workstationId,
                _pollingUNCName));
        }

        /// <summary>
        /// Event-dependent schedules are not queued here. They run only through the schedule link
        /// table, when a matching event arrives no later than 5 minutes after ScheduleDateTime.
        /// </summary>
        protected void _scheduler_Elapsed(object sender, SchedulerElaspedEventArgs e)
        {
            if (e.Schedules.IsScheduleEventDependent) return;
            AddScheduleToQueue(e.Schedule);
        }

        /// <summary>
        /// The thread is left in the foreground; Stop ends it by setting Stop and signalling
        /// _shedulerWait.
        /// </summary>
        private void StartScriptScheduler()
        {
            _schedulerThread = new Thread(ScheduleThreadExecute);
            _schedulerThread.Priority = ThreadPriority.BelowNormal;
            _schedulerThread.Start();
        }

        /// <summary>
        /// Each wake drains the queue. After each item, a Pause status blocks on the same signal
        /// until Continue or Stop sets it. Stop is checked only after the outer wait.
        /// </summary>
        private void ScheduleThreadExecute()
        {
            while (true)
            {
                _shedulerWait.WaitOne();

                if (ScriptServer == ScriptServerStatus.Stop)
                    break;

                while (ScriptScheduleQueue.HasScheduleInQueue)
                {
                    RunScriptForSchedule(ScriptScheduleQueue.GetNextScheduleFromQueue());

                    if (ScriptServer == ScriptServerStatus.Pause)
                        _shedulerWait.WaitOne();
                }
            }
        }

        /// <summary>
        /// Passes the schedule to every loaded script's ProcessSchedule, then looks up the
        /// schedule's own script and runs it with a placeholder event. RunNow and RunOnce schedules
        /// are then disabled so they do not fire again.
        /// </summary>
        private void RunScriptForSchedule(Schedule schedule)
        {
            int scriptID;
            bool runIfOperatorLoggedOn;
            // Each script is locked while it runs, so it never runs at the same time on the event
            // thread. An error from one script is swallowed so the others still get the schedule.
            foreach (var si in _compiler.Scripts.Values)
                try
                {
                    if (si.IsCurrentlyLoaded && si.Script != null && si.Script.IsLoaded)
                        lock (si.Script)
                        {
                            si.Script.ProcessSchedule(schedule.Schedules);
                        }
                }
                catch
                {
                }

            var t = $@" RunScriptForSchedule. ID:{schedule.ScheduleDetailId}, scriptType:{schedule.ScheduleType}, ScheduleID:{schedule.ScheduleId}";

            if (schedule == null || ScriptServer == ScriptServerStatus.Stop)
                return;
            try
            {
                // The schedule id must be in SchedulesList, otherwise the indexer throws here and
                // the error is logged below.
                scriptID = _scheduler.SchedulesList[schedule.ScheduleId].ScriptID;
                // Example: with an operator logged on and RunIfOperatorLoggedOn false, the method
                // returns before ExecuteScript, and a RunOnce schedule is left enabled.
                runIfOperatorLoggedOn = _scheduler.SchedulesList[schedule.ScheduleId].RunIfOperatorLoggedOn;
                var currentOperator = ClientData.CurrentOperator;
                _pnlNo = _scheduler.SchedulesList[schedule.ScheduleId].pnlNo;
                // if running script Only when operator is not logged on
                if (currentOperator != null && runIfOperatorLoggedOn == false)
                    return;
                ExecuteScript(scriptID);

                // Reached even when the script itself failed, because ExecuteScript catches script
                // errors.
                if (schedule.ScheduleType == ScheduleType.RunNow ||
                    schedule.ScheduleType == ScheduleType.RunOnce)
                {
                    string s = null;
                    ClientData.DisableSchedule(schedule.ScheduleId, ref s);
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("RunScriptForSchedule: ", ex.Message);
            }
        }

        /// <summary>
        /// Enqueues before signalling, so the thread it wakes finds the item.
        /// </summary>
        public void AddScheduleToQueue(Schedule schedule)
        {
            ScriptScheduleQueue.AddScheduleToQueue(schedule);
            _shedulerWait.Set();
        }

        /// <summary>
        /// Add Script event to Queue if database polling is configured.
        /// Otherwise, just execute the script immediately (Event from MQ)
        /// </summary>
        /// <param name="eventRec"></param>
        private void AddScriptEventToQueue(caAlertData eventRec)
        {
            // When AddEventToQueue returns a negative value, the event is marked executed in the
            // database at once instead of being left pending.
            PostMessage("Add event to execute :" + FormatScriptMsg(eventRec));

            if (ScriptEventQueue.AddEventToQueue(eventRec) < 0) UpdateExecutedState(eventRec);
            _executeWait.Set();
        }

        /// <summary>
        /// Starts the thread that drains ScriptEventQueue; Stop ends it by setting Stop and
        /// signalling _executeWait.
        /// </summary>
        public void StartProcessing()
        {
            _executeThread = new Thread(ScriptThreadExecute);
            _executeThread.Priority = ThreadPriority.BelowNormal;
            _executeThread.Start();
        }

        /// <summary>
        /// Same wait, drain and pause pattern as ScheduleThreadExecute, applied to the event queue.
        /// </summary>
        private void ScriptThreadExecute()
        {
            while (true)
            {
                _executeWait.WaitOne();

                if (ScriptServer == ScriptServerStatus.Stop)
                    break;

                while (ScriptEventQueue.HasEventsInQueue)
                {
                    RunScriptsForEvent(ScriptEventQueue.GetNextEventFromQueue());

                    if (ScriptServer == ScriptServerStatus.Pause)
                        _executeWait.WaitOne();
                }
            }
        }

        /// <summary>
        /// Runs linked scripts, then passes the event to every loaded script. With polling, the
        /// event is marked executed and removed here only when no linked script ran (returnCode
        /// below 1). When a linked script ran, ExecuteScript clears it, but only after a successful run.
        /// </summary>
        private void RunScriptsForEvent(caAlertData eventRec)
        {
            var returnCode = -1;
            if (eventRec == null) return;
            try
            {
                returnCode = RunScriptLinkForEvent(eventRec);

                // Every loaded script sees every event through ProcessEvent, whether or not it is
                // linked, and this happens after the linked scripts have run.
                foreach (var si in _compiler.Scripts.Values)
                    try
                    {
                        if (si.IsCurrentlyLoaded && si.Script != null && si.Script.IsLoaded)
                            lock (si.Script)
                            {
                                si.Script.ProcessEvent(eventRec);
                            }
                    }
                    catch
                    {
                    }

                if (_scriptExecuteType == 1 && returnCode < 1)
                {
                    UpdateExecutedState(eventRec);
                    ScriptEventQueue.RemoveAlertFromCollection(eventRec.aSeqNo);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds one-line diagnostic text for PostMessage.
        /// </summary>
        private string FormatScriptMsg(caAlertData eventRec)
        {
            return $@"seqId = {eventRec.aSeqNo}, Class = {eventRec.aClass}, cat = {eventRec.aCat}, status = {eventRec.aStatus} , panel = {eventRec.aPnlNo}, device = {eventRec.aDeviceNo}, badge = {eventRec.aBadge}, fac= {eventRec.aFacNo}";
        }

        /// <summary>
        /// Returns a bit set: 1 when a direct script link ran a script, plus 2 when a schedule link
        /// ran a script. For example, 3 means both. Events more than 60 minutes older than UTC now
        /// return 0 without running anything.
        /// </summary>
        private int RunScriptLinkForEvent(caAlertData eventRec)
        {
            var returnCode = 0;
            var scriptId = -1;
            var scheduleID = -1;
            var scheduleID2 = -1;
            var scheduleTime = DateTime.MinValue;
            var scheduleEventDepentent = false;
            var facility = 0;
            long badge = 0;
            try
            {
                if (eventRec != null)
                {
                    // Example: with aEDate at 10:00 and UTC now at 11:01, the comparison is
                    // positive and 0 is returned. RunScriptsForEvent then marks the event executed
                    // without running anything.
                    var dt = DateTime.UtcNow;
                    if (DateTime.Compare(dt, eventRec.aEDate.AddMinutes(60)) > 0)
                        return returnCode;
                }

                // Copied once so that a concurrent FindEventLinkTables swap cannot change the
                // tables partway through this method.
                var dsEventLink = _dsEventLink;
                var scriptLinkDataview = new DataView(dsEventLink.Tables[0]);
                var scriptScheduleDataView = new DataView(dsEventLink.Tables[1]);

                // For the schedule view, this exact match on all six fields is the first of up to
                // three looser filters; the link view's copy is replaced below.
                var myExp = $@"cat ={eventRec.aCat} and status = {eventRec.aStatus} and PnlNo ={eventRec.aPnlNo} and DeviceNo ={eventRec.aDeviceNo} and Facility = {eventRec.aFacNo} and Badge = {eventRec.aBadge}";
                scriptLinkDataview.RowFilter = string.Empty;
                scriptLinkDataview.RowFilter = myExp;
                scriptScheduleDataView.RowFilter = string.Empty;
                scriptScheduleDataView.RowFilter = myExp;

                if (scriptLinkDataview != null)
                {
                    scriptLinkDataview.RowFilter = string.Empty;
                    // filter for data view
                    scriptLinkDataview.RowFilter =
                        $@"(cat = {eventRec.aCat} and status = {eventRec.aStatus} and PnlNo = {eventRec.aPnlNo} and DeviceNo = {eventRec.aDeviceNo} and Badge={eventRec.aBadge} and Facility = {eventRec.aFacNo})OR (cat = {eventRec.aCat} and status = {eventRec.aStatus} and PnlNo = 0 and DeviceNo = 0 and Badge={eventRec.aBadge} and Facility = {eventRec.aFacNo})OR (cat = {eventRec.aCat} and status = {eventRec.aStatus} and PnlNo = {eventRec.aPnlNo} and DeviceNo = {eventRec.aDeviceNo} and Badge= 0 and Facility = 0)OR (cat = {eventRec.aCat} and status = {eventRec.aStatus} and PnlNo = 0 and DeviceNo = 0 and Badge = 0 and Facility = 0)";

                    if (scriptLinkDataview.Count > 0) // has script event link exists
                    {
                        foreach (DataRowView dv in scriptLinkDataview)
                        {
                            PostMessage("Execute script for :" + FormatScriptMsg(eventRec));
                            scriptId = dv["ScriptID"].NullableIntToInt();
                            facility = dv["facility"].NullableIntToInt();
                            badge = dv["badge"].NullableLongToLong();
                            // Rows with a positive badge run only when both their facility and
                            // their badge equal the event's; rows with badge 0 act as wildcards.
                            if (badge > 0)
                                if (eventRec.aFacNo != facility || eventRec.aBadge != badge)
                                    continue;
                                else
                                {
                                    eventRec.aFacNo = facility;
                                    eventRec.aBadge = badge;
                                }

                            // Set before the run, so a linked script that fails still counts as
                            // having run here.
                            returnCode = 1;
                            ExecuteScript(scriptId, eventRec);
                        }
                    }
                    else
                    {
                        PostMessage("No script for : " + eventRec.aSeqNo);
                    }
                }

                if (scriptScheduleDataView != null)
                {
                    // Fallback order: all six fields; then cat, status, panel and device, ignoring
                    // badge and facility; then cat and status with panel 0 and device 0.
                    if (scriptScheduleDataView.Count <= 0)
                    {
                        scriptScheduleDataView.RowFilter = string.Empty;
                        scriptScheduleDataView.RowFilter =
                            $@"cat = {eventRec.aCat} and status = {eventRec.aStatus} and PnlNo = {eventRec.aPnlNo} and DeviceNo = {eventRec.aDeviceNo}";
                        if (scriptScheduleDataView.Count <= 0)
                        {
                            scriptScheduleDataView.RowFilter = string.Empty;
                            scriptScheduleDataView.RowFilter =
                                $@"cat = {eventRec.aCat} and status = {eventRec.aStatus} and PnlNo = {0} and DeviceNo = {0}";
                        }
                    }

                    if (scriptScheduleDataView.Count > 0)
                    {
                        // Only the first row's ScriptID is checked; if it is null, none of the
                        // rows are processed.
                        if (scriptScheduleDataView[0]["ScriptID"] != DBNull.Value)
                        {
                            foreach (DataRowView dv2 in scriptScheduleDataView)
                            {
                                PostMessage("Execute script schdule for : " + FormatScriptMsg(eventRec));
                                scriptId = dv2["ScriptID"].NullableIntToInt();
                                facility = dv2["facility"].NullableIntToInt();
                                badge = dv2["badge"].NullableLongToLong();
                                if (badge > 0)
                                    if (eventRec.aFacNo != facility || eventRec.aBadge != badge)
                                        continue;
                                    else
                                    {
                                        eventRec.aFacNo = facility;
                                        eventRec.aBadge = badge;
                                    }

                                // scheduleID2, scheduleTime and scheduleEventDepentent are not
                                // reset per row, so a null column keeps the value from an earlier
                                // row.
                                if (dv2["ScheduleID"] != DBNull.Value)
                                    scheduleID2 = dv2["ScheduleID"].NullableIntToInt();

                                if (dv2["ScheduleDateTime"] != DBNull.Value)
                                    scheduleTime = Convert.ToDateTime(dv2["ScheduleDateTime"]);

                                if (dv2["IsScheduleEventDependent"] != DBNull.Value)
                                    scheduleEventDepentent =
                                        Convert.ToBoolean(dv2["IsScheduleEventDependent"]);

                                // Only the upper bound is checked, against local time. Example:
                                // with ScheduleDateTime 14:00, the script runs at 13:00 or 14:04
                                // but not at 14:06.
                                if (scheduleID2 > 0 && scriptId > 0 && scheduleEventDepentent &&
                                    DateTime.Compare(DateTime.Now, scheduleTime.AddMinutes(5)) <= 0)
                                {
                                    // OR keeps bit 1 if a direct link already ran, giving 3.
                                    returnCode |= 2;
                                    ExecuteScript(scriptId, eventRec);
                                }
                            }
                        }
                    }
                    else
                    {
                        PostMessage("No script schdule for : " + eventRec.aSeqNo);
                    }
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("RunScriptLinkForEvent: ", ex.Message);
                PostMessage("Error: RunScriptLinkForEvent: " + ex.Message);
            }


            return returnCode;
        }

        private void ExecuteScript(int scriptId)
        {
            /*
             * In this funciton when we execute a script for which no event occured
             * we just give a dummy event rec, and update it just enough to be able
             * to generate an event for this script.
             * 
             */
            var eventRec = new caAlertData();
            // The placeholder event gets the first caObjectID from DevicePartitions and panel 1,
            // so a broadcast result has an object to attach to.
            var Ids = ClientData.SqlQuery("select Top 1 caObjectID from dbo.DevicePartitions");
            if (Ids != null && Ids.Tables.Count > 0)
            {
                // Using a random caObjectID to generate an event
                eventRec.acaObjectID = Ids.Tables[0].Rows[0][0].ToString();
                // Using a random panel to generate an event.   
                eventRec.aPnlNo = 1;
            }

            ExecuteScript(scriptId, eventRec);
        }

        /// <summary>
        /// Runs one script against an event under the script's lock, recording 40 on success and 41
        /// on an exception. If the script's GenerateEvent is set and the subscriber is active, the
        /// outcome is broadcast as a new alert. In polling mode, only a 40 marks the event executed
        /// and removes it from the queue.
        /// </summary>
        private void ExecuteScript(int scriptId, caAlertData eventRec)
        {
            var scriptText = string.Empty;
            var returnCode = int.MinValue;
            var si = _compiler.Scripts[scriptId];

            PostMessage(string.Format("Script name to be executed = {0}, ID = {1}", si.ScriptName, si.ScriptID));
            // A script that is not loaded is neither run nor broadcast, and returnCode stays
            // int.MinValue, so the event is not cleared here.
            if (si.IsCurrentlyLoaded && si.Script != null && si.Script.IsLoaded)
                try
                {
                    // The lock on the script object keeps the event thread, the schedule thread
                    // and the message handlers from running the same script at once.
                    lock (si.Script)
                    {
                        // pnlNo is set before ProcessEvent and GeneratedScript, so the script sees
                        // the panel of the event that triggered it.
                        si.Script.pnlNo = eventRec.aPnlNo;
                        si.Script.ProcessEvent(eventRec);
                        PostMessage("Calling GeneratedScript function");
                        si.Script.GeneratedScript();
                        PostMessage("GeneratedScript function executed succesfully");
                        scriptText = "SCRIPT EXECUTED";
                        returnCode = 40;
                    }
                }
                catch (Exception ex)
                {
                    scriptText = "SCRIPT EXECUTION ERROR";
                    returnCode = 41;
                    Logger.Log2File(ex);
                }
                finally
                {
                    //  throw a cat ==41 so that Viewe will show red
                    if (_alertSubscriber != null && _alertSubscriber.Active && si.GenerateEvent)
                        DoBroadcastAlert(si, scriptText, returnCode, eventRec.acaObjectID);
                }

            // Example: a result of 41 leaves the event pending in the database and still in the
            // queue.
            if (_scriptExecuteType == 1 && returnCode == 40)
            {
                UpdateExecutedState(eventRec);
                ScriptEventQueue.RemoveAlertFromCollection(eventRec.aSeqNo);
            }
        }

        /// <summary>
        /// Skipped when aSeqNo is empty. Guid.Parse accepts the braced form used elsewhere here; an
        /// unparsable value is caught and logged.
        /// </summary>
        private void UpdateExecutedState(caAlertData eventRec)
        {
            try
            {
                if (!string.IsNullOrEmpty(eventRec.aSeqNo))
                {
                    var errorString = string.Empty;
                    var qpl = new QueryParamList();
                    qpl.AddParam("WorkstationId", DbType.Int32, _workstationId);
                    qpl.AddParam("SeqNo", DbType.Guid, Guid.Parse(eventRec.aSeqNo));
                    ClientData.GetLiveEventResultSet("UpdateExecutedState", qpl, ref errorString);
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("UpdateExecutedState: ", ex.Message);
            }
        }

        /// <summary>
        /// Returns the first caObjectID in DevicePartitions, or an empty string when the query
        /// returns no table.
        /// </summary>
        private string GetObjectID()
        {
            /*
             * this function is used to get an random systemid
             * which is UIDPartition for shared DB
             */
            var Id = string.Empty;
            var Ids = ClientData.SqlQuery("select Top 1 caObjectID from dbo.DevicePartitions");
            if (Ids != null && Ids.Tables.Count > 0) Id = Ids.Tables[0].Rows[0][0].ToString();
            return Id;
        }

        /// <summary>
        /// Builds an alert describing a script's outcome: category is the result code, description
        /// is the script name, name is this server's polling UNC name, and panel, device, badge and
        /// facility are 0. It stores the alert with AddEvent, sends it through the subscriber only
        /// if AddEvent reports no error, and stores it once more in one fallback case.
        /// </summary>
        private void DoBroadcastAlert(ScriptInfo si, string classStr, int cat, string _caObjectID)
        {
            var hasPhoto = false;
            var hasVideo = false;
            var isPending = false;
            var utc = DateTime.UtcNow;

            var category = cat;
            var priority = si.EventPriority;

            var pnlNo = 0;
            var devNo = 0;
            string aAckOpr = Guid.Empty.ToString();
            var aTag = 1;
            // Example: cat 41 gives status 1, and cat 40 gives status 0.
            var status = cat == 41 ? 1 : 0;
            var facNo = 0;
            long badge = 0;
            var scriptName = si.ScriptName;
            var name = _pollingUNCName;

            // Replaced in AddEvent by the sequence number read back from the database when the
            // subscriber is active.
            var seqNo = "{" + Guid.NewGuid() + "}";

            if (string.IsNullOrEmpty(_caObjectID)) _caObjectID = GetObjectID();

            if (_alertSubscriber != null)
            {
                var alert = new caAlertData();
                alert.aSeqNo = seqNo;
                alert.aPriority = priority;
                alert.aCat = category;
                alert.aPnlNo = pnlNo;
                alert.aEDate = utc;
                alert.aClass = classStr;
                alert.aDeviceNo = devNo;
                alert.aDescription = scriptName;
                alert.aName = name;
                alert.aRespReq = hasPhoto;
                // Example: with auto-acknowledge on and AutoAckPriority 50, a script priority of
                // 60 sets aArch to 2; priorities 40 and 50 leave it unchanged.
                if (_UseAutoACK && _AutoAckPriority < si.EventPriority)
                    alert.aArch = 2;
                alert.aAckOpr = aAckOpr;
                // Replaced in AddEvent with the current UTC time as an OLE Automation date when
                // the subscriber is active and a sequence number comes back.
                alert.aAckTStamp = -MiscUtils.GetUTCOffset;
                alert.aTag = aTag;
                // Example: with auto-acknowledge on and AutoAckPriority 50, priority 40 is
                // pending, while 50 and 60 are not. With auto-acknowledge off, every priority
                // below 99 is pending.
                alert.aPending = si.EventPriority < 99 && (!_UseAutoACK || si.EventPriority < _AutoAckPriority);
                alert.aHasPhoto = hasPhoto;
                alert.aHasVideo = hasVideo;
                alert.aStatus = status;
                alert.aFacNo = facNo;
                alert.aBadge = badge;
                alert.UTCOffset = MiscUtils.GetUTCOffset;
                alert.EventChangeType = caAlertData.ChangeType.New;
                alert.acaObjectID = _caObjectID;

                // AddEvent returns the error text from ClientData.AddNewEvent, so an empty result
                // means the insert succeeded. The subscriber's DataPumpType is passed as the
                // Insert flag.
                var eventID = AddEvent(alert, _alertSubscriber.DataPumpType);
                var eventPublished = false;
                if (string.IsNullOrEmpty(eventID))
                    if (!_alertSubscriber.SendToServer(1234, "", alert))
                    {
                        EventLog.WriteEntry("Scripting", "AlertSubscriber Pkt fail");
                    }
                    else
                    {
                        eventPublished = true;
                    }

                // Example: with DataPumpType 0, an AddEvent error or a failed send leads to a
                // second AddEvent with Insert 1; with any other DataPumpType no second attempt is
                // made.
                if (!eventPublished && _alertSubscriber.DataPumpType == 0)
                    AddEvent(alert, 1);
            }
        }

        /// <summary>
        /// Passes the alert as parameters to ClientData.AddNewEvent by reference and returns its
        /// error text. When the subscriber is active, values read back from the parameter list,
        /// including SeqNo, EDate, Cat, Status, Class and EventCode, are copied into alertData so
        /// the broadcast alert matches the stored row.
        /// </summary>
        private string AddEvent(caAlertData alertData, int insert)
        {
            var queryParamList = new QueryParamList();
            queryParamList.AddParam("Priority", DbType.Int32, alertData.aPriority);
            queryParamList.AddParam("Cat", DbType.Int32, alertData.aCat);
            queryParamList.AddParam("PnlNo", DbType.Int32, alertData.aPnlNo);
            // EDate is the local time of the insert, not alertData.aEDate.
            queryParamList.AddParam("EDate", DbType.DateTime, DateTime.Now);
            queryParamList.AddParam("DeviceNo", DbType.Int32, alertData.aDeviceNo);
            // Sends the event class ID looked up from status and category, not aStatus itself; the
            // category goes in as the DeviceCode argument.
            queryParamList.AddParam("Status", DbType.Int32, GetEventClassID(alertData.aStatus, alertData.aCat));
            queryParamList.AddParam("Facno", DbType.Int32, alertData.aFacNo);
            queryParamList.AddParam("Badge", DbType.Int64, alertData.aBadge);
            queryParamList.AddParam("Class", DbType.String, alertData.aClass);
            queryParamList.AddParam("Description", DbType.String, alertData.aDescription);
            queryParamList.AddParam("Name", DbType.String, alertData.aName);
            queryParamList.AddParam("Arch", DbType.Int32, alertData.aArch);
            queryParamList.AddParam("AckTStamp", DbType.String, alertData.aAckTStamp);
            queryParamList.AddParam("Pending", DbType.Boolean, alertData.aPending);
            queryParamList.AddParam("RespReq", DbType.Boolean, alertData.aRespReq);
            queryParamList.AddParam("caObjectID", DbType.String, alertData.acaObjectID.ToString());
            queryParamList.AddParam("Tag", DbType.Int32, alertData.aTag);
            queryParamList.AddParam("HasPhoto", DbType.Boolean, Convert.ToByte(alertData.aHasPhoto));
            queryParamList.AddParam("HasVideo", DbType.Boolean, Convert.ToByte(alertData.aHasVideo));
            // An empty GUID is sent, and the value read back after the call becomes the alert's
            // braced sequence number.
            queryParamList.AddParam("SeqNo", DbType.String, Guid.Empty.ToString());
            queryParamList.AddParam("UTCOffSet", DbType.Int32, alertData.UTCOffset);
            queryParamList.AddParam("EventCode", DbType.Int32, alertData.aEventCode);
            queryParamList.AddParam("EventDesc", DbType.String, alertData.aDescription);
            // The int insert flag is bound as a Boolean parameter.
            queryParamList.AddParam("Insert", DbType.Boolean, insert);

            var errString = ClientData.AddNewEvent(ref queryParamList);
            var SeqNo = queryParamList.Item("SeqNo");
            if (_alertSubscriber != null && _alertSubscriber.Active && SeqNo != null)
            {
                alertData.aAckOpr = Guid.Empty.ToString();
                alertData.aAckTStamp = DateTime.UtcNow.ToOADate();
                alertData.UTCOffset = Convert.ToInt32(queryParamList.Item("UTCOffSet").ParamValue);
                alertData.aEDate = (DateTime) queryParamList.Item("EDate").ParamValue;
                alertData.aSeqNo = "{" + SeqNo.ParamValue + "}";
                alertData.aCat = Convert.ToInt32(queryParamList.Item("Cat").ParamValue);
                alertData.aStatus = Convert.ToInt32(queryParamList.Item("Status").ParamValue);
                alertData.aClass = Convert.ToString(queryParamList.Item("Class").ParamValue);
                alertData.aEventCode = Convert.ToInt32(queryParamList.Item("EventCode").ParamValue);
                // An empty description is filled from the EventDesc value read back from the call.
                if (alertData.aDescription.Length < 1)
                    alertData.aDescription = Convert.ToString(queryParamList.Item("EventDesc").ParamValue);

                try
                {
                    if ((SeqNo.ParamValue == null || string.IsNullOrEmpty(SeqNo.ParamValue.ToString())))
                        EventLog.WriteEntry("Scripting", "Sequence Number is empty!");
                }
                catch (Exception pe)
                {
                    EventLog.WriteEntry("Alert Subscriber call: ", pe.Message);
                    PostMessage("Alert Subscriber call: " + pe.Message);
                }
            }

            return errString;
        }

        /// <summary>
        /// Returns EventClassID from the first row of the eventclassname result, or 0 when no table
        /// comes back.
        /// </summary>
        private int GetEventClassID(int Status, int DeviceCode)
        {
            var eventClassID = 0;
            var ds = new DataSet();
            var queryParamList = new QueryParamList();
            queryParamList.AddParam("@Status", DbType.Int32, Status);
            queryParamList.AddParam("@DeviceCode", DbType.Int32, DeviceCode);
            ds = ClientData.GetLiveEventResultSet("eventclassname", queryParamList);
            if (ds.Tables.Count > 0) eventClassID = Convert.ToInt32(ds.Tables[0].Rows[0]["EventClassID"]);

            return eventClassID;
        }

        public void StartScriptLoadingThread()
        {
            _scriptLoadThread = new Thread(ScriptFindAndLoadThreadExecute);
            _scriptLoadThread.Priority = ThreadPriority.BelowNormal;
            _scriptLoadThread.Start();
        }

        /// <summary>
        /// Order matters: scripts are found, this workstation's schedules and the link tables are
        /// loaded, and only then is each script not yet loaded compiled. Events handled before a
        /// script finishes loading skip it through the IsCurrentlyLoaded checks.
        /// </summary>
        private void ScriptFindAndLoadThreadExecute()
        {
            _compiler.FindAllScripts();
            _scheduler.FindAllSchedules(_workstationId);
            FindEventLinkTables();
            foreach (var si in _compiler.Scripts.Values)
                if (si != null && !si.IsCurrentlyLoaded)
                    _compiler.Load(si);
        }

        /// <summary>
        /// After the compiler reloads the script, it is loaded again if it is not currently loaded.
        /// </summary>
        private void ReloadScript(int scriptId)
        {
            _compiler.ReloadScript(scriptId);
            var si = _compiler.Scripts[scriptId];
            if (si != null && !si.IsCurrentlyLoaded)
                _compiler.Load(si);
        }

        /// <summary>
        /// Removal goes through the compiler; the callers then refresh the link tables.
        /// </summary>
        private void RemoveScript(int scriptId)
        {
            _compiler.Remove(scriptId);
        }

        /// <summary>
        /// Reloads one schedule for this workstation only.
        /// </summary>
        private void ReloadSchedule(int scheduleID)
        {
            _scheduler.ReloadSchedule(scheduleID, _workstationId);
        }

        /// <summary>
        /// Builds a new DataSet under _lockObj and swaps it in only once complete, so readers see
        /// either the old or the new set. Table 0 is the script links and table 1 the
        /// schedule links; the indexes used in RunScriptLinkForEvent depend on this order.
        /// </summary>
        private void FindEventLinkTables()
        {
            lock (_lockObj)
            {
                var dsEventLink = new DataSet();

                var sql =
                    "SELECT cat, PnlNo, DeviceNo, status, facility, badge, scriptID, workstationid FROM AlarmLink_ScriptLinks WHERE scriptLinkEnabled = @scriptLinkEnabled AND WorkstationID = @WorkstationID";

                var queryParamList = new QueryParamList();
                queryParamList.AddParam("ScriptLinkEnabled", DbType.Boolean, true);
                queryParamList.AddParam("WorkstationID", DbType.Int32, _workstationId);
                // The same parameter list serves both queries, so it also carries the second
                // query's ScheduleEnabled parameter.
                queryParamList.AddParam("ScheduleEnabled", DbType.Boolean, true);
                // A null result leaves dsEventLink null, so Tables.Add below throws.
                dsEventLink = ClientData.SqlQuery(sql, queryParamList);
                if (dsEventLink != null && dsEventLink.Tables.Count > 0)
                    dsEventLink.Tables[0].TableName = "AlarmLink_ScriptLinks";

                sql =
                    "SELECT cat, PnlNo, DeviceNo, status, facility, badge, scriptID, workstationid, ScheduleID, ScheduleDateTime, IsScheduleEventDependent FROM AlarmLink_Schedule WHERE ScheduleEnabled = @ScheduleEnabled AND WorkstationID = @WorkstationID";

                var ds = ClientData.SqlQuery(sql, queryParamList);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Copied because a DataTable can belong to only one DataSet.
                    dsEventLink.Tables.Add(ds.Tables[0].Copy());
                    dsEventLink.Tables[1].TableName = "AlarmLink_Schedule";
                    ds = null;
                }

                // One reference assignment publishes the finished set.
                _dsEventLink = dsEventLink;
            }
        }

        public void Dispose()
        {
            ReleaseAlertSubscriber();
        }

        /// <summary>
        /// On a first start _pluginDirectory is null, so the directory falls back to the executing
        /// assembly's folder.
        /// </summary>
        public void Start()
        {
            Start(_pluginDirectory);
        }
        /// <summary>
        /// Returns at once, while startService continues on its own thread. The Online report here
        /// runs before settings load, so on a first start _workstationId is still 0; the 60-second
        /// heartbeat repeats the report once it is set.
        /// </summary>
        public void Start(string pluginDirectory)
        {
            var t = new Thread(startService);
            t.Start(pluginDirectory);
            ClientData.UpdateServerStatus(130, WorkstationStatus.Online, _workstationId, OperatorName);
            InitializeServiceCheckin();
            Logger.ModuleName = "ScriptEngine";
        }

        private void InitializeServiceCheckin()
        {
            if (_serviceNotifyTimer == null)
            {
                _serviceNotifyTimer = new Timer();
                // 60 Seconds
                _serviceNotifyTimer.Interval = 60000;
                _serviceNotifyTimer.Elapsed += _serviceNotifyTimer_Elapsed;
                _serviceNotifyTimer.Start();
            }
        }

        private void _serviceNotifyTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ClientData.UpdateServerStatus(130, WorkstationStatus.Online, _workstationId, OperatorName);
        }

        /// <summary>
        /// Retries every 10 seconds until the connection is set up and this machine is listed in
        /// scriptingServers, or until Stop is set. An invalid license logs a warning and ends the
        /// thread without building the engine. Otherwise the engine is built, and the loader, event
        /// and schedule threads, the subscriber and the reconnect timer start only when scripting
        /// is enabled.
        /// </summary>
        private void startService(object pluginDirectory)
        {
            try
            {
                while (true)
                {
                    // Set on every attempt, before EnsureConnectionSetup is called.
                    ClientData.AccessModule = Assembly.GetExecutingAssembly();
                    if (ClientData.EnsureConnectionSetup(false, false) && setPollingUNCName())
                    {
                        try
                        {
                            var errMsg = string.Empty;
                            if (ClientData.ValidLicense("ScriptServer", ref errMsg) == false)
                            {
                                EventLog.WriteEntry("CardAccess Scripting Service", "Invalid License",
                                    EventLogEntryType.Warning);
                                break;
                            }

                            _pluginDirectory = (string) pluginDirectory;
                            ScriptEngineStartpoint(_pluginDirectory);
                            if (_isScriptingEnabled)
                            {
                                StartScriptLoadingThread();
                                StartProcessing();
                                StartScriptScheduler();
                                _alertSubscriber.Active = true;
                                if (_msgReconnectTimer != null)
                                    _msgReconnectTimer.Enabled = true;
                            }

                            // Set to Start even when scripting is disabled; in that case only the
                            // poll timer and the heartbeat are running.
                            ScriptServer = ScriptServerStatus.Start;
                            break;
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                EventLog.WriteEntry("CardAccess Scripting Service", ex.Message.ToString());
                            }
                            catch
                            {
                            }

                            // Rethrown to the outer handler, which logs it and ends this thread,
                            // so a failure during setup is not retried.
                            throw ex;
                        }
                    }

                    // A Stop issued while startup is still waiting ends the retry loop.
                    if (ScriptServer == ScriptServerStatus.Stop)
                        break;
                    Thread.Sleep(10000);
                }
            }
            catch (Exception e1)
            {
                EventLog.WriteEntry("CardAccess Scripting Service", e1.Message.ToString());
            }
        }

        /// <summary>
        /// Looks up this machine name in scriptingServers and stores the name as the database holds
        /// it. With no matching row it returns false with _pollingUNCName empty, and startService
        /// retries after 10 seconds.
        /// </summary>
        private bool setPollingUNCName()
        {
            var ret = false;
            _pollingUNCName = string.Empty;
            var queryParamList = new QueryParamList();
            queryParamList.AddParam("pollingUNCname", DbType.String, Constants.MachineName);
            var result =
                ClientData.SqlQuery("SELECT pollingUNCname FROM dbo.scriptingServers WHERE pollingUNCname = @pollingUNCname", queryParamList);
            if (MiscUtils.GotData(result))
            {
                _pollingUNCName = result.Tables[0].Rows[0][0].ToString();
                return true;
            }

            return ret;
        }

        /// <summary>
        /// Sets Stop before signalling, so each woken thread exits. A thread still draining its
        /// queue keeps the signal, and its next WaitOne returns at once and sees Stop. Each Join
        /// waits at most 100 ms. Timers are detached, stopped and nulled so a later Start creates
        /// fresh ones.
        /// </summary>
        public void Stop()
        {
            if (_alertSubscriber != null)
            {
                _alertSubscriber.Active = false;
            }

            ScriptServer = ScriptServerStatus.Stop;
            _executeWait.Set();
            if (_executeThread != null)
                _executeThread.Join(100);
            _shedulerWait.Set();
            if (_schedulerThread != null)
                _schedulerThread.Join(100);

            if (_serviceNotifyTimer != null)
            {
                _serviceNotifyTimer.Elapsed -= _serviceNotifyTimer_Elapsed;
                _serviceNotifyTimer.Stop();
                _serviceNotifyTimer = null;
            }

            if (_msgReconnectTimer != null)
            {
                _msgReconnectTimer.Elapsed -= _msgReconnectTimer_Elapsed;
                _msgReconnectTimer.Stop();
                _msgReconnectTimer = null;
            }

            // Nulling the timer lets CreateEventPollTimer build and start a new one on restart.
            if (_dbEventPollTimer != null)
            {
                _dbEventPollTimer.Elapsed -= _dbEventPollTimer_Elapsed;
                _dbEventPollTimer.Stop();
                _dbEventPollTimer = null;
            }
            ClientData.UpdateServerStatus(130, WorkstationStatus.Offline, _workstationId, OperatorName);
        }

        /// <summary>
        /// Worker threads block after their current item, and the reconnect timer skips its ticks.
        /// The database poll timer keeps running, so events are still queued while the queue is
        /// empty.
        /// </summary>
        public void Pause()
        {
            if (_alertSubscriber != null)
            {
                _alertSubscriber.Active = false;
            }

            ScriptServer = ScriptServerStatus.Pause;
        }

        /// <summary>
        /// Sets Start before signalling, so a loop woken here does not see Pause and block again.
        /// </summary>
        public void Continue()
        {
            ScriptServer = ScriptServerStatus.Start;
            _executeWait.Set();
            _shedulerWait.Set();
            if (_alertSubscriber != null)
            {
                _alertSubscriber.Active = true;
            }
        }

        /// <summary>
        /// In mode 0, new events from the subscriber are queued. A RUN_SCRIPT command carrying an
        /// int runs that script at once on the subscriber's callback thread, with the received
        /// event or a fresh empty one. Every packet is then passed to ProcessCodedMessage.
        /// </summary>
        private void _alertSubscriber_DataEvent(object sender, DataEventArgs sde)
        {
            /*
             * this parts handle an event sent to scripting server directly, which is usually
             * there to do a local test
             */
            var eventRec = new caAlertData();
            if (sde == null || sde.DataPacket == null)
                return;
            if (_scriptExecuteType == 0 && sde.DataPacket.DataObject != null)
            {
                eventRec = sde.DataPacket.DataObject as caAlertData;
                if (eventRec != null && eventRec.EventChangeType == caAlertData.ChangeType.New)
                    AddScriptEventToQueue(eventRec);
            }

            if (sde.DataPacket.CommandId == (int) Messages.RUN_SCRIPT)
            {
                // New scripting message, listened by multiple scripting plugins
                // Only specified plugin will response the message
                var scriptId = (int) sde.DataPacket.DataObject;
                // Runs outside the event thread, so the only thing serializing it with that thread
                // is the per-script lock in ExecuteScript.
                ExecuteScript(scriptId, eventRec);
            }

            ProcessCodedMessage(sde);
        }

        /// <summary>
        /// Process coded message
        /// </summary>
        /// <param name="sde"></param>
        private void ProcessCodedMessage(DataEventArgs sde)
        {
            if (sde == null || sde.DataPacket == null)
                return;
            //
            //  Reload refreshed objects
            //
            if (sde.DataPacket.DataObject == null)
            {
                //  Coded message, no complex data type parameter -->
                //  Extract message content from DataPacket.CommandText -->
                //  Convert to appropriate presentation
                //  Process event messages
                switch (sde.DataPacket.CommandId)
                {
                    case (int) Messages.RUN_SCRIPT:
                        //  This is processed above
                        break;
                    case (int) Messages.RUN_SCHEDULE:
                        break;
                    case (int) Messages.RELOAD_SCRIPT:
                        //  In this case, Reload script
                        var scriptId1 = Convert.ToInt32(sde.DataPacket.CommandText);
                        ReloadScript(scriptId1);
                        FindEventLinkTables();
                        break;
                    case (int) Messages.REMOVE_SCRIPT:
                        var scriptId2 = Convert.ToInt32(sde.DataPacket.CommandText);
                        RemoveScript(scriptId2);
                        FindEventLinkTables();
                        break;
                    case (int) Messages.RELOAD_SCHEDULE:
                        var scheduleID = Convert.ToInt32(sde.DataPacket.CommandText);
                        ReloadSchedule(scheduleID);
                        FindEventLinkTables();
                        break;
                    case (int) Messages.RELOAD_EVENT_LINKS:
                        FindEventLinkTables();
                        break;
                    // Start returns before its startup thread finishes, so the settings refresh
                    // below can run before or during that startup.
                    case (int) Messages.CADB:
                        Stop();
                        Start();
                        ClientData.LoadSystemSettings();
                        _userTelratixPermission = ClientData.UseTelratix();
                        _AutoAckPriority = ClientData.AutoAckPriority();
                        _UseAutoACK = ClientData.UseAutoAck();
                        break;
                }
            }
            else if (sde.DataPacket.DataObject is caCodedMessageData)
            {
                //  Coded message with complex data type parameter -->
                //  extract object data of DataPacket.DataObject-->
                //  convert to appropriate presentation
                //  Process event message
                var dataPacket = sde.DataPacket.DataObject as caCodedMessageData;
                if (dataPacket != null)
                    switch (dataPacket.CodedMessageId)
                    {
                        case (int) Messages.RUN_SCHEDULE:
                            break;
                        case (int) Messages.RELOAD_SCRIPT:
                            var scriptId1 = Convert.ToInt32(dataPacket.CodedMessageStr);
                            ReloadScript(scriptId1);
                            FindEventLinkTables();
                            break;
                        case (int) Messages.REMOVE_SCRIPT:
                            var scriptId2 = Convert.ToInt32(dataPacket.CodedMessageStr);
                            RemoveScript(scriptId2);
                            FindEventLinkTables();
                            break;
                        case (int) Messages.RELOAD_SCHEDULE:
                            var scheduleID = Convert.ToInt32(dataPacket.CodedMessageStr);
                            ReloadSchedule(scheduleID);
                            FindEventLinkTables();
                            break;
                        case (int) Messages.RELOAD_EVENT_LINKS:
                            FindEventLinkTables();
                            break;
                        case (int) Messages.CADB:
                            Stop();
                            Start();
                            ClientData.LoadSystemSettings();
                            _userTelratixPermission = ClientData.UseTelratix();
                            _AutoAckPriority = ClientData.AutoAckPriority();
                            _UseAutoACK = ClientData.UseAutoAck();
                            break;
                        case (int) Messages.RUN_SCRIPT:
                            var scriptEventRec = new caAlertData();
                            var scriptId = Convert.ToInt32(dataPacket.CodedMessageStr);
                            // Runs with a fresh caAlertData, so the script sees an event with no
                            // data from a real alarm.
                            ExecuteScript(scriptId, scriptEventRec);
                            break;
                    }
            }
        }

        #endregion
    }
}
