using System;
using System.Data.SqlClient;
using VelriRex.BL.ServerDataHandler.Tests;
using VelriRex.DataPumpService;
using Xunit;

// The move procedures that the service runs on the communications database, over the databases that the settings name.
[Collection("Databases")]
public class HostDataMoveTests
{
    readonly LiveDatabases databases;

    public HostDataMoveTests(LiveDatabases databases)
    {
        this.databases = databases;
    }

    object Scalar(string server, string database, string password, string sql)
    {
        using (var connection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", server, database, databases.Settings.DatabaseUserName, password)))
        using (var command = new SqlCommand(sql, connection))
        {
            connection.Open();
            return command.ExecuteScalar();
        }
    }

    [Fact]
    public void TheRowsLoggedInTheCommunicationsDatabaseGoOnToTheEventsAndConfigurationDatabases()
    {
        var s = databases.Settings;
        Scalar(s.LiveConfigurationServer, s.LiveConfigurationDatabase, s.DatabasePassword,
            "INSERT INTO Person (PersonID, LastName, FrstName) VALUES ('11111111-2222-3333-4444-555555555555', 'Smith', 'John'); " +
            "INSERT INTO Badge (PersonID, Badge, Facility, Enabled, UseCount) VALUES ('11111111-2222-3333-4444-555555555555', 4711, 12, 1, 0)");
        Scalar(s.LiveCOMDBServer, s.LiveCOMDBDatabase, s.ComDatabasePassword, @"
            INSERT INTO HostEvent (SeqNo, Priority, Cat, PnlNo, EDate, DeviceNo, Status, Facno, Badge, Class, Description, Name, Arch, Pending)
              VALUES (NEWID(), 5, 1, 3, DATEADD(minute, -1, GETUTCDATE()), 2, 7, 12, 4711, 'Access Granted', 'Front door', 'Reader 2', 0, 1)
            INSERT INTO Status (Panel, Type, Device, Status, SDate, Version) VALUES (3, 4, 0, 1, DATEADD(minute, -1, GETUTCDATE()), '2.1')
            INSERT INTO InList (Name, Badge, Facility, Reader, PnlNo, RdrNo, APBIn, PanelTime) VALUES ('Smith, John', 4711, 12, 'Reader 2', 3, 2, 1, DATEADD(minute, -1, GETUTCDATE()))
            INSERT INTO BadgeUpdate (PersonID, Badge, Facility, LVPnl, LVRdr, LVDate, UseCount) VALUES ('11111111-2222-3333-4444-555555555555', 4711, 12, 3, 2, DATEADD(minute, -1, GETUTCDATE()), 5)");

        new DataPump().MoveHostData(DateTime.UtcNow, s);

        Assert.Equal(0, Scalar(s.LiveCOMDBServer, s.LiveCOMDBDatabase, s.ComDatabasePassword,
            "SELECT (SELECT COUNT(*) FROM HostEvent) + (SELECT COUNT(*) FROM Status) + (SELECT COUNT(*) FROM InList) + (SELECT COUNT(*) FROM BadgeUpdate)"));
        Assert.Equal("Front door", Scalar(s.LiveEventsServer, s.LiveEventsDatabase, s.EventDatabasePassword, "SELECT Description FROM Event WHERE Badge = 4711"));
        Assert.Equal("2.1", Scalar(s.LiveEventsServer, s.LiveEventsDatabase, s.EventDatabasePassword, "SELECT Version FROM Status WHERE Panel = 3 AND Type = 4"));
        Assert.Equal("Reader 2", Scalar(s.LiveEventsServer, s.LiveEventsDatabase, s.EventDatabasePassword, "SELECT Reader FROM InList WHERE Badge = 4711"));
        Assert.Equal(5, Scalar(s.LiveConfigurationServer, s.LiveConfigurationDatabase, s.DatabasePassword, "SELECT UseCount FROM Badge WHERE Badge = 4711"));
    }
}
