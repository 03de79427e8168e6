/*
 * Builds and runs the SQL for a set of configuration and personnel reports. Most public methods
 * store the operator and partition on the instance, call makeQuery for the report name, and read
 * SQL templates from _SQL by key. They then add optional filter segments, a partition clause and
 * date-formatting expressions before passing the text and a QueryParamList to GetReportData. Date
 * columns are marked in the templates by tokens that become SQL Server CONVERT expressions holding
 * a {0} placeholder, which a final String.Format fills with a minute offset. Every public method
 * catches its exceptions, logs them when Log is set, and returns the DataSet it has built so far.
 */
using System;
using System.Collections;
using System.Data;
using VelriRex.KnownObjects;

namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region Report one

        /// <summary>
        /// Reports the time and date for the system settings report.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="machineName">Name of the machine.</param>
        /// <param name="operatorID">The operator ID.</param>
        /// <param name="TimeFormatQueryParm">Used to determine if a date time string is displayed in local time</param>
        /// <returns></returns>
        public DataSet GetDataForSystemSettingsReport(string reportName, string machineName, Guid operatorID, QueryParamList TimeFormatQueryParm, string WorkStationType)
        {
            // Starts as an empty DataSet, so a failure before GetReportData returns an empty set
            // rather than null; the empty-result check below can still return null.
            var ds = new DataSet();
            try
            {
                // Culture number derived from the operator; it is spliced in as the style argument
                // of CONVERT for the date part of each formatted column, so it must be a style
                // code SQL Server accepts.
                var cultDate = GetCultureNumberForSQLServer(operatorID).ToString();
                // Stored on the instance ahead of makeQuery; each call overwrites the value left
                // by the previous call on this handler.
                mOperatorId = operatorID;
                // makeQuery runs before any _SQL lookup; the key read below must be present after
                // this call, or the indexer lookup fails and the error is logged.
                makeQuery(reportName);

                var paramList = new QueryParamList();
                var UTCOffset = new QueryParamObj();
                var is24HourFormat = new QueryParamObj();

                // UTCOffset later decides how {0} is filled, and is24HourFormat picks the CONVERT
                // style for the time part; the QueryParamObj instances created above are simply
                // replaced by these lookups.
                UTCOffset = TimeFormatQueryParm.Item("UTCOffset");
                is24HourFormat = TimeFormatQueryParm.Item("is24HourFormat");

                // SystemID is always bound to 0 here, whatever report name is given.
                paramList.AddParam(OracleParamFix("SystemID"), DbType.Int32, 0);
                paramList.AddParam(OracleParamFix("OperatorId"), DbType.Guid, operatorID);
                paramList.AddParam(OracleParamFix("WorkStationName"), DbType.String, machineName);

                string strReportOne = _SQL["qReport1"];

                // The token becomes a date part (CONVERT to char(11) with the culture style,
                // padded to 11 characters) followed by a time part cut from a CHAR(19) conversion,
                // both shifted by {0} minutes with DATEADD. Style 126 gives yyyy-mm-ddThh:mi:ss,
                // so SUBSTRING from 12 yields 'hh:mi:ss', e.g. '14:05:09'. Style 100 gives 'mon dd
                // yyyy hh:miAM', so the same cut yields '  2:05PM' for that time, with the
                // separator space and the hour's padding in front.
                if (strReportOne.Contains("LASTCHANGED"))
                {
                    // Convert.ToBoolean treats a null ParamValue as false, so a missing flag gives
                    // the 12-hour style; a string such as 'True' also converts, but text that is
                    // not a boolean throws and is logged.
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReportOne = strReportOne.Replace("LASTCHANGED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastChanged), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastChanged), 126), 12, 19) AS LastChanged");
                    else
                        strReportOne = strReportOne.Replace("LASTCHANGED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastChanged), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastChanged), 100), 12, 19) AS LastChanged");
                }

                // Only the time part is produced and there is no DATEADD, so the UTC offset is
                // never applied to this column. Replace is ordinal and case-sensitive, and it
                // makes a single pass, so the column name inside the inserted expression is not
                // replaced again.
                if (strReportOne.Contains("APBResetTime"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReportOne = strReportOne.Replace("APBResetTime", "SUBSTRING(CONVERT(CHAR(19), APBResetTime, 126), 12, 19) AS APBResetTime");
                    else
                        strReportOne = strReportOne.Replace("APBResetTime", "SUBSTRING(CONVERT(CHAR(19), APBResetTime, 100), 12, 19) AS APBResetTime");
                }

                // Must run after every token replacement, because those replacements introduce the
                // {0} placeholders. A value of 0 inserts MiscUtils.GetUTCOffset, 1 inserts the
                // identifier UTCOffset into the SQL, and anything else shifts by 0 minutes. Equals
                // is used with an int literal, so a value stored as another numeric type takes the
                // last branch. String.Format parses the whole template, so any other braces in it
                // must be doubled.
                if (UTCOffset.ParamValue.Equals(0))
                    strReportOne = String.Format(strReportOne, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (UTCOffset.ParamValue.Equals(1))
                    strReportOne = String.Format(strReportOne, "UTCOffset");
                else strReportOne = String.Format(strReportOne, 0);


                ds = GetReportData(strReportOne, paramList);

                // An empty first table yields null rather than an empty DataSet, so callers must
                // handle both. If GetReportData returns null, this check is skipped, the loop
                // below throws, the exception is logged and null is returned.
                if (ds != null && ds.Tables[0].Rows.Count == 0)
                    return null;
                // Every row has its WorkStationname overwritten with a label built from
                // machineName, so the value from the query is discarded. Only an exact,
                // case-sensitive 'Host PC' gets the master label, and a null WorkStationType
                // throws and is logged.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (WorkStationType.ToString() == "Host PC")
                        dr["WorkStationname"] = "Master PC (" + machineName + ")";
                    else dr["WorkStationname"] = "WorkStation (" + machineName + ")";

                }
            }
            catch (Exception ex)
            {
                // Nothing is rethrown; without a Log the error leaves no trace and the caller only
                // sees the returned value.
                if (Log != null)
                    Log.ErrorFormat("GetDataForSystemSettingsReport() Error: {0}", ex);
            }
            // After a failure this is the initial empty DataSet, or whatever GetReportData had
            // returned before the exception.
            return ds;
        }

        #endregion

        #region Report two

        /// <summary>
        /// Reports the time and date for the Lock settings report.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="machineName">Name of the machine.</param>
        /// <param name="operatorID">The operator ID.</param>
        /// <returns></returns>
        public DataSet GetDataForLockSettingsReport(string reportName, string machineName, Guid operatorID)
        {
            var ds = new DataSet();
            try
            {
                // Only the operator is set here; mPartitionID keeps whatever an earlier call left,
                // and this method applies no partition clause.
                mOperatorId = operatorID;
                makeQuery(reportName);

                var paramList = new QueryParamList();

                paramList.AddParam(OracleParamFix("OperatorId"), DbType.Guid, operatorID);
                // Reads qReport3 rather than qReport1 and binds only OperatorId. The template is
                // trimmed but not otherwise rewritten: no token replacement and no String.Format,
                // so braces in it reach the database unchanged.
                string strReportTwo = _SQL["qReport3"].Trim();

                ds = GetReportData(strReportTwo, paramList);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetDataForLockSettingsReport() Error: {0}", ex);
            }
            return ds;
        }

        #endregion

        #region Report three

        /// <summary>
        /// Gets the data for operators report.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="operatorID">The operator ID.</param>
        /// <param name="TimeFormatQueryParam">Used to determine if a date time string is displayed in local time</param>
        /// <param name="partitionID">The partition ID.</param>
        /// <returns></returns>
        public DataSet GetDataForOperatorsReport(string reportName, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid partitionID)
        {
            var ds = new DataSet();
            try
            {
                var cultDate = GetCultureNumberForSQLServer(operatorID).ToString();
                mOperatorId = operatorID;
                // Stored on the instance and then tested below to choose between AddPartition and
                // AddPartitionID.
                mPartitionID = partitionID;
                makeQuery(reportName);

                var paramList = new QueryParamList();
                var UTCOffset = new QueryParamObj();
                var is24HourFormat = new QueryParamObj();

                UTCOffset = TimeFormatQueryParam.Item("UTCOffset");
                is24HourFormat = TimeFormatQueryParam.Item("is24HourFormat");

                // Uses the same qReport1 key as the system-settings report; which text it holds
                // follows from the makeQuery call just made for reportName.
                string strReportThree = _SQL["qReport1"];

                // Same date and time expression as the LASTCHANGED case, built on V.LastEdited, so
                // the template must give the source the alias V for the column to resolve.
                if (strReportThree.Contains("LASTEDITED"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReportThree = strReportThree.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, V.LastEdited),  " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, V.LastEdited), 126), 12, 19) AS LastEdited");
                    else
                        strReportThree = strReportThree.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, V.LastEdited),  " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, V.LastEdited), 100), 12, 19) AS LastEdited");
                }

                // An empty partition uses AddPartition and any other value uses AddPartitionID,
                // both keyed on V.PK. Each may rewrite the SQL and add parameters through its ref
                // arguments, which is why this runs before the SQL is sent.
                if (mPartitionID.Equals(Guid.Empty)) AddPartition("V.PK", ref strReportThree, ref paramList);
                else
                {

                    AddPartitionID("V.PK", ref strReportThree, ref paramList);
                }

                // Same offset rule as the system-settings report: 0 gives MiscUtils.GetUTCOffset,
                // 1 the UTCOffset identifier, and anything else 0 minutes.
                if (UTCOffset.ParamValue.Equals(0))
                    strReportThree = String.Format(strReportThree, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (UTCOffset.ParamValue.Equals(1))
                    strReportThree = String.Format(strReportThree, "UTCOffset");
                else strReportThree = String.Format(strReportThree, 0);

                ds = GetReportData(strReportThree, paramList);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetDataForOperatorsReport() Error: {0}", ex);
            }
            return ds;
        }

        #endregion

        #region Report four

        /// <summary>
        /// Gets the data for links report.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="panelIDFrom">The panel ID from.</param>
        /// <param name="panelIDTo">The panel ID to.</param>
        /// <param name="linkIDFrom">The link ID from.</param>
        /// <param name="linkIDTo">The link ID to.</param>
        /// <param name="linkID">The link ID.</param>
        /// <param name="operatorID">The operator ID.</param>
        /// <param name="TimeFormatQueryParam">Used to determine if a date time string is displayed in local time</param>
        /// <param name="partitionID">The partition ID.</param>
        /// <returns></returns>
        public DataSet GetDataForLinksReport(string reportName, int? panelIDFrom, int? panelIDTo, int? linkIDFrom, int? linkIDTo, Guid linkID, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid partitionID)
        {
            var ds = new DataSet();
            try
            {
                var cultDate = GetCultureNumberForSQLServer(operatorID).ToString();
                mOperatorId = operatorID;
                mPartitionID = partitionID;
                makeQuery(reportName);

                // The template is split on the marker 1Sep into five pieces: [0] the base query,
                // [1] the panel range filter, [2] the lower-bound-only panel filter, [3] the link
                // range filter and [4] the single-link filter. A template with fewer pieces throws
                // IndexOutOfRangeException only when a branch needing a missing piece is taken.
                var strAddSQL = _SQL["qReport1"].Split(new[] { "1Sep" }, StringSplitOptions.None);
                var paramList = new QueryParamList();
                var UTCOffset = new QueryParamObj();
                var is24HourFormat = new QueryParamObj();

                UTCOffset = TimeFormatQueryParam.Item("UTCOffset");
                is24HourFormat = TimeFormatQueryParam.Item("is24HourFormat");

                string strReportThree = strAddSQL[0];

                // With both panel bounds, piece 1 is used; with only a lower bound, piece 2; an
                // upper bound alone adds no panel filter. For example, panelIDFrom 3 with
                // panelIDTo null appends piece 2 and binds panelIDFrom=3.
                if (panelIDFrom.HasValue && panelIDTo.HasValue)
                {
                    strReportThree = strReportThree + " " + strAddSQL[1];
                    paramList.AddParam(OracleParamFix("panelIDFrom"), DbType.Int32, panelIDFrom);
                    paramList.AddParam(OracleParamFix("panelIDTo"), DbType.Int32, panelIDTo);
                }
                else if (panelIDFrom.HasValue)
                {
                    strReportThree = strReportThree + " " + strAddSQL[2];
                    paramList.AddParam(OracleParamFix("panelIDFrom"), DbType.Int32, panelIDFrom);
                }

                // A link range takes priority over linkID. A lone linkIDFrom or linkIDTo is
                // ignored, and linkID is then used only when it is not Guid.Empty; otherwise there
                // is no link filter.
                if (linkIDFrom.HasValue && linkIDTo.HasValue)
                {
                    strReportThree = strReportThree + " " + strAddSQL[3];
                    paramList.AddParam(OracleParamFix("linkIDFrom"), DbType.Int32, linkIDFrom);
                    paramList.AddParam(OracleParamFix("linkIDTo"), DbType.Int32, linkIDTo);
                }
                else if (linkID != Guid.Empty)
                {
                    strReportThree = strReportThree + " " + strAddSQL[4];

                    // Outside MS SQL the Guid is bound as its default string form, hyphenated hex
                    // digits, rather than as DbType.Guid, so the template's comparison must match
                    // that text form.
                    if (!doMSSQL())
                    {
                        paramList.AddParam(OracleParamFix("linkID"), DbType.String, linkID.ToString());
                    }
                    else
                    {
                        paramList.AddParam(OracleParamFix("linkID"), DbType.Guid, linkID);
                    }
                }

                // The partition clause is keyed on V.caObjectID and is added after the filters, so
                // it follows them in the final text.
                if (mPartitionID.Equals(Guid.Empty)) AddPartition("V.caObjectID", ref strReportThree, ref paramList);
                else AddPartitionID("V.caObjectID", ref strReportThree, ref paramList);

                // The replacement runs after the filter and partition text has been appended, so
                // the token is also replaced if it appears in that added text.
                if (strReportThree.Contains("LASTUPDATED"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReportThree = strReportThree.Replace("LASTUPDATED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastUpdated),  " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastUpdated), 126), 12, 19) AS LastUpdated");
                    else
                        strReportThree = strReportThree.Replace("LASTUPDATED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastUpdated),  " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastUpdated), 100), 12, 19) AS LastUpdated");
                }

                // The offset placeholders are filled last, after every piece that could contain
                // {0} has been added.
                if (UTCOffset.ParamValue.Equals(0))
                    strReportThree = String.Format(strReportThree, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (UTCOffset.ParamValue.Equals(1))
                    strReportThree = String.Format(strReportThree, "UTCOffset");
                else strReportThree = String.Format(strReportThree, 0);

                ds = GetReportData(strReportThree, paramList);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetDataForLinksReport() Error: {0}", ex);
            }
            return ds;
        }

        #endregion

        #region Report five

        /// <summary>
        /// Gets the data for reader access list report.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="panelID">The panel ID.</param>
        /// <param name="readerID">The reader ID.</param>
        /// <param name="operatorID">The operator ID.</param>
        /// <param name="PartitionID">The partition ID.</param>
        /// <returns></returns>
        public DataSet GetReaderAccessListReport(string reportName, int panelID, int readerID, Guid operatorID, Guid PartitionID)
        {
            var ds = new DataSet();
            try
            {
                mOperatorId = operatorID;
                mPartitionID = PartitionID;
                makeQuery(reportName);
                // Split on 1Sep into [0] the base query, [1] a condition that is always appended,
                // [2] the panel filter and [3] the reader filter; a template with fewer than two
                // pieces throws at once.
                var strAddSQL = _SQL["qReport1"].Split(new[] { "1Sep" }, StringSplitOptions.None);

                var paramList = new QueryParamList();
                var strReport = strAddSQL[0];
                // The trailing space separates piece 1 from piece 2, but pieces 2 and 3 are joined
                // with no separator, so each must begin with its own spacing or keyword.
                var strCondition = strAddSQL[1] + " ";

                // -1 means no panel filter. Example: panelID 4 and readerID -1 give base + ' ' +
                // piece1 + ' ' + piece2, with only PanelID=4 bound.
                if (panelID != -1)
                {
                    strCondition = strCondition + strAddSQL[2];
                    paramList.AddParam(OracleParamFix("PanelID"), DbType.Int32, panelID);
                }

                // -1 likewise skips the reader filter, so passing -1 for both leaves only the base
                // query and piece 1.
                if (readerID != -1)
                {
                    strCondition = strCondition + strAddSQL[3];
                    paramList.AddParam(OracleParamFix("ReaderID"), DbType.Int32, readerID);
                }

                strReport = strReport + " " + strCondition;


                // The partition clause is keyed on the view's PersonID column. No String.Format
                // runs on this query, so braces in the template are left as they are.
                if (mPartitionID.Equals(Guid.Empty)) AddPartition("ca_vw_GetReaderAccessListData.PersonID", ref strReport, ref paramList);
                else AddPartitionID("ca_vw_GetReaderAccessListData.PersonID", ref strReport, ref paramList);
                ds = GetReportData(strReport, paramList);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetReaderAccessListReport() Error: {0}", ex);
            }
            return ds;
        }

        #endregion

        #region Report six

        /// <summary>
        /// Gets the data for access group list report.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="agID">The ag ID.</param>
        /// <param name="operatorID">The operator ID.</param>
        /// <param name="PartitionID">The partition ID.</param>
        /// <returns></returns>
        public DataSet GetAccessGroupListReport(string reportName, int agID, Guid operatorID, Guid PartitionID)
        {
            var ds = new DataSet();
            try
            {
                // SQL and parameters come entirely from ReportSqlHelper.BuildAccessGroupListSql,
                // which fills paramList through its ref argument; this method sets neither
                // mOperatorId nor mPartitionID and does not call makeQuery.
                var paramList = new QueryParamList();
                var strReportSix = ReportSqlHelper.BuildAccessGroupListSql(agID, operatorID, PartitionID, ref paramList);
                ds = GetReportData(strReportSix, paramList);


            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetAccessGroupListReport() Error: {0}", ex);
            }
            return ds;
        }

        #endregion

        #region Report 8

        /// <summary>
        /// Gets the data for badge holder name report.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="badgeID">The badge ID.</param>
        /// <param name="operatorID">The operator ID.</param>
        /// <param name="PartitionID">The partition ID.</param>
        /// <returns></returns>
        public DataSet GetBadgeHolderNameReport(string reportName, UInt64 badgeID, Guid operatorID, Guid PartitionID)
        {
            var ds = new DataSet();
            try
            {
                mOperatorId = operatorID;
                mPartitionID = PartitionID;
                makeQuery(reportName);

                // qReport3 is split on 1Sep into [0] the base query, [1] a condition that is
                // always appended and [2] the badge filter.
                var strAddSQL = _SQL["qReport3"].Split(new[] { "1Sep" }, StringSplitOptions.None);

                var paramList = new QueryParamList();
                var strReport = strAddSQL[0];
                var strCondition = strAddSQL[1] + " ";


                // Badge ID 0 means no badge filter and no BadgeID parameter; any other value is
                // bound with DbType.Int64.
                if (!badgeID.Equals(0UL))
                {
                    strCondition = strCondition + strAddSQL[2];
                    paramList.AddParam(OracleParamFix("BadgeID"), DbType.Int64, badgeID);
                }

                strReport = strReport + " " + strCondition;

                // The partition clause is keyed on PersonID of the personnel access view and goes
                // after the badge condition.
                if (mPartitionID.Equals(Guid.Empty)) AddPartition("ca_vw_GetPersonnelAccessListData.PersonID", ref strReport, ref paramList);
                else AddPartitionID("ca_vw_GetPersonnelAccessListData.PersonID", ref strReport, ref paramList);

                ds = GetReportData(strReport, paramList);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetBadgeHolderNameReport() Error: {0}", ex);
            }
            return ds;

        }

        #endregion

        #region Report 7

        /// <summary>
        /// Badges the report.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="searchCriteria">The search criteria to be used for the report.</param>
        /// <param name="operatorID">The ID of the operator running the report.</param>
        /// <param name="TimeFormatQueryParam">Used to determine if a date time string is displayed in local time</param>
        /// <param name="PartitionID">The ID of the partition in which the badge record resides.</param>
        /// <returns>
        /// A DataSet based on the search criteria specified
        /// </returns>
        public DataSet GetPersonnelBadgeReport(string reportName, Hashtable searchCriteria, string additionalSearchCriteria,
            string orderCriteria, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid PartitionID)
        {
            var ds = new DataSet();
            try
            {
                var cultDate = GetCultureNumberForSQLServer(operatorID).ToString();
                mOperatorId = operatorID;
                mPartitionID = PartitionID;
                makeQuery(reportName);

                var paramList = new QueryParamList();
                var paramList1 = new QueryParamList();
                var UTCOffset = new QueryParamObj();
                var is24HourFormat = new QueryParamObj();

                UTCOffset = TimeFormatQueryParam.Item("UTCOffset");
                is24HourFormat = TimeFormatQueryParam.Item("is24HourFormat");

                // The qReportX text is placed in front of qReport4; the same prefix is put before
                // the custom-field queries built later in this file.
                var strReport = _SQL["qReportX"].Trim() + " " + _SQL["qReport4"].Trim();

                // LASTEDITED becomes the same date plus time expression used in the other reports,
                // with the time style chosen by is24HourFormat and a {0} minute shift.
                if (strReport.Contains("LASTEDITED"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                    {
                        strReport = strReport.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 126), 12, 19) AS LastEdited");
                    }
                    else
                    {
                        strReport = strReport.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 100), 12, 19) AS LastEdited");
                    }
                }

                // VALIDATEON and InvalidateOn are separate tokens: Replace is case-sensitive, so
                // 'VALIDATEON' never matches inside 'InvalidateOn', which is matched in its
                // mixed-case spelling.
                if (strReport.Contains("VALIDATEON"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReport = strReport.Replace("VALIDATEON", "CONVERT(char(11), DATEADD(MINUTE, {0}, ValidateOn), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, ValidateOn), 126), 12, 19) AS ValidateOn");
                    else
                        strReport = strReport.Replace("VALIDATEON", "CONVERT(char(11), DATEADD(MINUTE, {0}, ValidateOn), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, ValidateOn), 100), 12, 19) AS ValidateOn");
                }

                if (strReport.Contains("LVACCESSDATE"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReport = strReport.Replace("LVACCESSDATE", "CONVERT(char(11), DATEADD(MINUTE, {0}, LVAccessDate), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LVAccessDate), 126), 12, 19) AS LVAccessDate");
                    else
                        strReport = strReport.Replace("LVACCESSDATE", "CONVERT(char(11), DATEADD(MINUTE, {0}, LVAccessDate), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LVAccessDate), 100), 12, 19) AS LVAccessDate");
                }
                // InvalidateOn is matched as the column name itself; Replace scans the original
                // text once, so the name inside the inserted expression is not replaced again.
                if (strReport.Contains("InvalidateOn"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReport = strReport.Replace("InvalidateOn", "CONVERT(char(11), DATEADD(MINUTE, {0}, InvalidateOn), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, InvalidateOn), 126), 12, 19) AS InvalidateOn");
                    else
                        strReport = strReport.Replace("InvalidateOn", "CONVERT(char(11), DATEADD(MINUTE, {0}, InvalidateOn), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, InvalidateOn), 100), 12, 19) AS InvalidateOn");
                }
                // Every HireDate in the template becomes a date-only conversion with the culture
                // style and no offset. This runs before the criteria are appended, so HireDate
                // inside the criteria is left alone.
                strReport = strReport.Replace("HireDate", "CONVERT(char(10), HireDate, " + cultDate + ") AS HireDate");
                // An empty string is given instead of orderCriteria; ordering is fixed to BadgeID
                // below.
                string addWhereClause = getBadgeSearchCriteria(reportName, searchCriteria, additionalSearchCriteria, "", operatorID);
                // WHERE (1 = 1) lets the criteria text be appended directly; empty criteria leave
                // only the partition clause as a filter.
                strReport = strReport + " WHERE (1 = 1) " + addWhereClause;

                if (mPartitionID.Equals(Guid.Empty)) AddPartition("PersonId", ref strReport, ref paramList);
                else AddPartitionID("PersonId", ref strReport, ref paramList);

                // Formats the whole statement, including the appended criteria, so {0} inside the
                // criteria is filled as well.
                if (UTCOffset.ParamValue.Equals(0))
                    strReport = String.Format(strReport, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (UTCOffset.ParamValue.Equals(1))
                    strReport = String.Format(strReport, "UTCOffset");
                else strReport = String.Format(strReport, 0);

                // ORDER BY is appended after the partition clause and the offset formatting, so it
                // always ends the statement.
                strReport += " ORDER BY BadgeID ";

                ds = GetReportData(strReport, paramList);


                // The criteria are rebuilt and formatted with the same offset rule because they
                // are sent separately as a parameter value, not taken from strReport.
                addWhereClause = getBadgeSearchCriteria(reportName, searchCriteria, additionalSearchCriteria, "", operatorID);
                if (UTCOffset.ParamValue.Equals(0))
                    addWhereClause = String.Format(addWhereClause, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (UTCOffset.ParamValue.Equals(1))
                    addWhereClause = String.Format(addWhereClause, "UTCOffset");
                else addWhereClause = String.Format(addWhereClause, 0);

                // The formatted criteria travel as the string parameter whereClause to the
                // qBadgeAccessReport query run through GetDBQuery; this name is not passed through
                // OracleParamFix.
                paramList1.AddParam("whereClause", DbType.String, addWhereClause);
                var ds1 = GetDBQuery("qBadgeAccessReport", paramList1);

                // Only the first table is taken, renamed BadgeAccess and added as a copy, since a
                // DataTable can belong to only one DataSet. A null or table-less result leaves ds
                // with the main table only.
                if (ds1 != null && ds1.Tables.Count > 0)
                {
                    ds1.Tables[0].TableName = "BadgeAccess";
                    ds.Tables.Add(ds1.Tables[0].Copy());
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetPersonnelBadgeReport() Error: {0}", ex);
            }


            return ds;
        }
        #endregion

        #region Report 8 alt

        /// <summary>
        /// Badges the report.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="searchCriteria">The search criteria to be used for the report.</param>
        /// <param name="operatorID">The ID of the operator running the report.</param>
        /// <param name="TimeFormatQueryParam">Used to determine if a date time string is displayed in local time</param>
        /// <param name="PartitionID">The ID of the partition in which the badge record resides.</param>
        /// <returns>
        /// A DataSet based on the search criteria specified
        /// </returns>
        public DataSet GetPersonnelBadgeReportAll(string reportName, Hashtable searchCriteria, string additionalSearchCriteria,
            string orderCriteria, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid PartitionID)
        {
            var ds = new DataSet();
            try
            {
                var cultDate = GetCultureNumberForSQLServer(operatorID).ToString();
                mOperatorId = operatorID;
                mPartitionID = PartitionID;
                makeQuery(reportName);

                var paramList = new QueryParamList();
                var paramList1 = new QueryParamList();
                var UTCOffset = new QueryParamObj();
                var is24HourFormat = new QueryParamObj();

                UTCOffset = TimeFormatQueryParam.Item("UTCOffset");
                is24HourFormat = TimeFormatQueryParam.Item("is24HourFormat");

                // Same construction as the personnel badge report, but the body comes from
                // qReport6 instead of qReport4.
                var strReport = _SQL["qReportX"].Trim() + " " + _SQL["qReport6"].Trim();

                if (strReport.Contains("LASTEDITED"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                    {
                        strReport = strReport.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + cultDate + " ) + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 126), 12, 19) AS LastEdited");
                    }
                    else
                    {
                        strReport = strReport.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 100), 12, 19) AS LastEdited");
                    }
                }

                if (strReport.Contains("VALIDATEON"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReport = strReport.Replace("VALIDATEON", "CONVERT(char(11), DATEADD(MINUTE, {0}, ValidateOn), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, ValidateOn), 126), 12, 19) AS ValidateOn");
                    else
                        strReport = strReport.Replace("VALIDATEON", "CONVERT(char(11), DATEADD(MINUTE, {0}, ValidateOn), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, ValidateOn), 100), 12, 19) AS ValidateOn");
                }

                if (strReport.Contains("LVACCESSDATE"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReport = strReport.Replace("LVACCESSDATE", "CONVERT(char(11), DATEADD(MINUTE, {0}, LVAccessDate),  " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LVAccessDate), 126), 12, 19) AS LVAccessDate");
                    else
                        strReport = strReport.Replace("LVACCESSDATE", "CONVERT(char(11), DATEADD(MINUTE, {0}, LVAccessDate), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LVAccessDate), 100), 12, 19) AS LVAccessDate");
                }
                if (strReport.Contains("InvalidateOn"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReport = strReport.Replace("InvalidateOn", "CONVERT(char(11), DATEADD(MINUTE, {0}, InvalidateOn), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, InvalidateOn), 126), 12, 19) AS InvalidateOn");
                    else
                        strReport = strReport.Replace("InvalidateOn", "CONVERT(char(11), DATEADD(MINUTE, {0}, InvalidateOn), " + cultDate + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, InvalidateOn), 100), 12, 19) AS InvalidateOn");
                }
                // HireDate is rewritten before the criteria are appended, as in the personnel
                // badge report.
                strReport = strReport.Replace("HireDate", "CONVERT(char(10), HireDate, " + cultDate + ") AS HireDate");
                string addWhereClause = getBadgeSearchCriteria(reportName, searchCriteria, additionalSearchCriteria, "", operatorID);
                strReport = strReport + " WHERE (1=1) " + addWhereClause;

                if (mPartitionID.Equals(Guid.Empty)) AddPartition("PersonId", ref strReport, ref paramList);
                else AddPartitionID("PersonId", ref strReport, ref paramList);

                // {0} is filled after the partition clause is added, so placeholders anywhere in
                // the statement are replaced.
                if (UTCOffset.ParamValue.Equals(0))
                    strReport = String.Format(strReport, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (UTCOffset.ParamValue.Equals(1))
                    strReport = String.Format(strReport, "UTCOffset");
                else strReport = String.Format(strReport, 0);

                strReport += " ORDER BY BadgeID ";
                ds = GetReportData(strReport, paramList);
                string WhereClause = strReport;

                // The criteria are rebuilt and formatted here; this formatted text is also the
                // input to the custom-field query below.
                addWhereClause = getBadgeSearchCriteria(reportName, searchCriteria, additionalSearchCriteria, "", operatorID);
                if (UTCOffset.ParamValue.Equals(0))
                    addWhereClause = String.Format(addWhereClause, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (UTCOffset.ParamValue.Equals(1))
                    addWhereClause = String.Format(addWhereClause, "UTCOffset");
                else addWhereClause = String.Format(addWhereClause, 0);

                paramList1.AddParam("whereClause", DbType.String, addWhereClause);
                // The access rows are fetched with the criteria passed as a parameter value, as in
                // the personnel badge report.
                var ds1 = GetDBQuery("qBadgeAccessReport", paramList1);

                if (ds1 != null && ds1.Tables.Count > 0)
                {
                    ds1.Tables[0].TableName = "BadgeAccess";
                    ds.Tables.Add(ds1.Tables[0].Copy());
                    // ds1 is disposed once its table is copied and then reused for the
                    // custom-field query.
                    ds1.Dispose();
                    ds1 = null;
                }

                // The custom-field query is built from the already formatted criteria, embedded
                // into the qReport9 template as its {0}, and given the qReportX prefix again.
                WhereClause = BadgeAllDataCustomFieldQuery(addWhereClause, UTCOffset);
                WhereClause = string.Format(_SQL["qReport9"].Trim(), WhereClause);
                WhereClause = _SQL["qReportX"].Trim() + " " + WhereClause;
                // Runs with paramList from the main query; the parameters
                // BadgeAllDataCustomFieldQuery creates for its own partition clause stay in its
                // local list.
                ds1 = GetReportData(WhereClause, paramList);
                if (ds1 != null && ds1.Tables.Count > 0)
                {
                    // The second table is named CustomFields and copied in, so ds can hold up to
                    // three tables: the main result, BadgeAccess and CustomFields.
                    ds1.Tables[0].TableName = "CustomFields";
                    ds.Tables.Add(ds1.Tables[0].Copy());
                    ds1.Dispose();
                    ds1 = null;
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetPersonnelBadgeReportAll() Error: {0}", ex);
            }
            return ds;
        }

        /// <summary>
        /// Builds the custom-field SQL from qReportS, the given criteria and a partition clause,
        /// then fills {0} by the same UTCOffset rule. It reads mPartitionID, so the caller must
        /// have set it first. The parameters the partition helpers add go into a local list that is
        /// not returned. whereClause goes through String.Format a second time here, so once
        /// formatted by the caller it must contain no unescaped braces.
        /// </summary>
        private string BadgeAllDataCustomFieldQuery(string whereClause, QueryParamObj UTCOffset)
        {
            var paramList = new QueryParamList();
            var strQuery = string.Empty;
            strQuery = _SQL["qReportS"].Trim();
            strQuery = strQuery + " WHERE (1=1) " + whereClause;

            if (mPartitionID.Equals(Guid.Empty)) AddPartition("PersonId", ref strQuery, ref paramList);
            else AddPartitionID("PersonId", ref strQuery, ref paramList);

            if (UTCOffset.ParamValue.Equals(0))
                strQuery = String.Format(strQuery, Telratix.Common.MiscUtils.GetUTCOffset);
            else if (UTCOffset.ParamValue.Equals(1))
                strQuery = String.Format(strQuery, "UTCOffset");
            else strQuery = String.Format(strQuery, 0);
            return strQuery;
        }
        #endregion

        #region Report 9

        /// <summary>
        /// Runs the qReportX plus qReportS query with the caller's search and order criteria. It
        /// then reruns the same statement, without its last ORDER BY, inside the qReport9 template
        /// and attaches that result as the CustomFields table.
        /// </summary>
        public DataSet GetUserFieldBadgeReport(string reportName, Hashtable searchCriteria, string additionalSearchCriteria,
           string orderCriteria, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid PartitionID)
        {
            DataSet ds = new DataSet();
            try
            {
                string cultDate = GetCultureNumberForSQLServer(operatorID).ToString();
                mOperatorId = operatorID;
                mPartitionID = PartitionID;
                makeQuery(reportName);

                QueryParamList paramList = new QueryParamList();
                QueryParamObj UTCOffset = new QueryParamObj();
                QueryParamObj is24HourFormat = new QueryParamObj();

                UTCOffset = TimeFormatQueryParam.Item("UTCOffset");
                is24HourFormat = TimeFormatQueryParam.Item("is24HourFormat");

                string strReportNine = _SQL["qReportX"].Trim() + " " + _SQL["qReportS"].Trim();
                string whereClause = " WHERE (1=1) ";

                // Unlike the personnel badge reports, the criteria, including orderCriteria, are
                // appended before the token replacements, so tokens inside the criteria text are
                // replaced too.
                strReportNine = strReportNine + whereClause + getBadgeSearchCriteria(reportName, searchCriteria, additionalSearchCriteria, orderCriteria, operatorID);

                if (strReportNine.Contains("LASTEDITED"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReportNine = strReportNine.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + cultDate + " ) + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 126), 12, 19) AS LastEdited");
                    else
                        strReportNine = strReportNine.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited)," + cultDate + " ) + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 100), 12, 19) AS LastEdited");
                }


                // Only LASTEDITED and LVACCESSDATE are converted here; VALIDATEON, InvalidateOn
                // and HireDate keep their original text.
                if (strReportNine.Contains("LVACCESSDATE"))
                {
                    if (Convert.ToBoolean(is24HourFormat.ParamValue))
                        strReportNine = strReportNine.Replace("LVACCESSDATE", "CONVERT(char(11), DATEADD(MINUTE, {0}, LVAccessDate)," + cultDate + " ) + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LVAccessDate), 126), 12, 19) AS LVAccessDate");
                    else
                        strReportNine = strReportNine.Replace("LVACCESSDATE", "CONVERT(char(11), DATEADD(MINUTE, {0}, LVAccessDate), " + cultDate + " ) + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LVAccessDate), 100), 12, 19) AS LVAccessDate");
                }

                if (mPartitionID.Equals(Guid.Empty)) AddPartition("PersonId", ref strReportNine, ref paramList);
                else AddPartitionID("PersonId", ref strReportNine, ref paramList);

                // Formatting happens after the partition clause, and the formatted text is both
                // run here and reused for the wrapped query below.
                if (UTCOffset.ParamValue.Equals(0))
                    strReportNine = String.Format(strReportNine, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (UTCOffset.ParamValue.Equals(1))
                    strReportNine = String.Format(strReportNine, "UTCOffset");
                else strReportNine = String.Format(strReportNine, 0);


                ds = GetReportData(strReportNine, paramList);

                // LastIndexOf finds the final ORDER BY, so an earlier one inside the statement is
                // kept, and everything from that point is cut off. Without a match the whole
                // statement is used.
                int orderPosition = strReportNine.LastIndexOf("ORDER BY");
                if (orderPosition != -1)
                    strReportNine = strReportNine.Substring(0, orderPosition).Trim();
                // Every occurrence of the qReportX text is replaced by a space, so the prefix
                // appears once in front of the wrapped query. string.Format parses only qReport9
                // as the pattern, so braces in the inserted statement are not reinterpreted.
                strReportNine = strReportNine.Replace(_SQL["qReportX"].Trim(), " ");
                strReportNine = string.Format(_SQL["qReport9"].Trim(), strReportNine);
                strReportNine = _SQL["qReportX"].Trim() + " " + strReportNine;
                // Reuses paramList from the first run, so the partition parameters added above
                // also serve the wrapped query.
                var ds1 = GetReportData(strReportNine, paramList);

                // There is no null check: a null or table-less result throws, the exception is
                // logged, and ds is returned with just the main table.
                ds1.Tables[0].TableName = "CustomFields";

                ds.Tables.Add(ds1.Tables[0].Copy());
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("GetUserFieldBadgeReport() Error: {0}", ex);
            }

            return ds;
        }
        #endregion
    }
}
