/*
 * Runs as a Windows service that wakes just after every minute boundary and performs scheduled
 * card-access maintenance through ClientData. OnStart retries the database connection, reads
 * settings, makes one forced run, then arms a timer whose handler calls PeriodicRun and rearms
 * itself. Each run triggers badge expirations and schedule changes when a configured zone reaches
 * the top of its local hour, and checks the APB reset time. It starts a privacy check that acts
 * every fifth minute, and at minute 35 it starts a batched job that disables or deletes badges.
 * The two background jobs share in-progress flags and the cancellation source that OnStop signals.
 */
using System;
using System.ServiceProcess;
using System.Data;
using System.Threading;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Diagnostics;

using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using System.Linq;
using CardAccess.Settings;
using System.Threading.Tasks;
using DatabaseAccess.Common.Constants;
using VelriRex.Logging;
using VelriRex.Languages;
using VelriRex.Messaging;

namespace VelriRex.Scheduler
{
    public class Scheduler : ServiceBase
    {
        /// <summary>
        /// Set while the badge disable/delete task runs and cleared by its continuation;
        /// CheckAutoBadgeOperaton returns early while it is set, so a job still running at the next
        /// minute 35 is not started a second time.
        /// </summary>
        private bool _isDisableOrDeleteInProgress;
        /// <summary>
        /// Created in OnStart before the first run and cancelled in OnStop; the badge job checks it
        /// between batches and its delays wait on it, so it must exist before
        /// CheckAutoBadgeOperaton is first called.
        /// </summary>
        private CancellationTokenSource _cancellationToken;
        /// <summary>
        /// Scheduler for the continuations that clear the in-progress flags; taken from the
        /// synchronization context present when the service object is built, or the current task
        /// scheduler if there is none.
        /// </summary>
        private TaskScheduler syncContextScheduler;
        /// <summary>
        /// Cached zone table behind DsConfigZones; reloaded whenever it holds no data.
        /// </summary>
        private DataSet _dsConfigZones;
        /// <summary>
        /// Guard for the privacy-check task, set inside the task and cleared by its continuation.
        /// </summary>
        private bool _isInProgress;
        /// <summary>
        /// Minutes used by GetMillisecToNextHour; static, default 60, replaced by ReadConfig.
        /// </summary>
        private static int _executeInterval = 60;
        /// <summary>
        /// Rows requested per batch from GetValidAccessBadges; stays 10 if ReadConfig fails.
        /// </summary>
        private int _disableOrDeleteBadgeCount = 10;
        /// <summary>
        /// Pause in seconds between badge batches; stays 180 if ReadConfig fails.
        /// </summary>
        private int _disableOrDeleteBadgeDelaySec = 180;
        /// <summary>
        /// Created on the first privacy notification and reused afterwards; it is active only while
        /// a message is being sent.
        /// </summary>
        private SubscriberObject subscriber;
        private System.ComponentModel.IContainer components;

        #region Constructors

        private static ILog _log;

        public Scheduler()
        {
            InitializeComponent();

            _log = Logger.GetLogger<Scheduler>();

            if (SynchronizationContext.Current != null)
                syncContextScheduler = TaskScheduler.FromCurrentSynchronizationContext();
            else
                syncContextScheduler = TaskScheduler.Current;
        }
        #endregion

        /// <summary>
        /// Returns the delay until the interval has elapsed, plus one second. The elapsed time is
        /// measured from the start of the current hour when the interval is 60 or more, and from
        /// the start of the current minute when it is shorter. Example with 60: at 10:15:30.250 the
        /// elapsed 15:30.250 is taken from 60:01, giving 44:30.750, or 2,670,750 ms. With 5 at
        /// second 20.000 the result is 5:01 minus 0:20, or 281,000 ms.
        /// </summary>
        private double GetMillisecToNextHour()
        {
            TimeSpan timeToNextHour = new TimeSpan(0, 0, DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.Millisecond); //default to 60
           
               
            if (_executeInterval < 60)
            { timeToNextHour = new TimeSpan(0, 0, 0, System.DateTime.Now.Second, System.DateTime.Now.Millisecond); }
            //If the interval is less that 60 minutes,
            TimeSpan durationSec = new TimeSpan(0, _executeInterval, 1) - timeToNextHour;
            return durationSec.TotalMilliseconds;
            
        }

