/*
 * Provides static helpers for a modem link: option-bit constants, a 4×16×3 byte table, a routine
 * that derives three authentication bytes from a security code and a two-byte key, two fixed
 * 16-byte command frames, and a lenient IPv4 string parser. SetAuthenticationTable must run before
 * GetAuthenticationKey, because until then every table entry is zero and the XOR steps leave the
 * security code unchanged. GetAuthenticationKey combines the security code with four table rows,
 * chosen by the four nibbles of the key, and writes the result into an AuthFields value. That
 * value is what GetCommandForAuthentication places into its frame. The table and its set-up flag
 * are static, so one fill serves every caller in the process.
 */
using System;
using System.Net;

namespace VelriRex.BelmeTro.Netlink
{
    /// <summary>
    /// Every member is static, so nothing here depends on an instance; callers use the class name
    /// directly.
    /// </summary>
    public class NLModDataHelper
    {
        //Modem Flags & Options

        //
        // For HA1 & HA2 sites add suffix to the Local Portion of NetID
        //
        public const byte Opt1NetIDSuffix = 0x10;

        //
        // For HA1 & HA2 sites enable Digital Alarm Communicator Rings Always On
        //
        public const byte Opt1KY2HA2 = 0x08;

        //
        // For HA1 & HA2 sites enable Super-3 Panic Priority
        //
        public const byte Opt1KY2HA1 = 0x04;

        //
        // For HA2 enables Real Time Monitoring of zones 1-1 through 1-15
        //
        public const byte Opt1RealTmmsg2HA2 = 0x02;

        //
        // For HA1 enables Real Time Monitoring of zones 1-1 through 1-15
        //
        public const byte Opt1RealTmmsg2HA1 = 0x01;

        //
        // For HA1 & HA2 sites Down Loading via normal telephone is allowed
        //
        public const byte Opt0AllowConnfromDL_HA = 0x8;

        //
        // For HA1 & HA2 sites Enable Super-3 Alarms
        //
        public const byte Opt0EnableULSup3 = 0x4;

        //
        // For HA1 & HA2 sites Enable Super-2 Alarms
        //
        public const byte Opt0EnableULSup2 = 0x2;

        //
        // For HA1 & HA2 sites Enable Super-1 Alarms
        //
        public const byte Opt0EnableULSup1 = 0x1;
        
        /// <summary>
        /// Process-wide static slots shared by every user of the class; GetAuthenticationKey takes
        /// its key and result as parameters and does not read or write these.
        /// </summary>
        public static AuthFields AuthenticationFields;
        public static AuthKey AuthenticationKey;

        /// <summary>
        /// Indexed as [table, nibble value, output byte]. Table 0 is selected by the high nibble of
        /// key byte 0, table 1 by its low nibble, table 2 by the high nibble of key byte 1, and
        /// table 3 by its low nibble. The sixteen rows cover nibble values 0..15, and the three
        /// columns line up with byt0, byt1 and byt2 of the result. The array starts zeroed until
        /// SetAuthenticationTable fills it.
        /// </summary>
        private static Byte[,,] AuthenticationTables = new byte[4, 16, 3];
        /// <summary>
        /// Set to true only after the whole table has been written, so later calls to
        /// SetAuthenticationTable can skip the fill.
        /// </summary>
        private static bool _authTablesSetup = false;

