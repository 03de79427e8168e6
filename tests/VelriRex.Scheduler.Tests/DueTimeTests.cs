using System;
using System.Data;
using System.Reflection;
using Xunit;

// When the scheduler's hourly jobs (badge expirations, schedule changes) are due, and when its minute tick comes.
public class DueTimeTests
{
    readonly VelriRex.Scheduler.Scheduler scheduler = new VelriRex.Scheduler.Scheduler();

    T Call<T>(string method)
    {
        return (T)typeof(VelriRex.Scheduler.Scheduler).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scheduler, null);
    }

    // A zone whose UTC bias puts its local clock `minute` minutes past the hour (daylight bias dBias
    // inside the daylight window when `daylight`).
    bool ZoneHourReached(int minute, bool daylight, int dBias)
    {
        while (true)
        {
            DateTime utc = DateTime.UtcNow;
            DataTable zones = new DataTable();
            zones.Columns.Add("UTCBias", typeof(int));
            zones.Columns.Add("dBias", typeof(int));
            zones.Columns.Add("dStart", typeof(DateTime));
            zones.Columns.Add("sStart", typeof(DateTime));
            int bias = utc.Minute - minute;
            zones.Rows.Add(bias, dBias, daylight ? utc.AddDays(-30) : (object)DBNull.Value, utc.AddDays(30));
            DataSet ds = new DataSet();
            ds.Tables.Add(zones);
            scheduler.DsConfigZones = ds;
            bool reached = Call<bool>("IsZoneHourReached");
            if (DateTime.UtcNow.Minute == utc.Minute)
                return reached;
        }
    }

    [Fact]
    public void HourlyJobsAreDueWhenAZoneIsOnTheHour()
    {
        Assert.True(ZoneHourReached(0, false, 0));
        Assert.False(ZoneHourReached(30, false, 0));
        // Inside the daylight window the daylight bias moves the zone's clock.
        Assert.True(ZoneHourReached(30, true, 30));
        Assert.False(ZoneHourReached(0, true, 30));
    }

    [Fact]
    public void MinuteTickFallsJustPastTheNextMinute()
    {
        DateTime before, after;
        double interval;
        do
        {
            before = DateTime.Now;
            interval = Call<double>("GetMillisecToNextMinutes");
            after = DateTime.Now;
        } while (before.Second != after.Second);
        DateTime tick = after.AddMilliseconds(interval);
        Assert.Equal(after.AddMinutes(1).Minute, tick.Minute);
        Assert.Equal(0, tick.Second);
    }
}
