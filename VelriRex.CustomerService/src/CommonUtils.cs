/*
 * Runs SQL against the card-access databases, with server, database and credentials taken from a
 * shared settings object loaded from a configuration file. Each Execute method builds a connection
 * string through GetConnectionString, opens its own connection, runs the text and shows any
 * exception in a message box instead of throwing. Archive targets are looked up at call time by
 * QueryArchiveDatabases from the live configuration database. UpdatedFullScript splits a script
 * file into batches and feeds each one to both the live and the archive database.
 */
using VelriRex.KnownObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CardAccess.Settings;

namespace VelriRex.CustomerService
{
    class CommonUtils
    {
        private const string Ca30cfgFile = "CardAccess.xml";
        /// <summary>
        /// Shared by every method; the Execute methods read its server and database properties when
        /// they are called, so GetSettings should have loaded it first.
        /// </summary>
        private static CardAccessSettings caSettings = new CardAccessSettings();
        /// <summary>
        /// Overwritten by each call of ExecuteQuery, ExecuteQueryResult and ExecuteEventQuery, so
        /// it only ever holds the most recent target.
        /// </summary>
        private static string connstr = string.Empty;
        /// <summary>
        /// Cleared at the start of QueryArchiveDatabases and set to the exception message when that
        /// lookup fails, so callers can check it after the call.
        /// </summary>
        public static string errorString = string.Empty;

        public static CardAccessSettings GetSettings()
        {
            // Reloads from the file on every call and hands back the same shared instance rather
            // than a new one.
            caSettings?.LoadEsfFileFrom(Ca30cfgFile);
            return caSettings;
        }

        public static string GetConnectionString(string server, string database = "")
        {
            var connectionString = new SqlConnectionStringBuilder
            {
                ApplicationName = "CardAccess30",
                DataSource = server,
                InitialCatalog = database,
                WorkstationID = Constants.MachineName,
                UserID = caSettings.DatabaseUserName,
                Password = caSettings.DatabasePassword
            };

            // Integrated security is chosen only when both the user name and the password are
            // empty; for example, a user name with an empty password still gives SQL
            // authentication with an empty password.
            if (string.IsNullOrEmpty(connectionString.UserID) && string.IsNullOrEmpty(connectionString.Password))
            {
                connectionString.IntegratedSecurity = true;
                connectionString.UserID = string.Empty;
                connectionString.Password = string.Empty;
            }

            return connectionString.ConnectionString;
        }

        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery, or 0 when any step throws.
        /// </summary>
        public static int ExecuteQuery(string sql, bool isArchive = false)
        {
            var result = 0;
            try
            {
                if (isArchive)
                {
                    // Indexes 0 and 1 of the lookup hold the archive configuration server and
                    // database.
                    var result1 = QueryArchiveDatabases();
                    connstr = GetConnectionString(result1[0], result1[1]);
                }
                else
                {
                    connstr = GetConnectionString(caSettings.LiveConfigurationServer,
                        caSettings.LiveConfigurationDatabase);
                }

                using (var con = new SqlConnection(connstr))
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    con.Open();
                    result = cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ExecuteQuery :" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Always targets the live configuration database; returns null if any step throws, or a
        /// table with no rows when the query matches nothing.
        /// </summary>
        public static DataTable ExecuteQueryResult(string sql)
        {
            DataTable result = null;
            try
            {
                connstr = GetConnectionString(caSettings.LiveConfigurationServer, caSettings.LiveConfigurationDatabase);

                using (var con = new SqlConnection(connstr))
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    con.Open();
                    SqlDataAdapter sda = new SqlDataAdapter(cmd);
                    result = new DataTable();
                    sda.Fill(result);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ExecuteQuery :" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Same flow as ExecuteQuery, but against the events databases; the archive case uses
        /// indexes 2 and 3 of the lookup.
        /// </summary>
        public static int ExecuteEventQuery(string sql, bool isArchive)
        {
            var result = 0;
            try
            {
                if (isArchive)
                {
                    var result1 = QueryArchiveDatabases();
                    connstr = GetConnectionString(result1[2], result1[3]);
                }
                else
                {
                    connstr = GetConnectionString(caSettings.LiveEventsServer,
                        caSettings.LiveEventsDatabase);
                }
                using (var con = new SqlConnection(connstr))
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    con.Open();
                    result = cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            { 
                MessageBox.Show("ExecuteEventQuery :" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Builds its connection string inline, so it leaves connstr unchanged.
        /// </summary>
        public static int ExecuteComQuery(string sql)
        {
            var result = 0;
            try
            {
                using (var con =
                    new SqlConnection(GetConnectionString(caSettings.LiveCOMDBServer, caSettings.LiveCOMDBDatabase)))
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    con.Open();
                    result = cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ExecuteComQuery :" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Reads only the first row of ArchiveSettings; if the table is empty or the query fails,
        /// all four entries stay null.
        /// </summary>
        public static string[] QueryArchiveDatabases()
        {
            errorString = string.Empty;
            string[] result = new string[4];
            try
            {
                string connectionString =
                    GetConnectionString(caSettings.LiveConfigurationServer, caSettings.LiveConfigurationDatabase);
                string sql =
                    "select ArchiveConfigServer, ArchiveConfigDatabase, ArchiveEventsServer, ArchiveEventsDatabase from ArchiveSettings";
                using (var con = new SqlConnection(connectionString))
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    con.Open();

                    SqlDataAdapter sda = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    sda.Fill(dt);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        result[0] = dt.Rows[0]["ArchiveConfigServer"].ToString();
                        result[1] = dt.Rows[0]["ArchiveConfigDatabase"].ToString();
                        result[2] = dt.Rows[0]["ArchiveEventsServer"].ToString();
                        result[3] = dt.Rows[0]["ArchiveEventsDatabase"].ToString();
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                errorString = ex.Message;
                MessageBox.Show("QueryArchiveDatabases :" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Does nothing if the file does not exist.
        /// </summary>
        public static void UpdatedFullScript(string updateScriptFullPath, bool isEvent)
        {
            if (File.Exists(updateScriptFullPath))
            {
                // Splits on lines holding only GO in any case, with optional surrounding
                // whitespace; for example "CREATE TABLE A\nGO\nINSERT ..." yields two batches.
                IEnumerable<string> sqlLines =
                    Regex.Split(File.ReadAllText(updateScriptFullPath), "^\\s*GO\\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                try
                {
                    foreach (var line in sqlLines)
                    {
                        // Skips empty or whitespace-only pieces, such as the text after a trailing
                        // GO.
                        if (!string.IsNullOrWhiteSpace(line.Trim()))
                        {
                            if (isEvent)
                            {
                                // Each batch goes to the live database and then the archive one,
                                // and each archive call repeats the archive lookup. Because the
                                // Execute methods catch their own errors, a failing batch shows a
                                // message and the loop moves on to the next batch.
                                ExecuteEventQuery(line, false);
                                ExecuteEventQuery(line, true);
                            }
                            else
                            {
                                ExecuteQuery(line);
                                ExecuteQuery(line, true);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("UpdatedFullScript :" + ex.Message);
                }
            }
        }
    }
}