        /// <summary>
        /// Writes all 192 entries (4 tables × 16 rows × 3 bytes) and then sets the flag. Once the
        /// flag is true, any later call returns at once. The values are fixed constants, so a
        /// repeated fill would store the same bytes anyway.
        /// </summary>
        public static void SetAuthenticationTable()
        {
            if (_authTablesSetup)
            {
                return; // all set
            }

            // If any assignment throws, the catch leaves the flag false so that the next call
            // retries the full fill.
            try
            {
                // Rows of table 0, selected by the high nibble of key byte 0.
                AuthenticationTables[0, 0, 0] = 0x86;
                AuthenticationTables[0, 0, 1] = 0x47;
                AuthenticationTables[0, 0, 2] = 0x35;

                AuthenticationTables[0, 1, 0] = 0x45;
                AuthenticationTables[0, 1, 1] = 0xCB;
                AuthenticationTables[0, 1, 2] = 0xF6;

                AuthenticationTables[0, 2, 0] = 0x52;
                AuthenticationTables[0, 2, 1] = 0xA6;
                AuthenticationTables[0, 2, 2] = 0x97;

                AuthenticationTables[0, 3, 0] = 0x36;
                AuthenticationTables[0, 3, 1] = 0xF6;
                AuthenticationTables[0, 3, 2] = 0x34;

                AuthenticationTables[0, 4, 0] = 0x28;
                AuthenticationTables[0, 4, 1] = 0x9D;
                AuthenticationTables[0, 4, 2] = 0x79;

                AuthenticationTables[0, 5, 0] = 0x48;
                AuthenticationTables[0, 5, 1] = 0xD5;
                AuthenticationTables[0, 5, 2] = 0xEF;

                AuthenticationTables[0, 6, 0] = 0xBD;
                AuthenticationTables[0, 6, 1] = 0xAC;
                AuthenticationTables[0, 6, 2] = 0x13;

                AuthenticationTables[0, 7, 0] = 0xBF;
                AuthenticationTables[0, 7, 1] = 0x84;
                AuthenticationTables[0, 7, 2] = 0x67;

                AuthenticationTables[0, 8, 0] = 0xA8;
                AuthenticationTables[0, 8, 1] = 0x57;
                AuthenticationTables[0, 8, 2] = 0x45;

                AuthenticationTables[0, 9, 0] = 0x84;
                AuthenticationTables[0, 9, 1] = 0x5A;
                AuthenticationTables[0, 9, 2] = 0x78;

                AuthenticationTables[0, 10, 0] = 0x47;
                AuthenticationTables[0, 10, 1] = 0x58;
                AuthenticationTables[0, 10, 2] = 0x73;

                AuthenticationTables[0, 11, 0] = 0x05;
                AuthenticationTables[0, 11, 1] = 0x12;
                AuthenticationTables[0, 11, 2] = 0x48;

                AuthenticationTables[0, 12, 0] = 0x24;
                AuthenticationTables[0, 12, 1] = 0x58;
                AuthenticationTables[0, 12, 2] = 0x68;

                AuthenticationTables[0, 13, 0] = 0x68;
                AuthenticationTables[0, 13, 1] = 0x38;
                AuthenticationTables[0, 13, 2] = 0x37;

                AuthenticationTables[0, 14, 0] = 0x47;
                AuthenticationTables[0, 14, 1] = 0x87;
                AuthenticationTables[0, 14, 2] = 0x56;

                AuthenticationTables[0, 15, 0] = 0x62;
                AuthenticationTables[0, 15, 1] = 0x57;
                AuthenticationTables[0, 15, 2] = 0x05;

                // Rows of table 1, selected by the low nibble of key byte 0.
                AuthenticationTables[1, 0, 0] = 0x36;
                AuthenticationTables[1, 0, 1] = 0x57;
                AuthenticationTables[1, 0, 2] = 0x87;

                AuthenticationTables[1, 1, 0] = 0x13;
                AuthenticationTables[1, 1, 1] = 0x37;
                AuthenticationTables[1, 1, 2] = 0x45;

                AuthenticationTables[1, 2, 0] = 0x17;
                AuthenticationTables[1, 2, 1] = 0x38;
                AuthenticationTables[1, 2, 2] = 0x47;

                AuthenticationTables[1, 3, 0] = 0x23;
                AuthenticationTables[1, 3, 1] = 0xD5;
                AuthenticationTables[1, 3, 2] = 0xBE;

                AuthenticationTables[1, 4, 0] = 0x08;
                AuthenticationTables[1, 4, 1] = 0x12;
                AuthenticationTables[1, 4, 2] = 0x48;

                AuthenticationTables[1, 5, 0] = 0x64;
                AuthenticationTables[1, 5, 1] = 0x75;
                AuthenticationTables[1, 5, 2] = 0x55;

                AuthenticationTables[1, 6, 0] = 0x35;
                AuthenticationTables[1, 6, 1] = 0x58;
                AuthenticationTables[1, 6, 2] = 0x36;

                AuthenticationTables[1, 7, 0] = 0x97;
                AuthenticationTables[1, 7, 1] = 0x58;
                AuthenticationTables[1, 7, 2] = 0x34;

                AuthenticationTables[1, 8, 0] = 0x25;
                AuthenticationTables[1, 8, 1] = 0x43;
                AuthenticationTables[1, 8, 2] = 0x4F;

                AuthenticationTables[1, 9, 0] = 0x27;
                AuthenticationTables[1, 9, 1] = 0xA9;
                AuthenticationTables[1, 9, 2] = 0xBF;

                AuthenticationTables[1, 10, 0] = 0x45;
                AuthenticationTables[1, 10, 1] = 0x51;
                AuthenticationTables[1, 10, 2] = 0xF2;

                AuthenticationTables[1, 11, 0] = 0x39;
                AuthenticationTables[1, 11, 1] = 0x54;
                AuthenticationTables[1, 11, 2] = 0x82;

                AuthenticationTables[1, 12, 0] = 0x26;
                AuthenticationTables[1, 12, 1] = 0xF6;
                AuthenticationTables[1, 12, 2] = 0xE5;

                AuthenticationTables[1, 13, 0] = 0x84;
                AuthenticationTables[1, 13, 1] = 0x37;
                AuthenticationTables[1, 13, 2] = 0x75;

                AuthenticationTables[1, 14, 0] = 0x35;
                AuthenticationTables[1, 14, 1] = 0x45;
                AuthenticationTables[1, 14, 2] = 0xFB;

                AuthenticationTables[1, 15, 0] = 0x67;
                AuthenticationTables[1, 15, 1] = 0x38;
                AuthenticationTables[1, 15, 2] = 0x46;

                // Rows of table 2, selected by the high nibble of key byte 1.
                AuthenticationTables[2, 0, 0] = 0x44;
                AuthenticationTables[2, 0, 1] = 0x43;
                AuthenticationTables[2, 0, 2] = 0x48;

                AuthenticationTables[2, 1, 0] = 0x58;
                AuthenticationTables[2, 1, 1] = 0x83;
                AuthenticationTables[2, 1, 2] = 0x20;

                AuthenticationTables[2, 2, 0] = 0x34;
                AuthenticationTables[2, 2, 1] = 0x65;
                AuthenticationTables[2, 2, 2] = 0x73;

                AuthenticationTables[2, 3, 0] = 0x31;
                AuthenticationTables[2, 3, 1] = 0xF8;
                AuthenticationTables[2, 3, 2] = 0x9B;

                AuthenticationTables[2, 4, 0] = 0x38;
                AuthenticationTables[2, 4, 1] = 0x3F;
                AuthenticationTables[2, 4, 2] = 0xD9;

                AuthenticationTables[2, 5, 0] = 0x75;
                AuthenticationTables[2, 5, 1] = 0x25;
                AuthenticationTables[2, 5, 2] = 0x56;

                AuthenticationTables[2, 6, 0] = 0x45;
                AuthenticationTables[2, 6, 1] = 0x33;
                AuthenticationTables[2, 6, 2] = 0xF3;

                AuthenticationTables[2, 7, 0] = 0xD7;
                AuthenticationTables[2, 7, 1] = 0xD4;
                AuthenticationTables[2, 7, 2] = 0x02;

                AuthenticationTables[2, 8, 0] = 0xF8;
                AuthenticationTables[2, 8, 1] = 0x4F;
                AuthenticationTables[2, 8, 2] = 0x58;

                AuthenticationTables[2, 9, 0] = 0x84;
                AuthenticationTables[2, 9, 1] = 0x78;
                AuthenticationTables[2, 9, 2] = 0x45;

                AuthenticationTables[2, 10, 0] = 0x34;
                AuthenticationTables[2, 10, 1] = 0x38;
                AuthenticationTables[2, 10, 2] = 0xCC;

                AuthenticationTables[2, 11, 0] = 0x76;
                AuthenticationTables[2, 11, 1] = 0x36;
                AuthenticationTables[2, 11, 2] = 0x15;

                AuthenticationTables[2, 12, 0] = 0x4E;
                AuthenticationTables[2, 12, 1] = 0xFB;
                AuthenticationTables[2, 12, 2] = 0x35;

                AuthenticationTables[2, 13, 0] = 0x84;
                AuthenticationTables[2, 13, 1] = 0x79;
                AuthenticationTables[2, 13, 2] = 0x87;

                AuthenticationTables[2, 14, 0] = 0x6F;
                AuthenticationTables[2, 14, 1] = 0xA5;
                AuthenticationTables[2, 14, 2] = 0xA7;

                AuthenticationTables[2, 15, 0] = 0x68;
                AuthenticationTables[2, 15, 1] = 0x73;
                AuthenticationTables[2, 15, 2] = 0x85;

                // Rows of table 3, selected by the low nibble of key byte 1.
                AuthenticationTables[3, 0, 0] = 0x75;
                AuthenticationTables[3, 0, 1] = 0x45;
                AuthenticationTables[3, 0, 2] = 0x68;

                AuthenticationTables[3, 1, 0] = 0x90;
                AuthenticationTables[3, 1, 1] = 0x86;
                AuthenticationTables[3, 1, 2] = 0x98;

                AuthenticationTables[3, 2, 0] = 0x0D;
                AuthenticationTables[3, 2, 1] = 0xE7;
                AuthenticationTables[3, 2, 2] = 0xF3;

                AuthenticationTables[3, 3, 0] = 0x43;
                AuthenticationTables[3, 3, 1] = 0x49;
                AuthenticationTables[3, 3, 2] = 0x58;

                AuthenticationTables[3, 4, 0] = 0x74;
                AuthenticationTables[3, 4, 1] = 0xEF;
                AuthenticationTables[3, 4, 2] = 0x8D;

                AuthenticationTables[3, 5, 0] = 0x85;
                AuthenticationTables[3, 5, 1] = 0x38;
                AuthenticationTables[3, 5, 2] = 0x35;

                AuthenticationTables[3, 6, 0] = 0x25;
                AuthenticationTables[3, 6, 1] = 0x66;
                AuthenticationTables[3, 6, 2] = 0x86;

                AuthenticationTables[3, 7, 0] = 0x53;
                AuthenticationTables[3, 7, 1] = 0xF5;
                AuthenticationTables[3, 7, 2] = 0x63;

                AuthenticationTables[3, 8, 0] = 0x57;
                AuthenticationTables[3, 8, 1] = 0x7F;
                AuthenticationTables[3, 8, 2] = 0xE5;

                AuthenticationTables[3, 9, 0] = 0x49;
                AuthenticationTables[3, 9, 1] = 0x48;
                AuthenticationTables[3, 9, 2] = 0xEA;

                AuthenticationTables[3, 10, 0] = 0x36;
                AuthenticationTables[3, 10, 1] = 0xF7;
                AuthenticationTables[3, 10, 2] = 0x48;

                AuthenticationTables[3, 11, 0] = 0x83;
                AuthenticationTables[3, 11, 1] = 0x5E;
                AuthenticationTables[3, 11, 2] = 0xAB;

                AuthenticationTables[3, 12, 0] = 0x39;
                AuthenticationTables[3, 12, 1] = 0x68;
                AuthenticationTables[3, 12, 2] = 0x36;

                AuthenticationTables[3, 13, 0] = 0xFE;
                AuthenticationTables[3, 13, 1] = 0x78;
                AuthenticationTables[3, 13, 2] = 0x58;

                AuthenticationTables[3, 14, 0] = 0xE7;
                AuthenticationTables[3, 14, 1] = 0xD6;
                AuthenticationTables[3, 14, 2] = 0xC6;

                AuthenticationTables[3, 15, 0] = 0x38;
                AuthenticationTables[3, 15, 1] = 0x36;
                AuthenticationTables[3, 15, 2] = 0x43;

                // Placed after the last entry, so a fill that stops partway is never marked
                // complete.
                _authTablesSetup = true;
            }
            catch
            {
                // Keeps the table marked as not ready; entries written before the failure stay in
                // place and will be overwritten on retry.
                _authTablesSetup = false;
            }
        }

