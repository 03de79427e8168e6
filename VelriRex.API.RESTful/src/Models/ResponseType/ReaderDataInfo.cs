/*
 * Defines reader shapes with fixed get-only values: a summary record, a full detail record, six
 * value/display option pairs and a badge door result. ReaderDataInfo and ReaderDetails describe
 * the same reader. They share caObjectID, RdrNo 1 and PnlRef 1 (spelled pnlref in ReaderDetails),
 * Last_Edit equals LastUpdated, and Device_Name equals Description. Every pair is a separate
 * literal, so keeping them aligned needs edits in both constructors.
 */
using System;

namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class ReaderDataInfo
    {
        public ReaderDataInfo()
        {
            PnlRef = 1;
            RdrNo = 1;
            // The literal joins PnlRef 1 and RdrNo 1 with padded spaces and a dash; it is fixed,
            // so changing either number does not update it.
            Reader = "1     - 1";
            Device_Name = "Reader1";
            Enabled = true;
            Last_Edit = "2022-01-27T05:46:02.577";
            caObjectID = "529a3e85-c32c-49b3-8484-fe5995204aa3";
        }

        public int PnlRef { get; }
        public int RdrNo { get; }
        public string Reader { get; }
        public string Device_Name { get; }
        public bool Enabled { get; }
        public string Last_Edit { get; }
        public string caObjectID { get; }
    }

    /// <summary>
    /// Holds the full reader settings; besides the values shared with ReaderDataInfo, every Resp
    /// flag is true and most numeric settings are 0.
    /// </summary>
    public class ReaderDetails
	{
		public ReaderDetails()
		{
            // Spelled pnlref in lowercase, unlike PnlRef elsewhere, so code that reads it by name
            // must use this exact casing.
            pnlref = 1;
            RdrNo = 1;
            // LastUpdated repeats ReaderDataInfo.Last_Edit as a separate literal.
            LastUpdated = "2022-01-27T05:46:02.577";
            Description = "Reader1";
            Enabled = true;
            Type = 3;
            APBEntry = 0;
            APBExit = 0;
            APBType = 0;
            // All eleven Resp flags are true, so no response kind is turned off on this instance.
            RespForcedDoor = true;
            RespOTL = true;
            RespDuress = true;
            RespTrackedBadge = true;
            RespVoidBadge = true;
            RespAPBViolate = true;
            RespOtherDenied = true;
            RespBypass = true;
            RespFreeAccess = true;
            RespManualDoorCtrl = true;
            RespCommonCode = true;
            RespValidAccess = true;
            // ValidPrior is 70, while Type is 3 and BadgeUseRegister and CatFilter are 1.
            ValidPrior = 70;
            caObjectID = "529a3e85-c32c-49b3-8484-fe5995204aa3";
            Sensor = 0;
            Bypass = 0;
            Strike = 0;
            TAAPBType = 0;
            LockCtl = 0;
            // APBOvr, Keypad, NoDuress and TZOvr are true; the remaining schedule and code numbers
            // are 0.
            APBOvr = true;
            BadgeUseRegister = 1;
            Ctz = 0;
            Cctz = 0;
            Cytz = 0;
            Cyph = 0;
            Keypad = true;
            NoDuress = true;
            DegrSchedule = 0;
            CatCode = 0;
            CatFilter = 1;
            TZOvr = true;
            CatSchedule = 0;
            Fatz = 0;
        }
        public int pnlref { get; }
        public int RdrNo { get; }
        public string LastUpdated { get; }
        public string Description { get; }
        public bool Enabled { get; }
        public int Type { get; }
        public int APBEntry { get; }
        public int APBExit { get; }
        public int APBType { get; }
        public bool RespForcedDoor { get; }
        public bool RespOTL { get; }
        public bool RespDuress { get; }
        public bool RespTrackedBadge { get; }
        public bool RespVoidBadge { get; }
        public bool RespAPBViolate { get; }
        public bool RespOtherDenied { get; }
        public bool RespBypass { get; }
        public bool RespFreeAccess { get; }
        public bool RespManualDoorCtrl { get; }
        public bool RespCommonCode { get; }
        public bool RespValidAccess { get; }
        public int ValidPrior { get; }
        public string caObjectID { get; }
        public int Sensor { get; }
        public int Bypass { get; }
        public int Strike { get; }
        public int TAAPBType { get; }
        public int LockCtl { get; }
        public bool APBOvr { get; }
        public int BadgeUseRegister { get; }
        public int Ctz { get; }
        public int Cctz { get; }
        public int Cytz { get; }
        public int Cyph { get; }
        public bool Keypad { get; }
        public bool NoDuress { get; }
        public int DegrSchedule { get; }
        public int CatCode { get; }
        public int CatFilter { get; }
        public bool TZOvr { get; }
        public int CatSchedule { get; }
        public int Fatz { get; }
    }
    /// <summary>
    /// This and the next five classes all hold a string ValueMember of "0" with a fixed
    /// DisplayMember, so each defines only one option.
    /// </summary>
    public class ReaderTypeModel
    {
        public ReaderTypeModel() 
        {
            ValueMember = "0";
            DisplayMember = "Door";
        }
        public String ValueMember { get; }
        public String DisplayMember { get; }
    }
    public class OTLControlTypeModel
    {
        public OTLControlTypeModel()
        {
            ValueMember = "0";
            DisplayMember = "Always";
        }
        public String ValueMember { get; }
        public String DisplayMember { get; }
    }
    public class LockControlTypeModel
    {
        public LockControlTypeModel()
        {
            ValueMember = "0";
            DisplayMember = "On Open";
        }
        public String ValueMember { get; }
        public String DisplayMember { get; }
    }
    public class ReaderControlModel
    {
        public ReaderControlModel() 
        {
            ValueMember = "0";
            DisplayMember = "None";
        }
        public String ValueMember { get; }
        public String DisplayMember { get; }
    }
    public class TimeAttendanceType
    {
        public TimeAttendanceType() 
        {
            ValueMember = "0";
            DisplayMember = "None";
        }
        public String ValueMember { get; }
        public String DisplayMember { get; }
    }
    public class TwoManReaderType 
    { 
        public TwoManReaderType()
        {
            ValueMember = "0";
            DisplayMember = "None";
        }
        public String ValueMember { get; }
        public String DisplayMember { get; }
    }
    /// <summary>
    /// The result is fixed at 80 on every instance.
    /// </summary>
    public class DoorOperationByBadgeModel
    {
        public DoorOperationByBadgeModel()
        {
            result = 80;
        }
        public int result { get; }
    }
}
