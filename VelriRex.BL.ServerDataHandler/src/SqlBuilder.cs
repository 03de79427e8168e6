using System.Collections;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using VelriRex.KnownObjects;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// Builds the insert, update and delete commands with which SetData writes a screen's table back
    /// through the data adapter: every value is a parameter bound to its column (keys to the row's
    /// original values), and an insert into a table with an identity column reads the new row back.
    /// </summary>
    internal static class SqlBuilder
    {
        private static string Parm(Database db, string name)
        {
            return (db is OracleDatabase ? ":" : "@") + name;
        }

        private static DbType FieldType(FieldCollection fields, string table, string name)
        {
            FieldObj field = fields == null ? null : fields.Item(name, table);
            return field == null ? DbType.String : field.DBType;
        }

        /// <summary>The name of an update's parameter of a key's original value (its current one sets the column).</summary>
        private const string OriginalPrefix = "Original_";

        private static string KeyWhere(Database db, KeyCollection keys, string prefix = "")
        {
            return string.Join(" AND ", keys.Select(k => k.KeyName + " = " + Parm(db, prefix + k.KeyName)));
        }

        /// <summary>
        /// Sets every column of the table but the identity columns (listed in pRefreshColList), the
        /// keys too (a badge's number changes), in the row that the keys' original values name; null
        /// when there is none to set.
        /// </summary>
        public static string BuildUpdateStatement(Database db, KeyCollection keys, string table,
            ArrayList pRefreshColList, DataTable dt, ArrayList identityList)
        {
            foreach (DataColumn column in dt.Columns)
            {
                if (!identityList.Contains(column.ColumnName) && column.Expression.Length == 0)
                    pRefreshColList.Add(column.ColumnName);
            }
            if (pRefreshColList.Count == 0 || keys.Count == 0)
                return null;
            return "UPDATE " + table + " SET " +
                string.Join(", ", pRefreshColList.Cast<string>().Select(c => c + " = " + Parm(db, c))) +
                " WHERE " + KeyWhere(db, keys, OriginalPrefix);
        }

        /// <summary>
        /// Inserts the screen's fields but the identity columns; on SQL Server a row of a table with an
        /// identity column is then selected back (pFieldListStr) so that the new identity reaches the data set.
        /// </summary>
        public static string BuildInsertStatement(Database db, string[] fieldList, string pFieldListStr, string table, ArrayList identityList)
        {
            string[] columns = fieldList.Where(f => !identityList.Contains(f)).ToArray();
            string sql = "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" +
                string.Join(", ", columns.Select(c => Parm(db, c))) + ")";
            // The identity list holds every table's identity columns: the one selected by is this table's.
            string identity = identityList.Cast<string>().FirstOrDefault(fieldList.Contains);
            if (identity != null && !(db is OracleDatabase))
                sql += "; SELECT " + pFieldListStr + " FROM " + table + " WHERE " + identity + " = SCOPE_IDENTITY()";
            return sql;
        }

        public static string BuildDeleteStatement(Database db, KeyCollection keys, string table)
        {
            return "DELETE FROM " + table + " WHERE " + KeyWhere(db, keys);
        }

        public static void AddDBDeleteParams(Database db, DbCommand command, KeyCollection keys)
        {
            foreach (KeyObj key in keys)
                db.AddInParameter(command, key.KeyName, key.KeyType, key.KeyName, DataRowVersion.Original);
        }

        public static void AddDBInsertParams(Database db, DbCommand command, string table, FieldCollection fields, string[] fieldList)
        {
            foreach (string name in fieldList)
            {
                FieldObj field = fields.Item(name, table);
                if (field == null || !field.Identity)
                    db.AddInParameter(command, name, FieldType(fields, table, name), name, DataRowVersion.Current);
            }
        }

        /// <summary>
        /// Binds the set columns to the row's current values and the keys to its original ones; no
        /// command (nothing to update) takes no parameters.
        /// </summary>
        public static void AddDBUpdateParams(Database db, DbCommand command, string table, FieldCollection fields,
            KeyCollection keys, ArrayList pRefreshColList)
        {
            if (command == null)
                return;
            foreach (string name in pRefreshColList)
                db.AddInParameter(command, name, FieldType(fields, table, name), name, DataRowVersion.Current);
            foreach (KeyObj key in keys)
                db.AddInParameter(command, OriginalPrefix + key.KeyName, key.KeyType, key.KeyName, DataRowVersion.Original);
        }
    }
}
