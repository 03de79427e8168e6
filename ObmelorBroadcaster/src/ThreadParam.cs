/*
 * Bundles the inputs of one reconnection: a copy of the broken receiver's settings, the shared
 * receiver list, the message server and a second receiver list.
 */
using System.Collections.Generic;
using ClienComponent;

namespace ObmelorBroadcaster 
{
    class ThreadParam
    {
        private BroadcastReceiver brokenreceiver;
        private List<BroadcastReceiver> ReceiverCollection;
        private WCFMessageServer m_DortelorMessageserver;
        private List<BroadcastReceiver> BadReceiverCollection;
        public ThreadParam()
        {
            // The held receiver is created once here and starts with the IPC protocol; the
            // Brokenreceiver setter only copies values into it.
            brokenreceiver = new BroadcastReceiver(ReceiverProtocolType.IPC);
        }
        public BroadcastReceiver Brokenreceiver
        {
            get 
            {
                return brokenreceiver;
            }
            // Copies ID, address, protocol and security mode rather than storing value, so the
            // getter returns this separate object, not the one passed in; a null value throws.
            set
            {
                brokenreceiver.ReceiverID = value.ReceiverID;
                brokenreceiver.EndpointAdress = value.EndpointAdress;
                brokenreceiver.ReceiverProtocol = value.ReceiverProtocol;
                brokenreceiver.Securitymode = value.Securitymode;
            }
        }
        public List<BroadcastReceiver> ReceiverCollection1
        {
            get
            {
                return ReceiverCollection;
            }
            // Stores the reference itself, so changes to the list are shared with the caller.
            set
            {
                ReceiverCollection = value;
            }
        }
        public WCFMessageServer DortelorMessageserver
        {
            get 
            {
                return m_DortelorMessageserver;
            }
            set 
            {
                m_DortelorMessageserver = value;
            }
        }
        public List<BroadcastReceiver> BadReceiverCollection1
        {
            get
            {
                return BadReceiverCollection;
            }
            set
            {
                BadReceiverCollection = value;
            }
        }
    }


}
