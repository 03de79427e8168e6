/*
 * Connects a client process to a remoting server object over a local IPC channel, takes in data
 * packets the server pushes through a callback sink, and hands them to DataEvent subscribers on a
 * background worker thread. Activate registers an IPC channel named after Identifier, gets a proxy
 * for the server and registers the callback delegate. Deactivate undoes those steps, and each of
 * the two raises ConnectEvent or DisconnectEvent. CallBackSinkOnDataReceive filters incoming
 * packets, queues them in msgQueue and signals _qEvent. ThreadMethod drains the queue and runs a
 * keep-alive probe about once a minute. SendToServer forwards data to the server and, depending on
 * settings, first writes alert data to an event database, either directly or through a remote
 * business layer, whose proxy and settings are static and shared by every instance in the process.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Lifetime;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;
using System.Collections;
using System.Collections.Concurrent; 
using System.Diagnostics;
using System.Collections.Generic;// for Stack

using VelriRex.KnownObjects;

namespace VelriRex.Messaging
{
    /// <summary>
    /// Provides a client object for communicating with the LMS server via .NET Remoting.
    /// </summary>
    [SecurityPermissionAttribute(SecurityAction.Demand)]
    #region class SubscriberObject
    public class SubscriberObject
    {
        #region class data members

        /// <summary>
        /// Process-wide guard so SetupLeaseTime changes the remoting lifetime defaults only once,
        /// whichever instance activates first.
        /// </summary>
        internal static bool leaseTimeSet = false;
        /// <summary>
        /// Well-known URL passed to Activator.GetObject in Activate; every instance connects to the
        /// same server object at this address.
        /// </summary>
        private const string ChannelDescription = "ipc://VelriRex/RemoteObj";

        /// <summary>
        /// Stores the TimeSpan to wait for before attempting to dequeue messages
        /// </summary>
        private static readonly TimeSpan qEventTimeout = TimeSpan.FromMilliseconds(50);

        /// <summary>
        /// Defines the frequency of checking if the channel is active
        /// </summary>
        public static readonly long KeepAliveInterval = TimeSpan.FromMinutes(1).Ticks;// 1 minute

        /// <summary>
        /// Queue to store the incoming messages
        /// </summary>
        private ConcurrentQueue<DataEventArgs> msgQueue = new ConcurrentQueue<DataEventArgs>();


        /// <summary>
        /// Variable to hold the ipc Channel when active.
        /// </summary>
        private IpcChannel ipcCh;

        /// <summary>
        /// Handling variable to thread
        /// </summary>
        private Thread tsmsg;

        
        /// <summary>
        /// True between a successful RegisterSubscriber in Activate and the end of
        /// Deactivate(bool); Active, SendToServer and the forwarding methods check it before
        /// touching fServerObj.
        /// </summary>
        private bool fActive;
        private string fApplicationName;
        /// <summary>
        /// Assigned once in the constructor. It is used as the IPC port and channel name, passed to
        /// RegisterSubscriber and UnregisterSubscriber, and sent as the sender in SendToServer, so
        /// it must stay fixed for the instance's lifetime.
        /// </summary>
        private Guid fUniqueId;
        /// <summary>
        /// Variable to hold the Callback object when active.
        /// </summary>
        private SubscriberCallbackSink fCallBackSink = null;

        /// <summary>
        /// Variable to hold the ServerObject interface when active
        /// </summary>
        private DortelorDistComm fServerObj = null;

        /// <summary>
        /// Flag to indicate if the thread has to be stopped
        /// </summary>
        private bool terminating = false;

        /// <summary>
        /// Event to be set when there is something to do in the thread
        /// </summary>
        private AutoResetEvent _qEvent = new AutoResetEvent(false);

        /// <summary>
        /// Logger object
        /// </summary>
        private VelriRex.Logging.ILog Log = null;

        /// <summary>
        /// Pool of 2 objects for the Event subscription - to reduce object creation
        /// </summary>
        private Stack<object[]> _objectStack = null;

        /// <summary>
        /// Guards _objectStack, since Stack&lt;T&gt; is not thread-safe; GetEventObj and
        /// PutEventObj take it for each pop and push.
        /// </summary>
        private object _lockObj = null;

        /// <summary>
        /// Period for checks of the channel by client
        /// </summary>
        private long _nextKeepAliveCheck = DateTime.Now.Ticks;
        /// <summary>
        /// Main business object to connect to database.
        /// </summary>
        private static IMainBusinessLayer _mbl = null;

        /// <summary>
        /// Flag to check wether connectiopn to MBL is done
        /// </summary>
        private static bool bConnectionSetup = false;
        /// <summary>
        /// Static, so only the first constructor in the process reads the settings file; -1 marks
        /// it as not loaded yet.
        /// </summary>
        private static int dataPumpType = -1;

        private static bool _errorLoggedActivate = false;
        /// <summary>
        /// Latches after the first handler failure so repeated failures are logged once; it is
        /// cleared, with a restored message, after the next successful marshalled Invoke.
        /// </summary>
        private bool _errorLoggedThreadMethod = false;
        private bool _chRegErrorLogged = false;
        private bool _chUnRegErrorLogged = false;
        #endregion class data members

        /// <summary>
        /// Define lease time
        /// </summary>
        internal void SetupLeaseTime()
        {
            // The static flag makes this a one-time step per process; later activations by any
            // instance return here.
            if (leaseTimeSet == true)
                return;

            // A 365-day lease and renewal time keep remotely referenced objects such as the
            // callback sink from expiring during long idle stretches between server calls.
            LifetimeServices.LeaseTime = TimeSpan.FromDays(365);
            LifetimeServices.RenewOnCallTime = TimeSpan.FromDays(365);

            leaseTimeSet = true;
        }
        /// <summary>
        /// Event that receives data from the server.
        /// Event handlers are synchronized to the thread that created the object.
        /// </summary>
        public event DataEventHandler DataEvent;

        /// <summary>
        /// Event that occurs when this SubsciberObject connects with the server
        /// This is synchronized to the thread that created the object.
        /// </summary>
        public event EventHandler ConnectEvent;

        /// <summary>
        /// Event that occurs when this SubscriberObject disconnects from the server
        /// This is synchronized to the thread that created the object.
        /// </summary>
        public event EventHandler DisconnectEvent;


        /// <summary>
        /// Receives packets through fCallBackSink.OnDataReceive, which the constructor wires up. It
        /// only filters and queues; handlers run later on the worker thread in ThreadMethod, so the
        /// remote caller only waits for the enqueue.
        /// </summary>
        protected virtual void CallBackSinkOnDataReceive(object sender,
            DataEventArgs e)
        {
            // Null arguments or packets are dropped silently, before any logging.
            if (e == null || e.DataPacket == null)
                return;

            if (Log != null)
                Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] CallBackSinkOnDataReceive() started", 
                    this.ApplicationName, this.Identifier, this.Active);

            // A packet with CommandId 1000000 is never queued. It tears the connection down with
            // ByServer set, so no UnregisterSubscriber call is made and terminating stays false,
            // which leaves the worker thread running.
            if (e.DataPacket.CommandId.Equals(1000000))
            {
                if (Log != null && Log.IsDebugEnabled)
                    Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] CallBackSinkOnDataReceive(): calling Deactivate() as CommandId is 1000000", 
                        this.ApplicationName, this.Identifier, this.Active);
                this.Deactivate(true);
            }
            else
            {
                // Packets whose DataObject is not caAlertData get a null _alert here and skip both
                // the filter and the detail log below, so they are always queued.
                caAlertData _alert = e.DataPacket.DataObject as caAlertData;
                
                // Alerts with a null or empty aSeqNo, or the literal "123", are logged at debug
                // level and discarded instead of queued.
                if (_alert != null && (String.IsNullOrEmpty(_alert.aSeqNo) || _alert.aSeqNo.Equals("123")))
                {
                    if (Log != null && Log.IsDebugEnabled)
                        Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] CallBackSinkOnDataReceive(): aSeqNo is empty or 123! aSeqNo: {3}", 
                            this.ApplicationName, this.Identifier, this.Active, _alert.aSeqNo);
                }
                else
                {
                    if (_alert != null && Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("[ApplicationName: {30}, Identifier: {31}, Active: {32}] CallBackSinkOnDataReceive() Recieved caAlertData object. " +
                            "caAlertData[AckOpr: {0}, AckTStamp: {1}, Arch: {2}, Badge: {3}, BadgeUseCtrl: {4}, caObjectID: {5}, Cat: {6}, Class: {7}, Description: {8}, " +
                            "DeviceNo: {9}, DeviceType: {10}, EDate: {11}, EventCode: {12}, FacNo: {13}, HasPhoto: {14}, HasVideo: {15}, HowHandled: {16}, IsObmelorConnection: {17}, " +
                            "Name: {18}, Pending: {19}, PersonId: {20}, PnlNo: {21}, Priority: {22}, RespReq: {23}, SeqNo: {24}, ServerId: {25}, Status: {26}, Tag: {27}, EventChangeType: {28}, UTCOffset: {29}]",
                            _alert.aAckOpr, _alert.aAckTStamp, _alert.aArch, _alert.aBadge, _alert.aBadgeUseCtrl, _alert.acaObjectID, _alert.aCat, _alert.aClass, _alert.aDescription, _alert.aDeviceNo,
                            _alert.aDeviceType, _alert.aEDate, _alert.aEventCode, _alert.aFacNo, _alert.aHasPhoto, _alert.aHasVideo, _alert.aHowHandled, _alert.aIsObmelorConnection,
                            _alert.aName, _alert.aPending, _alert.aPersonId, _alert.aPnlNo, _alert.aPriority, _alert.aRespReq, _alert.aSeqNo, _alert.aServerId, _alert.aStatus, _alert.aTag, _alert.EventChangeType,
                            _alert.UTCOffset, this.ApplicationName, this.Identifier, this.Active, _alert.aSeqNo);
                    }
                    // Enqueue comes before Set so the worker, once woken, sees a non-empty queue;
                    // Set on the AutoResetEvent ends the worker's 50 ms wait early.
                    msgQueue.Enqueue(e);
                    _qEvent.Set();
                }
            }
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] CallBackSinkOnDataReceive() completed", 
                    this.ApplicationName, this.Identifier, this.Active);
        }


        #region methods

        /// <summary>
        /// Worker loop started by Activate; it runs until Deactivate() sets terminating. Each pass
        /// hands out at most one queued message, then checks whether a keep-alive probe is due.
        /// Example: three messages arrive together and signal once. The first is taken at once, but
        /// Reset has cleared the event, so each of the other two waits for the 50 ms timeout plus
        /// the 2 ms sleep. The backlog drains in roughly 105 ms.
        /// </summary>
        private void ThreadMethod()
        {
            while (terminating == false)
            {
                // Give other threads a chance.
                Thread.Sleep(2);
                // The timeout bounds each wait, so terminating and the keep-alive schedule are
                // rechecked at least every 50 ms or so even with no traffic.
                _qEvent.WaitOne(qEventTimeout);

                if (msgQueue.Count > 0)
                {
                    // Reset clears any signal left by further Enqueue calls, so the remaining
                    // messages are picked up on later passes after the timeout rather than at
                    // once.
                    _qEvent.Reset();
                    DataEventArgs msg = null;
                    try
                    {
                        // Only this worker thread dequeues, while remoting callbacks enqueue at
                        // the same time through CallBackSinkOnDataReceive.
                        msgQueue.TryDequeue(out msg);
                    }
                    catch (Exception exc)
                    {
                        if (this.Log != null)
                            this.Log.ErrorFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] ThreadMethod() Error in dequeue ErrorMessage: {3}, Error: {4}", 
                                this.ApplicationName, this.Identifier, this.Active, exc.Message, exc);
                    }
                    // Copying the delegate to a local means handlers added or removed during
                    // dispatch do not affect this message.
                    DataEventHandler handler = this.DataEvent;
                    if (handler != null)
                    {
                        System.ComponentModel.ISynchronizeInvoke eventHandler;
                        // Each subscriber is called separately, so one handler's exception is
                        // caught and logged without stopping delivery to the rest.
                        foreach (DataEventHandler singleDelegate in handler.GetInvocationList())
                        {
                            // Targets that implement ISynchronizeInvoke, such as Windows Forms
                            // controls, get the call marshalled to their owning thread; other
                            // targets are called directly on this worker thread.
                            eventHandler = singleDelegate.Target as System.ComponentModel.ISynchronizeInvoke;
                            // Borrows a two-slot argument array from the 256-entry pool instead of
                            // allocating one per handler call; only the marshalled path below
                            // actually fills it.
                            object[] eventObj = GetEventObj();

                            try
                            {
                                eventObj[0] = this;
                                eventObj[1] = msg;
                                // Synchronizing against the event handler
                                int i = msg.DataPacket.CommandId;
                                if (eventHandler != null && eventHandler.InvokeRequired == true)
                                {
                                    // ISynchronizeInvoke.Invoke blocks until the target thread has
                                    // run the handler, so the pooled array is not handed back
                                    // while still in use.
                                    eventHandler.Invoke(singleDelegate, eventObj);
                                    if (Log != null && _errorLoggedThreadMethod == true)
                                    {
                                        Log.ErrorFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] ThreadMethod() Error Restored",
                                            this.ApplicationName, this.Identifier, this.Active);
                                        _errorLoggedThreadMethod = false;
                                    }
                                }
                                else
                                    singleDelegate.Invoke(this, msg);
                            }
                            catch (Exception exc)
                            {
                                // Go to next handler, ignore the exception
                                if (Log != null && _errorLoggedThreadMethod == false)
                                {
                                    Log.ErrorFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] ThreadMethod() 2 ErrorMessage: {3}", 
                                        this.ApplicationName, this.Identifier, this.Active, exc.Message);
                                    _errorLoggedThreadMethod = true;
                                }
                            }
                            finally
                            {
                                // Returning the array in finally keeps the pool from shrinking
                                // when a handler throws.
                                PutEventObj(eventObj);
                            }
                        }
                    }
                }

                // Check channel status
                if (DateTime.Now.Ticks > _nextKeepAliveCheck)
                {
                    // The probe runs on this worker thread; if it fails, deactivation and
                    // DisconnectEvent happen from here, with handlers marshalled where their
                    // target requires it.
                    DoKeepAlive();
                }
            }
        }
 
        /// <summary>
        /// Use this method if a keep-alive check is to be done at a certain point.
        /// </summary>
        protected void DoKeepAlive()
        {
            // The probe is skipped while inactive, but the next check is still rescheduled below,
            // so an inactive subscriber is polled at most once a minute.
            if (this.Active == true)
            {
                try
                {
                    // Any exception from this remote call counts as a dead channel;
                    // Deactivate(true) then skips UnregisterSubscriber and does not stop this
                    // worker.
                    fServerObj.IsChannelAlive();
                }
                catch (Exception)
                {
                    // Channel is dead. Deactivate...
                    Deactivate(true);
                }
            }

            // KeepAliveInterval is 600,000,000 ticks (one minute at 10,000,000 ticks per second),
            // so a check at tick T schedules the next one for T + 600,000,000.
            _nextKeepAliveCheck = DateTime.Now.Ticks + KeepAliveInterval;
        }

        /// <summary>
        /// Checks with the server to determine if the channel is healthy.
        /// </summary>
        /// <returns>true if the channel is healthy; false otherwise.</returns>
        public bool IsAlive()
        {
            // Unlike DoKeepAlive, this only reports and never deactivates. Before Activate, or
            // after Deactivate clears fServerObj, the call throws on the null reference and the
            // result is false.
            bool ret = true;
            try
            {
                fServerObj.IsChannelAlive();
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Raises the ConnectEvent to occur. 
        /// Override to accomplish custom handling without causing SubscriberObject to lock on call to method.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnConnect(EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] OnConnect() started", 
                    this.ApplicationName, this.Identifier, this.Active);
            // Safe thread invocation to all event handlers
            EventHandler handler = this.ConnectEvent;
            // Activate calls this after setting fActive, so handlers already see Active as true;
            // handler exceptions are logged per delegate and never reach Activate.
            if (handler != null)
            {
                // Synchronizing against the event handler      
                foreach (EventHandler singleDelegate in handler.GetInvocationList())
                {
                    // Same marshalling rule as in ThreadMethod, but with a new argument array for
                    // each call rather than a pooled one.
                    System.ComponentModel.ISynchronizeInvoke eventHandler = singleDelegate.Target as System.ComponentModel.ISynchronizeInvoke;
                    try
                    {
                        // Synchronizing against the event handler
                        if (eventHandler != null && eventHandler.InvokeRequired == true)
                            eventHandler.Invoke(singleDelegate, new object[] { this, e });
                        else
                            singleDelegate.Invoke(this, e);
                    }
                    catch (Exception exc)
                    {
                        // Go to next handler, ignore the exception
                        if(Log != null)
                            Log.ErrorFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] OnConnect() ErrorMessage: {3}, Error: {4}", 
                                this.ApplicationName, this.Identifier, this.Active, exc.Message, exc);
                    }
                }
            }
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] OnConnect() completed", 
                    this.ApplicationName, this.Identifier, this.Active);
        }

        /// <summary>
        /// Raises the DisconnectEvent to occur. 
        /// Override to accomplish custom handling without causing SubscriberObject to lock on call to method.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnDisconnect(EventArgs e)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] OnDisconnect() started", 
                    this.ApplicationName, this.Identifier, this.Active);
            // Safe thread invocation to all event handlers
            EventHandler handler = this.DisconnectEvent;
            // Deactivate(bool) calls this after clearing fActive, even when the object was already
            // inactive, so handlers see Active as false.
            if (handler != null)
            {
                // Synchronizing against the event handler      
                foreach (EventHandler singleDelegate in handler.GetInvocationList())
                {
                    // As in OnConnect; when this runs on the worker thread, marshalled handlers
                    // hold the worker until they finish.
                    System.ComponentModel.ISynchronizeInvoke eventHandler = singleDelegate.Target as System.ComponentModel.ISynchronizeInvoke;
                    try
                    {
                        // Synchronizing against the event handler
                        if (eventHandler != null && eventHandler.InvokeRequired == true)
                            eventHandler.Invoke(singleDelegate, new object[] { this, e });
                        else
                            singleDelegate.Invoke(this, e);
                    }
                    catch (Exception exc)
                    {
                        // Go to next handler, ignore the exception
                        if (Log != null)
                            Log.ErrorFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] OnDisconnect() ErrorMessage: {3}, Error: {4}", 
                                this.ApplicationName, this.Identifier, this.Active, exc.Message, exc);
                    }
                }
            }
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] OnDisconnect() completed", 
                    this.ApplicationName, this.Identifier, this.Active);
        }
        #endregion methods
        /// <summary>
        /// Constructor of SubscriberObject.
        /// </summary>
        public SubscriberObject(string ApplicationName)
        {
            try
            {
                // If the logger cannot be created, the failure goes to the Windows event log and
                // construction continues with Log null; logging calls throughout the class check
                // Log for null.
                Log = VelriRex.Logging.Logger.GetLogger<SubscriberObject>();
            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogExceptionToEventLog(ex, EventLogEntryType.Error);
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] SubscriberObject() constructor started", 
                    this.ApplicationName, this.Identifier, this.Active);
            // Not wrapped in a try, so a failure while loading the settings file propagates out of
            // the constructor.
            ReadConfigSettings();

            // Create event-synchronization object pool of 256 objects of 2 item size each
            _lockObj = new object();
            // 256 preallocated two-element arrays for ThreadMethod's ISynchronizeInvoke.Invoke
            // calls, each holding the sender and the DataEventArgs.
            _objectStack = new Stack<object[]>(256);
            for (int i = 0; i < 256; i++ )
            {
                _objectStack.Push(new object[2]);
            }

            fActive = false;
            // A new Guid per instance, so two subscribers in one process get distinct IPC channel
            // names and server registrations.
            fUniqueId = Guid.NewGuid();
            this.fApplicationName = ApplicationName;
            this.fCallBackSink = new SubscriberCallbackSink();
            // Hooking the sink here, before any Activate, means packets the server pushes after
            // registration reach CallBackSinkOnDataReceive.
            this.fCallBackSink.OnDataReceive += new DataReceive(this.CallBackSinkOnDataReceive);
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] SubscriberObject() constructor completed", 
                    this.ApplicationName, this.Identifier, this.Active);
        }

        #region config settings...
        private void ReadConfigSettings()
        {
            // Once set from the settings, the value is not read again by later instances.
            if (dataPumpType == -1)
            {
                // Uses its own CardAccessSettings instance; the static caSettings that
                // SendToServer uses is loaded separately on the first active send.
                CardAccess.Settings.CardAccessSettings caSettings = new CardAccess.Settings.CardAccessSettings();
                caSettings.LoadEsfFile();
                dataPumpType = caSettings.DataPumpType;
            }
        }
        #endregion config settings

        /// <summary>
        /// This destructor is here in case this object falls out of scope.
        /// </summary>
        ~SubscriberObject()
        {
            // Runs on the finalizer thread and cleans up only while still active, through the full
            // Deactivate() that stops the worker and unregisters from the server.
            if (fActive == true)
            {
                Deactivate();
            }
        }
        /// <summary>
        /// This function expects that an ServerObject will be running.
        /// </summary>
        public void Activate()
        {
            // Comes before the channel and proxy setup below, because lifetime defaults apply to
            // objects whose leases are created afterwards.
            SetupLeaseTime();
            
            BinaryServerFormatterSinkProvider binaryProv = new BinaryServerFormatterSinkProvider();
            // TypeFilterLevel.Full lets this channel's server sink deserialize all types in
            // incoming callback messages, not only the restricted set that Low allows.
            binaryProv.TypeFilterLevel = TypeFilterLevel.Full;

            // Resolving the well-known world SID gives the local name of the Everyone group, so
            // the authorizedGroup setting works on any system language.
            SecurityIdentifier sidEveryone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            NTAccount ntAccess = sidEveryone.Translate(typeof(NTAccount)) as NTAccount;

            IDictionary props = new Hashtable();
            try
            {

                // portName makes the named-pipe endpoint unique to this instance; name becomes the
                // ChannelName that the GetChannel checks below look up.
                props["portName"] = this.Identifier.ToString();
                props["name"] = this.Identifier.ToString();
                props["exclusiveAddressUse"] = false;
                props.Add("authorizedGroup", ntAccess.Value);
                props["connectionTimeout"] = -1;

                // A channel kept from an earlier attempt is reused; Deactivate sets ipcCh to null,
                // so an activation after it builds a new one.
                if (this.ipcCh == null)
                    this.ipcCh = new IpcChannel(props, null, binaryProv);
                try
                {
                    // Unregistering first and registering again below leaves a single registration
                    // after repeated Activate calls; an unregister failure is only logged.
                    if (ChannelServices.GetChannel(this.ipcCh.ChannelName) != null)
                    {
                        ChannelServices.UnregisterChannel(this.ipcCh);
                        _chUnRegErrorLogged = false;
                    }
                }
                catch (Exception ex)
                {//Going head since not able to unregister the Channel don;t matter since the application is coming up
                    _chUnRegErrorLogged = true;
                    if (Log != null)
                    {
                        string errMsg = string.Format("[ApplicationName: {0}, Identifier: {1}, Active: {2}] Activate() - UnregisterChannel - ErrorMessage: {3}, Error: {4}", this.ApplicationName, this.Identifier, this.Active, ex.Message, ex);
                        if (Log.IsErrorEnabled)
                            Log.Error(errMsg);
                        else if (Log.IsInfoEnabled)
                            Log.Info(errMsg);
                    }
                }

                try
                {
                    // If the unregister above failed, the channel is still registered and this
                    // step is skipped; either way execution goes on to the proxy setup.
                    if (ChannelServices.GetChannel(this.ipcCh.ChannelName) == null)
                    {
                            ChannelServices.RegisterChannel(this.ipcCh, false);
                            _chRegErrorLogged = false;
                    }

                }
                catch (Exception ex)
                {
                    _chRegErrorLogged = true;
                    if (Log != null)
                    {
                        string errMsg = string.Format("[ApplicationName: {0}, Identifier: {1}, Active: {2}] Activate() - RegisterChannel - ex.Message: {3}, ex: {4}", this.ApplicationName, this.Identifier, this.Active, ex.Message, ex);
                        if (Log.IsErrorEnabled)
                            Log.Error(errMsg);
                        else if (Log.IsInfoEnabled)
                            Log.Info(errMsg);
                    }
                }
            }
            catch (Exception exc)
            {
                if (Log != null)
                {
                    string errMsg = string.Format("[ApplicationName: {0}, Identifier: {1}, Active: {2}] Activate() - Prepare Channel - ErrorMessage: {3}, Error: {4}", this.ApplicationName, this.Identifier, this.Active, exc.Message, exc);
                    if (Log.IsErrorEnabled)
                        Log.Error(errMsg);
                    else if (Log.IsInfoEnabled)
                        Log.Info(errMsg);
                }
                // A failure while preparing the channel properties or building the channel aborts
                // here, leaving fActive false and throwing nothing to the caller.
                return;
            }
            try
            {
                // Activator.GetObject only builds a proxy; an unreachable server first shows up as
                // an exception from RegisterSubscriber.
                this.fServerObj = (DortelorDistComm)Activator.GetObject(typeof(DortelorDistComm), ChannelDescription);
                if (this.fServerObj != null)
                {
                    // The server gets a delegate to the sink's SendToClient and calls it to push
                    // data, which is how packets reach CallBackSinkOnDataReceive.
                    this.fServerObj.RegisterSubscriber(this.ApplicationName, this.Identifier,
                        new DataReceive(this.fCallBackSink.SendToClient));

                    // Setting fActive before OnConnect lets ConnectEvent handlers observe Active
                    // as true.
                    fActive = true;
                    this.OnConnect(new EventArgs());

                    // Start worker thread
                    terminating = false;


                    // A worker still alive after a Deactivate(true), which leaves terminating
                    // false, is reused instead of starting a second thread.
                    if (tsmsg == null || tsmsg.IsAlive == false)
                    {
                        tsmsg = new Thread(new ThreadStart(ThreadMethod));
                        tsmsg.Name = "ThreadMethod";
                        // A background thread does not keep the process alive on exit.
                        tsmsg.IsBackground = true;
                    }
                    if (tsmsg.IsAlive == false)
                        tsmsg.Start();
                    if (Log != null && _errorLoggedActivate == true)
                    {
                        Log.ErrorFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] Activate(): RegisterSubscriber. connection to lms restored.",
                            this.ApplicationName, this.Identifier, this.Active);
                        _errorLoggedActivate = false;
                    }
                }
            }
            catch (Exception exc)
            {
                if (Log != null)
                {
                    string errMsg = string.Format("[ApplicationName: {0}, Identifier: {1}, Active: {2}] Activate() - Error while RegisterSubscriber. will call UnregisterChannel() - ErrorMessage: {3}, Error: {4}", this.ApplicationName, this.Identifier, this.Active, exc.Message, exc);
                    if (Log.IsErrorEnabled)
                        Log.Error(errMsg);
                    else if (Log.IsInfoEnabled)
                        Log.Info(errMsg);
                }
                
                // The channel is dropped after a registration failure so the next Activate starts
                // from an unregistered channel; fActive stays false when RegisterSubscriber itself
                // threw.
                try
                {
                    ChannelServices.UnregisterChannel(this.ipcCh);
                }
                catch (Exception ex)
                {
                    if (Log != null)
                    {
                        string errMsg = string.Format("[ApplicationName: {0}, Identifier: {1}, Active: {2}] Activate() - Error while Unregistering Channel. ErrorMessage: {3}, Error: {4}", this.ApplicationName, this.Identifier, this.Active, ex.Message, ex);
                        if (Log.IsErrorEnabled)
                            Log.Error(errMsg);
                        else if (Log.IsInfoEnabled)
                            Log.Info(errMsg);
                    }
                }
            }
        }
        private void Deactivate()
        {
            // The order matters. Setting terminating ends the loop, and Join waits at most 1000 ms
            // for the worker. Then the server is told to drop this subscriber, and the final Set
            // wakes a worker still waiting on _qEvent.
            terminating = true;
            this.tsmsg.Join(1000);
            Deactivate(false);
            _qEvent.Set();
        }

        /// <summary>
        /// CallBackSinkOnDataReceive and DoKeepAlive pass ByServer true, which skips
        /// UnregisterSubscriber; this overload never stops the worker thread.
        /// </summary>
        private void Deactivate(bool ByServer)
        {
            try
            {
                if (fActive == true)
                {
                    // Disconnecting the sink first stops further remote calls into it while the
                    // rest of the teardown runs.
                    RemotingServices.Disconnect(this.fCallBackSink);
                    // Un-register subscriber
                    if (!ByServer)
                    {
                        fServerObj.UnregisterSubscriber(this.Identifier);
                    }
                    // Unregister subscriber's ipcChannel
                    foreach (IChannel channel in ChannelServices.RegisteredChannels)
                    {
                        // Comparing against the registered channels avoids calling
                        // UnregisterChannel on a channel that is not registered.
                        if (channel == this.ipcCh)
                        {
                            ChannelServices.UnregisterChannel(this.ipcCh);
                            break;
                        }
                    }
                    // Clearing both makes IsAlive report false and makes the next Activate build a
                    // new channel.
                    fServerObj = null;
                    this.ipcCh = null;
                }
                // Reached even when already inactive, so DisconnectEvent is raised on every call
                // that gets here; if the teardown throws, fActive keeps its value and no event is
                // raised.
                fActive = false;
                this.OnDisconnect(new EventArgs());
            }
            catch (Exception exc)
            {
                if(Log != null)
                {
                    string errMsg = string.Format("ApplicationName: {0} - Deactivate(), Identifier: {1}, SubscriberName: Active: {2}, ex.Message: {3}, ex: {4}", this.ApplicationName, this.Identifier, this.Active, exc.Message, exc);
                    if (Log.IsErrorEnabled)
                        Log.Error(errMsg);
                    else if (Log.IsInfoEnabled)
                        Log.Info(errMsg);
                }
            }
        }

        /// <summary>
        /// Stack.Pop throws InvalidOperationException on an empty stack; only ThreadMethod borrows
        /// arrays, and it returns each one in its finally block.
        /// </summary>
        private object[] GetEventObj()
        {
            lock (_lockObj)
            {
                return _objectStack.Pop();
            }
        }

        private void PutEventObj(object[] obj)
        {
            lock (_lockObj)
            {
                _objectStack.Push(obj);
            }
        }

        /// <summary>
        /// Sends a message to the server.
        /// This method is meant to be used by the client of SubscriberObject to send messages to the server; it will not send messages to the other "clients" external to the client.
        /// </summary>
        /// <param name="commandId">Corresponds to a command the server can handle</param>
        /// <param name="commandText">Corresponds to a command text the server can handle</param>
        /// <param name="dataObject">This can be any serializeable object the server can handle</param>
        /// <returns>True or false depending on whether the operation succeded or not</returns>
        public bool SendToServer(int commandId, string commandText, object dataObject)
        {
            // Returns false without contacting the server when inactive. With DataPumpType 0 the
            // result is the database insert result, yet SendDataToServer is called whether the
            // insert succeeded or not; other pump types return true after a send that does not
            // throw.
            bool result = true;
            if (this.Log != null && Log.IsDebugEnabled)
                this.Log.DebugFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] SendToServer(CommandId: {3}, CommandText: {4})", 
                    this.ApplicationName, this.Identifier, this.Active, commandId, commandText);
            if (this.Active)
            {
                try
                {
                    // caSettings is static and loaded on the first active send by any instance;
                    // InsertToEventTable and DoMBLConnection read it and are reached only through
                    // here.
                    if (caSettings == null)
                    {
                        caSettings = new CardAccess.Settings.CardAccessSettings();
                        caSettings.LoadEsfFile();
                    }

                    if (caSettings.DataPumpType == 0)
                    {
                        if (Log != null && Log.IsDebugEnabled)
                            Log.DebugFormat("ProcessClientDataQueue() caSettings.DataPumpType == 0. calling InsertToEventTable(message);");
                        result = InsertToEventTable(dataObject);
                    }
                    // Sends with this instance's fUniqueId as sender and default values for the
                    // packet's last two arguments.
                    this.fServerObj.SendDataToServer(this.fUniqueId, new DataPacket(commandId, commandText, dataObject, default(Guid), 0));
                }
                catch (Exception ex)
                {
                    if (this.Log != null)
                        this.Log.ErrorFormat("[ApplicationName: {0}, Identifier: {1}, Active: {2}] SendToServer(): Thowing exception back. ErrorMessage: {3}, Error: {4}", 
                            this.ApplicationName, this.Identifier, this.Active, ex.Message, ex);
                    // Exceptions from loading the settings or from the remote send are logged and
                    // passed on to the caller.
                    throw ex;
                }
            }
            else
                result = false;

            return result;
        }

        /// <summary>
        /// Static settings shared by all instances; null until the first active SendToServer.
        /// </summary>
        private static CardAccess.Settings.CardAccessSettings caSettings = null;
        /// <summary>
        /// Last database status the business layer reported; starts true.
        /// </summary>
        private static bool dBReady = true;
        #region Private Methods

        /// <summary>
        /// Check if connection is established, and if not create the connection
        /// </summary>
        /// <returns> true if connection established with database</returns>
        private bool DoMBLConnection()
        {
            // With an existing proxy, a false status returns false but keeps the proxy for the
            // next try, while an exception drops it so a new proxy is built below.
            if (bConnectionSetup == true)
            {
                try
                {
                    dBReady = _mbl.IsServerConnected();
                    if (dBReady == false)
                        return false;
                }
                catch (Exception)
                {
                    bConnectionSetup = false;
                }
            }

            if (bConnectionSetup == false)
            {
                try
                {
                    string remotingURL = string.Format("tcp://{0}:{1}/CardAccess/Mbl", caSettings.BusinessServerHost, caSettings.BusinessServerPort);
                    _mbl = (IMainBusinessLayer)Activator.GetObject(typeof(IMainBusinessLayer), remotingURL);
                    if (_mbl != null)
                    {
                        // The flag is set before the status call. If IsServerConnected throws
                        // here, the method returns false and the next call tests this proxy again;
                        // a second failure then resets the flag and rebuilds the proxy.
                        bConnectionSetup = true;
                        dBReady = _mbl.IsServerConnected();
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            // True only when a proxy exists and the last status check reported the database as
            // connected.
            if (bConnectionSetup == true && dBReady == true)
                return true;
            else
                return false;
        }

        private bool InsertToEventTableForZENMEZO(caAlertData _alert)
        {
            bool result = false;
            try
            {
                // lock(this) serializes inserts for this instance only; other instances lock
                // separately while sharing the static proxy.
                lock (this)
                {
                    if (DoMBLConnection())
                    {
                        QueryParamList param_list = new QueryParamList();
                        // Guid.Parse throws FormatException for a malformed aSeqNo, aAckOpr or
                        // acaObjectID; the outer catch logs it and the method returns false.
                        param_list.AddParam("@Seqno", System.Data.DbType.Guid, Guid.Parse(_alert.aSeqNo));
                        param_list.AddParam("@Priority", System.Data.DbType.Int32, _alert.aPriority);
                        param_list.AddParam("@Cat", System.Data.DbType.Int32, _alert.aCat);
                        param_list.AddParam("@PnlNo", System.Data.DbType.Int32, _alert.aPnlNo);
                        param_list.AddParam("@EDate", System.Data.DbType.DateTime, _alert.aEDate);
                        param_list.AddParam("@DeviceNo", System.Data.DbType.Int32, _alert.aDeviceNo);
                        param_list.AddParam("@Status", System.Data.DbType.Int32, _alert.aStatus);
                        param_list.AddParam("@Facno", System.Data.DbType.Int32, _alert.aFacNo);
                        param_list.AddParam("@Badge", System.Data.DbType.Int64, _alert.aBadge);
                        param_list.AddParam("@Class", System.Data.DbType.String, _alert.aClass);
                        param_list.AddParam("@Description", System.Data.DbType.String, _alert.aDescription);
                        param_list.AddParam("@Name", System.Data.DbType.String, _alert.aName);
                        param_list.AddParam("@Arch", System.Data.DbType.Int32, _alert.aArch);
                        // aAckTStamp is held as an OLE Automation date number and converted to
                        // DateTime here.
                        param_list.AddParam("@AckTStamp", System.Data.DbType.DateTime, DateTime.FromOADate(_alert.aAckTStamp));
                        param_list.AddParam("@AckOpr", System.Data.DbType.Guid, Guid.Parse(_alert.aAckOpr));
                        param_list.AddParam("@RespReq", System.Data.DbType.Int32, _alert.aRespReq);
                        param_list.AddParam("@caObjectID", System.Data.DbType.Guid, Guid.Parse(_alert.acaObjectID));
                        param_list.AddParam("@Tag", System.Data.DbType.Int64, _alert.aTag);
                        param_list.AddParam("@HasPhoto", System.Data.DbType.Boolean, _alert.aHasPhoto);
                        param_list.AddParam("@HasVideo", System.Data.DbType.Boolean, _alert.aHasVideo);
                        param_list.AddParam("@Pending", System.Data.DbType.Boolean, _alert.aPending);
                        param_list.AddParam("@utcoffset", System.Data.DbType.Int32, _alert.UTCOffset);
                        string error = string.Empty;
                        // The business layer reports failure through the error string rather than
                        // by throwing; only an empty string counts as success.
                        _mbl.ExecuteSqlQueryToEventDB(" EXEC ca_sp_InsertEvent @Seqno,@Priority,@Cat,@PnlNo,@EDate,@DeviceNo,@Status,@Facno,@Badge,@Class,@Description,@Name,@Arch,@AckTStamp,@AckOpr,@RespReq,@caObjectId,@Tag,@HasPhoto,@HasVideo,@Pending,@utcoffset", param_list, ref error);
                        if (string.IsNullOrEmpty(error))
                            result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("InsertToEventTableForZENMEZO() ErrorMessage: {0} Error: {1}", ex.Message, ex);
            }
            return result;
        }

        private bool InsertToEventTable(object e)
        {
            bool result = false;
            try
            {
                // Entered only for InstallTypeID 0, 5 or 2. For 3, (3 != 0 && 3 != 5) is true, so
                // its negation is false, and 3 == 2 is false, so nothing is inserted and false is
                // returned. For 2 the left side is false, but 2 == 2 is true.
                if (!(caSettings.InstallTypeID != 0 && caSettings.InstallTypeID != 5) || caSettings.InstallTypeID == 2)
                {
                    if (e == null)
                        return result;
                    caAlertData _alert;
                    _alert = e as caAlertData;
                    if (_alert == null)
                        return result;
                    // Only alerts whose aAckOpr string equals this literal exactly are inserted;
                    // any other value returns false.
                    if (_alert.aAckOpr != "00000000-0000-0000-0000-000000000000")
                        return result;
                    // Types 0 and 5 write straight to the live events database with SqlClient;
                    // type 2 goes through the remote business layer instead.
                    if (caSettings.InstallTypeID == 0 || caSettings.InstallTypeID == 5)
                    {
                        lock (this)
                        {
                            string connectionString = string.Format("Data Source={0};Initial Catalog={1};User id={2};Password={3};", caSettings.LiveEventsServer, caSettings.LiveEventsDatabase, caSettings.DatabaseUserName, caSettings.EventDatabasePassword);
                            // With integrated security the user name and password settings are
                            // ignored and the process identity is used.
                            if (caSettings.UseIntegratedSQLSecurityForEvents)
                            {
                                connectionString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;Integrated Security=True;", caSettings.LiveEventsServer, caSettings.LiveEventsDatabase);
                            }

                            //Connection Object needes to be DBProvider Specific. There fore used SQLClient specific
                            //Connection Object.
                            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(connectionString))
                            {
                                string query = "ca_sp_InsertEvent";
                                using (System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(query, cn))
                                {
                                    myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                                    // new Guid(string) throws FormatException on malformed IDs;
                                    // the catch below logs it, the method returns false, and the
                                    // using blocks dispose the connection and command.
                                    myCommand.Parameters.Add("@Seqno", System.Data.SqlDbType.UniqueIdentifier).Value = new Guid(_alert.aSeqNo);
                                    myCommand.Parameters.Add("@Priority", System.Data.SqlDbType.Int).Value = _alert.aPriority;
                                    myCommand.Parameters.Add("@Cat", System.Data.SqlDbType.Int).Value = _alert.aCat;
                                    myCommand.Parameters.Add("@PnlNo", System.Data.SqlDbType.Int).Value = _alert.aPnlNo;
                                    myCommand.Parameters.Add("@EDate", System.Data.SqlDbType.DateTime).Value = _alert.aEDate;
                                    myCommand.Parameters.Add("@DeviceNo", System.Data.SqlDbType.Int).Value = _alert.aDeviceNo;
                                    myCommand.Parameters.Add("@Status", System.Data.SqlDbType.Int).Value = _alert.aStatus;
                                    myCommand.Parameters.Add("@Facno", System.Data.SqlDbType.Int).Value = _alert.aFacNo;
                                    myCommand.Parameters.Add("@Badge", System.Data.SqlDbType.BigInt).Value = _alert.aBadge;
                                    myCommand.Parameters.Add("@Class", System.Data.SqlDbType.NVarChar).Value = _alert.aClass;
                                    myCommand.Parameters.Add("@Description", System.Data.SqlDbType.NVarChar).Value = _alert.aDescription;
                                    myCommand.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar).Value = _alert.aName;
                                    myCommand.Parameters.Add("@Arch", System.Data.SqlDbType.Int).Value = _alert.aArch;
                                    myCommand.Parameters.Add("@AckOpr", System.Data.SqlDbType.UniqueIdentifier).Value = new Guid(_alert.aAckOpr);
                                    myCommand.Parameters.Add("@RespReq", System.Data.SqlDbType.Int).Value = _alert.aRespReq;
                                    myCommand.Parameters.Add("@caObjectID", System.Data.SqlDbType.UniqueIdentifier).Value = new Guid(_alert.acaObjectID);
                                    myCommand.Parameters.Add("@Tag", System.Data.SqlDbType.BigInt).Value = _alert.aTag;
                                    myCommand.Parameters.Add("@HasPhoto", System.Data.SqlDbType.Bit).Value = _alert.aHasPhoto;
                                    myCommand.Parameters.Add("@HasVideo", System.Data.SqlDbType.Bit).Value = _alert.aHasVideo;
                                    myCommand.Parameters.Add("@Pending", System.Data.SqlDbType.Bit).Value = _alert.aPending;
                                    myCommand.Parameters.Add("@utcoffset", System.Data.SqlDbType.Int).Value = _alert.UTCOffset;
                                    myCommand.Parameters.Add("@AckTStamp", System.Data.SqlDbType.DateTime).Value = DateTime.FromOADate(_alert.aAckTStamp);
                                    // The connection opens only after all parameters are set, and
                                    // the using block closes it even if ExecuteNonQuery throws.
                                    cn.Open();
                                    myCommand.ExecuteNonQuery();
                                    // Success means the procedure ran without throwing; the
                                    // affected row count is not checked.
                                    result = true;
                                }
                            }

                        }

                    }
                    else if (caSettings.InstallTypeID == 2)
                    {
                        result = InsertToEventTableForZENMEZO(_alert);
                    }

                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("InsertToEventTable() ErrorMessage: {0} Error: {1}", ex.Message, ex);
            }
            return result;
        }

        /// <summary>
        /// This method closes the channel registered in the comObject.
        /// </summary>
        public void LostConnectionFailover()
        {
            // Does nothing while inactive, so fServerObj is dereferenced only after a successful
            // Activate.
            if (this.Active)
            {
                fServerObj.LostConnectionFailover();
            }
        }

        /// <summary>
        /// Pings all clients and removes them if the clients are not in ready state 
        /// </summary>
        /// <returns>True or false depending on whether the operation succeded or not</returns>
        public bool PingServers()
        {
            bool result = false;
            if (this.Active)
            {
                // Returns the server's result; false without a server call while inactive.
                result = fServerObj.PingServers();
            }
            return result;
        }
        /// <summary>
        /// Adds new ComServer to connect
        /// </summary>
        /// <param name="pComServerIPList"></param>
        public void LoadComServerCMS(ArrayList pComServerIPList)
        {
            if (this.Active)
            {
                // Ignored while inactive; the list goes to the server unchanged.
                fServerObj.LoadComServerCMS(pComServerIPList);
            }
        }

        #endregion
        #region properties

        /// <summary>
        /// Indicates whether the SubscriberObject is currently connected with the LMS Server.
        /// Setting it will either connect or disconnect the SubscriberObject.
        /// </summary>
        public bool Active
        {
            get { return fActive; }
            set
            {
                // Assigning the current value does nothing. Setting true runs Activate, which can
                // fail without throwing, so Active may still read false afterwards. Setting false
                // runs the full Deactivate(), which also stops the worker thread.
                if (value != fActive)
                {
                    if (value == true)
                    {
                        this.Activate();
                    }
                    else
                    {
                        this.Deactivate();
                    }
                }
            }
        }

        /// <summary>
        /// The application that this SubscriberObject belongs to.
        /// A sample ApplicationName can be VelriRex.Monitor.
        /// </summary>
        public string ApplicationName
        {
            // Sent to the server only inside Activate, so a change after activation shows in log
            // messages but not in the server's registration until the next Activate.
            set { this.fApplicationName = value; }
            get { return (fApplicationName); }
        }

        /// <summary>
        /// A unique identifier attached to this SubscriberObject.
        /// </summary>
        public Guid Identifier
        {
            // Fixed at construction; it also serves as the IPC port and channel name.
            get { return (fUniqueId); }
        }

        public int DataPumpType
        {
            get
            {
                // Static value read by the first constructor in the process; it is not refreshed
                // when SendToServer loads caSettings.
                return dataPumpType;
            }
        }

        #endregion
    }
    #endregion class SubscriberObject
}
