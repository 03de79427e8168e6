// Part of the SQL Server stand-in (see ../Contract.cs): one client connection's state and the requests it runs.
// A request's T-SQL runs statement by statement (Interpreter.cs); each plain statement is rewritten (Rewriter.cs)
// and sent here to PostgreSQL, with the variables as parameters (strings as literals, so that PostgreSQL converts
// them where it would convert a literal, as SQL Server does), and its rows go back with SQL Server's names and types. Inside a transaction each statement runs under a savepoint, so that a failed statement is undone
// alone, as in SQL Server.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServer.Engine
{
    public sealed partial class Session : IDisposable
    {
        private readonly Server server;
        private readonly NpgsqlConnection connection;
        private readonly string login;
        private string schema;
        private int tranCount;
        private bool noCount;
        private bool xactAbort;
        private long rowCount;
        private int lastError;
        private volatile NpgsqlCommand running;
        private volatile bool cancelled;
        private IResultSink sink;

        internal Session(Server server, NpgsqlConnection connection, string database, string schema, string login)
        {
            this.server = server;
            this.connection = connection;
            this.login = login;
            Database = database;
            this.schema = schema;
            Raw("SET search_path = public, ss; SET DateStyle = 'ISO, MDY'");
            try { Raw("SET TimeZone = " + Rewriter.Literal(LocalZone())); } catch (PostgresException) { }
        }

        private static string LocalZone()
        {
            TimeSpan offset = TimeZoneInfo.Local.BaseUtcOffset;
            string id = TimeZoneInfo.Local.Id;
            if (!string.IsNullOrEmpty(id) && id.Contains("/")) return id;
            return "UTC" + (offset < TimeSpan.Zero ? "+" : "-") + offset.Duration().ToString(@"hh\:mm");
        }

        public string Database { get; private set; }

        public bool InTransaction => tranCount > 0;

        /// <summary>A SQL batch request.</summary>
        public void ExecuteBatch(string sql, IResultSink sink) => ExecuteSql(sql, new List<Parameter>(), sink);

        /// <summary>sp_executesql: the statement with its named parameters.</summary>
        public void ExecuteSql(string sql, IList<Parameter> parameters, IResultSink sink)
        {
            Request(sink, () =>
            {
                Frame frame = NewFrame(null);
                foreach (Parameter p in parameters)
                    frame.Vars[p.Name.StartsWith("@") ? p.Name : "@" + p.Name] = new Variable(TypeOf(p), p.Value);
                try
                {
                    RunBatch(sql, frame);
                }
                finally
                {
                    EndFrame(frame);
                }
                foreach (Parameter p in parameters.Where(p => p.IsOutput))
                    sink.OutputParameter(Output(p, frame.Vars[p.Name.StartsWith("@") ? p.Name : "@" + p.Name].Value));
            });
        }

        /// <summary>An RPC request for a procedure by name, with its parameters in order.</summary>
        public void ExecuteProcedure(string name, IList<Parameter> parameters, IResultSink sink)
        {
            Request(sink, () =>
            {
                Frame frame = NewFrame(null);
                var args = parameters.Select(p => new Argument { Name = string.IsNullOrEmpty(p.Name) ? null : p.Name, Value = p.Value, Type = TypeOf(p), IsOutput = p.IsOutput }).ToList();
                int status = 0;
                try
                {
                    status = CallByName(name, args, frame);
                }
                catch (SqlError e)
                {
                    Report(e, frame);
                }
                finally
                {
                    EndFrame(frame);
                }
                for (int i = 0; i < parameters.Count; i++)
                    if (parameters[i].IsOutput) sink.OutputParameter(Output(parameters[i], args[i].Value));
                sink.ReturnStatus(status);
            });
        }

        private static SqlType TypeOf(Parameter p) => SqlType.Of(p.Type, p.Size, p.Precision, p.Scale);

        private static Parameter Output(Parameter p, object value) => new Parameter
        {
            Name = p.Name, Type = p.Type, Size = p.Size, Precision = p.Precision, Scale = p.Scale, IsOutput = true,
            Value = TypeOf(p).Coerce(value) ?? DBNull.Value
        };

        private void Request(IResultSink sink, Action action)
        {
            this.sink = sink;
            cancelled = false;
            try
            {
                action();
            }
            catch (SqlError e)
            {
                Report(e, null);
            }
            catch (Exception e) when (!(e is OutOfMemoryException))
            {
                Report(Translate(e), null);
            }
            finally
            {
                this.sink = null;
            }
        }

        private void Report(SqlError e, Frame frame)
        {
            lastError = e.Number;
            sink?.Error(e.Number, e.Severity, e.State, e.Message, e.Procedure ?? frame?.Procedure ?? "", Math.Max(1, e.Line));
            if (tranCount > 0 && xactAbort) RollbackAll();
        }

        private SqlError Translate(Exception e)
        {
            if (e is SqlError s) return s;
            if (e is PostgresException p) return SqlError.From(p);
            if (cancelled || e is OperationCanceledException) return new SqlError(3617, 11, "The query was canceled.");
            return new SqlError(50000, 16, e.Message);
        }

        public void BeginTransaction() => Begin();

        public void Commit() => CommitOne(true);

        public void Rollback() => RollbackAll();

        private void Begin()
        {
            if (tranCount == 0) Raw("BEGIN");
            tranCount++;
        }

        private void CommitOne(bool all)
        {
            if (tranCount == 0) throw new SqlError(3902, 16, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount = all ? 0 : tranCount - 1;
            if (tranCount == 0) Raw("COMMIT");
        }

        private void RollbackAll()
        {
            if (tranCount == 0) return;
            tranCount = 0;
            try { Raw("ROLLBACK"); } catch (Exception) { }
        }

        /// <summary>An attention from the client, on another thread than the running request.</summary>
        public void Cancel()
        {
            cancelled = true;
            try { running?.Cancel(); } catch (Exception) { }
        }

        public void Dispose()
        {
            try { if (tranCount > 0) Raw("ROLLBACK"); } catch (Exception) { }
            connection.Dispose();
        }

        // ---- PostgreSQL

        internal void Raw(string sql)
        {
            using (var command = new NpgsqlCommand(sql, connection)) command.ExecuteNonQuery();
        }

        /// <summary>Runs one PostgreSQL statement under the statement's savepoint when in a transaction.</summary>
        private T Guarded<T>(Func<T> work)
        {
            if (cancelled) throw new SqlError(3617, 11, "The query was canceled.");
            if (tranCount == 0)
            {
                try { return work(); }
                catch (PostgresException e) { throw SqlError.From(e); }
            }
            Raw("SAVEPOINT ss_statement");
            try
            {
                T result = work();
                Raw("RELEASE SAVEPOINT ss_statement");
                return result;
            }
            catch (PostgresException e)
            {
                try { Raw("ROLLBACK TO SAVEPOINT ss_statement; RELEASE SAVEPOINT ss_statement"); } catch (Exception) { }
                throw SqlError.From(e);
            }
        }

        /// <summary>Statements without variables (DDL and the engine's own catalogue work).</summary>
        internal int Run(IEnumerable<string> statements) => Guarded(() =>
        {
            int n = 0;
            foreach (string sql in statements)
                using (var command = new NpgsqlCommand(sql, connection))
                {
                    if (Trace) Console.Error.WriteLine("[pg] " + sql);
                    running = command;
                    try { n += Math.Max(0, command.ExecuteNonQuery()); }
                    finally { running = null; }
                }
            return n;
        });

        /// <summary>A command for rewritten text: each variable's mark becomes a parameter, or a literal for strings.</summary>
        private NpgsqlCommand Command(string text, Rewriter rw, Frame frame)
        {
            var command = new NpgsqlCommand { Connection = connection };
            if (rw.Variables.Count == 0)
            {
                command.CommandText = text;
                if (Trace) Console.Error.WriteLine("[pg] " + text);
                return command;
            }
            var values = rw.Variables.Select(v => Value(v, frame)).ToList();
            var sb = new StringBuilder(text.Length + 16);
            var numbers = new Dictionary<int, int>();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c != Rewriter.Mark) { sb.Append(c); continue; }
                int end = text.IndexOf(Rewriter.Mark, i + 1);
                int index = int.Parse(text.Substring(i + 1, end - i - 1));
                i = end;
                Variable v = values[index];
                if (v.Type.IsString || v.Type.DbType == SqlDbType.Variant)
                {
                    object value = v.Type.DbType == SqlDbType.Variant ? v.Value : v.Type.Coerce(v.Value);
                    sb.Append(value == null ? "NULL" : value is string s ? Rewriter.Literal(s) : "CAST(" + Rewriter.Literal(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)) + " AS text)");
                    continue;
                }
                if (!numbers.TryGetValue(index, out int number))
                {
                    command.Parameters.Add(v.Type.Parameter(v.Value));
                    numbers[index] = number = command.Parameters.Count;
                }
                sb.Append('$').Append(number);
            }
            command.CommandText = sb.ToString();
            if (Trace) Console.Error.WriteLine("[pg] " + command.CommandText);
            return command;
        }

        /// <summary>With the environment variable SQLSERVER_TRACE set, each PostgreSQL statement is written to stderr.</summary>
        private static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSERVER_TRACE") != null;

        /// <summary>Runs a rewritten statement that gives no rows; returns the rows it touched.</summary>
        private long NonQuery(string text, Rewriter rw, Frame frame)
        {
            try
            {
                return Guarded(() =>
                {
                    using (NpgsqlCommand command = Command(text, rw, frame))
                    {
                        running = command;
                        try { return (long)command.ExecuteNonQuery(); }
                        finally { running = null; }
                    }
                });
            }
            catch (SqlError e) { throw e.Respelled(rw.Spelled); }
        }

        /// <summary>Runs a rewritten query; each row goes to the callback, with SQL Server's columns. Returns the row count.</summary>
        private long Query(string text, Rewriter rw, Frame frame, Action<IList<Column>> begin, Action<object[]> row)
        {
            try { return QueryRows(text, rw, frame, begin, row); }
            catch (SqlError e) { throw e.Respelled(rw.Spelled); }
        }

        private long QueryRows(string text, Rewriter rw, Frame frame, Action<IList<Column>> begin, Action<object[]> row) => Guarded(() =>
        {
            long n = 0;
            using (NpgsqlCommand command = Command(text, rw, frame))
            {
                running = command;
                try
                {
                    using (NpgsqlDataReader reader = command.ExecuteReader())
                    {
                        var types = new List<SqlType>();
                        IList<Column> columns = Columns(reader, rw, types, frame);
                        object[] first = Next(reader, types);
                        // A decimal of no declared scale (SUM, arithmetic) takes the first row's scale.
                        for (int i = 0; first != null && i < columns.Count; i++)
                            if (columns[i].Type == SqlDbType.Decimal && columns[i].Scale == 10 && first[i] is decimal d)
                                columns[i].Scale = (byte)((decimal.GetBits(d)[3] >> 16) & 0xFF);
                        begin?.Invoke(columns);
                        for (object[] values = first; values != null; values = Next(reader, types))
                        {
                            row(values);
                            n++;
                        }
                    }
                }
                finally { running = null; }
            }
            return n;
        });

        private static object[] Next(NpgsqlDataReader reader, List<SqlType> types)
        {
            if (!reader.Read()) return null;
            var values = new object[reader.FieldCount];
            reader.GetValues(values);
            for (int i = 0; i < values.Length; i++)
                values[i] = values[i] is DBNull ? DBNull.Value : types[i].Coerce(values[i]) ?? DBNull.Value;
            return values;
        }

        private IList<Column> Columns(NpgsqlDataReader reader, Rewriter rw, List<SqlType> types, Frame frame)
        {
            var result = new List<Column>();
            var schema = reader.GetColumnSchema();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                var field = schema[i];
                string pgName = reader.GetName(i);
                Server.ColumnInfo origin = field.TableOID != 0 && field.ColumnAttributeNumber.HasValue
                    ? server.Column(field.TableOID, field.ColumnAttributeNumber.Value) : null;
                string name;
                if (pgName.StartsWith(Rewriter.Unnamed)) name = "";
                else if (rw.Names.TryGetValue(pgName, out string spelled)) name = spelled;
                else if (origin != null && origin.Name.Equals(pgName, StringComparison.OrdinalIgnoreCase)) name = origin.Name;
                else if (rw.Spelled.TryGetValue(pgName, out spelled)) name = spelled;
                else name = rw.Relations.Select(r => server.Relation(r.Key, r.Value).TryGetValue(pgName, out string n) ? n : null).FirstOrDefault(n => n != null) ?? pgName;
                SqlType type = origin?.Type ?? (frame != null && rw.ResultVariables.TryGetValue(i, out string variable) && frame.Vars.TryGetValue(variable, out Variable v) ? v.Type : null)
                    ?? (rw.ResultTypes.TryGetValue(i, out SqlType declared) ? declared : null)
                    ?? SqlType.FromPostgres(field.DataTypeName?.Split('(')[0].Trim(), field.ColumnSize ?? -1, field.NumericPrecision ?? 0, field.NumericScale ?? 0);
                types.Add(type);
                result.Add(new Column
                {
                    Name = name, Type = type.DbType, Size = type.Size, Precision = type.Precision, Scale = type.Scale,
                    Nullable = origin?.Nullable ?? true, Identity = origin?.Identity ?? false
                });
            }
            return result;
        }
    }
}
