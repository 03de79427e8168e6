/*
 * Builds a NetNamedPipeBinding duplex proxy to the subscription service, either unsecured or with
 * transport security. The interface methods then forward straight to that proxy. No explicit Open
 * is made, so WCF opens the channel on the first call.
 */
namespace ClienComponent
{
    using System;
    using System.Linq;
    using System.ServiceModel;
    using System.Net.Sockets;
    using System.IdentityModel.Selectors;
    using ClienComponent.ObmelorEventClient;
    using System.Security.Principal;

    internal class IpcHelper : ICommunication
    {
        /// <summary>
        /// Set only by the MakeClient variants and used by the forwarding methods without a null
        /// check, so MakeClient must come first.
        /// </summary>
        private IMySubscriptionService m_Proxy;

        /// <summary>
        /// Every mode except NoAuthentication, Certificate included, gets named-pipe transport
        /// security, which authenticates with the process's Windows identity. No credentials are
        /// set here.
        /// </summary>
        public void MakeClient(string EndpoindAddress, object callbackinstance, CMSSecurityMode securitymode)
        {
            if (securitymode == CMSSecurityMode.NoAuthentication)
            {
                MakeClientforNoAuthentication(EndpoindAddress, callbackinstance); return;
            }
            else
            {
                MakeClientforTransportSecurity(EndpoindAddress, callbackinstance);
            }
        }

        public void MakeClientforNoAuthentication(string EndpoindAddress, object callbackinstance)
        {
            //make a ipc binding object
            NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);

            //create a endpoint address that receiver data from(client)
            //make a proxy object
            EndpointAddress remoteAddress = new EndpointAddress(EndpoindAddress);

            // The InstanceContext carries the callback object that receives the server's IMyEvents
            // pushes.
            InstanceContext _instanceContext = new InstanceContext(callbackinstance);
            m_Proxy = new MySubscriptionServiceClient(_instanceContext, binding, remoteAddress);
        }

        public void MakeClientforTransportSecurity(string EndpoindAddress, object callbackinstance)
        {
            NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
            // Messages on the pipe are both encrypted and signed.
            binding.Security.Transport.ProtectionLevel =
                System.Net.Security.ProtectionLevel.EncryptAndSign; // encyrpt signature enabled

            //create a endpoint address that receiver data from(client)
            EndpointAddress remoteAddress = new EndpointAddress(EndpoindAddress);

            //make a proxy object
            InstanceContext _instanceContext = new InstanceContext(callbackinstance);
            m_Proxy = new MySubscriptionServiceClient(_instanceContext,
                binding, remoteAddress);
        }

        /// <summary>
        /// Tries Close, and on communication or timeout errors falls back to Abort. Other
        /// exceptions are ignored.
        /// </summary>
        public void Close()
        {
            if (m_Proxy != null)
            {
                try
                {
                    ((MySubscriptionServiceClient)m_Proxy).Close();
                }
                catch (CommunicationException ex)
                {
                    ((MySubscriptionServiceClient)m_Proxy).Abort();
                }
                catch (TimeoutException ex)
                {
                    ((MySubscriptionServiceClient)m_Proxy).Abort();
                }
                catch
                {
                }
            }
        }

        public void Subscribe(string eventOperation)
        {
            m_Proxy.Subscribe(eventOperation);
        }

        public void UnSubscribe(string eventOperation)
        {
            m_Proxy.Unsubscribe(eventOperation);
        }

        public bool SendDataToServer(Guid Indentifier, AlertData e)
        {
            return m_Proxy.SendDataToServer(Indentifier, e);
        }

        public bool SendCodedMessageDataToServer(Guid Indentifier, CaCodedMessageDataWCF e)
        {
            return m_Proxy.SendCodedMessageDataToServer(Indentifier, e);
        }
    }
}
