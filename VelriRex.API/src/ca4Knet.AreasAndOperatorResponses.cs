/*
 * Implements the API's create, update and delete operations for lockdown areas, threat levels, APB
 * areas, operator responses and operator instructions, plus a few status members. Each public
 * ...Operation method checks apiReady, dispatches on the Operation code to a private Insert,
 * Delete or Update helper, stores the helper's string in lastError, and returns 0 when that string
 * is null or empty and -1 otherwise. The helpers get a new or existing business-layer object from
 * ClientData, edit the first row of its main table and save it with ClientData.SetData, whose
 * empty result counts as success. After a successful save, inserts register the new object's Guid
 * through AddToPartitionNoId, and deletes go through DeleteItem, which removes the record and then
 * its partition entry.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using Telratix.Common;
using System;
using System.Data;

namespace VelriRex.API
{
    public partial class ca4Knet
    {
        //Lockdown operation functions
        private string InsertLockdownArea(string LockdownAreaName, int LockdownAreaNo, int PanelNo, int ReaderNo, bool UseReader)
        {
            // Holds the result: AddNewLockdownArea can write error text into it through ref, and
            // SetData later replaces it, so null or empty at return means success.
            string lockdownArea = null;

            // Only a non-empty name reaches the business layer; a null or empty name returns the
            // message below without touching ClientData.
            if (!string.IsNullOrEmpty(LockdownAreaName))
            {
                // Gets a business-layer object whose main table already holds one new row; every
                // field set below goes into Rows[0] of that table.
                BusinessLayerClass blAreas = ClientData.AddNewLockdownArea(ref lockdownArea, true);

                // If the object is missing or not OK, nothing is saved and the caller gets
                // whatever text the call above left in lockdownArea, which may be null.
                if (blAreas != null && blAreas.BusinessLayerOk)
                {
                    // The same Guid goes into the row and, after a successful save, into
                    // AddToPartitionNoId, so both must use this one value.
                    Guid objectID = Guid.NewGuid();
                    blAreas.WriteData.Data.Tables[blAreas.WriteData.MainTable].Rows[0]["caObjectID"] = objectID;
                    blAreas.WriteData.Data.Tables[blAreas.WriteData.MainTable].Rows[0]["AreaName"] = LockdownAreaName;
                    blAreas.WriteData.Data.Tables[blAreas.WriteData.MainTable].Rows[0]["ActiveByOper"] = 0; //since it is initial insert
                    // Insert stamps UtcNow here, as update and the other objects do.
                    blAreas.WriteData.Data.Tables[blAreas.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;

                    // A reader row is added only when UseReader is set and both numbers are
                    // positive; for example PanelNo 0 with ReaderNo 2 saves the area with no
                    // reader link.
                    if (UseReader && PanelNo > 0 && ReaderNo > 0)
                    {
                        // The reader link is a second row in the "LockdownAreas" table of the same
                        // data set, so one SetData call saves the area and its link together.
                        DataRow drNewNew = blAreas.WriteData.Data.Tables["LockdownAreas"].NewRow();
                        // The link takes its AreaNo from the new main row, so it points at the
                        // number the business layer gave the new area.
                        drNewNew["AreaNo"] = MiscUtils.CheckIntNull("AreaNo", blAreas.WriteData.Data.Tables[blAreas.WriteData.MainTable].Rows[0]);
                        drNewNew["PnlRef"] = PanelNo;
                        drNewNew["RdrNo"] = ReaderNo;
                        drNewNew["caObjectId"] = System.Guid.NewGuid();
                        blAreas.WriteData.Data.Tables["LockdownAreas"].Rows.Add(drNewNew);
                    }

                    // Saves the whole data set; the returned string is empty on success and is
                    // passed straight back to the caller.
                    lockdownArea = ClientData.SetData(blAreas.WriteData);

                    // Partition registration runs only after a successful save, so a failed save
                    // leaves no partition entry for the Guid.
                    if (string.IsNullOrEmpty(lockdownArea))
                    {
                        AddToPartitionNoId(objectID);
                    }
                }

            }
            else
                return "Lockdown name cannot be empty";

            return lockdownArea;

        }
        /// <summary>
        /// Deletes a lockdown area by number: looks up its caObjectID, then removes the record and
        /// its partition entry through DeleteItem.
        /// </summary>
        private string DeleteLockdownArea(int LockdownAreaNo)
        {
            // Zero and negative numbers are rejected before any database call.
            if (LockdownAreaNo <= 0)
                return "Lockdown AreaNo must be greater than 0";

            String lockdownarea = null;
            QueryParamList pList = new QueryParamList();
            // The lookup gives both the existence check and the caObjectID needed for the delete.
            DataSet dsResult = ClientData.GetLockdownArea(LockdownAreaNo);

            if (MiscUtils.GotData(dsResult))
            {
                pList.AddParam("AreaNo", DbType.Int32, LockdownAreaNo);
                // The Guid is read as text from the first result row and parsed; AreaNo and
                // caObjectID together form the key handed to DeleteItem.
                pList.AddParam("caObjectID", DbType.Guid, Guid.Parse(dsResult.Tables[0].Rows[0]["caObjectID"].ToString()));
                lockdownarea = DeleteItem("LockdownAreas", pList);
            }
            else
                return "Lockdown area does not exists!";

            return lockdownarea;
        }
        /// <summary>
        /// Renames an existing lockdown area and can add or remove one reader link; the area's own
        /// row and its reader rows are saved in one SetData call.
        /// </summary>
        private string UpdateLockdownArea(string LockdownAreaName, int LockdownAreaNo, int PanelNo, int ReaderNo, bool UseReader)
        {
            if (LockdownAreaNo <= 0)
                return "Lockdown AreaNo must be greater than 0";

            String lockdownarea = null;
            // Looks up the area by number first so its caObjectID can key the GetData call below.
            DataSet dsResult = ClientData.GetLockdownArea(LockdownAreaNo);

            if (MiscUtils.GotData(dsResult))
            {
                QueryParamList pList = new QueryParamList();
                pList.AddParam("caObjectID", DbType.Guid, Guid.Parse(dsResult.Tables[0].Rows[0]["caObjectId"].ToString()));
                pList.AddParam("AreaNo", DbType.Int32, LockdownAreaNo);

                // Loads the editable object for this area; on failure it may write error text into
                // lockdownarea, which is then returned unchanged.
                BusinessLayerClass blLock = ClientData.GetData("LockdownAreas", pList, ref lockdownarea, false);

                if (blLock != null && blLock.BusinessLayerOk)
                {
                    blLock.WriteData.Data.Tables[blLock.WriteData.MainTable].Rows[0]["AreaName"] = LockdownAreaName;
                    blLock.WriteData.Data.Tables[blLock.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;

                    // Reader rows change only when both PanelNo and ReaderNo are positive;
                    // otherwise only the name and timestamp are saved.
                    if (PanelNo > 0 && ReaderNo > 0)
                    {

                        DataRow drNew = null;

                        // Finds the first reader row with the same panel and reader pair; the loop
                        // stops at the first match.
                        foreach (DataRow dr in blLock.WriteData.Data.Tables["LockdownAreas"].Rows)
                        {
                            if (MiscUtils.CheckIntNull("PnlRef", dr) == PanelNo && MiscUtils.CheckIntNull("RdrNo", dr) == ReaderNo)
                            {
                                drNew = dr;
                                break;
                            }
                        }

                        // Trace with PanelNo 3, ReaderNo 2: UseReader false and a (3,2) row
                        // present deletes that row; UseReader false and no such row changes
                        // nothing.
                        if (drNew != null && !UseReader)//in update if no reader, then delete any previously assigned reader
                        {
                            // DataRow.Delete marks the row deleted, so SetData can remove it from
                            // storage rather than just dropping it from memory.
                            drNew.Delete();
                        }
                        else
                        {

                            // With UseReader true a new row is added only when no matching row was
                            // found, so asking again for the same pair keeps the existing row.
                            if (UseReader && drNew == null)
                            {
                                // The new link copies AreaNo from the loaded main row, so it ties
                                // to the area being updated.
                                drNew = blLock.WriteData.Data.Tables["LockdownAreas"].NewRow();
                                drNew["AreaNo"] = MiscUtils.CheckIntNull("AreaNo", blLock.WriteData.Data.Tables[blLock.WriteData.MainTable].Rows[0]);
                                drNew["PnlRef"] = PanelNo;
                                drNew["RdrNo"] = ReaderNo;
                                drNew["caObjectId"] = System.Guid.NewGuid();
                                blLock.WriteData.Data.Tables["LockdownAreas"].Rows.Add(drNew);
                            }
                        }
                    }

                    // Only reached when the object loaded; the save result is the method's result.
                    lockdownarea = ClientData.SetData(blLock.WriteData);
                }

            }
            else
                return "Lockdown does not exists!";

            return lockdownarea;

        }

        //API Thread Functions
        /// <summary>
        /// Perform CRUD operation on Lockdown threat levels.
        /// </summary>
        /// <param name="ThreatLevelName"> Threat Level Name</param>
        /// <param name="ThreatLevelNo"> 0 for Insert</param>
        /// <param name="LockdownAreaNo"> AreaNo to which threat level will be associated with, 0 for no association</param>
        /// <param name="DenyAccess"></param>
        /// <param name="CategoryNumber"> CategoryNumber (1-16)</param>
        /// <param name="CategoryName"> Category name</param>
        /// <param name="CategoryAssign"> only when activating threat level</param>
        /// <param name="Operation"></param>
        /// <returns></returns>
        public int ThreatLevelAreaOperation(string ThreatLevelName, int ThreatLevelNo, int LockdownAreaNo, bool DenyAccess, int CategoryNumber, string CategoryName, bool CategoryAssign, ushort Operation)
        {
            // When apiReady is false nothing runs and -1 is returned.
            lastError = apiReady ? "Invalid operation" : "API not ready";
            // With apiReady true, lastError stays "Invalid operation" unless one of the cases
            // below overwrites it.
            if (apiReady)
            {
                // An Operation value matching no case also returns -1.
                switch (Operation)
                {
                    case (ushort)API_Constants.API_Operations.Insert: //add new 

                        // Insert takes no ThreatLevelNo; the business layer supplies the new row
                        // and its LockdownId.
                        lastError = InsertThreatLevel(ThreatLevelName, LockdownAreaNo, DenyAccess, CategoryNumber, CategoryName, CategoryAssign);
                        break;

                    case (ushort)API_Constants.API_Operations.Delete: //delete

                        // Delete needs only the number; the lookup inside supplies the caObjectID.
                        lastError = DeleteThreatLevel(ThreatLevelNo);
                        break;

                    case (ushort)API_Constants.API_Operations.Update: //Update 

                        // Update passes every field, and the helper writes each of them over the
                        // stored row.
                        lastError = UpdateThreatLevel(ThreatLevelName, ThreatLevelNo, LockdownAreaNo, DenyAccess, CategoryNumber, CategoryName, CategoryAssign);
                        break;
                }
            }
            // A helper that returns null or empty means success; any text, including the preset
            // message, gives -1 and stays readable through LastErrorStr.
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
        /// <summary>
        /// Creates a threat level, then, only after a successful save, updates the named category,
        /// optionally records it as active for that category, and registers its Guid in the
        /// partition.
        /// </summary>
        private string InsertThreatLevel(string ThreatLevelName, int LockdownAreaNo, bool DenyAccess, int CategoryNumber, string CategoryName, bool CategoryAssign)
        {
            string threatLevel = null;

            // A null or empty name returns the message below without any database call.
            if (!string.IsNullOrEmpty(ThreatLevelName))
            {
                BusinessLayerClass blObj = ClientData.AddNewThreatLevel(ref threatLevel, true);

                if (blObj != null && blObj.BusinessLayerOk)
                {
                    Guid objectID = Guid.NewGuid();
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["caObjectID"] = objectID;
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["Description"] = ThreatLevelName;
                    // New threat levels are saved inactive; activation happens only through the
                    // InsertActiveThreatLevel call further down.
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["Active"] = 0;
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["LockoutArea"] = LockdownAreaNo;
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["LockdownColor"] = 2; //hardcoded
                    // Stores the flag as 1 or 0.
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["DenyAccess"] = Convert.ToInt32(DenyAccess);
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                    // Reads the new row's LockdownId before saving, because the category
                    // assignment below needs it and takes it from this local.
                    int lockdownID = MiscUtils.CheckIntNull("LockdownId", blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]);

                    // Empty result means the row was saved; every later step depends on that.
                    threatLevel = ClientData.SetData(blObj.WriteData);

                    if (string.IsNullOrEmpty(threatLevel))
                    {
                        // Runs on every successful insert, whether or not CategoryAssign is set.
                        ClientData.UpdateThreatLevelCategory(CategoryNumber, CategoryName);

                        if (CategoryAssign)
                        {
                            // Builds a separate parameter list with the threat level's LockdownId
                            // and the category number for the active-link insert.
                            QueryParamList pList = new QueryParamList();
                            pList.AddParam("LockdownId", DbType.Int32, lockdownID);
                            pList.AddParam("catNumber", DbType.Int32, CategoryNumber);
                            // The returned data set is not read; the call is made for its effect.
                            ClientData.GetResultSet("InsertActiveThreatLevel", pList);
                        }
                        // Registers the new threat level in the partition only when the save
                        // succeeded, as the other inserts do.
                        AddToPartitionNoId(objectID);
                    }
                }

            }
            else
                return "ThreatLevel name cannot be empty";

            return threatLevel;

        }
        /// <summary>
        /// Deletes a threat level by its LockdownId and, if that worked, removes its
        /// active-category records.
        /// </summary>
        private string DeleteThreatLevel(int ThreatLevelNo)
        {
            if (ThreatLevelNo <= 0)
                return "ThreatLevel No must be greater than 0";

            String threatLevel = null;
            QueryParamList pList = new QueryParamList();
            // This one list is reused: it gets caObjectID added below and then goes to both
            // DeleteItem and the active-record cleanup.
            pList.AddParam("LockdownID", DbType.Int32, ThreatLevelNo);

            // The lookup both proves the threat level exists and supplies its caObjectID.
            DataSet dsResult = ClientData.GetResultSet("ApiGetMThreatLevelByLockdownID", pList);
            if (MiscUtils.GotData(dsResult))
            {
                // The list now holds LockdownID and caObjectID, and both go to DeleteItem.
                pList.AddParam("caObjectID", DbType.Guid, Guid.Parse(dsResult.Tables[0].Rows[0]["caObjectID"].ToString()));
                threatLevel = DeleteItem("ThreatLevel", pList);

                // Active records are removed only when the record and its partition entry were
                // deleted without error.
                if (string.IsNullOrEmpty(threatLevel))
                {
                    ClientData.GetResultSet("ApiDeleteActiveThreatLevelByLockdownID", pList);
                }
            }
            else
                return "ThreatLevel does not exists!";

            return threatLevel;
        }
        /// <summary>
        /// Overwrites a threat level's fields, then rebuilds its active-category record for the
        /// given category.
        /// </summary>
        private string UpdateThreatLevel(string ThreatLevelName, int ThreatLevelNo, int LockdownAreaNo, bool DenyAccess, int CategoryNumber, string CategoryName, bool CategoryAssign)
        {
            if (ThreatLevelNo <= 0)
                return "ThreatLevel No must be greater than 0";

            String threatLevel = null;
            QueryParamList pList = new QueryParamList();
            // The same list gains caObjectID and then catNumber, so later calls receive all the
            // earlier parameters too.
            pList.AddParam("LockdownID", DbType.Int32, ThreatLevelNo);

            DataSet dsResult = ClientData.GetResultSet("ApiGetMThreatLevelByLockdownID", pList);
            if (MiscUtils.GotData(dsResult))
            {
                pList.AddParam("caObjectID", DbType.Guid, Guid.Parse(dsResult.Tables[0].Rows[0]["caObjectId"].ToString()));
                // Loads the stored threat level keyed by LockdownID and caObjectID; failure text
                // may come back through threatLevel.
                BusinessLayerClass blObj = ClientData.GetData("ThreatLevel", pList, ref threatLevel, false);

                if (blObj != null && blObj.BusinessLayerOk)
                {
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["Description"] = ThreatLevelName;
                    // Every update stores the threat level as inactive again, whatever its earlier
                    // state.
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["Active"] = 0;
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["LockoutArea"] = LockdownAreaNo;
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["DenyAccess"] = Convert.ToInt32(DenyAccess);
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    blObj.WriteData.Data.Tables[blObj.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;

                    threatLevel = ClientData.SetData(blObj.WriteData);

                    // The category steps run only after the threat level row was saved.
                    if (string.IsNullOrEmpty(threatLevel))
                    {
                        ClientData.UpdateThreatLevelCategory(CategoryNumber, CategoryName);

                        pList.AddParam("catNumber", DbType.Int32, CategoryNumber);
                        // Clears the active record for this category first, so with CategoryAssign
                        // false the category ends with none, and with true exactly the one
                        // inserted next.
                        ClientData.GetResultSet("ApiDeleteActiveThreatLevelByCat", pList);

                        if (CategoryAssign)
                        {
                            // Reuses the list, which now holds LockdownID, caObjectID and
                            // catNumber.
                            ClientData.GetResultSet("InsertActiveThreatLevel", pList);
                        }
                    }
                }
            }
            else
                return "ThreatLevel does not exists!";

            return threatLevel;

        }

        //API Thread Functions
        /// <summary>
        /// Perform CRUD operations on APBAreas
        /// </summary>
        /// <param name="APBAreaName">APBArea name</param>
        /// <param name="APBAreaNo">0 for insert</param>
        /// <param name="AlertOnFirstLastCount">true/false - true for 'first in' and 'last out'</param>
        /// <param name="UseFirstIn">true/false- true for 'First In'</param>
        /// <param name="IsFreeAccessLockdown">true/false- true for free Access and Free access will use static API reserved area numbers which are between 64 and 127 inclusive</param>
        /// <param name="LinkVacant">LockdownArea No to link as vacant, 0 to unlink any linkage</param>
        /// <param name="LinkOccupied">LockdownArea No to link as occupied, 0 to unlink any linkage</param>
        /// <param name="AreaCountUp">When count goes up by this value, link to lockdown area</param>
        /// <param name="LinkOnCountUp">When link on count goes up by this value, link to lockdown area</param>
        /// <param name="AreaCountDown">When count goes down by this value, link to lockdown area</param>
        /// <param name="LinkOnCountDown">When link count goes down by this value, link to lockdown area</param>
        /// <param name="Operation">Insert/Delete/Update</param>
        /// <returns></returns>
        public int APBAreasOperation(string APBAreaName, int APBAreaNo, bool AlertOnFirstLastCount, bool UseFirstIn, bool IsFreeAccessLockdown, int LinkVacant, int LinkOccupied, int AreaCountUp, int LinkOnCountUp, int AreaCountDown, int LinkOnCountDown, ushort Operation)
        {
            // Same pattern as the other public operations: the preset message becomes the result
            // when apiReady is false or no case matches.
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case (ushort)API_Constants.API_Operations.Insert: //add new 

                        // The insert helper receives APBAreaNo and may replace it with a reserved
                        // range start when UseFirstIn is set.
                        lastError = InsertAPBAreas(APBAreaName, APBAreaNo, AlertOnFirstLastCount,
                        UseFirstIn, IsFreeAccessLockdown, LinkVacant,
                        LinkOccupied, AreaCountUp, LinkOnCountUp,
                        AreaCountDown, LinkOnCountDown);
                        break;

                    case (ushort)API_Constants.API_Operations.Delete: //delete

                        // Delete needs only the area number.
                        lastError = DeleteAPBAreas(APBAreaNo);
                        break;

                    case (ushort)API_Constants.API_Operations.Update: //Update 

                        // The update helper receives UseFirstIn and IsFreeAccessLockdown as well.
                        lastError = UpdateAPBAreas(APBAreaName, APBAreaNo,
                       AlertOnFirstLastCount, UseFirstIn, IsFreeAccessLockdown, LinkVacant,
                       LinkOccupied, AreaCountUp, LinkOnCountUp,
                       AreaCountDown, LinkOnCountDown);
                        break;
                }
            }
            // Maps the helper's text result to 0 or -1, leaving the text in lastError.
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
        /// <summary>
        /// Creates an APB area, choosing the area number from a reserved range when UseFirstIn is
        /// set, and registers its Guid after a successful save.
        /// </summary>
        private string InsertAPBAreas(string APBAreaName, int APBAreaNo, bool AlertOnFirstLastCount, bool UseFirstIn, bool IsFreeAccessLockdown, int LinkVacant, int LinkOccupied, int AreaCountUp, int LinkOnCountUp, int AreaCountDown, int LinkOnCountDown)
        {
            // Starts as empty rather than null; both count as success in the IsNullOrEmpty checks.
            string apbarea = string.Empty;

            if (!string.IsNullOrEmpty(APBAreaName))
            {
                // Without UseFirstIn, the caller's APBAreaNo goes to AddNewAPBArea as given.
                if (UseFirstIn)
                {
                    // Asks ClientData for the next AreaNo value in "ApbAreas"; here it serves only
                    // to test whether the chosen range is used up.
                    int nextNo = ClientData.GetNextPrimary("ApbAreas", "AreaNo", 0);

                    if (IsFreeAccessLockdown)
                    {
                        // If the next number is beyond the free-access upper bound, the insert
                        // stops with the message below.
                        if (nextNo > cFreeAccessHi)
                            return "All Free Access Areas Allocated";

                        // Requests the low end of the free-access range; AddNewAPBArea receives
                        // this value.
                        APBAreaNo = cFreeAccessLo;
                    }
                    else
                    {
                        // Same bound test against the exit-reader range.
                        if (nextNo > cExitReaderHi)
                            return "All Exit Reader Lockdown areas have been allocated";

                        // Requests the low end of the exit-reader range.
                        APBAreaNo = cExitReaderLo;
                    }
                }

                // Creates the new row using the chosen APBAreaNo; failure text may come back
                // through apbarea.
                BusinessLayerClass blApb = ClientData.AddNewAPBArea(ref apbarea, false, APBAreaNo);

                if (blApb != null && blApb.BusinessLayerOk)
                {
                    Guid objectID = Guid.NewGuid();
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["caObjectID"] = objectID;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["Description"] = APBAreaName;
                    // AlertOn and Active are stored as booleans here, unlike the 0 and 1 integers
                    // the threat level code uses.
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["AlertOn"] = AlertOnFirstLastCount;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LinkVacant"] = LinkVacant;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LinkOccupied"] = LinkOccupied;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["AreaCountUp"] = AreaCountUp;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LinkOnCountUp"] = LinkOnCountUp;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["AreaCountDown"] = AreaCountDown;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LinkonCountDown"] = LinkOnCountDown;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["Active"] = false;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                    // Reads back the AreaNo actually in the new row, which may differ from the
                    // requested number.
                    APBAreaNo = Convert.ToInt32(blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["AreaNo"]);

                    apbarea = ClientData.SetData(blApb.WriteData);

                    // Partition registration follows only a successful save.
                    if (string.IsNullOrEmpty(apbarea))
                    {
                        AddToPartitionNoId(objectID);
                    }
                }

            }
            else
                return "APBArea Name cannot be empty";

            return apbarea;
        }
        /// <summary>
        /// Deletes an APB area found by its number, using only its caObjectID as the delete key.
        /// </summary>
        private string DeleteAPBAreas(int APBAreaNo)
        {
            string apbarea = string.Empty;
            // 0, negatives, 1 and 255 are refused before any lookup, so those areas cannot be
            // deleted through this path.
            if (APBAreaNo <= 0 || APBAreaNo == 1 || APBAreaNo == 255)
                return "APBArea no must be greater than 0 and not 1 or 255";

            QueryParamList pList = new QueryParamList();
            pList.AddParam("AreaNo", DbType.Int32, APBAreaNo);
            // The lookup confirms the area exists and supplies its caObjectID.
            DataSet dsResult = ClientData.GetResultSet("GetAPBAreaByApbNo", pList);

            if (MiscUtils.GotData(dsResult))
            {
                // Clears AreaNo from the list so DeleteItem and the partition delete get only
                // caObjectID.
                pList.Clear();
                pList.AddParam("caObjectID", DbType.Guid, Guid.Parse(dsResult.Tables[0].Rows[0]["caObjectID"].ToString()));
                apbarea = DeleteItem("APBAreas", pList);
            }
            else
                return "APBArea not exists!";

            return apbarea;
        }
        /// <summary>
        /// Overwrites an existing APB area's settings; the area keeps its number and Guid.
        /// </summary>
        private string UpdateAPBAreas(string APBAreaName, int APBAreaNo, bool AlertOnFirstLastCount, bool UseFirstIn, bool IsFreeAccessLockdown, int LinkVacant, int LinkOccupied, int AreaCountUp, int LinkOnCountUp, int AreaCountDown, int LinkOnCountDown)
        {

            string apbarea = string.Empty;
            // Uses the same forbidden numbers as delete, so areas 1 and 255 cannot be edited here
            // either.
            if (APBAreaNo <= 0 || APBAreaNo == 1 || APBAreaNo == 255)
                return "APBArea no must be greater than 0 and not 1 or 255";


            QueryParamList pList = new QueryParamList();
            pList.AddParam("AreaNo", DbType.Int32, APBAreaNo);
            DataSet dsResult = ClientData.GetResultSet("GetAPBAreaByApbNo", pList);

            if (MiscUtils.GotData(dsResult))
            {
                // Clears the list so the GetData call is keyed only by caObjectID.
                pList.Clear();
                pList.AddParam("caObjectID", DbType.Guid, Guid.Parse(dsResult.Tables[0].Rows[0]["caObjectId"].ToString()));
                // Loads the editable object; on failure the returned text may come back through
                // apbarea.
                BusinessLayerClass blApb = ClientData.GetData("APBAreas", pList, ref apbarea, false);

                if (blApb != null && blApb.BusinessLayerOk)
                {
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["Description"] = APBAreaName;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["AlertOn"] = AlertOnFirstLastCount;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LinkVacant"] = LinkVacant;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LinkOccupied"] = LinkOccupied;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["AreaCountUp"] = AreaCountUp;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LinkOnCountUp"] = LinkOnCountUp;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["AreaCountDown"] = AreaCountDown;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LinkonCountDown"] = LinkOnCountDown;
                    // Every update stores the area as inactive.
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["Active"] = false;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    blApb.WriteData.Data.Tables[blApb.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;

                    // Its result is the method's result; no partition step follows an update.
                    apbarea = ClientData.SetData(blApb.WriteData);
                }

            }
            else
                return "APBArea not exists!";

            return apbarea;

        }

        //API Thread Functions
        /// <summary>
        /// Perform CRUD operations on Operator Responses
        /// </summary>
        /// <param name="RespId">Response id</param>
        /// <param name="PrevResponseText"> previous response text, get from list</param>
        /// <param name="NewResponseText">for insert and update</param>
        /// <param name="Operation">Insert/Delete/Update</param>
        /// <returns></returns>
        public int OperatorResponseOperation(Guid RespId, string PrevResponseText, string NewResponseText, ushort Operation)
        {
            // Preset message, same pattern as the other public operations.
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case (ushort)API_Constants.API_Operations.Insert: //add new 

                        // Insert needs only the new text; the Guid is generated inside.
                        lastError = InsertResponseOperation(NewResponseText);
                        break;

                    case (ushort)API_Constants.API_Operations.Delete: //delete

                        // Delete needs both the id and the current text: existence is checked by
                        // text, removal is keyed by id.
                        lastError = DeleteResponseOperation(RespId, PrevResponseText);
                        break;

                    case (ushort)API_Constants.API_Operations.Update: //Update 

                        // Update uses the previous text for the existence check and the id for
                        // loading.
                        lastError = UpdateResponseOperation(RespId, PrevResponseText, NewResponseText);
                        break;
                }
            }
            // Returns 0 only when the helper returned null or empty.
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
        /// <summary>
        /// Adds an operator response when its text is non-empty and no response with that text
        /// exists yet.
        /// </summary>
        private string InsertResponseOperation(string NewResponseText)
        {
            string resp = null;

            if (!string.IsNullOrEmpty(NewResponseText))
            {

                // Duplicate text is rejected before any row is created.
                if (!ClientData.OperatorResponseExists(NewResponseText))
                {
                    BusinessLayerClass blRes = ClientData.AddNewOperatorResponse(ref resp, true);
                    if (blRes != null && blRes.BusinessLayerOk)
                    {
                        // Starts as Guid.Empty and gets a real value only when the new row is
                        // filled in below.
                        Guid objectID = new Guid();
                        // The row is filled and saved only if AddNewOperatorResponse left no error
                        // text in resp; otherwise that text is returned.
                        if (string.IsNullOrEmpty(resp))
                        {
                            objectID = Guid.NewGuid();
                            blRes.WriteData.Data.Tables[blRes.WriteData.MainTable].Rows[0]["Description"] = NewResponseText;
                            blRes.WriteData.Data.Tables[blRes.WriteData.MainTable].Rows[0]["caObjectId"] = objectID;
                            blRes.WriteData.Data.Tables[blRes.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
                            resp = ClientData.SetData(blRes.WriteData);

                            // Registers the Guid only when the save succeeded.
                            if (string.IsNullOrEmpty(resp))
                            {
                                AddToPartitionNoId(objectID);
                            }
                        }
                    }
                }
                else
                    return "Response already exists!";

            }
            else

                return "Response text cannot be empty!";

            return resp;
        }
        /// <summary>
        /// Deletes an operator response by id after confirming a response with the given text
        /// exists.
        /// </summary>
        private string DeleteResponseOperation(Guid RespId, string PrevResponseText)
        {
            string resp = null;

            // Both a non-empty text and a non-empty id are needed; failing either returns the
            // text-empty message.
            if (!string.IsNullOrEmpty(PrevResponseText) && RespId != System.Guid.Empty)
            {
                // Existence is checked by text, not by id, so a matching text lets the delete go
                // ahead with whatever id was passed.
                if (ClientData.OperatorResponseExists(PrevResponseText))
                {
                    QueryParamList pList = new QueryParamList();
                    pList.AddParam("caObjectID", DbType.Guid, RespId);
                    // The id is the only key for the record delete and the partition delete.
                    resp = DeleteItem("OperatorResponse", pList);
                }
                else
                    return "Response does not exists!";
            }
            else
                return "Response text cannot be empty!";

            return resp;
        }
        /// <summary>
        /// Changes a response's text, requiring the old text to exist and the new one not to exist.
        /// </summary>
        private string UpdateResponseOperation(Guid RespId, string PrevResponseText, string NewResponseText)
        {
            string resp = null;
            if (!string.IsNullOrEmpty(NewResponseText))
            {
                if (ClientData.OperatorResponseExists(PrevResponseText))
                {
                    // Passing the same text as old and new fails here with the already-exists
                    // message, since the old text is present.
                    if (!ClientData.OperatorResponseExists(NewResponseText))
                    {
                        QueryParamList pList = new QueryParamList();
                        pList.AddParam("caObjectID", DbType.Guid, RespId);

                        // Loads the record by id; failure text may come back through resp.
                        BusinessLayerClass blRes = ClientData.GetData("OperatorResponse", pList, ref resp, false);

                        if (blRes != null && blRes.BusinessLayerOk)
                        {
                            blRes.WriteData.Data.Tables[blRes.WriteData.MainTable].Rows[0]["Description"] = NewResponseText;
                            blRes.WriteData.Data.Tables[blRes.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;

                            // The save result, empty on success, becomes the return value.
                            resp = ClientData.SetData(blRes.WriteData);
                        }
                    }
                    else
                        return "New response already exists!";
                }
                else
                    return "Response does not exists!";
            }
            else

                return "Response text cannot be empty!";


            return resp;

        }

        //API Thread Functions
        /// <summary>
        /// Perform CRUD operations on operator instructions
        /// </summary>
        /// <param name="InstructionId"></param>
        /// <param name="InstructionName"></param>
        /// <param name="InstructionMsg"></param>
        /// <param name="Operation"></param>
        /// <returns></returns>
        public int OperatorInstructionsOperation(Guid InstructionId, string InstructionName, string InstructionMsg, ushort Operation)
        {
            // Preset message, same pattern as the other public operations.
            lastError = apiReady ? "Invalid operation" : "API not ready";
            if (apiReady)
            {
                switch (Operation)
                {
                    case (ushort)API_Constants.API_Operations.Insert: //add new 

                        // The insert helper generates its own Guid for the new instruction.
                        lastError = InsertOperatorInstructions(InstructionId, InstructionName, InstructionMsg);
                        break;

                    case (ushort)API_Constants.API_Operations.Delete: //delete

                        // Delete and update both need a non-empty id.
                        lastError = DeleteOperatorInstructions(InstructionId);
                        break;

                    case (ushort)API_Constants.API_Operations.Update: //Update 

                        lastError = UpdateOperatorInstructions(InstructionId, InstructionName, InstructionMsg);
                        break;
                }
            }
            // Returns 0 only when the helper returned null or empty.
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
        /// <summary>
        /// Creates an operator instruction whose instructionID and caObjectId are the same new
        /// Guid, and registers it in the partition after a successful save.
        /// </summary>
        private string InsertOperatorInstructions(Guid InstructionId, string InstructionName, string InstructionMsg)
        {
            string intruct = null;

            // Only the name is required; the message can be empty or null.
            if (!string.IsNullOrEmpty(InstructionName))
            {
                // Creates the new row; failure text may come back through intruct.
                BusinessLayerClass blInstruct = ClientData.AddNewOperatorInstruction(ref intruct, false);

                if (blInstruct != null && blInstruct.BusinessLayerOk)
                {
                    Guid objectID = Guid.NewGuid();
                    // Writing one Guid to both columns lets later lookups by instructionID and
                    // deletes by caObjectId refer to the same record.
                    blInstruct.WriteData.Data.Tables[blInstruct.WriteData.MainTable].Rows[0]["instructionID"] = objectID;
                    blInstruct.WriteData.Data.Tables[blInstruct.WriteData.MainTable].Rows[0]["caObjectId"] = objectID;
                    blInstruct.WriteData.Data.Tables[blInstruct.WriteData.MainTable].Rows[0]["instructionName"] = InstructionName;
                    blInstruct.WriteData.Data.Tables[blInstruct.WriteData.MainTable].Rows[0]["instructionmsg"] = InstructionMsg;

                    intruct = ClientData.SetData(blInstruct.WriteData);
                    // Partition registration only after a successful save.
                    if (string.IsNullOrEmpty(intruct))
                    {
                        AddToPartitionNoId(objectID);
                    }
                }
            }
            else
                return "Operator instruction name cannot be empty!";

            return intruct;
        }
        /// <summary>
        /// Deletes an operator instruction: looks it up by instructionID to get its caObjectId,
        /// then calls DeleteItem.
        /// </summary>
        private string DeleteOperatorInstructions(Guid InstructionId)
        {
            // Guid.Empty is rejected before any database call.
            if (InstructionId == System.Guid.Empty)
                return "Operator instruction id cannot be empty!";


            String intruct = null;
            QueryParamList pList = new QueryParamList();
            pList.AddParam("instructionID", DbType.Guid, InstructionId);

            // The lookup both confirms the instruction exists and supplies its caObjectId.
            DataSet dsResult = ClientData.GetResultSet("getoperatorinstructionsbyid", pList);
            if (MiscUtils.GotData(dsResult))
            {
                // The list holds instructionID and caObjectID when it reaches DeleteItem.
                pList.AddParam("caObjectID", DbType.Guid, Guid.Parse(dsResult.Tables[0].Rows[0]["caObjectId"].ToString()));
                intruct = DeleteItem("OperatorInstructions", pList);
            }
            else
                return "Operator instruction does not exists!";

            return intruct;

        }
        /// <summary>
        /// Replaces an instruction's name and message, found by instructionID.
        /// </summary>
        private string UpdateOperatorInstructions(Guid InstructionId, string InstructionName, string InstructionMsg)
        {
            if (InstructionId == System.Guid.Empty)
                return "Operator instruction id cannot be empty!";

            String intruct = null;
            QueryParamList pList = new QueryParamList();
            pList.AddParam("instructionID", DbType.Guid, InstructionId);

            // Same lookup as delete, which supplies the caObjectId for GetData.
            DataSet dsResult = ClientData.GetResultSet("getoperatorinstructionsbyid", pList);
            if (MiscUtils.GotData(dsResult))
            {
                pList.AddParam("caObjectID", DbType.Guid, Guid.Parse(dsResult.Tables[0].Rows[0]["caObjectId"].ToString()));
                // Loads the editable object keyed by both Guids; failure text may come back
                // through intruct.
                BusinessLayerClass blOper = ClientData.GetData("OperatorInstructions", pList, ref intruct, false);
                if (blOper != null && blOper.BusinessLayerOk)
                {
                    // Name and message are written as given, even when null or empty; no name
                    // check is made on update.
                    blOper.WriteData.Data.Tables[blOper.WriteData.MainTable].Rows[0]["instructionName"] = InstructionName;
                    blOper.WriteData.Data.Tables[blOper.WriteData.MainTable].Rows[0]["instructionmsg"] = InstructionMsg;

                    intruct = ClientData.SetData(blOper.WriteData);
                }

            }
            else
                return "Operator instruction does not exists!";

            return intruct;

        }


        private bool isValidIP(string IP)
        {
            if (IP == null) return false;

            if (IP.Split('.').Length != 4)
                return false;

            System.Net.IPAddress a;
            return System.Net.IPAddress.TryParse(IP, out a);
        }

        /// <summary>
        /// Removes a record, then its partition entry with the same parameters, stopping at the
        /// first error; empty or null means both steps succeeded.
        /// </summary>
        private string DeleteItem(string pScreenName, QueryParamList pParam)
        {
            string result = ClientData.DeleteData(pScreenName, pParam);

            if (string.IsNullOrEmpty(result))
            {
                // The partition delete runs only when DeleteData returned no error.
                result = ClientData.DeletePartition(pParam, false);
            }

            return result;
        }

        /// <summary>
        /// Stops the polling timer during finalization and swallows any exception, since an
        /// exception escaping a finalizer would end the process.
        /// </summary>
        ~ca4Knet()
        {
            try
            {
                StopPollingTimer();
                lastError = "";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Text of the last operation's result: empty or null after success, otherwise the message
        /// behind the -1 return.
        /// </summary>
        public string LastErrorStr
        {
            get
            {
                return lastError;
            }
        }

        /// <summary>
        /// False when no alert subscriber exists; otherwise the subscriber's own Active flag.
        /// </summary>
        public bool AlertSubscriberStatus
        {
            get
            {
                if (_alertSubscriber != null)
                    return _alertSubscriber.Active;
                return false;
            }
        }


        /// <summary>
        /// Return Connection String in the Form of : Server DataBase
        /// </summary>
        public string ConnectStr
        {
            // Returns an empty string when the API is not ready, the connection check fails, or
            // any exception occurs.
            get
            {
                string cs = "";
                try
                {
                    if (apiReady)
                    {
                        if (CheckMblConnection())
                        {
                            string server = "";
                            string database = "";
                            string uid = "";
                            string pwd = "";

                            //Get Connection string
                            ClientData.GetLiveConfigDBSettings(ref server, ref database);
                            // Only server and database go into the returned text; the user and
                            // password read here do not.
                            ClientData.GetLiveConfigDBUsrPsw(ref uid, ref pwd);

                            // Example result for server S1 and database D1: "Server : S1 ;
                            // DataBase : D1 ", with a trailing space.
                            cs = string.Format("Server : {0} ; DataBase : {1} ", server, database);
                        }
                    }
                    return cs;
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Returns the first table of the "systemsettings" result, or null when the API is not
        /// ready or no table came back; exceptions reach the caller.
        /// </summary>
        public System.Data.DataTable GetSystemSettings()
        {
            System.Data.DataTable sysSetTable = null;

            try
            {
                if (apiReady)
                {
                    System.Data.DataSet ds = ClientData.GetResultSet("systemsettings");
                    // Only a result with a table replaces the null default.
                    if (MiscUtils.GotTable(ds))
                        sysSetTable = ds.Tables[0];
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }

            return sysSetTable;
        }
    }
    
}
