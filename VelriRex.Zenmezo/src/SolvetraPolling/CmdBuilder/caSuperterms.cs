/*
 * Builds the byte packets sent to one family of controller panels, filling each from DataRow
 * columns, system-wide settings and a few constants. On success, every Format method writes a
 * command byte at pkt[0], lays out fixed fields after it and returns how many bytes it used. The
 * Format methods with a try block report unexpected failures through errorFunc and the static Log
 * and return 0 rather than throwing; FormatFirmware also returns -1 or -2 for some failures. The
 * panel type stored by FirmwareInitialize is shared state: it picks the firmware image and also
 * changes layouts in FormatInputs and FormatAlps. FormatFirmware is a state machine across
 * repeated calls, keeping its progress in caState, _fs, _size and _count; FormatAlps removes the
 * rows it consumes, and the table overload of FormatBadges moves rowIndex on, so repeated calls
 * walk through the data.
 */
using VelriRex.Languages;
using System;
using System.Data;
using System.Reflection;

namespace VelriRex.Zenmezo.SolvetraPolling.CmdBuilder
{
    public class caSuperterms : caCommandBuilder
    {
        /// <summary>
        /// One logger is shared by all instances, and every use of it is guarded by a null check.
        /// </summary>
        private static VelriRex.Logging.ILog Log = VelriRex.Logging.Logger.GetLogger<caSuperterms>();

        /// <summary>
        /// The callback receives a localized message followed by the exception text. It may be
        /// null, because each handler tests it before calling.
        /// </summary>
        public caSuperterms(LogError func)
        {
            errorFunc = func;
        }

        /// <summary>
        /// Returns 9 bytes: month, day and year in bytes 1–3, a day code in byte 4, hour, minute
        /// and second in bytes 5–7, and the plain weekday in byte 8. Every field comes from the
        /// shifted time, so a clock at 23:59:59 is sent as 00:00:01 with the day, month and weekday
        /// following the rollover.
        /// </summary>
        public override int FormatClock(ref byte[] pkt, DateTime dt, int pnlno)
        {
            //push clock ahead to account for the time the panel takes to process
            dt = dt.AddSeconds(2.0);
            pkt[0] = 24;
            pkt[1] = (byte)dt.Month;
            pkt[2] = (byte)dt.Day;
            // Only the year modulo 2000 is sent, and the byte cast keeps just its low eight bits.
            pkt[3] = (byte)(dt.Year % 2000);
            pkt[4] = (byte)dt.DayOfWeek;
            if (pkt[4] == 0)
            {
                //panel days go from Mon = 1 to Sun = 7
                pkt[4] = 7;
            }
            // Byte 8 is copied before the holiday override, so it keeps the weekday 1–7, while
            // byte 4 becomes 8 when IsHoliday reports a holiday for this panel number.
            pkt[8] = pkt[4];
            if (Miscellaneous.Utils.IsHoliday(dt, pnlno))
                pkt[4] = 8;

            pkt[5] = (byte)dt.Hour;
            pkt[6] = (byte)dt.Minute;
            pkt[7] = (byte)dt.Second;

            return 9;
        }

        public override int FormatPollingOn(ref byte[] pkt)
        {
            // A fixed two-byte packet: the command byte and a zero parameter.
            pkt[0] = 3;
            pkt[1] = 0;
            return 2;
        }

        /// <summary>
        /// Packs the category into the low five bits and the condition into the top three bits of
        /// byte 1, then sends the value as two big-endian bytes. Example: cat 33, condition 2 and
        /// value 0x1234 give 0x41 (33 &amp; 0x1F = 1, plus 2 &lt;&lt; 5 = 0x40), then 0x12 and
        /// 0x34. The byte casts drop condition bits above bit 2 and value bits above bit 15.
        /// </summary>
        public override int FormatCategoryValue(ref byte[] pkt, int cat, int value, int condition)
        {
            pkt[0] = 70;
            pkt[1] = (byte)((cat & 0x1F) | (condition << 5));
            pkt[2] = (byte)(value >> 8);
            pkt[3] = (byte)(value);
            return 4;
        }

        /// <summary>
        /// Each argument is cut to its low byte, and no range check is made.
        /// </summary>
        public override int FormatTELRATIXArmDisarm(ref byte[] pkt, int rdr, int arm, int areas)
        {
            pkt[0] = 0x19;
            pkt[1] = (byte)rdr;
            pkt[2] = (byte)arm;
            pkt[3] = (byte)areas;
            return 4;
        }

        /// <summary>
        /// Sends the current CatEnable setting as a big-endian 16-bit word followed by two zero
        /// bytes. It takes no row, so it reflects the global setting at the moment of the call.
        /// </summary>
        public override int FormatThreatLevel(ref byte[] pkt)
        {
            pkt[0] = 4;
            pkt[1] = (byte)(Miscellaneous.SystemSettings.CatEnable >> 8);
            pkt[2] = (byte)(Miscellaneous.SystemSettings.CatEnable);
            pkt[3] = 0;
            pkt[4] = 0;
            return 5;
        }

        /// <summary>
        /// Must run before a transfer. Resetting caState to 0 makes the next FormatFirmware call
        /// open the image for the panel type stored here.
        /// </summary>
        public override void FirmwareInitialize(int pnltype, int rawtype)
        {
            caState = 0;
            _rawType = rawtype;
            _panelType = pnltype;
        }

