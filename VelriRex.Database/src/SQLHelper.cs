/*
 * Discovers SQL Server instances on this machine and the network, lists databases on a chosen
 * server by reading a version from each one, and logs failures to the Windows Application event
 * log. Discovery merges several sources: the server list from SQLServerHelper, installed Windows
 * service names, the SqlDataSourceEnumerator table, the registry, and the UDP broadcast scan in
 * SqlServerUtil. GetDatabases first queries master through ExecuteNReturnData for the names of
 * online databases. It then calls GetCardAccessVersion on each database to read its version and
 * type before filtering. Several public methods catch exceptions and return an empty list, null or
 * -1 instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Win32;

namespace VelriRex.Database
{
    [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
    public class SQLHelper
    {
        /// <summary>
        /// Holds the message of the last failed connection open in ExecuteNReturnData. Each call to
        /// that method clears it first, and only an open failure sets it. A null result caused by a
        /// failure after the open therefore leaves it empty.
        /// </summary>
        public string ExceptionMessage { get; set; }

        /// <summary>
        /// Builds one server list from four sources in turn. These are SQLServerHelper's server
        /// names with blank ones dropped, instances installed on this machine taken from service
        /// names, named instances that SqlDataSourceEnumerator reports for other machines, and the
        /// UDP broadcast scan. An exception anywhere ends the gathering silently and returns
        /// whatever was collected so far, unsorted if the failure came before the sort.
        /// </summary>
        public ArrayList GetNetworkSQLServers()
        {
            ArrayList SQLServerList = new ArrayList();
            try
            {
                ArrayList serversList = new ArrayList();
                SQLServerHelper helper = new SQLServerHelper();
                SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
                serversList = helper.GetServerList(VelriRex.Database.SQLServerHelper.SV_101_TYPES.SV_TYPE_SQLSERVER);
                string serverName = null;
                for (int i = 0; i < serversList.Count; i++)
                {
                    serverName = ((SQLServerHelper.SERVER_INFO_101)serversList[i]).sv101_name;
                    if (!string.IsNullOrWhiteSpace(serverName))
                    {
                        SQLServerList.Add(serverName);
                    }
                }
                
                // The delegate runs on several threads and ArrayList has no internal
                // synchronization, so both the Contains test and the Add happen under one lock.
                // This keeps names from services from duplicating names already in the list.
                Parallel.ForEach(GetSQLServerServices().Cast<object>(), delegate (object item)
                {
                    lock (SQLServerList)
                    {
                        if (!SQLServerList.Contains(item.ToString()))
                        {
                            SQLServerList.Add(item.ToString());
                        }
                    }
                });
                // Only named instances on other machines are added here, as server\instance. Rows
                // with an empty InstanceName, or with a ServerName equal to this machine's name,
                // are skipped. These entries are added without a Contains check.
                foreach (DataRow row3 in instance.GetDataSources().Rows)
                {
                    if ((!string.IsNullOrEmpty(row3["InstanceName"].ToString().Trim()) && !Environment.MachineName.Equals(row3["ServerName"].ToString().Trim())))
                    {
                        SQLServerList.Add(row3["ServerName"] + @"\" + row3["InstanceName"]);
                    }
                }
                var deviceInstances = SqlServerUtil.GetAllNetworkInstances();
                foreach (var deviceinstance in deviceInstances)
                {
                    // The substring test is ordinal and case-sensitive, so only a name containing
                    // lowercase "local" is skipped.
                    if (!SQLServerList.Contains(deviceinstance) && !deviceinstance.Contains("local"))
                    {
                        SQLServerList.Add(deviceinstance);
                    }
                }
                // Sort uses the default comparer, which works because every entry added above is a
                // string.
                SQLServerList.Sort();
            }
            catch (Exception)
            {
            }
            return SQLServerList;
        }


        /// <summary>
        /// Merges SQLServerHelper's server names, local instances from GetLocalInstances and remote
        /// named instances from SqlDataSourceEnumerator, and returns them unsorted. Unlike
        /// GetNetworkSQLServers, it keeps blank helper names. A failure is logged under the source
        /// "SQLServerList" and an empty list is returned instead of partial results.
        /// </summary>
        public ArrayList GetSQLServers()
        {
            try
            {
                ArrayList list = new ArrayList();
                ArrayList servers = new ArrayList();
                ArrayList localInstances = new ArrayList();

                SQLServerHelper helper = new SQLServerHelper();
                SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
                list = helper.GetServerList(VelriRex.Database.SQLServerHelper.SV_101_TYPES.SV_TYPE_SQLSERVER);
                string str = null;
                for (int i = 0; i < list.Count; i++)
                {
                    str = ((SQLServerHelper.SERVER_INFO_101)list[i]).sv101_name;
                    servers.Add(str);
                }
                // A local lookup failure is swallowed so that the remote enumeration below still
                // runs. localInstances then stays as the empty list created above, so the Count
                // test still works.
                try
                {
                    localInstances = this.GetLocalInstances();
                }
                catch (Exception)
                {
                }
                if (localInstances.Count > 0)
                {
                    for (int j = 0; j < localInstances.Count; j++)
                    {
                        if (!servers.Contains(localInstances[j].ToString()))
                        {
                            servers.Add(localInstances[j].ToString());
                        }
                    }
                }
                foreach (DataRow row in instance.GetDataSources().Rows)
                {
                    if ((!string.IsNullOrEmpty(row["InstanceName"].ToString().Trim()) && !Environment.MachineName.Equals(row["ServerName"].ToString().Trim())))
                    {
                        servers.Add(row["ServerName"] + @"\" + row["InstanceName"]);
                    }
                }

                return servers;
            }
            catch (Exception er)
            {
                ArrayList arr = new ArrayList();
                this.WriteToEventLog(er, "SQLServerList");
                return arr;
            }
        }

        /// <summary>
        /// Lists every source that SqlDataSourceEnumerator reports, including this machine. It
        /// reads column 0 as the server and column 1 as the instance. For example, server HOST with
        /// an empty instance yields HOST, and with instance SQLEXPRESS it yields HOST\SQLEXPRESS.
        /// Any failure is logged under "SQLServerList" and an empty list is returned.
        /// </summary>
        public ArrayList GetAllSQLServerlist()
        {
            try
            {
                ArrayList servers = new ArrayList();
                DataTable table1 = SqlDataSourceEnumerator.Instance.GetDataSources();
                string server = string.Empty;
                string instance = string.Empty;
                for (int i = 0; i < table1.Rows.Count; i++)
                {
                    server = table1.Rows[i][0].ToString();
                    instance = table1.Rows[i][1].ToString();
                    if (instance.Length == 0)
                    {
                        servers.Add(server);
                    }
                    else
                    {
                        servers.Add(server + @"\" + instance);
                    }
                }
                return servers;
            }
            catch (Exception er)
            {
                ArrayList arr = new ArrayList();
                this.WriteToEventLog(er, "SQLServerList");
                return arr;
            }
        }

        /// <summary>
        /// When the exception has an inner exception, that inner message is written instead of the
        /// outer one. Only one level is unwrapped. The entry is written with p as the event source
        /// and Error as the entry type.
        /// </summary>
        private void WriteToEventLog(Exception er, string p)
        {
            try
            {
                if (er.InnerException != null)
                {
                    this.WriteToEventLog(er.InnerException.Message, p,
                                         EventLogEntryType.Error);
                }
                else
                {
                    this.WriteToEventLog(er.Message, p,
                                         EventLogEntryType.Error);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates the event source under the Application log the first time it is used, then
        /// writes the entry. Any failure in either step is discarded, so callers never see an
        /// exception from logging.
        /// </summary>
        public void WriteToEventLog(string Message, string EventSource,
            EventLogEntryType EventType)
        {
            try
            {
                if (!EventLog.SourceExists(EventSource))
                {
                    EventLog.CreateEventSource(EventSource, "Application");
                }
                using (EventLog CAEventLog = new EventLog
                                          {
                                              Source = EventSource
                                          })
                {
                    CAEventLog.WriteEntry(Message, EventType);
                }

            }
            catch
            {
            }

        }

        /// <summary>
        /// Passing false to SmoApplication.EnumAvailableSqlServers means the lookup is not limited
        /// to local servers. It returns column 0 of each row unchanged. Exceptions from the
        /// enumeration propagate to the caller.
        /// </summary>
        public ArrayList GetLocalServers()
        {
            DataTable dtSQL_Instances = new DataTable();
            ArrayList arlSQL_Instances = new ArrayList();
            dtSQL_Instances = SmoApplication.EnumAvailableSqlServers(false);

            if (dtSQL_Instances.Rows.Count > 0)
            {
                foreach (DataRow row in dtSQL_Instances.Rows)
                {
                    arlSQL_Instances.Add(row[0]);
                }
            }
            return arlSQL_Instances;
        }

        /// <summary>
        /// Keeps only the enumerator rows whose server column equals Environment.MachineName
        /// exactly, which is a case-sensitive comparison. A row with an empty instance column
        /// yields the bare server name, and any other row yields server\instance. GetLocalInstances
        /// calls this when the registry gives no instance list.
        /// </summary>
        public ArrayList GetLocalInstances1()
        {
            DataTable dtSQL_Instances = SqlDataSourceEnumerator.Instance.GetDataSources();
            ArrayList arlSQL_Instances = new ArrayList();

            if (dtSQL_Instances.Rows.Count > 0)
            {
                for (int i = 0; i < dtSQL_Instances.Rows.Count; i++)
                {
                    if (dtSQL_Instances.Rows[i][0].ToString() == Environment.MachineName)
                    {
                        if (dtSQL_Instances.Rows[i][1].ToString().Length == 0)
                        {
                            arlSQL_Instances.Add(dtSQL_Instances.Rows[i][0]);
                        }
                        else
                        {
                            arlSQL_Instances.Add(dtSQL_Instances.Rows[i][0] + @"\" + dtSQL_Instances.Rows[i][1]);
                        }
                    }
                }
            }
            return arlSQL_Instances;
        }

        /// <summary>
        /// Treats every name in the InstalledInstances value under the SQL Server registry key as
        /// an instance. "MSSQLSERVER"
        /// maps to the bare machine name, and anything else maps to "machine\name". Falls back to
        /// enumeration only when the key or its value list is missing. An existing key with no
        /// values returns an empty list.
        /// </summary>
        public ArrayList GetLocalInstances()
        {
            ArrayList arlSQL_Instances;
            // The key is opened read-only. In a 32-bit process on 64-bit Windows, this reads the
            // redirected 32-bit view of the key.
            RegistryKey rKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server", false);
            if (rKey != null)
            {
                arlSQL_Instances = new ArrayList();

                // The as-cast gives null when the value is missing or is not a string array, and
                // either case takes the fallback below.
                string[] tt = rKey.GetValue("InstalledInstances") as string[];
                rKey.Close();
                if (tt != null)
                {
                    if (tt.Length != 0)
                    {
                        foreach (string rub in tt)
                        {
                            string instancenme = "";
                            if (rub == "MSSQLSERVER")
                            {
                                instancenme = Environment.MachineName;
                            }
                            else { instancenme = Environment.MachineName + @"\" + rub; }
                            arlSQL_Instances.Add(instancenme);
                        }
                    }
                }
                else
                {
                    arlSQL_Instances = GetLocalInstances1();
                }
            }
            else
            {
                arlSQL_Instances = GetLocalInstances1();
            }

            return arlSQL_Instances;
        }

        /// <summary>
        /// Passes every installed Windows service name through GetInstanceNameFromServiceName and
        /// keeps the non-empty results, sorted. It therefore reports instances installed on this
        /// machine whether or not their services are running. A failure is logged under
        /// "GetSQLServerServices", and whatever was collected before it is returned.
        /// </summary>
        public ArrayList GetSQLServerServices()
        {
            ArrayList arlSQL_Instances = new ArrayList();

            try
            {
                ServiceController[] arrServices = ServiceController.GetServices();
                foreach (ServiceController service in arrServices)
                {
                    var result = GetInstanceNameFromServiceName(service.ServiceName);
                    if (result.Length > 0)
                        arlSQL_Instances.Add(result);
                }
                arlSQL_Instances.Sort();
            }
            catch (Exception e)
            { WriteToEventLog(e, "GetSQLServerServices"); }
            return arlSQL_Instances;
        }

        /// <summary>
        /// The comparison with MSSQLSERVER ignores case and maps the name to the machine name. A
        /// name containing "MSSQL$" (a case-sensitive test) maps to machine\text after the first
        /// '$'. For example, MSSQL$SQLEXPRESS on host PC1 gives PC1\SQLEXPRESS. A null, empty or
        /// unrelated service name gives an empty string.
        /// </summary>
        private static string GetInstanceNameFromServiceName(string serviceName)
        {
            if (!string.IsNullOrEmpty(serviceName))
            {
                string result = string.Empty;
                if (string.Equals(serviceName, "MSSQLSERVER", StringComparison.OrdinalIgnoreCase))
                    result = Environment.MachineName;
                else if (serviceName.Contains("MSSQL$"))
                    result = Environment.MachineName + @"\" + serviceName.Substring(serviceName.IndexOf('$') + 1, serviceName.Length - serviceName.IndexOf('$') - 1);
                return result;
            }
            return string.Empty;
        }

        /// <summary>
        /// Shows LoginForm as a modal dialog; its user and password boxes are read only when the
        /// dialog closes with OK.
        /// </summary>
        private void GetLoginInfo(string UID, string PWD)
        {
            LoginForm Lform = new LoginForm();
            if (Lform.ShowDialog() == DialogResult.OK)
            {
                UID = Lform.txtUser.Text;
                PWD = Lform.txtPassword.Text;
            }

        }


        /// <summary>
        /// One database entry built by GetDatabases. Type and Version come from
        /// GetCardAccessVersion, and SnapshotVersion is DatabaseHelper's snapshot version for that
        /// Type. GetDatabases sets UID and PWD to empty strings, so results carry no credentials.
        /// </summary>
        public struct DBinfo
        {
            public string Name;
            public string Server;
            public string UID;
            public string PWD;
            public int Type;
            public int Version;
            public int SnapshotVersion;
        }

        /// <summary>
        /// Passes isMain as false, so GetCardAccessVersion never requests the type. Every database
        /// then reports type -1 and can match only when dbtype is -1.
        /// </summary>
        public List<DBinfo> GetDatabases(string server, string UID, string PWD, int dbtype)
        {
            return GetDatabases(server, UID, PWD, 0, dbtype, false);
        }

        /// <summary>
        /// isMain decides whether the version procedure is asked for the database type. With false,
        /// the type stays -1 and only dbtype -1 matches.
        /// </summary>
        public List<DBinfo> GetDatabases(string server, string UID, string PWD, int dbtype, bool isMain)
        {
            return GetDatabases(server, UID, PWD, 0, dbtype, isMain, 0);
        }

        /// <summary>
        /// Reads the online database names from master and asks each database for its version and
        /// type, keeping those with version 1 or higher that pass the filter. dbtype selects by
        /// type: an exact match, -1 for any type, or -2 for types 0 and 1. Within a match, type -1
        /// keeps every database. Otherwise, comboType &gt; 0 keeps databases whose version is below
        /// the snapshot version for their type, and comboType ≤ 0 keeps only those equal to it.
        /// Returns null when the master query fails.
        /// </summary>
        public List<DBinfo> GetDatabases(string server, string UID, string PWD, int comboType, int dbtype, bool isMain = false, int type = 0)
        {
            int dbver = 0;
            DatabaseHelper a = new DatabaseHelper();
            dbver = a.GetSnapShotVersion(dbtype);
            List<DBinfo> arrDbs = new List<DBinfo>();
            DBinfo temp;
            int typeOut = 0;
            int ver = 0;
            DataTable dt = new DataTable();
            // An empty UID makes ExecuteNReturnData use integrated security instead of a SQL
            // login.
            dt = ExecuteNReturnData(server, "master", ref UID, ref PWD, "Select name From sys.databases Where state_desc='ONLINE'");
            if (dt == null)
            {
                return null;
            }
            else
            {

                if (dt.Rows != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow r in dt.Rows)
                    {
                        string dbname = r[0].ToString();
                        ver = GetCardAccessVersion(server, dbname, UID, PWD, ref typeOut, isMain);

                        if (ver >= 1)
                        {
                            // The snapshot version is looked up for the database's own reported
                            // type, so the comparisons below use that type rather than the
                            // requested dbtype.
                            dbver = a.GetSnapShotVersion(typeOut);
                            temp.Name = dbname;
                            temp.Server = server;
                            temp.PWD = "";
                            temp.UID = "";
                            temp.Type = typeOut;
                            temp.Version = ver;
                            temp.SnapshotVersion = dbver;

                            if ((typeOut == dbtype) || (dbtype == -1))
                            {
                                if (type == -1)
                                {
                                    arrDbs.Add(temp);
                                }
                                else if (comboType > 0)
                                {
                                    if (dbver > ver)
                                    {
                                        arrDbs.Add(temp);
                                    }
                                }
                                else if (dbver == ver)
                                {
                                    arrDbs.Add(temp);
                                }

                                // This check is independent of the type and comboType branch
                                // above. A matching-type database whose version reaches the
                                // threshold from GetDatabaseVerAllowed is added here even when
                                // that branch rejected it. It does not apply under dbtype -2.
                                if (ver >= GetDatabaseVerAllowed())
                                {
                                    arrDbs.Add(temp);
                                }
                            }
                            else if (dbtype == -2)
                            {
                                if ((typeOut == 0) || (typeOut == 1))
                                {
                                    if (type == -1)
                                    {
                                        arrDbs.Add(temp);
                                    }
                                    else if (comboType > 0)
                                    {
                                        if (dbver > ver)
                                        {
                                            arrDbs.Add(temp);
                                        }
                                    }
                                    else if (dbver == ver)
                                    {
                                        arrDbs.Add(temp);
                                    }
                                }
                            }
                        }
                    }
                }
                return arrDbs;
            }
        }

        /// <summary>
        /// Parses the whole content of db.cfg, resolved against the current working directory, as
        /// the threshold. Surrounding whitespace is allowed, so "300\r\n" gives 300. A missing file
        /// or any read or parse error yields 276.
        /// </summary>
        private int GetDatabaseVerAllowed()
        {
            try
            {
                if (File.Exists("db.cfg"))
                {
                    using (StreamReader sr = new StreamReader("db.cfg"))
                    {
                        return Convert.ToInt32(sr.ReadToEnd());
                    }
                }
                else
                {
                    return 276;
                }
            }
            catch (Exception)
            {
                return 276;
            }

        }

        /// <summary>
        /// Returns the ServerName, DatabaseName and DatabaseType columns of the DatabaseList table
        /// in the given database. Returns null when the connection or the query fails.
        /// </summary>
        public DataTable GetArchiveDatabases(string server, string liveConfigdb, string UID, string PWD)
        {
            DataTable dt = new DataTable();
            dt = ExecuteNReturnData(server, liveConfigdb, ref UID, ref PWD, "Select ServerName,DatabaseName,DatabaseType From DatabaseList");
            return dt;
        }

        /// <summary>
        /// Connects through SMO, using a SQL login only when both UID and PWD are non-empty and
        /// Windows authentication otherwise. Only when the database has a stored procedure named
        /// ca_sp_DatabaseVersion does it run that procedure on the connection's underlying
        /// SqlConnection. It reads the version, and when isMain also the type, from InputOutput
        /// parameters. Returns -1 with DBType -1 when the procedure is missing or when anything
        /// fails before a value is read.
        /// </summary>
        public int GetCardAccessVersion(string server, string db, string UID, string PWD, ref int DBType, bool isMain = true)
        {
            int dbversion = -1;
            DBType = -1;
            Microsoft.Data.SqlClient.SqlConnection sqlConnection = null;
            ServerConnection connection = null;
            Microsoft.Data.SqlClient.SqlCommand myCommand = null;

            myCommand = new Microsoft.Data.SqlClient.SqlCommand();
            try
            {
                if (!string.IsNullOrEmpty(UID) && !string.IsNullOrEmpty(PWD))
                {
                    connection = new ServerConnection(server, UID, PWD);
                }
                else
                {
                    connection = new ServerConnection(server);
                }

                connection.Connect();
                Microsoft.SqlServer.Management.Smo.Server sqlServer2 = new Microsoft.SqlServer.Management.Smo.Server(connection);
                StoredProcedureCollection SPs = sqlServer2.Databases[db].StoredProcedures;

                if (SPs.Contains("ca_sp_DatabaseVersion"))
                {
                    sqlConnection = connection.SqlConnectionObject;
                    if (sqlConnection.State == ConnectionState.Closed)
                    {
                        sqlConnection.Open();
                    }
                    if (sqlConnection.State == ConnectionState.Open)
                    {
                        myCommand.Connection = sqlConnection;
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.CommandText = "[ca_sp_DatabaseVersion]";
                        Microsoft.Data.SqlClient.SqlParameter dbTypeParam = null;
                        Microsoft.Data.SqlClient.SqlParameter dbversionParam = myCommand.Parameters.Add("@caDBVersion", SqlDbType.Int);
                        dbversionParam.Direction = ParameterDirection.InputOutput;
                        // Both parameters start at 0 and are InputOutput, so the procedure reads
                        // them and writes its results back into them.
                        dbversionParam.Value = 0;
                        if (isMain)
                        {
                            dbTypeParam = myCommand.Parameters.Add("@caDBType", SqlDbType.Int);
                            dbTypeParam.Direction = ParameterDirection.InputOutput;

                            dbTypeParam.Value = 0;
                        }

                        myCommand.ExecuteNonQuery();

                        // A DBNull or non-int value makes the unboxing cast throw. The catch below
                        // then returns dbversion, which is still -1 if this cast was the one that
                        // failed.
                        if (dbversionParam.Value != null)
                        {
                            dbversion = (int)dbversionParam.Value;
                        }

                        if (isMain)
                        {
                            if (dbTypeParam.Value != null)
                            {
                                DBType = (int)dbTypeParam.Value;
                            }
                        }


                    }
                }
            }
            catch (Exception)
            {
                // On any failure, every System.Data.SqlClient connection pool is cleared and a
                // full garbage collection is forced before -1 is returned.
                SqlConnection.ClearAllPools();
                GC.Collect();
            }
            finally
            {
                connection.Disconnect();
            }

            return dbversion;
        }


        /// <summary>
        /// Runs qry against database on server and returns the filled table, or null on failure. A
        /// failure to open stores the message in ExceptionMessage and logs it under
        /// "OpenConnection". A failure while filling the table logs under "ExecuteNReturn" and
        /// shows a message box with the ServiceNotification option. UID and PWD are passed by ref
        /// but are not changed.
        /// </summary>
        private DataTable ExecuteNReturnData(string server, string database, ref string UID, ref string PWD, string qry)
        {
            this.ExceptionMessage = string.Empty;

            SqlConnection conn = null;
            try
            {
                // Both connection strings are built first, with null arguments replaced by empty
                // strings. Only one of them is used: integrated security when UID is null or
                // empty, and the UID/PWD login otherwise.
                string connString = new SqlConnectionStringBuilder
                {
                    DataSource = server ?? string.Empty,
                    InitialCatalog = database ?? string.Empty,
                    PersistSecurityInfo = true,
                    UserID = UID ?? string.Empty,
                    Password = PWD ?? string.Empty
                }.ConnectionString;

                string intconnString = new SqlConnectionStringBuilder
                {
                    DataSource = server ?? string.Empty,
                    InitialCatalog = database ?? string.Empty,
                    IntegratedSecurity = true
                }.ConnectionString;

                if (string.IsNullOrEmpty(UID))
                {
                    conn = new SqlConnection(intconnString);
                }
                else
                {
                    conn = new SqlConnection(connString);
                }

                try
                {
                    conn.Open();

                }
                catch (Exception er)
                {
                    this.ExceptionMessage = er.Message;
                    WriteToEventLog(er, "OpenConnection");
                    return null;
                }

                SqlDataAdapter sda = new SqlDataAdapter(qry, conn);
                DataTable dt = new DataTable();
                sda.Fill(dt);
                conn.Close();
                conn.Dispose();
                return dt;
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "ExecuteNReturn");
                MessageBox.Show(e.Message, "CardAccess Database Utilities", MessageBoxButtons.OK,
                    MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.ServiceNotification);
                return null;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }
    }
}
