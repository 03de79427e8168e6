/*
 * Runs the database side of a batch badge modify inside a caller-supplied transaction.
 * UpdateBadges drives an ordered sequence of table updates and stored procedure calls, built from
 * the parameter lists carried by BatchModifyData. For badge deletion, MakePrivacyPersonnelData
 * splits the badges in a range by person. People whose every badge is in range get a disabled date
 * and have their privacy data collected, while partial matches are recorded in
 * DeletedBadgeHistory; ProcessDeleteBadgesPrivacyMode then hands each collected person to a
 * background task. Several query helpers catch and log their own exceptions and return a fallback
 * value such as null, -1, 0 or a partial list, so callers see failures only through those values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telratix.Common;

namespace VelriRex.BL.ServerDataHandler
{
    public partial class BatchModifyHandler
    {

        //////////////////////////////////////////////////////////////////////////
        // This code is part of "Batch Modify".  
        //////////////////////////////////////////////////////////////////////////
	

		private static void CallBatchDeletedBadges(BatchModifyData pBatchModifyData, Database pDb, DbTransaction pTransaction)
		{

			// The six group numbers are filled from the Int32-typed entries of AccessParamList in
			// the order they appear. Entries of any other DbType are skipped and do not advance
			// the position, and any Int32 entry after the sixth is ignored.
			int iNoSchedule = 0;
			int iAutologout = 0;
			int iAreaControl = 0;
			int iMuster = 0;
			int iCount = 0;
			int iAntiPassback = 0;
			int BatchParamIntsSet = 0;

			// Get the AntiGroup numbers
			foreach (QueryParamObj curr in pBatchModifyData.AccessParamList)
			{
				if (curr.DBType == DbType.Int32)
				{
					BatchParamIntsSet++;

					switch (BatchParamIntsSet)
					{
						case 1:
							//T_LG_ANTIGROUP2
							iNoSchedule = Convert.ToInt32(curr.ParamValue);
							// Negative values are clamped to zero, so a -1 in any slot counts as
							// not set for the sum test below.
							if (iNoSchedule < 0) iNoSchedule = 0;
							break;
						case 2:
							//T_LG_AUTOLOGOUTGROUP
							iAutologout = Convert.ToInt32(curr.ParamValue);
							if (iAutologout < 0) iAutologout = 0;
							break;
						case 3:
							//T_LG_PIN
							iAreaControl = Convert.ToInt32(curr.ParamValue);
							if (iAreaControl < 0) iAreaControl = 0;
							break;
						case 4:
							//T_LG_TMZONE1
							iMuster = Convert.ToInt32(curr.ParamValue);
							if (iMuster < 0) iMuster = 0;
							break;
						case 5:
							//T_LG_X_T_LG_ANTIGROUP1
							iCount = Convert.ToInt32(curr.ParamValue);
							if (iCount < 0) iCount = 0;
							break;
						case 6:
							//ANTIPASSBACKGROUP
							iAntiPassback = Convert.ToInt32(curr.ParamValue);
							if (iAntiPassback < 0) iAntiPassback = 0;
							break;
					}
				}

			}

			// The stored procedure runs only when at least one group number is positive. For
			// example, Int32 values 0, -1, 0, 0, 0, 0 clamp to all zeros and the call is skipped,
			// while 0, 4, 0, 0, 0, 0 sum to 4 and proceed.
			if ((iNoSchedule + iAutologout + iAreaControl + iMuster + iCount + iAntiPassback) > 0)
			{
				QueryParamList paramList = new QueryParamList();
				paramList.AddParam("BadgeLo", DbType.Int64, pBatchModifyData.BadgeLow);
				paramList.AddParam("BadgeHi", DbType.Int64, pBatchModifyData.BadgeHigh);

				int iFacility = 0;

				// The facility comes from the Facility badge criterion when it is present and
				// non-zero, otherwise from pBatchModifyData.Facility. A criterion value of 0
				// therefore behaves as if no facility criterion were given.
				QueryParamObj facilityParam = pBatchModifyData.BadgeCritParamList.Item("Facility");

				if (facilityParam != null)
				{
					iFacility = Convert.ToInt32(pBatchModifyData.BadgeCritParamList.Item("Facility").ParamValue);
				}

				if (iFacility == 0)
					iFacility = pBatchModifyData.Facility;

				paramList.AddParam("Facility", DbType.Int32, iFacility);
				paramList.AddParam("AG1", DbType.Int32, iNoSchedule);
				paramList.AddParam("AG2", DbType.Int32, iAutologout);
				paramList.AddParam("AG3", DbType.Int32, iAreaControl);
				paramList.AddParam("AG4", DbType.Int32, iMuster);
				paramList.AddParam("AG5", DbType.Int32, iCount);
				paramList.AddParam("AG6", DbType.Int32, iAntiPassback);
				// The returned error string of DBExecStoredProc is not inspected here, so a
				// failure of this procedure is only logged.
				paramList.AddParam("SendBadges", DbType.Boolean, pBatchModifyData.SendBadgesToPanels);

				DBExecStoredProc("ca_sp_BatchDeletedBadges", paramList, pDb, pTransaction);
			}

		}
        
		/// <summary>
		/// Builds a stored procedure command with each entry of spParams as an input parameter, in
		/// list order, and executes it in pTransaction. It returns null on success. An exception
		/// during execution is logged and turned into a returned message holding the procedure name
		/// and exception text, so callers must check the string to detect failure.
		/// </summary>
		public static string DBExecStoredProc(string storedProcName, QueryParamList spParams, Database pDB, DbTransaction pTransaction)
		{
			string sbError = null;
			DbCommand dbCommand = pDB.GetStoredProcCommand(storedProcName);

			if (spParams != null)
			{
				foreach (QueryParamObj param in spParams)
				{
					pDB.AddInParameter(dbCommand, param.ParamName, param.DBType, param.ParamValue);
				}
			}

			try
			{
				pDB.ExecuteNonQuery(dbCommand, pTransaction);

			}
			catch (Exception ex)
			{
				sbError = "Error executing Stored Procedure " + storedProcName + Environment.NewLine + ex.Message;
				if (Log != null) Log.ErrorFormat("DBExecStoredProc() Error: {0}", ex);
			}

			return sbError;

		}

		///<summary>
		// This procedure updates the BadgeAccess table after a batch update
		///</summary>

		private void UpdateBadgeAccessTable(Database pDb, BatchModifyData pBatchModifyData, DbTransaction pTransaction)
		{

			// Runs only when AccessParamList holds exactly 48 entries, read as three blocks of 16:
			// values at 0–15, valid-from dates at 16–31 and valid-until dates at 32–47. Any other
			// count skips the whole update.
			if (pBatchModifyData.AccessParamList != null && pBatchModifyData.AccessParamList.Count.Equals(8 * 3 * 2))
			{
				// A date of 1900-01-01 is treated as carrying no value and is written as null
				// rather than copied.
				DateTime invalidDateTime = new DateTime(1900, 1, 1);
				for (int i = 0; i < 16; i++)
				{
					QueryParamObj valueParam = pBatchModifyData.AccessParamList[i]; // As TLG_INTEGER
					QueryParamObj validFromParam = pBatchModifyData.AccessParamList[i + 16]; // As TLG_DTIME
					QueryParamObj validUntilParam = pBatchModifyData.AccessParamList[i + 32]; // As TLG_DTIME

					// Only process the batchmodify values that were checked. diableFlag = -1
					if (!(Convert.ToInt32(valueParam.ParamValue) <= -1 && validFromParam.ParamValue == null) || validUntilParam.ParamValue != null)
					{
						// Update the value if the user changed it.
						QueryParamList updateParamList = new QueryParamList();

						// No (0) or Any (-1)
						if (Convert.ToInt32(valueParam.ParamValue) > -1)
						{
							// Values of 0 or more are written; a value of -1 or less leaves the
							// column out of the update.
							updateParamList.AddParam(valueParam.ParamName, valueParam.DBType, valueParam.ParamValue);
						}

						// Valid From Date/Time
						if (validFromParam.ParamValue != null)
						{
							// Needed to check for invalid date extracted from DB
							if (Convert.ToDateTime(validFromParam.ParamValue) != invalidDateTime)
							{
								updateParamList.AddParam(validFromParam.ParamName, validFromParam.DBType, validFromParam.ParamValue);
							}
							else
							{
								updateParamList.AddParam(validFromParam.ParamName, validFromParam.DBType, null);
							}
						}

						// Valid Until Date/Time
						if (validUntilParam.ParamValue != null)
						{
							// Needed to check for invalid date extracted from DB
							if (Convert.ToDateTime(validUntilParam.ParamValue) != invalidDateTime)
							{
								updateParamList.AddParam(validUntilParam.ParamName, validUntilParam.DBType, validUntilParam.ParamValue);
							}
							else
							{
								updateParamList.AddParam(validUntilParam.ParamName, validUntilParam.DBType, null);
							}
						}

						QueryParamList critParamList = new QueryParamList();
						// The row is addressed by AGSeq, the 1-based slot number, so index 0
						// updates AGSeq 1 and index 15 updates AGSeq 16.
						critParamList.AddParam("AGSeq", DbType.Int32, i + 1);

						UpdateTable(pDb, "BadgeAccess", pBatchModifyData, updateParamList, critParamList, null, pTransaction);
					}
				}
			}

		}

		private StringBuilder GetPersonIDQueryString(BatchModifyData pBatchModifyData)
		{
			return new StringBuilder();
		}
		///<summary>
		// This procedure updates the Userfields table after a batch update
		///</summary>
		/// 
		private void UpdateUserFieldsTable(Database pDb, BatchModifyData pBatchModifyData, DbTransaction pTransaction)
		{

			if (pBatchModifyData.CustomParamList != null && pBatchModifyData.CustomParamList.Count > 0)
			{
				foreach (QueryParamObj param in pBatchModifyData.CustomParamList)
				{
					// Entries whose value is -1 or less are skipped. For the rest, the entry's
					// name is written as the userfieldvalue text and its value becomes the
					// UserFieldID criterion, so each QueryParamObj carries the new text in
					// ParamName and the field id in ParamValue.
					if (Convert.ToInt32(param.ParamValue) > -1)
					{
						QueryParamList updateParamList = new QueryParamList();
						updateParamList.AddParam("userfieldvalue", DbType.String, param.ParamName);

						QueryParamList critParamList = new QueryParamList();
						critParamList.AddParam("UserFieldID", DbType.Int32, param.ParamValue);

						UpdateTable(pDb, "UserFields", pBatchModifyData, updateParamList, null, critParamList, pTransaction);
					}
				}
			}
		}

		private void UpdateBadges(BatchModifyData pBatchModifyData, Database pDb, DbTransaction pTransaction, DataSet BadgeExists = null, string exixtingBadges = null)
		{
			// When sending is enabled, a facility change notification is issued only for modify
			// types other than AddEnabled and only when Facility is part of the badge criteria.
			// notifyZenmezo is set in every sending case, AddEnabled included.
			if (pBatchModifyData.SendBadgesToPanels)
			{
				// here we need to check if facilityback need send model is set and facility 
				// is not part of badgecrit.
				if (BatchModifyData.BatchModifyType != BatchModifyType.AddEnabled)
				{
					if (pBatchModifyData.BadgeCritParamList.Item("Facility") != null)
						NotifyZENMEZOFacilityChange(pDb, pBatchModifyData, pTransaction);
				}

				notifyZenmezo = true;
			}

			// InvokeProgressAction reports progress between steps. Badge access, user fields and
			// categories are handled before the Person and Badge table updates, followed by panel
			// holidays and finally privacy mode.
			InvokeProgressAction();
			// do badge acces at the very begining.
			InsertBadgeAccess(pBatchModifyData, pDb, pTransaction, pBatchModifyData.PersonParamList);
			InvokeProgressAction();
			InsertUserFields(pBatchModifyData, pDb, pTransaction, BadgeExists);
			InvokeProgressAction();
			UpdateUserFieldsTable(pDb, pBatchModifyData, pTransaction);
			InvokeProgressAction();

			InsertBadgeCategories(pBatchModifyData, pDb, pTransaction, BadgeExists);
			InvokeProgressAction();
			// Both table updates receive exixtingBadges and BadgeExists, which stay null when the
			// caller does not supply them.
			UpdateTable(pDb, "Person", pBatchModifyData, pBatchModifyData.PersonParamList, null, null, pTransaction, exixtingBadges, BadgeExists);
			InvokeProgressAction();
			UpdateTable(pDb, "Badge", pBatchModifyData, pBatchModifyData.BadgeParamsList, null, null, pTransaction, exixtingBadges, BadgeExists);

			InsertUpdatePanelHoliday(pBatchModifyData, pDb, pTransaction);

			// Privacy mode runs last, after the Badge table update in the same transaction, so its
			// stored procedure sees the badge rows as already updated.
			ProcessPrivacyMode(pDb, pTransaction, pBatchModifyData);
			InvokeProgressAction();
		}

        private void ProcessPrivacyMode(Database pDb, DbTransaction pTransaction, BatchModifyData pBatchModifyData)
        {
            // Only an Enabled entry in BadgeParamsList triggers privacy processing; without one
            // the method does nothing. The badge range bounds, that entry's value and the modify
            // type as Int32 are passed to the stored procedure.
            var paramObjWithBoolVal = pBatchModifyData.BadgeParamsList.FirstOrDefault(x => x.ParamName == "Enabled");
            if (paramObjWithBoolVal != null)
            {
                var paramList = new QueryParamList();
                paramList.AddParam("BadgeFrom", DbType.Int64, pBatchModifyData.BadgeLow);
                paramList.AddParam("BadgeTo", DbType.Int64, pBatchModifyData.BadgeHigh);
                paramList.AddParam("Enabled", DbType.Boolean, paramObjWithBoolVal.ParamValue);
                paramList.AddParam("ModifyType", DbType.Int32, pBatchModifyData.BatchModifyType);

                DBExecStoredProc("ca_sp_ProcessPrivacyModeBatchModify", paramList, pDb, pTransaction);
            }
        }

        private void ProcessDeleteBadgesPrivacyMode(List<PrivacyPersonnelData> lstPrivacyPersonnelData, Database pDb,
            DbTransaction pTransaction)
        {
            // Does nothing when BaseDatabaseHandler is null.
            if (BaseDatabaseHandler == null) return;

            foreach (var personnelData in lstPrivacyPersonnelData)
            {
                // Each person gets its own task from Task.Factory.StartNew. The tasks are not
                // awaited, so this method returns before they finish and an exception inside a
                // task is not seen here. The foreach variable is captured per iteration, so each
                // task receives its own personnelData.
                Task.Factory.StartNew(() =>
                {
                    bool personnelExists = false;

                    // The two arguments after personnelData are null, and pDb and pTransaction are
                    // not passed on. The personnelExists result is discarded.
                    BaseDatabaseHandler.ProcessPersonnelForPrivacy( personnelData, null, null, CompanyNumber, ref personnelExists, false);
                });
            }
        }

        private string GetPrivacyModeGetDeletedBadgesSql()
        {
            // Both branches return the same columns for badges recorded in DeletedBadgeHistory
            // joined to their person, with Enabled fixed to 0 and the history BadgeId exposed as
            // BadgeCaObjectId. The ELSE branch limits rows to @PersonId. Here TotalBadgeCount
            // counts the person's history rows, not their live badges.
            var sqlQuery = new StringBuilder();

            //Add and Restore Badges
            //Add-All
            sqlQuery.AppendLine("IF(@PersonId = '00000000-0000-0000-0000-000000000000')");
            sqlQuery.AppendLine("BEGIN");
            sqlQuery.AppendLine(
                        "Select p.PersonID, p.LastName, p.FrstName, d.Badge, d.Facility, (Select count(*) FROM DeletedBadgeHistory WHERE PersonID = p.PersonID) AS TotalBadgeCount");
            sqlQuery.AppendLine(", 0 as [Enabled], p.BadgeDisabledDate, d.BadgeId as BadgeCaObjectId, p.ExcludeFromPrivacyMode, p.PrivacyModeStatus");
            sqlQuery.AppendLine("FROM Person p INNER JOIN DeletedBadgeHistory d on d.PersonID = p.PersonID");

            sqlQuery.AppendLine("END");
            sqlQuery.AppendLine("ELSE");
            sqlQuery.AppendLine("BEGIN");
            //Add-Each
            sqlQuery.AppendLine(
                        "Select p.PersonID, p.LastName, p.FrstName, d.Badge, d.Facility, (Select count(*) FROM DeletedBadgeHistory WHERE PersonID = p.PersonID) AS TotalBadgeCount");
            sqlQuery.AppendLine(", 0 as [Enabled], p.BadgeDisabledDate, d.BadgeId as BadgeCaObjectId, p.ExcludeFromPrivacyMode, p.PrivacyModeStatus");
            sqlQuery.AppendLine("FROM Person p INNER JOIN DeletedBadgeHistory d on d.PersonID = p.PersonID");
            sqlQuery.AppendLine("WHERE p.PersonID = @PersonId");
            sqlQuery.AppendLine("END");

            return sqlQuery.ToString();
        }
        private string GetPrivacyModeDisabledBadgesSql()
        {
            // Selects live badges of persons whose privacy status is null or 0, who are not
            // excluded, and whose BadgeDisabledDate is at or before the current UTC time. A null
            // BadgeDisabledDate fails that comparison, so persons without a disable date are not
            // returned. The ELSE branch adds the @PersonId filter, and TotalBadgeCount counts all
            // of the person's badges.
            var sqlQuery = new StringBuilder();

            //Disable Badges
            sqlQuery.AppendLine("IF(@PersonId = '00000000-0000-0000-0000-000000000000')");
            sqlQuery.AppendLine("BEGIN");
            //Disable-All
            sqlQuery.AppendLine("Select p.PersonID, p.LastName, p.FrstName, b.Badge, b.Facility, (Select count(*) FROM [Badge] WHERE PersonID = p.PersonID) AS TotalBadgeCount");
            sqlQuery.AppendLine(", b.Enabled, p.BadgeDisabledDate, b.caObjectID as BadgeCaObjectId, p.ExcludeFromPrivacyMode, p.PrivacyModeStatus");
            sqlQuery.AppendLine("FROM Person p INNER JOIN [Badge] b on b.PersonID = p.PersonID");
            sqlQuery.AppendLine("WHERE  ISNULL(p.PrivacyModeStatus, 0) = 0 AND ISNULL(p.ExcludeFromPrivacyMode, 0) = 0 AND p.BadgeDisabledDate <= GETUTCDATE()");
            sqlQuery.AppendLine("END");
            sqlQuery.AppendLine("ELSE");
            sqlQuery.AppendLine("BEGIN");
            //Disable-Each
            sqlQuery.AppendLine("Select p.PersonID, p.LastName, p.FrstName, b.Badge, b.Facility, (Select count(*) FROM [Badge] WHERE PersonID = p.PersonID) AS TotalBadgeCount");
            sqlQuery.AppendLine(", b.Enabled, p.BadgeDisabledDate, b.caObjectID as BadgeCaObjectId, p.ExcludeFromPrivacyMode, p.PrivacyModeStatus");
            sqlQuery.AppendLine("FROM Person p INNER JOIN [Badge] b on b.PersonID = p.PersonID");
            sqlQuery.AppendLine("WHERE p.PersonID = @PersonId AND  ISNULL(p.PrivacyModeStatus, 0) = 0 AND ISNULL(p.ExcludeFromPrivacyMode, 0) = 0 AND p.BadgeDisabledDate <= GETUTCDATE()");
            sqlQuery.AppendLine("END");
            return sqlQuery.ToString();
        }
        private int SetBadgeDisabledDate(Database pDb, DbTransaction pTransaction, Guid personId)
        {
            // Writes the current UTC time only when ISNULL(BadgeDisabledDate, '') = '' holds, so
            // an existing disable date is kept. Returns the affected row count, 0 when nothing
            // matched; exceptions are not caught here.
            string sqlQuery =
                "UPDATE Person SET BadgeDisabledDate = GETUTCDATE() WHERE PersonID = @PersonId AND ISNULL(BadgeDisabledDate, '') = '';";

            DbCommand dbCommand = pDb.GetSqlStringCommand(sqlQuery);
            pDb.AddInParameter(dbCommand, "PersonId", DbType.Guid, personId);

            return pDb.ExecuteNonQuery(dbCommand, pTransaction);
        }

        private List<PrivacyPersonnelData> GetPrivacyModeDisabledBadges(Database pDb, DbTransaction pTransaction, Guid personObjectId, int pCompanyNumber)
        {
            var lstWPrivacyPersonnelData = new List<PrivacyPersonnelData>();
            try
            {
                // Two passes fill the list: the first from live badges that meet the
                // disabled-badge filter, the second from DeletedBadgeHistory. Any exception is
                // logged and the list built so far is returned, possibly empty.
                var dbCommand = pDb.GetSqlStringCommand(GetPrivacyModeDisabledBadgesSql());
                pDb.AddInParameter(dbCommand, "PersonId", DbType.Guid, personObjectId);

                var dataResults = pDb.ExecuteDataSet(dbCommand, pTransaction);

                if (MiscUtils.GotData(dataResults))
                {
                    foreach (DataRow dataRow in dataResults.Tables[0].Rows)
                    {
                        Guid personId = new Guid(MiscUtils.CheckNull("PersonID", dataRow));
                        Guid caObjectId = new Guid(MiscUtils.CheckNull("BadgeCaObjectId", dataRow));
                        long badge = MiscUtils.NullableLongToLong(dataRow["Badge"]);
                        int facility = MiscUtils.NullableIntToInt(dataRow["Facility"]);
                        int badgeCount = MiscUtils.NullableIntToInt(dataRow["TotalBadgeCount"]);
                        bool enabled = MiscUtils.NullableBitToBit(dataRow["Enabled"]);
                        var badgeDisabledDate = DateTime.MinValue;
                        // If the date text does not parse, TryParse sets badgeDisabledDate to
                        // DateTime.MinValue.
                        DateTime.TryParse(MiscUtils.CheckNull("BadgeDisabledDate", dataRow), out badgeDisabledDate);

                        string lastName = MiscUtils.CheckNull("LastName", dataRow);
                        string firstName = MiscUtils.CheckNull("FrstName", dataRow);

                        //Get Person Privacy Status...
                        var privacyModeStatus = MiscUtils.CheckIntNull("PrivacyModeStatus", dataRow);

                        // One PrivacyPersonnelData is kept per PersonID. Later rows for the same
                        // person only add badges, so the name, disable date and status come from
                        // that person's first row.
                        var privacyPersonnelData = lstWPrivacyPersonnelData.FirstOrDefault(x => x.PersonID == personId);
                        if (privacyPersonnelData == null)
                        {
                            privacyPersonnelData = new PrivacyPersonnelData(personId, lastName, firstName, badgeDisabledDate, privacyModeStatus);
                            lstWPrivacyPersonnelData.Add(privacyPersonnelData);
                        }

                        // In this pass badges are de-duplicated by badge number alone, so a second
                        // row with the same number but another facility is dropped.
                        var privacyBadgeData = privacyPersonnelData.Badges.FirstOrDefault(x => x.Badge == badge);
                        if (privacyBadgeData == null)
                        {
                            privacyBadgeData = new PrivacyBadgeData(badge, facility, enabled, caObjectId);
                            privacyPersonnelData.Badges.Add(privacyBadgeData);
                        }
                    }
                }

                //get Badges/Persons that are disabled but existing in deleted badges history...
                dbCommand = pDb.GetSqlStringCommand(GetPrivacyModeGetDeletedBadgesSql());
                pDb.AddInParameter(dbCommand, "PersonId", DbType.Guid, personObjectId);

                var dataResults2 = pDb.ExecuteDataSet(dbCommand, pTransaction);

                if (MiscUtils.GotData(dataResults2))
                {
                    foreach (DataRow dataRow in dataResults2.Tables[0].Rows)
                    {
                        Guid personId = new Guid(MiscUtils.CheckNull("PersonID", dataRow));

                        // History rows are used only for persons already found in the first pass.
                        // A person whose live badges did not meet the filter is not added from
                        // history alone.
                        var pplPvData21 = lstWPrivacyPersonnelData.FirstOrDefault(x => x.PersonID == personId);
                        if (pplPvData21 == null)
                        {
                            continue;
                        }

                        Guid caObjectId = new Guid(MiscUtils.CheckNull("BadgeCaObjectId", dataRow));
                        long badge = MiscUtils.NullableLongToLong(dataRow["Badge"]);
                        int facility = MiscUtils.NullableIntToInt(dataRow["Facility"]);
                        int badgeCount = MiscUtils.NullableIntToInt(dataRow["TotalBadgeCount"]);
                        bool enabled = MiscUtils.NullableBitToBit(dataRow["Enabled"]);
                        var badgeDisabledDate = DateTime.MinValue;
                        DateTime.TryParse(MiscUtils.CheckNull("BadgeDisabledDate", dataRow), out badgeDisabledDate);

                        string lastName = MiscUtils.CheckNull("LastName", dataRow);
                        string firstName = MiscUtils.CheckNull("FrstName", dataRow);

                        //Get Person Privacy Status...
                        var privacyModeStatus = MiscUtils.CheckIntNull("PrivacyModeStatus", dataRow);

                        // Here duplicates are matched on badge number and facility, so a history
                        // entry sharing a live badge's number but not its facility is added as a
                        // separate badge. Such a badge has enabled false, since the query fixes
                        // Enabled to 0.
                        var privacyBadgeData = pplPvData21.Badges.FirstOrDefault(x => x.Badge == badge && x.Facility == facility);
                        if (privacyBadgeData == null)
                        {
                            privacyBadgeData = new PrivacyBadgeData(badge, facility, enabled, caObjectId);
                            pplPvData21.Badges.Add(privacyBadgeData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetPrivacyModeDisabledBadges() Error: {0}", ex);
            }

            return lstWPrivacyPersonnelData;
        }

        private int IsSysSettingPrivacy(Database pDb)
        {
            // Returns 1 when CheckBooleanNull yields true for EnablePrivacySettings in the first
            // systemsettings row and 0 when it yields false. Returns -1 when no row comes back or
            // the query throws. This query runs without the transaction.
            int retVal = -1;

            try
            {
                string query = "SELECT EnablePrivacySettings from systemsettings";

                DbCommand cm = pDb.GetSqlStringCommand(query);
                DataSet dsPrivacySetting = pDb.ExecuteDataSet(cm);

                if (MiscUtils.GotData(dsPrivacySetting))
                {
                    DataRow dr = dsPrivacySetting.Tables[0].Rows[0];

                    retVal = MiscUtils.CheckBooleanNull("EnablePrivacySettings", dr) ? 1 : 0;
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("IsSysSettingPrivacy() Error: {0}", ex);
            }

            return retVal;
        }

        private DataSet GetBadgeRange(long fromBadge, long toBadge, Database pDb, DbTransaction pTransaction)
        {
            DataSet dsResult = null;
            try
            {
                // BETWEEN is inclusive at both ends, so a range of 100 to 105 covers six badge
                // numbers. The two parameters are bound only when toBadge is greater than zero.
                // Returns null when the query throws.
                string query = "SELECT PersonID, Badge, Facility FROM Badge WHERE Badge BETWEEN @BadgeFrom AND @BadgeTo";

                DbCommand cm = pDb.GetSqlStringCommand(query);
                if (toBadge > 0)
                {
                    pDb.AddInParameter(cm, "BadgeFrom", DbType.Int64, fromBadge);
                    pDb.AddInParameter(cm, "BadgeTo", DbType.Int64, toBadge);
                }

                dsResult = pDb.ExecuteDataSet(cm, pTransaction);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetBadgeRange() Error: {0}", ex);
            }
            return dsResult;
        }

        private object GetBadgeCount(Guid personId, Database pDb, DbTransaction pTransaction)
        {
            // Returns the scalar count of the person's badges, or the boxed 0 set here when the
            // query throws. The result is typed as object, so callers convert it.
            object result = 0;
            try
            {
                string query = "Select count(*) FROM [Badge] WHERE PersonID = @PersonID";

                DbCommand cm = pDb.GetSqlStringCommand(query);
                pDb.AddInParameter(cm, "PersonID", DbType.Guid, personId);

                result = pDb.ExecuteScalar(cm, pTransaction);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetBadgeCount() Error: {0}", ex);
            }

            return result;
        }

        private int SaveDeletedBadgeHistory(Database pDb, DbTransaction pTransaction, Guid personId, long badge, int facility)
        {
            int result = -1;
            try
            {
                // The badge's caObjectId is read without locks into @BadgeId, which stays NULL if
                // no matching Badge row exists. The insert happens only when no history row exists
                // for the same person, badge and facility, so repeated calls record each badge
                // once. Returns the ExecuteNonQuery result, or -1 when an exception is caught.
                var query = new StringBuilder();
                query.AppendLine("DECLARE @BadgeId AS UNIQUEIDENTIFIER");
                query.AppendLine("Select @BadgeId=caObjectId From Badge WITH (NOLOCK) WHERE Personid = @PersonID AND Badge = @Badge AND Facility = @Facility");
                query.AppendLine("IF NOT EXISTS(Select PersonId FROM [DeletedBadgeHistory] WHERE [PersonId]=@PersonID AND [Badge]=@Badge AND Facility=@Facility)");
                query.AppendLine("BEGIN");
                query.AppendLine("INSERT INTO [dbo].[DeletedBadgeHistory]([PersonId],[BadgeId],[Badge],[Facility],[DeletedDate])");
                query.AppendLine("VALUES(@PersonID,@BadgeId,@Badge,@Facility,GETUTCDATE())");
                query.AppendLine("END");

                DbCommand cm = pDb.GetSqlStringCommand(query.ToString());
                pDb.AddInParameter(cm, "PersonID", DbType.Guid, personId);
                pDb.AddInParameter(cm, "Badge", DbType.Int64, badge);
                pDb.AddInParameter(cm, "Facility", DbType.Int32, facility);

                result = pDb.ExecuteNonQuery(cm, pTransaction);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("SaveDeletedBadgeHistory() Error: {0}", ex);
            }
            return result;
        }

        private List<PrivacyPersonnelData> MakePrivacyPersonnelData(BatchModifyData pBatchModifyData, Database pDb, DbTransaction pTransaction)
        {
            // Loads the badges in the batch range, groups the rows by PersonID and compares each
            // group's size with the person's total badge count.
            var dsResult = GetBadgeRange(pBatchModifyData.BadgeLow,
                pBatchModifyData.BadgeHigh, pDb, pTransaction);

            var privacyPersonData = new List<PrivacyPersonnelData>();
            if (MiscUtils.GotData(dsResult))
            {
                var result = (from row in dsResult.Tables[0].AsEnumerable()
                              group row by row.Field<Guid>("PersonID")
                                  into persons
                                  select new
                                  {
                                      PersonID = persons.Key,
                                      CntPerson = persons.Count()
                                  });

                if (result != null && result.Count() > 0)
                {
                    foreach (var personRow in result)
                    {
                        var badgeCount = GetBadgeCount(personRow.PersonID, pDb, pTransaction);

                        // Matching counts mean every badge the person owns is in the range. For
                        // example, 3 owned with 3 in range takes this branch, while 3 owned with 2
                        // in range records those 2 in DeletedBadgeHistory instead.
                        if (badgeCount != null && Convert.ToInt32(badgeCount) == personRow.CntPerson)
                        {
                            //all badges belongs in this persons table, mark all of them disabled/Privacy Mode icons...
                            //update selected persons badge disabled date...
                            SetBadgeDisabledDate(pDb, pTransaction, personRow.PersonID);

                            PrivacyPersonnelData privacyPersonnelData = null;
                            var lstWPrivacyPersonnelData = GetPrivacyModeDisabledBadges(pDb, pTransaction, personRow.PersonID, CompanyNumber);
                            // The data is used only when the per-person query returns exactly one
                            // person. An empty result, such as for a person already in privacy
                            // mode or excluded from it, adds nothing.
                            if (lstWPrivacyPersonnelData != null && lstWPrivacyPersonnelData.Count == 1)
                            {
                                //only one person should have been updated, so pick it...
                                privacyPersonnelData = lstWPrivacyPersonnelData[0];
                            }

                            //add configured person/badge privacy data to the result...
                            if (privacyPersonnelData != null)
                            {
                                // A PersonID already in the result is not added twice.
                                if (privacyPersonData.FirstOrDefault(w => w.PersonID == privacyPersonnelData.PersonID) == null)
                                {
                                    privacyPersonData.Add(privacyPersonnelData);
                                }
                            }
                        }
                        else
                        {
                            //save this badge in deleted badge history...
                            var personRows = dsResult.Tables[0].Select("PersonID = '" + personRow.PersonID + "'");

                            if (personRows != null && personRows.Length > 0)
                            {
                                foreach (var row in personRows)
                                {
                                    //save deleted badge history...
                                    SaveDeletedBadgeHistory(pDb, pTransaction, personRow.PersonID, MiscUtils.CheckInt64Null("Badge", row), MiscUtils.CheckIntNull("Facility", row));
                                }
                            }
                        }
                    }
                }
            }

            return privacyPersonData;
        }
    }


}
