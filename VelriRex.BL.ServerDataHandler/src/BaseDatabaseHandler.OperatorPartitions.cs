/*
 * Keeps the partition memberships of roles and operators in the RolePartitions, OperatorPartitions
 * and DevicePartitions tables of the live configuration database, which GetLiveConfigDb picks by
 * company number. A role-level change rewrites the role's rows, then clears each operator that
 * holds the role and rebuilds it through the operator-level method. The operator-level methods
 * insert and delete rows, pass each newly inserted partition to AddToPartition, and then repair
 * the primary-partition flag so one row is marked. Each statement is written once with
 * placeholders from DbNeutralParm. On SqlDatabase the values are bound as Guid and Int32, and on
 * any other database as strings, with ca_fn_GetUtcDate in place of GetUtcDate. The methods with
 * try blocks return errors as strings, while the hierarchy walk and its insert helpers only log
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Text;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Telratix.Common;
namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        /// <summary>
        /// Replaces the partitions of role pRoleId with pAssignedPartitionList. It then rebuilds
        /// the OperatorPartitions rows of every operator that getoperatorsbyroleid returns for the
        /// role, giving each one the same list. Returns null on success, otherwise the most recent
        /// error met. An error from one operator does not stop the operators after it.
        /// </summary>
        public string AddRemoveOperatorToFromRolePartitions(List<RolePartition> pAssignedPartitionList, Guid pRoleId, Guid pCurrentOperator, int pCompanyNumber)
        {
            string errString = null;
            Database db = GetLiveConfigDb(pCompanyNumber);
            using (DbConnection conn = db.CreateConnection())
            {
                // tran is reset to null right after Commit, so a failure in the per-operator phase
                // that follows does not lead to a Rollback call on work that is already committed.
                DbTransaction tran = null;
                try
                {

                    // A null or empty list clears RolePartitions for the role, and the operator
                    // rebuild below then re-adds nothing.
                    pAssignedPartitionList = pAssignedPartitionList ?? new List<RolePartition>();
                    {
                        conn.Open();
                        tran = conn.BeginTransaction();
                        var deleteSql = new StringBuilder();
                        // Every existing row for the role is cleared first, so partitions missing
                        // from the list are dropped. The loop then inserts only the listed ones.
                        deleteSql.Append("Delete RolePartitions where RoleID = ");
                        deleteSql.Append(DbNeutralParm("RoleID"));

                        var cmd = db.GetSqlStringCommand(deleteSql.ToString());
                        // SqlDatabase is the SQL Server implementation and takes the Guid as a
                        // Guid. Any other database gets the Guid's string form. The same split is
                        // repeated for every parameter in this file.
                        if (db is SqlDatabase)
                        {
                            db.AddInParameter(cmd, "RoleID", DbType.Guid, pRoleId);
                        }
                        else
                        {
                            db.AddInParameter(cmd, "RoleID", DbType.String, pRoleId.ToString());
                        }
                        db.ExecuteNonQuery(cmd);

                        foreach (RolePartition partition in pAssignedPartitionList)
                        {
                            // The insert is skipped whenever RoleForPartitionExists reports the
                            // partition and role pair, so a pair it already sees is not written a
                            // second time.
                            if (!RoleForPartitionExists(partition.PartitionId, pRoleId, pCompanyNumber))
                            {
                                var insertSql = new StringBuilder();
                                // LastUpdated is not a parameter. It comes from the database clock
                                // in UTC, through GetUtcDate on SQL Server and ca_fn_GetUtcDate
                                // elsewhere, so any other database has to provide a function of
                                // that name.
                                insertSql.Append("INSERT INTO RolePartitions (PartitionID,RoleID,Restriction,LastUpdated) VALUES (");
                                insertSql.Append(DbNeutralParm("PartitionID"));
                                insertSql.Append("," + DbNeutralParm("RoleID"));
                                insertSql.Append("," + DbNeutralParm("Restriction"));
                                if (db is SqlDatabase)
                                    insertSql.Append(",GetUtcDate())");
                                else
                                    insertSql.Append(",ca_fn_GetUtcDate())");

                                cmd = db.GetSqlStringCommand(insertSql.ToString());
                                if (db is SqlDatabase)
                                {
                                    db.AddInParameter(cmd, "PartitionID", DbType.Guid, partition.PartitionId);
                                    db.AddInParameter(cmd, "RoleID", DbType.Guid, pRoleId);
                                    db.AddInParameter(cmd, "Restriction", DbType.Int32, partition.Restriction);
                                }
                                else
                                {
                                    db.AddInParameter(cmd, "PartitionID", DbType.String, partition.PartitionId.ToString());
                                    db.AddInParameter(cmd, "RoleID", DbType.String, pRoleId.ToString());
                                    db.AddInParameter(cmd, "Restriction", DbType.String, partition.Restriction.ToString());
                                }
                                int result = db.ExecuteNonQuery(cmd);
                            }
                        }
                        // The connection is closed straight after the commit. The operator phase
                        // below runs its commands through db.ExecuteNonQuery(DbCommand), which in
                        // the Enterprise Library data block opens and closes a connection of its
                        // own for each call.
                        tran.Commit();
                        tran = null;
                        conn.Close();
                    }

                    //get list of all operators with this role
                    var query = new QueryParamList();
                    // This phase runs only after the role rows are committed and reuses the same
                    // list, so each operator holding the role ends up with the role's new
                    // partitions.
                    query.AddParam("RoleID", DbType.Guid, pRoleId);
                    DataSet ds = GetDBQuery("getoperatorsbyroleid", query);
                    if (MiscUtils.GotData(ds))
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            var removeSql = new StringBuilder();
                            // Every OperatorPartitions row of the operator is deleted, including
                            // rows for partitions that came from somewhere other than this role,
                            // before the role's list is added back.
                            removeSql.Append("Delete OperatorPartitions where operatorId = ");
                            removeSql.Append(DbNeutralParm("OperatorID"));

                            var cmd = db.GetSqlStringCommand(removeSql.ToString());
                            if (db is SqlDatabase)
                            {
                                // OperatorID is read back as a column value and rebuilt into a
                                // Guid from its string form. A value that does not parse throws,
                                // which ends the whole operator loop in the catch below.
                                db.AddInParameter(cmd, "OperatorID", DbType.Guid, new Guid(dr["OperatorID"].ToString()));
                            }
                            else
                            {
                                db.AddInParameter(cmd, "OperatorID", DbType.String, dr["OperatorID"].ToString());
                            }
                            db.ExecuteNonQuery(cmd);

                            // Passing an empty ArrayList means that method removes nothing. It
                            // inserts the list, marks the first row it inserts as primary and
                            // repairs the primary count. Only the last failing operator's message
                            // survives in errString.
                            string operatorError = AddRemoveOperatorToFromPartitions(pAssignedPartitionList, new ArrayList(), pCompanyNumber, new Guid(dr["OperatorID"].ToString()));
                            if (!string.IsNullOrEmpty(operatorError))
                                errString = operatorError;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported through the return value. A rollback is attempted only
                    // if a transaction was begun and not yet committed.
                    errString = "Error Adding Partition to RolePartition " + Environment.NewLine + GetFullErrorMessage(ex);
                    if (Log != null)
                        Log.ErrorFormat("AddRemoveOperatorToFromRolePartitions(pAssignedPartitionList, pRoleId, pCurrentOperator, pCompanyNumber) Error: {0}", errString);
                    if (tran != null)
                    {
                        try
                        {
                            tran.Rollback();
                        }
                        catch (Exception ex2)
                        {
                            errString = "Rollback Error Adding Partition to RolePartition " + Environment.NewLine + GetFullErrorMessage(ex2);
                            if (Log != null)
                                Log.ErrorFormat("AddRemoveOperatorToFromRolePartitions(pAssignedPartitionList, pRoleId, pCurrentOperator, pCompanyNumber) Error: {0}", errString);
                        }
                    }
                }
                finally
                {
                    conn.Close();
                }

                return errString;
            }
        }


        /// <summary>
        /// Resets operator pOperatorId to the partitions in pPartitionList. It deletes all of the
        /// operator's OperatorPartitions rows, then inserts each listed partition that
        /// PartitionExists does not report and passes it to AddToPartition. Finally it makes sure
        /// exactly one row is marked primary. A null or empty list skips the delete and the inserts
        /// entirely and goes straight to the primary check.
        /// </summary>
        public string AddRemoveOperatorToFromPartitionsByRole(List<RolePartition> pPartitionList, int pCompanyNumber, Guid pOperatorId)
        {
            string errString = null;
            // Link failures are kept apart from errString, so they neither reach the catch nor
            // stop later partitions. They are returned only when no database error occurred.
            string linkErrString = null;
            Database db = GetLiveConfigDb(pCompanyNumber);
            using (DbConnection conn = db.CreateConnection())
            {
                var tran = default(DbTransaction);
                try
                {
                    DbCommand cmd;
                    if (pPartitionList != null && pPartitionList.Count > 0)
                    {
                        conn.Open();
                        tran = conn.BeginTransaction();

                        // Only the first partition actually inserted is flagged primary. With a
                        // list [A, B, C] where PartitionExists reports A, A is skipped, B is
                        // inserted with IsPrimaryPartition true and C with false.
                        bool first = true;

                        var removeSql = new StringBuilder();
                        removeSql.Append("Delete OperatorPartitions where operatorId = ");
                        removeSql.Append(DbNeutralParm("OperatorID"));

                        cmd = db.GetSqlStringCommand(removeSql.ToString());
                        if (db is SqlDatabase)
                        {
                            db.AddInParameter(cmd, "OperatorID", DbType.Guid, pOperatorId);
                        }
                        else
                        {
                            db.AddInParameter(cmd, "OperatorID", DbType.String, pOperatorId.ToString());
                        }
                        db.ExecuteNonQuery(cmd);

                        foreach (RolePartition partition in pPartitionList)
                        {
                            if (!PartitionExists(partition.PartitionId, pOperatorId, pCompanyNumber))
                            {
                                var insertSql = new StringBuilder();
                                insertSql.Append("INSERT INTO OperatorPartitions (PartitionID, OperatorID,IsPrimaryPartition,Restriction,LastUpdated) VALUES (");
                                insertSql.Append(DbNeutralParm("PartitionID"));
                                insertSql.Append("," + DbNeutralParm("OperatorID"));
                                insertSql.Append("," + DbNeutralParm("IsPrimaryPartition"));
                                insertSql.Append("," + DbNeutralParm("Restriction"));
                                if (db is SqlDatabase)
                                    insertSql.Append(",GetUtcDate())");
                                else
                                    insertSql.Append(",ca_fn_GetUtcDate())");

                                cmd = db.GetSqlStringCommand(insertSql.ToString());
                                if (db is SqlDatabase)
                                {
                                    db.AddInParameter(cmd, "PartitionID", DbType.Guid, partition.PartitionId);
                                    db.AddInParameter(cmd, "OperatorID", DbType.Guid, pOperatorId);
                                    db.AddInParameter(cmd, "Restriction", DbType.Int32, partition.Restriction);
                                }
                                else
                                {
                                    db.AddInParameter(cmd, "PartitionID", DbType.String, partition.PartitionId.ToString());
                                    db.AddInParameter(cmd, "OperatorID", DbType.String, pOperatorId.ToString());
                                    db.AddInParameter(cmd, "Restriction", DbType.String, partition.Restriction.ToString());
                                }
                                // IsPrimaryPartition is bound as Boolean on both kinds of
                                // database, unlike the ids and Restriction, whose types depend on
                                // the branch above.
                                db.AddInParameter(cmd, "IsPrimaryPartition", DbType.Boolean, first);
                                first = false;
                                int result = db.ExecuteNonQuery(cmd);

                                if (string.IsNullOrEmpty(errString))
                                {
                                    var query = new QueryParamList();
                                    // The query carries the partition's own id as its single Guid
                                    // value, and the target is that same partition. AddToPartition
                                    // therefore tries one DevicePartitions row pairing the
                                    // partition with its own id, subject to CheckPartitionInfo for
                                    // pOperatorId.
                                    query.AddParam("caObjectID", DbType.Guid, partition.PartitionId);
                                    string linkError = AddToPartition(partition.PartitionId, query, pOperatorId, pCompanyNumber);
                                    if (!string.IsNullOrEmpty(linkError))
                                        linkErrString = linkError;
                                }
                            }
                        }
                        tran.Commit();
                        tran = null;
                        conn.Close();
                    }

                    //make sure an operator has one and only one primary partition
                    var sql = new StringBuilder();
                    // This check runs after the commit. A count of 1 leaves the rows alone. A
                    // count of 0 skips the clearing step and marks one row. A count of 2 or more
                    // first clears every flag for the operator and then marks one row.
                    sql.Append("select count(*) from OperatorPartitions where IsPrimaryPartition = 1 and operatorid = ");
                    sql.Append(DbNeutralParm("OperatorID"));
                    var query2 = new QueryParamList();
                    query2.AddParam("operatorid", DbType.Guid, pOperatorId);
                    // GetScalarInt reports failure through errString. A non-empty value skips the
                    // repair and becomes the returned error.
                    int primaryCount = GetScalarInt(GetLiveConfigDb(pCompanyNumber), sql.ToString(), query2, ref errString);
                    if (string.IsNullOrEmpty(errString) && primaryCount != 1)
                    {
                        if (primaryCount > 1)
                        {
                            sql = new StringBuilder();
                            sql.Append("update OperatorPartitions set IsPrimaryPartition = 0 where operatorid = ");
                            sql.Append(DbNeutralParm("OperatorID"));
                            cmd = db.GetSqlStringCommand(sql.ToString());
                            if (db is SqlDatabase)
                            {
                                db.AddInParameter(cmd, "OperatorID", DbType.Guid, pOperatorId);
                            }
                            else
                            {
                                db.AddInParameter(cmd, "OperatorID", DbType.String, pOperatorId.ToString());
                            }
                            db.ExecuteNonQuery(cmd);
                        }

                        sql = new StringBuilder();
                        // TOP 1 has no ORDER BY here, so the row that becomes primary after a
                        // repair is whichever one the database returns first, not a fixed choice.
                        sql.Append("select top 1 partitionid from OperatorPartitions where operatorid = ");
                        sql.Append(DbNeutralParm("OperatorID"));
                        // query2 is reused because it already carries the operator id.
                        // GetScalarGuid takes the company number rather than a Database.
                        Guid partitionId = GetScalarGuid(pCompanyNumber, sql.ToString(), query2, ref errString);
                        if (string.IsNullOrEmpty(errString))
                        {
                            sql = new StringBuilder();
                            sql.Append("update OperatorPartitions set IsPrimaryPartition = 1 where operatorid = ");
                            sql.Append(DbNeutralParm("OperatorID"));
                            sql.Append(" and partitionid  = ");
                            sql.Append(DbNeutralParm("partitionid"));
                            cmd = db.GetSqlStringCommand(sql.ToString());
                            if (db is SqlDatabase)
                            {
                                db.AddInParameter(cmd, "OperatorID", DbType.Guid, pOperatorId);
                                db.AddInParameter(cmd, "partitionid", DbType.Guid, partitionId);
                            }
                            else
                            {
                                db.AddInParameter(cmd, "OperatorID", DbType.String, pOperatorId.ToString());
                                db.AddInParameter(cmd, "partitionid", DbType.String, partitionId.ToString());
                            }
                            db.ExecuteNonQuery(cmd);
                        }
                    }
                }
                catch (Exception ex)
                {
                    errString = "Error Adding to Operator to Partition " + Environment.NewLine + GetFullErrorMessage(ex);
                    if (Log != null)
                        Log.ErrorFormat("AddRemoveOperatorToFromPartitionsByRole(pPartitionList, pCompanyNumber, pOperatorId) Error: {0}", errString);

                    if (tran != null)
                    {
                        try
                        {
                            tran.Rollback();
                        }
                        catch (Exception ex2)
                        {
                            errString = "Rollback Error Adding to Operator to Partition " + Environment.NewLine + GetFullErrorMessage(ex2);

                            if (Log != null)
                                Log.ErrorFormat("AddRemoveOperatorToFromPartitionsByRole(pPartitionList, pCompanyNumber, pOperatorId) Error: {0}", errString);
                        }
                    }
                }
                finally
                {
                    conn.Close();
                }
            }

            // A database error takes precedence over a link error. With neither, the result is
            // null.
            return string.IsNullOrEmpty(errString) ? linkErrString : errString;
        }

        /// <summary>
        /// Adds the partitions in pPartitionList that PartitionExists does not report and deletes
        /// those whose ids are given as strings in pPartitionRemoveList. The operator's other rows
        /// are kept. If the operator already has a primary row and a new row is inserted as
        /// primary, the count becomes 2; the check afterwards then clears both flags and marks a
        /// single row. A null pPartitionList throws inside the try and comes back as an error
        /// string.
        /// </summary>
        public string AddRemoveOperatorToFromPartitions(List<RolePartition> pPartitionList, ArrayList pPartitionRemoveList, int pCompanyNumber, Guid pOperatorId)
        {
            string errString = null;
            string linkErrString = null;
            Database db = GetLiveConfigDb(pCompanyNumber);
            using (DbConnection conn = db.CreateConnection())
            {
                var tran = default(DbTransaction);
                try
                {
                    conn.Open();
                    tran = conn.BeginTransaction();


                    bool first = true;
                    foreach (RolePartition partition in pPartitionList)
                    {
                        // A partition that is already present is left untouched, so its
                        // Restriction and primary flag keep their stored values, and the primary
                        // flag passes to the next partition that is inserted.
                        if (!PartitionExists(partition.PartitionId, pOperatorId, pCompanyNumber))
                        {
                            var insertSql = new StringBuilder();
                            insertSql.Append("INSERT INTO OperatorPartitions (PartitionID, OperatorID,IsPrimaryPartition,Restriction,LastUpdated) VALUES (");
                            insertSql.Append(DbNeutralParm("PartitionID"));
                            insertSql.Append("," + DbNeutralParm("OperatorID"));
                            insertSql.Append("," + DbNeutralParm("IsPrimaryPartition"));
                            insertSql.Append("," + DbNeutralParm("Restriction"));
                            if (db is SqlDatabase)
                                insertSql.Append(",GetUtcDate())");
                            else
                                insertSql.Append(",ca_fn_GetUtcDate())");

                            var cmd = db.GetSqlStringCommand(insertSql.ToString());
                            if (db is SqlDatabase)
                            {
                                db.AddInParameter(cmd, "PartitionID", DbType.Guid, partition.PartitionId);
                                db.AddInParameter(cmd, "OperatorID", DbType.Guid, pOperatorId);
                                db.AddInParameter(cmd, "Restriction", DbType.Int32, partition.Restriction);
                            }
                            else
                            {
                                db.AddInParameter(cmd, "PartitionID", DbType.String, partition.PartitionId.ToString());
                                db.AddInParameter(cmd, "OperatorID", DbType.String, pOperatorId.ToString());
                                db.AddInParameter(cmd, "Restriction", DbType.String, partition.Restriction.ToString());
                            }
                            db.AddInParameter(cmd, "IsPrimaryPartition", DbType.Boolean, first);
                            first = false;
                            int result = db.ExecuteNonQuery(cmd);

                            if (string.IsNullOrEmpty(errString))
                            {
                                var query = new QueryParamList();
                                query.AddParam("caObjectID", DbType.Guid, partition.PartitionId);
                                string linkError = AddToPartition(partition.PartitionId, query, pOperatorId, pCompanyNumber);
                                if (!string.IsNullOrEmpty(linkError))
                                    linkErrString = linkError;
                            }
                        }
                    }

                    // Each entry must be a string holding a Guid. Any other element type fails the
                    // cast in foreach, and unparsable text fails in new Guid. Either case ends in
                    // the catch, and a rollback is attempted there while the transaction is still
                    // open.
                    foreach (string pid in pPartitionRemoveList)
                    {
                        var removeSql = new StringBuilder();
                        removeSql.Append("Delete OperatorPartitions where operatorId = ");
                        removeSql.Append(DbNeutralParm("OperatorID"));
                        // Only the single operator and partition pair is removed, unlike the
                        // delete in the role-based methods, which clears every row of the
                        // operator.
                        removeSql.Append(" AND partitionid = " + DbNeutralParm("PartitionID"));

                        var cmd = db.GetSqlStringCommand(removeSql.ToString());
                        Guid partitionId = new Guid(pid);
                        if (db is SqlDatabase)
                        {
                            db.AddInParameter(cmd, "PartitionID", DbType.Guid, partitionId);
                            db.AddInParameter(cmd, "OperatorID", DbType.Guid, pOperatorId);
                        }
                        else
                        {
                            db.AddInParameter(cmd, "PartitionID", DbType.String, partitionId.ToString());
                            db.AddInParameter(cmd, "OperatorID", DbType.String, pOperatorId.ToString());
                        }
                        db.ExecuteNonQuery(cmd);
                    }

                    // The commit comes before the primary check, so the check and its updates fall
                    // outside this transaction. tran is cleared so that a later failure does not
                    // attempt a Rollback.
                    tran.Commit();
                    tran = null;
                    conn.Close();

                    //make sure an operator has one and only one primary partition
                    var sql = new StringBuilder();
                    sql.Append("select count(*) from OperatorPartitions where IsPrimaryPartition = 1 and operatorid = ");
                    sql.Append(DbNeutralParm("OperatorID"));
                    var query2 = new QueryParamList();
                    query2.AddParam("operatorid", DbType.Guid, pOperatorId);
                    // The count uses a freshly fetched Database from GetLiveConfigDb for the same
                    // company number, while the updates below reuse db.
                    int primaryCount = GetScalarInt(GetLiveConfigDb(pCompanyNumber), sql.ToString(), query2, ref errString);
                    if (string.IsNullOrEmpty(errString) && primaryCount != 1)
                    {
                        if (primaryCount > 1)
                        {
                            sql = new StringBuilder();
                            sql.Append("update OperatorPartitions set IsPrimaryPartition = 0 where operatorid = ");
                            sql.Append(DbNeutralParm("OperatorID"));
                            var cmd = db.GetSqlStringCommand(sql.ToString());
                            if (db is SqlDatabase)
                            {
                                db.AddInParameter(cmd, "OperatorID", DbType.Guid, pOperatorId);
                            }
                            else
                            {
                                db.AddInParameter(cmd, "OperatorID", DbType.String, pOperatorId.ToString());
                            }
                            db.ExecuteNonQuery(cmd);
                        }

                        sql = new StringBuilder();
                        sql.Append("select top 1 partitionid from OperatorPartitions where operatorid = ");
                        sql.Append(DbNeutralParm("OperatorID"));
                        // A failure from GetScalarGuid lands in errString and skips the final
                        // update. In that case the returned string is the lookup error rather than
                        // a link error.
                        Guid partitionId = GetScalarGuid(pCompanyNumber, sql.ToString(), query2, ref errString);
                        if (string.IsNullOrEmpty(errString))
                        {
                            sql = new StringBuilder();
                            sql.Append("update OperatorPartitions set IsPrimaryPartition = 1 where operatorid = ");
                            sql.Append(DbNeutralParm("OperatorID"));
                            sql.Append(" and partitionid  = ");
                            sql.Append(DbNeutralParm("partitionid"));

                            var cmd = db.GetSqlStringCommand(sql.ToString());

                            if (db is SqlDatabase)
                            {
                                db.AddInParameter(cmd, "OperatorID", DbType.Guid, pOperatorId);
                                db.AddInParameter(cmd, "partitionid", DbType.Guid, partitionId);
                            }
                            else
                            {
                                db.AddInParameter(cmd, "OperatorID", DbType.String, pOperatorId.ToString());
                                db.AddInParameter(cmd, "partitionid", DbType.String, partitionId.ToString());
                            }
                            db.ExecuteNonQuery(cmd);
                        }
                    }
                }
                catch (Exception ex)
                {
                    errString = "Error Adding to Operator to Partition " + Environment.NewLine + GetFullErrorMessage(ex);
                    if (Log != null)
                        Log.ErrorFormat("AddRemoveOperatorToFromPartitionsByRole(pPartitionList, pPartitionRemoveList, pCompanyNumber, pOperatorId) Error: {0}", errString);

                    if (tran != null)
                    {
                        try
                        {
                            tran.Rollback();
                        }
                        catch (Exception ex2)
                        {
                            errString = "Rollback Error Adding to Operator to Partition " + Environment.NewLine + GetFullErrorMessage(ex2);
                            if (Log != null)
                                Log.ErrorFormat("AddRemoveOperatorToFromPartitionsByRole(pPartitionList, pPartitionRemoveList, pCompanyNumber, pOperatorId) Error: {0}", errString);
                        }
                    }
                }
                finally
                {
                    conn.Close();
                }
            }

            return string.IsNullOrEmpty(errString) ? linkErrString : errString;
        }

        //call this recursively to make sure all the operators above are updated properly
        public void AddPartitionToAllHierarchyOperator(int pCompanyNumber, Guid pOperatorId, Guid pRoleId)
        {
            try
            {
                var query = new QueryParamList();
                query.AddParam("OperatorID", DbType.Guid, pOperatorId);
                query.AddParam("RoleID", DbType.Guid, pRoleId);
                DataSet ds = GetDBQuery("getParentPartitionOperator", query);
                if (MiscUtils.GotData(ds))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // CheckNull hands back the column values as strings, so the ids stay
                        // strings until Guid.Parse below. A value that does not parse throws and
                        // abandons the remaining rows of this level.
                        var operatorId = MiscUtils.CheckNull("OperatorID", dr);
                        var roleId = MiscUtils.CheckNull("RoleID", dr);
                        var isPrimaryPartition = MiscUtils.CheckBooleanNull("IsPrimaryPartition", dr);
                        // The same QueryParamList is cleared and refilled. The parent query has
                        // already run, so its rows in ds are unaffected.
                        query.Clear();
                        query.AddParam("RoleID", DbType.Guid, pRoleId);
                        // Partitions are looked up for pRoleId, not for the row's RoleID, so every
                        // level copies the partitions of the role passed to the first call.
                        DataSet ds2 = GetDBQuery("getRolePartitionsByRoleId", query);
                        if (MiscUtils.GotData(ds2))
                        {
                            foreach (DataRow row in ds2.Tables[0].Rows)
                            {
                                var partitionId = MiscUtils.CheckNull("PartitionID", row);
                                Database db = GetLiveConfigDb(pCompanyNumber);

                                if (!RoleForPartitionExists(Guid.Parse(partitionId), Guid.Parse(roleId), pCompanyNumber))
                                {
                                    // Rows created by this walk always get Restriction 0. The
                                    // insert helpers swallow their own errors, so a failed insert
                                    // here does not stop the loop.
                                    InsertRolePartitions(db, partitionId, roleId, 0);
                                }
                                if (!PartitionExists(Guid.Parse(partitionId), Guid.Parse(operatorId), pCompanyNumber))
                                {
                                    // The parent operator's existing IsPrimaryPartition value is
                                    // copied onto each new row. No primary-count repair follows,
                                    // so several rows of one operator can carry the flag.
                                    InsertOperatorPartitions(db, partitionId, operatorId, isPrimaryPartition, 0);
                                }
                            }
                            // Each level of the hierarchy adds one call to the stack and issues
                            // its own queries.
                            AddPartitionToAllHierarchyOperator(pCompanyNumber, Guid.Parse(operatorId), pRoleId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in a deeper call is caught and logged there, so the calling level
                // carries on with its next row. Callers get no error value.
                if (Log != null)
                    Log.ErrorFormat("AddPartitionToAllHierarchyOperator Error: {0}", ex);
            }
        }


        /// <summary>
        /// Writes one OperatorPartitions row with LastUpdated from the database clock. Both ids are
        /// bound as strings on every database, and only Restriction changes type between the
        /// branches. Failures are logged and swallowed, so the caller cannot tell whether the row
        /// was written.
        /// </summary>
        private void InsertOperatorPartitions(Database db, string partitionId, string operatorId, bool isPrimaryPartition, int restriction)
        {
            try
            {
                var insertSql = new StringBuilder();
                insertSql.Append("INSERT INTO OperatorPartitions (PartitionID, OperatorID,IsPrimaryPartition,Restriction,LastUpdated) VALUES (");
                insertSql.Append(DbNeutralParm("PartitionID"));
                insertSql.Append("," + DbNeutralParm("OperatorID"));
                insertSql.Append("," + DbNeutralParm("IsPrimaryPartition"));
                insertSql.Append("," + DbNeutralParm("Restriction"));
                if (db is SqlDatabase)
                    insertSql.Append(",GetUtcDate())");
                else
                    insertSql.Append(",ca_fn_GetUtcDate())");

                var cmd = db.GetSqlStringCommand(insertSql.ToString());
                if (db is SqlDatabase)
                {
                    db.AddInParameter(cmd, "PartitionID", DbType.String, partitionId);
                    db.AddInParameter(cmd, "OperatorID", DbType.String, operatorId);
                    db.AddInParameter(cmd, "Restriction", DbType.Int32, restriction);
                }
                else
                {
                    db.AddInParameter(cmd, "PartitionID", DbType.String, partitionId);
                    db.AddInParameter(cmd, "OperatorID", DbType.String, operatorId);
                    db.AddInParameter(cmd, "Restriction", DbType.String, restriction.ToString());
                }
                db.AddInParameter(cmd, "IsPrimaryPartition", DbType.Boolean, isPrimaryPartition);
                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("InsertOperatorPartitions Error: {0}", ex);
            }  
        }

        /// <summary>
        /// Writes one RolePartitions row in the same way as InsertOperatorPartitions: string ids,
        /// Restriction typed by database, LastUpdated from the database clock. Errors are logged
        /// and not passed on.
        /// </summary>
        private void InsertRolePartitions(Database db, string partitionId, string roleId, int restriction)
        {
            try
            {
                var insertSql = new StringBuilder();
                insertSql.Append("INSERT INTO RolePartitions (PartitionID,RoleID,Restriction,LastUpdated) VALUES (");
                insertSql.Append(DbNeutralParm("PartitionID"));
                insertSql.Append("," + DbNeutralParm("RoleID"));
                insertSql.Append("," + DbNeutralParm("Restriction"));
                if (db is SqlDatabase)
                    insertSql.Append(",GetUtcDate())");
                else
                    insertSql.Append(",ca_fn_GetUtcDate())");

                var cmd = db.GetSqlStringCommand(insertSql.ToString());
                if (db is SqlDatabase)
                {
                    db.AddInParameter(cmd, "PartitionID", DbType.String, partitionId);
                    db.AddInParameter(cmd, "RoleID", DbType.String, roleId);
                    db.AddInParameter(cmd, "Restriction", DbType.Int32, restriction);
                }
                else
                {
                    db.AddInParameter(cmd, "PartitionID", DbType.String, partitionId);
                    db.AddInParameter(cmd, "RoleID", DbType.String, roleId);
                    db.AddInParameter(cmd, "Restriction", DbType.String, restriction.ToString());
                }
                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("InsertRolePartitions Error: {0}", ex);
            }
        }

        /// <summary>
        /// Passes null for pCheckedPartitionIDs, so the targets come from pPartitionId or, when
        /// that is Guid.Empty, from GetPartitionIdList for pCurrentOperator.
        /// </summary>
        public string AddToPartition(Guid pPartitionId, QueryParamList pcaObjectIdList, Guid pCurrentOperator, int pCompanyNumber)
        {
            return AddToPartition(pPartitionId, pcaObjectIdList, pCurrentOperator, pCompanyNumber, null);
        }
        /// <summary>
        /// Links every Guid-typed object in pcaObjectIdList to each target partition. Parameters of
        /// other types are ignored. The return value holds the last error, or null.
        /// </summary>
        public string AddToPartition(Guid pPartitionId, QueryParamList pcaObjectIdList, Guid pCurrentOperator, int pCompanyNumber, List<Guid> pCheckedPartitionIDs)
        {
            string errString = null;
            
            try
            {
                Database db;
                var sql = new StringBuilder();
                // The INSERT text is built once, and a fresh command is created from it for every
                // pairing of partition and object.
                sql.Append("INSERT INTO DevicePartitions ( PartitionID, caObjectID)VALUES(");
                sql.Append(DbNeutralParm("PartitionID"));
                sql.Append("," + DbNeutralParm("caObjectID"));
                sql.Append(")");

                DbCommand cmd;
                foreach (QueryParamObj qp in pcaObjectIdList)
                {
                    if (qp.DBType.Equals(DbType.Guid))
                    {
                        var partitionIds = new ArrayList();
                        // The targets are rebuilt for each Guid parameter. A checked list of three
                        // ids uses those three and ignores pPartitionId. A null or empty list with
                        // pPartitionId set uses that single id. With pPartitionId equal to
                        // Guid.Empty, the ids come from GetPartitionIdList.
                        if (pCheckedPartitionIDs == null || (pCheckedPartitionIDs != null && pCheckedPartitionIDs.Count <= 0))
                        {
                            if (pPartitionId.Equals(Guid.Empty))
                            {
                                partitionIds = GetPartitionIdList(pCompanyNumber, pCurrentOperator);
                            }
                            else
                            {
                                partitionIds = new ArrayList();
                                partitionIds.Add(pPartitionId);
                            }
                        }
                        else
                        {
                            partitionIds = new ArrayList();
                            foreach (Guid crtPartitionid in pCheckedPartitionIDs)
                                partitionIds.Add(crtPartitionid);
                        }

                        db = GetLiveConfigDb(pCompanyNumber);
                        foreach (Object partitionId in partitionIds)
                        {
                            cmd = db.GetSqlStringCommand(sql.ToString());
                            // ParamValue is converted through its string form with GuidConverter.
                            // Text that is not a Guid throws to the outer catch, which ends the
                            // work on every remaining object and partition.
                            var caObjectId = (Guid)new GuidConverter().ConvertFromString(qp.ParamValue.ToString());
                            if (db is SqlDatabase)
                            {
                                // partitionId is an object from the ArrayList. The SQL Server
                                // branch binds it as it is, and the other branch binds its string
                                // form.
                                db.AddInParameter(cmd, "PartitionID", DbType.Guid, partitionId);
                                db.AddInParameter(cmd, "caObjectID", DbType.Guid, caObjectId);
                            }
                            else
                            {
                                db.AddInParameter(cmd, "PartitionID", DbType.String, partitionId.ToString());
                                db.AddInParameter(cmd, "caObjectID", DbType.String, caObjectId.ToString());
                            }

                            // The insert runs only when CheckPartitionInfo returns false for this
                            // operator, partition and object. With two Guid parameters and three
                            // target partitions, up to six inserts are attempted.
                            if (!CheckPartitionInfo(pCurrentOperator, (Guid)new GuidConverter().ConvertFromString(partitionId.ToString()),
                                                    caObjectId, pCompanyNumber, false))
                            {
                                try
                                {
                                    // A failing insert is caught here and overwrites errString
                                    // without being logged. The loop then moves on to the next
                                    // partition, so one bad row does not stop the rest.
                                    db.ExecuteNonQuery(cmd);
                                }
                                catch (Exception ex)
                                {
                                    errString = "Error Adding to Operator Partition Table " + Environment.NewLine + GetFullErrorMessage(ex);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the insert loop are logged and returned as well.
                errString = "Error Adding to Partition " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("AddToPartition() Error: {0}", ex);
            }
                return errString;
            }

            /// <summary>
            /// Looks up the caObjectId of the panel whose pnlNo equals pPnlNo through
            /// GetScalarGuid. Failures come back through pErrString, and the returned Guid is
            /// whatever GetScalarGuid yields.
            /// </summary>
            public Guid GetPanelGuid(int pCompanyNumber, int pPnlNo, ref string pErrString)
            {
                var strSQL = new StringBuilder();
                strSQL.Append(" select caObjectId from panel where pnlNo = ");
                strSQL.Append(DbNeutralParm("pnlNo"));

                var query = new QueryParamList();
                query.AddParam("pnlno", System.Data.DbType.Int32, pPnlNo);

            return GetScalarGuid(pCompanyNumber, strSQL.ToString(), query, ref pErrString); 
        }
    }
}
