/*
 * Forwards requests from client screens (locks, gateways, maps, schedules, threat levels,
 * lockdowns, modems, audit) to the remote business-layer object _mbl, adding ClientData context
 * such as CompanyNumber, the current operator id, WorkStationName or Settings.LocalMachineUNCName.
 * Nearly every method first calls EnsureConnectionSetup(false, false) and throws
 * MBLConnectionException when it returns false; the LogAudit overloads instead skip the call and
 * return null. Inside the try, a failed remote call sets the shared static flag bConnectionSetup
 * to false and the method returns a fallback such as null, string.Empty, 0, false, an empty
 * DataSet or the exception message. GetMapSettingsOperator has no try, so its exceptions reach the
 * caller.
 */
using System;
using VelriRex.KnownObjects;


namespace VelriRex.BL.ClientDataHandler
{
    /// <summary>
    /// Summary description for ClientData.
    /// This class is a singleton, with all members static.
    /// </summary>
    #region *** public class ClientData ***
    public partial class ClientData
    {
        #region ********** Hardware_LockSideForm Methods **********

        /// <summary>
        /// Sends param with ClientData.CompanyNumber appended and returns the server's string as
        /// is. A null result cannot be told apart from a null the server itself returned, so
        /// callers who need to know about failure must also check bConnectionSetup.
        /// </summary>
        public static string UpdateLockStatusBattery(QueryParamList param)
        {
            // The connection check sits outside the try block, so MBLConnectionException reaches
            // the caller instead of being turned into a null result by the catch below.
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.UpdateLockStatusBattery(param, ClientData.CompanyNumber);
            }
            catch (Exception)
            {
                // The exception is discarded. The only trace of the failure is the cleared static
                // flag, which every method in this class shares.
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Scoped by ClientData.CompanyNumber. It has the same contract as UpdateLockStatusBattery:
        /// null on a failed remote call, exception if no connection.
        /// </summary>
        public static string DeleteLockStatusByPanel(QueryParamList param)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.DeleteLockStatusByPanel(param, ClientData.CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Server string on success, null if the remote call throws.
        /// </summary>
        public static string  AddNewLock(QueryParamList param)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.AddNewLock(param, ClientData.CompanyNumber);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Forwards the same QueryParamList shape as AddNewLock, company-scoped, with null as the
        /// failure value.
        /// </summary>
        public static string UpdateNewLock(QueryParamList param)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.UpdateNewLock(param, ClientData.CompanyNumber);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Replaces a lock record on the server side. Like the other lock writers, it returns null
        /// when the remote call throws.
        /// </summary>
        public static string ReplaceLockRecord(QueryParamList param)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.ReplaceLockRecord(param, ClientData.CompanyNumber);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Adds a reader for a lock through the same param-plus-CompanyNumber pattern. Failure
        /// gives null and clears bConnectionSetup.
        /// </summary>
        public static string AddNewLockReader(QueryParamList param)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.AddNewLockReader(param, ClientData.CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Panel and reader numbers go through as plain ints together with CompanyNumber. This
        /// method does no range check on them.
        /// </summary>
        public static string EnableReader(int pnlno, int rdr)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.EnableReader(pnlno, rdr, ClientData.CompanyNumber);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Unlike the other lock methods in this region, only the lock id is sent, without
        /// CompanyNumber. A failed call returns string.Empty instead of null.
        /// </summary>
        public static string DeleteNewLock(string LockId)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.DeleteNewLock(LockId);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                // A caller that tests only for null will not notice a failure here, because the
                // fallback is an empty string.
                return string.Empty;
            }
        }
        #endregion

        #region ********** WirelessGateway_Lock Methods **********

        /// <summary>
        /// Takes no arguments and sends no company number. The whole clearing request is left to
        /// the server call.
        /// </summary>
        public static string EmptyGatewayStatusTable()
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.EmptyGatewayStatusTable();
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// The MAC address string is passed unchanged. This method neither validates nor normalizes
        /// it.
        /// </summary>
        public static string DeleteGatewayStatus(string MacAddress)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.DeleteGatewayStatus(MacAddress);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Keyed only by panel number, with no company number. Failure returns null.
        /// </summary>
        public static string DeleteLockStatus(int pnlNo)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.DeleteLockStatus(pnlNo);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// The repeater is identified by the three values hcsno, comport and id, sent in that
        /// order.
        /// </summary>
        public static string DeleteRepeaterStatus(int hcsno, int comport, string id)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.DeleteRepeaterStatus(hcsno, comport, id);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Returns 0 when the remote call throws, so a failure reads the same as a gateway with no
        /// locks. For example, a call for comport 3 that fails returns 0, and only the cleared
        /// bConnectionSetup shows the difference.
        /// </summary>
        public static int LockCountForGateway(int comport)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.LockCountForGateway(comport);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return 0;
            }
        }

