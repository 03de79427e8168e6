/*
 * Builds and parses the byte packets used to configure device gateways, send them firmware and
 * talk to panels behind them. A config read reply goes through DecodeConfigBytes into an
 * SdcConfig. PrepConfigData writes an edited SdcConfig back into a copy of that reply's raw bytes.
 * The command builders wrap a payload as header, data and a two-byte sum, which AppendChecksum
 * fills in, and can then encrypt it. Panel messages are nibble-encoded by CreatePanelMessage, and
 * ProcessStatusMessage and DecodePanelData decode them back into a PanelDevice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VelriRex.Utility.Common;

namespace VelriRex.SDCFinder
{

    /// <summary>
    /// All members are static and no state is shared. Field offsets are fixed positions in the
    /// config buffer, and the decode and encode paths must use the same layout: firmware 0-2,
    /// device IP 3-6, DHCP 7, subnet 8-11, DNS 12-15, baud 16, server port 17-18, mode 19, cloud IP
    /// 20-23, cloud port 24-25, URL 26-65, AES 66, user 67-86, password 87-106, check-in 107-108,
    /// timeout 109-110, reserved 111-125, lockdown IPs from 126.
    /// </summary>
    class ProtocolHelper
    {
        #region ProtocolConstants

        // UDP commands
        internal const byte NLM_CONFIG_READ = 0x20;
        internal const byte NLM_CONFIG_WRITE = 0x21;
        internal const byte NLM_CONFIG_WRITEACK = 0x23;
        internal const byte NLM_FIRM_WRITE = 0x30;
        internal const byte NLM_FIRM_WRITEACK = 0x31;
        internal const byte NLM_FIRM_WRITECOM = 0x32;
        internal const byte NLM_FIRM_WRITECOMACK = 0x33;
        internal const byte NLM_DATA_SEND = 0x06;
        internal const byte NLM_FIRM_REQUEST = 0x24;
        internal const byte NLM_SWITCH_LEGACY = 0x25;
        internal const byte NLM_SWITCH_LEGACYACK = 0x26;

        // First byte of a gateway reply
        internal const byte ACK = 0x15;
        internal const byte NACK = 0x16;
        internal const byte GATEWAY_BUSY = 0x1E;
        /// <summary>
        /// Has the same value, 0x21, as NLM_CONFIG_WRITE.
        /// </summary>
        internal const byte SECURITY_CODE_FAIL = 0x21;
        #endregion ProtocolConstants

        #region Config Commands

        /// <summary>
        /// Returns the config buffer size to send: 126 bytes of fixed fields, plus 4 bytes for each
        /// lockdown panel IP in sdcConfig when the firmware uses the longer layout.
        /// </summary>
        internal static int ConfigLength(string firmwareVer, SdcConfig sdcConfig)
        {
            int len = 126;
            // The longer layout applies from 17.7 onward: a major part above 17, or 17 with a minor
            // part of at least 7, so 17.6 still gets 126 bytes. Each part must parse as a byte, or
            // Convert throws.
            string[] versionParts = firmwareVer.Split('.');
            byte major = Convert.ToByte(versionParts[0]);
            if (major > 17 || (major == 17 && Convert.ToByte(versionParts[1]) >= 7))
            {
                //read count of Lockdownpanel
                int num = sdcConfig.LockdownPanelIPs.Count;
                // For example, firmware "17.7" with 3 lockdown IPs gives 126 + 3 * 4 = 138 bytes.
                len = 126 + num * 4;
            }
            return len;
        }

        /// <summary>
        /// Push NLM read/write config response
        /// </summary>
        internal static SdcConfig DecodeConfigBytes(byte[] inBuff, int NlmFv)
        {
            // If the SdcConfig constructor throws, null is returned. Any later exception stops
            // decoding, and the fields filled so far are returned.
            SdcConfig ncfg = null;
            int offset = 0;
            try
            {
                ncfg = new SdcConfig();
                // The reply has a 12-byte header: length (0-1), an 8-byte MAC (2-9), record type
                // (10) and target (11). The last 2 bytes are left out of rawDataBytes.
                int start = 12;
                int end = 2;
                int count = inBuff.Length - start - end;

                ncfg.rawDataBytes = new byte[count];
                Buffer.BlockCopy(inBuff, start, ncfg.rawDataBytes, 0, ncfg.rawDataBytes.Length);
                byte[] iLen = ReadBytes(inBuff, ref offset, 2);
                // BitConverter reads the length in host byte order, which is little-endian on
                // common platforms.
                Int16 cLen = BitConverter.ToInt16(iLen, 0);

                // Replies shorter than 140 leave every field at its default, though rawDataBytes
                // is already copied.
                if (cLen >= 140)
                {
                    byte[] macAdd = ReadBytes(inBuff, ref offset, 8);
                    ncfg.MacAddress = BitConverter.ToString(macAdd);

                    byte recordType = ReadByte(inBuff, ref offset);
                    byte targetEty = ReadByte(inBuff, ref offset);
                    // Offset is reset because every later field is read from rawDataBytes, not
                    // from inBuff.
                    offset = 0;

                    // Read from Config Buffer
                    byte[] firmVer = ReadBytes(ncfg.rawDataBytes, ref offset, 3);
                    // GetFirmwareVer turns 3 bytes into four dot-separated parts. ConfigLength
                    // later parses the first two of them.
                    ncfg.Firmware = GetFirmwareVer(firmVer);


                    byte[] deviceIp = ReadBytes(ncfg.rawDataBytes, ref offset, 4);
                    ncfg.DeviceIp = GetIpString(deviceIp);

                    ncfg.DhcpIndex = ReadByte(ncfg.rawDataBytes, ref offset);


                    byte[] subNet = ReadBytes(ncfg.rawDataBytes, ref offset, 4);
                    ncfg.SubNetmask = GetIpString(subNet);

                    byte[] dnsGateway = ReadBytes(ncfg.rawDataBytes, ref offset, 4);
                    ncfg.DNSGateway = GetIpString(dnsGateway);

                    ncfg.BadudRateIndex = ReadByte(ncfg.rawDataBytes, ref offset);

                    byte[] servPort = ReadBytes(ncfg.rawDataBytes, ref offset, 2);
                    ncfg.ServerPort = GetShortValue(servPort);

                    ncfg.ModeIndex = ReadByte(ncfg.rawDataBytes, ref offset);

                    byte[] cloudIp = ReadBytes(ncfg.rawDataBytes, ref offset, 4);
                    ncfg.CloudIPAddress = GetIpString(cloudIp);

                    byte[] cloudPort = ReadBytes(ncfg.rawDataBytes, ref offset, 2);
                    ncfg.CloudPort = GetShortValue(cloudPort);

                    byte[] cloudUrl = ReadBytes(ncfg.rawDataBytes, ref offset, 40);
                    ncfg.CloudURL = ByteArrayToStr(cloudUrl);
                    ncfg.AesTypeIndex = ReadByte(ncfg.rawDataBytes, ref offset);
                    // Any AES index above 1 is stored as 0.
                    if (ncfg.AesTypeIndex > 1)
                        ncfg.AesTypeIndex = 0;

                    byte[] panelUser = ReadBytes(ncfg.rawDataBytes, ref offset, 20);
                    ncfg.PanelUser = ByteArrayToStr(panelUser);

                    byte[] panelPasw = ReadBytes(ncfg.rawDataBytes, ref offset, 20);
                    ncfg.PanelPwd = ByteArrayToStr(panelPasw);


                    byte[] cinInterv = ReadBytes(ncfg.rawDataBytes, ref offset, 2);
                    ncfg.CheckinInterval = GetShortValue(cinInterv);

                    byte[] connTo = ReadBytes(ncfg.rawDataBytes, ref offset, 2);
                    ncfg.ConnTimeout = GetShortValue(connTo);

                    // These 15 bytes are skipped so the offset reaches 126, where the lockdown IPs
                    // start.
                    byte[] futureVer = ReadBytes(ncfg.rawDataBytes, ref offset, 15);

                    if (cLen > 140)
                    {
                        ncfg.LockdownPanelIPs.Clear();
                        int upperLimit = 25;
                        // Above 1771, the number of IPs comes from the remaining bytes; otherwise
                        // exactly 25 are read. For example, count 166 gives (166 - 126) / 4 = 10
                        // IPs.
                        if (NlmFv > 1771)
                        {
                            upperLimit = (count - offset) / 4; // The Rest are the Lockdown panel IP's
                        }
                        for (int i = 0; i < upperLimit; i++)
                        {
                            byte[] lkPanel = ReadBytes(ncfg.rawDataBytes, ref offset, 4);
                            ncfg.LockdownPanelIPs.Add(GetIpString(lkPanel));
                        }

                    }
                }
            }
            catch { }
            return ncfg;
        }

        /// <summary>
        /// Prepare command header
        /// </summary>
        internal static byte[] PrepCommandHeader(byte command, byte lanByte, byte[] macAddress, bool panelcmd = false)
        {
            byte[] header = null;
            byte[] cmd = new byte[] { command };
            byte[] lanbyte = new byte[] { lanByte };
            // A panel command with a MAC gives 12 bytes: the command, two zero bytes that
            // AppendData later fills with the length, 8 MAC bytes, then the LAN byte. Only the
            // first 6 MAC bytes are copied, so macAddress needs at least 6 and the last two stay
            // zero. Otherwise the header is just the command and the LAN byte.
            if (macAddress != null & panelcmd)
            {
                byte[] msgType = new byte[2];
                byte[] macAddr = new byte[8];
                Buffer.BlockCopy(macAddress, 0, macAddr, 0, 6);
                header = ConcatByteArrays(cmd, msgType, macAddr, lanbyte);
            }
            else
            {
                header = ConcatByteArrays(cmd, lanbyte);
            }
            return header;
        }

        /// <summary>
        /// Gives 4 bytes: command, LAN byte, and two zero bytes that AppendConfigData overwrites
        /// with the packet length.
        /// </summary>
        internal static byte[] PrepConfigCommandHeader(byte command, byte lanByte)
        {
            byte[] header = null;
            byte[] cmd = new byte[] { command };
            byte[] lanbyte = new byte[] { lanByte };
            header = ConcatByteArrays(cmd, lanbyte, new byte[2]);
            return header;
        }
        internal static byte[] AppendData(byte[] header, byte[] data, bool useEncryption, bool legacy, bool panelcmd = false)
        {
            // pkt holds the random number that is placed in front of the encrypted packet.
            byte[] pkt = null;
            byte[] csum = new byte[2];
            // The two zero bytes at the end reserve room for the checksum, which is written in
            // place.
            byte[] crypt = ConcatByteArrays(header, data, csum);
            // Only panel commands in non-legacy mode get the length written into bytes 1-2, the
            // zeroed slot from PrepCommandHeader. The value is the packet length plus 2.
            if (!legacy & panelcmd)
            {
                byte[] clen = BitConverter.GetBytes((Int16)(crypt.Length + 2));
                crypt[1] = clen[0];
                crypt[2] = clen[1];
            }
            // The checksum is computed before any encryption, over the plaintext packet including
            // the length bytes, so the length must be written first.
            AppendChecksum(ref crypt);

            if (useEncryption)
            {
                CryptoHelper cryptoHelper = CryptoHelper.PopCryptoHelper();
                pkt = cryptoHelper.RandomNumber;// Store Random Number to return
                crypt = cryptoHelper.EncryptData(crypt);
                crypt = ConcatByteArrays(pkt, crypt);
            }
            return crypt;
        }

        internal static byte[] AppendConfigData(byte[] header, byte[] data, bool useEncryption)
        {
            byte[] pkt = null;
            byte[] csum = new byte[2];
            byte[] crypt = ConcatByteArrays(header, data, csum);
            // For example, a 4-byte header, 126 data bytes and 2 checksum bytes give 132, written
            // into bytes 2-3 in host byte order before the checksum is taken.
            byte[] clen = BitConverter.GetBytes((Int16)(crypt.Length));
            crypt[2] = clen[0];
            crypt[3] = clen[1];
            AppendChecksum(ref crypt);

            if (useEncryption)
            {
                CryptoHelper cryptoHelper = CryptoHelper.PopCryptoHelper();
                pkt = cryptoHelper.RandomNumber;// Store Random Number to return
                crypt = cryptoHelper.EncryptData(crypt);
                crypt = ConcatByteArrays(pkt, crypt);
            }
            return crypt;
        }

        internal static byte[] PrepCredentialData(string uid, string pwd)
        {
            // User and password each take a fixed 20-byte, zero-padded slot, matching the config
            // layout at 67 and 87. Each must be at most 20 ASCII bytes; a password longer than
            // that makes BlockCopy throw.
            byte[] creds = new byte[40];
            byte[] userBytes = Encoding.ASCII.GetBytes(uid);
            byte[] pwdBytes = Encoding.ASCII.GetBytes(pwd);
            Buffer.BlockCopy(userBytes, 0, creds, 0, userBytes.Length);
            Buffer.BlockCopy(pwdBytes, 0, creds, 20, pwdBytes.Length);
            return creds;
        }

        #region Config Write

        internal static byte[] PrepConfigData(SdcConfig readCfg, SdcConfig writeCfg, string firmwareVer)
        {
            // The size comes from writeCfg's lockdown count, so the lockdown loop below fits
            // exactly. Starting from readCfg's raw bytes keeps unchanged fields and the reserved
            // bytes as the device sent them.
            byte[] cfgBytes = new byte[ConfigLength(firmwareVer, writeCfg)];
            int copyLen = Math.Min(readCfg.rawDataBytes.Length, cfgBytes.Length);
            Buffer.BlockCopy(readCfg.rawDataBytes, 0, cfgBytes, 0, copyLen);

            //Write DeviceIp
            if (readCfg.DeviceIp != writeCfg.DeviceIp)
                CopyIpToBuff(writeCfg.DeviceIp, cfgBytes, 3);

            //Write DhcpIndex
            if (readCfg.DhcpIndex != writeCfg.DhcpIndex)
                cfgBytes[7] = (byte)writeCfg.DhcpIndex;

            //Write SubNetmask
            if (readCfg.SubNetmask != writeCfg.SubNetmask)
                CopyIpToBuff(writeCfg.SubNetmask, cfgBytes, 8);

            //Write DNSGateway
            if (readCfg.DNSGateway != writeCfg.DNSGateway)
                CopyIpToBuff(writeCfg.DNSGateway, cfgBytes, 12);

            //Write BadudRateIndex
            if (readCfg.BadudRateIndex != writeCfg.BadudRateIndex)
                cfgBytes[16] = (byte)writeCfg.BadudRateIndex;

            //Write ServerPort
            if (readCfg.ServerPort != writeCfg.ServerPort)
            {
                // The bytes are reversed, matching the reversal GetShortValue does when decoding
                // this slot.
                byte[] servP = BitConverter.GetBytes(writeCfg.ServerPort);
                Array.Reverse(servP);
                Buffer.BlockCopy(servP, 0, cfgBytes, 17, 2);
            }

            //Write ModeIndex
            if (readCfg.ModeIndex != writeCfg.ModeIndex)
                cfgBytes[19] = (byte)writeCfg.ModeIndex;

            //Write CloudIPAdress
            if (readCfg.CloudIPAddress != writeCfg.CloudIPAddress)
                CopyIpToBuff(writeCfg.CloudIPAddress, cfgBytes, 20);

            //Write CloudPort
            if (readCfg.CloudPort != writeCfg.CloudPort)
            {
                byte[] cloudP = BitConverter.GetBytes(writeCfg.CloudPort);
                Array.Reverse(cloudP);
                Buffer.BlockCopy(cloudP, 0, cfgBytes, 24, 2);
            }


            //Write CloudUrl
            if (readCfg.CloudURL != writeCfg.CloudURL)
            {
                byte[] cloudUrl = new byte[40];
                // The copy length is the string's character count, which equals its ASCII byte
                // count. The URL must be at most 40 characters, or BlockCopy throws.
                Buffer.BlockCopy(Encoding.ASCII.GetBytes(writeCfg.CloudURL), 0, cloudUrl, 0, writeCfg.CloudURL.Length);
                Buffer.BlockCopy(cloudUrl, 0, cfgBytes, 26, cloudUrl.Length);
            }

            //Write AesTypeIndex
            if (readCfg.AesTypeIndex != writeCfg.AesTypeIndex)
                cfgBytes[66] = (byte)writeCfg.AesTypeIndex;

            //Write User
            if (readCfg.PanelUser != writeCfg.PanelUser)
            {
                byte[] panelUser = new byte[20];
                Buffer.BlockCopy(Encoding.ASCII.GetBytes(writeCfg.PanelUser), 0, panelUser, 0, writeCfg.PanelUser.Length);
                Buffer.BlockCopy(panelUser, 0, cfgBytes, 67, panelUser.Length);
            }

            //Write Password
            if (readCfg.PanelPwd != writeCfg.PanelPwd)
            {
                byte[] panelPass = new byte[20];
                Buffer.BlockCopy(Encoding.ASCII.GetBytes(writeCfg.PanelPwd), 0, panelPass, 0, writeCfg.PanelPwd.Length);
                Buffer.BlockCopy(panelPass, 0, cfgBytes, 87, panelPass.Length);
            }

            //Write CheckinInterval
            if (readCfg.CheckinInterval != writeCfg.CheckinInterval)
            {
                byte[] checkIn = BitConverter.GetBytes(writeCfg.CheckinInterval);
                Array.Reverse(checkIn);
                Buffer.BlockCopy(checkIn, 0, cfgBytes, 107, 2);
            }

            //Write ConnTimeout
            if (readCfg.ConnTimeout != writeCfg.ConnTimeout)
            {
                byte[] connTm = BitConverter.GetBytes(writeCfg.ConnTimeout);
                Array.Reverse(connTm);
                Buffer.BlockCopy(connTm, 0, cfgBytes, 109, 2);
            }

            // Only the longer layout (firmware 17.7 or later, per ConfigLength) has room for
            // lockdown IPs at 126 onward.
            if (cfgBytes.Length > 126)
            {
                // allow for more lockdown panels
                for (int i = 0; i < writeCfg.LockdownPanelIPs.Count; i++)
                { //value to be written
                    string loc = writeCfg.LockdownPanelIPs[i];
                    CopyIpToBuff(loc, cfgBytes, 126 + i * 4);
                }

            }
            return cfgBytes;
        }
        #endregion Config Write

        /// <summary>
        /// Split firmware file into 512 byte chunks, each prefixed with its chunk number
        /// </summary>
        internal static List<byte[]> PrepFirmwareData(string fileName, int chunkSize = 512)
        {
            // A missing file gives null, while an empty file gives an empty list.
            if (!System.IO.File.Exists(fileName))
                return null;

            // Splitting file into 512 byte chunks
            int offSet = 0;
            List<byte[]> packets = new List<byte[]>();
            byte[] data = System.IO.File.ReadAllBytes(fileName);
            // The count rounds up, so a trailing partial chunk is sent zero-padded to full size,
            // e.g. 1300 bytes give 3 chunks.
            Int16 numChunks = (Int16)((data.Length + chunkSize - 1) / chunkSize);

            for (int i = 0; i < numChunks; i++)
            {
                byte[] buffer = new byte[chunkSize];
                Buffer.BlockCopy(data, offSet, buffer, 0, Math.Min(chunkSize, data.Length - offSet));
                offSet += chunkSize;

                // Chunk numbers start at 1 and are written high byte first, so each packet is 2 +
                // chunkSize bytes.
                byte[] chunkNumber = BitConverter.GetBytes((Int16)(i + 1));
                Array.Reverse(chunkNumber);
                byte[] pktLen = ConcatByteArrays(chunkNumber, buffer);
                packets.Add(pktLen);
            }
            return packets;
        }

        /// <summary>
        /// The file starts with a 256-byte header whose bytes 0-1 give the packet length, low byte
        /// first. Every packet is that many bytes, taken from offset 256 and prefixed with 'B' and
        /// 0x02.
        /// </summary>
        internal static List<byte[]> PrepPanelFirmwareData(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
            {
                return null;
            }

            List<byte[]> packets = new List<byte[]>();
            byte[] data = System.IO.File.ReadAllBytes(fileName);
            Int16 packetLength = (Int16)((data[1] << 8) + data[0]);
            Int16 totalPackets = (Int16)((data[3] << 8) + data[2]);
            int kk = 256;
            // The count is rounded down, so trailing bytes shorter than one packet are not sent.
            Int16 numChunks = (Int16)((data.Length - kk) / packetLength);
            for (int i = 0; i < numChunks; i++)
            {
                byte[] buffer = new byte[packetLength + 2];
                Buffer.BlockCopy(data, kk, buffer, 2, packetLength);
                kk += packetLength;
                buffer[0] = (byte)'B';
                buffer[1] = 0x02;
                packets.Add(buffer);
            }
            return packets;
        }
        /// <summary>
        /// Streams the same file format as PrepPanelFirmwareData, but the packet count comes from
        /// header bytes 2-3 rather than from the file size.
        /// </summary>
        internal static List<byte[]> PrepCa4KPanelFirmwareData(string fileName)
        {
            int cp = 0;
            if (!System.IO.File.Exists(fileName))
            {
                return null;
            }

            List<byte[]> packets = new List<byte[]>();
            byte[] data = new byte[4];
            using (System.IO.FileStream fileStream = System.IO.File.OpenRead(fileName))
            {
                fileStream.Read(data, 0, 4);

                Int16 packetLength = (Int16)((data[1] << 8) + data[0]);
                Int16 totalPackets = (Int16)((data[3] << 8) + data[2]);
                fileStream.Seek(256, System.IO.SeekOrigin.Begin);

                int br = 0;

                int bytesRead = 0;
                while (totalPackets > 0)
                {
                    try
                    {
                        data = new byte[packetLength + 2];
                        data[0] = (byte)'B';
                        data[1] = 0x02;
                        if (fileStream != null)
                        {
                            // A short final read leaves the rest of the packet zero-filled, and a
                            // read of 0 bytes ends the list early.
                            bytesRead = fileStream.Read(data, 2, packetLength);
                            if (bytesRead != 0)
                            {
                                cp++;
                            }
                            else
                            {
                                break;
                            }
                        }

                        br++;

                        totalPackets--;
                        packets.Add(data);

                    }
                    catch (System.IO.IOException)
                    {
                    }
                }
            }
            return packets;
        }
        #endregion Config Commands

        #region Utils

        /// <summary>
        /// Decodes a fixed-width, zero-padded field as UTF-8 and cuts it at the first NUL, so an
        /// all-zero field gives an empty string.
        /// </summary>
        private static string ByteArrayToStr(byte[] bVals)
        {
            string str = "";

            str = System.Text.Encoding.UTF8.GetString(bVals);

            var idx = str.IndexOf('\0');
            if (idx >= 0)
                str = str.Substring(0, idx);
            return str;
        }

        private static void CopyIpToBuff(string ipAddres, byte[] destBuff, int destOffset)
        {
            // Parse throws on text that is not an IP address. Only the first 4 address bytes are
            // copied.
            byte[] bAdd = System.Net.IPAddress.Parse(ipAddres).GetAddressBytes();
            Buffer.BlockCopy(bAdd, 0, destBuff, destOffset, 4);
        }

        /// <summary>
        /// Adds 2 bytes of sum(byte[] pkt) to end of byte array
        /// </summary>
        internal static void AppendChecksum(ref byte[] pkt)
        {
            // The sum of every byte but the last two goes into the last two, high byte first; bits
            // above 16 are dropped. For example, bytes 20 01 00 00 become 20 01 00 21. A null
            // array or one of length 2 or less is left unchanged.
            if (pkt != null && pkt.Length > 2)
            {
                int iTemp = 0;
                for (int i = 0; i < pkt.Length - 2; i++)
                    iTemp += pkt[i];

                pkt[pkt.Length - 2] = (byte)(iTemp >> 8 & 0xFF);
                pkt[pkt.Length - 1] = (byte)(iTemp & 0xFF);
            }
        }

        //!!! Comman Funtions
        internal static string GetFirmwareVer(byte[] value)
        {
            return string.Format("{0}.{1}.{2}.{3}", value[0], value[1], (value[2] & 0xF0) >> 4, value[2] & 0x0F);
        }
        internal static UInt16 GetShortValue(byte[] value)
        {
            // This reverses the caller's array in place, then reads it; on a little-endian host
            // the value is read high byte first.
            Array.Reverse(value);
            return BitConverter.ToUInt16(value, 0);
        }

        /// <summary>
        /// Read bytes from source array
        /// </summary>
        internal static byte[] ReadBytes(byte[] source, ref int offset, int count)
        {
            byte[] result = new byte[count];
            // BlockCopy throws if offset + count runs past the source, which is what
            // DecodeConfigBytes catches on short replies.
            Buffer.BlockCopy(source, offset, result, 0, count);
            offset += count;
            return result;
        }
        /// <summary>
        /// Read 1 byte from source byte array
        /// </summary>
        internal static byte ReadByte(byte[] source, ref int offset)
        {
            byte result = source[offset];
            offset += 1;
            return result;
        }

        internal static string GetIpString(byte[] ip)
        {
            // Uses only the first four bytes, in dotted decimal.
            return ip[0] + "." + ip[1] + "." + ip[2] + "." + ip[3];
        }

        /// <summary>
        /// Join arrays of bytes into one
        /// </summary>
        internal static byte[] ConcatByteArrays(params byte[][] arrays)
        {
            // A null element in arrays makes SelectMany throw.
            return arrays.SelectMany(x => x).ToArray();
        }

        #endregion Utils

        #region PanelMessage

        /// <summary>
        /// In ASCII mode, each byte goes out as two characters '0' | nibble, high nibble first,
        /// after a 4-character header of address and host characters. In binary mode, the bytes are
        /// sent unchanged after address, host and size. Both modes end with a one-byte sum of
        /// everything before it, then EotChr. The returned array is cut to the used length.
        /// </summary>
        internal static byte[] CreatePanelMessage(int panelAddr, byte[] data, int length, bool locBinaryMode = false)
        {
            bool pack = true;
            int size;
            byte hostVal = 0;
            byte[] loc_TxBuffer = new byte[2100];
            int j = 0;
            if (!locBinaryMode)
            {
                // For example, panelAddr 0x12 with data {0xAB} gives size 6: bytes 71 32 34 36 3A
                // 3B. Their sum mod 256 is 0x82, encoded as 38 32, then 0A, giving 9 bytes
                // returned.
                size = (length << 1) + 4;
                // Here & binds before |, so the high address nibble is combined with '0' and 0x40.
                // This lifts the first character into the 0x70 range, unlike the data characters
                // in 0x30-0x3F.
                loc_TxBuffer[0] = (byte)(ZenmezoConsts.ChrConst | panelAddr >> 4 & 0xF | 0x40);
                loc_TxBuffer[1] = (byte)(ZenmezoConsts.ChrConst | panelAddr & 0xF);
                loc_TxBuffer[2] = ZenmezoConsts.HostAsci1;
                loc_TxBuffer[3] = ZenmezoConsts.HostAsci2;
                int c = 4;

                for (int i = 0; i < length; i++)
                {
                    if (pack && c < loc_TxBuffer.Length)
                    {
                        loc_TxBuffer[c++] = (byte)(ZenmezoConsts.ChrConst | data[i] >> 4 & 0xF);
                        loc_TxBuffer[c++] = (byte)(ZenmezoConsts.ChrConst | data[i] & 0xF);
                    }
                }
                for (var i = 0; i < size; i++)
                {
                    if (i < loc_TxBuffer.Length)
                    {
                        // hostVal is a byte, so the sum wraps modulo 256.
                        hostVal += loc_TxBuffer[i];
                    }

                }
                if (size < loc_TxBuffer.Length)
                {
                    loc_TxBuffer[size] = (byte)(ZenmezoConsts.ChrConst | hostVal >> 4 & 0xF);
                    loc_TxBuffer[size + 1] = (byte)(ZenmezoConsts.ChrConst | hostVal & 0xF);
                    loc_TxBuffer[size + 2] = ZenmezoConsts.EotChr;
                    loc_TxBuffer[size + 3] = (byte)0;
                }


                // j ends before the 0 written at size + 3, so that byte is not returned.
                j = size + 3;
            }
            else
            {
                // The size byte counts the data plus 2, so the data must fit in one byte. For
                // example, length 2 gives size 4: bytes 0-4 are summed, the sum goes at 5, EotChr
                // at 6, and 7 bytes are returned.
                size = length + 0x02;
                loc_TxBuffer[0] = (byte)panelAddr;
                loc_TxBuffer[1] = ZenmezoConsts.HostAddr;
                loc_TxBuffer[2] = (byte)size;
                for (var i = 0; i < length; i++)
                    loc_TxBuffer[i + 3] = data[i];

                for (var i = 0; i <= size; i++)
                    hostVal += loc_TxBuffer[i];

                loc_TxBuffer[size + 1] = hostVal;
                loc_TxBuffer[size + 2] = ZenmezoConsts.EotChr;
                j = size + 3;
            }
            byte[] tempBuffer = new byte[j];
            Buffer.BlockCopy(loc_TxBuffer, 0, tempBuffer, 0, j);
            return tempBuffer;
        }

        #endregion PanelMessage

        #region DecodePanelStatus
        internal static VelriRex.Utility.Common.PanelDevice ProcessStatusMessage(byte[] locRawBuff, int locTotalRecv)
        {
            byte[] loc_ProcessedData = new byte[512];
            // Each decoded byte comes from two received characters, so the character count is
            // halved.
            locTotalRecv = locTotalRecv >> 1;
            byte csumResult = 0;
            // The loop stops at EotChr, at the end of the raw buffer, or after 512 bytes. Each
            // byte joins the low nibbles of a character pair, the reverse of CreatePanelMessage's
            // ASCII encoding.
            for (int i = 0, bCnt = 0; bCnt < locTotalRecv && bCnt < loc_ProcessedData.Length && i + 1 < locRawBuff.Length; bCnt++)
            {
                if (locRawBuff[i] == ZenmezoConsts.EotChr)
                {
                    break;
                }
                else if (bCnt < locTotalRecv - 1)
                    csumResult += (byte)(locRawBuff[i] + locRawBuff[i + 1]);
                else
                    csumResult -= (byte)(((locRawBuff[i] & 0xF) << 4) | (locRawBuff[i + 1] & 0x0F));

                loc_ProcessedData[bCnt] = (byte)((locRawBuff[i] & 0xF) << 4 | (locRawBuff[i + 1] & 0x0F));

                i += 2;
            }
            return DecodePanelData(loc_ProcessedData);
        }


        /// <summary>
        /// Needs at least 48 bytes, which ProcessStatusMessage's 512-byte buffer always provides.
        /// Most 16-bit fields are stored low byte first, but the alert counts (8-11), expanded
        /// memory (14-15) and PCount (26-27) are read high byte first.
        /// </summary>
        internal static VelriRex.Utility.Common.PanelDevice DecodePanelData(byte[] panelData)
        {
            VelriRex.Utility.Common.PanelDevice deviceInfo = new VelriRex.Utility.Common.PanelDevice();
            deviceInfo.FirmwareVersion = FormatFirmwareVersion(panelData);
            int lanVal = (panelData[4 + 0] << 8) + panelData[3 + 0];
            int cardCntMax = (panelData[6 + 0] << 8) + panelData[5 + 0];
            int cardCnt = panelData[7 + 0];
            int iocfg = (panelData[13] << 8) + panelData[12];
            deviceInfo.Reader01_Status = FormatReaderStatus(panelData[16]);
            deviceInfo.Reader02_Status = FormatReaderStatus(panelData[17]);
            deviceInfo.Reader03_Status = FormatReaderStatus(panelData[18]);
            deviceInfo.Reader04_Status = FormatReaderStatus(panelData[19]);
            deviceInfo.Reader05_Status = FormatReaderStatus(panelData[20]);
            deviceInfo.Reader06_Status = FormatReaderStatus(panelData[21]);
            deviceInfo.Reader07_Status = FormatReaderStatus(panelData[22]);
            deviceInfo.Reader08_Status = FormatReaderStatus(panelData[23]);
            int cardExpect2 = panelData[24];
            int cardCount2 = panelData[25];
            deviceInfo.Status = panelData[31];
            deviceInfo.Config= (byte)(lanVal & 0xFF);
            // The card limit is assembled byte by byte: the low byte from 5, the next from 4
            // (lanVal's high byte), and bits 16-23 from 24 below. For example, bytes 4 = 0x01, 5 =
            // 0x20 and 24 = 0 give 288.
            deviceInfo.MaximumCards = (uint)((cardCntMax & 0xFF) + (lanVal & 0xFF00));
            // Used cards are built the same way from bytes 7 (low), 6 and 25.
            deviceInfo.UsedCards = (uint)(((cardCntMax & 0xFF00)) + cardCnt);
            deviceInfo.MaximumAlerts = (UInt16)((panelData[8] << 8) + panelData[9]);
            deviceInfo.UsedAlerts = (UInt16)((panelData[10] << 8) + panelData[11]);
            deviceInfo.IoConfigured = FormatExpIo((ushort)iocfg);
            deviceInfo.ExpandedMemory = (UInt16)((panelData[14] << 8) + panelData[15]);
            deviceInfo.MaximumCards = (((uint)cardExpect2) << 16) + deviceInfo.MaximumCards;
            deviceInfo.UsedCards = (((uint)cardCount2) << 16) + deviceInfo.UsedCards;
            deviceInfo.PCount = (UInt16)((panelData[26] << 8) + panelData[27]);
            deviceInfo.ScheduleCount = (UInt16)((panelData[33] << 8) + panelData[32]);
            deviceInfo.AccessGroupCount = (UInt16)((panelData[35] << 8) + panelData[34]);
            deviceInfo.AccessGroupLimit = (UInt16)((panelData[37] << 8) + panelData[36]);
            deviceInfo.ActivityLinksLimit = (UInt16)((panelData[39] << 8) + panelData[38]);
            deviceInfo.Reader09_Status = FormatReaderStatus(panelData[40]);
            deviceInfo.Reader10_Status = FormatReaderStatus(panelData[41]);
            deviceInfo.Reader11_Status = FormatReaderStatus(panelData[42]);
            deviceInfo.Reader12_Status = FormatReaderStatus(panelData[43]);
            deviceInfo.Reader13_Status = FormatReaderStatus(panelData[44]);
            deviceInfo.Reader14_Status = FormatReaderStatus(panelData[45]);
            deviceInfo.Reader15_Status = FormatReaderStatus(panelData[46]);
            deviceInfo.Reader16_Status = FormatReaderStatus(panelData[47]);
            
            return deviceInfo;

        }

        internal static string FormatReaderStatus(byte status)
        {
            // The low three bits pick one label, because each later mask that fully matches
            // overwrites earlier ones. For example, low bits 5 match 0x01, 0x04 and 0x05, ending
            // on "Bypass". Higher bits each add a suffix, so 0x23 gives "Held Unlocked (Manual
            // Hold), Lockdown (35)".
            String retVal = "Not Configured / Unknown";
            if ((status & 0x01) == 0x01)
                retVal = "Forced Door";
            if ((status & 0x02) == 0x02)
                retVal = "Free Access";
            if ((status & 0x03) == 0x03)
                retVal = "Held Unlocked (Manual Hold)";
            if ((status & 0x04) == 0x04)
                retVal = "Manual";
            if ((status & 0x05) == 0x05)
                retVal = "Bypass";
            if ((status & 0x06) == 0x06)
                retVal = "Held Unlocked";
            if ((status & 0x07) == 0x07)
                retVal = "Unlocked By Strike";
            if ((status & 0x08) == 0x08)
                retVal += ", Degrade Mode";
            if ((status & 0x10) == 0x10)
                retVal += ", Enabled, No Schedules";
            if ((status & 0x20) == 0x20)
                retVal += ", Lockdown";
            if ((status & 0x40) == 0x40)
                retVal += ", Door Open";
            if ((status & 0x80) == 0x80)
                retVal += ", Disabled";

            retVal = string.Format("{0} ({1})", retVal, status);
            return retVal;
        }
        internal static string FormatExpIo(UInt16 ioconf)
        {
            int cnt = ioconf;
            String retstr = "";
            // Reads four nibbles, lowest first, shown as 1 to 3 or "-". For example, 0x0021 gives
            // " 1  2  -  - ".
            for (int i = 0; i < 4; i++)
            {
                switch (cnt & 0xF)
                {
                    case 1: retstr += " 1 "; break;
                    case 2: retstr += " 2 "; break;
                    case 3: retstr += " 3 "; break;
                    default: retstr += " - "; break;
                }
                cnt = cnt >> 4;
            }
            return retstr;
        }
        internal static string FormatFirmwareVersion(byte[] panelData)
        {
            int lanVal = (panelData[4 + 0] << 8) + panelData[3 + 0];
            // The type comes from byte 3, the same byte DecodePanelData stores as Config.
            byte strVer = (byte)(lanVal & 0xFF);
            string fwver = "";
            // The high nibble selects the name, and only when it is zero does the full value 0-6
            // pick one. Other values fall back to "M" when byte 28 is 1, otherwise "ST". For
            // example, 0x92 with bytes 28-30 = 1, 2, 3 gives "S2 : 010203".
            switch (strVer & 0xF0)
            {
                case 0x00:
                    {
                        switch (strVer)
                        {
                            case 0: fwver = "A4"; break;
                            case 1: fwver = "A8"; break;
                            case 2: fwver = "AT16"; break;
                            case 3: fwver = "AT8"; break;
                            case 4: fwver = "AP8"; break;
                            case 5: fwver = "AP16"; break;
                            case 6: fwver = "SD2"; break;
                            default: fwver = (panelData[28] == 1) ? "M" : "ST"; break;
                        }
                        break;
                    }
                case 0x10: fwver = "M"; break;
                case 0x30: fwver = "U"; break;
                case 0x80: fwver = "S4"; break;
                case 0x90: fwver = "S2"; break;
                case 0xa0: fwver = "S"; break;
                case 0xc0: fwver = "S+4"; break;
                case 0xD0: fwver = "T4"; break;
                case 0xe0: fwver = "S+"; break;
                case 0xf0: fwver = "T"; break;
                default: fwver = (panelData[28] == 1) ? "M" : "ST"; break;
            }
            return fwver + String.Format(" : {0:X2}{1:X2}{2:X2}", panelData[28], panelData[29], panelData[30]);


        }

        #endregion DecodePanelStatus

        #region ZENMEZOHelpersConstants
        /// <summary>
        /// ChrConst | nibble maps 0-15 onto the characters 0x30-0x3F, which both the panel message
        /// encoder and decoder rely on. EotChr ends a message in both directions.
        /// </summary>
        public static class ZenmezoConsts
        {
            public const int CrdSize = 10; //card length
            public const byte ChrConst = (byte)'0'; //48; //'0';
            public const byte EotChr = (byte)'\n'; //'\n';
            public const byte HostAddr = (byte)'F'; //70; //'F';
            public const byte HostAsci1 = (byte)'4'; //52;//'4';
            public const byte HostAsci2 = (byte)'6'; //54;//'6';
        }
        #endregion ZENMEZOHelpersConstants
    }
}
