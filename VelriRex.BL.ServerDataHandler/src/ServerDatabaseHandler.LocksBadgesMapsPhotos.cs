/*
 * Wraps named database commands, queries and stored procedures for locks, readers, gateways,
 * repeaters, lockdown and threat levels, personnel and badges, maps and badge photos. Each method
 * builds a QueryParamList of named, typed parameters and passes it to inherited helpers such as
 * DBExecCommand, DBExecStoredProc, GetDBQuery and GetData. Command methods return the helper's
 * string, which the code here treats as an error text that is empty or null on success. Several
 * methods chain calls: a lookup decides whether an update or an insert runs, or a read is followed
 * by a clear or delete. The AddNew methods load an editable BusinessLayerClass and append default
 * rows to its tables in memory, without writing them to the database here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using CardAccess.Settings;
using Telratix.Common;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// This class connects to the server database for all communications to the server
    /// The majority of functions access the main server database.
    /// However, there are a few functions that tasks being performed directly on the SQL instance 
    /// such as restore, backup, delete etc
    /// </summary>
    public partial class ServerDatabaseHandler : BaseDatabaseHandler
    {
        /// <summary>
        /// Passes the caller-built parameters straight to the named command for the given company
        /// number and returns the helper's string unchanged; the two com port methods below follow
        /// the same pattern.
        /// </summary>
        public string UpdateNewLock(QueryParamList param, int pCompanyNumber)
        {
            return DBExecCommand("updatenewlock", param, pCompanyNumber);
        }

        public string UpdateComPort(QueryParamList p1, int pCompanyNumber)
        {
            return DBExecCommand("updatecomport", p1, pCompanyNumber);
        }

        public string UpdateWirelessComPort(QueryParamList p1, int pCompanyNumber)
        {
            return DBExecCommand("updatewirelesscomport", p1, pCompanyNumber);
        }

        /// <summary>
        /// Unlike the lock and com port updates above, the new reader is added through a stored
        /// procedure rather than a named command, with the caller supplying every parameter.
        /// </summary>
        public string AddNewLockReader(QueryParamList param, int pCompanyNumber)
        {
            return DBExecStoredProc("ca_sp_addnewlockreader", param,pCompanyNumber);
        }

        /// <summary>
        /// The reader is identified by its panel number, sent as PnlRef, and its reader number on
        /// that panel, sent as RdrNo.
        /// </summary>
        public string EnableReader(int pnlno, int rdr, int pCompanyNumber)
        {
            QueryParamList p1 = new QueryParamList();

            p1.AddParam("PnlRef", DbType.Int32, pnlno);
            p1.AddParam("RdrNo", DbType.Int32, rdr);
            return DBExecCommand("enablereader", p1, pCompanyNumber);
        }

        /// <summary>
        /// No company number is given, so the helper overload that takes only the command name and
        /// parameters is used.
        /// </summary>
        public string UpdateIPAddress(QueryParamList param)
        {
            return DBExecCommand("updateipaddress", param);
        }

        /// <summary>
        /// Looks up the lock by id to find its panel, removes reader 1 on that panel, then removes
        /// the lock itself. Only the lock deletion's result is returned. If an exception is thrown,
        /// it is logged and errString keeps the last value set, which is empty if neither command
        /// ran.
        /// </summary>
        public string DeleteNewLock(string LockId)
        {
            string errString = string.Empty;
            try
            {
                QueryParamList p1 = new QueryParamList();
                p1.AddParam("LockId", DbType.String, LockId);

                //it should delete first RdrNo 
                DataSet ds = GetDBQuery("GetLockFromId", p1);
                // Clearing removes LockId, so the reader delete below receives only PnlRef and
                // RdrNo.
                p1.Clear();
                // When the lookup returns no row, the reader step is skipped but the lock delete
                // below still runs.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The unboxing cast works only if the pnlNo column holds an Int32; any other
                    // value or DBNull throws and ends up in the catch below.
                    p1.AddParam("PnlRef", DbType.Int32, (int)ds.Tables[0].Rows[0]["pnlNo"]);
                    // Reader number 1 is the only reader removed for the lock's panel.
                    p1.AddParam("RdrNo", DbType.Int32, 1);
                    errString = DBExecCommand("deletenewreader", p1);
                }

                p1.Clear();
                p1.AddParam("LockId", DbType.String, LockId);
                // This overwrites the reader delete's result, so a failure there is not reported
                // to the caller.
                errString = DBExecCommand("DeleteNewLock", p1);
            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("DeleteNewLock() Error: {0}", Ex);
            }
            return errString;
        }

        /// <summary>
        /// Both status tables are emptied in turn; the gateway command's result is discarded and
        /// only the lock status command's result is returned.
        /// </summary>
        public string EmptyGatewayStatusTable()
        {
            DBExecCommand("EmptyGatewayStatusTable", null);
            return DBExecCommand("EmptyLockStatusTable", null);
        }

        public string DeleteGatewayStatus(string macAddress)
        {
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("MACAddress", DbType.String, macAddress);
            return DBExecCommand("DeleteGatewayStatus", p1);
        }

        /// <summary>
        /// The panel number is sent as PnlNo here, whereas the reader methods send it as PnlRef.
        /// </summary>
        public string DeleteLockStatus(int Pnlno)
        {
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("PnlNo", DbType.Int32, Pnlno);
            return DBExecCommand("DeleteLockStatus", p1);
        }

        /// <summary>
        /// The repeater is identified by cluster (hcsno), com port and id; the id is sent as a
        /// string parameter.
        /// </summary>
        public string DeleteRepeaterStatus(int hcsno, int comport, string id)
        {
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("Cluster", DbType.Int32, hcsno);
            p1.AddParam("ComPort", DbType.Int32, comport);
            p1.AddParam("Id", DbType.String, id);
            if (id == "0") return DBExecCommand("DeleteRepeaterStatus", p1);
            else return DBExecCommand("DeleteRepeaterStatus", p1);
        }

        /// <summary>
        /// Performs an upsert. The lookup uses only cluster, com port and rf address, but the write
        /// uses the caller's param, so param must carry every column the update or insert needs.
        /// For example, the first report for a repeater finds no row and inserts, and later reports
        /// find it and update.
        /// </summary>
        public string UpdateRepeaterStatus(int hcsno, int comport, int rf, QueryParamList param)
        {
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("Cluster", DbType.Int32, hcsno);
            p1.AddParam("ComPort", DbType.Int32, comport);
            p1.AddParam("rfAddress", DbType.Int32, rf);


            //update repeaterstatus table
            if (MiscUtils.GotData(GetDBQuery("GetRepeaterStatus", p1))) return DBExecCommand("UpdateRepeaterStatusTable", param);
            else return DBExecCommand("InsertRepeaterStatusTable", param);
        }

        /// <summary>
        /// Same upsert pattern as the repeater status, keyed only by MAC address: update when the
        /// lookup finds data, otherwise insert, in both cases with the caller's param.
        /// </summary>
        public string UpdateGatewayStatus(string MACAddress, QueryParamList param)
        {
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("MACAddress", DbType.String, MACAddress);
            //update gatewaystatus table
            if (MiscUtils.GotData(GetDBQuery("GetGatewayStatus", p1))) return DBExecCommand("UpdateGatewayStatusTable", param);
            else return DBExecCommand("InsertGatewayStatusTable", param);
        }

        /// <summary>
        /// The pending change for the panel is read first, then the clear command runs with the
        /// same PnlNo parameter. The clear is skipped only when the query returns null, and its
        /// result is ignored. An empty but non-null DataSet still triggers the clear.
        /// </summary>
        public DataSet CheckLockScheduledChange(int pnl)
        {
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("PnlNo", DbType.Int32, pnl);
            DataSet ds = GetDBQuery("CheckLockScheduledChange", p1);
            if (ds != null)
            {
                DBExecCommand("ClearScheduledChange", p1);
            }
            return ds;
        }

        /// <summary>
        /// Returns false when the query has no data or throws; otherwise the Cnt column of the
        /// first row is read as a boolean through CheckBooleanNull.
        /// </summary>
        public bool IsWirelessLockEnabled(string uncName)
        {
            bool ret = false;
            try
            {
                QueryParamList p1 = new QueryParamList();
                p1.AddParam("UNCName", DbType.String, uncName);
                DataSet ds = GetDBQuery("IsWirelessLockEnabled", p1);
                if (MiscUtils.GotData(ds))
                {
                    ret = MiscUtils.CheckBooleanNull("Cnt", ds.Tables[0].Rows[0]);
                }
            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("IsWirelessLockEnabled() Error: {0}", Ex);
            }
            return ret;
        }

        /// <summary>
        /// The caller's area number is sent as AreaNo to the query named GetLockdownAreaLocks.
        /// </summary>
        public DataSet GetLockdownLocks(int ZENMEZONo, int area)
        {
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("ZENMEZONo", DbType.Int32, ZENMEZONo);
            p1.AddParam("AreaNo", DbType.Int32, area);
            return GetDBQuery("GetLockdownAreaLocks", p1);
        }

        /// <summary>
        /// The lockdown area is sent under the parameter name LockoutArea, and the query runs
        /// through the overload without a company number.
        /// </summary>
        public DataSet GetActiveThreatLevelByLockdownArea(int pLockdownArea, int pCompanyNumber)
        {
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("LockoutArea", DbType.Int32, pLockdownArea);
            return GetDBQuery("ActiveThreadLevelByLockdownArea", p1);
        }

        /// <summary>
        /// get the UTC hour for the given hour of a panel
        /// </summary>
        public int GetUTCHourForPanel(int pnl, int hour, int pCompany)
        {
            // DBExecConfigSPInOut takes p1 by ref, and Hour acts as both input and output: after a
            // call with no error text, Hour holds the converted value. On any error 0 is returned,
            // so callers receive 0 both for a failure and for a real UTC hour of 0.
            string errString = string.Empty;
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("Panel", DbType.Int32, pnl);
            p1.AddParam("Hour", DbType.Int32, hour);

            errString = DBExecConfigSPInOut("ca_sp_GetUTCHourForPanel", ref p1, pCompany);
            if (string.IsNullOrEmpty(errString))
            {
                return Convert.ToInt32(p1.Item("Hour").ParamValue);
            }
            else return 0;
        }
        /// <summary>
        /// Returns 0 when the query has no data or throws; otherwise the Cnt column of the first
        /// row is converted to an int.
        /// </summary>
        public int LockCountForGateway(int comport)
        {
            int cnt = 0;
            try
            {
                QueryParamList p1 = new QueryParamList();
                p1.AddParam("ComPort", DbType.Int32, comport);
                DataSet ds = GetDBQuery("LockCountForGateway", p1);
                if (MiscUtils.GotData(ds)) cnt = MiscUtils.NullableIntToInt(ds.Tables[0].Rows[0]["Cnt"]);
            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("LockCountForGateway() Error: {0}", Ex);
            }
            return cnt;
        }
        /// <summary>
        /// A com port counts as available in two cases. The first is when GetAvailableComPort
        /// returns nothing and CheckAnyPanelExists also returns nothing. The second is when
        /// GetAvailableComPort returns a row whose Type is 0, in which case that com port record is
        /// deleted first. A row with Type 1, for example, leaves the result false.
        /// </summary>
        public bool GetAvailableComPort(int comport, int ZENMEZONo)
        {
            bool available = false;
            try
            {
                QueryParamList p1 = new QueryParamList();
                p1.AddParam("ComPort", DbType.Int32, comport);
                p1.AddParam("ZENMEZONo", DbType.Int32, ZENMEZONo);
                DataSet ds = GetDBQuery("GetAvailableComPort", p1);
                if (!MiscUtils.GotData(ds))
                {
                    // The same ComPort and ZENMEZONo parameters are reused for the panel check.
                    ds = GetDBQuery("CheckAnyPanelExists", p1);
                    if (!MiscUtils.GotData(ds)) available = true;
                    //gateway not being used by other and not nay panels in the db
                }
                else if ((MiscUtils.GotData(ds)) && MiscUtils.NullableIntToInt(ds.Tables[0].Rows[0]["Type"]) == 0)
                {
                    // The delete runs before reporting availability, and its result string is not
                    // checked.
                    DBExecCommand("DeleteComPort", p1);
                    available = true;
                }
            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("GetAvailableComPort() Error: {0}", Ex);
            }
            return available;
        }

        public string AssignComPort(QueryParamList p1)
        {
            return DBExecCommand("AssignComPort", p1);
        }
        /// <summary>
        /// Both deletes use only PnlRef, so they cover the panel as a whole rather than a single
        /// reader number. Relays are removed before readers, and only the reader delete's result is
        /// returned.
        /// </summary>
        public string DeleteReader(int pnlno)
        {
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("PnlRef", DbType.Int32, pnlno);
            DBExecCommand("DeleteRelay", p1);
            return DBExecCommand("DeleteReader", p1);
        }
        public string DeleteLocks(int comport, int hcsno)
        {
            QueryParamList p1 = new QueryParamList();
            // The hcsno argument is sent under the parameter name ZENMEZONo.
            p1.AddParam("ComPort", DbType.Int32, comport);
            p1.AddParam("ZENMEZONo", DbType.Int32, hcsno);

            return DBExecCommand("DeleteLocks", p1);
        }

        public string ClearComFromMac(string MACAddress)
        {
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("MACAddress", DbType.String, MACAddress);
            return DBExecCommand("ClearComFromMac", p1);
        }

        public string DeleteExpiredCommunCacheCommands()
        {
            // An empty parameter list is passed rather than null.
            QueryParamList p1 = new QueryParamList();
            return DBExecCommand("DeleteExpiredCommunCacheCommands", p1);
        }

        /// <summary>
        /// Return the companies in the database
        /// </summary>
        public CompanyCollection GetCompanyList
        {
            get
            {
                // Any exception while reading Settings.CompanyList is logged and null is returned,
                // so callers must handle a null collection.
                try
                {
                    return Settings.CompanyList;
                }
                catch (Exception Ex)
                {
                    if (Log != null) Log.ErrorFormat("get - GetCompanyList Error: {0}", Ex);
                    return null;
                }
            }
        }
        /// <summary>
        /// Return the interface db from given data
        /// </summary>
        /// <param name="pErrString">
        /// Saves any error here
        /// </param>
        public BusinessLayerClass AddNewPerson(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            string pk1Name;
            string pk2Name;
            string pk3Name;
            // Guid.Empty is passed as the PersonID key. The three column names returned through
            // out are reused below to fill the new badge row, so params and columns stay in step.
            QueryParamList p1 = BuildPersonnelParams(Guid.Empty, out pk1Name, out pk2Name, out pk3Name);
            BusinessLayerClass data = null;

            try
            {
                // When GetData reports an error, data is returned as GetData left it, which may be
                // null.
                data = GetData("Personnel", p1, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (String.IsNullOrEmpty(pErrString))
                {
                    // The user message is two localized texts joined with no separator.
                    if (data.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText(LangIDConstants.String_Personnel) + LanguageLoader.GetText(LangIDConstants.String_NotFoundCheckSetup);
                    }
                    else
                    {
                        // The person row goes into whichever table WriteData.MainTable names, not
                        // into a fixed table name.
                        DataTable dt = data.WriteData.Data.Tables[data.WriteData.MainTable];
                        DataRow dr = dt.NewRow();
                        // The person row gets DateTime.Today, which is the local date at midnight,
                        // while the badge and badge access rows get DateTime.UtcNow.
                        dr["LastUpdated"] = DateTime.Today;
                        dr["PrivacyModeStatus"] = 0;
                        dt.Rows.Add(dr);

                        //Insert new Badge Data
                        dt = data.WriteData.Data.Tables["Badge"];
                        dr = dt.NewRow();
                        SetBadgeDefaults(dr);
                        // Badge number 0 is written both to the new badge row and to its badge
                        // access row, so the two rows share the same badge value.
                        Int64 newBadgeID = 0;
                        dr[pk2Name] = newBadgeID; //set default badge to 0
                        dr[pk3Name] = 0;
                        dr["LastUpdated"] = DateTime.UtcNow;
                        dt.Rows.Add(dr);

                        //Insert default Badge Access Data
                        AddNewBadgeAccess(data.WriteData.Data.Tables["BadgeAccess"], newBadgeID);

                    }
                }
            }
            catch (Exception Ex)
            {
                // Any failure while adding rows is logged, and data is still returned, possibly
                // with only some of the new rows added.
                if (Log != null) Log.ErrorFormat("AddNewPerson() Error: {0}", Ex);
            }
            return data;
        }

        /// <summary>
        /// Adds one default access row for the badge, with a fresh caObjectID, facility 0, AGSeq 1,
        /// AGroupNo 0 and PointAccess false. A null table adds nothing. Because the method is
        /// static, the Log it uses must also be a static member.
        /// </summary>
        private static void AddNewBadgeAccess(DataTable pData, Int64 pBadge)
        {
            try
            {
                if (pData != null)
                {
                    DataRow dr = pData.NewRow();
                    dr["LastUpdated"] = DateTime.UtcNow;
                    dr["caObjectID"] = Guid.NewGuid();
                    dr["Badge"] = pBadge;
                    dr["facility"] = 0;
                    dr["PointAccess"] = false;
                    dr["AGSeq"] = 1;
                    dr["AGroupNo"] = 0;
                    pData.Rows.Add(dr);
                }
            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewBadgeAccess() Error: {0}", Ex);
            }
        }

        /// <summary>
        /// Writes fixed default values into a new badge row. If a column is missing, that
        /// assignment throws and the fields after it stay unset; the error is only logged, so the
        /// caller still adds the row.
        /// </summary>
        private void SetBadgeDefaults(DataRow pRow)
        {
            try
            {
                pRow["Embossed"] = 0;
                pRow["ShuntId"] = 0;
                pRow["VehicleTag"] = 0;
                pRow["APBArea"] = 255;
                pRow["APBSet"] = 3;
                pRow["HolidayCalendar"] = 0;
                pRow["Features"] = 0;
            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("SetBadgeDefaults() Error: {0}", Ex);
            }
        }

        /// <summary>
        /// Works like AddNewPerson but loads data for an existing person. It adds only a badge row,
        /// with its PersonID set to pPersonId, plus one default access row, and adds no personnel
        /// row.
        /// </summary>
        public BusinessLayerClass AddNewBadge(int pCompanyNumber, ref string pErrString, Guid pOperatorId, Guid pPersonId, bool pDelayLookups)
        {
            string pk1Name;
            string pk2Name;
            string pk3Name;
            QueryParamList p1 = BuildPersonnelParams(pPersonId, out pk1Name, out pk2Name, out pk3Name);
            BusinessLayerClass data = null;

            try
            {
                data = GetData("Personnel", p1, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (String.IsNullOrEmpty(pErrString))
                {
                    if (data.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText(LangIDConstants.String_Personnel) + LanguageLoader.GetText(LangIDConstants.String_NotFoundCheckSetup);
                    }
                    else
                    {
                        //Insert new Badge Data
                        DataTable dt = data.WriteData.Data.Tables["Badge"];
                        DataRow dr = dt.NewRow();
                        SetBadgeDefaults(dr);
                        dr[pk1Name] = pPersonId;
                        Int64 newBadgeID = 0;
                        dr[pk2Name] = newBadgeID; //set default badge to 0
                        dr[pk3Name] = 0;
                        dr["LastUpdated"] = DateTime.UtcNow;
                        dt.Rows.Add(dr);

                        //Insert default Badge Access Data
                        AddNewBadgeAccess(data.WriteData.Data.Tables["BadgeAccess"], newBadgeID);

                    }
                }
            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewBadge() Error: {0}", Ex);
            }
            return data;
        }

        /// <summary>
        /// Builds the five key parameters GetData receives for the Personnel object: PersonID from
        /// the argument, Badge 0 as Int64, Facility 0, caObjectID as Guid.Empty and AgNo 0.
        /// </summary>
        private static QueryParamList BuildPersonnelParams(Guid pPersonId, out string pPk1Name, out string pPk2Name, out string pPk3Name)
        {
            QueryParamList p1 = new QueryParamList();

            // These names also serve as DataRow column names in AddNewPerson and AddNewBadge, so
            // renaming one here changes which column those methods write.
            pPk1Name = "PersonID";
            pPk2Name = "Badge";
            pPk3Name = "Facility";
            string pk4Name = "caObjectID";
            string pk5Name = "AgNo";

            p1.AddParam(pPk1Name, DbType.Guid, pPersonId);
            p1.AddParam(pPk2Name, DbType.Int64, 0);
            p1.AddParam(pPk3Name, DbType.Int32, 0);
            p1.AddParam(pk4Name, DbType.Guid, Guid.Empty);
            p1.AddParam(pk5Name, DbType.Int32, 0);

            return p1;
        }

        public DataSet GetReaderCategories(int pnlNo, int rdrNo,int pCompanyNumber, out string pErr)
        {
            DataSet ds = null;
            // pErr is set before the try, so it always has a value: an empty string on success, or
            // the exception message with a null DataSet on failure.
            pErr = "";
            try
            {
                var p1 = new QueryParamList();
                p1.AddParam("PnlRef", DbType.Int32, pnlNo);
                p1.AddParam("RdrNo", DbType.Int32, rdrNo);
                ds = GetDBQuery("GetReaderCategories", p1,pCompanyNumber);
            }
            catch (Exception ex)
            {
                pErr = ex.Message;
                if (Log != null) Log.ErrorFormat("GetReaderCategories() Error: {0}", ex);
            }
            return ds;
        }

        /// <summary>
        /// get threatlevel by panelno
        /// </summary>
        public DataSet GetPanelThreatLevel(int pPnl, int pCompanyNumber)
        {
            // The panel is sent as PnlRef, and the query runs through the overload without a
            // company number.
            var p1 = new QueryParamList();
            p1.AddParam("PnlRef", DbType.Int32, pPnl);
            return GetDBQuery("GetPanelThreatlevels", p1);
        }

        /// <summary>
        /// check an area exist using a threatlevel
        /// </summary>
        public DataSet ThreatLevelAreaCheck(int threatlevel, int pCompanyNumber)
        {
            var p1 = new QueryParamList();
            p1.AddParam("ThreatLevel", DbType.Int32, threatlevel);
            return GetDBQuery("ThreatLevelAreaCheck", p1);
        }


        /// <summary>
        /// Get list of reader for a threatlevel
        /// </summary>
        public DataSet ThreatLevelReaderList(int ZENMEZONo, int threatlevel, bool isPanel, int pCompanyNumber)
        {
            var p1 = new QueryParamList();
            p1.AddParam("ZENMEZONo", DbType.Int32, ZENMEZONo);
            p1.AddParam("ThreatLevel", DbType.Int32, threatlevel);
            // The isPanel flag selects the low and high values sent with the query: true sends 3
            // and 99, false sends 101 and 102.
            if (isPanel)
            {
                p1.AddParam("low", DbType.Int32, 3);
                p1.AddParam("high", DbType.Int32, 99);
            }
            else
            {
                p1.AddParam("low", DbType.Int32, 101);
                p1.AddParam("high", DbType.Int32, 102);
            }
            return GetDBQuery("ThreatLevelReaderList", p1);
        }

        /// <summary>
        /// Delete a Map
        /// </summary>
        /// <param name="pMapUniqueId">Guid for the Map. Will use this if it is not Guid.Empty, otherwise will use pMapId</param> 
        /// <param name="pMapId">Map Id. Will use this if pMapUniqueId is Guid.Empty</param>
        /// <returns>empty string if no error</returns>
        public string DeleteMap(Guid pMapUniqueId, int pMapId, Guid pOperatorID, string workStationId)
        {
            // MapUID and MapID are both always sent, together with the workstation and operator
            // that are recorded as the last to change the map.
            string errString = "";
            QueryParamList p1 = new QueryParamList();
            p1.AddParam("MapUID", DbType.Guid, pMapUniqueId);
            p1.AddParam("MapID", DbType.Int32, pMapId);
            p1.AddParam("LastWorkStation", DbType.String, workStationId);
            p1.AddParam("LastOperator", DbType.Guid, pOperatorID);
            try
            {
                // The stored procedure runs with company number 0 rather than a caller-supplied
                // one.
                errString = DBExecStoredProc("ca_sp_DeleteMap", p1, 0);
            }
            catch (SqlException ex)
            {
                errString = ex.Message;
                if (Log != null) Log.ErrorFormat("DeleteMap() Error: {0}", ex);
            }
            return errString;
        }

        public BusinessLayerClass AddNewMap(int pCompanyNumber, Guid pOperatorId)
        {
            BusinessLayerClass data = null;

            try
            {
                var p1 = new QueryParamList();
                p1.AddParam("MapUID", DbType.Guid, Guid.Empty);
                // A new map is loaded through GetData with an empty MapUID.
                data = GetData("NewMap", p1, pCompanyNumber, pOperatorId);

                string parentString = null;
                // The event class lookup is loaded from the live event database, and its first
                // table is appended to the editable data.
                DataSet EventClasslookup = GetLiveEventDBQuery("EventClassLookup", null, pCompanyNumber, ref parentString);
                // The table is copied because a DataTable can belong to only one DataSet, and
                // adding the original would throw. If GetData returned null, this line throws, and
                // the exception is logged with null returned.
                data.WriteData.Data.Tables.Add(EventClasslookup.Tables[0].Copy());

            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewMap() Error: {0}", Ex);
            }
            return data;
        }

        /// <summary>
        /// Update the default map to the server or database
        /// </summary>
        /// <param name="pDefaultMapDataset">Default map data set</param>
        /// <returns>true if save succeeds</returns>
        public bool UpdateDefaultMap(DataSet pDefaultMapDataset, int pCompanyNumber)
        {
            // The base prefix sends the call to BaseDatabaseHandler's implementation; without it
            // the method would call itself endlessly.
            return base.UpdateDefaultMap(pDefaultMapDataset, pCompanyNumber);
        }

        public DataSet GetMapDisplayIcon(int pCompanyNumber)
        {
            // Null is passed in place of a parameter list, so the query runs with no parameters.
            return GetDBQuery("MapDisplayIcon", null, pCompanyNumber);
        }

        /// <summary>
        /// Save map display icon.
        /// </summary>
        public bool UpdateDisplayIcon(DataSet ds, int pCompanyNumber, ref string errString)
        {
            bool ret = false;
            try
            {
                //update each row and upload to server
                var param = new QueryParamList();
                // The three parameter objects are created once and reused for every row; only
                // their values change inside the loop.
                var par1 = new QueryParamObj("MapDisplayIconID", DbType.Int32, 0);
                var par2 = new QueryParamObj("DefaultIcon", DbType.Binary, null);
                var par3 = new QueryParamObj("DisplayIcon", DbType.Binary, null);

                param.Add(par2);
                param.Add(par3);
                param.Add(par1);

                foreach (DataRow dr in ds.Tables["MapDisplayIcon"].Rows)
                {

                    // Overwriting ParamValue on the shared objects resends the same list with the
                    // current row's icon data and id.
                    par2.ParamValue = dr["DefaultIcon"];
                    par3.ParamValue = dr["DisplayIcon"];
                    par1.ParamValue = dr["MapDisplayIconID"];

                    // The stored procedure's result string is ignored. The method returns false
                    // and fills errString only when an exception is thrown, for example when the
                    // MapDisplayIcon table is missing.
                    DBExecStoredProc("ca_sp_UpdateDisplayIcon", param, pCompanyNumber);
                }
                ret = true;
            }
            catch (Exception Ex)
            {
                errString = Ex.Message;
                if (Log != null) Log.ErrorFormat("UpdateDisplayIcon() Error: {0}", Ex);
            }
            return ret;
        }


        public bool CheckMapByName(string mapName, int mapID)
        {
            bool found = false;
            var p1 = new QueryParamList();

            p1.AddParam("MapName", DbType.String, mapName);
            p1.AddParam("MapID", DbType.Int32, mapID);

            DataSet ds = GetDBQuery("checkMapByName", p1);
            // Reads the first column of the first row as an int; any value above 0 yields true,
            // and no data yields false. Exceptions from the query are not caught here.
            if (MiscUtils.GotData(ds))
                found = MiscUtils.NullableIntToInt(ds.Tables[0].Rows[0].ItemArray[0]) > 0;
            return found;
        }

        public DataSet GetMapList(int pCompanyNumber, Guid pOperatorId)
        {
            // Uses the GetDBQuery overload that takes the company number and operator with no
            // parameter list.
            return GetDBQuery("MapList", pCompanyNumber, pOperatorId);
        }

        public DataSet GetMapSettingsOperator(Guid operatorId)
        {
            var p1 = new QueryParamList();
            var par1 = new QueryParamObj("OperatorID", DbType.Guid, operatorId);

            p1.Add(par1);

            return GetDBQuery("MapSettings", p1);
        }

        public DataSet GetMap(Guid pMapUid, int pCompanyNumber, Guid pOperatorID)
        {
            // Starting from an empty DataSet means a DataSet is returned when the query call
            // itself throws, though GetDBQuery can still set ds to null.
            DataSet ds = new DataSet();
            try
            {
                var p1 = new QueryParamList();
                p1.Add(new QueryParamObj("MapUID", DbType.Guid, pMapUid));
                p1.Add(new QueryParamObj("OperatorID", DbType.Guid, pOperatorID));
                //ADD PARTITIONED PORTION
                p1.Add(new QueryParamObj("IsPartitioned", DbType.Boolean, true));

                ds = GetDBQuery("getmap", p1, pCompanyNumber, pOperatorID);
                // Tables are named by position only when at least eight are returned. With fewer,
                // the result keeps its default names and gets no lookup table. With nine, for
                // example, the ninth table keeps its own name and the lookup is appended after it.
                if (MiscUtils.GotTable(ds) && ds.Tables.Count >= 8)
                {
                    ds.Tables[0].TableName = "Map";
                    ds.Tables[1].TableName = "MapPoints";
                    ds.Tables[2].TableName = "MapEventFilter";
                    ds.Tables[3].TableName = "MapPointsEventFilter";
                    ds.Tables[4].TableName = "MapAPBArea";
                    ds.Tables[5].TableName = "DeviceInfo";
                    ds.Tables[6].TableName = "ApbLookup1";
                    ds.Tables[7].TableName = "DvrCamera";

                    string parentString = null;
                    DataSet EventClasslookup = GetLiveEventDBQuery("EventClassLookup", null, pCompanyNumber, ref parentString);
                    // A copy is added for the same reason as in AddNewMap: a DataTable cannot
                    // belong to two DataSets.
                    ds.Tables.Add(EventClasslookup.Tables[0].Copy());
                }
            }
            catch (Exception Ex)
            {
                if (Log != null) Log.ErrorFormat("GetMap() Error: {0}", Ex);
            }
            return ds;
        }

        public bool UpdateMap(ref DataSet pMapDataSet, int pCompanyNumber, Guid pOperatorID, string workStationId)
        {
            // The base prefix is needed here too, so the call reaches the base implementation
            // instead of recursing.
            return base.UpdateMap(ref pMapDataSet, pCompanyNumber, pOperatorID, workStationId);
        }

        public string LoadDefaultBadgeFormats(int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            string errString = null;
            var p1 = new QueryParamList();
            // The description stored with the inserted formats is the localized default text, and
            // the stored procedure runs with company number 0.
            p1.AddParam("Description", DbType.String, LanguageLoader.GetText(LangIDConstants.BadgeFormatView_LoadDefaultDescription));
            p1.AddParam("OperatorID", DbType.Guid, pOperatorId);
            p1.AddParam("WorkstationID", DbType.String, pWorkstationId);
            errString = DBExecStoredProc("ca_sp_InsertBadgeFormats", p1, 0);
            return errString;
        }



        /// <summary>
        /// Used for Badge photo
        /// </summary>
        public DataSet GetPhoto(Guid pPersonID, int pCompanyNumber)
        {
            var p1 = new QueryParamList();
            p1.AddParam("PersonID", DbType.Guid, pPersonID);
            // Photos are looked up by person here; the overload below looks them up by badge and
            // facility.
            return GetDBQuery("GetPhoto", p1, pCompanyNumber);
        }

        /// <summary>
        /// Used for batch file, so need to allow Facility
        /// </summary>
        public DataSet GetPhoto(Int64 pBadge, int pFacility, int pCompanyNumber)
        {
            var p1 = new QueryParamList();
            p1.AddParam("Badge", DbType.Int64, pBadge);
            p1.AddParam("Facility", DbType.Int32, pFacility);
            return GetDBQuery("GetPhotoByBadgeFacility", p1, pCompanyNumber);
        }

        public DataSet GetPhotos(int pCompanyNumber)
        {
            var p1 = new QueryParamList();
            // An empty parameter list is sent, so the query is given no filter.
            return GetDBQuery("GetPhotos", p1, pCompanyNumber);
        }

        public DataSet GetAllBadgesWithPhoto(int pCompanyNumber, DateTime pLastUpdated, Guid pOperatorId)
        {
            var p1 = new QueryParamList();
            p1.AddParam("LastUpdated", DbType.DateTime, pLastUpdated);
            // The operator id is sent under the parameter name PartitionID, together with the
            // LastUpdated cutoff.
            p1.AddParam("PartitionID", DbType.Guid, pOperatorId);
            return GetDBQuery("GetAllBadgesWithPhoto", p1, pCompanyNumber);
        }


        public string UpdatePhoto(DataSet pData, int pCompanyNumber)
        {
            string errString = null;
            // Each row of the first table becomes one stored procedure call. The first call that
            // returns error text stops the loop and is returned, so later rows are not sent while
            // earlier ones stay applied. With no data, null is returned.
            if (MiscUtils.GotData(pData))
            {
                foreach (DataRow dr in pData.Tables[0].Rows)
                {
                    var p1 = new QueryParamList();
                    p1.AddParam("PersonID", DbType.Guid, dr["PersonID"]);
                    p1.AddParam("ImageTypeID", DbType.Int32, dr["ImageTypeID"]);
                    p1.AddParam("BadgeImage", DbType.Binary, dr["BadgeImage"]);
                    p1.AddParam("LastWorkStation", DbType.String, dr["LastWorkStation"]);
                    p1.AddParam("LastOperator", DbType.Guid, dr["LastOperator"]);
                    errString = DBExecStoredProc("ca_sp_UpdateBadgePhoto", p1, pCompanyNumber);
                    if (!String.IsNullOrEmpty(errString)) return errString;
                }
            }
            return errString;
        }

        public string DeletePhoto(Guid pPersonID, int pImageTypeID, int pCompanyNumber)
        {
            string errString = null;
            // When pPersonID is Guid.Empty no procedure runs and null is returned; otherwise the
            // procedure's result string is returned.
            if (pPersonID != Guid.Empty)
            {
                var p1 = new QueryParamList();
                p1.AddParam("PersonID", DbType.Guid, pPersonID);
                p1.AddParam("ImageTypeID", DbType.Int32, pImageTypeID);
                errString = DBExecStoredProc("ca_sp_DeleteBadgePhoto", p1, pCompanyNumber);
            }
            return errString;
        }

    }
}
