/*
 * Builds new, unsaved records for the configuration screens and wraps a few direct database calls.
 * Each AddNew method passes a view name and fixed key parameters (an empty Guid, sometimes -1) to
 * GetData. It then takes the table named by WriteData.MainTable, fills a new row's key and default
 * columns, and appends the row. Errors go back through the ref pErrString argument, and exceptions
 * are logged rather than thrown. The Badge Format and Threat Level methods first check a count
 * limit, and the Script Wizard method also adds a linked row to a child table. The remaining
 * methods pass parameter lists to stored procedures, commands or an inline insert statement.
 */
using System;
using System.Data;
using System.Data.Common;
using VelriRex.KnownObjects;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telratix.Common;
using VelriRex.Languages;

namespace VelriRex.BL.ServerDataHandler
{
    public partial class ServerDatabaseHandler : BaseDatabaseHandler
    {
        /// <summary>
        /// Checks whether an operator response with the given description is already stored, by
        /// running the named query "OperatorResponseExist" with one string parameter.
        /// </summary>
        public bool OperatorResponseExists(string pDescription)
        {
            var v3Params = new QueryParamList();
            v3Params.AddParam("Description", DbType.String, pDescription);
            // The result is whatever GotData reports for the returned DataSet, so the meaning of
            // "exists" is decided by that extension and by the query behind the name.
            DataSet ds = GetDBQuery("OperatorResponseExist", v3Params);
            return ds.GotData();
        }

        /// <summary>
        /// Returns the DVRVideo view's data with one blank row appended for the caller to fill in.
        /// Unlike the other AddNew methods, it sets no key or timestamp on that row.
        /// </summary>
        public BusinessLayerClass AddNewDVRServer(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayedLookups)
        {
            const string PARAM1 = "DVRID";
            const string PARAM2 = "DVRServerID";
            const string VIEWNAME = "DVRVideo";

            // Both ID filters are fixed to Guid.Empty rather than taken from the caller, so the
            // query is not tied to any record the caller has chosen.
            QueryParamList v3Params = new QueryParamList();
            v3Params.AddParam(PARAM1, DbType.Guid, System.Guid.Empty);
            v3Params.AddParam(PARAM2, DbType.Guid, System.Guid.Empty);

            BusinessLayerClass returnValue = null;
            try
            {
                // GetData can report failure through pErrString. The row is only built when that
                // string is still null or empty afterwards.
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayedLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    // When the view gives back no tables, there is nowhere to put a row. The
                    // method returns the object as it is, with the error text set, so callers must
                    // check pErrString and not just test the result for null.
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = "Data Not Found  ";
                        return returnValue;
                    }
                    // MainTable names the table inside WriteData.Data that the new row belongs to.
                    // If that name is not in the set, the lookup gives null and the NewRow call
                    // throws, which ends up in the catch block below.
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // NewRow only creates a row that follows the table's schema. It joins the
                    // table, in the Added state, only on Rows.Add, and that is what makes it
                    // visible to a bound grid and to a later save.
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and not rethrown, and their message is put in pErrString. The
                // caller can get a null result or one already holding the new row.
                if (Log != null) Log.ErrorFormat("AddNewDVRServer() Error: {0}", ex);
                pErrString = ex.Message;
            }
            return returnValue;
        }

        /// <summary>
        /// Same flow as AddNewDVRServer, but for the DVRCamera view, with a single DVRServerID
        /// filter. Here an exception is only logged and pErrString is left as GetData set it. A
        /// caller can therefore get null, or a result without the new row, and still see an empty
        /// error string.
        /// </summary>
        public BusinessLayerClass AddNewDVRCamera(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayedLookups)
        {
            const string PARAM1 = "DVRServerID";
            const string VIEWNAME = "DVRCamera";

            QueryParamList v3Params = new QueryParamList();
            // Guid.Empty is a fixed filter value, not the ID of an existing server.
            v3Params.AddParam(PARAM1, DbType.Guid, System.Guid.Empty);

            BusinessLayerClass returnValue = null;
            try
            {
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayedLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = "Data Not Found  ";
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                // ex is formatted with {0}, so the log gets the exception's full ToString output,
                // stack trace included, and not just its message.
                if (Log != null) Log.ErrorFormat("AddNewDVRCamera() Error: {0}", ex);
            }
            return returnValue;
        }

