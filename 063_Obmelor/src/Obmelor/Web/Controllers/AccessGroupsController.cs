/*
 * Drives an access-group screen: it loads or creates an access group through ClientData, turns the
 * stored per-reader time zones into a panel and reader tree for display, and saves edits back. A
 * save in SaveAccessGroup runs in a fixed order: it resolves or creates the group row, copies the
 * submitted reader time zones into the AccGrp table, and collects the panels whose rows changed.
 * It then rejects the save if a panel would pass the schedule limit and drops panels left with no
 * time zone. Only then does it write, download badges and update partition links. The inherited bc
 * field holds the loaded business data and is read by every helper, so they only work once bc has
 * been loaded or created. AccessGroupNo carries the group number between these calls.
 */
using Obmelor.Web.Controllers.ExtensionMethods;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Zenmezo.Remoting;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;

namespace Obmelor.Web.Controllers
{
    /// <summary>
    /// Controller for the "AccessGroups" screen; bc, AddingNew, CurrentObjectId and ClientData
    /// access used throughout are inherited from BaseController rather than declared here.
    /// </summary>
    public class AccessGroupsController : BaseController
    {
        public AccessGroupsController()
        {
            // screenName is the key passed to ClientData.GetData whenever this controller loads a
            // group.
            screenName = "AccessGroups";
            // CreateNewDevice and LoadObjectFromId pass this flag on, while GetAccessGroupsList
            // and SaveAccessGroup always pass true instead.
            DelayedLookups = true;
        }

        /// <summary>
        /// Group number shared between calls: GetParameters sends it as "Agno", saves write it to
        /// aGrpNo and AgNo, and the badge query and panel removal filter on it. It stays 0 until
        /// something sets it.
        /// </summary>
        public Int32 AccessGroupNo { get; set; }

        public override string GetDataItemName
        {
            // Result-set name that GetGridData asks ClientData for.
            get { return "accessgroupsgrid"; }
        }

        /// <summary>
        /// A non-empty pErrString coming in makes this return false without writing, so a caller
        /// can pass an earlier error through and skip the write. Otherwise the text from
        /// ClientData.SetData replaces it, and empty text means success. bc must already be loaded.
        /// </summary>
        public override bool SaveChanges(ref string pErrString)
        {
            bool retValue = string.IsNullOrEmpty(pErrString);

            if (retValue)
            {

                pErrString = ClientData.SetData(bc.WriteData);
                retValue = string.IsNullOrEmpty(pErrString);
            }
            return retValue;
        }

        /// <summary>
        /// Creates a blank group and gives it a fresh object id. On success it reads back the group
        /// number ClientData put in aGrpNo, so AccessGroupNo matches the new row. On failure it
        /// returns Guid.Empty and puts the error text in ErrorMessage.
        /// </summary>
        public override Guid CreateNewDevice()
        {
            string errorString = null;

            bc = ClientData.AddNewAccessGroup(ref errorString, DelayedLookups);

            Guid guid = new Guid();

            if (string.IsNullOrEmpty(errorString))
            {
                AddingNew = true;
                guid = Guid.NewGuid();
                // Relies on the main table holding at least one row after a successful add.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = guid;
                AccessGroupNo = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["aGrpNo"]);
            }
            else
            {
                guid = Guid.Empty;
                ErrorMessage = errorString;
            }
            return guid;
        }

        /// <summary>
        /// The id comes from the argument but the number comes from AccessGroupNo, so callers set
        /// AccessGroupNo first. For example, agNo "12" in GetAccessGroupsList sets AccessGroupNo to
        /// 12, and this then sends caObjectID=id and Agno=12.
        /// </summary>
        public override VelriRex.KnownObjects.QueryParamList GetParameters(Guid pObjectId)
        {
            VelriRex.KnownObjects.QueryParamList arguments = new VelriRex.KnownObjects.QueryParamList();
            arguments.AddParam("caObjectID", DbType.Guid, pObjectId);
            arguments.AddParam("Agno", DbType.Int32, AccessGroupNo);

            return arguments;
        }