        /// <summary>
        /// Returns false on failure. A caller cannot tell a failed call from a negative check
        /// result without looking at bConnectionSetup.
        /// </summary>
        public static bool CheckPanelByAddressComZenmezo(int pnl, int address, int comport, int hcsno, bool addingNew)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // The five arguments are sent in declaration order. addingNew is forwarded
                // unchanged for the server to interpret.
                return _mbl.CheckPanelByAddressComZenmezo(pnl, address, comport,hcsno, addingNew);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return false;
            }
        }

        /// <summary>
        /// A failed call returns false, which reads the same as the address not being assigned.
        /// </summary>
        public static bool LockAddressAssigned(int address, int comport, int hcsno)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.LockAddressAssigned(address, comport, hcsno);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return false;
            }
        }

        /// <summary>
        /// Sends hcsno, comport and rf as separate ints ahead of the param list. No company number
        /// is added.
        /// </summary>
        public static string UpdateRepeaterStatus(int hcsno, int comport, int rf, QueryParamList param)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.UpdateRepeaterStatus(hcsno, comport, rf, param);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Keyed by the MAC address string plus a param list. Failure returns null.
        /// </summary>
        public static string UpdateGatewayStatus(string MACAddress, QueryParamList param)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.UpdateGatewayStatus(MACAddress, param);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Only the param list is sent, with no company number.
        /// </summary>
        public static string UpdateIPAddress(QueryParamList param)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.UpdateIPAddress(param);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// A failure returns false, which reads the same as the port not being available.
        /// </summary>
        public static bool GetAvailableComPort(int comport, int ZENMEZONo)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.GetAvailableComPort(comport, ZENMEZONo);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
                return false;
            }
        }

        /// <summary>
        /// Unlike UpdateComPort and UpdateWirelessComPort below, this sends p1 without
        /// CompanyNumber.
        /// </summary>
        public static string AssignComPort(QueryParamList p1)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.AssignComPort(p1);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Adds CompanyNumber to p1. Failure returns null and clears bConnectionSetup.
        /// </summary>
        public static string UpdateComPort(QueryParamList p1)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.UpdateComPort(p1, ClientData.CompanyNumber);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// The wireless counterpart of UpdateComPort, with the same arguments and the same
        /// null-on-failure contract.
        /// </summary>
        public static string UpdateWirelessComPort(QueryParamList p1)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.UpdateWirelessComPort(p1, ClientData.CompanyNumber);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Keyed only by panel number. Failure returns null.
        /// </summary>
        public static string DeleteReader(int pnlno)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.DeleteReader(pnlno);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Sends comport and hcsno in that order, with no company number.
        /// </summary>
        public static string DeleteLocks(int comport, int hcsno)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.DeleteLocks(comport,hcsno);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Passes the MAC address string through unchanged. Failure returns null.
        /// </summary>
        public static string ClearComFromMac(string MACAddress)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.ClearComFromMac(MACAddress);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        #endregion



        #region ********** Panel Download_OvernightBadgeDownload Methods **********

        /// <summary>
        /// Convenience overload. It forwards with no modified-lock panel list (null) and
        /// pIsSuppressAlert false, so the connection check happens in the overload below.
        /// </summary>
        public static void DownloadBadgesForPanels(
            int pAGrpNo
            , System.Collections.ArrayList pPanelList
            )
        {
            DownloadBadgesForPanels(pAGrpNo, pPanelList, null, false);
        }

        
        /// <summary>
        /// Returns nothing. A failed download is swallowed, and only the cleared bConnectionSetup
        /// records it.
        /// </summary>
        public static void DownloadBadgesForPanels(
            int pAGrpNo
            , System.Collections.ArrayList pPanelList
            , System.Collections.Generic.List<int> pModifiedLockPnls
            , bool pIsSuppressAlert
            )
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // CompanyNumber is placed second, between the access group number and the panel
                // list, to match the remote signature.
                _mbl.DownloadBadgesForPanels(pAGrpNo, ClientData.CompanyNumber, pPanelList, pModifiedLockPnls, pIsSuppressAlert);
            }
            catch (System.Exception)
            {
                bConnectionSetup = false;
            }
        }
        #endregion
     
        #region ********** PanelEditor Methods **********
        /// <summary>
        /// Method returns device number, category and status for a panel a specific operator is assigned to.
        /// </summary>
        public static void OperatorInstructLinkFromGuid( System.Guid pObjectId, ref int pPnlNo, ref int pCat, ref int pDeviceNo, ref int pStatus )
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // The four ref values are passed straight through, so the server's values reach
                // the caller's variables.
                _mbl.OperatorInstructLinkFromGuid( pObjectId, ref pPnlNo, ref pCat, ref pDeviceNo, ref pStatus, ClientData.CompanyNumber );
            }
            catch (Exception )
            {
                // The ref arguments are not reset here. After a failure the caller should not rely
                // on them and can check bConnectionSetup instead.
                bConnectionSetup = false;
            }
        }
        #endregion


        #region ********** MapManager2 Methods **********

        /// <summary>
        /// Returns the exception text when the remote call fails. The operator id and the UNC name of the local
        /// machine are sent along with the delete.
        /// </summary>
        public static string DeleteMap(System.Guid mapUid, int mapId)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            string queryResult = null;
            try
            {
                // CurrentOperator is read without a null check. If it is null, the
                // NullReferenceException is caught below and its message becomes the return value.
                queryResult = _mbl.DeleteMap(mapUid, mapId, ClientData.CurrentOperator.OperatorId, ClientData.Settings.LocalMachineUNCName);
            }
            catch (Exception ex) 
            {
                bConnectionSetup = false;
                queryResult = ex.Message;
            }
            // Both success and failure come back as a string, so callers have to tell a server
            // result from exception text by its content.
            return queryResult;
        }

        #endregion

        #region ********** MapDisplay Methods **********

        /// <summary>
        /// A failure here clears bConnectionSetup and is not otherwise
        /// reported.
        /// </summary>
        public static void UpdateMapDisplayLocation(string pLocNSize, string pfield)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // This call sends ClientData.WorkStationName as the location identifier, where the
                // map delete and threat-level methods send LocalMachineUNCName. currentOperator is
                // read without a null check.
                _mbl.UpdateMapDisplayLocation(pLocNSize, pfield, ClientData.currentOperator.OperatorId, ClientData.WorkStationName);
            }
            catch (Exception ) { bConnectionSetup = false; }
        }
        #endregion

        #region ********** MapManager2 Methods **********

        /// <summary>
        /// The server fills result through the ref argument. On failure nothing is written to it
        /// here, so it keeps the value the caller passed in.
        /// </summary>
        public static void RenameMap(String mapName, Guid mapUId, ref string result)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.RenameMap(mapName, mapUId, ref result, ClientData.CompanyNumber );
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
            }
        }
        #endregion

        #region ********** ActiveAlertsDisplay Methods **********

        /// <summary>
        /// errString is passed by ref for the server to fill. A thrown exception does not write to
        /// it, so on failure it keeps the caller's value.
        /// </summary>
        public static void UpdateThreatLevel(
            int level
            , ref string errString
            )
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.UpdateThreatLevel(level, ref errString, ClientData.CompanyNumber );
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
        }

        #endregion

        #region ********** ThreatLevelManager Methods **********

        /// <summary>
        /// Sends the operator id and LocalMachineUNCName instead of a company number. Failures are
        /// silent apart from the cleared flag.
        /// </summary>
        public static void UpdateThreatLevelCategory(
            int pCat
            , String pName
            )
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.UpdateThreatLevelCategory(
                    pCat
                    , pName
                    , ClientData.currentOperator.OperatorId
                    , ClientData.Settings.LocalMachineUNCName 
                    );
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
        }

        /// <summary>
        /// pAllowDeny is forwarded as is. errString comes back from the server only when the call
        /// completes, since the catch leaves it untouched.
        /// </summary>
        public static void UpdateThreatLevelAccess(
            int pThreatId
            , bool pAllowDeny
            , ref String errString
            )
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.UpdateThreatLevelAccess(
                    pThreatId
                    , pAllowDeny
                    , ref errString
                    , ClientData.currentOperator.OperatorId
                    , ClientData.Settings.LocalMachineUNCName 
                    );
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
        }

        /// <summary>
        /// Reads the static companyNumber member directly instead of the CompanyNumber property
        /// used elsewhere in this file.
        /// </summary>
        public static void SetTLAssignedCategory(int pTL
            , int pCatNo)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.SetTLAssignedCategory(pTL, pCatNo, companyNumber);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
            }
        }
        #endregion

        #region ********** MapOptions Methods **********

        /// <summary>
        /// This method has no try block. Any exception from the remote call reaches the caller, and
        /// bConnectionSetup stays as it was.
        /// </summary>
        public static System.Data.DataSet GetMapSettingsOperator(System.Guid operatorId)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            return _mbl.GetMapSettingsOperator(operatorId);
        }

        /// <summary>
        /// The companyNumber parameter shadows the static member of the same name, so the caller's
        /// value is sent. A null statusUpdateInterval is forwarded as null.
        /// </summary>
        public static void UpdateMapSettinsOpetator(
            ref string errString,
            int companyNumber,
            TimeSpan toolTipInterval,
            bool manualControlDblClick,
            bool closeAlert,
            string theme,
            int? statusUpdateInterval,
            Guid operatorId
            )
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.UpdateMapSettinsOpetator(
                   ref errString,
                   companyNumber,
                   toolTipInterval,
                   manualControlDblClick,
                   closeAlert,
                   theme,
                   statusUpdateInterval,
                   operatorId);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
            }
        }


        #endregion

        #region ********** MapSetting.aspx Methods **********
        /// <summary>
        /// Returns the BusinessLayerClass built by the server, or null when the remote call throws.
        /// </summary>
        public static BusinessLayerClass AddNewMap()
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass businessLayer = null;
            try
            {
                businessLayer = _mbl.AddNewMap(companyNumber, ClientData.currentOperator.OperatorId);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }

            return businessLayer;
        }
        #endregion

        #region *** Default  Map ***

        /// <summary>
        /// Returns false both when the server reports false and when the call throws.
        /// </summary>
        public static bool UpdateDefaultMap(System.Data.DataSet defaultMapDataset)
        {
            bool updateResult = false;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                updateResult = _mbl.UpdateDefaultMap(defaultMapDataset, companyNumber);
            }
            catch (Exception) 
            {
                updateResult = false;
                bConnectionSetup = false;
            }
            return updateResult;
        }

        #endregion

        #region *** Map Icon ***

        /// <summary>
        /// Returns null on failure. Callers need a null check before reading tables.
        /// </summary>
        public static System.Data.DataSet GetMapDisplayIcon()
        {
            System.Data.DataSet dsGetMapDisplayIcon = null;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                dsGetMapDisplayIcon = _mbl.GetMapDisplayIcon(companyNumber);
            }
            catch(Exception) 
            {
                bConnectionSetup = false;
            }
            return dsGetMapDisplayIcon;
        }

        /// <summary>
        /// On success, pErrString holds whatever the server wrote. On failure, it is overwritten
        /// with the exception message and the method returns false.
        /// </summary>
        public static bool UpdateDisplayIcon(
            System.Data.DataSet ds
            , ref string pErrString
            )
        {
            bool updateResult = false;
 
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                updateResult = _mbl.UpdateMapDisplayIcon(ds, ref pErrString, companyNumber);
            }
            catch (Exception exc) 
            {
                bConnectionSetup = false;
                pErrString = exc.Message;
            }
            return updateResult; 
        }

        #endregion

        #region *** CreateMap Methods ***

        /// <summary>
        /// The list is scoped by both companyNumber and the current operator's id. Failure returns
        /// null.
        /// </summary>
        public static System.Data.DataSet GetMapList()
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.GetMapList(companyNumber, ClientData.currentOperator.OperatorId);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// No company number is sent. A failure returns false, which reads the same as no map with
        /// that name.
        /// </summary>
        public static bool CheckMapByName(string mapName, int mapID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                return _mbl.CheckMapByName(mapName, mapID);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return false;
            }
        }

        public static System.Data.DataSet GetMap(System.Guid pMapUid)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {

                // CurrentOperator is read without a null check. A null operator ends in the catch
                // and returns null.
                return _mbl.GetMap(pMapUid, companyNumber, CurrentOperator.OperatorId);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
                return (null);
            }
        }

        /// <summary>
        /// The DataSet is passed by ref, so the caller's variable receives whatever reference the
        /// server call sets. The method returns false if the call throws.
        /// </summary>
        public static bool UpdateMap(ref System.Data.DataSet pMapDataSet)
        {
            bool updateResult = false;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                updateResult = _mbl.UpdateMap(ref pMapDataSet, companyNumber, CurrentOperator.OperatorId, Settings.LocalMachineUNCName);
             }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
            return updateResult;
        }

        /// <summary>
        /// Returns the photo as an untyped object, or null when the remote call throws.
        /// </summary>
        public static object GetEventPhoto(Guid Seqno)
        {
            string imagepath = null;
            object Image = null;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                Image = _mbl.GetEventPhoto(ref imagepath, Seqno, ClientData.CurrentOperator.OperatorId, ClientData.CompanyNumber);
            }
            catch (Exception ) { bConnectionSetup = false; }
            return Image;
        }

        /// <summary>
        /// Unlike most methods here, this one does not throw when there is no connection; it simply
        /// returns null. A missing operator is sent as Guid.Empty, so auditing still works before
        /// anyone logs in.
        /// </summary>
        public static String LogAudit(String pTableName, String pDescription)
        {
            String status = null;

            if (EnsureConnectionSetup(false, false))
            {
                try
                {
                    status = _mbl.LogAudit(
                        pTableName
                        , pDescription
                        , ClientData.CompanyNumber
                        , ClientData.CurrentOperator == null 
                            ? Guid.Empty 
                            : ClientData.CurrentOperator.OperatorId 
                        , ClientData.Settings.LocalMachineUNCName 
                        );
                }
                catch (Exception exc)
                {
                    bConnectionSetup = false;
                    // status is still null when the call throws, and concatenating null gives an
                    // empty string. An exception with message "Timeout" therefore yields
                    // Environment.NewLine followed by "Timeout", with the newline first.
                    status += System.Environment.NewLine +  exc.Message ;
                }
            }
            return status;
        }

        /// <summary>
        /// Method logs an audit record
        /// </summary>
        /// <param name="hostAddress">PC IP address</param>
        public static String LogAudit(String pTableName, String pDescription, String hostAddress)
        {
            String status = null;

            if (EnsureConnectionSetup(false, false))
            {
                try
                {
                    // Identical to the first overload except that the caller's hostAddress takes
                    // the place of Settings.LocalMachineUNCName as the last argument.
                    status = _mbl.LogAudit(
                        pTableName
                        , pDescription
                        , ClientData.CompanyNumber
                        , ClientData.CurrentOperator == null
                            ? Guid.Empty
                            : ClientData.CurrentOperator.OperatorId
                        , hostAddress
                    );
                }
                catch (Exception exc)
                {
                    bConnectionSetup = false;
                    status += System.Environment.NewLine + exc.Message;
                }
            }
            return status;
        }


        #endregion

        #region ********** TypeCategoryMonitorMini Methods **********

        /// <summary>
        /// The count starts at 0 and is left at 0 when the remote call throws, so a failure looks
        /// like an empty category.
        /// </summary>
        public static int CategoryCounterPanelFromGuid(System.Guid pObjectId)
        {
            int pCatCount = 0;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                pCatCount = _mbl.CategoryCounterPanelFromGuid(pObjectId, ClientData.CompanyNumber);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
            }
            return pCatCount;
        }

        /// <summary>
        /// pErr stays null when the call throws, because the exception message is not captured. A
        /// null result therefore does not prove success.
        /// </summary>
        public static string ManualCategoryCounter(int pPnlNo, int pCatNo, int pValue, SetCatCountCondition pSetCatCountCondition)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            string pErr = null;
            try
            {
                pErr = _mbl.ManualCategoryCounter(pPnlNo, pCatNo, pValue, ClientData.CompanyNumber, pSetCatCountCondition);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
            return pErr;
        }

        /// <summary>
        /// pErr is filled only by the server call. On failure the method returns a null DataSet and
        /// leaves pErr as the caller passed it.
        /// </summary>
        public static System.Data.DataSet GetReaderCategories(int PnlNo, int RdrNo, ref string pErr)
        {
            System.Data.DataSet ds = null;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                ds = _mbl.GetReaderCategories(PnlNo, RdrNo, ClientData.CompanyNumber, ref pErr);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        #endregion

        #region ********** OnlineManager Methods **********

        /// <summary>
        /// Returns false when the call throws, which reads the same as no active scheduled change.
        /// </summary>
        public static bool IsScheduledChangeActive(Guid pObjectId)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            bool status = false;
            try
            {
                status = _mbl.IsScheduledChangeActive(pObjectId, ClientData.CompanyNumber);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
            }
            return status;
        }

        /// <summary>
        /// This method never reads a result back from the server. The cancel request is sent
        /// through InvokeZenmezoCallBack with pOperation and the schedule coordinates. The -1 and false
        /// passed as the trailing arguments are fixed for every call. A null return only means the
        /// call did not throw.
        /// </summary>
        public static string CancelActiveScheduleChange(int pPnlNo, int pDevNo, int pDevice, int pFieldNo, int pSheduleNo, int pOperation)
        {
            string pErr = null;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.InvokeZenmezoCallBack(
                    ClientData.CompanyNumber
                    , pPnlNo
                    , pOperation
                    , pDevNo
                    , pDevice
                    , pFieldNo
                    , pSheduleNo
                    , -1
                    , false
                    );
            }
            catch (Exception exc)
            {
                // The exception message is the only result this method ever produces.
                pErr = exc.Message;
                bConnectionSetup = false;
            }
            return pErr;
        }

        /// <summary>
        /// This method is to activate the schedule change for the given 
        /// Service Date and panel.
        /// </summary>
        public static void ScheduleChangeIsActive(
            System.DateTime ServiceDate
            , int panelId = 0
            )
        {
            // When panelId is omitted, 0 is sent. The request is tagged with
            // ClientData.WorkStationName instead of an operator id.
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(connectionToServerMessage);
            try
            {
                _mbl.ScheduleChangeIsActive(
                    ClientData.WorkStationName
                    , ServiceDate
                    , panelId
                    );
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
        }

        public static System.Data.DataSet GetAllActiveSchedulesForPanel(
            System.DateTime pServiceDate
            , int panelNo
            )
        {
            // Starting from a new empty DataSet means a failed call returns an object with no
            // tables instead of null, so callers can enumerate Tables without a null check.
            System.Data.DataSet ds = new System.Data.DataSet();
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(connectionToServerMessage);
            try
            {
                ds = _mbl.GetAllActiveSchedulesForPanel(ClientData.WorkStationName, pServiceDate, panelNo, CompanyNumber);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        #endregion
      
        #region ********** ScheduleController Methods **********

        /// <summary>
        /// Every schedule coordinate and the date range are forwarded with CompanyNumber appended.
        /// A failure returns false, which reads the same as no matching change existing.
        /// </summary>
        public static bool IsScheduleChangeExists(
            int pPnlNo
            , int pDevNo
            , string pItem
            , string pField
            , int pScheduleNo
            , System.DateTime pstartDate
            , System.DateTime pendDate
            , string caObjectId
            )
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            System.Boolean pStatus = false;
            try
            {
                pStatus = _mbl.IsScheduleChangeExists(
                    pPnlNo
                    , pDevNo
                    , pItem
                    , pField
                    , pScheduleNo
                    , pstartDate
                    , pendDate
                    , caObjectId
                    , ClientData.CompanyNumber
                    );
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
            }
            return pStatus;
        }
        #endregion
       
        #region ********** ScheduleSetter Methods **********

        public static System.Data.DataSet GetAssinedHolidayForPanels(string tableXml)
        {
            // Same empty-DataSet fallback as GetAllActiveSchedulesForPanel: a failure yields a
            // DataSet with no tables. tableXml is forwarded unchanged.
            System.Data.DataSet ds = new System.Data.DataSet();
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(connectionToServerMessage);
            try
            {
                ds = _mbl.GetAssinedHolidayForPanels(tableXml);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        
        /// <summary>
        /// Returns the server's error text. A thrown exception leaves pErr null, so null does not
        /// prove the update succeeded.
        /// </summary>
        public static String UpdateActivationOnScheduledChange(Guid pObjectId, Boolean pActive)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            string pErr = null;
            try
            {
                pErr = _mbl.UpdateActivationOnScheduledChange(pObjectId, pActive, ClientData.CompanyNumber);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
            }
            return pErr;
        }
        #endregion

        #region *** Server ***

        /// <summary>
        /// Returns nothing. A failure is visible only through the cleared bConnectionSetup flag.
        /// </summary>
        public static void DoBadgeExpirations()
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(connectionToServerMessage);
            try
            {
                _mbl.DoBadgeExpirations(CompanyNumber);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
            }
        }

        /// <summary>
        /// With the defaults, the wired overload is used and comNo is ignored. Only the wireless
        /// branch sends comNo. The result is null when the request was sent and the exception text
        /// when it was not.
        /// </summary>
        public static string RequestStatus(bool isWireless = false, int comNo = 0)
        {
            string retvalQuery = null;

            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // The casts to Boolean and Int64 pick the overload of InvokeZenmezoCallBack at compile
                // time. If they are removed, the arguments can bind to a different overload that
                // takes the same literals.
                if (isWireless)
                    _mbl.InvokeZenmezoCallBack((Boolean)false, ClientData.CompanyNumber, KnownConstants.RequestStatus, 1, comNo, -1, (Int64)(-1), -1);
                else
                    _mbl.InvokeZenmezoCallBack(ClientData.CompanyNumber, false, KnownConstants.RequestStatus, 0, true);
            }
            catch (Exception exc)
            {
                retvalQuery = exc.Message;
                bConnectionSetup = false;
            }

            return retvalQuery;
        }

        #endregion

        #region *** Touch Display Server ***

        /// <summary>
        /// Nothing is read back from the server. A null return means only that RequestPanelStatus
        /// did not throw.
        /// </summary>
        public static string RequestPanelStatus(int pnlNo)
        {
        string retvalQuery = null;

        if (!EnsureConnectionSetup(false, false))
            throw new MBLConnectionException(ConnectionToServerMessage);
        try
        {
            _mbl.RequestPanelStatus(pnlNo, ClientData.CompanyNumber );
        }
        catch (Exception exc)
        {
            retvalQuery = exc.Message;
            bConnectionSetup = false;
        }

        return retvalQuery;
        }

        /// <summary>
        /// This is method does either lockdown or unlock for a given area. In addition to admin's
        /// current operator id, the boolean flag actByOper flags who initiates this operation:
        /// true, by the current operator, and false, by admin user on behalf of the opearator in question.
        /// </summary>
        /// <returns>error string</returns>
        public static String RequestLockDown(bool pIsLockDown, int pArea, bool actByOper)
        {
            String pErr = null;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {

                // The server's error text becomes the result. A missing operator is sent as
                // Guid.Empty, so the request is still issued without a logged-in operator.
                pErr = _mbl.RequestLockDown(
                    pIsLockDown
                    , pArea
                    , ClientData.CurrentOperator == null 
                        ? Guid.Empty
                        : ClientData.CurrentOperator.OperatorId
                    , actByOper
                    , ClientData.CompanyNumber
                    );
            }
            catch (Exception exc)
            {
                pErr = exc.Message;
                bConnectionSetup = false;
            }
            return pErr;
        }

        /// <summary>
        /// sendToZENMEZO defaults to true. This method does not check currentOperator for null; if it
        /// is null, the NullReferenceException is caught, returned as text and clears the
        /// connection flag.
        /// </summary>
        public static String RequestAPBAreaLockDown(
            int pAreaNo
            , bool pIsLockdown
            , bool sendToZENMEZO = true
            )
        {
            String pErr = null;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // currentOperator is dereferenced here, inside the try, so a null operator ends in
                // the catch as described above.
                _mbl.RequestAPBAreaLockDown(
                    pAreaNo
                    , pIsLockdown
                    , currentOperator.OperatorId
                    , ClientData.Settings.LocalMachineUNCName
                    , CompanyNumber
                    , sendToZENMEZO
                );
            }
            catch (Exception exc)
            {
                pErr = exc.Message;
                bConnectionSetup = false;
            }
            return pErr;
        }

        /// <summary>
        /// This method sends the same data as RequestAPBAreaLockDown but without sendToZENMEZO, and it
        /// guards a null operator with Guid.Empty.
        /// </summary>
        public static String UpdateAPBArea(int pAreaNo, bool pIsLockdown)
        {
            String pErr = null;

            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // Unlike RequestAPBAreaLockDown, a null currentOperator is replaced with
                // Guid.Empty, so this call does not fail for that reason.
                _mbl.UpdateAPBArea(
                    pAreaNo
                    , pIsLockdown
                    , currentOperator == null
                        ? Guid.Empty
                        : currentOperator.OperatorId
                    , ClientData.Settings.LocalMachineUNCName
                    , CompanyNumber
                );
            }
            catch (Exception exc)
            {
                pErr = exc.Message;
                bConnectionSetup = false;
            }

            return pErr;
        }

        #endregion

        #region *** Threat Level ***

        /// <summary>
        /// Nothing is read back from the server call, so null means only that the request did not
        /// throw. A missing operator is sent as Guid.Empty.
        /// </summary>
        public static String RequestActivateThreatLevel(int pThreatLevel)
        {
            String pErr = null;

            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.RequestActivateThreatLevel(
                    pThreatLevel
                    , CompanyNumber
                    , ClientData.Settings.LocalMachineUNCName
                    , ClientData.CurrentOperator == null 
                        ? Guid.Empty 
                        : ClientData.CurrentOperator.OperatorId
 
                     );
            }
            catch (Exception exc)
            {
                pErr = exc.Message;
                bConnectionSetup = false;
            }

            return pErr;
        }

        /// <summary>
        /// Mirrors RequestActivateThreatLevel, with the same argument order and the same
        /// null-or-exception-text result.
        /// </summary>
        public static String RequestDeActivateThreatLevel(int pThreatLevel)
        {
            String pErr = null;

            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.RequestDeActivateThreatLevel(
                    pThreatLevel
                    , CompanyNumber
                    , ClientData.Settings.LocalMachineUNCName
                    , ClientData.CurrentOperator == null 
                        ? Guid.Empty 
                        : ClientData.CurrentOperator.OperatorId
                     );
            }
            catch (Exception exc)
            {
                pErr = exc.Message;
                bConnectionSetup = false;
            }

            return pErr;
        }

        #endregion

        #region *** OperatorInstuction ***

        /// <summary>
        /// CompanyNumber is the first argument here, unlike most calls in this file. A thrown
        /// exception leaves pErr null, so null does not prove the hang-up worked.
        /// </summary>
        public static string HangUpModem(int pNodeId, int pModem)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            string pErr = null;
            try
            {
                pErr = _mbl.HangUpModem(ClientData.CompanyNumber, pNodeId, pModem);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
            }
            return pErr;
        }

        /// <summary>
        /// pHold is forwarded unchanged between the node id and the modem number. As in
        /// HangUpModem, a failure returns null.
        /// </summary>
        public static string DialModem(int pNodeId, bool pHold, int pModem)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            string pErr = null;
            try
            {
                pErr = _mbl.DialModem(ClientData.CompanyNumber, pNodeId, pHold, pModem);
            }
            catch (Exception ) 
            {
                bConnectionSetup = false;
            }
            return pErr;
        }

        /// <summary>
        /// Method deletes specified alp event link
        /// </summary>
        public static string DeleteALPEventLink(int pPnlNo, int pProgNo)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            string pErr = null;
            try
            {
                pErr = _mbl.DeleteALPEventLink(pPnlNo, pProgNo, ClientData.CompanyNumber);
            }
            catch (Exception ex) 
            {
                // Unlike HangUpModem and DialModem, a failure here returns the exception message,
                // so a non-null result can come from either the server or the catch.
                bConnectionSetup = false;
                pErr = ex.Message;
            }
            return pErr;
        }

       #endregion
    }
    #endregion
}
