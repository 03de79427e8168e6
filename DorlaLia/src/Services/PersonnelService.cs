/*
 * Reads personnel and badge records through the injected ca4Knet client, turns its DataTable
 * results into model objects, and sends badge create, change and enable requests back through it.
 * Each read method fetches a table from the client, usually on a thread-pool task, then maps each
 * row column by column into a Personnel, SinlgePersonView or BadgeInfo. The list reads share
 * GetPersonnelList for that mapping. PersonnelList and SinglePersonnel instead filter with
 * DataTable.Select and repeat the mapping inline. Crud makes two client calls in order, the badge
 * operation and then an enable step only if the first succeeded, and reports failure as a string.
 */
using VelriRex.API;
using DorlaLia.Models;
using DorlaLia.Utility;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using VelriRex.Logging;

namespace DorlaLia.Services
{
    public class PersonnelService
    {
        #region Class level variables
        /// <summary>
        /// Client every method delegates to. The constructor sets it and nothing here replaces it,
        /// so all calls on one service go to the same instance.
        /// </summary>
        private ca4Knet api;
        /// <summary>
        /// Shared by all instances. Each log call below checks for null and IsDebugEnabled first,
        /// so even the InfoFormat messages are written only when debug logging is on.
        /// </summary>
        private static ILog Log = Logger.GetLogger("DorlaLia");
        #endregion
        #region public methods
        public PersonnelService(ca4Knet ap)
        {
            this.api = ap;
        }

        /// <summary>
        /// This method has no await, so GetAllPerson and the row mapping run synchronously on the
        /// calling thread, and the task it returns is already complete.
        /// </summary>
        public async Task<List<Models.Personnel>> Get()
        {
            return GetPersonnelList(api.GetAllPerson());
        }

        public Task<List<Models.Personnel>> Get(string filterOption, string filterText)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("PersonnelService: Get(filterOption,filtertText) started..");
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("PersonnelService: Get(filterOption,filtertText) completed..");
            // The filtered query and the mapping run on a thread-pool task. filterOption and
            // filterText are passed to GetPersons unchanged.
            return Task.Run(() =>
            {
                return GetPersonnelList(api.GetPersons(filterOption, filterText));
            });
        }

        /// <summary>
        /// The client's GetPersonsByPage does all paging, sorting and filtering. This method only
        /// moves that call onto a thread-pool task and maps the returned rows with
        /// GetPersonnelList.
        /// </summary>
        public Task<List<Models.Personnel>> GetPersonsByPage(int pageSize, int pageIndex, string sortBy, int sortOrder,
            string filterOption, string filterText)
        {
            return Task.Run(() =>
            {
                return GetPersonnelList(api.GetPersonsByPage(pageSize, pageIndex, sortBy, sortOrder, filterOption, filterText));
            });
        }

