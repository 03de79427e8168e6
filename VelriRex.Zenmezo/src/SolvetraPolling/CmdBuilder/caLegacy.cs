/*
 * Builds the byte packets a panel is sent by filling a caller-supplied buffer from settings or
 * DataRow columns and returning how many bytes were written, with 0 meaning no packet. Each
 * builder puts a command byte in pkt[0], packs flags into bit fields, and writes 16-bit values
 * high byte first. Firmware upload is a state machine spread over calls: FirmwareInitialize resets
 * caState, then each FormatFirmware call returns the next packet of the image and keeps the open
 * stream, block size and remaining count in fields between calls. Most builders catch exceptions,
 * report them through errorFunc and Log, and return 0.
 */
using System;
using System.Reflection;
using System.IO;
using System.Data;
using System.Globalization;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Logging;
using Telratix.Common;
using VelriRex.Languages;

namespace VelriRex.Zenmezo.SolvetraPolling.CmdBuilder
{
	/// <summary>
	/// all commands for Validation Host are produced here
	/// </summary>
	public class caLegacy : caCommandBuilder
	{
        /// <summary>
        /// Static and shared by every instance; each use is null-checked, so a missing logger only
        /// silences logging.
        /// </summary>
        private static ILog Log = Logger.GetLogger<caLegacy>();

		/// <summary>
		/// Stores the error callback; it may be null, and every report checks for that first.
		/// </summary>
		public caLegacy(LogError func)
		{
			errorFunc = func;
		}

		#region Building functions

		/// <summary>
		/// Writes a 9-byte clock packet: month, day, year as an offset from 2000, weekday, hour,
		/// minute, second, then the weekday again. The time sent is two seconds later than dt.
		/// </summary>
		public override int FormatClock(ref byte[] pkt, DateTime dt, int pnlno)
		{
			dt = dt.AddSeconds(2);
			pkt[0] = 0x18;
			pkt[1] = (byte)dt.Month;
			pkt[2] = (byte)dt.Day;
			pkt[3] = (byte)(dt.Year % 2000);
			pkt[4] = (byte)dt.DayOfWeek;
			if (pkt[4] == 0) pkt[4] = 7;	// non-negative day of the week
			// Copied before the holiday override below, so byte 8 keeps the real weekday 1–7 while
			// byte 4 may become 8 on a holiday for this panel.
			pkt[8] = pkt[4];
			if (Utils.IsHoliday(dt, pnlno)) pkt[4] = 8;
			pkt[5] = (byte)dt.Hour;
			pkt[6] = (byte)dt.Minute;
			pkt[7] = (byte)dt.Second;
			return 9;
		}

		/// <summary>
		/// Like the other builders that only return 0, this sends nothing for this panel type.
		/// </summary>
		public override int FormatPollingOn(ref byte[] pkt)
		{
			return 0;
		}

		public override int FormatCategoryValue(ref byte[] pkt, int cat, int value,int condition)
		{
			return 0;
		}

		public override int FormatTELRATIXArmDisarm(ref byte[] pkt, int rdr, int areas, int arm)
		{
			return 0;
		}

		public override int FormatThreatLevel(ref byte[] pkt)
		{
			return 0;

		}

