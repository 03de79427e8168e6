// Part of the SQL Server stand-in (see ../Contract.cs): the server side of the engine, one per process. It
// prepares PostgreSQL (Builtins), checks logins, and keeps what all sessions share: parsed batches, stored
// procedures, and the original names and declared types of table columns.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServer.Engine
{
    /// <summary>Holds the PostgreSQL connection settings; each TDS connection opens a <see cref="Session"/> through it.</summary>
    public sealed class Server
    {
        private readonly string postgres, lookups;
        private readonly string saPassword;
        private readonly object sync = new object();
        private bool prepared;
        private readonly Dictionary<string, TSqlScript> parsed = new Dictionary<string, TSqlScript>();
        private readonly Dictionary<string, Module> modules = new Dictionary<string, Module>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<uint, Dictionary<int, ColumnInfo>> columns = new Dictionary<uint, Dictionary<int, ColumnInfo>>();
        private readonly Dictionary<string, Dictionary<string, string>> relations = new Dictionary<string, Dictionary<string, string>>();
        private readonly Dictionary<string, string> schemas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        static Server()
        {
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
        }

        /// <param name="saPassword">The password of the login sa, made at the first start; else the setting SaPassword.</param>
        public Server(string postgresConnectionString, string saPassword = null)
        {
            // Each session holds its connection while its client keeps it open, so only PostgreSQL's max_connections limits them;
            // the shared look-ups (modules, columns) have a small pool of their own, which sessions holding every connection can't stall.
            var builder = new NpgsqlConnectionStringBuilder(postgresConnectionString) { IncludeErrorDetail = true, CommandTimeout = 0, MaxPoolSize = 1000 };
            postgres = builder.ConnectionString;
            lookups = new NpgsqlConnectionStringBuilder(postgres) { ApplicationName = "SqlServer look-ups", MaxPoolSize = 8 }.ConnectionString;
            this.saPassword = saPassword ?? ConfigurationManager.AppSettings["SaPassword"] ?? "";
        }

        /// <summary>The name this server answers to (@@SERVERNAME, sys.servers).</summary>
        public string Name => Environment.MachineName;

        internal NpgsqlConnection Connect(bool lookup = false)
        {
            var connection = new NpgsqlConnection(lookup ? lookups : postgres);
            connection.Open();
            return connection;
        }

        private void Prepare()
        {
            lock (sync)
            {
                if (prepared) return;
                string version = Hash("builtins", Builtins.Script);
                using (NpgsqlConnection connection = Connect())
                using (NpgsqlTransaction transaction = connection.BeginTransaction())
                {
                    bool current;
                    using (var command = new NpgsqlCommand("SELECT pg_advisory_xact_lock(1433); CREATE SCHEMA IF NOT EXISTS ss; "
                        + "CREATE TABLE IF NOT EXISTS ss.meta (key text PRIMARY KEY, value text); SELECT value FROM ss.meta WHERE key = 'builtins'", connection, transaction))
                        current = command.ExecuteScalar() as string == version;
                    if (!current)
                    {
                        // The catalogue functions are made anew, as their columns may have changed since.
                        using (var command = new NpgsqlCommand(@"DO $$ DECLARE r record; BEGIN
  FOR r IN SELECT p.oid::regprocedure AS f FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
    WHERE n.nspname = 'ss' AND (p.proname LIKE 'sys\_%' OR p.proname LIKE 'info\_%') LOOP EXECUTE 'DROP FUNCTION ' || r.f; END LOOP; END $$;
" + Builtins.Script, connection, transaction))
                            command.ExecuteNonQuery();
                        using (var command = new NpgsqlCommand("INSERT INTO ss.meta VALUES ('builtins', @v) ON CONFLICT (key) DO UPDATE SET value = excluded.value", connection, transaction))
                        {
                            command.Parameters.AddWithValue("v", version);
                            command.ExecuteNonQuery();
                        }
                    }
                    using (var command = new NpgsqlCommand("INSERT INTO ss.logins (name, password, sysadmin) VALUES ('sa', @p, true) ON CONFLICT DO NOTHING; "
                        + "UPDATE ss.databases SET filename = @dir || '/' || name || '.mdf' WHERE filename IS NULL", connection, transaction))
                    {
                        command.Parameters.AddWithValue("p", Hash("sa", saPassword));
                        command.Parameters.AddWithValue("dir", System.IO.Path.GetDirectoryName(Session.DataFile("x")));
                        command.ExecuteNonQuery();
                    }
                    using (var command = new NpgsqlCommand(@"CREATE OR REPLACE FUNCTION ss.serverproperty(text) RETURNS text LANGUAGE sql STABLE AS $f$
SELECT CASE lower($1) WHEN 'servername' THEN " + Rewriter.Literal(Name) + " WHEN 'machinename' THEN " + Rewriter.Literal(Name) + @"
  WHEN 'productversion' THEN '15.0.2000.5' WHEN 'productlevel' THEN 'RTM' WHEN 'edition' THEN 'Express Edition (64-bit)' WHEN 'engineedition' THEN '4'
  WHEN 'collation' THEN 'SQL_Latin1_General_CP1_CI_AS' WHEN 'isintegratedsecurityonly' THEN '0' WHEN 'isclustered' THEN '0' WHEN 'instancename' THEN NULL
  WHEN 'productmajorversion' THEN '15' ELSE NULL END $f$;
CREATE OR REPLACE FUNCTION ss.databasepropertyex(text, text) RETURNS text LANGUAGE sql STABLE AS $f$
SELECT CASE WHEN NOT EXISTS (SELECT 1 FROM ss.databases WHERE name = $1) THEN NULL ELSE CASE lower($2) WHEN 'status' THEN 'ONLINE'
  WHEN 'recovery' THEN 'SIMPLE' WHEN 'useraccess' THEN 'MULTI_USER' WHEN 'updateability' THEN 'READ_WRITE' WHEN 'collation' THEN 'SQL_Latin1_General_CP1_CI_AS'
  WHEN 'version' THEN '904' WHEN 'lastgoodcheckdbtime' THEN '1900-01-01 00:00:00' ELSE NULL END END $f$;", connection, transaction)) command.ExecuteNonQuery();
                    transaction.Commit();
                    // Npgsql keeps the types it knows per connection string: the ones made here (citext) are read anew.
                    if (!current)
                    {
                        connection.ReloadTypes();
                        NpgsqlConnection.ClearAllPools();
                    }
                }
                prepared = true;
            }
        }

        internal static string Hash(string login, string password)
        {
            using (var sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(login.ToLowerInvariant() + "\n" + (password ?? "")))).Replace("-", "");
        }

        /// <summary>Checks a SQL login and opens a session on its database; null (with the error text) when refused.</summary>
        public Session Open(string login, string password, string database, out string error)
        {
            error = null;
            Prepare();
            NpgsqlConnection connection = Connect();
            try
            {
                string stored = null, defaultDb = "master";
                bool disabled = false, found = false;
                using (var command = new NpgsqlCommand("SELECT password, default_database::text, is_disabled FROM ss.logins WHERE name = @n", connection))
                {
                    command.Parameters.AddWithValue("n", login ?? "");
                    using (NpgsqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                        {
                            found = true;
                            stored = reader.IsDBNull(0) ? null : reader.GetString(0);
                            defaultDb = reader.GetString(1);
                            disabled = reader.GetBoolean(2);
                        }
                }
                if (!found || disabled || (stored != null && stored != Hash(login, password)))
                {
                    error = "Login failed for user '" + login + "'.";
                    connection.Dispose();
                    return null;
                }
                string db = string.IsNullOrEmpty(database) ? defaultDb : database;
                string schema = SchemaOf(db, connection);
                if (schema == null)
                {
                    error = "Cannot open database \"" + db + "\" requested by the login. The login failed.";
                    connection.Dispose();
                    return null;
                }
                return new Session(this, connection, DatabaseName(schema, connection), schema, login);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        // ---- what the sessions share

        /// <summary>A batch parsed once; a syntax error is thrown as error 102.</summary>
        internal TSqlScript Parse(string sql)
        {
            lock (parsed)
                if (parsed.TryGetValue(sql, out TSqlScript cached)) return cached;
            var parser = new TSql160Parser(true);
            TSqlScript script;
            IList<ParseError> errors;
            using (var reader = new StringReader(sql))
                script = (TSqlScript)parser.Parse(reader, out errors);
            if (errors.Count > 0)
            {
                ParseError e = errors[0];
                throw new SqlError(e.Number == 46010 ? 102 : e.Number > 50000 ? 102 : e.Number, 15, e.Message) { Line = e.Line };
            }
            lock (parsed)
            {
                if (parsed.Count > 5000) parsed.Clear();
                parsed[sql] = script;
            }
            return script;
        }

        internal string SchemaOf(string database, NpgsqlConnection connection)
        {
            lock (schemas)
                if (schemas.TryGetValue(database, out string known)) return known;
            using (var command = new NpgsqlCommand("SELECT schema_name FROM ss.databases WHERE name = @n", connection))
            {
                command.Parameters.AddWithValue("n", database);
                string schema = command.ExecuteScalar() as string;
                if (schema != null) lock (schemas) schemas[database] = schema;
                return schema;
            }
        }

        internal string DatabaseName(string schema, NpgsqlConnection connection)
        {
            using (var command = new NpgsqlCommand("SELECT name::text FROM ss.databases WHERE schema_name = @n", connection))
            {
                command.Parameters.AddWithValue("n", schema);
                return command.ExecuteScalar() as string ?? schema;
            }
        }

        /// <summary>Forgets what the catalogue held, after any statement that changes it.</summary>
        internal int Version { get; private set; }

        internal void Changed()
        {
            Version++;
            lock (modules) modules.Clear();
            lock (columns) columns.Clear();
            lock (relations) relations.Clear();
            lock (schemas) schemas.Clear();
        }

        internal sealed class Module
        {
            public string Schema;
            public string Name;
            public string Type;
            public TSqlStatement Statement;
        }

        /// <summary>A stored procedure or function by schema and name, parsed; null if there is none.</summary>
        internal Module FindModule(string schema, string name)
        {
            string key = schema + "." + name;
            lock (modules)
                if (modules.TryGetValue(key, out Module cached)) return cached;
            string definition = null, type = null;
            using (NpgsqlConnection connection = Connect(true))
            using (var command = new NpgsqlCommand("SELECT definition, type FROM ss.modules WHERE db = @d AND name = @n", connection))
            {
                command.Parameters.AddWithValue("d", schema);
                command.Parameters.AddWithValue("n", name);
                using (NpgsqlDataReader reader = command.ExecuteReader())
                    if (reader.Read()) { definition = reader.GetString(0); type = reader.GetString(1); }
            }
            if (definition == null) return null;
            TSqlScript script = Parse(definition);
            var module = new Module { Schema = schema, Name = name, Type = type, Statement = script.Batches[0].Statements[0] };
            lock (modules) modules[key] = module;
            return module;
        }

        internal sealed class ColumnInfo
        {
            public string Name;
            public SqlType Type;
            public bool Nullable;
            public bool Identity;
        }

        /// <summary>A table column's original name and declared type, by the table's OID and the column's number.</summary>
        internal ColumnInfo Column(uint table, int attnum)
        {
            Dictionary<int, ColumnInfo> info;
            lock (columns) columns.TryGetValue(table, out info);
            if (info == null)
            {
                info = new Dictionary<int, ColumnInfo>();
                using (NpgsqlConnection connection = Connect(true))
                using (var command = new NpgsqlCommand("SELECT attnum::int, ss.colname(attrelid, attnum)::text, ss.coldecl(attrelid, attnum), NOT attnotnull, attidentity <> '' " +
                    "FROM pg_attribute WHERE attrelid = @t AND attnum > 0 AND NOT attisdropped", connection))
                {
                    command.Parameters.AddWithValue("t", NpgsqlTypes.NpgsqlDbType.Oid, table);
                    using (NpgsqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            info[reader.GetInt32(0)] = new ColumnInfo { Name = reader.GetString(1), Type = SqlType.Parse(reader.GetString(2)), Nullable = reader.GetBoolean(3), Identity = reader.GetBoolean(4) };
                }
                lock (columns) columns[table] = info;
            }
            return info.TryGetValue(attnum, out ColumnInfo column) ? column : null;
        }

        /// <summary>A table's or view's columns: original name by lower-case name.</summary>
        internal Dictionary<string, string> Relation(string schema, string name)
        {
            string key = schema + "." + name;
            Dictionary<string, string> names;
            lock (relations) relations.TryGetValue(key, out names);
            if (names != null) return names;
            names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (NpgsqlConnection connection = Connect(true))
            using (var command = new NpgsqlCommand("SELECT a.attname::text, ss.colname(a.attrelid, a.attnum)::text FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid " +
                "JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = @s AND c.relname = @n AND a.attnum > 0 AND NOT a.attisdropped", connection))
            {
                command.Parameters.AddWithValue("s", schema);
                command.Parameters.AddWithValue("n", name);
                using (NpgsqlDataReader reader = command.ExecuteReader())
                    while (reader.Read()) names[reader.GetString(0)] = reader.GetString(1);
            }
            lock (relations) relations[key] = names;
            return names;
        }
    }
}
