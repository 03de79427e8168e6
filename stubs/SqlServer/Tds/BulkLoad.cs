// Part of the SQL Server stand-in (see ../Contract.cs): SqlBulkCopy. The client first asks for the target's columns in
// a batch of its own making, then announces "insert bulk <table>", then sends the rows as a bulk-load message
// (COLMETADATA and ROW tokens); the rows go to the engine as INSERT statements with parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using SqlServer.Engine;

namespace SqlServer.Tds
{
    internal static class BulkLoad
    {
        private const string MetadataQuery = "select @@trancount; SET FMTONLY ON select * from ";
        private const string InsertBulk = "insert bulk ";

        /// <summary>Answers SqlBulkCopy's own batch: @@trancount, the table's columns (no rows) and their collations.</summary>
        public static bool TryAnswerMetadataQuery(string sql, Session session, ResultWriter sink)
        {
            if (!sql.StartsWith(MetadataQuery, StringComparison.OrdinalIgnoreCase)) return false;
            int end = sql.IndexOf(" SET FMTONLY OFF", StringComparison.OrdinalIgnoreCase);
            string table = sql.Substring(MetadataQuery.Length, (end < 0 ? sql.Length : end) - MetadataQuery.Length);
            sink.BeginResult(new[] { new Column { Name = "", Type = SqlDbType.Int, Nullable = false } });
            sink.Row(new object[] { session.InTransaction ? 1 : 0 });
            sink.Done(1);
            session.ExecuteBatch("SELECT * FROM " + table + " WHERE 1 = 0", sink);
            IList<Column> columns = sink.LastColumns;
            if (sink.Failed || columns == null) return true;
            sink.BeginResult(new[]
            {
                new Column { Name = "colid", Type = SqlDbType.Int }, new Column { Name = "name", Type = SqlDbType.NVarChar, Size = 128 },
                new Column { Name = "tds_collation_100", Type = SqlDbType.Binary, Size = 5 }, new Column { Name = "collation_name", Type = SqlDbType.NVarChar, Size = 128 },
            });
            for (int i = 0; i < columns.Count; i++)
            {
                SqlDbType t = columns[i].Type;
                bool text = t == SqlDbType.Char || t == SqlDbType.VarChar || t == SqlDbType.Text || t == SqlDbType.NChar || t == SqlDbType.NVarChar || t == SqlDbType.NText;
                sink.Row(new object[] { i + 1, columns[i].Name, text ? TypeInfo.DefaultCollation : null, text ? "SQL_Latin1_General_CP1_CI_AS" : null });
            }
            sink.Done(columns.Count);
            return true;
        }

        /// <summary>"insert bulk [table] (columns) with (options)": the table that the next bulk-load message fills.</summary>
        public static bool TryReadInsertBulk(string sql, out string table)
        {
            table = null;
            sql = sql.TrimStart();
            if (!sql.StartsWith(InsertBulk, StringComparison.OrdinalIgnoreCase)) return false;
            int end = sql.IndexOf(" (", InsertBulk.Length, StringComparison.Ordinal);
            table = sql.Substring(InsertBulk.Length, (end < 0 ? sql.Length : end) - InsertBulk.Length).Trim();
            return true;
        }

        /// <summary>Inserts the rows of a bulk-load message into the table, many rows to one INSERT.</summary>
        public static void Load(byte[] payload, string table, Session session, ResultWriter sink)
        {
            var r = new PayloadReader(payload);
            if (r.Byte() != 0x81) throw new FormatException("A bulk load begins with COLMETADATA");
            var types = new List<TypeInfo>();
            var names = new List<string>();
            for (int i = 0, count = r.UShort(); i < count; i++)
            {
                r.Int();
                r.UShort();
                TypeInfo t = TypeInfo.Read(r);
                if (t.IsLong) for (int parts = r.Byte(); parts > 0; parts--) r.USVarChar();
                types.Add(t);
                names.Add("[" + r.BVarChar().Replace("]", "]]") + "]");
            }
            int rowsPerInsert = Math.Max(1, Math.Min(1000, 2000 / Math.Max(1, types.Count)));
            var parameters = new List<Parameter>();
            var values = new StringBuilder();
            while (!r.AtEnd)
            {
                byte token = r.Byte();
                if (token == 0xFD) break;
                if (token != 0xD1 && token != 0xD2) throw new FormatException("Unexpected token 0x" + token.ToString("X2") + " in a bulk load");
                byte[] nulls = token == 0xD2 ? r.Bytes((types.Count + 7) / 8) : null;
                values.Append(parameters.Count == 0 ? "(" : ", (");
                for (int i = 0; i < types.Count; i++)
                {
                    string name = "@p" + parameters.Count;
                    bool isNull = nulls != null && (nulls[i / 8] & (1 << (i % 8))) != 0;
                    TypeInfo t = types[i];
                    parameters.Add(new Parameter
                    {
                        Name = name, Type = t.DbType, Size = t.Size, Precision = t.Precision, Scale = t.Scale,
                        Value = isNull ? DBNull.Value : t.ReadValue(r, true),
                    });
                    values.Append(i == 0 ? name : ", " + name);
                }
                values.Append(")");
                if (parameters.Count >= rowsPerInsert * types.Count) Insert(table, names, values, parameters, session, sink);
            }
            if (parameters.Count > 0) Insert(table, names, values, parameters, session, sink);
        }

        private static void Insert(string table, List<string> names, StringBuilder values, List<Parameter> parameters, Session session, ResultWriter sink)
        {
            if (!sink.Failed) session.ExecuteSql("INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES " + values, new List<Parameter>(parameters), sink);
            values.Clear();
            parameters.Clear();
        }
    }
}
