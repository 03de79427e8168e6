/*
 * Builds Enterprise Library Database objects for the live event, live configuration and COM
 * databases, choosing SQL Server or Oracle from the settings loaded in the constructor, and runs
 * queries through them. Named queries go through the seven-argument GetDBQueryEx, which turns the
 * name into SQL text with QueryStringProvider and the reader last stored by SetXmlFileName or
 * SqlXmlPathName, binds the parameters (Guids become strings for Oracle), may add an OperatorId
 * parameter, and fills a DataSet. Raw SQL text goes through GetSQLQuery instead, with no name
 * lookup. Databases for nonzero company numbers are created on first request and kept in two
 * per-company caches. Most methods log exceptions and return null, false, an empty string or a
 * default database instead of throwing.
 */
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using System;
using CardAccess.Settings;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Collections;

using VelriRex.KnownObjects;
using System.Data.Common;
using System.Data.SqlClient;
using VelriRex.Logging;
using System.Security.Cryptography;
using System.Threading;

namespace VelriRex.BL.ServerDataHandler
{
	public abstract partial class BaseDatabaseHandler : MarshalByRefObject, IDisposable
    {

        #region Private Fields
        private TableKeyCollection tableKeyList = new TableKeyCollection();
        /// <summary>
        /// Configuration databases keyed by company number, filled by GetLiveConfigDb the first
        /// time a nonzero company is asked for and reused after that.
        /// </summary>
        private ConnCollection connListLiveConfig = new ConnCollection();
        /// <summary>
        /// Event databases keyed by company number, filled the same way by GetLiveEventDb and kept
        /// apart from the configuration cache.
        /// </summary>
        private ConnCollection connListLiveEvent = new ConnCollection();
        /// <summary>
        /// Created on first read of the PasswordValidator property and reset to null by
        /// InvalidatePasswordValidator, so the next read builds a new one.
        /// </summary>
        private PasswordValidator passwordValidator = null;
        private object _objGetDBQueryExLock = new object();
        private object lockDBExecStoredProc = new object();
        private string _ConfigDBLinkName = string.Empty;
        /// <summary>
        /// Source of named query text for GetDBQueryEx, replaced by each SetXmlFileName and
        /// SqlXmlPathName call.
        /// </summary>
        private SqlXmlReader xmlRdr;
        /// <summary>
        /// Set only by the two-file SetXmlFileName overload.
        /// </summary>
        private SqlXmlReader xmlLiveEventRdr;

        /// <summary>
        /// Default databases built by SetUpMsSQL or SetUpOracle. If that setup throws, any not yet
        /// assigned stay null. Company 0 and empty alternate server or database names fall back to
        /// them.
        /// </summary>
        private Database liveConfigDB;
        private Database comDB;
        private Database liveEventsDB;

        /// <summary>
        /// Set by Dispose and checked only before suppressing finalization.
        /// </summary>
        private bool disposed;
        private CardAccess.Settings.CardAccessSettings settings;
        /// <summary>
        /// Placeholders are server, database, user, password and the GetAppName value.
        /// GetConnString uses this form only when both user and password are non-empty.
        /// </summary>
        private const string msSqlConnStr = "Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3};Application Name={4}";
        /// <summary>
        /// Integrated security form, used when the user or the password is null or empty.
        /// Placeholder 2 is the application name.
        /// </summary>
        private const string msSqlConnStrWin = "Data Source={0};Initial Catalog={1};Persist Security Info=True;Integrated Security=True;Application Name={2}";
        
        /// <summary>
        /// The Oracle form takes only server, user and password, so the database name passed to
        /// GetConnString does not appear in the result.
        /// </summary>
        private const string oracleConnStr = "Data Source={0};Persist Security Info=True;User ID={1};Password={2};Unicode=True";
        private const string ADMIN_OPER_ID = "1EEB696C-0E28-4702-8598-C379C95B45E1";
        private int ParentAuditId = 0;

        private Guid mOperatorId;
        private Guid mPartitionID;
        private Dictionary<string, string> _SQL;
        private SortedDictionary<string, string> reportDataColl;
        #endregion
        #region Protected Methods
        /// <summary>
        /// Loads the settings file, copies its command timeout, then builds the three default
        /// databases for the configured technology. logConnStr is only forwarded to the setup
        /// method. Setup errors are logged inside SetUpMsSQL or SetUpOracle, but an exception from
        /// creating or loading the settings is not caught here and leaves the constructor.
        /// </summary>
        protected BaseDatabaseHandler(bool logConnStr)
        {
            if (Log != null && Log.IsDebugEnabled) Log.Debug("BaseDatabaseHandler() constructor Started");

            settings = new CardAccessSettings();
            settings.LoadEsfFile();
            SqlCmdTimeout = settings.SqlCmdTimeout;
            // doMSSQL reads the settings, so they must be loaded before this branch.
            if (doMSSQL())
            {
                SetUpMsSQL(logConnStr);
            }
            else
            {
                SetUpOracle(logConnStr);
            }

            if (Log != null && Log.IsDebugEnabled) Log.Debug("BaseDatabaseHandler() constructor completed");
            
        }

