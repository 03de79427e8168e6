/// <summary>
/// Values are explicit, so the number is what gets stored or compared, and 19 to 50 are unassigned
/// before ShowAccessList and AccessGroupUsage.
/// </summary>
public enum ReportName
{
  None = 0,
  AccessGroup = 1,
  ActivityLink = 2,
  AlertResponse = 3,
  Badge = 4,
  Event = 5,
  FacilityCode = 6,
  Holiday = 7,
  InList = 8,
  Modem = 9,
  Operator = 10,
  SystemSetting = 11,
  TimeAndAttendance = 12,
  TimeSchedule = 13,
  UserGroup = 14,
  Link = 15,
  Hardware = 16,
  Personnel = 17,
  Attendance = 18,
  ShowAccessList = 51,
  AccessGroupUsage = 52,
}

/// <summary>
/// Numbering runs from 0 with no gaps, so values follow declaration order.
/// </summary>
/// <summary>
/// Security levels a browser page returns; 99 marks an object in a restricted partition (read only).
/// </summary>
public enum AccessLevels
{
  ENABLED_AND_SELECTED_OBJECT_READ_ONLY = 99
}

/// <summary>
/// Screen security levels that the pages compare with BasePage.GetSecurityLevel (the values of
/// ScreenSecurityLevel and of the workstation's ToolbarHelper: 4 view only, 6 no new items,
/// 8 nothing shown); 99 marks an object in a restricted partition.
/// </summary>
public enum SecurityLevels
{
  CLERK_RESTRICTION = 4,
  LAW_ENFORCMENT_RESTRICTION = 6,
  VIEW_ONLY_RESTRICTION = 8,
  OBJECT_RESTRICTION = 99,
  ReadOnly = 4,
  ReadOnlyPlus = 5,
  LockedWithToolbar = 5,
  Locked = 99
}

/// <summary>
/// The same levels under the names of the holiday, privilege and alarm-panel pages: 4 view only,
/// 5 create only, 6 no new items, 99 an object in a restricted partition.
/// </summary>
public static class SecurityLevel
{
  // Constants, not an enum: the alarm-panel page switches on the int level with these as its cases.
  public const int ReadOnly = 4;
  public const int SHOWONLY = 4;
  public const int AllowCreate = 5;
  public const int NoAccess = 6;
  public const int NOACCESS = 99;
  public const int Prohibited = 99;
  public const int CustomUnlisted = 99;
}

/// <summary>Reader Type column: a plain panel's reader is a door (0), a lock panel's a wireless lock (3).</summary>
public enum GenerationOneReaderType
{
  NotGenerationOne = 0,
  BadgeAndPin = 3
}

/// <summary>A panel's EleControlType: 1 is OTIS elevator control.</summary>
public enum GenerationTwoElevatorModel
{
  Otis = 1
}

/// <summary>
/// Columns of the in-list report's grid: Name, APBArea, APBIn, Time, TAIn, Reader, UTCOffset, then
/// the chosen user field (7).
/// </summary>
public enum FieldIndex
{
  Time = 3
}

/// <summary>
/// What an access group change downloads with (the callback's third key, which the communications server
/// does not read): 063's copy of the personnel editor passes 1 for an added group and -1 for a removed one.
/// </summary>
public enum AccessGroupEventTypes
{
  delete = -1,
  add = 1
}

/// <summary>The Active value of ClientData.UpdateShuntGroup: 0 clears a shunt group, 1 sets it (as 048 passes).</summary>
public enum ShuntCode
{
  Clear = 0,
  Set = 1
}

/// <summary>Column names of the event class queries (EventClassCategory, EventClass).</summary>
public static class Objects
{
  public static class EventClassCategory { public enum Fields { LangEventClassCatName } }
  public static class EventClass { public enum Fields { Status, DeviceCode, LangEventDescription, EventDescription } }
}

public enum BadgeReportType
{
  AccessGroupListReport = 0,
  AllDataBadgeReport = 1,
  BadgeHolderNameReport = 2,
  MinimalBadgeReport = 3,
  PanelReport = 4,
  ReaderAccessListReport = 5,
  UserFieldsBadgeReport = 6,
  WithPersonnelBadgeReport = 7,
  FirstInAreaReport = 8,
  CompressedReport = 9
}

