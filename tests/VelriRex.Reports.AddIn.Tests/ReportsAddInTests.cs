using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Plugin.Interface;
using Xunit;

namespace VelriRex.Reports.AddIn.Tests
{
    public class ReportsAddInTests
    {
        [Fact]
        public void AReportMenuOpensOneWindowPerReportUntilItIsClosed()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            DorteLorPlugin addIn = new ReportsAddIn();
            // As the shell: a screen request from the add-in goes back to its GetEditorForObject.
            addIn.ScreenDisplayNeeded += (s, e) =>
            {
                ControlFrameworkType framework; string category, title;
                addIn.GetEditorForObject(e.ScreenKey, "", ControlDisplayType.Popup, out framework, out category, out title, 0);
            };
            Assert.Contains("Key=\"FacilityCodeReportMenu\"", addIn.MenuXML);
            Func<List<FacilityCodeParameter>> open = () => { Application.DoEvents(); return Application.OpenForms.OfType<FacilityCodeParameter>().ToList(); };

            addIn.MenuItemClicked("FacilityCodeReportMenu", 0);
            FacilityCodeParameter first = Assert.Single(open());
            addIn.MenuItemClicked("FacilityCodeReportMenu", 0);
            Assert.Same(first, Assert.Single(open()));

            // A closed report's window is let go: the next click opens a new one.
            first.Close();
            addIn.MenuItemClicked("FacilityCodeReportMenu", 0);
            FacilityCodeParameter second = Assert.Single(open());
            Assert.NotSame(first, second);
            second.Close();
        }

