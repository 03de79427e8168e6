// Part of the SQL Server stand-in (see ../Contract.cs): T-SQL's control flow, run by the stand-in itself, statement
// by statement: variables, IF/WHILE/BEGIN..END, TRY/CATCH, RETURN, EXEC of procedures and of dynamic SQL,
// RAISERROR/THROW/PRINT, transactions, cursors, and the stored procedures and functions that CREATE keeps.
// Plain statements are rewritten and sent to PostgreSQL (Session.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServer.Engine
{
    internal sealed class Variable
    {
        public Variable(SqlType type, object value)
        {
            Type = type;
            Value = type.Coerce(value);
        }

        public readonly SqlType Type;
        public object Value;
    }

    internal sealed class Argument
    {
        public string Name;
        public object Value;
        public SqlType Type;
        public bool IsOutput;
        public bool IsDefault;
        public string Target;
    }

    /// <summary>A batch's or a procedure's variables and where its unqualified names go.</summary>
    internal sealed class Frame : IRewriteContext
    {
        public Session Session;
        public string Schema { get; set; }
        public string DatabaseName { get; set; }
        public string SchemaOf(string database) => Session.SchemaFor(database);
        public readonly Dictionary<string, Variable> Vars = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> Drops = new List<string>();
        public string Procedure;
        public bool IsProcedure;
        public int ReturnValue;
        public int Depth;
    }

    public sealed partial class Session
    {
        private enum Flow { Normal, Break, Continue, Return }

        private int tryDepth;
        private SqlError caught;
        private int fetchStatus = -1;
        private readonly Dictionary<string, Cursor> cursors = new Dictionary<string, Cursor>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> identityInsert = new HashSet<string>();
        private readonly HashSet<string> savepoints = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private sealed class Cursor
        {
            public SelectStatement Select;
            public List<object[]> Rows;
            public int Position;
        }

        private Frame NewFrame(Frame caller) => new Frame
        {
            Session = this, Schema = caller?.Schema ?? schema, DatabaseName = caller?.DatabaseName ?? Database, Depth = caller?.Depth ?? 0
        };

        private void EndFrame(Frame frame)
        {
            if (frame.Drops.Count == 0) return;
            try { Run(frame.Drops.Select(t => "DROP TABLE IF EXISTS " + t)); } catch (SqlError) { }
        }

        internal string SchemaFor(string database)
        {
            if (database.Equals("tempdb", StringComparison.OrdinalIgnoreCase)) return "tempdb";
            return server.SchemaOf(database, connection)
                ?? throw new SqlError(911, 16, "Database '" + database + "' does not exist. Make sure that the name is entered correctly.");
        }

        // ---- batches and statement lists

        private void RunBatch(string sql, Frame frame)
        {
            TSqlScript script = server.Parse(sql);
            foreach (TSqlBatch batch in script.Batches)
            {
                try
                {
                    if (RunList(batch.Statements, frame) == Flow.Return) break;
                }
                catch (SqlError e)
                {
                    Report(e, frame);
                }
            }
        }

        private Flow RunList(IList<TSqlStatement> list, Frame frame)
        {
            if (list == null) return Flow.Normal;
            foreach (TSqlStatement statement in list)
            {
                Flow flow;
                try
                {
                    flow = RunOne(statement, frame);
                }
                catch (Exception x) when (!(x is OutOfMemoryException))
                {
                    SqlError e = Translate(x);
                    if (e.Line == 0) e.Line = statement.StartLine;
                    if (e.Procedure == null && frame.IsProcedure) e.Procedure = frame.Procedure;
                    if (tryDepth > 0 || !e.EndsStatementOnly || cancelled) throw e;
                    Report(e, frame);
                    continue;
                }
                if (flow != Flow.Normal) return flow;
            }
            return Flow.Normal;
        }

        private Flow RunOne(TSqlStatement s, Frame f)
        {
            if (cancelled) throw new SqlError(3617, 11, "The query was canceled.");
            switch (s)
            {
                case SelectStatement select: SelectStatement(select, f); break;
                case InsertStatement insert: Insert(insert, f); break;
                case UpdateStatement update: Dml(update, f, rw => rw.Update(update), update.UpdateSpecification.OutputClause, null); break;
                case DeleteStatement delete: Dml(delete, f, rw => rw.Delete(delete), delete.DeleteSpecification.OutputClause, null); break;
                case DeclareVariableStatement declare:
                    foreach (DeclareVariableElement d in declare.Declarations)
                    {
                        SqlType type = Rewriter.SqlTypeOf(d.DataType);
                        f.Vars[d.VariableName.Value] = new Variable(type, d.Value != null ? Eval(d.Value, f) : null);
                    }
                    break;
                case DeclareTableVariableStatement table:
                {
                    string name = table.Body.VariableName.Value;
                    var rw = new Rewriter(table, f);
                    Run(new[] { "DROP TABLE IF EXISTS " + Rewriter.Q(name) }.Concat(rw.CreateTable(new SchemaObjectName { Identifiers = { table.Body.VariableName } }, table.Body.Definition, true)));
                    f.Drops.Add(Rewriter.Q(name));
                    break;
                }
                case SetVariableStatement set:
                {
                    if (set.Expression == null) throw new SqlError(40000, 16, "This form of SET is not supported by this server.");
                    Variable v = Lookup(set.Variable.Name, f);
                    Assign(v, set.AssignmentKind, Eval(set.Expression, f));
                    rowCount = 1;
                    break;
                }
                case IfStatement ifs:
                    return Test(ifs.Predicate, f) ? RunOne(ifs.ThenStatement, f) : ifs.ElseStatement != null ? RunOne(ifs.ElseStatement, f) : Flow.Normal;
                case WhileStatement loop:
                    while (Test(loop.Predicate, f))
                    {
                        Flow flow = RunOne(loop.Statement, f);
                        if (flow == Flow.Break) break;
                        if (flow == Flow.Return) return flow;
                    }
                    break;
                case BeginEndBlockStatement block: return RunList(block.StatementList?.Statements, f);
                case TryCatchStatement tryCatch: return TryCatch(tryCatch, f);
                case BreakStatement _: return Flow.Break;
                case ContinueStatement _: return Flow.Continue;
                case ReturnStatement ret:
                    f.ReturnValue = ret.Expression != null ? Convert.ToInt32(Eval(ret.Expression, f) ?? 0) : 0;
                    return Flow.Return;
                case ExecuteStatement exec: Execute(exec.ExecuteSpecification, f); break;
                case PrintStatement print: sink.Info(0, Text(Eval(print.Expression, f))); break;
                case RaiseErrorStatement raise: RaiseError(raise, f); break;
                case ThrowStatement thr:
                    if (thr.ErrorNumber == null) throw caught ?? new SqlError(10704, 16, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                    throw new SqlError(Convert.ToInt32(Eval(thr.ErrorNumber, f)), 16, Text(Eval(thr.Message, f)), (byte)Convert.ToInt32(Eval(thr.State, f)));
                case BeginTransactionStatement _: Begin(); break;
                case CommitTransactionStatement _: CommitOne(false); break;
                case RollbackTransactionStatement rollback:
                {
                    string name = rollback.Name?.Value ?? (rollback.Name?.ValueExpression != null ? Text(Eval(rollback.Name.ValueExpression, f)) : null);
                    if (tranCount == 0) throw new SqlError(3903, 16, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (name != null && savepoints.Contains(name)) Raw("ROLLBACK TO SAVEPOINT " + Rewriter.Q(name));
                    else RollbackAll();
                    break;
                }
                case SaveTransactionStatement save:
                {
                    string name = save.Name?.Value ?? "ss_save";
                    if (tranCount == 0) throw new SqlError(628, 16, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
                    Raw("SAVEPOINT " + Rewriter.Q(name));
                    savepoints.Add(name);
                    break;
                }
                case UseStatement use: Use(use.DatabaseName.Value, f); break;
                case PredicateSetStatement options:
                    if ((options.Options & SetOptions.NoCount) != 0) noCount = options.IsOn;
                    if ((options.Options & SetOptions.XactAbort) != 0) xactAbort = options.IsOn;
                    break;
                case SetIdentityInsertStatement identity:
                {
                    string table = new Rewriter(identity, f).Table(identity.Table);
                    if (identity.IsOn) identityInsert.Add(table);
                    else { identityInsert.Remove(table); Run(new[] { "SELECT ss.resync(" + Rewriter.Literal(table) + "::regclass)" }); }
                    break;
                }
                case SetTransactionIsolationLevelStatement _: case SetRowCountStatement _: case SetCommandStatement _: case SetStatisticsStatement _:
                case SetOffsetsStatement _: case SetOnOffStatement _: case GrantStatement _: case DenyStatement _: case RevokeStatement _:
                case CreateSchemaStatement _: case CreateRoleStatement _: case LabelStatement _: case CheckpointStatement _:
                    break;
                case WaitForStatement wait:
                    if (wait.WaitForOption == WaitForOption.Delay && TimeSpan.TryParse(Text(Eval(wait.Parameter, f)), out TimeSpan delay))
                        System.Threading.Thread.Sleep(delay);
                    break;
                case ProcedureStatementBody proc: SaveModule(proc, proc.ProcedureReference.Name, "P", f); break;
                case FunctionStatementBody function: CreateFunction(function, f); break;
                case DropProcedureStatement drop: DropModules(drop.Objects, drop.IsIfExists, "procedure", f); break;
                case DropFunctionStatement drop:
                    foreach (SchemaObjectName name in drop.Objects)
                        Run(new[] { "DROP FUNCTION IF EXISTS " + new Rewriter(drop, f).Table(name) });
                    DropModules(drop.Objects, drop.IsIfExists, "function", f);
                    break;
                case ViewStatementBody view:
                    Run(new Rewriter(view, f).CreateView(view, !(view is CreateViewStatement)));
                    SaveModule(view, view.SchemaObjectName, "V", f);
                    break;
                case DropViewStatement drop:
                {
                    var rw = new Rewriter(drop, f);
                    Run(drop.Objects.Select(o => "DROP VIEW " + (drop.IsIfExists ? "IF EXISTS " : "") + rw.Table(o)));
                    DropModules(drop.Objects, true, "view", f);
                    break;
                }
                case CreateTableStatement create:
                {
                    bool temp = create.SchemaObjectName.BaseIdentifier.Value.StartsWith("#");
                    Run(new Rewriter(create, f).CreateTable(create.SchemaObjectName, create.Definition, temp));
                    if (temp && f.IsProcedure) f.Drops.Add(Rewriter.Q(create.SchemaObjectName.BaseIdentifier.Value));
                    server.Changed();
                    break;
                }
                case AlterTableAddTableElementStatement add: Ddl(new Rewriter(add, f).AlterTableAdd(add)); break;
                case AlterTableAlterColumnStatement alter: Ddl(new Rewriter(alter, f).AlterColumn(alter)); break;
                case AlterTableDropTableElementStatement drop: Ddl(new Rewriter(drop, f).AlterTableDrop(drop)); break;
                case AlterTableConstraintModificationStatement _: case AlterTableSetStatement _: case AlterTableTriggerModificationStatement _: break;
                case DropTableStatement drop:
                {
                    var rw = new Rewriter(drop, f);
                    Ddl(drop.Objects.Select(o => "DROP TABLE " + (drop.IsIfExists ? "IF EXISTS " : "") + rw.Table(o)).ToList());
                    break;
                }
                case CreateIndexStatement index: Ddl(new List<string> { new Rewriter(index, f).CreateIndex(index) }); break;
                case DropIndexStatement drop: Ddl(new Rewriter(drop, f).DropIndex(drop)); break;
                case TruncateTableStatement truncate:
                    Run(new[] { "TRUNCATE TABLE " + new Rewriter(truncate, f).Table(truncate.TableName) + " RESTART IDENTITY" });
                    break;
                case DeclareCursorStatement cursor:
                    cursors[cursor.Name.Value] = new Cursor { Select = cursor.CursorDefinition.Select };
                    break;
                case OpenCursorStatement open:
                {
                    Cursor c = FindCursor(open.Cursor.Name.Value);
                    var rw = new Rewriter(c.Select, f);
                    c.Rows = new List<object[]>();
                    c.Position = 0;
                    Query(rw.Select(c.Select), rw, f, null, row => c.Rows.Add(row));
                    break;
                }
                case FetchCursorStatement fetch:
                {
                    Cursor c = FindCursor(fetch.Cursor.Name.Value);
                    if (c.Rows == null || c.Position >= c.Rows.Count) { fetchStatus = -1; break; }
                    object[] row = c.Rows[c.Position++];
                    for (int i = 0; i < fetch.IntoVariables.Count && i < row.Length; i++)
                        Lookup(fetch.IntoVariables[i].Name, f).Value = Lookup(fetch.IntoVariables[i].Name, f).Type.Coerce(row[i]);
                    fetchStatus = 0;
                    break;
                }
                case CloseCursorStatement close: FindCursor(close.Cursor.Name.Value).Rows = null; break;
                case DeallocateCursorStatement deallocate: cursors.Remove(deallocate.Cursor.Name.Value); break;
                default:
                    if (!Administer(s, f)) throw new SqlError(40000, 16, "This statement is not supported by this server: " + s.GetType().Name + ".");
                    break;
            }
            return Flow.Normal;
        }

        private Cursor FindCursor(string name) =>
            cursors.TryGetValue(name, out Cursor c) ? c : throw new SqlError(16916, 16, "A cursor with the name '" + name + "' does not exist.");

        private void Ddl(List<string> statements)
        {
            Run(statements);
            server.Changed();
        }

        private Flow TryCatch(TryCatchStatement t, Frame f)
        {
            tryDepth++;
            bool inTry = true;
            try
            {
                Flow flow = RunList(t.TryStatements?.Statements, f);
                tryDepth--;
                inTry = false;
                return flow;
            }
            catch (Exception x) when (!(x is OutOfMemoryException) && !cancelled)
            {
                if (inTry) tryDepth--;
                SqlError e = Translate(x);
                lastError = e.Number;
                SqlError saved = caught;
                caught = e;
                try { return RunList(t.CatchStatements?.Statements, f); }
                finally { caught = saved; }
            }
        }

        private void Use(string database, Frame f)
        {
            string target = SchemaFor(database);
            f.Schema = target;
            f.DatabaseName = server.DatabaseName(target, connection);
            if (f.Depth == 0)
            {
                schema = target;
                Database = f.DatabaseName;
                sink.DatabaseChanged(Database);
                sink.Info(5701, "Changed database context to '" + Database + "'.");
            }
        }

        // ---- values

        private Variable Lookup(string name, Frame f) =>
            f.Vars.TryGetValue(name, out Variable v) ? v : throw new SqlError(137, 15, "Must declare the scalar variable \"" + name + "\".");

        /// <summary>A variable, global variable or error function named in a statement, with its value now.</summary>
        private Variable Value(string key, Frame f)
        {
            switch (key)
            {
                case "@@rowcount": return new Variable(SqlType.Of(SqlDbType.Int), rowCount);
                case "@@error": return new Variable(SqlType.Of(SqlDbType.Int), lastError);
                case "@@trancount": return new Variable(SqlType.Of(SqlDbType.Int), tranCount);
                case "@@fetch_status": return new Variable(SqlType.Of(SqlDbType.Int), fetchStatus);
                case "@@spid": return new Variable(SqlType.Of(SqlDbType.SmallInt), connection.ProcessID % 32000);
                case "@@nestlevel": return new Variable(SqlType.Of(SqlDbType.Int), f.Depth);
                case "@@procid": return new Variable(SqlType.Of(SqlDbType.Int), 0);
                case "@@datefirst": return new Variable(SqlType.Of(SqlDbType.TinyInt), 7);
                case "@@options": return new Variable(SqlType.Of(SqlDbType.Int), 5496);
                case "@@max_precision": return new Variable(SqlType.Of(SqlDbType.TinyInt), 38);
                case "@@microsoftversion": return new Variable(SqlType.Of(SqlDbType.Int), 251660240);
                case "@@servername": case "@@servicename": return new Variable(SqlType.Of(SqlDbType.NVarChar), key == "@@servername" ? server.Name : "MSSQLSERVER");
                case "@@language": return new Variable(SqlType.Of(SqlDbType.NVarChar), "us_english");
                case "@@version":
                    return new Variable(SqlType.Of(SqlDbType.NVarChar), "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) Express Edition (64-bit) (stand-in over " + connection.PostgreSqlVersion + ")");
                case "error_message()": return new Variable(SqlType.Of(SqlDbType.NVarChar), caught?.Message);
                case "error_number()": return new Variable(SqlType.Of(SqlDbType.Int), caught?.Number);
                case "error_severity()": return new Variable(SqlType.Of(SqlDbType.Int), caught?.Severity);
                case "error_state()": return new Variable(SqlType.Of(SqlDbType.Int), caught?.State);
                case "error_line()": return new Variable(SqlType.Of(SqlDbType.Int), caught?.Line);
                case "error_procedure()": return new Variable(SqlType.Of(SqlDbType.NVarChar), caught?.Procedure);
                case "host_name()": return new Variable(SqlType.Of(SqlDbType.NVarChar), Environment.MachineName);
                case "app_name()": return new Variable(SqlType.Of(SqlDbType.NVarChar), "");
                case "suser_sname()": case "suser_name()": case "system_user()": return new Variable(SqlType.Of(SqlDbType.NVarChar), login);
                default:
                    if (key.StartsWith("@@")) throw new SqlError(137, 15, "Must declare the scalar variable \"" + key + "\".");
                    return Lookup(key, f);
            }
        }

        private static string Text(object value) =>
            value == null || value is DBNull ? null : value is DateTime d ? d.ToString("MMM d yyyy h:mmtt", CultureInfo.InvariantCulture)
            : value is bool b ? (b ? "1" : "0") : Convert.ToString(value, CultureInfo.InvariantCulture);

        private static void Assign(Variable v, AssignmentKind kind, object value)
        {
            if (kind == AssignmentKind.Equals) { v.Value = v.Type.Coerce(value); return; }
            if (v.Value == null || value == null) { v.Value = null; return; }
            if (v.Type.IsString) { v.Value = v.Type.Coerce(Text(v.Value) + Text(value)); return; }
            decimal a = Convert.ToDecimal(v.Value), b = Convert.ToDecimal(value);
            decimal r = kind == AssignmentKind.AddEquals ? a + b : kind == AssignmentKind.SubtractEquals ? a - b : kind == AssignmentKind.MultiplyEquals ? a * b
                : kind == AssignmentKind.DivideEquals ? (v.Type.DbType == SqlDbType.Int || v.Type.DbType == SqlDbType.BigInt ? decimal.Truncate(a / b) : a / b)
                : kind == AssignmentKind.ModEquals ? a % b : a;
            v.Value = v.Type.Coerce(r);
        }

        /// <summary>A scalar expression's value: literals and variables here, the rest through PostgreSQL.</summary>
        private object Eval(ScalarExpression e, Frame f)
        {
            switch (e)
            {
                case null: return null;
                case NullLiteral _: return null;
                case StringLiteral s: return s.Value;
                case IntegerLiteral i: return int.TryParse(i.Value, out int n) ? (object)n : decimal.Parse(i.Value, CultureInfo.InvariantCulture);
                case NumericLiteral d: return decimal.Parse(d.Value, CultureInfo.InvariantCulture);
                case VariableReference v: return Lookup(v.Name, f).Value;
                case GlobalVariableExpression g when !g.Name.Equals("@@identity", StringComparison.OrdinalIgnoreCase): return Value(g.Name.ToLowerInvariant(), f).Value;
                case ParenthesisExpression p: return Eval(p.Expression, f);
                case UnaryExpression u when u.UnaryExpressionType == UnaryExpressionType.Negative && (u.Expression is IntegerLiteral || u.Expression is NumericLiteral):
                    object value = Eval(u.Expression, f);
                    return value is int k ? (object)(-k) : -(decimal)value;
            }
            var rw = new Rewriter(e, f);
            object result = null;
            Query(rw.Expression(e), rw, f, null, row => result = row[0]);
            return result is DBNull ? null : result;
        }

        private static bool IsPlain(ScalarExpression e) =>
            e is NullLiteral || e is IntegerLiteral || e is NumericLiteral || e is VariableReference || e is StringLiteral
            || (e is GlobalVariableExpression g && !g.Name.Equals("@@identity", StringComparison.OrdinalIgnoreCase));

        /// <summary>A predicate: simple comparisons of variables and literals here, the rest through PostgreSQL.</summary>
        private bool Test(BooleanExpression b, Frame f)
        {
            switch (b)
            {
                case BooleanParenthesisExpression p: return Test(p.Expression, f);
                case BooleanNotExpression n when IsLocal(n.Expression): return !Test(n.Expression, f);
                case BooleanBinaryExpression bb when IsLocal(bb.FirstExpression) && IsLocal(bb.SecondExpression):
                    return bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? Test(bb.FirstExpression, f) && Test(bb.SecondExpression, f)
                        : Test(bb.FirstExpression, f) || Test(bb.SecondExpression, f);
                case BooleanIsNullExpression isNull when IsPlain(isNull.Expression):
                    return (Eval(isNull.Expression, f) == null) != isNull.IsNot;
                case BooleanComparisonExpression c when IsPlain(c.FirstExpression) && IsPlain(c.SecondExpression):
                {
                    int? order = Compare(Eval(c.FirstExpression, f), Eval(c.SecondExpression, f));
                    if (order == null) return false;
                    switch (c.ComparisonType)
                    {
                        case BooleanComparisonType.Equals: return order == 0;
                        case BooleanComparisonType.NotEqualToBrackets: case BooleanComparisonType.NotEqualToExclamation: return order != 0;
                        case BooleanComparisonType.GreaterThan: return order > 0;
                        case BooleanComparisonType.LessThan: return order < 0;
                        case BooleanComparisonType.GreaterThanOrEqualTo: case BooleanComparisonType.NotLessThan: return order >= 0;
                        case BooleanComparisonType.LessThanOrEqualTo: case BooleanComparisonType.NotGreaterThan: return order <= 0;
                    }
                    break;
                }
            }
            var rw = new Rewriter(b, f);
            object result = null;
            Query(rw.Predicate(b), rw, f, null, row => result = row[0]);
            return Convert.ToInt32(result) == 1;
        }

        private static bool IsLocal(BooleanExpression b) =>
            b is BooleanParenthesisExpression p ? IsLocal(p.Expression)
            : b is BooleanNotExpression n ? IsLocal(n.Expression)
            : b is BooleanBinaryExpression bb ? IsLocal(bb.FirstExpression) && IsLocal(bb.SecondExpression)
            : b is BooleanIsNullExpression isNull ? IsPlain(isNull.Expression)
            : b is BooleanComparisonExpression c && IsPlain(c.FirstExpression) && IsPlain(c.SecondExpression);

        /// <summary>SQL Server's comparison of two values; null when either is NULL.</summary>
        private static int? Compare(object a, object b)
        {
            if (a == null || b == null) return null;
            if (a is bool && b is string) b = SqlType.Of(SqlDbType.Bit).Coerce(b);
            if (b is bool && a is string) a = SqlType.Of(SqlDbType.Bit).Coerce(a);
            if (a is string || b is string)
            {
                if (IsNumber(a) || IsNumber(b))
                {
                    decimal x = Convert.ToDecimal(a is string sa ? Number(sa) : a), y = Convert.ToDecimal(b is string sb ? Number(sb) : b);
                    return x.CompareTo(y);
                }
                if (a is DateTime || b is DateTime) return Convert.ToDateTime(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDateTime(b, CultureInfo.InvariantCulture));
                if (a is Guid || b is Guid) return Guid.Parse(a.ToString()).CompareTo(Guid.Parse(b.ToString()));
                return string.Compare(Text(a).TrimEnd(' '), Text(b).TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
            }
            if (a is bool ba) a = ba ? 1 : 0;
            if (b is bool bb) b = bb ? 1 : 0;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is DateTime da && b is DateTime db) return da.CompareTo(db);
            if (a is Guid ga && b is Guid gb) return ga.CompareTo(gb);
            return string.Compare(Text(a), Text(b), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsNumber(object o) => o is int || o is long || o is short || o is byte || o is decimal || o is double || o is float;

        private static decimal Number(string s) =>
            decimal.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal d) ? d
            : throw new SqlError(245, 16, "Conversion failed when converting the varchar value '" + s + "' to data type int.");

        // ---- statements that go to PostgreSQL

        private void SelectStatement(SelectStatement s, Frame f)
        {
            QuerySpecification spec = Rewriter.FirstSpec(s.QueryExpression);
            var rw = new Rewriter(s, f);
            if (spec != null && spec.SelectElements.Any(e => e is SelectSetVariable))
            {
                string text = rw.Select(s);
                object[] last = null;
                long n = Query(text, rw, f, null, row => last = row);
                if (last != null)
                    for (int i = 0; i < spec.SelectElements.Count; i++)
                    {
                        var set = (SelectSetVariable)spec.SelectElements[i];
                        Assign(Lookup(set.Variable.Name, f), set.AssignmentKind, last[i] is DBNull ? null : last[i]);
                    }
                rowCount = n;
                return;
            }
            string sql = rw.Select(s);
            if (s.Into != null)
            {
                NonQuery(sql, rw, f);
                string table = rw.Table(s.Into);
                var comments = new List<string> { "COMMENT ON TABLE " + table + " IS " + Rewriter.Literal(s.Into.BaseIdentifier.Value) };
                comments.AddRange(rw.Comments(table));
                Run(comments);
                SelectInto("SELECT count(*) FROM " + table, row => rowCount = (long)row[0]);
                if (table.StartsWith("\"#") && f.IsProcedure) f.Drops.Add(table);
                server.Changed();
                sink.Done(noCount ? (long?)null : rowCount);
                return;
            }
            rowCount = Query(sql, rw, f, columns => sink.BeginResult(columns), row => sink.Row(row));
            sink.Done(noCount ? (long?)null : rowCount);
        }

        private void Dml(TSqlStatement s, Frame f, Func<Rewriter, string> rewrite, OutputClause output, TableReference insertTarget)
        {
            var rw = new Rewriter(s, f);
            if (s is InsertStatement insert && insert.InsertSpecification.InsertSource is ExecuteInsertSource exec)
            {
                InsertFromExecute(insert, exec, rw, f);
                return;
            }
            if ((s as InsertStatement)?.InsertSpecification.OutputIntoClause != null || (s as UpdateStatement)?.UpdateSpecification.OutputIntoClause != null
                || (s as DeleteStatement)?.DeleteSpecification.OutputIntoClause != null)
                throw new SqlError(40000, 16, "OUTPUT ... INTO is not supported by this server.");
            string sql = rewrite(rw);
            if (output != null)
                rowCount = Query(sql, rw, f, columns => sink.BeginResult(columns), row => sink.Row(row));
            else
                rowCount = NonQuery(sql, rw, f);
            sink.Done(noCount ? (long?)null : rowCount);
        }

        /// <summary>INSERT: as in SQL Server, a statement without a column list leaves the identity column out, and
        /// one that gives the identity's values moves the identity past them.</summary>
        private void Insert(InsertStatement insert, Frame f)
        {
            TableReference target = insert.InsertSpecification.Target;
            string table = target is NamedTableReference named ? new Rewriter(insert, f).Table(named.SchemaObject)
                : target is VariableTableReference v ? Rewriter.Q(v.Variable.Name) : null;
            List<KeyValuePair<string, bool>> columns = table != null ? TableColumns(table) : null;
            string identity = columns?.FirstOrDefault(c => c.Value).Key;
            IList<string> list = null;
            bool explicitIdentity = false;
            if (identity != null)
            {
                if (insert.InsertSpecification.Columns.Count == 0)
                {
                    if (identityInsert.Contains(table)) explicitIdentity = true;
                    else list = columns.Where(c => !c.Value).Select(c => c.Key).ToList();
                }
                else explicitIdentity = insert.InsertSpecification.Columns.Any(c => c.MultiPartIdentifier.Identifiers.Last().Value.Equals(identity, StringComparison.OrdinalIgnoreCase));
            }
            Dml(insert, f, rw => rw.Insert(insert, list), insert.InsertSpecification.OutputClause, target);
            if (explicitIdentity) Run(new[] { "SELECT ss.resync(" + Rewriter.Literal(table) + "::regclass)" });
        }

        private readonly Dictionary<string, List<KeyValuePair<string, bool>>> tableColumns = new Dictionary<string, List<KeyValuePair<string, bool>>>();
        private int tableColumnsVersion;

        /// <summary>A table's columns in order (lower-case name, whether it is the identity), but computed ones.</summary>
        private List<KeyValuePair<string, bool>> TableColumns(string table)
        {
            if (tableColumnsVersion != server.Version) { tableColumns.Clear(); tableColumnsVersion = server.Version; }
            if (tableColumns.TryGetValue(table, out var cached)) return cached;
            var columns = new List<KeyValuePair<string, bool>>();
            using (var command = new NpgsqlCommand("SELECT attname::text, attidentity <> '' FROM pg_attribute WHERE attrelid = to_regclass(@t) AND attnum > 0 AND NOT attisdropped "
                + "AND attgenerated = '' ORDER BY attnum", connection))
            {
                command.Parameters.AddWithValue("t", table);
                using (NpgsqlDataReader reader = command.ExecuteReader())
                    while (reader.Read()) columns.Add(new KeyValuePair<string, bool>(reader.GetString(0), reader.GetBoolean(1)));
            }
            if (!table.StartsWith("\"#") && !table.StartsWith("\"@")) tableColumns[table] = columns;
            return columns;
        }

        /// <summary>INSERT ... EXEC: the procedure's rows, inserted one by one.</summary>
        private void InsertFromExecute(InsertStatement insert, ExecuteInsertSource exec, Rewriter rw, Frame f)
        {
            var rows = new List<object[]>();
            var types = new List<SqlType>();
            IResultSink outer = sink;
            sink = new CaptureSink(rows, types, outer);
            try { Execute(exec.Execute, f); }
            finally { sink = outer; }
            string target = rw.Insert(new InsertStatement
            {
                InsertSpecification = new InsertSpecification { Target = insert.InsertSpecification.Target, InsertSource = new ValuesInsertSource { IsDefaultValues = true } }
            }).Replace(" DEFAULT VALUES", "");
            string columns = insert.InsertSpecification.Columns.Count > 0
                ? " (" + string.Join(", ", insert.InsertSpecification.Columns.Select(c => Rewriter.Q(c.MultiPartIdentifier.Identifiers.Last().Value))) + ")" : "";
            long n = 0;
            foreach (object[] row in rows)
            {
                n += Guarded(() =>
                {
                    using (var command = new NpgsqlCommand(target + columns + " VALUES (" + string.Join(", ", row.Select((v, i) => "$" + (i + 1))) + ")", connection))
                    {
                        for (int i = 0; i < row.Length; i++) command.Parameters.Add(types[i].Parameter(row[i]));
                        return command.ExecuteNonQuery();
                    }
                });
            }
            rowCount = n;
            sink.Done(noCount ? (long?)null : n);
        }

        private sealed class CaptureSink : IResultSink
        {
            private readonly List<object[]> rows;
            private readonly List<SqlType> types;
            private readonly IResultSink outer;
            public CaptureSink(List<object[]> rows, List<SqlType> types, IResultSink outer) { this.rows = rows; this.types = types; this.outer = outer; }
            public void BeginResult(IList<Column> columns)
            {
                types.Clear();
                types.AddRange(columns.Select(c => SqlType.Of(c.Type, c.Size, c.Precision, c.Scale)));
            }
            public void Row(object[] values) => rows.Add(values);
            public void Done(long? rowCount) { }
            public void Error(int number, byte severity, byte state, string message, string procedure, int line) => outer.Error(number, severity, state, message, procedure, line);
            public void Info(int number, string message) => outer.Info(number, message);
            public void ReturnStatus(int status) { }
            public void OutputParameter(Parameter parameter) { }
            public void DatabaseChanged(string database) { }
        }

        // ---- RAISERROR

        private void RaiseError(RaiseErrorStatement raise, Frame f)
        {
            object first = Eval(raise.FirstParameter, f);
            int severity = Convert.ToInt32(Eval(raise.SecondParameter, f) ?? 16);
            byte state = (byte)Convert.ToInt32(Eval(raise.ThirdParameter, f) ?? 1);
            int number = 50000;
            string message;
            if (first is string format)
                message = Format(format, raise.OptionalParameters.Select(p => Eval(p, f)).ToList());
            else
            {
                number = Convert.ToInt32(first);
                message = "Error " + number + ".";
            }
            if ((raise.RaiseErrorOptions & RaiseErrorOptions.SetError) != 0 || severity > 10) lastError = number;
            if (severity <= 10)
                sink.Info(number == 50000 ? 0 : number, message);
            else
                throw new SqlError(number, (byte)Math.Min(severity, 18), message, state);
        }

        private static string Format(string format, List<object> args)
        {
            int next = 0;
            return Regex.Replace(format, @"%%|%[-+ 0#]*(\d+|\*)?(\.(\d+|\*))?(h|l|I64)?([disuoxX])", m =>
            {
                if (m.Value == "%%") return "%";
                object value = next < args.Count ? args[next++] : null;
                if (value == null) return "(null)";
                switch (m.Groups[5].Value)
                {
                    case "x": return Convert.ToInt64(value).ToString("x");
                    case "X": return Convert.ToInt64(value).ToString("X");
                    case "s": return Text(value);
                    default: return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
                }
            });
        }

        // ---- EXEC

        private void Execute(ExecuteSpecification spec, Frame f)
        {
            switch (spec.ExecutableEntity)
            {
                case ExecutableStringList strings:
                {
                    string sql = string.Concat(strings.Strings.Select(v => Text(Eval(v, f))));
                    Frame inner = NewFrame(f);
                    inner.Depth = f.Depth + 1;
                    try
                    {
                        foreach (TSqlBatch batch in server.Parse(sql).Batches) RunList(batch.Statements, inner);
                    }
                    finally { EndFrame(inner); }
                    break;
                }
                case ExecutableProcedureReference proc:
                {
                    var args = proc.Parameters.Select(p => new Argument
                    {
                        Name = p.Variable?.Name,
                        IsDefault = p.ParameterValue is DefaultLiteral,
                        Value = p.ParameterValue is DefaultLiteral ? null : Eval(p.ParameterValue, f),
                        IsOutput = p.IsOutput,
                        Target = p.IsOutput && p.ParameterValue is VariableReference v ? v.Name : null
                    }).ToList();
                    string name;
                    if (proc.ProcedureReference.ProcedureVariable != null)
                        name = Text(Lookup(proc.ProcedureReference.ProcedureVariable.Name, f).Value);
                    else
                    {
                        SchemaObjectName n = proc.ProcedureReference.ProcedureReference.Name;
                        name = string.Join(".", n.Identifiers.Select(i => i?.Value ?? ""));
                        if (n.DatabaseIdentifier != null && n.Identifiers.Count >= 3 && n.SchemaIdentifier == null) name = n.DatabaseIdentifier.Value + ".." + n.BaseIdentifier.Value;
                    }
                    int status = CallByName(name, args, f);
                    foreach (Argument a in args.Where(a => a.Target != null))
                    {
                        Variable target = Lookup(a.Target, f);
                        target.Value = target.Type.Coerce(a.Value);
                    }
                    if (spec.Variable != null) Lookup(spec.Variable.Name, f).Value = status;
                    break;
                }
                default:
                    throw new SqlError(40000, 16, "This form of EXECUTE is not supported by this server.");
            }
        }

        /// <summary>Calls a procedure by a name that may have server, database and schema parts.</summary>
        private int CallByName(string fullName, List<Argument> args, Frame caller)
        {
            string[] parts = SplitName(fullName);
            string name = parts[parts.Length - 1];
            string targetSchema = parts.Length >= 3 && parts[parts.Length - 3] != "" ? SchemaFor(parts[parts.Length - 3]) : caller.Schema;
            Server.Module module = server.FindModule(targetSchema, name);
            if (module == null && name.StartsWith("sp_", StringComparison.OrdinalIgnoreCase)) module = server.FindModule("master", name);
            if (module == null)
            {
                Frame target = NewFrame(caller);
                target.Schema = targetSchema;
                target.DatabaseName = server.DatabaseName(targetSchema, connection);
                int? status = SystemProcedure(name.ToLowerInvariant(), args, target);
                if (status.HasValue) return status.Value;
                throw new SqlError(2812, 16, "Could not find stored procedure '" + fullName + "'.");
            }
            if (!(module.Statement is ProcedureStatementBody proc))
                throw new SqlError(2809, 16, "The request for procedure '" + name + "' failed because '" + name + "' is a function object.");
            return Call(proc, module, args, caller);
        }

        internal static string[] SplitName(string fullName)
        {
            var parts = new List<string>();
            var sb = new StringBuilder();
            bool bracket = false;
            foreach (char c in fullName.Trim())
            {
                if (c == '[' && !bracket) { bracket = true; continue; }
                if (c == ']' && bracket) { bracket = false; continue; }
                if (c == '"') continue;
                if (c == '.' && !bracket) { parts.Add(sb.ToString()); sb.Clear(); continue; }
                sb.Append(c);
            }
            parts.Add(sb.ToString());
            return parts.ToArray();
        }

        private int Call(ProcedureStatementBody proc, Server.Module module, List<Argument> args, Frame caller)
        {
            var frame = new Frame
            {
                Session = this, Schema = module.Schema, DatabaseName = server.DatabaseName(module.Schema, connection), Procedure = module.Name,
                IsProcedure = true, Depth = caller.Depth + 1
            };
            if (frame.Depth > 32) throw new SqlError(217, 16, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            var bound = new Argument[proc.Parameters.Count];
            int position = 0;
            foreach (Argument a in args)
            {
                if (a.Name == null) { if (position < bound.Length) bound[position] = a; position++; continue; }
                int index = proc.Parameters.ToList().FindIndex(p => p.VariableName.Value.Equals(a.Name.StartsWith("@") ? a.Name : "@" + a.Name, StringComparison.OrdinalIgnoreCase));
                if (index < 0) throw new SqlError(8145, 16, a.Name + " is not a parameter for procedure " + module.Name + ".");
                bound[index] = a;
            }
            if (position > bound.Length) throw new SqlError(8144, 16, "Procedure or function " + module.Name + " has too many arguments specified.");
            for (int i = 0; i < bound.Length; i++)
            {
                ProcedureParameter p = proc.Parameters[i];
                SqlType type = Rewriter.SqlTypeOf(p.DataType);
                object value;
                if (bound[i] != null && !bound[i].IsDefault) value = bound[i].Value is DBNull ? null : bound[i].Value;
                else if (p.Value != null) value = Eval(p.Value, frame);
                else if (p.Modifier == ParameterModifier.Output && bound[i] != null) value = null;
                else throw new SqlError(201, 16, "Procedure or function '" + module.Name + "' expects parameter '" + p.VariableName.Value + "', which was not supplied.");
                frame.Vars[p.VariableName.Value] = new Variable(type, value);
            }
            bool savedNoCount = noCount;
            try
            {
                RunList(proc.StatementList?.Statements, frame);
            }
            finally
            {
                noCount = savedNoCount;
                EndFrame(frame);
            }
            for (int i = 0; i < bound.Length; i++)
                if (bound[i] != null && bound[i].IsOutput && proc.Parameters[i].Modifier == ParameterModifier.Output)
                    bound[i].Value = frame.Vars[proc.Parameters[i].VariableName.Value].Value;
            return frame.ReturnValue;
        }

        // ---- CREATE PROCEDURE / FUNCTION

        private static string SourceText(TSqlFragment f)
        {
            var sb = new StringBuilder();
            for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) sb.Append(f.ScriptTokenStream[i].Text);
            return sb.ToString();
        }

        private void SaveModule(TSqlStatement s, SchemaObjectName name, string type, Frame f, IList<ProcedureParameter> parameters = null)
        {
            string target = name.DatabaseIdentifier != null ? SchemaFor(name.DatabaseIdentifier.Value) : f.Schema;
            bool create = s is CreateProcedureStatement || s is CreateFunctionStatement;
            bool alter = s is AlterProcedureStatement || s is AlterFunctionStatement;
            bool exists = server.FindModule(target, name.BaseIdentifier.Value) != null;
            if (create && exists) throw new SqlError(2714, 16, "There is already an object named '" + name.BaseIdentifier.Value + "' in the database.");
            if (alter && !exists) throw new SqlError(208, 16, "Invalid object name '" + name.BaseIdentifier.Value + "'.");
            parameters = parameters ?? (s as ProcedureStatementBody)?.Parameters;
            var sql = new List<string>
            {
                "INSERT INTO ss.modules (db, name, type, definition) VALUES (" + Rewriter.Literal(target) + ", " + Rewriter.Literal(name.BaseIdentifier.Value) + ", "
                    + Rewriter.Literal(type) + ", " + Rewriter.Literal(SourceText(s)) + ") ON CONFLICT (db, name) DO UPDATE SET definition = excluded.definition, "
                    + "type = excluded.type, modify_date = localtimestamp",
                "DELETE FROM ss.parameters WHERE object_id = (SELECT object_id FROM ss.modules WHERE db = " + Rewriter.Literal(target) + " AND name = " + Rewriter.Literal(name.BaseIdentifier.Value) + ")"
            };
            if (parameters != null)
                for (int i = 0; i < parameters.Count; i++)
                    sql.Add("INSERT INTO ss.parameters SELECT object_id, " + (i + 1) + ", " + Rewriter.Literal(parameters[i].VariableName.Value) + ", "
                        + Rewriter.Literal(Rewriter.SqlTypeOf(parameters[i].DataType).Declared) + ", " + (parameters[i].Modifier == ParameterModifier.Output ? "true" : "false")
                        + " FROM ss.modules WHERE db = " + Rewriter.Literal(target) + " AND name = " + Rewriter.Literal(name.BaseIdentifier.Value));
            Run(sql);
            server.Changed();
        }

        private void DropModules(IList<SchemaObjectName> names, bool ifExists, string kind, Frame f)
        {
            foreach (SchemaObjectName name in names)
            {
                string target = name.DatabaseIdentifier != null ? SchemaFor(name.DatabaseIdentifier.Value) : f.Schema;
                int n = Run(new[] { "DELETE FROM ss.modules WHERE db = " + Rewriter.Literal(target) + " AND name = " + Rewriter.Literal(name.BaseIdentifier.Value) });
                if (n == 0 && !ifExists)
                    throw new SqlError(3701, 11, "Cannot drop the " + kind + " '" + name.BaseIdentifier.Value + "', because it does not exist or you do not have permission.");
            }
            server.Changed();
        }

        /// <summary>A scalar user function becomes a PL/pgSQL function, so queries can call it; its T-SQL text is kept too.</summary>
        private void CreateFunction(FunctionStatementBody function, Frame f, bool save = true)
        {
            if (!(function.ReturnType is ScalarFunctionReturnType scalar))
                throw new SqlError(40000, 16, "Only scalar user functions are supported by this server (" + function.Name.BaseIdentifier.Value + ").");
            var rw = new Rewriter(function, f);
            string name = rw.Table(function.Name);
            var body = new StringBuilder();
            var declares = new List<string>();
            foreach (TSqlStatement statement in function.StatementList?.Statements ?? new List<TSqlStatement>())
                Translate(statement, rw, body, declares, "  ");
            string text = "CREATE OR REPLACE FUNCTION " + name + "(" + string.Join(", ", function.Parameters.Select(p =>
                    Rewriter.Q(p.VariableName.Value) + " " + Rewriter.SqlTypeOf(p.DataType).PgType)) + ") RETURNS " + Rewriter.SqlTypeOf(scalar.DataType).PgType
                + " LANGUAGE plpgsql STABLE AS $body$\n" + (declares.Count > 0 ? "DECLARE " + string.Join(" ", declares) + "\n" : "") + "BEGIN\n" + body + "END $body$";
            text = Regex.Replace(text, Rewriter.Mark + @"(\d+)" + Rewriter.Mark, m => Rewriter.Q(rw.Variables[int.Parse(m.Groups[1].Value)]));
            if (save && function is CreateFunctionStatement && server.FindModule(f.Schema, function.Name.BaseIdentifier.Value) != null)
                throw new SqlError(2714, 16, "There is already an object named '" + function.Name.BaseIdentifier.Value + "' in the database.");
            Run(new[] { "DROP FUNCTION IF EXISTS " + name, text });
            if (save) SaveModule(function, function.Name, "FN", f, function.Parameters);
        }

        private void Translate(TSqlStatement s, Rewriter rw, StringBuilder body, List<string> declares, string indent)
        {
            switch (s)
            {
                case DeclareVariableStatement declare:
                    foreach (DeclareVariableElement d in declare.Declarations)
                    {
                        declares.Add(Rewriter.Q(d.VariableName.Value) + " " + Rewriter.SqlTypeOf(d.DataType).PgType + ";");
                        if (d.Value != null) body.Append(indent).Append(Rewriter.Q(d.VariableName.Value)).Append(" := (").Append(rw.Emit(d.Value)).Append(");\n");
                    }
                    break;
                case SetVariableStatement set:
                    body.Append(indent).Append(Rewriter.Q(set.Variable.Name)).Append(" := (").Append(rw.Emit(set.Expression)).Append(");\n");
                    break;
                case SelectStatement select when Rewriter.FirstSpec(select.QueryExpression)?.SelectElements.All(e => e is SelectSetVariable) == true:
                {
                    QuerySpecification spec = Rewriter.FirstSpec(select.QueryExpression);
                    string query = rw.Select(select);
                    int from = query.IndexOf(" FROM ", StringComparison.Ordinal);
                    string into = " INTO " + string.Join(", ", spec.SelectElements.Cast<SelectSetVariable>().Select(v => Rewriter.Q(v.Variable.Name)));
                    body.Append(indent).Append(from < 0 ? query + into : query.Substring(0, from) + into + query.Substring(from)).Append(";\n");
                    break;
                }
                case IfStatement ifs:
                    body.Append(indent).Append("IF ").Append(rw.Emit(ifs.Predicate)).Append(" THEN\n");
                    Translate(ifs.ThenStatement, rw, body, declares, indent + "  ");
                    if (ifs.ElseStatement != null) { body.Append(indent).Append("ELSE\n"); Translate(ifs.ElseStatement, rw, body, declares, indent + "  "); }
                    body.Append(indent).Append("END IF;\n");
                    break;
                case WhileStatement loop:
                    body.Append(indent).Append("WHILE ").Append(rw.Emit(loop.Predicate)).Append(" LOOP\n");
                    Translate(loop.Statement, rw, body, declares, indent + "  ");
                    body.Append(indent).Append("END LOOP;\n");
                    break;
                case BeginEndBlockStatement block:
                    foreach (TSqlStatement inner in block.StatementList.Statements) Translate(inner, rw, body, declares, indent);
                    break;
                case ReturnStatement ret:
                    body.Append(indent).Append("RETURN ").Append(ret.Expression != null ? "(" + rw.Emit(ret.Expression) + ")" : "NULL").Append(";\n");
                    break;
                case BreakStatement _: body.Append(indent).Append("EXIT;\n"); break;
                case ContinueStatement _: body.Append(indent).Append("CONTINUE;\n"); break;
                default:
                    throw new SqlError(40000, 16, "This statement is not supported in a user function by this server: " + s.GetType().Name + ".");
            }
        }
    }
}
