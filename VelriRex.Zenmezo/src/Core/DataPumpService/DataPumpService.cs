/*
 * Runs a timed pump that, on each tick, passes one UTC cutoff time to the business layer so it can
 * move host event, status, inlist and badge update data. Each of the four move steps runs only if
 * OpenConnection finds the SQL connection open, so a database outage skips that step for the tick.
 * Failures raise a shared error count, and CheckInitializeRule reloads the settings and rebuilds
 * the connection string once three or more failures pile up. The timer is off between ticks and
 * stays off after Stop.
 */
using VelriRex.Cbl;
using VelriRex.InfoLogger;
using System;
using System.Data;
using System.Data.SqlClient;
using CardAccess.Settings;
using VelriRex.Languages;
using System.Reflection;
using System.Timers;
using System.IO;
using VelriRex.BL.ClientDataHandler;
using System.Diagnostics;

namespace VelriRex.Zenmezo.Core.DataPumpService
{
	internal class DataPumpService
	{
		/// <summary>
		/// Does the real data moves; while it is null, the four Move methods do nothing, although
		/// the connection is still opened and closed on each tick.
		/// </summary>
		public ComServerBusinessLayer csbl;
		SqlConnection scVelriRex;
		SqlCommand spMoveEvents;
		SqlCommand spMoveStatus;
		SqlCommand spMoveInlist;
		SqlCommand spMoveBadgeUpdate;
		/// <summary>
		/// Set by Stop and checked in the tick's finally block, so a tick that is running when Stop
		/// is called does not turn the timer back on.
		/// </summary>
		bool _stop = false;
		CardAccessSettings fCASettings;

		/// <summary>
		/// Counts failed connection opens and tick exceptions; only a successful Initialize sets it
		/// back to zero.
		/// </summary>
		int fErrorCount;

		Timer tmr;

		public enum WriteConnectionLog
		{
			None,
			SuccessLog,
			FailedLog
		}

		/// <summary>
		/// Holds the last logged connection outcome, so the event log gets one entry per change
		/// rather than one per attempt.
		/// </summary>
		public WriteConnectionLog currentlogstate = WriteConnectionLog.None;




