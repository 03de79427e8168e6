/*
 * Lists report kinds, numbered implicitly from None as 0 up to Attendance as 18.
 */
using System.Web;
using System.Web.Configuration;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Logging;

/// <summary>
/// ShowAccessList jumps to 51, so AccessGroupUsage takes 52.
/// </summary>
public enum ReportName {None, AccessGroup, ActivityLink, AlertResponse, Badge, Event, FacilityCode, Holiday, InList, Modem, Operator, 
                        SystemSetting, TimeAndAttendance, TimeSchedule, UserGroup, Link, Hardware, Personnel, Attendance, ShowAccessList = 51, AccessGroupUsage }