        /**************************************************************************
		 * 
		 * Function Name:	AddNewLockdownArea
		 * Parameters:		pCompanyNumber the company
		 *					pErrString ref strin with error from the class
		 * Returns:			A BusinessLayerClass that contains the specific dataTable 
		 *					so it can be binded to the data grid. Error is out param.
		 * Description:		This function will add a new row containing the given company
		 *					number and error out param.
		 * 
		 * ************************************************************************/
        public BusinessLayerClass AddNewLockdownArea(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            // caObjectID is the Guid filter that nearly every AddNew method below passes as
            // default(Guid), which equals Guid.Empty.
            const string PARAM1 = "caObjectID";
            const string PARAM2 = "AreaNo";
            const string VIEWNAME = "LockdownAreas";

            QueryParamList v3Params = new QueryParamList();
            v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid));
            // The literal "AreaNo" matches PARAM2. If the column name in PARAM2 changes, the query
            // parameter name here stays as it is unless it is edited too.
            v3Params.AddParam("AreaNo", DbType.Int32, -1);


            BusinessLayerClass returnValue = null;
            try
            {
                // This overload receives pDelayLookups, which is passed through unchanged. The
                // script methods further down call a GetData overload without it.
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        // The error text is built from two language strings, the screen name and a
                        // generic "not found, check setup" part. Every localized view name
                        // therefore needs its own key.
                        pErrString = LanguageLoader.GetText("String_LockDownAreas") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
    
                    // GetNextPrimary is given the main table's name, the AreaNo column and the
                    // company, and its result becomes the new row's AreaNo. The value is taken
                    // before the row is saved, so two callers working at the same time could both
                    // receive the same number.
                    dr[PARAM2] = GetNextPrimary(returnValue.WriteData.MainTable, PARAM2, pCompanyNumber);
                    // A new lockdown area starts with Active set to 0, so it is inactive until the
                    // user changes it.
                    dr["Active"] = 0;
                    // LastUpdated uses the local clock in UTC. SetTLAssignedCategory, further
                    // down, gets its timestamp from the database server instead.
                    dr["LastUpdated"] = System.DateTime.UtcNow;
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewLockdownArea() Error: {0}", ex);
            }
            return returnValue;
        }
	
		/**************************************************************************
		 * 
		 * Function Name:	AddNewSchedule
		 * Parameters:		pCompanyNumber the company
		 *					pErrString ref strin with error from the class
		 * Returns:			A BusinessLayerClass that contains the specific dataTable 
		 *					so it can be binded to the data grid. Error is out param.
		 * Description:		This function will add a new row containing the given company
		 *					number and error out param.
		 * 
		 * ************************************************************************/
        public BusinessLayerClass AddNewSchedule(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string PARAM1 = "caObjectID";
            // The row's key column is TzNum, but the query parameter below is named TzNo. These
            // are two separate names, and renaming one does not rename the other.
            const string PARAM2 = "TzNum";
            const string VIEWNAME = "Schedules";

            QueryParamList v3Params = new QueryParamList();
            v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid));
            v3Params.AddParam("TzNo", DbType.Int32, -1);


            BusinessLayerClass returnValue = null;
            try
            {
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Schedules") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // The next schedule number comes from GetNextPrimary for the TzNum column of
                    // the main table, scoped to the company.
                    dr[PARAM2] = GetNextPrimary(returnValue.WriteData.MainTable, PARAM2, pCompanyNumber);
                    // A new schedule starts with HolGroups set to 0.
                    dr["HolGroups"] = 0;
                    dr["LastUpdated"] = System.DateTime.UtcNow;
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewSchedule() Error: {0}", ex);
            }
            return returnValue;
        }

        /// <summary>
        /// AddNewScript
        /// </summary>
        /// <param name="pCompanyNumber">the company</param>
        /// <param name="pErrString">ref strin with error from the class</param>
        /// <returns>A BusinessLayerClass that contains the specific dataTable 
        /// so it can be binded to the data grid. Error is out param.</returns>
        /// <remarks>This function will add a new row containing the given company
        /// number and error out param.</remarks>

        public BusinessLayerClass AddNewScript(int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            const string PARAM1 = "caObjectID";
            // scriptID is both the name of the -1 query filter and the key column that gets the
            // next primary number.
            const string PARAM2 = "scriptID";
            const string VIEWNAME = "ScriptEditor";

            QueryParamList v3Params = new QueryParamList();
            v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid));
            v3Params.AddParam("scriptID", DbType.Int32, -1);


            BusinessLayerClass returnValue = null;
            try
            {
                // This call passes no pDelayLookups argument, so the GetData overload used here
                // decides that behavior itself.
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId);
                //If we had issues refer back to caller...
                if (pErrString != null && string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_ScriptEditor") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // GetNextPrimary gives the new scriptID for this company. LastUpdated is the
                    // only other column set, so every other column keeps the default from the
                    // table schema.
                    dr[PARAM2] = GetNextPrimary(returnValue.WriteData.MainTable, PARAM2, pCompanyNumber);
                    dr["LastUpdated"] = System.DateTime.UtcNow;
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewScript() Error: {0}", ex);
            }
            return returnValue;
        }

        #region ScriptScheduler
        /// <summary>
        /// Builds a new ScriptScheduler record, keyed by ScheduleID, from a view fetched with an
        /// empty Guid and a -1 ScheduleID filter.
        /// </summary>
        public BusinessLayerClass AddNewScriptSchedule(int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            const string PARAM1 = "caObjectID";
            const string PARAM2 = "ScheduleID";
            const string VIEWNAME = "ScriptScheduler";
            QueryParamList v3Params = new QueryParamList();
            v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid));
            v3Params.AddParam("ScheduleID", DbType.Int32, -1);

            BusinessLayerClass returnValue = null;
            try
            {
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId);
                // Unlike AddNewScript, this method accepts a null pErrString as success and goes
                // on to build the row.
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_ScriptScheduler") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // The key is first kept in a local and then assigned. The result is the same
                    // as assigning it directly, as the other methods do.
                    int primary = GetNextPrimary(returnValue.WriteData.MainTable, PARAM2, pCompanyNumber);
                    dr[PARAM2] = primary;
                    DateTime dateNow = System.DateTime.UtcNow;
                    dr["LastUpdated"] = dateNow;
                    dataTable.Rows.Add(dr);
                }

            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewScriptSchedule() Error: {0}", ex);
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// AddNewScriptForScriptWizard
        /// </summary>
        /// <param name="pCompanyNumber">the company</param>
        /// <param name="pErrString">ref strin with error from the class</param>
        /// <returns>A BusinessLayerClass that contains the specific dataTable 
        /// so it can be binded to the data grid. Error is out param.</returns>
        /// <remarks>This function will add a new row containing the given company
        /// number and error out param along with a new empty record in the related child table</remarks>

        public BusinessLayerClass AddNewScriptForScriptWizard(int pCompanyNumber, ref string pErrString, Guid pOperatorId)
        {
            // The Script Wizard view returns both a main table and a child table. The new script
            // row and its first child row must share the same scriptID.
            const string PARAM1 = "caObjectID";
            const string PARAM2 = "scriptID";
            const string VIEWNAME = "ScriptWizard";

            QueryParamList v3Params = new QueryParamList();
            // Only the Guid filter is passed here. Unlike AddNewScript, there is no -1 scriptID
            // filter.
            v3Params.AddParam(PARAM1, DbType.Guid, default(Guid));

            BusinessLayerClass returnValue = null;
            try
            {
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId);
                //If we had issues refer back to caller...
                if (pErrString != null && string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_ScriptEditor") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    //Get the next primary key...
                    int nScriptId = 0;
                    // The key is kept in a local because the child row below needs the same
                    // number. Calling GetNextPrimary a second time could return a different value.
                    nScriptId = GetNextPrimary(returnValue.WriteData.MainTable, PARAM2, pCompanyNumber);
                    dr[PARAM2] = nScriptId;
                    // A new wizard script has generateEvent set to true and executeEventPriority
                    // set to 50. No LastUpdated value is written to this row.
                    dr["generateEvent"] = true;
                    dr["executeEventPriority"] = 50;
                    dataTable.Rows.Add(dr);
                    // The child row is only added when looking up ChildTable gives a table. When
                    // it does not, the method still returns the main row alone, with no error
                    // text.
                    if (returnValue.WriteData.Data.Tables[returnValue.WriteData.ChildTable] != null)
                    {
                        DataTable childDataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.ChildTable];
                        DataRow childDataRow = childDataTable.NewRow();
                        // Copying nScriptId into the child's scriptID links the child row to the
                        // main row. For example, if GetNextPrimary returns 42, both rows carry
                        // scriptID 42.
                        childDataRow["scriptID"] = nScriptId;
                        // The first link row starts enabled, with scriptLinkEnabled set to true.
                        childDataRow["scriptLinkEnabled"] = true;
                        childDataTable.Rows.Add(childDataRow);
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewScriptForScriptWizard() Error: {0}", ex);
            }
            return returnValue;
        }





		/**************************************************************************
		 * 
		 * Function Name:	AddNewShuntGroup
		 * Parameters:		pCompanyNumber the company
		 *					pErrString ref strin with error from the class
		 * Returns:			A BusinessLayerClass that contains the specific dataTable 
		 *					so it can be binded to the data grid. Error is out param.
		 * Description:		This function will add a new row containing the given company
		 *					number and error out param.
		 * 
		 * ************************************************************************/
        public BusinessLayerClass AddNewShuntGroup(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string PARAM1 = "caObjectID";
            // ShuntId is the key column, and a ShuntId filter of -1 goes into the query under the
            // same literal name.
            const string PARAM2 = "ShuntId";
            const string VIEWNAME = "Shunt";

            QueryParamList v3Params = new QueryParamList();
            v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid));
            v3Params.AddParam("ShuntId", DbType.Int32, -1);


            BusinessLayerClass returnValue = null;
            try
            {
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_ShuntScreen") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // Only the key and LastUpdated are set. Every other shunt column keeps the
                    // default from the table schema.
                    dr[PARAM2] = GetNextPrimary(returnValue.WriteData.MainTable, PARAM2, pCompanyNumber);
                    dr["LastUpdated"] = System.DateTime.UtcNow;
                    dataTable.Rows.Add(dr);

               }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewShuntGroup() Error: {0}", ex);
            }
            return returnValue;
        }

        /**************************************************************************
		 * 
		 * Function Name:	AddNewAccessGroup
		 * Parameters:		pCompanyNumber the company
		 *					pErrString ref strin with error from the class
		 * Returns:			A BusinessLayerClass that contains the specific dataTable 
		 *					so it can be binded to the data grid. Error is out param.
		 * Description:		This function will add a new row containing the given company
		 *					number and error out param.
		 * 
		 * ************************************************************************/
        public BusinessLayerClass AddNewAccessGroup(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string PARAM1 = "caObjectID";
            // This method uses two names: AgNo is the query filter parameter, and AgrpNo is the
            // key column that gets the next number. They must not be swapped.
            const string PARAM2 = "AgNo";
            const string PRIMARY = "AgrpNo";
            const string VIEWNAME = "AccessGroups";

            QueryParamList v3Params = new QueryParamList();
            v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid));
            v3Params.AddParam(PARAM2, DbType.Int32, -1);


            BusinessLayerClass returnValue = null;
            try
            {
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Access_Groups") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // GetNextPrimary is called for AgrpNo, the same column the value is written
                    // to.
                    dr[PRIMARY] = GetNextPrimary(returnValue.WriteData.MainTable, PRIMARY, pCompanyNumber);
                    // New access groups start with PointAccess set to false.
                    dr["PointAccess"] = false;
                    dr["LastUpdated"] = System.DateTime.UtcNow;
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewAccessGroup() Error: {0}", ex);
            }
            return returnValue;
        }

        /**************************************************************************
		 * 
		 * Function Name:	AddNewNode
		 * Parameters:		pCompanyNumber the company
		 *					pErrString ref strin with error from the class
		 * Returns:			A BusinessLayerClass that contains the specific dataTable 
		 *					so it can be binded to the data grid. Error is out param.
		 * Description:		This function will add a new row containing the given company
		 *					number and error out param.
		 * 
		 * ************************************************************************/
        public BusinessLayerClass AddNewNode(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string PARAM1 = "caObjectID";
            const string PARAM2 = "NodeId";
            const string VIEWNAME = "Nodes";

            QueryParamList v3Params = new QueryParamList();
            // The Nodes view is fetched with only the Guid filter and no numeric key filter.
            v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid));


            BusinessLayerClass returnValue = null;
            try
            {
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Modems") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // NodeId gets the next primary number for this company from the main table.
                    dr[PARAM2] = GetNextPrimary(returnValue.WriteData.MainTable, PARAM2, pCompanyNumber);
                    dr["LastUpdated"] = System.DateTime.UtcNow;
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewNode() Error: {0}", ex);
            }
            return returnValue;
        }

        /**************************************************************************
		 * 
		 * Function Name:	AddNewHoliday
		 * Parameters:		pCompanyNumber the company
		 *					pErrString ref strin with error from the class
		 * Returns:			A BusinessLayerClass that contains the specific dataTable 
		 *					so it can be binded to the data grid. Error is out param.
		 * Description:		This function will add a new row containing the given company
		 *					number and error out param.
		 * 
		 * ************************************************************************/
        public BusinessLayerClass AddNewHoliday(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string PARAM1 = "caObjectID";
            const string PARAM2 = "CalendarNo";
            const string VIEWNAME = "Holiday";

            QueryParamList v3Params = new QueryParamList();

            v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid)); 
            // CalendarNo is used both as the -1 filter name and as the key column, which is filled
            // by GetNextPrimary.
            v3Params.AddParam("CalendarNo", DbType.Int32, -1);


            BusinessLayerClass returnValue = null;
            try
            {
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Holiday") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // Each new holiday calendar gets the next CalendarNo for the company.
                    dr[PARAM2] = GetNextPrimary(returnValue.WriteData.MainTable, PARAM2, pCompanyNumber);
                    dr["LastUpdated"] = System.DateTime.UtcNow;
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewHoliday() Error: {0}", ex);
            }
            return returnValue;
        }



        /**************************************************************************
         * 
         * Function Name:	AddNewFacilityCode
         * Parameters:		pCompanyNumber the company
         *					pErrString ref strin with error from the class
         * Returns:			A BusinessLayerClass that contains the specific dataTable 
         *					so it can be binded to the data grid. Error is out param.
         * Description:		This function will add a new row containing the given company
         *					number and error out param.
         * 
         * ************************************************************************/
        public BusinessLayerClass AddNewFacilityCode(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            const string PARAM1 = "caObjectID";
            const string PARAM2 = "PnlRef";
            const string VIEWNAME = "FacilityCode";

            QueryParamList v3Params = new QueryParamList();

            // Only the Guid filter is passed. The PnlRef value is set on the row and is not sent
            // as a query parameter.
            v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid));

            BusinessLayerClass returnValue = null;
            try
            {
                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Facility_Codes") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // PnlRef is set to the fixed value 0 and not to a generated number. Every new
                    // facility code row therefore starts with the same PnlRef until the user
                    // changes it.
                    dr[PARAM2] = 0;
                    dr["LastUpdated"] = System.DateTime.UtcNow;
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewFacilityCode() Error: {0}", ex);
            }
            return returnValue;
        }








        /**************************************************************************
         * 
         * Function Name:	AddNewBadgeFormat
         * Parameters:		pCompanyNumber the company
         *					pErrString ref strin with error from the class
         * Returns:			A BusinessLayerClass that contains the specific dataTable 
         *					so it can be binded to the data grid. Error is out param.
         * Description:		This function will add a new row containing the given company
         *					number and error out param.
         * 
         * ************************************************************************/
        public BusinessLayerClass AddNewBadgeFormat(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {

            BusinessLayerClass returnValue = null;
            try
            {
                // The limit is checked before any data is fetched. With 10 or more formats the
                // method stops, so 9 existing formats still allow a 10th but 10 do not. Any
                // exception from the count is caught by the same catch block.
                if (GetBadgeFormatCount(pCompanyNumber) >= 10)
                {
                     // When the limit is hit, null is returned and the reason goes into
                     // pErrString. Callers must read the error string to tell this case apart from
                     // a failed fetch.
                     pErrString = LanguageLoader.GetText("String_BadgeFormatMax");
                     return returnValue;
                }
                // The constants are declared after the limit check. They are compile-time values,
                // so where they sit does not affect the result.
                const string PARAM1 = "caObjectID";
                const string PARAM2 = "FmtNo";
                const string VIEWNAME = "BadgeFormat";

                QueryParamList v3Params = new QueryParamList();
                v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid));

                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Badge_Formats") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // FmtNo is the generated key. fmtType starts at 0, and LastUpdated is set the
                    // same way as in the other methods.
                    dr[PARAM2] = GetNextPrimary(returnValue.WriteData.MainTable, PARAM2, pCompanyNumber);
                    dr["LastUpdated"] = System.DateTime.UtcNow;
                    dr["fmtType"] = 0;
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewBadgeFormat() Error: {0}", ex);
            }
            return returnValue;
        }

        /**************************************************************************
         * 
         * Function Name:	AddNewThreatLevel
         * Parameters:		pCompanyNumber the company
         *					pErrString ref strin with error from the class
         * Returns:			A BusinessLayerClass that contains the specific dataTable 
         *					so it can be binded to the data grid. Error is out param.
         * Description:		This function will add a new row containing the given company
         *					number and error out param.
         * 
         * ************************************************************************/
        public BusinessLayerClass AddNewThreatLevel(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {

            BusinessLayerClass returnValue = null;
            try
            {
                // Same guard as for badge formats, with a cap of 200. A company with 199 threat
                // levels can add one more; at 200 the method returns null with the max-reached
                // text.
                if (GetThreatLevelCount(pCompanyNumber) >= 200)
                {
                    pErrString = LanguageLoader.GetText("String_ThreatLevelMax");
                    return returnValue;
                }
                const string PARAM1 = "caObjectID";
                // LockdownId is the threat level's key column, and no query parameter of that name
                // is sent.
                const string PARAM2 = "LockdownId";
                const string VIEWNAME = "ThreatLevel";

                QueryParamList v3Params = new QueryParamList();
                v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid));

                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Threat_Level") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // The new threat level's LockdownId comes from GetNextPrimary for this
                    // company.
                    dr[PARAM2] = GetNextPrimary(returnValue.WriteData.MainTable, PARAM2, pCompanyNumber);
                    dr["LastUpdated"] = System.DateTime.UtcNow;
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewThreatLevel() Error: {0}", ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Sends the category number, its new description, the operator and the workstation to the
        /// ca_sp_UpdateThreatLevelCategories stored procedure.
        /// </summary>
        public void UpdateThreatLevelCategory(int pCat, string pName, Guid pOperator, string pWorkstation)
        {
            var parameters = new QueryParamList();
            parameters.AddParam("CatNumber", DbType.Int32, pCat);
            parameters.AddParam("Description", DbType.String, pName);
            parameters.AddParam("Operator", DbType.Guid, pOperator);
            parameters.AddParam("Workstation", DbType.String, pWorkstation);
            // No error string is returned or set, so the caller cannot tell from this method
            // whether the update succeeded.
            DBExecStoredProc("ca_sp_UpdateThreatLevelCategories", parameters);
        }

        /// <summary>
        /// Sets whether a threat level denies access, recording the operator and workstation as the
        /// last to change it.
        /// </summary>
        public void UpdateThreatLevelAccess(int pThreatId, bool pAllowDeny, ref string errString, Guid pOperator, string pWorkstation)
        {
            var parameters = new QueryParamList();
            parameters.AddParam("LockdownID", DbType.Int32, pThreatId);
            // pAllowDeny goes unchanged into the DenyAccess parameter, so passing true sends
            // DenyAccess = true.
            parameters.AddParam("DenyAccess", DbType.Boolean, pAllowDeny);
            parameters.AddParam("LastOperator", DbType.Guid, pOperator);
            parameters.AddParam("LastWorkstation", DbType.String, pWorkstation);
            // DBExecCommand's return value is passed back through errString, which is the caller's
            // only sign of failure.
            errString = DBExecCommand("UpdateThreatLevelAccess", parameters);
        }

        /// <summary>
        /// Runs the DVRCameraDelete command for all cameras under one DVR server ID.
        /// </summary>
        public void DVRCameraDelete(Guid DvrServerID)
        {
            var parameters = new QueryParamList();
            parameters.AddParam("DvrServerID", DbType.Guid, DvrServerID);
            // The string returned by DBExecCommand is discarded, so failures are not reported to
            // the caller.
            DBExecCommand("DVRCameraDelete", parameters);
        }

        /// <summary>
        /// Records that a threat level is assigned to a category by inserting a row directly into
        /// the company's live configuration database.
        /// </summary>
        public void SetTLAssignedCategory(int pTL, int pCatNo, int pCompanyNumber)
        {
            Database databaseInstance = GetLiveConfigDb(pCompanyNumber);
            // The insert gives its values by position: threat level, then category number, then
            // GetUTCDate(). That works only while ActiveThreatLevel has exactly these three
            // columns in this order. The timestamp comes from the database server's clock, not
            // this process.
            string qry = string.Format("insert into ActiveThreatLevel Values({0}, {1}, GetUTCDate())", pTL, pCatNo);
            // ExecuteScalar runs the insert, and its return value is ignored. Any database error
            // is thrown to the caller, because this method has no catch block.
            databaseInstance.ExecuteScalar(databaseInstance.GetSqlStringCommand(qry));
        }
	


        /// <summary>
        /// Builds a new ScheduledChange row. Unlike most methods here, it generates no key and sets
        /// only LastUpdated.
        /// </summary>
        public BusinessLayerClass AddNewScheduledChange(int pCompanyNumber, ref string pErrString, Guid pOperatorId, bool pDelayLookups)
        {
            // The whole body, constants included, is inside the try block, so a failure anywhere
            // is logged and the method returns null or the partly built result.
            BusinessLayerClass returnValue = null;
            try
            {
                const string PARAM1 = "caObjectID";
                const string VIEWNAME = "ScheduledChange";

                QueryParamList v3Params = new QueryParamList();
                v3Params.AddParam(PARAM1, DbType.Guid, default(System.Guid));

                returnValue = GetData(VIEWNAME, v3Params, pCompanyNumber, ref pErrString, pOperatorId, pDelayLookups);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (returnValue.WriteData.Data.Tables.Count == 0)
                    {
                        pErrString = LanguageLoader.GetText("String_Scheduled_Changes") + LanguageLoader.GetText("String_NotFoundCheckSetup");
                        return returnValue;
                    }
                    DataTable dataTable = returnValue.WriteData.Data.Tables[returnValue.WriteData.MainTable];
                    DataRow dr = dataTable.NewRow();
                    // Because no key column is set here, any identity for the row must come from
                    // the schema's defaults or from the save step.
                    dr["LastUpdated"] = System.DateTime.UtcNow;
                    dataTable.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                if (Log != null) Log.ErrorFormat("AddNewScheduledChange() Error: {0}", ex);
            }
            return returnValue;
        }




        /// <summary>
        /// Runs the eventclassnamebyid query against the live events database, passing the given
        /// event class category ID. The DataSet is returned as is, and errors come back through
        /// pErrString.
        /// </summary>
        public DataSet GetEventClassNameById(ref int pEventClassCatId,ref bool callBack, int pCompanyNumber, ref string pErrString)
        {
            QueryParamList v3Params = new QueryParamList();
            v3Params.AddParam("EventClassCategoryID", DbType.Int32, pEventClassCatId);

            // This uses GetLiveEventDBQuery rather than GetData, so the result is a plain DataSet
            // with no WriteData wrapper.
            return GetLiveEventDBQuery("eventclassnamebyid", v3Params, pCompanyNumber, ref pErrString);
        }

        /// <summary>
        /// Copies one named parameter from pSource into pDest as an input parameter, possibly under
        /// a new name.
        /// </summary>
        private static QueryParamObj GetParamsFromParams(string pSourceName, string pDestName, QueryParamList pSource, QueryParamList pDest)
        {
            return GetParamsFromParams(pSourceName, pDestName, pSource, pDest, ParameterDirection.Input);
        }

        /// <summary>
        /// Looks up pSourceName in pSource and, if it is found, adds it to pDest as pDestName,
        /// keeping its DBType and value and using the given direction.
        /// </summary>
        private static QueryParamObj GetParamsFromParams(string pSourceName, string pDestName, QueryParamList pSource, QueryParamList pDest, ParameterDirection pDirection)
        {
            QueryParamObj paramObj = null;
            // A null source list is allowed. Nothing is added and the method returns null.
            if (pSource != null)
            {
                // The lookup goes through ItemIgnoreAtSign, so the given name is used as that
                // method matches it, for example with or without a leading at sign.
                paramObj = pSource.ItemIgnoreAtSign(pSourceName);
                if (paramObj != null)
                {
                    // Only the name and the direction change. For example, copying "Id" as
                    // "ObjectId" with Output direction adds an Output parameter "ObjectId" with
                    // the same type and value as "Id".
                    pDest.AddParam(pDestName, paramObj.DBType, paramObj.ParamValue, pDirection);
                }
            }
            // Returns the source parameter that was found, or null if pSource was null or held no
            // such name. Callers can use this to tell whether anything was copied.
            return paramObj;
        }
        /// <summary>
        /// Passes the caller's parameter list unchanged to the ca_sp_InsertEventResponse stored
        /// procedure in the company's live events database.
        /// </summary>
        public string InsertEventResponse(QueryParamList pParamlist, int pCompanyNumber)
        {
            string errString = null;
            // The returned value is whatever string DBExecLiveEventsStoredProc gives back, which
            // the caller uses to detect a failed insert.
            errString = DBExecLiveEventsStoredProc("ca_sp_InsertEventResponse", pParamlist, pCompanyNumber);
            return errString;
        }

    }
}
