using System;
using System.Data;
using System.Globalization;
using System.IO;
using VelriRex.Zenmezo.SolvetraPolling.caPanelInfo;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Languages;
using VelriRex.Logging;
using Telratix.Common;

namespace VelriRex.Zenmezo.SolvetraPolling.CmdBuilder
{
    /// <summary>
    /// The base class for panel-specific command builders. Each Format method writes a command byte
    /// and its payload into a caller-supplied buffer, which must already be large enough, and
    /// returns the byte count.
    /// </summary>
    public abstract class caCommandBuilder
    {
        protected internal int _panelType;
        protected int _rawType;
        protected short _size;
        protected short _count;
        protected string _fileName;
        protected FileStream _fs;
        protected int caState;

        public int PaketCount;
        private static ILog Log = Logger.GetLogger<caCommandBuilder>();

        /// <summary>
        /// Delegate for logging state variables
        /// </summary>
        /// <param name="str"></param>
        public delegate void LogError(string str);

        /// <summary>
        /// Error Logging Function - ie MessageBox.Show or Logger.Log
        /// </summary>
        public LogError errorFunc;

        /// <summary>
        /// This function formats a firmware version request command
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatVersion(ref byte[] pkt);

        /// <summary>
        /// This function formats the header info for a firmware update
        /// This should be called a second time at the end of the firmware download
        /// if any firmware chunks were skipped due to a time-out error
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="state">Current state of files downloaded - value set by FirmwareInitialize</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatFirmware(ref byte[] pkt, int state);

        /// <summary>
        /// This function formats the data from the database INI record to panel format.
        /// The panel INI data should be either 113 or 107 bytes depending on the
        /// panel firmware version.
        /// The panel format differs sightly from what is read in the database
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - INI data read from the database</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatIni(ref byte[] pkt, DataRow Row);

        /// <summary>
        /// This function formats the holiday constants 
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - unused</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatHolidays(ref byte[] pkt, DataRow Row);

        /// <summary>
        /// This function formats the information for the closed and open states
        /// of the inputs.  The alarm transition resistances are NOT formatted here
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - Input info read from the database</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatInputs(ref byte[] pkt, DataRow Row);

        /// <summary>
        /// This function formats the information to set the alarm transition 
        /// resistances.
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Rows">DataRow - Input info read from the database</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatAlps(ref byte[] pkt, DataRowCollection Rows);

        /// <summary>
        /// This function formats the information.
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - Input info read from the database</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatAlpEvents(ref byte[] pkt, DataRow Row);

        /// <summary>
        /// This function formats the data from the database Categories record to panel format.
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - Category data read from the database</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatCategories(ref byte[] pkt, DataRow Row);

        /// <summary>
        /// This function formats the data from the database Reader record to panel format.
        /// The panel Reader data should be either 109 or 107 bytes depending on the
        /// panel firmware version.
        /// The panel format differs sightly from what is read in the database
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - Reader data read from the database</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatReaders(ref byte[] pkt, DataRow Row);

        /// <summary>
        /// This function formats database badge, pin, and test by date range
        /// information to panel format.  The panel badge data, and test data should
        /// be either 23 (or 19) or 12 (or 8) bytes depending on the firmware version being
        /// polled.
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="tbl">DataTable - The database Badge data read from the database</param>
        /// <param name="rowIndex">Row Index to start formatting badge data from</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatBadges(ref byte[] pkt, DataTable tbl, ref int rowIndex);

        /// <summary>
        /// This function formats the data the tell the panel that our PC comm program is
        /// ready to proceed with polling and event transfer
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatPollingOn(ref byte[] pkt);

        /// <summary>
        /// This function formats a category value command
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="cat">Category number</param>
        /// <param name="value">Value to set</param>
        /// <param name="condition">Condition for the value</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatCategoryValue(ref byte[] pkt, int cat, int value, int condition);

        /// <summary>
        /// This function formats an arm / disarm command for an area
        /// </summary>
        /// <param name="_pkt">Output parameter for the formatted data</param>
        /// <param name="rdr">Reader number</param>
        /// <param name="area">Area number</param>
        /// <param name="arm">Arm state</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatTELRATIXArmDisarm(ref byte[] _pkt, int rdr, int area, int arm);

