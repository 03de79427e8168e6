/*
 * Builds fixed-layout command packets for an access-control panel link by writing an opcode into
 * byte 0 of a buffer the caller supplies and filling the bytes after it. Most fields are
 * constants, and 16-bit values go high byte first. Each method changes the buffer in place and
 * returns it, or returns an end offset or a length. FormatBadges depends on LongToBcd and
 * SetPktDataAG16 and on the offsets they hand back, and FormatAlps removes the rows it reads from
 * a DataRowCollection. FormatFirmware alone keeps state across calls, moving caState from OPEN to
 * BLOCK around a static file stream.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace VelriRex.SDCFinder
{
    /// <summary>
    /// Every member is static or const, so no instance is needed, and _fs, _size, _count and
    /// caState are shared by all callers.
    /// </summary>
    public class PanelProtocol
    {
        /// <summary>
        /// Opened by the OPEN step of FormatFirmware and left open so that later BLOCK calls
        /// continue reading from the same file position.
        /// </summary>
        private static FileStream _fs;
        /// <summary>
        /// Block length taken from bytes 0-1 of the firmware file header; each BLOCK call reads
        /// this many bytes.
        /// </summary>
        private static int _size;
        /// <summary>
        /// Taken from bytes 2-3 of the firmware file header and kept for callers; FormatFirmware
        /// itself does not read it back.
        /// </summary>
        private static int _count;
        /// <summary>
        /// Compared against ScreenStatus values in FormatFirmware; a call in the OPEN state
        /// advances it to BLOCK, and any other value makes that method write only the opcode.
        /// </summary>
        private static int caState = 0;

        /// <summary>
        /// Setting this back to the OPEN value from outside makes the next FormatFirmware call
        /// reopen a file and read a fresh header.
        /// </summary>
        public static int CaState
        {
            get { return PanelProtocol.caState; }
            set { PanelProtocol.caState = value; }
        }

        public static int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public static int Size
        {
            get { return _size; }
            set { _size = value; }
        }

        // Table 9-33: CONTROL Packet
        public static byte[] FormatPollOn(byte[] pkt)
        {
            // Poll on and poll off share opcode 0x03 and differ only in byte 1: 0 here, 1 in
            // FormatPollOff.
            pkt[0] = 0x03;
            pkt[1] = 0x00;
            return pkt;
        }

        public static byte[] FormatPollOff(byte[] pkt)
        {
            pkt[0] = 0x03;
            pkt[1] = 0x01;
            return pkt;
        }

        public static byte[] FormatSendPoll(byte[] pkt)
        {
            // Only byte 0 is written, so any bytes after it keep whatever the caller left in the
            // buffer.
            pkt[0] = 0x1E;
            return pkt;
        }

        // Table 9-35: SYSTEM STAT Packet
        public static byte[] FormatGetStatus(byte[] pkt)
        {
            // Like the two methods below, this writes a single opcode byte and leaves the rest of
            // the buffer untouched.
            pkt[0] = 0x02;
            return pkt;
        }

		public static byte[] FormatGetInputStatus(byte[] pkt)
		{
			pkt[0] = 0x36;
			return pkt;
		}

		public static byte[] FormatGetRelayStatus(byte[] pkt)
		{
			pkt[0] = 0x37;
			return pkt;
		}

        // Table 9-37: INIT Packet
        public static byte[] FormatInit(byte[] pkt)
        {
            // Any exception, such as a buffer shorter than 15 bytes, is caught and the partly
            // filled buffer is returned, so the caller cannot tell a failure from success.
            try
            {
                pkt[0] = 0x25;
                pkt[1] = 10;

                // Bytes 2-3 hold 2 as a big-endian word: high byte 0x00, then low byte 0x02.
                Int32 tempLo = 2;
                pkt[2] = (byte)((tempLo >> 8) & 0xFF);
                pkt[3] = (byte)(tempLo & 0xFF);

                // baudRate is fixed at 1, so the switch always takes the 0x01 branch before the
                // next step adds 2.
                Int32 baudRate = 1;
                switch (baudRate)
                {
                    case 0: pkt[4] = 0x00; break;   // 1200 bps
                    case 1: pkt[4] = 0x01; break;   // 4800 bps
                    default: pkt[4] = 0x02; break;  // 9600 bps
                } 				// Part of first byte of NAP 141-321-007-00 message

                pkt[4] += 2;	// transaction 2, terminal baud rate As index 0 = 1200, 1 = 4800, 2 = 9600

                // pkt[5] packs bit 0 from ibyte with curCount shifted left one place: 1 | (10 <<
                // 1) = 1 | 20 = 0x15.
                int ibyte = 1;
                pkt[5] = (byte)(ibyte & 0xFF);

                int curCount = 10;
                ibyte = (curCount << 1) & 0xFF;
                pkt[5] |= (byte)ibyte;		// Part of first byte of NAP 141-321-007-00 message
                // 8th byte contains a "1" in bit 7:0
                pkt[6] = 0xe1;				// format A
                pkt[6] = 0xf1;				// format A, dialup link		
                // Each of the three assignments replaces the one before, so byte 6 leaves this
                // method as 0xF9.
                pkt[6] = 0xf9;				// format B, dialup link(COM3)

                // Bytes 7-8, 9-10 and 11-12 are three big-endian words holding 1, 12 and 1.
                tempLo = 1;
                pkt[7] = (byte)((tempLo >> 8) & 0xFF);
                pkt[8] = (byte)(tempLo & 0xFF);		// interface transaction (always 1)

                tempLo = 12;
                pkt[9] = (byte)((tempLo >> 8) & 0xFF);
                pkt[10] = (byte)(tempLo & 0xFF);    // time to pass to alerts

                tempLo = 1;
                pkt[11] = (byte)((tempLo >> 8) & 0xFF);
                pkt[12] = (byte)(tempLo & 0xFF);    // first 2 bytes of COM3 01 08 00 message

                pkt[13] = 0x02;						// third byte of NAP 141-321-007-00 message  

                tempLo = 1;
                pkt[14] = (byte)tempLo;				// AWM = 1, SLVL = 0, MODEM = 0
            }
            catch (Exception)
            {
                // The catch returns the same buffer as the normal path, unlike FormatReaders,
                // which returns null on failure.
                return pkt;
            }
            return pkt;
        }

        // Table 9-07: READERS Packet
        public static byte[] FormatReaders(ref byte[] pkt)
        {
            // The buffer needs at least 45 bytes; a shorter one raises IndexOutOfRangeException,
            // which the catch turns into a null result.
            try
            {
                pkt[0] = 0x3A;
                pkt[1] = 0x01;

                bool curBool = true;
                // Bits 0, 1 and 3 end up set and bits 2, 4 and 5 clear, so pkt[2] is 0x0B before
                // the shift step below.
                pkt[2] = curBool ? (byte)0x01 : (byte)0x00;

                // LEDFM
                curBool = true;		// will be zero if standard 16 bit format used
                if (curBool)
                    pkt[2] |= 0x02;

                // badge stored
                curBool = false;	// will be one if 'badge stored' mode
                if (curBool)
                    pkt[2] |= 0x04;

                // relay value AX - not used by ACU reader mode
                curBool = true;		// not used but always set to true !!!
                if (curBool)
                    pkt[2] |= 0x08;

                // ASLV - not used by ACU reader mode
                curBool = false;	// not used but always set false (= 0 ) !!!
                if (curBool)
                    pkt[2] |= 0x10;

                // ALED  - not used by ACU reader mode
                curBool = false;
                if (curBool)
                    pkt[2] |= 0x20;

                // 12 << 6 is 768, and casting to byte keeps only the low eight bits, which are all
                // zero, so pkt[2] stays 0x0B.
                int screenIdx = 12;		// AFMT selection index
                pkt[2] |= (byte)(screenIdx << 6);

                pkt[3] = 1;		//! typical default FORBD1 format
                pkt[4] = 1;		//! typical default FORBD2 format
                pkt[5] = 1;		//! typical default FORASC format
                pkt[6] = 1;		//! typical default FORBDA format

                // The value is printed as hex text and then parsed as decimal; for 1 both readings
                // give 1, while a value such as 16 would become "10" and be stored as 10.
                int tempLong = 1;		// mixed bag of milliseconds (msecs), seconds (secs) and passes
                if (tempLong < 65535)
                    tempLong = Convert.ToInt32(tempLong.ToString("X")); //to mimic a cast better
                // Bytes 7-8 carry the result big-endian, here 0x00 then 0x01.
                pkt[7] = (byte)(tempLong >> 8);
                pkt[8] = (byte)tempLong;											//! energize time

                // Bytes 9 through 14 are plain constants: 1, 1, 2, 0xFF, 0x00 and 1.
                pkt[9] = 1;
                pkt[10] = 1;
                pkt[11] = 2;

                pkt[12] = 0xFF;		//! offline OK time
                pkt[13] = 0x00;		//! first card time
                pkt[14] = 1;
                pkt[15] = 0;

                // Bits 2, 3 and 4 are set here, giving pkt[15] = 0x1C before the shift below.
                curBool = true;
                if (curBool)
                    pkt[15] |= 0x04;	//! not used by ACU

                curBool = true;
                if (curBool)
                    pkt[15] |= 0x08;

                curBool = true;
                if (curBool)
                    pkt[15] |= 0x10;

                // 4 << 6 is 256, whose low byte is zero, so this OR leaves pkt[15] at 0x1C.
                pkt[15] |= (byte)(Convert.ToByte(4) << 6);	//! LCD time

                pkt[16] = 1;		//! favored relay = 0 (none favored) or reader relay nbr

                // Bit 0 and bit 7 together make pkt[17] 0x81.
                pkt[17] = 0x01;		//! favored time & time group - SOLVETRA2800 default use entry access time groups
                pkt[17] |= 0x80;	//! local ARM mode - not used by ACU

                pkt[18] = (byte)1;		// power Y - Solvetra2800 byte #19 = 01 Yes selected
                            // power rate - Solvetra2800 byte #20 = 01 for power fail		

                tempLong = 10;		// terminal only access time group 
                            // bytes 19 & 20 for Solvetra2800
                pkt[19] = (byte)((tempLong >> 8) & 0xFF);		///! term acc time MSB
                pkt[20] = (byte)(tempLong & 0xFF);			//! term acc time LSB

                tempLong = 10;		// not used by the ACU, is Private Network Transmit
                pkt[21] = (byte)(tempLong & 0xFF);			//! PNT = 10

                pkt[22] = 0x00;		// Solvetra2800 second byte of PNT bits

                // Byte 23
                curBool = true;
                // Starting from 0x23, the ORs of 0x08, 0x80 and 0x40 bring byte 23 to 0xEB.
                pkt[23] = (byte)(curBool ? 0x23 : 0x21);	//! 1000 trial motion detector

                curBool = true;
                if (curBool)
                    pkt[23] |= 0x08;	//! AF

                curBool = true;
                if (curBool) 
                    pkt[23] |= 0x80;	//! AR

                tempLong = 1;		//! both DS & SS
                // tempLong is assigned here but not read; bit 6 is set without any condition.
                pkt[23] |= 0x40;		// cardholders - not used by ACU

                // tempLong is 1, which is not above 3, so bit 2 of byte 23 stays clear.
                tempLong = 1;		//! APBEX
                if (tempLong > 3)
                    pkt[23] |= 0x04;

                // Byte 24
                curBool = (false == true);  //! AFLAG
                // Only the four conditions that compare true with true hold, setting bits 3 to 6
                // and leaving pkt[24] at 0x78.
                pkt[24] = (byte)(curBool ? 1 : 0);	// facility (left shift applied)

                curBool = (false == true);
                if (curBool)                       // bit 1, facility (left shift applied)
                    pkt[24] |= 0x02;

                curBool = (false == true);
                if (curBool)                       // bit 2, facility (left shift applied)
                    pkt[24] |= 0x04;

                curBool = (true == true);
                if (curBool)                       // bit 3, facility (left shift applied)
                    pkt[24] |= 0x08;

                curBool = (true == true);
                if (curBool)                       // bit 4, facility (left shift applied)
                    pkt[24] |= 0x10;

                curBool = (true == true);
                if (curBool)                       // bit 5, facility (left shift applied)
                    pkt[24] |= 0x20;

                curBool = (true == true);
                if (curBool)	                    // bit 6, facility (left shift applied)
                    pkt[24] |= 0x40;

                // Each timer byte uses tempLong < 11 as its switch: 11 gives a zero base and 10 or
                // 1 sets the bits, so byte 25 ends as 0x20.
                tempLong = 11;
                //! timer field time zone begin
                pkt[25] = (tempLong < 11 ? (byte)((0x1f) << 0) : (byte)0);	// male strike time

                tempLong = 10;
                if (tempLong < 11)
                    pkt[25] |= (byte)((0x01) << 5);	// female strike time

                // Byte 26 starts at 0 because tempLong is 11, then gets 0xF0; byte 27 becomes
                // 0xFF, and the later OR of 0x10 leaves it unchanged.
                tempLong = 11;
                pkt[26] = tempLong < 11 ? (byte)((0x01) << 3) : (byte)0;	// male early strike from reader
                tempLong = 1;
                if (tempLong < 11)
                {
                    pkt[26] |= (byte)((0x0f) << 4);
                    pkt[27] = (byte)((0xff) << 0);
                }
                else
                    pkt[27] = 0;

                tempLong = 1;
                if (tempLong < 11)		// female early strike
                    pkt[27] |= (byte)((0x01) << 4);

                // With tempLong at 11, then 10, 1 and 10, byte 28 collects 0x02, 0x18 and 0x20,
                // ending as 0x3A.
                tempLong = 11;
                pkt[28] = tempLong < 11 ? (byte)((0x01) << 0) : (byte)0; // APB lock time
                tempLong = 10;
                if (tempLong < 11)
                    pkt[28] |= (byte)((0x01) << 1);
                tempLong = 1;
                if (tempLong < 11)
                    pkt[28] |= (byte)((0x03) << 3);
                tempLong = 10;
                if (tempLong < 11)		// relay alerts time
                    pkt[28] |= (byte)((0x01) << 5);

                pkt[29] = (byte)(0x03);	// relay alerts cancel
                pkt[30] = (byte)(0x64);	// relay PNS time

                // All three flags OR into bit 0, so pkt[31] ends as 0x01 whichever of them are
                // true.
                curBool = true;
                pkt[31] = (byte)(curBool ? 1 : 0);	// code size Y
                curBool = true;
                pkt[31] |= (byte)(curBool ? (0x01) : 0);	// no burst Y
                curBool = true;
                pkt[31] |= (byte)(curBool ? (0x01) : 0);	// log all access Y
                pkt[32] = 0;	// EXITD(no exit delay since request to exit annunciator not required for this sort of exit)

                tempLong = 1;
                pkt[33] = (byte)((tempLong >> 8) & 0xFF);
                pkt[34] = (byte)(tempLong & 0xFF);		// VING

                tempLong = 1;
                pkt[35] = (byte)((tempLong >> 8) & 0xFF);
                pkt[36] = (byte)(tempLong & 0xFF);		// KPING

                bool solvetraLockdn = true;

                // Bytes 37 through 44 are each set to 1.
                pkt[37] = (byte)1;
                pkt[38] = (byte)1;		// 1st bit of second set of event masks for SOLVETRA 2800, max count reload
                pkt[39] = (byte)1; 	// 1st bit  third set of event masks for SOLVETRA 2800, max door open time
                pkt[40] = (byte)1;		// 1st bit  fourth set of event masks for SOLVETRA 2800, anti-passback
                pkt[41] = (byte)1;		// 1st bit  fifth set of event masks for SOLVETRA 2800, card no timezone
                pkt[42] = (byte)1;		// 1st bit  sixth set of event masks for SOLVETRA 2800, invalid access group
                pkt[43] = (byte)1;		// 1st bit  seventh set of event masks for SOLVETRA 2800, unvalid site code
                pkt[44] = (byte)1;		// 1st bit  eighth set of event masks for SOLVETRA 2800
                return pkt;
            }
            catch (Exception)
            {
                // Returning null on any failure means callers must check for null before sending.
                return null;
            }
        }

        // Table 9-27: ACU PANEL INFO Packet
        public static byte[] FormatPanel(byte[] pkt)
        {
            return pkt;
        }

        // Table 9-39: BADGES Packet
        // Returns the updated buffer offset.
        public static int FormatBadges(ref byte[] pkt, DataRow Row, int index)
        {
            // Apart from the badge and facilityCode columns of Row, every field below comes from
            // these local constants.
            int formatType = 0;
            bool bit0Flag = true;
            bool bit2Flag = true;
            bool bit4Flag = true;
            bool bit5Flag = true;
            int highBits = 1;
            int firstWord = 1;
            int secondWord = 2;

            // This read sits outside the try, so a failed conversion, for example of a DBNull
            // value, goes to the caller instead of producing the 0 result.
            int fCode = Convert.ToInt32(Row["facilityCode"]);
            bool facilityFlag1 = false;
            bool facilityFlag2 = true;
            bool facilityFlag3 = false;
            bool facilityFlag4 = true;
            int userCode = 0;
            int alarmLevel = 0;
            int accessLevel = 0;

            int enabledTimeZones = 1;
            int disabledTimeZones = 2;
            int priorityFlags = 0;
            int longValue = 1;
            int accessGroupCount = 2;
            int word20 = 1;
            int word22 = 2;
            long trailer = 0;

            try {
                pkt[0] = 0x40;

                long currBadge = Convert.ToInt64(Row["badge"]);
                // LongToBcd writes three badge bytes at pkt[index] to pkt[index+2] and returns 3,
                // so ndx = index + 2. With index 1, the badge fills bytes 1-3 and the flag byte
                // below lands at pkt[4].
                Int32 ndx = LongToBcd(0, currBadge, ref pkt, index) + index - 1;

                bool tempBool = bit0Flag;
                // Flag byte: bits 0, 2, 4 and 5 are set and highBits (1) goes into bits 6-7, so
                // the byte is 0x75.
                pkt[ndx + 1] = tempBool ? (byte)0x01 : (byte)0x00;
                pkt[ndx + 1] |= bit2Flag ? (byte)0x04 : (byte)0x00;
                pkt[ndx + 1] |= bit4Flag ? (byte)0x10 : (byte)0x00;
                if (bit5Flag)
                    pkt[ndx + 1] |= 0x20;
                pkt[ndx + 1] |= (byte)(highBits << 6);

                // Two big-endian words follow the flag byte: firstWord (1) at ndx+2..3 and
                // secondWord (2) at ndx+4..5.
                Int32 tempLo = firstWord;
                pkt[ndx + 2] = (byte)((tempLo >> 8) & 0xFF);
                pkt[ndx + 3] = (byte)(tempLo & 0xFF);

                tempLo = secondWord;
                pkt[ndx + 4] = (byte)((tempLo >> 8) & 0xFF);
                pkt[ndx + 5] = (byte)(tempLo & 0xFF);

                // fCode shares the byte with flag bits 4-7, so only its low four bits are kept.
                pkt[ndx + 6] = (byte)(fCode & 0x0F);
                if (facilityFlag1)
                    pkt[ndx + 6] |= 0x10;
                if (facilityFlag2)
                    pkt[ndx + 6] |= 0x20;
                if (facilityFlag3)
                    pkt[ndx + 6] |= 0x40;
                if (facilityFlag4)
                    pkt[ndx + 6] |= 0x80;
                // ndx+7 to ndx+9 are zero-filled.
                pkt[ndx + 7] = 0x00;
                pkt[ndx + 8] = 0x00;
                pkt[ndx + 9] = 0x00;	// unused

                tempLo = userCode;
                pkt[ndx + 10] = (byte)((tempLo >> 8) & 0xFF);
                pkt[ndx + 11] = (byte)(tempLo & 0xFF);		// user code
                // alarmLevel fills the low nibble and accessLevel the high nibble; both are 0, so
                // the byte is 0.
                pkt[ndx + 12] = (byte)(alarmLevel | (accessLevel << 4));		// ALM levels, ACC level

                pkt[ndx + 13] = (byte)enabledTimeZones;
                pkt[ndx + 14] = (byte)disabledTimeZones;
                pkt[ndx + 15] = (byte)priorityFlags;

                // This four-byte value goes low byte first, the opposite of the two-byte fields
                // around it: 1 becomes 01 00 00 00.
                tempLo = longValue;
                pkt[ndx + 16] = (byte)tempLo;
                pkt[ndx + 17] = (byte)((tempLo >> 8) & 0xFF);
                pkt[ndx + 18] = (byte)((tempLo >> 16) & 0xFF);
                pkt[ndx + 19] = (byte)((tempLo >> 24) & 0xFF);

                // Writes fourteen big-endian words from pkt[ndx+20] onward and, through the ref
                // argument, moves ndx forward by 28.
                SetPktDataAG16(ref pkt, Row, ref ndx);

                // Steps ndx back so that only accessGroupCount words count as used. Groups 1 and 2
                // are firstWord and secondWord above, so with accessGroupCount = 2, ndx falls back
                // by (16-2)*2 = 28, which undoes the whole advance, and word20 and word22 below
                // take the place of the unused group words.
                ndx -= ((16 - accessGroupCount) * 2);
                tempLo = word20;
                // The statements run low byte first, but the high byte lands at the lower index
                // (ndx+20), so the word is still big-endian.
                pkt[ndx + 21] = (byte)tempLo;
                pkt[ndx + 20] = (byte)((tempLo >> 8) & 0xFF);

                tempLo = word22;
                pkt[ndx + 23] = (byte)tempLo;
                pkt[ndx + 22] = (byte)((tempLo >> 8) & 0xFF);

                // A five-byte big-endian value, bits 32-39 first, placed at ndx+24..28; with
                // trailer at 0 all five bytes are zero.
                currBadge = trailer;
                pkt[ndx + 24] = (byte)((currBadge >> 32) & 0xFF);
                pkt[ndx + 25] = (byte)((currBadge >> 24) & 0xFF);
                pkt[ndx + 26] = (byte)((currBadge >> 16) & 0xFF);
                pkt[ndx + 27] = (byte)((currBadge >> 8) & 0xFF);
                pkt[ndx + 28] = (byte)(currBadge & 0xFF);

                Int32 iBlgc = 1;
                Int32 iPlgc = 1;
                Int32 iUsaccess = 1;

                // iPlgc is written low byte at ndx+30, then high byte at ndx+31.
                pkt[ndx + 29] = (byte)iBlgc;
                pkt[ndx + 30] = (byte)iPlgc;
                pkt[ndx + 31] = (byte)((iPlgc >> 8) & (0xFF));
                pkt[ndx + 32] = (byte)iUsaccess;

                // formatType is fixed at 0, so the result is ndx + 20; with index 1 that is 3 + 20
                // = 23. Any exception returns 0 instead.
                if (formatType == 0)
                {
                    return ndx + 20;
                }
                else if (formatType == 1)
                {
                    return ndx + 24;
                }
                else
                {
                    return ndx + 33;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes fourteen two-byte words, high byte first, starting at pkt[i + 20], and advances i
        /// by two per byte written. Because i is passed by ref, the caller's offset moves by 28 on
        /// success; if a write fails partway, the exception is swallowed and i stays at the failing
        /// position.
        /// </summary>
        protected static void SetPktDataAG16(ref byte[] pkt, DataRow Row, ref Int32 i)
        {
            try
            {
                Int32 lvl1 = 1;
                Int32 lvl2 = 1;
                Int32 lvl3 = 1;
                Int32 lvl4 = 1;
                Int32 lvl5 = 1;
                Int32 lvl6 = 1;
                Int32 lvl7 = 1;
                Int32 lvl8 = 1;
                Int32 lvl9 = 1;
                Int32 lvl10 = 1;
                Int32 lvl11 = 1;
                Int32 lvl12 = 1;
                Int32 lvl13 = 1;
                Int32 lvl14 = 1;

                // Every level is 1, so each pair written is 0x00, 0x01.
                Int32 saved = lvl1;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl2;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl3;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl4;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl5;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl6;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl7;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl8;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl9;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl10;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl11;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl12;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl13;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);

                saved = lvl14;
                pkt[i++ + 20] = (byte)((saved >> 8) & 0xFF);
                pkt[i++ + 20] = (byte)(saved & 0xFF);
            }
            catch (Exception)
            {

            }
        }

        // Table 9-41: CATEGORIES Packet
        public static Int32 FormatCategoryCounters(ref byte[] pkt,
                                Int32 catCounter, Int32 hiWater, Int32 lowWater)
        {
            try
            {
                // Convert.ToByte throws OverflowException for values below 0 or above 255, which
                // the catch turns into a 0 return.
                byte newCatCtr = Convert.ToByte(catCounter);

                Boolean tempBool = true;

                pkt[0] = 0x47;
                pkt[1] = newCatCtr;
                // Byte 2 is always 1, because tempBool is fixed at true.
                byte tempByte = (byte)(tempBool == true ? 1 : 0);
                pkt[2] = tempByte;	// This is to turn relay on when catnum is in effect
                pkt[3] = (byte)(0); pkt[4] = (byte)0;   // 2 bytes for Custom Relay

                // hiWater and lowWater each keep only their low 16 bits, written high byte first;
                // for example, a hiWater of 300 gives bytes 5-6 = 0x01, 0x2C.
                Int32 tempInt = hiWater;
                pkt[5] = (byte)((tempInt >> 8) & 0xFF);
                pkt[6] = (byte)(tempInt & 0xFF);

                pkt[7] = (byte)(0); pkt[8] = (byte)0;   // 2 bytes for Custom Relay end

                tempInt = lowWater;
                pkt[9] = (byte)((tempInt >> 8) & 0xFF);
                pkt[10] = (byte)(tempInt & 0xFF);
                // 11 is the number of bytes filled, pkt[0] through pkt[10].
                return 11;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        // Table 9-43: ALPS Packet
        public static Int32 FormatAlps(ref byte[] pkt, DataRowCollection Rows, Int32? Event, Int32? Reader, Int32? Relay)
        {
            try
            {
                // Because solvetra2800 is fixed at true, categories always start at offset 48 and
                // take two bytes each.
                bool solvetra2800 = true;
                Int32 SIZE_ALP_PKT = 56;

                pkt[0] = 0x48;
                Int32 i = 1;
                // The program number written in bytes 1-2 is 1, and the loop below only accepts
                // rows whose ProgNo equals this same i.
                pkt[1] = (byte)((i >> 8) & 0xFF);
                pkt[2] = (byte)(i & 0xFF);

                int relayIdx;
                // The bound uses <=, so 57 bytes, pkt[3] through pkt[59], are zeroed; the buffer
                // must be at least 60 bytes long.
                for (relayIdx = 0; relayIdx <= SIZE_ALP_PKT; relayIdx++)
                {
                    pkt[3 + relayIdx] = 0;	// clear out packet
                }

                relayIdx = 0;
                // Regions within the payload: relays start at 0, readers at 16, inputs at 24 and
                // categories at 40, or at 48 when solvetra2800 is set. Nothing checks the region
                // limits, so too many rows of one kind spill into the next region.
                int s_rdrStart = 16;
                // Each region offset is used as a cursor and moves forward as rows of its kind are
                // placed.
                int s_inpStart = 24;
                int s_catFollow = 40;

                if (solvetra2800)
                    s_catFollow = 48;

                // The loop stops at the first row whose ProgNo differs, leaving that row and every
                // row after it in the collection. The (int) cast is an unboxing cast, so a ProgNo
                // column holding anything other than Int32 throws, and the catch returns 0.
                while (Rows.Count > 0 && (int)Rows[0]["ProgNo"] == i)
                {
                    // The first of RelNo, RdrNo, InpNo and CatNo that is above zero decides the
                    // row's kind; a row with all four at zero writes nothing but is still removed.
                    if (Convert.ToByte(Rows[0]["RelNo"]) > 0)         //! programming by relay
                    {
                        int rtype = 0;
                        // Control values are remapped: 1 becomes 3, 2 stays 2, 3 becomes 1, and 0
                        // or anything else becomes 0.
                        switch (Convert.ToInt32(Rows[0]["Control"]))
                        {
                            case 0: rtype = 0; break;		// CX_DEACT, CX_NOACT are the same
                            case 1: rtype = 3; break;		// CX_ACTIVATE
                            case 2: rtype = 2; break;		// CX_TIMEDACT
                            case 3: rtype = 1; break;		// CX_PULSEACT
                            default: rtype = 0; break;
                        }
                        // The relay number minus one goes in the low six bits and the type in the
                        // top two; RelNo 3 with Control 1 gives 2 | (3 << 6) = 0xC2.
                        pkt[3 + relayIdx] = (byte)((int)Rows[0]["RelNo"] - 1);
                        pkt[3 + relayIdx] |= (byte)(Convert.ToByte(rtype) << 6);
                        relayIdx++;
                    }
                    else if (Convert.ToByte(Rows[0]["RdrNo"]) > 0)    //! programming by reader
                    {
                        // The reader number minus one fills the low three bits and Control is
                        // shifted up by three; RdrNo 2 with Control 3 gives 1 | 0x18 = 0x19.
                        pkt[3 + s_rdrStart] = (byte)((int)Rows[0]["RdrNo"] - 1);
                        pkt[3 + s_rdrStart] |= (byte)(Convert.ToByte(Rows[0]["Control"]) << 3);
                        s_rdrStart++;
                    }
                    else if (Convert.ToByte(Rows[0]["InpNo"]) > 0)    //! programming by input
                    {
                        // Input control values 1, 2 and 3 map to themselves, and any other value
                        // becomes 1.
                        int itype = 0;
                        switch (Convert.ToInt32(Rows[0]["Control"]))
                        {
                            case 1: itype = 1; break;		// CX_NOMSG
                            case 2: itype = 2; break;		// CX_ALROPEN
                            case 3: itype = 3; break;		// CX_ALRCLOSE
                            default: itype = 1; break;
                        }
                        // Same packing as relays: InpNo 4 with Control 2 gives 3 | (2 << 6) =
                        // 0x83.
                        pkt[3 + s_inpStart] = (byte)((int)Rows[0]["InpNo"] - 1);
                        pkt[3 + s_inpStart] |= (byte)(Convert.ToByte(itype) << 6);
                        s_inpStart++;
                    }
                    else if (Convert.ToByte(Rows[0]["CatNo"]) > 0)	//! programming for category
                    {
                        // When solvetra2800 is set, each category takes two bytes: the reader, or 0
                        // when CatReader is null, followed by the category and its control.
                        if (solvetra2800)
                            pkt[3 + s_catFollow++] = Rows[0].IsNull("CatReader") ? (byte)0 : Convert.ToByte(Rows[0]["CatReader"]);
                        // Here, unlike relays, readers and inputs, the category number is stored
                        // as it is, without subtracting one, and Control is placed in the top two
                        // bits.
                        pkt[3 + s_catFollow] = Convert.ToByte(Rows[0]["CatNo"]);
                        pkt[3 + s_catFollow] |= (byte)(Convert.ToByte(Rows[0]["Control"]) << 6);
                        s_catFollow++;
                    }
                    // DataRowCollection.Remove drops the row from its table, so each processed row
                    // leaves the caller's DataTable, and Rows[0] moves to the next row.
                    Rows.Remove(Rows[0]);
                }
                // The fixed size 56 is returned however many rows were consumed; 0 means an
                // exception was caught.
                return 56; /* SIZE_ALP_PKT */

            }
            catch (Exception)
            {
                return 0;
            }
        }

        // Table 9-45: BCD CONVERSION Packet
        public static Int32 LongToBcd(Int32 facility, Int64 badge, ref byte[] bcd, Int32 offset)
        {
            // id_bytes is fixed at 3, so the three-byte branch below is the one taken.
            int id_bytes = 3;
            if (id_bytes < 4)
            {
                // Packs the badge into three bytes, high byte first. Only the low 20 bits survive:
                // bits 0-15 in the last two bytes and bits 16-19 in the low nibble of the first.
                // The facility number takes the high nibble. For example, badge 0x12345 with
                // facility 2 gives 0x21, 0x23, 0x45.
                bcd[offset + 2] = (byte)(badge);			// 24 bits of ID
                bcd[offset + 1] = (byte)(badge >> 8);
                bcd[offset] = (byte)(((badge >> 16) & 0xF) | (facility << 4));	// 4 bits of ID

                // The return value is the number of bytes written; FormatBadges adds it to its
                // offset.
                return 3;	// fixed for 24-bit ident
            }

            // translate the long to BCD
            int i, j;
            for (i = 0; i < id_bytes; i++)
                bcd[offset + i] = 0;

            string number = badge.ToString(CultureInfo.CurrentCulture);
            j = offset + id_bytes - 1;
            for (i = number.Length; i > 1; i -= 2)
            {
                if (!(j > offset))
                    break;

                bcd[j--] = (byte)((number[i - 1] & 0x0F) | (number[i - 2] << 4));
            }

            if (i == 1)
                bcd[j] = (byte)(number[0] & 0x0F);

            bcd[offset] |= (byte)(facility << 4);

            return id_bytes;
        }

        // Table 9-31: TMSCHD Packet
        public static byte[] FormatTimeschdule(byte[] pkt, Int32 dayFrom, Int32 dayTo, DateTime startTime, DateTime endTime)
        {
            // The "HH" format gives 24-hour hours, so 2:30 PM becomes 14.
            Int32 startHr = Convert.ToInt32(startTime.ToString("HH"));
            Int32 startMin = Convert.ToInt32(startTime.ToString("mm"));
            Int32 endHr = Convert.ToInt32(endTime.ToString("HH"));
            Int32 endMin = Convert.ToInt32(endTime.ToString("mm"));

            pkt[0] = 0x15; //21
            pkt[1] = 1;
            // Convert.ToByte throws for values outside 0-255, and this method has no catch, so
            // such a value reaches the caller.
            pkt[2] = Convert.ToByte(dayFrom);
            pkt[3] = Convert.ToByte(dayTo);
            pkt[4] = Convert.ToByte(startHr);
            pkt[5] = Convert.ToByte(startMin);
            pkt[6] = Convert.ToByte(endHr);
            pkt[7] = Convert.ToByte(endMin);

            // An end time of exactly midnight is written as 24:00; start 08:00 with end 00:00
            // becomes bytes 8, 0, 24, 0.
            if ((pkt[6] == 0) && (pkt[7] == 0))
                pkt[6] = 24;

            return pkt;
        }

        // Table 9-49: ACCESSG Packet
        public static byte[] FormatAccessGroups(byte[] pkt, bool Solvetra2800)
        {
            try
            {
                pkt[0] = 0x56; //86
                Int32 a = 1;
                // Bytes 1-2 hold the group number 1, big-endian.
                pkt[1] = (byte)(a >> 8);
                pkt[2] = (byte)a;
                // Bytes 3 to 12 form ten zero bytes; when Solvetra2800 is true, bytes 13 to 20 are
                // zeroed as well, for eighteen zero bytes in all.
                pkt[3] = 0;
                pkt[4] = 0;
                pkt[5] = 0;
                pkt[6] = 0;
                pkt[7] = 0;
                pkt[8] = 0;
                pkt[9] = 0;
                pkt[10] = 0;
                pkt[11] = 0;
                pkt[12] = 0;
                if (Solvetra2800)
                {
                    pkt[13] = 0;
                    pkt[14] = 0;
                    pkt[15] = 0;
                    pkt[16] = 0;
                    pkt[17] = 0;
                    pkt[18] = 0;
                    pkt[19] = 0;
                    pkt[20] = 0;
                }
            }
            catch (Exception)
            {
                return null;
            }
            return pkt;
        }

        // Table 9-50: FORMATS Packet
        public static byte[] FormatFormats(ref byte[] pkt, Format format)
        {
            try
            {
                pkt[0] = 0x26; //38
                // Each Format property must convert to a value from 0 to 255; otherwise
                // Convert.ToByte throws and null is returned.
                pkt[1] = Convert.ToByte(format.FmtNo);
                pkt[2] = Convert.ToByte(format.FmtLength);
                pkt[3] = Convert.ToByte(format.FmtType);
                pkt[4] = Convert.ToByte(format.FmtSS);
                pkt[5] = Convert.ToByte(format.FmtSSO);
                pkt[6] = Convert.ToByte(format.FmtES);
                pkt[7] = Convert.ToByte(format.FmtESO);
                pkt[8] = Convert.ToByte(format.FmtFS);
                pkt[9] = Convert.ToByte(format.FmtFSO);
                pkt[10] = Convert.ToByte(format.FmtCLen);
                pkt[11] = Convert.ToByte(format.FmtCOff);
                pkt[12] = Convert.ToByte(format.FmtILen);
                pkt[13] = Convert.ToByte(format.FmtIOff);
                pkt[14] = Convert.ToByte(format.FmtFLen);
                pkt[15] = Convert.ToByte(format.FmtFOff);
                pkt[16] = Convert.ToByte(format.FmtDLen);
                pkt[17] = Convert.ToByte(format.FmtDOff);
                pkt[18] = Convert.ToByte(format.FmtCSLen);
                pkt[19] = Convert.ToByte(format.FmtCSOff);
                pkt[20] = Convert.ToByte(format.FmtPILen);
                pkt[21] = Convert.ToByte(format.FmtPIOff);
                pkt[22] = Convert.ToByte(format.FmtOCLen);
                pkt[23] = Convert.ToByte(format.FmtOCOff);
                pkt[24] = Convert.ToByte(format.FmtOILen);
                pkt[25] = Convert.ToByte(format.FmtOIOff);
                pkt[26] = Convert.ToByte(format.FmtPOALen);
                pkt[27] = Convert.ToByte(format.FmtPOAOff);
                // The packet fills bytes 0 through 27, one byte per property after the opcode.
                return pkt;

            }
            catch (Exception)
            {
                return null;
            }
        }

        // Table 9-51: FACILITY Packet
        public static byte[] FormatFacilityCodes(byte[] pkt, Int32 facilityCode)
        {
            // Ten big-endian two-byte slots occupy bytes 1-20: the given facilityCode in the
            // first, then the constants 2 through 10.
            pkt[0] = 0x2F; //47
            Int32 tempLo = facilityCode;
            pkt[1] = (byte)((tempLo >> 8) & 0xFF);
            pkt[2] = (byte)(tempLo & 0xFF);

            // Only the first slot comes from the argument; the other nine are written with fixed
            // values.
            tempLo = 2;
            pkt[3] = (byte)((tempLo >> 8) & 0xFF);
            pkt[4] = (byte)(tempLo & 0xFF);

            tempLo = 3;
            pkt[5] = (byte)((tempLo >> 8) & 0xFF);
            pkt[6] = (byte)(tempLo & 0xFF);

            tempLo = 4;
            pkt[7] = (byte)((tempLo >> 8) & 0xFF);
            pkt[8] = (byte)(tempLo & 0xFF);

            tempLo = 5;
            pkt[9] = (byte)((tempLo >> 8) & 0xFF);
            pkt[10] = (byte)(tempLo & 0xFF);

            tempLo = 6;
            pkt[11] = (byte)((tempLo >> 8) & 0xFF);
            pkt[12] = (byte)(tempLo & 0xFF);

            tempLo = 7;
            pkt[13] = (byte)((tempLo >> 8) & 0xFF);
            pkt[14] = (byte)(tempLo & 0xFF);

            tempLo = 8;
            pkt[15] = (byte)((tempLo >> 8) & 0xFF);
            pkt[16] = (byte)(tempLo & 0xFF);

            tempLo = 9;
            pkt[17] = (byte)((tempLo >> 8) & 0xFF);
            pkt[18] = (byte)(tempLo & 0xFF);

            tempLo = 10;
            pkt[19] = (byte)((tempLo >> 8) & 0xFF);
            pkt[20] = (byte)(tempLo & 0xFF);

            return pkt;
        }

        // Table 9-52: DELETE FACILITY Packet
        public static byte[] FormatDeleteFacilityCodes(byte[] pkt)
        {
            // Uses the same opcode 0x2F as FormatFacilityCodes, with all ten two-byte slots set to
            // zero.
            pkt[0] = 0x2F; //47
            pkt[1] = 0;
            pkt[2] = 0;
            pkt[3] = 0;
            pkt[4] = 0;
            pkt[5] = 0;
            pkt[6] = 0;
            pkt[7] = 0;
            pkt[8] = 0;
            pkt[9] = 0;
            pkt[10] = 0;
            pkt[11] = 0;
            pkt[12] = 0;
            pkt[13] = 0;
            pkt[14] = 0;
            pkt[15] = 0;
            pkt[16] = 0;
            pkt[17] = 0;
            pkt[18] = 0;
            pkt[19] = 0;
            pkt[20] = 0;

            return pkt;
        }

        // Table 9-53: INPUTS Packet
        public static byte[] FormatInputs(byte[] pkt,
                Int32 inputNo, bool enabled, bool normalyOpen)
        {
            try
            {
                // Any exception is swallowed and the buffer is returned with whatever bytes were
                // set before it.
                pkt[0] = 0x3B; //59
                pkt[1] = Convert.ToByte(inputNo);
                bool tempBool = enabled;
                // Bit 0 comes from enabled and bit 1 from normalyOpen; bit 3 and the high nibble
                // are always set, so enabled with normalyOpen false gives 0xF9.
                pkt[2] = (byte)(tempBool == true ? 0x01 : 0x00);

                tempBool = normalyOpen;
                if (tempBool)
                    pkt[2] |= 0x02;

                tempBool = (false == true);
                if (tempBool)
                    pkt[2] |= 0x04;

                tempBool = (true == true);
                if (tempBool)
                    pkt[2] |= 0x08;

                pkt[2] |= 0xF0;
                pkt[3] = 2;			// default
                pkt[4] = 0x00;
                pkt[5] = 100;		// default debounce time = 1 second
                pkt[6] = 1;			// TZ

                tempBool = true;
                // Bits 0, 1 and 4 are set and bit 2 stays clear, so pkt[7] is 0x13.
                pkt[7] = (byte)(tempBool == true ? 1 : 0);		// SA

                tempBool = true;
                if (tempBool)
                    pkt[7] |= 0x02;		// AL

                tempBool = (false == true);
                if (tempBool)
                    pkt[7] |= 0x04;		// HLY

                tempBool = true;
                pkt[7] |= (byte)(tempBool ? 0x10 : 0x00);	// AE

                pkt[8] = 1;		// arming group

                pkt[9] = 2;		// alert for solvetra2800 - medium priority

                // Bytes 10-12 carry the alert parameter as 0, 2, 0.
                int tempLong = 2;		// alert paramter - NAC1/2, COM3/4
                pkt[10] = 0;
                pkt[11] = (byte)(tempLong);
                pkt[12] = 0;

                tempLong = 0;
                int tempInt = 2;	// 1: alertParam++; hundreds parameter; break,  2: alertParam++; mod55 parameter; break,  3: alertParam++; mod16 parameter; break,  default: star500 parameter;
                // tempInt is fixed at 2, so the high-byte-first branch runs; with tempLong at 0,
                // bytes 13 and 14 are both zero either way.
                if (tempInt == 2 || tempInt == 3)		// mod55 or mod16 parameter
                {
                    pkt[13] = (byte)((tempLong >> 8) & 0xFF);	// most significant byte first
                    pkt[14] = (byte)(tempLong & 0xFF);
                }
                else    // (tempInt = 0, 1), hundreds star500 parameter - easy mods won't sort byte order
                {
                    pkt[13] = (byte)(tempLong & 0xFF);			// least significant byte first
                    pkt[14] = (byte)((tempLong >> 8) & 0xFF);
                }
            }
            catch (Exception)
            {

            }

            return pkt;
        }

        // Table 9-55: RELAYS Packet
        public static byte[] FormatRelays(byte[] pkt, Int32 relNo, bool enabled, bool alertOnChange)
        {
            try
            {
                // Byte 1 is fixed at 5, and bytes 3-4 hold the constant 1, big-endian.
                pkt[0] = 0x1C; //28
                pkt[1] = 5;
                pkt[2] = Convert.ToByte(relNo);

                Int32 tempLo = 1;
                pkt[3] = (byte)((tempLo >> 8) & 0xFF);
                pkt[4] = (byte)(tempLo & 0xFF);

                pkt[5] = 0;     // byte offset 5 is for custom relays


                // Bit 0 needs both alertOnChange and enabled, while bit 2 follows enabled alone,
                // so enabled with alertOnChange false gives 0x04.
                bool tempBool = (alertOnChange && enabled);
                pkt[6] = tempBool ? (byte)1 : (byte)0;

                tempBool = (false == true);
                if (tempBool)
                    pkt[6] |= 0x02;

                tempBool = enabled;
                if (tempBool)
                    pkt[6] |= 0x04;

                tempBool = (false == true);
                if (tempBool) 
                    pkt[6] |= 0x08;

                return pkt;
            }
            catch (Exception)
            {
                // A relNo outside 0-255 makes Convert.ToByte throw, and only bytes 0 and 1 have
                // been set by then.
                return pkt;
            }
        }

        // Table 9-57: HOLIDAYS Packet
        public static byte[] FormatHolidays(byte[] pkt, DateTime dtHoliday, DateTime dtStartTime, DateTime dtEndTime)
        {
            // Hours come from the 24-hour "HH" format, as in FormatTimeschdule.
            Int32 startHr = Convert.ToInt32(dtStartTime.ToString("HH"));
            Int32 startMin = Convert.ToInt32(dtStartTime.ToString("mm"));
            Int32 endHr = Convert.ToInt32(dtEndTime.ToString("HH"));
            Int32 endMin = Convert.ToInt32(dtEndTime.ToString("mm"));

            pkt[0] = 0x0C; //12
            // Byte 1 is the month (1-12) and byte 2 the day of the month.
            pkt[1] = Convert.ToByte(dtHoliday.Month);
            pkt[2] = Convert.ToByte(dtHoliday.Day);
            if (pkt[2] == 0)
                pkt[2] = 7;
            pkt[3] = Convert.ToByte(startHr);
            pkt[4] = Convert.ToByte(startMin);
            pkt[5] = Convert.ToByte(endHr);
            pkt[6] = Convert.ToByte(endMin);

            // A holiday ending at 00:00 is written as 24:00, so it runs to the end of that day.
            if (pkt[5] == pkt[6] && pkt[6] == 0)
            {
                pkt[5] = 24;
            }

            // Byte 7 is always 1.
            pkt[7] = 1;

            return pkt;
        }

        // Table 9-15,16: PASSWORD, ID Packet
        public static byte[] FormatID(ref byte[] pkt)
        {
            pkt[0] = 0x3F; //63
            Int32 tempLo = 1;
            // Bytes 1-2 hold 1, big-endian.
            pkt[1] = (byte)((tempLo >> 8) & 0xFF);
            pkt[2] = (byte)(tempLo & 0xFF);

            // tempInt is fixed at 9600, which falls to the default case, so byte 3 is 0x96.
            Int32 tempInt = 9600;
            switch (tempInt)
            {
                case 2400: pkt[3] = 0x24; break;
                case 19200: pkt[3] = 0x99; break;
                case 38400: pkt[3] = 0x38; break;
                case 57600: pkt[3] = 0x57; break;
                default: pkt[3] = 0x96; break;
            }

            // (10 >> 2) * 3 = 2 * 3 = 6, so bytes 5-6 become 0x00, 0x06; byte 4 is not written and
            // keeps the caller's value.
            tempInt = 10;
            tempInt = ((tempInt >> 2) * 3);
            pkt[5] = (byte)((tempInt >> 8) & 0xFF);
            pkt[6] = (byte)(tempInt & 0xFF);

            return pkt;
        }

        // Table 9-19: CLOCK FORMAT A Packet
        public static byte[] FormatClock(ref byte[] pkt)
        {
            // All fields are constants, so the clock bytes do not follow the system time.
            pkt[0] = 0x18; //24
            pkt[1] = 2;
            pkt[2] = 9;
            pkt[3] = 22;
            pkt[4] = 4;
            if (pkt[4] == 0)
                pkt[4] = 7;

            // The 4 first placed in byte 4 is moved to byte 8 before byte 4 is overwritten, so
            // bytes 1-8 end as 2, 9, 22, 8, 11, 30, 15, 4.
            pkt[8] = pkt[4];
            pkt[4] = 8;
            pkt[5] = 11;
            pkt[6] = 30;
            pkt[7] = 15;

            return pkt;
        }

        // Table 9-41: CATEGORIES Packet
        public static byte[] FormatCategories(ref byte[] pkt)
        {
            try
            {
                // Same layout as FormatCategoryCounters, with counter 1, relay flag 1, high mark 2
                // and low mark 1 fixed in place.
                pkt[0] = 0x47; //71
                pkt[1] = 1;
                bool tempBool = true;
                pkt[2] = tempBool ? (byte)0x01 : (byte)0x00;
                pkt[3] = (byte)(0); pkt[4] = (byte)0;
                Int32 tempInt = 2;
                pkt[5] = (byte)((tempInt >> 8) & 0xFF);
                pkt[6] = (byte)(tempInt & 0xFF);
                pkt[7] = (byte)(0); pkt[8] = (byte)0;
                tempInt = 1;
                pkt[9] = (byte)((tempInt >> 8) & 0xFF);
                pkt[10] = (byte)(tempInt & 0xFF);
                return pkt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Table 9-65: INTACT Packet
        public static byte[] FormatIntAct(ref byte[] pkt)
        {
            // Bytes 1 and 2 are both 1, byte 3 is 75, and byte 4 is 7 because tempBool is true.
            pkt[0] = 0x3D; //61
            pkt[1] = pkt[2] = (byte)0x01;
            pkt[3] = 75;
            bool tempBool = true;
            pkt[4] = tempBool ? (byte)7 : (byte)6;

            return pkt;
        }

        // Table 9-67: DEGRADE MODE Packet

        public static byte[] FormatDegradeMode(ref byte[] pkt, bool isFullDownload)
        {
            pkt[0] = 0x2B; //43
            bool tempBool = false;

            // tempBool is fixed at false, so byte 1 is 1 for a full download and 0 otherwise.
            if (isFullDownload)
                pkt[1] = 1;
            else
                pkt[1] = tempBool == true ? (byte)1 : (byte)0; 				// while on degrade
            return pkt;
        }

        // Table 9-05: VERSION Packet. Opcode is 0x11.
        public static byte[] FormatVersion(ref byte[] pkt)
        {
            pkt[0] = 0x11; //17
            pkt[1] = 1;
            return pkt;
        }


        // Table 9-69: BROADCAST Packet
        public static byte[] FormatBroadcast(ref byte[] pkt)
        {
            pkt[0] = 0x21; //33
            pkt[1] = 2; //swap message
            pkt[2] = 0; //timeout for messages

            return pkt;
        }

        // Table 9-70: TURN LINKS ON/OFF Packet
        public static byte[] FormatLinks(byte[] pkt, Int32 progNo, Int32? input, Int32? output, bool onOff)
        {
            pkt[0] = 0x12; //18
            pkt[1] = Convert.ToByte(progNo);
            bool tempBool = true;
            // Bits 0 and 1 are both set, so byte 2 is 0x03.
            pkt[2] = tempBool ? (byte)0x01 : (byte)0x00;

            tempBool = true;
            if (tempBool)
                pkt[2] |= 0x02;		// use logical input numbers

            pkt[3] = 1;		// activation mode - auto, default
            pkt[4] = 0;

            // A null input goes to Convert.ToByte(object), which returns 0 for null; a value
            // outside 0-255 throws, and this method has no catch.
            pkt[5] = Convert.ToByte(input);

            pkt[6] = 0;
            pkt[7] = 0;
            pkt[8] = 0;
            pkt[9] = 0;

            // The output number lands in byte 10 when onOff is true and in byte 15 when it is
            // false, and the other slot gets 0; output 5 with onOff true gives pkt[10] = 5 and
            // pkt[15] = 0.
            if (onOff)
                pkt[10] = Convert.ToByte(output);
            else
                pkt[10] = 0;
            pkt[11] = 0;
            pkt[12] = 0;
            pkt[13] = 0;

            pkt[14] = 0;

            if (onOff)
                pkt[15] = 0;
            else
                pkt[15] = Convert.ToByte(output);
            
            pkt[16] = 0;
            pkt[17] = 0;
            pkt[18] = 0;
            pkt[19] = 0;
            pkt[20] = 0;
            pkt[21] = 0;
            pkt[22] = 0;
            pkt[23] = 0;
            pkt[24] = 0;

            return pkt;
        }

        // Table 9-74: LOCKDOWN OPERATION Packet
        public static byte[] FormatLockdown(byte[] pkt,
                Int32 paramVal1, Int32 paramVal2, Int32 paramVal3, Int32 paramVal4)
        {
            // Only paramVal1 = 0 fills bytes 2 onward; any other value writes just bytes 0 and 1
            // and leaves the rest as the caller had them.
            pkt[0] = 0x24; // 36
            Int32 i = 1;
            bool curBool = true;
            pkt[1] = (byte)paramVal1;
            switch (paramVal1)
            {
                case 0:
                    pkt[2] = (byte)paramVal2;
                    // Bit 15 of paramVal4 is moved into bit 7 of byte 2; for paramVal4 =
                    // 0x12348000, (>> 8) & 0x80 gives 0x80.
                    pkt[2] |= (byte)((paramVal4 >> 8) & 0x0080);
                    if (curBool)
                    {
                        // curBool is fixed at true, so this branch always runs: paramVal3 goes in
                        // byte 3, or 0xFF when it is 0.
                        if (paramVal3 != 0)
                            pkt[3] = (byte)paramVal3;
                        else
                            pkt[3] = 0xff;
                        // Bytes 4-5 take the top two bytes of paramVal4; 0x12348000 gives 0x12 and
                        // 0x34.
                        pkt[4] = (byte)(paramVal4 >> 24);
                        pkt[5] = (byte)(paramVal4 >> 16);
                    }
                    else
                    {
                        if (paramVal3 != 0)
                        {
                            pkt[3] = (byte)paramVal3;
                            pkt[4] = (byte)(paramVal3 >> 8);
                        }
                        else
                        {
                            pkt[3] = 0xff;
                            pkt[4] = 0xff;
                        }
                        pkt[5] = (byte)(paramVal4 >> 24);
                        pkt[6] = (byte)(paramVal4 >> 16);
                    }
                    break;
            }
            return pkt;
        }

        // Table 9-77: Firmware download. Opcode is 0x42.
        public static byte[] FormatFirmware(byte[] pkt, string fwFile)
        {
            pkt[0] = 0x42;

            // A transfer takes two kinds of calls: one in the OPEN state reads the header, then
            // repeated calls in the BLOCK state each put one block of the file into the buffer.
            switch (caState)
            {
                case (int)ScreenStatus.OPEN:
                    string fullfwFile = fwFile;
                    // File.OpenRead throws if the file cannot be opened; there is no catch, so the
                    // exception reaches the caller and caState stays at OPEN.
                    _fs = File.OpenRead(fullfwFile);

                    // The four header bytes are read into pkt[0..3], overwriting the opcode, which
                    // is why byte 0 is set again below.
                    _fs.Read(pkt, 0, 4);
                    // Both header words are little-endian: bytes 00 02 10 00 give Size = 0x0200 =
                    // 512 and Count = 0x0010 = 16.
                    Size = (short)(((short)pkt[1] << 8) + (short)pkt[0]);
                    Count = (short)(((short)pkt[3] << 8) + (short)pkt[2]);

                    pkt[0] = 0x42;
                    // The block data is taken from offset 256 onward, so the first 256 bytes of
                    // the file, header included, are never sent as data.
                    if (_fs != null) _fs.Seek(256, SeekOrigin.Begin);
                    pkt[1] = 1;

                    // The next call takes the BLOCK branch.
                    caState = (int)ScreenStatus.BLOCK;
                    break;

                case (int)ScreenStatus.BLOCK:
                    pkt[1] = 2;
                    if (_fs != null)
                    {
                        // Size bytes go to pkt[2] onward, so the buffer must hold at least Size +
                        // 2 bytes.
                        _fs.Read(pkt, 2, Size);
                    }
                    break;
            }

            // The stream is never closed here; the file stays open between calls until caState is
            // set back to OPEN and a new file is opened.
            return pkt;
        }

#region "Constants"
        public const byte LnkEnable = 0x01;
        public const byte LnkDialup = 0x02;

        public const byte ApbIn = 0x00;		// READER_DIRECTION_IN
        public const byte ApbOut = 0x01;		// READER_DIRECTION_OUT
        public const byte ApbNone = 0x04;		// READER_DIRECTION_NONE
#endregion
    }
}