        /// <summary>
        /// Called repeatedly, and each call produces one packet. A state of 0 restarts by reopening
        /// the file, a negative state aborts, and a positive state continues from caState. With
        /// caState 0 it sends the start packet. With caState 1 it sends one data block per call
        /// until _count reaches 0, then sends the end packet. After that, each call returns 0 until
        /// a restart. Returns -1 when the panel type has no image or the file is absent, and -2
        /// when opening or reading raises an IOException.
        /// </summary>
        public override int FormatFirmware(ref byte[] pkt, int state)
        {
            int ret;
            try
            {
                // Set first so the abort packet also carries the command byte. The header read
                // below overwrites this byte, so it is set again afterwards.
                pkt[0] = 66;

                if(state == 0)
                    caState = 0;
                else if (state < 0)
                {
                    // An abort while a file is open closes the file and sends end subcode 3. If
                    // nothing is open, there is nothing to send, so 0 is returned.
                    if(_fs != null)
                    {
                        _fs.Dispose();
                        _fs = null;
                        pkt[1] = 3;
                        ret = 2;
                    }
                    else
                        ret = 0;
                    return ret;
                }
                switch(caState)
                {
                    case 0:
                    {
                        // The image path joins the executing assembly's directory, by plain
                        // concatenation, with a name that starts with a backslash, so the images
                        // sit in a Firmware folder beside the assembly.
                        string dirPath = System.IO.Path.GetFullPath(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                        // Panel types 4, 5 and 6 share one image. A type not listed returns -1 and
                        // leaves caState at 0, so the next positive call tries again.
                        switch (this._panelType)
                        {
                            case 2:
                                _fileName = "\\Firmware\\Super2.img";
                                break;
                            case 3:
                                _fileName = "\\Firmware\\Smart2.img";
                                break;
                            case 4:
                            case 5:
                            case 6:
                                _fileName = "\\Firmware\\Accel.img";
                                break;
                            case 7:
                                _fileName = "\\Firmware\\CICP2100.img";
                                break;
                            case 8:
                                _fileName = "\\Firmware\\CICP2100CL.img";
                                break;
                            default:
                                return (-1);
                        }
                        _fileName = dirPath + _fileName;
                        if(!System.IO.File.Exists(_fileName))
                            return -1;
                        try
                        {
                            // A stream left open by an unfinished transfer is closed before the
                            // image is reopened.
                            if (_fs != null)
                                _fs.Dispose();
                            _fs = System.IO.File.OpenRead(_fileName);
                            // The first four bytes of the image hold a little-endian block size
                            // and block count; pkt is used as scratch space to read them. Example:
                            // header bytes 00 01 20 00 give _size 256 and _count 32, so the
                            // transfer sends 32 data packets of 258 bytes each.
                            _fs.Read(pkt, 0, 4);
                            _size = (short)((pkt[1] << 8) + pkt[0]);
                            _count = (short)((pkt[3] << 8) + pkt[2]);
                            pkt[0] = 66;
                        }
                        catch (System.IO.IOException e)
                        {
                            if (_fs != null)
                            {
                                _fs.Dispose();
                            }
                            if (errorFunc != null)
                                errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrFirmware")} case 0 {e}");
                            return -2;
                        }

                        // Block data starts at offset 256, so the bytes between the 4-byte header
                        // and that offset are skipped.
                        if (_fs != null)
                            _fs.Seek(256, System.IO.SeekOrigin.Begin);

                        // The start packet is subcode 1 with length 2. Setting caState to 1 makes
                        // the following calls send data blocks.
                        pkt[1] = 1;
                        caState = 1;
                        return 2;
                    }
                    case 1:
                    {
                        // Each data packet is subcode 2 followed by _size image bytes starting at
                        // pkt[2], so pkt must hold at least _size + 2 bytes.
                        if(_count > 0)
                        {
                            try
                            {
                                pkt[1] = 2;
                                if (_fs != null)
                                    _fs.Read(pkt, 2, _size);
                                // PaketCount exposes how many blocks remain after this one, and it
                                // reaches 0 with the last data packet.
                                _count--;
                                PaketCount = (int)_count;
                                return _size + 2;
                            }
                            catch (System.IO.IOException e)
                            {
                                if (_fs != null)
                                    _fs.Dispose();
                                if (errorFunc != null)
                                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrFirmware")} case 1 {e}");

                                return -2;
                            }

                        }
                        // Reached on the first call after the last block. The file is closed and
                        // end subcode 3 is sent once; caState 2 then falls to the default branch
                        // on later calls.
                        if (_fs != null)
                            _fs.Dispose();
                        _fs = null;

                        pkt[1] = 3;
                        caState = 2;
                        return 2;
                    }
                    default:
                        return 0;
                }
            }
            catch (Exception e)
            {
                // Any other exception, such as pkt being too short for a block, is reported and
                // turned into 0. That is the same value as "nothing to send".
                if (errorFunc != null)
                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrFirmware")}{e}");
                if (Log != null)
                    Log.ErrorFormat("FormatFirmware() Error: {0}", e);
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Builds the 15-byte initialization packet from the panel row and global settings. The
        /// (int) and (bool) casts need each column to hold exactly that type, so a DBNull or other
        /// type throws, and the handler reports it and returns 0.
        /// </summary>
        public override int FormatIni(ref byte[] pkt, DataRow Row)
        {
            int l, ret;
            try
            {
                pkt[0] = 37;
                // BadgeLen is ORed with 0x60, so bits 5 and 6 are set whatever the badge length
                // is.
                pkt[1] = (byte)(Miscellaneous.SystemSettings.BadgeLen | 0x60);
                l = (int)Row["XactSize"];       //transactions
                pkt[2] = (byte)(l >> 8);
                pkt[3] = (byte)(l);
                // The low two bits of byte 4 hold the PIV mode: No is 0, Yes is 1 and anything
                // else is 2. KeypadOption is then added above those bits. Example: PIV Yes with
                // KeypadOption 3 gives 1 + (3 << 2) = 13.
                switch (Miscellaneous.SystemSettings.UsePIV)
                {
                    case CardAccess.Enums.PIV.No:
                        pkt[4] = 0;
                        break;
                    case CardAccess.Enums.PIV.Yes:
                        pkt[4] = 1;
                        break;
                    default:
                        pkt[4] = 2;
                        break;
                }
                pkt[4] += (byte)(Miscellaneous.SystemSettings.KeypadOption << 2);
                // EnableAperio fills bit 0 and OSDPReaderClock is shifted into bit 1, with both
                // ORed in unmasked beyond the final byte cast. Example: both set to 1 give 0x03.
                l = Telratix.Common.MiscUtils.CheckIntNull("EnableAperio", Row);
                pkt[5] = (byte)(l & 0xFF);
                l = Telratix.Common.MiscUtils.CheckIntNull("OSDPReaderClock", Row);
                pkt[5] |= (byte)((l << 1) & 0xFF);
                // RemoteDevice is tested last, and its value 0xF9 already contains the 0x10 bit
                // that Elevators adds. A remote-device row therefore sends 0xF9 whatever Elevators
                // holds; otherwise the byte is 0xE1, or 0xF1 with Elevators.
                pkt[6] = 0xE1;
                if ((bool)Row["Elevators"])
                    pkt[6] = 0xF1;
                if ((bool)Row["RemoteDevice"])
                    pkt[6] = 0xF9;

                // AGSize, MaxAlp and MaxEvt each go out as big-endian 16-bit values, so only their
                // low 16 bits reach the panel.
                l = (int)Row["AGSize"];
                pkt[7] = (byte)(l >> 8);
                pkt[8] = (byte)(l);
                
                l = (int)Row["MaxAlp"];
                pkt[9] = (byte)(l >> 8);
                pkt[10] = (byte)(l);
                
                l = (int)Row["MaxEvt"];
                pkt[11] = (byte)(l >> 8);
                pkt[12] = (byte)l;
                
                // FormatBadges uses this same AccGrpCount setting to decide how many access groups
                // each badge packet keeps.
                pkt[13] = (byte)Miscellaneous.SystemSettings.AccGrpCount;

                l = (int)Row["DefaultCalendar"];
                pkt[14] = (byte)l;                
                
                ret = 15;
            }

            catch (Exception e)
            {
                if (errorFunc != null)
                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrINI")}{e}");
                if (Log != null)
                    Log.ErrorFormat("FormatIni() Error: {0}", e);
                ret = 0;
            }
            return ret;
        }

