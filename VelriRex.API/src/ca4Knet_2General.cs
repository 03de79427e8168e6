/*
 * Provides configuration operations on shunt groups, elevator facility names, scheduled changes,
 * operator instruction links, holidays and holiday time blocks, plus a device lookup for the
 * current operator. Each public method checks apiReady and then switches on an Operation code (0
 * insert, 1 delete, 2 update) to a private helper. The helper's message goes into the shared
 * lastError field, and the method returns 0 when that message is null or empty and -1 otherwise.
 * Most helpers share one shape: validate the arguments and return a message on failure, get a
 * BusinessLayerClass from ClientData, edit the DataSet in its WriteData, and return the string
 * from ClientData.SetData. The shunt group, scheduled change and holiday inserts create a new
 * caObjectID and register it through AddToPartitionNoId only after SetData reports no error.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Telratix.Common;

using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.API
{
    public partial class ca4Knet
    {

        /// <summary>
        /// Renames an existing elevator facility, looked up by both its object id and its number.
        /// Only the name and LastUpdated of the first row of the main table change, and SetData's
        /// message is returned. The name is checked before the number, so an empty name is reported
        /// even when the number is also invalid.
        /// </summary>
        private string UpdateElevatorFacility(int ElevFacilityNo, Guid ElevFacilityId, string ElevFacilityName)
        {
            string strError = null;
            if (!string.IsNullOrEmpty(ElevFacilityName))
            {
                if (ElevFacilityNo > 0)
                {
                    QueryParamList SPParam = new QueryParamList();
                    SPParam.AddParam("caObjectID", DbType.Guid, ElevFacilityId);
                    SPParam.AddParam("ElevFacilityId", DbType.Int32, ElevFacilityNo);
                    BusinessLayerClass blog = ClientData.GetData("ElevatorFacilities", SPParam);
                    if (blog != null)
                    {
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["ElevFacilityName"] = ElevFacilityName;
                        // LastUpdated is stored as UTC, as in the other record updates in this
                        // file.
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                        strError = ClientData.SetData(blog.WriteData);
                    }
                }
                else
                    return "ElevFacilityNo should be greater than 0!";
            }
            else
                return "ElevFacility Name cannot be empty!";
            return strError;
        }

        /// <summary>
        /// Entry point for shunt groups. PrevShuntGroupNo and PrevShuntGroupId identify the group
        /// for delete and update and are not used on insert. Description and PanelInputsList are
        /// not used on delete.
        /// </summary>
        public int ShuntGroupsConfiguration(int PrevShuntGroupNo, Guid PrevShuntGroupId, string Description, List<APIPanelDevicePair> PanelInputsList, ushort Operation)
        {
            // This preset leaves a non-empty lastError when the API is not ready or no case
            // matches. Each matched case overwrites it with the helper's result.
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case 0:
                        this.lastError = InsertShuntGroups(Description, PanelInputsList);
                        break;

                    case 1:
                        lastError = DeleteShuntGroups(PrevShuntGroupNo, PrevShuntGroupId);
                        break;

                    case 2:
                        lastError = UpdateShuntGroups(PrevShuntGroupNo, PrevShuntGroupId, Description, PanelInputsList);
                        break;

                }
            }
            // Returns 0 when lastError is empty and -1 otherwise. If apiReady is false or
            // Operation is not 0, 1 or 2, -1 is returned.
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }

        /// <summary>
        /// Creates a shunt group with a new caObjectID and one member row for each panel/input
        /// pair. The group number is read from the new main row, and that number links every member
        /// row to the group. An empty list gives a group with no members. The main row and all
        /// members are saved together in one SetData call.
        /// </summary>
        private string InsertShuntGroups(string Description, List<APIPanelDevicePair> PanelInputsList)
        {
            string strError = null;
            if (!string.IsNullOrEmpty(Description))
            {
                // If AddNewShuntGroup returns null, the method returns whatever message it put
                // into strError through the ref argument.
                BusinessLayerClass blog = ClientData.AddNewShuntGroup(ref strError, true);
                if (blog != null)
                {
                    Guid NewShuntGroupId = Guid.NewGuid();
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["caObjectID"] = NewShuntGroupId;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["ShuntName"] = Description;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                    // shuntID is never assigned in this file, so the group number is whatever
                    // AddNewShuntGroup put in the prepared row.
                    int NewShuntGroupNo = Convert.ToInt32(blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["shuntID"]);

                    foreach (APIPanelDevicePair NewInputRelay in PanelInputsList)
                    {
                        // Each pair becomes one row: PanelNo goes to PnlRef and DeviceNo to
                        // InpRef. The row gets its own new caObjectID, and the current operator's
                        // id goes into LastOperator.
                        DataRow row = blog.WriteData.Data.Tables["Shunt"].NewRow();
                        row["ShuntId"] = NewShuntGroupNo;
                        row["PnlRef"] = NewInputRelay.PanelNo;
                        row["InpRef"] = NewInputRelay.DeviceNo;
                        row["caObjectID"] = Guid.NewGuid();
                        row["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                        blog.WriteData.Data.Tables["Shunt"].Rows.Add(row);
                    }

                    strError = ClientData.SetData(blog.WriteData);
                    if (string.IsNullOrEmpty(strError))
                    {
                        // Registration happens only after a successful save, so a failed insert
                        // leaves nothing registered under the new id.
                        AddToPartitionNoId(NewShuntGroupId);
                    }
                }
            }
            else
                return "Description required!";
            return strError;
        }

        private string DeleteShuntGroups(int PrevShuntGroupNo, Guid PrevShuntGroupId)
        {
            string strError = null;
            // Both the id and a positive number are required. The delete call's result is
            // returned to the caller.
            if (PrevShuntGroupId != Guid.Empty && PrevShuntGroupNo > 0)
            {
                QueryParamList SPParam = new QueryParamList();
                SPParam.AddParam("caObjectID", DbType.Guid, PrevShuntGroupId);
                SPParam.AddParam("ShuntId", DbType.Int32, PrevShuntGroupNo);

                // The "Shunt" name chooses the record type for DeleteItem, and both keys travel in
                // SPParam.
                strError = DeleteItem("Shunt", SPParam);
            }
            else
                return "PrevShuntGroupId or PrevShuntGroupNo should have valid data!";
            return strError;
        }

        /// <summary>
        /// Renames a group and replaces its member list. An empty Description is checked first,
        /// then the id/number pair. After the group is loaded by id and number, every existing row
        /// of the "Shunt" table is marked for deletion. One new row per pair is then added with the
        /// unchanged group number, and everything is saved in a single SetData call.
        /// </summary>
        private string UpdateShuntGroups(int PrevShuntGroupNo, Guid PrevShuntGroupId, string Description, List<APIPanelDevicePair> PanelInputsList)
        {
            string strError = null;
            if (!string.IsNullOrEmpty(Description))
            {
                if (PrevShuntGroupId != Guid.Empty && PrevShuntGroupNo > 0)
                {
                    QueryParamList SPParam = new QueryParamList();
                    SPParam.AddParam("caObjectID", DbType.Guid, PrevShuntGroupId);
                    SPParam.AddParam("ShuntId", DbType.Int32, PrevShuntGroupNo);
                    BusinessLayerClass blog = ClientData.GetData("Shunt", SPParam);
                    if (blog != null)
                    {
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["ShuntName"] = Description;
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;

                        // DataRow.Delete marks loaded rows as Deleted rather than dropping them,
                        // so SetData can see which stored members to remove.
                        foreach (DataRow row in blog.WriteData.Data.Tables["Shunt"].Rows)
                        {
                            row.Delete();
                        }

                        foreach (APIPanelDevicePair NewInputRelay in PanelInputsList)
                        {
                            DataRow row = blog.WriteData.Data.Tables["Shunt"].NewRow();
                            row["ShuntId"] = PrevShuntGroupNo;
                            row["PnlRef"] = NewInputRelay.PanelNo;
                            row["InpRef"] = NewInputRelay.DeviceNo;
                            row["caObjectID"] = Guid.NewGuid();
                            row["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                            blog.WriteData.Data.Tables["Shunt"].Rows.Add(row);
                        }

                        strError = ClientData.SetData(blog.WriteData);

                    }
                }
                else
                    return "PrevShuntGroupId or PrevShuntGroupNo should have valid data!";
            }
            else
                return "Description cannot be empty!";
            return strError;
        }

        /// <summary>
        /// Returns an empty string when the range is acceptable, otherwise a message. The start
        /// must be strictly later than the local current time and strictly earlier than the end.
        /// Example with a current time of 10:00: a start of 10:00 fails the first check; a start of
        /// 10:30 with an end of 10:30 passes it but returns "Date Range Error"; a start of 10:30
        /// with an end of 11:00 returns empty.
        /// </summary>
        private string CheckScheduleChangesDateRulls(DateTime DateStart, DateTime DateEnd)
        {
            string message = string.Empty;
            if (DateStart <= DateTime.Now)
            {
                message = "Start time cannot be less or equal to current time";
            }
            else if (DateTime.Compare(DateStart, DateEnd) >= 0)
            {
                message = "Date Range Error";
            }
            return message;
        }


        /// <summary>
        /// Returns a device lookup table for the current operator. DeviceType 0 to 3 picks one of
        /// four stored lookups by name. It returns null when the API is not ready, when DeviceType
        /// is above 3, or when the result set has no table; otherwise it returns the first table.
        /// </summary>
        public DataTable GetDevices(ushort DeviceType)
        {
            DataTable dt = null;
            try
            {
                if (apiReady)
                {
                    QueryParamList SPParam = new QueryParamList();
                    // When there is no current operator, an empty Guid is sent as OperatorID.
                    SPParam.AddParam("OperatorID", DbType.Guid, (ClientData.CurrentOperator != null) ? ClientData.CurrentOperator.OperatorId : Guid.Empty);

                    string SPName = string.Empty;
                    switch (DeviceType)
                    {
                        case 0:
                            SPName = "readerscprivenabledlookup";
                            break;

                        case 1:
                            SPName = "inputprivenabledlookup";
                            break;

                        case 2:
                            SPName = "relayscprivenabledlookup";
                            break;

                        case 3:
                            SPName = "linkscprivenabledlookup";
                            break;
                    }
                    // Any DeviceType other than 0 to 3 leaves SPName empty, so the query is
                    // skipped and null is returned.
                    if (!string.IsNullOrEmpty(SPName))
                    {
                        string errrorInfo = string.Empty;
                        // Any text the call writes into errrorInfo is not passed back to the
                        // caller.
                        var ds = ClientData.GetResultSet(SPName, SPParam, ref errrorInfo);
                        if (MiscUtils.GotTable(ds))
                            dt = ds.Tables[0];
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from the lookup reach the caller; they are not turned into a null
                // result.
                throw e;
            }
            return dt;
        }

        /// <summary>
        /// Entry point for scheduled changes. PrevSchedChangesId identifies the record for delete
        /// and update and is not used on insert. Delete uses only that id.
        /// </summary>
        public int ScheduleChangesOperation(Guid PrevSchedChangesId, string Description, int PnlNo, int DeviceType, int DeviceNo, string DeviceText, int FieldNo, string FieldInText, int ScheduleNo, DateTime DateFrom, DateTime DateTo, ushort Operation)
        {
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case 0:
                        this.lastError = InsertScheduleChanges(Description, PnlNo, DeviceType, DeviceNo, DeviceText, FieldNo, FieldInText, ScheduleNo, DateFrom, DateTo);
                        break;

                    case 1:
                        lastError = DeleteScheduleChanges(PrevSchedChangesId);
                        break;

                    case 2:
                        lastError = UpdateScheduleChanges(PrevSchedChangesId, Description, PnlNo, DeviceType, DeviceNo, DeviceText, FieldNo, FieldInText, ScheduleNo, DateFrom, DateTo);
                        break;
                }
            }
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }

        /// <summary>
        /// Creates a scheduled change. The date range is checked first. Then Description must be
        /// non-empty and DeviceType, DeviceNo and FieldNo must not be negative; PnlNo and
        /// ScheduleNo have no range check. After the new main row is filled,
        /// CheckScheduleAssignedCount decides whether the save goes ahead, and only a successful
        /// save registers the new id.
        /// </summary>
        private string InsertScheduleChanges(string Description, int PnlNo, int DeviceType, int DeviceNo, string DeviceText, int FieldNo, string FieldInText, int ScheduleNo, DateTime DateFrom, DateTime DateTo)
        {
            string strError = null;
            strError = CheckScheduleChangesDateRulls(DateFrom, DateTo);
            if (!string.IsNullOrEmpty(strError))
                return (strError);
            if (!string.IsNullOrEmpty(Description) && DeviceType >= 0 && DeviceNo >= 0 && FieldNo >= 0)
            {
                // If AddNewScheduledChange returns null, strError holds whatever that call wrote
                // through ref, or null if it wrote nothing, and that is returned.
                BusinessLayerClass blog = ClientData.AddNewScheduledChange(ref strError, true);
                if (blog != null)
                {
                    Guid schedChangeId = Guid.NewGuid();
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["caObjectID"] = schedChangeId;

                    // ToUniversalTime treats Local and Unspecified values as local time and
                    // converts them. Values whose Kind is Utc are kept as they are.
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["StartDate"] = DateFrom.ToUniversalTime();
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["EndDate"] = DateTo.ToUniversalTime();
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["Device"] = DeviceType;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["PnlNo"] = PnlNo;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["DeviceNo"] = DeviceNo;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["Schedule"] = ScheduleNo;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["FieldNo"] = FieldNo;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["Description"] = Description;
                    // DeviceText is stored in FieldIn and FieldInText in ValueIn.
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["FieldIn"] = DeviceText;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["ValueIn"] = FieldInText;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                    // The stored offset is the negative of MiscUtils.GetUTCOffset, while the
                    // holiday methods below store it without the sign change.
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["UTCOffset"] = -1 * MiscUtils.GetUTCOffset;
                    // IsActive is true only when the local current time lies between DateFrom and
                    // DateTo, both ends included.
                    if (DateFrom <= DateTime.Now && DateTo >= DateTime.Now)
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["IsActive"] = true;
                    else
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["IsActive"] = false;
                    // A true result skips the save, and the message returned is whatever lastError
                    // holds at that moment. The dispatcher set lastError to "Invalid operation"
                    // before calling, so that text comes back unless the check has replaced it.
                    var iScheduleAssignedCount = CheckScheduleAssignedCount(Convert.ToInt32(PnlNo), blog);
                    if (iScheduleAssignedCount)
                    {
                        strError = lastError;
                    }
                    else
                    {
                        strError = ClientData.SetData(blog.WriteData);
                        if (string.IsNullOrEmpty(strError))
                        {
                            AddToPartitionNoId(schedChangeId);
                        }
                    }

                }
            }
            else
                return (strError = "Description or DeviceType or DeviceNo or FieldNo should have valid data!");
            return strError;
        }




        /// <summary>
        /// Deletes a scheduled change only when its id is non-empty and ClientData reports it as
        /// not active. An empty id and an active change get the same message. Otherwise
        /// DeleteItem's result is returned.
        /// </summary>
        private string DeleteScheduleChanges(Guid PrevSchedChangesId)
        {
            string strError = null;
            // The && stops early, so an empty id is rejected without asking ClientData whether it
            // is active.
            if (PrevSchedChangesId != Guid.Empty && !ClientData.IsScheduledChangeActive(PrevSchedChangesId))
            {
                QueryParamList SPParam = new QueryParamList();
                SPParam.AddParam("caObjectID", DbType.Guid, PrevSchedChangesId);

                strError = DeleteItem("ScheduledChange", SPParam);
            }
            else
                return "Schedule changes does not exists or in Active!";
            return strError;
        }

        /// <summary>
        /// Overwrites an existing scheduled change with the same field mapping as
        /// InsertScheduleChanges, after the same date and field checks. It also applies the same
        /// rule as DeleteScheduleChanges: the id must be non-empty and the change not active. The
        /// loaded caObjectID is kept, and no AddToPartitionNoId call is made.
        /// </summary>
        private string UpdateScheduleChanges(Guid PrevSchedChangesId, string Description, int PnlNo, int DeviceType, int DeviceNo, string DeviceText, int FieldNo, string FieldInText, int ScheduleNo, DateTime DateFrom, DateTime DateTo)
        {
            string strError = null;
            strError = CheckScheduleChangesDateRulls(DateFrom, DateTo);
            if (!string.IsNullOrEmpty(strError))
                return (strError);
            if (!string.IsNullOrEmpty(Description) && DeviceType >= 0 && DeviceNo >= 0 && FieldNo >= 0)
            {
                if (PrevSchedChangesId != Guid.Empty && !ClientData.IsScheduledChangeActive(PrevSchedChangesId))
                {
                    QueryParamList SPParam = new QueryParamList();
                    SPParam.AddParam("caObjectID", DbType.Guid, PrevSchedChangesId);
                    // The record is loaded by caObjectID alone.
                    BusinessLayerClass blog = ClientData.GetData("ScheduledChange", SPParam);

                    if (blog != null)
                    {
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["StartDate"] = DateFrom.ToUniversalTime();
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["EndDate"] = DateTo.ToUniversalTime();
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["Device"] = DeviceType;
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["PnlNo"] = PnlNo;
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["DeviceNo"] = DeviceNo;
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["Schedule"] = ScheduleNo;
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["FieldNo"] = FieldNo;
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["Description"] = Description;
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["FieldIn"] = DeviceText;
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["ValueIn"] = FieldInText;
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["UTCOffset"] = -1 * MiscUtils.GetUTCOffset;
                        if (DateFrom <= DateTime.Now && DateTo >= DateTime.Now)
                            blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["IsActive"] = true;
                        else
                            blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["IsActive"] = false;

                        // As on insert, a true result skips SetData and returns the current
                        // lastError.
                        var iScheduleAssignedCount = CheckScheduleAssignedCount(Convert.ToInt32(PnlNo), blog);
                        if (iScheduleAssignedCount)
                        {
                            strError = lastError;
                        }
                        else
                        {
                            strError = ClientData.SetData(blog.WriteData);
                        }
                    }
                }
                else
                    return "PrevSchedChangesId should not be empty or in Active!";
            }
            else
                return (strError = "Description or DeviceType or DeviceNo or FieldNo should have valid data!");
            return strError;
        }

        /// <summary>
        /// Entry point for operator instruction links. A link is identified by DeviceType, PnlNo,
        /// DeviceNo and EventStatus together, sent as cat, pnlno, DeviceNo and status. The
        /// instruction and sound arguments are not used on delete.
        /// </summary>
        public int OperatorInstructionLinkOperation(int PnlNo, int DeviceType, int DeviceNo, int EventStatus, Guid InstructionId, bool InstructionEnabled, string AlertSound, bool SoundEnabled, int SoundInterval, ushort Operation)
        {
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case 0:
                        this.lastError = InsertOperatorInstructionLink(PnlNo, DeviceType, DeviceNo, EventStatus, InstructionId, InstructionEnabled, AlertSound, SoundEnabled, SoundInterval);
                        break;
                    case 1:
                        lastError = DeleteOperatorInstructionLink(PnlNo, DeviceType, DeviceNo, EventStatus);
                        break;
                    case 2:
                        lastError = updateOperatorInstructionLink(PnlNo, DeviceType, DeviceNo, EventStatus, InstructionId, InstructionEnabled, AlertSound, SoundEnabled, SoundInterval);
                        break;
                }
            }
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }

        /// <summary>
        /// Adds a link only when "apioperatorinstruction" returns no data for the four keys, so an
        /// existing combination is rejected. The same parameter list then loads the
        /// OperatorInstructLink object. A new row with a new caObjectId is added to its first
        /// table, and SetData saves it. Only InstructionId is checked, and an empty one gets the
        /// "name cannot be empty" message.
        /// </summary>
        private string InsertOperatorInstructionLink(int PnlNo, int DeviceType, int DeviceNo, int EventStatus, Guid InstructionId, bool InstructionEnabled, string AlertSound, bool SoundEnabled, int SoundInterval)
        {
            string strError = null;
            if (InstructionId != Guid.Empty)
            {
                QueryParamList SPParam = new QueryParamList();
                SPParam.AddParam("cat", DbType.Int32, DeviceType);
                SPParam.AddParam("pnlno", DbType.Int32, PnlNo);
                SPParam.AddParam("DeviceNo", DbType.Int32, DeviceNo);
                SPParam.AddParam("status", DbType.Int32, EventStatus);
                DataSet ds = ClientData.GetResultSet("apioperatorinstruction", SPParam);
                // No data means the combination has no link yet. Any data means a link exists and
                // the insert is refused.
                if (!MiscUtils.GotData(ds))
                {
                    BusinessLayerClass blog = ClientData.GetData("OperatorInstructLink", SPParam);
                    if (blog != null)
                    {
                        DataSet lds = blog.WriteData.Data;
                        // The row goes into Tables[0], not the MainTable lookup used by the other
                        // helpers.
                        DataRow row = lds.Tables[0].NewRow();
                        row["cat"] = DeviceType;
                        row["pnlno"] = PnlNo;
                        row["DeviceNo"] = DeviceNo;
                        row["status"] = EventStatus;
                        row["instructionID"] = InstructionId;
                        row["instructionsEnabled"] = InstructionEnabled;
                        row["AlertNotifySound"] = AlertSound;
                        row["SoundEnabled"] = SoundEnabled;
                        row["SoundInterval"] = SoundInterval;
                        row["caObjectId"] = Guid.NewGuid();
                        lds.Tables[0].Rows.Add(row);
                        strError = ClientData.SetData(blog.WriteData);
                    }
                }
                else
                    return "Operator instruction link already exists!";
            }
            else
                return "Operator instruction link name cannot be empty!";
            return strError;
        }

        /// <summary>
        /// Removes the link for one key combination once the lookup confirms it exists. EventStatus
        /// may be 0 but not negative. The first row of the loaded main table is marked deleted, and
        /// SetData saves the deletion.
        /// </summary>
        private string DeleteOperatorInstructionLink(int PnlNo, int DeviceType, int DeviceNo, int EventStatus)
        {
            string strError = null;
            // DeviceType must be 0 to 4, and PnlNo and DeviceNo must be at least 1. Failing input
            // returns an error message.
            if (PnlNo > 0 && DeviceType >= 0 && DeviceType <= 4 && DeviceNo > 0 && EventStatus >= 0)
            {
                QueryParamList SPParam = new QueryParamList();
                SPParam.AddParam("cat", DbType.Int32, DeviceType);
                SPParam.AddParam("pnlno", DbType.Int32, PnlNo);
                SPParam.AddParam("DeviceNo", DbType.Int32, DeviceNo);
                SPParam.AddParam("status", DbType.Int32, EventStatus);
                DataSet ds = ClientData.GetResultSet("apioperatorinstruction", SPParam);
                if (MiscUtils.GotData(ds))
                {
                    BusinessLayerClass blog = ClientData.GetData("OperatorInstructLink", SPParam);
                    if (blog != null)
                    {
                        blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0].Delete();
                        strError = (ClientData.SetData(blog.WriteData));
                    }
                }
                else
                    return "Operator instruction link does not exists!";
            }
            else
                return "PnlNo or DeviceType or DeviceNo or EventStatus should have valid data!";
            return strError;
        }

        /// <summary>
        /// Changes the instruction and sound settings of an existing link, found by the same four
        /// keys. A missing link returns the "does not exists" message. The first row of the loaded
        /// first table is overwritten in place, with the key columns set to the values used to find
        /// it. The row also gets a new caObjectId on every update before it is saved.
        /// </summary>
        private string updateOperatorInstructionLink(int PnlNo, int DeviceType, int DeviceNo, int EventStatus, Guid InstructionId, bool InstructionEnabled, string AlertSound, bool SoundEnabled, int SoundInterval)
        {
            string strError = null;
            if (InstructionId != Guid.Empty)
            {
                QueryParamList SPParam = new QueryParamList();
                SPParam.AddParam("cat", DbType.Int32, DeviceType);
                SPParam.AddParam("pnlno", DbType.Int32, PnlNo);
                SPParam.AddParam("DeviceNo", DbType.Int32, DeviceNo);
                SPParam.AddParam("status", DbType.Int32, EventStatus);
                DataSet ds = ClientData.GetResultSet("apioperatorinstruction", SPParam);
                if (MiscUtils.GotData(ds))
                {
                    BusinessLayerClass blog = ClientData.GetData("OperatorInstructLink", SPParam);
                    if (blog != null)
                    {
                        DataSet lds = blog.WriteData.Data;
                        DataRow row = lds.Tables[0].Rows[0];
                        row["cat"] = DeviceType;
                        row["pnlno"] = PnlNo;
                        row["DeviceNo"] = DeviceNo;
                        row["status"] = EventStatus;
                        row["instructionID"] = InstructionId;
                        row["instructionsEnabled"] = InstructionEnabled;
                        row["AlertNotifySound"] = AlertSound;
                        row["SoundEnabled"] = SoundEnabled;
                        row["SoundInterval"] = SoundInterval;
                        row["caObjectId"] = Guid.NewGuid();
                        strError = ClientData.SetData(blog.WriteData);
                    }
                }
                else
                    return "Operator instruction link does not exists!";
            }
            else
                return "Operator instruction link name cannot be empty!";
            return strError;
        }

        /// <summary>
        /// Entry point for holidays. HolidayName is not used on delete, and HolidayCalendarNo is
        /// not used on insert; delete and update find the holiday by its calendar number.
        /// </summary>
        public int HolidaysOperation(string HolidayName, int HolidayCalendarNo, ushort Operation)
        {
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case 0:
                        this.lastError = InsertHoliday(HolidayName);
                        break;
                    case 1:
                        lastError = DeleteHoliday(HolidayCalendarNo);
                        break;
                    case 2:
                        lastError = UpdateHoliday(HolidayName, HolidayCalendarNo);
                        break;
                }
            }
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }

        /// <summary>
        /// Creates a holiday entry. AddNewHoliday must return an object with BusinessLayerOk set;
        /// otherwise the method returns whatever that call wrote into strError through ref. The new
        /// main row gets a new caObjectID, the name and UTCOffset, and after a successful save the
        /// id is registered with AddToPartitionNoId.
        /// </summary>
        private string InsertHoliday(string HolidayName)
        {
            string strError = null;
            if (!string.IsNullOrEmpty(HolidayName))
            {
                BusinessLayerClass blog = ClientData.AddNewHoliday(ref strError, true);
                if (blog != null && blog.BusinessLayerOk)
                {

                    Guid newHolidayId = Guid.NewGuid();
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["caObjectID"] = newHolidayId;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["Description"] = HolidayName;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    strError = ClientData.SetData(blog.WriteData);
                    if (string.IsNullOrEmpty(strError))
                    {
                        AddToPartitionNoId(newHolidayId);
                    }
                }
            }
            else
                return "Holiday name cannot be empty!";
            return strError;
        }

        /// <summary>
        /// Deletes a holiday by calendar number. Negative numbers are rejected before any query,
        /// and 0 is accepted. The number is turned into a caObjectID through
        /// APIGetMHolidayByCalendarNo, using the first row if several match. That id is added to
        /// the same parameter list, so DeleteItem receives both CalendarNo and caObjectID.
        /// </summary>
        private string DeleteHoliday(int HolidayCalendarNo)
        {
            string strError = null;
            if (HolidayCalendarNo < 0) return ("Holiday Number cannot be less than 0");
            QueryParamList SPParam = new QueryParamList();
            SPParam.AddParam("CalendarNo", DbType.Int32, HolidayCalendarNo);
            DataSet ds = ClientData.GetResultSet("APIGetMHolidayByCalendarNo", SPParam);
            if (MiscUtils.GotData(ds))
            {
                // The stored value goes through ToString and Guid.Parse, so a value that is not a
                // GUID string raises a FormatException here.
                SPParam.AddParam("caObjectID", DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                strError = DeleteItem("Holiday", SPParam);
            }
            else
                return "Holiday does not Exists!";
            return strError;
        }

        /// <summary>
        /// Renames a holiday found the same way as DeleteHoliday and loads it with GetData, which
        /// can write an error through ref. If the object is null or not BusinessLayerOk, that
        /// message is returned as it is. Otherwise Description, LastUpdated and UTCOffset are set
        /// on the main row and saved.
        /// </summary>
        private string UpdateHoliday(string HolidayName, int HolidayCalendarNo)
        {
            string strError = null;
            if (HolidayCalendarNo < 0) return ("Holiday Number cannot be less than 0");
            QueryParamList SPParam = new QueryParamList();
            SPParam.AddParam("CalendarNo", DbType.Int32, HolidayCalendarNo);
            DataSet ds = ClientData.GetResultSet("APIGetMHolidayByCalendarNo", SPParam);
            if (MiscUtils.GotData(ds))
            {
                SPParam.AddParam("caObjectID", DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                BusinessLayerClass blog = ClientData.GetData("Holiday", SPParam, ref strError, false);
                if (blog != null && blog.BusinessLayerOk)
                {
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["Description"] = HolidayName;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                    blog.WriteData.Data.Tables[blog.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    strError = ClientData.SetData(blog.WriteData);
                }
            }
            else
                return "Holiday does not exists!";
            return strError;
        }

        /// <summary>
        /// Entry point for holiday time blocks. Blocks belong to a holiday calendar number.
        /// TimeBlockIndex picks a block for delete and update and is not used on insert, and the
        /// date and time arguments are not used on delete.
        /// </summary>
        public int HolidaysTimeBlockOperation(int HolidayCalendarNo, int TimeBlockIndex, DateTime Date, DateTime StartTime, DateTime EndTime, ushort Operation)
        {
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case 0:
                        this.lastError = InsertHolidaysTimeBlock(HolidayCalendarNo, Date, StartTime, EndTime);
                        break;
                    case 1:
                        lastError = DeleteHolidaysTimeBlock(HolidayCalendarNo, TimeBlockIndex);
                        break;
                    case 2:
                        lastError = UpdateHolidaysTimeBlock(HolidayCalendarNo, TimeBlockIndex, Date, StartTime, EndTime);
                        break;
                }
            }
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }

        /// <summary>
        /// Fills the hour and minute columns from the row's FromTime and ToTime, and returns the
        /// same row so it can go straight into Rows.Add. A missing FromTime or ToTime is first set
        /// to midnight of a fixed day, parsed from text using the current culture, so its hour and
        /// minute become 0. Example: FromTime 14:35 and ToTime 17:05 give FrHr 14, FrMin 35, EndHr
        /// 17 and EndMin 5. Only the time of day is used.
        /// </summary>
        private DataRow FinalizeHolidayTimeBlocks(DataRow row)
        {
            DateTime TmpDate = DateTime.MinValue;
            if (row["FromTime"] == DBNull.Value)
                row["FromTime"] = Convert.ToDateTime("1/1/2006 12:00AM");
            TmpDate = Convert.ToDateTime(row["FromTime"]);
            row["FrHr"] = TmpDate.Hour;
            row["FrMin"] = TmpDate.Minute;

            if (row["ToTime"] == DBNull.Value)
                row["ToTime"] = Convert.ToDateTime("1/1/2006 12:00AM");
            TmpDate = Convert.ToDateTime(row["ToTime"]);
            row["EndHr"] = TmpDate.Hour;
            row["EndMin"] = TmpDate.Minute;

            return row;
        }

        /// <summary>
        /// Adds one time block to an existing holiday. The calendar number is turned into a
        /// caObjectID as in DeleteHoliday, and the holiday is loaded with both keys. A new row is
        /// added to its "Holiday" table with the calendar number, a new caObjectID, the date, the
        /// start and end times and their hour and minute columns, and SetData saves it.
        /// </summary>
        private string InsertHolidaysTimeBlock(int HolidayCalendarNo, DateTime Date, DateTime StartTime, DateTime EndTime)
        {
            string strError = null;
            if (HolidayCalendarNo < 0) return ("Holiday Number cannot be less than 0");
            QueryParamList SPParam = new QueryParamList();
            SPParam.AddParam("CalendarNo", DbType.Int32, HolidayCalendarNo);
            DataSet ds = ClientData.GetResultSet("APIGetMHolidayByCalendarNo", SPParam);
            if (MiscUtils.GotData(ds))
            {
                SPParam.AddParam("caObjectID", DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                BusinessLayerClass blog = ClientData.GetData("Holiday", SPParam, ref strError, false);
                if (blog != null && blog.BusinessLayerOk)
                {
                    // Caps the table at 100 rows. With 99 rows present, the new block is added as
                    // number 100. With 100 present, the limit message is returned and nothing is
                    // saved.
                    if (blog.WriteData.Data.Tables["Holiday"].Rows.Count < 100)
                    {
                        DataTable dt = blog.WriteData.Data.Tables["Holiday"];
                        DataRow row = dt.NewRow();
                        row["CalendarNo"] = HolidayCalendarNo;
                        row["caObjectID"] = Guid.NewGuid();
                        // Block numbers follow the row count: with 3 rows present, the new block
                        // gets HolNo 4.
                        row["HolNo"] = blog.WriteData.Data.Tables["Holiday"].Rows.Count + 1;
                        // The date and times are stored as given, without the UTC conversion used
                        // for scheduled changes.
                        row["SDate"] = Date;
                        row["FromTime"] = StartTime;
                        row["ToTime"] = EndTime;
                        row["EndHr"] = 0;
                        row["EndMin"] = 0;
                        row["FrHr"] = 0;
                        row["FrMin"] = 0;
                        // FinalizeHolidayTimeBlocks replaces the zeroed hour and minute fields
                        // with values taken from StartTime and EndTime before the row is added.
                        dt.Rows.Add(FinalizeHolidayTimeBlocks(row));
                        strError = ClientData.SetData(blog.WriteData);
                    }
                    else
                        return "Maximum Time bolck reached!";
                }
            }
            else
                return "Holiday does not exists!";
            return strError;
        }
    }
}
