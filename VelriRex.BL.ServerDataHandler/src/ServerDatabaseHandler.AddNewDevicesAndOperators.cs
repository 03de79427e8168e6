/*
 * Prepares new configuration records for panels, devices, links, counters, APB areas, operators
 * and elevator data by adding unsaved rows to the main table of a BusinessLayerClass fetched
 * through GetData. Each AddNew method follows one path: build a query parameter list naming the
 * table's key columns, call GetData, put a localized message in pErrString when the result holds
 * no tables, and otherwise add a row (sixteen for category counters), often with a key number from
 * GetNextPrimary and a LastUpdated stamp. Rows are only added in memory here, and the returned
 * object carries them to whatever code saves it. Reader creation also searches across panels for a
 * free reader slot and adds a matching ReaderPriority row. The remaining methods run stored
 * procedures or commands directly instead of building rows.
 */
namespace VelriRex.BL.ServerDataHandler
{
    using System;
    using System.Data;
    using System.Data.SqlTypes;

    using VelriRex.KnownObjects;
    using VelriRex.Languages;

    public partial class ServerDatabaseHandler : BaseDatabaseHandler
    {
// ReSharper disable CyclomaticComplexity
        public BusinessLayerClass AddNewReader(int pnlRef, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups, bool pLookups)
        {
            // A reader is keyed by panel reference plus reader number; pkRdrRef only appears in
            // the GetData parameter list, while pkPnlRef and pkRdrNo are also handed on as the
            // column names the new row is filled through.
            const string pkCaObjectId = "caObjectID";
            const string pkPnlRef = "PnlRef";
            const string pkRdrNo = "RdrNo";
            const string pkRdrRef = "RdrRef";
            const string tableName = "Reader";

            // Each key column of the Reader table goes to GetData with Guid.Empty or -1 as its
            // value; every AddNew method below builds its list the same way and differs only in
            // which columns it names.
            var getParams = new QueryParamList();
            getParams.AddParam(pkCaObjectId, DbType.Guid, Guid.Empty);
            getParams.AddParam(pkPnlRef, DbType.Int32, -1);
            getParams.AddParam(pkRdrNo, DbType.Int32, -1);
            getParams.AddParam(pkRdrRef, DbType.Int32, -1);
            BusinessLayerClass bc = null;
            try
            {
                // pLookups is passed through to GetData only here; the other AddNew methods call
                // the overload without it. pErrString is passed by ref, and any non-empty value
                // afterwards skips row creation and goes back to the caller as it is.
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups, pLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    // An empty table collection means there is nothing to add a row to, so the
                    // caller gets the String_Reader and String_NotFoundCheckSetup texts joined
                    // with no separator.
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Reader") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        // Both start at -1 and are filled by AddReader through ref; newPnlRef can
                        // end up on a different panel than pnlRef when the requested panel has no
                        // reader number left.
                        var newPnlRef = -1;
                        var newRdrRef = -1;
                        // A false result covers both no free slot on any panel and an exception
                        // inside AddReader, and both reach the caller as String_MaxReaders.
                        if (!this.AddReader(pnlRef, ref newRdrRef, pCompanyNumber, pkPnlRef, pkRdrNo, bc, ref newPnlRef))
                        {
                            pErrString = LanguageLoader.GetText("String_MaxReaders");
                        }
                        else
                        {
                            // The priority row is keyed by the panel and reader numbers AddReader
                            // settled on, not the requested pnlRef, so the two rows stay paired;
                            // it is built only after the reader row is in the table.
                            AddReaderPriority(newPnlRef, newRdrRef, pCompanyNumber, pkPnlRef, pkRdrNo, bc);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from GetData, is logged and swallowed: bc may then
                // be null, or hold a reader row without its priority row if AddReaderPriority
                // threw, and pErrString keeps whatever value it had.
                if (Log != null)
                    Log.ErrorFormat("AddNewReader() Error: {0}", ex);
            }
            // bc is returned even when pErrString was set, so callers must check the string before
            // relying on a new row.
            return bc;
        }

        /// <summary>
        /// Finds a free panel/reader slot through NextAvailablePanelReader and, when one exists,
        /// appends a reader row with those numbers and PTZ preset use switched off. pNewPnlRef and
        /// pNewRdrNo hand the chosen slot back; the row is created before the search but added to
        /// the table only on success, so a failed search leaves the table unchanged.
        /// </summary>
        private bool AddReader(int pPnlRef, ref int pNewRdrNo, int pCompanyNumber, string pPk1Name, string pPk2Name, BusinessLayerClass pBc, ref int pNewPnlRef)
        {
            var complete = false;

            try
            {
                var dt = pBc.WriteData.Data.Tables[pBc.WriteData.MainTable];
                var dr = dt.NewRow();

                // The search starts on the requested panel; NextAvailablePanelReader moves it to
                // another panel only when this one is full.
                pNewPnlRef = pPnlRef;
                complete = this.NextAvailablePanelReader(ref pNewPnlRef, ref pNewRdrNo, pCompanyNumber, pPk1Name, pPk2Name, pBc.WriteData.MainTable);
                if (complete)
                {
                    dr[pPk1Name] = pNewPnlRef;
                    dr[pPk2Name] = pNewRdrNo;
                    // New readers start with preset number 0 and PTZ preset use disabled.
                    dr.SetField("PTZPresetNo", 0);
                    dr.SetField("enableptzpreset", false);
                    dr.SetField("LastUpdated", DateTime.UtcNow);
                    // The row joins the table only after both key columns are set, so the table
                    // never holds a reader without its panel and reader numbers.
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                // An exception means the row was not added, so the result is false even if a
                // slot was found.
                complete = false;
                if (Log != null)
                    Log.ErrorFormat("AddReader() Error: {0}", ex);
            }

            return complete;
        }


        /// <summary>
        /// Gets the next reader number on pNewPnlRef and, while it is above 16, moves to the panel
        /// GetNextPanelForReader returns and asks again. Example: panel 3 yields 17, the next panel
        /// is 4 which yields 5, so the result is true with pNewPnlRef 4 and pNewRdrNo 5. When
        /// GetNextPanelForReader returns -1 the result is false and pNewPnlRef is left at -1. Both
        /// ref values carry the final slot back to the caller.
        /// </summary>
        public bool NextAvailablePanelReader(ref int pNewPnlRef, ref int pNewRdrNo, int pCompanyNumber, string pPk1Name, string pPk2Name, string pTablename)
        {
            var complete = true;

            try
            {
                // The reader-number column is requested with the panel column and pNewPnlRef as
                // its scope; 16 is the highest reader number accepted on one panel, so any result
                // above it sends the search on to another panel.
                pNewRdrNo = this.GetNextPrimary(pTablename, pPk2Name, pPk1Name, pNewPnlRef, pCompanyNumber);
                if (pNewRdrNo > 16)
                {
                    do
                    {
                        // Each pass asks for the panel after the current one; a result of -1 ends
                        // the search with no slot found.
                        pNewPnlRef = this.GetNextPanelForReader(pNewPnlRef, pCompanyNumber);
                        if (pNewPnlRef == -1)
                        {
                            complete = false;
                            break;
                        }
                        complete = pNewPnlRef > -1;

                        if (complete)
                            pNewRdrNo = this.GetNextPrimary(pTablename, pPk2Name, pPk1Name, pNewPnlRef, pCompanyNumber);
                    } while (pNewRdrNo > 16 || !complete);
                }

            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("NextAvailablePanelReader() Error: {0}", ex);
            }

            return complete;
        }

        /// <summary>
        /// Appends the ReaderPriority row that goes with a new reader, keyed by the same panel and
        /// reader numbers and given a fresh caObjectId. It needs GetData to have loaded a
        /// ReaderPriority table into the same DataSet; if that table is absent the indexer returns
        /// null and NewRow throws, which AddNewReader catches and logs.
        /// </summary>
        private static void AddReaderPriority(int pPnlRef, int pRdrNo, int pCompanyNumber, string pPk1Name, string pPk2Name, BusinessLayerClass pBc)
        {
            var priorityTbl = pBc.WriteData.Data.Tables["ReaderPriority"];

            var TField = priorityTbl.NewRow();
            TField[pPk1Name] = pPnlRef;
            TField[pPk2Name] = pRdrNo;
            TField.SetField<DateTime>("LastUpdated", DateTime.UtcNow);
            TField.SetField<Guid>("caObjectId", Guid.NewGuid());
            priorityTbl.Rows.Add(TField);
        }

        /// <summary>
        /// Adds a relay row to panel pnlRef. pRelayNo 0 asks for the next relay number on that
        /// panel, and any other value is used exactly as given, with no check in this method
        /// against an existing relay of that number.
        /// </summary>
        public BusinessLayerClass AddNewRelay(int pnlRef, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups, int pRelayNo)
        {
            const string pkCaObjectId = "caObjectID";
            const string pkPnlRef = "PnlRef";
            const string pkRelNo = "RelNo";
            const string tableName = "Relay";

            var getParams = new QueryParamList();
            getParams.AddParam(pkCaObjectId, DbType.Guid, Guid.Empty);
            getParams.AddParam(pkPnlRef, DbType.Int32, -1);
            getParams.AddParam(pkRelNo, DbType.Int32, -1);
            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Relay") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        // MainTable names the table inside WriteData that receives the new row, so
                        // it is read from bc rather than taken from tableName.
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();
                        var newRelayNo = pRelayNo;

                        // Example: pRelayNo 0 gets RelNo from GetNextPrimary scoped to pnlRef,
                        // while pRelayNo 5 writes RelNo 5 directly.
                        if (pRelayNo == 0)
                            newRelayNo = this.GetNextPrimary(bc.WriteData.MainTable, pkRelNo, pkPnlRef, pnlRef, pCompanyNumber);

                        dr[pkPnlRef] = pnlRef;
                        dr[pkRelNo] = newRelayNo;
                        dr.SetField("LastUpdated", DateTime.UtcNow);
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewRelay() Error: {0}", ex);
            }
            return bc;
        }


        /// <summary>
        /// Works like AddNewRelay for inputs: pInputNo 0 takes the next input number on pnlRef, and
        /// any other value is stored as InpNo unchanged.
        /// </summary>
        public BusinessLayerClass AddNewInput(int pnlRef, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups, int pInputNo)
        {
            const string pkCaObjectId = "caObjectID";
            const string pkPnlRef = "PnlRef";
            const string pkInpNo = "InpNo";
            const string tableName = "Input";

            var getParams = new QueryParamList();
            getParams.AddParam(pkCaObjectId, DbType.Guid, Guid.Empty);
            getParams.AddParam(pkPnlRef, DbType.Int32, -1);
            getParams.AddParam(pkInpNo, DbType.Int32, -1);
            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Input") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();
                        var newInputNo = pInputNo;

                        if (pInputNo == 0)
                            newInputNo = this.GetNextPrimary(bc.WriteData.MainTable, pkInpNo, pkPnlRef, pnlRef, pCompanyNumber);

                        dr[pkPnlRef] = pnlRef;
                        dr[pkInpNo] = newInputNo;
                        dr.SetField("LastUpdated", DateTime.UtcNow);
                        dt.Rows.Add(dr);

                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewInput() Error: {0}", ex);
            }
            return bc;
        }

