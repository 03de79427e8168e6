/*
 * Schedules the archive service's recurring work with System.Timers timers. The work is a
 * configuration archive just after midnight, an events archive on the first tick and then at the
 * top of each hour, and an optional database backup every few days at a set hour. Start reloads
 * settings, runs the database-list update and the audit-move SQL, and then starts the timers; Stop
 * sets a stop flag and tears the timers down. Each handler stops its own timer while its work runs
 * and restarts it afterwards. The archive paths wait 60 seconds first, which carries the clock
 * past the minute that triggered them so the same minute cannot start a second run.
 */
using System;
using VelriRex.BL.ClientDataHandler;
using VelriRex.InfoLogger;
using CardAccess.Settings;
using System.Diagnostics;
using System.Timers;
using System.Threading.Tasks;

namespace VelriRex.ArchiveDataAccess
{
    public class ArchiveProcess
    {
        #region Members Variables

        /// <summary>
        /// Ticks every second and is stopped while a configuration archive runs.
        /// </summary>
        private Timer midnightTimer = null;
        /// <summary>
        /// Ticks every 10 seconds and is stopped while an events archive runs.
        /// </summary>
        private Timer eventTimer = null;

        private DataAccessClass _dataAccessClass;
        /// <summary>
        /// Set by StopComponents so that handlers finishing late do not restart the event or backup
        /// timers.
        /// </summary>
        private bool _stop = false;

        private ArchiveHelper _archiveHelper;
        /// <summary>
        /// -1 until the first event-timer tick, which runs the extra temporary-events pass and then
        /// sets it to 0.
        /// </summary>
        private int _flg = -1;
        CardAccessSettings _caSettings = new CardAccessSettings();

        private Timer _tmrBackup = null;
        /// <summary>
        /// One-second default backup check interval, raised to 30 minutes at start when the last
        /// backup is more than a day old.
        /// </summary>
        private int _tmrBackupInterval = 1000;
        /// <summary>
        /// Time of the last successful backup, parsed from the settings file. A failed parse leaves
        /// it at MinValue, which makes the backup due at once.
        /// </summary>
        private DateTime _dtLastDbBk = DateTime.MinValue;

        #endregion //Members Variables

        #region CTor
        public ArchiveProcess()
        {

        }
        #endregion
        #region Methods

        #region Start Components
        /// <summary>
        /// Resets the stop and first-run flags, reloads settings, and creates the helper, which
        /// refreshes the static connection details. The backup timer is created only when a day
        /// interval is configured.
        /// </summary>
        private void StartComponents()
        {
            _stop = false;
            _flg = -1;
            _caSettings.LoadEsfFile();

            _archiveHelper = new ArchiveHelper();
            if (_caSettings.DbBkDaysInterval > 0)
            {
                if (DateTime.TryParse(_caSettings.DbBkDateTime, out _dtLastDbBk))
                {
                    // Convert.ToInt32 rounds to the nearest day. For example, a last backup 3 days
                    // ago gives 3 > 1 and a 30-minute interval, while 1.4 days rounds to 1 and
                    // keeps the one-second interval.
                    if (Convert.ToInt32((DateTime.Now - _dtLastDbBk).TotalDays) > 1)
                        _tmrBackupInterval = (int)TimeSpan.FromMinutes(30).TotalMilliseconds;
                }

                _tmrBackup = new Timer();
                _tmrBackup.Interval = _tmrBackupInterval;
                _tmrBackup.Elapsed += new ElapsedEventHandler(tmrBackup_Elapsed);
                _tmrBackup.Start();
            }


            //Timer to check midnight for config archive.

            this.midnightTimer = new System.Timers.Timer(1000);

            // Only the handlers are wired here. The timers start after the startup SQL below has
            // run.
            this.midnightTimer.Elapsed += new ElapsedEventHandler(midnightTimer_Elapsed);

            //Event archive timer

            this.eventTimer = new System.Timers.Timer(10000);
            this.eventTimer.Elapsed += new ElapsedEventHandler(eventTimer_Elapsed);

            this._dataAccessClass = new DataAccessClass();

            //Update Db
            this._dataAccessClass.UpdateDababaseListDates();
            // Runs the configured audit-move SQL once at each start, before any timer fires.
            this._dataAccessClass.ExecuteCommandText(Properties.Settings.Default.MoveAuditSql);
            this.midnightTimer.Start();
            this.eventTimer.Start();
        }

        private void midnightTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Matches ticks from 00:00:01 to 00:00:59, skipping second 0. The timer is stopped
                // before dispatch and restarted by DoConfigurationArchive after its task, so one
                // run happens per night.
                if (System.DateTime.Now.Hour == 0 && System.DateTime.Now.Minute == 0 && System.DateTime.Now.Second >= 1)
                {
                    midnightTimer.Stop();
                    EventLog.WriteEntry("AutoArchive-midnightTimer", "Midnight Timer reached");

                    this.DoConfigurationArchive();
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("AutoArchive-midnightTimer_Elapsed", ex.Message);
            }
        }
        
