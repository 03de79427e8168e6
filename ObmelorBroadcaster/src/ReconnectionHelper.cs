/*
 * Restores a broken broadcast receiver by probing its endpoint and, once it is reachable, building
 * and subscribing a replacement that joins the shared receiver list. reconnect acts only while
 * that list is empty, and it runs trytoconnect on the calling thread, which makes up to four
 * attempts ten seconds apart. Each attempt asks iscmsUp whether the endpoint answers: net.pipe
 * addresses pass at once, and net.tcp addresses get a TCP connect probe through Connect and
 * ConnectCallBack, which share a static wait handle and error field. reestablishconnectionwithcms
 * then copies the broken receiver's settings into a new receiver, wires its alerts to the message
 * server and adds it unless its ID is already listed.
 */
using VelriRex.Logging;
using CardAccess.Settings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ClienComponent;

namespace ObmelorBroadcaster
{
    class ReconnectionHelper
    {
        /// <summary>
        /// May be null, so every log call checks it and IsInfoEnabled first.
        /// </summary>
        private static ILog Log = Logger.GetLogger<ReconnectionHelper>();
        /// <summary>
        /// Held for the whole of reconnect, so concurrent reconnect calls run one after another,
        /// including all the sleeps inside trytoconnect.
        /// </summary>
        public static object lockObj = new object();
        /// <summary>
        /// Result of the latest connect probe: ConnectCallBack sets it to the failure, or leaves it
        /// null on success, and Connect clears it before each probe.
        /// </summary>
        static Exception asynexception = null;
        /// <summary>
        /// Signalled by ConnectCallBack when a probe finishes; Connect resets it before starting
        /// and waits on it with a timeout. Like the error field, it is shared by every Connect
        /// call.
        /// </summary>
        private static ManualResetEvent waitob = new ManualResetEvent(false);
       /// <summary>
       /// Blocks the caller while it retries. The ThreadParam built below is used only in the log
       /// line, while trytoconnect receives the original broken receiver.
       /// </summary>
       public static void reconnect(BroadcastReceiver brokenreceiver, List<BroadcastReceiver> ReceiverCollection, WCFMessageServer DortelorMessageserver)
        {
            ThreadParam threadparam=new ThreadParam();
            threadparam.Brokenreceiver = brokenreceiver;
            threadparam.ReceiverCollection1 = ReceiverCollection;
            threadparam.DortelorMessageserver = DortelorMessageserver;
            lock (lockObj)
            {
                // A non-empty collection means some receiver is already present, so nothing is
                // attempted.
                if (ReceiverCollection.Count == 0)
                {
                    if (Log != null && Log.IsInfoEnabled)
                    {
                        Log.Info(string.Format(@" - reconnect - {0}", threadparam)); 
                    }
                    trytoconnect(threadparam, brokenreceiver);
                }

            }

        }
       /// <summary>
       /// Writes msg to the Windows event log under the source name CMS, and swallows any exception
       /// so that logging cannot fail the caller.
       /// </summary>
       public static void WriteEventLogEntry(string msg, EventLogEntryType entType)
       {


           try
           {
               EventLog.WriteEntry("CMS", msg, entType);

           }
           catch { }

       }
        /// <summary>
        /// Tries to rebuild the broken connection
        /// </summary>
        /// <param name="threadparam">The reconnection parameters</param>
        private static void trytoconnect(object threadparam, BroadcastReceiver brokenreceiver)
        {
            // The old receiver is closed first and any error is ignored, because only its settings
            // are needed afterwards.
            try
            {
                brokenreceiver.close();
            }
            catch { }
            // Locking the broken receiver object keeps two retry loops for the same object from
            // overlapping.
            lock (brokenreceiver)
            {
                List<BroadcastReceiver> ReceiverCollection = ((ThreadParam)threadparam).ReceiverCollection1;
                WCFMessageServer DortelorMessageserver = ((ThreadParam)threadparam).DortelorMessageserver;
                  // Four attempts. Every failed attempt sleeps ten seconds, the last one included,
                  // so a full failure takes at least 40 seconds plus probe time and then returns
                  // without reporting it.
                  for (int i = 0; i < 4; i++)
                  {
                      #region "tryToconnect"
                      if (iscmsUp(brokenreceiver.EndpointAdress))
                      {
                          #region Recreate NetPipe broadcastreceiver
                          bool result = reestablishconnectionwithcms(brokenreceiver, ReceiverCollection, DortelorMessageserver);
                          if (Log != null && Log.IsInfoEnabled)
                          {
                              Log.Info(string.Format(@" - reestablishconnectionwithcms - returnresult: {0}", result)); 
                          }
                          // true is also returned when the ID was already in the collection, so
                          // the loop stops in that case too.
                          if (result == true)
                          {
                              return;
                          }
                          #endregion
                      }
                      else
                      {
                          if (Log != null && Log.IsInfoEnabled)
                          {
                              Log.Info(@" - trytoconnect -> !iscmsUp"); 
                          }
                      }
                      System.Threading.Thread.Sleep(10 * 1000);

                      #endregion
                  }
            }


        }


