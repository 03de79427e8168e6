/*
 * A SignalR hub relays alerts and status messages raised by the static Init events to every
 * connected client. It also messages single connections as they connect and disconnect.
 */
using VelriRex.API;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using DorlaLia.Utility;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace DorlaLia.Hubs
{
    //do not remove the attribute following line added.
    [HubName("liveEventsHub")]
    public class Ca4kHub : Hub
    {
        /// <summary>
        /// SignalR creates a new hub for each call, so each constructor moves the static event
        /// handlers from the previous instance to itself under this lock. Only the newest instance
        /// stays subscribed, and two constructions running at once cannot leave both attached.
        /// </summary>
        private static readonly object _subscriptionLock = new object();
        private static Ca4kHub _subscribedHub;

        public Ca4kHub()
        { 
            lock (_subscriptionLock)
            {
                if (_subscribedHub != null)
                {
                    Init.OnAlertReceived -= _subscribedHub.Api_OnAlertReceived;
                    Init.OnZenmezoStatus -= _subscribedHub.Api_OnZENMEZOReceived;
                }
                Init.OnAlertReceived += Api_OnAlertReceived;
                Init.OnZenmezoStatus += Api_OnZENMEZOReceived;
                _subscribedHub = this;
            }
        }

        public void Api_OnZENMEZOReceived(string message)
        {
            Clients.All.alert(message);
        }

        public void Api_OnAlertReceived(DataEventArgs sde, string message)
        {
            // The message is wrapped as {EventType: 1, Data: {Message}} before sending, while
            // status messages in the handler above go out unwrapped on the same client method.
            String json = JsonConvert.SerializeObject(new { EventType = 1, Data = new { Message = message } } );

            Clients.All.alert(json);
        }
        public override Task OnConnected()
        {
            Clients.Client(Context.ConnectionId).broadcastmessage($"Connected :: {Context.ConnectionId}");
            return base.OnConnected();
        }

        public void Send(string name, string message)
        {
            Clients.All.broadcastMessage(message);
        }
        [HubMethodName("SubscribeNotification")]
        public void SubscribeNotification(String uuid)
        {
        }

        public override Task OnDisconnected(bool stopCalled = true)
        {
            Clients.Client(Context.ConnectionId).broadcastmessage($"Client {Context.ConnectionId} timed out .");
            return base.OnDisconnected(stopCalled);
        }
    }
}