        /// <summary>
        /// This function formats the threat level command
        /// </summary>
        /// <param name="_pkt">Output parameter for the formatted data</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatThreatLevel(ref byte[] _pkt);

        /// <summary>
        /// This function formats the clock setting command
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="dt">Date and time to send</param>
        /// <param name="pnlno">Panel number</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatClock(ref byte[] pkt, DateTime dt, int pnlno);

        /// <summary>
        /// This function formats full or partial access group information
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - information to send</param>
        /// <param name="rdr">integer - the reader to send access group info for</param>
        /// <param name="solvetra2800">boolean - are we talking to a SOLVETRA2800</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public abstract int FormatAccessGroups(ref byte[] pkt, DataRow Row, int rdr, bool solvetra2800);

        /// <summary>
        /// This function prepares a firmware download for the given panel type
        /// </summary>
        /// <param name="pnltype">Panel type</param>
        /// <param name="rawtype">Raw panel type</param>
        public abstract void FirmwareInitialize(int pnltype, int rawtype);

        /// <summary>
        /// This function formats the info to specify the panel number and node address
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="PanelInfo">Current panel info information - see caPanelInfo struct</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatID(ref byte[] pkt, PanelInfo PanelInfo)
        {
            pkt[0] = 0x3F;
            pkt[1] = (byte)(PanelInfo.NodeId >> 8);
            pkt[2] = (byte)(PanelInfo.NodeId);
            // This is a placeholder. The switch below always overwrites it, and any unlisted baud
            // rate falls back to 0x96.
            pkt[3] = 0xF0;
            switch (PanelInfo.Baud)
            {
                case 2400:
                    pkt[3] = 0x24;
                    break;
                case 19200:
                    pkt[3] = 0x99;
                    break;
                case 38400:
                    pkt[3] = 0x38;
                    break;
                case 57600:
                    pkt[3] = 0x57;
                    break;
                default:
                    pkt[3] = 0x96;
                    break;
            }

            int a = PanelInfo.MaxXact;
            // MaxXact is scaled to three quarters before sending. Integer division comes first, so
            // 10 becomes (10/4)*3 = 6, not 7.5. pkt[4] is always cleared so no earlier data is sent.
            a = (a / 4) * 3; // These are retries, not clicks
            pkt[4] = 0x00;
            pkt[5] = (byte)(a >> 8);
            pkt[6] = (byte)(a);

            return 7;
        }

        /// <summary>
        /// This function formats the info to change the baud rates between the PC host
        /// and the panel.
        /// WARNING: modifying this code may cause the PC comm program to no longer
        ///          be able to communicate with the panel
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatBroadcast(ref byte[] pkt)
        {
            // This fixed sequence must match what the panel firmware expects.
            pkt[0] = 0x21;
            pkt[1] = 0x02;
            pkt[2] = 0x00;

            return 3;
        }

        /// <summary>
        /// This function tells the panel to use the fast polling mode where direct
        /// reader to door control exists
        /// This mode should be turned off after all communications with the panel
        /// are completed
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatIntAct(ref byte[] pkt, PanelInfo panelInfo)
        {
            pkt[0] = 0x3D;
            pkt[1] = pkt[2] = 0x01;
            pkt[3] = 0x4B;
            // 0x07 asks for interactive mode and 0x06 clears it. Both send the same header.
            pkt[4] = (byte)(panelInfo.Intact ? 0x07 : 0x06);

            return 5;
        }

        /// <summary>
        /// This function tells the panel to start polling the system status signals
        /// The Degraded mode is set before the panel goes into the normal polling mode
        /// In any case when the polling just begins all system sensing signals need
        /// to be polled regardless of whether there has been a change in the state
        /// or not
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatDegradeMode(ref byte[] pkt, PanelInfo panelInfo, bool isFullDownload)
        {
            pkt[0] = 0x2B;
            // A full download always asks for degraded mode, whatever the panel setting is.
            if (isFullDownload)
                pkt[1] = 1;
            else
                pkt[1] = (byte)(panelInfo.DegradeMode ? 1 : 0);

            return 2;
        }