        /// <summary>
        /// Masks the top four bits and divides by 16, which works the same as a right shift by 4.
        /// For example, 0xA7 becomes 0xA0 / 0x10 = 0x0A. The result always lies in 0..15, so it is
        /// a valid row index for the table.
        /// </summary>
        public static byte nibHi(byte byteData)
        {
            return (byte)((byteData & 0xF0) / 0x10);
        }


        /// <summary>
        /// Keeps only the low four bits; for example, 0xA7 gives 0x07, again always in 0..15.
        /// </summary>
        public static byte nibLo(byte byteData)
        {
            return (byte)(byteData & 0xF);
        }

        /// <summary>
        /// Extracts bits 8–15 of the port number. For example, port 502 (0x01F6) gives 0x01. Bits
        /// above 15 are discarded, so values beyond 65535 lose their upper part.
        /// </summary>
        public static byte GetHiPort(int port)
        {
            return (byte)((port & 0xFF00) / 0x100);
        }

        /// <summary>
        /// Extracts bits 0–7 of the port number; port 502 (0x01F6) gives 0xF6. Together with
        /// GetHiPort this splits the port into high byte then low byte.
        /// </summary>
        public static byte GetLoPort(int port)
        {
            return (byte)(port & 0xFF);
        }

        /// <summary>
        /// Packs the three codes in First, Second, Third order, so they land in byt0, byt1 and byt2
        /// of the result, then runs the array overload.
        /// </summary>
        public static void GetAuthenticationKey(AuthKey newAuthData, PCSecCode pcSecurityCode, ref AuthFields aFields)
        {
            var authKey = newAuthData;
            var securityCode = new byte[] { pcSecurityCode.FirstCode, pcSecurityCode.SecondCode, pcSecurityCode.ThirdCode };

            GetAuthenticationKey(authKey, securityCode, ref aFields);
        }

