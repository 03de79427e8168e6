/*
 * Manages access groups, time schedules and their time blocks, holiday time blocks and
 * lockdown-area requests, and supplies lookup tables for API callers. Each public `...Operation`
 * method checks `apiReady`, dispatches on an operation code (0 insert, 1 delete, 2 update) and
 * stores the helper's message in the shared `lastError` field. It returns 0 when that message is
 * null or empty and -1 otherwise. Most edit helpers follow the same order of calls: find the
 * record's `caObjectID` by its number through a stored procedure, load the object with
 * `ClientData.GetData`, edit rows in `WriteData`, then save it with `ClientData.SetData`. The
 * lookup getters return the first result table, or null when the API is not ready or no table came
 * back.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;
using System;
using System.Data;
using System.Linq;

namespace VelriRex.API
{
    public partial class ca4Knet
    {
        /// <summary>
        /// Removes one holiday time block by its HolNo within the calendar. Returns null on success,
        /// otherwise the error text.
        /// </summary>
        private string DeleteHolidaysTimeBlock(int HolidayCalendarNo, int TimeBlockIndex)
        {
            // Only negative calendar numbers are refused here; zero passes on to the lookup.
            if(HolidayCalendarNo < 0) return "Holiday Number cannot be less than 0";

            string errorString                 = null;
            // The same parameter list is reused below, so `GetData` receives both `CalendarNo` and
            // the `caObjectID` added after the lookup.
            QueryParamList ClientQueryParamList = new QueryParamList();
            ClientQueryParamList.AddParam("CalendarNo", DbType.Int32, HolidayCalendarNo);
            DataSet okResult = ClientData.GetResultSet("APIGetMHolidayByCalendarNo", ClientQueryParamList);

            if(MiscUtils.GotData(okResult))
            {
                // Only the first row of the lookup supplies the object ID. `Guid.Parse` throws a
                // `FormatException` if that column does not hold a GUID string.
                ClientQueryParamList.AddParam("caObjectID", DbType.Guid, Guid.Parse(okResult.Tables[0].Rows[0]["caObjectID"].ToString()));
                // If loading fails, whatever `GetData` wrote into `errorString` through the ref
                // argument becomes the method's return value.
                BusinessLayerClass businessLayerClass = ClientData.GetData("Holiday", ClientQueryParamList, ref errorString);

                if(businessLayerClass != null && businessLayerClass.BusinessLayerOk)
                {
                    // Only the first row whose `HolNo` equals `TimeBlockIndex` is marked deleted;
                    // the break stops the scan there. When nothing matches, the renumbering and
                    // save below still run.
                    foreach(DataRow row in businessLayerClass.WriteData.Data.Tables["Holiday"].Rows)
                    {
                        if(MiscUtils.CheckIntNull("HolNo", row) == TimeBlockIndex)
                        {
                            row.Delete();
                            break;
                        }
                    }
                    // Surviving rows are renumbered 1..n in table order, so `HolNo` values stay
                    // contiguous. For example, with blocks 1, 2 and 3, deleting 2 leaves the old
                    // block 3 as `HolNo` 2. Any caller holding an index above the deleted one must
                    // therefore reread the indices.
                    int order = 1;
                    foreach(DataRow row in businessLayerClass.WriteData.Data.Tables["Holiday"].Rows)
                    {
                        // Deleted rows are skipped because writing a field of a row in `Deleted`
                        // state throws.
                        if(row.RowState != DataRowState.Deleted)
                        {
                            row["HolNo"] = order;
                            order++;
                        }
                    }

                    // The result of `SetData` is the method's result: null or empty means success
                    // to the dispatching callers.
                    errorString = ClientData.SetData(businessLayerClass.WriteData);
                }
            }
            else return "Holiday does not exists!";
            return errorString;
        }
        /// <summary>
        /// Rewrites the date and times of the holiday block with the given `HolNo`. It follows the
        /// same lookup, load and save sequence as `DeleteHolidaysTimeBlock`. Negative calendar
        /// numbers return a message without touching the database.
        /// </summary>
        private string UpdateHolidaysTimeBlock(int HolidayCalendarNo, int TimeBlockIndex, DateTime Date, DateTime StartTime, DateTime EndTime)
        {
            if(HolidayCalendarNo < 0) return "Holiday Number cannot be less than 0";

            string errorString                 = null;
            QueryParamList ClientQueryParamList = new QueryParamList();
            ClientQueryParamList.AddParam("CalendarNo", DbType.Int32, HolidayCalendarNo);
            DataSet okResult = ClientData.GetResultSet("APIGetMHolidayByCalendarNo", ClientQueryParamList);
            if(MiscUtils.GotData(okResult))
            {
                // Unlike the schedule helpers, the list is not cleared here, so `GetData` gets
                // `CalendarNo` as well as `caObjectID`.
                ClientQueryParamList.AddParam("caObjectID", DbType.Guid, Guid.Parse(okResult.Tables[0].Rows[0]["caObjectID"].ToString()));
                BusinessLayerClass businessLayerClass = ClientData.GetData("Holiday", ClientQueryParamList, ref errorString);

                if(businessLayerClass != null && businessLayerClass.BusinessLayerOk)
                {
                    foreach(DataRow row in businessLayerClass.WriteData.Data.Tables["Holiday"].Rows)
                    {
                        // There is no break, so every row carrying this `HolNo` receives the new
                        // values.
                        if(MiscUtils.CheckIntNull("HolNo", row) == TimeBlockIndex)
                        {
                            row["SDate"]    = Date;
                            row["FromTime"] = StartTime;
                            row["ToTime"]   = EndTime;
                            // The hour and minute columns are reset to 0 before
                            // `FinalizeHolidayTimeBlocks` receives the row.
                            row["EndHr"]    = 0;
                            row["EndMin"]   = 0;
                            row["FrHr"]     = 0;
                            row["FrMin"]    = 0;
                            FinalizeHolidayTimeBlocks(row);
                        }
                    }
                    // Saved even when no block matched; a missing calendar returns a message.
                    errorString = ClientData.SetData(businessLayerClass.WriteData);
                }
            }
            else return "Holiday does not exists!";
            return errorString;
        }

        /// <summary>
        /// Operation 0 inserts, 1 deletes and 2 updates. Any other code sets "Invalid operation".
        /// The name is used only by insert and update.
        /// </summary>
        public int AccessGroupOperation(string AccessGroupName, int AccessGroupNo, ushort Operation)
        {
            if(apiReady)
            {
                switch(Operation)
                {
                    case 0:
                        lastError = InsertAccessGroup(AccessGroupName, AccessGroupNo);
                        break;
                    case 1:
                        lastError = DeleteAccessGroup(AccessGroupNo);
                        break;
                    case 2:
                        lastError = UpdateAccessGroup(AccessGroupName, AccessGroupNo);
                        break;
                    default:
                        lastError = "Invalid operation";
                        break;
                }
            }
            else lastError = "API not ready";

            // An empty message counts as success, the same as null.
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
        /// <summary>
        /// Creates an access group with a positive number that is not yet in use. After a
        /// successful save, the new group's GUID is registered through `AddToPartitionNoId`.
        /// </summary>
        private string InsertAccessGroup(string AccessGroupName, int AccessGroupNo)
        {
            if(AccessGroupNo <= 0) return "Access Group No must be greater than 0";

            string errorString = null;
            if(!ClientData.AccessGroupExists(AccessGroupNo))
            {
                // The template returned by `AddNewAccessGroup` must already hold a row in its main
                // table, because every field below is written to `Rows[0]`.
                BusinessLayerClass businessLayerClass = ClientData.AddNewAccessGroup(ref errorString, true);
                if(businessLayerClass != null && businessLayerClass.BusinessLayerOk)
                {
                    // The GUID is generated here so the same value can be stored in the row and
                    // later passed to `AddToPartitionNoId`.
                    Guid agGuid = Guid.NewGuid();
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["caObjectID"]  = agGuid;
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["AgrpNo"]      = AccessGroupNo;
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["Description"] = AccessGroupName;
                    // The timestamp is stored in UTC, with the offset from
                    // `MiscUtils.GetUTCOffset` saved alongside it.
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["UTCOffset"]   = MiscUtils.GetUTCOffset;

                    errorString = ClientData.SetData(businessLayerClass.WriteData);
                    // Partition registration happens only after the save reports no error; a
                    // failed save leaves no registration behind.
                    if(string.IsNullOrEmpty(errorString))
                    {
                        AddToPartitionNoId(agGuid);
                    }
                }
            }
            else return "Access Group Exists!";

            return errorString;
        }
        /// <summary>
        /// Deletes an existing access group through `DeleteItem`, after resolving its GUID from the
        /// group number.
        /// </summary>
        private string DeleteAccessGroup(int AccessGroupNo)
        {
            if(AccessGroupNo <= 0) return "Access Group No must be greater than 0";

            string errorString = null;
            if(ClientData.AccessGroupExists(AccessGroupNo))
            {
                // `GetAccessGroupGuid` reports failure through the ref string. A non-empty string
                // skips the delete and is returned as the result.
                Guid agGuid = ClientData.GetAccessGroupGuid(AccessGroupNo, ref errorString);
                if(string.IsNullOrEmpty(errorString) && agGuid != Guid.Empty)
                {
                    QueryParamList ClientQueryParamList = new QueryParamList();
                    ClientQueryParamList.AddParam("caObjectID", DbType.Guid, agGuid);
                    // `DeleteItem` is given both the object ID and the group number, under the key
                    // `AgNo`.
                    ClientQueryParamList.AddParam("AgNo", DbType.Int32, AccessGroupNo);
                    errorString = DeleteItem("AccessGroups", ClientQueryParamList);
                }
            }
            else return "Access Group Not Exists!";

            return errorString;
        }
        /// <summary>
        /// Renames an existing access group. Only `Description`, `LastUpdated` and `UTCOffset`
        /// change, so the group number and GUID stay as they were.
        /// </summary>
        private string UpdateAccessGroup(string AccessGroupName, int AccessGroupNo)
        {
            if(AccessGroupNo <= 0) return "Access Group No must be greater than 0";

            string errorString = null;
            if(ClientData.AccessGroupExists(AccessGroupNo))
            {
                Guid agGuid = ClientData.GetAccessGroupGuid(AccessGroupNo, ref errorString);
                if(string.IsNullOrEmpty(errorString) && agGuid != Guid.Empty)
                {
                    QueryParamList ClientQueryParamList = new QueryParamList();
                    ClientQueryParamList.AddParam("caObjectID", DbType.Guid, agGuid);
                    ClientQueryParamList.AddParam("AgNo", DbType.Int32, AccessGroupNo);
                    BusinessLayerClass businessLayerClass = ClientData.GetData("AccessGroups", ClientQueryParamList, ref errorString);
                    if(businessLayerClass != null && businessLayerClass.BusinessLayerOk)
                    {
                        businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["Description"] = AccessGroupName;
                        businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                        businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["UTCOffset"]   = MiscUtils.GetUTCOffset;
                        errorString                                                                                             = ClientData.SetData(businessLayerClass.WriteData);
                    }
                }
            }
            else return "Access Group Not Exists!";

            return errorString;
        }

        /// <summary>
        /// This is a public wrapper around `SetAccessGroupReaderTimeSchedule`, using the same 0/-1
        /// return convention and `lastError` message as the other operations.
        /// </summary>
        public int SetAccessGroupReaderSchedule(int AccessGroupNo, int PanelNo, int ReaderNo, int TimeScheduleNo)
        {
            if(apiReady)
            {
                lastError = SetAccessGroupReaderTimeSchedule(AccessGroupNo, PanelNo, ReaderNo, TimeScheduleNo);
            }
            else lastError = "API not ready";

            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
        /// <summary>
        /// Stores a time schedule number in reader slot `tz{ReaderNo}` of the `AccGrp` row keyed by
        /// panel (`PnlRef`) and group (`Agno`). It updates that row when it exists and inserts it
        /// otherwise.
        /// </summary>
        private string SetAccessGroupReaderTimeSchedule(int AccessGroupNo, int PanelNo, int ReaderNo, int TimeScheduleNo)
        {
            if(AccessGroupNo <= 0) return "Access Group No must be greater than 0";

            string          errorString = null;
            if(ClientData.AccessGroupExists(AccessGroupNo))
            {
                // All values are formatted into the SQL text, so this parameter list is passed
                // empty.
                QueryParamList ClientQueryParamList = new QueryParamList();
                // Checks whether the panel already has an AccGrp row for this group; that decides
                // between UPDATE and INSERT.
                DataSet        agForPanel           = ClientData.GetAGForPanel(PanelNo);
                // The row filter matches on the `Agno` column of the panel's rows. A match means
                // only the one reader column is changed, and the other slots keep their schedules.
                if(MiscUtils.GotData(agForPanel) && agForPanel.Tables[0].Select("Agno = " + AccessGroupNo).Length > 0)
                {
                    // For example, panel 2, group 7, reader 3 and schedule 5 give "UPDATE AccGrp
                    // SET tz3=5 WHERE PnlRef=2 AND Agno=7". `ReaderNo` must name an existing `tzN`
                    // column for the statement to run.
                    string sqlUpdateTimeSchedule = string.Format("UPDATE AccGrp SET tz{0}={1} WHERE PnlRef={2} AND Agno={3}", ReaderNo, TimeScheduleNo, PanelNo, AccessGroupNo);
                    errorString = ClientData.DBExecRawQueryCommand(sqlUpdateTimeSchedule, ClientQueryParamList);
                }
                else
                {
                    // The new row fills all 16 reader slots. Only slot `ReaderNo` gets the
                    // schedule and the rest get 0; for example, reader 2 with schedule 4 yields
                    // "VALUES ( p, g, 0, 4, 0, ... 0)". A `ReaderNo` outside 1–16 leaves every
                    // slot 0.
                    System.Text.StringBuilder sql = new System.Text.StringBuilder();
                    sql.Append("INSERT INTO AccGrp (PnlRef, Agno, tz1, tz2, tz3, tz4, tz5, tz6, tz7, tz8, tz9, tz10, tz11, tz12, tz13, tz14, tz15, tz16) ");
                    sql.Append("VALUES ( " + PanelNo + ", " + AccessGroupNo + ", ");
                    for(int reader = 1; reader <= 16; reader++)
                    {
                        if(reader == ReaderNo) sql.Append(TimeScheduleNo);
                        else                   sql.Append(0);
                        // This separator goes between values only, so no comma follows the
                        // sixteenth.
                        if(reader < 16) sql.Append(", ");
                    }
                    sql.Append(")");
                    errorString = ClientData.DBExecRawQueryCommand(sql.ToString(), ClientQueryParamList);
                }
            }
            else return "Access Group not exists";

            return errorString;
        }

        /// <summary>
        /// Returns schedule lookup pairs (`ValueMember`, `DisplayMember`) with the entry whose
        /// value is 0 removed. It returns null when the API is not ready or no table came back.
        /// </summary>
        public DataTable GetTimeSchedules()
        {
            DataTable dt = null;

            try
            {
                if(apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIGetMTimezoneLookup");
                    if(MiscUtils.GotTable(ds))
                    {
                        dt = ds.Tables[0];
                        // `ToTable(false, ...)` builds a separate table with just the two columns
                        // and keeps duplicate rows, so the deletion below does not touch the
                        // original result set.
                        dt = new DataView(dt).ToTable(false, "ValueMember", "DisplayMember");
                        // Only the first row with `ValueMember` 0 is removed, even if more exist.
                        DataRow noScheduleRow = dt.Select("ValueMember = " + 0).FirstOrDefault();
                        if(noScheduleRow != null)
                        {
                            noScheduleRow.Delete();
                            // `AcceptChanges` drops the deleted row physically, so readers of the
                            // table do not meet a row in `Deleted` state.
                            dt.AcceptChanges();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns the same two-column projection as `GetTimeSchedules`, but keeps the
        /// `ValueMember` 0 row that `GetTimeSchedules` strips out.
        /// </summary>
        public DataTable GetTimeSchedulesForAgSchedule()
        {
            DataTable dt = null;

            try
            {
                if(apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIGetMTimezoneLookup");
                    if(MiscUtils.GotTable(ds))
                    {
                        dt = ds.Tables[0];
                        dt        = new DataView(dt).ToTable(false, "ValueMember", "DisplayMember");
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// Lists the time blocks of one schedule by passing `ScheduleNo` as `TzNo`. It returns null
        /// if the API is not ready or no table came back.
        /// </summary>
        public DataTable GetTimeBlockIndexByTimeSchedule(int ScheduleNo)
        {
            DataTable dt = null;

            try
            {
                if(apiReady)
                {
                    QueryParamList QueryParamList = new QueryParamList();
                    QueryParamList.AddParam("TzNo", DbType.Int32, ScheduleNo);
                    DataSet TimeBlocks = ClientData.GetResultSet("APIGetTimezoneTimeBlockIndex", QueryParamList);
                    if(MiscUtils.GotTable(TimeBlocks)) dt = TimeBlocks.Tables[0];
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns the holiday lookup's first table unchanged, or null when the API is not ready or
        /// no table came back.
        /// </summary>
        public DataTable GetHolidays()
        {
            DataTable dt = null;

            try
            {
                if(apiReady)
                {
                    DataSet Holidays = ClientData.GetResultSet("mholidaylookup");
                    if(MiscUtils.GotTable(Holidays)) dt = Holidays.Tables[0];
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// The panel-type, panel, area-type, workstation and operator-instruction getters follow
        /// the same pattern: run the named lookup and hand back its first table, or null.
        /// </summary>
        public DataTable GetTelratixPanelType()
        {
            DataTable dt = null;

            try
            {
                if(apiReady)
                {
                    DataSet TelratixPanelType = ClientData.GetResultSet("APInapcopaneltypelookup");
                    if(MiscUtils.GotTable(TelratixPanelType)) dt = TelratixPanelType.Tables[0];
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetTelratixPanel()
        {
            DataTable dt = null;

            try
            {
                if(apiReady)
                {
                    DataSet TelratixPannels = ClientData.GetResultSet("APInapcopanellookup");
                    if(MiscUtils.GotTable(TelratixPannels)) dt = TelratixPannels.Tables[0];
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetTelratixAreaType()
        {
            DataTable dt = null;

            try
            {
                if(apiReady)
                {
                    DataSet TelratixAreaType = ClientData.GetResultSet("APInapcoareatypelookup");
                    if(MiscUtils.GotTable(TelratixAreaType)) dt = TelratixAreaType.Tables[0];
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// The static list comes back as a `DataTable` directly, with no `GotTable` check, so the
        /// caller receives whatever `GetStaticListResultSet` returns.
        /// </summary>
        public DataTable GetManualPrivilege()
        {
            DataTable dt = null;

            try
            {
                if(apiReady)
                {
                    dt = ClientData.GetStaticListResultSet("manprivlist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetTelratixWorkstation()
        {
            DataTable dt = null;

            try
            {
                if(apiReady)
                {
                    DataSet TelratixWorkstation = ClientData.GetResultSet("APInapcoworkstationlookup");
                    if(MiscUtils.GotTable(TelratixWorkstation)) dt = TelratixWorkstation.Tables[0];
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetOperatorInstructions()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    DataSet operatorinstruction = ClientData.GetResultSet("operatorinstructionlookup");
                    if (MiscUtils.GotTable(operatorinstruction)) dt = operatorinstruction.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Reads holiday blocks through `APIGetHolidaysByCalendarNo`, not the
        /// `APIGetMHolidayByCalendarNo` lookup that the edit helpers use. No negative-number guard
        /// applies here.
        /// </summary>
        public DataTable GetHolidayTimeBlockIndex(int HolidayCalendarNo)
        {
            DataTable dt = null;

            try
            {
                if(apiReady)
                {
                    QueryParamList ClientQueryParamList = new QueryParamList();
                    ClientQueryParamList.AddParam("CalendarNo", DbType.Int32, HolidayCalendarNo);
                    DataSet HolidayTimeBlocks = ClientData.GetResultSet("APIGetHolidaysByCalendarNo", ClientQueryParamList);
                    if(MiscUtils.GotTable(HolidayTimeBlocks)) dt = HolidayTimeBlocks.Tables[0];
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Builds the day list in memory: MON to SAT are 1 to 6, SUN is 7 and HOL is 8, in row
        /// order HOL, SUN, MON…SAT. Both columns are added without a type, so they are string
        /// columns and `ValueMember` holds "8", "7" and so on.
        /// </summary>
        public DataTable GetDaysForTimeSchedule()
        {
            DataTable dt = null;

            try
            {
                if(apiReady)
                {
                    DataRow row = null;
                    dt = new DataTable("ScheduleDays");
                    dt.Columns.Add("DisplayMember");
                    dt.Columns.Add("ValueMember");
                    row = dt.NewRow();
                    dt.Rows.Add(new object[] { "HOL", 8 });
                    row = dt.NewRow();
                    dt.Rows.Add(new object[] { "SUN", 7 });
                    row = dt.NewRow();
                    dt.Rows.Add(new object[] { "MON", 1 });
                    row = dt.NewRow();
                    dt.Rows.Add(new object[] { "TUE", 2 });
                    row = dt.NewRow();
                    dt.Rows.Add(new object[] { "WED", 3 });
                    row = dt.NewRow();
                    dt.Rows.Add(new object[] { "THU", 4 });
                    row = dt.NewRow();
                    dt.Rows.Add(new object[] { "FRI", 5 });
                    row = dt.NewRow();
                    dt.Rows.Add(new object[] { "SAT", 6 });
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Derives the hour and minute columns from `TimeFrom` and `TimeTo`; for example, 07:15 to
        /// 17:45 gives `FrHr` 7, `FrMin` 15, `ToHr` 17, `ToMin` 45. The same row is returned, so
        /// the call can sit inside `Rows.Add`.
        /// </summary>
        private DataRow FinalizeTimeBlocks(DataRow row)
        {
            DateTime dTime = DateTime.MinValue;
            // A null `TimeFrom` is filled with a fixed midnight value before parsing, so the hour
            // and minute come out as 0. `Convert.ToDateTime` on a string uses the current culture.
            if(row["TimeFrom"] == DBNull.Value) row["TimeFrom"] = Convert.ToDateTime("1/1/2006 12:00AM");
            dTime       = Convert.ToDateTime(row["TimeFrom"]);
            row["FrHr"] = dTime.Hour;
            row["FrMin"] = dTime.Minute;
            // A null `TimeTo` gets the same midnight value, so `ToHr` and `ToMin` come out as 0.
            if(row["TimeTo"] == DBNull.Value) row["TimeTo"] = Convert.ToDateTime("1/1/2006 12:00AM");
            dTime = Convert.ToDateTime(row["TimeTo"]);
            row["ToHr"]  = dTime.Hour;
            row["ToMin"] = dTime.Minute;
            return row;
        }

        /// <summary>
        /// Dispatches schedule insert (0), delete (1) and update (2). The name is used only by
        /// insert and update.
        /// </summary>
        public int TimeScheduleOperation(string TimeScheduleName, int ScheduleNo, ushort Operation)
        {
            // `lastError` is preset so that an unmatched operation code keeps "Invalid operation"
            // without a default branch.
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if(apiReady)
            {
                switch(Operation)
                {
                    case 0:
                        lastError = InsertTimeSchedule(TimeScheduleName, ScheduleNo);
                        break;
                    case 1:
                        lastError = DeleteTimeSchedule(ScheduleNo);
                        break;
                    case 2:
                        lastError = UpdateTimeSchedule(TimeScheduleName, ScheduleNo);
                        break;
                }
            }

            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
        /// <summary>
        /// Creates a schedule whose positive `TzNum` is not yet present. On a successful save, its
        /// new GUID is registered through `AddToPartitionNoId`.
        /// </summary>
        private string InsertTimeSchedule(string TimeScheduleName, int ScheduleNo)
        {
            if(ScheduleNo <= 0) return "Schedule number must be greater than 0";

            string errorString                 = null;
            QueryParamList ClientQueryParamList = new QueryParamList();
            ClientQueryParamList.AddParam("TzNum", DbType.Int32, ScheduleNo);
            DataSet okResult = ClientData.GetResultSet("APIGetMTimezoneByScheduleNo", ClientQueryParamList);
            if(!MiscUtils.GotData(okResult))
            {
                // The template returned by `AddNewSchedule` must hold a main-table row, because
                // all the fields below go into `Rows[0]`.
                BusinessLayerClass businessLayerClass = ClientData.AddNewSchedule(ref errorString, true);

                if(businessLayerClass != null && businessLayerClass.BusinessLayerOk)
                {
                    Guid guid = Guid.NewGuid();
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["TzNum"]       = ScheduleNo;
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["Description"] = TimeScheduleName;
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["caObjectID"]  = guid;
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["lastUpdated"] = DateTime.UtcNow;
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["UTCOffset"]   = MiscUtils.GetUTCOffset;
                    errorString                                                                                             = ClientData.SetData(businessLayerClass.WriteData);

                    if(string.IsNullOrEmpty(errorString))
                    {
                        // Partition registration runs only after `SetData` reports no error.
                        AddToPartitionNoId(guid);
                    }
                }
                // If the template could not be created, this returns whatever `AddNewSchedule`
                // wrote into `errorString`.
                return errorString;
            }
            else return "Schedule already exists!";
        }

        /// <summary>
        /// Deletes a schedule found by `TzNum`. The list is not cleared, so `DeleteItem` receives
        /// `TzNum`, `caObjectID` and `TzNo` together.
        /// </summary>
        private string DeleteTimeSchedule(int ScheduleNo)
        {
            if(ScheduleNo <= 0) return "Schedule number must be greater than 0";

            string errorString                 = null;
            QueryParamList ClientQueryParamList = new QueryParamList();
            ClientQueryParamList.AddParam("TzNum", DbType.Int32, ScheduleNo);
            DataSet okResult = ClientData.GetResultSet("APIGetMTimezoneByScheduleNo", ClientQueryParamList);
            if(MiscUtils.GotData(okResult))
            {
                ClientQueryParamList.AddParam("caObjectID", DbType.Guid, Guid.Parse(okResult.Tables[0].Rows[0]["caObjectID"].ToString()));
                ClientQueryParamList.AddParam("TzNo", DbType.Int32, ScheduleNo);
                errorString = DeleteItem("Schedules", ClientQueryParamList);
            }
            else return "Schedule doesn't exists";

            return errorString;
        }
        /// <summary>
        /// Renames a schedule: only `Description`, `lastUpdated` and `UTCOffset` are rewritten
        /// before the save.
        /// </summary>
        private string UpdateTimeSchedule(string TimeScheduleName, int ScheduleNo)
        {
            if(ScheduleNo <= 0) return "Schedule number must be greater than 0";

            string errorString                 = null;
            QueryParamList ClientQueryParamList = new QueryParamList();
            ClientQueryParamList.AddParam("TzNum", DbType.Int32, ScheduleNo);
            DataSet okResult = ClientData.GetResultSet("APIGetMTimezoneByScheduleNo", ClientQueryParamList);
            if(MiscUtils.GotData(okResult))
            {
                // Clearing the list means `GetData` sees only `caObjectID` and `TzNo`, not the
                // `TzNum` lookup parameter.
                ClientQueryParamList.Clear();
                ClientQueryParamList.AddParam("caObjectID", DbType.Guid, Guid.Parse(okResult.Tables[0].Rows[0]["caObjectID"].ToString()));
                ClientQueryParamList.AddParam("TzNo", DbType.Int32, ScheduleNo);
                BusinessLayerClass businessLayerClass = ClientData.GetData("Schedules", ClientQueryParamList, ref errorString);

                if(businessLayerClass != null && businessLayerClass.BusinessLayerOk)
                {
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["Description"] = TimeScheduleName;
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["lastUpdated"] = DateTime.UtcNow;
                    businessLayerClass.WriteData.Data.Tables[businessLayerClass.WriteData.MainTable].Rows[0]["UTCOffset"]   = MiscUtils.GetUTCOffset;
                    errorString                                                                                             = ClientData.SetData(businessLayerClass.WriteData);
                }
                return errorString;
            }
            else return "Schedule doesn't exists";
        }

        /// <summary>
        /// Dispatches time-block insert (0), delete (1) and update (2). Insert ignores
        /// `TimeBlockIndex`, because it computes its own, and delete uses only the schedule and
        /// index.
        /// </summary>
        public int TimeScheduleTimeBlockOperation(int ScheduleNo, int TimeBlockIndex, int DayFrom, int DayTo, DateTime TimeFrom, DateTime TimeTo, ushort Operation)
        {
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if(apiReady)
            {
                switch(Operation)
                {
                    case 0:
                        lastError = InsertTimeScheduleTimeBlock(ScheduleNo, DayFrom, DayTo, TimeFrom, TimeTo);
                        break;
                    case 1:
                        lastError = DeleteTimeScheduleTimeBlock(ScheduleNo, TimeBlockIndex);
                        break;
                    case 2:
                        lastError = UpdateTimeScheduleTimeBlock(ScheduleNo, TimeBlockIndex, DayFrom, DayTo, TimeFrom, TimeTo);
                        break;
                }
            }

            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
        /// <summary>
        /// Adds a block to the schedule's `Timezone` table. Blocks are identified by `TzId`, which
        /// the delete and update helpers match against `TimeBlockIndex`.
        /// </summary>
        private string InsertTimeScheduleTimeBlock(int ScheduleNo, int DayFrom, int DayTo, DateTime TimeFrom, DateTime TimeTo)
        {
            string errorString                 = null;
            QueryParamList ClientQueryParamList = new QueryParamList();
            ClientQueryParamList.AddParam("TzNum", DbType.Int32, ScheduleNo);
            DataSet okResult = ClientData.GetResultSet("APIGetMTimezoneByScheduleNo", ClientQueryParamList);
            if(MiscUtils.GotData(okResult))
            {
                ClientQueryParamList.Clear();
                ClientQueryParamList.AddParam("caObjectID", DbType.Guid, Guid.Parse(okResult.Tables[0].Rows[0]["caObjectID"].ToString()));
                ClientQueryParamList.AddParam("TzNo", DbType.Int32, ScheduleNo);
                BusinessLayerClass businessLayerClass = ClientData.GetData("Schedules", ClientQueryParamList, ref errorString);
                if(businessLayerClass != null && businessLayerClass.BusinessLayerOk)
                {
                    // Every row loaded for the schedule counts toward the limit. At 10 rows the
                    // insert is refused with a message and nothing is saved.
                    if(businessLayerClass.WriteData.Data.Tables["Timezone"].Rows.Count < 10)
                    {
                        DataTable dtTimezone = businessLayerClass.WriteData.Data.Tables["Timezone"];
                        DataRow   newTime    = dtTimezone.NewRow();
                        newTime["LastUpdated"]                                  = DateTime.UtcNow;
                        newTime["DayFrom"]                                      = DayFrom;
                        newTime["DayTo"]                                        = DayTo;
                        newTime["TimeFrom"]                                     = TimeFrom;
                        newTime["TimeTo"]                                       = TimeTo;
                        // These zeros are overwritten when `FinalizeTimeBlocks` derives the hours
                        // and minutes from `TimeFrom` and `TimeTo` below.
                        newTime["ToHr"]                                         = 0;
                        newTime["ToMin"]                                        = 0;
                        newTime["FrHr"]                                         = 0;
                        newTime["FrMin"]                                        = 0;
                        newTime["TzNo"]                                         = ScheduleNo;
                        // TzId is one past the highest id in use, so with blocks 1 and 3 present
                        // the new one gets 4.
                        newTime["TzId"]                                         = dtTimezone.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => MiscUtils.CheckIntNull("TzId", r)).DefaultIfEmpty(0).Max() + 1;
                        // Each block gets its own new object ID, separate from the schedule's
                        // `caObjectID`.
                        newTime["caObjectId"]                                   = Guid.NewGuid();
                        newTime["UTCOffset"]                                    = MiscUtils.GetUTCOffset;
                        // The row is finalized before it is added, so it enters the table with its
                        // hour and minute columns already filled.
                        dtTimezone.Rows.Add(FinalizeTimeBlocks(newTime));

                        errorString = ClientData.SetData(businessLayerClass.WriteData);
                    }
                    else errorString = "Number of time blocks is limited to 10";
                }
            }
            return errorString;
        }
        /// <summary>
        /// Marks every block whose `TzId` equals `TimeBlockIndex` as deleted. The remaining blocks
        /// are not renumbered, unlike holiday blocks, so indices stay stable and gaps can appear;
        /// the insert's max+1 rule then skips past them.
        /// </summary>
        private string DeleteTimeScheduleTimeBlock(int ScheduleNo, int TimeBlockIndex)
        {
            string errorString                 = null;
            QueryParamList ClientQueryParamList = new QueryParamList();
            ClientQueryParamList.AddParam("TzNum", DbType.Int32, ScheduleNo);
            DataSet okResult = ClientData.GetResultSet("APIGetMTimezoneByScheduleNo", ClientQueryParamList);
            if(MiscUtils.GotData(okResult))
            {
                ClientQueryParamList.Clear();
                ClientQueryParamList.AddParam("caObjectID", DbType.Guid, Guid.Parse(okResult.Tables[0].Rows[0]["caObjectID"].ToString()));
                ClientQueryParamList.AddParam("TzNo", DbType.Int32, ScheduleNo);
                BusinessLayerClass businessLayerClass = ClientData.GetData("Schedules", ClientQueryParamList, ref errorString);
                if(businessLayerClass != null && businessLayerClass.BusinessLayerOk)
                {
                    foreach(DataRow row in businessLayerClass.WriteData.Data.Tables["Timezone"].Rows)
                    {
                        // There is no break, so duplicate `TzId` values are all deleted. With no
                        // match, the unchanged schedule is still saved.
                        if(MiscUtils.CheckIntNull("TzId", row) == TimeBlockIndex)
                        {
                            row.Delete();
                        }
                    }
                    errorString = ClientData.SetData(businessLayerClass.WriteData);
                }
            }
            return errorString;
        }
        /// <summary>
        /// Overwrites the days and times of the blocks whose `TzId` matches, and keeps that `TzId`,
        /// so callers can go on using the same index.
        /// </summary>
        private string UpdateTimeScheduleTimeBlock(int ScheduleNo, int TimeBlockIndex, int DayFrom, int DayTo, DateTime TimeFrom, DateTime TimeTo)
        {
            string errorString                 = null;
            QueryParamList ClientQueryParamList = new QueryParamList();
            ClientQueryParamList.AddParam("TzNum", DbType.Int32, ScheduleNo);
            DataSet okResult = ClientData.GetResultSet("APIGetMTimezoneByScheduleNo", ClientQueryParamList);
            if(MiscUtils.GotData(okResult))
            {
                ClientQueryParamList.Clear();
                ClientQueryParamList.AddParam("caObjectID", DbType.Guid, Guid.Parse(okResult.Tables[0].Rows[0]["caObjectID"].ToString()));
                ClientQueryParamList.AddParam("TzNo", DbType.Int32, ScheduleNo);
                BusinessLayerClass businessLayerClass = ClientData.GetData("Schedules", ClientQueryParamList, ref errorString);
                if(businessLayerClass != null && businessLayerClass.BusinessLayerOk)
                {
                    foreach(DataRow row in businessLayerClass.WriteData.Data.Tables["Timezone"].Rows)
                    {
                        if(MiscUtils.CheckIntNull("TzId", row) == TimeBlockIndex)
                        {
                            row["LastUpdated"] = DateTime.UtcNow;
                            row["DayFrom"]     = DayFrom;
                            row["DayTo"]       = DayTo;
                            row["TimeFrom"]    = TimeFrom;
                            row["TimeTo"]      = TimeTo;
                            // The zeroed hour and minute columns are recomputed by
                            // `FinalizeTimeBlocks` at the end of this block.
                            row["ToHr"]        = 0;
                            row["ToMin"]       = 0;
                            row["FrHr"]        = 0;
                            row["FrMin"]       = 0;
                            row["TzNo"]        = ScheduleNo;
                            // An updated block keeps its TzId and object ID, so the same index
                            // still finds it afterwards.
                            row["TzId"]        = TimeBlockIndex;
                            row["caObjectId"]  = row["caObjectId"];
                            row["UTCOffset"]   = MiscUtils.GetUTCOffset;
                            FinalizeTimeBlocks(row);
                        }
                    }
                    // The save runs whether or not any block matched `TimeBlockIndex`.
                    errorString = ClientData.SetData(businessLayerClass.WriteData);
                }
            }

            return errorString;
        }

        /// <summary>
        /// Dispatches lockdown-area insert (0), delete (1) and update (2). Panel, reader and
        /// `UseReader` go only to insert and update; delete receives just the area number.
        /// </summary>
        public int LockdownAreaOperation(string LockdownAreaName, int LockdownAreaNo, int PanelNo, int ReaderNo, bool UseReader, ushort Operation)
        {
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if(apiReady)
            {
                switch(Operation)
                {
                    case 0:
                        lastError = InsertLockdownArea(LockdownAreaName, LockdownAreaNo, PanelNo, ReaderNo, UseReader);
                        break;
                    case 1:
                        lastError = DeleteLockdownArea(LockdownAreaNo);
                        break;
                    case 2:
                        lastError = UpdateLockdownArea(LockdownAreaName, LockdownAreaNo, PanelNo, ReaderNo, UseReader);
                        break;
                }
            }

            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
    }
}
