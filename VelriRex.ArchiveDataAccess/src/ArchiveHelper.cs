/*
 * Copies a live configuration database into an archive database with SQL Server Management
 * Objects, and backs databases up to a file. The constructor loads the settings file and copies
 * the live servers, databases and credentials into the static ConfigurationArchive and
 * EventsArchive classes, which are shared across the process. The archive server and database
 * fields, which GetArchiveSettings reads from the live ArchiveSettings table, must be set before
 * DoConfigurationArchive runs. DoConfigurationArchive then clears and refills each archive table.
 * Failures in the public methods are caught and written to the Windows event log, so callers see
 * them only through return values, sError or the log.
 */
#region NameSpaces
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.IO;
using System.Diagnostics;

using VelriRex.KnownObjects;
using Microsoft.Win32;

using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;

using CardAccess.Settings;

#endregion NameSpaces
namespace VelriRex.ArchiveDataAccess
{
	public class ArchiveHelper
	{
		#region Events
		/// <summary>
		/// Raised once for each SMO data-transfer event during DoConfigurationArchive, with the
		/// transfer event type cast to int and its message.
		/// </summary>
		public event TransferEventsData OnTransferEvents;
		public delegate void TransferEventsData(int progress, string message);
		#endregion

		/// <summary>
		/// Loaded once by the constructor. Its values are copied into the static archive classes
		/// and are not read again afterwards.
		/// </summary>
		private CardAccessSettings settingsfile;

		/// <summary>
		/// CTOR
		/// </summary>
		public ArchiveHelper()
		{
			settingsfile = new CardAccessSettings();
			// Settings are pushed into static classes at construction, so each new ArchiveHelper
			// overwrites the live values that any earlier instance set.
			LoadSettings();
		}

		/// <summary>
		/// Loads Archive settings
		/// </summary>
		private void LoadSettings()
		{			
			// The file must be loaded before any of its properties are read below.
			settingsfile.LoadEsfFile();
			ConfigurationArchive.LiveServer = settingsfile.LiveConfigurationServer;
			ConfigurationArchive.LiveDatabase = settingsfile.LiveConfigurationDatabase;
			// Both archives use the same user name, but the events archive takes its password from
			// EventDatabasePassword instead of DatabasePassword.
			ConfigurationArchive.LiveUser = settingsfile.DatabaseUserName;
			ConfigurationArchive.LivePassword = settingsfile.DatabasePassword;

			EventsArchive.LiveServer = settingsfile.LiveEventsServer;
			EventsArchive.LiveDatabase = settingsfile.LiveEventsDatabase;
			EventsArchive.LiveUser = settingsfile.DatabaseUserName;
			EventsArchive.LivePassword = settingsfile.EventDatabasePassword;

		}