        /// <summary>
        /// Starts from the three security-code bytes and XORs each one with the matching column of
        /// four table rows. Example: for key bytes 0x12 and 0x34, the rows used are table 0 row 1,
        /// table 1 row 2, table 2 row 3 and table 3 row 4. Each output byte is therefore the code
        /// byte XOR four table bytes. Running the same key over the output again restores the
        /// original code. pcSecurityCode must hold at least three bytes, or indexing throws; any
        /// extra bytes are ignored. aFields is passed by ref so the writes reach the caller's
        /// variable.
        /// </summary>
        public static void GetAuthenticationKey(AuthKey newAuthData, byte[] pcSecurityCode, ref AuthFields aFields)
        {
            aFields.byt0 = pcSecurityCode[0];
            aFields.byt1 = pcSecurityCode[1];
            aFields.byt2 = pcSecurityCode[2];

            // First of four XOR rounds: the row comes from the high nibble of key byte 0, and each
            // column feeds the output byte of the same index.
            aFields.byt0 = aFields.byt0 = (byte)(aFields.byt0 ^ AuthenticationTables[0, nibHi(newAuthData.byt0), 0]);
            aFields.byt1 = aFields.byt1 = (byte)(aFields.byt1 ^ AuthenticationTables[0, nibHi(newAuthData.byt0), 1]);
            aFields.byt2 = aFields.byt2 = (byte)(aFields.byt2 ^ AuthenticationTables[0, nibHi(newAuthData.byt0), 2]);

            // Second round: the row comes from the low nibble of key byte 0. Because XOR is
            // order-independent, the four rounds could run in any order and give the same result.
            aFields.byt0 = aFields.byt0 = (byte)(aFields.byt0 ^ AuthenticationTables[1, nibLo(newAuthData.byt0), 0]);
            aFields.byt1 = aFields.byt1 = (byte)(aFields.byt1 ^ AuthenticationTables[1, nibLo(newAuthData.byt0), 1]);
            aFields.byt2 = aFields.byt2 = (byte)(aFields.byt2 ^ AuthenticationTables[1, nibLo(newAuthData.byt0), 2]);

            // Third round: the row comes from the high nibble of key byte 1.
            aFields.byt0 = aFields.byt0 = (byte)(aFields.byt0 ^ AuthenticationTables[2, nibHi(newAuthData.byt1), 0]);
            aFields.byt1 = aFields.byt1 = (byte)(aFields.byt1 ^ AuthenticationTables[2, nibHi(newAuthData.byt1), 1]);
            aFields.byt2 = aFields.byt2 = (byte)(aFields.byt2 ^ AuthenticationTables[2, nibHi(newAuthData.byt1), 2]);

            // Fourth round: the row comes from the low nibble of key byte 1; after it, aFields
            // holds the finished authentication bytes.
            aFields.byt0 = aFields.byt0 = (byte)(aFields.byt0 ^ AuthenticationTables[3, nibLo(newAuthData.byt1), 0]);
            aFields.byt1 = aFields.byt1 = (byte)(aFields.byt1 ^ AuthenticationTables[3, nibLo(newAuthData.byt1), 1]);
            aFields.byt2 = aFields.byt2 = (byte)(aFields.byt2 ^ AuthenticationTables[3, nibLo(newAuthData.byt1), 2]);
        }

