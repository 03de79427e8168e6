/*
 * Builds new Telratix relay, zone and permission rows inside a BusinessLayerClass write set,
 * queues panel server commands through stored procedures, and reads status grids and settings from
 * the configuration and live-event databases. Each AddNew method gets the table layout from
 * GetData and appends one row keyed by GetNextPrimary. For relays and zones, it then copies the
 * group's default event definitions into a child table of the same write set, so rows are only
 * added to in-memory tables here. Most methods log and swallow exceptions, and report failure
 * through pErrString, a null result or an empty result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VelriRex.Languages;
using VelriRex.BL;
using VelriRex.BL.ServerDataHandler;
using VelriRex.KnownObjects;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telratix.Common;

namespace VelriRex.BL.ServerDataHandler
{
    public partial class ServerDatabaseHandler : BaseDatabaseHandler
    {
        /// <summary>
        /// Copies every default event definition of group 2 into telratixPanelAreaEventDef, one new
        /// row per template row, each keyed by the given panel and area. The write set must hold
        /// more than one table so that the child table exists beside the main one. With no
        /// templates, a null pBc or no such table, nothing is added. resultString is never
        /// reassigned, so the caller always gets an empty string and cannot tell whether rows were
        /// added.
        /// </summary>
        private string AddTelratixAreaEventDef(int pAlarmPanelId, int pAreaNumber, BusinessLayerClass pBc, int pCompanyNumber)
        {
            string resultString = string.Empty;

            try {
                var dt = GetTelratixPanelEventDefs(2, pCompanyNumber);
                if (dt != null && dt.Rows.Count > 0) {
                    if (pBc != null && pBc.WriteData.Data.Tables.Count > 1) {
                        var t = pBc.WriteData.Data.Tables["telratixPanelAreaEventDef"];
                        if (t != null) {
                            foreach (DataRow dr in dt.Rows) {
                                var newRow = t.NewRow();
                                newRow["AlarmPanelID"] = pAlarmPanelId;
                                newRow["AreaNumber"] = pAreaNumber;
                                // Template columns carry a "default" prefix, and the new row
                                // stores them under the plain names. The CheckNull helpers read
                                // each column by name so that a database null does not reach the
                                // typed assignment.
                                newRow["statusCode"] = MiscUtils.CheckNull("statusCode", dr);
                                newRow["GenerateEvent"] = MiscUtils.CheckBooleanNull("defaultGenerateEvent", dr);
                                newRow["EventPriority"] = MiscUtils.CheckIntNull("defaultEventPriority", dr);
                                newRow["responseRequired"] = MiscUtils.CheckBooleanNull("defaultResponseRequired", dr);
                                // Only the area definitions set relaycontrolaction; the relay and
                                // zone versions leave that column unassigned.
                                newRow["relaycontrolaction"] = 0;
                                t.Rows.Add(newRow);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                if (Log != null)
                    Log.ErrorFormat("AddTelratixAreaEventDef() Error: {0}", ex);
            }

            return resultString;
        }

        /// <summary>
        /// Relay counterpart of the area version: it uses default group 4 and fills
        /// telratixPanelRelayEventDef.
        /// </summary>
        private string AddTelratixRelayEventDef(int pAlarmPanelId, int pRelayNumber, BusinessLayerClass pBc, int pCompanyNumber)
        {
            string resultString = string.Empty;

            try {
                var dt = GetTelratixPanelEventDefs(4, pCompanyNumber);
                if (dt != null && dt.Rows.Count > 0) {
                    if (pBc != null && pBc.WriteData.Data.Tables.Count > 1) {
                        var t = pBc.WriteData.Data.Tables["telratixPanelRelayEventDef"];
                        if (t != null) {
                            foreach (DataRow dr in dt.Rows) {
                                var newRow = t.NewRow();
                                newRow["AlarmPanelID"] = pAlarmPanelId;
                                newRow["RelayNumber"] = pRelayNumber;
                                newRow["statusCode"] = MiscUtils.CheckNull("statusCode", dr);
                                newRow["GenerateEvent"] = MiscUtils.CheckBooleanNull("defaultGenerateEvent", dr);
                                newRow["EventPriority"] = MiscUtils.CheckIntNull("defaultEventPriority", dr);
                                newRow["responseRequired"] = MiscUtils.CheckBooleanNull("defaultResponseRequired", dr);
                                t.Rows.Add(newRow);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                if (Log != null)
                    Log.ErrorFormat("AddTelratixRelayEventDef() Error: {0}", ex);
            }

            return resultString;
        }

        // Create a new Telratix Relay
        public BusinessLayerClass AddNewTelratixRelay(int pAlarmPanelId, int pCompanyNumber, ref string pErrString,
            Guid pOperatorId, bool pDelayLookups)
        {
            // The column names are kept in locals so that the parameter list, the new row and
            // GetNextPrimary all use the same spelling.
            var panelId = "AlarmPanelID";
            var relayNumber = "RelayNumber";

            var tableName = "TelratixRelay";
            var rqp = new QueryParamList();
            // Both key parameters are -1. The returned set is used only for its tables and
            // MainTable, and the new relay row is appended to it rather than read from it.
            rqp.AddParam(panelId, DbType.Int32, -1);
            rqp.AddParam(relayNumber, DbType.Int32, -1);

            BusinessLayerClass bc = null;

            try {
                bc = GetData(tableName, rqp, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                // GetData reports failure through pErrString. When pErrString is set, bc is
                // returned exactly as GetData gave it and no row is added.
                if (string.IsNullOrEmpty(pErrString)) {
                    // A set with no tables means the relay screen could not be loaded, so a
                    // localized "not found, check setup" message is built from two text keys.
                    if (bc.WriteData.Data.Tables.Count == 0) {
                        pErrString = LanguageLoader.GetText("String_TelratixRelayScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    } else {
                        var t = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = t.NewRow();

                        dr[panelId] = pAlarmPanelId;

                        // GetNextPrimary is given the panel column and panel id along with
                        // RelayNumber. The number it returns is then reused for every event
                        // definition row, so those rows point at this relay.
                        var newId = GetNextPrimary(bc.WriteData.MainTable, relayNumber, panelId, pAlarmPanelId, pCompanyNumber);
                        dr[relayNumber] = newId;
                        // LastUpdated is stamped in UTC.
                        dr["LastUpdated"] = DateTime.UtcNow;
                        t.Rows.Add(dr);

                        // Add event definitions
                        AddTelratixRelayEventDef(pAlarmPanelId, newId, bc, pCompanyNumber);
                    }
                }
            } catch (Exception ex) {
                // An exception does not set pErrString, so a caller that checks only pErrString
                // sees success. bc is then in whatever state it had reached, and it is null if
                // GetData itself threw.
                if (Log != null)
                    Log.ErrorFormat("AddNewTelratixRelay() Error: {0}", ex);
            }

            return bc;
        }

        // Create a new Telratix Zone
        public BusinessLayerClass AddNewTelratixZone(int pAlarmPanelId, int pCompanyNumber, ref string pErrString,
            Guid pOperatorId, bool pDelayLookups)
        {
            var panelId = "AlarmPanelID";
            var zoneNumber = "ZoneNumber";

            var tableName = "TelratixZone";
            var rqp = new QueryParamList();
            rqp.AddParam(panelId, DbType.Int32, -1);
            rqp.AddParam(zoneNumber, DbType.Int32, -1);

            BusinessLayerClass bc = null;

            try {
                bc = GetData(tableName, rqp, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString)) {
                    if (bc.WriteData.Data.Tables.Count == 0) {
                        pErrString = LanguageLoader.GetText("String_TelratixZoneScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    } else {
                        var t = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = t.NewRow();

                        dr[panelId] = pAlarmPanelId;

                        // As with relays, the new ZoneNumber comes from GetNextPrimary with the
                        // panel column and id, and the same number keys the zone's event
                        // definitions below.
                        var newId = GetNextPrimary(bc.WriteData.MainTable, zoneNumber, panelId, pAlarmPanelId, pCompanyNumber);
                        dr[zoneNumber] = newId;
                        dr["LastUpdated"] = DateTime.UtcNow;
                        // New zones start with fixed video values: VideoStartTime and VideoEndTime
                        // 50, a priority range of 1 to 70, and NoofSecsToRecord 50. These are set
                        // before the row is added, so the row enters the table complete.
                        dr["VideoStartTime"] = 50;
                        dr["VideoEndTime"] = 50;
                        dr["VideoPriorityFrom"] = 1;
                        dr["VideoPriorityTo"] = 70;
                        dr["NoofSecsToRecord"] = 50;

                        t.Rows.Add(dr);

                        // Add event definitions
                        AddTelratixZoneEventDef(pAlarmPanelId, newId, bc, pCompanyNumber);
                    }
                }
            } catch (Exception ex) {
                if (Log != null)
                    Log.ErrorFormat("AddNewTelratixZone() Error: {0}", ex);
            }

            return bc;
        }

        /// <summary>
        /// Zone counterpart: it uses default group 3 and fills telratixPanelZoneEventDef.
        /// </summary>
        private string AddTelratixZoneEventDef(int pAlarmPanelId, int pZoneNumber, BusinessLayerClass pBc, int pCompanyNumber)
        {
            string resultString = string.Empty;

            try {
                var dt = GetTelratixPanelEventDefs(3, pCompanyNumber);
                if (dt != null && dt.Rows.Count > 0) {
                    if (pBc != null && pBc.WriteData.Data.Tables.Count > 1) {
                        var t = pBc.WriteData.Data.Tables["telratixPanelZoneEventDef"];
                        if (t != null) {
                            foreach (DataRow dr in dt.Rows) {
                                var newRow = t.NewRow();
                                newRow["AlarmPanelID"] = pAlarmPanelId;
                                newRow["ZoneNumber"] = pZoneNumber;
                                newRow["statusCode"] = MiscUtils.CheckNull("statusCode", dr);
                                newRow["GenerateEvent"] = MiscUtils.CheckBooleanNull("defaultGenerateEvent", dr);
                                newRow["EventPriority"] = MiscUtils.CheckIntNull("defaultEventPriority", dr);
                                newRow["responseRequired"] = MiscUtils.CheckBooleanNull("defaultResponseRequired", dr);
                                t.Rows.Add(newRow);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                if (Log != null)
                    Log.ErrorFormat("AddTelratixZoneEventDef() Error: {0}", ex);
            }

            return resultString;
        }

        /// <summary>
        /// A permission row gets only a PermissionID and LastUpdated. GetNextPrimary is called
        /// without a parent column here, and no event definitions are added.
        /// </summary>
        public BusinessLayerClass AddNewTelratixPermission(int pCompanyNumber, ref string pErrString,
            Guid pOperatorId, bool pDelayLookups)
        {
            var permId = "PermissionID";
            var ca = "caObjectID";

            var tableName = "TelratixPermission";
            var rqp = new QueryParamList();
            rqp.AddParam(ca, DbType.Guid, new Guid());
            rqp.AddParam(permId, DbType.Int32, -1);

            BusinessLayerClass bc = null;

            try {
                bc = GetData(tableName, rqp, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString)) {
                    if (bc.WriteData.Data.Tables.Count == 0) {
                        pErrString = LanguageLoader.GetText("String_TELRATIX_Permissions") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    } else {
                        var t = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = t.NewRow();
                        // PermissionID comes from GetNextPrimary using just the main table and key
                        // column.
                        dr[permId] = GetNextPrimary(bc.WriteData.MainTable, permId, pCompanyNumber);
                        dr["LastUpdated"] = DateTime.UtcNow;
                        t.Rows.Add(dr);
                    }
                }
            } catch (Exception ex) {
                if (Log != null)
                    Log.ErrorFormat("AddNewTelratixPermission() Error: {0}", ex);
            }

            return bc;
        }

        /// <summary>
        /// Queues an arm or disarm command for one area through the same stored procedure that
        /// AddTelratixServerCommand calls. commandType is 14 when pArm is true and 15 otherwise,
        /// and zone, facility and badge are all zero. The procedure's result string is returned as
        /// is.
        /// </summary>
        public string TelratixArmDisArm(int pCompanyNumber, int pPnlNo, int pAreaNo, bool pArm)
        {
            var queryParamList = new QueryParamList();
            queryParamList.AddParam("alarmPanelID", DbType.Int32, pPnlNo);
            queryParamList.AddParam("commandType", DbType.Int32, pArm ? 14 : 15);
            queryParamList.AddParam("areaNumber", DbType.Int32, pAreaNo);
            queryParamList.AddParam("zoneNumber", DbType.Int32, 0);
            queryParamList.AddParam("userNumber", DbType.Int32, 1); // always 1 for server cmd
            queryParamList.AddParam("facility", DbType.Int32, 0);
            queryParamList.AddParam("badge", DbType.Int64, 0);
            return DBExecStoredProc("ca_sp_telratix_addServerCommand", queryParamList, pCompanyNumber);
        }

        /// <summary>
        /// Queues command type 101 for one panel area through the shared server command procedure.
        /// Nothing is read back here; only the call's result string is returned.
        /// </summary>
        public string TelratixGetAlarmPanelZoneDesc(int pCompanyNumber, int pPnlNo, int pAreaNo)
        {
            var queryParamList = new QueryParamList();
            queryParamList.AddParam("alarmPanelID", DbType.Int32, pPnlNo);
            queryParamList.AddParam("commandType", DbType.Int32, 101);
            queryParamList.AddParam("areaNumber", DbType.Int32, pAreaNo);
            queryParamList.AddParam("zoneNumber", DbType.Int32, 0);
            queryParamList.AddParam("userNumber", DbType.Int32, 1); // always 1 for server cmd
            queryParamList.AddParam("facility", DbType.Int32, 0);
            queryParamList.AddParam("badge", DbType.Int64, 0);
            return DBExecStoredProc("ca_sp_telratix_addServerCommand", queryParamList, pCompanyNumber);
        }

        /// <summary>
        /// Writes zone names for one panel from zoneDesc, using the array index as the zone number,
        /// so zoneDesc[0] is never written. The return value stays empty in every case, and
        /// failures show only in the log.
        /// </summary>
        public string TelratixUpdateAlarmPanelZoneDesc(int pCompanyNumber, int iPanelNum, string[] zoneDesc)
        {
            var retstring = "";
            var errString = "";
            // zoneDesc must not be null, because its Length is read before the try block.
            var noofzonesincoming = zoneDesc.Length;
            try {
                // An empty array skips all database work.
                if (noofzonesincoming>0)
                {
                    Database db = GetLiveConfigDb(pCompanyNumber);
                    DataTable dt;
                    var qp = new QueryParamList();
                    // The select reads the zones of every panel, and only its row count is used,
                    // as the upper bound of the zone loop.
                    string query = "\r\n select * from telratixPanelZones order by AlarmPanelID, ZoneNumber\r\n";
                    DataSet ds = SqlQuery(query, qp, pCompanyNumber, ref errString);

                    if (Telratix.Common.MiscUtils.GotData(ds))
                    {
                        dt = ds.Tables[0];
                        if ((dt != null) && (dt.Rows.Count > 0))
                        {
                            string sqlstr = "\r\nupdate telratixPanelZones \r\nset ZoneName=@ZoneName\r\nwhere AlarmPanelID=@AlarmPanelID and ZoneNumber=@ZoneNumber\r\n";
                            string conn = GetLiveConfigDbConnStr();
                            string zonedata = "";
                            // Zones run from 1 up to that row count and stop once the index
                            // reaches zoneDesc.Length. For example, with 5 rows and an array of
                            // length 4, zones 1 to 3 get zoneDesc[1] to zoneDesc[3], and the loop
                            // breaks at zone 4.
                            for (var iZone = 1; iZone <= dt.Rows.Count; iZone++)
                            {
                                // The one parameter list is reused for every UPDATE, so it is
                                // cleared and refilled on each pass.
                                qp.Clear();
                                if (noofzonesincoming > iZone) // 1 based zonenumbers passed
                                {
                                    zonedata = zoneDesc[iZone];
                                    qp.AddParam("ZoneName", DbType.String, zonedata);
                                    qp.AddParam("AlarmPanelID", DbType.Int32, iPanelNum);
                                    qp.AddParam("ZoneNumber", DbType.Int32, iZone);

                                    // Each zone is updated by its own command. A zone number with
                                    // no row for this panel simply matches nothing.
                                    DBExecRawQueryCommand(sqlstr, qp);
                                }
                                else break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.Error(string.Format("TelratixUpdateAlarmPanelZoneDesc() Error: {0}", ex));
            }
            return retstring;
        }

        public DataSet GetStatusResultSet(EventCats StatusType, int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            DataSet ds = null;
            var pl = new QueryParamList();
            pl.AddParam("@SvrName", DbType.String, Settings.LiveEventsServer);
            pl.AddParam("@DBName", DbType.String, Settings.LiveEventsDatabase);
            pl.AddParam("@OperatorID", DbType.Guid, pOperatorId);
            pl.AddParam("@Type", DbType.Int32, StatusType == EventCats.CatAll ? EventCats.CatWLock : StatusType);

            ds = GetDBQuery("GetDeviceStatus", pl, ref pErrString, pOperatorId);
            return ds;
        }
        /// ''' <summary>           
        /// ''' Param @pOperatorId - OperatorId
        /// ''' </summary>           
        public DataSet GetLockdownStatusResultSet(int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            var queryParamList = new QueryParamList();
            queryParamList.AddParam("OperatorID", DbType.Guid, pOperatorId);

            var dataSet = GetDBQuery("lockdownstatusgrid", queryParamList, pCompanyNumber, ref pErrString, pOperatorId);

            // Returns null both when the query set pErrString and when it returned no data, so the
            // caller uses pErrString to tell these apart.
            if (string.IsNullOrEmpty(pErrString) && Telratix.Common.MiscUtils.GotData(dataSet)) {
                return dataSet;
            }

            return null;
        }

        public DataSet GetFirstInStatusResultSet(int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            var queryParamList = new QueryParamList();
            queryParamList.AddParam("OperatorID", DbType.Guid, pOperatorId);

            var dataSet = GetDBQuery("firstinstatusgrid", queryParamList, pCompanyNumber, ref pErrString, pOperatorId);

            // Same rule as the lockdown grid: the DataSet is returned only when there is no error
            // and there is data; otherwise the result is null.
            if (string.IsNullOrEmpty(pErrString) && Telratix.Common.MiscUtils.GotData(dataSet)) {
                return dataSet;
            }

            return null;
        }

        /// <summary>
        /// Reads the status grid and, for each panel, area, zone or relay row, looks up the device
        /// by panel number and device number. A row whose lookup fails or whose device is not in
        /// the operator's partition is removed. Rows that are kept get the device name, caObjectId
        /// and panel name, and "Unknown" group names become the panel name.
        /// </summary>
        public DataSet GetTelratixStatusResultSet(EventCats StatusType, int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            DataSet ds = null;
            try
            {
                var pl = new QueryParamList();

                // CatAll uses napcostatusgrid with no parameters. Any other category uses
                // napcostatusgrid1 filtered by @Type, and that parameter is then removed so that
                // pl is empty before @PnlID becomes slot 0.
                if (StatusType == EventCats.CatAll) {
                    ds = GetLiveEventDBQuery("napcostatusgrid", null, pCompanyNumber, ref pErrString);
                }
                else {
                    pl.AddParam("@Type", DbType.Int32, StatusType);
                    ds = GetLiveEventDBQuery("napcostatusgrid1", pl, pCompanyNumber, ref pErrString);
                    pl.RemoveAt(0);
                }

                if (string.IsNullOrEmpty(pErrString) && Telratix.Common.MiscUtils.GotData(ds)) {
                    var pTypeArray = EventCats.CatAll;
                    var pTypeArrayCurr = EventCats.CatAll;
                    DataSet ds2 = null;
                    var deviceIdStr = "";
                    // For the whole loop, @PnlID stays at index 0. Index 1 holds the device-number
                    // parameter, renamed to suit each row's type, or is absent for panel rows.
                    pl.AddParam("@PnlID", DbType.Int32);
                    // Rows are visited from last to first, so deleting row i does not shift the
                    // rows still to be visited.
                    for (var i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
                    {
                        var dr = ds.Tables[0].Rows[i];
                        // pTypeArray keeps the row's type so that the panel-name step below can
                        // tell a panel row from a device row.
                        pTypeArrayCurr = (EventCats)MiscUtils.CheckIntNull("Type", dr);
                        pTypeArray = pTypeArrayCurr;
                        switch (pTypeArrayCurr)
                        {
                            case EventCats.CatTELRATIXPanel:
                                deviceIdStr = "Panel";
                                // A panel lookup takes only @PnlID, so any device slot left by an
                                // earlier row is dropped.
                                if (pl.ParamAt(1) != null)
                                    pl.RemoveAt(1);
                                break;
                            case EventCats.CatTELRATIXArea:
                                deviceIdStr = "Area";
                                // The slot is added when it is absent, either on the first device
                                // row or after a panel-name lookup removed it; otherwise the
                                // existing slot is only renamed. Its value is set from "Dev No"
                                // below.
                                if (pl.ParamAt(1) == null)
                                    pl.AddParam("AreaNumber", DbType.Int32);
                                else
                                    pl.ParamAt(1).ParamName = "@AreaNumber";
                                break;
                            case EventCats.CatTELRATIXZone:
                                deviceIdStr = "Zone";
                                if (pl.ParamAt(1) == null)
                                    pl.AddParam("ZoneNumber", DbType.Int32);
                                else
                                    pl.ParamAt(1).ParamName = "@ZoneNumber";
                                break;
                            case EventCats.CatTELRATIXRelay:
                                deviceIdStr = "Relay";
                                if (pl.ParamAt(1) == null)
                                    pl.AddParam("RelayNumber", DbType.Int32);
                                else
                                    pl.ParamAt(1).ParamName = "@RelayNumber";
                                break;
                            default:
                                // Rows of any other category are kept unchanged and get no name
                                // lookup or partition check.
                                continue;    
                        }
                        // PanelNo feeds @PnlID for every query in this pass, including the
                        // panel-name lookup.
                        pl.ParamAt(0).ParamValue = MiscUtils.CheckIntNull("PanelNo", dr);

                        switch (pTypeArrayCurr)
                        {
                            case EventCats.CatTELRATIXPanel:
                                ds2 = GetDBQuery("StatusTelratixPanel", pl, pCompanyNumber, ref pErrString, pOperatorId);
                                break;
                            case EventCats.CatTELRATIXArea:
                                // "Dev No" supplies the area, zone or relay number within the
                                // panel.
                                pl.ParamAt(1).ParamValue = MiscUtils.CheckIntNull("Dev No", dr);
                                ds2 = GetDBQuery("StatusTelratixArea", pl, pCompanyNumber, ref pErrString, pOperatorId);
                                break;
                            case EventCats.CatTELRATIXZone:
                                pl.ParamAt(1).ParamValue = MiscUtils.CheckIntNull("Dev No", dr);
                                ds2 = GetDBQuery("StatusTelratixZone", pl, pCompanyNumber, ref pErrString, pOperatorId);
                                break;
                            case EventCats.CatTELRATIXRelay:
                                pl.ParamAt(1).ParamValue = MiscUtils.CheckIntNull("Dev No", dr);
                                ds2 = GetDBQuery("StatusTelratixRelay", pl, pCompanyNumber, ref pErrString, pOperatorId);
                                break;
                        }

                        // A row survives only when the lookup succeeded and DeviceInPartition
                        // accepts its caObjectId. A non-empty pErrString also counts as a failed
                        // lookup, so the row is removed.
                        if (string.IsNullOrEmpty(pErrString) && Telratix.Common.MiscUtils.GotData(ds2))
                        {
                            // caObjectId from the first lookup row is parsed as a Guid. A value
                            // that does not parse throws, which ends the loop in the catch and
                            // returns ds with only the rows handled so far.
                            var deviceId = new Guid(ds2.Tables[0].Rows[0]["caObjectId"].ToString());
                            if (DeviceInPartition(pCompanyNumber,deviceId,pOperatorId,false))
                            {
                                dr["Device Name"] = ds2.Tables[0].Rows[0]["Name"].ToString();
                                dr["caObjectId"] = ds2.Tables[0].Rows[0]["caObjectId"].ToString();
                            }
                            else
                            {
                                // Delete followed by AcceptChanges takes the row out of the table
                                // at once, instead of leaving it marked as deleted in the returned
                                // set.
                                ds.Tables[0].Rows[i].Delete();
                                ds.Tables[0].Rows[i].AcceptChanges();
                                continue; //user doesn't have rights to see this dev, hide(delete) its status row
                            }
                        }
                        else
                        {
                            //cna't determine if the user has rights to see this dev, hide(delete) this row to be safe(?)
                            ds.Tables[0].Rows[i].Delete();
                            ds.Tables[0].Rows[i].AcceptChanges();
                            continue; 
                        }

                        // If it's a device in a panel, get the panel's name too.
                        if (pTypeArray != EventCats.CatTELRATIXPanel)
                        {
                            // For areas, zones and relays, the device slot is removed so that
                            // StatusTelratixPanel runs with only @PnlID. For a panel row, ds2
                            // already holds that panel's lookup, so no second query is made.
                            if (pl.ParamAt(1) != null)
                                pl.RemoveAt(1);
                            ds2 = GetDBQuery("StatusTelratixPanel", pl, pCompanyNumber, ref pErrString, pOperatorId);
                        }

                        if (string.IsNullOrEmpty(pErrString) && Telratix.Common.MiscUtils.GotData(ds2))
                        {
                            dr["Panel Name"] = ds2.Tables[0].Rows[0]["Name"].ToString();
                            // A group name of "Unknown" is replaced by the panel name; any other
                            // group name is left as it is.
                            if (dr["Group Name"].ToString() == "Unknown")
                                dr["Group Name"] = dr["Panel Name"];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetTelratixStatusResultSet() Error: {0}", ex);
            }

            // ds is returned even after an exception, possibly only partly enriched. It is null
            // only when the first query gave null.
            return ds;
        }
        /// ''' <summary>        
        /// ''' Retrieve list of ZENMEZO databases
        /// ''' </summary>           
        public DataSet GetZenmezoFromDatabaseList(int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            // The database list query takes no parameters.
            return GetDBQuery("ZenmezoDatabaseList", null, pCompanyNumber, ref pErrString, pOperatorId);
        }

        public DataSet GetMComInfo(int pZenmezoNo, int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            var queryParamList = new QueryParamList();
            queryParamList.Add(new QueryParamObj("ZENMEZONo", DbType.Int32, pZenmezoNo));
            return GetDBQuery("getmcomname", queryParamList, pCompanyNumber, ref pErrString, pOperatorId);
        }

        /// <summary>
        /// Counts the InList rows for the in-area and the out-area on the live-event database, then
        /// passes both counts and both areas to ca_sp_CheckAPBLinks on the configuration database.
        /// Each step runs only if the previous one left pErrString empty. The method returns the
        /// procedure's alertbits and fills the four link values from the same first row.
        /// </summary>
        public int CheckAPBLinks(int pAreaIn, int pAreaOut, int pCompanyNumber, ref string pErrString, ref int pLinkOccupied, ref int pLinkVacant,
            ref int pLinkCntUp, ref int pLinkCntDown)
        {
            int alertbits = 0;
            try
            {
                QueryParamList qp = null;
                var readerCountIn = 0;
                var readerCountOut = 0;
                Database db = GetLiveEventDb(pCompanyNumber);

                qp = new QueryParamList();
                qp.AddParam("AreaIn", DbType.Int32, pAreaIn);
                // The area id is bound as a parameter, and only the query text placeholder comes
                // from DbNeutralParm.
                readerCountIn = GetScalarInt(db, "SELECT Count(*) FROM InList WHERE APBArea = " + DbNeutralParm("AreaIn"), qp, ref pErrString);
                if (string.IsNullOrEmpty(pErrString))
                {
                    qp = new QueryParamList();
                    qp.AddParam("AreaOut", DbType.Int32, pAreaOut);
                    readerCountOut = GetScalarInt(db, "SELECT Count(*) FROM InList WHERE APBArea = " + DbNeutralParm("AreaOut"), qp, ref pErrString);

                    if (string.IsNullOrEmpty(pErrString))
                    {
                        qp = new QueryParamList();
                        qp.AddParam("CountIn", DbType.Int32, readerCountIn);
                        qp.AddParam("CountOut", DbType.Int32, readerCountOut);
                        qp.AddParam("AreaIn", DbType.Int32, pAreaIn);
                        qp.AddParam("AreaOut", DbType.Int32, pAreaOut);

                        // The counts are computed here and passed in with the area numbers, so the
                        // procedure receives them ready-made.
                        var resultSet = GetSPResultSetEx("ca_sp_CheckAPBLinks", qp, GetLiveConfigDb(pCompanyNumber), ref pErrString);
                        if (string.IsNullOrEmpty(pErrString))
                        {
                            if (Telratix.Common.MiscUtils.GotData(resultSet))
                            {
                                var rows = resultSet.Tables[0].Rows;
                                // Only the first result row is read; any further rows are ignored.
                                var dr = rows[0];

                                alertbits = MiscUtils.CheckIntNull("alertbits", dr);
                                pLinkOccupied = MiscUtils.CheckIntNull("lnkOccupied", dr);
                                pLinkVacant = MiscUtils.CheckIntNull("lnkVacant", dr);
                                pLinkCntUp = MiscUtils.CheckIntNull("lnkCntUp", dr);
                                pLinkCntDown = MiscUtils.CheckIntNull("LnkCntDown", dr);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("CheckAPBLinks() Error: {0}", ex);
            }

            // On an error, an exception or an empty result, the method returns 0 and the ref
            // outputs keep whatever values the caller passed in.
            return alertbits;
        }

        /// <summary>
        /// Returns the first column of the first row as text, or an empty string when the query
        /// gives no data. This GetDBQuery call passes no company number.
        /// </summary>
        public string GetAPBAreaName(int pAreaNo)
        {
            var queryParamList = new QueryParamList();
            queryParamList.AddParam("AreaNo", DbType.Int32, pAreaNo);

            var dataSet = GetDBQuery("GetAPBAreaName", queryParamList);
            if (!Telratix.Common.MiscUtils.GotData(dataSet))
                return string.Empty;

            return dataSet.Tables[0].Rows[0][0].ToString();
        }

        /// <summary>
        /// Maps each ObjectName to its FieldSecurityLevel for one role and screen, with
        /// ScreenObjectID sent as DBNull.
        /// </summary>
        public Dictionary<string, FieldSecurityLevel> GetFieldSecurityLevelForScreen(int pCompanyNumber, Guid roleId, string screenKey)
        {
            var dict = new Dictionary<string, FieldSecurityLevel>();

            try {
                var queryParamList = new QueryParamList();
                queryParamList.AddParam("roleId", DbType.Guid, roleId, ParameterDirection.Input);
                queryParamList.AddParam("screenName", DbType.String, screenKey, ParameterDirection.Input);
                queryParamList.AddParam("ScreenObjectID", DbType.String, DBNull.Value);
                var ds = GetDBQuery("OperatorScreenPermissions", queryParamList, pCompanyNumber);
                // Returns null when there is no table or no rows. An exception before the loop
                // instead yields an empty dictionary, so callers must handle both outcomes.
                if (ds == null || !(ds.Tables.Count > 0))
                    return null;

                var dt = ds.Tables[0];
                if (dt == null || !(dt.Rows.Count > 0))
                    return null;

                foreach (DataRow dr in dt.Rows) {
                    try {
                        // When an ObjectName appears more than once, the first row's level is kept
                        // and later duplicates are skipped.
                        if (!dict.ContainsKey(MiscUtils.CheckNull("ObjectName", dr))) {
                            // SecurityLevel is unboxed straight to FieldSecurityLevel. A value of
                            // another type throws, and the inner catch logs it and skips only that
                            // row.
                            dict.Add(MiscUtils.CheckNull("ObjectName", dr), (FieldSecurityLevel)dr["SecurityLevel"]);
                        }
                    } catch (Exception ex) {
                        if (Log != null)
                            Log.ErrorFormat("GetFieldSecurityLevelForScreen() : foreach() Error: {0}", ex);
                    }
                }
            } catch (Exception ex) {
                if (Log != null)
                    Log.ErrorFormat("GetFieldSecurityLevelForScreen() Error: {0}", ex);
            }

            return dict;
        }

        public DataSet GetArchiveSettings(int pCompanyNumber, ref string pErrString)
        {
            // Archive settings are read by a stored procedure on the configuration database, with
            // no parameters.
            return GetSPResultSetEx("ca_sp_GetArchiveSettings", null, GetLiveConfigDb(pCompanyNumber), ref pErrString);
        }

        public string SetArchiveSettings(int pCompanyNumber, QueryParamList param)
        {
            // The caller builds the whole parameter list, which is passed to the update procedure
            // unchanged.
            return DBExecStoredProc("ca_sp_UpdateArchiveSettings", param, pCompanyNumber);
        }

        /// <summary>
        /// This is the general form of the server command call. TelratixArmDisArm and
        /// TelratixGetAlarmPanelZoneDesc call the same procedure with fixed arguments.
        /// </summary>
        public string AddTelratixServerCommand(int pCompanyNumber, int iAlarmPanelID, int iCommandType, int iAreaNumber, int iZoneNumber, int iUserNumber, int iFacility, long iBadge)
        {
            var queryParamList = new QueryParamList();
            queryParamList.AddParam("alarmPanelID", DbType.Int32, iAlarmPanelID);
            queryParamList.AddParam("commandType", DbType.Int32, iCommandType);
            queryParamList.AddParam("areaNumber", DbType.Int32, iAreaNumber);
            queryParamList.AddParam("zoneNumber", DbType.Int32, iZoneNumber);
            queryParamList.AddParam("userNumber", DbType.Int32, iUserNumber);
            queryParamList.AddParam("facility", DbType.Int32, iFacility);
            queryParamList.AddParam("badge", DbType.Int64, iBadge);
            return DBExecStoredProc("ca_sp_telratix_addServerCommand", queryParamList, pCompanyNumber);
        }

        /// <summary>
        /// The device status update runs on the live-events database through
        /// DBExecLiveEventsStoredProc, unlike the server commands, which use DBExecStoredProc.
        /// </summary>
        public string UpdateTelratixDeviceStatus(int pCompanyNumber, int deviceType, int alarmPanelID, int deviceID, int deviceStatus)
        {
            var queryParamList = new QueryParamList();
            queryParamList.AddParam("deviceType", DbType.Int32, deviceType);
            queryParamList.AddParam("alarmPanelID", DbType.Int32, alarmPanelID);
            queryParamList.AddParam("deviceID", DbType.Int32, deviceID);
            queryParamList.AddParam("deviceStatus", DbType.Int32, deviceStatus);
            return DBExecLiveEventsStoredProc("ca_sp_telratix_UpdateDeviceStatus", queryParamList, pCompanyNumber);
        }
    }
}
