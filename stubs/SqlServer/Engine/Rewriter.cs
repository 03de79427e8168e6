// Part of the SQL Server stand-in (see ../Contract.cs): turns one T-SQL statement, expression or predicate, as
// ScriptDom parsed it, into PostgreSQL text. Each fragment that PostgreSQL reads differently has a rule below;
// everything else is copied token by token, with the fragments inside it rewritten. Identifiers become quoted
// lower-case names, tables are qualified with their database's schema, variables become placeholders that the
// session fills in, and the catalogue views become the functions of Builtins.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer.Engine
{
    /// <summary>What the rewriter needs to know of the session.</summary>
    internal interface IRewriteContext
    {
        /// <summary>The PostgreSQL schema of the current database.</summary>
        string Schema { get; }
        string DatabaseName { get; }
        /// <summary>The schema of a database by name; throws error 911 if there is none.</summary>
        string SchemaOf(string database);
    }

    internal sealed class Rewriter : TSqlFragmentVisitor
    {
        /// <summary>Marks a variable in the output: the session puts a parameter or a literal in its place.</summary>
        public const char Mark = '\u0001';
        public const string Unnamed = "__unnamed";

        private static readonly HashSet<string> CatalogNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "objects", "tables", "views", "procedures", "columns", "types", "indexes", "foreign_keys", "schemas", "sql_modules", "parameters",
            "databases", "servers", "syslogins", "server_principals", "sql_logins", "database_principals", "configurations", "sysobjects",
            "syscolumns", "systypes", "sysindexes", "sysdatabases", "sysusers", "all_objects", "master_files", "database_files", "dm_os_host_info", "filegroups",
            "data_spaces", "partition_functions", "partition_parameters", "partition_schemes", "destination_data_spaces", "triggers", "partitions", "all_columns", "all_views", "all_parameters", "all_sql_modules",
            "default_constraints", "identity_columns", "foreign_key_columns", "check_constraints", "key_constraints", "stats", "index_columns", "stats_columns", "syslanguages", "database_scoped_configurations", "sql_expression_dependencies"
        };
        /// <summary>Catalogue views of what this server never holds (SMO's Transfer reads them): empty, with their columns.</summary>
        private static readonly Dictionary<string, string> EmptyViews = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["database_scoped_credentials"] = "name citext, credential_id int",
            ["change_tracking_tables"] = "object_id int, is_track_columns_updated_on boolean",
            ["external_tables"] = "object_id int, data_source_id int, file_format_id int, location citext, reject_type citext, reject_value float8, "
                + "reject_sample_value float8, sharding_col_id int, distribution_type smallint, remote_schema_name citext, remote_object_name citext",
            ["external_data_sources"] = "name citext, data_source_id int",
            ["external_file_formats"] = "name citext, file_format_id int",
            ["filetables"] = "object_id int, is_enabled boolean, directory_name citext, filename_collation_name citext",
            ["extended_properties"] = "class smallint, class_desc citext, major_id int, minor_id int, name citext, value text",
            ["periods"] = "name citext, period_type smallint, object_id int, start_column_id int, end_column_id int",
            ["column_encryption_keys"] = "name citext, column_encryption_key_id int",
            ["computed_columns"] = "object_id int, column_id int, name citext, definition text, is_persisted boolean",
            ["sensitivity_classifications"] = "class smallint, major_id int, minor_id int, label citext, label_id citext, information_type citext, information_type_id citext, rank int",
            ["xml_schema_collections"] = "name citext, xml_collection_id int, schema_id int",
            ["masked_columns"] = "object_id int, column_id int, name citext, masking_function citext",
            ["filetable_system_defined_objects"] = "object_id int, parent_object_id int",
            ["edge_constraints"] = "name citext, object_id int, parent_object_id int, delete_referential_action smallint, is_system_named int",
            ["edge_constraint_clauses"] = "object_id int, from_object_id int, to_object_id int",
            ["trigger_events"] = "object_id int, type int, type_desc citext, is_first boolean, is_last boolean",
            ["system_sql_modules"] = "object_id int, definition text",
            ["spatial_index_tessellations"] = "object_id int, index_id int, bounding_box_xmax float8, bounding_box_xmin float8, bounding_box_ymax float8, "
                + "bounding_box_ymin float8, cells_per_object int, level_1_grid smallint, level_2_grid smallint, level_3_grid smallint, level_4_grid smallint",
            ["spatial_indexes"] = "object_id int, index_id int, name citext, spatial_index_type smallint",
            ["hash_indexes"] = "object_id int, index_id int, name citext, bucket_count bigint",
            ["xml_indexes"] = "object_id int, index_id int, name citext, using_xml_index_id int, secondary_type citext, xml_index_type smallint, path_id int",
            ["selective_xml_index_paths"] = "object_id int, index_id int, path_id int, name citext",
            ["internal_tables"] = "name citext, object_id int, parent_id int, parent_minor_id int, internal_type smallint",
            ["fulltext_indexes"] = "object_id int, unique_index_id int, fulltext_catalog_id int, is_enabled boolean, change_tracking_state citext, "
                + "change_tracking_state_desc citext, data_space_id int, stoplist_id int, property_list_id int",
            ["fulltext_index_columns"] = "object_id int, column_id int, type_column_id int, language_id int, statistical_semantics int",
            ["fulltext_catalogs"] = "name citext, fulltext_catalog_id int, path citext, is_default boolean, is_accent_sensitivity_on boolean, data_space_id int",
            ["fulltext_stoplists"] = "name citext, stoplist_id int",
            ["registered_search_property_lists"] = "name citext, property_list_id int",
            ["fulltext_languages"] = "lcid int, name citext",
            ["numbered_procedures"] = "object_id int, procedure_number smallint, definition text",
            ["numbered_procedure_parameters"] = "object_id int, procedure_number smallint, name citext, parameter_id int, system_type_id int, user_type_id int, "
                + "max_length smallint, precision smallint, scale smallint, is_output boolean, is_cursor_ref boolean",
            ["assembly_modules"] = "object_id int, assembly_id int, assembly_class citext, assembly_method citext, null_on_null_input boolean, execute_as_principal_id int",
            ["security_policies"] = "name citext, object_id int, principal_id int, schema_id int, is_not_for_replication boolean, is_enabled boolean, is_schema_bound boolean",
            ["assemblies"] = "name citext, principal_id int, assembly_id int, clr_name citext, permission_set smallint, is_visible boolean",
            ["assembly_types"] = "name citext, system_type_id int, user_type_id int, schema_id int, principal_id int, assembly_id int, assembly_class citext, is_user_defined boolean",
            ["assembly_files"] = "assembly_id int, name citext, file_id int",
            ["assembly_references"] = "assembly_id int, referenced_assembly_id int",
            ["column_master_keys"] = "name citext, column_master_key_id int",
            ["column_encryption_key_values"] = "column_encryption_key_id int, column_master_key_id int, encryption_algorithm_name citext, encrypted_value bytea",
            ["plan_guides"] = "name citext, plan_guide_id int, is_disabled boolean, query_text text, scope_type smallint, scope_object_id int, scope_batch text, parameters text, hints text",
            ["synonyms"] = "name citext, object_id int, principal_id int, schema_id int, base_object_name citext",
            ["sequences"] = "name citext, object_id int, principal_id int, schema_id int, start_value numeric, increment numeric, minimum_value numeric, "
                + "maximum_value numeric, is_cycling boolean, is_cached boolean, cache_size int, system_type_id int, user_type_id int, precision smallint, scale smallint, "
                + "current_value numeric, is_exhausted boolean, last_used_value numeric",
            ["symmetric_keys"] = "name citext, principal_id int, symmetric_key_id int, key_length int, key_algorithm citext, algorithm_desc citext",
            ["asymmetric_keys"] = "name citext, principal_id int, asymmetric_key_id int, sid uuid, pvt_key_encryption_type citext, thumbprint bytea",
            ["certificates"] = "name citext, principal_id int, certificate_id int, sid uuid, pvt_key_encryption_type citext, subject citext, thumbprint bytea",
            ["database_audit_specifications"] = "name citext, database_specification_id int, is_state_enabled boolean",
            ["event_notifications"] = "name citext, object_id int, parent_class smallint, parent_id int",
            ["service_message_types"] = "name citext, message_type_id int, principal_id int, validation citext, xml_collection_id int",
            ["service_contracts"] = "name citext, service_contract_id int, principal_id int",
            ["service_queues"] = "name citext, object_id int, principal_id int, schema_id int, is_activation_enabled boolean, is_receive_enabled boolean",
            ["services"] = "name citext, service_id int, principal_id int, service_queue_id int",
            ["routes"] = "name citext, route_id int, principal_id int, address citext",
            ["remote_service_bindings"] = "name citext, remote_service_binding_id int, principal_id int, remote_service_name citext",
            ["conversation_priorities"] = "name citext, priority_id int, service_contract_id int, local_service_id int, priority smallint",
            ["external_languages"] = "external_language_id int, language citext, principal_id int",
            ["external_libraries"] = "external_library_id int, name citext, principal_id int, language citext, scope smallint",
            ["database_recovery_status"] = "database_id int, database_guid uuid, family_guid uuid, last_log_backup_lsn numeric, recovery_fork_guid uuid",
            ["change_tracking_databases"] = "database_id int, is_auto_cleanup_on boolean, retention_period int, retention_period_units int",
            ["database_filestream_options"] = "database_id int, non_transacted_access smallint, directory_name citext",
            ["table_types"] = "name citext, system_type_id int, user_type_id int, schema_id int, principal_id int, type_table_object_id int, is_memory_optimized boolean",
        };
        private static readonly HashSet<string> CompatNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "sysobjects", "syscolumns", "systypes", "sysindexes", "sysdatabases", "syslogins", "sysusers" };
        private static readonly HashSet<string> SsFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "year", "month", "day", "eomonth", "len", "datalength", "charindex", "patindex", "stuff", "replicate", "space", "quotename",
            "isnumeric", "isdate", "str", "char", "unicode", "round"
        };

        private readonly IList<TSqlParserToken> tokens;
        private readonly Dictionary<TSqlFragment, int> order = new Dictionary<TSqlFragment, int>();
        private readonly Dictionary<int, List<TSqlFragment>> starts = new Dictionary<int, List<TSqlFragment>>();
        private readonly HashSet<string> ctes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly IRewriteContext ctx;

        /// <summary>Variables, global variables (@@x) and error functions (error_message()) in placeholder order.</summary>
        public readonly List<string> Variables = new List<string>();
        /// <summary>Result columns' names as the query spells them, by lower-case name.</summary>
        public readonly Dictionary<string, string> Names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Every identifier of the statement as spelled, by lower-case name: the last resort for a result column's name.</summary>
        public readonly Dictionary<string, string> Spelled = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Tables and views that the statement reads (schema, lower-case name).</summary>
        public readonly List<KeyValuePair<string, string>> Relations = new List<KeyValuePair<string, string>>();
        /// <summary>Result columns that are a bare variable (by position): they keep the variable's declared type.</summary>
        public readonly Dictionary<int, string> ResultVariables = new Dictionary<int, string>();
        /// <summary>Result columns that are tinyint in SQL Server (by position), which PostgreSQL holds as smallint: a cast to
        /// tinyint, or sys.indexes' fill_factor (SMO reads it as a byte).</summary>
        public readonly Dictionary<int, SqlType> ResultTypes = new Dictionary<int, SqlType>();
        /// <summary>The query whose select list gives the result's columns.</summary>
        public QuerySpecification ResultSpec;

        public Rewriter(TSqlFragment root, IRewriteContext ctx)
        {
            this.ctx = ctx;
            tokens = root.ScriptTokenStream;
            root.Accept(this);
        }

        public override void Visit(TSqlFragment node)
        {
            order[node] = order.Count;
            if (node.FirstTokenIndex < 0) return;
            if (!starts.TryGetValue(node.FirstTokenIndex, out var list)) starts[node.FirstTokenIndex] = list = new List<TSqlFragment>();
            list.Add(node);
            if (node is CommonTableExpression cte) ctes.Add(cte.ExpressionName.Value);
            if (node is Identifier id && id.Value != null && !Spelled.ContainsKey(id.Value)) Spelled[id.Value] = id.Value;
        }

        // ---- names

        public static string Q(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

        public static string Literal(string value) => value == null ? "NULL" : "'" + value.Replace("'", "''") + "'";

        private string Var(string name)
        {
            string key = name.ToLowerInvariant();
            int i = Variables.IndexOf(key);
            if (i < 0) { Variables.Add(key); i = Variables.Count - 1; }
            return Mark + i.ToString() + Mark;
        }

        /// <summary>A table, view or procedure name as PostgreSQL names it: "schema"."name", or "#temp".</summary>
        public string Table(SchemaObjectName name)
        {
            string baseName = name.BaseIdentifier.Value;
            if (baseName.StartsWith("#")) return Q(baseName);
            if (name.DatabaseIdentifier == null && name.SchemaIdentifier == null && ctes.Contains(baseName)) return Q(baseName);
            string schema = SchemaOf(name);
            Relations.Add(new KeyValuePair<string, string>(schema, baseName.ToLowerInvariant()));
            return Q(schema) + "." + Q(baseName);
        }

        public string SchemaOf(SchemaObjectName name)
        {
            string db = name.DatabaseIdentifier?.Value;
            return string.IsNullOrEmpty(db) ? ctx.Schema : ctx.SchemaOf(db);
        }

        private bool IsCatalog(SchemaObjectName name, out string function)
        {
            function = null;
            string schema = name.SchemaIdentifier?.Value ?? "";
            string baseName = name.BaseIdentifier.Value;
            if (schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
                function = "ss.info_" + baseName.ToLowerInvariant();
            else if ((schema.Equals("sys", StringComparison.OrdinalIgnoreCase) && CatalogNames.Contains(baseName))
                || ((schema == "" || schema.Equals("dbo", StringComparison.OrdinalIgnoreCase)) && CompatNames.Contains(baseName)))
                function = "ss.sys_" + (baseName.StartsWith("all_", StringComparison.OrdinalIgnoreCase) && !baseName.Equals("all_objects", StringComparison.OrdinalIgnoreCase) ? baseName.Substring(4) : baseName).ToLowerInvariant();
            else
                return false;
            string db = name.DatabaseIdentifier?.Value;
            string arg = baseName.Equals("servers", StringComparison.OrdinalIgnoreCase) ? Var("@@servername")
                : Literal(string.IsNullOrEmpty(db) ? ctx.Schema : ctx.SchemaOf(db));
            function += "(" + arg + ")";
            return true;
        }

        // ---- the walk

        public string Emit(TSqlFragment f) => f == null ? "" : Handle(f) ?? Span(f.FirstTokenIndex, f.LastTokenIndex, f);

        private string Span(TSqlFragment owner) => Span(owner.FirstTokenIndex, owner.LastTokenIndex, owner);

        private string Span(int first, int last, TSqlFragment owner)
        {
            int ownerOrder = owner != null && order.TryGetValue(owner, out int o) ? o : -1;
            var sb = new StringBuilder();
            for (int i = first; i <= last; i++)
            {
                TSqlParserToken token = tokens[i];
                if (token.TokenType == TSqlTokenType.Collate)
                {
                    i++;
                    while (i <= last && tokens[i].TokenType == TSqlTokenType.WhiteSpace) i++;
                    continue;
                }
                TSqlFragment pick = null;
                if (starts.TryGetValue(i, out var list))
                    foreach (TSqlFragment f in list)
                        if (f.LastTokenIndex <= last && order[f] > ownerOrder && (pick == null || order[f] < order[pick]) && IsRewritten(f))
                            pick = f;
                if (pick != null)
                {
                    sb.Append(Handle(pick) ?? Span(pick));
                    i = pick.LastTokenIndex;
                    continue;
                }
                if (token.TokenType == TSqlTokenType.EndOfFile || token.TokenType == TSqlTokenType.Exists) continue;
                sb.Append(token.TokenType == TSqlTokenType.Semicolon ? " " : token.Text);
            }
            return sb.ToString();
        }

        private static bool IsRewritten(TSqlFragment f) =>
            f is Identifier || f is SchemaObjectName || f is ColumnReferenceExpression || f is VariableReference || f is GlobalVariableExpression
            || f is Literal || f is TableReference || f is FunctionCall || f is CastCall || f is ConvertCall || f is TryCastCall || f is TryConvertCall
            || f is IIfCall || f is SearchedCaseExpression || f is SimpleCaseExpression || f is ParameterlessCall || f is DataTypeReference || f is QuerySpecification || f is SelectScalarExpression
            || f is SelectSetVariable || f is ExpressionWithSortOrder || f is BinaryExpression || f is BooleanIsNullExpression
            || f is WithCtesAndXmlNamespaces || f is BooleanComparisonExpression || f is ExistsPredicate || f is BinaryQueryExpression || f is LikePredicate;

        /// <summary>The rule for one fragment, or null to copy it with its inner fragments rewritten.</summary>
        private string Handle(TSqlFragment f)
        {
            switch (f)
            {
                case Identifier id: return Q(id.Value);
                case SchemaObjectName name: return Table(name);
                case ColumnReferenceExpression col: return Column(col);
                case VariableReference v: return Var(v.Name);
                case GlobalVariableExpression g:
                    return g.Name.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase) ? "CAST(ss.scope_identity() AS numeric(38,0))" : Var(g.Name);
                case StringLiteral s: return Literal(s.Value);
                case BinaryLiteral b: return "'\\x" + (b.Value.Length % 2 == 1 ? "0" : "") + (b.Value.Length > 2 ? b.Value.Substring(2) : "") + "'::bytea";
                case MoneyLiteral m: return m.Value.TrimStart('$');
                case Literal _: return null;
                case NamedTableReference t: return NamedTable(t);
                case VariableTableReference vt: return Q(vt.Variable.Name) + (vt.Alias != null ? " AS " + Q(vt.Alias.Value) : "");
                case SchemaObjectFunctionTableReference ft:
                    return Q(SchemaOf(ft.SchemaObject)) + "." + Q(ft.SchemaObject.BaseIdentifier.Value) + "(" + string.Join(", ", ft.Parameters.Select(Emit)) + ")"
                        + (ft.Alias != null ? " AS " + Q(ft.Alias.Value) : "");
                case UnqualifiedJoin uj when uj.UnqualifiedJoinType == UnqualifiedJoinType.CrossApply:
                    return Emit(uj.FirstTableReference) + " CROSS JOIN LATERAL " + Emit(uj.SecondTableReference);
                case UnqualifiedJoin uj when uj.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply:
                    return Emit(uj.FirstTableReference) + " LEFT JOIN LATERAL " + Emit(uj.SecondTableReference) + " ON true";
                case OpenQueryTableReference open:
                {
                    // OPENQUERY(server, 'query'): every linked server is this one, so the query runs here.
                    var parsed = (TSqlScript)new TSql160Parser(true).Parse(new System.IO.StringReader(open.Query.Value), out IList<ParseError> errors);
                    if (errors.Count > 0 || !(parsed.Batches[0].Statements[0] is SelectStatement inner))
                        throw new SqlError(102, 15, "Incorrect syntax in the query of OPENQUERY: " + (errors.Count > 0 ? errors[0].Message : open.Query.Value));
                    var sub = new Rewriter(inner, ctx);
                    string text = sub.Select(inner);
                    Relations.AddRange(sub.Relations);
                    foreach (KeyValuePair<string, string> n in sub.Names) if (!Spelled.ContainsKey(n.Key)) Spelled[n.Key] = n.Value;
                    return "(" + text + ")" + (open.Alias != null ? " AS " + Q(open.Alias.Value) : " AS \"openquery\"");
                }
                case TableReference _: return null;
                case FunctionCall call: return Function(call);
                case CastCall cast: return Convert(cast.DataType, cast.Parameter, null);
                case TryCastCall tc: return Convert(tc.DataType, tc.Parameter, null);
                case ConvertCall cv: return Convert(cv.DataType, cv.Parameter, cv.Style);
                case TryConvertCall tv: return Convert(tv.DataType, tv.Parameter, tv.Style);
                case IIfCall iif:
                {
                    int mixed = Mixed(new[] { iif.ThenExpression, iif.ElseExpression });
                    return "(CASE WHEN " + Emit(iif.Predicate) + " THEN " + Result(iif.ThenExpression, mixed) + " ELSE " + Result(iif.ElseExpression, mixed) + " END)";
                }
                case SearchedCaseExpression sc:
                {
                    int mixed = Mixed(sc.WhenClauses.Select(w => w.ThenExpression).Concat(new[] { sc.ElseExpression }));
                    return "CASE" + string.Concat(sc.WhenClauses.Select(w => " WHEN " + Emit(w.WhenExpression) + " THEN " + Result(w.ThenExpression, mixed)))
                        + (sc.ElseExpression != null ? " ELSE " + Result(sc.ElseExpression, mixed) : "") + " END";
                }
                case SimpleCaseExpression sc:
                {
                    int mixed = Mixed(sc.WhenClauses.Select(w => w.ThenExpression).Concat(new[] { sc.ElseExpression }));
                    return "CASE " + Emit(sc.InputExpression) + string.Concat(sc.WhenClauses.Select(w => " WHEN " + Emit(w.WhenExpression) + " THEN " + Result(w.ThenExpression, mixed)))
                        + (sc.ElseExpression != null ? " ELSE " + Result(sc.ElseExpression, mixed) : "") + " END";
                }
                case ParameterlessCall pc:
                    switch (pc.ParameterlessCallType)
                    {
                        case ParameterlessCallType.CurrentTimestamp: return "ss.getdate()";
                        case ParameterlessCallType.SystemUser: return Var("suser_sname()");
                        default: return "'dbo'";
                    }
                case DataTypeReference type: return Type(type);
                case QuerySpecification q: return Query(q);
                case SelectScalarExpression se: return SelectElement(se);
                case SelectSetVariable sv: return Emit(sv.Expression);
                case ExpressionWithSortOrder so:
                    return Emit(so.Expression) + (so.SortOrder == SortOrder.Descending ? " DESC NULLS LAST" : " NULLS FIRST");
                case BinaryExpression be when be.BinaryExpressionType == BinaryExpressionType.BitwiseXor:
                    return Operand(be.FirstExpression, be.SecondExpression) + " # " + Operand(be.SecondExpression, be.FirstExpression);
                case BinaryExpression be when be.FirstExpression is BinaryLiteral != be.SecondExpression is BinaryLiteral:
                    return Operand(be.FirstExpression, be.SecondExpression) + Span(be.FirstExpression.LastTokenIndex + 1, be.SecondExpression.FirstTokenIndex - 1, be)
                        + Operand(be.SecondExpression, be.FirstExpression);
                case BinaryExpression _: return null;
                case BooleanIsNullExpression isNull:
                    return "(" + Emit(isNull.Expression) + (isNull.IsNot ? " IS NOT NULL)" : " IS NULL)");
                case BooleanComparisonExpression cmp when cmp.ComparisonType == BooleanComparisonType.NotLessThan:
                    return Emit(cmp.FirstExpression) + " >= " + Emit(cmp.SecondExpression);
                case BooleanComparisonExpression cmp when cmp.ComparisonType == BooleanComparisonType.NotGreaterThan:
                    return Emit(cmp.FirstExpression) + " <= " + Emit(cmp.SecondExpression);
                case BooleanComparisonExpression cmp when IsBlankIsNull(cmp.FirstExpression) || IsBlankIsNull(cmp.SecondExpression):
                    // ISNULL(x, '') = '': SQL Server reads '' as the type of x (1900-01-01 for a date); compared as text here.
                    return BlankIsNull(cmp.FirstExpression) + " " + Span(cmp.FirstExpression.LastTokenIndex + 1, cmp.SecondExpression.FirstTokenIndex - 1, cmp)
                        + " " + BlankIsNull(cmp.SecondExpression);
                case BooleanComparisonExpression _: return null;
                case LikePredicate like when like.SecondExpression is StringLiteral pattern && pattern.Value.Contains("["):
                    // A pattern with a bracket class ([_], [a-c], [^x]) becomes a regular expression; SQL Server's comparison ignores case.
                    return "(CAST(" + Emit(like.FirstExpression) + " AS text)" + (like.NotDefined ? " !~* " : " ~* ")
                        + Literal(LikeRegex(pattern.Value, (like.EscapeExpression as StringLiteral)?.Value)) + ")";
                case ExistsPredicate exists: return "EXISTS (" + Emit(exists.Subquery.QueryExpression) + ")";
                case BinaryQueryExpression union:
                    return Branch(union.FirstQueryExpression) + (union.BinaryQueryExpressionType == BinaryQueryExpressionType.Union ? " UNION "
                        : union.BinaryQueryExpressionType == BinaryQueryExpressionType.Except ? " EXCEPT " : " INTERSECT ") + (union.All ? "ALL " : "")
                        + Branch(union.SecondQueryExpression) + (union.OrderByClause != null ? " " + Emit(union.OrderByClause) : "")
                        + (union.OffsetClause != null ? " " + Emit(union.OffsetClause) : "");
                case WithCtesAndXmlNamespaces with:
                    return "WITH RECURSIVE " + string.Join(", ", with.CommonTableExpressions.Select(c => Span(c))) + " ";
                default: return null;
            }
        }


        /// <summary>An operand; a binary literal beside a number is that number, as SQL Server converts it (0x1000000 is 16777216).</summary>
        private string Operand(ScalarExpression e, ScalarExpression other) => e is BinaryLiteral b && !(other is BinaryLiteral) ? BinaryNumber(b) : Emit(e);

        private static string BinaryNumber(BinaryLiteral b)
        {
            string hex = b.Value.Length > 2 ? b.Value.Substring(2) : "0";
            hex = hex.Length > 8 ? hex.Substring(Math.Max(0, hex.Length - 16)) : hex;
            long n = hex.Length > 8 ? (long)System.Convert.ToUInt64(hex, 16) : (int)System.Convert.ToUInt32(hex, 16);
            return n < 0 ? "(" + n + ")" : n.ToString();
        }

        private static string LikeRegex(string pattern, string escape)
        {
            var sb = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                int close = c == '[' && i + 2 <= pattern.Length ? pattern.IndexOf(']', i + 2) : -1;
                if (escape != null && c == escape[0] && i + 1 < pattern.Length) c = pattern[++i];
                else if (c == '%') { sb.Append(".*"); continue; }
                else if (c == '_') { sb.Append('.'); continue; }
                else if (close > 0)
                {
                    sb.Append('[').Append(pattern.Substring(i + 1, close - i - 1).Replace("\\", "\\\\")).Append(']');
                    i = close;
                    continue;
                }
                sb.Append(char.IsLetterOrDigit(c) || c == ' ' ? c.ToString() : "\\" + c);
            }
            return sb.Append('$').ToString();
        }

        private static bool IsBlankIsNull(ScalarExpression e) =>
            e is FunctionCall f && f.FunctionName.Value.Equals("isnull", StringComparison.OrdinalIgnoreCase) && f.Parameters.Count == 2
            && f.Parameters[1] is StringLiteral s && s.Value == "";

        private string BlankIsNull(ScalarExpression e) =>
            IsBlankIsNull(e) ? "coalesce(CAST(" + Emit(((FunctionCall)e).Parameters[0]) + " AS text), '')" : Emit(e);

        /// <summary>CASE results of integer literals (or SERVERPROPERTY numbers) and of other expressions: SQL Server converts the numbers to the others' type (bit).</summary>
        /// <summary>How a CASE's results go: 1 when integer literals (or SERVERPROPERTY numbers) stand beside other expressions, as SQL Server converts
        /// the numbers to the others' type (bit); 2 when all are numbers, binary literals among them being numbers too (THEN 0x200 ELSE 0 is an int).</summary>
        private int Mixed(IEnumerable<ScalarExpression> results) =>
            results.Any(r => Number(r, out _)) && results.Any(r => r != null && !Number(r, out _) && !(r is NullLiteral)) ? 1
            : results.Any(r => Number(r, out _) && !(r is BinaryLiteral)) ? 2 : 0;

        private bool Number(ScalarExpression e, out string text)
        {
            text = e is IntegerLiteral i ? i.Value : e is BinaryLiteral b ? BinaryNumber(b)
                : e is FunctionCall f && f.FunctionName.Value.Equals("serverproperty", StringComparison.OrdinalIgnoreCase) ? Emit(f) : null;
            return text != null && text.Length > 0 && text.All(char.IsDigit);
        }

        private string Result(ScalarExpression e, int mixed) =>
            mixed == 1 && Number(e, out string n) ? "'" + n + "'" : mixed == 2 && e is BinaryLiteral b ? BinaryNumber(b) : Emit(e);

        private string Column(ColumnReferenceExpression col)
        {
            IList<Identifier> ids = col.MultiPartIdentifier?.Identifiers;
            if (col.ColumnType == ColumnType.Wildcard)
                return ids == null || ids.Count == 0 ? "*" : Q(ids[ids.Count - 1].Value) + ".*";
            if (ids == null || ids.Count == 0) return col.ColumnType == ColumnType.IdentityCol ? "\"$identity\"" : "*";
            if (ids.Count == 1) return Q(ids[0].Value);
            string qualifier = ids[ids.Count - 2].Value;
            if (qualifier.Equals("inserted", StringComparison.OrdinalIgnoreCase) || qualifier.Equals("deleted", StringComparison.OrdinalIgnoreCase))
                if (InOutput) return Q(ids[ids.Count - 1].Value);
            return Q(qualifier) + "." + Q(ids[ids.Count - 1].Value);
        }

        private bool InOutput;

        private string NamedTable(NamedTableReference t)
        {
            string alias = t.Alias != null ? " AS " + Q(t.Alias.Value) : "";
            if ((t.SchemaObject.SchemaIdentifier?.Value ?? "").Equals("sys", StringComparison.OrdinalIgnoreCase) && EmptyViews.TryGetValue(t.SchemaObject.BaseIdentifier.Value, out string empty))
                return "(SELECT " + string.Join(", ", empty.Split(',').Select(c => c.Trim().Split(' ')).Select(c => "NULL::" + c[1] + " AS " + Q(c[0]))) + " WHERE false)"
                    + (alias != "" ? alias : " AS " + Q(t.SchemaObject.BaseIdentifier.Value));
            if (IsCatalog(t.SchemaObject, out string function))
                return function + (alias != "" ? alias : " AS " + Q(t.SchemaObject.BaseIdentifier.Value));
            return Table(t.SchemaObject) + alias;
        }

        // ---- types and functions

        public static string TypeText(DataTypeReference type)
        {
            var sb = new StringBuilder();
            for (int i = type.FirstTokenIndex; i <= type.LastTokenIndex; i++)
                if (type.ScriptTokenStream[i].TokenType != TSqlTokenType.WhiteSpace) sb.Append(type.ScriptTokenStream[i].Text);
            return sb.ToString();
        }

        public static SqlType SqlTypeOf(DataTypeReference type) => SqlType.Parse(TypeText(type));

        private static string Type(DataTypeReference type) => SqlTypeOf(type).PgType;

        private string Convert(DataTypeReference type, ScalarExpression value, ScalarExpression style)
        {
            SqlType target = SqlTypeOf(type);
            if (target.IsString)
            {
                // A string of a given length is cut to it, and char(n) is padded to it, as in SQL Server.
                string text = style != null ? "ss.tostr(" + Emit(value) + ", " + Emit(style) + ")" : "CAST(" + Emit(value) + " AS text)";
                if (target.Size > 0 && target.Name != "text" && target.Name != "ntext")
                    text = (target.Name.EndsWith("char") && !target.Name.EndsWith("varchar") ? "rpad(" : "left(") + text + ", " + target.Size + ")";
                return "CAST(" + text + " AS citext)";
            }
            if (style != null && (target.Name.StartsWith("datetime") || target.Name == "smalldatetime" || target.Name == "date"))
                return "CAST(ss.todatetime(CAST(" + Emit(value) + " AS text), " + Emit(style) + ") AS " + target.PgType + ")";
            return "CAST(" + Emit(value) + " AS " + target.PgType + ")";
        }

        private static string DatePart(ScalarExpression e)
        {
            string p = (e is StringLiteral s ? s.Value : e.ScriptTokenStream[e.FirstTokenIndex].Text).Trim('[', ']', '"').ToLowerInvariant();
            switch (p)
            {
                case "yy": case "yyyy": case "year": return "'year'";
                case "qq": case "q": case "quarter": return "'quarter'";
                case "mm": case "m": case "month": return "'month'";
                case "dy": case "y": case "dayofyear": return "'dayofyear'";
                case "wk": case "ww": case "week": return "'week'";
                case "dw": case "w": case "weekday": return "'weekday'";
                case "hh": case "hour": return "'hour'";
                case "mi": case "n": case "minute": return "'minute'";
                case "ss": case "s": case "second": return "'second'";
                case "ms": case "millisecond": return "'millisecond'";
                default: return "'day'";
            }
        }

        private string Args(FunctionCall call) =>
            (call.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + string.Join(", ", call.Parameters.Select(Emit));

        private string Call(string name, FunctionCall call) =>
            name + "(" + Args(call) + ")" + (call.OverClause != null ? " " + Emit(call.OverClause) : "");

        private string Function(FunctionCall call)
        {
            string name = call.FunctionName.Value.ToLowerInvariant();
            IList<ScalarExpression> a = call.Parameters;
            if (call.CallTarget is MultiPartIdentifierCallTarget target)
            {
                IList<Identifier> ids = target.MultiPartIdentifier.Identifiers;
                string schema = ids.Count >= 2 ? ctx.SchemaOf(ids[ids.Count - 2].Value) : ctx.Schema;
                return Q(schema) + "." + Q(name) + "(" + string.Join(", ", a.Select(Emit)) + ")";
            }
            switch (name)
            {
                case "isnull":
                    return "coalesce(" + Emit(a[0]) + ", " + (a[1] is IntegerLiteral i ? "'" + i.Value + "'" : Emit(a[1])) + ")";
                case "getdate": case "sysdatetime": case "current_timestamp": return "ss.getdate()";
                case "getutcdate": case "sysutcdatetime": return "ss.getutcdate()";
                case "newid": case "newsequentialid": return "gen_random_uuid()";
                case "dateadd": case "datediff": case "datepart": case "datename":
                    // A number where a date goes counts days from 1900-01-01 (DATEADD(day, DATEDIFF(day, 0, @d), 0)).
                    return "ss." + name + "(" + DatePart(a[0]) + ", " + string.Join(", ", a.Skip(1).Select((x, k) =>
                        k == 0 && name == "dateadd" ? Emit(x) : x is IntegerLiteral n ? "(TIMESTAMP '1900-01-01' + " + n.Value + " * interval '1 day')" : Emit(x))) + ")";
                case "count": return "CAST(" + Call("count", call) + " AS int)";
                case "count_big": return Call("count", call);
                case "sum": case "avg": return Call("ss." + name, call);
                case "nchar": return Call("ss.char", call);
                case "log": return Call("ln", call);
                case "log10": return Call("log", call);
                case "rand": return "random()";
                case "square": return "power(" + Emit(a[0]) + ", 2)";
                case "scope_identity": return "CAST(ss.scope_identity() AS numeric(38,0))";
                case "ident_current": return "ss.ident_current(" + Literal(ctx.Schema) + ", " + Emit(a[0]) + ")";
                case "object_id": return "ss.object_id(" + Literal(ctx.Schema) + ", " + Emit(a[0]) + ")";
                case "object_name": return "ss.object_name(" + Literal(ctx.Schema) + ", " + Emit(a[0]) + ")";
                case "object_definition": return "(SELECT m.definition FROM ss.modules m WHERE m.object_id = " + Emit(a[0]) + ")";
                case "db_name":
                    return a.Count == 0 ? Literal(ctx.DatabaseName) : "(SELECT d.name FROM ss.databases d WHERE d.database_id = " + Emit(a[0]) + ")";
                case "db_id":
                    return "(SELECT d.database_id FROM ss.databases d WHERE " + (a.Count == 0 ? "d.schema_name = " + Literal(ctx.Schema) : "d.name = " + Emit(a[0])) + ")";
                case "serverproperty":
                    // Typed where SQL Server's sql_variant holds a number, so that comparisons with numbers work.
                    switch (a[0] is StringLiteral sp ? sp.Value.ToLowerInvariant() : "")
                    {
                        case "engineedition": return "4";
                        case "editionid": return "CAST(-1592396055 AS bigint)";
                        case "isintegratedsecurityonly": case "isclustered": case "isfulltextinstalled": case "ishadrenabled": case "issingleuser": return "0";
                        case "servername": case "machinename": return Var("@@servername");
                        default: return "ss.serverproperty(" + Emit(a[0]) + ")";
                    }
                case "connectionproperty":
                    return "(CASE lower(" + Emit(a[0]) + ") WHEN 'net_transport' THEN 'TCP' WHEN 'protocol_type' THEN 'TSQL' WHEN 'auth_scheme' THEN 'SQL' "
                        + "WHEN 'local_net_address' THEN '127.0.0.1' WHEN 'client_net_address' THEN '127.0.0.1' END)";
                case "collationproperty":
                    return "(CASE lower(" + Emit(a[1]) + ") WHEN 'lcid' THEN 1033 WHEN 'comparisonstyle' THEN 196609 WHEN 'codepage' THEN 1252 WHEN 'version' THEN 0 END)";
                case "schema_name":
                    return a.Count == 0 ? "'dbo'" : "(CASE " + Emit(a[0]) + " WHEN 4 THEN 'sys' WHEN 3 THEN 'INFORMATION_SCHEMA' WHEN 2 THEN 'guest' WHEN 1 THEN 'dbo' END)";
                case "schema_id": return a.Count == 0 ? "1" : "(CASE lower(" + Emit(a[0]) + ") WHEN 'sys' THEN 4 WHEN 'information_schema' THEN 3 WHEN 'guest' THEN 2 ELSE 1 END)";
                case "type_name": return "(SELECT t.name FROM ss.sys_types('') t WHERE t.user_type_id = " + Emit(a[0]) + ")";
                case "databasepropertyex":
                    if (a[1] is StringLiteral prop && prop.Value.Equals("version", StringComparison.OrdinalIgnoreCase)) return "904";
                    return "ss.databasepropertyex(" + Emit(a[0]) + ", " + Emit(a[1]) + ")";
                case "host_name": case "app_name": case "suser_sname": case "suser_name": case "system_user":
                case "error_message": case "error_number": case "error_severity": case "error_state": case "error_line": case "error_procedure":
                    return Var(name + "()");
                case "user_name": case "current_user": case "user": case "session_user": return "'dbo'";
                case "user_id": case "suser_id": case "is_member": case "is_srvrolemember": case "has_dbaccess": return "1";
                case "fulltextserviceproperty": return "0";
                case "typeproperty": return "CAST(NULL AS int)";
                case "xml_schema_namespace": return "CAST(NULL AS text)";
                case "col_length":
                    return "(SELECT c.max_length FROM ss.sys_columns(" + Literal(ctx.Schema) + ") c WHERE c.object_id = (SELECT ss.object_id(" + Literal(ctx.Schema) + ", " + Emit(a[0])
                        + ")) AND c.name = " + Emit(a[1]) + ")";
                case "col_name": return "ss.colname(CAST(" + Emit(a[0]) + " AS oid), " + Emit(a[1]) + ")";
                case "columnproperty":
                    return "(SELECT CASE lower(" + Emit(a[2]) + ") WHEN 'isidentity' THEN c.is_identity::int WHEN 'allowsnull' THEN c.is_nullable::int WHEN 'precision' THEN c.precision "
                        + "WHEN 'scale' THEN c.scale ELSE 0 END FROM ss.sys_columns(" + Literal(ctx.Schema) + ") c WHERE c.object_id = " + Emit(a[0]) + " AND c.name = " + Emit(a[1]) + ")";
                case "indexproperty":
                    // Its own alias: the arguments name the caller's index alias, often i.
                    return "(SELECT CASE lower(" + Emit(a[2]) + ") WHEN 'isclustered' THEN (ss_ix.index_id = 1)::int WHEN 'isunique' THEN ss_ix.is_unique::int ELSE 0 END FROM ss.sys_indexes("
                        + Literal(ctx.Schema) + ") ss_ix WHERE ss_ix.object_id = " + Emit(a[0]) + " AND ss_ix.name = " + Emit(a[1]) + ")";
                case "objectproperty": case "objectpropertyex": return "ss.objectproperty(" + Emit(a[0]) + ", " + Emit(a[1]) + ")";
                case "choose":
                    return "(ARRAY[" + string.Join(", ", a.Skip(1).Select(Emit)) + "])[" + Emit(a[0]) + "]";
                default:
                    return Call(SsFunctions.Contains(name) ? "ss." + name : name, call);
            }
        }

        // ---- queries

        private string Query(QuerySpecification q)
        {
            bool concat = q.ForClause is XmlForClause xml && xml.Options.Any(o => o.OptionKind == XmlForClauseOptions.Path) && q.SelectElements.Count == 1;
            if (q.ForClause != null && !(q.ForClause is BrowseForClause) && !concat)
                throw new SqlError(40000, 16, "FOR XML and FOR JSON are not supported by this server.");
            var sb = new StringBuilder("SELECT ");
            if (concat)
            {
                // FOR XML PATH('') of one unnamed column joins the rows' values into one string.
                bool distinct = q.UniqueRowFilter == UniqueRowFilter.Distinct;
                var element = (SelectScalarExpression)q.SelectElements[0];
                sb.Append("string_agg(").Append(distinct ? "DISTINCT " : "").Append("CAST(").Append(Emit(element.Expression)).Append(" AS text), ''")
                  .Append(!distinct && q.OrderByClause != null ? " " + Emit(q.OrderByClause) : "").Append(')');
                if (q.FromClause != null) sb.Append(' ').Append(Emit(q.FromClause));
                if (q.WhereClause != null) sb.Append(' ').Append(Emit(q.WhereClause));
                if (q.GroupByClause != null) sb.Append(' ').Append(Emit(q.GroupByClause));
                if (q.HavingClause != null) sb.Append(' ').Append(Emit(q.HavingClause));
                return sb.ToString();
            }
            if (q.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
            int n = 0, position = 0;
            bool star = false;
            sb.Append(string.Join(", ", q.SelectElements.Select(e =>
            {
                string text = Emit(e);
                star |= e is SelectStarExpression;
                if (q == ResultSpec && !star && e is SelectScalarExpression sv && sv.Expression is VariableReference variable)
                    ResultVariables[position] = variable.Name;
                if (q == ResultSpec && e is SelectScalarExpression st && (st.Expression is CastCall cast && SqlTypeOf(cast.DataType).Name == "tinyint"
                    || st.Expression is ColumnReferenceExpression fill && fill.MultiPartIdentifier?.Identifiers.Last().Value.Equals("fill_factor", StringComparison.OrdinalIgnoreCase) == true))
                    ResultTypes[position] = SqlType.Of(System.Data.SqlDbType.TinyInt);
                position++;
                if (q == ResultSpec && e is SelectScalarExpression se)
                {
                    if (se.ColumnName != null) Spell(se.ColumnName.Value);
                    else if (se.Expression is ColumnReferenceExpression c && c.MultiPartIdentifier != null && c.ColumnType == ColumnType.Regular)
                        Spell(c.MultiPartIdentifier.Identifiers.Last().Value);
                    else text += " AS \"" + Unnamed + (n++) + "\"";
                }
                return text;
            })));
            if (q.FromClause != null) sb.Append(' ').Append(Emit(q.FromClause));
            if (q.WhereClause != null) sb.Append(' ').Append(Emit(q.WhereClause));
            if (q.GroupByClause != null) sb.Append(' ').Append(Emit(q.GroupByClause));
            if (q.HavingClause != null) sb.Append(' ').Append(Emit(q.HavingClause));
            if (q.OrderByClause != null) sb.Append(' ').Append(Emit(q.OrderByClause));
            if (q.OffsetClause != null) sb.Append(' ').Append(Emit(q.OffsetClause));
            if (q.TopRowFilter != null && !q.TopRowFilter.Percent) sb.Append(" LIMIT ").Append(Emit(q.TopRowFilter.Expression));
            return sb.ToString();
        }

        /// <summary>A UNION branch; one with TOP or ORDER BY goes in parentheses.</summary>
        private string Branch(QueryExpression q) =>
            q is QuerySpecification spec && (spec.TopRowFilter != null || spec.OrderByClause != null || spec.OffsetClause != null) ? "(" + Emit(q) + ")" : Emit(q);

        private void Spell(string name)
        {
            if (!Names.ContainsKey(name)) Names[name] = name;
        }

        private string SelectElement(SelectScalarExpression se)
        {
            string text = Emit(se.Expression);
            return se.ColumnName != null ? text + " AS " + Q(se.ColumnName.Value) : text;
        }

        /// <summary>The first query specification of a query expression (it names a UNION's columns).</summary>
        public static QuerySpecification FirstSpec(QueryExpression q)
        {
            while (true)
            {
                switch (q)
                {
                    case QuerySpecification spec: return spec;
                    case BinaryQueryExpression b: q = b.FirstQueryExpression; break;
                    case QueryParenthesisExpression p: q = p.QueryExpression; break;
                    default: return null;
                }
            }
        }

        // ---- statements

        public string Select(SelectStatement s)
        {
            ResultSpec = FirstSpec(s.QueryExpression);
            string query = Emit(s.WithCtesAndXmlNamespaces) + Emit(s.QueryExpression);
            if (s.Into == null) return query;
            bool temp = s.Into.BaseIdentifier.Value.StartsWith("#");
            return (temp ? "CREATE TEMP TABLE " : "CREATE TABLE ") + Table(s.Into) + " AS " + query;
        }

        /// <summary>A scalar expression as a one-row query.</summary>
        public string Expression(ScalarExpression e) => "SELECT " + Emit(e);

        /// <summary>A predicate as a one-row query giving 1 or 0.</summary>
        public string Predicate(BooleanExpression b) => "SELECT CASE WHEN " + Emit(b) + " THEN 1 ELSE 0 END";

        private string Target(TableReference target) =>
            target is NamedTableReference n ? Table(n.SchemaObject) : target is VariableTableReference v ? Q(v.Variable.Name) : Emit(target);

        private string Returning(OutputClause output)
        {
            if (output == null) return "";
            InOutput = true;
            try { return " RETURNING " + string.Join(", ", output.SelectColumns.Select(Emit)); }
            finally { InOutput = false; }
        }

        /// <summary>INSERT; without a column list, <paramref name="columns"/> (the table's columns but its identity) are named.</summary>
        public string Insert(InsertStatement s, IList<string> columns = null)
        {
            InsertSpecification spec = s.InsertSpecification;
            var sb = new StringBuilder(Emit(s.WithCtesAndXmlNamespaces));
            sb.Append("INSERT INTO ").Append(Target(spec.Target));
            if (spec.Columns.Count > 0)
                sb.Append(" (").Append(string.Join(", ", spec.Columns.Select(c => Q(c.MultiPartIdentifier.Identifiers.Last().Value)))).Append(')');
            else if (columns != null && !(spec.InsertSource is ValuesInsertSource v && v.IsDefaultValues))
                sb.Append(" (").Append(string.Join(", ", columns.Select(Q))).Append(')');
            switch (spec.InsertSource)
            {
                case ValuesInsertSource values when values.IsDefaultValues: sb.Append(" DEFAULT VALUES"); break;
                case ValuesInsertSource values:
                    sb.Append(" VALUES ").Append(string.Join(", ", values.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select(Emit)) + ")")));
                    break;
                case SelectInsertSource select:
                    if (spec.OutputClause != null) ResultSpec = null;
                    sb.Append(' ').Append(Emit(select.Select));
                    break;
                default:
                    throw new SqlError(40000, 16, "This form of INSERT is not supported by this server.");
            }
            return sb.Append(Returning(spec.OutputClause)).ToString();
        }

        /// <summary>
        /// The FROM table that an UPDATE or DELETE with a FROM clause names as its target, if any, bound as SQL Server binds it: the
        /// reference whose alias (or, unaliased, whose name) is the target's name, else the single reference of the target's table.
        /// </summary>
        private NamedTableReference FindTarget(TableReference target, FromClause from)
        {
            if (!(target is NamedTableReference t)) return null;
            string name = t.SchemaObject.BaseIdentifier.Value;
            List<NamedTableReference> refs = from.TableReferences.SelectMany(Named).ToList();
            NamedTableReference exposed = t.SchemaObject.SchemaIdentifier != null ? null
                : refs.FirstOrDefault(n => (n.Alias ?? n.SchemaObject.BaseIdentifier).Value.Equals(name, StringComparison.OrdinalIgnoreCase));
            List<NamedTableReference> same = refs.Where(n => n.SchemaObject.BaseIdentifier.Value.Equals(name, StringComparison.OrdinalIgnoreCase)
                && SchemaOf(n.SchemaObject) == SchemaOf(t.SchemaObject)).ToList();
            return exposed ?? (same.Count == 1 ? same[0] : null);
        }

        /// <summary>The tables of a FROM clause's own joins (not those inside its subqueries).</summary>
        private static IEnumerable<NamedTableReference> Named(TableReference r) =>
            r is NamedTableReference n ? new[] { n }
            : r is JoinTableReference j ? Named(j.FirstTableReference).Concat(Named(j.SecondTableReference))
            : r is JoinParenthesisTableReference p ? Named(p.Join) : Enumerable.Empty<NamedTableReference>();

        private string RefName(NamedTableReference t) => Q(t.Alias != null ? t.Alias.Value : t.SchemaObject.BaseIdentifier.Value);

        /// <summary>The references and ON conditions of a FROM item of inner joins, cross joins and parentheses only; false for any other join.</summary>
        private static bool Inner(TableReference r, List<TableReference> refs, List<BooleanExpression> on)
        {
            switch (r)
            {
                case QualifiedJoin q when q.QualifiedJoinType == QualifiedJoinType.Inner:
                    on.Add(q.SearchCondition);
                    return Inner(q.FirstTableReference, refs, on) && Inner(q.SecondTableReference, refs, on);
                case UnqualifiedJoin u when u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                    return Inner(u.FirstTableReference, refs, on) && Inner(u.SecondTableReference, refs, on);
                case JoinParenthesisTableReference p: return Inner(p.Join, refs, on);
                case JoinTableReference _: return false;
                default: refs.Add(r); return true;
            }
        }

        /// <summary>
        /// The FROM (<paramref name="keyword"/>) and WHERE of an UPDATE or DELETE whose target is bound to <paramref name="found"/>, and the
        /// target's alias. Over inner joins and comma lists the target takes the bound reference's own name, the other references follow the
        /// keyword and the ON conditions join the WHERE, so that an unqualified column names one column as in SQL Server; over outer joins the
        /// whole FROM stays and the target ("__t") is matched to the bound reference by ctid.
        /// </summary>
        private string Bound(NamedTableReference found, FromClause from, WhereClause where, string keyword, out string alias)
        {
            var refs = new List<TableReference>();
            var on = new List<BooleanExpression>();
            bool inner = from.TableReferences.All(r => Inner(r, refs, on));
            alias = inner ? RefName(found) : "\"__t\"";
            List<string> conditions = inner ? on.Select(Emit).ToList() : new List<string> { "\"__t\".ctid = " + RefName(found) + ".ctid" };
            if (where != null) conditions.Add(Emit(where.SearchCondition));
            refs = inner ? refs.Where(r => r != found).ToList() : from.TableReferences.ToList();
            return (refs.Count > 0 ? keyword + string.Join(", ", refs.Select(Emit)) : "")
                + (conditions.Count > 0 ? " WHERE " + string.Join(" AND ", conditions.Select(c => "(" + c + ")")) : "");
        }

        private string Limited(string table, TopRowFilter top, WhereClause where) =>
            " WHERE ctid IN (SELECT ctid FROM " + table + (where != null ? " " + Emit(where) : "") + " LIMIT " + Emit(top.Expression) + ")";

        public string Update(UpdateStatement s)
        {
            UpdateSpecification spec = s.UpdateSpecification;
            var sb = new StringBuilder(Emit(s.WithCtesAndXmlNamespaces));
            NamedTableReference found = spec.FromClause == null ? null : FindTarget(spec.Target, spec.FromClause);
            string table = found != null ? Table(found.SchemaObject) : Target(spec.Target), alias = null;
            string rest = found != null ? Bound(found, spec.FromClause, spec.WhereClause, " FROM ", out alias) : null;
            sb.Append("UPDATE ").Append(table).Append(found != null ? " AS " + alias : "").Append(" SET ");
            sb.Append(string.Join(", ", spec.SetClauses.Select(c =>
            {
                if (!(c is AssignmentSetClause set) || set.Column == null)
                    throw new SqlError(40000, 16, "This form of UPDATE ... SET is not supported by this server.");
                string column = Q(set.Column.MultiPartIdentifier.Identifiers.Last().Value);
                string value = Emit(set.NewValue);
                switch (set.AssignmentKind)
                {
                    case AssignmentKind.AddEquals: value = column + " + " + value; break;
                    case AssignmentKind.SubtractEquals: value = column + " - " + value; break;
                    case AssignmentKind.MultiplyEquals: value = column + " * " + value; break;
                    case AssignmentKind.DivideEquals: value = column + " / " + value; break;
                }
                return column + " = " + value;
            })));
            if (found != null) sb.Append(rest);
            else if (spec.FromClause != null)
            {
                sb.Append(' ').Append(Emit(spec.FromClause));
                if (spec.WhereClause != null) sb.Append(' ').Append(Emit(spec.WhereClause));
            }
            else if (spec.TopRowFilter != null) sb.Append(Limited(table, spec.TopRowFilter, spec.WhereClause));
            else if (spec.WhereClause != null) sb.Append(' ').Append(Emit(spec.WhereClause));
            return sb.Append(Returning(spec.OutputClause)).ToString();
        }

        public string Delete(DeleteStatement s)
        {
            DeleteSpecification spec = s.DeleteSpecification;
            var sb = new StringBuilder(Emit(s.WithCtesAndXmlNamespaces));
            NamedTableReference found = spec.FromClause == null ? null : FindTarget(spec.Target, spec.FromClause);
            string table = found != null ? Table(found.SchemaObject) : Target(spec.Target);
            sb.Append("DELETE FROM ").Append(table);
            if (found != null)
            {
                string rest = Bound(found, spec.FromClause, spec.WhereClause, " USING ", out string alias);
                sb.Append(" AS ").Append(alias).Append(rest);
            }
            else if (spec.FromClause != null)
            {
                sb.Append(" USING ").Append(string.Join(", ", spec.FromClause.TableReferences.Select(Emit)));
                if (spec.WhereClause != null) sb.Append(' ').Append(Emit(spec.WhereClause));
            }
            else if (spec.TopRowFilter != null) sb.Append(Limited(table, spec.TopRowFilter, spec.WhereClause));
            else if (spec.WhereClause != null) sb.Append(' ').Append(Emit(spec.WhereClause));
            return sb.Append(Returning(spec.OutputClause)).ToString();
        }

        // ---- tables, indexes, views

        /// <summary>The comment that keeps a column's original name and declared type.</summary>
        public static string ColumnComment(string name, SqlType type) => name + "\t" + type.Declared;

        private string ColumnDefinition(ColumnDefinition c, List<string> after, string table)
        {
            if (c.ComputedColumnExpression != null)
                throw new SqlError(40000, 16, "Computed columns are not supported by this server (column " + c.ColumnIdentifier.Value + ").");
            SqlType type = SqlTypeOf(c.DataType);
            var sb = new StringBuilder(Q(c.ColumnIdentifier.Value)).Append(' ').Append(type.PgType).Append(LengthCheck(c.ColumnIdentifier.Value, type, c.DataType));
            if (c.IdentityOptions != null)
                sb.Append(" GENERATED BY DEFAULT AS IDENTITY (START WITH ").Append(c.IdentityOptions.IdentitySeed != null ? Emit(c.IdentityOptions.IdentitySeed) : "1")
                  .Append(" INCREMENT BY ").Append(c.IdentityOptions.IdentityIncrement != null ? Emit(c.IdentityOptions.IdentityIncrement) : "1").Append(')');
            if (c.DefaultConstraint != null) sb.Append(" DEFAULT ").Append(Emit(c.DefaultConstraint.Expression));
            foreach (ConstraintDefinition k in c.Constraints)
            {
                if (k is NullableConstraintDefinition nullable) { if (!nullable.Nullable) sb.Append(" NOT NULL"); continue; }
                if (k.ConstraintIdentifier != null) sb.Append(" CONSTRAINT ").Append(Q(k.ConstraintIdentifier.Value));
                sb.Append(' ').Append(Constraint(k, true));
            }
            if (c.Index != null)
                after.Add("CREATE " + (c.Index.Unique ? "UNIQUE " : "") + "INDEX " + Q(table.Split('.').Last().Trim('"') + "$" + c.Index.Name.Value) + " ON " + table
                    + " (" + Q(c.ColumnIdentifier.Value) + ")");
            return sb.ToString();
        }

        /// <summary>The name prefix of the checks that keep a string or binary within its declared length (not listed as constraints).</summary>
        public const string LengthPrefix = "ss_len$";

        /// <summary>A string or binary of a declared length refuses a longer value, as in SQL Server (error 2628); trailing blanks don't count.</summary>
        private static string LengthCheck(string column, SqlType type, DataTypeReference declared) =>
            type.Size > 0 && TypeText(declared).Contains("(") && (type.IsString || type.Name == "varbinary" || type.Name == "binary")
                ? " CONSTRAINT " + Q(LengthPrefix + column) + " CHECK (length(" + (type.IsString ? "rtrim(" + Q(column) + "::text)" : Q(column)) + ") <= " + type.Size + ")" : "";

        private string Constraint(ConstraintDefinition k, bool inline)
        {
            switch (k)
            {
                case UniqueConstraintDefinition u:
                    return (u.IsPrimaryKey ? "PRIMARY KEY" : "UNIQUE") + (inline ? "" : " (" + string.Join(", ", u.Columns.Select(c => Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
                case ForeignKeyConstraintDefinition fk:
                    return (inline ? "" : "FOREIGN KEY (" + string.Join(", ", fk.Columns.Select(c => Q(c.Value))) + ") ") + "REFERENCES " + Table(fk.ReferenceTableName)
                        + (fk.ReferencedTableColumns.Count > 0 ? " (" + string.Join(", ", fk.ReferencedTableColumns.Select(c => Q(c.Value))) + ")" : "")
                        + Action("DELETE", fk.DeleteAction) + Action("UPDATE", fk.UpdateAction);
                case CheckConstraintDefinition check:
                    return "CHECK (" + Emit(check.CheckCondition) + ")";
                default:
                    throw new SqlError(40000, 16, "This constraint is not supported by this server.");
            }
        }

        private static string Action(string verb, DeleteUpdateAction action) =>
            action == DeleteUpdateAction.Cascade ? " ON " + verb + " CASCADE" : action == DeleteUpdateAction.SetNull ? " ON " + verb + " SET NULL"
            : action == DeleteUpdateAction.SetDefault ? " ON " + verb + " SET DEFAULT" : "";

        private string TableConstraint(ConstraintDefinition k) =>
            (k.ConstraintIdentifier != null ? "CONSTRAINT " + Q(k.ConstraintIdentifier.Value) + " " : "") + Constraint(k, false);

        /// <summary>CREATE TABLE, with the comments that keep its names and types, and its inline indexes.</summary>
        public List<string> CreateTable(SchemaObjectName name, TableDefinition definition, bool temp)
        {
            string table = temp ? Q(name.BaseIdentifier.Value) : Table(name);
            var after = new List<string>();
            var parts = new List<string>();
            foreach (ColumnDefinition c in definition.ColumnDefinitions) parts.Add(ColumnDefinition(c, after, table));
            foreach (ConstraintDefinition k in definition.TableConstraints) parts.Add(TableConstraint(k));
            foreach (IndexDefinition ix in definition.Indexes)
                after.Add("CREATE " + (ix.Unique ? "UNIQUE " : "") + "INDEX " + Q(name.BaseIdentifier.Value + "$" + ix.Name.Value) + " ON " + table
                    + " (" + string.Join(", ", ix.Columns.Select(c => Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
            var result = new List<string> { "CREATE " + (temp ? "TEMP " : "") + "TABLE " + table + " (" + string.Join(", ", parts) + ")" };
            result.Add("COMMENT ON TABLE " + table + " IS " + Literal(name.BaseIdentifier.Value));
            foreach (ColumnDefinition c in definition.ColumnDefinitions)
                result.Add("COMMENT ON COLUMN " + table + "." + Q(c.ColumnIdentifier.Value) + " IS " + Literal(ColumnComment(c.ColumnIdentifier.Value, SqlTypeOf(c.DataType))));
            result.AddRange(after);
            return result;
        }

        public List<string> AlterTableAdd(AlterTableAddTableElementStatement s)
        {
            string table = Table(s.SchemaObjectName);
            var after = new List<string>();
            var result = new List<string>();
            foreach (ColumnDefinition c in s.Definition.ColumnDefinitions)
            {
                result.Add("ALTER TABLE " + table + " ADD COLUMN " + ColumnDefinition(c, after, table));
                result.Add("COMMENT ON COLUMN " + table + "." + Q(c.ColumnIdentifier.Value) + " IS " + Literal(ColumnComment(c.ColumnIdentifier.Value, SqlTypeOf(c.DataType))));
            }
            foreach (ConstraintDefinition k in s.Definition.TableConstraints)
            {
                if (k is DefaultConstraintDefinition d)
                    result.Add("ALTER TABLE " + table + " ALTER COLUMN " + Q(d.Column.Value) + " SET DEFAULT " + Emit(d.Expression));
                else
                    result.Add("ALTER TABLE " + table + " ADD " + TableConstraint(k)
                        + (s.ExistingRowsCheckEnforcement == ConstraintEnforcement.NoCheck && k is ForeignKeyConstraintDefinition ? " NOT VALID" : ""));
            }
            foreach (IndexDefinition ix in s.Definition.Indexes)
                result.Add("CREATE " + (ix.Unique ? "UNIQUE " : "") + "INDEX " + Q(s.SchemaObjectName.BaseIdentifier.Value + "$" + ix.Name.Value) + " ON " + table
                    + " (" + string.Join(", ", ix.Columns.Select(c => Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
            result.AddRange(after);
            return result;
        }

        public List<string> AlterColumn(AlterTableAlterColumnStatement s)
        {
            string table = Table(s.SchemaObjectName);
            string column = Q(s.ColumnIdentifier.Value);
            var result = new List<string>();
            if (s.DataType != null)
            {
                SqlType type = SqlTypeOf(s.DataType);
                // The type changes only where PostgreSQL's type does (nvarchar(50) to nvarchar(100) stays citext), so views on it stay.
                string alter = "ALTER TABLE " + table + " ALTER COLUMN " + column + " TYPE " + type.PgType + " USING " + column + "::text::" + type.PgType;
                result.Add("DO $$ BEGIN IF (SELECT atttypid FROM pg_attribute WHERE attrelid = " + Literal(table) + "::regclass AND attname = " + Literal(s.ColumnIdentifier.Value.ToLowerInvariant())
                    + ") IS DISTINCT FROM " + Literal(type.PgType.Split('(')[0]) + "::regtype THEN EXECUTE " + Literal(alter) + "; END IF; END $$");
                result.Add("COMMENT ON COLUMN " + table + "." + column + " IS " + Literal(ColumnComment(s.ColumnIdentifier.Value, type)));
                result.Add("ALTER TABLE " + table + " DROP CONSTRAINT IF EXISTS " + Q(LengthPrefix + s.ColumnIdentifier.Value));
                string check = LengthCheck(s.ColumnIdentifier.Value, type, s.DataType);
                if (check != "") result.Add("ALTER TABLE " + table + " ADD" + check);
            }
            if (s.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NoOptionDefined || s.AlterTableAlterColumnOption == AlterTableAlterColumnOption.Null
                || s.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NotNull)
            {
                bool notNull = s.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NotNull
                    || s.ScriptTokenStream.Skip(s.FirstTokenIndex).Take(s.LastTokenIndex - s.FirstTokenIndex + 1)
                        .SkipWhile(t => t.TokenType != TSqlTokenType.Not).Any(t => t.TokenType == TSqlTokenType.Null);
                if (s.DataType != null || s.AlterTableAlterColumnOption != AlterTableAlterColumnOption.NoOptionDefined)
                    result.Add("ALTER TABLE " + table + " ALTER COLUMN " + column + (notNull ? " SET NOT NULL" : " DROP NOT NULL"));
            }
            return result;
        }

        public List<string> AlterTableDrop(AlterTableDropTableElementStatement s)
        {
            string table = Table(s.SchemaObjectName);
            return s.AlterTableDropTableElements.Select(e =>
                e.TableElementType == TableElementType.Column
                    ? "ALTER TABLE " + table + " DROP COLUMN " + (e.IsIfExists ? "IF EXISTS " : "") + Q(e.Name.Value)
                    : e.TableElementType == TableElementType.Index
                        ? "DROP INDEX IF EXISTS " + Q(SchemaOf(s.SchemaObjectName)) + "." + Q(s.SchemaObjectName.BaseIdentifier.Value + "$" + e.Name.Value)
                        : "ALTER TABLE " + table + " DROP CONSTRAINT IF EXISTS " + Q(e.Name.Value)).ToList();
        }

        public string CreateIndex(CreateIndexStatement s)
        {
            string table = Table(s.OnName);
            return "CREATE " + (s.Unique ? "UNIQUE " : "") + "INDEX " + Q(s.OnName.BaseIdentifier.Value + "$" + s.Name.Value) + " ON " + table
                + " (" + string.Join(", ", s.Columns.Select(c => Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : ""))) + ")"
                + (s.IncludeColumns.Count > 0 ? " INCLUDE (" + string.Join(", ", s.IncludeColumns.Select(c => Q(c.MultiPartIdentifier.Identifiers.Last().Value))) + ")" : "")
                + (s.FilterPredicate != null ? " WHERE " + Emit(s.FilterPredicate) : "");
        }

        public List<string> DropIndex(DropIndexStatement s)
        {
            var result = new List<string>();
            foreach (DropIndexClauseBase clause in s.DropIndexClauses)
            {
                if (clause is DropIndexClause d)
                    result.Add("DROP INDEX " + (s.IsIfExists ? "IF EXISTS " : "") + Q(SchemaOf(d.Object)) + "." + Q(d.Object.BaseIdentifier.Value + "$" + d.Index.Value));
                else if (clause is BackwardsCompatibleDropIndexClause b)
                    result.Add("DROP INDEX " + (s.IsIfExists ? "IF EXISTS " : "") + Q(b.Index.DatabaseIdentifier != null ? ctx.SchemaOf(b.Index.DatabaseIdentifier.Value) : ctx.Schema)
                        + "." + Q(b.Index.SchemaIdentifier.Value + "$" + b.Index.BaseIdentifier.Value));
            }
            return result;
        }

        public List<string> CreateView(ViewStatementBody s, bool replace)
        {
            string view = Table(s.SchemaObjectName);
            string select = Select(s.SelectStatement);
            var result = new List<string>();
            if (replace) result.Add("DROP VIEW IF EXISTS " + view);
            result.Add("CREATE VIEW " + view + (s.Columns.Count > 0 ? " (" + string.Join(", ", s.Columns.Select(c => Q(c.Value))) + ")" : "") + " AS " + select);
            result.Add("COMMENT ON VIEW " + view + " IS " + Literal(s.SchemaObjectName.BaseIdentifier.Value));
            foreach (Identifier c in s.Columns) Spell(c.Value);
            result.AddRange(Comments(view));
            return result;
        }

        /// <summary>The column comments of a table made from a query: the source columns' names and types, then the query's own spelling.</summary>
        public List<string> Comments(string table)
        {
            var result = new List<string> { "SELECT ss.copy_comments(" + Literal(table) + "::regclass, ARRAY[" + string.Join(", ", Relations.Select(r => Literal(Q(r.Key) + "." + Q(r.Value)))) + "]::text[])" };
            foreach (KeyValuePair<string, string> name in Names)
                result.Add("SELECT ss.set_colname(" + Literal(table) + "::regclass, " + Literal(name.Key.ToLowerInvariant()) + ", " + Literal(name.Value) + ")");
            return result;
        }
    }
}
