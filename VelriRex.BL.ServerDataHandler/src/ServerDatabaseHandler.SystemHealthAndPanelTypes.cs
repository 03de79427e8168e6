namespace VelriRex.BL.ServerDataHandler
{
    #region using
    using System;
    using System.Data;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using VelriRex.KnownObjects;
    using VelriRex.Languages;

    using System.Linq;
    #endregion
    
	/// <summary>
	/// Server DatabaseClasses
	/// </summary>
	public partial class ServerDatabaseHandler : BaseDatabaseHandler
	{
        /// <summary>
        /// Adds the central station autho.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCentralStationId">The p central station id.</param>
        /// <param name="pWorkStationId">The p work station id.</param>
        /// <param name="pNextAutho">The p next autho.</param>
        /// <param name="pNoClone0">The p no clone0.</param>
        /// <param name="pClone1">The p clone1.</param>
        /// <param name="pActionLink">The p action link.</param>
        /// <returns>Task ID</returns>
        public string AddCentralStationAutho(int pCompanyNumber, Guid pCentralStationId, int pWorkStationId, string pNextAutho, int pNoClone0, int pClone1, int pActionLink)
        {
            var workParms = new QueryParamList();

            // id
            workParms.AddParam("centralStationId", DbType.Guid, pCentralStationId);

            // workstation
            workParms.AddParam("workstationId", DbType.Int32, pWorkStationId);

            // next autho
            workParms.AddParam("nextAutho", DbType.String, pNextAutho);

            // noClone0
            workParms.AddParam("noClone0", DbType.Int32, pNoClone0);

            // clone1
            workParms.AddParam("noClone1", DbType.Int32, pClone1);

            // action link
            workParms.AddParam("actionLink", DbType.Int32, pActionLink);

            // The company number selects the database; the returned string is the task id the
            // procedure produces.
            return DBExecStoredProc("ca_sp_addCentralStationAutho", workParms, pCompanyNumber);
        }

        /// <summary>
        /// Adds the new facility map to "live" dataset and returns it to caller.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pErrString">The p err string.</param>
        /// <param name="pOperatorId">The p operator id.</param>
        /// <param name="pDelayLookups">if set to <c>true</c> [p delay lookups].</param>
        /// <returns>Dataset containing new (empty) row from FacilityMaps</returns>
        public BusinessLayerClass AddNewFacilityMap(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            var workMap = "MapId";
            var mainTable = "FacilityMaps";
            var workParms = new QueryParamList();

            // map Id
            workParms.AddParam(workMap, DbType.Int32, 0);

            // Null if any step throws, so callers must check pErrString and null; an
            // exception here is logged and its message is put in pErrString.
            BusinessLayerClass retValue = null;
            try
            {
                retValue = GetData(mainTable, workParms, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);

                if (string.IsNullOrEmpty(pErrString))
                {
                    // A successful GetData with no tables means the map schema could not be
                    // loaded; the caller gets the returned object plus a message instead of a row.
                    if (retValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Facility_Maps") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                    }
                    else
                    {
                        // The new row goes into the table named by WriteData.MainTable, which is
                        // not necessarily "FacilityMaps"; GetNextPrimary is asked about that same
                        // table so the key matches where the row lands.
                        var tbl = retValue.WriteData.Data.Tables[retValue.WriteData.MainTable];
                        var workRow = tbl.NewRow();
                        // The key is taken here in code rather than by the database, so two
                        // callers adding maps at once depend on GetNextPrimary to avoid handing
                        // out the same id.
                        workRow[workMap] = this.GetNextPrimary(retValue.WriteData.MainTable, workMap, pCompanyNumber);
                        // Stamped in UTC; the row is only added to the in-memory table and nothing
                        // is saved until the caller writes the dataset back.
                        workRow["LastUpdated"] = DateTime.UtcNow;
                        tbl.Rows.Add(workRow);
                    }
                }
            }
            catch (Exception ex)
            {
                retValue = null;
                if (Log != null)
                    Log.ErrorFormat("AddNewFacilityMap() Error: {0}", ex);
                pErrString = ex.Message;
            }
            return retValue;
        }

        /// <summary>
        /// Gets the system health report data.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns>DataSet of SystemHealth data</returns>
        public DataSet GetSystemHealthReportData(string query)
        {
            // On any failure an empty DataSet is returned and the error is only logged, so an
            // empty result does not prove there was no health data.
            var results = new DataSet();

            try
            {
                // Company 0 is used for the live event database regardless of caller.
                var dbLive = GetLiveEventDb(0);
                var da = dbLive.GetDataAdapter();
                // The query text is run as given with no parameters.
                da.SelectCommand = dbLive.GetSqlStringCommand(query);
                // The adapter opens and closes this connection itself during Fill.
                da.SelectCommand.Connection = dbLive.CreateConnection();
                da.Fill(results);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetSystemHealthReportData() Error: {0}", ex);
            }
            return results;
        }

        /// <summary>
        /// Gets the panel type detail.
        /// </summary>
        /// <param name="panelNo">The panel no.</param>
        /// <returns>DataSet</returns>
        public DataSet GetPanelTypeDetail(int panelNo)
        {
            QueryParamList qPl = new QueryParamList();
            qPl.AddParam("PanelNo", DbType.Int32, panelNo);
            return GetDBQuery("GetPanelTypeDetail", qPl);
        }

        /// <summary>
        /// Gets the panel types.
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetPanelTypes()
        {
            QueryParamList qpl = new QueryParamList();
            return GetDBQuery("GetPanelTypes", qpl);
        }
        /// <summary>
        /// Archives the events DB.
        /// </summary>
        /// <returns></returns>
        public DataSet ArchiveEventsDB()
        {
            return GetDBQuery("archivesettings");
        }

        /// <summary>
        /// Inserts the update panel holiday.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pPanelNo">The panel no.</param>
        /// <param name="pLastWorkstation">The last workstation.</param>
        /// <param name="hasChanged">OUT</param>
        public void InsertUpdatePanelHoliday(int pCompanyNumber, int pPanelNo, string pLastWorkstation, ref bool hasChanged)
        {
            QueryParamList parms = new QueryParamList();
            
            // Query Params for Panel Holiday Data
            parms.AddParam("pPanelNo", DbType.Int32, pPanelNo);
            parms.AddParam("LastWorkstation", DbType.String, pLastWorkstation);
            // Passed as InputOutput so the procedure both reads the caller's current value and
            // reports whether anything changed.
            parms.AddParam("hasChanged", DbType.Boolean, hasChanged , ParameterDirection.InputOutput);

            // Retrieve param results for param : hasChanged
            QueryParamList resultParams = GetSPResultParams("ca_sp_InsertUpdatePanelHoliday", parms, GetLiveConfigDb(pCompanyNumber));

            // If result data not NULL
            if (resultParams != null)
            {
                // walk the result queryParam object and retrieve the changed param result.
                foreach (QueryParamObj param in resultParams)
                {
                    // Matched by exact name, so this must stay spelled as the parameter added
                    // above or hasChanged is silently left as passed in.
                    if (param.ParamName == "hasChanged")
                    {
                        // A direct cast: a database NULL in this output would throw rather than be
                        // treated as false.
                        hasChanged = (bool)param.ParamValue;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the assigned holidays.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pPanelNo">The p panel no.</param>
        /// <returns></returns>
        public DataSet GetAssignedHoidays(int pCompanyNumber, int pPanelNo)
        { 
            // qParam holder
            QueryParamList qParm = new QueryParamList();
            qParm.AddParam("pPanelNo", DbType.Int32, pPanelNo);
            // The query name is spelled "GetAssingedHolidays" and must match the stored query as
            // it stands.
            return this.GetDBQuery("GetAssingedHolidays", qParm);
        }
    }
}
