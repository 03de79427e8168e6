/*
 * Keeps the broadcast receivers alive by probing them again and again on a background loop.
 * Keepactiveclients blocks its caller and checks every 10 seconds whether a livetest pass is
 * running, queuing one on the thread pool when none is. Each livetest runs until the shared Cancel
 * flag is set, and every 5 seconds it re-subscribes each live receiver. A receiver that fails is
 * moved from the live list to the bad list, and every bad receiver is passed to
 * ReconnectionHelper.reconnect. The lists are the ones WCFMessageServer owns, and both classes
 * lock the live list while changing it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using VelriRex.Logging;
using VelriRex.Messaging;

namespace ObmelorBroadcaster
{
    internal class ClientActiveHelper
    {
        /// <summary>
        /// The logger is checked for null before every use below, so a missing logger only silences
        /// logging.
        /// </summary>
        private static ILog Log = Logger.GetLogger<ClientActiveHelper>();
        /// <summary>
        /// Shared stop flag read by both loops here; WCFMessageServer sets it in Disconnect and
        /// CleanUp, and the loops see it only when they wake from their sleeps, which can be up to
        /// 10 seconds later.
        /// </summary>
        public static bool Cancel { get; set; } = false;
        /// <summary>
        /// Set to true by livetest when it starts and reset in its finally block; Keepactiveclients
        /// and WCFMessageServer.Connect read it to avoid starting a second pass.
        /// </summary>
        public static bool LivetestLoopRunning { get; private set; }

        #region Constractor

        /// <summary>
        /// With the constructor private, the class is used only through its static members.
        /// </summary>
        private ClientActiveHelper()
        {
            LivetestLoopRunning = false;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Runs until Cancel is true, so it must be called on a dedicated thread, as Connect does.
        /// </summary>
        public static void Keepactiveclients(
            List<ClienComponent.BroadcastReceiver> ReceiverCollection,
            List<ClienComponent.BroadcastReceiver> BadReceiverCollection,
            WCFMessageServer DortelorMessageserver)
        {
            // Each call queues livetest as a thread-pool work item rather than running it inline,
            // so this loop keeps its 10-second rhythm.
            var newThread = new Action<ThreadParam>((callbackData) =>
            {
                var eventthread = new WaitCallback((data) =>
                {
                    livetest(data as ThreadParam);
                });
                ThreadPool.QueueUserWorkItem(eventthread, callbackData);
            });
            // One parameter object is shared by every queued pass, so all passes work on the same
            // list instances the server owns.
            var p = new ThreadParam
            {
                ReceiverCollection1 = ReceiverCollection,
                DortelorMessageserver = DortelorMessageserver,
                BadReceiverCollection1 = BadReceiverCollection
            };

            while (ClientActiveHelper.Cancel == false)
            {
                // The flag is raised by livetest itself, so a pass queued but not yet started
                // still reads as not running here.
                if (!LivetestLoopRunning)
                {
                    newThread(p);
                }

                Thread.Sleep(10000);
            }
        }

        /// <summary>
        /// Works as one long-lived pass. Errors inside an iteration are logged and the loop goes
        /// on, and only an error outside the loop ends the pass early.
        /// </summary>
        private static void livetest(object threadparam)
        {
            try
            {
                if (Log != null)
                {
                    if (Log.IsInfoEnabled)
                    {
                        Log.Info(" - livetest - start");
                    }
                }

                LivetestLoopRunning = true;
                List<ClienComponent.BroadcastReceiver> RC = ((ThreadParam)threadparam).ReceiverCollection1;
                WCFMessageServer iMServer = ((ThreadParam)threadparam).DortelorMessageserver;
                List<ClienComponent.BroadcastReceiver> BRC = ((ThreadParam)threadparam).BadReceiverCollection1;
                while (!ClientActiveHelper.Cancel)
                {
                    try
                    {
                        // The resubscribe pass is skipped while a broadcast has been flagged and
                        // bad receivers exist. For example, with two bad receivers and a broadcast
                        // just sent, this iteration does nothing, the flag is cleared below, and
                        // the next iteration 5 seconds later runs the pass.
                        if (WCFMessageServer.Isbroadcasting == false || BRC.Count == 0)
                        {
                            // This is the same list and lock object WCFMessageServer uses for its
                            // broadcasts, so probing and sending never overlap.
                            lock (RC)
                            {
                                // The list is copied into an array sized to its current count so
                                // receivers can be removed from RC inside the loop.
                                var rci = new ClienComponent.BroadcastReceiver[RC.Count];
                                RC.CopyTo(rci);
                                foreach (ClienComponent.BroadcastReceiver br in rci)
                                {
                                    if (br != null)
                                    {
                                        bool osb = true;
                                        try
                                        {
                                            // The subscribe call serves as the liveness probe: a
                                            // thrown exception is what marks the receiver as
                                            // failed.
                                            br.Subscribe("t");
                                            // A successful probe clears any bad-list entries with
                                            // the same endpoint address.
                                            BRC.RemoveAll(b => b.EndpointAdress == br.EndpointAdress);
                                            br.Subscribed = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            if (Log != null)
                                            {
                                                if (Log.IsInfoEnabled)
                                                {
                                                    Log.Info("livetest - br.Subscribe('t') ex.Message: " + ex.Message);
                                                }
                                            }
                                            br.Subscribed = false;
                                            osb = false;
                                        }

                                        if (osb == false)
                                        {
                                            // Bad receivers are unique by endpoint address, so a
                                            // receiver that fails repeatedly is added only once.
                                            if (BRC.Find(b => b.EndpointAdress == br.EndpointAdress) == null)
                                            {
                                                BRC.Add(br);
                                            }

                                            // Removing from RC here is allowed because the loop
                                            // walks the array copy, not the list.
                                            RC.Remove(br);
                                        }
                                    }
                                    else
                                    {
                                        // A null entry ends the pass.
                                        break;
                                    }
                                }
                            }

                            // The bad list is walked after the lock on RC is released; reconnect
                            // receives the live list and the server.
                            if (BRC.Count != 0)
                            {
                                foreach (ClienComponent.BroadcastReceiver item in BRC)
                                {
                                    ReconnectionHelper.reconnect(item, RC, iMServer);
                                }
                            }
                        }

                        // Clearing the flag here means a broadcast postpones the resubscribe pass
                        // by at most one iteration.
                        WCFMessageServer.Isbroadcasting = false;
                        Thread.Sleep(5000);
                    }
                    catch (Exception ex)
                    {
                        if (Log != null)
                        {
                            if (Log.IsInfoEnabled)
                            {
                                Log.Info(" - livetest - while-loop ex.Message: " + ex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors that escape the inner loop go to the Windows event log under the source
                // "livetest".
                System.Diagnostics.EventLog.WriteEntry("livetest", ex.Message);
            }
            finally
            {
                // Resetting the flag lets the next 10-second check in Keepactiveclients queue a
                // fresh pass.
                LivetestLoopRunning = false;
            }
        }

        static void DortelorMessageserver_CmsStatusReceived(object sender, DataEventArgs e)
        {
        }
        #endregion
    }
}
