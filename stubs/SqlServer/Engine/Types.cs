// Part of the SQL Server stand-in (see ../Contract.cs): SQL Server's data types as PostgreSQL holds them, the
// values that go each way, and SQL Server's error numbers for what PostgreSQL reports.
using System;
using System.Data;
using System.Globalization;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer.Engine
{
    /// <summary>A SQL Server data type as declared (int, nvarchar(50), decimal(10,2) ...).</summary>
    internal sealed class SqlType
    {
        public string Name;      // lower case: int, nvarchar, datetime ...
        public SqlDbType DbType;
        public int Size = -1;    // characters or bytes; -1 for max or none
        public byte Precision;
        public byte Scale;

        public static SqlType Parse(string declared)
        {
            string text = (declared ?? "nvarchar").Trim().ToLowerInvariant().Replace("[", "").Replace("]", "");
            var type = new SqlType();
            int open = text.IndexOf('(');
            type.Name = (open < 0 ? text : text.Substring(0, open)).Trim();
            if (type.Name.StartsWith("dbo.")) type.Name = type.Name.Substring(4);
            string[] args = open < 0 ? new string[0] : text.Substring(open + 1).TrimEnd(')').Split(',');
            int first = args.Length > 0 && args[0].Trim() != "max" && int.TryParse(args[0].Trim(), out int n) ? n : -1;
            type.DbType = DbTypeOf(type.Name);
            switch (type.Name)
            {
                case "decimal": case "numeric":
                    type.Precision = (byte)(first > 0 ? first : 18);
                    type.Scale = (byte)(args.Length > 1 ? int.Parse(args[1].Trim()) : 0);
                    break;
                case "money": type.Precision = 19; type.Scale = 4; break;
                case "smallmoney": type.Precision = 10; type.Scale = 4; break;
                case "varchar": case "nvarchar": case "char": case "nchar": case "varbinary": case "binary":
                    type.Size = args.Length == 0 ? (type.Name.EndsWith("char") && type.Name.Length <= 5 ? 1 : 30) : first;
                    if (type.Name == "char" || type.Name == "nchar") type.Size = args.Length == 0 ? 1 : first;
                    break;
                case "sysname": type.Size = 128; break;
                case "uniqueidentifier": type.Size = 16; break;
            }
            return type;
        }

        public static SqlDbType DbTypeOf(string name)
        {
            switch (name)
            {
                case "int": return SqlDbType.Int;
                case "bigint": return SqlDbType.BigInt;
                case "smallint": return SqlDbType.SmallInt;
                case "tinyint": return SqlDbType.TinyInt;
                case "bit": return SqlDbType.Bit;
                case "decimal": case "numeric": return SqlDbType.Decimal;
                case "money": return SqlDbType.Money;
                case "smallmoney": return SqlDbType.SmallMoney;
                case "float": return SqlDbType.Float;
                case "real": return SqlDbType.Real;
                case "datetime": return SqlDbType.DateTime;
                case "smalldatetime": return SqlDbType.SmallDateTime;
                case "datetime2": return SqlDbType.DateTime2;
                case "datetimeoffset": return SqlDbType.DateTimeOffset;
                case "date": return SqlDbType.Date;
                case "time": return SqlDbType.Time;
                case "uniqueidentifier": return SqlDbType.UniqueIdentifier;
                case "varbinary": return SqlDbType.VarBinary;
                case "binary": return SqlDbType.Binary;
                case "image": return SqlDbType.Image;
                case "timestamp": case "rowversion": return SqlDbType.Timestamp;
                case "varchar": return SqlDbType.VarChar;
                case "char": return SqlDbType.Char;
                case "nchar": return SqlDbType.NChar;
                case "text": return SqlDbType.Text;
                case "ntext": return SqlDbType.NText;
                case "xml": return SqlDbType.Xml;
                case "sql_variant": return SqlDbType.Variant;
                default: return SqlDbType.NVarChar;
            }
        }

        public static SqlType Of(SqlDbType dbType, int size = -1, byte precision = 0, byte scale = 0)
        {
            string name = dbType == SqlDbType.Variant ? "sql_variant" : dbType.ToString().ToLowerInvariant();
            return new SqlType { Name = name, DbType = dbType, Size = size, Precision = precision, Scale = scale };
        }

        public bool IsString => DbType == SqlDbType.NVarChar || DbType == SqlDbType.VarChar || DbType == SqlDbType.Char
            || DbType == SqlDbType.NChar || DbType == SqlDbType.Text || DbType == SqlDbType.NText || DbType == SqlDbType.Xml;

        /// <summary>The PostgreSQL type that holds it.</summary>
        public string PgType
        {
            get
            {
                switch (Name)
                {
                    case "int": return "integer";
                    case "bigint": return "bigint";
                    case "smallint": case "tinyint": return "smallint";
                    case "bit": return "boolean";
                    case "decimal": case "numeric": return "numeric(" + Precision + "," + Scale + ")";
                    case "money": return "numeric(19,4)";
                    case "smallmoney": return "numeric(10,4)";
                    case "float": return "double precision";
                    case "real": return "real";
                    case "datetime": case "smalldatetime": case "datetime2": return "timestamp";
                    case "datetimeoffset": return "timestamptz";
                    case "date": return "date";
                    case "time": return "time";
                    case "uniqueidentifier": return "uuid";
                    case "varbinary": case "binary": case "image": case "timestamp": case "rowversion": return "bytea";
                    default: return "citext";
                }
            }
        }

        public string Declared
        {
            get
            {
                switch (Name)
                {
                    case "decimal": case "numeric": return Name + "(" + Precision + "," + Scale + ")";
                    case "varchar": case "nvarchar": case "char": case "nchar": case "varbinary": case "binary":
                        return Name + "(" + (Size < 0 ? "max" : Size.ToString(CultureInfo.InvariantCulture)) + ")";
                    default: return Name;
                }
            }
        }

        /// <summary>A parameter for PostgreSQL; strings go untyped, so PostgreSQL reads them as it reads a literal.</summary>
        public NpgsqlParameter Parameter(object value)
        {
            value = Coerce(value);
            var p = new NpgsqlParameter { Value = value ?? DBNull.Value };
            switch (DbType)
            {
                case SqlDbType.Int: p.NpgsqlDbType = NpgsqlDbType.Integer; break;
                case SqlDbType.BigInt: p.NpgsqlDbType = NpgsqlDbType.Bigint; break;
                case SqlDbType.SmallInt: case SqlDbType.TinyInt: p.NpgsqlDbType = NpgsqlDbType.Smallint; if (value is byte b) p.Value = (short)b; break;
                case SqlDbType.Bit: p.NpgsqlDbType = NpgsqlDbType.Boolean; break;
                case SqlDbType.Decimal: case SqlDbType.Money: case SqlDbType.SmallMoney: p.NpgsqlDbType = NpgsqlDbType.Numeric; break;
                case SqlDbType.Float: p.NpgsqlDbType = NpgsqlDbType.Double; break;
                case SqlDbType.Real: p.NpgsqlDbType = NpgsqlDbType.Real; break;
                case SqlDbType.DateTime: case SqlDbType.SmallDateTime: case SqlDbType.DateTime2: p.NpgsqlDbType = NpgsqlDbType.Timestamp; break;
                case SqlDbType.DateTimeOffset: p.NpgsqlDbType = NpgsqlDbType.TimestampTz; if (value is DateTimeOffset o) p.Value = o.UtcDateTime; break;
                case SqlDbType.Date: p.NpgsqlDbType = NpgsqlDbType.Date; break;
                case SqlDbType.Time: p.NpgsqlDbType = NpgsqlDbType.Time; break;
                case SqlDbType.UniqueIdentifier: p.NpgsqlDbType = NpgsqlDbType.Uuid; break;
                case SqlDbType.VarBinary: case SqlDbType.Binary: case SqlDbType.Image: case SqlDbType.Timestamp: p.NpgsqlDbType = NpgsqlDbType.Bytea; break;
                default:
                    p.NpgsqlDbType = NpgsqlDbType.Unknown;
                    if (value != null && !(value is string)) p.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
                    break;
            }
            return p;
        }

        /// <summary>Converts a value to the .NET type that SqlClient gives for this type (null for NULL).</summary>
        public object Coerce(object value)
        {
            if (value == null || value is DBNull) return null;
            try
            {
                switch (DbType)
                {
                    case SqlDbType.Int: return value is bool bi ? (bi ? 1 : 0) : value is string si ? int.Parse(si.Trim(), CultureInfo.InvariantCulture) : Convert.ToInt32(Truncate(value), CultureInfo.InvariantCulture);
                    case SqlDbType.BigInt: return value is bool bl ? (bl ? 1L : 0L) : Convert.ToInt64(Truncate(value), CultureInfo.InvariantCulture);
                    case SqlDbType.SmallInt: return value is bool bs ? (short)(bs ? 1 : 0) : Convert.ToInt16(Truncate(value), CultureInfo.InvariantCulture);
                    case SqlDbType.TinyInt: return value is bool bt ? (byte)(bt ? 1 : 0) : Convert.ToByte(Truncate(value), CultureInfo.InvariantCulture);
                    case SqlDbType.Bit:
                        if (value is string sb) return sb.Trim() == "1" || sb.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
                        return Convert.ToBoolean(value is decimal || value is double ? Convert.ToInt64(value) : value, CultureInfo.InvariantCulture);
                    case SqlDbType.Decimal: case SqlDbType.Money: case SqlDbType.SmallMoney:
                        return value is bool bd ? (bd ? 1m : 0m) : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    case SqlDbType.Float: return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    case SqlDbType.Real: return Convert.ToSingle(value, CultureInfo.InvariantCulture);
                    case SqlDbType.DateTime: case SqlDbType.SmallDateTime: case SqlDbType.DateTime2: case SqlDbType.Date:
                        if (value is DateTimeOffset o) return o.DateTime;
                        if (value is string sd) return DateTime.Parse(sd, CultureInfo.InvariantCulture);
                        return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                    case SqlDbType.DateTimeOffset:
                        if (value is DateTimeOffset) return value;
                        if (value is DateTime local) return local.Kind == DateTimeKind.Unspecified ? new DateTimeOffset(local, TimeSpan.Zero) : new DateTimeOffset(local);
                        return DateTimeOffset.Parse(value.ToString(), CultureInfo.InvariantCulture);
                    case SqlDbType.UniqueIdentifier:
                        return value is Guid ? value : value is byte[] gb ? new Guid(gb) : (object)Guid.Parse(value.ToString().Trim());
                    case SqlDbType.VarBinary: case SqlDbType.Binary: case SqlDbType.Image: case SqlDbType.Timestamp:
                        return value is byte[] ? value : value is Guid g ? g.ToByteArray() : value is string sv ? System.Text.Encoding.Unicode.GetBytes(sv) : value;
                    case SqlDbType.Time: return value is TimeSpan ? value : value is DateTime t ? t.TimeOfDay : (object)TimeSpan.Parse(value.ToString());
                    case SqlDbType.Variant: return value;
                    default:
                        string s = value is bool b ? (b ? "1" : "0") : value is DateTime dt ? dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)
                            : value is byte[] bytes ? "0x" + BitConverter.ToString(bytes).Replace("-", "") : Convert.ToString(value, CultureInfo.InvariantCulture);
                        if (Size > 0 && s.Length > Size && Name != "text" && Name != "ntext") s = s.Substring(0, Size);
                        return s;
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                throw new SqlError(e is OverflowException ? 220 : 245, 16,
                    e is OverflowException ? "Arithmetic overflow error for data type " + Name + ", value = " + value + "."
                    : "Conversion failed when converting the value '" + value + "' to data type " + Name + ".");
            }
        }

        private static object Truncate(object value) =>
            value is decimal d ? decimal.Truncate(d) : value is double f ? Math.Truncate(f) : value is float r ? Math.Truncate(r) : value is string s ? s.Trim() : value;

        /// <summary>The SQL Server type of a PostgreSQL result column that no declared column stands behind.</summary>
        public static SqlType FromPostgres(string pgType, int size, int precision, int scale)
        {
            switch (pgType)
            {
                case "integer": return Of(SqlDbType.Int);
                case "bigint": return Of(SqlDbType.BigInt);
                case "smallint": return Of(SqlDbType.SmallInt);
                case "boolean": return Of(SqlDbType.Bit);
                case "numeric": return Of(SqlDbType.Decimal, -1, (byte)(precision > 0 ? Math.Min(precision, 38) : 38), (byte)(precision > 0 ? scale : 10));
                case "double precision": return Of(SqlDbType.Float);
                case "real": return Of(SqlDbType.Real);
                case "timestamp without time zone": return Of(SqlDbType.DateTime);
                case "timestamp with time zone": return Of(SqlDbType.DateTimeOffset);
                case "date": return Of(SqlDbType.Date);
                case "time without time zone": return Of(SqlDbType.Time);
                case "uuid": return Of(SqlDbType.UniqueIdentifier, 16);
                case "bytea": return Of(SqlDbType.VarBinary, -1);
                default: return Of(SqlDbType.NVarChar, -1);
            }
        }
    }

    /// <summary>An error as SQL Server reports it; thrown inside the engine, handed to the sink at the top.</summary>
    internal sealed class SqlError : Exception
    {
        public SqlError(int number, byte severity, string message, byte state = 1) : base(message)
        {
            Number = number;
            Severity = severity;
            State = state;
        }

        public int Number { get; }
        public byte Severity { get; }
        public byte State { get; }
        public string Procedure { get; set; }
        public int Line { get; set; }

        /// <summary>SQL Server ends only the statement for these, and the batch goes on.</summary>
        public bool EndsStatementOnly => Number == 2627 || Number == 2601 || Number == 547 || Number == 515 || Number == 8152 || Number == 2628
            || Number == 2714 || Number == 3701 || Number == 2812 || Number == 201 || Number == 8144 || Number == 8145 || Number >= 50000 || Number == 8134 || Number == 220 || Number == 3621;

        /// <summary>SQL Server's number and text for what PostgreSQL reported.</summary>
        public static SqlError From(PostgresException e)
        {
            string table = e.TableName ?? "";
            switch (e.SqlState)
            {
                case "23505":
                    string detail = e.Detail ?? "";
                    int eq = detail.IndexOf(")=(", StringComparison.Ordinal);
                    string key = eq < 0 ? "" : detail.Substring(eq + 2, Math.Max(0, detail.LastIndexOf(')') - eq - 1));
                    bool primary = (e.ConstraintName ?? "").StartsWith("pk", StringComparison.OrdinalIgnoreCase) || (e.ConstraintName ?? "").EndsWith("_pkey");
                    return primary || !(e.ConstraintName ?? "").Contains("$")
                        ? new SqlError(2627, 14, "Violation of " + (primary ? "PRIMARY KEY" : "UNIQUE KEY") + " constraint '" + e.ConstraintName + "'. Cannot insert duplicate key in object 'dbo." + table + "'. The duplicate key value is " + key + ".")
                        : new SqlError(2601, 14, "Cannot insert duplicate key row in object 'dbo." + table + "' with unique index '" + e.ConstraintName + "'. The duplicate key value is " + key + ".");
                case "23503":
                    bool deleting = (e.MessageText ?? "").Contains("update or delete");
                    return new SqlError(547, 16, (deleting ? "The DELETE statement conflicted with the REFERENCE constraint \"" : "The INSERT statement conflicted with the FOREIGN KEY constraint \"")
                        + e.ConstraintName + "\". The conflict occurred in database, table \"dbo." + table + "\".");
                case "23514":
                    if ((e.ConstraintName ?? "").StartsWith(Rewriter.LengthPrefix))
                        return new SqlError(2628, 16, "String or binary data would be truncated in table 'dbo." + table + "', column '" + e.ConstraintName.Substring(Rewriter.LengthPrefix.Length) + "'.");
                    return new SqlError(547, 16, "The statement conflicted with the CHECK constraint \"" + e.ConstraintName + "\". The conflict occurred in table \"dbo." + table + "\".");
                case "23502":
                    return new SqlError(515, 16, "Cannot insert the value NULL into column '" + e.ColumnName + "', table 'dbo." + table + "'; column does not allow nulls. INSERT fails.");
                case "42P01":
                    return new SqlError(208, 16, "Invalid object name '" + Quoted(e.MessageText).Substring(Quoted(e.MessageText).LastIndexOf('.') + 1) + "'.");
                case "42703":
                    string column = Quoted(e.MessageText.Replace(" does not exist", "")).Replace("column ", "");
                    return new SqlError(207, 16, "Invalid column name '" + column.Substring(column.LastIndexOf('.') + 1) + "'.");
                case "42701":
                    return new SqlError(2705, 16, "Column names in each table must be unique. Column name '" + Quoted(e.MessageText) + "' in table '" + Quoted(e.MessageText.Substring(e.MessageText.IndexOf(" of relation", StringComparison.Ordinal) + 1)) + "' is specified more than once.");
                case "42P07":
                    return new SqlError(2714, 16, "There is already an object named '" + Quoted(e.MessageText) + "' in the database.");
                case "42883":
                    return new SqlError(195, 15, "'" + Quoted(e.MessageText) + "' is not a recognized built-in function name. (" + e.MessageText + ")");
                case "42601":
                    if ((e.MessageText ?? "").StartsWith("INSERT has more"))
                        return new SqlError(213, 16, "Column name or number of supplied values does not match table definition.");
                    return new SqlError(102, 15, "Incorrect syntax: " + e.MessageText);
                case "22P02": case "22007": case "22008":
                    return new SqlError(245, 16, "Conversion failed: " + e.MessageText);
                case "22003":
                    return new SqlError(8115, 16, "Arithmetic overflow error: " + e.MessageText);
                case "22012":
                    return new SqlError(8134, 16, "Divide by zero error encountered.");
                case "22001":
                    return new SqlError(8152, 16, "String or binary data would be truncated.");
                case "40P01":
                    return new SqlError(1205, 13, "Transaction was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction.");
                case "57014":
                    return new SqlError(3617, 11, "The query was canceled.");
                case "21000":
                    return new SqlError(512, 16, "Subquery returned more than 1 value. This is not permitted when the subquery follows =, !=, <, <= , >, >= or when the subquery is used as an expression.");
                case "42804": case "42846": case "42725":
                    return new SqlError(206, 16, "Operand type clash: " + e.MessageText);
                default:
                    return new SqlError(50000, 16, e.MessageText);
            }
        }

        /// <summary>The same error with the object or column named as the statement spells it.</summary>
        public SqlError Respelled(System.Collections.Generic.IDictionary<string, string> spelled)
        {
            int a = Message.IndexOf('\''), b = a < 0 ? -1 : Message.IndexOf('\'', a + 1);
            string name = b < 0 ? "" : Message.Substring(a + 1, b - a - 1);
            if (Number != 208 && Number != 207 || !spelled.TryGetValue(name, out string original)) return this;
            return new SqlError(Number, Severity, Message.Replace("'" + name + "'", "'" + original + "'"), State) { Procedure = Procedure, Line = Line };
        }

        private static string Quoted(string text)
        {
            int a = (text ?? "").IndexOf('"');
            int b = a < 0 ? -1 : text.IndexOf('"', a + 1);
            return b < 0 ? text : text.Substring(a + 1, b - a - 1);
        }
    }
}
