/*
 * Connects a messaging server to the configured remote servers through one broadcast receiver per
 * server, and relays alerts and coded messages both ways. The constructor reads the server list
 * from the settings file. Setting Active to true runs Connect, which builds, activates and
 * subscribes a receiver for each server and then starts the ClientActiveHelper keep-alive thread.
 * BroadcastAlert queues InvokeBroadcast on the thread pool, and InvokeBroadcast converts the
 * packet and sends it to each live receiver. A receiver that fails is moved to the bad list and
 * reported through Broadcastfailedforcams. Alerts arriving from receivers are converted back and
 * raised as DataReceived. Disconnect and CleanUp set the shared Cancel flag and close the
 * receivers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using VelriRex.Logging;
using VelriRex.Messaging;
using CardAccess.Settings;

namespace ObmelorBroadcaster
{
    public class WCFMessageServer : DortelorMessageServer, IDisposable
    {
        /// <summary>
        /// Backing field for Active. Connect also sets it directly when any server connects.
        /// </summary>
        private bool fActive = false;
        /// <summary>
        /// Holds the receiver most recently built by Connect; it is overwritten for each configured
        /// server.
        /// </summary>
        private ClienComponent.BroadcastReceiver receiver = null;

        /// <summary>
        /// Static, so it is shared by every instance. BroadcastAlert sets it and each livetest
        /// iteration clears it, which lets a recent broadcast defer the resubscribe pass.
        /// </summary>
        static public Boolean Isbroadcasting = false;

        private const string cCardAccessMainMessaging = "CardAccess Main Messaging Service";
        private static ILog Log = Logger.GetLogger<WCFMessageServer>();

        public delegate void UnableToBroadcast(string CMSEndpoint, string seqno, string caobjectid);
        /// <summary>
        /// Raised once for each receiver that fails a send, with its endpoint address and two
        /// identifiers taken from the message.
        /// </summary>
        public event UnableToBroadcast Broadcastfailedforcams = null;

        /// <summary>
        /// The live receivers. The list also serves as the lock object here and in
        /// ClientActiveHelper, and it is handed by reference to the keep-alive thread.
        /// </summary>
        List<ClienComponent.BroadcastReceiver> ReceiverCollection = new List<ClienComponent.BroadcastReceiver>();
        /// <summary>
        /// Receivers that failed, kept unique by endpoint address. Both this class and livetest add
        /// to it, and livetest removes from it.
        /// </summary>
        List<ClienComponent.BroadcastReceiver> BadReceiverCollection = new List<ClienComponent.BroadcastReceiver>();
        List<Server> ServerList = new List<Server>();
        /// <summary>
        /// Number of seconds StartService waits for a service to reach Running; 10 gives a
        /// 10-second timeout.
        /// </summary>
        private int sleepInterval = 10;
        
        public WCFMessageServer()
        {
            // The settings file is read during construction, so any error while loading it is
            // thrown from the constructor.
            ServerList = load_cmsservers();
        }
        
        ~WCFMessageServer()
        {
            // CleanUp(false) only marks the object disposed; receivers are closed only on the
            // Dispose path.
            CleanUp(false);
        }

        /// <summary>
        /// Server.DataReceived event handler.  This event occurs when
        /// generated from a Client device.
        /// </summary>
        public event DataReceive DataReceived;

        /// <summary>
        /// Occurs when a connection is lost to the server /  Failover.
        /// </summary>
        public event DataReceive LostRemoteConnection;

        /// <summary>
        /// returns / sets the state of the connection to the server software.  true = connected.
        /// </summary>
        public bool Active
        {
            get { return fActive; }
            set
            {
                // Assigning the current value again does nothing, so Connect and Disconnect run
                // only on a change.
                if (fActive != value)
                {
                    if (value)
                    {
                        // Connect may throw when every server fails, and the flag then stays
                        // false. Otherwise its return value replaces whatever Connect set inside
                        // the loop.
                        fActive=Connect();
                    }
                    else
                    {
                        // The flag is cleared before Disconnect runs, so Active reads false even
                        // while the receivers are still being closed.
                        fActive = false;
                        Disconnect();
                    }

                }
            }
        }

        /// <summary>
        /// Server Type being connected to - will return an empty string when no connection/remote server.
        /// </summary>
        public string RemoteServerType
        {
            // Returns the fixed message text whatever the connection state; the next two
            // properties do the same.
            get { return "RemoteServerType is not implemented."; }
        }

        /// <summary>
        /// IP Address of Server being connected to - will return an empty string when no connection/remote server.
        /// </summary>
        public string RemoteServerIp
        {
            get { return "RemoteServerIp is not implemented."; }
        }

        /// <summary>
        /// Current Name of remote server.
        /// </summary>
        public string RemoteServerName
        {
            get { return "RemoteServerName is not implemented."; }
        }

        /// <summary>
        /// Returns before any send takes place. The result only says whether any live receiver
        /// existed at the time of the call, not whether delivery worked.
        /// </summary>
        public bool BroadcastAlert(DataPacket Data)
        {
            // Raising the shared flag first makes the keep-alive loop skip its next resubscribe
            // pass while this send is queued.
            Isbroadcasting = true;
            var alert = new WaitCallback((data) =>
            {
                InvokeBroadcast(data as DataPacket);
            });
            // The action only queues the work item, so InvokeBroadcast runs on a thread-pool
            // thread with the packet as its state.
            new Action<DataPacket>((alertData) =>
            {
                ThreadPool.QueueUserWorkItem(alert, alertData);
            }).Invoke(Data);
            return ReceiverCollection.Count > 0;
        }

        /// <summary>
        /// Checks the payload against both message types in turn and handles whichever matches.
        /// Every exception is caught and logged, so nothing reaches the thread pool.
        /// </summary>
        void InvokeBroadcast(DataPacket Data)
        {
            try
            {
                caAlertData AD = Data.DataObject as caAlertData;
                if (AD != null)
                {
                    ClienComponent.AlertData oAlert = this.PrepareAlertForWCF(AD);
                    lock (this.ReceiverCollection)
                    {
                        // Broadcastfailed is reset for each receiver, so every failing receiver in
                        // the pass is reported and moved to the bad list.
                        bool Broadcastfailed = true;
                        var strLengthCheck = this.ReceiverCollection.Count;
                        // With no live receivers nothing is sent, and LostRemoteConnection is
                        // raised with null sender and arguments.
                        if (strLengthCheck.Equals(0))
                        {
                            if (this.LostRemoteConnection != null)
                            {
                                this.LostRemoteConnection(null, null);
                            }
                        }
                        else
                        {
                            // ToList takes a snapshot, so failed receivers can be removed from the
                            // live list inside the loop.
                            foreach (ClienComponent.BroadcastReceiver receiver in this.ReceiverCollection.ToList())
                            {
                                try
                                {
                                    // The flag is set before each send, so an exception from
                                    // SendDataToServer leaves it true for this receiver.
                                    Broadcastfailed = true;
                                    receiver.SendDataToServer(Guid.Empty, oAlert);
                                    Broadcastfailed = false;
                                }
                                catch (Exception ex)
                                {
                                    if (Log != null)
                                    {
                                        if (Log.IsInfoEnabled)
                                        {
                                            Log.Info(" - BroadcastAlert->InvokeBroadcast - SendDataToServer - " + ex.Message);
                                        }
                                    }
                                }

                                if (Broadcastfailed == true)
                                {
                                    if (this.Broadcastfailedforcams != null)
                                    {
                                        // The alert's sequence number and object ID are passed as
                                        // the second and third arguments.
                                        this.Broadcastfailedforcams(receiver.EndpointAdress, AD.aSeqNo, AD.acaObjectID);
                                    }

                                    if (this.BadReceiverCollection.Find(b => b.EndpointAdress == receiver.EndpointAdress) == null)
                                    {
                                        this.BadReceiverCollection.Add(receiver); 
                                    }

                                    // The receiver is removed while the lock is still held, and
                                    // reconnect is called with the live list and this server.
                                    this.ReceiverCollection.Remove(receiver);

                                    // Handle coonection fail
                                    ReconnectionHelper.reconnect(receiver, this.ReceiverCollection, this);
                                }
                            }
                        }
                    }

                }

                // Runs even after the alert branch. Only one branch does any work, because the
                // payload can match only one of the two types.
                caCodedMessageData codedMessage = Data.DataObject as caCodedMessageData;
                if (codedMessage != null)
                {
                    ClienComponent.CaCodedMessageDataWCF m = this.PrepareCodedMessageForWcf(codedMessage);

                    lock (this.ReceiverCollection)
                    {
                        // Coded messages, like alerts, are reported and retired per receiver.
                        foreach (ClienComponent.BroadcastReceiver receiver in this.ReceiverCollection.ToList())
                        {
                            try
                            {
                                receiver.SendCodedMessageDataToServer(Guid.Empty, m);
                            }
                            catch (Exception ex)
                            {
                                if (Log != null)
                                {
                                    if (Log.IsInfoEnabled)
                                    {
                                        Log.Info(" - BroadcastAlert->InvokeBroadcast - SendCodedMessageDataToServer - " + ex.Message);
                                    }
                                }
                                if (this.Broadcastfailedforcams != null)
                                {
                                    // For coded messages the second argument carries the message
                                    // ID converted to text, and the third carries the message
                                    // text.
                                    this.Broadcastfailedforcams(receiver.EndpointAdress, Convert.ToString(m.CodedMessageId), m.CodedMessageStr);
                                }

                                // The steps run in a different order than in the alert branch, but
                                // the outcome is the same: the receiver leaves the live list and
                                // is added to the bad list unless its endpoint is already there.
                                this.ReceiverCollection.Remove(receiver);
                                if (this.BadReceiverCollection.Find(b => b.EndpointAdress == receiver.EndpointAdress) == null)
                                {
                                    this.BadReceiverCollection.Add(receiver);
                                }

                                // Handle coonection fail
                                ReconnectionHelper.reconnect(receiver, this.ReceiverCollection, this);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The stack trace is read only when info logging is enabled.
                string str = "";
                if (Log != null)
                {
                    if (Log.IsInfoEnabled)
                    {
                        str = ex.StackTrace;
                        Log.Info(" - InvokeBroadcast - " + ex.Message + " - " + str);
                    }
                }
            }
        }

        // LOGIC TO POPULATE WINDOWS COMMUNICATIONS FRAMEWORK CLASSES WITH CODED MESSAGE DATA FOR SENDING
        private ClienComponent.CaCodedMessageDataWCF PrepareCodedMessageForWcf(VelriRex.Messaging.caCodedMessageData CodedMessage)
        {
            // Copies the four coded-message fields one to one into the WCF type.
            return new ClienComponent.CaCodedMessageDataWCF()
            {
                CodedMessageId = CodedMessage.CodedMessageId,
                CodedMessageStr = CodedMessage.CodedMessageStr,
                AcknowledgeCount = CodedMessage.AcknowledgeCount,
                ackOperator = CodedMessage.ackOperator
            };
        }

        /// <summary>
        /// Reverse of PrepareCodedMessageForWcf, copying the same four fields back.
        /// </summary>
        private VelriRex.Messaging.caCodedMessageData PrepareCodedMessageForMessagingGuiClient(ClienComponent.CaCodedMessageDataWCF CodedMessageWCF)
        {
            return new VelriRex.Messaging.caCodedMessageData()
            {
                CodedMessageId = CodedMessageWCF.CodedMessageId,
                CodedMessageStr = CodedMessageWCF.CodedMessageStr,
                AcknowledgeCount = CodedMessageWCF.AcknowledgeCount,
                ackOperator = CodedMessageWCF.ackOperator
            };
        }

        /// <summary>
        /// Copies each alert field into the WCF type. The operator is converted with ToString, and
        /// the change type is mapped by the switch below.
        /// </summary>
        private ClienComponent.AlertData PrepareAlertForWCF(caAlertData oAlert)
        {
            ClienComponent.AlertData oOutAlertData = new ClienComponent.AlertData();
            oOutAlertData.aSeqNo = oAlert.aSeqNo;
            oOutAlertData.aPriority = oAlert.aPriority;
            oOutAlertData.aCat = oAlert.aCat;
            oOutAlertData.aPnlNo = oAlert.aPnlNo;
            oOutAlertData.aEDate = oAlert.aEDate;
            oOutAlertData.aClass = oAlert.aClass;
            oOutAlertData.aDeviceNo = oAlert.aDeviceNo;
            oOutAlertData.aDescription = oAlert.aDescription;
            oOutAlertData.aName = oAlert.aName;
            oOutAlertData.aArch = oAlert.aArch;
            oOutAlertData.aAckOpr = oAlert.aAckOpr.ToString();
            oOutAlertData.aAckTStamp = oAlert.aAckTStamp;
            oOutAlertData.aRespReq = oAlert.aRespReq;
            oOutAlertData.acaObjectID = oAlert.acaObjectID;
            oOutAlertData.aTag = oAlert.aTag;
            oOutAlertData.aPending = oAlert.aPending;
            oOutAlertData.aHasPhoto = oAlert.aHasPhoto;
            oOutAlertData.aHasVideo = oAlert.aHasVideo;
            oOutAlertData.aStatus = oAlert.aStatus;
            oOutAlertData.aFacNo = oAlert.aFacNo;
            oOutAlertData.aBadge = oAlert.aBadge;
            oOutAlertData.UTCOffset = oAlert.UTCOffset;
            oOutAlertData.aEventCode = oAlert.aEventCode;
            // Only New, Delete and Update are mapped; any other value leaves the output's default
            // change type.
            switch (oAlert.EventChangeType)
            {
                case caAlertData.ChangeType.New:
                    oOutAlertData.EventChangeType = ClienComponent.AlertData.ChangeType.New;
                    break;
                case caAlertData.ChangeType.Delete:
                    oOutAlertData.EventChangeType = ClienComponent.AlertData.ChangeType.Delete;
                    break;
                case caAlertData.ChangeType.Update:
                    oOutAlertData.EventChangeType = ClienComponent.AlertData.ChangeType.Update;
                    break;
            }

            return oOutAlertData;
        }

        /// <summary>
        /// Builds the inbound alert from a WCF alert. A missing sequence number is replaced with
        /// "1", and the UTC offset is copied after the change-type switch.
        /// </summary>
        private caAlertData PrepareAlertForMessagingGuiClient(ClienComponent.AlertData oAlert)
        {
            caAlertData oOutAlertData = new caAlertData();
            oOutAlertData.aSeqNo = oAlert.aSeqNo != null ? oAlert.aSeqNo : "1";
            oOutAlertData.aPriority = oAlert.aPriority;
            oOutAlertData.aCat = oAlert.aCat;
            oOutAlertData.aPnlNo = oAlert.aPnlNo;
            oOutAlertData.aEDate = oAlert.aEDate;
            oOutAlertData.aClass = oAlert.aClass;
            oOutAlertData.aDeviceNo = oAlert.aDeviceNo;
            oOutAlertData.aDescription = oAlert.aDescription;
            oOutAlertData.aName = oAlert.aName;
            oOutAlertData.aArch = oAlert.aArch;
            oOutAlertData.aAckOpr = Convert.ToString(oAlert.aAckOpr);
            oOutAlertData.aAckTStamp = oAlert.aAckTStamp;
            oOutAlertData.aRespReq = oAlert.aRespReq;
            oOutAlertData.acaObjectID = oAlert.acaObjectID;
            oOutAlertData.aTag = oAlert.aTag;
            oOutAlertData.aPending = oAlert.aPending;
            oOutAlertData.aHasPhoto = oAlert.aHasPhoto;
            oOutAlertData.aHasVideo = oAlert.aHasVideo;
            oOutAlertData.aStatus = oAlert.aStatus;
            oOutAlertData.aFacNo = oAlert.aFacNo;
            oOutAlertData.aBadge = oAlert.aBadge;
            oOutAlertData.aEventCode = oAlert.aEventCode;

            switch (oAlert.EventChangeType)
            {
                case ClienComponent.AlertData.ChangeType.New:
                    oOutAlertData.EventChangeType = caAlertData.ChangeType.New;
                    break;
                case ClienComponent.AlertData.ChangeType.Delete:
                    oOutAlertData.EventChangeType = caAlertData.ChangeType.Delete;
                    break;
                case ClienComponent.AlertData.ChangeType.Update:
                    oOutAlertData.EventChangeType = caAlertData.ChangeType.Update;
                    break;
            }
			
            oOutAlertData.UTCOffset = oAlert.UTCOffset;
            return oOutAlertData;
        }

        /// <summary>
        /// writes a message to the Windows Event Log with server defined source..
        /// </summary>
        /// <param name="msg">Message to write to Event log.</param>
        /// <param name="entType">Type relates to type of message, ie Warning or Error</param>
        public static void WriteEventLogEntry(string msg, EventLogEntryType entType)
        {
            try
            {
                EventLog.WriteEntry("Messaging Sever", msg, entType);
            }
            catch
            {
            }
        }

        /// <summary>
        /// writes a message to the Windows Event Log.
        /// </summary>
        /// <param name="source">Source to appear in event log.</param>
        /// <param name="msg">Message to write to Event log.</param>
        /// <param name="entType">Type relates to type of message, ie Warning or Error</param>
        public static void WriteEventLogEntry(string source, string msg, EventLogEntryType entType)
        {
            try
            {
                EventLog.WriteEntry(source, msg, entType);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Method sets up the Windows Communication Framework connections and initalizes event handlers.
        /// </summary>
        private bool Connect()
        {
            // Only the most recent failure is kept, so the thrown message names only the last
            // server that failed.
            System.ApplicationException connectError = null;
            foreach (Server s in ServerList)
            {
                if (s.Protocol == "net.tcp")
                {
                    receiver = new ClienComponent.BroadcastReceiver(ClienComponent.ReceiverProtocolType.TCP);
                    receiver.EndpointAdress = s.Protocol + "://" + s.Ip + ":" + s.Port;
                    receiver.Securitymode = s.Authentication;
                    receiver.GlobalbroadcastAlert += new ClienComponent.GlobalbroadcastAlertDelegate(receiver_GlobalbroadcastAlert);
                    receiver.GlobalbroadcastCoddedMessageAlert += new ClienComponent.GlobalbroadcastCoddedMessageDelegate(receiver_GlobalbroadcastCoddedMessageAlert);
                }
                else if (s.Protocol == "http")
                {
                    receiver = new ClienComponent.BroadcastReceiver(ClienComponent.ReceiverProtocolType.Http);
                    receiver.EndpointAdress = s.Protocol + "://" + s.Ip + ":" + s.Port;
                    receiver.Securitymode = s.Authentication;
                    receiver.GlobalbroadcastAlert += new ClienComponent.GlobalbroadcastAlertDelegate(receiver_GlobalbroadcastAlert);
                    receiver.GlobalbroadcastCoddedMessageAlert += new ClienComponent.GlobalbroadcastCoddedMessageDelegate(receiver_GlobalbroadcastCoddedMessageAlert);

                }
                else if (s.Protocol == "net.pipe")
                {
                    receiver = new ClienComponent.BroadcastReceiver(ClienComponent.ReceiverProtocolType.IPC);
                    receiver.EndpointAdress = s.Protocol + "://" + s.Ip + "/" + s.Port;
                    receiver.Securitymode = s.Authentication;
                    receiver.GlobalbroadcastAlert += new ClienComponent.GlobalbroadcastAlertDelegate(receiver_GlobalbroadcastAlert);
                    receiver.GlobalbroadcastCoddedMessageAlert += new ClienComponent.GlobalbroadcastCoddedMessageDelegate(receiver_GlobalbroadcastCoddedMessageAlert);
                }
                else
                {
                    receiver = new ClienComponent.BroadcastReceiver(ClienComponent.ReceiverProtocolType.TCP);
                    receiver.EndpointAdress = "net.tcp" + "://" + s.Ip + ":" + s.Port;
                    receiver.Securitymode = s.Authentication;
                    receiver.GlobalbroadcastAlert += new ClienComponent.GlobalbroadcastAlertDelegate(receiver_GlobalbroadcastAlert);
                    receiver.GlobalbroadcastCoddedMessageAlert += new ClienComponent.GlobalbroadcastCoddedMessageDelegate(receiver_GlobalbroadcastCoddedMessageAlert);
                }
                receiver.ReceiverID = s.ServerID;

                try
                {
                    if (receiver != null)
                    {
                        // A failing server is logged and the rest are still tried; the error is
                        // thrown only when no receiver is connected.
                        receiver.Active();
                        // The receiver is added to the live list only after both activation and
                        // the initial subscription succeed.
                        receiver.Subscribe("");
                        fActive = true;
                        lock (this.ReceiverCollection)
                        {
                            this.ReceiverCollection.Add(receiver);
                        }
                        WriteEventLogEntry("Messaging Server connected to CMS", EventLogEntryType.Information);
                    }
                }
                catch (Exception ex)
                {
                    WriteEventLogEntry(ex.Message, EventLogEntryType.Error);
                    try
                    {
                        // Errors from closing a receiver that failed to connect are ignored, so
                        // they cannot hide the connect error.
                        receiver.close();
                    }
                    catch { }
                    connectError = new System.ApplicationException(Environment.NewLine + ex.Message + Environment.NewLine + receiver.EndpointAdress + " " + s.Authentication + Environment.NewLine);
                }
            }

            // The live list is not cleared at the start of Connect, so receivers from an earlier
            // call can stop the error from being thrown.
            if (connectError != null && this.ReceiverCollection.Count == 0)
            {
                throw connectError;
            }

            // Reached with an empty list only when nothing failed, which means the server list was
            // empty. The result is false if a keep-alive pass is running and true otherwise.
            if (this.ReceiverCollection.Count == 0 && ClientActiveHelper.LivetestLoopRunning)
            {
                if (Log != null)
                {
                    if (Log.IsInfoEnabled)
                    {
                        Log.Info(" - DortelorMessageServer - connect - ReceiverCollection.Count == 0");
                    }
                }

                return false;
            }

            // A successful Connect starts a keep-alive thread unless one is already running.
            if (ClientActiveHelper.Cancel || !ClientActiveHelper.LivetestLoopRunning)
            {
                // The thread is a foreground thread by default, so it keeps the process alive
                // until Cancel stops Keepactiveclients.
                var t = new Thread(()=> {
                    ClientActiveHelper.Keepactiveclients(this.ReceiverCollection, this.BadReceiverCollection, this); });
                t.Start();
            }

            return true;
        }

        /// <summary>
        /// Method validates that address protocol is supported.
        /// </summary>
        /// <param name="address">address to be verified</param>
        /// <returns>true if ok; false if not</returns>
        bool VerifyAddress(string address)
        {
            if (address.StartsWith("http"))
            { return true; }

            if (address.StartsWith("net.tcp"))
            { return true; }

            if (address.StartsWith("net.pipe"))
            { return true; }

            return false;
        }

        /// <summary>
        /// Creates one Server per configured entry. Every server gets the same port, taken from the
        /// settings' messaging TCP port, and the protocol and authentication names are mapped to
        /// their WCF forms.
        /// </summary>
        private List<Server> load_cmsservers()
        {
            CardAccessSettings cas = new CardAccessSettings();
            cas.LoadEsfFile();
            List<Server> arraylist = new List<Server>();
            for (int i = 0; i < cas.AstaServers.Count; i++)
            {
                Server s = new Server();
                s.ServerID = cas.AstaServers[i].ServerId;
                s.Ip = cas.AstaServers[i].ServerAddress;
                s.Port =Convert.ToString(cas.MessagingTCPPort);
                s.Protocol = getprotocolType(cas.AstaServers[i].ProtocolType);
                s.Authentication = getAuthentication(cas.AstaServers[i].AuthenticationType);
                s.IsathenaConection = cas.AstaServers[i].IsObmelorConnection;

                arraylist.Add(s);
            }
            return arraylist;
        }

        /// <summary>
        /// Matches are exact and case-sensitive. Any unrecognised or null value falls back to
        /// NoAuthentication.
        /// </summary>
        private ClienComponent.CMSSecurityMode getAuthentication(string authentication)
        {
            if (authentication == "WindowsAuthentication")
            {
                return ClienComponent.CMSSecurityMode.NTLM;
            }
            else if (authentication == "CertificateAuthentication")
            {
                return ClienComponent.CMSSecurityMode.Certificate;
            }
            else if (authentication == "NoAuthentication")
            {
                return ClienComponent.CMSSecurityMode.NoAuthentication;
            }
            else
            {
                return ClienComponent.CMSSecurityMode.NoAuthentication;
            }
        }

        /// <summary>
        /// Expects upper-case names. Any other value, such as "tcp" or null, becomes net.tcp.
        /// </summary>
        private string getprotocolType(string procol)
        {
            if (procol == "TCP")
            {
                return "net.tcp";
            }
            else if (procol == "HTTP")
            {
                return "http";
            }
            else if (procol == "NET.PIPE")
            {
                return "net.pipe";
            }
            else
            {
                return "net.tcp";
            }
        }

        /// <summary>
        /// Repackages an incoming coded message as a DataPacket with no data object and raises
        /// DataReceived, but only when a handler is attached.
        /// </summary>
        public void receiver_GlobalbroadcastCoddedMessageAlert(ClienComponent.CaCodedMessageDataWCF e)
        {
            if (DataReceived != null)
            {
                var dataPacket = new DataPacket(
                    e.CodedMessageId,
                    e.CodedMessageStr,
                    null,
                    e.ackOperator,
                    e.AcknowledgeCount);
                DataReceived(this, new DataEventArgs(dataPacket));
            }
        }

        /// <summary>
        /// Converts the incoming WCF alert back to the inbound type and raises DataReceived with it
        /// as the data object, using ID 0 and a fixed description.
        /// </summary>
        public void receiver_GlobalbroadcastAlert(ClienComponent.AlertData e)
        {
            if (DataReceived != null)
            {
                caAlertData oAlert = PrepareAlertForMessagingGuiClient(e);

                var dataPacket = new DataPacket(
                    0,
                    "Event From Central Messaging Server",
                    oAlert,
                    new Guid(),
                    0);
                DataReceived(this, new DataEventArgs(dataPacket));
            }
        }

        public void UpdateCmsStatus(ClienComponent.CaCodedMessageDataWCF e)
        {
        }

        /// <summary>
        /// Method to Disconect from WCF Enviroment.
        /// </summary>
        private void Disconnect()
        {
            // Setting Cancel stops both keep-alive loops, though each sees the flag only after its
            // current sleep ends. The 500 ms pause does not wait for them to finish.
            if (null != ServerList)
            {
                ClientActiveHelper.Cancel = true;
                Thread.Sleep(500);

                lock (ReceiverCollection)
                {
                    foreach (var item in ReceiverCollection)
                    {
                        // Removing a new delegate instance works because delegate equality
                        // compares the target and the method.
                        item.GlobalbroadcastAlert -= new ClienComponent.GlobalbroadcastAlertDelegate(receiver_GlobalbroadcastAlert);
                        item.GlobalbroadcastCoddedMessageAlert -= new ClienComponent.GlobalbroadcastCoddedMessageDelegate(receiver_GlobalbroadcastCoddedMessageAlert);
                        try
                        {
                            // Errors from unsubscribing and from closing are ignored, so every
                            // receiver in the list is still processed.
                            item.UnSubscribe("");
                        }
                        catch
                        {

                        }
                        try
                        {
                            item.close();
                        }
                        catch
                        {

                        }
                    }
                    // Only the live list is cleared; the bad list keeps its entries.
                    ReceiverCollection.Clear();
                }
                fActive = false;
            }
        }

        public void Dispose()
        {
            CleanUp(true);
            // Suppressing finalization is safe once CleanUp(true) has run, since the finalizer
            // would only mark the object disposed.
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;

        /// <summary>
        /// Runs once; the disposed flag makes later calls do nothing. On the dispose path it stops
        /// the keep-alive loops and closes each receiver, but it does not unsubscribe them or clear
        /// the list.
        /// </summary>
        private void CleanUp(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Free other state (managed objects).
                    ClientActiveHelper.Cancel = true;
                    Thread.Sleep(300);

                    if (null != ReceiverCollection && ReceiverCollection.Count != 0)
                    {
                        lock (ReceiverCollection)
                        {
                            foreach (var receiver in ReceiverCollection)
                            {
                                if (receiver != null)
                                {
                                    receiver.close();
                                }
                            }
                        }
                    }
                }

                this.disposed = true;
            }
        }
        #region Failover Methods
        /// <summary>
        /// Returns an empty string without doing any failover.
        /// </summary>
        public string LostConnectionFailover()
        {
            return String.Empty;
        }

        /// <summary>
        /// Method to get the status of local services on the system.
        /// </summary>
        /// <param name="pSvc">Service to be checked</param>
        /// <returns>Status of the service, or "Unknown" if it is not found</returns>
        public string GetStatus(string pSvc)
        {
            string ls="Unknown";
            ServiceController[] s = ServiceController.GetServices("127.0.0.1");
            var service = s.FirstOrDefault(c => c.ServiceName == pSvc);
            if (service != null)
            {
                ls=service.Status.ToString();
            }

            return ls;
        }

        /// <summary>
        /// Method to Start a local service.
        /// </summary>
        /// <param name="pSvc">Service to start as ServiceName</param>
        /// <returns>returns String.Empty if successful or error.</returns>
        private string StartService(string pSvc)
        {
            var strErr = string.Empty;
            ServiceController[] s=ServiceController.GetServices("127.0.0.1");
            var ContrS = s.FirstOrDefault(c => c.ServiceName == pSvc);
            if (ContrS != null)
            {
                try
                {
                    ContrS.Start();
                    ContrS.WaitForStatus(ServiceControllerStatus.Running, new System.TimeSpan(0, 0, sleepInterval));

                    // Even without a timeout, the status is checked again case-insensitively, so
                    // any state other than Running is reported as an error.
                    if (string.Compare(GetStatus(pSvc), "Running", true) != 0)
                    {
                        strErr = "Error starting service: " + pSvc + ".";
                    }

                }
                catch (Exception ex)
                {
                    strErr = "Error starting service: " + pSvc + "." + Environment.NewLine + ex.Message;
                }

            }
            return strErr;
        }

        /// <summary>
        /// Method attempts to start main messaging and registers it as a new main messaging server.
        /// </summary>
        /// <returns>sting  - non-empty if there was an error.</returns>
        string SetupFailoverCMS()
        {
            string strError = string.Empty;
            if (string.Compare("Stopped", GetStatus(cCardAccessMainMessaging), true) == 0)
            {
                strError = StartService(cCardAccessMainMessaging);   // restart messaging communications module
                if (string.IsNullOrEmpty(strError)) // if the service was started
                {
                    Server s = new Server();
                    s.ServerID = 99;
                    s.Ip = "127.0.0.1";
                    s.Port ="9000";
                    s.Protocol = "net.tcp";
                    s.Authentication = ClienComponent.CMSSecurityMode.NoAuthentication;
                    s.IsathenaConection = true;
                    this.ServerList.Clear();
                    this.ServerList.Add(s);
                    if (Connect() == false)
                    {
                        strError = "Error connecting to 127.0.0.1";
                    }
                }

            }
            return strError;
        }

        /// <summary>
        /// Method to provide a keep alive ping function.
        /// </summary>
        /// <returns>
        /// Method returns a true statement if at least one receiver is connected.
        /// </returns>
        public bool PingServers()
        {
            bool bResult = false;
            if (null != this.ReceiverCollection)
            {
                bResult = this.ReceiverCollection.Count > 0;
            }
            return bResult;
        }

        /// <summary>
        /// Method kept for interface compatibility; the server list is loaded from the settings file.
        /// </summary>
        /// <param name="pComServerIPList">List of CMS addresses.</param>
        /// <returns>
        /// Always String.Empty.
        /// </returns>
        public string LoadComServerCMS(ArrayList pComServerIPList)
        {
            return string.Empty;
        }

        /// <summary>
        /// Method returns the addresses of the configured CMS servers.
        /// </summary>
        /// <returns>Arraylist</returns>
        public ArrayList GetCMSList()
        {
            var cl = new ArrayList();
            foreach (var item in ServerList)
            {
                cl.Add(item.Ip);
            }
            return cl;
        }
        #endregion
    }

    /// <summary>
    /// Plain holder for one server's connection settings, filled by load_cmsservers and
    /// SetupFailoverCMS. Port is kept as text because Connect concatenates it into the endpoint
    /// address.
    /// </summary>
    class Server
    {
        private int m_ServerID;
        private string m_protocol;
        private string m_Ip;
        private string m_port;
        private ClienComponent.CMSSecurityMode m_Authentication;
        private bool m_IsathenaConection;

        public int ServerID
        {
            set
            {
                this.m_ServerID = value;
            }
            get
            {
                return this.m_ServerID;
            }
        }

        public string Protocol
        {
            set
            {
                this.m_protocol = value;
            }
            get
            {
                return this.m_protocol;
            }
        }

        public string Ip
        {
            set
            {
                this.m_Ip = value;
            }
            get
            {
                return this.m_Ip;
            }
        }

        public string Port
        {
            set
            {
                this.m_port = value;
            }
            get
            {
                return this.m_port;
            }
        }

        public ClienComponent.CMSSecurityMode Authentication
        {
            set
            {
                this.m_Authentication = value;
            }
            get
            {
                return this.m_Authentication;
            }
        }

        public bool IsathenaConection
        {
            set
            {
                this.m_IsathenaConection = value;
            }
            get
            {
                return this.m_IsathenaConection;
            }
        }

    }
}
