using System;
using System.Data;
using System.Linq;
using VelriRex.Reports.Controllers;
using VelriRex.Tests;
using Xunit;

namespace Obmelor.Tests
{
    /// <summary>The events report page's fetch (ReportLayer/EventReport.aspx) on the application server over the databases.</summary>
    [Collection("LiveServer")]
    public class EventReportOnTheDatabaseTests
    {
        private readonly LiveApplicationServer server;

        public EventReportOnTheDatabaseTests(LiveApplicationServer server)
        {
            this.server = server;
            server.Connect();
        }

        [Fact]
        public void TheEventReportListsAnEventOfItsDateRange()
        {
            string description = "Report door " + Guid.NewGuid().ToString("N").Substring(0, 8);
            server.Execute("INSERT INTO CardAccessEvents.dbo.Event (SeqNo, Priority, Cat, PnlNo, EDate, DeviceNo, Status, Class, Description, Name, Arch, Pending, UTCOffset) " +
                "VALUES (@p0, 5, 5, 1, @p1, 2, 2, 'Door Forced', @p2, 'Lobby', 0, 0, 0)", Guid.NewGuid(), DateTime.Today.AddHours(10), description);
            // The criteria and settings as the page gives them for today's events in the default partition.
            var criteria = new EventReportCriteria { EventReportType = (int)VelriRex.Reports.TemplateType.GeneralEvent, FromDate = DateTime.Today, ToDate = DateTime.Today,
                SearchCriteria = 0, DeviceType = string.Empty, SelectedDevice = new string[0] };
            // as the page's base class sets the date formats on its first request
            if (VelriRex.Languages.LanguageHelper.GLOBAL_FORMAT_DATE_HOUR == null) VelriRex.Languages.LanguageHelper.InitGlobalDateTimeFormat(System.Globalization.CultureInfo.CurrentCulture);
            var controller = new ReportController { PartitionId = new Guid("3dc78c7b-c9ce-4485-a835-63d577f623e6") };

            DataSet ds = controller.GetDataForGeneralEventReport(criteria, string.Empty);

            DataRow row = ds.Tables["ReportData"].Select("Description = '" + description + "'").Single();
            Assert.Equal("Door Forced", row["AlertClass"]);
            Assert.Equal("Lobby", row["Location"]);
            Assert.Empty(new ReportController { PartitionId = controller.PartitionId }
                .GetDataForGeneralEventReport(new EventReportCriteria { FromDate = DateTime.Today.AddDays(-3), ToDate = DateTime.Today.AddDays(-2), DeviceType = string.Empty, SelectedDevice = new string[0] }, string.Empty)
                .Tables["ReportData"].Select("Description = '" + description + "'"));
        }
    }
}
