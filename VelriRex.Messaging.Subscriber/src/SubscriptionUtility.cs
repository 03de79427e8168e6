/*
 * Keeps one process-wide subscriber to a messaging channel. It turns the raw payloads that
 * subscriber delivers into the plain message types declared below and republishes them through the
 * DataReceived event. The first read of Instance runs the private constructor, which fetches a
 * logger and then starts the subscriber, attaching its disconnect and data handlers before setting
 * Active to true. Each incoming packet goes through SubscriberDataRecieved, which picks a
 * conversion method by the runtime type of the payload and raises DataReceived with the packet's
 * command and acknowledgement fields. SendToServer passes outgoing commands to the same subscriber
 * object.
 */
using System;
using System.Runtime.Remoting;
using VelriRex.Logging;

namespace VelriRex.Messaging
{
    public sealed class SubscriptionUtility
    {
        /// <summary>
        /// Marked volatile so the unlocked first null test in Instance reads the field's current
        /// value rather than a cached one.
        /// </summary>
        private static volatile SubscriptionUtility instance;
        /// <summary>
        /// Used only by Instance, to let one thread at a time create the singleton.
        /// </summary>
        private static object syncRoot = new Object();

        #region logger obj

        /// <summary>
        /// Can stay null if the logger lookup in the constructor throws, so every use below tests
        /// it for null first.
        /// </summary>
        private VelriRex.Logging.ILog Log;

        #endregion
       

        /// <summary>
        /// The outer null test skips the lock once the instance exists. The inner test, repeated
        /// under the lock, makes a thread that waited on the lock reuse the instance another thread
        /// just built, rather than constructing a second one with its own started subscriber.
        /// </summary>
        public static SubscriptionUtility Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SubscriptionUtility();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Assigned by StartSubscriber during construction. SendToServer still checks it for null
        /// before use.
        /// </summary>
        internal SubscriberObject _msgSubscriber = null;

        /// <summary>
        /// Raised at most once per incoming packet, and only when its payload matches one of the
        /// four recognized types. It runs synchronously on the thread that calls
        /// SubscriberDataRecieved.
        /// </summary>
        public event EventHandler<DataReceivedEventArgs> DataReceived;
        

        /// <summary>
        /// Any exception from the logger lookup is swallowed, so the singleton is still built, just
        /// without logging. The null test always passes here because the field starts out null. The
        /// subscriber starts after the logger lookup so its debug message can be written.
        /// </summary>
        private SubscriptionUtility()
        {
            try
            {
                if (Log == null)
                    Log = Logger.GetLogger<SubscriberObject>();
            }
            catch { }
            
            this.StartSubscriber();
        }

        /// <summary>
        /// Both handlers are attached before Active is set, so they are already in place for any
        /// event raised once the subscriber becomes active.
        /// </summary>
        private void StartSubscriber()
        {
            _msgSubscriber = new SubscriberObject("VelriRex GUI");
            _msgSubscriber.DisconnectEvent += this.SubscriberDisconnectEvent;
            _msgSubscriber.DataEvent += this.SubscriberDataRecieved;
            _msgSubscriber.Active = true;
         
            if(Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] StartSubscriber() completed..", 
                    _msgSubscriber.ApplicationName, _msgSubscriber.Identifier, _msgSubscriber.Active);
        }