        public override int FormatVersion(ref byte[] pkt)
        {
            pkt[0] = 17;
            pkt[1] = 1;
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte holiday entry: month, day, start hour and minute, end hour and minute,
        /// and calendar number. Convert.ToByte throws on DBNull or on values outside 0–255, and the
        /// handler turns that into 0.
        /// </summary>
        public override int FormatHolidays(ref byte[] pkt, DataRow Row)
        {
            try
            {
                pkt[0] = 12;
                // The (DateTime) cast requires sDate to be non-null. Only the month and day are
                // sent, so the entry carries no year.
                DateTime dt = (DateTime)Row["sDate"];
                pkt[1] = (byte)dt.Month;
                pkt[2] = (byte)dt.Day;
                if (pkt[2] == 0)
                    pkt[2] = 7;
                pkt[3] = Convert.ToByte(Row["FrHr"]);
                pkt[4] = Convert.ToByte(Row["FrMin"]);
                pkt[5] = Convert.ToByte(Row["EndHr"]);
                pkt[6] = Convert.ToByte(Row["EndMin"]);
                //an end time of 00:00 is sent to the panel as 24:00
                if ((pkt[5] == pkt[6]) && (pkt[6] == 0))
                    pkt[5] = 24;
                pkt[7] = Convert.ToByte(Row["CalendarNo"]);
                return 8;
            }

            catch (Exception e)
            {
                if (errorFunc != null)
                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrHoliday")}{e}");
                if (Log != null)
                    Log.ErrorFormat("FormatHolidays() Error: {0}", e);
                return 0;
            }
        }

