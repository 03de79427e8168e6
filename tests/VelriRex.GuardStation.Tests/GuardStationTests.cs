using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Interface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.GuardStation.Tests
{
    public class GuardStationTests
    {
        /// <summary>The fake server, with an operator who reads 50 events and no system settings read yet (they come from the server).</summary>
        static FakeServer Serve()
        {
            var server = new FakeServer();
            ClientData.CurrentOperator.EventCount = 50;
            typeof(ClientData).GetField("systemSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            return server;
        }

        static DataSet Table(params object[][] rows)
        {
            var t = new DataTable();
            foreach (string c in (string[])rows[0]) t.Columns.Add(c);
            foreach (object[] r in rows.Skip(1)) t.Rows.Add(r);
            var ds = new DataSet();
            ds.Tables.Add(t);
            return ds;
        }

        static readonly string Seq1 = Guid.NewGuid().ToString(), Seq2 = Guid.NewGuid().ToString();

        static DataSet PendingAlerts(string respReq = "False")
        {
            return Table(new[] { "aSeqNo", "aClass", "aDescription", "aName", "aEDate", "UTCDate", "aPriority", "aRespReq", "UTCOffset", "acaObjectID", "aArch" },
                new object[] { Seq1, "Door Forced", "Door 1 forced", "Lobby", "2026-01-05 10:00", "2026-01-05 10:00", "5", respReq, "0", Guid.Empty.ToString(), "0" },
                new object[] { Seq2, "Input Alarm", "Input 3 alarm", "Dock", "2026-01-05 10:01", "2026-01-05 10:01", "9", "False", "0", Guid.Empty.ToString(), "0" });
        }

        /// <summary>The screen as the shell opens it: the plug-in's menu item, its screen key, GetEditorForObject.</summary>
        static GuardStationView Open()
        {
            var plugin = new GuardStationAddIn();
            string key = XDocument.Parse(plugin.MenuXML).Descendants("Tool").Select(t => (string)t.Attribute("ScreenKey")).Single(k => k != null);
            ControlFrameworkType fw; string cat, title;
            return (GuardStationView)plugin.GetEditorForObject(key, "", ControlDisplayType.Popup, out fw, out cat, out title, 0);
        }

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }
        static GridViewControl Alerts(GuardStationView view) { return Field<GridViewControl>(view, "alerts"); }

        [Fact]
        public void TheScreenReadsThePendingAlertsFromTheServer()
        {
            using var server = Serve();
            server.Answers["TopPendingEvents"] = a => PendingAlerts();
            server.Answers["GetPendingCount"] = a => 2;
            using (var view = Open())
            {
                Alerts(view).LoadOfflinePendingAlerts(Alerts(view).MaxRowsOnTrackMode);
                Assert.Equal(50, server.CallsTo("TopPendingEvents").Single()[0]);
                Assert.Equal(new[] { "Door 1 forced", "Input 3 alarm" }, Field<UltraGrid>(Alerts(view), "gridAlerts").Rows.Select(r => r.Cells["aDescription"].Text).OrderBy(t => t));
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("The database is down")]
        public void AcknowledgingAnAlertRecordsTheResponseAndMovesItToTheEvents(string insertError)
        {
            using var server = Serve();
            server.Answers["TopPendingEvents"] = a => PendingAlerts();
            server.Answers["GetPendingCount"] = a => 2;
            server.Answers["InsertEventResponse"] = a => insertError;
            using (var view = Open())
            {
                Alerts(view).LoadOfflinePendingAlerts(50);
                UltraGrid grid = Field<UltraGrid>(Alerts(view), "gridAlerts");
                grid.ActiveRow = grid.Rows.First(r => r.Cells["aSeqNo"].Text == Seq1);
                Alerts(view).AcknowledgeAlert(false);

                var response = (QueryParamList)server.CallsTo("InsertEventResponse").Single()[0];
                Assert.Equal(Seq1, response.Item("EventSeqNo").ParamValue);
                Assert.Equal("Door 1 forced", response.Item("EventDescription").ParamValue);
                if (insertError != null)
                {
                    // The response was not recorded: the alert is not moved and stays pending.
                    Assert.Empty(server.CallsTo("MoveAlertToEvents"));
                    Assert.Equal(2, grid.Rows.Count);
                    return;
                }
                var move = (QueryParamList)server.CallsTo("MoveAlertToEvents").Single()[0];
                Assert.Equal(Seq1, move.Item("EventSeqNo").ParamValue);
                Assert.Equal(1, move.Item("Arch").ParamValue);
                Assert.Equal(Seq2, grid.Rows.Single().Cells["aSeqNo"].Text);
            }
        }

        /// <summary>An alert that needs a response asks for it when the response schedule (0: always) covers the alert's time (Monday 10:00).</summary>
        [Theory]
        [InlineData(0, "11:00", "12:00", true)]
        [InlineData(7, "08:00", "00:00", true)]
        [InlineData(7, "11:00", "12:00", false)]
        public void AnAlertThatNeedsAResponseAsksForItInsideTheResponseSchedule(int respSchedule, string from, string to, bool asked)
        {
            using var server = Serve();
            server.Answers["TopPendingEvents"] = a => PendingAlerts("True");
            server.Answers["GetResultSet"] = a => Table(new[] { "CompanyNumber", "RespSchedule" }, new object[] { ClientData.CompanyNumber.ToString(), respSchedule.ToString() });
            server.Answers["GetTimezone"] = a => Table(new[] { "DayFrom", "DayTo", "TimeFrom", "TimeTo" }, new object[] { "1", "5", from, to });
            var answerer = new Timer { Interval = 100 };
            answerer.Tick += (s, e) =>
            {
                foreach (EventResponseForm form in Application.OpenForms.OfType<EventResponseForm>().ToList())
                {
                    Field<TextBox>(form, "response").Text = "Guard on the way";
                    form.DialogResult = DialogResult.OK;
                }
            };
            answerer.Start();
            using (var view = Open())
            {
                Alerts(view).LoadOfflinePendingAlerts(50);
                Field<UltraGrid>(Alerts(view), "gridAlerts").ActiveRow = Field<UltraGrid>(Alerts(view), "gridAlerts").Rows.First(r => r.Cells["aSeqNo"].Text == Seq1);
                Alerts(view).AcknowledgeAlert(false);
                answerer.Dispose();
                var response = (QueryParamList)server.CallsTo("InsertEventResponse").Single()[0];
                Assert.Equal(asked ? "Guard on the way" : VelriRex.Languages.LanguageLoader.GetText("String_Acknowledged"), response.Item("EventResponse").ParamValue);
                Assert.Single(server.CallsTo("MoveAlertToEvents"));
            }
        }

        /// <summary>The class cell of an alert takes the colour of the first priority band that holds its priority.</summary>
        [Fact]
        public void AnAlertIsColouredByItsPriorityBand()
        {
            using var server = Serve();
            server.Answers["TopPendingEvents"] = a => PendingAlerts();
            server.Answers["GetResultSet"] = a => Table(new[] { "CompanyNumber", "AlertSoundPriority1", "AlertSoundPriority2", "AlertSoundPriority3", "AlertSoundPriority4", "AlertColor1", "AlertColor2", "AlertColor3", "AlertColor4" },
                new object[] { ClientData.CompanyNumber.ToString(), "4", "8", "12", "16", "Red", "Yellow", "Blue", "Green" });
            using (var view = Open())
            {
                Alerts(view).LoadOfflinePendingAlerts(50);
                var colours = Field<UltraGrid>(Alerts(view), "gridAlerts").Rows.OrderBy(r => r.Cells["aPriority"].Text).Select(r => r.Cells["aClass"].Appearance.BackColor.Name);
                Assert.Equal(new[] { "Yellow", "Blue" }, colours);
            }
        }

        /// <summary>The alerts toolbar's Disable Alerts empties the grid; a second click reads the pending alerts again.</summary>
        [Fact]
        public void DisableAlertsOnTheToolbarStopsAndRestartsTheAlerts()
        {
            using var server = Serve();
            server.Answers["TopPendingEvents"] = a => PendingAlerts();
            using (var view = Open())
            {
                GridViewControl alerts = Alerts(view);
                alerts.LoadOfflinePendingAlerts(50);
                UltraGrid grid = Field<UltraGrid>(alerts, "gridAlerts");
                ToolStripItem disable = Field<Control>(alerts, "_AlertGridView_Toolbars_Dock_Area_Top").Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>()
                    .Single(i => i.Text == VelriRex.Languages.LanguageLoader.GetText("AlertGridView_DisableAlerts"));
                disable.PerformClick();
                Assert.Equal(0, grid.Rows.Count);
                disable.PerformClick();
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(2, server.CallsTo("TopPendingEvents").Count());
            }
        }

        static object[] Event(string seq, int cat, int status, string description)
        {
            return new object[] { seq, "1", cat.ToString(), "1", "2026-01-05 10:00", "2", status.ToString(), "1", "100", "Event", description, "Lobby", "1",
                Guid.Empty.ToString(), "2026-01-05 10:00", "False", Guid.Empty.ToString(), "0", "False", "False", "False", "0" };
        }

        [Fact]
        public void TheEventFilterKeepsTheEventsOfTheChosenCategory()
        {
            using var server = Serve();
            server.Answers["GetLiveEventResultSet"] = a => Table(new[] { "DeviceCode", "Status", "LangEventClassName" },
                new object[] { "1", "3", "String_DoorForced" }, new object[] { "2", "5", "String_InputAlarm" });
            server.Answers["TopEvents"] = a => Table(new[] { "SeqNo", "Priority", "Cat", "PnlNo", "EDate", "DeviceNo", "Status", "FacNo", "Badge", "Class", "Description", "Name", "Arch",
                "AckOpr", "AckTstamp", "RespReq", "caObjectID", "Tag", "HasPhoto", "HasVideo", "Pending", "UTCOffset" },
                Event(Seq1, 1, 3, "Door 1 forced"), Event(Seq2, 2, 5, "Input 3 alarm"));
            using (var view = Open())
            {
                var events = Field<GridViewControl>(view, "events");
                typeof(GridViewControl).GetMethod("LoadEventsFilter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(events, null);
                var filter = Field<EventsFilterForm>(events, "ev");
                TreeView tree = Field<TreeView>(filter, "tree");
                // The categories come from the server's event class definitions: choosing the second shows its events only.
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                Assert.Equal(new[] { "Input 3 alarm" }, Field<UltraGrid>(events, "gridAlerts").Rows.Select(r => r.Cells["aDescription"].Text));
                filter.Close();
            }
        }
    }
}
