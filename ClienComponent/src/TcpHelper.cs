/*
 * Builds a NetTcpBinding duplex proxy to the subscription service for one of three security modes.
 * It then forwards subscribe, unsubscribe and send calls directly to that proxy. The proxy is not
 * opened here, so WCF opens it on the first call and connection errors show up there. The callback
 * object passed in receives server pushes through IMyEvents.
 */
namespace ClienComponent
{
    using System;
    using System.Linq;
    using System.ServiceModel;
    using System.Net;
    using System.Net.Sockets;
    using System.ServiceModel.Description;
    using System.ServiceModel.Channels;
    using ClienComponent.ObmelorEventClient;

    internal class TcpHelper : ICommunication
    {
        /// <summary>
        /// Assigned only by the MakeClient variants. The forwarding methods dereference it without
        /// checking, so MakeClient must run first.
        /// </summary>
        private IMySubscriptionService m_Proxy;

        /// <summary>
        /// Each mode selects one builder and returns. Any other value leaves the proxy unset.
        /// </summary>
        public void MakeClient(string EndpoindAddress, object callbackinstance, CMSSecurityMode securitymode)
        {
            if (securitymode == CMSSecurityMode.NTLM)
            {
                MakeClientForWindowsAuthentication(EndpoindAddress, callbackinstance); return;
            }

            if (securitymode == CMSSecurityMode.NoAuthentication)
            {
                MakeClientForNoAuthentication(EndpoindAddress, callbackinstance); return;
            }

            if (securitymode == CMSSecurityMode.Certificate)
            {
                MakeClientForCertificateAuthentication(EndpoindAddress, callbackinstance); return;
            }
        }

        public void MakeClientForNoAuthentication(string EndpoindAddress, object callbackinstance)
        {
            //make a tcp binding object
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            //create a endpoint address that receiver data from(client)
            //make a proxy object
            EndpointAddress remoteAddress = new EndpointAddress(EndpoindAddress);

            // The InstanceContext hosts the callback object that the server calls through
            // IMyEvents.
            InstanceContext _instanceContext = new InstanceContext(callbackinstance);
            m_Proxy = new MySubscriptionServiceClient(_instanceContext, binding, remoteAddress);
        }

        public void MakeClientForWindowsAuthentication(string EndpoindAddress, object callbackinstance)
        {
            // Transport security with Windows authentication, encryption and signing. A reliable,
            // ordered session means messages are delivered in the order they were sent, and lost
            // ones are resent.
            System.ServiceModel.Channels.Binding binding = new NetTcpBinding(SecurityMode.Transport);

            ((System.ServiceModel.NetTcpBinding)binding).Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;

            ((NetTcpBinding)binding).Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign;

            ((NetTcpBinding)binding).ReliableSession.Enabled = true;
            ((NetTcpBinding)binding).ReliableSession.Ordered = true;

            EndpointAddress remoteAddress = new EndpointAddress(EndpoindAddress);

            InstanceContext _instanceContext = new InstanceContext(callbackinstance);
            m_Proxy = new MySubscriptionServiceClient(_instanceContext,
                    binding, remoteAddress);

            NetworkCredential networkCredential = new NetworkCredential();
            networkCredential.Domain = remoteAddress.Uri.DnsSafeHost;
            networkCredential.UserName = System.Configuration.ConfigurationManager.AppSettings["CmsClientWindowsUserName"];
            networkCredential.Password = System.Configuration.ConfigurationManager.AppSettings["CmsClientWindowsUserPassword"];
            ((MySubscriptionServiceClient)m_Proxy).ClientCredentials.Windows.ClientCredential = networkCredential;
        }


        public void MakeClientForCertificateAuthentication(string EndpoindAddress, object callbackinstance)
        {
            // TLS-protected TCP where the server authenticates with its certificate, and the
            // client's user name and password travel in the message.
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.TransportWithMessageCredential);
            binding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;
            // The fixed DNS identity must match the name in the server certificate, or the call is
            // refused.
            EndpointAddress remoteAddress = new EndpointAddress(
                new Uri(EndpoindAddress),
                EndpointIdentity.CreateDnsIdentity("MyServerCert5"));
            InstanceContext _instanceContext = new InstanceContext(callbackinstance);

            m_Proxy = new MySubscriptionServiceClient(_instanceContext,
                    binding, remoteAddress);

            ((MySubscriptionServiceClient)m_Proxy).ChannelFactory.Credentials.UserName.UserName = System.Configuration.ConfigurationManager.AppSettings["CmsClientUserName"];
            ((MySubscriptionServiceClient)m_Proxy).ChannelFactory.Credentials.UserName.Password = System.Configuration.ConfigurationManager.AppSettings["CmsClientUserPassword"];
            ((MySubscriptionServiceClient)m_Proxy).ChannelFactory.Credentials.ServiceCertificate.Authentication.CertificateValidationMode =
            System.ServiceModel.Security.X509CertificateValidationMode.Custom;

            ((MySubscriptionServiceClient)m_Proxy).ChannelFactory.Credentials.ServiceCertificate.Authentication.CustomCertificateValidator =
            new ClientComponent.MyX509Validator();
        }

        /// <summary>
        /// Close is tried first, with Abort as the fallback on communication or timeout errors so
        /// the connection is still released. Other exceptions are ignored.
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

        /// <summary>
        /// Subscribe failures surface as ApplicationException, while the remaining forwarded calls
        /// let WCF exceptions through as they are.
        /// </summary>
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