        /// <summary>
        /// This function formats the supplied facility codes to be sent to the panel
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - The facility code information</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatFacilityCodes(ref byte[] pkt, DataRow Row)
        {
            try
            {
                pkt[0] = 0x2F;

                // Each facility code is sent as 16 bits, big-endian, in ten fixed slots. A missing
                // or non-int column throws and gives a zero-length packet.
                int a = (int)Row["Facil1"];
                pkt[1] = (byte)(a >> 8);
                pkt[2] = (byte)(a);

                a = (int)Row["Facil2"];
                pkt[3] = (byte)(a >> 8);
                pkt[4] = (byte)(a);

                a = (int)Row["Facil3"];
                pkt[5] = (byte)(a >> 8);
                pkt[6] = (byte)(a);

                a = (int)Row["Facil4"];
                pkt[7] = (byte)(a >> 8);
                pkt[8] = (byte)(a);

                a = (int)Row["Facil5"];
                pkt[9] = (byte)(a >> 8);
                pkt[10] = (byte)(a);

                a = (int)Row["Facil6"];
                pkt[11] = (byte)(a >> 8);
                pkt[12] = (byte)(a);

                a = (int)Row["Facil7"];
                pkt[13] = (byte)(a >> 8);
                pkt[14] = (byte)(a);

                a = (int)Row["Facil8"];
                pkt[15] = (byte)(a >> 8);
                pkt[16] = (byte)(a);

                a = (int)Row["Facil9"];
                pkt[17] = (byte)(a >> 8);
                pkt[18] = (byte)(a);

                a = (int)Row["Facil10"];
                pkt[19] = (byte)(a >> 8);
                pkt[20] = (byte)(a);

                return 21;
            }
            catch (Exception ex)
            {
                // Every Format method reports through errorFunc, when it is set, and through Log,
                // then returns 0. A length of 0 is the only failure signal callers get.
                if (errorFunc != null)
                    errorFunc(LanguageLoader.GetText("Zenmezo_ErrFac") + ex);
                if(Log != null)
                    Log.ErrorFormat("FormatFacilityCodes() Error: {0}", ex);
                return 0;
            }
        }

        /// <summary>
        /// This function clears the panel's stored facility codes
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatFacilityCodes(ref byte[] pkt)
        {
            // Ten zero facility codes, 2 bytes each, in the same 21-byte layout as the populated
            // form.
            pkt[0] = 0x2F;
            pkt[1] = 0x00;
            pkt[2] = 0x00;
            pkt[3] = 0x00;
            pkt[4] = 0x00;
            pkt[5] = 0x00;
            pkt[6] = 0x00;
            pkt[7] = 0x00;
            pkt[8] = 0x00;
            pkt[9] = 0x00;
            pkt[10] = 0x00;
            pkt[11] = 0x00;
            pkt[12] = 0x00;
            pkt[13] = 0x00;
            pkt[14] = 0x00;
            pkt[15] = 0x00;
            pkt[16] = 0x00;
            pkt[17] = 0x00;
            pkt[18] = 0x00;
            pkt[19] = 0x00;
            pkt[20] = 0x00;

            return 21;
        }

