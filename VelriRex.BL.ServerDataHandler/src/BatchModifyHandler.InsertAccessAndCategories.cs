/*
 * Applies a batch change to many badges at once. It either stores access-group slots or stores
 * category flags, with one stored-procedure call per matching badge. Each method first turns its
 * parameter list into sixteen numbered slot values. It then builds a badge SELECT from the batch
 * criteria, binds the criteria as "crit"-prefixed parameters, and loads the matching badges inside
 * the caller's transaction. For each badge it then calls the insert procedure and adds up the
 * RecsInserted values the procedure reports. SafeDateParm turns unset activation and expiry dates
 * into null before they are sent.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using VelriRex.KnownObjects;
using VelriRex.Logging;

namespace VelriRex.BL.ServerDataHandler
{
   public partial class BatchModifyHandler
    {
        /// <summary>
        /// Finds every badge matching the batch criteria and calls ca_sp_InsertBadgeAccess once per
        /// badge to store the new access-group slots with their activation and expiry dates.
        /// Returns the sum of the RecsInserted values the procedure reports. Returns 0 without
        /// touching the database when AccessParamList is empty. Any exception is logged and
        /// rethrown, so the caller can roll back; committing or rolling
        /// back pTransaction is left to the caller.
        /// </summary>
        private  long InsertBadgeAccess(BatchModifyData pBatchModifyData, Database pDb, DbTransaction pTransaction, QueryParamList pQueryParamList, QueryParamList pAccessGroupJoinParams = null, QueryParamList pUserfieldsJoinParams = null)
        {
            // Running total of the RecsInserted values from every procedure call. It stays 0 when
            // no badge is selected or no call is made.
            long badgesInserted = 0;
            // The slot parsing below also sits inside this check. An empty AccessParamList
            // therefore skips even the name parsing.
            if (pBatchModifyData.AccessParamList.Count > 0)
            {
                // One variable per access-group slot, 1 to 16. Each maps to an AG1..AG16 procedure
                // parameter.
                int AGrp1;
                int AGrp2;
                int AGrp3;
                int AGrp4;
                int AGrp5;
                int AGrp6;
                int AGrp7;
                int AGrp8;
                int AGrp9;
                int AGrp10;
                int AGrp11;
                int AGrp12;
                int AGrp13;
                int AGrp14;
                int AGrp15;
                int AGrp16;

                // -1 marks a slot that the batch does not set. A slot whose AGroupNo entry is
                // missing or null keeps -1, and that -1 goes to the procedure unchanged.
                AGrp1 = -1;
                AGrp2 = -1;
                AGrp3 = -1;
                AGrp4 = -1;
                AGrp5 = -1;
                AGrp6 = -1;
                AGrp7 = -1;
                AGrp8 = -1;
                AGrp9 = -1;
                AGrp10 = -1;
                AGrp11 = -1;
                AGrp12 = -1;
                AGrp13 = -1;
                AGrp14 = -1;
                AGrp15 = -1;
                AGrp16 = -1;


                // DateTime.MinValue marks "no activation date". SafeDateParm later turns it into
                // null rather than sending the minimum date itself.
                DateTime AGrpAct1 = DateTime.MinValue;
                DateTime AGrpAct2 = DateTime.MinValue;
                DateTime AGrpAct3 = DateTime.MinValue;
                DateTime AGrpAct4 = DateTime.MinValue;
                DateTime AGrpAct5 = DateTime.MinValue;
                DateTime AGrpAct6 = DateTime.MinValue;
                DateTime AGrpAct7 = DateTime.MinValue;
                DateTime AGrpAct8 = DateTime.MinValue;
                DateTime AGrpAct9 = DateTime.MinValue;
                DateTime AGrpAct10 = DateTime.MinValue;
                DateTime AGrpAct11 = DateTime.MinValue;
                DateTime AGrpAct12 = DateTime.MinValue;
                DateTime AGrpAct13 = DateTime.MinValue;
                DateTime AGrpAct14 = DateTime.MinValue;
                DateTime AGrpAct15 = DateTime.MinValue;
                DateTime AGrpAct16 = DateTime.MinValue;


                // Same sentinel for expiry dates: a slot with no AGroupExpirationDate value, or a
                // null one, reaches the procedure as null.
                DateTime AGrpExp1 = DateTime.MinValue;
                DateTime AGrpExp2 = DateTime.MinValue;
                DateTime AGrpExp3 = DateTime.MinValue;
                DateTime AGrpExp4 = DateTime.MinValue;
                DateTime AGrpExp5 = DateTime.MinValue;
                DateTime AGrpExp6 = DateTime.MinValue;
                DateTime AGrpExp7 = DateTime.MinValue;
                DateTime AGrpExp8 = DateTime.MinValue;
                DateTime AGrpExp9 = DateTime.MinValue;
                DateTime AGrpExp10 = DateTime.MinValue;
                DateTime AGrpExp11 = DateTime.MinValue;
                DateTime AGrpExp12 = DateTime.MinValue;
                DateTime AGrpExp13 = DateTime.MinValue;
                DateTime AGrpExp14 = DateTime.MinValue;
                DateTime AGrpExp15 = DateTime.MinValue;
                DateTime AGrpExp16 = DateTime.MinValue;


                // Each entry's name carries its slot number after a fixed prefix. For example,
                // "AGroupNo3" with value 12 sets AGrp3 = 12, and "AGroupExpirationDate3" sets
                // AGrpExp3. A later entry for the same slot overwrites an earlier one.
                foreach (QueryParamObj qp in pBatchModifyData.AccessParamList)
                {
                    var pn = qp.ParamName;
                    // Contains matches the text anywhere in the name. Whatever is left after
                    // removing it must parse as an integer, or Convert.ToInt32 throws
                    // FormatException. Such an exception is raised before the try block below, so
                    // that catch does not log it.
                    if (pn.Contains("AGroupNo"))
                    {
                        int grpInd = Convert.ToInt32(pn.Replace("AGroupNo", ""));
                        // A null value leaves the slot at -1 but is not an error.
                        if (qp.ParamValue != null)
                        {

                          
                        // Slot numbers outside 1 to 16 match no case and are dropped silently.
                        switch (grpInd)
                        {
                            case 1:
                                AGrp1 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 2:
                                AGrp2 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 3:
                                AGrp3 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 4:
                                AGrp4 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 5:
                                AGrp5 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 6:
                                AGrp6 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 7:
                                AGrp7 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 8:
                                AGrp8 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 9:
                                AGrp9 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 10:
                                AGrp10 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 11:
                                AGrp11 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 12:
                                AGrp12 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 13:
                                AGrp13 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 14:
                                AGrp14 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 15:
                                AGrp15 = Convert.ToInt32(qp.ParamValue);
                                break;
                            case 16:
                                AGrp16 = Convert.ToInt32(qp.ParamValue);
                                break;
                        }
                        }
                    }

                    // Activation dates follow the same pattern. For example,
                    // "AGroupActivationDate2" fills AGrpAct2 through Convert.ToDateTime, which
                    // parses string values with the current culture.
                    if (pn.Contains("AGroupActivationDate"))
                    {
                        int grpInd = Convert.ToInt32(pn.Replace("AGroupActivationDate", ""));
                        if (qp.ParamValue != null)
                        {
                            switch (grpInd)
                            {
                                case 1:
                                    AGrpAct1 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 2:
                                    AGrpAct2 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 3:
                                    AGrpAct3 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 4:
                                    AGrpAct4 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 5:
                                    AGrpAct5 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 6:
                                    AGrpAct6 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 7:
                                    AGrpAct7 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 8:
                                    AGrpAct8 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 9:
                                    AGrpAct9 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 10:
                                    AGrpAct10 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 11:
                                    AGrpAct11 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 12:
                                    AGrpAct12 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 13:
                                    AGrpAct13 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 14:
                                    AGrpAct14 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 15:
                                    AGrpAct15 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 16:
                                    AGrpAct16 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                            }
                        }
                    }
                    // Expiration dates follow the same pattern and fill AGrpExp1..AGrpExp16.
                    if (pn.Contains("AGroupExpirationDate"))
                    {
                        int grpInd = Convert.ToInt32(pn.Replace("AGroupExpirationDate", ""));
                        if (qp.ParamValue != null)
                        {
                            switch (grpInd)
                            {
                                case 1:
                                    AGrpExp1 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 2:
                                    AGrpExp2 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 3:
                                    AGrpExp3 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 4:
                                    AGrpExp4 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 5:
                                    AGrpExp5 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 6:
                                    AGrpExp6 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 7:
                                    AGrpExp7 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 8:
                                    AGrpExp8 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 9:
                                    AGrpExp9 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 10:
                                    AGrpExp10 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 11:
                                    AGrpExp11 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 12:
                                    AGrpExp12 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 13:
                                    AGrpExp13 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 14:
                                    AGrpExp14 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 15:
                                    AGrpExp15 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                                case 16:
                                    AGrpExp16 = Convert.ToDateTime(qp.ParamValue);
                                    break;
                            }
                        }
                    }

                }

                // Receives the badge rows selected below. The rows are read from Tables[0].
                DataSet dstemp = new DataSet();
                string sql = string.Empty;
                

                // Only the query and the procedure calls are inside this try, so only their
                // failures are logged by the catch before being rethrown.
                try
                {

                    DbCommand cmd1 = null;
                    string SQLCommand = null;
                    bool HasAGroupJoin = false;
                    // These flags are set under the same non-null, non-empty conditions that later
                    // bind the join parameters. This keeps the generated SQL and the bound "crit"
                    // parameters in step.
                    if (pAccessGroupJoinParams != null && pAccessGroupJoinParams.Count > 0)
                    {
                        HasAGroupJoin = true;
                    }
                    bool HasUserFieldsJoin = false;
                    if (pUserfieldsJoinParams != null && pUserfieldsJoinParams.Count > 0)
                    {
                        HasUserFieldsJoin = true;
                    }    
                    
                    SQLCommand = GenerateSelectSQL(pBatchModifyData, HasAGroupJoin, HasUserFieldsJoin, false);

                    // An empty SQL string leaves cmd1 null. Nothing is then queried or inserted,
                    // ErrString is not set, and the method returns 0.
                    if (!String.IsNullOrEmpty(SQLCommand))
                    {

                        cmd1 = pDb.GetSqlStringCommand(SQLCommand);
                        
                        if (pQueryParamList != null)
                        {
                            

                            // Parameters from pQueryParamList keep their own names. Every criteria
                            // list below is bound with a "crit" prefix instead, e.g. "Badge"
                            // becomes "critBadge".
                            foreach (QueryParamObj qp in pQueryParamList)
                            {
                                pDb.AddInParameter(cmd1, qp.ParamName, qp.DBType, qp.ParamValue);
                            }
                        }
                        if (pBatchModifyData.PersonCritParamList != null)
                        {
                            // Person and badge criteria each get the "crit" prefix. A name present
                            // in both lists would be bound twice under one name.
                            foreach (QueryParamObj qp in pBatchModifyData.PersonCritParamList)
                            {
                                pDb.AddInParameter(cmd1, "crit" + qp.ParamName, qp.DBType, qp.ParamValue);
                            }
                        }
                        if (pBatchModifyData.BadgeCritParamList != null)                        
                        {
                            foreach (QueryParamObj qp in pBatchModifyData.BadgeCritParamList)
                            {
                                pDb.AddInParameter(cmd1, "crit" + qp.ParamName, qp.DBType, qp.ParamValue);
                            }
                        }
                        
                     
                        // The join parameters are bound only when the matching flag passed to
                        // GenerateSelectSQL was true.
                        if (pAccessGroupJoinParams != null && pAccessGroupJoinParams.Count > 0) 
                        {
                            foreach (QueryParamObj qp in pAccessGroupJoinParams)
                            {
                                pDb.AddInParameter(cmd1, "crit" + qp.ParamName, qp.DBType, qp.ParamValue);
                            }
                        }

                       if (pUserfieldsJoinParams != null && pUserfieldsJoinParams.Count > 0) 
                       {
                            foreach (QueryParamObj qp in pUserfieldsJoinParams)
                            {
                                pDb.AddInParameter(cmd1, "crit" + qp.ParamName, qp.DBType, qp.ParamValue);
                            }
                       }

                        // The badge range is bound only when at least one bound is non-zero. A
                        // range of 0 to 0 binds no critBadgeLo/critBadgeHi.
                        if (pBatchModifyData.BadgeLow != 0 || pBatchModifyData.BadgeHigh != 0) 
                        {
                            pDb.AddInParameter(cmd1, "critBadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
                            pDb.AddInParameter(cmd1, "critBadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);
                        }

                        // A "Facility" badge criterion is already bound above as "critFacility".
                        // The batch's own Facility is added only when that entry is absent, so the
                        // name is never bound twice.
                        QueryParamObj qpf = pBatchModifyData.BadgeCritParamList.Item("Facility");
                        if (qpf == null) // need to add in facility parameter
                        {
                            pDb.AddInParameter(cmd1, "critFacility", DbType.Int32, pBatchModifyData.Facility);
                        }
                        
                    }

                    if (cmd1 != null)
                    {
                        // The SELECT runs inside pTransaction, so it can see rows written earlier
                        // in the same transaction. The rows land in a table named "q".
                        db.LoadDataSet(cmd1, dstemp, "q", pTransaction);

                        // When no rows come back, ErrString records the message in the else branch
                        // and the method returns 0.
                        if (Telratix.Common.MiscUtils.GotData(dstemp))
                        {
                 
                            // Each row supplies the badge number and its facility, which are used
                            // both for the range test and as procedure inputs.
                            foreach (DataRow r in dstemp.Tables[0].Rows)  // for each badge found
                            {
                                long badgeno = Telratix.Common.MiscUtils.CheckInt64Null("badge", r);
                                int faci = Telratix.Common.MiscUtils.CheckIntNull("facility", r); ;
                                bool TooMany1;
                                // TooMany1 decides whether this badge is processed. It is true at
                                // once when BadgeLow + BadgeHigh is 0 (for example, both 0,
                                // meaning no range). With a range of 100 to 200, badge 150 is
                                // processed. Badge 250 is processed only if at least one of the
                                // four criteria lists has entries.
                                TooMany1 = (pBatchModifyData.BadgeLow + pBatchModifyData.BadgeHigh).Equals(0);
                                if (!TooMany1)
                                {
                                    TooMany1 = (badgeno >= pBatchModifyData.BadgeLow && badgeno <= pBatchModifyData.BadgeHigh); // if badge is in range do 
                                    if (!TooMany1)
                                    {
                                        // Falling back to this test means that an out-of-range
                                        // badge is still processed whenever any access, badge,
                                        // person or category criterion is present.
                                        TooMany1 = (pBatchModifyData.AccessCritParamList.Count > 0 || pBatchModifyData.BadgeCritParamList.Count > 0  || pBatchModifyData.PersonCritParamList.Count > 0  || pBatchModifyData.CategoriesParamList.Count > 0);
                                    }
                                }

                                if (TooMany1)
                                {
                                    // A fresh parameter list for each badge, because the procedure
                                    // writes RecsInserted back into it.
                                    QueryParamList Params = new QueryParamList();

                                    // Setting BadgeLo and BadgeHi both to this badge number makes
                                    // each call cover exactly one badge.
                                    Params.AddParam("BadgeLo", DbType.Int64, badgeno);
                                    Params.AddParam("BadgeHi", DbType.Int64, badgeno);
                                    Params.AddParam("Facility", DbType.Int32, faci);
                                    // With IncludeFaility set, every badge is given the batch's
                                    // Facility. Otherwise the badge keeps the facility read from
                                    // its own row.
                                    Params.AddParam("NewFacility", DbType.Int32, pBatchModifyData.IncludeFaility ? pBatchModifyData.Facility : faci);
                                    // A new Guid is generated for every call, so each badge's
                                    // insert gets its own caObjectID.
                                    Params.AddParam("caObjectID", DbType.Guid, Guid.NewGuid());
                                    Params.AddParam("OperatorID", DbType.Guid, pBatchModifyData.OperatorId);
                                    // The 0 is only a starting value. The count the procedure
                                    // reports is read back from this entry after the call.
                                    Params.AddParam("RecsInserted", DbType.Int64, 0);

                                    // All sixteen slots are always sent, with -1 for slots the
                                    // batch left unset.
                                    Params.AddParam("AG1",DbType.Int32, AGrp1);
                                    Params.AddParam("AG2",DbType.Int32, AGrp2);
                                    Params.AddParam("AG3",DbType.Int32, AGrp3);
                                    Params.AddParam("AG4",DbType.Int32, AGrp4);
                                    Params.AddParam("AG5",DbType.Int32, AGrp5);
                                    Params.AddParam("AG6",DbType.Int32, AGrp6);
                                    Params.AddParam("AG7",DbType.Int32, AGrp7);
                                    Params.AddParam("AG8",DbType.Int32, AGrp8);
                                    Params.AddParam("AG9",DbType.Int32, AGrp9);
                                    Params.AddParam("AG10", DbType.Int32, AGrp10);
                                    Params.AddParam("AG11", DbType.Int32, AGrp11);
                                    Params.AddParam("AG12", DbType.Int32, AGrp12);
                                    Params.AddParam("AG13", DbType.Int32, AGrp13);
                                    Params.AddParam("AG14", DbType.Int32, AGrp14);
                                    Params.AddParam("AG15", DbType.Int32, AGrp15);
                                    Params.AddParam("AG16", DbType.Int32, AGrp16);

                                    // SafeDateParm sends null for any date still at
                                    // DateTime.MinValue. The same applies to the expiry dates
                                    // below.
                                    Params.AddParam("Act1",DbType.DateTime , SafeDateParm(AGrpAct1));
                                    Params.AddParam("Act2",DbType.DateTime, SafeDateParm(AGrpAct2));
                                    Params.AddParam("Act3",DbType.DateTime, SafeDateParm(AGrpAct3));
                                    Params.AddParam("Act4",DbType.DateTime, SafeDateParm(AGrpAct4));
                                    Params.AddParam("Act5",DbType.DateTime, SafeDateParm(AGrpAct5));
                                    Params.AddParam("Act6",DbType.DateTime, SafeDateParm(AGrpAct6));
                                    Params.AddParam("Act7",DbType.DateTime, SafeDateParm(AGrpAct7));
                                    Params.AddParam("Act8",DbType.DateTime, SafeDateParm(AGrpAct8));
                                    Params.AddParam("Act9",DbType.DateTime, SafeDateParm(AGrpAct9));
                                    Params.AddParam("Act10", DbType.DateTime, SafeDateParm(AGrpAct10));
                                    Params.AddParam("Act11", DbType.DateTime, SafeDateParm(AGrpAct11));
                                    Params.AddParam("Act12", DbType.DateTime, SafeDateParm(AGrpAct12));
                                    Params.AddParam("Act13", DbType.DateTime, SafeDateParm(AGrpAct13));
                                    Params.AddParam("Act14", DbType.DateTime, SafeDateParm(AGrpAct14));
                                    Params.AddParam("Act15", DbType.DateTime, SafeDateParm(AGrpAct15));
                                    Params.AddParam("Act16", DbType.DateTime, SafeDateParm(AGrpAct16));

                                    Params.AddParam("Exp1",DbType.DateTime , SafeDateParm(AGrpExp1));
                                    Params.AddParam("Exp2",DbType.DateTime, SafeDateParm(AGrpExp2));
                                    Params.AddParam("Exp3",DbType.DateTime, SafeDateParm(AGrpExp3));
                                    Params.AddParam("Exp4",DbType.DateTime, SafeDateParm(AGrpExp4));
                                    Params.AddParam("Exp5",DbType.DateTime, SafeDateParm(AGrpExp5));
                                    Params.AddParam("Exp6",DbType.DateTime, SafeDateParm(AGrpExp6));
                                    Params.AddParam("Exp7",DbType.DateTime, SafeDateParm(AGrpExp7));
                                    Params.AddParam("Exp8",DbType.DateTime, SafeDateParm(AGrpExp8));
                                    Params.AddParam("Exp9",DbType.DateTime, SafeDateParm(AGrpExp9));
                                    Params.AddParam("Exp10", DbType.DateTime, SafeDateParm(AGrpExp10));
                                    Params.AddParam("Exp11", DbType.DateTime, SafeDateParm(AGrpExp11));
                                    Params.AddParam("Exp12", DbType.DateTime, SafeDateParm(AGrpExp12));
                                    Params.AddParam("Exp13", DbType.DateTime, SafeDateParm(AGrpExp13));
                                    Params.AddParam("Exp14", DbType.DateTime, SafeDateParm(AGrpExp14));
                                    Params.AddParam("Exp15", DbType.DateTime, SafeDateParm(AGrpExp15));
                                    Params.AddParam("Exp16", DbType.DateTime, SafeDateParm(AGrpExp16));

                                    // SendBadgesToPanels is passed through unchanged for the
                                    // procedure to act on.
                                    Params.AddParam("SendBadges", DbType.Boolean, pBatchModifyData.SendBadgesToPanels);

                                    // The call runs in pTransaction with CommandTimeOut. Params is
                                    // passed by ref so that output values such as RecsInserted can
                                    // be read afterwards.
                                    DBExecStoredProcInOutExtended("ca_sp_InsertBadgeAccess", ref Params, pDb, CommandTimeOut, pTransaction);

                                    // A missing RecsInserted entry adds nothing. A present one is
                                    // converted with Convert.ToInt64 and added to the total.
                                    QueryParamObj p = Params.Item("RecsInserted");
                                    if (p != null) badgesInserted += Convert.ToInt64(p.ParamValue);
                                }
                               

                            }
                        }
                        else ErrString = "No Badges have matching criteria were found. No Records Stored";
                    }

                }
                catch (Exception ex)
                {
                    // The full error goes to the event log, and also to Log when one is
                    // configured. The exception is then rethrown to the caller.
                    VelriRex.InfoLogger.Logger.LogToEventLog("BatchModify error " + Environment.NewLine + ExceptionHelper.GetFullErrorMessage(ex), System.Diagnostics.EventLogEntryType.Error);
                    if (Log != null) Log.ErrorFormat("InsertBadgeAccess() Error: {0}", ex);
                    throw;
                    
                }
            }

            // The total counts what the procedure reported, not the number of badges selected.
            return badgesInserted ;
        }

       /// <summary>
       /// Returns null for DateTime.MinValue and the boxed date for any other value. This lets "not
       /// set" reach a SQL parameter as null instead of as the minimum date.
       /// </summary>
       private static object SafeDateParm(DateTime dt)
        {
            object rt = null; // compensate for Null sql vars

            // Compare returns 0 only for an exact match. So 0001-01-01 00:00:00 gives null, while
            // 0001-01-01 00:00:01 is sent as a real date.
            if (!DateTime.Compare(dt, DateTime.MinValue).Equals(0))
            {
                rt = dt;
            }
            return rt;
        }
       

       /// <summary>
       /// Sets sixteen category flags on every selected badge by calling
       /// ca_sp_InsertBadgeCategories once per badge, and returns the sum of the RecsInserted
       /// values reported. Badges are chosen with GenerateSQLSelect, which also receives
       /// BadgeExists, and the same range-or-criteria test as InsertBadgeAccess. Unlike that
       /// method, nothing here is wrapped in a try, so exceptions reach the caller unlogged. There
       /// is no early return for an empty CategoriesParamList, and ErrString is never set.
       /// Committing or rolling back pTransaction is left to the caller.
       /// </summary>
       private long InsertBadgeCategories(BatchModifyData pBatchModifyData,Database pDb, DbTransaction pTransaction, DataSet BadgeExists = null)

       {

           // -1 means "leave this category unchanged"; 1 sets it and 0 clears it. The variables
           // sit outside the badge loop, but each pass refills them from the same list, so every
           // badge receives the same values.
           int newCat1 = -1;
           int newCat2 = -1;
           int newCat3 = -1;
           int newCat4 = -1;
           int newCat5 = -1;
           int newCat6 = -1;
           int newCat7 = -1;
           int newCat8 = -1;
           int newCat9 = -1;
           int newCat10 = -1;
           int newCat11 = -1;
           int newCat12 = -1;
           int newCat13 = -1;
           int newCat14 = -1;
           int newCat15 = -1;
           int newCat16 = -1;

           // Receives the badge rows selected below. The rows are read from Tables[0].
           DataSet dstemp = new DataSet();

           long badgesInserted = 0;

           string sql = string.Empty;

           DbCommand cmd1 = null;
           string SQLCommand = null;
                  


                   // The SELECT text comes from GenerateSQLSelect, which is given BadgeExists. An
                   // empty result leaves cmd1 null, and the method then returns 0.
                   SQLCommand = GenerateSQLSelect(pBatchModifyData, false, false, BadgeExists, false);


                   if (!String.IsNullOrEmpty(SQLCommand))
                   {

                       cmd1 = pDb.GetSqlStringCommand(SQLCommand);
                       
                       // PersonParamList is bound under its own names, while the criteria lists
                       // below use the "crit" prefix. No join parameters are bound here, matching
                       // the two false join flags passed above.
                       if (pBatchModifyData.PersonParamList != null)
                           {
                               foreach (QueryParamObj qp in pBatchModifyData.PersonParamList)
                               {
                                   pDb.AddInParameter(cmd1, qp.ParamName, qp.DBType, qp.ParamValue);
                               }
                           }
                       if (pBatchModifyData.PersonCritParamList != null)
                           {
                               foreach (QueryParamObj qp in pBatchModifyData.PersonCritParamList)
                               {
                                   pDb.AddInParameter(cmd1, "crit" + qp.ParamName, qp.DBType, qp.ParamValue);
                               }
                           }
                       if (pBatchModifyData.BadgeCritParamList != null)                       
                       {
                           foreach (QueryParamObj qp in pBatchModifyData.BadgeCritParamList)
                           {
                               pDb.AddInParameter(cmd1, "crit" + qp.ParamName, qp.DBType, qp.ParamValue);
                           }
                       }
                       

                       // The badge range is bound only when at least one bound is non-zero, as in
                       // InsertBadgeAccess.
                       if (pBatchModifyData.BadgeLow != 0 || pBatchModifyData.BadgeHigh != 0) 
                       {
                           pDb.AddInParameter(cmd1, "critBadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
                           pDb.AddInParameter(cmd1, "critBadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);
                       }

                       // When a "Facility" badge criterion exists it has already been bound as
                       // critFacility, so the batch Facility is added only when it is absent.
                       QueryParamObj qpf = pBatchModifyData.BadgeCritParamList.Item("Facility");
                       if (qpf == null) // need to add in facility parameter
                       {
                           pDb.AddInParameter(cmd1, "critFacility", DbType.Int32, pBatchModifyData.Facility);
                       }
                       
                   }

                   if (cmd1 != null)
                   {
                       // The SELECT runs inside pTransaction, so rows written earlier in the same
                       // transaction are visible to it.
                       db.LoadDataSet(cmd1, dstemp, "q", pTransaction);

                       // When no rows come back, nothing is inserted and 0 is returned, with no
                       // message stored.
                       if (Telratix.Common.MiscUtils.GotData(dstemp))
                       {
                           foreach (DataRow r in dstemp.Tables[0].Rows)  
                           {
                               long badgeno = Telratix.Common.MiscUtils.CheckInt64Null("badge", r);
                               int faci = Telratix.Common.MiscUtils.CheckIntNull("facility", r); ;
                               bool TooMany1;
                               // Same selection rule as InsertBadgeAccess. For example, with a
                               // range of 100 to 200, badge 250 is processed only if some criteria
                               // list is non-empty.
                               TooMany1 = (pBatchModifyData.BadgeLow + pBatchModifyData.BadgeHigh).Equals(0);
                               if (!TooMany1)
                               {
                                   TooMany1 = (badgeno >= pBatchModifyData.BadgeLow && badgeno <= pBatchModifyData.BadgeHigh); // if badge is in range do 
                                   if (!TooMany1)
                                   {
                                       TooMany1 = (pBatchModifyData.AccessCritParamList.Count > 0 || pBatchModifyData.BadgeCritParamList.Count > 0  || pBatchModifyData.PersonCritParamList.Count > 0  || pBatchModifyData.CategoriesParamList.Count > 0);
                                   }
                               }
                               if (TooMany1)
                               {
                                    // The category list is parsed inside the badge loop, so a bad
                                    // entry fails on the first selected badge. An empty list
                                    // leaves all sixteen at -1, and the procedure is still called
                                    // for each badge.
                                    int cat = 0;
                                    foreach (QueryParamObj qp in pBatchModifyData.CategoriesParamList)
                                    {

                                        // Here the whole ParamName is the category number, e.g.
                                        // "3". A name that is not an integer throws
                                        // FormatException, which reaches the caller. Numbers
                                        // outside 1 to 16 match no case.
                                        cat = Convert.ToInt32(qp.ParamName);
                                               
                                               switch (cat)
                                               {
                                                   case 1:
                                                       // For example, ParamName "3" with value true gives
                                                       // newCat3 = 1, false gives 0, and null gives -1. The
                                                       // same mapping holds for every case.
                                                       newCat1 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 2:
                                                       newCat2 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 3:
                                                       newCat3 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 4:
                                                       newCat4 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 5:
                                                       newCat5 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 6:
                                                       newCat6 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 7:
                                                       newCat7 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 8:
                                                       newCat8 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 9:
                                                       newCat9 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 10:
                                                       newCat10 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 11:
                                                       newCat11 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 12:
                                                       newCat12 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 13:
                                                       newCat13 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 14:
                                                       newCat14 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 15:
                                                       newCat15 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                                   case 16:
                                                       newCat16 = qp.ParamValue != null ? (Convert.ToBoolean(qp.ParamValue) ? 1 : 0) : -1 ;
                                                       break;
                                               }
                               }

                                
                                   // A fresh parameter list for each badge. BadgeLo and BadgeHi
                                   // both set to the badge number limit the call to that one
                                   // badge.
                                   QueryParamList Params = new QueryParamList();
                                   Params.AddParam("BadgeLo", DbType.Int64, badgeno); 
                                   Params.AddParam("BadgeHi", DbType.Int64, badgeno);
                                   // Facility and NewFacility are sent as Int64 here. NewFacility
                                   // takes the batch Facility only when IncludeFaility is set,
                                   // otherwise the badge's own facility.
                                   Params.AddParam("Facility", DbType.Int64, faci);
                                   Params.AddParam("NewFacility", DbType.Int64, pBatchModifyData.IncludeFaility ? pBatchModifyData.Facility : faci);
                                   // Every call gets Guid.Empty as caObjectID, unlike the new Guid
                                   // per badge in InsertBadgeAccess.
                                   Params.AddParam("caObjectID", DbType.Guid, Guid.Empty);
                                   Params.AddParam("OperatorID", DbType.Guid, pBatchModifyData.OperatorId);
                                   // The 0 is only a starting value; the reported count is read
                                   // back after the call.
                                   Params.AddParam("RecsInserted", DbType.Int64, 0);

                                   // All sixteen category values are always sent, with -1 for
                                   // categories the batch leaves alone.
                                   Params.AddParam("Cat1",DbType.Int32, newCat1);
                                   Params.AddParam("Cat2",DbType.Int32, newCat2);
                                   Params.AddParam("Cat3",DbType.Int32, newCat3);
                                   Params.AddParam("Cat4",DbType.Int32, newCat4);
                                   Params.AddParam("Cat5",DbType.Int32, newCat5);
                                   Params.AddParam("Cat6",DbType.Int32, newCat6);
                                   Params.AddParam("Cat7",DbType.Int32, newCat7);
                                   Params.AddParam("Cat8",DbType.Int32, newCat8);
                                   Params.AddParam("Cat9",DbType.Int32, newCat9);
                                   Params.AddParam("Cat10", DbType.Int32, newCat10);
                                   Params.AddParam("Cat11", DbType.Int32, newCat11);
                                   Params.AddParam("Cat12", DbType.Int32, newCat12);
                                   Params.AddParam("Cat13", DbType.Int32, newCat13);
                                   Params.AddParam("Cat14", DbType.Int32, newCat14);
                                   Params.AddParam("Cat15", DbType.Int32, newCat15);
                                   Params.AddParam("Cat16", DbType.Int32, newCat16);
                                   Params.AddParam("SendBadges", DbType.Boolean, pBatchModifyData.SendBadgesToPanels);

                                   // Runs in pTransaction with CommandTimeOut. Params is passed by
                                   // ref so RecsInserted can be read back, and any exception
                                   // propagates without being logged here.
                                   DBExecStoredProcInOutExtended("ca_sp_InsertBadgeCategories", ref Params, pDb, CommandTimeOut, pTransaction);

                                   QueryParamObj p = Params.Item("RecsInserted");
                                   // A missing RecsInserted entry adds nothing to the total.
                                   if (p != null) badgesInserted += Convert.ToInt64(p.ParamValue);



                           }


                           }
                       }
                   }
                
             


           // The sum of the reported RecsInserted values. It is 0 when no SQL was built, no badge
           // matched, or no badge passed the selection test.
           return badgesInserted;
       }

    }
}
