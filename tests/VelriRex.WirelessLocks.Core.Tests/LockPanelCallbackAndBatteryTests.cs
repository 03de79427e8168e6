using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Cbl;
using VelriRex.KnownObjects;
using VelriRex.Tests;
using VelriRex.WirelessLocks.Common;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using WirelessLockGateway;
using Xunit;

namespace VelriRex.WirelessLocks.Core.Tests
{
    // Issue 59: what the workstation sends to a lock panel, and a lock's low-battery reading, as the socket server's parts take them.
    [Collection("LiveServer")]
    public class LockPanelCallbackAndBatteryTests
    {
        private readonly LiveApplicationServer server;

        public LockPanelCallbackAndBatteryTests(LiveApplicationServer server)
        {
            this.server = server;
            server.Connect();
            // the logging settings beside the tests (the alert service logs without checking for a logger)
            typeof(VelriRex.Logging.Logger).GetField("_logConfigPath", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config"));
        }

        private object Scalar(string sql, bool com = false)
        {
            var s = server.Databases.Settings;
            using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                com ? s.LiveCOMDBServer : s.LiveConfigurationServer, com ? s.LiveCOMDBDatabase : s.LiveConfigurationDatabase, s.DatabaseUserName, com ? s.ComDatabasePassword : s.DatabasePassword)))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        // A second callback business layer in one process would start its status thread again, which throws (012): each
        // database monitor of these tests starts a fresh one.
        private static void FreshStatusThread()
        {
            FieldInfo thread = typeof(ComServerBusinessLayer).GetField("statusQueueThread", BindingFlags.Static | BindingFlags.NonPublic);
            if (((Thread)thread.GetValue(null)).ThreadState != ThreadState.Unstarted)
                thread.SetValue(null, new Thread((ThreadStart)Delegate.CreateDelegate(typeof(ThreadStart), typeof(ComServerBusinessLayer), "ProcessUpdateStatusQueue")));
        }

        [Fact]
        public void RetrieveLogOnALockPanelIsQueuedForTheWirelessServer()
        {
            server.Execute("IF NOT EXISTS (SELECT 1 FROM MCom WHERE ZENMEZONo = 48) INSERT INTO MCom (ZENMEZONo, Description, UNCName) VALUES (48, 'Status station', @p0)", KnownObjects.Constants.MachineName);
            server.Execute("INSERT INTO Panel (PnlNo, PanelName, ZENMEZONo) VALUES (71, 'Store lock', 48)");
            ClientAppType before = ClientData.ClientAppType;
            // the socket server's window names its process so; its helper starts the database monitor (WLHelper.Gateways)
            ClientData.ClientAppType = ClientAppType.WirelessSocketServer;
            ClientData.Settings.IPAddress = "127.0.0.1"; // the call-back address, on a machine whose only interface is loopback
            FreshStatusThread();
            var monitor = new ChangeMonitor();
            monitor.Start();
            try
            {
                // the Panel screen's Retrieve Log, answered Yes
                ClientData.InvokeZenmezoCallBack(71, KnownConstants.RetrieveLogData, 0, 0, 0, 0, 0);
                object queued = 0;
                for (int i = 0; i < 100 && Convert.ToInt32(queued) == 0; i++, Thread.Sleep(100))
                    queued = Scalar("SELECT COUNT(*) FROM Wireless WHERE PnlNo = 71 AND Operation = 75", true);
                Assert.Equal(1, Convert.ToInt32(queued));
            }
            finally
            {
                monitor.Stop();
                FreshStatusThread();
                ClientData.ClientAppType = before;
            }
        }

        [Fact]
        public void ALocksLowBatteryReadingIsStoredForItsPanel()
        {
            AlertService alerts = AlertService.Instance;
            // a lock of the alert service's station (this machine's, if it has one), with its gateway's row, by which the service
            // takes the gateway's packets, and its status row, as a gateway's status read writes it (insertlockstatus)
            server.Execute("INSERT INTO Locks (LockId, PnlNo, ComPort, ZENMEZONo, Address, LockType) VALUES ('F0F07202', 72, 72, @p0, 3, 164)", GatewayMonitorService.cluster);
            server.Execute("INSERT INTO Gateways (ComPort, ZENMEZONo, GatewayIP, MACAddress) VALUES (72, @p0, '127.0.0.1', '00-20-4A-0A-0B-72')", GatewayMonitorService.cluster);
            server.Execute("INSERT INTO LockStatus (PnlNo, ComPort, Status) VALUES (72, 72, 16)");
            alerts.Start(new ThreadSafeGateways(GatewayMonitorService.cluster));
            try
            {
                // a record with the battery flag (0x41), code 31, the reading 3.15 in its badge field
                GatewayStandIn.SendEvent(GatewayMonitorService.SOCKET_SERVER_PORT, 0xF0F07202, 31, 0x030F, 0, DateTime.Now, 0x41);
                object battery = null;
                for (int i = 0; i < 100 && battery is DBNull | battery == null; i++, Thread.Sleep(100))
                    battery = Scalar("SELECT Battery FROM LockStatus WHERE PnlNo = 72");
                Assert.Equal("3.15", battery);
            }
            finally
            {
                alerts.Stop();
            }
        }
    }
}
