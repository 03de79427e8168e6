using System;
using CardAccess.SchedulerFrameWork;
using Xunit;

namespace VelriRex.Scripting.Tests
{
    public class SchedulerTests
    {
        [Theory]
        [InlineData(ScheduleType.Daily, -1, "2026-03-02 08:00", "2026-03-02 09:00", "2026-03-03 08:00")]
        [InlineData(ScheduleType.Weekly, 5, "2026-03-02 08:00", "2026-03-02 09:00", "2026-03-06 08:00")]
        [InlineData(ScheduleType.Monthly, 31, "2026-03-02 08:00", "2026-04-01 00:00", "2026-05-31 08:00")]
        [InlineData(ScheduleType.Yearly, -1, "2024-02-29 08:00", "2024-03-01 00:00", "2028-02-29 08:00")]
        [InlineData(ScheduleType.RunOnce, -1, "2026-03-02 08:00", "2026-03-05 00:00", "2026-03-02 08:00")]
        public void NextRunFollowsTheScheduleType(ScheduleType type, int extraData, string start, string after, string expected)
        {
            Schedules schedules = new Schedules { ScheduleType = type, ScheduleDateTime = DateTime.Parse(start) };
            Schedule schedule = new Schedule { Schedules = schedules, ScheduleExtraData = extraData };
            Assert.Equal(DateTime.Parse(expected), schedule.GetNextRun(DateTime.Parse(after), false));
            if (type == ScheduleType.RunOnce)
                Assert.Equal(DateTime.MaxValue, schedule.GetNextRun(DateTime.Parse(after), true));
        }
    }
}
