/*
 * Supplies the data lookups and forwarding members for the personnel view. It handles each badge's
 * dedicated access group, access group lookups, custom user-field values, shunt status and
 * static-data join tables. Most lookups read cached tables from bc's StaticData or WriteData, or
 * run named ClientData queries, and several choose between a query name and a lookup name
 * depending on DelayedLookups. Badge and Facility edits are copied into the badge access and
 * custom field rows. The public Call* and Get* members forward to protected members so an outside
 * owner can drive the view. Deleting a person removes each of their badges and, when privacy
 * settings are on, starts a timer that polls a global variable before sending a coded message
 * through a subscriber.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

using Telratix.Common;

using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using CardAccess.Settings;
using VelriRex.Logging;
using VelriRex.Languages;


namespace VelriRex.Personnel
{
    /// <summary>
    /// Summary description for Personnel.
    /// </summary>
    public partial class PersonnelView : PluginGridNoNameTabBase
    {
        /// <summary>
        /// Stored by CallSelectionChanged and read by LocalDeleteItem, which queries the badges of
        /// this person so it can delete each of them.
        /// </summary>
        private Guid CurrentSelectedPersonId { get; set; }

        /// <summary>
        /// Runs the "checkDedicatedAG" query once with the description "Badge " plus the badge
        /// number (badge 1042 gives "Badge 1042") and caches the result in checkDedicatedAG. Later
        /// reads return the cached set, so a caller that changes Badge has to assign null first for
        /// the query to run again with the new number.
        /// </summary>
        protected DataSet CheckDedicatedAG
        {
            get
            {
                if (checkDedicatedAG == null)
                {
                    QueryParamList paramList = new QueryParamList();
                    paramList.AddParam("description", DbType.String, "Badge " + Badge);
                    string pStatusDescription = string.Empty;
                    checkDedicatedAG = ClientData.GetResultSet("checkDedicatedAG", paramList, ref pStatusDescription);
                }
                return checkDedicatedAG;
            }
            set
            {
                checkDedicatedAG = value;
            }
        }

        /// <summary>
        /// Looks up the custom user-field table in the write dataset by CustomTableName;
        /// DataTableCollection's name indexer yields null when no such table is loaded, and the
        /// callers below test for that.
        /// </summary>
        private DataTable CustomTable()
        {
            return bc.WriteData.Data.Tables[CustomTableName];
        }

        /// <summary>
        /// Used for finding the next available access group number when checking if the badge's access groups can be replaced
        /// </summary>
        private int GetNextAccessGroupNo
        {
            // Makes a fresh ClientData call on every read, asking for the next AgrpNo key of
            // MAccGrp; nothing is cached here.
            get { return ClientData.GetNextPrimary("MAccGrp", "AgrpNo"); }
        }

        /// <summary>
        /// Removes the entry whose ValueMember equals pAccessGroupNo from the access group lookup,
        /// so that group is no longer offered for the badge. With paging the cached
        /// "agbybadgefacility1" static table is used. Otherwise the table named by
        /// AccessGroupLookupName is fetched with the current badge, facility and operator. A group
        /// number of zero or below leaves the table unchanged.
        /// </summary>
        private void DeleteAccessGroupLookup(int pAccessGroupNo, bool pNeedsPaging)
        {
            DataTable dt = null;
            if (pNeedsPaging)
            {
                dt = GetAGByBadgeFacility;
            }
            else
            {
                string lookupname = AccessGroupLookupName();
                // When no AGroupNo lookup field is configured, dt stays null and nothing is
                // removed.
                if (!string.IsNullOrEmpty(lookupname))
                {
                    QueryParamList pList = new QueryParamList();
                    pList.AddParam("Badge", DbType.Int64, Badge);
                    pList.AddParam("Facility", DbType.Int32, Facility);
                    pList.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    dt = GetStaticTable(lookupname, pList) as DataTable;
                }
            }
            if (dt != null && dt.Rows.Count > 0)
                if (pAccessGroupNo > 0)
                    foreach (DataRow row in dt.Rows)
                    {
                        // Rows already marked deleted are skipped, because reading a column of a
                        // deleted DataRow throws DeletedRowInaccessibleException.
                        if (row.RowState != DataRowState.Deleted)
                        {
                            if (System.Convert.ToInt32(row["ValueMember"]).Equals(pAccessGroupNo))
                            {
                                // Only the first matching row is deleted, and the break ends the
                                // scan. The loop does not go on over a collection that Delete may
                                // have just changed.
                                row.Delete();
                                row.EndEdit();
                                break;
                            }
                        }
                    }
        }

        /// <summary>
        /// determine the name of the lookup for access group data
        /// </summary>
        private string AccessGroupLookupName()
        {
            string lookupname = null;
            GuiFieldObj field = null;
            // Finds the AGroupNo field of the badge access table. With delayed lookups its
            // LookUpQuery name is returned, and otherwise its LookUp name, the same choice
            // GetLookupDataSet makes. The result is null when the field is not defined.
            field = (GuiFieldObj)bc.StaticData.GuiFieldList["AGroupNo", BadgeAccessTableName];
            // if we have a valid lookup field, determine its lookup
            if (field != null)
            {
                if (DelayedLookups)
                    lookupname = field.LookUpQuery;
                else
                    lookupname = field.LookUp;
            }
            return lookupname;
        }
        /// <summary>
        /// Every badge will have a dedicated access group where its
        /// timezone-based access group is changed to Access Group Access.
        /// </summary>
        private string GetDedicatedAccessGroupName
        {
            get
            {
                // Returns the Description of the first row of AccessGroupDataSet, or an empty
                // string when the set has no data or no rows.
                string pGroupName = string.Empty;
                DataSet ds = AccessGroupDataSet;
                if (MiscUtils.GotData(ds))
                {
                    DataTable dt = ds.Tables[0];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        pGroupName = dt.Rows[0]["Description"].ToString();
                    }
                }
                return pGroupName;
            }
        }

        /// <summary>
        /// Assigns null to AccessGroupDataSet before reading it back. When the table it returns is
        /// empty, adds one row holding a new caObjectId, PointAccess true, the given group number,
        /// the current UTC time and the given name. An existing row is left as it is, and the
        /// method returns null on every path.
        /// </summary>
        private string SetDedicatedAccessGroupName(string pGroupName, int pGroupNo)
        {
            AccessGroupDataSet = null;
            DataSet ds = AccessGroupDataSet;
            if (MiscUtils.GotTable(ds))
            {
                DataTable dt = ds.Tables[0];
                if (dt != null)
                {
                    if (dt.Rows.Count.Equals(0))
                    {
                        DataRow dr;
                        dr = dt.NewRow();
                        dr["caObjectId"] = Guid.NewGuid();
                        dr["PointAccess"] = true;
                        // The row is added before aGrpNo, LastUpdated and Description are set
                        // through dt.Rows[0]. Because the table was empty, index 0 is the row just
                        // added.
                        dt.Rows.Add(dr);
                        dt.Rows[0]["aGrpNo"] = pGroupNo;
                        dt.Rows[0]["LastUpdated"] = DateTime.UtcNow;
                        dt.Rows[0]["Description"] = pGroupName;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// only save dedicated access group AFTER owner tab is saved,
        /// but, BEFORE badge data retrieval.
        /// 
        /// It's easier to just delete and recreate the AGBadge table row.
        /// </summary>
        private string SaveDedicatedAccessGroupName()
        {
            string pStatusDescription = string.Empty;
            // Runs only when checkDuplicatDedicatedAG is set and the dedicated group set holds
            // data; otherwise the empty status string is returned and nothing is saved.
            if (checkDuplicatDedicatedAG && MiscUtils.GotData(AccessGroupDataSet))
            {
                DataTable dt = AccessGroupDataSet.Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Copies the name typed in txtAccessGroupName into the row. A row created by
                    // SetDedicatedAccessGroupName keeps the Added state after this edit, and that
                    // state is the first argument, so ClientData can tell a new group from a
                    // renamed one.
                    dt.Rows[0]["Description"] = txtAccessGroupName.Text;
                    dt.Rows[0].EndEdit();
                    pStatusDescription = ClientData.SetDedicatedAccessGroupName(dt.Rows[0].RowState == DataRowState.Added, MiscUtils.CheckNull("Description", dt.Rows[0]), MiscUtils.CheckIntNull("aGrpNo", dt.Rows[0]));
                    // An empty status means the save succeeded, and only then is the cached set
                    // cleared; on failure the edited row stays and the status text goes back to
                    // the caller.
                    if (string.IsNullOrEmpty(pStatusDescription))
                    {
                        AccessGroupDataSet = null;
                    }
                }
            }
            return pStatusDescription;
        }

        /// <summary>
        /// Runs "dedicatedaccessgrid" for the current operator on every read and returns its first
        /// table, or null when the result has no tables.
        /// </summary>
        private DataTable GetDedicatedAccessDataSet
        {
            get
            {
                DataTable retDedicatedAccessDataTable = null;
                string pQueryName = "dedicatedaccessgrid";
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);

                DataSet retDedicatedAccessDataSet = ClientData.GetResultSet(pQueryName, paramList);

                if (retDedicatedAccessDataSet != null && retDedicatedAccessDataSet.Tables.Count > 0)
                {
                    retDedicatedAccessDataTable = retDedicatedAccessDataSet.Tables[0];
                }
                return retDedicatedAccessDataTable;
            }
        }
        /// <summary>
        /// Runs "accessgroupquery" for one access group number, with no caching, and returns the
        /// first table or null.
        /// </summary>
        private DataTable GetAccessGroupData(int pAccessGroupNo)
        {
            DataTable retTable = null;
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("AgNo", DbType.Int32, pAccessGroupNo);
            DataSet ds = ClientData.GetResultSet("accessgroupquery", paramList);
            if (ds != null && ds.Tables.Count > 0)
            {
                retTable = ds.Tables[0];
            }
            return retTable;
        }

        /// <summary>
        /// Returns the "AccGrp" table of the write dataset, or null if that table is not loaded.
        /// </summary>
        private DataTable GetAccessGroupDetail
        {
            get { return bc.WriteData.Data.Tables["AccGrp"]; }
        }

        #region Lookup use
        /// <summary>
        /// one unified place to get a table with either a StaticData
        /// query or a lookup, depending upon whether we're using delayed lookups or not.
        /// </summary>
        private DataTable GetLookupDataSet(string pQueryName, string pLookupName)
        {
            // With bc present, DelayedLookups picks the name passed to GetStaticTable: true uses
            // pQueryName, false uses pLookupName. Without bc the cached result set of pQueryName
            // is always used, whatever DelayedLookups is.
            DataTable retDataSet = null;

            if (bc != null)
            {
                string query = this.DelayedLookups ? pQueryName : pLookupName;
                retDataSet = GetStaticTable(query);
            }
            else
            {
                retDataSet = CommonUtils.GetCachedResultSet(pQueryName);
            }

            return retDataSet;
        }

        #endregion

        private void UpdateBadgeFields(Int64 pBadge)
        {
            // Acts only when the badge number really changes. It sets badgeNumberChanged and
            // rewrites the Badge column of the badge access and custom field rows, so those child
            // rows carry the new number when the view is saved.
            if (!Badge.Equals(pBadge))
            {
                Badge = pBadge;
                badgeNumberChanged = true;
                UpdateBadgeTables(pBadge, "Badge", BadgeAccessTable());
                UpdateBadgeTables(pBadge, "Badge", CustomTable());
            }
        }
        /// <summary>
        /// Works like UpdateBadgeFields for the Facility column, but sets no change flag.
        /// </summary>
        private void UpdateFacilityFields(int pFacility)
        {
            if (!Facility.Equals(pFacility))
            {
                Facility = pFacility;
                UpdateBadgeTables(pFacility, "Facility", BadgeAccessTable());
                UpdateBadgeTables(pFacility, "Facility", CustomTable());
            }
        }

        /// <summary>
        /// For every row not marked deleted, writes pValue when the column is DBNull or its text
        /// differs, using a case-sensitive compare. Values compare by ToString, so a value of 17
        /// and a stored 17 count as equal and the row is not modified. A null or empty table is
        /// left alone.
        /// </summary>
        private void UpdateBadgeTables(object pValue, string pColName, DataTable dt)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        bool dirty = dr[pColName] == DBNull.Value;
                        if (!dirty)
                        {
                            dirty = !String.Compare(pValue.ToString(), dr[pColName].ToString(), false).Equals(0);
                        }
                        if (dirty)
                        {
                            dr[pColName] = pValue;
                            EndEdit();
                        }
                    }
                }
            }
        }

        #region Custom Tabs
        /// <summary>
        /// Prefers the "persontabs1" table from static data. If bc is null or that table is
        /// missing, it runs the "persontabs" query and takes its first table, and returns null when
        /// neither gives data.
        /// </summary>
        private DataTable GetCustomFieldTabs
        {
            get
            {
                DataTable dt = null;
                if (bc != null)
                {
                    dt = bc.StaticData.Data.Tables["persontabs1"];
                }
                if (dt == null)
                {
                    DataSet ds = ClientData.GetResultSet("persontabs");
                    if (MiscUtils.GotData(ds))
                    {
                        dt = ds.Tables[0];
                    }
                }
                return dt;
            }
        }

        /// <summary>
        /// Loads every user field definition, keeps those whose userfieldtabid equals tabid (tab 3
        /// gives the filter "userfieldtabid = 3"), and copies them to a new table. It fills that
        /// table with the current badge's values. The result is null when the query returns no
        /// data, and an empty table when the tab has no fields.
        /// </summary>
        private DataTable BadgeCustomData(int tabid)
        {
            DataSet ds = ClientData.GetResultSet("userfielddef");
            DataTable dtNew = null;
            if (MiscUtils.GotData(ds))
            {
                DataTable dt = ds.Tables[0];
                if (dt != null)
                {
                    DataView dv = new DataView(dt,
                            "userfieldtabid = " + tabid.ToString(),
                            null, DataViewRowState.CurrentRows);
                    if (dv != null)
                    {
                        dtNew = dv.ToTable();
                        if (dtNew.Rows.Count > 0)
                        {
                            PopulateCustomFieldsDataSet(dtNew);
                        }
                    }
                }
            }
            return dtNew;
        }

        /// <summary>
        /// For each definition with a userFieldID, copies UserFieldValue from the first
        /// custom-table row with the same ID. Definitions the badge has no value for are cleared,
        /// so no value stays behind from an earlier use of the table.
        /// </summary>
        private void PopulateCustomFieldsDataSet(DataTable badgeCustomData)
        {
            DataTable dt = CustomTable();
            if (dt != null && badgeCustomData != null)
            {
                foreach (DataRow dr in badgeCustomData.Rows)
                {
                    if (!dr["userFieldID"].Equals(DBNull.Value))
                    {
                        int found = System.Convert.ToInt32(dr["userFieldID"]);
                        DataRow[] rows = dt.Select("userFieldID=" + found.ToString());
                        if (rows.Length != 0)
                        {
                            DataRow row = rows[0];
                            dr["UserFieldValue"] = row["UserFieldValue"].ToString();
                        }
                        else
                        {
                            dr["UserFieldValue"] = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes edited definitions back into the custom table, the reverse of
        /// PopulateCustomFieldsDataSet. An existing row whose new value is DBNull is deleted. An
        /// existing row is updated only when the text differs ignoring case, so "abc" and "ABC"
        /// leave the row unchanged. A field with no row gets a new row only if it has a value.
        /// </summary>
        private void UpdateCustomFieldsDataSet(DataTable pDataTable)
        {
            DataTable dt = CustomTable();
            if (dt != null && pDataTable != null)
            {
                foreach (DataRow dr in pDataTable.Rows)
                {
                    if (!dr["userFieldID"].Equals(DBNull.Value))
                    {
                        int found = System.Convert.ToInt32(dr["userFieldID"]);
                        DataRow[] rows = dt.Select("userFieldID=" + found.ToString());
                        if (rows.Length != 0)
                        {
                            DataRow row = rows[0];
                            if (dr["UserFieldValue"].Equals(DBNull.Value))
                            {
                                row.Delete();
                            }
                            else if (!String.Compare(row["UserFieldValue"].ToString(), dr["UserFieldValue"].ToString(), true).Equals(0))
                                row["UserFieldValue"] = dr["UserFieldValue"].ToString();
                        }
                        else
                        {
                            // Only a field that has a value creates a row, so leaving a field
                            // blank for a badge that never had a value adds nothing.
                            if (!dr["UserFieldValue"].Equals(DBNull.Value))
                            {
                                DataRow drNew = dt.NewRow();
                                drNew["LastUpdated"] = DateTime.UtcNow;
                                drNew["caObjectID"] = Guid.NewGuid();
                                drNew["Badge"] = Badge;
                                drNew["facility"] = Facility;
                                // The person id comes from the first row of the write dataset's
                                // "badge" table, so that table must hold a row whenever a new
                                // custom value is added.
                                drNew["PersonId"] = bc.WriteData.Data.Tables["badge"].Rows[0]["PersonID"].ToString();
                                drNew["UserFieldValue"] = dr["UserFieldValue"].ToString();
                                drNew["UserFieldID"] = System.Convert.ToInt32(dr["UserFieldId"]);
                                dt.Rows.Add(drNew);
                            }
                        }
                    }
                }
            }
        }
        #endregion Custom Tabs

        #region ShuntLookup
        /// <summary>
        /// Returns the "mshuntlookup1" static table, or null when there is no bc to read it from.
        /// </summary>
        private DataTable GetShuntLookupDataSet
        {
            get
            {
                string lookupname = "mshuntlookup1";
                DataTable dt = null;
                if (bc != null)
                {
                    dt = GetStaticTable(lookupname);
                }
                return dt;
            }
        }

        #endregion

        #region Misc
        /// <summary>
        /// With delayed lookups, queries the one shunt by id and returns its Active flag;
        /// pShuntGroup is not touched in that branch. Otherwise it scans the shunt lookup for a
        /// matching ValueMember, treats DBNull Active as false and sets pShuntGroup from
        /// DisplayMember. An unknown shunt returns false and leaves pShuntGroup as passed.
        /// </summary>
        private bool ShuntActive(int pShunt, ref string pShuntGroup)
        {
            bool retVal = false;
            if (DelayedLookups)
            {
                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("ShuntId", DbType.Int32, pShunt);
                DataSet ds = ClientData.GetResultSet("mshuntbyid", paramList);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    retVal = MiscUtils.CheckBooleanNull("Active", ds.Tables[0].Rows[0]);
                }
            }
            else
            {
                foreach (DataRow row in GetShuntLookupDataSet.Rows)
                {
                    if (System.Convert.ToInt32(row["ValueMember"]).Equals(pShunt))
                    {
                        if (!row["Active"].Equals(DBNull.Value))
                        {
                            retVal = System.Convert.ToBoolean(row["Active"]);
                        }
                        pShuntGroup = row["DisplayMember"].ToString();
                        break;
                    }
                }
            }
            return retVal;
        }

        private bool BadgeExists(Int64 pBadge, int pFacility, string PIVBadge)
        {
            // The PIV badge value goes to ClientData along with the badge and facility, so the
            // existence check covers all three.
            return ClientData.BadgeExists(pBadge, pFacility, PIVBadge);
        }

        /// <summary>
        /// Returns the "badgelookupjoin1" static table, or null when bc is null or its static data
        /// has no tables.
        /// </summary>
        private DataTable GetBadgeJoins
        {
            get
            {
                DataTable dt = null;
                if (bc != null && bc.StaticData.Data.Tables.Count > 0)
                {
                    dt = bc.StaticData.Data.Tables["badgelookupjoin1"];
                }
                return dt;
            }
        }

        /// <summary>
        /// Returns the "personlookupjoin1" static table, with the same null cases as GetBadgeJoins.
        /// </summary>
        private DataTable GetPersonJoins
        {
            get
            {
                DataTable dt = null;
                if (bc != null && bc.StaticData.Data.Tables.Count > 0)
                {
                    dt = bc.StaticData.Data.Tables["personlookupjoin1"];
                }
                return dt;
            }
        }

        /// <summary>
        /// Returns the "agbybadgefacility1" static table that DeleteAccessGroupLookup edits when
        /// paging, or null when bc is null or no static tables are loaded.
        /// </summary>
        private DataTable GetAGByBadgeFacility
        {
            get
            {
                DataTable dt = null;
                if (bc != null && bc.StaticData.Data.Tables.Count > 0)
                {
                    dt = bc.StaticData.Data.Tables["agbybadgefacility1"];
                }
                return dt;
            }
        }

        private bool IsBadgingEnabled()
        {
            return ClientData.UseBadging();
        }

        private int GetBadgingType()
        {
            return ClientData.BadgingOption();
        }
        #endregion

        /// <summary>
        /// Returns the "BadgeCategories" table of the write dataset; it reads bc directly, without
        /// the null check the static-data getters above make.
        /// </summary>
        private DataTable BadgeCategories
        {
            get
            {
                return bc.WriteData.Data.Tables["BadgeCategories"];
            }
        }

        /// <summary>
        /// for lookup table of the threat levels
        /// </summary>
        private DataTable ThreatLevelSelect
        {
            get
            {
                // Returns the first table of the "ThreatLevelSelect" source through GetTableZero.
                return GetTableZero("ThreatLevelSelect");
            }
        }

        public DataTable Data
        {
            get { return data; }
            set { data = value; }
        }

        #region "Members"

        /// <summary>
        /// These getters give outside callers read-only access to protected settings of the view
        /// and its base class; each only returns the named member.
        /// </summary>
        public bool GetShowEventsContextMenu
        {
            get { return this.ShowEventsContextMenu; }
        }

        public string GetBadgeColumn
        {
            get { return this.BadgeColumn; }
        }

        public string GetFacilityColumn
        {
            get { return this.FacilityColumn; }
        }

        public bool GetListPagingLegacyMode
        {
            get { return this.ListPagingLegacyMode; }
        }

        public bool GetLoadDataInGrid
        {
            get { return this.LoadDataInGrid; }
        }

        public bool GetCustomDelete
        {
            get { return this.CustomDelete; }
        }

        public ShowEventType GetShowEventFormType
        {
            get { return this.ShowEventFormType; }
        }
        public System.Windows.Forms.Control GetControlToFocus
        {
            get { return ControlToFocus; }
        }
        public string GetScreenName
        {
            get { return this.ScreenName; }
        }

        public string GetSecurityScreenName
        {
            get { return this.SecurityScreenName; }
        }

        public bool GetDelayedLookups
        {
            get { return this.DelayedLookups; }//readonly 
        }

        public System.Windows.Forms.Control  GetFirstControlToFocus
        {
            get { return this.FirstControlToFocus; }//readonly 
        }

        public string GetGetEditorCaption
        { get { return GetEditorCaption; } }
        public string GetGetDataItemName
        { get { return GetDataItemName; } }

        #endregion

        #region "Methods"

        /// <summary>
        /// Each Call* method forwards in one line to a protected member, so an owning object can
        /// drive loading, editing, saving and deleting of the view; none adds logic of its own.
        /// </summary>
        public System.Collections.ArrayList CallHideColumnsArray()
        {
            return HideColumnsArray();
        }

        public void CallSetButtonState(bool pEdit)
        {
            SetButtonState(pEdit);
        }

        public void CallInternalDisableControls()
        {
            InternalDisableControls();
        }

        public void CallOnVisibleChanged(EventArgs e)
        {
            // The call names base explicitly, so it runs the base class OnVisibleChanged and skips
            // any override this class declares.
            base.OnVisibleChanged(e);
        }

        public void CallSetLanguageResource()
        {
            SetLanguageResource();
        }

        public void CallSetDataBindings()
        {
            SetDataBindings();
        }

        public void CallHideColumns()
        {
            HideColumns();
        }

        public void CallGetPrimaryKeys()
        {
            GetPrimaryKeys();
        }

        public void CallPreAddNewToView()
        {
            PreAddNewToView();
        }

        public void CallPostAddNewToView()
        {
            PostAddNewToView();
        }

        public void CallPostSave()
        {
            PostSave();
        }

        public void CallDeleteFromView()
        {
            DeleteFromView();
        }

        public void CallUpdateChangesMadeControls()
        {
            UpdateChangesMadeControls();
        }

        public void ClearCurrentObjectId()
        {
            // Clearing to Guid.Empty leaves the view with no current object until another id is
            // loaded.
            CurrentObjectId = Guid.Empty;
        }

        public bool CallLoadObjectFromId(Guid pObjectId)
        {
            return LoadObjectFromId(pObjectId);
        }

        public bool CallSaveChanges()
        {
            return SaveChanges();
        }

        public bool CallCancelChanges()
        {
            return CancelChanges();
        }

        public void  CallRefreshStaticData(string pLookup)
        {
            RefreshStaticData(pLookup);
        }

        public QueryParamList CallGetParameters(Guid pObjectId)
        {
            return GetParameters(pObjectId);
        }

        public Guid CallCreateNewDevice()
        {
            return CreateNewDevice();
        }

        public void CallSetFieldMappings()
        {
            SetFieldMappings();
        }

        public ColumnCollection CallPagedColumnsArray()
        {
            return PagedColumnsArray();
        }

        void btnShowAll_Click(object sender, EventArgs e)
        {
            // findingAll is set before SetupFind runs, so SetupFind runs on every click.
            findingAll = true;
            if (findingAll)
            {
                SetupFind();
            }
            else
            {
                this.rbAll.Checked = true;
            }
        }

        public void CallSetupControlsForEdit()
        {
            // Sets up the editing controls with EditModeType.None.
            SetupControlsForEdit(EditModeType.None);
        }

        /// <summary>
        /// Handles the batch modify menu item. It finds the combo editor the context menu was
        /// opened from and maps its name to a batch modify type. If that combo shows a value,
        /// BatchModifyForm runs for the selected id and display text.
        /// </summary>
        private void mnuBatchModify_Click(object sender, EventArgs e)
        {
            SingleFieldBatchModifyType BatchModifyType = SingleFieldBatchModifyType.None;

            ToolStripItem menuItem = sender as ToolStripItem;
            if (menuItem != null)
            {
                ContextMenuStrip owner = menuItem.Owner as ContextMenuStrip;
                if (owner != null)
                {
                    // The menu may be opened over the inner control of a PagingComboEditor, so its
                    // parent is tried first and then the source control itself.
                    PagingComboEditor cboSelectedValue = owner.SourceControl.Parent as PagingComboEditor;
                    if (cboSelectedValue == null)
                    {
                        cboSelectedValue = owner.SourceControl as PagingComboEditor;
                    }
                    if (cboSelectedValue != null)
                    {
                        switch (cboSelectedValue.Name)
                        {
                            case "cboLocation":
                                BatchModifyType = SingleFieldBatchModifyType.Location;
                                break;

                            case "cboDepartment":
                                BatchModifyType = SingleFieldBatchModifyType.Department;
                                break;

                            case "cboCompanyID":
                                BatchModifyType = SingleFieldBatchModifyType.Company;
                                break;
                            case "cboSupervisor":
                                // A supervisor combo only shows a warning; BatchModifyType stays
                                // None, so no batch runs for it.
                                ShowMessage(LanguageLoader.GetText("PersonnelView_BatchModifySupervisorWarning"));
                                break;
                        }
                        if (string.IsNullOrEmpty(cboSelectedValue.Text))
                        {
                            return;
                        }
                        else if (!BatchModifyType.Equals(SingleFieldBatchModifyType.None))
                        {
                            string pStatusDescription = string.Empty;
                            // When the form reports success, the status text it returns replaces
                            // the combo text.
                            if (BatchModifyForm.Execute(BatchModifyType, System.Convert.ToInt32(cboSelectedValue.Value), cboSelectedValue.Text, ref pStatusDescription))
                            {
                                cboSelectedValue.Text = pStatusDescription;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like mnuBatchModify_Click to find the combo and its type, then asks for
        /// confirmation. The dialog title is built from "String_BatchModify" and "String_" plus the
        /// type name, for example "String_Location", and Cancel is the default button.
        /// </summary>
        private void mnuBatchDelete_Click(object sender, EventArgs e)
        {
            SingleFieldBatchModifyType BatchModifyType = SingleFieldBatchModifyType.None;

            ToolStripItem menuItem = sender as ToolStripItem;
            if (menuItem != null)
            {
                ContextMenuStrip owner = menuItem.Owner as ContextMenuStrip;
                if (owner != null)
                {
                    PagingComboEditor cboSelectedValue = owner.SourceControl.Parent as PagingComboEditor;
                    if (cboSelectedValue == null)
                    {
                        cboSelectedValue = owner.SourceControl as PagingComboEditor;
                    }
                    if (cboSelectedValue != null)
                    {
                        switch (cboSelectedValue.Name)
                        {
                            case "cboLocation":
                                BatchModifyType = SingleFieldBatchModifyType.Location;
                                break;

                            case "cboDepartment":
                                BatchModifyType = SingleFieldBatchModifyType.Department;
                                break;

                            case "cboCompanyID":
                                BatchModifyType = SingleFieldBatchModifyType.Company;
                                break;
                            case "cboSupervisor":
                                ShowMessage(LanguageLoader.GetText("PersonnelView_BatchModifySupervisorWarning"));
                                break;
                        }
                        if (string.IsNullOrEmpty(cboSelectedValue.Text))
                        {
                            return;
                        }
                        else if (!BatchModifyType.Equals(SingleFieldBatchModifyType.None))
                        {
                            string pStatusDescription = string.Empty;
                            if (MessageBox.Show(LanguageLoader.GetText("BatchModify_Warning_Text"), LanguageLoader.GetText("String_BatchModify")
                                + " " + LanguageLoader.GetText("String_" + BatchModifyType.ToString()), MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                            {
                                // The view is marked as changed before the batch call, whether or
                                // not that call later succeeds.
                                SetChangesMade();
                                // An empty return from SingleFieldBatchModify means success, and
                                // the combo text is then cleared.
                                if (string.IsNullOrEmpty(ClientData.SingleFieldBatchModify(BatchModifyType, System.Convert.ToInt32(cboSelectedValue.Value), pStatusDescription)))
                                {
                                    cboSelectedValue.Text = "";
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #region "Data Access"

        /// <summary>
        /// Overridden from base. Handles specific delete logic
        /// </summary>
        /// <returns>Success value</returns>
        protected override bool DeleteItem()
        {
            // Runs the batch delete of all the person's badges. Only on success is the grid
            // refreshed and the privacy notification started; a failure returns false with no
            // refresh.
            bool result = LocalDeleteItem();
            if (result)
            {
                if (this.LastSearchType == PersonnelSearchType.BadgeInBadgeRange && !string.IsNullOrEmpty(this.badgeRange))
                {
                    // Data has been deleted we need to refresh the grid but since we are grid binded to datatable the datasource will not reload the values for deleted item held it agent accept changes.
                    // we need to refind data based on badge range after delete is successful. so that deleted badges wont be loaded in grid.
                    if (!this.FindPersonnel(PersonnelSearchType.BadgeInBadgeRange, this.badgeRange, true) && this.OwnerClearDataSetGrid != null)
                    { 
                        // The owner's grid is cleared only when the repeated badge-range search
                        // fails to find anything.
                        this.OwnerClearDataSetGrid(); 
                    }
                }
                else if (this.OwnerRefreshGrid != null)
                {
                    this.OwnerRefreshGrid();
                }
                // Runs only after a successful delete, so a failed delete never starts the privacy
                // timer.
                NotifyPrivacyDeletion();
            }
            return result;
        }

        /// <summary>
        /// Deletes all badges of the selected person
        /// </summary>
        /// <returns>Success value</returns>
        protected bool LocalDeleteItem()
        {
            // The ClientData language id is set from the culture stored in the registry before any
            // query or delete runs.
            ClientData.SetLanguageId(LanguageHelper.GetRegCulture("SOFTWARE\\Contoso Systems\\CardAccess\\1.0"));
            string pStatusDescription = null;
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("personid", DbType.Guid, CurrentSelectedPersonId);
            paramList.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            // One query lists all badges of the selected person for the current operator; the same
            // result feeds the supervisor check and the delete loop below.
            DataSet IsSupervisorOrSuperset = ClientData.GetResultSet("badgegrid", paramList, ref pStatusDescription);
            // Only the first badge row is checked for the Supervisor flag. The warning does not
            // stop the deletion, because the loop below runs whenever the query returned no error.
            if (MiscUtils.GotData(IsSupervisorOrSuperset) && MiscUtils.CheckBooleanNull("Supervisor", IsSupervisorOrSuperset.Tables["badgegrid"].Rows[0]))
            {
                ShowWarning(LanguageLoader.GetText("Warning_Supervisor_Delete"), MessageBoxButtons.OK);
            }
            if (string.IsNullOrEmpty(pStatusDescription))
            {
                // Badge and Facility are set on the view before each call because
                // InternalDeleteItem works on the current badge. Only a failure text is stored in
                // pStatusDescription, so a later successful badge cannot hide an earlier failure.
                foreach (DataRow row in IsSupervisorOrSuperset.Tables["badgegrid"].Rows)
                {
                    Badge = MiscUtils.CheckInt64Null("Badge", row);
                    Facility = MiscUtils.CheckIntNull("Facility", row);
                    string badgeStatus = InternalDeleteItem(CurrentObjectId);
                    if (!string.IsNullOrEmpty(badgeStatus))
                        pStatusDescription = badgeStatus;
                }
            }
            if (!string.IsNullOrEmpty(pStatusDescription))
            {
                ShowMessage(pStatusDescription);
            }
            // The result is true only when the query succeeded and no badge reported a failure.
            return string.IsNullOrEmpty(pStatusDescription);
        }

        /// <summary>
        /// Remembers the person and loads their badges, converting the UTC edit, activation and
        /// expiration columns. When the view was opened through ViewRecordEventArgs, the row
        /// matching the requested badge and facility is preselected. The args are then dropped once
        /// the person has any badge, so later selections use the grid's own selection.
        /// </summary>
        public void CallSelectionChanged(Guid currentSelectedObjectId)
        {
            this.CurrentSelectedPersonId = currentSelectedObjectId;
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("personid", DbType.Guid, currentSelectedObjectId);
            paramList.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            string pStatusDescription = string.Empty;
            DataSet ds = ClientData.GetResultSet("badgegrid", paramList, ref pStatusDescription);
            if (string.IsNullOrEmpty(pStatusDescription))
            {
                ConvertUTCLastEdit(ds);
                ConvertBadgeActExpUTC(ds);
                string retObjectId = string.Empty;
                if (this.caEventArgs != null && this.caEventArgs is VelriRex.Plugin.Interface.ViewRecordEventArgs)
                {
                    VelriRex.Plugin.Interface.ViewRecordEventArgs args = (VelriRex.Plugin.Interface.ViewRecordEventArgs)caEventArgs;
                    // The requested badge and facility are put straight into the filter text,
                    // giving for example "Badge = 1042 AND Facility =7".
                    DataRow[] rows = ds.Tables[0].Select("Badge = " + args.Badge + " AND Facility =" + args.Facility);
                    if (rows != null && rows.Length > 0)
                    {
                        retObjectId = MiscUtils.CheckNull("caObjectId", rows[0]);
                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        caEventArgs = null;
                    }
                }
                else
                {
                    retObjectId = caGrid.CurrentSelectedObjectId.ToString();
                }
                // When no badge object id was found, the person's id is used as BadgeObjectId.
                BadgeObjectId = Guid.Parse(string.IsNullOrEmpty(retObjectId) ? currentSelectedObjectId.ToString() : retObjectId);
                caGrid.SetupDataGrid(ds, retObjectId);
                caGrid.Text = LanguageLoader.GetText("PersonnelView_BadgesForSelected_Badgeholder");
                caGrid.FormatDate("Expiration Date");
                caGrid.FormatDate("Activation Date");
                caGrid.FormatDate("Last Edit");
                fieldSecurityComponent.ApplySubPrivilegeLevelSecurity();
            }
            else
            {
                PluginBase.ShowMessage(pStatusDescription);
            }
        }
        #endregion

        /// <summary>
        /// Counts timer ticks while waiting for the privacy start flag. At the 10-second interval
        /// the timer gives up after the 31st tick, roughly 310 seconds.
        /// </summary>
        int _privacyNotifyTimeout = 0;

        /// <summary>
        /// On each tick, reads the global variable named
        /// "&lt;MachineName&gt;_DELETE_PRIVACY_START". When it is "true" in any letter case, the
        /// timer stops and one coded message is sent through the subscriber, which is created once
        /// and reused. The subscriber is activated only for the send and deactivated after it.
        /// </summary>
        private void privacyNotifyTimer_Tick(object sender, EventArgs e)
        {
            string value = null;
            const string query_key = "{0}_DELETE_PRIVACY_START";

            if (ClientData.GetGlobalVariable(String.Format(query_key, Constants.MachineName), ref value).ToLower().Equals("true"))
            {
                _privacyNotifyTimeout = 0;
                privacyNotifyTimer.Enabled = false;

                if (subscriber == null)
                {
                    subscriber = new Messaging.SubscriberObject("CardAccess_Personnel");
                }
                if (subscriber != null && subscriber.Active == false)
                {
                    subscriber.Active = true;
                }
                if (subscriber != null && subscriber.Active)
                {
                    Messaging.caCodedMessageData caData = new Messaging.caCodedMessageData();
                    caData.CodedMessageId = 200001;
                    caData.CodedMessageStr = "*";
                    subscriber.SendToServer(1234, "", caData);
                    subscriber.Active = false;
                }
            }
            // The counter goes up on every tick, including the one that found the flag, which
            // resets it to 0 first and leaves it at 1.
            _privacyNotifyTimeout++;
            if (_privacyNotifyTimeout > 30)
            {
                _privacyNotifyTimeout = 0;
                privacyNotifyTimer.Enabled = false;
                if (Log != null)
                {
                    Log.ErrorFormat("privacyNotifyTimer_Tick: Privacy Global variable update timeout...");
                }
            }
        }
        /// <summary>
        /// Notify service to update privacy event for credential deletion
        /// </summary>
        private void NotifyPrivacyDeletion()
        {
            // Nothing happens when privacy settings are disabled.
            if (!ClientData.EnablePrivacySettings())
            {
                return;
            }
            try
            {
                // The timer is created and its handler attached only once; later deletions only
                // re-enable it, so the handler is never attached twice.
                if (privacyNotifyTimer == null)
                {
                    privacyNotifyTimer = new Timer();
                    privacyNotifyTimer.Tick += privacyNotifyTimer_Tick;
                    // Interval of 10000 ms, one poll every 10 seconds.
                    privacyNotifyTimer.Interval = 10000;
                }
                if (privacyNotifyTimer != null)
                {
                    // Any exception here is caught and ignored below, so a timer problem cannot
                    // change the result DeleteItem returns.
                    privacyNotifyTimer.Enabled = true;
                    privacyNotifyTimer.Start();
                }
                
            }
            catch (Exception) { }
        }
    }
}
