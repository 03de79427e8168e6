using System;
using System.Data;
using System.Linq;
using VelriRex.BL.ClientDataHandler;
using Xunit;

namespace VelriRex.API.Tests
{
    /// <summary>
    /// Access groups, their reader schedules and the time blocks of a schedule, written through the API to the databases.
    /// </summary>
    [Collection("Api")]
    public class ca4KnetAccessGroupTests
    {
        private readonly ca4Knet api = new ca4Knet();

        public ca4KnetAccessGroupTests(ApiOnDatabase server) => server.LoggedIn(api);

        [Fact]
        public void AnAccessGroupIsSavedUnderTheNumberAsked()
        {
            Assert.Equal(0, api.AccessGroupOperation("Night shift", 41, 0));
            Assert.True(ClientData.AccessGroupExists(41));
        }

        [Fact]
        public void AReaderScheduleIsStoredForASecondGroupOfAPanel()
        {
            Assert.Equal(0, api.AccessGroupOperation("Cleaners", 42, 0));
            Assert.Equal(0, api.AccessGroupOperation("Guards", 43, 0));
            Assert.Equal(0, api.SetAccessGroupReaderSchedule(42, 9, 2, 1));
            Assert.Equal(0, api.SetAccessGroupReaderSchedule(43, 9, 2, 1));
            DataTable rows = api.GetAccessGroupTimeSchedule(43, 9);
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal(1, Convert.ToInt32(rows.Rows[0]["Tz2"]));
        }

        [Fact]
        public void ATimeBlockKeepsItsIndexWhenUpdated()
        {
            Assert.Equal(0, api.TimeScheduleOperation("Weekdays", 21, 0));
            DateTime from = new DateTime(2006, 1, 1, 8, 0, 0), to = new DateTime(2006, 1, 1, 17, 0, 0);
            Assert.Equal(0, api.TimeScheduleTimeBlockOperation(21, 0, 2, 6, from, to, 0));
            Assert.Equal(0, api.TimeScheduleTimeBlockOperation(21, 0, 7, 7, from, to, 0));
            Assert.Equal(0, api.TimeScheduleTimeBlockOperation(21, 1, 2, 6, from.AddHours(1), to, 2));
            Assert.Equal(new[] { 1, 2 }, TimeBlockIndexes(21));
        }

        [Fact]
        public void ATimeBlockAddedAfterADeletedOneTakesAFreeIndex()
        {
            Assert.Equal(0, api.TimeScheduleOperation("Shifts", 22, 0));
            DateTime from = new DateTime(2006, 1, 1, 8, 0, 0), to = new DateTime(2006, 1, 1, 17, 0, 0);
            for (int day = 2; day <= 4; day++)
                Assert.Equal(0, api.TimeScheduleTimeBlockOperation(22, 0, day, day, from, to, 0));
            Assert.Equal(0, api.TimeScheduleTimeBlockOperation(22, 2, 0, 0, from, to, 1));
            Assert.Equal(0, api.TimeScheduleTimeBlockOperation(22, 0, 5, 5, from, to, 0));
            Assert.Equal(new[] { 1, 3, 4 }, TimeBlockIndexes(22));
        }

        private int[] TimeBlockIndexes(int schedule) =>
            api.GetTimeBlockIndexByTimeSchedule(schedule).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ValueMember"])).ToArray();
    }
}
