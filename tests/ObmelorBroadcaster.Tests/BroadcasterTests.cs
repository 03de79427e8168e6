using System;
using System.Collections.Concurrent;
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

    static DortelorMessageServer Load(int port, params string[] servers)
    {
        CardAccessSettings settings = new CardAccessSettings();
        settings.LoadEsfFile();
        settings.MessagingTCPPort = port;
        settings.AstaServers.Clear();
        foreach (string address in servers.Length == 0 ? new[] { "127.0.0.1" } : servers)
            settings.AstaServers.Add(new CardAccessSettings.AstaServerInfo { ServerId = settings.AstaServers.Count, ServerAddress = address, ProtocolType = "TCP", AuthenticationType = "NoAuthentication" });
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

    static ServiceHost Host(string address)
    {
        ServiceHost host = new ServiceHost(typeof(MySubscriptionService), new Uri(address));
        host.AddServiceEndpoint(typeof(IMySubscriptionService), BindingProvider.GetNetTcpBinding(host), "");
        host.Open();
        return host;
    }

    // Three central servers at the settings port: none on 127.0.0.3, one on 127.0.0.1 beside a client, one on 127.0.0.2.
    [Fact]
    public void EachCentralServerIsJoinedOnceAndAFailingOneIsReported()
    {
        int port = FreePort();
        ServiceHost host1 = Host("net.tcp://127.0.0.1:" + port), host2 = null;
        BlockingCollection<string> alerts = new BlockingCollection<string>();
        BroadcastReceiver client = new BroadcastReceiver("net.tcp://127.0.0.1:" + port, ReceiverProtocolType.TCP);
        client.GlobalbroadcastAlert += e => alerts.Add(e.aSeqNo);
        client.Active();
        client.Subscribe("");
        DortelorMessageServer server = Load(port, "127.0.0.3", "127.0.0.1", "127.0.0.2");
        ManualResetEvent reported = new ManualResetEvent(false);
        ((ObmelorBroadcaster.WCFMessageServer)server).Broadcastfailedforcams += (endpoint, seqNo, id) => { if (endpoint == "net.tcp://127.0.0.2:" + port) reported.Set(); };
        try
        {
            // The first server is down: the one after it is joined all the same.
            server.Active = true;
            Assert.True(server.Active);

            // Stopped and started again with 127.0.0.2 up, the message server sends each alert once.
            server.Active = false;
            host2 = Host("net.tcp://127.0.0.2:" + port);
            server.Active = true;

            // The server on 127.0.0.2 stops (its send waits out the timeout): the alert still goes out
            // through 127.0.0.1, and 127.0.0.2 is reported.
            host2.Abort();
            Broadcast(server, alerts, "1");
            Assert.True(reported.WaitOne(90000));
            Broadcast(server, alerts, "2");
        }
        finally
        {
            host1.Abort();
            if (host2 != null) host2.Abort();
        }
    }

    static void Broadcast(DortelorMessageServer server, BlockingCollection<string> alerts, string seqNo)
    {
        server.BroadcastAlert(new DataPacket(1234, "", new caAlertData { aSeqNo = seqNo, aAckOpr = Guid.Empty.ToString() }, Guid.Empty, 0));
        string received;
        Assert.True(alerts.TryTake(out received, 30000));
        Assert.Equal(seqNo, received);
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