/// <summary>
/// Levels of the panel page's security check (BasePage.GetSecurityLevel's levels: 4 view only,
/// 5 create only, 99 an object restricted for the operator).
/// </summary>
public enum DataRestriction
{
  PanelNotOperative = 4,
  PanelViewOnly = 5,
  PanelNotAvailable = 99
}

/// <summary>
/// A lock panel's update and retrieval schedule choices, numbered as the workstation's panel screen
/// stores them (LockUpdateSchedule 1 real time; RetrievalSchedule 1 daily, 2 weekly, 3 on demand).
/// </summary>
public static class PanelView
{
  public enum UPDATE_SCHEDULE_BUTTONS { REALTIME = 1 }
  public enum RETRIEVAL_SCHEDULE_BUTTONS { DAILY = 1, WEEKLY = 2, ONDEMAND = 3 }
}

/// <summary>The scheduled changes pages' partition device type (063's copy of the page passes 37).</summary>
public enum ACScreenDeviceType
{
  ScheduledChangesBtn = 37
}

/// <summary>Levels of the scheduled change page's security check: 4 view only, 5 create only, 99 a restricted object.</summary>
public enum ACIneterlockSecurityLevel
{
  ReadOnly = 4,
  ReadOnlyForExistingRow = 5,
  ReadOnlyLocked = 99
}

/// <summary>The device kinds of a scheduled change (the Device column and the device list's values), as 063's copy numbers them.</summary>
public enum ACSchedChangeDeviceType
{
  Reader = 0,
  Input = 1,
  Output = 2,
  Link = 3
}

/// <summary>The partition device type of each scheduled change device kind (readers 2, inputs 3, relays 4, links 5).</summary>
public enum ACSchedChangeDeviceNo
{
  Reader = 2,
  Input = 3,
  Output = 4,
  Link = 5
}

/// <summary>The schedule fields (FieldNo) a scheduled change can set on a reader: Ctz, Cctz, Cytz, Fatz, DegrSchedule.</summary>
public enum ACSchedChangeReaderField
{
  ReaderScReader_CardOnlyScheduleNo = 0,
  ReaderScReader_CardAndPINScheduleNo = 1,
  ReaderScReader_CommonCodeOnlyScheduleNo = 2,
  ReaderScReader_FreeAccessScheduleNo = 3,
  ReaderScReader_DegradeModeScheduleNo = 4
}

/// <summary>The schedule field a scheduled change can set on an input (InpTz).</summary>
public enum ACSchedChangeInputField
{
  Input_InputTimeScheduleNo = 0
}

/// <summary>The schedule field a scheduled change can set on a relay (TrackTz).</summary>
public enum ACSchedChangeRelayField
{
  RelayScReader_TrackingTimeScheduleNo = 0
}

/// <summary>The schedule fields a scheduled change can set on a link (ETz, TrkTz).</summary>
public enum ACSchedChangeLinkReaderField
{
  LinkScReader_EnableTimeScheduleNo = 0,
  LinkScReader_TrackTimeScheduleNo = 1
}

/// <summary>The two screen levels at which a browser offers no New (4 view only, 6 edit only), as the other browsers test them.</summary>
public enum SecurityLevelEnum
{
  NoAccess = 4,
  Deny = 6
}

/// <summary>A role's privilege on an assigned partition, numbered as the workstation's role screen stores it.</summary>
public enum UserPrivilegeLevel
{
  FullAccess = 0,
  ReadOnly = 1
}

/// <summary>The partition device type groups of a role's plug-ins: 0 is the "All Devices" group.</summary>
public enum DeviceTypeGroup
{
  All = 0
}

/// <summary>What the time and attendance report's partitions are asked for; no file gives the number, so it takes the next free one.</summary>
public enum ApplicationTypes
{
  AdminServer
}

/// <summary>The time and attendance report's selection fields, numbered as the workstation's report screen numbers them (0 all, 5 badge, 6 facility, 8 user code fields).</summary>
public enum FieldName
{
  None = 0,
  BadgeNo = 5,
  FacCode = 6,
  UserField8 = 8
}

/// <summary>The partition device type of the TELRATIX alarm panels (VelriRex.KnownObjects.DeviceType.TelratixPanel).</summary>
public enum DeviceListItemType
{
  TELRATIXPanel = 30
}

/// <summary>The partition device type of the TELRATIX areas (VelriRex.KnownObjects.DeviceType.TelratixArea).</summary>
public enum ControllerType
{
  TelratixArea = 31
}

