/*
 * Numbers three report template kinds from 0 to 2, so default(TemplateType) is GeneralEvent.
 */
namespace VelriRex.Reports
{
  public enum TemplateType
  {
    GeneralEvent = 0,
    PersonnelEvent = 1,
    TimeAttendance = 2
  }
}
