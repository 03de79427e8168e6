// Plain stand-in for the RedGate SQL Compare engine (RedGate.SQLCompare.Engine, .Deployment, .ReadFromBackup,
// .Model, RedGate.Legacy.ProgressTasks), which no registry serves. Only the members that 015 and 016 call.
// What it does for real: registering a live database connects to it over System.Data.SqlClient and reads its
// catalogue (sys.objects, INFORMATION_SCHEMA.COLUMNS); a schema snapshot (.snp) is read as a plain T-SQL schema
// script (the product's own snapshot format is not served): each CREATE TABLE / VIEW / FUNCTION / PROCEDURE / INDEX
// statement is one object (the script is cut before each CREATE that starts a line), parsed with ScriptDom. A comparison finds what the live database lacks (objects, and
// columns of its existing tables); the work turns each selected difference into one batch (the object's CREATE,
// or ALTER TABLE ... ADD for a column), and an execution block's batches run over SqlClient. What it leaves out:
// objects that differ only in their text, and objects the snapshot lacks, are left as they are in the live database.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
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

    /// <summary>The kinds of schema object a snapshot holds, in the order a deployment creates them.</summary>
    public enum ObjectKind { Table, Column, Index, Function, View, Procedure }

    /// <summary>One object of a snapshot: its name, kind and CREATE statement; a table also has its column definitions.</summary>
    public class SchemaObject
    {
        public ObjectKind Kind { get; set; }
        public string Name { get; set; }
        /// <summary>For an index, the table it belongs to.</summary>
        public string Table { get; set; }
        public string Script { get; set; }
        public List<KeyValuePair<string, string>> Columns { get; } = new List<KeyValuePair<string, string>>();
    }

    public class Database : IDisposable
    {
        private static readonly StringComparer NameComparer = StringComparer.OrdinalIgnoreCase;

        public StatusEventHandler Status { get; set; }
        public Dictionary<string, StoredProcedure> StoredProcedures { get; } = new Dictionary<string, StoredProcedure>(NameComparer);

        /// <summary>The snapshot's objects in script order (empty for a live database).</summary>
        public List<SchemaObject> Objects { get; } = new List<SchemaObject>();

        /// <summary>A live database's objects by name (tables, views, functions, procedures).</summary>
        private readonly HashSet<string> liveObjects = new HashSet<string>(NameComparer);

        /// <summary>A live database's columns, as "table.column".</summary>
        private readonly HashSet<string> liveColumns = new HashSet<string>(NameComparer);

        /// <summary>Reads a live database's catalogue: its objects and the columns of its tables.</summary>
        public void Register(ConnectionProperties connection, Options options, StatusEventHandler status = null)
        {
            StatusEventHandler report = status ?? Status;
            report?.Invoke(this, new StatusEventArgs("Registering " + connection.DatabaseName + " on " + connection.ServerName, 0));
            using (var sql = new SqlConnection(ConnectionProperties.ConnectionString(connection.ServerName, connection.DatabaseName,
                connection.IntegratedSecurity, connection.UserName, connection.Password)))
            {
                sql.Open();
                using (var command = new SqlCommand("SELECT name FROM sys.objects WHERE type IN ('U', 'V', 'P', 'FN', 'IF', 'TF')", sql))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read()) liveObjects.Add(reader.GetString(0));
                using (var command = new SqlCommand("SELECT TABLE_NAME, COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS", sql))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read()) liveColumns.Add(reader.GetString(0) + "." + reader.GetString(1));
            }
            report?.Invoke(this, new StatusEventArgs("Registered " + connection.DatabaseName, 100));
        }

        /// <summary>Reads a snapshot: a T-SQL script of CREATE statements, one object each.</summary>
        public void LoadFromDisk(string path, StatusEventHandler status)
        {
            (status ?? Status)?.Invoke(this, new StatusEventArgs("Reading snapshot " + Path.GetFileName(path), 0));
            string text = File.ReadAllText(path);
            // A CREATE VIEW / FUNCTION / PROCEDURE has to stand alone in its batch: the script is cut before each CREATE
            // that starts a line (and at GO lines), and each piece is parsed as one batch.
            var starts = SnapshotPiece.Matches(text).Cast<Match>().Select(m => m.Index).Where(i => i > 0).ToList();
            starts.Insert(0, 0);
            for (int n = 0; n < starts.Count; n++)
            {
                int start = starts[n], end = n + 1 < starts.Count ? starts[n + 1] : text.Length;
                string piece = GoLine.Replace(text.Substring(start, end - start), "");
                var parser = new TSql160Parser(true);
                var script = (TSqlScript)parser.Parse(new StringReader(piece), out IList<ParseError> errors);
                if (errors.Count > 0)
                    throw new InvalidDataException(string.Format("{0}({1},{2}): {3}", path, LineOf(text, start) + errors[0].Line - 1, errors[0].Column, errors[0].Message));
                foreach (TSqlStatement statement in script.Batches.SelectMany(b => b.Statements))
                    AddObject(path, piece, statement, LineOf(text, start) + statement.StartLine - 1);
            }
            (status ?? Status)?.Invoke(this, new StatusEventArgs("Read " + Objects.Count + " objects", 100));
        }

        private static readonly Regex SnapshotPiece = new Regex(@"^(CREATE\s|GO\s*$)", RegexOptions.Multiline | RegexOptions.IgnoreCase);
        private static readonly Regex GoLine = new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

        private static int LineOf(string text, int offset) => text.Take(offset).Count(c => c == '\n') + 1;

        private void AddObject(string path, string text, TSqlStatement statement, int line)
        {
            string source = text.Substring(statement.StartOffset, statement.FragmentLength);
            switch (statement)
            {
                case CreateTableStatement table:
                    var created = new SchemaObject { Kind = ObjectKind.Table, Name = table.SchemaObjectName.BaseIdentifier.Value, Script = source };
                    foreach (ColumnDefinition column in table.Definition.ColumnDefinitions)
                        created.Columns.Add(new KeyValuePair<string, string>(column.ColumnIdentifier.Value,
                            text.Substring(column.StartOffset, column.FragmentLength)));
                    Objects.Add(created);
                    break;
                case CreateIndexStatement index:
                    Objects.Add(new SchemaObject { Kind = ObjectKind.Index, Name = index.Name.Value, Table = index.OnName.BaseIdentifier.Value, Script = source });
                    break;
                case FunctionStatementBody function:
                    Objects.Add(new SchemaObject { Kind = ObjectKind.Function, Name = function.Name.BaseIdentifier.Value, Script = source });
                    break;
                case ViewStatementBody view:
                    Objects.Add(new SchemaObject { Kind = ObjectKind.View, Name = view.SchemaObjectName.BaseIdentifier.Value, Script = source });
                    break;
                case ProcedureStatementBody procedure:
                    string name = procedure.ProcedureReference.Name.BaseIdentifier.Value;
                    Objects.Add(new SchemaObject { Kind = ObjectKind.Procedure, Name = name, Script = source });
                    StoredProcedures["[dbo].[" + name + "]"] = new StoredProcedure { Text = text.Substring(procedure.StatementList.StartOffset, procedure.StatementList.FragmentLength) };
                    break;
                default:
                    throw new InvalidDataException(path + "(" + line + "): a snapshot holds only CREATE TABLE, INDEX, FUNCTION, VIEW and PROCEDURE statements, not "
                        + statement.GetType().Name);
            }
        }

        /// <summary>What the other (live) database lacks of this snapshot: objects, and columns of the tables it has.</summary>
        public Differences CompareWith(Database other, Options options, StatusEventHandler status, object comparer)
        {
            var differences = new Differences();
            var newTables = new HashSet<string>(NameComparer);
            foreach (SchemaObject item in Objects)
            {
                switch (item.Kind)
                {
                    case ObjectKind.Table:
                        if (!other.liveObjects.Contains(item.Name))
                        {
                            newTables.Add(item.Name);
                            differences.Add(new Difference(item.Kind, item.Name, item.Script));
                        }
                        else
                            foreach (var column in item.Columns.Where(c => !other.liveColumns.Contains(item.Name + "." + c.Key)))
                                differences.Add(new Difference(ObjectKind.Column, item.Name + "." + column.Key,
                                    "ALTER TABLE [dbo].[" + item.Name + "] ADD " + column.Value));
                        break;
                    case ObjectKind.Index:
                        if (newTables.Contains(item.Table))
                            differences.Add(new Difference(item.Kind, item.Name, item.Script));
                        break;
                    default:
                        if (!other.liveObjects.Contains(item.Name))
                            differences.Add(new Difference(item.Kind, item.Name, item.Script));
                        break;
                }
            }
            status?.Invoke(this, new StatusEventArgs(differences.Count + " differences", 100));
            return differences;
        }

        public void Dispose() { }
    }

    public class Difference
    {
        public Difference() { }

        internal Difference(ObjectKind kind, string name, string script) { Kind = kind; Name = name; Script = script; }

        public bool Selected { get; set; }
        public ObjectKind Kind { get; }
        public string Name { get; }
        /// <summary>The batch that makes the live database have it.</summary>
        public string Script { get; }
    }

    public class Differences : List<Difference> { }
}

namespace RedGate.SQLCompare.Engine.Model
{
    /// <summary>A procedure of a snapshot: Text is its body, the statements after AS.</summary>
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

    /// <summary>Builds the script that deploys the selected differences: one batch an object, tables first.</summary>
    public class Work
    {
        private readonly string isolationLevel;
        public Work(string transactionIsolationLevel) { isolationLevel = transactionIsolationLevel; }
        public StatusEventHandler Status { get; set; }
        public ExecutionBlock ExecutionBlock { get; } = new ExecutionBlock();

        public void BuildFromDifferences(Differences differences, Options options, bool runOnTwoConnections)
        {
            // A stable sort by kind keeps the snapshot's order within each kind.
            foreach (Difference difference in differences.Where(d => d.Selected).Select((d, i) => new { d, i })
                         .OrderBy(x => x.d.Kind).ThenBy(x => x.i).Select(x => x.d))
                ExecutionBlock.AddBatch(difference.Script);
            Status?.Invoke(this, new StatusEventArgs(ExecutionBlock.Batches.Count + " batches to run", -1));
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