/// <summary>
/// Columns of the status page's device grid, as its client script numbers them when it asks for a sort;
/// no file gives the numbers, so they follow one another. Any other index sorts by type.
/// </summary>
public enum DeviceGridClientColumnIndices
{
  Group_Name, Description, Device_Name, Panel_Name, Panel, No, Last_Change, UTCOffset
}

/// <summary>Columns of the status page's panel grid, as its client script numbers them; any other index sorts by panel.</summary>
public enum PanelStatusGridClientColumnIndices
{
  Version, PanelName, COMPort, PanelAddress, Workstation, MaxCards, CardCnt, MaxAlp, MaxXact, Xacts, AgBlks, ExpMem, ExpIO, ThreadCount, PPSLoadd
}

/// <summary>Columns of the status page's TELRATIX grid, as its client script numbers them; any other index sorts by type.</summary>
public enum TelratixStatusGridClientColumnIndices
{
  PanelNo, Group_Name, No, DeviceName, PanelName, Description, LastChange
}

/// <summary>Columns of the status page's wireless gateway grid, as its client script numbers them; any other index sorts by COM port.</summary>
public enum WirelessLocksGridClientColumnIndices
{
  IPAddress, COMPort, MACAddress, Type, Version, Status, RFChannel, Location, LastUpdated
}

/// <summary>The communications server callback the status page sends for a wireless lock: locate it.</summary>
public enum MadgeTechCallBackIndex
{
  AwOutput = VelriRex.KnownObjects.KnownConstants.LocateLock
}

namespace Obmelor.Web.Enums
{
  /// <summary>Screen levels at which the TELRATIX area browser offers no New: 4 read only, 6 report (edit) only.</summary>
  public enum SecurityType
  {
    Read = 4,
    Report = 6
  }

  /// <summary>Screen levels at which the TELRATIX zone browser offers no New: 4 and 6, as the other browsers test them.</summary>
  public enum AccessMode
  {
    AddEdit = 4,
    ViewAddEdit = 6
  }

  /// <summary>
  /// Partition device types of the TELRATIX browsers (VelriRex.KnownObjects.DeviceType numbers them the same:
  /// zones 32, relays 33).
  /// </summary>
  public enum DeviceType
  {
    AdvancedMapRelay = 32,
    TelratixRelays = 33
  }

  /// <summary>
  /// Values are not contiguous or sorted; About is 80, Report is 50 and SignOut is 99, so code must
  /// match on the value and not on position.
  /// </summary>
  public enum EnumMenu
  {
    PersonnalInsert = 1,
    PersonnalBrowse = 2,
    FindUsages = 3,
    MannualDoorControl = 8,
    MannualLinkControl = 9,
    MannualRelayControl = 10,
    Panel = 16,
    Reader = 17,
    Input = 18,
    Link = 19,
    Relay = 20,
    ComPorts = 21,
    ShuntGroup = 22,
    Modems = 23,
    ActivityLinks = 24,
    SignOut = 99,
    About = 80,
    Report = 50
  }

  public enum MenuItemDisplayState
  {
    /// <summary>
    /// When menu item is enabled its mean that item is visible and available for use
    /// </summary>
    Enabled = 0,

    /// <summary>
    /// When menu item is diabled its mean that item is visible , but not available for use
    /// </summary>
    Disabled = 1,

    /// <summary>
    /// When menu item is Hidded its mean that item is not visible , and not available
    /// </summary>
    Hidden = 2,

    /// <summary>
    /// When menu item is Read Only its mean that item is visible , and not available for modifing
    /// </summary>
    ReadOnly = 3,

    /// <summary>
    /// When menu item is Create Only its mean that item is visible , and available only for creating new item
    /// </summary>
    CreateOnly = 4,

    /// <summary>
    /// When menu item is Edit Only its mean that item is visible , and available only for editing item
    /// </summary>
    EditOnly = 5,

    /// <summary>
    /// When menu item is Create or Edit Only its mean that item is visible , and available only for creating or editing 
    /// </summary>
    CreateEditOnly = 6,
    /// <summary>
    /// Lowercase and outside the documented states, it is the last value, 7.
    /// </summary>
    none = 7
  }

  public enum SearchCategoryType
  {
    Text = 0,
    Date = 1,
    Numeric = 2,
    Boolean = 3
  }

