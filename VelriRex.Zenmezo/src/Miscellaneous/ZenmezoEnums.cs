namespace VelriRex.Zenmezo.Miscellaneous
{
    // *************************************************
    // Type definitions for stuff
    //
    // Panel Type
    public enum ZenmezoPanelType
    {
        /// <summary>
        /// These values are the family codes stored in PanelInfo.PanelType; raw database types are
        /// mapped onto them there.
        /// </summary>
        PnlLegacy = 0,
        PnlSuper1 = 1,
        PnlSuper2 = 2,
        PnlSuper = 3,
        PnlAccel = 4,              //Legacy Accelaterm
        PnlAccelaterm = 5,         //64 byte Accelaterm
        PnlAccelatermCL = 6,       //64 byte Accelaterm with Aperio
        PnlSingleDoor = 7,         //91 byte Single Door
        PnlSingleDoorCL = 8,       //91 byte Single Door with Aperio
        /// <summary>
        /// 101 is also the raw database type for wireless panels, so the mapping matches it
        /// directly.
        /// </summary>
        PnlWireless = 101
    };

    //-----------------------------------------------------
    //Transaction result code returned from the panel (status part of the message).
    //  See DataType = Sts in PanelResp for the definition of this field when an
    // ACK message is returned
    public enum ZenmezoStatus : int {
        // <summary> transaction accepted
        StsOk = 0x01
        // <summary> transaction aborted due to some error
        , StsErr = 0x03
        // <summary> records not found  (used only in response to WarmStart Command)
        , StsNex = 0x05
        // <summary> overflow detected  (used only in response to WarmStart Command)
        , StsOvf = 0x06
        // <summary> transaction aborted due to invalid logic: see RespFlags for details
        , StsLog = 0x07
        // <summary> transaction aborted due to some error
        , StsMsg = 0x08
    };

    //-----------------------------------------------------
    // ALARM MESSAGE SUBTYPES:  See caenum.h for typedef TAlarmSubType
    //
    //-----------------------------------------------------
    // access/link and alp alarm message subtypes.

    //-----------------------------------------------------
    //Access Button Status Message Sub Types.
    public enum ZenmezoXAlp : int { 
          // <summary> apb unlocked ("DO")
          AlpDo = 0x00 
          // <summary> apb locked ("UNDO")
        , AlpUnDo = 0x01 
        // <summary> apb area unlocked ("DO")
        , MAlpDo = 0x02 
        // <summary> apb area locked ("UNDO")
        , MAlpUnDo = 0x03 
    };

    //-----------------------------------------------------
    // Link Status Message Sub Types. 
    public enum ZenmezoXLink : int { 
             // <summary> link disconnected
             LnkOff = 0x00 
             // <summary> link connected
            , LnkOn = 0x01 
            // <summary> autodial link disconnected
            , MLnkOff = 0x02 
            // <summary> autodial link connected
            , MLnkOn = 0x03 
            // <summary> all autodial links disconnected
            , MLnkNorm = 0x04 
    };

    //-----------------------------------------------------
    //Panel Status Message Sub Types. 
    public enum ZenmezoXPanel : int { 
        // <summary> warmstart has been executed or 3 minute power loss
        PnlFail = 0x00 
            , ACOff = 0x01 
            , ACOn = 0x02 
            , LastOut = 0x04 
            // <summary> camage6.2 - sendmessages first
            , FirstIn = 0x05 
            // <summary> camage6.2 - lock out depending on schedules
            , SchedLock = 0x06 
            // <summary> camage6.2 - locked out by operator (apb or legacy anti passback)
            , ManualLock = 0x07 
        };

    //-----------------------------------------------------
    //Panel Status
    public enum ZenmezoXPnlStatus : int { 
        // <summary> warmstart has been executed or 3 minute power loss
        PnlFail = 0x01 
            , ACOff = 0x02 
            , ACOn = 0x03 
            , PnlResp = 0x04 
            , PnlFirm = 0x05 
            , PnlData = 0x06 
            , PnlAccGrps = 0x07 
            , PnlBadge = 0x08 
            , LastOut = 0x09 
            , FirstIn = 0x0A 
    };

    //-----------------------------------------------------
    //Relays Status Message Sub Types. 
    public enum ZenmezoXRelay : int { 
        // <summary> camage6.2 - relay off
        RelOff = 0x00 
            // <summary> camage6.2 - relay on
            , RelOn = 0x01 
            // <summary> camage6.2 - relay manually turned off
            , MRelOff = 0x02 
            // <summary> camage6.2 - relay manually turned on
            , MRelOn = 0x03 
            // <summary> camage6.2 - relay manually held off
            , MRelHold = 0x04 
    };

    //-----------------------------------------------------
    //Input Status Message Sub Types. 
    public enum ZenmezoXInput : int { 
        // <summary> camage6.2 - input normal
        InpNorm = 0x00 
            // <summary> camage6.2 - input abnormal
            , InpAbnorm = 0x01 
            // <summary> camage6.2 - supervised input shorted
            , SupvShort = 0x02 
            // <summary> camage6.2 - supervised input open
            , SupvOpen = 0x03 
            // <summary> camage6.2 - supervised input fault
            , SupvFault = 0x04 
            // <summary> camage6.2 - input in tamper alarm
            , TamperAbnorm = 0x05 
            // <summary> camage6.2 - input not in tamper alarm
            , TamperNorm = 0x06 
    };

    //-----------------------------------------------------
    //Status Messages (cardtransaction or poll)
    //CRD
    public enum PollState
    {
        /// <summary>
        /// Idle is 0 so a newly created poll state starts idle.
        /// </summary>
        Idle = 0,
        RespWait,
        TimedComWait,
        TimedPanelWait
    }

    /// <summary>
    /// Result of reading a panel message or response from a port.
    /// </summary>
    public enum PanelResponse 
    {
        Done,
        TimeOut,
        Data,
        Error,
        More,
        Overflow,
        None,
        Corrupted
    }

    /// <summary>
    /// Retry outcome of handling a response.
    /// </summary>
    public enum RespError 
    { 
        Ok, 
        MaxRetries, 
        Retry, 
        Overflow, 
        Abort 
    }

    /// <summary>
    /// Idle is 0 so the default value means no process is running.
    /// </summary>
    public enum PanelProcess
    {
        Idle = 0, 
        Stat1, 
        Stat2, 
        Stat3, 
        Ini, 
        Card, 
        Sched, 
        AccGrp, 
        Pnl, 
        Rdr, 
        Inp, 
        Rel, 
        Log
    }
    //Status Message Sub Types.CAT
    public enum ZenmezoXCat : int { CCLow = 0x00, CCHi = 0x01 };
}
