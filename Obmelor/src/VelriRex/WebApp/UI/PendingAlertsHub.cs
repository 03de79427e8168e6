/*
 * Pushes live pending-alert changes to every connected SignalR client. The first hub instance
 * creates one static messaging subscriber, wires its data and disconnect events to itself and
 * marks itself as the alerts hub. Each later construction only reactivates the subscriber if a
 * disconnect switched it off. Incoming packets are sorted by payload type, and acknowledge-all
 * messages, new pending alerts and updated non-pending alerts are broadcast through the global hub
 * context. OnConnected stores the connecting user's name in a static property that the update path
 * reads.
 */
using Obmelor.Web.Enums;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Telratix.Common;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

namespace VelriRex.WebApp.UI
{
    [HubName("pendingAlertsHub")]
    public class PendingAlertsHub : Hub
    {
        /// <summary>
        /// Shared by all hub instances and guarded by _subscriberLock, so only one subscriber is
        /// created.
        /// </summary>
        private static VelriRex.Messaging.SubscriberObject _subscriber;
        private static readonly object _subscriberLock = new object();
        /// <summary>
        /// Static, so it holds the name from the most recent OnConnected call across all clients,
        /// not one per connection.
        /// </summary>
        private static string UserName { get; set; }
        
        //this property was added in case it became necessary to have a single hub instance used for both alerts and events
        private bool IsAlerts { get; set; }

        #region Constructor, startup and shutdown
        public PendingAlertsHub() : base()
        {
            // Hub instances can be constructed concurrently, and the lock keeps the null check,
            // creation and reactivation atomic.
            lock (_subscriberLock)
            {
                if (_subscriber == null)
                {
                    _subscriber = new SubscriberObject("CardAccessWeb_AlertsGrid");
                    _subscriber.DataEvent += new DataEventHandler(_subscriber_DataEvent);
                    _subscriber.DisconnectEvent += new EventHandler(alertSubscriber_DisconnectEvent);
                    // Set only on the instance that registered the handlers, which is also the
                    // instance whose methods run for every data event, so the IsAlerts checks
                    // below pass there.
                    this.IsAlerts = true;
                }

                // After a disconnect, reactivation happens here, the next time any hub instance is
                // constructed.
                if (!_subscriber.Active)
                    _subscriber.Active = true;
            }
        }

        /*OVERRIDES*/

        public override Task OnConnected()
        {
            UserName = Context.User.Identity.Name;
            return base.OnConnected();
        }

        /// <summary>
        /// Signals that the subscriber object in this hub has become disconnected from the cardAccess server, so it needs to be reactivated
        /// once the alerts-related events hub reconnects to the cardAccess server
        /// </summary>
        void alertSubscriber_DisconnectEvent(object sender, EventArgs e)
        {
            // This only switches the subscriber off, and it stays off until a constructor runs
            // again.
            if (_subscriber != null)
                _subscriber.Active = false;
        }
        #endregion

        private void _subscriber_DataEvent(object sender, DataEventArgs sde)
        {
            // Packets without a data object carry only a command ID, and none of them leads to a
            // broadcast.
            if (sde != null && sde.DataPacket != null)
            {
                if (sde.DataPacket.DataObject == null)
                {
                    switch (sde.DataPacket.CommandId)
                    {
                        case -6:
                        case 60:
                        case 321:
                        default:
                            break;
                    }
                }
                else
                {
                    if (sde.DataPacket.DataObject is caCodedMessageData)
                    {
                        caCodedMessageData cmd = sde.DataPacket.DataObject as caCodedMessageData;
                        switch (cmd.CodedMessageId)
                        {
                            case -6:
                            case 60:
                            case 100:
                                break;
                            // Only an AcknowledgeAllCodedMessageData instance supplies the
                            // sequence number passed on; other messages with this ID are dropped.
                            case 333: //AcknowlegedAll
                                if (cmd is AcknowledgeAllCodedMessageData)
                                    this.CodedMessageAcknowlegedAll(cmd.CodedMessageStr, ((AcknowledgeAllCodedMessageData)cmd).SeqNo);
                                break;
                            default:
                                break;
                        }
                    }
                    else if (sde.DataPacket.DataObject is caAlertData)
                    {
                        caAlertData alertData = sde.DataPacket.DataObject as caAlertData;
                        alertData.aSeqNo = MiscUtils.MakeSureItHasTheSquigglies(alertData.aSeqNo);
                        // Change types other than New and Update are ignored.
                        switch (alertData.EventChangeType)
                        {
                            case caAlertData.ChangeType.New:
                                this.LiveAlertsAdd_OnDataReceived(alertData);
                                break;
                            case caAlertData.ChangeType.Update:
                                this.LiveAlertsUpdate_OnDataReceived(alertData);
                                break;
                        }
                    }
                }
            }
        }

        private void CodedMessageAcknowlegedAll(String message, Guid pSeqNo = default(Guid))
        {
            // The broadcast happens only when the message text is exactly "***", and clients
            // receive the sequence number as a string.
            if (message == "***" && this.IsAlerts == true)
            {
                // Sending through GlobalHost's hub context does not depend on this hub instance
                // serving an active client call, which it does not when a subscriber event fires.
                GlobalHost.ConnectionManager.GetHubContext<PendingAlertsHub>().Clients.All.acknowledgeAllPendingAlertsGrid(pSeqNo.ToString());
            }
        }

        private void LiveAlertsAdd_OnDataReceived(caAlertData alertData)
        {
            // Only alerts that are still pending are added to client grids.
            if (this.IsAlerts == true && alertData.aPending == true)
            {
                string json_alertItem = JsonConvert.SerializeObject(LiveEventsController.GetConvertedWebAlertData(alertData));
                GlobalHost.ConnectionManager.GetHubContext<PendingAlertsHub>().Clients.All.addAlert(json_alertItem);
            }
        }

        private void LiveAlertsUpdate_OnDataReceived(caAlertData alertData)
        {
            // Updates are broadcast only for alerts that are no longer pending.
            if (this.IsAlerts == true && alertData.aPending != true)
            {
                WebAlertData alertItem = LiveEventsController.GetConvertedWebAlertData(alertData);
                // Unlike the add path, serialization goes through a LiveEventsController built
                // with the static user name of the last connected client.
                string json_alertItem = new LiveEventsController(PendingAlertsHub.UserName).GetJsonString(alertItem);
                GlobalHost.ConnectionManager.GetHubContext<PendingAlertsHub>().Clients.All.updateAlert(json_alertItem);
            }
        }
    }
}
