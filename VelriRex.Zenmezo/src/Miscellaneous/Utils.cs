using System;
using System.Data;
using System.Data.SqlClient;
using CardAccess.Settings;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Logging;

namespace VelriRex.Zenmezo.Miscellaneous
{
    /// <summary>
    /// Logging, timing and badge number helpers of the communications server.
    /// </summary>
    public static class Utils
    {
        private static readonly ILog Log = Logger.GetLogger("VelriRex.Zenmezo.Miscellaneous.Utils");

        /// <summary>
        /// Milliseconds to wait for a panel connection, and for a read of bytes already waiting.
        /// </summary>
        public static int ZenmezoConnectTimeout = 2000;
        public static int ZenmezoBeginReadTimeout = 100;

        public static void ZenmezoErrorLogger(string msg)
        {
            if (Log != null) Log.Error(msg);
        }

        public static void ZenmezoWarningLogger(string msg)
        {
            if (Log != null) Log.Warn(msg);
        }

        public static void ZenmezoInfoLogger(string msg)
        {
            if (Log != null && !string.IsNullOrEmpty(msg)) Log.Info(msg);
        }

        /// <summary>
        /// Takes the connect wait from the LAN timeout of the installation settings, when set.
        /// </summary>
        public static void SetZenmezoWaitTime()
        {
            var settings = new CardAccessSettings();
            settings.LoadEsfFile();
            if (settings.LANTimeout > 0)
                ZenmezoConnectTimeout = settings.LANTimeout;
        }

        /// <summary>
        /// Writes the facility nibble and the badge number into BadgeLen bytes at offset: up to
        /// three bytes hold a 20 bit binary number, more hold BCD digits. Returns the byte count.
        /// </summary>
        public static int LongToBcd(int facility, long badge, ref byte[] bcd, int offset)
        {
            int idBytes = SystemSettings.BadgeLen;
            if (idBytes < 4)
            {
                bcd[offset + 2] = (byte)badge;
                bcd[offset + 1] = (byte)(badge >> 8);
                bcd[offset] = (byte)(((badge >> 16) & 0xF) | (facility << 4));
                return 3;
            }

            string number = badge.ToString().PadLeft(idBytes * 2 - 1, '0');
            number = number.Substring(number.Length - (idBytes * 2 - 1));
            bcd[offset] = (byte)((facility << 4) | (number[0] & 0x0F));
            for (int i = 1; i < idBytes; i++)
                bcd[offset + i] = (byte)(((number[i * 2 - 1] & 0x0F) << 4) | (number[i * 2] & 0x0F));
            return idBytes;
        }

        /// <summary>
        /// Reads back a badge number written by LongToBcd (the facility nibble left out).
        /// </summary>
        public static long BcdToLong(byte[] bcd, int offset)
        {
            int idBytes = SystemSettings.BadgeLen;
            if (idBytes < 4)
                return ((bcd[offset] & 0xF) << 16) | (bcd[offset + 1] << 8) | bcd[offset + 2];

            long value = bcd[offset] & 0x0F;
            for (int i = 1; i < idBytes; i++)
                value = value * 100 + (bcd[offset + i] >> 4) * 10 + (bcd[offset + i] & 0x0F);
            return value;
        }

        /// <summary>
        /// True when the panel's holiday schedule covers the given day.
        /// </summary>
        public static bool IsHoliday(DateTime dt, int pnlno)
        {
            try
            {
                DataSet ds = Cbl.ComServerBusinessLayer.NonCallbackInstance.GetPanelConfigWithPanelHoliday(pnlno);
                if (ds == null) return false;
                foreach (DataTable table in ds.Tables)
                {
                    if (!table.Columns.Contains("sDate")) continue;
                    foreach (DataRow row in table.Rows)
                        if (!row.IsNull("sDate") && ((DateTime)row["sDate"]).Date == dt.Date)
                            return true;
                }
            }
            catch (Exception ex)
            {
                ZenmezoErrorLogger("IsHoliday: " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Makes the live configuration server a linked server of the local communications
        /// database server, so the database's own procedures can reach it.
        /// </summary>
        public static void AddLinkedServers(string liveServer)
        {
            try
            {
                var settings = new CardAccessSettings();
                settings.LoadEsfFile();
                string comServer = settings.LiveCOMDBServer;
                if (string.IsNullOrEmpty(liveServer) || string.Equals(liveServer, comServer, StringComparison.OrdinalIgnoreCase)
                    || ClientData.LinkedServerWillFail(comServer))
                    return;

                var builder = new SqlConnectionStringBuilder { DataSource = comServer, InitialCatalog = "master" };
                if (settings.UseIntegratedSQLSecurityForCom)
                    builder.IntegratedSecurity = true;
                else
                {
                    builder.UserID = settings.DatabaseUserName;
                    builder.Password = settings.ComDatabasePassword;
                }
                using (var conn = new SqlConnection(builder.ConnectionString))
                using (var cmd = new SqlCommand("IF NOT EXISTS (SELECT 1 FROM sys.servers WHERE name = @server) EXEC sp_addlinkedserver @server, 'SQL Server'", conn))
                {
                    cmd.Parameters.AddWithValue("@server", liveServer);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ZenmezoErrorLogger("AddLinkedServers: " + ex.Message);
            }
        }
    }
}