        /// <summary>
        /// Shared mapper for Get and GetPersonsByPage that builds one Personnel per table row from
        /// the columns read below. A null or empty table gives an empty list, never null. A missing
        /// column throws from the row indexer, and nothing in this method catches it.
        /// </summary>
        private static List<Models.Personnel> GetPersonnelList(DataTable dtPersonnel)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("PersonnelService: GetPersonnelList() started..");
            List<Models.Personnel> relayList = new List<Models.Personnel>();
            if (dtPersonnel != null && dtPersonnel.Rows.Count > 0)
            {
                // Rows[0].Table is dtPersonnel itself, so this loops over every row of the table,
                // the first row included.
                foreach (DataRow row in dtPersonnel.Rows[0].Table.Rows)
                {
                    // The first six fields go through parseDBString. The names, id, dates and
                    // vehicle tag use plain ToString, which turns a DBNull value into an empty
                    // string.
                    string badgetype = Utility.Utility.parseDBString(row["BadgeType"]);
                    string facility = Utility.Utility.parseDBString(row["Facility"]);
                    string badgeno = Utility.Utility.parseDBString(row["Badge"]);
                    string apbarea = Utility.Utility.parseDBString(row["APBArea"]);
                    string apbset = Utility.Utility.parseDBString(row["APBSet"]);
                    string pin = Utility.Utility.parseDBString(row["Pin"]);
                    string frstname = row["FrstName"].ToString();
                    string midname = row["MiddleName"].ToString();
                    string lastname = row["LastName"].ToString();
                    string personid = row["PersonID"].ToString();
                    string actdate = row["ActvDate"].ToString();
                    string expdate = row["ExprDate"].ToString();
                    string vehicle = row["VehicleTag"].ToString();
                    // Only the exact text "True", which is how a boolean column prints, gives
                    // true. DBNull, "1" and "true" all give false.
                    bool enable = (row["Enabled"].ToString() == "True") ? true : false;
                    relayList.Add(new Models.Personnel
                    {
                        ActvDate = actdate,
                        ExprDate = expdate,
                        APBArea = apbarea,
                        APBSet = apbset,
                        Badge = badgeno,
                        BadgeType = badgetype,
                        Facility = facility,
                        FirstName = frstname,
                        LastName = lastname,
                        MiddleName = midname,
                        Id = personid,
                        Pin = pin,
                        VehicleTag = vehicle,
                        Enable = enable
                    });
                }
            }
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("PersonnelService: GetPersonnelList() completed..");
            return relayList;
        }

        /// <summary>
        /// Task.Factory.StartNew with default options runs the count call on the thread pool.
        /// </summary>
        public  Task<int> GetPersonnelsCount()
        {
            return Task.Factory.StartNew(() =>
            {
                return api.GetPersonnelsCount();
            });
        }

        /// <summary>
        /// Loads every person from the client and filters them in memory, then maps the matches the
        /// same way GetPersonnelList does.
        /// </summary>
        public async Task<List<Models.Personnel>> PersonnelList(string personId, int badge)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("PersonnelService: GetPersonnelList()--> personId: " + personId + ", Badge: " + badge);

            DataTable dtPersonnel = await Task.Run(() =>
            {
                return api.GetAllPerson();
            });
            List<Models.Personnel> relayList = new List<Models.Personnel>();
            // Builds a DataTable.Select filter. With personId "A7" and badge 12 it becomes
            // "[PersonID] = 'A7' AND [Badge] = '12'". Any badge below zero, such as -1, leaves the
            // filter on PersonID alone, so every badge row of that person is returned.
            string selectStr = string.Format("[PersonID] = '{0}'", personId);
            if (badge > -1)
                selectStr = string.Format("[PersonID] = '{0}' AND [Badge] = '{1}'", personId, badge);
            try
            {
                // Several cases end with the list as built so far, which may be empty: a null or
                // empty table, no matching rows, or any exception while filtering or mapping.
                if (dtPersonnel != null && dtPersonnel.Rows.Count > 0)
                {
                    DataRow[] rows = dtPersonnel.Select(selectStr);
                    if (rows != null && rows.Length > 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            string badgetype = Utility.Utility.parseDBString(row["BadgeType"]);
                            string facility = Utility.Utility.parseDBString(row["Facility"]);
                            string badgeno = Utility.Utility.parseDBString(row["Badge"]);
                            string apbarea = Utility.Utility.parseDBString(row["APBArea"]);
                            string apbset = Utility.Utility.parseDBString(row["APBSet"]);
                            string pin = Utility.Utility.parseDBString(row["Pin"]);
                            string frstname = row["FrstName"].ToString();
                            string midname = row["MiddleName"].ToString();
                            string lastname = row["LastName"].ToString();
                            string personid = row["PersonID"].ToString();
                            string actdate = row["ActvDate"].ToString();
                            string expdate = row["ExprDate"].ToString();
                            string vehicle = row["VehicleTag"].ToString();
                            bool enable = (row["Enabled"].ToString() == "True") ? true : false;
                            relayList.Add(new Models.Personnel
                            {
                                ActvDate = actdate,
                                ExprDate = expdate,
                                APBArea = apbarea,
                                APBSet = apbset,
                                Badge = badgeno,
                                BadgeType = badgetype,
                                Facility = facility,
                                FirstName = frstname,
                                LastName = lastname,
                                MiddleName = midname,
                                Id = personid,
                                Pin = pin,
                                VehicleTag = vehicle,
                                Enable = enable
                            });
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("PersonnelService: GetPersonnelList() --> Count: " + relayList.Count);
            return relayList;
        }

        /// <summary>
        /// Returns one person's row for an exact PersonID, Badge and Facility match, joined with
        /// the AG1 to AG16 columns that GetBadgeInfo returns for the same badge and facility. It
        /// returns null when the person table is empty, when no row matches, or when any step
        /// throws.
        /// </summary>
        public async Task<SinlgePersonView> SinglePersonnel(string personId, int badge,int facility)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("PersonnelService: SinglePersonnel() --> PersonId: {0}", personId + " Badge: " + badge + " Facility: " + facility);

            DataTable dtPersonnel = await Task.Run(() =>
            {
                return api.GetAllPerson();
            });
            try
            {
                if (dtPersonnel != null && dtPersonnel.Rows.Count > 0)
                {
                    // With personId "A7", badge 12 and facility 3, the filter is "[PersonID] =
                    // 'A7' AND [Badge] = '12' AND [Facility] = '3' ". FirstOrDefault keeps the
                    // first match and yields null when there is none.
                    DataRow[] rows = dtPersonnel.Select(string.Format("[PersonID] = '{0}' AND [Badge] = '{1}' AND [Facility] = '{2}' ", personId, badge, facility));
                    DataRow singleRow = rows.FirstOrDefault();

                    // GetBadgeInfo runs before singleRow is checked, so it is called even when no
                    // person row matched.
                    DataTable dtAg = await Task.Run(() =>
                    {
                        return api.GetBadgeInfo(badge,facility);
                    });
                    // If no access-group row matches, agrow is a new empty row of the same table,
                    // so the access-group values below read as empty.
                    DataRow[] agRows = dtAg.Select(string.Format("[Badge] = '{0}' AND [Facility] = '{1}' ",  badge, facility));
                    DataRow agrow = agRows.FirstOrDefault() ?? dtAg.NewRow();

                    // When no person row matched, control leaves the try block and reaches the
                    // final return null.
                    if (singleRow != null)
                    {
                        string badgetype = Utility.Utility.parseDBString(singleRow["BadgeType"]);
                        // Named facility1 because the int parameter facility is already in scope.
                        // This value is the row's Facility text.
                        string facility1 = Utility.Utility.parseDBString(singleRow["Facility"]);
                        string badgeno = Utility.Utility.parseDBString(singleRow["Badge"]);
                        string apbarea = Utility.Utility.parseDBString(singleRow["APBArea"]);
                        string apbset = Utility.Utility.parseDBString(singleRow["APBSet"]);
                        string pin = Utility.Utility.parseDBString(singleRow["Pin"]);
                        string frstname = singleRow["FrstName"].ToString();
                        string midname = singleRow["MiddleName"].ToString();
                        string lastname = singleRow["LastName"].ToString();
                        string personid = singleRow["PersonID"].ToString();
                        string actdate = singleRow["ActvDate"].ToString();
                        string expdate = singleRow["ExprDate"].ToString();
                        string vehicle = singleRow["VehicleTag"].ToString();
                        bool enable = (singleRow["Enabled"].ToString() == "True") ? true : false;
                        if (Log != null && Log.IsDebugEnabled)
                            Log.InfoFormat("PersonnelService: SinglePersonnel() completed..");
                        return new SinlgePersonView
                        {
                            ActvDate = actdate,
                            ExprDate = expdate,
                            APBArea = apbarea,
                            APBSet = apbset,
                            Badge = badgeno,
                            BadgeType = badgetype,
                            Facility = facility1,
                            FirstName = frstname,
                            LastName = lastname,
                            MiddleName = midname,
                            Id = personid,
                            Pin = pin,
                            VehicleTag = vehicle,
                            Enable = enable,
                            AGNo1 = Utility.Utility.parseDBString(agrow["AG1"]),
                            AGNo2 = Utility.Utility.parseDBString(agrow["AG2"]),
                            AGNo3 = Utility.Utility.parseDBString(agrow["AG3"]),
                            AGNo4 = Utility.Utility.parseDBString(agrow["AG4"]),
                            AGNo5 = Utility.Utility.parseDBString(agrow["AG5"]),
                            AGNo6 = Utility.Utility.parseDBString(agrow["AG6"]),
                            AGNo7 = Utility.Utility.parseDBString(agrow["AG7"]),
                            AGNo8 = Utility.Utility.parseDBString(agrow["AG8"]),
                            AGNo9 = Utility.Utility.parseDBString(agrow["AG9"]),
                            AGNo10 = Utility.Utility.parseDBString(agrow["AG10"]),
                            AGNo11 = Utility.Utility.parseDBString(agrow["AG11"]),
                            AGNo12 = Utility.Utility.parseDBString(agrow["AG12"]),
                            AGNo13 = Utility.Utility.parseDBString(agrow["AG13"]),
                            AGNo14 = Utility.Utility.parseDBString(agrow["AG14"]),
                            AGNo15 = Utility.Utility.parseDBString(agrow["AG15"]),
                            AGNo16 = Utility.Utility.parseDBString(agrow["AG16"])
                        };
                    }
                }
            }
            catch (Exception)
            {
                // A failure in the query, the badge-info call or any column read ends here as
                // null, the same result as "not found".
                return null;
            }
            if (Log != null && Log.IsDebugEnabled)
                Log.InfoFormat("PersonnelService: SinglePersonnel() completed..");
            return null;
        }

        /// <summary>
        /// Lists every badge row the client returns for the person, keeping only facility, badge,
        /// pin, names and the enabled flag. A null or empty table gives an empty list.
        /// </summary>
        public async Task<List<BadgeInfo>> GetBadgeListByPersonId(Guid personId)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("PersonnelService: GetBadgeListByPersonId() started..");

            DataTable dtPersonnel = await Task.Run(() =>
            {
                return api.GetAllBadgesByPerson(personId);
            });

            List<BadgeInfo> relayList = new List<BadgeInfo>();
            try
            {
                if (dtPersonnel != null && dtPersonnel.Rows != null && dtPersonnel.Rows.Count > 0)
                {
                    foreach (DataRow row in dtPersonnel.Rows)
                    {
                        // Null rows are skipped rather than mapped.
                        if (row != null)
                        {
                            string facility = Utility.Utility.parseDBString(row["Facility"]);
                            string badge = Utility.Utility.parseDBString(row["Badge"]);
                            string pin = Utility.Utility.parseDBString(row["Pin"]);
                            string frstname = row["FrstName"].ToString();
                            string lastname = row["LastName"].ToString();
                            bool enable = (row["Enabled"].ToString() == "True") ? true : false;
                            relayList.Add(new BadgeInfo
                            {
                                Badge = badge,
                                Facility = facility,
                                FirstName = frstname,
                                LastName = lastname,
                                Pin = pin,
                                Enable = enable
                            });
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                throw e1;
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("PersonnelService: GetBadgeListByPersonId() completed..");
            return relayList;
        }

        /// <summary>
        /// Asks the client whether the badge exists in the facility. Every call passes the constant
        /// "0" as the third argument.
        /// </summary>
        public async Task<bool> BadgeExist(long Badge, ushort Facility)
        {
            var retVal = await Task.Run(() =>
            {
                return api.BadgeExists(Badge, Facility, "0");
            });
            return retVal;
        }

        /// <summary>
        /// Creates or changes a badge and then sets its enabled state. It returns an empty string
        /// on success and error text otherwise. A null request does nothing and also returns an
        /// empty string, so an empty result alone does not prove that a change was made.
        /// </summary>
        public async Task<string> Crud(PersonnelRequest requestmodel)
        {
            if (Log != null && Log.IsDebugEnabled)
                Log.Debug("PersonnelService: Crud()--> requestModel: " + Utility.Utility.convertToJSONString(requestmodel));
            var retVal = string.Empty;

            try
            {
                if (requestmodel != null)
                {
                    // A null Badge or Facility becomes 0 here. These defaulted values feed the
                    // first branch and the enable step below.
                    ulong badgeNo = requestmodel.Badge ?? 0;
                    ushort facilityNo = requestmodel.Facility ?? 0;

                    ushort newFacility = requestmodel.NewFacility;
                    ulong newBadge = requestmodel.NewBadge;
                    // Access-group numbers are passed by position, from AGNo1 at index 0 to AGNo16
                    // at index 15. Reordering this list changes which group the client receives in
                    // each slot.
                    ushort[] agNos = { requestmodel.AGNo1, requestmodel.AGNo2,
                    requestmodel.AGNo3,requestmodel.AGNo4,requestmodel.AGNo5,requestmodel.AGNo6, requestmodel.AGNo7, requestmodel.AGNo8,
                    requestmodel.AGNo9,requestmodel.AGNo10,requestmodel.AGNo11,requestmodel.AGNo12, requestmodel.AGNo13, requestmodel.AGNo14,requestmodel.AGNo15,requestmodel.AGNo16
                    };

                    int status = -1;
                    var PersonellID = requestmodel.PersonnelId;
                    // Without a PersonnelId, the shorter BadgeOperation overload is used, which
                    // takes no new badge, new facility or pin. With an id, the longer overload
                    // also carries NewFacility, NewBadge, the id and Pin.
                    if (PersonellID == null)
                    {
                        status = await Task.Run(() =>
                        {
                            return api.BadgeOperation(facilityNo, badgeNo, requestmodel.FirstName, requestmodel.LastName, requestmodel.MI, agNos, requestmodel.Operation);
                        });
                        if (Log != null && Log.IsDebugEnabled)
                            Log.Debug("PersonnelService: Crud()--> PersonellID: null, status: " + status + ", requestModel: " + Utility.Utility.convertToJSONString(requestmodel));
                    }
                    else
                    {
                        status = await Task.Run(() =>
                        {
                            return api.BadgeOperation(requestmodel.Facility ?? 0, requestmodel.Badge ?? 0,
                            requestmodel.NewFacility, requestmodel.NewBadge,
                            requestmodel.FirstName, requestmodel.LastName, requestmodel.MI, agNos,
                            requestmodel.Operation, requestmodel.PersonnelId, requestmodel.Pin);
                        });
                        if (Log != null && Log.IsDebugEnabled)
                            Log.Debug("PersonnelService: Crud()--> api.BadgeOperation()  PersonellID: null, status: " + status + ", requestModel: " + Utility.Utility.convertToJSONString(requestmodel));
                    }

                    // A negative status marks failure. The client's LastErrorStr becomes the
                    // result and the enable step is skipped.
                    if (status < 0)
                    {
                        retVal = api.LastErrorStr;
                    }
                    else
                    {
                        // Made only after the first call succeeded, this call sends 3 when Enable
                        // is set and 4 when it is not. It targets the request's Facility and Badge
                        // (0 when null), not NewFacility or NewBadge.
                        status = await Task.Run(() =>
                        {
                            return api.BadgeOperation(facilityNo, badgeNo,
                               enable: requestmodel.Enable ? (ushort)3 : (ushort)4);
                        });
                        if (Log != null && Log.IsDebugEnabled)
                            Log.DebugFormat("PersonnelService: Crud()--> api.BadgeOperation()  Enable Badge --> status:  " + status);
                        if (status < 0)
                        {
                            retVal = api.LastErrorStr;
                        }
                    }
                    if (Log != null && Log.IsDebugEnabled)
                        Log.DebugFormat("PersonnelService: Crud()--> api.BadgeOperation() --> status: " + status);

                }
            }
            catch (Exception agex)
            {
                // An exception reaches the caller as its inner exception's text when there is one,
                // otherwise as its own text. A thrown error and a negative status both therefore
                // end as a non-empty string.
                retVal = (agex.InnerException ?? agex).ToString();
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("PersonnelService: Crud() completed..");
            return retVal;
        }

        #endregion
    }
}