        /// <summary>
        /// This function formats the card format information.  The data comes from
        /// the DataRow of a Format record.
        /// This function is virtual, as the Formats that can be downloaded are different for 
        /// each panel type.  For example the Utc must only have one format, so theFormatType
        /// will be '9'
        ///     
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - Format Record read from the database</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public virtual int FormatFormats(ref byte[] pkt, DataRow Row)
        {
            try
            {
                pkt[0] = 0x26;

                // Convert.ToByte throws OverflowException for values outside 0..255, so one bad
                // field rejects the whole format record with a length of 0.
                pkt[1] = Convert.ToByte(MiscUtils.CheckIntNull("FmtNo", Row));
                pkt[2] = Convert.ToByte(MiscUtils.CheckIntNull("FmtLength", Row));
                pkt[3] = Convert.ToByte(MiscUtils.CheckIntNull("FmtType", Row));

                pkt[4] = Convert.ToByte(MiscUtils.CheckIntNull("FmtSS", Row));
                pkt[5] = Convert.ToByte(MiscUtils.CheckIntNull("FmtSSO", Row));
                pkt[6] = Convert.ToByte(MiscUtils.CheckIntNull("FmtES", Row));
                pkt[7] = Convert.ToByte(MiscUtils.CheckIntNull("FmtESO", Row));
                pkt[8] = Convert.ToByte(MiscUtils.CheckIntNull("FmtFS", Row));
                pkt[9] = Convert.ToByte(MiscUtils.CheckIntNull("FmtFSO", Row));
                pkt[10] = Convert.ToByte(MiscUtils.CheckIntNull("FmtCLen", Row));
                pkt[11] = Convert.ToByte(MiscUtils.CheckIntNull("FmtCOff", Row));
                pkt[12] = Convert.ToByte(MiscUtils.CheckIntNull("FmtILen", Row));
                pkt[13] = Convert.ToByte(MiscUtils.CheckIntNull("FmtIOff", Row));
                pkt[14] = Convert.ToByte(MiscUtils.CheckIntNull("FmtFLen", Row));
                pkt[15] = Convert.ToByte(MiscUtils.CheckIntNull("FmtFOff", Row));
                pkt[16] = Convert.ToByte(MiscUtils.CheckIntNull("FmtDLen", Row));
                pkt[17] = Convert.ToByte(MiscUtils.CheckIntNull("FmtDOff", Row));

                pkt[18] = Convert.ToByte(MiscUtils.CheckIntNull("FmtCSLen", Row));
                pkt[19] = Convert.ToByte(MiscUtils.CheckIntNull("FmtCSOff", Row));
                pkt[20] = Convert.ToByte(MiscUtils.CheckIntNull("FmtPILen", Row));
                pkt[21] = Convert.ToByte(MiscUtils.CheckIntNull("FmtPIOff", Row));
                pkt[22] = Convert.ToByte(MiscUtils.CheckIntNull("FmtOClen", Row));
                pkt[23] = Convert.ToByte(MiscUtils.CheckIntNull("FmtOCOff", Row));
                pkt[24] = Convert.ToByte(MiscUtils.CheckIntNull("FmtOILen", Row));
                pkt[25] = Convert.ToByte(MiscUtils.CheckIntNull("FmtOIOff", Row));
                pkt[26] = Convert.ToByte(MiscUtils.CheckIntNull("FmtPOALen", Row));
                pkt[27] = Convert.ToByte(MiscUtils.CheckIntNull("FmtPOAOff", Row));

                return 28;
            }
            catch (Exception ex)
            {
                if (errorFunc != null)
                    errorFunc(LanguageLoader.GetText("Zenmezo_ErrFmt") + ex);

                if (Log != null)
                    Log.ErrorFormat("FormatFormats() Error: {0}", ex);
                return 0;
            }
        }

        /// <summary>
        /// This function formats the dial up and pager phone numbers
        /// Phone numbers are in ASCII format
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - Phone informatin read from the database</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatPhone(ref byte[] pkt, DataRow Row)
        {
            try
            {
                pkt[0] = 0x3E;

                // When Row is null, only the command byte is set, but the full 26-byte length is
                // still returned.
                if (Row != null)
                {
                    pkt[1] = Convert.ToByte(Row["TelNo"]);

                    String s = Row["Phone1"].ToString();
                    // The first character of Phone1 is skipped, and character i+1 goes to
                    // pkt[2+i]. Each char is truncated to one byte. The packet is always 26 bytes,
                    // so a string longer than 25 characters overruns that length or throws if the
                    // buffer is short. Bytes not written here keep the buffer's previous contents.
                    for (int i = 0; i + 1 < s.Length; i++)
                        pkt[2 + i] = (byte)s[i + 1];
                }

                // The length is fixed no matter how long the number is.
                return 26;
            }
            catch (Exception ex)
            {
                if (errorFunc != null)
                    errorFunc(LanguageLoader.GetText("Zenmezo_ErrPhone") + ex);

                if (Log != null)
                    Log.ErrorFormat("FormatPhone() Error: {0}", ex);
                return 0;
            }
        }

