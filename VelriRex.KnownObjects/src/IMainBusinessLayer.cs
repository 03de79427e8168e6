using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using CardAccess.Settings;
using System.Collections.ObjectModel;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Every signature here uses CLS-compliant types except GetBadgeHolderNameReport, whose ulong
    /// badge id differs from the long used for badges everywhere else; keep new members
    /// CLS-compliant so the attribute stays true.
    /// </summary>
    [CLSCompliant(true)]
    public interface IMainBusinessLayer
    {
        #region Common methods for device MComs and for dedicated devices

            #region BelmeTro
                /// <summary>
                /// Takes no company number or operator, unlike most members, so whatever it returns
                /// is not scoped to a company or partition by its arguments.
                /// </summary>
                DataSet GetSystemForAlert();
            #endregion

            /// <summary>
            /// Get or create a workstation settings
            /// </summary>
            /// <param name="pUNCName"></param>
            /// <returns></returns>
            DataSet WorkStationSettings(string pUNCName);

            /// <summary>
            /// Update a workstation and add it if it does not exist
            /// </summary>
            /// <param name="pList"></param>
            /// <returns></returns>
            string UpdateWorkStationSettings(QueryParamList pList);

            #region Node Info, status, dialup, etc
                /// <summary>
                /// Get information for a node
                /// </summary>
                /// <param name="pCluster"></param>
                /// <returns></returns>
                DataSet Com(int pCluster);

                /// <summary>
                /// Get information for a panel from an MCOM
                /// </summary>
                /// <param name="pPnlNo"></param>
                /// <returns></returns>
                DataSet PanelConfig(int pPnlNo);

                /// <summary>
                /// Get information about a panel and its node
                /// </summary>
                /// <param name="pCluster"></param>
                /// <returns></returns>
                DataSet ComXPanelByCluster(int pCluster);

                /// <summary>
                /// Get information about a panel and its node
                /// </summary>
                /// <param name="pCluster"></param>
                /// <param name="pPnlNo"></param>
                /// <returns></returns>
                DataSet ComXPanelByClusterPanelNo(int pCluster, int pPnlNo);

                /// <summary>
                /// Get panel by its com number
                /// </summary>
                /// <param name="pZENMEZONo"></param>
                /// <param name="pComNo"></param>
                /// <returns></returns>
                DataSet GetPanelByComNo(int pZENMEZONo, int pComNo);

                /// <summary>
                /// Get panel by its com port number
                /// </summary>
                /// <param name="pZENMEZONo"></param>
                /// <param name="pComNo"></param>
                /// <returns></returns>
                DataSet GetComByZenmezoPort(int pZENMEZONo, int pComNo);

                /// <summary>
                /// Get lock with status
                /// </summary>
                /// <param name="pZENMEZONo"></param>
                /// <param name="pComNo"></param>
                /// <param name="pOperatorId"></param>
                /// <returns></returns>
                DataSet GetLockWithStatusByComNo(int pZENMEZONo, int pComNo, Guid pOperatorId);

                /// <summary>
                /// Get lock device(LockStatus) by panel location.
                /// </summary>
                /// <param name="pOperatorId">Operator's Id.</param>
                /// <returns>Lock device(LockStatus) Table(zenmezo, panel no, node info, com info, staus, attributes)</returns>
                /// <remarks>
                /// This had been used only in LockDataForm. i.e. waiting for wireless Lock Devices.
                /// </remarks>
                DataSet GetLockDeviceStatus(Guid pOperatorId);

                /// <summary>
                /// Get the type of lock
                /// </summary>
                /// <param name="pPnlNo"></param>
                /// <returns></returns>
                int GetLockType(int pPnlNo, int pCompanyNumber);
            #endregion

            #region ZENMEZO Info
                /// <summary>
                /// Get Zenmezo, com and panel information
                /// </summary>
                /// <param name="paramLst"></param>
                /// <returns></returns>
                DataSet GetPanelDownloadDataByBadge(QueryParamList paramLst);

                /// <summary>
                /// Return panel information by zenmezo number
                /// </summary>
                /// <param name="pZENMEZONo"></param>
                /// <returns></returns>
                DataSet GetPanelByZenmezoNo(int pZENMEZONo);

                /// <summary>
                /// Get network connection info by panel number
                /// </summary>
                /// <param name="pPnlNo"></param>
                /// <returns></returns>
                DataSet PanelXComByPanelNo(int pPnlNo);

                /// <summary>
                /// Get network connection info by network cluster ID
                /// </summary>
                /// <param name="pCluster"></param>
                /// <returns></returns>
                DataSet PanelXComByCluster(int pCluster);

                /// <summary>
                /// Get the ZenmezoNo from a UNCName in Workstation table
                /// </summary>
                /// <param name="UNCName"></param>
                /// <returns></returns>
                DataSet GetZenmezoNoFromUNC(string UNCName);
            #endregion

            #region Network COM Server 
                /// <summary>
                /// Get network server nodes by node ID
                /// </summary>
                /// <param name="pCluster"></param>
                /// <returns></returns>
                DataSet ComServer(int pCluster);

                /// <summary>
                /// Get the IP addresses of the network COM server by ZENMEZO ID
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <returns></returns>
                ArrayList GetComServerIPList(int pCompanyNumber, ref string pErrString);

                /// <summary>
                /// Delete a network com server 
                /// </summary>
                /// <param name="pCluster"></param>
                /// <param name="pComId"></param>
                void DeleteComServer(int pCluster, int pComId);
            #endregion

            #region Dedicated Devices
                /// <summary>
                /// Downloads a badge file
                /// </summary>
                /// <param name="pMethod">Method of Downloading Badges</param>
                /// <param name="pPnlNo">Panel Number</param>
                /// <param name="pBadge">Badge Number</param>
                /// <param name="pFacility">Facility Number</param>
                /// <returns></returns>
                DataSet DownloadBadges(int pMethod, int pPnlNo, long pBadge, int pFacility);

                /// <param name="pMethod">Method of Downloading Badge</param>
                /// <param name="pPnlNo">Panel Number</param>
                /// <param name="pBadge">Badge Number</param>
                /// <param name="pFacility">Facility Code</param>
                /// <param name="pErrString">Error String if any</param>
                /// <returns></returns>
                DataSet DownloadBadgesRawDs(int pMethod, int pPnlNo, long pBadge, int pFacility, ref string pErrString);

                /// <param name="pPnlNo">Panel Number</param>
                /// <param name="pOperatorId">Operator's Id to partition</param>
                /// <param name="pErrString">Erro String if any</param>
                /// <returns></returns>
                DataSet getPanelUsagesRawDS(int pPnlNo, Guid pOperatorId, ref string pErrString);

                /// <param name="pPnlNo">Panel Number</param>
                /// <param name="pErrString">Error String if any</param>
                /// <returns></returns>
                DataSet GetPanelZoneDS(int pPnlNo, ref string pErrString);

                #region Com database update
                    /// <summary>
                    /// Takes the server and database names explicitly, so it can target a database
                    /// other than the one this layer is connected to.
                    /// </summary>
                    string UpdateComDB(int pCluster, string pSvrName, string pDBName, int pPnlNo);
                    /// <summary>
                    /// The query text is passed in by the caller and runs together with the cluster
                    /// and panel filter.
                    /// </summary>
                    DataSet GetDataForUpdateComDB(string pQueryString, int pCluster, int pPnlNo);
                    /// <summary>
                    /// Same shape as GetDataForUpdateComDB, but reads from the live event side.
                    /// </summary>
                    DataSet GetLiveEventDataForUpdateComDB(string pQueryString, int pCluster, int pPnlNo);
                    /// <summary>
                    /// pDbType is stored alongside the server and database, so the same pair can
                    /// appear once per type.
                    /// </summary>
                    void UpdateDatabaseList(string pSvrName, string pDBName, int pZENMEZONo, int pDbType);
                    /// <summary>
                    /// Removes by ZENMEZO number. The overload below removes by server, database and
                    /// type instead.
                    /// </summary>
                    void RemoveFromDatabaseList(int pZENMEZONo);
                    void RemoveFromDatabaseList(string pServerName, string pDatabaseName, int pdbType);
                    DataSet GetLinkServers();
                    DataSet GetDatabases(string pServerName, int pCompanyNumber);
                    /// <summary>
                    /// Returns the version in a QueryParamList rather than a Version object, unlike
                    /// GetMblVersion.
                    /// </summary>
                    QueryParamList GetDatabaseVersion(string pServerName, string pDatabaseName);
                    Version GetMblVersion();
                    void UpdatePanel(int pPnlNo, string pSvrName, string pDBName);
                    void UpdateRelay(int pPnlRef, int pRelNo, string pSvrName, string pDBName);
                    void UpdateReader(int pPnlRef, int pRdrNo, string pSvrName, string pDBName);
                    void UpdateComDvr(string pSvrName, string pDBName);
                    void UpdateMActiveLinks(int pPnlRef, int pProgNo, string pSvrName, string pDBName);
                    void UpdateLink(int pPnlRef, int pProgNo, string pSvrName, string pDBName);
                    void UpdateInput(int pPnlRef, int pInpNo, string pSvrName, string pDBName);
                    /// <summary>
                    /// Unlike the other Update* members here, this one takes ZENMEZO and company
                    /// numbers instead of a server and database.
                    /// </summary>
                    void UpdateShuntInput(int pPnlRef, int pInpNo, int pEnable, int pZenmezoNo, int pCompanyNo);
                    void UpdateCategoryCounters(int pPnlNo, string pSvrName, string pDBName);
                    void UpdateBadge(int pFacility, long pBadge, string pSvrName, string pDBName);
                    void UpdateAPBAreas(string pSvrName, string pDBName, int pAreaNo);
                    void UpdateComBadge(string pSvrName, string pDBName);
                    /// <summary>
                    /// Five positional keys whose meaning depends on pOperation. pKey4 is long so
                    /// that it can hold a badge number; the other keys are int.
                    /// </summary>
                    void UpdateComDbByCommand(int pPnlNo, int pOperation, bool pIsDelete, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5, string pSvrName, string pDBName);
                    /// <summary>
                    /// Parameter casing is mixed here (Active, ShuntId, LastOperator); the order is
                    /// company, active flag, shunt, badge, operator, workstation.
                    /// </summary>
                    string UpdateShuntGroup(int pCompanyNumber, int Active, int ShuntId, long pBadge, Guid LastOperator, string LastWorkStation);
                    /// <summary>
                    /// pPanels is a string, so several panels travel in one encoded value rather
                    /// than a list.
                    /// </summary>
                    void DoResetApb(int apbArea, Guid pLastOperator, string pLastWorkStation, Guid pSelectedPartition, string pPanels);
                    /// <summary>
                    /// A single call covers both directions: pIsLockdown true enters lockdown and
                    /// false leaves it.
                    /// </summary>
                    string UpdateAPBArea(int pAreaNo, bool pIsLockdown, Guid pOperatorId, string pWorkstationId, int pCompanyNumber);
                #endregion

                #region Status and events
                    /// <summary>
                    /// One-argument form that clears status by cluster. The four-argument form
                    /// below targets a single device.
                    /// </summary>
                    void DeleteStatus(int pCluster);
                    void DeleteStatus(int pPanelNo, int pType, int pDeviceNo, int pCompanyNumber);
                    void UpdateStatusPanelInfo(QueryParamList statusProps);
                    void UpdateStatus(QueryParamList statusProps);
                    void UpdatePanelType(QueryParamList pnlTypeProps);
                    /// <summary>
                    /// Returns the name and reports failure through pErrString, so check that
                    /// string before trusting an empty name.
                    /// </summary>
                    string EventClassName(int pDevCode, int pStatus, int pCompanyNumber, ref string pErrString);
                    DataSet EventClassNameById(string queryName, QueryParamList paramList, int pCompanyNumber, ref string pErrString);
                    /// <summary>
                    /// The two optional parameters default to an empty Guid and false. Existing
                    /// callers therefore get the unacknowledged listing unless they ask otherwise.
                    /// </summary>
                    DataSet TopEvents(int count, int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString, Guid pAckOper = default(Guid), bool byAcknowledge = false);
                    DataSet LiveEventsData(int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString);
                    DataSet LiveEventsData(int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, int cat, int status, ref string pErrString);
                    /// <summary>
                    /// The optional caObjectId defaults to an empty Guid, which means no object
                    /// filter for callers that omit it.
                    /// </summary>
                    DataSet ShowTHISEvents(int count, int pCat, int pStatus, int pCompanyNumber, Guid pCurrentOperator, ref string pErrString, bool isGlobalAdmin, Guid caObjectId = default(Guid));
                    /// <summary>
                    /// Unlike the overload before it, this one takes a badge and facility pair in
                    /// place of a category and status.
                    /// </summary>
                    DataSet ShowTHISEvents(int count, int pCompanyNumber, Guid pCurrentOperator, ref string pErrString, long pBadge, int pFacility, bool isGlobalAdmin);
                    /// <summary>
                    /// The shortest overload takes no global admin flag, so it cannot widen the
                    /// scope for an administrator.
                    /// </summary>
                    DataSet ShowTHISEvents(int count, int pCompanyNumber, Guid pCurrentOperator, ref string pErrString, Guid caObjectId = default(Guid));
                    DataSet ShowEventsByEventClass(int count, int cat, int status, int pCompanyNumber, Guid pCurrentOperator, ref string pErrString, bool isGlobalAdmin);
                    DataSet AutoAckedEvents(int count, int pCompanyNumber, Guid pCurrentOperator, ref string pErrString);
                    DataSet TopPendingEvents(int count, int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString);
                    DataSet MappingPendingEvents(int count, int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString);
                    DataSet TopPendingEvents(int count, int pCat, int pStatus, int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString);
                    int GetPendingCount(int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString);
                    int GetNonPendingCount(int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString);
                    /// <summary>
                    /// Same purpose as GetNonPendingCount, but without the isGlobalAdmin flag.
                    /// Results from the two may differ for administrators.
                    /// </summary>
                    int GetNonPendingCount2(int pCompanyNumber, Guid pCurrentOperator, ref string pErrString);
                    /// <summary>
                    /// The argument is a time zone id, not a panel number, despite the method's
                    /// name.
                    /// </summary>
                    DateTime GetPanelLocalTime(int zoneid);
                #endregion

                #region Database connection settings
                    /// <summary>
                    /// Both values are passed by ref and filled in by the callee; what is passed in
                    /// may be overwritten.
                    /// </summary>
                    void LiveConfigDBSettings(ref string pServerName, ref string pDatabaseName);
                    /// <summary>
                    /// Fills the live config user and password through ref parameters.
                    /// </summary>
                    void LiveConfigDBUsrPsw(ref string pUser, ref string pPass);
                    /// <summary>
                    /// Overload without a database name, so it tests the server login only.
                    /// </summary>
                    bool TryConnection(string dbServer, string userName, string password);
                    bool TryConnection(string dbServer, string database, string userName, string password);
                    /// <summary>
                    /// Returns true when a linked-server call to the given COM database server is
                    /// expected to fail, so callers can check before issuing linked queries.
                    /// </summary>
                    bool LinkedServerWillFail(string comDBServer);
                    /// <summary>
                    /// Same ref-out pattern as LiveConfigDBSettings, but for the live event
                    /// database.
                    /// </summary>
                    void LiveEventDBSettings(ref string pServerName, ref string pDatabaseName);
                #endregion

                #region Database

                    /// <summary>
                    /// Check if the panel and reader exists for ElevatorFloor
                    /// </summary>
                    /// <param name="pPnlNo"></param>
                    /// <param name="pRdrNo"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool ReaderExists(int pPnlNo, int pRdrNo, int pCompanyNumber);

                    /// <summary>
                    /// Check to see if the flow number already exists in the elevator flow table
                    /// </summary>
                    /// <param name="pFloorNo"></param>
                    /// <param name="elevatorFacility"></param>
                    /// <param name="caObjectId"></param>
                    /// <param name="addingNew"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool FlowNumberExists(int pFloorNo, int elevatorFacility, Guid caObjectId, bool addingNew, int pCompanyNumber);

                    /// <summary>
                    /// Check to see if a elevator server already exists in the elevator server table
                    /// </summary>
                    /// <param name="pServerIp"></param>
                    /// <param name="pWorkStationName"></param>
                    /// <param name="pServerType"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool ElevatorServerExists(string pServerIp, string pWorkStationName, int pServerType, int pCompanyNumber);

                    /// <summary>
                    /// Check if a panel and relay number exists for ElevatorFloor
                    /// </summary>
                    /// <param name="pPnlNo"></param>
                    /// <param name="pRelNo"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool RelayExists(int pPnlNo, int pRelNo, int pCompanyNumber);

                    /// <summary>
                    /// Check if the panel and input number exists for ElevatorFloor
                    /// </summary>
                    /// <param name="pPnlNo"></param>
                    /// <param name="pInpNo"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool InputExists(int pPnlNo, int pInpNo, int pCompanyNumber);

                    /// <summary>
                    /// Does Node exist
                    /// </summary>
                    /// <param name="pNodeId"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool NodeExists(int pNodeId, int pCompanyNumber);

                    /// <summary>
                    /// Does Threat Level exist
                    /// </summary>
                    /// <param name="pThreatLevel"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool ThreatLevelExists(int pThreatLevel, int pCompanyNumber);

                    /// <summary>
                    /// Check to see if lock exists
                    /// </summary>
                    /// <param name="pPnlNo"></param>
                    /// <param name="pProgNo"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool ALPExists(int pPnlNo, int pProgNo, int pCompanyNumber);

                    /// <summary>
                    /// Check if panel exists
                    /// </summary>
                    /// <param name="pPnlNo"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool PanelExists(int pPnlNo, int pCompanyNumber);

                    /// <summary>
                    /// Check to see if wireless lock on lock id exists
                    /// </summary>
                    /// <param name="pLockId"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool LockExistsByLockId(string pLockId, int pCompanyNumber);
                    /// <summary>
                    /// Check to see if UniqueId of wireless lock by LockId
                    /// </summary>
                    /// <param name="pLockId"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    DataSet LockGuidExistsByLockId(string pLockId, int pCompanyNumber);

                    /// <summary>
                    /// Check to see if an MCOM with same station number already exist
                    /// </summary>
                    /// <param name="pStation"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool MComExists(int pStation, int pCompanyNumber);

                    /// <summary>
                    /// Check if the UNCName in a workstation exists in the ComServer table
                    /// </summary>
                    /// <param name="pUNCName"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool ComUNCNameExists(string pUNCName, int pCompanyNumber);

                    /// <summary>
                    /// Check if the UNCName shows up more than once
                    /// </summary>
                    /// <param name="pUNCName"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    int MComUNCNameCount(string pUNCName, int pCompanyNumber);
                    /// <summary>
                    /// Get ZENMEZO desc
                    /// </summary>
                    /// <param name="pZENMEZONo"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    string GetMComName(int pZENMEZONo, int pCompanyNumber);

                    /// <summary>
                    /// Does Time Schedule exist
                    /// </summary>
                    /// <param name="pSchedNo"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool TimeScheduleExists(int pSchedNo, int pCompanyNumber);

                    /// <summary>
                    /// Does Access Group Exist
                    /// </summary>
                    /// <param name="pAgNo"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool AccessGroupExists(int pAgNo, int pCompanyNumber);

                    /// <summary>
                    /// Remove the badge record from UserField table 
                    /// </summary>
                    /// <param name="pCompanyNumber">Company Number</param>
                    /// <param name="badge">Badge Number</param>
                    /// <param name="facility">Facility Code</param>
                    /// <returns></returns>
                    bool RemoveUserFields(int pCompanyNumber, long badge, int facility);

                    /// <summary>
                    /// Remove the badge record from BadgeCategories table
                    /// </summary>
                    /// <param name="pCompanyNumber">Company Number</param>
                    /// <param name="badge">Badge Number</param>
                    /// <param name="facility">Facility Code</param>
                    /// <returns></returns>
                    bool RemoveBadgeCategories(int pCompanyNumber, long badge, int facility);

                    /// <summary>
                    /// Remove the badge record from BadgeAccess table 
                    /// </summary>
                    /// <param name="pCompanyNumber">Company Number</param>
                    /// <param name="badge">Badge Number</param>
                    /// <param name="facility">Facility Code</param>
                    /// <returns></returns>
                    bool RemoveBadgeAccess(int pCompanyNumber, long badge, int facility);

                    /// <summary>
                    /// Removed attached privacy field in the case that it is not in partition
                    /// </summary>
                    /// <param name="pCompanyNumber"></param>
                    /// <param name="netStationIds"></param>
                    /// <returns></returns>
                    bool RemoveStations(int pCompanyNumber, string netStationIds);

                    /// <summary>
                    /// Removed PanelNo and ReaderNo in the case that it is not in partition
                    /// </summary>
                    /// <param name="pCompanyNumber"></param>
                    /// <param name="PnlNo"></param>
                    /// <param name="RdrNo"></param>
                    /// <returns></returns>
                    bool RemoveInList(int pCompanyNumber, int PnlNo, int RdrNo);
                    
                    /// <summary>
                    /// Remove the badge record from BadgeAccess table Where AccGrp = 0
                    /// </summary>
                    /// <param name="pCompanyNumber">Company Number</param>
                    /// <returns></returns>
                    bool RemoveAG0FromBadgeAccess(int pCompanyNumber);

                    /// <summary>
                    /// Does Facility Code Exist
                    /// </summary>
                    /// <param name="pPnlNo"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool FacilityCodeExists(int pPnlNo, int pCompanyNumber);

                    /// <summary>
                    /// Does APB area exist
                    /// </summary>
                    /// <param name="sDescription"></param>
                    /// <param name="caObjectID"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool APBAreaExists(string sDescription, Guid caObjectID, int pCompanyNumber);

                    /// <summary>
                    /// Check for a duplicate entry
                    /// </summary>
                    /// <param name="pPanel"></param>
                    /// <param name="pEventName"></param>
                    /// <param name="pDevice"></param>
                    /// <param name="pCategory"></param>
                    /// <param name="pProgNo"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool CheckForDuplicateALP(int pPanel, int pEventName, int pDevice, int pCategory, int pProgNo, int pCompanyNumber);

                    /// <summary>
                    /// Does Link exist
                    /// </summary>
                    /// <param name="pPnlNo"></param>
                    /// <param name="pProgNo"></param>
                    /// <param name="pCompanyNumber"></param>
                    /// <returns></returns>
                    bool LinkExists(int pPnlNo, int pProgNo, int pCompanyNumber);
                #endregion

                /// <summary>
                /// Get values for a device lookup list
                /// </summary>
                /// <param name="dt"></param>
                /// <returns></returns>
                DataSet DeviceLookupList(DeviceType dt);
                /// <summary>
                /// Get values for a device lookup list
                /// </summary>
                /// <param name="dt"></param>
                /// <param name="PnlRef"></param>
                /// <returns></returns>
                DataSet DeviceLookupList(DeviceType dt, int PnlRef);
            #endregion

        #endregion

        #region Data Access Methods
            #region For MVD framework implementation
                /// <summary>
                /// Get a single dataset containing the results for the queries
                /// </summary>
                /// <param name="queryName"></param>
                /// <param name="paramList"></param>
                /// <param name="orderBy"></param>
                /// <param name="pErrString"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <returns></returns>
                DataSet GetResultSet(string queryName, QueryParamList paramList, string orderBy, ref string pErrString, int pCompanyNumber, Guid pOperatorId);
                /// <summary>
                /// Get resultset
                /// </summary>
                /// <param name="queryName"></param>
                /// <param name="paramList"></param>
                /// <param name="pOperatorId"></param>
                /// <returns></returns>
                DataSet GetResultSet(string queryName, QueryParamList paramList, Guid pOperatorId);

                /// <summary>
                /// Get a single dataset containing the results for the query
                /// </summary>
                /// <param name="queryName"></param>
                /// <param name="paramList"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <returns></returns>
                DataSet GetResultSet(string queryName, QueryParamList paramList, int pCompanyNumber, Guid pOperatorId);

                /// <summary>
                /// Get a single dataset containing the results for the queries
                /// </summary>
                /// <param name="queryName"></param>
                /// <param name="paramList"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <returns></returns>
                DataSet GetResultSet(string queryName, QueryParamList paramList, ref string pErrString, Guid pOperatorId);

                /// <summary>
                /// Get a single dataset containing the results for the query
                /// </summary>
                /// <param name="queryName"></param>
                /// <param name="paramList"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <returns></returns>
                DataSet GetResultSet(string queryName, QueryParamList paramList, int pCompanyNumber, ref string pErrString, Guid pOperatorId);

                /// <summary>
                /// Get a single dataset containing the results for the query
                /// </summary>
                /// <param name="queryName"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <returns></returns>
                DataSet GetResultSet(string queryName, int pCompanyNumber, Guid pOperatorId);

                /// <summary>
                /// Get a single dataset containing the results for the query
                /// </summary>
                /// <param name="queryName"></param>
                /// <param name="pOperatorId"></param>
                /// <returns></returns>
                DataSet GetResultSet(string queryName, Guid pOperatorId);

                /// <summary>
                /// Get a single dataset containing the results for the query
                /// </summary>
                /// <param name="queryName"></param>
                /// <returns></returns>
                DataSet GetResultSet(string queryName);

                /// <summary>
                /// Get a dataset containing the results for the query
                /// </summary>
                /// <param name="queryName"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <returns></returns>
                DataSet GetDelayedLookupResultSet(string queryName, int pCompanyNumber, Guid pOperatorId);
                /// <summary>
                /// Get a dataset containing the results for the query
                /// </summary>
                /// <param name="queryName"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pCustomPartitioning"></param>
                /// <returns></returns>
                DataSet GetDelayedLookupResultSet(string queryName, int pCompanyNumber, Guid pOperatorId, bool pCustomPartitioning);
                /// <summary>
                /// Get a dataset containing the results for the query
                /// </summary>
                /// <param name="queryName"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pCustomPartitioning"></param>
                /// <param name="paramList"></param>
                /// <returns></returns>
                DataSet GetDelayedLookupResultSet(string queryName, int pCompanyNumber, Guid pOperatorId, bool pCustomPartitioning, QueryParamList paramList);

                /// <summary>
                /// This function returns the static list result set.
                /// </summary>
                /// <param name="pListName">Name of the static list stored.</param>
                /// <returns>DataSet result set.</returns>
                DataTable GetStaticListResultSet(string pListName);

                /// <summary>
                /// Query the data base directty
                /// </summary>
                /// <param name="pQuery"></param>
                /// <param name="paramList"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <returns></returns>
                DataSet SqlQuery(string pQuery, QueryParamList paramList, int pCompanyNumber, ref string pErrString);

                /// <summary>
                /// Query the data base directty
                /// </summary>
                /// <param name="pQuery"></param>
                /// <param name="paramList"></param>
                /// <param name="pErrString"></param>
                /// <returns></returns>
                DataSet SqlQuery(string pQuery, QueryParamList paramList, ref string pErrString);

                /// <summary>
                /// Query the data base directty
                /// </summary>
                /// <param name="pQuery"></param>
                /// <param name="paramList"></param>
                /// <returns></returns>
                DataSet SqlQuery(string pQuery, QueryParamList paramList);
                /// <summary>
                /// Query the database directly and return serialized bytes
                /// </summary>
                /// <param name="pQuery">The query to execute.</param>
                /// <param name="paramList">The query parameters.</param>
                /// <returns>The result bytes directly seiralized from the result set by the SQL query.</returns>
                byte[] SqlQueryOptimized(string pQuery, QueryParamList paramList);

                /// <summary>
                /// Takes a delete query with its own parameters next to the bulk table, so existing
                /// rows can be cleared as part of the same call before the new data is written.
                /// </summary>
                string UpdateEventDBBulkData(System.Data.DataTable pTable, string tableName, string delQuery, QueryParamList delParamLst);

                /// <summary>
                /// Query the data base directty
                /// </summary>
                /// <param name="pQuery"></param>
                /// <returns></returns>
                DataSet SqlQuery(string pQuery);

                /// <summary>
                /// Query the data base directty
                /// </summary>
                /// <param name="pQuery"></param>
                /// <param name="pErrString"></param>
                /// <returns></returns>
                DataSet SqlQuery(string pQuery, ref string pErrString);
            #endregion

            /// <param name="pQuery"></param>
            /// <param name="paramList"></param>
            /// <param name="errString"></param>
            /// <returns></returns>
            DataSet ExecuteSqlQueryToEventDB(string pQuery, QueryParamList paramList, ref string errString);

            #region Access methods for mdi sql query approach
            /// <summary>
            /// Gets the Live Event result set with parameters
            /// </summary>
            /// <param name="queryName"></param>
            /// <param name="paramList"></param>
            /// <param name="pCompanyNumber"></param>
            /// <param name="pErrString"></param>
            /// <returns></returns>
            DataSet GetLiveEventResultSet(string queryName, QueryParamList paramList, int pCompanyNumber, ref string pErrString);

            #endregion
            #region Access methods for MVC framework implementation

            /// <summary>
            /// Get the data out the access layer
            /// </summary>
            /// <param name="pName"></param>
            /// <param name="pParamLst"></param>
            /// <param name="pCompanyNumber"></param>
            /// <param name="pErrString"></param>
            /// <param name="pOperatorId"></param>
            /// <param name="pDelayLookups"></param>
            /// <returns></returns>
            BusinessLayerClass GetData(string pName, QueryParamList pParamLst, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
            /// <summary>
            /// Gets the Live Event data from database. 
            /// The difference from GetData is that LiveEvent... methods query Liveevent database based in ma_tableName_le stored procedures.
            /// </summary>
            /// <param name="pName">Query name for the requested data.</param>
            /// <param name="pParamLst">Query parameter list.</param>
            /// <param name="pCompanyNumber">Company Number.</param>
            /// <param name="pErrString">Returned errorString</param>
            /// <param name="pOperatorId">Operator's guid.</param>
            /// <returns>Retrieved Live Event data.</returns>
            BusinessLayerClass GetLiveEventData(string pName, QueryParamList pParamLst, int pCompanyNumber, ref string pErrString, Guid pOperatorId);
            #endregion

            #region Access methods for screen data entry operations. i.e. Delete, etc
                /// <summary>
                /// Will delete a database object defined by its GUID
                /// </summary>
                /// <param name="pName"></param>
                /// <param name="pParamLst"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pWorkstationId"></param>
                /// <param name="pDeletedTables"></param>
                /// <returns></returns>
                string DeleteData(string pName, QueryParamList pParamLst, int pCompanyNumber, Guid pOperatorId, string pWorkstationId, ref System.Collections.ArrayList pDeletedTables);
            #endregion

            #region Partitioning Management
                /// <summary>
                /// Delete from all partitions 
                /// </summary>
                /// <param name="pObjectIdList"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                string DeletePartition(QueryParamList pObjectIdList, int pCompanyNumber, bool isFullPartition);
                /// <summary>
                /// Will Delete the selected objects from the selected partitions
                /// </summary>
                /// <param name="pPartitionId"></param>
                /// <param name="pObjectIdList"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                string DeletePartition(System.Guid pPartitionId, QueryParamList pObjectIdList, int pCompanyNumber);

                /// <summary>
                /// Will add the objects to the selected partition and create a role and user to match the partition
                /// </summary>
                /// <param name="pPartitionId"></param>
                /// <param name="pObjectIdList"></param>
                /// <param name="pCurrentOperator"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pCheckedPartitionIDs"></param>
                /// <returns></returns>
                string AddToPartition(Guid pPartitionId, QueryParamList pObjectIdList, Guid pCurrentOperator, int pCompanyNumber, List<Guid> pCheckedPartitionIDs);
                /// <summary>
                /// The role id and operator id are both given; the assigned list says which
                /// partitions to add or remove.
                /// </summary>
                string AddRemoveOperatorToFromRolePartitions(List<RolePartition> pAssignedPartitionList, System.Guid pRoleId, System.Guid pOperatorId, int pCompanyNumber);
                /// <summary>
                /// Same as the method above but without a role id, so the partitions carried in the
                /// list decide the outcome.
                /// </summary>
                string AddRemoveOperatorToFromPartitionsByRole(List<RolePartition> pAssignedPartitionList, int pCompanyNumber, Guid pOperatorId);
                void AddPartitionToAllHierarchyOperator(int pCompanyNumber, Guid pOperatorId, Guid pRoleId);
                /// <summary>
                /// Takes separate add and remove lists; the remove list is an untyped ArrayList.
                /// </summary>
                string AddRemoveOperatorToFromPartitions(List<RolePartition> pPartitionList, ArrayList pPartitionRemoveList, int pCompanyNumber, Guid pOperatorId);

            #endregion

            #region Logic for new device additions
                /// <summary>
                /// Next primary
                /// </summary>
                /// <param name="tableName"></param>
                /// <param name="keyName"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                int NextPrimary(string tableName, string keyName, int pCompanyNumber);
                /// <summary>
                /// Next primary with an integer search key
                /// </summary>
                /// <param name="tableName"></param>
                /// <param name="keyName"></param>
                /// <param name="keyValue"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                int NextPrimary(string tableName, string keyName, int keyValue, int pCompanyNumber);
                /// <summary>
                /// Next primary with a string search key
                /// </summary>
                /// <param name="tableName"></param>
                /// <param name="keyName"></param>
                /// <param name="parentKeyName"></param>
                /// <param name="parentKeyValue"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                int NextPrimary(string tableName, string keyName, string parentKeyName, int parentKeyValue, int pCompanyNumber);

                /// <summary>
                /// Checks if the ZENMEZO or MCOM has expanded memory.
                /// </summary>
                /// <param name="pPnlNo"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns> bool </returns>
                bool NoExpandedMemory(int pPnlNo, int pCompanyNumber);

                /// <summary>
                /// Max access group
                /// </summary>
                /// <param name="pPnlNo"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                int AccGrpMax(int pPnlNo, int pCompanyNumber);

                /// <summary>
                /// Count access group
                /// </summary>
                /// <param name="pPnlNo"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                int AccGrpCount(int pPnlNo, int pCompanyNumber);

                /// <summary>
                /// Get a menu key for the navigator
                /// </summary>
                /// <param name="cat"></param>
                /// <param name="status"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                string GetMenuKey(int cat, int status, int pCompanyNumber);

                /// <summary>
                /// Get device limits
                /// </summary>
                /// <param name="pPnlNo"></param>
                /// <param name="pGroup"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                DevLimitsClass DevLimits(int pPnlNo, GroupType pGroup, int pCompanyNumber);

                /// <summary>
                /// Get zenmezo xact size, access groups and link count
                /// </summary>
                /// <param name="panel"></param>
                /// <param name="xactBuffSize"></param>
                /// <param name="maxAccessGrps"></param>
                /// <param name="maxActivityLinks"></param>
                /// <param name="pCompanyNumber"></param>
                void ActualInitParams(int panel, ref string xactBuffSize, ref string maxAccessGrps, ref string maxActivityLinks, int pCompanyNumber);

                /// <summary>
                /// Add new ZENMEZO Panel
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pCluster"></param>
                /// <param name="pComPort"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewPanel(int pCompanyNumber, int pCluster, int pComPort, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                
                /// <summary>
                /// Add a new partition
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewPartition(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Add a new Role
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewRole(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Add new Reader
                /// </summary>
                /// <param name="pnlRef"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <param name="pLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewReader(int pnlRef, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups, bool pLookups);

                /// <param name="pnlRef"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <param name="pRelayNo"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewRelay(int pnlRef, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups, int pRelayNo);
                /// <summary>
                /// Add new input
                /// </summary>
                /// <param name="pnlRef"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <param name="pInputNo"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewInput(int pnlRef, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups, int pInputNo);

                /// <param name="pnlRef"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewLink(int pnlRef, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Add new Actionlink
                /// </summary>
                /// <param name="pnlRef"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewActivityLink(int pnlRef, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Add new data channel
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewDataChannel(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Add new category counter to the panel
                /// </summary>
                /// <param name="pPnlNo"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewCategoryCounter(int pPnlNo, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Add a new alarm panel
                /// </summary>
                /// <param name="pPanelType"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewTelratixPanel(int pPanelType, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Arm or disarm the area on the telratix alarm panel
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pPnlNo"></param>
                /// <param name="pAreaNo"></param>
                /// <param name="pArm">True to arm/False to disarm</param>
                /// <returns></returns>
                string TelratixArmDisArm(int pCompanyNumber, int pPnlNo, int pAreaNo, bool pArm);

                /// <summary>
                /// Get the zone description/state/enabled from the remote alarm panel
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pPnlNo"></param>
                /// <param name="pAreaNo"></param>
                /// <returns></returns>
                string TelratixGetAlarmPanelZoneDesc(int pCompanyNumber, int pPnlNo, int pAreaNo);

                /// <summary>
                /// Update the zone descriptions on the telratix alarm panel
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pPnlNo"></param>
                /// <param name="zoneDesc"></param>
                /// <returns></returns>
                string TelratixUpdateAlarmPanelZoneDesc(int pCompanyNumber, int pPnlNo, string[] zoneDesc);

                /// <summary>
                /// Add a new Telratix Permission
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewTelratixPermission(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Add a new Alarm panel area
                /// </summary>
                /// <param name="pAlarmPanelId"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewTelratixArea(int pAlarmPanelId, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Add a new Alarm panel Zone
                /// </summary>
                /// <param name="pAlarmPanelId"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewTelratixZone(int pAlarmPanelId, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Add a new Alarm Panel Relay
                /// </summary>
                /// <param name="pAlarmPanelId"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewTelratixRelay(int pAlarmPanelId, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Count of alarm panel servers; takes no company number.
                /// </summary>
                int TelratixServerCount();

                /// <summary>
                /// The Save* methods take a whole DataTable plus company, operator and workstation
                /// for auditing, and return an error string that is empty on success by the
                /// convention used in this contract.
                /// </summary>
                string SaveTelratixWorkstations(System.Data.DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId);
                string SaveADMappingFields(System.Data.DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId);
                string SaveScriptingServers(System.Data.DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId);
                /// <summary>
                /// Unlike its neighbours, this takes no company, operator or workstation.
                /// </summary>
                string SaveADGroups(System.Data.DataTable pData);
                /// <summary>
                /// Counts scripting servers without any company filter.
                /// </summary>
                int ScriptServerCount();
                string SaveSnppProviders(System.Data.DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId);
                string SaveSmsProviders(System.Data.DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId);
                string SaveMessageTemplates(System.Data.DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId);
                string SaveCustomMenus(System.Data.DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId);

                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <param name="initValue"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewAPBArea(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups, int initValue);
            #endregion

            /// <summary>
            ///  Save the data
            /// </summary>
            /// <param name="pWriteData"></param>
            /// <param name="pCompanyNumber"></param>
            /// <param name="pOperatorId"></param>
            /// <param name="pWorkstationId"></param>
            /// <param name="pChangedTables"></param>
            /// <returns></returns>
            string SetData(BusinessLayerDataClass pWriteData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId, ref System.Collections.ArrayList pChangedTables, bool sendToPanels=true);

            /// <summary>
            /// Get new PnlRef and RdrNo for next available space
            /// </summary>
            /// <param name="pNewPnlRef"></param>
            /// <param name="pNewRdrNo"></param>
            /// <param name="pCompanyNumber"></param>
            /// <param name="pPk1Name"></param>
            /// <param name="pPk2Name"></param>
            /// <param name="pTablename"></param>
            /// <returns></returns>
            bool NextAvailablePanelReader(ref int pNewPnlRef, ref int pNewRdrNo, int pCompanyNumber, string pPk1Name, string pPk2Name, string pTablename);
            /// <summary>
            /// Add new Active Link Relay to the Zenmezo
            /// </summary>
            /// <param name="pPnlRef"></param>
            /// <param name="pProgNo"></param>
            /// <param name="pPnlNo"></param>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            string AddNewActiveLinksRelays(int pPnlRef, int pProgNo, int pPnlNo, int pCompanyNumber);
            /// <summary>
            /// Delete Active Links and Active Links Relays to a Zenmezo
            /// </summary>
            /// <param name="pPnlRef"></param>
            /// <param name="pProgNo"></param>
            /// <param name="pPnlNo"></param>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            string DeleteActiveLinksRelays(int pPnlRef, int pProgNo, int pPnlNo, int pCompanyNumber);
        #endregion

        #region Communication
            /// <summary>
            /// Attach a client
            /// </summary>
            /// <param name="client"></param>
            void AttachClient(IMblClient client);
            /// <summary>
            /// Detach a client
            /// </summary>
            /// <param name="client"></param>
            void DetachClient(IMblClient client);
            /// <summary>
            /// Determine if a certain ComServer already exists
            /// </summary>
            /// <param name="comServer"></param>
            /// <returns></returns>
            bool IsComServerExists(IComServer comServer);
            /// <summary>
            /// Attach a network com server object
            /// </summary>
            /// <param name="comServer"></param>
            void AttachComServer(IComServer comServer);
            /// <summary>
            /// Detach a network com server object
            /// </summary>
            /// <param name="comServer"></param>
            void DetachComServer(IComServer comServer);
            /// <summary>
            /// Checks to see if the workstation is in the communication cache
            /// </summary>
            /// <param name="pUNCName"></param>
            /// <param name="clientType"></param>
            /// <returns></returns>
            string CheckCommunCache(string pUNCName, ClientAppType clientType);
            /// <summary>
            /// Attaches the obmelor gui
            /// </summary>
            /// <param name="obmelorGui"></param>
            void AttachObmelorGui(IObmelorGui obmelorGui);
            /// <summary>
            /// Broadcast an APB change to all HCOMs
            /// </summary>
            /// <param name="facilityNumber"></param>
            /// <param name="badgeNumber"></param>
            /// <param name="newArea"></param>
            void BroadcastApb(int facilityNumber, long badgeNumber, int newArea);
            /// <summary>
            /// Broadcast a ZENMEZO change to the other companies
            /// </summary>
            /// <param name="pZENMEZONo"></param>
            /// <param name="pPanel"></param>
            /// <param name="pOperation"></param>
            /// <param name="pKey1"></param>
            /// <param name="pKey2"></param>
            /// <param name="pKey3"></param>
            /// <param name="pKey4"></param>
            /// <param name="pKey5"></param>
            /// <param name="pIsDelete"></param>
            /// <param name="pSendToAllPanels"></param>
            /// <returns></returns>
            string BroadcastOtherZenmezoRequest(int pZENMEZONo, int pPanel, int pOperation, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5, bool pIsDelete, bool pSendToAllPanels);
            /// <summary>
            /// Broadcast the global activity links
            /// </summary>
            /// <param name="pPanel"></param>
            /// <param name="pProgNo"></param>
            /// <param name="pundo"></param>
            /// <param name="pCluster"></param>
            /// <returns></returns>
            string BroadcastGlobalActivityLinks(int pPanel, int pProgNo, bool pundo, int pCluster);

            /// <summary>
            /// Send badge event to ZENMEZO
            /// </summary>
            /// <param name="badge"></param>
            /// <param name="facility"></param>
            /// <param name="command"></param>
            void SendBadgeEvent(long badge, int facility, int command);
            /// <summary>
            /// Get the MCOM and ZENMEZO to download the newly modified APB info
            /// </summary>
            /// <param name="pApbBroadcast"></param>
            void ZenmezoApbBroadcast(ApbBroadcast pApbBroadcast);
            /// <summary>
            /// Get the MCOM and ZENMEZO to download the newly modified APB info
            /// </summary>
            /// <param name="pApbBroadcast"></param>
            /// <param name="isWirelessToZenmezo"></param>
            void ZenmezoApbBroadcast(ApbBroadcast pApbBroadcast, bool isWirelessToZenmezo);


        #endregion

        #region Panel downloads and manual control
            /// <summary>
            /// The hour and minute pairs give a window; no date or panel is passed.
            /// </summary>
            DataSet CheckForHoliday(int pFromHour, int pFromMin, int pEndHour, int pEndMin);
            /// <summary>
            /// pGrp and pHol identify the holiday within panel pPnlNo.
            /// </summary>
            DataSet HolidayInfo(int pGrp, int pHol, int pPnlNo);
            DataSet SystemInfo(int pSysId);
            /// <summary>
            /// Node and cluster together identify the phone entries.
            /// </summary>
            DataSet Phones(int pNodeId, int pCluster);
            DataSet PanelForNode(int pNode);
            DataSet DownloadReaders(int pPnlRef, int pRdrNo);
            DataSet ReaderInfo(int pPnlRef, int pRdrNo);
            DataSet PanelInfo(int pPnlRef);
            DataSet GetElevControlType(int pPnlRef, int pEleControlType);
            /// <summary>
            /// Badge and facility narrow the floors to those this credential may reach from the
            /// given reader.
            /// </summary>
            DataSet GetFloorsByReader(int pPnlRef, int pRdrNo, long pBadge, int pFacility);
            DataSet GetElevatorInfo(int pPnlRef, int pRdrNo);
            DataSet GetBadgeInfo(long aBadge, int aFacNo);
            DataSet DownloadElevators(int pPnlRef, int pRdrNo);
            DataSet CheckForElevator();
            DataSet DownloadInputs(int pPnlRef, int pInpNo);
            DataSet InputInfo(int pPnlRef, int pInpNo);
            DataSet DownloadRelays(int pPnlRef, int pRelNo);
            DataSet RelayInfo(int pPnlRef, int pRelNo);
            DataSet DownloadLinks(int pPnlRef, int pProgNo);
            DataSet LinkInfo(int pPnlRef, int pProgNo);
            DataSet RemoteLink(int pPnlRef, int pProgNo);
            /// <summary>
            /// Like the other PanelDownload* members, this returns the rows a download needs rather
            /// than sending them.
            /// </summary>
            DataSet PanelDownloadEnabledInitLoad(int pPnlNo);
            DataSet PanelDownloadAccessGroupNoInitLoad(int pPnlNo, int pAccessGroupNo);
            /// <summary>
            /// Limits the enabled-badge load to one badge and facility pair.
            /// </summary>
            DataSet PanelDownloadEnabledBadgeFac(int pPnlNo, long pBadge, int pFacility);
            DataSet DownloadSchedules(int pTimeZoneNo, int pPanelNo);
            /// <summary>
            /// Takes no panel; the ByPanel variant below takes only a panel.
            /// </summary>
            DataSet DownloadAllSchedules(int pTimeZoneNo);
            DataSet DownloadAllSchedulesByPanel(int pPanelNo);
            /// <summary>
            /// Takes the service date as a parameter, so the check runs for the date given rather
            /// than the clock.
            /// </summary>
            void ScheduleChangeIsActive(string pWorkstationID, DateTime pServiceDate, int panelId);
            DataSet GetAllActiveSchedulesForPanel(string pWorkstationId, DateTime pServiceDate, int panelNo, int pCompanyNumber);
            /// <summary>
            /// caObjectId is a string here, though other members type object ids as Guid.
            /// </summary>
            bool IsScheduleChangeExists(int pPnlNo, int pDevNo, string pItem, string pField, int pScheduleNo, DateTime pstartDate, DateTime pendDate, string caObjectId, int pCompanyNumber);
            /// <summary>
            /// The input is a table serialised as XML text.
            /// </summary>
            DataSet GetAssinedHolidayForPanels(string tableXml);
            /// <summary>
            /// Same XML table input; pLastWorkstation is recorded with the change.
            /// </summary>
            DataSet ChangePanelsHoliday(string tableXml, string pLastWorkstation);
            string UpdateActivationOnScheduledChange(Guid pObjectId, bool pActive, int pCompanyNumber);
            void RemovePanelFromAG(int pAccessGroupNo, int pnlRef);
            DataSet DownloadAccessGroups(int pPnlRef, int pAccessGroupNo);
            DataSet DownloadFormat(int pFmtNo);
            DataSet DownloadFacility(int pPnlRef);
            /// <summary>
            /// Returns true when the lock number belongs to the area.
            /// </summary>
            bool LockInLockdownArea(int lckNum, int area);
            /// <summary>
            /// paneltype is a bool switch between two device kinds, not a numeric type code.
            /// </summary>
            DataSet GetLockdownAreaDevices(int pAreaNo, int pCluster, bool paneltype);
            DataSet GetFirstInAreaReaders(int pAreaNo, int pCluster, bool paneltype);
            DataSet GetMLockdownAreaDevices(int pAreaNo, int pCluster, bool paneltype);
            /// <summary>
            /// Note the parameter name spelling; the value is a company number.
            /// </summary>
            DataSet GetLockdownAreaCounts(int pCompantNumber);
            DataSet DownloadAlp(int pPnlRef, int pProgNo);
            DataSet GetAlarmShuntName(int ShuntId, ref string pErrString);
            DataSet GetAlarmShuntInputs(int pShuntId);
            /// <summary>
            /// Adds an ZENMEZO filter to the single-argument overload.
            /// </summary>
            DataSet GetAlarmShuntInputs(int pShuntId, int ZENMEZONo);
            DataSet GlobalActiveLinks(int pPnlRef, int pProgNo, int pCluster);
            DataSet DownloadEvt(int pPnlRef, int pProgNo);
            DataSet DownloadCat(int pPnlNo);
            DataSet GetThreatLevels();
            /// <summary>
            /// The meaning of pVal1 comes from the query behind it.
            /// </summary>
            DataSet DialupCount(int pVal1);
            /// <summary>
            /// pVal1 and pVal2 are stored with the COM id and workstation for the request.
            /// </summary>
            void InsertDialupRequest(int pVal1, int pVal2, int pComId, string pWorkstationId);
            DataSet DialupInfo(int pNodeId, int pCluster);
            DataSet DialupDevice(int pNodeId, int pCluster);
            DataSet NodeInfo(int pCluster);
            /// <summary>
            /// Pair with SchedChgStart. One finds changes ending at the given date, the other
            /// changes starting at it.
            /// </summary>
            DataSet SchedChgEnd(DateTime pEndDate);
            DataSet SchedChgStart(DateTime pStartDate);
            /// <summary>
            /// Equal and NotEqual split the servers on the same pVal2.
            /// </summary>
            DataSet ServerVal2Equal(int pVal2);
            DataSet ServerVal2NotEqual(int pVal2);
            DataSet NextServer();
            DataSet ServerNot16();
            /// <summary>
            /// pAllDeviceType is an int device code used with the download type.
            /// </summary>
            string PanelDownload(int pPnlNo, PanelDownloadType pDownloadType, int pCompanyNumber, int pApbAreaNumber, int pAllDeviceType);
            /// <summary>
            /// Adds IsSuppressAlert between the APB area and the device type; the order differs
            /// from the overload above.
            /// </summary>
            string PanelDownload(int pPnlNo, PanelDownloadType pDownloadType, int pCompanyNumber, int pApbAreaNumber, bool IsSuppressAlert, int pAllDeviceType);
            /// <summary>
            /// pEnergizeTime is passed with every control type, even those that may not use it.
            /// </summary>
            string ManualRelayControl(int pPnlNo, int pRelNo, ManualRelayControlType pManualRelaycontrolType, int pCompanyNumber, int pEnergizeTime);
            string ManualLinkControl(int pPnlNo, int pLinkNo, ManualLinkControlType pManualLinkControlType, int pCompanyNumber);
            /// <summary>
            /// undo is an int flag here, whereas BroadcastGlobalActivityLinks takes a bool.
            /// </summary>
            string ManualActivityLinkControl(int pPnlNo, int pActivityLinkNo, int undo, int pCompanyNumber);
            /// <summary>
            /// The door command is a raw int, not an enum like the relay and link variants.
            /// </summary>
            string ManualDoorControl(int pPnlNo, int pRdrNo, int pManualDoorControlCommand, int pCompanyNumber, int pEnergizeTime);
        #endregion

        #region Host Callback, Update Host and Panel
            #region Deletion
                /// <summary>
                /// Delete a comport from the database during host callback
                /// Running on the host
                /// </summary>
                /// <param name="pCluster"></param>
                /// <param name="pComPort"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pWorkstationId"></param>
                /// <returns></returns>
                /// <remarks>This method does not broadcast a delete request to other hcoms</remarks>
                string DeleteComPort(int pCluster, int pComPort, int pCompanyNumber, Guid pOperatorId, string pWorkstationId);

                /// <summary>
                /// Get ZENMEZO number from the Database.Cluster table
                /// </summary>
                /// <param name="pUNCName"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                int GetZENMEZONo(string pUNCName, int pCompanyNumber);

                /// <summary>
                /// Get ZENMEZO number from the Database.Cluster table
                /// </summary>
                /// <param name="caObjectId"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                int GetZENMEZONo(Guid caObjectId, int pCompanyNumber);

                /// <summary>
                /// Get time zone id by the description of the time zone
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="StandardName"></param>
                /// <returns>Time zone id</returns>
                int GetTimeZoneId(int pCompanyNumber, string StandardName);

                /// <summary>
                /// Get the description of the timezone
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pZoneId"></param>
                /// <returns>Description of time zone</returns>
                string GetTimeZoneDecription(int pCompanyNumber, int pZoneId);
            #endregion

            #region DataTab: Screen layout
                /// <summary>
                /// Get the saved screen xml data
                /// </summary>
                /// <param name="CompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="key"></param>
                /// <returns></returns>
                string GetScreenXmlData(int CompanyNumber, Guid pOperatorId, string key);

                /// <summary>
                /// Save operator screen xmls
                /// </summary>
                /// <param name="CompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="key"></param>
                /// <param name="xml"></param>
                void SaveScreenXmlData(int CompanyNumber, Guid pOperatorId, string key, string xml);
            #endregion

            #region OperatorTab: Lookup list
                /// <summary>
                /// Get the list of all available operators
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                DataSet GetAllOperatorNames(int pCompanyNumber);

            #endregion

            #region BadgeTab: Transaction parameters
                /// <summary>
                /// The qualified type name is the same QueryParamList used elsewhere.
                /// </summary>
                void UpdateBadgeTransactionParms(VelriRex.KnownObjects.QueryParamList qpl);
            #endregion
            #region Status
                /// <summary>
                /// Get the status of the selected panel
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pnlNo"></param>
                /// <returns></returns>
                string RequestPanelStatus(int pnlNo, int pCompanyNumber);
            #endregion

            #region Categories
                /// <summary>
                /// Gets the categories for the specified reader
                /// </summary>
                /// <param name="pnlNo">The PanelNo</param>
                /// <param name="RdrNo">The ReaderNo</param>
                /// <param name="pCompanyNumber">The CompanyNumber</param>
                /// <param name="pErrString">out error string</param>
                /// <returns>The result set containing the categories for the specified reader</returns>
                DataSet GetReaderCategories(int pnlNo, int RdrNo, int pCompanyNumber, ref string pErrString);
            #endregion

            #region Category Counters
            /// <summary>
            /// Manual set a category counter value
            /// </summary>
            /// <param name="pPnlNo"></param>
            /// <param name="pCatNo"></param>
            /// <param name="pValue"></param>
            /// <param name="pCompanyNumber"></param>
            /// <param name="pSetCatCountCondition"></param>
            /// <returns></returns>
            string ManualCategoryCounter(int pPnlNo, int pCatNo, int pValue, int pCompanyNumber, SetCatCountCondition pSetCatCountCondition);
            /// <summary>
            /// Gets the panel id from category counter by Guid value
            /// </summary>
            /// <param name="pObjectId">The Category Counter Guid</param>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            int CategoryCounterPanelFromGuid(Guid pObjectId, int pCompanyNumber);

            #endregion

            #region Logic for obtaining different values
                /// <summary>
                /// Returns the panels based on the operator instruction ID
                /// </summary>
                /// <param name="pObjectId">Operator Instruction Guid value</param>
                /// <param name="pPnlNo">The panel id</param>
                /// <param name="pCat">The Category</param>
                /// <param name="pDeviceNo">The Device #</param>
                /// <param name="pStatus">The Status</param>
                /// <param name="pCompanyNumber">The company number to do</param>
                void OperatorInstructLinkFromGuid(Guid pObjectId, ref int pPnlNo, ref int pCat, ref int pDeviceNo, ref int pStatus, int pCompanyNumber);
            #endregion

            #region DVR Camera
                /// <summary>
                /// Get the DVR server time corresponding to a PC time
                /// </summary>
                /// <param name="pDVRId">DVR server id</param>
                /// <param name="pTime">Time in PC</param>
                /// <param name="pUTCTime">DVR UTC time</param>
                /// <param name="pUTCOffset">Offset of DVR UTC hour to local time</param>
                /// <param name="pCompanyNumber"></param>
                /// <returns>error string</returns>
                /// <remarks>
                /// The UTC integer is an integer from -12 to 12 which tells the difference between
                /// the time in the selected timezone and UTC.  The timezone determines the DLS offset
                /// and the UTC determines the base @wicktime quantity to use for calculating the times
                /// </remarks>
                string GetDVRServerUTCTime(Guid pDVRId, DateTime pTime, ref DateTime pUTCTime, ref int pUTCOffset, int pCompanyNumber);
            #endregion

        #endregion

        #region Lookup Functions
            #region New Item Creation
                /// <summary>
                /// Add a new DVR server
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewDVRServer(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new DVR camera
                /// </summary>
                /// <param name="CompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewDVRCamera(int CompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new operator
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewOperator(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new Operator Instruction
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewOperatorInstruction(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new Operator Response
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewOperatorResponse(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new elevator floor
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewElevatorFloor(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new elevator server
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewElevatorServer(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new elevator facility
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewElevatorFacility(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new lockdown area
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewLockdownArea(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new schedule
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewSchedule(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new Holiday schedule
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewHoliday(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new Facility Code
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewFacilityCode(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new Facility Map
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewFacilityMap(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new badge format
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewBadgeFormat(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Count of badge formats in the company.
                /// </summary>
                int GetBadgeFormatCount(int pCompanyNumber);
                int GetThreatLevelCount(int pCompanyNumber);
                /// <summary>
                /// Add a new threat level
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewThreatLevel(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new scheduled change
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewScheduledChange(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new Shunt Group
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewShuntGroup(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Add a new Netwrok Cluster Node
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewNode(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Add a new Access group
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewAccessGroup(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);

                /// <summary>
                /// Loads the default formats as the given operator and workstation, so the result
                /// shows in the audit like any other change.
                /// </summary>
                string LoadDefaultBadgeFormats(int pCompanyNumber, Guid pOperatorId, string pWorkstationId);

            #endregion

            /// <summary>
            /// Get global administrator guid
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            Guid GetGlobalAdmin(int pCompanyNumber);

            /// <summary>
            /// Delete DVR camera
            /// </summary>
            /// <param name="DvrServerID"></param>
            void DVRCameraDelete(Guid DvrServerID);

            #region Personnel, Badge CRUD
                /// <summary>
                /// Add a new Person
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewPerson(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups);
                /// <summary>
                /// Returns an error string; an empty value means success under this contract's
                /// convention.
                /// </summary>
                string RemoveDedicatedAccessGroup(int pGroupNo, int pCompanyNumber);

                /// <summary>
                /// Remove the elevator access group
                /// </summary>
                /// <param name="pGroupNo"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                string RemoveAccessGroupFromElevatorAG(int pGroupNo, int pCompanyNumber);
                /// <summary>
                /// pIsNew chooses between insert and rename of the group name.
                /// </summary>
                string SetDedicatedAccessGroupName(bool pIsNew, string pGroupName, int pGroupNo, int pCompanyNumber, string pWorkstationId, Guid pOperatorId);

                /// <summary>
                /// Delete a badge
                /// </summary>
                /// <param name="pParamList"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pWorkstationId"></param>
                /// <returns></returns>
                string DeleteBadge(QueryParamList pParamList, int pCompanyNumber, Guid pBadgeObjectId, Guid pOperatorId, string pWorkstationId);
                /// <summary>
                /// Returns the privacy-mode data for the personnel view of one person.
                /// </summary>
                DataSet GetPrivacyModeDataForPersonnelView(Guid personId, int pCompanyNumber);
                /// <summary>
                /// isEventTableUpdated is passed by ref so the caller learns whether event rows
                /// were touched.
                /// </summary>
                void CheckPrivacyData(int pCompanyNumber, Guid personId, Guid pOperatorId, string pWorkstationId, ref bool isEventTableUpdated);
            #endregion

            #region Personnel search
                /// <summary>
                /// Personnel search
                /// </summary>
                /// <param name="pPersonnelSearchType"></param>
                /// <param name="pValue"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                DataSet SearchPersonnel(PersonnelSearchType pPersonnelSearchType, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber);
                /// <summary>
                /// Custom search
                /// </summary>
                /// <param name="pUserFieldId"></param>
                /// <param name="pValue"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                DataSet SearchPersonnelCustom(int pUserFieldId, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber);

                /// <summary>
                /// Search Personnel with list Paging for small result sets
                /// </summary>
                /// <param name="pPersonnelSearchType"></param>
                /// <param name="pValue"></param>
                /// <param name="pUserFieldId"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pPageSize"></param>
                /// <param name="pCurrentPage"></param>
                /// <param name="pWhere"></param>
                /// <param name="isPersonSearch"></param>
                /// <returns></returns>
                DataSet SearchPersonnelListPaging(PersonnelSearchType pPersonnelSearchType, object pValue, int pUserFieldId, ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pWhere, bool isPersonSearch);

                /// <summary>
                /// Search Custom Personnel search with listpaging
                /// </summary>
                /// <param name="pUserFieldId"></param>
                /// <param name="pValue"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pPageSize"></param>
                /// <param name="pCurrentPage"></param>
                /// <returns></returns>
                DataSet SearchPersonnelCustomListPaging(int pUserFieldId, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage);
                
                /// <summary>
                /// Search Personnel with list Paging. It is seeking row count for large result sets(150,000)  
                /// </summary>
                /// <param name="pPersonnelSearchType"></param>
                /// <param name="pUserFieldId"></param>
                /// <param name="pValue"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="isPersonSearch"></param>
                /// <returns></returns>
                int SearchPersonnelListPagingRowCount(PersonnelSearchType pPersonnelSearchType, int pUserFieldId, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber, bool isPersonSearch);

                /// <summary>
                /// Search Personnel with list Paging. It is seeking row count for large result sets(150,000)  
                /// </summary>
                /// <param name="pPersonnelSearchType"></param>
                /// <param name="pUserFieldId"></param>
                /// <param name="pValue"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pWhere"></param>
                /// <returns></returns>
                int SearchPersonnelListPagingRowCount(PersonnelSearchType pPersonnelSearchType, int pUserFieldId, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pWhere );
            #endregion
            #region Badge CRUD

                /// <summary>
                /// Add a new badge
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pPersonId"></param>
                /// <param name="pDelayLookups"></param>
                /// <returns></returns>
                BusinessLayerClass AddNewBadge(int pCompanyNumber, ref string pErrString, Guid pOperatorId, Guid pPersonId, bool pDelayLookups);
                /// <summary>
                /// Batch modify badging for personnel
                /// </summary>
                /// <param name="pBatchModifyData"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pErrString"></param>
                /// <param name="pChangeCount"></param>
                /// <param name="pNewCount"></param>
                /// <param name="finalChangeCount"></param>
                /// <param name="finalNewCount"></param>
                /// <param name="batchProcess"></param>
                void BatchModify(BatchModifyData pBatchModifyData, int pCompanyNumber, ref string pErrString, ref long pChangeCount, ref long pNewCount, ref long finalChangeCount, ref long finalNewCount, INotifyBatchProgress batchProcess);

                /// <summary>
                /// Batch field modify for personnel
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                /// <param name="bmType"></param>
                /// <param name="keyvalue"></param>
                /// <param name="newValue"></param>
                /// <returns></returns>
                string SingleFieldBatchModify(int pCompanyNumber, SingleFieldBatchModifyType bmType, int keyvalue, string newValue );

                /// <summary>
                /// Check badge exists
                /// </summary>
                /// <param name="pBadge"></param>
                /// <param name="pFacility"></param>
                /// <param name="PIVBadge"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                bool BadgeExists(long pBadge, int pFacility, string PIVBadge, int pCompanyNumber);
            #endregion
            
            /// <summary>
            /// Checks to see if the category counter already exists for the company and panel number
            /// </summary>
            /// <param name="panel"></param>
            /// <param name="CompanyNumber"></param>
            /// <returns></returns>
            bool CategoryCounterExists(int panel, int CompanyNumber);
            /// <summary>
            /// Sets the language to use for SQL Server returns, ex: error messages
            /// </summary>
            /// <param name="pLanguageId">The lang id</param>
            /// <param name="pOperatorId">The operator id</param>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            string SetLanguage(int pLanguageId, Guid pOperatorId, int pCompanyNumber);
            /// <summary>
            /// Update lock down criteria in badge
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <param name="badge"></param>
            /// <param name="oldBadge"></param>
            /// <param name="facility"></param>
            /// <param name="oldFacility"></param>
            /// <param name="lstOldAGNos">List of access groups before update</param>
            /// <returns></returns>
            string UpdateBadgeAccessKeys(int pCompanyNumber, long badge, long oldBadge, int facility, int oldFacility, List<int> lstOldAGNos = null);

            /// <summary>
            /// Determines whether a connection from the given client application type can be accepted
            /// </summary>
            /// <param name="appType"></param>
            /// <returns></returns>
            bool CanAcceptConnectionFromAppType(ClientAppType appType);

            /// <summary>
            /// gets the culture number that the user registry by workstation
            /// </summary>
            int GetRegCultureValue();

            /// <summary>
            /// gets the culture number that the user registry globally
            /// </summary>
            int GetRegGlobalCultureValue();

            /// <summary>
            /// Takes no arguments; the list is not filtered by company.
            /// </summary>
            CompanyCollection CompanyList();

            /// <summary>
            /// Returns plugin names as strings for one user and company.
            /// </summary>
            Collection<string> UserAuthorizedPlugins(Guid pUserId, int pCompanyNumber);

            #region Login Functions
                /// <summary>
                /// Check if the login is valid
                /// </summary>
                /// <param name="userName"></param>
                /// <param name="password"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="testLoginOnly"></param>
                /// <returns></returns>
                CurrentOperatorClass IsLoginValid(string userName, string password, bool testLoginOnly, int pCompanyNumber);
                /// <summary>
                /// Check if the login is valid
                /// </summary>
                /// <param name="userName"></param>
                /// <param name="password"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                CurrentOperatorClass IsLoginValid(string userName, string password, int pCompanyNumber);
            #endregion
            #region Operator Specific Methods
                /// <summary>
                /// Change an operator's password
                /// </summary>
                /// <param name="userName"></param>
                /// <param name="oldPassword"></param>
                /// <param name="newPassword"></param>
                /// <param name="newPasswordHash"></param>
                /// <returns></returns>
                bool ChangeOperatorPassword(string userName, string oldPassword, string newPassword, out string newPasswordHash);
                /// <summary>
                /// Invalidate an operators password
                /// </summary>
                /// <param name="operatorId"></param>
                /// <returns></returns>
                bool InvalidateOperatorPassword(Guid operatorId);
                /// <summary>
                /// Check if it is possible to delete the admin operator
                /// </summary>
                /// <param name="operatorId"></param>
                /// <param name="pCompanyNum"></param>
                /// <returns></returns>
                bool CanDeleteAdminOperator(Guid operatorId, int pCompanyNum);
            #endregion

            /// <summary>
            /// Returns an int status code, unlike UpdateWorkstationSlot, which returns a string.
            /// </summary>
            int UpdateWorkstationStatus(int pCompanyNumber, VelriRex.KnownObjects.WorkstationStatus workstationStatus, string pUNCName, string pCurrentOperator, int wsType);
            /// <summary>
            /// Same arguments as UpdateWorkstationStatus; use this one when the caller acts as
            /// host.
            /// </summary>
            int UpdateWorkstationStatusAsHost(int pCompanyNumber, VelriRex.KnownObjects.WorkstationStatus workstationStatus, string pUNCName, string pCurrentOperator, int wsType);
            /// <summary>
            /// When reset is true the slot is cleared instead of assigned.
            /// </summary>
            string UpdateWorkstationSlot(int pCompanyNumber, string pUNCName, string pCurrentOperator, int wsId, bool reset);
            /// <summary>
            /// serverType tells which kind of server row to update.
            /// </summary>
            string UpdateServerStatus(int pCompanyNumber, VelriRex.KnownObjects.WorkstationStatus workstationStatus, string pUNCName, string pCurrentOperator, int wsId, int serverType);
            /// <summary>
            /// Inserts or updates the station for the given network station id and device.
            /// </summary>
            int InsertUpdateStation(int pCompanyNumber, int netStationID, int device, string pUNCName, VelriRex.KnownObjects.WorkstationStatus workstationStatus, string pCurrentOperator);
            
            /// <summary>
            /// Update the station id(call()) from workstation id(HostName())
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <param name="netStationID"></param>
            /// <param name="device"></param>
            /// <param name="pUNCName"></param>
            /// <param name="workstationStatus"></param>
            /// <param name="pCurrentOperator"></param>
            /// <returns></returns>
            int InsertUpdateStationWeb(int pCompanyNumber, int netStationID, int device, string pUNCName, WorkstationStatus workstationStatus, string pCurrentOperator);

            /// <summary>
            /// Get the station id(call()) from workstation id(HostName())
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <param name="pUNCName"></param>
            /// <param name="pCurrentOperator"></param>
            /// <param name="device"></param>
            /// <param name="netStationID"></param>
            /// <param name="loggedOn"></param>
            void GetLoggedInStationWeb(int pCompanyNumber, string pUNCName, string pCurrentOperator, int device, out int netStationID, out bool loggedOn);

            /// <summary>
            /// Returns the parameter names the named query expects, so the caller can build a
            /// QueryParamList in the right form.
            /// </summary>
            Collection<string> QueryParamNames(string queryName, int pCompanyNumber);
            CoreObjectDefCollection CoreObjectDefList();
            /// <summary>
            /// The Guid of panel pPnlNo; failure is reported through pErrString.
            /// </summary>
            Guid PanelGuid(int pCompanyNumber, int pPnlNo, ref string pErrString);
            /// <summary>
            /// pRefPnlref and pRefRdrNo name a second reader; pEditType says how to apply the
            /// change.
            /// </summary>
            string AssignReaderToAG(int pCompanyNumber, int pPnlRef, int pRdrNo, int pRefPnlref, int pRefRdrNo, EditType pEditType, System.Guid pOperatorId);
            /// <summary>
            /// Failure comes back through pErrString; check it before using the returned Guid.
            /// </summary>
            Guid GetAccessGroupGuid(int pCompanyNumber, int pAGroupNo, ref string pErrString);
            /// <summary>
            /// pModifiedPnls is a typed List while pPanelList is an untyped ArrayList; both are
            /// passed in by the caller.
            /// </summary>
            void DownloadBadgesForPanels(int pAGrpNo, int pCompanyNumber, ArrayList pPanelList, List<int> pModifiedPnls, bool IsSuppressAlert);

            /// <summary>
            /// pLocNSize carries the location and size as one string for the named field.
            /// </summary>
            void UpdateMapDisplayLocation( string pLocNSize, string pfield, Guid pOperatorID, string workStationId );
            string DeleteMap(Guid pMapUniqueId, int mapId, Guid pOperatorID, string workStationId);
            void RenameMap(string mapName, Guid mapUID, ref string errString, int companyNumber);
            /// <summary>
            /// Reports errors through a ref string and returns nothing.
            /// </summary>
            void UpdateThreatLevel(int level, ref string errString, int companyNumber);
            void UpdateThreatLevelCategory(int pCat, string pName, Guid pOperator, string pWorkstation);
            /// <summary>
            /// pAllowDeny true allows and false denies access at the level.
            /// </summary>
            void UpdateThreatLevelAccess(int pThreatId, bool pAllowDeny, ref string errString, Guid pOperator, string pWorkstation);
            void SetTLAssignedCategory(int pTL, int pCatNo, int pCompanyNumber);

            /// <summary>
            /// statusUpdateInterval is nullable, so null can mean no value is set.
            /// </summary>
            void UpdateMapSettinsOpetator(ref string errString, int companyNumber, TimeSpan toolTipInterval, bool manualControlDblClick, bool closeAlert, string theme, int? statusUpdateInterval, Guid operatorId);
            DataSet GetMapSettingsOperator(System.Guid operatorId);

            #region Map
                /// <summary>
                /// Creates a new map for the operator and company.
                /// </summary>
                BusinessLayerClass AddNewMap(int pCompanyNumber, Guid pOperatorId);
                /// <summary>
                /// Takes the whole default-map DataSet.
                /// </summary>
                bool UpdateDefaultMap(DataSet defaultMapDataset, int pCompanyNumber);
                DataSet GetMapDisplayIcon(int pCompanyNumber);
                bool UpdateMapDisplayIcon(DataSet ds, ref string pErrString, int pCompanyNumber);
                /// <summary>
                /// mapID is passed so that the map being renamed can be left out of the name check.
                /// </summary>
                bool CheckMapByName(string mapName, int mapID);
                DataSet GetMapList(int pCompanyNumber, Guid pOperatorId);
                DataSet GetMap(Guid mapUid, int pCompanyNumber, Guid pOperatorID);
                /// <summary>
                /// The DataSet is passed by ref and may be replaced, for example with generated
                /// ids.
                /// </summary>
                bool UpdateMap(ref DataSet pMapDataSet, int pCompanyNumber, Guid pOperatorID, string workStationId );
                #endregion

            /// <summary>
            /// Get the image associated with e photo
            /// </summary>
            /// <param name="pErrString"></param>
            /// <param name="seqNo"></param>
            /// <param name="pOperatorId"></param>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            object GetEventPhoto(ref string pErrString, Guid seqNo, Guid pOperatorId, int pCompanyNumber);
            /// <summary>
            /// Writes one audit row; an empty return string is success.
            /// </summary>
            string LogAudit(string pTableName, string pDescription, int pCompanyNumber, Guid pOperatorId, string pWorkstationId);

            #region Script
            /// <summary>
            /// The Guid is the operator, as in the other AddNew* members.
            /// </summary>
            BusinessLayerClass AddNewScript(int CompanyNumber, ref string errString, Guid guid);
            BusinessLayerClass AddNewScriptForScriptWizard(int CompanyNumber, ref string errString, Guid guid);
            BusinessLayerClass AddNewScriptSchedule(int CompanyNumber, ref string errString, Guid guid);
            /// <summary>
            /// The link is identified by panel, number, status, workstation and category.
            /// </summary>
            BusinessLayerClass AddNewScriptLink(int pnlRef, int number, int status, int workstation, int category, int companyNumber, ref string errString, Guid guid);

            #endregion

            #region MessageTemplate
            /// <summary>
            /// All template fields travel in the parameter list.
            /// </summary>
            void UpdateTemplate(QueryParamList paramLst);
            #endregion

            /// <summary>
            /// True when the scheduled change with this object id is active.
            /// </summary>
            bool IsScheduledChangeActive(Guid pObjectId, int pCompanyNumber);

            #region Badge Expirations

                /// <summary>
                /// Check for badges that have expired and automatically deactivate them
                /// </summary>
                /// <param name="pCompanyNumber"></param>
                void DoBadgeExpirations(int pCompanyNumber);

            #endregion

            #region Login Functions for link
                /// <summary>
                /// Hangs up one modem on a node. DialModem with pHold keeps the line held.
                /// </summary>
                string HangUpModem(int pCompanyNumber, int pNodeId, int pModem);
                string DialModem(int pCompanyNumber, int pNodeId, bool pHold, int pModem);
            #endregion
        #endregion
        
        #region Resultset for data object load 
            /// <summary>
            /// Gets the result set for a value in the where clause
            /// </summary>
            /// <param name="queryName"></param>
            /// <param name="pWhere"></param>
            /// <param name="pCompanyNumber"></param>
            /// <param name="pOperatorId"></param>
            /// <param name="pErrString"></param>
            /// <param name="pIsLiveEvents"></param>
            /// <returns>Return the recordset.</returns>
            DataSet GetWhereResultSet(string queryName, string pWhere, int pCompanyNumber, Guid pOperatorId, ref string pErrString, bool pIsLiveEvents);
        #endregion

        #region ALP Event
            /// <summary>
            /// Delete an ALP event link
            /// </summary>
            /// <param name="pPnlNo"></param>
            /// <param name="pProgNo"></param>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            string DeleteALPEventLink(int pPnlNo, int pProgNo, int pCompanyNumber);

            /// <summary>
            /// Get the alp delete values from the ALP Event object id
            /// </summary>
            /// <param name="pObjectId"></param>
            /// <param name="pEventNo"></param>
            /// <param name="pDevNo"></param>
            /// <param name="pCategory"></param>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            string GetALPDeleteValues(Guid pObjectId, ref int pEventNo, ref int pDevNo, ref int pCategory, int pCompanyNumber);
        #endregion

        #region Data Computation and Filtering
            #region Time Schedules
                /// <summary>
                /// Get time schedule usages
                /// </summary>
                /// <param name="pTimeZone"></param>
                /// <param name="pHeaders"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <returns></returns>
                DataTable ScheduleUsages(int pTimeZone, bool pHeaders, int pCompanyNumber, Guid pOperatorId);
            #endregion

            #region AccessListForm operations
                /// <summary>
                /// Get the list of access groups that have the reader inside for the access list
                /// </summary>
                /// <param name="pPnlNo">The panel reference id</param>
                /// <param name="pRdrNo">The reader number</param>
                /// <param name="pCompanyNumber">The company number</param>
                /// <param name="pErrString"></param>
                /// <param name="pOperatorId"></param>
                /// <returns>The selected subset of access groups join result table in a dataset</returns>
                DataTable ShowAccessListData(int pPnlNo, int pRdrNo, int pCompanyNumber, ref string pErrString, Guid pOperatorId);
            #endregion
            #region ScheduleLookupForm operations

                /// <summary>
                /// Format the time zone schedule data into a datatable
                /// </summary>
                /// <param name="pTimeZone">Time Zone ID</param>
                /// <param name="CompanyNumber">The Company #</param>
                /// <param name="pOperatorId">Operator Guid</param>
                /// <param name="pTimeZoneDescription">Out-Time zone description</param>
                /// <returns></returns>
                DataTable TimeScheduleData(int pTimeZone, int CompanyNumber, Guid pOperatorId, ref string pTimeZoneDescription);
            #endregion

            #region RealTimeOperations and ReportDatatables operations
                /// <summary>
                /// Syncs the alarm operator for EventViewer.AlarmAck
                /// </summary>
                /// <param name="pQuery"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                bool SyncOperGUILookAndFeel(string pQuery, int pCompanyNumber);
            #endregion
            #region Events
                /// <summary>
                /// Show the values from the events table
                /// </summary>
                /// <param name="pShowEventType">Type of method to show events for</param>
                /// <param name="pBadge"></param>
                /// <param name="pFacility"></param>
                /// <param name="pPnlNo">Passed if the ShowHost</param>
                /// <param name="pDeviceNo">Passed if the ShowHost</param>
                /// <param name="pTimeFormat"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pRdSearch"></param>
                /// <param name="pErrString">The out error string</param>
                /// <param name="operatorId"></param>
                /// <returns></returns>
                DataTable ShowEvents(ShowEventType pShowEventType, long pBadge, int pFacility, int pPnlNo, int pDeviceNo, int pTimeFormat, int pCompanyNumber, int pRdSearch, ref string pErrString, Guid operatorId);

                /// <summary>
                /// Same as the ShowEvents above, plus isShowUsage before the operator id.
                /// </summary>
                DataTable ShowEvents(ShowEventType pShowEventType, long pBadge, int pFacility, int pPnlNo, int pDeviceNo, int pTimeFormat, int pCompanyNumber, int pRdSearch, ref string pErrString, bool isShowUsage, Guid operatorId);
            #endregion

            #region Event Response
                /// <summary>
                /// Inserts into the eventtype response record and attaches the event sequence number
                /// </summary>
                /// <param name="paramlist"></param>
                /// <param name="pCompanyNumber"></param>
                /// <returns></returns>
                string InsertEventResponse(QueryParamList paramlist, int pCompanyNumber);
                /// <summary>
                /// Updates the in-list from the parameter list; returns an error string.
                /// </summary>
                string UpdateInlist(QueryParamList paramlist, int pCompanyNumber);
                /// <summary>
                /// Move alarms to events
                /// </summary>
                /// <param name="pParamlist"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <param name="pSendBroadcast"></param>
                /// <returns></returns>
                string MoveAlertToEvents(QueryParamList pParamlist, int pCompanyNumber, Guid pOperatorId, ref bool pSendBroadcast);
                /// <summary>
                /// Move all alerts to events
                /// </summary>
                /// <param name="pArch"></param>
                /// <param name="response"></param>
                /// <param name="isMaxHit"></param>
                /// <param name="count"></param>
                /// <param name="pCompanyNumber"></param>
                /// <param name="pOperatorId"></param>
                /// <returns></returns>
                string MoveAllAlertToEvents(int pArch, string response, bool isMaxHit, int count, int pCompanyNumber, Guid pOperatorId);

            #endregion

            #region Archive Events and Alarms

                /// <summary>
                /// Returns the live event database name, as used by the GetInList* methods.
                /// </summary>
                string LiveEventDBName();

            #endregion

            #region AddNewEvent SP sql-only operation(to avoid from xml format bugs), 2011-11-08
                /// <summary>
                /// Add a new event through the sp_InsertNewEvent stored procedure.
                /// </summary>
                /// <param name="paramlist">The parameter list which contains the event message from Event requester.</param>
                /// <param name="pCompanyNumber">The company id.</param>
                /// <returns>Empty if successful.</returns>
                string AddNewEvent(ref VelriRex.KnownObjects.QueryParamList paramlist, int pCompanyNumber);
            #endregion

            #region Live Events

                /// <summary>
                /// Checks for alerts in the LiveEvent table
                /// </summary>
                /// <param name="seqNo">the sequence number in the database</param>
                /// <param name="result">the out result set</param>
                /// <param name="companyNumber">the company number to check for</param>
                /// <returns>Empty if successful</returns>
                string CheckForAlert(string seqNo, ref int result, int companyNumber);
                /// <summary>
                /// Check if wireless lock functionality is connected by uncName
                /// </summary>
                /// <param name="uncName"></param>
                /// <returns></returns>
                bool IsWirelessLockEnabled(string uncName);
                #endregion

            /// <summary>
            /// Check if a time schedule has a scheduled change
            /// </summary>
            /// <param name="pnl">The Panel Refero Id</param>
            /// <returns>Dataset with the lock schedule</returns>
            DataSet CheckLockScheduledChange(int pnl);
            /// <summary>
            /// Gets the hour for the lock if it is on the next hour 
            /// </summary>
            /// <param name="pnl">Panel Ref Id</param>
            /// <param name="hour">Hour to get UTC value for</param>
            /// <param name="pCompany">Company Number</param>
            /// <returns></returns>
            int GetUTCHourForPanel(int pnl, int hour, int pCompany);
            /// <summary>
            /// This method is to collect lock out timezones with schedule change.
            /// </summary>
            /// <param name="ZENMEZONo">Host Controller Station Number</param>
            /// <param name="area">Lockdown area number</param>
            /// <returns>Return Lock Devices</returns>
            DataSet GetLockdownLocks(int ZENMEZONo, int area);
            /// <summary>
            /// Get all the panels that are using the specified MCOM
            /// </summary>
            /// <param name="pCom">The Com port number</param>
            /// <param name="pZENMEZONo">The ZENMEZO panel id of the MCOM</param>
            /// <returns>List of lock panels</returns>
            /// <remarks>
            /// This had been used only in LockDataForm. i.e. waiting for wireless Lock Devices.
            /// </remarks>
            DataSet GetPanelsForCom(int pCom, int pZENMEZONo);

        #endregion

        #region Alerts and wireless locks
            /// <summary>
            /// As with the other *ForAlert lookups below, there is no company number or operator,
            /// so the results are not partition-scoped by arguments.
            /// </summary>
            DataSet GetBadgeName(long pBadge, int pFacility);
            DataSet GetLockForAlert(string lockid);
            DataSet GetReaderForAlert(int panel, int reader);
            DataSet GetRelayForAlert(int panel, int relay);
            DataSet GetCategoryCounterForAlert(int panel, int cat);
            DataSet GetAreaNameAndActivate(int apbArea, bool yes);
            DataSet GetTimezone(int sched);
            DataSet GetAllTimeSchedules();
            DataSet GetBadgeFormats();
            DataSet GetFacilitys(int pnlno);
            DataSet GetCategoryCounters(int pnlno);
            DataSet GetLocksAndThreatCats(int ZENMEZONo, int Level);
            DataSet GetAGForPanel(int pnlno);
            DataSet GetLocksWithApbEntry(int apbarea);
            DataSet GetThreatLocksInArea(int ZENMEZONo, int Level);
            DataSet GetLocksWithApbExit(int apbarea);
            DataSet LockAddressForGateway(int comport, int hcsno);
            DataSet GetApbAreaLocks(int ZENMEZONo);
            DataSet GetApbLocks(int ZENMEZONo, int area);
            DataSet GetAllApbLocks(int ZENMEZONo);
            /// <summary>
            /// newweek switches the lookup to changes for a new week.
            /// </summary>
            DataSet GetLocksChanged(int pnlno, bool newweek);
            DataSet GetLockFromLockId(string lockid);
            DataSet GetLockStatus(int comport, int pnlno);
            DataSet GetLocksStatusByComPort(int comport);
            DataSet CheckSchedUpdates(int pnlno);
            DataSet GetLockForGateway(int pnlno);
            DataSet GetUnAssignedLock(int hcsno);
            DataSet GetUnAssignedComPorts(int hcsno);
            DataSet GetNewLock(int Cluster, int ComPort, int LockAddress);
            DataSet GetLockIPs(int cluster);
            /// <summary>
            /// Returns a DataSet rather than a bool, unlike LockAddressAssigned below.
            /// </summary>
            DataSet LockExists(int address, int hcsno, int comport);
            DataSet GetHolidays();
            DataSet GetNextPanel();
            DataSet GetMCom(QueryParamList param);
            DataSet GetRepeaterStatus(int hcsno, int comport, int rf);
            DataSet GetGatewayStatus(string macaddress);
            DataSet StatusForAllGateways();
            DataSet GetWirelessComPorts(QueryParamList qpl);
            DataSet GetWirelessGatewaysWithStatus(QueryParamList qpl);
            /// <summary>
            /// The partition id is passed as a string, not a Guid.
            /// </summary>
            DataSet GetWirelessGatewaysStatusWithPartition(string pPartitionID);
            DataSet GetAllWirelessComPorts(QueryParamList qpl);
            DataSet GetLocksInComPort(int port, int workstation);
            DataSet GetLocksForCom(int comport, int hcsno);
            DataSet GetComFromMac(string MACAddress);
            string SaveComFromMac(QueryParamList param, int companynumber);
            DataSet GetPanelFromNumber(int pnlno);
            DataSet GetComFromComPort(int comport, int ZENMEZONo);
            string InsertLockStatus(QueryParamList param, int companynumber);
            string UpdateLockStatus(QueryParamList param, int companynumber);
            string UpdateLockStatusBattery(QueryParamList param, int companynumber);
            string DeleteLockStatusByPanel(QueryParamList param, int companynumber);
            string AddNewLock(QueryParamList param, int companynumber);
            string ReplaceLockRecord(QueryParamList param, int CompanyNumber);
            string UpdateNewLock(QueryParamList param, int companynumber);
            string UpdateComPort(QueryParamList p1, int pCompanyNumber);
            string UpdateWirelessComPort(QueryParamList p1, int pCompanyNumber);
            string AddNewLockReader(QueryParamList param, int companynumber);
            string EnableReader(int pnlno, int rdr, int pCompanyNumber);
            /// <summary>
            /// Locks are keyed by a string LockId here, while most other lock calls use numeric
            /// addresses.
            /// </summary>
            string DeleteNewLock(string LockId);
            /// <summary>
            /// Clears every gateway status row; there is no filter.
            /// </summary>
            string EmptyGatewayStatusTable();
            string DeleteGatewayStatus(string macAddress);
            string DeleteLockStatus(int pnlNo);
            string DeleteRepeaterStatus(int hcsno, int comport, string id);
            string UpdateRepeaterStatus(int hcsno, int comport, int id, QueryParamList param);
            string UpdateGatewayStatus(string MACAddress, QueryParamList param);
            string UpdateIPAddress(QueryParamList param);
            int LockCountForGateway(int comport);
            /// <summary>
            /// Address, COM port and ZENMEZO together identify a lock slot.
            /// </summary>
            bool LockAddressAssigned(int address, int comport, int hcsno);
            /// <summary>
            /// addingNew changes the check, so an existing panel does not clash with its own row
            /// during an edit.
            /// </summary>
            bool CheckPanelByAddressComZenmezo(int pnl, int address, int comport, int hcsno, bool addingNew);
            string DeleteReader(int pnlno);
            string DeleteLocks(int comport, int hcsno);
            string ClearComFromMac(string MACAddress);
            /// <summary>
            /// Returns whether the COM port on that ZENMEZO is free.
            /// </summary>
            bool GetAvailableComPort(int comport, int ZENMEZONo);
            string AssignComPort(QueryParamList p1);
            DataSet GetPanelStatus(int hcsno, int pnlno, int companyNumber);
            DataSet GetAllPanelsStatus(int hcsno, int companyNumber);
        #endregion

        #region Photos and badge templates
            DataSet GetPhoto(Guid pPersonID, int pCompanyNumber);
            /// <summary>
            /// Same lookup keyed by badge and facility instead of person.
            /// </summary>
            DataSet GetPhoto(long pBadge, int pFacility, int pCompanyNumber);
            DataSet GetPhotos(int pCompanyNumber);
            /// <summary>
            /// pLastUpdated limits the result to photos changed since that time.
            /// </summary>
            DataSet GetAllBadgesWithPhoto(int pCompanyNumber, DateTime pLastUpdated, Guid pOperatorId);
            string UpdatePhoto(DataSet pData, int pCompanyNumber);
            string DeletePhoto(Guid pPersonID, int pImageTypeID, int pCompanyNumber);
            DataSet GetBadgeTemplates(Guid pOperatorID, int pCompanyNumber);
            DataSet GetBadgeTemplate(string pFormatID, int pCompanyNumber);
            /// <summary>
            /// Failure goes to pErrorString; the bool answers the existence question.
            /// </summary>
            bool GetBadgeTemplateName(string pFormat_Name, int pCompanyNumber, ref string pErrorString);
            DataSet GetEpiBadgeData(Guid pPersonID, long pBadgeID, int pFacility, int pCompanyNumber);
            DataSet GetBadgingFieldList(int pCompanyNumber);
            DataSet GetEpiImageType(int pCompanyNumber);
            string UpdateEpiBadgeTemplate(DataSet dsBadgeTemplate, Guid pOperatorId, int pCompanyNumber);
            string DeleteEpiBadgeFormat(string pFormatID, int pCompanyNumber);
            DataSet GetEpiBadgeImageData(Guid pPersonID, int pCompanyNumber);
            DataSet GetBadgeFormatLookup(Guid pOperatorID, int pCompanyNumber);
            /// <summary>
            /// Formats are identified by string ids throughout these template calls.
            /// </summary>
            void UpdateBadgeFormatID(Guid pPersonID, long pBadge, int pFacility, string pFormatID, int pCompanyNumber);
            string GetEpiBadgeFormat(Guid pPersonID, long pBadge, int pFacility, int pCompanyNumber);
        #endregion

        #region User fields
            /// <summary>
            /// These user-field calls return nothing; check pErrString after each call.
            /// </summary>
            void AddUserFieldTab(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString);
            void UpdateUserFieldTab(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString);
            void DeleteUserFieldTab(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString);
            void AddUserFieldDef(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString);
            void UpdateUserFieldDef(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString);
            void DeleteUserFieldDef(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString);
            void DeleteUserField(QueryParamList pList, Guid OperatorId, int pCompanyNumber, ref string pErrString);
        #endregion

        #region Badge, person and counter commands
            /// <summary>
            /// Returns the count; errors go to pErrString.
            /// </summary>
            int GetInListCount(ref string pErrString, int CompanyNumber);
            bool EnableBadge(int facilityCode, long badgeNumber, ref string pErrString, int CompanyNumber, string pWorkStation);
            bool DisableBadge(int facilityCode, long badgeNumber, ref string pErrString, int CompanyNumber, string pWorkStation);
            bool TrackBadge(int facilityCode, long badgeNumber, ref string pErrString, int CompanyNumber, Guid pOperatorId, string pWorkStation);
            bool UntrackBadge(int facilityCode, long badgeNumber, ref string pErrString, int pCompanyNumber, Guid pOperatorId, string pWorkStation);
            /// <summary>
            /// pAPBSetting is the raw setting value for the badge.
            /// </summary>
            bool SetBadgeAPB(int facilityCode, long badgeNumber, int pAPBSetting, ref string pErrString, int pCompanyNumber, Guid pOperatorId, string pWorkStation);
            int GetCounterValue(string counterName, ref string pErrString, int CompanyNumber);
            bool SetCounterValue(string CounterName, int CounterVal, ref string pErrString, int CompanyNumber);
            bool ClearCounterValue(string counterName, ref string pErrString, int CompanyNumber);
            /// <summary>
            /// Maps a badge to its alarm panel user number on a given panel.
            /// </summary>
            int GetTelratixUserForBadge(int iPanelNum, int iFacilityCode, long iBadgeNum, ref string pErrString, int CompanyNumber);
            int GetTelratixLinkPanel(int pPanelNum, ref string pErrString, int pCompanyNumber);
            /// <summary>
            /// Both rights come back as out values even when an error is set.
            /// </summary>
            void CheckArmDisarmPermission(int iPnlNo, int iAreaNo, int facNo, long badgeNo, out bool bArm, out bool bDisarm, ref string pErrString, int CompanyNumber);
            /// <summary>
            /// The numeric command type decides which of area, zone and user are used.
            /// </summary>
            bool EventSendTelratixServerCommand(int alarmPanelID, int telratixCommandType, int areaNumber, int zoneNumber, int userNumber, int facNo, long badgeNo, ref string errString, int CompanyNumber);
            bool DeleteTelratixContintalMapping(ref string errString, int pCompanyNumber);
            bool DeleteElevatorAccessGroups(int iPnlNo, int pCompanyNumber, ref string errString);
            bool EnablePerson(Guid personId, ref string pErrString, int CompanyNumber, Guid OperatorId, string workstationNumber);
            bool DisablePerson(Guid personId, ref string pErrString, int CompanyNumber, Guid OperatorId, string workstationNumber);
            bool TrackPerson(Guid personId, ref string pErrString, int CompanyNumber, Guid OperatorId, string workstationNumber);
            bool UntrackPerson(Guid personId, ref string pErrString, int CompanyNumber, Guid OperatorId, string workstationNumber);
        #endregion

        #region Messaging and scripting
            /// <summary>
            /// Every out parameter is set by the callee; read them only when pErrString is empty.
            /// </summary>
            void GetMessageTemplate(int aMessageID, out string aSubject, out string aText, out bool allowEmail, out bool allowSNPP, out bool allowSMS, out int include, ref string pErrString, int CompanyNumber);
            /// <summary>
            /// Returns the email, pager and SMS settings for the operator in one call.
            /// </summary>
            void GetOperatorMessageSettings(Guid aOperatorID, out bool operUseEmail, out bool operUseSNPP, out string operEmailAddress, out int operSNPPHostID, out string operSNPPPagerID, out bool operUseSMS, out int operSMSHostID, out string operSMSPhoneNumber, ref string errString, int CompanyNumber);
            void GetSNPPProvider(int operSNPPHostID, out string hostName, out string server, out int port, ref string errString, int CompanyNumber);
            void GetSMSProvider(int operSMSHostID, out string hostName, out string server, out int type, out string param, out string password, ref string errString, int CompanyNumber);
            int GetWorkStationIdForScriptServer(string pPollingUNCName, ref string pErrString, int pCompanyNumber);
            bool IsScriptingEnabled(ref string pErrString, int pCompanyNumber);
            /// <summary>
            /// Loads the workstation id and the scripting flag together for one polling UNC name.
            /// </summary>
            void LoadScriptEngineSettings(string pPollingUNCName, out int workstationId, out bool isScriptingEnabled, ref string pErrString, int CompanyNumber);
            bool DisableSchedule(int scheduleId, ref string pErrString, int pCompanyNumber);
            /// <summary>
            /// All values are ref and are filled in by the callee.
            /// </summary>
            void GetSMTPServerName(ref string pMailServer, ref string pMailFrom, ref string pMailPort, ref string pMailPassword, ref string pErrString, int pCompanyNumber);
            void SetSMTPServerName(string pMailServer, string pMailFrom, string pMailPort, string pMailPassword, ref string pErrString, int pCompanyNumber);
            void GetMobileCredentials(ref string userFieldTabName, ref string email, ref string mobileNumber, ref string smsDomain, ref string cloudUri, ref string pErrString, int pCompanyNumber);
            void SetMobileCredentials(string userFieldTabName, string email, string mobileNumber, string smsDomain, Guid operatorId, ref string pErrString, int pCompanyNumber);
            string GetGlobalVariable(string variableName, ref string pErrString, int pCompanyNumber);
        #endregion

        #region Paged result sets
            /// <summary>
            /// The caller supplies the raw query fragments; pIsPartitioned decides if the object id
            /// list narrows the rows.
            /// </summary>
            DataSet GetPagingResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pOrderByString, string pFinalOrderByString, string pSelectQueryString, string pFinalSelectQueryString, string pWhereQueryString, string pTableQueryString, string pObjectIdStr, bool pIsPartitioned);
            /// <summary>
            /// Pages run by pCurrentPage with pPageSize rows each, for a named query.
            /// </summary>
            DataSet GetPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pPagedQueryName, string pWhere);
            DataSet GetLiveEventPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pPagedQueryName, string pWhere);
            /// <summary>
            /// altDB with server and database points the query at another database.
            /// </summary>
            DataSet GetPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pPagedQueryName, string pWhere, bool altDB, string server, string database);
            DataSet GetPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pPagedQueryName, string pWhere, bool altDB, string server, string database, string customOrderBy, string customFinalOrderBy);
            DataSet GetPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pPagedQueryName, string pWhere, bool pIsLiveEvent, bool altDB, string server, string database);
            /// <summary>
            /// The custom order strings default to empty, which keeps the query's own order.
            /// </summary>
            DataSet GetLiveEventPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pPagedQueryName, bool altDB, string server, string database, BadgeFilterClass filter, string arcServer, string arcDatabase, string customOrderBy = "", string customFinalOrderBy = "");
            DataSet GetLiveEventPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pPagedQueryName, bool altDB, BadgeFilterClass filter);
            /// <summary>
            /// Row count that goes with GetPagingResultSet; pass the same fragments so the count
            /// matches the pages.
            /// </summary>
            int GetPagingResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pOrderByString, string pFinalOrderByString, string pWhereQueryString, string pTableQueryString, string pObjectIdStr, bool pIsPartitioned);
            int GetPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, string pWhere);
            int GetLiveEventPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, string pWhere);
            int GetPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, string pWhere, bool altDB, string server, string database);
            int GetPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, string pWhere, bool pIsLiveEvent, bool altDB, string server, string database);
            /// <summary>
            /// arcServe and arcDatabase are ref, so the callee can report which archive was used.
            /// </summary>
            int GetLiveEventPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, bool altDB, string server, string database, BadgeFilterClass filter, ref string arcServe, ref string arcDatabase);
            int GetLiveEventPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, bool altDB, BadgeFilterClass filter);
        #endregion

        #region Existence checks
            /// <summary>
            /// pCurrentObjectId is passed so the operator's own record can be left out of the
            /// duplicate name check.
            /// </summary>
            bool OperatorExists(string pOperatorName, Guid pCurrentObjectId, int pCompanyNumber);
            bool OperatorExists(string pOperatorName, string pOperatorRole, int pCompanyNumber);
            bool OperatorExistsByName(string pOperatorName, int pCompanyNumber);
            /// <summary>
            /// Scoped by the operator as well as the partition id.
            /// </summary>
            bool PartitionExists(Guid pPartitionId, Guid pOperatorId, int pCompanyNumber);
            bool DeviceInPartition(int pCompanyNumber, Guid pObjectId, Guid pCurrentOperator, bool isGlobalAdmin);
            bool RoleExists(Guid pRoleId, int pCompanyNumber);
            bool RoleNameExists(string pRoleName, int pCompanyNumber);
            /// <summary>
            /// Leaves out pExcludeRoleId so a role keeps its own name on edit.
            /// </summary>
            bool RoleNameExists(string pRoleName, Guid pExcludeRoleId, int pCompanyNumber);
            bool DVRServerIPExists(string pDVRServerIP, int pCompanyNumber);
            /// <summary>
            /// No company number is taken.
            /// </summary>
            bool OperatorResponseExists(string desc);
            /// <summary>
            /// Returns the name of the database technology in use.
            /// </summary>
            string GetCurrentDatabaseTechnology();
        #endregion

        #region Host callback
            /// <summary>
            /// Both change flags and the area travel together, so the receiver can tell an area
            /// move apart from an APB setting change for the same badge.
            /// </summary>
            string ApbAreaChanged(int pCompanyNumber, long pBadge, int pFacility, Guid pPersonId, bool pApbAreaChanged, bool pApbChanged, int pApbArea, string pName);
            string InvokeZenmezoCallBack(int pCompanyNumber);
            /// <summary>
            /// Carries only one key, so it suits operations identified by a single number.
            /// </summary>
            string InvokeZenmezoCallBack(int pPnlNo, int pCompanyNumber, bool pIsDelete, int pOperation, int pKey1, bool pSendToAllPanels);
            /// <summary>
            /// The leading bool chooses all panels, and no panel number is passed.
            /// </summary>
            string InvokeZenmezoCallBack(bool pSendToAllPanels, int pCompanyNumber, int pOperation, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5);
            string InvokeZenmezoCallBack(int pCompanyNumber, bool pIsDelete, int pOperation, int pKey1, bool pSendToAllPanels);
            /// <summary>
            /// The panel number comes first here, unlike the overloads after it.
            /// </summary>
            string InvokeZenmezoCallBack(int pPnlNo, int pCompanyNumber, int pOperation, int pKey1, int pKey2, int pKey3, bool pSendToAllPanels);
            /// <summary>
            /// Same int/int leading pair as the overload above it, but here the first int is the
            /// company number and the second the panel. Swapping them still compiles.
            /// </summary>
            string InvokeZenmezoCallBack(int pCompanyNumber, int pPnlNo, int pOperation, int pKey1, int pKey2, int key3, long pKey4, int pKey5, bool pSendToAllPanels);
            /// <summary>
            /// This is the widest callback overload; it is the only one that carries both pIsDelete
            /// and CommunicationMetadata. The others take subsets of the same keys in different
            /// orders: some put pPnlNo first and some pCompanyNumber first, and pKey4 is always
            /// long. Match overloads by name and type, never by position.
            /// </summary>
            string InvokeZenmezoCallBack(int pCompanyNumber, int pPnlNo, bool pIsDelete, int pOperation, int pKey1, int pKey2, int key3, long pKey4, int pKey5, bool pSendToAllPanels, CommunicationMetadata pMetadata);
            /// <summary>
            /// Sends a whole DataSet of changes for one panel in one call instead of one callback
            /// per key.
            /// </summary>
            string ZenmezoCallBackBatch(int pCompanyNumber, int pPnlNo, DataSet ds);
        #endregion

        #region Result sets for event browser
            /// <summary>
            /// Performs a query to return results of all the event types
            /// </summary>
            /// <param name="StatusType"></param>
            /// <param name="pErrString"></param>
            /// <param name="pOperatorId"></param>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            DataSet GetStatusResultSet(EventCats StatusType, int pCompanyNumber, ref string pErrString, System.Guid pOperatorId);

            /// <summary>
            /// Performs a query to return results of all the Lockdown data
            /// </summary>
            /// <param name="pErrString"></param>
            /// <param name="pOperatorId"></param>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            DataSet GetLockdownStatusResultSet(int pCompanyNumber, ref string pErrString, System.Guid pOperatorId);

            /// <summary>
            /// Performs a query to return results of all the FirstIn Data
            /// </summary>
            /// <param name="pErrString"></param>
            /// <param name="pOperatorId"></param>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            DataSet GetFirstInStatusResultSet(int pCompanyNumber, ref string pErrString, System.Guid pOperatorId);

            /// <summary>
            /// Performs a query to return results of all the event types
            /// </summary>
            /// <param name="StatusType"></param>
            /// <param name="pErrString"></param>
            /// <param name="pOperatorId"></param>
            /// <param name="pCompanyNumber"></param>
            /// <returns></returns>
            DataSet GetTelratixStatusResultSet(EventCats StatusType, int pCompanyNumber, ref string pErrString, System.Guid pOperatorId);
        #endregion

        #region Update thick client database: browse database list
            /// <summary>
            /// Get a dataset of communications units to move the communications units to the new database.
            /// </summary>
            /// <param name="pCompanyNumber">The company number to search for.</param>
            /// <param name="pErrString">The error return string.</param>
            /// <param name="pOperatorId">The operator GUID.</param>
            /// <returns>Communications units in databaselist to have their data moved.</returns>
            DataSet GetZenmezoFromDatabaseList(int pCompanyNumber, ref string pErrString, System.Guid pOperatorId);
        #endregion

        #region Update thick client database
            /// <summary>
            /// Gets the com port and panel data for the communications unit specified in order to move the com port and panel data to the new database.
            /// </summary>
            /// <param name="pZenmezoNo">The ZENMEZO number to get the data for.</param>
            /// <param name="pCompanyNumber">The company number to search for.</param>
            /// <param name="pErrString">The error return string.</param>
            /// <param name="pOperatorId">The operator GUID.</param>
            /// <returns>Returns a dataset with the com port and panel data for the communcations unit specified.</returns>
            DataSet GetMComInfo(int pZenmezoNo, int pCompanyNumber, ref string pErrString, System.Guid pOperatorId);
        #endregion

        /// <summary>
        /// Checks APB links
        /// </summary>
        /// <param name="pAreaIn"></param>
        /// <param name="pAreaOut"></param>
        /// <param name="pCompanyNumber"></param>
        /// <param name="pErrString"></param>
        /// <returns>Returns 0 if successful</returns>
        int CheckAPBLinks(int pAreaIn, int pAreaOut, int pCompanyNumber, ref string pErrString);
        /// <summary>
        /// Gets the name of APB area from area no
        /// </summary>
        /// <param name="pAreaNo">The area no of whichname to be returned</param>
        /// <returns>Name of the apb area</returns>
        string GetAPBAreaName(int pAreaNo);

        /// <summary>
        /// Gets the name of lockdown area from area no
        /// </summary>
        /// <param name="pAreaNo">Area no whose Name has to be fetched</param>
        /// <returns>Name of lock down area</returns>
        string GetLockdownAreaName(int pAreaNo);

        /// <summary>
        /// Gets the name of threat level area number
        /// </summary>
        /// <param name="pAreaNo">The Area No whose name is to be found</param>
        /// <returns>Retrieved name of threat level area</returns>
        string GetThreatLevelName(int pAreaNo);

        #region Area lockdown actions
            /// <summary>
            /// Get active apb area list
            /// </summary>
            /// <param name="pOperatorId"></param>
            /// <returns></returns>
            DataSet GetActiveLockdownArea(System.Guid pOperatorId);
            /// <summary>
            /// Get the information of a lockdown area
            /// </summary>
            /// <param name="pAreaNo"></param>
            /// <returns></returns>
            DataSet GetLockdownArea(int pAreaNo);
        #endregion

        /// <summary>
        /// TELRATIX Lookup for 8003 devices, Threat Level
        /// </summary>
        /// <param name="pPnl">Panel number</param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        DataSet GetPanelThreatLevel(int pPnl, int pCompanyNumber);

        /// <summary>
        /// TELRATIX Lookup for 8003 devices, Threat Level
        /// </summary>
        /// <param name="threatlevel"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        DataSet ThreatLevelAreaCheck(int threatlevel, int pCompanyNumber);

        /// <summary>
        /// Test Reader by threat level
        /// </summary>
        /// <param name="ZENMEZONo"></param>
        /// <param name="threatlevel"></param>
        /// <param name="isPanel"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        DataSet ThreatLevelReaderList(int ZENMEZONo, int threatlevel, bool isPanel, int pCompanyNumber);

        /// <summary>
        /// Starts a chunked query under a caller-chosen session id and returns the packet count,
        /// with the total byte size as an out value. The caller then reads that many packets with
        /// SqlQueryChunkGetNextPacket using the same id.
        /// </summary>
        long SqlQueryChunkReturnNumberOfPacket(string pQuery, QueryParamList paramList, Guid sessionid, out long totalNumberOfByte);
        /// <summary>
        /// Returns the next packet for a session opened by SqlQueryChunkReturnNumberOfPacket.
        /// Packets come back in sequence, so call this exactly as many times as the count that was
        /// returned, with the same session id.
        /// </summary>
        byte[] SqlQueryChunkGetNextPacket(Guid sessionid );

        #region Reports Methods
        /// <summary>
        /// Lookup data for a named report, filtered by operator.
        /// </summary>
        DataSet GetReportLookUpData(string reportName, Guid operatorID);

        #region Persistent Query Methods

        /// <summary>
        /// showAll together with AccGrp1 and AccGrp2 set the range.
        /// </summary>
        DataSet GetDataForAccessGroupReport(bool showAll, int AccGrp1, int AccGrp2, Guid OperatorId, QueryParamList TimeFormatQueryParm, Guid partitionID);
        /// <summary>
        /// minutes is a double, so fractional thresholds are allowed.
        /// </summary>
        DataSet GetDataForAttendanceReport(long badge, DateTime from, DateTime to, double minutes, Guid OperatorId, QueryParamList TimeFormatQueryParam, Guid partitionID);
        DataSet GetTimeAndAttendanceParameterData(string query, Guid paramList);
        /// <summary>
        /// readersID is a table of reader ids; serverName and databaseName select the source
        /// database.
        /// </summary>
        DataSet GetDataForTimeAndAttendanceReport(string reportName, DataTable readersID, string customField, string customValue, DateTime dateFrom, DateTime dateTo, string orderByColumn, bool includeAPB, string serverName, string databaseName, Guid OperatorID, Guid partitionID);
        DataSet GetActivityLinksParameterData(string reportName, Guid operatorID);
        DataSet GetDataForLinkReport(string reportName, int panelID, int eventType, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID);
        DataSet GetDataForReport(string reportName, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID);
        DataSet GetDataForReaderReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, bool isElevatorReport, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID);
        DataSet GetDataForPanelReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID);
        DataSet GetDataForInputReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID);
        DataSet GetDataForRelayReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID);
        DataSet GetDataForCompositeReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID);
        DataSet GetDataForTelratixPanelReport(string reportName, int nPanelID, Guid operatorID, Guid partitionID);
        DataSet GetDataForActivityLinkReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID);
        /// <summary>
        /// Unlike its neighbours, this report takes no partition id.
        /// </summary>
        DataSet GetDataForCategoryCountersReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, Guid operatorID, QueryParamList TimeFormatQueryParm);
        /// <summary>
        /// filtercode and the fields table choose which in-list rows come back.
        /// </summary>
        DataSet GetInListFor(string reportName, int fieldID, DataTable fields, int filtercode, string liveEventDBName, System.Guid operatorID, System.Guid partitionID);
        /// <summary>
        /// This overload filters by role, not by operator and partition.
        /// </summary>
        DataSet GetInListFor(string reportName, string liveEventDBName, System.Guid roleID);
        DataSet GetInList(string liveEventDBName);
        DataSet GetInListForOperator(string liveEventDBName, Guid operatorID);
        DataSet GetInListWithPanelReader(string liveEventDBName);

        #endregion

        /// <summary>
        /// Removes one badge from the in-list for an area, audited with the operator and
        /// workstation.
        /// </summary>
        string RemoveBadgeFromInlist(long pBadge, int pFacility, int pCompanyNumber, System.Guid pOperatorId, string pWorkstationId, int pAreaNo);


        /// <summary>
        /// isFromUserFieldTable selects where the named value is read from.
        /// </summary>
        DataTable GetUserField(DataTable inlist, string UserFieldNameValue, bool isFromUserFieldTable, Guid operatorID);

        /// <summary>
        /// UTCOffset and is24HourFormat only shape the output times.
        /// </summary>
        DataSet GetDataForTimeSchedulesReport(string reportName, bool is24HourFormat, Guid operatorID, int UTCOffset, Guid partitionID);
        DataSet GetDataForSystemSettingsReport(string reportName, string machineName, Guid operatorID, QueryParamList TimeFormatQueryParm, string WorkStationType);
        DataSet GetDataForLockSettingsReport(string reportName, string machineName, Guid operatorID);
        DataSet GetDataForOperatorsReport(string reportName, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid partitionID);
        /// <summary>
        /// Panel and link bounds are nullable; null leaves that side of the range open.
        /// </summary>
        DataSet GetDataForLinksReport(string reportName, int? panelIDFrom, int? panelIDTo, int? linkIDFrom, int? linkIDTo, Guid linkID, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid partitionID);

        /// <summary>
        /// alternateServerInfo can point the audit query at another server.
        /// </summary>
        DataSet GetDataForAuditTrailReport(string reportName, DateTime dateFrom, DateTime dateTo, Guid OperatorId, bool IsAdmin, QueryParamList TimeFormatQueryParm, string alternateServerInfo, Guid partitionID);

        DataSet GetReaderAccessListReport(string reportName, int panelID, int readerID, Guid operatorID, Guid PartitionID);
        DataSet GetAccessGroupListReport(string reportName, int agID, Guid operatorID, Guid PartitionID);
        /// <summary>
        /// The badge id is ulong here, not long as in the rest of the contract.
        /// </summary>
        DataSet GetBadgeHolderNameReport(string reportName, ulong badgeID, Guid operatorID, Guid PartitionID);
        DataSet GetPersonnelBadgeReport(string reportName, Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid PartitionID);
        DataSet GetPersonnelBadgeReportAll(string reportName, Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid PartitionID);
        DataSet GetUserFieldBadgeReport(string reportName, Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid PartitionID);
        DataSet GetCompressedBadgeReport(string reportName, Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid PartitionID);

        /// <summary>
        /// Returns named queries for the report, keyed by string.
        /// </summary>
        Dictionary<string, string> allQueryForEvents(string reportName);

        DataSet GetDataForHolidaysReport(string reportName, Guid operatorID, QueryParamList TimeFormatQueryParam);

        #endregion
        /// <summary>
        /// The three colours are ref and are set by the callee.
        /// </summary>
        void SqlXmlPathName(ref System.Drawing.Color _Green, ref System.Drawing.Color _White, ref System.Drawing.Color _DarkBlue);

        DataTable BuildFieldColumnDataTable(string tableName);
        DataTable BuildFieldColumnDataTableForAdvanceSearch(string tablename);
        /// <summary>
        /// Tests a query against the linked server; the result is true or false, with details in
        /// pErrString.
        /// </summary>
        bool TestQuery(string linkedServer, ref string pErrString, int pCompanyNumber);
        /// <summary>
        /// Number of privileges held by the role.
        /// </summary>
        int GetPrivilegeCount(Guid pRoleId, int pCompanyNumber);

        #region Security Privilege Support check
        /// <summary>
        /// Gets the field security levels for a screen, if none has been entered yet will create them with default wviewable values for the role id
        /// </summary>
        /// <param name="pCompanyNumber">The company number</param>
        /// <param name="roleId">The role id to create with if no records are found</param>
        /// <param name="screenKey">The screenkey</param>
        /// <returns>Dictionary that has fieldname and security level for all fields</returns>
        Dictionary<string, FieldSecurityLevel> GetFieldSecurityLevelForScreen(int pCompanyNumber, Guid roleId, string screenKey);

        /// <summary>
        /// Gets the security level that corresponds to the screen, domain type and field combination passed
        /// </summary>
        /// <param name="pCompanyNumber">The company to search in</param>
        /// <param name="roleId">The role id of the table</param>
        /// <param name="screenKey">The screen key</param>
        /// <param name="pErrString">The error string to populate on error</param>
        /// <returns>If the resultset has values security level is the int 0,1,2 as a object, if not a resultset with no rows</returns>
        DataSet GetSecurityLevel( int pCompanyNumber, Guid roleId, string screenKey, ref string pErrString );
        #endregion

        #region Telratix Integration
            /// <summary>
            /// Add a server telratix command
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <param name="iAlarmPanelID"></param>
            /// <param name="iCommandType"></param>
            /// <param name="iAreaNumber"></param>
            /// <param name="iZoneNumber"></param>
            /// <param name="iUserNumber"></param>
            /// <param name="iFacility"></param>
            /// <param name="iBadge"></param>
            /// <returns></returns>
            string AddTelratixServerCommand(int pCompanyNumber, int iAlarmPanelID, int iCommandType, int iAreaNumber, int iZoneNumber, int iUserNumber, int iFacility, long iBadge);

            /// <summary>
            /// Update Request Central Station the authority table: In case Clone=1, it update Auth_Next by pNextAutho.
            ///                                                     In case Clone=0, it update NoClone0 and DataDisplayed by pNextAutho.
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <param name="pCentralStationId"></param>
            /// <param name="pWorkStationId"></param>
            /// <param name="pNextAutho"></param>
            /// <param name="pNoClone0"></param>
            /// <param name="pClone1"></param>
            /// <param name="pActionLink"></param>
            /// <returns></returns>
            string AddCentralStationAutho(int pCompanyNumber, Guid pCentralStationId, int pWorkStationId, string pNextAutho, int pNoClone0, int pClone1, int pActionLink);

            /// <summary>
            /// deviceType picks which device table the status goes to.
            /// </summary>
            string UpdateTelratixDeviceStatus(int pCompanyNumber, int deviceType, int alarmPanelID, int deviceID, int deviceStatus);
            /// <summary>
            /// doAdd chooses between adding and updating with the same arguments.
            /// </summary>
            string AddCentralStation(int pCompanyNumber, string pServerName, string pIPAddress, string pAccountNumber, Guid pOperatorId, string pWorkStationId, string pMACAddress, string pId, bool doAdd);
            string UpdateCentralStation(int pCompanyNumber, QueryParamList param);
            string DeleteCentralStation(int pCompanyNumber, Guid pCentralStationId, Guid pOperatorId, string pWorkStationId, string pServerName);
            /// <summary>
            /// Checks if central station already exists.
            /// </summary>
            /// <param name="pCat"></param>
            /// <param name="pStatus"></param>
            /// <param name="pWorkStation"></param>
            /// <param name="pFacility"></param>
            /// <param name="pBadge"></param>
            /// <param name="pCentralStationId"></param>
            /// <param name="pPnlNo"></param>
            /// <param name="pDeviceNo"></param>
            /// <param name="pCompanyNumber"></param>
            /// <param name="caObjectID"></param>
            /// <returns>If central station exists return true</returns>
            bool CentralStationExists(int pCat, int pStatus, int pWorkStation, int pFacility, long pBadge, Guid pCentralStationId, int pPnlNo, int pDeviceNo, int pCompanyNumber, Guid caObjectID);

            /// <summary>
            /// Definition table for one alarm panel type.
            /// </summary>
            DataTable TelratixAlarmPanelDef(int pPanelType, int pCompanyNumber);
        #endregion

        /// <summary>
        /// Request to enable a lock down
        /// </summary>
        /// <param name="pIsLockDown"></param>
        /// <param name="pArea"></param>
        /// <param name="pOperatorId"></param>
        /// <param name="actByOper"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        string RequestLockDown(bool pIsLockDown, int pArea, System.Guid pOperatorId, bool actByOper, int pCompanyNumber);
        /// <summary>
        /// Thread method to request apb area locks to go into lock down
        /// </summary>
        /// <param name="pAreaNo"></param>
        /// <param name="pIsLockdown"></param>
        /// <param name="pOperatorId"></param>
        /// <param name="pWorkstationId"></param>
        /// <param name="pCompanyNumber"></param>
        /// <param name="sendToZENMEZO"></param>
        /// <returns></returns>
        string RequestAPBAreaLockDown(int pAreaNo, bool pIsLockdown, Guid pOperatorId, string pWorkstationId, int pCompanyNumber, bool sendToZENMEZO);

        /// <summary>
        /// Activate the threat level(s) sent
        /// </summary>
        /// <param name="pThreatLevel">Sent from Main form as bitmask of ints</param>
        /// <param name="pCompanyNumber"></param>
        /// <param name="pWorkstationId"></param>
        /// <param name="pOperatorId"></param>
        /// <returns></returns>
        string RequestActivateThreatLevel(int pThreatLevel, int pCompanyNumber, string pWorkstationId, Guid pOperatorId);
        /// <summary>
        /// DeActivate the threat level(s) sent
        /// </summary>
        /// <param name="pThreatLevel">Sent from Main form as bitmask of ints</param>
        /// <param name="pCompanyNumber"></param>
        /// <param name="pWorkstationId"></param>
        /// <param name="pOperatorId"></param>
        /// <returns></returns>
        string RequestDeActivateThreatLevel(int pThreatLevel, int pCompanyNumber, string pWorkstationId, Guid pOperatorId);

        /// <summary>
        /// Get active threat level
        /// </summary>
        /// <param name="pCompanyNumber"></param>
        /// <param name="pOperatorId"></param>
        /// <returns></returns>
        List<ThreatLevelList> GetActiveThreatLevel(int pCompanyNumber, Guid pOperatorId);
        /// <summary>
        /// Threat levels that are active for one lockdown area.
        /// </summary>
        DataSet GetActiveThreatLevelByLockdownArea(int pLockdownArea, int pCompanyNumber);
        string GetOperatorName(Guid pOperatorId, int pCompanyNumber);
        /// <summary>
        /// Event count configured for the operator's view.
        /// </summary>
        int GetOperatorViewEventCount(Guid pOperatorId, int pCompanyNumber);

        #region Archive settings method
        /// <summary>
        /// Sets the archive settings for specified company number
        /// </summary>
        /// <param name="pCompanyNumber">The company number</param>
        /// <param name="param">Parameters for updating or insertion</param>
        /// <returns></returns>
        string SetArchiveSettings(int pCompanyNumber, QueryParamList param);

        /// <summary>
        /// Gets the archive settings for specified company number
        /// </summary>
        /// <param name="pCompanyNumber">The company number</param>
        /// <param name="pErrString">The output error string</param>
        /// <returns></returns>
        DataSet GetArchiveSettings(int pCompanyNumber, ref string pErrString);

        /// <summary>
        /// Gets the databases present for the selected database server for a CPVC
        /// </summary>
        /// <param name="pCompanyNumber">The company number</param>
        /// <param name="pErrString">The output error string</param>
        /// <returns></returns>
        DataSet GetDatabaseList(int pCompanyNumber, ref string pErrString);
        #endregion

        #region License Managment
            /// <summary>
            /// Returns the panel type code for new panels.
            /// </summary>
            int GetNewPanelType();

            void SetLanguageId(int languageId);

            /// <summary>
            /// Stores the lookup and notification strings together.
            /// </summary>
            void SetLookupHash(string pLookup, string pNotification);
            /// <summary>
            /// Check the individual database against the allowed maximum values
            /// </summary>
            /// <param name="pQuery"></param>
            /// <param name="pCompanyNumber"></param>
            /// <param name="pErrString"></param>
            /// <param name="pWriteData"></param>
            /// <param name="maxCount"></param>
            /// <param name="param"></param>
            /// <returns></returns>
            bool CheckLicenseLimit(string pQuery, int pCompanyNumber, ref string pErrString, BusinessLayerDataClass pWriteData = null, int maxCount = 0, string param = "");
            /// <summary>
            /// Details of the current license.
            /// </summary>
            LicenseDetails GetLicenseDetails();
            /// <summary>
            /// The optional param defaults to empty, so older callers pass nothing for it.
            /// </summary>
            bool isValidLicense(string pQuery, ref string pErrString, string param = "");
            /// <summary>
            /// Refresh the license
            /// </summary>
            /// <returns></returns>
            bool RefreshLicense();
        #endregion
        #region Main Database access 
            #region SqlQuery method
            /// <summary>
            /// Use the Stored Procedure for Raw query
            /// sp_RawQuery @RawQuery=N'..'
            /// </summary>
            /// <param name="queryString"></param>
            /// <param name="spParams"></param>
            /// <returns></returns>
            string DBExecRawQueryCommand(string queryString, QueryParamList spParams);
            #endregion

            /// <summary>
            /// Execute a database command
            /// </summary>
            /// <param name="queryName"></param>
            /// <param name="spParams"></param>
            /// <returns></returns>
            string DBExecCommand(string queryName, QueryParamList spParams);

            /// <summary>
            /// Execute a database command in a transaction
            /// </summary>
            /// <param name="queryName"></param>
            /// <param name="spParams"></param>
            /// <returns></returns>
            string DBExecCommandInTranaction(string queryName, QueryParamList spParams);

        #endregion

        #region PhotoPortrait Support
            /// <summary>
            /// Get the persongUID from the Persons table by badge and facility
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <param name="badge"></param>
            /// <param name="facility"></param>
            /// <param name="pErrString"></param>
            /// <returns>Guid - PersonGuid</returns>
            Guid GetPersonGuid(int pCompanyNumber, long badge, int facility, ref string pErrString);

            /// <summary>
            /// Get the PersonGuid from the Badges table by Badge's guid
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <param name="g"></param>
            /// <param name="pErrString"></param>
            /// <returns>DataSet - badge info as result, not empty and not null in case of success</returns>
            DataSet GetBadgeFromGuid(int pCompanyNumber, Guid g, ref string pErrString);

            /// <summary>
            /// Get the badge info from the Badges table by PIVI
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <param name="pivi"></param>
            /// <param name="pErrString"></param>
            /// <returns>DataSet - badge info as result, not empty and not null in case of success</returns>
            DataSet GetBadgeFromPivi(int pCompanyNumber, string pivi, ref string pErrString);

            /// <summary>
            /// Get the number of badges assigned to a person
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <param name="pPersonId"></param>
            /// <param name="pErrString"></param>
            /// <returns>long - Number of the badges</returns>
            long PersonBadgeCount(int pCompanyNumber, Guid pPersonId, ref string pErrString);

        #endregion

        #region Creates a new lookup item
        /// <summary>
        /// Checks to see if the company table selected already exists, if not it will insert it into the database.
        /// </summary>
        /// <param name="pColName">The company column name</param>
        /// <param name="pDisplayName">The company display name</param>
        /// <param name="pNewId">The ref new id value</param>
        /// <param name="pCompanyNumber">The company number</param>
        /// <returns>Error string</returns>
        /// <remarks>
        /// NOTE: Convert all the database tables to GUID from now on so this method is only used 
        /// by the edit forms for backward compatability. This will throw an error if the caller
        /// does not have a roleid setting that is either "Yes" or "LocalAdmin | Create".
        /// </remarks>
        string CheckAddLookup(string pColName, string pDisplayName, ref int pNewId, int pCompanyNumber);
        #endregion

        #region Start/Stop Database and Event Viewer Services
            /// <summary>
            /// aType selects what is archived.
            /// </summary>
            string ManualArchive(string server, string database, ArchiveType aType);

            /// <summary>
            /// When allEvents is false, eventDate is the cut-off; archiveCount returns the number
            /// of rows moved.
            /// </summary>
            string ManualArchiveEvents(string server, string database, bool allEvents, DateTime eventDate, int IncludePhoto, Guid OperatorId, string pPartitionID, string pWorkStation, ref int archiveCount);

            /// <summary>
            /// Counterpart to ManualArchive, taking the same server, database and type.
            /// </summary>
            string ManualRestore(string server, string database, ArchiveType aType);
            /// <summary>
            /// Reads live events from the given server and database with the badge filter.
            /// </summary>
            DataSet GetAlternateLiveEventResultSet(string server, string database, string queryName, QueryParamList paramList, int CompanyNumber, ref string errString, BadgeFilterClass filter);
        #endregion

        #region Culture settings
            /// <summary>
            /// Get language/culture nummber
            /// </summary>
            /// <param name="OperatorId"></param>
            /// <returns></returns>
            int GetCultureNumberForSQLServer(Guid OperatorId);
        #endregion

        #region Systems Health Report
            /// <summary>
            /// Deletes a facility map point that has been assigned an zenmezo
            /// </summary>
            /// <param name="mapPointid"></param>
            void DeleteFacilityMapPoint(int mapPointid);

            /// <summary>
            /// Given a path to an xml file it will parse based on the schema defined in the config file for the needed operation and will return a schema
            /// if it was successful otherwise it will return null, 2012-01-25
            /// </summary>
            /// <param name="fileName"></param>
            /// <returns></returns>
            SystemHealthReportSchema GetSystemHealthReportSchema(string fileName);
            /// <summary>
            /// Given a schema will perform the needed queries and will return a dataset with the schema definition with the nodes populated with the needed data,2012-01-27
            /// </summary>
            /// <param name="schema"></param>
            /// <returns></returns>
            DataSet GetSystemHealthResult(SystemHealthReportSchema schema);

            /// <summary>
            /// Gets the panel type detail for a panel.
            /// </summary>
            /// <param name="panelNo"></param>
            /// <returns></returns>
            DataSet GetPanelTypeDetail(int panelNo);
            /// <summary>
            /// Determines if the workstation that is using this method can connect to the sql server at its db host value, 2012-03-16
            /// </summary>
            /// <returns></returns>
            bool IsServerConnected();
            /// <summary>
            /// Determines if the SQLSERVER that is specified is a full blown service or it is an express edition, 2012-03-20
            /// </summary>
            /// <returns></returns>
            bool IsFullSQLServer(string sqlserver);
            /// <summary>
            /// Determines if a record for a panel type exists in the table, 2012-03-26
            /// </summary>
            /// <returns></returns>
            int CheckSize(string server, string database, string TableName );
        #endregion

            /// <summary>
            /// Check-in for one client type and UNC name; returns whether it was accepted.
            /// </summary>
            bool KeepAliveCheckIn( ClientAppType clientType, string uncName );

            /// <summary>
            /// Gets the panel upload/download types 
            /// </summary>
            /// <returns></returns>
            DataSet GetPanelTypes();


            /// <summary>
            /// hasChanged is ref and is set when the panel schedule rows changed.
            /// </summary>
            void InsertUpdatePanelTimeSchdule( int pCompanyNumber, int pPanelNo, string pLastWorkstation, ref bool hasChanged);
            /// <summary>
            /// Same hasChanged pattern for holidays.
            /// </summary>
            void InsertUpdatePanelHoliday( int pCompanyNumber, int pPanelNo, string pLastWorkstation, ref bool hasChanged);
            /// <summary>
            /// Note the parameter spelling; it returns the holidays assigned to the panel.
            /// </summary>
            DataSet GetAssignedHoidays( int pCompanyNumber, int pPanelNo );

            /// <summary>
            /// isBadgeNumberChanged tells the callee that the badge number in pWriteData differs
            /// from the stored one.
            /// </summary>
            List<int> GetAllAccessGroupForTheBadge(BusinessLayerDataClass pWriteData,bool isBadgeNumberChanged);

            /// <summary>
            /// Get distinct panelnos that contains AG numbers
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <param name="strAGNos">AG nos that is split by commas</param>
            /// <returns></returns>
            DataSet GetPanelNosByAccessGroup( int pCompanyNumber, string strAGNos, ref string returnStr );

            /// <summary>
            /// Update Indicator of unused badge disable and enable in DB audit
            /// </summary>
            /// <param name="pCompanyNumber"></param>
            /// <param name="operatorID"></param>
            /// <param name="personID"></param>
            /// <param name="facility"></param>
            /// <param name="badge"></param>
            /// <param name="badgeCaObjectId"></param>
            /// <param name="autoBadgeOperationType"></param>
            /// <param name="stringUnusedBadgeAuto"></param>
            /// <returns></returns>
            string UpdateDbAuditForUnusedBadgeEnableDisable(int pCompanyNumber, System.Guid operatorID, System.Guid personID, int facility, long badge, System.Guid badgeCaObjectId, int autoBadgeOperationType, string stringUnusedBadgeAuto);
    }
}
