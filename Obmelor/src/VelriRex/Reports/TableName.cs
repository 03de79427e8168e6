/*
 * Numbers the report tables from 1 to 34 with no gaps. No member takes 0, so an unset TableName,
 * whose default is 0, matches none of these names.
 */
namespace VelriRex.Reports
{
  public enum TableName
  {
    AccessGroups = 1,
    Groups = 2,
    GroupsBadge = 3,
    GroupsAlarmShunt = 4,
    Badges = 5,
    Departments = 6,
    Companies = 7,
    Locations = 8,
    Supervisors = 9,
    DatabaseList = 10,
    Templates = 11,
    DeviceList = 12,
    AlertResponse = 13,
    FacilityCode = 14,
    Readers = 15,
    Panels = 16,
    APBReaders = 17,
    InList = 18,
    Operator = 19,
    Modem = 20,
    Links = 21,
    UserGroups = 22,
    SystemSettings = 23,
    LockSettings = 24,
    APBAreas = 25,
    GroupsAPBReader = 26,
    TelratixPanel = 27,
    Nodes = 28,
    Inputs = 29,
    Relays = 30,
    CategoryCounters = 31,
    ActivityLinks = 32,
    Composites = 33,
    /// <summary>
    /// 34 is the highest value, so a new table would take 35.
    /// </summary>
    BadgesForParam = 34
  }
}
