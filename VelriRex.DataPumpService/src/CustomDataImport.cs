/*
 * Imports badge holders from pipe-delimited text files into the access-control database through
 * the ClientData business layer. DoBadgeImport first loads the access-group mapping and the
 * settings once through ReadAgMapping. It then reads each file line by line into a BadgeRecord and
 * passes it to UpdateRecordToDatabase, which validates it and either updates the person found by
 * user field 1 or creates a new person with badge, access rows and user fields. The mapping, the
 * user-field names, BadgeLength and the current logFile are static state that WriteLogFile and the
 * database helpers share. Each finished file is moved to a Processed folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;
using static VelriRex.BL.ClientDataHandler.ClientData;

namespace VelriRex.DataPumpService
{
    /// <summary>
    /// Every member is static, so all imports in the process share the mapping, the settings and
    /// the current log path.
    /// </summary>
    class CustomDataImport
    {
        //Read AGMapping File
        static string agMapFile = string.Empty;
        /// <summary>
        /// Folder searched for import files. It falls back to the entry assembly's folder when the
        /// configured folder does not exist.
        /// </summary>
        static string scanFolder = string.Empty;
        /// <summary>
        /// Names of the two user-field definitions. Field 1 holds the Us1 key used to find a
        /// person, and field 2 holds the Us2 badge-number text.
        /// </summary>
        static string _userField1 = string.Empty;
        static string _userField2 = string.Empty;

        /// <summary>
        /// Maps an access-group number as written in the import file (first column of the mapping
        /// file) to the number stored in the database (second column).
        /// </summary>
        static Dictionary<int, int> agMapping = new Dictionary<int, int>();


        /// <summary>
        /// Loads the scan folder, the user-field names and the access-group mapping from settings
        /// and the mapping file. Errors are logged and loading continues or stops without throwing.
        /// </summary>
        static void ReadAgMapping()
        {
            // The mapping file name doubles as a loaded flag. Once a non-empty name has been read
            // from settings, later calls return at once and keep the mapping already loaded.
            if (agMapFile != string.Empty)
                return;
            try
            {
                scanFolder = Settings.Default.ScanFolder;
                if (!Directory.Exists(scanFolder))
                {
                    scanFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                }
                agMapFile = Settings.Default.AGRepFileName;
                // The user-field names are loaded only here, so this must run before any
                // user-field lookup or write.
                _userField1 = Settings.Default.UserField1Name;
                _userField2 = Settings.Default.UserField2Name;

                using (StreamReader sr = new StreamReader(agMapFile))
                {
                    // The first line of the mapping file is a header and is skipped.
                    sr.ReadLine();
                    while (!sr.EndOfStream)
                    {
                        var data = sr.ReadLine().Split('|');
                        try
                        {
                            int q0 = 0, q1 = 0;
                            // Text that does not parse leaves the value 0. For example, the line
                            // abc|12 maps group 0 to 12.
                            Int32.TryParse(data[0], out q0);
                            Int32.TryParse(data[1], out q1);

                            // Add throws on a repeated source number. The catch logs it and keeps
                            // the first mapping. A line without a second column fails on data[1]
                            // and is logged the same way.
                            agMapping.Add(q0, q1);
                        }
                        catch (Exception ex)
                        {
                            WriteLogFile("ReadAgMapping: " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing or unreadable mapping file ends loading here with whatever lines were
                // read, so the import continues with an empty or partial mapping.
                WriteLogFile("ReadAgMapping: " + ex.Message);
            }
        }

        /// <summary>
        /// Path of the log for the file being imported. It is set once per input file and used by
        /// every WriteLogFile call.
        /// </summary>
        static string logFile = "";
        // The import folder as it stands in a file path on this system ("\Import\" on Windows).
        static readonly string ImportDir = Path.DirectorySeparatorChar + "Import" + Path.DirectorySeparatorChar;

        /// <summary>
        /// importType1AGNos is the number of access-group columns in each line and must not exceed
        /// the 16 slots of BadgeRecord.Ags. The line layout is key|last name|first
        /// name|AG1..AGn|enabled|badge text|date of birth|access number.
        /// </summary>
        public static void DoBadgeImport(int importType1AGNos)
        {
            ReadAgMapping();

            foreach (string file in Directory.EnumerateFiles(scanFolder, "*.txt"))
            {
                // The timestamp suffix, taken per file, keeps each run's log and processed file
                // names distinct down to the second.
                string unique = "_" + DateTime.Now.ToString("ddMMyyy_HHmmss");

                // The log is placed in a Logs subfolder. For example, ...\Import\a.txt logs to
                // ...\Import\Logs\a__<stamp>_Log.txt. If the path has no Import folder, Replace
                // leaves the folder unchanged.
                logFile = file.Replace(ImportDir, ImportDir + "Logs" + Path.DirectorySeparatorChar).Replace(".txt", "_" + unique + "_Log.txt");

                string fileNesName;
                using (StreamReader sr = new StreamReader(file))
                {
                    // Read again for each file, so the length check on new badge numbers uses the
                    // current setting.
                    BadgeLength = ClientData.BadgeLen();

                    WriteLogFile("Start processing ..." + file);

                    // Numbers the lines in the log. Blank lines and lines whose outer catch fires
                    // skip the increment through continue.
                    int recordCount = 1;
                    while (!sr.EndOfStream)
                    {
                        try
                        {
                            var fdata = sr.ReadLine();

                            // ReadLine cannot return null here because EndOfStream was false.
                            // Lines holding only whitespace are ignored.
                            if (string.IsNullOrEmpty(fdata.Trim()))
                            {
                                continue;
                            }
                            WriteLogFile(recordCount + " - Raw data : " + fdata);

                            var strArr = fdata.Split('|');
                            try
                            {
                                BadgeRecord br = new BadgeRecord
                                {
                                    Us1 = strArr[0].Trim(),
                                    LastName = strArr[1].Trim(),
                                    FirstName = strArr[2].Trim()
                                };

                                // AG handling
                                int curPos = 3;
                                // Each group column starts at index 3 and advances curPos. With
                                // two columns, curPos ends at 5, so Enable is read from column 5,
                                // badge text from 6, birth date from 7 and access number from 8.
                                // Text that is not a number becomes 0 before mapping.
                                for (int i1 = 0; i1 < importType1AGNos; i1++)
                                {
                                    Int16.TryParse(strArr[3 + i1], out br.Ags[i1]);
                                    br.Ags[i1] = GetMapAgNo(br.Ags[i1]);
                                    curPos++;
                                }

                                // Only the exact text 1 enables the badge. Anything else,
                                // including true or yes, disables it.
                                br.Enable = (strArr[curPos].Trim() == "1") ? true : false;
                                br.Us2 = strArr[curPos + 1].Trim();

                                // A date that does not parse leaves Dob as DateTime.MinValue.
                                DateTime.TryParse(strArr[curPos + 2], out br.Dob);
                                br.AccessNbr = strArr[curPos + 3].Trim();
                                // A line with too few columns throws IndexOutOfRangeException
                                // before this call. The inner catch logs it and the line is still
                                // counted.
                                UpdateRecordToDatabase(br, importType1AGNos);
                            }
                            catch (Exception ix)
                            {
                                WriteLogFile(ix.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteLogFile(ex.Message);
                            continue;
                        }

                        recordCount++;
                    }
                }
                // Example: ...\Import\a.txt becomes ...\Import\Processed\a_<stamp>.txt. The move
                // happens after the using block has closed the reader.
                fileNesName = file.Replace(ImportDir, ImportDir + "Processed" + Path.DirectorySeparatorChar);
                fileNesName = fileNesName.Replace(".txt", unique + ".txt");
                File.Move(file, fileNesName);
                WriteLogFile("Completed.");
            }
        }

        /// <summary>
        /// Returns the database group number for an imported one, or 0 when no mapping exists. For
        /// example, with 5 mapped to 12, input 5 returns 12, and an unmapped 7 returns 0 with a
        /// warning.
        /// </summary>
        private static short GetMapAgNo(short agno)
        {
            int agVal = 0;

            agMapping.TryGetValue(agno, out agVal);
            // Group 0 stands for no group, so a warning is logged only for a non-zero number
            // without a mapping.
            if (agno != 0 && agVal == 0)
            {
                WriteLogFile($"Warning : No access group matching found for : {agno}"); ;
            }
            return (short)agVal;
        }

        /// <summary>
        /// Runs the checks in a fixed order and logs only the first failure: key present, key a
        /// positive Int64, last name present, badge text present, badge text a positive Int64. For
        /// example, key 0042 passes as 42, key -3 fails the zero check, and badge text 12a fails
        /// the format check.
        /// </summary>
        private static bool CheckDataValidity(BadgeRecord br)
        {
            if (!string.IsNullOrEmpty(br.Us1))
            {
                long bNo = 0;
                if (Int64.TryParse(br.Us1, out bNo))
                {
                    if (bNo > 0)
                    {
                        if (!string.IsNullOrEmpty(br.LastName))
                        {
                            // Check for Badge number
                            if (string.IsNullOrEmpty(br.Us2))
                            {
                                WriteLogFile("Insert Badge : Field11 can't be empty or null");
                            }
                            else
                            {
                                bNo = 0;
                                if (Int64.TryParse(br.Us2, out bNo))
                                {
                                    if (bNo > 0)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        WriteLogFile("Insert Badge : Field11 can't be less than or equal zero");
                                    }
                                }
                                else
                                {
                                    WriteLogFile("Insert Badge : Field11 is invalid format");
                                }

                            }
                        }
                        else
                        {
                            WriteLogFile("Insert Badge : LN can't be empty or null");
                        }
                    }
                    else
                    {
                        WriteLogFile("Insert Badge : Field1 can't be less than or equal zero");
                    }

                }
                else
                {
                    WriteLogFile("Insert Badge : Field1 is invalid format");
                }
            }
            else
            {
                WriteLogFile("Insert Badge : Field1 can't be empty");
            }

            return false;
        }

        /// <summary>
        /// Compares only the first importType1AGNos slots, so groups in later slots of a stored
        /// badge never count as a change. Both arrays must have at least that many entries.
        /// </summary>
        static bool CompareAG(Int16[] array1, Int16[] array2, int importType1AGNos)
        {
            for (int i = 0; i < importType1AGNos; i++)
            {
                if (array1[i] != array2[i])
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Validates one imported record, then either updates the stored person matched by user
        /// field 1 or inserts a new person and badge. Failures are logged and not thrown.
        /// </summary>
        private static void UpdateRecordToDatabase(BadgeRecord br, int importType1AGNos)
        {
            string result = string.Empty;

            StringBuilder agString = new StringBuilder();
            for (int i = 0; i < importType1AGNos; i++)
            {
                agString.Append(br.Ags[i] + "\t");
            }

            // Built before validation, so the log lines below show the record as it was read, with
            // tab-separated fields.
            string importData = $"{br.Us1}\t{br.LastName}\t{br.FirstName}\t{agString.ToString()}{br.Enable}\t{br.Us2}\t{br.Dob}\t{br.AccessNbr}";

            if (!CheckDataValidity(br))
            {
                return;
            }

            // Validation complete till here 


            BadgeRecord extRecord = IsRecordExsist(br.Us1);
            // A null result means no person carries this key, or the lookup failed. Either way the
            // record is inserted as new.
            if (extRecord != null)
            {
                // check any new data needs to be updated
                if (br.Us2 != extRecord.Us2 ||
                    br.Us1 != extRecord.Us1 ||
                    br.FirstName != extRecord.FirstName ||
                    br.LastName != extRecord.LastName ||
                    !CompareAG(br.Ags, extRecord.Ags, importType1AGNos) ||
                    br.Dob != extRecord.Dob ||
                    br.Enable != extRecord.Enable ||
                    br.AccessNbr != extRecord.AccessNbr)
                {
                    WriteLogFile("Update Badge : " + importData);

                    try
                    {
                        bool updatePerson = false;

                        // Assigning Bc runs the setter. br's person, badge and access rows then
                        // come from the existing record's business-layer object, so the edits
                        // below are what extRecord.Bc.WriteData later saves.
                        br.Bc = extRecord.Bc;
                        br.BadgeNo = extRecord.BadgeNo;

                        if (br.Us2 != extRecord.Us2)
                        {
                            // A changed badge text replaces the badge number. The new number is
                            // written into the badge row and kept on both records for the access
                            // rows and user-field updates that follow.
                            extRecord.BadgeNo = UInt64.Parse(br.Us2);
                            br.BadgeNo = extRecord.BadgeNo;
                            br.drBadge["Badge"] = extRecord.BadgeNo;
                        }
                        br.Facility = extRecord.Facility;

                        // All three person fields are rewritten together when any one of them
                        // differs.
                        if (br.FirstName != extRecord.FirstName ||
                            br.LastName != extRecord.LastName ||
                            br.Dob != extRecord.Dob)
                        {
                            extRecord.drPerson["LastName"] = br.LastName;
                            extRecord.drPerson["FrstName"] = br.FirstName;
                            extRecord.drPerson["DateOfBirth"] = br.Dob;
                            extRecord.drPerson["lastUpdated"] = DateTime.UtcNow;
                            updatePerson = true;
                        }

                        int enabled = (br.Enable) ? 1 : 0;
                        // Convert.ToInt32 turns the stored flag into 1 or 0 before comparing it
                        // with the imported value.
                        if (Convert.ToInt32(extRecord.drBadge["Enabled"]) != enabled)
                        {
                            extRecord.drBadge["Enabled"] = enabled;
                            extRecord.drBadge["lastUpdated"] = DateTime.UtcNow;
                            updatePerson = true;
                        }

                        if (updatePerson || (br.Ags != extRecord.Ags))
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                // Access rows are rebuilt on the shared business-layer data first,
                                // so the single SetData call saves person, badge and access
                                // changes together. A non-empty result is logged as an error.
                                ProcessAccessInfo(br);

                                result = ClientData.SetData(extRecord.Bc.WriteData);
                                if (!string.IsNullOrEmpty(result))
                                {
                                    WriteLogFile("Update Badge : " + result);
                                }
                                updatePerson = true;
                            }
                        }

                        if (string.IsNullOrEmpty(result))
                        {
                            // After a badge change, UpdateUserFieldBadge must run first to move
                            // all of the person's user-field rows to the new badge. Only then can
                            // UpdateUserField, which matches on badge, find the field-2 row and
                            // store the new text.
                            if (extRecord.Us2 != br.Us2)
                            {
                                UpdateUserFieldBadge(extRecord.PersonID, (long)extRecord.BadgeNo, extRecord.Facility);
                                UpdateUserField(extRecord.PersonID, (long)extRecord.BadgeNo, extRecord.Facility, br.Us2, _userField2);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteLogFile("Update Badge : " + ex.Message);
                    }
                }
                else
                {
                    WriteLogFile("No Change Badge : " + importData);
                    return;
                }
            }
            else
            {
                // Check for New badge number
                try
                {
                    // Us2 has already passed CheckDataValidity as a positive Int64, so this
                    // conversion sees only numeric text.
                    br.BadgeNo = Convert.ToUInt64(br.Us2);

                    // Leading zeros do not count toward the length. With BadgeLength 6, text
                    // 000123 becomes 123, has 3 digits and passes, while 1234567 has 7 and is
                    // rejected.
                    if (br.BadgeNo.ToString().Length > BadgeLength)
                    {
                        WriteLogFile("Insert Badge : Badge lenght is gater than settings");
                        return;
                    }

                    // A badge number that already exists stops the insert, so no two persons end
                    // up sharing it.
                    if (Telratix.Common.MiscUtils.GotData(ClientData.GetBadgeName(Convert.ToInt64(br.Us2), 0)))
                    {
                        WriteLogFile("Field11 is exists as a Badge number");
                        return;
                    }

                    WriteLogFile("Insert Badge : " + importData);

                    // The returned object goes through the Bc setter, which binds drPerson,
                    // drBadge and dtBadgeAccess to the new object's rows.
                    br.Bc = ClientData.AddNewPerson(ref result, true);
                    // The badge row is written with the number taken from Us2, the same value that
                    // passed the checks above.
                    br.BadgeNo = Convert.ToUInt64(br.Us2);

                    if (string.IsNullOrEmpty(result))
                    {
                        // The person ID is generated here and written to the person and badge
                        // rows, and later to the partition and the user fields.
                        br.PersonID = Guid.NewGuid();

                        // The last name was already checked. New persons also need a first name.
                        if (!string.IsNullOrEmpty(br.LastName) && !string.IsNullOrEmpty(br.FirstName))
                        {
                            //fill person data
                            br.drPerson["caObjectID"] = br.PersonID;
                            br.drPerson["PersonID"] = br.PersonID;
                            br.drPerson["Gender"] = 0;
                            br.drPerson["LastName"] = br.LastName;
                            br.drPerson["FrstName"] = br.FirstName;
                            br.drPerson["lastUpdated"] = DateTime.UtcNow;
                            br.drPerson["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                            br.drPerson["ExcludeFromPrivacyMode"] = 0;
                            br.drPerson["DateOfBirth"] = br.Dob;

                            //Fill badge data
                            DataPump.SetBadgeDefaults(br.drBadge);
                            br.drBadge["PersonID"] = br.PersonID;
                            br.drBadge["Badge"] = br.BadgeNo;
                            br.drBadge["lastUpdated"] = DateTime.UtcNow;
                            br.drBadge["UTCOffset"] = MiscUtils.GetUTCOffset;
                            br.drBadge["LastOperator"] = ClientData.CurrentOperator.OperatorId;
                            br.drBadge["Enabled"] = br.Enable ? 1 : 0;


                            //remove any existing access
                            for (int i = 0; i < br.dtBadgeAccess.Rows.Count; i++)
                            {
                                // Access rows already present in the new object are deleted before
                                // ProcessAccessInfo adds the imported groups.
                                br.dtBadgeAccess.Rows[i].Delete();
                            }

                            ProcessAccessInfo(br);

                            //Save the record
                            result = ClientData.SetData(br.Bc.WriteData);

                            if (string.IsNullOrEmpty(result))
                            {
                                // Runs only after SetData returned no error.
                                DataPump.AddToPartitionNoId(br.PersonID);
                            }

                            // Insert Userfields
                            if (string.IsNullOrEmpty(result))
                            {
                                // Storing the key in user field 1 is what lets a later import of
                                // the same key find this person through IsRecordExsist.
                                AddUserField(br.PersonID, (long)br.BadgeNo, br.Facility, br.Us1, _userField1);
                                AddUserField(br.PersonID, (long)br.BadgeNo, br.Facility, br.Us2, _userField2);
                            }
                        }
                        else
                        {
                            result = "First name and Last name is required";
                            WriteLogFile("Insert Badge : " + result);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteLogFile("Insert Badge : " + ex.Message);
                }
            }

        }

        /// <summary>
        /// Fetches the list of defined access groups once, then walks all 16 slots of Ags, not only
        /// the imported count. A slot whose number appears in the list's ValueMember column is
        /// written at sequence slot+1. A slot whose number is not listed leaves that sequence
        /// unchanged. Slots past the imported count hold 0 and act only if 0 is listed.
        /// </summary>
        private static string ProcessAccessInfo(BadgeRecord br)
        {
            DataSet ds = ClientData.GetResultSet("AccessGroupList");
            String sResult = "";
            for (int i = 0; i < br.Ags.Length; i++)
            {
                var modifyAg = false;
                var accActiveDateValUtc = new object();
                var accExpireDateValUtc = new object();

                var recordExsist = false;
                if (Telratix.Common.MiscUtils.GotData(ds))
                {
                    if (ds.Tables[0].Select($"ValueMember ={br.Ags[i]}").Length > 0)
                    {
                        recordExsist = true;
                    }
                }
                if (recordExsist)
                {
                    // Both rows get the same UTC timestamp, so they are saved as changed along
                    // with the access rows.
                    br.drPerson["lastUpdated"] = br.drBadge["lastUpdated"] = DateTime.UtcNow;

                    // Slot index i becomes sequence i+1, so slot 0 is written as AGSeq 1.
                    AddNewAccessGroup(br.Bc, (ushort)br.Ags[i], i + 1, br.BadgeNo, br.Facility, accActiveDateValUtc, accExpireDateValUtc, modifyAg);
                }
            }
            return sResult;
        }


        /// <summary>
        /// Places group pAGNo at sequence pSeqNo in the BadgeAccess table of bc. It first deletes
        /// every row holding that group, then reuses, adds or deletes the row at that sequence.
        /// Group 0 only clears the sequence.
        /// </summary>
        public static void AddNewAccessGroup(BusinessLayerClass bc, UInt16 pAGNo, int pSeqNo, ulong Badge, uint Facility, object ActiveDate, object ExpireDate, bool modifyAg)
        {
            //check any access group with given number exists
            DataTable tblBadgeAccess = bc.WriteData.Data.Tables["BadgeAccess"];

            // remove existing entries for this access group
            DataRow[] existBadges = tblBadgeAccess.Select("AGroupNo=" + pAGNo);
            // DataTable.Select leaves out deleted rows, so rows deleted here are not found by the
            // sequence lookup below.
            for (int i = 0; i < existBadges.Length; i++)
            {
                int x = tblBadgeAccess.Rows.IndexOf(existBadges[i]);
                tblBadgeAccess.Rows[x].Delete();
            }

            DataRow acRow;

            var isNewAc = false;
            // Example: sequence 2 holds group 7. Importing 9 at sequence 2 reuses that row and
            // changes it to 9. Importing 7 again first deletes the row, so the lookup finds
            // nothing and a new row is added.
            acRow = tblBadgeAccess.Select("AGSeq=" + pSeqNo).FirstOrDefault();
            // A new row is needed only when no current row holds this sequence and the group is
            // real.
            if (acRow == null && pAGNo > 0)
            {
                //create new access level row
                acRow = tblBadgeAccess.NewRow();
                isNewAc = true;
            }
            else if (pAGNo == 0)
            {
                // Group 0 clears the sequence: its row is deleted if present, and nothing is
                // added.
                if (acRow != null)
                {
                    //delete badgeAccess
                    int x = tblBadgeAccess.Rows.IndexOf(acRow);
                    tblBadgeAccess.Rows[x].Delete();
                }

                return;
            }

            //fill badgeaccess data
            acRow["LastUpdated"] = DateTime.UtcNow;
            acRow["caObjectID"] = Guid.NewGuid();
            acRow["Badge"] = Badge;
            acRow["facility"] = Facility;
            acRow["PointAccess"] = false;
            acRow["AGSeq"] = pSeqNo;
            acRow["AGroupNo"] = pAGNo;
            acRow["UTCOffset"] = MiscUtils.GetUTCOffset;

            // A reused row is already in the table, so only a newly created row is added.
            if (isNewAc)
            {
                tblBadgeAccess.Rows.Add(acRow);
            }
        }

        /// <summary>
        /// Finds the person whose user field 1 equals Us1 and loads it into a BadgeRecord in the
        /// same shape as an imported line, so UpdateRecordToDatabase can compare them. Returns null
        /// when there is no match.
        /// </summary>
        private static BadgeRecord IsRecordExsist(string Us1)
        {
            try
            {
                string result = string.Empty;

                DataSet ds = ReadUserFieldData(_userField1, Us1);

                if (Telratix.Common.MiscUtils.GotData(ds))
                {
                    // When several user-field rows carry the same key, only the first is used.
                    DataRow dr = ds.Tables[0].Rows[0];
                    BadgeRecord br = new BadgeRecord
                    {
                        PersonID = Guid.Parse(dr["PersonID"].ToString()),
                        BadgeNo = (UInt64)Telratix.Common.MiscUtils.CheckInt64Null("Badge", dr),
                        Facility = (UInt16)Telratix.Common.MiscUtils.CheckIntNull("Facility", dr),
                        Us1 = Telratix.Common.MiscUtils.CheckNull("UserFieldValue", dr)
                    };

                    // Us2 comes from user field 2 of the found badge and facility, and is empty
                    // when that field is absent.
                    br.Us2 = ReadUserFieldValue(br.BadgeNo, br.Facility, _userField2);

                    BusinessLayerClass bc = DataPump.GetPersonalBc(br.PersonID, br.BadgeNo, br.Facility, ref result);
                    // If the person cannot be loaded, the record is still returned, with only the
                    // values read from user fields and no bound rows.
                    if (bc != null && (string.IsNullOrEmpty(result)))
                    {
                        br.Bc = bc;
                        br.FirstName = Telratix.Common.MiscUtils.CheckNull("FrstName", br.drPerson);
                        br.LastName = Telratix.Common.MiscUtils.CheckNull("LastName", br.drPerson);

                        if (br.drPerson["DateOfBirth"] != DBNull.Value)
                        {
                            br.Dob = (DateTime)br.drPerson["DateOfBirth"];
                        }

                        br.Enable = Telratix.Common.MiscUtils.CheckBooleanNull("Enabled", br.drBadge);

                        foreach (DataRow drAg in br.dtBadgeAccess.Rows)
                        {
                            int ag = Telratix.Common.MiscUtils.CheckIntNull("AGSeq", drAg);
                            // Access sequence n fills slot n-1. A sequence of 0 or above 16
                            // throws, and the catch below turns the whole lookup into null.
                            br.Ags[ag - 1] = (Int16)Telratix.Common.MiscUtils.CheckIntNull("AGroupNo", drAg);
                        }
                    }
                    return br;

                }
            }
            catch (Exception ex)
            {
                WriteLogFile("IsRecordExsist : " + ex.Message);
            }

            return null;

        }

        /// <summary>
        /// Returns the rows of the named user field whose value equals userfieldValue. Returns null
        /// when there are none or the query throws. Both values are passed as parameters, not built
        /// into the SQL text.
        /// </summary>
        private static DataSet ReadUserFieldData(string userfieldName, string userfieldValue)
        {
            string result = "";
            try
            {
                string cmdText = "SELECT uf.Badge, uf.Facility, uf.PersonID, uf.UserFieldID, ud.UserFieldName, uf.UserFieldValue " +
                    " FROM UserFields as uf inner join UserFieldDef as ud " +
                    " on ud.UserFieldID = uf.UserFieldID " +
                    " where ud.UserFieldName =@UserFieldName" +
                    " and uf.UserFieldValue=@UserFieldValue";

                QueryParamList pars = new QueryParamList();
                pars.AddParam("UserFieldName", DbType.String, userfieldName);
                pars.AddParam("UserFieldValue", DbType.String, userfieldValue);

                DataSet ds = SqlQuery(cmdText, pars, ref result);

                if (Telratix.Common.MiscUtils.GotData(ds))
                {
                    return ds;
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
                WriteLogFile("ReadUserFieldData : " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns the value of the named user field for one badge and facility, taking the first
        /// row if several match. Returns an empty string when none exists or on error.
        /// </summary>
        private static string ReadUserFieldValue(UInt64 badge, int facility, string userfieldName)
        {
            string result = "";
            try
            {
                string cmdText = "SELECT uf.Badge, uf.Facility, uf.PersonID, uf.UserFieldID, ud.UserFieldName, uf.UserFieldValue " +
                    "FROM UserFields as uf inner join UserFieldDef as ud " +
                    "on ud.UserFieldID = uf.UserFieldID " +
                    "where uf.Badge =@Badge and uf.Facility=@Facility and ud.UserFieldName =@UserFieldName";

                QueryParamList pars = new QueryParamList();
                pars.AddParam("Badge", DbType.Int64, badge);
                pars.AddParam("Facility", DbType.Int32, facility);
                pars.AddParam("UserFieldName", DbType.String, userfieldName);

                DataSet ds = SqlQuery(cmdText, pars, ref result);

                if (Telratix.Common.MiscUtils.GotData(ds))
                {
                    return Telratix.Common.MiscUtils.CheckNull("UserFieldValue", ds.Tables[0].Rows[0]);
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
                WriteLogFile("ReadUserFieldValue : " + ex.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// Matches rows only on badge and the field definition's name, so the Badge column must
        /// already hold the number passed in. Returns the text left in result, or the exception
        /// message.
        /// </summary>
        private static string UpdateUserField(Guid personId, long badge, int facility, string fieldValue, string userfield)
        {
            string result = "";
            try
            {
                QueryParamList pars = new QueryParamList();
                pars.AddParam("UserFieldValue", DbType.String, fieldValue);
                pars.AddParam("StatName", DbType.String, Environment.MachineName);
                pars.AddParam("Badge", DbType.Int64, badge);
                pars.AddParam("FieldName", DbType.String, userfield);

                string updateCommand = @"UPDATE UserFields SET UserFieldValue =@UserFieldValue, 
LastUpdated=GETUTCDATE(), LastWorkStation=@StatName WHERE Badge=@Badge AND UserFieldID=(SELECT UserFieldID FROM UserFieldDef WHERE UserFieldName=@FieldName) ";

                SqlQuery(updateCommand, pars, ref result);
            }
            catch (Exception ex)
            {
                result = ex.Message;
                WriteLogFile("UpdateUserField : " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Rewrites the badge and facility on every user-field row of the person.
        /// </summary>
        private static string UpdateUserFieldBadge(Guid personId, long badge, int facility)
        {
            string result = "";
            try
            {
                QueryParamList pars = new QueryParamList();
                pars.AddParam("Badge", DbType.Int64, badge);
                pars.AddParam("Facility", DbType.Int32, facility);
                pars.AddParam("PersonID", DbType.Guid, personId);

                SqlQuery("update UserFields set Badge = @Badge, Facility = @Facility where PersonID = @PersonID", pars, ref result);
            }
            catch (Exception ex)
            {
                result = ex.Message;
                WriteLogFile("UpdateUserFieldBadge : " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Inserts the named user field for this person, badge and facility, or updates its value
        /// if such a row exists, in one SQL batch. The field ID is looked up by name in
        /// UserFieldDef in both branches.
        /// </summary>
        private static string AddUserField(Guid personId, long badge, int facility, string fieldValue, string userfield)
        {
            string result = "";
            try
            {
                QueryParamList pars = new QueryParamList();
                pars.AddParam("UserFieldValue", DbType.String, fieldValue);
                pars.AddParam("StatName", DbType.String, Environment.MachineName);
                pars.AddParam("PersonID", DbType.Guid, personId);
                pars.AddParam("Badge", DbType.Int64, badge);
                pars.AddParam("Facility", DbType.Int32, facility);
                pars.AddParam("FieldName", DbType.String, userfield);

                string addCommand = @"
IF NOT EXISTS(
    SELECT * FROM UserFields WHERE Badge=@Badge AND @Facility=Facility AND PersonID=@PersonID AND UserFieldID=(SELECT UserFieldID FROM UserFieldDef WHERE UserFieldName=@FieldName)
)INSERT INTO UserFields(PersonID,Badge,Facility,UserFieldID,UserFieldValue,LastUpdated,caObjectID,LastWorkStation) 
VALUES (@PersonID,@Badge,@Facility,(SELECT UserFieldID FROM UserFieldDef WHERE UserFieldName=@FieldName),@UserFieldValue,getutcdate(),newid(),@StatName)
ELSE

UPDATE UserFields SET UserFieldValue =@UserFieldValue, LastUpdated=GETUTCDATE(), LastWorkStation=@StatName WHERE Badge=@Badge AND @Facility=Facility AND PersonID=@PersonID AND UserFieldID=(SELECT UserFieldID FROM UserFieldDef WHERE UserFieldName=@FieldName) 
";

                SqlQuery(addCommand, pars, ref result);
            }
            catch (Exception ex)
            {
                result = ex.Message;
                WriteLogFile("AddUserField : " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Maximum digit count for new badge numbers, read from ClientData at the start of each
        /// import file.
        /// </summary>
        private static int BadgeLength = 0;

        /// <summary>
        /// One imported line or one stored person, held in the same shape so the two can be
        /// compared field by field.
        /// </summary>
        private class BadgeRecord
        {
            public UInt64 BadgeNo;
            public UInt16 Facility;
            public bool Enable;

            private BusinessLayerClass _bc;
            public DataRow drPerson;
            public DataRow drBadge;
            public DataTable dtBadgeAccess;

            /// <summary>
            /// Setting Bc binds the row shortcuts to that object's data: row 0 of its main table as
            /// the person, row 0 of the Badge table, and the whole BadgeAccess table. These tables
            /// must exist and the first two must have a row, or the setter throws.
            /// </summary>
            public BusinessLayerClass Bc
            {
                get => _bc;
                set
                {
                    _bc = value;
                    this.drPerson = _bc.WriteData.Data.Tables[_bc.WriteData.MainTable].Rows[0];
                    this.drBadge = _bc.WriteData.Data.Tables["Badge"].Rows[0];
                    this.dtBadgeAccess = _bc.WriteData.Data.Tables["BadgeAccess"];
                }
            }

            public Guid PersonID = Guid.Empty;
            /// <summary>
            /// Slot n-1 holds the group for access sequence n. The 16 slots cap the number of group
            /// columns an import can use.
            /// </summary>
            public Int16[] Ags = new Int16[16];
            /// <summary>
            /// Us1 is the key matched against user field 1. Us2 is the badge number as text, also
            /// stored in user field 2.
            /// </summary>
            public string Us1 = string.Empty;
            public string Us2 = string.Empty;
            /// <summary>
            /// DateTime.MinValue stands for no birth date read.
            /// </summary>
            public DateTime Dob = DateTime.MinValue;
            public string LastName = string.Empty;
            public string FirstName = string.Empty;
            public string AccessNbr = string.Empty;
        }

        /// <summary>
        /// Appends a line stamped with local time to the current log file. Any failure to open or
        /// write the file, including before a log path is set, is swallowed so that logging never
        /// stops the import.
        /// </summary>
        private static void WriteLogFile(string message)
        {
            try
            {
                string msg = DateTime.Now.ToString() + " : " + message;

                // The file is opened in append mode for each message, so earlier lines are kept
                // and each message reaches the file before the next step.
                using (StreamWriter sw = new StreamWriter(logFile, true))
                {
                    sw.WriteLine(msg);
                    sw.Close();
                }
            }
            catch
            {
            }
        }
    }
}
