// Part of the SQL Server stand-in (see ../Contract.cs): administration in its plainest working form. A database
// is a PostgreSQL schema listed in ss.databases; logins and users are rows of ss.logins and ss.users; a backup
// (BACKUP DATABASE, sp_detach_db) is a file of this engine's own: the schema's tables, rows, keys, indexes,
// views and procedures, which RESTORE DATABASE and sp_attach_db read back, under the same or another name.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServer.Engine
{
    public sealed partial class Session
    {
        private const string BackupMagic = "SQLSERVER-STANDIN-BACKUP 1";

        private string Value(IdentifierOrValueExpression e, Frame f) => e == null ? null : e.ValueExpression != null ? Text(Eval(e.ValueExpression, f)) : e.Value;

        private string LiteralText(Literal l, Frame f) => l == null ? null : Text(Eval(l, f));

        /// <summary>The administration statements; false for a statement that is none of them.</summary>
        private bool Administer(TSqlStatement s, Frame f)
        {
            switch (s)
            {
                case CreateDatabaseStatement create:
                {
                    Match file = Regex.Match(SourceText(create), @"FILENAME\s*=\s*N?'([^']*)'", RegexOptions.IgnoreCase);
                    CreateDatabase(create.DatabaseName.Value, file.Success ? PhysicalPath(file.Groups[1].Value) : DataFile(create.DatabaseName.Value));
                    return true;
                }
                case DropDatabaseStatement drop:
                    foreach (Identifier db in drop.Databases) DropDatabase(db.Value, drop.IsIfExists);
                    return true;
                case AlterDatabaseModifyNameStatement rename:
                {
                    string from = SchemaFor(rename.DatabaseName.Value), to = rename.NewDatabaseName.Value.ToLowerInvariant();
                    Run(new[] { "ALTER SCHEMA " + Rewriter.Q(from) + " RENAME TO " + Rewriter.Q(to),
                        "UPDATE ss.databases SET name = " + Rewriter.Literal(rename.NewDatabaseName.Value) + ", schema_name = " + Rewriter.Literal(to) + " WHERE schema_name = " + Rewriter.Literal(from),
                        "UPDATE ss.modules SET db = " + Rewriter.Literal(to) + " WHERE db = " + Rewriter.Literal(from),
                        "UPDATE ss.users SET db = " + Rewriter.Literal(to) + " WHERE db = " + Rewriter.Literal(from) });
                    server.Changed();
                    return true;
                }
                case AlterDatabaseStatement alter:
                    if (alter.DatabaseName != null && !alter.UseCurrent) SchemaFor(alter.DatabaseName.Value);
                    return true;
                case BackupDatabaseStatement backup:
                    Backup(Value(backup.DatabaseName, f), PhysicalPath(Text(Eval(backup.Devices[0].PhysicalDevice, f))));
                    return true;
                case RestoreStatement restore: Restore(restore, f); return true;
                case CreateLoginStatement create:
                {
                    var source = create.Source as PasswordCreateLoginSource;
                    string defaultDb = source?.Options.OfType<IdentifierPrincipalOption>().FirstOrDefault(o => o.OptionKind == PrincipalOptionKind.DefaultDatabase)?.Identifier.Value
                        ?? Text(Eval(source?.Options.OfType<LiteralPrincipalOption>().FirstOrDefault(o => o.OptionKind == PrincipalOptionKind.DefaultDatabase)?.Value, f));
                    AddLogin(create.Name.Value, LiteralText(source?.Password, f), defaultDb);
                    return true;
                }
                case AlterLoginOptionsStatement alter:
                    foreach (PrincipalOption option in alter.Options)
                    {
                        if (option is PasswordAlterPrincipalOption password)
                            Admin("UPDATE ss.logins SET password = " + Rewriter.Literal(Server.Hash(alter.Name.Value, LiteralText(password.Password, f))) + " WHERE name = " + Rewriter.Literal(alter.Name.Value),
                                15151, "Cannot alter the login '" + alter.Name.Value + "', because it does not exist or you do not have permission.");
                        else if (option.OptionKind == PrincipalOptionKind.DefaultDatabase)
                            Run(new[] { "UPDATE ss.logins SET default_database = " + Rewriter.Literal(option is IdentifierPrincipalOption id ? id.Identifier.Value
                                : LiteralText(((LiteralPrincipalOption)option).Value, f)) + " WHERE name = " + Rewriter.Literal(alter.Name.Value) });
                    }
                    return true;
                case AlterLoginEnableDisableStatement enable:
                    Run(new[] { "UPDATE ss.logins SET is_disabled = " + (enable.IsEnable ? "false" : "true") + " WHERE name = " + Rewriter.Literal(enable.Name.Value) });
                    return true;
                case DropLoginStatement drop:
                    Admin("DELETE FROM ss.logins WHERE name = " + Rewriter.Literal(drop.Name.Value), 15151,
                        "Cannot drop the login '" + drop.Name.Value + "', because it does not exist or you do not have permission.");
                    return true;
                case CreateUserStatement user:
                    AddUser(f.Schema, user.Name.Value, user.UserLoginOption?.Identifier?.Value ?? user.Name.Value);
                    return true;
                case DropUserStatement drop:
                    Run(new[] { "DELETE FROM ss.users WHERE db = " + Rewriter.Literal(f.Schema) + " AND name = " + Rewriter.Literal(drop.Name.Value) });
                    return true;
                case AlterRoleStatement role when role.Action is AddMemberAlterRoleAction add:
                    AddRole(f, role.Name.Value, add.Member.Value, role is AlterServerRoleStatement);
                    return true;
                case AlterRoleStatement _: case AlterUserStatement _: case ReconfigureStatement _: case KillStatement _:
                    return true;
                case DbccStatement dbcc:
                    if (dbcc.Command == DbccCommand.CheckIdent && dbcc.Literals.Count > 0)
                    {
                        var rw = new Rewriter(dbcc, f);
                        string table = rw.Table(new SchemaObjectName { Identifiers = { new Identifier { Value = Text(Eval(dbcc.Literals[0].Value, f)).Trim('[', ']').Split('.').Last().Trim('[', ']') } } });
                        object seed = dbcc.Literals.Count > 2 ? Eval(dbcc.Literals[2].Value, f) : null;
                        Run(new[] { seed == null ? "SELECT ss.resync(" + Rewriter.Literal(table) + "::regclass)"
                            : "SELECT setval(pg_get_serial_sequence(" + Rewriter.Literal(table) + ", (SELECT attname FROM pg_attribute WHERE attrelid = " + Rewriter.Literal(table)
                                + "::regclass AND attidentity <> '')), " + Convert.ToInt64(seed) + ", true)" });
                    }
                    return true;
            }
            return false;
        }

        private void Admin(string sql, int error, string message)
        {
            if (Run(new[] { sql }) == 0) throw new SqlError(error, 16, message);
        }

        private void CreateDatabase(string name, string file)
        {
            if (server.SchemaOf(name, connection) != null)
                throw new SqlError(1801, 16, "Database '" + name + "' already exists. Choose a different database name.");
            string target = name.ToLowerInvariant();
            Run(new[] { "CREATE SCHEMA " + Rewriter.Q(target),
                "INSERT INTO ss.databases (name, schema_name, filename) VALUES (" + Rewriter.Literal(name) + ", " + Rewriter.Literal(target) + ", " + Rewriter.Literal(file) + ")" });
            server.Changed();
        }

        private void DropDatabase(string name, bool ifExists)
        {
            string target = server.SchemaOf(name, connection);
            if (target == null)
            {
                if (ifExists) return;
                throw new SqlError(3701, 11, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
            }
            if (target == schema) throw new SqlError(3702, 16, "Cannot drop database \"" + name + "\" because it is currently in use.");
            Run(new[] { "DROP SCHEMA " + Rewriter.Q(target) + " CASCADE",
                "DELETE FROM ss.parameters WHERE object_id IN (SELECT object_id FROM ss.modules WHERE db = " + Rewriter.Literal(target) + ")",
                "DELETE FROM ss.modules WHERE db = " + Rewriter.Literal(target), "DELETE FROM ss.users WHERE db = " + Rewriter.Literal(target),
                "DELETE FROM ss.databases WHERE schema_name = " + Rewriter.Literal(target) });
            server.Changed();
        }

        private void AddLogin(string name, string password, string defaultDb)
        {
            if (Run(new[] { "INSERT INTO ss.logins (name, password, default_database) VALUES (" + Rewriter.Literal(name) + ", " + Rewriter.Literal(Server.Hash(name, password))
                + ", " + Rewriter.Literal(defaultDb ?? "master") + ") ON CONFLICT DO NOTHING" }) == 0)
                throw new SqlError(15025, 16, "The server principal '" + name + "' already exists.");
        }

        private void AddUser(string db, string name, string loginName)
        {
            if (Run(new[] { "INSERT INTO ss.users (db, name, login) VALUES (" + Rewriter.Literal(db) + ", " + Rewriter.Literal(name) + ", " + Rewriter.Literal(loginName) + ") ON CONFLICT DO NOTHING" }) == 0)
                throw new SqlError(15023, 16, "User, group, or role '" + name + "' already exists in the current database.");
        }

        private void AddRole(Frame f, string role, string member, bool serverRole)
        {
            if (serverRole)
                Run(new[] { "UPDATE ss.logins SET sysadmin = true WHERE name = " + Rewriter.Literal(member) + " AND " + Rewriter.Literal(role) + " ILIKE 'sysadmin'" });
            else
                Run(new[] { "UPDATE ss.users SET roles = roles || " + Rewriter.Literal(role + ";") + " WHERE db = " + Rewriter.Literal(f.Schema) + " AND name = " + Rewriter.Literal(member) });
        }

        // ---- system procedures

        private static string Arg(List<Argument> args, int position, string name)
        {
            Argument a = args.FirstOrDefault(x => x.Name != null && x.Name.TrimStart('@').Equals(name, StringComparison.OrdinalIgnoreCase))
                ?? (position < args.Count && args[position].Name == null ? args[position] : null);
            return a == null || a.Value == null || a.Value is DBNull ? null : Text(a.Value);
        }

        /// <summary>The system procedures the code calls; null for a name that is none of them.</summary>
        private int? SystemProcedure(string name, List<Argument> args, Frame f)
        {
            switch (name)
            {
                case "sp_executesql": ExecuteSqlProcedure(args, f); return 0;
                case "sp_addlogin": AddLogin(Arg(args, 0, "loginame"), Arg(args, 1, "passwd"), Arg(args, 2, "defdb")); return 0;
                case "sp_droplogin": Run(new[] { "DELETE FROM ss.logins WHERE name = " + Rewriter.Literal(Arg(args, 0, "loginame")) }); return 0;
                case "sp_password":
                {
                    string login = Arg(args, 2, "loginame") ?? this.login;
                    Run(new[] { "UPDATE ss.logins SET password = " + Rewriter.Literal(Server.Hash(login, Arg(args, 1, "new"))) + " WHERE name = " + Rewriter.Literal(login) });
                    return 0;
                }
                case "sp_defaultdb":
                    Run(new[] { "UPDATE ss.logins SET default_database = " + Rewriter.Literal(Arg(args, 1, "defdb")) + " WHERE name = " + Rewriter.Literal(Arg(args, 0, "loginame")) });
                    return 0;
                case "sp_adduser": case "sp_grantdbaccess":
                {
                    string loginName = Arg(args, 0, "loginame");
                    AddUser(f.Schema, Arg(args, 1, "name_in_db") ?? loginName, loginName);
                    string group = name == "sp_adduser" ? Arg(args, 2, "grpname") : null;
                    if (group != null) AddRole(f, group, Arg(args, 1, "name_in_db") ?? loginName, false);
                    return 0;
                }
                case "sp_dropuser": case "sp_revokedbaccess":
                    Run(new[] { "DELETE FROM ss.users WHERE db = " + Rewriter.Literal(f.Schema) + " AND name = " + Rewriter.Literal(Arg(args, 0, "name_in_db")) });
                    return 0;
                case "sp_addrolemember": AddRole(f, Arg(args, 0, "rolename"), Arg(args, 1, "membername"), false); return 0;
                case "sp_addsrvrolemember": AddRole(f, Arg(args, 1, "rolename"), Arg(args, 0, "loginame"), true); return 0;
                case "sp_droprolemember": case "sp_change_users_login": case "sp_dboption": case "sp_droplinkedsrvlogin": case "sp_changedbowner": case "sp_addrole":
                case "sp_dbcmptlevel": case "sp_fulltext_database": case "sp_db_vardecimal_storage_format": case "sp_serveroption": case "sp_settriggerorder":
                    return 0;
                case "sp_addlinkedserver":
                {
                    string serverName = Arg(args, 0, "server");
                    if (Run(new[] { "INSERT INTO ss.servers (name, product, provider, data_source) VALUES (" + Rewriter.Literal(serverName) + ", " + Rewriter.Literal(Arg(args, 1, "srvproduct") ?? "")
                        + ", " + Rewriter.Literal(Arg(args, 2, "provider") ?? "SQLNCLI") + ", " + Rewriter.Literal(Arg(args, 3, "datasrc") ?? serverName) + ") ON CONFLICT DO NOTHING" }) == 0)
                        throw new SqlError(15028, 16, "The server '" + serverName + "' already exists.");
                    return 0;
                }
                case "sp_addlinkedsrvlogin":
                    Run(new[] { "UPDATE ss.servers SET remote_login = " + Rewriter.Literal(Arg(args, 3, "rmtuser")) + ", remote_password = " + Rewriter.Literal(Arg(args, 4, "rmtpassword"))
                        + " WHERE name = " + Rewriter.Literal(Arg(args, 0, "rmtsrvname")) });
                    return 0;
                case "sp_dropserver":
                    Admin("DELETE FROM ss.servers WHERE name = " + Rewriter.Literal(Arg(args, 0, "server")), 15015, "The server '" + Arg(args, 0, "server") + "' does not exist.");
                    return 0;
                case "sp_configure":
                {
                    string option = Arg(args, 0, "configname");
                    string value = Arg(args, 1, "configvalue");
                    if (option != null && value != null)
                        Run(new[] { "INSERT INTO ss.configurations VALUES (" + Rewriter.Literal(option) + ", " + int.Parse(value) + ") ON CONFLICT (name) DO UPDATE SET value = excluded.value" });
                    else
                        SelectText("SELECT name, 0 AS minimum, 2147483647 AS maximum, value AS config_value, value AS run_value FROM ss.configurations"
                            + (option != null ? " WHERE name = " + Rewriter.Literal(option) : ""), f);
                    return 0;
                }
                case "sp_rename": Rename(Arg(args, 0, "objname"), Arg(args, 1, "newname"), Arg(args, 2, "objtype"), f); return 0;
                case "sp_msforeachtable":
                {
                    string command = Arg(args, 0, "command1");
                    var tables = new List<string>();
                    SelectInto("SELECT ss.relname(c.oid)::text FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = "
                        + Rewriter.Literal(f.Schema) + " AND c.relkind = 'r' ORDER BY 1", row => tables.Add((string)row[0]));
                    foreach (string table in tables)
                        foreach (TSqlBatch batch in server.Parse(command.Replace("?", "[dbo].[" + table + "]")).Batches) RunList(batch.Statements, f);
                    return 0;
                }
                case "sp_attach_db":
                    RestoreFile(Arg(args, 0, "dbname"), PhysicalPath(Arg(args, 1, "filename1")), false);
                    return 0;
                case "sp_detach_db":
                {
                    string db = Arg(args, 0, "dbname");
                    string target = SchemaFor(db);
                    string file = null;
                    SelectInto("SELECT filename FROM ss.databases WHERE schema_name = " + Rewriter.Literal(target), row => file = row[0] as string);
                    Backup(db, file ?? DataFile(db));
                    DropDatabase(db, false);
                    return 0;
                }
                case "sp_helpdb":
                    SelectText("SELECT name, NULL::text AS db_size, 'sa' AS owner, database_id AS dbid, create_date AS created, 'Status=ONLINE' AS status, 150 AS compatibility_level FROM ss.databases", f);
                    return 0;
                case "sp_who": case "sp_who2":
                    SelectText("SELECT pid AS spid, state AS status, usename AS loginame, client_addr::text AS hostname, datname AS dbname, query AS cmd FROM pg_stat_activity", f);
                    return 0;
                case "sp_reset_connection":
                    return 0;
                default:
                    return null;
            }
        }

        private void SelectInto(string sql, Action<object[]> row)
        {
            var rw = new Rewriter(new TSqlScript(), new Frame { Session = this, Schema = schema, DatabaseName = Database });
            Query(sql, rw, null, null, row);
        }

        private void SelectText(string sql, Frame f)
        {
            var rw = new Rewriter(new TSqlScript(), f);
            rowCount = Query(sql, rw, f, columns => sink.BeginResult(columns), row => sink.Row(row));
            sink.Done(noCount ? (long?)null : rowCount);
        }

        /// <summary>sp_executesql @stmt, @params, @p1 = ...: the statement in a frame of its own parameters.</summary>
        private void ExecuteSqlProcedure(List<Argument> args, Frame caller)
        {
            string sql = args.Count > 0 ? Text(args[0].Value) : null;
            if (sql == null) return;
            Frame frame = NewFrame(caller);
            frame.Depth = caller.Depth + 1;
            var declared = new List<string>();
            string declarations = args.Count > 1 && args[1].Name?.TrimStart('@').Equals("params", StringComparison.OrdinalIgnoreCase) != false ? Text(args[1].Value) : null;
            if (!string.IsNullOrWhiteSpace(declarations))
            {
                string plain = Regex.Replace(declarations, @"\b(OUTPUT|OUT|READONLY)\b", "", RegexOptions.IgnoreCase);
                foreach (TSqlStatement s in server.Parse("DECLARE " + plain).Batches[0].Statements)
                    foreach (DeclareVariableElement d in ((DeclareVariableStatement)s).Declarations)
                    {
                        frame.Vars[d.VariableName.Value] = new Variable(Rewriter.SqlTypeOf(d.DataType), null);
                        declared.Add(d.VariableName.Value);
                    }
            }
            var bound = new Dictionary<string, Argument>(StringComparer.OrdinalIgnoreCase);
            int position = 0;
            foreach (Argument a in args.Skip(declarations != null ? 2 : 1))
            {
                string target = a.Name != null ? (a.Name.StartsWith("@") ? a.Name : "@" + a.Name) : position < declared.Count ? declared[position] : null;
                position++;
                if (target == null || !frame.Vars.TryGetValue(target, out Variable v))
                    throw new SqlError(8145, 16, (a.Name ?? "@" + position) + " is not a parameter for procedure sp_executesql.");
                v.Value = v.Type.Coerce(a.Value is DBNull ? null : a.Value);
                bound[target] = a;
            }
            try
            {
                foreach (TSqlBatch batch in server.Parse(sql).Batches) RunList(batch.Statements, frame);
            }
            finally { EndFrame(frame); }
            foreach (KeyValuePair<string, Argument> b in bound.Where(b => b.Value.IsOutput)) b.Value.Value = frame.Vars[b.Key].Value;
        }

        private void Rename(string objectName, string newName, string type, Frame f)
        {
            string[] parts = SplitName(objectName ?? "");
            var rw = new Rewriter(new TSqlScript(), f);
            if ((type ?? "").Equals("column", StringComparison.OrdinalIgnoreCase))
            {
                string table = Rewriter.Q(f.Schema) + "." + Rewriter.Q(parts[parts.Length - 2]);
                Run(new[] { "ALTER TABLE " + table + " RENAME COLUMN " + Rewriter.Q(parts[parts.Length - 1]) + " TO " + Rewriter.Q(newName),
                    "COMMENT ON COLUMN " + table + "." + Rewriter.Q(newName) + " IS " + Rewriter.Literal(newName) + " || E'\\t' || split_part(col_description("
                        + Rewriter.Literal(table) + "::regclass, (SELECT attnum FROM pg_attribute WHERE attrelid = " + Rewriter.Literal(table) + "::regclass AND attname = " + Rewriter.Literal(newName.ToLowerInvariant()) + ")), E'\\t', 2)" });
            }
            else if (server.FindModule(f.Schema, parts.Last()) != null)
                Run(new[] { "UPDATE ss.modules SET name = " + Rewriter.Literal(newName) + " WHERE db = " + Rewriter.Literal(f.Schema) + " AND name = " + Rewriter.Literal(parts.Last()) });
            else
            {
                string table = Rewriter.Q(f.Schema) + "." + Rewriter.Q(parts.Last());
                Run(new[] { "ALTER TABLE " + table + " RENAME TO " + Rewriter.Q(newName), "COMMENT ON TABLE " + Rewriter.Q(f.Schema) + "." + Rewriter.Q(newName) + " IS " + Rewriter.Literal(newName) });
            }
            server.Changed();
        }

        // ---- backup files

        /// <summary>A path as the code gives it (C:\dir\file.bak) on this machine (/dir/file.bak), as Mono's MONO_IOMAP reads it.</summary>
        private static string PhysicalPath(string path)
        {
            if (string.IsNullOrEmpty(path)) throw new SqlError(3201, 16, "Cannot open backup device ''. Operating system error 2(The system cannot find the file specified.).");
            string p = Regex.Replace(path.Replace('\\', '/'), "^[A-Za-z]:", "");
            return p.StartsWith("//") ? "/" + p.TrimStart('/') : p;
        }

        internal static string DataFile(string db) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SqlServerStandIn", db + ".mdf");

        private static string Encode(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));

        private static string Decode(string s) => Encoding.UTF8.GetString(Convert.FromBase64String(s));

        /// <summary>Writes a database to a file: a header, then one line per step to replay ("kind TAB base64").</summary>
        private void Backup(string database, string path)
        {
            string source = SchemaFor(database);
            string name = server.DatabaseName(source, connection);
            var steps = new List<KeyValuePair<string, string>>();
            var tables = new List<string>();
            Raw("SET search_path = " + Rewriter.Q(source) + ", public, ss");
            try
            {
                string ns = "(SELECT oid FROM pg_namespace WHERE nspname = " + Rewriter.Literal(source) + ")";
                SelectInto(@"SELECT c.relname::text, coalesce(obj_description(c.oid, 'pg_class'), ''),
  (SELECT string_agg(quote_ident(a.attname) || ' ' || format_type(a.atttypid, a.atttypmod)
     || CASE WHEN a.attidentity <> '' THEN ' GENERATED BY DEFAULT AS IDENTITY (START WITH ' || s.seqstart || ' INCREMENT BY ' || s.seqincrement || ')' ELSE '' END
     || CASE WHEN a.attnotnull THEN ' NOT NULL' ELSE '' END || coalesce(' DEFAULT ' || pg_get_expr(d.adbin, d.adrelid), ''), ', ' ORDER BY a.attnum)
   FROM pg_attribute a LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum
   LEFT JOIN pg_sequence s ON s.seqrelid = pg_get_serial_sequence(quote_ident(" + Rewriter.Literal(source) + @") || '.' || quote_ident(c.relname), a.attname)::regclass
   WHERE a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped),
  (SELECT string_agg('COMMENT ON COLUMN ' || quote_ident(c.relname) || '.' || quote_ident(a.attname) || ' IS ' || quote_literal(col_description(c.oid, a.attnum)), ';')
   FROM pg_attribute a WHERE a.attrelid = c.oid AND a.attnum > 0 AND col_description(c.oid, a.attnum) IS NOT NULL)
  FROM pg_class c WHERE c.relnamespace = " + ns + " AND c.relkind = 'r' ORDER BY c.oid", row =>
                {
                    string table = Rewriter.Q((string)row[0]);
                    tables.Add(table);
                    steps.Add(new KeyValuePair<string, string>("SQL", "CREATE TABLE " + table + " (" + row[2] + ")"));
                    steps.Add(new KeyValuePair<string, string>("SQL", "COMMENT ON TABLE " + table + " IS " + Rewriter.Literal((string)row[1])));
                    if (row[3] is string comments) steps.Add(new KeyValuePair<string, string>("SQL", comments));
                });
                foreach (string table in tables)
                    using (TextReader reader = connection.BeginTextExport("COPY " + table + " TO STDOUT"))
                        steps.Add(new KeyValuePair<string, string>("COPY", table + "\n" + reader.ReadToEnd()));
                foreach (string table in tables) steps.Add(new KeyValuePair<string, string>("SQL", "SELECT ss.resync(" + Rewriter.Literal(table) + "::regclass)"));
                SelectInto("SELECT 'ALTER TABLE ' || quote_ident(c.relname) || ' ADD CONSTRAINT ' || quote_ident(k.conname) || ' ' || pg_get_constraintdef(k.oid) FROM pg_constraint k "
                    + "JOIN pg_class c ON c.oid = k.conrelid WHERE c.relnamespace = " + ns + " ORDER BY k.contype = 'f', k.oid",
                    row => steps.Add(new KeyValuePair<string, string>("SQL", (string)row[0])));
                SelectInto("SELECT pg_get_indexdef(x.indexrelid) FROM pg_index x JOIN pg_class i ON i.oid = x.indexrelid WHERE i.relnamespace = " + ns
                    + " AND NOT EXISTS (SELECT 1 FROM pg_constraint k WHERE k.conindid = x.indexrelid) ORDER BY i.oid",
                    row => steps.Add(new KeyValuePair<string, string>("SQL", (string)row[0])));
                SelectInto("SELECT 'CREATE VIEW ' || quote_ident(c.relname) || ' AS ' || pg_get_viewdef(c.oid), 'COMMENT ON VIEW ' || quote_ident(c.relname) || ' IS ' || quote_literal(coalesce(obj_description(c.oid, 'pg_class'), '')) "
                    + "FROM pg_class c WHERE c.relnamespace = " + ns + " AND c.relkind = 'v' ORDER BY c.oid", row =>
                {
                    steps.Add(new KeyValuePair<string, string>("SQL", (string)row[0]));
                    steps.Add(new KeyValuePair<string, string>("SQL", (string)row[1]));
                });
                SelectInto("SELECT name::text, type, definition FROM ss.modules WHERE db = " + Rewriter.Literal(source) + " ORDER BY object_id",
                    row => steps.Add(new KeyValuePair<string, string>("MODULE", row[0] + "\t" + row[1] + "\t" + row[2])));
            }
            finally
            {
                Raw("SET search_path = public, ss");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (var writer = new StreamWriter(path, false, new UTF8Encoding(false)))
            {
                writer.WriteLine(BackupMagic);
                writer.WriteLine("DATABASE\t" + Encode(name));
                writer.WriteLine("DATE\t" + Encode(DateTime.Now.ToString("o")));
                writer.WriteLine("SERVER\t" + Encode(server.Name));
                foreach (KeyValuePair<string, string> step in steps) writer.WriteLine(step.Key + "\t" + Encode(step.Value));
            }
            sink.Info(3014, "BACKUP DATABASE successfully processed " + tables.Count + " tables.");
        }

        private static List<KeyValuePair<string, string>> ReadBackup(string path)
        {
            if (!File.Exists(path))
                throw new SqlError(3201, 16, "Cannot open backup device '" + path + "'. Operating system error 2(The system cannot find the file specified.).");
            string[] lines = File.ReadAllLines(path);
            if (lines.Length == 0 || lines[0] != BackupMagic)
                throw new SqlError(3241, 16, "The media family on device '" + path + "' is incorrectly formed. SQL Server cannot process this media family.");
            return lines.Skip(1).Where(l => l.Length > 0).Select(l => new KeyValuePair<string, string>(l.Substring(0, l.IndexOf('\t')), Decode(l.Substring(l.IndexOf('\t') + 1)))).ToList();
        }

        private void Restore(RestoreStatement restore, Frame f)
        {
            string path = PhysicalPath(Text(Eval(restore.Devices[0].PhysicalDevice, f)));
            List<KeyValuePair<string, string>> steps = ReadBackup(path);
            string original = steps.First(s => s.Key == "DATABASE").Value;
            switch (restore.Kind)
            {
                case RestoreStatementKind.HeaderOnly:
                {
                    DateTime date = DateTime.Parse(steps.First(s => s.Key == "DATE").Value, null, System.Globalization.DateTimeStyles.RoundtripKind);
                    SelectText("SELECT " + string.Join(", ", new[]
                    {
                        "''::text AS \"BackupName\"", "''::text AS \"BackupDescription\"", "1::smallint AS \"BackupType\"", "NULL::timestamp AS \"ExpirationDate\"", "0::smallint AS \"Compressed\"",
                        "1::smallint AS \"Position\"", "2::smallint AS \"DeviceType\"", Rewriter.Literal(login) + "::text AS \"UserName\"", Rewriter.Literal(steps.First(s => s.Key == "SERVER").Value) + "::text AS \"ServerName\"",
                        Rewriter.Literal(original) + "::text AS \"DatabaseName\"", "904 AS \"DatabaseVersion\"", Rewriter.Literal(date.ToString("yyyy-MM-dd HH:mm:ss")) + "::timestamp AS \"DatabaseCreationDate\"",
                        new FileInfo(path).Length + "::numeric(20,0) AS \"BackupSize\"", "15::smallint AS \"SoftwareVersionMajor\"", "0::smallint AS \"SoftwareVersionMinor\"", "2000::smallint AS \"SoftwareVersionBuild\"",
                        "'SQL_Latin1_General_CP1_CI_AS'::text AS \"Collation\"", Rewriter.Literal(steps.First(s => s.Key == "SERVER").Value) + "::text AS \"MachineName\"", "'SIMPLE'::text AS \"RecoveryModel\"",
                        "'Database'::text AS \"BackupTypeDescription\"", Rewriter.Literal(date.ToString("yyyy-MM-dd HH:mm:ss")) + "::timestamp AS \"BackupStartDate\"",
                        Rewriter.Literal(date.ToString("yyyy-MM-dd HH:mm:ss")) + "::timestamp AS \"BackupFinishDate\"", "150::smallint AS \"CompatibilityLevel\""
                    }), f);
                    return;
                }
                case RestoreStatementKind.FileListOnly:
                    SelectText("SELECT * FROM (VALUES (" + Rewriter.Literal(original) + "::text, " + Rewriter.Literal(DataFile(original)) + "::text, 'D'::text, 'PRIMARY'::text, 0::numeric(20,0), 0::numeric(20,0), 1::bigint), ("
                        + Rewriter.Literal(original + "_log") + ", " + Rewriter.Literal(Path.ChangeExtension(DataFile(original), ".ldf")) + ", 'L', NULL, 0, 0, 2)) v(\"LogicalName\", \"PhysicalName\", \"Type\", \"FileGroupName\", \"Size\", \"MaxSize\", \"FileId\")", f);
                    return;
                case RestoreStatementKind.VerifyOnly: case RestoreStatementKind.LabelOnly:
                    return;
            }
            string name = Value(restore.DatabaseName, f) ?? original;
            bool replace = restore.Options.Any(o => o.OptionKind == RestoreOptionKind.Replace);
            RestoreFile(name, path, replace);
        }

        private void RestoreFile(string name, string path, bool replace)
        {
            List<KeyValuePair<string, string>> steps = ReadBackup(path);
            if (server.SchemaOf(name, connection) != null)
            {
                if (!replace) throw new SqlError(1801, 16, "Database '" + name + "' already exists. Choose a different database name.");
                DropDatabase(name, false);
            }
            CreateDatabase(name, path);
            string target = SchemaFor(name);
            Raw("SET search_path = " + Rewriter.Q(target) + ", public, ss");
            try
            {
                foreach (KeyValuePair<string, string> step in steps)
                    switch (step.Key)
                    {
                        case "SQL": Run(new[] { step.Value }); break;
                        case "COPY":
                        {
                            int newline = step.Value.IndexOf('\n');
                            using (TextWriter writer = connection.BeginTextImport("COPY " + step.Value.Substring(0, newline) + " FROM STDIN"))
                                writer.Write(step.Value.Substring(newline + 1));
                            break;
                        }
                        case "MODULE":
                        {
                            string[] parts = step.Value.Split(new[] { '\t' }, 3);
                            Run(new[] { "INSERT INTO ss.modules (db, name, type, definition) VALUES (" + Rewriter.Literal(target) + ", " + Rewriter.Literal(parts[0]) + ", "
                                + Rewriter.Literal(parts[1]) + ", " + Rewriter.Literal(parts[2]) + ")" });
                            break;
                        }
                    }
            }
            finally
            {
                Raw("SET search_path = public, ss");
            }
            server.Changed();
            var frame = new Frame { Session = this, Schema = target, DatabaseName = name };
            foreach (KeyValuePair<string, string> step in steps.Where(s => s.Key == "MODULE" && s.Value.Split('\t')[1] == "FN"))
                if (server.Parse(step.Value.Split(new[] { '\t' }, 3)[2]).Batches[0].Statements[0] is FunctionStatementBody function)
                    CreateFunction(function, frame, false);
        }
    }
}
