using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using CardAccess.Settings;
using CentralMessagingServer;
using ClienComponent;
using VelriRex.Messaging;
using Xunit;

// The web client's message server as the application server loads it (ServerLoader), joined to a central
// messaging server on this machine at the port of the settings, with a 071 client beside it.
public class BroadcasterTests
{
    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    static DortelorMessageServer Load(int port)
    {
        CardAccessSettings settings = new CardAccessSettings();
        settings.LoadEsfFile();
        settings.MessagingTCPPort = port;
        settings.SaveEsfFile();
        return (DortelorMessageServer)ServerLoader.LoadServer(Path.GetFullPath("ObmelorBroadcaster.dll"));
    }

    [Fact]
    public void AlertsAndMessagesGoBothWaysThroughTheCentralServer()
    {
        int port = FreePort();
        string address = "net.tcp://localhost:" + port;
        ServiceHost host = new ServiceHost(typeof(MySubscriptionService), new Uri(address));
        host.AddServiceEndpoint(typeof(IMySubscriptionService), BindingProvider.GetNetTcpBinding(host), "");
        host.Open();
        DortelorMessageServer server = Load(port);
        try
        {
            DataPacket received = null;
            ManualResetEvent gotPacket = new ManualResetEvent(false), gotAlert = new ManualResetEvent(false);
            server.DataReceived += (sender, e) => { if (e.DataPacket.DataObject == null) { received = e.DataPacket; gotPacket.Set(); } };
            server.Active = true;
            Assert.True(server.Active);

            AlertData alert = null;
            BroadcastReceiver client = new BroadcastReceiver(address, ReceiverProtocolType.TCP);
            client.GlobalbroadcastAlert += e => { alert = e; gotAlert.Set(); };
            client.Active();
            client.Subscribe("");

            Assert.True(server.BroadcastAlert(new DataPacket(1234, "", new caAlertData { aSeqNo = "42", aDescription = "Door forced", aPnlNo = 3, aAckOpr = Guid.Empty.ToString() }, Guid.Empty, 0)));
            Assert.True(gotAlert.WaitOne(10000));
            Assert.Equal("42", alert.aSeqNo);
            Assert.Equal("Door forced", alert.aDescription);
            Assert.Equal(3, alert.aPnlNo);

            Assert.True(client.SendCodedMessageDataToServer(Guid.Empty, new CaCodedMessageDataWCF { CodedMessageId = 7, CodedMessageStr = "Lockdown" }));
            Assert.True(gotPacket.WaitOne(10000));
            Assert.Equal(7, received.CommandId);
            Assert.Equal("Lockdown", received.CommandText);
        }
        finally
        {
            // Leaves the central server before it stops (a duplex channel's close waits out its timeout under Mono).
            server.Active = false;
            host.Abort();
        }
    }

    [Fact]
    public void NoCentralServerAtTheSettingsPortFailsTheConnect()
    {
        int port = FreePort();
        DortelorMessageServer server = Load(port);
        ApplicationException error = Assert.Throws<ApplicationException>(() => server.Active = true);
        Assert.Contains("net.tcp://127.0.0.1:" + port, error.Message);
        Assert.False(server.Active);
    }
}