        /// <summary>
        /// This function formats the pulse constant of an output
        /// Also include the flag that defines whether the output
        /// is enabled for normal polling follow, the site code follow
        /// and the dialup or pager calling on transaction event
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - relay table info read from the database</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatRelays(ref byte[] pkt, DataRow Row)
        {
            try
            {
                pkt[0] = 0x1C;
                pkt[1] = 0x05;
                pkt[2] = Convert.ToByte(Row["RelNo"]);

                // The cast requires the column to hold a boxed int. Any other numeric type throws
                // an InvalidCastException and this method returns 0. Only the low 16 bits are
                // sent, high byte first.
                int a = (int)Row["RelTime"];
                pkt[3] = (byte)(a >> 8);
                pkt[4] = (byte)(a);

                pkt[5] = Convert.ToByte(Row["TrackTz"]);

                // Bit 0, transaction reporting, is set only when the relay is also Enabled. Bit 2
                // carries Enabled on its own.
                bool b = ((bool)Row["XactRpt"] & (bool)Row["Enabled"]);
                pkt[6] = (byte)(b ? 0x01 : 0x00);

                b = (bool)Row["Dialup"];
                if (b)
                    pkt[6] |= 0x02;

                b = (bool)Row["Enabled"];
                if (b)
                    pkt[6] |= 0x04;

                b = (bool)Row["NormON"];
                if (b)
                    pkt[6] |= 0x08;

                return 7;
            }
            catch (Exception ex)
            {
                if (errorFunc != null)
                    errorFunc(LanguageLoader.GetText("Zenmezo_ErrRelay") + ex);
                if (Log != null)
                    Log.ErrorFormat("FormatRelays() Error: {0}", ex);
                return 0;
            }
        }

        /// <summary>
        /// This function formats the output relay number and is meant to be used when clearing the relay data
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="relno">Relay to clear</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatRelays(ref byte[] pkt, int relno)
        {
            // All-zero timing and flags with the same 7-byte layout clear the given relay.
            pkt[0] = 0x1C;
            pkt[1] = 0x05;
            // The relay number is truncated to its low byte without a range check.
            pkt[2] = (byte)relno;
            pkt[3] = 0x00;
            pkt[4] = 0x00;
            pkt[5] = 0x00;
            pkt[6] = 0x00;
            return 7;
        }

        /// <summary>
        /// This function formats the link number
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - link table info read from the database</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatLinks(ref byte[] pkt, DataRow Row)
        {
            try
            {
                pkt[0] = 0x12;
                pkt[1] = Convert.ToByte(Row["ProgNo"]);

                bool b = (bool)Row["Enabled"];
                pkt[2] = (byte)(b ? 0x01 : 0x00);
                b = (bool)Row["Dialup"];
                if (b)
                    pkt[2] |= 0x02;

                pkt[3] = Convert.ToByte(Row["ETz"]);
                pkt[4] = Convert.ToByte(Row["TrkTz"]);
                pkt[5] = Convert.ToByte(Row["Inp1"]);
                pkt[6] = Convert.ToByte(Row["Inp2"]);
                pkt[7] = Convert.ToByte(Row["Inp3"]);
                pkt[8] = Convert.ToByte(Row["Inp4"]);
                pkt[9] = Convert.ToByte(Row["Inp5"]);
                pkt[10] = Convert.ToByte(Row["On1"]);
                pkt[11] = Convert.ToByte(Row["On2"]);
                pkt[12] = Convert.ToByte(Row["On3"]);
                pkt[13] = Convert.ToByte(Row["On4"]);
                pkt[14] = Convert.ToByte(Row["On5"]);
                pkt[15] = Convert.ToByte(Row["Off1"]);
                pkt[16] = Convert.ToByte(Row["Off2"]);
                pkt[17] = Convert.ToByte(Row["Off3"]);
                pkt[18] = Convert.ToByte(Row["Off4"]);
                pkt[19] = Convert.ToByte(Row["Off5"]);
                pkt[20] = Convert.ToByte(Row["Trk1"]);
                pkt[21] = Convert.ToByte(Row["Trk2"]);
                pkt[22] = Convert.ToByte(Row["Trk3"]);
                pkt[23] = Convert.ToByte(Row["Trk4"]);
                pkt[24] = Convert.ToByte(Row["Trk5"]);

                return 25;
            }
            catch (Exception ex)
            {
                if (errorFunc != null)
                    errorFunc(LanguageLoader.GetText("Zenmezo_ErrLink") + ex);
                if (Log != null)
                    Log.ErrorFormat("FormatLinks() Error: {0}", ex);
                return 0;
            }
        }

