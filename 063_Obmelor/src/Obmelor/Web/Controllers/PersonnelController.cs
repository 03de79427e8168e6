/*
 * Drives a personnel editing screen: a person and one badge are loaded into a data bundle whose
 * WriteData tables (main row, Badge, BadgeAccess, UserFields, AccGrp) are edited in memory and
 * written back through ClientData. Lookup tables come from the bundle's StaticData or, when
 * DelayedLookups is set as the constructor does, from a query run on each request. Badge and
 * Facility are the shared key: callers set them before LoadObjectFromId, CreateNewDevice and
 * AddNewBadge fill them from the new badge row, and queries, new rows and deletes read them from
 * there. The dedicated access group set is fetched lazily and cached until a load, a new person, a
 * rename or a successful save clears it, and SaveChanges writes it before the bundle and before
 * the optional APB area call. Other members renumber sequences after deletes, reconcile custom
 * field values, count schedule use per panel before a save, build paged grid columns and filter
 * readers by lock type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Telratix.Common;

namespace Obmelor.Web.Controllers
{
    /// <summary>
    /// State here belongs to the one person being edited; Badge, Facility and AccessGroupNo must
    /// hold the right values before any call that builds query parameters from them, because only
    /// CreateNewDevice and the AddNewBadge overloads fill them from loaded data.
    /// </summary>
    public class PersonnelController : BaseController
    {
        /// <summary>
        /// Read only by the parameterless DeleteBadge as the badge's object id; nothing in this
        /// class assigns it apart from the property setter, so the caller must set it first.
        /// </summary>
        private Guid badgeObjectId;
        /// <summary>
        /// This flag and aPBAreaChanged only decide whether SaveChanges makes the ApbAreaChanged
        /// call, and both are passed to that call; SaveChanges does not reset either of them.
        /// </summary>
        private bool aPBChanged;
        private bool aPBAreaChanged;
        /// <summary>
        /// Facility and badge together name the badge being edited; they feed GetParameters, every
        /// new BadgeAccess and UserFields row and most queries here, and they drop to 0 after a
        /// badge-only delete succeeds.
        /// </summary>
        private int facility;
        private long badge;
        /// <summary>
        /// When non-zero, GetParameters turns it into a caObjectID Guid through ClientData; zero
        /// leaves caObjectID at Guid.Empty.
        /// </summary>
        private int accessGroupNo;
        private int dedicatedAccessGroupNo;
        /// <summary>
        /// Backing cache for AccessGroupDataSet; null means the next read runs the dedicatedaccess
        /// query again. LoadObjectFromId, CreateNewDevice, SetDedicatedAccessGroupName and a
        /// successful SaveDedicatedAccessGroupName all set it back to null.
        /// </summary>
        private DataSet accessGroupDataSet;
        /// <summary>
        /// Custom field definitions loaded once from userfielddef; their UserFieldValue column is
        /// overwritten from the UserFields table on every read of BadgeCustomData.
        /// </summary>
        private DataTable badgeCustomData;
        /// <summary>
        /// Backing cache for CheckDedicatedAG; it stays in place until the property is set to null,
        /// also after Badge changes.
        /// </summary>
        private DataSet checkDedicatedAG;
        /// <summary>
        /// Starts at -1 and is passed to ApbAreaChanged unchanged unless the caller sets APBArea.
        /// </summary>
        private int aPBArea = -1;
        /// <summary>
        /// Starts empty so SetResultFieldMappings can add straight into it.
        /// </summary>
        private Dictionary<string, PagedItemResultField> resultFieldMappings = new Dictionary<string, PagedItemResultField>();

        public override string GetEditorCaption
        {
            get { return "Personnel"; }
        }

        public override string GetDataItemName
        {
            get { return "personnelgrid"; }
        }

        protected override string GetGridKeyFieldName
        {
            // Matches the personID column that PagedColumnsArray adds last without a caption.
            get { return "personID"; }
        }

        public Guid BadgeObjectId
        {
            get { return badgeObjectId; }
            set { badgeObjectId = value; }
        }

        public bool APBChanged
        {
            get { return aPBChanged; }
            set { aPBChanged = value; }
        }

        public bool APBAreaChanged
        {
            get { return aPBAreaChanged; }
            set { aPBAreaChanged = value; }
        }

        public int APBArea
        {
            get { return aPBArea; }
            set { aPBArea = value; }
        }

        public int Facility
        {
            get { return facility; }
            set { facility = value; }
        }

        public long Badge
        {
            get { return badge; }
            set { badge = value; }
        }

        public int AccessGroupNo
        {
            get { return accessGroupNo; }
            set { accessGroupNo = value; }
        }

        public int DedicatedAccessGroupNo
        {
            get { return dedicatedAccessGroupNo; }
            set { dedicatedAccessGroupNo = value; }
        }

        /// <summary>
        /// WriteData table holding this badge's access group rows; AddNewAccessGroup, both DeleteAG
        /// overloads and BadgeAccessTable use it, and AccessGroupLookupName uses it as the table
        /// key of the AGroupNo gui field.
        /// </summary>
        public string BadgeAccessTableName
        {
            get { return "BadgeAccess"; }
        }

        /// <summary>
        /// WriteData table holding stored custom field values per badge; both
        /// PopulateCustomFieldsDataSet and UpdateCustomFieldsDataSet match its rows on userFieldID.
        /// </summary>
        public string CustomTableName
        {
            get { return "UserFields"; }
        }

        /// <summary>
        /// Constructor for PersonnelController Class
        /// </summary>

        // M00068186N
        // Lazy load lookups
        public PersonnelController()
        {
            this.screenName = "Personnel";
            // With this set, GetStaticTable runs the named query on each call instead of reading a
            // preloaded StaticData table, and AccessGroupLookupName hands out the gui field's
            // LookUpQuery rather than its LookUp.
            this.DelayedLookups = true;
        }

        /// <summary>
        /// Searches the personnel.
        /// </summary>
        /// <param name="pErrString">The p error string.</param>
        /// <param name="pPersonnelSearchType">Type of the p personnel search.</param>
        /// <param name="pValue">The p value.</param>
        public DataSet SearchPersonnel(ref string pErrString, PersonnelSearchType pPersonnelSearchType, object pValue)
        {
            DataSet ds = null;
            // Search types numbered 65 or higher address custom fields: the offset is subtracted
            // to get the field index, so a type valued 67 sends field 2 to SearchPersonnelCustom,
            // while lower values go to SearchPersonnel with the enum itself.
            int healthOffset = 65;

            if ((int)pPersonnelSearchType >= healthOffset)
            {
                int searchField = (int)pPersonnelSearchType - healthOffset;
                ds = ClientData.SearchPersonnelCustom(searchField, pValue, ref pErrString);
            }
            else
                ds = ClientData.SearchPersonnel(pPersonnelSearchType, pValue, ref pErrString);

            // Only the ModifyProgramSetting search changes controller state: the first row's
            // personid becomes CurrentObjectId, and new Guid throws FormatException when that text
            // is not a Guid. A null or empty result leaves CurrentObjectId as it was.
            if (pPersonnelSearchType == PersonnelSearchType.ModifyProgramSetting)
            {
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    CurrentObjectId = new Guid(ds.Tables[0].Rows[0]["personid"].ToString());
            }
            return ds;
        }

        /// <summary>
        /// The bundle is reloaded only when the base load succeeds; GetParameters reads Badge,
        /// Facility and AccessGroupNo as they stand, so the caller sets them before this call.
        /// </summary>
        public override bool LoadObjectFromId(Guid pObjectId)
        {
            if (base.LoadObjectFromId(pObjectId))
            {
                string errString = null;
                // Cleared so the dedicated access set is queried again for the badge now being
                // loaded instead of the previous person's.
                AccessGroupDataSet = null;
                this.WriteDataBundle = ClientData.GetData(screenName, GetParameters(pObjectId), ref errString, DelayedLookups);

                // The binding callback runs only after the new bundle is in place, so bound
                // controls read the fresh tables.
                if (this.setDataBindings != null)
                    setDataBindings.Invoke();
            }
            return (WriteDataBundle != null);
        }

        public override QueryParamList GetParameters(Guid pObjectId)
        {
            // Every load query receives the same five parameters: PersonID, badge, facility,
            // caObjectID and AgNo.
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("PersonID", DbType.Guid, pObjectId);
            parameters.AddParam("badge", DbType.Int64, Badge);
            parameters.AddParam("facility", DbType.Int32, Facility);
            // Equal to Guid.Empty; it stays empty whenever no access group number is set.
            Guid caObjectID = new Guid(Guid.Empty.ToString());

            // Only a non-zero access group number costs a ClientData lookup; the error text of
            // that lookup is not used here.
            if (!accessGroupNo.Equals(0))
            {
                string errString = null;
                caObjectID = ClientData.GetAccessGroupGuid(AccessGroupNo, ref errString);
            }

            parameters.AddParam("caObjectID", DbType.Guid, caObjectID);
            parameters.AddParam("AgNo", DbType.Int32, AccessGroupNo);
            return parameters;
        }

        public override bool SaveChanges(ref string pErrString)
        {
            // Three writes run in a fixed order and the first non-empty error string stops the
            // rest and comes back in pErrString: the dedicated access group name, then the
            // bundle's WriteData, then the ApbAreaChanged call when either flag is set.
            bool res = true;

            //if the dedicated AG name has changed, we need to update it first.
            pErrString = SaveDedicatedAccessGroupName();
            // With no cached dedicated access row the name save returns an empty string, so res
            // stays true and the main write goes ahead.
            res = string.IsNullOrEmpty(pErrString);
            //next pass it to the data provider remove the returned dataset from the container
            if (res)
            {
                pErrString = ClientData.SetData(this.WriteDataBundle.WriteData);
                res = string.IsNullOrEmpty(pErrString);

                if (res)
                    if (APBChanged || APBAreaChanged)
                    {
                        // CurrentObjectId is sent as the person and both flags are sent
                        // separately, so the callee gets an area change and an APB change apart;
                        // string.Empty fills the last argument.
                        pErrString = ClientData.ApbAreaChanged(Badge, Facility, this.CurrentObjectId, APBAreaChanged, APBChanged, APBArea, string.Empty);
                        res = string.IsNullOrEmpty(pErrString);
                    }
            }
            return res;
        }

        public override Guid CreateNewDevice()
        {
            string errorMessage = null;
            //clear access group dataset we have to recalculate dedicated access for every new personnel
            AccessGroupDataSet = null;
            this.WriteDataBundle = ClientData.AddNewPerson(ref errorMessage, DelayedLookups);

            Guid retUID;

            // On success the new person row and its badge row are tied together: one Guid becomes
            // the main row's caObjectID and PersonID and the badge row's PersonID, while the badge
            // row receives its own, separate caObjectID a few steps later.
            if (string.IsNullOrEmpty(errorMessage))
            {
                //parent flag
                this.AddingNew = true;

                //generate a new objectId
                retUID = Guid.NewGuid();
                //set the main table's PrimaryKey
                this.WriteDataBundle.WriteData.Data.Tables[this.WriteDataBundle.WriteData.MainTable].Rows[0]["caObjectID"] = retUID;
                this.WriteDataBundle.WriteData.Data.Tables[this.WriteDataBundle.WriteData.MainTable].Rows[0]["PersonID"] = retUID;
                //add personnel id
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = 0;
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["PersonID"] = retUID;
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = 0;
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["Series"] = 0;
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = 0;
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"] = 0;
                // Chained assignment evaluates right to left, so ShuntId, OrgAssoc, OrgId and
                // OrgCategory all end up 0.
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["OrgCategory"] = this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["OrgId"] = this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["OrgAssoc"] = this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["ShuntId"] = 0;
                //set our current payroll and current primary badge
                this.CurrentObjectId = retUID;
                // new badge guid set
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["caObjectID"] = Guid.NewGuid();
                // Badge and facility are read back from the row ClientData created, so later
                // queries and new access group rows use that number; Convert throws if either
                // column holds DBNull.
                this.badge = Convert.ToInt64(this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["badge"]);
                this.facility = Convert.ToInt32(this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["facility"]);
            }
            else
            {
                //set essential values to base state
                retUID = Guid.Empty;
                // The failure text goes to ErrorMessage, and the Guid.Empty return is how callers
                // can tell the call failed.
                this.ErrorMessage = errorMessage;
            }

            return retUID;
        }


        public bool LegacyCheck()
        {
            // Runs checkforlegacy for the current facility and badge and returns true as soon as
            // any row's value at column index 4 is above 2; no result or no rows gives false, and
            // a DBNull in that column makes Convert.ToInt32 throw.
            bool result = false;
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("facility", DbType.Int32, Facility);
            parameters.AddParam("badge", DbType.Int64, Badge);
            DataSet dsLegacy = BaseController.GetResultSet("checkforlegacy", parameters);

            if (dsLegacy != null && dsLegacy.Tables.Count > 0 && dsLegacy.Tables[0].Rows.Count > 0)
            {
                DataTable dt = dsLegacy.Tables[0];

                foreach (DataRow dr in dt.Rows)
                {
                    if (Convert.ToInt32(dr[4]) > 2)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }


        public void AddNewBadge()
        {
            string errorMessage = null;

            // Replaces the whole bundle with one for a new badge of CurrentObjectId and passes
            // DelayedLookups on; on an error Badge and Facility keep their old values.
            this.WriteDataBundle = ClientData.AddNewBadge(ref errorMessage, this.CurrentObjectId, DelayedLookups);

            if (string.IsNullOrEmpty(errorMessage))
            {
                //generate a new objectId
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["caObjectID"] = Guid.NewGuid();

                // Tables["badge"] finds the "Badge" table because DataTableCollection falls back
                // to a case-insensitive match when only one table matches.
                this.Badge = Convert.ToInt64(this.WriteDataBundle.WriteData.Data.Tables["badge"].Rows[0]["badge"]);
                this.Facility = Convert.ToInt32(this.WriteDataBundle.WriteData.Data.Tables["badge"].Rows[0]["facility"]);
            }
        }


        /// <summary>
        /// Add a new badge
        /// </summary>
        public void AddNewBadge(Guid CurrentPersonId)
        {
            // Unlike the parameterless overload, the person id comes from the caller, the lookup
            // flag is passed as true whatever DelayedLookups holds, and the same badge columns
            // that CreateNewDevice zeroes are zeroed; the badge row's PersonID is not written
            // here.
            string errorMessage = null;

            this.WriteDataBundle = ClientData.AddNewBadge(ref errorMessage, CurrentPersonId, true);

            if (string.IsNullOrEmpty(errorMessage))
            {
                //generate a new objectId
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["caObjectID"] = Guid.NewGuid();

                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = 0;
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = 0;
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["Series"] = 0;
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = 0;
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"] = 0;
                // Chained assignment again: all four organisation and shunt columns end up 0.
                this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["OrgCategory"] = this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["OrgId"] = this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["OrgAssoc"] = this.WriteDataBundle.WriteData.Data.Tables["Badge"].Rows[0]["ShuntId"] = 0;

                this.Badge = Convert.ToInt64(this.WriteDataBundle.WriteData.Data.Tables["badge"].Rows[0]["badge"]);
                this.Facility = Convert.ToInt32(this.WriteDataBundle.WriteData.Data.Tables["badge"].Rows[0]["facility"]);
            }
        }

        /// <summary>
        /// Add a new Access Group
        /// </summary>
        public void AddNewAccessGroup(int pSeqNo)
        {
            // Appends an unsaved row to BadgeAccess tied to the current Badge and Facility, so
            // those must be set first; AGroupNo is not filled in here, and pSeqNo is stored as
            // AGSeq without any check against the sequence numbers already present.
            DataTable dtAccessGroups = this.WriteDataBundle.WriteData.Data.Tables[this.BadgeAccessTableName];
            DataRow drAccessGroup = dtAccessGroups.NewRow();

            //set the last updated to the current time
            drAccessGroup["LastUpdated"] = DateTime.Now;
            //generate a new objectId
            drAccessGroup["caObjectID"] = Guid.NewGuid();

            drAccessGroup["Badge"] = this.Badge;
            drAccessGroup["facility"] = this.Facility;
            // The ordinary access group row gets PointAccess false, while the dedicated row built
            // by SetDedicatedAccessGroupName gets true.
            drAccessGroup["PointAccess"] = false;
            drAccessGroup["AGSeq"] = pSeqNo;

            dtAccessGroups.Rows.Add(drAccessGroup);
        }

        public void AddNewAccessGroupToLookup(int pAccessGroupNo, string pDescription, bool pNeedsPaging)
        {
            DataTable dtAccessGroupLookupTable = null;

            // With paging the target is the preloaded agbybadgefacility1 StaticData table;
            // otherwise the name comes from the AGroupNo gui field and GetStaticTable resolves it,
            // which in delayed mode runs a query and hands back a new table.
            if (pNeedsPaging)
                dtAccessGroupLookupTable = this.GetAGByBadgeFacility;
            else
            {
                string agName = this.AccessGroupLookupName();
                if (!string.IsNullOrEmpty(agName))
                    dtAccessGroupLookupTable = GetStaticTable(agName);
            }

            if (dtAccessGroupLookupTable != null)
            {
                // Single quotes are doubled for the DataTable filter syntax, so a description of
                // O'Brien becomes DisplayMember='O''Brien', and a null description is matched as
                // an empty string. Any match means the entry is already there and nothing is
                // added.
                DataRow[] agRow = dtAccessGroupLookupTable.Select("DisplayMember='" + (pDescription ?? string.Empty).Replace("'", "''") + "'");
                if (agRow.Length > 0)
                    return;

                DataRow drNew = dtAccessGroupLookupTable.NewRow();
                drNew["ValueMember"] = pAccessGroupNo;
                drNew["DisplayMember"] = pDescription;
                dtAccessGroupLookupTable.Rows.Add(drNew);
            }
        }

        /// <summary>
        /// In case custom datasource is implemented Delete the Access Group by number
        /// </summary>
        public void DeleteAG(int pKey)
        {
            // Marks the first live BadgeAccess row whose AGroupNo equals pKey as deleted; rows
            // already Deleted are skipped because reading their current values throws. This
            // overload does not renumber AGSeq.
            DataTable dtAccessGroups = this.WriteDataBundle.WriteData.Data.Tables[this.BadgeAccessTableName];

            foreach (DataRow drAccessGroup in dtAccessGroups.Rows)
            {
                if (drAccessGroup.RowState != DataRowState.Deleted)
                    if (MiscUtils.CheckIntNull("AGroupNo", drAccessGroup).Equals(pKey))
                    {
                        drAccessGroup.Delete();
                        // The loop must end right after Delete: deleting an Added row removes it
                        // from Rows, and continuing the foreach over the changed collection would
                        // throw.
                        break;
                    }
            }
        }

        /// <summary>
        /// Delete the Access Group
        /// </summary>
        public void DeleteAG(string pKey)
        {
            // Deletes the first live row whose caObjectID, read through MiscUtils.CheckNull,
            // equals pKey, then renumbers the rest.
            DataTable dtAccessGroups = this.WriteDataBundle.WriteData.Data.Tables[this.BadgeAccessTableName];

            foreach (DataRow drAccessGroup in dtAccessGroups.Rows)
            {
                if (drAccessGroup.RowState != DataRowState.Deleted)
                    if (MiscUtils.CheckNull("caObjectID", drAccessGroup).Equals(pKey))
                    {
                        drAccessGroup.Delete();
                        break;
                    }
            }

            // AGSeq is rewritten over the remaining live rows in table order from 1, so rows
            // numbered 1, 2 and 3 that lose the second become 1 and 2; this runs even when no row
            // matched.
            int seq = 1;

            foreach (DataRow drAccessGroup in dtAccessGroups.Rows)
            {
                if (drAccessGroup.RowState != DataRowState.Deleted)
                    drAccessGroup["AGSeq"] = seq++;
            }
        }


        public string DeleteBadge()
        {
            // Deletes the badge named by CurrentObjectId, Badge, Facility and BadgeObjectId; on
            // success Badge and Facility drop to 0, and every parameter built from them uses 0
            // until they are set again.
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("PersonID", DbType.Guid, CurrentObjectId);
            parameters.AddParam("Badge", DbType.Int64, Badge);
            parameters.AddParam("Facility", DbType.Int32, Facility);
            string errString = null;
            errString = ClientData.DeleteBadge(parameters, BadgeObjectId);

            if (string.IsNullOrEmpty(errString))
            {
                this.Badge = 0;
                this.Facility = 0;
            }

            return errString;
        }


        /// <summary>
        /// Delete the Badge
        /// </summary>
        public string DeleteBadge(Guid PersonnelId, Guid caObjectId, long bageNo, int facility)
        {
            // Same as the parameterless overload but with explicit keys; on success it still
            // resets this controller's own Badge and Facility to 0, whichever badge the keys
            // named.
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("PersonID", DbType.Guid, PersonnelId);
            parameters.AddParam("Badge", DbType.Int64, bageNo);
            parameters.AddParam("Facility", DbType.Int32, facility);
            string errString = null;
            errString = ClientData.DeleteBadge(parameters, caObjectId);

            if (string.IsNullOrEmpty(errString))
            {
                this.Badge = 0;
                this.Facility = 0;
            }

            return errString;
        }


        /// <summary>
        /// Delete the Badge
        /// </summary>
        public string DeleteBadge(Guid PersonnelId, Guid caObjectId, long bageNo, int facility, int agNo)
        {
            // The language id cookie, when present, is pushed into ClientData before any query;
            // this needs a live HttpContext, and a non-numeric cookie value makes Convert.ToInt32
            // throw.
            if (System.Web.HttpContext.Current.Request.Cookies["LanguageId"] != null)
                VelriRex.BL.ClientDataHandler.ClientData.SetLanguageId(Convert.ToInt32(System.Web.HttpContext.Current.Request.Cookies["LanguageId"].Value));

            QueryParamObj PersonID = new QueryParamObj("PersonID", DbType.Guid, PersonnelId, ParameterDirection.Input);
            QueryParamObj caObjectID = new QueryParamObj("caObjectID", DbType.Guid, caObjectId, ParameterDirection.Input);
            // Inside this method the locals Badge and Facility shadow the controller properties;
            // they hold parameter objects, not the numbers.
            QueryParamObj Badge = new QueryParamObj("badge", DbType.Int64, bageNo, ParameterDirection.Input);
            QueryParamObj Facility = new QueryParamObj("facility", DbType.Int32, facility, ParameterDirection.Input);
            QueryParamObj AgNo = new QueryParamObj("AgNo", DbType.Int32, agNo, ParameterDirection.Input);
            QueryParamList parameters = new QueryParamList();

            parameters.Add(PersonID);
            parameters.Add(caObjectID);
            parameters.Add(Badge);
            parameters.Add(Facility);
            parameters.Add(AgNo);

            // OperatorId is needed only by the badgegrid query and is taken out again before the
            // personnel delete.
            QueryParamObj cardReadersCountOperatorId = new QueryParamObj("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId, ParameterDirection.Input);
            parameters.Add(cardReadersCountOperatorId);
            DataSet pagedResultSet = BaseController.GetResultSet("badgegrid", parameters);

            int totalRecords = 0;

            // totalRecords is the number of the person's rows in the badgegrid table; a missing
            // result counts as 0.
            if (MiscUtils.GotData(pagedResultSet))
                totalRecords = pagedResultSet.Tables["badgegrid"].Rows.Count;

            // With more than one badge only this badge goes, through the four-argument overload;
            // with one badge or none the whole Personnel record is deleted using the five key
            // parameters.
            if (totalRecords > 1)
                return DeleteBadge(PersonnelId, caObjectId, bageNo, facility);

            cardReadersCountOperatorId = parameters.Where(w => w.ParamName == "OperatorId").FirstOrDefault();
            if (cardReadersCountOperatorId != null)
                parameters.Remove(cardReadersCountOperatorId);

            // Unlike the badge-only path, this path leaves Badge and Facility as they were.
            return ClientData.DeleteData("Personnel", parameters);
        }


        /// <summary>
        /// Retreive the Custom DataTable
        /// </summary>
        public DataTable BadgeAccessTable()
        {
            // Needs a loaded WriteDataBundle; gives null when the WriteData set has no BadgeAccess
            // table.
            return this.WriteDataBundle.WriteData.Data.Tables[this.BadgeAccessTableName];
        }

        public DataSet AccessGroupDataSet
        {
            get
            {
                // The dedicatedaccess query for the current Badge and Facility runs only while the
                // cache is null; a null result is not remembered, so the next read queries again,
                // and assigning null is the way to force a refresh.
                if (accessGroupDataSet == null)
                {
                    QueryParamList parameters = new QueryParamList();
                    parameters.AddParam("badge", DbType.Int64, Badge);
                    parameters.AddParam("facility", DbType.Int32, Facility);
                    string errString = string.Empty;

                    accessGroupDataSet = ClientData.GetResultSet("dedicatedaccess", parameters, ref errString);
                    // ErrorMessage is overwritten on every fetch, with an empty string when the
                    // query reports no error, replacing any earlier text.
                    ErrorMessage = errString;
                }
                return accessGroupDataSet;
            }
            set
            {
                accessGroupDataSet = value;
            }
        }

        /// <summary>
        /// Retreive Tables with Static Data
        /// </summary>
        /// <param name="pTableName">Table Name</param>

        #region Retrieve Reference T ables

        // M00068186N
        // Lazy load lookups
        public override DataTable GetStaticTable(string pTableName)
        {
            DataTable dt = null;
            // Gives null unless a bundle is loaded and its StaticData holds at least one table,
            // also in delayed mode, where no StaticData table is read.
            if (this.WriteDataBundle != null && this.WriteDataBundle.StaticData.Data.Tables.Count > 0)
            {
                // In delayed mode pTableName is a query name: each call runs it with the current
                // Badge, Facility and operator and returns the first table of a new result, so
                // edits to the returned table touch no cached copy and a repeat call sees the
                // server data again.
                if (DelayedLookups)
                {
                    QueryParamList parameters = new QueryParamList();
                    parameters.AddParam("Badge", DbType.Int64, Badge);
                    parameters.AddParam("Facility", DbType.Int32, Facility);
                    parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);

                    DataSet result = ClientData.GetResultSet(pTableName, parameters);

                    if (MiscUtils.GotData(result))
                        dt = result.Tables[0];
                }
                else
                    dt = this.WriteDataBundle.StaticData.Data.Tables[pTableName];
            }
            return dt;
        }

        public DataTable CustomTable()
        {
            // Needs a loaded bundle; a missing UserFields table gives null, which both custom
            // field methods treat as nothing to do.
            return this.WriteDataBundle.WriteData.Data.Tables[this.CustomTableName];
        }

        public int GetNextAccessGroupNo
        {
            // Each read of this property makes a new ClientData call; no value is kept.
            get { return ClientData.GetNextPrimary("MAccGrp", "AgrpNo"); }
        }

        /// <summary>
        /// In case custom datasource is implemented Delete the Access Group from Lookup
        /// </summary>
        public void DeleteAccessGroupLookup(int pAccessGroupNo, bool pNeedsPaging)
        {
            // Picks the same lookup table as AddNewAccessGroupToLookup and marks the first live
            // row whose ValueMember equals pAccessGroupNo as deleted; a number of 0 or below, a
            // missing table or an empty table does nothing.
            DataTable dtLookupTable = null;

            if (pNeedsPaging)
                dtLookupTable = this.GetAGByBadgeFacility;
            else
            {
                string lookupName = this.AccessGroupLookupName();
                if (!string.IsNullOrEmpty(lookupName))
                    dtLookupTable = GetStaticTable(lookupName);
            }

            if (dtLookupTable != null && dtLookupTable.Rows.Count > 0 && pAccessGroupNo > 0)
            {
                foreach (DataRow row in dtLookupTable.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                        if (Convert.ToInt32(row["ValueMember"]).Equals(pAccessGroupNo))
                        {
                            row.Delete();
                            row.EndEdit();
                            break;
                        }
                }
            }
        }

        public string AccessGroupLookupName()
        {
            // Returns the lookup source named on the AGroupNo gui field of BadgeAccess: its
            // LookUpQuery in delayed mode, which GetStaticTable then runs as a query, or its
            // LookUp otherwise, which GetStaticTable reads as a preloaded table name. Null when
            // the field is not defined; a loaded bundle is required.
            string agName = null;

            //get reference to the badge access guifields collection

            GuiFieldObj guiField = null;
            guiField = this.WriteDataBundle.StaticData.GuiFieldList.Item("AGroupNo", this.BadgeAccessTableName);
            if (guiField != null)
            {
                if (this.DelayedLookups)
                    agName = guiField.LookUpQuery;
                else
                    agName = guiField.LookUp;
            }
            return agName;
        }

        public string GetDedicatedAccessGroupName
        {
            get
            {
                // Reading this may trigger the dedicatedaccess query through AccessGroupDataSet;
                // the first row's Description comes back, or an empty string when there is no row.
                string dName = string.Empty;
                DataSet access = this.AccessGroupDataSet;

                if (MiscUtils.GotData(access))
                {
                    DataTable t = access.Tables[0];

                    if (t != null && t.Rows.Count > 0)
                        dName = t.Rows[0]["Description"].ToString();
                }
                return dName;
            }
        }

        public string SetDedicatedAccessGroupName(string pGroupName, int pGroupNo)
        {
            // The cache is dropped and queried again, and a dedicated row is created only when the
            // query returns an empty table; an existing row is left as it is. The new row stays in
            // Added state, which SaveDedicatedAccessGroupName later turns into its insert flag.
            string retVal = null;

            //remove it from the container, it is about to go home
            this.AccessGroupDataSet = null;
            DataSet pAccess = this.AccessGroupDataSet;

            if (MiscUtils.GotTable(pAccess))
            {
                DataTable t = pAccess.Tables[0];

                if (t != null)
                    if (t.Rows.Count.Equals(0))
                    {
                        //create a new row
                        DataRow drLocal = t.NewRow();
                        // The row is added to the table before its number, timestamp and
                        // description are written, so those go through Rows[0]; the table was
                        // empty, which makes index 0 the new row.
                        drLocal["caObjectId"] = Guid.NewGuid();
                        drLocal["PointAccess"] = true;
                        t.Rows.Add(drLocal);

                        //set access group number
                        t.Rows[0]["aGrpNo"] = pGroupNo;
                        t.Rows[0]["LastUpdated"] = DateTime.UtcNow;
                        t.Rows[0]["Description"] = pGroupName;
                    }
            }
            return retVal;
        }

        public string SaveDedicatedAccessGroupName()
        {
            // Writes the first row of the dedicated access set when one is present; if the cache
            // is null, reading AccessGroupDataSet queries it first, and the fetched row is then
            // written back with the insert flag false even though nothing changed.
            string pErrString = string.Empty;

            if (MiscUtils.GotData(this.AccessGroupDataSet))
            {
                DataTable t = this.AccessGroupDataSet.Tables[0];
                if (t != null && t.Rows.Count > 0)
                {
                    // EndEdit commits any pending edit before RowState is read, so an Added row
                    // becomes an insert and any other state an update.
                    t.Rows[0].EndEdit();
                    pErrString = ClientData.SetDedicatedAccessGroupName(t.Rows[0].RowState == DataRowState.Added, MiscUtils.CheckNull("Description", t.Rows[0]),
                            MiscUtils.CheckIntNull("aGrpNo", t.Rows[0]));

                    // Success clears the cache so the next read shows the stored values; on
                    // failure the cached row stays as it is.
                    if (string.IsNullOrEmpty(pErrString))
                        this.AccessGroupDataSet = null;
                }
            }
            return pErrString;
        }

        public DataTable GetDedicatedAccessDataSet
        {
            get
            {
                // Runs dedicatedaccessgrid for the current operator on every read; null when no
                // table comes back.
                DataTable retVal = null;
                string sqlName = "dedicatedaccessgrid";
                QueryParamList parameters = new QueryParamList();
                parameters.AddParam("OperatorId", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
                DataSet result = BaseController.GetResultSet(sqlName, parameters);

                if (result != null && result.Tables.Count > 0)
                    retVal = result.Tables[0];

                return retVal;
            }
        }

        public DataTable GetAccessGroupData(int pAccessGroupNo)
        {
            // Runs accessgroupquery for one access group number and returns its first table, or
            // null; nothing is cached.
            DataTable retVal = null;
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("AgNo", DbType.Int32, pAccessGroupNo);
            DataSet result = BaseController.GetResultSet("accessgroupquery", parameters);

            if (result != null && result.Tables.Count > 0)
                retVal = result.Tables[0];

            return retVal;
        }

        public DataTable GetAccessGroupDetail
        {
            // The AccGrp WriteData table that CheckScheduleExists searches by PnlRef; a loaded
            // bundle is required.
            get { return this.WriteDataBundle.WriteData.Data.Tables["AccGrp"]; }
        }

        public DataTable GetLookupDataSet(string pQueryName, string pLookupName)
        {
            DataTable dt = null;
            if (this.WriteDataBundle != null)
            {
                // The name is chosen to match GetStaticTable's mode: the query name when
                // DelayedLookups is set, the lookup table name otherwise. Without a bundle the
                // query name goes to GetCachedResultSet instead.
                string templ = DelayedLookups ? pQueryName : pLookupName;
                dt = GetStaticTable(templ);
            }
            else
                dt = GetCachedResultSet(pQueryName);
            return dt;
        }

        #endregion


        #region Dual Tab Methods

        /// <summary>
        ///	Update the BadgeNumber Field within Custom Datatable
        /// </summary>
        public void UpdateBadgeFields(long pBadge)
        {
            // Nothing happens when the number is the same; otherwise the property is set first,
            // then every live row of BadgeAccess and UserFields gets the new number, so a change
            // from 100 to 200 leaves all those rows at 200.
            if (!Badge.Equals(pBadge))
            {
                Badge = pBadge;
                UpdateBadgeTables(pBadge, "Badge", BadgeAccessTable());
                UpdateBadgeTables(pBadge, "Badge", CustomTable());
            }
        }

        /// <summary>
        ///	Update the Facility Field within Custom Datatable and BadgeAccess Datatable
        /// </summary>
        public void UpdateFacilityFields(int pFacility)
        {
            // Same pattern as UpdateBadgeFields, applied to the Facility column of both tables.
            if (!Facility.Equals(pFacility))
            {
                Facility = pFacility;
                UpdateBadgeTables(pFacility, "Facility", BadgeAccessTable());
                UpdateBadgeTables(pFacility, "Facility", CustomTable());
            }
        }

        /// <summary>
        /// Update the Badge value if the Bade has been changed
        /// </summary>
        private void UpdateBadgeTables(object pValue, string pColName, DataTable dt)
        {
            // Null or empty tables are skipped, and Deleted rows keep their old value because
            // their columns cannot be written.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow drCustom in dt.Rows)
                {
                    //Set the value
                    if (drCustom.RowState != DataRowState.Deleted)
                        drCustom[pColName] = pValue;
                    EndEdit();
                }
            }
        }

        /// <summary>
        /// Get the No. of Custom Fields for the Personnel
        /// </summary>
        public int GetCustomFieldCount
        {
            get
            {
                // Reading the count goes through BadgeCustomData, which loads the definitions if
                // needed and refreshes their values on each read.
                return BadgeCustomData.Rows.Count;
            }
        }

        //Personnel Badge Custom Data.
        public DataTable BadgeCustomData
        {
            get
            {
                // The definitions are fetched once per controller; setting the property to null
                // forces a reload.
                if (badgeCustomData == null)
                    badgeCustomData = GetCachedResultSet("userfielddef");

                // Values are copied in on every read, so the table reflects the UserFields rows at
                // that moment, and any UserFieldValue edits made in it since the last read are
                // overwritten.
                if (badgeCustomData != null) PopulateCustomFieldsDataSet();
                return badgeCustomData;
            }
            set
            {
                badgeCustomData = value;
            }
        }

        /// <summary>
        /// Load Custom Fields into Custom Personnel DataSet
        /// </summary>
        public void PopulateCustomFieldsDataSet()
        {
            // For each definition with a userFieldID, the first UserFields row with that id
            // supplies UserFieldValue as text, and a definition with no matching row is set to
            // null; for example definition 7 with a stored 42 gets "42". Nothing runs when either
            // table is missing.
            DataTable dt = CustomTable();

            if (dt != null && badgeCustomData != null)
            {
                foreach (DataRow drBadgeCustomField in badgeCustomData.Rows)
                {
                    if (!drBadgeCustomField["userFieldID"].Equals(DBNull.Value))
                    {
                        int fieldId = Convert.ToInt32(drBadgeCustomField["userFieldID"]);
                        // The filter is built from the parsed integer id, so no quoting is needed.
                        DataRow[] rows = dt.Select("userFieldID=" + fieldId.ToString());
                        if (rows.Length > 0)
                        {
                            DataRow drResultSetCustomField = rows[0];
                            drBadgeCustomField["UserFieldValue"] = drResultSetCustomField["UserFieldValue"].ToString();
                        }
                        else
                            drBadgeCustomField["UserFieldValue"] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Saves changes from pDataTable into Custom Personnel DataSet
        /// </summary>
        /// <param name="pDataTable">The p data table.</param>
        public void UpdateCustomFieldsDataSet(DataTable pDataTable)
        {
            // pDataTable carries the definitions with the values as displayed; each of its rows
            // with a userFieldID is reconciled by id against the stored UserFields rows.
            DataTable dt = CustomTable();

            if (dt != null && pDataTable != null)
            {
                foreach (DataRow drDisplayedCustomField in pDataTable.Rows)
                {
                    if (!drDisplayedCustomField["userFieldID"].Equals(DBNull.Value))
                    {
                        int fieldId = Convert.ToInt32(drDisplayedCustomField["userFieldID"]);
                        DataRow[] rows = dt.Select("userFieldID=" + fieldId.ToString());

                        if (rows.Length > 0)
                        {
                            DataRow drResultSetCustomField = rows[0];

                            // An existing row has three outcomes: a DBNull displayed value deletes
                            // it, a value that differs under case-sensitive string.Compare
                            // replaces it, and an equal value leaves the row untouched, so its
                            // RowState does not change.
                            if (drDisplayedCustomField["UserFieldValue"].Equals(DBNull.Value))
                                drResultSetCustomField.Delete();
                            else if (!string.Compare(drResultSetCustomField["UserFieldValue"].ToString(), drDisplayedCustomField["UserFieldValue"].ToString(), false).Equals(0))
                                drResultSetCustomField["UserFieldValue"] = drDisplayedCustomField["UserFieldValue"].ToString();
                        }
                        else
                        {
                            // With no stored row, a new one is added only for a non-null value,
                            // keyed to the current Badge, Facility and CurrentObjectId; entering
                            // 42 for field 7 then creates one row with UserFieldID 7 and value
                            // "42".
                            if (!drDisplayedCustomField["UserFieldValue"].Equals(DBNull.Value))
                            {
                                DataRow newChild = dt.NewRow();
                                newChild["LastUpdated"] = System.DateTime.UtcNow;
                                newChild["caObjectID"] = Guid.NewGuid();
                                newChild["Badge"] = this.Badge;
                                newChild["facility"] = Facility;
                                newChild["PersonId"] = (Guid)CurrentObjectId;
                                newChild["UserFieldValue"] = drDisplayedCustomField["UserFieldValue"].ToString();
                                newChild["UserFieldID"] = Convert.ToInt32(drDisplayedCustomField["UserFieldId"]);
                                dt.Rows.Add(newChild);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Shunt

        public DataTable GetShuntLookupDataSet
        {
            get
            {
                // Goes through GetStaticTable, so in delayed mode each read runs mshuntlookup1 as
                // a query; null without a bundle.
                const string TablName = "mshuntlookup1";
                DataTable dt = null;
                if (this.WriteDataBundle != null)
                    dt = GetStaticTable(TablName);

                return dt;
            }
        }

        /// <summary>
        /// Checks for Shunt enabled of MShunt
        /// </summary>
        /// <param name="pShunt">The p shunt.</param>
        /// <param name="pShuntGroup">The p shunt group.</param>
        public bool ShuntActive(int pShunt, ref string pShuntGroup)
        {
            // In delayed mode a single mshuntbyid query decides the result and pShuntGroup is left
            // as passed in; otherwise the shunt lookup rows are scanned for ValueMember equal to
            // pShunt, and a match also fills pShuntGroup from DisplayMember. No match or a DBNull
            // Active gives false.
            bool active = false;

            if (DelayedLookups)
            {
                QueryParamList parameters = new QueryParamList();
                parameters.AddParam("ShuntId", DbType.Int32, pShunt);
                DataSet result = BaseController.GetResultSet("mshuntbyid", parameters);
                if (result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0 && result.Tables[0].Rows[0]["Active"] != System.DBNull.Value)
                    active = Convert.ToBoolean(result.Tables[0].Rows[0]["Active"]);
            }
            else
            {
                foreach (DataRow dr in this.GetShuntLookupDataSet.Rows)
                {
                    if (Convert.ToInt32(dr["ValueMember"]).Equals(pShunt))
                    {
                        if (dr["Active"] != System.DBNull.Value)
                            active = Convert.ToBoolean(dr["Active"]);

                        pShuntGroup = dr["DisplayMember"].ToString();
                        break;
                    }
                }
            }

            return active;
        }

        //Duplicate badge number check
        public bool BadgeExists(long pBadge, int pFacility, string pPiviBadge)
        {
            // Passed straight to ClientData; no controller state is used.
            return ClientData.BadgeExists(pBadge, pFacility, pPiviBadge);
        }

        public DataTable GetBadgeJoins
        {
            get
            {
                // Read directly from StaticData rather than through GetStaticTable, so
                // DelayedLookups never turns it into a query; null when the bundle or table is
                // absent.
                DataTable dtLookupTable = null;
                if (this.WriteDataBundle != null && this.WriteDataBundle.StaticData.Data.Tables.Count > 0)
                    dtLookupTable = this.WriteDataBundle.StaticData.Data.Tables["badgelookupjoin1"];

                return dtLookupTable;
            }
        }

        public DataTable GetPersonJoins
        {
            get
            {
                // Same direct StaticData read as GetBadgeJoins, for personlookupjoin1.
                DataTable dtLookupTable = null;
                if (this.WriteDataBundle != null && this.WriteDataBundle.StaticData.Data.Tables.Count > 0)
                    dtLookupTable = this.WriteDataBundle.StaticData.Data.Tables["personlookupjoin1"];

                return dtLookupTable;
            }
        }

        public DataTable GetAGByBadgeFacility
        {
            get
            {
                // This is the paging target of AddNewAccessGroupToLookup and
                // DeleteAccessGroupLookup, so rows they add or delete stay in this StaticData
                // table for the life of the bundle.
                DataTable dtLookupTable = null;
                if (this.WriteDataBundle != null && this.WriteDataBundle.StaticData.Data.Tables.Count > 0)
                    dtLookupTable = this.WriteDataBundle.StaticData.Data.Tables["agbybadgefacility1"];

                return dtLookupTable;
            }
        }


        public bool IsBadgingEnabled()
        {
            return false;
        }

        public int GetBadgingType()
        {
            return 0;
        }

        private void SetFieldMappings()
        {
            // Keys follow the field names used by PagedColumnsArray, EnabledText included rather
            // than Enabled.
            this.FieldMappings.Add("personID", PagedItemResultField.PersonnelPagedGridPersonIDCol);
            this.FieldMappings.Add("ItemName", PagedItemResultField.PersonnelPagedGridItemNameCol);
            this.FieldMappings.Add("Facility", PagedItemResultField.BadgeFacilityCol);
            this.FieldMappings.Add("Badge", PagedItemResultField.BadgeBadgeCol);
            this.FieldMappings.Add("LastUpdated", PagedItemResultField.PersonnelPagedGridLastUpdatedCol);
            this.FieldMappings.Add("LastName", PagedItemResultField.PersonnelLastNameCol);
            this.FieldMappings.Add("FrstName", PagedItemResultField.PersonnelFirstNameCol);
            this.FieldMappings.Add("ActvDate", PagedItemResultField.BadgeActiveDateCol);
            this.FieldMappings.Add("ExprDate", PagedItemResultField.BadgeExpireDateCol);
            this.FieldMappings.Add("EnabledText", PagedItemResultField.BadgeEnabledCol);

        }

        public Dictionary<string, PagedItemResultField> ResultFieldMappings
        {
            get { return this.resultFieldMappings; }
            set { this.resultFieldMappings = value; }
        }

        private void SetResultFieldMappings()
        {
            // Dictionary.Add throws ArgumentException for a key already present, so this can run
            // only once on a given dictionary; the keys match the field names in
            // PagedResultColumnsArray.
            this.ResultFieldMappings.Add("Facility", PagedItemResultField.BadgeFacilityCol);
            this.ResultFieldMappings.Add("Badge", PagedItemResultField.BadgeBadgeCol);
            this.ResultFieldMappings.Add("LastName", PagedItemResultField.PersonnelLastNameCol);
            this.ResultFieldMappings.Add("FrstName", PagedItemResultField.PersonnelFirstNameCol);
        }

        public override ColumnCollection PagedColumnsArray()
        {
            ColumnCollection columns = new ColumnCollection();
            // The eight captioned columns take positions 0 to 7 with localised captions; Enabled
            // is the only one whose second and third arguments differ.
            columns.AddColumn("person", "LastName", "LastName", 0, LanguageLoader.GetText("String_Last_Name"));
            columns.AddColumn("person", "FrstName", "FrstName", 1, LanguageLoader.GetText("String_First_Name"));
            columns.AddColumn("badge", "Facility", "Facility", 2, LanguageLoader.GetText("String_Facility"));
            columns.AddColumn("badge", "Badge", "Badge", 3, LanguageLoader.GetText("String_BadgeNo"));
            columns.AddColumn("badge", "Enabled", "EnabledText", 4, LanguageLoader.GetText("String_Enabled"));
            columns.AddColumn("badge", "ActvDate", "ActvDate", 5, LanguageLoader.GetText("PersonnelView_ActivationDate"));
            columns.AddColumn("badge", "ExprDate", "ExprDate", 6, LanguageLoader.GetText("String_ExpirationDate"));
            columns.AddColumn("badge", "LastUpdated", "LastUpdated", 7, LanguageLoader.GetText("String_Last_Edit"));
            // personID, the grid key from GetGridKeyFieldName, is added with position -1 and no
            // caption.
            columns.AddColumn("person", "personID", "personID", -1, null);
            return columns;
        }

        public ColumnCollection PagedResultColumnsArray()
        {
            ColumnCollection columns = new ColumnCollection();
            // The second argument carries the p. and b. prefixes, while the third keeps the bare
            // names used as ResultFieldMappings keys.
            columns.AddColumn("person", "p.LastName", "LastName", 0, LanguageLoader.GetText("String_Last_Name"));
            columns.AddColumn("person", "p.FrstName", "FrstName", 1, LanguageLoader.GetText("String_First_Name"));
            columns.AddColumn("badge", "b.Facility", "Facility", 2, LanguageLoader.GetText("String_Facility"));
            columns.AddColumn("badge", "b.Badge", "Badge", 3, LanguageLoader.GetText("String_BadgeNo"));
            return columns;
        }

        public bool IsBCValid(BusinessLayerClass businessLayerClass)
        {
            return false;
        }

        public DataTable BadgeCategories
        {
            get
            {
                // Null without a bundle, or when the WriteData set has no BadgeCategories table.
                if (this.WriteDataBundle != null)
                    return this.WriteDataBundle.WriteData.Data.Tables["BadgeCategories"];
                return null;
            }
        }

        public DataSet CheckDedicatedAG
        {
            get
            {
                // The checkDedicatedAG query runs once with the description "Badge " followed by
                // the number, so badge 1234 is looked up as "Badge 1234"; its error text is not
                // used.
                if (checkDedicatedAG == null)
                {
                    QueryParamList parameters = new QueryParamList();
                    parameters.AddParam("description", DbType.String, ("Badge " + Badge));
                    string errString = string.Empty;
                    checkDedicatedAG = ClientData.GetResultSet("checkDedicatedAG", parameters, ref errString);
                }
                return checkDedicatedAG;
            }
            set
            {
                checkDedicatedAG = value;
            }
        }

        public DataTable GetSupervisorLookup()
        {
            // Runs supervisorlookup for the current operator on every call; null when no data
            // comes back.
            DataTable retVal = null;
            QueryParamList parameters = new QueryParamList();

            parameters.AddParam("OperatorId", DbType.Guid, CurrentOperatorId);

            DataSet sp = ClientData.GetResultSet("supervisorlookup", parameters);

            if (MiscUtils.GotData(sp))
                retVal = sp.Tables[0];

            return retVal;
        }

        public bool CheckBadgeType(long badge, int facility)
        {
            // Checks the badge and facility given, not the controller's own, and returns true only
            // when the first row's BadgeType equals 3; no data gives false.
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("Badge", DbType.Int64, badge);
            parameters.AddParam("Facility", DbType.Int32, facility);
            DataSet badgeInfoByBadge = ClientData.GetResultSet("getbadgeinfobybadge", parameters);

            bool isAnonymousBadge = false;

            if (MiscUtils.GotData(badgeInfoByBadge))
                isAnonymousBadge = MiscUtils.CheckIntNull("BadgeType", badgeInfoByBadge.Tables[0].Rows[0]) == 3;

            return isAnonymousBadge;
        }

        /// <summary>
        /// This method will look at configured Badge formats where
        /// if configured format with 64 length with cardnumber length,cardnumber Offset = zero
        /// then consider as valid configuration else invalid
        /// </summary>
        /// <returns>true if found the valid configuration</returns>
        public bool CheckConfiguredBadgeFormat64Len()
        {
            DataSet badgeFormatDs = ClientData.GetBadgeFormats();
            // The first format with FmtLength 64 and both FmtCLen and FmtCOff equal to 0 ends the
            // scan with true; a 64 length with any other card length or offset does not count.
            bool isValidBadgeFormatConfiged = false;

            if (MiscUtils.GotData(badgeFormatDs))
            {
                foreach (DataRow badgeFmtDr in badgeFormatDs.Tables[0].Rows)
                {
                    int formatLen = MiscUtils.CheckIntNull("FmtLength", badgeFmtDr);
                    int cardLen = MiscUtils.CheckIntNull("FmtCLen", badgeFmtDr);
                    int cardOffset = MiscUtils.CheckIntNull("FmtCOff", badgeFmtDr);
                    if (formatLen == 64 && cardLen == 0 && cardOffset == 0)
                    {
                        isValidBadgeFormatConfiged = true;
                        break;
                    }
                }
            }
            return isValidBadgeFormatConfiged;
        }

        public DataTable GetAccessReaders()
        {
            // Readers are gathered over access group ids 1 through 16 into one table, keeping only
            // lock types that MobileCrendenttial.IsArchitechLock accepts and the first row seen
            // for each LockId; rows whose mapped lock type string is not listed below are then
            // dropped, and the rest are sorted by ReaderName.
            DataTable dtResult = new DataTable();
            for (int accessGroupID = 1; accessGroupID <= 16; accessGroupID++)
            {
                QueryParamList parameters = new QueryParamList();
                parameters.AddParam("AccessGroupID", DbType.Int16, accessGroupID);
                parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                DataSet dsReaders = ClientData.GetResultSet("GetAccessReaders", parameters);

                if (MiscUtils.GotData(dsReaders))
                {
                    // dtResult stays an empty table with no columns until a query returns data;
                    // its schema is then cloned from that result.
                    if (dtResult.Rows.Count == 0)
                        dtResult = dsReaders.Tables[0].Clone();

                    foreach (DataRow dr in dsReaders.Tables[0].Rows)
                    {
                        int lockType = 0;
                        // A LockType that does not parse leaves lockType at 0, and 0 is what gets
                        // tested.
                        int.TryParse(dr["LockType"].ToString(), out lockType);

                        if (MobileCrendenttial.IsArchitechLock(lockType))
                        {
                            // LockId is compared as quoted text, so a reader already kept under
                            // the same LockId from an earlier access group id is not added again.
                            DataRow[] architechReaders = dtResult.Select("LockId='" + dr["LockId"].ToString() + "'");

                            if (architechReaders.Length == 0)
                                dtResult.Rows.Add(dr.ItemArray);
                        }
                    }
                }
            }

            // Select() returns an array snapshot, so rows can be removed from dtResult inside this
            // loop without disturbing the enumeration.
            foreach (DataRow dr in dtResult.Select())
            {
                int lockType = 0;
                int.TryParse(dr["LockType"].ToString(), out lockType);

                LockTypeMapping mappedLockTypeEntity = AlarmLockToTallatraMapping.Instance.GetLockTypeMapping(lockType);

                // A lock type with no mapping becomes an empty string, matches no case and is
                // removed.
                string contLockType = mappedLockTypeEntity == null ? string.Empty : mappedLockTypeEntity.Input.LockTypeString;
                switch (contLockType)
                {
                    case "CN95_JT90":
                    case "CN90_JT90":
                    case "CN95_JT78":
                    case "CN90_JT78":
                    case "CN95_IS90":
                    case "CN90_IS90":
                    case "CN95_IS78":
                    case "CN90_IS78":
                    case "CN95_JT12":
                    case "CN90_JT12":
                    case "CN95_JTAB":
                    case "CN90_JTAB":
                    case "CN95_JT34":
                    case "CN90_JT34":
                    case "CN95_IS12":
                    case "CN90_IS12":
                    case "CN95_ISAB":
                    case "CN90_ISAB":
                    case "CN95_IS34":
                    case "CN90_IS34":
                        // continue keeps the row; every other value falls through to the Remove
                        // below.
                        continue;
                }
                dtResult.Rows.Remove(dr);
            }

            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                // Sorting goes through the DefaultView, and ToTable builds a new sorted table; an
                // empty result is returned unsorted.
                DataView dv = dtResult.DefaultView;
                dv.Sort = "ReaderName ASC";
                dtResult = dv.ToTable();
            }

            return dtResult;
        }

        public DataSet GetBadgeCustom()
        {
            // Runs badgecustom for the current person, badge, facility and operator on every call,
            // with no caching.
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("personid", DbType.Guid, CurrentObjectId);
            parameters.AddParam("badge", DbType.Int64, Badge);
            parameters.AddParam("facility", DbType.Int16, Facility);
            parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);

            return ClientData.GetResultSet("badgecustom", parameters);
        }

        public DataTable SetElevetorDoorType()
        {
            DataTable retVal = null;
            // The ElevetorDoorType static list has its DisplayMember column translated in place by
            // LanguageLoader using "List", and is then returned; a missing or empty list gives
            // null.
            DataTable dtLists = ClientData.GetStaticListResultSet("ElevetorDoorType");
            if (dtLists != null && dtLists.Rows.Count > 0)
            {
                LanguageLoader.TranslateTable(dtLists, "List", "DisplayMember");
                retVal = dtLists;
            }
            return retVal;
        }

        #endregion

        #region Calculate Schedule Count
        private DataTable GetModifiedTz(DataRow drAccGrp)
        {
            // Compares the sixteen columns Tz1 to Tz16 of one AccGrp row between their original
            // and current versions and returns a PnlRef, OriSchedule, ModiSchedule row for each
            // column that differs. For an Added row the original counts as 0, and DBNull on either
            // side also counts as 0; a Tz3 change from 7 to 9 on panel 5 gives (5, 7, 9), while an
            // unchanged Tz4 gives nothing.
            DataTable retVal = new DataTable();
            try
            {
                retVal.Columns.Add(new DataColumn("PnlRef", typeof(int)));
                retVal.Columns.Add(new DataColumn("OriSchedule", typeof(int)));
                retVal.Columns.Add(new DataColumn("ModiSchedule", typeof(int)));

                DataRow dr = null;
                for (int i = 1; i <= 16; i++)
                {
                    dr = retVal.NewRow();
                    dr["PnlRef"] = MiscUtils.CheckIntNull("PnlRef", drAccGrp);

                    dr["OriSchedule"] = 0;
                    dr["ModiSchedule"] = 0;
                    // An Added row has no Original version and reading it would throw, which is
                    // why that read is guarded.
                    if (drAccGrp.RowState != DataRowState.Added)
                    {
                        if (drAccGrp["Tz" + i.ToString(), DataRowVersion.Original] != DBNull.Value) dr["OriSchedule"] = Convert.ToInt32(drAccGrp["Tz" + i.ToString(), DataRowVersion.Original]);
                    }
                    if (drAccGrp["Tz" + i.ToString(), DataRowVersion.Current] != DBNull.Value) dr["ModiSchedule"] = Convert.ToInt32(drAccGrp["Tz" + i.ToString(), DataRowVersion.Current]);

                    // A row is built for every column, but only those whose two values differ are
                    // added to the table; the rest are left unattached.
                    if (MiscUtils.CheckIntNull("OriSchedule", dr) != MiscUtils.CheckIntNull("ModiSchedule", dr)) retVal.Rows.Add(dr);
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        /// <summary>
        /// Returns true when applying the pending Tz changes would push any listed panel over the
        /// schedule limit. Counts are adjusted only in the fetched result set, never saved. Any
        /// exception is passed on to the caller.
        /// </summary>
        public bool CheckScheduleExists(List<int> modifiedPnls)
        {
            bool retVal = false;
            try
            {
                // Each panel's assigned schedule counts are fetched fresh, so adjustments made for
                // one panel never carry over to the next.
                foreach (int pnlRef in modifiedPnls)
                {
                    QueryParamList parameters = new QueryParamList();
                    parameters.AddParam("pPanelNo", DbType.Int32, pnlRef);
                    DataSet result = ClientData.GetResultSet("GetAssignedSchedules", parameters);

                    if (MiscUtils.GotData(result))
                    {
                        // Only the first AccGrp row with this PnlRef is examined.
                        DataRow[] drAccGrps = this.WriteDataBundle.WriteData.Data.Tables["AccGrp"].Select("PnlRef=" + pnlRef);

                        if (drAccGrps != null && drAccGrps.Length > 0)
                        {
                            DataTable dtChanges = GetModifiedTz(drAccGrps[0]);
                            if (dtChanges != null && dtChanges.Rows.Count > 0)
                            {
                                foreach (DataRow drModified in dtChanges.Rows)
                                {
                                    // Example: panel 5 with schedule 7 counted once and a change
                                    // from 7 to 9 first drops schedule 7 to 0, which removes its
                                    // row, then finds no row for 9 and adds one with count 1, so
                                    // the number of distinct schedules stays the same.
                                    DataRow[] drs = result.Tables[0].Select("Schedule=" + MiscUtils.CheckNull("OriSchedule", drModified));
                                    //decrease the original schedule count
                                    if (drs != null && drs.Length > 0)
                                    {
                                        // The count never goes below 0, and a row that reaches 0
                                        // leaves the table, so the rows count only schedules still
                                        // in use.
                                        if (MiscUtils.CheckIntNull("CntSchAssigned", drs[0]) > 0) drs[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", drs[0]) - 1;

                                        if (MiscUtils.CheckIntNull("CntSchAssigned", drs[0]) == 0)
                                            result.Tables[0].Rows.Remove(drs[0]);
                                    }

                                    //increase the modified schedule count
                                    drs = result.Tables[0].Select("Schedule=" + MiscUtils.CheckNull("ModiSchedule", drModified));
                                    if (drs != null && drs.Length > 0) drs[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", drs[0]) + 1;
                                    else
                                    {
                                        DataRow nDataRow = result.Tables[0].NewRow();
                                        nDataRow["PnlRef"] = pnlRef;
                                        nDataRow["Schedule"] = MiscUtils.CheckNull("ModiSchedule", drModified);
                                        nDataRow["CntSchAssigned"] = 1;
                                        result.Tables[0].Rows.Add(nDataRow);
                                    }
                                }
                                //schedules used on the panel exceed the limit
                                if (result.Tables[0].Rows.Count > 254)
                                    retVal = true;
                            }
                        }
                    }
                }
            }
            catch (Exception) { throw; }

            return retVal;
        }

        /// <summary>
        /// Collects the distinct PnlRef values of added and modified AccGrp rows, without
        /// duplicates because of Union. Any exception is passed on to the caller.
        /// </summary>
        public List<int> GetModifiedPanels(DataTable dtAccGrp)
        {
            // Modified and Added PnlRef values are merged by Union, then Except removes any PnlRef
            // that also appears on an Unchanged row, so a panel still used by an unchanged row is
            // not returned; for example Modified {1, 2}, Added {2, 3} and Unchanged {3} give [1,
            // 2]. With no Unchanged rows the merged list comes back as is, and Field<int> throws
            // when a PnlRef is DBNull.
            List<int> modifiedPnls = new List<int>();
            List<int> unModifiedPnls = new List<int>();
            try
            {
                // GetChanges returns null when no row has the requested state, which each null
                // check covers before AsEnumerable is called.
                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Modified) != null)
                    modifiedPnls = modifiedPnls.Union(dtAccGrp.GetChanges(DataRowState.Modified).AsEnumerable().Select(s => s.Field<int>("PnlRef"))).ToList();

                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Added) != null)
                    modifiedPnls = modifiedPnls.Union(dtAccGrp.GetChanges(DataRowState.Added).AsEnumerable().Select(s => s.Field<int>("PnlRef"))).ToList();

                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Unchanged) != null)
                    unModifiedPnls = modifiedPnls.Except(dtAccGrp.GetChanges(DataRowState.Unchanged).AsEnumerable().Select(s => s.Field<int>("PnlRef"))).ToList();
                else
                    unModifiedPnls = modifiedPnls;
            }
            catch (Exception) { throw; }

            return unModifiedPnls;
        }
        #endregion
    }
}
