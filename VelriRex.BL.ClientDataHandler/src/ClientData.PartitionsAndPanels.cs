using System;
using System.Text;
using VelriRex.KnownObjects;
using System.Collections;
using System.Collections.Generic;
using VelriRex.Messaging;
using VelriRex.Messaging.Common;
using System.Data;
using Telratix.Common;
using CardAccess.Settings;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Threading;
using System.Linq;
using VelriRex.Languages;


namespace VelriRex.BL.ClientDataHandler
{
    /// <summary>
    /// this class handles data manipulation in the cardaccess tables from any form.
    /// </summary>
    public partial class ClientData
    {


        #region Public Methods

        /// <summary>
        /// An empty or null result means success. Only then are table-change notifications sent and
        /// coded message 702, carrying the table name, published through a temporary subscriber. On
        /// an exception the connection is marked for re-setup and the exception message is returned.
        /// </summary>
        public static string DeleteData(string pName, QueryParamList pParamLst)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                System.Collections.ArrayList tblBackupValues = new ArrayList();
                // The server fills tblBackupValues with the deleted rows. These are what
                // SendTableChangedCodedMessage broadcasts. With no current operator, Guid.Empty is
                // sent as the operator id.
                res = _mbl.DeleteData(pName, pParamLst, CompanyNumber, (CurrentOperator != null) ? CurrentOperator.OperatorId : Guid.Empty,Settings.LocalMachineUNCName , ref tblBackupValues);
                if (string.IsNullOrEmpty(res))
                {
                    SendTableChangedCodedMessage(tblBackupValues);

                    SubscriberObject so = new SubscriberObject("ClientData_DeleteData");
                    // The subscriber is activated only for this one send and deactivated straight
                    // after it.
                    so.Active = true;
                    caCodedMessageData codedData = new caCodedMessageData();
                    codedData.CodedMessageId = 702;
                    codedData.CodedMessageStr = pName;
                    so.SendToServer(1234, "", codedData);
                    so.Active = false;
                }
            }
            catch (Exception exc)
            {
                res = exc.Message;
                bConnectionSetup = false;
            }
            return res;

        }

        /// <summary>
        /// Manual Activity Link Control
        /// </summary>
        public static string ManualActivityLinkControl(int pPnlNo, int pActivityLinkNo, int undo)

        {
            return ManualActivityLinkControl(pPnlNo, pActivityLinkNo, undo, string.Empty);
           
        }

        /// <summary>
        /// Manual Activity Link Control
        /// </summary>
        public static string ManualActivityLinkControl(int pPnlNo, int pActivityLinkNo, int undo,string name)
        {
            // An audit entry is written only when the control call succeeds and the localized text
            // exists. After that, the audit result replaces res.
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
               
                res = (_mbl.ManualActivityLinkControl(pPnlNo, pActivityLinkNo, undo, CompanyNumber));
                if (String.IsNullOrEmpty(res))
                {
                    var activityLinkText = LanguageLoader.GetText("ManualActivityLinkView_ManualActivityLinkControl");
                    if (!String.IsNullOrEmpty(activityLinkText))
                    {
                        res = LogAudit(LanguageLoader.GetText("ManualActivityLinkView_ActivityLinkControl"), name + " " + activityLinkText);
                    }
                }
            }
            catch (Exception exc)
            {
                res = exc.Message;
                bConnectionSetup = false;
            }
            return res;
        }

        /// <summary>
        /// Builds the audit text from the door command and the reader state. Values not listed add
        /// nothing, so an unmatched pair returns an empty string and no audit is logged.
        /// </summary>
        private static string ManualDoorControlAudit(ManualDoorControlType pManualDoorControlCommand,
                                                     ManualReaderControlType pManualReaderControlType)
        {
            StringBuilder sb = new StringBuilder();
            switch (pManualDoorControlCommand)
            {
                case ManualDoorControlType.Lock:
                    sb.Append(LanguageLoader.GetText("String_ManualDoorControl"));
                    sb.Append(" ");
                    sb.Append(LanguageLoader.GetText("String_Lock"));
                    break;
                case ManualDoorControlType.Unlock:
                    sb.Append(LanguageLoader.GetText("String_ManualDoorControl"));
                    sb.Append(" ");
                    sb.Append(LanguageLoader.GetText("String_Unlock"));
                    break;
                case ManualDoorControlType.UnlockHold:
                    sb.Append(LanguageLoader.GetText("String_ManualDoorControl")); 
                    sb.Append(" ");
                    sb.Append(LanguageLoader.GetText("ManualDoorView_UnlockHold"));
                    break;
            }

            // A leading space is added only here, so a reader-only change produces text that
            // starts with a space.
            switch (pManualReaderControlType)
            {
                case ManualReaderControlType.Enable:
                    sb.Append(" ");
                    sb.Append(LanguageLoader.GetText("ManualDoorView_ReaderEnabled"));
                    break;
                case ManualReaderControlType.Disable:
                    sb.Append(" ");
                    sb.Append(LanguageLoader.GetText("ManualDoorView_ReaderDisabled"));
                    break;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Manual Door Control
        /// </summary>
        public static string ManualDoorControl(int pPnlNo, int pRdrNo, int pManualDoorControlCommand,
                                                    int pEnergizeTime,
                                                    ManualDoorControlType pManualDoorControlType,
                                                    ManualReaderControlType pManualReaderControlType)
        {
            return ManualDoorControl(pPnlNo, pRdrNo, pManualDoorControlCommand, pEnergizeTime, pManualDoorControlType, pManualReaderControlType, string.Empty);
        }

        /// <summary>
        /// Manual Door Control
        /// </summary>
        /// <param name="name">Door Name</param>
        public static string ManualDoorControl(int pPnlNo, int pRdrNo, int pManualDoorControlCommand,
                                                    int pEnergizeTime,
                                                    ManualDoorControlType pManualDoorControlType,
                                                    ManualReaderControlType pManualReaderControlType,string name)
        {
            // The integer pManualDoorControlCommand is sent to the server. The enum parameters are
            // used only to word the audit entry, so the two must be kept consistent by the caller.
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
              
                res = (_mbl.ManualDoorControl(pPnlNo, pRdrNo, pManualDoorControlCommand, CompanyNumber, pEnergizeTime));
                if (String.IsNullOrEmpty(res))
                {
                    var doorControlText = ManualDoorControlAudit(pManualDoorControlType, pManualReaderControlType);
                    if (!String.IsNullOrEmpty(doorControlText))
                    {
                        res = LogAudit(LanguageLoader.GetText("String_DoorControl"), name + " " + doorControlText);                       
                    }
                }
            }
            catch (Exception exc)
            {
                res = exc.Message;
                bConnectionSetup = false;
            }
            return res;
        }

        /// <summary>
        /// Adds the devices in the list to the given partition.
        /// </summary>
        /// <param name="pPartitionId">Guid which has the partition id</param>
        /// <param name="pcaObjectIdList">List containing the devices to be added or deleted</param>
        public static string AddToPartition(Guid pPartitionId, QueryParamList pcaObjectIdList, Guid pCurrentOperator)
        {
            return AddToPartition(pPartitionId, pcaObjectIdList, pCurrentOperator, null);
        }

        /// <summary>
        /// Adds the devices in the list to the given partition.
        /// </summary>
        /// <param name="pPartitionId">Guid which has the partition id</param>
        /// <param name="pcaObjectIdList">List containing the devices to be added or deleted</param>
        /// <param name="pCheckedPartitionIDs">List of the checked partition ids</param>
        public static string AddToPartition(Guid pPartitionId, QueryParamList pcaObjectIdList, Guid pCurrentOperator, List<Guid> pCheckedPartitionIDs)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                // The operator device cache is cleared only after the server call returns. If the
                // call throws, the stale cache remains.
                res = _mbl.AddToPartition( pPartitionId, pcaObjectIdList, pCurrentOperator, CompanyNumber, pCheckedPartitionIDs );
                _cachedOperatorDevices.Clear();
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }

        /// <summary>
        /// Each partition is deleted with cache clearing deferred, and the cache is cleared once
        /// afterwards. Only the last partition's result is returned. An exception, including one
        /// from a lost connection, is swallowed, and the cache may then stay stale.
        /// </summary>
        public static string RemoveFromPartition(List<Guid> pPartitionIds, QueryParamList pcaObjectIdList)
        {
            string res = null;
            try
            {
                foreach (Guid item in pPartitionIds)
                {
                    res = DeletePartition(item, pcaObjectIdList, false);
                }
                _cachedOperatorDevices.Clear();
            }
            catch
            {
            }
            return res;
        }

        /// <summary>
        /// Gets the Guid of the global admin
        /// </summary>
        /// <returns>Guid of the global admin</returns>
        public static Guid GetGlobalAdmin()
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            Guid res = Guid.Empty;
            try
            {
                res = _mbl.GetGlobalAdmin(CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }



        /// <summary>
        /// Adds or removes the partitions that an operator has to its admin hierarchy.
        /// used by the new interface (add/remove operators) and the role assign and partitions.
        /// </summary>
        /// <param name="pAssignedPartitionList">List of assigned partitions(parent) </param>
        /// <param name="pRoleId">The role id</param>
        public static string AddRemoveOperatorToFromRolePartitions(List<RolePartition> pAssignedPartitionList,
                                                                Guid pRoleId)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                // currentOperator must be set, because this reads its id directly. A null operator
                // throws inside the try and is treated as a connection loss.
                res = _mbl.AddRemoveOperatorToFromRolePartitions(pAssignedPartitionList, pRoleId,currentOperator.OperatorId, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }


        /// <summary>
        /// Adds or removes the partitions based on a templates
        /// </summary>
        /// <param name="pAssignedPartitionList">List of assigned partitions as per roles(parent) of the template partition</param>
        /// <param name="pOperatorId">the operator who creates the badge based on the templates</param>
        public static string AddRemoveOperatorToFromPartitionsByRole(List<RolePartition> pAssignedPartitionList, Guid pOperatorId)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                res = _mbl.AddRemoveOperatorToFromPartitionsByRole(pAssignedPartitionList, CompanyNumber, pOperatorId);
                _cachedOperatorDevices.Clear();
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }


        /// <summary>
        /// If a operator creates another operator, he should get the partitions that have been assigned to that operator.
        /// This method is used to add the partitions.
        /// </summary>
        /// <param name="pOperatorId">Other operator Id</param>
        /// <param name="pRoleId">Other operator role id</param>
        public static void AddPartitionToAllHierarchyOperator(Guid pOperatorId, Guid pRoleId)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.AddPartitionToAllHierarchyOperator(CompanyNumber, pOperatorId, pRoleId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
        }

        /// <summary>
        /// Adds or removes the partitions that an operator has to its admin hierarchy.
        /// used by the new interface (add/remove operators) and the operator assign partitions.
        /// </summary>
        /// <param name="pPartitionList">List of assigned partitions(parent) </param>
        /// <param name="pPartitionRemoveList">List of partitions that are removed(parent)</param>
        ///  <param name="pOperatorId">The currently selected operator id</param>
        public static string AddRemoveOperatorToFromPartitions(List<RolePartition> pPartitionList, ArrayList pPartitionRemoveList, Guid pOperatorId)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                res = _mbl.AddRemoveOperatorToFromPartitions(pPartitionList, pPartitionRemoveList, CompanyNumber, pOperatorId);
                _cachedOperatorDevices.Clear();
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }

        /// <summary>
        /// Deletes a set of partitions.
        /// </summary>
        /// <param name="pcaObjectIdList">List of partitions to be deleted</param>
        /// <returns>String that indicates success or failure</returns>
        public static string DeletePartition(QueryParamList pcaObjectIdList,bool isFullPartition)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                res = _mbl.DeletePartition(pcaObjectIdList, CompanyNumber,isFullPartition);
                _cachedOperatorDevices.Clear();
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                res = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Deletes a partition and items assigned to that partition.
        /// </summary>
        /// <param name="pcaObjectIdList">List of partitions to be deleted</param>
        /// <param name="clearcache">Included for increased performance when called within a loop</param>
        /// <returns>String that indicates success or failure</returns>
        public static string DeletePartition(Guid pPartitionId, QueryParamList pcaObjectIdList, bool clearcache = true)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                res = _mbl.DeletePartition(pPartitionId, pcaObjectIdList, CompanyNumber);
                // Callers deleting in a loop pass false and clear the cache themselves once.
                if (clearcache)
                    _cachedOperatorDevices.Clear();
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                res = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// NextPrimary will assign the new index for a table 
        /// </summary>
        /// <param name="tableName">The table</param>
        /// <param name="keyName">the key</param>
        /// <returns>The new key</returns>
        public static int GetNextPrimary(string tableName, string keyName)
        {
            // The return value 0 means the server call failed, not a valid key.
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            int res = 0;
            try
            {
                res = _mbl.NextPrimary(tableName, keyName, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }


        /// <summary>
        /// NextPrimary will assign the new index for a table 
        /// </summary>
        /// <param name="pTableName">The table</param>
        /// <param name="pKeyName">the key</param>
        /// <param name="pKeyVal">the parent key</param>
        /// <returns>The new key</returns>
        public static int GetNextPrimary(string pTableName, string pKeyName, int pKeyVal)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            int res = 0;
            try
            {
                res = _mbl.NextPrimary(pTableName, pKeyName, pKeyVal, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }

        /// <summary>
        /// NextPrimary will assign the new index for a table 
        /// </summary>
        /// <param name="tableName">The table</param>
        /// <param name="keyName">the key name</param>
        /// <param name="parentKeyName">the key name of the parent</param>
        /// <param name="parentKeyValue">the value of the parent</param>
        /// <returns>The new key</returns>
        public static int GetNextPrimary(string tableName, string keyName, string parentKeyName, int parentKeyValue)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            int res = 0;
            try
            {
                res = _mbl.NextPrimary(tableName, keyName, parentKeyName, parentKeyValue, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }

        /// <summary>
        /// This method is used to delete a com port of an ZENMEZO
        /// </summary>
        /// <param name="pZENMEZONo">Serial No of the ZENMEZO</param>
        /// <param name="pComPort">Com port to be deleted</param>
        public static string DeleteComPort(int pZENMEZONo, int pComPort)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                res = _mbl.DeleteComPort(pZENMEZONo, pComPort, CompanyNumber, currentOperator.OperatorId,Settings.LocalMachineUNCName);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                res = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// GetTimeZoneId will get the Id of the StandardName passed to it.
        /// </summary>
        /// <param name="StandardName">StandardName to search in the TimeZone table</param>
        public static int GetTimeZoneId(string StandardName)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            int res = 0;
            try
            {
                res = _mbl.GetTimeZoneId(CompanyNumber, StandardName );
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;

        }

        /// <summary>
        /// GetTimeZoneDecription will get the Description of the TimeZoneId passed to it.
        /// </summary>
        /// <param name="pZoneId">ZoneId to search in the TimeZone table</param>
        /// <returns>Description</returns>
        public static string GetTimeZoneDecription(int pZoneId)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                res = _mbl.GetTimeZoneDecription( CompanyNumber, pZoneId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }

        /// <summary>
        /// Reads back the XML string of screen layout saved
        /// </summary>
        /// <param name="operId">Operator Id used to store layout</param>
        /// <param name="key">The screen key</param>
        public static string GetScreenXmlData(Guid operId, string key)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                res = _mbl.GetScreenXmlData(CompanyNumber, operId, key);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }

        /// <summary>
        /// Used to save the screen XML layout
        /// </summary>
        /// <param name="operId">The currenty operator id</param>
        /// <param name="key">The screen key</param>
        /// <param name="xml">The XML string</param>
        public static void SaveScreenXmlData(Guid operId, string key, string xml)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.SaveScreenXmlData(CompanyNumber, operId, key, xml);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
        }

        /// <summary>
        /// Invokes the ZENMEZO callback
        /// </summary>
        /// <returns>The error message, or null on success</returns>
        public static string ProcessRecordsInCommun()
        {
            // Unlike the other wrappers, this one returns the exception message to the caller
            // instead of null.
            string result = null;
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                _mbl.InvokeZenmezoCallBack(CompanyNumber);
            }
            catch (Exception exc)
            {
                result = exc.Message;
                bConnectionSetup = false;
            }

            return result;
        }

        /// <summary>
        /// Get the current threat level of a lock device
        /// </summary>
        /// <param name="pPnl">The panel</param>
        public static DataSet GetPanelThreatLevel(int pPnl)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds=_mbl.GetPanelThreatLevel(pPnl, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;

        }

        /// <summary>
        /// Gets a list of areas with their associated threat level
        /// </summary>
        public static DataSet ThreatLevelAreaCheck(int threatlevel)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds=_mbl.ThreatLevelAreaCheck(threatlevel, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// GetThreatLevelReaderList based on either a Cluster or a Panel
        /// </summary>
        public static DataSet ThreatLevelReaderList(int ZENMEZONo, int threatlevel, bool isPanel)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds=_mbl.ThreatLevelReaderList(ZENMEZONo, threatlevel, isPanel, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;

        }

        /// <summary>
        /// Sets functions up to send the ZENMEZO request to other ZENMEZO's who have the doors/readers in dbhcs
        /// </summary>
        /// <param name="pZENMEZONo">Zenmezo sent from</param>
        /// <param name="pPanel">Panel</param>
        /// <param name="pOperation">Cardaccess operation</param>
        /// <param name="pKey1">Param</param>
        /// <param name="pKey2">Param</param>
        /// <param name="pKey3">Param</param>
        /// <param name="pKey4">Param</param>
        /// <param name="pKey5">Param</param>
        /// <param name="pSendToAllPanels">Param</param>
        public static string BroadcastOtherZenmezoRequest(int pZENMEZONo, int pPanel, int pOperation, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5, bool pIsDelete, bool pSendToAllPanels)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                res =_mbl.BroadcastOtherZenmezoRequest(pZENMEZONo, pPanel, pOperation, pKey1, pKey2, pKey3, pKey4, pKey5, pIsDelete, pSendToAllPanels);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }

        /// <summary>
        /// Activity links that are not clusterbased.
        /// </summary>
        public static string BroadcastGlobalActivityLinks( int pPanel, int pProgNo, bool pundo, int pZENMEZONo )
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                res =_mbl.BroadcastGlobalActivityLinks(pPanel, pProgNo, pundo, pZENMEZONo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }

        /// <summary>
        /// send event to given panel
        /// </summary>
        /// <param name="badge">badge</param>
        /// <param name="facility">facility</param>
        /// <param name="command">command</param>
        public static void SendBadgeEvent(Int64 badge, int facility, int command)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.SendBadgeEvent(badge, facility, command);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
        }
        /// <summary>
        /// This method will fetch all workstation settings for the workstation 
        /// name passed in
        /// </summary>
        /// <param name="pUNCName">The computer UNC name of the
        ///  workstation</param>
        /// <returns> dataset with workstation settings</returns>
        public static DataSet GetWorkStationSettings(string pUNCName)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds=_mbl.WorkStationSettings(pUNCName);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// This method will update the workstation settings table with the new settings
        /// </summary>
        /// <param name="pList">The query parameters list passed
        ///  from the common client side workstation method</param>
        /// <returns>String to indicate success or error.</returns>
        public static string UpdateWorkStationSettings(QueryParamList pList)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            string res = null;
            try
            {
                res=_mbl.UpdateWorkStationSettings(pList);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return res;
        }
        /// <summary>
        /// Queries the Com table based on ZENMEZO Server Number
        /// </summary>
        /// <param name="pZENMEZONo">ZENMEZO Server Serial Number</param>
        public static DataSet GetCom(int pZENMEZONo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds=_mbl.Com(pZENMEZONo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        public static DataSet GetPanelConfig(int pPanelNo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                // The server result goes through ValidDataSet before it is returned. On failure,
                // null is returned.
                ds= ValidDataSet(_mbl.PanelConfig(pPanelNo));
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// Retrieving panel with panel holiday information
        /// </summary>
        /// <param name="pPnlNo">Panle Number</param>
        /// <returns>Dataset with panle and panel holiday records</returns>
        public static DataSet GetPanelConfigWithPanelHoliday(int pPnlNo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                QueryParamList paramLst = new QueryParamList();
                paramLst.AddParam("PnlNo", DbType.Int32, pPnlNo);

                ds= ValidDataSet(GetResultSet("PanelWithPanelHoliday", paramLst));
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// Retrieving panel local time with the zone id
        /// </summary>
        /// <returns>Datetime object containing the local time</returns>
        public static DateTime GetPanelLocalTime(int zoneid)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            // If the call fails, the workstation's own local time is returned instead of the panel
            // time.
            DateTime dt = DateTime.Now;
            try
            {
                dt = _mbl.GetPanelLocalTime(zoneid);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return dt;
        }

        /// <summary>
        /// Retrieving list of First serial panel downloadable panle list with com objects as per 
        /// device and communication configuration by cluster
        /// </summary>
        /// <param name="pZENMEZONo">Zenmezo Number</param>
        /// <returns>Containing the list of First serial panel downloadable panle list with com objects as per 
        /// device and communication</returns>
        public static DataSet GetComXPanelByCluster(int pZENMEZONo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds=_mbl.ComXPanelByCluster(pZENMEZONo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// Retrieving details of panel with com object as per panel number 
        /// </summary>
        /// <param name="pZENMEZONo">Zenmezo Number</param>
        /// <param name="pPnlNo">Pnl Number</param>
        public static DataSet GetComXPanelByClusterPanelNo(int pZENMEZONo, int pPnlNo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds=_mbl.ComXPanelByClusterPanelNo(pZENMEZONo, pPnlNo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// Queries the panels based on ZENMEZO Server Number and ComNo
        /// </summary>
        /// <param name="pZENMEZONo">ZENMEZO Server Serial Number</param>
        /// <param name="pComNo">Com Number</param>
        public static DataSet GetPanelByComNo(int pZENMEZONo, int pComNo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds=_mbl.GetPanelByComNo(pZENMEZONo, pComNo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// This method will fetch com details based on Zenmezo no and comno.
        /// </summary>
        /// <param name="pZENMEZONo">ZENMEZO Server Serial Number</param>
        /// <param name="pComNo">Com Port Number</param>
        /// <returns>DataSet containing the details of the com object 
        /// with the com port number passed Com</returns>
        public static DataSet GetComByZenmezoPort(int pZENMEZONo, int pComNo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds= _mbl.GetComByZenmezoPort(pZENMEZONo, pComNo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// Gets the list of locks as per the Com no with their status
        /// </summary>
        /// <param name="pZENMEZONo">The HCSno</param> 
        /// <param name="pComNo">The Comno</param>
        /// <returns>datatset of locks with their latest status</returns>
        public static DataSet GetLockWithStatusByComNo(int pZENMEZONo, int pComNo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                // This depends on currentOperator being non-null, as does GetLockDeviceStatus.
                ds= (_mbl.GetLockWithStatusByComNo(pZENMEZONo, pComNo,currentOperator.OperatorId));
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// Gets the list of locks with their status
        /// </summary>
        /// <returns>datatset of locks with their latest status</returns>
        public static DataSet GetLockDeviceStatus()
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = (_mbl.GetLockDeviceStatus(currentOperator.OperatorId));
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// Gets the lock type of a panel
        /// </summary>
        /// <param name="pPnlNo">The panel number</param>
        /// <returns>The lock type</returns>
        public static int GetLockType(int pPnlNo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            int lockType = 0;
            try
            {
                lockType = (_mbl.GetLockType(pPnlNo, CompanyNumber));
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return lockType;
        }

        /// <summary>
        /// This method is used to get Panel Download Data for a badge and given panel list
        /// </summary>
        /// <returns>The panel download data.</returns>

        public static DataSet GetPanelDownloadDataByBadge(QueryParamList paramLst)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                ds= _mbl.GetPanelDownloadDataByBadge(paramLst);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// This method is used to get the panels of the Zenmezo
        /// </summary>
        /// <param name="pZENMEZONo"> ZENMEZONo </param>
        /// <returns>containing the panels by Zenmezo</returns> 
        public static DataSet GetPanelByZenmezoNo(int pZENMEZONo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds= _mbl.GetPanelByZenmezoNo(pZENMEZONo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// Retrieving list of First serial panel downloadable panle list with com objects as per 
        /// device and communication configuration by panel number
        /// </summary>
        /// <param name="pPnlNo">Panel number</param>
        /// <returns>Returning list of First serial panel downloadable panle list with com objects as per 
        /// device and communication by panel number</returns>
        public static DataSet GetPanelXComByPanelNo(int pPnlNo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds= _mbl.PanelXComByPanelNo(pPnlNo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// Retrieving list of First serial panel downloadable panle list with com objects as per 
        /// device and communication configuration by cluster
        /// </summary>
        /// <param name="pZENMEZONo">Zenmezo Number</param>
        /// <returns>Returning list of First serial panel downloadable panle list with com objects as per 
        /// device and communication by cluster</returns>
        public static DataSet GetPanelXComByCluster(int pZENMEZONo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds= _mbl.PanelXComByCluster(pZENMEZONo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// This method is used to get the ZENMEZO number from the UNC name
        /// </summary>
        /// <param name="UNCName">The UNC name</param>
        public static int GetZenmezoNoFromUNC(string UNCName)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            // The fallback is ZENMEZO number 1. It is returned when the lookup gives no dataset, no
            // rows, or throws.
            int i = 1;
            try
            {
                DataSet ds = GetZenmezoDataSetFromUNC(UNCName);
                if (ds != null)
                    if (ds.Tables[0].Rows.Count > 0)
                        return (int)ds.Tables[0].Rows[0]["ZENMEZONo"];
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return i;
        }

        /// <summary>
        /// Get the dataset by passing the UNC Name
        /// </summary>
        /// <param name="UNCName">UNC name</param>
        public static DataSet GetZenmezoDataSetFromUNC(string UNCName)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds= _mbl.GetZenmezoNoFromUNC(UNCName);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// GetZENMEZONo
        /// </summary>
        public static int GetZENMEZONo(Guid caObjectId)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            // The fallback is -1 when the server call fails.
            int hcsno = -1;
            try
            {
                hcsno = _mbl.GetZENMEZONo(caObjectId, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return hcsno;
        }

        /// <summary>
        /// This method is used to get the dataset of the com ports 
        /// </summary>
        /// <param name="pZENMEZONo">the ZENMEZONo</param>
        /// <returns>Dataset containing com ports</returns>
        public static DataSet GetComServer(int pZENMEZONo)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds= _mbl.ComServer(pZENMEZONo);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        public static void DeleteComServer(int pZENMEZONo, int pComId)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.DeleteComServer(pZENMEZONo, pComId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
        }

        /// <summary>
        /// This method is used to download badges from the host into local client database
        /// </summary>
        /// <param name="pMethod"> Method used to select badges (1 by panel number, 2 by badge)</param>
        /// <param name="pPnlNo">Panel number of Lock containing badge to be transferred</param>
        /// <param name="pBadge">Badge number that is to be transferred (if single badge)</param>
        /// <param name="pFacility">Facility number of Badge </param>
        /// <returns> Dataset containing the downloaded badges</returns>
        public static DataSet DownloadBadges(int pMethod, int pPnlNo, Int64 pBadge, int pFacility)
        {
            if (!EnsureConnectionSetup()) throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                // RunCode 0 takes the server-prepared download. RunCode 1 takes the raw data and
                // builds the panel dataset on the client. Any other value returns null. The out
                // result of the raw call is ignored.
                switch (Settings.RunCode)
                {
                    case 0:
                        ds= _mbl.DownloadBadges(pMethod, pPnlNo, pBadge, pFacility);
                        break;
                    case 1:
                        string res = string.Empty;
                        DataSet origDs = _mbl.DownloadBadgesRawDs(pMethod, pPnlNo, pBadge, pFacility, ref res);

                        ds= BuildPanelDownloadDs(origDs);

                        break;
                }
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return ds;
        }



        /// <summary>
        /// Helper method to check if badge in datarow is active
        /// </summary>
        /// <param name="row">the badge row</param>
        private static bool IsBadgeActive(DataRow row)
        {
            // A null row, or a row outside either window, gives false. The group access window is
            // checked first, and the badge's own ActvDate/ExprDate window is consulted only when
            // the group window passes, so both must hold.
            bool isActive = false;
            if (row != null)
            {
                //get current time and time zone UTC offset
                bool useHostTz = MiscUtils.CheckBooleanNull("UseHostTz", row);
                int utcOffset = MiscUtils.CheckIntNull("UTCOffset", row);

                // With the host time zone, the current time is UtcDate as stored. Otherwise it is
                // the panel's local time, derived from the UTC bias and the daylight bias.
                DateTime currentTime = (useHostTz) ? Convert.ToDateTime(row["UtcDate"]) : GetPanelLocalDateTime(row);

                //get group access date times
                DateTime? agroupActDate = GetDateFromRow(row, "AGroupActivationDate", utcOffset, useHostTz);
                DateTime? agroupExpDate = GetDateFromRow(row, "AGroupExpirationDate", utcOffset, useHostTz);

                //if access badge active from group access datetimes
                if (CheckActExprDateTime(currentTime, agroupActDate, agroupExpDate))
                {
                    DateTime? actvDate = GetDateFromRow(row, "ActvDate", utcOffset, useHostTz);
                    DateTime? exprDate = GetDateFromRow(row, "ExprDate", utcOffset, useHostTz);
                    isActive = CheckActExprDateTime(currentTime, actvDate, exprDate);
                }
            }
            return isActive;
        }

        /// <summary>
        /// An empty or DBNull cell gives null, so CheckActExprDateTime treats that side as
        /// unbounded. The offset is only applied for panel time. For example, a stored 08:00 with
        /// UTCOffset -300 becomes 03:00.
        /// </summary>
        private static DateTime? GetDateFromRow(DataRow row, string col, int utcOffset, bool useHostTz)
        {
            DateTime? colDate = null;

            if (!String.IsNullOrEmpty(row[col].ToString()))
            {
                colDate = Convert.ToDateTime(row[col]);
                // The shift brings the stored value onto the same clock as the panel-local
                // currentTime, so the comparison in CheckActExprDateTime uses one time base.
                if (!useHostTz)
                    colDate = colDate.Value.AddMinutes(utcOffset);
            }
            return colDate;
        }

        /// <summary>
        /// Returns true when currentDate falls inside the window; a missing bound leaves that side
        /// open, and both missing means no limit at all. Both bounds are inclusive, so a badge
        /// whose expiry equals the current time still counts as active.
        /// </summary>
        private static bool CheckActExprDateTime(DateTime currentDate, DateTime? actvDate, DateTime? exprDate)
        {
            if (!actvDate.HasValue && !exprDate.HasValue)
                return true;

            // The three cases are: both dates set, only activation set, and only expiration set.
            // When only activation is set, the lifted comparison actvDate <= currentDate is true
            // only if actvDate has a value, and that is guaranteed by the check above.
            if ((exprDate.HasValue && actvDate.HasValue && actvDate <= currentDate && exprDate >= currentDate)
                || (!exprDate.HasValue && actvDate <= currentDate)
                || (exprDate.HasValue && !actvDate.HasValue && exprDate >= currentDate))
                return true;
                
            return false;
        }

        /// <summary>
        /// get panel datetime
        /// </summary>
        /// <param name="row">datarow</param>
        /// <returns>panel</returns>
        private static DateTime GetPanelLocalDateTime(DataRow row)
        {
            // Biases are in minutes and are subtracted, so local equals UTC minus bias. For
            // example, UtcDate 12:00 with UTCBias 300 gives 07:00, and with dBias -60 during
            // daylight saving it gives 08:00.
            DateTime utcD = Convert.ToDateTime(row["UtcDate"]);
            int tzBias = MiscUtils.CheckIntNull("UTCBias", row);
            int dayLightBias = MiscUtils.CheckIntNull("dBias", row);
            if (IsDaylightSaving(row))
                return utcD.AddMinutes((dayLightBias * -1) + (tzBias * -1));

            return utcD.AddMinutes(tzBias * -1);

        }

        /// <summary>
        /// This is the inverse of GetPanelLocalDateTime, adding the biases instead of subtracting
        /// them. For example, 07:00 with UTCBias 300 gives 12:00.
        /// </summary>
        private static DateTime GetPanelUtcDateTime(DataRow row)
        {
            DateTime utcD = Convert.ToDateTime(row["UtcDate"]);
            int tzBias = MiscUtils.CheckIntNull("UTCBias", row);
            int dayLightBias = MiscUtils.CheckIntNull("dBias", row);
            if (IsDaylightSaving(row))
                return utcD.AddMinutes(dayLightBias + tzBias);
            else
                return utcD.AddMinutes(tzBias);
        }

        /// <summary>
        /// Daylight saving applies only when both dStart and sStart are present and the
        /// standard-time local clock lies strictly between them. Both boundaries are exclusive, and
        /// the comparison uses the local clock, not UTC.
        /// </summary>
        private static bool IsDaylightSaving(DataRow row )
        {
            bool isDaylightSaving = false;
            DateTime utcD = Convert.ToDateTime(row["UtcDate"]);
            int tzBias = MiscUtils.CheckIntNull("UTCBias", row);
            DateTime? dStart=null;
            if(!string.IsNullOrEmpty(row["dStart"].ToString()))
                 dStart = Convert.ToDateTime(row["dStart"]);
            DateTime? sStart=null;
             if(!string.IsNullOrEmpty(row["sStart"].ToString()))
                 sStart = Convert.ToDateTime(row["sStart"]);

            // This test assumes dStart comes before sStart within the same period. If a pair wraps
            // around the year end, the interval is empty and the result is false.
            if (dStart != null && sStart != null)
                isDaylightSaving =
                    (utcD.AddMinutes(tzBias * -1) > dStart && utcD.AddMinutes(tzBias * -1) < sStart);
            return isDaylightSaving;

        }

        #endregion













    }
}
