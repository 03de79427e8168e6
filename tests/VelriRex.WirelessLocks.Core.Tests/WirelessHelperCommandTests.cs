using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using VelriRex.Cbl;
using VelriRex.KnownObjects;
using VelriRex.Tests;
using VelriRex.WirelessLocks.Common;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using WirelessLockGateway;
using Xunit;

namespace VelriRex.WirelessLocks.Core.Tests
{
    // 065: the socket server helper's command queue, and a reader's change and its retry record, as its helper takes them.
    [Collection("LiveServer")]
    public class WirelessHelperCommandTests
    {
        private readonly LiveApplicationServer server;

        public WirelessHelperCommandTests(LiveApplicationServer server)
        {
            this.server = server;
            server.Connect();
        }

        /// <summary>A record of the Wireless table, as the database monitor hands it on.</summary>
        private static WirelessChangeEventArgs Record(int pnlNo, int operation, int val1, long val2, int val3, long val4)
        {
            var wireless = new DataTable();
            foreach (string column in new[] { "PktNum", "Cluster", "PnlNo", "Operation", "Val1", "Val2", "Val3", "Val4", "Val5", "IsDelete", "Metadata" })
                wireless.Columns.Add(column);
            return new WirelessChangeEventArgs(wireless.Rows.Add(1, 48, pnlNo, operation, val1, val2, val3, val4, 0, 0, null));
        }

        /// <summary>
        /// A lock's full download (type 1, 15) queued, then its clock set (32): the gateway's batch keeps both, the download
        /// first.
        /// </summary>
        [Fact]
        public void ALocksQueuedDownloadStaysWhenAnotherCommandForItFollows()
        {
            var gateway = new ThreadSafeGateway { MACAddress = "00-20-4A-0A-0B-90", IPAddress = "127.0.0.1" };
            var locks = new DataTable();
            locks.Columns.Add("LockId");
            locks.Columns.Add("Address", typeof(int));
            locks.Columns.Add("PnlNo", typeof(int));
            var lck = new ThreadSafeLock(gateway, locks.Rows.Add("1234AB90", 1, 90));
            var queue = new GatewayToProcessList(100);
            queue.AddCmdToGatewayQueue(new WirelessChangeEventArgs { PnlNo = 90, ChangeType = KnownConstants.DownloadRequest, Val1 = 15 }, lck);
            queue.AddCmdToGatewayQueue(new WirelessChangeEventArgs { PnlNo = 90, ChangeType = KnownConstants.SyncClock, Val1 = 0 }, lck);
            Assert.Equal(new short?[] { KnownConstants.DownloadRequest, KnownConstants.SyncClock },
                queue.GetAllCommands().Single().commandQueue.Select(c => c.ChangeEventArgs.ChangeType));
        }

        /// <summary>
        /// A reader's change with its keypad turned on (sent from the host, no pinless access), whose download the lock takes:
        /// the reader's keypad setting is stored.
        /// </summary>
        [Fact]
        public void AReaderChangeThatReachesTheLockStoresTheReadersKeypadSetting()
        {
            server.Execute("INSERT INTO Panel (PnlNo, PanelName, ZENMEZONo, LockId) VALUES (91, 'Gate lock', 48, '1234ABCF')");
            server.Execute("INSERT INTO Reader (PnlRef, RdrNo, ReaderName, Keypad) VALUES (91, 1, 'Gate lock', 0)");
            using (var standIn = new GatewayStandIn())
            {
                object helper = FormatterServices.GetUninitializedObject(typeof(WLHelper));
                var command = new CommandToProcess(Record(91, KnownConstants.ReaderEdit, 1, 1, 1, 0), LockEventOnDatabaseTests.Lock(standIn, 91));
                typeof(WLHelper).GetMethod("ProcessWirelessCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(helper, new object[] { command, true });
                var s = server.Databases.Settings;
                using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                    s.LiveConfigurationServer, s.LiveConfigurationDatabase, s.DatabaseUserName, s.DatabasePassword)))
                using (var query = new SqlCommand("SELECT Keypad FROM Reader WHERE PnlRef = 91 AND RdrNo = 1", connection))
                {
                    connection.Open();
                    Assert.True(Convert.ToBoolean(query.ExecuteScalar()));
                }
            }
        }

        /// <summary>
        /// A reader's change that is not sent (its lock's batch was skipped): the helper keeps it as a retry record with the
        /// command's values, which the database gives back as the helper reads it.
        /// </summary>
        [Fact]
        public void AReaderChangeNotSentIsKeptForItsRetry()
        {
            var gateway = new ThreadSafeGateway { MACAddress = "00-20-4A-0A-0B-92", IPAddress = "127.0.0.1" };
            var locks = new DataTable();
            locks.Columns.Add("LockId");
            locks.Columns.Add("Address", typeof(int));
            locks.Columns.Add("PnlNo", typeof(int));
            var lck = new ThreadSafeLock(gateway, locks.Rows.Add("1234AB92", 1, 92));
            var csbl = ComServerBusinessLayer.NonCallbackInstance;
            csbl.DeleteWirelessCommunByLock(92);
            object helper = FormatterServices.GetUninitializedObject(typeof(WLHelper));
            typeof(WLHelper).GetField("csbl", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(helper, csbl);
            typeof(WLHelper).GetField("logCommandToWLCommune", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(helper, true);
            var command = new CommandToProcess(Record(92, KnownConstants.ReaderEdit, 2, 0, 1, 0), lck);
            typeof(WLHelper).GetMethod("ProcessWirelessCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(helper, new object[] { command, false });
            var retry = new WirelessCommunEventArgs(csbl.GetWirelessCommunByLock(92, gateway.Cluster).Tables[0].Rows.Cast<DataRow>().Single());
            Assert.Equal(new long[] { (int)EventIds.EVENT_READER_DOWNLOAD, 2, 1 }, new long[] { retry.Cmd, retry.Val1, retry.Val3 });
        }
    }
}
