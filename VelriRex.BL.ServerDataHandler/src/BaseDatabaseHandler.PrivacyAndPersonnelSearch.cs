/*
 * Applies privacy mode to people whose badges have all stayed disabled longer than a configured
 * number of days, and wraps personnel search and user-field maintenance. CheckPrivacyData reads
 * the privacy settings from SystemSettings, fetches candidate people and builds one shared
 * database list: the company's listed databases plus the live configuration, events and COM
 * databases. It passes each person to ProcessPersonnelForPrivacy, which checks the due date and
 * badge state and then calls ProcessBadgeForPrivacy for each badge. That method runs one stored
 * procedure per database, chosen by DatabaseType. Update counts build up on the shared
 * DatabaseItem objects and feed a single audit entry, while the search methods assemble WHERE
 * fragments for the paging helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using VelriRex.ArchiveDataAccess;
using VelriRex.InfoLogger;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using CardAccess.Settings;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Telratix.Common;
using VelriRex.BL.ServerDataHandler;
using System.Diagnostics.CodeAnalysis;

namespace VelriRex.BL.ServerDataHandler
{
     /// <summary>
    /// This is the base class for DatabaseHandler. 
    /// It is needed because we have an archive database handler that ONLY 
    /// uses a subset of the database access functions.
    /// </summary>
    public abstract partial class BaseDatabaseHandler : IDisposable
    { 
        /// <summary>
        /// Database type codes. ProcessBadgeForPrivacy sends types below LiveComDatabaseType (0 and
        /// 1) to the personnel procedure and type 2 to the COM procedure, and skips rows from
        /// GetDatabaseList with any other type.
        /// </summary>
        private const int LiveConfigurationDatabaseType = 0;
        private const int LiveEventDatabaseType = 1;
        private const int LiveComDatabaseType = 2;

        /// <summary>
        /// Applies privacy mode to the persons whose badges have been disabled for longer than the configured time,
        /// in the configuration db, history db and COMDB.
        /// </summary>
        public void CheckPrivacyData(Guid personObjectId, int pCompanyNumber, ref bool isEventTableUpdated)
        {
            string pErrString = null;
            try
            {
                SystemSettingsClass sysSettings = null;
                bool enablePrivacySettings = false;
                bool clearCustomFields = false;
                int privacyRecordDeletionTimeInDays = 0;
                bool deleteTransactionHistory = false;
                // sysSettings was set to null just above, so this block always runs and loads the
                // settings from the SystemSettings table.
                if (sysSettings == null)
                {
                    DataSet personRecords = SqlQuery("Select EnablePrivacySettings, DeleteTransactionHistory, PrivacyRecordDeletionTimeInDays, ClearCustomFields from SystemSettings", null, 0, ref pErrString);
                    if (MiscUtils.GotData(personRecords))
                    {
                        // Each row replaces sysSettings, so if the table holds several rows the
                        // last one read decides the settings.
                        foreach (DataRow dr in personRecords.Tables[0].Rows)
                        {
                            privacyRecordDeletionTimeInDays = MiscUtils.NullableIntToInt(dr["PrivacyRecordDeletionTimeInDays"]);
                            clearCustomFields = MiscUtils.NullableBitToBit(dr["ClearCustomFields"]);
                            enablePrivacySettings = MiscUtils.NullableBitToBit(dr["EnablePrivacySettings"]);
                            deleteTransactionHistory = MiscUtils.NullableBitToBit(dr["DeleteTransactionHistory"]);
                            sysSettings = new SystemSettingsClass(null);
                            sysSettings.EnablePrivacySettings = enablePrivacySettings;
                            sysSettings.DeleteTransactionHistory = deleteTransactionHistory;
                            sysSettings.PrivacyRecordDeletionTimeInDays = privacyRecordDeletionTimeInDays;
                            sysSettings.ClearCustomFields = clearCustomFields;
                        }
                    }
                }
                // A deletion time of zero days turns off this scheduled pass even when privacy
                // settings are enabled. The same day count is the grace period that
                // ProcessPersonnelForPrivacy checks for each person.
                if (sysSettings.EnablePrivacySettings && sysSettings.PrivacyRecordDeletionTimeInDays != 0)
                {
                    // A null or empty candidate list ends the pass before any database list is
                    // built, and no audit entry is written.
                    List<PrivacyPersonnelData> personnelList = GetPrivacyModeDisabledBadges(Guid.Empty, pCompanyNumber);
                    if (personnelList != null && personnelList.Count > 0)
                    {
                        DataSet dsDatabaseList = GetDatabaseList(pCompanyNumber, ref pErrString);
                        List<DatabaseItem> _list = new List<DatabaseItem>();
                        // Rows from the company's database list go in first, and the three live
                        // databases are appended after them. ProcessBadgeForPrivacy visits the
                        // databases in this order.
                        if (MiscUtils.GotData(dsDatabaseList))
                        {
                            foreach (DataRow drDb in dsDatabaseList.Tables[0].Rows)
                            {
                                int dbType = MiscUtils.NullableIntToInt(drDb["DatabaseType"]);
                                string dbServerName = MiscUtils.CheckNull("ServerName", drDb);
                                string dbName = MiscUtils.CheckNull("DatabaseName", drDb);
                                DatabaseItem _db = new DatabaseItem(dbServerName, dbName, dbType);
                                _list.Add(_db);
                            }
                        }
                        //add the databases always
                        var _liveConfigDb = new DatabaseItem(settings.LiveConfigurationServer, settings.LiveConfigurationDatabase, LiveConfigurationDatabaseType);
                        // Marks the one item whose PrivacyModePersonUpdateCount feeds the audit
                        // line below. UpdateDeletePersonnelForPrivacyMode sends SetPrivacyStatus =
                        // 1 only for this item.
                        _liveConfigDb.IsLiveConfigDatabase = true;
                        _list.Add(_liveConfigDb);
                        _list.Add(new DatabaseItem(settings.LiveEventsServer, settings.LiveEventsDatabase, LiveEventDatabaseType));
                        _list.Add(new DatabaseItem(settings.LiveCOMDBServer, settings.LiveCOMDBDatabase, LiveComDatabaseType));
                        // The same list object is shared by every person, so the per-database
                        // update counts add up over the whole pass. Passing true turns on the
                        // due-date and all-badges-disabled checks and suppresses the audit entry
                        // for each person.
                        foreach (PrivacyPersonnelData personnel in personnelList)
                        {
                            ProcessPersonnelForPrivacy(personnel, _list, sysSettings, pCompanyNumber, ref isEventTableUpdated, true);
                        }
                        // One summary audit covers the whole pass. For example, if three calls
                        // against the live configuration database reported a person-table update,
                        // the text reads as the localized privacy-mode label, then 3, then the
                        // deleted or modified text chosen by DeleteTransactionHistory.
                        var liveConfigDb = _list.FirstOrDefault(x => x.IsLiveConfigDatabase);
                        if(liveConfigDb != null && liveConfigDb.PrivacyModePersonUpdateCount != 0)
                        {
                            LogAudit("Person", string.Format("{0} - {1} {2}", LanguageLoader.GetText("String_PrivacyMode"), liveConfigDb.PrivacyModePersonUpdateCount, sysSettings.DeleteTransactionHistory ? LanguageLoader.GetText("String_PersonRecordsDeleted") : LanguageLoader.GetText("String_PersonRecordsModfied")), pCompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
                        }
                    }
                }
            }
            catch (Exception rootException)
            {
                // Errors are logged and swallowed. The caller keeps whatever isEventTableUpdated
                // was set to before the failure.
                if (Log != null)
                    Log.ErrorFormat("CheckPrivacyData() Error: {0}", ExceptionHelper.GetFullErrorMessage(rootException));
            }
        }

        /// <summary>
        /// Applies privacy mode to one person across every database in the list, badge by badge.
        /// Callers other than the scheduler may pass null settings and an empty database list, and
        /// both are then loaded here.
        /// </summary>
        public void ProcessPersonnelForPrivacy(PrivacyPersonnelData privacyPersonnelData, List<DatabaseItem> databaseList, SystemSettingsClass sysSettings, int pCompanyNumber, ref bool isEventTableUpdated, bool isFromSceduler = false)
        {
            // Any positive PrivacyModeStatus skips the person, so a person already handled is not
            // processed again.
            if (privacyPersonnelData == null || privacyPersonnelData.PrivacyModeStatus > 0)
                return;
            if (isFromSceduler)
            {
                bool allBadgesDisabled = true;
                // The due date is the badge-disabled date plus the configured days, compared with
                // DateTime.UtcNow. For example, a disabled date of the 1st with 30 days gives a
                // due date of the 31st, and any run before then returns without changes. This
                // branch reads sysSettings directly, and CheckPrivacyData passes in settings it
                // has already loaded.
                DateTime privacyDueDate = privacyPersonnelData.BadgeDisabledDate.AddDays(sysSettings.PrivacyRecordDeletionTimeInDays);
                DateTime now = DateTime.UtcNow;
                if (privacyDueDate > now)
                {
                    if (Log != null && Log.IsDebugEnabled)
                        Log.DebugFormat("ProcessPersonnelForPrivacy(PersonId: {0}, FrstName: {1}, LastName: {2}) Privacy Mode can not be set as disable date is not current.", privacyPersonnelData.PersonID, privacyPersonnelData.FrstName, privacyPersonnelData.LastName);
                    return;
                }
                // One enabled badge blocks the whole person. An empty Badges list counts as all
                // disabled.
                foreach (PrivacyBadgeData badge in privacyPersonnelData.Badges)
                {
                    if (badge.Enabled)
                    {
                        allBadgesDisabled = false;
                        break;
                    }
                }
                if (!allBadgesDisabled)
                {
                    if (Log != null && Log.IsDebugEnabled)
                        Log.DebugFormat("ProcessPersonnelForPrivacy(PersonId: {0}, FrstName: {1}, LastName: {2}) Privacy Mode can not be set as one of the badge is enabled.", privacyPersonnelData.PersonID, privacyPersonnelData.FrstName, privacyPersonnelData.LastName);
                    return;
                }
            }
            string pErrString = null;
            try
            {
                bool enablePrivacySettings = false;
                int privacyRecordDeletionTimeInDays = 0;
                bool deleteTransactionHistory = false;
                bool clearCustomFields = false;
                // This load runs only when the caller passed no settings. It works as in
                // CheckPrivacyData, and the last row read wins.
                if (sysSettings == null)
                {
                    DataSet personRecords = SqlQuery("Select EnablePrivacySettings, DeleteTransactionHistory, PrivacyRecordDeletionTimeInDays, ClearCustomFields from SystemSettings", null, 0, ref pErrString);
                    if (MiscUtils.GotData(personRecords))
                    {
                        foreach (DataRow dr in personRecords.Tables[0].Rows)
                        {
                            privacyRecordDeletionTimeInDays = MiscUtils.NullableIntToInt(dr["PrivacyRecordDeletionTimeInDays"]);
                            enablePrivacySettings = MiscUtils.NullableBitToBit(dr["EnablePrivacySettings"]);
                            deleteTransactionHistory = MiscUtils.NullableBitToBit(dr["DeleteTransactionHistory"]);
                            clearCustomFields = MiscUtils.NullableBitToBit(dr["ClearCustomFields"]);
                            sysSettings = new SystemSettingsClass(null);
                            sysSettings.EnablePrivacySettings = enablePrivacySettings;
                            sysSettings.DeleteTransactionHistory = deleteTransactionHistory;
                            sysSettings.PrivacyRecordDeletionTimeInDays = privacyRecordDeletionTimeInDays;
                            sysSettings.ClearCustomFields = clearCustomFields;
                        }
                    }
                }
                // This path checks only whether privacy settings are enabled and not the day
                // count, so a call that is not from the scheduler still proceeds when the
                // configured days are zero.
                if (!sysSettings.EnablePrivacySettings)
                {
                    if (Log != null && Log.IsDebugEnabled)
                        Log.DebugFormat("ProcessPersonnelForPrivacy(PersonId: {0}, FrstName: {1}, LastName: {2}) Privacy Mode is not enabled.", privacyPersonnelData.PersonID, privacyPersonnelData.FrstName, privacyPersonnelData.LastName);
                    return;
                }

                // When no list is supplied, one is built here in a different order: events, live
                // configuration and COM first, then the company's database rows.
                if (databaseList == null || databaseList.Count == 0)
                {
                    DataSet dsDatabaseList = GetDatabaseList(pCompanyNumber, ref pErrString);
                    databaseList = new List<DatabaseItem>();
                    databaseList.Add(new DatabaseItem(settings.LiveEventsServer, settings.LiveEventsDatabase, LiveEventDatabaseType));
                    var _liveConfigDb = new DatabaseItem(settings.LiveConfigurationServer, settings.LiveConfigurationDatabase, LiveConfigurationDatabaseType);
                    _liveConfigDb.IsLiveConfigDatabase = true;
                    databaseList.Add(_liveConfigDb);
                    databaseList.Add(new DatabaseItem(settings.LiveCOMDBServer, settings.LiveCOMDBDatabase, LiveComDatabaseType));
                    if (MiscUtils.GotData(dsDatabaseList))
                    {
                        foreach (DataRow drDb in dsDatabaseList.Tables[0].Rows)
                        {
                            int dbType = MiscUtils.NullableIntToInt(drDb["DatabaseType"]);
                            string dbServerName = MiscUtils.CheckNull("ServerName", drDb);
                            string dbName = MiscUtils.CheckNull("DatabaseName", drDb);
                            DatabaseItem _db = new DatabaseItem(dbServerName, dbName, dbType);
                            databaseList.Add(_db);
                        }
                    }
                }
                if (databaseList != null && databaseList.Count > 0)
                {
                    // Each badge is processed against every database. A person with no badges
                    // causes no database calls, but a call that is not from the scheduler still
                    // writes the audit entry below.
                    if (privacyPersonnelData.Badges.Count > 0)
                    {
                        foreach (PrivacyBadgeData badgeInfo in privacyPersonnelData.Badges)
                        {
                            ProcessBadgeForPrivacy(privacyPersonnelData, badgeInfo, databaseList, sysSettings, pCompanyNumber, ref isEventTableUpdated, isFromSceduler);
                        }
                    }
                }
                // Calls that are not from the scheduler write one audit entry per person with a
                // fixed count of 1, whether or not any database reported an update.
                if(!isFromSceduler)
                    LogAudit("Person", string.Format("{0} - {1} {2}", LanguageLoader.GetText("String_PrivacyMode"), 1, sysSettings.DeleteTransactionHistory ? LanguageLoader.GetText("String_PersonRecordsDeleted") : LanguageLoader.GetText("String_PersonRecordsModfied")), pCompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
            }
            catch (Exception rootException)
            {
                if (Log != null)
                    Log.ErrorFormat("CheckPrivacyData() Error: {0}", ExceptionHelper.GetFullErrorMessage(rootException));
            }
        }

        /// <summary>
        /// Runs the privacy-mode stored procedure for one badge against each database in dbList.
        /// The try block wraps the whole loop, so an exception stops the remaining databases for
        /// this badge.
        /// </summary>
        public void ProcessBadgeForPrivacy(PrivacyPersonnelData personInfo, PrivacyBadgeData badgeInfo, List<DatabaseItem> dbList, SystemSettingsClass sysSettings, int pCompanyNumber, ref bool isEventTableUpdated, bool isInternalCall = false)
        {
            try
            {
                if(Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("ProcessBadgeForPrivacy() Badge: {0}, Facility: {1}, PersonBadgeCount: {2} BadgeDisabledDate: {3}, PersonId: {4}", badgeInfo.Badge, badgeInfo.Facility, personInfo.Badges.Count, personInfo.BadgeDisabledDate, personInfo.PersonID);
                }
                string strPrivacyMode = LanguageLoader.GetText("String_PrivacyMode");
                string strBadge = LanguageLoader.GetText("String_Badge");
                string strFacility = LanguageLoader.GetText("String_Facility");
                // Builds the label passed to the procedures from localized texts. For example,
                // facility 12 and badge 3456 give the privacy-mode text, then " - ", then the
                // facility text and 12, then ", ", then the badge text and 3456.
                string strPrivacyModePersonName = string.Format("{0} - {1} {2}, {3} {4}", strPrivacyMode, strFacility, badgeInfo.Facility, strBadge, badgeInfo.Badge);
                foreach (DatabaseItem db in dbList)
                {
                    if(Log != null && Log.IsDebugEnabled)
                    {
                        Log.DebugFormat("ProcessBadgeForPrivacy() {0} badge {1} from {2}.{3}", sysSettings.DeleteTransactionHistory ? "Deleting" : "Updating", badgeInfo.Badge, db.DatabaseServerName, db.DatabaseName);
                    }
                    // Configuration and events databases, both live and from the company list, use
                    // the full personnel procedure. The COM database uses a narrower procedure
                    // that has no names and no custom-field flag.
                    if (db.DatabaseType < LiveComDatabaseType)
                    {
                        bool isPersonTableUpdated = false;
                        // The local passed by ref receives the procedure's IsEventTableUpdated
                        // output. The method's return value, the person-table flag, is not used
                        // here.
                        UpdateDeletePersonnelForPrivacyMode(strPrivacyModePersonName, strPrivacyMode, personInfo.PersonID, personInfo.LastName, personInfo.FrstName, 
                                                                badgeInfo.BadgeCaObjectId, badgeInfo.Facility, badgeInfo.Badge, sysSettings.DeleteTransactionHistory, sysSettings.ClearCustomFields, db, pCompanyNumber, ref isPersonTableUpdated, false);
                        if (isPersonTableUpdated)
                        {
                            // The caller's flag is only ever raised, never cleared, so once any
                            // database reports an event-table change it stays true for the rest of
                            // the pass.
                            isEventTableUpdated = isPersonTableUpdated;
                        }
                    }
                    else if(db.DatabaseType == LiveComDatabaseType)
                    {
                        ProcessPrivacyModeForComDb(strPrivacyModePersonName, strPrivacyMode, personInfo.PersonID, badgeInfo.BadgeCaObjectId, badgeInfo.Facility, badgeInfo.Badge, sysSettings.DeleteTransactionHistory, db, pCompanyNumber);
                    }
                }
            }
            catch (Exception rootException)
            {
                if (Log != null)
                    Log.ErrorFormat("ProcessBadgeForPrivacy() Error: {0}", ExceptionHelper.GetFullErrorMessage(rootException));
            }
        }
    
        /// <summary>
        /// Sends one badge's privacy request through DBExecConfigSPInOut on the company's
        /// configuration connection. The target server and database travel as parameters. Returns
        /// the procedure's person-table flag and writes its event-table flag through the ref
        /// parameter.
        /// </summary>
        private bool UpdateDeletePersonnelForPrivacyMode(string strPrivacyModePersonName, string strPrivacyMode, Guid personID, string LastName, string FrstName, Guid badgeCaObjectId, int facility, long badge, bool isDelete, bool clearCustomFields, DatabaseItem databaseItem, int pCompanyNumber, ref bool isEventTableUpdated, bool isInternalCall = false)
        {
            bool isPersonTableUpdated = false;
            try
            {
                QueryParamList _list = new QueryParamList();
                _list.AddParam("PersonID", DbType.Guid, personID);
                _list.AddParam("LastName", DbType.String, LastName);
                _list.AddParam("FrstName", DbType.String, FrstName);
                _list.AddParam("Facility", DbType.Int32, facility);
                _list.AddParam("Badge", DbType.Int64, badge);
                _list.AddParam("Badge_caObjectId", DbType.Guid, badgeCaObjectId);
                _list.AddParam("IsDelete", DbType.Boolean, isDelete);
                _list.AddParam("ClearCustomFields", DbType.Boolean, clearCustomFields);
                _list.AddParam("DestSvrName", DbType.String, databaseItem.DatabaseServerName);
                _list.AddParam("DestDBName", DbType.String, databaseItem.DatabaseName);
                _list.AddParam("stringPrivacyMode", DbType.String, strPrivacyMode);
                _list.AddParam("stringPrivacyModePersonName", DbType.String, strPrivacyModePersonName);
                _list.AddParam("dbType", DbType.Int32, databaseItem.DatabaseType);
                // Only the live configuration database item asks the procedure to set the privacy
                // status.
                _list.AddParam("SetPrivacyStatus", DbType.Boolean, databaseItem.IsLiveConfigDatabase ? 1 : 0);
                // Both flags are InputOutput and start at 0, so an unchanged value reads back as
                // false.
                _list.AddParam("IsPersonTableUpdated", DbType.Boolean, 0, ParameterDirection.InputOutput);
                _list.AddParam("IsEventTableUpdated", DbType.Boolean, 0, ParameterDirection.InputOutput);
                DBExecConfigSPInOut("ca_sp_UpdateDeletePersonnelForPrivacyMode", ref _list, pCompanyNumber);

                object oOut = _list.Item("IsPersonTableUpdated").ParamValue;
                if (oOut != null)
                {
                    // A boolean output converts to "True" or "False" and parses. Text that cannot
                    // be parsed leaves the flag false. The count rises once per call that reports
                    // an update, so one person with two badges in the same database can add 2.
                    bool.TryParse(oOut.ToString(), out isPersonTableUpdated);
                    if (isPersonTableUpdated)
                    {
                        databaseItem.PrivacyModePersonUpdateCount++;
                    }
                    // The event-table output is read only when the person-table output was not
                    // null.
                    oOut = _list.Item("IsEventTableUpdated").ParamValue;
                    if (oOut != null)
                    {
                        bool.TryParse(oOut.ToString(), out isEventTableUpdated);
                    }
                }
            }
            catch (Exception rootException)
            {
                // After a failure the method returns false, and isEventTableUpdated keeps any
                // value already written.
                if (Log != null)
                    Log.ErrorFormat("UpdateDeletePersonnelForPrivacyMode() Error: {0}", ExceptionHelper.GetFullErrorMessage(rootException));
            }
            return isPersonTableUpdated;
        }

        /// <summary>
        /// COM database counterpart of UpdateDeletePersonnelForPrivacyMode. It sends no names,
        /// custom-field flag or privacy-status flag and reads back only the person-table flag,
        /// which also raises the item's update count.
        /// </summary>
        private bool ProcessPrivacyModeForComDb(string strPrivacyModePersonName, string strPrivacyMode, Guid personID, Guid badgeCaObjectId, int facility, long badge, bool isDelete, DatabaseItem databaseItem, int pCompanyNumber)
        {
            bool isPersonTableUpdated = false;
            try
            {
                QueryParamList _list = new QueryParamList();
                _list.AddParam("PersonID", DbType.Guid, personID);
                _list.AddParam("Facility", DbType.Int32, facility);
                _list.AddParam("Badge", DbType.Int64, badge);
                _list.AddParam("Badge_caObjectId", DbType.Guid, badgeCaObjectId);
                _list.AddParam("IsDelete", DbType.Boolean, isDelete);
                _list.AddParam("DestSvrName", DbType.String, databaseItem.DatabaseServerName);
                _list.AddParam("DestDBName", DbType.String, databaseItem.DatabaseName);
                _list.AddParam("stringPrivacyMode", DbType.String, strPrivacyMode);
                _list.AddParam("stringPrivacyModePersonName", DbType.String, strPrivacyModePersonName);
                _list.AddParam("dbType", DbType.Int32, databaseItem.DatabaseType);
                _list.AddParam("IsPersonTableUpdated", DbType.Boolean, 0, ParameterDirection.InputOutput);
                DBExecConfigSPInOut("ca_sp_ProcessPrivacyModeForComDb", ref _list, pCompanyNumber);
                object oOut = _list.Item("IsPersonTableUpdated").ParamValue;
                if (oOut != null)
                {
                    bool.TryParse(oOut.ToString(), out isPersonTableUpdated);
                    if(isPersonTableUpdated)
                    {
                        databaseItem.PrivacyModePersonUpdateCount++;
                    }
                }
            }
            catch (Exception rootException)
            {
                if (Log != null)
                    Log.ErrorFormat("ProcessPrivacyModeForComDb() Error: {0}", ExceptionHelper.GetFullErrorMessage(rootException));
            }
            return isPersonTableUpdated;
        }

        /// <summary>
        /// Runs ca_sp_PrivacyModeCheckPersonnel against the live configuration database for one
        /// person and a badge-enabled state. The result set is discarded, and errors are only
        /// logged.
        /// </summary>
        public void PrivacyModeCheckPersonnel(Guid personId, bool isBadgeEnabled, int pCompanyNumber)
        {
            try
            {
                QueryParamList _list = new QueryParamList();
                _list.AddParam("PersonID", DbType.Guid, personId);
                _list.AddParam("isBadgeEnabled", DbType.Boolean, isBadgeEnabled);
                GetSPResultSetEx("ca_sp_PrivacyModeCheckPersonnel", _list, GetLiveConfigDb(pCompanyNumber));
            }
            catch (Exception rootException)
            {
                if (Log != null)
                    Log.ErrorFormat("PrivacyModeCheckPersonnel() Error: {0}", ExceptionHelper.GetFullErrorMessage(rootException));
            }
        }

        #region Personnel

        #region Searching

        /// <summary>
        /// Searches the personnel database for matches to a query. 
        /// </summary>
        /// <param name="pPersonnelSearchType">Personnel search type</param>
        /// <param name="pValue">Value</param>
        /// <returns>Personnel dataset</returns>
        public DataSet SearchPersonnel(PersonnelSearchType pPersonnelSearchType, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber)
        {
            // A user field id of -1 means the search is not limited to a custom field.
            return SearchPersonnelExtended(pPersonnelSearchType, pValue, ref pErrString, pOperatorId, pCompanyNumber, -1);
        }

        /// <summary>
        /// Searches the personnel db for custom fields
        /// </summary>
        /// <param name="pUserFieldId"></param>
        /// <param name="pValue"></param>
        public DataSet SearchPersonnelCustom(int pUserFieldId, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber)
        {
            // Forces the UserCustomField search type so that pUserFieldId selects the field.
            return SearchPersonnelExtended(PersonnelSearchType.UserCustomField, pValue, ref pErrString, pOperatorId, pCompanyNumber, pUserFieldId);
        }

        #endregion

        /// <summary>
        /// Add User Tab
        /// </summary>
        /// <param name="pList"></param>
        public void AddUserFieldTab(QueryParamList pList, int pCompanyNumber, ref string pErrString)
        {
            // pErrString takes whatever DBExecStoredProc returns. Unlike the delete and definition
            // methods below, no audit row is written.
            pErrString = DBExecStoredProc("ca_sp_AddUserFieldTab", pList, pCompanyNumber);
        }

        /// <summary>
        /// Update User Field Tab
        /// </summary>
        /// <param name="pList"></param>
        public void UpdateUserFieldTab(QueryParamList pList, int pCompanyNumber, ref string pErrString)
        {
            pErrString = DBExecStoredProc("ca_sp_UpdateUserFieldTab", pList, pCompanyNumber);
        }

        /// <summary>
        /// Delete User Field Tab
        /// </summary>
        /// <param name="pList"></param>
        public void DeleteUserFieldTab(QueryParamList pList, int pCompanyNumber, ref string pErrString)
        {
            try
            {
                pErrString = DBExecStoredProc("ca_sp_DeleteUserFieldTab", pList, pCompanyNumber);
                // The audit runs only when the procedure returned no error text.
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (pList != null)
                    {
                        // The audit key is the UserFieldTabId parameter. If pList lacks it, no
                        // audit is written. A null ParamValue throws in ToString after the
                        // procedure has already run, and the catch below only logs it.
                        QueryParamObj getParameter = pList.Where(f => f.ParamName.Equals("UserFieldTabId")).FirstOrDefault();
                        if (getParameter != null)
                            UpdateDBAuditByParentAuditId("D", "UserFieldDef", getParameter.ParamName, getParameter.ParamValue.ToString(), ParentAuditId, pCompanyNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                if(Log != null)
                    Log.ErrorFormat("DeleteUserFieldTab() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Add User Field Def
        /// </summary>
        /// <param name="pList"></param>
        public void AddUserFieldDef(QueryParamList pList, int pCompanyNumber, ref string pErrString)
        {
            try
            {
                // Same pattern as DeleteUserFieldTab, but with the insert code I. It also keys the
                // audit on UserFieldTabId.
                pErrString = DBExecStoredProc("ca_sp_AddUserFieldDef", pList, pCompanyNumber);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (pList != null)
                    {
                        QueryParamObj getParameter = pList.Where(f => f.ParamName.Equals("UserFieldTabId")).FirstOrDefault();
                        if (getParameter != null)
                            UpdateDBAuditByParentAuditId("I", "UserFieldDef", getParameter.ParamName, getParameter.ParamValue.ToString(), ParentAuditId, pCompanyNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                if(Log != null)
                    Log.ErrorFormat("AddUserFieldDef() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Update User Field Def
        /// </summary>
        /// <param name="pList"></param>
        public void UpdateUserFieldDef(QueryParamList pList, int pCompanyNumber, ref string pErrString)
        {
            try
            {
                // Same pattern with the update code U, keyed on UserFieldTabId.
                pErrString = DBExecStoredProc("ca_sp_UpdateUserFieldDef", pList, pCompanyNumber);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (pList != null)
                    {
                        QueryParamObj getParameter = pList.Where(f => f.ParamName.Equals("UserFieldTabId")).FirstOrDefault();
                        if (getParameter != null)
                            UpdateDBAuditByParentAuditId("U", "UserFieldDef", getParameter.ParamName, getParameter.ParamValue.ToString(), ParentAuditId, pCompanyNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                if(Log != null)
                    Log.ErrorFormat("UpdateUserFieldDef() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Delete User Field Def
        /// </summary>
        /// <param name="pList"></param>
        public void DeleteUserFieldDef(QueryParamList pList, int pCompanyNumber, ref string pErrString)
        {
            try
            {
                // Same pattern with the delete code D, keyed on UserFieldTabId.
                pErrString = DBExecStoredProc("ca_sp_DeleteUserFieldDef", pList, pCompanyNumber);
                if (string.IsNullOrEmpty(pErrString))
                {
                    if (pList != null)
                    {
                        QueryParamObj getParameter = pList.Where(f => f.ParamName.Equals("UserFieldTabId")).FirstOrDefault();
                        if (getParameter != null)
                            UpdateDBAuditByParentAuditId("D", "UserFieldDef", getParameter.ParamName, getParameter.ParamValue.ToString(), ParentAuditId, pCompanyNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("DeleteUserFieldDef() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Delete User Field 
        /// </summary>
        /// <param name="pList"></param>
        public void DeleteUserField(QueryParamList pList, int pCompanyNumber, ref string pErrString)
        {
            // The error text is returned to the caller, and no audit row is written.
            pErrString = DBExecStoredProc("ca_sp_DeleteUserField", pList, pCompanyNumber);
        }

        /// <summary>
        /// Searches the personnel database for matches to a query, with paging. 
        /// </summary>
        /// <param name="pPersonnelSearchType">Personnel search type</param>
        /// <param name="pValue">Value</param>
        /// <returns>Personnel dataset</returns>
        public DataSet SearchPersonnelListPaging(PersonnelSearchType pPersonnelSearchType, object pValue, int pUserFieldId, ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage, string pWhere, bool isPersonSearch)
        {
            // isPersonSearch chooses the person-table search. Otherwise the call goes to the
            // nine-argument SearchPersonnelListPaging overload. A user field id of 0 or less
            // becomes -1: for example, 0 gives -1 and 7 stays 7.
            if (isPersonSearch)
            {
                return SearchPersonListPaging(pPersonnelSearchType, pValue, ref pErrString, pOperatorId, pCompanyNumber, pUserFieldId > 0 ? pUserFieldId : -1, pPageSize, pCurrentPage, pWhere);
            }
            else
            {
                return SearchPersonnelListPaging(pPersonnelSearchType, pValue, ref pErrString, pOperatorId, pCompanyNumber, pUserFieldId > 0 ? pUserFieldId : -1, pPageSize, pCurrentPage, pWhere);
            }
        }

        /// <summary>
        /// Searches the personnel db for custom fields 
        /// </summary>
        /// <param name="pUserFieldId"></param>
        /// <param name="pValue"></param>
        public DataSet SearchPersonnelCustomListPaging(int pUserFieldId, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage)
        {
            // Passes a null extra WHERE, so only the custom-field value filters the results.
            return SearchPersonnelListPaging(PersonnelSearchType.UserCustomField, pValue, ref pErrString, pOperatorId, pCompanyNumber, pUserFieldId, pPageSize, pCurrentPage, null);
        }

        #region private functions 
        /// <summary>
        /// Searches the person records with paging capability.
        /// </summary>
        /// <param name="pPersonnelSearchType"></param>
        /// <param name="pValue"></param>
        /// <param name="pErrString"></param>
        /// <param name="pOperatorId"></param>
        /// <param name="pUserFieldId"></param>
        /// <param name="pPageSize"></param>
        /// <param name="pCurrentPage"></param>
        /// <returns></returns>
        public DataSet SearchPersonListPaging(PersonnelSearchType pPersonnelSearchType, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pUserFieldId, int pPageSize, int pCurrentPage, string pWhere)
        {
            // On an exception the method returns an empty DataSet and copies the message into
            // pErrString.
            DataSet _returnedResultsSet = new DataSet();
            try
            {
                PersonnelSearchObject personnelSearchObject = null;
                // Unwraps a PersonnelSearchObject into the value to filter on and keeps the object
                // for the partition check below.
                pValue = GetPValue(ref personnelSearchObject, pValue);
                Database db = GetLiveConfigDb(pCompanyNumber);
                DbType queryParamDbType = DbType.String;
                string queryParamField = null;
                StringBuilder sbSQLWhereClause = new StringBuilder();
                #region Used with json implementation
                // selectValstemp names the columns selected. valstemp is a positional value list
                // whose display column joins the names, so a person named Ann Smith shows as
                // "Smith, Ann".
                String selectValstemp = "lastname, frstname, MiddleName, p.PersonId, p.caObjectId, b.badge";
                String valstemp = "1, PersonId,lastname +', '+frstname, NULL, badge, NULL, '', 1, NULL, caObjectId, lastname, frstname, MiddleName, NULL, NULL, NULL, NULL,NULL,NULL";
                #endregion
                // OUTER APPLY with TOP 1 returns each person once even with several badges. With
                // no ORDER BY, which badge appears is not fixed. People without badges still
                // appear, with a NULL badge. NOLOCK reads without taking shared locks.
                sbSQLWhereClause.Append(" person p (NOLOCK) OUTER APPLY (SELECT TOP 1 * FROM badge b_1 (NOLOCK) WHERE b_1.PersonId = p.PersonId ) b  ");
                // Both sort directions use the same columns.
                string defaultsortA = "lastname,frstname";
                string defaultsortD = "lastname,frstname";

                //add the where clause
                StringBuilder whereClause = new StringBuilder();

                // All and UserCustomField add no field condition here, so those searches are
                // limited only by pWhere.
                if (!pPersonnelSearchType.Equals(PersonnelSearchType.All) && !pPersonnelSearchType.Equals(PersonnelSearchType.UserCustomField))
                {
                    string field = null;
                    if (pPersonnelSearchType == PersonnelSearchType.CompanyFacility)
                    {
                        // CompanyFacility expects an object array with the company at index 0 and
                        // the facility at index 1. For example, {5, 12} gives a company condition
                        // for 5 AND a facility condition for 12. Any other value type throws an
                        // InvalidCastException, which lands in the catch.
                        object[] execute = (object[])pValue;
                        SetupQueryFields(PersonnelSearchType.Company, ref queryParamDbType, ref queryParamField, ref field);
                        WhereStrng(queryParamField, Convert.ToInt64(execute[0]), queryParamDbType, field, whereClause, false);
                        whereClause.Append(" AND ");
                        SetupQueryFields(PersonnelSearchType.Facility, ref queryParamDbType, ref queryParamField, ref field);
                        WhereStrng(queryParamField, Convert.ToInt32(execute[1]), queryParamDbType, field, whereClause, false);
                    }
                    else
                    {
                        SetupQueryFields(pPersonnelSearchType, ref queryParamDbType, ref queryParamField, ref field);
                        WhereStrng(queryParamField, pValue, queryParamDbType, field, whereClause, IsNeededLikeSearch(pPersonnelSearchType));
                        // The partition condition is added only when both filters are set. In that
                        // case GetPValue has already chosen FieldValue for the main condition.
                        if (personnelSearchObject != null)
                        {
                            if (personnelSearchObject.ByFieldFilter && personnelSearchObject.ByPartitionFilter)
                            {
                                whereClause.Append(" AND ");
                                SetupQueryFields(PersonnelSearchType.PartitionId, ref queryParamDbType, ref queryParamField, ref field);
                                WhereStrng(queryParamField, personnelSearchObject.PartitionValue, queryParamDbType, field, whereClause, IsNeededLikeSearch(PersonnelSearchType.PartitionId));
                            }
                        }
                    }
                }
                // pWhere is appended as raw SQL text. It is joined with AND only when a condition
                // already exists.
                if (!string.IsNullOrEmpty(pWhere))
                {
                    if (!string.IsNullOrEmpty(whereClause.ToString()))
                    {
                        whereClause.Append(" AND ");
                    }
                    whereClause.Append(pWhere);
                }
                #region Used with json implementation
                // Paging is keyed on p.PersonId with the person-and-badge FROM text built above.
                _returnedResultsSet = GetPagingResultSet(ref pErrString, pOperatorId, pCompanyNumber,
                                                         pPageSize, pCurrentPage, defaultsortA, defaultsortD,
                                                         selectValstemp, valstemp, whereClause.ToString(), sbSQLWhereClause.ToString(), "p.PersonId", true);
                #endregion
            }
            catch (Exception error)
            {
                pErrString = error.Message;
                if(Log != null)
                    Log.ErrorFormat("SearchPersonListPaging() Error: {0}", error);
            }
            return _returnedResultsSet;
        }

        /// <summary>
        /// When pValue is a PersonnelSearchObject, it returns FieldValue if ByFieldFilter is set,
        /// else PartitionValue if ByPartitionFilter is set, else the object itself. Any other value
        /// comes back unchanged. The ref parameter tells the caller whether a search object was
        /// supplied.
        /// </summary>
        private object GetPValue(ref PersonnelSearchObject personnelSearchObject, object pValue)
        {
            //Used with new search change in v3.0
            if (pValue != null && pValue is PersonnelSearchObject)
            {
                personnelSearchObject = (PersonnelSearchObject)pValue;
            }
            if (personnelSearchObject != null)
            {
                if (personnelSearchObject.ByFieldFilter)
                {
                    pValue = personnelSearchObject.FieldValue;
                }
                else if(personnelSearchObject.ByPartitionFilter)
                {
                    pValue = personnelSearchObject.PartitionValue;
                }
            }

            return pValue;
        }
        #endregion
        #endregion
    }
}