        private void eventTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The first tick, about 10 seconds after start, archives at once with flag -1.
                // Later ticks archive only during minute 0 of each hour. DoEventsArchive blocks
                // this thread until it finishes and restarts the timer itself.
                if (_flg == -1)
                {
                    _flg = 0;
                    eventTimer.Stop();
                    DoEventsArchive(-1);
                }
                else if (System.DateTime.Now.Minute == 0)
                {
                    eventTimer.Stop();
                    DoEventsArchive(0);
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("AutoArchive-eventTimer_Elapsed", ex.Message);
            }
        }

        /// <summary>
        /// Backup at selected time daily
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrBackup_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is read once into a local, so a concurrent StopComponents that nulls the
            // field cannot cause a null dereference mid-handler.
            Timer tmr = _tmrBackup;
            if (tmr == null)
                return;
            tmr.Stop();
            // Whole days since the last backup, rounded. For example, an interval of 7 becomes due
            // once 6.5 or more days have passed.
            int iIntervalDays = Convert.ToInt32((DateTime.Now - _dtLastDbBk).TotalDays);
            if (_caSettings.DbBkDaysInterval > 0 && iIntervalDays >= _caSettings.DbBkDaysInterval)
            {
                // The current hour is formatted as "HH:00", so a DbBkHour of "02:00" matches every
                // check made between 02:00 and 02:59.
                if (System.DateTime.Now.ToString("HH:00") == _caSettings.DbBkHour)
                {
                    // If the backup directory is missing, the backup is skipped without logging
                    // and checked again on the next tick.
                    if (System.IO.Directory.Exists(_caSettings.DbBkDirectory))
                    {
                        DoDBBackup(_caSettings);
                        // The in-memory last-backup time follows the saved settings value, which
                        // DoDBBackup updates only when the backup succeeded.
                        DateTime.TryParse(_caSettings.DbBkDateTime, out _dtLastDbBk);
                    }
                }
            }
            // The timer restarts only if the service is not stopping and the field still holds
            // this same timer instance.
            if (!_stop && tmr == _tmrBackup)
                tmr.Start();
        }

        /// <summary>
        /// Backs up the live configuration database into the backup directory and saves the backup
        /// time to the settings file. Errors are logged and not thrown.
        /// </summary>
        private void DoDBBackup(CardAccessSettings caSettings)
        {
            try
            {
                string userName = caSettings.DatabaseUserName;
                string password = caSettings.DatabasePassword;
                string sError = "";
                string _TargetServerName = caSettings.LiveConfigurationServer;

                string sDb = caSettings.LiveConfigurationDatabase;
                string filename = "";
                // With DbBkToNew, each backup gets a file named after its minute, for example
                // <dir>\<db>_<yyyyMMddHHmm>.bak. Otherwise every backup goes to <dir>\<db>_.bak,
                // which Initialize overwrites.
                if (caSettings.DbBkToNew)
                    filename = DateTime.Now.ToString("yyyyMMddHHmm") + ".bak";
                else
                {
                    filename = ".bak";
                }

                string sFilePath = caSettings.DbBkDirectory + "\\" + sDb + "_" + filename;
                _archiveHelper.BackupSmoDatabase(_TargetServerName, sDb, sFilePath, userName, password, ref sError);
                // A non-empty sError means the backup threw, so the saved backup time is left
                // unchanged.
                if (!string.IsNullOrEmpty(sError))
                {
                    ArchiveSettings.WriteToEventLog("DoDBBackup", sError, 0);
                    return;
                }


                // The backup time is saved to the settings file only when the backup succeeded.
                caSettings.DbBkDateTime = DateTime.Now.ToString();
                caSettings.SaveEsfFile();
            }
            catch (Exception ex)
            {
                ArchiveSettings.WriteToEventLog("DoDBBackup", ex.Message, 0);
            }
        }

        /// <summary>
        /// Runs the configuration archive on a thread-pool task so the timer callback returns at
        /// once. It restarts the midnight timer only after a 60-second sleep, which moves the clock
        /// past minute 0.
        /// </summary>
        private void DoConfigurationArchive()
        {
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    DataAccessClass dac = new DataAccessClass();

                    // The archive runs only when both the configuration archive server and
                    // database are set; otherwise the task just sleeps and restarts the timer.
                    if (!string.IsNullOrEmpty(ArchiveSettings.ConfigArchiveServer) &&
                        !string.IsNullOrEmpty(ArchiveSettings.ConfigArchiveDatabase))
                    {
                        dac.DoAutoArchive(1);
                    }
                }
                catch (Exception ex)
                {
                    ArchiveSettings.WriteToEventLog("ConfigurationAutoArchive", "DoConfigurationArchive: " + ex.Message, 0);
                }
                finally
                {
                    System.Threading.Thread.Sleep(60000);
                    this.midnightTimer.Start();
                }
            });
        }

        /// <summary>
        /// Runs the events archive on a task but waits for it, so the whole call, including the
        /// final 60-second sleep, blocks the event-timer thread. A flag of -1 archives temporary
        /// events before the regular events archive.
        /// </summary>
        private void DoEventsArchive(int flg = 0)
        {
            String eventTimerEnabled = "";
            try
            {
                Task task = Task.Factory.StartNew(() =>
                                {
                                    string loginfo = "\r\nArchiveSettings.EventsArchiveServer: " +
                                                     ArchiveSettings.EventsArchiveServer + 
                                                     Environment.NewLine + "\r\n" +
                                                     "ArchiveSettings.EventsArchiveDatabase: " +
                                                     ArchiveSettings.EventsArchiveDatabase +
                                                     Environment.NewLine + "\r\n" +
                                                     "ArchiveSettings.ConfigSourceUserName: " +
                                                     ArchiveSettings.ConfigSourceUserName +
                                                      Environment.NewLine + "\r\n";                                                     
                                    InfoLogger.Logger.LogToEventLog("DoEventsArchive -" + loginfo , EventLogEntryType.Information);
                                    DataAccessClass dac = new DataAccessClass();
                                    
                                    // Both the events archive server and database must be set, and
                                    // a test connection with the configuration source credentials
                                    // must succeed, before any archiving is done.
                                    if (!string.IsNullOrEmpty(ArchiveSettings.EventsArchiveServer) &&
                                        !string.IsNullOrEmpty(ArchiveSettings.EventsArchiveDatabase))
                                    {
                                        if (dac.TryConnection(ArchiveSettings.EventsArchiveServer,
                                                        ArchiveSettings.EventsArchiveDatabase,
                                                        ArchiveSettings.ConfigSourceUserName,
                                                        ArchiveSettings.ConfigSourcePassword))
                                        {
                                            
                                            if (flg > -1)
                                                dac.DoAutoArchive(0);
                                            else
                                            {
                                                dac.DoArchiveTmpEvents();
                                                dac.DoAutoArchive(0);
                                            }
                                        }
                                        else
                                        {
                                            ArchiveSettings.WriteToEventLog("EventsAutoArchive", "DoEventsArchive: Try connect fail. Server: " + ArchiveSettings.EventsArchiveServer + ", Database: " + ArchiveSettings.EventsArchiveDatabase + ", User Name: " + ArchiveSettings.ConfigSourceUserName, 0);
                                        }
                                    }

                                });

                try
                {
                    // Waits until the task has finished, then updates the database list dates.
                    task.Wait();
                    this._dataAccessClass.UpdateDababaseListDates();
                }
                catch (AggregateException ae)
                {
                    // Exceptions thrown inside the task arrive wrapped in an AggregateException.
                    // Flattening unwraps nested aggregates so that each inner exception's message
                    // and stack trace are logged.
                    ae = ae.Flatten();

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    foreach (Exception ex in ae.InnerExceptions)
                    {
                        sb.Append("AggregateException - ex.Message: " + ex.Message + "; ex.StackTrace " + ex.StackTrace).AppendLine();
                    }
                    ArchiveSettings.WriteToEventLog("DoEventsArchive", sb.ToString(), 0);
                }
                catch (Exception ex)
                {
                    string msg = "DoEventsArchive - " + ex.Message + "; " + ex.StackTrace;
                    ArchiveSettings.WriteToEventLog("DoEventsArchive", msg, 0);
                }
                // Records whether the event timer is still enabled, or null after a stop, together
                // with the first-run flag for diagnosis.
                eventTimerEnabled = eventTimer != null ? eventTimer.Enabled.ToString() : "null";
                string logInfo = string.Format("\r\neventTimer.Enabled.ToString(): {0}\r\n_flg: {1}\r\n", eventTimerEnabled, _flg);
                InfoLogger.Logger.LogToEventLog("DoEventsArchive - " + logInfo, EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                string msg = "DoEventsArchive - " + ex.Message + "; " + ex.StackTrace;
                ArchiveSettings.WriteToEventLog("DoEventsArchive", msg, 0);
            }

            finally
            {
                // The 60-second wait moves past minute 0 before the restart, so the same hour does
                // not trigger a second run. Nothing restarts once the service is stopping or the
                // timer has been nulled.
                System.Threading.Thread.Sleep(60000);
                if (eventTimer != null && !_stop)
                    eventTimer.Start();
            }

        }

        #endregion

        #region StopComponents

        /// <summary>
        /// A callback already in progress may still find the event timer set to null.
        /// </summary>
        private void StopComponents()
        {
            // The flag is set before the timers are torn down so that handlers finishing
            // afterwards see it and do not restart their timers.
            _stop = true;

            midnightTimer.Stop();
            midnightTimer = null;

            // The backup timer exists only when a backup day interval was configured, so it is
            // checked for null; the midnight and event timers are always created at start.
            if (_tmrBackup != null)
            {
                _tmrBackup.Stop();
                _tmrBackup.Dispose();
                _tmrBackup = null;
            }

            eventTimer.Stop();
            eventTimer = null;            
        }

        #endregion

        #endregion //Methods

        #region Process Management

        /// <summary>
        /// Starts the Windows service.
        /// </summary>
        public  void Start()
        {
            // Called by the hosting service on start. Every timer and the startup SQL are set up
            // from here.
            this.StartComponents();
        }

        public void Stop()
        {
            // Called by the hosting service on stop. It stops the timers and releases them.
            this.StopComponents();
        }
        #endregion
    }
}
