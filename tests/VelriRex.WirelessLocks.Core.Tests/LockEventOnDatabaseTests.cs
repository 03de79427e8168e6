using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Tests;
using VelriRex.WirelessLocks.Common;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using WirelessLockGateway;
using Xunit;

// The socket-server test and this one share the socket server's static parts (its crypto helpers, its event handling): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.WirelessLocks.Core.Tests
{
    // A lock's event as the socket server window's helper takes it (behind the window's licence check): the alert service on
    // the gateways' port, over the application server and the database, fed by the gateway stand-in.
    [Collection("LiveServer")]
    public class LockEventOnDatabaseTests
    {
        private readonly LiveApplicationServer server;

        public LockEventOnDatabaseTests(LiveApplicationServer server)
        {
            this.server = server;
            server.Connect();
            // The logging settings are looked for beside the entry program; here that is the test host, so the copy beside
            // the tests is named (the alert service logs without checking for a logger).
            typeof(VelriRex.Logging.Logger).GetField("_logConfigPath", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .SetValue(null, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config"));
        }

        private object EventsScalar(string sql, bool com = false)
        {
            var s = server.Databases.Settings;
            using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                com ? s.LiveCOMDBServer : s.LiveEventsServer, com ? s.LiveCOMDBDatabase : s.LiveEventsDatabase, s.DatabaseUserName, com ? s.ComDatabasePassword : s.EventDatabasePassword)))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        private static bool gatewayAdded;

        private void AddGateway()
        {
            if (gatewayAdded) return;
            gatewayAdded = true;
            server.Execute("INSERT INTO Com (ComPort, Type, ZENMEZONo, IPAddress, MACAddress) VALUES (1, 10, 0, '127.0.0.1', '00-20-4A-0A-0B-0C')");
        }

        /// <summary>
        /// A gateway added from the configuration window (ManualAddGateway's Add: its MAC and address typed, this machine's
        /// address, the password and zone of its password dialog) on a port that the com port screen gave station 48.
        /// </summary>
        internal static void AddGateway(LiveApplicationServer server, GatewayStandIn standIn, int comPort)
        {
            server.Execute("INSERT INTO Com (ZENMEZONo, ComPort, Type) VALUES (48, @p0, 1)", comPort);
            standIn.SecurityCode = System.Text.Encoding.ASCII.GetBytes("AB12CD");
            var gateway = new ThreadSafeGateway { Cluster = 48, MACAddress = "00-20-4A-0A-0B-" + comPort, IPAddress = "127.0.0.1", HostIPAddress = "127.0.0.1",
                GatewayPort = standIn.Port, Password = EncryptionHelper.EncryptDecryptData("AB12CD", true), TimeZoneId = 30 };
            Assert.True(gateway.AddGatewayToSystem2(new ThreadSafeGateway[0], comPort, false, "255.255.255.0", ""));
        }

        [Fact]
        public void ALockEventFromItsGatewayIsStoredAsAnEventOfTheLocksPanel()
        {
            AddGateway();
            server.Execute("INSERT INTO Panel (LockId, PnlNo, ComPort, ZENMEZONo, Address, LockType) VALUES ('1234ABCD', 5, 1, 0, 1, 164)");
            server.Execute("INSERT INTO Reader (PnlRef, RdrNo, ReaderName) VALUES (5, 1, 'Office lock')");
            AlertService.Instance.Start(new ThreadSafeGateways(0));
            try
            {
                Assert.Equal(new byte[] { 37, 0, 5, 0, 42 }, GatewayStandIn.SendEvent(GatewayMonitorService.SOCKET_SERVER_PORT, 0x1234ABCD, 1, 4711, 12, DateTime.Now));
                object name = null;
                for (int i = 0; i < 100 && name == null; i++, Thread.Sleep(100))
                    name = EventsScalar("SELECT Name FROM Event WHERE PnlNo = 5 AND DeviceNo = 1 AND Badge = 4711 AND Facno = 12");
                Assert.Equal("Office lock", name);
            }
            finally
            {
                AlertService.Instance.Stop();
            }
        }

        [Fact]
        public void AnUrgentLockAlertStaysPendingWhenAutoAcknowledgeTakesOnlyMinorOnes()
        {
            // a lock panel whose download alerts come at priority 1, with auto-acknowledge on for priorities from 5
            EventsScalar("INSERT INTO Panel (PnlNo, PanelName, ZoneId, DwnLoadPrior, RespDownloads) VALUES (7, 'Store lock', 0, 1, 0)", true);
            server.Execute("UPDATE SystemSettings SET UseAutoAck = 1, AutoAckPriority = 5");
            AlertService.Instance.Start(new ThreadSafeGateways(0));
            try
            {
                AlertService.Instance.LocalEvent(7, "Store lock", 100);
                object pending = null;
                for (int i = 0; i < 100 && pending == null; i++, Thread.Sleep(100))
                    pending = EventsScalar("SELECT Pending FROM Event WHERE PnlNo = 7");
                Assert.True(Convert.ToBoolean(pending));
            }
            finally
            {
                AlertService.Instance.Stop();
                server.Execute("UPDATE SystemSettings SET UseAutoAck = 0, AutoAckPriority = 0");
            }
        }

        [Fact]
        public void TheDatabaseMonitorsStartClearsTheStoredCommunicationStatus()
        {
            // a command that a gateway had taken (status 1) when the socket server last stopped
            EventsScalar("INSERT INTO WLCommun (LockNo, Cluster, Operation, Status, TimeStamp) VALUES (5, 0, 14, 1, GETUTCDATE())", true);
            // the socket server's helper starts its database monitor so (WLHelper.StartDatabaseMonitor, then Gateways)
            var monitor = new ChangeMonitor();
            monitor.Start();
            try
            {
                Assert.Equal(0, Convert.ToInt32(EventsScalar("SELECT MAX(Status) FROM WLCommun WHERE LockNo = 5 AND Operation = 14", true)));
            }
            finally
            {
                monitor.Stop();
                StatusThread.End();
            }
        }

        [Fact]
        public void AGatewaysStatusReadAtTheServersStartIsStoredAndTheStatusPageListsIt()
        {
            using (var standIn = new GatewayStandIn())
            {
                // a gateway of this machine's wireless station, as the socket server's helper reads them at its start (WLHelper.Gateways)
                server.Execute("INSERT INTO MCom (ZENMEZONo, Description, UNCName) VALUES (48, 'Status station', @p0)", VelriRex.KnownObjects.Constants.MachineName);
                AddGateway(server, standIn, 48);
                new ThreadSafeGateways(48).BackgroudDoInitialStartupWithLockStatus(true);

                // the web client's status page, as its web service asks for the gateways of its station
                FrameClassList listed = null;
                for (int i = 0; i < 100 && (listed == null || listed.Count == 0 || listed[0].StringItem5 == ""); i++, Thread.Sleep(100))
                    listed = new StatusController { TimeFormat = 1, LoginUserName = "admin" }.GetWirelessGatewaysWithStatus("ASC", -1);
                FrameClass gateway = Assert.Single(listed);
                Assert.Equal(new[] { "00-20-4A-0A-0B-48", "127.0.0.1", "Ready", "4.7" }, new[] { gateway.StringItem1, gateway.StringItem3, gateway.StringItem4, gateway.StringItem5 });
                Assert.InRange(gateway.DateItem1, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(1));
            }
        }

        /// <summary>An access group saved from its screen whose row for the panel gives reader 1 schedule 3; its number.</summary>
        internal static int SaveAccessGroup(int pnlNo)
        {
            string err = null;
            BusinessLayerClass bc = ClientData.AddNewAccessGroup(ref err, true);
            DataRow group = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            group["caObjectID"] = Guid.NewGuid();
            group["Description"] = "Lock users " + pnlNo;
            DataRow panel = bc.WriteData.Data.Tables["AccGrp"].NewRow();
            panel["PnlRef"] = pnlNo;
            panel["AgNo"] = group["AgrpNo"];
            panel["caObjectId"] = Guid.NewGuid();
            panel["Tz1"] = 3;
            bc.WriteData.Data.Tables["AccGrp"].Rows.Add(panel);
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            return Convert.ToInt32(group["AgrpNo"]);
        }

        /// <summary>A person saved from the personnel screen with the badge in the access group; the person's id.</summary>
        internal static Guid SavePerson(long badgeNo, int facility, int agNo, int badgeType = 0)
        {
            string err = null;
            BusinessLayerClass bc = ClientData.AddNewPerson(ref err, true);
            DataRow person = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            person["caObjectID"] = person["PersonID"] = Guid.NewGuid();
            person["LastName"] = "Baker";
            DataRow badge = bc.WriteData.Data.Tables["Badge"].Rows[0];
            badge["Badge"] = badgeNo;
            badge["Facility"] = facility;
            badge["Enabled"] = true;
            badge["BadgeType"] = badgeType; // 0 a plain badge, as the screen's save writes it; 2 a PIVI badge
            badge["PersonID"] = person["PersonID"];
            badge["caObjectID"] = Guid.NewGuid();
            DataRow access = bc.WriteData.Data.Tables["BadgeAccess"].NewRow();
            access["caObjectID"] = Guid.NewGuid();
            access["Badge"] = badgeNo;
            access["Facility"] = facility;
            access["AGSeq"] = 1;
            access["AGroupNo"] = agNo;
            bc.WriteData.Data.Tables["BadgeAccess"].Rows.Add(access);
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            return (Guid)person["PersonID"];
        }

        /// <summary>A lock of the panel, at address 3 of the gateway stand-in.</summary>
        internal static ThreadSafeLock Lock(GatewayStandIn standIn, int pnlNo)
        {
            var locks = new DataTable();
            locks.Columns.Add("LockId");
            locks.Columns.Add("Address", typeof(int));
            locks.Columns.Add("PnlNo", typeof(int));
            return new ThreadSafeLock(ProtocolFramingTests.Gateway(standIn), locks.Rows.Add("1234ABCF", 3, pnlNo));
        }

        /// <summary>
        /// A lock's facility codes and one badge sent again, as the socket server's helper sends them (a facility code change, a
        /// badge's change): the codes that the facility code screen keeps for the lock's panel, and the card of a badge that the
        /// personnel screen put in an access group whose row for the panel (the access groups screen's) gives reader 1 schedule 3.
        /// </summary>
        [Fact]
        public void ALocksFacilityCodesAndARefreshedBadgeAreThoseTheScreensKeepForItsPanel()
        {
            const int pnlNo = 7;
            string err = null;
            BusinessLayerClass bc = ClientData.AddNewFacilityCode(ref err, true);
            DataRow codes = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            codes["caObjectID"] = Guid.NewGuid();
            codes["PnlRef"] = pnlNo;
            codes["Facil1"] = 12;
            codes["Facil2"] = 34;
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));

            SavePerson(4712, 12, SaveAccessGroup(pnlNo));

            using (var standIn = new GatewayStandIn())
            {
                ThreadSafeLock lck = Lock(standIn, pnlNo);
                Assert.True(lck.DoRefreshFacilityCodes());
                Assert.Equal(0, lck.DoRefreshBadge(12, 4712));
                byte[][] sent = standIn.Requests.Where(r => r[0] == 0x19).Select(r => r.Skip(17).ToArray()).ToArray();
                // the facility codes (5), low byte first, then the badge's card (4, not its deletion) with reader 1's schedule
                Assert.Equal(new byte[] { ProtocolHelper.DTA_FAC, 12, 0, 34, 0, 0 }, sent[0].Skip(1).Take(6));
                Assert.Equal(ProtocolHelper.DTA_ECRD, sent[1][1]);
                Assert.Equal(3, sent[1][lck.Is64BitCard() ? 22 : 17]);
            }
        }

        [Fact]
        public void ALocksStatusReadFromItsGatewayIsStoredAndTheStatusPageListsTheGatewayWithIt()
        {
            using (var standIn = new GatewayStandIn())
            {
                // gateway 61 of the station above (its rows taken away at the end, so that test's one gateway stays one), with its lock
                server.Execute("IF NOT EXISTS (SELECT 1 FROM MCom WHERE ZENMEZONo = 48) INSERT INTO MCom (ZENMEZONo, Description, UNCName) VALUES (48, 'Status station', @p0)", VelriRex.KnownObjects.Constants.MachineName);
                AddGateway(server, standIn, 61);
                server.Execute("INSERT INTO Panel (LockId, PnlNo, PanelName, ComPort, ZENMEZONo, Address, LockType) VALUES ('6161AB61', 61, 'Lab lock', 61, 48, 1, 164)");
                standIn.Locks.Add(GatewayStandIn.LockRecord(1, 0x6161AB61, 164, 0x10, 0x90, 1));
                try
                {
                    new ThreadSafeGateways(48).BackgroudDoInitialStartupWithLockStatus(true);
                    FrameClass gateway = null;
                    for (int i = 0; i < 100 && gateway?.InnerFrameClass.FirstOrDefault()?.StringItem4 == null; i++, Thread.Sleep(100))
                        gateway = new StatusController { TimeFormat = 1, LoginUserName = "admin" }.GetWirelessGatewaysWithStatus("ASC", -1)?.FirstOrDefault(g => g.StringItem1 == "00-20-4A-0A-0B-61");
                    FrameClass lck = Assert.Single(gateway.InnerFrameClass);
                    Assert.Equal(new[] { "6161AB61", "Lab lock", "2.5", "16" }, new[] { lck.StringItem1, lck.StringItem3, lck.StringItem4, lck.StringItem5 });
                    Assert.Equal(new[] { 61, 0x90, 0x90 }, new[] { lck.IntItem1, lck.IntItem2, lck.IntItem3 });
                    Assert.InRange(lck.DateItem1, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(1));
                }
                finally
                {
                    server.Execute("DELETE FROM Com WHERE ComPort = 61 AND ZENMEZONo = 48");
                }
            }
        }

        [Fact]
        public void ALockEventAnHourOffItsPanelsZoneTimeQueuesTheClockCommand()
        {
            AddGateway();
            server.Execute("INSERT INTO Panel (LockId, PnlNo, PanelName, ZoneId, ComPort, ZENMEZONo, Address, LockType) VALUES ('1234ABCE', 6, 'Lab lock', 3, 1, 0, 2, 164)");
            server.Execute("INSERT INTO Reader (PnlRef, RdrNo, ReaderName) VALUES (6, 1, 'Lab lock')");
            server.Execute("INSERT INTO Zones (ZoneId, StandardName, UTCBias, dBias) VALUES (3, 'UTC', 0, 0)");
            AlertService.Instance.Start(new ThreadSafeGateways(0));
            try
            {
                GatewayStandIn.SendEvent(GatewayMonitorService.SOCKET_SERVER_PORT, 0x1234ABCE, 1, 4711, 12, DateTime.UtcNow.AddHours(-1));
                object commands = 0;
                for (int i = 0; i < 100 && Convert.ToInt32(commands) == 0; i++, Thread.Sleep(100))
                    commands = EventsScalar("SELECT COUNT(*) FROM Wireless WHERE PnlNo = 6 AND Operation = 32", true);
                Assert.Equal(1, Convert.ToInt32(commands));
            }
            finally
            {
                AlertService.Instance.Stop();
            }
        }
    }
}
