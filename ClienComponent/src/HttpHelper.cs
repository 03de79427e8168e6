/*
 * Builds a WSDualHttpBinding duplex proxy to the subscription service for one of three security
 * modes. Unlike the TCP and named-pipe helpers, each variant ends by fixing a callback listen
 * address and opening the proxy inside MakeClient, so connection errors surface there. The
 * remaining methods forward directly to the proxy built here. The callback object passed in
 * receives server pushes through IMyEvents.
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

    internal class HttpHelper : ICommunication
    {
        /// <summary>
        /// Assigned only by the MakeClient variants. Subscribe, UnSubscribe and the send methods
        /// use it without a null check, so MakeClient must run first.
        /// </summary>
        private IMySubscriptionService m_Proxy;

        /// <summary>
        /// Each mode maps to exactly one builder and returns at once. A value outside the three
        /// leaves the proxy unset.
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
            //make a http binding object
            WSDualHttpBinding binding = new WSDualHttpBinding(WSDualHttpSecurityMode.None);
            //create a endpoint address that receiver data from(client)
            //make a proxy object
            EndpointAddress remoteAddress = new EndpointAddress(EndpoindAddress);

            // Wrapping the callback object in an InstanceContext is what lets the server invoke
            // its IMyEvents methods on this client.
            InstanceContext _instanceContext = new InstanceContext(callbackinstance);
            m_Proxy = new MySubscriptionServiceClient(_instanceContext, binding, remoteAddress);

            // Also opens the proxy. A failure aborts it and propagates out of MakeClient.
            DualHttpHelper.SetClientBaseAddress<IMySubscriptionService>((MySubscriptionServiceClient)m_Proxy);
        }

        public void MakeClientForWindowsAuthentication(string EndpoindAddress, object callbackinstance)
        {
            // Message security on the dual HTTP binding, with Windows credentials supplied below.
            System.ServiceModel.Channels.Binding binding = new WSDualHttpBinding(WSDualHttpSecurityMode.Message);
            EndpointAddress remoteAddress = new EndpointAddress(EndpoindAddress);

            InstanceContext _instanceContext = new InstanceContext(callbackinstance);

            m_Proxy = new MySubscriptionServiceClient(_instanceContext,
                binding, remoteAddress);

            NetworkCredential networkCredential = new NetworkCredential();
            networkCredential.Domain = remoteAddress.Uri.DnsSafeHost;
            // The user name and password come from appSettings. A missing key yields null.
            networkCredential.UserName = System.Configuration.ConfigurationManager.AppSettings["CmsClientWindowsUserName"];
            networkCredential.Password = System.Configuration.ConfigurationManager.AppSettings["CmsClientWindowsUserPassword"];
            ((MySubscriptionServiceClient)m_Proxy).ClientCredentials.Windows.ClientCredential = networkCredential;

            // The credentials must be set before this call, because the proxy opens here and the
            // values are taken up when it opens.
            DualHttpHelper.SetClientBaseAddress<IMySubscriptionService>((MySubscriptionServiceClient)m_Proxy);
        }


        public void MakeClientForCertificateAuthentication(string EndpoindAddress, object callbackinstance)
        {
            // Message security with a user name and password as the client credential, while the
            // server proves itself with its certificate.
            WSDualHttpBinding binding = new WSDualHttpBinding(WSDualHttpSecurityMode.Message);
            binding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;
            // The fixed DNS identity must match the name in the server's certificate, or the
            // connection is refused.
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

            // Runs after the credentials and validator are set, since opening the proxy here fixes
            // its channel factory settings.
            DualHttpHelper.SetClientBaseAddress<IMySubscriptionService>((MySubscriptionServiceClient)m_Proxy);
        }

        /// <summary>
        /// Tries a graceful Close first. A communication or timeout error falls back to Abort so
        /// the channel is still torn down, and any other exception is ignored.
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
        /// Subscribe failures arrive as ApplicationException from the proxy class. The other calls
        /// pass WCF exceptions through unchanged.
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
