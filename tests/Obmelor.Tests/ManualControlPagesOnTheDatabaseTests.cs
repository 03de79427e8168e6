using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Tests;
using Xunit;

namespace Obmelor.Tests
{
    /// <summary>The manual control pages' lists and commands on the application server over the stand-in, as the pages call them.</summary>
    [Collection("LiveServer")]
    public class ManualControlPagesOnTheDatabaseTests : IDisposable
    {
        private const int AlarmPanel = 2931;
        private const int StatusPanel = 2932;
        private readonly LiveApplicationServer server;

        public ManualControlPagesOnTheDatabaseTests(LiveApplicationServer server)
        {
            this.server = server;
            server.Connect();
            server.Execute("DELETE FROM CommunCache WHERE PnlNo = @p0; " +
                "IF NOT EXISTS (SELECT 1 FROM telratixPanels WHERE AlarmPanelID = @p0) BEGIN " +
                "INSERT INTO telratixPanels (AlarmPanelID, caObjectID, Enabled, PanelName, LastUpdated) VALUES (@p0, NEWID(), 1, 'Web alarm panel', GETUTCDATE()); " +
                "INSERT INTO telratixPanelAreas (AlarmPanelID, AreaNumber, AreaName, caObjectID, LastUpdated) VALUES (@p0, 3, 'Web store area', @p1, GETUTCDATE()); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT @p1, PartitionId FROM OperatorPartitions WHERE OperatorID = @p2 END",
                AlarmPanel, Guid.NewGuid(), ClientData.CurrentOperator.OperatorId);
        }

        // The connection is left to be set up anew, as a test that signs in without the server expects it.
        public void Dispose() => typeof(ClientData).GetField("bConnectionSetup", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);

        [Fact]
        public void TheArmPageListsTheAreasOfAllPanelsAndArmingOneQueuesItsCommand()
        {
            // "All" ticked, no partition chosen: the page's first list
            var list = new QueryParamList();
            list.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            DataRow area = BaseController.GetResultSet("napcoareasprivactivepanelslookup", list).Tables[0].Select("AlarmPanelID = " + AlarmPanel).Single();
            Assert.Equal("Web store area", area["AreaName"]);

            // area 3 goes to the panel as the third bit
            Assert.True(string.IsNullOrEmpty(ManualTELRATIXAreaController.TelratixArmDisarm(AlarmPanel, 4, true, "Panel: " + AlarmPanel)));

            DataRow command = ClientData.SqlQuery("SELECT Operation, Key1 FROM CommunCache WHERE PnlNo = " + AlarmPanel).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(14, Convert.ToInt32(command["Operation"]));
            Assert.Equal(4, Convert.ToInt32(command["Key1"]));
        }

        [Fact]
        public void TheStatusPageListsADoorsStatusUnderItsNames()
        {
            server.Execute("IF NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = @p0) INSERT INTO Panel (caObjectID, PnlNo, PanelName, PanelType, Enabled, LastUpdated) VALUES (NEWID(), @p0, 'Web status panel', 14, 1, GETUTCDATE()); " +
                "IF NOT EXISTS (SELECT 1 FROM Reader WHERE PnlRef = @p0 AND RdrNo = 2) INSERT INTO Reader (PnlRef, RdrNo, ReaderName, caObjectID, LastUpdated) VALUES (@p0, 2, 'Web status door', NEWID(), GETUTCDATE()); " +
                "DELETE FROM CardAccessEvents.dbo.Status WHERE Panel = @p0; " +
                "INSERT INTO CardAccessEvents.dbo.Status (Panel, Type, Device, Status, SDate, Description) VALUES (@p0, 5, 2, 1, GETUTCDATE(), 'Web door forced'); " +
                "IF NOT EXISTS (SELECT 1 FROM Panel WHERE PnlNo = @p0 + 1) INSERT INTO Panel (caObjectID, LockId, LockType, PnlNo, ComPort, ZENMEZONo) VALUES (NEWID(), 'Web lock', 1, @p0 + 1, 1, 1)", StatusPanel);

            // the page asks for all devices; a wireless lock is listed among them
            DataTable rows = new StatusController { TimeFormat = 1, LoginUserName = "admin" }.GetDeviceStatus(EventCats.AllDevices, "ASC", -1);
            DataRow row = rows.Select("PanelNo = " + StatusPanel).Single();
            Assert.Equal("Web lock", rows.Select("PanelNo = " + (StatusPanel + 1)).Single()["Device Name"]);

            Assert.Equal("Web status door", row["Device Name"]);
            Assert.Equal("Web status panel", row["Panel Name"]);
            Assert.Equal(2, Convert.ToInt32(row["Dev No"]));
        }

        [Fact]
        public void TheLiveEventsPageListsTheNewestEventFirstAndItsPendingAlert()
        {
            server.Execute("INSERT INTO CardAccessEvents.dbo.Event (SeqNo, Priority, Cat, PnlNo, EDate, DeviceNo, Status, Class, Description, Name, Arch, AckOpr, Pending, UTCOffset) " +
                "VALUES (NEWID(), 10, 5, @p0, DATEADD(day, 1, GETUTCDATE()), 1, 3, 'Door', @p1, 'Web front door', 0, @p2, 1, 0)", StatusPanel, "Web forced " + Guid.NewGuid(), Guid.Empty);
            var service = new EventsWebService();

            // the page's first load: newest first (column 18, the panel's time)
            JObject events = JObject.Parse(service.GetLiveEventsData("desc", 18, 1, "admin", 0, -1, -1, false));
            Assert.Equal("Web front door", (string)events["MemberListX"][0]["aName"]);
            JObject alerts = JObject.Parse(service.LoadOfflinePendingAlerts("desc", 18, 1, "admin"));
            Assert.Contains(alerts["MemberListX"], a => (string)a["aName"] == "Web front door" && (bool)a["aPending"]);
        }

        [Fact]
        public void TheShowThisListKeepsADoorsOlderEventsAfterOneNotYetAcknowledged()
        {
            // newest first: the door's last event has no acknowledgement time yet
            Guid door = Guid.NewGuid();
            server.Execute("INSERT INTO CardAccessEvents.dbo.Event (SeqNo, Priority, Cat, PnlNo, EDate, DeviceNo, Status, Class, Description, Name, Arch, AckTStamp, Pending, UTCOffset, caObjectID) " +
                "VALUES (NEWID(), 10, 5, @p0, DATEADD(minute, -1, GETUTCDATE()), 1, 3, 'Door', 'Web forced', 'Web side door', 0, GETUTCDATE(), 0, 0, @p1), " +
                "(NEWID(), 10, 5, @p0, GETUTCDATE(), 1, 3, 'Door', 'Web forced again', 'Web side door', 0, NULL, 1, 0, @p1)", StatusPanel, door);

            JArray events = JArray.Parse(new EventsWebService().GetShowThisEventsData("desc", 18, 1, 0, -1, -1, door.ToString(), "admin"));

            Assert.Contains(events, e => (string)e["aDescription"] == "Web forced");
        }
    }
}
