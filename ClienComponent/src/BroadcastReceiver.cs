namespace ClienComponent
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// The numbers matter only to code that stores or casts the enum; Active picks the helper from
    /// these values.
    /// </summary>
    public enum ReceiverProtocolType
    {
        IPC = 0,
        TCP = 1,
        Http = 2
    }

    //define event delegate
    public delegate void GlobalbroadcastAlertDelegate(AlertData e);
    /// <summary>
    /// Raised once for each coded message the server pushes to this receiver.
    /// </summary>
    public delegate void GlobalbroadcastCoddedMessageDelegate(CaCodedMessageDataWCF e);

    /// <summary>
    /// Acts as the callback object itself, so the server's one-way calls land on the two On methods
    /// below.
    /// </summary>
    public class BroadcastReceiver : IMyEvents
    {
        #region EventDefinition

        public event GlobalbroadcastAlertDelegate GlobalbroadcastAlert;
        public event GlobalbroadcastCoddedMessageDelegate GlobalbroadcastCoddedMessageAlert;

        #endregion

        #region Property Definition
        //subscription client proxy
        private ICommunication CommunicationObject;
        //record Endpoint Address
        private string m_EndpointAdress;
        //record the protocol type
        private ReceiverProtocolType m_ReceiverProtocol;
        //record the security mode
        private CMSSecurityMode m_securitymode;
        //receiver id
        private int m_ReceiverID;
        //whether subscribed a event
        private bool m_Subscribed;

        /// <summary>
        /// current data receiver end point address
        /// </summary>
        public string EndpointAdress
        {
            get { return m_EndpointAdress; }
            set { m_EndpointAdress = value; }
        }
        /// <summary>
        /// current data receiver communication protocol type.
        /// </summary>
        public ReceiverProtocolType ReceiverProtocol
        {
            get { return m_ReceiverProtocol; }
            set { m_ReceiverProtocol = value; }
        }
        /// <summary>
        /// Current receiver communication security mode
        /// </summary>
        public CMSSecurityMode Securitymode
        {
            get { return m_securitymode; }
            set { m_securitymode = value; }
        }
        /// <summary>
        /// current receiver unique id
        /// </summary>
        public int ReceiverID
        {
            get { return m_ReceiverID; }
            set { m_ReceiverID = value; }
        }
        /// <summary>
        /// current event handle that have been subscribed or unsubcribed
        /// </summary>
        public bool Subscribed
        {
            get { return m_Subscribed; }
            set { m_Subscribed = value; }
        }

        /// <summary>
        /// Leaves the endpoint address null, so Active does nothing until EndpointAdress is set.
        /// </summary>
        public BroadcastReceiver(ReceiverProtocolType protocol)
        {
            m_ReceiverProtocol = protocol;
        }
        public BroadcastReceiver(string EndpointAdress, ReceiverProtocolType protocol)
        {
            m_EndpointAdress = EndpointAdress;
            m_ReceiverProtocol = protocol;
        }

        #endregion

        #region Method Definition

        /// <summary>
        /// initilize communication proxy by protocol type;
        /// 
        /// </summary>
        public void Active()
        {
            // With no address, no proxy is built and every later call quietly does nothing or
            // returns false.
            if (this.EndpointAdress != null)
            {
                // The security mode is read at this point, so set Securitymode before calling
                // Active; changing it afterwards has no effect on the proxy already made.
                if (this.ReceiverProtocol == ReceiverProtocolType.IPC)
                {
                    CommunicationObject = new IpcHelper();
                    CommunicationObject.MakeClient(this.EndpointAdress, this, this.Securitymode);
                }
                else
                {
                    if (this.ReceiverProtocol == ReceiverProtocolType.TCP)
                    {
                        CommunicationObject = new TcpHelper();
                        CommunicationObject.MakeClient(this.EndpointAdress, this, this.Securitymode);
                    }
                    else
                    {
                        // Any value outside the three known protocols leaves CommunicationObject
                        // unchanged, so an earlier proxy, if any, stays in use.
                        if (this.ReceiverProtocol == ReceiverProtocolType.Http)
                        {
                            CommunicationObject = new HttpHelper();
                            CommunicationObject.MakeClient(this.EndpointAdress, this, this.Securitymode);
                        }
                    }//else
                }//else
            }//if
        }//method

        /// <summary>
        /// Close communiation proxy and free resource
        /// </summary>
        public void close()
        {
            // Calling Active twice without close replaces the proxy and leaves the first one
            // unclosed.
            if (CommunicationObject != null)
                CommunicationObject.Close();
        }

        /// <summary>
        /// Make a subscription a event
        /// </summary>
        /// <param name="EventOperation"></param>
        public void Subscribe(string EventOperation)
        {
            // Subscribed is never set here; callers keep that flag themselves.
            if (CommunicationObject != null)
                CommunicationObject.Subscribe(EventOperation);
        }

        /// <summary>
        /// UnSubscribe a event
        /// </summary>
        /// <param name="EventOperation"></param>
        public void UnSubscribe(string EventOperation)
        {
            if (CommunicationObject != null)
                CommunicationObject.UnSubscribe(EventOperation);
        }

        /// <summary>
        /// Send a Obmelor alert to server;
        /// the server push this data to all subscriber
        /// </summary>
        /// <param name="Indentifier">
        /// unique identifier of each subscribe client
        /// </param>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool SendDataToServer(Guid Indentifier, AlertData e)
        {
            // Returns false both when there is no proxy and when the server answers false.
            if (CommunicationObject != null)
                return CommunicationObject.SendDataToServer(Indentifier, e);

            return false;
        }

        /// <summary>
        /// Send a Obmelor codedmessage alert to server;
        /// the server push this data to all subscriber
        /// </summary>
        /// <param name="Indentifier">
        /// unique identifier of each subscribe client
        /// </param>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool SendCodedMessageDataToServer(Guid Indentifier, CaCodedMessageDataWCF e)
        {
            if (CommunicationObject != null)
                return CommunicationObject.SendCodedMessageDataToServer(Indentifier, e);

            return false;
        }


        /// <summary>
        /// Client Event Handling body
        /// </summary>
        /// <param name="e"></param>
        public void OnGlobalbroadcastAlert(AlertData e)
        {
            // The handler runs on the thread that delivers the callback, not on the caller's
            // thread.
            if (this.GlobalbroadcastAlert != null)
                GlobalbroadcastAlert(e);
        }

        public void OnGlobalbroadcastCoddedMessage(CaCodedMessageDataWCF e)
        {
            if (this.GlobalbroadcastCoddedMessageAlert != null)
                GlobalbroadcastCoddedMessageAlert(e);
        }

        #endregion  
    }
}