		/// <summary>
		/// Builds the connection and four stored procedure commands; each takes a cutoff time and a
		/// server and database name, and returns copied, deleted and to-move counts as output
		/// parameters.
		/// </summary>
		private void InitializeComponent()
		{
			scVelriRex = new SqlConnection();
			spMoveEvents = new SqlCommand();
			spMoveStatus = new SqlCommand();
			spMoveInlist = new SqlCommand();
			spMoveBadgeUpdate = new SqlCommand();
			// 
			// scVelriRex
			// 
			scVelriRex.FireInfoMessageEventOnUserErrors = false;
			// 
			// spMoveEvents
			// 
			spMoveEvents.CommandText = "ca_sp_MoveHostEventToLiveEvent";
			spMoveEvents.CommandType = CommandType.StoredProcedure;
			spMoveEvents.Connection = scVelriRex;
			spMoveEvents.Parameters.AddRange(new SqlParameter[] {
            new SqlParameter("BeforeDateTime", SqlDbType.DateTime),
            new SqlParameter("RecordsCopied", SqlDbType.BigInt, 0, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("RecordsDeleted", SqlDbType.BigInt, 0, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("TotalToMove", SqlDbType.BigInt, 0, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("ServerName", SqlDbType.VarChar),
            new SqlParameter("DatabaseName", SqlDbType.VarChar)});
			// 
			// spMoveStatus
			// 
			spMoveStatus.CommandText = "ca_sp_MoveHostStatusToLiveEventStatus";
			spMoveStatus.CommandType = CommandType.StoredProcedure;
			spMoveStatus.Connection = scVelriRex;
			spMoveStatus.Parameters.AddRange(new SqlParameter[] {
            new SqlParameter("BeforeDateTime", SqlDbType.DateTime),
            new SqlParameter("RecordsCopied", SqlDbType.BigInt, 0, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("RecordsDeleted", SqlDbType.BigInt, 0, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("TotalToMove", SqlDbType.BigInt, 0, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("ServerName", SqlDbType.VarChar),
            new SqlParameter("DatabaseName", SqlDbType.VarChar)});
			// 
			// spMoveInlist
			// 
			spMoveInlist.CommandText = "ca_sp_MoveHostInlistToLiveEventInlist";
			spMoveInlist.CommandType = CommandType.StoredProcedure;
			spMoveInlist.Connection = scVelriRex;
			spMoveInlist.Parameters.AddRange(new SqlParameter[] {
            new SqlParameter("BeforeDateTime", SqlDbType.DateTime),
            new SqlParameter("RecordsCopied", SqlDbType.BigInt, 0, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("RecordsDeleted", SqlDbType.BigInt, 0, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("TotalToMove", SqlDbType.BigInt, 0, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("ServerName", SqlDbType.VarChar),
            new SqlParameter("DatabaseName", SqlDbType.VarChar)});
			// 
			// spMoveBadgeUpdate
			// 
			spMoveBadgeUpdate.CommandText = "ca_sp_MoveHostBadgeUpdateToLiveConfigBadgeUpdate";
			spMoveBadgeUpdate.CommandType = CommandType.StoredProcedure;
			spMoveBadgeUpdate.Connection = scVelriRex;
			spMoveBadgeUpdate.Parameters.AddRange(new SqlParameter[] {
            new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("BeforeDateTime", SqlDbType.DateTime, 8),
            new SqlParameter("RecordsCopied", SqlDbType.BigInt, 8, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("RecordsDeleted", SqlDbType.BigInt, 8, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("TotalToMove", SqlDbType.BigInt, 8, ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null),
            new SqlParameter("ServerName", SqlDbType.VarChar, 64),
            new SqlParameter("DatabaseName", SqlDbType.VarChar, 64)});
		}

		public DataPumpService()
		{
			InitializeComponent();
			fErrorCount = 0;
			fCASettings = new CardAccessSettings();
			Logger.ModuleName = "VelriRex.Zenmezo.Core.DataPumpService";
			Logger.LogFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\VelriRex.Zenmezo.Core.DataPumpService.txt";
			Initialize();
			// DBServiceInterval is in seconds, so a value of 30 gives a 30000 ms interval; the
			// timer stays off until Start is called.
			tmr = new Timer((double)(fCASettings.DBServiceInterval * 1000));   //in milliseconds
			tmr.Elapsed += OnElapsedTime;
		}

		void OnElapsedTime(object source, ElapsedEventArgs e)
		{
			DateTime now = DateTime.UtcNow;
			// The timer is switched off for the whole tick so that a slow run can't overlap with
			// the next Elapsed event.
			tmr.Enabled = false;

			try
			{
				// The connection is checked again before each step, so one that drops partway
				// through the tick is reopened for the next step.
				if (OpenConnection())
				{
					MoveHostEventData(now);
				}

				if (OpenConnection())
				{
					MoveHostEventStatusData(now);
				}

				if (OpenConnection())
				{
					MoveHostEventInlistData(now);
				}

				if (OpenConnection())
				{
					MoveHostConfigBadgeUpdateData(now);
				}
			}
			catch (Exception ex)
			{
				Logger.LogToFile("OnElapsedTime : " + ex.Message);
				fErrorCount++;
			}
			finally
			{
				scVelriRex.Close();
				// One failed tick can reach the limit on its own: if the server can't be reached,
				// all four open attempts fail and the count goes up by 4.
				CheckInitializeRule();
				if (!_stop)
				{
					tmr.Enabled = true;
				}
			}
		}

		bool OpenConnection()
		{
			if (string.IsNullOrEmpty(fCASettings.LiveCOMDBServer))
			{
				return false;
			}
			// An empty server name returns false before any attempt and does not raise the error
			// count, so it never triggers a reload.
			if (scVelriRex.State == ConnectionState.Open)
			{
				return true;
			}

			try
			{
				// A broken connection has to be closed before Open will work on it again.
				if (scVelriRex.State == ConnectionState.Broken)
				{
					scVelriRex.Close();
					scVelriRex.Open();
				}
				else if (scVelriRex.State == ConnectionState.Closed)
				{
					scVelriRex.Open();
				}

				// Logs only when the state changes: fail, fail, succeed writes one error entry and
				// then one information entry.
				if (currentlogstate == WriteConnectionLog.None
					|| currentlogstate == WriteConnectionLog.FailedLog)
				{
					currentlogstate = WriteConnectionLog.SuccessLog;
					Logger.LogToEventLog(LanguageLoader.GetText("String_Database") + " "
						 + LanguageLoader.GetText("String_Server") + " "
						 + LanguageLoader.GetText("String_Connected")
						 + ".", EventLogEntryType.Information);
				}
			}
			catch (Exception)
			{
				if (currentlogstate == WriteConnectionLog.None
					|| currentlogstate == WriteConnectionLog.SuccessLog)
				{
					currentlogstate = WriteConnectionLog.FailedLog;
					Logger.LogToEventLog(LanguageLoader.GetText("String_Database") + " "
						+ LanguageLoader.GetText("String_Server") + " "
						+ LanguageLoader.GetText("String_connection_failed") + ".", EventLogEntryType.Error);
				}
				fErrorCount++;
			}
			// The result is read from the connection state itself, so it is false after a caught
			// failure.
			return (scVelriRex.State == ConnectionState.Open);
		}

		public void Start()
		{
			// Resetting to None makes sure the first outcome after a start is always logged.
			currentlogstate = WriteConnectionLog.None;
			tmr.Enabled = true;
			_stop = false;
		}

		public void Stop()
		{
			tmr.Enabled = false;
			_stop = true;
		}

		public void MoveHostEventData(DateTime BeforeDateTime)
		{
			if (csbl != null)
			{
				csbl.MoveHostEventData(BeforeDateTime);
			}
		}

		public void MoveHostEventInlistData(DateTime BeforeDateTime)
		{
			if (csbl != null)
			{
				csbl.MoveHostEventInlistData(BeforeDateTime);
			}
		}

		public void MoveHostConfigBadgeUpdateData(DateTime BeforeDateTime)
		{
			if (csbl != null)
			{
				csbl.MoveHostConfigBadgeUpdateData(BeforeDateTime);
			}
		}

		public void MoveHostEventStatusData(DateTime BeforeDateTime)
		{
			if (csbl != null)
			{
				csbl.MoveHostEventStatusData(BeforeDateTime);
			}
		}

		string liveConfigDatabase;
		/// <summary>
		/// Loaded on first read: it asks ClientData first, then falls back to the settings file
		/// when that leaves the field empty.
		/// </summary>
		public string LiveConfigDatabase
		{
			get
			{
				if (string.IsNullOrEmpty(liveConfigDatabase))
				{
					SetLiveConfigSettings();
				}
				if (string.IsNullOrEmpty(liveConfigDatabase))
				{
					liveConfigDatabase = fCASettings.LiveConfigurationDatabase;
				}
				return liveConfigDatabase;
			}
			set
			{
				liveConfigDatabase = value;
			}
		}

		string liveConfigServer;
		public string LiveConfigServer
		{
			get
			{
				if (string.IsNullOrEmpty(liveConfigServer))
				{
					SetLiveConfigSettings();
				}
				if (string.IsNullOrEmpty(liveConfigServer))
				{
					liveConfigServer = fCASettings.LiveConfigurationServer;
				}
				return liveConfigServer;
			}
			set
			{
				liveConfigServer = value;
			}
		}

		void SetLiveConfigSettings()
		{
			try
			{
				if (ClientData.EnsureConnectionSetup(false, false))
				{
					// The fields are filled through ref arguments, and the setters only store the
					// value, so calling them here cannot lead back into the getters.
					ClientData.GetLiveConfigDBSettings(ref liveConfigServer, ref liveConfigDatabase);
					LiveConfigDatabase = liveConfigDatabase;
					LiveConfigServer = liveConfigServer;
				}
			}
			catch (Exception ex)
			{
				Logger.LogToEventLog("SetLiveConfigSettings : " + ex.Message, EventLogEntryType.Error);
			}
		}

		void SetLiveEventsSettings()
		{
			try
			{
				if (ClientData.EnsureConnectionSetup(false, false))
				{
					ClientData.GetLiveEventDBSettings(ref liveEventsServer, ref liveEventsDatabase);
					LiveEventsDatabase = liveEventsDatabase;
					LiveEventsServer = liveEventsServer;
				}
			}
			catch (Exception ex)
			{
				Logger.LogToEventLog("SetLiveEventsSettings : " + ex.Message, EventLogEntryType.Error);
			}
		}

		string liveEventsDatabase;
		string LiveEventsDatabase
		{
			get
			{
				if (string.IsNullOrEmpty(liveEventsDatabase))
				{
					SetLiveEventsSettings();
				}
				if (string.IsNullOrEmpty(liveEventsDatabase))
				{
					liveEventsDatabase = fCASettings.LiveEventsDatabase;
				}
				return liveEventsDatabase;
			}
			set
			{
				liveEventsDatabase = value;
			}
		}

		string liveEventsServer;
		string LiveEventsServer
		{
			get
			{
				if (string.IsNullOrEmpty(liveEventsServer))
				{
					SetLiveEventsSettings();
				}
				if (string.IsNullOrEmpty(liveEventsServer))
				{
					liveEventsServer = fCASettings.LiveEventsServer;
				}
				return liveEventsServer;
			}
			set
			{
				liveEventsServer = value;
			}
		}

		public void CheckInitializeRule()
		{
			// The limit is three, and Initialize clears the count only when it succeeds, so a
			// reload that keeps failing runs again after each later tick.
			if (fErrorCount >= 3)
			{
				Initialize();
			}
		}

		void Initialize()
		{
			try
			{
				fCASettings.LoadEsfFile();
				SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
				sqlBuilder.ApplicationName = "VelriRex.DataPump";
				if (string.IsNullOrEmpty(fCASettings.LiveCOMDBServer))
				{
					Logger.LogToEventLog("Initialize : COM Database Server is empty.", EventLogEntryType.Information);
				}
				sqlBuilder.DataSource = fCASettings.LiveCOMDBServer;
				sqlBuilder.InitialCatalog = fCASettings.LiveCOMDBDatabase;
				// Windows integrated security is used unless both the user name and the password
				// are set.
				if (string.IsNullOrEmpty(fCASettings.DatabaseUserName) || string.IsNullOrEmpty(fCASettings.ComDatabasePassword))
				{
					sqlBuilder.IntegratedSecurity = true;
				}
				else
				{
					sqlBuilder.IntegratedSecurity = false;
					sqlBuilder.UserID = fCASettings.DatabaseUserName;
					sqlBuilder.Password = fCASettings.ComDatabasePassword;
				}
				sqlBuilder.ConnectTimeout = 30; // 30 Seconds
				scVelriRex.ConnectionString = sqlBuilder.ToString();

				fErrorCount = 0;
			}
			catch (Exception ex)
			{
				Logger.LogToEventLog("Initialize : " + ex.Message, EventLogEntryType.Error);
			}
		}
	}
}
