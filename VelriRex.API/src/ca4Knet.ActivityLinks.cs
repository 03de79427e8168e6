/*
 * Validates and persists activity-link programs and operators through business-layer objects from
 * ClientData; each path reports its outcome as a message string rather than throwing. Insert and
 * update share one pipeline: check the general info, fetch the current panel, relay, reader, input
 * and personnel grids for the panel/program pair, copy caller-supplied Control values into those
 * grids with InitializeDataTable, rebuild the object's ActiveLinks child rows with
 * SaveActivityLinkDetails and SetControlsForDevice, and finally call ClientData.SetData unless
 * CheckScheduleAssignedCount returns true. Delete finds the stored caObjectID among
 * GetActivityLinks(0) and removes the link and its event link. OperatorConfiguration dispatches an
 * operation code and leaves the result in lastError. InsertOperator applies password and email
 * rules, writes the operator and manual-privilege rows, then assigns role partitions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriRex.BL;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;
using System.Text.RegularExpressions;


namespace VelriRex.API
{
    public partial class ca4Knet
    {
        #region AlinkMethods

        /// <summary>
        /// Creates a new activity-link program. It returns the first failed validation message,
        /// "ActivityLink exists", lastError from the schedule check, or the error string from the
        /// data layer; a null or empty result means no step reported an error.
        /// </summary>
        private string InsertActivityLink(UInt16 pPanelNo, UInt16 pActivityLinkNo, APIActivityLinkGeneralInfo pActivityLinkGeneralInfo, List<int> pPanelList,
                                          DataTable pRelayList, DataTable pReaderList, DataTable pInputList, DataTable pPersonnelList)
        {
            string lreturnString = null;




            // The checks run in this order and stop at the first failure. Because the numbers are
            // UInt16, "<= 0" can only reject zero.
            if (pPanelNo <= 0 || pActivityLinkNo <= 0)
                return "Panel/Program cannot be zero";
            else if (pActivityLinkGeneralInfo == null)
                return "Enter all information";
            else if (string.IsNullOrEmpty(pActivityLinkGeneralInfo.Name))
                return "Program Name cannot not be empty";
            else if (pActivityLinkGeneralInfo.Priority <= 0)
                return "Priority cannot be zero";

            if (pActivityLinkGeneralInfo.UnDo == true)
            {
                // A program that undoes itself is refused; this check applies only when UnDo is
                // set, so UnDoProgNo is otherwise ignored here.
                if (pActivityLinkNo == pActivityLinkGeneralInfo.UnDoProgNo)
                    return "UnDo Program cannot be same as Program no";
            }


            // The duplicate check runs before the existence check, so a matching event code,
            // device and category on this panel returns "Duplicatate Program" even when the
            // program number is also already taken.
            if (ClientData.CheckForDuplicateALP((int)pPanelNo, pActivityLinkGeneralInfo.EventCode, pActivityLinkGeneralInfo.Device,
                                                        pActivityLinkGeneralInfo.Category, pActivityLinkNo))
                return "Duplicatate Program";



            // All of the building and saving below happens only when no program with this panel
            // and number exists; otherwise the else branch at the end supplies the message.
            if (!ClientData.ALPExists((int)pPanelNo, (int)pActivityLinkNo))
            {
                // These grids are fetched before the new record is created; the device grids
                // supply the rows whose Control values InitializeDataTable fills, and the panel
                // grid is used only for its columns through Clone.
                DataTable mpanelDataGrid = GetPanelList(pPanelNo, pActivityLinkNo);
                DataTable mRelayGridData = GetRelayGridData(pPanelNo, pActivityLinkNo);
                DataTable mReaderGridData = GetReaderGridData(pPanelNo, pActivityLinkNo);
                DataTable mInputGridData = GetInputGridData(pPanelNo, pActivityLinkNo);
                DataTable mPersonnelData = GetPersonnelGridData(pPanelNo, pActivityLinkNo);

                // AddNewActivityLink reports failure through lreturnString, so both that string
                // and the returned object are checked before any field is written.
                BusinessLayerClass activLinkInfo = ClientData.AddNewActivityLink(0, ref lreturnString, true);

                if (string.IsNullOrEmpty(lreturnString) && activLinkInfo != null )
                {
                    Guid lActiveLinkObjID = new Guid();
                    // The "eventlookup" cache entry is removed before SetData runs, so it is
                    // cleared even when the schedule check or the save later fails.
                    ClientData.RemoveCacheByKey("eventlookup");
                    // Insert Details into DB
                    lActiveLinkObjID = Guid.NewGuid();
                    // The new object ID is kept in lActiveLinkObjID because AddToPartitionNoId
                    // needs it after a successful save.
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["caObjectID"] = lActiveLinkObjID;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["PnlRef"] = pPanelNo;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["ProgNo"] = pActivityLinkNo;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["Description"] = pActivityLinkGeneralInfo.Name;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["Priority"] = pActivityLinkGeneralInfo.Priority;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["Device"] = pActivityLinkGeneralInfo.Device;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["EventCode"] = pActivityLinkGeneralInfo.EventCode;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["Category"] = pActivityLinkGeneralInfo.Category;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["Schedule"] = pActivityLinkGeneralInfo.Schedule;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["UnDO"] = pActivityLinkGeneralInfo.UnDo;
                    // UnDoProgNo is stored only when UnDo is true; otherwise 0 is written whatever
                    // the caller sent.
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["UnDoProgNo"] = pActivityLinkGeneralInfo.UnDo ? pActivityLinkGeneralInfo.UnDoProgNo : 0;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["RespReq"] = pActivityLinkGeneralInfo.ResponseRequire;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["ManualPriv"] = pActivityLinkGeneralInfo.ManualPrivilege;
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["Enabled"] = pActivityLinkGeneralInfo.Enabled;
                    // UTCOffset is taken from MiscUtils at save time, not from the caller.
                    activLinkInfo.WriteData.Data.Tables[activLinkInfo.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    //Initialize panelGridData

                    DataTable panelDataGrid = mpanelDataGrid.Clone();

                    //Add Panels to Grid
                    DataTable dtPanels = GetPanels();
                    // Each requested panel number is looked up in GetPanels; numbers with no match
                    // are skipped, and every added row gets the same CatReader, EnforcedReader.
                    // With an empty list the grid stays empty, so SetControlsForDevice later finds
                    // no panel row and adds no new ActiveLinks rows.
                    DataRow _row = null;
                    if (pPanelList.Count > 0 && dtPanels.Rows.Count > 0)
                    {
                        foreach (int lpanelNo in pPanelList)
                        {
                            // The filter is built from the integer panel number, for example
                            // "PnlNo =3".
                            DataRow[] mDataRows = dtPanels.Select("PnlNo =" + lpanelNo);
                            if (mDataRows.Length > 0)
                            {
                                foreach (DataRow dRow in mDataRows)
                                {
                                    _row = panelDataGrid.NewRow();
                                    _row["PnlNo"] = Convert.ToInt32(dRow["PnlNo"]);
                                    // The panel name comes from the column "Device Name" of the
                                    // GetPanels table, which has a space in its name.
                                    _row["PanelName"] = dRow["Device Name"];
                                    _row["PanelType"] = Convert.ToInt32(dRow["PanelType"]);
                                    _row["caObjectID"] = dRow["caObjectID"];
                                    _row["CatReader"] = pActivityLinkGeneralInfo.EnforcedReader;
                                    panelDataGrid.Rows.Add(_row);
                                }
                            }
                        }
                    }


                    // InitializeDataTable returns the fetched grid it was given, with Control
                    // values updated in place, so each variable ends up holding that grid rather
                    // than the clone.
                    DataTable relaygridDataGrid = mRelayGridData.Clone();
                    relaygridDataGrid = InitializeDataTable(pRelayList, mRelayGridData);
                    DataTable readergridDataGrid = mReaderGridData.Clone();
                    readergridDataGrid = InitializeDataTable(pReaderList, mReaderGridData);
                    DataTable inputgridDataGrid = mInputGridData.Clone();
                    inputgridDataGrid = InitializeDataTable(pInputList, mInputGridData);
                    DataTable personnelGridData = mInputGridData.Clone();
                    personnelGridData = InitializeDataTable(pPersonnelList, mPersonnelData);

                    // This edits the ActiveLinks table inside activLinkInfo.WriteData; nothing
                    // reaches the store until SetData below.
                    SaveActivityLinkDetails(panelDataGrid, relaygridDataGrid, readergridDataGrid, inputgridDataGrid, personnelGridData, activLinkInfo, pPanelNo , pActivityLinkNo );

                    // When CheckScheduleAssignedCount returns true, the message left in lastError
                    // is returned and SetData is never called, so the new program is not saved.
                    bool scheduleAssigned = CheckScheduleAssignedCount(Convert.ToInt32(pPanelNo), activLinkInfo);
                    if (scheduleAssigned)
                    {
                        lreturnString = lastError;
                    }
                    else
                    {
                        // SetData writes the main row and the ActiveLinks rows together from
                        // WriteData; an empty result is treated as success.
                        lreturnString = ClientData.SetData(activLinkInfo.WriteData);
                        if (string.IsNullOrEmpty(lreturnString))
                        {
                            // Partition assignment runs only after a successful save and uses the
                            // object ID generated above.
                            AddToPartitionNoId(lActiveLinkObjID);
                        }
                    }

                }

            }

            else
                lreturnString = "ActivityLink exists";

            return lreturnString;

        }


        /// <summary>
        /// Copies Control values from the caller's list into the fetched device grid and returns
        /// that same grid. The table name selects which grid columns hold the panel and device
        /// numbers, and each grid row is matched to pList by its PanelNo and DeviceNo columns. For
        /// example, a relay grid row with PnlRef 3 and RelNo 7 takes Control from the first pList
        /// row having PanelNo 3 and DeviceNo 7. Grid rows with no match keep their fetched Control.
        /// A null or empty pList or grid is returned untouched.
        /// </summary>
        private DataTable InitializeDataTable(DataTable pList, DataTable DeviceDataGrid)
        {
            string panelRef = null, refNo = null;
            if (pList != null && pList.Rows.Count > 0)
            {
                if (DeviceDataGrid != null && DeviceDataGrid.Rows.Count > 0)
                {

                    // The personnel grid keys on PnlNo and CatNo, while the relay, reader and
                    // input grids key on PnlRef plus their device number column.
                    switch (DeviceDataGrid.TableName)
                    {

                        case "aclinkrelaygrid":
                            panelRef = "PnlRef"; refNo = "RelNo";
                            break;
                        case "aclinkReadergrid":
                            panelRef = "PnlRef"; refNo = "RdrNo";
                            break;
                        case "aclinkInputgrid":
                            panelRef = "PnlRef"; refNo = "InpNo";
                            break;
                        case "aclinkpersonnelgrid":
                            panelRef = "PnlNo"; refNo = "CatNo";
                            break;
                    }
                    foreach (DataRow dRow in DeviceDataGrid.Rows)
                    {
                        DataRow[] _devDatarows = pList.Select("PanelNo = " + MiscUtils.CheckNull(panelRef, dRow) + "AND DeviceNo =" + MiscUtils.CheckNull(refNo, dRow));
                        if (_devDatarows != null && _devDatarows.Length > 0)
                        {
                            // Only the first matching list row is used, so duplicate
                            // PanelNo/DeviceNo pairs in pList after the first have no effect.
                            dRow["Control"] = _devDatarows[0]["Control"];

                        }
                    }
                }
            }
            return DeviceDataGrid;
        }


        /// <summary>
        /// Rebuilds the ActiveLinks child table of bc from the grids. Every existing row for a
        /// panel in the panel grid is deleted first, then each device grid is applied in turn for
        /// inputs, relays, readers and personnel. Nothing happens when the panel grid is null or bc
        /// has no ActiveLinks table.
        /// </summary>
        private void SaveActivityLinkDetails(DataTable pPanelGridData, DataTable pRelayGridData, DataTable pReaderGridData,
                                               DataTable pInputGridData, DataTable pPersonnelGridData, BusinessLayerClass bc, UInt16 pPnlRef, UInt16 pProgNo)
        {
            if (pPanelGridData != null)
            {
                DataTable mdtActiveLinks = bc.WriteData.Data.Tables["ActiveLinks"];
                if (mdtActiveLinks != null)
                {
                    //Delete All if rows already exists
                    foreach (DataRow dRow in pPanelGridData.Rows)
                    {
                        int lcurrentPanelNo = Convert.ToInt32(dRow["PnlNo"]);
                        // A panel listed more than once in the grid finds its rows already deleted
                        // on the second pass, because DataTable.Select by default skips deleted
                        // rows.
                        DataRow[] dRows = mdtActiveLinks.Select("PnlNo=" + lcurrentPanelNo);
                        if (dRows.Length > 0)
                        {
                            for (int i = 0; i < dRows.Length; i++)
                            {
                                DataRow row = dRows[i];
                                // DataRow.Delete removes rows that were added in this session
                                // outright and marks loaded rows as Deleted, so the removal is
                                // carried in WriteData. Since Select then skips them, the later
                                // SetControlsForDevice calls treat those panels' devices as new
                                // rows.
                                row.Delete();
                            }
                        }
                    }

                    // Input,Output and Reader and Personnel
                    SetControlsForDevice(pPanelGridData, pInputGridData, mdtActiveLinks, "InpNo", pPnlRef, pProgNo);
                    // Each call passes the column name of its device type, which
                    // SetControlsForDevice uses both to match existing rows and to fill new ones.
                    SetControlsForDevice(pPanelGridData, pRelayGridData, mdtActiveLinks, "RelNo", pPnlRef, pProgNo);
                    SetControlsForDevice(pPanelGridData, pReaderGridData, mdtActiveLinks, "RdrNo", pPnlRef, pProgNo);
                    SetControlsForDevice(pPanelGridData, pPersonnelGridData, mdtActiveLinks, "CatNo", pPnlRef, pProgNo);
                }
            }
        }

        /// <summary>
        /// Applies one device grid to the ActiveLinks table. Each grid row is matched to an
        /// existing link by PnlNo and the device column named by pDevType. A matched row is updated
        /// when Control is above zero and deleted otherwise. An unmatched row becomes a new link
        /// only when its panel is in the panel grid and Control is above zero. For example, reader
        /// grid row PnlNo 2, RdrNo 4, Control 1, with panel 2 carrying CatReader 5, adds PnlNo 2,
        /// RdrNo 4, Control 1, catReader 5 and zero in RelNo, InpNo and CatNo.
        /// </summary>
        private void SetControlsForDevice(DataTable pPanelGridData, DataTable pGridData, DataTable pDtActiveLinks, string pDevType, UInt16 pPnlRef, UInt16 pProgNo)
        {
            foreach (DataRow dRow in pGridData.Rows)
            {
                // Information needed to find a particular row in ActiveLink table is panelNo, pDevType AND Control
                int lpanelNo = MiscUtils.CheckIntNull("PnlNo", dRow);
                int ldevNo = MiscUtils.CheckIntNull(pDevType, dRow);
                int lcontrol = MiscUtils.CheckIntNull("Control", dRow);

                //Information needed to find the correct cat reader is the panelNo from panelList
                DataRow[] existingRows = pDtActiveLinks.Select("PnlNo=" + lpanelNo + "and " + pDevType + "=" + ldevNo);
                DataRow[] dPanelRows = pPanelGridData.Select("PnlNo=" + lpanelNo);
                // CatReader stays 0 when the grid row's panel is not in the panel grid, so
                // updating an existing row for such a panel writes catReader 0.
                int lCatReader = 0;
                if (dPanelRows.Length > 0)
                {
                    lCatReader = MiscUtils.CheckIntNull("CatReader", dPanelRows[0]);
                }
                if (existingRows.Length > 0)
                {
                    // Only the first existing match is updated or deleted; any further rows with
                    // the same panel and device number are left as they are.
                    DataRow mrows = existingRows[0];
                    if (lcontrol > 0)
                    {
                        // Columns are assigned only when their value differs, so unchanged rows
                        // keep their row state.
                        if (MiscUtils.CheckIntNull("Control", mrows) != lcontrol)
                            mrows["Control"] = lcontrol;
                        if (MiscUtils.CheckIntNull("catReader", mrows) != lCatReader)
                            mrows["catReader"] = lCatReader;
                    }
                    else
                    {// 3. Delete Existing ActiveLink Rows
                        mrows.Delete();
                    }
                }
                else
                {
                    // 3. Set Control for New rows only if > 0
                    if (dPanelRows.Length > 0 && lcontrol > 0)
                    {
                        DataRow newRow = pDtActiveLinks.NewRow();
                        newRow["PnlRef"] = pPnlRef;
                        newRow["ProgNo"] = pProgNo;
                        newRow["PnlNo"] = lpanelNo;
                        // All four device number columns are zeroed first and then pDevType
                        // overwrites one of them, so each new row describes exactly one device.
                        newRow["RelNo"] = 0;
                        newRow["InpNo"] = 0;
                        newRow["RdrNo"] = 0;
                        newRow["CatNo"] = 0;
                        // Each new link row gets its own fresh object ID.
                        newRow["caObjectId"] = Guid.NewGuid();
                        newRow["Control"] = lcontrol; newRow["catReader"] = lCatReader; newRow[pDevType] = ldevNo;
                        pDtActiveLinks.Rows.Add(newRow);
                    }
                }

            }
        }


        /// <summary>
        /// Supplies the panel-grid table whose columns the callers clone. The static list
        /// "aclinkpanelgrid1" is used when it has rows; otherwise "aclinkpanelgrid" is queried with
        /// PnlRef and ProgNo. If that query returns no tables, the empty static table is returned.
        /// </summary>
        private DataTable GetPanelList(int pPanelNo, int pActivityLinkNo)
        {
            DataTable mQryRes = null;

            mQryRes = ClientData.GetStaticListResultSet("aclinkpanelgrid1");
            if (mQryRes.Rows.Count.Equals(0))
            {
                QueryParamList mSearchColl = new QueryParamList();
                mSearchColl.AddParam("PnlRef", DbType.Int32, pPanelNo);
                mSearchColl.AddParam("ProgNo", DbType.Int32, pActivityLinkNo);
                DataSet mResultSet = ClientData.GetResultSet("aclinkpanelgrid", mSearchColl);
                if (mResultSet != null && mResultSet.Tables.Count > 0)
                {
                    mQryRes = mResultSet.Tables[0];
                }
            }

            return mQryRes;

        }

        /// <summary>
        /// Each of these four wrappers differs only in the result-set name it passes to
        /// GetTableByPK.
        /// </summary>
        private DataTable GetRelayGridData(int pPanelNo, int pActivityLinkNo)
        {
            return GetTableByPK("aclinkrelaygrid", true, pPanelNo, pActivityLinkNo);
        }

        private DataTable GetReaderGridData(int pPanelNo, int pActivityLinkNo)
        {
            return GetTableByPK("aclinkReadergrid", true, pPanelNo, pActivityLinkNo);
        }

        private DataTable GetInputGridData(int pPanelNo, int pActivityLinkNo)
        {
            return GetTableByPK("aclinkInputgrid", true, pPanelNo, pActivityLinkNo);
        }

        private DataTable GetPersonnelGridData(int pPanelNo, int pActivityLinkNo)
        {
            return GetTableByPK("aclinkpersonnelgrid", true, pPanelNo, pActivityLinkNo);
        }

        /// <summary>
        /// Runs the named result set filtered by panel, program and the current operator's ID, and
        /// returns its first table, or null when the result set is null or has no tables.
        /// </summary>
        private DataTable GetTableByPK(string pTableName, bool pPartitioned, int pPanelNo, int pActivityLinkNo)
        {
            DataTable mQryRes = null;

            QueryParamList mSearchColl = new QueryParamList();
            mSearchColl.AddParam("PnlRef", DbType.Int32, pPanelNo);
            mSearchColl.AddParam("ProgNo", DbType.Int32, pActivityLinkNo);

            // The current operator's ID is part of every device-grid query, so the rows returned
            // can differ from one operator to another.
            mSearchColl.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);

            DataSet mResultSet = ClientData.GetResultSet(pTableName, mSearchColl);
            if (mResultSet != null && mResultSet.Tables.Count > 0)
            {
                mQryRes = mResultSet.Tables[0];
            }

            return mQryRes;

        }

        /// <summary>
        /// Deletes an activity-link program. The stored caObjectID is found by scanning every link
        /// returned by GetActivityLinks(0) for a matching PnlRef and ProgNo; the event link is
        /// removed only after DeleteItem reports no error. An empty link list returns "Link does
        /// not exists".
        /// </summary>
        private string DeleteActivityLink(UInt16 pPanelNo, UInt16 pActivityLinkNo)
        {

            string returnString = null;

            QueryParamList lSearchColl = new QueryParamList();

            DataTable mQryRes = GetActivityLinks(0);

            if (mQryRes != null && mQryRes.Rows.Count > 0)
            {
                foreach (DataRow dRow in mQryRes.Rows)
                {
                    if ((MiscUtils.CheckIntNull("PnlRef", dRow)).Equals(pPanelNo) && (MiscUtils.CheckIntNull("ProgNo", dRow)).Equals(pActivityLinkNo))
                    {
                        lSearchColl.AddParam("PnlRef", DbType.Int32, pPanelNo);
                        lSearchColl.AddParam("ProgNo", DbType.Int32, pActivityLinkNo);
                        // caObjectID is read as text and parsed, so a value that is not a GUID
                        // string makes Guid.Parse throw a FormatException.
                        lSearchColl.AddParam("caObjectID", DbType.Guid, Guid.Parse(dRow["caObjectID"].ToString()));
                    }
                }
                returnString = DeleteItem("ActivityLinks",lSearchColl);
                if (string.IsNullOrEmpty(returnString))
                    ClientData.DeleteALPEventLink((int)pPanelNo, (int)pActivityLinkNo);
            }
            else
                returnString = "Link does not exists";

            return returnString;
        }

        /// <summary>
        /// Updates an existing program with the same validation, grid and save pipeline as
        /// InsertActivityLink. It does not run the duplicate check, clear the "eventlookup" cache
        /// or assign partitions. PnlRef, ProgNo and caObjectID of the stored row are kept, and
        /// every other general field is overwritten from pActivityLinkGeneralInfo.
        /// </summary>
        private string UpdateActivityLink(UInt16 pPanelNo, UInt16 pActivityLinkNo, APIActivityLinkGeneralInfo pActivityLinkGeneralInfo, List<int> pPanelList,
                                           DataTable pRelayList, DataTable pReaderList, DataTable pInputList, DataTable pPersonnelList)
        {
            // These checks mirror InsertActivityLink in order and messages; a change to one
            // method's rules needs the same change in the other.
            if (pPanelNo <= 0 || pActivityLinkNo <= 0)
                return "Panel/Program cannot be zero";
            else if (pActivityLinkGeneralInfo == null)
                return "Enter all information";
            else if (string.IsNullOrEmpty(pActivityLinkGeneralInfo.Name))
                return "Program Name cannot not be empty";
            else if (pActivityLinkGeneralInfo.Priority <= 0)
                return "Priority cannot be zero";

            if (pActivityLinkGeneralInfo.UnDo == true)
            {
                if (pActivityLinkNo == pActivityLinkGeneralInfo.UnDoProgNo)
                    return "UnDo Program cannot be same as Program no";
            }

            string returnString = null;

            QueryParamList lSearchColl = new QueryParamList();

            DataTable mQryRes = GetActivityLinks(0);

            if (mQryRes != null && mQryRes.Rows.Count > 0)
            {
                foreach (DataRow dRow in mQryRes.Rows)
                {
                    if ((MiscUtils.CheckIntNull("PnlRef", dRow)).Equals(pPanelNo) && (MiscUtils.CheckIntNull("ProgNo", dRow)).Equals(pActivityLinkNo))
                    {
                        lSearchColl.AddParam("PnlRef", DbType.Int32, pPanelNo);
                        lSearchColl.AddParam("pnlno", DbType.Int32, pPanelNo);
                        lSearchColl.AddParam("ProgNo", DbType.Int32, pActivityLinkNo);
                        lSearchColl.AddParam("caObjectID", DbType.Guid, Guid.Parse(dRow["caObjectID"].ToString()));

                        // GetData is keyed by panel, program and the stored object ID; failure
                        // comes back through returnString, which is checked together with the
                        // returned object.
                        BusinessLayerClass bc = ClientData.GetData("ActivityLinks", lSearchColl, ref returnString, true);


                        if (string.IsNullOrEmpty(returnString) && bc != null)
                        {
                            //Prepare PanelData
                            DataTable mpanelDataGrid = GetPanelList(pPanelNo, pActivityLinkNo);
                            DataTable mRelayGridData = GetRelayGridData(pPanelNo, pActivityLinkNo);
                            DataTable mReaderGridData = GetReaderGridData(pPanelNo, pActivityLinkNo);
                            DataTable mInputGridData = GetInputGridData(pPanelNo, pActivityLinkNo);
                            DataTable mPersonnelData = GetPersonnelGridData(pPanelNo, pActivityLinkNo);

                            //Modify Parameters

                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Description"] = pActivityLinkGeneralInfo.Name;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Priority"] = pActivityLinkGeneralInfo.Priority;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Device"] = pActivityLinkGeneralInfo.Device;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["EventCode"] = pActivityLinkGeneralInfo.EventCode;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Category"] = pActivityLinkGeneralInfo.Category;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Schedule"] = pActivityLinkGeneralInfo.Schedule;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UnDO"] = pActivityLinkGeneralInfo.UnDo;
                            // As on insert, UnDoProgNo is forced to 0 when UnDo is false.
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UnDoProgNo"] = pActivityLinkGeneralInfo.UnDo ? pActivityLinkGeneralInfo.UnDoProgNo : 0;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespReq"] = pActivityLinkGeneralInfo.ResponseRequire;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ManualPriv"] = pActivityLinkGeneralInfo.ManualPrivilege;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = pActivityLinkGeneralInfo.Enabled;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

                            //Initialize panelGridData

                            DataTable panelDataGrid = mpanelDataGrid.Clone();

                            //Add Panels to Grid
                            DataTable dtPanels = GetPanels();
                            DataRow _row = null;
                            if (pPanelList.Count > 0 && dtPanels.Rows.Count > 0)
                            {
                                foreach (int lpanelNo in pPanelList)
                                {
                                    // Panel rows are rebuilt from the caller's list exactly as on
                                    // insert, so panels left out of pPanelList lose no rows in the
                                    // first deletion pass of SaveActivityLinkDetails but are still
                                    // updated or deleted by SetControlsForDevice.
                                    DataRow[] mDataRows = dtPanels.Select("PnlNo =" + lpanelNo);
                                    if (mDataRows.Length > 0)
                                    {
                                        foreach (DataRow dRow1 in mDataRows)
                                        {
                                            _row = panelDataGrid.NewRow();
                                            _row["PnlNo"] = Convert.ToInt32(dRow1["PnlNo"]);
                                            _row["PanelName"] = dRow1["Device Name"];
                                            _row["PanelType"] = Convert.ToInt32(dRow1["PanelType"]);
                                            _row["caObjectID"] = dRow1["caObjectID"];
                                            _row["CatReader"] = pActivityLinkGeneralInfo.EnforcedReader;
                                            panelDataGrid.Rows.Add(_row);
                                        }
                                    }
                                }
                            }


                            DataTable relaygridDataGrid = mRelayGridData.Clone();
                            relaygridDataGrid = InitializeDataTable(pRelayList, mRelayGridData);
                            DataTable readergridDataGrid = mReaderGridData.Clone();
                            readergridDataGrid = InitializeDataTable(pReaderList, mReaderGridData);
                            DataTable inputgridDataGrid = mInputGridData.Clone();
                            inputgridDataGrid = InitializeDataTable(pInputList, mInputGridData);
                            DataTable personnelGridData = mInputGridData.Clone();
                            personnelGridData = InitializeDataTable(pPersonnelList, mPersonnelData);

                            SaveActivityLinkDetails(panelDataGrid, relaygridDataGrid, readergridDataGrid, inputgridDataGrid, personnelGridData, bc, pPanelNo, pActivityLinkNo);

                            // A true result from the schedule check returns lastError and leaves
                            // the stored program unchanged.
                            bool scheduleAssigned = CheckScheduleAssignedCount(Convert.ToInt32(pPanelNo), bc);
                            if (scheduleAssigned)
                            {
                                returnString = lastError;
                            }
                            else
                            {
                                // Unlike insert, no partition step follows a successful update.
                                returnString = ClientData.SetData(bc.WriteData);

                            }

                        }

                    }
                }

            }
            return returnString;

        }

        #endregion

        #region OperatorConfiguration

        /// <summary>
        /// Runs one operator action chosen by pOperation: 0 inserts, 1 deletes and 2 updates. Its
        /// result message goes into lastError and the method returns 0 in every case, so callers
        /// must read lastError to learn the outcome. Any other code runs nothing and leaves
        /// lastError as it was.
        /// </summary>
        public int OperatorConfiguration(string pOperatorID, APIOperatorGeneralInfo pOperatorGeneralInfo, APIOperatorPersonalInfo pOperatorPersonalInfo,
                                         UInt16 pOperation)
        {

            switch (pOperation)
            {
                case 0:
                    lastError = InsertOperator(pOperatorGeneralInfo, pOperatorPersonalInfo);
                    break;
                case 1:
                    lastError = DeleteOperator(pOperatorID);
                    break;
                case 2:
                    lastError = UpdateOperator(pOperatorID, pOperatorGeneralInfo, pOperatorPersonalInfo);
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Creates an operator after field, password and email checks. It returns a validation
        /// message, the data layer's error or "Operator exists", and null or empty when nothing
        /// failed. Role partitions are assigned only after the operator row is saved.
        /// </summary>
        private string InsertOperator(APIOperatorGeneralInfo pOperatorGeneralInfo, APIOperatorPersonalInfo pOperatorPersonalInfo)
        {
            string returnString = null;
            Guid lRoleId;
            // The checks run in this order and stop at the first failure; RoleID must parse as a
            // GUID, LogoffTime and AutoAckTime must each be at least 5, and EventRetain must be
            // above zero.
            if (string.IsNullOrEmpty(pOperatorGeneralInfo.Password) || string.IsNullOrEmpty(pOperatorGeneralInfo.ConfirmPasword))
                return "Password cannot be blank";
            else if (string.IsNullOrEmpty(pOperatorGeneralInfo.LoginName) || string.IsNullOrEmpty(pOperatorPersonalInfo.FirstName)
                      || string.IsNullOrEmpty(pOperatorPersonalInfo.LastName))
                return "Operator First, Last and LoginName is required";
            else if (string.IsNullOrEmpty(pOperatorGeneralInfo.RoleID))
                return "RoleID is required";
            else if (!Guid.TryParse(pOperatorGeneralInfo.RoleID, out lRoleId))
                return "RoleID is not valid";
            else if (pOperatorGeneralInfo.LogoffTime < 5 || pOperatorGeneralInfo.AutoAckTime < 5)
                return "LogOff Time cannot be less than 5 min and Auto Act Time cannot be less than 5 sec";
            else if (pOperatorGeneralInfo.EventRetain <= 0)
                return "Events to retain must be grater than 0";
            else if (pOperatorGeneralInfo.Password != pOperatorGeneralInfo.ConfirmPasword)
                return "Password mismatch";

            // Strong-password rules apply only when ClientData enables them. With no configured
            // expression, length and a count of non-alphanumeric characters are checked; with one,
            // both Password and ConfirmPasword must match it.
            if (ClientData.UseStrongPasswords())
            {
                if (string.IsNullOrEmpty(ClientData.PasswordRegEx()))
                {
                    if (pOperatorGeneralInfo.Password.Length < ClientData.PasswordMinLength() || pOperatorGeneralInfo.ConfirmPasword.Length < ClientData.PasswordMinLength())
                        return "Password length not matched";

                    // "\W|_" matches any non-word character or an underscore, since \w includes
                    // the underscore.
                    Match m = Regex.Match(pOperatorGeneralInfo.Password, @"\W|_");
                    if (m.Success)
                    {
                        // The count is the length lost by stripping those characters: "abc_12!"
                        // has length 7 and strips to "abc12", length 5, so it holds 2 and passes
                        // when PasswordMinNonAlphaChars is 2 or less.
                        int lnonAlphaCounter = pOperatorGeneralInfo.Password.Length - Regex.Replace(pOperatorGeneralInfo.Password, @"\W|_", "").Length;
                        if (lnonAlphaCounter < ClientData.PasswordMinNonAlphaChars())
                            return "Password rules not matched";
                    }
                    else
                    {
                        // A password with none of those characters passes only when the configured
                        // minimum is zero.
                        if (ClientData.PasswordMinNonAlphaChars() != 0)
                            return "Password rules not matched";
                    }
                }
                else
                {
                    if (!Regex.IsMatch(pOperatorGeneralInfo.Password, ClientData.PasswordRegEx()) ||
                        !Regex.IsMatch(pOperatorGeneralInfo.ConfirmPasword, ClientData.PasswordRegEx()))
                        return "Password expression not matched";
                }

            }


            //Validate EmailAddress
            if (!string.IsNullOrEmpty(pOperatorPersonalInfo.Email))
            {
                // The email is checked only when one is given; an empty email is stored as
                // supplied.
                if (!Regex.IsMatch(pOperatorPersonalInfo.Email, MatchEmailPattern))
                    return "Please enter valid email address";
            }

            // AddNewOperator reports failure through returnString; both it and the returned object
            // are checked before the fields are filled.
            BusinessLayerClass operatorInfo = ClientData.AddNewOperator(ref returnString, true);
            Guid newOperatorid = new Guid();
            if (string.IsNullOrEmpty(returnString) && operatorInfo != null)
            {
                newOperatorid = Guid.NewGuid();
                // The login name is checked together with the freshly generated ID; a true result
                // returns "Operator exists" and nothing is written.
                if (!ClientData.OperatorExists(pOperatorGeneralInfo.LoginName, newOperatorid))
                {
                    //Insert into db
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["OperatorID"] = newOperatorid;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["RoleID"] = pOperatorGeneralInfo.RoleID;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["OperFName"] = pOperatorPersonalInfo.FirstName;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["OperLName"] = pOperatorPersonalInfo.LastName;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["OperLoginName"] = pOperatorGeneralInfo.LoginName;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["Enabled"] = pOperatorGeneralInfo.Enabled;
                    // The password column receives the output of
                    // CurrentOperatorClass.GenerateHashedPassword rather than the entered text.
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["OperPassword"] = CurrentOperatorClass.GenerateHashedPassword(pOperatorGeneralInfo.Password);
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["PhoneNo"] = pOperatorPersonalInfo.PhoneNo;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["EmailID"] = pOperatorPersonalInfo.Email;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["PagerID"] = pOperatorPersonalInfo.PagerNo;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["AutoAckTime"] = pOperatorGeneralInfo.AutoAckTime;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["LogOffTime"] = pOperatorGeneralInfo.LogoffTime;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["IsGlobalAdministrator"] = pOperatorGeneralInfo.Administrator;
                    // UseLegacyDisplay is always set to true for new operators, regardless of
                    // input.
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["UseLegacyDisplay"] = true;

                    //Enable Email and Paging Part
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["OperSNPPHostID"] = pOperatorPersonalInfo.Pagerprovider;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["OperUseSNPP"] = pOperatorPersonalInfo.EnablePaging;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["OperUseEmail"] = pOperatorPersonalInfo.EnableEmail;

                    //Insert into Event Retention Count
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["EventCount"] = pOperatorGeneralInfo.EventRetain;

                    //Enable SMS Option
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["OperUseSMS"] = pOperatorPersonalInfo.EnableSMS;
                    operatorInfo.WriteData.Data.Tables[operatorInfo.WriteData.MainTable].Rows[0]["OperSMSHostID"] = pOperatorPersonalInfo.SMSProviderID;

                    //Manual Control Privelege 
                    if (pOperatorGeneralInfo.ManualControlPriv.Count > 0)
                    {
                        DataTable dtManualPriv = operatorInfo.WriteData.Data.Tables["ManualPrivilege"];
                        foreach (int manPriv in pOperatorGeneralInfo.ManualControlPriv)
                        {
                            DataRow dRow = dtManualPriv.NewRow();
                            dRow["OperatorId"] = newOperatorid;
                            // Each privilege value is stored plus one, so an input of 0 is written
                            // as 1. An empty list adds no ManualPrivilege rows.
                            dRow["ManualPrivilege"] = manPriv + 1;
                            dtManualPriv.Rows.Add(dRow);
                        }
                    }

                    // SetData saves the operator row and the ManualPrivilege rows together; the
                    // partition steps below run only when it returns an empty string.
                    returnString = ClientData.SetData(operatorInfo.WriteData);

                    if (string.IsNullOrEmpty(returnString))
                    {
                        List<RolePartition> newPartitions = new List<RolePartition>();
                        QueryParamList rqpl = new QueryParamList();
                        // RoleID was checked above to be a valid GUID string.
                        rqpl.AddParam("RoleID", DbType.Guid, new Guid(pOperatorGeneralInfo.RoleID));
                        DataSet ds = ClientData.GetResultSet("getassignedpartitionsbyroleid", rqpl);
                        if (MiscUtils.GotData(ds))
                        {
                            RolePartition rp = null;
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Each partition row gives a PartitionID, which Guid.Parse
                                // requires to be a GUID string, and an integer Restriction.
                                rp = new RolePartition() { PartitionId = Guid.Parse(MiscUtils.CheckNull("PartitionID", dr)), Restriction = MiscUtils.CheckIntNull("Restriction", dr) };
                                newPartitions.Add(rp);
                            }
                        }


                        // The GUID is formatted by its default ToString, which gives the
                        // hyphenated form inside the quotes.
                        ClientData.SyncOperGUILookAndFeel("Update OperatorSettings SET GUIViewMode = 0 Where OperatorID = '" + newOperatorid + "'");
                        // The list may be empty when the role has no assigned partitions; it is
                        // passed on in that case as well.
                        ClientData.AddRemoveOperatorToFromPartitionsByRole(newPartitions, newOperatorid);
                    }
                }
                else
                    returnString = "Operator exists";
            }

            return returnString;
        }
        #endregion
    }
}