		#region Configuration Archive
		/// <summary>
		/// Get the Destination server and database
		/// </summary>
		public void GetArchiveSettings()
		{
			try
			{
				string connectionString = GetConnectionString(ConfigurationArchive.LiveServer, ConfigurationArchive.LiveDatabase, ConfigurationArchive.LiveUser, ConfigurationArchive.LivePassword);
				// Only the first row of ArchiveSettings is used. ExecuteData returns an empty
				// DataSet instead of throwing, so a failed query leaves Tables.Count at 0 and the
				// archive fields unchanged. A table with no rows throws at Rows[0], and that
				// exception is logged by the catch below.
				DataSet ds = ExecuteData("Select ArchiveConfigServer,ArchiveConfigDatabase,ArchiveEventsServer,ArchiveEventsDatabase,DBFileSize,EventsToRetain from ArchiveSettings", connectionString);
				if(ds != null)
				{
					if(ds.Tables.Count > 0)
					{
						ConfigurationArchive.ArchiveServer = ds.Tables[0].Rows[0]["ArchiveConfigServer"].ToString();
						ConfigurationArchive.ArchiveDatabase = ds.Tables[0].Rows[0]["ArchiveConfigDatabase"].ToString();
						EventsArchive.ArchiveServer = ds.Tables[0].Rows[0]["ArchiveEventsServer"].ToString();
						EventsArchive.ArchiveDatabase = ds.Tables[0].Rows[0]["ArchiveEventsDatabase"].ToString();
					}								
				}
			}
			catch(Exception ex)
			{
				WriteToEventLog("GetArchiveSettings",ex.Message, 0);
			}

		}
		/// <summary>
		/// Archives configuration data with an SMO transfer
		/// </summary>
		public bool DoConfigurationArchive()
		{
			bool retValue = false;
			ServerConnection serverConnection = null;

            try
			{
				serverConnection = new ServerConnection();
				// A non-empty live user selects a SQL login; an empty one selects Windows
				// authentication.
				if(ConfigurationArchive.LiveUser.Length > 0)
				{
					serverConnection.LoginSecure = false;
					serverConnection.Login = ConfigurationArchive.LiveUser;
					serverConnection.Password = ConfigurationArchive.LivePassword;
				}
				else
				{
					serverConnection.LoginSecure = true;
				}

                serverConnection.ServerInstance = ConfigurationArchive.LiveServer;
                // If the first connect fails, it is retried with Windows authentication. If that
                // also fails, the failure is only logged and execution continues.
                try
                {
                    serverConnection.Connect();
                }
                catch (Exception ex)
                {
                    
                    serverConnection.LoginSecure = true;
                    try
                    {
                        serverConnection.Connect();
                    }
                    catch (Exception win_ex)
                    {
                        ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", ExceptionHelper.GetFullExceptionString(win_ex), 0);
                    }
                }

				Server myServer = new Server(serverConnection);
				// The Databases indexer yields null when no database has that name, which leads to
				// the not-found branch below.
				Database myDb = myServer.Databases[ConfigurationArchive.LiveDatabase];
				if(myDb != null)
				{
					Transfer myTransfer = new Transfer(myDb);
                    // Archive triggers are disabled for the bulk copy and re-enabled once
                    // TransferData finishes, whether or not it throws.
                    DataAccessClass.EnableAllDBTriggers(ConfigurationArchive.ArchiveServer, ConfigurationArchive.ArchiveDatabase, false);
					myTransfer.DataTransferEvent += new DataTransferEventHandler(myTransfer_DataTransferEvent);
					
					// Every live table is considered except guiplugins and DBAudit, matched
					// case-insensitively, so "GuiPlugins" is skipped as well. A table is added to
					// the transfer only after its archive copy was emptied, so copied rows replace
					// the archive table's contents instead of adding to them.
					for(int i = 0; i < myDb.Tables.Count; i++)
					{
						if(	!string.Compare("guiplugins", myDb.Tables[i].Name, true).Equals(0)  &&
							!string.Compare("DBAudit", myDb.Tables[i].Name, true).Equals(0) )
						{
							if(this.DeleteDestinationData(myDb.Tables[i].Name))
							{
								myTransfer.ObjectList.Add(myDb.Tables[i]);
							}
						}
					}

					// Only the data is transferred: no indexes, keys or triggers
					myTransfer.Options.ClusteredIndexes=false;
					myTransfer.Options.DriAll=false;
					myTransfer.Options.Indexes=false;
					myTransfer.Options.Triggers=false;
					myTransfer.Options.IncludeIfNotExists=false;
					myTransfer.Options.DriDefaults=false;
					myTransfer.Options.DriAllKeys=false;
					myTransfer.Options.WithDependencies=false;
					myTransfer.DestinationServer = ConfigurationArchive.ArchiveServer;
					myTransfer.DestinationDatabase = ConfigurationArchive.ArchiveDatabase;

                    // Destination credentials are set only when an archive user name exists;
                    // otherwise the transfer keeps its default login.
                    if (ConfigurationArchive.UserName != null)
                    {
                        myTransfer.DestinationLogin = ConfigurationArchive.UserName;
                        myTransfer.DestinationPassword = ConfigurationArchive.Password;
                    }

					// Mirrors the final mode of the source connection, so after a fallback to
					// Windows authentication the destination also uses Windows authentication.
					myTransfer.DestinationLoginSecure = serverConnection.LoginSecure;
					myTransfer.DropDestinationObjectsFirst = false;
                    // The transfer script is written as ConfigurationData.sql in the folder of the
                    // executing assembly, and later scripting errors do not stop it.
                    string scriptfile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    myTransfer.Options.FileName = scriptfile = scriptfile + "\\ConfigurationData.sql";
					myTransfer.Options.ContinueScriptingOnError = true;
					
					ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", "Auto Archive of Configuration Started", 1);
					// With CopyAllObjects off, only the tables added to ObjectList above are
					// transferred.
					myTransfer.CopyAllObjects = false;
					myTransfer.CopyData = true;
					try
					{
						myTransfer.TransferData();
					}
					finally
					{
						DataAccessClass.EnableAllDBTriggers(ConfigurationArchive.ArchiveServer, ConfigurationArchive.ArchiveDatabase, true);
					}
                    ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", "Auto Archive of Configuration Ended", 1);

					// Reached only when TransferData returned without throwing. An exception skips
					// the end log entry and falls through to the outer catch, which returns false.
					retValue = true;
				}
				else
				{
					retValue = false;
                    ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", ArchiveSettings.ConfigSourceDatabase + " not found on " +  ArchiveSettings.ConfigSourceServer, 0);
				}
					
				myServer = null;
				// The server object is released and the connection closed on the normal path. The
				// catch below also disconnects, but only if the connection was created.
				serverConnection.Disconnect();
				return retValue;
			}
			catch(Exception ex)
			{
				ArchiveSettings.WriteToEventLog("ArchiveConfigurationData", ExceptionHelper.GetFullExceptionString(ex), 0);
				if(serverConnection != null)
					serverConnection.Disconnect();
				return false;
			}
		
		}

