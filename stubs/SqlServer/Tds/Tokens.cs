// Part of the SQL Server stand-in (see ../Contract.cs): the reply tokens. ResultWriter is the engine's IResultSink and
// turns what a request produces into COLMETADATA, ROW, DONE/DONEINPROC/DONEPROC, ERROR, INFO, RETURNSTATUS, RETURNVALUE
// and ENVCHANGE, as SQL Server sends them for a batch or for a procedure call.
using System.Collections.Generic;
using System.Text;

namespace SqlServer.Tds
{
    internal static class Tokens
    {
        public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        public const int DoneMore = 1, DoneError = 2, DoneInTransaction = 4, DoneCount = 0x10, DoneAttention = 0x20;
        public const int EnvDatabase = 1, EnvLanguage = 2, EnvPacketSize = 4, EnvCollation = 7, EnvBegin = 8, EnvCommit = 9, EnvRollback = 10;
        public const byte Select = 0xC1, Other = 0xC3;

        /// <summary>The pre-login reply: VERSION, ENCRYPTION (the one given), INSTOPT, MARS (off), then their data.</summary>
        public static byte[] PreLogin(byte encryption) => new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 15, 0, 7, 208, 0, 0, encryption, 0, 0 };

        /// <summary>The ENCRYPTION option of the client's pre-login message; null where it sends none.</summary>
        public static byte? PreLoginEncryption(byte[] payload)
        {
            for (int i = 0; i + 4 < payload.Length && payload[i] != 0xFF; i += 5)
            {
                int offset = (payload[i + 1] << 8) | payload[i + 2];
                if (payload[i] == 1 && payload[i + 4] > 0 && offset < payload.Length) return payload[offset];
            }
            return null;
        }

        public static void WriteDone(PacketWriter w, byte token, int status, int command, long count)
        {
            w.Byte(token);
            w.UShort(status);
            w.UShort(command);
            w.Long(count);
        }

        /// <summary>LOGINACK with the TDS version that the client asked for.</summary>
        public static void WriteLoginAck(PacketWriter w, uint tdsVersion)
        {
            const string program = "Microsoft SQL Server";
            w.Byte(0xAD);
            w.UShort(1 + 4 + 1 + program.Length * 2 + 4);
            w.Byte(1);
            w.Bytes(new[] { (byte)(tdsVersion >> 24), (byte)(tdsVersion >> 16), (byte)(tdsVersion >> 8), (byte)tdsVersion });
            w.BVarChar(program);
            w.Bytes(new byte[] { 15, 0, 7, 208 });
        }

        public static void WriteEnvChange(PacketWriter w, int type, string newValue, string oldValue)
        {
            w.Byte(0xE3);
            w.UShort(3 + (newValue.Length + oldValue.Length) * 2);
            w.Byte((byte)type);
            w.BVarChar(newValue);
            w.BVarChar(oldValue);
        }

        public static void WriteEnvChange(PacketWriter w, int type, byte[] newValue, byte[] oldValue)
        {
            w.Byte(0xE3);
            w.UShort(3 + newValue.Length + oldValue.Length);
            w.Byte((byte)type);
            w.Byte((byte)newValue.Length);
            w.Bytes(newValue);
            w.Byte((byte)oldValue.Length);
            w.Bytes(oldValue);
        }

