/*
 * Builds the binary packets sent to panels from database rows: badge records, access-group
 * time-zone tables and ALP programs, each written into a byte array the caller supplies. The batch
 * FormatBadges calls the per-row FormatBadges once for each distinct badge and chains the records
 * by the offsets they return. It then overwrites the header bytes with the batch id and count.
 * Every formatter catches its own exceptions, reports them through errorFunc and the log, and
 * returns 0 (the batch one returns the offset reached) instead of throwing.
 */
using System;
using System.Data;
using Telratix.Common;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Logging;
using VelriRex.Languages;

namespace VelriRex.Zenmezo.SolvetraPolling.CmdBuilder
{
    public class caAcelSuperterm : caSuperterms
    {
        /// <summary>
        /// Shared by all instances; the null checks in the catch blocks guard against
        /// Logger.GetLogger returning null.
        /// </summary>
        private static ILog Log = Logger.GetLogger<caAcelSuperterm>();
        public caAcelSuperterm(caCommandBuilder.LogError func) : base(func)
        {
            // Kept in errorFunc as well as passed to base; every catch block calls it, when it is
            // not null, with a localized prefix and the exception text.
            errorFunc = func;
        }

        /// <summary>
        /// Writes one badge record at index and returns the offset where the next record starts.
        /// With UsePIV 0 the record ends after SiteNo, with 1 after agency code and site, otherwise
        /// after the Org fields. Returns 0 on any error, and the batch caller then skips that
        /// badge.
        /// </summary>
        public int FormatBadges(ref byte[] pkt, DataRow Row, int index)
        {
            long Badge;
            int pktIndex;
            bool v;
            int WorkData;
            int fieldIndex;


            try
            {
                // Mark the Header of the Packet.
                pkt[0] = 64;

                // Get the Badge Number.
                Badge = MiscUtils.CheckInt64Null("Badge", Row);

                // Serialize it to the Packet.
                pktIndex = Utils.LongToBcd(0, Badge, ref pkt, index) + index -1;

                // The byte at pktIndex + 1 packs several flags: Escort in bit 0 (1), MApbExempt in
                // bit 2 (4), VehicleTag in bit 4 (16), Resident in bit 5 (32) and ApbSet in bits
                // 6–7, so ApbSet 2 adds 2 << 6 = 128.
                v = MiscUtils.CheckBooleanNull("Escort", Row);

                // Set the Escort Data.
                pkt[pktIndex + 1] = (byte)(v ? 1 : 0);

                // Set the Apb Exempt Data.
                pkt[pktIndex + 1] |= (byte)(MiscUtils.CheckBooleanNull("MApbExempt", Row) ? 4 : 0);

                // Set the Vehicle Tag Data.
                pkt[pktIndex + 1] |= (byte)(MiscUtils.CheckBooleanNull("VehicleTag", Row) ? 16 : 0);

                // Set the Resident Data.
                if (MiscUtils.CheckBooleanNull("Resident", Row))
                    pkt[pktIndex + 1] |= 32;
                pkt[pktIndex + 1] |= (byte)(MiscUtils.CheckIntNull("ApbSet", Row) << 6);
              //AccGrp One
                WorkData = MiscUtils.CheckIntNull("AGroup1", Row);
                // Access group numbers are stored high byte first, so AGroup1 = 0x0102 gives 0x01
                // then 0x02.
                pkt[pktIndex + 2] = (byte)(WorkData >> 8);
                pkt[pktIndex + 3] = (byte)WorkData;
                
                // Accgrp Two
                WorkData = MiscUtils.CheckIntNull("AGroup2", Row);
                pkt[pktIndex + 4] = (byte)(WorkData >> 8);
                pkt[pktIndex + 5] = (byte)WorkData;

                // Facility Code.
                pkt[pktIndex + 6] = (byte)(Convert.ToByte(Row["Facility"]) & 0x0F);

                // Now make the bit field for the flags.
                if (MiscUtils.CheckBooleanNull("Track", Row))
                    pkt[pktIndex + 6] |= 0x10;

                if (MiscUtils.CheckBooleanNull("Shunt", Row))
                    pkt[pktIndex + 6] |= 0x20;

                if (MiscUtils.CheckBooleanNull("DurUse", Row))
                    pkt[pktIndex + 6] |= 0x40;

                if (MiscUtils.CheckBooleanNull("FirstInControl", Row))
                    pkt[pktIndex + 6] |= 0x80;

                // Now clear the super_terms
                pkt[pktIndex + 7] = 0;
                pkt[pktIndex + 8] = 0;
                pkt[pktIndex + 9] = 0;

                // Bit map that indicates which Categories are used.
                WorkData = MiscUtils.CheckIntNull("Categories", Row);
                pkt[pktIndex + 10] = (byte)(WorkData >> 8);
                pkt[pktIndex + 11] = (byte)WorkData;



                // Issue Level and Series.
                pkt[pktIndex + 12] = (byte)(CheckNByte(Row, "Issue") | (CheckNByte(Row, "Series") << 4));

                // Access Time Zone
                pkt[pktIndex + 13] = CheckNByte(Row, "AccessTime");

                // Holiday Calendar
                pkt[pktIndex + 14] = CheckNByte(Row, "HolidayCalendar");

                // Apb Area
                pkt[pktIndex + 15] = CheckNByte(Row, "ApbArea");

                // Now the Pin
                WorkData = MiscUtils.CheckIntNull("Pin", Row);
                // Unlike the access groups, the Pin is stored low byte first: Pin 0x00012345 gives
                // 45 23 01 00.
                pkt[pktIndex + 16] = (byte)(WorkData);
                pkt[pktIndex + 17] = (byte)(WorkData >> 8);
                pkt[pktIndex + 18] = (byte)(WorkData >> 16);
                pkt[pktIndex + 19] = (byte)(WorkData >> 24);

                SetPktDataAG16(ref pkt, Row, ref pktIndex);
                // Moves every later field back two bytes for each access group slot beyond
                // AccGrpCount. For example, with AccGrpCount 8 the agency code and the fields
                // after it start 16 bytes earlier than with 16 groups.
                pktIndex -= (16 - VelriRex.Zenmezo.Miscellaneous.SystemSettings.AccGrpCount) * 2;

                //Act as agency code field.

                WorkData = MiscUtils.CheckIntNull("AgencyCode", Row);
                // AgencyCode and SiteNo are written high byte first (offset +20 gets the high
                // byte), the reverse of the order in the source lines.
                pkt[pktIndex + 21] = (Byte)WorkData;
                pkt[pktIndex + 20] = (Byte)(WorkData >> 8);


                // SiteNo
                WorkData = MiscUtils.CheckIntNull("SiteNo", Row);
                pkt[pktIndex + 23] = (byte)WorkData;
                pkt[pktIndex + 22] = (byte)(WorkData >> 8);

                // PersPIVId
                Badge = MiscUtils.CheckInt64Null("PersPIVId", Row);
                // Only the low 40 bits of PersPIVId are sent, as five bytes with the most
                // significant first.
                pkt[pktIndex + 24] = (byte)(Badge >> 32);
                pkt[pktIndex + 25] = (byte)(Badge >> 24);
                pkt[pktIndex + 26] = (byte)(Badge >> 16);
                pkt[pktIndex + 27] = (byte)(Badge >> 8);
                pkt[pktIndex + 28] = (byte)(Badge);
                
                // OrgCategory
                pkt[pktIndex + 29] = CheckNByte(Row, "OrgCategory");

                // OrgId
                WorkData = MiscUtils.CheckIntNull("OrgId", Row);
                // OrgId is stored low byte first, like the Pin.
                pkt[pktIndex + 30] = (byte)(WorkData);
                pkt[pktIndex + 31] = (byte)(WorkData >> 8);

                //OrgAssoc
                pkt[pktIndex + 32] = CheckNByte(Row, "OrgAssoc");

                // All fields up to pktIndex + 32 are written whatever UsePIV is, so pkt must have
                // room for them. UsePIV only picks where the next record starts: +20 (right after
                // the access groups), +24 (after SiteNo) or +33 (after OrgAssoc). With 0 or 1 the
                // next record overwrites the bytes written past that point.
                switch (VelriRex.Zenmezo.Miscellaneous.SystemSettings.UsePIV)
                {
                    case 0:
                        fieldIndex = pktIndex + 20;
                        break;
                    case 1: fieldIndex = pktIndex + 24;
                        break;
                    default:
                    fieldIndex = pktIndex + 33;
                    break;
                    }




            }
            catch (Exception ex)
            {
                if (errorFunc != null)
                {
                    errorFunc(LanguageLoader.GetText("Zenmezo_ErrBadge") + ex);
                }

                if (Log != null)
                {
                    Log.ErrorFormat("FormatBadges() Error: {0}", ex);
                }

                // 0 tells the batch caller this record failed; it then leaves its write offset
                // where it was, so the next badge is written over the partial record.
                fieldIndex = 0;
            }
            return fieldIndex;
        }