        /// <summary>
        /// Sends the access group number as a big-endian word and two zero bytes, then one
        /// time-zone byte per slot, with a null column sent as 0. With dummy false the packet stops
        /// after Tz1–Tz8 at 13 bytes; with dummy true, Tz9–Tz16 follow and the length is 21.
        /// </summary>
        public override int FormatAccessGroups(ref byte[] pkt, DataRow Row, int rdr, bool dummy)
        {
            int i;

            try
            {
                pkt[0] = 86;
                i = (int)Row["AgNo"]; 
                pkt[1] = (byte)(i >> 8);
                pkt[2] = (byte)i;
                pkt[3] = 0; // padding
                pkt[4] = 0;
                pkt[5] = Row.IsNull("Tz1") ? (byte)0 : Convert.ToByte(Row["Tz1"]);
                pkt[6] = Row.IsNull("Tz2") ? (byte)0 : Convert.ToByte(Row["Tz2"]);
                pkt[7] = Row.IsNull("Tz3") ? (byte)0 : Convert.ToByte(Row["Tz3"]);
                pkt[8] = Row.IsNull("Tz4") ? (byte)0 : Convert.ToByte(Row["Tz4"]);
                pkt[9] = Row.IsNull("Tz5") ? (byte)0 : Convert.ToByte(Row["Tz5"]);
                pkt[10] = Row.IsNull("Tz6") ? (byte)0 : Convert.ToByte(Row["Tz6"]);
                pkt[11] = Row.IsNull("Tz7") ? (byte)0 : Convert.ToByte(Row["Tz7"]);
                pkt[12] = Row.IsNull("Tz8") ? (byte)0 : Convert.ToByte(Row["Tz8"]);
                if (dummy)
                {
                    pkt[13] = Row.IsNull("Tz9") ? (byte)0 : Convert.ToByte(Row["Tz9"]);
                    pkt[14] = Row.IsNull("Tz10") ? (byte)0 : Convert.ToByte(Row["Tz10"]);
                    pkt[15] = Row.IsNull("Tz11") ? (byte)0 : Convert.ToByte(Row["Tz11"]);
                    pkt[16] = Row.IsNull("Tz12") ? (byte)0 : Convert.ToByte(Row["Tz12"]);
                    pkt[17] = Row.IsNull("Tz13") ? (byte)0 : Convert.ToByte(Row["Tz13"]);
                    pkt[18] = Row.IsNull("Tz14") ? (byte)0 : Convert.ToByte(Row["Tz14"]);
                    pkt[19] = Row.IsNull("Tz15") ? (byte)0 : Convert.ToByte(Row["Tz15"]);
                    pkt[20] = Row.IsNull("Tz16") ? (byte)0 : Convert.ToByte(Row["Tz16"]);
                }
                return dummy ? 21 : 13;
            }
            catch (Exception e)
            {
                if (errorFunc != null)
                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrAccGrp")}{e}");
                if (Log != null)
                    Log.ErrorFormat("FormatAccessGroups() Error: {0}", e);
                return 0;
            }
        }

        /// <summary>
        /// Builds the 15-byte input configuration packet. The direct (bool) casts require those
        /// columns to be non-null. FireCutout, CatCode, CatSchedule and Categories are tested with
        /// IsNull, and a null in any of them is treated as false or 0.
        /// </summary>
        public override int FormatInputs(ref byte[] pkt, DataRow Row)
        {
            bool yes;
            int l;
            int ret;

            try
            {
                pkt[0] = 59;
                pkt[1] = Convert.ToByte(Row["InpNo"]);
                // Byte 2 packs Enabled in bit 0, NormOpen in bit 1, AbnormDial in bit 2 and
                // NormDial in bit 3, and the high nibble is always set. Example: an enabled input
                // with only NormDial gives 0x01 | 0x08 | 0xF0 = 0xF9.
                yes = (bool)Row["Enabled"];
                pkt[2] = yes ? (byte)1 : (byte)0;
                yes = (bool)Row["NormOpen"];
                if (yes)
                    pkt[2] |= 2;
                yes = (bool)Row["AbnormDial"];
                if (yes)
                    pkt[2] |= 4;
                yes = (bool)Row["NormDial"];
                if (yes)
                    pkt[2] |= 8;
                pkt[2] |= 0xF0;
                pkt[3] = Convert.ToByte(Row["InpTz"]);
                pkt[4] = 0;
                pkt[5] = Convert.ToByte(Row["InpDelay"]);
                pkt[6] = Convert.ToByte(Row["InpReset"]);

                // Byte 7 packs ConRelay in bit 0, Supervised in bit 1, NoXact in bit 2 and
                // FireCutout in bit 4, leaving bit 3 clear.
                yes = (bool)Row["ConRelay"]; 
                pkt[7] = yes ? (byte)1 : (byte)0;
                yes = (bool)Row["Supervised"];
                if (yes)
                    pkt[7] |= 2;
                yes = (bool)Row["NoXact"];
                if (yes)
                    pkt[7] |= 4;
                yes = !Row.IsNull("FireCutout") ? (bool)Row["FireCutout"] : false;
                pkt[7] |= (yes ? (byte)0x10 : (byte)0);
                pkt[8] = Convert.ToByte(Row["AlertLimit"]);
                pkt[9] = Convert.ToByte(Row["LimitSchedule"]);

                // The category reader is sent only when CatCode is positive. Otherwise byte 10 is
                // 0 even if CatReader holds a value, and a null CatReader also gives 0.
                l = Row.IsNull("CatCode") ? 0 : Convert.ToInt32(Row["CatCode"]);
                pkt[10] = l > 0 ? Convert.ToByte(Row["CatReader"] == DBNull.Value ? 0 : Row["CatReader"]) : (byte)0;
                pkt[11] = (byte)l;
                pkt[12] = Row.IsNull("CatSchedule") ? (byte)0 : Convert.ToByte(Row["CatSchedule"]);
                l = Row.IsNull("Categories") ? 0 : Convert.ToInt32(Row["Categories"]);

                // The byte order of Categories depends on the stored panel type: types 2 and 3 get
                // the high byte first, and all other types get the low byte first. Example: 0x0102
                // goes out as 01 02 for type 2 and as 02 01 for type 4.
                if (_panelType == 2 || _panelType == 3)
                {
                    pkt[13] = (byte)(l >> 8);
                    pkt[14] = (byte)(l & 0xff);
                }                               
                else
                {
                    pkt[13] = (byte)(l & 0xff);
                    pkt[14] = (byte)(l >> 8);
                }
                
                ret = 15;
            }

            catch (Exception e)
            {
                if (errorFunc != null)
                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrInput")}{e}");
                if (Log != null)
                    Log.ErrorFormat("FormatInputs() Error: {0}", e);
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Builds one packet for a single program number from the rows at the front of Rows, which
        /// must be grouped by ProgNo. Each handled row is removed from the collection, so the next
        /// call starts at the following program. If a row throws midway, the rows already removed
        /// stay removed. An empty collection throws at Rows[0], and the method returns 0.
        /// </summary>
        public override int FormatAlps(ref byte[] pkt, DataRowCollection Rows)
        {
            int i, pnlno, ret;
            int RlyCount, ReaderCount, InputCount, CatCount;

            try
            {
                pnlno = (int)Rows[0]["ProgNo"];
                pkt[0] = 72;
                pkt[1] = (byte)(pnlno >> 8);
                pkt[2] = (byte)pnlno;
                // Bytes 3–59 are cleared so unused slots go out as 0. Relays fill from byte 3,
                // readers from byte 19, inputs from byte 27, and categories from byte 43, or from
                // byte 51 on panel type 5.
                for (i = 0; i < 57; i++)
                {
                    pkt[3 + i] = 0;
                }

                i = 0;
                RlyCount = 0;
                ReaderCount = 16;
                InputCount = 24;
                CatCount = 40;
                if (_panelType == 5)
                    CatCount = 48;

                // Each row is classified by the first of RelNo, RdrNo, InpNo and CatNo that is
                // positive. A row with none of them set is removed without writing anything.
                while ((Rows.Count > 0) && ((int)Rows[0]["ProgNo"] == pnlno))
                {
                    // A relay byte holds RelNo - 1 in its low bits and a remapped control code in
                    // bits 6–7. Control 0 stays 0, 1 becomes 3, 2 stays 2, 3 becomes 1, and
                    // anything else becomes 0. Example: RelNo 5 with Control 1 gives 4 | (3 << 6)
                    // = 0xC4.
                    if (Convert.ToByte(Rows[0]["RelNo"]) > 0)
                    {
                        pkt[3 + RlyCount] = (byte)((int)Rows[0]["RelNo"] - 1);
                        int control;
                        switch (Convert.ToInt32(Rows[0]["Control"]))
                        {
                            case 0:
                                control = 0;
                                break;
                            case 1:
                                control = 3;
                                break;
                            case 2:
                                control = 2;
                                break;
                            case 3:
                                control = 1;
                                break;
                            default:
                                control = 0;
                                break;
                        }
                        pkt[3 + RlyCount] |= (byte)(Convert.ToByte(control) << 6);
                        RlyCount++;
                    }
                    else if (Convert.ToByte(Rows[0]["RdrNo"]) > 0)
                    {
                        // A reader byte holds RdrNo - 1, with Control shifted up from bit 3 and
                        // not remapped.
                        pkt[3 + ReaderCount] = (byte)((int)Rows[0]["RdrNo"] - 1);
                        pkt[3 + ReaderCount] |= (byte)((Convert.ToByte(Rows[0]["Control"])) << 3);
                        ReaderCount++;
                    }
                    else if (Convert.ToByte(Rows[0]["InpNo"]) > 0)
                    {
                        // An input byte holds InpNo - 1, with the control code in bits 6–7. Codes
                        // 1, 2 and 3 are kept, and any other value, including 0, becomes 1.
                        pkt[3 + InputCount] = (byte)((int)Rows[0]["InpNo"] - 1);
                        int control = 0;
                        switch (Convert.ToInt32(Rows[0]["Control"]))
                        {
                            case 1:     //silent
                                control = 1;
                                break;
                            case 2:     //audible
                                control = 2;
                                break;
                            case 3:     //audio & visual
                                control = 3;
                                break;
                            default:
                                control = 1;
                                break;
                        }

                        pkt[3 + InputCount] |= (byte)(Convert.ToByte(control) << 6);
                        InputCount++;
                    }
                    else if (Convert.ToByte(Rows[0]["CatNo"]) > 0)
                    {
                        // Only the first category row writes CatReader into the first category
                        // slot and moves the counter past it; later rows fill the following slots
                        // in turn. Example on a panel other than type 5: a first row with
                        // CatReader 2, CatNo 7 and Control 1 sets byte 43 to 2 and byte 44 to 7 |
                        // 0x40 = 0x47, and the next category lands in byte 45.
                        if ((_panelType != 5) && (CatCount == 40) ||
                            (_panelType == 5) && (CatCount == 48))
                            pkt[3 + CatCount++] = (Rows[0].IsNull("CatReader") ? (byte)0 : Convert.ToByte(Rows[0]["CatReader"]));
                        pkt[3 + CatCount] = Convert.ToByte(Rows[0]["CatNo"]);
                        pkt[3 + CatCount] |= (byte)((Convert.ToByte(Rows[0]["Control"])) << 6);
                        CatCount++;
                    }
                    // Removing the handled row makes Rows[0] the next row. That is how the loop
                    // advances, and how it stops at the first row of another program.
                    Rows.Remove(Rows[0]);
                }
                ret = 56;
            }

            catch (Exception e)
            {
                if (errorFunc != null)
                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrAlp")}{e}");
                if (Log != null)
                    Log.ErrorFormat("FormatAlps() Error: {0}", e);
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Builds the 11-byte event packet. A null Device sends 0 and forces the undo flag to 0
        /// without reading UnDo; when Device is set, UnDo must be non-null. ProgNo and UnDoProgNo
        /// go out big-endian, and a null UnDoProgNo is sent as 0.
        /// </summary>
        public override int FormatAlpEvents(ref byte[] pkt, DataRow Row)
        {
            try
            {
                pkt[0] = 73;
                pkt[1] = Convert.ToByte(Row["EventCode"]);
                int l = Row.IsNull("Device") ? 0 : (int)Row["Device"];
                pkt[2] = (byte)(l >> 8);
                pkt[3] = (byte)l;
                pkt[4] = Row.IsNull("Category") ? (byte)0 : Convert.ToByte(Row["Category"]);
                bool undo = Row.IsNull("Device") ? false : (bool)Row["UnDo"];
                pkt[5] = undo ? (byte)1 : (byte)0;
                l = (int)Row["ProgNo"];
                pkt[6] = (byte)(l >> 8);
                pkt[7] = (byte)(l);
                pkt[8] = Convert.ToByte(Row["Schedule"]);
                l = Row.IsNull("UnDoProgNo") ? 0 : (int)Row["UnDoProgNo"];
                pkt[9] = (byte)(l >> 8);
                pkt[10] = (byte)(l);
                return 11;
            }

            catch (Exception e)
            {
                if (errorFunc != null)
                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrAlpEvent")}{e}");
                if (Log != null)
                    Log.ErrorFormat("FormatAlpEvents() Error: {0}", e);
                return 0;
            }
        }

        /// <summary>
        /// Builds the 11-byte category packet: CatNo, then the EventMsg flag in byte 2, then
        /// HiWater and LowWater, each as a big-endian 16-bit value preceded by two zero bytes.
        /// </summary>
        public override int FormatCategories(ref byte[] pkt, DataRow Row)
        {
            bool yes;
            int l;

            try
            {
                pkt[0] = 71;
                pkt[1] = Convert.ToByte(Row["CatNo"]);
                yes = (bool)Row["EventMsg"];
                pkt[2] = yes ? (byte)1 : (byte)0;
                pkt[3] = pkt[4] = 0;
                l = (int)Row["HiWater"];
                pkt[5] = (byte)(l >> 8);
                pkt[6] = (byte)(l);
                pkt[7] = pkt[8] = 0;
                l = (int)Row["LowWater"];
                pkt[9] = (byte)(l >> 8);
                pkt[10] = (byte)(l);

                return 11;
            }

            catch (Exception e)
            {
                if (errorFunc != null)
                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrAlpCategory")}{e}");
                if (Log != null)
                    Log.ErrorFormat("FormatCategories() Error: {0}", e);

                return 0;
            }
        }

        /// <summary>
        /// Builds the 45-byte reader configuration packet. Most columns are read with direct casts
        /// or Convert.ToByte, so a null or out-of-range value throws and the whole packet returns
        /// 0. Only the columns tested with IsNull are allowed to be null.
        /// </summary>
        public override int FormatReaders(ref byte[] pkt, DataRow Row)
        {
            bool yes;
            int l;

            try
            {
                pkt[0] = 58;
                pkt[1] = Convert.ToByte(Row["RdrNo"]);
                // Byte 2 holds Enabled, RptByp, BypUnlock, OpnWait, Keypad and Escort in bits 0–5,
                // and the anti-passback type in bits 6–7.
                yes = (bool)Row["Enabled"];
                pkt[2] = yes ? (byte)1 : (byte)0;
                yes = (bool)Row["RptByp"];
                if (yes)
                    pkt[2] |= 2;
                yes = (bool)Row["BypUnlock"];
                if (yes)
                    pkt[2] |= 4;
                yes = (bool)Row["OpnWait"];
                if (yes)
                    pkt[2] |= 8;
                yes = (bool)Row["Keypad"];
                if (yes)
                    pkt[2] |= 16;
                yes = (bool)Row["Escort"];
                if (yes)
                    pkt[2] |= 32;
                // Only the low two bits of ApbType survive. The mask keeps four bits, but the
                // shift by 6 pushes the upper two out of the byte. Example: ApbType 5 gives 5 << 6
                // = 0x140, which is sent as 0x40.
                int apbType = ((int)Row["ApbType"]) & 0x0F;
                pkt[2] |= (byte)((apbType) << 6);
                pkt[3] = Convert.ToByte(Row["Ctz"]);
                pkt[4] = Convert.ToByte(Row["Cctz"]);
                pkt[5] = Convert.ToByte(Row["Cytz"]);
                pkt[6] = Convert.ToByte(Row["Fatz"]);
                // Values below 0xFFFF are printed in hex and read back as decimal, so their hex
                // digits become decimal digits. Example: 4660 (0x1234) becomes 1234 and is sent as
                // 0x04 0xD2. A hex form containing a letter, such as 0xAB, makes Convert.ToInt32
                // throw, and the packet fails with 0. Values of 0xFFFF or more pass through
                // unchanged, and only their low 16 bits are sent.
                l = (int)Row["Cyph"];
                l = (l >= 0xffff) ? l : Convert.ToInt32(l.ToString("X"));
                pkt[7] = (byte)(l >> 8);
                pkt[8] = (byte)l;
                pkt[9] = Convert.ToByte(Row["Fdd"]);
                pkt[10] = Convert.ToByte(Row["Otl"]);
                pkt[11] = Convert.ToByte(Row["Dst"]);
                pkt[12] = 0xFF;
                pkt[13] = Convert.ToByte(Row["Shunt"]);
                pkt[14] = Convert.ToByte(Row["DegrSchedule"]);
                // Byte 15 starts with TAApbType shifted down by four bits, or 0 when it is null.
                // It then takes ApbOvr in bit 2, TzOvr in bit 3, DoubleReadFA in bit 4, and NoOtl
                // from bit 6 upward.
                pkt[15] = Row.IsNull("TAApbType") ? (byte)0 : (byte)((int)Row["TAApbType"] >> 4);
                yes = (bool)Row["ApbOvr"];
                if (yes)
                    pkt[15] |= 4;
                yes = (bool)Row["TzOvr"];
                if (yes)
                    pkt[15] |= 8;

                yes = Telratix.Common.MiscUtils.CheckBooleanNull("DoubleReadFA", Row);
                if (yes)
                    pkt[15] |= 16;

                pkt[15] |= (byte)((Convert.ToByte(Row["NoOtl"])) << 6);
                pkt[16] = Convert.ToByte(Row["Sensor"]);
                pkt[17] = Convert.ToByte(Row["Bypass"]);
                // Bit 7 of the bypass byte is set when BypCatControl is true; a null counts as
                // false.
                if (Row.IsNull("BypCatControl") ? false : (bool)Row["BypCatControl"])
                    pkt[17] |= 0x80;
                pkt[18] = Convert.ToByte(Row["Strike"]);
                l = (int)Row["DurUse"];
                pkt[19] = (byte)(l >> 8);
                pkt[20] = (byte)(l);
                pkt[21] = 10; /* SiteCode start bit */
                pkt[22] = 0;
                yes = (bool)Row["NoXact"];
                // Byte 23 starts at 0x21, or 0x23 with NoXact. NoDuress then adds bit 3, ExtShunt
                // adds bit 7, a type-1 reader whose ElevServerId is 0 adds bit 6, and a ManRule
                // above 3 adds bit 2. Example: with only NoXact and ExtShunt set, the byte is 0x23
                // | 0x80 = 0xA3.
                pkt[23] = (yes ? (byte)0x23 : (byte)0x21);
                yes = (bool)Row["NoDuress"]; /* disables valid & invalid */
                if (yes)
                    pkt[23] |= 8;

                yes = (bool)Row["ExtShunt"];
                if (yes)
                    pkt[23] |= 128;

                l = (int)Row["Type"];
                if ((l == 1) && (Telratix.Common.MiscUtils.CheckIntNull("ElevServerId", Row) == 0)) //deckhand
                    pkt[23] |= 64;
                
                l = (int)Row["ManRule"];
                if (l > 3) // looped outputs not for normal readers
                    pkt[23] |= 4;

                // Byte 24 packs CRForced through CRTrack into bits 0–6, in the order they are
                // read.
                yes = (bool)Row["CRForced"];
                pkt[24] = yes ? (byte)1 : (byte)0;
                yes = (bool)Row["CROtl"];
                if (yes)
                    pkt[24] |= 0x02;
                yes = (bool)Row["CRDuress"];
                if (yes)
                    pkt[24] |= 0x04;
                yes = (bool)Row["CRVoid"];
                if (yes)
                    pkt[24] |= 0x08;
                yes = (bool)Row["CRApb"];
                if (yes)
                    pkt[24] |= 0x10;
                yes = (bool)Row["CRDenied"];
                if (yes)
                    pkt[24] |= 0x20;
                yes = (bool)Row["CRTrack"];
                if (yes)
                    pkt[24] |= 0x40;

                // Each priority column below 11 switches on its override bits, and a value of 11
                // or more leaves them clear. The bits accumulate across bytes 25–28.
                l = (int)Row["ValidPrior"];
                pkt[25] = (l < 11) ? (byte)0x1F : (byte)0;
                l = (int)Row["DuPrior"];
                if (l < 11)
                    pkt[25] |= 0x20;
                l = (int)Row["TrkPrior"];
                pkt[26] = (l < 11) ? (byte)0x08 : (byte)0;
                l = (int)Row["VPrior"];
                // pkt[27] is assigned in this branch, so ApbPrior has to be ORed in afterwards.
                // With VPrior below 11 the byte is already 0xFF, and ApbPrior changes nothing.
                if(l < 11)
                {
                    pkt[26] |= 0xF0;
                    pkt[27] = 0xFF;
                }
                else
                    pkt[27] = 0;
                l = (int)Row["ApbPrior"];
                if (l < 11)
                    pkt[27] |= 0x10;        //valid overrides apb and void
                l = (int)Row["BypPrior"];
                pkt[28] = (l < 11) ? (byte)0x01 : (byte)0;
                l = (int)Row["FdPrior"];
                if (l < 11)
                    pkt[28] |= 0x02;
                l = (int)Row["FreePrior"];
                if (l < 11)
                    pkt[28] |= 0x18;    //APB and Forced over free
                l = (int)Row["OtlPrior"];
                if (l < 11)
                    pkt[28] |= 0x20;    //OTL overrides FreePass
                // Only the low two bits of ManRule go here. Values above 3 are signalled
                // separately through bit 2 of byte 23.
                pkt[29] = (byte)((int)Row["ManRule"] & 0x03);
                pkt[30] = Convert.ToByte(Row["TagTimeout"]);
                pkt[31] = Convert.ToByte(Row["CatCode"]);
                // CatCode sits in the low bits, CatFilter is shifted to bit 2 and LockCtl to bit
                // 4. Each is ORed in without a mask.
                pkt[31] |= (byte)((int)Row["CatFilter"] << 2);
                pkt[31] |= (byte)((int)Row["LockCtl"] << 4); //pkt[31] bit 5:4
                pkt[32] = 0;
                l = (int)Row["TAType"];
                pkt[33] = (byte)(l >> 8);
                pkt[34] = (byte)l;
                l = Row.IsNull("Categories") ? 0 : (int)Row["Categories"];
                pkt[35] = (byte)(l >> 8);
                pkt[36] = (byte)l;

                // ShuntTime is read and sent only when ExtShunt is true; otherwise byte 37 is 0.
                pkt[37] = ((bool)Row["ExtShunt"]) ? Convert.ToByte(Row["ShuntTime"]) : (byte)0;
                // These bytes go through Convert.ToByte, so a value outside 0–255 throws
                // OverflowException and the whole packet returns 0.
                pkt[38] = Convert.ToByte(Telratix.Common.MiscUtils.CheckIntNull("ApbEntry", Row));
                pkt[39] = Convert.ToByte(Telratix.Common.MiscUtils.CheckIntNull("ApbExit", Row));
                pkt[40] = Convert.ToByte(Telratix.Common.MiscUtils.CheckIntNull("RepeatOtl", Row));
                pkt[41] = Convert.ToByte(Telratix.Common.MiscUtils.CheckIntNull("OtlSchedule", Row));
                pkt[42] = Convert.ToByte(Telratix.Common.MiscUtils.CheckIntNull("CatSchedule", Row));
                pkt[43] = Convert.ToByte(Telratix.Common.MiscUtils.CheckIntNull("TELRATIXAreas", Row));
                pkt[44] = Convert.ToByte(Telratix.Common.MiscUtils.CheckIntNull("AperioAddr", Row));

                return 45;
            }

            catch (Exception e)
            {
                if (errorFunc != null)
                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrAlpReader")}{e}");
                if (Log != null)
                    Log.ErrorFormat("FormatReaders() Error: {0}", e);

                return 0;
            }
        }

        /// <summary>
        /// Builds one badge packet, with every field after the badge number placed relative to i.
        /// The access groups beyond AGroup2 are trimmed to the configured count. The returned
        /// length depends on the PIV setting, although the fields up to OrgAssoc are written in
        /// every mode.
        /// </summary>
        public int FormatBadges(ref byte[] pkt, DataRow Row)
        {
            long l64;
            int i;
            bool yes;
            int l, ret;

            try
            {
                pkt[0] = 64;
                l64 = Telratix.Common.MiscUtils.CheckInt64Null("Badge", Row);
                // Every later offset is relative to the index this call returns, so a change in
                // the length of the badge field moves the rest of the packet with it.
                i = Miscellaneous.Utils.LongToBcd(0, l64, ref pkt, 1);

                // The flag byte holds Escort in bit 0, MApbExempt in bit 2, VehicleTag in bit 4,
                // Resident in bit 5 and ApbSet in bits 6–7. ApbSet is read with a direct (int)
                // cast, so a null there fails the packet.
                yes = Telratix.Common.MiscUtils.CheckBooleanNull("Escort", Row);
                pkt[i + 1] = yes ? (byte)1 : (byte)0;
                pkt[i + 1] |= (byte)(Telratix.Common.MiscUtils.CheckBooleanNull("MApbExempt", Row) ? 0x04 : 0);
                pkt[i + 1] |= (byte)(Telratix.Common.MiscUtils.CheckBooleanNull("VehicleTag", Row) ? 0x10 : 0);

                yes = Telratix.Common.MiscUtils.CheckBooleanNull("Resident", Row);
                if (yes)
                    pkt[i + 1] |= 0x20;
                pkt[i + 1] |= (byte)((int)Row["ApbSet"] << 6);
                l = Telratix.Common.MiscUtils.CheckIntNull("AGroup1", Row); /* combine access groups */
                pkt[i + 2] = (byte)(l >> 8);
                pkt[i + 3] = (byte)l;
                l = Telratix.Common.MiscUtils.CheckIntNull("AGroup2", Row);
                pkt[i + 4] = (byte)(l >> 8);
                pkt[i + 5] = (byte)l;
                // Facility keeps only its low nibble, and Track, Shunt, DurUse and FirstInControl
                // fill bits 4–7.
                pkt[i + 6] = (byte)(CheckNByte(Row, "Facility", null) & 0x0F);
                if (Telratix.Common.MiscUtils.CheckBooleanNull("Track", Row))
                    pkt[i + 6] |= 0x10;
                if (Telratix.Common.MiscUtils.CheckBooleanNull("Shunt", Row))
                    pkt[i + 6] |= 0x20;
                if (Telratix.Common.MiscUtils.CheckBooleanNull("DurUse", Row))
                    pkt[i + 6] |= 0x40;
                if (Telratix.Common.MiscUtils.CheckBooleanNull("FirstInControl", Row))
                    pkt[i + 6] |= 0x80;

                pkt[i + 7] = 0;
                pkt[i + 8] = 0;
                pkt[i + 9] = 0;
                l = Telratix.Common.MiscUtils.CheckIntNull("Categories", Row);
                pkt[i + 10] = (byte)(l >> 8);
                pkt[i + 11] = (byte)l;
                // Issue fills the low nibble without a mask, and Series is shifted into the high
                // nibble.
                pkt[i + 12] = (byte)(CheckNByte(Row, "Issue", null) | (CheckNByte(Row, "Series", null) << 4));
                pkt[i + 13] = CheckNByte(Row, "accesstime", null);
                pkt[i + 14] = CheckNByte(Row, "HolidayCalendar", null);
                pkt[i + 15] = CheckNByte(Row, "ApbArea", null);
                // The PIN goes out as a 32-bit big-endian value in the four bytes ending at i +
                // 19.
                l = Telratix.Common.MiscUtils.CheckIntNull("Pin", Row);
                pkt[i + 16] = (byte)(l >> 24);
                pkt[i + 17] = (byte)(l >> 16);
                pkt[i + 18] = (byte)(l >> 8);
                pkt[i + 19] = (byte)l;

                // SetPktDataAG16 writes AGroup3–AGroup16 starting at i + 20 and adds 28 to i. The
                // next line then takes back two bytes for each unused group, so the following
                // field overwrites the first unused slot. Example: AccGrpCount 8 gives a net
                // advance of 28 - 16 = 12, which keeps AGroup3–AGroup8 and places AgencyCode right
                // after AGroup8. With a count of 16, every group stays.
                SetPktDataAG16(ref pkt, Row, ref i);
                //drop the access groups beyond the configured count
                i -= ((16 - Miscellaneous.SystemSettings.AccGrpCount) * 2);  
                // AgencyCode and SiteNo are written low byte first, unlike the big-endian fields
                // above them.
                l = Telratix.Common.MiscUtils.CheckIntNull("AgencyCode", Row);
                pkt[i + 21] = (byte)(l >> 8);
                pkt[i + 20] = (byte)(l);
                l = Telratix.Common.MiscUtils.CheckIntNull("SiteNo", Row);
                pkt[i + 23] = (byte)(l >> 8);
                pkt[i + 22] = (byte)(l);
                // PersPIVId contributes its low 40 bits as five big-endian bytes, and anything
                // above bit 39 is dropped.
                l64 = Telratix.Common.MiscUtils.CheckInt64Null("PersPIVId", Row);
                pkt[i + 24] = (byte)(l64 >> 32);
                pkt[i + 25] = (byte)(l64 >> 24);
                pkt[i + 26] = (byte)(l64 >> 16);
                pkt[i + 27] = (byte)(l64 >> 8);
                pkt[i + 28] = (byte)(l64);
                pkt[i + 29] = CheckNByte(Row, "OrgCategory", null);
                l = Telratix.Common.MiscUtils.CheckIntNull("OrgId", Row);
                pkt[i + 30] = (byte)(l >> 8);
                pkt[i + 31] = (byte)(l);
                pkt[i + 32] = CheckNByte(Row, "OrgAssoc", null);
                // The length decides how much of what was written is sent. Without PIV, the packet
                // ends after the kept access groups. With PIV Yes, it adds AgencyCode and SiteNo.
                // Otherwise it runs through OrgAssoc. In every mode, pkt must therefore hold i +
                // 33 bytes.
                switch (Miscellaneous.SystemSettings.UsePIV)
                {
                    case CardAccess.Enums.PIV.No:
                        ret = i + 20;
                        break;
                    case CardAccess.Enums.PIV.Yes:
                        ret = i + 24;
                        break;
                    default:
                        ret = i + 33;
                        break;
                }
            }

            catch (Exception e)
            {
                if (errorFunc != null)
                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrBadge")}{e}");
                if (Log != null)
                    Log.ErrorFormat("FormatBadges() Error: {0}", e);
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Advances i by exactly 28 when it succeeds. If a column read throws, the error is
        /// logged and passed on to the caller.
        /// </summary>
        protected void SetPktDataAG16(ref byte[] pkt, DataRow Row, ref int i)
        {
            // Each group is written big-endian, and i is incremented after every byte, so the
            // index both places each byte and records progress. A DBNull in any of these columns
            // fails the (int) cast. By then, i has already moved past the groups written so far.
            try
            {
                int l;

                l = (int)Row["AGroup3"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup4"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup5"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup6"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup7"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup8"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup9"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup10"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup11"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup12"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup13"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup14"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup15"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;

                l = (int)Row["AGroup16"];
                pkt[i++ + 20] = (byte)(l >> 8);
                pkt[i++ + 20] =  (byte)l;
            }

            catch (Exception e)
            {
                // After logging, the exception is rethrown unchanged. The catch in FormatBadges
                // then reports it and returns 0.
                if (Log != null)
                    Log.ErrorFormat("SetPktDataAG16() Error: {0}", e);                
                throw;
            }
        }

        /// <summary>
        /// Formats the badge at rowIndex, then moves rowIndex past every following row with the
        /// same Facility and Badge, so a run of adjacent duplicates yields one packet built from
        /// its first row. Duplicates that are not adjacent each get their own packet. The do-while
        /// always advances at least once, even when building the packet returns 0. If rowIndex is
        /// out of range, the exception is caught, rowIndex is left unchanged and 0 is returned.
        /// </summary>
        public override int FormatBadges(ref byte[] pkt, DataTable tbl, ref int rowIndex)
        {
            int ret = 0;

            try
            {
                DataRow r = tbl.Rows[rowIndex];

                int fac = Telratix.Common.MiscUtils.CheckIntNull("Facility", r);
                long badge = Telratix.Common.MiscUtils.CheckInt64Null("Badge", r);

                ret = FormatBadges(ref pkt, r);
                // Example: rows (1, 100), (1, 100), (1, 101) with rowIndex 0 send the first row
                // and leave rowIndex at 2, ready for badge 101.
                do
                    rowIndex++;
                while ( (rowIndex < tbl.Rows.Count) && ((fac == Telratix.Common.MiscUtils.CheckIntNull("Facility", tbl.Rows[rowIndex])) && (badge == Telratix.Common.MiscUtils.CheckInt64Null("Badge", tbl.Rows[rowIndex]))) );
            }

            catch (Exception e)
            {
                if (errorFunc != null)
                    errorFunc($"{LanguageLoader.GetText("Zenmezo_ErrBadge")}{e}");
                if (Log != null)
                    Log.ErrorFormat("FormatBadges() Error: {0}", e);

                return 0;
            }
            return ret;
        }

    }
}
