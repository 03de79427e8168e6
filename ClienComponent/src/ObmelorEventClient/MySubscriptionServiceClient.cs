/*
 * A WCF duplex client for the subscription service. The constructors pass straight to
 * DuplexClientBase, and the helpers use only the binding-plus-address form. Each contract method
 * is implemented explicitly and forwards to the channel, so callers reach it only through the
 * interface. Subscribe is the only method that rewraps errors.
 */
using System;
using System.ServiceModel;

namespace ClienComponent.ObmelorEventClient
{
    public class MySubscriptionServiceClient : DuplexClientBase<ClienComponent.IMySubscriptionService>, ClienComponent.IMySubscriptionService
    {
        public MySubscriptionServiceClient(InstanceContext callbackInstance) : base(callbackInstance) { }

        public MySubscriptionServiceClient(InstanceContext callbackInstance, string endpointConfigurationName) :
            base(callbackInstance, endpointConfigurationName) { }

        public MySubscriptionServiceClient(InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) :
            base(callbackInstance, endpointConfigurationName, remoteAddress) { }

        public MySubscriptionServiceClient(InstanceContext callbackInstance, string endpointConfigurationName, EndpointAddress remoteAddress) :
            base(callbackInstance, endpointConfigurationName, remoteAddress) { }

        /// <summary>
        /// Used by every transport helper. The binding chooses transport and security, and the
        /// InstanceContext holds the callback object.
        /// </summary>
        public MySubscriptionServiceClient(InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
            base(callbackInstance, binding, remoteAddress) { }

        // subscription service proxy invokes server method, adds new obmelor event receiver into server
        void ClienComponent.ISubscriptionService.Subscribe(string eventOperation)
        {
            // Both endpoint-not-found and general communication failures become
            // ApplicationException with the same message, so callers of Subscribe catch that type
            // rather than WCF exceptions.
            try
            {
                base.Channel.Subscribe(eventOperation);

            }
            catch (EndpointNotFoundException ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            catch (CommunicationException ex1)
            {
                throw new System.ApplicationException(ex1.Message);
            }
        }

        // subscription service proxy invokes server method, unregister obmelor receiver object
        void ClienComponent.ISubscriptionService.Unsubscribe(string eventOperation)
        {
            // Unlike Subscribe, WCF exceptions from Unsubscribe and the send methods reach the
            // caller unchanged.
            base.Channel.Unsubscribe(eventOperation);
        }

        bool ClienComponent.ISubscriptionService.SendDataToServer(Guid Indentifier, ClienComponent.AlertData e)
        {
            return base.Channel.SendDataToServer(Indentifier, e);
        }

        bool ClienComponent.ISubscriptionService.SendCodedMessageDataToServer(Guid Indentifier, ClienComponent.CaCodedMessageDataWCF e)
        {
            return base.Channel.SendCodedMessageDataToServer(Indentifier, e);
        }
    }
}
