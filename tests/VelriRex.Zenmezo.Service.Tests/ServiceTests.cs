using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Threading;
using VelriRex.BL.ClientDataHandler;
using VelriRex.BL.ServerDataHandler.Tests;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using VelriRex.Zenmezo.ConfigurationMgr;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Zenmezo.Service;
using Xunit;
using ZenmezoPanel;

namespace VelriRex.Zenmezo.Service.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void TheServiceStopsAtItsLicenceCheckAndStartsNoPolling()
        {
            using (var server = new FakeServer())
            {
                server.Answers["GetZENMEZONo"] = a => 1;
                // a new service process has not looked up this machine's communications server number yet
                typeof(ClientData).GetField("_zenmezo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, -1);
                var service = new ZenmezoService();
                // the service's start timer, as OnStart sets it going; the licence activation refuses here
                typeof(ZenmezoService).GetMethod("startupTmr_Elapsed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { null, null });

                Assert.Contains(server.CallsTo("isValidLicense"), a => (string)a[0] == "ZENMEZOServer");
                Assert.Empty(server.CallsTo("GetZENMEZONo"));
                Assert.Empty(server.CallsTo("ComXPanelByCluster"));
            }
        }
    }

    /// <summary>
    /// Behind the licence check, on the databases that CardAccess.xml names (made anew as 001 makes them) and the application
    /// server as 086 starts it, with a workstation shell of this machine attached to it first: a channel with two ports and a
    /// panel on each entered through the configuration screens' server calls, the service's configuration manager on its thread
    /// as its start runs it, a panel stand-in at the address each port names. One per process: the service's business layer is
    /// made once.
    /// </summary>
    public sealed class RunningService : IDisposable
    {
        public readonly StandInPanel StandIn = new StandInPanel(9), SideStandIn = new StandInPanel(10);
        public readonly int PnlNo, SidePnlNo;
        public readonly Guid SidePanelId = Guid.NewGuid(), SideReaderId = Guid.NewGuid();
        private readonly ConfigManager config;
        private readonly Thread thread;

        public RunningService()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // the shell's listener (010 ClientData attaches one on a machine with a ZENMEZO number) before the service's
            VelriRex.MblServer.Program.Start(port).AttachComServer(new ShellListener());
            ClientData.AccessModule = typeof(ZenmezoService).Assembly;
            ClientData.ClientAppType = ClientAppType.HardwareCommunicationServer;
            ClientData.Settings.LoadEsfFile();
            ClientData.Settings.BusinessServerPort = port;
            ClientData.Settings.IPAddress = "127.0.0.1"; // the call-back address, on a machine whose only interface is loopback
            Assert.True(ClientData.EnsureConnectionSetup(true));
            Assert.NotNull(ClientData.IsLoginValid("admin", "admin"));

            // the channel screen (013 ComPortsView): this machine's channel with a TCP port at each stand-in
            string err = null;
            BusinessLayerClass bc = ClientData.AddNewDataChannel(ref err, true);
            DataRow channel = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            channel["caObjectID"] = Guid.NewGuid();
            channel["UNCName"] = Constants.MachineName;
            int zenmezoNo = (int)channel["ZENMEZONo"];
            DataTable ports = bc.WriteData.Data.Tables["Com"];
            int comPort = ClientData.GetNextPrimary("Com", "ComPort", "ZENMEZONo", zenmezoNo);
            foreach (StandInPanel standIn in new[] { StandIn, SideStandIn })
            {
                DataRow com = ports.NewRow();
                com["ZENMEZONo"] = zenmezoNo;
                com["ComPort"] = comPort + ports.Rows.Count;
                com["Type"] = (int)AccessCommunicationType.Tcp;
                com["IPAddress"] = standIn.Host;
                com["IpPort"] = standIn.Port;
                ports.Rows.Add(com);
            }
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));

            PnlNo = AddPanel(zenmezoNo, comPort, 9, Guid.NewGuid(), Guid.NewGuid(), "Front door");
            SidePnlNo = AddPanel(zenmezoNo, comPort + 1, 10, SidePanelId, SideReaderId, "Side door");

            // the personnel screen (048): Charlie Able with badge 3001 of facility 1
            bc = ClientData.AddNewPerson(ref err, true);
            DataRow person = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            person["caObjectID"] = person["PersonID"] = Guid.NewGuid();
            person["LastName"] = "Able";
            person["FrstName"] = "Charlie";
            DataRow badge = bc.WriteData.Data.Tables["Badge"].Rows[0];
            badge["Badge"] = 3001L;
            badge["Facility"] = 1;
            badge["Enabled"] = true;
            badge["PersonID"] = person["PersonID"];
            badge["caObjectID"] = Guid.NewGuid();
            // in access group 5, the first of the badge's access group slots (PersonnelView AddNewAccessGroup)
            DataRow access = bc.WriteData.Data.Tables["BadgeAccess"].NewRow();
            access["caObjectID"] = Guid.NewGuid();
            access["Badge"] = 3001L;
            access["Facility"] = 1;
            access["AGSeq"] = 1;
            access["AGroupNo"] = 5;
            bc.WriteData.Data.Tables["BadgeAccess"].Rows.Add(access);
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));

            config = new ConfigManager();
            thread = new Thread(config.StartExecute) { Name = "Config" };
            thread.Start();
        }

        /// <summary>The panel screen (013 PanelView) at an address on that port, and the reader screen's (ReaderView) reader 1.</summary>
        private static int AddPanel(int zenmezoNo, int comPort, int address, Guid id, Guid readerId, string readerName)
        {
            string err = null;
            BusinessLayerClass bc = ClientData.AddNewPanel(zenmezoNo, comPort, ref err, true);
            DataRow panel = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            panel["caObjectID"] = id;
            panel["ZENMEZONo"] = zenmezoNo;
            panel["ComPort"] = comPort;
            panel["Address"] = address;
            panel["PanelType"] = 12;
            panel["XactSize"] = 100;
            panel["Node"] = 0;
            panel["ZoneId"] = 0;
            panel["MaxEvt"] = panel["AGSize"] = panel["MaxAlp"] = 500; // the screen's defaults of a new panel (PanelView CreateNewDevice)
            panel["DefaultCalendar"] = 0;
            foreach (string box in new[] { "Enabled", "Interactive", "NoFail", "DegradeMode", "Elevators", "NoPolling", "RemoteDevice" })
                panel[box] = box == "Enabled";
            int pnlNo = (int)panel["PnlNo"];
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));

            bc = ClientData.AddNewReader(pnlNo, ref err, true, false);
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ReaderName"] = readerName;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = readerId;
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            return pnlNo;
        }

        public void Dispose()
        {
            config.ShutdownRequest(true);
            thread.Join(30000);
            VelriRex.Tests.StatusThread.End();
            StandIn.Dispose();
            SideStandIn.Dispose();
            VelriRex.Messaging.PublisherObject.Instance.CleanUpBeforeClose();
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
                ChannelServices.UnregisterChannel(channel);
        }

        /// <summary>What the server sees of the shell: a listener under this machine's name, in a process with no communications server.</summary>
        private sealed class ShellListener : MarshalByRefObject, IComServer
        {
            public object ApbBroadcast(int pFacilityNumber, long pBadgeNumber, int pNewArea) => null;
            public object ZenmezoApbBroadcast(ApbBroadcast pApbBroadcast) => null;
            public object ZenmezoApbBroadcast(ApbBroadcast pApbBroadcast, bool isWirelessToZenmezo) => null;
            public object ZenmezoCallBack(int pCluster, string uncName, int pPnlNo, int pOperation, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5,
                bool pIsDelete, bool pSendToAllPanels, CommunicationMetadata communicationMetadata) => null;
            public string HostUNCName() => Constants.MachineName;
            public ClientAppType ClientType() => ClientAppType.WorkstationApplication;
        }
    }

    [Collection("Databases")]
    public partial class ServiceOnDatabaseTests : IClassFixture<RunningService>
    {
        private readonly LiveDatabases databases;
        private readonly RunningService service;

        public ServiceOnDatabaseTests(LiveDatabases databases, RunningService service)
        {
            this.databases = databases;
            this.service = service;
        }

        [Fact]
        public void ACardReadAtTheEnteredReaderBecomesAnEventUnderItsNameAndADoorCommandReachesThePanel()
        {
            string err = null;
            int pnlNo = service.PnlNo;
            // a valid card read at reader 1: facility 1, badge 12345 in the system's ten BCD bytes
            var read = new byte[22];
            read[0] = 0x1E; read[1] = 0x21; read[2] = 1; read[3] = 1;
            read[8] = 0x10; read[15] = 0x01; read[16] = 0x23; read[17] = 0x45;
            service.StandIn.Enqueue(read);
            DataSet events = null;
            for (int i = 0; i < 120 && !Shows(events, pnlNo, 12345); i++)
            {
                Thread.Sleep(1000);
                events = ClientData.TopEvents(20, ref err);
            }
            Assert.True(Shows(events, pnlNo, 12345), "no event row for the card read");
            Assert.Equal(pnlNo + "-1 Front door", events.Tables[0].Rows.Cast<DataRow>().First(r => Convert.ToInt64(r["Badge"]) == 12345)["Name"]);

            // the known badge's read: its event under the person's name
            read = (byte[])read.Clone();
            read[15] = 0; read[16] = 0x30; read[17] = 0x01;
            service.StandIn.Enqueue(read);
            for (int i = 0; i < 120 && !Shows(events, pnlNo, 3001); i++)
            {
                Thread.Sleep(1000);
                events = ClientData.TopEvents(20, ref err);
            }
            Assert.True(Shows(events, pnlNo, 3001), "no event row for the known badge's read");
            DataRow known = events.Tables[0].Rows.Cast<DataRow>().First(r => Convert.ToInt64(r["Badge"]) == 3001);
            Assert.Equal("Able, Charlie", known["Description"]);
            // View History's Badge Events filters on its classes' DeviceCode and Status: the read is under one of them
            var category = new QueryParamList();
            category.AddParam("CategoryID", DbType.Int32, (int)EventClassCategoryDefs.BadgeEvents);
            Assert.Contains(ClientData.GetLiveEventResultSet("eventclassnamebyid", category).Tables[0].Rows.Cast<DataRow>(),
                c => Convert.ToInt32(c["DeviceCode"]) == Convert.ToInt32(known["Cat"]) && Convert.ToInt32(c["Status"]) == Convert.ToInt32(known["Status"]));

            // the manual controls' door command (038): unlock reader 1
            Assert.True(string.IsNullOrEmpty(ClientData.ManualDoorControl(pnlNo, 1, 8, 0, ManualDoorControlType.Unlock, ManualReaderControlType.None)));
            for (int i = 0; i < 60 && !Got(service.StandIn, 0x31, 1, 8); i++) Thread.Sleep(500);
            Assert.True(Got(service.StandIn, 0x31, 1, 8), "the door command did not reach the panel");
        }

        /// <summary>
        /// An input, a relay and a link saved as the server's new records leave them (as auto-create saves them) while the service
        /// runs, and the badge download of the panel download screen (013 PanelDownloadView): each device's setup reaches the
        /// panel, and the badge with the access group of its first slot.
        /// </summary>
        [Fact]
        public void NewDevicesAndTheBadgeDownloadReachThePanel()
        {
            string err = null;
            int pnlNo = service.PnlNo;
            foreach (BusinessLayerClass bc in new[] { ClientData.AddNewInput(pnlNo, ref err, true, 1), ClientData.AddNewRelay(pnlNo, ref err, true, 1),
                ClientData.AddNewLink(pnlNo, ref err, true) })
            {
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = Guid.NewGuid();
                Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            }
            Assert.True(string.IsNullOrEmpty(ClientData.PanelDownload(pnlNo, "", PanelDownloadType.Badges, 0, 0)));
            // input 1 (59), relay 1 (1C 05), link 1 (12); the badge packet (81) of one badge: its ten BCD bytes end in 30 01, a byte
            // of flags, then its first access group
            Func<bool> sent = () => Got(service.StandIn, 59, 1) && Got(service.StandIn, 0x1C, 5, 1) && Got(service.StandIn, 0x12, 1)
                && Got(service.StandIn, r => r.Length > 14 && r[0] == 81 && r[1] == 1 && r[10] == 0x30 && r[11] == 0x01 && r[13] == 0 && r[14] == 5);
            for (int i = 0; i < 120 && !sent(); i++) Thread.Sleep(500);
            Assert.True(sent(), "a device's setup or the badge did not reach the panel");
        }

        /// <summary>
        /// An access group saved from its screen (076 AccessGroupsView, with its panel's row of reader schedules as its tree writes
        /// it) reaches the panel; then the panel download screen's Full download sends the panel its setup again.
        /// </summary>
        [Fact]
        public void AnAccessGroupSavedFromItsScreenAndAFullDownloadReachThePanel()
        {
            string err = null;
            BusinessLayerClass bc = ClientData.AddNewAccessGroup(ref err, true);
            DataRow group = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            group["caObjectID"] = Guid.NewGuid();
            group["Description"] = "Staff";
            int agNo = Convert.ToInt32(group["AgrpNo"]);
            DataRow panel = bc.WriteData.Data.Tables["AccGrp"].NewRow();
            panel["PnlRef"] = service.PnlNo;
            panel["AgNo"] = agNo;
            panel["caObjectId"] = Guid.NewGuid();
            for (int reader = 1; reader <= 16; reader++)
                panel["Tz" + reader] = reader == 1 ? 3 : 0;
            bc.WriteData.Data.Tables["AccGrp"].Rows.Add(panel);
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            // the access group packet (86): its number, two blank bytes, then reader 1's schedule
            Func<bool> group86 = () => Got(service.StandIn, 86, (byte)(agNo >> 8), (byte)agNo, 0, 0, 3);
            for (int i = 0; i < 60 && !group86(); i++) Thread.Sleep(500);
            Assert.True(group86(), "the access group did not reach the panel");

            lock (service.StandIn.Received) service.StandIn.Received.Clear();
            Assert.True(string.IsNullOrEmpty(ClientData.PanelDownload(service.PnlNo, "", PanelDownloadType.Full, 0, 0)));
            // the panel's setup (37), reader 1 (58), the access group and badge 3001 (81) again
            Func<bool> sent = () => Got(service.StandIn, 37) && Got(service.StandIn, 58, 1) && group86()
                && Got(service.StandIn, r => r.Length > 11 && r[0] == 81 && r[10] == 0x30 && r[11] == 0x01);
            for (int i = 0; i < 120 && !sent(); i++) Thread.Sleep(500);
            Assert.True(sent(), "a full download did not send the panel its setup");
        }

        [Fact]
        public void AReaderAndAPanelSavedOrDeletedWhileTheServiceRunsReachItsComDatabaseAndTheNextRead()
        {
            int pnlNo = service.SidePnlNo;
            string reader = "SELECT ReaderName FROM Reader WHERE PnlRef = " + pnlNo + " AND RdrNo = 1";
            for (int i = 0; i < 120 && !"Side door".Equals(ComScalar(reader)); i++) Thread.Sleep(500); // the service's copy at its start

            // the reader screen (013 ReaderView) renames it and gives valid access a priority, a response and an acknowledgement
            string err = null;
            var keys = new QueryParamList();
            keys.AddParam("caObjectID", DbType.Guid, service.SideReaderId);
            keys.AddParam("PnlRef", DbType.Int32, pnlNo);
            keys.AddParam("RdrNo", DbType.Int32, 1);
            keys.AddParam("RdrRef", DbType.Int32, 1);
            BusinessLayerClass bc = ClientData.GetData("Reader", keys, ref err);
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            row["ReaderName"] = "Back door";
            row["RespValidAccess"] = row["AckValidAccess"] = true;
            bc.WriteData.Data.Tables["ReaderPriority"].Rows[0]["ValidPrior"] = 7;
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            for (int i = 0; i < 20 && !"Back door".Equals(ComScalar(reader)); i++) Thread.Sleep(500);
            Assert.Equal("Back door", ComScalar(reader));
            // and its setup reaches the panel: the reader command (58) of reader 1, from the row as the new-record calls left it
            for (int i = 0; i < 60 && !Got(service.SideStandIn, 58, 1); i++) Thread.Sleep(500);
            Assert.True(Got(service.SideStandIn, 58, 1), "the reader's setup did not reach the panel");

            // the next read there, of the known badge 3001, is stored with them: a pending alert of priority 7
            var read = new byte[22];
            read[0] = 0x1E; read[1] = 0x21; read[2] = 1; read[3] = 1;
            read[8] = 0x10; read[16] = 0x30; read[17] = 0x01;
            service.SideStandIn.Enqueue(read);
            Func<DataRow> alert = () => ClientData.TopPendingEvents(20, ref err)?.Tables[0].Rows.Cast<DataRow>()
                .FirstOrDefault(r => Convert.ToInt32(r["aPnlNo"]) == pnlNo && Convert.ToInt64(r["aBadge"]) == 3001);
            for (int i = 0; i < 60 && alert() == null; i++) Thread.Sleep(1000);
            Assert.NotNull(alert());
            Assert.Equal(7, Convert.ToInt32(alert()["aPriority"]));
            Assert.True(Convert.ToBoolean(alert()["aRespReq"]));

            // the panel screen puts the panel in the UTC zone (1), then deletes it
            keys = new QueryParamList();
            keys.AddParam("caObjectID", DbType.Guid, service.SidePanelId);
            bc = ClientData.GetData("Panel", keys, ref err);
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ZoneId"] = 1;
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            string zone = "SELECT ZoneId FROM Panel WHERE PnlNo = " + pnlNo;
            for (int i = 0; i < 20 && !1.Equals(ComScalar(zone)); i++) Thread.Sleep(500);
            Assert.Equal(1, ComScalar(zone));
            Assert.True(string.IsNullOrEmpty(ClientData.DeleteData("Panel", keys)));
            string panel = "SELECT COUNT(*) FROM Panel WHERE PnlNo = " + pnlNo;
            for (int i = 0; i < 20 && Convert.ToInt32(ComScalar(panel)) > 0; i++) Thread.Sleep(500);
            Assert.Equal(0, Convert.ToInt32(ComScalar(panel)));
        }

        [Fact]
        public void ALinkAnActivityLinkAndABadgeDisabledAndEnabledWhileTheServiceRunsReachItsComDatabase()
        {
            string err = null;
            int pnlNo = service.PnlNo;
            for (int i = 0; i < 120 && !Got(service.StandIn, r => true); i++) Thread.Sleep(500); // the service's copy at its start is done: it polls

            // a new link as the server's new record leaves it, with no alert priority
            BusinessLayerClass bc = ClientData.AddNewLink(pnlNo, ref err, true);
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            row["caObjectID"] = Guid.NewGuid();
            row["LinkName"] = "Gate";
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            WaitForCom("SELECT LinkName FROM Link WHERE PnlRef = " + pnlNo + " AND ProgNo = " + row["ProgNo"], "Gate");

            // the activity link screen (013 ActivityLinksView): a link that drives reader 1 of the panel (SetControlsForDevice)
            bc = ClientData.AddNewActivityLink(pnlNo, ref err, true);
            row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            row["caObjectID"] = Guid.NewGuid();
            row["Description"] = "Lockdown";
            DataRow device = bc.WriteData.Data.Tables["ActiveLinks"].NewRow();
            device["PnlRef"] = device["PnlNo"] = pnlNo;
            device["ProgNo"] = row["ProgNo"];
            device["caObjectId"] = Guid.NewGuid();
            device["RelNo"] = device["InpNo"] = device["CatNo"] = device["catReader"] = 0;
            device["RdrNo"] = 1;
            device["Control"] = 2;
            device.Table.Rows.Add(device);
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            string alp = " WHERE PnlRef = " + pnlNo + " AND ProgNo = " + row["ProgNo"];
            WaitForCom("SELECT Description FROM MActiveLinks" + alp, "Lockdown");
            WaitForCom("SELECT Control FROM ActiveLinks" + alp + " AND RdrNo = 1", 2);

            // a script of the scripting engine (055) disables badge 3001, then enables it again
            var script = new BadgeScript();
            string badge = "SELECT Enabled FROM Badge WHERE Badge = 3001 AND Facility = 1";
            script.disableBadge(1, 3001);
            WaitForCom(badge, false);
            script.enableBadge(1, 3001);
            WaitForCom(badge, true);
        }

        private sealed class BadgeScript : VelriRex.Scripting.Script
        {
            public override void GeneratedScript() { }
        }

        private void WaitForCom(string sql, object value)
        {
            for (int i = 0; i < 60 && !value.Equals(ComScalar(sql)); i++) Thread.Sleep(500);
            Assert.Equal(value, ComScalar(sql));
        }

        private object ComScalar(string sql)
        {
            var s = databases.Settings;
            using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                s.LiveCOMDBServer, s.LiveCOMDBDatabase, s.DatabaseUserName, s.ComDatabasePassword)))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        private static bool Shows(DataSet events, int pnlNo, long badge)
        {
            return events != null && events.Tables.Count > 0
                && events.Tables[0].Rows.Cast<DataRow>().Any(r => Convert.ToInt32(r["PnlNo"]) == pnlNo && Convert.ToInt64(r["Badge"]) == badge);
        }

        private static bool Got(StandInPanel standIn, params byte[] start)
        {
            return Got(standIn, r => r.Length >= start.Length && r.Take(start.Length).SequenceEqual(start));
        }

        private static bool Got(StandInPanel standIn, Func<byte[], bool> command)
        {
            lock (standIn.Received)
                return standIn.Received.Any(command);
        }
    }
}