        /// <summary>
        /// Builds a new 16-byte frame on each call, so callers may change the returned array
        /// freely. A new byte array is already zero-filled, so only byte 0 and byte 2 actually
        /// change the contents; the other assignments spell out the layout.
        /// </summary>
        public static byte[] GetCommandForAttention()
        {
            // Create Command Array Size is 16
            var ClientCmdToSend = new byte[16];

            //------------------------------------------------
            // Command Area Byte 0 to 15
            // Byte#   0    : 0x8A Attention Command
            // Byte#   1    : 0x00 Always 0
            // Byte#   2    : Command Length, 16 for attention and authentication command
            // Byte#   3-14 : All these are 0 for this command
            // Byte#   15   : 0x00 for Attention Command
            //
            ClientCmdToSend[0] = 0x8A;
            ClientCmdToSend[1] = 0x00;     // Always Zero
            ClientCmdToSend[2] = 0x10;     // Attention and Authentication commands length is 16
            ClientCmdToSend[3] = 0x00;
            ClientCmdToSend[4] = 0x00;
            ClientCmdToSend[5] = 0x00;
            ClientCmdToSend[6] = 0x00;
            ClientCmdToSend[7] = 0x00;
            ClientCmdToSend[8] = 0x00;
            ClientCmdToSend[9] = 0x00;
            ClientCmdToSend[10] = 0x00;
            ClientCmdToSend[11] = 0x00;     // Always Zero
            ClientCmdToSend[12] = 0x00;     // Always Zero
            ClientCmdToSend[13] = 0x00;     // Always Zero
            ClientCmdToSend[14] = 0x00;     // Always Zero
            ClientCmdToSend[15] = 0x00;     // Always Zero

            //End Of Command
            //------------------------------------------------------

            return ClientCmdToSend;
        }

