/*
 * Defines the numeric codes for device icon states, the edit and monitor modes, the shape drawing
 * modes and the kinds of tracked change. Some icon codes are set explicitly, and each member
 * without a value takes the previous value plus one.
 */
using System.Windows;
using System.Windows.Controls;



namespace VelriRex.Mapping.Components
{
    public enum DeviceIconID
    {

        /// <summary>
        /// Numbering runs from 1 to 7 here, so OutputOFF is 6 and OutputON is 7.
        /// </summary>
        PanelNormal = 1,
        PanelTrouble,
        PanelData,
        PanelFirmware,
        PanelDialup,
        OutputOFF,/*6*/
        OutputON,
        /// <summary>
        /// LinkDefault is set to 95 out of sequence, and LinkActivate restarts the count at 8, so
        /// LinkDeactivate is 9 and the run continues up to DoorManualLock at 54.
        /// </summary>
        LinkDefault = 95,
        LinkActivate = 8,/*8*/
        LinkDeactivate,/*9*/
        InputAbnormal,/*10*/
        InputNormal,
        TamperAbnormal,/*12*/
        TamperNormal,/*13*/
        TroubleLineShort,/*14*/
        TroubleLineOpen,/*15*/
        TroubleLineFault,/*16*/
        DoorNormal,/*17*/
        DoorByPass,/*18*/
        DoorForcedOpen,/*19*/
        DoorNowClosed,/*20*/
        DoorNowOpen,/*21*/
        DoorFreeAccessStart,/*22*/
        DoorFreeAccessEnd,/*23*/
        DoorOpenTooLong,/*24*/
        ReaderOFFLINE,/*25*/
        ReaderONLINE,/*26*/
        DoorKEYCODEUnlock,/*27*/
        DoorManualUnlock,/*28*/
        DoorManualLockEnable,/*29*/
        DoorManualUnlockDisable,
        DoorManaulLockDisable,/*31*/
        DoorManualUnlockEnable,
        PanelInitFailed,/*33*/
        PanelPasswordViolation,/*34*/
        NoResponse,/*35*/
        NowResponding,/*36*/
        StillNoResponse,/*37*/
        BadgeDuress,/*38*/
        BadgeViolateVoid,/*39*/
        BadgeViolateTimeOfDay,/*40*/
        BadgeViolateFacility,/*41*/
        BadgeViolateUnauthorized,/*42*/
        BadgeViolatePinCode,/*43*/
        BadgeViolateApb,/*44*/
        BadgeViolateReissue,/*45*/
        BadgeViolateExitOvr,/*46*/
        BadgeViolateEntryOvr,/*47*/
        BadgeViolateTZOvr,/*48*/
        BadgeViolateInteractTO,/*49*/
        BadgeViolateTwoMan,/*50*/
        BadgeViolateNoMatch,/*51*/
        BadgeViolateReUse,/*52*/
        BadgeViolateVoidAtPanel,
        DoorManualLock,/*54*/
        /// <summary>
        /// Values 55 to 75 are not assigned. Counting resumes at 76 and ends with
        /// TelratixRelayNormal at 94, just below LinkDefault, so no two members share a value.
        /// </summary>
        CameraNormal = 76,/*76*/
        DoorNormalWithCamera,/*77*/
        CameraVideo,/*78*/
        Map,/*79*/
        DoorIsSecure,
        DoorFreeAccess,
        DoorDisabledByTS,
        DoorManuallyDisabled,
        DoorFreeAccessOpen,
        PanelNotResponding,
        PanelPowerFail,
        PanelPowerRestored,
        PanelSupervisoryTrouble,
        PanelDisabledByTS,
        InputHardwareNotPresent,
        TelratixPanelNormal,
        TelratixAreaNormal,
        TelratixZoneNormal,
        TelratixRelayNormal,

    };

    public enum DeviceIconMode
    {
        Edit, Monitor
    };

    public enum DrawingModes
    {
        /// <summary>
        /// In this mode RectangleApb allows a rectangle to be dragged.
        /// </summary>
        none,
        rectangle,
        polygon,
        circle,
        ellipse,
        orthoPolygon
    }

   
    enum TrackType
    {
        /// <summary>
        /// The count starts at 1, so the other members are 2 to 5 and no member is 0.
        /// </summary>
        Device = 1,
        Rectangle,
        Polygon,
        Circle,
        DeleteDevice
    }
}