        /// <summary>
        /// Try to reconnect the broken net.pipe or net.tcp broadcast receiver
        /// </summary>
        /// <param name="brokenreceiver"> The receiver that is broken</param>
        /// <returns></returns>
        private static bool reestablishconnectionwithcms(BroadcastReceiver brokenreceiver, List<BroadcastReceiver> ReceiverCollection, WCFMessageServer DortelorMessageserver)
        {

            // The replacement takes the broken receiver's protocol, ID, address and security mode,
            // so it targets the same endpoint.
            BroadcastReceiver receiver = new BroadcastReceiver(brokenreceiver.ReceiverProtocol);
            receiver.ReceiverID = brokenreceiver.ReceiverID;
            receiver.EndpointAdress = brokenreceiver.EndpointAdress;
            receiver.Securitymode = brokenreceiver.Securitymode;
            receiver.GlobalbroadcastAlert += new GlobalbroadcastAlertDelegate(DortelorMessageserver.receiver_GlobalbroadcastAlert);
            receiver.GlobalbroadcastCoddedMessageAlert += new GlobalbroadcastCoddedMessageDelegate(DortelorMessageserver.receiver_GlobalbroadcastCoddedMessageAlert);
            try
            {
                // The class-wide lock makes the ID check and the add one step for callers of this
                // method, so two replacements with the same ID cannot both be added this way.
                lock (typeof(ReconnectionHelper))
                {
                    if (receiver != null)
                    {
                        if (isnnotalreadyConnected(brokenreceiver, ReceiverCollection))
                        {

                            // An exception from activating or subscribing goes to the catch below,
                            // and the receiver is then not added.
                            receiver.Active();
                            receiver.Subscribe("");
                            addtoReceivercollection(receiver, ReceiverCollection);

                        }
                    }
                }

            }
            catch (Exception e)
            {
                if (Log != null && Log.IsInfoEnabled)
                {
                    Log.Info(@" - reestablishconnectionwithcms -" + e.Message);
                }
                try
                {
                    receiver.close();
                }
                catch { }
                // false makes trytoconnect sleep and try again.
                return false;
            }
            // Reached both after adding the receiver and when its ID was already present.
            return true;
        }

        /// <summary>
        /// Returns true when no receiver in the collection has the broken receiver's ID, and an
        /// empty collection gives true. The scan is linear and runs under the list's own lock, the
        /// same lock addtoReceivercollection takes.
        /// </summary>
        private static bool isnnotalreadyConnected(BroadcastReceiver brokenreceiver, List<BroadcastReceiver> ReceiverCollection)
        {

            #region  lock ReceiverCollection
            lock (ReceiverCollection)
            {
                foreach (BroadcastReceiver backuptoconnectviareceiver in ReceiverCollection)
                {
                    if (backuptoconnectviareceiver.ReceiverID == brokenreceiver.ReceiverID)
                    {
                        return false;
                    }
                }
                return true;
            }
            #endregion
        }