        /// <summary>
        /// Uses the same 16-byte layout as the attention frame, with opcode 0x84 in byte 0 and
        /// length 0x10 in byte 2. The three derived authentication bytes go into bytes 5–7 and
        /// every other byte is zero. The fields should come from GetAuthenticationKey after the
        /// table has been set up.
        /// </summary>
        public static byte[] GetCommandForAuthentication(AuthFields authenticationFields)
        {
            //------------------------------------------------
            // Command Area     
            // Byte#  0   1   2   3   4   5   6   7   8   9  10  11  12  13  14  15
            // CMD 0x84  00  10  00  00 apb apb apb  00  00  00  00  00  00  00  00

            // Create Command Array Size is 16
            var ClientCmdToSend = new byte[16];

            // This command is to setup up PC Authrisation fields that are one to three 
            // The command is required for the modem to turn to command mode 
            //
            ClientCmdToSend[0] = 0x84;
            ClientCmdToSend[1] = 0x00;
            ClientCmdToSend[2] = 0x10;     // This command use 16 fields 
            ClientCmdToSend[3] = 0x00;     // The first field 0x00
            ClientCmdToSend[4] = 0x00;     // The second field  0x00 

            // Commands Fields that required for Authenticating the PC 
            ClientCmdToSend[5] = authenticationFields.byt0;  // the Third field 
            ClientCmdToSend[6] = authenticationFields.byt1;  // the fourth field 
            ClientCmdToSend[7] = authenticationFields.byt2;  // the fifth field 

            // Rest of command fields are zeros
            ClientCmdToSend[8] = 0x00;
            ClientCmdToSend[9] = 0x00;
            ClientCmdToSend[10] = 0x00;
            ClientCmdToSend[11] = 0x00;
            ClientCmdToSend[12] = 0x00;
            ClientCmdToSend[13] = 0x00;
            ClientCmdToSend[14] = 0x00;
            ClientCmdToSend[15] = 0x00;

            //End Of Command
            //--------------------------------------------------------
            return ClientCmdToSend;
        }



