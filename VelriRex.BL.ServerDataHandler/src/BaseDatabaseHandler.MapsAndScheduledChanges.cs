/*
 * Saves map-designer edits and reads scheduling, holiday, live-event, lookup and map-control-panel
 * data from a company's configuration or live-event database. Saving a map runs in a fixed order.
 * UpdateMap writes the Map table and its child tables inside one transaction. updateMapID then
 * resolves a newly inserted map's ID and copies it onto changed device and camera rows, and the
 * UpdateDefaultMap and UpdateCameraDefaultMap methods send those map IDs to a stored procedure.
 * The other methods each build one parameterized SQL command or stored-procedure call, and most of
 * them catch and log their own exceptions, reporting failure through a default return value, a
 * null or an error string.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Security;

using Telratix.Common;
using VelriRex.KnownObjects;
using CardAccess.Settings;
using VelriRex.Languages;


using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Security.Cryptography;
using System.Security.Principal;

using VelriRex.Logging;

namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region Map Designer

        /// <summary>
        /// Returns true only when the table writes and the default-map updates all succeed. On
        /// success the dataset's changes are accepted; otherwise its pending changes stay in place.
        /// A null dataset returns false without touching the database.
        /// </summary>
        protected bool UpdateMap(ref DataSet pMapDataSet, int pCompanyNumber, Guid pOperatorID, string workStationId)
        {
            if (pMapDataSet == null) return false;
            bool isSuccess = false;

            Database db = GetLiveConfigDb(pCompanyNumber);

            var connection = db.CreateConnection();
            DbTransaction transaction = null; ;
            try
            {

                connection.Open();
                transaction = connection.BeginTransaction();
                //set created , modified info
                SetMappingAuditFields(pMapDataSet, pCompanyNumber, pOperatorID, workStationId );
                
                //first update the parent Map table to get the ID
                UpdateDataSet(pMapDataSet, "Map", "MapSelect", "MapInsert", "MapUpdate", "MapDelete", pCompanyNumber, connection, db, transaction);
                //update children
                UpdateDataSet(pMapDataSet, "MapPoints", "MapPointsSelect", "MapPointsInsert", "MapPointsUpdate", "MapPointsDelete", pCompanyNumber, connection, db, transaction);
                // Each table is written with its own select, insert, update and delete query names
                // on the same connection and transaction. An exception from any of these writes
                // reaches the catch block below, which rolls the transaction back.
                UpdateDataSet(pMapDataSet, "MapAPBArea", "MapAPBAreaSelect", "MapAPBAreaInsert", "MapAPBAreaUpdate", "MapAPBAreaDelete", pCompanyNumber, connection, db, transaction);

                UpdateDataSet(pMapDataSet, "MapEventFilter", "MapEventFilterSelect", "MapEventFilterInsert", "MapEventFilterUpdate", "MapEventFilterDelete", pCompanyNumber, connection, db, transaction);
                UpdateDataSet(pMapDataSet, "MapPointsEventFilter", "MapPointsEventFilterSelect", "MapPointsEventFilterInsert", "MapPointsEventFilterUpdate", "MapPointsEventFilterDelete", pCompanyNumber, connection, db, transaction);

                // The Reader table is saved with the ReaderAPB query set, not with queries named
                // after the table.
                UpdateDataSet(pMapDataSet, "Reader", "ReaderAPBSelect", "ReaderAPBInsert", "ReaderAPBUpdate", "ReaderAPBDelete", pCompanyNumber, connection, db, transaction);

                // Must run after the Map write above, because a new map's real ID can only be
                // looked up once its row exists. It must also run before the default-map calls,
                // which read MapID from the rows it updates.
                updateMapID(pMapDataSet, pCompanyNumber, connection, db, transaction);

                // Commits the table writes before the default-map step. If that later step fails,
                // these rows stay committed, and only the false result and the unaccepted dataset
                // show the failure.
                transaction.Commit();

                transaction = connection.BeginTransaction();
                bool defaultMapOk = UpdateDefaultMap(pMapDataSet.Tables["DeviceInfo"], pCompanyNumber);
                // Camera rows are handled only when the dataset carries a DVRCamera table. The
                // camera call sits on the left of the &&, so it still runs when the device update
                // has already failed.
                if (pMapDataSet.Tables.Contains("DVRCamera"))
                    defaultMapOk = UpdateCameraDefaultMap(pMapDataSet.Tables["DVRCamera"], pCompanyNumber) && defaultMapOk;
                transaction.Commit();

                connection.Close();

                if (defaultMapOk)
                {
                    pMapDataSet.AcceptChanges();

                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the table writes, the ID lookup or the commits all end here, and
                // the method then returns false.
                if (Log != null) Log.ErrorFormat("UpdateMap() Error: {0}", ex);

                // A failed rollback is logged on its own line, so the original error logged above
                // is not replaced.
                try
                {
                    transaction.Rollback();
                }
                catch (Exception ex2)
                {
                    if (Log != null) Log.ErrorFormat("UpdateMap() Rollback Error: {0}", ex2);
                }
            }
            finally
            {
                connection.Close();
            }

            return isSuccess;

        }

        /// <summary>
        /// Gives a map that was saved as new its database ID, then stamps that ID onto changed rows
        /// in DeviceInfo and, when present, in DVRCamera. Only the first Map row is read, so the
        /// dataset is expected to hold one map, and the DeviceInfo table must exist.
        /// </summary>
        private void updateMapID(DataSet mapDataset, int pCompanyNumber, DbConnection connection, Database db, DbTransaction transaction)
        {
            try
            {
                // A negative MapID marks a map that is not yet known to the database. The cast
                // requires the column to hold an int; any other type throws, which is logged below
                // and rethrown into UpdateMap's rollback.
                if ((int)mapDataset.Tables["Map"].Rows[0]["MapID"] < 0)
                {
                    bool isPartitionedQuery = false;
                    string errString = null;
                    // The lookup text comes from the query-string reader for the configured
                    // database technology. errString and isPartitionedQuery are filled by the call
                    // but not examined here.
                    string newQueryString = xmlRdr.GetQueryStringDBNeutral("MapIDSelect", ref errString, ref isPartitionedQuery, Settings.DatabaseTechnology);

                    DbCommand dbCommand = db.GetSqlStringCommand(newQueryString);
                    // The map is found by its MapUID, which the dataset already holds before the
                    // insert, not by the temporary negative ID.
                    db.AddInParameter(dbCommand, "MapUID", DbType.Guid, mapDataset.Tables["Map"].Rows[0]["MapUID"]);

                    // Runs on the open transaction, so the select can see the Map row inserted
                    // earlier in the same uncommitted transaction.
                    object mapIDObj = db.ExecuteScalar(dbCommand, transaction);
                    mapDataset.Tables["Map"].Rows[0]["MapID"] = mapIDObj;

                }

                // Example: after a new map is stored as ID 17, every changed device row with a
                // non-null MapID, such as the temporary -1, gets 17. A row whose MapID is DBNull
                // keeps DBNull, and an unchanged row keeps its value.
                foreach (DataRow device in mapDataset.Tables["DeviceInfo"].Rows)
                {
                    if (device.RowState != DataRowState.Unchanged && !Convert.IsDBNull(device["MapID"]))
                    {
                        device["MapID"] = mapDataset.Tables["Map"].Rows[0]["MapID"];

                    }
                }

                if (mapDataset.Tables.Contains("DVRCamera"))
                {
                    // Applies the same stamping to camera rows and is skipped when there is no
                    // DVRCamera table.
                    foreach (DataRow device in mapDataset.Tables["DVRCamera"].Rows)
                    {
                        if (device.RowState != DataRowState.Unchanged && !Convert.IsDBNull(device["MapID"]))
                        {
                            device["MapID"] = mapDataset.Tables["Map"].Rows[0]["MapID"];

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("updateMapID() Error: {0}", ex);
                // Rethrowing lets UpdateMap roll back the table writes instead of committing a map
                // whose devices still hold a temporary ID.
                throw;
            }

        }

        /// <summary>
        /// Runs the device and the camera default-map updates for a dataset and returns true only
        /// if both succeed. The camera call is evaluated first, so it runs even after a device
        /// failure. There is no DVRCamera check here: when the table is absent, the indexer yields
        /// null, the camera update fails inside its own try block, and the result is false.
        /// </summary>
        protected bool UpdateDefaultMap(DataSet deviceInfo, int pCompanyNumber)
        {
            bool isSuccess = UpdateDefaultMap(deviceInfo.Tables["DeviceInfo"], pCompanyNumber);
            isSuccess = UpdateCameraDefaultMap(deviceInfo.Tables["DVRCamera"], pCompanyNumber) && isSuccess;
            return isSuccess;
        }

        /// <summary>
        /// Reset the DefaultMap reference column in Device table and Video Source table.
        /// </summary>
        protected bool UpdateDefaultMap(DataTable deviceInfo, int pCompanyNumber)
        {

            // Starts as true, so a table with no modified rows counts as success and sends
            // nothing.
            bool isSuccess = true;
            try
            {
                // GetChanges serves only as a gate. When no row is Modified it returns null and
                // nothing is sent, even if Added rows exist. Once the gate passes, the loop below
                // goes over the full table, not this copy.
                DataTable changedDeviceInfo = deviceInfo.GetChanges(DataRowState.Modified);

                if (changedDeviceInfo != null)
                {
                    // One parameter list is built once and reused for every row, and each row
                    // overwrites the three values before its call.
                    QueryParamList queryParamList = new QueryParamList();
                    QueryParamObj paramCaObjectID = new QueryParamObj();
                    paramCaObjectID.DBType = DbType.Guid;
                    paramCaObjectID.ParamDirection = ParameterDirection.Input;
                    paramCaObjectID.ParamName = "caObjectID";

                    QueryParamObj paramMapID = new QueryParamObj();
                    paramMapID.DBType = DbType.Int32;
                    paramMapID.ParamDirection = ParameterDirection.Input;
                    paramMapID.ParamName = "MapID";

                    QueryParamObj paramType = new QueryParamObj();
                    paramType.DBType = DbType.Int32;
                    paramType.ParamDirection = ParameterDirection.Input;
                    paramType.ParamName = "DeviceType";

                    queryParamList.Add(paramCaObjectID);
                    queryParamList.Add(paramMapID);
                    queryParamList.Add(paramType);

                    foreach (DataRow device in deviceInfo.Rows)
                    {
                        // Every row that is not Unchanged is sent, Added rows included, with its
                        // own DeviceType, MapID and IID.
                        if (device.RowState != DataRowState.Unchanged)
                        {
                            paramType.ParamValue = device["DeviceType"];
                            paramMapID.ParamValue = device["MapID"];
                            paramCaObjectID.ParamValue = device["IID"];
                            // Makes one stored-procedure call per changed row. An exception on any
                            // row stops the loop, leaves the rows already sent in place, and makes
                            // the method return false.
                            DBExecStoredProc("ca_sp_UpdateDefaultDevice", queryParamList, pCompanyNumber);
                        }
                    }

                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported only through the return value, so UpdateMap sees
                // them just as false.
                isSuccess = false;
                if (Log != null) Log.ErrorFormat("UpdateDefaultMap() Error: {0}", ex);
            }

            return isSuccess;
        }

        /// <summary>
        /// Camera counterpart of UpdateDefaultMap, with the same gating, parameter reuse and error
        /// handling. It takes the object ID from the caObjectID column and sends a fixed device
        /// type instead of reading one from the row.
        /// </summary>
        protected bool UpdateCameraDefaultMap(DataTable deviceInfo, int pCompanyNumber)
        {

            bool isSuccess = true;
            try
            {
                // A null table throws here and is caught, which gives false. This is how
                // UpdateDefaultMap(DataSet) ends up when the DVRCamera table is missing.
                DataTable changedDeviceInfo = deviceInfo.GetChanges(DataRowState.Modified);

                if (changedDeviceInfo != null)
                {
                    QueryParamList queryParamList = new QueryParamList();
                    QueryParamObj paramCaObjectID = new QueryParamObj();
                    paramCaObjectID.DBType = DbType.Guid;
                    paramCaObjectID.ParamDirection = ParameterDirection.Input;
                    paramCaObjectID.ParamName = "caObjectID";

                    QueryParamObj paramMapID = new QueryParamObj();
                    paramMapID.DBType = DbType.Int32;
                    paramMapID.ParamDirection = ParameterDirection.Input;
                    paramMapID.ParamName = "MapID";

                    QueryParamObj paramType = new QueryParamObj();
                    paramType.DBType = DbType.Int32;
                    paramType.ParamDirection = ParameterDirection.Input;
                    paramType.ParamName = "DeviceType";

                    queryParamList.Add(paramCaObjectID);
                    queryParamList.Add(paramMapID);
                    queryParamList.Add(paramType);

                    foreach (DataRow device in deviceInfo.Rows)
                    {
                        if (device.RowState != DataRowState.Unchanged)
                        {
                            paramType.ParamValue = 51; // 51 is  cCamera from MapDvr; DeviceType was added only for this purpose
                            paramMapID.ParamValue = device["MapID"];
                            // The camera table supplies its object ID in caObjectID, where the
                            // device table uses IID.
                            paramCaObjectID.ParamValue = device["caObjectID"];
                            DBExecStoredProc("ca_sp_UpdateDefaultDevice", queryParamList, pCompanyNumber);
                        }
                    }

                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                if (Log != null) Log.ErrorFormat("UpdateCameraDefaultMap() Error: {0}", ex);

            }

            return isSuccess;
        }

        #endregion

        #region Live Events
        /// <summary>
        /// Reads an event photo by sequence number from the live-event database. Returns null when
        /// the procedure yields no value or the call fails; pErrString is written only on failure.
        /// </summary>
        public object GetEventPhoto(ref string pErrString, Guid seqNo, Guid pOperatorId, int pCompanyNumber)
        {
            QueryParamList dbParams = new QueryParamList();
            dbParams.AddParam("SeqNo", DbType.Guid, seqNo);

            try
            {
                object result = GetSPScalarResult("ca_sp_Map_EventPhotosSelectBySeqNo", dbParams, GetLiveEventDb(pCompanyNumber));
                if (result == null)
                    return null;

                return result;
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;

                if (Log != null) Log.ErrorFormat("GetEventPhoto() Error: {0}", ex);

                return null;
            }
        }

        #endregion

        #region Scheduler and SchedEvent
        /// <summary>
        /// The function retruns bool stating if schedule is active or no.
        /// </summary>
        public bool IsScheduledChangeActive(Guid pObjectId, int pCompanyNumber)
        {
            // Defaults to false, which is also the result for a DBNull IsActive and after any
            // logged error.
            bool isActive = false;
            try
            {
                var db = GetLiveConfigDb(pCompanyNumber);
                // Only a placeholder from DbNeutralParm goes into the SQL text; the object ID
                // itself is bound as a Guid parameter under the same name.
                string strRetVal = "SELECT IsActive FROM SchedEvent WHERE caObjectId = " + DbNeutralParm("caObjectId");
                DbCommand cmd = db.GetSqlStringCommand(strRetVal);
                db.AddInParameter(cmd, "caObjectId", DbType.Guid, pObjectId);
                object val = OracleExecuteScalarFix(db, cmd);
                // Convert.ToBoolean also turns a null result into false, so a null result and a
                // DBNull column end the same way.
                if (val != DBNull.Value)
                {
                    isActive = Convert.ToBoolean(val);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("IsScheduledChangeActive() Error: {0}", ex);
            }

            return isActive;
        }

        /// <summary>
        /// There could be situation that if we change the status of the active scheduled change.  It is not taking effect on device immediately but on certain logic (Epp commtype, Tz, etc..)
        /// IN that case we need to cancle those scheduled change so that they don't take effect on device.
        /// When we change isactive in my code, also there's a trigger this changes psansio to update. I am saving those panelId.  Later, when we get all device config,  we update 
        /// matching item in panelStatus for schd change.
        /// </summary>
        public DataSet ChangeIsActive(string pWorkstationId, DateTime pServiceDate, int panelNo = 0)
        {
            // Stays null when the procedure call fails; the error is only logged.
            DataSet panelSansios = null;

            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("ChangeIsActive() executing ca_sp_UpdateScheduleChange for Panel: {0} ", panelNo == 0 ? "ALL" : panelNo.ToString());
                }

                QueryParamList arguments = new QueryParamList();
                // A panel number of 0 is logged as ALL, and the value is passed to
                // ca_sp_UpdateScheduleChange unchanged.
                arguments.AddParam("PnlNo", DbType.Int32, panelNo);
                arguments.AddParam("LastWorkStation", DbType.String, pWorkstationId);
                // The date is sent as text in month/day/year order, with a 24-hour hour that has
                // no leading zero. The / and : in this custom format are replaced by the current
                // culture's separators, so the exact text depends on the thread culture.
                arguments.AddParam("ServiceDate", DbType.String, pServiceDate.ToString("MM/dd/yyyy H:mm:ss"));
                panelSansios = GetSPResultSet("ca_sp_UpdateScheduleChange", arguments, 0);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("ChangeIsActive() Error: {0}", ex);
            }

            return panelSansios;
        }

        /// <summary>
        /// Loads the scheduled changes active on one panel at the given moment into a SchedEvent
        /// table. On failure the error is logged and an empty DataSet is returned instead of null,
        /// so a caller cannot tell an error from no matches.
        /// </summary>
        public DataSet GetAllActiveSchedulesForPanel(string pWorkstationId, DateTime pServiceDate, int panelNo, int pCompanyNumber)
        {
            DataSet schEvents = new DataSet();
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("GetAllActiveSchedulesForPanel() executing for Panel: {0} ", panelNo == 0 ? "ALL" : panelNo.ToString());
                }
                // A row qualifies when StartDate <= ServiceDate < EndDate and IsActive is 1, so an
                // event that ends exactly at the service time is excluded. The PnlNo filter is a
                // plain equality test, and the ServiceDate placeholder appears twice but is bound
                // only once below.
                string sqlString = "SELECT schId, caObjectId,PnlNo FROM [dbo].[SchedEvent] WHERE StartDate<= " + DbNeutralParm("ServiceDate") + " AND EndDate>" + DbNeutralParm("ServiceDate") + " and IsActive=1 AND PnlNo = " + DbNeutralParm("PnlNo");

                Database db = GetLiveConfigDb(pCompanyNumber);


                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);          
 
                db.AddInParameter(dbCommand, "PnlNo", DbType.Int32, panelNo);
                // Sent as text in the same culture-dependent format that ChangeIsActive uses.
                db.AddInParameter(dbCommand, "ServiceDate", DbType.String, pServiceDate.ToString("MM/dd/yyyy H:mm:ss"));
                
                db.LoadDataSet(dbCommand, schEvents, "SchedEvent");
                schEvents.RemoveTimezoneForDataSet();
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetAllActiveSchedulesForPanel() Error: {0}", ex);
            }
            return schEvents;
        }

        /// <summary>
        /// Reports whether another scheduled change on the same panel, device, field, schedule and
        /// value overlaps the given period. The row whose caObjectId equals the one passed in is
        /// excluded, so a change being edited is not counted against itself. Errors are logged and
        /// reported as false.
        /// </summary>
        public bool IsScheduleChangeExists(int pPnlNo, int pDevNo, string pItem, string pField, int pScheduleNo, DateTime pstartDate, DateTime pendDate, string caObjectId, int pCompanyNumber)
        {
            bool changeExists = false;
            try

            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                // string.Format inserts only parameter placeholders, and {6} and {7} are the new
                // period's start and end. The four tests cover a new period that starts inside,
                // ends inside, encloses or lies within an existing one. Example in hours: an
                // existing 10–20 overlaps a new 5–15 through the first test and a new 12–18
                // through the fourth. A new 20–25 passes none of them, because periods that only
                // touch at an endpoint do not count.
                string sqlString = string.Format(@"
                select caObjectId, Description, * from SchedEvent 
                where  PnlNo={0} and DeviceNo={1} and FieldIn={2} and Schedule={3} and ValueIn={4} and caObjectId<>{5}
                and (
                        ({6}<StartDate and {7}>StartDate)
                        or ({6}<EndDate and {7}>EndDate)
                        or ({6}<=StartDate and {7}>=EndDate)
                        or ({6}>=StartDate and {7}<=EndDate)
                )
                ",
                        DbNeutralParm("PnlNo"), DbNeutralParm("DeviceNo"), DbNeutralParm("FieldIn"), DbNeutralParm("Schedule"), DbNeutralParm("ValueIn"), DbNeutralParm("caObjectId"), DbNeutralParm("FromDate"), DbNeutralParm("ToDate"));

                DbCommand dbCommand = db.GetSqlStringCommand(sqlString);
                db.AddInParameter(dbCommand, "PnlNo", DbType.Int32, pPnlNo);
                db.AddInParameter(dbCommand, "DeviceNo", DbType.Int32, pDevNo);
                // The FieldIn column is matched against pItem, and ValueIn against pField.
                db.AddInParameter(dbCommand, "FieldIn", DbType.String, pItem);
                db.AddInParameter(dbCommand, "Schedule", DbType.Int32, pScheduleNo);
                db.AddInParameter(dbCommand, "ValueIn", DbType.String, pField);
                // caObjectId is bound as a string here, while the other queries in this class bind
                // it as a Guid.
                db.AddInParameter(dbCommand, "caObjectId", DbType.String, caObjectId);
                db.AddInParameter(dbCommand, "FromDate", DbType.DateTime, pstartDate);
                db.AddInParameter(dbCommand, "ToDate", DbType.DateTime, pendDate);

                DataSet schEvents = new DataSet();
                db.LoadDataSet(dbCommand, schEvents, "SchedEvent");

                if (MiscUtils.GotData(schEvents))
                {
                    changeExists = true;
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("IsScheduleChangeExists() Error: {0}", ex);
            }
            return changeExists;
        }

        #region Holidays
        /// <summary>
        /// Passes an XML document as text to ca_sp_GetAssinedHolidayForPanels and returns its
        /// result set, or null after a logged failure.
        /// </summary>
        public DataSet GetAssinedHolidayForPanels(string tableXml)
        {
            DataSet panelHoliday = null;
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("GetAssinedHolidayForPanels() executing ca_sp_GetAssinedHolidayForPanels");
                }

                QueryParamList arguments = new QueryParamList();
                arguments.AddParam("xmlDoc", DbType.String, tableXml);
                panelHoliday = GetSPResultSet("ca_sp_GetAssinedHolidayForPanels", arguments, 0);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetAssinedHolidayForPanels() Error: {0}", ex);
            }

            return panelHoliday;
        }

        /// <summary>
        /// Same call shape as GetAssinedHolidayForPanels, but it calls ca_sp_ChangePanelsHoliday
        /// and also passes the workstation; it returns null after a logged failure.
        /// </summary>
        public DataSet ChangePanelsHoliday(string tableXml, string pLastWorkstation)
        {
            DataSet panelSansios = null;
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("ChangePanelsHoliday() executing ca_sp_ChangePanelsHoliday");
                }

                QueryParamList arguments = new QueryParamList();
                arguments.AddParam("xmlDoc", DbType.String, tableXml);
                arguments.AddParam("LastWorkstation", DbType.String, pLastWorkstation);
                panelSansios = GetSPResultSet("ca_sp_ChangePanelsHoliday", arguments, 0);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("ChangePanelsHoliday() Error: {0}", ex);
            }

            return panelSansios;
        }
        #endregion

        /// <summary>
		/// This function used to update the Activation state of the scheduled change item in the scheduled change view form
		/// </summary>
        public string UpdateActivationOnScheduledChange(Guid pObjectId, bool pActive, int pCompanyNumber)
        {
            // Returns null on success and a message with the full error text on failure. The
            // database and command are set up before the try block, so an exception there reaches
            // the caller instead of becoming a message.
            string errMessage = null;
            Database db = GetLiveConfigDb(pCompanyNumber);
            string strRetVal = "UPDATE SchedEvent SET IsActive = " + DbNeutralParm("IsActive") + " WHERE caObjectId = " + DbNeutralParm("caObjectId");
            DbCommand cmd = db.GetSqlStringCommand(strRetVal);
            db.AddInParameter(cmd, "caObjectId", DbType.Guid, pObjectId);
            db.AddInParameter(cmd, "IsActive", DbType.Boolean, pActive);
            try
            {
                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                errMessage = "Error updating SchedEvent IsActive. " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("UpdateActivationOnScheduledChange() Error: {0}", ex);
            }

            return errMessage;
        }
        #endregion

        #region Information Searches

        /// <summary>
        /// This function used to get panel number, category, device number and status of operator instruc link
        /// </summary>
        public void OperatorInstructLinkFromGuid(Guid pObjectId, ref int pPnlNo, ref int pCat, ref int pDeviceNo, ref int pStatus, int pCompanyNumber)
        {

            // Fills the four ref values from the first matching row. With no row, or after a
            // logged error, they keep the values the caller passed in. The database lookup and
            // command building happen outside the try, so failures there propagate.
            Database db = GetLiveConfigDb(pCompanyNumber);
            StringBuilder sqlString = new StringBuilder();
            sqlString.Append("select PnlNo, Cat, DeviceNo, Status from operatorInstructLink where caObjectId = ");
            sqlString.Append(DbNeutralParm("caObjectId"));
            DbCommand dbCommand = db.GetSqlStringCommand(sqlString.ToString());
            db.AddInParameter(dbCommand, "caObjectId", DbType.Guid, pObjectId);

            DataSet linkDS = new DataSet();
            try
            {
                db.LoadDataSet(dbCommand, linkDS, "opinstlink");
                if (linkDS != null && linkDS.Tables.Count > 0 && linkDS.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = linkDS.Tables[0].Rows[0];
                    // Each column goes through MiscUtils.CheckIntNull instead of a direct cast.
                    pPnlNo = MiscUtils.CheckIntNull("PnlNo", dr);
                    pCat = MiscUtils.CheckIntNull("Cat", dr);
                    pDeviceNo = MiscUtils.CheckIntNull("DeviceNo", dr);
                    pStatus = MiscUtils.CheckIntNull("Status", dr);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("OperatorInstructLinkFromGuid() Error: {0}", ex);
            }
        }

        /// <summary>
        /// This function used to get panel number associated with category counter
        /// </summary>
        public int CategoryCounterPanelFromGuid(Guid pObjectId, int pCompanyNumber)
        {
            // Starts at 0, so 0 is returned for a DBNull value and after a logged error.
            int pnlNo = 0;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sqlString = new StringBuilder();
                sqlString.Append("select pnlNo from categorycounters where caObjectId = ");
                sqlString.Append(DbNeutralParm("caObjectId"));
                DbCommand dbCommand = db.GetSqlStringCommand(sqlString.ToString());
                db.AddInParameter(dbCommand, "caObjectId", DbType.Guid, pObjectId);
                object val = OracleExecuteScalarFix(db, dbCommand);
                if (val != DBNull.Value)
                {
                    // Convert.ToInt32 also turns a null result into 0.
                    pnlNo = Convert.ToInt32(val);
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("CategoryCounterPanelFromGuid() Error: {0}", ex);
            }
            return pnlNo;
        }
        #endregion

        #region Common Data Controls

        /// <summary>
        /// This function vanilla SQL queries from a 'query string' xml file. The files are located in the dirctory called queryStrings
        /// NOTE: This is different than a simple SQL string that can be run with a connection object since 
        /// the proper database object must be used and it contains alot of other info like database name, etc... 
        /// The file will be created automatically for the developer of custom reports so it should not matter.
        /// </summary>
        public DataSet GetWhereResultSet(string queryName, string pWhere, int pCompanyNumber, Guid pOperatorId, ref string pErrString, bool pIsLiveEvents)
        {
            // Returns null when no usable query string was found or an outer error occurred. When
            // loading fails, it returns a DataSet that may be empty, with the message in
            // pErrString. Otherwise the DataSet holds a table named after the query.
            DataSet dataSet = null;
            try
            {

                // One flag picks both the database and the matching query-file reader, so a
                // live-event query name is always read from the live-event reader.
                Database database = pIsLiveEvents ? GetLiveEventDb(pCompanyNumber) : GetLiveConfigDb(pCompanyNumber);
                SqlXmlReader xmlReader = pIsLiveEvents ? xmlLiveEventRdr : xmlRdr;

                bool isPartitioned = false;
                var queryString = QueryStringProvider.GetQueryString(queryName, xmlReader, ref pErrString, ref isPartitioned, Settings.DatabaseTechnology);


                if (!string.IsNullOrEmpty(queryString) && string.IsNullOrEmpty(pErrString))
                {
                    dataSet = new DataSet();

                    // queryString is passed by ref and comes back replaced when a filter is given,
                    // and the @operatorid test below reads the replaced text.
                    StringBuilder finalQuery = AddWhereClause(pWhere, isPartitioned, ref queryString);

                    DbCommand dbCommand = database.GetSqlStringCommand(finalQuery.ToString());
                    // The operator parameter is bound for partitioned queries and for any query
                    // whose text contains @operatorid in any letter case.
                    if (isPartitioned || queryString.ToLower().Contains("@operatorid"))
                    {
                        database.AddInParameter(dbCommand, "OperatorId", DbType.Guid, pOperatorId);
                    }

                    try
                    {
                        database.LoadDataSet(dbCommand, dataSet, queryName);
                        dataSet.RemoveTimezoneForDataSet();
                    }
                    catch (Exception ex)
                    {
                        // Load errors go to pErrString rather than the log, and the DataSet is
                        // still returned.
                        pErrString = GetFullErrorMessage(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetWhereResultSet() Error: {0}", ex);
            }

            return dataSet;
        }

        /// <summary>
        /// Merges a caller's filter into a query. With no filter the query is returned unchanged.
        /// Otherwise the text is split at "order by" by MiscUtils.GetNextBigChunk, the filter is
        /// joined into the part before it, and the order-by remainder is added back at the end.
        /// </summary>
        private static StringBuilder AddWhereClause(string pWhere, bool isPartitioned, ref string queryString)
        {
            StringBuilder vanillaSQLQuery = new StringBuilder();
            try
            {
                if (string.IsNullOrEmpty(pWhere))
                {
                    vanillaSQLQuery.Append(queryString);
                }
                else
                {
                    string sOrderByComponent = null;
                    sOrderByComponent = queryString;
                    queryString = MiscUtils.GetNextBigChunk("order by", ref sOrderByComponent);
                    vanillaSQLQuery.Append(queryString);
                    vanillaSQLQuery.Append(Environment.NewLine);

                    // Example: with the head "select * from T where A=1" and the filter "B=2", the
                    // filter goes right after the first "where", giving "select * from T where
                    // (B=2) AND  A=1". Both checks match "where" in any letter case, wherever it
                    // occurs in the text. A partitioned query is treated as one that already has a
                    // where clause.
                    if (isPartitioned || queryString.ToLower().Contains("where"))
                    {
                        int indexOfWhere = vanillaSQLQuery.ToString().IndexOf("where", StringComparison.InvariantCultureIgnoreCase) + "where".Length;
                        vanillaSQLQuery.Insert(indexOfWhere, string.Format(" ({0}) AND ", pWhere));
                    }
                    else
                    {
                        // With no existing where clause, the filter becomes the whole where
                        // clause, written on new lines.
                        vanillaSQLQuery.Append("Where");
                        vanillaSQLQuery.Append(Environment.NewLine);
                        vanillaSQLQuery.Append(pWhere);
                    }

                    // The order-by remainder is added back after the filter, so the filter always
                    // comes before the sort.
                    if (!string.IsNullOrEmpty(sOrderByComponent))
                    {
                        vanillaSQLQuery.Append(Environment.NewLine);
                        vanillaSQLQuery.Append("order by");
                        vanillaSQLQuery.Append(Environment.NewLine);
                        vanillaSQLQuery.Append(sOrderByComponent);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the builder is returned with whatever text it held,
                // which may be empty.
                if (Log != null) Log.ErrorFormat("AddWhereClause() Error: {0}", ex);
            }
            return vanillaSQLQuery;
        }

        #endregion

        #region Map Control Panel

        /// <summary>
        /// Reads the event code, category and device of an MActiveLinks row into the ref values.
        /// Returns null on success, or the full error text after a logged failure. With no row, the
        /// ref values keep their incoming values.
        /// </summary>
        public string GetALPDeleteValues(Guid pObjectId, ref int pEventNo, ref int pDevNo, ref int pCategory, int pCompanyNumber)
        {


            string errString = null;
            Database db = GetLiveConfigDb(pCompanyNumber);
            StringBuilder sqlString = new StringBuilder();
            sqlString.Append("select EventCode,Category,Device from MActiveLinks where caObjectId = ");
            sqlString.Append(DbNeutralParm("caObjectId"));
            DbCommand dbCommand = db.GetSqlStringCommand(sqlString.ToString());
            db.AddInParameter(dbCommand, "caObjectId", DbType.Guid, pObjectId);

            DataSet alpDS = new DataSet();
            try
            {
                db.LoadDataSet(dbCommand, alpDS, "MActiveLinks");
                if (alpDS != null && alpDS.Tables.Count > 0 && alpDS.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = alpDS.Tables[0].Rows[0];
                    pEventNo = MiscUtils.CheckIntNull("EventCode", dr);
                    pCategory = MiscUtils.CheckIntNull("Category", dr);
                    pDevNo = MiscUtils.CheckIntNull("Device", dr);
                }
            }
            catch (Exception ex)
            {
                errString = GetFullErrorMessage(ex);

                if (Log != null) Log.ErrorFormat("GetALPDeleteValues() Error: {0}", ex);
            }
            return errString;
        }

        /// <summary>
        /// Returns the access groups on a panel whose time-zone column for the given reader is
        /// above zero, or null with pErrString set after a failure.
        /// </summary>
        public DataTable AccessGroupData(int pPnlNo, int pRdrNo, int pCompanyNumber, ref string pErrString)
        {

            DataTable table = null;
            Database db = GetLiveConfigDb(pCompanyNumber);
            StringBuilder sqlString = new StringBuilder();
            sqlString.Append("select AgNo,tz1,tz2,tz3,tz4,tz5,tz6,tz7,tz8,tz9,tz10,tz11,tz12,tz13,tz14,tz15,tz16 from AccGrp where (PnlRef=");
            sqlString.Append(DbNeutralParm("PnlRef"));
            // The reader number is written into the column name, because a column name cannot be a
            // parameter: pRdrNo 3 gives "Tz3 > 0". A number with no matching column makes the load
            // fail, and the message lands in pErrString.
            sqlString.Append(")and (Tz");
            sqlString.Append(pRdrNo.ToString());
            sqlString.Append(" > 0)");
            DbCommand dbCommand = db.GetSqlStringCommand(sqlString.ToString());
            db.AddInParameter(dbCommand, "PnlRef", DbType.Int32, pPnlNo);

            DataSet resultSet = new DataSet();
            try
            {
                db.LoadDataSet(dbCommand, resultSet, "AccGrp");
                if (resultSet != null && resultSet.Tables.Count > 0)
                {
                    resultSet.RemoveTimezoneForDataSet();
                    table = resultSet.Tables[0];
                }
            }
            catch (Exception ex)
            {
                pErrString = GetFullErrorMessage(ex);

                if (Log != null) Log.ErrorFormat("AccessGroupData() Error: {0}", ex);
            }

            return table;
        }

        /// <summary>
        /// Lists the badges in an access group, sorted by last name and limited to people in the
        /// operator's partitions. Returns null with pErrString set after a failure.
        /// </summary>
        public DataTable BadgeAccessListData(int pAgNo, int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {

            DataTable table = null;
            Database db = GetLiveConfigDb(pCompanyNumber);
            StringBuilder sqlString = new StringBuilder();
            sqlString.Append("select Badge,LastName,FrstName,Enabled,Description from ca_vw_BadgeAccessList where (AgroupNo=");
            sqlString.Append(DbNeutralParm("AgNo"));
            sqlString.AppendLine(")");
            // The subquery joins the operator's partitions to device partitions, so the personid
            // test passes only for people in at least one partition assigned to the operator.
            sqlString.Append("and personid in (SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID =  ");
            sqlString.AppendLine(DbNeutralParm("OperatorID"));
            sqlString.AppendLine(")");
            sqlString.AppendLine("order by lastname");

            DbCommand dbCommand = db.GetSqlStringCommand(sqlString.ToString());
            db.AddInParameter(dbCommand, "AgNo", DbType.Int32, pAgNo);
            db.AddInParameter(dbCommand, "OperatorId", DbType.Guid, pOperatorId);

            DataSet resultSet = new DataSet();
            try
            {
                db.LoadDataSet(dbCommand, resultSet, "BadgeAccess");
                if (resultSet != null && resultSet.Tables.Count > 0)
                {
                    resultSet.RemoveTimezoneForDataSet();
                    table = resultSet.Tables[0];
                }
            }
            catch (Exception ex)
            {
                pErrString = GetFullErrorMessage(ex);

                if (Log != null) Log.ErrorFormat("BadgeAccessListData() Error: {0}", ex);
            }

            return table;
        }

        /// <summary>
        /// Returns the description for a time-zone number, or null when the value is DBNull. There
        /// is no try block here, so database errors reach the caller.
        /// </summary>
        public string GetTimeZoneDescription(int pTzNo, int pCompanyNumber)
        {

            Database db = GetLiveConfigDb(pCompanyNumber);
            StringBuilder sqlString = new StringBuilder();
            sqlString.Append(" select description from mtimeZon where tznum = ");
            sqlString.Append(DbNeutralParm("tznum"));
            DbCommand dbCommand = db.GetSqlStringCommand(sqlString.ToString());
            db.AddInParameter(dbCommand, "tznum", DbType.Int32, pTzNo);
            object descriptionObj = OracleExecuteScalarFix(db, dbCommand);
            string retDescription = null;

            if (descriptionObj != DBNull.Value)
            {
                retDescription = descriptionObj.ToString();
            }

            return retDescription;
        }

        /// <summary>
        /// Returns true and sets pDescription only when the time zone is found within one of the
        /// operator's partitions. Otherwise the result is false, after a logged error as well, and
        /// pDescription keeps its incoming value.
        /// </summary>
        public bool TimeZoneInPartition(int pTimeZone, int pCompanyNumber, Guid pOperatorId, ref string pDescription)
        {
            bool retVal = false;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sqlString = new StringBuilder();
                sqlString.Append("select description from mTimeZon where tznum = ");
                sqlString.AppendLine(DbNeutralParm("tznum"));
                sqlString.Append("and caObjectID in (SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = ");
                sqlString.AppendLine(DbNeutralParm("OperatorID"));
                sqlString.AppendLine(")");

                DbCommand dbCommand = db.GetSqlStringCommand(sqlString.ToString());
                db.AddInParameter(dbCommand, "OperatorId", DbType.Guid, pOperatorId);
                db.AddInParameter(dbCommand, "tznum", DbType.Int32, pTimeZone);

                object tzDescription = OracleExecuteScalarFix(db, dbCommand);
                if (tzDescription != DBNull.Value)
                {
                    retVal = true;
                    pDescription = tzDescription.ToString();
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("TimeZoneInPartition() Error: {0}", ex);
            }
            return retVal;
        }
        #endregion

    }
}