		/// <summary>
		/// Forwards SMO progress to OnTransferEvents subscribers and does nothing when there are
		/// none.
		/// </summary>
		private void myTransfer_DataTransferEvent(object sender, DataTransferEventArgs e)
		{
			if(this.OnTransferEvents != null)
			{
				OnTransferEvents((int)e.DataTransferEventType, e.Message);
			}
		}

		/// <summary>
		/// deletes the contents of the table in destination server
		/// </summary>
		/// <param name="tablename"></param>
		private bool DeleteDestinationData(string tablename)
		{
			bool retValue = false;
			ServerConnection serverConnection = null;
			try
			{
				serverConnection = new ServerConnection();
                // A null archive user name selects Windows authentication. Any non-null value,
                // even an empty string, is used as a SQL login.
                if (ConfigurationArchive.UserName != null)
				{
					serverConnection.LoginSecure = false;
                    serverConnection.Login = ConfigurationArchive.UserName;
					serverConnection.Password = ConfigurationArchive.Password;
				}
				else
				{
					serverConnection.LoginSecure = true;
				}
				serverConnection.ServerInstance = ConfigurationArchive.ArchiveServer;
			    
                try
				{
                    serverConnection.Connect();
				}
				catch(Exception ex)
				{
					serverConnection.LoginSecure = true;
					try
					{
						serverConnection.Connect();
					}
					catch(Exception win_ex)
					{
                        ArchiveSettings.WriteToEventLog("DeleteDestinationData",ExceptionHelper.GetFullExceptionString(win_ex),0);					
					}
				}
				
				Server desServer = new Server(serverConnection);
				Database desDb = desServer.Databases[ConfigurationArchive.ArchiveDatabase];
				if(desDb != null)
				{
					// Closing brackets are doubled inside the bracketed name, so a table named a]b
					// becomes [a]]b].
					desDb.ExecuteNonQuery("delete from [" + tablename.Replace("]", "]]") + "]");
					retValue = true;
				}
				
				desServer = null;
				serverConnection.Disconnect();
				return retValue;
			}
			catch(Exception ex)
			{
				ArchiveSettings.WriteToEventLog("DeleteDestinationData",ExceptionHelper.GetFullExceptionString(ex), 0);
				if(serverConnection != null)
					serverConnection.Disconnect();
				return false; 
			}
		
		}
		#endregion

