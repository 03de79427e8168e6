/*
 * A facade that lets a mapping client reach the shared ClientData layer. Most methods build a
 * QueryParamList, run a named query or a ClientData call, and reshape the result into a DataTable,
 * DataSet or list of ThreatLevelDataModel. The constructor sets static ClientData state (app type,
 * culture), and later ClientData calls in the process share it. Error handling differs by method:
 * some catch and return null or the input, camera loading logs, and others let exceptions
 * propagate. Camera rows collect in one caller-supplied DataSet table named DVRCamera through a
 * private helper, and static helpers read nullable row columns or forward calls to ClientData.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Mapping.Facade.DataModel;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VelriRex.Mapping.Facade
{
    public class SystemFacade : IDisposable
    {
        public SystemFacade()
        {
            // This is a static assignment, so it affects every ClientData user in the process, not
            // only this instance.
            ClientData.ClientAppType = ClientAppType.DynamicMapping;
            LanguageHelper.SetCultureInfo("SOFTWARE\\Tallatra Access\\VelriRex\\1.0");
        }

        /// <summary>
        /// Returns the full DataSet, unlike the DVR lookups below, which return only their first
        /// table.
        /// </summary>
        public DataSet GetTelratixArea(int pnlRef)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.Add(new QueryParamObj("AlarmPanelId", Convert.ToInt32(pnlRef)));
            return VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("napcoareasonepanelslookup", paramList);
        }

        /// <summary>
        /// Tables[0] is read directly with no catch, so a result with no tables throws rather than
        /// returning null.
        /// </summary>
        public System.Data.DataTable GetTelratixZoneDVRData(int pnlRef, int zoneNo)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlRef", DbType.Int32, pnlRef);
            paramList.AddParam("ZoneNo", DbType.Int32, zoneNo);
            return ClientData.GetResultSet("TelratixZoneDVRSelect", paramList).Tables[0];

        }
        /// <summary>
        /// Same shape as the zone lookup, keyed by reader number instead of zone number.
        /// </summary>
        public System.Data.DataTable GetReaderDVRData(int pnlRef, int rdrNo)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlRef", DbType.Int32, pnlRef);
            paramList.AddParam("RdrNo", DbType.Int32, rdrNo);
            return ClientData.GetResultSet("ReaderDVRSelect", paramList).Tables[0];
        }

        /// <summary>
        /// Same shape again, keyed by input number.
        /// </summary>
        public System.Data.DataTable GetInputDVRData(int pnlRef, int inpNo)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("PnlRef", DbType.Int32, pnlRef);
            paramList.AddParam("InpNo", DbType.Int32, inpNo);
            return ClientData.GetResultSet("InputDVRSelect", paramList).Tables[0];
        }

        /// <summary>
        /// Any failure, including a result with no tables, is caught and returned as null, so
        /// callers must null-check.
        /// </summary>
        public System.Data.DataTable GetDVRData(System.Guid DVRID)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("DVRID", DbType.Guid, DVRID);
            try
            {
                return ClientData.GetResultSet("MapDVRConfig", paramList).Tables[0];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Shifts a time by the bias values stored for the given DVR.
        /// </summary>
        public System.DateTime GetDVRLocalTime(System.DateTime eDate , Guid eDVRID)
        {
            try
            {
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("DVRID", DbType.Guid, eDVRID);
                DataSet ds = ClientData.GetResultSet("MapDVRLocalTime", paramList);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow tmpRow = ds.Tables[0].Rows[0];
                    // Inside the inclusive window from dStart to sStart, the daylight bias is
                    // added to the UTC bias and the sum is subtracted in minutes; e.g. UTCBias 300
                    // and dBias -60 give eDate minus 240 minutes.
                    if(eDate >= Convert.ToDateTime(tmpRow["dStart"]) && eDate <= Convert.ToDateTime(tmpRow["sStart"]))
                    {
                        return eDate.AddMinutes((Convert.ToInt32(tmpRow["UTCBias"]) + Convert.ToInt32(tmpRow["dBias"])) * -1);
                    }
                    // Outside the window only UTCBias applies; UTCBias 300 moves the time back 300
                    // minutes.
                    return eDate.AddMinutes(Convert.ToInt32(tmpRow["UTCBias"]) * -1);
                }
            }
            catch
            {
                
            }
            // Reached on a missing or empty result or on any exception, so the input comes back
            // unchanged.
            return eDate;
        }

        /// <summary>
        /// Determines whether the device with the given guid is within the access level of
        /// the logged in operator
        /// </summary>
        /// <returns></returns>
        public bool DeviceInPartition(System.Guid deviceId)
        {
            return ClientData.DeviceInPartition(deviceId);
        }

        /// <summary>
        /// Runs the same MapDVRConfig query as GetDVRData but with server and camera parameters,
        /// and returns the first column of the first row as text.
        /// </summary>
        public string GetCameraName(Guid DVRServerID, int DVRCameraId)
        {
            VelriRex.KnownObjects.QueryParamList paramList = new VelriRex.KnownObjects.QueryParamList();
            paramList.AddParam("DVRServerID", System.Data.DbType.Guid, DVRServerID);
            paramList.AddParam("DvrCameraID", System.Data.DbType.Int32, DVRCameraId);
            try
            {
                DataSet retDs = new DataSet();
                retDs = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("MapDVRConfig", paramList);

                if (retDs.Tables.Count>0 && retDs.Tables[0].Rows.Count>0)
                {
                    return retDs.Tables[0].Rows[0][0].ToString();
                }

                // No row gives null, and so does any exception below.
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Checks if video is enabled.
        /// </summary>
        /// <returns></returns>
        public bool IsVideoEnabled()
        {
            return true;
        }

        public System.Data.DataTable GetAllDeviceInfo()
        {
            // The second table is copied, so renaming and sorting leave the source table
            // untouched.
            System.Data.DataTable dt = VelriRex.BL.ClientDataHandler.ClientData.AddNewMap().StaticData.Data.Tables[1].Copy();
            dt.TableName = "DeviceInfo";
            System.Data.DataView dv = new System.Data.DataView(dt);
            // Going through a DataView and ToTable yields a new table whose rows are physically
            // ordered by Panelid.
            dv.Sort = "Panelid";
            return dv.ToTable();
        }

        public System.Data.DataSet GetDeviceList()
        {
            System.Data.DataSet returnDataSet = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("DeviceList");
            // Renamed so callers find the device table under the same name that GetAllDeviceInfo
            // uses.
            returnDataSet.Tables[0].TableName = "DeviceInfo";
            return returnDataSet;
        }

        /// <summary>
        /// Fills the caller's DataSet with a DVRCamera table: one camera query per server returned
        /// for the operator, then a fallback query if nothing was added.
        /// </summary>
        public void GetCameraInfo(System.Data.DataSet dataset)
        {
            // Zero is passed as OperID to both the server query and each camera query.
            int operID = 0;
            try
            {
                System.Data.DataSet servers;

                VelriRex.KnownObjects.QueryParamList paramList = new VelriRex.KnownObjects.QueryParamList();
                paramList.AddParam("IDVRVendor", System.Data.DbType.Int32, -1);
                paramList.AddParam("CatType", System.Data.DbType.Int32, 2);//for DVR
                paramList.AddParam("isActive", System.Data.DbType.Int32, 1);
                // Sent as a Guid here, while GetDVRCamera sends DVRServer as a string.
                paramList.AddParam("DVRServer", System.Data.DbType.Guid, System.Guid.Empty);
                paramList.AddParam("OperID", System.Data.DbType.Int32, operID);
                paramList.AddParam("OperatorID", System.Data.DbType.Guid, VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId);
                servers = ClientData.GetResultSet("getdvrserverspartitioned", paramList); // only the ones you have privilege to

                if (MiscUtils.GotData(servers))
                {
                    foreach (System.Data.DataRow dr in servers.Tables[0].Rows)
                    {
                        // Each server's cameras, queried with isActive 1 and CatType 80, are
                        // merged into one DVRCamera table in the caller's DataSet.
                        GetDVRCamera(-1, 80, 1, dr["DvrID"].ToString(), operID, ref dataset);
                    }
                    // If no server produced a table, a second call with isActive -1 and an empty
                    // guid string runs; if that also adds none, the indexer below returns null and
                    // the resulting exception is logged.
                    if (!dataset.Tables.Contains("DVRCamera"))
                    {
                        GetDVRCamera(-1, 80, -1, System.Guid.Empty.ToString(), operID, ref dataset);
                    }

                    // Sorting the DefaultView orders views bound to it, not the stored row order.
                    dataset.Tables["DVRCamera"].DefaultView.Sort = "DvrCameraID"; // -1 DVR default
                }


            }
            catch (System.Exception exc)
            {
                // The module name is static logger state, set before each write.
                VelriRex.InfoLogger.Logger.ModuleName = "VelriRex.Mapping.Facade";
                VelriRex.InfoLogger.Logger.Log2File(exc);
            }
        }

        /// <summary>
        /// Runs getdvrservers and puts its first table into dataset as DVRCamera; an error string
        /// in tmpStr or a result with no tables leaves dataset unchanged.
        /// </summary>
        private void GetDVRCamera(int IDVRVendor, int CatType, int IsActive, string DVRServer, int PrivID, ref System.Data.DataSet dataset)
        {
            VelriRex.KnownObjects.QueryParamList paramList = new VelriRex.KnownObjects.QueryParamList();
            paramList.AddParam("IDVRVendor", System.Data.DbType.Int32, IDVRVendor);
            paramList.AddParam("CatType", System.Data.DbType.Int32, CatType);//for DVR
            paramList.AddParam("isActive", System.Data.DbType.Int32, IsActive);
            paramList.AddParam("DVRServer", System.Data.DbType.String, DVRServer);
            paramList.AddParam("OperID", System.Data.DbType.Int32, PrivID);
            paramList.AddParam("OperatorID", System.Data.DbType.Guid, VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId);

            DataSet retDs = new DataSet();
            string tmpStr = string.Empty;
            retDs = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("getdvrservers", paramList, ref tmpStr);

            if (string.IsNullOrEmpty(tmpStr) && retDs.Tables.Count > 0)
            {
                retDs.Tables[0].TableName = "DVRCamera";

                if (dataset.Tables.Contains("DVRCamera"))
                {
                    // Merge matches rows by primary key when the tables have one; without a key,
                    // rows from later servers are appended.
                    dataset.Tables["DVRCamera"].Merge(retDs.Tables["DVRCamera"]);
                }
                else
                {
                    // A copy is added because a DataTable can belong to only one DataSet, and the
                    // result table still belongs to retDs.
                    dataset.Tables.Add(retDs.Tables["DVRCamera"].Copy());
                }
            }
        }

        /// <summary>
        /// Replaces the caller's DataSet reference with the icon set from ClientData; whatever the
        /// caller passed in is discarded.
        /// </summary>
        public void GetDeviceIcon(ref System.Data.DataSet dataset)
        {
            dataset = ClientData.GetMapDisplayIcon();

            if (MiscUtils.GotData(dataset))
            {
                LanguageLoader.TranslateTable(dataset.Tables[0], string.Empty, "EventName");
            }
        }

        public void UpdateDeviceIcon(System.Data.DataSet dataset)
        {
            string ErrorMsg = null;
            // The error text from ClientData stays in this local and is not returned to the
            // caller.
            ClientData.UpdateDisplayIcon(dataset, ref ErrorMsg);
        }

        public void GetEventTableSchema(ref System.Data.DataSet dataset)
        {
            string errorMsg = null;
            // The result of MappingPendingEvents(0) serves as the event schema, and its first
            // table is renamed Event; a null result throws here.
            dataset = VelriRex.BL.ClientDataHandler.ClientData.MappingPendingEvents(0, ref errorMsg);
            dataset.Tables[0].TableName = "Event";
        }

        public DataSet getCurrentStatus()
        {

            // A status refresh is requested first, then the live DeviceStatusSelect result is
            // read; nothing here waits between the two.
            ClientData.RequestStatus(false, 0);
            return ClientData.GetLiveEventResultSet("DeviceStatusSelect", null);
        }

        /// <summary>
        /// Returns null, not an empty list, when the query has no data, so callers must null-check.
        /// </summary>
        public List<ThreatLevelDataModel> GetActiveThreatLevel()
        {
            List<ThreatLevelDataModel> list = null;
            DataSet ds = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("activethreatlevel");

            if (MiscUtils.GotData(ds))
            {
                list = new List<ThreatLevelDataModel>();

                foreach (DataRow drTL in ds.Tables[0].Rows)
                {
                    ThreatLevelDataModel data = new ThreatLevelDataModel();
                    data.Active = MiscUtils.CheckBooleanNull("Active", drTL);
                    // Guid.Parse and DateTime.Parse throw on text they cannot parse, and the
                    // exception leaves this method.
                    data.caObjectID = Guid.Parse(MiscUtils.CheckNull("caObjectID", drTL));
                    data.Description = MiscUtils.CheckNull("Description", drTL);
                    data.LastUpdated = DateTime.Parse(MiscUtils.CheckNull("LastUpdated", drTL));
                    data.LockdownColor = MiscUtils.CheckIntNull("LockdownColor", drTL);
                    data.LockdownID = MiscUtils.CheckIntNull("LockdownID", drTL);
                    data.LockoutArea = MiscUtils.CheckIntNull("LockoutArea", drTL);

                    list.Add(data);
                }
            }

            return list;
        }

        /// <summary>
        /// Same mapping as GetActiveThreatLevel but over the partitioned query; it also returns
        /// null when there is no data.
        /// </summary>
        public List<ThreatLevelDataModel> GetPartitionedThreatLevelData()
        {
            List<ThreatLevelDataModel> list = null;

            DataSet ds = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("partitionedthreatlevels");

            if (MiscUtils.GotData(ds))
            {
                list = new List<ThreatLevelDataModel>();

                foreach (DataRow drTL in ds.Tables[0].Rows)
                {
                    ThreatLevelDataModel data = new ThreatLevelDataModel();
                    data.LockdownID = MiscUtils.CheckIntNull("LockdownID", drTL);
                    data.Description = MiscUtils.CheckNull("Description", drTL);
                    data.Active = MiscUtils.CheckBooleanNull("Active", drTL);
                    data.caObjectID = Guid.Parse(MiscUtils.CheckNull("caObjectID", drTL));
                    data.LastUpdated = DateTime.Parse(MiscUtils.CheckNull("LastUpdated", drTL));
                    data.LockdownColor = MiscUtils.CheckIntNull("LockdownColor", drTL);
                    data.LockoutArea = MiscUtils.CheckIntNull("LockoutArea", drTL);

                    list.Add(data);
                }
            }

            return list;
        }

        public void updateThreatLevel(int currentTL, bool activate)
        {
            // The activate flag selects which of the two requests ClientData sends for the given
            // level.
            if (activate)
                ClientData.RequestActivateThreatLevel(currentTL);
            else
                ClientData.RequestDeActivateThreatLevel(currentTL);
        }

        /// <summary>
        /// AcceptChanges runs only on success, so after a failed update the rows stay marked as
        /// modified.
        /// </summary>
        public bool UpdateDeviceMap(System.Data.DataSet dsDeviceList)
        {
            var flag = ClientData.UpdateDefaultMap(dsDeviceList);
            if (flag)
            {
                dsDeviceList.AcceptChanges();
            }
            return flag;
        }

        /// <summary>
        /// Holds no resources, so disposal does nothing.
        /// </summary>
        public void Dispose()
        {
            
        }

        /// <summary>
        /// A null row or DBNull gives 0, and a column name not in the table throws; other values go
        /// through Convert.ToInt16, which throws when out of range, e.g. 40000.
        /// </summary>
        public static Int16 IsNull16(DataRow pRow, string pColumn)
        {
            Int16 retVal = 0;
            if (pRow != null && Convert.IsDBNull(pRow[pColumn]) == false)
                retVal = Convert.ToInt16(pRow[pColumn]);
            return retVal;
        }

        /// <summary>
        /// Same rule as IsNull16 at 32-bit width.
        /// </summary>
        public static Int32 IsNull32(DataRow pRow, string pColumn)
        {
            Int32 retVal = 0;
            if (pRow != null && Convert.IsDBNull(pRow[pColumn]) == false)
                retVal = Convert.ToInt32(pRow[pColumn]);
            return retVal;
        }

        /// <summary>
        /// A null row or DBNull gives Guid.Empty; otherwise the column's text goes to the Guid
        /// constructor, which throws on text that isn't a GUID.
        /// </summary>
        public static Guid IsNullGuid(DataRow pRow, string pColumn)
        {
            Guid retVal = Guid.Empty;
            if (pRow != null && Convert.IsDBNull(pRow[pColumn]) == false)
                retVal = new Guid(pRow[pColumn].ToString());
            return retVal;
        }

        /// <summary>
        /// Every audit entry is tagged with the fixed source "Dynamic Mapping".
        /// </summary>
        public static void AddAuditTrailItem(string pAuditText)
        {
            ClientData.LogAudit("Dynamic Mapping", pAuditText);
        }

        public static SystemSettingsClass SysSettings()
        {
            return ClientData.SystemSettings();
        }

        public static bool EnsureConnectionSetup()
        {
            return ClientData.EnsureConnectionSetup(false, false);
        }

        public static bool RoleNameExists(string pOperatorRole)
        {
            return ClientData.RoleNameExists(pOperatorRole);
        }

        public static bool OperatorExists(string pOperatorName, string pOperatorRole)
        {
            return ClientData.OperatorExists(pOperatorName, pOperatorRole);
        }

        public static string DBExecCommand(string queryName, QueryParamList spParams)
        {
            return VelriRex.BL.ClientDataHandler.ClientData.DBExecCommand(queryName, spParams);
        }
    }
}
