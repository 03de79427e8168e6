using System;

namespace VelriRex.Messaging
{
    /// <summary>
    /// Remoting callback object a client hands to the server; because it derives from
    /// MarshalByRefObject, server calls on it run back in the client's process.
    /// </summary>
    public class SubscriberCallbackSink : MarshalByRefObject
    {
        public SubscriberCallbackSink()
        { }

        /// <summary>
        /// delegate object to server messages
        /// </summary>
        public event DataReceive OnDataReceive;

        /// <summary>
        /// Forwards a server message to local handlers; with no handlers attached the message is
        /// dropped.
        /// </summary>
        public void SendToClient(object sender, DataEventArgs sde)
        {
            //call  DataReceive Delegate
            DataReceive handler = OnDataReceive;
            if (handler != null) handler(sender, sde);
        }
    }
}
