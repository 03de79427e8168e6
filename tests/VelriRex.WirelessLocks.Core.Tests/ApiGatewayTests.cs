using System;
using System.Data;
using System.Linq;
using System.Threading;
using Telratix.Common;
using VelriRex.API;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Tests;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using WirelessLockGateway;
using Xunit;

namespace VelriRex.WirelessLocks.Core.Tests
{
    // The API's gateway and com channel operations (003), over the same server as the configuration window.
    [Collection("LiveServer")]
    public class ApiGatewayTests
    {
        private readonly LiveApplicationServer server;

        public ApiGatewayTests(LiveApplicationServer server)
        {
            this.server = server;
            server.Connect();
        }

        /// <summary>
        /// A gateway replaced through the API (GatewayOperation's replace, then ReplaceGateway with the gateway that its
        /// discovery finds): the port's Com row takes the new gateway's MAC and address, as the edit dialog looks it up.
        /// </summary>
        [Fact]
        public void AReplacedGatewaysPortTakesTheNewGateway()
        {
            using (var oldGateway = new GatewayStandIn())
            using (var newGateway = new GatewayStandIn())
            {
                LockEventOnDatabaseTests.AddGateway(server, oldGateway, 64);
                newGateway.SecurityCode = oldGateway.SecurityCode;
                server.Execute("INSERT INTO Panel (LockId, PnlNo, ComPort, ZENMEZONo, Address, LockType, LockAssigned) VALUES ('6464AB64', 64, 64, 48, 1, 164, 1)");
                oldGateway.Locks.Add(GatewayStandIn.LockRecord(1, 0x6464AB64, 164, 0x10, 0x90, 1));
                try
                {
                    var api = new ca4Knet();
                    api.GatewayOperation("127.0.0.1", 48, 64, "AB12CD", "00-20-4A-0A-0C-64", 30, 2);
                    api.ReplaceGateway(new ThreadSafeGateway { MACAddress = "00-20-4A-0A-0C-64", IPAddress = "127.0.0.1", GatewayPort = newGateway.Port });
                    var mac = new QueryParamList();
                    mac.AddParam("MACAddress", DbType.String, "00-20-4A-0A-0C-64");
                    DataSet port = null;
                    for (int i = 0; i < 100 && !MiscUtils.GotData(port); i++, Thread.Sleep(100))
                        port = ClientData.GetResultSet("GetComFromMac", mac);
                    Assert.Equal(64, Convert.ToInt32(Assert.Single(port.Tables[0].Rows.Cast<DataRow>())["ComPort"]));
                }
                finally
                {
                    server.Execute("DELETE FROM Com WHERE ZENMEZONo = 48 AND ComPort = 64; DELETE FROM Panel WHERE PnlNo = 64");
                }
            }
        }

        /// <summary>A com channel that the API adds (ComChannelOperation's insert) is an enabled one, as its status request reads it.</summary>
        [Fact]
        public void AComChannelAddedByTheApiIsEnabled()
        {
            try
            {
                new ca4Knet().ComChannelOperation(48, 65, 10, 9600, "127.0.0.1", 30, 0);
                DataRow channel = ClientData.GetAllWirelessComPorts().Tables[0].Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["ComPort"]) == 65);
                Assert.True(MiscUtils.CheckBooleanNull("Enabled", channel));
            }
            finally
            {
                server.Execute("DELETE FROM Com WHERE ZENMEZONo = 48 AND ComPort = 65");
            }
        }
    }
}