        /// <summary>The events report, opened by its menu after the login's culture is set, lists its templates and previews the day's events.</summary>
        [Fact]
        public void TheEventsReportIsPreviewedWithTheDaysEvents()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO CardAccessEvents.dbo.Event (SeqNo, Priority, Cat, PnlNo, EDate, DeviceNo, Status, Facno, Badge, Class, Description, Name, Arch, Pending, UTCOffset) " +
                "VALUES (NEWID(), 10, 5, 8, GETUTCDATE(), 1, 1, 12, 4711, 'Access', 'Access granted at the lobby', 'Smith, John', 0, 0, 0); " +
                "INSERT INTO ReportTemplates (Name, RptType, Period, Previous) VALUES ('Lobby doors', 0, 0, 0); SELECT 1");
            string report = Preview<EventParameter>(server, "EventsReportMenu", screen =>
            {
                var templates = (System.Data.DataTable)screen.Controls.Find("cboTemplates", true).OfType<Infragistics.Win.UltraWinGrid.UltraCombo>().Single().DataSource;
                Assert.Contains(templates.Rows.Cast<System.Data.DataRow>(), r => (string)r["Name"] == "Lobby doors");
            });
            Assert.Contains("Access granted at the lobby", report);
        }

        /// <summary>The events report with its alert response messages shows each event's response under the event.</summary>
        [Fact]
        public void TheEventsReportShowsTheAlertResponsesUnderTheirEvent()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            Guid seq = Guid.NewGuid();
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO CardAccessEvents.dbo.Event (SeqNo, Priority, Cat, PnlNo, EDate, DeviceNo, Status, Facno, Badge, Class, Description, Name, Arch, Pending, UTCOffset) " +
                "VALUES ('" + seq + "', 10, 5, 8, GETUTCDATE(), 1, 1, 12, 4712, 'Access', 'Door held at the dock', 'Dock', 0, 0, 0); " +
                "INSERT INTO CardAccessEvents.dbo.EventResponse (EventResponse, EventSeqNo, Operator, EventResponseDateTime) VALUES ('Guard closed the dock door', '" + seq + "', 'admin', GETUTCDATE()); SELECT 1");
            string[] lines = Preview<EventParameter>(server, "EventsReportMenu", screen =>
                screen.Controls.Find("chkShowAlertResponse", true).OfType<Infragistics.Win.UltraWinEditors.UltraCheckEditor>().Single().Checked = true).Split('\n');
            int row = Array.FindIndex(lines, l => l.Contains("Door held at the dock"));
            Assert.True(row >= 0 && lines[row + 1].Contains("Guard closed the dock door"), string.Join("\n", lines));
        }

        /// <summary>A report without rows tells the operator so.</summary>
        [Fact]
        public void AReportWithoutRowsSaysNoRecordsFound()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            VelriRex.Configuration.Tests.LiveServer.Rows("DELETE FROM Facility; SELECT 1");
            DorteLorPlugin addIn = new ReportsAddIn();
            addIn.ScreenDisplayNeeded += (s, e) =>
            {
                ControlFrameworkType framework; string category, title;
                addIn.GetEditorForObject(e.ScreenKey, "", ControlDisplayType.Popup, out framework, out category, out title, 0);
            };
            addIn.MenuItemClicked("FacilityCodeReportMenu", 0);
            Application.DoEvents();
            var screen = Assert.Single(Application.OpenForms.OfType<FacilityCodeParameter>());
            typeof(BaseReportScreen).GetMethod("HandleToolClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(screen, new object[] { "Preview" });
            screen.Close();
            Assert.Contains(server.Boxes, b => b.Contains("No records found"));
        }

        /// <summary>The alert response report, opened by its menu, is previewed with the responses of the database.</summary>
        [Fact]
        public void TheAlertResponseReportIsPreviewedWithTheResponses()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            // A response in the operator's partition.
            Guid response = Guid.NewGuid();
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO Resp (caObjectID, Description, LastUpdated) VALUES ('" + response + "', 'Guard sent to the door', GETUTCDATE()); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT '" + response + "', PartitionId FROM OperatorPartitions; SELECT 1");
            string report = Preview<AlertResponseParameter>(server, "AlertResponseReportMenu");
            Assert.Contains("Guard sent to the door", report);
        }

        /// <summary>The personnel report, opened by its menu, previews the chosen columns of the partition's badge holders with their access groups.</summary>
        [Fact]
        public void ThePersonnelReportIsPreviewedWithTheChosenColumns()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            Guid person = Guid.NewGuid();
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO Person (PersonID, LastName, FrstName, LastUpdated) VALUES ('" + person + "', 'Smith', 'John', GETUTCDATE()); " +
                "INSERT INTO Badge (PersonID, Badge, Facility, Enabled, LastUpdated) VALUES ('" + person + "', 4711, 12, 1, GETUTCDATE()); " +
                "INSERT INTO MAccGrp (AgrpNo, Description) VALUES (3, 'Lobby'); " +
                "INSERT INTO BadgeAccess (PersonID, Badge, Facility, AGroupNo, AGSeq) VALUES ('" + person + "', 4711, 12, 3, 1); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT '" + person + "', PartitionId FROM OperatorPartitions; SELECT 1");
            string report = Preview<PersonnelParameter>(server, "PersonnelReportMenu", screen =>
            {
                // The columns last name and access groups go into the report.
                var columns = screen.Controls.Find("lstFirstColumnList", true).OfType<ListBox>().Single();
                var insert = screen.Controls.Find("btnInsertForReport", true).OfType<Button>().Single();
                foreach (string column in new[] { "LastName", "AG_999" })
                {
                    columns.SelectedIndex = columns.Items.Cast<System.Data.DataRowView>().ToList().FindIndex(r => (string)r["ColumnName"] == column);
                    insert.PerformClick();
                }
            });
            Assert.Contains("Smith", report);
            Assert.Contains("1  Lobby", report);
        }

        /// <summary>The badges report, opened by its menu, previews the badges of the range chosen with their holders and access groups.</summary>
        [Fact]
        public void TheBadgesReportIsPreviewedWithTheBadgesOfTheRange()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            Guid person = Guid.NewGuid();
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO Person (PersonID, LastName, FrstName, LastUpdated) VALUES ('" + person + "', 'Jones', 'Mary', GETUTCDATE()); " +
                "INSERT INTO Badge (PersonID, Badge, Facility, Enabled, LastUpdated) VALUES ('" + person + "', 4820, 14, 1, GETUTCDATE()); " +
                "INSERT INTO MAccGrp (AgrpNo, Description) VALUES (5, 'Garage'); INSERT INTO BadgeAccess (PersonID, Badge, Facility, AGroupNo, AGSeq) VALUES ('" + person + "', 4820, 14, 5, 1); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT '" + person + "', PartitionId FROM OperatorPartitions; SELECT 1");
            string report = Preview<BadgeParameter>(server, "BadgesReportMenu", screen =>
            {
                // Badges 4000 to 5000, on the badge listing's first tab.
                screen.Controls.Find("chkBadges", true).OfType<Infragistics.Win.UltraWinEditors.UltraCheckEditor>().Single().Checked = true;
                screen.Controls.Find("spinBadgeFrom", true).OfType<NumericUpDown>().Single().Value = 4000;
                screen.Controls.Find("spinBadgeTo", true).OfType<NumericUpDown>().Single().Value = 5000;
            });
            Assert.Contains("4820,14", report);
            Assert.Contains("1  Garage", report);
            Assert.Contains("Jones", report);
        }

        /// <summary>The badges report's user fields and all data contents show the badge's custom fields; its access list tab previews a reader's and a badge holder's list.</summary>
        [Fact]
        public void TheBadgesReportShowsTheCustomFieldsAndTheAccessLists()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            Guid person = Guid.NewGuid();
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO Person (PersonID, LastName, FrstName, LastUpdated) VALUES ('" + person + "', 'Brown', 'Ann', GETUTCDATE()); " +
                "INSERT INTO Badge (PersonID, Badge, Facility, Enabled, LastUpdated) VALUES ('" + person + "', 6120, 16, 1, GETUTCDATE()); " +
                "INSERT INTO UserFieldDef (UserFieldID, UserFieldName, UserFieldTabId, UserFieldType, UserFieldLength) VALUES (7, 'Shirt size', 1, 2, 10); " +
                "INSERT INTO UserFields (PersonID, Badge, Facility, UserFieldID, UserFieldValue) VALUES ('" + person + "', 6120, 16, 7, 'XL'); " +
                "INSERT INTO Panel (PnlNo, PanelName, PanelType) VALUES (17, 'Dock panel', 1); INSERT INTO Reader (PnlRef, RdrNo, ReaderName) VALUES (17, 1, 'Dock reader'); " +
                "INSERT INTO MTimezon (TzNum, Description) VALUES (21, 'Day shift'); INSERT INTO MAccGrp (AgrpNo, Description) VALUES (8, 'Loading dock'); INSERT INTO AccGrp (Agno, PnlRef, Tz1) VALUES (8, 17, 21); " +
                "INSERT INTO BadgeAccess (PersonID, Badge, Facility, AGroupNo, AGSeq) VALUES ('" + person + "', 6120, 16, 8, 1); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT '" + person + "', PartitionId FROM OperatorPartitions; SELECT 1");
            foreach (int content in new[] { 3, 2 }) // user fields, all data
                Assert.Contains("Shirt size  : XL", Preview<BadgeParameter>(server, "BadgesReportMenu", screen =>
                {
                    screen.Controls.Find("chkBadges", true).OfType<Infragistics.Win.UltraWinEditors.UltraCheckEditor>().Single().Checked = true;
                    screen.Controls.Find("spinBadgeFrom", true).OfType<NumericUpDown>().Single().Value = 6000;
                    screen.Controls.Find("spinBadgeTo", true).OfType<NumericUpDown>().Single().Value = 6500;
                    screen.Controls.Find("rgReportContent", true).OfType<Infragistics.Win.UltraWinEditors.UltraOptionSet>().Single().CheckedIndex = content;
                }));
            // The access list of the reader, then of the badge holder, each chosen in its list.
            foreach (var choice in new[] { Tuple.Create(0, "cboReaderDescription", "ReaderName", (object)"Dock reader"), Tuple.Create(2, "cboBadgeHolderName", "Badge", (object)6120L) })
                Assert.Contains("6120,16,Brown,Ann,8,Loading dock,17,Dock panel,1,Dock reader,21,Day shift", Preview<BadgeParameter>(server, "BadgesReportMenu", screen =>
                {
                    ((Infragistics.Win.UltraWinTabControl.UltraTabControl)screen.Controls.Find("tcBadge", true).Single()).Tabs[1].Selected = true;
                    screen.Controls.Find("rgAccessList", true).OfType<Infragistics.Win.UltraWinEditors.UltraOptionSet>().Single().CheckedIndex = choice.Item1;
                    var list = screen.Controls.Find(choice.Item2, true).OfType<Infragistics.Win.UltraWinGrid.UltraCombo>().Single();
                    list.SelectedRow = list.Rows.Single(r => r.Cells[choice.Item3].Value.Equals(choice.Item4));
                }));
        }

        /// <summary>The activity links report previews the activity links of the event type chosen, with their event's device.</summary>
        [Fact]
        public void TheActivityLinksReportIsPreviewedWithTheLinksOfTheEventType()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            // Activity link 4 of panel 18 starts on input 2's abnormal state (event 1102, an input event).
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType) VALUES (18, 'Plant room', 1); " +
                "INSERT INTO Input (PnlRef, InpNo, InputName) VALUES (18, 2, 'Fire door contact'); " +
                "INSERT INTO MActiveLinks (PnlRef, ProgNo, Description, Enabled, EventCode, Device, caObjectID, LastUpdated, UTCOffset) VALUES (18, 4, 'Door forced siren', 1, 1102, 2, NEWID(), GETUTCDATE(), 0); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT x.caObjectID, o.PartitionId FROM MActiveLinks x CROSS JOIN (SELECT DISTINCT PartitionId FROM OperatorPartitions) o; SELECT 1");
            string report = Preview<ActivityLinksParameter>(server, "ActivityLinksReportMenu", screen =>
            {
                var events = screen.Controls.Find("cboEventType", true).OfType<Infragistics.Win.UltraWinEditors.UltraComboEditor>().Single();
                events.SelectedItem = events.Items.Cast<Infragistics.Win.ValueListItem>().Single(i => Convert.ToInt32(i.DataValue) == 1); // inputs
            });
            Assert.Contains("18,Plant room,1,", report);
            Assert.Contains(",Door forced siren,", report);
            Assert.Contains(",Fire door contact,True,", report);
        }

        /// <summary>The time schedules report previews each schedule's time blocks under its heading.</summary>
        [Fact]
        public void TheTimeSchedulesReportIsPreviewedWithTheTimeBlocks()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO MTimezon (TzNum, Description, caObjectID, LastUpdated, UTCOffset) VALUES (22, 'Office hours', NEWID(), GETUTCDATE(), 0); " +
                "INSERT INTO Timezone (TzNo, TzId, DayFrom, DayTo, FrHr, FrMin, ToHr, ToMin) VALUES (22, 1, 1, 5, 8, 0, 17, 30); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT x.caObjectID, o.PartitionId FROM MTimezon x CROSS JOIN (SELECT DISTINCT PartitionId FROM OperatorPartitions) o; SELECT 1");
            string report = Preview<TimeSchedulesParameter>(server, "TimeSchedulesReportMenu");
            Assert.StartsWith("Time Schedules", report);
            Assert.Contains("22,Office hours,Monday,Friday,08:00,17:30,", report);
        }

        /// <summary>The hardware report opens on a database without alarm panels and previews its panels.</summary>
        [Fact]
        public void TheHardwareReportIsPreviewedWithThePanelsWhenNoAlarmPanelExists()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            VelriRex.Configuration.Tests.LiveServer.Rows("DELETE FROM telratixPanels; DELETE FROM Panel WHERE PnlNo = 31; " +
                "INSERT INTO Panel (PnlNo, PanelName, PanelType, ComPort, Enabled, caObjectID, LastUpdated) VALUES (31, 'Garage panel', 1, 1, 1, NEWID(), GETUTCDATE()); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT x.caObjectID, o.PartitionId FROM (SELECT caObjectID FROM Panel WHERE PnlNo = 31) x CROSS JOIN (SELECT DISTINCT PartitionId FROM OperatorPartitions) o; SELECT 1");
            Assert.Contains("Garage panel", Preview<HardwareParameter>(server, "HardwareReportMenu"));
        }

        /// <summary>The hardware report's alarm panel tab previews the alarm panel chosen in its list.</summary>
        [Fact]
        public void TheHardwareReportsAlarmPanelTabIsPreviewedWithTheChosenAlarmPanel()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            VelriRex.Configuration.Tests.LiveServer.Rows("DELETE FROM telratixPanels; INSERT INTO telratixPanels (AlarmPanelID, PanelName, PanelType, caObjectID, LastUpdated) VALUES (2, 'Vault alarm', 1, NEWID(), GETUTCDATE()); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT x.caObjectID, o.PartitionId FROM telratixPanels x CROSS JOIN (SELECT DISTINCT PartitionId FROM OperatorPartitions) o; SELECT 1");
            Assert.Contains("Vault alarm", Preview<HardwareParameter>(server, "HardwareReportMenu", screen =>
            {
                ((Infragistics.Win.UltraWinTabControl.UltraTabControl)screen.Controls.Find("tcHardware", true).Single()).Tabs["pageTelratixPanels"].Selected = true;
                var panels = (Infragistics.Win.UltraWinEditors.UltraComboEditor)screen.Controls.Find("cboTELRATIXPanel", true).Single();
                panels.SelectedItem = panels.Items.Cast<Infragistics.Win.ValueListItem>().Single(i => i.DisplayText == "Vault alarm");
            }));
        }

        /// <summary>The modem report previews the node chosen in its list, and only that one.</summary>
        [Fact]
        public void TheModemReportIsPreviewedWithTheChosenNode()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            VelriRex.Configuration.Tests.LiveServer.Rows("DELETE FROM Nodes; INSERT INTO Nodes (NodeID, NodeName, Phone, caObjectID, LastUpdated) VALUES (1, 'North modem', '555-0101', NEWID(), GETUTCDATE()); " +
                "INSERT INTO Nodes (NodeID, NodeName, Phone, caObjectID, LastUpdated) VALUES (2, 'South modem', '555-0102', NEWID(), GETUTCDATE()); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT x.caObjectID, o.PartitionId FROM Nodes x CROSS JOIN (SELECT DISTINCT PartitionId FROM OperatorPartitions) o; SELECT 1");
            string report = Preview<ModemParameter>(server, "ModemReportMenu", screen =>
            {
                var nodes = (Infragistics.Win.UltraWinEditors.UltraComboEditor)screen.Controls.Find("cmbClusterName", true).Single();
                nodes.SelectedItem = nodes.Items.Cast<Infragistics.Win.ValueListItem>().Single(i => i.DisplayText == "South modem");
            });
            Assert.Contains("South modem", report);
            Assert.DoesNotContain("North modem", report);
        }

        /// <summary>Opens a report by its menu key as the shell does, lets the test choose, previews it and gives the viewer's text.</summary>
        private static string Preview<T>(VelriRex.Configuration.Tests.LiveServer server, string menuKey, Action<T> choose = null) where T : BaseReportScreen
        {
            VelriRex.Languages.LanguageHelper.SetCultureInfo("SOFTWARE\\Tallatra Access\\CardAccess\\1.0");
            DorteLorPlugin addIn = new ReportsAddIn();
            addIn.ScreenDisplayNeeded += (s, e) =>
            {
                ControlFrameworkType framework; string category, title;
                addIn.GetEditorForObject(e.ScreenKey, "", ControlDisplayType.Popup, out framework, out category, out title, 0);
            };
            addIn.MenuItemClicked(menuKey, 0);
            Application.DoEvents();
            T screen = Assert.Single(Application.OpenForms.OfType<T>());
            choose?.Invoke(screen);
            typeof(BaseReportScreen).GetMethod("HandleToolClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(screen, new object[] { "Preview" });
            var viewer = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<CrystalDecisions.Windows.Forms.CrystalReportViewer>()).SingleOrDefault();
            Assert.True(viewer != null, string.Join(" | ", server.Boxes));
            string report = viewer.ReportSource.ToString();
            viewer.FindForm().Close();
            screen.Close();
            return report;
        }

        /// <summary>The audit trail lists the live database's audit rows and those of the events archive that 001 lists.</summary>
        [Fact]
        public void TheAuditTrailReportIsPreviewedWithTheAuditRows()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            Guid reader = Guid.NewGuid();
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO DBAudit (RevisionStamp, TableName, OperatorName, StationName, Actions, Description, UTCOffset, caObjectID) " +
                "VALUES (GETUTCDATE(), 'Reader', 'admin', 'ws1', 'U', 'Back door renamed', 0, '" + reader + "'); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT '" + reader + "', PartitionId FROM OperatorPartitions; SELECT 1");
            Assert.Contains("Reader,U,Back door renamed,admin", Preview<AuditTrailParameter>(server, "AuditTrailReportMenu"));
        }

        /// <summary>The system health report counts the events by their classes: the reader with the most refused badges among them.</summary>
        [Fact]
        public void TheSystemHealthReportIsPreviewedWithTheEventCounts()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            // Badge Not Found (class 1031) twice at panel 41's reader 3.
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO CardAccessEvents.dbo.Event (SeqNo, Priority, Cat, PnlNo, EDate, DeviceNo, Status, Facno, Badge, Arch, Pending, UTCOffset) " +
                "VALUES (NEWID(), 10, 2, 41, GETUTCDATE(), 3, 1031, 12, 9001, 0, 0, 0), (NEWID(), 10, 2, 41, GETUTCDATE(), 3, 1031, 12, 9002, 0, 0, 0); SELECT 1");
            string shown = Preview<SystemHealthParameter>(server, "SysHealthReportMenu");
            Assert.Contains("Reader with Max Access Violation,Panel 41 Reader 3\t2", shown);
        }

        /// <summary>The in-list report shows the badge holders that the events database holds inside.</summary>
        [Fact]
        public void TheInListReportIsPreviewedWithTheBadgeHoldersIn()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            Guid person = Guid.NewGuid();
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO Person (PersonID, caObjectID, LastName, FrstName, LastUpdated) VALUES ('" + person + "', '" + person + "', 'Inside', 'Ida', GETUTCDATE()); " +
                "INSERT INTO Badge (PersonID, Badge, Facility, Enabled, caObjectID, LastUpdated) VALUES ('" + person + "', 5501, 12, 1, NEWID(), GETUTCDATE()); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT '" + person + "', PartitionId FROM OperatorPartitions; " +
                "INSERT INTO CardAccessEvents.dbo.InList (Name, PersonID, Badge, Facility, PnlNo, RdrNo, APBArea, APBIn, TAIn, PanelTime, UTCOffset) VALUES ('Inside, Ida', '" + person + "', 5501, 12, 8, 1, 0, 1, 0, GETUTCDATE(), 0); SELECT 1");
            Assert.Contains("\"Inside, Ida\"", Preview<InListParameter>(server, "InListReportMenu"));
        }

        /// <summary>The Badge Holder In menu item (shown with multi-APB) opens the badge holders in screen.</summary>
        [Fact]
        public void TheBadgeHolderInMenuOpensTheBadgeHoldersInScreen()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            DorteLorPlugin addIn = new ReportsAddIn();
            addIn.ScreenDisplayNeeded += (s, e) =>
            {
                ControlFrameworkType framework; string category, title;
                addIn.GetEditorForObject(e.ScreenKey, "", ControlDisplayType.Popup, out framework, out category, out title, 0);
            };
            addIn.MenuItemClicked("BadgeHolderInReportMenu", 0);
            Application.DoEvents();
            Assert.Single(Application.OpenForms.OfType<InListParameter>()).Close();
        }

        /// <summary>The time and attendance report, for a T&amp;A reader chosen in its list, shows the week's arrivals there.</summary>
        [Fact]
        public void TheTimeAndAttendanceReportIsPreviewedWithTheArrivals()
        {
            using var server = new VelriRex.Configuration.Tests.LiveServer();
            Guid person = Guid.NewGuid();
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO Reader (PnlRef, RdrNo, ReaderName, Enabled, APBType, TAAPBType, caObjectID, LastUpdated) VALUES (42, 1, 'Staff entrance', 1, 2, 1, NEWID(), GETUTCDATE()); " +
                "INSERT INTO Person (PersonID, caObjectID, LastName, FrstName, LastUpdated) VALUES ('" + person + "', '" + person + "', 'Early', 'Ed', GETUTCDATE()); " +
                "INSERT INTO Badge (PersonID, Badge, Facility, Enabled, caObjectID, LastUpdated) VALUES ('" + person + "', 5502, 12, 1, NEWID(), GETUTCDATE()); " +
                "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT '" + person + "', PartitionId FROM OperatorPartitions; " +
                "INSERT INTO CardAccessEvents.dbo.Event (SeqNo, Priority, Cat, PnlNo, EDate, DeviceNo, Status, Facno, Badge, Arch, Pending, UTCOffset) VALUES (NEWID(), 10, 5, 42, GETUTCDATE(), 1, 5, 12, 5502, 0, 0, 0); SELECT 1");
            string shown = Preview<TimeAndAttendanceParameter>(server, "TimeAndAttendanceReportMenu", screen =>
            {
                CheckedListBox readers = screen.Controls.Find("lstReaders", true).OfType<CheckedListBox>().Single();
                readers.SetItemChecked(readers.Items.Cast<System.Data.DataRowView>().ToList().FindIndex(r => (string)r["Description"] == "Staff entrance"), true);
                screen.Controls.Find("rgrpPeriod", true).OfType<Infragistics.Win.UltraWinEditors.UltraOptionSet>().Single().CheckedIndex = 0; // the current week
            });
            Assert.Contains("\"Early, Ed (5502)\"", shown);
            Assert.Contains("at Staff entrance", shown);
        }
    }
}