		/// <summary>
		/// state 0 restarts the transfer and state &lt; 0 aborts it; otherwise caState picks the
		/// step. Step 0 opens the image and returns a 2-byte start packet, step 1 returns one data
		/// block per call and then a 2-byte end packet, and later states return 0. A missing file
		/// returns -1 and a read error returns -2.
		/// </summary>
		public override int FormatFirmware(ref byte[] pkt, int state)
		{
			int rVal;

			try
			{
				pkt[0] = 0x42;
				if (state == 0)
				{
					if (_fs != null) _fs.Dispose();
					_fs = null;
					caState = 0;
				}
				else
				if (state < 0)
				{
					// Aborting with a file open closes it and returns the 2-byte end marker
					// (sub-code 3); with nothing open there is no packet.
					if (_fs != null)
					{
						_fs.Dispose();
						_fs = null;
						pkt[1] = 3;
						rVal = 2;
					}
					else
						rVal = 0;
					return rVal;
				}

				switch (caState)
				{
					case 0:
						// The image is looked up in a Firmware folder next to the running
						// assembly.
						string strFullPath = Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

						_fileName = "\\Firmware\\Smart.img";
						_fileName = strFullPath + _fileName;

						if (!File.Exists(_fileName))
						{
							rVal = -1;
							break;
						}
						try
						{
							_fs = File.OpenRead(_fileName);
							// The 4-byte header holds two little-endian 16-bit values: block size,
							// then block count. Header bytes 00 01 10 00 give _size 256 and _count
							// 16. The read overwrites pkt[0], so the command byte is restored
							// afterwards.
							_fs.Read(pkt, 0, 4);
							_size = (short)((pkt[1] << 8) + pkt[0]);
							_count = (short)((pkt[3] << 8) + pkt[2]);
							pkt[0] = 0x42;
						}
						catch (IOException ex)
						{
							if (_fs != null) _fs.Dispose();
							if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_ErrFirmware") + " case 0 " + ex);
							rVal = -2;
							break;
						}
						// Block data begins at byte 256 of the file, past the header area.
						if (_fs != null) _fs.Seek(256, SeekOrigin.Begin);
						pkt[1] = 1;
						caState = 1;
						rVal = 2;
						break;

					case 1:
						if (_count > 0)
						{
							try
							{
								pkt[1] = 2;
								// Fills pkt from index 2, so pkt must hold at least _size + 2
								// bytes.
								if (_fs != null) _fs.Read(pkt, 2, _size);
								_count--;
								// Publishes the number of blocks still to send after this one.
								PaketCount = _count;
								rVal = _size + 2;
							}
							catch (IOException ex)
							{
								if (_fs != null) _fs.Dispose();
								if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_ErrFirmware") + " case 1 " + ex);
								rVal = -2;
							}
						}
						else
						{
							// Once every block is sent, the stream is closed and the end packet is
							// returned; caState 2 then makes later calls return 0.
							if (_fs != null) _fs.Dispose();
							_fs = null;
							pkt[1] = 3;
							caState = 2;
							rVal = 2;
						}
						break;
					default: rVal = 0; break;
				}
			}
			catch (Exception ex)
			{
				if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_ErrFirmware") + ex);
				if (Log != null) Log.ErrorFormat("FormatFirmware() Error: {0}", ex);
				rVal = 0;
			}

			return rVal;
		}

		/// <summary>
		/// Must come before a new transfer so the next FormatFirmware call starts with the header
		/// step.
		/// </summary>
		public override void FirmwareInitialize(int pnltype, int rawtype)
		{
			caState = 0;
			_rawType = rawtype;
			_panelType = pnltype;
		}

		/// <summary>
		/// Builds the 15-byte setup packet. Badge length fills the low bits of byte 1, whose top
		/// three bits are always set, so BadgeLen must stay below 0x20. A wrong column type throws,
		/// and the packet is then dropped with 0.
		/// </summary>
		public override int FormatIni(ref byte[] pkt, DataRow Row)
		{
			try
			{
				pkt[0] = 0x25;
				pkt[1] = (byte)(SystemSettings.BadgeLen | 0xe0);
				int i = (int)Row["XactSize"];
				// High byte first: an XactSize of 1000 is sent as 0x03, 0xE8.
				pkt[2] = (byte)(i >> 8);
				pkt[3] = (byte)(i & 0xff);
				i = (int)Row["Schedules"];
				pkt[4] = (byte)(i >> 8);
				pkt[5] = (byte)(i & 0xff);
				pkt[6] = 0xe1;
				if ((bool)Row["Elevators"]) pkt[6] = 0xf1;
				i = (int)Row["AGSize"];
				pkt[7] = (byte)(i >> 8);
				pkt[8] = (byte)(i & 0xff);
				i = (int)Row["MaxAlp"];
				pkt[9] = (byte)(i >> 8);
				pkt[10] = (byte)(i & 0xff);
				i = (int)Row["MaxEvt"];
				pkt[11] = (byte)(i >> 8);
				pkt[12] = (byte)(i & 0xff);
				pkt[13] = (byte)SystemSettings.AccGrpCount;
				i = (int)Row["DefaultCalendar"];
				pkt[14] = (byte)i;
				return 15;
			}
			catch (Exception ex)
			{
				if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_ErrINI") + ex);
				if (Log != null) Log.ErrorFormat("FormatIni() Error: {0}", ex);
				return 0;
			}
		}