        /// <summary>
        /// Returns milliseconds until one millisecond past the next minute boundary: 60.001 s minus
        /// the seconds and milliseconds already past in this minute. At second 42.500 the result is
        /// 17,501 ms; at second 0.000 it is 60,001 ms. The smallest result is 2 ms, so it is always
        /// a positive timer interval.
        /// </summary>
        private double GetMillisecToNextMinutes()
        {
            TimeSpan timeToNextHour = new TimeSpan(0, 0, 0, System.DateTime.Now.Second, System.DateTime.Now.Millisecond);
            TimeSpan durationSec = new TimeSpan(0, 0, 0, 60, 1) - timeToNextHour;
            return durationSec.TotalMilliseconds;

        }

        protected override void OnStart(string[] args)
        {

            // Hands the service assembly to ClientData before any connection attempt.
            ClientData.AccessModule = System.Reflection.Assembly.GetExecutingAssembly();

            // Makes up to five connection attempts: the first one, then four more two seconds
            // apart, because the loop breaks only once the counter passes 3. Startup continues
            // whether or not a connection was made; ResetAPBTime checks the connection again on
            // every run.
            bool connSetupResult = ClientData.EnsureConnectionSetup(false, false);
            int attemptCnt = 0;
            while (!connSetupResult)
            {
                if (attemptCnt > 3)
                    break;

                attemptCnt++;
                Thread.Sleep(2000);
                connSetupResult = ClientData.EnsureConnectionSetup(false, false);
            }

            // Must exist before PeriodicRun, because CheckAutoBadgeOperaton reads its token.
            _cancellationToken = new CancellationTokenSource();

            // Loads interval and batch settings before the first run so the badge job uses them.
            ReadConfig();

            //Do an initial check for zone hours when starting the service.
            PeriodicRun(true);

            // The first interval lines the timer up just past the next minute; the Elapsed handler
            // keeps it aligned after that.
            m_MinuteTimer = new System.Timers.Timer();
            m_MinuteTimer.Interval = GetMillisecToNextMinutes();
            m_MinuteTimer.Elapsed += m_MinuteTimer_TimeReached;
            m_MinuteTimer.Enabled = true;
            m_MinuteTimer.Start();

        }

        /// <summary>
        /// Static timer shared by OnStart, OnStop and the Elapsed handler; it stays null until
        /// OnStart reaches the timer setup.
        /// </summary>
        private static System.Timers.Timer m_MinuteTimer = null;

