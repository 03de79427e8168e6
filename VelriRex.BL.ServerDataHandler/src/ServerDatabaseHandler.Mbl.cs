using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using Telratix.Common;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.RentaRen;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// The application server (IMainBusinessLayer, remoted at tcp://host:port/CardAccess/Mbl): the
    /// clients and com servers attached to it, the callbacks that carry commands to the com servers
    /// (cached in CommunCache while a host is away), login and licence. The data members hand on to
    /// the handler's own methods (ServerDatabaseHandler.MblData.cs).
    /// </summary>
    public partial class ServerDatabaseHandler : IMainBusinessLayer
    {
        /// <summary>The query catalogue the server loads (SetXmlFileName) and its column definitions.</summary>
        public const string XmlFileName = "CBLComDBSchema.xml";
        private const string CultureKey = "SOFTWARE\\Tallatra Access\\CardAccess\\1.0";
        private readonly List<Tuple<IComServer, string>> comServers = new List<Tuple<IComServer, string>>();
        private readonly List<IMblClient> clients = new List<IMblClient>();
        private readonly List<IObmelorGui> obmelorGuis = new List<IObmelorGui>();
        private readonly Hashtable lookupHash = Hashtable.Synchronized(new Hashtable());

        /// <summary>The one remoted instance lives as long as the server.</summary>
        public override object InitializeLifetimeService() => null;

        #region Server and connection
        public Version GetMblVersion() => typeof(ServerDatabaseHandler).Assembly.GetName().Version;
        public bool CanAcceptConnectionFromAppType(ClientAppType appType) => Enum.IsDefined(typeof(ClientAppType), appType);
        public bool KeepAliveCheckIn(ClientAppType clientType, string uncName) => CanAcceptConnectionFromAppType(clientType);
        public string GetCurrentDatabaseTechnology() => Settings.DatabaseTechnology == CardAccess.Settings.DatabaseTechnology.ORACLE ? "ORACLE" : "SQL";
        public int GetRegCultureValue() => MiscUtils.GetRegCulture(CultureKey);
        public int GetRegGlobalCultureValue() => MiscUtils.GetRegGlobalCulture(CultureKey);

        /// <summary>The language of the texts the server writes from now on.</summary>
        public void SetLanguageId(int languageId)
        {
            if (languageId > 0) CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.GetCultureInfo(languageId);
        }

        /// <summary>True when a connection to the live configuration database opens.</summary>
        public bool IsServerConnected()
        {
            try
            {
                using (var connection = GetLiveConfigDb(0).CreateConnection()) connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("IsServerConnected() Error: {0}", ex);
                return false;
            }
        }
        #endregion

        #region Attached clients and com servers
        public void AttachClient(IMblClient client) { lock (clients) if (!clients.Contains(client)) clients.Add(client); }
        public void DetachClient(IMblClient client) { lock (clients) clients.Remove(client); }
        public void AttachObmelorGui(IObmelorGui obmelorGui) { lock (obmelorGuis) obmelorGuis.Add(obmelorGui); }
        public bool IsComServerExists(IComServer comServer) { lock (comServers) return comServers.Exists(c => ReferenceEquals(c.Item1, comServer)); }
        public void DetachComServer(IComServer comServer) { lock (comServers) comServers.RemoveAll(c => ReferenceEquals(c.Item1, comServer)); }

        public void AttachComServer(IComServer comServer)
        {
            var entry = Tuple.Create(comServer, comServer.HostUNCName());
            lock (comServers) { DetachComServer(comServer); comServers.Add(entry); }
        }

        /// <summary>
        /// Calls each attached com server of that host (every host for null); one that cannot be
        /// reached is detached. True when any took the call.
        /// </summary>
        private bool CallComServers(string pUNCName, Action<IComServer> call)
        {
            bool called = false;
            foreach (var comServer in AttachedComServers(pUNCName))
            {
                try { call(comServer.Item1); called = true; }
                catch (Exception ex)
                {
                    if (Log != null) Log.ErrorFormat("CallComServers({0}) Error: {1}", comServer.Item2, ex);
                    DetachComServer(comServer.Item1);
                }
            }
            return called;
        }

        /// <summary>
        /// Calls the com servers of one host with a callback's metadata. Its Counter counts the passes
        /// to the communications servers of that host, which share the host's COM database: the first
        /// (Counter 1) updates the copy there, whatever count the caller handed (a script's metadata comes
        /// counted once). A workstation's listener keeps no copy and takes no pass, with the caller's count;
        /// the count starts anew for each host.
        /// </summary>
        private bool CallBackComServers(string pUNCName, CommunicationMetadata metadata, Action<IComServer> call)
        {
            int start = metadata.Counter, passes = 0;
            bool called = CallComServers(pUNCName, c => { metadata.Counter = c.ClientType() == ClientAppType.WorkstationApplication ? start : ++passes; call(c); });
            metadata.Counter = start;
            return called;
        }

        private List<Tuple<IComServer, string>> AttachedComServers(string pUNCName)
        {
            lock (comServers) return comServers.Where(c => pUNCName == null || string.Equals(c.Item2, pUNCName, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>Tells the attached web clients which tables changed.</summary>
        private void NotifyObmelorGuis(ArrayList pTables)
        {
            List<IObmelorGui> guis;
            lock (obmelorGuis) guis = obmelorGuis.ToList();
            foreach (IObmelorGui gui in guis)
                try { gui.DBChangeCallBack(pTables); }
                catch (Exception) { lock (obmelorGuis) obmelorGuis.Remove(gui); }
        }
        #endregion

        #region Callbacks to the com servers
        /// <summary>
        /// The widest form: the command goes to the com server of the panel's cluster, or to every
        /// com server for panel 0 or all panels. A host with no com server attached gets it in
        /// CommunCache, which CheckCommunCache hands over when the host checks in.
        /// </summary>
        public string InvokeZenmezoCallBack(int pCompanyNumber, int pPnlNo, bool pIsDelete, int pOperation, int pKey1, int pKey2, int key3, long pKey4, int pKey5, bool pSendToAllPanels, CommunicationMetadata pMetadata)
            => InvokeZenmezoCallBack(pCompanyNumber, 0, pPnlNo, pIsDelete, pOperation, pKey1, pKey2, key3, pKey4, pKey5, pSendToAllPanels, pMetadata);

        /// <summary>The same, for a panel of cluster pZenmezoNo that may be gone from the database (a deleted one); 0 for none.</summary>
        private string InvokeZenmezoCallBack(int pCompanyNumber, int pZenmezoNo, int pPnlNo, bool pIsDelete, int pOperation, int pKey1, int pKey2, int key3, long pKey4, int pKey5, bool pSendToAllPanels, CommunicationMetadata pMetadata)
        {
            // The com servers queue a command only when its metadata asks for the download.
            CommunicationMetadata metadata = pMetadata ?? new CommunicationMetadata { RequireDownload = true };
            string errString = null;
            foreach (var host in CallBackHosts(pCompanyNumber, pZenmezoNo, pSendToAllPanels ? 0 : pPnlNo, ref errString))
            {
                if (!CallBackComServers(host.Item1, metadata, c => c.ZenmezoCallBack(host.Item2, host.Item1, pPnlNo, pOperation, pKey1, pKey2, key3, pKey4, pKey5, pIsDelete, pSendToAllPanels, metadata)))
                    errString += QueueHostCall(host.Item1, host.Item2, pPnlNo, pOperation, pKey1, pKey2, key3, pKey4, pKey5, pIsDelete, pSendToAllPanels, metadata, pCompanyNumber);
            }
            return errString;
        }

        public string InvokeZenmezoCallBack(int pPnlNo, int pCompanyNumber, bool pIsDelete, int pOperation, int pKey1, bool pSendToAllPanels)
            => InvokeZenmezoCallBack(pCompanyNumber, pPnlNo, pIsDelete, pOperation, pKey1, -1, -1, -1, -1, pSendToAllPanels, null);
        public string InvokeZenmezoCallBack(bool pSendToAllPanels, int pCompanyNumber, int pOperation, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5)
            => InvokeZenmezoCallBack(pCompanyNumber, 0, false, pOperation, pKey1, pKey2, pKey3, pKey4, pKey5, pSendToAllPanels, null);
        public string InvokeZenmezoCallBack(int pCompanyNumber, bool pIsDelete, int pOperation, int pKey1, bool pSendToAllPanels)
            => InvokeZenmezoCallBack(pCompanyNumber, 0, pIsDelete, pOperation, pKey1, -1, -1, -1, -1, pSendToAllPanels, null);
        public string InvokeZenmezoCallBack(int pPnlNo, int pCompanyNumber, int pOperation, int pKey1, int pKey2, int pKey3, bool pSendToAllPanels)
            => InvokeZenmezoCallBack(pCompanyNumber, pPnlNo, false, pOperation, pKey1, pKey2, pKey3, -1, -1, pSendToAllPanels, null);
        public string InvokeZenmezoCallBack(int pCompanyNumber, int pPnlNo, int pOperation, int pKey1, int pKey2, int key3, long pKey4, int pKey5, bool pSendToAllPanels)
            => InvokeZenmezoCallBack(pCompanyNumber, pPnlNo, false, pOperation, pKey1, pKey2, key3, pKey4, pKey5, pSendToAllPanels, null);

        /// <summary>Hands the cached commands of every attached com server over (the records in CommunCache).</summary>
        public string InvokeZenmezoCallBack(int pCompanyNumber)
        {
            string errString = null;
            foreach (var comServer in AttachedComServers(null))
            {
                try { errString += CheckCommunCache(comServer.Item2, comServer.Item1.ClientType()); }
                catch (Exception ex) { errString += ex.Message; DetachComServer(comServer.Item1); }
            }
            return errString;
        }

        /// <summary>The badges of a data set (Badge, Facility) sent to one panel.</summary>
        public string ZenmezoCallBackBatch(int pCompanyNumber, int pPnlNo, DataSet ds)
        {
            string errString = null;
            if (ds.GotData())
                foreach (DataRow row in ds.Tables[0].Rows)
                    errString += InvokeZenmezoCallBack(pCompanyNumber, pPnlNo, false, KnownConstants.BadgeEdit, MiscUtils.CheckIntNull("Facility", row), -1, -1, MiscUtils.CheckInt64Null("Badge", row), -1, false, null);
            return errString;
        }

        /// <summary>The commands cached for a host while it was away, handed to its com servers and then cleared.</summary>
        public string CheckCommunCache(string pUNCName, ClientAppType clientType)
        {
            DataSet cache = CommunCache(pUNCName, clientType);
            if (!cache.GotData()) return null;
            foreach (DataRow row in cache.Tables[0].Rows)
            {
                var metadata = new CommunicationMetadata { RequireDownload = true };
                if (!CallBackComServers(pUNCName, metadata, c => c.ZenmezoCallBack(MiscUtils.CheckIntNull("ZENMEZONo", row), pUNCName, MiscUtils.CheckIntNull("PnlNo", row),
                    MiscUtils.CheckIntNull("Operation", row), MiscUtils.CheckIntNull("Key1", row), MiscUtils.CheckIntNull("Key2", row), MiscUtils.CheckIntNull("Key3", row),
                    MiscUtils.CheckInt64Null("Key4", row), MiscUtils.CheckIntNull("Key5", row), MiscUtils.CheckBooleanNull("IsDelete", row), MiscUtils.CheckBooleanNull("SendToAllPanels", row), metadata)))
                    return null;
            }
            return DeleteCommunCache(pUNCName, clientType);
        }

        /// <summary>The com servers (UNC name, cluster) of a panel, or all of them for panel 0; those of cluster pZenmezoNo for a panel no longer in the database.</summary>
        private List<Tuple<string, int>> CallBackHosts(int pCompanyNumber, int pZenmezoNo, int pPnlNo, ref string pErrString)
        {
            var hosts = new List<Tuple<string, int>>();
            if (pPnlNo > 0)
            {
                int zenmezoNo = -1;
                string uncName = null;
                pErrString = GetZENMEZODetails(pPnlNo, pCompanyNumber, ref zenmezoNo, ref uncName);
                if (zenmezoNo > 0) hosts.Add(Tuple.Create(uncName, zenmezoNo));
            }
            if (pPnlNo <= 0 || hosts.Count == 0 && pZenmezoNo > 0)
            {
                DataSet coms = ComServerList(pCompanyNumber);
                if (coms.GotData())
                    foreach (DataRow row in coms.Tables[0].Rows)
                        if (pPnlNo <= 0 || MiscUtils.CheckIntNull("ZENMEZONo", row) == pZenmezoNo)
                            hosts.Add(Tuple.Create(MiscUtils.CheckNull("UNCName", row), MiscUtils.CheckIntNull("ZENMEZONo", row)));
            }
            return hosts.Distinct().ToList();
        }
        #endregion

        #region Broadcasts
        public void BroadcastApb(int facilityNumber, long badgeNumber, int newArea) => CallComServers(null, c => c.ApbBroadcast(facilityNumber, badgeNumber, newArea));
        public void ZenmezoApbBroadcast(ApbBroadcast pApbBroadcast) => CallComServers(null, c => c.ZenmezoApbBroadcast(pApbBroadcast));
        public void ZenmezoApbBroadcast(ApbBroadcast pApbBroadcast, bool isWirelessToZenmezo) => CallComServers(null, c => c.ZenmezoApbBroadcast(pApbBroadcast, isWirelessToZenmezo));

        /// <summary>A command of one cluster for the com servers of the other clusters.</summary>
        public string BroadcastOtherZenmezoRequest(int pZENMEZONo, int pPanel, int pOperation, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5, bool pIsDelete, bool pSendToAllPanels)
        {
            string errString = null;
            var metadata = new CommunicationMetadata { RequireDownload = true };
            foreach (var host in CallBackHosts(0, 0, 0, ref errString).Where(h => h.Item2 != pZENMEZONo))
                if (!CallBackComServers(host.Item1, metadata, c => c.ZenmezoCallBack(host.Item2, host.Item1, pPanel, pOperation, pKey1, pKey2, pKey3, pKey4, pKey5, pIsDelete, pSendToAllPanels, metadata)))
                    errString += QueueHostCall(host.Item1, host.Item2, pPanel, pOperation, pKey1, pKey2, pKey3, pKey4, pKey5, pIsDelete, pSendToAllPanels, metadata, 0);
            return errString;
        }

        /// <summary>An activity link that is not bound to a cluster runs on the panels of the other clusters too.</summary>
        public string BroadcastGlobalActivityLinks(int pPanel, int pProgNo, bool pundo, int pCluster)
            => BroadcastOtherZenmezoRequest(pCluster, pPanel, KnownConstants.ManualALPControl, pProgNo, pundo ? 1 : 0, -1, -1, -1, false, true);

        public void SendBadgeEvent(long badge, int facility, int command)
            => InvokeZenmezoCallBack(0, 0, false, KnownConstants.BadgeEdit, facility, command, -1, badge, -1, true, null);
        #endregion

        #region Device commands
        public string ManualDoorControl(int pPnlNo, int pRdrNo, int pManualDoorControlCommand, int pCompanyNumber, int pEnergizeTime)
            => InvokeZenmezoCallBack(pCompanyNumber, pPnlNo, false, KnownConstants.ManualDoorControl, pRdrNo, pManualDoorControlCommand, pEnergizeTime, -1, -1, false, null);
        public string ManualRelayControl(int pPnlNo, int pRelNo, ManualRelayControlType pManualRelaycontrolType, int pCompanyNumber, int pEnergizeTime)
            => InvokeZenmezoCallBack(pCompanyNumber, pPnlNo, false, KnownConstants.ManualRelayControl, pRelNo, (int)pManualRelaycontrolType, pEnergizeTime, -1, -1, false, null);
        public string ManualLinkControl(int pPnlNo, int pLinkNo, ManualLinkControlType pManualLinkControlType, int pCompanyNumber)
            => InvokeZenmezoCallBack(pCompanyNumber, pPnlNo, false, KnownConstants.ManualLinkControl, pPnlNo, pLinkNo, (int)pManualLinkControlType, -1, -1, false, null);
        public string ManualActivityLinkControl(int pPnlNo, int pActivityLinkNo, int undo, int pCompanyNumber)
            => InvokeZenmezoCallBack(pCompanyNumber, pPnlNo, false, KnownConstants.ManualALPControl, pActivityLinkNo, undo, -1, -1, -1, false, null);
        public string ManualCategoryCounter(int pPnlNo, int pCatNo, int pValue, int pCompanyNumber, SetCatCountCondition pSetCatCountCondition)
            => InvokeZenmezoCallBack(pCompanyNumber, pPnlNo, false, KnownConstants.SetCategoryCounter, pCatNo, pValue, (int)pSetCatCountCondition, -1, -1, false, null);
        public string PanelDownload(int pPnlNo, PanelDownloadType pDownloadType, int pCompanyNumber, int pApbAreaNumber, int pAllDeviceType)
            => PanelDownload(pPnlNo, pDownloadType, pCompanyNumber, pApbAreaNumber, false, pAllDeviceType);
        public string PanelDownload(int pPnlNo, PanelDownloadType pDownloadType, int pCompanyNumber, int pApbAreaNumber, bool IsSuppressAlert, int pAllDeviceType)
            => InvokeZenmezoCallBack(pCompanyNumber, pPnlNo, false, KnownConstants.DownloadRequest, (int)pDownloadType, pApbAreaNumber, pAllDeviceType, IsSuppressAlert ? 1 : 0, -1, false, null);
        public string RequestPanelStatus(int pnlNo, int pCompanyNumber)
            => InvokeZenmezoCallBack(pCompanyNumber, pnlNo, false, KnownConstants.RequestStatus, 0, -1, -1, -1, -1, false, null);
        public string DeleteALPEventLink(int pPnlNo, int pProgNo, int pCompanyNumber)
            => InvokeZenmezoCallBack(pCompanyNumber, pPnlNo, true, KnownConstants.DeleteALPEventLink, pProgNo, -1, -1, -1, -1, false, null);
        public string DialModem(int pCompanyNumber, int pNodeId, bool pHold, int pModem)
            => InvokeZenmezoCallBack(pCompanyNumber, 0, false, KnownConstants.Modem, pNodeId, pHold ? 2 : 1, pModem, -1, -1, false, null);
        public string HangUpModem(int pCompanyNumber, int pNodeId, int pModem)
            => InvokeZenmezoCallBack(pCompanyNumber, 0, false, KnownConstants.Modem, pNodeId, 0, pModem, -1, -1, false, null);

        /// <summary>The badges of the panels in either list are downloaded again.</summary>
        public void DownloadBadgesForPanels(int pAGrpNo, int pCompanyNumber, ArrayList pPanelList, List<int> pModifiedPnls, bool IsSuppressAlert)
        {
            var panels = (pPanelList ?? new ArrayList()).Cast<object>().Select(Convert.ToInt32).Union(pModifiedPnls ?? new List<int>());
            foreach (int panel in panels) PanelDownload(panel, PanelDownloadType.Badges, pCompanyNumber, 0, IsSuppressAlert, 0);
        }

        public string UpdateAPBArea(int pAreaNo, bool pIsLockdown, Guid pOperatorId, string pWorkstationId, int pCompanyNumber)
            => ExecAPBLockDown(pIsLockdown, pAreaNo, pOperatorId, pWorkstationId, pCompanyNumber);

        public string RequestAPBAreaLockDown(int pAreaNo, bool pIsLockdown, Guid pOperatorId, string pWorkstationId, int pCompanyNumber, bool sendToZENMEZO)
        {
            string errString = ExecAPBLockDown(pIsLockdown, pAreaNo, pOperatorId, pWorkstationId, pCompanyNumber);
            return errString ?? (sendToZENMEZO ? InvokeZenmezoCallBack(pCompanyNumber, 0, false, KnownConstants.LockDown, 2, pAreaNo, -1, -1, pIsLockdown ? 1 : 0, true, null) : null);
        }

        public string RequestLockDown(bool pIsLockDown, int pArea, Guid pOperatorId, bool actByOper, int pCompanyNumber)
            => ExecLockDown(pIsLockDown, pArea, pOperatorId, actByOper, pCompanyNumber)
               ?? InvokeZenmezoCallBack(pCompanyNumber, 0, false, KnownConstants.LockDown, 1, pArea, -1, -1, pIsLockDown ? 1 : 0, true, null);

        public string RequestActivateThreatLevel(int pThreatLevel, int pCompanyNumber, string pWorkstationId, Guid pOperatorId)
            => ExecThreatLevel(true, ref pThreatLevel, pCompanyNumber, pWorkstationId, pOperatorId);
        public string RequestDeActivateThreatLevel(int pThreatLevel, int pCompanyNumber, string pWorkstationId, Guid pOperatorId)
            => ExecThreatLevel(false, ref pThreatLevel, pCompanyNumber, pWorkstationId, pOperatorId);
        #endregion

        #region Login
        public CurrentOperatorClass IsLoginValid(string userName, string password, int pCompanyNumber) => IsLoginValid(userName, password, false, pCompanyNumber);

        /// <summary>
        /// Null when no enabled operator has that login. Otherwise the operator, with LoginAttempts 0
        /// when the password matches its stored hash and one more than the stored count when it does
        /// not; the caller records the attempt. A test login reads the same.
        /// </summary>
        public CurrentOperatorClass IsLoginValid(string userName, string password, bool testLoginOnly, int pCompanyNumber)
        {
            var param = new QueryParamList();
            param.AddParam("OperLoginName", DbType.String, userName);
            DataSet ds = GetDBQuery("OperatorLogin", param, pCompanyNumber);
            if (!ds.GotData()) return null;
            DataRow row = ds.Tables[0].Rows[0];
            Guid operatorId = MiscUtils.CheckGuidNull("OperatorID", row);
            var oper = new CurrentOperatorClass(operatorId, MiscUtils.CheckGuidNull("RoleID", row), MiscUtils.CheckNull("OperFName", row), MiscUtils.CheckNull("OperLName", row), userName,
                UserAuthorizedPlugins(operatorId, pCompanyNumber), Column(GetDBQuery("AllPlugins", null, pCompanyNumber), "PluginAssembly"),
                (ThreatLevel)MiscUtils.CheckIntNull("MaxThreatLevelAllowed", row), MiscUtils.CheckBooleanNull("CanChangeThreatLevel", row), MiscUtils.CheckNull("OperPassword", row), true,
                MiscUtils.CheckBooleanNull("PasswordRequiresUpdate", row), MiscUtils.CheckBooleanNull("UseLegacyDisplay", row) ? ClientAppDisplayType.Legacy : ClientAppDisplayType.Obmelor,
                MiscUtils.CheckIntNull("LanguageId", row), MiscUtils.CheckIntNull("LogoffTime", row), MiscUtils.CheckIntNull("AutoAckTime", row), MiscUtils.CheckBooleanNull("DisableLogoff", row),
                MiscUtils.CheckBooleanNull("IsGlobalAdmin", row), MiscUtils.CheckIntNull("EventCount", row), MiscUtils.CheckIntNull("LoginAttempts", row),
                row.IsNull("LastLoginAttemptDt") ? DateTime.MinValue : Convert.ToDateTime(row["LastLoginAttemptDt"]));
            oper.LoginAttempts = oper.DoPasswordsMatch(password) ? 0 : oper.LoginAttempts + 1;
            return oper;
        }

        public Collection<string> UserAuthorizedPlugins(Guid pUserId, int pCompanyNumber)
        {
            var param = new QueryParamList();
            param.AddParam("OperatorID", DbType.Guid, pUserId);
            return Column(GetDBQuery("OperatorPlugins", param, pCompanyNumber), "PluginAssembly");
        }

        private static Collection<string> Column(DataSet ds, string pColumn)
        {
            var values = new Collection<string>();
            if (ds.GotData()) foreach (DataRow row in ds.Tables[0].Rows) values.Add(MiscUtils.CheckNull(pColumn, row));
            return values;
        }

        /// <summary>The old password must log the operator in; the new one is stored as its hash.</summary>
        public bool ChangeOperatorPassword(string userName, string oldPassword, string newPassword, out string newPasswordHash)
        {
            newPasswordHash = string.Empty;
            CurrentOperatorClass oper = IsLoginValid(userName, oldPassword, true, 0);
            if (oper == null || oper.LoginAttempts > 0) return false;
            string hash = CurrentOperatorClass.GenerateHashedPassword(newPassword);
            var param = new QueryParamList();
            param.AddParam("OperPassword", DbType.String, hash);
            param.AddParam("OperatorID", DbType.Guid, oper.OperatorId);
            if (!string.IsNullOrEmpty(DBExecCommand("ChangeOperatorPassword", param))) return false;
            newPasswordHash = hash;
            return true;
        }

        /// <summary>The operator has to choose a new password at the next login.</summary>
        public bool InvalidateOperatorPassword(Guid operatorId)
        {
            var param = new QueryParamList();
            param.AddParam("OperatorID", DbType.Guid, operatorId);
            return string.IsNullOrEmpty(DBExecCommand("InvalidateOperatorPassword", param));
        }

        public Guid GetGlobalAdmin(int pCompanyNumber) => GetAdminId(pCompanyNumber);
        public bool CanDeleteAdminOperator(Guid operatorId, int pCompanyNum) => operatorId != GetAdminId(pCompanyNum);
        #endregion

        #region Licence
        /// <summary>The licence (081), or null with its error when there is no valid one.</summary>
        private static BaseLicenseObj ValidLicense(ref string pErrString)
        {
            var manager = new RentaRenManager();
            if (manager.IsLicenseValid(false)) return manager.CurrentLicense;
            pErrString = string.IsNullOrEmpty(manager.SoftLicenseError) ? LanguageLoader.GetText("String_Invalid_License") : manager.SoftLicenseError;
            return null;
        }

        public bool RefreshLicense() => new RentaRenManager().IsLicenseValid(false);
        public bool isValidLicense(string pQuery, ref string pErrString, string param = "") => CheckLicenseLimit(pQuery, 0, ref pErrString, null, 0, param);
        public int TelratixServerCount() { string errString = null; return ValidLicense(ref errString)?.TelratixServerCount ?? 0; }
        public int ScriptServerCount() { string errString = null; return ValidLicense(ref errString)?.ScriptServerCount ?? 0; }

        /// <summary>
        /// With a valid licence, what the database holds for pQuery (for workstations: the slots in
        /// use, param naming the workstation) must stay below what the licence allows.
        /// </summary>
        public bool CheckLicenseLimit(string pQuery, int pCompanyNumber, ref string pErrString, BusinessLayerDataClass pWriteData = null, int maxCount = 0, string param = "")
        {
            BaseLicenseObj licence = ValidLicense(ref pErrString);
            if (licence == null) return false;
            string query = (pQuery ?? string.Empty).ToLowerInvariant();
            bool workstation = query.StartsWith("workstationcount");
            int allowed = workstation ? licence.WorkstationCount : query == "zenmezoserver" ? licence.ComServerCount : query == "scriptserver" ? licence.ScriptServerCount
                : query == "dvrconfigcount" ? licence.DVRCount : query == "api" ? licence.APICount : query == "wlsocketserver" ? licence.ComServerCount : maxCount;
            int used = workstation ? GetUsedWorkstationSlotCount(pCompanyNumber, param) : GetConfigCountResult(pQuery, pCompanyNumber);
            if (used < allowed) return true;
            pErrString = LanguageLoader.GetText(workstation ? "String_WS_LicLimit" : query == "zenmezoserver" ? "String_ZENMEZO_LicLimit" : query == "scriptserver" ? "String_Script_LicLimit"
                : query == "dvrconfigcount" ? "String_DVR_LicLimit" : query == "api" ? "String_API_LicLimit" : "String_Com_LicLimit");
            return false;
        }

        public LicenseDetails GetLicenseDetails()
        {
            var manager = new RentaRenManager();
            bool valid = manager.IsLicenseValid(false);
            BaseLicenseObj licence = manager.CurrentLicense;
            var details = new LicenseDetails { IsValid = valid, LicStatus = licence?.LicenseStatus ?? LicenseStatus.Invalid, ProfileMismatch = manager.ProfileMismatch };
            if (licence == null) return details;
            details.LicMethod = licence.LicenseMethod; details.SoftwareCode = licence.SoftwareCode; details.WorkstationCount = licence.WorkstationCount;
            details.ComServerCount = licence.ComServerCount; details.PanelCount = licence.PanelCount; details.ReaderCount = licence.ReaderCount;
            details.ComPortCount = licence.ComPortCount; details.DVRCount = licence.DVRCount; details.TelratixServerCount = licence.TelratixServerCount;
            details.ScriptServerCount = licence.ScriptServerCount; details.APICount = licence.APICount; details.PIVCount = licence.PIVCount;
            details.SerialNumber = licence.SerialNumber; details.IsTrial = licence.IsTrial; details.CentralStationReporting = licence.CentralStationReporting;
            details.TrialDaysLeft = licence.TrialDaysLeft; details.Hardware48HourExpiration = licence.Hardware48HourExpiration;
            details.Hardware48HourLastGoodTime = licence.Hardware48HourLastGoodTime; details.IsRegistered = licence.IsRegistered;
            details.SupportedSoftwareText = RentaRenManager.SoftwareCodeToSupportedSoftwareText(licence.SoftwareCode);
            details.NeedsActivation = manager.NeedsActivation; details.ActivationDaysLeft = manager.ActivationDaysLeft;
            return details;
        }
        #endregion
    }
}
