/*
 * Handles API requests that program links on a panel, plus two helpers for saving panel objects.
 * LinkConfiguration and ActivityLinkConfiguration pick an insert, delete or update routine by
 * operation code, keep any error text in the shared lastError field and turn it into 0 or -1. Link
 * inserts and updates fill row 0 of a business-layer object's main table, resolve a remote link by
 * its display name, run the schedule limit check and only then save through ClientData. Deletes
 * and updates find the stored link from a "panel-link" string and its caObjectID.
 * SetDefaultReaderValue fills a new reader row with defaults that depend on its reader number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Messaging.Common;
using VelriRex.WirelessLocks.Core;
using Telratix.Common;

namespace VelriRex.API
{
    public partial class ca4Knet
    {
        /// <summary>
        /// Writes default reader settings into row 0 of the main table and row 0 of the
        /// readerpriority table of bc.WriteData, so both rows must already exist. The main row must
        /// already carry its rdrno. PanelType selects the strike relay mapping and one priority
        /// override, and RdrStrikeVal with RdrStrkType sets the dst value.
        /// </summary>
        void SetDefaultReaderValue(BusinessLayerClass bc, int PanelType, int RdrStrikeVal, int RdrStrkType)
        {
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = true;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RptByp"] = true;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ManualPriv"] = 0;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Ctz"] = 0;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Fatz"] = 0;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["APBEntry"] = 0;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["APBExit"] = 0;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CatCode"] = 0;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RepeatOTL"] = 3;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["VideoStartTime"] = 50;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["VideoEndTime"] = 50;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["NoofSecsToRecord"] = 0;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["VideoPriorityFrom"] = 1;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["VideoPriorityTo"] = 70;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CatFilter"] = 1;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["BypUnlock"] = true;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespForcedDoor"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespOTL"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespDuress"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespTrackedBadge"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespVoidBadge"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespAPBViolate"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespOtherDenied"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespBypass"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespFreeAccess"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespManualDoorCtrl"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespCommonCode"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespValidAccess"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["AckBypass"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["AckFreeAccess"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["AckManualDoorCtrl"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["AckCommonCode"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["AckValidAccess"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ExtShunt"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["BadgeUseRegister"] = true;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["EnableRecording"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["OpnWait"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["NoOTL"] = 0;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["NoXact"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Escort"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["TZOvr"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["APBOvr"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Keypad"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["NoDuress"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CRForced"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CROtl"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CRDuress"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CRTrack"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CRVoid"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CRApb"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["CRDenied"] = false;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["DvrServerID"] = Guid.Empty;

            // With strike type 1, a positive strike value is raised by 59 before it is stored:
            // RdrStrikeVal 5 gives dst 64. A zero or negative value, or any other strike type, is
            // stored unchanged.
            if (RdrStrikeVal > 0 && RdrStrkType == 1)
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["dst"] = RdrStrikeVal + 59; //Strike keep control
            else
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["dst"] = RdrStrikeVal;

            // rdrno is read back from the row itself, so the caller must set it before this call,
            // because the sensor, bypass and strike numbers below are all derived from it.
            int rdrno = MiscUtils.CheckIntNull("rdrno", bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]);

            // Each reader owns a pair of inputs. The sensor is the odd one, 2n-1, and the bypass
            // is the even one, 2n. For rdrno 3 that gives Sensor 5 and Bypass 6, and for rdrno 1
            // it gives 1 and 2.
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Sensor"] = (rdrno - 1) * 2 + 1;
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Bypass"] = rdrno * 2;
            // Panel types 13 and 16 look up the strike relay in acelRelayMap by zero-based reader
            // index, so rdrno 1 reads element 0 and rdrno must not exceed the map length. Other
            // panel types use the same odd number as the sensor.
            if (PanelType == 13 || PanelType == 16) //ACE-1000 & ACE-4000
            {
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Strike"] = acelRelayMap[rdrno - 1];
            }
            else
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Strike"] = (rdrno - 1) * 2 + 1;

            // The RdrFName/RdrValue pairs are applied after the fixed defaults above, so any
            // column they name overrides the value set there. RdrValue needs at least as many
            // entries as RdrFName.
            int i = 0;
            for (; i < RdrFName.Length; i++)
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0][RdrFName[i]] = RdrValue[i];

            // Priority defaults go into row 0 of the separate readerpriority table from the
            // PriFName/PriValue pairs, and PriValue must be at least as long as PriFName.
            for (i = 0; i < PriFName.Length; i++)
                bc.WriteData.Data.Tables["readerpriority"].Rows[0][PriFName[i]] = PriValue[i];
            // This runs after the priority loop, so reader 2 on panel type 17 always ends with
            // FreePrior 99, whatever PriValue holds.
            if (PanelType == 17 && rdrno == 2)
                bc.WriteData.Data.Tables["readerpriority"].Rows[0]["FreePrior"] = 99;
        }

        /// <summary>
        /// Returns true, and sets lastError, when saving the edited row would leave more than 254
        /// rows in the panel's assigned-schedule list. It starts from the GetAssignedSchedules
        /// result, whose rows hold a Schedule and its CntSchAssigned count, and adjusts that list
        /// in memory for each schedule column of the edited row. It returns false when bc is null
        /// or not ok, when the query returns no data, when no edited row has PnlRef equal to pnlno,
        /// or when anything throws.
        /// </summary>
        bool CheckScheduleAssignedCount(int pnlno, BusinessLayerClass bc)
        {
            bool bRet = false;
            try
            {
                if (bc != null && bc.BusinessLayerOk)
                {
                    QueryParamList qpl = new QueryParamList();
                    qpl.AddParam("pPanelNo", System.Data.DbType.Int32, pnlno);

                    DataSet ds = ClientData.GetResultSet("GetAssignedSchedules", qpl);
                    if (MiscUtils.GotData(ds))
                    {
                        // Only the first main-table row whose PnlRef equals pnlno is examined, and
                        // pnlno is placed in the filter expression as a number.
                        DataRow[] drs = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Select("PnlRef=" + pnlno);
                        if (drs != null && drs.Length > 0)
                        {
                            // schColumns lists the schedule columns to count, and any name the
                            // main table lacks is skipped.
                            foreach (string s in schColumns)
                            {
                                if (bc.WriteData.Data.Tables[bc.WriteData.MainTable].Columns.Contains(s))
                                {
                                    // The count for this schedule is first lowered by one, and a
                                    // row whose count reaches zero is removed. A count of 3
                                    // becomes 2 and the increment below brings it back to 3. A
                                    // count of 1 removes the row, which is then added back with
                                    // count 1.
                                    DataRow[] list = ds.Tables[0].Select("Schedule=" + MiscUtils.CheckNull(s, drs[0]));
                                    if (list != null && list.Length > 0)
                                    {

                                        if (MiscUtils.CheckIntNull("CntSchAssigned", list[0]) > 0)
                                        {
                                            list[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", list[0]) - 1;
                                        }
                                        if (MiscUtils.CheckIntNull("CntSchAssigned", list[0]) == 0)
                                        {
                                            ds.Tables[0].Rows.Remove(list[0]);
                                        }
                                    }

                                    // The lookup is repeated because the row may just have been
                                    // removed. A surviving row has its count raised by one.
                                    // Otherwise a new row with count 1 is added, but only for a
                                    // schedule value above zero, so a zero column never takes a
                                    // place in the list.
                                    list = ds.Tables[0].Select("Schedule=" + MiscUtils.CheckNull(s, drs[0]));
                                    if (list != null && list.Length > 0)
                                    {
                                        list[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", list[0]) + 1;
                                    }
                                    else
                                    {
                                        if (MiscUtils.CheckIntNull(s, drs[0]) > 0)
                                        {
                                            DataRow dr = ds.Tables[0].NewRow();
                                            dr["PnlRef"] = pnlno;
                                            dr["Schedule"] = MiscUtils.CheckIntNull(s, drs[0]);
                                            dr["CntSchAssigned"] = 1;
                                            ds.Tables[0].Rows.Add(dr);
                                        }
                                    }
                                }
                            }
                            // The limit is on the number of rows left in the adjusted list. 254
                            // rows pass, and with 254 already present, one schedule not yet listed
                            // makes 255 and the method returns true.
                            if (ds.Tables[0].Rows.Count > 254)
                            {
                                bRet = true;
                                lastError = "Schedule has already been configured more then 254.";
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception reports the limit as not reached, so callers go on to save.
                bRet = false;
            }

            return bRet;
        }        

        /// <summary>
        /// LinkConfiguration
        /// </summary>
        /// <param name="PrivPanelProg">Panelno-linkno (e.g. 1-1)</param>
        /// <param name="pPanelNo">Panel Number</param>
        /// <param name="pLinkNo">Link number</param>
        /// <param name="pLinkGeneralInfo">Link general Info</param>
        /// <param name="pLinkInputInfo">Link input info</param>
        /// <param name="pLinkOutputInfo">Link output info</param>
        /// <param name="pLinkLicatonInfo">Link locatoin info</param>
        /// <param name="pOperation">Operation value (0 - Insert, 1 - Remove, 2 - Update)</param>
        public int LinkConfiguration(string PrivPanelProg, ushort pPanelNo, ushort pLinkNo, APILinkGenrealInfo pLinkGeneralInfo, APILinkInputInfo pLinkInputInfo, APILinkOutputInfo pLinkOutputInfo, APILinkLocatioRemarks pLinkLicatonInfo, ushort pOperation)
        {
            // Operation 0 inserts using the panel and link numbers, 1 deletes using the
            // PrivPanelProg string alone, and 2 updates the link found through PrivPanelProg. Any
            // other code leaves lastError as it was, so the result then reflects the previous
            // call.
            switch (pOperation) 
            {
                case 0:
                    lastError = InsertLinkConfiguration(pPanelNo, pLinkNo, pLinkGeneralInfo, pLinkInputInfo, pLinkOutputInfo, pLinkLicatonInfo);
                    break;
                case 1:
                    lastError = DeleteLinkConfiguration(PrivPanelProg);
                    break;
                case 2:
                    lastError = UpdateLinkConfiguration(PrivPanelProg, pPanelNo, pLinkNo, pLinkGeneralInfo, pLinkInputInfo, pLinkOutputInfo, pLinkLicatonInfo);
                        break;
            }
            
            // Each routine returns null or empty text on success, so 0 means success and -1 means
            // lastError holds the message.
            return (string.IsNullOrEmpty(lastError)) ? 0 : -1;
        }
        /// <summary>
        /// Creates a new link row for the panel and saves it, returning null or empty text on
        /// success, or the error text. The panel and link numbers must be above zero, general info
        /// is required, and AlertPriority must be at least 1. A link that already exists for the
        /// same panel and number is refused.
        /// </summary>
        string InsertLinkConfiguration(ushort pPanelNo, ushort pLinkNo, APILinkGenrealInfo pLinkGeneralInfo, APILinkInputInfo pLinkInputInfo, APILinkOutputInfo pLinkOutputInfo, APILinkLocatioRemarks pLinkLicatonInfo)
        {
            if (!(pPanelNo > 0 && pLinkNo > 0))
                return "Panel/Link no must be greater than zero";
            else if (pLinkGeneralInfo == null)
                return "Link general info cannot be null";
            else if (pLinkGeneralInfo.AlertPriority < 1)
                return "Priority cannot be less than 0";

            string str = null;
            if (pLinkGeneralInfo != null)
            {
                        // The existence check comes before AddNewLink, so an existing panel and
                        // link pair returns "Link Exists" without creating an object.
                        if (!ClientData.LinkExist(pPanelNo, pLinkNo))
                        {
                            // AddNewLink reports failure through str, and the row is filled only
                            // when str stays empty and an object came back.
                            BusinessLayerClass bc = ClientData.AddNewLink((int)pPanelNo, ref str, true);
                            if (string.IsNullOrEmpty(str) && bc != null)
                            {
                                // The same new Guid becomes the link's caObjectID and, after a
                                // successful save, the key passed to AddToPartitionNoId.
                                Guid g = Guid.NewGuid();
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = g;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PnlRef"] = pPanelNo;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ProgNo"] = pLinkNo;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = pLinkGeneralInfo.Enabled;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Dialup"] = pLinkGeneralInfo.DailupActivation;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RptXact"] = pLinkGeneralInfo.ReportActivity;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LinkName"] = pLinkGeneralInfo.LinkName;

                                DataTable dt = GetLinkList();
                                // The remote link is resolved by comparing RemoteLinkProgram with
                                // each DisplayMember using case-sensitive equality, then copying
                                // that row's pnlRef and ValueMember. The loop does not stop at a
                                // match, so the last matching row wins. With no match, LnkPnl and
                                // LnkProg keep what AddNewLink put there. An empty name or an
                                // empty list sets both to 0.
                                if (dt != null && dt.Rows.Count > 0 && !string.IsNullOrEmpty(pLinkGeneralInfo.RemoteLinkProgram))
                                {
                                    foreach (DataRow r in dt.Rows)
                                    {
                                        if (MiscUtils.CheckStringNull("DisplayMember", r).Equals(pLinkGeneralInfo.RemoteLinkProgram))
                                        {
                                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LnkPnl"] = r["pnlRef"];
                                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LnkProg"] = r["ValueMember"];
                                        }
                                    }
                                }
                                else
                                {
                                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LnkPnl"] = 0;
                                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LnkProg"] = 0;
                                }
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Etz"] = pLinkGeneralInfo.EnabledSchedule;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ManualPriv"] = pLinkGeneralInfo.ManualPrigilege;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Priority"] = pLinkGeneralInfo.AlertPriority;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespReq"] = pLinkGeneralInfo.AlertResponseRequire;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MapId"] = 0;

                                // The input, output and location info are read here without a null
                                // check, so all three must be supplied for an insert.
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["TrkTZ"] = pLinkInputInfo.TrackSchedule;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Inp1"] = pLinkInputInfo.InputIn1;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Inp2"] = pLinkInputInfo.InputIn2;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Inp3"] = pLinkInputInfo.InputIn3;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Inp4"] = pLinkInputInfo.InputIn4;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Inp5"] = pLinkInputInfo.InputIn5;

                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["On1"] = pLinkOutputInfo.OutputOn1;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["On2"] = pLinkOutputInfo.OutputOn2;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["On3"] = pLinkOutputInfo.OutputOn3;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["On4"] = pLinkOutputInfo.OutputOn4;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["On5"] = pLinkOutputInfo.OutputOn5;

                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Off1"] = pLinkOutputInfo.OutputOff1;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Off2"] = pLinkOutputInfo.OutputOff2;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Off3"] = pLinkOutputInfo.OutputOff3;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Off4"] = pLinkOutputInfo.OutputOff4;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Off5"] = pLinkOutputInfo.OutputOff5;

                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Trk1"] = pLinkOutputInfo.OutputTrack1;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Trk2"] = pLinkOutputInfo.OutputTrack2;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Trk3"] = pLinkOutputInfo.OutputTrack3;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Trk4"] = pLinkOutputInfo.OutputTrack4;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Trk5"] = pLinkOutputInfo.OutputTrack5;

                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Remarks"] = pLinkLicatonInfo.Remarks;
                                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Location"] = pLinkLicatonInfo.Location;

                                // The schedule limit is checked before anything is stored. When
                                // the check fails, str takes the message that
                                // CheckScheduleAssignedCount left in lastError, and nothing is
                                // saved.
                                bool chklimit = CheckScheduleAssignedCount(Convert.ToInt32(pPanelNo), bc);
                                if (chklimit)
                                {
                                    str = lastError;
                                }
                                else
                                {
                                    // SetData returns empty text on success, and only then is the
                                    // new object id registered, so a failed save leaves no
                                    // partition entry.
                                    str = ClientData.SetData(bc.WriteData);
                                    if (string.IsNullOrEmpty(str))
                                    {
                                        AddToPartitionNoId(g);
                                    }
                                }
                            }
                        }
                        else
                            str = "Link Exists";                
                
            }

            return str;
        }
        /// <summary>
        /// Deletes the stored link found by its panel and link numbers, returning null or empty
        /// text on success or the error text.
        /// </summary>
        string DeleteLinkConfiguration(string PrivPanelProg)
        {
            string str = null;
            int pnlno = 0, prog = 0;
            // A string such as "3-12" gives panel 3 and link 12, and any parts after the second
            // are ignored. A string with no dash leaves both numbers at 0. A part that is not
            // numeric makes Convert.ToInt32 throw.
            string[] s = PrivPanelProg.Split('-');
            if (s.Length > 1)
            {
                pnlno = Convert.ToInt32(s[0]);
                prog = Convert.ToInt32(s[1]);
            }

            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("PnlRef", System.Data.DbType.Int32, pnlno);
            qpl.AddParam("ProgNo", System.Data.DbType.Int32, prog);

            // The lookup by PnlRef and ProgNo supplies the caObjectID, which is added to the same
            // parameter list, so DeleteItem receives all three parameters.
            DataSet ds = ClientData.GetResultSet("APIgetlinkinfo", qpl);
            if (MiscUtils.GotData(ds))
            {
                qpl.AddParam("caObjectID", System.Data.DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                str = DeleteItem("Link", qpl);
            }
            else
                str = "Link does not exists";

            return str;
        }
        /// <summary>
        /// Rewrites the stored link found through PrivPanelProg with the supplied info and saves
        /// it. All four info objects are required, and AlertPriority must be at least 1. PnlRef and
        /// ProgNo are not rewritten, so pPanelNo and pLinkNo do not move the link to another panel
        /// or number.
        /// </summary>
        string UpdateLinkConfiguration(string PrivPanelProg, ushort pPanelNo, ushort pLinkNo, APILinkGenrealInfo pLinkGeneralInfo, APILinkInputInfo pLinkInputInfo, APILinkOutputInfo pLinkOutputInfo, APILinkLocatioRemarks pLinkLicatonInfo)
        {              
            if (pLinkGeneralInfo == null || pLinkInputInfo == null || pLinkOutputInfo == null || pLinkLicatonInfo == null)
                return "Link info cannot be null";
            if (pLinkGeneralInfo.AlertPriority < 1)
                return "Priority cannot be less than 0";

            string str = null;
            int pnlno = 0, prog = 0;
            // PrivPanelProg is parsed as in DeleteLinkConfiguration, so "1-1" gives panel 1, link
            // 1, and a string with no dash leaves both numbers at 0.
            string[] s = PrivPanelProg.Split('-');
            if (s.Length > 1)
            {
                pnlno = Convert.ToInt32(s[0]);
                prog = Convert.ToInt32(s[1]);
            }

            // The update goes ahead only when the general, input, output and location info are all given. Each
            // of these is then used in full, so every field of the stored row is replaced.
            if (!(pLinkGeneralInfo == null && pLinkInputInfo == null && pLinkOutputInfo == null))
            {
                QueryParamList qpl = new QueryParamList();
                qpl.AddParam("PnlRef", System.Data.DbType.Int32, pnlno);
                qpl.AddParam("ProgNo", System.Data.DbType.Int32, prog);

                DataSet ds = ClientData.GetResultSet("APIgetlinkinfo", qpl);
                // When no stored row matches, the call reports that the link does not exist.
                if (!MiscUtils.GotData(ds))
                    str = "Link does not exists";
                if (MiscUtils.GotData(ds))
                {
                    // The caObjectID from the lookup is added to the same parameter list, and
                    // GetData uses that list to load the full Link object for editing.
                    qpl.AddParam("caObjectID", System.Data.DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));                
                    BusinessLayerClass bc = ClientData.GetData("Link", qpl);
                    if (bc != null)
                    {
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Enabled"] = pLinkGeneralInfo.Enabled;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Dialup"] = pLinkGeneralInfo.DailupActivation;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RptXact"] = pLinkGeneralInfo.ReportActivity;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LinkName"] = pLinkGeneralInfo.LinkName;

                        // The remote link is resolved as in the insert: the last row whose
                        // DisplayMember matches wins, no match keeps the stored values, and an
                        // empty name or empty list sets both to 0.
                        DataTable dt = GetLinkList();
                        if (dt != null && dt.Rows.Count > 0 && !string.IsNullOrEmpty(pLinkGeneralInfo.RemoteLinkProgram))
                        {
                            foreach (DataRow r in dt.Rows)
                            {
                                if (MiscUtils.CheckStringNull("DisplayMember", r).Equals(pLinkGeneralInfo.RemoteLinkProgram))
                                {
                                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LnkPnl"] = r["pnlRef"];
                                    bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LnkProg"] = r["ValueMember"];
                                }
                            }
                        }
                        else
                        {
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LnkPnl"] = 0;
                            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LnkProg"] = 0;
                        }
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Etz"] = pLinkGeneralInfo.EnabledSchedule;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ManualPriv"] = pLinkGeneralInfo.ManualPrigilege;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Priority"] = pLinkGeneralInfo.AlertPriority;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RespReq"] = pLinkGeneralInfo.AlertResponseRequire;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["MapId"] = 0;

                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["TrkTZ"] = pLinkInputInfo.TrackSchedule;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Inp1"] = pLinkInputInfo.InputIn1;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Inp2"] = pLinkInputInfo.InputIn2;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Inp3"] = pLinkInputInfo.InputIn3;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Inp4"] = pLinkInputInfo.InputIn4;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Inp5"] = pLinkInputInfo.InputIn5;

                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["On1"] = pLinkOutputInfo.OutputOn1;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["On2"] = pLinkOutputInfo.OutputOn2;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["On3"] = pLinkOutputInfo.OutputOn3;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["On4"] = pLinkOutputInfo.OutputOn4;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["On5"] = pLinkOutputInfo.OutputOn5;

                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Off1"] = pLinkOutputInfo.OutputOff1;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Off2"] = pLinkOutputInfo.OutputOff2;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Off3"] = pLinkOutputInfo.OutputOff3;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Off4"] = pLinkOutputInfo.OutputOff4;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Off5"] = pLinkOutputInfo.OutputOff5;

                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Trk1"] = pLinkOutputInfo.OutputTrack1;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Trk2"] = pLinkOutputInfo.OutputTrack2;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Trk3"] = pLinkOutputInfo.OutputTrack3;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Trk4"] = pLinkOutputInfo.OutputTrack4;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Trk5"] = pLinkOutputInfo.OutputTrack5;

                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Remarks"] = pLinkLicatonInfo.Remarks;
                        bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["Location"] = pLinkLicatonInfo.Location;

                        // The limit check is keyed on pPanelNo and finds the edited row through
                        // its PnlRef, so pPanelNo must equal the stored panel number for this
                        // link's schedules to be counted.
                        bool chklimit = CheckScheduleAssignedCount(Convert.ToInt32(pPanelNo), bc);
                        if (chklimit)
                        {
                            str = lastError;
                        }
                        else
                        {
                            // The save result, empty on success, becomes the return value that
                            // LinkConfiguration stores in lastError.
                            str = ClientData.SetData(bc.WriteData);
                        }

                    }
                }                        
            }

            return str;
        } 

        /// <summary>
        /// ActivityLinkConfiguration
        /// </summary>
        public int ActivityLinkConfiguration(ushort pPanelNo, ushort pActivityLinkNo, APIActivityLinkGeneralInfo pActivityLinkGeneralInfo, List<int> pPanelList, DataTable pRelayList, DataTable pReaderList, DataTable pInputList, DataTable pPersonnelList, ushort pOperation)
        {
            // This follows the same contract as LinkConfiguration: 0 inserts, 1 deletes by panel
            // and activity link number, and 2 updates. Any other code leaves lastError unchanged.
            // The result is 0 when lastError is empty and -1 otherwise.
            switch (pOperation) 
            {
                case 0:
                    lastError = InsertActivityLink(pPanelNo, pActivityLinkNo, pActivityLinkGeneralInfo, pPanelList, pRelayList, pReaderList, pInputList, pPersonnelList);
                    break;
                case 1:
                    lastError = DeleteActivityLink(pPanelNo, pActivityLinkNo);
                    break;
                case 2:
                    lastError = UpdateActivityLink(pPanelNo, pActivityLinkNo, pActivityLinkGeneralInfo, pPanelList, pRelayList, pReaderList, pInputList, pPersonnelList);
                    break;
            }
            
            return (string.IsNullOrEmpty(lastError)) ? 0 : -1;
        }        
    }
}
