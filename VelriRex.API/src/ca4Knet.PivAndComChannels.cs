/*
 * Maintains PIV-I badges, formats the times in event, pending and audit rows, and inserts, deletes
 * or updates communication servers, communication channels and panels. Each PIV method first finds
 * the badge with ClientData.GetBadgeFromPivi and then finds the person with GetBadgeName. From
 * there it either loads a person business object through GetPersonalBc or deletes the record by
 * parameters. Badge fields are cut from fixed positions of the PIV string and converted with
 * HexToDecimal. Changes are written by editing the rows of a business object's WriteData and
 * passing it to ClientData.SetData, and a null or empty result counts as success. The public
 * operation methods map a code of 0, 1 or 2 to a private method, store its message in the shared
 * lastError field and return 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using VelriRex.KnownObjects;
using Telratix.NetworkUtils;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.API
{
    /// <summary>
    /// API Class
    /// </summary>
    public partial class ca4Knet
    {
        #region PIV Interface 

        /// <summary>
        /// Function to insert a PIV-I badge together with a new person
        /// </summary>
        /// <param name="pivData"></param>
        /// <param name="FirstName"></param>
        /// <param name="LastName"></param>
        /// <param name="MI"></param>
        /// <param name="AGNos"></param>
        /// <returns></returns>
        string InsertPiviBadge(string pivData, string FirstName, string LastName, string MI, ushort[] AGNos)
        {
            string errString = null;

            // LastName is the only required name. An empty value returns this message before any
            // lookup or insert happens.
            if (string.IsNullOrEmpty(LastName))
            {
                errString = "LastName cannot be null or empty";
                return errString;
            }

            // The lookup decides the path. If rows are found, the badge is already known and the
            // method returns the fixed message at the end without any change. If no rows are
            // found, a new person is created.
            DataSet ds = ClientData.GetBadgeFromPivi(pivData, ref errString);
            bool bAddData = !MiscUtils.GotData(ds);

            if (bAddData)
            {
                // AddNewPerson returns a person business object whose WriteData holds template
                // rows, and the code below fills row 0 of the main, Badge and BadgeAccess tables.
                // Any error text in errString at this point stops the insert, and that text is
                // returned.
                KnownObjects.BusinessLayerClass bc = ClientData.AddNewPerson(ref errString, true);
                bAddData = string.IsNullOrEmpty(errString);


                if (bAddData)
                {
                    // The same Guid becomes caObjectID and PersonID of the person, PersonID of the
                    // badge row, CurrentObjectId and the partition entry, which links them all.
                    Guid objectId = Guid.NewGuid();

                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ExcludeFromPrivacyMode"] = 0;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PrivacyModeStatus"] = 0;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = objectId;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PersonID"] = objectId;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Gender"] = 0;
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastName"] = LastName;

                    if (!String.IsNullOrEmpty(FirstName)) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["FrstName"] = FirstName;
                    if (!String.IsNullOrEmpty(MI)) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MiddleName"] = MI;

                    // Both rows get the same kind of UTC timestamp, and LastOperator below comes
                    // from ClientData.CurrentOperator for both.
                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["lastUpdated"] = DateTime.UtcNow;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["lastUpdated"] = DateTime.UtcNow;

                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastOperator"] = VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["LastOperator"] = VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId;

                    // This runs before the PIV fields are set, so any of those fields it also sets
                    // are overwritten by the values parsed from the PIV string.
                    SetBadgeDefaults(bc.WriteData.Data.Tables["Badge"].Rows[0]);

                    // CurrentObjectId is set before saving and stays set even if SetData fails.
                    CurrentObjectId = objectId;

                    // Parsing uses an uppercase copy, while the PIVI column keeps pivData as
                    // given. The string must be at least 32 characters long because the last field
                    // is read at position 31. A shorter string makes Substring throw
                    // ArgumentOutOfRangeException.
                    string pivi = pivData.ToUpper();
                    int somei = 0;

                    long somel = 0;

                    bc.WriteData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = 0;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["PersonID"] = objectId;

                    // Characters 8 to 13 are read as hex, turned into a decimal string and then
                    // into a number. For example, "00012C" becomes "300", which gives badge 300.
                    // This value is also used for the access groups.
                    ulong badge = Convert.ToUInt64(HexToDecimal(pivi.Substring(8, 6)));

                    bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge"] = badge;
                    // Facility is always 0, so the saved badge is keyed by the parsed badge number
                    // and facility 0.
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility"] = 0;
                    // The offset comes from MiscUtils.GetUTCOffset, the same value GetFormatedTime
                    // applies for timeFormat 0.
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["BadgeType"] = 2; //badge
                    // The other fields come from fixed positions: 0-3 AgencyCode, 4-7 SiteNo, 14
                    // series, 15 issue, 16-25 PersPIVId, 26 OrgCategory, 27-30 OrgId and 31
                    // OrgAssoc. Each is converted from hex to decimal. These are the same
                    // positions that FormatPiviData writes.
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = HexToDecimal(pivi.Substring(0, 4));
                    // A single hex digit always converts to a value from 0 to 15, so this TryParse
                    // succeeds. If it ever failed, somei would be 0.
                    int.TryParse(HexToDecimal(pivi.Substring(26, 1)), out somei);
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgCategory"] = somei;
                    int.TryParse(HexToDecimal(pivi.Substring(31, 1)), out somei);
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgAssoc"] = somei;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = HexToDecimal(pivi.Substring(4, 4));
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["issue"] = HexToDecimal(pivi.Substring(15, 1)).Trim();
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["series"] = HexToDecimal(pivi.Substring(14, 1)).Trim();
                    // Ten hex digits reach at most 1099511627775, which fits in a long. A failed
                    // parse stores 0.
                    long.TryParse(HexToDecimal(pivi.Substring(16, 10)), out somel);
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"] = somel;
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgId"] = HexToDecimal(pivi.Substring(27, 4));
                    bc.WriteData.Data.Tables["Badge"].Rows[0]["PIVI"] = pivData;

                    // Only row 0 of BadgeAccess is deleted before the access groups are added. A
                    // null table is skipped.
                    DataTable badgeAccessTable = bc.WriteData.Data.Tables["BadgeAccess"];
                    if (badgeAccessTable != null)
                        if (badgeAccessTable.Rows.Count > 0) badgeAccessTable.Rows[0].Delete();

                    // Each entry of AGNos is passed with i + 1, so the first entry gets 1, along
                    // with the parsed badge and facility 0. An empty array adds no rows, and a
                    // null array throws NullReferenceException.
                    for (int i = 0; i < AGNos.Length; i++)
                        AddNewAccessGroup(bc, AGNos[i], i + 1, badge, 0);

                    // One SetData call saves the person, badge and access rows together. A null or
                    // empty result is the success signal checked next.
                    errString = ClientData.SetData(bc.WriteData);

                    if (string.IsNullOrEmpty(errString))
                    {
                        //Elevate user into partition 'ALL'
                        AddToPartitionNoId(objectId);
                    }
                }

                // Returns null or empty after a successful save. Otherwise it returns the error
                // from AddNewPerson or SetData.
                return errString;
            }
            // Reached only when the lookup found an existing badge for this PIV data.
            return "PIVI Badge exit!";
        }

        /// <summary>
        /// Updates the person and badge found for pivData through a chain of lookups: PIV data to
        /// badge and facility, badge to PersonId, then PersonId to a loaded business object. If any
        /// step finds nothing, errString is returned as the lookups left it, with no not-found
        /// message, unlike DeletePiviBadge.
        /// </summary>
        string UpdatePiviBadge(string pivData, string FirstName, string LastName, string MI, ushort[] AGNos)
        {
            string errString = null;

            DataSet ds = ClientData.GetBadgeFromPivi(pivData, ref errString);

            if (MiscUtils.GotData(ds))
            {
                // Only the first row of each lookup is used when several come back.
                ulong Badge = (ulong)MiscUtils.CheckInt64Null("Badge", ds.Tables[0].Rows[0]);
                ushort Facility = (ushort)MiscUtils.CheckIntNull("Facility", ds.Tables[0].Rows[0]);

                ds = ClientData.GetBadgeName((Int64)Badge, Facility);

                if (MiscUtils.GotData(ds))
                {
                    // Guid.Parse throws FormatException if the PersonId text is not a Guid.
                    Guid PersonID = Guid.Parse(MiscUtils.CheckNull("PersonId", ds.Tables[0].Rows[0]));
                    BusinessLayerClass bc = GetPersonalBc(PersonID, Badge, Facility, ref errString);

                    // A null business object or any error from loading skips all changes and
                    // returns errString.
                    if ((bc != null) && (string.IsNullOrEmpty(errString)))
                    {
                        // Names change only when a non-empty value is given, so null or empty
                        // keeps the stored name. In insert, by contrast, LastName is required.
                        if (!String.IsNullOrEmpty(LastName)) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastName"] = LastName;
                        if (!String.IsNullOrEmpty(FirstName)) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["FrstName"] = FirstName;
                        if (!String.IsNullOrEmpty(MI)) bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MiddleName"] = MI;

                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["lastUpdated"] = DateTime.UtcNow;
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["lastUpdated"] = DateTime.UtcNow;
                        CurrentObjectId = PersonID;

                        // The badge fields are parsed again from the new PIV data exactly as in
                        // InsertPiviBadge. The stored badge number can therefore differ from the
                        // one used to load the record.
                        string pivi = pivData.ToUpper();
                        int somei = 0;
                        long somel = 0;

                        bc.WriteData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = 0;
                        Badge = Convert.ToUInt64(HexToDecimal(pivi.Substring(8, 6)));
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge"] = Badge;
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility"] = 0;
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["BadgeType"] = 2; //badge
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = HexToDecimal(pivi.Substring(0, 4));
                        int.TryParse(HexToDecimal(pivi.Substring(26, 1)), out somei);
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgCategory"] = somei;
                        int.TryParse(HexToDecimal(pivi.Substring(31, 1)), out somei);
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgAssoc"] = somei;
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = HexToDecimal(pivi.Substring(4, 4));
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["issue"] = HexToDecimal(pivi.Substring(15, 1)).Trim();
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["series"] = HexToDecimal(pivi.Substring(14, 1)).Trim();
                        long.TryParse(HexToDecimal(pivi.Substring(16, 10)), out somel);
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"] = somel;
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgId"] = HexToDecimal(pivi.Substring(27, 4));
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["PIVI"] = pivData;


                        // Every existing access row is marked deleted before the new list is
                        // added, so AGNos replaces the badge's access groups instead of adding to
                        // them.
                        DataTable bat = bc.WriteData.Data.Tables["BadgeAccess"];
                        if (bat != null)
                        {
                            if (bat.Rows.Count > 0)
                                foreach (DataRow dr in bat.Rows) { dr.Delete(); }
                        }

                        // The new access rows use the badge number from the new PIV data, together
                        // with facility 0, the same as the badge row.
                        for (int i = 0; i < AGNos.Length; i++)
                            AddNewAccessGroup(bc, AGNos[i], i + 1, Badge, 0);

                        errString = ClientData.SetData(bc.WriteData);
                    }
                }
            }

            return errString;
        }

        /// <summary>
        /// Function to DeletePiviBadge
        /// </summary>
        /// <param name="pivData"></param>
        /// <returns></returns>
        string DeletePiviBadge(string pivData)
        {
            string errString = null;

            DataSet ds = ClientData.GetBadgeFromPivi(pivData, ref errString);

            if (MiscUtils.GotData(ds))
            {
                Int64 Badge = MiscUtils.CheckInt64Null("Badge", ds.Tables[0].Rows[0]);
                Int32 Facility = MiscUtils.CheckIntNull("Facility", ds.Tables[0].Rows[0]);

                ds = ClientData.GetBadgeName(Badge, Facility);

                if (MiscUtils.GotData(ds))
                {
                    Guid PersonID = Guid.Parse(MiscUtils.CheckNull("PersonId", ds.Tables[0].Rows[0]));
                    // Deletion uses a parameter list instead of a loaded object. Badge, facility
                    // and PersonID select the record, caObjectID is Guid.Empty and AgNo is -1. The
                    // same list then goes to DeletePartition, which runs only after DeleteData
                    // reports success.
                    QueryParamList pl = new QueryParamList();

                    pl.AddParam("badge", System.Data.DbType.Int64, Badge);
                    pl.AddParam("facility", System.Data.DbType.Int32, Facility);
                    pl.AddParam("PersonID", System.Data.DbType.Guid, PersonID);
                    pl.AddParam("caObjectID", System.Data.DbType.Guid, Guid.Empty);
                    pl.AddParam("AgNo", System.Data.DbType.Int32, -1);

                    errString = ClientData.DeleteData("Personnel", pl);

                    if (string.IsNullOrEmpty(errString))
                    {
                        errString = ClientData.DeletePartition(pl, false);
                    }
                }

                // When GetBadgeName finds no person, the errString from the first lookup is
                // returned with no message.
                return errString;
            }

            return "No pivi badge record found.";
        }

        /// <summary>
        /// Function to Enable/Disable Pivi Badge
        /// </summary>
        /// <param name="pivData"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        string PiviBadgeEnableDisable(string pivData, bool enable)
        {
            string errString = null;

            DataSet ds = ClientData.GetBadgeFromPivi(pivData, ref errString);

            if (MiscUtils.GotData(ds))
            {
                ulong Badge = (ulong)MiscUtils.CheckInt64Null("Badge", ds.Tables[0].Rows[0]);
                ushort Facility = (ushort)MiscUtils.CheckIntNull("Facility", ds.Tables[0].Rows[0]);

                ds = ClientData.GetBadgeName((Int64)Badge, Facility);

                if (MiscUtils.GotData(ds))
                {
                    Guid PersonID = Guid.Parse(MiscUtils.CheckNull("PersonId", ds.Tables[0].Rows[0]));
                    BusinessLayerClass bc = GetPersonalBc(PersonID, Badge, Facility, ref errString);

                    if ((bc != null) && (string.IsNullOrEmpty(errString)))
                    {
                        // Only Enabled and the timestamps change. The chained assignment gives the
                        // person and badge rows the same lastUpdated value.
                        bc.WriteData.Data.Tables["Badge"].Rows[0]["Enabled"] = enable;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["lastUpdated"] = bc.WriteData.Data.Tables["Badge"].Rows[0]["lastUpdated"] = DateTime.UtcNow;
                        CurrentObjectId = PersonID;

                        errString = ClientData.SetData(bc.WriteData);
                    }
                }

                return errString;
            }

            return "No pivi badge record found.";
        }

        /// <summary>
        /// Function to format Pivi data
        /// </summary>
        /// <param name="Badge"></param>
        /// <param name="agencyCode"></param>
        /// <param name="orgCategory"></param>
        /// <param name="orgAssoc"></param>
        /// <param name="siteNo"></param>
        /// <param name="issue"></param>
        /// <param name="series"></param>
        /// <param name="persPIVId"></param>
        /// <param name="orgId"></param>
        /// <returns>PIVI data</returns>
        string FormatPiviData(ulong Badge, ushort agencyCode, ushort orgCategory, ushort orgAssoc, ushort siteNo, ushort issue, ushort series, ulong persPIVId, ulong orgId)
        {
            // Joins decimal values padded with zeros to widths 4, 4, 6, 1, 1, 10, 1, 4 and 1,
            // giving 32 characters in all. For example, agencyCode 12 becomes "0012". PadLeft
            // never cuts, so a wider value, such as Badge 1234567, shifts every later field and
            // makes the string longer.
            string pivi = agencyCode.ToString().PadLeft(4, '0') + siteNo.ToString().PadLeft(4, '0') + Badge.ToString().PadLeft(6, '0') + series.ToString().PadLeft(1, '0') + issue.ToString().PadLeft(1, '0') + persPIVId.ToString().PadLeft(10, '0') + orgCategory.ToString().PadLeft(1, '0') + orgId.ToString().PadLeft(4, '0') + orgAssoc.ToString().PadLeft(1, '0');
            return pivi;
        }
        /// <summary>
        /// Reads the decimal digits of persPIVId as if they were hex: 10 gives 16 and 255 gives
        /// 597. Zero returns at once. A value with more than 16 digits overflows ulong, and the
        /// parse throws OverflowException.
        /// </summary>
        ulong HexPersPIVToInt(ulong persPIVId)
        {
            if (persPIVId == 0)
            {
                return persPIVId;
            }

            return ulong.Parse(persPIVId.ToString(), System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Helper mthod to convert Hexnumber to decimal (string format)
        /// </summary>
        /// <param name="hex">String</param>
        /// <returns>String number return</returns>
        string HexToDecimal(string hex)
        {
            // Converts by repeated multiply-and-add, with dex holding decimal digits least
            // significant first. For each hex digit, every decimal digit is multiplied by 16 and
            // the carry is added, and any carry left over adds new digits. For "1F", '1' gives
            // [1]. Then 'F' gives 1*16+15 = 31, which is digit 1 with carry 3, so dex becomes [1,
            // 3] and the reversed result is "31". Input of any length works. An empty string gives
            // "0", and leading zeros are dropped.
            List<int> dex = new List<int> { 0 };
            foreach (char hexDigit in hex)
            {
                // A character that is not a hex digit makes Convert.ToInt32 throw FormatException.
                int hexVal =
                Convert.ToInt32(hexDigit.ToString(),
                16);
                for (int i = 0; i < dex.Count; i++)
                {
                    int val = dex[i] * 16 + hexVal;
                    dex[i] = val % 10;
                    hexVal = val / 10;
                }
                while (hexVal > 0)
                {
                    dex.Add(hexVal % 10);
                    hexVal = hexVal / 10;
                }
            }
            IEnumerable<char> chars = dex.Select(d => (char)('0' + d));
            char[] charArray = chars.Reverse().ToArray();
            return new string(charArray);
        }

        /// <summary>
        /// Loads the Personnel business object for one person and badge, with PersonID filling both
        /// PersonID and caObjectID and AgNo set to -1. Like GetData, it can return null or set
        /// errString, so callers check both.
        /// </summary>
        BusinessLayerClass GetPersonalBc(Guid PersonID, ulong Badge, ushort Facility, ref string errString)
        {
            QueryParamList pl = new QueryParamList();

            pl.AddParam("badge", System.Data.DbType.Int64, Badge);
            pl.AddParam("facility", System.Data.DbType.Int32, Facility);
            pl.AddParam("PersonID", System.Data.DbType.Guid, PersonID);
            pl.AddParam("caObjectID", System.Data.DbType.Guid, PersonID);
            pl.AddParam("AgNo", System.Data.DbType.Int32, -1);

            return ClientData.GetData("Personnel", pl, ref errString, true);
        }

        #endregion

        #region Time and local opr support methods

        /// <summary>
        /// This method will change date format to desired response after that view changes
        /// </summary>
        /// <param name="dt">Format Table</param>
        /// <param name="eventType">Event Type</param>
        private void DoChangeTimeFormat(DataTable dt, string eventType, int timeFormat = 0)
        {
            // A null table is ignored. eventType is compared exactly and case-sensitively: "Event"
            // and "pending" pick their setters, and any other value, including null, is treated as
            // an audit row.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (eventType == "Event")
                        SetTimeFormatEvent(dr, timeFormat);
                    else if (eventType == "pending")
                        SetTimeFormatPending(dr, timeFormat);
                    else
                        SetTimeFormatAudit(dr, timeFormat);
                }
            }
        }

        private void SetTimeFormatPending(DataRow dr, int timeFormat)
        {
            // The row's UTCOffSet is treated as minutes, and the date column is rewritten in
            // place. A DBNull offset or date makes Convert throw InvalidCastException.
            int utcoffset = Convert.ToInt32(dr["UTCOffSet"]);
            DateTime utcdate = Convert.ToDateTime(dr["aEDate"]);
            dr["aEDate"] = GetFormatedTime(utcdate, utcoffset, timeFormat);
        }

        private void SetTimeFormatAudit(DataRow dr, int timeFormat)
        {
            int utcoffset = Convert.ToInt32(dr["UTCOffSet"]);
            DateTime utcdate = Convert.ToDateTime(dr["revisionstamp"]);
            dr["revisionstamp"] = GetFormatedTime(utcdate, utcoffset, timeFormat);
        }

        private void SetTimeFormatEvent(DataRow dr, int timeFormat)
        {
            int utcoffset = Convert.ToInt32(dr["UTCOffSet"]);
            DateTime utcdate = Convert.ToDateTime(dr["EDate"]);
            // AckTStamp uses the same row offset as EDate. AckOpr is cast directly to Guid, so a
            // DBNull value throws InvalidCastException.
            DateTime ackdate = Convert.ToDateTime(dr["AckTStamp"]);
            Guid operatorid = (Guid)dr["AckOpr"];
            dr["EDate"] = GetFormatedTime(utcdate, utcoffset, timeFormat);
            dr["AckTStamp"] = GetFormatedTime(ackdate, utcoffset, timeFormat);
            // The operator name lookup runs once for every event row.
            dr["ScrName"] = GetLocalOperatorName(operatorid);
        }

        /// <summary>
        /// Utility method to return formatted date
        /// </summary>
        /// <param name="utcDate">UTC Date</param>
        /// <param name="utcOffset">UTCOffet of site</param>
        /// <param name="timeFormat">UIControl Time stamp</param>
        /// <returns>Date Time</returns>
        private DateTime GetFormatedTime(DateTime utcDate, int utcOffset, int timeFormat)
        {
            // timeFormat picks the offset in minutes. With 0, MiscUtils.GetUTCOffset is used for
            // every row. With 1, the row's own offset is used. Any other value returns utcDate
            // unchanged. For example, 12:00 with a row offset of -300 and timeFormat 1 gives
            // 07:00.
            DateTime timetoFormat = utcDate;
            switch (timeFormat)
            {
                case 0:
                    timetoFormat = utcDate.AddMinutes(MiscUtils.GetUTCOffset);
                    break;
                case 1:
                    timetoFormat = utcDate.AddMinutes(utcOffset);
                    break;
            }
            return timetoFormat;
        }

        private string GetLocalOperatorName(Guid operatorid)
        {
            // All operator names are fetched on every call. The Guid is quoted inside the Select
            // filter, and the loop returns the second column of the first match on its first pass.
            DataTable table = GetAllOperatorNames();
            if (table != null)
            {
                DataRow[] drr = table.Select("OperatorID='" + operatorid + "'");
                if (drr != null && drr.Length > 0)
                {
                    for (int i = 0; i < drr.Length; i++)
                    {
                        return drr[i][1].ToString();
                    }
                }
            }
            // Returned when there is no table or no row matches.
            return "Unseen";
        }
        #endregion

        #region MessageControl
        /// <summary>
        /// Inserts, deletes or updates a communication server. 
        /// </summary>
        /// <param name="pDescription">Description for the list</param>
        /// <param name="pUNCName">server name</param>
        /// <param name="pZENMEZONo">ZENMEZO No</param>
        /// <param name="pOperation">0-Insert,1-Delete.2-Update</param>
        /// <returns>returns 0</returns>
        public Int32 ComServerOperaton(String pDescription, String pUNCName, Int32 pZENMEZONo, UInt16 pOperation)
        {

            // The chosen method's message goes into lastError, and 0 is returned in every case, so
            // callers must read lastError for the outcome. An unknown operation code leaves
            // lastError unchanged.
            switch (pOperation)
            {
                case 0: lastError = InsertComServer(pDescription, pUNCName, pZENMEZONo);
                    break;
                case 1: lastError = DeleteComServer(pZENMEZONo);
                    break;
                case 2: lastError = UpdateComServer(pDescription, pUNCName, pZENMEZONo);
                    break;
            }
            return 0;
        }
        String InsertComServer(String pDescription, String pUNCName, Int32 pZENMEZONo)
        {
            // The UNC name is checked before the description, so when both are empty the UNC
            // message is returned.
            if (String.IsNullOrEmpty(pUNCName)) return "Enter UNC Name"; if (String.IsNullOrEmpty(pDescription)) return "Enter Server Description";
            string errString = null;

            // ZENMEZONo must be unique, and an existing number returns "Comport Exist".
            if (!ClientData.MComExists(pZENMEZONo))
            {
                Guid objectId = Guid.NewGuid();
                // AddNewDataChannel supplies a template DataChannel object. The new server starts
                // with IsAssigned false, and its Guid is added to a partition only after a
                // successful save.
                VelriRex.KnownObjects.BusinessLayerClass bc = ClientData.AddNewDataChannel(ref errString, false);
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = objectId;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["IsAssigned"] = false;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ZENMEZONo"] = pZENMEZONo;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UNCName"] = pUNCName;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Description"] = pDescription;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastOperator"] = VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId;
                errString = ClientData.SetData(bc.WriteData);
                if (string.IsNullOrEmpty(errString))
                    AddToPartitionNoId(objectId);
                return errString;
            }
            return "Comport Exist";
        }

        string UpdateComServer(String pDescription, String pUNCName, Int32 pZENMEZONo)
        {

            string errString = null;
            // "Comport Exist" is also returned here when no server with this ZENMEZONo exists.
            if (ClientData.MComExists(pZENMEZONo))
            {
                QueryParamList pl = new QueryParamList();
                pl.AddParam("ZENMEZONo", System.Data.DbType.Int32, pZENMEZONo);
                // The server is loaded by ZENMEZONo. The UNC name and description are written as
                // given, without the empty checks InsertComServer makes, and IsAssigned and
                // caObjectID keep their stored values.
                BusinessLayerClass bc = ClientData.GetData("DataChannel", pl, ref errString, false);
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UNCName"] = pUNCName;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Description"] = pDescription;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastOperator"] = VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId;
                errString = ClientData.SetData(bc.WriteData);
                return errString;
            }
            return "Comport Exist";
        }

        String DeleteComServer(Int32 pZENMEZONo)
        {
            string errString = null;
            QueryParamList pl = new QueryParamList();
            pl.AddParam("ZENMEZONo", System.Data.DbType.Int32, pZENMEZONo);
            // APIgetmcomkey maps the ZENMEZONo to the server's caObjectID. When no row comes back,
            // null is returned with no message.
            DataSet ds = ClientData.GetResultSet("APIgetmcomkey", pl);
            if (MiscUtils.GotData(ds))
            {
                // The key is added to the same list that already holds ZENMEZONo, so DeleteItem
                // receives both.
                pl.AddParam("caObjectID", System.Data.DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                errString = DeleteItem("DataChannel", pl);
            }
            return errString;
        }
        #endregion

        #region Comport COM object Operations

        /// <summary>
        /// Inserts, deletes or updates a communication channel
        /// </summary>
        /// <param name="pZENMEZONo">ZENMEZO No</param>
        /// <param name="pComport">Com Port</param>
        /// <param name="pComType">Com Type</param>
        /// <param name="pBAUDRate">Band Rate</param> 
        /// <param name="pIPAddress">IP Address</param> 
        /// <param name="pUTCZone">UTC Zone</param> 
        /// <param name="pOperation">0-Insert,1-Delete.2-Update</param>
        /// <returns>returns 0</returns>
        public Int32 ComChannelOperation(UInt16 pZENMEZONo, UInt16 pComport, UInt16 pComType, Int32 pBAUDRate, String pIPAddress, UInt16 pUTCZone, UInt16 pOperation)
        {

            // Follows the same pattern as ComServerOperaton: the message lands in lastError and 0
            // is always returned.
            switch (pOperation)
            {
                case 0: lastError = InsertComChannel(pZENMEZONo, pComport, pComType, pBAUDRate, pIPAddress, pUTCZone);
                    break;
                case 1: lastError = DeleteComChannel(pZENMEZONo, pComport);
                    break;
                case 2: lastError = UpdateComChannel(pZENMEZONo, pComport, pComType, pBAUDRate, pIPAddress, pUTCZone);
                    break;
            }
            return 0;
        }

        String InsertComChannel(UInt16 pZENMEZONo, UInt16 pComport, UInt16 pComType, Int32 pBAUDRate, String pIPAddress, UInt16 pUTCZone)
        {
            // The IP address is checked before any lookup, so an invalid address returns at once.
            if (!isValidIP(pIPAddress)) return "Enter valid ip address";
            string errString = null;
            QueryParamList pl = new QueryParamList();
            pl.AddParam("ZENMEZONo", System.Data.DbType.Int32, pZENMEZONo);
            pl.AddParam("ComPort", System.Data.DbType.Int32, pComport);
            // A channel is identified by the ZENMEZONo and ComPort pair, and a pair that already
            // exists is rejected.
            DataSet ds = ClientData.GetResultSet("APIGetComByZenmezoPort", pl);
            if (MiscUtils.GotData(ds)) return "Com port exists";
            // The DataChannel object is loaded with the same ZENMEZONo and ComPort parameters, and
            // the new row is appended to its Com table so SetData inserts it. A null object
            // returns the error from GetData.
            BusinessLayerClass bc = ClientData.GetData("DataChannel", pl, ref errString, false);
            if (bc != null)
            {
                DataTable dt = bc.WriteData.Data.Tables["Com"];
                DataRow dr = dt.NewRow();
                // New rows get fixed values: BinaryMode and NoPolling 0, an empty Passwrd, IPPort
                // 3001, Enabled 1 and a new caObjectId. Only type, baud, address and zone come
                // from the caller.
                dr["LastUpdated"] = DateTime.UtcNow;
                dr["ZENMEZONo"] = pZENMEZONo;
                dr["ComPort"] = pComport;
                dr["Type"] = pComType;
                dr["Baud"] = pBAUDRate;
                dr["IPAddress"] = pIPAddress;
                dr["BinaryMode"] = 0;
                dr["NoPolling"] = 0;
                dr["Passwrd"] = "";
                dr["caObjectId"] = Guid.NewGuid();
                dr["ZoneId"] = pUTCZone;
                dr["IPPort"] = 3001;
                dr["Enabled"] = 1;
                dt.Rows.Add(dr);
                errString = ClientData.SetData(bc.WriteData);
            }
            return errString;
        }

        String DeleteComChannel(UInt16 pZENMEZONo, UInt16 pComport)
        {
            string errString = null;
            QueryParamList pl = new QueryParamList();
            pl.AddParam("ZENMEZONo", System.Data.DbType.Int32, pZENMEZONo);
            pl.AddParam("ComPort", System.Data.DbType.Int32, pComport);
            DataSet ds = ClientData.GetResultSet("APIGetComByZenmezoPort", pl);
            // Delete and update both return a message when the ZENMEZONo and ComPort pair does not
            // exist.
            if (!MiscUtils.GotData(ds)) return "Com port not exists";
            BusinessLayerClass bc = ClientData.GetData("DataChannel", pl, ref errString, false);
            if (bc != null)
            {
                DataTable dt = bc.WriteData.Data.Tables["Com"];
                if (dt != null)
                {
                    // Only the first row matching both ComPort and ZENMEZONo is deleted. SetData
                    // still runs when no row in the loaded table matched.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (MiscUtils.CheckIntNull("ComPort", dr).Equals(pComport) && MiscUtils.CheckIntNull("ZENMEZONo", dr).Equals(pZENMEZONo))
                        {
                            dr.Delete();
                            break;
                        }
                    }
                }
                errString = ClientData.SetData(bc.WriteData);
            }
            return errString;
        }
        string UpdateComChannel(UInt16 pZENMEZONo, UInt16 pComport, UInt16 pComType, Int32 pBAUDRate, String pIPAddress, UInt16 pUTCZone)
        {
            // As in insert, the IP address is validated before the existence check.
            if (!isValidIP(pIPAddress)) return "Enter valid ip address";
            string errString = null;
            QueryParamList pl = new QueryParamList();
            pl.AddParam("ZENMEZONo", System.Data.DbType.Int32, pZENMEZONo);
            pl.AddParam("ComPort", System.Data.DbType.Int32, pComport);
            DataSet ds = ClientData.GetResultSet("APIGetComByZenmezoPort", pl);
            if (!MiscUtils.GotData(ds)) return "Com port not exists";
            BusinessLayerClass bc = ClientData.GetData("DataChannel", pl, ref errString, false);
            if (bc != null)
            {
                DataTable dt = bc.WriteData.Data.Tables["Com"];
                if (dt != null)
                {
                    // Only the first matching row changes. Enabled, caObjectId, ComPort and
                    // ZENMEZONo keep their values, while BinaryMode, NoPolling, Passwrd and IPPort
                    // are reset to the insert defaults.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (MiscUtils.CheckIntNull("ComPort", dr).Equals(pComport) && MiscUtils.CheckIntNull("ZENMEZONo", dr).Equals(pZENMEZONo))
                        {
                            dr["LastUpdated"] = DateTime.UtcNow;
                            dr["Type"] = pComType;
                            dr["Baud"] = pBAUDRate;
                            dr["IPAddress"] = pIPAddress;
                            dr["BinaryMode"] = 0;
                            dr["NoPolling"] = 0;
                            dr["Passwrd"] = "";
                            dr["ZoneId"] = pUTCZone;
                            dr["IPPort"] = 3001;
                            break;
                        }
                    }
                }
                errString = ClientData.SetData(bc.WriteData);
            }
            return errString;
        }

        #endregion

        #region Panel operations

        /// <summary>
        /// Inserts, deletes or updates a panel
        /// </summary>
        /// <param name="pZENMEZONo">ZENMEZO No</param>
        /// <param name="pComPortNo">Com Port No</param>
        /// <param name="pPanelNo">Panel No</param>
        /// <param name="pPanelName">Panel Name</param> 
        /// <param name="pPanelAddress">Panel Address</param>
        /// <param name="pOperation">0-Insert,1-Delete.2-Update</param>
        /// <returns>returns 0</returns>
        public Int32 PanelOperation(UInt16 pZENMEZONo, UInt16 pComPortNo, UInt16 pPanelNo, String pPanelName, UInt16 pPanelAddress, UInt16 pOperation)
        {

            // Uses the same dispatch as the other operations: lastError holds the message from
            // InsertPanel, DeletePanel or UpdatePanel, and 0 is always returned.
            switch (pOperation)
            {
                case 0: lastError = InsertPanel(pZENMEZONo, pComPortNo, pPanelNo, pPanelName, pPanelAddress);
                    break;
                case 1: lastError = DeletePanel(pZENMEZONo, pComPortNo, pPanelNo);
                    break;
                case 2: lastError = UpdatePanel(pZENMEZONo, pComPortNo, pPanelNo, pPanelName, pPanelAddress);
                    break;
            }
            return 0;
        }
        #endregion
    }
}
