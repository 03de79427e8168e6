// Plain stand-in for the RedGate SQL Compare engine (RedGate.SQLCompare.Engine, .Deployment, .ReadFromBackup,
// .Model, RedGate.Legacy.ProgressTasks), which no registry serves. Only the members that 015 and 016 call.
// What it does for real: registering a live database connects to it over System.Data.SqlClient, and an
// execution block's batches run there. What it leaves out: schema snapshots (.snp) are a format of the
// product and are not read, and no schema model is built, so a comparison finds no differences.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using RedGate.Legacy.ProgressTasks;
using RedGate.SQLCompare.Engine.Model;

namespace RedGate.Legacy.ProgressTasks
{
    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(string message, int percentage) { Message = message; Percentage = percentage; }
        public string Message { get; }
        /// <summary>-1 when the step has no percentage.</summary>
        public int Percentage { get; }
    }

    public delegate void StatusEventHandler(object sender, StatusEventArgs e);
}

namespace RedGate.SQLCompare.Engine
{
    [Flags]
    public enum Options { None = 0, Default = 1 }

    public class ConnectionProperties
    {
        public ConnectionProperties(string serverName, string databaseName) { ServerName = serverName; DatabaseName = databaseName; IntegratedSecurity = true; }
        public ConnectionProperties(string serverName, string databaseName, string userName, string password) : this(serverName, databaseName)
        { UserName = userName; Password = password; IntegratedSecurity = false; }

        public string ServerName { get; }
        public string DatabaseName { get; }
        public string UserName { get; }
        public string Password { get; }
        public bool IntegratedSecurity { get; }

        internal static string ConnectionString(string server, string database, bool integrated, string user, string password)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = database, IntegratedSecurity = integrated };
            if (!integrated) { builder.UserID = user; builder.Password = password; }
            return builder.ConnectionString;
        }
    }

    public class Database : IDisposable
    {
        public StatusEventHandler Status { get; set; }
        public Dictionary<string, StoredProcedure> StoredProcedures { get; } = new Dictionary<string, StoredProcedure>();

        /// <summary>Reads a live database: here, checks that it can be reached.</summary>
        public void Register(ConnectionProperties connection, Options options, StatusEventHandler status = null)
        {
            StatusEventHandler report = status ?? Status;
            report?.Invoke(this, new StatusEventArgs("Registering " + connection.DatabaseName + " on " + connection.ServerName, 0));
            using (var sql = new SqlConnection(ConnectionProperties.ConnectionString(connection.ServerName, connection.DatabaseName,
                connection.IntegratedSecurity, connection.UserName, connection.Password)))
                sql.Open();
            report?.Invoke(this, new StatusEventArgs("Registered " + connection.DatabaseName, 100));
        }

        public void LoadFromDisk(string path, StatusEventHandler status)
            => throw new NotSupportedException("Schema snapshots are not read by this stand-in: " + path);

        public Differences CompareWith(Database other, Options options, StatusEventHandler status, object comparer) => new Differences();

        public void Dispose() { }
    }

    public class Difference
    {
        public bool Selected { get; set; }
    }

    public class Differences : List<Difference> { }
}

namespace RedGate.SQLCompare.Engine.Model
{
    public class StoredProcedure
    {
        public string Text { get; set; }
    }
}

namespace RedGate.SQLCompare.Engine.ReadFromBackup
{
    public class SQLBackupReaderLoadException : Exception
    {
        public SQLBackupReaderLoadException(string message) : base(message) { }
    }
}

namespace RedGate.SQLCompare.Engine.Deployment
{
    public interface IExecutionBlock : IDisposable
    {
        IList<string> Batches { get; }
    }

    /// <summary>SQL batches to run in order.</summary>
    public class ExecutionBlock : IExecutionBlock
    {
        public IList<string> Batches { get; } = new List<string>();
        public void AddBatch(string sql) => Batches.Add(sql);
        public void Dispose() { }
    }

    /// <summary>Builds the script that deploys the selected differences (none, in this stand-in).</summary>
    public class Work
    {
        private readonly string isolationLevel;
        public Work(string transactionIsolationLevel) { isolationLevel = transactionIsolationLevel; }
        public StatusEventHandler Status { get; set; }
        public ExecutionBlock ExecutionBlock { get; } = new ExecutionBlock();

        public void BuildFromDifferences(Differences differences, Options options, bool runOnTwoConnections)
        {
            if (differences.Exists(d => d.Selected))
                throw new NotSupportedException("This stand-in builds no deployment script.");
        }
    }

    /// <summary>Runs an execution block's batches against a database over SqlClient.</summary>
    public class BlockExecutor
    {
        public void ExecuteBlock(IExecutionBlock block, string server, string database, bool integratedSecurity, string user, string password)
        {
            using (var connection = new SqlConnection(ConnectionProperties.ConnectionString(server, database, integratedSecurity, user, password)))
            {
                connection.Open();
                foreach (string batch in block.Batches)
                    using (var command = new SqlCommand(batch, connection) { CommandTimeout = 0 })
                        command.ExecuteNonQuery();
            }
        }
    }
}
