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
            VelriRex.Languages.LanguageHelper.SetCultureInfo("SOFTWARE\\Tallatra Access\\CardAccess\\1.0");
            VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO CardAccessEvents.dbo.Event (SeqNo, Priority, Cat, PnlNo, EDate, DeviceNo, Status, Facno, Badge, Class, Description, Name, Arch, Pending, UTCOffset) " +
                "VALUES (NEWID(), 10, 5, 8, GETUTCDATE(), 1, 1, 12, 4711, 'Access', 'Access granted at the lobby', 'Smith, John', 0, 0, 0); " +
                "INSERT INTO ReportTemplates (Name, RptType, Period, Previous) VALUES ('Lobby doors', 0, 0, 0); SELECT 1");
            DorteLorPlugin addIn = new ReportsAddIn();
            addIn.ScreenDisplayNeeded += (s, e) =>
            {
                ControlFrameworkType framework; string category, title;
                addIn.GetEditorForObject(e.ScreenKey, "", ControlDisplayType.Popup, out framework, out category, out title, 0);
            };
            addIn.MenuItemClicked("EventsReportMenu", 0);
            Application.DoEvents();
            EventParameter screen = Assert.Single(Application.OpenForms.OfType<EventParameter>());
            var templates = (System.Data.DataTable)screen.Controls.Find("cboTemplates", true).OfType<Infragistics.Win.UltraWinGrid.UltraCombo>().Single().DataSource;
            Assert.Contains(templates.Rows.Cast<System.Data.DataRow>(), r => (string)r["Name"] == "Lobby doors");
            typeof(BaseReportScreen).GetMethod("HandleToolClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(screen, new object[] { "Preview" });
            var viewer = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<CrystalDecisions.Windows.Forms.CrystalReportViewer>()).SingleOrDefault();
            Assert.True(viewer != null, string.Join(" | ", server.Boxes));
            Assert.Contains("Access granted at the lobby", viewer.ReportSource.ToString());
            viewer.FindForm().Close();
            screen.Close();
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
            DorteLorPlugin addIn = new ReportsAddIn();
            addIn.ScreenDisplayNeeded += (s, e) =>
            {
                ControlFrameworkType framework; string category, title;
                addIn.GetEditorForObject(e.ScreenKey, "", ControlDisplayType.Popup, out framework, out category, out title, 0);
            };
            addIn.MenuItemClicked("AlertResponseReportMenu", 0);
            Application.DoEvents();
            AlertResponseParameter screen = Assert.Single(Application.OpenForms.OfType<AlertResponseParameter>());
            typeof(BaseReportScreen).GetMethod("HandleToolClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(screen, new object[] { "Preview" });
            var viewer = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<CrystalDecisions.Windows.Forms.CrystalReportViewer>()).SingleOrDefault();
            Assert.True(viewer != null, string.Join(" | ", server.Boxes));
            Assert.Contains("Guard sent to the door", viewer.ReportSource.ToString());
            viewer.FindForm().Close();
            screen.Close();
        }
    }
}
