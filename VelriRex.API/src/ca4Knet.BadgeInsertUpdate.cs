/*
 * Creates and updates a person together with one badge by filling the rows of a BusinessLayerClass
 * write dataset from ClientData and saving it with ClientData.SetData. InsertBadgeInfo starts from
 * the template returned by AddNewPerson. UpdateBadgeInfo first finds the badge by number and
 * facility, then loads that person through GetPersonalBc; UpdateBadge wraps it and turns its error
 * string into 0 or -1. Both methods fill the main, Person, Badge, BadgeAccess and BadgeCategories
 * tables, turn department, location and company names into ids through the CheckAddLookup helpers,
 * and store the person id in the shared CurrentObjectId. Partition assignments run only after
 * SetData reports no error.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Data.SqlClient;

using Telratix.Common;

using VelriRex.KnownObjects;
using VelriRex.KnownObjects.API;

using VelriRex.BL.ClientDataHandler;

namespace VelriRex.API
{
    /// <summary>
    /// keynetAPI is a class containing methods for programmers to add, remove, change, get data in KnetServer's or Cayman's SQL database
    /// </summary>
    public partial class ca4Knet
    {
        #region Badge Stuff

        #region InsertBadgeInfo

        /// <summary>
        /// Adds a new person and badge and returns null on success or an error message. Validation
        /// runs first, then a lookup to reject an existing badge. Next the template rows from
        /// AddNewPerson are filled and saved, and partitions are assigned last. Even calls that
        /// fail validation wait BadgeOpInterval before returning.
        /// </summary>
        private string InsertBadgeInfo(BadgeInfo bi)
        {
            Thread.Sleep(BadgeOpInterval);
            string Error = null;

            // Accepted input is a positive badge number, a facility from 0 to 10 inclusive and a
            // non-empty last name; anything else returns before any database call.
            if (bi.Badge <= 0 || bi.Facility < 0 || bi.Facility > 10 || string.IsNullOrEmpty(bi.LastName))
            {
                Error = "Invalid Badge, Facility or LastName";
                return Error;
            }

            DataSet BadgeName = ClientData.GetBadgeName(bi.Badge, bi.Facility);
            // An existing badge/facility pair only sets the error text here; the method skips to
            // the final return and gives back this message.
            if (MiscUtils.GotData(BadgeName)) Error = "Badge exit!";
            else
            {
                // AddNewPerson supplies the write dataset whose first rows are filled below, and
                // it reports its own failure through the ref Error string.
                BusinessLayerClass bc = ClientData.AddNewPerson(ref Error, true);
                if (!string.IsNullOrEmpty(Error)) return Error;

                // The caller's PersonId is reused when given, so the person keeps a known id;
                // otherwise a fresh Guid is used. The caObjectID column below always gets a
                // separate new Guid.
                Guid objectId = Guid.NewGuid();
                if (bi.PersonId != Guid.Empty)
                {
                    objectId = bi.PersonId;
                }
                // An empty main table means no template row can be filled, which is reported as
                // "Person not found!".
                if (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0)
                {
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = Guid.NewGuid();
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PersonID"] = objectId;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Gender"] = 0;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastName"] = bi.LastName;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Vehicle"] = bi.VehicleMake;

                    if (!string.IsNullOrEmpty(bi.FirstName)) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["FrstName"] = bi.FirstName;
                    if (!string.IsNullOrEmpty(bi.MI)) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MiddleName"] = bi.MI;

                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["lastUpdated"] = DateTime.UtcNow;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["lastUpdated"] = DateTime.UtcNow;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ExcludeFromPrivacyMode"] = 0;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PrivacyModeStatus"] = 0;
                    // SetBadgeDefaults runs before the caller's badge values are written, so any
                    // value set further down replaces the default it put in that row.
                    SetBadgeDefaults(bc.WriteData.Data.Tables["Badge"].Rows[0]);
                    // CurrentObjectId is set before the save, so it holds the new person id even
                    // if SetData then fails.
                    CurrentObjectId = objectId;

                    ////write all data that is not a part of the person
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["SSN"] = bi.SSN;
                    // A department name that cannot be resolved gives 0 from GetDepartmentId,
                    // which is stored as DBNull instead of an id.
                    if (bi.DepartmentName != null && !string.IsNullOrEmpty(bi.DepartmentName))
                    {
                        var retVal = GetDepartmentId(bi.DepartmentName);
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DeptID"] = retVal > 0 ? retVal : System.DBNull.Value;
                    }
                    // A null nullable DateTime boxes to null, so the coalesce stores DBNull when
                    // no date of birth is given.
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DateOfBirth"] = (object)bi.DOB ?? DBNull.Value;

                    // InitLoad and Resident are nullable ints: null leaves the template value, 0
                    // stores false and any other number stores true.
                    if (bi.InitLoad.HasValue)
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["InitLoad"] = (bi.InitLoad != 0 ? true : false);
                    if (bi.Resident.HasValue)
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["Resident"] = (bi.Resident != 0 ? true : false);

                    if (!string.IsNullOrEmpty(bi.License)) bc.WriteData.Data.Tables["Person"].Rows[0]["License"] = bi.License;
                    if (bi.Location != null && !string.IsNullOrEmpty(bi.Location))
                    {
                        var retVal = GetLocationId(bi.Location);
                        bc.WriteData.Data.Tables["Person"].Rows[0]["LocationID"] = retVal > 0 ? retVal : System.DBNull.Value;
                    }
                    if (bi.CompanyName != null && !string.IsNullOrEmpty(bi.CompanyName))
                    {
                        var retVal = GetCompanyId(bi.CompanyName);
                        bc.WriteData.Data.Tables["Person"].Rows[0]["CompanyID"] = retVal > 0 ? retVal : System.DBNull.Value;
                    }

                    bc.WriteData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = 0;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["PersonID"] = objectId;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge"] = bi.Badge;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility"] = bi.Facility;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

                    bc.WriteData.Data.Tables["Badge"].Rows[0]["BadgeType"] = 0;
                    // -1 in Enabled, Track, Escort and UseCount means "not given", so the template
                    // value stays in place.
                    if (bi.Enabled != -1) bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = bi.Enabled != 0 ? true : false;

                    if (bi.ActvDate != null && bi.ActvDate != default(DateTime))
                    {
                        // The time is cut back to the start of its hour. For example, 10:37:45
                        // becomes 10:00:00; milliseconds are not removed. It is then stored as
                        // UTC.
                        bi.ActvDate = bi.ActvDate.Value.AddMinutes(-bi.ActvDate.Value.Minute).AddSeconds(-bi.ActvDate.Value.Second);
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["ActvDate"] = bi.ActvDate.Value.ToUniversalTime();
                    }
                    if (bi.ExprDate != null && bi.ExprDate != default(DateTime))
                    {
                        bi.ExprDate = bi.ExprDate.Value.AddMinutes(-bi.ExprDate.Value.Minute).AddSeconds(-bi.ExprDate.Value.Second);
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["ExprDate"] = bi.ExprDate.Value.ToUniversalTime();
                    }
                    // A PIN of zero or less is not written, so the template value remains.
                    if (bi.PIN > 0) bc.WriteData.Data.Tables["Badge"].Rows[0]["Pin"] = bi.PIN;

                    if (bi.Track != -1) bc.WriteData.Data.Tables["Badge"].Rows[0]["Track"] = bi.Track != 0 ? true : false;
                    if (bi.Escort != -1) bc.WriteData.Data.Tables["Badge"].Rows[0]["Escort"] = bi.Escort != 0 ? true : false;
                    if (bi.UseCount != -1) bc.WriteData.Data.Tables["Badge"].Rows[0]["UseCount"] = bi.UseCount;

                    bc.WriteData.Data.Tables["Badge"].Rows[0]["Embossed"] = bi.Embossed;

                    // The Enabled value set above is overridden to false when activation is later
                    // than now or expiry is earlier than now. Both sides are compared in local
                    // time, before the UTC conversion used for storage.
                    if (bi.ActvDate != null && bi.ActvDate != default(DateTime) && bi.ActvDate.Value > DateTime.Now) bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = false;
                    if (bi.ExprDate != null && bi.ExprDate != default(DateTime) && bi.ExprDate.Value < DateTime.Now) bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = false;

                    // A null ActvDate or ExprDate does not equal default(DateTime), so only an
                    // explicit DateTime.MinValue clears the column. DataColumnCollection falls
                    // back to a case-insensitive name match, so "actvDate" and "Exprdate" refer to
                    // the same columns as above.
                    if (bi.ActvDate == default(DateTime)) bc.WriteData.Data.Tables["Badge"].Rows[0]["actvDate"] = DBNull.Value;
                    if (bi.ExprDate == default(DateTime)) bc.WriteData.Data.Tables["Badge"].Rows[0]["Exprdate"] = DBNull.Value;

                    // Only the first template row of BadgeAccess is deleted before the caller's
                    // access groups are added. Each group gets a 1-based position from index + 1.
                    DataTable au = bc.WriteData.Data.Tables["BadgeAccess"];
                    if (au != null && au.Rows.Count > 0)
                        au.Rows[0].Delete();
                    for (int index = 0; index < bi.AGNos.Length; index++)
                        AddNewAccessGroup(bc, (ushort)bi.AGNos[index], index + 1, (ulong)bi.Badge, (uint)bi.Facility);

                    // The same happens for categories: the first template row is deleted, then one
                    // row is added per entry in BCategories.
                    DataTable ap = bc.WriteData.Data.Tables["BadgeCategories"];
                    if (ap != null && ap.Rows.Count > 0)
                        ap.Rows[0].Delete();
                    for (int index = 0; index < bi.BCategories.Length; index++)
                        AddNewBadgeCategory(bc, (ushort)bi.BCategories[index], (ulong)bi.Badge, (uint)bi.Facility);

                    // Guid.Parse throws FormatException on a malformed partition id; the ids are
                    // parsed here so that happens before anything is saved.
                    Guid[] partitionIds = bi.PartitionIds != null ? bi.PartitionIds.Select(Guid.Parse).ToArray() : null;

                    // SetData returns an error string; a non-empty result returns at once, so no
                    // partition work happens for a failed save.
                    Error = ClientData.SetData(bc.WriteData);
                    if (!string.IsNullOrEmpty(Error)) return Error;
                    // AddToPartitionNoId runs for every successful insert, before the optional
                    // assignment to the caller's partitions.
                    AddToPartitionNoId(objectId);

                    // Partition
                    if (partitionIds != null)
                    {
                        // Assign person id to selected partitions
                        AssignedtoPartition(partitionIds, objectId);
                    }

                    return Error;
                }
                else return "Person not found!";
            }
            // Reached only when the badge already existed, so Error holds "Badge exit!" here.
            return Error;
        }

        #endregion InsertBadgeInfo

        #region UpdateBadge

        /// <summary>
        /// Rounds a minute up to a quarter-hour multiple. The minute is divided by 15, rounded to
        /// one decimal, then ceiled and multiplied by 15. For example 37 gives 2.47, then 2.5, then
        /// 3, so 45; 30 gives exactly 2, so 30; 1 gives 0.07, then 0.1, then 1, so 15; 46 and
        /// anything up to 59 give 60.
        /// </summary>
        private int GetNextMinuteValue(int currentVal)
        {
            return MiscUtils.NullableIntToInt(Math.Ceiling(Math.Round(((double)currentVal) / 15, 1))) * 15;
        }

        /// <summary>
        /// This function is around ONLY for backward compatibility.
        /// All new code should call UpdateBadgeInfo directly.
        /// </summary>
        /// <param name="ubi">UpdateBadgeInfo object</param>
        /// <returns>0 if OK, -1 if an error happens</returns>
        public int UpdateBadge(UpdateBadgeInfo ubi)
        {
            var retVal = UpdateBadgeInfo(ubi);
            // Any non-empty error message becomes -1 and null or empty becomes 0, so the message
            // text is dropped.
            return string.IsNullOrEmpty(retVal)? 0: -1;
           
        }

        /// <summary>
        /// Updates the person and badge found by Badge and Facility. Fields that are empty are left unchanged.
        /// </summary>
        /// <param name="ubi">A class that inherits from BadgeInfo. If NewBadge is set, the badge is moved to NewBadge and NewFacility.</param>
        /// <returns>Null or empty if OK, otherwise an error message</returns>
        private string UpdateBadgeInfo(UpdateBadgeInfo ubi)
        {
            // The wait happens before the lookup, on every call.
            Thread.Sleep(BadgeOpInterval);
            string Error = null;

            DataSet BadgeName = ClientData.GetBadgeName(ubi.Badge, ubi.Facility);
            if (MiscUtils.GotData(BadgeName))
            {
                // The person id is read from the first row of the badge lookup; Guid.Parse throws
                // if that value is not a valid Guid.
                Guid objectId = Guid.Parse(MiscUtils.CheckNull("PersonId", BadgeName.Tables[0].Rows[0]));
                BusinessLayerClass bc = GetPersonalBc(objectId, (ulong)ubi.Badge, (ushort)ubi.Facility, ref Error);
                if (bc != null && string.IsNullOrEmpty(Error))
                {
                    // Name fields are overwritten only when a non-empty value is given. Vehicle is
                    // written on every update, even when VehicleMake is empty.
                    if (ubi.LastName != null && !string.IsNullOrEmpty(ubi.LastName)) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastName"] = ubi.LastName;
                    if (ubi.FirstName != null && !string.IsNullOrEmpty(ubi.FirstName)) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["FrstName"] = ubi.FirstName;
                    if (ubi.MI != null && !string.IsNullOrEmpty(ubi.MI)) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MiddleName"] = ubi.MI;

                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Vehicle"] = ubi.VehicleMake;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["lastUpdated"] = DateTime.UtcNow;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["lastUpdated"] = DateTime.UtcNow;

                    CurrentObjectId = objectId;

                    if (ubi.Enabled != -1) bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = ubi.Enabled != 0 ? true : false;

                    if (ubi.ActvDate != null && ubi.ActvDate != default(DateTime))
                    {
                        // The time is moved to the next quarter hour at or after its minute. For
                        // example 10:37:20 is cut to 10:00:00 and 45 minutes are added, giving
                        // 10:45:00. A time of 10:50 becomes 11:00. The result is stored as UTC.
                        var nextMinuteVal = GetNextMinuteValue(ubi.ActvDate.Value.Minute);
                        ubi.ActvDate = ubi.ActvDate.Value.AddMinutes(-ubi.ActvDate.Value.Minute).AddSeconds(-ubi.ActvDate.Value.Second);
                        ubi.ActvDate = ubi.ActvDate.Value.AddMinutes(nextMinuteVal);
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["ActvDate"] = ubi.ActvDate.Value.ToUniversalTime();
                    }
                    if (ubi.ExprDate != null && ubi.ExprDate != default(DateTime))
                    {
                        var nextMinuteVal = GetNextMinuteValue(ubi.ExprDate.Value.Minute);
                        ubi.ExprDate = ubi.ExprDate.Value.AddMinutes(-ubi.ExprDate.Value.Minute).AddSeconds(-ubi.ExprDate.Value.Second);
                        ubi.ExprDate = ubi.ExprDate.Value.AddMinutes(nextMinuteVal);
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["ExprDate"] = ubi.ExprDate.Value.ToUniversalTime();
                    }
                    
                    if (ubi.SSN != null && !string.IsNullOrEmpty(ubi.SSN)) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["SSN"] = ubi.SSN;

                    if (ubi.DepartmentName != null && !string.IsNullOrEmpty(ubi.DepartmentName))
                    {
                        var retVal = GetDepartmentId(ubi.DepartmentName);
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DeptID"] = retVal > 0 ? retVal : System.DBNull.Value;
                    }
                    // Unlike the insert, a null DOB leaves the stored date of birth unchanged
                    // instead of clearing it.
                    if (ubi.DOB != null) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DateOfBirth"] = ubi.DOB;

                    if (ubi.InitLoad.HasValue)
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["InitLoad"] = (ubi.InitLoad != 0 ? true : false);
                    if (ubi.Resident.HasValue)
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["Resident"] = (ubi.Resident != 0 ? true : false);

                    if (!string.IsNullOrEmpty(ubi.License)) bc.WriteData.Data.Tables["Person"].Rows[0]["License"] = ubi.License;

                    if (ubi.Location != null && !string.IsNullOrEmpty(ubi.Location))
                    {
                        var retVal = GetLocationId(ubi.Location);
                        bc.WriteData.Data.Tables["Person"].Rows[0]["LocationID"] = retVal > 0 ? retVal : System.DBNull.Value;
                    }
                    if (ubi.CompanyName != null && !string.IsNullOrEmpty(ubi.CompanyName))
                    {
                        var retVal = GetCompanyId(ubi.CompanyName);
                        bc.WriteData.Data.Tables["Person"].Rows[0]["CompanyID"] = retVal > 0 ? retVal : System.DBNull.Value;
                    }

                    // A positive NewBadge moves the badge only if the new pair is not already in
                    // use. ubi.Badge and ubi.Facility are replaced, so the access group and
                    // category rows added below use the new numbers.
                    if (ubi.NewBadge > 0)
                    {
                        BadgeName = ClientData.GetBadgeName(ubi.NewBadge, ubi.NewFacility);
                        if (!MiscUtils.GotData(BadgeName))
                        {
                            bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge"] = ubi.NewBadge;
                            bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility"] = ubi.NewFacility;
                            ubi.Badge = ubi.NewBadge;
                            ubi.Facility = ubi.NewFacility;
                        }
                        else Error = "New Badge Exists";
                    }
                    else
                    {
                        // Without a move, the existing badge number and facility are written back
                        // unchanged.
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge"] = ubi.Badge;
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility"] = ubi.Facility;
                    }

                    if (string.IsNullOrEmpty(Error))
                    {
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                        if (ubi.PIN > 0) bc.WriteData.Data.Tables["Badge"].Rows[0]["Pin"] = ubi.PIN;
                        if (ubi.Track != -1) bc.WriteData.Data.Tables["Badge"].Rows[0]["Track"] = ubi.Track != 0 ? true : false;
                        if (ubi.Escort != -1) bc.WriteData.Data.Tables["Badge"].Rows[0]["Escort"] = ubi.Escort != 0 ? true : false;
                        if (ubi.UseCount != -1) bc.WriteData.Data.Tables["Badge"].Rows[0]["UseCount"] = ubi.UseCount;
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["Embossed"] = ubi.Embossed;
                        if (ubi.ActvDate != null && ubi.ActvDate != default(DateTime) && ubi.ActvDate.Value > DateTime.Now) bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = false;
                        if (ubi.ExprDate != null && ubi.ExprDate != default(DateTime) && ubi.ExprDate.Value < DateTime.Now) bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = false;

                        if (ubi.ActvDate == default(DateTime)) bc.WriteData.Data.Tables["Badge"].Rows[0]["actvDate"] = DBNull.Value;
                        if (ubi.ExprDate == default(DateTime)) bc.WriteData.Data.Tables["Badge"].Rows[0]["Exprdate"] = DBNull.Value;

                        // A null AGNos keeps the stored access groups. An empty array deletes them
                        // all and adds none.
                        if (ubi.AGNos != null) // if we ignore AGNos - we don't want to change it in DB
                        {
                            DataTable au = bc.WriteData.Data.Tables["BadgeAccess"];
                            if (au != null && au.Rows.Count > 0 )
                            {
                                // Every existing row is marked deleted, not just the first as in
                                // the insert, so the new list fully replaces the stored one.
                                foreach (DataRow row in au.Rows)
                                {
                                    row.Delete();
                                }
                            }

                            for (int index = 0; index < ubi.AGNos.Length; index++)
                                AddNewAccessGroup(bc, (ushort)ubi.AGNos[index], index + 1, (ulong)ubi.Badge, (uint)ubi.Facility);
                        }
                        // Categories differ from access groups: both a null and an empty array
                        // leave the stored categories untouched.
                        if (ubi.BCategories != null && ubi.BCategories.Length > 0)
                        {
                            DataTable ap = bc.WriteData.Data.Tables["BadgeCategories"];
                            if (ap != null && ap.Rows.Count > 0)
                            {
                                foreach (DataRow row in ap.Rows)
                                {
                                    row.Delete();
                                }
                            }
                            for (int index = 0; index < ubi.BCategories.Length; index++)
                                AddNewBadgeCategory(bc, (ushort)ubi.BCategories[index], (ulong)ubi.Badge, (uint)ubi.Facility);
                        }
                        // Partition ids are parsed before SetData, and partitions are updated only
                        // when the save succeeds.
                        Guid[] partitionIds = ubi.PartitionIds != null ? ubi.PartitionIds.Select(Guid.Parse).ToArray() : null;

                        Error = ClientData.SetData(bc.WriteData);
                        if (string.IsNullOrEmpty(Error) && partitionIds != null)
                        {
                            // The partition update receives the parsed ids, the person id and the
                            // constant 9.
                            UpdateAssignedtoPartition(partitionIds, objectId, 9);
                        }
                    }
                }
            }
            // Returns the error from SetData, from GetPersonalBc or for a new badge that already
            // exists, or null.
            return Error;
        }

        #endregion UpdateBadge
        #endregion  Badge stuff

        #region Assistance functions

        #region CheckAddLookup
        // The function checks if the name exist and returns its ObjectID, if not - adds a new name

        private int GetDepartmentId(string department)
        {
            // Looks up or adds a department name through CheckAddLookup with the "deptid" key. It
            // returns the id only when there is no error text and the id is positive.
            string errorString = "";
            int AskedID = 0;
            try
            {
                errorString = ClientData.CheckAddLookup("deptid", department, ref AskedID);
                if (string.IsNullOrEmpty(errorString) && AskedID > 0)
                {
                    return AskedID;
                }
            }
            catch (Exception exc)
            {
                // Exceptions are caught and only kept in a local, so a failed lookup gives 0 and
                // the caller stores DBNull.
                errorString = exc.Message;
            }

            return 0;
        }
        /// <summary>
        /// Same pattern with the "companyid" key: a positive id on success, otherwise 0, including
        /// when an exception was thrown.
        /// </summary>
        private int GetCompanyId(string pCompanyName)
        {
            string errorString = "";
            int AskedID = 0;
            try
            {
                errorString = ClientData.CheckAddLookup("companyid", pCompanyName, ref AskedID);
                if (string.IsNullOrEmpty(errorString) && AskedID > 0)
                {
                    return AskedID;
                }
            }
            catch (Exception exc)
            {
                errorString = exc.Message;
            }

            return 0;
        }
        /// <summary>
        /// Same pattern with the "LocationID" key; callers treat the 0 returned on failure as "no
        /// location" and store DBNull.
        /// </summary>
        private int GetLocationId(string pLocation)
        {
            string errorString = "";
            int AskedID = 0;
            try
            {
                errorString = ClientData.CheckAddLookup("LocationID", pLocation, ref AskedID);
                if (string.IsNullOrEmpty(errorString) && AskedID > 0)
                {
                    return AskedID;
                }
            }
            catch (Exception exc)
            {
                errorString = exc.Message;
            }

            return 0;
        }
        #endregion CheckAddLookup
        #endregion Assistance functions
    }
}
