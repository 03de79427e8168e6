/*
 * Pushes pending-alert changes from a message subscriber to every connected SignalR client of this
 * hub. The first hub instance creates one shared SubscriberObject under a lock and binds the
 * subscriber's data and disconnect events to its own instance methods. Each later instance
 * switches the subscriber back on if it is inactive. Incoming packets are sorted by payload type:
 * an acknowledge-all coded message broadcasts acknowledgeAllPendingAlertsGrid, an added pending
 * alert broadcasts addAlert, and a modified alert that is no longer pending broadcasts
 * updateAlert. Broadcasts go through GlobalHost's hub context rather than the instance's Clients.
 */
using System;
using Telratix.Common;
using VelriRex.Messaging;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;
using System.Threading.Tasks;

[HubName("pendingAlertsHub")]
public class PendingAlertsHub : Hub
{
    /// <summary>
    /// Static so that a single subscription serves all hub instances, since SignalR creates a new
    /// hub instance for each call.
    /// </summary>
    private static SubscriberObject _subscriber;
    private static readonly object _subscriberLock = new object();
    /// <summary>
    /// Static and overwritten in OnConnected, so it holds the name of the most recently connected
    /// user, which update broadcasts then use.
    /// </summary>
    private static string UserName { get; set; }
    /// <summary>
    /// Set only in the instance that creates the subscriber. Because the event handlers belong to
    /// that same instance, the checks inside them see true.
    /// </summary>
    private bool IsAlerts { get; set; }

    public PendingAlertsHub()
    {
        lock (_subscriberLock)
        {
            if (_subscriber == null)
            {
                _subscriber = new SubscriberObject("CardAccessWeb_AlertsGrid");
                _subscriber.DataEvent += _subscriber_DataEvent;
                _subscriber.DisconnectEvent += alertSubscriber_DisconnectEvent;
                IsAlerts = true;

            }
        }
        // Runs for every instance, so a subscriber switched off by a disconnect event is switched
        // on again when the next hub instance is created.
        if (!_subscriber.Active)
            _subscriber.Active = true;
    }

    public override Task OnConnected()
    {
        UserName = Context.User.Identity.Name;
        return base.OnConnected();
    }

    private void alertSubscriber_DisconnectEvent(object sender, EventArgs e)
    {
        if (_subscriber != null)
            _subscriber.Active = false;
    }

    private void _subscriber_DataEvent(object sender, DataEventArgs sde)
    {
        if (sde != null && sde.DataPacket != null)
        {
            // Packets without a data object carry only a command and produce no broadcast,
            // whatever the command.
            if (sde.DataPacket.DataObject == null)
            {
                switch (sde.DataPacket.CommandId)
                {
                    case (int)SIOControlConstants.Ping:
                    case (int)SIOConstants.Test:
                        break;
                    case (int)SIOConstants.MSResultLogOnRecord:
                        break;
                    case (int)SIOConstants.AlertsRequest:
                        break;
                    case (int)SIOConstants.CodedMessage:
                        break;
                }
                return;
            }
            else
            {
                caCodedMessageData codedMessageData = sde.DataPacket.DataObject as caCodedMessageData;
                if (codedMessageData != null)
                {
                    switch (codedMessageData.CodedMessageId)
                    {
                        case (int)caCoddedMessageIds.Alerts:
                        case (int)SIOControlConstants.Ping:
                            break;
                        case (int)SIOConstants.CodedMessage:
                            break;
                        // Only the acknowledge-all message is acted on, and only when its object
                        // is AcknowledgeAllCodedMessageData, because that type carries the
                        // sequence number.
                        case (int)caCoddedMessageIds.CODED_MESSAGE_ACK_ALL:
                            if (codedMessageData is AcknowledgeAllCodedMessageData)
                                CodedMessageAcknowlegedAll(codedMessageData.CodedMessageStr, ((AcknowledgeAllCodedMessageData)codedMessageData).SeqNo);
                            break;
                    }
                    return;
                }
                else
                {
                    var caAlertData = sde.DataPacket.DataObject as caAlertData;
                    if (caAlertData != null)
                    {
                        // Passes the sequence number through MiscUtils.MakeSureItHasTheSquigglies
                        // before the alert is converted and sent.
                        caAlertData.aSeqNo = MiscUtils.MakeSureItHasTheSquigglies(caAlertData.aSeqNo);
                        switch (caAlertData.EventChangeType)
                        {
                            case caAlertData.ChangeType.Added:
                                LiveAlertsAdd_OnDataReceived(caAlertData);
                                break;
                            case caAlertData.ChangeType.Modified:
                                LiveAlertsUpdate_OnDataReceived(caAlertData);
                                break;
                            case caAlertData.ChangeType.Removed:
                                // Removed alerts trigger no broadcast.
                                break;
                        }
                    }
                }
            }
        }
    }

    private void CodedMessageAcknowlegedAll(string message, Guid pSeqNo = new Guid())
    {
        // Broadcasts only when the message text is exactly "***". The sequence number is sent to
        // clients as its string form, and is the default Guid when none is given.
        if (message == "***" && IsAlerts)
            GlobalHost.ConnectionManager.GetHubContext<PendingAlertsHub>().Clients.All.acknowledgeAllPendingAlertsGrid(pSeqNo.ToString());

    }

    private void LiveAlertsAdd_OnDataReceived(caAlertData alertData)
    {

        // Adds are sent only for alerts that are still pending.
        if (IsAlerts && alertData.aPending)
        {
            var alertdata = LiveEventsController.GetConvertedWebAlertData(alertData);
            string str = JsonConvert.SerializeObject(alertdata);
            GlobalHost.ConnectionManager.GetHubContext<PendingAlertsHub>().Clients.All.addAlert(str);
        }
    }

    private void LiveAlertsUpdate_OnDataReceived(caAlertData alertData)
    {
        // Updates are sent only once an alert is no longer pending, and are serialized by a
        // LiveEventsController built for UserName.
        if (IsAlerts && !alertData.aPending)
        {
            var alert = LiveEventsController.GetConvertedWebAlertData(alertData);
            string pJsonString = new LiveEventsController(UserName).GetJsonString(alert);
            GlobalHost.ConnectionManager.GetHubContext<PendingAlertsHub>().Clients.All.updateAlert(pJsonString);
        }
    }
}
