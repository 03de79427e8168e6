/*
 * Builds and runs the stored procedures that create badge records and their custom user field
 * values for a batch edit, inside a transaction the caller supplies. Both InsertBadges overloads
 * pack the BatchModifyData into one QueryParamList, pass it by ref to
 * DBExecStoredProcInOutExtended, and then read results back out of that same list. The second
 * overload also returns the "caObjectID" value through its ref Guid. InsertUserFields first runs a
 * generated select to find the affected badges. It then calls ca_sp_InsertUserFields once per
 * badge row and custom field pair and adds up the inserted counts.
 */
using System;
using System.Data;
using System.Data.Common;

using Telratix.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using VelriRex.KnownObjects;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// for batch modifications of Badges, Users and Custom User Fields entries
    /// </summary>
    public partial class BatchModifyHandler
    {
        /// <summary>
        /// Inserts badge records using supplied 'pBatchModifyData' BatchModifyData structure and share the current database transaction
        /// </summary>
        /// <param name="pBatchModifyData">parameters describing badges to be inserted</param>
        /// <param name="pDb">Database instance to use in operation</param>
        /// <param name="pTransaction">name of transaction object</param>
        /// <returns>number of badge records inserted</returns>
        private long InsertBadges(BatchModifyData pBatchModifyData, Database pDb, DbTransaction pTransaction)
        {
            // Stays 0 if the parameter list has no "RecsInserted" entry after the procedure call.
            long lRetVal = 0;

            // The same list carries the inputs in and is searched for outputs after the call, so
            // it must not be replaced between building and reading.
            QueryParamList lspParamList = new QueryParamList();
            lspParamList.AddParam("BadgeLo", DbType.Int64, pBatchModifyData.BadgeLow); 
            lspParamList.AddParam("BadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);

            // Both start at the batch facility, and only the "high" one can be replaced, by a
            // "Facility" badge criterion. Example: Facility=5 with criterion Facility=3 gives
            // Facility=3 and NewFacility=5. With no criterion, both are 5.
            int lLoFacility = pBatchModifyData.Facility;
            int lHiFacility = pBatchModifyData.Facility;

            if (pBatchModifyData.BadgeCritParamList != null)
            {
                QueryParamObj lParamObj = pBatchModifyData.BadgeCritParamList.Item("Facility");
                if (lParamObj != null)
                {
                    lHiFacility = Convert.ToInt32(lParamObj.ParamValue);
                }
            }

            lspParamList.AddParam("Facility", DbType.Int32, lHiFacility); 
            lspParamList.AddParam("NewFacility", DbType.Int32, lLoFacility); 
            // Passed as Guid.Empty. This overload never reads it back, unlike the ref Guid
            // overload.
            lspParamList.AddParam("caObjectID", DbType.Guid, Guid.Empty); 
            lspParamList.AddParam("OperatorID", DbType.Guid, pBatchModifyData.OperatorId); 
            lspParamList.AddParam("IncludePartitoinID", DbType.Guid, pBatchModifyData.IncludePartitoinID);		
            lspParamList.AddParam("LastWorkStation", DbType.String, pBatchModifyData.LastWorkStation);
            lspParamList.AddParam("AdminID", DbType.Guid, AdminId); 
            // Starts at 0 and is looked up by name after the call to get the returned count.
            lspParamList.AddParam("RecsInserted", DbType.Int64, 0); 
            lspParamList.AddParam("SendBadges", DbType.Boolean, pBatchModifyData.SendBadgesToPanels); 
            lspParamList.AddParam("UtcOffset", DbType.Int32, pBatchModifyData.UtcOffset);

            // A badge with no person data gets an empty first name and the last name "Unassigned".
            // The lookup keys "frstname" and "lastname" must match the PersonParamList names
            // exactly.
            string sFirstName = "";
            string sLastName = "Unassigned";

            if (pBatchModifyData.PersonParamList != null)
            {
                QueryParamObj lParamObj = pBatchModifyData.PersonParamList.Item("frstname");
                if (lParamObj != null)
                {
                    sFirstName = lParamObj.ParamValue.ToString();
                }

                lParamObj = pBatchModifyData.PersonParamList.Item("lastname");
                if (lParamObj != null)
                {
                    sLastName = lParamObj.ParamValue.ToString();
                }
            }
            lspParamList.AddParam("FirstName", DbType.String, sFirstName);
            lspParamList.AddParam("LastName", DbType.String, sLastName);

            // Runs within pTransaction, so the insert commits or rolls back with the caller's
            // other batch steps.
            DBExecStoredProcInOutExtended("ca_sp_InsertBadges",
                ref lspParamList,
                pDb,
                CommandTimeOut, 
                pTransaction);

            // A missing entry leaves the result at 0. A value that Convert.ToInt64 cannot convert
            // throws.
            QueryParamObj lParam = lspParamList.Item("RecsInserted");
            if (lParam != null)
            {
                lRetVal = Convert.ToInt64(lParam.ParamValue);				
            }

            return lRetVal;
        }

        /// <summary>
        /// Inserts badge records using supplied 'pBatchModifyData' BatchModifyData structure and share the current database transaction
        /// </summary>
        /// <param name="pBatchModifyData">parameters describing badges to be inserted</param>
        /// <param name="pDb">Database instance to use in operation</param>
        /// <param name="g">out parameter representing database ID (primary key) of inserted record</param>
        /// <param name="pTransaction">name of transaction object</param>
        /// <returns>number of badge records inserted</returns>
        private long InsertBadges(BatchModifyData pBatchModifyData, Database pDb, ref Guid g, DbTransaction pTransaction)
        {
            // Same parameter building as the overload above; only the read-back of "caObjectID"
            // into g differs.
            long lRetVal = 0;

            QueryParamList lspParamList = new QueryParamList();
            lspParamList.AddParam("BadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
            lspParamList.AddParam("BadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);

            int lLoFacility = pBatchModifyData.Facility;
            int lHiFacility = pBatchModifyData.Facility;

            if (pBatchModifyData.BadgeCritParamList != null)
            {
                QueryParamObj lParamObj = pBatchModifyData.BadgeCritParamList.Item("Facility");
                if (lParamObj != null)
                {
                    lHiFacility = Convert.ToInt32(lParamObj.ParamValue);
                }
            }

            lspParamList.AddParam("Facility", DbType.Int32, lHiFacility);
            lspParamList.AddParam("NewFacility", DbType.Int32, lLoFacility);
            lspParamList.AddParam("caObjectID", DbType.Guid, Guid.Empty);
            lspParamList.AddParam("OperatorID", DbType.Guid, pBatchModifyData.OperatorId);
            lspParamList.AddParam("IncludePartitoinID", DbType.Guid, pBatchModifyData.IncludePartitoinID);	
            lspParamList.AddParam("LastWorkStation", DbType.String, pBatchModifyData.LastWorkStation);
            lspParamList.AddParam("AdminID", DbType.Guid, AdminId);
            lspParamList.AddParam("RecsInserted", DbType.Int64, 0);
            lspParamList.AddParam("SendBadges", DbType.Boolean, pBatchModifyData.SendBadgesToPanels);
            lspParamList.AddParam("UtcOffset", DbType.Int32, pBatchModifyData.UtcOffset);  

            string sFirstName = "";
            string sLastName = "Unassigned";

            if (pBatchModifyData.PersonParamList != null)
            {
                QueryParamObj lParamObj = pBatchModifyData.PersonParamList.Item("frstname");
                if (lParamObj != null)
                {
                    sFirstName = lParamObj.ParamValue.ToString();
                }

                lParamObj = pBatchModifyData.PersonParamList.Item("lastname");
                if (lParamObj != null)
                {
                    sLastName = lParamObj.ParamValue.ToString();
                }
            }
            lspParamList.AddParam("FirstName", DbType.String, sFirstName);
            lspParamList.AddParam("LastName", DbType.String, sLastName);

            DBExecStoredProcInOutExtended("ca_sp_InsertBadges",
                ref lspParamList,
                pDb,
                CommandTimeOut, 
                pTransaction);

            // g is assigned only when the entry exists; otherwise it keeps the caller's value. The
            // value is turned into text and parsed by the Guid constructor, which throws
            // FormatException on text that is not a Guid.
            QueryParamObj lParam = lspParamList.Item("caObjectID");
            if (lParam != null)
            {
                g = new Guid(lParam.ParamValue.ToString());
            }

            lParam = lspParamList.Item("RecsInserted");
            if (lParam != null)
            {
                lRetVal = Convert.ToInt64(lParam.ParamValue);				
            }

            return lRetVal;
        }

        /// <summary>
        /// Inserts custom user field records using supplied 'pBatchModifyData' BatchModifyData structure and share the current database transaction
        /// </summary>
        /// <param name="pBatchModifyData">parameters describing UDF values to be inserted</param>
        /// <param name="pDb">Database instance to use in operation</param>
        /// <param name="pTransaction">name of transaction object</param>
        /// <param name="BadgeExists">DataSet with Badge placeholders</param>
        /// <returns>number of UFD records inserted</returns>
        private long InsertUserFields(BatchModifyData pBatchModifyData, Database pDb, DbTransaction pTransaction, System.Data.DataSet BadgeExists)
        {
            // lRecCount is the total over every ca_sp_InsertUserFields call and is returned as is.
            System.Data.DataSet lDataSet = new DataSet();
            long lRecCount = 0;
            string lFacilityCode = string.Empty;

            DbCommand lCmd = null;

            // use some kind of select which will return associated badges with user fields
            string lSqlSelect = null;

            // A null or empty select leaves lCmd null, so the method skips all database work and
            // returns 0.
            lSqlSelect = GenerateSQLSelect(pBatchModifyData, false,false, BadgeExists, false);

            if (!String.IsNullOrEmpty(lSqlSelect))
            {
                lCmd = pDb.GetSqlStringCommand(lSqlSelect);

                if (pBatchModifyData.PersonParamList != null)
                {
                    // New person values go in under their own names. Criteria below get a "crit"
                    // prefix, so a criterion and a new value for the same field stay separate
                    // parameters.
                    foreach (QueryParamObj lParm in pBatchModifyData.PersonParamList)
                    {
                        pDb.AddInParameter(lCmd, lParm.ParamName, lParm.DBType, lParm.ParamValue);
                    }
                }

                if (pBatchModifyData.PersonCritParamList != null)
                {
                    foreach (QueryParamObj lParm in pBatchModifyData.PersonCritParamList)
                    {
                        pDb.AddInParameter(lCmd, "crit" + lParm.ParamName, lParm.DBType, lParm.ParamValue);
                    }
                }

                if (pBatchModifyData.BadgeCritParamList != null)
                {
                    foreach (QueryParamObj lParm in pBatchModifyData.BadgeCritParamList)
                    {
                        pDb.AddInParameter(lCmd, "crit" + lParm.ParamName, lParm.DBType, lParm.ParamValue);
                    }
                }

                // if we were editing a range of values, then
                // pass the new Starting and Ending Badge parameters
                if (pBatchModifyData.BadgeLow != 0 || pBatchModifyData.BadgeHigh != 0)
                {
                    // Range bounds are added only when at least one is non-zero; a 0/0 range adds
                    // no badge range parameters.
                    pDb.AddInParameter(lCmd, "critBadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
                    pDb.AddInParameter(lCmd, "critBadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);
                }

                // The BadgeCritParamList loop above already added "critFacility" when a Facility
                // criterion exists. Otherwise the batch Facility fills it, so critFacility always
                // gets a value.
                QueryParamObj lParamObj = pBatchModifyData.BadgeCritParamList.Item("Facility");
                if (lParamObj == null)
                {
                    pDb.AddInParameter(lCmd, "critFacility", DbType.Int32, pBatchModifyData.Facility);
                }
            }
            
            if (lCmd != null)
            {
                // The result rows are loaded into a table named "q" through the db member, within
                // pTransaction.
                db.LoadDataSet(lCmd, lDataSet, "q", pTransaction);
                if (MiscUtils.GotData(lDataSet))
                {
                    foreach (DataRow lDataRow in lDataSet.Tables[0].Rows)
                    {
                        // Each row supplies the badge number and facility that the user field rows
                        // are written against.
                        long lBadgeNo = MiscUtils.CheckInt64Null("badge", lDataRow);
                        int lFacility = MiscUtils.CheckIntNull("facility", lDataRow);

                        // True when no range was given (BadgeLow+BadgeHigh is 0) or any criteria
                        // or category list has entries. Example: range 100–200 with all lists
                        // empty gives a sum of 300 and no criteria, so that row gets no user
                        // fields. Range 0/0 always proceeds.
                        bool DoContinue = ((pBatchModifyData.BadgeLow + pBatchModifyData.BadgeHigh).Equals(0L) || 
                            pBatchModifyData.AccessCritParamList.Count > 0 || pBatchModifyData.BadgeCritParamList.Count > 0 || 
                            pBatchModifyData.PersonCritParamList.Count > 0 || pBatchModifyData.CategoriesParamList.Count > 0);

                        // The added count checks repeat those inside DoContinue, so this test has
                        // the same outcome as DoContinue alone.
                        if (DoContinue || pBatchModifyData.AccessCritParamList.Count > 0 || 
                            pBatchModifyData.BadgeCritParamList.Count > 0 || pBatchModifyData.PersonCritParamList.Count > 0 ||
                            pBatchModifyData.CategoriesParamList.Count > 0)
                        {
                            // This makes one procedure call per custom field per selected badge.
                            // Example: 3 badge rows and 2 custom fields make 6 calls.
                            foreach (QueryParamObj lParm in pBatchModifyData.CustomParamList)
                            {
                                // one call per UF value param
                                QueryParamList lspParamList = new QueryParamList();
                                // Setting low and high to the same badge limits each call to that
                                // one badge at the row's facility.
                                lspParamList.AddParam("BadgeLo", DbType.Int64, lBadgeNo);
                                lspParamList.AddParam("BadgeHi", DbType.Int64, lBadgeNo); 
                                lspParamList.AddParam("Facility", DbType.Int32, lFacility); 
                                lspParamList.AddParam("RecsInserted", DbType.Int64, 0);
                                // In CustomParamList, ParamValue holds the user field ID and
                                // ParamName holds the field's value text, hence the crossed
                                // assignment.
                                lspParamList.AddParam("UserFieldID", DbType.Int32, lParm.ParamValue);
                                lspParamList.AddParam("UserFieldValue", DbType.String, lParm.ParamName);

                                DBExecStoredProcInOutExtended("ca_sp_InsertUserFields",
                                    ref lspParamList,
                                    pDb,
                                    CommandTimeOut, 
                                    pTransaction);

                                QueryParamObj lParam = lspParamList.Item("RecsInserted");
                                if (lParam != null)
                                {
                                    // Calls whose list has no "RecsInserted" entry add nothing to
                                    // the total.
                                    lRecCount += Convert.ToInt64(lParam.ParamValue);
                                }
                            }							
                        }
                    }
                }
            }

            // Returns 0 when there is no select, no rows, no qualifying condition, or no custom
            // fields.
            return lRecCount;
        }
    }
}
