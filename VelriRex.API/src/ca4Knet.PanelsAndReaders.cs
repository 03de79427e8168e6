/*
 * Adds, deletes and updates panel and reader records for ca4Knet, writing each change through
 * ClientData. The insert methods create a blank record with a ClientData "AddNew" call, fill the
 * first row of its main table and save it with SetData. After a successful save, the new
 * caObjectID is passed to AddToPartitionNoId. The delete and update methods first look up the
 * record's caObjectID with a stored query, then act on that ID. The private methods report failure
 * as a returned message string and success as null; ReaderConfiguration stores that message in
 * lastError instead of returning it.
 */
namespace VelriRex.API
{
    using VelriRex.BL.ClientDataHandler;
    using VelriRex.KnownObjects;
    using Telratix.Common;
    using System;
    using System.Data;

    public partial class ca4Knet
    {
        /// <summary>
        /// Returns null on success or a message explaining why nothing was saved. The ZENMEZO and
        /// port numbers pick the parent record and the zone; they are not part of the duplicate
        /// check.
        /// </summary>
        private string InsertPanel(ushort pZENMEZONo, ushort pComPortNo, ushort pPanelNo, string pPanelName, ushort pPanelAddress)
        {
            // Both values are ushort, so this test rejects only zero.
            if (pPanelNo <= 0 || pPanelAddress <= 0) return "Panel No/Panel Address must be greater than zero";
            else if (string.IsNullOrEmpty(pPanelName)) return "Must enter panel Name";
            string err = null;
            // The existence check uses the panel number alone, so a panel with the same number on
            // any other ZENMEZO or port also blocks the insert.
            if (!ClientData.PanelExists(Convert.ToInt32(pPanelNo)))
            {
                // AddNewPanel reports failure through err rather than by returning null, so err is
                // checked before objBL is used.
                BusinessLayerClass objBL = ClientData.AddNewPanel((int)pZENMEZONo, (int)pComPortNo, ref err, true);
                if (string.IsNullOrEmpty(err))
                {
                    Guid caObjectID = new Guid();
                    int zoneid = 0;
                    // GetComPort supplies the ZENMEZO, port and zone mapping that decides which
                    // zone the new panel joins.
                    DataTable dt = GetComPort();
                    // The zone comes from the last matching comm port row, and stays zero when no
                    // row matches this ZENMEZO and port. The filter is built from numbers only, so no
                    // quoting is needed.
                    DataRow[] dr = dt.Select("ZENMEZONo= " + pZENMEZONo + " and ComPort=" + pComPortNo + "");
                    foreach (DataRow row in dr)
                    {
                        zoneid = Convert.ToInt32(row["zoneid"]);
                    }
                    // The new ID is kept in a local because it is needed both in the row and for
                    // the partition call after the save.
                    caObjectID = Guid.NewGuid();
                    // Every field is written to row 0 of the main table, so AddNewPanel must
                    // return a write set that already holds one row. The fixed values below are
                    // defaults for any panel made through this method.
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["caObjectID"] = caObjectID;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PnlNo"] = pPanelNo;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PanelName"] = pPanelName;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Address"] = pPanelAddress;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Enabled"] = true;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Node"] = 0;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["CurrentPwd"] = 0;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["MaxEvt"] = 500;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NoPolling"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PanelType"] = 7;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespOffOnLine"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespDownloads"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespACPowerFail"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespModemActivity"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["EleControlType"] = 0;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Elevators"] = 0;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RemoteDevice"] = 0;
                    // PnlFName and PnlValue are read as parallel arrays by index, so PnlValue must
                    // be at least as long as PnlFName or this loop throws. These values are
                    // written after the fixed defaults above, so they override any field both set.
                    for (int i = 0; i < PnlFName.Length; i++)
                    {
                        objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0][PnlFName[i]] = PnlValue[i];
                    }
                    // ZoneId is written after the PnlFName loop, so the looked-up zone always wins
                    // even if that list names ZoneId.
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["ZoneId"] = zoneid;
                    // SetData returns an error string, and null or empty means the row was stored.
                    err = ClientData.SetData(objBL.WriteData);
                    if (string.IsNullOrEmpty(err))
                    {
                        // The partition link runs only after a successful save, so a failed insert
                        // never leaves a partition entry for an ID that was not stored.
                        AddToPartitionNoId(caObjectID);
                    }
                }
                // Here err is either the AddNewPanel error, the SetData error, or null on success.
                return err;
            }
            else return "Panel Exists!";
        }

        /// <summary>
        /// Deletes the panel that matches all three numbers. It returns null both when the delete
        /// succeeds and when no panel matches.
        /// </summary>
        private string DeletePanel(ushort pZENMEZONo, ushort pComPortNo, ushort pPanelNo)
        {
            // pPanelNo is ushort, so only zero is rejected; the ZENMEZO and port numbers are not
            // checked.
            if (pPanelNo <= 0) return "Panel No must be greater than zero";
            string err = null;
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("PnlNo", DbType.Int32, pPanelNo);
            qpl.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
            qpl.AddParam("ComPort", DbType.Int32, pComPortNo);
            // The panel is looked up by number, ZENMEZO and port together; when nothing matches, err
            // stays null and the call reports success with nothing deleted.
            DataSet ds = ClientData.GetResultSet("APIPanelExists", qpl);

            // If several rows match, only the first row's caObjectID is deleted.
            if (MiscUtils.GotData(ds))
            {
                // The same parameter list is reused, so it is cleared before the ID is added.
                // Otherwise the delete would also receive the lookup parameters.
                qpl.Clear();
                // The ID is read as text and parsed, so the column must hold a value whose string
                // form is a valid Guid, or Guid.Parse throws.
                qpl.AddParam("caObjectID", DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                // DeleteItem is given only the caObjectID, so the record type string "Panel" and
                // that ID decide what is removed.
                err = DeleteItem("Panel", qpl);
            }

            return err;
        }

        /// <summary>
        /// Changes only the name and address of an existing panel. The panel number, ZENMEZO and
        /// port identify the panel and are not changed.
        /// </summary>
        private string UpdatePanel(ushort pZENMEZONo, ushort pComPortNo, ushort pPanelNo, string pPanelName, ushort pPanelAddress)
        {

            // Uses the same validation as InsertPanel, so an update cannot store an address of
            // zero or an empty name.
            if (pPanelNo <= 0 || pPanelAddress <= 0) return "Panel No/Panel Address must be greater than zero";
            else if (string.IsNullOrEmpty(pPanelName)) return "Must enter panel Name";

            string err = null;
            // Both the global number check and the lookup by number, ZENMEZO and port must find the
            // panel. If only the first one does, null is returned and nothing changes.
            if (ClientData.PanelExists(Convert.ToInt32(pPanelNo)))
            {
                QueryParamList qpl = new QueryParamList();
                qpl.AddParam("PnlNo", DbType.Int32, pPanelNo);
                qpl.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);
                qpl.AddParam("ComPort", DbType.Int32, pComPortNo);
                // This is the same scoped lookup DeletePanel uses, so both methods find a panel
                // the same way.
                DataSet ds = ClientData.GetResultSet("APIPanelExists", qpl);

                if (MiscUtils.GotData(ds))
                {
                    qpl.Clear();
                    qpl.AddParam("caObjectID", DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                    // The record is loaded fresh by caObjectID so SetData writes back a full row
                    // in which only the two edited fields differ.
                    BusinessLayerClass objBL = ClientData.GetData("Panel", qpl);
                    // When GetData returns null, err is still null, so the caller gets success
                    // with nothing saved.
                    if (string.IsNullOrEmpty(err) && objBL != null)
                    {
                        objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PanelName"] = pPanelName;
                        objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Address"] = pPanelAddress;

                        err = ClientData.SetData(objBL.WriteData);
                    }
                }
                return err;
            }
            else return "Panel not Exist!";
        }

        /// <summary>
        /// Sends the request to insert, delete or update by pOperation and stores the result
        /// message in lastError. The method always returns 0, so callers must read lastError to see
        /// the outcome. An unrecognised operation leaves lastError unchanged. PanelNo and ReaderNo
        /// are used only by insert; delete and update find the existing reader by PrevPanelNo and
        /// PrevReaderNo. Update receives no new numbers, so it cannot move a reader.
        /// </summary>
        public Int32 ReaderConfiguration(Int32 PrevPanelNo, Int32 PrevReaderNo, Int32 PanelNo, Int32 ReaderNo, APIReaderGeneralInfo pReaderGeneralInfo, APIReaderDoorControlInfo pReaderControlInfo, APIReaderOptionsInfo pReaderOptionsInfo, APIReaderPriorityInfo pReaderPriorityInfo, UInt16 pOperation, Int16[] pReaderCategories = null)
        {
            switch (pOperation)
            {
                case (ushort)eColumnUpdateOptions.Insert:
                    this.lastError = InsertReaderConfiguration(PanelNo, ReaderNo, pReaderGeneralInfo, pReaderControlInfo, pReaderOptionsInfo, pReaderPriorityInfo, pReaderCategories);
                    break;
                case (ushort)eColumnUpdateOptions.Delete:
                    this.lastError = DeleteReaderConfiguration(PrevPanelNo, PrevReaderNo);
                    break;
                case (ushort)eColumnUpdateOptions.Update:
                    this.lastError = UpdateReaderConfiguration(PrevPanelNo, PrevReaderNo, pReaderGeneralInfo, pReaderControlInfo, pReaderOptionsInfo, pReaderPriorityInfo, pReaderCategories);
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Builds a new reader from the four info objects and an optional category list. Only
        /// general info is required; each other info object that is null leaves its fields at the
        /// defaults. Returns null on success.
        /// </summary>
        private string InsertReaderConfiguration(int PanelNo, int ReaderNo, APIReaderGeneralInfo pReaderGeneralInfo, APIReaderDoorControlInfo pReaderControlInfo, APIReaderOptionsInfo pReaderOptionsInfo, APIReaderPriorityInfo pReaderPriorityInfo, Int16[] pReaderCategories = null)
        {
            string err = null;
            if (PanelNo <= 0 || ReaderNo <= 0) return "Panel/Reader no must be greater than zero";
            if (pReaderGeneralInfo == null) return "Reader General Info cannot be null";
            // The duplicate check runs before any record is created, so a duplicate never reaches
            // AddNewReader.
            if (ClientData.ReaderExists(PanelNo, ReaderNo)) return "Reader already exists!";

            int panelType = 0;

            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("pnlNo", DbType.Int32, PanelNo);
            // panelType stays 0 when the panel query returns no row. That 0 is then passed to
            // SetDefaultReaderValue.
            DataSet dsPanelQuery = ClientData.GetResultSet("panelquery", qpl);
            if (MiscUtils.GotData(dsPanelQuery))
                panelType = Convert.ToInt32(dsPanelQuery.Tables[0].Rows[0]["paneltype"]);

            // Like AddNewPanel, AddNewReader reports errors through err. The record is filled only
            // when err is empty and a record came back.
            BusinessLayerClass objBL = ClientData.AddNewReader(PanelNo, ref err, true, true);
            if (string.IsNullOrEmpty(err) && objBL != null)
            {
                var caObjectID = Guid.NewGuid();
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["ReaderName"] = pReaderGeneralInfo.ReaderName;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["caObjectID"] = caObjectID;

                // The strike time values are taken out before the defaults are applied, because
                // SetDefaultReaderValue needs them. Without options both stay 0.
                int hardLockOnTime = 0; int hardLockOnTimeType = 0;
                if (pReaderOptionsInfo != null)
                {
                    hardLockOnTime = pReaderOptionsInfo.DoorStrikeTime;
                    hardLockOnTimeType = pReaderOptionsInfo.DoorStrikeTimeType;
                }
                // Defaults are applied before any caller value is written, so every explicit
                // assignment below overrides the matching default.
                SetDefaultReaderValue(objBL, panelType, hardLockOnTime, hardLockOnTimeType);

                // PnlRef and RdrNo are the keys that ReaderExists and DeleteReaderConfiguration
                // later use to find this reader.
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PnlRef"] = PanelNo;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RdrNo"] = ReaderNo;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Type"] = pReaderGeneralInfo.ReaderType;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Enabled"] = pReaderGeneralInfo.Enabled;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RptByp"] = pReaderGeneralInfo.ReportBypass;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["BypUnlock"] = pReaderGeneralInfo.BypassUnlock;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NoXact"] = pReaderGeneralInfo.NoTransForValid;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["TZOvr"] = pReaderGeneralInfo.TimeShcedViolateOver;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["OpnWait"] = pReaderGeneralInfo.ReportAccessAfterOpe;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["BadgeUseRegister"] = pReaderGeneralInfo.BadgeUseRegister;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Escort"] = pReaderGeneralInfo.EscortEnabled;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NoSound"] = pReaderGeneralInfo.NoSound;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["DoubleReadFA"] = pReaderGeneralInfo.DoubleReadUnlocked;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["ExtShunt"] = pReaderGeneralInfo.AlarmShuntReader;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["ShuntTime"] = pReaderGeneralInfo.MaxShuntTime;

                // With no control info, the schedule, input, relay and keypad fields keep the
                // values SetDefaultReaderValue gave them.
                if (pReaderControlInfo != null)
                {
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Ctz"] = pReaderControlInfo.CardOnlyTimeSchedule;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Fatz"] = pReaderControlInfo.FreeAccessTimeSchedule;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["DegrSchedule"] = pReaderControlInfo.DegradeModeTimeSchedule;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Sensor"] = pReaderControlInfo.SensorInput;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Bypass"] = pReaderControlInfo.BypassInput;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Strike"] = pReaderControlInfo.StrikeRelay;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Keypad"] = pReaderControlInfo.KeypadEnabled;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NoDuress"] = pReaderControlInfo.DisableDuress;
                    // CommonCode's decimal digits are read again as hexadecimal. For example, 1234
                    // becomes 0x1234, which is stored as 4660. A value whose text is not valid hex
                    // makes Convert.ToInt32 throw.
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Cyph"] = Convert.ToInt32(pReaderControlInfo.CommonCode.ToString(), 16);
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Cctz"] = pReaderControlInfo.CardPinSchedule;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Cytz"] = pReaderControlInfo.CommonCodeSchedule;
                }

                if (pReaderOptionsInfo != null)
                {
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Shunt"] = pReaderOptionsInfo.ShuntRelay;
                    // A positive strike time with type 1 is stored with 59 added, so 5 becomes 64.
                    // Any other type, or a time of 0, is stored as given.
                    if (pReaderOptionsInfo.DoorStrikeTime > 0 && pReaderOptionsInfo.DoorStrikeTimeType == 1)
                        objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["dst"] = pReaderOptionsInfo.DoorStrikeTime + 59;
                    else
                        objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["dst"] = pReaderOptionsInfo.DoorStrikeTime;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["LockCtl"] = pReaderOptionsInfo.LockControl;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["TAAPBType"] = pReaderOptionsInfo.TimeAttendanceType;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["ManRule"] = pReaderOptionsInfo.TwoPersonReaderType;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["TagTimeout"] = pReaderOptionsInfo.MultiBadgeReadTime;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Fdd"] = pReaderOptionsInfo.IntrusionDelay;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["APBType"] = pReaderOptionsInfo.StdAPBType;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["APBExit"] = pReaderOptionsInfo.APBExitFromArea;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["APBEntry"] = pReaderOptionsInfo.APBEntryToArea;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["APBOvr"] = pReaderOptionsInfo.APBViolateOverride;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["DurUse"] = pReaderOptionsInfo.DurationUseTime;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NoOTL"] = pReaderOptionsInfo.OTLControlType;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Otl"] = pReaderOptionsInfo.StillOpenDelay;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RepeatOTL"] = pReaderOptionsInfo.RepeatStillOpenAlert;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["OTLSchedule"] = pReaderOptionsInfo.OTLEnableSchedule;
                }

                if (pReaderPriorityInfo != null)
                {
                    // Each priority goes to the separate ReaderPriority table and is written only
                    // when above zero, so 0 keeps the default priority. The response, relay and
                    // acknowledge fields go to the main table and are always written. This table
                    // must have a row 0 whenever priority info is given.
                    if (pReaderPriorityInfo.ForceDoorPrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["FDPrior"] = pReaderPriorityInfo.ForceDoorPrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespForcedDoor"] = pReaderPriorityInfo.ForcedDoorResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["CRForced"] = pReaderPriorityInfo.ForcedConsoleRelay;

                    if (pReaderPriorityInfo.OpenTooLongPrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["OTLPrior"] = pReaderPriorityInfo.OpenTooLongPrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespOTL"] = pReaderPriorityInfo.OpenTooLongResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["CROtl"] = pReaderPriorityInfo.OpenTooLongConsoleRelay;

                    if (pReaderPriorityInfo.DuressPrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["DuPrior"] = pReaderPriorityInfo.DuressPrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespDuress"] = pReaderPriorityInfo.DuressResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["CRDuress"] = pReaderPriorityInfo.DuressConsoleRelay;

                    if (pReaderPriorityInfo.TrackedBadgePrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["TrkPrior"] = pReaderPriorityInfo.TrackedBadgePrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespTrackedBadge"] = pReaderPriorityInfo.TrackedBadgeResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["CRTrack"] = pReaderPriorityInfo.TrackedBadgeConsoleRelay;

                    if (pReaderPriorityInfo.VoidBadgePrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["VPrior"] = pReaderPriorityInfo.VoidBadgePrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespVoidBadge"] = pReaderPriorityInfo.VoidBadgeResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["CRVoid"] = pReaderPriorityInfo.VoidBadgeConsoleRelay;

                    if (pReaderPriorityInfo.ApbViolatePrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["APBPrior"] = pReaderPriorityInfo.ApbViolatePrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespAPBViolate"] = pReaderPriorityInfo.ApbViolateResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["CRApb"] = pReaderPriorityInfo.ApbViolateConsoleRelay;

                    if (pReaderPriorityInfo.OtherDeniedPrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["OTHPrior"] = pReaderPriorityInfo.OtherDeniedPrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespOtherDenied"] = pReaderPriorityInfo.OtherDeniedResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["CRDenied"] = pReaderPriorityInfo.OtherDeniedConsoleRelay;

                    if (pReaderPriorityInfo.BypassPrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["BypPrior"] = pReaderPriorityInfo.BypassPrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespBypass"] = pReaderPriorityInfo.BypassResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["AckBypass"] = pReaderPriorityInfo.BypassEnableAck;

                    if (pReaderPriorityInfo.FreeAccessPrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["FreePrior"] = pReaderPriorityInfo.FreeAccessPrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespFreeAccess"] = pReaderPriorityInfo.FreeAccessResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["AckFreeAccess"] = pReaderPriorityInfo.FreeAccessEnableAck;

                    if (pReaderPriorityInfo.ManualDoorPrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["ManPrior"] = pReaderPriorityInfo.ManualDoorPrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespManualDoorCtrl"] = pReaderPriorityInfo.ManualDoorResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["AckManualDoorCtrl"] = pReaderPriorityInfo.ManualDoorEnableAck;

                    if (pReaderPriorityInfo.CommonCodePrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["PINPrior"] = pReaderPriorityInfo.CommonCodePrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespCommonCode"] = pReaderPriorityInfo.CommonCodeResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["AckCommonCode"] = pReaderPriorityInfo.CommonCodeEnableAck;

                    if (pReaderPriorityInfo.ValidAccessPrior > 0)
                        objBL.WriteData.Data.Tables["ReaderPriority"].Rows[0]["ValidPrior"] = pReaderPriorityInfo.ValidAccessPrior;

                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespValidAccess"] = pReaderPriorityInfo.ValidAccessResp;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["AckValidAccess"] = pReaderPriorityInfo.ValidAccessEnableAck;
                }

                // The first category row of the new record is deleted before the caller's list is
                // added, so only the caller's categories remain. Any rows after the first are
                // kept.
                DataTable dtRC = objBL.WriteData.Data.Tables["ReaderCategories"];
                if (dtRC != null && dtRC.Rows.Count > 0) dtRC.Rows[0].Delete();

                // A null list adds no categories. Each entry is cast to ushort, so a negative
                // Int16 wraps to a large value; for example, -1 becomes 65535.
                if (pReaderCategories != null)
                    for (int i = 0; i < pReaderCategories.Length; i++)
                        AddNewReaderCategory(objBL, (ushort)pReaderCategories[i], PanelNo, ReaderNo);

                // When this check returns true the reader is not saved, and err takes whatever
                // lastError holds at that point. ReaderConfiguration then writes that value back
                // into lastError.
                bool scheduleFlag = CheckScheduleAssignedCount(Convert.ToInt32(PanelNo), objBL);
                if (scheduleFlag)
                {
                    err = lastError;
                }
                else
                {
                    // The category and priority changes are saved together with the main row in
                    // this single SetData call.
                    err = ClientData.SetData(objBL.WriteData);
                    if (string.IsNullOrEmpty(err))
                    {
                        // As with panels, the partition link is added only after the reader row
                        // has been stored.
                        AddToPartitionNoId(caObjectID);
                    }
                }
            }

            return err;
        }

        /// <summary>
        /// Deletes the reader found by its panel and reader numbers. It returns null both on
        /// success and when no reader matches.
        /// </summary>
        private string DeleteReaderConfiguration(int PrevPanelNo, int PrevReaderNo)
        {
            if (PrevPanelNo <= 0 || PrevReaderNo <= 0) return "Panel/Reader no must be greater than zero";
            string err = null;
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("PnlRef", DbType.Int32, PrevPanelNo);
            qpl.AddParam("RdrNo", DbType.Int32, PrevReaderNo);
            // The lookup gives the reader's caObjectID; the first row is used if more than one
            // matches.
            DataSet ds = ClientData.GetResultSet("APIGetReaderObject", qpl);

            if (MiscUtils.GotData(ds))
            {
                // The list is rebuilt for DeleteItem. RdrRef and RdrNo both receive the reader
                // number, alongside the panel number and the found caObjectID.
                qpl.Clear();
                qpl.AddParam("PnlRef", DbType.Int32, PrevPanelNo);
                qpl.AddParam("RdrRef", DbType.Int32, PrevReaderNo);
                qpl.AddParam("RdrNo", DbType.Int32, PrevReaderNo);
                qpl.AddParam("caObjectID", DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                err = DeleteItem("Reader", qpl);
            }

            return err;
        }
    }
}