		#region Events Archive
		public void DoEventsArchive()
		{
			try
			{				
			}
            catch (Exception ex)
            {
                WriteToEventLog("DoEventsArchive", ex.Message, 0);
            }
		}
		#endregion

		#region Auto Archive

		private void DoAutoArchive()
		{
			try
			{
			}
			catch (Exception ex)
			{
				WriteToEventLog("DoAutoArchive",ex.Message, 0);
			}
		}

		#endregion

		#region Utility Functions
		/// <summary>
		/// Builds a connection string that names the application and the local machine. An empty
		/// user switches on integrated security; for example, user "" gives Windows authentication
		/// even though UserID and Password were set. The user must not be null, because its Length
		/// is read.
		/// </summary>
		private string GetConnectionString(string server, string database, string user, string pwd)
		{
			SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder();
            sqlConnectionStringBuilder.ApplicationName = "CardAccess.ArchiveService";
			sqlConnectionStringBuilder.DataSource = server;
			sqlConnectionStringBuilder.InitialCatalog = database;
			sqlConnectionStringBuilder.WorkstationID = Constants.MachineName;
			sqlConnectionStringBuilder.UserID = user;
			sqlConnectionStringBuilder.Password = pwd;
			if(user.Length == 0)
			{ sqlConnectionStringBuilder.IntegratedSecurity = true;	}

			return sqlConnectionStringBuilder.ConnectionString;
		}

		/// <summary>
		/// Fills a DataSet from the query. The connection is closed on both paths, and on failure
		/// the query and exception are logged and an empty DataSet is returned, so callers never
		/// get null.
		/// </summary>
		private DataSet ExecuteData(string query, string connstr)
		{
			SqlConnection connection = new SqlConnection();
			connection.ConnectionString = connstr;	
			try
			{
				connection.Open();
				SqlDataAdapter sqlData = new SqlDataAdapter(query, connection);
				DataSet ds = new DataSet();
				sqlData.Fill(ds);
				
				connection.Close();
				return ds;
			}
			catch(Exception ex)
			{
				connection.Close();
				DataSet tempDS = new DataSet();
                ArchiveSettings.WriteToEventLog("ExecuteData - " + query, ExceptionHelper.GetFullExceptionString(ex), 0);
				return tempDS;
			}
		}

		#endregion

		#region Event Log Methods

		/// <summary>
		/// Writes the entry as information, which is message type 1.
		/// </summary>
		public static void WriteToEventLog(string methodsource, string eventmessage)
		{
			WriteToEventLog(methodsource, eventmessage, 1);
		}

