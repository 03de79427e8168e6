/*
 * Builds named parameter lists and passes them to the base class query and stored-procedure
 * helpers for three kinds of work. The first is reading and writing badge templates and the
 * per-badge data used to print badges. The second is recording workstation and server slots in the
 * live-event database, where slot numbers and logged-on flags come back through output parameters.
 * The third is starting new alarm panel and area records: AddNewTelratixPanel loads a write set,
 * adds the panel row, then panel event definitions, then areas, zones and relays, each with its
 * own event definitions. The new panel id is shared by all of these child rows. Failures are
 * reported through returned or ref error strings, or through sentinel numbers such as -3 and -1,
 * rather than through exceptions in most of the methods.
 */
using System;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using System.Linq;
using Telratix.Common;


namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// Class ServerDatabaseHandler.
    /// </summary>
    public partial class ServerDatabaseHandler : BaseDatabaseHandler
    {
        /// <summary>
        /// Get badge templates
        /// </summary>
        /// <returns></returns>
        public DataSet GetBadgeTemplates( Guid pOperatorId, int pCompanyNumber )
        {
            QueryParamList paramList = new QueryParamList();
            // The operator id is the only value sent; any narrowing to that operator's templates
            // is left to the "GetBadgeTemplates" query.
            paramList.AddParam( "OperatorId", DbType.Guid, pOperatorId );
            return GetDBQuery( "GetBadgeTemplates", paramList, pCompanyNumber );
        }


        /// <summary>
        /// Get badge template
        /// </summary>
        /// <returns></returns>
        public DataSet GetBadgeTemplate( string pFormatID, int pCompanyNumber )
        {
            QueryParamList paramList = new QueryParamList();
            // Format_ID is a string key, the same key UpdateEpiBadgeTemplate writes and
            // DeleteEpiBadgeFormat removes.
            paramList.AddParam( "Format_ID", DbType.String, pFormatID );
            return GetDBQuery( "GetBadgeTemplate", paramList, pCompanyNumber );
        }

        /// <summary>
        /// Get data to be used to create EPI badge.
        /// </summary>
        /// <param name="pPersonID">Person ID</param>
        /// <param name="pBadgeID">Badge ID</param>
        /// <param name="pFacility">Facility number</param>
        /// <param name="pCompanyNumber">Workspace ID</param>
        /// <returns></returns>
        public DataSet GetEpiBadgeData( Guid pPersonID, long pBadgeID, int pFacility, int pCompanyNumber )
        {
            QueryParamList paramList = new QueryParamList();
            // A badge is identified here by person, badge number and facility together, the same
            // three values GetEpiBadgeFormat and UpdateBadgeFormatID send.
            paramList.Add( new QueryParamObj( "PersonID", DbType.Guid, pPersonID ) );
            paramList.Add( new QueryParamObj( "Badge", DbType.Int64, pBadgeID ) );
            paramList.Add( new QueryParamObj( "Facility", DbType.Int32, pFacility ) );
            DataSet ds = GetDBQuery("getepibadgedata", paramList, pCompanyNumber);
            // Result sets are named by position so callers can look them up by name, such as
            // ds.Tables["Badge"]. If fewer than nine tables come back, none are renamed and the
            // set is returned with its default names. Because naming is positional, a result set
            // added or removed in the query shifts every name after it.
            if (ds.GotTable() && ds.Tables.Count >= 9)
            {
                ds.Tables[0].TableName = "Person";
                ds.Tables[1].TableName = "Badge";
                ds.Tables[2].TableName = "BadgeAccess";
                ds.Tables[3].TableName = "MAccGrp";
                ds.Tables[4].TableName = "telratixMPermissions";
                ds.Tables[5].TableName = "MShunt";
                ds.Tables[6].TableName = "UserFields";
                ds.Tables[7].TableName = "UserFieldDef";
                ds.Tables[8].TableName = "BadgeCategories";
            }
            return ds;
        }

        /// <summary>
        /// Gets list of fileds that are used by badging.
        /// </summary>
        /// <param name="pCompanyNumber">Workspace ID</param>
        /// <returns>Returns recordset of fields.</returns>
        public DataSet GetBadgingFieldList(int pCompanyNumber)
        {
            // The query takes no parameters, so null is passed as the parameter list and the
            // result depends only on the workspace.
            return GetDBQuery("GetBadgingFieldList", null, pCompanyNumber);
        }

/// <summary>
        /// Returns list of EpiTech allowed images.
        /// </summary>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        public DataSet GetEpiImageType(int pCompanyNumber)
        {
            return GetDBQuery("GetEpiImageType", null, pCompanyNumber);
        }

        /// <summary>
        /// Save badge template to EpiTech.
        /// </summary>
        /// <param name="dsBadgeTemplate"></param>
        /// <param name="pOperatorId"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        public string UpdateEpiBadgeTemplate( DataSet dsBadgeTemplate, Guid pOperatorId, int pCompanyNumber )
        {
            // When dsBadgeTemplate holds no data, no stored procedure runs and this empty string
            // is returned.
            string returnString = string.Empty;
            if ( dsBadgeTemplate.GotData() )
            {
                QueryParamList paramList = new QueryParamList();
                // Only the first row of the first table is read, and any further rows are ignored.
                // Format_ID, Format_Name and Format_Layout go through the AddParam overload
                // without a DbType, unlike the Guid and binary values below.
                paramList.AddParam( "Format_ID", dsBadgeTemplate.Tables[0].Rows[0]["Format_ID"] );
                paramList.AddParam( "Format_Name", dsBadgeTemplate.Tables[0].Rows[0]["Format_Name"] );
                paramList.AddParam( "Format_Layout", dsBadgeTemplate.Tables[0].Rows[0]["Format_Layout"] );
                paramList.AddParam( "templateFileID", DbType.Guid, dsBadgeTemplate.Tables[0].Rows[0]["templateFileID"] );
                paramList.AddParam( "OperatorId", DbType.Guid, pOperatorId );
                // AdminID is looked up with GetAdminId for the workspace rather than taken from
                // the caller.
                paramList.AddParam( "AdminID", DbType.Guid, GetAdminId( pCompanyNumber ) );
                // The template file bytes are sent as binary exactly as they sit in the row.
                paramList.AddParam( "templateFileData", DbType.Binary, dsBadgeTemplate.Tables[0].Rows[0]["templateFileData"] );
                returnString = DBExecStoredProc( "ca_sp_UpdateEpiBadgeTemplate", paramList, pCompanyNumber );
            }
            
            return returnString;
        }

        /// <summary>
        /// Delete template from EpiTech
        /// </summary>
        /// <param name="formatID"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        public string DeleteEpiBadgeFormat(string formatID, int pCompanyNumber)
        {
            QueryParamList paramList = new QueryParamList();
            // Only the format id is sent; no operator id reaches the delete procedure.
            paramList.AddParam( "Format_ID", formatID );
            return DBExecStoredProc( "ca_sp_DeleteEpiBadgeFormat", paramList, pCompanyNumber );
        }

        /// <summary>
        /// Get badge images for badge to be used to print card
        /// </summary>
        /// <param name="pPersonID"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        public DataSet GetEpiBadgeImageData(Guid pPersonID, int pCompanyNumber)
        {
            QueryParamList paramList = new QueryParamList();
            // The person id alone selects the images; badge and facility are not part of this
            // query.
            paramList.AddParam("PersonID", DbType.Guid, pPersonID);
            return GetDBQuery("GetEpiBadgeImageData", paramList, pCompanyNumber);
        }

        /// <summary>
        /// Runs "GetBadgeFormatLookup" with the operator id as the only parameter and returns its
        /// rows unchanged.
        /// </summary>
        public DataSet GetBadgeFormatLookup( Guid pOperatorID, int pCompanyNumber )
        {
            QueryParamList pList = new QueryParamList();
            pList.Add(new QueryParamObj("OperatorID", DbType.Guid, pOperatorID ));
            return GetDBQuery("GetBadgeFormatLookup", pList, pCompanyNumber );
        }

        /// <summary>
        /// Get badge format used by given badge and person
        /// </summary>
        /// <param name="pPersonID"></param>
        /// <param name="pBadge"></param>
        /// <param name="pFacility"></param>
        /// <returns></returns>
        public string GetEpiBadgeFormat( Guid pPersonID, long pBadge, int pFacility, int pCompanyNumber )
        {
            QueryParamList paramList = new QueryParamList();
            paramList.Add(new QueryParamObj("PersonID", DbType.Guid, pPersonID));
            paramList.Add(new QueryParamObj("Badge", DbType.Int64, pBadge));
            paramList.Add(new QueryParamObj("Facility", DbType.Int32, pFacility));
            DataSet ds = GetDBQuery("GetEpiBadgeFormat", paramList, pCompanyNumber);
            // With no rows, an empty string stands for "no format"; otherwise the first column of
            // the first row is returned as text, and a DBNull there also becomes an empty string
            // through ToString.
            if (!ds.GotData()) return string.Empty;
            return ds.Tables[0].Rows[0][0].ToString();
        }

        /// <summary>
        /// Update badge format id for given badge and person
        /// </summary>
        /// <param name="pPersonID"></param>
        /// <param name="pBadge"></param>
        /// <param name="pFacility"></param>
        /// <param name="pFormatID"></param>
        public void UpdateBadgeFormatID(Guid pPersonID, long pBadge, int pFacility, string pFormatID, int pCompanyNumber)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.Add(new QueryParamObj("PersonID", DbType.Guid, pPersonID));
            paramList.Add(new QueryParamObj("Badge", DbType.Int64, pBadge));
            paramList.Add(new QueryParamObj("Facility", DbType.Int32, pFacility));
            paramList.Add(new QueryParamObj("FormatID", DbType.String, pFormatID));
            // The update runs through DBExecCommandInTranaction and the method returns nothing, so
            // callers receive no result from it.
            string returnStr = DBExecCommandInTranaction("UpdateBadgeFormatID", paramList, pCompanyNumber);
        }

        /// <summary>
        /// Gets number of AccessControl workstations/hosts from LiveEvents datatable
        /// </summary>
        /// <param name="pCompanyNumber">CompanyNumber</param>
        /// <param name="pUNCName">Name of host</param>
        /// <returns>Returns number of Host/Server count</returns>
        public int GetUsedWorkstationSlotCount(int pCompanyNumber, string pUNCName)
        {
            QueryParamList paramList = new QueryParamList();
            // The host name is the only input, and the query goes to the live-event database
            // through GetLiveEventDBQuery rather than GetDBQuery.
            paramList.AddParam("uncName", DbType.String, pUNCName, ParameterDirection.Input);
            string errData = string.Empty;
            // errData is filled by reference. The count stays 0 when no data comes back, so an
            // error and an empty result both give 0.
            DataSet dsTemp = GetLiveEventDBQuery("getUsedWorkstationSlotCount", paramList, pCompanyNumber, ref errData);
            int cnt = 0;
            // The count is read from the "cnt" column of the first row, with 0 passed as the
            // fallback.
            if (dsTemp.GotData())
                cnt = MiscUtils.CheckIntNull("cnt", dsTemp.Tables[0].Rows[0], 0);

            return cnt;
        }

        /// <summary>
        /// Gets number of IBC workstations/hosts from LiveEvents datatable
        /// </summary>
        /// <param name="pCompanyNumber">CompanyNumber</param>
        /// <param name="pUNCName">Name of host</param>
        /// <returns>Returns number of Host/Server count</returns>
        public int GetUsedWorkstationSlotCountWeb(int pCompanyNumber, string pUNCName)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("uncName", DbType.String, pUNCName, ParameterDirection.Input);
            string errData = string.Empty;
            // Differs from GetUsedWorkstationSlotCount only in the query name; the result is
            // likewise 0 when no data comes back.
            DataSet dsTemp = GetLiveEventDBQuery("getUsedWorkstationSlotCountWeb", paramList, pCompanyNumber, ref errData);
            int cnt = 0;
            if (dsTemp.GotData())
                cnt = MiscUtils.CheckIntNull("cnt", dsTemp.Tables[0].Rows[0], 0);

            return cnt;
        }
        /// <summary>
        /// Sets the workstation slot of the host/server
        /// </summary>
        /// <param name="pCompanyNumber">CompanyNumber</param>
        /// <param name="pUNCName">Name of host</param>
        /// <returns>Returns the corrected workstation number or error code</returns>
        public int SetWorkstationSlotAsHost(int pCompanyNumber, WorkstationStatus workstationStatus, string pUNCName, string pCurrentOperator, int wsType)
        {
            QueryParamList paramList = new QueryParamList();
            // The requested slot is fixed at 1 here, whereas SetWorkstationSlot asks
            // GetNextStationPrimary for a number.
            paramList.AddParam("workstationNumber", DbType.Int32, 1, ParameterDirection.Input);
            paramList.AddParam("device", DbType.Int32, wsType, ParameterDirection.Input);
            paramList.AddParam("uncName", DbType.String, pUNCName, ParameterDirection.Input);
            // loggedOn is true only for WorkstationStatus.RunningWithOperator; every other status
            // sends false.
            paramList.AddParam("loggedOn", DbType.Boolean, workstationStatus == WorkstationStatus.RunningWithOperator , ParameterDirection.Input);
            paramList.AddParam("operator", DbType.String, pCurrentOperator, ParameterDirection.Input);
            // This parameter is InputOutput so the stored procedure can hand back the slot it
            // actually assigned; the 0 is only the value sent in.
            paramList.AddParam("correctedWorkstationNumber", DbType.Int32, 0, ParameterDirection.InputOutput);
            // GetSPResultParams takes the connection from GetLiveEventDb instead of the company
            // number, and returns the parameter list after the call.
            QueryParamList resultList = GetSPResultParams("ca_sp_SetWorkstationSlot", paramList, GetLiveEventDb(pCompanyNumber));
            if (resultList != null)
            {
                // The first parameter named exactly "correctedWorkstationNumber" (case-sensitive)
                // decides the result, and its value is cast directly to int.
                foreach (QueryParamObj item in resultList)
                    if (item.ParamName == "correctedWorkstationNumber") return (int)item.ParamValue;
            }
            // -3 is returned when the result list is null or holds no matching parameter. There is
            // no try/catch here, so exceptions reach the caller, unlike in SetWorkstationSlot.
            return -3;


        }

        /// <summary>
        /// Set workstation/host slot device proper id
        /// </summary>
        /// <param name="pCompanyNumber"></param>
        /// <param name="pUNCName">Name of the host/server</param>
        /// <param name="pCurrentOperator">The current operator's name (login)</param>
        /// <returns></returns>
        public int SetWorkstationSlot(int pCompanyNumber, WorkstationStatus workstationStatus, string pUNCName, string pCurrentOperator, int wsType)
        {
            // -3 remains the result when the call throws, when no result list comes back, or when
            // no parameter matches.
            int correctedWorkstationNumber = -3;
            try
            {
                QueryParamList paramList = new QueryParamList();
                // GetNextStationPrimary proposes the slot number, but the stored procedure may
                // return a different one in correctedWorkstationNumber.
                paramList.AddParam("workstationNumber", DbType.Int32, GetNextStationPrimary(pCompanyNumber), ParameterDirection.Input);
                paramList.AddParam("device", DbType.Int32, wsType, ParameterDirection.Input);
                paramList.AddParam("uncName", DbType.String, pUNCName, ParameterDirection.Input);
                paramList.AddParam("loggedOn", DbType.Boolean, workstationStatus == WorkstationStatus.RunningWithOperator, ParameterDirection.Input);
                paramList.AddParam("operator", DbType.String, pCurrentOperator, ParameterDirection.Input);
                paramList.AddParam("correctedWorkstationNumber", DbType.Int32, 0, ParameterDirection.InputOutput);
                QueryParamList resultList = GetSPResultParams("ca_sp_SetWorkstationSlot", paramList, GetLiveEventDb(pCompanyNumber));
                if (resultList != null)
                {
                    // Each matching parameter overwrites the value, so the last match in the list
                    // wins.
                    foreach (QueryParamObj item in resultList)
                        if (item.ParamName == "correctedWorkstationNumber") correctedWorkstationNumber = (int)item.ParamValue;
                }
            }
            catch (Exception exp)
            {
                // The exception is logged only when a logger exists and is then swallowed, so the
                // caller sees -3.
                if (Log != null) Log.ErrorFormat("SetWorkstationSlot() Error: {0}", exp);
            }
            return correctedWorkstationNumber;
        }

        /// <summary>
        /// Update logged on status of the host
        /// </summary>
        /// <param name="pCompanyNumber"></param>
        /// <param name="pUNCName">Name of the host/server</param>
        /// <param name="pCurrentOperator">The current operator's name (login)</param>
        /// <returns>Returns the log</returns>
        public string UpdateWorkstationSlot(int pCompanyNumber, string pUNCName, string pCurrentOperator, int wsId, bool reset)
        {
            // log is passed by reference to GetLiveEventDBQuery and becomes the return value. If
            // the call throws before filling it, the empty string is returned.
            string log = string.Empty;
            try
            {
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("workstationNumber", DbType.Int32, wsId, ParameterDirection.Input);
                paramList.AddParam("uncName", DbType.String, pUNCName, ParameterDirection.Input);
                paramList.AddParam("reset", DbType.Boolean, reset, ParameterDirection.Input);
                paramList.AddParam("Operator", DbType.String, pCurrentOperator, ParameterDirection.Input);
                // The returned data set is discarded; only the log text reaches the caller.
                GetLiveEventDBQuery("UpdateWorkstationSlot", paramList, pCompanyNumber, ref log);
            }
            catch (Exception exp)
            {
                if (Log != null) Log.ErrorFormat("UpdateWorkstationSlot() Error: {0}", exp);
            }
            return log;
        }

        /// <summary>
        /// Update logged on status of the host
        /// </summary>
        /// <param name="pCompanyNumber"></param>
        /// <param name="pUNCName">Name of the host/server</param>
        /// <param name="pCurrentOperator">The current operator's name (login)</param>
        /// <returns>Returns the log</returns>
        public string UpdateServerStatus(int pCompanyNumber, WorkstationStatus workstationStatus, string pUNCName, string pCurrentOperator, int wsId, int serverType)
        {
            string log = string.Empty;
            try
            {
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("workstationNumber", DbType.Int32, wsId, ParameterDirection.Input);
                paramList.AddParam("device", DbType.Int32, serverType, ParameterDirection.Input);
                paramList.AddParam("uncName", DbType.String, pUNCName, ParameterDirection.Input);
                paramList.AddParam("loggedOn", DbType.Boolean, workstationStatus == WorkstationStatus.RunningWithOperator, ParameterDirection.Input);
                paramList.AddParam("operator", DbType.String, pCurrentOperator, ParameterDirection.Input);
                // Unlike UpdateWorkstationSlot, this sends device and the logged-on flag instead
                // of reset. The data set is again discarded and only log is returned.
                GetLiveEventDBQuery("UpdateServerStatus", paramList, pCompanyNumber, ref log);
            }
            catch (Exception exp)
            {
                if (Log != null) Log.ErrorFormat("UpdateServerStatus() Error: {0}", exp);
            }
            return log;
        }


        /// <summary>
        /// Update logged on status of the host
        /// </summary>
        /// <param name="pCompanyNumber"></param>
        /// <param name="pUNCName">Name of the host/server</param>
        /// <param name="pCurrentOperator">The current operator's name (login)</param>
        /// <returns>Returns the log</returns>
        public string UpdateServerLoggedOnStatus(int pCompanyNumber, WorkstationStatus workstationStatus, string pUNCName, string pCurrentOperator, int serverType)
        {
            string log = string.Empty;
            try
            {
                QueryParamList paramList = new QueryParamList();
                // No workstationNumber is sent; only device, host name, logged-on flag and
                // operator reach the query.
                paramList.AddParam("device", DbType.Int32, serverType, ParameterDirection.Input);
                paramList.AddParam("uncName", DbType.String, pUNCName, ParameterDirection.Input);
                paramList.AddParam("loggedOn", DbType.Boolean, workstationStatus == WorkstationStatus.RunningWithOperator, ParameterDirection.Input);
                paramList.AddParam("operator", DbType.String, pCurrentOperator, ParameterDirection.Input);
                GetLiveEventDBQuery("UpdateServerLoggedOnStatus", paramList, pCompanyNumber, ref log);
            }
            catch (Exception exp)
            {
                if (Log != null) Log.ErrorFormat("UpdateServerLoggedOnStatus() Error: {0}", exp);
            }
            return log;
        }

        /// <summary>
        /// Gets data from Stations table.
        /// </summary>
        /// <param name="pCompanyNumber">CompanyNumber</param>
        /// <param name="pUNCName">Name of host</param>
        /// <param name="pCurrentOperator">Current Operator</param>
        /// <param name="device">Device type</param>
        /// <param name="netStationID">OUT netStationID</param>
        /// <param name="loggedOn">OUT logged on status</param>
        public void GetLoggedInStationWeb(int pCompanyNumber, string pUNCName, string pCurrentOperator, int device, out int netStationID, out bool loggedOn)
        {
            // Both outputs are set before the try, so they hold -1 and false if the call throws or
            // no matching parameter comes back.
            netStationID = -1;
            loggedOn = false;
            try
            {
                QueryParamList paramList = new QueryParamList();

                // The two values are sent as InputOutput carrying their initial values, and the
                // procedure's values are read back from the result list.
                paramList.AddParam("NetStationID", DbType.Int32, netStationID, ParameterDirection.InputOutput);
                paramList.AddParam("LoggedOn", DbType.Int32, loggedOn, ParameterDirection.InputOutput);

                paramList.AddParam("Device", DbType.Int32, device, ParameterDirection.Input);
                paramList.AddParam("UncName", DbType.String, pUNCName, ParameterDirection.Input);
                paramList.AddParam("Operator", DbType.String, pCurrentOperator, ParameterDirection.Input);
                QueryParamList resultList = GetSPResultParams("ca_sp_GetLoggedInStationWeb", paramList, GetLiveEventDb(pCompanyNumber));
                if (resultList != null)
                {
                    foreach (QueryParamObj item in resultList)
                    {
                        // NetStationID is cast directly to int, while LoggedOn below goes through
                        // Convert.ToBoolean. For example, a returned 1 becomes true and a returned
                        // 0 becomes false.
                        if (item.ParamName == "NetStationID") netStationID = (int)item.ParamValue;
                        if (item.ParamName == "LoggedOn") loggedOn = Convert.ToBoolean(item.ParamValue);
                    }
                }
            }
            catch (Exception exp)
            {
                if (Log != null) Log.ErrorFormat("GetLoggedInStationWeb() Error: {0}", exp);
            }

        }


        /// <summary>
        /// Insert or Update record in Stations table in LiveEvents db.
        /// </summary>
        /// <param name="pCompanyNumber">CompanyNumber</param>
        /// <param name="netStationID">netStationID</param>
        /// <param name="device">Device type</param>
        /// <param name="pUNCName">Name of host</param>
        /// <param name="workstationStatus">Login stats</param>
        /// <param name="pCurrentOperator">Current Operator</param>
        /// <returns>WS ID or error code</returns>
        public int InsertUpdateStation(int pCompanyNumber, int netStationID, int device, string pUNCName, WorkstationStatus workstationStatus, string pCurrentOperator)
        {
            // -3 remains the result when the call throws or no output parameter matches.
            int correctedWorkstationNumber = -3;
            try
            {
                QueryParamList paramList = new QueryParamList();

                paramList.AddParam("NetStationID", DbType.Int32, netStationID, ParameterDirection.Input);
                paramList.AddParam("Device", DbType.Int32, device, ParameterDirection.Input);
                paramList.AddParam("UncName", DbType.String, pUNCName, ParameterDirection.Input);
                paramList.AddParam("LoggedOn", DbType.Boolean, workstationStatus == WorkstationStatus.RunningWithOperator, ParameterDirection.Input);
                paramList.AddParam("Operator", DbType.String, pCurrentOperator, ParameterDirection.Input);
                paramList.AddParam("CorrectedWorkstationNumber", DbType.Int32, 0, ParameterDirection.InputOutput);
                // The stored procedure either inserts or updates the station row for netStationID
                // and returns the workstation number it settled on.
                QueryParamList resultList = GetSPResultParams("ca_sp_InsertUpdateStationTable", paramList, GetLiveEventDb(pCompanyNumber));
                if (resultList != null)
                {
                    // Unlike SetWorkstationSlot, the name is matched case-insensitively here, and
                    // the last match wins.
                    foreach (QueryParamObj item in resultList)
                        if (string.Equals(item.ParamName, "CorrectedWorkstationNumber", StringComparison.OrdinalIgnoreCase)) correctedWorkstationNumber = (int)item.ParamValue;
                }
            }
            catch (Exception exp)
            {
                if (Log != null) Log.ErrorFormat("InsertUpdateStation() Error: {0}", exp);
            }
            return correctedWorkstationNumber;
        }


   

        /// <summary>
        /// Returns a write set holding a new panel row and its default areas, zones, relays and
        /// event definitions, or an error in pErrString. The rows are only added to bc's
        /// DataTables; nothing in this method writes them to the database.
        /// </summary>
        public BusinessLayerClass AddNewTelratixPanel(int pPanelType, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            #region Setup Variables
            string primaryColumn = "AlarmPanelID";
            string tableName = "TelratixPanel";
            QueryParamList parms = new QueryParamList();
            parms.AddParam(primaryColumn, DbType.Int32, -1);
            parms.AddParam("ZoneNumber", DbType.Int32, 0);
            parms.AddParam("RelayNumber", DbType.Int32, 0);
            parms.AddParam("AreaNumber", DbType.Int32, 0);
            parms.AddParam("alarmpanelid", DbType.Int32, 0);
            BusinessLayerClass bc = null;
            #endregion Setup Variables

            try
            {
                bc = GetData(tableName, parms, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                // GetData reports failure through pErrString, and everything below runs only while
                // it is empty.
                if (string.IsNullOrEmpty(pErrString))
                {
                    // A write set without tables means the screen setup was not found. The message
                    // is built from two language strings.
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_TelratixPanelScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {


                        DataTable dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        DataRow dRow = dt.NewRow();

                        // GetNextPrimary picks the new panel id for the main table. The same
                        // idValue becomes AlarmPanelID in every child row and event definition
                        // added below, so it must be obtained first.
                        int idValue = GetNextPrimary(bc.WriteData.MainTable, primaryColumn, pCompanyNumber);
                        dRow[primaryColumn] = idValue;
                        dRow["LastUpdated"] = DateTime.UtcNow;
                        dt.Rows.Add(dRow);

                        // Panel event definitions are added before the panel type is looked up, so
                        // they are already in bc even if TelratixAlarmPanelDef then fails. The
                        // string it returns is not checked.
                        AddTelratixPanelEventDef(idValue, bc, pCompanyNumber);

                        int maxAreas = 0;
                        int maxZones = 0;
                        int maxRelays = 0;

                        // TelratixAlarmPanelDef fills the three counts for pPanelType through ref.
                        // If it returns an error, no areas, zones or relays are added and that
                        // error is left in pErrString.
                        pErrString = TelratixAlarmPanelDef(pPanelType, pCompanyNumber, ref maxAreas, ref maxZones, ref maxRelays);

                        if (string.IsNullOrEmpty(pErrString))
                        {
                            // Areas, zones and relays are added in that order, each only while
                            // pErrString is still empty. For example, if areas return an error,
                            // both later checks see it and zones and relays are skipped.
                            pErrString = AddTelratixPanelAreas(idValue, bc, pCompanyNumber, maxAreas);
                            if (string.IsNullOrEmpty(pErrString))
                            {
                                pErrString = AddTelratixPanelZones(idValue, bc, pCompanyNumber, maxZones);
                            }
                            if (string.IsNullOrEmpty(pErrString))
                            {
                                pErrString = AddTelratixPanelRelays(idValue, bc, pCompanyNumber, maxRelays);
                            }
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                // Errors are logged but not rethrown, so callers may receive a null or partly
                // filled bc, with the error message set in pErrString.
                if (Log != null) Log.ErrorFormat("AddNewTelratixPanel() Error: {0}", exp);
                pErrString = exp.Message;
            }

            return bc;
        }


        /// <summary>
        /// Adds pMaxAreas default rows to "telratixPanelAreas" for the panel, each with its area
        /// event definitions. It returns an error text only when the write set has no tables.
        /// </summary>
        private string AddTelratixPanelAreas(int pAlarmPanelId, BusinessLayerClass pBc, int pCompanyNumber, int pMaxAreas)
        {
            #region Setup Variables
            string returnString = string.Empty;
            string parentPrimaryColumn = "AlarmPanelID";
            string primaryColumn = "AreaNumber";
            // areaNumber is used only when pMaxAreas is exactly 7.
            int areaNumber = 1;

            #endregion Setup Variables

            // With pMaxAreas of 0 or less, the loop never runs and an empty string is returned.
            for (int areaCount = 1; areaCount <= pMaxAreas; areaCount++)
            {
                // The check sits inside the loop, so with no tables every pass writes the same
                // message and no rows are added.
                if (pBc.WriteData.Data.Tables.Count == 0)
                {
                    returnString = LanguageLoader.GetText("String_TelratixAreaScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                }
                else
                {
                    DataTable dt = pBc.WriteData.Data.Tables["telratixPanelAreas"];
                    DataRow dRow = dt.NewRow();
                    dRow[parentPrimaryColumn] = pAlarmPanelId;
                    // For any count other than 7, areas are numbered 1..pMaxAreas, so 4 gives 1,
                    // 2, 3, 4. For exactly 7, the pre-increment from 1 gives 2 through 8.
                    dRow[primaryColumn] = pMaxAreas != 7 ? areaCount : ++areaNumber;
                    dRow["LastUpdated"] = DateTime.UtcNow;
                    // Each area starts with a placeholder name and all flags and types set to
                    // false or 0. caObjectID is a new Guid for every row.
                    dRow["AreaName"] = "Area Not Configured";
                    dRow["caObjectID"] = Guid.NewGuid();
                    dRow["alarmAreaType"] = 0;
                    dRow["manualpriv"] = 0;
                    dRow["AreaConfigured"] = false;
                    dRow["IsAccessControlPanel"] = false;
                    dRow["UseRelayControl"] = false;
                    dt.Rows.Add(dRow);

                    // The event definitions receive the same number that was written to AreaNumber
                    // above, so each area row and its definitions share one key.
                    AddTelratixAreaEventDef(pAlarmPanelId, pMaxAreas == 7 ? areaNumber : areaCount, pBc, pCompanyNumber);

                }

            }
            return returnString;
        }


        /// <summary>
        /// Adds pMaxZones default rows to "telratixPanelZones" for the panel, numbered from 1, each
        /// followed by its zone event definitions.
        /// </summary>
        private string AddTelratixPanelZones(int pAlarmPanelId, BusinessLayerClass pBc, int pCompanyNumber, int pMaxZones)
        {
            #region Setup Variables
            string returnString = string.Empty;
            string parentPrimaryColumn = "AlarmPanelID";
            string primaryColumn = "ZoneNumber";

            #endregion Setup Variables

            for (int zoneCount = 1; zoneCount <= pMaxZones; zoneCount++)
            {
                if (pBc.WriteData.Data.Tables.Count == 0)
                {
                    returnString = LanguageLoader.GetText("String_TelratixZoneScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                }
                else
                {
                    DataTable dt = pBc.WriteData.Data.Tables["telratixPanelZones"];
                    DataRow dRow = dt.NewRow();
                    dRow[parentPrimaryColumn] = pAlarmPanelId;
                    dRow[primaryColumn] = zoneCount;
                    // Every new zone is placed in area 1 whatever the number of areas.
                    dRow["AreaNumber"] = 1;
                    dRow["ZoneName"] = "Zone Not Configured";
                    dRow["LastUpdated"] = DateTime.UtcNow;
                    dRow["caObjectID"] = Guid.NewGuid();                    
                    // No DVR server is linked and recording is off. The video time and priority
                    // values are fixed defaults written into every zone.
                    dRow["DVRServerID"] = Guid.Empty;
                    dRow["VideoStartTime"] = 50;
                    dRow["VideoEndTime"] = 50;
                    dRow["VideoPriorityFrom"] = 1;
                    dRow["VideoPriorityTo"] = 70;
                    dRow["NoofSecsToRecord"] = 50;
                    dRow["ZoneConfigured"] = false;
                    dRow["EnableRecording"] = false;
                    dt.Rows.Add(dRow);

                    // The zone event definitions use the same zone number as the row just added.
                    AddTelratixZoneEventDef(pAlarmPanelId, zoneCount, pBc, pCompanyNumber);

                }

            }
            return returnString;
        }

        /// <summary>
        /// Adds pMaxRelays default rows to "telratixPanelRelays", numbered from 1 by the loop
        /// variable zoneCount, each followed by its relay event definitions.
        /// </summary>
        private string AddTelratixPanelRelays(int pAlarmPanelId, BusinessLayerClass pBc, int pCompanyNumber, int pMaxRelays)
        {
            #region Setup Variables
            string returnString = string.Empty;
            string parentPrimaryColumn = "AlarmPanelID";
            string primaryColumn = "RelayNumber";

            #endregion Setup Variables

            for (int zoneCount = 1; zoneCount <= pMaxRelays; zoneCount++)
            {
                if (pBc.WriteData.Data.Tables.Count == 0)
                {
                    returnString = LanguageLoader.GetText("String_TelratixRelayScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                }
                else
                {
                    DataTable dt = pBc.WriteData.Data.Tables["telratixPanelRelays"];
                    DataRow dRow = dt.NewRow();
                    // Relay rows carry only the panel id, the number, a placeholder name, the
                    // configured flag, a timestamp and a new caObjectID.
                    dRow[parentPrimaryColumn] = pAlarmPanelId;
                    dRow[primaryColumn] = zoneCount;
                    dRow["RelayName"] = "Relay Not Configured";
                    dRow["RelayConfigured"] = false;
                    dRow["LastUpdated"] = DateTime.UtcNow;
                    dRow["caObjectID"] = Guid.NewGuid();
                    dt.Rows.Add(dRow);

                    AddTelratixRelayEventDef(pAlarmPanelId, zoneCount, pBc, pCompanyNumber);

                }

            }
            return returnString;

        }

        /// <summary>
        /// Copies each default event definition row from GetTelratixPanelEventDefs into a
        /// "telratixPanelEventDef" row for the new panel. It returns an empty string on every path.
        /// </summary>
        private string AddTelratixPanelEventDef(int pAlarmPanelId, BusinessLayerClass pBc, int pCompanyNumber)
        {
            #region Setup Variables
            string returnString = string.Empty;
            #endregion Setup Variables

            var defTable = GetTelratixPanelEventDefs(1, pCompanyNumber);

            // Nothing is added when the definitions table is null or has no rows.
            if (defTable != null && defTable.Rows.Count > 0)
            {
                // This uses the non-short-circuit & operator, so the right side is evaluated even
                // when pBc is null. Event definitions are added only when the write set holds more
                // than one table and an "telratixPanelEventDef" table exists.
                if (pBc != null & pBc.WriteData.Data.Tables.Count > 1)
                {

                    DataTable dt = pBc.WriteData.Data.Tables["telratixPanelEventDef"];
                    // The DataTableCollection indexer returns null for a name it does not hold, so
                    // a missing event-definition table adds nothing and raises no error.
                    if (dt != null)
                    {
                        foreach (DataRow dRow in defTable.Rows)
                        {
                            DataRow dRow2 = dt.NewRow();
                            dRow2["AlarmPanelID"] = pAlarmPanelId;
                            // Each new row takes statusCode and the template's default flags and
                            // priority, read through the MiscUtils helpers rather than by direct
                            // indexing.
                            dRow2["statusCode"] = MiscUtils.CheckNull("statusCode", dRow);
                            dRow2["GenerateEvent"] = MiscUtils.CheckBooleanNull("defaultGenerateEvent", dRow);
                            dRow2["EventPriority"] = MiscUtils.CheckIntNull("defaultEventPriority", dRow);
                            dRow2["responseRequired"] = MiscUtils.CheckBooleanNull("defaultResponseRequired", dRow);
                            dt.Rows.Add(dRow2);
                        }
                    }
                }
            }

            return returnString;
        }


        /// <summary>
        /// Loads the "TelratixArea" write set and adds one new area row for an existing panel,
        /// together with that area's event definitions.
        /// </summary>
        public BusinessLayerClass AddNewTelratixArea(int pAlarmPanelId, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            #region Setup Variables
            string parentPrimaryColumn = "AlarmPanelID";
            string primaryColumn = "AreaNumber";
            string tableName = "TelratixArea";
            QueryParamList parms = new QueryParamList();
            // Both keys are sent to GetData as -1.
            parms.AddParam(parentPrimaryColumn, DbType.Int32, -1);
            parms.AddParam(primaryColumn, DbType.Int32, -1);
            BusinessLayerClass bc = null;
            #endregion Setup Variables

            try
            {
                bc = GetData(tableName, parms, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_TelratixAreaScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {

                        DataTable dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        DataRow dRow = dt.NewRow();
                        dRow[parentPrimaryColumn] = pAlarmPanelId;

                        // The next area number is scoped to the panel, because GetNextPrimary
                        // receives the parent column and pAlarmPanelId along with the area column.
                        int idValue = GetNextPrimary(bc.WriteData.MainTable, primaryColumn, parentPrimaryColumn, pAlarmPanelId, pCompanyNumber);
                        dRow[primaryColumn] = idValue;
                        dRow["LastUpdated"] = DateTime.UtcNow;
                        dt.Rows.Add(dRow);



                        // The area event definitions use the same idValue just written to the area
                        // row.
                        AddTelratixAreaEventDef(pAlarmPanelId, idValue, bc, pCompanyNumber);
                    }
                }

            }
            catch (Exception exp)
            {
                // The exception is only logged, and pErrString keeps whatever GetData set. Callers
                // may therefore receive a null or partly filled bc with no error text.
                if (Log != null) Log.ErrorFormat("AddNewTelratixArea() Error: {0}", exp);
            }

            return bc;
        }




    }
}