        /// <summary>
        /// On a lost connection, this logs the error, writes to the console, waits and then sets
        /// Active back to true. The second log line reports whatever Active reads after that
        /// assignment. Only the first log call is wrapped in a try, so an exception from the second
        /// one reaches whoever raised DisconnectEvent.
        /// </summary>
        private void SubscriberDisconnectEvent(object sender, EventArgs e)
        {
            try
            {
                if (Log != null)
                    Log.ErrorFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] SubscriberDisconnectEvent(): Connection lost..",
                        _msgSubscriber.ApplicationName, _msgSubscriber.Identifier, _msgSubscriber.Active);
            }
            catch { }

         
            Console.WriteLine("Connection lost, re-establishing connection...");
            // Blocks the calling thread for 100 ms before reactivating the subscriber.
            System.Threading.Thread.Sleep(100);
            _msgSubscriber.Active = true;

            if (Log != null)
                Log.ErrorFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] SubscriberDisconnectEvent() completed. connection re-establishing ...",
                    _msgSubscriber.ApplicationName, _msgSubscriber.Identifier, _msgSubscriber.Active);
        }

        private void SubscriberDataRecieved(object sender, DataEventArgs sde)
        {
            // The handler is copied to a local before the null test. This way an unsubscribe on
            // another thread between the test and the call cannot leave the invoked delegate null.
            EventHandler<DataReceivedEventArgs> handler = DataReceived;
            if (handler != null)
            {
                if (sde != null)
                {
                    if (sde.DataPacket != null)
                    {
                        MessageBase data = null;

                        // The type tests run in this order and stop at the first match, so a
                        // payload that would pass more than one test takes the earlier branch.
                        if (sde.DataPacket.DataObject is caAlertData)
                        {
                            caAlertData al = sde.DataPacket.DataObject as caAlertData;
                            data = GetAlertData(al);
                        }
                        else if (sde.DataPacket.DataObject is GuardStationCodedMessageData)
                        {
                            GuardStationCodedMessageData msg = sde.DataPacket.DataObject as GuardStationCodedMessageData;
                            data = this.GetGuardStationMessageData(msg);
                        }
                        else if (sde.DataPacket.DataObject is AcknowledgeAllCodedMessageData)
                        {
                            AcknowledgeAllCodedMessageData msg = sde.DataPacket.DataObject as AcknowledgeAllCodedMessageData;
                            data = this.GetAcknowledgeAllMessageData(msg);
                        }
                        else if (sde.DataPacket.DataObject is caCodedMessageData)
                        {
                            caCodedMessageData msg = sde.DataPacket.DataObject as caCodedMessageData;
                            data = GetMessageData(msg);
                        }

                        // A payload of any other type, such as a plain string, leaves data null,
                        // and the packet is dropped without raising the event.
                        if (data != null)
                        {
                            // Command id, command text, operator and count come from the packet
                            // itself, not from the converted message. The coded-message types also
                            // keep their own copies of AcknowledgeCount and ackOperator.
                            DataReceivedEventArgs de = new DataReceivedEventArgs(sde.DataPacket.CommandId, sde.DataPacket.CommandText,
                                data, sde.DataPacket.ackOperator, sde.DataPacket.AcknowledgeCount );
                            handler(this, de);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies each field of the incoming alert into a new AlertData. The change type is
        /// translated between the two enums instead of being assigned directly.
        /// </summary>
        private AlertData GetAlertData(caAlertData caAlert)
        {
            AlertData data = new AlertData();
            data.aDeviceType = caAlert.aDeviceType;
            data.aSeqNo = caAlert.aSeqNo;
            data.aPriority = caAlert.aPriority;
            data.aCat = caAlert.aCat;
            data.aPnlNo = caAlert.aPnlNo;
            data.aEDate = caAlert.aEDate;
            data.aClass = caAlert.aClass;
            data.aDeviceNo = caAlert.aDeviceNo;
            data.aDescription = caAlert.aDescription;
            data.aName = caAlert.aName;
            data.aArch = caAlert.aArch;
            data.aAckOpr = caAlert.aAckOpr;
            data.aAckTStamp = caAlert.aAckTStamp;
            data.aRespReq = caAlert.aRespReq;
            data.acaObjectID = caAlert.acaObjectID;
            data.aTag = caAlert.aTag;
            data.aPending = caAlert.aPending;
            data.aStatus = caAlert.aStatus;
            data.aFacNo = caAlert.aFacNo;
            data.aBadge = caAlert.aBadge;
            data.aHasPhoto = caAlert.aHasPhoto;
            data.aHasVideo = caAlert.aHasVideo;
            data.aServerId = caAlert.aServerId;
            data.aIsObmelorConnection = caAlert.aIsObmelorConnection;
            // Maps the change type case by case. A value outside these three cases leaves
            // EventChangeType at its default of 0, which is New.
            switch (caAlert.EventChangeType)
            {
                case caAlertData.ChangeType.New:
                    data.EventChangeType = AlertData.DataChangeType.New;
                    break;
                case caAlertData.ChangeType.Update:
                    data.EventChangeType = AlertData.DataChangeType.Update;
                    break;
                case caAlertData.ChangeType.Delete:
                    data.EventChangeType = AlertData.DataChangeType.Delete;
                    break;
            }
            data.UTCOffset = caAlert.UTCOffset;
            data.aEventCode = caAlert.aEventCode;
            data.aEventClassID = caAlert.aEventClassID;
            data.aBadgeUseCtrl = caAlert.aBadgeUseCtrl;
            data.aPersonId = caAlert.aPersonId;
            data.aHowHandled = caAlert.aHowHandled;

            return data;
        }

        /// <summary>
        /// Sets the same four fields as GetMessageData, plus IsAlertDisabled.
        /// </summary>
        private GuardStationMessageData GetGuardStationMessageData(GuardStationCodedMessageData message)
        {
            GuardStationMessageData msgData = new GuardStationMessageData();
            msgData.CodedMessageId = message.CodedMessageId;
            msgData.CodedMessageStr = message.CodedMessageStr;
            msgData.AcknowledgeCount = (message.AcknowledgeCount);
            msgData.ackOperator = (message.ackOperator);
            msgData.IsAlertDisabled = message.IsAlertDisabled;

            return msgData;
        }

        /// <summary>
        /// Sets the same four fields as GetMessageData, plus SeqNo, which here is a Guid rather
        /// than the string used by AlertData.aSeqNo.
        /// </summary>
        private AcknowledgeAllMessageData GetAcknowledgeAllMessageData(AcknowledgeAllCodedMessageData message)
        {
            AcknowledgeAllMessageData msgData = new AcknowledgeAllMessageData();
            msgData.CodedMessageId = message.CodedMessageId;
            msgData.CodedMessageStr = message.CodedMessageStr;
            msgData.AcknowledgeCount = (message.AcknowledgeCount);
            msgData.ackOperator = (message.ackOperator);
            msgData.SeqNo = message.SeqNo;

            return msgData;
        }

        /// <summary>
        /// Builds the plain coded message with id, text, acknowledgement count and operator.
        /// </summary>
        private MessageData GetMessageData(caCodedMessageData message)
        {
            MessageData msgData = new MessageData();
            msgData.CodedMessageId = message.CodedMessageId;
            msgData.CodedMessageStr = message.CodedMessageStr;
            msgData.AcknowledgeCount = (message.AcknowledgeCount);
            msgData.ackOperator = (message.ackOperator);

            return msgData;
        }

        /// <summary>
        /// Returns false without sending if no subscriber exists. Otherwise it returns the
        /// subscriber's own result for the send.
        /// </summary>
        public bool SendToServer(Int32 commandId, String commandText, Object dataObject)
        {
            if (_msgSubscriber == null)
                return false;

            return _msgSubscriber.SendToServer(commandId, commandText, dataObject);
        }
    }

    /// <summary>
    /// Carries the packet's command fields together with the converted message to DataReceived
    /// subscribers.
    /// </summary>
    public class DataReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// When the last two arguments are omitted, ackOperator is Guid.Empty, since new Guid() is
        /// all zeros, and AcknowledgeCount is 0.
        /// </summary>
        public DataReceivedEventArgs(Int32 commandId, String commandText, MessageBase dataObject,
            Guid ackOper = new Guid(), Int32 count = 0)
        {
            this.CommandId = commandId;
            this.CommandText = commandText;
            this.DataObject = dataObject;
            this.AcknowledgeCount = count;
            this.ackOperator = ackOper;
        }
        public Int32 CommandId { get; set; }
        public String CommandText { get; set; }
        public MessageBase DataObject { get; set; }
        public Int32 AcknowledgeCount { get; set; }
        public Guid ackOperator { get; set; }
    }

    /// <summary>
    /// Base type with no members, so DataObject can hold any of the converted message types.
    /// Receivers type-test or cast it to reach the fields.
    /// </summary>
    public class MessageBase
    {
        public MessageBase()
        {
        }
        
    }

    public class AlertData : MessageBase
    {
        /// <summary>
        /// Values are fixed at 0 to 2. Because 0 is New, a fresh AlertData reports New until it is
        /// set.
        /// </summary>
        public enum DataChangeType
        {
            New=0,
            Update=1,
            Delete=2
        }
        public AlertData()
            : base()
        { }

        public Int32 aDeviceType { get; set; }
        public String aSeqNo { get; set; }
        public Int32 aPriority { get; set; }
        public Int32 aCat { get; set; }
        public Int32 aPnlNo { get; set; }
        public DateTime aEDate { get; set; }
        public String aClass { get; set; }
        public Int32 aDeviceNo { get; set; }
        public String aDescription { get; set; }
        public String aName { get; set; }
        public Int32 aArch { get; set; }
        public String aAckOpr { get; set; }
        public Double aAckTStamp { get; set; }
        public Boolean aRespReq { get; set; }
        public String acaObjectID { get; set; }
        public Int64 aTag { get; set; }
        public Boolean aPending { get; set; }
        public Int32 aStatus { get; set; }
        public Int32 aFacNo { get; set; }       
        public Int64 aBadge { get; set; }
        public Boolean aHasPhoto { get; set; }
        public Boolean aHasVideo { get; set; }
        public Int32 aServerId { get; set; }
        public Boolean aIsObmelorConnection { get; set; }
        public DataChangeType EventChangeType { get; set; }

        public Int32 UTCOffset { get; set; }

        public Int32 aEventCode { get; set; }
        public Int32 aEventClassID { get; set; }    
        public Boolean aBadgeUseCtrl { get; set; }     
        public Guid aPersonId { get; set; }
        public String aHowHandled { get; set; }
    }

    /// <summary>
    /// Base for coded messages. It holds the id, text, acknowledgement count and operator shared by
    /// the guard-station and acknowledge-all variants.
    /// </summary>
    public class MessageData : MessageBase
    {
        public MessageData()
            : base()
        { }
        public Int32 CodedMessageId { get; set; }
        public String CodedMessageStr { get; set; }
        public Int32 AcknowledgeCount { get; set; }
        public Guid ackOperator { get; set; }
    }

    /// <summary>
    /// Adds IsAlertDisabled, filled in by GetGuardStationMessageData.
    /// </summary>
    public class GuardStationMessageData : MessageData
    {
        public GuardStationMessageData()
            : base()
        { }

        public Boolean IsAlertDisabled { get; set; }
    }

    /// <summary>
    /// Adds SeqNo as a Guid, filled in by GetAcknowledgeAllMessageData.
    /// </summary>
    public class AcknowledgeAllMessageData : MessageData
    {
        public AcknowledgeAllMessageData()
            : base()
        { }
        public Guid SeqNo { get; set; }     
    }
    
    //Event handler delegate for data arrival event.
    public delegate void DataEventHandler(object sender, DataEventArgs sde);
}