        /// <summary>
        /// This function formats the elevator data.
        /// NOTE: This function is designed to iterate through the supplied
        /// table 9 at a time and delete any records that were included in
        /// a supplied table.  This function should be called over and over
        /// until the supplied table contains no records, indicating all rows
        /// from the table were formatted
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Rows">DataRowCollection - The collection of rows to format (at most 9 at a time))</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatElevators(ref byte[] pkt, DataRowCollection Rows)
        {
            try
            {
                int a, b, c, r;

                pkt[0] = 0x1B;

                // The reader reference sits in the top 4 bits and the access group in the low 12
                // bits of one 16-bit value. Example: RdrRef 2 with AccGroup 5 gives 0x2005. A
                // RdrRef above 15 is cut off when only the low 16 bits are stored.
                a = ((int)Rows[0]["RdrRef"] << 12) + ((int)Rows[0]["AccGroup"] & 0xFFF);
                pkt[1] = (byte)(a >> 8);
                pkt[2] = (byte)(a);

                // All relay bitmap bytes must start at zero because the loop below only ORs bits
                // in.
                pkt[3] = 0x00;
                pkt[4] = 0x00;
                pkt[5] = 0x00;
                pkt[6] = 0x00;
                pkt[7] = 0x00;
                pkt[8] = 0x00;
                pkt[9] = 0x00;
                pkt[10] = 0x00;
                pkt[11] = 0x00;

                for (r = 0; r < Rows.Count; r++)
                {
                    // Only rows whose combined reader/access-group key matches the first row's are
                    // merged into this packet. Rows with another key stay undeleted, so the
                    // caller's next call picks them up.
                    if (a == ((int)Rows[r]["RdrRef"] << 12) + ((int)Rows[r]["AccGroup"] & 0xFFF))
                    {
                        // RelayNumber is 1-based. Relay n sets bit (n-1)&7 of byte 3+((n-1)>>3).
                        // Example: relay 10 gives b=9, so bit 1 of pkt[4] is set. Only relays 1 to
                        // 72 fall in bytes 3..11, and the switch ignores any other value.
                        b = (int)Rows[r]["RelayNumber"] - 1;
                        c = b >> 3;
                        c += 3;
                        switch (c)
                        {
                            case 3:
                                pkt[c] |= (byte)(1 << (b & 7));
                                break;
                            case 4:
                                pkt[c] |= (byte)(1 << (b & 7));
                                break;
                            case 5:
                                pkt[c] |= (byte)(1 << (b & 7));
                                break;
                            case 6:
                                pkt[c] |= (byte)(1 << (b & 7));
                                break;
                            case 7:
                                pkt[c] |= (byte)(1 << (b & 7));
                                break;
                            case 8:
                                pkt[c] |= (byte)(1 << (b & 7));
                                break;
                            case 9:
                                pkt[c] |= (byte)(1 << (b & 7));
                                break;
                            case 10:
                                pkt[c] |= (byte)(1 << (b & 7));
                                break;
                            case 11:
                                pkt[c] |= (byte)(1 << (b & 7));
                                break;
                        }
                        // Delete marks the row as deleted but does not drop it from Rows, so Count
                        // and the indexes stay stable during the loop. A row that is already Added
                        // is removed at once, though, and later rows would shift.
                        Rows[r].Delete();
                    }
                }

                return 12;
            }
            catch (Exception ex)
            {
                if (errorFunc != null)
                    errorFunc(LanguageLoader.GetText("Zenmezo_ErrElev") + ex);
                if (Log != null)
                    Log.ErrorFormat("FormatElevators() Error: {0}", ex);
                return 0;
            }
        }

