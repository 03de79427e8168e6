using System;

namespace VelriRex.Zenmezo.Miscellaneous
{
    /// <summary>
    /// A decoded panel frame: [0] host (0x46), [1] panel address, [2] data type, [3] command,
    /// [4] status, then the data of that type.
    /// </summary>
    public class ResponseBuff
    {
        private readonly byte[] _data;

        public ResponseBuff(int size)
        {
            _data = new byte[size];
        }

        public byte[] Data
        {
            get { return _data; }
        }

        public byte GetData(int index)
        {
            return _data[index];
        }

        public void SetData(int index, byte value)
        {
            if (index >= 0 && index < _data.Length)
                _data[index] = value;
        }
    }

    /// <summary>
    /// A panel transaction: the frame's data type, command (alarm function), status, device,
    /// time and date words (high byte first), then its data from frame byte 10.
    /// </summary>
    public class XactRec
    {
        public const int HeaderSize = 10;

        public XactRec(int size)
        {
            Data = new byte[size];
        }

        public int Type { get; set; }
        public int Cmd { get; set; }
        public int Status { get; set; }
        public int Device { get; set; }
        public int Time { get; set; }
        public int Date { get; set; }
        public byte[] Data { get; private set; }

        /// <summary>
        /// The whole frame this record was read from (null for a record built by the host).
        /// </summary>
        public byte[] Frame { get; private set; }

        public byte GetData(int index)
        {
            return Data[index];
        }

        public static explicit operator XactRec(ResponseBuff buff)
        {
            byte[] f = buff.Data;
            var rec = new XactRec(f.Length - HeaderSize);
            rec.Frame = (byte[])f.Clone();
            rec.Type = f[2];
            rec.Cmd = f[3];
            rec.Status = f[4];
            rec.Device = f[5];
            rec.Time = (f[6] << 8) | f[7];
            rec.Date = (f[8] << 8) | f[9];
            Buffer.BlockCopy(f, HeaderSize, rec.Data, 0, rec.Data.Length);
            return rec;
        }
    }

    /// <summary>
    /// The panel status record (data type DtaSta), laid out as the SDC finder decodes it:
    /// version word and card counts from byte 3, transactions, expanded I/O and memory, reader
    /// states, firmware version at 28, status at 31, schedule, access group and ALP counts.
    /// </summary>
    public class StaRec
    {
        public int VersionCode;
        public uint MaxCards;
        public uint UsedCards;
        public int MaxXact;
        public int Xacts;
        public int ExpIo;
        public int ExpMem;
        public int Status;
        public int Schedules;
        public int AccessGroups;
        public int MaxAccessGroups;
        public int MaxAlp;
        public byte[] Firmware = new byte[3];
        public byte[] Readers = new byte[16];

        public string Version
        {
            get { return string.Format("{0:X2}{1:X2}{2:X2}", Firmware[0], Firmware[1], Firmware[2]); }
        }

        public static explicit operator StaRec(XactRec xact)
        {
            byte[] f = xact.Frame;
            var rec = new StaRec();
            int lanVal = (f[4] << 8) + f[3];
            int cardCntMax = (f[6] << 8) + f[5];
            rec.VersionCode = lanVal & 0xFF;
            rec.MaxCards = (uint)((cardCntMax & 0xFF) + (lanVal & 0xFF00) + (f[24] << 16));
            rec.UsedCards = (uint)((cardCntMax & 0xFF00) + f[7] + (f[25] << 16));
            rec.MaxXact = (f[8] << 8) + f[9];
            rec.Xacts = (f[10] << 8) + f[11];
            rec.ExpIo = (f[13] << 8) + f[12];
            rec.ExpMem = (f[14] << 8) + f[15];
            Buffer.BlockCopy(f, 16, rec.Readers, 0, 8);
            Buffer.BlockCopy(f, 28, rec.Firmware, 0, 3);
            rec.Status = f[31];
            rec.Schedules = (f[33] << 8) + f[32];
            rec.AccessGroups = (f[35] << 8) + f[34];
            rec.MaxAccessGroups = (f[37] << 8) + f[36];
            rec.MaxAlp = (f[39] << 8) + f[38];
            Buffer.BlockCopy(f, 40, rec.Readers, 8, 8);
            return rec;
        }
    }

    /// <summary>
    /// Input states (data type DtaNsi): byte 3 is the first input number, byte 4 the count, then
    /// one state byte per input (see ZenmezoXInput).
    /// </summary>
    public class NsiRec
    {
        public int First;
        public byte[] States = new byte[0];

        public static explicit operator NsiRec(XactRec xact)
        {
            return new NsiRec { First = xact.Frame[3], States = DeviceStates(xact.Frame) };
        }

        internal static byte[] DeviceStates(byte[] f)
        {
            var states = new byte[Math.Min(f[4], f.Length - 5)];
            Buffer.BlockCopy(f, 5, states, 0, states.Length);
            return states;
        }
    }

    /// <summary>
    /// Relay states (data type DtaNsr), laid out as NsiRec (see ZenmezoXRelay).
    /// </summary>
    public class NsrRec
    {
        public int First;
        public byte[] States = new byte[0];

        public static explicit operator NsrRec(XactRec xact)
        {
            return new NsrRec { First = xact.Frame[3], States = NsiRec.DeviceStates(xact.Frame) };
        }
    }
}