		public override int FormatVersion(ref byte[] pkt)
		{
			pkt[0] = 0x11;
			pkt[1] = 1;
			return 2;
		}

		/// <summary>
		/// Builds an 8-byte holiday packet with month, day, start time, end time and calendar
		/// number. Convert.ToByte throws on values above 255, which ends in a return of 0.
		/// </summary>
		public override int FormatHolidays(ref byte[] pkt, DataRow Row)
		{
			try
			{
				pkt[0] = 0x0c;
				DateTime dt = (DateTime)Row["sDate"];
				pkt[1] = (byte)dt.Month;
				pkt[2] = (byte)dt.Day;
				if (pkt[2] == 0) pkt[2] = 7;
				pkt[3] = Convert.ToByte(Row["FrHr"]);
				pkt[4] = Convert.ToByte(Row["FrMin"]);
				pkt[5] = Convert.ToByte(Row["EndHr"]);
				pkt[6] = Convert.ToByte(Row["EndMin"]);
				// An end time of 00:00 is sent as 24:00, so the holiday runs to the end of the
				// day.
				if ((pkt[5] == pkt[6]) && (pkt[6] == 0))
					pkt[5] = 24;
				pkt[7] = Convert.ToByte(Row["CalendarNo"]);
				return 8;
			}
			catch (Exception ex)
			{
				if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_Holiday") + ex);
				if (Log != null) Log.ErrorFormat("FormatHolidays() Error: {0}", ex);
				return 0;
			}
		}

		/// <summary>
		/// Reader numbers 2–8 select columns Tz2–Tz8, and any other value, 1 included, uses Tz1; a
		/// null column sends 0. Byte 3 is the reader number counted from zero.
		/// </summary>
		public override int FormatAccessGroups(ref byte[] pkt, DataRow Row, int rdr, bool dummy)
		{
			try
			{
				pkt[0] = 0x2c;
				int ag = (int)Row["AgNo"];
				pkt[1] = (byte)(ag >> 8);
				pkt[2] = (byte)ag;
				pkt[3] = (byte)(rdr - 1);	// this format is for Targa panel only
				pkt[4] = 0;
				switch (rdr)
				{
					case 2: pkt[5] = Row.IsNull("Tz2") ? (byte)0 : Convert.ToByte(Row["Tz2"]); break;
					case 3: pkt[5] = Row.IsNull("Tz3") ? (byte)0 : Convert.ToByte(Row["Tz3"]); break;
					case 4: pkt[5] = Row.IsNull("Tz4") ? (byte)0 : Convert.ToByte(Row["Tz4"]); break;
					case 5: pkt[5] = Row.IsNull("Tz5") ? (byte)0 : Convert.ToByte(Row["Tz5"]); break;
					case 6: pkt[5] = Row.IsNull("Tz6") ? (byte)0 : Convert.ToByte(Row["Tz6"]); break;
					case 7: pkt[5] = Row.IsNull("Tz7") ? (byte)0 : Convert.ToByte(Row["Tz7"]); break;
					case 8: pkt[5] = Row.IsNull("Tz8") ? (byte)0 : Convert.ToByte(Row["Tz8"]); break;
					default: pkt[5] = Row.IsNull("Tz1") ? (byte)0 : Convert.ToByte(Row["Tz1"]); break;
				}

				return 6;
			}
			catch (Exception ex)
			{
				if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_ErrAccGrp") + ex);
				if (Log != null) Log.ErrorFormat("FormatAccessGroups() Error: {0}", ex);
				return 0;
			}
		}

