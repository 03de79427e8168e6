using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using VelriRex.AddIns.Tests;
using Xunit;

namespace VelriRex.Stations.Tests
{
    public class StationsTests
    {
        [Fact]
        public void TheEventsMenuOpensTheStationsScreen()
        {
            var addIn = new StationsAddIn();
            Assert.Equal(new[] { "View Stations" }, XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Where(k => k != null));
            Assert.Contains("View Stations", addIn.ObjectTypeEditors);
        }

        [Fact]
        public void OnlyTheWorkstationsOfOperatorsInTheOperatorsPartitionsAreListed()
        {
            var server = new FakeApplicationServer();
            string[] columns = { "NetStationId", "Device", "UNCName", "Station Type", "Operator", "LoggedOn", "LoggedOnTime", "LastUpdated", "LogTime", "LastChange" };
            DateTime t = new DateTime(2020, 1, 1, 8, 0, 0);
            server.ResultSets["stationgrid"] = FakeApplicationServer.Table(columns,
                new object[] { 1, 0, "WS1", "Workstation", "alice", true, t, t, t, t },
                new object[] { 2, 0, "WS2", "Workstation", "bob", false, t, t, t, t },
                new object[] { 3, 0, "WS3", "Workstation", "o'hara", true, t, t, t, t });
            server.ResultSets["servergrid"] = FakeApplicationServer.Table(columns, new object[] { 9, 1, "SRV", "Service", "system", true, t, t, t, t });
            server.ResultSets["operatorgrid"] = FakeApplicationServer.Table(new[] { "Screen Name" }, new object[] { "alice" }, new object[] { "o'hara" });

            var view = new StationsView();

            var grid = (UltraGrid)typeof(StationsView).BaseType.GetField("grdDeviceView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            Assert.Equal(new[] { "WS1", "WS3" }, grid.Rows.Cast<UltraGridRow>().Select(r => (string)r.Cells["UNCName"].Value));
            Assert.Contains(server.Calls, c => c.Key == "GetResultSet" && (string)c.Value[0] == "operatorgrid");
        }
    }
}
