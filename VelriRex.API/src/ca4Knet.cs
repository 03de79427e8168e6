/*
 * Holds the session state and read-only query methods of the API class. It returns audit, event,
 * pending-alert and configuration data as DataTables. A caller opens the session through LogIn, or
 * by assigning APICurrentOperator. Either path sets apiReady, and every reader here except
 * GetAllOperatorNames checks that flag first, returning null (an empty DataSet for
 * GetAuditTrailEx) while it is false. Most readers pass a named result set to
 * ClientData.GetResultSet and return its first table; a few build parameterized SQL limited to the
 * current operator's partitions. The default-value arrays pair a field-name array with a value
 * array by position.
 */
using CardAccess;
using VelriRex.BL;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.Common;
using Telratix.NetworkUtils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;


namespace VelriRex.API
{
    public partial class ca4Knet
    {
        /// <summary>
        /// Holds the latest status or failure text. The constructor seeds it and each LogIn outcome
        /// overwrites it, including success.
        /// </summary>
        private string lastError = "";
        /// <summary>
        /// Starts as null; LogIn calls StartAlertSubscriber only after the operator check passes.
        /// </summary>
        private SubscriberObject _alertSubscriber = null;
        /// <summary>
        /// Set only by LogIn from ClientData.IsLoginValid. GetAuditTrailEx reads Oper.OperatorId,
        /// so that method needs LogIn to have run, not just an assignment to APICurrentOperator.
        /// </summary>
        private CurrentOperatorClass Oper { get; set; }
        private Guid CurrentObjectId { get; set; }

        /// <summary>
        /// Reads and writes ClientData.CurrentOperator directly, so the operator is the one held by
        /// ClientData, not a copy kept by this instance.
        /// </summary>
        public CurrentOperatorClass APICurrentOperator {
            get
            {
                return ClientData.CurrentOperator;
            }

            set
            {
                // A non-null operator opens the API without the credential and license steps in
                // LogIn. Assigning null leaves apiReady as it was.
                if (value != null)
                {
                    apiReady = true;
                }
                ClientData.CurrentOperator = value;
                // Polling and badge settings start only while an operator is present and
                // isPollingInitialized is still false, so repeat assignments do not start them
                // again once that flag is set.
                if (ClientData.CurrentOperator != null && !isPollingInitialized)
                {
                    InitializeZenmezoStatusPolling();
                    InitializeBadgeOpSetting();
                }
            }
        }
        
        /// <summary>
        /// Handlers of OnEventReceived get event rows as a DataTable.
        /// </summary>
        public delegate void EventReceivedHandler(System.Data.DataTable dt);

        public event EventReceivedHandler OnEventReceived ;

        /// <summary>
        /// Handlers of OnZenmezoStatusChanged get one ZenmezoMessage per change.
        /// </summary>
        public delegate void ZENMEZOStatusChangedHandler(ZenmezoMessage zenmezoMessage);

        public event ZENMEZOStatusChangedHandler OnZenmezoStatusChanged;

        /// <summary>
        /// Gate checked by the query methods; LogIn resets it to false before validating.
        /// </summary>
        private bool apiReady = false;
        /// <summary>
        /// True only when the calling assembly carries the GuidAttribute value compared in the
        /// constructor; LogIn then skips the license limit check.
        /// </summary>
        private bool isWebAPI = false;