        /// <summary>
        /// Adds a link row on pnlRef whose ProgNo always comes from GetNextPrimary scoped to that
        /// panel; unlike relays and inputs, the caller cannot ask for a particular number.
        /// </summary>
        public BusinessLayerClass AddNewLink(int pnlRef, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string pkPnlRef = "PnlRef";
            const string pkProgNo = "ProgNo";
            const string tableName = "Link";

            var getParams = new QueryParamList();
            getParams.AddParam(pkPnlRef, DbType.Int32, -1);
            getParams.AddParam(pkProgNo, DbType.Int32, -1);
            const string pkCaObjectId = "caObjectID";
            getParams.AddParam(pkCaObjectId, DbType.Guid, Guid.Empty);
            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Link") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();
                        dr[pkPnlRef] = pnlRef;
                        dr[pkProgNo] = this.GetNextPrimary(bc.WriteData.MainTable, pkProgNo, pkPnlRef, pnlRef, pCompanyNumber);
                        dr.SetField("LastUpdated", DateTime.UtcNow);
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewLink() Error: {0}", ex);
            }
            return bc;
        }

        /// <summary>
        /// Adds a script link row built from the caller's values. The GetData parameters name
        /// scriptID, scriptStatus and scriptTypeID, while the new row is filled through cat, pnlNo,
        /// DeviceNo, status and workstationID, and no key column is assigned here. GetData is
        /// called without the delay-lookups flag.
        /// </summary>
        public BusinessLayerClass AddNewScriptLink(int pnlRef, int number, int status, int workstation, int category, int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            const string pkCaObjectId = "caObjectID";
            const string tableName = "ScriptLink";

            var getParams = new QueryParamList();

            getParams.AddParam(pkCaObjectId, DbType.Guid, Guid.Empty);
            getParams.AddParam("scriptID", DbType.Int32, -1);
            getParams.AddParam("scriptStatus", DbType.Int32, -1);
            getParams.AddParam("scriptTypeID", DbType.Int32, -1);

            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId);