        /// <summary>
        /// Normalises a loose dotted string before handing it to IPAddress.Parse. An empty string
        /// returns 0.0.0.0. A null string reaches Split and throws NullReferenceException. Missing
        /// or empty parts become "0", so "192.168.1" becomes 192.168.1.0. Parts after the fourth
        /// are dropped, so "1.2.3.4.5" becomes 1.2.3.4. Each part is read as a decimal integer, so
        /// "010" becomes "10". Non-numeric parts throw FormatException from Convert.ToInt32, and
        /// values above 255 make IPAddress.Parse throw.
        /// </summary>
        public static IPAddress ParseIP(string ipstring)
        {
            if (ipstring == "") return IPAddress.Parse("0.0.0.0");
            string value = ipstring;
            var strArr1 = value.Split('.');
            // Resizing pads the array with null entries, which the IsNullOrEmpty checks below turn
            // into "0".
            if (strArr1.Length < 4) Array.Resize(ref strArr1, 4);
            if (!string.IsNullOrEmpty(strArr1[0]))
            {
                // Convert.ToInt32 accepts surrounding whitespace and a sign, and re-printing the
                // number strips leading zeros.
                strArr1[0] = Convert.ToInt32(strArr1[0]).ToString();
            }
            else
            {
                strArr1[0] = "0";
            }
            if (!string.IsNullOrEmpty(strArr1[1]))
            {
                strArr1[1] = Convert.ToInt32(strArr1[1]).ToString();
            }
            else
            {
                strArr1[1] = "0";
            }
            if (!string.IsNullOrEmpty(strArr1[2]))
            {
                strArr1[2] = Convert.ToInt32(strArr1[2]).ToString();
            }
            else
            {
                strArr1[2] = "0";
            }
            if (!string.IsNullOrEmpty(strArr1[3]))
            {
                strArr1[3] = Convert.ToInt32(strArr1[3]).ToString();
            }
            else
            {
                strArr1[3] = "0";
            }
            // Rebuilds exactly four parts, which also discards anything past the fourth dot.
            var ip = strArr1[0] + "." + strArr1[1] + "." + strArr1[2] + "." + strArr1[3];
            return IPAddress.Parse(ip.Replace(" ", ""));
        }
    }
}
