/*
 * Reads and writes the stored settings of one reader, found by panel number and reader number,
 * through the ClientData layer. Both methods take the same path. They check that the reader
 * exists, run "APIGetReaderObject" to get its caObjectID, and then load a "Reader" business object
 * whose WriteData holds the main-table row and its related tables. The update path copies each
 * supplied info group into that data, replaces the reader categories, runs a schedule-count check
 * and saves through SetData. The read path copies the loaded main-table row back into the caller's
 * info objects. Both report problems as a returned message string.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using System;
using System.Data;
using Telratix.Common;

namespace VelriRex.API
{
	public partial class ca4Knet
    {
		#region helper methods
		/// <summary>
		/// Each of the four info groups is optional: a null group is skipped and its columns keep
		/// the values loaded from storage, while a non-null group overwrites every column it maps,
		/// zero and false included. Categories are optional too. The result is an error text, the
		/// lastError text, or whatever SetData returns. Argument and existence failures return
		/// fixed messages before anything is loaded. Exceptions from Guid.Parse, Convert or missing
		/// tables and columns are not caught here, so they reach the caller.
		/// </summary>
		private string UpdateReaderConfiguration(int PrevPanelNo,  int PrevReaderNo, APIReaderGeneralInfo pReaderGeneralInfo, APIReaderDoorControlInfo pReaderControlInfo, APIReaderOptionsInfo pReaderOptionsInfo, APIReaderPriorityInfo pReaderPriorityInfo, short[] pReaderCategories = null)
		{

			// Zero or negative panel or reader numbers are rejected before any database call is
			// made.
			if (PrevPanelNo <= 0 || PrevReaderNo <= 0)
				return "Panel/Reader no must be greater than zero";

			string ResultLocation = null;
			QueryParamList pms = null;
			DataSet ds;
			// At least one of the four groups must be non-null. A call that passes only
			// pReaderCategories falls to the else branch and returns "No data provided to be
			// updated" without touching the categories.
			if (pReaderGeneralInfo != null || pReaderControlInfo != null || pReaderOptionsInfo != null || pReaderPriorityInfo != null)
			{
				// The reader is checked for existence before its object ID is looked up, so an
				// unknown panel/reader pair returns a message instead of reaching the lookup.
				if (ClientData.ReaderExists(PrevPanelNo, PrevReaderNo) == false)
					return "Reader does not exists!";

					pms = new QueryParamList();
					pms.AddParam("PnlRef", DbType.Int32, PrevPanelNo);
					pms.AddParam("RdrNo", DbType.Int32, PrevReaderNo);
					// The first row of this result set supplies the caObjectID used to load the
					// business object. If the set has no data, nothing is edited or saved and
					// ResultLocation is returned still null.
					ds = ClientData.GetResultSet("APIGetReaderObject", pms);
					if (MiscUtils.GotData(ds))
					{
						// The same parameter list is cleared and rebuilt for the load. RdrRef is
						// given the reader number, the same value as RdrNo.
						pms.Clear();
						pms.AddParam("PnlRef", DbType.Int32, PrevPanelNo);
						pms.AddParam("RdrNo", DbType.Int32, PrevReaderNo);
						pms.AddParam("RdrRef", DbType.Int32, PrevReaderNo);
						// The ID column is turned into text and parsed. A value that is not a
						// GUID, including a DB null whose text is empty, makes Guid.Parse throw a
						// FormatException out of this method.
						pms.AddParam("caObjectID", DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
						// GetData reports failure through the ref ResultLocation. A non-empty
						// message or a null business object skips every edit below, and that
						// message becomes the return value.
						BusinessLayerClass business = ClientData.GetData("Reader", pms, ref ResultLocation, true);
						if (string.IsNullOrEmpty(ResultLocation) && business != null)
						{
							if (pReaderGeneralInfo != null)
							{
								// Every general field is written to row 0 of the main table named
								// by WriteData.MainTable. That row is assumed to exist; an empty
								// table would throw here.
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["ReaderName"] = pReaderGeneralInfo.ReaderName;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Type"] = pReaderGeneralInfo.ReaderType;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Enabled"] = pReaderGeneralInfo.Enabled;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RptByp"] = pReaderGeneralInfo.ReportBypass;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["BypUnlock"] = pReaderGeneralInfo.BypassUnlock;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["NoXact"] = pReaderGeneralInfo.NoTransForValid;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["TZOvr"] = pReaderGeneralInfo.TimeShcedViolateOver;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["OpnWait"] = pReaderGeneralInfo.ReportAccessAfterOpe;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["BadgeUseRegister"] = pReaderGeneralInfo.BadgeUseRegister;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Escort"] = pReaderGeneralInfo.EscortEnabled;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["NoSound"] = pReaderGeneralInfo.NoSound;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["DoubleReadFA"] = pReaderGeneralInfo.DoubleReadUnlocked;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["ExtShunt"] = pReaderGeneralInfo.AlarmShuntReader;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["ShuntTime"] = pReaderGeneralInfo.MaxShuntTime;
                                    }
							if (pReaderControlInfo != null)
							{
								// The door-control group writes schedules, input and relay numbers
								// and keypad/duress flags into the same main-table row.
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Ctz"] = pReaderControlInfo.CardOnlyTimeSchedule;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Fatz"] = pReaderControlInfo.FreeAccessTimeSchedule;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["DegrSchedule"] = pReaderControlInfo.DegradeModeTimeSchedule;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Sensor"] = pReaderControlInfo.SensorInput;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Bypass"] = pReaderControlInfo.BypassInput;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Strike"] = pReaderControlInfo.StrikeRelay;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Keypad"] = pReaderControlInfo.KeypadEnabled;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["NoDuress"] = pReaderControlInfo.DisableDuress;
								// CommonCode is an int whose decimal digits are read again as
								// hexadecimal, so 1234 is stored as 0x1234, which is 4660. A digit
								// string that is not valid hex, such as a negative number, makes
								// Convert throw; this method has no try/catch, so the exception
								// reaches the caller. GetReaderConfig turns the stored integer
								// back into the same decimal digits.
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Cyph"] = Convert.ToInt32(pReaderControlInfo.CommonCode.ToString(), 16);
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Cctz"] = pReaderControlInfo.CardPinSchedule;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Cytz"] = pReaderControlInfo.CommonCodeSchedule;
							}

							if (pReaderOptionsInfo != null)
							{
								// The option fields are copied straight across, except the strike
								// time, which is encoded as described below.
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Shunt"] = pReaderOptionsInfo.ShuntRelay;
								// DoorStrikeTime is stored as one value in "dst"; when
								// DoorStrikeTimeType is 1 and the time is positive, 59 is added
								// before storing, so 1 becomes 60 and 3 becomes 62. A zero or
								// negative time, or any other type, is stored unchanged.
								// GetReaderConfig turns 62 back into 3 with type 1.
								if (pReaderOptionsInfo.DoorStrikeTime > 0 && pReaderOptionsInfo.DoorStrikeTimeType == 1)
									business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["dst"] = pReaderOptionsInfo.DoorStrikeTime + 59;
								else
									business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["dst"] = pReaderOptionsInfo.DoorStrikeTime;

								// The remaining option columns are copied unchanged, so range
								// checks on these values are left to the storage side.
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["LockCtl"] = pReaderOptionsInfo.LockControl;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["TAAPBType"] = pReaderOptionsInfo.TimeAttendanceType;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["ManRule"] = pReaderOptionsInfo.TwoPersonReaderType;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["TagTimeout"] = pReaderOptionsInfo.MultiBadgeReadTime;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Fdd"] = pReaderOptionsInfo.IntrusionDelay;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["APBType"] = pReaderOptionsInfo.StdAPBType;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["APBExit"] = pReaderOptionsInfo.APBExitFromArea;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["APBEntry"] = pReaderOptionsInfo.APBEntryToArea;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["APBOvr"] = pReaderOptionsInfo.APBViolateOverride;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["DurUse"] = pReaderOptionsInfo.DurationUseTime;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["NoOTL"] = pReaderOptionsInfo.OTLControlType;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["Otl"] = pReaderOptionsInfo.StillOpenDelay;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RepeatOTL"] = pReaderOptionsInfo.RepeatStillOpenAlert;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["OTLSchedule"] = pReaderOptionsInfo.OTLEnableSchedule;
							}

							if (pReaderPriorityInfo != null)
							{
								// Each priority goes to row 0 of the separate "ReaderPriority"
								// table, and only when it is above zero. For example,
								// ForceDoorPrior 0 leaves the stored FDPrior as loaded, while the
								// flags after it are always written.
								if (pReaderPriorityInfo.ForceDoorPrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["FDPrior"] = pReaderPriorityInfo.ForceDoorPrior;

								// Response and console-relay flags go to the main table without
								// any condition, unlike the priorities.
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespForcedDoor"] = pReaderPriorityInfo.ForcedDoorResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["CRForced"] = pReaderPriorityInfo.ForcedConsoleRelay;

								if (pReaderPriorityInfo.OpenTooLongPrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["OTLPrior"] = pReaderPriorityInfo.OpenTooLongPrior;

								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespOTL"] = pReaderPriorityInfo.OpenTooLongResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["CROtl"] = pReaderPriorityInfo.OpenTooLongConsoleRelay;

								if (pReaderPriorityInfo.DuressPrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["DuPrior"] = pReaderPriorityInfo.DuressPrior;

								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespDuress"] = pReaderPriorityInfo.DuressResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["CRDuress"] = pReaderPriorityInfo.DuressConsoleRelay;

								if (pReaderPriorityInfo.TrackedBadgePrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["TrkPrior"] = pReaderPriorityInfo.TrackedBadgePrior;

								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespTrackedBadge"] = pReaderPriorityInfo.TrackedBadgeResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["CRTrack"] = pReaderPriorityInfo.TrackedBadgeConsoleRelay;

								if (pReaderPriorityInfo.VoidBadgePrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["VPrior"] = pReaderPriorityInfo.VoidBadgePrior;

								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespVoidBadge"] = pReaderPriorityInfo.VoidBadgeResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["CRVoid"] = pReaderPriorityInfo.VoidBadgeConsoleRelay;

								if (pReaderPriorityInfo.ApbViolatePrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["APBPrior"] = pReaderPriorityInfo.ApbViolatePrior;

								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespAPBViolate"] = pReaderPriorityInfo.ApbViolateResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["CRApb"] = pReaderPriorityInfo.ApbViolateConsoleRelay;

								if (pReaderPriorityInfo.OtherDeniedPrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["OTHPrior"] = pReaderPriorityInfo.OtherDeniedPrior;

								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespOtherDenied"] = pReaderPriorityInfo.OtherDeniedResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["CRDenied"] = pReaderPriorityInfo.OtherDeniedConsoleRelay;

								if (pReaderPriorityInfo.BypassPrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["BypPrior"] = pReaderPriorityInfo.BypassPrior;

								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespBypass"] = pReaderPriorityInfo.BypassResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["AckBypass"] = pReaderPriorityInfo.BypassEnableAck;

								if (pReaderPriorityInfo.FreeAccessPrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["FreePrior"] = pReaderPriorityInfo.FreeAccessPrior;

								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespFreeAccess"] = pReaderPriorityInfo.FreeAccessResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["AckFreeAccess"] = pReaderPriorityInfo.FreeAccessEnableAck;

								if (pReaderPriorityInfo.ManualDoorPrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["ManPrior"] = pReaderPriorityInfo.ManualDoorPrior;

								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespManualDoorCtrl"] = pReaderPriorityInfo.ManualDoorResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["AckManualDoorCtrl"] = pReaderPriorityInfo.ManualDoorEnableAck;

								if (pReaderPriorityInfo.CommonCodePrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["PINPrior"] = pReaderPriorityInfo.CommonCodePrior;

								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespCommonCode"] = pReaderPriorityInfo.CommonCodeResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["AckCommonCode"] = pReaderPriorityInfo.CommonCodeEnableAck;

								if (pReaderPriorityInfo.ValidAccessPrior > 0)
									business.WriteData.Data.Tables["ReaderPriority"].Rows[0]["ValidPrior"] = pReaderPriorityInfo.ValidAccessPrior;

								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["RespValidAccess"] = pReaderPriorityInfo.ValidAccessResp;
								business.WriteData.Data.Tables[business.WriteData.MainTable].Rows[0]["AckValidAccess"] = pReaderPriorityInfo.ValidAccessEnableAck;
							}

							// Categories are replaced only when the array has at least one entry.
							// A null or empty array leaves the existing category rows as loaded.
							if (pReaderCategories != null && pReaderCategories.Length > 0)
							{
								// If the loaded data has no "ReaderCategories" table, dt is null,
								// the delete step is skipped, and the new categories are still
								// added.
								DataTable dt = business.WriteData.Data.Tables["ReaderCategories"];
								if (dt != null && dt.Rows.Count > 0)
								{
									// The existing rows are deleted first, so the given list
									// replaces the reader's categories instead of being added to
									// them.
									foreach (DataRow row in dt.Rows)
									{
										row.Delete();
									}
								}
								for (int i = 0; i < pReaderCategories.Length; i++)
									AddNewReaderCategory(business, (ushort)pReaderCategories[i], PrevPanelNo, PrevReaderNo);
							}

							
							// The schedule check runs on the edited data before anything is saved.
							// When it returns true, the lastError field becomes the result and
							// SetData is not called, so none of the edits are stored.
							bool bRet = CheckScheduleAssignedCount(Convert.ToInt32(PrevPanelNo), business);
							if (bRet == true)
							{
								ResultLocation = lastError;
							}
							else
							{
								// SetData stores all of WriteData, the main row, priority row and
								// category changes together, and its return value is passed back
								// as the result.
								ResultLocation = ClientData.SetData(business.WriteData);
							}

						}
					}
			}
			else
				return "No data provided to be updated";


			return ResultLocation;
		}
		#endregion HelperMethods
		
		#region Dolphin Config Methods

		/// <summary>
		/// Fills the caller's info objects in place. The ref parameters are never reassigned, and a
		/// null object is simply skipped. Unlike the update path, there is no check that the
		/// numbers are above zero; an unknown reader returns "Reader does not exists!". Any
		/// exception is caught and its message returned. On a normal read, the result is the null
		/// or empty ResultLocation left by GetData.
		/// </summary>
		public string GetReaderConfig(int PrevPanelNo, int PrevReaderNo, ref APIReaderGeneralInfo pReaderGeneralInfo, ref APIReaderDoorControlInfo pReaderControlInfo,ref APIReaderOptionsInfo pReaderOptionsInfo, ref APIReaderPriorityInfo pReaderPriorityInfo)
		{
			string ResultLocation = null;
			try
			{
				// This existence check runs inside the try, so a failure in ClientData here is
				// also turned into a returned message.
				if (ClientData.ReaderExists(PrevPanelNo, PrevReaderNo))
				{
					QueryParamList pms = new QueryParamList();
					pms.AddParam("PnlRef", DbType.Int32, PrevPanelNo);
					pms.AddParam("RdrNo", DbType.Int32, PrevReaderNo);
					// If this lookup returns no data, no info object is filled and the method
					// returns null, the same as after a successful read.
					DataSet ds = ClientData.GetResultSet("APIGetReaderObject", pms);
					if (MiscUtils.GotData(ds))
					{
						pms.Clear();
						pms.AddParam("PnlRef", DbType.Int32, PrevPanelNo);
						pms.AddParam("RdrNo", DbType.Int32, PrevReaderNo);
						pms.AddParam("RdrRef", DbType.Int32, PrevReaderNo);
						// As in the update path, a caObjectID that does not parse throws. Here the
						// catch below turns that into the exception message.
						pms.AddParam("caObjectID", DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
						BusinessLayerClass business = ClientData.GetData("Reader", pms, ref ResultLocation, true);
						if (string.IsNullOrEmpty(ResultLocation) && business != null)
						{
							// All values, priorities included, are read from row 0 of the main
							// table. That row must exist; otherwise the indexer throws and the
							// message is returned.
							DataTable DT = business.WriteData.Data.Tables[business.WriteData.MainTable];
							DataRow dr = DT.Rows[0];
	
							if (pReaderGeneralInfo != null)
							{
								// Each field is filled through the MiscUtils Check helper that
								// matches its type, keyed by the column name.
								pReaderGeneralInfo.ReaderName = MiscUtils.CheckStringNull("ReaderName", dr);
								pReaderGeneralInfo.ReaderType = MiscUtils.CheckIntNull("Type", dr);
								pReaderGeneralInfo.Enabled = MiscUtils.CheckBooleanNull("Enabled", dr);
								pReaderGeneralInfo.ReportBypass = MiscUtils.CheckBooleanNull("RptByp", dr);
								pReaderGeneralInfo.BypassUnlock = MiscUtils.CheckBooleanNull("BypUnlock", dr);
								pReaderGeneralInfo.NoTransForValid = MiscUtils.CheckBooleanNull("NoXact", dr);
								pReaderGeneralInfo.TimeShcedViolateOver = MiscUtils.CheckBooleanNull("TZOvr", dr);
								pReaderGeneralInfo.ReportAccessAfterOpe = MiscUtils.CheckBooleanNull("OpnWait", dr);
								pReaderGeneralInfo.BadgeUseRegister = MiscUtils.CheckBooleanNull("BadgeUseRegister", dr);
								pReaderGeneralInfo.EscortEnabled = MiscUtils.CheckBooleanNull("Escort", dr);
								pReaderGeneralInfo.NoSound = MiscUtils.CheckBooleanNull("NoSound", dr);
								pReaderGeneralInfo.DoubleReadUnlocked = MiscUtils.CheckBooleanNull("DoubleReadFA", dr);
								pReaderGeneralInfo.AlarmShuntReader = MiscUtils.CheckBooleanNull("ExtShunt", dr);
								pReaderGeneralInfo.MaxShuntTime = MiscUtils.CheckIntNull("ShuntTime", dr);


							}

							if (pReaderControlInfo != null)
							{
								pReaderControlInfo.CardOnlyTimeSchedule = MiscUtils.CheckIntNull("Ctz", dr);
								pReaderControlInfo.FreeAccessTimeSchedule = MiscUtils.CheckIntNull("Fatz", dr);
								pReaderControlInfo.DegradeModeTimeSchedule = MiscUtils.CheckIntNull("DegrSchedule", dr);
								pReaderControlInfo.SensorInput = MiscUtils.CheckIntNull("Sensor", dr);
								pReaderControlInfo.BypassInput = MiscUtils.CheckIntNull("Bypass", dr);
								pReaderControlInfo.StrikeRelay = MiscUtils.CheckIntNull("Strike", dr);
								pReaderControlInfo.KeypadEnabled = MiscUtils.CheckBooleanNull("Keypad", dr);
								pReaderControlInfo.DisableDuress = MiscUtils.CheckBooleanNull("NoDuress", dr);
								// The stored Cyph integer is formatted as upper-case hex digits,
								// and those digits are parsed as a decimal number. A stored 4660
								// becomes "1234" and is returned as 1234, undoing the conversion
								// in UpdateReaderConfiguration.
								int cyph = MiscUtils.CheckIntNull("Cyph", dr), commonCode;
								// A code saved elsewhere with hex letters (e.g. "1A") has no decimal form and is returned as stored.
								pReaderControlInfo.CommonCode = int.TryParse(cyph.ToString("X"), out commonCode) ? commonCode : cyph;
								pReaderControlInfo.CardPinSchedule = MiscUtils.CheckIntNull("Cctz", dr);
								pReaderControlInfo.CommonCodeSchedule = MiscUtils.CheckIntNull("Cytz", dr);

							}

							if (pReaderOptionsInfo != null)
							{

								// The chained assignment also writes the value it read back into
								// dr. This method never calls SetData, so the change stays in the
								// loaded business object only.
								dr["Shunt"] = pReaderOptionsInfo.ShuntRelay = MiscUtils.CheckIntNull("Shunt", dr);
								// A stored strike time above 59 is minutes plus 59 (62 is 3 minutes, type 1).
								int dst = MiscUtils.CheckIntNull("dst", dr);
								// The value 59 is the boundary. A stored 59 is returned as time 59
								// with type 0, and a stored 60 as time 1 with type 1.
								pReaderOptionsInfo.DoorStrikeTimeType = dst > 59 ? 1 : 0;
								pReaderOptionsInfo.DoorStrikeTime = dst > 59 ? dst - 59 : dst;
								// The remaining option columns are read back unchanged, matching
								// the straight copies in UpdateReaderConfiguration.
								pReaderOptionsInfo.LockControl = MiscUtils.CheckIntNull("LockCtl", dr);
								pReaderOptionsInfo.TimeAttendanceType = MiscUtils.CheckIntNull("TAAPBType", dr);
								pReaderOptionsInfo.TwoPersonReaderType = MiscUtils.CheckIntNull("ManRule", dr);
								pReaderOptionsInfo.MultiBadgeReadTime = MiscUtils.CheckIntNull("TagTimeout", dr);
								pReaderOptionsInfo.IntrusionDelay = MiscUtils.CheckIntNull("Fdd", dr);
								pReaderOptionsInfo.StdAPBType = MiscUtils.CheckIntNull("APBType", dr);
								pReaderOptionsInfo.APBExitFromArea = MiscUtils.CheckIntNull("APBExit", dr);
								pReaderOptionsInfo.APBEntryToArea = MiscUtils.CheckIntNull("APBEntry", dr);
								pReaderOptionsInfo.APBViolateOverride = MiscUtils.CheckBooleanNull("APBOvr", dr);
								pReaderOptionsInfo.DurationUseTime = MiscUtils.CheckIntNull("DurUse", dr);
								pReaderOptionsInfo.OTLControlType = MiscUtils.CheckIntNull("NoOTL", dr);
								pReaderOptionsInfo.StillOpenDelay = MiscUtils.CheckIntNull("Otl", dr);
								pReaderOptionsInfo.RepeatStillOpenAlert = MiscUtils.CheckIntNull("RepeatOTL", dr);
								pReaderOptionsInfo.OTLEnableSchedule = MiscUtils.CheckIntNull("OTLSchedule", dr);

							}

							if (pReaderPriorityInfo != null)
							{
								// Each priority is read as an integer next to its two boolean
								// flags, in the same order the update method writes them.
								pReaderPriorityInfo.ForceDoorPrior = MiscUtils.CheckIntNull("FDPrior", dr);
								pReaderPriorityInfo.ForcedDoorResp = MiscUtils.CheckBooleanNull("RespForcedDoor", dr);
								pReaderPriorityInfo.ForcedConsoleRelay = MiscUtils.CheckBooleanNull("CRForced", dr);
								pReaderPriorityInfo.OpenTooLongPrior = MiscUtils.CheckIntNull("OTLPrior", dr);
								pReaderPriorityInfo.OpenTooLongResp = MiscUtils.CheckBooleanNull("RespOTL", dr);
								pReaderPriorityInfo.OpenTooLongConsoleRelay = MiscUtils.CheckBooleanNull("CROtl", dr);
								pReaderPriorityInfo.DuressPrior = MiscUtils.CheckIntNull("DuPrior", dr);
								// Like the Shunt line, these chained assignments store the value
								// just read back into dr. This happens only for the duress and
								// free-access flags.
								dr["RespDuress"] = pReaderPriorityInfo.DuressResp = MiscUtils.CheckBooleanNull("RespDuress", dr);
								dr["CRDuress"] = pReaderPriorityInfo.DuressConsoleRelay = MiscUtils.CheckBooleanNull("CRDuress", dr);
								pReaderPriorityInfo.TrackedBadgePrior = MiscUtils.CheckIntNull("TrkPrior", dr);
								pReaderPriorityInfo.TrackedBadgeResp = MiscUtils.CheckBooleanNull("RespTrackedBadge", dr);
								pReaderPriorityInfo.TrackedBadgeConsoleRelay = MiscUtils.CheckBooleanNull("CRTrack", dr);
								pReaderPriorityInfo.VoidBadgePrior = MiscUtils.CheckIntNull("VPrior", dr);
								pReaderPriorityInfo.VoidBadgeResp = MiscUtils.CheckBooleanNull("RespVoidBadge", dr);
								pReaderPriorityInfo.VoidBadgeConsoleRelay = MiscUtils.CheckBooleanNull("CRVoid", dr);
								pReaderPriorityInfo.ApbViolatePrior = MiscUtils.CheckIntNull("APBPrior", dr);
								pReaderPriorityInfo.ApbViolateResp = MiscUtils.CheckBooleanNull("RespAPBViolate", dr);
								pReaderPriorityInfo.ApbViolateConsoleRelay = MiscUtils.CheckBooleanNull("CRApb", dr);
								pReaderPriorityInfo.OtherDeniedPrior = MiscUtils.CheckIntNull("OTHPrior", dr);
								pReaderPriorityInfo.OtherDeniedResp = MiscUtils.CheckBooleanNull("RespOtherDenied", dr);
								pReaderPriorityInfo.OtherDeniedConsoleRelay = MiscUtils.CheckBooleanNull("CRDenied", dr);
								pReaderPriorityInfo.BypassPrior = MiscUtils.CheckIntNull("BypPrior", dr);
								pReaderPriorityInfo.BypassResp = MiscUtils.CheckBooleanNull("RespBypass", dr);
								pReaderPriorityInfo.BypassEnableAck = MiscUtils.CheckBooleanNull("AckBypass", dr);
								pReaderPriorityInfo.FreeAccessPrior = MiscUtils.CheckIntNull("FreePrior", dr);
								dr["RespFreeAccess"] = pReaderPriorityInfo.FreeAccessResp = MiscUtils.CheckBooleanNull("RespFreeAccess", dr);
								dr["AckFreeAccess"] = pReaderPriorityInfo.FreeAccessEnableAck = MiscUtils.CheckBooleanNull("AckFreeAccess", dr);
								pReaderPriorityInfo.ManualDoorPrior = MiscUtils.CheckIntNull("ManPrior", dr);
								pReaderPriorityInfo.ManualDoorResp = MiscUtils.CheckBooleanNull("RespManualDoorCtrl", dr);
								pReaderPriorityInfo.ManualDoorEnableAck = MiscUtils.CheckBooleanNull("AckManualDoorCtrl", dr);
								pReaderPriorityInfo.CommonCodePrior = MiscUtils.CheckIntNull("PINPrior", dr);
								pReaderPriorityInfo.CommonCodeResp = MiscUtils.CheckBooleanNull("RespCommonCode", dr);
								pReaderPriorityInfo.CommonCodeEnableAck = MiscUtils.CheckBooleanNull("AckCommonCode", dr);
								pReaderPriorityInfo.ValidAccessPrior = MiscUtils.CheckIntNull("ValidPrior", dr);
								pReaderPriorityInfo.ValidAccessResp = MiscUtils.CheckBooleanNull("RespValidAccess", dr);
								pReaderPriorityInfo.ValidAccessEnableAck = MiscUtils.CheckBooleanNull("AckValidAccess", dr);

							}
						}
					}
				}
				else
					return "Reader does not exists!";
			}
			catch (Exception ex)
			{
				// Any exception is reduced to its message. Info objects filled before the failure
				// keep their new values, so the caller may receive partly filled objects along
				// with an error.
				ResultLocation = ex.Message;
			}
			// Holds the GetData message, the exception text, or the null or empty value left by a
			// normal read.
			return ResultLocation;
		}
		#endregion DolphinConfig Methods

	}
}
