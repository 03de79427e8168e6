/*
 * Runs a singleton message hub that relays data packets between remote message servers and locally
 * registered subscribers. Packets from servers (through the DataReceived handler attached in
 * AddServer) and from clients (through SendDataToServer) are put on one static queue. A background
 * thread drains that queue under a read lock and copies each message into the private queue of
 * every live subscriber except its sender. Each subscriber then delivers on its own thread through
 * its callback. RegisterSubscriber and UnregisterSubscriber change the subscriber list under the
 * matching write lock. CleanUpBeforeClose must be the last call, because it stops every one of
 * these threads through shared static flags.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Timers;
using System.IO;
using System.Reflection;
using System.Security.Permissions;

using VelriRex.Messaging.Common;
using CardAccess.Settings;
using VelriRex.InfoLogger;

using VelriRex.Logging;
using Logger = VelriRex.Logging.Logger;

namespace VelriRex.Messaging
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets remoting callers get a proxy, so calls run on this one
    /// object inside the hosting process instead of on a copy. The only instance comes from
    /// Instance, because the constructor is private.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand)]
    public class PublisherObject : MarshalByRefObject, DortelorDistComm
    {
        /// <summary>
        /// Message servers added through AddServer. Every server-facing method walks this list in
        /// order.
        /// </summary>
        private List<DortelorMessageServer> fServers;
        /// <summary>
        /// Counts calls to OnServerData, whatever the packet holds. It is read through
        /// AlertFromServers.
        /// </summary>
        private long fAlertsFromServers;
        /// <summary>
        /// Counts every call to SendDataToServer, including calls it rejects. It is read through
        /// AlertFromClients.
        /// </summary>
        private long fAlertsFromClients;

        /// <summary>
        /// Thread that runs ProcessClientDataQueue. CanClose and CleanUpBeforeClose look at whether
        /// it is still alive.
        /// </summary>
        private Thread tpmsg;
        /// <summary>
        /// One-second timer that compares threadUpdateTime with the current time to find a stalled
        /// queue thread.
        /// </summary>
        private System.Timers.Timer messageThreadWatchDog;

        /// <summary>
        /// Set on every pass of ProcessClientDataQueue and read by MessageThreadWatchDogElapsed, so
        /// its age shows how long the current pass has run.
        /// </summary>
        private DateTime threadUpdateTime = DateTime.Now;

        /// <summary>
        /// Status file kept next to the executing assembly. gentimer_Elapsed rewrites it.
        /// </summary>
        private string eventStsLogFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "EventStatus.txt");

        private System.Timers.Timer gentimer;
        /// <summary>
        /// The queue thread takes the read side while it fans out one message. RegisterSubscriber
        /// and UnregisterSubscriber take the write side while they change _list, so the list never
        /// changes during a fan-out.
        /// </summary>
        private ReaderWriterLockSlim rwl;
        /// <summary>
        /// Pool of two-slot argument arrays filled in the constructor. OnServerData and
        /// OnClientData borrow from it for ISynchronizeInvoke.Invoke. _lockObj guards every Pop and
        /// Push.
        /// </summary>
        private Stack<Object[]> _objectStack;
        private object _lockObj;

        /// <summary>
        /// Subscriber list shared by all instances. Apart from reads of Count, it is only touched
        /// while rwl is held.
        /// </summary>
        private static List<SubscriberData> _list = new List<SubscriberData>();
        /// <summary>
        /// Single inbound queue for messages bound to subscribers. SendDataToClient fills it and
        /// ProcessClientDataQueue empties it.
        /// </summary>
        private static ConcurrentQueue<MessageData> _ClientQueue = new ConcurrentQueue<MessageData>();

        /// <summary>
        /// Loop condition for the queue thread and for every SubscriberData thread. Setting it
        /// false in StopClientProcess ends all of them.
        /// </summary>
        private static Boolean ObjectState = true;
        /// <summary>
        /// Once true, SendDataToClient drops new messages. Only CleanUpBeforeClose can still
        /// enqueue its final packet.
        /// </summary>
        private static Boolean cleanupStage = false;

        /// <summary>
        /// Queue length left after the most recent dequeue. It is written to the status file every
        /// ten seconds.
        /// </summary>
        private static int _eventCount = 0;

        /// <summary>
        /// Settings loaded by ReadCaSettings. ChangeServiceState changes and saves them.
        /// </summary>
        private static CardAccess.Settings.CardAccessSettings caSettings = null;
        private ILog Log;

        /// <summary>
        /// Per-subscriber mailbox. It has its own queue and worker thread, so a slow or failing
        /// callback holds up only its own subscriber and never the shared fan-out thread.
        /// </summary>
        [Serializable]
        private class SubscriberData : IDisposable
        {
            private bool fDead;
            private DataReceive fEventPointer;

            private Thread tProcessQueue;
            private ConcurrentQueue<MessageData> fQueue;
            private MessageData _message;
            private DataEventArgs _msg;

            private ILog Log;

            /// <summary>
            /// Stops the worker and empties the queue. It is called while RegisterSubscriber or
            /// UnregisterSubscriber hold the write lock, so each call can keep that lock for up to
            /// one second.
            /// </summary>
            public void Dispose()
            {

                if (tProcessQueue != null && tProcessQueue.IsAlive)
                {
                    // Clearing the flag makes the worker loop quit at its next check. PushData
                    // also stops accepting messages from this point on.
                    SubscriberDataObjectState = false;
                    // Waits at most one second. A callback that is blocked longer leaves the
                    // thread running while Dispose goes on.
                    tProcessQueue.Join(1000);
                }

                MessageData data;
                // The count is taken once at the start, so the loop runs a fixed number of times
                // even if PushData adds items meanwhile.
                for (int count = 0, cnt = fQueue.Count; count < cnt; count++)
                {
                    fQueue.TryDequeue(out data);
                }
                GC.SuppressFinalize(this);
            }

            private string fSubscriberName = "";
            private Guid fSubscriberId = Guid.Empty;
            /// <summary>
            /// Volatile, so the worker thread sees the false value written by Dispose on another
            /// thread rather than a cached true.
            /// </summary>
            private volatile bool SubscriberDataObjectState = true;


            /// <summary>
            /// The worker thread starts before the constructor returns. Messages pushed right after
            /// construction are picked up without any further call.
            /// </summary>
            public SubscriberData(string SubscriberName, Guid SubscriberId, DataReceive EventPointer)
            {
                Log = Logger.GetLogger<PublisherObject.SubscriberData>();
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("SubscriberData() constructor started.");
                }
                fSubscriberName = SubscriberName;
                fSubscriberId = SubscriberId;
                fEventPointer = EventPointer;

                fQueue = new ConcurrentQueue<MessageData>();
                tProcessQueue = new Thread(fThread_DoWork);
                // Below-normal priority keeps subscriber delivery from starving the shared queue
                // thread and the rest of the process.
                tProcessQueue.Priority = ThreadPriority.BelowNormal;
                tProcessQueue.Name = "fThread_DoWork Thread";

                tProcessQueue.Start();
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("SubscriberData() constructor completed.");
                }
            }

            /// <summary>
            /// Polls the private queue every two milliseconds and hands each message to the
            /// subscriber's callback. Five failed callbacks in total mark the subscriber dead and
            /// end the thread.
            /// </summary>
            private void fThread_DoWork()
            {
                // This counter is never reset after a successful delivery, so failures add up over
                // the subscriber's whole life. For example, failures on messages 3, 40, 41, 90 and
                // 200 kill it on the fifth.
                int invocationErrorOccurrenceCount = 0;

                // The loop needs both the global flag and this subscriber's flag. Shutting down
                // the publisher or disposing the subscriber is enough to stop it.
                while (ObjectState && SubscriberDataObjectState)
                {
                    Thread.Sleep(2);
                    if (fQueue.Count > 0)
                    {
                        try
                        {
                            // The message is dequeued before delivery. A message whose callback
                            // throws is not retried.
                            fQueue.TryDequeue(out _message);
                            _msg = new DataEventArgs(_message.Data);
                            try
                            {
                                // Dead is checked again at delivery time. Messages already queued
                                // when the subscriber was marked dead are then dropped instead of
                                // delivered.
                                if (!Dead && this.SubscriberId != _message.SenderId)
                                {
                                    // The callback gets a null sender. For a remote subscriber
                                    // this call crosses the channel and can block this thread
                                    // until it returns or throws.
                                    EventPointer(null, _msg);
                                }
                            }
                            catch (Exception)
                            {
                                // The one-second pause after each failure slows retries to an
                                // unreachable subscriber. Reaching the limit therefore takes at
                                // least five seconds.
                                Thread.Sleep(1000);
                                invocationErrorOccurrenceCount++;
                                if (invocationErrorOccurrenceCount >= 5)
                                {
                                    // A dead subscriber stays in _list, and PushData keeps it out
                                    // of fan-out. It is removed and disposed only by the next
                                    // RegisterSubscriber or UnregisterSubscriber.
                                    Dead = true;
                                    if (Log != null)
                                    {
                                        Log.ErrorFormat("[SubscriberId: {0}, SubscriberName: {1}] - fThread_DoWork() setting subscriber to dead",
                                                                      fSubscriberId, fSubscriberName);
                                    }
                                    // Leaving the loop ends this thread for good. Anything still
                                    // queued waits for Dispose to drain it.
                                    break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (Log != null)
                            {
                                Log.ErrorFormat("[SubscriberId: {0}, SubscriberName: {1}] - fThread_DoWork() external try catch ErrorMessage: {2}, Error: {3}",
                                                                  fSubscriberId, fSubscriberName, ex.Message, ex);
                            }
                        }
                    }
                }
            }


            public string SubscriberName { get { return fSubscriberName; } }
            public Guid SubscriberId { get { return fSubscriberId; } }
            public DataReceive EventPointer { get { return fEventPointer; } }
            public bool Dead { get { return fDead; } set { fDead = value; } }
            /// <summary>
            /// Number of messages waiting for this subscriber. It is read without a lock, so it is
            /// only a snapshot.
            /// </summary>
            public int CountEventMsg { get { return fQueue.Count; } }

            /// <summary>
            /// Called by the fan-out thread. It queues the packet only while the subscriber has not
            /// been disposed; otherwise it only logs at info level. Exceptions are logged and not
            /// thrown back to the fan-out loop.
            /// </summary>
            public void PushData(MessageData DataPacket)
            {
                try
                {
                    if (SubscriberDataObjectState)
                    {
                        fQueue.Enqueue(DataPacket);
                    }
                    else if (Log != null && Log.IsInfoEnabled)
                    {
                        Log.Info(string.Format("PushData - SubscriberDataObjectState: {0}, SubscriberName: {1}, SubscriberId: {2}, fQueue.Count: {3}",
                                          SubscriberDataObjectState, SubscriberName, SubscriberId, fQueue.Count));
                    }
                }
                catch (Exception ex)
                {
                    if (Log != null)
                    {
                        Log.Error(string.Format("PushData - SubscriberId: {0}, SubscriberName: {1} - ex.Message: {2}, ex: {3}",
                                          fSubscriberId, fSubscriberName, ex.Message, ex));
                    }
                }
            }
        }
        /// <summary>
        /// Immutable pairing of a packet with the identifier of whoever sent it. The fan-out and
        /// delivery code compare that identifier with each SubscriberId so a sender does not get
        /// its own message back.
        /// </summary>
        private class MessageData
        {
            private Guid fSenderId;
            private DataPacket fData;

            public Guid SenderId { get { return fSenderId; } }
            public DataPacket Data { get { return fData; } }

            public MessageData(Guid SenderId, DataPacket Data)
            {
                fSenderId = SenderId;
                fData = Data;
            }
        }

        /// <summary>
        /// Backing field for Instance, created on the first read of Instance.
        /// </summary>
        public static PublisherObject serverobj = null;
        /// <summary>
        /// Starts the queue thread first and then loads settings. A failure in loading settings is
        /// logged here, and the thread keeps running.
        /// </summary>
        private void StartClientProcess()
        {
            try
            {
                tpmsg = new Thread(ProcessClientDataQueue);
                tpmsg.Priority = ThreadPriority.BelowNormal;
                tpmsg.Name = "ProcessClientDataQueue Thread";

                tpmsg.Start();
                // ReadCaSettings assigns caSettings before it loads the file. Even a failed load
                // leaves a non-null settings object for ChangeServiceState.
                ReadCaSettings();
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("StartClientProcess() ErrorMessage: {0} Error: {1}", ex.Message, ex);
                }
            }
        }


        /// <summary>
        /// Every ten seconds it overwrites the status file with the current _eventCount. File
        /// errors are swallowed so the timer thread never throws.
        /// </summary>
        void gentimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                using (var fs3 = new StreamWriter(eventStsLogFile, false))
                {
                    fs3.WriteLine(string.Format("Events Count: {0}", _eventCount));
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Warns when the queue thread has not started a new pass for more than eight seconds. For
        /// example, a last update 12.7 seconds ago logs "12", because the seconds are cut down to
        /// an int.
        /// </summary>
        private void MessageThreadWatchDogElapsed(object sender, ElapsedEventArgs e)
        {
            TimeSpan span = DateTime.Now.Subtract(threadUpdateTime);
            // A pass normally takes about two milliseconds. A gap this long means one fan-out is
            // stuck, for example waiting for the read lock while RegisterSubscriber disposes
            // subscribers, or the thread is no longer running.
            if (span.TotalSeconds > 8)
            {
                try
                {
                    if (Log != null && Log.IsWarnEnabled)
                    {
                        Log.WarnFormat("MessageThreadWatchDogElapsed() Messaging thread is blocked {0}", ((int)span.TotalSeconds).ToString());
                    }
                }
                finally
                {
                    // Re-enables the timer after a warning. The timer was created with AutoReset
                    // true, so it keeps firing every second either way.
                    messageThreadWatchDog.Enabled = true;
                }
            }
        }
        private void StopClientProcess()
        {
            // ObjectState is static, so this single assignment stops the queue thread and every
            // subscriber worker thread.
            ObjectState = false;
        }

        /// <summary>
        /// Loads the settings file and then applies its service switches to the local services.
        /// </summary>
        private void ReadCaSettings()
        {
            caSettings = new CardAccessSettings();
            caSettings.LoadEsfFile();

            ChangeLocalServiceMode();
        }

        /// <summary>
        /// Sets each enabled service to start automatically. Services that are switched off are
        /// left with their current start mode. One failure skips the services after it and is only
        /// logged.
        /// </summary>
        private void ChangeLocalServiceMode()
        {
            try
            {
                if (caSettings.EnableVideoService) { ServiceManager.SetServiceStartMode("CardAccess_DVR", "Automatic"); }
                if (caSettings.EnableWirelessLockService) { ServiceManager.SetServiceStartMode("CardAccess_WirelessLock", "Automatic"); }
                if (caSettings.EnableTelratixService) { ServiceManager.SetServiceStartMode("CardAccess_TelratixInt", "Automatic"); }
                if (caSettings.EnableScriptingService) { ServiceManager.SetServiceStartMode("CardAccess_Scripting", "Automatic"); }
                if (caSettings.EnableEventActionService) { ServiceManager.SetServiceStartMode("CardAccess_EventAction", "Automatic"); }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("ChangeLocalServiceMode() Error : {0}", ex);
                }
            }
        }

        /// <summary>
        /// Body of the queue thread. Each pass dequeues one message and copies it into every live
        /// subscriber mailbox except the sender's, then logs who received it.
        /// </summary>
        private void ProcessClientDataQueue()
        {
            MessageData _message = null;
            while (ObjectState)
            {
                // Stamped before the sleep on every pass, so the watchdog measures the length of a
                // single pass rather than the time between messages.
                threadUpdateTime = DateTime.Now;
                Thread.Sleep(2);
                // Count is checked first so the read lock is taken only when there is work to do.
                if (_ClientQueue.Count > 0)
                {
                    try
                    {
                        // The read lock is held across the whole fan-out. A register or unregister
                        // call waits until this message has been handed to all subscribers, and
                        // the fan-out never sees a list that is only half changed.
                        rwl.EnterReadLock();
                        _ClientQueue.TryDequeue(out _message);
                        // Records how many messages are still waiting after this dequeue, for the
                        // status file.
                        _eventCount = _ClientQueue.Count;
                        try
                        {
                            string subData = string.Empty;
                            // Delivery here only enqueues. A slow subscriber costs this loop
                            // almost nothing, because the real callback runs on that subscriber's
                            // own thread.
                            foreach (SubscriberData var in _list)
                            {
                                // The outbound counter goes up once for every subscriber in the
                                // list, including dead ones and the sender, not only for those
                                // that receive the message.
                                PerformanceMonitoring.IncrementMessagingOutbound();
                                try
                                {
                                    // Messages from servers carry Guid.Empty as sender, so every
                                    // live subscriber gets them. A client message skips only the
                                    // subscriber registered under the same Guid.
                                    if (!var.Dead && var.SubscriberId != _message.SenderId)
                                    {
                                        var.PushData(_message);
                                        // Builds a " | "-separated list of the recipients for the
                                        // log line. For example, two recipients give "A(guid1) |
                                        // B(guid2)".
                                        if (string.IsNullOrEmpty(subData))
                                        {
                                            subData = string.Format("{0}({1})", var.SubscriberName, var.SubscriberId);
                                        }
                                        else
                                        {
                                            subData += string.Format(" | {0}({1})", var.SubscriberName, var.SubscriberId);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (Log != null)
                                    {
                                        Log.ErrorFormat("ProcessClientDataQueue() Error while publishing to Subscriber[Dead: {0}, SubscriberId: {1}, SubscriberName: {2}]. Setting subscriber to Dead. Error: {3}",
                                                                         var.Dead, var.SubscriberId, var.SubscriberName, ex);
                                    }
                                    // A subscriber whose enqueue throws is marked dead at once and
                                    // skipped by later fan-outs, unlike the five-failure rule in
                                    // the worker thread.
                                    var.Dead = true;
                                }
                            }
                            if (Log != null)
                            {
                                // With debug logging on, only packets whose payload is caAlertData
                                // are logged in full. Other payloads log nothing, because the info
                                // branch runs only when this whole condition is false.
                                if (Log.IsDebugEnabled && _message != null && _message.Data != null && _message.Data.DataObject != null)
                                {
                                    // The recipient list fills the {30} slot of the format string.
                                    caAlertData caAlert = (_message.Data.DataObject as caAlertData);
                                    if (caAlert != null && Log != null && Log.IsDebugEnabled)
                                    {
                                        Log.DebugFormat("ProcessClientDataQueue() publishing to Subscribers[{30}]" +
                                                      "caAlertData[AckOpr: {0}, AckTStamp: {1}, Arch: {2}, Badge: {3}, BadgeUseCtrl: {4}, caObjectID: {5}, Cat: {6}, Class: {7}, Description: {8}, " +
                                                      "DeviceNo: {9}, DeviceType: {10}, EDate: {11}, EventCode: {12}, FacNo: {13}, HasPhoto: {14}, HasVideo: {15}, HowHandled: {16}, " +
                                                      "IsObmelorConnection: {17}, Name: {18}, Pending: {19}, PersonId: {20}, PnlNo: {21}, Priority: {22}, RespReq: {23}, SeqNo: {24}, " +
                                                      "ServerId: {25}, Status: {26}, Tag: {27}, EventChangeType: {28}, UTCOffset: {29}]",
                                                      caAlert.aAckOpr, caAlert.aAckTStamp, caAlert.aArch, caAlert.aBadge, caAlert.aBadgeUseCtrl, caAlert.acaObjectID, caAlert.aCat, caAlert.aClass,
                                                      caAlert.aDescription, caAlert.aDeviceNo, caAlert.aDeviceType, caAlert.aEDate, caAlert.aEventCode, caAlert.aFacNo, caAlert.aHasPhoto, caAlert.aHasVideo,
                                                      caAlert.aHowHandled, caAlert.aIsObmelorConnection, caAlert.aName, caAlert.aPending, caAlert.aPersonId, caAlert.aPnlNo, caAlert.aPriority, caAlert.aRespReq,
                                                      caAlert.aSeqNo, caAlert.aServerId, caAlert.aStatus, caAlert.aTag, caAlert.EventChangeType, caAlert.UTCOffset, subData, Environment.NewLine);
                                    }
                                }
                                else if (Log.IsInfoEnabled)
                                {
                                    Log.Info("ProcessClientDataQueue() publishing to Subscribers[" + subData + "]");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (Log != null)
                            {
                                Log.ErrorFormat("ProcessClientDataQueue() QueueCount: {0}, ErrorMessage: {1}. Error: {2}", _ClientQueue.Count, ex.Message, ex);
                            }
                        }
                        finally
                        {
                            // The read lock is released in finally, so an error during fan-out
                            // cannot leave RegisterSubscriber and UnregisterSubscriber blocked
                            // forever.
                            rwl.ExitReadLock();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Log != null)
                        {
                            Log.ErrorFormat("ProcessClientDataQueue() ErrorMessage: {0}. Error: {1}", ex.Message, ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raised for each packet that arrives from a message server, after it has been queued for
        /// subscribers.
        /// </summary>
        public event DataReceive ServerData;
        /// <summary>
        /// Handler attached to each server's DataReceived by AddServer. It counts the packet,
        /// queues it for every subscriber, raises ServerData for local listeners, and then carries
        /// out any process or service command in the packet.
        /// </summary>
        protected virtual void OnServerData(object sender, DataEventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.Debug("OnServerData() started");
            }

            // The count goes up before any checks, so packets that are only warned about still
            // count.
            fAlertsFromServers++;

            if (e != null && e.DataPacket != null && e.DataPacket.DataObject != null)
            {
                caAlertData aData = (e.DataPacket.DataObject as caAlertData);
                if (aData != null)
                {
                    // An empty or "123" sequence number only logs a warning. The packet is still
                    // passed on.
                    if (string.IsNullOrEmpty(aData.aSeqNo) || aData.aSeqNo.Equals("123"))
                    {
                        if (Log != null && Log.IsWarnEnabled)
                        {
                            Log.WarnFormat("OnServerData() aSeqNo is empty or 123!. aSeqNo = {0}", aData.aSeqNo);
                        }
                    }
                }
            }

            // Guid.Empty as sender means no subscriber is excluded when this packet fans out.
            // Unlike the checks above, this line needs e to be non-null.
            SendDataToClient(Guid.Empty, e.DataPacket);

            // The delegate is copied into a local first, so a handler removed on another thread
            // cannot make the invocation list change while the loop runs.
            DataReceive EventHandler = ServerData;
            try
            {
                if (EventHandler != null)
                {
                    // Each handler is called on its own, so an exception in one handler is logged
                    // and the rest still run.
                    foreach (DataReceive somelocaldata in EventHandler.GetInvocationList())
                    {
                        // Handlers whose target implements ISynchronizeInvoke, such as a control,
                        // are run on the target's own thread through Invoke. The others run on the
                        // caller's thread.
                        ISynchronizeInvoke target = somelocaldata.Target as ISynchronizeInvoke;
                        // Borrows a pooled argument array. It goes back to the pool in finally
                        // even when the handler throws, so the pool does not run dry.
                        object[] _args = GetEventObj();

                        try
                        {
                            _args[0] = sender;
                            _args[1] = e;


                            if (target != null && target.InvokeRequired)
                            {
                                // Invoke is synchronous. This loop waits until the target's thread
                                // has run the handler.
                                target.Invoke(somelocaldata, _args);
                            }
                            else
                            {
                                somelocaldata(sender, e);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (Log != null)
                            {
                                //log this exception
                                Log.ErrorFormat("OnServerData() ErrorMessage - Inner: {0}, Error: {1}", ex.Message, ex);
                            }
                        }
                        finally
                        {
                            // The array keeps its sender and e until it is borrowed again.
                            PutEventObj(_args);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("OnServerData() ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                }
            }
            finally
            {
                // A full collection is forced after every server packet, whether or not a handler
                // threw.
                GC.Collect();
            }

            // Runs last, after subscribers and ServerData handlers have seen the packet. Any
            // process or service command acts only after that.
            DoSpecificAction(e);

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.Debug("OnServerData() completed");
            }
        }

        /// <summary>
        /// Handles process and service control commands. CommandText is read as
        /// "name|command|machine", and the command is carried out only when machine matches this
        /// computer.
        /// </summary>
        private void DoSpecificAction(DataEventArgs e)
        {
            try
            {
                if (e.DataPacket != null)
                {
                    int lCmdId = e.DataPacket.CommandId;
                    string lCmdData = e.DataPacket.CommandText;
                    // Cmd 77000 to start/stop a process
                    // Cmd 77001 This command is used to start/stop services
                    if (lCmdId == 77000 || lCmdId == 77001)
                    {
                        // Text with fewer than three pipe-separated parts throws on the missing
                        // index. The catch below logs it, and nothing is started or stopped.
                        string[] _args = lCmdData.Split('|');
                        string name = _args[0];
                        string cmd = _args[1];
                        string machineName = _args[2];
                        // The comparison ignores case. Only the local machine name is trimmed, so
                        // a target machine with a leading or trailing space never matches.
                        if (machineName.ToUpper() == System.Environment.MachineName.Trim().ToUpper())
                        {
                            // Only the exact text "START" starts the process. Any other command,
                            // including "start" in lower case, kills it. For example,
                            // "App|stop|HOSTA" on HOSTA kills App.
                            if (lCmdId == 77000)
                            {
                                if (cmd == "START") { ServiceManager.StartProcess(name); }
                                else { ServiceManager.KillProcess(name); }
                            }
                            if (lCmdId == 77001)
                            {
                                // "START" enables the service and records it in the settings.
                                // "RESTART" and "JUSTSTOP" act on the running service without
                                // changing its mode or the settings. Any other text disables it
                                // and records that.
                                if (cmd == "START")
                                {
                                    ServiceManager.ChangeServiceMode(name, true);
                                    ChangeServiceState(name, true);
                                }
                                else if (cmd == "RESTART")
                                {
                                    ServiceManager.RestartService(name);
                                }
                                else if (cmd == "JUSTSTOP")
                                {
                                    // Stops the service but leaves its start mode and the stored
                                    // settings alone, so it may start again by its configured
                                    // mode.
                                    ServiceManager.StopService(name);
                                }
                                else
                                {
                                    // Fallback branch. For example, "SvcA|STOP|HOSTA" on HOSTA
                                    // disables SvcA, and if SvcA is one of the two services named
                                    // in ChangeServiceState, its switch is also saved as off.
                                    ServiceManager.ChangeServiceMode(name, false);
                                    ChangeServiceState(name, false);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("DoSpecificAction() ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Keeps the settings file in step with a service that was switched on or off. Only the two
        /// service names tested here are stored. Any other name, or settings not yet loaded,
        /// changes nothing.
        /// </summary>
        private void ChangeServiceState(string serviceName, bool enable)
        {
            if (caSettings != null)
            {
                if (serviceName == "CardAccess_TelratixInt")
                {
                    caSettings.EnableTelratixService = enable;
                    caSettings.SaveEsfFile();
                }
                if (serviceName == "CardAccess_Scripting")
                {
                    caSettings.EnableScriptingService = enable;
                    caSettings.SaveEsfFile();
                }
            }
        }

        /// <summary>
        /// Raised after a subscriber is registered, while RegisterSubscriber still holds the write
        /// lock.
        /// </summary>
        public event SubscriberEventHandler SubscriberConnect;
        /// <summary>
        /// Calls each SubscriberConnect handler in turn, marshalling to ISynchronizeInvoke targets.
        /// Each handler's exception is logged on its own. The closing log line includes the list
        /// size after registration.
        /// </summary>
        protected virtual void OnSubscriberConnect(SubscriberEventArgs e)
        {
            if (Log != null)
            {
                string logMessage = string.Format("OnSubscriberConnect() started. SubscriberEventArgs[SubscriberIdentifier: {0}, SubscriberName: {1}]",
                                                           (e == null ? "NA" : e.SubscriberIdentifier), (e == null ? "NA" : e.SubscriberName));
                if (Log.IsInfoEnabled) { Log.Info(logMessage); }
            }
            try
            {
                // The handler runs inside the write lock. It must not call RegisterSubscriber or
                // UnregisterSubscriber, because the lock is created without recursion support and
                // re-entering it throws.
                SubscriberEventHandler EventHandler = SubscriberConnect;
                if (EventHandler != null)
                {
                    foreach (SubscriberEventHandler somelocaldata in EventHandler.GetInvocationList())
                    {
                        ISynchronizeInvoke target = somelocaldata.Target as ISynchronizeInvoke;
                        try
                        {
                            // Here a new argument array is made for each call rather than one
                            // taken from the pool.
                            if (target != null && target.InvokeRequired)
                            {
                                target.Invoke(somelocaldata, new Object[] { this, e });
                            }
                            else
                            {
                                somelocaldata(this, e);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (Log != null)
                            {
                                //log this exception
                                Log.ErrorFormat("OnSubscriberConnect() ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("OnSubscriberConnect() ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                }
            }
            if (Log != null)
            {
                string logMessage = string.Format("OnSubscriberConnect() completed. SubscriberEventArgs[SubscriberIdentifier: {0}, SubscriberName: {1}]",
                                                           (e == null ? "NA" : e.SubscriberIdentifier), (e == null ? "NA" : e.SubscriberName));
                // _list.Count is read without a lock. That is safe here only because the caller
                // still holds the write lock.
                logMessage += string.Format(", _list.Count: {0}", _list.Count);

                if (Log.IsInfoEnabled) { Log.Info(logMessage); }
            }
        }

        /// <summary>
        /// Raised after UnregisterSubscriber removes entries, with only the identifier filled in;
        /// SubscriberName stays unset.
        /// </summary>
        public event SubscriberEventHandler SubscriberDisconnect;
        /// <summary>
        /// Same dispatch pattern as OnSubscriberConnect, but it logs at debug level, and the
        /// caller's write lock is still held while handlers run.
        /// </summary>
        protected virtual void OnSubscriberDisconnect(SubscriberEventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("OnSubscriberDisconnect() started. SubscriberEventArgs[SubscriberIdentifier: {0}, SubscriberName: {1}]",
                                 (e == null ? "NA" : e.SubscriberIdentifier), (e == null ? "NA" : e.SubscriberName));
            }
            try
            {
                SubscriberEventHandler EventHandler = SubscriberDisconnect;
                if (EventHandler != null)
                {
                    foreach (SubscriberEventHandler somelocaldata in EventHandler.GetInvocationList())
                    {
                        ISynchronizeInvoke target = somelocaldata.Target as ISynchronizeInvoke;
                        try
                        {
                            if (target != null && target.InvokeRequired)
                            {
                                target.Invoke(somelocaldata, new Object[] { this, e });
                            }
                            else
                            {
                                somelocaldata(this, e);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (Log != null)
                            {
                                //log this exception
                                Log.ErrorFormat("OnSubscriberDisconnect() ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("OnSubscriberConnect() ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                }
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("OnSubscriberDisconnect() completed. SubscriberEventArgs[SubscriberIdentifier: {0}, SubscriberName: {1}]",
                                 (e == null ? "NA" : e.SubscriberIdentifier), (e == null ? "NA" : e.SubscriberName));
            }
        }

        /// <summary>
        /// Raised for every packet SendDataToServer gets past validation and the command switch,
        /// whatever the command.
        /// </summary>
        public event DataReceive ClientData;

        public event SubscriberEventHandler CmsDisconnect;

        /// <summary>
        /// Calls each ClientData handler with this object as sender, borrowing pooled argument
        /// arrays just as OnServerData does. A full collection is forced afterwards.
        /// </summary>
        protected virtual void OnClientData(DataEventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.Debug("OnClientData() started");
            }
            DataReceive EventHandler = ClientData;
            try
            {
                if (EventHandler != null)
                {
                    foreach (DataReceive somelocaldata in EventHandler.GetInvocationList())
                    {
                        ISynchronizeInvoke target = somelocaldata.Target as ISynchronizeInvoke;
                        object[] _args = GetEventObj();
                        try
                        {
                            // The sender is this publisher rather than the original client.
                            // Handlers cannot tell which client sent the packet from the sender
                            // argument.
                            _args[0] = this;
                            _args[1] = e;
                            if (target != null && target.InvokeRequired)
                            {
                                target.Invoke(somelocaldata, _args);
                            }
                            else
                            {
                                somelocaldata(this, e);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (Log != null)
                            {
                                //log this exception
                                Log.ErrorFormat("OnClientData() ErrorMessage - Inner: {0}, Error: {1}", ex.Message, ex);
                            }
                        }
                        finally
                        {
                            PutEventObj(_args);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("OnClientData() ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                }
            }
            finally
            {
                GC.Collect();
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.Debug("OnClientData() completed.");
            }
        }


        /// <summary>
        /// Private, so the object is created only through Instance. The lock, the argument pool and
        /// the server list must exist before StartClientProcess starts the queue thread, which uses
        /// the lock at once.
        /// </summary>
        private PublisherObject()
        {
            Log = Logger.GetLogger<PublisherObject>();
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("PublisherObject() Constructor started");
            }
            fServers = new List<DortelorMessageServer>();

            rwl = new ReaderWriterLockSlim();

            // Checks the queue thread once a second. The watchdog starts before the thread does.
            messageThreadWatchDog = new System.Timers.Timer(1000);
            messageThreadWatchDog.AutoReset = true;
            messageThreadWatchDog.Elapsed += new ElapsedEventHandler(MessageThreadWatchDogElapsed);
            messageThreadWatchDog.Enabled = true;

            _lockObj = new object();
            // 256 two-slot arrays are made ahead of time. Pop throws on an empty stack, so more
            // than 256 arrays borrowed at the same time would fail in GetEventObj.
            _objectStack = new Stack<Object[]>(256);
            for (int i = 0; i < 256; i++)
            {
                _objectStack.Push(new Object[2]);
            }

            // From here on the queue thread is running and draining _ClientQueue.
            StartClientProcess();

            // Status-file timer with a ten-second period.
            gentimer = new System.Timers.Timer(10000);
            gentimer.AutoReset = true;
            gentimer.Enabled = true;
            gentimer.Elapsed += new ElapsedEventHandler(gentimer_Elapsed);
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("PublisherObject() Constructor completed");
            }
        }

        public long AlertFromServers
        {
            get { return fAlertsFromServers; }
        }

        public long AlertFromClients
        {
            get { return fAlertsFromClients; }
        }

        /// <summary>
        /// Creates the single publisher on first read and returns the same object afterwards. There
        /// is no locking around the creation.
        /// </summary>
        public static PublisherObject Instance
        {
            get
            {
                if (serverobj == null) { serverobj = new PublisherObject(); }
                return serverobj;
            }
        }

        /// <summary>
        /// True when the queue thread was never created or has ended, for example after
        /// CleanUpBeforeClose.
        /// </summary>
        public bool CanClose
        {
            get
            {
                // The tpmsg != null test is already implied by the first test failing, so the
                // result is simply "no thread or thread ended".
                return (tpmsg == null || (tpmsg != null && !tpmsg.IsAlive));
            }
        }

        /// <summary>
        /// Count of registered entries, dead subscribers not yet removed included.
        /// </summary>
        public int SubscriberCount
        {
            get { return _list.Count; }
        }

        /// <summary>
        /// Turns on every server and sums up the outcome. For example, with three servers where two
        /// come up and one throws, it returns PartialSuccess. With no servers, or none that come
        /// up, it returns Failure.
        /// </summary>
        public ServerConnectionStates ConnectToServers()
        {
            int _cntSucc = 0;
            int _cntFail = 0;
            ServerConnectionStates state = ServerConnectionStates.Failure;
            foreach (DortelorMessageServer lServer in fServers)
            {
                if (lServer != null)
                {
                    try
                    {
                        // Setting Active may itself connect and throw. The read-back below counts
                        // a server as a success only if Active really became true.
                        lServer.Active = true;
                        // A server that neither throws nor becomes active is counted as neither a
                        // success nor a failure.
                        if (lServer.Active) { _cntSucc++; }
                    }
                    catch (Exception ex)
                    {
                        if (Log != null)
                        {
                            Log.ErrorFormat("ConnectToServers(), Connect to Central Messaging Server Failed!, ErrorMessage: {0}", ex.Message);
                        }
                        _cntFail++;
                    }
                }
            }

            // Failures win over successes only when there are no successes at all. Mixed results
            // give PartialSuccess.
            if (_cntFail > 0)
            {
                if (_cntSucc > 0)
                {
                    state = ServerConnectionStates.PartialSuccess;
                }
                else
                {
                    state = ServerConnectionStates.Failure;
                }
            }
            else
            {
                if (_cntSucc > 0) { state = ServerConnectionStates.Success; }
                else { state = ServerConnectionStates.Failure; }
            }

            return state;
        }

        /// <summary>
        /// Turns off each server and logs its address, name and type at error level. Failures while
        /// reading those details are swallowed so every server is still turned off.
        /// </summary>
        public void DisconnectFromServers()
        {
            foreach (DortelorMessageServer lServer in fServers)
            {
                if (lServer != null)
                {
                    lServer.Active = false;
                    if (Log != null)
                    {
                        try
                        {
                            Log.ErrorFormat("DisconnectFromServers() RemoteServerIp: {0}, RemoteServerName: {1}, RemoteServerType: {2}",
                                        lServer.RemoteServerIp, lServer.RemoteServerName, lServer.RemoteServerType);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes only servers that implement IDisposable. They stay in fServers and stay
        /// attached to OnServerData.
        /// </summary>
        public void DisposeServerObjects()
        {
            foreach (DortelorMessageServer lServer in fServers)
            {
                if (lServer != null && lServer is IDisposable)
                {
                    ((IDisposable)lServer).Dispose();
                }
            }
        }


        /// <summary>
        /// Pings every active server. The result is that of the last active server whose ping
        /// returned. For example, if A returns true and B returns false, the result is false. With
        /// no active server it is false.
        /// </summary>
        public bool PingServers()
        {
            bool result = false;
            foreach (DortelorMessageServer lServer in fServers)
            {
                if (lServer.Active)
                {
                    try
                    {
                        // An exception is logged and leaves result as the previous server's
                        // answer.
                        result = lServer.PingServers();
                    }
                    catch (Exception ex)
                    {
                        if (Log != null)
                        {
                            //log this exception
                            Log.ErrorFormat("PingServers() ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Always true. A caller that gets an answer at all knows the remoting channel to this
        /// object works.
        /// </summary>
        public bool IsChannelAlive()
        {
            return true;
        }

        /// <summary>
        /// Passes the address list to every active server. An empty string means success. Otherwise
        /// it returns the text from the last active server that returned: its error text or its
        /// exception message.
        /// </summary>
        public string LoadComServerCMS(ArrayList pComServerIPList)
        {
            string result = string.Empty;
            foreach (DortelorMessageServer lServer in fServers)
            {
                if (lServer.Active)
                {
                    try
                    {
                        result = lServer.LoadComServerCMS(pComServerIPList);
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (Log != null)
                            {
                                //log this exception
                                Log.ErrorFormat("LoadComServerCMS() Connecting to ComServer CMS was not successful. {0} result: {1}", Environment.NewLine, result); ;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception message becomes the result, unless a later active server
                        // overwrites it.
                        result = ex.Message;
                        if (Log != null)
                        {
                            //log this exception
                            Log.ErrorFormat("LoadComServerCMS() Connecting to ComServer CMS was not successful. ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Asks every active server to fail over. An empty string means success. Otherwise it
        /// returns the last active server's error text or exception message.
        /// </summary>
        public string LostConnectionFailover()
        {
            string result = string.Empty;
            foreach (DortelorMessageServer lServer in fServers)
            {
                if (lServer.Active)
                {
                    try
                    {
                        result = lServer.LostConnectionFailover();

                        if (!string.IsNullOrEmpty(result))
                        {
                            if (Log != null)
                            {
                                //log this exception
                                Log.ErrorFormat("LostConnectionFailover() Failover was not successful. ErrorMessage: {0}, Error: {1}", Environment.NewLine, result);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Log != null)
                        {
                            //log this exception
                            Log.ErrorFormat("LostConnectionFailover() ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                        }
                        result = ex.Message;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Combines the lists from all active servers in server order and keeps duplicates. A
        /// server that throws simply adds nothing.
        /// </summary>
        public ArrayList GetCMSList()
        {
            ArrayList result = new ArrayList();

            foreach (DortelorMessageServer lServer in fServers)
            {
                if (lServer.Active)
                {
                    try
                    {
                        ArrayList cmsList = lServer.GetCMSList();
                        if (cmsList.Count > 0)
                        {
                            // Each item is cast to string, so a list holding other types throws
                            // and that server's items are lost to the empty catch.
                            foreach (string item in cmsList) { result.Add(item); }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Entry point for clients. It checks alert packets, sends them to the servers or to local
        /// subscribers according to CommandId, then raises ClientData. The return value is false on
        /// rejection, on any failed broadcast, or on an exception.
        /// </summary>
        public bool SendDataToServer(Guid Identifier, DataPacket DataPacket)
        {
            // Counted before validation, so rejected packets count too.
            fAlertsFromClients++;


            caAlertData caAlert = null;
            // Only packets whose payload is caAlertData are checked. Other payloads, and packets
            // without a payload, skip this check.
            if (DataPacket != null && DataPacket.DataObject != null)
            {
                try
                {
                    caAlert = (DataPacket.DataObject as caAlertData);
                    if (caAlert != null && string.IsNullOrEmpty(caAlert.aSeqNo))
                    {
                        if (Log != null)
                        {
                            Log.ErrorFormat("SendDataToServer() Failover was not successful. aSeqNo is empty!");
                        }
                        // An alert with no sequence number is rejected before it reaches any
                        // server, and ClientData is not raised.
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    if (Log != null)
                    {
                        Log.ErrorFormat("SendDataToServer() ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                    }
                    return false;
                }

            }
            try
            {
                if (Log != null && caAlert != null)
                {
                    Log.DebugFormat("SendDataToServer() " +
                        "\r\n                                    caAlertData[AckOpr: {0}, AckTStamp: {1}, Arch: {2}, Badge: {3}, BadgeUseCtrl: {4}" +
                        "\r\n                                    , caObjectID: {5}, Cat: {6}, Class: {7}, Description: {8}, DeviceNo: {9}, DeviceType: {10}" +
                        "\r\n                                    , EDate: {11}, EventCode: {12}, FacNo: {13}, HasPhoto: {14}, HasVideo: {15}, HowHandled: {16}" +
                        "\r\n                                    , IsObmelorConnection: {17}, Name: {18}, Pending: {19}, PersonId: {20}, PnlNo: {21}, Priority: {22}" +
                        "\r\n                                    , RespReq: {23}, SeqNo: {24}, ServerId: {25}, Status: {26}, Tag: {27}, EventChangeType: {28}, UTCOffset: {29}]",
                                         caAlert.aAckOpr, caAlert.aAckTStamp, caAlert.aArch, caAlert.aBadge, caAlert.aBadgeUseCtrl, caAlert.acaObjectID, caAlert.aCat, caAlert.aClass
                                        , caAlert.aDescription, caAlert.aDeviceNo, caAlert.aDeviceType, caAlert.aEDate, caAlert.aEventCode, caAlert.aFacNo, caAlert.aHasPhoto, caAlert.aHasVideo
                                        , caAlert.aHowHandled, caAlert.aIsObmelorConnection, caAlert.aName, caAlert.aPending, caAlert.aPersonId, caAlert.aPnlNo, caAlert.aPriority, caAlert.aRespReq
                                        , caAlert.aSeqNo, caAlert.aServerId, caAlert.aStatus, caAlert.aTag, caAlert.EventChangeType, caAlert.UTCOffset);
                }
                bool result = true;
                // A null packet gets past the block above and fails here with a
                // NullReferenceException. The catch below then returns false.
                int sCmdId = DataPacket.CommandId;
                switch (sCmdId)
                {
                    case 1234:  // Name:ALERT  Description: Sent from any client application wihtin the system.
                    case 999999:  // Name:OFFLINEALERT  Description: Sent from any client application wihtin the system.
                        // Broadcasts to every active server. A false reply sets the result to
                        // false, but a thrown exception is only logged and leaves the result as it
                        // was.
                        foreach (DortelorMessageServer so in fServers)
                        {
                            if (so.Active)
                            {
                                try
                                {
                                    if (!so.BroadcastAlert(DataPacket))
                                    {
                                        result = false;
                                        if (Log != null)
                                        {
                                            //log this exception
                                            Log.ErrorFormat("!so.BroadcastAlert - Broadcast was not successful.");
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (Log != null)
                                    {
                                        //log this exception
                                        Log.ErrorFormat("!so.BroadcastAlert - Broadcast was not successful. ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                                    }
                                }
                            }
                        }
                        // Of the two commands, only 1234 also goes to local subscribers. 999999
                        // reaches the servers only.
                        if (DataPacket.CommandId == 1234)
                        {
                            SendDataToClient(Identifier, DataPacket);
                        }
                        break;
                    case 888888:  // Name:SERVERALERT  Description: Sent from server applications wihtin the system.
                        // Reaches local subscribers only, and the caller's own subscription is
                        // excluded through Identifier.
                        SendDataToClient(Identifier, DataPacket);
                        break;
                    case 777777:  // Name:WCFALERT  Description: Sent from WCF clients
                                  // Intentionally blank cased, will not be sent to clients, these are only used to
                                  // notify the services to perform some action in the database
                        break;
                    // Unknown commands are logged but still raise ClientData below, and the call
                    // returns true.
                    default:
                        //log error
                        if (Log != null)
                        {
                            Log.ErrorFormat("SendDataToServer() Invalid Command Sent To Server.");
                        }
                        break;
                }
                // Runs for every command that reaches this point, 777777 and unknown ones
                // included, even when a broadcast failed.
                OnClientData(new DataEventArgs(DataPacket));
                return result;
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    //log this exception
                    Log.ErrorFormat("SendDataToServer() ErrorMessage: {0}, Error: {1}", ex.Message, ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Under the write lock it removes dead subscribers, replaces any subscriber with the same
        /// name, adds the new one and raises SubscriberConnect. Registering a name again therefore
        /// swaps in a new queue, thread and Guid.
        /// </summary>
        public void RegisterSubscriber(string SubscriberName, Guid SubscriberId, DataReceive EventPointer)
        {
            try
            {
                // The write lock waits for any fan-out in progress and blocks new ones until this
                // method ends, SubscriberConnect handlers included.
                rwl.EnterWriteLock();
                try
                {
                    try
                    {
                        // Walks backwards so Remove does not shift entries that have not been
                        // visited yet.
                        for (int i = _list.Count - 1; i >= 0; i--)
                        {
                            var subData = _list[i];
                            if (subData.Dead)
                            {
                                // Each dead entry is removed and then disposed. Dispose may wait
                                // up to one second for that subscriber's thread.
                                _list.Remove(subData);
                                if (subData != null && subData != null)
                                {
                                    if (Log != null)
                                    {
                                        Log.Info(string.Format("RegisterSubscriber - var.Dead - SubscriberName: {0} - var.Dispose(); - var.SubscriberName {1}, var.SubscriberId {2}",
                                                              SubscriberName, subData.SubscriberName, subData.SubscriberId));
                                    }
                                    subData.Dispose();
                                }
                            }
                        }


                        // Matching is by name only. A new Guid under an existing name replaces the
                        // old entry, and the old queue is dropped.
                        SubscriberData subscriber = _list.Find(f => f.SubscriberName == SubscriberName);
                        if (subscriber != null)
                        {
                            _list.Remove(subscriber);
                            if (subscriber != null && subscriber != null)
                            {
                                if (Log != null)
                                {
                                    Log.Info("RegisterSubscriber - SubscriberName: " + SubscriberName + " - subData.Dispose();");
                                }
                                subscriber.Dispose();
                            }
                        }
                        // After the removal above no entry has this name, so the new subscriber is
                        // added. The list keeps at most one entry per name.
                        if (_list.Find(f => f.SubscriberName == SubscriberName) == null)
                        {
                            _list.Add(new SubscriberData(SubscriberName, SubscriberId, EventPointer));
                        }

                        // Raised even when an exception... no: raised after the add, and still
                        // inside the write lock, so handlers see the updated list.
                        OnSubscriberConnect(new SubscriberEventArgs { SubscriberName = SubscriberName, SubscriberIdentifier = SubscriberId.ToString() });
                    }
                    catch (Exception ex)
                    {
                        if (Log != null)
                        {
                            //log this exception
                            string logMessage = string.Format("[SubscriberId: {0}, SubscriberName: {1}] -RegisterSubscriber() internal try catch ex.Message: {2}. ex: {3}",
                                                         SubscriberId, SubscriberName, ex.Message, ex);
                            if (Log.IsErrorEnabled) { Log.Error(logMessage); } else if (Log.IsInfoEnabled) { Log.Info(logMessage); }
                        }
                    }
                }
                finally
                {
                    rwl.ExitWriteLock();
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    //log this exception
                    Log.ErrorFormat("[SubscriberId: {0}, SubscriberName: {1}] - RegisterSubscriber() ErrorMessage: {2}. Error: {3}",
                                                     SubscriberId, SubscriberName, ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Removes every entry with this Guid and, while at it, every dead entry. Then it raises
        /// SubscriberDisconnect, even if nothing matched.
        /// </summary>
        public void UnregisterSubscriber(Guid SubscriberId)
        {
            try
            {
                rwl.EnterWriteLock();
                try
                {
                    try
                    {
                        for (int i = _list.Count - 1; i >= 0; i--)
                        {
                            var subData = _list[i];
                            // More than one entry with the same Guid is possible when names
                            // differ. All of them are removed.
                            if (subData.SubscriberId == SubscriberId || subData.Dead)
                            {
                                _list.Remove(subData);
                                if (subData != null)
                                {
                                    if (Log != null)
                                    {
                                        string logMessage = string.Format("UnregisterSubscriber() - var.SubscriberName: {0}, var.SubscriberId: {1}, Dead: {2}, ",
                                                                              subData.SubscriberName, subData.SubscriberId, subData.Dead);
                                        if (Log.IsInfoEnabled) { Log.Info(logMessage); }
                                    }
                                    subData.Dispose();
                                }
                            }
                        }

                        // The event carries only the identifier, not the name of the removed
                        // subscriber.
                        OnSubscriberDisconnect(new SubscriberEventArgs { SubscriberIdentifier = SubscriberId.ToString() });
                    }
                    catch (Exception ex)
                    {
                        if (Log != null)
                        {
                            //log this exception
                            Log.ErrorFormat("[SubscriberId: {0}] - UnregisterSubscriber() internal try catch ErrorMessage: {1}. Error: {2}", SubscriberId, ex.Message, ex);
                        }
                    }
                }
                finally
                {
                    rwl.ExitWriteLock();
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    //log this exception
                    Log.ErrorFormat("[SubscriberId: {0}] - UnregisterSubscriber() ErrorMessage: {1}. Error: {2}", SubscriberId, ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Attaches OnServerData to the server's DataReceived, so packets from that server start
        /// flowing into the subscriber queue at once. Adding the same server twice queues each of
        /// its packets twice.
        /// </summary>
        public void AddServer(DortelorMessageServer ms)
        {
            fServers.Add(ms);
            ms.DataReceived += new DataReceive(OnServerData);
        }

        /// <summary>
        /// Static, so server-side code can publish without a reference to the instance. Messages
        /// are queued only until CleanUpBeforeClose starts and are delivered only while the queue
        /// thread runs.
        /// </summary>
        public static void SendDataToClient(Guid SenderId, DataPacket caDataPacket)
        {
            if (!cleanupStage)
            {
                _ClientQueue.Enqueue(new MessageData(SenderId, caDataPacket));
            }
        }

        /// <summary>
        /// Same as the two-argument form with Guid.Empty as sender, so no subscriber is excluded.
        /// </summary>
        public static void SendDataToClient(DataPacket caDataPacket)
        {
            SendDataToClient(Guid.Empty, caDataPacket);
        }

        /// <summary>
        /// Shuts the publisher down. The order of steps matters: new messages are refused, a final
        /// disconnect packet is queued, delivery gets one second, then all threads are told to stop
        /// and the queue thread is given up to three seconds to end.
        /// </summary>
        public void CleanUpBeforeClose()
        {
            // Set first so no new message can follow the disconnect packet into the queue.
            cleanupStage = true;

            // Put on the queue directly, which gets past the cleanupStage check that now blocks
            // SendDataToClient.
            _ClientQueue.Enqueue(new MessageData(Guid.Empty, new DataPacket(1000000, "Disconnect", null, Guid.Empty, 0)));

            // Shutdown Messaging Server triggering "Access violation" event
            Thread.Sleep(1000);
            // ObjectState is static, so subscriber worker threads stop too. Messages still in
            // their queues are not delivered.
            StopClientProcess();

            // Waits at most three seconds. CanClose shows whether the thread has actually ended.
            tpmsg.Join(3000);
        }

        /// <summary>
        /// Takes an argument array from the pool under _lockObj. It throws if all 256 arrays are
        /// already borrowed.
        /// </summary>
        private Object[] GetEventObj()
        {
            lock (_lockObj) { return _objectStack.Pop(); }
        }
        /// <summary>
        /// Returns an array to the pool. Callers call it in finally, so every borrowed array comes
        /// back.
        /// </summary>
        private void PutEventObj(Object[] obj)
        {
            lock (_lockObj) { _objectStack.Push(obj); }
        }
    }
}
