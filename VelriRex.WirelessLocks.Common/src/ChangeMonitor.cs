/*
 * Watches one cluster's wireless lock tables and turns database rows and broadcast messages into
 * events and queued wireless commands. Start launches a background worker that raises
 * ChangeDetected for pending change rows and, once none are left, sleeps in 250 ms steps until
 * CodedMsgReceived is set by the 15-second timer, QueueAdd or CallChangeDetected. While it waits,
 * flags set by the communication and IP-change timers make the worker thread call
 * ProcessNextCommun and OnIPChangeDetected, so those events are raised from that thread.
 * AlertService transactions and business-layer callbacks are queued as EditRec records and handled
 * on the worker thread by ProcessBroadcastMessage. Stop cancels the loop, which then disables its
 * own two timers, and Stop disables the other three.
 */
using VelriRex.Logging;
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Timers;
using Telratix.Common;

using VelriRex.BL.ClientDataHandler;		// Holder of all system data
using VelriRex.Cbl;		// ComServer Business Layer
using Constants = VelriRex.KnownObjects.Constants;
using CardAccess.Wireless.Common;
using Timer = System.Timers.Timer;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using System.Linq;
using System.Collections.Generic;

namespace VelriRex.WirelessLocks.Common
{
	public class ChangeMonitor : WirelessBase
	{
		#region Members
		/// <summary>
		/// Null means stopped: Start returns early while it is set, and Stop clears it so a later
		/// Start can build a new worker.
		/// </summary>
		private BackgroundWorker _bw = null;
		private ComServerBusinessLayer csbl;
		/// <summary>
		/// Cluster number derived from the machine name in the constructor; it is passed to every
		/// business-layer query and command insert.
		/// </summary>
		private int Cluster;
		/// <summary>
		/// Set when the worker starts.
		/// </summary>
		DateTime _lastTimeRecorded;
		/// <summary>
		/// Last daylight-saving state acted on by TimeSynchDayLightSaving; a difference from the
		/// current state marks a clock change.
		/// </summary>
		private bool _isDayLightChanged;
		private Timer dayChange;
		/// <summary>
		/// One-shot timer: each elapse only sets communCheck, and ProcessNextCommun decides whether
		/// to re-enable it.
		/// </summary>
		public Timer CommunTimer;
        /// <summary>
        /// Set by the CommunTimer callback and cleared by ProcessNextCommun; it moves that work
        /// onto the worker thread.
        /// </summary>
        private bool communCheck;
        public double CommunTimerInterval = 60000.0;
        /// <summary>
        /// One-shot 15-minute timer that sets ipChangeCheck; OnIPChangeDetected re-enables it only
        /// when a handler is attached.
        /// </summary>
        public Timer IPChangeTimer;
		private bool ipChangeCheck;
		/// <summary>
		/// Expired communication rows are purged at most once every 12 hours, checked on each
		/// CommunTimer elapse.
		/// </summary>
		DateTime _lastDeleteWirelessCommunTime = DateTime.Now;
		private Timer ObtimizeTimer;
		/// <summary>
		/// When true, the next non-empty change batch first runs OptimizeGetWireless.
		/// </summary>
		private bool DoOptimizeQuery = false;
		/// <summary>
		/// While true, ProcessNextCommun skips reading and raising communication rows, but still
		/// clears its flag and re-evaluates the timer.
		/// </summary>
		public bool PauseWLRead = false;
		/// <summary>
		/// Counts procTmrEvent calls; a supervisory command is inserted when it reaches 240.
		/// </summary>
		private int _supervisoryCheckCnt = 0;
        /// <summary>
        /// Starts true so the first SupervisoryCheck inserts a command right away instead of
        /// waiting 240 calls.
        /// </summary>
        private bool _putSupervisoryCommand = true;
        /// <summary>
        /// Starts true, so the first successful connection in EvalMBLConnection subscribes to the
        /// business-layer callback events.
        /// </summary>
        private bool _lostMBL = true;
        #endregion

        #region Event Handling
        public event EventHandler<WirelessCommunEventArgs> CommunDetected;

		/// <summary>
		/// Returns the Completed flag of the one shared args object after all handlers ran, so the
		/// last handler to set it decides; with no handler it returns false and ProcessNextCommun
		/// keeps the row.
		/// </summary>
		private bool OnCommunDetected(DataRow row)
		{
			if (this.CommunDetected != null)
			{
				WirelessCommunEventArgs e = new WirelessCommunEventArgs(row);

				this.CommunDetected(this, e);

				return e.Completed;
			}

			return false;
		}

		/// <summary>
		/// This event fires when a change is detected against the Wireless_LOCKS table.
		/// There are four possible transactions: Insert, Delete, Update, and Truncate Table.
		/// </summary>
		public event EventHandler<WirelessChangeEventArgs> ChangeDetected;

		/// <summary>
		/// Raised only from ProcessNextChange, once per change row that has an Operation value.
		/// </summary>
		private void OnChangeDetected(DataRow row)
		{
			if (this.ChangeDetected != null)
			{
				WirelessChangeEventArgs e = new WirelessChangeEventArgs(row);
				this.ChangeDetected(this, e);
			}
		}

		public event EventHandler<WirelessChangeEventArgs> IPChangeDetected;

