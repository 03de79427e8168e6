/*
 * Event data holding a subscriber's name and identifier as settable strings, null until assigned.
 */
using System;

namespace VelriRex.Messaging.Common
{
    public class SubscriberEventArgs : EventArgs
    {
        public String SubscriberName
        {
            get;
            set;
        }

        public String SubscriberIdentifier
        {
            get;
            set;
        }
    }
}
