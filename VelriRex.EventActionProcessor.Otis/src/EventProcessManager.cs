/*
 * Bridges access-control alerts to OTIS elevator servers over UDP and tracks each sent command
 * until it is acknowledged, retried out or timed out. ServiceStarted reads settings, opens the
 * socket and starts a once-a-second check loop, and a connect event sends each server listed in
 * ElevServers an operation-mode packet. ProcessAlert queues new alerts, and a background task
 * drains the queue: it looks up the badge's allowed floors and sends them to the elevator server
 * assigned to this workstation. Each send with a usable packet id goes into sendCmdsIdQueue, where
 * success or failure events from the socket match it by packet id and the check loop resends or
 * drops it. Both queues are guarded by locking the collection itself.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Data;
using VelriRex.Messaging;
using VelriRex.EventActionProcessor.Common;
using VelriRex.Logging;
using VelriRex.Languages;
using System.Configuration;
using System.Linq;
using Telratix.Common;
using System.Threading.Tasks;
using VelriRex.BL.ClientDataHandler;
using System.Threading;

namespace VelriRex.EventActionProcessor.Otis
{
    public class EventProcessManager : IEventActionProcessorPlugin
    {
        /// <summary>
        /// Elevator control type value passed to ClientData.GetElevControlType to test whether a
        /// panel is enrolled for this controller.
        /// </summary>
        private int OTIS = 1;
        private ClientUdpSocketConnect _udpsocket;
        /// <summary>
        /// Alerts waiting to be processed; every access locks this queue, so only one drain runs at
        /// a time and alerts are handled in arrival order.
        /// </summary>
        private Queue<caAlertData> _alertQueue = new Queue<caAlertData>();
        /// <summary>
        /// Set true by a connect event and false by a disconnect, so repeated events of the same
        /// kind only log and alert once.
        /// </summary>
        private bool _connStatus;
        private bool _connStartup = true;
        private ILog _log;
        private static System.Configuration.Configuration appConfig;
        private bool _enableLocalLog;
        /// <summary>
        /// Seconds between resends of an unacknowledged command; ServiceStarted replaces this
        /// default with the cmdRetryInterval setting.
        /// </summary>
        private int _cmdRetryInterval = 10;
        /// <summary>
        /// Stays false until Setup runs.
        /// </summary>
        private bool _canProcessAlerts;
        private  Task taskCmdCheck;
        private CancellationTokenSource _cmdCheckCts;

        /// <summary>
        /// Commands sent but not yet acknowledged; it is locked for every read or change because
        /// the check loop, socket events and alert tasks all touch it.
        /// </summary>
        private List<ElevCommand> sendCmdsIdQueue = new List<ElevCommand>();

        /// <summary>
        /// One sent packet, kept for acknowledgement matching and resending; a BadgeNo of zero
        /// marks an operation-mode command, and any other value marks an allowed-floors command.
        /// </summary>
        private class ElevCommand
        {
            /// <summary>
            /// Packet id returned by the socket's send call, matched against the pktId of later
            /// success and failure events.
            /// </summary>
            public int CommandId;
            public long BadgeNo;
            public byte IsValid;
            public short[] Floors;
            public bool GenAlert;
            public int RetryCount;
            /// <summary>
            /// Time of the latest send; it starts at construction, so the object must be created
            /// right after the packet goes out.
            /// </summary>
            public DateTime LastExecuted;
            public Guid ElevatorServerObjectId;
            public IPAddress IpAddress;
            /// <summary>
            /// Set when the command is finished, whether it was acknowledged, retried out or timed
            /// out; the check loop removes every entry with this flag.
            /// </summary>
            public bool Executed;
            public string ReaderName;
            /// <summary>
            /// Floor list shown in alert text.
            /// </summary>
            public string StrFloors;

            public ElevCommand(int commandId, short[] floors, bool genAlert, IPAddress ip, Guid elevServerObjectId, string readerName = "", long badgeNo = 0, byte isValid = 0)
            {
                this.ElevatorServerObjectId = elevServerObjectId;
                this.CommandId = commandId;
                this.BadgeNo = badgeNo;
                this.Floors = floors;
                this.GenAlert = genAlert;
                this.IsValid = isValid;
                this.LastExecuted = DateTime.Now;
                this.IpAddress = ip;
                this.ReaderName = readerName;
                // Slots holding 999 are left out, so an operation-mode command built from
                // InitFloorsArray gives an empty string, and a floors array with 3 in one slot
                // gives "3".
                this.StrFloors = string.Join(",", floors.Where(s => s < 999));
            }

        }

        public bool CanProcessAlerts
        {
            get { return _canProcessAlerts; }
        }

        public bool CanProcessCodedMessages
        {
            get { return false; }
        }

        public string DisplayName
        {
            get { return "OTIS Event Executer"; }
        }


        /// <summary>
        /// Read from ClientData on each access rather than stored, so each alert checks the current
        /// setting.
        /// </summary>
        private bool EnableSoftwareElevCtrl
        {
            get
            {
                return ClientData.EnableSoftwareElevCtrl();
            }
        }

        /// <summary>
        /// Gets the logger and turns on CanProcessAlerts; until this runs _log is null, which is
        /// why other methods test it before logging.
        /// </summary>
        public void Setup()
        {
            _log = Logger.GetLogger<EventProcessManager>();
            _canProcessAlerts = true;
        }

        public void Shutdown()
        {

        }

        /// <summary>
        /// Runs its setup only while no socket exists, so a second call without ServiceStopped in
        /// between does nothing.
        /// </summary>
        public void ServiceStarted()
        {
            if (_udpsocket == null)
            {
                string exeConfigPath = Assembly.GetExecutingAssembly().Location;
                appConfig = ConfigurationManager.OpenExeConfiguration(exeConfigPath);
                // EnableLocalLog, LocalHostIP and cmdRetryInterval must each be present in the
                // assembly's config file, because every value is read directly from its setting.
                _enableLocalLog = System.Convert.ToBoolean(appConfig.AppSettings.Settings["EnableLocalLog"].Value);
                var hostIp = appConfig.AppSettings.Settings["LocalHostIP"].Value.ToString();
                _cmdRetryInterval = System.Convert.ToInt32(appConfig.AppSettings.Settings["cmdRetryInterval"].Value.ToString());

                // An empty LocalHostIP falls back to the host's first IPv4 address; First throws
                // if the host has none.
                if (string.IsNullOrEmpty(hostIp))
                {
                    var ips = Dns.GetHostAddresses(Dns.GetHostName()).First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();
                    hostIp = ips.ToString();
                }

                WriteLocalFloorsLog("Host IP : " + hostIp.ToString());

                // Handlers are attached before Connect is called, so any event raised from then on
                // reaches them.
                _udpsocket = new ClientUdpSocketConnect(IPAddress.Parse(hostIp));
                _udpsocket.OnMessage += _udpsocket_OnMessage;
                _udpsocket.OnSocketEvent += _udpsocket_OnSocketEvent;

                // The check loop starts only when Connect succeeds; otherwise queued commands are
                // never resent or dropped.
                if (_udpsocket.Connect())
                {
                    StartCommandCheckTask();
                }

            }


        }

        public void ServiceStopped()
        {
            lock (_alertQueue)
            {
                if (_alertQueue.Count > 0)
                {
                    Task.Factory.StartNew(() =>
                    {
                        ProcessAlertLocal();
                    });
                }
                this._alertQueue.Clear();
            }

            // Stops the check loop and waits for it to end before the socket is released.
            if (_cmdCheckCts != null)
            {
                _cmdCheckCts.Cancel();
            }
            if (taskCmdCheck != null)
            {
                // Wait rethrows a faulted or cancelled task as AggregateException, which is
                // ignored so the socket is still disconnected.
                try
                {
                    taskCmdCheck.Wait();
                }
                catch (AggregateException) { }
            }
            taskCmdCheck = null;

            if (_udpsocket != null)
            {
                _udpsocket.Disconnect();
                _udpsocket = null;
            }
        }

        /// <summary>
        /// Only alerts of change type New are queued. Every accepted alert starts its own
        /// background task, and a task that finds the queue already emptied by another drain ends
        /// at once.
        /// </summary>
        public void ProcessAlert(caAlertData alertData)
        {
            if (alertData.EventChangeType == caAlertData.ChangeType.New)
            {
                lock (_alertQueue)
                {
                    _alertQueue.Enqueue(alertData);
                }
                Task.Factory.StartNew(() =>
                {
                    ProcessAlertLocal();
                });
            }
        }

        public void ProcessCodedMessage(caCodedMessageData codedMessage)
        {
        }

        /// <summary>
        /// Holds the queue lock for the whole drain, including database lookups and the UDP send,
        /// so ProcessAlert callers wait on the lock until the drain finishes.
        /// </summary>
        private void ProcessAlertLocal()
        {
            lock (_alertQueue)
            {
                while (_alertQueue.Count > 0)
                {
                    // Each alert has its own try, so one failing alert is logged and the loop
                    // moves on to the next.
                    try
                    {
                        var p = _alertQueue.Dequeue();

                        // Acts only on category 0 alerts with status 1 to 22, when software
                        // elevator control is on and the alert's panel is enrolled for this
                        // controller type.
                        if (p.aCat == 0 && (p.aStatus >= 1 && p.aStatus <= 22) &&
                          this.EnableSoftwareElevCtrl && HasConfiguredOTIS(p.aPnlNo))
                        {
                            DataSet allowedFloorsDS = GetFloorsByReader(p.aPnlNo, p.aDeviceNo, p.aBadge, p.aFacNo);

                            if (MiscUtils.GotData(allowedFloorsDS))
                            {

                                try
                                {

                                    // Field<int> throws on a null FloorNumber; the inner catch
                                    // logs the error and nothing is sent.
                                    int[] allowedIntFloors = allowedFloorsDS.Tables[0].AsEnumerable().Select(s => s.Field<int>("FloorNumber")).ToArray();

                                    string floors = string.Join(",", allowedIntFloors);

                                    string msg = string.Format("Allowed Floors : {0}\t Badge: {1}\t Fac: {2}\t Class: {3}", floors, p.aBadge, p.aFacNo, p.aClass);


                                    WriteLocalFloorsLog(msg);

                                    // Without a socket, the floors are still looked up and logged
                                    // but nothing is sent.
                                    if (_udpsocket != null)
                                    {
                                        DataSet ds = ClientData.GetElevatorInfo(p.aPnlNo, p.aDeviceNo);

                                        if (MiscUtils.GotData(ds))
                                        {
                                            var thisMachine = Environment.MachineName.Trim();
                                            var machineName = ds.Tables[0].Rows[0]["WorkstationName"].ToString().Trim();

                                            // Only the workstation named in the elevator row
                                            // sends, so other machines that receive the same alert
                                            // do not send it again.
                                            if (machineName == thisMachine)
                                            {
                                                string objectId = ds.Tables[0].Rows[0]["caObjectID"].ToString();
                                                // Stays Guid.Empty when caObjectID is empty or is
                                                // not a valid GUID.
                                                Guid id = Guid.Empty;

                                                if (!string.IsNullOrEmpty(objectId))
                                                {
                                                    Guid.TryParse(objectId, out id);
                                                }
                                            
                                                bool genAlert =MiscUtils.NullableBitToBit(ds.Tables[0].Rows[0]["GenerateAlert"]);
                                                var serverIp = ds.Tables[0].Rows[0]["ServerIP"].ToString();
                                                var readerName = ds.Tables[0].Rows[0]["ReaderName"].ToString();
                                                // Converts the floor list to the fixed 255-slot
                                                // layout used by the socket.
                                                short[] allowedFloorsRemote = GetAllowedFloors(allowedIntFloors);
                                                // IPAddress.Parse throws on a malformed ServerIP;
                                                // the inner catch logs it and nothing is sent.
                                                var ip = IPAddress.Parse(serverIp);
                                                // The returned id is what ProcessCommandStatus later
                                                // matches against an event's pktId.
                                                int packetId = _udpsocket.SendAllowedFloors(p.aBadge, 1, allowedFloorsRemote, ip);
                                                // The command keeps the same floors array and
                                                // validity flag, so a resend repeats this packet
                                                // exactly.
                                                QueueCmdForAck(new ElevCommand(packetId, allowedFloorsRemote, genAlert, ip, id, readerName, p.aBadge, 1));
                                            }
                                        }

                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (_log != null)
                                    {
                                        _log.ErrorFormat("WriteLocalFloorsLog() Error: {0}", ex);
                                    }
                                }

                            }
                        }


                    }
                    catch (Exception ex)
                    {
                        if (_log != null)
                        {
                            _log.ErrorFormat("ProcessAlertLocal() Error: {0}", ex);
                        }
                    }
                }
            }

        }



        /// <summary>
        /// The loop reads the local cts, the same object stored in _cmdCheckCts, so
        /// ServiceStopped's Cancel ends it.
        /// </summary>
        private void StartCommandCheckTask()
        {
            var cts = new CancellationTokenSource();
            _cmdCheckCts = cts;
            taskCmdCheck = Task.Factory.StartNew(()=>
            {

                // The loop runs until ServiceStopped cancels it and checks the pending commands once a second.
                while (!cts.IsCancellationRequested)
                {
                    lock (sendCmdsIdQueue)
                    {
                        if (sendCmdsIdQueue.Count > 0)
                        {
                            // The foreach only changes fields of entries, and removal waits for
                            // RemoveAll after the loop, because changing the list during
                            // enumeration would throw.
                            foreach (var command in sendCmdsIdQueue)
                            {
                                // Label used only in log lines.
                                var cmd = command.BadgeNo > 0 ? "floors" : "mode";
                                if (command.RetryCount < 3)
                                {
                                    // Worked example with an interval of 10: a packet sent at 0 s
                                    // is resent near 11 s, 22 s and 33 s. On the pass after the
                                    // third resend RetryCount is 3, so the command is dropped.
                                    var timeDiff = DateTime.Now - command.LastExecuted;
                                    if (timeDiff.TotalSeconds > this._cmdRetryInterval)
                                    {
                                        command.RetryCount++;
                                        WriteLocalFloorsLog(string.Format("Try = {0} cmd = {1}", command.RetryCount, command.CommandId));
                                        // Zero-badge entries come from InitElevator and are resent
                                        // as operation mode.
                                        if(command.BadgeNo == 0)
                                        {
                                            _udpsocket.SendOperationMode(command.Floors, command.IpAddress);
                                        }
                                        else
                                        {
                                            _udpsocket.SendAllowedFloors(command.BadgeNo, command.IsValid, command.Floors, command.IpAddress);
                                        }
                                        command.LastExecuted = DateTime.Now;
                                    }
                                }
                                else
                                {
                                    // Reached once three resends are spent; the command is marked
                                    // done on this same pass, so this branch raises the failure
                                    // alert at most once.
                                    if (command.GenAlert)
                                    {
                                        var readername = string.IsNullOrEmpty(command.ReaderName) ? Environment.MachineName : command.ReaderName;
                                        var devAddr = string.Format("{0} : {1}  {2} : {3}  {4} : {5}", LanguageLoader.GetText("String_Elevator"), command.IpAddress, LanguageLoader.GetText("String_Badge"), command.BadgeNo, LanguageLoader.GetText("Elevator_FloorNo"), command.StrFloors);

                                        AlertBroadcaster.LocalEvent(0, readername, devAddr, LanguageLoader.GetText("sElev_Command_Failed"), 4, (int)AlertCategory.Software, command.ElevatorServerObjectId.ToString());
                                    }
                                    command.Executed = true;
                                    WriteLocalFloorsLog(string.Format("Remove command = {0} cmd = {1}",command.CommandId, cmd));

                                }

                                // Applies to any entry whose latest send was over a minute ago,
                                // which happens only when the retry interval is 60 seconds or
                                // more; with an interval of 90, a command is dropped near 61 s
                                // before its first resend.
                                if ((DateTime.Now - command.LastExecuted).TotalMinutes > 1)
                                {
                                    command.Executed = true;
                                    WriteLocalFloorsLog(string.Format("Commands removed : passed 1 minute waiting for response cmdid = {0} ip= {1} cmd = {2}", command.CommandId, command.IpAddress, cmd));
                                }

                               

                            }

                            // Removes acknowledged, retried-out and timed-out entries in one pass;
                            // the count is logged only when something was removed.
                            if (sendCmdsIdQueue.RemoveAll(p => p.Executed) > 0)
                            {
                                WriteLocalFloorsLog("Command Queue count = " + sendCmdsIdQueue.Count.ToString());
                            }

                        }
                    }
               
                    // Waiting on the token's wait handle ends early on Cancel, so ServiceStopped
                    // does not sit out a full second.
                    cts.Token.WaitHandle.WaitOne(1000);
                    
                }
            });

        }

        /// <summary>
        /// Called on each connect event. It sends every row in ElevServers an operation-mode packet
        /// whose 255 slots all hold 999, and queues it with GenAlert false, so a missed
        /// acknowledgement raises no alert.
        /// </summary>
        private void InitElevator()
        {
            if (_udpsocket != null)
            {
                DataSet serversIP = ClientData.SqlQuery("select * from ElevServers");
                if (MiscUtils.GotData(serversIP))
                {
                    foreach (DataRow dr in serversIP.Tables[0].Rows)
                    {
                        var ip = dr["ServerIP"].ToString();
                        WriteLocalFloorsLog("Send initialize to " + ip);
                        var floorsArray = InitFloorsArray();
                        // A malformed ServerIP throws out of the loop, so later rows are not sent.
                        var ipAddr = IPAddress.Parse(ip);
                        var packetId = _udpsocket.SendOperationMode(floorsArray, ipAddr);
                        Guid elevServerObjectId = Guid.Empty;
                        // The catch covers a missing caObjectID column; TryParse leaves Guid.Empty
                        // on bad text.
                        try
                        {
                            var tempSObjId = dr["caObjectID"].ToString();
                            if (!string.IsNullOrEmpty(tempSObjId))
                            {
                                Guid.TryParse(tempSObjId, out elevServerObjectId);
                            }
                        }
                        catch { }

                        this.QueueCmdForAck(new ElevCommand(packetId, floorsArray, false, ipAddr, elevServerObjectId));
                    }
                  
                }
            }
        }

        /// <summary>
        /// Called for success and failure events; an id that matches no pending command, such as
        /// one already removed, is ignored.
        /// </summary>
        private void ProcessCommandStatus(int pktId, bool executed)
        {
            lock (sendCmdsIdQueue)
            {
                var elevCmd = sendCmdsIdQueue.FirstOrDefault(p => p.CommandId == pktId);
                if (elevCmd != null)
                {
                    var readername = string.IsNullOrEmpty(elevCmd.ReaderName) ? Environment.MachineName : elevCmd.ReaderName;
                    var devAddr = string.Format("{0} : {1}  {2} : {3}  {4} : {5}", LanguageLoader.GetText("String_Elevator"), elevCmd.IpAddress, LanguageLoader.GetText("String_Badge"), elevCmd.BadgeNo, LanguageLoader.GetText("Elevator_FloorNo"), elevCmd.StrFloors);
                    // A success marks the entry for removal on the next check pass. A failure
                    // leaves it queued, so the loop keeps resending and, once retries run out,
                    // raises another failure alert if GenAlert is set.
                    elevCmd.Executed = executed;

                    if (elevCmd.GenAlert)
                    {
                        if (executed)
                        {
                            AlertBroadcaster.LocalEvent(0, readername, devAddr, LanguageLoader.GetText("sElev_Command_Executed"), 3, (int)AlertCategory.Software, elevCmd.ElevatorServerObjectId.ToString());

                        }
                        else
                        {

                            AlertBroadcaster.LocalEvent(0, readername, devAddr, LanguageLoader.GetText("sElev_Command_Failed"), 4, (int)AlertCategory.Software, elevCmd.ElevatorServerObjectId.ToString());
                        }
                    }
                }
            }

        
        }

        /// <summary>
        /// Socket status handler: id picks the event, and pktId links a success or failure to a
        /// pending command.
        /// </summary>
        private void _udpsocket_OnSocketEvent(object sender, int id, string msg, int pktId)
        {
            var descr = string.Format("{0} : {1}", LanguageLoader.GetText("sElevator_Events"), msg);

            switch (id)
            {

                case 1: //Connect
                    {
                        // Only a change from disconnected runs the setup, so repeated connect
                        // events do not resend operation mode.
                        if (!_connStatus)
                        {
                            _connStatus = true;
                            WriteLocalFloorsLog("Connected : " + msg);
                            InitElevator();
                            AlertBroadcaster.LocalEvent(0, Environment.MachineName, descr, LanguageLoader.GetText("sElev_Server_Connect"), 1, (int)AlertCategory.Software, Guid.Empty.ToString());
                            
                        }
                        break;
                    }
                case 2: //dissconnect
                    {
                        // Only a change from connected logs and alerts; a disconnect while already
                        // disconnected does nothing, even at startup.
                        if (_connStatus || _connStartup)
                        {
                            if (_connStatus)
                            {
                                _connStatus = false;
                                _connStartup = false;
                                WriteLocalFloorsLog("Disconnected : " + msg);
                                AlertBroadcaster.LocalEvent(0, Environment.MachineName, descr, LanguageLoader.GetText("sElev_Server_Disconnect"), 2, (int)AlertCategory.Software, Guid.Empty.ToString());
                            }

                        }
                        break;
                    }
                case 3: //OK Exe
                    {
                        WriteLocalFloorsLog("Command Executed : " + msg);

                        ProcessCommandStatus(pktId, true);
                        break;

                    }
                case 4: //Faliure
                    {
                        WriteLocalFloorsLog("Command Failed : " + msg);
                        ProcessCommandStatus(pktId, false);
                        break;

                    }
            }
        }

        private void _udpsocket_OnMessage(object sender, string msg)
        {
            WriteLocalFloorsLog(msg);
        }

        /// <summary>
        /// Builds the empty floor layout of 255 slots, all holding 999, which ElevCommand's
        /// StrFloors leaves out.
        /// </summary>
        private short[] InitFloorsArray()
        {
            short[] s = new short[255];
            for (int i = 0; i < s.Length; i++)
            {
                s[i] = 999;
            }
            return s;
        }

        /// <summary>
        /// Commands with CommandId -1 are not tracked, so they get no resend, timeout or
        /// acknowledgement alert.
        /// </summary>
        private void QueueCmdForAck(ElevCommand elevCmd)
        {

            if (elevCmd.CommandId != -1)
            {
                lock (sendCmdsIdQueue)
                {
                    this.sendCmdsIdQueue.Add(elevCmd);
                }
            }
        }


        /// <summary>
        /// Each floor goes into slot floor + 127, so floor 3 lands in slot 130 and floor -2 in slot
        /// 125, while slots without a floor keep 999. A floor outside -127 to 127 gives an index
        /// outside 0 to 254 and throws IndexOutOfRangeException, which ProcessAlertLocal's inner
        /// catch logs. Duplicate floors write the same slot twice.
        /// </summary>
        private short[] GetAllowedFloors(int[] configuredFloors)
        {
            short[] allowedNew = InitFloorsArray();

            for (int i = 0; i < configuredFloors.Length; i++)
            {
                int index = configuredFloors[i] + 127;
                allowedNew[index] = (short)configuredFloors[i];
            }

            return allowedNew;
        }


        private DataSet GetFloorsByReader(int aPnlNo, int aDeviceNo, long aBadge, int aFacNo)
        {
            return ClientData.GetFloorsByReader(aPnlNo, aDeviceNo, aBadge, aFacNo);
        }

        /// <summary>
        /// The panel counts as enrolled whenever MiscUtils.GotData accepts the returned data set.
        /// </summary>
        private bool HasConfiguredOTIS(int pnlNo)
        {
            bool configured = false;

            DataSet dsElevEnrolled = ClientData.GetElevControlType(pnlNo, OTIS);
            if (MiscUtils.GotData(dsElevEnrolled))
            {
                configured = true;
            }

            return configured;
        }

        /// <summary>
        /// Appends one timestamped line to Ca4kElevatorLog.txt in the assembly's folder, opening
        /// and closing the file on each call; it writes nothing unless EnableLocalLog was set true
        /// in ServiceStarted.
        /// </summary>
        private void WriteLocalFloorsLog(string msg)
        {
            // Any write error is swallowed, so a logging problem never interrupts alert or command
            // processing.
            try
            {
                if (_enableLocalLog)
                {

                    string directory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(directory + "\\Ca4kElevatorLog.txt", true))
                    {
                        sw.WriteLine(DateTime.Now.ToString() + " : " + msg);
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
