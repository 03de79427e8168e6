/*
 * Builds and runs the SQL behind the compressed badge report and the audit trail report, adds
 * partition or operator filters to queries, and provides helpers for linked-server test queries,
 * row counts, field-column tables and manual event archiving. The report methods first set
 * mOperatorId and mPartitionID and call makeQuery, then read query text from _SQL and replace
 * tokens in it. They append search criteria, then a partition filter whose helper also adds the
 * matching parameter to the list, and finally run the text through GetReportData. _SQL, xmlRdr,
 * _ConfigDBLinkName, mOperatorId and mPartitionID are shared between calls. Most public methods
 * catch and log exceptions and return an empty or default value; GetDatabaseList and the
 * three-argument GetConfigCountResult let them propagate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using VelriRex.ArchiveDataAccess;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using Telratix.Common;

namespace VelriRex.BL.ServerDataHandler
{
   /// <summary>
   /// Provides functions to build, execute and process queries for data.
   /// </summary>
   public abstract partial class BaseDatabaseHandler : IDisposable
   {
      #region Get report
      /// <summary>
      /// Fills the qReportC template with a column list, a time format and search criteria, adds a
      /// partition filter, orders by BadgeID and runs the query; orderCriteria is accepted but not
      /// used.
      /// </summary>
      public DataSet GetCompressedBadgeReport(string reportName, Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria, Guid operatorID, QueryParamList TimeFormatQueryParam,Guid PartitionID)
      {
            // Any exception leaves this empty DataSet as the result, after logging.
            DataSet dsReport = new DataSet();
            try
            {
                //Get Culture for SQL Server
                string cultureNumber = GetCultureNumberForSQLServer(operatorID).ToString();
                // Both values are stored before any filter is built, because AddOperatorIDToParam
                // and AddPartitionIDToParam read these fields when they bind parameters.
                mOperatorId = operatorID;
                mPartitionID = PartitionID;
                makeQuery(reportName);
                QueryParamList lstSQLParams = new QueryParamList();
                QueryParamList lstOrderBy = new QueryParamList();
                QueryParamObj param = new QueryParamObj();
                QueryParamObj paramFormat = new QueryParamObj();
                param = TimeFormatQueryParam.Item("UTCOffset");
                paramFormat = TimeFormatQueryParam.Item("is24HourFormat");
                // _SQL is a Dictionary, so a missing qReportC key throws and the method returns
                // the empty DataSet.
                string sSQL = _SQL["qReportC"].Trim();
                string strippedCompressSql = getBadgeCompressedSQL(searchCriteria);
                // With no flag set the list is empty, and "IsEnabled," is removed together with
                // its comma. Otherwise the IsEnabled token is swapped for the list: Or Enabled
                // plus Or Tracked gives "IsEnabled as Enabled,IsTracked".
                if (string.IsNullOrEmpty(strippedCompressSql))
                    sSQL = sSQL.Replace("IsEnabled,", strippedCompressSql);
                else
                    sSQL = sSQL.Replace("IsEnabled", strippedCompressSql);
                // The LASTEDITED token becomes a date in the operator's SQL Server culture style
                // plus a time part. The two branches differ only in the CONVERT style of the time
                // part, chosen by is24HourFormat. Each {0} is filled in later by string.Format.
                if (sSQL.Contains("LASTEDITED"))
                {
                    if (Convert.ToBoolean(paramFormat.ParamValue))
                    {
                        sSQL = sSQL.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 126), 12, 19) AS LastEdited");
                    }
                    else
                        sSQL = sSQL.Replace("LASTEDITED", "CONVERT(char(11), DATEADD(MINUTE, {0}, LastEdited), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, LastEdited), 100), 12, 19) AS LastEdited");
                }
                // getBadgeSearchCriteria sets mOperatorId and calls makeQuery again, then returns
                // fragments that each start with AND. The "(1 = 1)" term lets them follow it
                // directly, even when no fragments are returned.
                string str = getBadgeSearchCriteria(reportName, searchCriteria, additionalSearchCriteria, "",operatorID);
                sSQL += " WHERE (1 = 1) " + str;

                // An empty PartitionID filters people by every partition assigned to the operator.
                // Otherwise they are filtered by the one given partition.
                if (mPartitionID.Equals(Guid.Empty))
                    AddPartition("PersonId", ref sSQL, ref lstSQLParams);
                else
                    AddPartitionID("PersonId", ref sSQL, ref lstSQLParams);

                // Every {0} in the text gets the same value: 0 uses the server offset from
                // MiscUtils, 1 uses each row's UTCOffset column, and any other value uses a zero
                // offset. Equals compares the boxed value, so only a boxed int of 0 or 1 matches
                // those branches.
                if (param.ParamValue.Equals(0))
                    sSQL = string.Format(sSQL, MiscUtils.GetUTCOffset);
                else if (param.ParamValue.Equals(1))
                    sSQL = string.Format(sSQL, "UTCOffset");
                else
                    sSQL = string.Format(sSQL, 0);

                // The partition filter was added while no ORDER BY was present, so it was appended
                // at the end and this clause follows it.
                sSQL += " ORDER BY BadgeID ";

                dsReport = GetReportData(sSQL, lstSQLParams);
            }
            catch (Exception exc)
            {
                if (Log != null) Log.ErrorFormat("GetPersonnelBadgeReport() Error: {0}", exc);
            }
            return dsReport;
      }

      /// <summary>
      /// Returns a comma-separated select list of the flag columns the criteria ask for. Enabled
      /// and Disabled share one column, as do Resident and Nonresident. Missing keys convert to
      /// false, and an empty string means no flag was requested.
      /// </summary>
      private string getBadgeCompressedSQL(Hashtable searchCriteria)
      {
          System.Collections.Generic.List<string> colList = new System.Collections.Generic.List<string>();
          string strStrip = "";
          if (Convert.ToBoolean(searchCriteria["Or Enabled"]) || Convert.ToBoolean(searchCriteria["Or Disabled"]))
              colList.Add("IsEnabled as Enabled");
          if (Convert.ToBoolean(searchCriteria["Or Tracked"]))
              colList.Add("IsTracked");
          if (Convert.ToBoolean(searchCriteria["Or Resident"]) || Convert.ToBoolean(searchCriteria["Or Nonresident"]))
              colList.Add("IsResident as Resident");
          if (Convert.ToBoolean(searchCriteria["Or Escort"]))
              colList.Add("IsEscort");
          if (Convert.ToBoolean(searchCriteria["Or Door Shunt"]))
              colList.Add("DoorShunt");
          if (Convert.ToBoolean(searchCriteria["Or Dedicated"]))
              colList.Add("IsDedicated");
          // Commas go between items only; for two items the loop yields "a,b".
          for (int i = 0; i < colList.Count; i++)
		  {
              if (i < colList.Count - 1)
                  strStrip += colList[i].ToString() + ",";
              else
                  strStrip += colList[i].ToString();
		  }  
            return strStrip;
      }
      /// <summary>
      /// Prepare sql query.
      /// </summary>
      /// <param name="reportName"></param>
      /// <param name="searchCriteria"></param>
      private string getBadgeSearchCriteria(string reportName, Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria, Guid operatorID)
      {
          string sqlCriteria = "";
          try
          {
              mOperatorId = operatorID;
              makeQuery(reportName);
              // qReport5 is split on the "1Sep" marker into fragments picked by position (0 to 25
              // are read below). If the query has too few fragments, indexing throws and the
              // method returns only the criteria built up to that point.
              string[] str_arr = _SQL["qReport5"].Split(new string[] { "1Sep" }, StringSplitOptions.None);

              // PageBadge pages the report: a nonzero value keeps badges from that number upward.
              if (Convert.ToUInt64(searchCriteria["PageBadge"]) != 0)
              {
                    sqlCriteria += " AND (BadgeID >= " + Convert.ToUInt64(searchCriteria["PageBadge"]) + ")" ;
              }
              // The badge range is added only when both From and To are nonzero. Fragment 0
              // precedes From, fragment 1 precedes To, and the text closes with a parenthesis.
              if (Convert.ToUInt64(searchCriteria["Badge From"]) != 0)
              {
                  if (Convert.ToUInt64(searchCriteria["Badge To"]) != 0)
                      sqlCriteria += " " + str_arr[0].Trim() + " " + Convert.ToUInt64(searchCriteria["Badge From"]) + " " + str_arr[1].Trim() + " " + Convert.ToUInt64(searchCriteria["Badge To"]) + " ) ";
              }

              // -1 means no Access Group filter; any other value is appended straight after
              // fragment 19.
              if (Convert.ToInt32(searchCriteria["Access Group"]) != -1)
              {
                  int iAccGroup = Convert.ToInt32(searchCriteria["Access Group"]);
                  sqlCriteria += String.Concat(" ", str_arr[19].Trim(), iAccGroup, " ");
              }
              if (Convert.ToInt32(searchCriteria["Shunt Group"]) != -1)
                  sqlCriteria += " " + str_arr[2].Trim() + Convert.ToInt32(searchCriteria["Shunt Group"]) + " ";
              // Department and location IDs are parsed and written as invariant-culture Int64
              // values, so a non-numeric entry throws.
              if (!Convert.ToString(searchCriteria["DepartmentID"]).Equals("-1"))
                  sqlCriteria += " " + str_arr[3].Trim() + Convert.ToInt64(searchCriteria["DepartmentID"], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
              // After this line each non-empty date value is wrapped in single quotes with its
              // inner quotes doubled. Date Unused adds its own "<=", while the other date
              // fragments carry their operator in the query text.
              if (!Convert.ToString(searchCriteria["LocationID"]).Equals("-1"))
                  sqlCriteria += " " + str_arr[4].Trim() + Convert.ToInt64(searchCriteria["LocationID"], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
              // Personnel date search criteria options
              if (!Convert.ToString(searchCriteria["Date Activation"]).Equals(string.Empty))
                  sqlCriteria += " " + str_arr[21].Trim() + " '" + Convert.ToString(searchCriteria["Date Activation"]).Replace("'", "''") + "' ";
              // Personnel date search criteria options
              if (!Convert.ToString(searchCriteria["Date Deactivation"]).Equals(string.Empty))
                  sqlCriteria += " " + str_arr[22].Trim() + " '" + Convert.ToString(searchCriteria["Date Deactivation"]).Replace("'", "''") + "' ";
              // Personnel date search criteria options
              if (!Convert.ToString(searchCriteria["Date Hire"]).Equals(string.Empty))
                  sqlCriteria += " " + str_arr[23].Trim() + " '" + Convert.ToString(searchCriteria["Date Hire"]).Replace("'", "''") + "' ";
              // Personnel date search criteria options
              if (!Convert.ToString(searchCriteria["Date Last Edit"]).Equals(string.Empty))
                  sqlCriteria += " " + str_arr[24].Trim() + " '" + Convert.ToString(searchCriteria["Date Last Edit"]).Replace("'", "''") + "' ";
              // Personnel date search criteria options
              if (!Convert.ToString(searchCriteria["Date Unused"]).Equals(string.Empty))
                  sqlCriteria += " " + str_arr[25].Trim() + " <='" + Convert.ToString(searchCriteria["Date Unused"]).Replace("'", "''") + "'";

              // Enabled alone adds fragment 10 and Disabled alone adds fragment 11. When both are
              // set, qryCriteria is reset to a single space, so no enabled-state filter is applied
              // and both states are returned.
              string qryCriteria = "";
              if (Convert.ToBoolean(searchCriteria["Or Enabled"]))
                  qryCriteria = " " + str_arr[10].Trim() + " ";
              if (Convert.ToBoolean(searchCriteria["Or Disabled"]))
                  if (qryCriteria.Equals(string.Empty))
                    qryCriteria += " " + str_arr[11].Trim() + " ";
                  else
                    qryCriteria = " ";
              sqlCriteria += qryCriteria;
              if (Convert.ToBoolean(searchCriteria["Or Tracked"]))
                  sqlCriteria += " " + str_arr[12].Trim() + " ";
              // Resident and Nonresident follow the same rule, with fragments 13 and 14; setting
              // both removes the filter.
              qryCriteria = "";
              if (Convert.ToBoolean(searchCriteria["Or Resident"]))
                  qryCriteria = " " + str_arr[13].Trim() + " ";
              if (Convert.ToBoolean(searchCriteria["Or Nonresident"]))
                  if (qryCriteria.Equals(string.Empty))
                      qryCriteria += " " + str_arr[14].Trim() + " ";
                  else
                      qryCriteria = " ";
              sqlCriteria += qryCriteria;
              if (Convert.ToBoolean(searchCriteria["Or Escort"]))
                  sqlCriteria += " " + str_arr[15].Trim() + " ";
              if (Convert.ToBoolean(searchCriteria["Or Door Shunt"]))
                  sqlCriteria += " " + str_arr[16].Trim() + " ";
              if (Convert.ToBoolean(searchCriteria["Or Dedicated"]))
                  sqlCriteria += " " + str_arr[17].Trim() + " ";

              // Caller-supplied criteria are appended after fragment 1, the same joining fragment
              // used in the badge range.
              if (additionalSearchCriteria != null && !additionalSearchCriteria.Equals(string.Empty))
                  sqlCriteria += " " + str_arr[1].Trim() + " " + additionalSearchCriteria;

              // GetCompressedBadgeReport passes an empty orderCriteria, so fragment 18 is only
              // added for other callers.
              if (orderCriteria != null && !orderCriteria.Equals(string.Empty))
                  sqlCriteria += " " + str_arr[18].Trim() + " " + orderCriteria;
          }
          catch (Exception exc)
          {
              if (Log != null) Log.ErrorFormat("getBadgeSearchCriteria() Error: {0}", exc);
          }
          return sqlCriteria;
      }

      #endregion

      #region allQueryForEvents

      /// <summary>
      /// Returns only the report lookups whose key is "qReport" followed by exactly one character,
      /// for example qReport1 or qReportC but not qReport12. The shared _SQL and reportDataColl are
      /// replaced by new ones first.
      /// </summary>
      public Dictionary<string, string> allQueryForEvents(string reportName)
      {
          reportDataColl = new SortedDictionary<string, string>();
          _SQL = new Dictionary<string, string>();

          try
          {
              reportDataColl = xmlRdr.GetReportLookups(reportName);

              foreach (string keySql in reportDataColl.Keys)
              {
                  // A key shorter than one character makes Substring throw, which ends the loop
                  // and returns the entries added so far.
                  if (keySql.Substring(0, keySql.Length - 1).Equals("qReport"))
                  {
                      _SQL.Add(keySql, reportDataColl[keySql]);
                  }
              }

          }
          catch (Exception exc)
          {
              if (Log != null) Log.ErrorFormat("allQueryForEvents() Error: {0}", exc);
          }

          return _SQL;
      }
      #endregion

      #region events report functions

      /// <summary>
      /// Builds the audit query from qReport1 and runs it against the local database and every
      /// event database, or only against an alternate linked server. It then filters rows by
      /// partition and operator and orders them by revision time.
      /// </summary>
      public DataSet GetDataForAuditTrailReport(string reportName, DateTime dateFrom, DateTime dateTo, Guid operatorID,
            bool IsAdmin, QueryParamList TimeFormatQueryParam, string alternateServerInfo, Guid partitionID)
      {
            DataSet dsReport = new DataSet();

            try
            {
                //Get Culture for SQL Server
                string cultureNumber = GetCultureNumberForSQLServer(operatorID).ToString();

                mOperatorId = operatorID;
                makeQuery(reportName);
                QueryParamObj param = new QueryParamObj();
              QueryParamObj paramFormat = new QueryParamObj();
              param = TimeFormatQueryParam.Item("UTCOffset");
              paramFormat = TimeFormatQueryParam.Item("is24HourFormat");
              DataSet dsServerInfo = new DataSet();
              StringBuilder _sbQuery = new StringBuilder();
              string tempFrom, TempDBName;
              string tempSName = string.Empty;

              // qReport1 must already be loaded into _SQL by the makeQuery call above.
              string auditSql = _SQL["qReport1"];
              // OCCUREDON is replaced in the same way as LASTEDITED in the badge report, using the
              // revisionstamp column.
              if (auditSql.Contains("OCCUREDON"))
              {
                if (Convert.ToBoolean(paramFormat.ParamValue))
                  auditSql = auditSql.Replace("OCCUREDON", "CONVERT(char(11), DATEADD(MINUTE, {0}, revisionstamp), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, revisionstamp), 126), 12, 19) AS OccuredOn");
                else
                  auditSql = auditSql.Replace("OCCUREDON", "CONVERT(char(11), DATEADD(MINUTE, {0}, revisionstamp), " + cultureNumber + ") + SUBSTRING(CONVERT(CHAR(19), DATEADD(MINUTE, {0}, revisionstamp), 100), 12, 19) AS OccuredOn");
              }

              // The offset choice is the same as in the badge report, applied to every {0} left by
              // the OCCUREDON replacement.
              if (param.ParamValue.Equals(0))
                  auditSql = string.Format(auditSql, MiscUtils.GetUTCOffset);
              else if (param.ParamValue.Equals(1))
                  auditSql = string.Format(auditSql, "UTCOffset");
              else
                  auditSql = string.Format(auditSql, 0);

              // RevisionStamp is cut to its date part, so both bounds are whole days and
              // inclusive. They are written as invariant MM/dd/yyyy text.
              string dateFilter = string.Format(" AND CONVERT(DATETIME, CONVERT(CHAR(11), RevisionStamp)) BETWEEN '{0}' AND '{1}'",
                dateFrom.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), dateTo.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
              auditSql += dateFilter;

              // The whole union is wrapped as derived table AT so the WHERE and ORDER BY below
              // apply to all sources.
              _sbQuery.Append("SELECT * FROM (");
              // alternateServerInfo is "server,database". A value without a comma makes
              // Split(',')[1] throw, and the method returns an empty DataSet.
              if (!string.IsNullOrEmpty(alternateServerInfo))
              {
                tempFrom = alternateServerInfo.Split(',')[0];
                TempDBName = alternateServerInfo.Split(',')[1];
                tempSName = string.Format("[{0}].[{1}]", tempFrom, TempDBName);
                // OPENQUERY takes the inner query as a string literal, so single quotes in it are
                // doubled. CONFIG_DB_NAME becomes the bracketed database name on the linked
                // server.
                _sbQuery.Append(string.Format("SELECT * FROM OPENQUERY ([{0}], '{1}') AS ALTER_QUERY", EscapeBracketName(tempFrom),
                    auditSql.Replace("CONFIG_DB_NAME", "[" + EscapeBracketName(TempDBName) + "]").Replace("'", "''")));
              }
              else
              {
                // The local copy drops the "CONFIG_DB_NAME." prefix so table names resolve in the
                // current database.
                _sbQuery.Append(auditSql.Replace("CONFIG_DB_NAME.", string.Empty));
                string tmpSql = string.Empty;
                DataTable DtSeverInfo = GetDatabaseList(0, ref tmpSql).Tables[0];
                if (DtSeverInfo != null)
                {
                  System.Data.DataView dv = new DataView(DtSeverInfo);
                  dv.RowFilter = "DatabaseType = 1";  // 1 is for Event
                  DtSeverInfo = dv.ToTable();
                }

                // Each event database adds one OPENQUERY branch. UNION removes duplicate rows
                // across the branches.
                foreach (DataRow row in DtSeverInfo.Rows)
                {
                  _sbQuery.Append(" UNION ");
                  tempFrom = MiscUtils.CheckNull("ServerName", row);
                  TempDBName = MiscUtils.CheckNull("DatabaseName", row);
                  _sbQuery.Append(string.Format("SELECT * FROM OPENQUERY ([{0}], '{1}') AS ALTER_QUERY", EscapeBracketName(tempFrom),
                      auditSql.Replace("CONFIG_DB_NAME", "[" + EscapeBracketName(TempDBName) + "]").Replace("'", "''")));
                }
              }

              _sbQuery.Append(") AS AT ");
              // The partition GUID is written into the text, as is the operator GUID below, so
              // GetReportData gets no parameter list.
              _sbQuery.Append(" WHERE caObjectID in (select caObjectID from DevicePartitions where PartitionID='" + partitionID.ToString() + "') ");

              _sbQuery.Append(" OR (Action ='Log'"); //Log record from selected readers
              // The final WHERE reads as: partition match OR (Log action [AND own operator]) OR
              // [own operator]. An admin sees partition rows plus all Log rows; any other operator
              // sees partition rows plus every row they last edited.
              if (!IsAdmin)
              {
                _sbQuery.Append(" AND LastOperator = '" + operatorID.ToString() + "'"); //and operator who logged
              }
              _sbQuery.Append(") ");
              if (!IsAdmin)
              {
                _sbQuery.Append(" OR (LastOperator = '" + operatorID.ToString() + "') "); //or any log record done by Current operator
              }

              _sbQuery.Append(" ORDER BY revisionstamp");

              dsReport = GetReportData(_sbQuery.ToString(), null);
            }
            catch (Exception exc)
            {
                if (Log != null) Log.ErrorFormat("GetDataForAuditTrailReport() Error: {0}", exc);
            }

            return dsReport;
      }

      /// <summary>
      /// Doubles each closing bracket so a name can sit inside [...]; for example a]b becomes a]]b
      /// and is written as [a]]b]. Null is returned unchanged.
      /// </summary>
      private static string EscapeBracketName(string name)
      {
          return name == null ? null : name.Replace("]", "]]");
      }
      #endregion

        /// <summary>
        /// Runs the TestQuery text against the live config database for one linked server and
        /// reports success as an empty error string.
        /// </summary>
        public bool TestQuery(string linkedServer, ref string pErrString, int pCompanyNumber)
        {
            Database configDb;
            int records = Int32.MinValue;
            try
            {
                bool isOracle = false;
                string sql = xmlRdr.GetQueryStringDBNeutral("TestQuery", ref pErrString, ref isOracle, Settings.DatabaseTechnology);
                // The LINKEDSERVER token is replaced by the escaped name; the query text is
                // expected to supply the surrounding brackets.
                sql = sql.Replace("LINKEDSERVER", EscapeBracketName(linkedServer));

                configDb = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = configDb.GetSqlStringCommand(sql);

                records = configDb.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                pErrString = "Error to execute test query " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("TestQuery() Error: {0}", ex);
            }

            // The result depends only on pErrString, which the query reader or the catch block may
            // fill. A non-empty value passed in therefore also yields false.
            return string.IsNullOrEmpty(pErrString);
        }

      /// <summary>
      /// Runs a query against the event database with 0 as the third argument; the error message it
      /// returns is discarded.
      /// </summary>
      private DataSet GetReportDataFromEventDB(string sSQL, QueryParamList paramLst)
      {
          string sErrMessage = string.Empty;

          DataSet config = ExecuteSqlQueryToEventDB(sSQL, paramLst, 0, ref sErrMessage);

          return config;
      }
      /// <summary>
      /// Adds PartitionID filter to different kind of select queries
      /// </summary>
      /// <param name="sAlias"></param>
      /// <param name="sSQL"></param>
      /// <param name="paramLst"></param>
      private void AddPartitionID(string sAlias, ref string sSQL, ref QueryParamList paramLst)
      {
          try
          {
              if (!doMSSQL())
              {
                  _ConfigDBLinkName = SqlXmlReader.EventDBLinkName;
              }

              // The filter is inserted just before the last " ORDER BY", matched without regard to
              // case, or appended when there is none. For "... WHERE (1 = 1) ORDER BY X" the
              // filter lands before ORDER BY.
              int iOrderBy = sSQL.LastIndexOf(" ORDER BY", StringComparison.OrdinalIgnoreCase);
              string sFilter =
                  " And " + sAlias +
                  " in (SELECT caObjectID FROM devicepartitions  where PartitionID = " +
                  OracleParamFix("PartitionID") + ")";
              // _ConfigDBLinkName is cleared before returning, so no later query inherits a link
              // name.
              _ConfigDBLinkName = string.Empty;
              // Binds mPartitionID to the placeholder named in the filter, so mPartitionID must be
              // set before this call.
              AddPartitionIDToParam(ref paramLst);

              if (iOrderBy < 0)
              {
                  sSQL = sSQL + sFilter;
              }
              else
              {
                  sSQL = sSQL.Insert(iOrderBy, sFilter);
              }
          }
          catch (Exception exc)
          {
              if (Log != null) Log.ErrorFormat("AddPartitionID(sAlias, sSQL, paramLst) Error: {0}", exc);
          }
      }

        /// <summary>
        /// Partition filter Query without params(Using Sql Data reader)
        /// Adds an association of devices to a selected partition as part of the overall configuration selection(partition filter) to different kind of select queries
        /// </summary>
        /// <param name="sAlias"></param>
        /// <param name="sSQL"></param>
        private void AddPartitionID(string sAlias, ref string sSQL)
        {
            try
            {
                if (!doMSSQL())
                {
                    _ConfigDBLinkName = SqlXmlReader.EventDBLinkName;
                }

                // This overload builds the same filter but binds no parameter; the caller must
                // supply the PartitionID value itself.
                int iOrderBy = sSQL.LastIndexOf(" ORDER BY", StringComparison.OrdinalIgnoreCase);
                string sFilter =
                    " And " + sAlias +
                    " in (SELECT caObjectID FROM devicepartitions  where PartitionID = " +
                    OracleParamFix("PartitionID") + ")";
                _ConfigDBLinkName = string.Empty;

                if (iOrderBy < 0)
                {
                    sSQL = sSQL + sFilter;
                }
                else
                {
                    sSQL = sSQL.Insert(iOrderBy, sFilter);
                }

            }
            catch (Exception exc)
            {
                if (Log != null) Log.ErrorFormat("AddPartitionID(sAlias, sSQL) Error: {0}", exc);
            }
        }

      /// <summary>
      /// Adds Database Link information to operator group condition and adds operator partition filter
      /// </summary>
      /// <param name="sAlias"></param>
      /// <param name="sSQL"></param>
      /// <param name="paramLst"></param>
      private void AddPartitionwithConfigDBLink(string sAlias, ref string sSQL, ref QueryParamList paramLst)
      {
          // Presetting the link name makes AddPartition append it to both table names even on SQL
          // Server, where AddPartition does not set it; AddPartition clears it afterwards.
          _ConfigDBLinkName = SqlXmlReader.EventDBLinkName;
          AddPartition(sAlias, ref sSQL, ref paramLst);
      }


      private String OracleParamFix(string paramName)
      {
          string sParam = string.Empty;
          {
              if (doMSSQL())
              {
                  sParam = "@" + paramName;
              }
              else
              {
                  sParam = ":" + paramName;
              }
          }
          return sParam;
      }
      /// <summary>
      /// Adds an association of devices to operators (pplassociation) as part of the overall configuration selection (operator filter) to different kind of select queries
      /// </summary>
      /// <param name="sAlias"></param>
      /// <param name="sSQL"></param>
      /// <param name="paramLst"></param>
        private void AddPartition(string sAlias, ref string sSQL, ref QueryParamList paramLst)
        {
            try
            {
                // On a non-SQL Server database the event database link name is appended to the
                // table names below.
                if (!doMSSQL())
                {
                    _ConfigDBLinkName = SqlXmlReader.EventDBLinkName;
                }

                int iOrderBy = sSQL.LastIndexOf(" ORDER BY", StringComparison.OrdinalIgnoreCase);
              
                // The trimmed link name is attached directly after OperatorPartitions and
                // devicepartitions. The subquery yields every device or person in any partition
                // assigned to the operator.
                string sFilter = " And " + sAlias + " in (SELECT devicepartitions.caObjectID" +
                                 " FROM OperatorPartitions" + _ConfigDBLinkName.Trim() +
                                 " inner join  devicepartitions" + _ConfigDBLinkName.Trim() +
                                 " on devicepartitions.PartitionId = OperatorPartitions.PartitionID" +
                                 " where OperatorID = " + OracleParamFix("OperatorID") + ")";
                               
                // The link name is cleared after use so the next filter starts without it.
                _ConfigDBLinkName = string.Empty;

                // Binds mOperatorId, which the calling report method must have set beforehand.
                AddOperatorIDToParam(ref paramLst);

                if (iOrderBy < 0)
                {
                    sSQL = sSQL + sFilter;
                }
                else
                {
                    sSQL = sSQL.Insert(iOrderBy, sFilter);
                }

            }
            catch (Exception exc)
            {
                if (Log != null) Log.ErrorFormat("AddPartition(sAlias, sSQL, paramLst) Error: {0}", exc);
            }
        }

        /// <summary>
      /// Sets up the SQL Query
      /// </summary>
      /// <param name="sAlias"></param>
      /// <param name="sSQL"></param>
      private void AddPartition(string sAlias, ref string sSQL)
      {
          try
          {
              if (!doMSSQL())
              {
                  _ConfigDBLinkName = SqlXmlReader.EventDBLinkName;
              }

              // Builds the same operator filter as the overload above without binding OperatorID,
              // so the caller supplies that value.
              int iOrderBy = sSQL.LastIndexOf(" ORDER BY", StringComparison.OrdinalIgnoreCase);
              string sFilter = " And " + sAlias +
                               " in (SELECT devicepartitions.caObjectID" +
                               " FROM OperatorPartitions" + _ConfigDBLinkName.Trim() +
                               " inner join  devicepartitions" + _ConfigDBLinkName.Trim() +
                               " on devicepartitions.PartitionId = OperatorPartitions.PartitionID" +
                               " where OperatorID = " + OracleParamFix("OperatorID") + ")";

              _ConfigDBLinkName = string.Empty;

              if (iOrderBy < 0)
              {
                  sSQL = sSQL + sFilter;
              }
              else
              {
                  sSQL = sSQL.Insert(iOrderBy, sFilter);
              }

          }
          catch (Exception exc)
          {
              if (Log != null) Log.ErrorFormat("AddPartition(sAlias, sSQL) Error: {0}", exc);
          }
      }

        /// <summary>
        /// SQL Server receives the operator ID as a Guid; other databases receive its string form.
        /// Failures are logged and the list is left unchanged.
        /// </summary>
        private void AddOperatorIDToParam(ref QueryParamList paramLst)
        {
            try
            {
                if (doMSSQL())
                {
                    paramLst.AddParam(OracleParamFix("OperatorID"), DbType.Guid, mOperatorId);
                }
                else
                {
                    paramLst.AddParam(OracleParamFix("OperatorID"), DbType.String, mOperatorId.ToString());
                }
            }
            catch (Exception exc)
            {
                if (Log != null) Log.ErrorFormat("AddOperatorIDToParam() Error: {0}", exc);
            }
        }

        /// <summary>
        /// mPartitionID is typed the same way as the operator ID: a Guid for SQL Server and a
        /// string otherwise.
        /// </summary>
        private void AddPartitionIDToParam(ref QueryParamList paramLst)
        {
            try
            {
                if (doMSSQL())
                {
                    paramLst.AddParam(OracleParamFix("PartitionID"), DbType.Guid, mPartitionID);
                }
                else
                {
                    paramLst.AddParam(OracleParamFix("PartitionID"), DbType.String, mPartitionID.ToString());
                }
            }
            catch (Exception exc)
            {
                if (Log != null) Log.ErrorFormat("AddPartitionIDToParam() Error: {0}", exc);
            }
        }

        /// <summary>
        /// Reads the named XML file from the directory of the executing assembly and builds the
        /// field-column table from it. It returns null on failure.
        /// </summary>
        public DataTable BuildFieldColumnDataTable(string tableName, string pXmlFileName)
        {
            DataTable personnelTable = null;
            try
            {
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // xmlRdr is replaced with a reader for this file, and later queries that use
                // xmlRdr then read from it.
                xmlRdr = new SqlXmlReader(path + "\\" + pXmlFileName);
                personnelTable = xmlRdr.BuildFieldColumnDataTable(tableName, path + "\\" + pXmlFileName);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("BuildFieldColumnDataTable() Error: {0}", ex);
            }

            return personnelTable;
        }
        /// <summary>
        /// Works like BuildFieldColumnDataTable but builds the advanced-search variant; it also
        /// replaces xmlRdr.
        /// </summary>
        public DataTable BuildFieldColumnDataTableForAdvanceSearch(string tablename, string pXmlFileName)
        {
            DataTable personnelTable = null;
            try
            {
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                xmlRdr = new SqlXmlReader(path + "\\" + pXmlFileName);
                personnelTable = xmlRdr.BuildFieldColumnDataTableForAdvanceSearch(tablename, path + "\\" + pXmlFileName);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("BuildFieldColumnDataTable() Error: {0}", ex);
            }

            return personnelTable;
        }

      /// <summary>
      /// Get database list
      /// </summary>
      /// <returns></returns>
      public DataSet GetDatabaseList(int pCompanyNumber, ref string pErrString)
      {
          // ca_sp_GetDatabaseList is called with an empty parameter list; its errors come back
          // through pErrString.
          QueryParamList paramLst = new QueryParamList();
          DataSet ds = GetSPResultSetEx("ca_sp_GetDatabaseList", paramLst, GetLiveConfigDb(pCompanyNumber), ref pErrString);

          return ds;
      }

      /// <summary>
      /// Runs pQuery as a non-query on the live config database. It returns true when the statement
      /// runs without throwing and false when an exception is caught and logged.
      /// </summary>
      public bool SyncOperGUILookAndFeel(string pQuery, int pCompanyNumber)
      {
          bool bStatus = false;
          try
          {
              string sErr = string.Empty;

              if (!string.IsNullOrEmpty(pQuery) || string.IsNullOrEmpty(sErr))
              {
                  Database config = GetLiveConfigDb(pCompanyNumber);
                  DbCommand cmd = config.GetSqlStringCommand(pQuery);
                  // ExecuteNonQuery returns a boxed int, which is never null, so reaching this
                  // line sets bStatus.
                  object objResult = config.ExecuteNonQuery(cmd);
                  if (objResult != null)
                      bStatus = true;
              }
          }
          catch (Exception exc)
          {
              if (Log != null) Log.ErrorFormat("SyncOperGUILookAndFeel() Error: {0}", exc);
          }
          return bStatus;
      }

      /// <summary>
      /// Looks up a count query by name and runs it as a scalar. An empty query, a reported error
      /// or any exception yields 0.
      /// </summary>
      public int GetConfigCountResult(string countQuery, int pCompanyNumber)
      {
          int totalrows = 0;
          try
          {
              bool isOracle = false;
              string errString = string.Empty;
              string sqlSelectAllCount = QueryStringProvider.GetQueryString(countQuery, xmlRdr, ref errString, ref isOracle, Settings.DatabaseTechnology);
              if (string.IsNullOrEmpty(sqlSelectAllCount) || !string.IsNullOrEmpty(errString))
              {
                  return 0;
              }

              Database config = GetLiveConfigDb(pCompanyNumber);

              DbCommand cmd = config.GetSqlStringCommand(sqlSelectAllCount);

              Object objResult = OracleExecuteScalarFix(config, cmd);

              // The direct cast unboxes only an int. A value of another numeric type throws, is
              // logged, and 0 is returned.
              if (objResult != null) totalrows = (int)objResult;

          }
          catch (Exception exc)
          {
              if (Log != null) Log.ErrorFormat("SyncOperGUILookAndFeel() Error: {0}", exc);
          }
          return totalrows;
      }

      /// <summary>
      /// Parameterised count query. Unlike the overload above it does not catch exceptions, so
      /// query or connection failures reach the caller.
      /// </summary>
      public int GetConfigCountResult(string countQuery, int pCompanyNumber, QueryParamList spParams)
      {
          bool isOracle = false;
          string errString = string.Empty;
          string sqlSelectAllCount = QueryStringProvider.GetQueryString(countQuery, xmlRdr, ref errString, ref isOracle, Settings.DatabaseTechnology);
          if (string.IsNullOrEmpty(sqlSelectAllCount) || !string.IsNullOrEmpty(errString))
          {
              return 0;
          }

          Database config = GetLiveConfigDb(pCompanyNumber);
          DbCommand cmd = config.GetSqlStringCommand(sqlSelectAllCount);

          // A new connection is created when the command has none, because ExecuteScalar is called
          // on the command directly below.
          if (cmd.Connection == null)
          {
              cmd.Connection = config.CreateConnection();
          }

          if (spParams != null)
          {
              foreach (var param in spParams)
              {
                  // On Oracle, Guid parameters are bound as strings under a name adjusted for the
                  // provider; every other parameter keeps its own name and type.
                  if (Settings.DatabaseTechnology == CardAccess.Settings.DatabaseTechnology.ORACLE && param.DBType == DbType.Guid)
                  {
                      config.AddInParameter(cmd, OracleParamFix(config, param), DbType.String, param.ParamValue.ToString());
                  }
                  else
                  {
                      config.AddInParameter(cmd, param.ParamName, param.DBType, param.ParamValue);
                  }
              }
          }

          Object objResult;
          try
          {
              // The connection is closed in finally whether the open or the scalar call fails.
              cmd.Connection.Open();
              objResult = cmd.ExecuteScalar();
          }
          finally
          {
              cmd.Connection.Close();
          }

          // A null or DBNull result counts as 0. Convert.ToInt32 accepts any numeric type, so a
          // decimal 5 from Oracle gives 5.
          if (objResult == null || objResult == DBNull.Value) return 0;
          return Convert.ToInt32(objResult, CultureInfo.InvariantCulture);

      }
      /// <summary>
      /// Hands the manual archive to DataAccessClass, passing the cutoff date as invariant
      /// MM/dd/yyyy text and 0 as the third argument. An empty return string means no error.
      /// </summary>
      public string ManualArchiveEvents(string server, string database, bool allEvents, DateTime eventDate, int IncludePhoto, Guid OperatorId, string pPartitionID, string pWorkstation, ref int archiveCount)
      {
          string eventMsg = string.Empty;
          try
          {
              DataAccessClass da = new DataAccessClass();
              if (!da.DoManualEventArchive(server, database, 0, eventDate.ToString("MM/dd/yyyy",  CultureInfo.InvariantCulture), allEvents, IncludePhoto, OperatorId, pPartitionID, pWorkstation, ref archiveCount))
              {
                  // A failed archive that reports archiveCount 0 returns an empty message, the
                  // same as success. A failure that reports any other count returns the error
                  // text.
                  eventMsg = (archiveCount == 0)
                    ? ""
                    : "Error archiving events.";
              }
          }
          catch (Exception ex)
          {
              string message = ex.ToString();
              eventMsg = "Error archiving events.";
              if (Log != null) Log.ErrorFormat("ManualArchiveEvents() Error: {0}", ex);
          }

          return eventMsg;
      }
    }
}