        /// <summary>
        /// Copies the three scheduler settings from the loaded settings file and records them in
        /// the event log. Any failure is only logged, so fields not yet assigned keep their earlier
        /// values, which are the defaults on first start.
        /// </summary>
        private void ReadConfig()
        {
            try
            {
                var allSetting = new CardAccessSettings();
                allSetting.LoadEsfFile();

                _executeInterval = allSetting.SchedulerExecuteInterval;

                _disableOrDeleteBadgeCount = allSetting.DisableOrDeleteBadgeCount;
                _disableOrDeleteBadgeDelaySec = allSetting.DisableOrDeleteBadgeDelaySec;

                System.Diagnostics.EventLog.WriteEntry("Schedule Service", $"Execute Interval = {_executeInterval} minutes\nDisableOrDeleteBadgeCount= {_disableOrDeleteBadgeCount}\nDisableOrDeleteBadgeDelaySec={_disableOrDeleteBadgeDelaySec}", System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                _log?.ErrorFormat("ReadConfig() Error: {0}", ex);
            }
        }
        /// <summary>
        /// Cancels the badge job first, which ends its current delay or stops it before the next
        /// batch. It then stops and releases the minute timer so no further runs start.
        /// </summary>
        protected override void OnStop()
        {
            System.Diagnostics.EventLog.WriteEntry("Schedule Service", "Service OnStop.", System.Diagnostics.EventLogEntryType.Information);
            if (_cancellationToken != null)
            {
                _log?.Debug($"OnStop(): Operation cancellation requested");
                System.Diagnostics.EventLog.WriteEntry("Schedule Service - OnStop()", "Operation cancellation requested", System.Diagnostics.EventLogEntryType.Information);
                _cancellationToken.Cancel();
            }
            m_MinuteTimer.Stop();
            m_MinuteTimer.Close();

        }

        /// <summary>
        /// One pass of scheduled work. Expirations and schedule changes run on the forced start-up
        /// pass or when IsZoneHourReached is true; the APB check and both background checks run on
        /// every pass. All steps share one try, so an exception from the expiration or
        /// schedule-change calls skips the remaining three steps for that minute.
        /// </summary>
        private void PeriodicRun(bool isInit = false)
        {
            try
            {
                if (isInit || IsZoneHourReached())
                {
                    ClientData.DoBadgeExpirations();
                    ClientData.ScheduleChangeIsActive(DateTime.Now);//in the IsChangeTime SP, DateTime.Now is expected
                }

                ResetAPBTime();
                CheckPrivacyData();
                CheckAutoBadgeOperaton();

            }
            catch (Exception ex)
            {
                _log?.ErrorFormat("PeriodicRun() Error: {0}", ex);
                System.Diagnostics.EventLog.WriteEntry("Schedule Service", ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }

        }

        /// <summary>
        /// Fires an APB reset when the configured reset time matches the current minute, judged by
        /// host time or by each panel's local time. Any exception, including one from a row whose
        /// APBResetTime is null, is logged and ends the check for all remaining rows.
        /// </summary>
        private void ResetAPBTime()
        {
            try
            {
                // Returns quietly when no connection can be made; the check is tried again on the
                // next minute.
                if (!ClientData.EnsureConnectionSetup(false, false))
                {
                    return;
                }

                var resetTimeData = ClientData.SqlQuery("select APBResetTime, APBResetArea, UseHostTz from SystemSettings");
                if (resetTimeData.GotData())
                {
                    foreach (DataRow row in resetTimeData.Tables[0].Rows)
                    {
                        DateTime resetTime = (DateTime)row["APBResetTime"];
                        TimeSpan resetTimeSpan = new TimeSpan(resetTime.Hour, resetTime.Minute, 0);
                        // new DateTime() is midnight, so this test skips only a reset time of
                        // exactly 00:00; any other time passes.
                        if (resetTimeSpan.CompareTo(new TimeSpan(new DateTime().Hour, new DateTime().Minute, 0)) > 0)
                        {
                            // With UseHostTz set, the host's local clock decides; otherwise each
                            // panel's local time is compared.
                            if (MiscUtils.CheckBooleanNull("UseHostTz", row))
                            {
                                // Compares hour and minute only; seconds are ignored.
                                if (resetTimeSpan ==  new TimeSpan(System.DateTime.Now.Hour, System.DateTime.Now.Minute, 0))
                                {
                                    ClientData.InvokeZenmezoCallBack(true, KnownConstants.ResetApb, (int)AlarmAreaOperationMode.Reset,row["APBResetArea"].NullableIntToInt(), 0, 0, 0);
                                    ClientData.DoResetApb(row["APBResetArea"].NullableIntToInt(), Guid.Empty);
                                }
                            }
                            else //Each panel's time zone will be used.
                            {
                                // Only enabled panels whose local hour and minute equal the reset
                                // time are selected, and each of them gets its own callback.
                                var getLocalPanelTimeResult = ClientData.GetResultSet("GetAllPanelLocalTime");
                                if (getLocalPanelTimeResult.GotData())
                                {
                                    var rows = getLocalPanelTimeResult.Tables[0].Rows.Cast<DataRow>();
                                    var currentTimeRows = rows.Where(drLocalDate => ((DateTime)drLocalDate["PanelLocalTime"]).Hour == resetTime.Hour && ((DateTime)drLocalDate["PanelLocalTime"]).Minute == resetTime.Minute && Convert.ToBoolean(drLocalDate["Enabled"]) == true).ToArray();

                                    foreach (var panel in currentTimeRows)
                                    {
                                        ClientData.InvokeZenmezoCallBack(MiscUtils.CheckIntNull("PnlNo", panel), KnownConstants.ResetApb, (int)AlarmAreaOperationMode.Reset, row["APBResetArea"].NullableIntToInt(), 0, 0, 0, false);
                                    }

                                    // All matching panels share one DoResetApb call: their numbers
                                    // are joined with commas, so panels 3 and 7 give "3,7", and
                                    // the label takes the StandardName of the first match.
                                    if (currentTimeRows != null && currentTimeRows.Length > 0)
                                    {
                                        var panelNumbers = currentTimeRows.Select(r => r.Field<int>("PnlNo").ToString()).ToList();
                                        var panelNums = string.Join(",", panelNumbers);
                                        ClientData.DoResetApb(row["APBResetArea"].NullableIntToInt(),Guid.Empty, " - (" + currentTimeRows[0]["StandardName"].ToString() + ")", panelNums);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                _log?.ErrorFormat("ResetAPBTime() Error: {0}", ex);
                System.Diagnostics.EventLog.WriteEntry("Schedule Service - Reset APB Time", ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        
        }

        /// <summary>
        /// Stops the timer while the run executes so runs cannot overlap. It then sets a fresh
        /// interval from the clock, so each run starts just after a minute boundary and the time a
        /// run takes does not build up drift.
        /// </summary>
        private void m_MinuteTimer_TimeReached(object sender, EventArgs e)
        {
            m_MinuteTimer.Stop();
            PeriodicRun(false);

            m_MinuteTimer.Interval = GetMillisecToNextMinutes();
            m_MinuteTimer.Start();
        }

        #region Methods

        /// <summary>
        /// Loads zones lazily: the getter queries GetConfigZones whenever the cached set has no
        /// data, so an empty result is queried again on every read.
        /// </summary>
        public DataSet DsConfigZones
        {
            get
            {
                if (!_dsConfigZones.GotData())
                    GetZonesFromConfig();

                return _dsConfigZones;
            }

            set
            {
                _dsConfigZones = value;
            }
        }

        /// <summary>
        /// Stores the result through the property setter; on failure it logs and leaves the cache
        /// as it was.
        /// </summary>
        private void GetZonesFromConfig()
        {
            try
            {
                QueryParamList paramList = new QueryParamList();
                DsConfigZones = ClientData.GetResultSet("GetConfigZones", paramList);
            }
            catch (Exception ex)
            {
                _log?.ErrorFormat("GetZonesFromConfig() Error: {0}", ex);
            }
        }
        #endregion

        #region Zone Hour Parts



        /// <summary>
        /// Returns true when at least one zone's local time is at minute 0. Local time is UTC minus
        /// UTCBias minutes, and also minus dBias when that time lies strictly between dStart and
        /// sStart. Example: UTCBias 300, dBias -60, inside the window, UTC 14:00 gives 09:00 and
        /// then 10:00, minute 0, so true. A zone with UTCBias -330 reaches minute 0 when the UTC
        /// minute is 30. The result starts as true, so with no zone table, or on any exception, the
        /// hourly work runs every minute.
        /// </summary>
        private bool IsZoneHourReached()
        {
            bool result = true;

            try
            {
                if (DsConfigZones != null && DsConfigZones.Tables.Count > 0)
                {
                    result = DsConfigZones.Tables[0].AsEnumerable().Select
                        (r => r["dStart"] != DBNull.Value
                        && r["sStart"] != DBNull.Value
                        && DateTime.UtcNow.AddMinutes(Convert.ToInt32(r["UTCBias"]) * -1) > Convert.ToDateTime(r["dStart"])
                        && DateTime.UtcNow.AddMinutes(Convert.ToInt32(r["UTCBias"]) * -1) < Convert.ToDateTime(r["sStart"]) 
                        
                        ? DateTime.UtcNow.AddMinutes(Convert.ToInt32(r["UTCBias"]) * -1).AddMinutes(Convert.ToInt32(r["dBias"]) * -1)   // UTC + daylight
                        : DateTime.UtcNow.AddMinutes(Convert.ToInt32(r["UTCBias"]) * -1))
                        .ToList().Where(zoneDate => zoneDate.Minute == 0)
                    .Count() > 0;
                }

            }
            catch (Exception ex)
            {
                _log?.ErrorFormat("IsZoneHourReached() Error: {0}", ex);
                System.Diagnostics.EventLog.WriteEntry("Schedule Service - IsZoneHourReached", ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Starts a background privacy check unless one is still running. The task acts only when
        /// the host minute is a multiple of 5, and it notifies clients only when CheckPrivacyData
        /// reports a change through bChange. The continuation clears the flag on
        /// syncContextScheduler whatever the task's outcome.
        /// </summary>
        private void CheckPrivacyData()
        {
            if (_isInProgress)
                return;

            Task.Factory.StartNew(obj =>
            {
                _isInProgress = true;
                try
                {
                    if (DateTime.Now.Minute % 5 == 0)
                    {
                        bool bChange = false;
                        ClientData.CheckPrivacyData(Guid.Empty, ref bChange);

                        if (bChange)
                        {
                            NotifyPrivacyDeletion();
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log?.ErrorFormat("CheckPrivacyData() Error: {0}", ex);
                }
                return true;

            }, 0).ContinueWith(t =>
            {
                _isInProgress = false;
            }, syncContextScheduler);
        }

        /// <summary>
        /// Broadcasts a privacy-update coded message to all receivers through the shared
        /// subscriber, which is switched on for the send and switched off afterwards. If switching
        /// it on leaves it inactive, nothing is sent; errors are only logged.
        /// </summary>
        private void NotifyPrivacyDeletion()
        {
            try
            {
                if (subscriber == null)
                {
                    subscriber = new SubscriberObject("CardAccess_Scheduler");
                }
                if (subscriber != null && !subscriber.Active)
                {
                    subscriber.Active = true;
                }
                if (subscriber != null && subscriber.Active)
                {
                    caCodedMessageData notice = new caCodedMessageData ();
                    notice.CodedMessageId = KnownConstants.CodedMessagePrivacyUpdate;
                    notice.CodedMessageStr = "*";

                    subscriber.SendToServer(MessageIds.BroadcastAll, "", notice);
                    subscriber.Active = false;
                }
            }
            catch(Exception ex)
            {
                _log?.ErrorFormat("NotifyPrivacyDeletion() Error: {0}", ex);
            }
        }

        /// <summary>
        /// At minute 35 of each host hour, unless an earlier run is still going, starts a
        /// cancellable task that disables or deletes the badges returned by GetValidAccessBadges,
        /// in batches. Settings are read once as a snapshot, and each batch rereads them and stops
        /// if the switch is off or the operation type or day count has changed. An operation type
        /// above 0 deletes; any other value disables. One summary audit is written when the loop
        /// ends; a cancellation during a delay throws and skips it.
        /// </summary>
        private void CheckAutoBadgeOperaton()
        {
            if (_isDisableOrDeleteInProgress)
                return;

            if (DateTime.Now.Minute == 35)
            {
                System.Diagnostics.EventLog.WriteEntry("Schedule Service", $"CheckAutoBadgeOperaton() > DateTime.Now.Minute == 35 is true", System.Diagnostics.EventLogEntryType.Information);
                _log?.DebugFormat($"CheckAutoBadgeOperaton() > DateTime.Now.Minute == 35 is true");
                // Passing the token means a task cancelled before it starts never runs, while the
                // continuation still clears the flag.
                Task.Factory.StartNew(obj =>
                {

                    System.Diagnostics.EventLog.WriteEntry("Schedule Service", $"CheckAutoBadgeOperaton() > autoBadgeOperationTask started..", System.Diagnostics.EventLogEntryType.Information);
                    _log?.DebugFormat($"CheckAutoBadgeOperaton() > autoBadgeOperationTask started..");
                    _isDisableOrDeleteInProgress = true;

                    try
                    {
                        var totalBadgeProcessed = 0;
                        var sysResult = ClientData.GetResultSet("systemsettings");
                        if (sysResult.GotData())
                        {
                            string messageString = LanguageLoader.GetText("String_UnusedBadgeAutoDisableDeleteMode");
                            string badgeString = LanguageLoader.GetText("String_Badge");
                            string facilityString = LanguageLoader.GetText("String_Facility");

                            // Rows[0] of systemsettings holds the switch, the operation type and
                            // the day count passed to the badge query.
                            bool autoBadgeDelete = MiscUtils.CheckBooleanNull("EnableAutoBadgeDelete", sysResult.Tables[0].Rows[0]);
                            int autoBadgeOperationType = MiscUtils.CheckIntNull("AutoBadgeOperationType", sysResult.Tables[0].Rows[0]);
                            int autoBadgeDeletionTime = MiscUtils.CheckIntNull("AutoBadgeDeletionTime", sysResult.Tables[0].Rows[0]);
                            if (autoBadgeDelete)
                            {
                                // Batches repeat until settings change, the badge query returns no
                                // rows, a batch disables or deletes no badge, or OnStop cancels.
                                // With the defaults of 10 badges and 180 s, each batch takes about
                                // 190 s, so 100 badges take about 32 minutes.
                                while (!_cancellationToken.Token.IsCancellationRequested)
                                {
                                    var dataRead = ClientData.GetResultSet("systemsettings");
                                    if (!dataRead.GotData())
                                        break;

                                    bool CurrentAutoBadgeDelete = MiscUtils.CheckBooleanNull("EnableAutoBadgeDelete", dataRead.Tables[0].Rows[0]);
                                    int CurrentAutoBadgeOperationType = MiscUtils.CheckIntNull("AutoBadgeOperationType", dataRead.Tables[0].Rows[0]);
                                    int CurrentAutoBadgeDeletionTime = MiscUtils.CheckIntNull("AutoBadgeDeletionTime", dataRead.Tables[0].Rows[0]);

                                    if (!CurrentAutoBadgeDelete || autoBadgeOperationType != CurrentAutoBadgeOperationType || autoBadgeDeletionTime != CurrentAutoBadgeDeletionTime)
                                        break;

                                    var queryParam = new QueryParamList();
                                    queryParam.AddParam("Action", DbType.Int32, autoBadgeOperationType);
                                    queryParam.AddParam("NoOfDay", DbType.Int32, autoBadgeDeletionTime);
                                    // BadgeCount caps the batch size; Action and NoOfDay come from
                                    // the snapshot.
                                    queryParam.AddParam("BadgeCount", DbType.Int32, _disableOrDeleteBadgeCount);
                                    var getBadges = ClientData.GetResultSet("GetValidAccessBadges", queryParam);


                                    if (!getBadges.GotData())
                                        break;

                                    // Counts the rows returned, so totalBadgeProcessed also
                                    // includes badges that failed or were skipped.
                                    var noOfBadges = getBadges.Tables[0].Rows.Count;

                                    var BadgesList = string.Join(",", getBadges.Tables[0].AsEnumerable().Select(a => $"{a.Field<Int64>("Badge")}({a.Field<int>("Facility")})").ToArray());
                                    _log?.DebugFormat("Scheduler: CheckAutoBadgeOperaton() > Number of badges found {0}, Badges:[{1}]",
                                            noOfBadges, BadgesList);

                                    // Set when any badge in this batch succeeds; a batch with no
                                    // success ends the job, so it does not keep fetching batches
                                    // in which nothing gets processed.
                                    var batchDone = false;
                                    foreach (DataRow drBadge in getBadges.Tables[0].Rows)
                                    {

                                        //disable or delete per badge


                                        //get person data for badge, still needed to determine if a badge should be deleted
                                        var badgePersonID = new Guid(MiscUtils.CheckNull("PersonID", drBadge));
                                        var badgeBadge = MiscUtils.CheckInt64Null("Badge", drBadge);
                                        var badgeFacility = MiscUtils.CheckIntNull("Facility", drBadge);
                                        string resultStr = null;

                                        // The list is cleared and refilled for each badge;
                                        // PersonID and caObjectID both get the person id for the
                                        // Personnel lookup.
                                        queryParam.Clear();
                                        queryParam.AddParam("badge", DbType.Int64, badgeBadge);
                                        queryParam.AddParam("facility", DbType.Int32, badgeFacility);
                                        queryParam.AddParam("PersonID", DbType.Guid, badgePersonID);
                                        queryParam.AddParam("caObjectID", DbType.Guid, badgePersonID);
                                        queryParam.AddParam("AgNo", DbType.Int32, -1);

                                        var person = ClientData.GetData("Personnel", queryParam, ref resultStr, true);

                                        // A badge whose person cannot be loaded, or whose lookup
                                        // returns an error text, is skipped without logging and
                                        // does not set batchDone.
                                        if (person != null && string.IsNullOrEmpty(resultStr))
                                        {
                                            var deletedOrDisabled = false;
                                            var badgeCaObjectId = new Guid(MiscUtils.CheckNull("caObjectId", drBadge));
                                            //try to delete the badge
                                            if (autoBadgeOperationType > 0)
                                            {
                                                // A person with fewer than two badges is deleted as
                                                // a whole record together with its partition;
                                                // otherwise only this badge is removed.
                                                // deletedOrDisabled is set only on the whole-person
                                                // path.
                                                if (ClientData.PersonBadgeCount((Guid)person.WriteData.Data.Tables["Badge"].Rows[0]["PersonId"], ref resultStr) < 2)
                                                {
                                                    resultStr = ClientData.DeleteData("Personnel", queryParam);
                                                    if (string.IsNullOrEmpty(resultStr))
                                                    {
                                                        deletedOrDisabled = true;
                                                        ClientData.DeletePartition(queryParam, false);
                                                    }
                                                }
                                                else
                                                {
                                                    // DeleteBadge takes its own parameter names, so the
                                                    // list is rebuilt.
                                                    queryParam.Clear();
                                                    queryParam.AddParam("PersonId", DbType.Guid, badgePersonID);
                                                    queryParam.AddParam("Badge", DbType.Int64, badgeBadge);
                                                    queryParam.AddParam("Facility", DbType.Int32, badgeFacility);

                                                    resultStr = ClientData.DeleteBadge(queryParam, badgeCaObjectId);
                                                }
                                            }
                                            else
                                            {
                                                //disable the badge
                                                //  - set the badge record's enabled field to 0 and save


                                                person.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = 0;
                                                // Only Rows[0] of the person's Badge table is marked
                                                // disabled before saving.
                                                resultStr = ClientData.SetData(person.WriteData);
                                            }

                                            // Each of the calls above returns an error text, which
                                            // is empty on success.
                                            if (!string.IsNullOrEmpty(resultStr))
                                            {
                                                _log?.ErrorFormat("CheckAutoBadgeOperaton() > Badge {0}({1}) Error: {2}", badgeBadge, badgeFacility, resultStr);
                                            }
                                            else
                                            {
                                                batchDone = true;
                                                var updateReason = $"{messageString} - {facilityString} {badgeFacility}, {badgeString} {badgeBadge}";
                                                ClientData.UpdateDbAuditForUnusedBadgeEnableDisable(badgePersonID, badgeFacility, badgeBadge, badgeCaObjectId, autoBadgeOperationType, updateReason);

                                                // Clears pending BadgeUpdate rows: by person when
                                                // the whole person was deleted, otherwise by badge
                                                // and facility.
                                                var queryParamOB = new QueryParamList();
                                                if (deletedOrDisabled)
                                                {
                                                    queryParamOB.AddParam("PersonID", DbType.Guid, badgePersonID);

                                                    ClientData.SqlQuery("DELETE FROM BadgeUpdate WHERE PersonID = @PersonID", queryParamOB);
                                                }
                                                else
                                                {

                                                    queryParamOB.AddParam("Badge", DbType.Int64, badgeBadge);
                                                    queryParamOB.AddParam("Facility", DbType.Int32, badgeFacility);
                                                    ClientData.SqlQuery("DELETE FROM BadgeUpdate WHERE Badge = @Badge AND Facility = @Facility",
                                                        queryParamOB);
                                                }
                                            }
                                        }
                                        // One-second pause between badges; waiting on the token
                                        // turns a stop request into an OperationCanceledException,
                                        // which the handler below catches.
                                        Task.Delay(TimeSpan.FromSeconds(1)).Wait(_cancellationToken.Token);
                                    }




                                    totalBadgeProcessed += noOfBadges;
                                    _log?.DebugFormat("CheckAutoBadgeOperaton() > END : Total Badge processed: {0}", totalBadgeProcessed);

                                    // Stops when no badge in the batch succeeded.
                                    if (!batchDone)
                                        break;


                                    // Pause between batches, set by DisableOrDeleteBadgeDelaySec
                                    // and also cut short by cancellation.
                                    Task.Delay(TimeSpan.FromSeconds(_disableOrDeleteBadgeDelaySec)).Wait(_cancellationToken.Token);
                                }
                                // Type 1 selects the deleted text; any other type selects the
                                // modified text.
                                var audit = $"{messageString} - {(autoBadgeOperationType == 1 ? LanguageLoader.GetText("String_PersonRecordsDeleted") : LanguageLoader.GetText("String_PersonRecordsModfied"))}";
                                ClientData.LogAudit("Person", audit, ClientData.Settings.LocalMachineUNCName);
                            }
                        }
                    }
                    catch (OperationCanceledException) when (_cancellationToken.IsCancellationRequested)
                    {
                        // Reached only when the stop request caused the exception; any other
                        // OperationCanceledException falls to the general handler.
                        _log?.Debug($"CheckAutoBadgeOperaton() : Operation Cancelled!");
                        System.Diagnostics.EventLog.WriteEntry("Schedule Service - AutoBadgeDelete/Update", "Operation Cancelled!", System.Diagnostics.EventLogEntryType.Information);
                    }
                    catch (Exception ex)
                    {
                        _log?.ErrorFormat("CheckAutoBadgeOperaton() Error: {0}", ex);
                        System.Diagnostics.EventLog.WriteEntry("Schedule Service - AutoBadgeDelete/Update", ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                    return true;

                }, _cancellationToken.Token, TaskCreationOptions.None).ContinueWith(t =>
                {
                    // Clears the guard on syncContextScheduler after any outcome, including
                    // cancellation.
                    _isDisableOrDeleteInProgress = false;
                    System.Diagnostics.EventLog.WriteEntry("Schedule Service - AutoBadgeDelete/Update", "CheckAutoBadgeOperaton() > autoBadgeOperationTask End.", System.Diagnostics.EventLogEntryType.Information);
                    _log?.DebugFormat($"CheckAutoBadgeOperaton() > autoBadgeOperationTask End.");
                }, syncContextScheduler);
            }
        }

        #region Designer & Misc.
        /// <summary>
        /// Releases the designer container before the base service cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the service name that this ServiceBase instance reports.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "CardAccess Schedule Change Service";
        }
        #endregion

    }
}