        /// <summary>
        /// Same as passing false, so the setup methods get a false flag.
        /// </summary>
        protected BaseDatabaseHandler()
            : this(false)
        {
        }


        #region IDisposable Pattern
        /// <summary>
        /// Dispose(true) only marks the instance disposed and suppresses finalization. The Database
        /// objects and the cached company connections are not touched here.
        /// </summary>
        public void Dispose()
        {
             Dispose(true);
        }

        private void Dispose(bool Managed)
        {
            if (!this.disposed)
            {
                if (Managed)
                {
                    GC.SuppressFinalize(this);
                }
            }
            // Set outside the check, so later calls only set the flag again.
            this.disposed = true;
        }
        #endregion

        /// <summary>
        /// Returns ComDB (CARDCOM SQL database); this is (mostly) marking exactly which DB is being connected to as we seem to have needs to connect to multiple DBs
        /// </summary>
        public Database ComDB
        {
            get { return comDB; }
        }

        /// <summary>
        /// A new settings object is used by later GetConnString, doMSSQL and company lookups, but
        /// the three default databases made in the constructor are not rebuilt.
        /// </summary>
        public CardAccessSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        /// <summary>
        /// Gets the PasswordValidator used to determine whether a password meets requirements.
        /// </summary>
        /// <value>
        /// Never returns null.
        /// </value>
        /// <seealso cref="InvalidatePasswordValidator"/>

        public PasswordValidator PasswordValidator   
        { 
            // Note:  This should never be null because this is only used to validate.
            get
            {
                if (this.passwordValidator == null) // Note:  Caching - Cache this for performance
                {
                    // Built with false, three zeros and an empty string, which PasswordValidator
                    // interprets. InvalidatePasswordValidator makes the next read create a fresh
                    // one with the same arguments.
                    this.passwordValidator = new PasswordValidator(false, 0, 0, 0, string.Empty);
                }

                return this.passwordValidator; 
            }
        } // PasswordValidator (get)

        /// <summary>
        /// Invalidates the PasswordValidator, forcing it to be recreated on its next use.
        /// </summary>
        public void InvalidatePasswordValidator()
        {
            this.passwordValidator = null;
        }

        protected Database LiveEventsDB
        {
            get { return liveEventsDB; }
        }

        protected Database LiveConfigDB
        {
            get { return liveConfigDB; }
        }

		/// <summary>
		/// Overridable name written into the Application Name part of each SQL Server connection
		/// string that GetConnString builds. The Oracle form does not use it.
		/// </summary>
		protected virtual string GetAppName
		{
			get
			{
				return "CardAccess.MBL";
			}
		}

        #region Set Up Methods
        
        

