/*
 * Builds door lists and PIN/common-code modes from the ca4Knet API by joining reader tables with
 * the access-reader device status table on panel number and device number. The list queries can
 * first await an optional panel status request, then read readers, then look up each reader's
 * status row to set Locked and StatusDef. IsPINCommonCodeEnabled reads one reader's schedules,
 * lets active schedule changes replace them, and hands them to PinCommonCodeCheck. That method
 * asks ScheduleIsValid which schedules apply now and reduces them to a code from 0 to 4.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VelriRex.API;
using System.Data;

using DorlaLia.Models;
using DorlaLia.Utility;
using VelriRex.Logging;

namespace DorlaLia.Services
{
    public class DoorService 
    {
        private static ILog Log = Logger.GetLogger("DorlaLia");
        private ca4Knet api;

        public DoorService(ca4Knet ap)
        {
            api = ap;
        }

        /// <summary>
        /// Lists the enabled readers returned for a badge and facility, each with its lock state;
        /// the Enabled filter is applied in memory with DataTable.Select, so disabled readers never
        /// appear.
        /// </summary>
        public async Task<List<Door>> Get(long Badge, ushort Facility, bool requestStatus=false,bool wlockRequestStatus=false)
        {
            if(Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("DoorService: Get() --> Badge: "+ Badge+ ", Facility: "+ Facility+", requestStatus: "+ requestStatus.ToString()+", wlockRequestStatus: "+ wlockRequestStatus.ToString());
            }

            // When requested, the panel status request is awaited to completion before readers and
            // statuses are read, and wlockRequestStatus is passed straight through.
            if (requestStatus)
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("DoorService: Get() --> api.RequestPanelStatus() Badge: " + Badge + ", Facility: " + Facility + ", requestStatus: " + requestStatus.ToString() + ", wlockRequestStatus: " + wlockRequestStatus.ToString());
                }
                await Task.Run(() => api.RequestPanelStatus(wlockRequestStatus));
            }
                
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("DoorService: Get() --> Badge: " + Badge + ", Facility: " + Facility + ", requestStatus: " + requestStatus.ToString() + ", wlockRequestStatus: " + wlockRequestStatus.ToString());
            }

            DataTable dtDoors = await Task.Run(() => api.GetAccessReaderByBadge(Badge, Facility));
            List<Door> lstDoors = new List<Door>();

            // Unless every guard holds, the list comes back empty; the device status table is
            // fetched once here and searched for each reader rather than queried per door.
            if (dtDoors != null && dtDoors.Columns != null && dtDoors.Columns.Count > 0 && dtDoors.Rows != null && dtDoors.Rows.Count > 0)
            {
                DataTable dtDeviceStatus = api.GetDeviceStatus(VelriRex.API.DevCat.AccessReader);
                // The rows are those of dtDoors itself; Select with "Enabled=1" keeps only the
                // enabled ones.
                foreach (DataRow dr in dtDoors.Rows[0].Table.Select("Enabled=1"))
                {
                    bool locked = false; int panelNo; int deviceNo; string statusDef = string.Empty;
                    panelNo = Utility.Utility.parseDBInt(dr["PnlNo"]);
                    deviceNo = Utility.Utility.parseDBInt(dr["RdrNo"]);
                    // A reader with no status table or no matching status row keeps Locked false
                    // and an empty StatusDef.
                    if (dtDeviceStatus != null && dtDeviceStatus.Rows != null && dtDeviceStatus.Rows.Count > 0)
                    {
                        // Dev No contains a space, so DataTable expression syntax needs the
                        // brackets; both numbers are ints, so concatenation gives a filter such as
                        // [PanelNo]=2 AND [Dev No]=5, and only the first match is used.
                        DataRow dr1 = dtDeviceStatus.Select("[PanelNo]=" + panelNo + " AND [Dev No]=" + deviceNo).FirstOrDefault();
                        if (dr1 != null)
                        {
                            locked = Utility.Utility.LockStatus(dr1["Description"].ToString());
                            statusDef = Telratix.Common.MiscUtils.CheckStringNull("Description", dr1);
                        }
                    }
                    // Of the methods here, only this one fills caObjectID and the keypad,
                    // card-only schedule (Ctz) and NoXact fields; the rest of the Door is built
                    // the same way as in the other overload.
                    lstDoors.Add(new Door() { caObjectID = (Guid)dr["caObjectID"], PanelNo = panelNo, DoorNo = deviceNo, DoorName = (string)dr["ReaderName"], Locked = locked, StatusDef = statusDef, IskeypadEnabled = (Utility.Utility.parseDBBool(dr["Keypad"])), CardOnlyTimeSchedule = Utility.Utility.parseDBInt(dr["Ctz"]), NoTransactionOnValid = Utility.Utility.parseDBBool(dr["NoXact"]) });
                }
            }

            
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("DoorService: Get()--> DoorList Count: " + lstDoors.Count);
            }

            return lstDoors;
        }

       
        /// <summary>
        /// Lists every enabled reader with its lock state. The rows here are read through the
        /// pnlRef, rdrNo and "device Name" columns, not the PnlNo, RdrNo and ReaderName used by the
        /// badge overload, so the two loops can't be swapped.
        /// </summary>
        public async Task<List<Door>> Get(bool requestStatus=false,bool wlockRequetStatus=false)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("DoorService: Get()--> requestStatus: "+requestStatus.ToString()+", wlockRequestStatus: "+ wlockRequetStatus.ToString());
            }
               
            if (requestStatus)
            {
                if(Log != null && Log.IsDebugEnabled)
                {
                    Log.InfoFormat("DoorService: Get()--> api.RequestPanelStatus()--> requestStatus: "+requestStatus.ToString()+", wlockRequestStatus: "+ wlockRequetStatus.ToString());
                }

                await Task.Run(() => api.RequestPanelStatus(wlockRequetStatus));
            }
               

            DataTable dtDoors = await Task.Run(() => api.GetAccessReaderByBadge(0, 0));
            List<Door> lstDoors = new List<Door>();

            try
            {
                if (dtDoors != null && dtDoors.Rows.Count > 0)
                {
                    DataTable dtDeviceStatus = api.GetDeviceStatus(VelriRex.API.DevCat.AccessReader);
                    foreach (DataRow dr in dtDoors.Select("Enabled=1"))
                    {
                        bool locked = false; int panelNo; int deviceNo; string statusDef = string.Empty;
                        panelNo = Utility.Utility.parseDBInt(dr["pnlRef"]);
                        deviceNo = Utility.Utility.parseDBInt(dr["rdrNo"]);
                        if (dtDeviceStatus != null && dtDeviceStatus.Rows.Count > 0)
                        {
                            DataRow dr1 = dtDeviceStatus.Select("[PanelNo]=" + panelNo + " AND [Dev No]=" + deviceNo).FirstOrDefault();
                            if (dr1 != null)
                            {
                                locked = Utility.Utility.LockStatus(dr1["Description"].ToString());
                                statusDef = Telratix.Common.MiscUtils.CheckStringNull("Description", dr1);
                            }
                        }
                        // Doors built here carry only panel, number, name and status; caObjectID
                        // and the keypad and schedule fields keep their defaults.
                        lstDoors.Add(new Door() { PanelNo = panelNo, DoorNo = deviceNo, DoorName = (string)dr["device Name"], Locked = locked, StatusDef = statusDef }) ;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (Log != null && Log.IsDebugEnabled)
            {   
                Log.InfoFormat("DoorService: Get()--> DoorList : Count:  " + lstDoors.Count);
            }
               
            return lstDoors;
        }

        /// <summary>
        /// Finds one reader by panel and reader number and returns it with its status, or null when
        /// the reader table is empty or has no matching row.
        /// </summary>
        public async Task<Door> GetDoor(int panelNo,int doorNo)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("DoorService: GetDoor() --> panelNo: " + panelNo+ ", doorNo: " + doorNo);
            }
                
            DataTable dtDoors = await Task.Run(() => api.GetReaders(0, 0));
            Door door = null;
            if (dtDoors != null && dtDoors.Rows.Count > 0)
            {
                DataTable dt =await Task.Run(()=>api.GetDeviceStatus(VelriRex.API.DevCat.AccessReader));
                // All reader rows are filtered in memory by PnlRef and RdrNo, for example [PnlRef]
                // = 3  AND [RdrNo] = 7, and the first match is used.
                DataRow dr = dtDoors.Select(string.Format("[PnlRef] = {0}  AND [RdrNo] = {1}", panelNo, doorNo)).FirstOrDefault();
                if (dr != null)
                {
                    bool locked = false;
                    string statusDef = string.Empty;
                    // The status row is matched on the same PanelNo and Dev No key as in the Get
                    // overloads; with no match, Locked stays false and StatusDef stays empty.
                    DataRow dr1 = dt.Select("[PanelNo]=" + panelNo + " AND [Dev No]=" + doorNo).FirstOrDefault();
                    if (dr1 != null)
                    {
                        locked = Utility.Utility.LockStatus(dr1["Description"].ToString());
                        statusDef = Telratix.Common.MiscUtils.CheckStringNull("Description", dr1);
                    }

                    door = new Door() { PanelNo = panelNo, DoorNo = doorNo, DoorName = dr["device Name"].ToString(), Locked=locked,StatusDef=statusDef };
                }
            }

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.InfoFormat("DoorService: GetDoor()--> door:" + Utility.Utility.convertToJSONString(door));
            }
                
            return door;
        }

        public async Task<bool> IsPINCodeEnabled(int panelNo,int deviceNo,long badge,int facility)
        {
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("DoorService: IsPINCodeEnabled() --> started..");
            }
                
            bool result = await Task.Run(() => false); 
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("DoorService: IsPINCodeEnabled() ---> result: {0}",result);
            }
                
            return result;
        }

        /// <summary>
        /// Returns the PIN/common-code mode for one reader. The result is 0 when no reader row
        /// comes back or the reader has no keypad; otherwise it is the code PinCommonCodeCheck
        /// derives from the reader's schedules after schedule-change overrides. Only the first row
        /// GetReaders returns for this panel and device is used.
        /// </summary>
        public async Task<int> IsPINCommonCodeEnabled(int panelNo, int deviceNo)
        {
            int result = 0;
            try
            {
                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("DoorService: IsPINCommonCodeEnabled() started -->" + "Panel No:" + panelNo + " , Device No:" + deviceNo);
                }

                if (Log != null && Log.IsDebugEnabled)
                {
                    Log.DebugFormat("DoorService: ..CardAccess.API->GetReaders() --> " + "Panel No:" + panelNo + " , Device No:" + deviceNo);
                }

                DataTable dt = await Task.Run(() => api.GetReaders(panelNo, deviceNo));
                if (dt != null && dt.Rows.Count > 0)
                {
                    // NullableBitToBit reduces the Keypad column to a bool; without a keypad the
                    // schedules are never read and result stays 0.
                    bool keyPad = Telratix.Common.MiscUtils.NullableBitToBit(dt.Rows[0]["Keypad"]);
                    if (keyPad)
                    {
                        if (Log != null && Log.IsDebugEnabled)
                        {
                            Log.DebugFormat("DoorService: ..CardAccess.API->GetReaders() --> " + "Panel No:" + panelNo + " , Device No:" + deviceNo + "KeyPad:" + keyPad.ToString());
                        }
                            

                        // The starting values are the reader's own schedule numbers from Ctz,
                        // Cctz, Cytz, Fatz and DegrSchedule, each read from the first row by
                        // CheckIntNull.
                        int CardOnlySchedule = Telratix.Common.MiscUtils.CheckIntNull("Ctz", dt.Rows[0]);
                        int CardPinSchedule = Telratix.Common.MiscUtils.CheckIntNull("Cctz", dt.Rows[0]);
                        int CommonCodeSchedule = Telratix.Common.MiscUtils.CheckIntNull("Cytz", dt.Rows[0]);
                        int CommonCode = Telratix.Common.MiscUtils.CheckIntNull("Cyph", dt.Rows[0]);
                        int FreeAccessSchedule = Telratix.Common.MiscUtils.CheckIntNull("Fatz", dt.Rows[0]);
                        int DegradeModeSchedule = Telratix.Common.MiscUtils.CheckIntNull("DegrSchedule", dt.Rows[0]);

                        // Active schedule changes can replace those starting values; FieldNo 0 to
                        // 4 selects, in order, card-only, card+PIN, common-code, free-access and
                        // degrade-mode.
                        DataTable dtScheduleChanges = await Task.Run(() => api.GetScheduleChanges());
                        if (dtScheduleChanges != null && dtScheduleChanges.Rows != null && dtScheduleChanges.Rows.Count > 0)
                        {
                            // Rows are tried in table order. The first whose schedule is valid now
                            // wins and ends the loop; if none is valid, the field ends up holding
                            // the last row's schedule, not the reader's own. Example: schedules 4
                            // (not valid) then 9 (valid) give 9; schedules 4 then 6, both not
                            // valid, give 6.
                            DataRow[] rows = dtScheduleChanges.Select("Active = 1 AND FieldNo = 0");
                            if (rows != null && rows.Count() > 0)
                            {
                                foreach (DataRow row in rows)
                                {
                                    int shNo = Telratix.Common.MiscUtils.NullableIntToInt(row["Schedule"]);
                                    bool isScheduleValid = await Task.Run(() => ScheduleIsValid(shNo, panelNo));
                                    if (isScheduleValid)
                                    {
                                        CardOnlySchedule = shNo;
                                        break;
                                    }
                                    CardOnlySchedule = shNo;
                                }
                            }
                            // Each remaining field follows the same first-valid-else-last rule.
                            rows = dtScheduleChanges.Select("Active = 1 AND FieldNo = 1");
                            if (rows != null && rows.Count() > 0)
                            {
                                foreach (DataRow row in rows)
                                {
                                    int shNo = Telratix.Common.MiscUtils.NullableIntToInt(row["Schedule"]);
                                    bool isScheduleValid = await Task.Run(() => ScheduleIsValid(shNo, panelNo));
                                    if (isScheduleValid)
                                    {
                                        CardPinSchedule = shNo;
                                        break;
                                    }
                                    CardPinSchedule = shNo;
                                }
                            }
                            rows = dtScheduleChanges.Select("Active = 1 AND FieldNo = 2");
                            if (rows != null && rows.Count() > 0)
                            {
                                foreach (DataRow row in rows)
                                {
                                    int shNo = Telratix.Common.MiscUtils.NullableIntToInt(row["Schedule"]);
                                    bool isScheduleValid = await Task.Run(() => ScheduleIsValid(shNo, panelNo));
                                    if (isScheduleValid)
                                    {
                                        CommonCodeSchedule = shNo;
                                        break;
                                    }
                                    CommonCodeSchedule = shNo;
                                }
                            }
                            rows = dtScheduleChanges.Select("Active = 1 AND FieldNo = 3");
                            if (rows != null && rows.Count() > 0)
                            {
                                foreach (DataRow row in rows)
                                {
                                    int shNo = Telratix.Common.MiscUtils.NullableIntToInt(row["Schedule"]);
                                    bool isScheduleValid = await Task.Run(() => ScheduleIsValid(shNo, panelNo));
                                    if (isScheduleValid)
                                    {
                                        FreeAccessSchedule = shNo;
                                        break;
                                    }
                                    FreeAccessSchedule = shNo;
                                }
                            }
                            rows = dtScheduleChanges.Select("Active = 1 AND FieldNo = 4");
                            if (rows != null && rows.Count() > 0)
                            {
                                foreach (DataRow row in rows)
                                {
                                    int shNo = Telratix.Common.MiscUtils.NullableIntToInt(row["Schedule"]);
                                    bool isScheduleValid = await Task.Run(() => ScheduleIsValid(shNo, panelNo));
                                    if (isScheduleValid)
                                    {
                                        DegradeModeSchedule = shNo;
                                        break;
                                    }
                                    DegradeModeSchedule = shNo;
                                }
                            }
                        }

                        if(Log != null && Log.IsDebugEnabled)
                        {
                            Log.DebugFormat("DoorService: .. PINCommonCodeCheck() --> " + "Panel No:" + panelNo + " , Device No:" + deviceNo + ", CardOnlySchedule:" + CardOnlySchedule + ", CardPinSchedule:" + CardPinSchedule + ", CommonCodeSchedule: " + CommonCodeSchedule + "");
                        }

                        // The schedules are checked against the clock again inside
                        // PinCommonCodeCheck, so a schedule picked above as valid is evaluated a
                        // second time there.
                        result = await Task.Run(() => PinCommonCodeCheck(CardOnlySchedule, CardPinSchedule, CommonCodeSchedule, FreeAccessSchedule, DegradeModeSchedule, panelNo));
                        if(Log != null && Log.IsDebugEnabled)
                        {
                            Log.DebugFormat("DoorService: ..PINCommonCodeCheck() --> result:" + result);
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("DoorService: IsPINCommonCodeEnabled() completed... result: " + result);
            }

            return result;
        }
      
        /// <summary>
        /// Reduces five schedule numbers to one mode code, checking each configured schedule
        /// against the current time on panelNo. A schedule number of 0 counts as not configured and
        /// is never passed to ScheduleIsValid, because each &amp;&amp; stops before its await.
        /// Degrade mode and free access are checked first and return early.
        /// </summary>
        private async Task<int> PinCommonCodeCheck(int CardOnlySchedule, int CardPinSchedule, int CommonCodeSchedule, int FreeAccessSchedule, int DegradeModeSchedule, int panelNo)
        {
            if(Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("DoorService: .. PINCommonCodeCheck() -->" + "Panel No:" + panelNo + " , CardOnlySchedule:" + CardOnlySchedule + ", CardPinSchedule:" + CardPinSchedule + ", CommonCodeSchedule: " + CommonCodeSchedule + "");
            }
           
            int result = 0;
            // An active degrade-mode schedule overrides everything else and returns 0 before free
            // access is checked.
            bool validDegrateModeSche = (DegradeModeSchedule > 0) && (await Task.Run(() => ScheduleIsValid(DegradeModeSchedule, panelNo)));
            if (validDegrateModeSche)
            {
                result = 0;
                return result;
            }
            // An active free-access schedule returns 4.
            bool validFreeAccessSche = (FreeAccessSchedule > 0) && (await Task.Run(() => ScheduleIsValid(FreeAccessSchedule, panelNo)));
            if (validFreeAccessSche)
            {
                result = 4;
                return result;
            }

            // With no card-only, card+PIN or common-code schedule, result is 1 and nothing below
            // changes it: validPinSche and validCardSche are false, the common-code test needs a
            // schedule, and the final test needs one too.
            if (CardOnlySchedule == 0 && CardPinSchedule == 0 && CommonCodeSchedule == 0)
            {
                result = 1;
            }

            // && binds tighter than ||, so this is true when the card+PIN schedule is active now,
            // or when there is no card+PIN schedule and a card-only schedule exists but is not
            // active now. Example: CardPin 0 and CardOnly 5 outside its hours give 1.
            bool validPinSche = (CardPinSchedule > 0) && (await Task.Run(() => ScheduleIsValid(CardPinSchedule, panelNo))) ||
                (CardPinSchedule == 0 && CardOnlySchedule > 0) && !(await Task.Run(() => ScheduleIsValid(CardOnlySchedule, panelNo)));

            if (validPinSche)
            {
                result = 1;
            }
            else
            {
                // Otherwise an active card-only schedule gives 0, else an active common-code
                // schedule gives 2; if neither holds, result keeps its value (0, or 1 from the
                // all-zero case).
                bool validCardSche = (CardOnlySchedule > 0) && (await Task.Run(() => ScheduleIsValid(CardOnlySchedule, panelNo)));
                if (validCardSche)
                {
                    result = 0;
                }
                else if (CommonCodeSchedule > 0 && (await Task.Run(() => ScheduleIsValid(CommonCodeSchedule, panelNo))))
                {
                    result = 2;
                }
            }

            // A result of 0 becomes 3 when a configured common-code or card+PIN schedule is not
            // active now and no card-only schedule is active. Example: CardOnly 0, CardPin 0 and
            // CommonCode 7 outside its hours leave result at 0 above, and this test turns it into
            // 3.
            if ((((result == 0) && (CommonCodeSchedule > 0) && !(await Task.Run(() => ScheduleIsValid(CommonCodeSchedule, panelNo)))) ||
                ((result == 0) && (CardPinSchedule > 0) && !(await Task.Run(() => ScheduleIsValid(CardPinSchedule, panelNo))))) && !((CardOnlySchedule > 0) && (await Task.Run(() => ScheduleIsValid(CardOnlySchedule, panelNo)))))
            {
                result = 3;
            }

            if(Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("DoorService: PINCommonCodeCheck() completed--> result:" + result);
            }
            
            return result;
        }

        /// <summary>
        /// Logged wrapper over api.ScheduleIsValidNow for one schedule on one panel; every schedule
        /// check in this class goes through it.
        /// </summary>
        private async Task<bool> ScheduleIsValid(int sched, int panelNo)
        {
            var result = false;
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("DoorService: ScheduleIsValid() --> {0}, {1}", "ScheduleNo: " + sched, "panelNo:" + panelNo);
            }
                
            result = await Task.Run(() => api.ScheduleIsValidNow(sched, panelNo));
            if (Log != null && Log.IsDebugEnabled)
            {
                Log.DebugFormat("DoorService: ScheduleIsValid() --> result:" + result.ToString());
            }
            return result;
        }
    }
}
