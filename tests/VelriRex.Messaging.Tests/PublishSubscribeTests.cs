using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using Xunit;

namespace VelriRex.Messaging.Tests
{
    public class PublishSubscribeTests
    {
        [Fact]
        public void AlertSentByOneSubscriberReachesTheOthersThroughThePublisher()
        {
            // The messaging service's part: the publisher at ipc://VelriRex/RemoteObj, where SubscriberObject looks for it.
            IDictionary props = new Hashtable { { "portName", "VelriRex" }, { "name", "VelriRex" } };
            ChannelServices.RegisterChannel(new IpcChannel(props, null, new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full }), false);
            RemotingServices.Marshal(PublisherObject.Instance, "RemoteObj");

            SubscriberObject sender = new SubscriberObject("Tests sender"), receiver = new SubscriberObject("Tests receiver");
            DataEventArgs toSender = null, toReceiver = null;
            AutoResetEvent arrived = new AutoResetEvent(false);
            sender.DataEvent += (s, e) => toSender = e;
            receiver.DataEvent += (s, e) => { toReceiver = e; arrived.Set(); };
            sender.Active = receiver.Active = true;
            try
            {
                Assert.True(sender.Active && receiver.Active);
                Assert.Equal(2, PublisherObject.Instance.SubscriberCount);

                caAlertData alert = new caAlertData { aSeqNo = Guid.NewGuid().ToString(), aDescription = "Door forced", aPnlNo = 3 };
                sender.SendToServer(MessageIds.LocalBroadcast, "ALERT", alert);
                Assert.True(arrived.WaitOne(10000));
                Assert.Equal(MessageIds.LocalBroadcast, toReceiver.DataPacket.CommandId);
                caAlertData got = Assert.IsType<caAlertData>(toReceiver.DataPacket.DataObject);
                Assert.Equal(alert.aSeqNo, got.aSeqNo);
                Assert.Equal("Door forced", got.aDescription);

                // Publisher-only commands reach no subscriber, and nobody gets its own message back.
                sender.SendToServer(MessageIds.PublisherOnly, "WCFALERT", alert);
                Assert.False(arrived.WaitOne(1000));
                Assert.Null(toSender);
            }
            finally
            {
                sender.Active = receiver.Active = false;
                PublisherObject.Instance.CleanUpBeforeClose();
            }
        }
    }
}
