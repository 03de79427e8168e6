// Part of the SQL Server stand-in (see ../Contract.cs): the client's requests as TDS carries them: LOGIN7, SQL batch,
// RPC (with typed parameters) and transaction-manager requests, each read from a whole message's payload.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace SqlServer.Tds
{
    /// <summary>Reads little-endian values from a message payload.</summary>
    internal sealed class PayloadReader
    {
        private readonly byte[] data;

        public PayloadReader(byte[] data, int position = 0)
        {
            this.data = data;
            Position = position;
        }

        public int Position;
        public bool AtEnd => Position >= data.Length;

        public byte Byte() => data[Position++];
        public int UShort() => data[Position++] | (data[Position++] << 8);
        public int Int() => UShort() | (UShort() << 16);
        public long Long() => (uint)Int() | ((long)Int() << 32);

        public byte[] Bytes(int count)
        {
            if (count < 0 || Position + count > data.Length) throw new FormatException("The request ends early");
            var part = new byte[count];
            Array.Copy(data, Position, part, 0, count);
            Position += count;
            return part;
        }

        public string Unicode(int characters) => Encoding.Unicode.GetString(Bytes(characters * 2));
        public string BVarChar() => Unicode(Byte());
        public string USVarChar() => Unicode(UShort());

        /// <summary>Skips ALL_HEADERS and returns the transaction descriptor it carries (0 if none).</summary>
        public long AllHeaders()
        {
            long descriptor = 0;
            int start = Position, total = Int();
            while (Position < start + total)
            {
                int headerStart = Position, length = Int(), type = UShort();
                if (type == 2) descriptor = Long();
                Position = headerStart + length;
            }
            Position = start + total;
            return descriptor;
        }
    }

    /// <summary>What LOGIN7 carries that the stand-in uses.</summary>
    internal sealed class Login
    {
        public uint TdsVersion;
        public int PacketSize;
        public string HostName, UserName, Password, AppName, ServerName, Database;

        public static Login Read(byte[] payload)
        {
            var r = new PayloadReader(payload, 4);
            var login = new Login { TdsVersion = (uint)r.Int(), PacketSize = r.Int() };
            string Field(int at)
            {
                r.Position = at;
                int offset = r.UShort(), length = r.UShort();
                r.Position = offset;
                return r.Unicode(length);
            }
            login.HostName = Field(36);
            login.UserName = Field(40);
            // The password travels with each byte's nibbles swapped and XORed with 0xA5: undo that.
            r.Position = 44;
            int at = r.UShort(), count = r.UShort();
            var password = new byte[count * 2];
            for (int i = 0; i < password.Length; i++)
            {
                int b = payload[at + i] ^ 0xA5;
                password[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            login.Password = Encoding.Unicode.GetString(password);
            login.AppName = Field(48);
            login.ServerName = Field(52);
            login.Database = Field(68);
            return login;
        }
    }

    /// <summary>One procedure call of an RPC request: by name, or by the well-known ID of a system procedure.</summary>
    internal sealed class RpcCall
    {
        private static readonly string[] WellKnown = { null, "sp_cursor", "sp_cursoropen", "sp_cursorprepare", "sp_cursorexecute",
            "sp_cursorprepexec", "sp_cursorunprepare", "sp_cursorfetch", "sp_cursoroption", "sp_cursorclose", "sp_executesql",
            "sp_prepare", "sp_execute", "sp_prepexec", "sp_prepexecrpc", "sp_unprepare" };

        public string Name;
        public List<Parameter> Parameters = new List<Parameter>();

        /// <summary>Reads the calls of an RPC request; more than one are separated by a batch flag.</summary>
        public static List<RpcCall> ReadAll(byte[] payload, out long descriptor)
        {
            var r = new PayloadReader(payload);
            descriptor = r.AllHeaders();
            var calls = new List<RpcCall>();
            while (!r.AtEnd)
            {
                var call = new RpcCall();
                int length = r.UShort();
                if (length == 0xFFFF)
                {
                    int id = r.UShort();
                    call.Name = id < WellKnown.Length ? WellKnown[id] : "sp_" + id;
                }
                else call.Name = r.Unicode(length);
                r.UShort(); // option flags (recompile, no metadata)
                while (!r.AtEnd)
                {
                    byte next = r.Byte();
                    if (next == 0x80 || next == 0xFF) break;
                    r.Position--;
                    string name = r.BVarChar();
                    byte status = r.Byte();
                    TypeInfo type = TypeInfo.Read(r);
                    call.Parameters.Add(new Parameter
                    {
                        Name = name,
                        IsOutput = (status & 1) != 0,
                        Type = type.DbType,
                        Size = type.Size,
                        Precision = type.Precision,
                        Scale = type.Scale,
                        Value = type.ReadValue(r, false),
                    });
                }
                calls.Add(call);
            }
            return calls;
        }
    }

    /// <summary>A transaction-manager request: begin, commit or rollback (the last two may begin a new transaction at once).</summary>
    internal sealed class TransactionRequest
    {
        public const int Begin = 5, Commit = 7, Rollback = 8, Save = 9;

        public int Kind;
        public string Name;
        public bool BeginNew;
        public long Descriptor;

        public static TransactionRequest Read(byte[] payload)
        {
            var r = new PayloadReader(payload);
            var request = new TransactionRequest { Descriptor = r.AllHeaders(), Kind = r.UShort() };
            // Here a name's length is in bytes, not characters.
            if (request.Kind == Begin)
            {
                r.Byte(); // isolation level
                request.Name = r.Unicode(r.Byte() / 2);
            }
            else if (request.Kind == Commit || request.Kind == Rollback)
            {
                request.Name = r.Unicode(r.Byte() / 2);
                request.BeginNew = !r.AtEnd && (r.Byte() & 1) != 0;
            }
            else if (request.Kind == Save) request.Name = r.Unicode(r.Byte() / 2);
            return request;
        }
    }
}