		/// <summary>
		/// Clearing the flag and re-arming the 15-minute timer happen only when a handler exists;
		/// without one the flag stays set and the timer stays off.
		/// </summary>
		private void OnIPChangeDetected()
		{
			if (this.IPChangeDetected != null)
			{
				this.IPChangeDetected(this, new WirelessChangeEventArgs(null));
				this.ipChangeCheck = false;
				this.IPChangeTimer.Enabled = true;
			}
		}

		#endregion

		#region Semper Fi
		public ChangeMonitor()
			: base(Logger.GetLogger<ChangeMonitor>())
		{
			_bw = null;
            // Taking the cluster number here lets every later query use it without recomputing.
            Cluster = ComServerBusinessLayer.GetZenmezoNoFromUNC(Constants.MachineName);
		}

		///<summary>
		/// Start()
		/// * Sets up the background worker
		///</summary>
		public void Start()
        {
            // A second Start while running does nothing.
            if (_bw != null)
                return;

            // The business layer is created on each start, before the worker and timers that use
            // it.
            csbl = new ComServerBusinessLayer(true, true);

            _bw = new BackgroundWorker();

            // Set up the Background Worker Events
            _bw.WorkerReportsProgress = false;
            _bw.WorkerSupportsCancellation = true;

            _bw.DoWork += new DoWorkEventHandler((s, e) =>
            {
                //Pause the thread only to allow the main program to finish what it was doing.

                Thread.Sleep(1000);
			
				//================================================
                var g = new System.Timers.Timer();
                g.AutoReset = false;
                g.Interval = 15 * 1000; // 15 seconds;
				g.Elapsed += new ElapsedEventHandler(this.procTmrEvent);
				g.Enabled = true;
				
				// One-shot timer that only re-arms DoOptimizeQuery; OptimizeGetWireless disables
				// it while running and re-enables it afterwards.
				ObtimizeTimer = new System.Timers.Timer();
                ObtimizeTimer.AutoReset = false;
                ObtimizeTimer.Interval = (int)System.TimeSpan.FromSeconds(10).TotalMilliseconds; //10 seconds
                ObtimizeTimer.Elapsed += new ElapsedEventHandler(this.ObtimizeTimer_Elapsed); 
				ObtimizeTimer.Enabled = true;

				// Makes the first batch of changes run the optimization before being raised.
				DoOptimizeQuery = true;

				_lastTimeRecorded = DateTime.Now;

				//================================================

				BackgroundWorker worker = s as BackgroundWorker;
				while (!worker.CancellationPending)
				{
					try
					{
                        // Keep checking for changes until completed the event will send FALSE;
						// When there are no changes, the event will send TRUE.

                        if (!this.ProcessNextChange())
                        {
                            // start waiting 
                            while (!CodedMsgReceived && !worker.CancellationPending)
                            {
                                Thread.Sleep(250);
                                if (communCheck)
                                    this.ProcessNextCommun();
                                if (ipChangeCheck)
                                    this.OnIPChangeDetected();
                            }

                            // CodedMsgReceived is also set by the 15-second timer, so this runs
                            // periodically even with an empty queue, in which case it returns
                            // immediately.
                            if (CodedMsgReceived)
                                this.ProcessBroadcastMessage();

                            // Cleared before re-arming the timer so the next wait lasts until a
                            // new message or another 15 seconds.
                            CodedMsgReceived = false;
                            g.Enabled = true;
                        }
					}
					catch (Exception ex)
					{
						// Clearing the flag after an error avoids looping straight back into
						// ProcessBroadcastMessage on the same failure.
						CodedMsgReceived = false;
						Log.ErrorFormat("Start(): Wireless Process Change error: {0}", ex);
					}

					Thread.Sleep(250);
				}

				// The worker's two timers are shut down here, on cancellation, because Stop does
				// not hold references to them.
				if (worker.CancellationPending)
				{ 
					g.Enabled = false;
					g.Elapsed -= new ElapsedEventHandler(this.procTmrEvent);
					ObtimizeTimer.Enabled = false;
					ObtimizeTimer.Elapsed -= new ElapsedEventHandler(this.ObtimizeTimer_Elapsed);
				}
			});
			
            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, e) =>
            {
                // Runs when the worker loop exits after Stop requested cancellation.
                ComServerBusinessLayer.Terminate();
            });

			_bw.RunWorkerAsync();

			// ============ Setup Midnight Timer ==========
			this.SetMidnightTimer();

            //==============================================
            this.CommunTimer = new Timer();
            this.CommunTimer.AutoReset = false;
            this.CommunTimer.Interval = this.CommunTimerInterval;
            this.CommunTimer.Elapsed += new ElapsedEventHandler(this.bwWirelessCommunTmrEvent);
            this.CommunTimer.Enabled = true;

            // Communication status for this cluster is cleared before the first CommunTimer elapse
            // reads it.
            this.csbl.ClearWLCommunStatus(Cluster);
            // Transactions from AlertService enter the message queue through this handler.
            AlertService.OnNotifyTransaction += NotifyTransactionHandler;
            //==============================================