                if (pErrString != null && string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_ScriptEditor") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();

                        dr["cat"] = category;
                        dr["pnlNo"] = pnlRef;
                        dr["DeviceNo"] = number;
                        dr["status"] = status;
                        dr["workstationID"] = workstation;
                        // The timestamp goes in through the indexer rather than SetField, but it
                        // is the same UTC value the other methods write.
                        DateTime update;
                        update = DateTime.UtcNow;
                        dr["LastUpdated"] = update;
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewScriptLink() Error: {0}", ex);
            }
            return bc;
        }

        /// <summary>
        /// Activity links follow the Link pattern: ProgNo is the next number on pnlRef from
        /// GetNextPrimary, and only PnlRef, ProgNo and LastUpdated are set.
        /// </summary>
        public BusinessLayerClass AddNewActivityLink(int pnlRef, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string pkCaObjectId = "caObjectID";
            const string pkPnlRef = "PnlRef";
            const string pkProgNo = "ProgNo";
            const string pkTableName = "ActivityLinks";

            var getParams = new QueryParamList();

            getParams.AddParam(pkCaObjectId, DbType.Guid, Guid.Empty);
            getParams.AddParam(pkPnlRef, DbType.Int32, -1);
            getParams.AddParam(pkProgNo, DbType.Int32, -1);

            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(pkTableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Activity_Links") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();
                        dr[pkPnlRef] = pnlRef;

                        dr[pkProgNo] = this.GetNextPrimary(bc.WriteData.MainTable, pkProgNo, pkPnlRef, pnlRef, pCompanyNumber);

                        dr.SetField("LastUpdated", DateTime.UtcNow);
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewActivityLink() Error: {0}", ex);
            }
            return bc;
        }

        /// <summary>
        /// Runs the InsertActiveLinks command with the panel reference, program number and panel
        /// number, and returns whatever string DBExecCommand returns. There is no try/catch here,
        /// so exceptions from the command reach the caller, unlike in the AddNew methods.
        /// </summary>
        public string AddNewActiveLinksRelays(int pPnlRef, int pProgNo, int pPnlNo, int pCompanyNumber)
        {
            var procParams = new QueryParamList();

            procParams.AddParam("pnlRef", DbType.Int32, pPnlRef);
            procParams.AddParam("progNo", DbType.Int32, pProgNo);
            procParams.AddParam("pnlNo", DbType.Int32, pPnlNo);

            return this.DBExecCommand("InsertActiveLinks", procParams, pCompanyNumber);
        }

        /// <summary>
        /// Mirror of AddNewActiveLinksRelays that runs DeleteActiveLinks with the same three
        /// parameters and the same uncaught-exception behaviour.
        /// </summary>
        public string DeleteActiveLinksRelays(int pPnlRef, int pProgNo, int pPnlNo, int pCompanyNumber)
        {
            var procParams = new QueryParamList();

            procParams.AddParam("pnlRef", DbType.Int32, pPnlRef);
            procParams.AddParam("progNo", DbType.Int32, pProgNo);
            procParams.AddParam("pnlNo", DbType.Int32, pPnlNo);

            return this.DBExecCommand("DeleteActiveLinks", procParams, pCompanyNumber);
        }

        /// <summary>
        /// Builds the whole set of sixteen category counter rows for panel pPnlNo in one call
        /// rather than a single row. Only PnlNo is named for GetData, and CatNo comes from the loop
        /// counter instead of GetNextPrimary.
        /// </summary>
        public BusinessLayerClass AddNewCategoryCounter(int pPnlNo, int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string primaryKey = "PnlNo";
            const string secondaryKey = "CatNo";
            const string tableName = "CategoryCounters";

            var getParams = new QueryParamList();
            getParams.AddParam(primaryKey, DbType.Int32, -1);

            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Category_Counters") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        string desc = null;
                        // i runs from 1 to 16 inclusive; each row gets a new caObjectId, priority
                        // 20 and event messages switched off.
                        for (var i = 1; i < 17; i++)
                        {
                            var dr = dt.NewRow();
                            dr[secondaryKey] = i;
                            dr[primaryKey] = pPnlNo;
                            dr.SetField("LastUpdated", DateTime.UtcNow);
                            dr.SetField("caObjectId", Guid.NewGuid());
                            dr.SetField("Priority", 20);
                            dr.SetField("EventMsg", false);
                            // The description is the String_Category text with the number appended
                            // directly; for example, i = 3 gives that text followed by 3 with no
                            // space.
                            desc = LanguageLoader.GetText("String_Category") + i;
                            // Category 16 is the only one with non-zero thresholds, 2 for both
                            // HiWater and LowWater, and its description gets a space and the
                            // String_2Man text appended; categories 1 to 15 get 0 for both.
                            if (i == 16)
                            {
                                desc = $"{desc} {LanguageLoader.GetText("String_2Man")}";
                                dr.SetField("HiWater", 2);
                                dr.SetField("LowWater", 2);
                            }
                            else
                            {
                                dr.SetField("HiWater", 0);
                                dr.SetField("LowWater", 0);
                            }
                            dr.SetField("Description", desc);
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewCategoryCounter() Error: {0}", ex);
            }
            return bc;
        }

        /// <summary>
        /// Prepares a new DataChannel row. ZENMEZONo is the next free number across the company, not
        /// per panel.
        /// </summary>
        public BusinessLayerClass AddNewDataChannel(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string primaryKey = "ZENMEZONo";
            const string tableName = "DataChannel";

            var getParams = new QueryParamList();
            getParams.AddParam(primaryKey, DbType.Int32, -1);

            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_DataChannelScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();
                        // This three-argument GetNextPrimary overload is given no panel column or
                        // value, unlike the per-panel calls above.
                        dr[primaryKey] = this.GetNextPrimary(bc.WriteData.MainTable, primaryKey, pCompanyNumber);
                        dr.SetField("LastUpdated", DateTime.UtcNow);
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewDataChannel() Error: {0}", ex);
            }
            return bc;
        }

        /// <summary>
        /// Adds one APB area row with every link, count and alert field set to 0. initValue is only
        /// forwarded to GetNextPrimary together with the AreaNo column.
        /// </summary>
        public BusinessLayerClass AddNewAPBArea(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups, int initValue)
        {
            const string pkCaObjectId = "caObjectID";
            const string primaryKey = "AreaNo";
            const string tableName = "APBAreas";

            var getParams = new QueryParamList();
            getParams.AddParam(pkCaObjectId, DbType.Guid, Guid.Empty);
            getParams.AddParam(primaryKey, DbType.Int32, -1);

            BusinessLayerClass bc = null;
            try
            {
                // A null pErrString skips the whole method, so the result is null and no message
                // is set; callers must pass an empty string, not null, to get a row.
                if (pErrString != null)
                {
                    bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                    if (string.IsNullOrEmpty(pErrString))
                    {
                        if (bc.WriteData.Data.Tables.Count == 0)
                        {
                            pErrString = LanguageLoader.GetText("String_APB_Areas") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        }
                        else
                        {
                            var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                            var dr = dt.NewRow();
                            dr[primaryKey] = this.GetNextPrimary(bc.WriteData.MainTable, primaryKey, initValue, pCompanyNumber);
                            dr.SetField("LinkVacant", 0);
                            dr.SetField("LinkOccupied", 0);
                            dr.SetField("AreaCountUp", 0);
                            dr.SetField("LinkOnCountUp", 0);
                            dr.SetField("AreaCountDown", 0);
                            dr.SetField("LinkOnCountDown", 0);
                            dr.SetField("AlertOn", 0);
                            dr.SetField("LastUpdated", DateTime.UtcNow);
                            dt.Rows.Add(dr);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewAPBArea() Error: {0}", ex);
            }
            return bc;
        }

        /// <summary>
        /// Resets APB area pApbArea in two steps: first ca_sp_ResetApb on this handler's database,
        /// then ca_sp_ResetAPBInList through the Live Events connection with the partition, the
        /// live configuration server and database names from Settings, and the pPanels string.
        /// Nothing is returned; if the first call throws, the second does not run and the error is
        /// only logged.
        /// </summary>
        public void DoResetApb(int pApbArea, Guid pLastOperator, string pLastWorkStation, Guid pSelectedPartition, string pPanels)
        {
            try
            {
                var getParams = new QueryParamList();
                getParams.AddParam("ApbArea", DbType.Int32, pApbArea);
                // The operator ID is sent in its string form, typed as DbType.String, rather than
                // as a Guid.
                getParams.AddParam("LastOperator", DbType.String, pLastOperator.ToString());
                getParams.AddParam("LastWorkStation", DbType.String, pLastWorkStation);
                getParams.AddParam("SelectedPartition", DbType.Guid, pSelectedPartition);

                
                this.DBExecStoredProc("ca_sp_ResetApb", getParams);

                //  Inform the Live Events system to perform the command too
                getParams = new QueryParamList();
                // A fresh list is built because the second procedure takes a different set of
                // parameters; the area number and operator are not part of it.
                getParams.AddParam("SelectedPartition", DbType.Guid, pSelectedPartition);
                getParams.AddParam("ServerName", DbType.String, this.Settings.LiveConfigurationServer);
                getParams.AddParam("ConfigDb", DbType.String, this.Settings.LiveConfigurationDatabase);
                getParams.AddParam("Panels", DbType.String, pPanels);

                // The list is passed by ref, so the callee may replace it; getParams is not read
                // again afterwards.
                this.LiveEventsExecStoredProc("ca_sp_ResetAPBInList", ref getParams);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("DoResetApb() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Adds an operator row keyed only on OperatorID as a Guid; no OperatorID value is assigned
        /// in this method.
        /// </summary>
        public BusinessLayerClass AddNewOperator(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string primaryKey = "OperatorID";
            const string tableName = "Operators";

            var getParams = new QueryParamList();
            getParams.AddParam(primaryKey, DbType.Guid, Guid.Empty);

            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Operators") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();
                        // Both dates use DateTime.Today, the local date at midnight, unlike the
                        // DateTime.UtcNow stamps the other methods write.
                        dr.SetField("LastLoggedIn", DateTime.Today);
                        dr.SetField("LastUpdated", DateTime.Today);
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewOperator() Error: {0}", ex);
            }
            return bc;
        }

        /// <summary>
        /// Adds an operator instruction row with no fields set at all; any values come from the
        /// DataTable's column defaults or from the caller filling the row afterwards.
        /// </summary>
        public BusinessLayerClass AddNewOperatorInstruction(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string primaryKey = "instructionID";
            const string tableName = "OperatorInstructions";

            var getParams = new QueryParamList();
            getParams.AddParam(primaryKey, DbType.Guid, Guid.Empty);

            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_OperatorInstructionsScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewOperatorInstruction() Error: {0}", ex);
            }
            return bc;
        }

        /// <summary>
        /// Same as AddNewOperatorInstruction for OperatorResponse: a blank row keyed on caObjectId,
        /// which is not assigned here.
        /// </summary>
        public BusinessLayerClass AddNewOperatorResponse(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string primaryKey = "caObjectId";
            const string tableName = "OperatorResponse";

            var getParams = new QueryParamList();
            getParams.AddParam(primaryKey, DbType.Guid, Guid.Empty);

            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_OperatorResponseScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewOperatorResponse() Error: {0}", ex);
            }
            return bc;
        }
        
        /// <summary>
        /// Adds an elevator floor row whose FloorNumber comes from the unscoped GetNextPrimary
        /// overload; only caObjectID is named for GetData, and unlike the device methods no
        /// LastUpdated is written.
        /// </summary>
        public BusinessLayerClass AddNewElevatorFloor(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string pkCaObjectId = "caObjectID";
            const string tableName = "ElevatorFloors";
            const string primaryKey = "FloorNumber";

            var getParams = new QueryParamList();
            getParams.AddParam(pkCaObjectId, DbType.Guid, Guid.Empty);

            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_ElevatorFloor") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();
                        dr[primaryKey] = this.GetNextPrimary(bc.WriteData.MainTable, primaryKey, pCompanyNumber);
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewElevatorFloor() Error: {0}", ex);
            }
            return bc;
        }

        /// <summary>
        /// Elevator servers follow the same pattern with ServerId as the numbered key, which is
        /// also named in the GetData parameters with -1.
        /// </summary>
        public BusinessLayerClass AddNewElevatorServer(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string pkCaObjectId = "caObjectID";
            const string tableName = "ElevatorServers";
            const string primaryKey = "ServerId";

            var getParams = new QueryParamList();
            getParams.AddParam(pkCaObjectId, DbType.Guid, Guid.Empty);
            getParams.AddParam(primaryKey, DbType.Int32, -1);

            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_ElevatorServer") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();
                        dr[primaryKey] = this.GetNextPrimary(bc.WriteData.MainTable, primaryKey, pCompanyNumber);
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewElevatorServer() Error: {0}", ex);
            }
            return bc;
        }

        /// <summary>
        /// Elevator facilities use ElevFacilityId as the numbered key; everything else matches
        /// AddNewElevatorFloor, including the absence of a LastUpdated stamp.
        /// </summary>
        public BusinessLayerClass AddNewElevatorFacility(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string pkCaObjectId = "caObjectID";
            const string tableName = "ElevatorFacilities";
            const string primaryKey = "ElevFacilityId";

            var getParams = new QueryParamList();
            getParams.AddParam(pkCaObjectId, DbType.Guid, Guid.Empty);

            BusinessLayerClass bc = null;
            try
            {
                bc = this.GetData(tableName, getParams, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    if (bc.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_ElevatorFacilityr") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        var dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
                        var dr = dt.NewRow();
                        dr[primaryKey] = this.GetNextPrimary(bc.WriteData.MainTable, primaryKey, pCompanyNumber);
                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("AddNewElevatorFacility() Error: {0}", ex);
            }
            return bc;
        }
    }
}
