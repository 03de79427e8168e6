/*
 * A SignalR hub that relays events from one process-wide messaging subscriber to every connected
 * browser. The first hub instance creates the static SubscriberObject under a lock and attaches
 * its handlers, and each later instance turns it back on if a disconnect turned it off. The data
 * handler maps each packet to an event category and adds it to a static queue only if that
 * category is not already waiting. Threat-level changes skip the queue and go to all clients at
 * once. Clients call processAllStatusCategories to empty the queue; the producer handler and this
 * drain lock the same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Obmelor.Web.GlobalObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using VelriRex.Messaging.Common;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Obmelor.Web.Controllers;

[HubName("statusHub")]
public class StatusHub : Hub
{
    /// <summary>
    /// Static, so all hub instances share one subscriber and its event handlers are attached only
    /// once.
    /// </summary>
    private static SubscriberObject _subscriber = null;
    private static object _queueLocker = new object();
    private static readonly object _subscriberLocker = new object();
    private static string UserName { set; get; }
    private bool IsAlerts { set; get; }
    /// <summary>
    /// Holds the categories that are still waiting, at most one entry for each category, until a
    /// client drains them.
    /// </summary>
    private static Queue<EventCats> eventCatsQueue = new Queue<EventCats>();

    public StatusHub()
        : base()
    {
        // The lock stops two hubs built at the same time from each creating and wiring a
        // subscriber.
        lock (_subscriberLocker)
        {
            if (_subscriber == null)
            {
                _subscriber = new SubscriberObject("CardAccessWeb_StatusHub");
                _subscriber.DataEvent += _subscriber_DataEvent;
                _subscriber.DisconnectEvent += alertSubscriber_DisconnectEvent;
                IsAlerts = false;
            }
            // This runs on every construction, so a subscriber that the disconnect handler turned
            // off is turned back on by the next hub instance.
            if (!_subscriber.Active)
                _subscriber.Active = true;
        }
    }

    public override System.Threading.Tasks.Task OnConnected()
    {
        // The value is static, so it holds the name of the user who connected most recently.
        UserName = Context.User.Identity.Name;
        return base.OnConnected();
    }

    public override System.Threading.Tasks.Task OnDisconnected()
    {
        return base.OnDisconnected();
    }

    private void alertSubscriber_DisconnectEvent(object sender, EventArgs e)
    {
        if (_subscriber != null)
            _subscriber.Active = false;
    }

    private void _subscriber_DataEvent(object sender, DataEventArgs sde)
    {
        lock (_queueLocker)
        {
            // AllCategories is the fallback: an unmatched CommandId or coded message id, or a
            // DataObject that is not a caCodedMessageData, still queues AllCategories. Nothing is
            // queued when sde or its DataPacket is null.
            EventCats cat = EventCats.AllCategories;
            if (sde != null)
                if (sde.DataPacket != null)
                {
                    // Packets without a DataObject carry their kind in CommandId, while coded
                    // messages carry it in CodedMessageId, and only coded messages cover threat
                    // level and macro events.
                    if (sde.DataPacket.DataObject == null)
                    {
                        switch (sde.DataPacket.CommandId)
                        {
                            case (int)SystemCommand.ALARMS:
                                cat = EventCats.Alarms;
                                break;
                            case (int)SystemCommand.SUPERVISOR:
                                cat = EventCats.Supervisor;
                                break;
                            case (int)SystemCommand.VIDEO:
                                cat = EventCats.Video;
                                break;
                            case (int)SystemCommand.DOORS:
                                cat = EventCats.Doors;
                                break;
                        }
                    }
                    else
                    {
                        var codedMessage = (sde.DataPacket.DataObject as caCodedMessageData);
                        if (codedMessage != null)
                        {
                            switch (codedMessage.CodedMessageId)
                            {
                                case (int)SystemCommand.ALARMS:
                                    cat = EventCats.Alarms;
                                    break;
                                case (int)SystemCommand.SUPERVISOR:
                                    cat = EventCats.Supervisor;
                                    break;
                                case (int)SystemCommand.VIDEO:
                                    cat = EventCats.Video;
                                    break;
                                case (int)SystemCommand.DOORS:
                                    cat = EventCats.Doors;
                                    break;
                                case (int)SystemCommand.THREATLEVEL:
                                    {
                                        // The area number comes from CodedMessageStr, for example
                                        // "4" gives 4 and an empty string gives 0. cat stays
                                        // AllCategories, so a threat change also queues
                                        // AllCategories.
                                        int areaNo = !string.IsNullOrEmpty(codedMessage.CodedMessageStr) ? Convert.ToInt16(codedMessage.CodedMessageStr) : 0;
                                        processThreatLevelChange(areaNo);
                                    }
                                    break;
                                case (int)SystemCommand.ACTIVATEMACROEVENT:
                                    cat = EventCats.activateMMEvents;
                                    break;
                                case (int)SystemCommand.RESETMACROEVENT:
                                    cat = EventCats.resetMMEvents;
                                    break;
                            }
                        }
                    }

                    // The Contains check merges repeats: three Alarms events before a drain leave
                    // one Alarms entry.
                    if (!eventCatsQueue.Contains(cat))
                        eventCatsQueue.Enqueue(cat);
                }
        }
    }

    private void processThreatLevelChange(int areaNo)
    {
        // The global hub context is used because this runs from the subscriber's event and not
        // from a client call.
        GlobalHost.ConnectionManager.GetHubContext<StatusHub>().Clients.All.processThreatLevelChange(areaNo);
    }

    public void publishATwit(string twitMessage)
    {
        // Sends the given text unchanged to every connected client as broadcastEvent.
        Clients.All.broadcastEvent(twitMessage);
    }

    public void processAllStatusCategories()
    {
        // Taking the queue lock makes events that arrive during the drain wait, and each dequeued
        // category is sent to all clients as its integer value.
        lock (_queueLocker)
        {
            while (eventCatsQueue.Count > 0)
            {
                EventCats cat = eventCatsQueue.Dequeue();
                Clients.All.processEventCategory((int)cat);
            }
        }
    }
}