        /// <summary>
        /// Add a new rebuilded receiver to a receiver collection
        /// </summary>
        /// <param name="receiver"> receiver that should be added </param>
        /// <param name="ReceiverCollection"> Receiver collection where the receiver is added</param>
        private static void addtoReceivercollection(BroadcastReceiver receiver, List<BroadcastReceiver> ReceiverCollection)
        {
            lock (ReceiverCollection)
            {
                ReceiverCollection.Add(receiver);
            }
        }

        public static bool iscmsUp(string endpoint)
        {

            string[] endpoinadressarr = endpoint.Split(':');
            if (endpoinadressarr[0] != null)
            {
                #region Check if is a net.pipe connection
                if (endpoinadressarr[0] == "net.pipe")
                {
                    return true;
                }
                #endregion

            }
            // An address with fewer than three ':'-separated parts throws IndexOutOfRangeException
            // here; a host name is resolved to an IPv4 address and a path after the port is ignored.
            if ((endpoinadressarr[1] != null) && (endpoinadressarr[2]!=null)) 
            {
               #region check if is a net.tcp connection and try to see if the CMS is active
                try
                {
                    // Drops the two slashes that follow the scheme.
                    string hostpart = endpoinadressarr[1].Remove(0,2);
                    IPAddress IP;
                    if (!IPAddress.TryParse(hostpart, out IP))
                    {
                        // Only an IPv4 address is taken. If there is none, IP stays null and the
                        // IPEndPoint constructor throws, which the catch turns into false.
                        IP = Array.Find(Dns.GetHostAddresses(hostpart), a => a.AddressFamily == AddressFamily.InterNetwork);
                    }
                    // Anything after the port, such as a service path, is cut off at the first
                    // slash.
                    int port = Convert.ToInt32(endpoinadressarr[2].Split('/')[0]);
                    return Connect(new IPEndPoint(IP, port), 4000);
                }
                catch
                {
                    return false;
                }
               #endregion
            }
            return false;
        }

        /// <summary>
        /// try to connect to something that is listening
        /// if succec return true
        /// if fail return false
        /// </summary>
        /// <param name="remoteEndPoint">a host number(ex:127.0.0.1 and a port(e.g 8000)</param>
        /// <param name="timeoutMSec">a timeout value</param>
        /// <returns>returns true if succec or false if not</returns>
        public static bool Connect(IPEndPoint remoteEndPoint, int timeoutMSec)
        {


            string host = Convert.ToString(remoteEndPoint.Address);
            int port = remoteEndPoint.Port;



            // Both shared fields are reset before each probe so a previous result is not read. The
            // connection only tests reachability and is closed in every branch.
            waitob.Reset();
            asynexception = null;

            TcpClient tcpclient = new TcpClient();
            //begin to connect
            tcpclient.BeginConnect(host, port, new AsyncCallback(ConnectCallBack), tcpclient);


            //wait
            if (waitob.WaitOne(timeoutMSec, false))
            {
                tcpclient.Close();

                // A signal with no recorded error means EndConnect completed and the client was
                // connected.
                if (asynexception == null)
                {
                    //connect succec
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                //time out
                tcpclient.Close();
                // On timeout the client is closed, which makes the pending callback end with an
                // error; a finished probe closes its client above.
                return false;
            }

        }
        /// <summary>
        /// Helper function for connect
        /// </summary>
        /// <param name="ar"></param>
        private static void ConnectCallBack(IAsyncResult ar)
        {
            try
            {
                // Runs on a thread-pool thread when BeginConnect completes.
                TcpClient tcpClient = ar.AsyncState as TcpClient;

                // Client is null once the waiting side has closed the client after a timeout;
                // EndConnect is then skipped and the probe is recorded as failed.
                if (tcpClient.Client != null)
                {
                    tcpClient.EndConnect(ar);
                }
                if (!tcpClient.Connected)
                {
                    asynexception = new Exception();
                }
                return;
            }
            catch (Exception e)
            {
                asynexception = e;
                return;
            }
            finally
            {
                // Signalled on every path, so a waiting Connect wakes as soon as the attempt ends.
                waitob.Set();
            }
        }
    }
}