			// ============ Setup IP Change Check Timer ==========
            this.IPChangeTimer = new Timer();
            this.IPChangeTimer.AutoReset = false;
            this.IPChangeTimer.Interval = TimeSpan.FromMinutes(15).TotalMilliseconds;
            this.IPChangeTimer.Elapsed += new ElapsedEventHandler(this.bwIPChangeTmrEvent);
            this.IPChangeTimer.Enabled = true;

			// Runs an immediate connection check, which also subscribes to business-layer
			// callbacks if the connection is up.
			SetupZENMEZOCallbackInfo();
		}

		///<summary>
		/// Stop()
		/// * Terminates the background worker and the change detect event
		///</summary>
		public void Stop()
		{
			if (_bw == null)
				return;

			// Cancellation is only requested; the worker loop notices it within one 250 ms sleep
			// and then stops its own timers.
			_bw.CancelAsync();
			_bw = null;

			// Stop assumes Start ran, since these timers are created there.
			this.dayChange.Enabled = false;
			this.dayChange.Elapsed -= new ElapsedEventHandler(this.bwDayChangeEvent);

			this.CommunTimer.Enabled = false;
			this.CommunTimer.Elapsed -= new ElapsedEventHandler(this.bwWirelessCommunTmrEvent);

			this.IPChangeTimer.Enabled = false;
			this.IPChangeTimer.Elapsed -= new ElapsedEventHandler(this.bwIPChangeTmrEvent);
            this.csbl.ZenmezoApbBroadcastChainEvent -= new ZenmezoApbBroadcastChainEventHandler(OnNotifyApbBroadcast);
            this.csbl.ZenmezoCallBackChainEvent -= new ZenmezoCallBackChainEventHandler(OnNotifyDataChange);
		}

		/// <summary>
		/// The timer is stopped while the interval changes and restarted in finally, so it runs
		/// again even if the new interval is rejected, and even if ProcessNextCommun had left it
		/// disabled.
		/// </summary>
		public void ChangeCommunTimerInterval(double interval)
		{
			try
			{				
				this.CommunTimer.Stop();
                this.CommunTimerInterval = interval;
                this.CommunTimer.Interval = this.CommunTimerInterval;                
			}
            catch { }
            finally { this.CommunTimer.Start(); }
		}
		#endregion  

		/// <summary>
		/// Runs on a timer thread every 15 seconds or more: it wakes the worker and performs the
		/// periodic connection, license, daylight-saving and supervisory checks.
		/// </summary>
		private void procTmrEvent(object myObject, EventArgs eventArgs)
		{
            CodedMsgReceived = true;
            EvalMBLConnection();  
            SupervisoryCheck();
        }

        private void ObtimizeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DoOptimizeQuery = true;
        }

		bool _isDLSavingSynced = false;
        /// <summary>
        /// Entering daylight saving syncs at once; leaving it waits until hour 2 or later, and the
        /// saved state is updated only once a sync was inserted, so earlier calls retry.
        /// </summary>
        private void TimeSynchDayLightSaving()
        {
            bool isSyncDLSaving = false;
            DateTime dt = DateTime.Now;
            if (dt.IsDaylightSavingTime() != _isDayLightChanged)
            {
                if (dt.IsDaylightSavingTime())
                    isSyncDLSaving = true;
                else if (DateTime.Now.Hour >= 2)
                    isSyncDLSaving = true;

                if (isSyncDLSaving)
                {
                    csbl.InsertWirelessCmd(Cluster, 0, 70, 0, 0L, 0, 0L, 10, DateTime.UtcNow.Hour, 0, string.Empty, string.Empty);
					ClientData.LogAudit(LanguageLoader.GetText("Wireless Lock Server"), Constants.MachineName + " - System Time change detected and Wireless Lock clock set.");

                    this._isDayLightChanged = dt.IsDaylightSavingTime();
                }
            }
        }

        /// <summary>
        /// The old timer is stopped and a new one built each time, so the interval is recomputed
        /// from the current time instead of a fixed 24 hours.
        /// </summary>
        private void SetMidnightTimer()
        {
            try
            {
				if (dayChange != null)
					dayChange.Stop();

                TimeSpan tsMidnight = GetMidnight().Subtract(DateTime.Now);
				// Rebuilding from hours, minutes and seconds drops days and milliseconds; for
				// example at 23:59:30.400 the interval becomes 29,000 ms.
				TimeSpan ts = new TimeSpan(tsMidnight.Hours, tsMidnight.Minutes, tsMidnight.Seconds);
                double interval = ts.TotalMilliseconds;
                // A zero or negative interval falls back to a full day.
                if (interval <= 0)
                    interval = (24 * 60 * 60 * 1000);

                dayChange = new Timer(interval);
                dayChange.Elapsed += new ElapsedEventHandler(this.bwDayChangeEvent);
                dayChange.Start();
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("SetMidnightTimer(): Wireless Midnight Timer error: {0}", ex);
            }
        }

        /// <summary>
        /// Returns the next local midnight, for example 10:00 on the 4th gives 00:00 on the 5th; if
        /// building that date throws, it falls back to exactly one day from now.
        /// </summary>
        private DateTime GetMidnight()
        {
            DateTime dayAdd;
            DateTime tomorrow;
            try
            {
                dayAdd = DateTime.Now;
                tomorrow = dayAdd.AddDays(1);

                dayAdd = new DateTime(tomorrow.Year, tomorrow.Month, tomorrow.Day, 0, 0, 0);
            }
            catch (Exception)
            {
               dayAdd = DateTime.Now.AddDays(1);            
            }
            return dayAdd;
        }

        private void bwDayChangeEvent(object myObject, EventArgs myEventArgs)
        {
            try
            {
                // Inserted on every elapse; the second command below is added only when the elapse
                // happens during local hour 0.
                csbl.InsertWirelessCmd(Cluster, 0, 70, 0, 0L, 0, 0L, 10, DateTime.UtcNow.Hour,0, string.Empty, string.Empty);

                if (DateTime.Now.Hour == 0)
                {
                    csbl.InsertWirelessCmd(Cluster, 0, 69, 0, 0L, 0, 0L, 0, DateTime.UtcNow.Hour, 0, string.Empty, string.Empty);
                }
            }
            catch (Exception)
            { }

            // Waiting five seconds means the next midnight is computed after the boundary just
            // passed, so an elapse a little before midnight does not schedule a near-zero
            // interval.
            System.Threading.Thread.Sleep(5000);
            this.SetMidnightTimer();
        }

        private void bwWirelessCommunTmrEvent(object myObject, EventArgs eventArgs)
        {
            this.communCheck = true;
			
			// Purging is tied to this timer, so it only happens while CommunTimer keeps firing.
			if ((DateTime.Now - _lastDeleteWirelessCommunTime).TotalHours >= 12)
			{
				csbl.DeleteExpiredWirelessCommunCommand();
				_lastDeleteWirelessCommunTime = DateTime.Now;
			}
        }

		private void bwIPChangeTmrEvent(object myObject, EventArgs eventArgs)
		{
			this.ipChangeCheck = true;
		}

		/// <summary>
		/// First call inserts command 76 immediately; after that it is inserted every 240th call,
		/// and at 15 seconds or more per call that is at least an hour apart.
		/// </summary>
		private void SupervisoryCheck()
		{
			try
			{
				_supervisoryCheckCnt++;
				if (_supervisoryCheckCnt == 240 || _putSupervisoryCommand)
                {
                    csbl.InsertWirelessCmd(Cluster, 0, 76, 0, 0L, 0, 0L, 0, DateTime.UtcNow.Hour, 0, string.Empty, string.Empty);

					_supervisoryCheckCnt = 0;
					_putSupervisoryCommand = false;
				}
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Makes the worker leave its wait and run ProcessBroadcastMessage, just as the 15-second
		/// timer does.
		/// </summary>
		public void CallChangeDetected() {
			CodedMsgReceived = true;
		}

		/// <summary>
		/// Optimizes Wireless Table Under Cluster by getting MIN(PktNum) under ZENMEZO# 0 and ZENMEZO# cluster
		/// and delete duplicate record between.
		/// </summary>
		/// <returns> returns computed minimum PktNum</returns>
        private string OptimizeGetWireless()
        {
            string minPktNum = string.Empty;
            try
            {
				// Clearing the flag and disabling the timer first means no second optimization is
				// requested while this one runs; finally re-enables the timer even on error, and
				// its elapse sets the flag again 10 seconds later.
				DoOptimizeQuery = false;
				ObtimizeTimer.Enabled = false;
                minPktNum = csbl.OptimizeGetWireless(Cluster);
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("OptimizeGetWireless(): Error: {0}", ex);
            }
            finally { ObtimizeTimer.Enabled = true;}

            return minPktNum;
        }

        /// <summary>
        /// Returns true only when at least one row with an Operation value was raised; empty
        /// results and any exception return false, which sends the worker into its wait.
        /// </summary>
        bool ProcessNextChange()
        {
            bool completed = false;

            try
            {
                // This first read only tests for pending rows; optimization runs only when there
                // is work.
                DataSet thisSet = csbl.GetNextWireless(Cluster, true);

                if (MiscUtils.GotData(thisSet))
                {
					if (DoOptimizeQuery)
						OptimizeGetWireless();	

					// Read again so the rows raised reflect any records the optimization removed.
					thisSet = csbl.GetNextWireless(Cluster, true);
                    if (MiscUtils.GotData(thisSet))
                    {
                        foreach (DataRow row in thisSet.Tables[0].Rows)
                        {
							if (row["Operation"] != null)
							{
								this.OnChangeDetected(row);
								completed = true;
							}
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return completed;
        }

        /// <summary>
        /// Runs on the worker thread whenever communCheck is set; it raises CommunDetected for each
        /// communication row of the cluster and deletes rows whose handling completed or threw.
        /// </summary>
        private void ProcessNextCommun()
        {
            try
            {
                int lockNo = 0;       // the first pass is 0.

                // Process only if lock reads are not paused
                if (!PauseWLRead)
                {
                    // Gets All Communication Wireless Status
                    DataSet stat = csbl.GetWirelessCommunByLock(lockNo, Cluster);

                    // A null set skips the row loop but still clears the flag and re-evaluates the
                    // timer below.
                    if (stat != null)
                    {
                        foreach (DataRow row in stat.Tables[0].Rows)
                        {
							lockNo = MiscUtils.NullableIntToInt(row["LockNo"]);
                            try
                            {
                                //if wireless command completed then we will remove status from the table and report finish
                                if (OnCommunDetected(row))
                                    csbl.DeleteWirelessCommunById((int)row["PktNum"]);
                            }
                            catch (Exception)
                            {
                                // A row whose handling throws is deleted as well, so the same row
                                // is not raised again on every pass.
                                csbl.DeleteWirelessCommunById((int)row["PktNum"]);
                            }
                        }
                    }
                }

                // Cleared before re-arming so the next check waits for the next timer elapse.
                this.communCheck = false;

                // if there are still pending commands, then reset timer.
				this.CommunTimer.Enabled = (csbl.GetWirelessCommunByCom(Cluster) != null) ? true : false;
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("ProcessNextCommun(): Wireless Process error: {0}", ex);
            }
        }
		
		#region Handle Messages
		///<summary>
		/// ProcessBroadcastMessage()
		/// * Processes the queued messages received from the transaction AlertService.
		///</summary>
		private void ProcessBroadcastMessage()
        {
            while (_msgQue.Count > 0)
            {
                // Dequeue 
                EditRec er = null;
                lock (_msgQue)
                {
                    er = _msgQue.Dequeue();
                }

                switch (er.Oper)
                {
                    // Oper 2 comes from OnNotifyDataChange for cluster 0; it discards all
                    // remaining queued records and writes an audit entry.
                    case 2:
                        _msgQue.Clear();
                        ClientData.LogAudit(LanguageLoader.GetText("Wireless Lock Server"), Constants.MachineName + " - " + LanguageLoader.GetText("String_Shutdown"));
                        break;
                    case 3:
                        {
                            // Write to Wireless Commands table (await pickup by ChangeMonitor)
                            csbl.InsertWirelessCmd(this.Cluster, 0, 70, er.Val1, er.Val2, er.Val3, er.Val4, 9, DateTime.UtcNow.Hour, er.Del ? 1 : 0, string.Empty, string.Empty);

                            // Event code from Val2 and Val3: Val2 2 gives 128 when Val3 is 0 and
                            // 144 otherwise, Val2 3 gives 129 or 145, anything else stays 148.
                            int EVENT_CODE = 148;
                            if (er.Val2 == 2)
                            {
                                if (er.Val3 == 0)
                                    EVENT_CODE = 128;
                                else
                                    EVENT_CODE = 144;
                            }
                            else if (er.Val2 == 3)
                            {
                                if (er.Val3 == 0)
                                    EVENT_CODE = 129;
                                else
                                    EVENT_CODE = 145;
                            }

                            // Inform clients that this transaction was done
                            csbl.SendZenmezoApbBroadcast(
                                new ApbBroadcast(this.Cluster, er.Val4, er.Val1, EVENT_CODE, er.Val3, 9), true);

                            if (Log != null && Log.IsDebugEnabled)
                                Log.DebugFormat("ProcessBroadcastMessage() QmtApbBcast completed.");

                            break;
                        }
                    // Oper 4 comes from OnNotifyApbBroadcast and turns a broadcast event code back
                    // into the area number that case 3 started from.
                    case 4:
                        {
                            // Mask FFFF FF80 to clear OUT or IN bit if IN or OUT
                            int ApbEvtN = (er.Val2 & 0x0000007F);

                            // Reverses case 3: 148 maps to 0, 128 or 144 map to 2, 129 or 145 map
                            // to 3.
                            if (er.Val2 == 148)
                                ApbEvtN = 0;
                            else if (er.Val2 == 128 || er.Val2 == 144)
                                ApbEvtN = 2;
                            else if (er.Val2 == 129 || er.Val2 == 145)
                                ApbEvtN = 3;

                            // Write to Wireless Commands table (await pickup by ChangeMonitor)
                            csbl.InsertWirelessCmd(this.Cluster, 0, 70, er.Val1, Convert.ToInt64(ApbEvtN), er.Val3, er.Val4, 9,DateTime.UtcNow.Hour, er.Del ? 1 : 0, string.Empty, string.Empty);

                            if (Log != null && Log.IsDebugEnabled)
                                Log.DebugFormat("csbl.InsertIntoWireless(paramLst); completed.");
                            break;
                        }
                    case 5:
                    case 6:
                    case 7:
                        // Val4 is overwritten with the cluster number plus 5000, for example
                        // cluster 3 gives 5003, before the request is forwarded.
                        er.Val4 = this.Cluster + 5000;

                        csbl.SendBroadcastOtherZenmezoRequest(Cluster, 0, 29, er.Val1, er.Val2, er.Val3, er.Val4, er.Val5, false, false);
                        break;
                    // Oper 9 records come from DayLightSavingSync, with Val1 holding a com port
                    // number.
                    case 9:
                        csbl.InsertWirelessCmd(this.Cluster, 0, 32, er.Val1, 0L, 0, 0L, 0, DateTime.UtcNow.Hour, 0, string.Empty, string.Empty);
                        break;
                    case 1:
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on the 15-second timer thread and from SetupZENMEZOCallbackInfo; it tracks the
        /// connection, validates the license, triggers daylight-saving syncs and the monthly
        /// holiday command.
        /// </summary>
        private void EvalMBLConnection()
        {
            ClientData.AccessModule = System.Reflection.Assembly.GetExecutingAssembly();

            if (!ClientData.EnsureConnectionSetup(false, false))
                _lostMBL = true;          
            else if (_lostMBL)
            {				
                _lostMBL = false;
				this.csbl.ZenmezoApbBroadcastChainEvent += new ZenmezoApbBroadcastChainEventHandler(this.OnNotifyApbBroadcast);
                this.csbl.ZenmezoCallBackChainEvent += new ZenmezoCallBackChainEventHandler(OnNotifyDataChange);
            }

            // Validate License Every 10 minutes
            string status = string.Empty;
            // The license is checked only while the connection is up; an invalid license stops the
            // monitor and ends the process.
            if ((DateTime.Now - lastLicenseChecked).Minutes >= 10 && !_lostMBL) // only valild  if server is up
            {
                if (!ClientData.ValidLicense("WLSocketServer", ref status))
                {
                    Stop();
                    if(Log != null)
                        Log.ErrorFormat("EvalMBLConnection(): Shutdown due to Invalid or Expired License !");
                    Environment.Exit(Environment.ExitCode);
                }
                lastLicenseChecked = DateTime.Now;
            }

            var utcNow = DateTime.UtcNow;
            // Seconds are dropped so the zone start times compare equal for the whole minute, for
            // example 14:02:37 becomes 14:02:00.
            utcNow = new DateTime(utcNow.Year, utcNow.Month, utcNow.Day, utcNow.Hour, utcNow.Minute, 0);
            if (MiscUtils.GotData(this.csbl.DsDayLightSavingZones))
            {    
                var drZones = this.csbl.DsDayLightSavingZones.Tables[0]
                                                      .Select("( dStart = '" + utcNow + "' OR sStart = '" + utcNow + "' ) ").FirstOrDefault();

                // _lastDLSChecked moves only after a matching zone triggers a sync, which holds
                // back repeats within the same minute; a value in the future, as after a clock
                // moved back, also allows the check.
                if ((DateTime.Now - _lastDLSChecked).Minutes >= 1 || _lastDLSChecked > DateTime.Now)
                {
                    if (drZones != null) 
                    {
                        DayLightSavingSync(utcNow);
                        _lastDLSChecked = DateTime.Now;
                    }
                }
            }
            EndOfMonthHolidayDwonload();
        }

        private DateTime _lastDLSChecked = DateTime.Now;
        private DateTime _lastDLSSynced = DateTime.Now;
        /// <summary>
        /// Queues one Oper 9 record per distinct positive ComPort among the panels returned for
        /// this cluster and time, and returns true if any was queued; any exception, including a
        /// ComPort that is not an int, returns false.
        /// </summary>
        private bool DayLightSavingSync(DateTime pDtUtcNow)
        {
            bool isSynced = false;
            try
            {
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("ZENMEZONo", DbType.Int32, Cluster);
                paramList.AddParam("UTCCurrentDate", DbType.DateTime, pDtUtcNow);

                var dsPanel = ClientData.GetResultSet("getpanelsfordaylight", paramList);
                if (MiscUtils.GotData(dsPanel))
                    foreach (var comPort in dsPanel.Tables[0].AsEnumerable().Select(p => p["ComPort"]).Distinct().ToList())
                        if (((int)comPort) > 0)
                        {
                            XactEventArgs de = new XactEventArgs(new EditRec());
                            de.Rec.Oper = 9;
                            de.Rec.Val1 = (int)comPort;
                            // Goes through the same queue as AlertService transactions, so
                            // ProcessBroadcastMessage inserts the command on the worker thread.
                            NotifyTransactionHandler(null, de);
                            _lastDLSSynced = DateTime.Now;
                            isSynced = true;
                        }
            }
            catch { isSynced = false; }

            return isSynced;
        }

        /// <summary>
        /// Inserts command 17 and raises a local event only on the 1st of the month, in the first
        /// 15 seconds after local midnight.
        /// </summary>
        private void EndOfMonthHolidayDwonload()
        {
            try
            {
                if (DateTime.Now.Day == 1)
                    if (DateTime.Now.Hour == 0)
                        if (DateTime.Now.Minute < 1)
                        {
                            // This is the current time of day; the range test below compares it
                            // with midnight, which is zero, so it passes from 00:00:00 to
                            // 00:00:15.
                            TimeSpan ts = new TimeSpan(0, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                            if (ts >= DateTime.Now.Date.TimeOfDay && ts <= DateTime.Now.Date.TimeOfDay.Add(TimeSpan.FromSeconds(15)))
                            {
                                csbl.InsertWirelessCmd(Cluster, 0, 17, 0, 0L, 0, 0L, 0, DateTime.UtcNow.Hour, 0, string.Empty, string.Empty);
                                AlertService.Instance.LocalEvent(0, Constants.MachineName, 48, 0, 0);
                            }
                        }
            }
            catch (Exception ex) { Log.ErrorFormat("EndOfMonthHolidayDwonload(): " + ex.Message); }
        }

        DateTime lastLicenseChecked = DateTime.Now;
        int cluster;
        /// <summary>
        /// Sets the cluster number used by OnNotifyDataChange, then checks the connection so
        /// callback events get subscribed, and refreshes the communication cache only if that
        /// succeeded.
        /// </summary>
        private void SetupZENMEZOCallbackInfo()
        {
            cluster = ComServerBusinessLayer.GetZenmezoNoFromUNC(Constants.MachineName);
            EvalMBLConnection();
            if(!_lostMBL)
                ClientData.CheckCommunCache(ClientAppType.QMT);
        }

        private void OnNotifyDataChange(int ZENMEZONo)
        {
            EditRec er = new EditRec();
            // Changes for this cluster map to Oper 1, which does nothing; ZENMEZO 0 maps to Oper 2, a
            // shutdown; any other number leaves Oper at its default.
            if (ZENMEZONo == cluster)
                er.Oper = 1;
            else if (ZENMEZONo == 0)
                er.Oper = 2;
            // The record is queued even when Oper stays at its default, and
            // ProcessBroadcastMessage then drops it.
            er.Id = 0;
            this.QueueAdd(er);
        }

        private void OnNotifyApbBroadcast(ApbBroadcast apbrec)
        {
            // Only broadcasts that both come from this cluster and carry the QMT app type are
            // skipped; all others are queued.
            if (apbrec.SendingZenmezoCluster != Cluster || apbrec.ClientAppType != (int)ClientAppType.QMT)
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.DebugFormat("OnNotifyApbBroadcast(): Started");

                EditRec er = new EditRec();
                er.Oper = 4;
                er.Val1 = apbrec.Facility;
                // The area number is queued in Val2, where case 4 of ProcessBroadcastMessage
                // decodes it.
                er.Val2 = apbrec.ApbArea; //LCDEvent
                er.Val3 = apbrec.ApbInOut;
                er.Val4 = apbrec.Badge;
                er.Id = 0;
                QueueAdd(er);

                if (Log != null && Log.IsDebugEnabled)
                    Log.DebugFormat("OnNotifyApbBroadcast(): completed. Added to Queue");
            }      
        }

        void NotifyTransactionHandler(object sender, XactEventArgs e)
        {
            QueueAdd(e.Rec);
        }
        #endregion

        /// <summary>
        /// The record and the wake flag are set under one lock, so the worker sees the flag within
        /// one 250 ms poll and finds the record queued.
        /// </summary>
        public void QueueAdd(EditRec msg)
        {
            lock (_msgQue)
            {
                _msgQue.Enqueue(msg);
                CodedMsgReceived = true;
            }
        }
        /// <summary>
        /// Shared by the AlertService, business-layer callback and timer threads that enqueue and
        /// the worker thread that dequeues.
        /// </summary>
        private Queue<EditRec> _msgQue = new Queue<EditRec>();
        private bool CodedMsgReceived = false;
    }

	#region Supporting Classes
	/// <summary>
	/// One queued message: Oper selects the branch in ProcessBroadcastMessage, and the meaning of
	/// Val1 to Val5 depends on that branch.
	/// </summary>
	public class EditRec : ICloneable
	{
		private int _Id;
		private int _Oper;
		private int _Val1;
		private int _Val2;
		private int _Val3;
		private long _Val4;
		private int _Val5;
		private bool _Del = false;
		private DateTime _Time;

		public int Id { get { return _Id; } set { _Id = value; } }
		public int Oper { get { return _Oper; } set { _Oper = value; } }
		public int Val1 { get { return _Val1; } set { _Val1 = value; } }
		public int Val2 { get { return _Val2; } set { _Val2 = value; } }
		public int Val3 { get { return _Val3; } set { _Val3 = value; } }
		public long Val4 { get { return _Val4; } set { _Val4 = value; } }
		public int Val5 { get { return _Val5; } set { _Val5 = value; } }
		public bool Del { get { return _Del; } set { _Del = value; } }

		public DateTime Time { get { return _Time; } set { _Time = value; } }
		
		/// <summary>
		/// Copies every field; all of them are value types, so the copy shares no state with the
		/// original.
		/// </summary>
		public object Clone()
		{
			var t = new EditRec();
			
			t._Id = _Id;
			t._Oper = _Oper;
			t._Val1 = _Val1;
			t._Val2 = _Val2;
			t._Val3 = _Val3;
			t._Val4 = _Val4;
			t._Val5 = _Val5;
			t._Del = _Del;
            t._Time = _Time;

			return t;
		}
	}

	public class XactEventArgs : System.EventArgs
	{
		EditRec _rec;

		public XactEventArgs(EditRec er)
		{
			_rec = er;
		}
		public EditRec Rec { get { return _rec; } }
	}

	/// <summary>
	/// Holds the Arguments for the WirelessChangeEvent in ChangeMonitor.cs.
	/// Contains information about the change.
	/// </summary>
	public class WirelessChangeEventArgs : System.EventArgs
	{
		public int? SvrId { get; private set; }

		public int? Cluster { get; private set; }

		public int? PnlNo { get; set; }

		public short? ChangeType { get; set; }
		
		public int? Val1 { get; set; }

        public long? Val2 { get; set; }

        public int? Val3 { get; private set; }

        public long? Val4 { get; private set; }

        public int? Val5 { get; set; }

        public bool IsDelete { get; private set; }

        public bool Completed { get; set; }

        public CommunicationMetadata Metadata { get; set; }
		
		public WirelessChangeEventArgs()
			: base()
		{
            Metadata = new CommunicationMetadata(); 
		}

		/// <summary>
		/// With a null row all values stay null or false and Metadata stays null, unlike the
		/// parameterless constructor, which creates an empty Metadata.
		/// </summary>
		public WirelessChangeEventArgs(System.Data.DataRow wireless)
			: base()
		{
			if (wireless != null)
			{
				SvrId = Telratix.Common.MiscUtils.NullableIntToInt(wireless["PktNum"]);
				Cluster = Telratix.Common.MiscUtils.NullableIntToInt(wireless["Cluster"]);
				PnlNo = Telratix.Common.MiscUtils.NullableIntToInt(wireless["PnlNo"]);
				// The Operation value is narrowed to short; values outside the short range are
				// truncated by the cast.
				ChangeType = (short)Telratix.Common.MiscUtils.NullableIntToInt(wireless["Operation"]);
				Val1 = Telratix.Common.MiscUtils.NullableIntToInt(wireless["Val1"]);
				Val2 = Telratix.Common.MiscUtils.NullableLongToLong(wireless["Val2"]);
				Val3 = Telratix.Common.MiscUtils.NullableIntToInt(wireless["Val3"]);
				Val4 = Telratix.Common.MiscUtils.NullableLongToLong(wireless["Val4"]);
                Val5 = Telratix.Common.MiscUtils.NullableIntToInt(wireless["Val5"]);
			    // Any non-zero IsDelete value becomes true.
			    IsDelete = Convert.ToBoolean(Telratix.Common.MiscUtils.NullableIntToInt(wireless["IsDelete"]));
                
                Metadata = MetadataSerializer.Deserialize<CommunicationMetadata>(
                                                                        Telratix.Common.MiscUtils.CheckNull("Metadata", wireless));
			}
		}

        /// <summary>
        /// Metadata is checked for null because the row constructor leaves it unset when given no
        /// row.
        /// </summary>
        public override string ToString()
        {
            return string.Format("WirelessChangeEventArgs[SvrId:{0}, Cluster:{1}, PnlNo:{2}, ChangeType:{3}, Val1:{4}, Val2:{5}, Val3:{6}, Val4:{7}, Val5:{8}, {9}]",
                SvrId, this.Cluster, this.PnlNo, this.ChangeType, this.Val1, this.Val2, this.Val3, this.Val4, this.Val5, this.Metadata == null ? "Null Metadata" : this.Metadata.ToString());
        }
    }

    /// <summary>
    /// Holds the Arguments for the WirelessCommunEvent in ChangeMonitor.cs.
    /// Contains information about the communication status.
    /// </summary>
    public class WirelessCommunEventArgs : System.EventArgs
    {
        public int PktNum { get; private set; }

        public int PnlNo { get; private set; }

        public int Cluster { get; private set; }

        public int Cmd { get; private set; }

        public int Val1 { get; private set; }

        public long Val2 { get; private set; }

        public int Val3 { get; private set; }

        public long Val4 { get; private set; }

        public int Val5 { get; private set; }

        public int Counter { get; private set; }

        public bool Completed { get; set; }

        public DateTime TStamp { get; private set; }

        /// <summary>
        /// Built only inside OnCommunDetected, within ProcessNextCommun's per-row try, so any
        /// exception here leads to that row being deleted.
        /// </summary>
        public WirelessCommunEventArgs(System.Data.DataRow wireless) : base() 
		{
                PktNum = Telratix.Common.MiscUtils.NullableIntToInt(wireless["PktNum"]);
                // PnlNo is read from the LockNo column of the communication row.
                PnlNo = Telratix.Common.MiscUtils.NullableIntToInt(wireless["LockNo"]);	
				Cluster = Telratix.Common.MiscUtils.NullableIntToInt(wireless["Cluster"]);
				Cmd = Telratix.Common.MiscUtils.NullableIntToInt(wireless["Operation"]);
				Val1 = Telratix.Common.MiscUtils.NullableIntToInt(wireless["Val1"]);
				Val2 = Telratix.Common.MiscUtils.NullableLongToLong(wireless["Val2"]);
				Val3 = Telratix.Common.MiscUtils.NullableIntToInt(wireless["Val3"]);
				Val4 = Telratix.Common.MiscUtils.NullableLongToLong(wireless["Val4"]);
                Val5 = Telratix.Common.MiscUtils.NullableIntToInt(wireless["Val5"]);
                Counter = Telratix.Common.MiscUtils.NullableIntToInt(wireless["Counter"]);

				// The cast throws when TimeStamp is not a DateTime, such as DBNull.
				TStamp =(DateTime)wireless["TimeStamp"];
		}
	}

	/// <summary>
	/// Provides the Remoting interface for checking wireless status.
	/// </summary>
	public class WirelessStat : MarshalByRefObject, VelriRex.KnownObjects.IWirelessRemoting
	{		
		/// <summary>
		/// Returning null gives the remoted object an unlimited lifetime lease under .NET remoting.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		public bool State
		{
			// Always true, so a successful remote call is itself the status answer.
			get { return true; }
		}
	}
	#endregion
}
