/*
 * Static helpers that build the byte packets sent to wireless locks and gateways and check the
 * packets that come back, plus hex, firmware, signal-strength and bit-list conversions. Lock
 * command payloads begin with the DTA_LOG header byte and a command byte, and some end in a
 * one-byte sum of the bytes before it. Gateway packets carry a type byte, a two-byte length, a
 * six-byte security code, two random bytes and a payload from index 11, and end in a 16-bit sum
 * that AppendChecksum writes and IsPacketGood checks. Multi-byte numbers go into payloads low byte
 * first through the Write*ToPkt helpers. Every field must be written before AppendChecksum runs,
 * because it sums all bytes ahead of the last two.
 */
namespace VelriRex.WirelessLocks.Core
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Net;
    using System.Data;
    using Telratix.NetworkUtils;
    using VelriRex.BL.ClientDataHandler;
    using Telratix.Common;
    using VelriRex.KnownObjects;
    using System.Text;
    #region Helper methods
    #region Helper methods - General

    public static partial class ProtocolHelper
    {
        // packet type numbers depending on direction
        // sent from Computer to Lock (PC code to C code)
        // Received from Computer (C code to PC code)
        public const byte DTA_LOG = 1;
        /// <summary>
        /// Shares the value 1 with DTA_LOG, so MakeInitializeLockCommand yields the two bytes { 1,
        /// 1 }: the header and the command are the same number.
        /// </summary>
        public const byte DTA_INI = 1;
        public const byte DTA_LCK = 12;
        public const byte DTA_CLK = 13;
        public const byte DEL_CRD = 3;
        public const byte DTA_CRD = 2;
        public const byte DTA_ECRD = 4;
        public const byte DTA_STAYRX = 34;
        public const byte DTA_UAPB = 38;
        public const byte DTA_CWM1 = 18;
        public const byte DTA_CWM2 = 19;
        public const byte DTA_CWM3 = 20;
        public const byte DEL_TZ = 9;
        public const byte DTA_TZ = 8;
        public const byte DEL_HOL = 11;
        public const byte DTA_HOL = 10;
        public const byte DEL_FMT = 7;
        public const byte DTA_FMT = 6;
        public const byte DTA_FAC = 5;
        /// <summary>
        /// Used by MakeBadgeDownloadStartCommand and paired with DTA_END from
        /// MakeDownloadCompleteCommand; both are sent as bare two-byte commands with no payload.
        /// </summary>
        public const byte DTA_BADGE_START = 98;
        public const byte DTA_END = 99;
        public const byte DTA_DCL = 15;
        public const byte DTA_LOCK = 17;
        public const byte DTA_APB = 21;
        public const byte DTA_FIRM = 16;
        public const byte DTA_REM = 23;
        public const byte DTA_TELRATIX = 25;
        public const byte DTA_GETLOG = 26;
        // SH: sync high, SL: sync low
        public const byte DEFAULT_SYNC_HIGH = 0xD3;
        /// <summary>
        /// Pairs with DEFAULT_SYNC_HIGH above; neither value is read by any method in this class.
        /// </summary>
        public const byte DEFAULT_SYNC_LOW = 0x91;

        // empty security key:
        public static readonly byte[] BLANK_SECURITY_KEY = new byte[6] { 0, 0, 0, 0, 0, 0 };

        /// <summary>
        /// Command byte for the door-unlock-by-badge payload built by MakeDoorUnlockByBageCommand.
        /// </summary>
        public const byte DTA_DUB = 27;

        // maximum number of locks on a GW: 
        public const int MAX_GATEWAY_LOCKS = 63; // [start from 0]

        /// <summary>
        /// Turns a database cell into one byte. DBNull gives 0, and any other value is converted to
        /// an int and cut to its low 8 bits, so 300 becomes 44 and -1 becomes 255.
        /// </summary>
        public static byte NullableShortToByte(object val)
        {
            if (!DBNull.Value.Equals(val))
            {
                // The mask keeps only the low byte, so values above 255 wrap instead of throwing.
                return (byte)((Convert.ToInt32(val)) & 0xFF);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same body as NullableShortToByte: DBNull gives 0, and other values are reduced to their
        /// low byte, for example 258 becomes 2.
        /// </summary>
        public static byte NullableIntToByte(object val)
        {
            if (!DBNull.Value.Equals(val))
            {
                return (byte)((Convert.ToInt32(val)) & 0xFF);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// One generator shared by every caller, so packets built one after another draw from the
        /// same sequence rather than from fresh, possibly same-seeded instances.
        /// </summary>
        private static Random _random = new Random();

        /// <summary>
        /// Random.Next(0xFF) excludes its upper bound, so the result is in 0..254 and the byte
        /// value 255 is never produced.
        /// </summary>
        public static byte GetRandomByte()
        {
            return (byte)((byte)(_random.Next(0xFF)) & 0xFF);
        }

        /// <summary>
        /// Identifies a firmware image from its first bytes: two signature bytes, and for some
        /// signatures an ASCII tag at indexes 4 and 5.
        /// </summary>
        public static FirmwareType GetFirmwareType(byte[] fileData)
        {
            // Null or one-byte input cannot hold a signature and maps to None.
            if (fileData == null || fileData.Length < 2)
            {
                return FirmwareType.None;
            }
            else if (fileData[0] == 0x80 && fileData[1] == 0x10)
            {
                // A first pair of 0x80, 0x10 marks lock firmware with no further check.
                return FirmwareType.LockFirmware;
            }
            else if (fileData[0] == 0x00 && fileData[1] == 0x80)
            {
                // A first pair of 0x00, 0x80 marks gateway firmware with no further check.
                return FirmwareType.GatewayFirmware;
            }
            else if (fileData[0] == 0x00 && fileData[1] == 0x31)
            {
                // With a 0x00, 0x31 signature the tag "G3" is also required; any other tag falls
                // through to None at the end.
                if (fileData[4] == 'G' && fileData[5] == '3')
                {
                    return FirmwareType.NewGateway;
                }
            }
            else if (fileData[0] == 0x00 && fileData[1] == 0x40)
            {
                // The 0x00, 0x40 signature is shared by two image kinds, and the tag picks between
                // them: "GT" for the new gateway and "EX" for the repeater.
                if (fileData[4] == 'G' && fileData[5] == 'T')
                {
                    return FirmwareType.NewGateway;
                }
                else if (fileData[4] == 'E' && fileData[5] == 'X')
                {
                    return FirmwareType.RepeaterFirmware;
                }
            }

            // Reached by unknown signatures and by known signatures whose tag did not match.
            return FirmwareType.None;
        }

        /// <summary>
        /// Returns a copy of iCnt bytes starting at iIndex, for example buffer {9,8,7,6}, index 1,
        /// count 2 gives {8,7}.
        /// </summary>
        public static byte[] GetPacketSubString(byte[] buffer, int iIndex, int iCnt)
        {
            // A zero or negative count, a null buffer or a range running past the end all give
            // null rather than a short copy.
            if (iCnt > 0 && buffer != null && buffer.Length >= iCnt + iIndex)
            {
                byte[] newBuffer = new byte[iCnt];
                Array.Copy(buffer, iIndex, newBuffer, 0, iCnt);
                return newBuffer;
            }
            return null;
        }

        /// <summary>
        /// Writes the first iCnt bytes of subStr into pkt at iIndex, in place.
        /// </summary>
        public static void SetPacketSubString(byte[] pkt, byte[] subStr, int iIndex, int iCnt)
        {
            // When the source is too short or the target range runs past pkt's end, nothing is
            // written and no error is raised, so the caller cannot tell a skipped write from a
            // done one.
            if (pkt != null && subStr != null && subStr.Length >= iCnt && pkt.Length >= iCnt + iIndex)
            {
                Array.Copy(subStr, 0, pkt, iIndex, iCnt);
            }
        }

        /// <summary>
        /// Parses a hex string and keeps only its first byte; null, empty or
        /// unparseable-to-anything input gives 0. "1F20" gives 0x1F.
        /// </summary>
        public static byte HexStrToFirstByte(string inStr)
        {
            byte[] buff = HexStrToBytes(inStr);
            if (buff == null || buff.Length == 0)
            {
                return 0;
            }
            else
            {
                return buff[0];
            }
        }

        /// <summary>
        /// Parses the whole string with its own length as the minimum, so only odd lengths get
        /// padding.
        /// </summary>
        public static byte[] HexStrToBytes(string inStr)
        {
            if (String.IsNullOrEmpty(inStr))
            {
                return null;
            }
            else
            {
                // Null and empty strings were already turned into null above, so this call always
                // sees at least one character.
                return HexStrToBytes(inStr, inStr.Length);
            }
        }

        /// <summary>
        /// Converts hex text to bytes, two characters per byte, after left-padding with '0' to at
        /// least iMinLen characters rounded up to even. Example: "ABC" with iMinLen 3 gives iLen 4,
        /// the text becomes "0ABC", and the result is {0x0A, 0xBC}.
        /// </summary>
        public static byte[] HexStrToBytes(string inStr, int iMinLen)
        {
            if (String.IsNullOrEmpty(inStr))
            {
                return null;
            }

            // A minimum longer than the text pads it, for example "5" with iMinLen 4 becomes
            // "0005" and yields {0x00, 0x05}; a minimum shorter than the text has no effect.
            int iLen = Math.Max(iMinLen, inStr.Length);
            // An odd length is rounded up here, and the string is padded to that even length
            // below, so no final character is dropped.
            if (iLen % 2 != 0)
            {
                iLen++;
            }
            //For Locks with Code Pad output card num will be 10 bytes, outside loop range
            //Hence inStr need to pad 0 at start to make even no of chars
            if (inStr.Length < iLen)
            {
                // Padding on the left keeps the numeric value of the text, unlike padding on the
                // right.
                inStr = inStr.PadLeft(iLen, '0');
            }

            // modified to handle odd lengths:
            int iActualLen = inStr.Length / 2;
            // After padding the length is at least 2, so this guard only matters for inputs that
            // were empty, which are already handled above.
            if (iActualLen <= 0)
            {
                return null;
            }

            byte[] buff = new byte[iActualLen];

            // modified to handle odd number of chars:
            for (int i = 0; i < iActualLen; i++)
            {
                // The even-index character gives the high nibble and the next one the low nibble;
                // any character that is not a hex digit counts as 0 instead of raising an error.
                buff[i] = (byte)((TextCharToByte(inStr[i * 2]) << 4) + TextCharToByte(inStr[i * 2 + 1]));
            }

            return buff;
        }

        /// <summary>
        /// Renders len bytes from offset as uppercase hex with two characters per byte and no
        /// separator, for example {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public static string BytesToHexStr(byte[] val, int offset, int len)
        {
            // A null array or a range past the end gives an empty string instead of a partial
            // result.
            if (val == null || val.Length < offset + len)
            {
                return String.Empty;
            }

            string sRetVal = String.Empty;
            for (int i = 0; i < len; i++)
            {
                // Strings are joined one byte at a time, so time grows with the square of len for
                // long buffers.
                sRetVal += ByteToTextStr(val[i + offset]);
            }

            return sRetVal;
        }

        /// <summary>
        /// Whole-array form of the hex conversion; null and empty arrays both give an empty string.
        /// </summary>
        public static string BytesToHexStr(byte[] val)
        {
            if (val == null || val.Length == 0)
            {
                return String.Empty;
            }

            string sRetVal = String.Empty;
            for (int i = 0; i < val.Length; i++)
            {
                sRetVal += ByteToTextStr(val[i]);
            }

            return sRetVal;
        }

        /// <summary>
        /// Unlike BytesToHexStr, separates bytes with hyphens: {0x0A, 0xFF} gives "0A-FF". Null and
        /// empty arrays give an empty string.
        /// </summary>
        public static string BytesToSpacedHexStr(byte[] val)
        {
            if (val == null || val.Length == 0)
            {
                return String.Empty;
            }

            string sRetVal = String.Empty;
            sRetVal = BitConverter.ToString(val);
            return sRetVal;
        }

        /// <summary>
        /// Maps one hex digit of either case to its value; '0' and every non-hex character fall
        /// through to the final return and give 0.
        /// </summary>
        private static byte TextCharToByte(char c)
        {
            switch (c)
            {
                case '1':
                    return (byte)1;
                case '2':
                    return (byte)2;
                case '3':
                    return (byte)3;
                case '4':
                    return (byte)4;
                case '5':
                    return (byte)5;
                case '6':
                    return (byte)6;
                case '7':
                    return (byte)7;
                case '8':
                    return (byte)8;
                case '9':
                    return (byte)9;
                case 'a':
                case 'A':
                    return (byte)0xA;
                case 'b':
                case 'B':
                    return (byte)0xB;
                case 'c':
                case 'C':
                    return (byte)0xC;
                case 'd':
                case 'D':
                    return (byte)0xD;
                case 'e':
                case 'E':
                    return (byte)0xE;
                case 'f':
                case 'F':
                    return (byte)0xF;
            }

            // This default covers '0' as well as bad input, so a malformed string still parses
            // without error.
            return (byte)0;
        }

        /// <summary>
        /// Formats the two nibbles separately so every byte gives exactly two characters, including
        /// a leading zero: 0x05 gives "05".
        /// </summary>
        private static string ByteToTextStr(byte b)
        {
            // Each nibble is 0..15, so {0:X} always prints one uppercase digit.
            return String.Format("{0:X}{1:X}", b >> 4, b & 15);
        }

        #endregion
        #region Helper methods - Packet preparation
        /// <summary>
		/// Computes 16 bit checksum, and sets it in the last 2 bytes in the buffer
		/// </summary>
		/// <param name="pkt">Buffer to add the checksum into</param>
        public static void AppendChecksum(ref byte[] pkt)
        {
            // Buffers of two bytes or fewer have no room for data plus checksum and are left
            // untouched.
            if (pkt != null && pkt.Length > 2)
            {
                int checksum = 0;
                // Plain unsigned byte sum over everything except the two checksum slots. Example:
                // {0x17, 0x00, 0x0D, ...} adds 0x17 + 0x00 + 0x0D and so on.
                for (int i = 0; i < pkt.Length - 2; i++)
                {
                    checksum += pkt[i];
                }

                // Stored high byte first; a sum above 0xFFFF keeps only its low 16 bits, which is
                // what IsPacketGood compares against.
                pkt[pkt.Length - 2] = (byte)((checksum >> 8) & 0xFF);
                pkt[pkt.Length - 1] = (byte)(checksum & 0xFF);
            }
        }

        /// <summary>
        /// Stores the array's own length in bytes 1 and 2, high byte first, so the buffer must
        /// already have its final size. A 213-byte packet gets 0x00, 0xD5.
        /// </summary>
        public static void SetPacketLen(ref byte[] pkt)
        {
            if (pkt != null && pkt.Length > 2)
            {
                // Overwrites whatever is at indexes 1 and 2, so it has to run before those bytes
                // are used for anything else.
                pkt[1] = (byte)((pkt.Length >> 8) & 0xFF);
                pkt[2] = (byte)(pkt.Length & 0xFF);

                // Lengths above 0xFFFF do not fit in two bytes, so the third byte of the length
                // goes to index 16.
                if (pkt.Length > 0xFFFF)
                {
                    pkt[16] = (byte)((pkt.Length >> 16) & 0xFF);
                }
            }
        }

        /// <summary>
        /// Copies six bytes of the security code into indexes 3 through 8, right after the type and
        /// length bytes; securityCode must hold at least six bytes.
        /// </summary>
        public static void SetSecurity(ref byte[] pkt, byte[] securityCode)
        {
            if (pkt != null && pkt.Length > 8)
            {
                // The loop always copies six bytes and never reads securityCode.Length.
                for (int ix = 0; ix < 6; ix++)
                {
                    pkt[ix + 3] = securityCode[ix]; // first location of security code: 3 spaces in
                }
            }
        }
        #endregion
        #region Helper methods - Packet decomposition

        /// <summary>
		/// Checks basic validity of the given packet
		/// </summary>
		/// <param name="buffer"></param>
		/// <returns></returns>
		public static bool IsPacketGood(byte[] buffer)
        {
            // Passing null selects the list overload, which accepts any packet type.
            return IsPacketGood(buffer, null);
        }

        /// <summary>
        /// Uses the default minimum of 5 bytes.
        /// </summary>
        public static bool IsPacketGood(byte[] buffer, byte expectedPktType)
        {
            // The type goes through the overload that wraps it in a one-element list.
            return IsPacketGood(buffer, expectedPktType, 5);
        }

        /// <summary>
        /// List form with the default minimum of 5 bytes.
        /// </summary>
        public static bool IsPacketGood(byte[] buffer, byte[] expectedPktTypes)
        {
            return IsPacketGood(buffer, expectedPktTypes, 5);
        }

        /// <summary>
		/// Checks basic validity of the given packet
		/// </summary>
		/// <param name="buffer">Packet buffer</param>
		/// <param name="expectedPktType">Packet type byte expected - if zero, it's ignored</param>
		/// <param name="iMinLen">Minimum expected length of packet</param>
		/// <returns>true if the packet is valid</returns>
        public static bool IsPacketGood(byte[] buffer, byte expectedPktType, int iMinLen)
        {
            // The type is wrapped in a one-element list, so the packet's first byte must equal it
            // exactly.
            return IsPacketGood(buffer, new byte[1] { expectedPktType }, iMinLen);
        }

        /// <summary>
        /// Accepts a packet only when it is long enough, its stated length fits in the buffer, its
        /// 16-bit checksum matches, and its first byte is in the expected list.
        /// </summary>
        public static bool IsPacketGood(byte[] buffer, byte[] expectedPktTypes, int iMinLen)
        {
            // The 5-byte floor applies even when a smaller iMinLen is passed.
            if (buffer == null || buffer.Length < Math.Max(iMinLen, 5))
                //minimum needed for parsing it... 1b pkt type + 2b(3b for new Firmware) len + 2b checksum
            {
                return false;
            }

            // Reads a stated length from bytes 1 and 2; the packet fails only when that length is
            // larger than the buffer, and a shorter stated length is still accepted.
            int pktLen = (buffer[2] << 8) + buffer[1];
            if (pktLen > buffer.Length)
            {
                return false;
            }

            // Mirrors AppendChecksum: a byte sum over everything but the last two bytes, compared
            // with those two read high byte first.
            int checksum = 0;
            int pktChecksum = (buffer[buffer.Length - 2] << 8) + buffer[buffer.Length - 1];
            for (int i = 0; i < buffer.Length - 2; i++)
            {
                checksum += buffer[i];
            }

            // Masking to 16 bits matches the way AppendChecksum drops higher bits, so long packets
            // whose sum overflows 0xFFFF still verify.
            if ((checksum & 0xFFFF) != pktChecksum)
            {
                return false;
            }
            else
            {
                // A null or empty list means any type is accepted; otherwise the first byte must
                // be one of the listed values.
                return (expectedPktTypes == null || expectedPktTypes.Length == 0) ? true : expectedPktTypes.Contains(buffer[0]);
            }
        }
        #endregion
        #region Helper methods - Lock Commands

        // "packets" that are the "payloads" for lock commands
        public static byte[] MakeGenericPacket(byte packetType, int pktLen)
        {
            // The array starts zeroed, so every byte the caller does not set goes out as 0, and
            // the length field is written before any payload.
            byte[] newBuff = new byte[pktLen];
            newBuff[0] = packetType;
            SetPacketLen(ref newBuff);
            return newBuff;
        }

        /// <summary>
        /// Layout: type at 0, length at 1-2, security code at 3-8, two random bytes at 9-10,
        /// payload from 11, checksum in the last two. pktLen must be at least 11.
        /// </summary>
        public static byte[] MakeGenericSecurityPacket(byte packetType, int pktLen, byte[] securityCode)
        {
            byte[] newBuff = MakeGenericPacket(packetType, pktLen);
            SetSecurity(ref newBuff, securityCode);
            // The two random bytes make packets with the same content differ from one send to the
            // next.
            newBuff[9] = GetRandomByte();
            newBuff[10] = GetRandomByte();

            return newBuff;
        }

        /// <summary>
        /// Maps .NET days, where the week starts on Sunday, to a week starting on Monday: Monday is
        /// 0 and Sunday is 6.
        /// </summary>
        public static byte DayOfWeekToByte(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday: return (byte)6;
                case DayOfWeek.Monday: return (byte)0;
                case DayOfWeek.Tuesday: return (byte)1;
                case DayOfWeek.Wednesday: return (byte)2;
                case DayOfWeek.Thursday: return (byte)3;
                case DayOfWeek.Friday: return (byte)4;
                case DayOfWeek.Saturday: return (byte)5;
                // Only reachable with a value outside the seven named days, which maps to 0 like
                // Monday.
                default: return (byte)0;
            }
        }

        /// <summary>
        /// The buffer is dataLen + 2 bytes: header at 0, command at 1, and dataLen payload bytes
        /// from index 2. With dataLen 0 only the two leading bytes exist.
        /// </summary>
        public static byte[] MakeSimpleLockCommand(byte cmd, int dataLen)
        {
            // New arrays are zero-filled, so the byte 2 assignment below only makes the zero
            // explicit.
            byte[] buff = new byte[dataLen + 2];
            buff[0] = DTA_LOG;      // header
            buff[1] = cmd;			// packet type
            if (dataLen > 0)
            {
                buff[2] = 0;		// some commands send 0 right after the packet type, just in case...
            }
            return buff;
        }

        /// <summary>
        /// Writes eight bytes low byte first. Example: 0x0102030405060708 at offset 2 fills bytes
        /// 2..9 with 08 07 06 05 04 03 02 01.
        /// </summary>
        public static void WriteULongToPkt(ref byte[] pkt, ulong num, int offset)
        {
            pkt[offset] = (byte)(num & 0xFF);
            pkt[offset + 1] = (byte)((num >> 8) & 0xFF);
            pkt[offset + 2] = (byte)((num >> 16) & 0xFF);
            pkt[offset + 3] = (byte)((num >> 24) & 0xFF);
            pkt[offset + 4] = (byte)((num >> 32) & 0xFF);
            pkt[offset + 5] = (byte)((num >> 40) & 0xFF);
            pkt[offset + 6] = (byte)((num >> 48) & 0xFF);
            pkt[offset + 7] = (byte)((num >> 56) & 0xFF);
        }

        /// <summary>
        /// Writes four bytes low byte first: 0x12345678 at offset 2 becomes 78 56 34 12 in bytes
        /// 2..5.
        /// </summary>
        public static void WriteUIntToPkt(ref byte[] pkt, uint num, int offset)
        {
            pkt[offset] = (byte)(num & 0xFF);
            pkt[offset + 1] = (byte)((num >> 8) & 0xFF);
            pkt[offset + 2] = (byte)((num >> 16) & 0xFF);
            pkt[offset + 3] = (byte)((num >> 24) & 0xFF);
        }

        /// <summary>
        /// Writes two bytes low byte first: 500 (0x01F4) at offset 3 becomes F4 01.
        /// </summary>
        public static void WriteUShortToPkt(ref byte[] pkt, ushort num, int offset)
        {
            pkt[offset] = (byte)(num & 0xFF);
            pkt[offset + 1] = (byte)((num >> 8) & 0xFF);
        }

        // lock commands
#region serialized
        /// <summary>
		/// Gets the command to verify events recd by the computer
		/// </summary>
		/// <returns>Buffer with the command to issue</returns>
		public static byte[] MakeEventsReceivedPacket()
        {
            // Five bytes is the smallest gateway packet: type, two length bytes, two checksum
            // bytes, with no payload.
            byte[] buff = ProtocolHelper.MakeGenericPacket(37, 5); // 37: no idea what this packet type is for
            ProtocolHelper.AppendChecksum(ref buff);
            return buff;
        }

        /// <summary>
        /// Sends only the header and command bytes, with no payload and no trailing sum.
        /// </summary>
        public static byte[] MakeInitializeLockCommand()
        {
            return MakeSimpleLockCommand(DTA_INI, 0);
        }

		/// <summary>
		/// Builds the 40-byte lock settings payload with fields at fixed indexes 2 through 39. A
		/// few lock type values change the contents of indexes 37 to 39, as the branches below
		/// show.
		/// </summary>
		public static byte[] MakeUpdateDatabasesCommand // panel settings
            (
            uint Pin,
            ushort catBits,
            byte maxBadgeAG,
            byte freeAccessSched,
            byte cardOnlySched,
            byte cardPinSched,
            byte pinOnlySched,
            ushort doorStrikeTime,
            byte numPinCodeAttempts,
            byte keypadDeadTimeAfterPin,
            byte catFilterSched,
            byte catFilter,
            byte opts1,
            byte apbInArea,
            byte apbOutArea,
            byte calendar,
            byte opts2,
            byte auxRlyCtrl,
            byte auxRlyOnTime,
            byte auxTrk,
            byte cont,
            byte tagTO,
            byte Fdd,
            byte Otl,
            byte lckctl,
            byte otls,
            byte degr,
            byte rotl,
            byte napcoa,
            byte strike,
            byte contact,
            byte bypass,
            byte rdrno,
            int keypadOption,
            byte privacymaxtimeout,
            bool flagPrivacy,
            int LockType,
            bool freeAccessExitBolt
            )
        {
            // 38 data bytes plus header and command give a 40-byte buffer, indexes 0..39.
            byte[] buff = MakeSimpleLockCommand(DTA_LCK, 38);
            WriteUIntToPkt(ref buff, Pin, 2);
            WriteUShortToPkt(ref buff, catBits, 6);
            buff[8] = maxBadgeAG;
            buff[9] = freeAccessSched;
            buff[10] = cardOnlySched;
            buff[11] = cardPinSched;
            buff[12] = pinOnlySched;
            WriteUShortToPkt(ref buff, doorStrikeTime, 13);
            buff[15] = numPinCodeAttempts;
            buff[16] = keypadDeadTimeAfterPin;
            buff[17] = catFilterSched;
            // keypadOption 2 adds bit 0x40 to the category filter byte; other options leave the
            // filter as passed.
            if (keypadOption == 2)
                catFilter |= 0x40;
            buff[18] = catFilter;
            buff[19] = opts1;
            buff[20] = apbInArea;
            buff[21] = apbOutArea;
            buff[22] = calendar;
            buff[23] = opts2;
            buff[24] = auxRlyCtrl;
            buff[25] = auxRlyOnTime;
            buff[26] = auxTrk;
            buff[27] = cont;
            buff[28] = tagTO;
            buff[29] = Fdd;
            buff[30] = Otl;
            buff[31] = lckctl;
            buff[32] = otls;
            buff[33] = degr;
            buff[34] = rotl;
            buff[35] = napcoa;
            buff[36] = strike;
            // Lock type 178 sends the reader number here in place of the contact value, so rdrno
            // appears at both 37 and 39 for that type.
            buff[37] = LockType == 178 ? rdrno : contact;
            buff[38] = bypass;
            buff[39] = rdrno;
            // for privacy locks
            if (LockType == 148 || LockType == 149)
            {
                // For lock types 148 and 149, indexes 38 and 39 are reused for the privacy timeout
                // and flag, replacing bypass and rdrno.
                buff[38] = privacymaxtimeout;
                buff[39] = flagPrivacy ? (byte)1 : (byte)0;
            }
            // Runs after the privacy branch and ORs bit 2 into index 39, so it adds to whatever
            // that byte already holds, for lock types 98 and 146.
            if (LockType == 98 || LockType == 146)
            {
                buff[39] |= freeAccessExitBolt ? (byte)2 : (byte)0;
            }

            return buff;
        }

        /// <summary>
        /// Card number 0 with facility 0 is what the delete command sends to mean all cards.
        /// </summary>
        public static byte[] MakeDeleteAllCardsCommand(bool is64BitCard)
        {
            return MakeDeleteCardCommand(0, 0, is64BitCard);
        }

        /// <summary>
        /// 32-bit cards give an 8-byte buffer and 64-bit cards a 12-byte one; the card number,
        /// facility nibble, a zero byte and a one-byte sum follow the header and command.
        /// </summary>
        public static byte[] MakeDeleteCardCommand(byte facil, long cardNum, bool is64BitCard)
        {
            int iAdd = 0;

            if (is64BitCard)
            {
                iAdd = 4;
            }

            // 6 or 10 data bytes: the card number, one zero byte and the sum byte.
            byte[] buff = MakeSimpleLockCommand(DEL_CRD, 6 + iAdd);

            if (is64BitCard)
            {
                WriteULongToPkt(ref buff, (ulong)cardNum, 2);
            }
            else
            {
                WriteUIntToPkt(ref buff, (uint)cardNum, 2);
            }

            // The facility's low four bits are ORed into the high nibble of the card number's last
            // byte, so they share that byte. Facility 3 with a 32-bit card whose top byte is 0x01
            // gives 0x31.
            buff[5 + iAdd] |= (byte)((facil & 0xF) << 4);
            buff[6 + iAdd] = 0;
            buff[7 + iAdd] = 0;

            // calc checksum in packet
            int iChecksumPos = 7 + iAdd;
            // The sum slot starts at zero and collects bytes 0 up to the slot itself; byte
            // addition wraps, so the slot holds the total modulo 256.
            for (int i = 0; i < iChecksumPos; i++)
            {
                buff[7 + iAdd] += buff[i];
            }

            return buff;
        }

        /// <summary>
        /// Shared layout for card download and update, differing only in the command byte. A 64-bit
        /// card uses a 38-byte buffer with the schedule from index 22; a 32-bit card uses 23 bytes
        /// with the schedule from index 17.
        /// </summary>
        private static byte[] MakeGenericCardPayloadCommand(byte cmd,
            byte facil, ulong cardNum, byte cardStatus, uint pinCode, byte issueLevel, ushort catBits, ushort apbArea,
            byte calendar, byte acctime, byte[] timeSched, bool is64BitCard)
        {
            // These sizes leave room for at most 16 schedule bytes with 64-bit cards and 6 with
            // 32-bit cards; a longer or null timeSched throws.
            byte[] buff = MakeSimpleLockCommand(cmd, is64BitCard ? 36 : 21);

            if (is64BitCard)
            {
                WriteULongToPkt(ref buff, cardNum, 2);
            }
            else
            {
                uint ucardNum = (uint)cardNum;
                WriteUIntToPkt(ref buff, ucardNum, 2);
            }

            // With 64-bit cards every later field moves four bytes further along, and the APB area
            // keeps both bytes.
            if (is64BitCard)
            {
                buff[9] |= (byte)((facil & 0xF) << 4);
                WriteUIntToPkt(ref buff, pinCode, 10);
                WriteUShortToPkt(ref buff, catBits, 14);
                buff[16] = cardStatus;
                buff[17] = issueLevel;
                buff[18] = (byte)(apbArea & 0xFF);
                buff[19] = (byte)((apbArea >> 8) & 0xFF);
                buff[20] = calendar;
                buff[21] = acctime;
                // Copies every byte of timeSched from index 22.
                for (int i = 0; i < timeSched.Length; i++)
                {
                    buff[i + 22] = timeSched[i];
                }
            }
            else
            {
                // The 32-bit layout keeps only the low byte of apbArea, at index 14.
                buff[5] |= (byte)((facil & 0xF) << 4);
                WriteUIntToPkt(ref buff, pinCode, 6);
                WriteUShortToPkt(ref buff, catBits, 10);
                buff[12] = cardStatus;
                buff[13] = issueLevel;
                buff[14] = (byte)apbArea;
                buff[15] = calendar;
                buff[16] = acctime;
                // The schedule starts right after the access time, at index 17.
                for (int i = 0; i < timeSched.Length; i++)
                {
                    buff[i + 17] = timeSched[i];
                }
            }

            return buff;
        }

        /// <summary>
        /// Builds a 25-byte door-unlock payload: card number at 3..10, facility at 11-12, issue
        /// level, badge type and device number at 13..15, keypad value at 16..19, its hex-reparsed
        /// form at 20..23 and a sum byte at 24.
        /// </summary>
        public static byte[] MakeDoorUnlockByBageCommand(ulong cardNum, ushort facilValue, ushort badgeType, ushort deviceNo,
            uint keypadValue = 0, byte issueLevel = 0, byte agencyCode = 0, byte siteNo = 0, byte orgID = 0, byte orgAss = 0, byte orgCat = 0, byte series = 0, byte pers = 0)
        {
            // This sets the data length passed to MakeSimpleLockCommand and the number of bytes
            // added into the sum byte.
            int iPacketLength = 23;
            byte[] buff = MakeSimpleLockCommand(DTA_DUB, iPacketLength);
            WriteULongToPkt(ref buff, cardNum, 3);
            WriteUShortToPkt(ref buff, facilValue, 11);
            buff[13] = issueLevel;
            buff[14] = (byte)badgeType;
            buff[15] = (byte)deviceNo;

            // The decimal digits of the keypad value are read again as hexadecimal, so 1234
            // becomes 0x1234 (4660). The result must fit a UInt16, so a value such as 12345 raises
            // OverflowException.
            uint keypadValueInHex = Convert.ToUInt16(MiscUtils.NullableIntToInt(keypadValue).ToString(), 16);

            // Both forms of the keypad value are sent, the plain number first.
            WriteUIntToPkt(ref buff, keypadValue, 16);
            WriteUIntToPkt(ref buff, keypadValueInHex, 20);

            int addresOfChechsum = 0;

            // Adds the first 23 bytes of the packet.
            for (int i = 0; i < iPacketLength; i++)
            {
                addresOfChechsum += buff[i];
            }

            // Only the low byte of the total is stored, for example a sum of 0x1A3 stores 0xA3.
            buff[24] = (byte)addresOfChechsum;

            return buff;
        }

        /// <summary>
        /// Same payload as MakeUpdateCardCommand but with the DTA_CRD command byte.
        /// </summary>
        public static byte[] MakeDownloadCardCommand(byte facil, ulong cardNum, byte cardStatus, uint pinCode, byte issueLevel, ushort catBits, ushort apbArea,
            byte calendar, byte acctime, byte[] timeSched, bool is64BitCard)
        {
            return MakeGenericCardPayloadCommand(DTA_CRD, facil, cardNum, cardStatus, pinCode, issueLevel, catBits, apbArea, calendar, acctime, timeSched, is64BitCard);
        }

        /// <summary>
        /// Same payload as MakeDownloadCardCommand but with the DTA_ECRD command byte.
        /// </summary>
        public static byte[] MakeUpdateCardCommand(byte facil, ulong cardNum, byte cardStatus, uint pinCode, byte issueLevel, ushort catBits, ushort apbArea,
            byte calendar, byte acctime, byte[] timeSched, bool is64BitCard)
        {
            return MakeGenericCardPayloadCommand(DTA_ECRD, facil, cardNum, cardStatus, pinCode, issueLevel, catBits, apbArea, calendar, acctime, timeSched, is64BitCard);
        }

        /// <summary>
        /// Unlike the lock commands above, this packet has no header byte: the command sits at
        /// index 0 and the card number starts at index 1. There is no sum byte.
        /// </summary>
        public static byte[] MakeUpdateAPBCommand(byte facil, ulong cardNum, byte apb, byte apbArea, bool is64BitCard)
        {
            int iAdd = is64BitCard ? 4 : 0;
            // 7 bytes for a 32-bit card or 11 for a 64-bit card.
            byte[] buff = new byte[7 + iAdd];
            buff[0] = DTA_UAPB;

            if (is64BitCard)
            {
                WriteULongToPkt(ref buff, cardNum, 1);
            }
            else
            {
                uint ucardNum = (uint)cardNum;
                WriteUIntToPkt(ref buff, ucardNum, 1);
            }

            // As in the other card commands, the facility nibble shares the card number's last
            // byte.
            buff[4 + iAdd] |= (byte)((facil & 0xF) << 4);
            buff[5 + iAdd] = apb;
            buff[6 + iAdd] = apbArea;

            return buff;
        }

        /// <summary>
        /// Two bytes only: the command value 39 and the area, with no header, length or checksum.
        /// </summary>
        public static byte[] MakeResetAPBCommand(byte apbArea)
        {
            byte[] buff = new byte[2];
            buff[0] = 39;
            buff[1] = apbArea;
            return buff;
        }

        /// <summary>
        /// Copies the first six bytes of buff into indexes 2..7 and appends a one-byte sum; buff
        /// must hold at least six bytes.
        /// </summary>
        public static byte[] MakeThreatLevelCommand(byte[] buff)
        {
            byte[] pkt = MakeSimpleLockCommand(DTA_LOCK, 7);
            // Only six bytes are read from buff, so longer input is cut off.
            for (int i = 0; i < 6; i++)
            {
                pkt[i + 2] = buff[i];
            }
            pkt[8] = 0;
            // The sum slot was cleared first, so it ends up as the sum of bytes 0..7 modulo 256.
            for (int i = 0; i < 8; i++)
            {
                pkt[8] += pkt[i];
            }
            return pkt;
        }

        /// <summary>
        /// 7-byte lockdown payload: type, on flag, the 16-bit category mask low byte first, then a
        /// one-byte sum of bytes 0..5.
        /// </summary>
        public static byte[] MakeLockdownCommand(byte type, byte ison, ushort catenable)
        {
            byte[] buff = MakeSimpleLockCommand(DTA_LOCK, 5);
            buff[2] = type;
            buff[3] = ison;
            // Same byte order as WriteUShortToPkt, written by hand.
            buff[4] = (byte)catenable;
            buff[5] = (byte)(catenable >> 8);
            buff[6] = 0;
            // Byte addition wraps, so the slot holds the total modulo 256.
            for (int i = 0; i < 6; i++)
            {
                buff[6] += buff[i];
            }
            return buff;
        }

        /// <summary>
        /// Writes eight counter entries of four bytes each, high setpoint then low setpoint, into a
        /// 50-byte buffer; bytes 34..49 stay zero.
        /// </summary>
        private static byte[] MakeGenericCatCounterCommand(byte cmd, CategoryCounterConfig[] catCounters)
        {
            // Fewer than eight entries give null, but the second half also reads entries 8..15, so
            // it needs sixteen entries.
            if (catCounters == null || catCounters.Length < 8)
            {
                return null;
            }

            byte[] buff = MakeSimpleLockCommand(cmd, 48);

            int buffPos = 2;
            // DTA_CWM1 selects entries 0..7; any other command byte selects entries 8..15.
            int startIndex = cmd == DTA_CWM1 ? 0 : 8;
            // Each entry advances buffPos by 4, so the eight entries fill indexes 2 through 33.
            for (int i = startIndex, endIndex = startIndex + 8; i < endIndex; i++)
            {
                WriteUShortToPkt(ref buff, catCounters[i].HighSetpoint, buffPos);
                buffPos += 2;
                WriteUShortToPkt(ref buff, catCounters[i].LowSetpoint, buffPos);
                buffPos += 2;
            }

            return buff;
        }

        /// <summary>
        /// Seven bytes: command, bits and reader at 2..4, with indexes 5 and 6 left zero.
        /// </summary>
        public static byte[] MakeArmDisarmCommand(byte cmd, byte bits, byte rdr)
        {
            // Sent under the DTA_TELRATIX command byte, with the arm or disarm action carried in
            // cmd.
            byte[] buff = MakeSimpleLockCommand(DTA_TELRATIX, 5);
            buff[2] = cmd;
            buff[3] = bits;
            buff[4] = rdr;

            return buff;
        }

        /// <summary>
        /// Four bytes: header, DTA_GETLOG and two zero payload bytes.
        /// </summary>
        public static byte[] MakeRetrieveLogCommand()
        {
            byte[] buff = MakeSimpleLockCommand(DTA_GETLOG, 2);

            return buff;
        }

        /// <summary>
        /// Eight bytes: category at 2, 16-bit value low byte first at 3-4, condition at 5, and a
        /// zero at 6-7.
        /// </summary>
        public static byte[] MakeCatCounterPresetsCommand(byte cat, ushort value, byte cond)
        {
            byte[] buff = MakeSimpleLockCommand(DTA_CWM3, 6);
            buff[2] = cat;
            WriteUShortToPkt(ref buff, value, 3);
            buff[5] = cond;
            return buff;
        }

        /// <summary>
        /// Sends entries 0..7 under DTA_CWM1.
        /// </summary>
        public static byte[] MakeCatCounter1thru8Command(CategoryCounterConfig[] catCounters)
        {
            return MakeGenericCatCounterCommand(DTA_CWM1, catCounters);
        }

        /// <summary>
        /// Sends entries 8..15 under DTA_CWM2, so the array must hold at least sixteen entries.
        /// </summary>
        public static byte[] MakeCatCounter9thru16Command(CategoryCounterConfig[] catCounters)
        {
            return MakeGenericCatCounterCommand(DTA_CWM2, catCounters);
        }

        /// <summary>
        /// Three bytes: header, DEL_TZ and the schedule number.
        /// </summary>
        public static byte[] MakeDeleteTimeScheduleCommand(byte schedNo)
        {
            byte[] buff = MakeSimpleLockCommand(DEL_TZ, 1);
            buff[2] = schedNo;
            return buff;
        }

        /// <summary>
        /// Schedule number 0 is sent to mean all schedules, so MakeDeleteTimeScheduleCommand(0)
        /// gives the same bytes.
        /// </summary>
        public static byte[] MakeDeleteAllTimeSchedulesCommand()
        {
            byte[] buff = MakeSimpleLockCommand(DEL_TZ, 1);
            buff[2] = 0;
            return buff;
        }

        /// <summary>
        /// Reads the schedule fields from a data row and builds the same packet as the byte
        /// overload; a null row gives null.
        /// </summary>
        public static byte[] MakeDownloadTimeScheduleCommand(DataRow tz)
        {
            if (tz == null)
            {
                return null;
            }

            // Each column goes through the DBNull-to-zero helpers, so empty cells send 0 and
            // values above 255 keep only their low byte.
            return MakeDownloadTimeScheduleCommand(NullableShortToByte(tz["TzNo"]), NullableIntToByte(tz["DayFrom"]), NullableIntToByte(tz["DayTo"]),
                NullableIntToByte(tz["FrHr"]), NullableIntToByte(tz["FrMin"]), NullableIntToByte(tz["ToHr"]), NullableIntToByte(tz["ToMin"]));
        }

        /// <summary>
        /// Nine bytes: schedule number, start and end day, then start and end hour and minute at
        /// indexes 2 through 8.
        /// </summary>
        public static byte[] MakeDownloadTimeScheduleCommand(byte schedNo, byte startDay, byte endDay, byte startHr, byte startMin, byte endHr, byte endMin)
        {
            byte[] buff = MakeSimpleLockCommand(DTA_TZ, 7);
            buff[2] = schedNo;
            buff[3] = startDay;
            buff[4] = endDay;
            buff[5] = startHr;
            buff[6] = startMin;
            buff[7] = endHr;
            buff[8] = endMin;
            return buff;
        }

        /// <summary>
		/// 
		/// </summary>
		/// <param name="pDtGWLocalTime">date time value returned by Gateway firmware</param>
		/// <returns>byte array containing packet</returns>
        public static byte[] MakeDtaClkCommand(DateTime pDtGWLocalTime)
        {
            // Nine bytes: month, day, year, weekday, hour, minute and second at indexes 2 through
            // 8.
            byte[] buffer = MakeSimpleLockCommand(DTA_CLK, 7);
            DateTime Tiempo = pDtGWLocalTime;

            buffer[2] = (byte)(Tiempo.Month & 0xFF);
            buffer[3] = (byte)(Tiempo.Day & 0xFF);
            // Only the last two digits of the year are sent, for example year 2031 becomes 31.
            buffer[4] = (byte)((Tiempo.Year % 100) & 0xFF);
            // Weekday counts from Monday as 0, and here it comes before the time of day, unlike
            // the gateway clock packet.
            buffer[5] = DayOfWeekToByte(Tiempo.DayOfWeek);
            buffer[6] = (byte)((Tiempo.Hour) & 0xFF);
            buffer[7] = (byte)((Tiempo.Minute) & 0xFF);
            buffer[8] = (byte)((Tiempo.Second) & 0xFF);
            return buffer;
        }

        /// <summary>
        /// Header and command byte only.
        /// </summary>
        public static byte[] MakeDeleteAllHolidaysCommand()
        {
            return MakeSimpleLockCommand(DEL_HOL, 0);
        }

        /// <summary>
        /// Unlike the other row overloads, SDate and CalendarNo are cast directly, so a DBNull in
        /// either throws, and CalendarNo must hold a boxed byte or the unboxing cast fails.
        /// </summary>
        public static byte[] MakeDownloadHolidayCommand(DataRow hol)
        {
            if (hol == null)
            {
                return null;
            }

            // Only month and day are taken from the date, so the same holiday date in any year
            // gives identical bytes.
            DateTime dt = (DateTime)hol["SDate"];
            // The hour and minute columns still map DBNull to 0.
            return MakeDownloadHolidayCommand((byte)hol["CalendarNo"], (byte)dt.Month, (byte)dt.Day, NullableIntToByte(hol["FrHr"]), NullableIntToByte(hol["FrMin"]),
                NullableIntToByte(hol["EndHr"]), NullableIntToByte(hol["EndMin"]));
        }

        /// <summary>
        /// Nine bytes: calendar group, month, day, then start and end hour and minute at indexes 2
        /// through 8.
        /// </summary>
        public static byte[] MakeDownloadHolidayCommand(byte group, byte mon, byte day, byte startHr, byte startMin, byte endHr, byte endMin)
        {
            byte[] buff = MakeSimpleLockCommand(DTA_HOL, 7);
            buff[2] = group;
            buff[3] = mon;
            buff[4] = day;
            buff[5] = startHr;
            buff[6] = startMin;
            buff[7] = endHr;
            buff[8] = endMin;
            return buff;
        }

        /// <summary>
        /// Three bytes with format number 0, which is sent to mean all formats.
        /// </summary>
        public static byte[] MakeDeleteAllBadgeFormatsCommand()
        {
            byte[] buff = MakeSimpleLockCommand(DEL_FMT, 1);
            buff[2] = 0;
            return buff;
        }

        /// <summary>
        /// Maps thirteen format columns to bytes, with DBNull read as 0; a null row gives null.
        /// </summary>
        public static byte[] MakeDownloadBadgeFormatCommand(DataRow cf)
        {
            if (cf == null)
            {
                return null;
            }

            // The column order here must match the parameter order of the byte overload, which
            // names the FS columns as odd parity and the ES columns as even parity.
            return MakeDownloadBadgeFormatCommand(NullableIntToByte(cf["FmtNo"]), NullableIntToByte(cf["FmtLength"]), NullableIntToByte(cf["FmtType"]),
                NullableIntToByte(cf["FmtES"]), NullableIntToByte(cf["FmtESO"]), NullableIntToByte(cf["FmtFS"]), NullableIntToByte(cf["FmtFSO"]),
                NullableIntToByte(cf["FmtCLen"]), NullableIntToByte(cf["FmtCOff"]), NullableIntToByte(cf["FmtILen"]), NullableIntToByte(cf["FmtIOff"]),
                NullableIntToByte(cf["FmtFLen"]), NullableIntToByte(cf["FmtFOff"]));
        }

        /// <summary>
        /// Fifteen bytes: the format fields fill indexes 2 through 14 in parameter order.
        /// </summary>
        public static byte[] MakeDownloadBadgeFormatCommand(byte FmtNo, byte bitLen,
            byte cardType, byte oddParityLen, byte oddParityOffset, byte evenParityLen,
            byte evenParityOffset, byte cardLen, byte cardOffset, byte issueLen, byte issueOffset,
            byte facLen, byte facOffset)
        {
            // 13 data bytes, one for each field.
            byte[] buff = MakeSimpleLockCommand(DTA_FMT, 13);
            buff[2] = FmtNo;
            buff[3] = bitLen;
            buff[4] = cardType;
            buff[5] = oddParityLen;
            buff[6] = oddParityOffset;
            buff[7] = evenParityLen;
            buff[8] = evenParityOffset;
            buff[9] = cardLen;
            buff[10] = cardOffset;
            buff[11] = issueLen;
            buff[12] = issueOffset;
            buff[13] = facLen;
            buff[14] = facOffset;

            return buff;
        }

        /// <summary>
        /// 22 bytes holding up to ten 16-bit facility numbers, low byte first, from index 2.
        /// </summary>
        public static byte[] MakeFacilityNumberDownloadCommand(ushort[] facNums)
        {
            byte[] buff = MakeSimpleLockCommand(DTA_FAC, 20);
            // Clears the payload so that unused slots send 0.
            for (int i = 2; i < 22; i++)
            {
                buff[i] = 0;
            }

            if (facNums != null)
            {
                int buffPos = 2;
                // Entries beyond ten are ignored, and a shorter array leaves the rest zero; a null
                // array sends all zeros.
                for (int i = 0, iEnd = (ushort)Math.Min(facNums.Length, 10); i < iEnd; i++)
                {
                    WriteUShortToPkt(ref buff, facNums[i], buffPos);
                    buffPos += 2;
                }
            }

            return buff;
        }

        /// <summary>
        /// Header and DTA_BADGE_START only.
        /// </summary>
        public static byte[] MakeBadgeDownloadStartCommand()
        {
            return MakeSimpleLockCommand(DTA_BADGE_START, 0);
        }

        /// <summary>
        /// Header and DTA_END only.
        /// </summary>
        public static byte[] MakeDownloadCompleteCommand()
        {
            return MakeSimpleLockCommand(DTA_END, 0);
        }

        /// <summary>
        /// Eight bytes: command at 2, 16-bit time low byte first at 3-4, a fixed 0xFF at 5, the
        /// reader's low byte at 6 and a one-byte sum at 7.
        /// </summary>
        public static byte[] MakeDoorControlCommand(byte cmd, ushort time, int rdr)
        {
            byte[] buff = MakeSimpleLockCommand(DTA_DCL, 6);
            buff[2] = cmd;
            WriteUShortToPkt(ref buff, time, 3);
            // A constant byte placed between the time and the reader number.
            buff[5] = 0xFF;
            buff[6] = (byte)rdr;
            buff[7] = 0;
            // The sum slot was zeroed first, so it ends up as the sum of bytes 0..6 modulo 256.
            for (int i = 0; i < 7; i++)
            {
                buff[7] += buff[i];
            }
            return buff;
        }

        /// <summary>
        /// Three bytes: header, DTA_LOCK and cmd, with no sum byte, unlike the four-argument
        /// overload.
        /// </summary>
        public static byte[] MakeLockdownCommand(byte cmd)
        {
            byte[] buff = MakeSimpleLockCommand(DTA_LOCK, 1);
            buff[2] = cmd;
            return buff;
        }
        #endregion
        #region serialized - Gateway Commands
        /// <summary>
        /// Always sends a lock id of four zero bytes, with the other arguments passed through
        /// unchanged.
        /// </summary>
        public static byte[] MakeLocateAllCommand(byte rfAddress, byte[] lockId, byte time, byte[] securityCode)
        {
            return MakeLocateCommand(rfAddress, new byte[] { 0, 0, 0, 0 }, time, securityCode);
        }
        /// <summary>
		/// 
		/// </summary>
		/// <param name="lockId"></param>
		/// <param name="time">secs</param>
		/// <returns></returns>
        public static byte[] MakeLocateCommand(byte rfAddress, byte[] lockId, byte time, byte[] securityCode)
        {
            // 19 bytes: 11-byte secure header, RF address at 11, lock id at 12..15, time at 16,
            // checksum at 17-18.
            byte[] buff = MakeGenericSecurityPacket(0x1C, 19, securityCode);
            buff[11] = rfAddress;
            // Copies exactly four bytes, so lockId must hold at least four.
            Array.Copy(lockId, 0, buff, 12, 4);
            buff[16] = time;
            AppendChecksum(ref buff);

            return buff;
        }

        /// <summary>
		/// 
		/// </summary>
		/// <param name="pDtGWLocalTime">date time value returned by Gateway firmware</param>
		/// <returns>byte array containing packet</returns>
        public static byte[] MakeSetClockCommand(byte rfAddress, byte[] securityCode, DateTime pDtGWLocalTime)
        {
            // 21 bytes: secure header, RF address at 11, date and time at 12..18, checksum at
            // 19-20.
            byte[] buff = MakeGenericSecurityPacket(0x1B, 21, securityCode);
            buff[11] = rfAddress;
            DateTime Tiempo = pDtGWLocalTime;
            buff[12] = (byte)(Tiempo.Month & 0xFF);
            buff[13] = (byte)(Tiempo.Day & 0xFF);
            buff[14] = (byte)((Tiempo.Year % 100) & 0xFF);
            buff[15] = (byte)((Tiempo.Hour) & 0xFF);
            buff[16] = (byte)((Tiempo.Minute) & 0xFF);
            buff[17] = (byte)((Tiempo.Second) & 0xFF);
            // Here the weekday comes after the seconds, unlike MakeDtaClkCommand, which puts it
            // after the year.
            buff[18] = DayOfWeekToByte(Tiempo.DayOfWeek);
            AppendChecksum(ref buff);

            return buff;
        }

        /// <summary>
		/// Resets to factory defaults:
		/// 1. resets the RF address to 1
		/// 2. lock id to 0
		/// 3. forgets association with any GW
		/// 4. does not delete existing user database
		/// </summary>
		/// <param name="lockId"></param>
		/// <returns></returns>
        public static byte[] MakeResetLockCommand(byte rfAddress, byte[] lockId, byte[] securityCode)
        {
            // 18 bytes: secure header, RF address at 11, four-byte lock id at 12..15, checksum at
            // 16-17.
            byte[] buff = MakeGenericSecurityPacket(0x1D, 18, securityCode);
            buff[11] = rfAddress;
            Array.Copy(lockId, 0, buff, 12, 4);
            AppendChecksum(ref buff);

            return buff;
        }

        /// <summary>
        /// Same layout as the reset packet under type 0xB0: RF address, four-byte lock id,
        /// checksum.
        /// </summary>
        public static byte[] MakeSingleLockStatusUpdateRequest(byte rfAddress, byte[] lockId, byte[] securityCode)
        {
            byte[] buff = MakeGenericSecurityPacket(0xB0, 18, securityCode);
            buff[11] = rfAddress;
            Array.Copy(lockId, 0, buff, 12, 4);
            AppendChecksum(ref buff);

            return buff;
        }

        /// <summary>
        /// 13 bytes: only the secure header and checksum, with no payload.
        /// </summary>
        public static byte[] MakeLockStatusUpdateRequest(byte[] securityCode)
        {
            byte[] buff = MakeGenericSecurityPacket(0x17, 13, securityCode);
            AppendChecksum(ref buff);

            return buff;
        }

        /// <summary>
        /// Five bytes: type, length and checksum, with no security bytes or random bytes.
        /// </summary>
        public static byte[] MakeDiscoveryEscapeCommand(byte[] securityCode)
        {
            // no need to use security code
            byte[] buff = MakeGenericPacket(0x35, 5);
            // The checksum covers the type and the two length bytes.
            AppendChecksum(ref buff);

            return buff;
        }

        /// <summary>
        /// 13 bytes: secure header plus checksum, with no payload.
        /// </summary>
        public static byte[] MakeAntiPassBackCommand(byte[] securityCode)
        {
            byte[] buff = MakeGenericSecurityPacket(0x26, 13, securityCode);
            AppendChecksum(ref buff);

            return buff;
        }

        /// <summary>
        /// 213 bytes: the 11-byte secure header, 200 setup bytes from BuildE1Data at 11..210, and
        /// the checksum at 211-212.
        /// </summary>
        public static byte[] MakeGen3SetupCmd(GatewayNetworkSetupModel gnsm, byte[] securityCode)
        {
            byte[] buff = MakeGenericSecurityPacket(0xE1, 213, securityCode);

            byte[] buff1 = BuildE1Data(gnsm);

            // Copies the full 200-byte block, which BuildE1Data always returns.
            Buffer.BlockCopy(buff1, 0, buff, 11, 200);
            AppendChecksum(ref buff);

            return buff;
        }

        /// <summary>
        /// Fills a 200-byte setup block in which every byte not written below stays 0xFF.
        /// </summary>
        private static byte[] BuildE1Data(GatewayNetworkSetupModel gnsm)
        {
            bool bECOS = gnsm.WL;
            byte[] buff = new byte[200];
            byte[] bPtr;
            // Prefilling with 0xFF marks unset fields, for example the mask byte in DHCP mode or
            // Wi-Fi fields when WL is false.
            for (int i = 0; i < 200; i++)
            {
                buff[i] = 0xFF;
            }

            // Version parts go to 0..2 and the device IPv4 address to 3..6.
            CopyFirmwareToBuff(gnsm.FiremareVersion, buff, 0);
            CopyIpToBuff(gnsm.DeviceIp, buff, 3, false);
            buff[7] = (byte)gnsm.DhcpOrStatic;
            // The CIDR prefix length and, below, the default gateway address are written only when
            // DhcpOrStatic is 1.
            if (gnsm.DhcpOrStatic == 1)
            {
                int CIDR = ComputeCIDR(gnsm.SubNetMask);
                buff[8] = (byte)CIDR;
            }

            // Index 9 records the WL flag as 1 or 0, and the same flag decides whether the Wi-Fi
            // fields are filled.
            if (bECOS)
                buff[9] = 1;
            else
                buff[9] = 0;
            // An empty gateway address leaves 12..15 as 0xFF.
            if (gnsm.DhcpOrStatic == 1)
            {
                if (!String.IsNullOrEmpty(gnsm.DefaultGatewayIP))
                    CopyIpToBuff(gnsm.DefaultGatewayIP, buff, 12, false);
            }

            bPtr = System.BitConverter.GetBytes(gnsm.DevicePort);
            Array.Reverse(bPtr);
            Buffer.BlockCopy(bPtr, 0, buff, 17, 2);
            // Indexes 20..65 are not written and stay 0xFF.
            buff[19] = (byte)gnsm.OperationModeIndex;
            buff[66] = 0x01; // web active
            // The user name and password are copied at their string lengths into 20-byte and
            // 24-byte gaps. Longer values are cut to fit their field.
            Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(gnsm.UserName), 0, buff, 67, Math.Min(gnsm.UserName.Length, 20));
            Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(gnsm.Password), 0, buff, 87, Math.Min(gnsm.Password.Length, 24));
            // SSID at 111..142 and Wi-Fi password at 143..174, each cut to 32 bytes; unused bytes
            // stay 0xFF.
            if (bECOS)
            {
                byte[] lbPtr = Encoding.ASCII.GetBytes(gnsm.WifiSSID);
                Buffer.BlockCopy(lbPtr, 0, buff, 111, Math.Min(lbPtr.Length, 32));
                lbPtr = System.Text.Encoding.ASCII.GetBytes(gnsm.WifiPassword);
                Buffer.BlockCopy(lbPtr, 0, buff, 143, Math.Min(lbPtr.Length, 32));
                // A security type of 0 or less leaves index 175 at 0xFF.
                if (gnsm.WifiSecurityType > 0)
                    buff[175] = (byte)gnsm.WifiSecurityType;
            }
            return buff;
        }

        public static int ComputeCIDR(string ipMask)
        {
            IPAddress mask = System.Net.IPAddress.Parse(ipMask);
            // Only the number of 1 bits is counted, so the byte order inside Address does not
            // change the result.
            return Convert.ToString(mask.Address, 2).Count(o => o == '1');
        }

        /// <summary>
        /// Writes three bytes from a dotted version, for example "2.10.7" gives {2, 10, 7}. Missing
        /// or non-numeric parts stay 0, parts after the third are ignored, and values above 255
        /// keep their low byte.
        /// </summary>
        public static void CopyFirmwareToBuff(string firmware, byte[] destBuff, int destOffset)
        {
            byte[] buf = new byte[3];
            string[] fwareStr = firmware.Split('.');
            // At most three parts are read, matching the three-byte field.
            for (int ix = 0, ixEnd = Math.Min(fwareStr.Length, 3); ix < ixEnd; ix++)
            {
                int tempVal;
                // TryParse keeps a bad part from throwing; that byte just stays 0.
                if (Int32.TryParse(fwareStr[ix], out tempVal))
                {
                    buf[ix] = (byte)(tempVal & 0xFF);
                }
            }
            Buffer.BlockCopy(buf, 0, destBuff, destOffset, 3);
        }

        /// <summary>
        /// Writes four bytes at destOffset: all 0xFF when sendFF is set, otherwise the parsed
        /// address bytes. Both callers in this class pass false.
        /// </summary>
        private static void CopyIpToBuff(string soucreIp, byte[] destBuff, int destOffset, bool sendFF)
        {
            // The 0xFF block marks an unset address.
            if (sendFF)
            {
                byte[] buf = new byte[4];
                for (int ix = 0; ix < buf.Length; ix++)
                {
                    buf[ix] = 0xFF;
                    Buffer.BlockCopy(buf, 0, destBuff, destOffset, 4);
                }
            }
            else
            {
                // note: new .NET API
                byte[] addrBytes = IPAddress.Parse(soucreIp).GetAddressBytes();
                // Copies the first four address bytes, which for an IPv4 address are all of them.
                Buffer.BlockCopy(addrBytes, 0, destBuff, destOffset, 4);
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Maps a raw signal byte to a 0..100 style figure: half the signed value, minus 72, made
        /// positive and subtracted from 105. Example: 100 gives 50 - 72 = -22, then 105 - 22 = 83;
        /// 200 gives -28 - 72 = -100, then 5.
        /// </summary>
        public static byte calculateRSSI(byte response)
        {
            double percentage = 0;

            // A response of 0 skips the formula and returns 0.
            if (response > 0)
            {
                int biasConstant = 48 + 24;
                // Bytes of 128 and above are read as negative numbers by subtracting 256, as a
                // signed byte would be.
                if (response >= 128)
                    percentage = (((response - 256) / 2.0) - biasConstant);
                else if (response < 128)
                    percentage = ((response) / 2.0) - biasConstant;

                // The weaker the signal, the further the value is from zero and the lower the
                // figure.
                percentage = 105 - Math.Abs(percentage);
                // Results below zero, for example 129 giving 105 - 135.5, are replaced by 90.
                if (percentage < 0)
                    percentage = 90;

            }

            // Convert.ToByte rounds halves to the nearest even number, so a response of 11 (38.5)
            // gives 38.
            return Convert.ToByte(percentage);

        }

        /// <summary>
        /// Lists the set bits among the low 16 bits of value, keyed by bit index, each with that
        /// bit's value as uppercase hex. Example: 0x12 gives {1: "2", 4: "10"}; higher bits are
        /// ignored.
        /// </summary>
        public static System.Collections.SortedList ReadBits(int value)
        {
            System.Collections.SortedList bitlist = new System.Collections.SortedList();
            // Only bits 0..15 are examined.
            for (int i = 0; i < 16; i++)
            {
                if ((value & (int)Math.Pow(2, i)) != 0)
                {
                    // The stored text is the bit's own value, not the whole number, so bit 8
                    // stores "100".
                    int j = (value & (int)Math.Pow(2, i));
                    string hexValue = j.ToString("X");
                    bitlist.Add(i, hexValue);
                }
            }

            return bitlist;
        }
        #endregion
        #region static

        /// <summary>
        /// Stays false until SetupIsService runs, and is shared by every caller in the process.
        /// </summary>
        private static bool _isService = false;

        /// <summary>
        /// Read-only to callers; SetupIsService is the only method here that changes it.
        /// </summary>
        public static bool IsService { get { return _isService; } }

        /// <summary>
        /// Reads the service flag from the settings reader opened in the entry assembly's folder;
        /// call it before relying on IsService.
        /// </summary>
        public static void SetupIsService()
        {
            // Locates the folder of the running program, not of this library.
            System.IO.FileInfo fi = new System.IO.FileInfo(System.Reflection.Assembly.GetEntryAssembly().Location);

            // GetConnectionString is called before WirelessService is read, and that order is kept
            // here.
            var provider = new EsxFileReaderClass(fi.DirectoryName);
            provider.GetConnectionString();
            _isService = provider.WirelessService;
        }
        #endregion
    }
    #endregion
    #endregion
}
