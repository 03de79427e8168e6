/*
 * Keeps one client connection from this process to its own messaging server over a named pipe.
 * That connection carries alerts and coded messages received from other servers into the local
 * server. connect resolves the first address of this host, reads the pipe port from the settings
 * file, and queues activation and subscription on the thread pool. The static ConnectionStatus
 * flag becomes true only after that succeeds, and both send methods do nothing until then. Send
 * failures are reported through the status event, not thrown.
 */
using System;
using ClienComponent;
using System.Threading;
using System.Net;
using CardAccess.Settings;

namespace CentralMessagingServer
{
    class SelfconnectonHelper
    {
        public delegate void StatusMessageHandler(object sender, string message);
        public static event StatusMessageHandler OnStatusMessageHandler = null;
        static BroadcastReceiver receiver;
        private static void OnStatusMessage(string message)
        {
            if (OnStatusMessageHandler != null)
                OnStatusMessageHandler(null, message);
        }
            
        static bool ConnectionStatus = false;
      
        static string IpcPort;
        static string OwnIp;
        public static void connect()
        {
            // Takes the first address DNS returns for this host name; whether that is IPv4 or IPv6
            // depends on the order the resolver returns.
            OwnIp =( Dns.GetHostByName(Dns.GetHostName()).AddressList[0]).ToString();
            CardAccessSettings Settings = new CardAccessSettings();
            Settings.LoadEsfFile();
            // If the conversion throws, IpcPort keeps its previous value. On the first call that
            // value is null, and the address then ends in a bare slash.
            try
            {
                IpcPort = Convert.ToString(Settings.MessagingNETPIPEPort);
            }
            catch
            {
            }
            receiver = new BroadcastReceiver(ReceiverProtocolType.IPC);
            receiver.EndpointAdress = "net.pipe://" + OwnIp + "/" + IpcPort;
            receiver.Securitymode = CMSSecurityMode.NoAuthentication;
            WaitCallback InvokeConnectMethod = new WaitCallback(proxy => InvokeConnect(proxy as BroadcastReceiver));
            //begin invokation
            Action<BroadcastReceiver> queueUpConnect = delegate(BroadcastReceiver proxyData)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(InvokeConnectMethod, proxyData);
            };
            OnStatusMessage("ConnectQueueUP : " + receiver.EndpointAdress);
            queueUpConnect(receiver);
        }
        private static void InvokeConnect(BroadcastReceiver broadcastReceiver)
        {
            try
            {
                if (broadcastReceiver != null)
                {

                    OnStatusMessage("InvokeConnect : " + broadcastReceiver.EndpointAdress);

                    broadcastReceiver.Active();

                    broadcastReceiver.Subscribe(string.Empty);
                    // Set only here and never reset, so after one success the send methods keep
                    // trying and report each later failure per message.
                    ConnectionStatus = true;
                }
            }
            catch (Exception ex)
            {
                OnStatusMessage("InvokeConnect failed : " + ex.Message);
            }
        }


        internal static void broadcastCoddedMessageAlertThruCms(CaCodedMessageDataWCF e)
        {
            if (ConnectionStatus)
            {
                if (receiver != null)
                {
                    try
                    {
                        // Every relayed message is sent with Guid.Empty as its identifier.
                        receiver.SendCodedMessageDataToServer(Guid.Empty, e);
                    }
                    catch (Exception ex)
                    {
                        OnStatusMessage("SendCodedMessageDataToServer failed : " + ex.Message);
                    }
                }
            }
        }

        internal static void broadcastAlertThruCms(AlertData e)
        {
            if (ConnectionStatus)
            {
                if (receiver != null)
                {
                    try
                    {
                        receiver.SendDataToServer(Guid.Empty, e);
                    }
                    catch (Exception ex)
                    {
                        OnStatusMessage("SendDataToServer failed : " + ex.Message);
                    }
                }
            }
        }

    }
}
