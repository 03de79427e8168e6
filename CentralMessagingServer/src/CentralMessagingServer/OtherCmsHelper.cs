/*
 * Connects this server to the other messaging servers listed in CMSServers.xml and relays their
 * broadcasts into the local server. Connect first starts the local named-pipe link through
 * SelfconnectonHelper and then loads the server list into the static CMSList. It builds a
 * BroadcastReceiver for each entry and routes that receiver's alerts and coded messages to
 * SelfconnectonHelper, which sends them on locally. Each receiver is activated and subscribed on a
 * thread-pool thread. Receivers that connect are kept in ReceiverCollection under a lock. Status
 * text from both helpers reaches subscribers of OnStatusMessageHandler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Threading;
using ClienComponent;
using CardAccess.Settings;


namespace CentralMessagingServer
{
    public class OtherCmsHelper
    {
        public delegate void StatusMessageHandler(object sender, string message);
        /// <summary>
        /// Raised with a null sender. Handlers run on the thread that produced the message, which
        /// includes thread-pool threads while connecting.
        /// </summary>
        public static event StatusMessageHandler OnStatusMessageHandler;
        /// <summary>
        /// Holds only the receiver built in the latest loop pass. Each queued work item gets its
        /// own reference as state, so reassigning this field does not affect receivers already
        /// queued.
        /// </summary>
        static BroadcastReceiver receiver = null;
        /// <summary>
        /// Holds only the receivers that activated and subscribed successfully. It is written from
        /// thread-pool threads, which is why InvokeConnect locks it.
        /// </summary>
        static List<BroadcastReceiver> ReceiverCollection = new List<BroadcastReceiver>();
        /// <summary>
        /// LoadCMSCMS adds to this list and nothing clears it, so a second Connect call loads each
        /// entry again and connects it twice.
        /// </summary>
        static List<CMS> CMSList = new List<CMS>();
        private static void OnStatusMessage(string message)
        {
            if (OnStatusMessageHandler != null)
                OnStatusMessageHandler(null, message);
        }
        /// <summary>
        /// Each call adds another handler to SelfconnectonHelper's status event, so after n calls
        /// each of its messages is reported n times.
        /// </summary>
        public static void Connect()
        {
            SelfconnectonHelper.OnStatusMessageHandler += new SelfconnectonHelper.StatusMessageHandler(SelfconnectonHelper_OnStatusMessageHandler);
            // This call only queues the local pipe connection. The remote receivers below may
            // connect first, and SelfconnectonHelper drops any messages they relay until its own
            // connection succeeds.
            SelfconnectonHelper.connect();
            LoadCMSCMS();
            foreach (CMS cms in CMSList)
            {
                // The protocol comparisons are exact, while VerifyAddress only checks the prefix.
                // For example, "https" passes validation, matches none of these branches and falls
                // through to the net.tcp default.
                if (cms.Protocol == "net.tcp")
                {
                    receiver = new BroadcastReceiver(ReceiverProtocolType.TCP);
                    receiver.EndpointAdress = cms.Protocol + "://" + cms.Ip + ":" + cms.Port;
                    receiver.Securitymode = cms.Authentication;
                    receiver.GlobalbroadcastAlert += new GlobalbroadcastAlertDelegate(receiver_GlobalbroadcastAlert);
                    receiver.GlobalbroadcastCoddedMessageAlert += new GlobalbroadcastCoddedMessageDelegate(receiver_GlobalbroadcastCoddedMessageAlert);                    
                }
                else if (cms.Protocol == "http")
                {
                    receiver = new BroadcastReceiver(ReceiverProtocolType.Http);
                    receiver.EndpointAdress = cms.Protocol + "://" + cms.Ip + ":" +cms.Port ;
                    receiver.Securitymode = cms.Authentication;
                    receiver.GlobalbroadcastAlert += new GlobalbroadcastAlertDelegate(receiver_GlobalbroadcastAlert);
                    receiver.GlobalbroadcastCoddedMessageAlert += new GlobalbroadcastCoddedMessageDelegate(receiver_GlobalbroadcastCoddedMessageAlert);
                }
                else if (cms.Protocol == "net.pipe")
                {
                    receiver = new BroadcastReceiver(ReceiverProtocolType.IPC);
                    receiver.EndpointAdress =cms.Protocol  + "://" +cms.Ip + "/" +cms.Port;
                    receiver.Securitymode = cms.Authentication;
                    receiver.GlobalbroadcastAlert += new GlobalbroadcastAlertDelegate(receiver_GlobalbroadcastAlert);
                    receiver.GlobalbroadcastCoddedMessageAlert += new GlobalbroadcastCoddedMessageDelegate(receiver_GlobalbroadcastCoddedMessageAlert);
                }
                else
                {
                    // Handles protocols that passed VerifyAddress but matched no branch exactly,
                    // or entries with no Protocol element; the scheme is forced to net.tcp.
                    receiver = new BroadcastReceiver(ReceiverProtocolType.TCP);
                    receiver.EndpointAdress = "net.tcp://" + cms.Ip + ":" + cms.Port;
                    receiver.Securitymode = cms.Authentication;
                    receiver.GlobalbroadcastAlert += new GlobalbroadcastAlertDelegate(receiver_GlobalbroadcastAlert);
                    receiver.GlobalbroadcastCoddedMessageAlert += new GlobalbroadcastCoddedMessageDelegate(receiver_GlobalbroadcastCoddedMessageAlert);
                }

                receiver.ReceiverID = cms.CMSID;
                // The receiver is passed as work-item state rather than captured in the lambda, so
                // each thread-pool call works on the receiver from its own loop pass.
                WaitCallback InvokeConnectMethod = new WaitCallback(proxy => InvokeConnect(proxy as BroadcastReceiver));
                //begin invokation
                Action<BroadcastReceiver> queueUpConnect = delegate(BroadcastReceiver proxyData)
                {
                    System.Threading.ThreadPool.QueueUserWorkItem(InvokeConnectMethod, proxyData);
                };
                queueUpConnect(receiver);
                // Logged as soon as the work is queued, before any connection attempt has been
                // made.
                OnStatusMessage("ConnectQueueUP , " + receiver.ToString());
            }
        }
        private static void SelfconnectonHelper_OnStatusMessageHandler(object sender, string message)
        {
            OnStatusMessage(message);
        }



        /// <summary>
        /// A receiver whose Active or Subscribe call throws is logged and dropped with no retry.
        /// Only receivers that succeed are added to ReceiverCollection.
        /// </summary>
        private static void InvokeConnect(BroadcastReceiver broadcastReceiver)
        {
            try
            {
                if (broadcastReceiver != null)
                {
                    OnStatusMessage("InvokeConnect : " + broadcastReceiver.ToString());
                    broadcastReceiver.Active();
                    broadcastReceiver.Subscribe(string.Empty);
                    lock (ReceiverCollection)
                    {
                        ReceiverCollection.Add(broadcastReceiver);
                    }
                }
            }
            catch (Exception ex)
            {
                OnStatusMessage("InvokeConnect failed : " + (broadcastReceiver != null ? broadcastReceiver.ToString() : string.Empty) + " , " + ex.Message);
            }
        }
        /// <summary>
        /// Reads CMSServers.xml from the executing assembly's folder; if the file is missing,
        /// CMSList stays empty and no status message is sent. Each child of each CMSServers element
        /// becomes one entry. Its Protocol, Ip, Port and Authentication children are matched by
        /// name, and any other children are ignored. Any XML or IO error stops loading, keeps the
        /// entries already added, and is reported through OnStatusMessage.
        /// </summary>
        private static void LoadCMSCMS()
        {

            OnStatusMessage("Loading CMS ... ");


            string configfile = "CMSServers.xml";
            
            try
            {
                string configpath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location)), configfile);
                if (!File.Exists(configpath))
                {
                    return;
                }
                XmlDocument xdoc = new XmlDocument();
                // A null resolver keeps the loader from fetching any external DTD or entity the
                // file references.
                xdoc.XmlResolver = null;
                xdoc.Load(configpath);
                XmlNodeList NetComponentCollectionNode = xdoc.GetElementsByTagName("CMSServers");
                foreach (XmlNode NetComponentCollectionNodeItem in NetComponentCollectionNode)
                {
                    foreach (XmlNode nodeitem in NetComponentCollectionNodeItem.ChildNodes)
                    {
                        CMS CMSobj = new CMS();
                        // An entry with no Protocol element keeps a null Protocol but is still
                        // added, and Connect then treats it as net.tcp. An empty Protocol text
                        // fails VerifyAddress.
                        bool validProtocol = true;
                        // Element order matters here: a Protocol that fails VerifyAddress stops
                        // the scan, so later elements are never read, and the entry is reported
                        // and skipped.
                        foreach (XmlNode Elenodeitem in nodeitem.ChildNodes)
                        {
                            if (Elenodeitem.Name == "Protocol")
                            {
                                CMSobj.Protocol = Elenodeitem.InnerText;
                                if (!VerifyAddress(CMSobj.Protocol))
                                {
                                    validProtocol = false;
                                    break; //this break will break foreach (XmlNode Elenodeitem in nodeitem.ChildNodes)
                                }
                            }
                            else if (Elenodeitem.Name == "Ip")
                            {
                                CMSobj.Ip = Elenodeitem.InnerText;
                            }
                            else if (Elenodeitem.Name == "Port")
                            {
                                CMSobj.Port = Elenodeitem.InnerText;
                            }
                            else if (Elenodeitem.Name == "Authentication")
                            {
                                // Unknown or differently cased text, such as
                                // "windowsauthentication", becomes NoAuthentication.
                                string securitytype = Elenodeitem.InnerText;
                                if (securitytype == "NoAuthentication")
                                {
                                    CMSobj.Authentication = CMSSecurityMode.NoAuthentication;
                                }
                                else if (securitytype == "WindowsAuthentication")
                                {
                                    CMSobj.Authentication = CMSSecurityMode.NTLM;
                                }
                                else if (securitytype == "CertificateAuthentication")
                                {
                                    CMSobj.Authentication = CMSSecurityMode.Certificate;
                                }
                                else
                                {
                                    CMSobj.Authentication = CMSSecurityMode.NoAuthentication;
                                }
                            }
                        }
                        if (validProtocol)
                        {
                            CMSList.Add(CMSobj);
                        }
                        else
                        {
                            OnStatusMessage("Unsupported CMS protocol : " + CMSobj.Protocol);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                OnStatusMessage("Loading CMS failed : " + ex.Message);
            }
        }
        

       
        /// <summary>
        /// Does a case-sensitive prefix check. "HTTP" fails, while "https" passes.
        /// </summary>
        static bool VerifyAddress(string address)
        {
            if (address.StartsWith("http"))
            {
                return true;
            }
            else if (address.StartsWith("net.tcp"))
            {
                return true;
            }
            else if (address.StartsWith("net.pipe"))
            {
                return true;
            }
            return false;


        }



        /// <summary>
        /// Handler for coded messages from a remote server. It passes them to the local server
        /// through SelfconnectonHelper, which drops them while the local connection is not yet
        /// established.
        /// </summary>
        public static void receiver_GlobalbroadcastCoddedMessageAlert(CaCodedMessageDataWCF e)
        {
            SelfconnectonHelper.broadcastCoddedMessageAlertThruCms( e);
        }

        /// <summary>
        /// Same relay path for plain alerts, going through
        /// SelfconnectonHelper.broadcastAlertThruCms.
        /// </summary>
        public static void receiver_GlobalbroadcastAlert(AlertData e)
        {
            SelfconnectonHelper.broadcastAlertThruCms(e);
        }

    }

}
