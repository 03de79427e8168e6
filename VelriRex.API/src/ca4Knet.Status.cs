/*
 * Exposes panel, device, lock, gateway, threat-level, link, partition and badge access-group
 * status to API callers as DataTables, with one status request method that returns an integer
 * code. Every method first checks the shared apiReady flag and does nothing when it is false: the
 * request method returns -1 and the query methods return null. Otherwise a method fills a
 * QueryParamList, often with the current operator's id, runs a named result set or inline SQL
 * through ClientData, and returns the first table of the result. Some methods reshape that table
 * before returning it, joining live-event data onto configuration rows, adding columns, dropping
 * duplicates or pruning rows by operator partition. Exceptions from ClientData are caught and
 * thrown again.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VelriRex.API
{
    public partial class ca4Knet
    {
        #region ' Panel related methods '

        /// <summary>
        ///  Requests a status refresh from the panels and, optionally, from every enabled wireless com port.
        ///  Returns 0 on success, -1 on error.
        /// </summary>
        /// <param name="requestWirelessStatus"></param>
        /// <returns></returns>
        public int RequestPanelStatus(bool requestWirelessStatus = false)
        {
            try
            {
                if (apiReady)
                {
                    string wirelessError = null;
                    if (requestWirelessStatus)
                    {
                        // Wireless requests are sent only when the caller asks for them; each
                        // enabled port with a positive ComPort number gets its own RequestStatus
                        // call, passing true as the first argument, since this branch runs only
                        // when requestWirelessStatus is true.
                        DataSet getAllWirelessComPorts = ClientData.GetAllWirelessComPorts();
                        if (MiscUtils.GotData(getAllWirelessComPorts))
                        {
                            foreach (DataRow wcomPort in getAllWirelessComPorts.Tables[0].Rows)
                            {
                                bool wirelessEnabled = MiscUtils.CheckBooleanNull("Enabled", wcomPort);
                                int wireless = MiscUtils.NullableIntToInt(wcomPort["ComPort"]);
                                if (wirelessEnabled && wireless > 0)
                                {
                                    // lastError is a class field that each RequestStatus call
                                    // overwrites, so wirelessError holds the first failure
                                    // separately. For example, if ports 2 and 5 both fail, only
                                    // port 2's message survives in wirelessError.
                                    lastError = ClientData.RequestStatus(requestWirelessStatus, wireless);
                                    if (!string.IsNullOrEmpty(lastError) && string.IsNullOrEmpty(wirelessError))
                                        wirelessError = lastError;
                                }
                            }
                        }
                    }
                    // This call runs after the wireless requests; if it succeeds, the first
                    // wireless error, if any, is kept so the return value reflects it.
                    lastError = ClientData.RequestStatus(false, 0);
                    if (string.IsNullOrEmpty(lastError))
                        lastError = wirelessError;
                    
                }
                else lastError = "API not ready";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // When apiReady is false, nothing is requested and -1 is returned.
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
        /// <summary>
        /// Returns the lockdown status grid for the current operator with the caObjectID column
        /// removed, or null when the API is not ready or MiscUtils.GotTable rejects the result.
        /// </summary>
        public DataTable GetLockdownStatus()
        {
            DataTable dtLockStatus = null;
            try
            {
                // Get Lockdown Status
                if (apiReady)
                {
                    QueryParamList queryParamList = new QueryParamList();
                    queryParamList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    DataSet ds_kiosk = ClientData.GetResultSet("APILockdownStatusGrid", queryParamList);
                    if (MiscUtils.GotTable(ds_kiosk))
                    {
                        dtLockStatus = ds_kiosk.Tables[0];
                        // DataColumnCollection.Remove throws ArgumentException if the result set
                        // has no caObjectID column, so the grid must keep returning that column.
                        dtLockStatus.Columns.Remove("caObjectID");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dtLockStatus;
        }
        /// <summary>
        ///  Gets the re-formated Panel Status in a Datatable.
        ///  Results columns are Panel,PanelName,Comport,Workstation,PanelAddress,Version
        /// </summary>
        /// <returns></returns>
        public DataTable GetPanelStatus()
        {
            // dtPanels holds live status from the event database; dtResult takes its schema but is
            // filled only from rows rebuilt below, so it starts empty and stays empty if no
            // configuration rows match.
            DataTable dtPanels = null;
            DataTable dtResult = null;
            try
            {
                if (apiReady)
                {
                    QueryParamList queryParamList = new QueryParamList();
                    // Get Panels Status 
                    DataSet ds_PanelStatus = ClientData.GetLiveEventResultSet("APIGetAllPanelsStatus", null);
                    if (MiscUtils.GotTable(ds_PanelStatus))
                    {
                        dtPanels = ds_PanelStatus.Tables[0];
                        // Clone copies only the columns, not the rows, so the result keeps the
                        // live table's column names, and the assignments below must use column
                        // names that exist in that schema.
                        dtResult = dtPanels.Clone();

                        // Reformat Panel Status to include Panel name | Comport | Panel Address | Version

                        queryParamList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                        DataSet ds_Kiosk = ClientData.GetResultSet("panelgridwithoutlock", queryParamList);
                        // Configuration rows come from a different result set than the live
                        // status, so each live row is joined to its configuration row by panel
                        // number.
                        if (ds_Kiosk != null && ds_Kiosk.Tables[0].Rows.Count > 0)
                        {
                            DataTable dt = ds_Kiosk.Tables[0];
                            foreach (DataRow row in dtPanels.Rows)
                            {
                                // Only the first configuration row with a matching PnlNo is used;
                                // a live panel with no configuration row is left out of the result
                                // entirely.
                                DataRow rowPanelInfo = dt.Select("PnlNo = " + Convert.ToInt32(row["Panel"])).FirstOrDefault();
                                if (rowPanelInfo != null)
                                {
                                    // The version string comes from the live row, while every
                                    // other output value comes from the configuration row.
                                    string s = MiscUtils.CheckStringNull("Version", row);
                                    DataRow rowResult = dtResult.NewRow();
                                    rowResult["Panel"] = rowPanelInfo["PnlNo"];
                                    rowResult["PanelName"] = rowPanelInfo["Device Name"];
                                    rowResult["Comport"] = rowPanelInfo["Comport"];
                                    rowResult["Workstation"] = rowPanelInfo["Workstation"];
                                    rowResult["PanelAddress"] = rowPanelInfo["Pnl Address"];
                                    // A disabled panel always reports "Disabled"; an enabled panel
                                    // reports its live version, or "Not Ready" when that is null
                                    // or empty. For example, enabled panel 3 with an empty Version
                                    // gives "Not Ready".
                                    rowResult["Version"] = Convert.ToBoolean(rowPanelInfo["Enable"]) ? (string.IsNullOrEmpty(s) ? "Not Ready" : s) : "Disabled";
                                    dtResult.Rows.Add(rowResult);
                                }
                            }
                        }


                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dtResult;
        }
        /// <summary>
        /// Returns the wireless gateways with their status for the current operator, or null when
        /// the API is not ready or no table comes back.
        /// </summary>
        public DataTable GetGatewaysStatus()
        {
            DataTable dtGateways = null;
            try
            {
                if (apiReady)
                {
                    QueryParamList queryParamList = new QueryParamList();
                    queryParamList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    DataSet ds_Status = ClientData.GetResultSet("APIGetWirelessGatewaysWithStatus", queryParamList);

                    if (MiscUtils.GotTable(ds_Status))
                        dtGateways = ds_Status.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtGateways;
        }

        /// <summary>
        /// Returns the locks with their status for the current operator, or null when the API is
        /// not ready or no table comes back.
        /// </summary>
        public DataTable GetLocksStatus()
        {
            DataTable dtGateways = null;
            try
            {
                if (apiReady)
                {
                    QueryParamList queryParamList = new QueryParamList();
                    queryParamList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    DataSet ds_Status = ClientData.GetResultSet("APILockWithStatus", queryParamList);

                    if (MiscUtils.GotTable(ds_Status))
                        dtGateways = ds_Status.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtGateways;
        }

        #endregion ' Panel related methods '
        #region ' Status Methods ' 


        /// <summary>
        /// Returns the live-event status definitions, with ten fixed label, value and flag rows
        /// appended after whatever GetStatusDef returns.
        /// </summary>
        public DataTable GetStatusDefinition()
        {
            DataTable dtResult = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetLiveEventResultSet("GetStatusDef", null);
                    if (MiscUtils.GotData(ds))
                    {
                        dtResult = ds.Tables[0];
                        // Each appended row supplies three values by position, so the GetStatusDef
                        // table must have exactly three columns in the order label, value, flag,
                        // or Rows.Add throws. The rows are added only when MiscUtils.GotData
                        // accepts the result set, so an empty definition table returns null
                        // instead.
                        dtResult.Rows.Add(new object[] { "Door Secure.", 0, 1 });
                        dtResult.Rows.Add(new object[] { "Disabled", 1, 1 });
                        dtResult.Rows.Add(new object[] { "Door Unlocked", 2, 1 });
                        dtResult.Rows.Add(new object[] { "Low Battery", 4, 1 });
                        dtResult.Rows.Add(new object[] { "Not Responding", 8, 1 });
                        dtResult.Rows.Add(new object[] { "Free Access", 16, 1 });
                        dtResult.Rows.Add(new object[] { "Lockdown", 32, 1 });
                        dtResult.Rows.Add(new object[] { "Door Forced", 64, 1 });
                        dtResult.Rows.Add(new object[] { "Door Open", 80, 1 });
                        dtResult.Rows.Add(new object[] { "Manual Locked", 128, 1 });
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtResult;
        }

        /// <summary>
        /// Builds one table of panel devices and lock devices for the given category, each row
        /// carrying a Status column taken from live data and an IsWireless flag. Lock rows replace
        /// panel rows that share the same type, panel and device number.
        /// </summary>
        public DataTable GetStatus(int Type)
        {
            DataTable dtResult = null;
            try
            {
                if (apiReady)
                {
                    string svr = "";
                    string db = "";
                    // The live-event server and database names are read into svr and db by
                    // reference and passed as parameters, so APIGetDeviceStatus receives them as
                    // well as the operator id.
                    ClientData.GetLiveEventDBSettings(ref svr, ref db);
                    QueryParamList qpl = new QueryParamList();
                    qpl.AddParam("SvrName", DbType.String, svr);
                    qpl.AddParam("DBName", DbType.String, db);
                    qpl.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    // EventCats.defaultcat is sent as 0, and every other category value is passed
                    // through unchanged; the same mapping is repeated for each later query.
                    qpl.AddParam("Type", DbType.Int32, Type == Convert.ToInt32(EventCats.defaultcat) ? 0 : Type);

                    DataSet dsTemp = ClientData.GetResultSet("APIGetDeviceStatus", qpl);

                    DataSet ds_Status;
                    if (MiscUtils.GotData(dsTemp))
                    {
                        // Status has no default value, so a device with no matching live row keeps
                        // DBNull in it.
                        DataColumn column1 = new DataColumn("Status", typeof(int));
                        dsTemp.Tables[0].Columns.Add(column1);

                        DataColumn column2 = new DataColumn("IsWireless", typeof(int));
                        column2.DefaultValue = 0;
                        dsTemp.Tables[0].Columns.Add(column2);

                        // Get device status from Panel
                        qpl.Clear();
                        qpl.AddParam("Type", DbType.Int32, Type == Convert.ToInt32(EventCats.defaultcat) ? 0 : Type);
                        ds_Status = ClientData.GetLiveEventResultSet("GetStatusByType", qpl);
                        if (MiscUtils.GotData(ds_Status))
                        {
                            foreach (DataRow dr in dsTemp.Tables[0].Rows)
                            {
                                int panelNo = MiscUtils.CheckIntNull("PanelNo", dr);
                                int type = MiscUtils.CheckIntNull("Type", dr);
                                int devNo = MiscUtils.CheckIntNull("Dev No", dr);
                                // Live status rows are matched on panel, device and type, except
                                // that rows of type 4 are matched against device 0 rather than
                                // their own device number. If several live rows match, the loop
                                // leaves the last one's status in place.
                                DataRow[] status = ds_Status.Tables[0].Select("Panel = " + panelNo + " AND Device = " + (type == 4 ? 0 : devNo) + " AND Type = " + type);
                                if (status.Length > 0)
                                {
                                    foreach (DataRow item in status)
                                    {
                                        dr["Status"] = MiscUtils.CheckIntNull("Status", item);
                                    }
                                }
                            }
                        }
                    }

                    // Get lock devices
                    qpl.Clear();
                    qpl.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    qpl.AddParam("Type", DbType.Int32, Type == Convert.ToInt32(EventCats.defaultcat) ? 0 : Type);
                    DataSet dsTemp1 = ClientData.GetResultSet("APILockDeviceStatus", qpl);

                    if (MiscUtils.GotData(dsTemp1))
                    {
                        // Lock rows get DeviceCategory 101 and IsWireless 1, marking them apart
                        // from panel rows, which carry IsWireless 0.
                        DataColumn dc1 = new DataColumn("DeviceCategory", typeof(int));
                        dc1.DefaultValue = 101;
                        dsTemp1.Tables[0].Columns.Add(dc1);

                        DataColumn column = new DataColumn("Status", typeof(int));
                        dsTemp1.Tables[0].Columns.Add(column);

                        DataColumn dc2 = new DataColumn("IsWireless", typeof(int));
                        dc2.DefaultValue = 1;
                        dsTemp1.Tables[0].Columns.Add(dc2);

                        if (MiscUtils.GotData(dsTemp))
                        {
                            // Remove existing devices
                            foreach (DataRow item in dsTemp1.Tables[0].Rows)
                            {
                                // Lock rows are read by position: columns 0, 5 and 6 must hold
                                // type, panel number and device number, the same columns used for
                                // the primary key below. Each matching panel-device row is deleted
                                // so that the lock row alone represents that device.
                                DataRow[] filteredRows = dsTemp.Tables[0].Select("[Type] = '" + item[0] + "' AND [PanelNo] = '" + item[5] + "' AND [Dev No] = '" + item[6] + "'");

                                if (filteredRows != null)
                                {
                                    foreach (DataRow row in filteredRows)
                                    {
                                        row.Delete();
                                    }
                                }
                            }
                            // AcceptChanges removes the deleted rows for good, so they are not
                            // carried into the merge and cannot break the uniqueness of the
                            // primary key set afterwards.
                            dsTemp.Tables[0].AcceptChanges();
                            dsTemp1.Tables[0].AcceptChanges();
                        }


                        // Get lock status
                        DataSet tempResult = ClientData.GetResultSet("GetAllLockStatus", null);
                        if (MiscUtils.GotData(tempResult))
                        {
                            foreach (DataRow dr in dsTemp1.Tables[0].Rows)
                            {
                                int panelNo = MiscUtils.CheckIntNull("PanelNo", dr);
                                int type = MiscUtils.CheckIntNull("Type", dr);
                                int devNo = MiscUtils.CheckIntNull("Dev No", dr);
                                // Lock status is matched on panel, device and type with no special
                                // case; the last matching row wins, and unmatched locks keep
                                // DBNull status.
                                DataRow[] status = tempResult.Tables[0].Select("PanelNo = " + panelNo + " AND Device = " + devNo + " AND Type = " + type);
                                if (status.Length > 0)
                                {
                                    foreach (DataRow item in status)
                                    {
                                        dr["Status"] = MiscUtils.CheckIntNull("Status", item);
                                    }
                                }
                            }
                        }

                        // Merge runs before any primary key is set, so the lock rows are appended,
                        // not matched to existing rows, and columns found only in the lock table,
                        // such as DeviceCategory, are added to the combined table.
                        dsTemp.Tables[0].Merge(dsTemp1.Tables[0]);
                    }

                    // The sort applies only to DefaultView; callers reading Rows directly see the
                    // rows in merge order.
                    dsTemp.Tables[0].DefaultView.Sort = "Type ASC";

// Different types of lock devices have the same PanelNo and DevNo, therefore we need to distinct them with the Type so, we need
// to have them as the primary key.
                    dsTemp.Tables[0].PrimaryKey = new DataColumn[] { dsTemp.Tables[0].Columns[0], dsTemp.Tables[0].Columns[5], dsTemp.Tables[0].Columns[6] };

                    // Setting the key throws if two rows still share type, panel number and device
                    // number, which the earlier removal of duplicate panel rows is there to
                    // prevent.
                    if (MiscUtils.GotTable(dsTemp))
                        dtResult = dsTemp.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtResult;
        }

        /// <summary>
        /// Builds the same combined panel and lock device list as GetStatus but without live status
        /// values, tagging panel devices with DeviceCategory 0 and lock devices with 101.
        /// </summary>
        public DataTable GetDeviceStatus(int type)
        {
            DataTable dtDevicesStatus = null;
            try
            {
                if (apiReady)
                {
                    string svr = "";
                    string db = "";
                    ClientData.GetLiveEventDBSettings(ref svr, ref db);
                    QueryParamList qpl = new QueryParamList();
                    qpl.AddParam("SvrName", DbType.String, svr);
                    qpl.AddParam("DBName", DbType.String, db);
                    qpl.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    qpl.AddParam("Type", DbType.Int32, type == Convert.ToInt32(EventCats.defaultcat) ? 0 : type);

                    DataSet dsTemp = ClientData.GetResultSet("APIGetDeviceStatus", qpl);

                    if (MiscUtils.GotData(dsTemp))
                    {
                        DataColumn dc = new DataColumn("DeviceCategory", typeof(int));
                        dc.DefaultValue = 0;
                        dsTemp.Tables[0].Columns.Add(dc);
                    }

                    // Get Lock Devices status
                    qpl.Clear();
                    qpl.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    qpl.AddParam("Type", DbType.Int32, type == Convert.ToInt32(EventCats.defaultcat) ? 0 : type);
                    DataSet dsTemp1 = ClientData.GetResultSet("APILockDeviceStatus", qpl);


                    // DeviceCategory is added to the lock table here, before the merge, so both
                    // tables share that column and the merge does not add it as a new one.
                    if (MiscUtils.GotData(dsTemp1))
                    {
                        DataColumn dc1 = new DataColumn("DeviceCategory", typeof(int));
                        dc1.DefaultValue = 101;
                        dsTemp1.Tables[0].Columns.Add(dc1);
                    }

                    if (MiscUtils.GotData(dsTemp1))
                    {
                        // Remove existing devices
                        if (MiscUtils.GotData(dsTemp))
                        {
                            foreach (DataRow item in dsTemp1.Tables[0].Rows)
                            {
                                // As in GetStatus, columns 0, 5 and 6 of the lock row must be
                                // type, panel and device number, and matching panel rows are
                                // deleted, then committed by AcceptChanges, so that the primary
                                // key below stays unique.
                                DataRow[] filteredRows = dsTemp.Tables[0].Select("[Type] = '" + item[0] + "' AND [PanelNo] = '" + item[5] + "' AND [Dev No] = '" + item[6] + "'");

                                if (filteredRows != null)
                                {
                                    foreach (DataRow row in filteredRows)
                                    {
                                        row.Delete();
                                    }
                                }
                            }
                            dsTemp.Tables[0].AcceptChanges();
                            dsTemp1.Tables[0].AcceptChanges();
                        }
                        dsTemp.Tables[0].Merge(dsTemp1.Tables[0]);
                    }

                    dsTemp.Tables[0].DefaultView.Sort = "Type ASC";
                    dsTemp.Tables[0].PrimaryKey = new DataColumn[] { dsTemp.Tables[0].Columns[0], dsTemp.Tables[0].Columns[5], dsTemp.Tables[0].Columns[6] };

                    if (MiscUtils.GotTable(dsTemp))
                        dtDevicesStatus = dsTemp.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtDevicesStatus;

        }


        /// <summary>
        /// Returns the live status grid, with each row's device name, object id and panel name
        /// filled in from configuration. Rows whose device is missing or lies outside the current
        /// operator's partitions are removed.
        /// </summary>
        public DataTable GetTelratixStatus()
        {
            DataTable dtResult = null;
            try
            {
                if (apiReady)
                {
                    QueryParamList queryParamList = new QueryParamList();
                    DataSet ds_Status = ClientData.GetLiveEventResultSet("apinapcostatusgrid", null);
                    if (MiscUtils.GotTable(ds_Status))
                    {
                        EventCats type = EventCats.defaultcat;
                        DataSet tempDS = null;
                        string category = "";
                        // Index 0 always holds the panel id. Index 1 is added, renamed or removed
                        // for each row so that it matches the area, zone or relay query, or is
                        // absent for a panel query.
                        queryParamList.AddParam("@PnlID", DbType.Int32);
                        // The loop runs from the last row to the first because rows are deleted
                        // and committed inside it; going backwards keeps the indexes of rows not
                        // yet visited unchanged.
                        for (int i = ds_Status.Tables[0].Rows.Count - 1; i > -1; i--)
                        {
                            DataRow row = ds_Status.Tables[0].Rows[i];
                            type = (EventCats)MiscUtils.CheckIntNull("Type", row);
                            switch (type)
                            {
                                case EventCats.Telratix911:
                                    category = "Panel";
                                    // A panel query must carry only the panel id, so any device
                                    // parameter left by an earlier row is dropped.
                                    if (queryParamList.ParamAt(1) != null)
                                        queryParamList.RemoveAt(1);
                                    break;
                                case EventCats.TelratixArea:
                                    category = "Area";
                                    if (queryParamList.ParamAt(1) == null)
                                    {
                                        queryParamList.AddParam("AreaNumber", DbType.Int32);
                                        break;
                                    }
                                    // When index 1 already exists from an earlier row, only its
                                    // name is changed; its value is set again after this switch.
                                    queryParamList.ParamAt(1).ParamName = "@AreaNumber";
                                    break;
                                case EventCats.TelratixZone:
                                    category = "Zone";
                                    if (queryParamList.ParamAt(1) == null)
                                    {
                                        queryParamList.AddParam("ZoneNumber", DbType.Int32);
                                        break;
                                    }
                                    queryParamList.ParamAt(1).ParamName = "@ZoneNumber";
                                    break;
                                case EventCats.TelratixRelay:
                                    category = "Relay";
                                    if (queryParamList.ParamAt(1) == null)
                                    {
                                        queryParamList.AddParam("RelayNumber", DbType.Int32);
                                        break;
                                    }
                                    queryParamList.ParamAt(1).ParamName = "@RelayNumber";
                                    break;
                                default:
                                    // Rows of any other type skip all lookups and stay in the
                                    // result unchanged.
                                    continue;
                            }

                            // The panel number is set on every pass, because the parameter object
                            // is reused across rows.
                            queryParamList.ParamAt(0).ParamValue = MiscUtils.CheckIntNull("PanelNo", row);
                            switch (type)
                            {
                                case EventCats.Telratix911:
                                    tempDS = ClientData.GetResultSet("ApiStatusTelratixPanel", queryParamList);
                                    break;
                                case EventCats.TelratixArea:
                                    queryParamList.ParamAt(1).ParamValue = MiscUtils.CheckIntNull("Dev No", row);
                                    tempDS = ClientData.GetResultSet("ApiStatusTelratixArea", queryParamList);
                                    break;
                                case EventCats.TelratixZone:
                                    queryParamList.ParamAt(1).ParamValue = MiscUtils.CheckIntNull("Dev No", row);
                                    tempDS = ClientData.GetResultSet("ApiStatusTelratixZone", queryParamList);
                                    break;
                                case EventCats.TelratixRelay:
                                    queryParamList.ParamAt(1).ParamValue = MiscUtils.CheckIntNull("Dev No", row);
                                    tempDS = ClientData.GetResultSet("ApiStatusTelratixRelay", queryParamList);
                                    break;
                            }

                            // Check if device exist in Operator Partition
                            bool PartitionExist = false;

                            // The first row of the device lookup supplies the object id used for
                            // the partition check, so the lookup must return a caObjectId that
                            // parses as a Guid, or the Guid constructor throws.
                            if (MiscUtils.GotData(tempDS))
                            {
                                Guid objID = new Guid(tempDS.Tables[0].Rows[0]["caObjectId"].ToString());
                                PartitionExist = ClientData.DeviceInPartition(objID);

                                if (PartitionExist)
                                {

                                    row["Device Name"] = tempDS.Tables[0].Rows[0]["Name"].ToString();
                                    row["caObjectId"] = tempDS.Tables[0].Rows[0]["caObjectId"].ToString();
                                }
                                else
                                {
                                    // Delete followed by AcceptChanges removes the row from the
                                    // collection at once, and continue skips the panel-name lookup
                                    // for it.
                                    ds_Status.Tables[0].Rows[i].Delete();
                                    ds_Status.Tables[0].Rows[i].AcceptChanges();
                                    continue;
                                }
                            }
                            else
                            {
                                ds_Status.Tables[0].Rows[i].Delete();
                                ds_Status.Tables[0].Rows[i].AcceptChanges();
                                continue;
                            }

                            // For area, zone and relay rows, the device parameter is removed and a
                            // second query fetches the owning panel's name. For panel rows, tempDS
                            // already holds the panel query's result.
                            if (type != EventCats.Telratix911)
                            {
                                if (queryParamList.ParamAt(1) != null)
                                    queryParamList.RemoveAt(1);
                                tempDS = ClientData.GetResultSet("ApiStatusTelratixPanel", queryParamList);
                            }
                            if (MiscUtils.GotData(tempDS))
                            {
                                row["Panel Name"] = tempDS.Tables[0].Rows[0]["Name"].ToString();
                                // A group still named "Unknown" takes the panel's name instead.
                                if (row["Group Name"].ToString() == "Unknown")
                                    row["Group Name"] = row["Panel Name"];
                            }
                        }
                        dtResult = ds_Status.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtResult;
        }
        #endregion ' Status Methods '

        #region ' Threat Level '
        /// <summary>
        /// Returns the distinct threat levels joined to their active entries and limited to objects
        /// in partitions assigned to the current operator, ordered by description.
        /// </summary>
        public DataTable GetConfiguredThreatLevel()
        {
            DataTable dtResult = null;
            try
            {
                if (apiReady)
                {
                    QueryParamList queryParamList = new QueryParamList();
                    queryParamList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);

                    // The inner join keeps only levels with at least one ActiveThreatLevel row,
                    // and the subquery ties each level's caObjectID to the operator through
                    // OperatorPartitions and DevicePartitions.
                    string sql = "Select distinct m.LockdownID as Level,m.Description,m.LockdownColor,m.Active, m.LockoutArea,m.caObjectID,m.LastUpdated \r\n                        " +
                        "From MActiveThreatLevel m inner join ActiveThreatLevel a on m.LockdownID = a.LockdownID\r\n                        " +
                        "where m.caObjectID in (SELECT devicepartitions.caObjectID FROM DBO.OperatorPartitions inner join DBO.devicepartitions ON devicepartitions.PartitionId = OperatorPartitions.PartitionID WHERE OperatorID = @OperatorID)\r\n" +
                        "                        order by m.Description";
                    DataSet ds = ClientData.SqlQuery(sql, queryParamList);
                    if (MiscUtils.GotTable(ds))
                        dtResult = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dtResult;
        }
        /// <summary>
        /// Returns the threat level grid with no operator parameter, so it is not limited by
        /// partition in this code.
        /// </summary>
        public DataTable GetThreatLevels()
        {

            DataTable dtThreats = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds_Threats = ClientData.GetResultSet("ApiThreatlevelgrid");
                    if (MiscUtils.GotTable(ds_Threats))
                        dtThreats = ds_Threats.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dtThreats;
        }

        /// <summary>
        /// Returns threat levels with a non-negative LockoutArea that have an active entry with a
        /// non-zero CatNumber, limited to the current operator's partitions.
        /// </summary>
        public DataTable GetActiveThreatLevels()
        {
            DataTable dtThreats = null;
            try
            {
                if (apiReady)
                {
                    // Although the join is a LEFT JOIN, the ISNULL(A.CatNumber, 0) <> 0 test drops
                    // levels that have no ActiveThreatLevel row, because their CatNumber becomes
                    // 0.
                    string cmdtxt = "SELECT DISTINCT M.LockdownID AS Level, Description, Active, LockoutArea, M.LastUpdated AS 'Last Edit' FROM MActiveThreatLevel M LEFT JOIN[dbo].[ActiveThreatLevel] A ON M.LockdownID = A.LockdownID WHERE LockoutArea >= 0 AND ISNULL(A.CatNumber, 0) <> 0 AND M.caObjectID IN(SELECT DP.caObjectID FROM OperatorPartitions OP JOIN Devicepartitions DP ON OP.PartitionID = DP.PartitionID WHERE OperatorID = @OperatorID)";
                    QueryParamList queryParamList = new QueryParamList();
                    queryParamList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    DataSet ds_Threats = ClientData.SqlQuery(cmdtxt, queryParamList);
                    if (MiscUtils.GotTable(ds_Threats))
                    {
                        dtThreats = ds_Threats.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dtThreats;
        }
        #endregion

        /// <summary>
        /// Returns the link grid: the whole table when PnlNo is 0, otherwise a new table with only
        /// the rows whose PnlRef equals PnlNo, or null when none match.
        /// </summary>
        public DataTable GetLinks(int PnlNo = 0)
        {
            DataTable dtLink = null;
            try
            {
                if (apiReady)
                {
                    DataSet ds_Links = ClientData.GetResultSet("ApiLinkgrid");

                    if (MiscUtils.GotTable(ds_Links))
                    {
                        if (PnlNo != 0)
                        {
                            // CopyToDataTable throws InvalidOperationException on an empty row
                            // sequence, so the match count is checked before copying.
                            DataRow[] row = ds_Links.Tables[0].Select($"PnlRef = {PnlNo}");
                            if (row != null && row.Length > 0)
                            {
                                dtLink = ds_Links.Tables[0].Select($"PnlRef = {PnlNo}").CopyToDataTable();
                            }
                        }
                        else
                            dtLink = ds_Links.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtLink;
        }

        /// <summary>
        /// Returns the activity links for the operator held in Oper, not
        /// ClientData.CurrentOperator, filtered by PnlRef in the same way as GetLinks; 0 means no
        /// filter.
        /// </summary>
        public DataTable GetActivityLinks(int PnlNo = 0)
        {
            DataTable dtActLink = null;
            try
            {
                if (apiReady)
                {
                    QueryParamList queryParamList = new QueryParamList();
                    queryParamList.AddParam("OperatorID", DbType.Guid, Oper.OperatorId);
                    DataSet ds_Links = ClientData.GetResultSet("APIactivitylinksgrid", queryParamList);

                    if (MiscUtils.GotTable(ds_Links))
                    {
                        if (PnlNo != 0)
                        {
                            DataRow[] row = ds_Links.Tables[0].Select($"PnlRef = {PnlNo}");
                            // An empty match leaves the result null, since CopyToDataTable would
                            // throw on zero rows.
                            if (row != null && row.Length > 0)
                                dtActLink = ds_Links.Tables[0].Select($"PnlRef = {PnlNo}").CopyToDataTable();
                        }
                        else
                            dtActLink = ds_Links.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtActLink;
        }

        /// <summary>
        /// Returns the partitions the operator in Oper is assigned, except that one fixed operator
        /// id gets every partition with no filter.
        /// </summary>
        public DataTable GetAllPartitions()
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {

                    string cmdText = string.Empty;
                    QueryParamList queryParamList = new QueryParamList();
                    // Guid.ToString yields lowercase hex, so it is upper-cased before being
                    // compared with the fixed id.
                    if (Oper.OperatorId.ToString().ToUpper() != "1EEB696C-0E28-4702-8598-C379C95B45E1")
                    {
                        // Only this branch adds the OperatorID parameter; the unfiltered query
                        // runs with an empty parameter list.
                        cmdText = "SELECT op.PartitionID,p.PartitionName, p.DeviceType FROM OperatorPartitions op inner join Partition p on p.PartitionID = op.PartitionID  where op.OperatorID = @OperatorID";
                        queryParamList.AddParam("OperatorID", DbType.Guid, Oper.OperatorId);
                    }
                    else
                        cmdText = "SELECT PartitionID, PartitionName, DeviceType FROM Partition";
                    DataSet ds = ClientData.SqlQuery(cmdText, queryParamList);
                    if (MiscUtils.GotTable(ds))
                        dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }
        /// <summary>
        /// Get list of Access Group for specified Badge and Facility
        /// AGSeq, -- a unique row identifier
        /// AGroupNo,
        /// AGroupActivationDate,
        /// AGroupExpirationDate,
        /// Description,
        /// PointAccess
        /// </summary>
        /// <param name="badge"></param>
        /// <param name="fac"></param>
        /// <returns></returns>
        public DataTable GetAccessGroupForBadge(long badge, int fac)
        {
            DataTable dtGroups = null;
            try
            {
                if (apiReady)
                {
                    
                    // Both badge and facility are bound as parameters, and the join to MAccGrp
                    // adds each group's description and point access. Rows come back in AGSeq
                    // order, and a badge with no groups gives whatever MiscUtils.GotTable makes of
                    // an empty result.
                    string cmdtxt = @"
select AGSeq, AGroupNo, AGroupActivationDate, AGroupExpirationDate,mag.Description, mag.PointAccess 
from BadgeAccess ba inner join MAccGrp mag on mag.AgrpNo = ba.AGroupNo 
where badge=@Badge and Facility=@Facility 
order by AGSeq
";
                    QueryParamList queryParamList = new QueryParamList();
                    // The badge is bound as Int64 to match the long argument, and the facility as
                    // Int32.
                    queryParamList.AddParam("Badge", DbType.Int64, badge);
                    queryParamList.AddParam("Facility", DbType.Int32, fac);
                    DataSet ds = ClientData.SqlQuery(cmdtxt, queryParamList);
                    if (MiscUtils.GotTable(ds))
                    {
                        dtGroups = ds.Tables[0];
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtGroups;
        }
    }
}