        /// <summary>
        /// This function formats the open schedules for the access control locks.
        /// NOTE: The panel by default can open locks during any time interval for
        /// locks that are set to Use Schedules or if using time zone formatting, 
        /// the default open is during time zone 1 - which is typically a daytime 
        /// open schedule.  So to clear the users time zone info for a lock
        /// set the appropriate start & end dates, times, and set the time zone 
        /// number passed in to the SOLVETRA2700 SchedNo
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="Row">DataRow - time zone info read from the database</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatSchedules(ref byte[] pkt, DataRow Row)
        {
            try
            {
                pkt[0] = 0x15;
                pkt[1] = Convert.ToByte(Row["TzNo"]);
                pkt[2] = Convert.ToByte(Row["DayFrom"]);
                pkt[3] = Convert.ToByte(Row["DayTo"]);
                pkt[4] = Convert.ToByte(Row["FrHr"]);
                pkt[5] = Convert.ToByte(Row["FrMin"]);
                pkt[6] = Convert.ToByte(Row["ToHr"]);
                pkt[7] = Convert.ToByte(Row["ToMin"]);
                // An end time of 00:00 is sent as 24:00 so that an interval ending at midnight
                // covers the whole rest of the day, instead of ending before it starts.
                if (pkt[6] == 0 && pkt[7] == 0)
                    pkt[6] = 24;
                return 8;
            }
            catch (Exception ex)
            {
                if (errorFunc != null)
                    errorFunc(LanguageLoader.GetText("Zenmezo_ErrSched") + ex);

                if (Log != null)
                    Log.ErrorFormat("FormatSchedules() Error: {0}", ex);
                return 0;
            }
        }

        /// <summary>
        /// This function formats a single badge number with its facility code
        /// as BCD data for the panel
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="facility">The facility code of the badge</param>
        /// <param name="badge">The badge number to send</param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatBadges(ref byte[] pkt, int facility, long badge)
        {
            pkt[0] = 0x07;   // Command
            // The returned length is the number of BCD bytes Utils.LongToBcd writes, starting at
            // offset 1, plus one for the command byte.
            return Utils.LongToBcd(facility, badge, ref pkt, 1) + 1;
        }

        /// <summary>
        /// This function formats the data to tell the panel it needs to reset the 
        /// Anti-Passback XSize value
        /// </summary>
        /// <param name="pkt">Output parameter for the formatted data</param>
        /// <param name="newArea"></param>
        /// <returns>Count of bytes returned in pkt</returns>
        public int FormatApbReset(ref byte[] pkt, int newArea)
        {
            pkt[0] = 0x3C;
            // A zero facility and badge fill the BCD field. The area byte is then written right
            // after the last BCD byte.
            var count = Utils.LongToBcd(0, 0, ref pkt, 1);
            // The pre-increment turns the BCD byte count into the index just past it, because the
            // BCD data starts at offset 1. The increment after that makes count include the area
            // byte.
            pkt[++count] = (byte)newArea;
            count++;
            return count;
        }

        /// <summary>
        /// This function checks a DB row for null before converting a byte
        /// </summary>
        /// <param name="row">DataRow - database row to check</param>
        /// <param name="field">field in database row to convert</param>
        /// <param name="ci">CultureInfo</param>
        /// <returns>If row contents are null returns 0, else converts</returns>
        public byte CheckNByte(DataRow row, string field, CultureInfo ci)
        {
            // A null field gives 0 rather than an exception. A non-null value outside 0..255 still
            // throws OverflowException.
            if (ci == null)
            {
                if (!row.IsNull(field))
                    return Convert.ToByte(row[field]);
                else
                    return 0;
            }
            else
            {
                if (!row.IsNull(field))
                    return Convert.ToByte(row[field], ci);
                else
                    return 0;
            }
        }
    }
}
