/*
 * Exposes the elevator, facility-code and lookup part of the ca4Knet API. Lookup methods return a
 * DataTable that is either built in memory or taken from the first table of a named result set,
 * and return null when apiReady is false or no data comes back. The four Configuration methods
 * dispatch on Operation (0 insert, 1 delete, 2 update) to private helpers that return null or an
 * error string. They store that string in the shared lastError field and turn it into 0 or -1.
 * Inserts fill the first row of a new business-layer object's main table, stamp a fresh guid and a
 * UTC LastUpdated, save with SetData, and register the guid through AddToPartitionNoId only when
 * the save reports no error.
 */
using System;
using System.Linq;
using System.Data;

using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;

namespace VelriRex.API
{
    public partial class ca4Knet
    {
        /// <summary>
        /// Builds the list of schedule fields a device type exposes without touching the data
        /// source: 0 gives five reader schedules, 1 one input schedule, 2 one relay schedule and 3
        /// two link schedules. Any other DeviceType returns null. The columns are added by name
        /// only, so they are string columns and ValueMember holds text: for Cytz it holds "2"
        /// rather than the integer 2.
        /// </summary>
        public DataTable GetFieldsByDeviceType(int DeviceType)
        {
            DataTable fieldtable = null;
            try
            {
                // When apiReady is false nothing is built and the caller gets null, not an empty
                // table.
                if (apiReady)
                {
                    DataRow row = null;
                    // ValueMember restarts at 0 in every case, so it is a position within one
                    // device type's table and is not unique across types.
                    switch (DeviceType)
                    {
                        case 0:
                            fieldtable = new DataTable("readerFieldTable");
                            fieldtable.Columns.Add("Fieldname");
                            fieldtable.Columns.Add("ValueMember");
                            fieldtable.Columns.Add("DisplayMember");
                            row = fieldtable.NewRow();
                            fieldtable.Rows.Add("Ctz", 0, "Card-Only Schedule");
                            row = fieldtable.NewRow();
                            fieldtable.Rows.Add("Cctz", 1, "Card-and-PIN Schedule");
                            row = fieldtable.NewRow();
                            fieldtable.Rows.Add("Cytz", 2, "Common Code-Only Schedule");
                            row = fieldtable.NewRow();
                            fieldtable.Rows.Add("Fatz", 3, "Free Access Schedule");
                            row = fieldtable.NewRow();
                            fieldtable.Rows.Add("DegrSchedule", 4, "Degrade Mode Schedule");
                            break;
                        case 1:
                            fieldtable = new DataTable("inputFieldTable");
                            fieldtable.Columns.Add("Fieldname");
                            fieldtable.Columns.Add("ValueMember");
                            fieldtable.Columns.Add("DisplayMember");
                            row = fieldtable.NewRow();
                            fieldtable.Rows.Add("InpTz", 0, "Enable Schedule");
                            break;
                        case 2:
                            fieldtable = new DataTable("relayFieldTable");
                            fieldtable.Columns.Add("Fieldname");
                            fieldtable.Columns.Add("ValueMember");
                            fieldtable.Columns.Add("DisplayMember");
                            row = fieldtable.NewRow();
                            fieldtable.Rows.Add("TrackTz", 0, "Track Schedule");
                            break;
                        case 3:
                            fieldtable = new DataTable("linkFieldTable");
                            fieldtable.Columns.Add("Fieldname");
                            fieldtable.Columns.Add("ValueMember");
                            fieldtable.Columns.Add("DisplayMember");
                            row = fieldtable.NewRow();
                            fieldtable.Rows.Add("ETz", 0, "Enable Schedule");
                            row = fieldtable.NewRow();
                            fieldtable.Rows.Add("TrkTz", 1, "Track Schedule");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return fieldtable;
        }

        /// <summary>
        /// Returns the first table of the operatorresponsegrid result set, or null when apiReady is
        /// false or MiscUtils.GotData rejects the set; set.Tables[0] itself is handed on rather
        /// than a copy.
        /// </summary>
        public DataTable GetOperatorResponses()
        {
            DataTable operatorTable = null;
            try
            {
                if (apiReady)
                {
                    DataSet operatorSet = ClientData.GetResultSet("operatorresponsegrid");
                    if (MiscUtils.GotData(operatorSet))
                        operatorTable = operatorSet.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return operatorTable;
        }

        /// <summary>
        /// Filters one lookup result set by scriptTypeID according to device type: 0 keeps script
        /// types 0, 5 and 8, 1 keeps 2, 2 keeps 1 and 3 keeps 3. The lookup is fetched before the
        /// switch, so an unknown DeviceType still costs a query and then returns null, as do
        /// apiReady false and a set that GotData rejects.
        /// </summary>
        public DataTable GetEventsForInstructionLinks(int DeviceType)
        {
            DataTable eventsTable = null;
            try
            {
                if (apiReady)
                {
                    DataSet set = ClientData.GetResultSet("apitypestatuslookup");
                    if (MiscUtils.GotData(set))
                    {
                        switch (DeviceType)
                        {
                            case 0:
                                // When the filter matches no rows, an empty table with the same
                                // columns is returned.
                                eventsTable = CopyRowsOrEmpty(set.Tables[0], "scriptTypeID in (0, 5, 8)");
                                break;
                            case 1:
                                eventsTable = CopyRowsOrEmpty(set.Tables[0], "scriptTypeID in (2)");
                                break;
                            case 2:
                                eventsTable = CopyRowsOrEmpty(set.Tables[0], "scriptTypeID in (1)");
                                break;
                            case 3:
                                eventsTable = CopyRowsOrEmpty(set.Tables[0], "scriptTypeID in (3)");
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return eventsTable;
        }

        /// <summary>
        /// DataTable.Select reads the filter as a DataColumn expression. CopyToDataTable throws on
        /// an empty row sequence, so when nothing matches, Clone is used instead; it copies the
        /// schema but no rows. Matching rows are copied into a new table, so edits to the result do
        /// not reach source.
        /// </summary>
        private static DataTable CopyRowsOrEmpty(DataTable source, string filter)
        {
            DataRow[] rows = source.Select(filter);
            return rows.Length > 0 ? rows.CopyToDataTable() : source.Clone();
        }

        /// <summary>
        /// Same flow as the other lookups: the first table of APIelevatorfacilitylookup, or null.
        /// </summary>
        public DataTable GetElevatorFacilities()
        {
            DataTable FacilityTable = null;
            try
            {
                if (apiReady)
                {
                    DataSet set = ClientData.GetResultSet("APIelevatorfacilitylookup");
                    if (MiscUtils.GotData(set))
                        FacilityTable = set.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return FacilityTable;
        }

        /// <summary>
        /// Stations come from GetLiveEventResultSet rather than GetResultSet, with no query
        /// parameters. tname is passed by reference as that call requires, and only the first
        /// table, or null, is returned.
        /// </summary>
        public DataTable GetStations()
        {
            DataTable StationTable = null;
            try
            {
                if (apiReady)
                {
                    string tname = string.Empty;
                    DataSet set = ClientData.GetLiveEventResultSet("APIStationGrid", (QueryParamList)null, ref tname);
                    if (MiscUtils.GotData(set))
                        StationTable = set.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return StationTable;
        }

        /// <summary>
        /// Same flow as GetStations, but with the APIServerGrid query.
        /// </summary>
        public DataTable GetServers()
        {
            DataTable StationTable = null;
            try
            {
                if (apiReady)
                {
                    string tname = string.Empty;
                    DataSet set = ClientData.GetLiveEventResultSet("APIServerGrid", (QueryParamList)null, ref tname);
                    if (MiscUtils.GotData(set))
                        StationTable = set.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return StationTable;
        }

        /// <summary>
        /// Returns the first table of GetConfiguredSoftwareElevCtrl through the plain result-set
        /// call, or null.
        /// </summary>
        public DataTable GetWorkstations()
        {
            DataTable stationTable = null;
            try
            {
                if (apiReady)
                {
                    DataSet set = ClientData.GetResultSet("GetConfiguredSoftwareElevCtrl");
                    if (MiscUtils.GotData(set))
                        stationTable = set.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return stationTable;
        }

        /// <summary>
        /// Builds in memory the two elevator types offered, 0 None and 1 OTIS, with string
        /// ValueMember as in GetFieldsByDeviceType. It returns null when apiReady is false. The
        /// catch only rethrows with throw;, which keeps the original stack trace.
        /// </summary>
        public DataTable GetElevatorType()
        {
            DataTable servarTable = null;
            try
            {
                if (apiReady)
                {
                    DataRow row = null;
                    servarTable = new DataTable("ElevatorType");
                    servarTable.Columns.Add("ValueMember");
                    servarTable.Columns.Add("DisplayMember");
                    row = servarTable.NewRow();
                    servarTable.Rows.Add(0, "None");
                    servarTable.Rows.Add(1, "OTIS");

                }
            }
            catch (Exception)
            {
                throw;
            }
            return servarTable;
        }

        /// <summary>
        /// Returns the first table of APIElevserverlookup, or null when apiReady is false or
        /// GotData rejects the set.
        /// </summary>
        public DataTable GetElevatorServers()
        {
            DataTable servars = null;
            try
            {
                if (apiReady)
                {
                    if (apiReady)
                    {
                        DataSet set = ClientData.GetResultSet("APIElevserverlookup");
                        if (MiscUtils.GotData(set))
                            servars = set.Tables[0];
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return servars;
        }

        /// <summary>
        /// Returns the first table of APIElevfloorlookup, or null under the same conditions as the
        /// server lookup.
        /// </summary>
        public DataTable GetElevatorFloors()
        {
            DataTable Floors = null;
            try
            {
                if (apiReady)
                {
                    if (apiReady)
                    {
                        DataSet set = ClientData.GetResultSet("APIElevfloorlookup");
                        if (MiscUtils.GotData(set))
                            Floors = set.Tables[0];
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return Floors;
        }

        /// <summary>
        /// Dispatches a facility-code change for one panel. Insert and update use PanelNo and all
        /// ten codes; delete uses only PanelNo and ignores Fac1 to Fac10.
        /// </summary>
        public int FacilityCodesConfiguration(int PanelNo, int Fac1, int Fac2, int Fac3, int Fac4, int Fac5, int Fac6, int Fac7, int Fac8, int Fac9, int Fac10, ushort Operation)
        {
            // lastError is preset to the failure reason before the switch. Each handled Operation
            // overwrites it with its helper's result, where null or empty means success, so after
            // a handled Operation it holds only that helper's outcome.
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case 0:
                        lastError = InsertFacilityCodes(PanelNo, Fac1, Fac2, Fac3, Fac4, Fac5, Fac6, Fac7, Fac8, Fac9, Fac10);
                        break;
                    case 1:
                        lastError = DeleteFacilityCodes(PanelNo);
                        break;
                    case 2:
                        lastError = UpdateFacilityCodes(PanelNo, Fac1, Fac2,Fac3,Fac4,Fac5,Fac6,Fac7,Fac8,Fac9,Fac10);
                        break;
                }
            }

            // Returns 0 when lastError is null or empty and -1 otherwise; callers read lastError
            // for the message. An Operation outside 0, 1 and 2, or a call while apiReady is false,
            // returns -1 with the reason in lastError.
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }

        /// <summary>
        /// Creates the facility-code record for a panel, allowing at most one per PnlRef: the
        /// APIGetFacilitys lookup must come back empty before a new record is made. Validation
        /// accepts zero, so PanelNo 0 with every code 0 passes. Fac7 = -1 on its own returns the
        /// negative-data message before any query runs.
        /// </summary>
        private string InsertFacilityCodes(int PanelNo, int Fac1, int Fac2, int Fac3, int Fac4, int Fac5, int Fac6, int Fac7, int Fac8, int Fac9, int Fac10)
        {
            string error = null;
            // Perform Data entry validation
            if (PanelNo >= 0 && Fac1 >= 0 && Fac2 >= 0 &&
                Fac3 >= 0 && Fac4 >= 0 && Fac5 >= 0 &&
                Fac6 >= 0 && Fac7 >= 0 && Fac8 >= 0 &&
                Fac9 >= 0 && Fac10 >= 0)
            {
                QueryParamList qParam = new QueryParamList();
                qParam.AddParam("PnlRef", DbType.Int32, PanelNo);
                DataSet ds = ClientData.GetResultSet("APIGetFacilitys", qParam);
                if (!MiscUtils.GotData(ds))
                {
                    // Insert new record.
                    BusinessLayerClass facData = ClientData.AddNewFacilityCode(ref error, true);
                    // When AddNewFacilityCode returns null, error keeps whatever that call set
                    // through its ref argument.
                    if (facData != null)
                    {
                        // The guid is generated here and written into caObjectId, so the same
                        // value can be registered with AddToPartitionNoId after the save.
                        Guid infoCaObjectID = Guid.NewGuid();
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["caObjectId"] = infoCaObjectID;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["PnlRef"] = PanelNo;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil1"] = Fac1;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil2"] = Fac2;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil3"] = Fac3;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil4"] = Fac4;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil5"] = Fac5;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil6"] = Fac6;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil7"] = Fac7;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil8"] = Fac8;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil9"] = Fac9;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil10"] = Fac10;
                        // LastUpdated is stored in UTC, and the UTCOffset value from MiscUtils is
                        // written into the same row before the single SetData call.
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                        error = ClientData.SetData(facData.WriteData);
                        if (string.IsNullOrEmpty(error))
                        {
                            // This runs only when SetData returned null or empty, so after a
                            // failed save the new guid is not registered.
                            AddToPartitionNoId(infoCaObjectID);
                        }
                    }

                }
                else
                {
                    return "Facility already exists!";
                }
            }
            else
            {
                return "Cannot have any negative data!";
            }
            return error;
        }

        /// <summary>
        /// Deletes one panel's facility-code record. PnlRef finds the row, then that row's
        /// caObjectID is added to the same parameter list, so DeleteItem receives both PnlRef and
        /// caObjectID. A negative PanelNo, or no matching record, returns a message without
        /// deleting.
        /// </summary>
        private string DeleteFacilityCodes(int PanelNo)
        {
            string error = null;
            if (PanelNo >= 0 )
            {
                QueryParamList qParam = new QueryParamList();
                qParam.AddParam("PnlRef", DbType.Int32, PanelNo);
                DataSet ds = ClientData.GetResultSet("APIGetFacilitys", qParam);
                if (MiscUtils.GotData(ds))
                {
                    qParam.AddParam("caObjectID", DbType.Guid, ds.Tables[0].Rows[0]["caObjectID"].ToString());
                    // DeleteItem's result is returned to the caller.
                    error = DeleteItem("FacilityCode", qParam);
                }
                else
                {
                    return "Facility does not exists!";
                }
            }
            else
            {
                return "PanelNo should not be less than 0!";
            }
            return error;
        }

        /// <summary>
        /// Replaces the ten codes of the panel's existing record. caObjectId and PnlRef are not
        /// rewritten, so this call cannot move a record to another panel number. Validation matches
        /// InsertFacilityCodes, and a missing record returns a message instead of creating one.
        /// </summary>
        private string UpdateFacilityCodes(int PanelNo, int Fac1, int Fac2, int Fac3, int Fac4, int Fac5, int Fac6, int Fac7, int Fac8, int Fac9, int Fac10)
        {
            string error = null;
            // Perform Data entry validation
            if (PanelNo >= 0 && Fac1 >= 0 && Fac2 >= 0 &&
                Fac3 >= 0 && Fac4 >= 0 && Fac5 >= 0 &&
                Fac6 >= 0 && Fac7 >= 0 && Fac8 >= 0 &&
                Fac9 >= 0 && Fac10 >= 0)
            {
                QueryParamList qParam = new QueryParamList();
                qParam.AddParam("PnlRef", DbType.Int32, PanelNo);
                DataSet ds = ClientData.GetResultSet("APIGetFacilitys", qParam);
                if (MiscUtils.GotData(ds))
                {
                    
                    // Only the first row of the PnlRef lookup is used; if several rows matched,
                    // the others are left unchanged.
                    qParam.AddParam("caObjectID", DbType.Guid, ds.Tables[0].Rows[0]["caObjectID"].ToString());
                    // GetData loads the stored record into WriteData, and SetData writes the
                    // modified first row of its main table back.
                    BusinessLayerClass facData = ClientData.GetData("FacilityCode", qParam);
                    if (facData != null)
                    {
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil1"] = Fac1;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil2"] = Fac2;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil3"] = Fac3;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil4"] = Fac4;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil5"] = Fac5;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil6"] = Fac6;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil7"] = Fac7;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil8"] = Fac8;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil9"] = Fac9;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["Facil10"] = Fac10;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                        facData.WriteData.Data.Tables[facData.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                        error = ClientData.SetData(facData.WriteData);
                    }
                }
                else
                {
                    return "Facility does not exists!";
                }
            }
            else
            {
                return "Cannot have any negative data!";
            }
            return error;
        }

        /// <summary>
        /// Dispatches floor changes. Insert ignores PrevElevFloorId, delete uses only
        /// PrevElevFloorId, and update uses the guid to find the floor and the other values as its
        /// new data.
        /// </summary>
        public int ElevatorFloorConfiguration(Guid PrevElevFloorId, int ElevFloorNo, int ElevFacilityNo, string ElevFloorName, ushort Operation, bool FrontDoor, bool RearDoor)
        {
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case 0:
                        lastError = InsertElevatorFloor(ElevFloorNo, ElevFacilityNo, ElevFloorName, FrontDoor, RearDoor);
                        break;
                    case 1:
                        lastError = DeleteElevatorFloor(PrevElevFloorId);
                        break;
                    case 2:
                        lastError = UpdateElevatorFloor(PrevElevFloorId, ElevFloorNo, ElevFacilityNo, ElevFloorName, FrontDoor, RearDoor);
                        break;
                }
            }

            // Same 0/-1 rule as the facility-code call: an Operation other than 0, 1 or 2, or
            // apiReady false, returns -1.
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }

        /// <summary>
        /// Runs the ApiFloorExists query with the floor number, elevator facility, a record guid
        /// and the addingNew flag, and reports true when at least one row comes back. That query
        /// decides how the guid and flag narrow the match. InsertElevatorFloor passes Guid.Empty
        /// with true; UpdateElevatorFloor passes the edited floor's guid with false.
        /// </summary>
        private bool IsFloorExists(int floorNo, int elevatorFacility, Guid caObjectId, bool addingNew)
        {
            bool bFloorExists = false;
            QueryParamList qParams = new QueryParamList();
            qParams.AddParam("FloorNumber", DbType.Int32, floorNo);
            qParams.AddParam("ElevFacilityId", DbType.Int32, elevatorFacility);
            qParams.AddParam("caObjectId", DbType.Guid, caObjectId);
            qParams.AddParam("addingNew", DbType.Boolean, addingNew);
            DataSet floors = ClientData.GetResultSet("ApiFloorExists", qParams);

            // A set that GotData rejects yields false, the same result as no match.
            if (MiscUtils.GotData(floors))
            {
                bFloorExists = floors.Tables[0].Rows.Count > 0;
            }
            return bFloorExists;
        }

        /// <summary>
        /// Checks by guid alone, using parameterized SQL text against ElevFloors; true when any
        /// FloorNumber row comes back.
        /// </summary>
        private bool IsFloorExistsByCaObjectId(Guid caObjectId)
        {
            bool bFloorExists = false;
            QueryParamList qParams = new QueryParamList();
            qParams.AddParam("caObjectId", DbType.Guid, caObjectId);
            string sqlQuery = "select [FloorNumber] from [ElevFloors] where [caObjectId]=@caObjectId";
            DataSet floors = ClientData.SqlQuery(sqlQuery, qParams);

            if (MiscUtils.GotData(floors))
            {
                bFloorExists = floors.Tables[0].Rows.Count > 0;
            }
            return bFloorExists;

        }

        /// <summary>
        /// Adds a floor only after two checks. First it needs a non-empty trimmed name, a floor
        /// number of 1 or more and a facility of 0 or more; then ApiFloorExists must find no
        /// existing floor. ElevFloorName must not be null, because Trim is called on it before the
        /// emptiness test. Floor number 0 fails here, although UpdateElevatorFloor accepts 0.
        /// </summary>
        private string InsertElevatorFloor(int ElevFloorNo, int ElevFacilityNo, string ElevFloorName, bool FrontDoor, bool RearDoor)
        {
            string error = null;
            // Perform Data entry validation
            if (!string.IsNullOrEmpty(ElevFloorName.Trim()) && ElevFloorNo > 0 && ElevFacilityNo >= 0)
            {
                if (!IsFloorExists(ElevFloorNo, ElevFacilityNo, Guid.Empty, true))
                {
                    QueryParamList qParam = new QueryParamList();
                    BusinessLayerClass floorData = ClientData.AddNewElevatorFloor(ref error, true);
                    if (floorData != null)
                    {
                        Guid infoCaObjectID = Guid.NewGuid();
                        floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["caObjectId"] = infoCaObjectID;
                        floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["FloorNumber"] = ElevFloorNo;
                        floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["FloorName"] = ElevFloorName;
                        floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["ElevFacilityId"] = ElevFacilityNo; ;
                        floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                        floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                        // FrontDoor and RearDoor are stored as given; nothing requires either one
                        // to be true.
                        floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["FrontDoor"] = FrontDoor;
                        floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["RearDoor"] = RearDoor;
                        error = ClientData.SetData(floorData.WriteData);
                        if (string.IsNullOrEmpty(error))
                        {
                            AddToPartitionNoId(infoCaObjectID);
                        }
                    }

                }
                else
                {
                    return "Floor already defined!";
                }
            }
            else
            {
                return "ElevFloorName or ElevFacilityNo or ElevFloorName does not have valid data!";
            }
            return error;
        }

        private string DeleteElevatorFloor(Guid PrevElevFloorId)
        {
            string error = null;
            // Only the guid is checked before deleting; whether the floor exists is not checked.
            if (PrevElevFloorId != Guid.Empty)
            {
                QueryParamList qParam = new QueryParamList();
                qParam.AddParam("caObjectID", DbType.Guid, PrevElevFloorId);
                // DeleteItem gets the ElevatorFloors key, the same name UpdateElevatorFloor loads
                // through GetData.
                error = DeleteItem("ElevatorFloors", qParam);
            }
            else
            {
                return "PrevElevFloorId should not be empty!";
            }
            return error;
        }

        /// <summary>
        /// Checks run in a fixed order, each with its own message: field validation, a non-empty
        /// guid, the floor's existence by guid, then a conflict test through IsFloorExists with
        /// addingNew false. Only then is the record loaded and saved. For example, renumbering a
        /// floor to 5 in facility 2 returns the already-defined message when ApiFloorExists returns
        /// a row for 5, 2, that guid and false.
        /// </summary>
        private string UpdateElevatorFloor(Guid PrevElevFloorId, int ElevFloorNo, int ElevFacilityNo, string ElevFloorName, bool FrontDoor, bool RearDoor)
        {
            string error = null;
            // Perform Data entry validation
            if (!string.IsNullOrEmpty(ElevFloorName.Trim()) && ElevFloorNo >= 0 && ElevFacilityNo >= 0)
            {
                if (PrevElevFloorId != Guid.Empty)
                {
                    if (IsFloorExistsByCaObjectId(PrevElevFloorId))
                    {
                        if (IsFloorExists(ElevFloorNo, ElevFacilityNo, PrevElevFloorId, false))
                            return "Floor already defined!";
                        QueryParamList qParam = new QueryParamList();
                        qParam.AddParam("caObjectID", DbType.Guid, PrevElevFloorId);
                        BusinessLayerClass floorData = ClientData.GetData("ElevatorFloors", qParam);
                        if (floorData != null)
                        {
                            // caObjectId is not rewritten, so the floor keeps its identity, and no
                            // partition call is made on update.
                            floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["FloorNumber"] = ElevFloorNo;
                            floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["FloorName"] = ElevFloorName;
                            floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["ElevFacilityId"] = ElevFacilityNo; ;
                            floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                            floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                            floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["FrontDoor"] = FrontDoor;
                            floorData.WriteData.Data.Tables[floorData.WriteData.MainTable].Rows[0]["RearDoor"] = RearDoor;
                            error = ClientData.SetData(floorData.WriteData);
                        }
                    }
                    else
                    {
                        return "Floor does not exists!";
                    }
                }
                else
                {
                    return "PrevElevFloorId should not be empty!";
                }
            }
            else
            {
                return "ElevFloorName or ElevFloorNo or ElevFacilityNo does not have valid data!";
            }
            return error;
        }

        /// <summary>
        /// Dispatches elevator-server changes. Insert ignores PrevElevServarNo and
        /// PrevElevServerId, delete uses only those two, and update needs both to locate the
        /// record.
        /// </summary>
        public int ElevatorServarConfiguration(int PrevElevServarNo, Guid PrevElevServerId, string ElevServerName, string ElevIPAddress, int ElevType, int ElevFacilityNo, string Workstation, ushort Operation, int DecMode, bool EnabledPinSecurity)
        {
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case 0:
                        lastError = InsertElevatorServar(ElevServerName, ElevIPAddress, ElevType, ElevFacilityNo, Workstation, DecMode, EnabledPinSecurity);
                        break;
                    case 1:
                        lastError = DeleteElevatorServar(PrevElevServarNo, PrevElevServerId);
                        break;
                    case 2:
                        lastError = UpdateElevatorServar(PrevElevServarNo, PrevElevServerId, ElevServerName, ElevIPAddress, ElevType, ElevFacilityNo, Workstation, DecMode, EnabledPinSecurity);
                        break;
                }
            }

            // Same 0/-1 rule: an unknown Operation or apiReady false returns -1.
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }

        /// <summary>
        /// Adds a server after field validation alone; unlike floors and facility codes, no lookup
        /// checks for an existing server first. ElevServerName and Workstation must not be null,
        /// because Trim is called on both. ElevIPAddress must pass isValidIP.
        /// </summary>
        private string InsertElevatorServar(string ElevServerName, string ElevIPAddress, int ElevType, int ElevFacilityNo, string Workstation, int DecMode, bool EnabledPinSecurity)
        {
            string error = null;
            // Perform Data entry validation
            if (!string.IsNullOrEmpty(ElevServerName.Trim()) && isValidIP(ElevIPAddress) && ElevType >= 0 && ElevFacilityNo >= 0 && !string.IsNullOrEmpty(Workstation.Trim()))
            {
                QueryParamList qParam = new QueryParamList();
                BusinessLayerClass serverData = ClientData.AddNewElevatorServer(ref error, true);
                if (serverData != null)
                {
                    Guid infoCaObjectID = Guid.NewGuid();
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["caObjectId"] = infoCaObjectID;
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["ServerType"] = ElevType;
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["ServerIP"] = ElevIPAddress;
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["ServerName"] = ElevServerName;
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["WorkstationName"] = Workstation;
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["ElevFacilityId"] = ElevFacilityNo; ;
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["DecMode"] = DecMode;
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["EnabledPinSecurity"] = EnabledPinSecurity;
                    error = ClientData.SetData(serverData.WriteData);
                    if (string.IsNullOrEmpty(error))
                    {
                        AddToPartitionNoId(infoCaObjectID);
                    }
                }
            }
            else
            {
                return "ElevServerName, ElevIPAddress, ElevType, ElevFacilityNo, Workstation does not have valid data!";
            }
            return error;
        }

        /// <summary>
        /// The server number and the guid must both be set. Because one condition covers both, an
        /// empty guid also returns the greater-than-0 message. DeleteItem receives caObjectID and
        /// ServerId together.
        /// </summary>
        private string DeleteElevatorServar(int PrevElevServarNo, Guid PrevElevServerId)
        {
            string error = null;
            if (PrevElevServarNo > 0 && PrevElevServerId != Guid.Empty)
            {
                QueryParamList qParam = new QueryParamList();
                qParam.AddParam("caObjectID", DbType.Guid, PrevElevServerId);
                qParam.AddParam("ServerId", DbType.Int32, PrevElevServarNo);
                error = DeleteItem("ElevatorServers", qParam);
            }
            else
            {
                return "PrevElevServarNo should be greater than 0!";
            }
            return error;
        }

        /// <summary>
        /// Validation matches InsertElevatorServar and runs before the identity check, so bad field
        /// data is reported even when PrevElevServarNo is 0. GetData is keyed by both the guid and
        /// ServerId, and caObjectId is left as loaded.
        /// </summary>
        private string UpdateElevatorServar(int PrevElevServarNo, Guid PrevElevServerId, string ElevServerName, string ElevIPAddress, int ElevType, int ElevFacilityNo, string Workstation, int DecMode, bool EnabledPinSecurity)
        {
            string error = null;
            // Perform Data entry validation
            if (!string.IsNullOrEmpty(ElevServerName.Trim()) && isValidIP(ElevIPAddress) && ElevType >= 0 && ElevFacilityNo >= 0 && !string.IsNullOrEmpty(Workstation.Trim()))
            {
                if (PrevElevServarNo > 0 && PrevElevServerId != Guid.Empty)
                {
                    QueryParamList qParam = new QueryParamList();
                    qParam.AddParam("caObjectID", DbType.Guid, PrevElevServerId);
                    qParam.AddParam("ServerId", DbType.Int32, PrevElevServarNo);
                    BusinessLayerClass serverData = ClientData.GetData("ElevatorServers", qParam);
                    if (serverData != null)
                    {
                        serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["ServerType"] = ElevType;
                        serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["ServerIP"] = ElevIPAddress;
                        serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["ServerName"] = ElevServerName;
                        serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["WorkstationName"] = Workstation;
                        serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["ElevFacilityId"] = ElevFacilityNo; ;
                        serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                        serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                        serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["DecMode"] = DecMode;
                        serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["EnabledPinSecurity"] = EnabledPinSecurity;
                        error = ClientData.SetData(serverData.WriteData);
                    }
                }
                else
                {
                    return "PrevElevServarNo should be greater than 0!";
                }
            }
            else
            {
                return "ElevServerName, ElevIPAddress, ElevType, ElevFacilityNo, Workstation does not have valid data!";
            }
            return error;
        }
        /// <summary>
        /// Dispatches elevator-facility changes. Insert uses only the name, delete uses the number
        /// and guid, and update passes all three.
        /// </summary>
        public int ElevatorFacilityConfiguration(int ElevFacilityNo, Guid ElevFacilityId, string ElevFacilityName, ushort Operation)
        {
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case 0:
                        lastError = InsertElevatorFacility(ElevFacilityName);
                        break;
                    case 1:
                        lastError = DeleteElevatorFacility(ElevFacilityNo, ElevFacilityId);
                        break;
                    case 2:
                        lastError = UpdateElevatorFacility(ElevFacilityNo, ElevFacilityId, ElevFacilityName);
                        break;
                }
            }

            // Same 0/-1 rule: an unknown Operation or apiReady false returns -1.
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }

        /// <summary>
        /// Adds a facility with a name, a new guid and LastUpdated. ElevFacilityName must not be
        /// null, because Trim is called on it, and a name of only whitespace is rejected.
        /// </summary>
        private string InsertElevatorFacility(string ElevFacilityName)
        {
            string error = null;
            // Perform Data entry validation
            if (!string.IsNullOrEmpty(ElevFacilityName.Trim()))
            {
                QueryParamList qParam = new QueryParamList();
                BusinessLayerClass serverData = ClientData.AddNewElevatorFacility(ref error, true);
                if (serverData != null)
                {
                    Guid infoCaObjectID = Guid.NewGuid();
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["caObjectId"] = infoCaObjectID;
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["ElevFacilityName"] = ElevFacilityName;
                    serverData.WriteData.Data.Tables[serverData.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                    error = ClientData.SetData(serverData.WriteData);
                    if (string.IsNullOrEmpty(error))
                    {
                        AddToPartitionNoId(infoCaObjectID);
                    }
                }
            }
            else
            {
                return "ElevFacility Name required!";
            }
            return error;
        }

        /// <summary>
        /// Only ElevFacilityNo is validated. ElevFacilityId is passed to DeleteItem as given,
        /// including Guid.Empty, together with the number.
        /// </summary>
        private string DeleteElevatorFacility(int ElevFacilityNo, Guid ElevFacilityId)
        {
            string error = null;
            // Perform Data entry validation
            if (ElevFacilityNo > 0)
            {
                QueryParamList qParam = new QueryParamList();
                qParam.AddParam("caObjectID", DbType.Guid, ElevFacilityId);
                qParam.AddParam("ElevFacilityId", DbType.Int32, ElevFacilityNo);
                error = DeleteItem("ElevatorFacilities", qParam);
            }
            else
            {
                return "ElevFacilityNo should be greater than 0!" ;
            }
            return error;
        }
    }
}
