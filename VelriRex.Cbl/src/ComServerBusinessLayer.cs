/*
 * Keeps a local com database in step with the central data reached through ClientData, and turns
 * ZENMEZO cluster callbacks into queued panel or wireless commands. Each instance owns a
 * ComServerDatabaseHandler set up with a schema file chosen by database technology, and loads
 * event class definitions and daylight-saving zones when it is built. Instances built with
 * needCallBack subscribe to ClientData events. A callback passes cluster and machine-name filters,
 * is mirrored into the local com tables by SaveCommonDataToComDb, and then either stops (APB
 * changes) or is fanned out into commun or wireless rows before the chain event fires. Status
 * updates from any caller go into a static dictionary keyed by panel, type and device, which one
 * static worker thread drains through a static handler created on first use. Most remaining
 * members pass calls on to ClientData or the handler, and many pass the DataSet through
 * ValidDataSet.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Telratix.Common;

using VelriRex.BL.ServerDataHandler;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using CardAccess.Settings;


namespace VelriRex.Cbl
{
    /// <summary>
    /// Instances come in two kinds, chosen when they are built: callback instances that join the
    /// ZENMEZO and APB event chains, and plain ones such as NonCallbackInstance that only read and
    /// write data. The status queue, its worker thread, the wake-up event and _csblRef are static,
    /// so both kinds of instance share them.
    /// </summary>
    public class ComServerBusinessLayer : IDisposable
    {
        #region Fields

        bool disposed = false;

        /// <summary>
        /// When true, cluster numbers above 5000 have 5000 taken off before comparison, callback
        /// work goes into wireless callback rows instead of commun rows, and the APB broadcast
        /// filter accepts alarm rather than port broadcasts from the own cluster.
        /// </summary>
        public bool ForWireless;

        /// <summary>
        /// Downstream handler that the owner sets. ZENMEZOCallBackHandler does nothing at all while
        /// it is null, because every branch that acts on a callback sits inside the null check.
        /// </summary>
        private ZenmezoCallBackChainEventHandler zenmezoCallBackChainEvent;
        /// <summary>
        /// Downstream receiver for APB broadcasts. While it is null, both
        /// ZenmezoApbBroadcastHandler overloads show a modal message box instead.
        /// </summary>
        private ZenmezoApbBroadcastChainEventHandler zenmezoApbBroadcastChainEvent;
        /// <summary>
        /// Schema file handed to the handler when the database technology is SQL Server.
        /// </summary>
        const string xmlFileName = "CBLComDBSchema.xml";
        /// <summary>
        /// GetXmlFileName picks this file for every DatabaseTechnology value other than SQLServer.
        /// </summary>
        const string oraXmlFileName = "CBLORAComDBSchema.xml";
        /// <summary>
        /// Read from the handler settings the first time SvrName or DBName is used. While the
        /// setting is empty it is read again on every access, because the cache check treats empty
        /// as unset.
        /// </summary>
        private string _SvrName;
        private string _DBName;
        /// <summary>
        /// Pending status updates, keyed "panel-type-device". AddOrUpdate replaces a waiting entry
        /// with the same key, so only the latest parameter list for a device is written. The field
        /// is static, so every instance and static caller shares one queue.
        /// </summary>
        private static ConcurrentDictionary<string, QueryParamList> inputStatusUpdateQueue = new ConcurrentDictionary<string, QueryParamList>();
        /// <summary>
        /// A single static worker runs ProcessUpdateStatusQueue. It is started either by the first
        /// callback constructor or by the first UpdateStatus call, whichever comes first. A Thread
        /// object can be started only once, which is why both places check its state before calling
        /// Start.
        /// </summary>
        private static Thread statusQueueThread = new Thread(ProcessUpdateStatusQueue);
        /// <summary>
        /// Only Terminate sets this. The worker tests it each time WaitOne returns, so it exits at
        /// the next wake-up and leaves behind any entries added after its last drain.
        /// </summary>
        private static bool m_terminate = false;
        /// <summary>
        /// Auto-reset signal that wakes the worker. A Set with no waiter leaves the event signalled
        /// until the next WaitOne, so an update queued while the worker is draining is not missed:
        /// the next wait returns at once.
        /// </summary>
        private static AutoResetEvent m_threadSync = new AutoResetEvent(false);
        /// <summary>
        /// Built on first read of NonCallbackInstance and then reused for the life of the process.
        /// </summary>
        private static ComServerBusinessLayer _nonCallbackInstance = null;
        /// <summary>
        /// Handler for this instance's local com database. It is created first in the constructor
        /// because GetXmlFileName and both cache loads read it.
        /// </summary>
        private ComServerDatabaseHandler serverDbHandler;
        /// <summary>
        /// Static logger. The code checks it for null before most uses.
        /// </summary>
        private static ILog Log = Logger.GetLogger<ComServerBusinessLayer>();
        /// <summary>
        /// Static handler shared by the status worker, DoResetApb and UpdateInlist, created by
        /// CheckCSBL on first need. It is constructed without the SetXmlFileName call that
        /// serverDbHandler receives.
        /// </summary>
        private static ComServerDatabaseHandler _csblRef = null;
        #endregion

        #region Dispose
        /// <summary>
        /// Marks the instance disposed and suppresses finalization. It does not detach the
        /// ClientData event handlers added by a callback constructor, and it does not touch the
        /// static worker.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

        }
        /// <summary>
        /// Finalization is suppressed only on the first call with Managed true. The disposed flag
        /// is set on every call.
        /// </summary>
        private void Dispose(bool Managed)
        {
            if (!this.disposed)
            {
                if (Managed)
                {
                    GC.SuppressFinalize(this);
                }
            }
            this.disposed = true;

        }
        #endregion Dispose

        /// <summary>
        /// 
        /// </summary>
        public static ComServerBusinessLayer NonCallbackInstance
        {
            get
            {
                // The first read builds an instance with needCallBack false, so it neither starts
                // the worker nor subscribes to events. The language cache is then flushed and the
                // culture set from the registry value, which happens only on that first build.
                if (_nonCallbackInstance == null)
                {
                    _nonCallbackInstance = new ComServerBusinessLayer(false);
                    LanguageLoader.FlushCache();
                    Languages.LanguageHelper
                        .SetCultureInfoByCulture(ClientData.GetRegGlobalCultureValue());
                }
                return _nonCallbackInstance;
            }
        }

        #region Constructors

        DataSet dsEventClassDefs = null;
        DataSet dsDayLightSavingZones = null;

        /// <summary>
        /// Year taken from the first dStart in the cached zone data. It starts at 0, so once zones
        /// are loaded, the first read of DsDayLightSavingZones that finds a dStart refetches once
        /// and records the year. For example, with data loaded at construction, the first read sees
        /// 0 ≠ current year, reloads and stores the year.
        /// </summary>
        int zonedatayear = 0;

        /// <summary>
        /// Stays -1 until GetZENMEZONo looks it up, and any value below 1 triggers another lookup.
        /// UpdateComDvr and UpdateComBadge read this field directly, so they use -1 if GetZENMEZONo
        /// has never been read on this instance.
        /// </summary>
        int zenmezoNo = -1;
        /// <summary>
        /// needCallBack decides whether the instance joins the callback and broadcast chains.
        /// isWireless sets the wireless mode.
        /// </summary>
        public ComServerBusinessLayer(bool needCallBack, bool isWireless = false)
        {
            // Must come before GetXmlFileName, GetEventClassDefs and GetDayLightSavingZones, all
            // of which read serverDbHandler.
            serverDbHandler = new ComServerDatabaseHandler();
            if (serverDbHandler != null)
                serverDbHandler.SetXmlFileName(GetXmlFileName());

            // Set before any event is subscribed, so the first callback delivered already sees the
            // right mode.
            this.ForWireless = isWireless;
            // Both loads swallow exceptions, so building an instance against an unreachable com
            // database still succeeds. The caches are left empty, and their properties retry the
            // load on the next read.
            GetEventClassDefs();
            GetDayLightSavingZones();

            // Only callback instances subscribe to the callbacks. The first of them starts the
            // shared status thread unless a status update has already started it.
            if (needCallBack)
            {
                // m_threadSync is static: it is replaced only while no thread waits on it.
                if ((statusQueueThread.ThreadState & System.Threading.ThreadState.Unstarted) != 0)
                {
                    m_threadSync = new AutoResetEvent(false);
                    statusQueueThread.Priority = ThreadPriority.BelowNormal;
                    // The name is assigned only while it is unset, because a Thread's Name can be
                    // set just once.
                    if (statusQueueThread.Name == null)
                        statusQueueThread.Name = "BL ZENMEZO/Wireless Status Thread";
                    // Start is reached only after the Unstarted test above. Starting a thread that
                    // has already been started throws ThreadStateException.
                    statusQueueThread.Start();
                }

                ClientData.SetupCallBack();
                // ApbBroadcastHandler shows a modal message box for every APB event, so every
                // callback instance shows such a box for each broadcast.
                ClientData.ApbBroadcastEvent += new ApbBroadcastEventHandler(ApbBroadcastHandler);
                ClientData.ZenmezoCallBackEvent += new ZenmezoCallBackEventHandler(ZENMEZOCallBackHandler);
                // The delegate types select the overloads: the one-argument
                // ZenmezoApbBroadcastHandler handles cluster broadcasts, and the two-argument form
                // handles wireless-to-ZENMEZO broadcasts.
                ClientData.HCSAPBBroadcastEvent += new ZenmezoApbBroadcastEventHandler(ZenmezoApbBroadcastHandler);
                ClientData.WirelessToHCSAPBBroadcastEvent += new WirelessToZenmezoApbBroadcastEventHandler(ZenmezoApbBroadcastHandler);
            }
        }

        #endregion Constructors

        #region Event Class Defs


        /// <summary>
        /// 
        /// </summary>
        public DataSet DsEventClassDefs
        {
            get
            {
                // A failed or empty load is retried on every read. The getter returns whatever the
                // retry leaves, which may still be the old value or null.
                if (!dsEventClassDefs.GotData())
                    GetEventClassDefs();

                return dsEventClassDefs;
            }
            set
            {
                dsEventClassDefs = value;
            }
        }

        /// <summary>
        /// Assigns through the property setter. An exception skips the assignment, so the cache
        /// keeps its previous contents.
        /// </summary>
        private void GetEventClassDefs()
        {
            try
            {
                // The query takes no parameters, so an empty list is passed.
                QueryParamList qpl = new QueryParamList();
                DsEventClassDefs = serverDbHandler.GetComDBQuery("EventClassDefs", qpl);
            }
            catch 
            { }
        }

        #endregion

        #region Day Light Saving Zones


        /// <summary>
        /// 
        /// </summary>
        public DataSet DsDayLightSavingZones
        {
            get
            {
                // An empty cache is reloaded and returned without setting zonedatayear, so the
                // year check runs on the next read.
                if (!dsDayLightSavingZones.GotData())
                    GetDayLightSavingZones();
                else
                {
                    // Cached data whose recorded year differs from the current year is refetched.
                    // This happens only when the old data has a row with dStart.
                    if (zonedatayear != DateTime.Now.Year)
                    {
                        // Only rows with a dStart count. If no row has one, neither the cache nor
                        // the year changes, and the same check runs again on every read.
                        var firstRow = dsDayLightSavingZones.Tables[0].Select("dStart IS NOT NULL").FirstOrDefault();
                        if (firstRow != null)
                        {
                            GetDayLightSavingZones();

                            // Selected again because the refetch replaced the DataSet. If the new
                            // data has no dStart, zonedatayear keeps its old value and the next
                            // read refetches again. New data whose first dStart falls in another
                            // year also leaves the years unequal, so refetching continues.
                            firstRow = dsDayLightSavingZones.Tables[0].Select("dStart IS NOT NULL").FirstOrDefault();
                            if (firstRow != null)
                            {
                                zonedatayear = Convert.ToDateTime(firstRow["dStart"].ToString()).Year;
                            }
                        }
                    }
                }

                return dsDayLightSavingZones;
            }
            set
            {
                dsDayLightSavingZones = value;
            }
        }

        /// <summary>
        /// Same load pattern as GetEventClassDefs. Loading here does not change zonedatayear.
        /// </summary>
        private void GetDayLightSavingZones()
        {
            try
            {
                QueryParamList qpl = new QueryParamList();
                DsDayLightSavingZones = serverDbHandler.GetComDBQuery("GetZones", qpl);
            }
            catch 
            { }
        }

        #endregion

        #region Callback Actions
        /// <summary>
        /// Gives the same result as GetPanelLocalDaylightSync for the same zone id.
        /// </summary>
        public DateTime GetPanelLocalTimeLocal(int pnlZone)
        {
            return GetPanelLocalDaylightSync(pnlZone);
        }

        /// <summary>
        /// Starts from the host's local time, which is also the result when the zone row is
        /// missing, the names match, or anything throws. Only a differing standard name asks the
        /// com database for the panel's time.
        /// </summary>
        public DateTime GetPanelLocalDaylightSync(int zoneid)
        {
            DateTime retVal = DateTime.Now;
            try
            {
                // The zone row comes from the ClientData store, while the conversion in
                // GetPanelLocalTime reads zones cached from the com database.
                var zoneResult = ClientData.SqlQuery(@"SELECT ZoneId, StandardName FROM Zones WHERE ZoneId=" + zoneid);
                if (zoneResult.GotData())
                {
                    // The conversion runs only when the zone differs from the host's standard time
                    // name. Otherwise the local time is returned unchanged. GetPanelLocalTime sends the
                    // host zone found by the host's standard name (0 with no match).
                    if (zoneResult.Tables[0].Rows[0]["StandardName"].ToString().ToLower() != TimeZoneInfo.Local.StandardName.ToLower())
                    {
                        retVal = GetPanelLocalTime(zoneid);
                    }
                }
                    
            }
            catch (Exception)
            {
            }

            return retVal;
        }

        public ZenmezoCallBackChainEventHandler ZenmezoCallBackChainEvent
        {
            get { return zenmezoCallBackChainEvent; }
            set { zenmezoCallBackChainEvent = value; }
        }

        public ZenmezoApbBroadcastChainEventHandler ZenmezoApbBroadcastChainEvent
        {
            get { return zenmezoApbBroadcastChainEvent; }
            set { zenmezoApbBroadcastChainEvent = value; }
        }

        #endregion

        #region helpers

        /// <summary>
        /// 
        /// </summary>
        protected string SvrName
        {
            get
            {
                // An empty or null setting is read again on every access until it becomes
                // non-empty. AddNewEvent and UpdateComDB refuse to work while it stays empty.
                if (string.IsNullOrEmpty(_SvrName))
                {
                    _SvrName = serverDbHandler.Settings.LiveCOMDBServer;
                }
                return _SvrName;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        protected string DBName
        {
            get
            {
                // Same caching as SvrName. UpdateDatabaseList and the ClientData update calls pass
                // this name through.
                if (string.IsNullOrEmpty(_DBName))
                {
                    _DBName = serverDbHandler.Settings.LiveCOMDBDatabase;
                }
                return _DBName;
            }
        }

        private string GetXmlFileName()
        {
            // Any technology value other than SQLServer, including values added later, selects the
            // second schema file.
            bool isSqlServer =  serverDbHandler.Settings.DatabaseTechnology == DatabaseTechnology.SQLServer;

            if (isSqlServer)
            {
                return xmlFileName;
            }
            else
            {
                return oraXmlFileName;
            }
        }

        /// <summary>
        /// Creates the shared static handler only when none exists yet; later calls reuse it. The
        /// worker thread and instance methods both call this.
        /// </summary>
        private static void CheckCSBL()
        {
            if (_csblRef == null)
            {
                _csblRef = new ComServerDatabaseHandler();
            }
        }

        #endregion

        #region Call Back

        /// <summary>
        /// Worker loop. It removes one entry at a time, writes it with a stored procedure chosen by
        /// parameter count, and pauses 10 ms between entries. When the dictionary is empty it
        /// blocks until UpdateStatus or Terminate signals.
        /// </summary>
        private static void ProcessUpdateStatusQueue()
        {
            try
            {
                while (!m_terminate)
                {
                    while (inputStatusUpdateQueue.Count > 0)
                    {
                        try
                        {
                            // Keys.First returns whichever key the dictionary yields first, so
                            // entries are not written in arrival order. If another remover took
                            // the key first, TryRemove fails and leaves qpl null, which is then
                            // logged as an error.
                            string pKey = inputStatusUpdateQueue.Keys.First();
                            QueryParamList qpl;
                            inputStatusUpdateQueue.TryRemove(pKey, out qpl);

                            CheckCSBL();

                            if (qpl != null)
                            {
                                // Lists with fewer than 10 parameters go to the status procedure,
                                // and lists with 10 or more go to the panel-info procedure. For
                                // example, a 4-entry list takes the first and a 12-entry list the
                                // second. UpdateStatusPanelInfo feeds the same queue, so only the
                                // count decides.
                                if (qpl.Count < 10)
                                    _csblRef.ComDBExecStoredProc("ca_sp_UpdateStatusTable", ref qpl);
                                else
                                    _csblRef.ComDBExecStoredProc("ca_sp_UpdateStatusPanelInfoTable", ref qpl);
                            }
                            else
                            {
                                if (Log != null) Log.ErrorFormat("UpdateStatus() QueryParamList qpl is null");
                            }

                        }
                        catch(Exception ex)
                        {
                            // The failed entry has already been removed from the dictionary, so it
                            // is logged and dropped, not retried.
                            InfoLogger.Logger.LogToFile("Update Status Queue: inputStatusUpdateQueue.Count " + ex.Message);
                        }
                        // Limits the worker to at most about 100 writes per second while a backlog
                        // drains.
                        System.Threading.Thread.Sleep(10);
                    }
                    // Reached only when the dictionary is empty. A Set that arrived during the
                    // drain leaves the event signalled, so this returns at once and the loop
                    // checks again.
                    m_threadSync.WaitOne();
                }
            }
            catch (Exception ex)
            {
                // An exception that escapes the per-entry handler, for example from WaitOne, is
                // logged here, and then the worker thread returns.
                InfoLogger.Logger.LogToFile("Update Status Queue:" + ex.Message);
            }
        }
        /// <summary>
        /// Acts only on a live worker: it sets the flag, then signals. A waiting worker wakes and
        /// returns. A worker in the middle of a drain first empties the dictionary, then finds the
        /// event signalled and returns.
        /// </summary>
        public static void Terminate()
        {
            if (statusQueueThread.IsAlive)
            {
                m_terminate = true;
                m_threadSync.Set();
            }
        }

        #region Status

        public int GetZENMEZONo
        {
            get
            {
                // The cluster number is looked up by this machine's name until the lookup gives 1
                // or more, and then cached. A result of 0 or less is looked up again on the next
                // read.
                if (this.zenmezoNo < 1)
                {
                    this.zenmezoNo = ClientData.GetZENMEZONo(Constants.MachineName);
                }
                return this.zenmezoNo;
            }
        }


        /// <summary>
        /// Entry point for cluster callbacks. Work happens only when the cluster matches this
        /// machine's (after any wireless offset), a chain handler is attached and uncName equals
        /// this machine's name. The local com tables are updated first. APB changes then fire the
        /// chain event and stop. Everything else is queued as commun or wireless rows before the
        /// chain event fires.
        /// </summary>
        private void ZENMEZOCallBackHandler(int pZENMEZONo, string uncName, int pPnlNo,
            int pOperation, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5,
            bool IsDelete, bool pSendToAllPanels, CommunicationMetadata communicationMetadata)
        {
            // see if it's a message for a master/wireless com that's coming back to the ha
            if (pOperation == Convert.ToInt32(PanelWorkType.PnlComRequest) && pKey4 > 0)
            {

                // In wireless mode pKey4 carries a 5000 offset: with cluster 3, pKey4 5003 drops
                // the request, while pKey4 3 does not. Without wireless mode, pKey4 equal to the
                // cluster drops it.
                if (ForWireless)
                {
                    if (pKey4 > 5000 && this.GetZENMEZONo.Equals(Convert.ToInt32(pKey4 - 5000)))
                        return;
                }
                else
                {
                    if (this.GetZENMEZONo.Equals(Convert.ToInt32(pKey4)))
                        return;
                }
            }

            // The same 5000 offset is removed from the sender's cluster, so in wireless mode 5007
            // matches cluster 7. Values of 5000 or below are compared unchanged.
            if (ForWireless && pZENMEZONo > 5000)
                pZENMEZONo -= 5000;

            if (this.GetZENMEZONo.Equals(pZENMEZONo))
            {
                if (ZenmezoCallBackChainEvent != null)
                {
                    // The compare ignores case. uncName is trimmed of surrounding spaces while the
                    // machine name is compared as is, so trailing spaces in the machine name make
                    // no callback match.
                    if (string.Compare(uncName.ToUpper().Trim(),
                        global::VelriRex.KnownObjects.Constants.MachineName.ToUpper(), true)
                        .Equals(0))
                    {
                        // A true result means an APB operation (41 or 93) was just applied to the
                        // local tables. In that case only the chain event fires and no commun or
                        // wireless rows are queued.
                        if (SaveCommonDataToComDb(pPnlNo, pOperation, pKey1, pKey2, pKey3, pKey4, pKey5, IsDelete, communicationMetadata))
                        {
                            ZenmezoCallBackChainEvent(pZENMEZONo);
                            return;
                        }

                        // Wireless instances queue wireless callback rows. The else branch queues
                        // commun rows for panels.
                        if (ForWireless)
                        {
                            // WirelessSendToAllRequired can only clear the flag. A callback that
                            // did not ask for all panels is never widened to all locks.
                            if (pSendToAllPanels)
                                pSendToAllPanels = WirelessSendToAllRequired(pOperation, pKey1);

                            // In wireless mode a work update with panel 0 or below is dropped.
                            // This return comes before the chain event, so the event does not fire
                            // for it.
                            if (pOperation == Convert.ToInt32(PanelWorkType.WorkUpdate)
                                && !(pPnlNo > 0))
                                return;

                            // Fan-out to every lock covers any operation except a work update.
                            // Work updates with a panel number go to the single-lock insert below.
                            if (pSendToAllPanels && pOperation != Convert.ToInt32(PanelWorkType.WorkUpdate))
                            {
                                AllLocksWirelessCommand(pOperation, pKey1, pKey2, pKey3, pKey4, pKey5, IsDelete, pZENMEZONo, communicationMetadata);
                            }
                            else
                            {
                                // A badge edit for one lock is queued as the lock's badge record (40), whose handler
                                // reads the facility from Val1, the badge from Val4 and a deletion from Val3 of 2.
                                bool lockBadge = pOperation == KnownConstants.BadgeEdit;
                                // For a badge-edit deletion Val3 is forced to 2; otherwise pKey3
                                // is passed through. Every other operation keeps its own code and
                                // keys.
                                serverDbHandler.InsertCallbackWireless(pPnlNo, lockBadge ? KnownConstants.PanelBadgeEdit : pOperation, pKey1, pKey2,
                                    lockBadge && IsDelete ? 2 : pKey3, pKey4, pKey5, IsDelete, pZENMEZONo, communicationMetadata);
                            }
                        }

                        else
                        {
                            //if a panel patial is required
                            if (pOperation == 1 && (pKey1 == 15 || pKey1 == 3))
                            {
                                // if panel is 0, it means all panel
                                if (pKey1 == 15)
                                {
                                    // With pKey1 15, panel 0 queues a full download for every
                                    // panel listed by panelall, and any other panel number queues
                                    // one just for that panel.
                                    if (pPnlNo.Equals(0))
                                        AllPanelDownloadFull();
                                    else
                                        PanelDownloadFull(pPnlNo);
                                }
                                else
                                {
                                    // With pKey1 3, two rows are queued for the panel in this
                                    // order: first one with Key1 9, then one with the original
                                    // Key1 3. Both use 0 in the last numeric slot instead of
                                    // pKey5.
                                    serverDbHandler.InsertCommun(pPnlNo, pOperation, 9, pKey2,
                                        pKey3, pKey4, IsDelete, 0, communicationMetadata);
                                    serverDbHandler.InsertCommun(pPnlNo, pOperation, pKey1, pKey2,
                                        pKey3, pKey4, IsDelete, 0, communicationMetadata);
                                }
                            }
                            else
                            {
                                // Other operations either fan out to every panel from
                                // GetAllPanels, or queue one row with pKey5 in the slot that
                                // AllPanelCommun fills with a priority.
                                if (pSendToAllPanels)
                                {
                                    AllPanelCommun(pOperation, pKey1, pKey2, pKey3, pKey4, IsDelete, communicationMetadata);
                                }
                                else
                                {
                                    serverDbHandler.InsertCommun(pPnlNo, pOperation, pKey1, pKey2,
                                        pKey3, pKey4, IsDelete, pKey5, communicationMetadata);
                                }
                            }

                        }
                        // Fires after every non-APB path except the dropped wireless work update.
                        // The cluster passed already has the wireless offset removed.
                        ZenmezoCallBackChainEvent(pZENMEZONo);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for operation 50 with Key1 6, 7, 8 or 10, for operation 14 and for
        /// operation 69, and true otherwise. For example, operation 50 with Key1 9 still returns
        /// true.
        /// </summary>
        private bool WirelessSendToAllRequired(int pOperation, int pKey1)
        {
            if ((pOperation == 50 && pKey1 == 6 || pOperation == 50 && pKey1 == 7
                || pOperation == 50 && pKey1 == 8 || pOperation == 50 && pKey1 == 10
                || pOperation == 14)
                || pOperation == 69)
                return false; // all panels/locks are already called, because of insert into table CardHolderEdit
            else
                return true;
        }

        /// <summary>
        /// Mirrors a change into the local com table chosen by pOperation, using the old and new
        /// rows carried in the metadata, and reports whether the change was an APB one. Null
        /// metadata changes nothing and returns false.
        /// </summary>
        private bool SaveCommonDataToComDb(int pPnlNo, int pOperation, int pKey1,
            int pKey2, int pKey3, long pKey4, int pKey5, bool IsDelete,
            CommunicationMetadata pMetadata)
        {
            bool isApb = false;

            if (pMetadata != null)
            {
                // Only the first delivery (Counter 1) is applied. A wireless instance also needs
                // an UpdateType other than NA, while a non-wireless instance applies it either
                // way. With Counter 2, no table changes, but the metadata rows are still cleared
                // below.
                if (pMetadata.Counter == 1 && (pMetadata.UpdateType != UpdateMethod.NA
                    || !ForWireless))
                {
                    // Operations not listed in this switch change no table and return false.
                    switch (pOperation)
                    {
                        // Operations 5 to 12 each update one local table from the metadata. The
                        // badge case (5) also passes pKey1 and pKey4, in the same way as the 93
                        // case with pKey5 5.
                        case 6:
                            serverDbHandler.UpdateLocalComPanel(pMetadata, IsDelete);
                            break;
                        case 5:
                            serverDbHandler.UpdateLocalComBadge(pMetadata, IsDelete, pKey1, pKey4);
                            break;
                        case 7:
                            serverDbHandler.UpdateLocalComReader(pMetadata, IsDelete);
                            break;
                        case 8:
                            serverDbHandler.UpdateLocalComInput(pMetadata, IsDelete);
                            break;
                        case 9:
                            serverDbHandler.UpdateLocalComRelay(pMetadata, IsDelete);
                            break;
                        case 10:
                            serverDbHandler.UpdateLocalComLink(pMetadata, IsDelete);
                            break;
                        case 11:
                            serverDbHandler.UpdateLocalComActiveLinks(pMetadata, IsDelete);
                            break;
                        case 12:
                            serverDbHandler.UpdateLocalComCategoryCounters(pMetadata, IsDelete);
                            break;
                        // Both 41 and 93 set the APB result, and the handler then stops after
                        // firing the chain event.
                        case 41:
                            isApb = true;
                            serverDbHandler.UpdateLocalComAPBAreas(pMetadata, IsDelete);
                            break;
                        case 93:
                            isApb = true;
                            // For 93, pKey5 picks the action: 5 updates the badge table from the
                            // metadata, 26 goes to UpdateComBadge with pKey4 and pKey1, and any
                            // other value is passed to UpdateComDbByCommand with the com server
                            // and database names.
                            switch (pKey5)
                            {
                                case 5:
                                    serverDbHandler.UpdateLocalComBadge(pMetadata, IsDelete, pKey1, pKey4);
                                    break;
                                case 26:
                                    // With pKey4 of 0 or less, UpdateComBadge rebuilds the whole
                                    // badge table instead of deleting one badge.
                                    UpdateComBadge(pKey4, pKey1);
                                    break;
                                default:
                                    UpdateComDbByCommand(pPnlNo, pOperation, IsDelete, pKey1, pKey2, pKey3, pKey4, pKey5);
                                    break;
                            }
                            break;
                    }
                }
            }

            // OldData and NewData are cleared on every call that has metadata, applied or not. The
            // InsertCommun and InsertCallbackWireless calls that follow therefore receive the
            // metadata without those rows.
            if (pMetadata != null)
            {
                pMetadata.OldData = null;
                pMetadata.NewData = null;
            }

            return (isApb);
        }

        /// <summary>
        /// Turns one wireless command into rows per lock. Operation 5 with pKey5 of 0 or more
        /// selects locks by area pKey5; every other case uses GetAllLocks.
        /// </summary>
        private void AllLocksWirelessCommand(int pOperation, int pKey1, int pKey2,
            int pKey3, long pKey4, int pKey5, bool IsDelete, int pZENMEZONo,
            CommunicationMetadata communicationMetadata)
        {
            QueryParamList qpl = new QueryParamList();
            DataSet ds = null;

            // For operation 5, pKey5 selects the area and is then reset to 0, so every queued row
            // carries 0 in that slot. A negative pKey5 goes to GetAllLocks instead.
            if (pOperation == 5 && pKey5>=0)
            {
                qpl.AddParam("AreaNo", DbType.Int32, pKey5);
                ds = serverDbHandler.GetComDBQuery("gellockreaderbyareano", qpl).ValidDataSet();
                pKey5 = 0;
            }
            else
            {
                ds = GetAllLocks(pOperation, pKey1);
            }

            // Nothing is queued when the lock query finds no data.
            if (ds.GotData())
            {
                // for reset readers & link execute command
                if (pOperation == 23 || pOperation == 28)
                {
                    // Operations 23 and 28 queue a single row for panel 0, not one per lock, but
                    // only when the lock query found at least one lock.
                    serverDbHandler.InsertCallbackWireless(0, pOperation, pKey1, pKey2,
                        pKey3, pKey4, pKey5, IsDelete, pZENMEZONo, communicationMetadata);
                }
                else
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // For 15 and 17, each lock row supplies its own Key1, so each lock
                        // receives the schedule or calendar value from its own row.
                        if (pOperation == 15 || pOperation == 17)
                            pKey1 = MiscUtils.NullableIntToInt(dr["Key1"]);

                        serverDbHandler.InsertCallbackWireless(MiscUtils.NullableIntToInt(dr["PnlNo"]),
                            pOperation, pKey1, pKey2, pKey3, pKey4, pKey5, IsDelete, pZENMEZONo,
                            communicationMetadata);
                    }
                }
            }
        }

        /// <summary>
        /// Queues one commun row per panel from GetAllPanels. Only the first row gets priority 1
        /// and the rest get 0; for example, panels 4, 7 and 9 get priorities 1, 0 and 0.
        /// </summary>
        private void AllPanelCommun(int pOperation, int pKey1, int pKey2, int pKey3,
            long pKey4, bool IsDelete, CommunicationMetadata communicationMetadata)
        {
            int pPnlNo = 0;
            QueryParamList qpl = new QueryParamList();

            DataSet ds = GetAllPanels(pOperation, pKey1);
            // A null result from GetAllPanels, which its catch produces on error, queues nothing.
            if (ds != null)
            {
                int pPriority = 1;

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    pPnlNo = Convert.ToInt32(dr["PnlNo"]);
                    if (pOperation == 15 || pOperation == 17)
                        pKey1 = MiscUtils.NullableIntToInt(dr["Key1"]);
                    serverDbHandler.InsertCommun(pPnlNo, pOperation, pKey1, pKey2, pKey3, pKey4,
                        IsDelete, pPriority, communicationMetadata);

                    pPriority = 0;
                }
            }
        }

        /// <summary>
        /// Queues a full download for each panel listed by panelall. An exception ends the loop and
        /// is logged, so panels after the failing one get no row.
        /// </summary>
        public void AllPanelDownloadFull()
        {
            try
            {
                int pnlNo = 0;
                QueryParamList qpl = new QueryParamList();

                DataSet ds = serverDbHandler.GetComDBQuery("panelall",
                    qpl).ValidDataSet();

                if (ds != null)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        pnlNo = Convert.ToInt32(dr["PnlNo"]);
                        PanelDownloadFull(pnlNo);
                    }
                }
            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("BL Full Download: " + ex.Message);
            }
        }

        /// <summary>
        /// Queues a commun row with operation 1 and Key1 15 at priority 0 with no metadata, the
        /// same shape the callback handler uses for a full download. The local names are shifted by
        /// one slot: pKey1 fills Key2 and pKey3 fills Key4, and all of them are 0.
        /// </summary>
        public void PanelDownloadFull(int pPnlNo)
        {
            int pWorkUpdate = 1;
            int pKey1 = 0;
            int pKey2 = 0;
            long pKey3 = 0;
            bool IsDelete = false;
            serverDbHandler.InsertCommun(pPnlNo, pWorkUpdate, 15, pKey1, pKey2, pKey3, IsDelete, 0, null);
        }

        #endregion

        #region Apb Broadcast

        /// <summary>
        /// Passes on a broadcast from another cluster. From this machine's own cluster it passes on
        /// only alarm broadcasts to wireless instances and port broadcasts to non-wireless ones;
        /// any other own-cluster broadcast is ignored.
        /// </summary>
        private void ZenmezoApbBroadcastHandler(ApbBroadcast pApbBroadcast)
        {
            if (Log != null)
            {
                Log.Info("ZenmezoApbBroadcastHandler");
            }

            if (!GetZENMEZONo.Equals(pApbBroadcast.SendingZenmezoCluster)
                    || (pApbBroadcast.ClientAppType == (int)ClientAppType.CAAlarm && ForWireless)
                    || (pApbBroadcast.ClientAppType == (int)ClientAppType.CAPort && !ForWireless))
            {
                if (ZenmezoApbBroadcastChainEvent != null)
                {
                    ZenmezoApbBroadcastChainEvent(pApbBroadcast);
                }
                else
                {
                    // With no chain handler, the broadcast shows a modal message box, which blocks
                    // the thread that raised the event until it is dismissed.
                    MessageBoxOptions options = 0;
                    MessageBox.Show(string.Format("Com Server Business Layer ZENMEZO APB Broadcast Received From : {0}"
                            , pApbBroadcast.SendingZenmezoCluster),
                        LanguageLoader.GetText("String_Information"), MessageBoxButtons.OK,
                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, options);
                }
            }
        }
        /// <summary>
        /// Unlike the one-argument form, it passes on every broadcast without a cluster check. The
        /// app type is changed on the object it received, so the sender's object also carries
        /// CAPort afterwards.
        /// </summary>
        private void ZenmezoApbBroadcastHandler(ApbBroadcast pApbBroadcast, bool isWirelessToZenmezo)
        {
            if (ZenmezoApbBroadcastChainEvent != null)
            {
                if (isWirelessToZenmezo)
                {
                    // Wireless-to-ZENMEZO broadcasts are retagged as port broadcasts before being
                    // passed on.
                    pApbBroadcast.ClientAppType = (int)ClientAppType.CAPort;
                }
                ZenmezoApbBroadcastChainEvent(pApbBroadcast);
            }
            else
            {
                // Same blocking fallback as the one-argument overload when no chain handler is
                // attached.
                MessageBoxOptions options = 0;
                MessageBox.Show(string.Format("Com Server Business Layer ZENMEZO APB Broadcast Received From : {0}"
                        , pApbBroadcast.SendingZenmezoCluster),
                    LanguageLoader.GetText("String_Information"), MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, options);
            }
        }

        public void SendZenmezoApbBroadcast(ApbBroadcast pApbBroadcast)
        {
            ClientData.SendZenmezoApbBroadcast(pApbBroadcast);
        }
        public void SendZenmezoApbBroadcast(ApbBroadcast pApbBroadcast, bool isWirelessToZenmezo)
        {
            ClientData.SendZenmezoApbBroadcast(pApbBroadcast, isWirelessToZenmezo);
        }

        public void SendBroadcastOtherZenmezoRequest(int pZENMEZONo, int pPanel, int pOperation, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5, bool pIsDelete, bool pSendToAllPanels)
        {
            ClientData.BroadcastOtherZenmezoRequest(pZENMEZONo, pPanel, pOperation, pKey1, pKey2, pKey3, pKey4, pKey5, pIsDelete, pSendToAllPanels);
        }

        /// <summary>
        /// Attached by every callback instance. Every APB event shows a modal box with facility,
        /// badge and area, and blocks the raising thread until it is closed.
        /// </summary>
        private void ApbBroadcastHandler(int facilityNumber, long badgeNumber, int newArea)
        {
            MessageBoxOptions options = 0;
            MessageBox.Show(string.Format("APB Event Received: {0} - {1} - {2}", facilityNumber, badgeNumber, newArea),
                LanguageLoader.GetText("String_Information"), MessageBoxButtons.OK, MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1, options);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="facilityNumber"></param>
        /// <param name="badgeNumber"></param>
        /// <param name="newArea"></param>
        public static void SendApbBroadcast(int facilityNumber, long badgeNumber, int newArea)
        {
            ClientData.SendApbBroadcast(facilityNumber, badgeNumber, newArea);
        }
        #endregion

        #region Activity Link
        public void SendGlobalActivityLinkBroadcast(int pPanel, int pProgNo, bool pundo, int pZENMEZONo)
        {
            ClientData.BroadcastGlobalActivityLinks(pPanel, pProgNo, pundo, pZENMEZONo);
        }

        #endregion
  
        #endregion

        #region Get BaseBL
        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <returns></returns>
        public DataSet GetPanel(int pPnlNo)
        {
            // Handler exceptions are logged and turned into null, as in the other catching readers
            // in this region, so callers must check for null.
            try
            {
                return serverDbHandler.GetPanel(pPnlNo).ValidDataSet();

            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("BL GetPanel: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pAreaNo"></param>
        /// <returns></returns>
        public DataSet GetPanelByAreano(int pAreaNo)
        {
            try
            {
                return serverDbHandler.GetPanelByAreano(pAreaNo).ValidDataSet();

            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("BL GetPanelByAreano: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pRdrNo"></param>
        /// <returns></returns>
        public DataSet GetReader(int pPnlRef, int pRdrNo)
        {
            try
            {
                return serverDbHandler.GetReader(pPnlRef, pRdrNo).ValidDataSet();

            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("BL GetReader: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pProgNo"></param>
        public DataSet GetMActiveLinks(int pPnlRef, int pProgNo)
        {
            try
            {
                return serverDbHandler.GetMActiveLinks(pPnlRef, pProgNo).ValidDataSet();

            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("BL GetActiveLinks: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pProgNo"></param>
        public DataSet GetLink(int pPnlRef, int pProgNo)
        {
            try
            {
                return serverDbHandler.GetLink(pPnlRef, pProgNo).ValidDataSet();
            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("BL GetLink: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pAreaNo"></param>
        /// <returns></returns>
        public DataSet GetAPBAreaName(int pAreaNo)
        {
            try
            {
                return serverDbHandler.GetAPBAreaName(pAreaNo).ValidDataSet();
            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("BL GetAPBAreaName: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pAreaNo"></param>
        /// <returns></returns>
        public string UpdateAPBArea(int pAreaNo, bool isLockdown)
        {
            return ClientData.UpdateAPBArea(pAreaNo, isLockdown);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <param name="pCatNo"></param>
        /// <returns></returns>
        public DataSet GetCategoryCounters(int pPnlNo, int pCatNo)
        {
            try
            {
                return serverDbHandler.GetCategoryCounters(pPnlNo, pCatNo).ValidDataSet();

            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("BL GetCatCounter: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pInpNo"></param>
        /// <returns></returns>
        public DataSet GetInput(int pPnlRef, int pInpNo)
        {
            try
            {
                return serverDbHandler.GetInput(pPnlRef, pInpNo).ValidDataSet();
            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("BL GetInput: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pRelNo"></param>
        /// <returns></returns>
        public DataSet GetRelay(int pPnlRef, int pRelNo)
        {
            try
            {
                return serverDbHandler.GetRelay(pPnlRef, pRelNo).ValidDataSet();
            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("BL GetRelay: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <returns></returns>
        public DataSet GetAbortComm(int pPnlRef)
        {
            // This reader and the ones after it in this region have no try/catch, so handler
            // exceptions reach the caller.
            return serverDbHandler.GetAbortComm(pPnlRef).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public DataSet GetAbortAnyComm()
        {
            return serverDbHandler.GetAbortAnyComm().ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pId"></param>
        /// <param name="pDoAll"></param>
        /// <returns></returns>
        public DataSet GetLinkNextComm(int pPnlRef, int pId, bool pDoAll)
        {
            // Equivalent to the four-argument form with operation 0.
            return GetLinkNextComm(pPnlRef, pId, pDoAll, 0).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pId"></param>
        /// <param name="pDoAll"></param>
        /// <param name="pOperation"></param>
        /// <returns></returns>
        public DataSet GetLinkNextComm(int pPnlRef, int pId, bool pDoAll, int pOperation)
        {
            return serverDbHandler.GetLinkNextComm(pPnlRef, pId, pDoAll, pOperation).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <returns></returns>
        public DataSet GetLinkNextPanelComm(int pPnlRef)
        {
            return serverDbHandler.GetLinkNextPanelComm(pPnlRef).ValidDataSet();
        }
        #endregion

        #region WireLess

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hostEventProps"></param>
        /// <returns></returns>
        public string AddNewEvent(ref QueryParamList hostEventProps)
        {
            // When no com server name is configured, it returns a message string and adds no
            // event. Otherwise it returns the handler's string.
            if (string.IsNullOrEmpty(this.SvrName))
            {
                return "Com Server is empty.";
            }

            // The list is passed by ref, so if the handler assigns a new list the caller sees it.
            return serverDbHandler.AddNewEvent(ref hostEventProps);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public string InsertIntoWireless(QueryParamList items)
        {
            // InsertWirelessCmd builds its parameter list and inserts it through this method.
            return serverDbHandler.InsertIntoWireless(items);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="cluster"></param>
        /// <param name="pnlno"></param>
        /// <param name="operation"></param>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <param name="val3"></param>
        /// <param name="val4"></param>
        /// <param name="val5"></param>
        /// <param name="hour"></param>
        /// <param name="isDelete"></param>
        /// <param name="metadataType"></param>
        /// <param name="metadata"></param>
        /// <returns></returns>
        public string InsertWirelessCmd(int cluster, int pnlno, int operation, int val1, long val2, int val3, long val4, int val5, int hour, int isDelete = 0, string metadataType = "", string metadata = "")
        {
            QueryParamList qpList;
            string returnValue;

            try
            {
                qpList = new QueryParamList();

                // Val2 and Val4 go in as Int64 and the other values as Int32. hour is stored under
                // the name When and cluster under Cluster.
                qpList.AddParam("PnlNo", DbType.Int32, pnlno);
                qpList.AddParam("Operation", DbType.Int32, operation);
                qpList.AddParam("Val1", DbType.Int32, val1);
                qpList.AddParam("Val2", DbType.Int64, val2);
                qpList.AddParam("Val3", DbType.Int32, val3);
                qpList.AddParam("Val4", DbType.Int64, val4);
                qpList.AddParam("Val5", DbType.Int32, val5);
                qpList.AddParam("IsDelete", DbType.Int32, isDelete);
                qpList.AddParam("When", DbType.Int32, hour);
                qpList.AddParam("Cluster", DbType.Int32, cluster);
                qpList.AddParam("MetadataType", DbType.String, metadataType);
                qpList.AddParam("Metadata", DbType.Xml, metadata);

                returnValue = InsertIntoWireless(qpList);
            }
            catch (Exception)
            {
                // Any exception, including one while building the list, is swallowed and
                // string.Empty is returned.
                returnValue = string.Empty;
            }

            return (returnValue);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pktnum"></param>
        /// <returns></returns>
        public string DeleteWirelessById(int pktnum)
        {
            return serverDbHandler.DeleteWirelessById(pktnum);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lcknum"></param>
        /// <returns></returns>
        public string DeleteWirelessLock(int lcknum)
        {
            return serverDbHandler.DeleteWirelessLock(lcknum);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="pParamLst"></param>
        /// <returns></returns>
        public string DeleteWirelessBadgeEditByLock(QueryParamList pParamLst)
        {
            return serverDbHandler.DeleteWirelessBadgeEditByLock(pParamLst);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lcknum"></param>
        /// <returns></returns>
        public string DeleteWirelessCommunByLock(int lcknum)
        {
            return serverDbHandler.DeleteWLCommunByLock(lcknum);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="cluster"></param>
        /// <returns></returns>
        public string OptimizeGetWireless(int cluster)
        {
            // Runs the named command with only the Cluster parameter and returns the handler's
            // result string.
            string retVal = string.Empty;
            QueryParamList param = new QueryParamList();
            param.AddParam("Cluster", DbType.Int32, cluster);
            retVal = serverDbHandler.ComDBExecCommand("OptimizeGetWireless", param);

            return retVal;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="cluster"></param>
        /// <param name="multi"></param>
        /// <returns></returns>
        public DataSet GetNextWireless(int cluster, bool multi)
        {
            return serverDbHandler.GetNextWireless(cluster, multi).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pParam"></param>
        /// <returns></returns>
        public DataSet GetWirelessByOperation(QueryParamList pParam)
        {
            return serverDbHandler.GetWirelessByOperation(pParam).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pParam"></param>
        /// <returns></returns>
        public DataSet GetWirelessByOperationAndVal(QueryParamList pParam)
        {
            return serverDbHandler.GetWirelessByOperationAndVal(pParam).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pParam"></param>
        /// <returns></returns>
        public DataSet GetWirelessByPktNum(QueryParamList pParam)
        {
            return serverDbHandler.GetWirelessByPktNum(pParam).ValidDataSet();
                                                                        
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="cluster"></param>
        /// <param name="pWhere"></param>
        /// <returns></returns>
        public DataSet GetWirelessCommunByOperation(int cluster, string pWhere)
        {
            return serverDbHandler.GetWirelessCommunByOperation(cluster, pWhere).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="cluster"></param>
        public void ClearWLCommunStatus(int cluster)
        {
            serverDbHandler.ClearWLCommunStatus(cluster);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="pktnum"></param>
        public void UpdateWLCommunStatus(int pktnum)
        {
            serverDbHandler.UpdateWLCommunStatus(pktnum);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pktnum"></param>
        public void SetWLCommunStatus(int pktnum)
        {
            serverDbHandler.SetWLCommunStatus(pktnum);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public string ResetAllCommuneCmdStatus()
        {
            return serverDbHandler.ResetAllCommuneCmdStatus();
        }

        /// <summary>
        /// 
        /// </summary>
        public void DeleteExpiredWirelessCommunCommand()
        {
            serverDbHandler.DeleteExpiredWirelessCommunCommand();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public string InsertIntoWirelessCommun(QueryParamList items)
        {
            return serverDbHandler.InsertIntoWirelessCommun(items);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="pnlno"></param>
        /// <param name="cluster"></param>
        /// <returns></returns>
        public DataSet GetWirelessCommunByLock(int pnlno, int cluster)
        {
            return serverDbHandler.GetWirelessCommunByLock(pnlno, cluster).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="cluster"></param>
        /// <returns></returns>
        public DataSet GetWirelessCommunByCom(int cluster)
        {
            return serverDbHandler.GetWirelessCommunByCom(cluster).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pktnum"></param>
        /// <returns></returns>
        public DataSet GetWirelessCommunByPkt(int pktnum)
        {
            return serverDbHandler.GetWirelessCommunByPkt(pktnum).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pktnum"></param>
        /// <returns></returns>
        public DataSet GetWirelessCommunByPkt2(int pktnum)
        {
            return serverDbHandler.GetWirelessCommunByPkt2(pktnum).ValidDataSet();
         }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pktnum"></param>
        /// <returns></returns>
        public string DeleteWirelessCommunById(int pktnum)
        {
            return serverDbHandler.DeleteWLCommunById(pktnum);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pktnum"></param>
        /// <param name="del"></param>
        /// <returns></returns>
        public string UpdateCommunByCond(int pktnum, bool del)
        {
            return serverDbHandler.UpdateCommunByCond(pktnum, del);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public string InsertDownloadRequest(int panel, int code)
        {
            return serverDbHandler.InsertDownloadRequest(panel, code);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="pFacility"></param>
        /// <param name="pBadge"></param>
        /// <returns></returns>
        public DataSet GetBadge(int pFacility, long pBadge)
        {
            // GetBadge and GetPiviBadge return the handler's DataSet without ValidDataSet, unlike
            // most readers in this class.
            return serverDbHandler.GetBadge(pFacility, pBadge);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="pPiviBadge"></param>
        /// <returns></returns>
        public DataSet GetPiviBadge(string pPiviBadge)
        {
            return serverDbHandler.GetPiviBadge(pPiviBadge);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pnlref"></param>
        /// <param name="relno"></param>
        /// <returns></returns>
        public int GetRelayPriority(int pnlref, int relno)
        {
            return serverDbHandler.GetRelayPriority(pnlref, relno);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int GetUTCExecTime(QueryParamList param)
        {
            return serverDbHandler.GetUTCExecTime(param);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataSet GetSystemForAlert()
        {
            // These static readers need no instance. They call ClientData only and pass the result
            // through ValidDataSet.
            return ClientData.GetSystemForAlert().ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        /// <returns></returns>
        public static System.Data.DataSet GetCom(int pZENMEZONo)
        {
            return ClientData.GetCom(pZENMEZONo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <returns></returns>
        public DataSet GetPanelConfig(int pPnlNo)
        {
            return ClientData.GetPanelConfig(pPnlNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <returns></returns>
        public DataSet GetPanelConfigWithPanelHoliday(int pPnlNo)
        {
            var param = new QueryParamList();
            param.AddParam("PnlNo", DbType.Int32, pPnlNo);
            // Uses the generic result-set call with the named query and a single PnlNo parameter.
            return ClientData.GetResultSet("PanelWithPanelHoliday", param).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlType"></param>
        /// <returns></returns>
        public static System.Data.DataSet GetPanelTypeDetail(int pPnlType)
        {
            return ClientData.GetPanelTypeDetail(pPnlType).ValidDataSet();
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        /// <returns></returns>
        public static System.Data.DataSet GetComXPanelByCluster(int pZENMEZONo)
        {
            return ClientData.GetComXPanelByCluster(pZENMEZONo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        /// <param name="pPnlNo"></param>
        /// <returns></returns>
        public DataSet GetComXPanelByClusterPanelNo(int pZENMEZONo, int pPnlNo)
        {
            return ClientData.GetComXPanelByClusterPanelNo(pZENMEZONo, pPnlNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        /// <param name="pPnlNo"></param>
        /// <returns></returns>
        public DataSet GetComByZenmezoPort(int pZENMEZONo, int pPnlNo)
        {
            return ClientData.GetComByZenmezoPort(pZENMEZONo, pPnlNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        /// <param name="pComNo"></param>
        /// <returns></returns>
        public DataSet GetPanelByComNo(int pZENMEZONo, int pComNo)
        {
            return ClientData.GetPanelByComNo(pZENMEZONo, pComNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <returns></returns>
        public static System.Data.DataSet GetPanelXComByPanelNo(int pPnlNo)
        {
            return ClientData.GetPanelXComByPanelNo(pPnlNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        /// <returns></returns>
        public DataSet GetPanelXComByCluster(int pZENMEZONo)
        {
            return ClientData.GetPanelXComByCluster(pZENMEZONo).ValidDataSet();
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="UNC"></param>
        /// <returns></returns>
        public static int GetZenmezoNoFromUNC(string UNC)
        {
            // Looks up the cluster for any UNC name. GetZENMEZONo instead calls
            // ClientData.GetZENMEZONo with this machine's name and caches the result.
            return ClientData.GetZenmezoNoFromUNC(UNC);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="UNC"></param>
        /// <returns></returns>
        public static DataSet GetZenmezoDataSetFromUNC(string UNC)
        {
            return ClientData.GetZenmezoDataSetFromUNC(UNC).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="zoneid"></param>
        /// <returns></returns>
        public DateTime GetPanelLocalTime(int zoneid)
        {
            // Asks the com database for the current time in panel zone zoneid, given the host's
            // zone id and whether the host is in daylight saving time now. With no result row, or
            // on any error, it returns the host's local time.
            try
            {
                int hostzoneid = 0;
                // Reading DsDayLightSavingZones may refetch the zones because of its year check.
                // The host zone is the cached row whose StandardName equals the host's; with no
                // match, hostzoneid stays 0.
                var davezone = DsDayLightSavingZones.Tables[0].Select(@"StandardName = '" + TimeZoneInfo.Local.StandardName + @"'").FirstOrDefault();
                if (davezone != null)
                    hostzoneid = MiscUtils.NullableIntToInt(davezone["ZoneId"]);

                var param = new QueryParamList();
                param.AddParam("@ZoneId", DbType.Int32, zoneid);
                param.AddParam("@HostZoneId", DbType.Int32, hostzoneid);
                // The flag reflects the host's own local time at this moment, not the panel's
                // zone.
                param.AddParam("@IsDayLightSavingTime", DbType.Boolean, DateTime.Now.IsDaylightSavingTime());

                var result = serverDbHandler.GetComDBQuery("GetPanelLocalTime", param);

                if (result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                    return Convert.ToDateTime(result.Tables[0].Rows[0]["PnlTime"]);
                return DateTime.Now;
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        /// <returns></returns>
        public static System.Data.DataSet GetComServer(int pZENMEZONo)
        {
            return ClientData.GetComServer(pZENMEZONo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        /// <param name="pComId"></param>
        public static void DeleteComServer(int pZENMEZONo, int pComId)
        {
            ClientData.DeleteComServer(pZENMEZONo, pComId);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pMethod"></param>
        /// <param name="pPnlNo"></param>
        /// <param name="pBadge"></param>
        /// <param name="pFacility"></param>
        /// <returns></returns>
        public static System.Data.DataSet DownloadBadges(int pMethod, int pPnlNo, long pBadge, int pFacility)
        {
            return ClientData.DownloadBadges(pMethod, pPnlNo, pBadge, pFacility).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="facilityCode"></param>
        /// <param name="badgeNumber"></param>
        /// <param name="isDisabled"></param>
        /// <param name="pErrString"></param>
        /// <returns></returns>
        public string EnableDisableBadge(int facilityCode, long badgeNumber, bool isDisabled, ref string pErrString)
        {
            return serverDbHandler.EnabledDisableBadge(facilityCode, badgeNumber, isDisabled, ref pErrString);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        /// <param name="pPnlNo"></param>
        public void UpdateComDB(int pZENMEZONo, int pPnlNo = 0)
        {
            // Rebuilds the local com tables for one cluster, or one panel when pPnlNo is given.
            // For each table it fetches rows from ClientData and bulk-writes them together with
            // the name of the matching delete procedure. Tables run in a fixed order from Badge to
            // EventClassDefs.
            string err = string.Empty;

            // With no com server name configured, only an information entry goes to the event log
            // and nothing is rebuilt.
            if (string.IsNullOrEmpty(this.SvrName))
            {
                InfoLogger.Logger.LogToEventLog("Com Server is empty.", EventLogEntryType.Information);
            }
            else
            {
                DataSet ds = null;
                QueryParamList param = new QueryParamList();
                param.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
                // pPnlNo defaults to 0. The same cluster and panel parameter list goes with every
                // bulk write.
                param.AddParam("PnlNo", DbType.Int32, pPnlNo);

                ds = ClientData.GetDataForUpdateComDB("GetComDbDataBadge", pZENMEZONo, pPnlNo);
                // A step whose fetch returns no table is skipped, and the steps after it still
                // run.
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"Badge", @"DeleteBadge", param);
                }

                ds = ClientData.GetDataForUpdateComDB("GetComDbDataPanel", pZENMEZONo, pPnlNo);
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"Panel", @"DeletePanel", param);
                }

                ds = ClientData.GetDataForUpdateComDB("GetComDbDataRelay", pZENMEZONo, pPnlNo);
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"Relay", @"DeleteComDbDataRelay", param);
                }

                ds = ClientData.GetDataForUpdateComDB("GetComDbDataReader", pZENMEZONo, pPnlNo);
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"Reader", @"DeleteComDbDataReader", param);
                }

                ds = ClientData.GetDataForUpdateComDB("GetComDbDataMActiveLinks", pZENMEZONo, pPnlNo);
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"MActiveLinks", @"DeleteMActiveLinks", param);
                }

                ds = ClientData.GetDataForUpdateComDB("GetComDbDataActiveLinks", pZENMEZONo, pPnlNo);
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"ActiveLinks", @"DeleteComDbDataActiveLinks", param);
                }

                ds = ClientData.GetDataForUpdateComDB("GetComDbDataAPBAreas", pZENMEZONo, pPnlNo);
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"APBAreas", @"DeleteAPBAreas", param);
                }

                ds = ClientData.GetDataForUpdateComDB("GetComDbDataLink", pZENMEZONo, pPnlNo);
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"Link", @"DeleteLink", param);
                }

                ds = ClientData.GetDataForUpdateComDB("GetComDbDataInput", pZENMEZONo, pPnlNo);
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"Input", @"DeleteInput", param);
                }

                ds = ClientData.GetDataForUpdateComDB("GetComDbDataCategoryCounters", pZENMEZONo, pPnlNo);
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"CategoryCounters", @"DeleteCategoryCounters", param);
                }

                ds = ClientData.GetDataForUpdateComDB("GetComDbDataZones", pZENMEZONo, pPnlNo);
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"Zones", @"DeleteZones", param);
                }

                // EventClassDefs are fetched through the live event call, unlike the other tables
                // above.
                ds = ClientData.GetLiveEventDataForUpdateComDB("GetComDbDataEventClassDefs", pZENMEZONo, pPnlNo);
                if (ds.GotTable())
                {
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"EventClassDefs", @"DeleteEventClassDefs", param);
                }
            }
            if (!string.IsNullOrEmpty(err))
                InfoLogger.Logger.LogToEventLog(err, EventLogEntryType.Error);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        public void UpdateDatabaseList(int pZENMEZONo)
        {
            // Registers this machine's UNC name and the com database name under the cluster. The
            // trailing 2 is passed unchanged.
            ClientData.UpdateDatabaseList(ClientData.Settings.LocalMachineUNCName,
                this.DBName, pZENMEZONo, 2);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        public void RemoveFromDatabaseList(int pZENMEZONo)
        {
            ClientData.RemoveFromDatabaseList(pZENMEZONo);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        public void UpdatePanel(int pPnlNo)
        {
            // Same as the Panel step of UpdateComDB, but limited to this machine's cluster as
            // given by GetZENMEZONo.
            DataSet ds = ClientData.GetDataForUpdateComDB("GetComDbDataPanel", GetZENMEZONo, pPnlNo);
            if (ds.GotTable())
            {
                QueryParamList param = new QueryParamList();
                param.AddParam("ZENMEZONo", DbType.Int32, GetZENMEZONo);
                param.AddParam("PnlNo", DbType.Int32, pPnlNo);
                serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"Panel",
                    @"DeletePanel", param);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pRelNo"></param>
        public void UpdateRelay(int pPnlRef, int pRelNo)
        {
            // These single-object updaters pass the com server and database names to ClientData
            // and fetch nothing themselves. Reading SvrName and DBName may first load them from
            // the handler settings.
            ClientData.UpdateRelay(pPnlRef, pRelNo, this.SvrName, this.DBName);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pRdrNo"></param>
        public void UpdateReader(int pPnlRef, int pRdrNo)
        {
            ClientData.UpdateReader(pPnlRef, pRdrNo, this.SvrName, this.DBName);
        }

        /// <summary>
        /// 
        /// </summary>
        public void UpdateComDvr()
        {
            // Refreshes DVR info for doors, then for inputs, passing panel -1 and the zenmezoNo
            // field as it stands. A table that comes back missing skips its step only.
            DataSet ds = null;
            QueryParamList param = new QueryParamList();


            ds = ClientData.GetDataForUpdateComDB("GetComDbDataDvrReader", zenmezoNo, -1);
            if (ds.GotTable())
            {
                serverDbHandler.UpdateLocalComDvrInfo(ds.Tables[0], DeviceType.Door);
            }

            ds = ClientData.GetDataForUpdateComDB("GetComDbDataDvrInput", zenmezoNo, -1);
            if (ds.GotTable())
            {
                serverDbHandler.UpdateLocalComDvrInfo(ds.Tables[0], DeviceType.Input);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pProgNo"></param>
        public void UpdateMActiveLinks(int pPnlRef, int pProgNo)
        {
            ClientData.UpdateMActiveLinks(pPnlRef, pProgNo, this.SvrName, this.DBName);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pProgNo"></param>
        public void UpdateLink(int pPnlRef, int pProgNo)
        {
            ClientData.UpdateLink(pPnlRef, pProgNo, this.SvrName, this.DBName);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pInpNo"></param>
        public void UpdateInput(int pPnlRef, int pInpNo)
        {
            ClientData.UpdateInput(pPnlRef, pInpNo, this.SvrName, this.DBName);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pInpNo"></param>
        /// <param name="pEnable"></param>
        /// <param name="pZenmezoNo"></param>
        public void UpdateShuntInput(int pPnlRef, int pInpNo, int pEnable, int pZenmezoNo)
        {
            ClientData.UpdateShuntInput(pPnlRef, pInpNo, pEnable, pZenmezoNo);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pActive"></param>
        /// <param name="pShuntId"></param>
        /// <param name="pBadge"></param>
        public string UpdateShuntGroup(int pActive, int pShuntId, long pBadge)
        {
            string pErrorMessage = string.Empty;

            return pErrorMessage = ClientData.UpdateShuntGroup(pActive, pShuntId, pBadge);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        public void UpdateCategoryCounters(int pPnlNo)
        {
            ClientData.UpdateCategoryCounters(pPnlNo, this.SvrName, this.DBName);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pFacility"></param>
        /// <param name="pBadge"></param>
        public void UpdateBadge(int pFacility, long pBadge)
        {
            ClientData.UpdateBadge(pFacility, pBadge, this.SvrName, this.DBName);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pAreaNo"></param>
        public void UpdateAPBAreas(int pAreaNo)
        {
            ClientData.UpdateAPBAreas(this.SvrName, this.DBName, pAreaNo);

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pApbArea"></param>
        public void DoResetApb(int pApbArea)
        {
            QueryParamList param = new QueryParamList();
            param.AddParam("@ApbArea", DbType.Int32, pApbArea);
            // This uses the static handler, which CheckCSBL makes on first use.
            CheckCSBL();
            _csblRef.DoResetApb(param);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="badge"></param>
        /// <param name="facility"></param>
        public void UpdateComBadge(long badge = -1, int facility = -1)
        {
            QueryParamList param = new QueryParamList();
            // A positive badge deletes that badge and facility from the com table. With the
            // defaults of -1, or any badge of 0 or less, the whole badge table is rebuilt instead.
            if (badge > 0)
            {
                param.AddParam(@"Badge", DbType.Int64, badge);
                param.AddParam(@"Facility", DbType.Int32, facility);
                serverDbHandler.ComDBExecCommand("DeleteBadgeInfoByBadgeFacility", param);
            }
            else
            {
                param = new QueryParamList();

                // With no badge given, all badges for this cluster are reloaded. Panel -1 is
                // passed, and zenmezoNo is used without the lookup in GetZENMEZONo.
                DataSet ds = ClientData.GetDataForUpdateComDB("GetComDbDataBadge", zenmezoNo, -1);
                if (ds.GotTable())
                {
                    // The bulk write here receives an empty parameter list, while UpdateComDB
                    // passes the cluster and panel.
                    serverDbHandler.UpdateComDBBulkData(ds.Tables[0].Select(), @"Badge", @"DeleteBadge", param);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <param name="pOperation"></param>
        /// <param name="pIsDelete"></param>
        /// <param name="pKey1"></param>
        /// <param name="pKey2"></param>
        /// <param name="pKey3"></param>
        /// <param name="pKey4"></param>
        /// <param name="pKey5"></param>
        public void UpdateComDbByCommand(int pPnlNo, int pOperation, bool pIsDelete, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5)
        {
            // Adds the com server and database names to the command. SaveCommonDataToComDb uses
            // this for APB operation 93 when pKey5 is neither 5 nor 26.
            ClientData.UpdateComDbByCommand(pPnlNo, pOperation, pIsDelete, pKey1, pKey2, pKey3, pKey4, pKey5, this.SvrName, this.DBName);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="statusProps"></param>
        public void UpdatePanelType(QueryParamList statusProps)
        {
            ClientData.UpdatePanelType(statusProps);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="statusProps"></param>
        public void UpdatePanelTypeComDb(QueryParamList statusProps)
        {
            // Writes the panel type into the local com table, while UpdatePanelType writes it
            // through ClientData.
            serverDbHandler.UpdateLocalComPanelType(statusProps);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="spName"></param>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static DataSet GetResultSet(string spName, QueryParamList paramList)
        {
            return ClientData.GetResultSet(spName, paramList).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="paramList"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        public DataSet GetBadgeEvent(QueryParamList paramList, int command)
        {
            // Throws away the error text, so callers see only the DataSet or null.
            string pErrString = null;
            return GetBadgeEvent(paramList, command, ref pErrString).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="paramList"></param>
        /// <param name="command"></param>
        /// <param name="pErrString"></param>
        /// <returns></returns>
        public DataSet GetBadgeEvent(QueryParamList paramList, int command, ref string pErrString)
        {
            System.Data.DataSet retVal = null;

            try
            {
                // The stored procedure reports failure through pErrString. A thrown exception is
                // put into the same string.
                retVal = serverDbHandler.GetComSPResultSet(@"ca_sp_GetBadgeEvent", paramList, ref pErrString).ValidDataSet();
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
            }

            // With no error and a result, the first row's Flag decides whether the badge
            // transaction fields are pushed back through ClientData.
            if (string.IsNullOrEmpty(pErrString))
            {
                if (retVal != null)
                {
                    bool hasValues = Convert.ToBoolean(retVal.Tables[0].Rows[0]["Flag"]);
                    if (hasValues)
                    {
                        QueryParamList param = new QueryParamList();
                        param.AddParam(@"caObjectId", DbType.String, Convert.ToString(retVal.Tables[0].Rows[0]["caObjectId"]));
                        param.AddParam(@"Enabled", DbType.Boolean, Convert.ToBoolean(retVal.Tables[0].Rows[0]["Enabled"]));
                        param.AddParam(@"UseCount", DbType.Int32, Convert.ToInt32(retVal.Tables[0].Rows[0]["UseCount"]));
                        param.AddParam(@"APBArea", DbType.Int32, Convert.ToInt32(retVal.Tables[0].Rows[0]["APBArea"]));
                        param.AddParam(@"APBSet", DbType.Int32, Convert.ToInt32(retVal.Tables[0].Rows[0]["APBSet"]));
                        // The Shunt parameter is read from the AShunt column.
                        param.AddParam(@"Shunt", DbType.Boolean, Convert.ToBoolean(retVal.Tables[0].Rows[0]["AShunt"]));

                        ClientData.UpdateBadgeTransactionParms(param);
                    }
                }
            }
            return (retVal);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pFromHour"></param>
        /// <param name="pFromMin"></param>
        /// <param name="pEndHour"></param>
        /// <param name="pEndMin"></param>
        /// <returns></returns>
        public static DataSet CheckForHoliday(int pFromHour, int pFromMin, int pEndHour, int pEndMin)
        {
            return ClientData.CheckForHoliday(pFromHour, pFromMin, pEndHour, pEndMin).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pGrp"></param>
        /// <param name="pHol"></param>
        /// <param name="pPanelNo"></param>
        /// <returns></returns>
        public static DataSet GetHolidayInfo(int pGrp, int pHol, int pPanelNo)
        {
            return ClientData.GetHolidayInfo(pGrp, pHol, pPanelNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pSysId"></param>
        /// <returns></returns>
        public static DataSet GetSystemInfo(int pSysId)
        {
            return ClientData.GetSystemInfo(pSysId).ValidDataSet();
        }
        /// <returns></returns>
        public static DataSet GetPhones(int pNodeId, int pZENMEZONo)
        {
            return ClientData.GetPhones(pNodeId, pZENMEZONo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns></returns>
        public static DataSet GetPanelForNode(int pNode)
        {
            return ClientData.GetPanelForNode(pNode).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pRdrNo"></param>
        /// <returns></returns>
        public static DataSet DownloadReaders(int pPnlRef, int pRdrNo)
        {
            return ClientData.DownloadReaders(pPnlRef, pRdrNo).ValidDataSet();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pRdrNo"></param>
        /// <returns></returns>
        public static DataSet GetReaderInfo(int pPnlRef, int pRdrNo)
        {
            return ClientData.GetReaderInfo(pPnlRef, pRdrNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pRdrNo"></param>
        /// <returns></returns>
        public static DataSet DownloadElevators(int pPnlRef, int pRdrNo)
        {
            return ClientData.DownloadElevators(pPnlRef, pRdrNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static DataSet CheckForElevator()
        {
            return ClientData.CheckForElevator.ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pInpNo"></param>
        /// <returns></returns>
        public static DataSet DownloadInputs(int pPnlRef, int pInpNo)
        {
            return ClientData.DownloadInputs(pPnlRef, pInpNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pInpNo"></param>
        /// <returns></returns>
        public static DataSet GetInputInfo(int pPnlRef, int pInpNo)
        {
            return ClientData.GetInputInfo(pPnlRef, pInpNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pRelNo"></param>
        /// <returns></returns>
        public static DataSet DownloadRelays(int pPnlRef, int pRelNo)
        {
            return ClientData.DownloadRelays(pPnlRef, pRelNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pRelNo"></param>
        /// <returns></returns>
        public static DataSet GetRelayInfo(int pPnlRef, int pRelNo)
        {
            return ClientData.GetRelayInfo(pPnlRef, pRelNo).ValidDataSet();

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pProgNo"></param>
        /// <returns></returns>
        public DataSet DownloadLinks(int pPnlRef, int pProgNo)
        {
            return ClientData.DownloadLinks(pPnlRef, pProgNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pProgNo"></param>
        /// <returns></returns>
        public static DataSet GetLinkInfo(int pPnlRef, int pProgNo)
        {
            return ClientData.GetLinkInfo(pPnlRef, pProgNo).ValidDataSet();
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pProgNo"></param>
        /// <returns></returns>
        public static DataSet GetRemoteLink(int pPnlRef, int pProgNo)
        {
            return ClientData.GetRemoteLink(pPnlRef, pProgNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <returns></returns>
        public static DataSet PanelDownloadEnabledInitLoad(int pPnlNo)
        {
            return ClientData.PanelDownloadEnabledInitLoad(pPnlNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <param name="pAccessGroupNo"></param>
        /// <returns></returns>
        public static DataSet PanelDownloadAccessGroupNoInitLoad(int pPnlNo, int pAccessGroupNo)
        {
            return ClientData.PanelDownloadAccessGroupNoInitLoad(pPnlNo, pAccessGroupNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <param name="pBadge"></param>
        /// <param name="pFacility"></param>
        /// <returns></returns>
        public static DataSet PanelDownloadEnabledBadgeFac(int pPnlNo, long pBadge, int pFacility)
        {
            return ClientData.PanelDownloadEnabledBadgeFac(pPnlNo, pBadge, pFacility).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pTimeZoneNo"></param>
        /// <param name="pPanelNo"></param>
        /// <returns></returns>
        public static DataSet DownloadSchedules(int pTimeZoneNo, int pPanelNo)
        {
            return ClientData.DownloadSchedules(pTimeZoneNo, pPanelNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pTimeZoneNo"></param>
        /// <returns></returns>
        public static DataSet DownloadAllSchedules(int pTimeZoneNo)
        {
            return ClientData.DownloadAllSchedules(pTimeZoneNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPanelNo"></param>
        /// <returns></returns>
        public static DataSet DownloadAllSchedulesByPanel(int pPanelNo)
        {
            return ClientData.DownloadAllSchedulesByPanel(pPanelNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pAccessGroupNo"></param>
        /// <returns></returns>
        public static DataSet DownloadAccessGroups(int pPnlRef, int pAccessGroupNo)
        {
            return ClientData.DownloadAccessGroups(pPnlRef, pAccessGroupNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pFmtNo"></param>
        /// <returns></returns>
        public static DataSet DownloadFormat(int pFmtNo)
        {
            return ClientData.DownloadFormat(pFmtNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static DataSet GetBadgeFormats()
        {
            return ClientData.GetBadgeFormats().ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <returns></returns>
        public static DataSet DownloadFacility(int pPnlRef)
        {
            return ClientData.DownloadFacility(pPnlRef).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pProgNo"></param>
        /// <returns></returns>
        public static DataSet DownloadAlp(int pPnlRef, int pProgNo)
        {
            return ClientData.DownloadAlp(pPnlRef, pProgNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pShuntId"></param>
        /// <returns></returns>
        public DataSet GetAlarmShuntInputs(int pShuntId)
        {
            return ClientData.GetAlarmShuntInputs(pShuntId).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pAreaNo"></param>
        /// <param name="pZENMEZONo"></param>
        /// <param name="solvetraPanel"></param>
        /// <returns></returns>
        public DataSet GetLockdownAreaDevices(int pAreaNo, int pZENMEZONo, bool solvetraPanel)
        {
            return ClientData.GetLockdownAreaDevices(pAreaNo, pZENMEZONo, solvetraPanel).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pProgNo"></param>
        /// <param name="pZENMEZONo"></param>
        /// <returns></returns>
        public static DataSet GetGlobalActiveLinks(int pPnlRef, int pProgNo, int pZENMEZONo)
        {
            return ClientData.GetGlobalActiveLinks(pPnlRef, pProgNo, pZENMEZONo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pProgNo"></param>
        /// <returns></returns>
        public static DataSet DownloadEvt(int pPnlRef, int pProgNo)
        {
            return ClientData.DownloadEvt(pPnlRef, pProgNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <returns></returns>
        public static DataSet DownloadCat(int pPnlNo)
        {
            return ClientData.DownloadCat(pPnlNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public DataSet GetThreatLevels()
        {
            return ClientData.GetThreatLevels().ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <returns></returns>
        public DataSet CheckBadgeCount(int pPnlNo)
        {
            return serverDbHandler.CheckBadgeCount(pPnlNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        public void DeleteBadgeUpdates(int pPnlNo)
        {
            serverDbHandler.DeleteBadgeUpdates(pPnlNo);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pPnlNo"></param>
        public DataSet GetCommunData(int pPnlNo)
        {
            return serverDbHandler.GetCommunData(pPnlNo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hostEventProps"></param>
        public void InsertIntoCommun(ref QueryParamList hostEventProps)
        {
            // hostEventProps is passed by ref, so a list the handler assigns replaces the
            // caller's. InsertNextIntoCommun and InsertIntoLog pass their lists the same way.
            serverDbHandler.InsertIntoCommun(ref hostEventProps);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hostEventProps"></param>
        public void InsertNextIntoCommun(ref QueryParamList hostEventProps)
        {
            serverDbHandler.InsertNextIntoCommun(ref hostEventProps);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hostEventProps"></param>
        public void InsertIntoLog(ref QueryParamList hostEventProps)
        {
            serverDbHandler.InsertIntoLog(ref hostEventProps);
        }

        /// <summary>
        /// 
        /// </summary>
        public void DeleteExpiredCommunCommand()
        {
            serverDbHandler.DeleteExpiredCommunCommand();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pVal1"></param>
        /// <returns></returns>
        public static DataSet GetDialupCount(int pVal1)
        {
            return ClientData.GetDialupCount(pVal1).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pVal1"></param>
        /// <param name="pVal2"></param>
        /// <param name="pComId"></param>
        /// <param name="pWorkstationId"></param>
        public static void InsertDialupRequest(int pVal1, int pVal2, int pComId, string pWorkstationId)
        {
            ClientData.InsertDialupRequest(pVal1, pVal2, pComId, pWorkstationId);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pNodeId"></param>
        /// <param name="pZENMEZONo"></param>
        /// <returns></returns>
        public static DataSet GetDialupInfo(int pNodeId, int pZENMEZONo)
        {
            return ClientData.GetDialupInfo(pNodeId, pZENMEZONo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pNodeId"></param>
        /// <param name="pZENMEZONo"></param>
        /// <returns></returns>
        public static DataSet GetDialupDevice(int pNodeId, int pZENMEZONo)
        {
            return ClientData.GetDialupDevice(pNodeId, pZENMEZONo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        /// <returns></returns>
        public static DataSet GetNodeInfo(int pZENMEZONo)
        {
            return ClientData.GetNodeInfo(pZENMEZONo).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pEndDate"></param>
        public static DataSet GetSchedChgEnd(DateTime pEndDate)
        {
            return ClientData.GetSchedChgEnd(pEndDate).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pStartDate"></param>
        public static DataSet GetSchedChgStart(DateTime pStartDate)
        {
            return ClientData.GetSchedChgStart(pStartDate).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pVal2"></param>
        /// <returns></returns>
        public static DataSet GetServerVal2Equal(int pVal2)
        {
            return ClientData.GetServerVal2Equal(pVal2).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pVal2"></param>
        /// <returns></returns>
        public static DataSet GetServerVal2NotEqual(int pVal2)
        {
            return ClientData.GetServerVal2NotEqual(pVal2).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        public DataSet GetNextServer
        {
            get
            {
                // Every read calls ClientData.GetNextServer again, because nothing is cached here.
                // GetServerNot16 behaves the same way.
                return ClientData.GetNextServer.ValidDataSet();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public DataSet GetServerNot16
        {
            get
            {
                return ClientData.GetServerNot16.ValidDataSet();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        public static void DeleteStatus(int pZENMEZONo)
        {
            ClientData.DeleteStatus(pZENMEZONo);
        }



        /// <summary>
        /// Feeds the same queue as UpdateStatus. The worker picks the stored procedure only by how
        /// many parameters the list has.
        /// </summary>
        public static void UpdateStatusPanelInfo(QueryParamList statusProps)
        {
            UpdateStatus(statusProps);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="statusProps"></param>
        public static void UpdateStatus(QueryParamList statusProps)
        {
            try
            {
                // The queue stores the CloneMe result rather than statusProps itself.
                var qpl = statusProps.CloneMe();

                string pnlNo = "";
                string pType = "";
                string pDevice = "";
                string pKey = "";

                if (qpl.Item("@Panel") != null)
                    pnlNo = qpl.Item("@Panel").ParamValue.ToString();
                if (qpl.Item("@Type") != null)
                    pType = qpl.Item("@Type").ParamValue.ToString();
                if (qpl.Item("@Device") != null)
                    pDevice = qpl.Item("@Device").ParamValue.ToString();

                // Missing parameters leave empty parts. For example, panel 3, type 2 and device 7
                // give "3-2-7", while a list without @Device gives "3-2-".
                pKey = pnlNo + "-" + pType + "-" + pDevice;


                if (!string.IsNullOrWhiteSpace(pKey))
                {
                    // The update function returns the new list, so an existing entry is
                    // overwritten, not merged.
                    inputStatusUpdateQueue.AddOrUpdate(pKey, qpl, (k, v) => qpl);

                    if (Log != null) Log.Info("UpdateStatusPanelInfo - pnlNo: " + pnlNo + ", type: " + pType + ", device: " + pDevice);
                }
                else
                {
                    if (Log != null) Log.ErrorFormat("UpdateStatus : string.IsNullOrWhiteSpace(key) is true. key: {0}", pKey);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("UpdateStatus() Error: {0}", ex.Message);
            }
            // Runs even after an exception above. The first call starts the worker if no callback
            // constructor has; later calls only wake it.
            if (!statusQueueThread.IsAlive)
                statusQueueThread.Start();
            else
                m_threadSync.Set();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pParamlist"></param>
        /// <param name="AreaIn"></param>
        /// <param name="AreaOut"></param>
        public int UpdateInlist(QueryParamList pParamlist, int AreaIn, int AreaOut)
        {
            // Records a badge in-list entry and, when AreaIn is non-zero, checks APB links. It
            // returns the link result, or 0 when AreaIn is 0 or the in-list write reports an
            // error.
            int vAreaResult = 0;
            string err = string.Empty;

            // All six of these parameters must be in the list, because the log line below reads
            // every one of them.
            QueryParamObj badge = pParamlist.Item("@badge");
            QueryParamObj panelno = pParamlist.Item("@PnlNo");
            QueryParamObj panelTime = pParamlist.Item("@panelTime");
            QueryParamObj zoneId = pParamlist.Item("@ZoneId");
            QueryParamObj apbArea = pParamlist.Item("@APBArea");
            QueryParamObj apbIn = pParamlist.Item("@APBIn");
            DateTime panelTimeConverted = Convert.ToDateTime(panelTime.ParamValue);

            string logText = string.Format("\r\nUpdateInlist - badge: {0}; \r\nPnlNo:  {1}; \r\nZoneId: {2}; \r\nAPBArea:  {3}; \r\nAPBIn: {4}; \r\npanelTime: {5}\r\n"
                , Convert.ToInt32(badge.ParamValue), Convert.ToInt32(panelno.ParamValue), Convert.ToInt32(zoneId.ParamValue)
                , Convert.ToInt32(apbArea.ParamValue), Convert.ToInt32(apbIn.ParamValue), panelTimeConverted.ToString("MM/dd/yyyy hh:mm:ss tt"));

            if (Log != null)
            {
                Log.Info("UpdateInlist - " + logText);
            }
            // When EnsureConnectionSetup(false, false) returns false, the write goes to the com
            // database through the static handler. Otherwise ClientData handles it.
            if (!ClientData.EnsureConnectionSetup(false, false))
            {
                CheckCSBL();
                if (_csblRef.UpdateInlist(pParamlist) == string.Empty)
                {
                    if (AreaIn != 0)
                    {
                        int LinkRetVal, Val1, Val2, Val3, Val4;
                        LinkRetVal = Val1 = Val2 = Val3 = Val4 = 0;

                        // On this route, up to four packed link values come back in Val1 to Val4,
                        // and DoLocalAPBLinks runs each non-zero one.
                        LinkRetVal = _csblRef.CheckAPBLinks(AreaIn, AreaOut, ref err,
                            ref Val1, ref Val2, ref Val3, ref Val4);
                        DoLocalAPBLinks(Val1);
                        DoLocalAPBLinks(Val2);
                        DoLocalAPBLinks(Val3);
                        DoLocalAPBLinks(Val4);
                        vAreaResult = LinkRetVal;
                    }
                }
            }
            else
            {
                if (Log != null)
                {
                    Log.Info("UpdateInlist - ClientData.EnsureConnectionSetup(");
                }
                err = ClientData.UpdateInlist(pParamlist);

                if (string.IsNullOrEmpty(err))
                {

                    if (AreaIn != 0)
                    {
                        // The ClientData route returns only the result value; no link values come
                        // back for local handling.
                        var LinkRetVal = ClientData.CheckAPBLinks(AreaIn, AreaOut, ref err);
                        vAreaResult = LinkRetVal;
                    }
                }
            }
            return (vAreaResult);
        }

        /// <summary>
        /// Unpacks a link value and replays it through ZENMEZOCallBackHandler as this machine. Bits
        /// 0–15 hold the panel, bits 16–29 the link and bit 30 the undo flag. For example,
        /// 0x40050003 gives panel 3, link 5 with undo, and so operation 0x1b (27); 0x00050003 gives
        /// operation 4.
        /// </summary>
        private void DoLocalAPBLinks(int pVal)
        {
            if (pVal != 0)
            {
                bool pIsUndo = ((pVal & 0x40000000) != 0);
                int pPanelNo = pVal & 0xFFFF;
                int pActLnk = (pVal >> 0x10) & 0x3FFF;
                // Nothing is queued when GetPanel returns null for the unpacked panel number.
                var pnlResult = this.GetPanel(pPanelNo);
                if (pnlResult != null)
                {
                    var metadata = new CommunicationMetadata();
                    metadata.RequireDownload = true;
                    // Passes this machine's cluster and name so the filters accept the call. Key4
                    // -1 skips the pKey4 > 0 early exit. The call still does nothing unless a
                    // chain handler is attached.
                    ZENMEZOCallBackHandler(this.GetZENMEZONo, Constants.MachineName, pPanelNo,
                        (!pIsUndo ? 4 : 0x1b), pActLnk, 0, -2, -1L, 0, false, false, metadata);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ShuntID"></param>
        /// <returns></returns>
        public DataSet GetAlarmShuntName(int ShuntID)
        {
            string err = null;
            return GetAlarmShuntName(ShuntID, ref err).ValidDataSet();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ShuntID"></param>
        /// <param name="pErrorStr"></param>
        /// <returns></returns>
        public DataSet GetAlarmShuntName(int ShuntID, ref string pErrorStr)
        {
            DataSet retVal = null;
            try
            {
                // On an exception, retVal stays null and the message goes into pErrorStr.
                retVal = serverDbHandler.GetAlarmShuntName(ShuntID, ref pErrorStr).ValidDataSet();
            }
            catch (Exception ex)
            {
                pErrorStr = ex.Message;
            }
            return (retVal);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pOperation"></param>
        /// <param name="pKey1"></param>
        /// <returns></returns>
        public DataSet GetAllPanels(int pOperation, int pKey1)
        {
            // Operation 15 selects panels by schedule pKey1. Operation 17 selects by calendar
            // pKey1, with calendar 0 using the default-calendar query. These two come from
            // ClientData and give a Key1 per row. Any other operation lists every panel in the com
            // database. Errors return null.
            DataSet ds = null;

            QueryParamList param = new QueryParamList();

            try
            {
                switch (pOperation)
                {
                    case 15:
                        param.AddParam("@LocalTzNo", DbType.Int32, pKey1);
                        ds = ClientData.GetResultSet("getAllPanelsByAssignedSch", param).ValidDataSet();
                        break;

                    case 17:
                        param.AddParam("@LocalCalNo", DbType.Int32, pKey1);
                        // Calendar 0 is sent to the default-calendar query; any other calendar
                        // goes to the assigned-calendar query.
                        if (pKey1 == 0)
                        {
                            ds = ClientData.GetResultSet("getAllPanelsByDefaultCalendar", param).ValidDataSet();
                        }
                        else
                        {
                            ds = ClientData.GetResultSet("getAllPanelsByAssignedCalendar", param).ValidDataSet();
                        }
                        break;

                    default:
                        ds = serverDbHandler.GetComDBQuery("panelall", param).ValidDataSet();
                        break;
                }
            }
            catch (Exception) { }

            return ds;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pOperation"></param>
        /// <param name="pKey1"></param>
        /// <returns></returns>
        public DataSet GetAllLocks(int pOperation, int pKey1)
        {
            // Works like GetAllPanels but for locks, except that operation 17 has no calendar-0
            // case, so calendar 0 also goes to the assigned-calendar query.
            DataSet ds = null;

            QueryParamList param = new QueryParamList();

            try
            {
                switch (pOperation)
                {
                    case 15:
                        param.AddParam("@LocalTzNo", DbType.Int32, pKey1);
                        ds = ClientData.GetResultSet("getAllLocksByAssignedSch", param).ValidDataSet();
                        break;

                    case 17:
                        param.AddParam("@LocalCalNo", DbType.Int32, pKey1);
                        // Every calendar number, 0 included, goes to this query.
                        ds = ClientData.GetResultSet("getAllLocksByAssignedCalendar", param).ValidDataSet();
                        break;

                    default:
                        ds = serverDbHandler.GetComDBQuery("locksall", param).ValidDataSet();
                        break;
                }
            }
            catch (Exception) { }

            return ds;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ShuntId"></param>
        /// <param name="isActive"></param>
        public void GetAlarmShuntInputs(int ShuntId, int isActive)
        {
            // Applies isActive to every input of the shunt group, using each row's own cluster
            // number.
            DataSet ds = new DataSet();

            try
            {
                QueryParamList param = new QueryParamList();
                param.AddParam("ShuntId", DbType.Int32, ShuntId);
                ds = GetResultSet("GetAlarmShuntInputs", param);

                // Any failure, such as a missing table or a bad column, ends the loop silently, so
                // inputs after it keep their old state.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    this.UpdateShuntInput(Convert.ToInt32(dr["PnlRef"]), Convert.ToInt32(dr["InpRef"]), isActive, Convert.ToInt32(dr["ZENMEZONo"]));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="BeforeDateTime"></param>
        public void MoveHostEventData(DateTime BeforeDateTime)
        {
            // Moves a batch of host events from the com database to the event database. The whole
            // batch is bulk-inserted first, and each row is deleted by SeqNo only when that insert
            // reports no error.
            try
            {
                QueryParamList param;
                DataSet ds = serverDbHandler.GetComDBQuery("GetTopEventsFromHostEvent");

                if (MiscUtils.GotData(ds))
                {
                    // The insert covers the whole batch. If it reports an error, no row is deleted
                    // and the next call reads the same rows again.
                    string getErrMsg = ClientData.UpdateEventDBBulkData(ds.Tables[0], "Event", null, null);

                    // An exception during the deletes ends the loop. Rows not yet deleted stay in
                    // the com database and are moved again by the next call.
                    if (string.IsNullOrEmpty(getErrMsg))
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            param = new QueryParamList();
                            param.AddParam("SeqNo", DbType.Guid, Guid.Parse(dr["SeqNo"].ToString()));
                            serverDbHandler.ComDBExecCommand("DeleteHostEventBySeqNo", param);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("MoveHostEventData : " + ex.Message);
            }
        }

        /// <summary>
        /// For each row it writes the badge update and the badge through ClientData, then deletes
        /// the row from the com database.
        /// </summary>
        public void MoveHostConfigBadgeUpdateData(DateTime BeforeDateTime)
        {
            try
            {
                QueryParamList param;
                DataSet ds = serverDbHandler.GetComDBQuery("GetTopBadgeUpdate");

                if (MiscUtils.GotData(ds))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        param = new QueryParamList();
                        param.AddParam("PersonID", DbType.Guid, Guid.Parse(dr["PersonID"].ToString()));
                        param.AddParam("Badge", DbType.Int64, MiscUtils.CheckInt64Null("Badge", dr));
                        param.AddParam("Facility", DbType.Int32, MiscUtils.NullableIntToInt(dr["Facility"]));
                        param.AddParam("Enabled", DbType.Boolean, MiscUtils.CheckBooleanNull("Enabled", dr));
                        param.AddParam("LVPnl", DbType.Int32, MiscUtils.NullableIntToInt(dr["LVPnl"]));
                        param.AddParam("LVRdr", DbType.Int32, MiscUtils.NullableIntToInt(dr["LVRdr"]));
                        param.AddParam("LVDate", DbType.DateTime, Convert.ToDateTime(dr["LVDate"]));
                        param.AddParam("APBSet", DbType.Int32, MiscUtils.NullableIntToInt(dr["APBSet"]));
                        param.AddParam("APBArea", DbType.Int32, MiscUtils.NullableIntToInt(dr["APBArea"]));
                        param.AddParam("UseCount", DbType.Int32, MiscUtils.NullableIntToInt(dr["UseCount"]));

                        // Each row has its own try, so a failing row is logged, kept for the next
                        // call, and the loop goes on. Errors while building the parameters, such
                        // as an unparsable PersonID, fall outside it and end the whole batch.
                        try
                        {
                            ClientData.DBExecCommand("UpdateBadgeUpdate", param);
                            ClientData.DBExecCommand("UpdateBadgeForBadgeUpdate", param);
                            serverDbHandler.GetComDBQuery("DeleteFromBadgeUpdate", param);
                        }
                        catch (Exception ex)
                        {
                            if (Log != null) Log.Error("ex.Message: " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("MoveHostConfigBadgeUpdateData : " + ex.Message);
            }
        }
        /// <summary>
        /// Replays each in-list row into the live event database. The local row is deleted only
        /// when the live call reports no error, so failed rows are read again by the next call.
        /// </summary>
        public void MoveHostEventInlistData(DateTime BeforeDateTime)
        {
            try
            {
                QueryParamList param;
                DataSet ds = serverDbHandler.GetComDBQuery("GetInlistData");
                string err;

                if (MiscUtils.GotData(ds))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        param = new QueryParamList();
                        param.AddParam("Name", DbType.String, dr["Name"].ToString());
                        param.AddParam("Badge", DbType.Int64, MiscUtils.CheckInt64Null("Badge", dr));
                        param.AddParam("Reader", DbType.String, dr["Reader"].ToString());
                        param.AddParam("PnlNo", DbType.Int32, MiscUtils.NullableIntToInt(dr["PnlNo"]));
                        param.AddParam("RdrNo", DbType.Int32, MiscUtils.NullableIntToInt(dr["RdrNo"]));
                        param.AddParam("Facility", DbType.Int32, MiscUtils.NullableIntToInt(dr["Facility"]));
                        param.AddParam("APBArea", DbType.Int32, MiscUtils.NullableIntToInt(dr["APBArea"]));
                        param.AddParam("APBIn", DbType.Boolean, MiscUtils.CheckBooleanNull("APBIn", dr));
                        param.AddParam("TAIn", DbType.Boolean, MiscUtils.CheckBooleanNull("TAIn", dr));
                        param.AddParam("UTCOffset", DbType.Int32, MiscUtils.NullableIntToInt(dr["UTCOffset"]));
                        param.AddParam("ZoneID", DbType.Int32, MiscUtils.NullableIntToInt(dr["ZoneID"]));
                        param.AddParam("PanelTime", DbType.DateTime, Convert.ToDateTime(dr["PanelTime"]));
                        param.AddParam("PersonID", DbType.Guid, Guid.Parse(dr["PersonID"].ToString()));

                        err = null;
                        // err is reset for each row so one row's error cannot block the deletes of
                        // later rows.
                        ClientData.GetLiveEventResultSet("UpdateInlist", param, ref err);

                        // A row with an error is left in place and the loop continues with the
                        // next row.
                        if (string.IsNullOrEmpty(err))
                            serverDbHandler.GetComDBQuery("DeleteInList", param);
                    }
                }
            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("MoveHostEventInlistData : " + ex.Message);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="BeforeDateTime"></param>
        public void MoveHostEventStatusData(DateTime BeforeDateTime)
        {
            // Same pattern as MoveHostEventInlistData for status rows: each row is replayed into
            // the live event database and deleted locally only after a call that reports no error.
            try
            {
                QueryParamList param;
                DataSet ds = serverDbHandler.GetComDBQuery("GetStatus");
                string err;

                if (MiscUtils.GotData(ds))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        param = new QueryParamList();
                        param.AddParam("Panel", DbType.Int32, MiscUtils.NullableIntToInt(dr["Panel"]));
                        param.AddParam("Type", DbType.Int32, MiscUtils.NullableIntToInt(dr["Type"]));
                        param.AddParam("Device", DbType.Int32, MiscUtils.NullableIntToInt(dr["Device"]));
                        param.AddParam("ZENMEZONo", DbType.Int32, MiscUtils.NullableIntToInt(dr["ZENMEZONo"]));
                        param.AddParam("Status", DbType.Int32, MiscUtils.NullableIntToInt(dr["Status"]));
                        param.AddParam("SDate", DbType.DateTime, Convert.ToDateTime(dr["SDate"]));
                        param.AddParam("State", DbType.Int32, MiscUtils.NullableIntToInt(dr["State"]));
                        param.AddParam("Version", DbType.String, dr["Version"].ToString());
                        param.AddParam("MaxCards", DbType.Int32, MiscUtils.NullableIntToInt(dr["MaxCards"]));
                        param.AddParam("UsedCards", DbType.Int32, MiscUtils.NullableIntToInt(dr["UsedCards"]));
                        param.AddParam("ExpMem", DbType.Int32, MiscUtils.NullableIntToInt(dr["ExpMem"]));
                        param.AddParam("MaxXact", DbType.Int32, MiscUtils.NullableIntToInt(dr["MaxXact"]));
                        param.AddParam("Xact", DbType.Int32, MiscUtils.NullableIntToInt(dr["Xact"]));
                        param.AddParam("MaxAG", DbType.Int32, MiscUtils.NullableIntToInt(dr["MaxAG"]));
                        param.AddParam("UsedAG", DbType.Int32, MiscUtils.NullableIntToInt(dr["UsedAG"]));
                        param.AddParam("MaxAlp", DbType.Int32, MiscUtils.NullableIntToInt(dr["MaxAlp"]));
                        param.AddParam("ExpIo", DbType.String, dr["ExpIo"].ToString());

                        err = null;
                        // err is reset before each row, so the delete depends only on this row's
                        // live call.
                        ClientData.GetLiveEventResultSet("UpdateStatus", param, ref err);

                        if (string.IsNullOrEmpty(err))
                        {
                            serverDbHandler.GetComDBQuery("DeleteStatus", param);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                InfoLogger.Logger.LogToFile("MoveHostEventStatusData : " + ex.Message);
            }
        }

        /// <summary>
        /// Writes one line per parameter (index, name and value) to the log file under
        /// debugSection. Any failure is ignored.
        /// </summary>
        private void LogParameters(QueryParamList param, string debugSection)
        {
            string logText = "";
            StringBuilder paramString = new StringBuilder();
            try
            {
                // i holds the parameter count, taken once when the loop starts.
                for (int i = param.Count, j = 0; j < i; j++)
                {
                    paramString.AppendFormat("param[{0}].ParameterName: {1}; param[{0}].Value: {2}", j, param[j].ParamName, param[j].ParamValue).AppendLine();
                }
                logText = paramString.ToString();

                InfoLogger.Logger.LogToFile(logText, InfoLogger.Logger.LogFileName, debugSection);
            }
            catch
            {

            }
        }
        #endregion
    }
}
