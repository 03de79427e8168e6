// Stand-in for SQL Server, which can't be had on these machines (see README, "Stand-ins"): a program that
// listens for the TDS that System.Data.SqlClient speaks (Tds/) and hands each request on to PostgreSQL
// through Npgsql (Engine/). This file is the seam between the two halves.
using System.Collections.Generic;
using System.Data;

namespace SqlServer
{
    /// <summary>A parameter of an RPC request or of sp_executesql, or an output parameter handed back.</summary>
    public sealed class Parameter
    {
        /// <summary>With its '@'; empty for a positional RPC parameter.</summary>
        public string Name;
        public SqlDbType Type;
        /// <summary>Declared length in characters or bytes; -1 for (max).</summary>
        public int Size;
        public byte Precision;
        public byte Scale;
        public bool IsOutput;
        /// <summary>DBNull.Value for NULL; else int, long, short, byte, bool, decimal, double, float, DateTime, string, byte[] or Guid.</summary>
        public object Value;
    }

    /// <summary>A column of a result set, as SQL Server describes it.</summary>
    public sealed class Column
    {
        public string Name;
        public SqlDbType Type;
        /// <summary>Length in characters or bytes; -1 for (max), text, ntext and image.</summary>
        public int Size;
        public byte Precision;
        public byte Scale;
        public bool Nullable = true;
        public bool Identity;
    }

    /// <summary>What a request produces, in order; the TDS side turns each call into its token.</summary>
    public interface IResultSink
    {
        void BeginResult(IList<Column> columns);
        void Row(object[] values);
        /// <summary>One statement has finished; rowCount is null where SQL Server sends no count.</summary>
        void Done(long? rowCount);
        void Error(int number, byte severity, byte state, string message, string procedure, int line);
        /// <summary>PRINT and informational messages.</summary>
        void Info(int number, string message);
        void ReturnStatus(int status);
        void OutputParameter(Parameter parameter);
        void DatabaseChanged(string database);
    }
}