		/// <summary>
		/// Byte 2 holds Enabled, NormOpen, AbnormDial and NormDial in bits 0–3 with the upper
		/// nibble always set, so Enabled plus NormDial gives 0xF9. Byte 6 holds ConRelay,
		/// Supervised and NoXact in bits 0–2.
		/// </summary>
		public override int FormatInputs(ref byte[] pkt, DataRow Row)
		{
			try
			{
				pkt[0] = 0x3b;
				pkt[1] = Convert.ToByte(Row["InpNo"]);
				bool b = (bool)Row["Enabled"];
				pkt[2] = b ? (byte)0x01 : (byte)0x00;
				b = (bool)Row["NormOpen"];
				if (b) pkt[2] = (byte)((int)pkt[2] | 0x02);
				b = (bool)Row["AbnormDial"];
				if (b) pkt[2] = (byte)((int)pkt[2] | 0x04);
				b = (bool)Row["NormDial"];
				if (b) pkt[2] = (byte)((int)pkt[2] | 0x08);
				pkt[2] = (byte)((int)pkt[2] | 0xf0);
				pkt[3] = Convert.ToByte(Row["InpTz"]);
				pkt[4] = Convert.ToByte(Row["InpDelay"]);
				pkt[5] = Convert.ToByte(Row["InpReset"]);
				b = (bool)Row["ConRelay"];
				pkt[6] = b ? (byte)0x01 : (byte)0x00;
				b = (bool)Row["Supervised"];
				if (b) pkt[6] = (byte)((int)pkt[6] | 0x02);
				b = (bool)Row["NoXact"];
				if (b) pkt[6] = (byte)((int)pkt[6] | 0x04);
				pkt[7] = Convert.ToByte(Row["AlertLimit"]);
				pkt[8] = Convert.ToByte(Row["LimitSchedule"]);
				return 9;
			}
			catch (Exception ex)
			{
				if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_ErrInput") + ex);
				if (Log != null) Log.ErrorFormat("FormatInputs() Error: {0}", ex);
				return 0;
			}
		}

		public override int FormatAlps(ref byte[] pkt, DataRowCollection Rows)
		{
			try
			{
				return 0;
			}
			catch (Exception ex)
			{
				if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_ErrAlp") + ex);
				return 0;
			}
		}

		public override int FormatAlpEvents(ref byte[] pkt, DataRow Row)
		{
			try
			{
				return 0;
			}
			catch (Exception ex)
			{
				if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_ErrAlpEvent") + ex);
				return 0;
			}
		}

		public override int FormatCategories(ref byte[] pkt, DataRow Row)
		{
			return 0;
		}

