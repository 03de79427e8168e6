/*
 * Turns feature settings into the running state of a fixed set of Windows services. The settings
 * come either from a caller's settings object or from a configuration database: the system-wide
 * table, checked against per-service host lists, and the row for this workstation. Each on/off
 * decision goes to one routine that stops and disables a running service or enables and starts a
 * stopped one. The start mode is changed through WMI. Database and service errors are swallowed,
 * so a failed step leaves services as they were. The connection properties must be set before the
 * database-driven path is used.
 */
using CardAccess.Settings;
using System;
using System.Data;
using System.Management;
using System.ServiceProcess;


namespace VelriRex.Database
{
    public class ServiceManager
    {
        /// <summary>
        /// Server, database and credentials used by every query in this class, set through the
        /// four-argument constructor or the setters.
        /// </summary>
        public string LiveConfigServer { get; set; }
        public string LiveConfigDatabase { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        public ServiceManager() { }

        public ServiceManager(string liveConfigServer, string liveConfigDB, string userName, string password)
        {
            LiveConfigServer = liveConfigServer;
            LiveConfigDatabase = liveConfigDB;
            UserName = userName;
            Password = password;
           
        }

        /// <summary>
        /// Applies five enable flags from the caller's settings object directly, without touching
        /// the database.
        /// </summary>
        public void ChangeConfigServiceStatus(CardAccessSettings caSettings)
        {
            ChangeServiceMode("CardAccess_Scripting", caSettings.EnableScriptingService);
            ChangeServiceMode("CardAccess_TelratixInt", caSettings.EnableTelratixService);
            ChangeServiceMode("CardAccess_DVR", caSettings.EnableVideoService);
            ChangeServiceMode("CardAccess_EventAction", caSettings.EnableEventActionService);
            ChangeServiceMode("CardAccess_WirelessLock", caSettings.EnableWirelessLockService);
        }

        /// <summary>
        /// Does nothing when the connection test fails, and leaves a group of services untouched
        /// when its table returns no rows. Convert.ToBoolean on a column's text accepts only
        /// "True"/"False", and a DBNull becomes an empty string that it rejects. The exception then
        /// lands in the empty catch and skips every later step, so the workstation services are
        /// also left unchanged.
        /// </summary>
        public void ChangeServiceStatus()
        {
            try
            {
                DatabaseHelper dbHelp = new DatabaseHelper();
                if (dbHelp.TestConnection(LiveConfigServer, UserName, Password))
                {
                    string strQuery = "SELECT * FROM SystemSettings";
                    DataTable dt = dbHelp.ExecuteData(strQuery, LiveConfigServer, LiveConfigDatabase, UserName, Password);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Only the first row of SystemSettings is read.
                        DataRow dr = dt.Rows[0];
                        // The scripting and Telratix services run only when enabled system-wide and
                        // this machine is also listed as one of their hosts.
                        bool useScripting = Convert.ToBoolean(dr["UseScripting"].ToString()) && IsServiceForUNC("ScriptingServers");
                        ChangeServiceMode("CardAccess_Scripting", useScripting);
                        bool useTelratix= Convert.ToBoolean(dr["UseTELRATIX"].ToString()) && IsServiceForUNC("TelratixWorkstations");
                        ChangeServiceMode("CardAccess_TelratixInt", useTelratix);
                    }

                    // Doubling single quotes keeps a machine name containing an apostrophe inside
                    // the string literal.
                    strQuery = "SELECT * FROM WorkStationSettings WHERE WorkstationName ='" + Environment.MachineName.Replace("'", "''") + "'";
                    dt = dbHelp.ExecuteData(strQuery, LiveConfigServer, LiveConfigDatabase, UserName, Password);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        // These three services follow only this workstation's row, with no
                        // host-list check.
                        bool useDVR = Convert.ToBoolean(dr["EnableVideoService"].ToString());
                        ChangeServiceMode("CardAccess_DVR", useDVR);
                        bool usePrinting = Convert.ToBoolean(dr["UsePrinting"].ToString());
                        ChangeServiceMode("CardAccess_EventAction", usePrinting);
                        bool useWirelessLocks = Convert.ToBoolean(dr["UseWirelessLocks"].ToString());
                        ChangeServiceMode("CardAccess_WirelessLock", useWirelessLocks);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns true as soon as any row's column equals this machine's name, compared
        /// case-insensitively by upper-casing both sides. It returns false on a failed connection,
        /// an empty table, no match or any error. The table and column names are placed into the
        /// query as given.
        /// </summary>
        private bool IsServiceForUNC(string tableName,string fieldName = "pollingUNCName")
        {
            try
            {
                DatabaseHelper dbHelp = new DatabaseHelper();
                if (dbHelp.TestConnection(LiveConfigServer, UserName, Password))
                {
                    string strQuery = "SELECT " + fieldName+ " FROM "+ tableName;
                    DataTable dt = dbHelp.ExecuteData(strQuery, LiveConfigServer, LiveConfigDatabase, UserName, Password);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Convert.ToString turns a DBNull into an empty string, so null rows
                            // simply fail to match.
                            if(Convert.ToString(dr[fieldName]).ToUpper() == Environment.MachineName.ToUpper())
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// A running service with state false is stopped and set to Disabled. A stopped service
        /// with state true is set to Automatic and started. A running service asked to stay on, or
        /// a service in a pending or paused state, is left as is. A service that doesn't exist
        /// throws, and the exception is swallowed here.
        /// </summary>
        private void ChangeServiceMode(string serviceName, bool startupState = true)
        {
            try
            {
                using (ServiceController serviceControl = new ServiceController(serviceName))
                {
                    if (serviceControl.Status == ServiceControllerStatus.Running)
                    {
                        if (startupState == false)
                        {
                            serviceControl.Stop();
                            // Disabling after the stop keeps the service from starting again at
                            // the next boot.
                            SetServiceStartMode(serviceName, "Disabled");
                        }
                    }
                    if (serviceControl.Status == ServiceControllerStatus.Stopped && startupState)
                    {
                        // The start mode is changed before Start because Windows refuses to start
                        // a service that is Disabled.
                        SetServiceStartMode(serviceName, "Automatic");
                        serviceControl.Start();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Calls the WMI Win32_Service ChangeStartMode method with a start-mode name such as
        /// "Automatic" or "Disabled". The method's return code is not read, and exceptions reach
        /// the caller.
        /// </summary>
        public void SetServiceStartMode(String serviceName, String state)
        {
            // Start-up state also aka 'start-up type'.
            using (var managementObject = new ManagementObject(String.Format("Win32_Service.Name=\"{0}\"", serviceName)))
            {
                managementObject.InvokeMethod("ChangeStartMode", new Object[] { state });
            }
        }

    }
}
