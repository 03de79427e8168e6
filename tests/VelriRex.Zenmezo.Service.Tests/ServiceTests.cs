using System;
using System.Data;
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
    /// server as 086 starts it: a channel and a panel entered through the configuration screens' server calls, the service's
    /// configuration manager on its thread as its start runs it, the panel stand-in at the address the port names.
    /// </summary>
    [Collection("Databases")]
    public class ServiceOnDatabaseTests
    {
        private readonly LiveDatabases databases;

        public ServiceOnDatabaseTests(LiveDatabases databases)
        {
            this.databases = databases;
        }

        [Fact]
        public void ACardReadAtTheEnteredReaderBecomesAnEventUnderItsNameAndADoorCommandReachesThePanel()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            VelriRex.MblServer.Program.Start(port);
            ConfigManager config = null;
            Thread thread = null;
            try
            {
                using (var standIn = new StandInPanel(9))
                {
                    ClientData.AccessModule = typeof(ZenmezoService).Assembly;
                    ClientData.ClientAppType = ClientAppType.HardwareCommunicationServer;
                    ClientData.Settings.LoadEsfFile();
                    ClientData.Settings.BusinessServerPort = port;
                    ClientData.Settings.IPAddress = "127.0.0.1"; // the call-back address, on a machine whose only interface is loopback
                    Assert.True(ClientData.EnsureConnectionSetup(true));
                    Assert.NotNull(ClientData.IsLoginValid("admin", "admin"));

                    // the channel screen (013 ComPortsView): this machine's channel with a TCP port at the stand-in
                    string err = null;
                    BusinessLayerClass bc = ClientData.AddNewDataChannel(ref err, true);
                    DataRow channel = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
                    channel["caObjectID"] = Guid.NewGuid();
                    channel["UNCName"] = Constants.MachineName;
                    int zenmezoNo = (int)channel["ZENMEZONo"];
                    DataTable ports = bc.WriteData.Data.Tables["Com"];
                    DataRow com = ports.NewRow();
                    com["ZENMEZONo"] = zenmezoNo;
                    com["ComPort"] = ClientData.GetNextPrimary("Com", "ComPort", "ZENMEZONo", zenmezoNo);
                    com["Type"] = (int)AccessCommunicationType.Tcp;
                    com["IPAddress"] = standIn.Host;
                    com["IpPort"] = standIn.Port;
                    ports.Rows.Add(com);
                    Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));

                    // the panel screen (013 PanelView) at address 9 on that port
                    bc = ClientData.AddNewPanel(zenmezoNo, (int)com["ComPort"], ref err, true);
                    DataRow panel = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
                    panel["caObjectID"] = Guid.NewGuid();
                    panel["ZENMEZONo"] = zenmezoNo;
                    panel["ComPort"] = com["ComPort"];
                    panel["Address"] = 9;
                    panel["PanelType"] = 12;
                    panel["XactSize"] = 100;
                    panel["Node"] = 0;
                    panel["ZoneId"] = 0;
                    foreach (string box in new[] { "Enabled", "Interactive", "NoFail", "DegradeMode", "Elevators", "NoPolling" })
                        panel[box] = box == "Enabled";
                    int pnlNo = (int)panel["PnlNo"];
                    Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));

                    // the reader screen (013 ReaderView): reader 1 of that panel
                    bc = ClientData.AddNewReader(pnlNo, ref err, true, false);
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ReaderName"] = "Front door";
                    Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));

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
                    Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));

                    config = new ConfigManager();
                    thread = new Thread(config.StartExecute) { Name = "Config" };
                    thread.Start();

                    // a valid card read at reader 1: facility 1, badge 12345 in the system's ten BCD bytes
                    var read = new byte[22];
                    read[0] = 0x1E; read[1] = 0x21; read[2] = 1; read[3] = 1;
                    read[8] = 0x10; read[15] = 0x01; read[16] = 0x23; read[17] = 0x45;
                    standIn.Enqueue(read);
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
                    standIn.Enqueue(read);
                    for (int i = 0; i < 120 && !Shows(events, pnlNo, 3001); i++)
                    {
                        Thread.Sleep(1000);
                        events = ClientData.TopEvents(20, ref err);
                    }
                    Assert.True(Shows(events, pnlNo, 3001), "no event row for the known badge's read");
                    Assert.Equal("Able, Charlie", events.Tables[0].Rows.Cast<DataRow>().First(r => Convert.ToInt64(r["Badge"]) == 3001)["Description"]);

                    // the manual controls' door command (038): unlock reader 1
                    Assert.True(string.IsNullOrEmpty(ClientData.ManualDoorControl(pnlNo, 1, 8, 0, ManualDoorControlType.Unlock, ManualReaderControlType.None)));
                    for (int i = 0; i < 60 && !Unlocked(standIn); i++) Thread.Sleep(500);
                    Assert.True(Unlocked(standIn), "the door command did not reach the panel");
                }
            }
            finally
            {
                if (config != null)
                {
                    config.ShutdownRequest(true);
                    thread.Join(30000);
                }
                VelriRex.Messaging.PublisherObject.Instance.CleanUpBeforeClose();
                foreach (IChannel channel in ChannelServices.RegisteredChannels)
                    ChannelServices.UnregisterChannel(channel);
            }
        }

        private static bool Shows(DataSet events, int pnlNo, long badge)
        {
            return events != null && events.Tables.Count > 0
                && events.Tables[0].Rows.Cast<DataRow>().Any(r => Convert.ToInt32(r["PnlNo"]) == pnlNo && Convert.ToInt64(r["Badge"]) == badge);
        }

        private static bool Unlocked(StandInPanel standIn)
        {
            lock (standIn.Received)
                return standIn.Received.Any(r => r.Length >= 3 && r[0] == 0x31 && r[1] == 1 && r[2] == 8);
        }
    }
}