        /// <summary>
        /// All three strings share DatabaseUserName. Events use EventDatabasePassword, while
        /// configuration and COM use DatabasePassword. Events are assigned first and COM last, so
        /// if a constructor throws, the databases assigned before it keep their new values and the
        /// rest stay as they were.
        /// </summary>
        private void SetUpMsSQL(bool logConnStr)
        {
            try
            {
                string liveEventsConnString = GetConnString(settings.LiveEventsServer, settings.LiveEventsDatabase,
                    settings.DatabaseUserName, settings.EventDatabasePassword);

                string liveConfigConnString = GetConnString(settings.LiveConfigurationServer, settings.LiveConfigurationDatabase,
                    settings.DatabaseUserName, settings.DatabasePassword);

                string cardComConnString = GetConnString(settings.LiveCOMDBServer, settings.LiveCOMDBDatabase,
                    settings.DatabaseUserName, settings.DatabasePassword);

                if (logConnStr)
                {
                    
                }

                this.liveEventsDB = new SqlDatabase(liveEventsConnString);
                this.liveConfigDB = new SqlDatabase(liveConfigConnString);
                this.comDB = new SqlDatabase(cardComConnString);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("SetUpMsSQL() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Tests a login against the master database by reading syslogins for that user. Any
        /// exception, such as a rejected login or an unreachable server, gives false. True means
        /// only that the query ran, whether or not a row matched. An empty user or password makes
        /// GetConnString use integrated security, so the check then applies to the process
        /// identity.
        /// </summary>
        public bool TryConnection(string dbServer, string userName, string password)
        {
            var isSuccessful = false;

            try
            {
                var connString = GetConnString(dbServer, "Master", userName, password);

                var connTempDb = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(connString);

                var ds = new DataSet();

                // The user name is bound as a parameter instead of being written into the query
                // text.
                var dbCommand = connTempDb.GetSqlStringCommand("SELECT * FROM master.dbo.syslogins WHERE loginname = @userName");
                connTempDb.AddInParameter(dbCommand, "userName", DbType.String, userName);
                connTempDb.LoadDataSet(dbCommand, ds, "test");

                // Reached only when LoadDataSet did not throw. The loaded DataSet is not examined.
                isSuccessful = true;
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("TryConnection(dbServer, userName, password) Error: {0}", ex);
            }

            return isSuccessful;
        }

                /// <summary>
        /// Tries the connection.
        /// </summary>
        /// <param name="dbServer">The db server.</param>
        /// <param name="database">The database.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        public bool TryConnection(string dbServer, string database, string userName, string password)
        {
            // Tests that the login can open the given database. SELECT 1 needs no table, and the
            // 10-second command timeout limits how long the test query may run.
            var isSuccessful = false;

            try
            {
                var connString = GetConnString(dbServer, database, userName, password);

                var connTempDb = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(connString);

                var ds = new DataSet();

                // Any exception while building the database, opening the connection or running the
                // command is logged below and gives false.
                var dbCommand = connTempDb.GetSqlStringCommand("SELECT 1");
                dbCommand.CommandTimeout = 10;

                connTempDb.LoadDataSet(dbCommand, ds, "TEST");

                isSuccessful = true;
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("TryConnection(dbServer, database, userName, password) Error: {0}", ex);
            }

            return isSuccessful;
        }


        /// <summary>
        /// Tries to execute a command against the database, using the Timeout value set in the database connection
        /// If there is no error, connection is valid and command is supported by the version of SQL Server being used
        /// </summary>
        /// <param name="dbServer">The db server.</param>
        /// <param name="database">The database.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="table">The table.</param>
        /// <returns></returns>
        public bool TryConnection(string dbServer, string database, string userName, string password, string table)
        {
            bool isSuccessful = false;

            try
            {
                var connString = GetConnString(dbServer, database, userName, password);

                var connTempDb = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(connString);

                var ds = new DataSet();

                // TOP 1 1 returns at most one row holding the constant 1, so the test proves the
                // table exists and can be read without fetching its data. The table text goes into
                // the query exactly as passed.
                string query = string.Format("SELECT TOP 1 1 FROM {0}", table);
                System.Data.Common.DbCommand dbCommand = connTempDb.GetSqlStringCommand(query);

                dbCommand.CommandTimeout = 10;

                // The DataSet table is named after the table argument. Like the other overloads,
                // the method returns true only if this call does not throw.
                connTempDb.LoadDataSet(dbCommand, ds, table);

                isSuccessful = true;
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("TryConnection error - ex.Message: " + ex.Message + " | ex.StackTrace: " + ex.StackTrace);
            }

            return isSuccessful;
        }


        /// <summary>
        /// Builds the same three connection strings as SetUpMsSQL but wraps them in OracleDatabase.
        /// The database names are passed on, but the Oracle format drops them, so the server value
        /// alone selects the target.
        /// </summary>
        private void SetUpOracle(bool logConnStr)
        {
            try
            {
                string liveEventsConnString = GetConnString(settings.LiveEventsServer, settings.LiveEventsDatabase,
                    settings.DatabaseUserName, settings.EventDatabasePassword);

                string liveConfigConnString = GetConnString(settings.LiveConfigurationServer, settings.LiveConfigurationDatabase,
                    settings.DatabaseUserName, settings.DatabasePassword);

                string cardComConnString = GetConnString(settings.LiveCOMDBServer, settings.LiveCOMDBDatabase,
                    settings.DatabaseUserName, settings.DatabasePassword);

                
                if (logConnStr)
                {
                    
                }

                this.liveEventsDB = new OracleDatabase(liveEventsConnString);
                this.liveConfigDB = new OracleDatabase(liveConfigConnString);
                this.comDB = new OracleDatabase(cardComConnString);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("SetUpOracle() Error: {0}", ex);
            }
        }

        /// <summary>
        /// An exception while reading the technology is logged and treated as not MSSQL, which
        /// sends every caller down its Oracle branch. The settings are read again on each call, so
        /// a replaced Settings object takes effect right away.
        /// </summary>
        private bool doMSSQL()
        {
            bool result = false;

            try
            {
                result = settings.DatabaseTechnology == DatabaseTechnology.MSSQL;
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("doMSSQL() Error: {0}", ex);
            }

            return result;
        }

        #endregion

        #region SQL/Oracle QUERY/SPROC EXCUTION METHODS
        /// <summary>
        /// Resolves the file against the folder of the executing assembly, not the current
        /// directory. For example, an assembly in C:\App\bin and the name Queries.xml give
        /// C:\App\bin\Queries.xml. If the reader constructor throws, the error is logged and the
        /// previous reader is kept.
        /// </summary>
        public void SetXmlFileName(string pXmlFileName)
        {
            try
            {
                string fileDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                xmlRdr = new SqlXmlReader(fileDir + "\\" + pXmlFileName);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("SetXmlFileName() Error: {0}", ex);
            }

        }

        /// <summary>
        /// The query reader is replaced first. If the live event reader then fails, the query
        /// reader is already new and the live event reader keeps its earlier value.
        /// </summary>
        public void SetXmlFileName(string pXmlFileName, string pXmlLiveEventFileName)
        {
            try
            {
                string fileDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                xmlRdr = new SqlXmlReader(fileDir + "\\" + pXmlFileName);
                xmlLiveEventRdr = new SqlXmlReader(fileDir + "\\" + pXmlLiveEventFileName);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("SetXmlFileName() Error: {0}", ex);
            }

        }

        /// <summary>
        /// Replaces the query reader, then has it read three colors from the same file into the ref
        /// arguments. On an exception the error is logged, and the colors hold whatever GetColors
        /// had written before failing, or else the caller's values.
        /// </summary>
        public void SqlXmlPathName(string pXmlFileName, ref Color _Green, ref Color _White, ref Color _DarkBlue)
        {
            try
            {
                string fileDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                xmlRdr = new SqlXmlReader(fileDir + "\\" + pXmlFileName);
                xmlRdr.GetColors(fileDir + "\\" + pXmlFileName, ref _Green, ref _White, ref _DarkBlue);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("SqlXmlPathName() Error: {0}", ex);
            }

        }

        /// <summary>
        /// Picks one of three forms: SQL Server login when user and password are both non-empty,
        /// SQL Server integrated security when either is empty, and Oracle whenever the technology
        /// is not MSSQL. For example, server S1, database Cfg, user u and an empty password give
        /// the integrated form with Initial Catalog=Cfg, and u is ignored. Returns an empty string
        /// if formatting throws.
        /// </summary>
        private string GetConnString(string pServer, string pDatabase, string pUser, string pPassword)
        {
            string conStr = string.Empty;

            try
            {
                if (doMSSQL())
                {
                    if (!string.IsNullOrEmpty(pUser) && !string.IsNullOrEmpty(pPassword))
                    {
                        conStr = string.Format(msSqlConnStr, pServer, pDatabase, pUser, pPassword, GetAppName);
                    }
                    else
                    {
                        conStr = string.Format(msSqlConnStrWin, pServer, pDatabase, GetAppName);
                    }
                }
                else
                {
                    conStr = string.Format(oracleConnStr, pServer, pUser, pPassword);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetConnString() Error: {0}", ex);
            }

            return conStr;
        }

        /// <summary>
        /// Returns the configuration database of the given company; company 0 uses the default configuration database.
        /// </summary>
        /// <returns></returns>
        protected Database GetLiveConfigDb(int pCompanyNumber)
        {
            // Company 0 returns the default database and never touches the cache. For any other
            // number, negative ones included, a cached entry is returned if there is one.
            // Otherwise the company's configuration settings build a new database, which is
            // cached. After an exception, this returns whatever config held when the exception
            // occurred, usually the default database.
            Database config = liveConfigDB;

            try
            {
                if (pCompanyNumber != 0)
                {
                    ConnObj connObj = connListLiveConfig.Item(pCompanyNumber);
                    if (connObj != null)
                    {
                        config = connObj.InternalDB;
                    }
                    else
                    {
                        var newDb = settings.CompanyList.GetCompanyDatabaseSettings(pCompanyNumber, CompanyCollection.DataBaseType.Config);

                        // A company with no database settings gets null, with nothing cached for
                        // that company. Any non-MSSQL installation takes the Oracle branch.
                        if (newDb == null)
                        {
                            if (Log != null) Log.ErrorFormat("GetLiveConfigDb() Error: no database settings for company {0}", pCompanyNumber);
                            return null;
                        }

                        // doMSSQL is read at this point, so the company database follows the
                        // technology in the current settings.
                        if (newDb != null && doMSSQL())
                        {
                            config = new SqlDatabase(GetConnString(newDb.Server, newDb.Database, newDb.User, newDb.Password));
                        }
                        else
                        {
                            config = new OracleDatabase(GetConnString(newDb.Server, newDb.Database, newDb.User, newDb.Password));
                        }

                        // Added only after the database was built, so a company whose construction
                        // threw gets the default database this time and is tried again on its next
                        // call.
                        connListLiveConfig.AddConn(pCompanyNumber, config);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetLiveConfigDb() Error: {0}", ex);
            }

            return config;
        }

        /// <summary>
        /// Returns a connection string for the live configuration database.
        /// </summary>
        /// <returns></returns>
        protected string GetLiveConfigDbConnStr()
        {
            // Builds a plain key=value string from the settings, independent of the technology and
            // of GetConnString. The password comes from ComDatabasePassword rather than
            // DatabasePassword, and company numbers are not considered.
            string connString = "";

            connString = "Database=" + settings.LiveConfigurationDatabase +
                    ";Server=" + settings.LiveConfigurationServer +
                    ";uid=" + settings.DatabaseUserName + ";pwd=" + settings.ComDatabasePassword + ";";
            return connString;
        }

        /// <summary>
        /// Returns the event database of the given company; company 0 uses the default event database.
        /// </summary>
        /// <returns></returns>
        protected Database GetLiveEventDb(int pCompanyNumber)
        {

            // Works like GetLiveConfigDb but reads the company's Event settings and uses the
            // separate event cache. A company can therefore have a cached event database but no
            // configuration database, or the other way round.
            Database events = liveEventsDB;

            try
            {
                if (pCompanyNumber != 0)
                {
                    ConnObj connObj = connListLiveEvent.Item(pCompanyNumber);
                    if (connObj != null)
                    {
                        events = connObj.InternalDB;
                    }
                    else
                    {
                        var newDb = settings.CompanyList.GetCompanyDatabaseSettings(pCompanyNumber, CompanyCollection.DataBaseType.Event);

                        // Same rule as GetLiveConfigDb. Missing company settings give null, with
                        // nothing cached for that company.
                        if (newDb == null)
                        {
                            if (Log != null) Log.ErrorFormat("GetLiveEventDb() Error: no database settings for company {0}", pCompanyNumber);
                            return null;
                        }

                        if (newDb != null && doMSSQL())
                        {
                            events = new SqlDatabase(GetConnString(newDb.Server, newDb.Database, newDb.User, newDb.Password));
                        }
                        else
                        {
                            events = new OracleDatabase(GetConnString(newDb.Server, newDb.Database, newDb.User, newDb.Password));
                        }

                        // Added only after the database was built successfully. After an exception
                        // the default event database is returned and the lookup runs again next
                        // time.
                        connListLiveEvent.AddConn(pCompanyNumber, events);
                    } 
                }

            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetLiveEventDb() Error: {0}", ex);
            }

            return events;
        }

        /// <summary>
        /// Retrieves an event DB connection based on supplied information
        /// </summary>
        /// <param name="companyNumber">The company number.</param>
        /// <param name="server">The server.</param>
        /// <param name="database">The database.</param>
        /// <returns></returns>
        protected Database GetAlternateLiveEventDb(int companyNumber, string server, string database)
        {
            // Go to the live event database unless otherwise specified
            Database events = liveEventsDB;

            try
            {

                // The alternate database is used only when both server and database are given;
                // otherwise the default database is returned. It is built for the configured
                // technology, and it is never cached, so each call creates a
                // new one.
                if (!String.IsNullOrEmpty(server) && !String.IsNullOrEmpty(database))
                {
                    // Uses the event password from the settings, the same one the default event
                    // database uses.
                    var connString = GetConnString(server, database, settings.DatabaseUserName, settings.EventDatabasePassword);
                    // The cast to Database gives both branches of the conditional a common type.
                    events = doMSSQL() ? (Database)new SqlDatabase(connString) : new OracleDatabase(connString);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetAlternateLiveEventDb() Error: {0}", ex);
            }

            return events;
        }

        /// <summary>
        /// Retrieves a config DB connection based on supplied information
        /// </summary>
        /// <param name="companyNumber">The company number.</param>
        /// <param name="server">The server.</param>
        /// <param name="database">The database.</param>
        /// <returns></returns>
        protected Database GetAlternateLiveConfigDb(int companyNumber, string server, string database)
        {
            // Go to the config database unless otherwise specified
            Database events = liveConfigDB;

            try
            {
                // Same rule as GetAlternateLiveEventDb. The database is built only when both names
                // are non-empty, uses DatabasePassword, and is not cached.
                if (!String.IsNullOrEmpty(server) && !String.IsNullOrEmpty(database))
                {
                    var connString = GetConnString(server, database, settings.DatabaseUserName, settings.DatabasePassword);
                    events = doMSSQL() ? (Database)new SqlDatabase(connString) : new OracleDatabase(connString);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetAlternateLiveConfigDb() Error: {0}", ex);
            }

            return events;
        }

        /// <summary>
        /// Binds no caller parameters and discards the error text. OperatorId can still be added if
        /// the query is partitioned.
        /// </summary>
        private DataSet GetDBQueryEx(string queryName, Database db,
            Guid pOperatorId)
        {
            string errString = null;
            return GetDBQueryEx(queryName, null, db, ref errString, pOperatorId);
        }

        /// <summary>
        /// Supplies a notification-table slot that no caller reads.
        /// </summary>
        private DataSet GetDBQueryEx(string queryName, QueryParamList queryParams, Database db, ref string pErrString, Guid pOperatorId)
        {
            string pNotificationTable = null;
            return GetDBQueryEx(queryName, queryParams, db, ref pErrString, pOperatorId, ref pNotificationTable);
        }

        /// <summary>
        /// Runs with custom partitioning off, so only the query's own partition flag can add
        /// OperatorId.
        /// </summary>
        private DataSet GetDBQueryEx(string queryName, QueryParamList queryParams,
            Database db, ref string pErrString, Guid pOperatorId, ref string pNotificationTable)
        {
            return GetDBQueryEx(queryName, queryParams, db, ref pErrString, pOperatorId, ref pNotificationTable, false);
        }

        public string ParseQueryParamList(QueryParamList queryParams, int SSMS = 0)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                foreach (QueryParamObj param in queryParams)
                {
                    if (SSMS > 0)
                    {
                        var t = param.DBType.ToString().ToLower();
                        if (t == "guid" || t == "string")
                        {
                            // A null ParamValue throws here, and the catch ends the loop, so later
                            // parameters are left out.
                            var qv = param.ParamValue.ToString().Replace("'", "''");
                            sb.AppendFormat(Environment.NewLine + "@" + param.ParamName + " = N'" + qv + "',");
                        }
                        else
                            sb.AppendFormat($@"{Environment.NewLine}@{param.ParamName} = {param.ParamValue},");
                    }
                    else
                    {
                        sb.AppendFormat("{0} Name: {1}, Type: {2}, Value: {3}", Environment.NewLine, param.ParamName, param.DBType.ToString(), param.ParamValue);
                        sb.AppendFormat($@"{Environment.NewLine} ParamName: {param.ParamName}, DBType: {param.DBType.ToString()}, ParamValue: {param.ParamValue}");
                    }
                }
                // Removes the trailing comma. For an empty list the builder is empty, so this
                // throws, and the catch leaves only the newline.
                if (SSMS > 0)
                    sb.Length--;
            }
            catch { }
            return sb.AppendLine().ToString();
        }


        /// <summary>
        /// Builds the debug text GetDBQueryEx logs. It contains the connection string without
        /// credentials when db is set, the operator, the partitioning flag, the query name and,
        /// when there are any parameters, the non-SSMS parameter list.
        /// </summary>
        public string ParseQueryParams(String queryName, QueryParamList queryParams, Database db, Guid pOperatorId, bool pCustomPartitioning)
        {
            StringBuilder sb = new StringBuilder("GetDBQueryEx(): ");
            if (db != null)
            {
                sb.AppendFormat("Database: {0} ", db.ConnectionStringWithoutCredentials);
            }
            sb.AppendFormat($@"Operator: {pOperatorId} ");
            sb.AppendFormat($@"pCustomPartitioning: {pCustomPartitioning}");

            sb.AppendFormat("{0} Executing query: '{1}'", Environment.NewLine, queryName);
            if (queryParams != null && queryParams.Count > 0)
            {
                sb.AppendFormat($@" With following parameters: ");
                sb.AppendLine(ParseQueryParamList(queryParams,0)).AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Turns the name into SQL text first, getting back through refs an error text, a partition
        /// flag and a notification table. The query runs only when the text is non-empty and no
        /// error was reported. Returns null when the name does not resolve or an exception occurs
        /// before the DataSet is made. After that point a failure returns an empty DataSet, and
        /// pErrString is filled only if LoadDataSet itself failed.
        /// </summary>
        private DataSet GetDBQueryEx(string queryName, QueryParamList queryParams,
            Database db, ref string pErrString, Guid pOperatorId, ref string pNotificationTable, bool pCustomPartitioning)
        {
            DataSet dsResult = null;

            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.Debug(ParseQueryParams(queryName, queryParams, db, pOperatorId, pCustomPartitioning));
                }

                bool bPartition = false;
                string queryString = QueryStringProvider.GetQueryString(queryName, xmlRdr,
                    ref pErrString, ref bPartition, this.Settings.DatabaseTechnology, ref pNotificationTable);

                if (!String.IsNullOrEmpty(queryString) && String.IsNullOrEmpty(pErrString))
                {
                    dsResult = new DataSet();

                    var dbCommand = db.GetSqlStringCommand(queryString);

                    if (queryParams != null)
                    {
                        foreach (QueryParamObj param in queryParams)
                        {
                            // Oracle does not support DbType.Guid (UniqueIdentifier), so pass it as a string
                            if (db is OracleDatabase && param.DBType == DbType.Guid)
                            {
                                db.AddInParameter(dbCommand, param.ParamName, DbType.String, param.ParamValue.ToString());
                            }
                            else
                            {
                                db.AddInParameter(dbCommand, param.ParamName, param.DBType, param.ParamValue);
                            }
                        }
                    }


                    // Partitioned queries get an OperatorId bind variable from pOperatorId, unless
                    // the caller's list already has one, in which case the caller's value is used.
                    // Overloads with no operator pass Guid.Empty, which is bound as it is.
                    if (bPartition || pCustomPartitioning)
                    {

                        var opIdParam = queryParams == null ? null : queryParams.Item("OperatorId");
                        if (opIdParam == null)
                        {
                            // Oracle gets the Guid as a string, matching the parameter rule above.
                            if (db is OracleDatabase)
                            {
                                db.AddInParameter(dbCommand, "OperatorId", DbType.String, pOperatorId.ToString());
                            }
                            else
                            {
                                db.AddInParameter(dbCommand, "OperatorId", DbType.Guid, pOperatorId);
                            }
                        }
                    }

                    try
                    {
                        // for PROC calls w/out bind vars we need to clear the prams
                        if (db is OracleDatabase && dbCommand.CommandText.IndexOf(':') < 0)
                        {
                            // Oracle bind variables start with a colon, so text without one, such
                            // as a bare procedure call, runs with no parameters at all, including
                            // any OperatorId added above.
                            dbCommand.Parameters.Clear();
                        }

                        // The table inside the DataSet is named after the query.
                        db.LoadDataSet(dbCommand, dsResult, queryName);
                        dsResult.RemoveTimezoneForDataSet();

                        // set serialization format
                        dsResult.RemotingFormat = SerializationFormat.Binary;
                    }
                    catch (Exception execEx)
                    {
                        // The caller gets the message through pErrString and the empty DataSet is
                        // still returned, so callers need to check the string as well as the
                        // result for null.
                        pErrString = GetFullErrorMessage(execEx);

                        if (Log != null)
                        {
                            Log.ErrorFormat("GetDBQueryEx(): Error while executing query '" + queryName + "'; queryParams: " + ParseQueryParamList(queryParams, 0) + " Error: " + pErrString);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetDBQueryEx() Error: {0}", ex);
            }

            return dsResult;
        }

        /// <summary>
        /// Uses the company's configuration database and discards the error text. A company with no
        /// settings makes GetLiveConfigDb return null, and that null is passed on to
        /// GetSPResultSetEx.
        /// </summary>
        public DataSet GetSPResultSet(string sp, QueryParamList pList, int pCompanyNumber)
        {

            string errString = string.Empty;
            return GetSPResultSetEx(sp, pList, GetLiveConfigDb(pCompanyNumber), ref errString);
        }

        /// <summary>
        /// Runs the SQL text exactly as given against the company's configuration database, without
        /// resolving a name and without adding OperatorId.
        /// </summary>
        public DataSet SqlQuery(string pQuery, QueryParamList paramList, int pCompanyNumber, ref string pErrString)
        {
            return GetSQLQuery(pQuery, paramList, GetLiveConfigDb(pCompanyNumber), ref pErrString);

        }

		/// <summary>
		/// Same as SqlQuery, but against the company's event database from GetLiveEventDb.
		/// </summary>
		public DataSet ExecuteSqlQueryToEventDB(string pQuery, QueryParamList paramList, int pCompanyNumber, ref string pErrString)
		{
			return GetSQLQuery(pQuery, paramList, GetLiveEventDb(pCompanyNumber), ref pErrString);
		}

        /// <summary>
        /// Null or empty text returns null without touching db. The command timeout comes from
        /// SqlCmdTimeout, whose value the constructor copies from the settings. A null db, for
        /// example from a company with no settings, throws at GetSqlStringCommand after the DataSet
        /// is made, so the outer catch logs it and an empty DataSet comes back with pErrString
        /// unchanged.
        /// </summary>
        private static DataSet GetSQLQuery(string pQuery, QueryParamList queryParams, Database db, ref string pErrString)
        {

            DataSet dsResult = null;

            try
            {
                if (!string.IsNullOrEmpty(pQuery))
                {
                    if (Log != null && Log.IsDebugEnabled)
                    {
                        StringBuilder logMsgStr = new StringBuilder("GetSQLQuery(): ");
                        if (db != null)
                        {
                            logMsgStr.AppendFormat("Database: {0} ",
                                db.ConnectionStringWithoutCredentials);
                        }

                        logMsgStr.AppendFormat("{0} Executing query: '{1}'",
                            Environment.NewLine, pQuery);

                        if (queryParams != null && queryParams.Count > 0)
                        {
                            logMsgStr.AppendFormat("{0} With following parameters: ",
                                Environment.NewLine);

                            // Debug listing only. The same values are bound below, with the Oracle
                            // Guid conversion applied there and not here.
                            foreach (QueryParamObj param in queryParams)
                            {
                                logMsgStr.AppendFormat("{0} Name: {1}, Type: {2}, Value: {3}",
                                    Environment.NewLine, param.ParamName, param.DBType.ToString(),
                                        param.ParamValue);
                            }
                        }

                        Log.Debug(logMsgStr.ToString());
                    }

                    dsResult = new DataSet();

                    var dbCommand = db.GetSqlStringCommand(pQuery);

                    if (queryParams != null)
                    {
                        foreach (QueryParamObj param in queryParams)
                        {
                            if (db is OracleDatabase && param.DBType == DbType.Guid)
                            {
                                db.AddInParameter(dbCommand, param.ParamName, DbType.String, param.ParamValue.ToString());
                            }
                            else
                            {
                                db.AddInParameter(dbCommand, param.ParamName, param.DBType, param.ParamValue);
                            }
                        }
                    }

                    try
                    {
                        dbCommand.CommandTimeout = SqlCmdTimeout; //use the command timeout value in the ini info
                        db.LoadDataSet(dbCommand, dsResult, "Query");
                        dsResult.RemoveTimezoneForDataSet();

                        // set serialization format
                        dsResult.RemotingFormat = SerializationFormat.Binary;
                    }
                    catch (Exception execEx)
                    {
                        // Only the exception's own message is kept, together with the query text.
                        pErrString = "Error running query " + Environment.NewLine + pQuery + Environment.NewLine + execEx.Message;
                        if (Log != null)
                        {
                            Log.ErrorFormat("GetSQLQuery(): {0}", pErrString);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetSQLQuery() Error: {0}", ex);
            }

            return dsResult;
        }

        /// <summary>
        /// Named query against the COM database with no parameters and Guid.Empty as the operator.
        /// </summary>
        public DataSet GetComDBQuery(string queryName)
        {
            return GetComDBQuery(queryName, null);
        }

        /// <summary>
        /// The error text is discarded, so a failed run shows up only as an empty DataSet and a log
        /// entry.
        /// </summary>
        public DataSet GetComDBQuery(string queryName, QueryParamList queryParams)
        {
            string errString = null;
            return GetDBQueryEx(queryName, queryParams, comDB, ref errString, Guid.Empty);
        }

        /// <summary>
        /// GetDBQuery overloads without a company number use company 0, which is the default
        /// configuration database. Those without an operator pass Guid.Empty.
        /// </summary>
        public DataSet GetDBQuery(string queryName)
        {
            return GetDBQuery(queryName, null);
        }

        public DataSet GetDBQuery(string queryName, Guid pOperatorId)
        {
            return GetDBQuery(queryName, null, pOperatorId);
        }

        public DataSet GetDBQuery(string queryName, QueryParamList queryParams)
        {
            string errString = null;
            return GetDBQueryEx(queryName, queryParams, GetLiveConfigDb(0), ref errString, Guid.Empty);
        }

        public DataSet GetDBQuery(string queryName, QueryParamList queryParams, Guid pOperatorId)
        {
            string errString = null;
            return GetDBQueryEx(queryName, queryParams, GetLiveConfigDb(0), ref errString, pOperatorId);
        }

        /// <summary>
        /// This overload and the one taking a company number and ref string are the only GetDBQuery
        /// forms that return the error text to the caller.
        /// </summary>
        public DataSet GetDBQuery(string queryName, QueryParamList queryParams, ref string pErrString, Guid pOperatorId)
        {

            return GetDBQueryEx(queryName, queryParams, GetLiveConfigDb(0), ref pErrString, pOperatorId);
        }

        /// <summary>
        /// A company with no database settings makes GetLiveConfigDb return null, which makes
        /// GetDBQueryEx throw when it creates the command. The catch logs it, and the method
        /// returns null if the name resolved without error or an empty DataSet otherwise.
        /// </summary>
        public DataSet GetDBQuery(string queryName, QueryParamList queryParams, int pCompanyNumber)
        {
            string errString = null;
            return GetDBQueryEx(queryName, queryParams, GetLiveConfigDb(pCompanyNumber), ref errString, Guid.Empty);
        }

        public DataSet GetDBQuery(string queryName, QueryParamList queryParams, int pCompanyNumber, Guid pOperatorId)
        {
            string errString = null;
            return GetDBQueryEx(queryName, queryParams, GetLiveConfigDb(pCompanyNumber), ref errString, pOperatorId);
        }

        public DataSet GetDBQuery(string queryName, QueryParamList queryParams, int pCompanyNumber, ref string pErrString,
            Guid pOperatorId)
        {
            return GetDBQueryEx(queryName, queryParams, GetLiveConfigDb(pCompanyNumber), ref pErrString, pOperatorId);
        }

        /// <summary>
        /// Goes through the shortest GetDBQueryEx, so no caller parameters are bound and only a
        /// possible OperatorId is added.
        /// </summary>
        public DataSet GetDBQuery(String queryName, int pCompanyNumber, Guid pOperatorId)
        {

            return GetDBQueryEx(queryName, GetLiveConfigDb(pCompanyNumber), pOperatorId);
        }

        /// <summary>
        /// Same as the full overload with no parameter list.
        /// </summary>
        public DataSet GetDelayedLookupDBQuery(string queryName, int pCompanyNumber, Guid pOperatorId,
            Hashtable pLookupHash, bool pCustomPartitioning)
        {
            return GetDelayedLookupDBQuery(queryName, pCompanyNumber, pOperatorId, pLookupHash, pCustomPartitioning, null);
        }


        /// <summary>
        /// When the result is not null and a notification table was resolved, that table name is
        /// stored in pLookupHash under the query name, replacing any earlier entry. A failed run
        /// still returns an empty DataSet, so the entry is recorded then too. A null hash throws
        /// here, the error is logged, and the DataSet is still returned.
        /// </summary>
        public DataSet GetDelayedLookupDBQuery(string queryName, int pCompanyNumber, Guid pOperatorId,
            Hashtable pLookupHash, bool pCustomPartitioning, QueryParamList paramList)
        {
            DataSet pDataSet = null;
            string errString = null;
            string pNotificationTable = null;

            try
            {
                pDataSet = GetDBQueryEx(queryName, paramList, GetLiveConfigDb(pCompanyNumber), ref errString,
                    pOperatorId, ref pNotificationTable, pCustomPartitioning);

                if (pDataSet != null)
                {
                    if (!string.IsNullOrEmpty(pNotificationTable))
                    {
                        pLookupHash[queryName] = pNotificationTable;
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetDelayedLookupDBQuery() Error: {0}", ex);
            }

            return pDataSet;
        }

        /// <summary>
        /// Calls the five-argument GetLiveEventDbQueryEx overload with an empty string as the last
        /// argument.
        /// </summary>
        private DataSet GetLiveEventDbQueryEx(string queryName, QueryParamList queryParams, Database db, ref string pErrString)
        {
            return GetLiveEventDbQueryEx(queryName, queryParams, db, ref pErrString, string.Empty);
        }
        #endregion
        #endregion
    }
}
