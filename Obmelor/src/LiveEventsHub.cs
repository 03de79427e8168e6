/*
 * Pushes live alarm events from a messaging subscriber to every connected browser through a
 * SignalR hub. The first hub instance creates one static subscriber under a lock, and all later
 * instances share it; each constructor reactivates it if a disconnect turned it off. Incoming
 * packets are sorted by type: coded messages trigger acknowledge-all, operator-list, privacy or
 * archive broadcasts by id, while alert data is normalised, converted and sent as JSON. Every
 * broadcast goes to Clients.All.
 */
using System;
using VelriRex.Messaging;
using Microsoft.AspNet.SignalR.Hubs;
using VelriRex.KnownObjects;

[HubName("liveEventsHub")]
public class LiveEventsHub : Microsoft.AspNet.SignalR.Hub
{
    /// <summary>
    /// These are the coded message ids the data handler switches on; any other id is ignored.
    /// </summary>
    private const int AcknowledgeAllMessageId = 3;
    private const int ArchiveDoneMessageId = 100;
    private const int TableChangeMessageId = 700;
    private const int PrivacyUpdateMessageId = 200001;

    /// <summary>
    /// Static, so each OnConnected overwrites it, and it holds the identity of the latest
    /// connection across all hub instances.
    /// </summary>
    private static string UserName { get; set; }

    private static SubscriberObject _subscriber;

    private static readonly object _subscriberLock = new object();

    /// <summary>
    /// When true, every broadcast method below returns without sending anything.
    /// </summary>
    private bool IsAlerts { get; set; }

    /// <summary>
    /// Contructor of the Hub
    /// </summary>
    public LiveEventsHub()
    {
        lock (_subscriberLock)
        {
            if (_subscriber == null)
            {
                // Created once per process under the lock, so later constructors skip this block
                // and the handlers are attached only once.
                _subscriber = new SubscriberObject("CardAccessWeb_EventsGrid");
                    
                //--> Connect to Messaging for Live Events from DB
                _subscriber.DataEvent += _subscriber_DataEvent;
                // Both handlers stay bound to the hub instance that created the subscriber, so
                // they use that instance's Clients and IsAlerts.
                _subscriber.DisconnectEvent += alertSubscriber_DisconnectEvent;
                    
                IsAlerts = false;
            }
        }

        // This runs outside the lock on every hub construction, so a subscriber deactivated by a
        // disconnect comes back on the next client call.
        if (!_subscriber.Active)
        {
            _subscriber.Active = true;
        }
    }

    public override System.Threading.Tasks.Task OnConnected()
    {
        UserName = Context.User.Identity.Name;

        return base.OnConnected();
    }

    /// <summary>
    /// Only deactivates the shared subscriber; reactivation is left to the next hub constructor.
    /// </summary>
    private void alertSubscriber_DisconnectEvent(object sender, EventArgs e)
    {
        if (_subscriber != null)
        {
            _subscriber.Active = false;
        }
    }

