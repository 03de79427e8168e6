using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using VelriRex.EventActionProcessor.Otis;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using VelriRex.Tests;
using Xunit;

// A valid badge read at an elevator reader, as the host hands it to the plug-in, on the application server over the
// database: the dispatcher (a stand-in on this machine at the configured command port) gets the badge's floors.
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
        server.Execute("INSERT INTO ElevFloors (PnlRef, RdrRef, FloorNumber) VALUES (1, 2, 3), (1, 2, 5), (1, 2, 7)");
        server.Execute("INSERT INTO ElevAg (AgNo, PnlRef, RdrRef, FloorNumber) VALUES (7, 1, 2, 3), (7, 1, 2, 5)");
        server.Execute("INSERT INTO Person (PersonID, LastName, FrstName) VALUES (@p0, 'Smith', 'John')", person);
        server.Execute("INSERT INTO Badge (PersonID, Badge, Facility, Enabled) VALUES (@p0, 4711, 12, 1)", person);
        server.Execute("INSERT INTO BadgeAccess (PersonID, Badge, Facility, AgNo) VALUES (@p0, 4711, 12, 7)", person);

        using (UdpClient dispatcher = new UdpClient(new IPEndPoint(IPAddress.Loopback, 45308)))
        {
            dispatcher.Client.ReceiveTimeout = 20000;
            EventProcessManager plugin = new EventProcessManager();
            plugin.Setup();
            plugin.ServiceStarted();
            try
            {
                plugin.ProcessAlert(new caAlertData { aCat = 0, aStatus = 1, aPnlNo = 1, aDeviceNo = 2, aBadge = 4711, aFacNo = 12, EventChangeType = caAlertData.ChangeType.New });
                IPEndPoint from = null;
                byte[] command = dispatcher.Receive(ref from);
                while (command[4] != 0x34)
                    command = dispatcher.Receive(ref from);
                Assert.Equal(4711, BitConverter.ToInt64(command, 7));
                // Floors 3 and 5 (bits 3 and 5 of the floor map), not 7: the badge's access group has no floor 7.
                Assert.Equal(0x28, command[26]);
                Assert.True(command.Skip(27).Take(31).All(b => b == 0));
            }
            finally
            {
                plugin.ServiceStopped();
            }
        }
    }
}
