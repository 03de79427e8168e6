using System;
using System.Data;
using System.Collections.Generic;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// A safe DataTable.
    /// </summary>
    public class SafeDataTable
    {
        /// <summary>
        /// The DataTable.
        /// </summary>
        private DataTable _table;

        /// <summary>
        /// col name and ordinal.
        /// </summary>
        private Dictionary<string, int> _cols = new Dictionary<string, int>();

        //---------------------------------------------------------------------------
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="table">
        /// A <see cref="DataTable"/>
        /// </param>
        public SafeDataTable(DataTable table)
        {
            // A null table is rejected here so that every later member can read _table without
            // checking it; the exception is a plain Exception, not ArgumentNullException.
            if (table == null)
                throw new Exception("Table can not be null!");

            // \note don't use clone, will slow down performance.
            _table = table;

            // The map is built once, so columns added to or removed from the table after
            // construction are not seen by GetOrdinal, GetName or FieldCount.
            _cols.Clear();
            // Dictionary.Add throws on a duplicate key; DataTable already keeps column names
            // unique, so each name maps to exactly one ordinal.
            for (int c = 0; c < table.Columns.Count; c++)
                _cols.Add(table.Columns[c].ColumnName, c);
        }

        /// <summary>
        /// The finalizer only drops the reference; the caller still owns the wrapped table, which
        /// is neither disposed nor cleared here.
        /// </summary>
        ~SafeDataTable()
        {
            _table = null;
        }

        /// <summary>
        /// row count
        /// </summary>
        public int RowCount
        {
            // Counts rows live on the wrapped table, so rows added after construction are
            // included, unlike the column map.
            get { return _table.Rows.Count; }
        }

        /// <summary>
        /// 取得 string
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.String"/>
        /// </returns>
        public string GetString(int iRowNum, string name)
        {
            // An unknown name gives ordinal -1, which then fails inside IsDBNull instead of
            // returning the empty default.
            return GetString(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得 string
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.String"/>
        /// </returns>
        public virtual string GetString(int iRowNum, int i)
        {
            // DBNull becomes String.Empty, so callers cannot tell a null cell from an empty
            // string; any non-string cell throws InvalidCastException.
            if (IsDBNull(iRowNum, i))
                return String.Empty;
            else
                return (string)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// 取得 object
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// object
        /// </returns>
        public object GetValue(int iRowNum, string name)
        {
            // Same path as GetString: an unknown column name reaches the row indexer as -1 and
            // throws.
            return GetValue(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得 object
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// object
        /// </returns>
        public virtual object GetValue(int iRowNum, int i)
        {
            // Unlike the typed getters, DBNull maps to a real null here, so this is the only
            // getter that keeps null distinct from a value.
            if (IsDBNull(iRowNum, i))
                return null;
            else
                return _table.Rows[iRowNum][i];
        }

        /// <summary>
        /// 取得 Int32
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Int32"/>
        /// </returns>
        public int GetInt32(int iRowNum, string name)
        {
            return GetInt32(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// iDefault only replaces DBNull; an unknown column name still throws, it does not fall
        /// back to iDefault.
        /// </summary>
        public int GetInt32(int iRowNum, string name, int iDefault)
        {
            return GetInt32(iRowNum, GetOrdinal(name), iDefault);
        }

        /// <summary>
        /// 取得 Int32
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Int32"/>
        /// </returns>
        public virtual int GetInt32(int iRowNum, int i)
        {
            // Zero is the default, so a DBNull cell and a stored 0 look the same to the caller.
            return GetInt32(iRowNum, i, 0);
        }

        /// <summary>
        /// 取得 Int32
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="iDefault">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Int32"/>
        /// </returns>
        public virtual int GetInt32(int iRowNum, int i, int iDefault)
        {
            // The cast is an unboxing cast, so the cell must hold exactly an Int32; a boxed short,
            // long or decimal throws InvalidCastException.
            if (IsDBNull(iRowNum, i))
                return iDefault;
            else
                return (int)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// 取得 Double
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Double"/>
        /// </returns>
        public double GetDouble(int iRowNum, string name)
        {
            return GetDouble(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得 Double
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Double"/>
        /// </returns>
        public virtual double GetDouble(int iRowNum, int i)
        {
            // DBNull reads as 0. The unboxing cast needs a Double cell; a float or decimal cell
            // throws.
            if (IsDBNull(iRowNum, i))
                return 0;
            else
                return (double)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// 取得 Guid
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="Guid"/>
        /// </returns>
        public Guid GetGuid(int iRowNum, string name)
        {
            return GetGuid(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得  Guid
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="Guid"/>
        /// </returns>
        public virtual Guid GetGuid(int iRowNum, int i)
        {
            // DBNull maps to Guid.Empty, so an all-zero stored Guid cannot be told apart from a
            // missing one.
            if (IsDBNull(iRowNum, i))
                return Guid.Empty;
            else
                return (Guid)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// field count，欄位數。
        /// </summary>
        public int FieldCount
        {
            // This is the number of columns seen at construction, not the current column count of
            // the table.
            get { return _cols.Count; }
        }

        /// <summary>
        /// 取得是否布林值。
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public bool GetBoolean(int iRowNum, string name)
        {
            // An unknown name throws through ordinal -1, as with the other by-name getters.
            return GetBoolean(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得是否布林值。
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public virtual bool GetBoolean(int iRowNum, int i)
        {
            // DBNull reads as false. The cell must hold a Boolean; integer flags such as 0 or 1
            // throw on the unboxing cast.
            if (IsDBNull(iRowNum, i))
                return false;
            else
                return (bool)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// 取得 byte。
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Byte"/>
        /// </returns>
        public byte GetByte(int iRowNum, string name)
        {
            // Forwards the looked-up ordinal; a missing column throws rather than returning 0.
            return GetByte(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得 byte。
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Byte"/>
        /// </returns>
        public virtual byte GetByte(int iRowNum, int i)
        {
            // DBNull reads as 0; the cell must hold exactly a Byte, so an Int32 column value
            // throws even when it is small.
            if (IsDBNull(iRowNum, i))
                return 0;
            else
                return (byte)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// 取得 char。
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Char"/>
        /// </returns>
        public char GetChar(int iRowNum, string name)
        {
            // Forwards the looked-up ordinal; a missing column throws rather than returning the
            // space default.
            return GetChar(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得 char。
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Char"/>
        /// </returns>
        public virtual char GetChar(int iRowNum, int i)
        {
            // DBNull reads as a space character, not '\0'. A one-character string cell is not a
            // Char and fails the cast.
            if (IsDBNull(iRowNum, i))
                return ' ';
            else
                return (char)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// 取得 datetime
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="DateTime"/>
        /// </returns>
        public virtual DateTime GetDateTime(int iRowNum, string name)
        {
            // This is the only by-name getter that is virtual, so a subclass can change name
            // lookup for dates alone.
            return GetDateTime(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得 datetime
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="DateTime"/>
        /// </returns>
        public virtual DateTime GetDateTime(int iRowNum, int i)
        {
            // DBNull reads as DateTime.MinValue, so callers test for MinValue to detect a missing
            // date.
            if (IsDBNull(iRowNum, i))
                return DateTime.MinValue;
            else
                return (DateTime)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// 取得 decimal
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Decimal"/>
        /// </returns>
        public decimal GetDecimal(int iRowNum, string name)
        {
            // Forwards the looked-up ordinal; a missing column throws rather than returning zero.
            return GetDecimal(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得 decimal
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Decimal"/>
        /// </returns>
        public virtual decimal GetDecimal(int iRowNum, int i)
        {
            // DBNull reads as decimal.Zero; the cell must hold exactly a Decimal, not a Double.
            if (IsDBNull(iRowNum, i))
                return decimal.Zero;
            else
                return (decimal)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// 取得 float
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Single"/>
        /// </returns>
        public float GetFloat(int iRowNum, string name)
        {
            // Forwards the looked-up ordinal; a missing column throws rather than returning 0.
            return GetFloat(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得 float
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Single"/>
        /// </returns>
        public virtual float GetFloat(int iRowNum, int i)
        {
            // DBNull reads as 0; the cell must hold a Single, and a Double cell throws on the
            // unboxing cast.
            if (IsDBNull(iRowNum, i))
                return 0;
            else
                return (float)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// 取得 int16
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Int16"/>
        /// </returns>
        public short GetInt16(int iRowNum, string name)
        {
            // Forwards the looked-up ordinal; a missing column throws rather than returning 0.
            return GetInt16(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得 int16
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Int16"/>
        /// </returns>
        public virtual short GetInt16(int iRowNum, int i)
        {
            // DBNull reads as 0; the cell must hold exactly an Int16, not an Int32.
            if (IsDBNull(iRowNum, i))
                return 0;
            else
                return (short)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// 取得 int64
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Int64"/>
        /// </returns>
        public long GetInt64(int iRowNum, string name)
        {
            // Forwards the looked-up ordinal; a missing column throws rather than returning 0.
            return GetInt64(iRowNum, GetOrdinal(name));
        }

        /// <summary>
        /// 取得 int64
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Int64"/>
        /// </returns>
        public virtual long GetInt64(int iRowNum, int i)
        {
            // DBNull reads as 0; the cell must hold exactly an Int64, and an Int32 cell throws
            // even though it would widen.
            if (IsDBNull(iRowNum, i))
                return 0;
            else
                return (long)_table.Rows[iRowNum][i];
        }

        /// <summary>
        /// get name
        /// </summary>
        /// <param name="iRowNum">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <param name="i">
        /// A <see cref="System.Int32"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.String"/>
        /// </returns>
        public virtual string GetName(int iRowNum, int i)
        {
            // iRowNum plays no part in the lookup. The name is found by a linear scan over the
            // map, for example ordinal 2 gives the third column's name.
            if ( _cols.ContainsValue(i)) {
                // 取得欄位名稱
                foreach(KeyValuePair<string, int> entry in _cols) {
                    if (entry.Value == i)
                        return entry.Key;
                }
            }
            // An out-of-range ordinal gives an empty string instead of throwing, which is not the
            // behaviour of the value getters.
            return string.Empty;
        }

        /// <summary>
        /// get ordinal
        /// </summary>
        /// <param name="name">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Int32"/>
        /// </returns>
        public int GetOrdinal(string name)
        {
            // An unknown name gives -1 instead of throwing; the getters pass that -1 on, and it
            // fails at the row indexer.
            if (_cols.ContainsKey(name))
                return _cols[name];
            else
                return -1;
        }

        /// <summary>
        /// number of items ItemArray(number of columns) with data from each column.
        /// </summary>
        /// <param name="iRowNum"></param>
        /// <param name="values"></param>
        /// <returns>
        /// number of columns
        /// </returns>
        public int GetValues(int iRowNum, object[] values)
        {
            // ItemArray builds a fresh array on each call, so values receives a copy, not a live
            // view of the row.
            object[] items = _table.Rows[iRowNum].ItemArray;
            // A null values array is tolerated. Only min(items, values) slots are copied, so a
            // 3-slot array on a 5-column row gets the first 3 and the call returns 5.
            if (values != null && items != null)
                Array.Copy(items, values, Math.Min(items.Length, values.Length));
            // The return value is always the row's column count, even when fewer items were
            // copied.
            return (items != null ? items.Length:0);
        }

        /// <summary>
        /// whether null or not.
        /// </summary>
        /// <param name="iRowNum"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        public virtual bool IsDBNull(int iRowNum, int i)
        {
            // Every typed getter checks this first. An out-of-range row or column, including the
            // -1 from a failed name lookup, throws here.
            return _table.Rows[iRowNum].IsNull(i);
        }
    }
}
