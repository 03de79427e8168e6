/*
 * Backs the web screen for access groups, which assign a time zone to each reader slot of each
 * panel for one numbered group. GetAccessGroupsList loads or creates the group's business data in
 * bc and turns the per-panel Tz1 to Tz16 columns into a panel-to-reader tree for display.
 * SaveAccessGroup writes the posted values back into the AccGrp table of bc and checks per-panel
 * schedule counts. It then drops panels with no time zone, saves through ClientData and updates
 * partitions. The bc object and AccessGroupNo are shared state: AccessGroupNo must be set before
 * any load, because GetParameters reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using System.Web;


namespace Obmelor.Web.Controllers
{
    /// <summary>
    /// Screen controller whose bc field holds the loaded business data (WriteData for editable
    /// tables, StaticData for lookup grids), which most methods read or mutate in place.
    /// </summary>
    public class AccessGroupsController : BaseController
    {
        /// <summary>
        /// Sets the screen name that ClientData.GetData receives in every load path, and turns on
        /// delayed lookups for CreateNewDevice and LoadObjectFromId.
        /// </summary>
        public AccessGroupsController()
            : base()
        {
            // GetData calls in LoadObjectFromId, GetAccessGroupsList and SaveAccessGroup all pass
            // this name, so changing it changes which data set they load.
            this.screenName = "AccessGroups";
            // GetAccessGroupsList and SaveAccessGroup ignore this flag and always pass true.
            DelayedLookups = true;
        }
        /// <summary>
        /// Group number that GetParameters sends as Agno; it also names the group in
        /// RemovePanelFromAG, the badge queries and the callbacks for edits.
        /// </summary>
        public int AccessGroupNo { get; set; }
        /// <summary>
        /// Result-set name that GetGridData fetches for the list grid.
        /// </summary>
        public override string GetDataItemName
        {
            get
            {
                return "accessgroupsgrid";
            }
        }
        /// <summary>
        /// The incoming error string acts as a gate: a non-empty value from an earlier load or
        /// create step is returned unchanged as a failure and nothing is written.
        /// </summary>
        public override bool SaveChanges(ref string pErrString)
        {
            bool success = string.IsNullOrEmpty(pErrString);
            if (success)
            {
                // SetData returns an error text; an empty or null result counts as success.
                pErrString = ClientData.SetData(bc.WriteData);
                success = string.IsNullOrEmpty(pErrString);
            }
            return success;
        }
        /// <summary>
        /// Creates a blank group in bc, stamps it with a new object id and returns that id, or
        /// Guid.Empty with ErrorMessage set on failure.
        /// </summary>
        public override Guid CreateNewDevice()
        {
            string errString = null;
            // new Guid() is Guid.Empty, so this is also the value returned if no branch reassigns
            // it.
            Guid newObjectId = new Guid();
            bc = ClientData.AddNewAccessGroup(ref errString, DelayedLookups);
            if (string.IsNullOrEmpty(errString))
            {
                this.AddingNew = true;
                newObjectId = Guid.NewGuid();
                // Row 0 of the main table is the group record created by AddNewAccessGroup; the
                // generated id goes there so later partition calls can refer to it.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = newObjectId;
                // The group number is read back from the new row because AddNewAccessGroup
                // supplies it; later queries and callbacks depend on it.
                AccessGroupNo = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["aGrpNo"]);
            }
            else
            {
                // Callers tell success from failure by comparing the result with Guid.Empty.
                newObjectId = Guid.Empty;
                this.ErrorMessage = errString;
            }
            return newObjectId;
        }
        /// <summary>
        /// Builds the load parameters from both the object id and the current AccessGroupNo
        /// property, so a stale AccessGroupNo sends a stale Agno.
        /// </summary>
        public override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("caObjectID", DbType.Guid, pObjectId);
            parameters.AddParam("Agno", DbType.Int32, AccessGroupNo);
            return parameters;
        }
        /// <summary>
        /// Loads the group into bc; the result is true whenever GetData returned an object, even
        /// when the main table has no rows.
        /// </summary>
        public override bool LoadObjectFromId(Guid pObjectId)
        {
            string errString = null;
            this.bc = ClientData.GetData(this.screenName, GetParameters(pObjectId), ref errString, DelayedLookups);
            if (this.bc != null)
            {
                // Data bindings run only when the main table has a row, so a missing group loads
                // without touching the bound controls.
                if (this.bc.WriteData.Data.Tables[this.bc.WriteData.MainTable].Rows.Count > 0)
                {
                    if (this.setDataBindings != null)
                    {
                        this.setDataBindings();
                    }
                }
            }
            return this.bc != null;
        }
        /// <summary>
        /// Returns the list-grid data without parameters, unlike the other queries here.
        /// </summary>
        public DataSet GetGridData()
        {
            return ClientData.GetResultSet(GetDataItemName);
        }
        /// <summary>
        /// Passes Guid.Empty as the first argument of AddToPartition, with g and the current
        /// operator as the others.
        /// </summary>
        public string AddToPartitionNo(Guid g)
        {
            return AddToPartition(Guid.Empty, g, CurrentOperatorId);
        }
        /// <summary>
        /// Return the timezone based on the operatorId
        /// </summary>
        /// <param name="pOperatorId"></param>
        /// <returns></returns>
        public List<FrameClass> GetTimeZoneLookup(Guid pOperatorId)
        {
            // Turns each lookup row into a FrameClass with ValueMember as IntItem1 and
            // DisplayMember as StringItem1; any exception is swallowed and the rows gathered so
            // far are returned, so an error gives an empty or partial list rather than a throw.
            List<FrameClass> tzList = new List<FrameClass>();
            try
            {
                QueryParamList parameters = new QueryParamList();
                parameters.AddParam("OperatorId", DbType.Guid, pOperatorId);
                DataSet ds = ClientData.GetResultSet("mtimezonlookup", parameters);
                if (MiscUtils.GotData(ds))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        FrameClass tz = new FrameClass();
                        tz.IntItem1 = MiscUtils.CheckIntNull("ValueMember", dr);
                        tz.StringItem1 = MiscUtils.CheckNull("DisplayMember", dr);
                        tzList.Add(tz);
                    }
                }
            }
            catch (Exception)
            {
            }
            return tzList;
        }
        /// <summary>
        /// Update the timeZone column to 0 for all panels
        /// </summary>
        /// <param name="dt"></param>
        public void ResetTimeZone(DataTable dt)
        {
            // Every row gets TimeZone 0, so grid rows that DoPopulateAccessGroupDetail then finds
            // no match for keep 0 rather than an old value.
            foreach (var dr in dt.Rows)
            {
                ((DataRow)dr)["TimeZone"] = 0;
            }
        }
        /// <summary>
        /// Populate AccessGroupDetail
        /// </summary>
        /// <param name="agData"></param>
        /// <param name="AccessGroupDetail"></param>
        public void DoPopulateAccessGroupDetail(DataTable agData, DataTable AccessGroupDetail)
        {
            // GetAccessGroupsList passes the detail grid as agData and the AccGrp table as the
            // second argument, so the grid's TimeZone column is rebuilt from the stored Tz
            // columns.
            if (agData != null)
            {
                ResetTimeZone(agData);
            }
            if (AccessGroupDetail != null)
            {
                // Each stored row is one panel (PnlRef); Tz1 to Tz16 hold the time zone for
                // readers 1 to 16, with 0 or DBNull meaning none.
                foreach (DataRow dr in AccessGroupDetail.Rows)
                {
                    string xml = null;
                    // Example: a row with PnlRef 3 and Tz2 = 5 sets TimeZone 5 on the grid row
                    // matching PnlNo=3 and rdrNo=2.
                    for (int i = 1; i <= 16; i++)
                    {
                        xml = "Tz" + i.ToString();
                        if (dr[xml] != DBNull.Value)
                        {
                            int tzNo = Convert.ToInt32(dr[xml]);
                            if (!tzNo.Equals(0))
                            {
                                int panelNo = Convert.ToInt32(dr["PnlRef"]);
                                if (agData != null)
                                {
                                    string expression = "PnlNo=" + panelNo + " and rdrNo = " + i.ToString();
                                    DataRow[] rows = agData.Select(expression);
                                    // When no grid row matches the panel and reader, the stored
                                    // time zone is dropped from the display; only the first match
                                    // is updated.
                                    if (rows.Length > 0)
                                    {
                                        rows[0]["TimeZone"] = tzNo;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Get AccessGroup details on Edit
        /// </summary>
        /// <param name="caObjectId"></param>
        /// <param name="agNo"></param>
        /// <param name="pOperatorId"></param>
        /// <returns></returns>
        public FrameClassList GetAccessGroupsList(string caObjectId, string agNo, Guid pOperatorId)
        {
            // Builds one FrameClass per distinct panel (IntItem1 PnlNo, StringItem1 Panel) with
            // one child per reader row (IntItem1 RdrNo, StringItem1 Reader, IntItem2 TimeZone); an
            // empty list comes back when no data or detail grid is loaded.
            FrameClassList partitions = new FrameClassList();
            try
            {
                string errString = null;
                Guid pObjectId = new Guid();
                // Both keys empty means a new group: a blank record is created and no existing
                // data is looked up.
                if (string.IsNullOrEmpty(caObjectId) && string.IsNullOrEmpty(agNo))
                {
                    this.AddingNew = true;
                    bc = ClientData.AddNewAccessGroup(ref errString, true);
                }
                else
                {
                    string strObjId = caObjectId;
                    this.AddingNew = false;
                    // Unparseable inputs are not rejected: TryParse leaves Guid.Empty and 0, and
                    // those values go into the load parameters.
                    Guid.TryParse(strObjId, out pObjectId);
                    int agNumber = 0;
                    int.TryParse(agNo, out agNumber);
                    // Set before GetParameters because that method reads the property for its Agno
                    // parameter.
                    AccessGroupNo = agNumber;
                    this.bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errString, true);
                }
                if (bc != null && bc.WriteData != null && bc.WriteData.Data != null && bc.WriteData.Data.Tables.Count > 0)
                {
                    DataTable dtAccessGroup = bc.WriteData.Data.Tables["AccGrp"];
                    // The reader grid comes from StaticData, while the editable Tz columns live in
                    // the WriteData table AccGrp.
                    DataTable accessGroupDetails = bc.StaticData.Data.Tables["accessgroupdetailsgrid1"];
                    if (accessGroupDetails != null)
                    {
                        // Must run before the loop below so each child's TimeZone reflects the
                        // stored Tz columns rather than whatever the grid held.
                        DoPopulateAccessGroupDetail(accessGroupDetails, dtAccessGroup);
                        // ToTable(true, ...) yields distinct Panel/PnlNo pairs, so each panel
                        // appears once however many readers it has.
                        foreach (DataRow dr in accessGroupDetails.DefaultView.ToTable(true, new string[] { "Panel", "PnlNo" }).Rows)
                        {
                            FrameClass partition = new FrameClass();
                            partition.IntItem1 = MiscUtils.CheckIntNull("PnlNo", dr);
                            partition.StringItem1 = MiscUtils.CheckNull("Panel", dr);
                            // Selects every reader row of the panel from the full grid, not from
                            // the distinct table, to build the children.
                            DataRow[] pnlStats = accessGroupDetails.Select("PnlNo=" + partition.IntItem1);
                            if (pnlStats != null && pnlStats.Length > 0)
                            {
                                foreach (DataRow drPnlmwDevice in pnlStats)
                                {
                                    FrameClass childFrameClass = new FrameClass();
                                    childFrameClass.IntItem1 = MiscUtils.CheckIntNull("RdrNo", drPnlmwDevice);
                                    childFrameClass.StringItem1 = MiscUtils.CheckNull("Reader", drPnlmwDevice);
                                    childFrameClass.IntItem2 = MiscUtils.CheckIntNull("TimeZone", drPnlmwDevice);
                                    partition.InnerFrameClass.Add(childFrameClass);
                                }
                            }
                            partitions.Add(partition);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged, unlike most other methods here, which swallow
                // them.
                throw;
            }
            return partitions;
        }

        /// <summary>
        /// Saves one group from posted values and returns an empty string on success or an error
        /// text, which may be a localized message, a ClientData error or an exception message.
        /// </summary>
        public string SaveAccessGroup(string caObjectId, string agNo, string agName, bool updateBadge, List<string> partitions, List<TimeZoneObject> timeZoneList)
        {
            // Any exception in the body becomes this return value through the catch at the end,
            // including a FormatException from Guid.Parse on a bad partition id.
            string pErrString = String.Empty;
            try
            {
                string errString = null;
                int agNumber = 0;
                // An empty agNo leaves AccessGroupNo at its current value, which then drives the
                // existence check and the row fields below.
                if (!string.IsNullOrEmpty(agNo))
                {
                    int.TryParse(agNo, out agNumber);
                    AccessGroupNo = agNumber;
                }
                // No object id means a new group; its number must not already exist, otherwise the
                // localized message is returned before anything is created.
                if (string.IsNullOrEmpty(caObjectId))
                {
                    //This is to check if the Access Groups exists if not AddNew else show the error
                    if (ClientData.AccessGroupExists(AccessGroupNo))
                    {
                        pErrString = LanguageLoader.GetText("String_AccessGroupExists");
                        return pErrString;
                    }
                    bc = ClientData.AddNewAccessGroup(ref errString, true);
                    if (string.IsNullOrEmpty(errString))
                    {
                        this.AddingNew = true;
                        CurrentObjectId = Guid.NewGuid(); 
                        // The generated id is stored both in CurrentObjectId and in the row, and
                        // AddToPartition later uses CurrentObjectId.
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = CurrentObjectId;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["aGrpNo"] = AccessGroupNo;
                    }
                }
                else
                {
                    string strOnjId = caObjectId;
                    Guid pObjectId = new Guid();
                    this.AddingNew = false;
                    Guid.TryParse(strOnjId, out pObjectId);
                    CurrentObjectId = pObjectId;
                    // For an existing group, GetParameters here uses the AccessGroupNo set above
                    // from agNo, together with the parsed object id.
                    this.bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errString, true);
                }
                //Save source data values to table
                if (bc.WriteData.Data.Tables.Count > 0)
                {
                    // Written for both new and existing groups, so an edit can renumber the group
                    // and update its description and UTC offset.
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["aGrpNo"] = AccessGroupNo;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Description"] = agName;
                    // The order below matters: time zones are bound first, modified panels are
                    // read from the resulting row states, the schedule limit is checked, and only
                    // then are empty panels removed.
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    //Bind the AccessGroup schedule details.
                    BindAccessGroupDetails(bc.WriteData, timeZoneList);
                    //Get modified panels
                    List<int> modifiedPnls = GetModifiedPanels(bc.WriteData.Data.Tables["AccGrp"]);
                    //WAN panel allows for up to 255 access group schedules per controller
                    if (CheckScheduleExists(modifiedPnls))
                    {
                        // The save stops here with nothing written when any modified panel would
                        // exceed its schedule capacity.
                        pErrString = LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then");
                        return pErrString;
                    }
                    //Remove the panels where no schedule is assigned
                    RemovePanelFromAG(bc.WriteData, ref bc.WriteData.NeedDownLoad);
                    // The modified-panel list and badge flag travel with the write in Extra of the
                    // metadata, and the metadata is cleared after a successful save.
                    CommunicationMetadata metadata = new CommunicationMetadata();
                    metadata.Extra = new ScheduleMetadata(modifiedPnls, updateBadge);
                    bc.WriteData.Metadata = metadata;

                    if (SaveChanges(ref errString))
                    {
                        bc.WriteData.Metadata = null;
                        if (updateBadge == false)
                        { 
                            // Badge downloads run only when updateBadge is false.
                            DownloadBadgesForPanels(modifiedPnls, updateBadge); 
                        }
                        //Save pertition to AccessGroup Table.
                        List<Guid> models = new List<Guid>();
                        // Partition ids must be valid GUID strings; Guid.Parse throws otherwise
                        // and the catch turns that into the returned error.
                        foreach (string pString in partitions)
                        {
                            models.Add(Guid.Parse(pString));
                        }
                        //Add the device to new AccessGroups.                      
                        if (AddingNew)
                        {
                            Guid objId = (Guid)bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"];
                            // New groups are added to the chosen partitions, and AddToPartition's
                            // return value becomes the method's result; existing groups have their
                            // partition links updated against LoadedCheckedPartitionIds instead.
                            pErrString = AddToPartition(CurrentObjectId, models);
                        }
                        else
                        {
                            BaseController.UpdatePartitionNoIds(CurrentObjectId, models, LoadedCheckedPartitionIds);
                        }
                       
                        // Clears the cached panel data in the session so it is rebuilt on its next
                        // use.
                        HttpContext.Current.Session["PANELS_DATA"] = null;
                    }
                    else
                    {
                        pErrString = errString;
                    }
                }
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
            }
            return pErrString;
        }
        
        /// <summary>
        /// Sends a schedule callback for each modified panel whose PanelType in panellookup is
        /// above 100; panels at or below 100 are removed from the list first, and a panel missing
        /// from the lookup is kept.
        /// </summary>
        public void DoZENMEZOCallbackForWireless(List<int> pModifiedPnls, bool isDelete)
        {
            if (pModifiedPnls.Count > 0)
            {
                DataSet ds = ClientData.GetResultSet("panellookup");
                if (MiscUtils.GotData(ds))
                {
                    // Example: panels [1, 7] with panel 1 of type 50 leave [7]; if the lookup has
                    // no data, no panel is filtered out.
                    pModifiedPnls = pModifiedPnls.Except(ds.Tables[0].Select("PanelType <= 100").AsEnumerable().Select(s => s.Field<int>("ValueMember"))).ToList();
                }
                bool haschanged = false;
                CommunicationMetadata metadata;
                foreach (int pnlNo in pModifiedPnls)
                {
                    haschanged = false;
                    // hasChanged is reset for each panel because InsertUpdatePanelTimeSchdule
                    // reports by ref whether it inserted or updated a row, and that flag goes into
                    // the metadata.
                    ClientData.InsertUpdatePanelTimeSchdule(pnlNo, ref haschanged);
                    metadata = GetCommunicationMetadata(pnlNo, haschanged);
                    // A delete sends -1 in place of the group number and true for the second
                    // argument; an edit sends this.AccessGroupNo and false.
                    if (isDelete)
                        ClientData.InvokeZenmezoCallBack(pnlNo, true, KnownConstants.AccessGroupEdit, -1, -1, -1, -1, -1, false, metadata);
                    else
                        ClientData.InvokeZenmezoCallBack(pnlNo, false, KnownConstants.AccessGroupEdit, this.AccessGroupNo, -1, -1, -1, -1, false, metadata);
                }
            }
        }

        /// <summary>
        /// Wraps the panel number and download flag in ScheduleMetadata under Extra2, whereas
        /// SaveAccessGroup places its ScheduleMetadata under Extra.
        /// </summary>
        private CommunicationMetadata GetCommunicationMetadata(int pnlNo, bool hasChanged)
        {
            CommunicationMetadata metadata = new CommunicationMetadata();
            ScheduleMetadata schMetadata = new ScheduleMetadata() { PanelNo = pnlNo, RequireDownload = hasChanged };
            metadata.Extra2 = schMetadata;
            return metadata;
        }
        /// <summary>
        /// Returns the first table of accessgroupquery for the given group number, or null when the
        /// query yields no tables.
        /// </summary>
        public DataTable GetAccessGroupData(int pAccessGroupNo)
        {
            DataTable accessGrpData = null;
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("AgNo", DbType.Int32, pAccessGroupNo);
            DataSet ds = ClientData.GetResultSet("accessgroupquery", parameters);
            if (ds != null && ds.Tables.Count > 0)
            {
                accessGrpData = ds.Tables[0];
            }
            return accessGrpData;
        }
        #region Private Methods

        //Insert/ Update Panel Time Schdule
        private void InsertUpdatePanelTimeSchdule(List<int> modifiedPnls)
        {
            // Sends the callback only for panels whose stored time schedule was inserted or
            // updated, so panels with no change make no call.
            foreach (int pnlNo in modifiedPnls)
            {
                bool hasChanged = false;
                //Returns true if row has been updated or inserted else false                
                ClientData.InsertUpdatePanelTimeSchdule(pnlNo, ref hasChanged);
                if (hasChanged)
                {
                    //Send the ZENMEZOCallback with SET_WAN_TIME_SCHEDULE
                    ClientData.InvokeZenmezoCallBack(pnlNo, true, KnownConstants.AccessGroupEdit, -1, false);
                }
            }
        }

        //Download badges for each Panels if the Access Groups is deleted or time zones are changed
        private void DownloadBadgesForPanels(List<int> pModifiedLockPnls, bool updateBadge)
        {
            // Finds panels in the detail grid whose reader time zone differs from the stored group
            // data, drops panels with PanelType 100 or above, and sends the group's badge list to
            // each remaining panel that has no reader with a time zone left; any exception is
            // swallowed.
            try
            {
                DataTable accessGroupDetails = bc.StaticData.Data.Tables["accessgroupdetailsgrid1"];
                if (accessGroupDetails != null)
                {
                    DataTable agData = GetAccessGroupData(AccessGroupNo);
                    if (agData != null)
                    {
                        List<int> modifiedPnlBadges = new List<int>();
                        foreach (DataRow dr in accessGroupDetails.Rows)
                        {
                            bool isModified = false;
                            int panelNo = MiscUtils.CheckIntNull("pnlNo", dr);
                            int rdrNo = MiscUtils.CheckIntNull("rdrNo", dr);
                            string column = "Tz" + rdrNo.ToString();
                            // agData is the stored per-panel row from accessgroupquery, matched on
                            // PnlRef; the column Tz<rdrNo> holds that reader's saved time zone.
                            DataRow[] rows = agData.Select("PnlRef=" + panelNo.ToString());
                            if (rows.Length > 0)
                            {
                                DataRow currentRows = rows[0];
                                // For a panel with stored data, only grid rows whose TimeZone is 0
                                // are compared. Example: reader 2 with TimeZone 0 and stored Tz2 =
                                // 6 counts as modified.
                                if (MiscUtils.CheckIntNull("TimeZone", dr) == 0)
                                {
                                    isModified = !(MiscUtils.CheckIntNull("TimeZone", dr) == MiscUtils.CheckIntNull(column, currentRows));
                                }
                            }
                            else
                            {
                                // A panel with no stored row counts as modified when the grid
                                // gives it any non-zero time zone.
                                isModified = MiscUtils.CheckIntNull("TimeZone", dr) != 0;
                            }
                            if (isModified) 
                            { 
                                // Each panel is added once even when several of its readers
                                // changed.
                                if (!modifiedPnlBadges.Contains(MiscUtils.NullableIntToInt(dr["pnlNo"]))) 
                                { 
                                    modifiedPnlBadges.Add(MiscUtils.NullableIntToInt(dr["pnlNo"])); 
                                }
                            }                            
                        }
                        if (modifiedPnlBadges.Count > 0)
                        {
                            DataSet ds = ClientData.GetResultSet("panellookup");
                            if (MiscUtils.GotData(ds))
                            {
                                // Unlike DoZENMEZOCallbackForWireless, this removes panels with
                                // PanelType 100 or above.
                                modifiedPnlBadges = modifiedPnlBadges.Except(ds.Tables[0].Select("PanelType >= 100").AsEnumerable().Select(s => s.Field<int>("ValueMember"))).ToList();
                            }
                            foreach (int pnlNo in modifiedPnlBadges)
                            {
                                DataRow[] rows = accessGroupDetails.Select("pnlNo=" + pnlNo.ToString() + " and TimeZone > 0");
                                // Badges are sent only when no reader of the panel still has
                                // TimeZone > 0 in the grid.
                                if (rows == null || rows.Length == 0)
                                {
                                    string strSql = string.Empty;
                                    //Only interested in the badgeNo and facilityCode
                                    DataSet ds2 = ClientData.SqlQuery("Select Badge, Facility from BadgeAccess WITH (NOLOCK) WHERE AGroupNo = " + AccessGroupNo);
                                    if (MiscUtils.GotData(ds2))
                                    {
                                        // Sends the group's Badge and Facility rows to the panel
                                        // in one batch.
                                        ClientData.ZenmezoCallBackBatch(pnlNo, ds2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Drops every AccGrp row whose 16 Tz columns are all 0 or null, and sets downloadrequired
        /// for each drop.
        /// </summary>
        private void RemovePanelFromAG(BusinessLayerDataClass writeData, ref bool downloadrequired)
        {
            //Remove the rows where none of the time zone is selected.
            foreach (DataRow dr in writeData.Data.Tables["AccGrp"].Select())
            {
                int totalTZ = 0;
                totalTZ += MiscUtils.CheckIntNull("Tz1", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz2", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz3", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz4", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz5", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz6", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz7", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz8", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz9", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz10", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz11", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz12", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz13", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz14", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz15", dr) != 0 ? 1 : 0;
                totalTZ += MiscUtils.CheckIntNull("Tz16", dr) != 0 ? 1 : 0;
                // A row counts as empty only when none of the 16 reader slots has a time zone.
                if (totalTZ == 0)
                {
                    downloadrequired = true;
                    int pnlNo = MiscUtils.CheckIntNull("PnlRef", dr);
                    // Rows.Remove takes the row out of the table rather than marking it Deleted;
                    // the panel's link to the group is removed by the ClientData call below.
                    writeData.Data.Tables["AccGrp"].Rows.Remove(dr);
                    //Remove the Panels from SP
                    ClientData.RemovePanelFromAG(AccessGroupNo, pnlNo);
                }
            }
        }
        /// <summary>
        /// Merges the posted time zones into AccGrp: existing panel rows get the reader column
        /// updated, new panels get a row only when their time zone is above 0, and an empty or null
        /// list zeroes every Tz column of every row.
        /// </summary>
        private void BindAccessGroupDetails(BusinessLayerDataClass writeData, List<TimeZoneObject> timeZoneList)
        {
            if (timeZoneList != null && timeZoneList.Count > 0)
            {
                //Sort the list and quickly get the panel and panel details
                timeZoneList = timeZoneList.OrderBy(ob => ob.pnlNo).ThenBy(ob => ob.rdrNo).ThenBy(ob => ob.timeZone).ToList();
                DataRow dr = null;
                foreach (int pnlNo in timeZoneList.GroupBy(gb => gb.pnlNo).Select(s => s.Key))
                {
                    //Current panel number
                    int pnl = pnlNo;
                    foreach (TimeZoneObject timeZoneObj in timeZoneList.Where(wh => wh.pnlNo == pnl).ToList())
                    {
                        int timeZone = timeZoneObj.timeZone;
                        string strColumn = "Tz" + timeZoneObj.rdrNo.ToString();
                        string expression = "PnlRef=" + timeZoneObj.pnlNo;
                        // A row added earlier in this loop is found here for later readers of the
                        // same panel, so one panel never gets two rows.
                        DataRow[] rows = writeData.Data.Tables["AccGrp"].Select(expression);

                        if (rows.Length > 0)
                        {
                            dr = rows[0];
                            // Values are compared as strings so an unchanged value leaves the row
                            // state alone; a DBNull column gives an empty string, so it is set
                            // even when the new value is 0.
                            if (String.Compare(dr[strColumn].ToString(), timeZone.ToString(), true) != 0)
                            {
                                dr[strColumn] = timeZone;
                            }
                        }
                        else if (timeZone > 0)
                        {
                            // Example: (panel 2, reader 3, time zone 5) with no row for panel 2
                            // adds PnlRef 2, Tz3 = 5, Tz1 to Tz16 otherwise 0, under the current
                            // group number.
                            dr = writeData.Data.Tables["AccGrp"].NewRow();
                            dr["PnlRef"] = timeZoneObj.pnlNo;
                            dr["AgNo"] = AccessGroupNo;
                            dr["caObjectId"] = Guid.NewGuid();
                            dr["Tz1"] = 0;
                            dr["Tz2"] = 0;
                            dr["Tz3"] = 0;
                            dr["Tz4"] = 0;
                            dr["Tz5"] = 0;
                            dr["Tz6"] = 0;
                            dr["Tz7"] = 0;
                            dr["Tz8"] = 0;
                            dr["Tz9"] = 0;
                            dr["Tz10"] = 0;
                            dr["Tz11"] = 0;
                            dr["Tz12"] = 0;
                            dr["Tz13"] = 0;
                            dr["Tz14"] = 0;
                            dr["Tz15"] = 0;
                            dr["Tz16"] = 0;
                            dr[strColumn] = timeZone;
                            writeData.Data.Tables["AccGrp"].Rows.Add(dr);
                        }
                    }
                }
            }
            else if (timeZoneList == null || (timeZoneList != null && timeZoneList.Count == 0))
            {
                // Clearing every column makes RemovePanelFromAG drop all rows afterwards, since
                // each then has no time zone.
                for (int i = 0, length = writeData.Data.Tables["AccGrp"].Rows.Count; i < length; i++)
                {
                    DataRow dr = writeData.Data.Tables["AccGrp"].Rows[i];
                    dr["Tz1"] = 0;
                    dr["Tz2"] = 0;
                    dr["Tz3"] = 0;
                    dr["Tz4"] = 0;
                    dr["Tz5"] = 0;
                    dr["Tz6"] = 0;
                    dr["Tz7"] = 0;
                    dr["Tz8"] = 0;
                    dr["Tz9"] = 0;
                    dr["Tz10"] = 0;
                    dr["Tz11"] = 0;
                    dr["Tz12"] = 0;
                    dr["Tz13"] = 0;
                    dr["Tz14"] = 0;
                    dr["Tz15"] = 0;
                    dr["Tz16"] = 0;
                }
            }
        }      
       
        /// <summary>
        /// Lists the reader slots of one AccGrp row whose time zone changed, one row per slot with
        /// PnlRef, OriSchedule (original value) and ModiSchedule (current value); any exception
        /// yields the table built so far.
        /// </summary>
        private DataTable GetModifiedTz(DataRow drAccGrp)
        {
            DataTable dtModifiedTz = new DataTable();
            try
            {
                dtModifiedTz.Columns.Add(new DataColumn("PnlRef", typeof(System.Int32)));
                dtModifiedTz.Columns.Add(new DataColumn("OriSchedule", typeof(System.Int32)));
                dtModifiedTz.Columns.Add(new DataColumn("ModiSchedule", typeof(System.Int32)));
                DataRow drNewRow = null;
                for (int tz = 1; tz <= 16; tz++)
                {
                    drNewRow = dtModifiedTz.NewRow();
                    drNewRow["PnlRef"] = MiscUtils.CheckIntNull("PnlRef", drAccGrp);
                    drNewRow["OriSchedule"] = 0;
                    drNewRow["ModiSchedule"] = 0;
                    // An added row has no Original version, so reading it would throw; its
                    // original schedule stays 0.
                    if (drAccGrp.RowState != DataRowState.Added)
                    {
                        if (drAccGrp["Tz" + tz.ToString(), DataRowVersion.Original] != DBNull.Value)
                        {
                            drNewRow["OriSchedule"] = Convert.ToInt32(drAccGrp["Tz" + tz.ToString(), DataRowVersion.Original]);
                        }
                    }
                    if (drAccGrp["Tz" + tz.ToString(), DataRowVersion.Current] != DBNull.Value)
                    {
                        drNewRow["ModiSchedule"] = Convert.ToInt32(drAccGrp["Tz" + tz.ToString(), DataRowVersion.Current]);
                    }
                    // Unchanged slots are discarded. Example: Tz3 going from 4 to 7 adds (PnlRef,
                    // 4, 7); Tz5 staying 2 adds nothing.
                    if (MiscUtils.CheckIntNull("OriSchedule", drNewRow) != MiscUtils.CheckIntNull("ModiSchedule", drNewRow))
                    {
                        dtModifiedTz.Rows.Add(drNewRow);
                    }
                    
                }

            }
            catch (Exception)
            {
            }
            return dtModifiedTz;
        }
        /// <summary>
        /// Returns true when any modified panel's schedule list, after applying the pending
        /// changes, has more than 254 rows; an exception returns false.
        /// </summary>
        private bool CheckScheduleExists(List<int> modifiedPnls)
        {
            bool hasMoreCnt = false;
            try
            {
                foreach (int pModifiedPnl in modifiedPnls)
                {
                    QueryParamList sqlParam = new QueryParamList();
                    sqlParam.AddParam("pPanelNo", DbType.Int32, pModifiedPnl);
                    // GetAssignedSchedules gives one row per schedule with its CntSchAssigned
                    // count, and this in-memory copy is adjusted for the pending edits.
                    DataSet ds = ClientData.GetResultSet("GetAssignedSchedules", sqlParam);
                    if (MiscUtils.GotData(ds))
                    {
                        DataRow[] drscheduleUsed = bc.WriteData.Data.Tables["AccGrp"].Select("PnlRef=" + pModifiedPnl);
                        if (drscheduleUsed != null && drscheduleUsed.Length > 0)
                        {
                            // Only the first AccGrp row for the panel is examined.
                            DataTable dtModifiedTz = GetModifiedTz(drscheduleUsed[0]);
                            if (dtModifiedTz != null && dtModifiedTz.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dtModifiedTz.Rows)
                                {
                                    DataRow[] drOriCntAssingedRows = ds.Tables[0].Select("Schedule=" + MiscUtils.CheckNull("OriSchedule", dr));
                                    if (drOriCntAssingedRows != null && drOriCntAssingedRows.Length > 0)
                                    {
                                        int iCntSchedAssigned = MiscUtils.CheckIntNull("CntSchAssigned", drOriCntAssingedRows[0]);
                                        // A positive count for the old schedule is negated and a
                                        // zero count removes its row; a negated row stays in the
                                        // table and still counts toward the limit below.
                                        if (iCntSchedAssigned > 0)
                                        {
                                            drOriCntAssingedRows[0]["CntSchAssigned"] = -1 * iCntSchedAssigned;
                                        }
                                        if (iCntSchedAssigned == 0)
                                        {
                                            ds.Tables[0].Rows.Remove(drOriCntAssingedRows[0]);
                                        }
                                    }
                                    string modiSchdule = MiscUtils.CheckNull("ModiSchedule", dr);
                                    DataRow[] drModifiedCntAssingedRows = ds.Tables[0].Select("Schedule=" + modiSchdule);
                                    if (drModifiedCntAssingedRows != null && drModifiedCntAssingedRows.Length > 0)
                                    {
                                        // The new schedule's count goes up by one, or a new row
                                        // with count 1 is added when it is absent and not 0.
                                        drModifiedCntAssingedRows[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", drModifiedCntAssingedRows[0]) + 1;
                                    }
                                    else if(modiSchdule != "0")
                                    {
                                        DataRow drNew = ds.Tables[0].NewRow();
                                        drNew["PnlRef"] = pModifiedPnl;
                                        drNew["Schedule"] = MiscUtils.CheckNull("ModiSchedule", dr);
                                        drNew["CntSchAssigned"] = 1;
                                        ds.Tables[0].Rows.Add(drNew);
                                    }
                                }
                                // More than 254 rows means 255 or more distinct schedules for the
                                // panel; once true, the flag stays true for the rest of the loop.
                                if (ds.Tables[0].Rows.Count > 254)
                                {
                                    hasMoreCnt = true;
                                }
                            }
                        }
                    }                
                }
            }
            catch (Exception)
            {
                hasMoreCnt = false;
            }
            return hasMoreCnt;
        }
        //Get modified panels
        private List<int> GetModifiedPanels(DataTable dtAccGrp)
        {
            // Collects PnlRef from Modified and Added rows and removes any panel that also appears
            // on an Unchanged row. Example: modified {1, 2}, added {5} and unchanged {2} give [1,
            // 5]; with no unchanged rows the union is returned. An exception returns what
            // unModifiedPnls held, which is empty unless already assigned.
            List<int> modifiedPnls = new List<int>();
            List<int> unModifiedPnls = new List<int>();
            try
            {
                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Modified) != null)
                {
                    // Union removes duplicate panel numbers; Field<int> throws on a null PnlRef,
                    // which ends in the catch below.
                    modifiedPnls = modifiedPnls.Union(dtAccGrp.GetChanges(DataRowState.Modified).AsEnumerable().Select(s => s.Field<int>("PnlRef"))).ToList();
                }
                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Added) != null)
                {
                    modifiedPnls = modifiedPnls.Union(dtAccGrp.GetChanges(DataRowState.Added).AsEnumerable().Select(s => s.Field<int>("PnlRef"))).ToList();
                }
                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Unchanged) != null)
                {
                    unModifiedPnls = modifiedPnls.Except(dtAccGrp.GetChanges(DataRowState.Unchanged).AsEnumerable().Select(s => s.Field<int>("PnlRef"))).ToList();
                }
                else
                {
                    unModifiedPnls = modifiedPnls;
                }
            }
            catch (Exception)
            {
            }
            return unModifiedPnls;
        }
        #endregion
        #region Delete Access Groups Download Panel Issues
        /// <summary>
        /// Returns the Badge and Facility rows of every badge in the given group; callers take this
        /// set before the group is deleted.
        /// </summary>
        public DataSet GetBadgeList(int AccessGroupNo)
        {
            return ClientData.SqlQuery("Select Badge, Facility from BadgeAccess WITH (NOLOCK) WHERE AGroupNo = " + AccessGroupNo);
        }

        /// <summary>
        /// Sends the same badge set to each listed panel; an empty or null set sends nothing.
        /// </summary>
        public void DoPanelDownloadAfterAGDelete(List<int> pModifiedLockPnls, DataSet dsBadges)
        {
            foreach (int pnlNo in pModifiedLockPnls)
            {
                if (MiscUtils.GotData(dsBadges)) 
                { 
                    ClientData.ZenmezoCallBackBatch(pnlNo, dsBadges); 
                }
            }
        }
        #endregion
    }
}
