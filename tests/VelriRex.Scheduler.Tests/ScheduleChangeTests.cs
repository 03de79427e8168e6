using System;
using System.Data.SqlClient;
using System.Reflection;
using VelriRex.Tests;
using Xunit;

// The scheduler's run (as at its start) on the application server over the database.
[Collection("LiveServer")]
public class ScheduleChangeTests
{
    readonly LiveApplicationServer server;

    public ScheduleChangeTests(LiveApplicationServer server)
    {
        this.server = server;
        server.Connect();
    }

    int? IsActive(Guid id)
    {
        var s = server.Databases.Settings;
        using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
            s.LiveConfigurationServer, s.LiveConfigurationDatabase, s.DatabaseUserName, s.DatabasePassword)))
        using (var command = new SqlCommand("SELECT IsActive FROM SchedEvent WHERE caObjectId = @p0", connection))
        {
            command.Parameters.AddWithValue("@p0", id);
            connection.Open();
            return command.ExecuteScalar() as int?;
        }
    }

    [Fact]
    public void ADueScheduledChangeBecomesActiveAndAnEndedOneInactive()
    {
        Guid due = Guid.NewGuid(), ended = Guid.NewGuid();
        string insert = "INSERT INTO SchedEvent (caObjectId, Description, PnlNo, DeviceNo, FieldIn, ValueIn, Schedule, StartDate, EndDate, IsActive) VALUES (@p0, @p1, 1, 2, 'Mode', '1', 1, @p2, @p3, @p4)";
        server.Execute(insert, due, "Lobby unlocked", DateTime.Now.AddMinutes(-5), DateTime.Now.AddHours(1), 0);
        server.Execute(insert, ended, "Night lock", DateTime.Now.AddHours(-2), DateTime.Now.AddMinutes(-5), 1);

        typeof(VelriRex.Scheduler.Scheduler).GetMethod("PeriodicRun", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(new VelriRex.Scheduler.Scheduler(), new object[] { true });

        Assert.Equal(1, IsActive(due));
        Assert.Equal(0, IsActive(ended));
    }
}