        /// <summary>ERROR, or INFO for severity 10 and less.</summary>
        public static void WriteMessage(PacketWriter w, int number, byte severity, byte state, string message, string server, string procedure, int line)
        {
            message = message ?? "";
            if (message.Length > 4000) message = message.Substring(0, 4000);
            server = server ?? "";
            procedure = procedure ?? "";
            if (server.Length > 128) server = server.Substring(0, 128);
            if (procedure.Length > 128) procedure = procedure.Substring(0, 128);
            w.Byte((byte)(severity > 10 ? 0xAA : 0xAB));
            w.UShort(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + procedure.Length * 2 + 4);
            w.Int(number);
            w.Byte(state);
            w.Byte(severity);
            w.USVarChar(message);
            w.BVarChar(server);
            w.BVarChar(procedure);
            w.Int(line);
        }
    }

    /// <summary>
    /// Writes what one request produces. A statement's DONE is held back until the next token shows whether more follow;
    /// in a procedure call (RPC) statements end in DONEINPROC and the call in DONEPROC. After an attention nothing more
    /// is written and the reply ends in a DONE with the attention bit.
    /// </summary>
    internal sealed class ResultWriter : IResultSink
    {
        private readonly Connection connection;
        private readonly PacketWriter w;
        private readonly bool inProc;
        private readonly IList<Parameter> requestParameters;
        private List<TypeInfo> columns;
        private bool resultSinceDone, errorSinceDone, pending;
        private int pendingStatus, pendingCommand;
        private long pendingCount;

        public ResultWriter(Connection connection, PacketWriter writer, bool inProc, IList<Parameter> requestParameters)
        {
            this.connection = connection;
            w = writer;
            this.inProc = inProc;
            this.requestParameters = requestParameters ?? new List<Parameter>();
        }

        /// <summary>Whether any error (severity over 10) was written, and the first one's text.</summary>
        public bool Failed;
        public string FirstError;

        /// <summary>The columns of the last result set begun.</summary>
        public IList<Column> LastColumns;

        private bool Stopped => connection.AttentionPending;

        public void BeginResult(IList<Column> list)
        {
            LastColumns = list;
            if (Stopped || list.Count == 0) return;
            FlushPending();
            columns = new List<TypeInfo>();
            w.Byte(0x81);
            w.UShort(list.Count);
            foreach (Column c in list)
            {
                TypeInfo t = TypeInfo.For(c.Type, c.Size, c.Precision, c.Scale, c.Nullable);
                columns.Add(t);
                w.Int(0);
                w.UShort((c.Nullable ? 1 : 0) | (c.Identity ? 0x10 : 0x08));
                t.Write(w);
                if (t.IsLong) w.Byte(0);
                w.BVarChar(c.Name);
            }
            resultSinceDone = true;
            w.Flush();
        }

        public void Row(object[] values)
        {
            if (Stopped || columns == null) return;
            long mark = w.Mark;
            try
            {
                w.Byte(0xD1);
                for (int i = 0; i < columns.Count; i++) columns[i].WriteValue(w, i < values.Length ? values[i] : null);
            }
            catch
            {
                w.Truncate(mark);
                throw;
            }
            w.Flush();
        }

        public void Done(long? rowCount)
        {
            if (Stopped) return;
            FlushPending();
            pending = true;
            pendingStatus = (rowCount.HasValue ? Tokens.DoneCount : 0) | (errorSinceDone ? Tokens.DoneError : 0);
            pendingCommand = resultSinceDone ? Tokens.Select : Tokens.Other;
            pendingCount = rowCount ?? 0;
            resultSinceDone = errorSinceDone = false;
            columns = null;
        }

        public void Error(int number, byte severity, byte state, string message, string procedure, int line)
        {
            if (severity > 10)
            {
                if (!Failed) FirstError = number + ": " + message;
                Failed = errorSinceDone = true;
            }
            if (Stopped) return;
            FlushPending();
            Tokens.WriteMessage(w, number, severity, state, message, connection.ServerName, procedure, line);
            w.Flush();
        }

        public void Info(int number, string message) => Error(number, 0, 1, message, "", 1);

        public void ReturnStatus(int status)
        {
            if (Stopped) return;
            FlushPending();
            w.Byte(0x79);
            w.Int(status);
        }

        public void OutputParameter(Parameter p)
        {
            if (Stopped) return;
            FlushPending();
            int ordinal = 0;
            for (int i = 0; i < requestParameters.Count; i++)
                if (string.Equals(requestParameters[i].Name, p.Name, System.StringComparison.OrdinalIgnoreCase))
                {
                    ordinal = i;
                    break;
                }
            string name = p.Name ?? "";
            if (name.Length > 0 && name[0] != '@') name = "@" + name;
            TypeInfo t = TypeInfo.For(p.Type, p.Size, p.Precision, p.Scale);
            long mark = w.Mark;
            try
            {
                w.Byte(0xAC);
                w.UShort(ordinal);
                w.BVarChar(name);
                w.Byte(1);
                w.Int(0);
                w.UShort(1);
                t.Write(w);
                t.WriteValue(w, p.Value);
            }
            catch
            {
                w.Truncate(mark);
                throw;
            }
            w.Flush();
        }

        public void DatabaseChanged(string database)
        {
            if (Stopped) return;
            connection.ReportDatabase(w, database);
        }

        /// <summary>Ends one procedure call of an RPC request with its DONEPROC.</summary>
        public void EndCall(bool moreCalls)
        {
            if (Stopped) return;
            if (pending) Tokens.WriteDone(w, Tokens.DoneInProc, pendingStatus | Tokens.DoneMore, pendingCommand, pendingCount);
            pending = false;
            Tokens.WriteDone(w, Tokens.DoneProc, (moreCalls ? Tokens.DoneMore : 0) | (Failed ? Tokens.DoneError : 0), Tokens.Other, 0);
            w.Flush();
        }

        /// <summary>Ends a batch with its last DONE (no "more" bit), or with an empty DONE if no statement ended.</summary>
        public void EndBatch()
        {
            if (Stopped) return;
            if (pending) Tokens.WriteDone(w, Tokens.Done, pendingStatus, pendingCommand, pendingCount);
            else Tokens.WriteDone(w, Tokens.Done, errorSinceDone ? Tokens.DoneError : 0, 0, 0);
            pending = false;
        }

        private void FlushPending()
        {
            if (!pending) return;
            Tokens.WriteDone(w, inProc ? Tokens.DoneInProc : Tokens.Done, pendingStatus | Tokens.DoneMore, pendingCommand, pendingCount);
            pending = false;
        }
    }
}
