/*
 * Pulls user accounts from Active Directory and appends them as pipe-delimited badge records to an
 * import text file, logging each step to a separate log file. A run starts either from a timer
 * aligned to minute boundaries, which syncs only at local midnight (daily or on Sundays, depending
 * on the configured interval), or from an ADSyncNow message, which forces a run without the
 * last-changed filter. Each run reads the field mapping, allowed groups and last-sync time from
 * the database, then searches the domain twice: first with the configured account, then with the
 * process's own credentials. The seen-login list is shared across both passes, so a user found in
 * the first pass is not queued again in the second. Within a pass, users are processed in parallel
 * into supervisor, non-supervisor and deleted lists, which are appended to the file in that order
 * at the end of the pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Messaging;
using CardAccess.Settings;
using Telratix.Common;

namespace VelriRex.DataPumpService
{
    /// <summary>
    /// Instance state is shared by the parallel per-user workers: the list fields are guarded by
    /// locking the list objects themselves, and the counters by _objLock.
    /// </summary>
    class ActiveDirectorySync
    {
        #region Fields
        /// <summary>
        /// Loaded from file in the constructor. Its InstallTypeID gates both timed and on-demand
        /// syncs, which run only when it is 0 or 5.
        /// </summary>
        CardAccessSettings fCASettings = new CardAccessSettings();
        /// <summary>
        /// Created in the constructor with an interval that ends just after the next minute
        /// boundary, but not started there; timed syncs begin only once a caller starts it. Because
        /// System.Timers.Timer repeats by default, it keeps firing at that same interval until
        /// processADSync recomputes it.
        /// </summary>
        public System.Timers.Timer importADTmer;
        string stringDomainName;
        private SubscriberObject _alertSubscriber;
        /// <summary>
        /// Field mapping rows from getADFieldMapping; each row pairs a MappingIndex (a record
        /// position) with the AD attribute named in ADFieldName. Reloaded at the start of every
        /// run.
        /// </summary>
        private DataSet dsFields;
        private string logfolderPath;
        private string importlogFolderPath;
        /// <summary>
        /// The log and import file paths are rebuilt at the start of each run from the entry
        /// assembly's folder, so log writes before the first run have no path.
        /// </summary>
        private string _adImportLogfileName;
        private string _adImportFileName = string.Empty;
        /// <summary>
        /// Login names already queued in the current run. It is reset only in
        /// DoBadgeImportFromActiveDirectory, so it spans both search passes, and a user seen in the
        /// first pass is skipped in the second.
        /// </summary>
        private List<string> UserList;
        /// <summary>
        /// Per-pass record lists. ActiveDirectoryUserSync replaces them at the start of each pass
        /// and writes them out at its end, and parallel workers add to them while holding a lock on
        /// the list itself.
        /// </summary>
        ArrayList SupervisorUser = new ArrayList();
        ArrayList NonSupervisorUser = new ArrayList();
        ArrayList DeletedUser = new ArrayList();
        /// <summary>
        /// Identifiers of deleted users already queued in this run, so the same tombstone found by
        /// both passes is written once.
        /// </summary>
        List<string> DelUserCheckList = new List<string>();
        /// <summary>
        /// Per-pass counters for logging: old entries skipped by the date filter, skips for a
        /// missing, repeated or excluded login, and users handed to workers.
        /// </summary>
        long numberOfOldEntrySkipped = 0;
        long numberEntrySkippedForLoginName = 0;
        long numberOfEntryProcessed = 0;

        /// <summary>
        /// _objLock guards the shared counters, while the two file locks serialize appends so lines
        /// from parallel workers don't interleave.
        /// </summary>
        object _objLock = new object();
        object _adImportFileLock = new object();
        object _adImportLogLock = new object();
        #endregion

        #region Constructor and private
        /// <summary>
        /// Loads settings, prepares the timer and registers a message subscriber named
        /// ActiveDirectorySync, switching it on if it is not already active.
        /// </summary>
        public ActiveDirectorySync()
        {
            this.fCASettings.LoadEsfFile();
            if (this.importADTmer == null)
            {
                this.importADTmer = new System.Timers.Timer();
                this.importADTmer.Interval = this.GetMillisecToNextMinutes();
                this.importADTmer.Elapsed += new ElapsedEventHandler(this.importADTmer_Elapsed);
            }

            this._alertSubscriber = new SubscriberObject("ActiveDirectorySync");
            this._alertSubscriber.DataEvent += new DataEventHandler(this._alertSubscriber_DataEvent);

            if (!this._alertSubscriber.Active)
                this._alertSubscriber.Active = true;
        }
        private void _alertSubscriber_DataEvent(object sender, DataEventArgs sde)
        {
            // Events without a packet are ignored before either command check reads CommandText.
            if (sde == null || sde.DataPacket == null) return;
            //Special case for System Settings, both CA4K- and CA4000 change this command text when an update happens
            if (sde != null && sde.DataPacket != null && sde.DataPacket.CommandText == "System Settings Changed")
                ClientData.LoadSystemSettings();

            // ADSyncNow runs an immediate sync with isManualSync true, which bypasses the
            // last-changed filter. It applies only for install types 0 or 5 and when AD user
            // integration is enabled, and unlike processADSync it leaves the timer running.
            if (sde.DataPacket.CommandText.Equals("ADSyncNow"))
            {
                if (this.fCASettings.InstallTypeID == 0 || this.fCASettings.InstallTypeID == 5)
                {
                    // check if this feature is enabled.
                    if (ClientData.EnabledADUserIntegration())
                        this.DoBadgeImportFromActiveDirectory(true);
                }
            }
        }

        #endregion

        #region Active Directory Sync

        /// <summary>
        /// Method to idnetify the no of milliseconds clock needs to run to accomplish import next time
        /// </summary>
        private double GetMillisecToNextMinutes()
        {
            double ms = 0;
            TimeSpan time = TimeSpan.Zero;
            // The seconds and milliseconds already elapsed in the current minute.
            TimeSpan schedule = new TimeSpan(0, 0, 0, DateTime.Now.Second, DateTime.Now.Millisecond); //time which elapsed to reach current minute
            // The extra millisecond pushes the tick just past the boundary. Example: at
            // 10:15:45.300 the elapsed part is 45.3 s, so 60.001 s minus 45.3 s gives 14701 ms.
            time = new TimeSpan(0, 0, 0, 60, 1) - schedule;
            ms = time.TotalMilliseconds;
            return ms;
        }

        /// <summary>
        /// Checked on every tick, this starts a sync only when the local hour and minute are both 0
        /// and the seconds field is at least 1. Interval setting 0 allows this every day, and 1
        /// allows it only when DayOfWeek is Sunday (value 0). Any other setting never triggers a
        /// timed sync. Exceptions raised by the checks or the sync are discarded.
        /// </summary>
        private void importADTmer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (ClientData.EnabledADUserIntegration())
                {
                    if (ClientData.ADSyncInterval() == 0)
                    {
                        if (DateTime.Now.Hour == 0)
                        {
                            if (DateTime.Now.Minute == 0)
                            {
                                if (DateTime.Now.Second >= 1)
                                {
                                    processADSync();
                                }
                            }
                        }
                    }
                    if (ClientData.ADSyncInterval() == 1)
                    {
                        if (Convert.ToInt32(DateTime.Now.DayOfWeek) == 0)
                        {
                            if (DateTime.Now.Hour == 0)
                            {
                                if (DateTime.Now.Minute == 0)
                                {
                                    if (DateTime.Now.Second >= 1)
                                    {
                                        processADSync();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #region Sync the user from Active directory
        private void processADSync()
        {
            // Stopping the timer first keeps another tick from arriving mid-run. Recomputing the
            // interval afterwards realigns the next tick to the minute boundary that follows
            // however long the import took.
            if (this.fCASettings.InstallTypeID == 0 || this.fCASettings.InstallTypeID == 5)
            {
                //main processor for import
                //stop the timer during reading and importadng to avoid hitting import again.
                this.importADTmer.Stop();

                DoBadgeImportFromActiveDirectory(false);

                this.importADTmer.Interval = this.GetMillisecToNextMinutes();
                this.importADTmer.Start();
            }
        }

        private void DoBadgeImportFromActiveDirectory(bool isManualSync)
        {
            // Logs go to Import\Logs and records to Import\ADImport.txt, both under the
            // executable's folder. These paths are set before the first log write of the run.
            logfolderPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            importlogFolderPath = Path.Combine(logfolderPath, "Import\\Logs");
            _adImportLogfileName = importlogFolderPath + "\\ADImportLog.txt";
            WriteToAdImportLogFile("Sync Stated");
            try
            {
                // Raised for the duration of the run and cleared in finally, so it drops back even
                // when the sync throws.
                DataPump.AdReadInProcess = true;

                #region ConfigureParameter
                string listKey = null;
                dsFields = ClientData.GetResultSet("getADFieldMapping");
                DataSet data = ClientData.GetResultSet("GetADGroups");
                List<KeyValuePair<string, string>> linkAD = new List<KeyValuePair<string, string>>();
                // Allowed groups as GUID/name pairs. listKey takes the first GUID and stays null
                // when no groups are configured, which later turns group filtering off.
                if (MiscUtils.GotData(data))
                {
                    foreach (DataRow row in data.Tables[0].Rows)
                    {
                        linkAD.Add(new KeyValuePair<string, string>(row["GroupGuid"].ToString(), row["GroupName"].ToString()));
                    }
                    listKey = linkAD[0].Key.ToString();
                }
                var importPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Import");
                _adImportFileName = importPath + "\\ADImport.txt";
                // Both lists are fresh for each run but shared by its two passes, which is what
                // stops a user or tombstone found twice from being written twice.
                UserList = new List<string>();
                DelUserCheckList = new List<string>();
                stringDomainName = ClientData.LDAPPath().Replace("LDAP://", "").Replace("LDAPS://", "");
                WriteToAdImportLogFile("Sync Domain Connected");
                DateTime? lastADSync = null;
                // The overlap widens the last-changed window. A missing, zero or negative setting
                // becomes one day.
                int numInterval = MiscUtils.NullableIntToInt(Settings.Default.ADSyncOverlapDays);
                if (numInterval <= 0)
                    numInterval = 1;
                QueryParamList parmList = new QueryParamList();
                parmList.AddParam("VariableName", DbType.String, "LastADSync");
                //Get the last time AD Sync ran
                DataSet dsLastTime = ClientData.GetResultSet("GetGlobalVariables", parmList);
                // If the LastADSync variable returns no rows, lastADSync stays null and no date
                // filter applies to this run.
                if (MiscUtils.GotData(dsLastTime))
                {
                    lastADSync = MiscUtils.CheckDatetimeNull("variableValue", dsLastTime.Tables[0].Rows[0]);

                    // An empty or minimum stored value is replaced with the current UTC time, so a
                    // first run still filters, to changes within the overlap window.
                    if (!lastADSync.HasValue || lastADSync == DateTime.MinValue)
                        //If AD sync has never run, set a default 24 hour time frame
                        lastADSync = DateTime.UtcNow;

                    // Example: a stored time T with an overlap of 3 gives a cutoff of T minus 3
                    // days. Entries changed before the cutoff are skipped on timed runs.
                    if (lastADSync.HasValue)
                        lastADSync = lastADSync.Value.AddDays(-numInterval);
                }
                #endregion

                PrincipalContext context = null;
                // First pass binds with the configured account, decrypting its stored password. A
                // null context, meaning both connection attempts failed, skips this pass.
                context = GetPrincipalContext(stringDomainName, ClientData.ADUserName(), EncryptionHelper.Decrypt(ClientData.ADUserPassword()), true);
                if (context != null)
                {
                    using (PrincipalSearcher searcher = new PrincipalSearcher(new UserPrincipal(context)))
                    {
                        this.ActiveDirectoryUserSync(searcher, listKey, linkAD, lastADSync, isManualSync);
                    }
                    context.Dispose();
                }

                context = null;
                // Second pass binds with empty credentials, so the process's own identity is used.
                // Users already queued by the first pass are skipped through the shared UserList.
                context = GetPrincipalContext(stringDomainName, "", "", true);
                if (context != null)
                {
                    using (PrincipalSearcher searcher = new PrincipalSearcher(new UserPrincipal(context)))
                    {
                        this.ActiveDirectoryUserSync(searcher, listKey, linkAD, lastADSync, isManualSync);
                    }
                    context.Dispose();
                }

                WriteToAdImportLogFile("Sync Domain Completed");
            }
            catch (System.Exception ex)
            {
                // Any failure ends the run with the message and stack in the import log; records
                // already written stay in the file.
                WriteToAdImportLogFile("ex.Message: " + ex.Message + "; ex.StackTrace: " + ex.StackTrace);
            }
            finally
            {
                DataPump.AdReadInProcess = false;
            }
        }

        /// <summary>
        /// Tries a Negotiate bind over SSL first and, if building that context throws, retries once
        /// without SSL. An empty user name or password means the process's own credentials. Returns
        /// null when both attempts fail.
        /// </summary>
        private PrincipalContext GetPrincipalContext(string Domain, string UserName, string Password, bool isSecure = true)
        {
            PrincipalContext context = null;
            try
            {
                if (isSecure)
                {
                    //Try to connect using TLS method.
                    if (String.IsNullOrEmpty(UserName) || String.IsNullOrEmpty(Password))
                        context = new PrincipalContext(ContextType.Domain, Domain, null, ContextOptions.Negotiate | ContextOptions.SecureSocketLayer);
                    else
                        context = new PrincipalContext(ContextType.Domain, Domain, null, ContextOptions.Negotiate | ContextOptions.SecureSocketLayer, UserName, Password);
                }
                else
                {
                    //Try to connect using Regular method.
                    if (String.IsNullOrEmpty(UserName) || String.IsNullOrEmpty(Password))
                        context = new PrincipalContext(ContextType.Domain, Domain);
                    else
                        context = new PrincipalContext(ContextType.Domain, Domain, UserName, Password);
                }
            }
            catch (Exception)
            {
                if (isSecure)
                {
                    // The retry passes isSecure false, so a second failure falls through to return
                    // null instead of recursing again.
                    context = GetPrincipalContext(Domain, UserName, Password, !isSecure);
                }
                //Incase of error, just return context=null
            }
            return context;
        }


        /// <summary>
        /// Collects the names of a user's transitive groups from the constructed tokenGroups
        /// attribute. Each SID is hex-encoded, bound through an LDAP &lt;SID=...&gt; path, and its
        /// sAMAccountName is kept. Returns null and logs the stack if any step throws.
        /// </summary>
        public  string[] GetGroups(DirectoryEntry userEntry, string ldapPath, string Password)
        {
            string[] groups = null;
            try
            {
                ArrayList groupGuid = new ArrayList();
                // tokenGroups is a constructed attribute, so it must be requested explicitly
                // through RefreshCache before it can be read.
                userEntry.RefreshCache(new string[] { "tokenGroups" });
                PropertyValueCollection pvc = userEntry.Properties["tokenGroups"];
                ArrayList ar = new ArrayList(pvc.Count);
                ar.AddRange(pvc);
                for (int i = 0; i < ar.Count; i++)
                {
                    byte[] bytes = (byte[])ar[i];
                    // Plain lowercase hex with no backslashes, the form the <SID=...> binding path
                    // takes.
                    string securityIdentifier = ConvertToOctetString(bytes);
                    if (!string.IsNullOrEmpty(securityIdentifier))
                    {
                        // Binds using the user entry's own user name together with the supplied
                        // password.
                        DirectoryEntry nativeGuidEntry = new DirectoryEntry(string.Format(ldapPath + "/<SID={0}>", securityIdentifier), userEntry.Username, Password);
                        string groupName = nativeGuidEntry.Properties["sAMAccountName"].Value != null ? nativeGuidEntry.Properties["sAMAccountName"].Value.ToString() : null;
                        if (!string.IsNullOrEmpty(groupName))
                        {
                            groupGuid.Add(groupName);
                        }
                    }
                }
                groups = ((string[])groupGuid.ToArray(typeof(string)));
            }
            catch (Exception ex)
            {
                WriteToAdImportLogFile("\nGetGroups: " + ex.StackTrace);
            }
            return groups;
        }

        /// <summary>
        /// Returns the expiration as text in the current culture's default DateTime format. A null
        /// DateTime? formats as an empty string, so unset expirations, and cases where reading the
        /// value throws (including a null user), give "".
        /// </summary>
        private string GetExpireDate(UserPrincipal user)
        {
            DateTime? accountExpires = null;
            try
            {
                if (user.AccountExpirationDate.HasValue)
                {
                    accountExpires =
                       (DateTime?)user.AccountExpirationDate.Value;
                }
            }
            catch (Exception)
            {
            }

            return accountExpires.ToString();
        }

        /// <summary>
        /// Finds the mapping rows for a record position and reads the AD attribute named by the
        /// first of them, returning its value as text. Returns empty when the mapping set has no
        /// data, no row matches the index, or the attribute has no value.
        /// </summary>
        private string getFieldValue(DirectoryEntry de, int pFieldIndex)
        {
            string fieldValue = string.Empty;
            if (MiscUtils.GotData(dsFields))
            {
                DataRow[] dr;
                // A DataTable filter expression on the numeric index; for example, 5 selects rows
                // with MappingIndex = 5.
                dr = dsFields.Tables[0].Select("MappingIndex =" + pFieldIndex);
                if (dr != null && dr.Length > 0)
                {
                    DataRow firstRow = dr[0];
                    fieldValue = de.Properties[firstRow["ADFieldName"].ToString()].Value != null ?
                        de.Properties[firstRow["ADFieldName"].ToString()].Value.ToString() : string.Empty;
                }
            }
            return fieldValue;
        }

        /// <summary>
        /// Shorthand for lowercase hex with no separators.
        /// </summary>
        public string ConvertToOctetString(byte[] values)
        {
            return ConvertToOctetString(values, false, false);
        }

        public string ConvertToOctetString(byte[] values, bool isAddBackslash)
        {
            return ConvertToOctetString(values, isAddBackslash, false);
        }

        /// <summary>
        /// Writes each byte as two hex digits, optionally preceded by a backslash and in upper
        /// case. Example: bytes 0x0A, 0xFF give "0aff", "\0a\ff" with backslashes, or "0AFF" in
        /// upper case. Any exception, such as from a null array, returns null.
        /// </summary>
        public static string ConvertToOctetString(byte[] values, bool isAddBackslash, bool isUpperCase)
        {
            string octetString = null;
            try
            {
                string backSlash;
                if (isAddBackslash)
                    backSlash = "\\";
                else
                    backSlash = string.Empty;

                string letterCase;
                if (isUpperCase)
                    letterCase = "X2";
                else
                    letterCase = "x2";

                var sb = new StringBuilder(values.Length * 2);

                for (int i = 0; i < values.Length; i++)
                {
                    sb.Append(backSlash);
                    sb.Append(values[i].ToString(letterCase));
                }
                octetString = sb.ToString();
            }
            catch (Exception)
            {
            }

            return octetString;
        }

        /// <summary>
        /// Returns the names of the user's authorization groups, which include nested groups, as
        /// seen through the given context. A user who can't be found makes GetAuthorizationGroups
        /// throw on null, which is logged, and the method returns null.
        /// </summary>
        public string[] GetGroup(PrincipalContext Context, string LoginName)
        {
            string[] groups = null;
            try
            {
                using (UserPrincipal user = UserPrincipal.FindByIdentity(Context, LoginName))
                using (PrincipalSearchResult<Principal> authGroups = user.GetAuthorizationGroups())
                {
                    groups =
                    authGroups
                       ?.Select(p => p.Name)
                       ?.ToArray();
                }
            }
            catch (Exception ex)
            {
                WriteToAdImportLogFile("\nGetGroups: " + ex.StackTrace);
            }
            return groups;
        }

        /// <summary>
        /// Merges authorization groups from a lookup with the process's credentials and a lookup
        /// with the given account, keeps the first group of each name, and returns their string
        /// forms. Returns null for an empty login name or on failure.
        /// </summary>
        public string[] GetGroups(string LoginName, string ldapPath, string adUser, string adPassword)
        {
            string[] groups = null;
            try
            {
                if (!string.IsNullOrEmpty(LoginName))
                {
                    ArrayList groupGuid = new ArrayList();
                    List<GroupPrincipal> adGroups = new List<GroupPrincipal>();
                    List<GroupPrincipal> adGroupDetails = new List<GroupPrincipal>();
                    List<GroupPrincipal> adGroupDetails1 = new List<GroupPrincipal>();
                    List<GroupPrincipal> pr = new List<GroupPrincipal>();
                    pr = GetGroupList(LoginName, ldapPath, null, null);
                    var pr1 = GetGroupList(LoginName, ldapPath, adUser, adPassword);
                    // Union alone does not guarantee one entry per group name across the two
                    // lookups; the Exists check below enforces it.
                    adGroupDetails1 = pr1.Union(pr).ToList();
                    foreach (GroupPrincipal oUserGroup in adGroupDetails1)
                    {
                        if (!adGroups.Exists(el => el.Name == oUserGroup.Name))
                        {
                            adGroups.Add(oUserGroup);
                            groupGuid.Add(oUserGroup.ToString());
                        }
                    }

                    groups = ((string[])groupGuid.ToArray(typeof(string)));
                }
            }
            catch (Exception ex)
            {
                WriteToAdImportLogFile("\nGetGroups: " + ex.StackTrace);
            }
            return groups;
        }

        /// <summary>
        /// Returns only GroupPrincipal entries among the user's authorization groups. An unknown
        /// user or a failed connection yields an empty list. An error while enumerating keeps the
        /// groups gathered up to that point.
        /// </summary>
        private List<GroupPrincipal> GetGroupList(string userName, string domainName = null, string adUser = null, string adPassword = null)
        {
            // create your domain context
            List<GroupPrincipal> result = new List<GroupPrincipal>();
            try
            {
                PrincipalContext ctx = null;
                if (string.IsNullOrEmpty(adUser) && string.IsNullOrEmpty(adPassword))
                {
                    ctx = new PrincipalContext(ContextType.Domain, domainName);
                }
                else
                {
                    ctx = new PrincipalContext(ContextType.Domain, domainName, adUser, adPassword);
                }

                UserPrincipal user = UserPrincipal.FindByIdentity(ctx, userName);
                // find all matches
                if (user != null)
                {
                    PrincipalSearchResult<Principal> groups = null;
                    groups = user.GetAuthorizationGroups();

                    try
                    {
                        // iterate over all groups
                        foreach (Principal p in groups)
                        {
                            if (p is GroupPrincipal)
                            {
                                result.Add((GroupPrincipal)p);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteToAdImportLogFile("\nGetGroupList: " + ex.StackTrace);
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Runs one pass over every user the searcher finds, then over the domain's deleted users,
        /// and appends the queued records to the import file. Errors go to the Windows event log,
        /// and records already written stay in the file.
        /// </summary>
        private void ActiveDirectoryUserSync(PrincipalSearcher searcher, string listKey, List<KeyValuePair<string, string>> linkAD, DateTime? LastADSync, bool isManualSync)
        {
            try
            {
                // Counters and record lists reset per pass. UserList and DelUserCheckList are not
                // reset here, so they carry over from the first pass.
                numberOfOldEntrySkipped = 0;
                numberOfEntryProcessed = 0;
                SupervisorUser = new ArrayList();
                NonSupervisorUser = new ArrayList();
                DeletedUser = new ArrayList();

                PrincipalSearchResult<Principal> allUsers = searcher.FindAll();
                WriteToAdImportLogFile("Searcher.FindAll().Count: " + allUsers.Count());

                // Users are handled concurrently. Each worker adds to the shared lists and
                // counters only under a lock, and logs the running total once it finishes.
                Parallel.ForEach<Principal>(allUsers, result =>
                {
                    SyncAllADUsers(result, listKey, linkAD, LastADSync, isManualSync);
                    lock (_objLock)
                    {
                        numberOfEntryProcessed = numberOfEntryProcessed + 1;
                        WriteToAdImportLogFile("Total Processed: " + numberOfEntryProcessed);
                    }
                });
                allUsers.Dispose();
                // For deleted AD user
                DirectorySearcher deuser = searcher.GetUnderlyingSearcher() as DirectorySearcher;
                deuser.Filter = "(&(isDeleted=TRUE)(objectclass=user))";
                deuser.Tombstone = true;
                using (SearchResultCollection results = deuser.FindAll())
                {
                WriteToAdImportLogFile("Deleted User Count: " + results.Count);
                foreach (var res in results)
                {
                    string Identifier = string.Empty;
                    string deletedDate = string.Empty;
                    ResultPropertyCollection resultPropColl = ((SearchResult)res).Properties;

                    foreach (String propName in resultPropColl.PropertyNames)
                    {
                        if (propName.Equals("name"))
                            foreach (var name in resultPropColl[propName])
                            {
                                // A tombstoned object's name carries DEL: followed by the object
                                // GUID. The text after the first colon is therefore taken as the
                                // identifier, the same GUID form used for live users.
                                string[] splitMethod = name.ToString().Split(new char[] { ':' });
                                if (splitMethod.Length > 0)
                                {
                                    Identifier = splitMethod[1].ToString();
                                }
                            }
                        if (propName.Equals("whenchanged"))
                        {
                            foreach (var whenchanged in resultPropColl[propName])
                            {
                                // If several values are present, the last one read is kept as the
                                // deletion time.
                                deletedDate = whenchanged.ToString();
                            }
                        }
                    }

                    // The identifier is checked against DelUserCheckList before queuing, so a
                    // tombstone returned by both passes is written once.
                    bool isFound = DelUserCheckList.Any(x => x == Identifier);
                    if (!isFound)
                    {
                        DelUserCheckList.Add(Identifier);
                        // Builds a record with badge and facility set to 0 and the enabled flag
                        // False, with the identifier in the position live records use for
                        // Identifier and the deletion time at the end.
                        DeletedUser.Add("0|0|||||||||||||||||||||False||||" + Identifier + "||||||||||||||||" + deletedDate);
                    }
                }
                }


                // End For deleted AD user

                WriteToAdImportLogFile("Old Entry Skipped Count: " + numberOfOldEntrySkipped);

                // Supervisors are written first, then non-supervisors, then deleted users. Each
                // record is also logged.
                lock (SupervisorUser)
                {
                    if (SupervisorUser.Count > 0)
                    {
                        foreach (string item in SupervisorUser)
                        {
                            WriteToAdImportFile(item);
                            WriteToAdImportLogFile("\n Data Written");
                        }
                    }
                }

                lock (NonSupervisorUser)
                {
                    if (NonSupervisorUser.Count > 0)
                    {
                        foreach (string item in NonSupervisorUser)
                        {
                            WriteToAdImportFile(item);
                            WriteToAdImportLogFile("\n Data Written");
                        }
                    }
                }
                lock (DeletedUser)
                {

                    if (DeletedUser.Count > 0)
                    {

                        foreach (string item in DeletedUser)
                        {
                            WriteToAdImportFile(item);
                            WriteToAdImportLogFile("\n Data Written");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Stack traces go to the Windows event log rather than the import log.
                EventLog.WriteEntry("CA4K-AD", ex.StackTrace, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Decides whether one user is queued and builds its record or records. Entries are
        /// rejected in order for being older than the cutoff, a missing or already-seen login name,
        /// being the reading account itself, or failing the group check. One record is queued per
        /// valid badge.
        /// </summary>
        private void SyncAllADUsers(Principal result, string listKey, List<KeyValuePair<string, string>> linkAD, DateTime? LastADSync, bool isManualSync)
        {
            bool isSync = false;
            var userEntry = result.GetUnderlyingObject() as DirectoryEntry;
            if (userEntry != null)
            {
                #region Check last time updated

                // The date filter applies only to timed runs with a cutoff. An unparsable
                // whenChanged leaves tmpDate at DateTime.MinValue, which is always older than the
                // cutoff, so that entry is skipped.
                if (!isManualSync && LastADSync.HasValue)
                {
                    if (LastADSync != DateTime.MinValue && userEntry.Properties["whenChanged"].Value != null)
                    {
                        DateTime tmpDate;
                        DateTime.TryParse(userEntry.Properties["whenChanged"].Value.ToString(), out tmpDate);
                        if (tmpDate < LastADSync.Value)
                        {
                            //Don't process entries that are older than the Overlap days
                            lock (_objLock)
                            {
                                numberOfOldEntrySkipped = numberOfOldEntrySkipped + 1;
                            }
                            return;
                        }
                    }
                }
                #endregion
                string LoginName = userEntry.Properties["sAMAccountName"].Value != null ? userEntry.Properties["sAMAccountName"].Value.ToString() : null;
                if (!string.IsNullOrEmpty(LoginName))
                {
                    // Checked and added under one lock, so two workers can't both claim the same
                    // login name.
                    lock (UserList)
                    {
                        if (!UserList.Any(x => x == LoginName))
                        {
                            UserList.Add(LoginName);
                        }
                        else
                        {
                            numberEntrySkippedForLoginName = numberEntrySkippedForLoginName + 1;
                            return;
                        }
                    }
                }
                else
                {
                    numberEntrySkippedForLoginName = numberEntrySkippedForLoginName + 1;
                    return;
                }

                //Don't sync yourself since we are connected using yourself as the AD Source
                if (!string.IsNullOrEmpty(LoginName) && ClientData.SyncExlcudeADReadUser())
                {
                    if (string.Equals(ClientData.ADUserName(), LoginName))
                    {
                        numberEntrySkippedForLoginName = numberEntrySkippedForLoginName + 1;
                        return;
                    }
                }


                string[] groupsList = GetGroup(result.Context, LoginName);
                List<string> AdGroupList = new List<string>();
                // With allowed groups configured, a user is synced only if at least one of its
                // group names equals a configured group name, and only the matching names become
                // partitions. A null group list (lookup failed) means the user is not synced.
                if (listKey != null && !listKey.Equals(Guid.Empty.ToString()))
                {
                    if (groupsList != null && groupsList.Length > 0)
                    {
                        foreach (string grp_ in groupsList)
                        {
                            if (linkAD.Where(kvp => kvp.Value == grp_).Select(kvp => kvp.Value).ToList().Count > 0)
                            {
                                AdGroupList.Add(grp_);
                                isSync = true;
                            }
                        }
                    }
                }
                else
                {
                    // With no groups configured, every remaining user is synced, and all of its
                    // group names, if any, become partitions.
                    if (groupsList != null && groupsList.Length > 0)
                    {
                        foreach (string grp_ in groupsList)
                        {
                            AdGroupList.Add(grp_);
                        }
                    }
                    isSync = true;
                }
                if (isSync)
                {
                    WriteToAdImportLogFile("\n Sync value is true");
                    WriteToAdImportLogFile(" LoginName: " + LoginName);

                    // The AD object GUID identifies the user in the record, and it is the same
                    // value that tombstone records carry.
                    string Identifier = ((DirectoryEntry)result.GetUnderlyingObject()).Guid.ToString();
                    WriteToAdImportLogFile(" Identifier:" + Identifier);
                    string firstName = userEntry.Properties["givenName"].Value != null ? userEntry.Properties["givenName"].Value.ToString() : null;
                    WriteToAdImportLogFile(" FirstName:" + firstName);
                    string lastName = userEntry.Properties["sn"].Value != null ? userEntry.Properties["sn"].Value.ToString() : null;
                    WriteToAdImportLogFile(" LastName:" + lastName);
                    string middelName = userEntry.Properties["initials"].Value != null ? userEntry.Properties["initials"].Value.ToString() : null;
                    WriteToAdImportLogFile(" MiddelName:" + middelName);
                    // Bit 0x0002 of userAccountControl is the account-disabled flag, so IsEnabled
                    // is true when that bit is clear.
                    bool IsEnabled = !Convert.ToBoolean((int)userEntry.Properties["userAccountControl"][0] & 0x0002);
                    WriteToAdImportLogFile(" IsEnabled:" + IsEnabled.ToString());
                    string company = userEntry.Properties["company"].Value != null ? userEntry.Properties["company"].Value.ToString() : null;
                    WriteToAdImportLogFile(" Company:" + company);
                    string department = userEntry.Properties["department"].Value != null ? userEntry.Properties["department"].Value.ToString() : null;
                    WriteToAdImportLogFile(" Department:" + department);
                    string notes = userEntry.Properties["info"].Value != null ? userEntry.Properties["info"].Value.ToString() : null;
                    WriteToAdImportLogFile(" Notes:" + notes);
                    string manager = string.Empty;
                    // Takes the first comma-separated part of the manager's distinguished name
                    // that contains CN, strips CN= and removes dots. Example: "CN=a.b,OU=Staff"
                    // gives "ab".
                    if(userEntry.Properties["manager"].Value != null)
                    {
                        string managerb = null;
                        string[] managerForSplit = userEntry.Properties["manager"].Value.ToString().Split(',');

                        foreach (var item in managerForSplit)
                        {
                            if (item.Contains("CN"))
                            {
                                managerb = item.Replace("CN=", "");
                                break;
                            }
                        }
                        manager = managerb.Replace(".", "");
                        WriteToAdImportLogFile(" Manager:" + manager);
                    }
                    else
                    {
                        manager = null;
                    }
                    string phone = userEntry.Properties["telephoneNumber"].Value != null ? userEntry.Properties["telephoneNumber"].Value.ToString() : null;
                    WriteToAdImportLogFile(" Phone:" + phone);

                    string lastChanged = userEntry.Properties["whenChanged"].Value != null ? userEntry.Properties["whenChanged"].Value.ToString() : null;
                    WriteToAdImportLogFile(" LastUpdated:" + lastChanged);

                    // A user counts as a supervisor when DirectReports has at least one value.
                    int isSupervisor = userEntry.Properties["DirectReports"].Value != null ? userEntry.Properties["DirectReports"].Count > 0 ? 1 : 0 : 0;
                    WriteToAdImportLogFile(" IsSupervisor:" + isSupervisor.ToString());

                    string location = userEntry.Properties["l"].Value != null ? userEntry.Properties["l"].Value.ToString() : null;
                    WriteToAdImportLogFile(" Location:" + location);

                    string expirationDate = GetExpireDate(result as UserPrincipal);
                    WriteToAdImportLogFile(" ExpirationDate:" + expirationDate);

                    string Badge = null;
                    // A mapping at index 0 supplies the badge. Otherwise employeeid is used, and a
                    // missing employeeid becomes "0", which is later rejected as not syncable.
                    if (dsFields.Tables[0].Select("MappingIndex = 0").Length > 0)
                    {
                        Badge = getFieldValue(userEntry, 0);
                    }
                    else
                    {
                        Badge = userEntry.Properties["employeeid"].Value != null ? userEntry.Properties["employeeid"].Value.ToString() : "0";
                    }
                    WriteToAdImportLogFile(" Badge:" + Badge);

                    string Facility = getFieldValue(userEntry, 1);
                    // An unmapped or empty facility becomes "0".
                    Facility = string.IsNullOrEmpty(Facility) ? "0" : Facility;
                    WriteToAdImportLogFile(" Facility:" + Facility);

                    string activationDate = getFieldValue(userEntry, 23);
                    WriteToAdImportLogFile(" ActivationDate:" + activationDate);
                    string customField = string.Empty;
                    // Indexes 43 and above are custom fields, appended after the partitions as
                    // index^value pairs; empty values are left out. Example: index 45 with value X
                    // adds "|45^X".
                    DataRow[] drCustom = dsFields.Tables[0].Select("MappingIndex >= 43");
                    if (drCustom.Length > 0)
                    {
                        foreach (DataRow row in drCustom)
                        {
                            if (!string.IsNullOrEmpty(getFieldValue(userEntry, Convert.ToInt32(row["MappingIndex"]))))
                            {
                                customField += "|" + Convert.ToInt32(row["MappingIndex"]) + "^" + getFieldValue(userEntry, Convert.ToInt32(row["MappingIndex"]));
                            }
                        }

                        WriteToAdImportLogFile(" customField:" + customField);

                    }
                    string listOfPartitions = string.Empty;
                    if (AdGroupList != null && AdGroupList.Count > 0)
                    {
                        foreach (string item in AdGroupList)
                        {
                            // Each group name is followed by a caret. Example: groups A and B give
                            // "A^B^".
                            listOfPartitions = listOfPartitions + item + "^";
                        }
                        WriteToAdImportLogFile(" Partitions:" + listOfPartitions);
                    }

                    // One record is built per comma-separated badge. Example: "123,456" queues two
                    // records that share every other field.
                    string[] SplitBadge = Badge.Split(',');
                    if (SplitBadge.Length > 0)
                    {
                        WriteToAdImportLogFile(" Badge Count:" + SplitBadge.Length);
                        foreach (string badge in SplitBadge)
                        {
                            WriteToAdImportLogFile(" Badge:" + badge + " - Last Name:" + lastName);
                            // A badge is queued only if it is non-empty and not "0" after
                            // trimming, and the user has a last name.
                            if (!string.IsNullOrEmpty(badge) && !string.IsNullOrEmpty(lastName) && badge.Trim() != "0")
                            {
                                WriteToAdImportLogFile(" Valid Syncable Badge");
                                if (isSupervisor > 0)
                                {
                                    lock (SupervisorUser)
                                    {
                                        // Record positions 5 to 21, 32 to 41, 0, 1 and 23 hold the
                                        // mapped values at the same MappingIndex. The remaining
                                        // positions are enabled flag, expiration, department,
                                        // identifier, company, manager, location, supervisor flag,
                                        // phone, last changed and partitions, followed by the
                                        // custom fields.
                                        SupervisorUser.Add(badge + "|" + Facility + "|" + lastName + "|" + firstName + "|" + middelName + "|" + getFieldValue(userEntry, 5) + "|" + getFieldValue(userEntry, 6) + "|" + getFieldValue(userEntry, 7) + "|" + getFieldValue(userEntry, 8) + "|" + getFieldValue(userEntry, 9) + "|" + getFieldValue(userEntry, 10) + "|" + getFieldValue(userEntry, 11) + "|" + getFieldValue(userEntry, 12) + "|" + getFieldValue(userEntry, 13) + "|" + getFieldValue(userEntry, 14) + "|" + getFieldValue(userEntry, 15) + "|" + getFieldValue(userEntry, 16) + "|" + getFieldValue(userEntry, 17) + "|" + getFieldValue(userEntry, 18) + "|" + getFieldValue(userEntry, 19) + "|" + getFieldValue(userEntry, 20) + "|" + getFieldValue(userEntry, 21) + "|" + IsEnabled.ToString() + "|" + activationDate + "|" + expirationDate + "|" + department + "|" + Identifier + "|" + company + "|" + manager + "|" + location + "|" + isSupervisor + "|" + phone + "|" + getFieldValue(userEntry, 32) + "|" + getFieldValue(userEntry, 33) + "|" + getFieldValue(userEntry, 34) + "|" + getFieldValue(userEntry, 35) + "|" + getFieldValue(userEntry, 36) + "|" + getFieldValue(userEntry, 37) + "|" + getFieldValue(userEntry, 38) + "|" + getFieldValue(userEntry, 39) + "|" + getFieldValue(userEntry, 40) + "|" + getFieldValue(userEntry, 41) + "|" + lastChanged + "|" + listOfPartitions + "|" + customField);
                                    }
                                }
                                else
                                {
                                    lock (NonSupervisorUser)
                                    {
                                        NonSupervisorUser.Add(badge + "|" + Facility + "|" + lastName + "|" + firstName + "|" + middelName + "|" + getFieldValue(userEntry, 5) + "|" + getFieldValue(userEntry, 6) + "|" + getFieldValue(userEntry, 7) + "|" + getFieldValue(userEntry, 8) + "|" + getFieldValue(userEntry, 9) + "|" + getFieldValue(userEntry, 10) + "|" + getFieldValue(userEntry, 11) + "|" + getFieldValue(userEntry, 12) + "|" + getFieldValue(userEntry, 13) + "|" + getFieldValue(userEntry, 14) + "|" + getFieldValue(userEntry, 15) + "|" + getFieldValue(userEntry, 16) + "|" + getFieldValue(userEntry, 17) + "|" + getFieldValue(userEntry, 18) + "|" + getFieldValue(userEntry, 19) + "|" + getFieldValue(userEntry, 20) + "|" + getFieldValue(userEntry, 21) + "|" + IsEnabled.ToString() + "|" + activationDate + "|" + expirationDate + "|" + department + "|" + Identifier + "|" + company + "|" + manager + "|" + location + "|" + isSupervisor + "|" + phone + "|" + getFieldValue(userEntry, 32) + "|" + getFieldValue(userEntry, 33) + "|" + getFieldValue(userEntry, 34) + "|" + getFieldValue(userEntry, 35) + "|" + getFieldValue(userEntry, 36) + "|" + getFieldValue(userEntry, 37) + "|" + getFieldValue(userEntry, 38) + "|" + getFieldValue(userEntry, 39) + "|" + getFieldValue(userEntry, 40) + "|" + getFieldValue(userEntry, 41) + "|" + lastChanged + "|" + listOfPartitions + "|" + customField);
                                    }
                                }
                            }
                            else
                            {
                                WriteToAdImportLogFile(" In-Valid Syncable Badge");
                            }
                        }
                    }
                }
            }
            else
            {
                WriteToAdImportLogFile(((DirectoryEntry)result.GetUnderlyingObject()).Guid.ToString());
            }
        }

        /// <summary>
        /// Appends one record to the import file, opening and closing it for each record under a
        /// lock. A write failure is reported to the event log and that record is dropped.
        /// </summary>
        private void WriteToAdImportFile(string msg)
        {
            try
            {
                lock (_adImportFileLock)
                {
                    using (StreamWriter writer = new StreamWriter(_adImportFileName, true))
                    {
                        // WriteLine after the added "\n" leaves an extra line feed after every
                        // record.
                        writer.WriteLine(msg + "\n");
                    }
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("CA4K-AD", ex.StackTrace, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Appends a timestamped line to the import log under its own lock. Failures, including an
        /// unset path, go to the event log.
        /// </summary>
        private void WriteToAdImportLogFile(string msg)
        {
            try
            {
                lock (_adImportLogLock)
                {
                    using (StreamWriter writer = new StreamWriter(_adImportLogfileName, true))
                    {
                        writer.WriteLine(DateTime.Now.ToString() + " : " + msg + "\n");
                    }
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("CA4K-AD", ex.StackTrace, EventLogEntryType.Error);
            }
        }
        #endregion
        #endregion
    }


}
