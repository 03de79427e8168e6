/*
 * Adds access groups, categories and user fields to a range of badges, skipping any badge already
 * listed in the modified dataset. Each of the three methods walks badge numbers from BadgeLow to
 * BadgeHigh inclusive. For each badge it checks the first table of dsModified for a row with that
 * badge and the facility taken from the badge criteria. For a badge with no such row, it runs a
 * stored procedure through DBExecStoredProcInOutExtended on the caller's pDb and pTransaction. The
 * counts returned in each call's RecsInserted output are added up and returned. None of the
 * methods commits or rolls back, so the caller owns the transaction.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using VelriRex.Logging;
using VelriRex.KnownObjects;
using System.Linq.Expressions;

namespace VelriRex.BL.ServerDataHandler
{
    public partial class BatchModifyHandler
    {
        private int _sysSettingPrivacy = -1;
        /// <summary>
        /// Modify badges from Create/Modify badges
        /// </summary>
        /// <param name="pBatchModifyData"></param>
        /// <param name="pDb"></param>
        /// <param name="pTransaction"></param>
        /// <param name="dsModified"></param>
        /// <returns></returns>
        private Int64 InsertBadgeAccessFromCreateModify(BatchModifyData pBatchModifyData, Database pDb, DbTransaction pTransaction, DataSet dsModified)
        {
            // Get data from pBatchModifyData.
            Int64 modifiedRecords = 0;
            // An empty AccessParamList skips all parsing and database work, and the method returns
            // 0. Past this check the list is known to be non-empty, which the per-badge test below
            // relies on.
            if (pBatchModifyData.AccessParamList.Count > 0)
            {
                // Sixteen access-group slots start at -1 and keep that value unless a matching
                // parameter sets them. They are sent as AG1..AG16 on every call, so -1 reaches the
                // procedure for each slot the user did not pick.
                int accessGroupId1 = -1;
                int accessGroupId2 = -1;
                int accessGroupId3 = -1;
                int accessGroupId4 = -1;
                int accessGroupId5 = -1;
                int accessGroupId6 = -1;
                int accessGroupId7 = -1;
                int accessGroupId8 = -1;
                int accessGroupId9 = -1;
                int accessGroupId10 = -1;
                int accessGroupId11 = -1;
                int accessGroupId12 = -1;
                int accessGroupId13 = -1;
                int accessGroupId14 = -1;
                int accessGroupId15 = -1;
                int accessGroupId16 = -1;
                // Activation and expiration dates start at DateTime.MinValue and are passed
                // through SafeDateParm before binding, whether or not a parameter set them.
                DateTime accessActDate1 = DateTime.MinValue;
                DateTime accessActDate2 = DateTime.MinValue;
                DateTime accessActDate3 = DateTime.MinValue;
                DateTime accessActDate4 = DateTime.MinValue;
                DateTime accessActDate5 = DateTime.MinValue;
                DateTime accessActDate6 = DateTime.MinValue;
                DateTime accessActDate7 = DateTime.MinValue;
                DateTime accessActDate8 = DateTime.MinValue;
                DateTime accessActDate9 = DateTime.MinValue;
                DateTime accessActDate10 = DateTime.MinValue;
                DateTime accessActDate11 = DateTime.MinValue;
                DateTime accessActDate12 = DateTime.MinValue;
                DateTime accessActDate13 = DateTime.MinValue;
                DateTime accessActDate14 = DateTime.MinValue;
                DateTime accessActDate15 = DateTime.MinValue;
                DateTime accessActDate16 = DateTime.MinValue;
                DateTime accessExpDate1 = DateTime.MinValue;
                DateTime accessExpDate2 = DateTime.MinValue;
                DateTime accessExpDate3 = DateTime.MinValue;
                DateTime accessExpDate4 = DateTime.MinValue;
                DateTime accessExpDate5 = DateTime.MinValue;
                DateTime accessExpDate6 = DateTime.MinValue;
                DateTime accessExpDate7 = DateTime.MinValue;
                DateTime accessExpDate8 = DateTime.MinValue;
                DateTime accessExpDate9 = DateTime.MinValue;
                DateTime accessExpDate10 = DateTime.MinValue;
                DateTime accessExpDate11 = DateTime.MinValue;
                DateTime accessExpDate12 = DateTime.MinValue;
                DateTime accessExpDate13 = DateTime.MinValue;
                DateTime accessExpDate14 = DateTime.MinValue;
                DateTime accessExpDate15 = DateTime.MinValue;
                DateTime accessExpDate16 = DateTime.MinValue;

                // Parameter names carry their slot number as a suffix. Each name is tested against
                // all three prefixes in turn, and no prefix contains another, so a name fills at
                // most one kind of slot.
                foreach (QueryParamObj queryParamObj in pBatchModifyData.AccessParamList)
                {
                    string queryParamName = queryParamObj.ParamName;
                    // For "AGroupNo3", removing the prefix leaves "3", which becomes slot 3. If
                    // the rest of the name is not an integer, Convert.ToInt32 throws a
                    // FormatException. That happens before the try block below, so this method
                    // does not log it.
                    if (queryParamName.Contains("AGroupNo"))
                    {
                        int accessIndex = Convert.ToInt32(queryParamName.Replace("AGroupNo", ""));
                        // A null value leaves the slot at -1 even though the name was recognised.
                        if (queryParamObj.ParamValue != null)
                        {
                            // Only indexes 1 to 16 are handled, and any other number is silently
                            // ignored. If two parameters name the same index, the later one in the
                            // list wins.
                            switch (accessIndex)
                            {
                                case 1:
                                    accessGroupId1 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 2:
                                    accessGroupId2 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 3:
                                    accessGroupId3 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 4:
                                    accessGroupId4 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 5:
                                    accessGroupId5 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 6:
                                    accessGroupId6 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 7:
                                    accessGroupId7 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 8:
                                    accessGroupId8 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 9:
                                    accessGroupId9 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 10:
                                    accessGroupId10 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 11:
                                    accessGroupId11 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 12:
                                    accessGroupId12 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 13:
                                    accessGroupId13 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 14:
                                    accessGroupId14 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 15:
                                    accessGroupId15 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                                case 16:
                                    accessGroupId16 = Convert.ToInt32(queryParamObj.ParamValue);
                                    break;
                            }
                        }
                    }

                    // Activation dates follow the same pattern as group numbers. The suffix after
                    // "AGroupActivationDate" picks the slot, and the value goes through
                    // Convert.ToDateTime.
                    if (queryParamName.Contains("AGroupActivationDate"))
                    {
                        // A name such as "AGroupActivationDate12" gives slot 12. A non-numeric
                        // suffix throws here, outside the logging block.
                        int accessIndex = Convert.ToInt32(queryParamName.Replace("AGroupActivationDate", ""));
                        if (queryParamObj.ParamValue != null)
                        {
                            switch (accessIndex)
                            {
                                case 1:
                                    accessActDate1 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 2:
                                    accessActDate2 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 3:
                                    accessActDate3 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 4:
                                    accessActDate4 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 5:
                                    accessActDate5 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 6:
                                    accessActDate6 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 7:
                                    accessActDate7 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 8:
                                    accessActDate8 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 9:
                                    accessActDate9 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 10:
                                    accessActDate10 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 11:
                                    accessActDate11 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 12:
                                    accessActDate12 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 13:
                                    accessActDate13 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 14:
                                    accessActDate14 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 15:
                                    accessActDate15 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 16:
                                    accessActDate16 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                            }
                        }
                    }

                    // Expiration dates are filled the same way from names ending in an index after
                    // "AGroupExpirationDate".
                    if (queryParamName.Contains("AGroupExpirationDate"))
                    {
                        int accessIndex = Convert.ToInt32(queryParamName.Replace("AGroupExpirationDate", ""));
                        if (queryParamObj.ParamValue != null)
                        {
                            switch (accessIndex)
                            {
                                case 1:
                                    accessExpDate1 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 2:
                                    accessExpDate2 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 3:
                                    accessExpDate3 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 4:
                                    accessExpDate4 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 5:
                                    accessExpDate5 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 6:
                                    accessExpDate6 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 7:
                                    accessExpDate7 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 8:
                                    accessExpDate8 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 9:
                                    accessExpDate9 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 10:
                                    accessExpDate10 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 11:
                                    accessExpDate11 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 12:
                                    accessExpDate12 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 13:
                                    accessExpDate13 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 14:
                                    accessExpDate14 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 15:
                                    accessExpDate15 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                                case 16:
                                    accessExpDate16 = Convert.ToDateTime(queryParamObj.ParamValue);
                                    break;
                            }
                        }
                    }
                }

                // Any failure inside the badge loop is logged and rethrown to the caller. Badges
                // already inserted in pTransaction stay in that transaction.
                try
                {
                    // work with a range of cards to insert if cards are selected else single card access is assigned
                    int facilityCode = pBatchModifyData.Facility;
                    // The facility used to find already-modified badges comes from the badge
                    // criteria, not from pBatchModifyData.Facility. It stays -1 when the criteria
                    // list is null or has no "facility" entry. If several entries match, the last
                    // one wins.
                    int callariaFacility = -1;
                    if (pBatchModifyData.BadgeCritParamList != null)
                    {
                        foreach (QueryParamObj criteria in pBatchModifyData.BadgeCritParamList)
                        {
                            if (criteria.ParamName == "facility")
                                callariaFacility = Convert.ToInt32(criteria.ParamValue);
                        }
                    }
                    // badgeNumber always equals BadgeLow plus counter, because it is incremented
                    // at the end of every pass, skipped badges included.
                    long badgeNumber = pBatchModifyData.BadgeLow;
                    // For example, BadgeLow 100 and BadgeHigh 102 give 2 here, and the loop below
                    // runs for badges 100, 101 and 102.
                    long totalBadgeCount = pBatchModifyData.BadgeHigh - pBatchModifyData.BadgeLow;

                    // The bound is inclusive, so the loop runs BadgeHigh − BadgeLow + 1 times. If
                    // BadgeHigh is below BadgeLow the count is negative and no badge is processed.
                    // If both are 0, badge 0 is processed once.
                    for (long counter = 0; counter <= totalBadgeCount; counter++)
                    {
                        // filter the modified dataset which has access
                        var badgeModify = from r in dsModified.Tables[0].AsEnumerable()
                                          where r.Field<Int64>("Badge") == badgeNumber &&
                                                r.Field<int>("Facility") == callariaFacility
                                          select r.Field<Int64>("Badge");

                        // Count() runs the deferred query, scanning every row of
                        // dsModified.Tables[0] for each badge. Field<T> throws if a Badge or
                        // Facility cell holds DBNull or a different type. Because the list was
                        // checked as non-empty above, the first half of this test always holds
                        // here, so a badge gets a call only when no matching row exists.
                        if ((pBatchModifyData.BadgeLow + pBatchModifyData.BadgeHigh == 0 || pBatchModifyData.AccessParamList.Count > 0)
                            && badgeModify.Count() <= 0)
                        {
                            // The update query does not assign default values
                            // therefore we need to supply them if no value is chosen by the users
                            QueryParamList paramList = new QueryParamList();
                            // BadgeLo and BadgeHi are the same number, so each call covers exactly
                            // one badge.
                            paramList.AddParam("BadgeLo", DbType.Int64, badgeNumber);
                            paramList.AddParam("BadgeHi", DbType.Int64, badgeNumber);
                            // Both Facility and NewFacility take pBatchModifyData.Facility, not
                            // the criteria facility used in the lookup above.
                            paramList.AddParam("Facility", DbType.Int32, facilityCode);
                            paramList.AddParam("NewFacility", DbType.Int32, facilityCode);
                            // caObjectID is always bound to Guid.Empty in this call.
                            paramList.AddParam("caObjectID", DbType.Guid, Guid.Empty);
                            paramList.AddParam("OperatorID", DbType.Guid, pBatchModifyData.OperatorId);
                            // RecsInserted is seeded with 0 and read back after the call.
                            // DBExecStoredProcInOutExtended takes the list by ref so the output
                            // value can come back through it.
                            paramList.AddParam("RecsInserted", DbType.Int64, 0);
                            // Every slot is always bound, whether or not the user chose it, so the
                            // procedure sees all sixteen groups on each call.
                            paramList.AddParam("AG1", DbType.Int32, accessGroupId1);
                            paramList.AddParam("AG2", DbType.Int32, accessGroupId2);
                            paramList.AddParam("AG3", DbType.Int32, accessGroupId3);
                            paramList.AddParam("AG4", DbType.Int32, accessGroupId4);
                            paramList.AddParam("AG5", DbType.Int32, accessGroupId5);
                            paramList.AddParam("AG6", DbType.Int32, accessGroupId6);
                            paramList.AddParam("AG7", DbType.Int32, accessGroupId7);
                            paramList.AddParam("AG8", DbType.Int32, accessGroupId8);
                            paramList.AddParam("AG9", DbType.Int32, accessGroupId9);
                            paramList.AddParam("AG10", DbType.Int32, accessGroupId10);
                            paramList.AddParam("AG11", DbType.Int32, accessGroupId11);
                            paramList.AddParam("AG12", DbType.Int32, accessGroupId12);
                            paramList.AddParam("AG13", DbType.Int32, accessGroupId13);
                            paramList.AddParam("AG14", DbType.Int32, accessGroupId14);
                            paramList.AddParam("AG15", DbType.Int32, accessGroupId15);
                            paramList.AddParam("AG16", DbType.Int32, accessGroupId16);
                            // Each activation and expiration slot, including untouched MinValue
                            // ones, goes through SafeDateParm before binding.
                            paramList.AddParam("Act1", DbType.DateTime, SafeDateParm(accessActDate1));
                            paramList.AddParam("Act2", DbType.DateTime, SafeDateParm(accessActDate2));
                            paramList.AddParam("Act3", DbType.DateTime, SafeDateParm(accessActDate3));
                            paramList.AddParam("Act4", DbType.DateTime, SafeDateParm(accessActDate4));
                            paramList.AddParam("Act5", DbType.DateTime, SafeDateParm(accessActDate5));
                            paramList.AddParam("Act6", DbType.DateTime, SafeDateParm(accessActDate6));
                            paramList.AddParam("Act7", DbType.DateTime, SafeDateParm(accessActDate7));
                            paramList.AddParam("Act8", DbType.DateTime, SafeDateParm(accessActDate8));
                            paramList.AddParam("Act9", DbType.DateTime, SafeDateParm(accessActDate9));
                            paramList.AddParam("Act10", DbType.DateTime, SafeDateParm(accessActDate10));
                            paramList.AddParam("Act11", DbType.DateTime, SafeDateParm(accessActDate11));
                            paramList.AddParam("Act12", DbType.DateTime, SafeDateParm(accessActDate12));
                            paramList.AddParam("Act13", DbType.DateTime, SafeDateParm(accessActDate13));
                            paramList.AddParam("Act14", DbType.DateTime, SafeDateParm(accessActDate14));
                            paramList.AddParam("Act15", DbType.DateTime, SafeDateParm(accessActDate15));
                            paramList.AddParam("Act16", DbType.DateTime, SafeDateParm(accessActDate16));
                            paramList.AddParam("Exp1", DbType.DateTime, SafeDateParm(accessExpDate1));
                            paramList.AddParam("Exp2", DbType.DateTime, SafeDateParm(accessExpDate2));
                            paramList.AddParam("Exp3", DbType.DateTime, SafeDateParm(accessExpDate3));
                            paramList.AddParam("Exp4", DbType.DateTime, SafeDateParm(accessExpDate4));
                            paramList.AddParam("Exp5", DbType.DateTime, SafeDateParm(accessExpDate5));
                            paramList.AddParam("Exp6", DbType.DateTime, SafeDateParm(accessExpDate6));
                            paramList.AddParam("Exp7", DbType.DateTime, SafeDateParm(accessExpDate7));
                            paramList.AddParam("Exp8", DbType.DateTime, SafeDateParm(accessExpDate8));
                            paramList.AddParam("Exp9", DbType.DateTime, SafeDateParm(accessExpDate9));
                            paramList.AddParam("Exp10", DbType.DateTime, SafeDateParm(accessExpDate10));
                            paramList.AddParam("Exp11", DbType.DateTime, SafeDateParm(accessExpDate11));
                            paramList.AddParam("Exp12", DbType.DateTime, SafeDateParm(accessExpDate12));
                            paramList.AddParam("Exp13", DbType.DateTime, SafeDateParm(accessExpDate13));
                            paramList.AddParam("Exp14", DbType.DateTime, SafeDateParm(accessExpDate14));
                            paramList.AddParam("Exp15", DbType.DateTime, SafeDateParm(accessExpDate15));
                            paramList.AddParam("Exp16", DbType.DateTime, SafeDateParm(accessExpDate16));
                            // The same SendBadgesToPanels flag is passed on every call in the
                            // batch.
                            paramList.AddParam("SendBadges", DbType.Boolean, pBatchModifyData.SendBadgesToPanels);

                            // The call runs inside pTransaction with CommandTimeOut, so rows from
                            // earlier badges in the loop are visible to later calls in the same
                            // transaction.
                            DBExecStoredProcInOutExtended("ca_sp_InsertBadgeAccess", ref paramList, pDb, CommandTimeOut, pTransaction);
                            QueryParamObj queryParam;
                            // If the output parameter is not found, this badge adds nothing to the
                            // total and no error is raised.
                            queryParam = paramList.Item("RecsInserted");
                            if (queryParam != null)
                            {
                                modifiedRecords += Convert.ToInt64(queryParam.ParamValue);
                            }
                        }
                        // The increment sits outside the if, so skipped badges still advance the
                        // badge number.
                        badgeNumber++;
                    }
                }
                catch (Exception exc)
                {
                    // The full message from ExceptionHelper goes to the Windows event log. The
                    // exception itself also goes to the class logger when one exists.
                    InfoLogger.Logger.LogToEventLog("BatchModify error " + Environment.NewLine + ExceptionHelper.GetFullErrorMessage(exc), System.Diagnostics.EventLogEntryType.Error);
                    if (Log != null) Log.ErrorFormat("InsertBadgeAccess() Error: {0}", exc);
                    // Using a bare throw keeps the original stack trace for the caller, which is
                    // left to decide what happens to the transaction.
                    throw;
                }
            }
            // The total is 0 when AccessParamList is empty or when every badge is skipped.
            return modifiedRecords;
        }

        /// <summary>
        /// Modify BadgeCategories from Create/Modify badges
        /// </summary>
        /// <param name="pBatchModifyData"></param>
        /// <param name="pDb"></param>
        /// <param name="dsModified"></param>
        /// <param name="pTransaction"></param>
        /// <returns></returns>
        private Int64 InsertBadgeCategoriesFromCreateModify(BatchModifyData pBatchModifyData, Database pDb, DataSet dsModified, DbTransaction pTransaction)
        {
            // Sixteen category slots are set to -1 (no value), 1 (true) or 0 (false), and each is
            // sent as Cat1..Cat16. They are declared outside the badge loop, so each slot keeps
            // its last value from one badge to the next.
            int category1 = -1;
            int category2 = -1;
            int category3 = -1;
            int category4 = -1;
            int category5 = -1;
            int category6 = -1;
            int category7 = -1;
            int category8 = -1;
            int category9 = -1;
            int category10 = -1;
            int category11 = -1;
            int category12 = -1;
            int category13 = -1;
            int category14 = -1;
            int category15 = -1;
            int category16 = -1;
            DataSet ds = new DataSet();
            Int64 modifiedRecords = 0;

            // facilityCode is what gets bound to the procedure, while callariaFacility, taken from
            // the criteria, is used only to find badges in dsModified.
            int facilityCode = pBatchModifyData.Facility;
            // callariaFacility stays -1 when there are no criteria or no "facility" entry. If
            // several entries exist, the last one is used.
            int callariaFacility = -1;
            if (pBatchModifyData.BadgeCritParamList != null)
            {
                foreach (QueryParamObj criteria in pBatchModifyData.BadgeCritParamList)
                {
                    if (criteria.ParamName == "facility")
                        callariaFacility = Convert.ToInt32(criteria.ParamValue);
                }
            }
            // BadgeLow 5 and BadgeHigh 5 give 0 here, and the loop runs once for badge 5.
            long totalBadgeCount = pBatchModifyData.BadgeHigh - pBatchModifyData.BadgeLow;
            long badgeNumber = pBatchModifyData.BadgeLow;

            // The loop includes both ends. If BadgeHigh is below BadgeLow, nothing runs and the
            // method returns 0.
            for (long counter = 0; counter <= totalBadgeCount; counter++)
            {
                var badgeModify = from r in dsModified.Tables[0].AsEnumerable()
                                  where r.Field<Int64>("Badge") == badgeNumber &&
                                        r.Field<int>("Facility") == callariaFacility
                                  select r.Field<Int64>("Badge");

                // Unlike the access method, this method has no earlier non-empty check. An empty
                // CategoriesParamList still sends one call per unmatched badge when BadgeLow +
                // BadgeHigh is 0, for example when both are 0, and every Cat value is then -1.
                if ((pBatchModifyData.BadgeLow + pBatchModifyData.BadgeHigh == 0 || pBatchModifyData.CategoriesParamList.Count > 0)
                    && badgeModify.Count() <= 0)
                {
                    int queryParamName = 0;
                    // The category list is parsed again for each badge that gets a call. It does
                    // not change during the loop, so every badge gets the same values.
                    foreach (QueryParamObj queryParamObj in pBatchModifyData.CategoriesParamList)
                    {
                        // Here the parameter name itself is the slot number, such as "7". A
                        // non-numeric name throws a FormatException, and this method has no catch,
                        // so the exception goes straight to the caller.
                        queryParamName = Convert.ToInt32(queryParamObj.ParamName);
                        // A value of true gives 1, false gives 0, and null gives -1. For example,
                        // name "3" with value "true" sets category3 to 1. Numbers outside 1 to 16
                        // match no case and are ignored. A later duplicate overwrites an earlier
                        // one.
                        switch (queryParamName)
                        {
                            case 1:
                                category1 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 2:
                                category2 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 3:
                                category3 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 4:
                                category4 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 5:
                                category5 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 6:
                                category6 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 7:
                                category7 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 8:
                                category8 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 9:
                                category9 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 10:
                                category10 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 11:
                                category11 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 12:
                                category12 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 13:
                                category13 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 14:
                                category14 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 15:
                                category15 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                            case 16:
                                category16 = (queryParamObj.ParamValue != null) ?
                                     (Convert.ToBoolean(queryParamObj.ParamValue) ? 1 : 0) : -1;
                                break;
                        }
                    }
                    QueryParamList paramList = new QueryParamList();
                    // As with access, BadgeLo equals BadgeHi, so each call covers one badge.
                    paramList.AddParam("BadgeLo", DbType.Int64, badgeNumber);
                    paramList.AddParam("BadgeHi", DbType.Int64, badgeNumber);
                    paramList.AddParam("Facility", DbType.Int64, facilityCode);
                    paramList.AddParam("NewFacility", DbType.Int64, facilityCode);
                    paramList.AddParam("caObjectID", DbType.Guid, Guid.Empty);
                    paramList.AddParam("OperatorID", DbType.Guid, pBatchModifyData.OperatorId);
                    // RecsInserted is read back after the call and added to the running total.
                    paramList.AddParam("RecsInserted", DbType.Int64, 0);
                    // All sixteen categories are always bound, so slots the user left unset reach
                    // the procedure as -1.
                    paramList.AddParam("Cat1", DbType.Int32, category1);
                    paramList.AddParam("Cat2", DbType.Int32, category2);
                    paramList.AddParam("Cat3", DbType.Int32, category3);
                    paramList.AddParam("Cat4", DbType.Int32, category4);
                    paramList.AddParam("Cat5", DbType.Int32, category5);
                    paramList.AddParam("Cat6", DbType.Int32, category6);
                    paramList.AddParam("Cat7", DbType.Int32, category7);
                    paramList.AddParam("Cat8", DbType.Int32, category8);
                    paramList.AddParam("Cat9", DbType.Int32, category9);
                    paramList.AddParam("Cat10", DbType.Int32, category10);
                    paramList.AddParam("Cat11", DbType.Int32, category11);
                    paramList.AddParam("Cat12", DbType.Int32, category12);
                    paramList.AddParam("Cat13", DbType.Int32, category13);
                    paramList.AddParam("Cat14", DbType.Int32, category14);
                    paramList.AddParam("Cat15", DbType.Int32, category15);
                    paramList.AddParam("Cat16", DbType.Int32, category16);
                    paramList.AddParam("SendBadges", DbType.Boolean, pBatchModifyData.SendBadgesToPanels);

                    // The call uses the caller's transaction and command timeout and receives the
                    // list by ref so it can return the output value.
                    DBExecStoredProcInOutExtended("ca_sp_InsertBadgeCategories", ref paramList, pDb, CommandTimeOut, pTransaction);
                    QueryParamObj queryParam;
                    // A missing RecsInserted entry adds nothing to the total.
                    queryParam = paramList.Item("RecsInserted");
                    if (queryParam != null)
                    {
                        modifiedRecords += Convert.ToInt64(queryParam.ParamValue);
                    }
                }
                // The badge number moves on whether or not this badge was sent.
                badgeNumber++;
            }
            // The total is 0 when the range is empty, when every badge is skipped, or when no call
            // reports inserted rows.
            return modifiedRecords;
        }

        /// <summary>
        /// Modify UserFields from Create/Modify badges
        /// </summary>
        /// <param name="pBatchModifyData"></param>
        /// <param name="pDb"></param>
        /// <param name="dsModified"></param>
        /// <param name="pTransaction"></param>
        /// <returns></returns>
        private Int64 InsertUserFieldsFromCreateModify(BatchModifyData pBatchModifyData, Database pDb, DataSet dsModified, DbTransaction pTransaction)
        {
            DataSet ds = new DataSet();
            Int64 modifiedRecords = 0;

            // The procedure receives pBatchModifyData.Facility, while the lookup below uses the
            // facility from the criteria, or -1 if there is none.
            int facilityCode = pBatchModifyData.Facility;
            int callariaFacility = -1;
            if (pBatchModifyData.BadgeCritParamList != null)
            {
                foreach (QueryParamObj criteria in pBatchModifyData.BadgeCritParamList)
                {
                    if (criteria.ParamName == "facility")
                        callariaFacility = Convert.ToInt32(criteria.ParamValue);
                }
            }
            // For BadgeLow 10 and BadgeHigh 12, this gives 2, and badges 10, 11 and 12 are
            // visited.
            long totalBadgeCount = pBatchModifyData.BadgeHigh - pBatchModifyData.BadgeLow;
            long badgeNumber = pBatchModifyData.BadgeLow;

            // The bound is inclusive. A reversed range runs no passes.
            for (long counter = 0; counter <= totalBadgeCount; counter++)
            {
                var badgeModify = from r in dsModified.Tables[0].AsEnumerable()
                                  where r.Field<Int64>("Badge") == badgeNumber &&
                                        r.Field<int>("Facility") == callariaFacility
                                  select r.Field<Int64>("Badge");

                // The outer test can pass when BadgeLow + BadgeHigh is 0, but the foreach below is
                // what produces calls. An empty CustomParamList therefore sends nothing in any
                // case.
                if ((pBatchModifyData.BadgeLow + pBatchModifyData.BadgeHigh == 0 || pBatchModifyData.CustomParamList.Count > 0)
                    && badgeModify.Count() <= 0)
                {
                    // One call is made per field per badge. For example, 3 unmatched badges with 2
                    // fields make 6 calls, each adding its own RecsInserted.
                    foreach (QueryParamObj queryParamObj in pBatchModifyData.CustomParamList)
                    {
                        // A fresh parameter list is built for each call so the output parameter
                        // from one call does not carry into the next.
                        QueryParamList paramList = new QueryParamList();
                        paramList.AddParam("BadgeLo", DbType.Int64, badgeNumber);
                        paramList.AddParam("BadgeHi", DbType.Int64, badgeNumber);
                        paramList.AddParam("Facility", DbType.Int32, facilityCode);
                        paramList.AddParam("RecsInserted", DbType.Int64, 0);
                        // The user-field id comes from the parameter's value. Its name is not read
                        // here.
                        paramList.AddParam("UserFieldID", DbType.Int32, queryParamObj.ParamValue);

                        // Every call shares the caller's transaction and command timeout.
                        DBExecStoredProcInOutExtended("ca_sp_InsertUserFields", ref paramList, pDb, CommandTimeOut, pTransaction);
                        QueryParamObj queryParam;
                        // If the output parameter is absent, that call adds nothing to the total.
                        queryParam = paramList.Item("RecsInserted");
                        if (queryParam != null)
                        {
                            modifiedRecords += Convert.ToInt64(queryParam.ParamValue);
                        }
                    }
                }
                // The increment happens for every badge, including skipped ones, so the badge
                // number stays equal to BadgeLow plus counter.
                badgeNumber++;
            }
            // The result is the sum of RecsInserted across all badges and fields, or 0 if no call
            // ran.
            return modifiedRecords;
        }

        /// <summary>
        /// This delegate has the same parameters as the DBExecStoredProcInOutExtended calls above:
        /// procedure name, parameter list by ref, database, timeout and transaction.
        /// </summary>
        public delegate void DBExecStoredProcInOutExtendedType(string storedProcName, ref QueryParamList spParams, Database db, int pCommandTimeOut, DbTransaction pTransaction);
        /// <summary>
        /// This delegate maps one parameter name string to another string.
        /// </summary>
        public delegate string DBNeutralParmType(string pParmName);

        /// <summary>
        /// One logger is created per type and shared by every instance. The catch block in the
        /// access method still checks it for null before writing.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger<BatchModifyHandler>();
    }
}
