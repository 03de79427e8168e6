/*
 * Status values for Telratix panels, areas, zones, keypads and relays, numbered explicitly from -1
 * to 35, with no gaps in the numbers.
 */
namespace VelriRex.KnownObjects
{
    public enum TelratixDeviceStatus
    {
        /// <summary>
        /// NotSet is -1, so default(TelratixDeviceStatus), which is 0, is Unknown rather than
        /// NotSet.
        /// </summary>
        NotSet = -1,
        Unknown = 0,
        AreaArmed = 1,
        AreaDisarmed = 2,
        ZoneNormal = 3,
        ZoneAlarm = 4,
        AreaTrouble = 5,
        PanelNormal = 6,
        PanelTrouble = 7,
        AreaArmPending = 8,
        AreaDisarmPending = 9,
        ZoneShort = 10,
        ZoneOpen = 11,
        KeypadFail = 12,
        EZMFail = 13,
        FailToComm = 14,
        RFEZMFail = 15,
        RFEZMTamper = 16,
        RFEZMRcvrJam = 17,
        KeypadBusFail = 18,
        TCPIPCommFail = 19,
        LowBat = 20,
        ACFail = 21,
        Telco1Fail = 22,
        Telco2Fail = 23,
        TelemetryTrouble = 24,
        TelemetryFail = 25,
        FEZMTamper = 26,
        V61FEZMGrndFault = 27,
        PanelGroundFault = 28,
        PanelSignalCktFlt = 29,
        Bus2Fail = 30,
        KeypadTamper = 31,
        PanelBusy = 32,
        SmokeDetectorDrty = 33,
        /// <summary>
        /// The two relay states, 34 and 35, are the highest values.
        /// </summary>
        RelayOn = 34,
        RelayOff = 35
    }
}
