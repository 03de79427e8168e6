/*
 * Builds the data sets behind the device configuration reports (facility code, alert response,
 * audit trail, modem, reader, input, relay and panel) from SQL text read out of _SQL after
 * makeQuery runs for the given report name. Every method first stores the operator and partition
 * in the shared mOperatorId and mPartitionID fields and calls makeQuery. Most then take a stored
 * query, splice on optional filter pieces and a partition filter, and rewrite a timestamp token
 * into a formatted expression shifted by minutes. They fill its {0} slot with a UTC offset source
 * and run the text through GetReportData. The facility and reader reports then rewrite row values
 * into display text. Errors are logged and swallowed, so callers get an empty or partly built
 * DataSet, or null where a report finds no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using CardAccess.Settings;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Diagnostics;
namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler: IDisposable
    {
        /// <summary>
        /// Gets the data for the facility code report.
        /// </summary>
        public DataSet GetDataForFacilityCodeReport(string reportName, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid partitionID)
        {
            // Starts as null, so an exception before GetReportData returns null. An exception
            // after it returns the data set as it stood, possibly still holding the raw
            // FacilityCode table.
            DataSet dataSet = null;

            try
            {
                // GetCultureNumberForSQLServer gives a number for this operator that is spliced in
                // as the CONVERT style of the date part of the timestamp expression below.
                string dateFormat = GetCultureNumberForSQLServer(operatorID).ToString();
                // The shared fields are set before makeQuery and AddPartitionID run; every report
                // method overwrites them, so they hold only the latest call's values.
                mOperatorId = operatorID;
                mPartitionID = partitionID;
                makeQuery(reportName);
                QueryParamList queryParam = new QueryParamList();
                QueryParamObj Timeformat = new QueryParamObj();
                QueryParamObj UTCType = new QueryParamObj();
                // Two entries of the caller's list drive formatting: is24HourFormat picks the time
                // style and UTCOffset picks where the minute shift comes from. These lookups
                // replace the empty objects created just above.
                Timeformat = TimeFormatQueryParam.Item("is24HourFormat");
                UTCType = TimeFormatQueryParam.Item("UTCOffset");
                string sqlText = _SQL["qReport1"].Trim();
                // Replace swaps every occurrence of the token. The new expression keeps
                // LastUpdated as its alias, so the row loop below can still read that column.
                if (sqlText.Contains("LastUpdated"))
                {
                    // Both expressions first shift the value by {0} minutes. The date part is
                    // CONVERT with the culture style, cut to 11 characters. For the time, style
                    // 126 cut to CHAR(19) and read from position 12 leaves hh:mi:ss on a 24-hour
                    // clock, while style 100 from the same position leaves a 12-hour time ending
                    // in AM or PM.
                    if (Convert.ToBoolean(Timeformat.ParamValue))
                        sqlText = sqlText.Replace("LastUpdated", "CONVERT(char(11), DATEADD(MINUTE, {0}, F.LastUpdated), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, F.LastUpdated), 126), 12, 19) AS LastUpdated");
                    else
                        sqlText = sqlText.Replace("LastUpdated", "CONVERT(char(11), DATEADD(MINUTE, {0}, F.LastUpdated), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, F.LastUpdated), 100), 12, 19) AS LastUpdated");
                
                }

                // Fills every {0}. A value of 0 uses MiscUtils.GetUTCOffset for all rows, 1 uses
                // each facility's own F.UTCOffset column, and anything else shifts by zero
                // minutes. Any other unescaped brace in the query text would make String.Format
                // throw, ending in the catch below.
                if (UTCType.ParamValue.Equals(0))
                    sqlText = String.Format(sqlText, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (UTCType.ParamValue.Equals(1))
                    sqlText = String.Format(sqlText, "F.UTCOffset");
                else
                    sqlText = String.Format(sqlText, 0);



                // Restricts rows to the current partition on F.caObjectID. It runs after
                // String.Format, so whatever it adds is not read as a format string.
                AddPartitionID("F.caObjectID", ref sqlText, ref queryParam);

                dataSet = GetReportData(sqlText, queryParam);
                // Renaming the first table lets the name lookup below find it. With no tables,
                // that lookup returns null and the method returns null.
                if (dataSet.Tables.Count > 0)
                {
                    dataSet.Tables[0].TableName = TableName.FacilityCode.ToString();
                }
                // A report with no rows yields null rather than an empty DataSet, and
                // GetDataForReport passes that null on to its caller.
                if (dataSet.Tables[TableName.FacilityCode.ToString()] == null || dataSet.Tables[TableName.FacilityCode.ToString()].Rows.Count == 0)
                    return null;

                // A fresh table takes the place of the query result, so the panel columns get
                // report names and the ten codes can be held as hex text.
                DataTable facilityTable = new DataTable(TableName.FacilityCode.ToString());
                facilityTable.Columns.Add("PanelID", typeof(Int32));
                facilityTable.Columns.Add("PanelName", typeof(String));
                facilityTable.Columns.Add("FacOne", typeof(String));
                facilityTable.Columns.Add("FacTwo", typeof(String));
                facilityTable.Columns.Add("FacThree", typeof(String));
                facilityTable.Columns.Add("FacFour", typeof(String));
                facilityTable.Columns.Add("FacFive", typeof(String));
                facilityTable.Columns.Add("FacSix", typeof(String));
                facilityTable.Columns.Add("FacSeven", typeof(String));
                facilityTable.Columns.Add("FacEight", typeof(String));
                facilityTable.Columns.Add("FacNine", typeof(String));
                facilityTable.Columns.Add("FacTen", typeof(String));
                facilityTable.Columns.Add("LastEdit", typeof(String));
                facilityTable.Columns.Add("UTCOffset", typeof(String));

                DataRow newRow = null;
                foreach (DataRow readerRow in dataSet.Tables[TableName.FacilityCode.ToString()].Rows)
                {
                    newRow = facilityTable.NewRow();
                    newRow["PanelID"] = readerRow["PnlRef"];
                    newRow["PanelName"] = readerRow["Description"];
                    newRow["LastEdit"] = readerRow["LastUpdated"];
                    // An empty string here means a DBNull cell, which is left unset. A value is
                    // written in lowercase hexadecimal: 255 becomes "ff" and 4096 becomes "1000".
                    // A non-numeric value makes Convert.ToInt32 throw and sends the whole report
                    // to the catch.
                    if (!readerRow["Facil1"].ToString().Equals(""))
                        newRow["FacOne"] = Convert.ToString(Convert.ToInt32(readerRow["Facil1"]), 16);
                    if (!readerRow["Facil2"].ToString().Equals(""))
                        newRow["FacTwo"] = Convert.ToString(Convert.ToInt32(readerRow["Facil2"]), 16);
                    if (!readerRow["Facil3"].ToString().Equals(""))
                        newRow["FacThree"] = Convert.ToString(Convert.ToInt32(readerRow["Facil3"]), 16);
                    if (!readerRow["Facil4"].ToString().Equals(""))
                        newRow["FacFour"] = Convert.ToString(Convert.ToInt32(readerRow["Facil4"]), 16);
                    if (!readerRow["Facil5"].ToString().Equals(""))
                        newRow["FacFive"] = Convert.ToString(Convert.ToInt32(readerRow["Facil5"]), 16);
                    if (!readerRow["Facil6"].ToString().Equals(""))
                        newRow["FacSix"] = Convert.ToString(Convert.ToInt32(readerRow["Facil6"]), 16);
                    if (!readerRow["Facil7"].ToString().Equals(""))
                        newRow["FacSeven"] = Convert.ToString(Convert.ToInt32(readerRow["Facil7"]), 16);
                    if (!readerRow["Facil8"].ToString().Equals(""))
                        newRow["FacEight"] = Convert.ToString(Convert.ToInt32(readerRow["Facil8"]), 16);
                    if (!readerRow["Facil9"].ToString().Equals(""))
                        newRow["FacNine"] = Convert.ToString(Convert.ToInt32(readerRow["Facil9"]), 16);
                    if (!readerRow["Facil10"].ToString().Equals(""))
                        newRow["FacTen"] = Convert.ToString(Convert.ToInt32(readerRow["Facil10"]), 16);
                    newRow["UTCOffset"] = readerRow["UTCOffset"];

                    facilityTable.Rows.Add(newRow);
                }
                // The raw table must go before the new one is added, because both are named
                // FacilityCode and a DataSet refuses a second table with the same name.
                dataSet.Tables.Remove(TableName.FacilityCode.ToString());
                dataSet.Tables.Add(facilityTable);
            }
            catch (Exception exc)
            {
                // Only logged; the caller receives whatever dataSet held at that moment.
                if (Log != null) Log.ErrorFormat("GetDataForFacilityCodeReport() Error: {0}", exc);
            }
            return dataSet;
        }


        /// <summary>
        /// Dispatches on reportName. AlertResponse and AuditTrail share one query, Modem builds its
        /// own, and FacilityCode and Holidays hand off to their own methods. Any other name returns
        /// the empty DataSet. GetDataForFacilityCodeReport repeats the setup done here.
        /// </summary>
        public DataSet GetDataForReport(string reportName, Guid operatorID, QueryParamList TimeFormatQueryParam, Guid partitionID)
        {
            // Returned empty for unhandled report names, or when an exception hits before any
            // branch assigns it.
            DataSet dataSet = new DataSet();
            try
            {
            string dateFormat = GetCultureNumberForSQLServer(operatorID).ToString();
            mOperatorId = operatorID;
            mPartitionID = partitionID;
            makeQuery(reportName);
            QueryParamObj UTCType = new QueryParamObj();
            QueryParamObj Timeformat = new QueryParamObj();
            QueryParamList queryParam = new QueryParamList();
            UTCType = TimeFormatQueryParam.Item("UTCOffset");
            Timeformat = TimeFormatQueryParam.Item("is24HourFormat");


            if (reportName.Equals(VelriRex.BL.ServerDataHandler.BaseDatabaseHandler.ReportName.AlertResponse.ToString())
                || reportName.Equals(VelriRex.BL.ServerDataHandler.BaseDatabaseHandler.ReportName.AuditTrail.ToString()))
            {

                // For AlertResponse this text gets only the partition filter; for AuditTrail it
                // gets only the time conversion and no partition filter.
                string strSQL = _SQL["qReport1"];

                // The AlertResponse query is never passed through String.Format, so it goes out
                // with no time shift.
                if (reportName.Equals(VelriRex.BL.ServerDataHandler.BaseDatabaseHandler.ReportName.AuditTrail.ToString()))
                {
                    if (strSQL.Contains("OCCUREDON"))
                    {
                        // The same date-and-time expression as the other reports, built on
                        // revisionstamp and aliased OccuredOn.
                        if (Convert.ToBoolean(Timeformat.ParamValue))
                            strSQL = strSQL.Replace("OCCUREDON", "CONVERT(char(11), DATEADD(MINUTE, {0}, revisionstamp), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, revisionstamp), 126), 12, 19) AS OccuredOn");
                        else
                            strSQL = strSQL.Replace("OCCUREDON", "CONVERT(char(11), DATEADD(MINUTE, {0}, revisionstamp), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, revisionstamp), 100), 12, 19) AS OccuredOn");
                    }
                    // There is no per-row offset column here. A value of 0 uses
                    // MiscUtils.GetUTCOffset, and every other value, including 1, shifts by zero
                    // minutes.
                    if (UTCType.ParamValue.Equals(0))
                        strSQL = String.Format(strSQL, Telratix.Common.MiscUtils.GetUTCOffset);
                    else
                        strSQL = String.Format(strSQL, 0);

                }
                else
                {
                    string sqlText = null;
                    sqlText = strSQL;

                    // GetNextBigChunk gets the query by reference. Its return value becomes the
                    // text placed before the partition filter, and whatever sqlText holds
                    // afterwards is appended after ORDER BY.
                    strSQL = Telratix.Common.MiscUtils.GetNextBigChunk("order by", ref sqlText);
                    // Guid.ToString gives the hyphenated 36-character form. The filter is added
                    // whether or not partitionID is empty.
                    strSQL = strSQL + "where caObjectID in (select caObjectID from DevicePartitions where PartitionID='" + partitionID.ToString() + "') ORDER BY " + sqlText;
                }
                dataSet = GetReportData(strSQL, queryParam);
            }


            else if (reportName.Equals(VelriRex.BL.ServerDataHandler.BaseDatabaseHandler.ReportName.Modem.ToString()))
            {
                string strSQL = _SQL["qReport1"];

                // The check matches LastEdited anywhere, but only the qualified V.LastEdited is
                // rewritten; the new expression keeps LastEdited as its alias.
                if (strSQL.Contains("LastEdited"))
                {
                    if (Convert.ToBoolean(Timeformat.ParamValue))
                        strSQL = strSQL.Replace("V.LastEdited", "CONVERT(char(11), DATEADD(MINUTE, {0}, V.LastEdited), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, V.LastEdited), 126), 12, 19) AS LastEdited");
                    else
                        strSQL = strSQL.Replace("V.LastEdited", "CONVERT(char(11), DATEADD(MINUTE, {0}, V.LastEdited), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, V.LastEdited), 100), 12, 19) AS LastEdited");


                }

                // A value of 0 uses MiscUtils.GetUTCOffset, 1 uses each row's V.UTCOffset, and
                // anything else shifts by zero minutes.
                if (UTCType.ParamValue.Equals(0))
                    strSQL = String.Format(strSQL, Telratix.Common.MiscUtils.GetUTCOffset);
                else if (UTCType.ParamValue.Equals(1))
                    strSQL = String.Format(strSQL,  "V.UTCOffset");
                else
                    strSQL = String.Format(strSQL, 0);



                // With no partition, modems are limited to those in any partition linked to the
                // operator through OperatorPartitions, with _ConfigDBLinkName appended to both
                // table names. Otherwise they are limited to the one partition. WHERE is appended
                // with no leading space, so the stored query must end in whitespace.
                if (partitionID.Equals(Guid.Empty))
                {
                    strSQL = strSQL + "WHERE  V.caObjectID in (SELECT devicepartitions.caObjectID FROM OperatorPartitions" + this._ConfigDBLinkName.Trim() +  " inner join  devicepartitions" + this._ConfigDBLinkName.Trim() + " on devicepartitions.PartitionId = OperatorPartitions.PartitionID where OperatorID = " + OracleParamFix("OperatorID") + ")";
                    // The GUID is passed as a parameter rather than written into the text.
                    queryParam.AddParam("OperatorID", DbType.Guid, operatorID);
                }
                else
                {
                    strSQL = strSQL + "WHERE  V.caObjectID in (SELECT caObjectID FROM devicepartitions  where PartitionID = " + OracleParamFix("PartitionID") + ")";
                    queryParam.AddParam("PartitionID", DbType.Guid, partitionID);
                }

                dataSet = GetReportData(strSQL, queryParam);

            }
            else if (reportName.Equals(VelriRex.BL.ServerDataHandler.BaseDatabaseHandler.ReportName.FacilityCode.ToString()))
            {
                // May be null when the facility report finds no rows.
                dataSet = GetDataForFacilityCodeReport(reportName, operatorID, TimeFormatQueryParam, partitionID);
            }
            else if (reportName.Equals(VelriRex.BL.ServerDataHandler.BaseDatabaseHandler.ReportName.Holidays.ToString()))
            {
                dataSet = GetDataForHolidaysReport(reportName, operatorID, TimeFormatQueryParam, partitionID);
            }
            }
            catch (Exception exc)
            {
                // An exception leaves the empty or partly filled dataSet to be returned.
                if (Log != null) Log.ErrorFormat("GetDataForReport() Error: {0}", exc);
            }

            return dataSet;

        }


        /// <summary>
        /// Builds the reader report from qReport2, split on the marker "1Sep" into five pieces:
        /// base query, range filter, single-panel filter, elevator filter and a closing part
        /// appended last. A panel argument of -1 means not set, and a range wins over a single
        /// panel. Rows then gain text columns for their codes.
        /// </summary>
        public DataSet GetDataForReaderReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, bool isElevatorReport, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            DataSet ds = new DataSet();
            try
            {
            string dateFormat = GetCultureNumberForSQLServer(operatorID).ToString();

            mOperatorId = operatorID;
            mPartitionID = partitionID;
            makeQuery(reportName);

            // Split keeps empty pieces. A stored query with fewer than five pieces makes the
            // indexing below throw, which the catch logs.
            string[] qReaderArray = _SQL["qReport2"].Split(new string[] { "1Sep" }, StringSplitOptions.None);
            QueryParamList queryParam = new QueryParamList();
            QueryParamObj UTCType = new QueryParamObj();
            QueryParamObj Timeformat = new QueryParamObj();
            UTCType = TimeFormatQueryParm.Item("UTCOffset");
            Timeformat = TimeFormatQueryParm.Item("is24HourFormat");
            
            string sqlText = qReaderArray[0];
            // Both ends must be 0 or more for a range. For example, from 3 to -1 skips the range
            // and falls through to selectedPanelID.
            if (panelIDFrom > -1 && panelIDTo > -1)
            {
                sqlText = sqlText + " " + qReaderArray[1];
                queryParam.AddParam(OracleParamFix("PanelIDFrom"), DbType.Int32, panelIDFrom);
                queryParam.AddParam(OracleParamFix("PanelIDTo"), DbType.Int32, panelIDTo);
            }
            else if (selectedPanelID > -1)
            {
                sqlText = sqlText + " " + qReaderArray[2];
                queryParam.AddParam(OracleParamFix("PanelID"), DbType.Int32, selectedPanelID);
            }
            // Independent of the panel filters; the flag is added as a Boolean parameter.
            if (isElevatorReport)
            {
                sqlText = sqlText + " " + qReaderArray[3];
                queryParam.AddParam(OracleParamFix("IsElevatorReport"), DbType.Boolean, isElevatorReport);
            }
            // Reads the field set above. An empty partition uses AddPartition and any other uses
            // AddPartitionID; both work on caObjectID and add to the same parameter list. This
            // runs before String.Format, so any text added here passes through the format step.
            if (this.mPartitionID.Equals(Guid.Empty))
                this.AddPartition("caObjectID", ref sqlText, ref queryParam);
            else
                this.AddPartitionID("caObjectID", ref sqlText, ref queryParam);

            // Replace is case-sensitive, so only the upper-case token matches. The expression
            // swapped in keeps LastEdited as the column name.
            if (sqlText.Contains("LASTEDITED"))
            {
                if (Convert.ToBoolean(Timeformat.ParamValue))
                    sqlText = sqlText.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 126), 12, 19) AS LastEdited");
                else
                    sqlText = sqlText.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 100), 12, 19) AS LastEdited");


            }
            // Per-row offsets come from the unqualified UTCOffset column in this query.
            if (UTCType.ParamValue.Equals(0))
                sqlText = String.Format(sqlText, Telratix.Common.MiscUtils.GetUTCOffset);
            else if (UTCType.ParamValue.Equals(1))
                sqlText = String.Format(sqlText, "UTCOffset");
            else
                sqlText = String.Format(sqlText, 0);

            


            // The closing piece is joined after formatting, so braces in it are not read by
            // String.Format.
            sqlText = sqlText + " " + qReaderArray[4];


            // Tables[0] throws if the query returns no table, so the method falls to the catch and
            // returns an empty DataSet. A table with no rows returns null below.
            DataTable prereaderDt = GetReportData(sqlText, queryParam).Tables[0];
            Int32 cntrlPrivi = 0;
            Int32 lockCtrl = 0;
            Int32 catCntrl = 0;
            Int32 catCountCntrl = 0;
            Int32 rType = 0;
            Int32 twoMan = 0;
            Int32 taType = 0;
            if (prereaderDt == null || prereaderDt.Rows.Count == 0)
                return null;

            // Columns added without a type are string columns. Each ...From column holds the
            // display text for one code column.
            prereaderDt.Columns.Add("ManualControlPrivilegeFrom");
            prereaderDt.Columns.Add("LockCtrlFrom");
            prereaderDt.Columns.Add("CategoryFilterFrom");
            prereaderDt.Columns.Add("CategoryCountControlFrom");
            prereaderDt.Columns.Add("TypeFrom");
            prereaderDt.Columns.Add("TATypeFrom");
            prereaderDt.Columns.Add("APBTypeFrom");
            prereaderDt.Columns.Add("TwoManRuleFrom");
            prereaderDt.Columns.Add("CategoryOneFrom");
            prereaderDt.Columns.Add("CategoryTwoFrom");
            prereaderDt.Columns.Add("CategoryThreeFrom");
            prereaderDt.Columns.Add("CategoryFourFrom");
            prereaderDt.Columns.Add("CategoryFiveFrom");
            prereaderDt.Columns.Add("CategorySixFrom");
            prereaderDt.Columns.Add("CategorySevenFrom");
            prereaderDt.Columns.Add("CategoryEightFrom");
            prereaderDt.Columns.Add("CategoryNineFrom");
            prereaderDt.Columns.Add("CategoryTenFrom");
            prereaderDt.Columns.Add("CategoryElevenFrom");
            prereaderDt.Columns.Add("CategoryTwelveFrom");
            prereaderDt.Columns.Add("CategoryThirteenFrom");
            prereaderDt.Columns.Add("CategoryFourteenFrom");
            prereaderDt.Columns.Add("CategoryFifteenFrom");
            prereaderDt.Columns.Add("CategorySixteenFrom");

            foreach (DataRow rdrRow in prereaderDt.Rows)
            {
                if (Convert.ToInt32(rdrRow["PanelID"]) == 9)
                    Debug.Assert(true);
                // A Boolean true cell prints as "True" and shows "X". False or DBNull shows a
                // single space.
                rdrRow["CategoryOneFrom"] = (rdrRow["CategoryOne"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryTwoFrom"] = (rdrRow["CategoryTwo"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryThreeFrom"] = (rdrRow["CategoryThree"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryFourFrom"] = (rdrRow["CategoryFour"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryFiveFrom"] = (rdrRow["CategoryFive"].ToString() == "True" ? "X" : " ");
                rdrRow["CategorySixFrom"] = (rdrRow["CategorySix"].ToString() == "True" ? "X" : " ");
                rdrRow["CategorySevenFrom"] = (rdrRow["CategorySeven"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryEightFrom"] = (rdrRow["CategoryEight"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryNineFrom"] = (rdrRow["CategoryNine"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryTenFrom"] = (rdrRow["CategoryTen"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryElevenFrom"] = (rdrRow["CategoryEleven"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryTwelveFrom"] = (rdrRow["CategoryTwelve"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryThirteenFrom"] = (rdrRow["CategoryThirteen"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryFourteenFrom"] = (rdrRow["CategoryFourteen"].ToString() == "True" ? "X" : " ");
                rdrRow["CategoryFifteenFrom"] = (rdrRow["CategoryFifteen"].ToString() == "True" ? "X" : " ");
                rdrRow["CategorySixteenFrom"] = (rdrRow["CategorySixteen"].ToString() == "True" ? "X" : " ");

                // Convert.ToInt32 throws on DBNull, so a null in any of these code columns fails
                // the whole report. Here 0 reads "All" and any other n reads "Priv n", so 3 gives
                // "Priv 3".
                cntrlPrivi = Convert.ToInt32(rdrRow["ManualControlPrivilegeCode"]);
                if (cntrlPrivi.Equals(0))
                    rdrRow["ManualControlPrivilegeFrom"] = "All";
                else
                    rdrRow["ManualControlPrivilegeFrom"] = "Priv " + cntrlPrivi;
                // Only 0 and 1 have their own labels; every other value, negatives included, reads
                // "On TimeOut".
                lockCtrl = Convert.ToInt32(rdrRow["LockCtrl"]);
                if (lockCtrl.Equals(0))
                    rdrRow["LockCtrlFrom"] = "On Open";
                else if (lockCtrl.Equals(1))
                    rdrRow["LockCtrlFrom"] = "On Close";
                else
                    rdrRow["LockCtrlFrom"] = "On TimeOut";

                // Only 0 to 3 get a label; any other value leaves the cell empty.
                catCountCntrl = Convert.ToInt32(rdrRow["CategoryCountControlCode"]);
                if (catCountCntrl.Equals(0))
                    rdrRow["CategoryCountControlFrom"] = "Do Not Modify Category Counter";
                else if (catCountCntrl.Equals(1))
                    rdrRow["CategoryCountControlFrom"] = "Increment Category Counter";
                else if (catCountCntrl.Equals(2))
                    rdrRow["CategoryCountControlFrom"] = "Decrement Category Counter";
                else if (catCountCntrl.Equals(3))
                    rdrRow["CategoryCountControlFrom"] = "Increment Deny After High Setpoint";



                // Tested from 2 down to 0; any other value leaves the cell empty.
                catCntrl = Convert.ToInt32(rdrRow["CategoryFilterCode"]);
                if (catCntrl.Equals(2))
                    rdrRow["CategoryFilterFrom"] = "Badge No Match on Category";
                else if (catCntrl.Equals(1))
                    rdrRow["CategoryFilterFrom"] = "Badge Match on Any Categories";
                else if (catCntrl.Equals(0))
                    rdrRow["CategoryFilterFrom"] = "Badge Match on ALL Categories";



                // 0 and 1 are named; every other value shows "Badge Validator".
                rType = Convert.ToInt32(rdrRow["TypeCode"]);

                if (rType.Equals(0))
                    rdrRow["TypeFrom"] = "Door";
                else if (rType.Equals(1))
                    rdrRow["TypeFrom"] = "Elevator";
                else
                    rdrRow["TypeFrom"] = "Badge Validator";


                // Values above 3, and negatives, fall to "Always".
                twoMan = Convert.ToInt32(rdrRow["TwoManRuleCode"]);
                if (twoMan.Equals(0))
                    rdrRow["TwoManRuleFrom"] = "None";
                else if (twoMan.Equals(1))
                    rdrRow["TwoManRuleFrom"] = "In";
                else if (twoMan.Equals(2))
                    rdrRow["TwoManRuleFrom"] = "Out";
                else if (twoMan.Equals(3))
                    rdrRow["TwoManRuleFrom"] = "Out w/Override";
                else
                    rdrRow["TwoManRuleFrom"] = "Always";

                // Only the six listed values 0, 16, 32, 48, 80 and 96 get a label. Any other, such
                // as 64, leaves TATypeFrom empty.
                taType = Convert.ToInt32(rdrRow["TAAPBType"]);
                if (taType.Equals(0))
                    rdrRow["TATypeFrom"] = "None";
                else if (taType.Equals(16))
                    rdrRow["TATypeFrom"] = "In";
                else if (taType.Equals(32))
                    rdrRow["TATypeFrom"] = "Out";
                else if (taType.Equals(48))
                    rdrRow["TATypeFrom"] = "In/Out";
                else if (taType.Equals(80))
                    rdrRow["TATypeFrom"] = "In with FMI";
                else if (taType.Equals(96))
                    rdrRow["TATypeFrom"] = "Out with FMI";

                // Read from APBTypeTATypeCode, a different column from TAAPBType above. Here 2
                // means "None", while 0 and 1 are "In" and "Out"; other values leave the cell
                // empty.
                int  apbType = Convert.ToInt32(rdrRow["APBTypeTATypeCode"]);

                if (apbType.Equals(2))
                    rdrRow["APBTypeFrom"] = "None";
                else if (apbType.Equals(0))
                    rdrRow["APBTypeFrom"] = "In";
                else if (apbType.Equals(1))
                    rdrRow["APBTypeFrom"] = "Out";




            }
            // DefaultView.ToTable copies the rows into a new table that has no owner. prereaderDt
            // still belongs to the DataSet from GetReportData, and a table can sit in only one
            // DataSet at a time.
            ds.Tables.Add(prereaderDt.DefaultView.ToTable());
            }
            catch (Exception exc)
            {
                // Logs and returns the empty DataSet; only the no-rows case above returns null.
                if (Log != null) Log.ErrorFormat("GetDataForReaderReport() Error: {0}", exc);
            }
            return ds;

        }

        /// <summary>
        /// Builds the input report from qReport3, split on "1Sep" into four pieces: base query,
        /// range filter, single-panel filter and a closing part. It uses the same filter, partition
        /// and time steps as the reader report, but has no code-to-text pass.
        /// </summary>
        public DataSet GetDataForInputReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            DataSet ds = new DataSet();
            try
            {
            string dateFormat = GetCultureNumberForSQLServer(operatorID).ToString();
            mOperatorId = operatorID;
            mPartitionID = partitionID;
            makeQuery(reportName);

            string[] qInputArray = _SQL["qReport3"].Split(new string[] { "1Sep" }, StringSplitOptions.None);
            QueryParamList queryParam = new QueryParamList();

            QueryParamObj UTCType = new QueryParamObj();
            QueryParamObj Timeformat = new QueryParamObj();
            UTCType = TimeFormatQueryParm.Item("UTCOffset");
            Timeformat = TimeFormatQueryParm.Item("is24HourFormat");

            string sqlText = qInputArray[0];
            // A range needs both ends at 0 or more and takes precedence over selectedPanelID.
            if (panelIDFrom > -1 && panelIDTo > -1)
            {
                sqlText = sqlText + " " + qInputArray[1];
                queryParam.AddParam(OracleParamFix("PanelIDFrom"), DbType.Int32, panelIDFrom);
                queryParam.AddParam(OracleParamFix("PanelIDTo"), DbType.Int32, panelIDTo);
            }
            else if (selectedPanelID > -1)
            {
                sqlText = sqlText + " " + qInputArray[2];
                queryParam.AddParam(OracleParamFix("PanelID"), DbType.Int32, selectedPanelID);
            }
            if (this.mPartitionID.Equals(Guid.Empty))
                this.AddPartition("caObjectID", ref sqlText, ref queryParam);
            else
                this.AddPartitionID("caObjectID", ref sqlText, ref queryParam);

            if (sqlText.Contains("LASTEDITED"))
            {
                if (Convert.ToBoolean(Timeformat.ParamValue))
                    sqlText = sqlText.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 126), 12, 19) AS LastEdited");
                else
                    sqlText = sqlText.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 100), 12, 19) AS LastEdited");


            }
            if (UTCType.ParamValue.Equals(0))
                sqlText = String.Format(sqlText, Telratix.Common.MiscUtils.GetUTCOffset);
            else if (UTCType.ParamValue.Equals(1))
                sqlText = String.Format(sqlText, "UTCOffset");
            else
                sqlText = String.Format(sqlText, 0);

            // The closing piece is joined with a line break after formatting, so braces in it are
            // not read by String.Format.
            sqlText = sqlText + "\n" + qInputArray[3];

            // The result is returned as GetReportData gives it; nothing here turns an empty result
            // into null.
            ds = GetReportData(sqlText, queryParam);
            }
            catch (Exception exc)
            {
                if (Log != null) 
                    Log.ErrorFormat("GetDataForInputReport() Error: {0}", exc);
            }

            return ds;

        }

        /// <summary>
        /// Builds the relay report from qReport4. Only pieces 0 to 2 of the "1Sep" split are used,
        /// and rows gain only the privilege label.
        /// </summary>
        public DataSet GetDataForRelayReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, Guid operatorID, QueryParamList TimeFormatQueryParm, Guid partitionID)
        {
            DataSet ds = new DataSet();
            try
            {
            string dateFormat = GetCultureNumberForSQLServer(operatorID).ToString();
            mOperatorId = operatorID;
            mPartitionID = partitionID;
            makeQuery(reportName);

            string[] qOutputArray = _SQL["qReport4"].Split(new string[] { "1Sep" }, StringSplitOptions.None);
            QueryParamList queryParam = new QueryParamList();
            QueryParamObj UTCType = new QueryParamObj();
            QueryParamObj Timeformat = new QueryParamObj();
            UTCType = TimeFormatQueryParm.Item("UTCOffset");
            Timeformat = TimeFormatQueryParm.Item("is24HourFormat");
            string sqlText = qOutputArray[0];
            if (panelIDFrom > -1 && panelIDTo > -1)
            {
                sqlText = sqlText + " " + qOutputArray[1];
                queryParam.AddParam(OracleParamFix("PanelIDFrom"), DbType.Int32, panelIDFrom);
                queryParam.AddParam(OracleParamFix("PanelIDTo"), DbType.Int32, panelIDTo);
            }
            else if (selectedPanelID > -1)
            {
                sqlText = sqlText + " " + qOutputArray[2];
                queryParam.AddParam(OracleParamFix("PanelID"), DbType.Int32, selectedPanelID);
            }
            if (this.mPartitionID.Equals(Guid.Empty))
                this.AddPartition("caObjectID", ref sqlText, ref queryParam);
            else
                this.AddPartitionID("caObjectID", ref sqlText, ref queryParam);

            if (sqlText.Contains("LASTEDITED"))
            {
                if (Convert.ToBoolean(Timeformat.ParamValue))
                    sqlText = sqlText.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 126), 12, 19) AS LastEdited");
                else
                    sqlText = sqlText.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 100), 12, 19) AS LastEdited");


            }
            if (UTCType.ParamValue.Equals(0))
                sqlText = String.Format(sqlText, Telratix.Common.MiscUtils.GetUTCOffset);
            else if (UTCType.ParamValue.Equals(1))
                sqlText = String.Format(sqlText, "UTCOffset");
            else
                sqlText = String.Format(sqlText, 0);
            

            // There is no row-count check here, so an empty result comes back as a table with no
            // rows rather than null.
            DataTable prerelayDt = GetReportData(sqlText, queryParam).Tables[0];
            Int32 cntrlPrivi = 0;

            prerelayDt.Columns.Add("ManualControlPrivilegeFrom");
            foreach (DataRow rdrRow in prerelayDt.Rows)
            {
                cntrlPrivi = Convert.ToInt32(rdrRow["ManualControlPrivilegeCode"]);
                // 0 yields "All " with a trailing space, unlike the reader report's "All". The
                // continue moves on to the next row, which here has the same effect as break
                // because nothing follows the switch.
                switch (cntrlPrivi)
                {

                    case 0: rdrRow["ManualControlPrivilegeFrom"] = "All ";
                        continue;
                    default: rdrRow["ManualControlPrivilegeFrom"] = "Priv " + cntrlPrivi;
                        break;
                }

            }
            // Copied through DefaultView.ToTable because the original table still belongs to the
            // DataSet that GetReportData returned.
            ds.Tables.Add(prerelayDt.DefaultView.ToTable());
            }
            catch (Exception exc)
            {
                if (Log != null)
                    Log.ErrorFormat("GetDataForRelayReport() Error: {0}", exc);
            }

            return ds;

        }

        /// <summary>
        /// Gets the data for the panel report. The event database name can be changed by the user, so it is passed in and used in the query.
        /// </summary>
        /// <param name="reportName">Report to be generated</param>
        /// <param name="panelIDFrom">Starting panel node</param>
        /// <param name="panelIDTo">Ending panel node</param>
        /// <param name="selectedPanelID">Selected panel node</param>
        /// <param name="comPortID">Selected com port</param>
        /// <param name="dialUpNodeID">Selected dialup node</param>
        /// <param name="operatorID">Operator inlogged</param>
        /// <param name="TimeFormatQueryParm">Query containing time format and utc type for the report</param>
        /// <param name="partitionID">Partition of the operator</param>
        /// <param name="LiveEventSvr">LiveEvent Server name</param>
        /// <param name="EventDBName">LiveEvent Database name</param>
        /// <returns></returns>
        public DataSet GetDataForPanelReport(string reportName, int panelIDFrom, int panelIDTo, int selectedPanelID, int comPortID, int dialUpNodeID, System.Guid operatorID, QueryParamList TimeFormatQueryParm, System.Guid partitionID, string LiveEventSvr, string EventDBName)
        {
            DataSet ds = new DataSet();
            try
            {
            string dateFormat = GetCultureNumberForSQLServer(operatorID).ToString();
            mOperatorId = operatorID;
            mPartitionID = partitionID;
            makeQuery(reportName);
            
            // For this report the text splits on "1Sep" into five pieces: base query, range
            // filter, single-panel filter, COM port filter and dial-up node filter.
            string[] qOutputArray = _SQL["qReport1"].Split(new string[] { "1Sep" }, StringSplitOptions.None);

            // The event database name can change as user preference, so it is replaced in the query here.
            string eventServerDbName = "[" + (LiveEventSvr ?? "").Replace("]", "]]") + "].[" + (EventDBName ?? "").Replace("]", "]]") + "].[dbo]";
            // The placeholder is replaced only in the base piece. Each name is wrapped in square
            // brackets with any ] doubled, so server Ev]1 and database Live become
            // [Ev]]1].[Live].[dbo]. A null name becomes empty brackets.
            if (!qOutputArray[0].IndexOf("EVENT_DB_NAME").Equals(-1))
            {
                qOutputArray[0] = qOutputArray[0].Replace("EVENT_DB_NAME", @eventServerDbName);
            }



            QueryParamList queryParam = new QueryParamList();
            QueryParamObj UTCType = new QueryParamObj();
            QueryParamObj Timeformat = new QueryParamObj();
            UTCType = TimeFormatQueryParm.Item("UTCOffset");
            Timeformat = TimeFormatQueryParm.Item("is24HourFormat");
            
            string sqlText = qOutputArray[0];
            // Panel arguments count as set at 0 or more, and a range wins over a single panel.
            if (panelIDFrom > -1 && panelIDTo > -1)
            {
                sqlText = sqlText + " " + qOutputArray[1];
                queryParam.AddParam(OracleParamFix("PanelIDFrom"), DbType.Int32, panelIDFrom);
                queryParam.AddParam(OracleParamFix("PanelIDTo"), DbType.Int32, panelIDTo);
            }
            else if (selectedPanelID > -1)
            {
                sqlText = sqlText + " " + qOutputArray[2];
                queryParam.AddParam(OracleParamFix("PanelID"), DbType.Int32, selectedPanelID);
            }

            // Unlike the panel arguments, only positive values add the COM port filter; 0 means no
            // filter.
            if (comPortID > 0)
            {
                sqlText = sqlText + " " + qOutputArray[3];
                queryParam.AddParam(OracleParamFix("COMPort"), DbType.Int32, comPortID);
            }

            // The dial-up node filter follows the same rule: only positive values add it.
            if (dialUpNodeID > 0)
            {
                sqlText = sqlText + " " + qOutputArray[4];
                queryParam.AddParam(OracleParamFix("DialNode"), DbType.Int32, dialUpNodeID);
            }
            // Same partition choice as the other reports, but it filters on panel.caObjectID
            // rather than bare caObjectID.
            if (this.mPartitionID.Equals(Guid.Empty))
                this.AddPartition("panel.caObjectID", ref sqlText, ref queryParam);
            else
                this.AddPartitionID("panel.caObjectID", ref sqlText, ref queryParam);

            if (sqlText.Contains("LASTEDITED"))
            {
                if (Convert.ToBoolean(Timeformat.ParamValue))
                    sqlText = sqlText.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 126), 12, 19) AS LastEdited");
                else
                    sqlText = sqlText.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + dateFormat + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 100), 12, 19) AS LastEdited");


            }
            if (UTCType.ParamValue.Equals(0))
                sqlText = String.Format(sqlText, Telratix.Common.MiscUtils.GetUTCOffset);
            else if (UTCType.ParamValue.Equals(1))
                sqlText = String.Format(sqlText, "UTCOffset");
            else
                sqlText = String.Format(sqlText, 0);
            
            // No closing piece or row post-processing follows; the result is returned as
            // GetReportData gives it.
            ds = GetReportData(sqlText, queryParam);

        }
            catch (Exception exc)
            {
                // Logs and returns the empty DataSet created at the start.
                if (Log != null) Log.ErrorFormat("GetDataForPanelReport() Error: {0}", exc);
            }


            return ds;

        }
    }
}
