using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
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
    // What the workstation sends to a lock panel, and a lock's low-battery reading, as the socket server's parts take them.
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

        // A callback business layer starts the shared status thread only while it is unstarted (012), and the thread that
        // an earlier monitor started may have ended: each database monitor of these tests starts a fresh one.
        private static void FreshStatusThread()
        {
            FieldInfo thread = StatusThread.Field;
            if (((Thread)thread.GetValue(null)).ThreadState != ThreadState.Unstarted)
                thread.SetValue(null, new Thread((ThreadStart)Delegate.CreateDelegate(typeof(ThreadStart), typeof(ComServerBusinessLayer), "ProcessUpdateStatusQueue")));
        }

        /// <summary>
        /// Runs with the socket server's database monitor started, as its window starts it behind the licence check: its
        /// callback listener attached for the lock panels of this machine's wireless station (48).
        /// </summary>
        private void OnWirelessServer(Action<ChangeMonitor> run)
        {
            server.Execute("IF NOT EXISTS (SELECT 1 FROM MCom WHERE ZENMEZONo = 48) INSERT INTO MCom (ZENMEZONo, Description, UNCName) VALUES (48, 'Status station', @p0)", KnownObjects.Constants.MachineName);
            ClientAppType before = ClientData.ClientAppType;
            // the socket server's window names its process so; its helper starts the database monitor (WLHelper.Gateways)
            ClientData.ClientAppType = ClientAppType.WirelessSocketServer;
            ClientData.Settings.IPAddress = "127.0.0.1"; // the call-back address, on a machine whose only interface is loopback
            FreshStatusThread();
            var monitor = new ChangeMonitor();
            monitor.Start();
            try
            {
                run(monitor);
            }
            finally
            {
                monitor.Stop();
                StatusThread.End();
                FreshStatusThread();
                ClientData.ClientAppType = before;
            }
        }

        [Fact]
        public void RetrieveLogOnALockPanelIsQueuedForTheWirelessServer()
        {
            server.Execute("INSERT INTO Panel (PnlNo, PanelName, ZENMEZONo) VALUES (71, 'Store lock', 48)");
            OnWirelessServer(monitor =>
            {
                // the Panel screen's Retrieve Log, answered Yes
                ClientData.InvokeZenmezoCallBack(71, KnownConstants.RetrieveLogData, 0, 0, 0, 0, 0);
                object queued = 0;
                for (int i = 0; i < 100 && Convert.ToInt32(queued) == 0; i++, Thread.Sleep(100))
                    queued = Scalar("SELECT COUNT(*) FROM Wireless WHERE PnlNo = 71 AND Operation = 75", true);
                Assert.Equal(1, Convert.ToInt32(queued));
            });
        }

        /// <summary>
        /// A person saved from the personnel screen with a badge in an access group of a lock panel, then deleted. Each
        /// reaches the socket server as the record of a lock's badge, which its handler turns into the badge's card at the lock,
        /// then into its deletion.
        /// </summary>
        [Fact]
        public void ABadgeSavedAndDeletedForALockPanelReachesTheLockAsItsCardThenItsDeletion()
        {
            server.Execute("INSERT INTO Panel (PnlNo, PanelName, ZENMEZONo, LockId, LockUpdateSchedule) VALUES (73, 'Dock lock', 48, '1234ABCF', 1)");
            int agNo = LockEventOnDatabaseTests.SaveAccessGroup(73);
            using (var standIn = new GatewayStandIn())
                OnWirelessServer(monitor =>
                {
                    var records = new List<WirelessChangeEventArgs>();
                    // each record taken from the queue, as the socket server's helper takes it (ProcessChangeDetectedMultiThread)
                    monitor.ChangeDetected += (s, e) =>
                    {
                        if (e.PnlNo == 73) lock (records) records.Add(e);
                        ComServerBusinessLayer.NonCallbackInstance.DeleteWirelessById(e.SvrId.Value);
                    };
                    object helper = FormatterServices.GetUninitializedObject(typeof(WLHelper));
                    ThreadSafeLock lck = LockEventOnDatabaseTests.Lock(standIn, 73);
                    // the command that the socket server's handler of the change's record sends to the lock
                    Func<Action, byte?> sentToLock = change =>
                    {
                        int count = records.Count;
                        change();
                        for (int i = 0; i < 100 && records.Count == count; i++) Thread.Sleep(100);
                        WirelessChangeEventArgs record = records.Last();
                        // the type that the helper queues for the record's lock (a badge edit of type 5 it deletes unhandled)
                        Assert.Equal(KnownConstants.PanelBadgeEdit, (int)record.ChangeType);
                        standIn.Requests.Clear();
                        typeof(WLHelper).GetMethod("ProcessWirelessCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(helper, new object[] { new CommandToProcess(record, lck), true });
                        return standIn.Requests.Where(r => r[0] == 0x19).Select(r => (byte?)r[18]).SingleOrDefault();
                    };
                    // a PIVI badge numbered below the lock's badge, in its group, is kept from the lock, and the badges
                    // above it still reach it
                    Assert.Null(sentToLock(() => LockEventOnDatabaseTests.SavePerson(1329, 13, agNo, 2)));
                    Guid personId = Guid.Empty;
                    Assert.Equal(ProtocolHelper.DTA_ECRD, sentToLock(() => personId = LockEventOnDatabaseTests.SavePerson(1330, 13, agNo)));
                    // the personnel screen deletes the person (PersonnelView GetParameters)
                    var keys = new QueryParamList();
                    keys.AddParam("PersonID", DbType.Guid, personId);
                    keys.AddParam("badge", DbType.Int64, 1330L);
                    keys.AddParam("facility", DbType.Int32, 13);
                    keys.AddParam("caObjectID", DbType.Guid, Guid.Empty);
                    keys.AddParam("AgNo", DbType.Int32, 0);
                    Assert.Equal(ProtocolHelper.DEL_CRD, sentToLock(() => Assert.True(string.IsNullOrEmpty(ClientData.DeleteData("Personnel", keys)))));
                });
        }

        /// <summary>
        /// A lock added from the configuration window (its AddLock: the next panel number, a free address, assigned) is the socket
        /// server's: its helper finds it among the locks of its station's gateways, and the Retrieve Log of its panel reaches it.
        /// </summary>
        [Fact]
        public void ALockAddedFromTheConfigurationWindowIsFoundByTheWirelessServerAndTakesItsRetrieveLog()
        {
            using (var standIn = new GatewayStandIn())
                OnWirelessServer(monitor =>
                {
                    LockEventOnDatabaseTests.AddGateway(server, standIn, 74);
                    try
                    {
                        ThreadSafeGateway gateway = new ThreadSafeGateways(48).Single(g => g.ComPortNum == 74);
                        byte[] found = new byte[16]; // a lock entered by hand (btnAdd_Click)
                        ProtocolHelper.HexStrToBytes("F0F07401").CopyTo(found, 1);
                        found[6] = (byte)LockType.Lock;
                        var added = new ThreadSafeLock(gateway, new DiscoveredNetworkLock(found, 0))
                            { LockName = "Yard lock", LockAddress = 1, LockAssigned = true, PanelNumber = ClientData.GetNextPrimary("Panel", "PnlNo") };
                        new VelriRex.WirelessLocks.Gui.GuiHelper().SetupNewLockRecord(added.LockId, added.PanelNumber, added.LockName, gateway, added);

                        // the socket server's helper, with the gateways of its station as it reads them at its start
                        object helper = FormatterServices.GetUninitializedObject(typeof(WLHelper));
                        typeof(WLHelper).GetField("_gateways", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(helper, new ThreadSafeGateways(48));
                        var lck = (ThreadSafeLock)typeof(WLHelper).GetMethod("GetLockFromPanelNum", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(helper, new object[] { added.PanelNumber });
                        Assert.Equal("F0F07401", lck?.LockId);
                        WirelessChangeEventArgs record = null;
                        monitor.ChangeDetected += (s, e) =>
                        {
                            if (e.PnlNo == added.PanelNumber) record = e;
                            ComServerBusinessLayer.NonCallbackInstance.DeleteWirelessById(e.SvrId.Value);
                        };
                        ClientData.InvokeZenmezoCallBack(added.PanelNumber, KnownConstants.RetrieveLogData, 0, 0, 0, 0, 0);
                        for (int i = 0; i < 100 && record == null; i++) Thread.Sleep(100);
                        typeof(WLHelper).GetMethod("ProcessWirelessCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(helper, new object[] { new CommandToProcess(record, lck), true });
                        // the lock's command (its id from byte 12): the log request
                        Assert.Contains(standIn.Requests, r => r[0] == 0x19 && r.Skip(12).Take(4).SequenceEqual(new byte[] { 0xF0, 0xF0, 0x74, 0x01 }) && r[18] == ProtocolHelper.DTA_GETLOG);
                    }
                    finally
                    {
                        server.Execute("DELETE FROM Com WHERE ComPort = 74 AND ZENMEZONo = 48");
                    }
                });
        }

        [Fact]
        public void ALocksLowBatteryReadingIsStoredForItsPanel()
        {
            AlertService alerts = AlertService.Instance;
            // a lock of the alert service's station (this machine's, if it has one), with its gateway's row, by which the service
            // takes the gateway's packets, and its status row, as a gateway's status read writes it (insertlockstatus)
            server.Execute("INSERT INTO Panel (LockId, PnlNo, ComPort, ZENMEZONo, Address, LockType) VALUES ('F0F07202', 72, 72, @p0, 3, 164)", GatewayMonitorService.cluster);
            server.Execute("INSERT INTO Com (ComPort, Type, ZENMEZONo, IPAddress, MACAddress) VALUES (72, 10, @p0, '127.0.0.1', '00-20-4A-0A-0B-72')", GatewayMonitorService.cluster);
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
