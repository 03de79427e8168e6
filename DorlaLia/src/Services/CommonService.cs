/*
 * Exposes access groups, partitions, badges, privileges, event posting, password changes and
 * system settings as async methods over a ca4Knet API object supplied to the constructor and
 * shared by every method. Each method runs its synchronous API call on the thread pool through
 * Task.Run, then turns the returned DataTable into model lists, a single row, a filtered table or
 * an anonymous settings object. Logging happens only when a logger exists and debug is enabled,
 * yet it writes at info level. The screen id list is the only other state, and only privilege
 * filtering reads it.
 */
using VelriRex.API;
using DorlaLia.Utility;
using VelriRex.Logging;
using DorlaLia.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Data.SqlTypes;
using static DorlaLia.Utility.Init;

namespace DorlaLia.Services
{
    public class CommonService {
        /// <summary>
        /// Static, so one logger serves all instances; every log call checks it for null first.
        /// </summary>
        private static readonly ILog Log = Logger.GetLogger("DorlaLia");
        private ca4Knet api;
        /// <summary>
        /// Screen ids whose privileges GetPrivilegesByRoleId keeps; rows for any other screen id
        /// are removed.
        /// </summary>
        private List<int> ScreenList = new List<int>() { 34, 35, 75, 76, 6, 15, 26, 23 };
        public CommonService(ca4Knet ap) => this.api = ap;
        public async Task<List<AccessGroup>> GetAccessgroups()
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: GetAccessgroups() --> started", new object[] { });
            }
            // The API call is synchronous, so Task.Run moves it off the caller's thread and the
            // await resumes here once the table is back.
            var dt = await Task.Run(() => api.GetAccessGroups());
            List<AccessGroup> list = new List<AccessGroup>();
            if (dt != null && dt.Rows.Count > 0)
            {
                // dt.Rows[0].Table is dt itself, so this walks every row of the returned table,
                // not just the first.
                foreach (DataRow dr in dt.Rows[0].Table.Rows)
                {
                    // DisplayMember goes through ToString, so a DBNull name becomes an empty
                    // string rather than null.
                    var id = Utility.Utility.parseDBInt(dr["ValueMember"]);
                    var name = dr["DisplayMember"].ToString();
                    list.Add(new AccessGroup { Name = name, Value = id });
                }
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: GetAccessgroups() Count: " + list.Count, new object[] { });

            }
            return list;
        }
        public async Task<List<Partition>> GetPartitionList()
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: GetPartitionList() --> started", new object[] { });
            }
            var dt = await Task.Run(() => api.GetAllPartitions());
            List<Partition> list = new List<Partition>();
            if (dt != null && dt.Rows.Count > 0)
            {
                // As in GetAccessgroups, this iterates all rows of dt; an empty or null table
                // yields an empty list.
                foreach (DataRow dr in dt.Rows[0].Table.Rows)
                {
                    // Each row needs PartitionID, PartitionName and DeviceType columns, or the
                    // indexer throws.
                    var id = Utility.Utility.parseDBGuid(dr["PartitionID"]);
                    var name = dr["PartitionName"].ToString();
                    var deviceType = Utility.Utility.parseDBInt(dr["DeviceType"]);
                    list.Add(new Partition { Id = id, Name = name, DeviceType = deviceType });
                }

            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: GetPartitionList()--> Count:  " + list.Count);
            }
            return list;
        }
        public async Task<bool> IsHavingPartition(PartitionCheckRequest partitionCheckRequest)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: IsHavingPartition()--> started..", new object[] { });

            }

            // The boolean comes straight from the API, with no further checks here.
            var result = await Task.Run(() => api.IsHavingPartition(partitionCheckRequest.currentOperatorId, partitionCheckRequest.ScreenDeviceType));
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: IsHavingPartition() --> result :{0}", new object[] { result });

            }


            return result;
        }
        public async Task<DataRow> GetAccessGroupForBadge(long badgeNo, int facilityNo)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: GetAccessGroupForBadge() --> BagdeNo: " + badgeNo + ", FacilityNo: " + facilityNo, new object[] { });

            }
            var dt = await Task.Run(() => api.GetAccessGroupForBadge(badgeNo, facilityNo));
            DataRow result = null;
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row is returned and any further rows are ignored; with no rows
                // the result stays null.
                result = dt.Rows[0].Table.Rows[0];
            }

            if (Log != null && Log.IsDebugEnabled)
            {
                // result may be null here, and that null is what gets serialized into the log
                // line.
                Log.InfoFormat("CommonService: GetAccessGroupForBadge() --> :  Result: " + Utility.Utility.convertToJSONString(result));
            }

            return result;
        }
        public async Task<DataTable> GetAllBadgesByPersonName(string firstName, string lastName)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: GetAllBadgesByPersonName()--> FirstName: " + firstName + ",  LastName" + lastName, new object[] { });

            }
            var tableAll = await Task.Run(() => api.GetAllBadgesByPersonName(firstName, lastName, ""));
            // DataTable.Select keeps only rows whose Enabled column is true; disabled badges never
            // reach the caller.
            DataRow[] rowsEnabled = tableAll.Select("Enabled= True");
            // Clone copies the schema without rows, and ImportRow copies each enabled row with its
            // values, so the returned table holds only enabled badges.
            DataTable tableEnabled = tableAll.Clone();
            foreach (DataRow row in rowsEnabled)
            {
                tableEnabled.ImportRow(row);
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: GetAllBadgesByPersonName()--> Count: " + tableEnabled.Rows.Count, new object[] { });

            }
            return tableEnabled;

        }
        public async Task<DataTable> GetPrivilegesByRoleId(Guid roleId)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: GetPrivilegesByRoleId()-->RoleId : " + roleId);
            }
            var dt = await Task.Run(() => api.GetAllPrivilegesByRoleId(roleId));
            // A row survives only if its ScreenId is in ScreenList and its ScreenObjectID is zero
            // or less. Example: ScreenId 34 with ScreenObjectID 0 is kept, ScreenId 34 with
            // ScreenObjectID 5 is removed, and ScreenId 10 is removed whatever its object id.
            if (dt.Rows.Count > 0)
            {
                // For rows in the Unchanged state, Delete only marks them as Deleted and leaves
                // them in the collection, so index i stays valid while the loop runs forward.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Convert.ToInt32 throws on a DBNull ScreenId or ScreenObjectID, so both
                    // columns must hold values.
                    if (ScreenList.Contains(Convert.ToInt32(dt.Rows[i]["ScreenId"])))
                    {
                        if (Convert.ToInt32(dt.Rows[i]["ScreenObjectID"]) > 0)
                            dt.Rows[i].Delete();
                    }
                    else
                        dt.Rows[i].Delete();
                }
                // AcceptChanges drops the rows marked Deleted, so Rows.Count and the returned
                // table reflect only the kept privileges.
                dt.AcceptChanges();
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: GetPrivilegesByRoleId()--> Count : " + dt.Rows.Count);
            }
            return dt;
        }
        public async Task<bool> PostEvent(PostEvent postEvent)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: PostEvent()--> postEvent: {0}", Utility.Utility.convertToJSONString(postEvent));
            }
            // Every field of postEvent is passed positionally in this order; the API's boolean is
            // returned unchanged.
            var result = await Task.Run(() => api.PostEvent(postEvent.aCat, postEvent.aClass, postEvent.aDescription, postEvent.aName, postEvent.PanelNo, postEvent.DeviceNo, postEvent.Badge, postEvent.Facility, postEvent.Status, postEvent.aPending, postEvent.aPriority, postEvent.aRespReq, postEvent.DeviceCaObjectID));
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: PostEvent()--> result: {0}", result);
            }
            return result;
        } 
        public async Task<bool> ChangePassword(ChangePassword changePassword)
        {
            // Stays false when the old-password login check fails, so no change is attempted in
            // that case.
            bool result = false;
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: ChangePassword()--> UserName: " + changePassword.userName);
            }
            // The old password is first checked through the static Ca4kAPITest.LogIn rather than
            // through the injected api; only on success is changeOperatorPassword called.
            if (Ca4kAPITest.LogIn(changePassword.userName, changePassword.oldPassword))
            {
                // Both the new and confirm passwords go to the API, and no comparison between them
                // happens in this method.
                result = await Task.Run(() => api.changeOperatorPassword(changePassword.userName, changePassword.oldPassword, changePassword.NewPassword, changePassword.ConfirmPassword));
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: ChangePassword()--> result: " + result.ToString());
            } 
            return result;
        }
        public async Task<object> GetSystemSettings()
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("CommonService: GetSystemSettings()---> Started", new object[] { });
            }
            var dt = await Task.Run(() => api.GetSystemSettings());
            object result = null;
            // With a null or empty table the method returns null, and callers must handle that.
            if (dt != null && dt.Rows.Count > 0)
            {
                var row = dt.Rows[0].Table.Rows[0];
                // An anonymous object is built from the first row; each value is the raw column
                // object and may be DBNull, and a missing column makes the indexer throw
                // ArgumentException.
                result = new
                {
                    useHoliday = row["useHoliday"],
                    useTELRATIXPermissions = row["useTELRATIXPermissions"],
                    useAlp = row["useAlp"],
                    sysBadgeLen = row["sysBadgeLen"],
                    tagType = row["tagType"],
                    useAPBAreas = row["useAPBAreas"],
                    useCatCounters = row["useCatCounters"],
                    useFacBadge = row["useFacBadge"],
                    hidePinCode = row["hidePinCode"],
                    hideSSN = row["hideSSN"],
                    autoAckPriority = row["autoAckPriority"],
                    useAutoAck = row["useAutoAck"],
                    usePIV = row["usePIV"],
                    useScripting = row["useScripting"],
                    useTELRATIX = row["useTELRATIX"],
                    badgeReIssueLevel = row["badgeReIssueLevel"],
                    respReqTz = row["respReqTz"],
                    lockdown = row["lockdown"],
                    useHostTz = row["useHostTz"],
                    keypadOption = row["keypadOption"],
                    printPriority = row["printPriority"],
                    printBySchedule = row["printBySchedule"],
                    passwordMinLength = row["passwordMinLength"],
                    passwordMaxLength = row["passwordMaxLength"],
                    passwordMinNonAlphaChars = row["passwordMinNonAlphaChars"],
                    passwordRegEx = row["passwordRegEx"],
                    useLDAPAuthentication = row["useLDAPAuthentication"],
                    useLDAPAuthorization = row["useLDAPAuthorization"],
                    useCustomMenu = row["useCustomMenu"],
                    ldapPath = row["ldapPath"],
                    useFacilityMaps = row["useFacilityMaps"],
                    useVideo = row["useVideo"],
                    broadcastValue = row["broadcastValue"],
                    apbResetPartition = row["apbResetPartition"],
                    enablePrivacySettings = row["enablePrivacySettings"],
                    deleteTransactionHistory = row["deleteTransactionHistory"],
                    privacyRecordDeletionTimeInDays = row["privacyRecordDeletionTimeInDays"],
                    enabledADUserIntegration = row["enabledADUserIntegration"],
                    adSyncInterval = row["adSyncInterval"],
                    adUserName = row["adUserName"],
                    adUserPassword = row["adUserPassword"],
                    AGCountPerBadge = row["AGCountPerBadge"]
                };
            }
            if (Log != null && Log.IsDebugEnabled)
            {
                // Only whether settings were found is logged, not their values.
                Log.InfoFormat("CommonService: GetSystemSettings() --> SystemSettings loaded: " + (result != null));

            }
            return result;
        }
    } 
}