		/// <summary>
		/// Builds the 35-byte reader configuration packet. Boolean columns become single bits,
		/// several small values share one byte, and each event priority below 11 turns on its event
		/// bits.
		/// </summary>
		public override int FormatReaders(ref byte[] pkt, DataRow Row)
		{
			try
			{
				pkt[0] = 0x3a;
				pkt[1] = Convert.ToByte(Row["RdrNo"]);
				bool b = (bool)Row["Enabled"];
				pkt[2] = b ? (byte)0x01 : (byte)0x00;
				b = (bool)Row["RptByp"];
				if (b) pkt[2] = (byte)((int)pkt[2] | 0x02);
				b = (bool)Row["BypUnlock"];
				if (b) pkt[2] = (byte)((int)pkt[2] | 0x04);
				b = (bool)Row["OpnWait"];
				if (b) pkt[2] = (byte)((int)pkt[2] | 0x08);
				b = (bool)Row["Keypad"];
				if (b) pkt[2] = (byte)((int)pkt[2] | 0x10);
				b = (bool)Row["Escort"];
				if (b) pkt[2] = (byte)((int)pkt[2] | 0x20);
				int apb = (int)Row["ApbType"] & 0x0f;
				// Shifted by 6, only the low two bits of ApbType fit in the byte: 3 gives 0xC0,
				// and 5 gives 0x40.
				pkt[2] |= (byte)(apb << 6);
				pkt[3] = Convert.ToByte(Row["CTz"]);
				pkt[4] = Convert.ToByte(Row["CcTz"]);
				pkt[5] = Convert.ToByte(Row["CyTz"]);
				pkt[6] = Convert.ToByte(Row["FaTz"]);
				apb = (int)Row["Cyph"];
				pkt[7] = (byte)(apb >> 8);
				pkt[8] = (byte)apb;
				pkt[9] = Convert.ToByte(Row["Fdd"]);
				pkt[10] = Convert.ToByte(Row["Otl"]);
				pkt[11] = Convert.ToByte(Row["Dst"]);
				pkt[12] = 255;
				pkt[13] = Convert.ToByte(Row["Shunt"]);
				pkt[14] = Convert.ToByte(Row["DegrSchedule"]);
				// The upper nibble of TAApbType lands in the low bits; bits 2 and 3 come from the
				// override flags, and the top nibble is then forced on.
				pkt[15] = (byte)((int)Row["TAApbType"] >> 4);
				b = (bool)Row["ApbOvr"];
				if (b) pkt[15] |= 0x04;
				b = (bool)Row["TzOvr"];
				if (b) pkt[15] |= 0x08;
				pkt[15] |= 0xf0;
				pkt[16] = Convert.ToByte(Row["Sensor"]);
				// A NoOtl value of 2 sets the top bit of the sensor byte.
				pkt[16] |= Convert.ToByte(Row["NoOtl"]) == 2 ? (byte)0x80 : (byte)0x00;
				pkt[17] = Convert.ToByte(Row["Bypass"]);
				pkt[18] = Convert.ToByte(Row["Strike"]);
				apb = (int)Row["DurUse"];			// seconds duress hold time before accepting the code
				pkt[19] = (byte)(apb >> 8);
				pkt[20] = (byte)apb;
				pkt[21] = 10;						// Communication Error timeout for Wiegand
				pkt[22] = 0;						// Communication Error tolerancy for Wiegand
				b = (bool) Row["NoXact"];			// xact resets
				// 35 is 0x23 and 33 is 0x21, so NoXact adds bit 1 on top of bits 0 and 5.
				pkt[23] = b ? (byte)35 : (byte)33;	// always supervised + Alarm From Xact after normal entry
				b = (bool) Row["NoDuress"];
				if (b) pkt[23] |= 0x08;				// Disable Duress Access (glitch in original approach, bit - fixed)
				b = (bool) Row["ExtShunt"];
				if (b) pkt[23] |= 0x80;				// extended degrade (Execute Shunt in AlarmXpert)
				apb = (int)Row["Type"];
				// A reader of Type 1 with no elevator server sets bit 6.
				if ((apb == 1) && ((int)Row["ElevServerId"] == 0)) pkt[23] |= 64;
				apb = (int)Row["ManRule"];
				// ManRule values above 3 set bit 2 here, and its low two bits are sent separately
				// in byte 29.
				if (apb > 3) pkt[23] |= 4;	// Two Credentials
				b = (bool)Row["CRForced"];
				pkt[24] = b ? (byte)1 : (byte)0;
				b = (bool)Row["CROtl"];
				if (b) pkt[24] |= 0x02;
				b = (bool)Row["CRDuress"];
				if (b) pkt[24] |= 0x04;
				b = (bool)Row["CRVoid"];
				if (b) pkt[24] |= 0x08;
				b = (bool)Row["CRApb"];
				if (b) pkt[24] |= 0x10;
				b = (bool)Row["CRDenied"];
				if (b) pkt[24] |= 0x20;
				b = (bool)Row["CRTrack"];
				if (b) pkt[24] |= 0x40;
				apb = (int)Row["ValidPrior"];		// events priorities
				pkt[25] = apb < 11 ? (byte)31 : (byte)0;
				apb = (int)Row["DuPrior"];
				if (apb < 11) pkt[25] |= 32;
				apb = (int)Row["TrkPrior"];
				pkt[26] = apb < 11 ? (byte)8 : (byte)0;
				apb = (int)Row["VPrior"];
				// VPrior controls the top nibble of byte 26 and all of byte 27; byte 27 is set
				// here before ApbPrior can add bit 4.
				if (apb < 11)
				{
					pkt[26] |= 240;
					pkt[27] = 255;
				}
				else pkt[27] = 0;
				apb = (int)Row["ApbPrior"];
				if (apb < 11) pkt[27] |= 16;
				apb = (int)Row["BypPrior"];
				pkt[28] = apb < 11 ? (byte)1 : (byte)0;
				apb = (int)Row["FdPrior"];
				if (apb < 11) pkt[28] |= 2;
				apb = (int)Row["FreePrior"];
				if (apb < 11) pkt[28] |= 24;
				apb = (int)Row["OtlPrior"];
				if (apb < 11) pkt[28] |= 32;
				pkt[29] = (byte)((int)Row["ManRule"] & 3);
				pkt[30] = Convert.ToByte(Row["TagTimeout"]);
				pkt[31] = Convert.ToByte(Row["CatCode"]);
				// CatCode takes bits 0–1, CatFilter bits 2–3 and LockCtl bits from 4 up; larger
				// values spill into the neighbouring fields.
				pkt[31] |= (byte)((int)Row["CatFilter"] << 2);
				pkt[31] |= (byte)((int)Row["LockCtl"] << 4);
				pkt[32] = 0;
				apb = (int)Row["TAType"];
				pkt[33] = (byte)(apb >> 8);
				pkt[34] = (byte)apb;
				return 35;
			}
			catch (Exception ex)
			{
				if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_ErrReader") + ex);
              if (Log != null) Log.ErrorFormat("FormatReaders() Error: {0}", ex);
              return 0;
			}
		}

