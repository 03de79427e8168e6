// Stand-in for Enterprise Library's Data Access block: Microsoft.Practices.EnterpriseLibrary.Data.Database.
// A working replacement handing every call on to ADO.NET (DbProviderFactory); only the members the code calls.
using System;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public enum UpdateBehavior { Standard, Continue, Transactional }

    public abstract class Database
    {
        private readonly string connectionString;
        private readonly DbProviderFactory factory;

        protected Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            if (string.IsNullOrEmpty(connectionString)) throw new ArgumentException("connectionString");
            this.connectionString = connectionString;
            factory = dbProviderFactory ?? throw new ArgumentNullException(nameof(dbProviderFactory));
        }

        public string ConnectionString => connectionString;
        public DbProviderFactory DbProviderFactory => factory;

        /// <summary>The connection string less its user id and password, for logs.</summary>
        public string ConnectionStringWithoutCredentials
        {
            get
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                foreach (string key in new[] { "user id", "uid", "user", "password", "pwd" })
                    builder.Remove(key);
                return builder.ConnectionString;
            }
        }

        public virtual DbConnection CreateConnection()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        public DbCommand GetSqlStringCommand(string query) => CreateCommand(CommandType.Text, query);
        public DbCommand GetStoredProcCommand(string storedProcedureName) => CreateCommand(CommandType.StoredProcedure, storedProcedureName);

        private DbCommand CreateCommand(CommandType type, string text)
        {
            if (string.IsNullOrEmpty(text)) throw new ArgumentException("command text");
            DbCommand command = factory.CreateCommand();
            command.CommandType = type;
            command.CommandText = text;
            return command;
        }

        public DbDataAdapter GetDataAdapter() => factory.CreateDataAdapter();

        /// <summary>The provider's form of a parameter name (prefix added where the provider needs one).</summary>
        public virtual string BuildParameterName(string name) => name;

        public virtual void AddParameter(DbCommand command, string name, DbType dbType, int size, ParameterDirection direction,
            bool nullable, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = BuildParameterName(name);
            parameter.DbType = dbType;
            parameter.Size = size;
            parameter.Direction = direction;
            parameter.SourceColumn = sourceColumn ?? string.Empty;
            parameter.SourceVersion = sourceVersion;
            parameter.Value = value ?? DBNull.Value;
            if (parameter is IDbDataParameter data) { data.Precision = precision; data.Scale = scale; }
            command.Parameters.Add(parameter);
        }

        public void AddParameter(DbCommand command, string name, DbType dbType, ParameterDirection direction,
            string sourceColumn, DataRowVersion sourceVersion, object value)
            => AddParameter(command, name, dbType, 0, direction, false, 0, 0, sourceColumn, sourceVersion, value);

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
            => AddParameter(command, name, dbType, ParameterDirection.Input, string.Empty, DataRowVersion.Default, value);

        public void AddInParameter(DbCommand command, string name, DbType dbType, string sourceColumn, DataRowVersion sourceVersion)
            => AddParameter(command, name, dbType, 0, ParameterDirection.Input, true, 0, 0, sourceColumn, sourceVersion, null);

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
            => AddParameter(command, name, dbType, size, ParameterDirection.Output, true, 0, 0, string.Empty, DataRowVersion.Default, DBNull.Value);

        public virtual object GetParameterValue(DbCommand command, string name) => command.Parameters[BuildParameterName(name)].Value;

        public virtual void SetParameterValue(DbCommand command, string parameterName, object value)
            => command.Parameters[BuildParameterName(parameterName)].Value = value ?? DBNull.Value;

        // ---- running commands: on a fresh connection, or inside the caller's transaction ----

        private DbConnection Open(DbCommand command, DbTransaction transaction)
        {
            if (transaction != null)
            {
                command.Connection = transaction.Connection;
                command.Transaction = transaction;
                return null;
            }
            DbConnection connection = CreateConnection();
            connection.Open();
            command.Connection = connection;
            return connection;
        }

        private T Run<T>(DbCommand command, DbTransaction transaction, Func<T> work)
        {
            DbConnection own = Open(command, transaction);
            try { return work(); }
            finally { if (own != null) { own.Dispose(); command.Connection = null; } }
        }

        public virtual int ExecuteNonQuery(DbCommand command) => ExecuteNonQuery(command, null);
        public virtual int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
            => Run(command, transaction, command.ExecuteNonQuery);

        public virtual object ExecuteScalar(DbCommand command) => ExecuteScalar(command, null);
        public virtual object ExecuteScalar(DbCommand command, DbTransaction transaction)
            => Run(command, transaction, command.ExecuteScalar);

        /// <summary>Without a transaction the reader owns its connection and closes it when disposed.</summary>
        public virtual IDataReader ExecuteReader(DbCommand command) => ExecuteReader(command, null);
        public virtual IDataReader ExecuteReader(DbCommand command, DbTransaction transaction)
        {
            DbConnection own = Open(command, transaction);
            try { return command.ExecuteReader(own != null ? CommandBehavior.CloseConnection : CommandBehavior.Default); }
            catch { own?.Dispose(); throw; }
        }

        public virtual DataSet ExecuteDataSet(DbCommand command) => ExecuteDataSet(command, null);
        public virtual DataSet ExecuteDataSet(DbCommand command, DbTransaction transaction)
        {
            var dataSet = new DataSet();
            LoadDataSet(command, dataSet, new[] { "Table" }, transaction);
            return dataSet;
        }

        public virtual void LoadDataSet(DbCommand command, DataSet dataSet, string tableName) => LoadDataSet(command, dataSet, new[] { tableName }, null);
        public virtual void LoadDataSet(DbCommand command, DataSet dataSet, string tableName, DbTransaction transaction) => LoadDataSet(command, dataSet, new[] { tableName }, transaction);
        public virtual void LoadDataSet(DbCommand command, DataSet dataSet, string[] tableNames) => LoadDataSet(command, dataSet, tableNames, null);

        /// <summary>Fills the result sets of the command into the named tables, in order.</summary>
        public virtual void LoadDataSet(DbCommand command, DataSet dataSet, string[] tableNames, DbTransaction transaction)
        {
            if (dataSet == null) throw new ArgumentNullException(nameof(dataSet));
            if (tableNames == null || tableNames.Length == 0) throw new ArgumentException("tableNames");
            Run(command, transaction, () =>
            {
                using (DbDataAdapter adapter = GetDataAdapter())
                {
                    adapter.SelectCommand = command;
                    for (int i = 0; i < tableNames.Length; i++)
                        adapter.TableMappings.Add(i == 0 ? "Table" : "Table" + i, tableNames[i]);
                    return adapter.Fill(dataSet);
                }
            });
        }

        public int UpdateDataSet(DataSet dataSet, string tableName, DbCommand insertCommand, DbCommand updateCommand,
            DbCommand deleteCommand, DbTransaction transaction)
        {
            DbConnection own = null;
            DbCommand[] commands = { insertCommand, updateCommand, deleteCommand };
            if (transaction == null) { own = CreateConnection(); own.Open(); }
            try
            {
                foreach (DbCommand c in commands)
                    if (c != null) { c.Connection = own ?? transaction.Connection; c.Transaction = transaction; }
                using (DbDataAdapter adapter = GetDataAdapter())
                {
                    adapter.InsertCommand = insertCommand;
                    adapter.UpdateCommand = updateCommand;
                    adapter.DeleteCommand = deleteCommand;
                    return adapter.Update(dataSet.Tables[tableName]);
                }
            }
            finally { own?.Dispose(); }
        }

        public int UpdateDataSet(DataSet dataSet, string tableName, DbCommand insertCommand, DbCommand updateCommand,
            DbCommand deleteCommand, UpdateBehavior updateBehavior)
        {
            if (updateBehavior != UpdateBehavior.Transactional)
                return UpdateDataSet(dataSet, tableName, insertCommand, updateCommand, deleteCommand, (DbTransaction)null);
            using (DbConnection connection = CreateConnection())
            {
                connection.Open();
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    int rows = UpdateDataSet(dataSet, tableName, insertCommand, updateCommand, deleteCommand, transaction);
                    transaction.Commit();
                    return rows;
                }
            }
        }
    }
}
