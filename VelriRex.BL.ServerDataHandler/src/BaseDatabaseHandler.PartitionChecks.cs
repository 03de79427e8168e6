/*
 * Loads screen data and lookup tables into a BusinessLayerClass, and answers existence and
 * partition-membership questions against the per-company config database. LoadData takes table,
 * lookup and list-lookup names from the SqlXmlReader and pairs each table with a command from
 * GetSQL by position. It binds key values from the caller's QueryParamList, fills WriteData.Data,
 * then fills StaticData.Data from lookup queries whose parameters SetParams reads from the first
 * row of the tables already loaded. The check methods each build one query, run it through
 * OracleExecuteScalarFix and turn a row count or non-null scalar into a bool. Failures are caught
 * and logged, so callers see false, null or an error string instead of an exception.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text;
using VelriRex.KnownObjects;
using System.Collections;
using CardAccess.Settings;
using Telratix.Common;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Linq;
using VelriRex.Logging;

namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler: IDisposable
    {
        #region Protected Methods
        /// <param name="pDelayLookups">Is this an intial load or a secondary load: 
        ///                             True = init load</param>
        /// <param name="pLoadLookups">Indicates whether or not to load lookups</param>
        private BusinessLayerClass LoadData(string name, QueryParamList paramLst,
                                                ref string pErrString, Guid pOperatorId, Database pDatabase,
                                                SqlXmlReader pXmlRdr, Boolean pDelayLookups, Boolean pLoadLookups)
        {
            // Stays null only if an exception is thrown before the next assignment; in every other
            // case a partly or fully filled object is returned.
            BusinessLayerClass bc = null;
            string ts = string.Empty;
            // When Settings.Compression is set, ts collects a step-by-step trace that is written
            // only into the error log entry at the end.
            if (Settings.Compression)
            {
                ts = string.Format("{0} DataProcess: ", System.Environment.NewLine);
            }
            try
            {
                // GetSQL fills cmdList with one command text per entry of TableArray, in the same
                // order, and RowIndex walks both lists together.
                var cmdList = new ArrayList();
                int RowIndex = 0;
                DbCommand cmd;

                // One TableCollection is shared by all three GetTables calls, so lookup and
                // list-lookup definitions can later be found through allTables.Item.
                TableCollection allTables = new TableCollection();
                bc = new BusinessLayerClass();
                // This is the actual data that is sent to the client
                bc.WriteData.TableArray = pXmlRdr.GetTables(name, "tables", allTables, bc);

                ArrayList lookupArray = new ArrayList();
                ArrayList listLookupArray = new ArrayList();
                lookupArray = pXmlRdr.GetTables(name, "lookups", allTables, bc);
                listLookupArray = pXmlRdr.GetTables(name, "listlookups", allTables, bc);

                GetSQL(cmdList, pXmlRdr, bc);

                // With no tables the error is set and nothing else runs, lookups included, but bc
                // is still returned.
                if (bc.WriteData.TableArray.Count == 0)
                {
                    pErrString = "No Tables Found";
                }
                else
                {
                    foreach (string sTable in bc.WriteData.TableArray)
                    {
                        if (Settings.Compression)
                        {
                            ts += string.Format("{0} Processing Table {1}", System.Environment.NewLine, sTable);
                        }
                        // A table with no key definition is not loaded, yet RowIndex still
                        // advances below, so later tables keep their matching command text.
                        TableKeyObj LoadParams = tableKeyList.Item(sTable);
                        if (LoadParams != null)
                        {

                            if (Settings.Compression)
                            {
                                ts += string.Format("{0} Command {1}", System.Environment.NewLine, cmdList[RowIndex].ToString());
                            }
                            cmd = pDatabase.GetSqlStringCommand(cmdList[RowIndex].ToString());
                            // This check comes before the key loop because paramLst.Item would
                            // fail on null. The break leaves the table loop, so this and all later
                            // tables stay unloaded, and the error string also blocks lookups.
                            if (LoadParams.KeyList.Count > 0 && paramLst == null)
                            {
                                pErrString = "No Key Parameters passed to the Business Layer";
                                break;
                            }
                            foreach (KeyObj keyO in LoadParams.KeyList)
                            {
                                // Match key(s) with params
                                QueryParamObj qpO = paramLst.Item(keyO.KeyName);
                                // This break leaves only the key loop. The table is still loaded
                                // with the keys bound so far and the next table is processed, but
                                // the error string prevents lookups.
                                if (qpO == null)
                                {
                                    pErrString = "Parameter " + keyO.KeyName + " was not passed to the Business Layer";
                                    break;
                                }
                                else
                                {
                                    if (Settings.Compression)
                                    {
                                        ts += string.Format("{0} Parameter Name: {1} Value: {2}", System.Environment.NewLine, keyO.KeyName, qpO.ParamValue);
                                    }
                                    // ParamHash keeps every key value sent to the database. A key
                                    // name shared by two tables keeps the last value written.
                                    bc.WriteData.ParamHash[keyO.KeyName] = qpO.ParamValue;
                                    switch (qpO.DBType)
                                    {
                                        // Oracle receives GUID keys as their string form. Other
                                        // databases get a parsed Guid, and a value that does not
                                        // parse throws to the outer catch, which ends the whole
                                        // load.
                                        case DbType.Guid:
                                            if (pDatabase is OracleDatabase)
                                            {
                                                pDatabase.AddInParameter(cmd, keyO.KeyName, DbType.String, qpO.ParamValue.ToString());
                                            }
                                            else
                                            {
                                                Guid TempGuid = new Guid(qpO.ParamValue.ToString());
                                                pDatabase.AddInParameter(cmd, keyO.KeyName, qpO.DBType, TempGuid);
                                            }
                                            break;

                                        default:
                                            pDatabase.AddInParameter(cmd, keyO.KeyName, qpO.DBType, qpO.ParamValue);
                                            break;
                                    }

                                }
                            }
                            // A failing table load records its message and moves on to the next
                            // table, so only the last failure's message remains in pErrString.
                            try
                            {
                                pDatabase.LoadDataSet(cmd, bc.WriteData.Data, sTable);
                                // Timezone removal runs on the whole DataSet after each table, so
                                // tables loaded earlier pass through it again.
                                bc.WriteData.Data.RemoveTimezoneForDataSet();

                            }
                            catch (Exception ex)
                            {
                                if (Settings.Compression)
                                {
                                    ts += string.Format("{0} Error: {1}", System.Environment.NewLine, ex);
                                }
                                pErrString = ex.Message;
                            }
                        }
                        RowIndex++;
                    }
                    // Lookups load only when no table or key error was recorded and the caller
                    // asked for them.
                    if (String.IsNullOrEmpty(pErrString) & pLoadLookups)
                    {
                        bool bLoadLookup;
                        foreach (string lookupTable in lookupArray)
                        {
                            if (Settings.Compression)
                            {
                                ts += string.Format("{0} Processing lookup table: {1}", System.Environment.NewLine, lookupTable);
                            }
                            string sTableName = lookupTable;
                            bLoadLookup = true;
                            TableObj lkupTable = allTables.Item(lookupTable);
                            if (lkupTable != null)
                            {
                                // On an initial load (pDelayLookups true) only lookups marked
                                // NoDelay are fetched. For example, pDelayLookups = true with
                                // NoDelay = false skips the table, and pDelayLookups = false loads
                                // it whatever NoDelay says.
                                bool bLoadTable = !pDelayLookups;
                                if (!bLoadTable)
                                    bLoadTable = lkupTable.NoDelay;
                                if (bLoadTable)
                                {
                                    // SourceTableName lets a lookup use another definition's
                                    // query, while the result is still stored under the lookup's
                                    // own name.
                                    if (lkupTable.SourceTableName != null)
                                    {
                                        sTableName = lkupTable.SourceTableName;
                                    }
                                    bool bSpLookup = false;
                                    // This call can set pErrString and bSpLookup. An error
                                    // reported here does not stop the loop.
                                    string tableLookupQuery = pXmlRdr.GetQueryStringDBNeutral(sTableName, ref pErrString, ref bSpLookup, Settings.DatabaseTechnology);
                                    // A Format1Value lookup's query holds a {0} placeholder filled
                                    // from the first row of Format1Table. For example, a first-row
                                    // value of 5 in that column turns "... = {0}" into "... = 5".
                                    // If Format1Table is not in the DataSet, the row count access
                                    // throws to the outer catch.
                                    if (lkupTable.Format1Value != null)
                                    {
                                        Object lookupValue = 0;
                                        if (bc.WriteData.Data.Tables[lkupTable.Format1Table].Rows.Count == 0)
                                        {
                                            //skip if format value is not found
                                            bLoadLookup = false;
                                        }
                                        else
                                        {
                                            lookupValue = bc.WriteData.Data.Tables[lkupTable.Format1Table].Rows[0][lkupTable.Format1Value];
                                        }

                                        // Formatting still runs when the source table has no rows;
                                        // the query built then from the initial 0 is only traced,
                                        // not executed.
                                        tableLookupQuery = string.Format(tableLookupQuery, lookupValue);
                                    }
                                    if (Settings.Compression)
                                    {
                                        ts += string.Format("{0} Query: {1}", System.Environment.NewLine, tableLookupQuery);
                                    }
                                    if (bLoadLookup)
                                    {
                                        cmd = pDatabase.GetSqlStringCommand(tableLookupQuery);
                                        if (pDatabase is OracleDatabase)
                                        {
                                            // An Oracle query with no ':' has no bind variables,
                                            // so it is loaded as is. The continue skips SetParams
                                            // and the OperatorId parameter for that lookup.
                                            if (tableLookupQuery.IndexOf(':') < 0)
                                            {
                                                pDatabase.LoadDataSet(cmd, bc.StaticData.Data, lookupTable);
                                                bc.StaticData.Data.RemoveTimezoneForDataSet();
                                                continue;
                                            }
                                        }
                                        // Up to three parameters come from the table definition.
                                        // SetParams adds nothing when a name is null, so unused
                                        // slots are harmless.
                                        SetParams(cmd, lkupTable.Param1Value, lkupTable.Param1Name, lkupTable.Param1Table, pDatabase, pOperatorId, bc);
                                        SetParams(cmd, lkupTable.Param2Value, lkupTable.Param2Name, lkupTable.Param2Table, pDatabase, pOperatorId, bc);
                                        SetParams(cmd, lkupTable.Param3Value, lkupTable.Param3Name, lkupTable.Param3Table, pDatabase, pOperatorId, bc);

                                        // Pass in OperatorID if bSpLookup == True
                                        if (bSpLookup == true)
                                        {
                                            if (pDatabase is OracleDatabase)
                                            {
                                                pDatabase.AddInParameter(cmd, "OperatorId", DbType.String, pOperatorId.ToString());
                                            }
                                            else
                                            {
                                                pDatabase.AddInParameter(cmd, "OperatorId", DbType.Guid, pOperatorId);
                                            }
                                        }

                                        pDatabase.LoadDataSet(cmd, bc.StaticData.Data, lookupTable);
                                        bc.StaticData.Data.RemoveTimezoneForDataSet();
                                    }
                                }
                            }
                        }
                        // List lookups are built only on a full load, and only inside the block
                        // that requires no error and pLoadLookups.
                        if (!pDelayLookups)
                        {
                            foreach (string listTable in listLookupArray)
                            {
                                if (Settings.Compression)
                                {
                                    ts += string.Format("{0} !pDelayLookups => Processing lookup table: {1}", System.Environment.NewLine, listTable);
                                }

                                ArrayList tmpKeys = new ArrayList();
                                ArrayList tmpValues = new ArrayList();
                                string sTableName = listTable;
                                TableObj lkupTable = allTables.Item(listTable);
                                if (lkupTable != null)
                                {
                                    if (lkupTable.SourceTableName != null)
                                    {
                                        sTableName = lkupTable.SourceTableName;
                                    }
                                }
                                // GetList fills two parallel lists of keys and values for the
                                // source name. The table built from them is named after listTable,
                                // and adding a second table with the same name to the DataSet
                                // throws into the outer catch.
                                pXmlRdr.GetList(tmpKeys, tmpValues, sTableName);
                                DataTable dt = BuildDataTable(listTable, tmpKeys, tmpValues);
                                bc.StaticData.Data.Tables.Add(dt);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any unhandled failure replaces the error string with the full message chain, and
                // the partly filled bc is still returned.
                pErrString = GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("LoadData() {0} Error: {1} {2}", name, pErrString, ts);
            }
            return bc;
        }

        /// <summary>
        /// Builds one static list as a DataTable the same way LoadData builds list lookups, but
        /// through the xmlRdr field. Returns null if reading or building fails.
        /// </summary>
        public DataTable GetStaticListResultSet(string pListName)
        {
            DataTable dt = null;
            try
            {
                ArrayList tmpKeys = new ArrayList();
                ArrayList tmpValues = new ArrayList();
                xmlRdr.GetList(tmpKeys, tmpValues, pListName);
                dt = BuildDataTable(pListName, tmpKeys, tmpValues);
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetStaticListResultSet() Error: {0}", ex);
            }
            return dt;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Binds one lookup parameter. A name equal to "operatorid" in any letter case binds the
        /// current operator and ignores the table. Otherwise the type of column paramValue in
        /// tableName chooses how the first row's value is bound. Any failure, such as a missing
        /// table or column, is logged and swallowed, so the command then runs without that
        /// parameter.
        /// </summary>
        private void SetParams(DbCommand cmd, string paramValue, string paramName, string tableName, Database pDatabase, Guid pOperatorId, BusinessLayerClass bc)
        {
            try
            {
                if (paramName != null && string.Compare(paramName, "operatorid", true).Equals(0))
                {
                    if (pDatabase is OracleDatabase)
                    {
                        pDatabase.AddInParameter(cmd, paramName, DbType.String, pOperatorId.ToString());
                    }
                    else
                    {
                        pDatabase.AddInParameter(cmd, paramName, DbType.Guid, pOperatorId);
                    }

                }
                else
                {
                    if (paramName != null && paramValue != null)
                    {
                        // A Guid column binds the first row's value, or Guid.Empty when the table
                        // has no rows. Passing Guid.Empty through its string form yields the same
                        // value.
                        if (string.Compare(bc.WriteData.Data.Tables[tableName].Columns[paramValue].DataType.Name, "Guid", true).Equals(0))
                        {
                            Guid TmpGuid;
                            if (bc.WriteData.Data.Tables[tableName].Rows.Count.Equals(0))
                            {
                                TmpGuid = Guid.Empty;
                                TmpGuid = new Guid(TmpGuid.ToString());
                            }
                            else
                            {
                                TmpGuid = new Guid(bc.WriteData.Data.Tables[tableName].Rows[0][paramValue].ToString());
                            }

                            pDatabase.AddInParameter(cmd, paramName, DbType.Guid, TmpGuid);
                        }
                        else if (string.Compare(bc.WriteData.Data.Tables[tableName].Columns[paramValue].DataType.Name, "String").Equals(0) && pDatabase is OracleDatabase)
                        {
                            Guid TmpGuid;
                            // Must cast to a specific type for Oracle
                            if (bc.WriteData.Data.Tables[tableName].Rows.Count.Equals(0))
                            {
                                TmpGuid = Guid.Empty;
                                TmpGuid = new Guid(TmpGuid.ToString());
                            }
                            else
                            {
                                TmpGuid = new Guid(bc.WriteData.Data.Tables[tableName].Rows[0][paramValue].ToString());
                            }
                            pDatabase.AddInParameter(cmd, paramName, DbType.String, TmpGuid.ToString());
                        }
                        else if (string.Compare(bc.WriteData.Data.Tables[tableName].Columns[paramValue].DataType.Name, "Int64").Equals(0))
                        {
                            Int64 dr = 0;
                            if (bc.WriteData.Data.Tables[tableName].Rows.Count > 0)
                            {
                                dr = Convert.ToInt64(bc.WriteData.Data.Tables[tableName].Rows[0][paramValue]);
                            }
                            pDatabase.AddInParameter(cmd, paramName, DbType.Int64, dr);
                        }
                        else
                        {
                            // This point is reached only after paramValue names a column of any
                            // other type. If that name also reads as a number, the number itself
                            // is bound. Otherwise -99 marks that the first row must be read, and
                            // it is what gets bound when there are no rows or the value is DBNull.
                            // Example: a non-numeric column name with a first-row value of 7 binds
                            // 7.
                            int tmpDr = 0;
                            try
                            {
                                if (MiscUtils.IsNumeric(paramValue))
                                    tmpDr = Convert.ToInt32(paramValue);
                                else
                                    tmpDr = -99;
                            }
                            catch
                            {
                                tmpDr = -99;
                            }
                            if (tmpDr == -99)
                            {
                                if (bc.WriteData.Data.Tables[tableName].Rows.Count > 0)
                                {
                                    if (bc.WriteData.Data.Tables[tableName].Rows[0][paramValue] != DBNull.Value)
                                    {
                                        tmpDr = Convert.ToInt32(bc.WriteData.Data.Tables[tableName].Rows[0][paramValue]);
                                    }
                                }
                            }
                            pDatabase.AddInParameter(cmd, paramName, DbType.Int32, tmpDr);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                if (Log != null) Log.ErrorFormat("SetParams() TableName: {0} cmd: {1}, paramName: {2}, paramValue: {3} Error: {4} ", tableName, cmd == null ? "?" : cmd.CommandText,
                    paramName, paramValue, GetFullErrorMessage(ex));
            }
        }
        #endregion


        #region General Methods
        /// <summary>
        /// True when any partition of the current operator passes CheckPartitionInfo. Each pass
        /// also repeats a check with empty operator and partition ids, which does not depend on the
        /// partition. With no partitions the loop never runs and the result is false. Query
        /// failures are logged and also yield false.
        /// </summary>
        public bool DeviceInPartition(int pCompanyNumber, Guid pObjectId, Guid pCurrentOperator, bool isGlobalAdmin = false)
        {
            bool retVal = false;
            try
            {
                //Get the partitions list of the current operator.
                //Then check that the partition list is there
                ArrayList partitionIdList = GetPartitionIdList(pCompanyNumber, pCurrentOperator);
                foreach (object sPartitionId in partitionIdList)
                {
                    // The partition id goes through its string form, so a Guid column value and a
                    // text column value both work.
                    if (CheckPartitionInfo(pCurrentOperator, new Guid(sPartitionId.ToString()), pObjectId, pCompanyNumber, isGlobalAdmin)
                        || CheckPartitionInfo(Guid.Empty, Guid.Empty, pObjectId, pCompanyNumber, isGlobalAdmin))
                    {
                        retVal = true;
                        break;
                    }
                       
                }
            }
            catch(Exception ex)
            {
                if(Log != null) Log.ErrorFormat("DeviceInPartition() Error: {0}", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Returns true when a row links the operator and partition to the object through
        /// OperatorPartitions and devicepartitions. GUIDs are written into the SQL text. Oracle
        /// takes the first row with ROWNUM and SQL Server with TOP 1. isGlobalAdmin is used only on
        /// the SQL Server path, where it also accepts the operator's partition when the object is
        /// in no partition at all. Exceptions are not caught here.
        /// </summary>
        private bool CheckPartitionInfo(Guid OperatorId, Guid PartitionId, Guid caObjectId, int pCompanyNumber, bool isGlobalAdmin = false)
        {
            var db = GetLiveConfigDb(pCompanyNumber);
			var sqlString = string.Empty;
            if (db is OracleDatabase)
            {
                sqlString = "SELECT OperatorID,PartitionID FROM"
                            + "(select ROWNum AS SL, OperatorID,PartitionID from OperatorPartitions "
						    + " inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid"
                            + " Where OperatorPartitions.OperatorID = '" + OperatorId + "'" 
						    + " AND devicepartitions.PartitionID = '" + PartitionId + "'" 
						    + " AND devicepartitions.caObjectID = '" + caObjectId + "') T1"
                            + " WHERE T1.SL = 1";
            }
            else
            {
                sqlString = "select Top 1 ur.OperatorID,ur.PartitionID FROM (";

                sqlString += "select op.OperatorID,op.PartitionID from OperatorPartitions op inner join  devicepartitions dp on dp.PartitionId = op.Partitionid ";
                sqlString += " where op.OperatorID = '" + OperatorId + "' AND dp.PartitionID = '" + PartitionId + "'";
                sqlString += " AND dp.caObjectID = '" + caObjectId + "'";
                if (isGlobalAdmin)
                {
                    sqlString += " UNION ALL select op.OperatorID,op.PartitionID from OperatorPartitions op inner join  devicepartitions dp on dp.PartitionId = op.Partitionid ";
                    sqlString += " where op.OperatorID = '" + OperatorId + "' AND dp.PartitionID = '" + PartitionId + "'";
                    sqlString += " AND NOT EXISTS (SELECT 1 FROM devicepartitions WHERE caObjectID = '" + caObjectId + "')";
                }
                sqlString += ") ur ";
            }
            var cmd = db.GetSqlStringCommand(sqlString);
            // A null scalar is treated as no matching row.
            var scalarValue = OracleExecuteScalarFix(db, cmd);
            if (scalarValue != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when another operator, not pCurrentObjectId, already uses the login name.
        /// returnCount starts at -1, so a failed or DBNull result reads as false.
        /// </summary>
        public bool OperatorExists(string pOperatorName, Guid pCurrentObjectId, int pCompanyNumber)
        {
            int returnCount = -1;

            try
            {

                var db = GetLiveConfigDb(pCompanyNumber);

                var sqlStmt = new StringBuilder();
                sqlStmt.Append("SELECT COUNT(*) from Operators WHERE OperLoginName = " + DbNeutralParm("OperLoginName") + " AND OperatorID <> ( " + DbNeutralParm("OperatorID") + ")");

                var cmd = db.GetSqlStringCommand(sqlStmt.ToString());
                db.AddInParameter(cmd, "OperLoginName", DbType.String, pOperatorName);
                db.AddInParameter(cmd, "OperatorID", DbType.Guid, pCurrentObjectId);

                object objTest = OracleExecuteScalarFix(db, cmd);
                if (objTest != DBNull.Value)
                {
                    returnCount = Convert.ToInt32(objTest);
                }
            } 
            catch(Exception ex)
            {
                if (Log != null) Log.ErrorFormat("OperatorExists(pOperatorName, pCurrentObjectId, pCompanyNumber) Error: {0}", ex);
            }
            return returnCount > 0;
        }

        /// <summary>
        /// True when an operator with this login name has a role of this name. Two roles sharing
        /// the name still count once for each matching operator.
        /// </summary>
        public bool OperatorExists(string pOperatorName, string pOperatorRole, int pCompanyNumber)
        {
            int returnCount = -1;

            try
            {
                var db = GetLiveConfigDb(pCompanyNumber);

                var sqlStmt = new StringBuilder();
                sqlStmt.Append(" select count(*) from Operators where OperLoginName = " + DbNeutralParm("OperLoginName") + " and RoleID in (select RoleID from Roles where RoleName = " + DbNeutralParm("RoleName") + ")");

                var cmd = db.GetSqlStringCommand(sqlStmt.ToString());
                db.AddInParameter(cmd, "OperLoginName", DbType.String, pOperatorName);
                db.AddInParameter(cmd, "RoleName", DbType.String, pOperatorRole);

                object objTest = OracleExecuteScalarFix(db, cmd);
                if (objTest != DBNull.Value)
                {
                    returnCount = Convert.ToInt32(objTest);
                }
            }
            catch(Exception ex)
            {
                if (Log != null) Log.ErrorFormat("OperatorExists(pOperatorName, pOperatorRole, pCompanyNumber) Error: {0}", ex);
            }
            return returnCount > 0;
        }

        /// <summary>
        /// True when any operator has this login name, whatever the role or id.
        /// </summary>
        public bool OperatorExistsByName(string pOperatorName, int pCompanyNumber)
        {
            int returnCount = -1;

            try
            {
                var db = GetLiveConfigDb(pCompanyNumber);

                var sqlStmt = new StringBuilder();
                sqlStmt.Append("select count(*) from Operators where OperLoginName = " + DbNeutralParm("OperLoginName"));

                var cmd = db.GetSqlStringCommand(sqlStmt.ToString());
                db.AddInParameter(cmd, "OperLoginName", DbType.String, pOperatorName);

                object objTest = OracleExecuteScalarFix(db, cmd);
                if (objTest != DBNull.Value)
                {
                    returnCount = Convert.ToInt32(objTest);
                }
            }
            catch(Exception ex)
            {
                if (Log != null) Log.ErrorFormat("OperatorExistsByName(pOperatorName, pCompanyNumber) Error: {0}", ex);
            }
            return returnCount > 0;
        }

        /// <summary>
        /// On Oracle this matches the partition for any operator and ignores pOperatorID. On SQL
        /// Server it also filters by operator unless pOperatorID is Guid.Empty. Failures are logged
        /// and yield false.
        /// </summary>
        public bool PartitionExists(Guid pPartitionId, Guid pOperatorID, int pCompanyNumber)
        {
            bool retVal = false;
            try
            {
                string sqlString = string.Empty;
                var db = GetLiveConfigDb(pCompanyNumber);
                if (db is OracleDatabase)
                {
                    sqlString = "SELECT PartitionID FROM"
                    + "(select ROWNum AS SL, PartitionID from OperatorPartitions Where PartitionID = '" + pPartitionId + "') T1"
                    + " WHERE T1.SL = 1";
                }
                else
                {
                    if (pOperatorID.Equals(Guid.Empty))
                        sqlString = " select Top 1 OperatorID,PartitionID from OperatorPartitions where OperatorPartitions.PartitionID = '" + pPartitionId + "'";
                    else
                        sqlString = " select Top 1 OperatorID,PartitionID from OperatorPartitions where OperatorPartitions.PartitionID = '" + pPartitionId + "' AND OperatorPartitions.OperatorID = '" + pOperatorID + "'";
                }


                var cmd = db.GetSqlStringCommand(sqlString);

                var scalarValue = OracleExecuteScalarFix(db, cmd);
                if (scalarValue != null)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }

            }
            catch(Exception ex)
            {
                if (Log != null) Log.ErrorFormat("PartitionExists() Error: {0}", ex);
            }
            return retVal;
        }

        /// <summary>
        /// True when RolePartitions has a row for this exact partition and role pair.
        /// </summary>
        public bool RoleForPartitionExists(Guid pPartitionId, Guid pRoleId, int pCompanyNumber)
        {
            bool retVal = false;
            try
            {
                var db = GetLiveConfigDb(pCompanyNumber);
                string sqlString = string.Empty;
                if (db is OracleDatabase)
                {
                    sqlString = "SELECT RoleID FROM"
                    + "(select ROWNum AS SL, RoleID from RolePartitions Where PartitionID = '" + pPartitionId + "' AND RoleID = '" + pRoleId + "') T1"
                    + " WHERE T1.SL = 1";
                }
                else
                {
                    sqlString = " select Top 1 PartitionID, RoleID from RolePartitions Where PartitionID = '" + pPartitionId + "' AND RoleID = '" + pRoleId + "'";
                }

                var cmd = db.GetSqlStringCommand(sqlString);

                var scalarValue = OracleExecuteScalarFix(db, cmd);
                if (scalarValue != null)
                {
                    retVal = true;
                }
            }
            catch(Exception ex)
            {
                if (Log != null) Log.ErrorFormat("RoleForPartitionExists() Error: {0}", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Looks in Operators, not a roles table, so the result is true only when at least one
        /// operator is assigned this role.
        /// </summary>
        public bool RoleExists(Guid pRoleId, int pCompanyNumber)
        {
            bool retVal = false;
            try
            {
                var db = GetLiveConfigDb(pCompanyNumber);
                string sqlString = string.Empty;
                if (db is OracleDatabase)
                {
                    sqlString = "SELECT RoleID FROM"
                    + "(select ROWNum AS SL, RoleID from Operators Where RoleID = '" + pRoleId + "') T1"
                    + " WHERE T1.SL = 1";
                }
                else
                {
                    sqlString = " select Top 1 OperatorID,RoleID from Operators Where RoleID = '" + pRoleId + "'";
                }

                var cmd = db.GetSqlStringCommand(sqlString);

                var scalarValue = OracleExecuteScalarFix(db, cmd);
                if (scalarValue != null)
                {
                    retVal = true;
                }

            }
            catch(Exception ex)
            {
                if (Log != null) Log.ErrorFormat("RoleExists() Error: {0}", ex);
            }
            return retVal;
        }

        /// <summary>
        /// True when any role has this name. A DBNull or failed count leaves -1 and reads as false.
        /// </summary>
        public bool RoleNameExists(string pRoleName, int pCompanyNumber)
        {
            int returnCount = -1;

            try
            {

                var db = GetLiveConfigDb(pCompanyNumber);

                var sqlStmt = new StringBuilder();
                sqlStmt.Append(" select count(*) from Roles where RoleName = " + DbNeutralParm("RoleName"));

                var cmd = db.GetSqlStringCommand(sqlStmt.ToString());
                db.AddInParameter(cmd, "RoleName", DbType.String, pRoleName);

                object objTest = OracleExecuteScalarFix(db, cmd);
                if (objTest != DBNull.Value)
                {
                    returnCount = Convert.ToInt32(objTest);
                }
            }
            catch(Exception ex)
            {
                if (Log != null) Log.ErrorFormat("RoleNameExists() Error: {0}", ex);
            }
            return returnCount > 0;
        }

        /// <summary>
        /// Same as the name check above, but the role being edited is left out, so renaming a role
        /// to its own current name reads as false.
        /// </summary>
        public bool RoleNameExists(string pRoleName,Guid pExcludeRoleId, int pCompanyNumber)
        {
            int returnCount = -1;

            try
            {
                var db = GetLiveConfigDb(pCompanyNumber);

                var sqlStmt = new StringBuilder();
                sqlStmt.Append(" select count(*) from Roles where RoleName = " + DbNeutralParm("RoleName")+" and RoleId <> "+DbNeutralParm("RoleId"));

                var cmd = db.GetSqlStringCommand(sqlStmt.ToString());
                db.AddInParameter(cmd, "RoleName", DbType.String, pRoleName);
                db.AddInParameter(cmd, "RoleId", DbType.Guid, pExcludeRoleId);

                object objTest = OracleExecuteScalarFix(db, cmd);
                if (objTest != DBNull.Value)
                {
                    returnCount = Convert.ToInt32(objTest);
                }
            }
            catch(Exception ex)
            {
                if (Log != null) Log.ErrorFormat("RoleNameExists() Error: {0}", ex);
            }
            return returnCount > 0;
        }

        /// <summary>
        /// True when any DvrConfig row has exactly this ServerIP text. No normalisation is done, so
        /// the same address written differently is not matched.
        /// </summary>
        public bool DVRServerIPExists(string pDVRServerIP, int pCompanyNumber)
        {
            int returnCount = -1;

            try
            {

                var db = GetLiveConfigDb(pCompanyNumber);

                var sqlStmt = new StringBuilder();
                sqlStmt.Append(" select count(*) from DvrConfig where ServerIP = " + DbNeutralParm("ServerIP") + " ");

                var cmd = db.GetSqlStringCommand(sqlStmt.ToString());
                db.AddInParameter(cmd, "ServerIP", DbType.String, pDVRServerIP);

                object objTest = OracleExecuteScalarFix(db, cmd);
                if (objTest != DBNull.Value)
                {
                    returnCount = Convert.ToInt32(objTest);
                }
            }
            catch(Exception ex)
            {
                if (Log != null) Log.ErrorFormat("DVRServerIPExists() Error: {0}", ex);
            }
            return returnCount > 0;
        }

        /// <summary>
        /// Looks up the operator id for the literal login name 'admin'. GetScalarGuid decides what
        /// is returned when no row matches.
        /// </summary>
        public Guid GetAdminId(int pCompanyNumber)
        {
            var sqlString = string.Empty;
            sqlString += " select operatorid from operators where OperLoginName = 'admin' ";

            return GetScalarGuid(pCompanyNumber, sqlString);
        }

        /// <summary>
        /// Runs one delete per Guid entry in the list, and entries of any other DbType are skipped.
        /// isFullPartition makes the single caObjectID parameter match PartitionID, deleting a
        /// whole partition's rows, instead of one device. The first failure stops the loop, and
        /// deletes already run are not reverted. Returns null on success.
        /// </summary>
        public string DeletePartition(QueryParamList pcaObjectIdList, int pCompanyNumber,bool isFullPartition)
        {
            string returnError = null;

            try
            {
                var db = GetLiveConfigDb(pCompanyNumber);

                string sqlString = null;

                string whereString = isFullPartition ? " PartitionID = " + DbNeutralParm("caObjectID") : " caObjectID = " + DbNeutralParm("caObjectID");

                sqlString += "delete DevicePartitions where " + whereString;

                foreach (QueryParamObj qpO in pcaObjectIdList)
                {
                    switch (qpO.DBType)
                    {
                        case DbType.Guid:


                            // A value that is not a GUID throws here and becomes the returned
                            // error for this entry and all later ones.
                            Guid TmpGuid = new Guid(qpO.ParamValue.ToString());
                            var cmd = db.GetSqlStringCommand(sqlString);

                            // SQL Server gets a typed Guid, and any other provider gets the GUID's
                            // string form.
                            if (db is SqlDatabase)
                                db.AddInParameter(cmd, "caObjectID", DbType.Guid, TmpGuid);
                            else
                                db.AddInParameter(cmd, "caObjectID", DbType.String, TmpGuid.ToString());

                            db.ExecuteNonQuery(cmd);

                            break;
                    }
                }


            }
            catch(Exception ex)
            {
                returnError = "Error Deleting from Device Partition Table " + System.Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DeletePartition() Error: {0}", returnError);
            }

            return returnError;
        }

        /// <summary>
        /// Removes each listed object from one partition only. The partition id is written into the
        /// SQL text, and the object id is bound per list entry. Errors are handled as in the
        /// overload above.
        /// </summary>
        public string DeletePartition(Guid pPartitionID, QueryParamList pcaObjectIdList, int pCompanyNumber)
        {
            string returnError = null;

            try
            {
                var db = GetLiveConfigDb(pCompanyNumber);

                string sqlString = null;

                sqlString += "delete DevicePartitions where caObjectID = " + DbNeutralParm("caObjectID") + " and PartitionID = '" + pPartitionID + "'";

                foreach (QueryParamObj qpO in pcaObjectIdList)
                {
                    switch (qpO.DBType)
                    {
                        case DbType.Guid:


                            Guid TmpGuid = new Guid(qpO.ParamValue.ToString());
                            var cmd = db.GetSqlStringCommand(sqlString);

                            if (db is SqlDatabase)
                                db.AddInParameter(cmd, "caObjectID", DbType.Guid, TmpGuid);
                            else
                                db.AddInParameter(cmd, "caObjectID", DbType.String, TmpGuid.ToString());

                            db.ExecuteNonQuery(cmd);

                            break;
                    }
                }


            }
            catch (Exception ex)
            {
                returnError = "Error Deleting from Device Partition Table " + System.Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DeletePartition() Error: {0}", returnError);
            }

            return returnError;
        }


        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns the distinct partition ids assigned to the operator, read from the PartitionId
        /// column. The list is empty when none are found. Exceptions are not caught here, so
        /// DeviceInPartition logs them.
        /// </summary>
        private ArrayList GetPartitionIdList(int pCompanyNumber, Guid pCurrentOperator)
        {
            var sPartitionIDList = new ArrayList();
            var rdr = new DataSet();
            var db = GetLiveConfigDb(pCompanyNumber);
            string sqlString = " select distinct PartitionID from OperatorPartitions where operatorId = ";
            sqlString += DbNeutralParm("operatorId");
            var cmd = db.GetSqlStringCommand(sqlString.ToString());

            // SQL Server binds the operator as a Guid, and other providers bind its string form.
            if (db is SqlDatabase)
                db.AddInParameter(cmd, "operatorId", DbType.Guid, pCurrentOperator);
            else
                db.AddInParameter(cmd, "operatorId", DbType.String, pCurrentOperator.ToString());

            // The query result goes into a table named "Partitions"; the rows are then read from
            // the first table in the DataSet.
            db.LoadDataSet(cmd, rdr, "Partitions");
            if (rdr.Tables.Count > 0 && rdr.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dRw in rdr.Tables[0].Rows)
                {
                    sPartitionIDList.Add(dRw["PartitionId"]);
                }
            }
            return sPartitionIDList;
        }
        #endregion
    }
}