        /// <summary>
        /// Reloads bc and runs the data-binding delegate only when the main table has rows and a
        /// delegate is set. It returns true whenever bc is non-null, even if no row was found.
        /// </summary>
        public override bool LoadObjectFromId(Guid pObjectId)
        {
            string errMsgString = null;

            bc = ClientData.GetData(screenName, GetParameters(pObjectId), ref errMsgString, DelayedLookups);

            if (bc != null && bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 && setDataBindings != null)
                setDataBindings();

            return (bc != null);
        }

        public DataSet GetGridData()
        {
            // No query parameters are sent, so the grid result set is not filtered by group.
            return ClientData.GetResultSet(GetDataItemName, null);
        }

        /// <summary>
        /// Forwards to the inherited AddToPartition with Guid.Empty first, g second and the current
        /// operator third, and returns that call's string.
        /// </summary>
        public string AddToPartitionNo(Guid g)
        {
            Guid accessgroupguid = Guid.Empty;
            return AddToPartition(accessgroupguid, g, CurrentOperatorId);
        }

        /// <summary>
        /// Runs "mtimezonlookup" for the operator and maps ValueMember to IntItem1 and
        /// DisplayMember to StringItem1. No data gives an empty list. An exception ends the loop
        /// and returns whatever was built so far.
        /// </summary>
        public List<FrameClass> GetTimeZoneLookup(Guid pOperatorId)
        {
            List<FrameClass> listItems = new List<FrameClass>();
            try
            {
                QueryParamList arguments = new QueryParamList();
                arguments.AddParam("OperatorId", DbType.Guid, pOperatorId);
                DataSet set = ClientData.GetResultSet("mtimezonlookup", arguments);
                if (Telratix.Common.MiscUtils.GotData(set))
                {
                    foreach (DataRow tz in set.Tables[0].Rows)
                    {
                        FrameClass Item = new FrameClass();
                        Item.IntItem1 = Telratix.Common.MiscUtils.CheckIntNull("ValueMember", tz);
                        Item.StringItem1 = Telratix.Common.MiscUtils.CheckNull("DisplayMember", tz);
                        listItems.Add(Item);
                    }
                }
            }
            catch (Exception)
            { 
            }
            return listItems;
        }

