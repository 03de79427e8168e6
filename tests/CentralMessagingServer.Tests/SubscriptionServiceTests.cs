using System;
using System.IdentityModel.Tokens;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using CentralMessagingServer;
using ClienComponent;
using ClienComponent.ObmelorEventClient;
using Xunit;

// The service as the program hosts it (net.tcp, the binding that the shipped settings pick), with 071 clients.
public class SubscriptionServiceTests : IDisposable
{
    readonly ServiceHost host;
    readonly string address;

    public SubscriptionServiceTests()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        address = "net.tcp://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        host = new ServiceHost(typeof(MySubscriptionService), new Uri(address));
        host.AddServiceEndpoint(typeof(IMySubscriptionService), BindingProvider.GetNetTcpBinding(host), "");
        host.Open();
    }

    public void Dispose()
    {
        host.Abort();
    }

    BroadcastReceiver Client(ManualResetEvent received)
    {
        BroadcastReceiver receiver = new BroadcastReceiver(address, ReceiverProtocolType.TCP);
        if (received != null)
            receiver.GlobalbroadcastAlert += e => received.Set();
        receiver.Active();
        return receiver;
    }

    [Fact]
    public void SubscriberReceivesWhatAClientSends()
    {
        AlertData alert = null;
        CaCodedMessageDataWCF message = null;
        ManualResetEvent gotAlert = new ManualResetEvent(false), gotMessage = new ManualResetEvent(false);
        BroadcastReceiver subscriber = Client(null);
        subscriber.GlobalbroadcastAlert += e => { alert = e; gotAlert.Set(); };
        subscriber.GlobalbroadcastCoddedMessageAlert += e => { message = e; gotMessage.Set(); };
        subscriber.Subscribe("");

        BroadcastReceiver sender = Client(null);
        Assert.True(sender.SendDataToServer(Guid.Empty, new AlertData { aSeqNo = "42", aDescription = "Door forced" }));
        Assert.True(sender.SendCodedMessageDataToServer(Guid.Empty, new CaCodedMessageDataWCF { CodedMessageId = 7, CodedMessageStr = "Lockdown" }));

        Assert.True(gotAlert.WaitOne(10000) && gotMessage.WaitOne(10000));
        Assert.Equal("42", alert.aSeqNo);
        Assert.Equal("Door forced", alert.aDescription);
        Assert.Equal(7, message.CodedMessageId);
        Assert.Equal("Lockdown", message.CodedMessageStr);
    }

    [Fact]
    public void SubscriberThatLeavesOrDropsOffIsNoLongerSentTo()
    {
        ManualResetEvent leftGot = new ManualResetEvent(false), stayedGot = new ManualResetEvent(false);
        BroadcastReceiver left = Client(leftGot), stayed = Client(stayedGot);
        MySubscriptionServiceClient dropped = new MySubscriptionServiceClient(new InstanceContext(new BroadcastReceiver(ReceiverProtocolType.TCP)),
            new NetTcpBinding(SecurityMode.None), new EndpointAddress(address));
        left.Subscribe("");
        ((IMySubscriptionService)dropped).Subscribe("");
        stayed.Subscribe("");
        left.UnSubscribe("");
        dropped.Abort();

        BroadcastReceiver sender = Client(null);
        Assert.True(sender.SendDataToServer(Guid.Empty, new AlertData { aSeqNo = "1" }));
        Assert.True(stayedGot.WaitOne(10000));
        stayedGot.Reset();
        Assert.True(sender.SendDataToServer(Guid.Empty, new AlertData { aSeqNo = "2" }));
        Assert.True(stayedGot.WaitOne(10000));
        Assert.False(leftGot.WaitOne(500));
    }

    [Fact]
    public void UserNameValidatorTakesOnlyItsOwnUserAndPassword()
    {
        CustomUserNameValidator validator = new CustomUserNameValidator();
        validator.Validate("Obmelor", "CHANGE_ME_PASSWORD");
        Assert.Throws<SecurityTokenException>(() => validator.Validate("Obmelor", "wrong"));
        Assert.Throws<SecurityTokenException>(() => validator.Validate("someone", "CHANGE_ME_PASSWORD"));
        Assert.Throws<ArgumentNullException>(() => validator.Validate("Obmelor", null));
    }
}