  /// <summary>
  /// No explicit values, so None is 0 and inserting a member would renumber the ones after it.
  /// </summary>
  public enum DeviceSearchType
  {
    None,
    QuickApplySearch,
    QuickShowAll,
    AdvancedSearch
  }

  /// <summary>
  /// Each model code is a single byte from 0x80 upward, with gaps between groups, such as 0x8A to
  /// 0x93 and 0x9A to 0xB2.
  /// </summary>
  public enum LT
  {
    /// <summary> PDL6100 - Card reader, Prox - HID, 6100 series</summary>
    PDL6100 = 0x80,

    /// <summary> DL6100 - Card reader, Standard Prox - HID card, 6100 series</summary>
    DL6100 = 0x81,

    /// <summary> PDL6500 - Card reader, Prox - HID, 6500 series</summary>
    PDL6500 = 0x82,

    /// <summary> DL6500 - Card reader, Standard Prox - HID card, 6500 series</summary>
    DL6500 = 0x83,

    /// <summary> PL6100 - Card reader, Prox, 6100 series</summary>
    PL6100 = 0x84,

    /// <summary> PL6500 - Card reader, Prox, 6500 series</summary>
    PL6500 = 0x85,

    /// <summary> ET-PDLN - Card reader, Prox - HID, Ethernet</summary>
    ETPDLN = 0x88,

    /// <summary> ET-DLN - Card reader, Standard Prox - HID card, Ethernet</summary>
    ETDLN = 0x89,

    /// <summary> ET-PLN - Card reader, Prox, Ethernet</summary>
    ETPLN = 0x8A,

    /// <summary> PDL7100 - Card reader, Prox - HID</summary>
    PDL7100 = 0x93,

    /// <summary> PDL6200 - Card reader, Prox - HID, 6200 series</summary>
    PDL6200 = 0x94,

    /// <summary> PDL6600 - Card reader, Prox - HID, 6600 series</summary>
    PDL6600 = 0x95,

    /// <summary> ET-PDN - Card reader, Prox - HID, Ethernet, 6500 series</summary>
    ETPDN = 0x96,

    /// <summary> PL6200 - Card reader, Prox, 6200 series</summary>
    PL6200 = 0x97,

    /// <summary> PL6600 - Card reader, Prox, 6600 series</summary>
    PL6600 = 0x98,

    /// <summary> ET-PLNRX - Card reader, Prox, Ethernet, RX-FP</summary>
    ETPLNRX = 0x99,

    /// <summary> ET-PLNiRX - Card reader, Prox, Ethernet, iRX-FP</summary>
    ETPLNiRx = 0x9A,

    /// <summary> PDL6300 - Card reader, Prox - HID, 6300 series</summary>
    PDL6300 = 0xB2,

    /// <summary> PL1300 - Card reader, Prox, 1300 series</summary>
    PL1300 = 0xB3,

    /// <summary> PDL1300 - "Card reader, Prox - HID, 1300 series"</summary>
    PDL1300 = 0xB4,

    /// <summary>
    /// CABL1 is 0xEE, the highest value and the only one here that is not a card reader.
    /// </summary>
    CABL1 = 0xEE // Cabinet lock, CL-1
  }

  /// <summary>
  /// Implicit values start at 0 in declaration order, so inserting a title would renumber every
  /// title after it.
  /// </summary>
  public enum reportTitle
  {
    AccessGroups,
    ActivityLinks,
    AlertResponse,
    Attendance,
    Badges,
    Events,
    FacilityCode,
    Holidays,
    InList,
    Links,
    Modem,
    Operators,
    TimeAndAttendance,
    TimeSchedules,
    Personnel
  }

  /// <summary>
  /// Values begin at 30 and skip 38, so InListReport is 39, not 38.
  /// </summary>
  public enum categoryReport
  {
    AccessGroupReport = 30,
    ActivityLinkReport = 31,
    AlertResponseReport = 32,
    AttendanceReport = 33,
    BadgeReport = 34,
    EventReport = 35,
    FacilityCodeReport = 36,
    HolidaysReport = 37,
    InListReport = 39,
    LinkReport = 40,
    ModemReport = 41,
    OperatorReport = 42,
    TimeAndAttendance = 43,
    TimeScheduleReport = 44,
    PersonnelReport = 45
  }
}