        /// <summary>
        /// Records the assembly that created the instance and decides isWebAPI from that assembly's
        /// GuidAttribute.
        /// </summary>
        public ca4Knet()
        {
            lastError = "API Not Initialized";
            try
            {
                // Frame 0 is this constructor and frame 1 its direct caller, so callingAssembly is
                // the assembly whose code wrote new ca4Knet().
                StackTrace stackTrace = new StackTrace();           // get call stack
                StackFrame[] stackFrames = stackTrace.GetFrames();  // get method calls (frames)
                Assembly callingAssembly = stackFrames[1].GetMethod().DeclaringType.Assembly;
                // Stored before the GUID lookup, so AccessModule is set even when the lookup below
                // throws.
                ClientData.AccessModule = callingAssembly;
                // GetCustomAttributes returns an empty array when the assembly has no
                // GuidAttribute, so indexing [0] throws and control goes to the catch.
                String apiWebSvcGuid = ((System.Runtime.InteropServices.GuidAttribute)callingAssembly.GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), true)[0]).Value;
                // ToLower makes the match case-insensitive for the attribute value.
                if (apiWebSvcGuid != null && apiWebSvcGuid.ToLower() == "7a0ebc04-1afe-4e41-a629-6eee426c7420") isWebAPI = true;
            }
            catch (Exception)
            {
                // Any failure leaves isWebAPI false and appends to lastError, giving "API Not
                // Initialized. Access module is not valid.".
                isWebAPI = false;
                lastError += ". Access module is not valid.";
            }
        }


        const string MatchEmailPattern =
      @"^([a-zA-Z0-9_\-\.]+)@" +
      @"((\[[0-9]{1,3}" +
      @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
      @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";

        #region Variables for current operations

        /// <summary>
        /// State for wireless gateway and lock discovery and selection, held in the thread-safe
        /// wrapper types.
        /// </summary>
        private LormerioFullDeviceFinder _deviceFinder;
        private ThreadSafeGateways _assignedgateways;
        private ThreadSafeGateways _discoveredgateways;
        private List<Task> tasklist;
        private ThreadSafeLocks _discoveredlocks;
        private ThreadSafeLock _selectedlock;
        private ThreadSafeGateway _selectedgateway;

        #endregion


        private bool _EnabledLog = false;

        #region Variables defined for Add New Hardware
        /// <summary>
        /// PnlFName and PnlValue are parallel, ten entries each: the name at index i defaults to
        /// the value at index i, e.g. "XactSize" 1000, "Schedules" 150, "AGSize" 256,
        /// "DefaultCalendar" 0.
        /// </summary>
        readonly string[] PnlFName ={"XactSize", "CommPrior", "DwnLoadPrior", "PwrPrior",
                                     "ModemPrior", "Schedules", "AGSize", "MaxAlp",
                                     "DefaultCalendar", "TelratixPanel"};

        readonly int[] PnlValue ={1000, 50, 70, 20,
                                  50, 150, 256, 227,
                                  0, 0};

        /// <summary>
        /// RdrFName and RdrValue are parallel, 24 entries each, laid out row for row; e.g. "Otl"
        /// pairs with 30, "Dst" with 5, "APBType" with 2 and "TagTimeout" with 10, all others 0.
        /// </summary>
        readonly string[] RdrFName = {"Ctz", "Cctz",  "Cytz",  "Fatz",
                                      "Fdd", "Otl", "Dst", "APBType", "TAType",
                                      "LockCtl", "Shunt", "DurUse", "Cyph", "Type", 
                                      "DegrSchedule", "ShuntTime", "TagTimeout", "APBEntry", "APBExit",
                                     "OTLSchedule", "TELRATIXAreas", "TAAPBType", "ManRule", "CatSchedule"};
        readonly int[] RdrValue = {0, 0, 0, 0,
                                   0, 30, 5, 2,0,
                                   0, 0, 0, 0, 0,
                                   0, 0, 10, 0, 0, 
                                   0, 0, 0, 0, 0};
        /// <summary>
        /// Two pairs of bounds that sit next to each other with no gap: 239–246, then 247–254.
        /// </summary>
        int cFreeAccessLo = 239, cFreeAccessHi = 246;
        int cExitReaderLo = 247, cExitReaderHi = 254;

        /// <summary>
        /// PriFName and PriValue are parallel, twelve entries each: "FDPrior" 10, "DuPrior" 5,
        /// "TrkPrior" 20, "OTLPrior" 30, "VPrior" and "APBPrior" 40, "OTHPrior" 50, "ManPrior",
        /// "BypPrior" and "FreePrior" 60, "PINPrior" and "ValidPrior" 70.
        /// </summary>
        readonly string[] PriFName = { "FDPrior", "OTLPrior", "DuPrior", "TrkPrior", "VPrior",
                                     "APBPrior", "OTHPrior", "ManPrior",
                                     "BypPrior", "FreePrior", "PINPrior", "ValidPrior" };

        readonly int[] PriValue = { 10, 30, 5, 20, 40,
                                   40, 50, 60,
                                   60, 60, 70, 70 };

        /// <summary>
        /// Index is the AR relay number minus one, so acelRelayMap[0] is relay 1 → 1 and
        /// acelRelayMap[8] is relay 9 → 2.
        /// </summary>
        readonly int[] acelRelayMap =
        {
            //Map the AR 884 relay numbers to DSC Relay numbers
            1, 3, 5, 7, 9, 11, 13, 15,     //relays 1 through 8 map to DSC relays 1,3,5,7,9,11,13,15
            2, 4, 6, 8, 10, 12, 14, 16     //relays 9 through 16 map to DSC relays 2,4,6,8,10,12,14,16
        };

        /// <summary>
        /// Gathers schedule-type column names from the reader, input and relay default lists (for
        /// example "Ctz", "InpTz", "LimitSchedule", "TrackTz") plus others such as "ETz" and
        /// "Schedule"; unlike the lists around it, this array is not readonly.
        /// </summary>
        string[] schColumns = {"Ctz", "Cctz", "Cytz", "Fatz",
                               "DegrSchedule", "OTLSchedule", "CatSchedule", 
                               "TrackTz", "InpTz",
                               "LimitSchedule", "CatSchedule",
                               "ETz", "TrkTZ", "Schedule"};

        /// <summary>
        /// InpFName and InpValue are parallel, six entries each; only "Priority" defaults to a
        /// non-zero value, 50.
        /// </summary>
        readonly string[] InpFName = { "InpTz", "InpDelay", "InpReset", "Priority", "AlertLimit", "LimitSchedule" };
        readonly int[] InpValue = { 0, 0, 0, 50, 0, 0 };
        /// <summary>
        /// Fourteen input numbers: 1–4, 49–56, 81 and 82.
        /// </summary>
        int[] allowSDCInputs = { 1,2,3,4,49,50,51,52,53,54,55,56,81,82};

        /// <summary>
        /// RelFName and RelValue are parallel: "TrackTz" 0, "ManualPriv" 0, "Priority" 1.
        /// </summary>
        readonly string[] RelFName={"TrackTz","ManualPriv","Priority"};
        readonly int[] RelValue={0,0,1};

        #endregion

        private bool isBusy = false;
        private int Workstaion = 0;
        private int Comport = 0;
        private string Password = null;
        private int TimeZone = 0;

        private string MACAddress = null;
        private ushort GatewayOperationType = 0;
        private bool isLockDiscovering = false;
        private bool addLockRequireLockStatusRequest = false;


        #region Handling Status Request :
        //1 second timer
        private System.Timers.Timer OneSecTimer = null;
        private System.Timers.Timer FiveSecTimer = null;
        //status check time

        DateTime lastPanelStatusChecked = DateTime.Now;
        /// <summary>
        /// These timestamps and lastPanelStatusChecked all start at construction time, so any
        /// elapsed-time test counts from object creation until the first check updates them.
        /// </summary>
        DateTime lastLockStatusChecked = DateTime.Now;
        DateTime lastGatewayStatusChecked = DateTime.Now;
        DateTime lastTelratixStatusChecked = DateTime.Now;
        DateTime lastServerStatusChecked = DateTime.Now;
        DateTime lastStationChecked = DateTime.Now;
        DateTime lastThreatLevelStatusChecked = DateTime.Now;
        DateTime lastLockdownStatusChecked = DateTime.Now;

        //store panel/reader/lock/gateway status in temporary table 
        DataTable dtTempPanelStatus = null;
        DataTable dtTempWirelessGateway = null;
        DataTable dtTempLocksStatus = null;
        DataTable dtTempTelratixDeviceStatus = null;
        DataTable dtTempStations = null;
        DataTable dtTempServers = null;
        DataTable dtTempThreatLevelStatus = null;
        DataTable dtTempLockdownStatus = null;

        #endregion

        private bool isPollingInitialized = false;
        private object objlck = new object();

        /// <summary>
        /// Gets its result through a chain of checks: non-blank credentials, CheckMblConnection,
        /// license limit unless isWebAPI, then ClientData.IsLoginValid. Each failed step leaves a
        /// distinct message in lastError, and the method returns the final apiReady.
        /// </summary>
        public bool LogIn(String username, String password)
        {
            // Cleared first, so a failed attempt closes the API even after an earlier successful
            // login.
            apiReady = false;
            if (String.IsNullOrWhiteSpace(username) || String.IsNullOrWhiteSpace(password))
            {
                lastError = "Login validation failed!";
                return apiReady;
            }
            if (CheckMblConnection())
            {
                // Short-circuit: when isWebAPI is true, CheckLicenseLimit is not called and cannot
                // change lastError.
                if (isWebAPI || ClientData.CheckLicenseLimit("api", ref lastError))
                {
                    Oper = ClientData.IsLoginValid(username, password);
                    // A non-zero LoginAttempts is rejected with the same message as bad
                    // credentials.
                    if (Oper != null && Oper.LoginAttempts == 0)
                    {
                        lastError = "API Loaded successfully";
                        // Unlike the APICurrentOperator setter, this path starts polling and badge
                        // settings without checking isPollingInitialized.
                        StartAlertSubscriber();
                        SetOperatorLanguageToCulture();
                        apiReady = true;
                        InitializeZenmezoStatusPolling();
                        InitializeBadgeOpSetting();
                    }
                    else lastError = "Login validation failed!";

                }
                else lastError = "Don't have valid API License!";
            }
            else lastError = "MBL Connection failed!";

            return   apiReady;
           
           
        }

        #region Event Report Management :
       
        /// <summary>
        /// Returns the first table of GetAuditTrailEx after DoChangeTimeFormat with "Audit" and 0.
        /// It returns null when the API is not ready or GotTable rejects the set, and rethrows
        /// exceptions.
        /// </summary>
        public DataTable GetAuditTrail(DateTime startDate, DateTime endDate)
        {
            DataSet ds = null;
            DataTable aval = null;
            try
            {
                if (apiReady)
                {
                    ds = GetAuditTrailEx(startDate, endDate);
                    if (MiscUtils.GotTable(ds))
                    {
                        aval = ds.Tables[0];
                        DoChangeTimeFormat(aval, "Audit", 0);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return aval;
        }

        /// <summary>
        /// Queries the live configuration database first. It then queries each event database of
        /// type 1 whose dates fit the range, merging their rows into the live audit table. Returns
        /// an empty DataSet when the API is not ready.
        /// </summary>
        public DataSet GetAuditTrailEx(DateTime startDate, DateTime endDate)
        {
            DataSet dataSource = new DataSet(); //for display
            QueryParamList paramList = new QueryParamList();        //for sql paramaters

            try
            {
                if (apiReady)
                {

                    // Shifts both bounds by GetUTCOffset minutes in the opposite direction; with
                    // an offset of -300, 08:00 becomes 13:00.
                    DateTime datetime1 = startDate.AddMinutes(MiscUtils.GetUTCOffset * -1);
                    DateTime datetime2 = endDate.AddMinutes(MiscUtils.GetUTCOffset * -1);

                    // Month/day/year with a 12-hour clock and AM/PM marker, fixed by the invariant
                    // culture whatever the thread culture is.
                    string startDateString = datetime1.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
                    string endDateString = datetime2.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);




                    string strSql = "";
                    //1. Query live server AuditList and retrieve information base on date
                    string liveServer = ClientData.LiveConfigurationServer;
                    string liveDB = ClientData.LiveConfigurationDatabase;
                    string queryServer = liveServer;


                    DataSet auditds_ex1 = new DataSet();
                    DataTable auditTable_ex1 = new DataTable();

                    // Mode 1 is used for the live database. paramList is passed by ref, so each
                    // BuildAuditTrailSql call can refill the same list before its query runs.
                    strSql = BuildAuditTrailSql(Oper.OperatorId, 1, queryServer, liveDB, startDateString, endDateString, ref paramList);
                    auditds_ex1 = ClientData.SqlQuery(strSql, paramList);
                    if (MiscUtils.GotTable(auditds_ex1))
                    {
                        auditds_ex1.Tables[0].TableName = "audit";
                        auditTable_ex1 = auditds_ex1.Tables[0];

                    }


                    //2. Query all event databases with accessdatabasetype = 1 and extract information base on date
                    DataSet dbListDs = new DataSet();
                    DataTable databaseList = new DataTable();
                    // Only databases with databaseType 1 are considered as extra audit sources.
                    strSql = "\r\nselect * from DatabaseList \r\nwhere databaseType=1\r\n";
                    dbListDs = ClientData.SqlQuery(strSql);
                    if (MiscUtils.GotTable(dbListDs))
                    {
                        // If the list query returns no table, databaseList stays an empty
                        // DataTable and the loop below is skipped.
                        databaseList = FilterOutEventDbByDates(dbListDs.Tables[0], startDateString, endDateString);
                    }

                    if (databaseList.Rows.Count > 0)
                    {
                        DataSet auditds_ex2 = new DataSet();
                        DataTable auditTable_ex2 = new DataTable();


                        foreach (DataRow dr in databaseList.Rows)
                        {
                            queryServer = dr["ServerName"].ToString();
                            string queryDB = dr["DatabaseName"].ToString();

                            // Mode 2 is chosen when the event database sits on a server other than
                            // the live one, mode 1 when it is on the same server.
                            if (queryServer != liveServer)
                                strSql = BuildAuditTrailSql(Oper.OperatorId, 2, queryServer, queryDB, startDateString, endDateString, ref paramList);
                            else
                                strSql = BuildAuditTrailSql(Oper.OperatorId, 1, queryServer, queryDB, startDateString, endDateString, ref paramList);

                            auditds_ex2 = ClientData.SqlQuery(strSql, paramList);
                            if (MiscUtils.GotTable(auditds_ex2))
                            {
                                auditTable_ex2 = auditds_ex2.Tables[0];
                                if (auditTable_ex2 != null && auditTable_ex2.Rows.Count > 0)
                                {
                                    // Merge with preserveChanges false and
                                    // MissingSchemaAction.Ignore drops columns the live table
                                    // lacks. Rows are appended, or matched by primary key when the
                                    // table has one.
                                    auditTable_ex1.Merge(auditTable_ex2, false, MissingSchemaAction.Ignore);
                                }
                            }
                        }

                    }
                    dataSource = auditds_ex1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dataSource;
        }


        /// <summary>
        /// Passing null badge and facility makes the private overload remove both the Badge and
        /// Facno columns.
        /// </summary>
        public DataTable GetEvents(DateTime startDate, DateTime endDate)
        {
            return GetEvents(startDate, endDate, null, null);
        }

        /// <summary>
        /// Loads history events for the range, removes internal columns and fixes the order and
        /// names of the rest. badge and facility change only which columns survive, not the query
        /// filter applied here.
        /// </summary>
        private DataTable GetEvents(DateTime startDate, DateTime endDate, long? badge, int? facility)
        {
            string retMsg = "";
            DataSet ds = null;
            DataTable eventReport = null;
            try
            {
                if (apiReady)
                {
                    // Sets the calling thread's culture to en-US and does not restore it, so later
                    // formatting on that thread also uses en-US.
                    CultureInfo newculture = new CultureInfo("en-US");
                    System.Threading.Thread.CurrentThread.CurrentCulture = newculture;
                    ds = GetHistoryEventsDS(startDate, endDate, badge, facility);
                    if (MiscUtils.GotTable(ds))
                    {
                        ds.RemoveTimezoneForDataSet();
                       
                        eventReport = ds.Tables[0];
                        DoChangeTimeFormat(eventReport, "Event", 0);
                        eventReport.Columns.Remove("Seqno");
                        eventReport.Columns.Remove("Cat");
                        eventReport.Columns.Remove("DeviceNo");
                        eventReport.Columns.Remove("Status");
                        // Facno is kept only when facility has a value; Badge is kept when either
                        // argument has one. GetBadgeEvents always passes both, so its row filters
                        // can use both columns.
                        if (!facility.HasValue) eventReport.Columns.Remove("Facno");
                        if (!badge.HasValue && !facility.HasValue) eventReport.Columns.Remove("Badge");
                        eventReport.Columns.Remove("Arch");
                        eventReport.Columns.Remove("AckOpr");
                        eventReport.Columns.Remove("Actions");
                        eventReport.Columns.Remove("RespReq");
                        eventReport.Columns.Remove("caObjectID");
                        eventReport.Columns.Remove("Tag");
                        eventReport.Columns.Remove("Pending");
                        eventReport.Columns.Remove("HasPhoto");
                        eventReport.Columns.Remove("HasVideo");
                        eventReport.Columns.Remove("PnlNo");

                        // Each rename follows its SetOrdinal call, and later lines use the new
                        // names. The result starts Class, Description, Location, Panel Date Time,
                        // Acknowedge At, Operator, Priority, UTCOffset.
                        eventReport.Columns["Class"].SetOrdinal(0);
                        eventReport.Columns["Description"].SetOrdinal(1);
                        eventReport.Columns["Name"].SetOrdinal(2);
                        eventReport.Columns["Name"].ColumnName = "Location";
                        eventReport.Columns["EDate"].SetOrdinal(3);
                        eventReport.Columns["EDate"].ColumnName = "Panel Date Time";
                        eventReport.Columns["AckTStamp"].SetOrdinal(4);
                        eventReport.Columns["AckTStamp"].ColumnName = "Acknowedge At";
                        eventReport.Columns["ScrName"].SetOrdinal(5);
                        eventReport.Columns["ScrName"].ColumnName = "Operator";
                        eventReport.Columns["Priority"].SetOrdinal(6);
                        eventReport.Columns["UTCOffset"].SetOrdinal(7);
                        // Facno becomes Facility only when it survived, which is the column the
                        // facility filters in GetBadgeEvents refer to.
                        if (eventReport.Columns.Contains("Facno")) eventReport.Columns["Facno"].ColumnName = "Facility";
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return eventReport;
        }

        /// <summary>
        /// Picks the row filter by which arguments are usable; a badge of 0 or less and a facility
        /// below 0 count as absent. Examples: badge 1234 and facility 5 give "badge = 1234 and
        /// facility = 5"; badge null and facility 5 give "badge &lt;&gt; 0 and facility = 5"; both
        /// null give "badge &lt;&gt; 0".
        /// </summary>
        public DataTable GetBadgeEvents(DateTime startDate, DateTime endDate, long? badge, int? faility)
        {
            DataTable retVal = null;
            try
            {
                if (apiReady)
                {
                   
                    // The fallbacks 0 and -1 give both nullable arguments a value, so Badge and
                    // Facility columns are kept for the Select filters.
                    DataTable data = GetEvents(startDate, endDate, badge ?? 0, faility ?? -1);
                    DataRow[] filterRow = null;
                    if (data != null && data.Rows.Count > 0)
                    {
                        if (badge != null && badge > 0 && faility != null && faility >= 0)
                        {
                            filterRow = data.Select(String.Format("badge = {0} and facility = {1}", badge, faility));
                        }
                        else if (badge != null && badge > 0)
                        {
                            filterRow = data.Select(String.Format("badge = {0}", badge));
                        }
                        else if (faility != null && faility >= 0)
                        {
                            filterRow = data.Select(String.Format("badge <> 0 and facility = {0}", faility));
                        }
                        else filterRow = data.Select("badge <> 0");

                        // CopyToDataTable throws on an empty sequence, so no match returns null
                        // rather than an empty table.
                        if (filterRow.Length > 0)
                        {
                            retVal = filterRow.CopyToDataTable<DataRow>();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retVal;
        }

        /// <summary>
        /// Takes the first table of ClientData.TopPendingEvents(0, ...), drops internal columns and
        /// renames the rest. Columns.Remove throws ArgumentException for a missing name, so a
        /// result set without any listed column ends in a rethrown exception.
        /// </summary>
        public DataTable GetPendingEvents()
        {
            string retMsg = "";
            DataSet ds = null;
            DataTable eventReport = null;
            try
            {
                if (apiReady)
                {
                    ds = VelriRex.BL.ClientDataHandler.ClientData.TopPendingEvents(0, ref retMsg);
                    if (MiscUtils.GotTable(ds))
                    {
                        eventReport = ds.Tables[0];
                        DoChangeTimeFormat(eventReport, "pending", 0);
                        eventReport.Columns.Remove("aSeqNo");
                        eventReport.Columns.Remove("aCat");
                        eventReport.Columns.Remove("aDeviceNo");
                        eventReport.Columns.Remove("aStatus");
                        eventReport.Columns.Remove("aFacno");
                        eventReport.Columns.Remove("aBadge");
                        eventReport.Columns.Remove("aArch");
                        eventReport.Columns.Remove("aAckOpr");
                        eventReport.Columns.Remove("aServerId");
                        eventReport.Columns.Remove("aRespReq");
                        eventReport.Columns.Remove("acaObjectID");
                        eventReport.Columns.Remove("aTag");
                        eventReport.Columns.Remove("aPending");
                        eventReport.Columns.Remove("aHasPhoto");
                        eventReport.Columns.Remove("aHasVideo");
                        eventReport.Columns.Remove("aPnlNo");
                        eventReport.Columns.Remove("UTCAckTStamp");
                        eventReport.Columns.Remove("aAckTStamp");
                        eventReport.Columns.Remove("EventChangeType");
                        eventReport.Columns.Remove("aNumber");
                        eventReport.Columns.Remove("aDeviceType");
                        eventReport.Columns.Remove("alsObmelorConnection");
                        eventReport.Columns.Remove("UTCDate");

                        // The final layout is Class, Description, Location, Alert Date Time,
                        // Priority, UTCOffset, with the "a" prefix stripped from the renamed
                        // columns.
                        eventReport.Columns["aClass"].SetOrdinal(0);
                        eventReport.Columns["aClass"].ColumnName = "Class";
                        eventReport.Columns["aDescription"].SetOrdinal(1);
                        eventReport.Columns["aDescription"].ColumnName = "Description";
                        eventReport.Columns["aName"].SetOrdinal(2);
                        eventReport.Columns["aName"].ColumnName = "Location";
                        eventReport.Columns["aEDate"].SetOrdinal(3);
                        eventReport.Columns["aEDate"].ColumnName = "Alert Date Time";
                        eventReport.Columns["aPriority"].SetOrdinal(4);
                        eventReport.Columns["aPriority"].ColumnName = "Priority";
                        eventReport.Columns["UTCOffset"].SetOrdinal(5);
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return eventReport;
        }

        #endregion Event Report.


        #region Common API method.

        /// <summary>
        /// Unlike the other readers, it does not check apiReady and indexes Tables[0] without
        /// GotTable, so a set with no table throws instead of returning null.
        /// </summary>
        public DataTable GetAllOperatorNames()
        {
            DataSet ds = ClientData.GetAllOperatorNames();
            return ds.Tables[0];
        }


        /// <summary>
        /// Same shape as the named-result-set readers that follow: null when not ready or when
        /// GotTable rejects the set, otherwise the first table, with exceptions rethrown.
        /// </summary>
        public DataTable GetAPBAreas()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("ApiAPBAreasGrid");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Uses the "ApiLockdownAPBAreas" result set instead of the grid used by GetAPBAreas.
        /// </summary>
        public DataTable GetLockdownAPBAreas()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("ApiLockdownAPBAreas");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetScripts()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("ApiScriptsGrid");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetShuntGroups()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("shuntgroupsgrid");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetSMSProvider()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    // The SMS and SNPP readers differ only in the lookup name passed to
                    // GetResultSet.
                    DataSet ds = ClientData.GetResultSet("smsproviderslookup");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetSNPPProvider()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("snppproviderslookup");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetOperatorsList()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIoperatorgrid");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetALPEnforcedReader()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIenforcedreaders");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetFacilityMaps()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("apifacilitymapsgrid");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetDVRServer()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIdvrvideogrid");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetDVRCamera()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIdvrvideogrid");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns the cameras of one DVR server, joined to DvrConfig and limited to caObjectIDs in
        /// the current operator's partitions, ordered by DvrCameraID.
        /// </summary>
        public DataTable GetDVRCamera(Guid dvrServerId)
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    StringBuilder sbSelect = new StringBuilder();

                    sbSelect.AppendLine(" SELECT  DvrCameraID, DvrServerID, ServerName, CameraName, C.EnableNotification, Tzno, Priority, DVRVendor, caObjectID, VendorCameraID\r\n" +
                                        "                                      FROM  dbo.DvrCamera C, dbo.DvrConfig D WHERE C.DvrServerID = D.DvrID and D.DvrID = @ServerID\r\n" +
                                        "                                      AND caObjectID in (SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions ON devicepartitions.PartitionId = OperatorPartitions.PartitionID WHERE OperatorID = @OperatorID)\r\n" +
                                        "                                      ORDER BY C.DvrCameraID ");
                    QueryParamList qp = new QueryParamList();

                    qp.AddParam("ServerID", DbType.Guid, dvrServerId);
                    // Reads ClientData.CurrentOperator rather than Oper, so it works after the
                    // APICurrentOperator setter path too; a null operator throws here and is
                    // rethrown.
                    qp.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    DataSet ds = ClientData.SqlQuery(sbSelect.ToString(), qp);

                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetScheduleChanges()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIscheduledchangegrid");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }
        public DataTable GetPanels()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("ApiPanelgrid");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetInputs()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("inputgrid");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetInputsLookup()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIinputlookup");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// PnlRef and ProgNo default to 0 and are passed as Int32 parameters to the
        /// "APIaclinkpersonnelgrid" result set.
        /// </summary>
        public DataTable GetCategoryCounter(int PnlRef = 0, int ProgNo = 0)
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    QueryParamList qp = new QueryParamList();
                    qp.AddParam("PnlRef", DbType.Int32, PnlRef);
                    qp.AddParam("ProgNo", DbType.Int32, ProgNo);
                    DataSet ds = ClientData.GetResultSet("APIaclinkpersonnelgrid", qp);
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }


        public DataTable GetLinkList()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIalllinklookup");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetAvailableLinkList()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIlinkgrid");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lists relays with their panel's Enabled flag, joined on PnlNo = PnlRef and limited to
        /// the operator's partitions. RelNo and RelayName come back as ValueMember and
        /// DisplayMember, sorted by panel, then relay number.
        /// </summary>
        public DataTable GetRelayList()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    StringBuilder sbSelect = new StringBuilder();

                    sbSelect.AppendLine("SELECT r.pnlref, r.RelNo AS ValueMember, r.RelayName AS DisplayMember, r.Enabled, p.Enabled AS PanelEnabled ");
                    sbSelect.AppendLine("FROM Relay r INNER JOIN Panel p ON p.PnlNo = r.PnlRef ");
                    sbSelect.AppendLine("WHERE r.caObjectID in (SELECT devicepartitions.caObjectID  ");
                    sbSelect.AppendLine("FROM OperatorPartitions INNER JOIN  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid ");
                    sbSelect.AppendLine("WHERE OperatorPartitions.OperatorID = @OperatorID) ");
                    sbSelect.AppendLine("ORDER BY pnlref, RelNo ");

                    QueryParamList qp = new QueryParamList();

                    // Uses the shared CurrentOperator, as GetDVRCamera(Guid) does; a null operator
                    // throws and is rethrown.
                    qp.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    DataSet ds = ClientData.SqlQuery(sbSelect.ToString(), qp);

                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Same pattern as the other lookups, reading the "apbareaslookup" result set.
        /// </summary>
        public DataTable GetAPBAreasLookup()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("apbareaslookup");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        #endregion  
    }

    
}