        /// <summary>
        /// Zeroes every TimeZone so readers that the detail rows don't mention end up showing 0.
        /// </summary>
        public void ResetTimeZone(DataTable dt)
        { 
            foreach (DataRow dr in dt.Rows)
                dr["TimeZone"] = 0;
        }
       /// <summary>
       /// agData is the reader grid, with one row per panel and reader and a TimeZone column.
       /// AccessGroupDetail holds AccGrp rows, one per panel, with columns Tz1 to Tz16. Each
       /// non-zero TzN is copied to the grid row whose PnlNo is PnlRef and whose rdrNo is N. For
       /// example, PnlRef 3 with Tz2 = 5 sets the row with PnlNo 3 and rdrNo 2 to 5.
       /// </summary>
       public void DoPopulateAccessGroupDetail(DataTable agData, DataTable AccessGroupDetail)
        {
            if (agData != null)
                ResetTimeZone(agData);
            if (AccessGroupDetail != null)
            {
                foreach (DataRow dr in AccessGroupDetail.Rows)
                {
                    string tzvalue = null;
                    // i runs 1 to 16, serving both as the Tz column suffix and as the reader
                    // number.
                    for (int i = 1; i < 17; i++)
                    {
                        tzvalue = "Tz" + i.ToString();
                        if (dr[tzvalue] != DBNull.Value)
                        {
                            int tz = System.Convert.ToInt32(dr[tzvalue]);
                            if (!tz.Equals(0))
                            {
                                int pnlRef = System.Convert.ToInt32(dr["PnlRef"]);
                                if (agData != null)
                                {
                                    // Only the first matching grid row is updated; a reader with
                                    // no grid row is ignored.
                                    DataRow[] rows = agData.Select("PnlNo=" + pnlRef + " and rdrNo = " + i);
                                    if (rows.Length > 0)
                                    {
                                        DataRow newRow = rows[0];
                                        newRow["TimeZone"] = tz;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With both ids empty it starts a new group; otherwise it loads the existing one. It then
        /// returns one item per distinct panel, each holding one inner item per reader with the
        /// reader's time zone in IntItem2. Exceptions are rethrown to the caller.
        /// </summary>
        public FrameClassList GetAccessGroupsList(string caObjectId, string agNo, Guid pOperatorId)
        {
            FrameClassList items = new FrameClassList();
            try
            {
                string errMsgString = null;
                
                if (string.IsNullOrEmpty(caObjectId) && string.IsNullOrEmpty(agNo))
                {
                    AddingNew = true;
                    bc = ClientData.AddNewAccessGroup(ref errMsgString, true);                 
                }
                else
                {
                    AddingNew = false;
                    Guid accessgroupguid = Guid.Empty;
                    // TryParse leaves Guid.Empty or 0 when the text does not parse, so a bad id
                    // loads with those values.
                    Guid.TryParse(caObjectId, out accessgroupguid);
                    int accessgroupNumber = 0;
                    int.TryParse(agNo, out accessgroupNumber);
                    AccessGroupNo = accessgroupNumber;
                    bc = VelriRex.BL.ClientDataHandler.ClientData.GetData(screenName, GetParameters(accessgroupguid), ref errMsgString, true);
                }
                
                if (bc != null && bc.WriteData != null && bc.WriteData.Data != null && bc.WriteData.Data.Tables.Count > 0)
                {
                    DataTable dtAccGrp = bc.WriteData.Data.Tables["AccGrp"];
                    DataTable dtModifiedAG = bc.StaticData.Data.Tables["accessgroupdetailsgrid1"];
                    if (dtModifiedAG != null)
                    {
                        // Runs before the tree is built so each reader's TimeZone already reflects
                        // the stored TzN columns. This changes the StaticData grid table in place.
                        DoPopulateAccessGroupDetail(dtModifiedAG, dtAccGrp);
                        // The distinct Panel and PnlNo pairs give one top-level item per panel.
                        DataTable panelList = dtModifiedAG.DefaultView.ToTable(true, "Panel", "PnlNo");

                        foreach (DataRow drPanel in panelList.Rows)
                        {
                            FrameClass item = new FrameClass();
                            item.IntItem1 = Telratix.Common.MiscUtils.CheckIntNull("PnlNo", drPanel);
                            item.StringItem1 = Telratix.Common.MiscUtils.CheckNull("Panel", drPanel);
                            DataRow[] rdrList = dtModifiedAG.Select("PnlNo=" + item.IntItem1);
                            if (rdrList != null && rdrList.Length > 0)
                            {
                                foreach (DataRow dr in rdrList)
                                {
                                    FrameClass innerItem = new FrameClass();
                                    innerItem.IntItem1 = Telratix.Common.MiscUtils.CheckIntNull("RdrNo", dr);
                                    innerItem.StringItem1 = Telratix.Common.MiscUtils.CheckNull("Reader", dr);
                                    innerItem.IntItem2 = Telratix.Common.MiscUtils.CheckIntNull("TimeZone", dr);
                                    item.InnerFrameClass.Add(innerItem);
                                }
                            }
                            items.Add(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return items;
        }

        /// <summary>
        /// Returns an empty string on success. On failure it returns localized text for a duplicate
        /// number or an exceeded schedule limit, the SetData error, or an exception message.
        /// partitions holds GUID strings that are linked after a successful write.
        /// </summary>
        public string SaveAccessGroup(string caObjectId, string agNo, string agName, bool updateBadge, List<String> partitions, List<TimeZoneObject> timeZoneList)
        {
            string retString = string.Empty;

            try
            {
                string errMsgString = null;

                int accessgroupNumber = 0;
                // An empty agNo leaves AccessGroupNo at its previous value, and text that does not
                // parse sets it to 0.
                if (!string.IsNullOrEmpty(agNo))
                {
                    int.TryParse(agNo, out accessgroupNumber);
                    AccessGroupNo = accessgroupNumber;
                }
                

                // An empty caObjectId means a new group, which is refused if its number is already
                // in use.
                if (string.IsNullOrEmpty(caObjectId))
                {
                    // check if the Access group Number already exists.
                    if (ClientData.AccessGroupExists(AccessGroupNo))
                    {
                        retString = LanguageLoader.GetText("String_AccessGroupExists");
                        return retString;
                    }
                    else
                    {
                        // Any error text from here stays in errMsgString and is carried into
                        // SaveChanges below, which then skips the write and returns the text.
                        bc = ClientData.AddNewAccessGroup(ref errMsgString, true);
                        if (string.IsNullOrEmpty(errMsgString))
                        {
                            AddingNew = true;
                            Guid caObjectguid = Guid.NewGuid();
                            // The chained assignment gives CurrentObjectId and the row's
                            // caObjectID the same new guid, which is later used for partition
                            // linking.
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = CurrentObjectId = caObjectguid;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["aGrpNo"] = AccessGroupNo;
                        }
                    }
                }
                else
                {
                    AddingNew = false;
                    Guid caObjectguid = Guid.Empty;
                    // An id that does not parse becomes Guid.Empty and is loaded as such.
                    Guid.TryParse(caObjectId, out caObjectguid);
                    CurrentObjectId = caObjectguid;
                    bc = VelriRex.BL.ClientDataHandler.ClientData.GetData(screenName, GetParameters(caObjectguid), ref errMsgString, true);
                }

                // Number, description and UTC offset are rewritten on the first main-table row for
                // both new and existing groups.
                if (bc.WriteData.Data.Tables.Count > 0)
                {
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["aGrpNo"] = AccessGroupNo;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Description"] = agName;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;

                    // Must run before GetModifiedPanels, because that method reads the row states
                    // this binding changes.
                    BindAccessGroupDetails(bc.WriteData, timeZoneList);
                    // The list is taken before RemovePanelFromAG runs. A panel whose last time
                    // zone was cleared is therefore still in it and still goes through the limit
                    // check, the metadata and the badge step.
                    List<int> pModifiedLockPnls = GetModifiedPanels(bc.WriteData.Data.Tables["AccGrp"]);
                    
                    // The limit check runs before anything is written, so a rejected save returns
                    // the message and leaves the group as it was.
                    if (CheckScheduleExists(pModifiedLockPnls))
                    {
                        retString = LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then");
                        return retString;
                    }
                    // Panels with no reader schedule left are dropped here, so they are not part
                    // of the save.
                    RemovePanelFromAG(bc.WriteData, ref bc.WriteData.NeedDownLoad);

                    // The changed panels and the updateBadge flag travel with the write as
                    // metadata. The metadata is cleared only after a successful save and stays
                    // attached if the save fails.
                    CommunicationMetadata metatdata = new CommunicationMetadata {Extra = new ScheduleMetadata(pModifiedLockPnls, updateBadge)};
                    bc.WriteData.Metadata = metatdata;

                    if (SaveChanges(ref errMsgString))
                        {
                            bc.WriteData.Metadata = null;
                            DownloadBadgesForPanels(pModifiedLockPnls, updateBadge);
                            List<Guid> partitionIds = new List<Guid>();
                            // Guid.Parse throws on malformed text, and the outer catch returns
                            // that message even though the group has already been written.
                            foreach (string partition in partitions)
                                partitionIds.Add(Guid.Parse(partition));

                            // New groups get their partitions added. Existing groups are
                            // reconciled against LoadedCheckedPartitionIds.
                            if (AddingNew)
                            {
                                Guid agId = (Guid)bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"];
                                retString = BaseController.AddToPartition(CurrentObjectId, partitionIds);
                            }
                            else
                                UpdatePartitionNoIds(CurrentObjectId, partitionIds, LoadedCheckedPartitionIds);
                            // The "PANELS_DATA" session entry is cleared only after a successful
                            // save.
                            HttpContext.Current.Session["PANELS_DATA"] = null;
                        }
                    else
                        retString = errMsgString;
                }
            }
            catch (Exception ex)
            {
                // Every exception becomes the returned text, so callers treat any non-empty string
                // as failure.
                retString = ex.Message;
            }

            return retString;

        }

        /// <summary>
        /// Drops panels that panellookup lists with a PanelType of 100 or less. For each remaining
        /// panel it updates the panel's time schedule, records whether that changed, and invokes
        /// the callback. Delete mode passes true and -1; otherwise it passes false and
        /// AccessGroupNo. For example, with modified panels 1, 2 and 3, where panel 2 has type 50,
        /// only 1 and 3 are processed.
        /// </summary>
        public void DoZENMEZOCallbackForWireless(List<int> pModifiedPnls, bool isDelete)
        {
            if (pModifiedPnls.Count > 0)
            {
                DataSet ds = ClientData.GetResultSet("panellookup");

                if (Telratix.Common.MiscUtils.GotData(ds))
                {
                    // When the lookup returns no data, every given panel is kept.
                    pModifiedPnls = pModifiedPnls.Except(ds.Tables[0].Select("PanelType <= 100").AsEnumerable().Select(s => (int)s["ValueMember"])).ToList();                   
                }
                foreach (int pnlNo in pModifiedPnls)
                {
                    bool InsertOrUpdated = false;
                    ClientData.InsertUpdatePanelTimeSchdule(pnlNo, ref InsertOrUpdated);
                    CommunicationMetadata customData = GetCommunicationMetadata(pnlNo, InsertOrUpdated);
                    if(isDelete)
                        ClientData.InvokeZenmezoCallBack(pnlNo, true, (int)MessageTypes.panelSchedule, -1, -1, -1, -1, -1, false, customData);
                    else
                        ClientData.InvokeZenmezoCallBack(pnlNo, false, (int)MessageTypes.panelSchedule, AccessGroupNo, -1, -1, -1, -1, false, customData);        
                }
            }
        }

        /// <summary>
        /// Puts the panel number and whether it needs a download into Extra2 of fresh metadata.
        /// </summary>
        private CommunicationMetadata GetCommunicationMetadata(int pnlNo, bool hasChanged)
        {
            CommunicationMetadata customData = new CommunicationMetadata {Extra2 = new ScheduleMetadata {PanelNo = pnlNo, RequireDownload = hasChanged}};
            return customData;
        }

        /// <summary>
        /// Returns the first table of "accessgroupquery" for the group number, or null when no
        /// table comes back.
        /// </summary>
        public DataTable GetAccessGroupData(int pAccessGroupNo)
        {
            DataTable dt = null;
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("AgNo", DbType.Int32, pAccessGroupNo);
            DataSet ds = ClientData.GetResultSet("accessgroupquery", parameters);
            if (ds != null && ds.Tables.Count > 0)
                dt = ds.Tables[0];
            return dt;
        }

        /// <summary>
        /// Updates each panel's time schedule and fires the callback only for panels the update
        /// reports as inserted or updated.
        /// </summary>
        private void InsertUpdatePanelTimeSchdule(List<int> modifiedPnls)
        {
             foreach (int pnlNo in modifiedPnls)
            {
                bool InsertOrUpdated = false;
                ClientData.InsertUpdatePanelTimeSchdule(pnlNo, ref InsertOrUpdated);
                if(InsertOrUpdated)
                    ClientData.InvokeZenmezoCallBack(pnlNo, true, (int)MessageTypes.panelSchedule, -1, false);
            }
        }

        /// <summary>
        /// Compares the reader grid in StaticData with the stored AccGrp rows from
        /// GetAccessGroupData and collects panels whose time zone changed. It then drops panels
        /// that panellookup lists with a PanelType of 100 or more. For each remaining panel that
        /// has no reader with a time zone above 0, it sends the group's badges in one batch
        /// callback. Any exception is swallowed.
        /// </summary>
        private void DownloadBadgesForPanels(List<int> pModifiedLockPnls, bool updateBadge)
        { 
            try
            {
                DataTable dtModifyAG = bc.StaticData.Data.Tables["accessgroupdetailsgrid1"];
                
                if (dtModifyAG != null)
                {
                    DataTable dtAccessGroupDetails = GetAccessGroupData(AccessGroupNo);
                    if (dtAccessGroupDetails != null)
                    {
                        //ModifiedTimeZonedPanels
                        List<int> ModifiedTimeZonedPanels = new List<int>();
                        foreach (DataRow dr in dtModifyAG.Rows)
                        {
                            bool timeZoneChanged = false;
                            int pnlNo = Telratix.Common.MiscUtils.CheckIntNull("pnlNo", dr);
                            int rdrNo = Telratix.Common.MiscUtils.CheckIntNull("rdrNo", dr);
                            string tzString = "Tz" + rdrNo.ToString();
                            // Only the first stored row for the panel is compared.
                            DataRow[] results = dtAccessGroupDetails.Select("PnlRef=" + pnlNo.ToString());
                            if (results.Length > 0)
                            {
                                DataRow row = results[0];
                                // When a stored row exists, only a grid value of 0 is compared
                                // with the stored TzN. For example, grid TimeZone 0 against a
                                // stored Tz2 of 7 counts as changed, while a non-zero grid value
                                // leaves the flag false.
                                if (Telratix.Common.MiscUtils.CheckIntNull("TimeZone", dr) == 0)
                                {
                                    timeZoneChanged = (Telratix.Common.MiscUtils.CheckIntNull("TimeZone", dr) != Telratix.Common.MiscUtils.CheckIntNull(tzString, row));
                                }
                            }
                            else
                            {
                                timeZoneChanged = (Telratix.Common.MiscUtils.CheckIntNull("TimeZone", dr) != 0);
                            }
                            
                            // The Contains check keeps each panel number once.
                            if (timeZoneChanged && !ModifiedTimeZonedPanels.Contains(Telratix.Common.MiscUtils.NullableIntToInt(dr["pnlNo"])))
                                ModifiedTimeZonedPanels.Add(Telratix.Common.MiscUtils.NullableIntToInt(dr["pnlNo"]));
                        }

                        if (ModifiedTimeZonedPanels.Count > 0)
                        {
                            DataSet ds = ClientData.GetResultSet("panellookup");
                            if (Telratix.Common.MiscUtils.GotData(ds))
                            {
                                ModifiedTimeZonedPanels = ModifiedTimeZonedPanels.Except(ds.Tables[0].Select("PanelType >= 100").AsEnumerable().Select(s => (int)s["ValueMember"])).ToList();
                            }
                            foreach (int pnlNo in ModifiedTimeZonedPanels)
                            {
                                // Only panels where no reader still has a time zone reach the
                                // badge batch.
                                DataRow[] result = dtModifyAG.Select("pnlNo=" + pnlNo.ToString() + " and TimeZone > 0");
                                if (result == null || result.Length == 0)
                                {
                                    // Reads Badge and Facility for every badge assigned to the
                                    // current group number.
                                    DataSet ds1 = ClientData.SqlQuery("Select Badge, Facility from BadgeAccess WITH (NOLOCK) WHERE AGroupNo = " + AccessGroupNo);
                                    if (Telratix.Common.MiscUtils.GotData(ds1))
                                        ClientData.ZenmezoCallBackBatch(pnlNo, ds1);                                  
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
        /// Rows whose Tz1 to Tz16 are all 0 are removed both from the local AccGrp table and
        /// through ClientData, and the download flag is set. The flag is only ever set to true
        /// here, never cleared. Select() copies the rows into an array first, so removing rows
        /// inside the loop does not disturb the enumeration.
        /// </summary>
        private void RemovePanelFromAG(BusinessLayerDataClass writeData, ref bool downloadrequired)
        {
            DataRow[] agRows = writeData.Data.Tables["AccGrp"].Select();            
            foreach (DataRow dr in agRows)
            {
                bool timeZoneSelected = false;
                for (int i = 1; i < 17; i++)
                {
                    string tzName = "Tz" + i.ToString();
                    // Any non-zero TzN marks the row as still in use.
                    timeZoneSelected |= !(Telratix.Common.MiscUtils.CheckIntNull(tzName, dr) == 0);
                }

                if (!timeZoneSelected)
                {
                    downloadrequired = true;
                    int panelRef = Telratix.Common.MiscUtils.CheckIntNull("PnlRef", dr);
                    writeData.Data.Tables["AccGrp"].Rows.Remove(dr);
                    ClientData.RemovePanelFromAG(AccessGroupNo, panelRef);
                }
            }
        }

        /// <summary>
        /// Copies each submitted reader setting into the AccGrp row for its panel. A panel with no
        /// row gets a new one only when the time zone is above 0, with all sixteen Tz columns
        /// zeroed first. For example, panel 7, reader 3, zone 5 with no row creates a row with Tz3
        /// = 5, and the next entry for panel 7 then finds that row.
        /// </summary>
        private void BindAccessGroupDetails(BusinessLayerDataClass writeData, List<TimeZoneObject> timeZoneList)
        {      
            if (timeZoneList != null && timeZoneList.Count > 0)
            {
                // Sorting by panel, reader and then zone means that if one reader appears twice,
                // the higher zone is written last and wins.
                timeZoneList = timeZoneList.OrderBy(ob => ob.pnlNo).ThenBy(ob => ob.rdrNo).ThenBy(ob=>ob.timeZone).ToList();
                DataRow agData = null;
                IEnumerable<int> pnlList = timeZoneList.GroupBy(gb => gb.pnlNo).Select(s => s.Key);
                
                foreach (int pnlNo in pnlList)
                {
                    List<TimeZoneObject> timeZonesForPanel = timeZoneList.Where(wh => wh.pnlNo == pnlNo).ToList();
                    foreach (TimeZoneObject objTimeZone in timeZonesForPanel)
                    {
                        int timeZoneId = objTimeZone.timeZone;
                        // DataRow column lookup falls back to a case-insensitive match, so "tz3"
                        // reaches the Tz3 column.
                        string columnName = "tz" + objTimeZone.rdrNo;

                        DataRow[] dr = writeData.Data.Tables["AccGrp"].Select("PnlRef=" + objTimeZone.pnlNo);
                        if (dr.Length > 0)
                        {
                            agData = dr[0];
                            // The write happens only when the text differs, so unchanged rows are
                            // left untouched for the row-state checks in GetModifiedPanels.
                            if (!string.Compare(agData[columnName].ToString(), timeZoneId.ToString(), true).Equals(0))
                                agData[columnName] = timeZoneId;
                        }
                        else
                        {
                            if (timeZoneId > 0)
                            {
                                agData = writeData.Data.Tables["AccGrp"].NewRow();
                                agData["PnlRef"] = objTimeZone.pnlNo;
                                agData["AgNo"] = AccessGroupNo;
                                agData["caObjectId"] = Guid.NewGuid();
                                agData["Tz1"] = 0;
                                agData["Tz2"] = 0;
                                agData["Tz3"] = 0;
                                agData["Tz4"] = 0;
                                agData["Tz5"] = 0;
                                agData["Tz6"] = 0;
                                agData["Tz7"] = 0;
                                agData["Tz8"] = 0;
                                agData["Tz9"] = 0;
                                agData["Tz10"] = 0;
                                agData["Tz11"] = 0;
                                agData["Tz12"] = 0;
                                agData["Tz13"] = 0;
                                agData["Tz14"] = 0;
                                agData["Tz15"] = 0;
                                agData["Tz16"] = 0;
                                agData[columnName] = timeZoneId;
                                writeData.Data.Tables["AccGrp"].Rows.Add(agData);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a table with one row per reader whose TzN differs between the Original and
        /// Current versions, holding PnlRef and the old and new values. An added row has no
        /// original version, so its old value is 0. For example, Tz2 changing from 4 to 6 gives the
        /// row (PnlRef, 4, 6). An exception returns whatever rows were built so far.
        /// </summary>
        private DataTable GetModifiedTz(DataRow drAccGrp)
        {
            DataTable dtModifiedTz = new DataTable();
            try
            {
                dtModifiedTz.Columns.Add(new DataColumn("PnlRef", typeof(int)));
                dtModifiedTz.Columns.Add(new DataColumn("OriSchedule", typeof(int)));
                dtModifiedTz.Columns.Add(new DataColumn("ModiSchedule", typeof(int)));
                DataRow dr = null;

                for (int i = 1; i <= 16; i++)
                {
                    dr = dtModifiedTz.NewRow();
                    dr["PnlRef"] = Telratix.Common.MiscUtils.CheckIntNull("PnlRef", drAccGrp);
                    dr["OriSchedule"] = 0;
                    dr["ModiSchedule"] = 0;
                    if (drAccGrp.RowState != DataRowState.Added)
                    {
                        if (drAccGrp["Tz" + i.ToString(), DataRowVersion.Original] != DBNull.Value)
                            dr["OriSchedule"] = Convert.ToInt32(drAccGrp["Tz" + i.ToString(), DataRowVersion.Original]);
                    }
                    if (drAccGrp["Tz" + i.ToString(), DataRowVersion.Current] != DBNull.Value)
                        dr["ModiSchedule"] = Convert.ToInt32(drAccGrp["Tz" + i.ToString(), DataRowVersion.Current]);

                    if (Telratix.Common.MiscUtils.CheckIntNull("OriSchedule", dr) != Telratix.Common.MiscUtils.CheckIntNull("ModiSchedule", dr))
                        dtModifiedTz.Rows.Add(dr);
                }
            }
            catch (Exception)
            {
            }
            return dtModifiedTz;
        }

        /// <summary>
        /// This method checks if alteast one panel has more than 254 unique schedule combinations.
        /// </summary>
        /// <returns></returns>
        private bool CheckScheduleExists(List<int> modifiedPnls)
        {
            // For each changed panel it loads the assigned schedules with their counts, then
            // simulates the edit. Each old value's count is lowered and its row removed at zero,
            // and each new value's count is raised or a row added. More than 254 rows flags the
            // panel. For example, 254 schedules with a reader moving from schedule 9 (count 2) to
            // an unused schedule 30 gives 255 rows, so the result is true.
            bool retVal = false;
            try
            {
                foreach (int panelId in modifiedPnls)
                {
                    QueryParamList parameters = new QueryParamList();
                    parameters.AddParam("pPanelNo", DbType.Int32, panelId);
                    DataSet ds = ClientData.GetResultSet("GetAssignedSchedules", parameters);
                    // Panels with no assigned-schedule data are skipped and cannot trip the limit.
                    if (MiscUtils.GotData(ds))
                    {
                        DataRow[] results = bc.WriteData.Data.Tables["AccGrp"].Select("PnlRef=" + panelId);
                        if (results != null && results.Length > 0)
                        {
                            DataTable dtModified = GetModifiedTz(results[0]);
                            if (dtModified != null && dtModified.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dtModified.Rows)
                                {
                                    DataRow[] drSchedule = ds.Tables[0].Select("Schedule=" + MiscUtils.CheckNull("OriSchedule", dr));
                                    if (drSchedule != null && drSchedule.Length > 0)
                                    {
                                        if (MiscUtils.CheckIntNull("CntSchAssigned", drSchedule[0]) > 0)
                                            drSchedule[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", drSchedule[0]) - 1;
                                        if (MiscUtils.CheckIntNull("CntSchAssigned", drSchedule[0]) == 0)
                                            ds.Tables[0].Rows.Remove(drSchedule[0]);
                                        
                                    }
                                    drSchedule = ds.Tables[0].Select("Schedule=" + MiscUtils.CheckNull("ModiSchedule", dr));
                                    if (drSchedule != null && drSchedule.Length > 0)
                                        drSchedule[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", drSchedule[0]) + 1;
                                    else
                                    {
                                        DataRow drSch = ds.Tables[0].NewRow();
                                        drSch["PnlRef"] = panelId;
                                        drSch["Schedule"] = MiscUtils.CheckNull("ModiSchedule", dr);
                                        drSch["CntSchAssigned"] = 1;
                                        ds.Tables[0].Rows.Add(drSch);
                                    }
                                }
                                if (ds.Tables[0].Rows.Count > 254)
                                    retVal = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // An exception makes the check report false, so the save goes ahead.
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Unions the PnlRef values of Modified and Added rows, which removes duplicates. It then
        /// removes any PnlRef that also appears on an Unchanged row. For example, Modified 3, Added
        /// 5 and Unchanged 5 give [3]. An exception returns the empty list.
        /// </summary>
        private List<int> GetModifiedPanels(DataTable dtAccGrp)
        {
            List<int> result = new List<int>();
            List<int> changedInterimResult = new List<int>();
            try
            {
                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Modified) != null)
                    result = result.Union(dtAccGrp.GetChanges(DataRowState.Modified).AsEnumerable().Select(s => (int)s["PnlRef"])).ToList();
                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Added) != null)
                    result = result.Union(dtAccGrp.GetChanges(DataRowState.Added).AsEnumerable().Select(s => (int)s["PnlRef"])).ToList();
                if (dtAccGrp != null && dtAccGrp.GetChanges(DataRowState.Unchanged) != null)
                    changedInterimResult = result.Except(dtAccGrp.GetChanges(DataRowState.Unchanged).AsEnumerable().Select(s => (int)s["PnlRef"])).ToList();
                else
                    changedInterimResult = result;
            }
            catch (Exception)
            {
            }
            return changedInterimResult;
        }       
      
    }

    /// <summary>
    /// One submitted reader setting: the panel, the reader number that picks the Tz column, and the
    /// time zone id. Zero clears the reader, and a panel left all zero is removed on save.
    /// </summary>
    public class TimeZoneObject
    {
       public int pnlNo { get; set; }
       public int rdrNo { get; set; }
       public int timeZone { get; set; }

    }
}
