using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Interface;
using Xunit;

namespace VelriRex.Stations.Tests
{
    public class StationsTests
    {
        /// <summary>
        /// The screen as the shell opens it over the application server and the events database: the stations that logged on are
        /// listed; a service that stopped is removed, one that runs is refused with the screen's own message.
        /// </summary>
        [Fact]
        public void TheStationsAreListedAndAStoppedServiceIsRemovedButARunningOneIsNot()
        {
            using (var live = new LiveServer())
            using (var form = new Form())
            {
                ClientData.InsertUpdateStation(0, 0, "WS-STATIONS", WorkstationStatus.RunningWithOperator, "admin");
                ClientData.InsertUpdateStation(0, 5, "SRV-STOPPED", WorkstationStatus.NotRunning, "system");
                ClientData.InsertUpdateStation(0, 5, "SRV-RUNNING", WorkstationStatus.RunningWithOperator, "system");
                var addIn = new StationsAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (StationsView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                Func<string, UltraGrid> grid = name => (UltraGrid)typeof(StationsView).BaseType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                Func<string, UltraGridRow> server = unc => grid("grdTelratixView").Rows.Cast<UltraGridRow>().SingleOrDefault(r => (string)r.Cells["UNCName"].Value == unc);
                Assert.Contains("WS-STATIONS", grid("grdDeviceView").Rows.Cast<UltraGridRow>().Select(r => (string)r.Cells["UNCName"].Value));

                server("SRV-RUNNING").Selected = true;
                view.HandleButtonClick("RemoveOfflineServiceButton");
                Assert.NotNull(server("SRV-RUNNING"));
                server("SRV-STOPPED").Selected = true;
                view.HandleButtonClick("RemoveOfflineServiceButton");
                Assert.Null(server("SRV-STOPPED"));
                Assert.Equal(0, LiveServer.Rows("SELECT COUNT(*) FROM CardAccessEvents.dbo.Station WHERE UNCName = 'SRV-STOPPED'").Rows[0][0]);
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("String_Remove_SeviceEntry")));
            }
        }

        /// <summary>
        /// A workstation logged on through the shell's login window (past its licence check, which refuses here) is listed by the
        /// screen with its operator.
        /// </summary>
        [Fact]
        public void AWorkstationLoggedOnThroughTheLoginWindowIsListedWithItsOperator()
        {
            using (new LiveServer())
            using (var login = new VelriRex.Shell.LoginForm())
            using (var form = new Form())
            {
                Assert.True(login.ValidateOper("admin", "admin", 0));
                var addIn = new StationsAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).Single(k => k != null);
                var view = (StationsView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                var grid = (UltraGrid)typeof(StationsView).BaseType.GetField("grdDeviceView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                UltraGridRow station = grid.Rows.Cast<UltraGridRow>().Single(r => (string)r.Cells["UNCName"].Value == ClientData.Settings.LocalMachineUNCName);
                Assert.Equal("admin", station.Cells["Operator"].Value);
            }
        }
    }
}
