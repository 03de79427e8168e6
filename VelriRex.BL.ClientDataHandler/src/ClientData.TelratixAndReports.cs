using System;
using System.Collections.Generic;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Reports.LargeDataHelper;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace VelriRex.BL.ClientDataHandler
{
    /// <summary>
    /// This class handles all the client communication with the Main Business Layer (MBL).
    /// </summary>
    public partial class ClientData
    {
        #region Methods
        /// <summary>
        /// Add a new TELRATIX Relay
        /// </summary>
        /// <param name="pErrString">Error message</param>
        /// <param name="pDelayLookups">Delay Lookups flag</param>
        public static BusinessLayerClass AddNewTelratixRelay(ref string pErrString, bool pDelayLookups)
        {
            // Every call in this class checks the connection first and throws
            // MBLConnectionException when it cannot be set up, so callers see a missing connection
            // as an exception rather than as a null result.
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            // Stays null when the remote call throws, so a null return together with a filled
            // pErrString means the call failed.
            BusinessLayerClass response = null;

            try
            {
                // The operator id is read from currentOperator at call time, so an operator must
                // be set before this runs.
                response = _mbl.AddNewTelratixRelay(1, CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);
            }
            catch (Exception exc)
            {
                // Clearing bConnectionSetup after any failed remote call makes the next
                // EnsureConnectionSetup in this class re-check the connection. The exception is
                // not rethrown, so the caller gets a null response and the message in pErrString.
                bConnectionSetup = false;
                pErrString = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Add a new TELRATIX Zone
        /// </summary>
        /// <param name="pErrString">Error message</param>
        /// <param name="pDelayLookups">Delay Lookups flag</param>
        public static BusinessLayerClass AddNewTelratixZone(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass response = null;

            try
            {
                response = _mbl.AddNewTelratixZone(1, CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                pErrString = exc.Message;
            }

            return response;
        }
        /// <summary>
        /// Adds a TELRATIX permission for this company. Unlike the relay and zone adds, no leading
        /// number argument is sent.
        /// </summary>
        public static BusinessLayerClass AddNewTelratixPermission(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass response = null;

            try
            {
                response = _mbl.AddNewTelratixPermission(CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                pErrString = exc.Message;
            }

            return response;
        }
        /// <summary>
        /// Arms or disarms the given area without a caller name in the audit text.
        /// </summary>
        public static string TelratixArmDisarm(int pPnlNo, int pAreaNo, bool pArm)
        {
            // Passes an empty name, so the audit text written after a successful call has no name
            // before the TELRATIX label.
            return TelratixArmDisarm(pPnlNo, pAreaNo, pArm, string.Empty);
        }
        /// <summary>
        /// Arms (pArm true) or disarms an area of a TELRATIX panel and audits the action on success.
        /// </summary>
        public static string TelratixArmDisarm(int pPnlNo, int pAreaNo, bool pArm, string name)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string result = null;

            try
            {
                result = _mbl.TelratixArmDisArm(CompanyNumber,pPnlNo, pAreaNo, pArm);
                // An empty result from the server means the arm or disarm went through. Only then
                // is an audit entry written, and from then on the method returns what the audit
                // call returns, not the arm result.
                if (string.IsNullOrEmpty(result))
                {
                    var appItemName = LanguageLoader.GetText("String_TELRATIX");
                    // The audit text is the caller's name, the localized TELRATIX label and the
                    // localized Arm or Disarm word, joined by single spaces. With an empty name,
                    // as the shorter overload passes, the text starts with a space.
                    result = LogAudit(appItemName, name + " " + appItemName + " " +
                                                   LanguageLoader.GetText(pArm
                                                                ? "TELRATIXArmDisarmView_Arm"
                                                                : "TELRATIXArmDisarmView_Disarm"));
                }
            }
            catch (Exception exc)
            {
                // A failure returns the exception text, so any non-empty string means the server
                // or the call itself reported an error.
                bConnectionSetup = false;
                result = exc.Message;
            }

            return result;
        }

        /// <summary>
        /// Asks the server to upload zone descriptions from the panel and audits the request on
        /// success.
        /// </summary>
        public static string TelratixGetAlarmPanelZoneDesc(int pPnlNo, int pAreaNo, string name)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string result = null;

            try
            {
                result = _mbl.TelratixGetAlarmPanelZoneDesc(CompanyNumber,pPnlNo, pAreaNo);
                // As with arm and disarm, an empty result means the zone upload succeeded, and
                // only a success is audited.
                if (string.IsNullOrEmpty(result))
                {
                    var appItemName = LanguageLoader.GetText("String_TELRATIX");
                    result = LogAudit(appItemName, name + " " + appItemName + " " + LanguageLoader.GetText("TelratixZoneView_Zone_UploadMessage"));
                }
            }
            catch (Exception )
            {
                // A failed call returns null, which callers can tell apart from the server's error
                // text.
                bConnectionSetup = false;
            }

            return result;
        }

        /// <summary>
        /// Sends the given zone descriptions for a panel to the server and audits on success.
        /// </summary>
        public static string TelratixUpdateAlarmPanelZoneDesc(int iPanelNum, string[] zoneDesc)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string result = null;

            try
            {
                result = _mbl.TelratixUpdateAlarmPanelZoneDesc(CompanyNumber,iPanelNum, zoneDesc);
                // Only a successful update is audited, and the audit text is fixed English, not a
                // localized string.
                if (string.IsNullOrEmpty(result))
                {
                    var appItemName = LanguageLoader.GetText("String_TELRATIX");
                    result = LogAudit(appItemName, "TELRATIX Update AlarmPanel Zone Desc");
                }
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                result = exc.Message;
            }

            return result;
        }
        /// <summary>
        /// Performs APB anti-pass-back area_in and area_out checks for valid linked exit areas.
        /// </summary>
        /// <param name="pAreaIn">Area In number.</param>
        /// <param name="pAreaOut">Area Out number.</param>
        /// <returns>Returns a number indicating the results of the anti-pass-back check.
        /// -1 = Error,
        ///  0 = There are no links to no-exit areas to prevent,
        ///  1 = Attmpt to break a link to a no-exit area.
        /// </returns>
        public static int CheckAPBLinks(int pAreaIn, int pAreaOut)
        {
            // The error text is thrown away, so callers of this overload only get the numeric
            // result.
            string errMsg = string.Empty;
            return CheckAPBLinks(pAreaIn, pAreaOut, ref errMsg);
        }

        /// <summary>
        /// Performs APB anti-pass-back area_in and area_out checks for valid linked exit areas.
        /// </summary>
        /// <param name="pAreaIn">Area In number.</param>
        /// <param name="pAreaOut">Area Out number.</param>
        /// <param name="pErrString">The error string.</param>
        /// <returns>Returns a number indicating the results of the anti-pass-back check.
        /// -1 = Error,
        ///  0 = There are no links to no-exit areas to prevent,
        ///  1 = Attmpt to break a link to a no-exit area.
        /// </returns>
        public static int CheckAPBLinks(int pAreaIn, int pAreaOut, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            // A failed call leaves 0 here, the same value a successful check uses for "no links to
            // prevent". Check bConnectionSetup or pErrString to tell the two apart.
            int response = 0;

            try
            {
                response = _mbl.CheckAPBLinks(pAreaIn, pAreaOut, CompanyNumber, ref pErrString);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }

            return response;
        }

        /// <summary>
        /// Gets the APB area's name.
        /// </summary>
        /// <param name="pAreaNo">The Area no.</param>
        /// <returns></returns>
        public static string GetAPBAreaName(int pAreaNo)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            // Starts as an empty string rather than null, so a failed call returns an empty name.
            string name = string.Empty;
            try
            {
                name = _mbl.GetAPBAreaName(pAreaNo);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }

            return name;
        }

        /// <summary>
        /// Asks the server about its communication cache for this workstation. The client type
        /// defaults to SmartClient.
        /// </summary>
        public static string CheckCommunCache(ClientAppType clientType = ClientAppType.SmartClient)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string res = string.Empty;
            // Unlike most calls here, a failure returns the exception text, so a non-empty result
            // can be either a server reply or a transport error.
            try
            {
                // Sends this machine's UNC name so the server can tell which workstation and
                // client type is asking.
                res = _mbl.CheckCommunCache(Settings.LocalMachineUNCName, clientType);
            }
            catch (Exception ex)
            {
                res = ex.Message;
                bConnectionSetup = false;
            }

            return res;
        }

        /// <summary>
        /// Queues a TELRATIX command on the server. All arguments are passed through, with the company
        /// number added.
        /// </summary>
        public static string AddTelratixServerCommand(int iAlarmPanelID, int iCommandType, int iAreaNumber, int iZoneNumber, int iUserNumber, int iFacility, long iBadge)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            // Stays null on a failed call, and the exception text is not passed back.
            string response = null;

            try
            {
                response = _mbl.AddTelratixServerCommand(CompanyNumber, iAlarmPanelID, iCommandType, iAreaNumber, iZoneNumber, iUserNumber, iFacility, iBadge);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }

            return response;
        }

        /// <summary>
        /// The operator id and workstation are supplied by the caller, not taken from the current
        /// operator, so audits can be written for another operator.
        /// </summary>
        public static string LogAudit(string pTable, string pDescription, Guid pOperatorId, string pWorkstationId)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                response = _mbl.LogAudit(pTable, pDescription, CompanyNumber, pOperatorId, pWorkstationId);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                // A failure returns the exception text, so callers treat any non-empty result as
                // an error whether the server or the transport produced it.
                response = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Updates the Device Status
        /// </summary>
        /// <param name="deviceType">Device Type</param>
        /// <param name="alarmPanelID">Alarm Panel ID</param>
        /// <param name="deviceID">Device ID</param>
        /// <param name="deviceStatus">Device Status</param>
        /// <returns>Error string.</returns>
        public static string UpdateTelratixDeviceStatus(int deviceType, int alarmPanelID, int deviceID, int deviceStatus)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                response = _mbl.UpdateTelratixDeviceStatus(CompanyNumber, deviceType, alarmPanelID, deviceID, deviceStatus);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                // A non-empty result is an error, either the server's text or the exception text.
                response = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Centrals the station exists.
        /// </summary>
        /// <param name="pCat">The p cat.</param>
        /// <param name="pStatus">The p status.</param>
        /// <param name="pWorkStation">The p work station.</param>
        /// <param name="pFacility">The p facility.</param>
        /// <param name="pBadge">The p badge.</param>
        /// <param name="pCentralStationId">The p central station id.</param>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <param name="pDeviceNo">The p device no.</param>
        /// <returns></returns>
        public static bool CentralStationExists(int pCat, int pStatus, int pWorkStation, int pFacility, long pBadge,
                                                Guid pCentralStationId, int pPnlNo, int pDeviceNo, Guid caObjectID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            // A failed call returns false, the same as "does not exist".
            bool res = false;

            try
            {

                res = _mbl.CentralStationExists(pCat, pStatus, pWorkStation, pFacility, pBadge, pCentralStationId,
                                                pPnlNo, pDeviceNo, CompanyNumber, caObjectID);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }

            return res;
        }


        /// <summary>
        /// Deletes the central station.
        /// </summary>
        /// <param name="pCentralStationId">The p central station id.</param>
        /// <param name="pServerName">Name of the p server.</param>
        /// <returns></returns>
        public static string DeleteCentralStation(Guid pCentralStationId, string pServerName)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                // The current operator and this machine's UNC name go with the delete so the
                // server knows who made the change and from where.
                response = _mbl.DeleteCentralStation(CompanyNumber, pCentralStationId,
                                                     currentOperator.OperatorId, Settings.LocalMachineUNCName,
                                                     pServerName);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Adds the central station.
        /// </summary>
        /// <param name="pServerName">Name of the p server.</param>
        /// <param name="pIPAddress">The p IP address.</param>
        /// <param name="pAccountNumber">The p account number.</param>
        /// <param name="pMACAddress">The p MAC address.</param>
        /// <param name="pId">The p id.</param>
        /// <param name="doAdd">if set to <c>true</c> [do add].</param>
        /// <returns></returns>
        public static string AddCentralStation(string pServerName, string pIPAddress, string pAccountNumber, string pMACAddress, string pId, bool doAdd = true)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                // doAdd is passed straight through to the server. The current operator and this
                // machine's UNC name are sent as well.
                response = _mbl.AddCentralStation(CompanyNumber, pServerName, pIPAddress, pAccountNumber, currentOperator.OperatorId,
                                                  Settings.LocalMachineUNCName, pMACAddress, pId, doAdd);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Updates the central station.
        /// </summary>
        /// <param name="param">Query parameters.</param>
        /// <returns></returns>
        public static string UpdateCentralStation(QueryParamList param)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                // A null or empty result means success. Any other text is an error from the server
                // or the transport.
                response = _mbl.UpdateCentralStation(CompanyNumber, param);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Adds the central station autho.
        /// </summary>
        /// <param name="pCentralStationId">The p central station id.</param>
        /// <param name="pWorkStationId">The p work station id.</param>
        /// <param name="pNextAutho">The p next autho.</param>
        /// <param name="pNoClone0">The p no clone0.</param>
        /// <param name="pClone1">The p clone1.</param>
        /// <param name="pActionLink">The p action link.</param>
        /// <returns></returns>
        public static string AddCentralStationAutho(Guid pCentralStationId, int pWorkStationId, string pNextAutho, int pNoClone0, int pClone1, int pActionLink)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                // The arguments are passed through unchanged, and only the company number is
                // added.
                response = _mbl.AddCentralStationAutho(CompanyNumber, pCentralStationId, pWorkStationId, pNextAutho,
                                                       pNoClone0, pClone1, pActionLink);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Save directory service groups
        /// </summary>
        /// <param name="pData">The group data to save</param>
        /// <returns></returns>
        public static string SaveADGroups(DataTable pData)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                // The table is sent as given with no company number added.
                response = _mbl.SaveADGroups(pData);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Invokes the ZENMEZO call back.
        /// </summary>
        /// <returns></returns>
        public static string InvokeZenmezoCallBack()
        {
            // Unlike the other calls, this one neither checks the connection first nor catches
            // errors, so a remoting failure reaches the caller as an exception and
            // bConnectionSetup is not cleared.
            return _mbl.InvokeZenmezoCallBack(CompanyNumber);
        }

        /// <summary>
        /// Invokes the ZENMEZO call back.
        /// </summary>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <param name="pIsDelete">if set to <c>true</c> [p is delete].</param>
        /// <param name="pOperation">The p operation.</param>
        /// <param name="pKey1">The p key1.</param>
        /// <param name="pSendToAllPanels">if set to <c>true</c> [p send to all panels].</param>
        /// <returns></returns>
        public static string InvokeZenmezoCallBack(int pPnlNo, bool pIsDelete, int pOperation, int pKey1,
                                               bool pSendToAllPanels)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                response = _mbl.InvokeZenmezoCallBack(pPnlNo, CompanyNumber, pIsDelete, pOperation, pKey1, pSendToAllPanels);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Invokes the ZENMEZO call back.
        /// </summary>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <param name="pOperation">The p operation.</param>
        /// <param name="pKey1">The p key1.</param>
        /// <param name="pKey2">The p key2.</param>
        /// <param name="pKey3">The p key3.</param>
        /// <param name="pKey4">The p key4.</param>
        /// <param name="pKey5">The p key5.</param>
        /// <returns></returns>
        public static string InvokeZenmezoCallBack(int pPnlNo, int pOperation, int pKey1, int pKey2, int pKey3,
                                               long pKey4, int pKey5)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                // Sends false for the last argument, so this overload never asks for all panels.
                response = _mbl.InvokeZenmezoCallBack(CompanyNumber, pPnlNo, pOperation, pKey1, pKey2, pKey3, pKey4, pKey5, false);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }

            return response;
        }
        /// <summary>
        /// Sends a batch of ZENMEZO call backs.
        /// </summary>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <param name="ds">The call back data.</param>
        /// <returns></returns>
        public static string ZenmezoCallBackBatch(int pPnlNo, DataSet ds)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                // The whole DataSet goes in one remote call. A failure returns the exception text
                // for the whole batch.
                response = _mbl.ZenmezoCallBackBatch(CompanyNumber, pPnlNo, ds);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Invokes the ZENMEZO call back.
        /// </summary>
        /// <param name="pOperation">The p operation.</param>
        /// <param name="pKey1">The p key1.</param>
        /// <param name="pSendToAllPanels">if set to <c>true</c> [p send to all panels].</param>
        /// <returns></returns>
        public static string InvokeZenmezoCallBack(bool pIsDelete, int pOperation, int pKey1, bool pSendToAllPanels)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                // This overload has no panel number, and pSendToAllPanels is passed through.
                response = _mbl.InvokeZenmezoCallBack(CompanyNumber, pIsDelete, pOperation, pKey1, pSendToAllPanels);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Invokes the ZENMEZO call back.
        /// </summary>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <param name="pOperation">The p operation.</param>
        /// <param name="pKey1">The p key1.</param>
        /// <param name="pKey2">The p key2.</param>
        /// <param name="pKey3">The p key3.</param>
        /// <param name="pKey4">The p key4.</param>
        /// <param name="pKey5">The p key5.</param>
        /// <param name="pSendToAllPanels">if set to <c>true</c> [p send to all panels].</param>
        /// <returns></returns>
        public static string InvokeZenmezoCallBack(int pPnlNo, int pOperation, int pKey1, int pKey2, int pKey3, long pKey4,
                                               int pKey5, bool pSendToAllPanels)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                response = _mbl.InvokeZenmezoCallBack(CompanyNumber, pPnlNo, pOperation, pKey1, pKey2, pKey3, pKey4, pKey5,
                                                  pSendToAllPanels);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Invokes the ZENMEZO call back.
        /// </summary>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <param name="pOperation">The p operation.</param>
        /// <param name="pKey1">The p key1.</param>
        /// <param name="pKey2">The p key2.</param>
        /// <param name="pKey3">The p key3.</param>
        /// <param name="pKey4">The p key4.</param>
        /// <param name="pKey5">The p key5.</param>
        /// <param name="pSendToAllPanels">if set to <c>true</c> [p send to all panels].</param>
        /// <param name="pMetadata">The p metadata.</param>
        /// <returns></returns>
        public static string InvokeZenmezoCallBack(int pPnlNo, bool pIsDelete, int pOperation, int pKey1, int pKey2,
                                               int pKey3, long pKey4, int pKey5, bool pSendToAllPanels,
                                               CommunicationMetadata pMetadata)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                // Same as the overload above, but also passes pIsDelete and the caller's metadata
                // object to the server.
                response = _mbl.InvokeZenmezoCallBack(CompanyNumber, pPnlNo, pIsDelete, pOperation, pKey1, pKey2, pKey3, pKey4, pKey5,
                                                  pSendToAllPanels, pMetadata);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// Invokes the ZENMEZO call back.
        /// </summary>
        /// <param name="pSendToAllPanels">if set to <c>true</c> [p send to all panels].</param>
        /// <param name="pOperation">The p operation.</param>
        /// <param name="pKey1">The p key1.</param>
        /// <param name="pKey2">The p key2.</param>
        /// <param name="pKey3">The p key3.</param>
        /// <param name="pKey4">The p key4.</param>
        /// <param name="pKey5">The p key5.</param>
        /// <returns></returns>
        public static string InvokeZenmezoCallBack(bool pSendToAllPanels, int pOperation, int pKey1, int pKey2, int pKey3,
                                               long pKey4, int pKey5)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string response = null;

            try
            {
                // Here pSendToAllPanels comes first in the server call, ahead of the company
                // number, matching this overload's parameter order.
                response = _mbl.InvokeZenmezoCallBack(pSendToAllPanels, CompanyNumber, pOperation, pKey1, pKey2, pKey3, pKey4, pKey5);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// Napcoes the alarm panel def.
        /// </summary>
        /// <param name="pPanelType">Type of the p panel.</param>
        /// <param name="pErrString">The p err string.</param>
        /// <returns></returns>
        public static DataTable TelratixAlarmPanelDef(int pPanelType, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataTable response = null;

            try
            {
                // The server is not given an error string, so pErrString is only set here, and
                // only when the call throws.
                response = _mbl.TelratixAlarmPanelDef(pPanelType, CompanyNumber);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                pErrString = exc.Message;
            }

            return response;
        }

        /// <summary>
        /// Get the Active Threat Level of an Alarm Panel by lockdown area
        /// </summary>
        /// <param name="pLockdownArea">Lockdown Area</param>
        /// <returns>DataSet</returns>
        public static DataSet GetActiveThreatLevelByLockdownArea(int pLockdownArea)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet response = null;

            try
            {
                response = _mbl.GetActiveThreatLevelByLockdownArea(pLockdownArea,CompanyNumber);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }

            return response;
        }

        public static List<ThreatLevelList> GetActiveThreatLevel()
        {
            // Guid.Empty is passed as the operator id, so the server gets no particular operator.
            return GetActiveThreatLevel(Guid.Empty);
        }
        public static List<ThreatLevelList> GetActiveThreatLevel(Guid pOperatorId)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            // Stays null on a failed call, so callers must check for null before using the list.
            List<ThreatLevelList> response = null;

            try
            {
                response = _mbl.GetActiveThreatLevel(CompanyNumber, pOperatorId);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }

            return response;
         }


        /// <summary>
        /// Gets the new panel type number.
        /// </summary>
        /// <returns></returns>
        public static int GetNewPanelType()
        {
            // -1 is returned when the remote call fails, so a valid new panel type is never -1.
            int nNewId = -1;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                nNewId = _mbl.GetNewPanelType();
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }

            return nNewId;
        }

        /// <summary>
        /// Sets the language id.
        /// </summary>
        /// <param name="languageId">The language id.</param>
        public static void SetLanguageId(int languageId)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                // A failure here is swallowed apart from marking the connection lost, so the
                // language may not have been set when this returns.
                _mbl.SetLanguageId(languageId);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
        }

      
        /// <summary>
        /// Sends a lookup name and notification text to the server.
        /// </summary>
        public static void SetLookupHash(string pLookup, string pNotification)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                // As with SetLanguageId, a failure is silent except that the connection is marked
                // lost.
                _mbl.SetLookupHash(pLookup, pNotification);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
        }

        /// <summary>
        /// Get the Threat Level's name
        /// </summary>
        /// <param name="pAreaNo">Area no</param>
        /// <returns></returns>
        public static string GetThreatLevelName(int pAreaNo)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            // A failed call returns an empty string, not null.
            string name = string.Empty;
            try
            {
                name = _mbl.GetThreatLevelName(pAreaNo);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }

            return name;
        }

        /// <summary>
        /// Looks up an operator's name for this company.
        /// </summary>
        public static string GetOperatorName(Guid pOperatorId)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);


            // A failed call returns null.
            string response = null;

            try
            {
                response = _mbl.GetOperatorName(pOperatorId, CompanyNumber);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
          
            
            return response;

            }
        /// <summary>
        /// Gets the Operator View Events Count
        /// </summary>
        public static int GetOperatorViewEventCount(Guid pOperatorId)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            // A failed call returns 0, the same as an operator with no events.
            int response = 0;

            try
            {
                response = _mbl.GetOperatorViewEventCount(pOperatorId, CompanyNumber);
            }
            catch (Exception )
            {
                bConnectionSetup = false;
            }
            return response;
        }

        /// <summary>
        /// Gets the Culture number for SQL Server
        /// </summary>
        /// <param name="pOperatorId"></param>
        /// <returns></returns>
        public static int GetCultureNumberForSQLServer(Guid pOperatorId)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            // A failed call returns 0, and callers cannot tell it apart from a real culture number
            // of 0.
            int response = 0;

            try
            {
                response = _mbl.GetCultureNumberForSQLServer(pOperatorId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
            return response;
        }

        /// <summary>
        /// Sets the archive settings.
        /// </summary>
        /// <param name="param">Query parameters.</param>
        public static string SetArchiveSettings(QueryParamList param)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            
            string response = null;

            try
            {
                // A null or empty result means the settings were saved. Otherwise it holds the
                // server's or the exception's message.
                response = _mbl.SetArchiveSettings(CompanyNumber, param);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                response = exc.Message;
            }
            return response;
        }

        /// <summary>
        /// Gets the archive settings.
        /// </summary>
        /// <param name="pCompanyNumber">The company no.</param>
        /// <returns></returns>
        public static DataSet GetArchiveSettings(int pCompanyNumber)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string errMsg = null;
            DataSet ds = null;

            try
            {
                // CompanyNumber is sent, not pCompanyNumber. The error text, whether from the
                // server or from an exception, stays local, so callers only see a null DataSet on
                // failure.
                ds = _mbl.GetArchiveSettings(CompanyNumber, ref errMsg);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                errMsg = exc.Message;
            }

            return ds;
        }

        /// <summary>
        /// Gets the database list.
        /// </summary>
        /// <param name="pCompanyNumber">The company no.</param>
        /// <returns></returns>
        public static DataSet GetDatabaseList(int pCompanyNumber)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string errMsg = null;
            DataSet ds = null;

            try
            {
                // Sends CompanyNumber, not the parameter. Any error text is kept local and the
                // caller only sees a null DataSet.
                ds = _mbl.GetDatabaseList(CompanyNumber, ref errMsg);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
                errMsg = exc.Message;
            }

            return ds;
        }

        #region Report Methods

        public static DataSet GetReportLookUpData(string reportName)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                // All report calls send CurrentOperator's id, so the server can scope results to
                // that operator. Each returns null when the remote call fails, with no message.
                ds = _mbl.GetReportLookUpData(reportName, CurrentOperator.OperatorId);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForAccessGroupReport(bool showAllAccessGroups, int accessGroup1, int accessGroup2, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                // A failure returns null and the exception text is dropped, as in every report
                // call below.
                ds = _mbl.GetDataForAccessGroupReport(showAllAccessGroups, accessGroup1, accessGroup2, CurrentOperator.OperatorId, TimeFormatQueryParm, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForAttendanceReport(long badge, DateTime from, DateTime to, double minutes, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                // The from and to dates, the minutes value and the time-format parameters are
                // passed to the server unchanged.
                ds = _mbl.GetDataForAttendanceReport(badge, from, to, minutes, CurrentOperator.OperatorId, TimeFormatQueryParm, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetTimeAndAttendanceParameterData(string reportName)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                ds = _mbl.GetTimeAndAttendanceParameterData(reportName, CurrentOperator.OperatorId);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForTimeAndAttendanceReport(string reportName, DataTable readersID, string customField, string customValue, DateTime dateFrom, DateTime dateTo, string orderByColumn, bool includeAPB, string serverName, string databaseName, Guid pPartitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                // The server and database names come from the caller, so this report can read a
                // database other than the live one.
                ds = _mbl.GetDataForTimeAndAttendanceReport(reportName, readersID, customField, customValue, dateFrom, dateTo, orderByColumn, includeAPB, serverName, databaseName, CurrentOperator.OperatorId, pPartitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetActivityLinksParameterData(string reportName)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                ds = _mbl.GetActivityLinksParameterData(reportName, CurrentOperator.OperatorId);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForLinkReport(string reportName, int panelID, int eventType, QueryParamList TimeFormatQueryParam, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                ds = _mbl.GetDataForLinkReport(reportName, panelID, eventType, CurrentOperator.OperatorId, TimeFormatQueryParam, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForReport(string reportName, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                ds = _mbl.GetDataForReport(reportName, CurrentOperator.OperatorId, TimeFormatQueryParm, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForReaderReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, bool isElevatorReport, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                ds = _mbl.GetDataForReaderReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, isElevatorReport, CurrentOperator.OperatorId, TimeFormatQueryParm, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForPanelReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                ds = _mbl.GetDataForPanelReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, comPortID, dialUpNodeID, CurrentOperator.OperatorId, TimeFormatQueryParm, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForInputReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                ds = _mbl.GetDataForInputReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, CurrentOperator.OperatorId, TimeFormatQueryParm, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForRelayReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                ds = _mbl.GetDataForRelayReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, CurrentOperator.OperatorId, TimeFormatQueryParm, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForCompositeReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                ds = _mbl.GetDataForCompositeReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, comPortID, dialUpNodeID, CurrentOperator.OperatorId, TimeFormatQueryParm, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForTelratixPanelReport(string reportName, int nPanelID, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                ds = _mbl.GetDataForTelratixPanelReport(reportName, nPanelID, CurrentOperator.OperatorId, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForActivityLinkReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                ds = _mbl.GetDataForActivityLinkReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, CurrentOperator.OperatorId, TimeFormatQueryParm, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        public static DataSet GetDataForCategoryCountersReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, QueryParamList TimeFormatQueryParm)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                // This report takes no partition id, unlike the other panel-range reports.
                ds = _mbl.GetDataForCategoryCountersReport(reportName, panelIDFrom, panelIDTo, selectedPanelID, CurrentOperator.OperatorId, TimeFormatQueryParm);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        /// <summary>
        /// GetInListFor
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="fieldID"></param>
        /// <param name="fields"></param>
        /// <param name="filtercode"></param>
        /// <param name="partitionID"></param>
        /// <returns></returns>
        public static DataSet GetInListFor(string reportName, int fieldID, DataTable fields, int filtercode, Guid partitionID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                // The live event database name is worked out on the client and sent with the
                // request, so the lookup runs against the live database.
                ds = _mbl.GetInListFor(reportName, fieldID, fields, filtercode, LiveEventDBName(), CurrentOperator.OperatorId, partitionID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        /// <summary>
        /// GetInListFor
        /// </summary>
        /// <param name="reportName"></param>
        /// <param name="roleID"></param>
        /// <returns></returns>
        public static DataSet GetInListFor(string reportName, Guid roleID)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                // This overload filters by role instead of operator and partition, and still uses
                // the live event database name.
                ds = _mbl.GetInListFor(reportName, LiveEventDBName(), roleID);
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        /// <summary>
        /// GetInlist
        /// </summary>
        /// <returns></returns>
        public static DataSet GetInList()
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;

            try
            {
                // Uses only the live event database name. No operator or partition is sent.
                ds = _mbl.GetInList(LiveEventDBName());
            }
            catch (Exception exc)
            {
                bConnectionSetup = false;
            }

            return ds;
        }



        #endregion

        #endregion
    }
}
