using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Configuration.Tests;
using VelriRex.Plugin.Interface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.GuardStation.Tests
{
    public class GuardStationTests
    {
        /// <summary>The screen as the shell opens it: the plug-in's menu item, its screen key, GetEditorForObject.</summary>
        static GuardStationView Open()
        {
            var plugin = new GuardStationAddIn();
            string key = XDocument.Parse(plugin.MenuXML).Descendants("Tool").Select(t => (string)t.Attribute("ScreenKey")).Single(k => k != null);
            ControlFrameworkType fw; string cat, title;
            return (GuardStationView)plugin.GetEditorForObject(key, "", ControlDisplayType.Popup, out fw, out cat, out title, 0);
        }

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }

        /// <summary>A pending alert of the events database is listed; acknowledging it records the response and takes it off the list.</summary>
        [Fact]
        public void APendingAlertIsListedAndAcknowledgedWithItsResponseRecorded()
        {
            using (new LiveServer())
            {
                string seq = Guid.NewGuid().ToString();
                LiveServer.Rows("INSERT INTO CardAccessEvents.dbo.Event (SeqNo, Priority, Cat, PnlNo, EDate, DeviceNo, Status, Class, Description, Name, Arch, RespReq, Pending, UTCOffset) " +
                    "VALUES ('" + seq + "', 5, 2, 1, GETUTCDATE(), 2, 2, 'Door Forced', 'Door 7 forced', 'Lobby', 0, 0, 1, 0); SELECT 1");
                using (var view = Open())
                {
                    var alerts = Field<GridViewControl>(view, "alerts");
                    alerts.LoadOfflinePendingAlerts(50);
                    UltraGrid grid = Field<UltraGrid>(alerts, "gridAlerts");
                    Func<UltraGridRow, bool> ours = r => string.Equals(r.Cells["aSeqNo"].Text, seq, StringComparison.OrdinalIgnoreCase);
                    grid.ActiveRow = grid.Rows.Single(ours);
                    Assert.Equal("Door 7 forced", grid.ActiveRow.Cells["aDescription"].Text);
                    alerts.AcknowledgeAlert(false);
                    Assert.DoesNotContain(grid.Rows, r => ours(r));
                    Assert.Single(LiveServer.Rows("SELECT EventResponseID FROM CardAccessEvents.dbo.EventResponse WHERE EventSeqNo = '" + seq + "'").Rows);
                }
            }
        }
    }
}
