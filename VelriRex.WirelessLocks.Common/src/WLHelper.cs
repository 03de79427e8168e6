/*
 * Runs the wireless lock server loop: DoSetup waits for the database when running as a service,
 * reads config, starts the polling and log timers, creates the ChangeMonitor and gateway
 * collection, starts AlertService with those gateways, then sets up remoting and marks the server
 * online. PrepareForRestart tears most of this down and DoRestart runs DoSetup again. On every
 * ThreadTimer tick the command queue is pruned and optionally optimized, reported through
 * FillCommandStatusLog, and gateways with pending commands are handed to the thread pool within
 * thread and channel limits. The Gateways getter calls _changeMonitor.Start, so the monitor must
 * exist before the collection is first read.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Data;
using System.IO;
using System.ComponentModel;

using System.Reflection;
using System.Reflection.Emit;
using System.Diagnostics;
using System.Windows.Forms;
using System.Timers;
using System.Configuration;

using CardAccess.Wireless.Common;
using VelriRex.KnownObjects;
using VelriRex.Cbl;
using Constants = VelriRex.KnownObjects.Constants;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Logging;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;

namespace VelriRex.WirelessLocks.Common
{
	public partial class WLHelper : WirelessBase
	{
		/// <summary>
		/// Raised by WriteToLog and by forwarded AlertService events; handlers run on the raising
		/// thread, which for WriteToLog is often a timer or pool thread.
		/// </summary>
		public delegate void EventMessageReceived(int logMessageType, string msg);
		public event EventMessageReceived OnEventMessageReceived;
		/// <summary>
		/// Raised at the end of FillCommandStatusLog, always with message type 0 and a fresh copy
		/// of the report lines.
		/// </summary>
		public delegate void CommandMessageUpdate(int logMessageType, string[] msgs);
		public event CommandMessageUpdate OnCommandMessageUpdate;

		private string EventLogSource = "CardAccess.WirelessLocks";
		/// <summary>
		/// Cluster number passed to UpdateComDB, SetupRemoting and UpdateServerStatus during
		/// DoSetup.
		/// </summary>
		private int _cluster = 1000;


		#region Fields (10) 

		private WirelessRemotingHelper wlRemotingHelper;
		private ComServerBusinessLayer csbl = ComServerBusinessLayer.NonCallbackInstance;

		#region building threasafe gateway object 
		/// <summary>
		/// Built lazily by the Gateways getter and set to null by StopDatabaseMonitor, so the next
		/// read of Gateways builds a new collection.
		/// </summary>
		private ThreadSafeGateways _gateways;
		private bool _isBusy = false;
        private ChangeMonitor _changeMonitor;

		#endregion
		/// <summary>
		/// Set by PrepareForRestart and cleared by DoSetup; while set, the dispatch loop breaks out
		/// and the timer's finally block does not re-enable ThreadTimer.
		/// </summary>
		bool ThreadTerminate = false;
		/// <summary>
		/// Filled only when enableLog is true; timer threads add to it, so every add locks the list
		/// itself.
		/// </summary>
		List<string> logMessages = new List<string>();
        /// <summary>
        /// Receives the non-blank status report lines when enableLog is true, under a lock on the
        /// list.
        /// </summary>
        List<string> lstCommandStatus = new List<string>();

        /// <summary>
        /// Replaced on every DoSetup by InitializeThreadTimers, sized from maxCommandsInMem after
        /// ReadConfig has run.
        /// </summary>
        private GatewayToProcessList gwCommandQueue = null;
		/// <summary>
		/// Non-repeating timer: each tick disables it and re-enables it when done, so two ticks
		/// never overlap.
		/// </summary>
		private System.Timers.Timer ThreadTimer = null;
		private System.Timers.Timer LogTimer = null;

		/// <summary>
		/// Sized once at construction from maxCommandsInMem, which must be static to be used here,
		/// plus 60 spare slots; each header, gateway, command and spacer line of one report takes a
		/// slot.
		/// </summary>
		private string[] logCommandStatus = new string[maxCommandsInMem + 60]; //60 additional threads counts
		/// <summary>
		/// Ceiling on pool threads across all gateways; ThreadTimer_Elapsed stops dispatching once
		/// GetInThreadCount reaches it.
		/// </summary>
		private int maxThreadAllowed = 150;
		/// <summary>
		/// Number of threads held back from other work while commune threads run; also the cap on
		/// commune threads themselves.
		/// </summary>
		private int maxCommuneThreadAllowed = 50;
		/// <summary>
		/// Passed to AllowChannelToProcess to decide whether a gateway's RF channel is far enough
		/// from busy channels.
		/// </summary>
		private int channelSeparation = 5;
		/// <summary>
		/// Milliseconds; applied to the ChangeMonitor's commune timer by StartDatabaseMonitor and
		/// LogCommun.
		/// </summary>
		private double communeTmrInterval = 900000; //15 mins
		private double threadTmrInterval = 1000; //1 sec
		private bool enableLog = false;
		private bool updateGWStatusAtStartUp = false;
		private int communeCmdDelay = 200;
		private int wirelessCmdDelay = 200;
		private bool logCommandToWLCommune = true;
		/// <summary>
		/// Zero means the Gateways getter derives the pool size from the gateway count.
		/// </summary>
		private int maxConnectionPool = 0;
		/// <summary>
		/// Cycles from 0 up to optimizeTimerPeriod - 1; the optimizer runs only when it is 0, so
		/// with the default 5 it runs on every fifth tick.
		/// </summary>
		private int threadTimerCount = 0;
		private int commandCountToCheck = 10;
		private int badgeEditOptCount = 100;
		private int badgeDeleteOptCount = 1000;
		private bool enableOptimizer = true;
		private int optimizeTimerPeriod = 5;

		private bool terminateCommuneThread = false;
		private string lastFailedLockId = "";
		private object thisLock = new Object();
		#endregion Fields 

		private int communExecuteCounter = 1;
		private double shortCommunInterval = 30000; // 30 seconds


		/// <summary>
		/// Makes eight lookups whatever their outcome; each one that throws is followed by a 30
		/// second sleep, so startup can block for about four minutes (8 × 30 s). A failure on the
		/// last attempt is swallowed, so setup goes on either way.
		/// </summary>
		private void SQLServerWait()
		{
			for (int i = 0; i < 8; i++)
			{
				try
				{
					ClientData.GetZenmezoNoFromUNC(Constants.MachineName);
				}
				catch (Exception)
				{
					Thread.Sleep(30000);
				}
			}
		}

		#region WLHelper (5) 

		/// <summary>
		/// Construction runs the whole DoSetup sequence, so timers, AlertService and remoting are
		/// all live once the constructor returns.
		/// </summary>
		public WLHelper()
			: base(Logger.GetLogger<WLHelper>())
		{
			DoSetup();
		}

		public bool IsBusy
		{
			get { return _isBusy; }
			set { }
		}

		/// <summary>
		/// Mirrors IsBusy.
		/// </summary>
		public bool IsIndeterminate
		{
			get { return IsBusy; }
		}

        #region methods 

        /// <summary>
        /// The terminate flag is set first so a tick in progress breaks out and does not re-arm its
        /// timer. Handlers are removed before AlertService stops so no callbacks arrive during
        /// shutdown. Needs the timers created by DoSetup.
        /// </summary>
        public void PrepareForRestart()
		{
			ThreadTerminate = true;

			ThreadTimer.Enabled = false;
			LogTimer.Enabled = false;

			AlertService.Instance.OnCodedMessageReceived -= Instance_OnCodedMessageReceived;
			AlertService.Instance.OnEventReceived -= Instance_OnEventReceived;

			AlertService.Instance.Stop();
			StopDatabaseMonitor();

			AlertService.Instance.LocalEvent(0, Constants.MachineName, 202, 0, 0);
		}

		/// <summary>
		/// Timers are reused rather than recreated, because InitializeThreadTimers only builds them
		/// when null, so their Elapsed handlers are not attached twice.
		/// </summary>
		public void DoRestart()
		{
			DoSetup();
		}

		/// <summary>
		/// Order matters: InitializeThreadTimers must run first so gwCommandQueue exists before the
		/// timer fires. StartDatabaseMonitor must run before AlertService.Start because it fills
		/// _gateways, which Start receives. SendDataIfBadgeViolateVoidAtLock and EnableLog are set
		/// before Start.
		/// </summary>
		public void DoSetup()
		{
			ThreadTerminate = false;
			ProtocolHelper.SetupIsService();
			if (ProtocolHelper.IsService)
			{
				SQLServerWait();
			}
			ClientData.InitializeKeepAliveTimer(ClientAppType.WirelessWorkstation, true);

			InitializeThreadTimers();
			StartDatabaseMonitor();

			csbl.UpdateComDB(_cluster, 0);

			AlertService.SendDataIfBadgeViolateVoidAtLock = GetGlobalData();
			AlertService.EnableLog = enableLog;
			AlertService.Instance.Start(_gateways);
			AlertService.Instance.OnCodedMessageReceived += Instance_OnCodedMessageReceived;
			AlertService.Instance.OnEventReceived += Instance_OnEventReceived;
			AlertService.Instance.LocalEvent(0, Constants.MachineName, 200, 0, 0);

			//Setup Custom Remoting
			wlRemotingHelper = new WirelessRemotingHelper();
			wlRemotingHelper.SetupRemoting(_cluster);

			ClientData.UpdateServerStatus((short)ServiceType.Wireless, WorkstationStatus.Online, _cluster, "System");
		}

		/// <summary>
		/// Returns true only for "1" or a case-insensitive "true" after trimming; a missing, empty
		/// or other value, or any exception from the lookup, gives false.
		/// </summary>
		bool GetGlobalData()
		{
			bool bval = false;
			try
			{
				string description = String.Empty;
				string val = ClientData.GetGlobalVariable("SendDataIfBadgeViolateVoidAtLock", ref description);
				if (!String.IsNullOrEmpty(val))
				{
					if (val.Trim() == "1" || val.Trim().ToLower() == "true")
					{
						bval = true;
					}
				}

			}
			catch
			{
			}
			return bval;
		}

		/// <summary>
		/// Passes AlertService events straight through to this class's own listeners.
		/// </summary>
		void Instance_OnEventReceived(int MsgId, string s)
		{

			if (OnEventMessageReceived != null)
			{
				OnEventMessageReceived(MsgId, s);
			}
		}

		/// <summary>
		/// Settings, panel and download change messages all trigger the ChangeMonitor's change
		/// handling. A socket server shutdown is acted on only when its text matches this
		/// workstation, and then every service is stopped before listeners get message id 3 with
		/// empty text. Exceptions are logged, not rethrown.
		/// </summary>
		void Instance_OnCodedMessageReceived(int MsgId, string s)
		{
			try
			{
				switch (MsgId)
				{
					case (int)CodedMsg.cMsgSystemSettingsChanged:
					case (int)CodedMsg.cMsgPanelChanged:
					case (int)CodedMsg.cMsgDownloadChanged:
						_changeMonitor.CallChangeDetected();
						break;

					case (int)CodedMsg.cMsgSocketServerShutdown:
						if (s == Workstation.ToString()) // This protects us from causing an restart by another app
						{
							Thread.Sleep(1000);
							AlertService.Instance.OnCodedMessageReceived -= Instance_OnCodedMessageReceived;
							AlertService.Instance.OnEventReceived -= Instance_OnEventReceived;
							AlertService.Instance.Stop();
							StopEventsFromGateways();
							StopDatabaseMonitor();
							Instance_OnEventReceived(3, "");
						}
						break;
				}
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("Instance_OnCodedMessageReceived() Error: {0}", ex);
				}
			}
		}
		#endregion

		#region Methods (6) 

		// Public Methods (6) 
		public bool GetSystemSettings(int pCluster)
		{
			// Copies the loaded settings into the static SystemSettings, field by field, with
			// ZENMEZONo taken from pCluster rather than the database. If any step throws, the
			// method returns false, and fields already copied keep their new values.
			try
			{
				ClientData.LoadSystemSettings();
				SystemSettingsClass sysSettings = ClientData.SystemSettings();

				SystemSettings.BadgeLen = sysSettings.BadgeLen;
				SystemSettings.RespSched = sysSettings.RespSchedule;
				SystemSettings.TagType = sysSettings.TagType;
				SystemSettings.AccGrpCount = sysSettings.MaxAccessGroups;
				SystemSettings.UseMultiApb = sysSettings.UseMultiApb;
				SystemSettings.UseAlp = sysSettings.UseAlp;
				SystemSettings.AutoAck = sysSettings.UseAutoAck;
				SystemSettings.Priority = sysSettings.AutoAckPriority;
				SystemSettings.UsePIV = sysSettings.UsePIV;
				SystemSettings.ZENMEZONo = pCluster;
				SystemSettings.PrintPriority = sysSettings.PrintPriority;
				SystemSettings.KeypadOption = sysSettings.KeypadOption;
				SystemSettings.ShowIssue = sysSettings.BadgeReIssueLevel;
				SystemSettings.CatEnable = SystemSettings.CatEnable;
				SystemSettings.UseHostTz = sysSettings.UseHostTz;
				SystemSettings.BroadcastValue = sysSettings.BroadcastValue;
				return true;
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("GetSystemSettings() Error: {0}", ex);
				}
			}
			return false;
		}


		#region DatabaseMonitor 
		/// <summary>
		/// Creates a fresh monitor on each call. Reading Gateways starts the monitor only when it
		/// builds a new collection; if _gateways is already set, the monitor is not started here.
		/// </summary>
		public void StartDatabaseMonitor()
		{
			_changeMonitor = new ChangeMonitor();
			_changeMonitor.ChangeDetected += _changeMonitor_ChangeDetected;
			_changeMonitor.CommunDetected += _changeMonitor_CommunDetected;
			_changeMonitor.IPChangeDetected += _changeMonitor_IPChangeDetected;
			_changeMonitor.CommunTimerInterval = communeTmrInterval;

			_gateways = Gateways;
		}

		/// <summary>
		/// If _changeMonitor is already null, the first statement throws, the catch swallows it,
		/// and _gateways stays as it was.
		/// </summary>
		public void StopDatabaseMonitor()
		{
			try
			{
				_changeMonitor.ChangeDetected -= _changeMonitor_ChangeDetected;
				_changeMonitor.CommunDetected -= _changeMonitor_CommunDetected;
				_changeMonitor.IPChangeDetected -= _changeMonitor_IPChangeDetected;
				_changeMonitor.Stop();
				_changeMonitor = null;

				_gateways = null;
			}
			catch { }
		}

		/// <summary>
		/// Does nothing when the collection was never built or has been cleared.
		/// </summary>
		public void StopEventsFromGateways()
		{
			if (_gateways != null)
			{
				foreach (ThreadSafeGateway g in _gateways)
				{
					g.TurnOffOnEvents(true);
				}
			}
		}

		/// <summary>
		/// Pool size example: with maxConnectionPool 0 and 7 gateways the pool is 14. With 0
		/// gateways the doubled value is 0, so 20 is used. Any non-zero configured value is used
		/// unchanged. The first read requires _changeMonitor to be non-null.
		/// </summary>
		public ThreadSafeGateways Gateways
		{
			get
			{
				if (_gateways == null)
				{
					_gateways = new ThreadSafeGateways(Workstation);

					//we want to have a second connection for someone who is commuting the lock to the gateway
					_gateways.MaxConnectionPool = (maxConnectionPool == 0 ? _gateways.Count * 2 : maxConnectionPool);
					if (_gateways.MaxConnectionPool == 0)
						_gateways.MaxConnectionPool = 20;

					_gateways.BackgroudDoInitialStartupWithLockStatus(updateGWStatusAtStartUp);
					_changeMonitor.Start();
				}
				return _gateways;
			}
		}

		/// <summary>
		/// Always asks for lock status with true, whatever updateGWStatusAtStartUp says; does
		/// nothing before the collection exists.
		/// </summary>
		public void RequestStatusUpdate()
		{
			if (_gateways != null)
				_gateways.BackgroudDoInitialStartupWithLockStatus(true);
		}

		#endregion DatabaseMonitor

		#region Operations

		FirmwareType OpenFirmwareFile(string title, out byte[] firmwareData)
		{
			firmwareData = null;
			string initDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

			if (Directory.Exists(Path.Combine(initDir, "Firmware")))
				initDir = Path.Combine(initDir, "Firmware");

			return FirmwareType.unknown;
		}

		public void DiscoverLocks(ThreadSafeGateway g)
		{
		}

		/// <summary>
		/// A null gateway is ignored.
		/// </summary>
		public void UpdateGatewayStatus(ThreadSafeGateway g)
		{
			if (g == null)
				return;

			g.BackgroundUpdateGatewayStatus(); // trigger an update of the status of the gateway - this should pickup the number of locks etc.	
		}

		/// <summary>
		/// A null gateway is ignored.
		/// </summary>
		public void LocateAllLocks(ThreadSafeGateway g)
		{
			if (g == null)
				return;

			g.DoLocateAllLocks();
		}

		public void DoViewLocks(ThreadSafeGateway g)
		{
		}

		public void DownloadFirmware(ThreadSafeGateway g)
		{
			byte[] firmwareData;
			if (g == null)
				return;
			// Proceeds only when the selected file is reported as internal gateway firmware.
			if (OpenFirmwareFile("Select Gateway Firmware", out firmwareData) == FirmwareType.internalGW)
			{
				Thread.Sleep(1000);
				Application.DoEvents();

				IsBusy = true;

				// The download runs on a pool thread; once it completes, a fresh gateway status is
				// requested so the status reflects the download.
				BackgroundWorker bw = new BackgroundWorker();
				bw.WorkerReportsProgress = false;
				bw.WorkerSupportsCancellation = false;

				bw.DoWork += new DoWorkEventHandler(
				 delegate (object o, DoWorkEventArgs args)
				 {
                     Thread.CurrentThread.Name = "DwnLoadFirmware";
                     args.Result = g.DownloadFirmware(firmwareData);
				 });

				bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
				 delegate (object o, RunWorkerCompletedEventArgs args)
				 {
					 IsBusy = false;
					 g.BackgroundUpdateGatewayStatus(); //update the gateway status after download occurs					
				 });

				bw.RunWorkerAsync();
			}
		}

		/// <summary>
		/// A null gateway is ignored.
		/// </summary>
		public void SetClocksOnLocks(ThreadSafeGateway g)
		{
			if (g == null)
				return;

			g.SetClockOnLocks();
		}

		public void ReplaceGateway(ThreadSafeGateway g)
		{
		}

		/// <summary>
		/// Reads the gateway's config on a pool thread, rewrites each lock entry and sends the
		/// config back. The result string is stored in args.Result, but the completion handler logs
		/// only exceptions.
		/// </summary>
		public void ResetGatewayConfig(ThreadSafeGateway g)
		{
			if (g == null)
				return;

			IsBusy = true;

			BackgroundWorker bw = new BackgroundWorker();
			bw.WorkerReportsProgress = false;
			bw.WorkerSupportsCancellation = false;


			bw.DoWork += new DoWorkEventHandler(
			delegate (object o, DoWorkEventArgs args)
			{
				// Pool threads are reused and a thread's name can be set only once, so the name is
				// assigned only if the thread has none.
				if (Thread.CurrentThread.Name == null)
					Thread.CurrentThread.Name = "ResetGatewayConfig";

				GatewayConfig gwc;

				GatewayResponse result = g.GetConfigFromGateway(out gwc);
				if (result == GatewayResponse.ok && gwc != null)
				{
					if (gwc.LockConfig != null)
					{
						foreach (LockConfig lc in gwc.LockConfig)
						{
							// Clears bit 0x08, e.g. LockStatus 0x0C becomes 0x04; any other bits
							// are left as they were.
							if ((lc.LockStatus & 0x08) == 0x08)
								lc.LockStatus = (byte)(lc.LockStatus & ~0x08);
							// Only the exact value 0x80 is mapped to 1; other LockAssigned values
							// pass through. LockType is then forced to 1 for every entry.
							if (lc.LockAssigned == 0x80)
								lc.LockAssigned = 1;
							lc.LockType = 1;
						}
					}
					result = g.SendConfigToGateway(gwc);
					args.Result = String.Format("Configuration retrieved from Gateway, reset and sent back to the Gateway with a result of {0}.", result);
				}
				else
					args.Result = "Configuration could not be retrieved from Gateway!";

			});

			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
			delegate (object o, RunWorkerCompletedEventArgs args)
			{
				IsBusy = false;
				// Exceptions thrown in DoWork surface here through args.Error rather than on the
				// worker thread.
				if (args.Error != null)
					WriteToLog("ResetGatewayConfig:" + args.Error.Message);
			});

			bw.RunWorkerAsync();
		}
		#endregion

		private void CleanupWirelessCommun(int pnlno)
		{
			csbl.DeleteWirelessCommunByLock(pnlno);
		}

		/// <summary>
		/// Deletes badge edit rows matching lock, operation and packet number; failures are logged,
		/// not thrown.
		/// </summary>
		private void CleanupWireless(int pktNum, int pnlNo, int operation)
		{
			try
			{
				QueryParamList p = new QueryParamList();
				p.AddParam("PnlNo", DbType.Int32, pnlNo);
				p.AddParam("Operation", DbType.Int32, operation);
				p.AddParam("PktNum", DbType.Int32, pktNum);

				csbl.DeleteWirelessBadgeEditByLock(p);
			}
			catch (Exception ex)
			{
				WriteToLog("CleanupWireless:" + ex.Message);
			}
		}

		/// <summary>
		/// Skipped when commune logging is disabled or the lock number is not positive. "When"
		/// stores the current UTC hour, 0 to 23. After the insert it can skip the failed lock's
		/// queued commands, then makes sure the commune timer is running at communeTmrInterval.
		/// </summary>
		private void LogCommun(int cluster, int pnlno, int cmd, long val1, long val2, long val3, long val4, ThreadSafeLock lck = null, bool bCheckSkip = true)
		{
            try
            {

                if (!logCommandToWLCommune)
                    return;

                if (pnlno <= 0)
                    return;

                QueryParamList p = new QueryParamList();
                p.AddParam("LockNo", DbType.Int32, pnlno);
                p.AddParam("Operation", DbType.Int32, cmd);
                p.AddParam("val1", DbType.Int64, val1);
                p.AddParam("val2", DbType.Int32, val2);
                p.AddParam("val3", DbType.Int32, val3);
                p.AddParam("val4", DbType.Int64, val4);
                p.AddParam("val5", DbType.Int32, -1);
                p.AddParam("Cluster", DbType.Int32, cluster);
                p.AddParam("When", DbType.Int32, DateTime.UtcNow.Hour);

                csbl.InsertIntoWirelessCommun(p);

                if (bCheckSkip)
                    SkipWirelessCommands(lck);

                if (!_changeMonitor.CommunTimer.Enabled)
                {
                    _changeMonitor.CommunTimer.Interval = communeTmrInterval;
                    _changeMonitor.CommunTimer.Enabled = true;
                }
            }
            catch(Exception ex)
            {
                WriteToLog("LogCommun:" + ex.Message);
            }
		}


		/// <summary>
		/// MarkToSkip returns the queued commands for the failed lock's id. Those belonging to a
		/// different lock object are run at once with false and then deleted by their server id;
		/// commands of the failed lock itself are not run here. A null lock does nothing.
		/// </summary>
		private void SkipWirelessCommands(ThreadSafeLock failedlck)
		{
			if (failedlck != null)
			{
				foreach (CommandToProcess cmd in gwCommandQueue.MarkToSkip(failedlck.LockId))
				{
					if (cmd.lck != failedlck) //process other commands
					{
						ProcessWirelessCommand(cmd, false);
						DeleteWirelessCommand(cmd.ChangeEventArgs.SvrId.Value);
					}
				}

			}
		}

		/// <summary>
		/// Keys are read in order and the first missing or unparsable one throws. Example: if
		/// communeCmdDelay is absent, the four settings before it are applied and every later one
		/// keeps its default.
		/// </summary>
		private void ReadConfig()
		{
			try
			{
				Configuration config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
				maxThreadAllowed = Convert.ToInt32(config.AppSettings.Settings["maxThreadAllowed"].Value);
				channelSeparation = Convert.ToInt32(config.AppSettings.Settings["channelSeparation"].Value);
				enableLog = Convert.ToBoolean(config.AppSettings.Settings["enableLog"].Value);
				communeTmrInterval = Convert.ToInt32(config.AppSettings.Settings["communeTmrInterval"].Value);
				maxCommuneThreadAllowed = Convert.ToInt32(config.AppSettings.Settings["maxCommuneThreadAllowed"].Value);
				communeCmdDelay = Convert.ToInt32(config.AppSettings.Settings["communeCmdDelay"].Value);
				wirelessCmdDelay = Convert.ToInt32(config.AppSettings.Settings["wirelessCmdDelay"].Value);
				updateGWStatusAtStartUp = Convert.ToBoolean(config.AppSettings.Settings["updateGWStatusAtStartUp"].Value);
				logCommandToWLCommune = Convert.ToBoolean(config.AppSettings.Settings["logCommandToWLCommune"].Value);
				maxConnectionPool = Convert.ToInt32(config.AppSettings.Settings["maxConnectionPool"].Value);
				maxCommandsInMem = Convert.ToInt32(config.AppSettings.Settings["maxCommandsInMem"].Value);
				commandCountToCheck = Convert.ToInt32(config.AppSettings.Settings["commandCountToCheck"].Value);
				badgeEditOptCount = Convert.ToInt32(config.AppSettings.Settings["badgeEditOptCount"].Value);
				badgeDeleteOptCount = Convert.ToInt32(config.AppSettings.Settings["badgeDeleteOptCount"].Value);
				enableOptimizer = Convert.ToBoolean(config.AppSettings.Settings["enableOptimizer"].Value);
				optimizeTimerPeriod = Convert.ToInt32(config.AppSettings.Settings["optimizeTimerPeriod"].Value);

			}
			catch (Exception)
			{ }
		}


		/// <summary>
		/// ReadConfig runs first so the queue capacity uses the configured maxCommandsInMem.
		/// LogTimer keeps the default auto-reset, so it fires every 5 seconds.
		/// </summary>
		private void InitializeThreadTimers()
		{
			ReadConfig();
			gwCommandQueue = new GatewayToProcessList(maxCommandsInMem);

			if (ThreadTimer == null)
			{
				ThreadTimer = new System.Timers.Timer();
				ThreadTimer.AutoReset = false;
				ThreadTimer.Interval = threadTmrInterval;
				ThreadTimer.Elapsed += new ElapsedEventHandler(ThreadTimer_Elapsed);
			}
			ThreadTimer.Enabled = true;

			if (LogTimer == null)
			{
				LogTimer = new System.Timers.Timer();
				LogTimer.Interval = 5000;
				LogTimer.Elapsed += new ElapsedEventHandler(LogTimer_Elapsed);
			}
			LogTimer.Enabled = true;
			WriteToLog("");
			WriteToLog("Wireless Socket Server Started...");
		}

		/// <summary>
		/// cluster and pnlType must have values; calling .Value on a null nullable throws
		/// InvalidOperationException.
		/// </summary>
		private Wireless CreateDownloadDBCommand(short pnlNo, short? cluster, int? pnlType)
		{
			Wireless wl = new Wireless();
			wl.Record = 3;
			wl.Val1 = pnlNo;
			wl.Val2 = 1;
			wl.Val3 = 1;
			wl.Val4 = -1;
			wl.Val5 = pnlType.Value;
			wl.TimStamp = DateTime.UtcNow;
			wl.Cluster = cluster.Value;

			return wl;
		}

		/// <summary>
		/// The business layer takes hour before isDelete, the reverse of this method's own
		/// parameter order; exceptions are logged.
		/// </summary>
		private void InsertWirelessCommand(int pnlno, int cmd, int val1, long val2, int val3, int val4, int val5, int isDelete, int hour)
		{
			try
			{
				csbl.InsertWirelessCmd(Workstation, pnlno, cmd, val1, val2, val3, val4, val5, hour, isDelete, "", "");
			}
			catch (Exception ex)
			{
				WriteToLog("InsertWirelessCommand:" + ex.Message);
			}
		}

		#region Optimizer
		private void ForceDownloadCheck()
		{
		}
		private void OptimizeCommuneCommands()
		{
		}

		private void OptimizeCommuneCommands(ThreadSafeLock lck)
		{
		}

		#endregion


		private void ThreadTimer_Elapsed(Object sender, ElapsedEventArgs e)
		{

			try
			{

				#region process the timer event
				// Disabled at once so the work below cannot overlap the next tick; finally turns
				// it back on.
				ThreadTimer.Enabled = false;

				gwCommandQueue.RemoveIfNoCommands(); //if no commands to execute remove this 

				//Optimize the communication commands to do delete unnessary case - (badge edit being overwritten for the same event, status check for already issued download firmware and so on)
				if (enableOptimizer)
				{
					//Doing this multiple time is pretty useless as thread will process at one point or other. Let us optimize when no locks are in proccess.
					if (threadTimerCount == 0)
					{
						//dbMonitorPause
						if (_changeMonitor != null)
							_changeMonitor.PauseWLRead = true;

						// The monitor's wireless read is paused around optimization so the queue
						// is not refilled while it is trimmed.
						OptimizeCommuneCommands();

						if (_changeMonitor != null)
							_changeMonitor.PauseWLRead = false;
					}


					threadTimerCount++;
					if (threadTimerCount == optimizeTimerPeriod)
					{
						threadTimerCount = 0;
					}
				}


				// The whole report is built before dispatching, so it shows the state at the start
				// of this tick.
				List<GatewayToProcess> gwcommands = gwCommandQueue.GetAllCommands();
				FillCommandStatusLog(gwcommands);

				foreach (GatewayToProcess gwToProcess in gwcommands)
				{
					if (gwToProcess.commandQueue.Count > 0) // process when commands are there
					{
						bool processCommands = false;
						int totalthreadCount = gwCommandQueue.GetInThreadCount();

						// Once the ceiling is reached the whole pass ends early with the timer
						// re-armed; tempLogFlag keeps the warning to a single line while it stays
						// set.
						if (totalthreadCount >= maxThreadAllowed)
						{
							if (!tempLogFlag)
							{
                                WriteToLog("Thread count exceeded the limit, holding the process until threads count to be < ." + maxThreadAllowed.ToString());
                                tempLogFlag = true;
							}
							ThreadTimer.Enabled = true;
							return;
						}

						//calculate max commune count
						int calAllowedThreadCount = maxThreadAllowed; //calculate max commune count, if maxCommuneThreadAllowed reserved
						bool isChannelFree;

						int communeThreadCount = gwCommandQueue.GetCommuneThreadCount(); // commune thread which is in progress
						int others = totalthreadCount - communeThreadCount;

						//if commune threads are reserved then deduct it from count
						if (communeThreadCount > 0)
						{
							// Worked example with defaults 150 and 50: if 10 commune threads and
							// 110 in total are running, others is 100 and the limit drops to 100,
							// so this gateway is held. With no commune threads the limit stays
							// 150.
							calAllowedThreadCount = maxThreadAllowed - maxCommuneThreadAllowed;
						}

						if (others >= calAllowedThreadCount) //we don't have threads for other activity other than commune, so if command is there add it or skip
						{
							//skip all
							processCommands = true;
						}
						else if (communeThreadCount >= maxCommuneThreadAllowed)
						{
							if (gwToProcess.IsCommuneThread)
								processCommands = true;
						}

						isChannelFree = gwCommandQueue.AllowChannelToProcess(gwToProcess, channelSeparation);

						// Despite its name, processCommands true means the gateway is held. A
						// gateway is dispatched only if it is not held, passes InProcessChCheck,
						// has a free channel and is not already queued.
						if (!processCommands && !InProcessChCheck(gwToProcess))
						{
							if (isChannelFree && !gwToProcess.InThreadQueue)
							{
								gwToProcess.ThreadIndex = threadIndex;
								ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadPoolCallback), gwToProcess);
								gwToProcess.InThreadQueue = true;
								threadIndex++;
							}
						}

						if (ThreadTerminate)
						{
							break;
						}
					}
				}
				#endregion
			}
			catch (Exception)
			{
			}
			finally
			{
				// Exceptions in the loop are swallowed, so this finally block is what keeps the
				// polling alive.
				if (!ThreadTerminate)
				{
					ThreadTimer.Enabled = true;
				}

			}
		}

		/// <summary>
		/// Builds a two-part report in logCommandStatus: gateways already in a thread with each of
		/// their commands, then gateways still waiting. idx counts filled slots; if the first part
		/// throws, the second continues from the current idx.
		/// </summary>
		private void FillCommandStatusLog(List<GatewayToProcess> gwcommands)
		{
			int idx = 0;
			int count;

			//#### Process Thread Commands #####					
			try
			{
				count = gwcommands.FindAll(p => p.InThreadQueue == true).Count;
				// The shown maximum is 50 divided by channelSeparation, e.g. 10 with the default
				// of 5.
				logCommandStatus[idx++] = "Thread commands in process - ( " + count.ToString() + " ) - Max = " + (50 / channelSeparation).ToString();
				logCommandStatus[idx++] = " ";
				foreach (GatewayToProcess gwToProcess in gwcommands)
				{
					if (gwToProcess.InThreadQueue)
					{
						string s = DateTime.Now.ToString() + " : Gateway : " + gwToProcess.gateway.IPAddress + sp + "( RFChannel = " + gwToProcess.gateway.RFChannel.ToString() + " )" + sp + "Count = " + gwToProcess.commandQueue.Count + sp + (gwToProcess.HasDownload == true ? "High Priority Download waiting ..." : "") + sp + (gwToProcess.IsCommuneThread == true ? "Commune" : "") + sp + "Thread = " + gwToProcess.ThreadIndex.ToString() + sp + gwToProcess.ConnectionStaus;
						logCommandStatus[idx++] = s;

						foreach (CommandToProcess commandProcess in gwToProcess.commandQueue)
						{
							string tmStatus = "";
							// Executed 1 shows the start time, and 2 shows start, end and the
							// duration, e.g. 1.25 s prints as 00:00:01.250; any other value shows
							// " -- ".
							if (commandProcess.Executed == 1)
							{
								tmStatus = "Executing ... " + commandProcess.ExeStartTime.ToString("T");
							}
							else if (commandProcess.Executed == 2)
							{
								tmStatus = "Completed.     " + commandProcess.ExeStartTime.ToString("T") + " , " + commandProcess.ExeEndTime.ToString("T") + " , " + (commandProcess.ExeEndTime - commandProcess.ExeStartTime).ToString(@"hh\:mm\:ss\.fff");
							}
							else
							{
								tmStatus = " -- ";
							}
							s = DateTime.Now.ToString() + " : " + FormatLogMessage(commandProcess) + sp + tmStatus;
							logCommandStatus[idx++] = s;
						}
						logCommandStatus[idx++] = " "; // to make a one line gap
					}
				}
				logCommandStatus[idx++] = "";
			}
			catch (Exception ex)
			{
				WriteToLog("FillThreadCommandStatusLog:" + ex.Message);
			}

			try
			{
				count = gwcommands.FindAll(p => p.InThreadQueue == false).Count;
				logCommandStatus[idx++] = " - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ";
				logCommandStatus[idx++] = " ";
				logCommandStatus[idx++] = "Gateways in queue to be proccessed - " + count.ToString() + " - Max = " + maxCommandsInMem.ToString();
				logCommandStatus[idx++] = " ";

				foreach (GatewayToProcess gwToProcess in gwcommands)
				{
					if (gwToProcess.InThreadQueue == false)
					{
						logCommandStatus[idx++] = DateTime.Now.ToString() + " : Gateway : " + gwToProcess.gateway.IPAddress + sp + "( RFChannel = " + gwToProcess.gateway.RFChannel.ToString() + " )" + sp + "Count = " + gwToProcess.commandQueue.Count + sp + (gwToProcess.HasDownload == true ? "High Priority Download waiting ..." : "") + sp + (gwToProcess.IsCommuneThread == true ? "Commune" : "");
						logCommandStatus[idx++] = " "; // to make a one line gap
					}
				}
				logCommandStatus[idx++] = "--------End--------";

				//##### Send to log and display in command status window #####
				int totalCount = idx;

				// Only non-blank lines go to lstCommandStatus, trimmed first.
				if (enableLog)
				{
					for (int j = 0; j < totalCount; j++)
					{
						lock (lstCommandStatus)
						{
							string m = logCommandStatus[j].Trim();
							if (m.Length > 0)
								lstCommandStatus.Add(m);
						}
					}
				}

				//#### clear display buffer #####
				for (int i = idx++; i < logCommandStatus.Length; i++)
				{
					// Slots past this report are blanked so leftovers from a longer earlier report
					// are cleared.
					logCommandStatus[i] = "";
				}

				// Listeners get a copy of only the filled lines, so later ticks rewriting the
				// shared buffer do not change it.
				string[] disMsgs = new string[totalCount];
				Array.Copy(logCommandStatus, 0, disMsgs, 0, totalCount);

				if (OnCommandMessageUpdate != null)
				{
					if (disMsgs != null)
						OnCommandMessageUpdate(0, disMsgs);
				}
			}
			catch (Exception ex)
			{
				WriteToLog("FillCommandStatusLog:" + ex.Message);
			}
		}

		/// <summary>
		/// The commune status is updated only when the packet lookup returns data.
		/// </summary>
		private void ResetCommuneCmdStatus(CommandToProcess command)
		{
			DataSet ds = csbl.GetWirelessCommunByPkt(command.ChangeCommunEventArgs.PktNum);

			if (Telratix.Common.MiscUtils.GotData(ds))
			{
				csbl.UpdateWLCommunStatus(command.ChangeCommunEventArgs.PktNum);
			}
		}

		private void ResetAllCommuneCmdStatus()
		{
			csbl.ResetAllCommuneCmdStatus();
		}

		/// <summary>
		/// Always stamps local time and raises OnEventMessageReceived with type 0; the line is
		/// buffered only when enableLog is true.
		/// </summary>
		private void WriteToLog(string msg)
		{
			string s = DateTime.Now.ToString() + " : " + msg;

			if (OnEventMessageReceived != null)
			{
				OnEventMessageReceived(0, s);
			}

			if (enableLog)
			{
				lock (logMessages)
				{
					logMessages.Add(s);
				}
			}

		}
		#endregion
		#endregion
	}
}
