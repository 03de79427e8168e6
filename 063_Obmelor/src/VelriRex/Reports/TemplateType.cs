/*
 * Names the kinds of report template.
 */
namespace VelriRex.Reports
{
    public enum TemplateType
    {
        /// <summary>
        /// Implicitly 0, so an unset TemplateType is GeneralEvent.
        /// </summary>
        GeneralEvent,
        PersonnelEvent,
        TimeAttendance
    }
}