		/// <summary>
		/// The badge number is written as BCD from pkt[1]. Every later field is placed relative to
		/// n, the value LongToBcd returns, and offset passes n back to the caller. The packet
		/// length is n + 17.
		/// </summary>
		public int FormatBadges(ref byte[] pkt, DataRow Row, ref int offset)
		{
			try
			{
				pkt[0] = 0x40;
				long b = MiscUtils.CheckInt64Null("Badge", Row);
				int n = Utils.LongToBcd(0, b, ref pkt, 1);
				offset = n;
				bool bl = MiscUtils.CheckBooleanNull("Escort", Row);
                pkt[n + 1] = bl ? (byte)1 : (byte)0;
                pkt[n + 1] |= (byte)(SystemSettings.UseMultiApb ? 4 : 0);
                pkt[n + 1] |= (byte)(MiscUtils.CheckBooleanNull("VehicleTag", Row) ? 0x10 : 0);
				bl = MiscUtils.CheckBooleanNull("Resident", Row); 
				if (bl) pkt[n + 1] |= 32;
				pkt[n + 1] |= (byte)(MiscUtils.CheckIntNull("ApbSet", Row) << 6);

				int apb;
				int j = 0;
				// Takes the first two positive groups among aGroup1–aGroup16 into bytes n+2 to
				// n+5; j goes 0, 2, 4 and the loop stops after the second. If fewer are found,
				// those bytes keep what was already in the buffer.
				for (int i = 1; i <= 16; i++)
				{
					apb = MiscUtils.CheckIntNull("aGroup" + i.ToString(), Row);
					if (apb > 0)
					{
						pkt[n + j + 2] = (byte)(apb >> 8);
						pkt[n + j + 3] = (byte)apb;
						j += 2;
						if (j > 2) break;
					}
				}

				apb = MiscUtils.CheckIntNull("Pin", Row);
				// The PIN's decimal digits are read again as hex, so 1234 is sent as 0x12, 0x34. A
				// negative PIN fails the hex parse and the method returns 0.
				apb = int.Parse(apb.ToString(), NumberStyles.HexNumber);
				pkt[n + 6] = (byte)(apb >> 8);
				pkt[n + 7] = (byte)apb;
				// Facility fills the low bits, and Track, Shunt and DurUse add bits 4, 5 and 6.
				pkt[n + 8] = CheckNByte(Row, "Facility", null);
				bl = MiscUtils.CheckBooleanNull("Track", Row);
				if(bl) pkt[n + 8] |= 16;
				bl = MiscUtils.CheckBooleanNull("Shunt", Row);
				if (bl) pkt[n + 8] |= 32;
				bl = MiscUtils.CheckBooleanNull("DurUse", Row);
				if (bl) pkt[n + 8] |= 64;
				pkt[n + 9] = 0;								// Guard Tours
				pkt[n + 10] = 0;							// Guard Tours
				pkt[n + 11] = 0;							// Guard Tours
				pkt[n + 12] = 0x80;							// always use PIN
				pkt[n + 13] = CheckNByte(Row,"Issue", CultureInfo.CurrentCulture);
				pkt[n + 14] = CheckNByte(Row, "AccessTime", CultureInfo.CurrentCulture);
				pkt[n + 15] = CheckNByte(Row, "HolidayCalendar", CultureInfo.CurrentCulture);
				pkt[n + 16] = CheckNByte(Row, "ApbArea", CultureInfo.CurrentCulture);
				return n + 17;
			}
			catch (Exception ex)
			{
				if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_ErrBadge") + ex);
				if (Log != null) Log.ErrorFormat("FormatBadges() Error: {0}", ex);
				return 0;
			}
		}