    /// <summary>
    /// A null event, null packet or null data object ends here. Coded messages are routed by id,
    /// and only caAlertData objects are broadcast as events.
    /// </summary>
    private void _subscriber_DataEvent(object sender, VelriRex.Messaging.DataEventArgs sde)
    {
        if (sde != null)
        {
            if (sde.DataPacket != null)
            {
                //is it a frame from the core server
                if (sde.DataPacket.DataObject == null)
                {
                    // frames from the core server need no handling here
                }
                else
                {
                    //verify the object is a coded message object
                    VelriRex.Messaging.caCodedMessageData codedMsg = sde.DataPacket.DataObject as VelriRex.Messaging.caCodedMessageData;
                    if (codedMsg != null)
                    {
                        //verify the message id is a screen messages
                        switch (codedMsg.CodedMessageId)
                        {
                            case AcknowledgeAllMessageId:
                                {
                                    // Acknowledge-all is broadcast only for
                                    // GuardStationCodedMessageData; the same id on any other coded
                                    // message type is dropped.
                                    if (codedMsg is VelriRex.Messaging.GuardStationCodedMessageData)
                                    {
                                        BoradcastAcknowledgeAll(codedMsg.CodedMessageStr);
                                    }
                                    break;
                                }
                            case TableChangeMessageId:
                                {
                                    CodedMessageTableChanged(codedMsg.CodedMessageStr);
                                    break;
                                }
                            case PrivacyUpdateMessageId:
                                {
                                    CodedMessagePrivacyUpdate();
                                    break;
                                }
                            case ArchiveDoneMessageId:
                                BroadcastArchiveDone();
                                break;
                        }
                    }
                    else
                    {
                        // Reached only when the object is not a coded message; any other object
                        // type is ignored.
                        caAlertData evtData = sde.DataPacket.DataObject as caAlertData;
                        //is it something we understand
                        if (evtData != null)
                        {
                            #region replace quote

                            // The sequence number goes through MakeSureItHasTheSquigglies before
                            // conversion, so clients receive it in that form.
                            evtData.aSeqNo = Telratix.Common.MiscUtils.MakeSureItHasTheSquigglies(evtData.aSeqNo);
                            #endregion

                            // New and Update follow the same path; Pending and any other change
                            // type send nothing.
                            switch (evtData.EventChangeType)
                            {
                                case caAlertData.ChangeType.Pending:
                                    // alarm pending event comes while we are clicking on any pending alarm and processing response form
                                    // we need to remove this alarm from pending page but it is needed on archive
                                    // hence updated event from core is not send
                                    break;
                                case caAlertData.ChangeType.New:
                                    // Pending alerts are filtered here and checked again inside
                                    // LiveAlerts_OnDataReceived.
                                    if (!IsAlerts && !evtData.aPending)
                                    {
                                        LiveAlerts_OnDataReceived(evtData);
                                    }
                                    break;
                                case caAlertData.ChangeType.Update:
                                    if (!IsAlerts && !evtData.aPending)
                                    {
                                        LiveAlerts_OnDataReceived(evtData);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }

    private void CodedMessageTableChanged(string Msg)
    {
        //only update the list if we have an operator first name 
        if (!IsAlerts)
        {
            // Only the exact, case-sensitive text "Operators" resets the clients' counts; other
            // table names are ignored.
            if (!string.IsNullOrEmpty(Msg) && Msg == "Operators")
            {
                // generate event to the static live grid to update the operator list
                Clients.All.resetRetainEventCount();
            }
        }
    }

    private void BoradcastAcknowledgeAll(string CodedMessageStr)
    {
        if (!IsAlerts)
        {
            // Only the text "*" triggers the broadcast; any other string is ignored.
            if (CodedMessageStr == "*")
            {
                Clients.All.boradcastEventsAcknowledgeAll();
            }
        }
    }

    private void CodedMessagePrivacyUpdate()
    {
        if (!IsAlerts)
        {
            // Privacy updates reuse the archive-done client call with true, so clients receive
            // both in the same way.
            Clients.All.broadcastArchiveDone(true);
        }
    }

    private void BroadcastArchiveDone()
    {
        if (!IsAlerts)
        {
            Clients.All.broadcastArchiveDone(true);
        }
    }

    private void LiveAlerts_OnDataReceived(caAlertData data)
    {
        //if it's a pending event don't send it
        if (!IsAlerts && !data.aPending)
        {
            // The alert is converted by LiveEventsController.GetConvertedWebAlertData and
            // serialised with Json.NET, so clients receive a JSON string rather than an object.
            string dataJSON = Newtonsoft.Json.JsonConvert.SerializeObject(LiveEventsController.GetConvertedWebAlertData((data)));
            
            Clients.All.broadcastEvent(dataJSON);
        }
    }

    /// <summary>
    /// Public hub method that clients can call; it relays the text unchanged through the same
    /// broadcastEvent call used for alert JSON.
    /// </summary>
    public void publishATwit(string twitMessage)
    {
        Clients.All.broadcastEvent(twitMessage);
    }
}
