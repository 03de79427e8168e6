/*
 * Keeps one lazily made SubscriberObject, named by this assembly's full name, and uses it to send
 * alert data to the server with code 1234 and an empty string. BroadcastAlert returns the send
 * result, or false when no active subscriber can be had; Subscriber hands out the same object,
 * creating the dispatcher on first read.
 */
using VelriRex.Messaging;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.EventActionProcessor.Otis
{
    class EventDispatcher
    {
        private SubscriberObject _subscriber;
        private static EventDispatcher _singleton;
        private EventDispatcher()
        {
            _subscriber = new SubscriberObject(GetType().Assembly.FullName);
        }

        public static bool BroadcastAlert(caAlertData alert)
        {
            bool persitRes = false;
            if (_singleton != null && _singleton._subscriber != null && _singleton._subscriber.Active)
            {
                persitRes = _singleton._subscriber.SendToServer(1234, "", alert);
            }
            else
            {
                // When there is no active subscriber, a fresh dispatcher replaces any earlier one,
                // and its subscriber is switched on before the send.
                _singleton = new EventDispatcher();
                if (_singleton._subscriber != null)
                {
                    _singleton._subscriber.Active = true;
                    if (_singleton._subscriber != null && _singleton._subscriber.Active)
                    {
                        persitRes = _singleton._subscriber.SendToServer(1234, "", alert);
                    }
                }
            }
            return persitRes;
        }

        public static SubscriberObject Subscriber
        {
            get
            {
                if (_singleton == null)
                {
                    _singleton = new EventDispatcher();
                }
                return _singleton._subscriber;
            }
        }
    }//~end of class
}