		/// <summary>
		/// Makes sure the event source exists, creating it under the Application log if needed. If
		/// the lookup or the creation fails, the write is still tried without a source. Every
		/// exception here is swallowed, so logging never throws back to the caller.
		/// </summary>
		public static void WriteToEventLog(string messagaSource, string eventMessage, int messageType)
		{
			string sClassEventLogName = "CardAccess.ArchiveHelper";

			eventMessage = messagaSource + " - " + eventMessage;

			bool vsourceexist;
			try
			{
				vsourceexist = EventLog.SourceExists(sClassEventLogName);
			}
			catch
			{
				vsourceexist = false;
			}

			if(!vsourceexist)
			{
				try
				{
					EventLog.CreateEventSource(sClassEventLogName,"Application");
					vsourceexist = true;
				}
				catch
				{
					vsourceexist = false;
				}
			}
			try
			{
				EventLog oEventLog = new EventLog();
				if(vsourceexist) 
					oEventLog.Source = sClassEventLogName;
				// 0 writes an error, 1 information and 2 a warning. Any other value writes
				// nothing.
				switch(messageType)
				{
					case 0:
						oEventLog.WriteEntry(eventMessage, EventLogEntryType.Error, 10110 ,4);
						break;

					case 1:
						oEventLog.WriteEntry(eventMessage, EventLogEntryType.Information, 10110 ,4);
						break;

					case 2:
						oEventLog.WriteEntry(eventMessage, EventLogEntryType.Warning, 10110 ,4);
						break;
				}
			}
			catch
			{

			}
		}
		#endregion

		#region backup db

		/// <summary>
		/// backup database into backup file from server
		/// </summary>
		/// <param name="Server"></param>
		/// <param name="DBName"></param>
		/// <param name="BackupPath"></param>
		/// <param name="sError"></param>
		/// <returns></returns>
		public int BackupSmoDatabase(string Server, string DBName, string BackupPath, string userName, string password, ref string sError)
		{
			int nReturn = -1;
			string sComputer = "LOCAL Computer";
			try
			{
				ServerConnection connection = null;
				// Without a user name, the connection uses Windows authentication.
				if (string.IsNullOrEmpty(userName))
					connection = new ServerConnection(Server);
				else
                    connection = new ServerConnection(Server, userName, password);

				Microsoft.SqlServer.Management.Smo.Server srv = new Microsoft.SqlServer.Management.Smo.Server(connection);
				Backup bkp = new Backup();
				bkp.Devices.AddDevice(BackupPath, Microsoft.SqlServer.Management.Smo.DeviceType.File);
				bkp.Database = DBName;
				bkp.Action = BackupActionType.Database;
				// Initialize overwrites any backup sets already in the file instead of appending,
				// and progress is reported every 10 percent.
				bkp.Initialize = true;
				bkp.PercentCompleteNotification = 10;
				bkp.PercentComplete +=new PercentCompleteEventHandler(bkp_PercentComplete);
				bkp.SqlBackup(srv);
			}
			catch(Exception ex)
			{
				sError = ex.Message;
				ArchiveHelper.WriteToEventLog("BackupSmoDatabase",sError);
			}
			return nReturn;
		}

		private void bkp_PercentComplete(object sender, PercentCompleteEventArgs e)
		{
		}

		#endregion
	}

    #region ArchiveSettings
    /// <summary>
    /// Process-wide live and archive connection details for the configuration archive. The
    /// constructor fills the live fields and GetArchiveSettings fills the archive server and
    /// database.
    /// </summary>
    public static class ConfigurationArchive
    {
        public static string LiveServer { get; set; }
        public static string LiveDatabase { get; set; }
        public static string LiveUser { get; set; }
        public static string LivePassword { get; set; }
        public static string ArchiveServer { get; set; }
        public static string ArchiveDatabase { get; set; }
        /// <summary>
        /// Destination credentials for the transfer and the deletes. A null UserName means Windows
        /// authentication on the archive server.
        /// </summary>
        public static string UserName { get; set; }
        public static string Password { get; set; }
    }

    /// <summary>
    /// The same set of details for the events archive, plus EventsToRetain.
    /// </summary>
    public static class EventsArchive
    {
        public static string LiveServer { get; set; }
        public static string LiveDatabase { get; set; }
        public static string LiveUser { get; set; }
        public static string LivePassword { get; set; }
        public static string ArchiveServer { get; set; }
        public static string ArchiveDatabase { get; set; }
        public static string UserName { get; set; }
        public static string Password { get; set; }
        public static int EventsToRetain { get; set; }
    }
    #endregion
}
