/*
 * Turns messaging-server packets into status category notifications for SignalR clients. A single
 * static subscriber, created under a lock by the first hub instance, feeds _subscriber_DataEvent.
 * That handler maps command or coded-message IDs to an EventCats value and queues it unless it is
 * already waiting. Clients pull queued categories by calling processAllStatusCategories, which
 * drains the queue under the same lock and broadcasts each one. Threat-level changes skip the
 * queue and are broadcast at once with their area number, and publishATwit relays any text to all
 * clients.
 */
using Obmelor.Web.Enums;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using Telratix.Common;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

namespace VelriRex.WebApp.UI
{
    [HubName("statusHub")]
    public class StatusHub : Hub
    {
        /// <summary>
        /// Static, so it holds the name from the most recent OnConnected call, shared by every
        /// connection.
        /// </summary>
        private static string UserName { get; set; }

        //this property was added in case it became necessary to have a single hub instance used for both alerts and events
        private bool IsAlerts { get; set; }

        #region Constructor, startup and shutdown
        public StatusHub() : base()
        {
            // Creation and reactivation share _subscriberLocker, so concurrent hub construction
            // still yields one subscriber.
            lock (_subscriberLocker)
            {
                if (_subscriber == null)
                {
                    _subscriber = new SubscriberObject("CardAccessWeb_StatusHub");
                    _subscriber.DataEvent += new DataEventHandler(_subscriber_DataEvent);
                    _subscriber.DisconnectEvent += new EventHandler(alertSubscriber_DisconnectEvent);
                    this.IsAlerts = false;
                }

                // After a disconnect, reactivation happens here, the next time any StatusHub
                // instance is constructed.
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

        public override Task OnDisconnected(bool stopCalled)
        {
            return base.OnDisconnected(stopCalled);
        }

        /// <summary>
        /// Signals that the subscriber object in this hub has become disconnected from the cardAccess server, so it needs to be reactivated
        /// once the alerts-related events hub reconnects to the cardAccess server
        /// </summary>
        void alertSubscriber_DisconnectEvent(object sender, EventArgs e)
        {
            if (_subscriber != null)
                _subscriber.Active = false;
        }
        #endregion

        private void _subscriber_DataEvent(object sender, DataEventArgs sde)
        {
            // Shares _queueLocker with processAllStatusCategories, so enqueueing and draining
            // never interleave.
            lock (_queueLocker)
            {
                // Stays UnknownCategory when no case matches, and that value is queued too; a bare
                // command with ID 100, for example, enqueues UnknownCategory.
                EventCats eventCategory = EventCats.UnknownCategory;
                if (sde != null && sde.DataPacket != null)
                {
                    // Bare commands map only four IDs, while coded messages below also handle 61,
                    // 62 and 60.
                    if (sde.DataPacket.DataObject == null)
                    {
                        switch (sde.DataPacket.CommandId)
                        {
                            case 75:  //HSC_COMM_EVENT
                                eventCategory = EventCats.Communications;
                                break;
                            case 70:    //HSC_MOMENTARY_REQ
                                eventCategory = EventCats.FireActivity;
                                break;
                            case 80:    //HSC_TEXT_T_EVENT
                                eventCategory = EventCats.Miscellaneous;
                                break;
                            case 65:    //HSC_SENSOR_EVENT
                                eventCategory = EventCats.SecurityActivity;
                                break;
                        }
                    }
                    else
                    {
                        // The as-cast yields null for other payload types, and the is-check keeps
                        // those away from the switch.
                        caCodedMessageData CodedMessageDataObject = sde.DataPacket.DataObject as caCodedMessageData;

                        if (sde.DataPacket.DataObject is caCodedMessageData)
                        {
                            switch (CodedMessageDataObject.CodedMessageId)
                            {
                                case 75:  //HSC_COMM_EVENT
                                    eventCategory = EventCats.Communications;
                                    break;
                                case 70:    //HSC_MOMENTARY_REQ
                                    eventCategory = EventCats.FireActivity;
                                    break;
                                case 80:    //HSC_TEXT_T_EVENT
                                    eventCategory = EventCats.Miscellaneous;
                                    break;
                                case 65:   //HSC_SENSOR_EVENT: for intrusion zones or custom alarm inputs
                                    eventCategory = EventCats.SecurityActivity;
                                    break;
                                case 61:
                                    eventCategory = EventCats.EmergencyCommunications;
                                    break;
                                case 62:
                                    eventCategory = EventCats.ClosingReport;
                                    break;
                                case 60:
                                    // The area number comes from the message text: empty text
                                    // means area 0, "3" gives 3, and text that Convert.ToInt16
                                    // cannot parse throws out of the handler.
                                    int area = !string.IsNullOrEmpty(CodedMessageDataObject.CodedMessageStr) ? Convert.ToInt16(CodedMessageDataObject.CodedMessageStr) : 0;
                                    // This case leaves the category unknown, so UnknownCategory is
                                    // still queued after the broadcast.
                                    processThreatLevelChange(area);
                                    break;
                            }
                        }
                    }
                    // The Contains check keeps each category in the queue at most once until it is
                    // drained; three sensor events before a drain produce one SecurityActivity
                    // entry.
                    if (!eventCatsQueue.Contains(eventCategory))
                        eventCatsQueue.Enqueue(eventCategory);
                }
            }
        }


        private void processThreatLevelChange(int areaNo)
        {
            // Uses the global hub context because it runs from the subscriber event, outside any
            // client call.
            GlobalHost.ConnectionManager.GetHubContext<StatusHub>().Clients.All.processThreatLevelChange(areaNo);
        }


        /// <summary>
        /// Client-invoked; forwards the text to every client, including the sender, as
        /// broadcastEvent.
        /// </summary>
        public void publishATwit(string twitMessage)
        {
            Clients.All.broadcastEvent(twitMessage);
        }

        /// <summary>
        /// Client-invoked; empties the queue in arrival order and sends each category as its
        /// integer value, and sends nothing when the queue is empty.
        /// </summary>
        public void processAllStatusCategories()
        {
            lock (_queueLocker)
            {
                while (eventCatsQueue.Count > 0)
                {
                    EventCats eventCategory = eventCatsQueue.Dequeue();
                    Clients.All.processEventCategory((int)eventCategory);
                }
            }
        }

        /// <summary>
        /// These locks, the queue and the subscriber are shared by all StatusHub instances for the
        /// life of the application domain.
        /// </summary>
        static object _queueLocker = new object();
        static object _subscriberLocker = new object();
        static Queue<EventCats> eventCatsQueue = new Queue<EventCats>();
        static VelriRex.Messaging.SubscriberObject _subscriber = null;


    }
}
