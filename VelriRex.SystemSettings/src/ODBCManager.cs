using System;
using Microsoft.Win32;

namespace VelriRex.SystemSettings
{
    /// <summary>
    /// Finds and makes ODBC system data sources where the ODBC driver manager keeps them, in the
    /// machine's registry (ODBC.INI: the source's list entry and its own key of settings).
    /// </summary>
    internal static class ODBCManager
    {
        private const string OdbcIni = @"SOFTWARE\ODBC\ODBC.INI\";

        public static bool DSNExists(string dsnName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(OdbcIni + dsnName))
                return key != null;
        }

        public static void CreateDSN(string dsnName, string description, string server, string driverName, bool trustedConnection, string database, string user)
        {
            string driver;
            using (RegistryKey inst = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\" + driverName))
                driver = inst == null ? null : inst.GetValue("Driver") as string;
            if (driver == null)
                throw new Exception("The ODBC driver '" + driverName + "' is not installed.");

            using (RegistryKey sources = Registry.LocalMachine.CreateSubKey(OdbcIni + "ODBC Data Sources"))
                sources.SetValue(dsnName, driverName);
            using (RegistryKey dsn = Registry.LocalMachine.CreateSubKey(OdbcIni + dsnName))
            {
                dsn.SetValue("Database", database);
                dsn.SetValue("Description", description);
                dsn.SetValue("Driver", driver);
                dsn.SetValue("LastUser", user);
                dsn.SetValue("Server", server);
                dsn.SetValue("Trusted_Connection", trustedConnection ? "Yes" : "No");
            }
        }
    }
}