		/// <summary>
		/// Builds one badge packet from the row at rowIndex, then moves rowIndex past every
		/// following row with the same Facility and Badge. Repeats of a badge therefore give a
		/// single packet, and rowIndex ends on the next different badge or on Rows.Count. rowIndex
		/// must be below Rows.Count; otherwise the exception is caught and 0 is returned with
		/// rowIndex unchanged.
		/// </summary>
		public override int FormatBadges(
			ref byte[] pkt, DataTable tbl, ref int rowIndex)
		{
			int rVal = 0;

			try
			{
				if (tbl == null) return 0;
				else
				{
					int i = 0;
					DataRow dr = tbl.Rows[rowIndex];
					int fac = MiscUtils.CheckIntNull("Facility", dr);
					long bad = MiscUtils.CheckInt64Null("Badge", dr);

					rVal = FormatBadges(ref pkt, dr, ref i);
					// The returned length is always that of the first call, whatever the loop
					// does.
					do
					{
						rowIndex++;
						if (rowIndex >= tbl.Rows.Count)
							break;
						if (i == 0) FormatBadges(ref pkt, dr, ref i);
					}
					while ((fac == MiscUtils.CheckIntNull("Facility", tbl.Rows[rowIndex])) &&
						(bad == MiscUtils.CheckInt64Null("Badge", tbl.Rows[rowIndex])));
				}
			}
			catch (Exception ex)
			{
				if (errorFunc != null) errorFunc(LanguageLoader.GetText("Zenmezo_ErrFmt") + ex);
				if (Log != null) Log.ErrorFormat("FormatBadges() 2 Error: {0}", ex);
				return 0;
			}

			return rVal;
		}
		#endregion
	}
}