        private byte CheckNByte(DataRow row, string field)
        {
            // Null becomes 0. Values above 255 make Convert.ToByte throw, and the caller turns
            // that into a failed record.
            return (byte)(row.IsNull(field) ? 0 : Convert.ToByte(row[field]));
        }

        /// <summary>
        /// Formats up to 12 badges starting after the two header bytes and returns the offset just
        /// past the last good record. rowIndex is advanced in place, so the caller can call again
        /// to continue with the next batch.
        /// </summary>
        public override int FormatBadges(ref byte[] pkt, DataTable tbl, ref int rowIndex)
        {
            var index = 2;
            var badgeCount = 0;
            try
            {
                do
                {
                    DataRow Row;
                    Row = tbl.Rows[rowIndex];
                    // These casts unbox, so the Facility and Badge columns must hold exactly int
                    // and long. If rowIndex is already past the last row, the exception is caught
                    // and 2 is returned with the header unset.
                    var facility = (int)Row["Facility"];
                    var badge = (long)Row["Badge"];
                    var nextIndex = FormatBadges(ref pkt, Row, index);
                    // Skips every following row with the same Facility and Badge, so each badge is
                    // sent once. This only works when duplicate rows are next to each other. For
                    // example, rows (1,5),(1,5),(1,6) give two records, built from the first and
                    // third rows.
                    do
                    {
                        rowIndex++;
                    }
                    while (rowIndex < tbl.Rows.Count && facility == (int)tbl.Rows[rowIndex]["Facility"] && badge == (long)tbl.Rows[rowIndex]["Badge"]);

                    // A failed row still uses up its rows but does not count toward the 12 or move
                    // the write offset.
                    if (nextIndex != 0)
                    {
                        index = nextIndex;
                        badgeCount++;
                    }
                } while ((badgeCount < 12) && (rowIndex < tbl.Rows.Count));
                // Must load the packet header.
                pkt[0] = 81;

                // Get the number of badges sent.
                pkt[1] = (byte)badgeCount;
            }
            catch (Exception ex)
            {
                if (errorFunc != null)
                {
                    errorFunc(LanguageLoader.GetText("Zenmezo_ErrFmt") + ex);
                }

                if (Log != null)
                {
                    Log.ErrorFormat("FormatBadges() 2 Error: {0}", ex);
                }
            }
            return index;
        }
        /// <summary>
        /// Returns the packet length, 21 with 16 time zones for a Solvetra2800 or 13 with 8, and 0 on
        /// error.
        /// </summary>
        public override int FormatAccessGroups(ref byte[] pkt, DataRow Row, int rdr, bool Solvetra2800)
        {
            try
            {
                // Start off with the packet id
                pkt[0] = 86;

                // Now the Access Group Number, High Byte First
                int AgNo = (int)(Row["AgNo"]);
                pkt[1] = (byte)(AgNo >> 8);
                pkt[2] = (byte)(AgNo);

                // Now the blank bytes.
                pkt[3] = 0;
                pkt[4] = 0;

                // Now the Time Zones
                pkt[5] = Row.IsNull("Tz1") ? (byte)0 : Convert.ToByte(Row["Tz1"]);
                pkt[6] = Row.IsNull("Tz2") ? (byte)0 : Convert.ToByte(Row["Tz2"]);
                pkt[7] = Row.IsNull("Tz3") ? (byte)0 : Convert.ToByte(Row["Tz3"]);
                pkt[8] = Row.IsNull("Tz4") ? (byte)0 : Convert.ToByte(Row["Tz4"]);
                pkt[9] = Row.IsNull("Tz5") ? (byte)0 : Convert.ToByte(Row["Tz5"]);
                pkt[10] = Row.IsNull("Tz6") ? (byte)0 : Convert.ToByte(Row["Tz6"]);
                pkt[11] = Row.IsNull("Tz7") ? (byte)0 : Convert.ToByte(Row["Tz7"]);
                pkt[12] = Row.IsNull("Tz8") ? (byte)0 : Convert.ToByte(Row["Tz8"]);

                // A Solvetra2800 group has 16 time-zone bytes; the other type has only the first
                // 8, at offsets 5–12. Null zones are sent as 0.
                if (Solvetra2800)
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

                return Solvetra2800 ? 21 : 13;
            }
            catch (Exception ex)
            {
                if (errorFunc != null)
                {
                    errorFunc(LanguageLoader.GetText("Zenmezo_ErrAccGrp") + ex);
                }
                if (Log != null)
                {
                    Log.ErrorFormat("FormatAccessGroups() 2 Error: {0}", ex);
                }
                return 0;
            }
        }
        /// <summary>
        /// Reads ALP rows from the start of Rows for as long as their ProgNo matches the first
        /// row's, and removes each row it reads. The caller's collection therefore shrinks, and
        /// rows for one program must be contiguous at the front. An empty collection throws at
        /// Rows[0], and the method returns 0.
        /// </summary>
        public override int FormatAlps(ref byte[] pkt, DataRowCollection Rows)
        {
            int n;		// A loop counter.
            int progNo;
            int pktIndex;
            int DIPXCount;
            int RDRXCount;
            int CatXCount;
            // Holds the 2-bit control code placed in bits 6–7 of relay and input bytes.
            int RLYC0N = 0;
            int Z;
            try
            {

                progNo = (int)Rows[0]["ProgNo"];
                pkt[0] = 72;
                pkt[1] = (byte)(progNo >> 8);
                pkt[2] = (byte)progNo;
                n = 0;
                // Zeroes 64 data bytes after the 3-byte header, which is the full area the slot
                // groups below write into.
                while (n < 64)
                {
                    pkt[3 + n] = 0;
                    n++;
                }

                // Format each ALP Row.

                // Init the ALP counters.
                n = 0;
                // The data area is split into slot groups by starting offset: relays from 0,
                // readers from 16, inputs from 32 and categories from 48. Each group's counter
                // advances on its own.
                DIPXCount = 32;
                RDRXCount = 16;
                CatXCount = 48;
                while ((Rows.Count > 0) && ((int)Rows[0]["ProgNo"] == progNo))
                {
                    // Each row fills one slot only, chosen by the first non-zero field among
                    // RelNo, RdrNo, InpNo and CatNo. A row with all four zero is removed without
                    // writing anything.
                    if (Convert.ToByte(Rows[0]["RelNo"]) > 0)
                    {
                        RLYC0N = 0;
                        pktIndex = Convert.ToInt32(Rows[0]["Control"]);
                        // Relay controls 1 and 3 swap places (1→3, 3→1), 2 stays 2, and anything
                        // else becomes 0. For example, RelNo 5 with Control 1 gives 4 | 3 << 6 =
                        // 0xC4.
                        switch (pktIndex)
                        {
                            case 0:
                                RLYC0N = 0;
                                break;
                            case 1:
                                RLYC0N = 3;
                                break;
                            case 2:
                                RLYC0N = 2;
                                break;
                            case 3:
                                RLYC0N = 1;
                                break;
                            default:
                                RLYC0N = 0;
                                break;
                        }
                        pkt[3 + n] = (byte)((int)Rows[0]["RelNo"] - 1);
                        pkt[3 + n] |= (byte)(Convert.ToByte(RLYC0N) << 6);
                        n++;
                    }
                    else if (Convert.ToByte(Rows[0]["RdrNo"]) > 0)
                    {
                        pkt[3 + RDRXCount] = (byte)((int)Rows[0]["RdrNo"] - 1);
                        // Reader bytes hold the zero-based reader number with Control shifted into
                        // the upper nibble.
                        pkt[3 + RDRXCount] |= (byte)(Convert.ToByte(Rows[0]["Control"]) << 4);
                        RDRXCount++;
                    }
                    else if (Convert.ToByte(Rows[0]["InpNo"]) > 0)
                    {
                        RLYC0N = 0;
                        pktIndex = Convert.ToInt32(Rows[0]["Control"]);
                        // Input controls 1–3 pass through unchanged, and any other value,
                        // including 0, becomes 1.
                        switch (pktIndex)
                        {
                            case 1:
                                RLYC0N = 1;
                                break;
                            case 2:
                                RLYC0N = 2;
                                break;
                            case 3:
                                RLYC0N = 3;
                                break;
                            default:
                                RLYC0N = 1;
                                break;
                        }
                        pkt[3 + DIPXCount] = (byte)((int)(Rows[0]["InpNo"]) - 1);
                        pkt[3 + DIPXCount] |= (byte)(Convert.ToByte(RLYC0N) << 6);
                        DIPXCount++;
                    }
                    else if (Convert.ToByte(Rows[0]["CatNo"]) > 0)
                    {
                        // Category numbers are stored as they are, not reduced by one, with
                        // Control in bits 6–7.
                        pkt[3 + CatXCount] = Convert.ToByte(Rows[0]["CatNo"]);
                        pkt[3 + CatXCount] |= (byte)(Convert.ToByte(Rows[0]["Control"]) << 6);
                        CatXCount++;
                    }
                    Rows.Remove(Rows[0]);
                }
                // 0x40 is the size of the data area zeroed above; 0 signals an error.
                Z = 0x40;
            }
            catch (Exception ex)
            {
                if (errorFunc != null)
                {
                    errorFunc(LanguageLoader.GetText("Zenmezo_ErrAlp") + ex);
                }

                if (Log != null)
                {
                    Log.ErrorFormat("FormatAlps() Error: {0}", ex);
                }
                Z = 0;
            }
            return Z;
        }

    }
}
