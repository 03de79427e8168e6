using System;
using System.Linq;
using OtisDispatcher;
using VelriRex.EventActionProcessor.Otis;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using VelriRex.Tests;
using Xunit;

// A valid badge read at an elevator reader, as the host hands it to the plug-in, on the application server over the
// database: the dispatcher (stubs/OtisDispatcher, on the configured heartbeat group and command port) gets the badge's floors.
[Collection("LiveServer")]
public class FloorCommandOnDatabaseTests
{
    readonly LiveApplicationServer server;

    public FloorCommandOnDatabaseTests(LiveApplicationServer server)
    {
        this.server = server;
        server.Connect();
    }

    [Fact]
    public void AValidBadgeAtAnElevatorReaderSendsTheBadgesFloorsToTheDispatcher()
    {
        Guid person = Guid.NewGuid();
        server.Execute("INSERT INTO WorkStationSettings (WorkstationName, UNCName, SoftwareElevCtrl) VALUES (@p0, @p0, 1)", Constants.MachineName);
        server.Execute("INSERT INTO ElevServers (ElevServerId, ServerName, ServerIP, WorkstationName) VALUES (1, 'DEC', '127.0.0.1', @p0)", Environment.MachineName);
        server.Execute("INSERT INTO Reader (PnlRef, RdrNo, ReaderName, EleControlType, ElevServerId) VALUES (1, 2, 'Lobby elevator', 1, 1)");
        // the reader screen's floors of each access group at the reader (ElevAgFloors), and the personnel screen's badge in
        // access group 7 by its first slot (BadgeAccess by badge and facility)
        server.Execute("INSERT INTO ElevAgFloors (PnlRef, RdrRef, AccGroup, FloorNumber, DoorType) VALUES (1, 2, 7, 3, 1), (1, 2, 7, 5, 1), (1, 2, 8, 7, 1)");
        server.Execute("INSERT INTO Person (PersonID, LastName, FrstName) VALUES (@p0, 'Smith', 'John')", person);
        server.Execute("INSERT INTO Badge (PersonID, Badge, Facility, Enabled) VALUES (@p0, 4711, 12, 1)", person);
        server.Execute("INSERT INTO BadgeAccess (Badge, Facility, AGSeq, AGroupNo) VALUES (4711, 12, 1, 7)");

        using (StandInDispatcher dispatcher = new StandInDispatcher())
        {
            Func<byte, Command[]> received = code => { lock (dispatcher.Received) return dispatcher.Received.Where(c => c.Code == code).ToArray(); };
            EventProcessManager plugin = new EventProcessManager();
            plugin.Setup();
            plugin.ServiceStarted();
            try
            {
                // The heartbeat links up, and the plug-in then puts each dispatcher of ElevServers in its operation mode.
                Assert.True(Wait(() => received(0x33).Length > 0));
                plugin.ProcessAlert(new caAlertData { aCat = 0, aStatus = 1, aPnlNo = 1, aDeviceNo = 2, aBadge = 4711, aFacNo = 12, EventChangeType = caAlertData.ChangeType.New });
                Assert.True(Wait(() => received(0x34).Length > 0));
                Command floors = received(0x34).Single();
                // Floors 3 and 5, not 7: the badge's access group has no floor 7.
                Assert.Equal("4711: 3,5", floors.Badge + ": " + string.Join(",", floors.Floors));
            }
            finally
            {
                plugin.ServiceStopped();
            }
        }
    }

    static bool Wait(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
            System.Threading.Thread.Sleep(100);
        return done();
    }
}
