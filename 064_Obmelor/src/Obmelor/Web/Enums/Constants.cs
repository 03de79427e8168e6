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
public enum SecurityLevel
{
  ReadOnly = 4,
  SHOWONLY = 4,
  AllowCreate = 5,
  NoAccess = 6,
  NOACCESS = 99,
  Prohibited = 99,
  CustomUnlisted = 99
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

namespace Obmelor.Web.Enums
{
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
