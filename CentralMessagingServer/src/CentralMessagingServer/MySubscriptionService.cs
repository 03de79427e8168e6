/*
 * Exposes the WCF subscription contract through one shared service instance, so every client sees
 * the same subscription state. Each IMySubscriptionService operation is implemented explicitly and
 * handed directly to the SubscriptionManager<IMyEvents> base class. The two send operations pass
 * alert data or coded message data along with a Guid.
 */
using System;
using System.Linq;
using ServiceModelEx;
using ClienComponent;
using System.ServiceModel;

namespace CentralMessagingServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class MySubscriptionService : SubscriptionManager<IMyEvents>, IMySubscriptionService
    {
        #region ISubscriptionService Members

        void ISubscriptionService.Subscribe(string eventOperation)
        {
            base.Subscribe(eventOperation);
        }

        void ISubscriptionService.Unsubscribe(string eventOperation)
        {
            base.Unsubscribe(eventOperation);
        }
        bool ISubscriptionService.SendDataToServer(Guid Indentifier, AlertData e)
        {
            return base.SendDataToServer(Indentifier, e);
        }


    
        bool ISubscriptionService.SendCodedMessageDataToServer(Guid Indentifier, CaCodedMessageDataWCF e)
        {
            return base.SendCodedMessageDataToServer(Indentifier, e);
        }

        #endregion
    }
}
